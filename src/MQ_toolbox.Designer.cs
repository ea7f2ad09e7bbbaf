namespace SpinWorks
{
    partial class MQ_toolbox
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
            this.SpinLabel = new System.Windows.Forms.Label();
            this.SpinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.QuantumLabel = new System.Windows.Forms.Label();
            this.QuantumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ShearAngleLabel = new System.Windows.Forms.Label();
            this.ShearAngleNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SpinNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantumNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShearAngleNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SpinLabel
            // 
            this.SpinLabel.AutoSize = true;
            this.SpinLabel.Location = new System.Drawing.Point(12, 16);
            this.SpinLabel.Name = "SpinLabel";
            this.SpinLabel.TabIndex = 0;
            this.SpinLabel.Text = "Nuclear spin I:";
            // 
            // SpinNumericUpDown
            // 
            this.SpinNumericUpDown.DecimalPlaces = 1;
            this.SpinNumericUpDown.Location = new System.Drawing.Point(210, 12);
            this.SpinNumericUpDown.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            65536});
            this.SpinNumericUpDown.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.SpinNumericUpDown.Name = "SpinNumericUpDown";
            this.SpinNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.SpinNumericUpDown.TabIndex = 1;
            this.SpinNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // QuantumLabel
            // 
            this.QuantumLabel.AutoSize = true;
            this.QuantumLabel.Location = new System.Drawing.Point(12, 42);
            this.QuantumLabel.Name = "QuantumLabel";
            this.QuantumLabel.TabIndex = 2;
            this.QuantumLabel.Text = "Multiple-quantum order:";
            // 
            // QuantumNumericUpDown
            // 
            this.QuantumNumericUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.QuantumNumericUpDown.Location = new System.Drawing.Point(210, 38);
            this.QuantumNumericUpDown.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.QuantumNumericUpDown.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.QuantumNumericUpDown.Name = "QuantumNumericUpDown";
            this.QuantumNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.QuantumNumericUpDown.TabIndex = 3;
            this.QuantumNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // ShearAngleLabel
            // 
            this.ShearAngleLabel.AutoSize = true;
            this.ShearAngleLabel.Location = new System.Drawing.Point(12, 68);
            this.ShearAngleLabel.Name = "ShearAngleLabel";
            this.ShearAngleLabel.TabIndex = 4;
            this.ShearAngleLabel.Text = "Shear angle (degrees, 0 = auto):";
            // 
            // ShearAngleNumericUpDown
            // 
            this.ShearAngleNumericUpDown.DecimalPlaces = 3;
            this.ShearAngleNumericUpDown.Location = new System.Drawing.Point(210, 64);
            this.ShearAngleNumericUpDown.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.ShearAngleNumericUpDown.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.ShearAngleNumericUpDown.Name = "ShearAngleNumericUpDown";
            this.ShearAngleNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.ShearAngleNumericUpDown.TabIndex = 5;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(215, 100);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(134, 100);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // MQ_toolbox
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(302, 135);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.ShearAngleNumericUpDown);
            this.Controls.Add(this.ShearAngleLabel);
            this.Controls.Add(this.QuantumNumericUpDown);
            this.Controls.Add(this.QuantumLabel);
            this.Controls.Add(this.SpinNumericUpDown);
            this.Controls.Add(this.SpinLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MQ_toolbox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "MQ Toolbox";
            ((System.ComponentModel.ISupportInitialize)(this.SpinNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuantumNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShearAngleNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label SpinLabel;
        private System.Windows.Forms.NumericUpDown SpinNumericUpDown;
        private System.Windows.Forms.Label QuantumLabel;
        private System.Windows.Forms.NumericUpDown QuantumNumericUpDown;
        private System.Windows.Forms.Label ShearAngleLabel;
        private System.Windows.Forms.NumericUpDown ShearAngleNumericUpDown;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
