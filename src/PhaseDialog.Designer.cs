namespace SpinWorks
{
    partial class PhaseDialog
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
            this.Ph0GroupBox = new System.Windows.Forms.GroupBox();
            this.Ph0TrackBar = new System.Windows.Forms.TrackBar();
            this.Ph0NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Ph1GroupBox = new System.Windows.Forms.GroupBox();
            this.Ph1TrackBar = new System.Windows.Forms.TrackBar();
            this.Ph1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.Ph0GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ph0TrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ph0NumericUpDown)).BeginInit();
            this.Ph1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ph1TrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ph1NumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // Ph0GroupBox
            // 
            this.Ph0GroupBox.Controls.Add(this.Ph0TrackBar);
            this.Ph0GroupBox.Controls.Add(this.Ph0NumericUpDown);
            this.Ph0GroupBox.Location = new System.Drawing.Point(12, 12);
            this.Ph0GroupBox.Name = "Ph0GroupBox";
            this.Ph0GroupBox.Size = new System.Drawing.Size(396, 70);
            this.Ph0GroupBox.TabIndex = 0;
            this.Ph0GroupBox.TabStop = false;
            this.Ph0GroupBox.Text = "Zero order at the pivot (degrees)";
            // 
            // Ph0TrackBar
            // 
            this.Ph0TrackBar.LargeChange = 10;
            this.Ph0TrackBar.Location = new System.Drawing.Point(6, 19);
            this.Ph0TrackBar.Maximum = 180;
            this.Ph0TrackBar.Minimum = -180;
            this.Ph0TrackBar.Name = "Ph0TrackBar";
            this.Ph0TrackBar.Size = new System.Drawing.Size(300, 45);
            this.Ph0TrackBar.TabIndex = 0;
            this.Ph0TrackBar.TickFrequency = 30;
            this.Ph0TrackBar.Scroll += new System.EventHandler(this.Ph0TrackBar_Scroll);
            // 
            // Ph0NumericUpDown
            // 
            this.Ph0NumericUpDown.DecimalPlaces = 1;
            this.Ph0NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.Ph0NumericUpDown.Location = new System.Drawing.Point(312, 24);
            this.Ph0NumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Ph0NumericUpDown.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Ph0NumericUpDown.Name = "Ph0NumericUpDown";
            this.Ph0NumericUpDown.Size = new System.Drawing.Size(78, 20);
            this.Ph0NumericUpDown.TabIndex = 1;
            this.Ph0NumericUpDown.ValueChanged += new System.EventHandler(this.Ph0NumericUpDown_ValueChanged);
            // 
            // Ph1GroupBox
            // 
            this.Ph1GroupBox.Controls.Add(this.Ph1TrackBar);
            this.Ph1GroupBox.Controls.Add(this.Ph1NumericUpDown);
            this.Ph1GroupBox.Location = new System.Drawing.Point(12, 88);
            this.Ph1GroupBox.Name = "Ph1GroupBox";
            this.Ph1GroupBox.Size = new System.Drawing.Size(396, 70);
            this.Ph1GroupBox.TabIndex = 1;
            this.Ph1GroupBox.TabStop = false;
            this.Ph1GroupBox.Text = "First order (degrees)";
            // 
            // Ph1TrackBar
            // 
            this.Ph1TrackBar.LargeChange = 90;
            this.Ph1TrackBar.Location = new System.Drawing.Point(6, 19);
            this.Ph1TrackBar.Maximum = 1440;
            this.Ph1TrackBar.Minimum = -1440;
            this.Ph1TrackBar.Name = "Ph1TrackBar";
            this.Ph1TrackBar.Size = new System.Drawing.Size(300, 45);
            this.Ph1TrackBar.TabIndex = 0;
            this.Ph1TrackBar.TickFrequency = 180;
            this.Ph1TrackBar.Scroll += new System.EventHandler(this.Ph1TrackBar_Scroll);
            // 
            // Ph1NumericUpDown
            // 
            this.Ph1NumericUpDown.DecimalPlaces = 1;
            this.Ph1NumericUpDown.Location = new System.Drawing.Point(312, 24);
            this.Ph1NumericUpDown.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.Ph1NumericUpDown.Minimum = new decimal(new int[] {
            1440,
            0,
            0,
            -2147483648});
            this.Ph1NumericUpDown.Name = "Ph1NumericUpDown";
            this.Ph1NumericUpDown.Size = new System.Drawing.Size(78, 20);
            this.Ph1NumericUpDown.TabIndex = 1;
            this.Ph1NumericUpDown.ValueChanged += new System.EventHandler(this.Ph1NumericUpDown_ValueChanged);
            // 
            // button_Apply
            // 
            this.button_Apply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_Apply.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Apply.Location = new System.Drawing.Point(333, 168);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(75, 23);
            this.button_Apply.TabIndex = 2;
            this.button_Apply.Text = "Apply";
            this.button_Apply.UseVisualStyleBackColor = false;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(252, 168);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // PhaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(420, 203);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.Ph1GroupBox);
            this.Controls.Add(this.Ph0GroupBox);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhaseDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Phase Correction";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PhaseDialog_FormClosed);
            this.Ph0GroupBox.ResumeLayout(false);
            this.Ph0GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ph0TrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ph0NumericUpDown)).EndInit();
            this.Ph1GroupBox.ResumeLayout(false);
            this.Ph1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ph1TrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ph1NumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox Ph0GroupBox;
        private System.Windows.Forms.TrackBar Ph0TrackBar;
        private System.Windows.Forms.NumericUpDown Ph0NumericUpDown;
        private System.Windows.Forms.GroupBox Ph1GroupBox;
        private System.Windows.Forms.TrackBar Ph1TrackBar;
        private System.Windows.Forms.NumericUpDown Ph1NumericUpDown;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.Button button_Cancel;
    }
}
