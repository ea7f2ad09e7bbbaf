namespace SpinWorks
{
    partial class DigitsDialog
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.DigitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.BurttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DigitsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // DigitsNumericUpDown
            // 
            this.DigitsNumericUpDown.Location = new System.Drawing.Point(12, 12);
            this.DigitsNumericUpDown.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.DigitsNumericUpDown.Name = "DigitsNumericUpDown";
            this.DigitsNumericUpDown.Size = new System.Drawing.Size(81, 20);
            this.DigitsNumericUpDown.TabIndex = 0;
            // 
            // BurttonOK
            // 
            this.BurttonOK.BackColor = System.Drawing.Color.Lime;
            this.BurttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BurttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BurttonOK.ForeColor = System.Drawing.Color.Black;
            this.BurttonOK.Location = new System.Drawing.Point(160, 12);
            this.BurttonOK.Name = "BurttonOK";
            this.BurttonOK.Size = new System.Drawing.Size(75, 23);
            this.BurttonOK.TabIndex = 1;
            this.BurttonOK.Text = "OK";
            this.BurttonOK.UseVisualStyleBackColor = false;
            // 
            // DigitsDialog
            // 
            this.AcceptButton = this.BurttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(257, 49);
            this.Controls.Add(this.BurttonOK);
            this.Controls.Add(this.DigitsNumericUpDown);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitsDialog";
            this.Text = "Digits to Right of Decimal (Peaks)";
            ((System.ComponentModel.ISupportInitialize)(this.DigitsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NumericUpDown DigitsNumericUpDown;
        private System.Windows.Forms.Button BurttonOK;
    }
}
