namespace SpinWorks
{
    partial class DeconPeaksDialog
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
            this.NumberHeaderLabel = new System.Windows.Forms.Label();
            this.FrequencyHeaderLabel = new System.Windows.Forms.Label();
            this.AmplitudeHeaderLabel = new System.Windows.Forms.Label();
            this.WidthHeaderLabel = new System.Windows.Forms.Label();
            this.GaussHeaderLabel = new System.Windows.Forms.Label();
            this.RowsPanel = new System.Windows.Forms.Panel();
            this.IterateLabel = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.RowsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NumberHeaderLabel
            // 
            this.NumberHeaderLabel.AutoSize = true;
            this.NumberHeaderLabel.Location = new System.Drawing.Point(12, 12);
            this.NumberHeaderLabel.Name = "NumberHeaderLabel";
            this.NumberHeaderLabel.TabIndex = 0;
            this.NumberHeaderLabel.Text = "#";
            // 
            // FrequencyHeaderLabel
            // 
            this.FrequencyHeaderLabel.AutoSize = true;
            this.FrequencyHeaderLabel.Location = new System.Drawing.Point(40, 12);
            this.FrequencyHeaderLabel.Name = "FrequencyHeaderLabel";
            this.FrequencyHeaderLabel.TabIndex = 1;
            this.FrequencyHeaderLabel.Text = "Freq. (ppm)";
            // 
            // AmplitudeHeaderLabel
            // 
            this.AmplitudeHeaderLabel.AutoSize = true;
            this.AmplitudeHeaderLabel.Location = new System.Drawing.Point(146, 12);
            this.AmplitudeHeaderLabel.Name = "AmplitudeHeaderLabel";
            this.AmplitudeHeaderLabel.TabIndex = 2;
            this.AmplitudeHeaderLabel.Text = "Amplitude";
            // 
            // WidthHeaderLabel
            // 
            this.WidthHeaderLabel.AutoSize = true;
            this.WidthHeaderLabel.Location = new System.Drawing.Point(252, 12);
            this.WidthHeaderLabel.Name = "WidthHeaderLabel";
            this.WidthHeaderLabel.TabIndex = 3;
            this.WidthHeaderLabel.Text = "Width (Hz)";
            // 
            // GaussHeaderLabel
            // 
            this.GaussHeaderLabel.AutoSize = true;
            this.GaussHeaderLabel.Location = new System.Drawing.Point(358, 12);
            this.GaussHeaderLabel.Name = "GaussHeaderLabel";
            this.GaussHeaderLabel.TabIndex = 4;
            this.GaussHeaderLabel.Text = "% Gauss";
            // 
            // RowsPanel
            // 
            this.RowsPanel.AutoScroll = true;
            this.RowsPanel.Location = new System.Drawing.Point(0, 32);
            this.RowsPanel.Name = "RowsPanel";
            this.RowsPanel.Size = new System.Drawing.Size(484, 400);
            this.RowsPanel.TabIndex = 5;
            // 
            // IterateLabel
            // 
            this.IterateLabel.AutoSize = true;
            this.IterateLabel.Location = new System.Drawing.Point(12, 449);
            this.IterateLabel.Name = "IterateLabel";
            this.IterateLabel.TabIndex = 6;
            this.IterateLabel.Text = "Ticked values are iterated";
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(316, 444);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(397, 444);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // DeconPeaksDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(484, 479);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.IterateLabel);
            this.Controls.Add(this.RowsPanel);
            this.Controls.Add(this.GaussHeaderLabel);
            this.Controls.Add(this.WidthHeaderLabel);
            this.Controls.Add(this.AmplitudeHeaderLabel);
            this.Controls.Add(this.FrequencyHeaderLabel);
            this.Controls.Add(this.NumberHeaderLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeconPeaksDialog";
            this.ShowIcon = false;
            this.Text = "Deconvolution Peaks";
            this.RowsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label NumberHeaderLabel;
        private System.Windows.Forms.Label FrequencyHeaderLabel;
        private System.Windows.Forms.Label AmplitudeHeaderLabel;
        private System.Windows.Forms.Label WidthHeaderLabel;
        private System.Windows.Forms.Label GaussHeaderLabel;
        private System.Windows.Forms.Panel RowsPanel;
        private System.Windows.Forms.Label IterateLabel;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
