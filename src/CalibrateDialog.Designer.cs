namespace SpinWorks
{
    partial class CalibrateDialog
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
            this.F2_label = new System.Windows.Forms.Label();
            this.Cal_direct_TextBox = new System.Windows.Forms.TextBox();
            this.F1_label = new System.Windows.Forms.Label();
            this.Cal_indirect_TextBox = new System.Windows.Forms.TextBox();
            this.F1_zero = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // F2_label
            // 
            this.F2_label.AutoSize = true;
            this.F2_label.Location = new System.Drawing.Point(12, 15);
            this.F2_label.Name = "F2_label";
            this.F2_label.Size = new System.Drawing.Size(49, 13);
            this.F2_label.TabIndex = 0;
            this.F2_label.Text = "F2(PPM):";
            // 
            // Cal_direct_TextBox
            // 
            this.Cal_direct_TextBox.Location = new System.Drawing.Point(90, 12);
            this.Cal_direct_TextBox.Name = "Cal_direct_TextBox";
            this.Cal_direct_TextBox.Size = new System.Drawing.Size(110, 20);
            this.Cal_direct_TextBox.TabIndex = 1;
            // 
            // F1_label
            // 
            this.F1_label.AutoSize = true;
            this.F1_label.Location = new System.Drawing.Point(12, 41);
            this.F1_label.Name = "F1_label";
            this.F1_label.Size = new System.Drawing.Size(49, 13);
            this.F1_label.TabIndex = 2;
            this.F1_label.Text = "F1(PPM):";
            // 
            // Cal_indirect_TextBox
            // 
            this.Cal_indirect_TextBox.Location = new System.Drawing.Point(90, 38);
            this.Cal_indirect_TextBox.Name = "Cal_indirect_TextBox";
            this.Cal_indirect_TextBox.Size = new System.Drawing.Size(110, 20);
            this.Cal_indirect_TextBox.TabIndex = 3;
            // 
            // F1_zero
            // 
            this.F1_zero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.F1_zero.Location = new System.Drawing.Point(206, 37);
            this.F1_zero.Name = "F1_zero";
            this.F1_zero.Size = new System.Drawing.Size(30, 22);
            this.F1_zero.TabIndex = 4;
            this.F1_zero.Text = "0";
            this.F1_zero.UseVisualStyleBackColor = false;
            this.F1_zero.Click += new System.EventHandler(this.F1_zero_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(80, 75);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(161, 75);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // CalibrateDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(248, 110);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.F1_zero);
            this.Controls.Add(this.Cal_indirect_TextBox);
            this.Controls.Add(this.F1_label);
            this.Controls.Add(this.Cal_direct_TextBox);
            this.Controls.Add(this.F2_label);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrateDialog";
            this.ShowIcon = false;
            this.Text = "Calibrate at Cursor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label F2_label;
        private System.Windows.Forms.TextBox Cal_direct_TextBox;
        public System.Windows.Forms.Label F1_label;
        public System.Windows.Forms.TextBox Cal_indirect_TextBox;
        public System.Windows.Forms.Button F1_zero;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
