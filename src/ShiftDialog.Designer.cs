namespace SpinWorks
{
    partial class ShiftDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// The twelve rows of shift controls are added by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TypeHeader = new System.Windows.Forms.Label();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.SpeciesHeader = new System.Windows.Forms.Label();
            this.SpinHeader = new System.Windows.Forms.Label();
            this.FreqHeader = new System.Windows.Forms.Label();
            this.IterateHeader = new System.Windows.Forms.Label();
            this.UnitGroupBox = new System.Windows.Forms.GroupBox();
            this.HzRadioButton = new System.Windows.Forms.RadioButton();
            this.PpmRadioButton = new System.Windows.Forms.RadioButton();
            this.FreqLabel = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.UnitGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TypeHeader
            // 
            this.TypeHeader.AutoSize = true;
            this.TypeHeader.Location = new System.Drawing.Point(12, 9);
            this.TypeHeader.Name = "TypeHeader";
            this.TypeHeader.Size = new System.Drawing.Size(31, 13);
            this.TypeHeader.Text = "Type";
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Location = new System.Drawing.Point(78, 9);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(33, 13);
            this.LabelHeader.Text = "Label";
            // 
            // SpeciesHeader
            // 
            this.SpeciesHeader.AutoSize = true;
            this.SpeciesHeader.Location = new System.Drawing.Point(164, 9);
            this.SpeciesHeader.Name = "SpeciesHeader";
            this.SpeciesHeader.Size = new System.Drawing.Size(45, 13);
            this.SpeciesHeader.Text = "Species";
            // 
            // SpinHeader
            // 
            this.SpinHeader.AutoSize = true;
            this.SpinHeader.Location = new System.Drawing.Point(230, 9);
            this.SpinHeader.Name = "SpinHeader";
            this.SpinHeader.Size = new System.Drawing.Size(28, 13);
            this.SpinHeader.Text = "Spin";
            // 
            // FreqHeader
            // 
            this.FreqHeader.AutoSize = true;
            this.FreqHeader.Location = new System.Drawing.Point(296, 9);
            this.FreqHeader.Name = "FreqHeader";
            this.FreqHeader.Size = new System.Drawing.Size(57, 13);
            this.FreqHeader.Text = "Frequency";
            // 
            // IterateHeader
            // 
            this.IterateHeader.AutoSize = true;
            this.IterateHeader.Location = new System.Drawing.Point(392, 9);
            this.IterateHeader.Name = "IterateHeader";
            this.IterateHeader.Size = new System.Drawing.Size(36, 13);
            this.IterateHeader.Text = "Iterate";
            // 
            // UnitGroupBox
            // 
            this.UnitGroupBox.Controls.Add(this.HzRadioButton);
            this.UnitGroupBox.Controls.Add(this.PpmRadioButton);
            this.UnitGroupBox.Location = new System.Drawing.Point(12, 342);
            this.UnitGroupBox.Name = "UnitGroupBox";
            this.UnitGroupBox.Size = new System.Drawing.Size(140, 44);
            this.UnitGroupBox.TabIndex = 100;
            this.UnitGroupBox.TabStop = false;
            this.UnitGroupBox.Text = "Unit";
            // 
            // HzRadioButton
            // 
            this.HzRadioButton.AutoSize = true;
            this.HzRadioButton.Checked = true;
            this.HzRadioButton.Location = new System.Drawing.Point(10, 18);
            this.HzRadioButton.Name = "HzRadioButton";
            this.HzRadioButton.Size = new System.Drawing.Size(38, 17);
            this.HzRadioButton.TabIndex = 0;
            this.HzRadioButton.TabStop = true;
            this.HzRadioButton.Text = "Hz";
            // 
            // PpmRadioButton
            // 
            this.PpmRadioButton.AutoSize = true;
            this.PpmRadioButton.Location = new System.Drawing.Point(70, 18);
            this.PpmRadioButton.Name = "PpmRadioButton";
            this.PpmRadioButton.Size = new System.Drawing.Size(45, 17);
            this.PpmRadioButton.TabIndex = 1;
            this.PpmRadioButton.Text = "ppm";
            this.PpmRadioButton.CheckedChanged += new System.EventHandler(this.PpmRadioButton_CheckedChanged);
            // 
            // FreqLabel
            // 
            this.FreqLabel.AutoSize = true;
            this.FreqLabel.Location = new System.Drawing.Point(170, 362);
            this.FreqLabel.Name = "FreqLabel";
            this.FreqLabel.Size = new System.Drawing.Size(0, 13);
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(345, 396);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 101;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(264, 396);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 102;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // ShiftDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(432, 431);
            this.Controls.Add(this.TypeHeader);
            this.Controls.Add(this.LabelHeader);
            this.Controls.Add(this.SpeciesHeader);
            this.Controls.Add(this.SpinHeader);
            this.Controls.Add(this.FreqHeader);
            this.Controls.Add(this.IterateHeader);
            this.Controls.Add(this.UnitGroupBox);
            this.Controls.Add(this.FreqLabel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftDialog";
            this.ShowIcon = false;
            this.Text = "Chemical Shifts";
            this.UnitGroupBox.ResumeLayout(false);
            this.UnitGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label TypeHeader;
        private System.Windows.Forms.Label LabelHeader;
        private System.Windows.Forms.Label SpeciesHeader;
        private System.Windows.Forms.Label SpinHeader;
        private System.Windows.Forms.Label FreqHeader;
        private System.Windows.Forms.Label IterateHeader;
        private System.Windows.Forms.GroupBox UnitGroupBox;
        private System.Windows.Forms.RadioButton HzRadioButton;
        private System.Windows.Forms.RadioButton PpmRadioButton;
        public System.Windows.Forms.Label FreqLabel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
