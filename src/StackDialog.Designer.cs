namespace SpinWorks
{
    partial class StackDialog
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
            this.IndexLabel = new System.Windows.Forms.Label();
            this.IndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.ScaleUpButton = new System.Windows.Forms.Button();
            this.ScaleDownButton = new System.Windows.Forms.Button();
            this.ScaleUpAllButton = new System.Windows.Forms.Button();
            this.ScaleDownAllButton = new System.Windows.Forms.Button();
            this.RescaleButton = new System.Windows.Forms.Button();
            this.ColourGroupBox = new System.Windows.Forms.GroupBox();
            this.DisplayColourButton = new System.Windows.Forms.Button();
            this.DisplayColourSwatch = new System.Windows.Forms.Label();
            this.PrintColourButton = new System.Windows.Forms.Button();
            this.PrintColourSwatch = new System.Windows.Forms.Label();
            this.LayoutGroupBox = new System.Windows.Forms.GroupBox();
            this.OffsetYLabel = new System.Windows.Forms.Label();
            this.OffsetYTextBox = new System.Windows.Forms.TextBox();
            this.OffsetXLabel = new System.Windows.Forms.Label();
            this.OffsetXTextBox = new System.Windows.Forms.TextBox();
            this.SizeXLabel = new System.Windows.Forms.Label();
            this.SizeXTextBox = new System.Windows.Forms.TextBox();
            this.XSizeAutoCheckBox = new System.Windows.Forms.CheckBox();
            this.LabelTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.NumberRadioButton = new System.Windows.Forms.RadioButton();
            this.TitleRadioButton = new System.Windows.Forms.RadioButton();
            this.FolderRadioButton = new System.Windows.Forms.RadioButton();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.IndexNumericUpDown)).BeginInit();
            this.ScaleGroupBox.SuspendLayout();
            this.ColourGroupBox.SuspendLayout();
            this.LayoutGroupBox.SuspendLayout();
            this.LabelTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // IndexLabel
            // 
            this.IndexLabel.AutoSize = true;
            this.IndexLabel.Location = new System.Drawing.Point(12, 16);
            this.IndexLabel.Name = "IndexLabel";
            this.IndexLabel.Size = new System.Drawing.Size(38, 13);
            this.IndexLabel.TabIndex = 0;
            this.IndexLabel.Text = "Trace:";
            // 
            // IndexNumericUpDown
            // 
            this.IndexNumericUpDown.Location = new System.Drawing.Point(60, 12);
            this.IndexNumericUpDown.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.IndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.IndexNumericUpDown.Name = "IndexNumericUpDown";
            this.IndexNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.IndexNumericUpDown.TabIndex = 1;
            this.IndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ScaleGroupBox
            // 
            this.ScaleGroupBox.Controls.Add(this.ScaleUpButton);
            this.ScaleGroupBox.Controls.Add(this.ScaleDownButton);
            this.ScaleGroupBox.Controls.Add(this.ScaleUpAllButton);
            this.ScaleGroupBox.Controls.Add(this.ScaleDownAllButton);
            this.ScaleGroupBox.Controls.Add(this.RescaleButton);
            this.ScaleGroupBox.Location = new System.Drawing.Point(12, 40);
            this.ScaleGroupBox.Name = "ScaleGroupBox";
            this.ScaleGroupBox.Size = new System.Drawing.Size(260, 80);
            this.ScaleGroupBox.TabIndex = 2;
            this.ScaleGroupBox.TabStop = false;
            this.ScaleGroupBox.Text = "Vertical scale";
            // 
            // ScaleUpButton
            // 
            this.ScaleUpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ScaleUpButton.Location = new System.Drawing.Point(6, 19);
            this.ScaleUpButton.Name = "ScaleUpButton";
            this.ScaleUpButton.Size = new System.Drawing.Size(65, 23);
            this.ScaleUpButton.TabIndex = 0;
            this.ScaleUpButton.Text = "*1.2";
            this.ScaleUpButton.UseVisualStyleBackColor = false;
            this.ScaleUpButton.Click += new System.EventHandler(this.ScaleUpButton_Click);
            // 
            // ScaleDownButton
            // 
            this.ScaleDownButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ScaleDownButton.Location = new System.Drawing.Point(77, 19);
            this.ScaleDownButton.Name = "ScaleDownButton";
            this.ScaleDownButton.Size = new System.Drawing.Size(65, 23);
            this.ScaleDownButton.TabIndex = 1;
            this.ScaleDownButton.Text = "/1.2";
            this.ScaleDownButton.UseVisualStyleBackColor = false;
            this.ScaleDownButton.Click += new System.EventHandler(this.ScaleDownButton_Click);
            // 
            // ScaleUpAllButton
            // 
            this.ScaleUpAllButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ScaleUpAllButton.Location = new System.Drawing.Point(6, 48);
            this.ScaleUpAllButton.Name = "ScaleUpAllButton";
            this.ScaleUpAllButton.Size = new System.Drawing.Size(65, 23);
            this.ScaleUpAllButton.TabIndex = 2;
            this.ScaleUpAllButton.Text = "*1.2 All";
            this.ScaleUpAllButton.UseVisualStyleBackColor = false;
            this.ScaleUpAllButton.Click += new System.EventHandler(this.ScaleUpAllButton_Click);
            // 
            // ScaleDownAllButton
            // 
            this.ScaleDownAllButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ScaleDownAllButton.Location = new System.Drawing.Point(77, 48);
            this.ScaleDownAllButton.Name = "ScaleDownAllButton";
            this.ScaleDownAllButton.Size = new System.Drawing.Size(65, 23);
            this.ScaleDownAllButton.TabIndex = 3;
            this.ScaleDownAllButton.Text = "/1.2 All";
            this.ScaleDownAllButton.UseVisualStyleBackColor = false;
            this.ScaleDownAllButton.Click += new System.EventHandler(this.ScaleDownAllButton_Click);
            // 
            // RescaleButton
            // 
            this.RescaleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.RescaleButton.Location = new System.Drawing.Point(148, 19);
            this.RescaleButton.Name = "RescaleButton";
            this.RescaleButton.Size = new System.Drawing.Size(106, 52);
            this.RescaleButton.TabIndex = 4;
            this.RescaleButton.Text = "Reset all scales";
            this.RescaleButton.UseVisualStyleBackColor = false;
            this.RescaleButton.Click += new System.EventHandler(this.RescaleButton_Click);
            // 
            // ColourGroupBox
            // 
            this.ColourGroupBox.Controls.Add(this.DisplayColourButton);
            this.ColourGroupBox.Controls.Add(this.DisplayColourSwatch);
            this.ColourGroupBox.Controls.Add(this.PrintColourButton);
            this.ColourGroupBox.Controls.Add(this.PrintColourSwatch);
            this.ColourGroupBox.Location = new System.Drawing.Point(12, 126);
            this.ColourGroupBox.Name = "ColourGroupBox";
            this.ColourGroupBox.Size = new System.Drawing.Size(260, 80);
            this.ColourGroupBox.TabIndex = 3;
            this.ColourGroupBox.TabStop = false;
            this.ColourGroupBox.Text = "Trace colour";
            // 
            // DisplayColourButton
            // 
            this.DisplayColourButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.DisplayColourButton.Location = new System.Drawing.Point(6, 19);
            this.DisplayColourButton.Name = "DisplayColourButton";
            this.DisplayColourButton.Size = new System.Drawing.Size(136, 23);
            this.DisplayColourButton.TabIndex = 0;
            this.DisplayColourButton.Text = "Display colour...";
            this.DisplayColourButton.UseVisualStyleBackColor = false;
            this.DisplayColourButton.Click += new System.EventHandler(this.DisplayColourButton_Click);
            // 
            // DisplayColourSwatch
            // 
            this.DisplayColourSwatch.BackColor = System.Drawing.Color.CornflowerBlue;
            this.DisplayColourSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DisplayColourSwatch.Location = new System.Drawing.Point(148, 19);
            this.DisplayColourSwatch.Name = "DisplayColourSwatch";
            this.DisplayColourSwatch.Size = new System.Drawing.Size(40, 23);
            this.DisplayColourSwatch.TabIndex = 1;
            // 
            // PrintColourButton
            // 
            this.PrintColourButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PrintColourButton.Location = new System.Drawing.Point(6, 48);
            this.PrintColourButton.Name = "PrintColourButton";
            this.PrintColourButton.Size = new System.Drawing.Size(136, 23);
            this.PrintColourButton.TabIndex = 2;
            this.PrintColourButton.Text = "Print colour...";
            this.PrintColourButton.UseVisualStyleBackColor = false;
            this.PrintColourButton.Click += new System.EventHandler(this.PrintColourButton_Click);
            // 
            // PrintColourSwatch
            // 
            this.PrintColourSwatch.BackColor = System.Drawing.Color.Black;
            this.PrintColourSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PrintColourSwatch.Location = new System.Drawing.Point(148, 48);
            this.PrintColourSwatch.Name = "PrintColourSwatch";
            this.PrintColourSwatch.Size = new System.Drawing.Size(40, 23);
            this.PrintColourSwatch.TabIndex = 3;
            // 
            // LayoutGroupBox
            // 
            this.LayoutGroupBox.Controls.Add(this.OffsetYLabel);
            this.LayoutGroupBox.Controls.Add(this.OffsetYTextBox);
            this.LayoutGroupBox.Controls.Add(this.OffsetXLabel);
            this.LayoutGroupBox.Controls.Add(this.OffsetXTextBox);
            this.LayoutGroupBox.Controls.Add(this.SizeXLabel);
            this.LayoutGroupBox.Controls.Add(this.SizeXTextBox);
            this.LayoutGroupBox.Controls.Add(this.XSizeAutoCheckBox);
            this.LayoutGroupBox.Controls.Add(this.LabelTypeGroupBox);
            this.LayoutGroupBox.Controls.Add(this.ApplyButton);
            this.LayoutGroupBox.Location = new System.Drawing.Point(12, 212);
            this.LayoutGroupBox.Name = "LayoutGroupBox";
            this.LayoutGroupBox.Size = new System.Drawing.Size(260, 142);
            this.LayoutGroupBox.TabIndex = 4;
            this.LayoutGroupBox.TabStop = false;
            this.LayoutGroupBox.Text = "Stack layout (pixels)";
            // 
            // OffsetYLabel
            // 
            this.OffsetYLabel.AutoSize = true;
            this.OffsetYLabel.Location = new System.Drawing.Point(6, 22);
            this.OffsetYLabel.Name = "OffsetYLabel";
            this.OffsetYLabel.Size = new System.Drawing.Size(48, 13);
            this.OffsetYLabel.TabIndex = 0;
            this.OffsetYLabel.Text = "Y offset:";
            // 
            // OffsetYTextBox
            // 
            this.OffsetYTextBox.Location = new System.Drawing.Point(77, 19);
            this.OffsetYTextBox.Name = "OffsetYTextBox";
            this.OffsetYTextBox.Size = new System.Drawing.Size(65, 20);
            this.OffsetYTextBox.TabIndex = 1;
            // 
            // OffsetXLabel
            // 
            this.OffsetXLabel.AutoSize = true;
            this.OffsetXLabel.Location = new System.Drawing.Point(6, 48);
            this.OffsetXLabel.Name = "OffsetXLabel";
            this.OffsetXLabel.Size = new System.Drawing.Size(48, 13);
            this.OffsetXLabel.TabIndex = 2;
            this.OffsetXLabel.Text = "X offset:";
            // 
            // OffsetXTextBox
            // 
            this.OffsetXTextBox.Location = new System.Drawing.Point(77, 45);
            this.OffsetXTextBox.Name = "OffsetXTextBox";
            this.OffsetXTextBox.Size = new System.Drawing.Size(65, 20);
            this.OffsetXTextBox.TabIndex = 3;
            // 
            // SizeXLabel
            // 
            this.SizeXLabel.AutoSize = true;
            this.SizeXLabel.Location = new System.Drawing.Point(6, 74);
            this.SizeXLabel.Name = "SizeXLabel";
            this.SizeXLabel.Size = new System.Drawing.Size(40, 13);
            this.SizeXLabel.TabIndex = 4;
            this.SizeXLabel.Text = "X size:";
            // 
            // SizeXTextBox
            // 
            this.SizeXTextBox.Location = new System.Drawing.Point(77, 71);
            this.SizeXTextBox.Name = "SizeXTextBox";
            this.SizeXTextBox.Size = new System.Drawing.Size(65, 20);
            this.SizeXTextBox.TabIndex = 5;
            // 
            // XSizeAutoCheckBox
            // 
            this.XSizeAutoCheckBox.AutoSize = true;
            this.XSizeAutoCheckBox.Location = new System.Drawing.Point(9, 97);
            this.XSizeAutoCheckBox.Name = "XSizeAutoCheckBox";
            this.XSizeAutoCheckBox.Size = new System.Drawing.Size(80, 17);
            this.XSizeAutoCheckBox.TabIndex = 6;
            this.XSizeAutoCheckBox.Text = "Auto x size";
            this.XSizeAutoCheckBox.UseVisualStyleBackColor = true;
            // 
            // LabelTypeGroupBox
            // 
            this.LabelTypeGroupBox.Controls.Add(this.NumberRadioButton);
            this.LabelTypeGroupBox.Controls.Add(this.TitleRadioButton);
            this.LabelTypeGroupBox.Controls.Add(this.FolderRadioButton);
            this.LabelTypeGroupBox.Location = new System.Drawing.Point(148, 13);
            this.LabelTypeGroupBox.Name = "LabelTypeGroupBox";
            this.LabelTypeGroupBox.Size = new System.Drawing.Size(106, 90);
            this.LabelTypeGroupBox.TabIndex = 7;
            this.LabelTypeGroupBox.TabStop = false;
            this.LabelTypeGroupBox.Text = "Label";
            // 
            // NumberRadioButton
            // 
            this.NumberRadioButton.AutoSize = true;
            this.NumberRadioButton.Checked = true;
            this.NumberRadioButton.Location = new System.Drawing.Point(6, 19);
            this.NumberRadioButton.Name = "NumberRadioButton";
            this.NumberRadioButton.Size = new System.Drawing.Size(90, 17);
            this.NumberRadioButton.TabIndex = 0;
            this.NumberRadioButton.TabStop = true;
            this.NumberRadioButton.Text = "Trace number";
            this.NumberRadioButton.UseVisualStyleBackColor = true;
            // 
            // TitleRadioButton
            // 
            this.TitleRadioButton.AutoSize = true;
            this.TitleRadioButton.Location = new System.Drawing.Point(6, 42);
            this.TitleRadioButton.Name = "TitleRadioButton";
            this.TitleRadioButton.Size = new System.Drawing.Size(45, 17);
            this.TitleRadioButton.TabIndex = 1;
            this.TitleRadioButton.Text = "Title";
            this.TitleRadioButton.UseVisualStyleBackColor = true;
            // 
            // FolderRadioButton
            // 
            this.FolderRadioButton.AutoSize = true;
            this.FolderRadioButton.Location = new System.Drawing.Point(6, 65);
            this.FolderRadioButton.Name = "FolderRadioButton";
            this.FolderRadioButton.Size = new System.Drawing.Size(78, 17);
            this.FolderRadioButton.TabIndex = 2;
            this.FolderRadioButton.Text = "Data folder";
            this.FolderRadioButton.UseVisualStyleBackColor = true;
            // 
            // ApplyButton
            // 
            this.ApplyButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ApplyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ApplyButton.Location = new System.Drawing.Point(179, 111);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.ApplyButton.TabIndex = 8;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = false;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(197, 362);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // StackDialog
            // 
            this.AcceptButton = this.ApplyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(284, 397);
            this.ControlBox = false;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.LayoutGroupBox);
            this.Controls.Add(this.ColourGroupBox);
            this.Controls.Add(this.ScaleGroupBox);
            this.Controls.Add(this.IndexNumericUpDown);
            this.Controls.Add(this.IndexLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StackDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Stacked Traces";
            ((System.ComponentModel.ISupportInitialize)(this.IndexNumericUpDown)).EndInit();
            this.ScaleGroupBox.ResumeLayout(false);
            this.ColourGroupBox.ResumeLayout(false);
            this.LayoutGroupBox.ResumeLayout(false);
            this.LayoutGroupBox.PerformLayout();
            this.LabelTypeGroupBox.ResumeLayout(false);
            this.LabelTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label IndexLabel;
        private System.Windows.Forms.NumericUpDown IndexNumericUpDown;
        private System.Windows.Forms.GroupBox ScaleGroupBox;
        private System.Windows.Forms.Button ScaleUpButton;
        private System.Windows.Forms.Button ScaleDownButton;
        private System.Windows.Forms.Button ScaleUpAllButton;
        private System.Windows.Forms.Button ScaleDownAllButton;
        private System.Windows.Forms.Button RescaleButton;
        private System.Windows.Forms.GroupBox ColourGroupBox;
        private System.Windows.Forms.Button DisplayColourButton;
        private System.Windows.Forms.Label DisplayColourSwatch;
        private System.Windows.Forms.Button PrintColourButton;
        private System.Windows.Forms.Label PrintColourSwatch;
        private System.Windows.Forms.GroupBox LayoutGroupBox;
        private System.Windows.Forms.Label OffsetYLabel;
        private System.Windows.Forms.TextBox OffsetYTextBox;
        private System.Windows.Forms.Label OffsetXLabel;
        private System.Windows.Forms.TextBox OffsetXTextBox;
        private System.Windows.Forms.Label SizeXLabel;
        private System.Windows.Forms.TextBox SizeXTextBox;
        private System.Windows.Forms.CheckBox XSizeAutoCheckBox;
        private System.Windows.Forms.GroupBox LabelTypeGroupBox;
        private System.Windows.Forms.RadioButton NumberRadioButton;
        private System.Windows.Forms.RadioButton TitleRadioButton;
        private System.Windows.Forms.RadioButton FolderRadioButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
