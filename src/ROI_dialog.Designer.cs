namespace SpinWorks
{
    partial class ROI_dialog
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ROI_1_F1_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_1_F1_left_textBox = new System.Windows.Forms.TextBox();
            this.ROI_1_F2_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_1_F2_left_textBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ROI_2_F1_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_2_F1_left_textBox = new System.Windows.Forms.TextBox();
            this.ROI_2_F2_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_2_F2_left_textBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ROI_3_F1_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_3_F1_left_textBox = new System.Windows.Forms.TextBox();
            this.ROI_3_F2_right_textBox = new System.Windows.Forms.TextBox();
            this.ROI_3_F2_left_textBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ROI_1_F1_right_textBox);
            this.groupBox1.Controls.Add(this.ROI_1_F1_left_textBox);
            this.groupBox1.Controls.Add(this.ROI_1_F2_right_textBox);
            this.groupBox1.Controls.Add(this.ROI_1_F2_left_textBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 77);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Region 1";
            // 
            // ROI_1_F1_right_textBox
            // 
            this.ROI_1_F1_right_textBox.Location = new System.Drawing.Point(157, 42);
            this.ROI_1_F1_right_textBox.Name = "ROI_1_F1_right_textBox";
            this.ROI_1_F1_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_1_F1_right_textBox.TabIndex = 5;
            // 
            // ROI_1_F1_left_textBox
            // 
            this.ROI_1_F1_left_textBox.Location = new System.Drawing.Point(72, 42);
            this.ROI_1_F1_left_textBox.Name = "ROI_1_F1_left_textBox";
            this.ROI_1_F1_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_1_F1_left_textBox.TabIndex = 4;
            // 
            // ROI_1_F2_right_textBox
            // 
            this.ROI_1_F2_right_textBox.Location = new System.Drawing.Point(157, 16);
            this.ROI_1_F2_right_textBox.Name = "ROI_1_F2_right_textBox";
            this.ROI_1_F2_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_1_F2_right_textBox.TabIndex = 3;
            // 
            // ROI_1_F2_left_textBox
            // 
            this.ROI_1_F2_left_textBox.Location = new System.Drawing.Point(72, 16);
            this.ROI_1_F2_left_textBox.Name = "ROI_1_F2_left_textBox";
            this.ROI_1_F2_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_1_F2_left_textBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "F1:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "F2:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ROI_2_F1_right_textBox);
            this.groupBox2.Controls.Add(this.ROI_2_F1_left_textBox);
            this.groupBox2.Controls.Add(this.ROI_2_F2_right_textBox);
            this.groupBox2.Controls.Add(this.ROI_2_F2_left_textBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(12, 130);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 79);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Region 2";
            // 
            // ROI_2_F1_right_textBox
            // 
            this.ROI_2_F1_right_textBox.Location = new System.Drawing.Point(153, 44);
            this.ROI_2_F1_right_textBox.Name = "ROI_2_F1_right_textBox";
            this.ROI_2_F1_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_2_F1_right_textBox.TabIndex = 11;
            // 
            // ROI_2_F1_left_textBox
            // 
            this.ROI_2_F1_left_textBox.Location = new System.Drawing.Point(68, 44);
            this.ROI_2_F1_left_textBox.Name = "ROI_2_F1_left_textBox";
            this.ROI_2_F1_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_2_F1_left_textBox.TabIndex = 10;
            // 
            // ROI_2_F2_right_textBox
            // 
            this.ROI_2_F2_right_textBox.Location = new System.Drawing.Point(153, 18);
            this.ROI_2_F2_right_textBox.Name = "ROI_2_F2_right_textBox";
            this.ROI_2_F2_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_2_F2_right_textBox.TabIndex = 9;
            // 
            // ROI_2_F2_left_textBox
            // 
            this.ROI_2_F2_left_textBox.Location = new System.Drawing.Point(68, 18);
            this.ROI_2_F2_left_textBox.Name = "ROI_2_F2_left_textBox";
            this.ROI_2_F2_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_2_F2_left_textBox.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "F1:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "F2:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ROI_3_F1_right_textBox);
            this.groupBox3.Controls.Add(this.ROI_3_F1_left_textBox);
            this.groupBox3.Controls.Add(this.ROI_3_F2_right_textBox);
            this.groupBox3.Controls.Add(this.ROI_3_F2_left_textBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(12, 231);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 80);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Region 3";
            // 
            // ROI_3_F1_right_textBox
            // 
            this.ROI_3_F1_right_textBox.Location = new System.Drawing.Point(153, 44);
            this.ROI_3_F1_right_textBox.Name = "ROI_3_F1_right_textBox";
            this.ROI_3_F1_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_3_F1_right_textBox.TabIndex = 11;
            // 
            // ROI_3_F1_left_textBox
            // 
            this.ROI_3_F1_left_textBox.Location = new System.Drawing.Point(68, 44);
            this.ROI_3_F1_left_textBox.Name = "ROI_3_F1_left_textBox";
            this.ROI_3_F1_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_3_F1_left_textBox.TabIndex = 10;
            // 
            // ROI_3_F2_right_textBox
            // 
            this.ROI_3_F2_right_textBox.Location = new System.Drawing.Point(153, 18);
            this.ROI_3_F2_right_textBox.Name = "ROI_3_F2_right_textBox";
            this.ROI_3_F2_right_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_3_F2_right_textBox.TabIndex = 9;
            // 
            // ROI_3_F2_left_textBox
            // 
            this.ROI_3_F2_left_textBox.Location = new System.Drawing.Point(68, 18);
            this.ROI_3_F2_left_textBox.Name = "ROI_3_F2_left_textBox";
            this.ROI_3_F2_left_textBox.Size = new System.Drawing.Size(79, 20);
            this.ROI_3_F2_left_textBox.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "F1:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "F2:";
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(183, 329);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;                        
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(102, 329);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // ROI_dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(269, 366);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.Name = "ROI_dialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Define Regions of Interest";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox ROI_1_F2_right_textBox;
        private System.Windows.Forms.TextBox ROI_1_F2_left_textBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ROI_1_F1_right_textBox;
        private System.Windows.Forms.TextBox ROI_1_F1_left_textBox;
        private System.Windows.Forms.TextBox ROI_2_F1_right_textBox;
        private System.Windows.Forms.TextBox ROI_2_F1_left_textBox;
        private System.Windows.Forms.TextBox ROI_2_F2_right_textBox;
        private System.Windows.Forms.TextBox ROI_2_F2_left_textBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ROI_3_F1_right_textBox;
        private System.Windows.Forms.TextBox ROI_3_F1_left_textBox;
        private System.Windows.Forms.TextBox ROI_3_F2_right_textBox;
        private System.Windows.Forms.TextBox ROI_3_F2_left_textBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
    }
}
