namespace SpinWorks
{
    partial class DeconDialog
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
            this.FrequencyLabel = new System.Windows.Forms.Label();
            this.FrequencyTextBox = new System.Windows.Forms.TextBox();
            this.FreqPlusButton = new System.Windows.Forms.Button();
            this.FreqMinusButton = new System.Windows.Forms.Button();
            this.FreqOptButton = new System.Windows.Forms.Button();
            this.AmplitudeLabel = new System.Windows.Forms.Label();
            this.AmplitudeTextBox = new System.Windows.Forms.TextBox();
            this.AmplitudePlusButton = new System.Windows.Forms.Button();
            this.AmplitudeMinusButton = new System.Windows.Forms.Button();
            this.AmplitudeOptButton = new System.Windows.Forms.Button();
            this.WidthLabel = new System.Windows.Forms.Label();
            this.WidthTextBox = new System.Windows.Forms.TextBox();
            this.WidthPlusButton = new System.Windows.Forms.Button();
            this.WidthMinusButton = new System.Windows.Forms.Button();
            this.WidthOptButton = new System.Windows.Forms.Button();
            this.GaussLabel = new System.Windows.Forms.Label();
            this.GaussTextBox = new System.Windows.Forms.TextBox();
            this.GaussPlusButton = new System.Windows.Forms.Button();
            this.GaussMinusButton = new System.Windows.Forms.Button();
            this.GaussOptButton = new System.Windows.Forms.Button();
            this.RmsLabel = new System.Windows.Forms.Label();
            this.RmsTextBox = new System.Windows.Forms.TextBox();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.OptimizeButton = new System.Windows.Forms.Button();
            this.StackButton = new System.Windows.Forms.Button();
            this.ListButton = new System.Windows.Forms.Button();
            this.DumpButton = new System.Windows.Forms.Button();
            this.RescaleButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.IndexNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // IndexLabel
            // 
            this.IndexLabel.AutoSize = true;
            this.IndexLabel.Location = new System.Drawing.Point(12, 16);
            this.IndexLabel.Name = "IndexLabel";
            this.IndexLabel.TabIndex = 0;
            this.IndexLabel.Text = "Peak:";
            // 
            // IndexNumericUpDown
            // 
            this.IndexNumericUpDown.Location = new System.Drawing.Point(90, 12);
            this.IndexNumericUpDown.Maximum = new decimal(new int[] {
            1,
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
            this.IndexNumericUpDown.ValueChanged += new System.EventHandler(this.IndexNumericUpDown_ValueChanged);
            // 
            // FrequencyLabel
            // 
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Location = new System.Drawing.Point(12, 48);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.TabIndex = 2;
            this.FrequencyLabel.Text = "Freq. (ppm):";
            // 
            // FrequencyTextBox
            // 
            this.FrequencyTextBox.Location = new System.Drawing.Point(90, 45);
            this.FrequencyTextBox.Name = "FrequencyTextBox";
            this.FrequencyTextBox.Size = new System.Drawing.Size(80, 20);
            this.FrequencyTextBox.TabIndex = 3;
            // 
            // FreqPlusButton
            // 
            this.FreqPlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.FreqPlusButton.Location = new System.Drawing.Point(176, 44);
            this.FreqPlusButton.Name = "FreqPlusButton";
            this.FreqPlusButton.Size = new System.Drawing.Size(30, 23);
            this.FreqPlusButton.TabIndex = 4;
            this.FreqPlusButton.Text = "+";
            this.FreqPlusButton.UseVisualStyleBackColor = false;
            this.FreqPlusButton.Click += new System.EventHandler(this.FreqPlusButton_Click);
            // 
            // FreqMinusButton
            // 
            this.FreqMinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.FreqMinusButton.Location = new System.Drawing.Point(210, 44);
            this.FreqMinusButton.Name = "FreqMinusButton";
            this.FreqMinusButton.Size = new System.Drawing.Size(30, 23);
            this.FreqMinusButton.TabIndex = 5;
            this.FreqMinusButton.Text = "-";
            this.FreqMinusButton.UseVisualStyleBackColor = false;
            this.FreqMinusButton.Click += new System.EventHandler(this.FreqMinusButton_Click);
            // 
            // FreqOptButton
            // 
            this.FreqOptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.FreqOptButton.Location = new System.Drawing.Point(244, 44);
            this.FreqOptButton.Name = "FreqOptButton";
            this.FreqOptButton.Size = new System.Drawing.Size(50, 23);
            this.FreqOptButton.TabIndex = 6;
            this.FreqOptButton.Text = "Opt";
            this.FreqOptButton.UseVisualStyleBackColor = false;
            this.FreqOptButton.Click += new System.EventHandler(this.FreqOptButton_Click);
            // 
            // AmplitudeLabel
            // 
            this.AmplitudeLabel.AutoSize = true;
            this.AmplitudeLabel.Location = new System.Drawing.Point(12, 78);
            this.AmplitudeLabel.Name = "AmplitudeLabel";
            this.AmplitudeLabel.TabIndex = 7;
            this.AmplitudeLabel.Text = "Amplitude:";
            // 
            // AmplitudeTextBox
            // 
            this.AmplitudeTextBox.Location = new System.Drawing.Point(90, 75);
            this.AmplitudeTextBox.Name = "AmplitudeTextBox";
            this.AmplitudeTextBox.Size = new System.Drawing.Size(80, 20);
            this.AmplitudeTextBox.TabIndex = 8;
            // 
            // AmplitudePlusButton
            // 
            this.AmplitudePlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.AmplitudePlusButton.Location = new System.Drawing.Point(176, 74);
            this.AmplitudePlusButton.Name = "AmplitudePlusButton";
            this.AmplitudePlusButton.Size = new System.Drawing.Size(30, 23);
            this.AmplitudePlusButton.TabIndex = 9;
            this.AmplitudePlusButton.Text = "+";
            this.AmplitudePlusButton.UseVisualStyleBackColor = false;
            this.AmplitudePlusButton.Click += new System.EventHandler(this.AmplitudePlusButton_Click);
            // 
            // AmplitudeMinusButton
            // 
            this.AmplitudeMinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.AmplitudeMinusButton.Location = new System.Drawing.Point(210, 74);
            this.AmplitudeMinusButton.Name = "AmplitudeMinusButton";
            this.AmplitudeMinusButton.Size = new System.Drawing.Size(30, 23);
            this.AmplitudeMinusButton.TabIndex = 10;
            this.AmplitudeMinusButton.Text = "-";
            this.AmplitudeMinusButton.UseVisualStyleBackColor = false;
            this.AmplitudeMinusButton.Click += new System.EventHandler(this.AmplitudeMinusButton_Click);
            // 
            // AmplitudeOptButton
            // 
            this.AmplitudeOptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.AmplitudeOptButton.Location = new System.Drawing.Point(244, 74);
            this.AmplitudeOptButton.Name = "AmplitudeOptButton";
            this.AmplitudeOptButton.Size = new System.Drawing.Size(50, 23);
            this.AmplitudeOptButton.TabIndex = 11;
            this.AmplitudeOptButton.Text = "Opt";
            this.AmplitudeOptButton.UseVisualStyleBackColor = false;
            this.AmplitudeOptButton.Click += new System.EventHandler(this.AmplitudeOptButton_Click);
            // 
            // WidthLabel
            // 
            this.WidthLabel.AutoSize = true;
            this.WidthLabel.Location = new System.Drawing.Point(12, 108);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.TabIndex = 12;
            this.WidthLabel.Text = "Width (Hz):";
            // 
            // WidthTextBox
            // 
            this.WidthTextBox.Location = new System.Drawing.Point(90, 105);
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.Size = new System.Drawing.Size(80, 20);
            this.WidthTextBox.TabIndex = 13;
            // 
            // WidthPlusButton
            // 
            this.WidthPlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.WidthPlusButton.Location = new System.Drawing.Point(176, 104);
            this.WidthPlusButton.Name = "WidthPlusButton";
            this.WidthPlusButton.Size = new System.Drawing.Size(30, 23);
            this.WidthPlusButton.TabIndex = 14;
            this.WidthPlusButton.Text = "+";
            this.WidthPlusButton.UseVisualStyleBackColor = false;
            this.WidthPlusButton.Click += new System.EventHandler(this.WidthPlusButton_Click);
            // 
            // WidthMinusButton
            // 
            this.WidthMinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.WidthMinusButton.Location = new System.Drawing.Point(210, 104);
            this.WidthMinusButton.Name = "WidthMinusButton";
            this.WidthMinusButton.Size = new System.Drawing.Size(30, 23);
            this.WidthMinusButton.TabIndex = 15;
            this.WidthMinusButton.Text = "-";
            this.WidthMinusButton.UseVisualStyleBackColor = false;
            this.WidthMinusButton.Click += new System.EventHandler(this.WidthMinusButton_Click);
            // 
            // WidthOptButton
            // 
            this.WidthOptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.WidthOptButton.Location = new System.Drawing.Point(244, 104);
            this.WidthOptButton.Name = "WidthOptButton";
            this.WidthOptButton.Size = new System.Drawing.Size(50, 23);
            this.WidthOptButton.TabIndex = 16;
            this.WidthOptButton.Text = "Opt";
            this.WidthOptButton.UseVisualStyleBackColor = false;
            this.WidthOptButton.Click += new System.EventHandler(this.WidthOptButton_Click);
            // 
            // GaussLabel
            // 
            this.GaussLabel.AutoSize = true;
            this.GaussLabel.Location = new System.Drawing.Point(12, 138);
            this.GaussLabel.Name = "GaussLabel";
            this.GaussLabel.TabIndex = 17;
            this.GaussLabel.Text = "% Gauss:";
            // 
            // GaussTextBox
            // 
            this.GaussTextBox.Location = new System.Drawing.Point(90, 135);
            this.GaussTextBox.Name = "GaussTextBox";
            this.GaussTextBox.Size = new System.Drawing.Size(80, 20);
            this.GaussTextBox.TabIndex = 18;
            // 
            // GaussPlusButton
            // 
            this.GaussPlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GaussPlusButton.Location = new System.Drawing.Point(176, 134);
            this.GaussPlusButton.Name = "GaussPlusButton";
            this.GaussPlusButton.Size = new System.Drawing.Size(30, 23);
            this.GaussPlusButton.TabIndex = 19;
            this.GaussPlusButton.Text = "+";
            this.GaussPlusButton.UseVisualStyleBackColor = false;
            this.GaussPlusButton.Click += new System.EventHandler(this.GaussPlusButton_Click);
            // 
            // GaussMinusButton
            // 
            this.GaussMinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GaussMinusButton.Location = new System.Drawing.Point(210, 134);
            this.GaussMinusButton.Name = "GaussMinusButton";
            this.GaussMinusButton.Size = new System.Drawing.Size(30, 23);
            this.GaussMinusButton.TabIndex = 20;
            this.GaussMinusButton.Text = "-";
            this.GaussMinusButton.UseVisualStyleBackColor = false;
            this.GaussMinusButton.Click += new System.EventHandler(this.GaussMinusButton_Click);
            // 
            // GaussOptButton
            // 
            this.GaussOptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GaussOptButton.Location = new System.Drawing.Point(244, 134);
            this.GaussOptButton.Name = "GaussOptButton";
            this.GaussOptButton.Size = new System.Drawing.Size(50, 23);
            this.GaussOptButton.TabIndex = 21;
            this.GaussOptButton.Text = "Opt";
            this.GaussOptButton.UseVisualStyleBackColor = false;
            this.GaussOptButton.Click += new System.EventHandler(this.GaussOptButton_Click);
            // 
            // RmsLabel
            // 
            this.RmsLabel.AutoSize = true;
            this.RmsLabel.Location = new System.Drawing.Point(12, 168);
            this.RmsLabel.Name = "RmsLabel";
            this.RmsLabel.TabIndex = 22;
            this.RmsLabel.Text = "RMS:";
            // 
            // RmsTextBox
            // 
            this.RmsTextBox.Location = new System.Drawing.Point(90, 165);
            this.RmsTextBox.Name = "RmsTextBox";
            this.RmsTextBox.ReadOnly = true;
            this.RmsTextBox.Size = new System.Drawing.Size(80, 20);
            this.RmsTextBox.TabIndex = 23;
            // 
            // ApplyButton
            // 
            this.ApplyButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ApplyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ApplyButton.Location = new System.Drawing.Point(12, 198);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(90, 23);
            this.ApplyButton.TabIndex = 24;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = false;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // OptimizeButton
            // 
            this.OptimizeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.OptimizeButton.Location = new System.Drawing.Point(108, 198);
            this.OptimizeButton.Name = "OptimizeButton";
            this.OptimizeButton.Size = new System.Drawing.Size(90, 23);
            this.OptimizeButton.TabIndex = 25;
            this.OptimizeButton.Text = "Optimize all";
            this.OptimizeButton.UseVisualStyleBackColor = false;
            this.OptimizeButton.Click += new System.EventHandler(this.OptimizeButton_Click);
            // 
            // StackButton
            // 
            this.StackButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.StackButton.Location = new System.Drawing.Point(204, 198);
            this.StackButton.Name = "StackButton";
            this.StackButton.Size = new System.Drawing.Size(90, 23);
            this.StackButton.TabIndex = 26;
            this.StackButton.Text = "Stack";
            this.StackButton.UseVisualStyleBackColor = false;
            this.StackButton.Click += new System.EventHandler(this.StackButton_Click);
            // 
            // ListButton
            // 
            this.ListButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ListButton.Location = new System.Drawing.Point(12, 227);
            this.ListButton.Name = "ListButton";
            this.ListButton.Size = new System.Drawing.Size(90, 23);
            this.ListButton.TabIndex = 27;
            this.ListButton.Text = "List";
            this.ListButton.UseVisualStyleBackColor = false;
            this.ListButton.Click += new System.EventHandler(this.ListButton_Click);
            // 
            // DumpButton
            // 
            this.DumpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.DumpButton.Location = new System.Drawing.Point(108, 227);
            this.DumpButton.Name = "DumpButton";
            this.DumpButton.Size = new System.Drawing.Size(90, 23);
            this.DumpButton.TabIndex = 28;
            this.DumpButton.Text = "Dump X,Y";
            this.DumpButton.UseVisualStyleBackColor = false;
            this.DumpButton.Click += new System.EventHandler(this.DumpButton_Click);
            // 
            // RescaleButton
            // 
            this.RescaleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.RescaleButton.Location = new System.Drawing.Point(204, 227);
            this.RescaleButton.Name = "RescaleButton";
            this.RescaleButton.Size = new System.Drawing.Size(90, 23);
            this.RescaleButton.TabIndex = 29;
            this.RescaleButton.Text = "Rescale";
            this.RescaleButton.UseVisualStyleBackColor = false;
            this.RescaleButton.Click += new System.EventHandler(this.RescaleButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(219, 262);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 30;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeconDialog
            // 
            this.AcceptButton = this.ApplyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(306, 297);
            this.ControlBox = false;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.RescaleButton);
            this.Controls.Add(this.DumpButton);
            this.Controls.Add(this.ListButton);
            this.Controls.Add(this.StackButton);
            this.Controls.Add(this.OptimizeButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.RmsTextBox);
            this.Controls.Add(this.RmsLabel);
            this.Controls.Add(this.GaussOptButton);
            this.Controls.Add(this.GaussMinusButton);
            this.Controls.Add(this.GaussPlusButton);
            this.Controls.Add(this.GaussTextBox);
            this.Controls.Add(this.GaussLabel);
            this.Controls.Add(this.WidthOptButton);
            this.Controls.Add(this.WidthMinusButton);
            this.Controls.Add(this.WidthPlusButton);
            this.Controls.Add(this.WidthTextBox);
            this.Controls.Add(this.WidthLabel);
            this.Controls.Add(this.AmplitudeOptButton);
            this.Controls.Add(this.AmplitudeMinusButton);
            this.Controls.Add(this.AmplitudePlusButton);
            this.Controls.Add(this.AmplitudeTextBox);
            this.Controls.Add(this.AmplitudeLabel);
            this.Controls.Add(this.FreqOptButton);
            this.Controls.Add(this.FreqMinusButton);
            this.Controls.Add(this.FreqPlusButton);
            this.Controls.Add(this.FrequencyTextBox);
            this.Controls.Add(this.FrequencyLabel);
            this.Controls.Add(this.IndexNumericUpDown);
            this.Controls.Add(this.IndexLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeconDialog";
            this.ShowIcon = false;
            this.Text = "Deconvolution";
            ((System.ComponentModel.ISupportInitialize)(this.IndexNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label IndexLabel;
        private System.Windows.Forms.NumericUpDown IndexNumericUpDown;
        private System.Windows.Forms.Label FrequencyLabel;
        private System.Windows.Forms.TextBox FrequencyTextBox;
        private System.Windows.Forms.Button FreqPlusButton;
        private System.Windows.Forms.Button FreqMinusButton;
        private System.Windows.Forms.Button FreqOptButton;
        private System.Windows.Forms.Label AmplitudeLabel;
        private System.Windows.Forms.TextBox AmplitudeTextBox;
        private System.Windows.Forms.Button AmplitudePlusButton;
        private System.Windows.Forms.Button AmplitudeMinusButton;
        private System.Windows.Forms.Button AmplitudeOptButton;
        private System.Windows.Forms.Label WidthLabel;
        private System.Windows.Forms.TextBox WidthTextBox;
        private System.Windows.Forms.Button WidthPlusButton;
        private System.Windows.Forms.Button WidthMinusButton;
        private System.Windows.Forms.Button WidthOptButton;
        private System.Windows.Forms.Label GaussLabel;
        private System.Windows.Forms.TextBox GaussTextBox;
        private System.Windows.Forms.Button GaussPlusButton;
        private System.Windows.Forms.Button GaussMinusButton;
        private System.Windows.Forms.Button GaussOptButton;
        private System.Windows.Forms.Label RmsLabel;
        private System.Windows.Forms.TextBox RmsTextBox;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button OptimizeButton;
        private System.Windows.Forms.Button StackButton;
        private System.Windows.Forms.Button ListButton;
        private System.Windows.Forms.Button DumpButton;
        private System.Windows.Forms.Button RescaleButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
