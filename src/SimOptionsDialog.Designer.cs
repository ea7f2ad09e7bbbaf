namespace SpinWorks
{
    partial class SimOptionsDialog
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
            this.SimulationGroupBox = new System.Windows.Forms.GroupBox();
            this.LorentzianRadioButton = new System.Windows.Forms.RadioButton();
            this.GaussianRadioButton = new System.Windows.Forms.RadioButton();
            this.SpectrumGroupBox = new System.Windows.Forms.GroupBox();
            this.IterationGroupBox = new System.Windows.Forms.GroupBox();
            this.OptimizeCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoassignCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoignoreCheckBox = new System.Windows.Forms.CheckBox();
            this.DnmrGroupBox = new System.Windows.Forms.GroupBox();
            this.MutualExchangeCheckBox = new System.Windows.Forms.CheckBox();
            this.LinewidthTextBox = new System.Windows.Forms.TextBox();
            this.GroupLinewidthTextBox = new System.Windows.Forms.TextBox();
            this.TransThreshTextBox = new System.Windows.Forms.TextBox();
            this.OffsetTextBox = new System.Windows.Forms.TextBox();
            this.SwTextBox = new System.Windows.Forms.TextBox();
            this.SfTextBox = new System.Windows.Forms.TextBox();
            this.SizeTextBox = new System.Windows.Forms.TextBox();
            this.ItrlimTextBox = new System.Windows.Forms.TextBox();
            this.RmslimTextBox = new System.Windows.Forms.TextBox();
            this.AsnrmsTextBox = new System.Windows.Forms.TextBox();
            this.RngfraTextBox = new System.Windows.Forms.TextBox();
            this.AsnlimTextBox = new System.Windows.Forms.TextBox();
            this.IgnlimTextBox = new System.Windows.Forms.TextBox();
            this.AsnmodTextBox = new System.Windows.Forms.TextBox();
            this.T2TextBox = new System.Windows.Forms.TextBox();
            this.Rc12TextBox = new System.Windows.Forms.TextBox();
            this.Rc13TextBox = new System.Windows.Forms.TextBox();
            this.Rc23TextBox = new System.Windows.Forms.TextBox();
            this.NconfigTextBox = new System.Windows.Forms.TextBox();
            this.Pv21TextBox = new System.Windows.Forms.TextBox();
            this.Pv22TextBox = new System.Windows.Forms.TextBox();
            this.Pv23TextBox = new System.Windows.Forms.TextBox();
            this.Pv24TextBox = new System.Windows.Forms.TextBox();
            this.Pv25TextBox = new System.Windows.Forms.TextBox();
            this.Pv31TextBox = new System.Windows.Forms.TextBox();
            this.Pv32TextBox = new System.Windows.Forms.TextBox();
            this.Pv33TextBox = new System.Windows.Forms.TextBox();
            this.Pv34TextBox = new System.Windows.Forms.TextBox();
            this.Pv35TextBox = new System.Windows.Forms.TextBox();
            this.Pop1TextBox = new System.Windows.Forms.TextBox();
            this.Pop2TextBox = new System.Windows.Forms.TextBox();
            this.Pop3TextBox = new System.Windows.Forms.TextBox();
            this.TimeOutTextBox = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SimulationGroupBox.SuspendLayout();
            this.SpectrumGroupBox.SuspendLayout();
            this.IterationGroupBox.SuspendLayout();
            this.DnmrGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SimulationGroupBox
            // 
            this.SimulationGroupBox.Controls.Add(this.LorentzianRadioButton);
            this.SimulationGroupBox.Controls.Add(this.GaussianRadioButton);
            AddField(this.SimulationGroupBox, "linewidth (Hz)", 44, this.LinewidthTextBox);
            AddField(this.SimulationGroupBox, "grouping linewidth", 70, this.GroupLinewidthTextBox);
            AddField(this.SimulationGroupBox, "transition threshold", 96, this.TransThreshTextBox);
            AddField(this.SimulationGroupBox, "time out (s)", 122, this.TimeOutTextBox);
            this.SimulationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SimulationGroupBox.Name = "SimulationGroupBox";
            this.SimulationGroupBox.Size = new System.Drawing.Size(230, 154);
            this.SimulationGroupBox.TabIndex = 0;
            this.SimulationGroupBox.TabStop = false;
            this.SimulationGroupBox.Text = "Simulation";
            // 
            // LorentzianRadioButton
            // 
            this.LorentzianRadioButton.AutoSize = true;
            this.LorentzianRadioButton.Checked = true;
            this.LorentzianRadioButton.Location = new System.Drawing.Point(10, 18);
            this.LorentzianRadioButton.Name = "LorentzianRadioButton";
            this.LorentzianRadioButton.Size = new System.Drawing.Size(75, 17);
            this.LorentzianRadioButton.TabStop = true;
            this.LorentzianRadioButton.Text = "Lorentzian";
            // 
            // GaussianRadioButton
            // 
            this.GaussianRadioButton.AutoSize = true;
            this.GaussianRadioButton.Location = new System.Drawing.Point(110, 18);
            this.GaussianRadioButton.Name = "GaussianRadioButton";
            this.GaussianRadioButton.Size = new System.Drawing.Size(69, 17);
            this.GaussianRadioButton.Text = "Gaussian";
            // 
            // SpectrumGroupBox
            // 
            AddField(this.SpectrumGroupBox, "offset (Hz)", 18, this.OffsetTextBox);
            AddField(this.SpectrumGroupBox, "spectral width (Hz)", 44, this.SwTextBox);
            AddField(this.SpectrumGroupBox, "spectrometer freq (MHz)", 70, this.SfTextBox);
            AddField(this.SpectrumGroupBox, "size (points)", 96, this.SizeTextBox);
            this.SpectrumGroupBox.Location = new System.Drawing.Point(12, 172);
            this.SpectrumGroupBox.Name = "SpectrumGroupBox";
            this.SpectrumGroupBox.Size = new System.Drawing.Size(230, 128);
            this.SpectrumGroupBox.TabIndex = 1;
            this.SpectrumGroupBox.TabStop = false;
            this.SpectrumGroupBox.Text = "Spectrum";
            // 
            // IterationGroupBox
            // 
            this.IterationGroupBox.Controls.Add(this.OptimizeCheckBox);
            this.IterationGroupBox.Controls.Add(this.AutoassignCheckBox);
            this.IterationGroupBox.Controls.Add(this.AutoignoreCheckBox);
            AddField(this.IterationGroupBox, "iteration limit", 88, this.ItrlimTextBox);
            AddField(this.IterationGroupBox, "rms limit", 114, this.RmslimTextBox);
            AddField(this.IterationGroupBox, "autoassign rms", 140, this.AsnrmsTextBox);
            AddField(this.IterationGroupBox, "range fraction (%)", 166, this.RngfraTextBox);
            AddField(this.IterationGroupBox, "assign limit", 192, this.AsnlimTextBox);
            AddField(this.IterationGroupBox, "ignore limit", 218, this.IgnlimTextBox);
            AddField(this.IterationGroupBox, "assign mode", 244, this.AsnmodTextBox);
            this.IterationGroupBox.Location = new System.Drawing.Point(248, 12);
            this.IterationGroupBox.Name = "IterationGroupBox";
            this.IterationGroupBox.Size = new System.Drawing.Size(230, 276);
            this.IterationGroupBox.TabIndex = 2;
            this.IterationGroupBox.TabStop = false;
            this.IterationGroupBox.Text = "Iteration";
            // 
            // OptimizeCheckBox
            // 
            this.OptimizeCheckBox.AutoSize = true;
            this.OptimizeCheckBox.Location = new System.Drawing.Point(10, 18);
            this.OptimizeCheckBox.Name = "OptimizeCheckBox";
            this.OptimizeCheckBox.Size = new System.Drawing.Size(65, 17);
            this.OptimizeCheckBox.Text = "optimize";
            // 
            // AutoassignCheckBox
            // 
            this.AutoassignCheckBox.AutoSize = true;
            this.AutoassignCheckBox.Location = new System.Drawing.Point(10, 41);
            this.AutoassignCheckBox.Name = "AutoassignCheckBox";
            this.AutoassignCheckBox.Size = new System.Drawing.Size(76, 17);
            this.AutoassignCheckBox.Text = "autoassign";
            // 
            // AutoignoreCheckBox
            // 
            this.AutoignoreCheckBox.AutoSize = true;
            this.AutoignoreCheckBox.Location = new System.Drawing.Point(10, 64);
            this.AutoignoreCheckBox.Name = "AutoignoreCheckBox";
            this.AutoignoreCheckBox.Size = new System.Drawing.Size(75, 17);
            this.AutoignoreCheckBox.Text = "autoignore";
            // 
            // DnmrGroupBox
            // 
            AddField(this.DnmrGroupBox, "T2", 18, this.T2TextBox);
            AddField(this.DnmrGroupBox, "rate constant 1-2", 44, this.Rc12TextBox);
            AddField(this.DnmrGroupBox, "rate constant 1-3", 70, this.Rc13TextBox);
            AddField(this.DnmrGroupBox, "rate constant 2-3", 96, this.Rc23TextBox);
            this.DnmrGroupBox.Controls.Add(this.MutualExchangeCheckBox);
            AddField(this.DnmrGroupBox, "configurations", 148, this.NconfigTextBox);
            AddField(this.DnmrGroupBox, "permutation vector 2", 174, this.Pv21TextBox, this.Pv22TextBox, this.Pv23TextBox, this.Pv24TextBox, this.Pv25TextBox);
            AddField(this.DnmrGroupBox, "permutation vector 3", 200, this.Pv31TextBox, this.Pv32TextBox, this.Pv33TextBox, this.Pv34TextBox, this.Pv35TextBox);
            AddField(this.DnmrGroupBox, "population 1", 226, this.Pop1TextBox);
            AddField(this.DnmrGroupBox, "population 2", 252, this.Pop2TextBox);
            AddField(this.DnmrGroupBox, "population 3", 278, this.Pop3TextBox);
            this.DnmrGroupBox.Location = new System.Drawing.Point(484, 12);
            this.DnmrGroupBox.Name = "DnmrGroupBox";
            this.DnmrGroupBox.Size = new System.Drawing.Size(300, 306);
            this.DnmrGroupBox.TabIndex = 3;
            this.DnmrGroupBox.TabStop = false;
            this.DnmrGroupBox.Text = "DNMR";
            // 
            // MutualExchangeCheckBox
            // 
            this.MutualExchangeCheckBox.AutoSize = true;
            this.MutualExchangeCheckBox.Location = new System.Drawing.Point(10, 124);
            this.MutualExchangeCheckBox.Name = "MutualExchangeCheckBox";
            this.MutualExchangeCheckBox.Size = new System.Drawing.Size(105, 17);
            this.MutualExchangeCheckBox.Text = "mutual exchange";
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(709, 328);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(628, 328);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // SimOptionsDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(796, 363);
            this.Controls.Add(this.SimulationGroupBox);
            this.Controls.Add(this.SpectrumGroupBox);
            this.Controls.Add(this.IterationGroupBox);
            this.Controls.Add(this.DnmrGroupBox);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimOptionsDialog";
            this.ShowIcon = false;
            this.Text = "Simulation and DNMR Options";
            this.SimulationGroupBox.ResumeLayout(false);
            this.SimulationGroupBox.PerformLayout();
            this.SpectrumGroupBox.ResumeLayout(false);
            this.SpectrumGroupBox.PerformLayout();
            this.IterationGroupBox.ResumeLayout(false);
            this.IterationGroupBox.PerformLayout();
            this.DnmrGroupBox.ResumeLayout(false);
            this.DnmrGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Puts a caption and its text box (or a row of narrow boxes) on one line of a group box.
        /// </summary>
        private void AddField(System.Windows.Forms.GroupBox group, string caption, int y, params System.Windows.Forms.TextBox[] boxes)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(6, y + 3);
            label.Text = caption;
            group.Controls.Add(label);

            int width = (boxes.Length == 1) ? 80 : 28;
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Location = new System.Drawing.Point(140 + i * (width + 3), y);
                boxes[i].Size = new System.Drawing.Size(width, 20);
                group.Controls.Add(boxes[i]);
            }
        }

        private System.Windows.Forms.GroupBox SimulationGroupBox;
        private System.Windows.Forms.RadioButton LorentzianRadioButton;
        private System.Windows.Forms.RadioButton GaussianRadioButton;
        private System.Windows.Forms.GroupBox SpectrumGroupBox;
        private System.Windows.Forms.GroupBox IterationGroupBox;
        private System.Windows.Forms.CheckBox OptimizeCheckBox;
        private System.Windows.Forms.CheckBox AutoassignCheckBox;
        private System.Windows.Forms.CheckBox AutoignoreCheckBox;
        private System.Windows.Forms.GroupBox DnmrGroupBox;
        private System.Windows.Forms.CheckBox MutualExchangeCheckBox;
        private System.Windows.Forms.TextBox LinewidthTextBox;
        private System.Windows.Forms.TextBox GroupLinewidthTextBox;
        private System.Windows.Forms.TextBox TransThreshTextBox;
        private System.Windows.Forms.TextBox OffsetTextBox;
        private System.Windows.Forms.TextBox SwTextBox;
        private System.Windows.Forms.TextBox SfTextBox;
        private System.Windows.Forms.TextBox SizeTextBox;
        private System.Windows.Forms.TextBox ItrlimTextBox;
        private System.Windows.Forms.TextBox RmslimTextBox;
        private System.Windows.Forms.TextBox AsnrmsTextBox;
        private System.Windows.Forms.TextBox RngfraTextBox;
        private System.Windows.Forms.TextBox AsnlimTextBox;
        private System.Windows.Forms.TextBox IgnlimTextBox;
        private System.Windows.Forms.TextBox AsnmodTextBox;
        private System.Windows.Forms.TextBox T2TextBox;
        private System.Windows.Forms.TextBox Rc12TextBox;
        private System.Windows.Forms.TextBox Rc13TextBox;
        private System.Windows.Forms.TextBox Rc23TextBox;
        private System.Windows.Forms.TextBox NconfigTextBox;
        private System.Windows.Forms.TextBox Pv21TextBox;
        private System.Windows.Forms.TextBox Pv22TextBox;
        private System.Windows.Forms.TextBox Pv23TextBox;
        private System.Windows.Forms.TextBox Pv24TextBox;
        private System.Windows.Forms.TextBox Pv25TextBox;
        private System.Windows.Forms.TextBox Pv31TextBox;
        private System.Windows.Forms.TextBox Pv32TextBox;
        private System.Windows.Forms.TextBox Pv33TextBox;
        private System.Windows.Forms.TextBox Pv34TextBox;
        private System.Windows.Forms.TextBox Pv35TextBox;
        private System.Windows.Forms.TextBox Pop1TextBox;
        private System.Windows.Forms.TextBox Pop2TextBox;
        private System.Windows.Forms.TextBox Pop3TextBox;
        private System.Windows.Forms.TextBox TimeOutTextBox;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
