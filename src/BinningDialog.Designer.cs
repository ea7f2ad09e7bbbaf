namespace SpinWorks
{
    partial class BinningDialog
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
            this.BinStartLabel = new System.Windows.Forms.Label();
            this.BinStartTextBox = new System.Windows.Forms.TextBox();
            this.BinEndLabel = new System.Windows.Forms.Label();
            this.BinEndTextBox = new System.Windows.Forms.TextBox();
            this.BinWidthLabel = new System.Windows.Forms.Label();
            this.BinWidthTextBox = new System.Windows.Forms.TextBox();
            this.MethodGroupBox = new System.Windows.Forms.GroupBox();
            this.IntegralRadioButton = new System.Windows.Forms.RadioButton();
            this.MaximumRadioButton = new System.Windows.Forms.RadioButton();
            this.MeanRadioButton = new System.Windows.Forms.RadioButton();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.MethodGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BinStartLabel
            // 
            this.BinStartLabel.AutoSize = true;
            this.BinStartLabel.Location = new System.Drawing.Point(12, 15);
            this.BinStartLabel.Name = "BinStartLabel";
            this.BinStartLabel.Size = new System.Drawing.Size(73, 13);
            this.BinStartLabel.TabIndex = 0;
            this.BinStartLabel.Text = "Start (ppm):";
            // 
            // BinStartTextBox
            // 
            this.BinStartTextBox.Location = new System.Drawing.Point(120, 12);
            this.BinStartTextBox.Name = "BinStartTextBox";
            this.BinStartTextBox.Size = new System.Drawing.Size(100, 20);
            this.BinStartTextBox.TabIndex = 1;
            // 
            // BinEndLabel
            // 
            this.BinEndLabel.AutoSize = true;
            this.BinEndLabel.Location = new System.Drawing.Point(12, 41);
            this.BinEndLabel.Name = "BinEndLabel";
            this.BinEndLabel.Size = new System.Drawing.Size(61, 13);
            this.BinEndLabel.TabIndex = 2;
            this.BinEndLabel.Text = "End (ppm):";
            // 
            // BinEndTextBox
            // 
            this.BinEndTextBox.Location = new System.Drawing.Point(120, 38);
            this.BinEndTextBox.Name = "BinEndTextBox";
            this.BinEndTextBox.Size = new System.Drawing.Size(100, 20);
            this.BinEndTextBox.TabIndex = 3;
            // 
            // BinWidthLabel
            // 
            this.BinWidthLabel.AutoSize = true;
            this.BinWidthLabel.Location = new System.Drawing.Point(12, 67);
            this.BinWidthLabel.Name = "BinWidthLabel";
            this.BinWidthLabel.Size = new System.Drawing.Size(97, 13);
            this.BinWidthLabel.TabIndex = 4;
            this.BinWidthLabel.Text = "Bin width (ppm):";
            // 
            // BinWidthTextBox
            // 
            this.BinWidthTextBox.Location = new System.Drawing.Point(120, 64);
            this.BinWidthTextBox.Name = "BinWidthTextBox";
            this.BinWidthTextBox.Size = new System.Drawing.Size(100, 20);
            this.BinWidthTextBox.TabIndex = 5;
            // 
            // MethodGroupBox
            // 
            this.MethodGroupBox.Controls.Add(this.MeanRadioButton);
            this.MethodGroupBox.Controls.Add(this.MaximumRadioButton);
            this.MethodGroupBox.Controls.Add(this.IntegralRadioButton);
            this.MethodGroupBox.Location = new System.Drawing.Point(12, 92);
            this.MethodGroupBox.Name = "MethodGroupBox";
            this.MethodGroupBox.Size = new System.Drawing.Size(208, 95);
            this.MethodGroupBox.TabIndex = 6;
            this.MethodGroupBox.TabStop = false;
            this.MethodGroupBox.Text = "Method";
            // 
            // IntegralRadioButton
            // 
            this.IntegralRadioButton.AutoSize = true;
            this.IntegralRadioButton.Location = new System.Drawing.Point(12, 20);
            this.IntegralRadioButton.Name = "IntegralRadioButton";
            this.IntegralRadioButton.Size = new System.Drawing.Size(67, 17);
            this.IntegralRadioButton.TabIndex = 0;
            this.IntegralRadioButton.TabStop = true;
            this.IntegralRadioButton.Text = "Integral";
            this.IntegralRadioButton.UseVisualStyleBackColor = true;
            // 
            // MaximumRadioButton
            // 
            this.MaximumRadioButton.AutoSize = true;
            this.MaximumRadioButton.Location = new System.Drawing.Point(12, 43);
            this.MaximumRadioButton.Name = "MaximumRadioButton";
            this.MaximumRadioButton.Size = new System.Drawing.Size(61, 17);
            this.MaximumRadioButton.TabIndex = 1;
            this.MaximumRadioButton.TabStop = true;
            this.MaximumRadioButton.Text = "Maximum";
            this.MaximumRadioButton.UseVisualStyleBackColor = true;
            // 
            // MeanRadioButton
            // 
            this.MeanRadioButton.AutoSize = true;
            this.MeanRadioButton.Location = new System.Drawing.Point(12, 66);
            this.MeanRadioButton.Name = "MeanRadioButton";
            this.MeanRadioButton.Size = new System.Drawing.Size(43, 17);
            this.MeanRadioButton.TabIndex = 2;
            this.MeanRadioButton.TabStop = true;
            this.MeanRadioButton.Text = "Mean";
            this.MeanRadioButton.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(64, 200);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(145, 200);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // BinningDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(232, 235);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.MethodGroupBox);
            this.Controls.Add(this.BinWidthTextBox);
            this.Controls.Add(this.BinWidthLabel);
            this.Controls.Add(this.BinEndTextBox);
            this.Controls.Add(this.BinEndLabel);
            this.Controls.Add(this.BinStartTextBox);
            this.Controls.Add(this.BinStartLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BinningDialog";
            this.ShowIcon = false;
            this.Text = "Binning Parameters";
            this.MethodGroupBox.ResumeLayout(false);
            this.MethodGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label BinStartLabel;
        private System.Windows.Forms.TextBox BinStartTextBox;
        private System.Windows.Forms.Label BinEndLabel;
        private System.Windows.Forms.TextBox BinEndTextBox;
        private System.Windows.Forms.Label BinWidthLabel;
        private System.Windows.Forms.TextBox BinWidthTextBox;
        private System.Windows.Forms.GroupBox MethodGroupBox;
        private System.Windows.Forms.RadioButton IntegralRadioButton;
        private System.Windows.Forms.RadioButton MaximumRadioButton;
        private System.Windows.Forms.RadioButton MeanRadioButton;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
