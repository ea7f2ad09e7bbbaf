/*
 * A form that does no integration work itself: each button click raises the matching public
 * EventHandler field with the dialog as sender, and the owner subscribes to those fields to act.
 * Scrolling a track bar first copies its value into bias or slope and then raises BiasChanged or
 * SlopeChanged. The Sens. buttons only double or halve the two public sensitivity fields. Close
 * raises IntegClose and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    public class IntegDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each holds the last track bar position as a whole number from -100 to 100; this class
        /// sets them only in the Scroll handlers, so they stay 0 until the first scroll.
        /// </summary>
        public double bias, slope;
        /// <summary>
        /// These start at 5000 and 100; each + press doubles both and each - press halves both, so
        /// two + presses give 20000 and 400. This class never applies them itself.
        /// </summary>
        public double bias_sensitivity = 5000, slope_sensitivity = 100;
        /// <summary>
        /// Every raise is guarded by a null check and passes a new EventArgs, so an unsubscribed
        /// field leaves its button doing nothing, except Close, which still closes the form.
        /// </summary>
        public EventHandler
            Calibrate, DeleteCurrent, DeleteAll, List, Read, ScaleUp, ScaleDown,
            BiasChanged, SlopeChanged, Integ_2D, IntegClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button integ_calibrate;
        private System.Windows.Forms.Button integ_delete_current;
        private System.Windows.Forms.Button integ_delete_all;
        private System.Windows.Forms.TextBox integ_cal_value;
        private System.Windows.Forms.Button integ_list;
        private System.Windows.Forms.Button integ_read;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button integ_scale_up;
        private System.Windows.Forms.Button integ_scale_down;
        private System.Windows.Forms.Button integ_close;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Label_2D_TextBox;
        private System.Windows.Forms.Button Integ_2D_button;
        public System.Windows.Forms.TrackBar BiasTrackBar;
        public System.Windows.Forms.TrackBar SlopeTrackBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button SensMinusButton;
        private System.Windows.Forms.Button SensPlusButton;

        public IntegDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Passes the calibration text box text through unchanged, so callers must parse it and
        /// handle empty or non-numeric text.
        /// </summary>
        public string cal
        {
            get { return integ_cal_value.Text; }
            set { integ_cal_value.Text = value; }
        }
        /// <summary>
        /// Passes the 2D label text box text through unchanged, with no trimming or checks.
        /// </summary>
        public string label_2D
        {
            get { return Label_2D_TextBox.Text; }
            set { Label_2D_TextBox.Text = value; }
        }
        private void integ_calibrate_Click(object sender, System.EventArgs e)
        {
            if (Calibrate != null)
                Calibrate(this, new System.EventArgs());
        }

        private void integ_delete_current_Click(object sender, System.EventArgs e)
        {
            if (DeleteCurrent != null)
                DeleteCurrent(this, new System.EventArgs());
        }

        private void integ_delete_all_Click(object sender, System.EventArgs e)
        {
            if (DeleteAll != null)
                DeleteAll(this, new System.EventArgs());
        }

        private void integ_list_Click(object sender, System.EventArgs e)
        {
            if (List != null)
                List(this, new System.EventArgs());
        }

        private void integ_read_Click(object sender, System.EventArgs e)
        {
            if (Read != null)
                Read(this, new System.EventArgs());
        }

        private void integ_scale_up_Click(object sender, System.EventArgs e)
        {
            if (ScaleUp != null)
                ScaleUp(this, new System.EventArgs());
        }

        private void integ_scale_down_Click(object sender, System.EventArgs e)
        {
            if (ScaleDown != null)
                ScaleDown(this, new System.EventArgs());
        }

        private void Integ_2D_button_Click(object sender, System.EventArgs e)
        {
            if (Integ_2D != null)
                Integ_2D(this, new System.EventArgs());
        }
        /// <summary>
        /// Close is the AcceptButton and ControlBox is off, so Enter or this button ends the
        /// dialog; IntegClose runs first, while the controls can still be read.
        /// </summary>
        private void integ_close_Click(object sender, System.EventArgs e)
        {
            if (IntegClose != null)
                IntegClose(this, new System.EventArgs());
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.integ_calibrate = new System.Windows.Forms.Button();
            this.integ_delete_current = new System.Windows.Forms.Button();
            this.integ_delete_all = new System.Windows.Forms.Button();
            this.integ_cal_value = new System.Windows.Forms.TextBox();
            this.integ_list = new System.Windows.Forms.Button();
            this.integ_read = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.integ_scale_up = new System.Windows.Forms.Button();
            this.integ_scale_down = new System.Windows.Forms.Button();
            this.integ_close = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Label_2D_TextBox = new System.Windows.Forms.TextBox();
            this.Integ_2D_button = new System.Windows.Forms.Button();
            this.BiasTrackBar = new System.Windows.Forms.TrackBar();
            this.SlopeTrackBar = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SensPlusButton = new System.Windows.Forms.Button();
            this.SensMinusButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BiasTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlopeTrackBar)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // integ_calibrate
            // 
            this.integ_calibrate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_calibrate.Location = new System.Drawing.Point(12, 12);
            this.integ_calibrate.Name = "integ_calibrate";
            this.integ_calibrate.Size = new System.Drawing.Size(75, 23);
            this.integ_calibrate.TabIndex = 0;
            this.integ_calibrate.Text = "Calibrate";
            this.integ_calibrate.UseVisualStyleBackColor = false;
            this.integ_calibrate.Click += new System.EventHandler(this.integ_calibrate_Click);
            // 
            // integ_delete_current
            // 
            this.integ_delete_current.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_delete_current.Location = new System.Drawing.Point(6, 19);
            this.integ_delete_current.Name = "integ_delete_current";
            this.integ_delete_current.Size = new System.Drawing.Size(63, 23);
            this.integ_delete_current.TabIndex = 2;
            this.integ_delete_current.Text = "Current";
            this.integ_delete_current.UseVisualStyleBackColor = false;
            this.integ_delete_current.Click += new System.EventHandler(this.integ_delete_current_Click);
            // 
            // integ_delete_all
            // 
            this.integ_delete_all.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_delete_all.Location = new System.Drawing.Point(6, 48);
            this.integ_delete_all.Name = "integ_delete_all";
            this.integ_delete_all.Size = new System.Drawing.Size(63, 23);
            this.integ_delete_all.TabIndex = 3;
            this.integ_delete_all.Text = "All";
            this.integ_delete_all.UseVisualStyleBackColor = false;
            this.integ_delete_all.Click += new System.EventHandler(this.integ_delete_all_Click);
            // 
            // integ_cal_value
            // 
            this.integ_cal_value.Location = new System.Drawing.Point(102, 15);
            this.integ_cal_value.Name = "integ_cal_value";
            this.integ_cal_value.Size = new System.Drawing.Size(75, 20);
            this.integ_cal_value.TabIndex = 4;
            // 
            // integ_list
            // 
            this.integ_list.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_list.Location = new System.Drawing.Point(102, 60);
            this.integ_list.Name = "integ_list";
            this.integ_list.Size = new System.Drawing.Size(75, 23);
            this.integ_list.TabIndex = 5;
            this.integ_list.Text = "List";
            this.integ_list.UseVisualStyleBackColor = false;
            this.integ_list.Click += new System.EventHandler(this.integ_list_Click);
            // 
            // integ_read
            // 
            this.integ_read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_read.Location = new System.Drawing.Point(102, 89);
            this.integ_read.Name = "integ_read";
            this.integ_read.Size = new System.Drawing.Size(75, 23);
            this.integ_read.TabIndex = 6;
            this.integ_read.Text = "Read";
            this.integ_read.UseVisualStyleBackColor = false;
            this.integ_read.Click += new System.EventHandler(this.integ_read_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.integ_delete_current);
            this.groupBox1.Controls.Add(this.integ_delete_all);
            this.groupBox1.Location = new System.Drawing.Point(12, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(74, 85);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Delete";
            // 
            // integ_scale_up
            // 
            this.integ_scale_up.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_scale_up.Location = new System.Drawing.Point(183, 12);
            this.integ_scale_up.Name = "integ_scale_up";
            this.integ_scale_up.Size = new System.Drawing.Size(34, 23);
            this.integ_scale_up.TabIndex = 8;
            this.integ_scale_up.Text = "*2";
            this.integ_scale_up.UseVisualStyleBackColor = false;
            this.integ_scale_up.Click += new System.EventHandler(this.integ_scale_up_Click);
            // 
            // integ_scale_down
            // 
            this.integ_scale_down.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.integ_scale_down.Location = new System.Drawing.Point(223, 12);
            this.integ_scale_down.Name = "integ_scale_down";
            this.integ_scale_down.Size = new System.Drawing.Size(34, 23);
            this.integ_scale_down.TabIndex = 9;
            this.integ_scale_down.Text = "/2";
            this.integ_scale_down.UseVisualStyleBackColor = false;
            this.integ_scale_down.Click += new System.EventHandler(this.integ_scale_down_Click);
            // 
            // integ_close
            // 
            this.integ_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.integ_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integ_close.Location = new System.Drawing.Point(182, 286);
            this.integ_close.Name = "integ_close";
            this.integ_close.Size = new System.Drawing.Size(75, 23);
            this.integ_close.TabIndex = 10;
            this.integ_close.Text = "Close";
            this.integ_close.UseVisualStyleBackColor = false;
            this.integ_close.Click += new System.EventHandler(this.integ_close_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.Label_2D_TextBox);
            this.groupBox2.Controls.Add(this.Integ_2D_button);
            this.groupBox2.Location = new System.Drawing.Point(12, 236);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(163, 75);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2D Integration and Label";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Label:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // Label_2D_TextBox
            // 
            this.Label_2D_TextBox.Location = new System.Drawing.Point(48, 48);
            this.Label_2D_TextBox.Name = "Label_2D_TextBox";
            this.Label_2D_TextBox.Size = new System.Drawing.Size(109, 20);
            this.Label_2D_TextBox.TabIndex = 1;
            // 
            // Integ_2D_button
            // 
            this.Integ_2D_button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Integ_2D_button.Location = new System.Drawing.Point(6, 19);
            this.Integ_2D_button.Name = "Integ_2D_button";
            this.Integ_2D_button.Size = new System.Drawing.Size(151, 23);
            this.Integ_2D_button.TabIndex = 0;
            this.Integ_2D_button.Text = "Integrate";
            this.Integ_2D_button.UseVisualStyleBackColor = false;
            this.Integ_2D_button.Click += new System.EventHandler(this.Integ_2D_button_Click);
            // 
            // BiasTrackBar
            // 
            this.BiasTrackBar.Location = new System.Drawing.Point(12, 132);
            this.BiasTrackBar.Maximum = 100;
            this.BiasTrackBar.Minimum = -100;
            this.BiasTrackBar.Name = "BiasTrackBar";
            this.BiasTrackBar.Size = new System.Drawing.Size(191, 45);
            this.BiasTrackBar.TabIndex = 12;
            this.BiasTrackBar.TickFrequency = 10;
            this.BiasTrackBar.Scroll += new System.EventHandler(this.BiasTrackBar_Scroll);
            // 
            // SlopeTrackBar
            // 
            this.SlopeTrackBar.Location = new System.Drawing.Point(12, 183);
            this.SlopeTrackBar.Maximum = 100;
            this.SlopeTrackBar.Minimum = -100;
            this.SlopeTrackBar.Name = "SlopeTrackBar";
            this.SlopeTrackBar.Size = new System.Drawing.Size(191, 45);
            this.SlopeTrackBar.TabIndex = 13;
            this.SlopeTrackBar.TickFrequency = 10;
            this.SlopeTrackBar.Scroll += new System.EventHandler(this.SlopeTrackBar_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Bias";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Slope";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.SensMinusButton);
            this.groupBox3.Controls.Add(this.SensPlusButton);
            this.groupBox3.Location = new System.Drawing.Point(209, 132);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(48, 80);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sens.";
            // 
            // SensPlusButton
            // 
            this.SensPlusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.SensPlusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SensPlusButton.Location = new System.Drawing.Point(10, 19);
            this.SensPlusButton.Name = "SensPlusButton";
            this.SensPlusButton.Size = new System.Drawing.Size(29, 23);
            this.SensPlusButton.TabIndex = 0;
            this.SensPlusButton.Text = "+";
            this.SensPlusButton.UseVisualStyleBackColor = false;
            this.SensPlusButton.Click += new System.EventHandler(this.SensPlusButton_Click);
            // 
            // SensMinusButton
            // 
            this.SensMinusButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.SensMinusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SensMinusButton.Location = new System.Drawing.Point(10, 48);
            this.SensMinusButton.Name = "SensMinusButton";
            this.SensMinusButton.Size = new System.Drawing.Size(29, 23);
            this.SensMinusButton.TabIndex = 1;
            this.SensMinusButton.Text = "-";
            this.SensMinusButton.UseVisualStyleBackColor = false;
            this.SensMinusButton.Click += new System.EventHandler(this.SensMinusButton_Click);
            // 
            // IntegDialog
            // 
            this.AcceptButton = this.integ_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(264, 314);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SlopeTrackBar);
            this.Controls.Add(this.BiasTrackBar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.integ_close);
            this.Controls.Add(this.integ_scale_down);
            this.Controls.Add(this.integ_scale_up);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.integ_read);
            this.Controls.Add(this.integ_list);
            this.Controls.Add(this.integ_cal_value);
            this.Controls.Add(this.integ_calibrate);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntegDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Integration Dialog";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BiasTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlopeTrackBar)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The value is stored before the event so a BiasChanged handler reads the new bias;
        /// setting BiasTrackBar.Value from code raises no Scroll, so bias would not follow.
        /// </summary>
        private void BiasTrackBar_Scroll(object sender, EventArgs e)
        {
            bias = BiasTrackBar.Value;
            if (BiasChanged != null)
                BiasChanged(this, new System.EventArgs());
        }

        /// <summary>
        /// The store-then-raise order matches the bias handler, so SlopeChanged handlers see the
        /// new slope.
        /// </summary>
        private void SlopeTrackBar_Scroll(object sender, EventArgs e)
        {
            slope = SlopeTrackBar.Value;
            if (SlopeChanged != null)
                SlopeChanged(this, new System.EventArgs());
        }

        private void SensPlusButton_Click(object sender, EventArgs e)
        {
            bias_sensitivity *= 2;
            slope_sensitivity *= 2;
        }

        /// <summary>
        /// No lower bound is kept: halving 100 three times gives 12.5, and the values stay
        /// fractional doubles.
        /// </summary>
        private void SensMinusButton_Click(object sender, EventArgs e)
        {
            bias_sensitivity /= 2;
            slope_sensitivity /= 2;
        }
    }
}
