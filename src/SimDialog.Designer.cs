namespace SpinWorks
{
    partial class SimDialog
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
            this.RateLabel = new System.Windows.Forms.Label();
            this.RateTextBox = new System.Windows.Forms.TextBox();
            this.NummritButton = new System.Windows.Forms.Button();
            this.Dnmr3Button = new System.Windows.Forms.Button();
            this.MexicoButton = new System.Windows.Forms.Button();
            this.ListButton = new System.Windows.Forms.Button();
            this.LoadOptButton = new System.Windows.Forms.Button();
            this.AssignButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.FindCursorButton = new System.Windows.Forms.Button();
            this.RmsButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RateLabel
            // 
            this.RateLabel.AutoSize = true;
            this.RateLabel.Location = new System.Drawing.Point(12, 16);
            this.RateLabel.Name = "RateLabel";
            this.RateLabel.TabIndex = 0;
            this.RateLabel.Text = "k (1,2) (1/s):";
            // 
            // RateTextBox
            // 
            this.RateTextBox.Location = new System.Drawing.Point(100, 13);
            this.RateTextBox.Name = "RateTextBox";
            this.RateTextBox.Size = new System.Drawing.Size(90, 20);
            this.RateTextBox.TabIndex = 1;
            // 
            // NummritButton
            // 
            this.NummritButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.NummritButton.Location = new System.Drawing.Point(12, 44);
            this.NummritButton.Name = "NummritButton";
            this.NummritButton.Size = new System.Drawing.Size(90, 23);
            this.NummritButton.TabIndex = 2;
            this.NummritButton.Text = "Run NUMMRIT";
            this.NummritButton.UseVisualStyleBackColor = false;
            this.NummritButton.Click += new System.EventHandler(this.NummritButton_Click);
            // 
            // Dnmr3Button
            // 
            this.Dnmr3Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Dnmr3Button.Location = new System.Drawing.Point(108, 44);
            this.Dnmr3Button.Name = "Dnmr3Button";
            this.Dnmr3Button.Size = new System.Drawing.Size(90, 23);
            this.Dnmr3Button.TabIndex = 3;
            this.Dnmr3Button.Text = "Run DNMR3";
            this.Dnmr3Button.UseVisualStyleBackColor = false;
            this.Dnmr3Button.Click += new System.EventHandler(this.Dnmr3Button_Click);
            // 
            // MexicoButton
            // 
            this.MexicoButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.MexicoButton.Location = new System.Drawing.Point(204, 44);
            this.MexicoButton.Name = "MexicoButton";
            this.MexicoButton.Size = new System.Drawing.Size(90, 23);
            this.MexicoButton.TabIndex = 4;
            this.MexicoButton.Text = "Run MEXICO";
            this.MexicoButton.UseVisualStyleBackColor = false;
            this.MexicoButton.Click += new System.EventHandler(this.MexicoButton_Click);
            // 
            // ListButton
            // 
            this.ListButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ListButton.Location = new System.Drawing.Point(12, 73);
            this.ListButton.Name = "ListButton";
            this.ListButton.Size = new System.Drawing.Size(90, 23);
            this.ListButton.TabIndex = 5;
            this.ListButton.Text = "List output";
            this.ListButton.UseVisualStyleBackColor = false;
            this.ListButton.Click += new System.EventHandler(this.ListButton_Click);
            // 
            // LoadOptButton
            // 
            this.LoadOptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LoadOptButton.Location = new System.Drawing.Point(108, 73);
            this.LoadOptButton.Name = "LoadOptButton";
            this.LoadOptButton.Size = new System.Drawing.Size(90, 23);
            this.LoadOptButton.TabIndex = 6;
            this.LoadOptButton.Text = "Load optimized";
            this.LoadOptButton.UseVisualStyleBackColor = false;
            this.LoadOptButton.Click += new System.EventHandler(this.LoadOptButton_Click);
            // 
            // AssignButton
            // 
            this.AssignButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.AssignButton.Location = new System.Drawing.Point(204, 73);
            this.AssignButton.Name = "AssignButton";
            this.AssignButton.Size = new System.Drawing.Size(90, 23);
            this.AssignButton.TabIndex = 7;
            this.AssignButton.Text = "Assign region";
            this.AssignButton.UseVisualStyleBackColor = false;
            this.AssignButton.Click += new System.EventHandler(this.AssignButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.DeleteButton.Location = new System.Drawing.Point(12, 102);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(90, 23);
            this.DeleteButton.TabIndex = 8;
            this.DeleteButton.Text = "Delete assigned";
            this.DeleteButton.UseVisualStyleBackColor = false;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // FindCursorButton
            // 
            this.FindCursorButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.FindCursorButton.Location = new System.Drawing.Point(108, 102);
            this.FindCursorButton.Name = "FindCursorButton";
            this.FindCursorButton.Size = new System.Drawing.Size(90, 23);
            this.FindCursorButton.TabIndex = 9;
            this.FindCursorButton.Text = "Find cursor";
            this.FindCursorButton.UseVisualStyleBackColor = false;
            this.FindCursorButton.Click += new System.EventHandler(this.FindCursorButton_Click);
            // 
            // RmsButton
            // 
            this.RmsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.RmsButton.Location = new System.Drawing.Point(204, 102);
            this.RmsButton.Name = "RmsButton";
            this.RmsButton.Size = new System.Drawing.Size(90, 23);
            this.RmsButton.TabIndex = 10;
            this.RmsButton.Text = "Calc. RMS";
            this.RmsButton.UseVisualStyleBackColor = false;
            this.RmsButton.Click += new System.EventHandler(this.RmsButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(213, 140);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 11;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SimDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(300, 175);
            this.ControlBox = false;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.RmsButton);
            this.Controls.Add(this.FindCursorButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.AssignButton);
            this.Controls.Add(this.LoadOptButton);
            this.Controls.Add(this.ListButton);
            this.Controls.Add(this.MexicoButton);
            this.Controls.Add(this.Dnmr3Button);
            this.Controls.Add(this.NummritButton);
            this.Controls.Add(this.RateTextBox);
            this.Controls.Add(this.RateLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimDialog";
            this.ShowIcon = false;
            this.Text = "Simulation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label RateLabel;
        private System.Windows.Forms.TextBox RateTextBox;
        private System.Windows.Forms.Button NummritButton;
        private System.Windows.Forms.Button Dnmr3Button;
        private System.Windows.Forms.Button MexicoButton;
        private System.Windows.Forms.Button ListButton;
        private System.Windows.Forms.Button LoadOptButton;
        private System.Windows.Forms.Button AssignButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button FindCursorButton;
        private System.Windows.Forms.Button RmsButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
