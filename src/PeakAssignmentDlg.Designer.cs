namespace SpinWorks
{
    partial class PeakAssignmentDlg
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
            this.LabelLabel = new System.Windows.Forms.Label();
            this.LabelTextBox = new System.Windows.Forms.TextBox();
            this.F2Label = new System.Windows.Forms.Label();
            this.F1Label = new System.Windows.Forms.Label();
            this.COSYLabel = new System.Windows.Forms.Label();
            this.COSYTextBox = new System.Windows.Forms.TextBox();
            this.TOCSYLabel = new System.Windows.Forms.Label();
            this.TOCSYTextBox = new System.Windows.Forms.TextBox();
            this.NOESYLabel = new System.Windows.Forms.Label();
            this.NOESYTextBox = new System.Windows.Forms.TextBox();
            this.HMBCLabel = new System.Windows.Forms.Label();
            this.HMBCTextBox = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelLabel
            // 
            this.LabelLabel.AutoSize = true;
            this.LabelLabel.Location = new System.Drawing.Point(12, 15);
            this.LabelLabel.Name = "LabelLabel";
            this.LabelLabel.Text = "Label:";
            // 
            // LabelTextBox
            // 
            this.LabelTextBox.Location = new System.Drawing.Point(60, 12);
            this.LabelTextBox.Name = "LabelTextBox";
            this.LabelTextBox.Size = new System.Drawing.Size(150, 20);
            this.LabelTextBox.TabIndex = 0;
            // 
            // F2Label
            // 
            this.F2Label.AutoSize = true;
            this.F2Label.Location = new System.Drawing.Point(230, 15);
            this.F2Label.Name = "F2Label";
            this.F2Label.Text = "F2 =";
            // 
            // F1Label
            // 
            this.F1Label.AutoSize = true;
            this.F1Label.Location = new System.Drawing.Point(330, 15);
            this.F1Label.Name = "F1Label";
            this.F1Label.Text = "F1 =";
            // 
            // COSYLabel
            // 
            this.COSYLabel.AutoSize = true;
            this.COSYLabel.Location = new System.Drawing.Point(12, 46);
            this.COSYLabel.Name = "COSYLabel";
            this.COSYLabel.Text = "COSY (ppm):";
            // 
            // COSYTextBox
            // 
            this.COSYTextBox.AcceptsReturn = true;
            this.COSYTextBox.Location = new System.Drawing.Point(12, 62);
            this.COSYTextBox.Multiline = true;
            this.COSYTextBox.Name = "COSYTextBox";
            this.COSYTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.COSYTextBox.Size = new System.Drawing.Size(94, 160);
            this.COSYTextBox.TabIndex = 1;
            // 
            // TOCSYLabel
            // 
            this.TOCSYLabel.AutoSize = true;
            this.TOCSYLabel.Location = new System.Drawing.Point(112, 46);
            this.TOCSYLabel.Name = "TOCSYLabel";
            this.TOCSYLabel.Text = "TOCSY (ppm):";
            // 
            // TOCSYTextBox
            // 
            this.TOCSYTextBox.AcceptsReturn = true;
            this.TOCSYTextBox.Location = new System.Drawing.Point(112, 62);
            this.TOCSYTextBox.Multiline = true;
            this.TOCSYTextBox.Name = "TOCSYTextBox";
            this.TOCSYTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TOCSYTextBox.Size = new System.Drawing.Size(94, 160);
            this.TOCSYTextBox.TabIndex = 2;
            // 
            // NOESYLabel
            // 
            this.NOESYLabel.AutoSize = true;
            this.NOESYLabel.Location = new System.Drawing.Point(212, 46);
            this.NOESYLabel.Name = "NOESYLabel";
            this.NOESYLabel.Text = "NOESY (ppm):";
            // 
            // NOESYTextBox
            // 
            this.NOESYTextBox.AcceptsReturn = true;
            this.NOESYTextBox.Location = new System.Drawing.Point(212, 62);
            this.NOESYTextBox.Multiline = true;
            this.NOESYTextBox.Name = "NOESYTextBox";
            this.NOESYTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NOESYTextBox.Size = new System.Drawing.Size(94, 160);
            this.NOESYTextBox.TabIndex = 3;
            // 
            // HMBCLabel
            // 
            this.HMBCLabel.AutoSize = true;
            this.HMBCLabel.Location = new System.Drawing.Point(312, 46);
            this.HMBCLabel.Name = "HMBCLabel";
            this.HMBCLabel.Text = "HMBC (ppm):";
            // 
            // HMBCTextBox
            // 
            this.HMBCTextBox.AcceptsReturn = true;
            this.HMBCTextBox.Location = new System.Drawing.Point(312, 62);
            this.HMBCTextBox.Multiline = true;
            this.HMBCTextBox.Name = "HMBCTextBox";
            this.HMBCTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.HMBCTextBox.Size = new System.Drawing.Size(94, 160);
            this.HMBCTextBox.TabIndex = 4;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(331, 234);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(250, 234);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // PeakAssignmentDlg
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(418, 269);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.HMBCTextBox);
            this.Controls.Add(this.HMBCLabel);
            this.Controls.Add(this.NOESYTextBox);
            this.Controls.Add(this.NOESYLabel);
            this.Controls.Add(this.TOCSYTextBox);
            this.Controls.Add(this.TOCSYLabel);
            this.Controls.Add(this.COSYTextBox);
            this.Controls.Add(this.COSYLabel);
            this.Controls.Add(this.F1Label);
            this.Controls.Add(this.F2Label);
            this.Controls.Add(this.LabelTextBox);
            this.Controls.Add(this.LabelLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PeakAssignmentDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Peak Assignment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LabelLabel;
        private System.Windows.Forms.TextBox LabelTextBox;
        private System.Windows.Forms.Label F2Label;
        private System.Windows.Forms.Label F1Label;
        private System.Windows.Forms.Label COSYLabel;
        private System.Windows.Forms.TextBox COSYTextBox;
        private System.Windows.Forms.Label TOCSYLabel;
        private System.Windows.Forms.TextBox TOCSYTextBox;
        private System.Windows.Forms.Label NOESYLabel;
        private System.Windows.Forms.TextBox NOESYTextBox;
        private System.Windows.Forms.Label HMBCLabel;
        private System.Windows.Forms.TextBox HMBCTextBox;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
