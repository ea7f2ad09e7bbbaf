namespace SpinWorks
{
    partial class DisplayColourDlg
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
            this.BackColourLabel = new System.Windows.Forms.Label();
            this.BackColourButton = new System.Windows.Forms.Button();
            this.SpectColourLabel = new System.Windows.Forms.Label();
            this.SpectColourButton = new System.Windows.Forms.Button();
            this.SimColourLabel = new System.Windows.Forms.Label();
            this.SimColourButton = new System.Windows.Forms.Button();
            this.AxisColourLabel = new System.Windows.Forms.Label();
            this.AxisColourButton = new System.Windows.Forms.Button();
            this.IntegColourLabel = new System.Windows.Forms.Label();
            this.IntegColourButton = new System.Windows.Forms.Button();
            this.CursorColourLabel = new System.Windows.Forms.Label();
            this.CursorColourButton = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BackColourLabel
            // 
            this.BackColourLabel.AutoSize = true;
            this.BackColourLabel.Location = new System.Drawing.Point(12, 17);
            this.BackColourLabel.Name = "BackColourLabel";
            this.BackColourLabel.Size = new System.Drawing.Size(67, 13);
            this.BackColourLabel.TabIndex = 0;
            this.BackColourLabel.Text = "Background:";
            // 
            // BackColourButton
            // 
            this.BackColourButton.BackColor = System.Drawing.Color.Black;
            this.BackColourButton.Location = new System.Drawing.Point(140, 12);
            this.BackColourButton.Name = "BackColourButton";
            this.BackColourButton.Size = new System.Drawing.Size(60, 23);
            this.BackColourButton.TabIndex = 1;
            this.BackColourButton.UseVisualStyleBackColor = false;
            this.BackColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // SpectColourLabel
            // 
            this.SpectColourLabel.AutoSize = true;
            this.SpectColourLabel.Location = new System.Drawing.Point(12, 47);
            this.SpectColourLabel.Name = "SpectColourLabel";
            this.SpectColourLabel.Size = new System.Drawing.Size(55, 13);
            this.SpectColourLabel.TabIndex = 2;
            this.SpectColourLabel.Text = "Spectrum:";
            // 
            // SpectColourButton
            // 
            this.SpectColourButton.BackColor = System.Drawing.Color.Black;
            this.SpectColourButton.Location = new System.Drawing.Point(140, 42);
            this.SpectColourButton.Name = "SpectColourButton";
            this.SpectColourButton.Size = new System.Drawing.Size(60, 23);
            this.SpectColourButton.TabIndex = 3;
            this.SpectColourButton.UseVisualStyleBackColor = false;
            this.SpectColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // SimColourLabel
            // 
            this.SimColourLabel.AutoSize = true;
            this.SimColourLabel.Location = new System.Drawing.Point(12, 77);
            this.SimColourLabel.Name = "SimColourLabel";
            this.SimColourLabel.Size = new System.Drawing.Size(115, 13);
            this.SimColourLabel.TabIndex = 4;
            this.SimColourLabel.Text = "Simulated spectrum:";
            // 
            // SimColourButton
            // 
            this.SimColourButton.BackColor = System.Drawing.Color.Black;
            this.SimColourButton.Location = new System.Drawing.Point(140, 72);
            this.SimColourButton.Name = "SimColourButton";
            this.SimColourButton.Size = new System.Drawing.Size(60, 23);
            this.SimColourButton.TabIndex = 5;
            this.SimColourButton.UseVisualStyleBackColor = false;
            this.SimColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // AxisColourLabel
            // 
            this.AxisColourLabel.AutoSize = true;
            this.AxisColourLabel.Location = new System.Drawing.Point(12, 107);
            this.AxisColourLabel.Name = "AxisColourLabel";
            this.AxisColourLabel.Size = new System.Drawing.Size(31, 13);
            this.AxisColourLabel.TabIndex = 6;
            this.AxisColourLabel.Text = "Axis:";
            // 
            // AxisColourButton
            // 
            this.AxisColourButton.BackColor = System.Drawing.Color.Black;
            this.AxisColourButton.Location = new System.Drawing.Point(140, 102);
            this.AxisColourButton.Name = "AxisColourButton";
            this.AxisColourButton.Size = new System.Drawing.Size(60, 23);
            this.AxisColourButton.TabIndex = 7;
            this.AxisColourButton.UseVisualStyleBackColor = false;
            this.AxisColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // IntegColourLabel
            // 
            this.IntegColourLabel.AutoSize = true;
            this.IntegColourLabel.Location = new System.Drawing.Point(12, 137);
            this.IntegColourLabel.Name = "IntegColourLabel";
            this.IntegColourLabel.Size = new System.Drawing.Size(61, 13);
            this.IntegColourLabel.TabIndex = 8;
            this.IntegColourLabel.Text = "Integrals:";
            // 
            // IntegColourButton
            // 
            this.IntegColourButton.BackColor = System.Drawing.Color.Black;
            this.IntegColourButton.Location = new System.Drawing.Point(140, 132);
            this.IntegColourButton.Name = "IntegColourButton";
            this.IntegColourButton.Size = new System.Drawing.Size(60, 23);
            this.IntegColourButton.TabIndex = 9;
            this.IntegColourButton.UseVisualStyleBackColor = false;
            this.IntegColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // CursorColourLabel
            // 
            this.CursorColourLabel.AutoSize = true;
            this.CursorColourLabel.Location = new System.Drawing.Point(12, 167);
            this.CursorColourLabel.Name = "CursorColourLabel";
            this.CursorColourLabel.Size = new System.Drawing.Size(43, 13);
            this.CursorColourLabel.TabIndex = 10;
            this.CursorColourLabel.Text = "Cursor:";
            // 
            // CursorColourButton
            // 
            this.CursorColourButton.BackColor = System.Drawing.Color.Black;
            this.CursorColourButton.Location = new System.Drawing.Point(140, 162);
            this.CursorColourButton.Name = "CursorColourButton";
            this.CursorColourButton.Size = new System.Drawing.Size(60, 23);
            this.CursorColourButton.TabIndex = 11;
            this.CursorColourButton.UseVisualStyleBackColor = false;
            this.CursorColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(52, 200);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(133, 200);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 13;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // DisplayColourDlg
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(220, 235);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.CursorColourButton);
            this.Controls.Add(this.CursorColourLabel);
            this.Controls.Add(this.IntegColourButton);
            this.Controls.Add(this.IntegColourLabel);
            this.Controls.Add(this.AxisColourButton);
            this.Controls.Add(this.AxisColourLabel);
            this.Controls.Add(this.SimColourButton);
            this.Controls.Add(this.SimColourLabel);
            this.Controls.Add(this.SpectColourButton);
            this.Controls.Add(this.SpectColourLabel);
            this.Controls.Add(this.BackColourButton);
            this.Controls.Add(this.BackColourLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayColourDlg";
            this.ShowIcon = false;
            this.Text = "Display Colours";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label BackColourLabel;
        private System.Windows.Forms.Button BackColourButton;
        private System.Windows.Forms.Label SpectColourLabel;
        private System.Windows.Forms.Button SpectColourButton;
        private System.Windows.Forms.Label SimColourLabel;
        private System.Windows.Forms.Button SimColourButton;
        private System.Windows.Forms.Label AxisColourLabel;
        private System.Windows.Forms.Button AxisColourButton;
        private System.Windows.Forms.Label IntegColourLabel;
        private System.Windows.Forms.Button IntegColourButton;
        private System.Windows.Forms.Label CursorColourLabel;
        private System.Windows.Forms.Button CursorColourButton;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
