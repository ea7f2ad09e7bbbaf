namespace SpinWorks
{
    partial class FID_MathDialog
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
            this.SplitGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RealFileTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ImagFileTextBox = new System.Windows.Forms.TextBox();
            this.SplitButton = new System.Windows.Forms.Button();
            this.SaveGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FidOutputTextBox = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.PhaseFileGroupBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PhaseFidFileInoutTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Phase0FileTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PhaseIncrFileTextBox = new System.Windows.Forms.TextBox();
            this.PhaseFileButton = new System.Windows.Forms.Button();
            this.PhaseFidGroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.PhaseFidOutputTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Phase0TextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.PhaseIncrTextBox = new System.Windows.Forms.TextBox();
            this.PhaseFidButton = new System.Windows.Forms.Button();
            this.CombineGroupBox = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Fid1TextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Fid1MultTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.Fid2TextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.Fid2MultTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.FidResultTextBox = new System.Windows.Forms.TextBox();
            this.CombineButton = new System.Windows.Forms.Button();
            this.AddSubButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SplitGroupBox.SuspendLayout();
            this.SaveGroupBox.SuspendLayout();
            this.PhaseFileGroupBox.SuspendLayout();
            this.PhaseFidGroupBox.SuspendLayout();
            this.CombineGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Real (even rows) file:";
            // 
            // RealFileTextBox
            // 
            this.RealFileTextBox.Location = new System.Drawing.Point(210, 19);
            this.RealFileTextBox.Name = "RealFileTextBox";
            this.RealFileTextBox.Size = new System.Drawing.Size(176, 20);
            this.RealFileTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Imaginary (odd rows) file:";
            // 
            // ImagFileTextBox
            // 
            this.ImagFileTextBox.Location = new System.Drawing.Point(210, 45);
            this.ImagFileTextBox.Name = "ImagFileTextBox";
            this.ImagFileTextBox.Size = new System.Drawing.Size(176, 20);
            this.ImagFileTextBox.TabIndex = 3;
            // 
            // SplitButton
            // 
            this.SplitButton.Location = new System.Drawing.Point(394, 17);
            this.SplitButton.Name = "SplitButton";
            this.SplitButton.Size = new System.Drawing.Size(90, 23);
            this.SplitButton.TabIndex = 4;
            this.SplitButton.Text = "Split";
            this.SplitButton.UseVisualStyleBackColor = true;
            this.SplitButton.Click += new System.EventHandler(this.SplitButton_Click);
            // 
            // SplitGroupBox
            // 
            this.SplitGroupBox.Controls.Add(this.label1);
            this.SplitGroupBox.Controls.Add(this.RealFileTextBox);
            this.SplitGroupBox.Controls.Add(this.label2);
            this.SplitGroupBox.Controls.Add(this.ImagFileTextBox);
            this.SplitGroupBox.Controls.Add(this.SplitButton);
            this.SplitGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SplitGroupBox.Name = "SplitGroupBox";
            this.SplitGroupBox.Size = new System.Drawing.Size(496, 78);
            this.SplitGroupBox.TabIndex = 0;
            this.SplitGroupBox.TabStop = false;
            this.SplitGroupBox.Text = "Split t1 (even and odd rows)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 22);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "Output file:";
            // 
            // FidOutputTextBox
            // 
            this.FidOutputTextBox.Location = new System.Drawing.Point(210, 19);
            this.FidOutputTextBox.Name = "FidOutputTextBox";
            this.FidOutputTextBox.Size = new System.Drawing.Size(176, 20);
            this.FidOutputTextBox.TabIndex = 1;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(394, 17);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(90, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // SaveGroupBox
            // 
            this.SaveGroupBox.Controls.Add(this.label3);
            this.SaveGroupBox.Controls.Add(this.FidOutputTextBox);
            this.SaveGroupBox.Controls.Add(this.SaveButton);
            this.SaveGroupBox.Location = new System.Drawing.Point(12, 96);
            this.SaveGroupBox.Name = "SaveGroupBox";
            this.SaveGroupBox.Size = new System.Drawing.Size(496, 52);
            this.SaveGroupBox.TabIndex = 1;
            this.SaveGroupBox.TabStop = false;
            this.SaveGroupBox.Text = "Save current FID";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 22);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = "File:";
            // 
            // PhaseFidFileInoutTextBox
            // 
            this.PhaseFidFileInoutTextBox.Location = new System.Drawing.Point(210, 19);
            this.PhaseFidFileInoutTextBox.Name = "PhaseFidFileInoutTextBox";
            this.PhaseFidFileInoutTextBox.Size = new System.Drawing.Size(176, 20);
            this.PhaseFidFileInoutTextBox.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 48);
            this.label5.Name = "label5";
            this.label5.TabIndex = 2;
            this.label5.Text = "Phase (degrees):";
            // 
            // Phase0FileTextBox
            // 
            this.Phase0FileTextBox.Location = new System.Drawing.Point(210, 45);
            this.Phase0FileTextBox.Name = "Phase0FileTextBox";
            this.Phase0FileTextBox.Size = new System.Drawing.Size(176, 20);
            this.Phase0FileTextBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 74);
            this.label6.Name = "label6";
            this.label6.TabIndex = 4;
            this.label6.Text = "Increment per row (degrees):";
            // 
            // PhaseIncrFileTextBox
            // 
            this.PhaseIncrFileTextBox.Location = new System.Drawing.Point(210, 71);
            this.PhaseIncrFileTextBox.Name = "PhaseIncrFileTextBox";
            this.PhaseIncrFileTextBox.Size = new System.Drawing.Size(176, 20);
            this.PhaseIncrFileTextBox.TabIndex = 5;
            // 
            // PhaseFileButton
            // 
            this.PhaseFileButton.Location = new System.Drawing.Point(394, 17);
            this.PhaseFileButton.Name = "PhaseFileButton";
            this.PhaseFileButton.Size = new System.Drawing.Size(90, 23);
            this.PhaseFileButton.TabIndex = 6;
            this.PhaseFileButton.Text = "Phase";
            this.PhaseFileButton.UseVisualStyleBackColor = true;
            this.PhaseFileButton.Click += new System.EventHandler(this.PhaseFileButton_Click);
            // 
            // PhaseFileGroupBox
            // 
            this.PhaseFileGroupBox.Controls.Add(this.label4);
            this.PhaseFileGroupBox.Controls.Add(this.PhaseFidFileInoutTextBox);
            this.PhaseFileGroupBox.Controls.Add(this.label5);
            this.PhaseFileGroupBox.Controls.Add(this.Phase0FileTextBox);
            this.PhaseFileGroupBox.Controls.Add(this.label6);
            this.PhaseFileGroupBox.Controls.Add(this.PhaseIncrFileTextBox);
            this.PhaseFileGroupBox.Controls.Add(this.PhaseFileButton);
            this.PhaseFileGroupBox.Location = new System.Drawing.Point(12, 154);
            this.PhaseFileGroupBox.Name = "PhaseFileGroupBox";
            this.PhaseFileGroupBox.Size = new System.Drawing.Size(496, 104);
            this.PhaseFileGroupBox.TabIndex = 2;
            this.PhaseFileGroupBox.TabStop = false;
            this.PhaseFileGroupBox.Text = "Phase a file in place";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 22);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Output file:";
            // 
            // PhaseFidOutputTextBox
            // 
            this.PhaseFidOutputTextBox.Location = new System.Drawing.Point(210, 19);
            this.PhaseFidOutputTextBox.Name = "PhaseFidOutputTextBox";
            this.PhaseFidOutputTextBox.Size = new System.Drawing.Size(176, 20);
            this.PhaseFidOutputTextBox.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 48);
            this.label8.Name = "label8";
            this.label8.TabIndex = 2;
            this.label8.Text = "Phase (degrees):";
            // 
            // Phase0TextBox
            // 
            this.Phase0TextBox.Location = new System.Drawing.Point(210, 45);
            this.Phase0TextBox.Name = "Phase0TextBox";
            this.Phase0TextBox.Size = new System.Drawing.Size(176, 20);
            this.Phase0TextBox.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 74);
            this.label9.Name = "label9";
            this.label9.TabIndex = 4;
            this.label9.Text = "Increment per row pair (degrees):";
            // 
            // PhaseIncrTextBox
            // 
            this.PhaseIncrTextBox.Location = new System.Drawing.Point(210, 71);
            this.PhaseIncrTextBox.Name = "PhaseIncrTextBox";
            this.PhaseIncrTextBox.Size = new System.Drawing.Size(176, 20);
            this.PhaseIncrTextBox.TabIndex = 5;
            // 
            // PhaseFidButton
            // 
            this.PhaseFidButton.Location = new System.Drawing.Point(394, 17);
            this.PhaseFidButton.Name = "PhaseFidButton";
            this.PhaseFidButton.Size = new System.Drawing.Size(90, 23);
            this.PhaseFidButton.TabIndex = 6;
            this.PhaseFidButton.Text = "Phase";
            this.PhaseFidButton.UseVisualStyleBackColor = true;
            this.PhaseFidButton.Click += new System.EventHandler(this.PhaseFidButton_Click);
            // 
            // PhaseFidGroupBox
            // 
            this.PhaseFidGroupBox.Controls.Add(this.label7);
            this.PhaseFidGroupBox.Controls.Add(this.PhaseFidOutputTextBox);
            this.PhaseFidGroupBox.Controls.Add(this.label8);
            this.PhaseFidGroupBox.Controls.Add(this.Phase0TextBox);
            this.PhaseFidGroupBox.Controls.Add(this.label9);
            this.PhaseFidGroupBox.Controls.Add(this.PhaseIncrTextBox);
            this.PhaseFidGroupBox.Controls.Add(this.PhaseFidButton);
            this.PhaseFidGroupBox.Location = new System.Drawing.Point(12, 264);
            this.PhaseFidGroupBox.Name = "PhaseFidGroupBox";
            this.PhaseFidGroupBox.Size = new System.Drawing.Size(496, 104);
            this.PhaseFidGroupBox.TabIndex = 3;
            this.PhaseFidGroupBox.TabStop = false;
            this.PhaseFidGroupBox.Text = "Phase current FID and save";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 22);
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            this.label10.Text = "FID 1 file:";
            // 
            // Fid1TextBox
            // 
            this.Fid1TextBox.Location = new System.Drawing.Point(210, 19);
            this.Fid1TextBox.Name = "Fid1TextBox";
            this.Fid1TextBox.Size = new System.Drawing.Size(176, 20);
            this.Fid1TextBox.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 48);
            this.label11.Name = "label11";
            this.label11.TabIndex = 2;
            this.label11.Text = "FID 1 multiplier:";
            // 
            // Fid1MultTextBox
            // 
            this.Fid1MultTextBox.Location = new System.Drawing.Point(210, 45);
            this.Fid1MultTextBox.Name = "Fid1MultTextBox";
            this.Fid1MultTextBox.Size = new System.Drawing.Size(176, 20);
            this.Fid1MultTextBox.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 74);
            this.label12.Name = "label12";
            this.label12.TabIndex = 4;
            this.label12.Text = "FID 2 file:";
            // 
            // Fid2TextBox
            // 
            this.Fid2TextBox.Location = new System.Drawing.Point(210, 71);
            this.Fid2TextBox.Name = "Fid2TextBox";
            this.Fid2TextBox.Size = new System.Drawing.Size(176, 20);
            this.Fid2TextBox.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 100);
            this.label13.Name = "label13";
            this.label13.TabIndex = 6;
            this.label13.Text = "FID 2 multiplier:";
            // 
            // Fid2MultTextBox
            // 
            this.Fid2MultTextBox.Location = new System.Drawing.Point(210, 97);
            this.Fid2MultTextBox.Name = "Fid2MultTextBox";
            this.Fid2MultTextBox.Size = new System.Drawing.Size(176, 20);
            this.Fid2MultTextBox.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 126);
            this.label14.Name = "label14";
            this.label14.TabIndex = 8;
            this.label14.Text = "Result file:";
            // 
            // FidResultTextBox
            // 
            this.FidResultTextBox.Location = new System.Drawing.Point(210, 123);
            this.FidResultTextBox.Name = "FidResultTextBox";
            this.FidResultTextBox.Size = new System.Drawing.Size(176, 20);
            this.FidResultTextBox.TabIndex = 9;
            // 
            // CombineButton
            // 
            this.CombineButton.Location = new System.Drawing.Point(394, 17);
            this.CombineButton.Name = "CombineButton";
            this.CombineButton.Size = new System.Drawing.Size(90, 23);
            this.CombineButton.TabIndex = 10;
            this.CombineButton.Text = "Interleave";
            this.CombineButton.UseVisualStyleBackColor = true;
            this.CombineButton.Click += new System.EventHandler(this.CombineButton_Click);
            // 
            // AddSubButton
            // 
            this.AddSubButton.Location = new System.Drawing.Point(394, 43);
            this.AddSubButton.Name = "AddSubButton";
            this.AddSubButton.Size = new System.Drawing.Size(90, 23);
            this.AddSubButton.TabIndex = 11;
            this.AddSubButton.Text = "Add";
            this.AddSubButton.UseVisualStyleBackColor = true;
            this.AddSubButton.Click += new System.EventHandler(this.AddSubButton_Click);
            // 
            // CombineGroupBox
            // 
            this.CombineGroupBox.Controls.Add(this.label10);
            this.CombineGroupBox.Controls.Add(this.Fid1TextBox);
            this.CombineGroupBox.Controls.Add(this.label11);
            this.CombineGroupBox.Controls.Add(this.Fid1MultTextBox);
            this.CombineGroupBox.Controls.Add(this.label12);
            this.CombineGroupBox.Controls.Add(this.Fid2TextBox);
            this.CombineGroupBox.Controls.Add(this.label13);
            this.CombineGroupBox.Controls.Add(this.Fid2MultTextBox);
            this.CombineGroupBox.Controls.Add(this.label14);
            this.CombineGroupBox.Controls.Add(this.FidResultTextBox);
            this.CombineGroupBox.Controls.Add(this.CombineButton);
            this.CombineGroupBox.Controls.Add(this.AddSubButton);
            this.CombineGroupBox.Location = new System.Drawing.Point(12, 374);
            this.CombineGroupBox.Name = "CombineGroupBox";
            this.CombineGroupBox.Size = new System.Drawing.Size(496, 156);
            this.CombineGroupBox.TabIndex = 4;
            this.CombineGroupBox.TabStop = false;
            this.CombineGroupBox.Text = "Two FIDs";
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(433, 536);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FID_MathDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(520, 571);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.CombineGroupBox);
            this.Controls.Add(this.PhaseFidGroupBox);
            this.Controls.Add(this.PhaseFileGroupBox);
            this.Controls.Add(this.SaveGroupBox);
            this.Controls.Add(this.SplitGroupBox);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FID_MathDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FID Math";
            this.SplitGroupBox.ResumeLayout(false);
            this.SplitGroupBox.PerformLayout();
            this.SaveGroupBox.ResumeLayout(false);
            this.SaveGroupBox.PerformLayout();
            this.PhaseFileGroupBox.ResumeLayout(false);
            this.PhaseFileGroupBox.PerformLayout();
            this.PhaseFidGroupBox.ResumeLayout(false);
            this.PhaseFidGroupBox.PerformLayout();
            this.CombineGroupBox.ResumeLayout(false);
            this.CombineGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox SplitGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RealFileTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ImagFileTextBox;
        private System.Windows.Forms.Button SplitButton;
        private System.Windows.Forms.GroupBox SaveGroupBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox FidOutputTextBox;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.GroupBox PhaseFileGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox PhaseFidFileInoutTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Phase0FileTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox PhaseIncrFileTextBox;
        private System.Windows.Forms.Button PhaseFileButton;
        private System.Windows.Forms.GroupBox PhaseFidGroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox PhaseFidOutputTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox Phase0TextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox PhaseIncrTextBox;
        private System.Windows.Forms.Button PhaseFidButton;
        private System.Windows.Forms.GroupBox CombineGroupBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Fid1TextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox Fid1MultTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox Fid2TextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox Fid2MultTextBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox FidResultTextBox;
        private System.Windows.Forms.Button CombineButton;
        private System.Windows.Forms.Button AddSubButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
