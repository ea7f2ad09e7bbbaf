namespace SpinWorks
{
    partial class HogwashDialog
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
        /// </summary>
        private void InitializeComponent()
        {
            this.LoopGainLabel = new System.Windows.Forms.Label();
            this.LoopGainTextBox = new System.Windows.Forms.TextBox();
            this.ThresholdLabel = new System.Windows.Forms.Label();
            this.ThresholdTextBox = new System.Windows.Forms.TextBox();
            this.RecWidthLabel = new System.Windows.Forms.Label();
            this.RecWidthTextBox = new System.Windows.Forms.TextBox();
            this.FmaskLabel = new System.Windows.Forms.Label();
            this.FmaskTextBox = new System.Windows.Forms.TextBox();
            this.FrangeLabel = new System.Windows.Forms.Label();
            this.FrangeTextBox = new System.Windows.Forms.TextBox();
            this.SynMaskWidthLabel = new System.Windows.Forms.Label();
            this.SynMaskWidthTextBox = new System.Windows.Forms.TextBox();
            this.SynMaskCheckBox = new System.Windows.Forms.CheckBox();
            this.GaussMaskCheckBox = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LoopGainLabel
            // 
            this.LoopGainLabel.AutoSize = true;
            this.LoopGainLabel.Location = new System.Drawing.Point(12, 15);
            this.LoopGainLabel.Name = "LoopGainLabel";
            this.LoopGainLabel.Size = new System.Drawing.Size(85, 13);
            this.LoopGainLabel.TabIndex = 0;
            this.LoopGainLabel.Text = "Loop gain (g):";
            // 
            // LoopGainTextBox
            // 
            this.LoopGainTextBox.Location = new System.Drawing.Point(170, 12);
            this.LoopGainTextBox.Name = "LoopGainTextBox";
            this.LoopGainTextBox.Size = new System.Drawing.Size(100, 20);
            this.LoopGainTextBox.TabIndex = 1;
            // 
            // ThresholdLabel
            // 
            this.ThresholdLabel.AutoSize = true;
            this.ThresholdLabel.Location = new System.Drawing.Point(12, 41);
            this.ThresholdLabel.Name = "ThresholdLabel";
            this.ThresholdLabel.Size = new System.Drawing.Size(85, 13);
            this.ThresholdLabel.TabIndex = 2;
            this.ThresholdLabel.Text = "Threshold (h):";
            // 
            // ThresholdTextBox
            // 
            this.ThresholdTextBox.Location = new System.Drawing.Point(170, 38);
            this.ThresholdTextBox.Name = "ThresholdTextBox";
            this.ThresholdTextBox.Size = new System.Drawing.Size(100, 20);
            this.ThresholdTextBox.TabIndex = 3;
            // 
            // RecWidthLabel
            // 
            this.RecWidthLabel.AutoSize = true;
            this.RecWidthLabel.Location = new System.Drawing.Point(12, 67);
            this.RecWidthLabel.Name = "RecWidthLabel";
            this.RecWidthLabel.Size = new System.Drawing.Size(157, 13);
            this.RecWidthLabel.TabIndex = 4;
            this.RecWidthLabel.Text = "Reconstruction width (Hz):";
            // 
            // RecWidthTextBox
            // 
            this.RecWidthTextBox.Location = new System.Drawing.Point(170, 64);
            this.RecWidthTextBox.Name = "RecWidthTextBox";
            this.RecWidthTextBox.Size = new System.Drawing.Size(100, 20);
            this.RecWidthTextBox.TabIndex = 5;
            // 
            // FmaskLabel
            // 
            this.FmaskLabel.AutoSize = true;
            this.FmaskLabel.Location = new System.Drawing.Point(12, 93);
            this.FmaskLabel.Name = "FmaskLabel";
            this.FmaskLabel.Size = new System.Drawing.Size(115, 13);
            this.FmaskLabel.TabIndex = 6;
            this.FmaskLabel.Text = "Mask position (Hz):";
            // 
            // FmaskTextBox
            // 
            this.FmaskTextBox.Location = new System.Drawing.Point(170, 90);
            this.FmaskTextBox.Name = "FmaskTextBox";
            this.FmaskTextBox.Size = new System.Drawing.Size(100, 20);
            this.FmaskTextBox.TabIndex = 7;
            // 
            // FrangeLabel
            // 
            this.FrangeLabel.AutoSize = true;
            this.FrangeLabel.Location = new System.Drawing.Point(12, 119);
            this.FrangeLabel.Name = "FrangeLabel";
            this.FrangeLabel.Size = new System.Drawing.Size(97, 13);
            this.FrangeLabel.TabIndex = 8;
            this.FrangeLabel.Text = "Mask width (Hz):";
            // 
            // FrangeTextBox
            // 
            this.FrangeTextBox.Location = new System.Drawing.Point(170, 116);
            this.FrangeTextBox.Name = "FrangeTextBox";
            this.FrangeTextBox.Size = new System.Drawing.Size(100, 20);
            this.FrangeTextBox.TabIndex = 9;
            // 
            // SynMaskWidthLabel
            // 
            this.SynMaskWidthLabel.AutoSize = true;
            this.SynMaskWidthLabel.Location = new System.Drawing.Point(12, 145);
            this.SynMaskWidthLabel.Name = "SynMaskWidthLabel";
            this.SynMaskWidthLabel.Size = new System.Drawing.Size(157, 13);
            this.SynMaskWidthLabel.TabIndex = 10;
            this.SynMaskWidthLabel.Text = "Synthetic mask width (Hz):";
            // 
            // SynMaskWidthTextBox
            // 
            this.SynMaskWidthTextBox.Location = new System.Drawing.Point(170, 142);
            this.SynMaskWidthTextBox.Name = "SynMaskWidthTextBox";
            this.SynMaskWidthTextBox.Size = new System.Drawing.Size(100, 20);
            this.SynMaskWidthTextBox.TabIndex = 11;
            // 
            // SynMaskCheckBox
            // 
            this.SynMaskCheckBox.AutoSize = true;
            this.SynMaskCheckBox.Location = new System.Drawing.Point(12, 170);
            this.SynMaskCheckBox.Name = "SynMaskCheckBox";
            this.SynMaskCheckBox.Size = new System.Drawing.Size(103, 17);
            this.SynMaskCheckBox.TabIndex = 12;
            this.SynMaskCheckBox.Text = "Synthetic mask";
            this.SynMaskCheckBox.UseVisualStyleBackColor = true;
            // 
            // GaussMaskCheckBox
            // 
            this.GaussMaskCheckBox.AutoSize = true;
            this.GaussMaskCheckBox.Location = new System.Drawing.Point(12, 193);
            this.GaussMaskCheckBox.Name = "GaussMaskCheckBox";
            this.GaussMaskCheckBox.Size = new System.Drawing.Size(133, 17);
            this.GaussMaskCheckBox.TabIndex = 13;
            this.GaussMaskCheckBox.Text = "Gaussian mask shape";
            this.GaussMaskCheckBox.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(114, 225);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 14;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(195, 225);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 15;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // HogwashDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(284, 260);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.GaussMaskCheckBox);
            this.Controls.Add(this.SynMaskCheckBox);
            this.Controls.Add(this.SynMaskWidthTextBox);
            this.Controls.Add(this.SynMaskWidthLabel);
            this.Controls.Add(this.FrangeTextBox);
            this.Controls.Add(this.FrangeLabel);
            this.Controls.Add(this.FmaskTextBox);
            this.Controls.Add(this.FmaskLabel);
            this.Controls.Add(this.RecWidthTextBox);
            this.Controls.Add(this.RecWidthLabel);
            this.Controls.Add(this.ThresholdTextBox);
            this.Controls.Add(this.ThresholdLabel);
            this.Controls.Add(this.LoopGainTextBox);
            this.Controls.Add(this.LoopGainLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HogwashDialog";
            this.ShowIcon = false;
            this.Text = "HOGWASH Parameters";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LoopGainLabel;
        private System.Windows.Forms.TextBox LoopGainTextBox;
        private System.Windows.Forms.Label ThresholdLabel;
        private System.Windows.Forms.TextBox ThresholdTextBox;
        private System.Windows.Forms.Label RecWidthLabel;
        private System.Windows.Forms.TextBox RecWidthTextBox;
        private System.Windows.Forms.Label FmaskLabel;
        private System.Windows.Forms.TextBox FmaskTextBox;
        private System.Windows.Forms.Label FrangeLabel;
        private System.Windows.Forms.TextBox FrangeTextBox;
        private System.Windows.Forms.Label SynMaskWidthLabel;
        private System.Windows.Forms.TextBox SynMaskWidthTextBox;
        private System.Windows.Forms.CheckBox SynMaskCheckBox;
        private System.Windows.Forms.CheckBox GaussMaskCheckBox;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
