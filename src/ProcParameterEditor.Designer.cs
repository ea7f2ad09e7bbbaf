namespace SpinWorks
{
    partial class ProcParameterEditor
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
            this.ProcTabControl = new System.Windows.Forms.TabControl();
            this.DirectTabPage = new System.Windows.Forms.TabPage();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.SizeComboBox = new System.Windows.Forms.ComboBox();
            this.SfLabel = new System.Windows.Forms.Label();
            this.SfTextBox = new System.Windows.Forms.TextBox();
            this.WindowLabel = new System.Windows.Forms.Label();
            this.WindowComboBox = new System.Windows.Forms.ComboBox();
            this.LbLabel = new System.Windows.Forms.Label();
            this.LbTextBox = new System.Windows.Forms.TextBox();
            this.GbLabel = new System.Windows.Forms.Label();
            this.GbTextBox = new System.Windows.Forms.TextBox();
            this.SsbLabel = new System.Windows.Forms.Label();
            this.SsbTextBox = new System.Windows.Forms.TextBox();
            this.PhasingLabel = new System.Windows.Forms.Label();
            this.PhasingComboBox = new System.Windows.Forms.ComboBox();
            this.Ph0Label = new System.Windows.Forms.Label();
            this.Ph0TextBox = new System.Windows.Forms.TextBox();
            this.Ph1Label = new System.Windows.Forms.Label();
            this.Ph1TextBox = new System.Windows.Forms.TextBox();
            this.FpcorLabel = new System.Windows.Forms.Label();
            this.FpcorTextBox = new System.Windows.Forms.TextBox();
            this.DetModeLabel = new System.Windows.Forms.Label();
            this.DetModeComboBox = new System.Windows.Forms.ComboBox();
            this.ReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.FidBiasCheckBox = new System.Windows.Forms.CheckBox();
            this.LpTypeLabel = new System.Windows.Forms.Label();
            this.LpTypeComboBox = new System.Windows.Forms.ComboBox();
            this.LpCoefLabel = new System.Windows.Forms.Label();
            this.LpCoefTextBox = new System.Windows.Forms.TextBox();
            this.LpCutoffLabel = new System.Windows.Forms.Label();
            this.LpCutoffTextBox = new System.Windows.Forms.TextBox();
            this.LpInputLabel = new System.Windows.Forms.Label();
            this.LpInputTextBox = new System.Windows.Forms.TextBox();
            this.LpPredLabel = new System.Windows.Forms.Label();
            this.LpPredTextBox = new System.Windows.Forms.TextBox();
            this.AbsFilterLabel = new System.Windows.Forms.Label();
            this.AbsFilterTextBox = new System.Windows.Forms.TextBox();
            this.AbsThresholdLabel = new System.Windows.Forms.Label();
            this.AbsThresholdTextBox = new System.Windows.Forms.TextBox();
            this.AbsLambdaLabel = new System.Windows.Forms.Label();
            this.AbsLambdaTextBox = new System.Windows.Forms.TextBox();
            this.F1TabPage = new System.Windows.Forms.TabPage();
            this.SizeF1Label = new System.Windows.Forms.Label();
            this.SizeF1ComboBox = new System.Windows.Forms.ComboBox();
            this.SfF1Label = new System.Windows.Forms.Label();
            this.SfF1TextBox = new System.Windows.Forms.TextBox();
            this.WindowF1Label = new System.Windows.Forms.Label();
            this.WindowF1ComboBox = new System.Windows.Forms.ComboBox();
            this.LbF1Label = new System.Windows.Forms.Label();
            this.LbF1TextBox = new System.Windows.Forms.TextBox();
            this.GbF1Label = new System.Windows.Forms.Label();
            this.GbF1TextBox = new System.Windows.Forms.TextBox();
            this.SsbF1Label = new System.Windows.Forms.Label();
            this.SsbF1TextBox = new System.Windows.Forms.TextBox();
            this.PhasingF1Label = new System.Windows.Forms.Label();
            this.PhasingF1ComboBox = new System.Windows.Forms.ComboBox();
            this.Ph0F1Label = new System.Windows.Forms.Label();
            this.Ph0F1TextBox = new System.Windows.Forms.TextBox();
            this.Ph1F1Label = new System.Windows.Forms.Label();
            this.Ph1F1TextBox = new System.Windows.Forms.TextBox();
            this.FpcorF1Label = new System.Windows.Forms.Label();
            this.FpcorF1TextBox = new System.Windows.Forms.TextBox();
            this.DetModeF1Label = new System.Windows.Forms.Label();
            this.DetModeF1ComboBox = new System.Windows.Forms.ComboBox();
            this.ReverseF1CheckBox = new System.Windows.Forms.CheckBox();
            this.FidBiasF1CheckBox = new System.Windows.Forms.CheckBox();
            this.LpTypeF1Label = new System.Windows.Forms.Label();
            this.LpTypeF1ComboBox = new System.Windows.Forms.ComboBox();
            this.LpCoefF1Label = new System.Windows.Forms.Label();
            this.LpCoefF1TextBox = new System.Windows.Forms.TextBox();
            this.LpCutoffF1Label = new System.Windows.Forms.Label();
            this.LpCutoffF1TextBox = new System.Windows.Forms.TextBox();
            this.LpInputF1Label = new System.Windows.Forms.Label();
            this.LpInputF1TextBox = new System.Windows.Forms.TextBox();
            this.LpPredF1Label = new System.Windows.Forms.Label();
            this.LpPredF1TextBox = new System.Windows.Forms.TextBox();
            this.AbsFilterF1Label = new System.Windows.Forms.Label();
            this.AbsFilterF1TextBox = new System.Windows.Forms.TextBox();
            this.AbsThresholdF1Label = new System.Windows.Forms.Label();
            this.AbsThresholdF1TextBox = new System.Windows.Forms.TextBox();
            this.AbsLambdaF1Label = new System.Windows.Forms.Label();
            this.AbsLambdaF1TextBox = new System.Windows.Forms.TextBox();
            this.RefFreqF1Label = new System.Windows.Forms.Label();
            this.RefFreqF1TextBox = new System.Windows.Forms.TextBox();
            this.SwF1Label = new System.Windows.Forms.Label();
            this.SwF1TextBox = new System.Windows.Forms.TextBox();
            this.LoopGainF1Label = new System.Windows.Forms.Label();
            this.LoopGainF1TextBox = new System.Windows.Forms.TextBox();
            this.ThresholdF1Label = new System.Windows.Forms.Label();
            this.ThresholdF1TextBox = new System.Windows.Forms.TextBox();
            this.MaskPointsF1Label = new System.Windows.Forms.Label();
            this.MaskPointsF1TextBox = new System.Windows.Forms.TextBox();
            this.RecWidthF1Label = new System.Windows.Forms.Label();
            this.RecWidthF1TextBox = new System.Windows.Forms.TextBox();
            this.HwShapeF1Label = new System.Windows.Forms.Label();
            this.HwShapeF1ComboBox = new System.Windows.Forms.ComboBox();
            this.F2TabPage = new System.Windows.Forms.TabPage();
            this.SizeF2Label = new System.Windows.Forms.Label();
            this.SizeF2ComboBox = new System.Windows.Forms.ComboBox();
            this.SfF2Label = new System.Windows.Forms.Label();
            this.SfF2TextBox = new System.Windows.Forms.TextBox();
            this.WindowF2Label = new System.Windows.Forms.Label();
            this.WindowF2ComboBox = new System.Windows.Forms.ComboBox();
            this.LbF2Label = new System.Windows.Forms.Label();
            this.LbF2TextBox = new System.Windows.Forms.TextBox();
            this.GbF2Label = new System.Windows.Forms.Label();
            this.GbF2TextBox = new System.Windows.Forms.TextBox();
            this.SsbF2Label = new System.Windows.Forms.Label();
            this.SsbF2TextBox = new System.Windows.Forms.TextBox();
            this.PhasingF2Label = new System.Windows.Forms.Label();
            this.PhasingF2ComboBox = new System.Windows.Forms.ComboBox();
            this.Ph0F2Label = new System.Windows.Forms.Label();
            this.Ph0F2TextBox = new System.Windows.Forms.TextBox();
            this.Ph1F2Label = new System.Windows.Forms.Label();
            this.Ph1F2TextBox = new System.Windows.Forms.TextBox();
            this.FpcorF2Label = new System.Windows.Forms.Label();
            this.FpcorF2TextBox = new System.Windows.Forms.TextBox();
            this.DetModeF2Label = new System.Windows.Forms.Label();
            this.DetModeF2ComboBox = new System.Windows.Forms.ComboBox();
            this.ReverseF2CheckBox = new System.Windows.Forms.CheckBox();
            this.FidBiasF2CheckBox = new System.Windows.Forms.CheckBox();
            this.LpTypeF2Label = new System.Windows.Forms.Label();
            this.LpTypeF2ComboBox = new System.Windows.Forms.ComboBox();
            this.LpCoefF2Label = new System.Windows.Forms.Label();
            this.LpCoefF2TextBox = new System.Windows.Forms.TextBox();
            this.LpCutoffF2Label = new System.Windows.Forms.Label();
            this.LpCutoffF2TextBox = new System.Windows.Forms.TextBox();
            this.LpInputF2Label = new System.Windows.Forms.Label();
            this.LpInputF2TextBox = new System.Windows.Forms.TextBox();
            this.LpPredF2Label = new System.Windows.Forms.Label();
            this.LpPredF2TextBox = new System.Windows.Forms.TextBox();
            this.AbsFilterF2Label = new System.Windows.Forms.Label();
            this.AbsFilterF2TextBox = new System.Windows.Forms.TextBox();
            this.AbsThresholdF2Label = new System.Windows.Forms.Label();
            this.AbsThresholdF2TextBox = new System.Windows.Forms.TextBox();
            this.AbsLambdaF2Label = new System.Windows.Forms.Label();
            this.AbsLambdaF2TextBox = new System.Windows.Forms.TextBox();
            this.RefFreqF2Label = new System.Windows.Forms.Label();
            this.RefFreqF2TextBox = new System.Windows.Forms.TextBox();
            this.SwF2Label = new System.Windows.Forms.Label();
            this.SwF2TextBox = new System.Windows.Forms.TextBox();
            this.LoopGainF2Label = new System.Windows.Forms.Label();
            this.LoopGainF2TextBox = new System.Windows.Forms.TextBox();
            this.ThresholdF2Label = new System.Windows.Forms.Label();
            this.ThresholdF2TextBox = new System.Windows.Forms.TextBox();
            this.MaskPointsF2Label = new System.Windows.Forms.Label();
            this.MaskPointsF2TextBox = new System.Windows.Forms.TextBox();
            this.RecWidthF2Label = new System.Windows.Forms.Label();
            this.RecWidthF2TextBox = new System.Windows.Forms.TextBox();
            this.HwShapeF2Label = new System.Windows.Forms.Label();
            this.HwShapeF2ComboBox = new System.Windows.Forms.ComboBox();
            this.GeneralTabPage = new System.Windows.Forms.TabPage();
            this.Sfo1Label = new System.Windows.Forms.Label();
            this.Sfo1TextBox = new System.Windows.Forms.TextBox();
            this.Sfo2Label = new System.Windows.Forms.Label();
            this.Sfo2TextBox = new System.Windows.Forms.TextBox();
            this.Sfo3Label = new System.Windows.Forms.Label();
            this.Sfo3TextBox = new System.Windows.Forms.TextBox();
            this.VsfLabel = new System.Windows.Forms.Label();
            this.VsfTextBox = new System.Windows.Forms.TextBox();
            this.GroupDelayLabel = new System.Windows.Forms.Label();
            this.GroupDelayTextBox = new System.Windows.Forms.TextBox();
            this.LeftShiftLabel = new System.Windows.Forms.Label();
            this.LeftShiftTextBox = new System.Windows.Forms.TextBox();
            this.ClsLabel = new System.Windows.Forms.Label();
            this.ClsTextBox = new System.Windows.Forms.TextBox();
            this.AqseqLabel = new System.Windows.Forms.Label();
            this.AqseqComboBox = new System.Windows.Forms.ComboBox();
            this.FilterTypeLabel = new System.Windows.Forms.Label();
            this.FilterTypeComboBox = new System.Windows.Forms.ComboBox();
            this.FilterPointsLabel = new System.Windows.Forms.Label();
            this.FilterPointsTextBox = new System.Windows.Forms.TextBox();
            this.AbsPolyLabel = new System.Windows.Forms.Label();
            this.AbsPolyTextBox = new System.Windows.Forms.TextBox();
            this.PeakPickMiLabel = new System.Windows.Forms.Label();
            this.PeakPickMiTextBox = new System.Windows.Forms.TextBox();
            this.PeakPickPcLabel = new System.Windows.Forms.Label();
            this.PeakPickPcTextBox = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.ProcTabControl.SuspendLayout();
            this.DirectTabPage.SuspendLayout();
            this.F1TabPage.SuspendLayout();
            this.F2TabPage.SuspendLayout();
            this.GeneralTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProcTabControl
            // 
            this.ProcTabControl.Controls.Add(this.DirectTabPage);
            this.ProcTabControl.Controls.Add(this.F1TabPage);
            this.ProcTabControl.Controls.Add(this.F2TabPage);
            this.ProcTabControl.Controls.Add(this.GeneralTabPage);
            this.ProcTabControl.Location = new System.Drawing.Point(12, 12);
            this.ProcTabControl.Name = "ProcTabControl";
            this.ProcTabControl.SelectedIndex = 0;
            this.ProcTabControl.Size = new System.Drawing.Size(548, 452);
            this.ProcTabControl.TabIndex = 0;
            // 
            // DirectTabPage
            // 
            this.DirectTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.DirectTabPage.Controls.Add(this.AbsLambdaTextBox);
            this.DirectTabPage.Controls.Add(this.AbsLambdaLabel);
            this.DirectTabPage.Controls.Add(this.AbsThresholdTextBox);
            this.DirectTabPage.Controls.Add(this.AbsThresholdLabel);
            this.DirectTabPage.Controls.Add(this.AbsFilterTextBox);
            this.DirectTabPage.Controls.Add(this.AbsFilterLabel);
            this.DirectTabPage.Controls.Add(this.LpPredTextBox);
            this.DirectTabPage.Controls.Add(this.LpPredLabel);
            this.DirectTabPage.Controls.Add(this.LpInputTextBox);
            this.DirectTabPage.Controls.Add(this.LpInputLabel);
            this.DirectTabPage.Controls.Add(this.LpCutoffTextBox);
            this.DirectTabPage.Controls.Add(this.LpCutoffLabel);
            this.DirectTabPage.Controls.Add(this.LpCoefTextBox);
            this.DirectTabPage.Controls.Add(this.LpCoefLabel);
            this.DirectTabPage.Controls.Add(this.LpTypeComboBox);
            this.DirectTabPage.Controls.Add(this.LpTypeLabel);
            this.DirectTabPage.Controls.Add(this.FidBiasCheckBox);
            this.DirectTabPage.Controls.Add(this.ReverseCheckBox);
            this.DirectTabPage.Controls.Add(this.DetModeComboBox);
            this.DirectTabPage.Controls.Add(this.DetModeLabel);
            this.DirectTabPage.Controls.Add(this.FpcorTextBox);
            this.DirectTabPage.Controls.Add(this.FpcorLabel);
            this.DirectTabPage.Controls.Add(this.Ph1TextBox);
            this.DirectTabPage.Controls.Add(this.Ph1Label);
            this.DirectTabPage.Controls.Add(this.Ph0TextBox);
            this.DirectTabPage.Controls.Add(this.Ph0Label);
            this.DirectTabPage.Controls.Add(this.PhasingComboBox);
            this.DirectTabPage.Controls.Add(this.PhasingLabel);
            this.DirectTabPage.Controls.Add(this.SsbTextBox);
            this.DirectTabPage.Controls.Add(this.SsbLabel);
            this.DirectTabPage.Controls.Add(this.GbTextBox);
            this.DirectTabPage.Controls.Add(this.GbLabel);
            this.DirectTabPage.Controls.Add(this.LbTextBox);
            this.DirectTabPage.Controls.Add(this.LbLabel);
            this.DirectTabPage.Controls.Add(this.WindowComboBox);
            this.DirectTabPage.Controls.Add(this.WindowLabel);
            this.DirectTabPage.Controls.Add(this.SfTextBox);
            this.DirectTabPage.Controls.Add(this.SfLabel);
            this.DirectTabPage.Controls.Add(this.SizeComboBox);
            this.DirectTabPage.Controls.Add(this.SizeLabel);
            this.DirectTabPage.Location = new System.Drawing.Point(4, 22);
            this.DirectTabPage.Name = "DirectTabPage";
            this.DirectTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DirectTabPage.Size = new System.Drawing.Size(540, 426);
            this.DirectTabPage.TabIndex = 0;
            this.DirectTabPage.Text = "Direct";
            // 
            // SizeLabel
            // 
            this.SizeLabel.AutoSize = true;
            this.SizeLabel.Location = new System.Drawing.Point(10, 15);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(61, 13);
            this.SizeLabel.TabIndex = 0;
            this.SizeLabel.Text = "Size (SI):";
            // 
            // SizeComboBox
            // 
            this.SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeComboBox.FormattingEnabled = true;
            this.SizeComboBox.Items.AddRange(new object[] {
            "64",
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072",
            "262144",
            "524288"});
            this.SizeComboBox.Location = new System.Drawing.Point(100, 12);
            this.SizeComboBox.Name = "SizeComboBox";
            this.SizeComboBox.Size = new System.Drawing.Size(130, 21);
            this.SizeComboBox.TabIndex = 1;
            // 
            // SfLabel
            // 
            this.SfLabel.AutoSize = true;
            this.SfLabel.Location = new System.Drawing.Point(10, 41);
            this.SfLabel.Name = "SfLabel";
            this.SfLabel.Size = new System.Drawing.Size(55, 13);
            this.SfLabel.TabIndex = 2;
            this.SfLabel.Text = "SF (MHz):";
            // 
            // SfTextBox
            // 
            this.SfTextBox.Location = new System.Drawing.Point(100, 38);
            this.SfTextBox.Name = "SfTextBox";
            this.SfTextBox.Size = new System.Drawing.Size(130, 20);
            this.SfTextBox.TabIndex = 3;
            // 
            // WindowLabel
            // 
            this.WindowLabel.AutoSize = true;
            this.WindowLabel.Location = new System.Drawing.Point(10, 67);
            this.WindowLabel.Name = "WindowLabel";
            this.WindowLabel.Size = new System.Drawing.Size(43, 13);
            this.WindowLabel.TabIndex = 4;
            this.WindowLabel.Text = "Window:";
            // 
            // WindowComboBox
            // 
            this.WindowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WindowComboBox.FormattingEnabled = true;
            this.WindowComboBox.Items.AddRange(new object[] {
            "None",
            "EM",
            "GM",
            "Sine",
            "QSine",
            "TRAF",
            "TRAFS",
            "Gaussian"});
            this.WindowComboBox.Location = new System.Drawing.Point(100, 64);
            this.WindowComboBox.Name = "WindowComboBox";
            this.WindowComboBox.Size = new System.Drawing.Size(130, 21);
            this.WindowComboBox.TabIndex = 5;
            // 
            // LbLabel
            // 
            this.LbLabel.AutoSize = true;
            this.LbLabel.Location = new System.Drawing.Point(10, 93);
            this.LbLabel.Name = "LbLabel";
            this.LbLabel.Size = new System.Drawing.Size(49, 13);
            this.LbLabel.TabIndex = 6;
            this.LbLabel.Text = "LB (Hz):";
            // 
            // LbTextBox
            // 
            this.LbTextBox.Location = new System.Drawing.Point(100, 90);
            this.LbTextBox.Name = "LbTextBox";
            this.LbTextBox.Size = new System.Drawing.Size(130, 20);
            this.LbTextBox.TabIndex = 7;
            // 
            // GbLabel
            // 
            this.GbLabel.AutoSize = true;
            this.GbLabel.Location = new System.Drawing.Point(10, 119);
            this.GbLabel.Name = "GbLabel";
            this.GbLabel.Size = new System.Drawing.Size(19, 13);
            this.GbLabel.TabIndex = 8;
            this.GbLabel.Text = "GB:";
            // 
            // GbTextBox
            // 
            this.GbTextBox.Location = new System.Drawing.Point(100, 116);
            this.GbTextBox.Name = "GbTextBox";
            this.GbTextBox.Size = new System.Drawing.Size(130, 20);
            this.GbTextBox.TabIndex = 9;
            // 
            // SsbLabel
            // 
            this.SsbLabel.AutoSize = true;
            this.SsbLabel.Location = new System.Drawing.Point(10, 145);
            this.SsbLabel.Name = "SsbLabel";
            this.SsbLabel.Size = new System.Drawing.Size(25, 13);
            this.SsbLabel.TabIndex = 10;
            this.SsbLabel.Text = "SSB:";
            // 
            // SsbTextBox
            // 
            this.SsbTextBox.Location = new System.Drawing.Point(100, 142);
            this.SsbTextBox.Name = "SsbTextBox";
            this.SsbTextBox.Size = new System.Drawing.Size(130, 20);
            this.SsbTextBox.TabIndex = 11;
            // 
            // PhasingLabel
            // 
            this.PhasingLabel.AutoSize = true;
            this.PhasingLabel.Location = new System.Drawing.Point(10, 171);
            this.PhasingLabel.Name = "PhasingLabel";
            this.PhasingLabel.Size = new System.Drawing.Size(49, 13);
            this.PhasingLabel.TabIndex = 12;
            this.PhasingLabel.Text = "Phasing:";
            // 
            // PhasingComboBox
            // 
            this.PhasingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhasingComboBox.FormattingEnabled = true;
            this.PhasingComboBox.Items.AddRange(new object[] {
            "None",
            "Constants",
            "Magnitude",
            "Power",
            "Auto"});
            this.PhasingComboBox.Location = new System.Drawing.Point(100, 168);
            this.PhasingComboBox.Name = "PhasingComboBox";
            this.PhasingComboBox.Size = new System.Drawing.Size(130, 21);
            this.PhasingComboBox.TabIndex = 13;
            // 
            // Ph0Label
            // 
            this.Ph0Label.AutoSize = true;
            this.Ph0Label.Location = new System.Drawing.Point(10, 197);
            this.Ph0Label.Name = "Ph0Label";
            this.Ph0Label.Size = new System.Drawing.Size(61, 13);
            this.Ph0Label.TabIndex = 14;
            this.Ph0Label.Text = "PH0 (deg):";
            // 
            // Ph0TextBox
            // 
            this.Ph0TextBox.Location = new System.Drawing.Point(100, 194);
            this.Ph0TextBox.Name = "Ph0TextBox";
            this.Ph0TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph0TextBox.TabIndex = 15;
            // 
            // Ph1Label
            // 
            this.Ph1Label.AutoSize = true;
            this.Ph1Label.Location = new System.Drawing.Point(10, 223);
            this.Ph1Label.Name = "Ph1Label";
            this.Ph1Label.Size = new System.Drawing.Size(61, 13);
            this.Ph1Label.TabIndex = 16;
            this.Ph1Label.Text = "PH1 (deg):";
            // 
            // Ph1TextBox
            // 
            this.Ph1TextBox.Location = new System.Drawing.Point(100, 220);
            this.Ph1TextBox.Name = "Ph1TextBox";
            this.Ph1TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph1TextBox.TabIndex = 17;
            // 
            // FpcorLabel
            // 
            this.FpcorLabel.AutoSize = true;
            this.FpcorLabel.Location = new System.Drawing.Point(10, 249);
            this.FpcorLabel.Name = "FpcorLabel";
            this.FpcorLabel.Size = new System.Drawing.Size(73, 13);
            this.FpcorLabel.TabIndex = 18;
            this.FpcorLabel.Text = "First point:";
            // 
            // FpcorTextBox
            // 
            this.FpcorTextBox.Location = new System.Drawing.Point(100, 246);
            this.FpcorTextBox.Name = "FpcorTextBox";
            this.FpcorTextBox.Size = new System.Drawing.Size(130, 20);
            this.FpcorTextBox.TabIndex = 19;
            // 
            // DetModeLabel
            // 
            this.DetModeLabel.AutoSize = true;
            this.DetModeLabel.Location = new System.Drawing.Point(10, 275);
            this.DetModeLabel.Name = "DetModeLabel";
            this.DetModeLabel.Size = new System.Drawing.Size(61, 13);
            this.DetModeLabel.TabIndex = 20;
            this.DetModeLabel.Text = "Detection:";
            // 
            // DetModeComboBox
            // 
            this.DetModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DetModeComboBox.FormattingEnabled = true;
            this.DetModeComboBox.Items.AddRange(new object[] {
            "Simultaneous",
            "Sequential",
            "DSP",
            "Custom DSP"});
            this.DetModeComboBox.Location = new System.Drawing.Point(100, 272);
            this.DetModeComboBox.Name = "DetModeComboBox";
            this.DetModeComboBox.Size = new System.Drawing.Size(130, 21);
            this.DetModeComboBox.TabIndex = 21;
            // 
            // ReverseCheckBox
            // 
            this.ReverseCheckBox.AutoSize = true;
            this.ReverseCheckBox.Location = new System.Drawing.Point(10, 300);
            this.ReverseCheckBox.Name = "ReverseCheckBox";
            this.ReverseCheckBox.Size = new System.Drawing.Size(61, 17);
            this.ReverseCheckBox.TabIndex = 22;
            this.ReverseCheckBox.Text = "Reverse";
            this.ReverseCheckBox.UseVisualStyleBackColor = true;
            // 
            // FidBiasCheckBox
            // 
            this.FidBiasCheckBox.AutoSize = true;
            this.FidBiasCheckBox.Location = new System.Drawing.Point(10, 326);
            this.FidBiasCheckBox.Name = "FidBiasCheckBox";
            this.FidBiasCheckBox.Size = new System.Drawing.Size(133, 17);
            this.FidBiasCheckBox.TabIndex = 23;
            this.FidBiasCheckBox.Text = "FID bias correction";
            this.FidBiasCheckBox.UseVisualStyleBackColor = true;
            // 
            // LpTypeLabel
            // 
            this.LpTypeLabel.AutoSize = true;
            this.LpTypeLabel.Location = new System.Drawing.Point(262, 15);
            this.LpTypeLabel.Name = "LpTypeLabel";
            this.LpTypeLabel.Size = new System.Drawing.Size(97, 13);
            this.LpTypeLabel.TabIndex = 24;
            this.LpTypeLabel.Text = "Lin. prediction:";
            // 
            // LpTypeComboBox
            // 
            this.LpTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LpTypeComboBox.FormattingEnabled = true;
            this.LpTypeComboBox.Items.AddRange(new object[] {
            "LP off",
            "Forward complex",
            "Forward real",
            "Backward complex",
            "Backward real",
            "Zhu-Bax"});
            this.LpTypeComboBox.Location = new System.Drawing.Point(390, 12);
            this.LpTypeComboBox.Name = "LpTypeComboBox";
            this.LpTypeComboBox.Size = new System.Drawing.Size(130, 21);
            this.LpTypeComboBox.TabIndex = 25;
            // 
            // LpCoefLabel
            // 
            this.LpCoefLabel.AutoSize = true;
            this.LpCoefLabel.Location = new System.Drawing.Point(262, 41);
            this.LpCoefLabel.Name = "LpCoefLabel";
            this.LpCoefLabel.Size = new System.Drawing.Size(97, 13);
            this.LpCoefLabel.TabIndex = 26;
            this.LpCoefLabel.Text = "LP coefficients:";
            // 
            // LpCoefTextBox
            // 
            this.LpCoefTextBox.Location = new System.Drawing.Point(390, 38);
            this.LpCoefTextBox.Name = "LpCoefTextBox";
            this.LpCoefTextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCoefTextBox.TabIndex = 27;
            // 
            // LpCutoffLabel
            // 
            this.LpCutoffLabel.AutoSize = true;
            this.LpCutoffLabel.Location = new System.Drawing.Point(262, 67);
            this.LpCutoffLabel.Name = "LpCutoffLabel";
            this.LpCutoffLabel.Size = new System.Drawing.Size(61, 13);
            this.LpCutoffLabel.TabIndex = 28;
            this.LpCutoffLabel.Text = "LP cutoff:";
            // 
            // LpCutoffTextBox
            // 
            this.LpCutoffTextBox.Location = new System.Drawing.Point(390, 64);
            this.LpCutoffTextBox.Name = "LpCutoffTextBox";
            this.LpCutoffTextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCutoffTextBox.TabIndex = 29;
            // 
            // LpInputLabel
            // 
            this.LpInputLabel.AutoSize = true;
            this.LpInputLabel.Location = new System.Drawing.Point(262, 93);
            this.LpInputLabel.Name = "LpInputLabel";
            this.LpInputLabel.Size = new System.Drawing.Size(97, 13);
            this.LpInputLabel.TabIndex = 30;
            this.LpInputLabel.Text = "LP input points:";
            // 
            // LpInputTextBox
            // 
            this.LpInputTextBox.Location = new System.Drawing.Point(390, 90);
            this.LpInputTextBox.Name = "LpInputTextBox";
            this.LpInputTextBox.Size = new System.Drawing.Size(130, 20);
            this.LpInputTextBox.TabIndex = 31;
            // 
            // LpPredLabel
            // 
            this.LpPredLabel.AutoSize = true;
            this.LpPredLabel.Location = new System.Drawing.Point(262, 119);
            this.LpPredLabel.Name = "LpPredLabel";
            this.LpPredLabel.Size = new System.Drawing.Size(121, 13);
            this.LpPredLabel.TabIndex = 32;
            this.LpPredLabel.Text = "LP predicted points:";
            // 
            // LpPredTextBox
            // 
            this.LpPredTextBox.Location = new System.Drawing.Point(390, 116);
            this.LpPredTextBox.Name = "LpPredTextBox";
            this.LpPredTextBox.Size = new System.Drawing.Size(130, 20);
            this.LpPredTextBox.TabIndex = 33;
            // 
            // AbsFilterLabel
            // 
            this.AbsFilterLabel.AutoSize = true;
            this.AbsFilterLabel.Location = new System.Drawing.Point(262, 145);
            this.AbsFilterLabel.Name = "AbsFilterLabel";
            this.AbsFilterLabel.Size = new System.Drawing.Size(67, 13);
            this.AbsFilterLabel.TabIndex = 34;
            this.AbsFilterLabel.Text = "ABS filter:";
            // 
            // AbsFilterTextBox
            // 
            this.AbsFilterTextBox.Location = new System.Drawing.Point(390, 142);
            this.AbsFilterTextBox.Name = "AbsFilterTextBox";
            this.AbsFilterTextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsFilterTextBox.TabIndex = 35;
            // 
            // AbsThresholdLabel
            // 
            this.AbsThresholdLabel.AutoSize = true;
            this.AbsThresholdLabel.Location = new System.Drawing.Point(262, 171);
            this.AbsThresholdLabel.Name = "AbsThresholdLabel";
            this.AbsThresholdLabel.Size = new System.Drawing.Size(85, 13);
            this.AbsThresholdLabel.TabIndex = 36;
            this.AbsThresholdLabel.Text = "ABS threshold:";
            // 
            // AbsThresholdTextBox
            // 
            this.AbsThresholdTextBox.Location = new System.Drawing.Point(390, 168);
            this.AbsThresholdTextBox.Name = "AbsThresholdTextBox";
            this.AbsThresholdTextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsThresholdTextBox.TabIndex = 37;
            // 
            // AbsLambdaLabel
            // 
            this.AbsLambdaLabel.AutoSize = true;
            this.AbsLambdaLabel.Location = new System.Drawing.Point(262, 197);
            this.AbsLambdaLabel.Name = "AbsLambdaLabel";
            this.AbsLambdaLabel.Size = new System.Drawing.Size(67, 13);
            this.AbsLambdaLabel.TabIndex = 38;
            this.AbsLambdaLabel.Text = "ABS lambda:";
            // 
            // AbsLambdaTextBox
            // 
            this.AbsLambdaTextBox.Location = new System.Drawing.Point(390, 194);
            this.AbsLambdaTextBox.Name = "AbsLambdaTextBox";
            this.AbsLambdaTextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsLambdaTextBox.TabIndex = 39;
            // 
            // F1TabPage
            // 
            this.F1TabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.F1TabPage.Controls.Add(this.HwShapeF1ComboBox);
            this.F1TabPage.Controls.Add(this.HwShapeF1Label);
            this.F1TabPage.Controls.Add(this.RecWidthF1TextBox);
            this.F1TabPage.Controls.Add(this.RecWidthF1Label);
            this.F1TabPage.Controls.Add(this.MaskPointsF1TextBox);
            this.F1TabPage.Controls.Add(this.MaskPointsF1Label);
            this.F1TabPage.Controls.Add(this.ThresholdF1TextBox);
            this.F1TabPage.Controls.Add(this.ThresholdF1Label);
            this.F1TabPage.Controls.Add(this.LoopGainF1TextBox);
            this.F1TabPage.Controls.Add(this.LoopGainF1Label);
            this.F1TabPage.Controls.Add(this.SwF1TextBox);
            this.F1TabPage.Controls.Add(this.SwF1Label);
            this.F1TabPage.Controls.Add(this.RefFreqF1TextBox);
            this.F1TabPage.Controls.Add(this.RefFreqF1Label);
            this.F1TabPage.Controls.Add(this.AbsLambdaF1TextBox);
            this.F1TabPage.Controls.Add(this.AbsLambdaF1Label);
            this.F1TabPage.Controls.Add(this.AbsThresholdF1TextBox);
            this.F1TabPage.Controls.Add(this.AbsThresholdF1Label);
            this.F1TabPage.Controls.Add(this.AbsFilterF1TextBox);
            this.F1TabPage.Controls.Add(this.AbsFilterF1Label);
            this.F1TabPage.Controls.Add(this.LpPredF1TextBox);
            this.F1TabPage.Controls.Add(this.LpPredF1Label);
            this.F1TabPage.Controls.Add(this.LpInputF1TextBox);
            this.F1TabPage.Controls.Add(this.LpInputF1Label);
            this.F1TabPage.Controls.Add(this.LpCutoffF1TextBox);
            this.F1TabPage.Controls.Add(this.LpCutoffF1Label);
            this.F1TabPage.Controls.Add(this.LpCoefF1TextBox);
            this.F1TabPage.Controls.Add(this.LpCoefF1Label);
            this.F1TabPage.Controls.Add(this.LpTypeF1ComboBox);
            this.F1TabPage.Controls.Add(this.LpTypeF1Label);
            this.F1TabPage.Controls.Add(this.FidBiasF1CheckBox);
            this.F1TabPage.Controls.Add(this.ReverseF1CheckBox);
            this.F1TabPage.Controls.Add(this.DetModeF1ComboBox);
            this.F1TabPage.Controls.Add(this.DetModeF1Label);
            this.F1TabPage.Controls.Add(this.FpcorF1TextBox);
            this.F1TabPage.Controls.Add(this.FpcorF1Label);
            this.F1TabPage.Controls.Add(this.Ph1F1TextBox);
            this.F1TabPage.Controls.Add(this.Ph1F1Label);
            this.F1TabPage.Controls.Add(this.Ph0F1TextBox);
            this.F1TabPage.Controls.Add(this.Ph0F1Label);
            this.F1TabPage.Controls.Add(this.PhasingF1ComboBox);
            this.F1TabPage.Controls.Add(this.PhasingF1Label);
            this.F1TabPage.Controls.Add(this.SsbF1TextBox);
            this.F1TabPage.Controls.Add(this.SsbF1Label);
            this.F1TabPage.Controls.Add(this.GbF1TextBox);
            this.F1TabPage.Controls.Add(this.GbF1Label);
            this.F1TabPage.Controls.Add(this.LbF1TextBox);
            this.F1TabPage.Controls.Add(this.LbF1Label);
            this.F1TabPage.Controls.Add(this.WindowF1ComboBox);
            this.F1TabPage.Controls.Add(this.WindowF1Label);
            this.F1TabPage.Controls.Add(this.SfF1TextBox);
            this.F1TabPage.Controls.Add(this.SfF1Label);
            this.F1TabPage.Controls.Add(this.SizeF1ComboBox);
            this.F1TabPage.Controls.Add(this.SizeF1Label);
            this.F1TabPage.Location = new System.Drawing.Point(4, 22);
            this.F1TabPage.Name = "F1TabPage";
            this.F1TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.F1TabPage.Size = new System.Drawing.Size(540, 426);
            this.F1TabPage.TabIndex = 1;
            this.F1TabPage.Text = "F1";
            // 
            // SizeF1Label
            // 
            this.SizeF1Label.AutoSize = true;
            this.SizeF1Label.Location = new System.Drawing.Point(10, 15);
            this.SizeF1Label.Name = "SizeF1Label";
            this.SizeF1Label.Size = new System.Drawing.Size(61, 13);
            this.SizeF1Label.TabIndex = 0;
            this.SizeF1Label.Text = "Size (SI):";
            // 
            // SizeF1ComboBox
            // 
            this.SizeF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeF1ComboBox.FormattingEnabled = true;
            this.SizeF1ComboBox.Items.AddRange(new object[] {
            "64",
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072",
            "262144",
            "524288"});
            this.SizeF1ComboBox.Location = new System.Drawing.Point(100, 12);
            this.SizeF1ComboBox.Name = "SizeF1ComboBox";
            this.SizeF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.SizeF1ComboBox.TabIndex = 1;
            // 
            // SfF1Label
            // 
            this.SfF1Label.AutoSize = true;
            this.SfF1Label.Location = new System.Drawing.Point(10, 41);
            this.SfF1Label.Name = "SfF1Label";
            this.SfF1Label.Size = new System.Drawing.Size(55, 13);
            this.SfF1Label.TabIndex = 2;
            this.SfF1Label.Text = "SF (MHz):";
            // 
            // SfF1TextBox
            // 
            this.SfF1TextBox.Location = new System.Drawing.Point(100, 38);
            this.SfF1TextBox.Name = "SfF1TextBox";
            this.SfF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.SfF1TextBox.TabIndex = 3;
            // 
            // WindowF1Label
            // 
            this.WindowF1Label.AutoSize = true;
            this.WindowF1Label.Location = new System.Drawing.Point(10, 67);
            this.WindowF1Label.Name = "WindowF1Label";
            this.WindowF1Label.Size = new System.Drawing.Size(43, 13);
            this.WindowF1Label.TabIndex = 4;
            this.WindowF1Label.Text = "Window:";
            // 
            // WindowF1ComboBox
            // 
            this.WindowF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WindowF1ComboBox.FormattingEnabled = true;
            this.WindowF1ComboBox.Items.AddRange(new object[] {
            "None",
            "EM",
            "GM",
            "Sine",
            "QSine",
            "TRAF",
            "TRAFS",
            "Gaussian"});
            this.WindowF1ComboBox.Location = new System.Drawing.Point(100, 64);
            this.WindowF1ComboBox.Name = "WindowF1ComboBox";
            this.WindowF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.WindowF1ComboBox.TabIndex = 5;
            // 
            // LbF1Label
            // 
            this.LbF1Label.AutoSize = true;
            this.LbF1Label.Location = new System.Drawing.Point(10, 93);
            this.LbF1Label.Name = "LbF1Label";
            this.LbF1Label.Size = new System.Drawing.Size(49, 13);
            this.LbF1Label.TabIndex = 6;
            this.LbF1Label.Text = "LB (Hz):";
            // 
            // LbF1TextBox
            // 
            this.LbF1TextBox.Location = new System.Drawing.Point(100, 90);
            this.LbF1TextBox.Name = "LbF1TextBox";
            this.LbF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LbF1TextBox.TabIndex = 7;
            // 
            // GbF1Label
            // 
            this.GbF1Label.AutoSize = true;
            this.GbF1Label.Location = new System.Drawing.Point(10, 119);
            this.GbF1Label.Name = "GbF1Label";
            this.GbF1Label.Size = new System.Drawing.Size(19, 13);
            this.GbF1Label.TabIndex = 8;
            this.GbF1Label.Text = "GB:";
            // 
            // GbF1TextBox
            // 
            this.GbF1TextBox.Location = new System.Drawing.Point(100, 116);
            this.GbF1TextBox.Name = "GbF1TextBox";
            this.GbF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.GbF1TextBox.TabIndex = 9;
            // 
            // SsbF1Label
            // 
            this.SsbF1Label.AutoSize = true;
            this.SsbF1Label.Location = new System.Drawing.Point(10, 145);
            this.SsbF1Label.Name = "SsbF1Label";
            this.SsbF1Label.Size = new System.Drawing.Size(25, 13);
            this.SsbF1Label.TabIndex = 10;
            this.SsbF1Label.Text = "SSB:";
            // 
            // SsbF1TextBox
            // 
            this.SsbF1TextBox.Location = new System.Drawing.Point(100, 142);
            this.SsbF1TextBox.Name = "SsbF1TextBox";
            this.SsbF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.SsbF1TextBox.TabIndex = 11;
            // 
            // PhasingF1Label
            // 
            this.PhasingF1Label.AutoSize = true;
            this.PhasingF1Label.Location = new System.Drawing.Point(10, 171);
            this.PhasingF1Label.Name = "PhasingF1Label";
            this.PhasingF1Label.Size = new System.Drawing.Size(49, 13);
            this.PhasingF1Label.TabIndex = 12;
            this.PhasingF1Label.Text = "Phasing:";
            // 
            // PhasingF1ComboBox
            // 
            this.PhasingF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhasingF1ComboBox.FormattingEnabled = true;
            this.PhasingF1ComboBox.Items.AddRange(new object[] {
            "None",
            "Constants",
            "Magnitude",
            "Power",
            "Auto"});
            this.PhasingF1ComboBox.Location = new System.Drawing.Point(100, 168);
            this.PhasingF1ComboBox.Name = "PhasingF1ComboBox";
            this.PhasingF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.PhasingF1ComboBox.TabIndex = 13;
            // 
            // Ph0F1Label
            // 
            this.Ph0F1Label.AutoSize = true;
            this.Ph0F1Label.Location = new System.Drawing.Point(10, 197);
            this.Ph0F1Label.Name = "Ph0F1Label";
            this.Ph0F1Label.Size = new System.Drawing.Size(61, 13);
            this.Ph0F1Label.TabIndex = 14;
            this.Ph0F1Label.Text = "PH0 (deg):";
            // 
            // Ph0F1TextBox
            // 
            this.Ph0F1TextBox.Location = new System.Drawing.Point(100, 194);
            this.Ph0F1TextBox.Name = "Ph0F1TextBox";
            this.Ph0F1TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph0F1TextBox.TabIndex = 15;
            // 
            // Ph1F1Label
            // 
            this.Ph1F1Label.AutoSize = true;
            this.Ph1F1Label.Location = new System.Drawing.Point(10, 223);
            this.Ph1F1Label.Name = "Ph1F1Label";
            this.Ph1F1Label.Size = new System.Drawing.Size(61, 13);
            this.Ph1F1Label.TabIndex = 16;
            this.Ph1F1Label.Text = "PH1 (deg):";
            // 
            // Ph1F1TextBox
            // 
            this.Ph1F1TextBox.Location = new System.Drawing.Point(100, 220);
            this.Ph1F1TextBox.Name = "Ph1F1TextBox";
            this.Ph1F1TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph1F1TextBox.TabIndex = 17;
            // 
            // FpcorF1Label
            // 
            this.FpcorF1Label.AutoSize = true;
            this.FpcorF1Label.Location = new System.Drawing.Point(10, 249);
            this.FpcorF1Label.Name = "FpcorF1Label";
            this.FpcorF1Label.Size = new System.Drawing.Size(73, 13);
            this.FpcorF1Label.TabIndex = 18;
            this.FpcorF1Label.Text = "First point:";
            // 
            // FpcorF1TextBox
            // 
            this.FpcorF1TextBox.Location = new System.Drawing.Point(100, 246);
            this.FpcorF1TextBox.Name = "FpcorF1TextBox";
            this.FpcorF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.FpcorF1TextBox.TabIndex = 19;
            // 
            // DetModeF1Label
            // 
            this.DetModeF1Label.AutoSize = true;
            this.DetModeF1Label.Location = new System.Drawing.Point(10, 275);
            this.DetModeF1Label.Name = "DetModeF1Label";
            this.DetModeF1Label.Size = new System.Drawing.Size(61, 13);
            this.DetModeF1Label.TabIndex = 20;
            this.DetModeF1Label.Text = "Detection:";
            // 
            // DetModeF1ComboBox
            // 
            this.DetModeF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DetModeF1ComboBox.FormattingEnabled = true;
            this.DetModeF1ComboBox.Items.AddRange(new object[] {
            "QF (magnitude)",
            "Sequential",
            "TPPI",
            "States",
            "States-TPPI",
            "Echo-Antiecho"});
            this.DetModeF1ComboBox.Location = new System.Drawing.Point(100, 272);
            this.DetModeF1ComboBox.Name = "DetModeF1ComboBox";
            this.DetModeF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.DetModeF1ComboBox.TabIndex = 21;
            // 
            // ReverseF1CheckBox
            // 
            this.ReverseF1CheckBox.AutoSize = true;
            this.ReverseF1CheckBox.Location = new System.Drawing.Point(10, 300);
            this.ReverseF1CheckBox.Name = "ReverseF1CheckBox";
            this.ReverseF1CheckBox.Size = new System.Drawing.Size(61, 17);
            this.ReverseF1CheckBox.TabIndex = 22;
            this.ReverseF1CheckBox.Text = "Reverse";
            this.ReverseF1CheckBox.UseVisualStyleBackColor = true;
            // 
            // FidBiasF1CheckBox
            // 
            this.FidBiasF1CheckBox.AutoSize = true;
            this.FidBiasF1CheckBox.Location = new System.Drawing.Point(10, 326);
            this.FidBiasF1CheckBox.Name = "FidBiasF1CheckBox";
            this.FidBiasF1CheckBox.Size = new System.Drawing.Size(133, 17);
            this.FidBiasF1CheckBox.TabIndex = 23;
            this.FidBiasF1CheckBox.Text = "FID bias correction";
            this.FidBiasF1CheckBox.UseVisualStyleBackColor = true;
            // 
            // LpTypeF1Label
            // 
            this.LpTypeF1Label.AutoSize = true;
            this.LpTypeF1Label.Location = new System.Drawing.Point(262, 15);
            this.LpTypeF1Label.Name = "LpTypeF1Label";
            this.LpTypeF1Label.Size = new System.Drawing.Size(97, 13);
            this.LpTypeF1Label.TabIndex = 24;
            this.LpTypeF1Label.Text = "Lin. prediction:";
            // 
            // LpTypeF1ComboBox
            // 
            this.LpTypeF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LpTypeF1ComboBox.FormattingEnabled = true;
            this.LpTypeF1ComboBox.Items.AddRange(new object[] {
            "LP off",
            "Forward complex",
            "Forward real",
            "Backward complex",
            "Backward real",
            "Zhu-Bax"});
            this.LpTypeF1ComboBox.Location = new System.Drawing.Point(390, 12);
            this.LpTypeF1ComboBox.Name = "LpTypeF1ComboBox";
            this.LpTypeF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.LpTypeF1ComboBox.TabIndex = 25;
            // 
            // LpCoefF1Label
            // 
            this.LpCoefF1Label.AutoSize = true;
            this.LpCoefF1Label.Location = new System.Drawing.Point(262, 41);
            this.LpCoefF1Label.Name = "LpCoefF1Label";
            this.LpCoefF1Label.Size = new System.Drawing.Size(97, 13);
            this.LpCoefF1Label.TabIndex = 26;
            this.LpCoefF1Label.Text = "LP coefficients:";
            // 
            // LpCoefF1TextBox
            // 
            this.LpCoefF1TextBox.Location = new System.Drawing.Point(390, 38);
            this.LpCoefF1TextBox.Name = "LpCoefF1TextBox";
            this.LpCoefF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCoefF1TextBox.TabIndex = 27;
            // 
            // LpCutoffF1Label
            // 
            this.LpCutoffF1Label.AutoSize = true;
            this.LpCutoffF1Label.Location = new System.Drawing.Point(262, 67);
            this.LpCutoffF1Label.Name = "LpCutoffF1Label";
            this.LpCutoffF1Label.Size = new System.Drawing.Size(61, 13);
            this.LpCutoffF1Label.TabIndex = 28;
            this.LpCutoffF1Label.Text = "LP cutoff:";
            // 
            // LpCutoffF1TextBox
            // 
            this.LpCutoffF1TextBox.Location = new System.Drawing.Point(390, 64);
            this.LpCutoffF1TextBox.Name = "LpCutoffF1TextBox";
            this.LpCutoffF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCutoffF1TextBox.TabIndex = 29;
            // 
            // LpInputF1Label
            // 
            this.LpInputF1Label.AutoSize = true;
            this.LpInputF1Label.Location = new System.Drawing.Point(262, 93);
            this.LpInputF1Label.Name = "LpInputF1Label";
            this.LpInputF1Label.Size = new System.Drawing.Size(97, 13);
            this.LpInputF1Label.TabIndex = 30;
            this.LpInputF1Label.Text = "LP input points:";
            // 
            // LpInputF1TextBox
            // 
            this.LpInputF1TextBox.Location = new System.Drawing.Point(390, 90);
            this.LpInputF1TextBox.Name = "LpInputF1TextBox";
            this.LpInputF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpInputF1TextBox.TabIndex = 31;
            // 
            // LpPredF1Label
            // 
            this.LpPredF1Label.AutoSize = true;
            this.LpPredF1Label.Location = new System.Drawing.Point(262, 119);
            this.LpPredF1Label.Name = "LpPredF1Label";
            this.LpPredF1Label.Size = new System.Drawing.Size(121, 13);
            this.LpPredF1Label.TabIndex = 32;
            this.LpPredF1Label.Text = "LP predicted points:";
            // 
            // LpPredF1TextBox
            // 
            this.LpPredF1TextBox.Location = new System.Drawing.Point(390, 116);
            this.LpPredF1TextBox.Name = "LpPredF1TextBox";
            this.LpPredF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpPredF1TextBox.TabIndex = 33;
            // 
            // AbsFilterF1Label
            // 
            this.AbsFilterF1Label.AutoSize = true;
            this.AbsFilterF1Label.Location = new System.Drawing.Point(262, 145);
            this.AbsFilterF1Label.Name = "AbsFilterF1Label";
            this.AbsFilterF1Label.Size = new System.Drawing.Size(67, 13);
            this.AbsFilterF1Label.TabIndex = 34;
            this.AbsFilterF1Label.Text = "ABS filter:";
            // 
            // AbsFilterF1TextBox
            // 
            this.AbsFilterF1TextBox.Location = new System.Drawing.Point(390, 142);
            this.AbsFilterF1TextBox.Name = "AbsFilterF1TextBox";
            this.AbsFilterF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsFilterF1TextBox.TabIndex = 35;
            // 
            // AbsThresholdF1Label
            // 
            this.AbsThresholdF1Label.AutoSize = true;
            this.AbsThresholdF1Label.Location = new System.Drawing.Point(262, 171);
            this.AbsThresholdF1Label.Name = "AbsThresholdF1Label";
            this.AbsThresholdF1Label.Size = new System.Drawing.Size(85, 13);
            this.AbsThresholdF1Label.TabIndex = 36;
            this.AbsThresholdF1Label.Text = "ABS threshold:";
            // 
            // AbsThresholdF1TextBox
            // 
            this.AbsThresholdF1TextBox.Location = new System.Drawing.Point(390, 168);
            this.AbsThresholdF1TextBox.Name = "AbsThresholdF1TextBox";
            this.AbsThresholdF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsThresholdF1TextBox.TabIndex = 37;
            // 
            // AbsLambdaF1Label
            // 
            this.AbsLambdaF1Label.AutoSize = true;
            this.AbsLambdaF1Label.Location = new System.Drawing.Point(262, 197);
            this.AbsLambdaF1Label.Name = "AbsLambdaF1Label";
            this.AbsLambdaF1Label.Size = new System.Drawing.Size(67, 13);
            this.AbsLambdaF1Label.TabIndex = 38;
            this.AbsLambdaF1Label.Text = "ABS lambda:";
            // 
            // AbsLambdaF1TextBox
            // 
            this.AbsLambdaF1TextBox.Location = new System.Drawing.Point(390, 194);
            this.AbsLambdaF1TextBox.Name = "AbsLambdaF1TextBox";
            this.AbsLambdaF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsLambdaF1TextBox.TabIndex = 39;
            // 
            // RefFreqF1Label
            // 
            this.RefFreqF1Label.AutoSize = true;
            this.RefFreqF1Label.Location = new System.Drawing.Point(262, 223);
            this.RefFreqF1Label.Name = "RefFreqF1Label";
            this.RefFreqF1Label.Size = new System.Drawing.Size(103, 13);
            this.RefFreqF1Label.TabIndex = 40;
            this.RefFreqF1Label.Text = "Ref. freq. (MHz):";
            // 
            // RefFreqF1TextBox
            // 
            this.RefFreqF1TextBox.Location = new System.Drawing.Point(390, 220);
            this.RefFreqF1TextBox.Name = "RefFreqF1TextBox";
            this.RefFreqF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.RefFreqF1TextBox.TabIndex = 41;
            // 
            // SwF1Label
            // 
            this.SwF1Label.AutoSize = true;
            this.SwF1Label.Location = new System.Drawing.Point(262, 249);
            this.SwF1Label.Name = "SwF1Label";
            this.SwF1Label.Size = new System.Drawing.Size(49, 13);
            this.SwF1Label.TabIndex = 42;
            this.SwF1Label.Text = "SW (Hz):";
            // 
            // SwF1TextBox
            // 
            this.SwF1TextBox.Location = new System.Drawing.Point(390, 246);
            this.SwF1TextBox.Name = "SwF1TextBox";
            this.SwF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.SwF1TextBox.TabIndex = 43;
            // 
            // LoopGainF1Label
            // 
            this.LoopGainF1Label.AutoSize = true;
            this.LoopGainF1Label.Location = new System.Drawing.Point(262, 275);
            this.LoopGainF1Label.Name = "LoopGainF1Label";
            this.LoopGainF1Label.Size = new System.Drawing.Size(79, 13);
            this.LoopGainF1Label.TabIndex = 44;
            this.LoopGainF1Label.Text = "HW loop gain:";
            // 
            // LoopGainF1TextBox
            // 
            this.LoopGainF1TextBox.Location = new System.Drawing.Point(390, 272);
            this.LoopGainF1TextBox.Name = "LoopGainF1TextBox";
            this.LoopGainF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.LoopGainF1TextBox.TabIndex = 45;
            // 
            // ThresholdF1Label
            // 
            this.ThresholdF1Label.AutoSize = true;
            this.ThresholdF1Label.Location = new System.Drawing.Point(262, 301);
            this.ThresholdF1Label.Name = "ThresholdF1Label";
            this.ThresholdF1Label.Size = new System.Drawing.Size(79, 13);
            this.ThresholdF1Label.TabIndex = 46;
            this.ThresholdF1Label.Text = "HW threshold:";
            // 
            // ThresholdF1TextBox
            // 
            this.ThresholdF1TextBox.Location = new System.Drawing.Point(390, 298);
            this.ThresholdF1TextBox.Name = "ThresholdF1TextBox";
            this.ThresholdF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.ThresholdF1TextBox.TabIndex = 47;
            // 
            // MaskPointsF1Label
            // 
            this.MaskPointsF1Label.AutoSize = true;
            this.MaskPointsF1Label.Location = new System.Drawing.Point(262, 327);
            this.MaskPointsF1Label.Name = "MaskPointsF1Label";
            this.MaskPointsF1Label.Size = new System.Drawing.Size(91, 13);
            this.MaskPointsF1Label.TabIndex = 48;
            this.MaskPointsF1Label.Text = "HW mask points:";
            // 
            // MaskPointsF1TextBox
            // 
            this.MaskPointsF1TextBox.Location = new System.Drawing.Point(390, 324);
            this.MaskPointsF1TextBox.Name = "MaskPointsF1TextBox";
            this.MaskPointsF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.MaskPointsF1TextBox.TabIndex = 49;
            // 
            // RecWidthF1Label
            // 
            this.RecWidthF1Label.AutoSize = true;
            this.RecWidthF1Label.Location = new System.Drawing.Point(262, 353);
            this.RecWidthF1Label.Name = "RecWidthF1Label";
            this.RecWidthF1Label.Size = new System.Drawing.Size(115, 13);
            this.RecWidthF1Label.TabIndex = 50;
            this.RecWidthF1Label.Text = "HW rec. width (Hz):";
            // 
            // RecWidthF1TextBox
            // 
            this.RecWidthF1TextBox.Location = new System.Drawing.Point(390, 350);
            this.RecWidthF1TextBox.Name = "RecWidthF1TextBox";
            this.RecWidthF1TextBox.Size = new System.Drawing.Size(130, 20);
            this.RecWidthF1TextBox.TabIndex = 51;
            // 
            // HwShapeF1Label
            // 
            this.HwShapeF1Label.AutoSize = true;
            this.HwShapeF1Label.Location = new System.Drawing.Point(262, 379);
            this.HwShapeF1Label.Name = "HwShapeF1Label";
            this.HwShapeF1Label.Size = new System.Drawing.Size(85, 13);
            this.HwShapeF1Label.TabIndex = 52;
            this.HwShapeF1Label.Text = "HW line shape:";
            // 
            // HwShapeF1ComboBox
            // 
            this.HwShapeF1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HwShapeF1ComboBox.FormattingEnabled = true;
            this.HwShapeF1ComboBox.Items.AddRange(new object[] {
            "Lorentzian",
            "Gaussian"});
            this.HwShapeF1ComboBox.Location = new System.Drawing.Point(390, 376);
            this.HwShapeF1ComboBox.Name = "HwShapeF1ComboBox";
            this.HwShapeF1ComboBox.Size = new System.Drawing.Size(130, 21);
            this.HwShapeF1ComboBox.TabIndex = 53;
            // 
            // F2TabPage
            // 
            this.F2TabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.F2TabPage.Controls.Add(this.HwShapeF2ComboBox);
            this.F2TabPage.Controls.Add(this.HwShapeF2Label);
            this.F2TabPage.Controls.Add(this.RecWidthF2TextBox);
            this.F2TabPage.Controls.Add(this.RecWidthF2Label);
            this.F2TabPage.Controls.Add(this.MaskPointsF2TextBox);
            this.F2TabPage.Controls.Add(this.MaskPointsF2Label);
            this.F2TabPage.Controls.Add(this.ThresholdF2TextBox);
            this.F2TabPage.Controls.Add(this.ThresholdF2Label);
            this.F2TabPage.Controls.Add(this.LoopGainF2TextBox);
            this.F2TabPage.Controls.Add(this.LoopGainF2Label);
            this.F2TabPage.Controls.Add(this.SwF2TextBox);
            this.F2TabPage.Controls.Add(this.SwF2Label);
            this.F2TabPage.Controls.Add(this.RefFreqF2TextBox);
            this.F2TabPage.Controls.Add(this.RefFreqF2Label);
            this.F2TabPage.Controls.Add(this.AbsLambdaF2TextBox);
            this.F2TabPage.Controls.Add(this.AbsLambdaF2Label);
            this.F2TabPage.Controls.Add(this.AbsThresholdF2TextBox);
            this.F2TabPage.Controls.Add(this.AbsThresholdF2Label);
            this.F2TabPage.Controls.Add(this.AbsFilterF2TextBox);
            this.F2TabPage.Controls.Add(this.AbsFilterF2Label);
            this.F2TabPage.Controls.Add(this.LpPredF2TextBox);
            this.F2TabPage.Controls.Add(this.LpPredF2Label);
            this.F2TabPage.Controls.Add(this.LpInputF2TextBox);
            this.F2TabPage.Controls.Add(this.LpInputF2Label);
            this.F2TabPage.Controls.Add(this.LpCutoffF2TextBox);
            this.F2TabPage.Controls.Add(this.LpCutoffF2Label);
            this.F2TabPage.Controls.Add(this.LpCoefF2TextBox);
            this.F2TabPage.Controls.Add(this.LpCoefF2Label);
            this.F2TabPage.Controls.Add(this.LpTypeF2ComboBox);
            this.F2TabPage.Controls.Add(this.LpTypeF2Label);
            this.F2TabPage.Controls.Add(this.FidBiasF2CheckBox);
            this.F2TabPage.Controls.Add(this.ReverseF2CheckBox);
            this.F2TabPage.Controls.Add(this.DetModeF2ComboBox);
            this.F2TabPage.Controls.Add(this.DetModeF2Label);
            this.F2TabPage.Controls.Add(this.FpcorF2TextBox);
            this.F2TabPage.Controls.Add(this.FpcorF2Label);
            this.F2TabPage.Controls.Add(this.Ph1F2TextBox);
            this.F2TabPage.Controls.Add(this.Ph1F2Label);
            this.F2TabPage.Controls.Add(this.Ph0F2TextBox);
            this.F2TabPage.Controls.Add(this.Ph0F2Label);
            this.F2TabPage.Controls.Add(this.PhasingF2ComboBox);
            this.F2TabPage.Controls.Add(this.PhasingF2Label);
            this.F2TabPage.Controls.Add(this.SsbF2TextBox);
            this.F2TabPage.Controls.Add(this.SsbF2Label);
            this.F2TabPage.Controls.Add(this.GbF2TextBox);
            this.F2TabPage.Controls.Add(this.GbF2Label);
            this.F2TabPage.Controls.Add(this.LbF2TextBox);
            this.F2TabPage.Controls.Add(this.LbF2Label);
            this.F2TabPage.Controls.Add(this.WindowF2ComboBox);
            this.F2TabPage.Controls.Add(this.WindowF2Label);
            this.F2TabPage.Controls.Add(this.SfF2TextBox);
            this.F2TabPage.Controls.Add(this.SfF2Label);
            this.F2TabPage.Controls.Add(this.SizeF2ComboBox);
            this.F2TabPage.Controls.Add(this.SizeF2Label);
            this.F2TabPage.Location = new System.Drawing.Point(4, 22);
            this.F2TabPage.Name = "F2TabPage";
            this.F2TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.F2TabPage.Size = new System.Drawing.Size(540, 426);
            this.F2TabPage.TabIndex = 2;
            this.F2TabPage.Text = "F2 (3D)";
            // 
            // SizeF2Label
            // 
            this.SizeF2Label.AutoSize = true;
            this.SizeF2Label.Location = new System.Drawing.Point(10, 15);
            this.SizeF2Label.Name = "SizeF2Label";
            this.SizeF2Label.Size = new System.Drawing.Size(61, 13);
            this.SizeF2Label.TabIndex = 0;
            this.SizeF2Label.Text = "Size (SI):";
            // 
            // SizeF2ComboBox
            // 
            this.SizeF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeF2ComboBox.FormattingEnabled = true;
            this.SizeF2ComboBox.Items.AddRange(new object[] {
            "64",
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072",
            "262144",
            "524288"});
            this.SizeF2ComboBox.Location = new System.Drawing.Point(100, 12);
            this.SizeF2ComboBox.Name = "SizeF2ComboBox";
            this.SizeF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.SizeF2ComboBox.TabIndex = 1;
            // 
            // SfF2Label
            // 
            this.SfF2Label.AutoSize = true;
            this.SfF2Label.Location = new System.Drawing.Point(10, 41);
            this.SfF2Label.Name = "SfF2Label";
            this.SfF2Label.Size = new System.Drawing.Size(55, 13);
            this.SfF2Label.TabIndex = 2;
            this.SfF2Label.Text = "SF (MHz):";
            // 
            // SfF2TextBox
            // 
            this.SfF2TextBox.Location = new System.Drawing.Point(100, 38);
            this.SfF2TextBox.Name = "SfF2TextBox";
            this.SfF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.SfF2TextBox.TabIndex = 3;
            // 
            // WindowF2Label
            // 
            this.WindowF2Label.AutoSize = true;
            this.WindowF2Label.Location = new System.Drawing.Point(10, 67);
            this.WindowF2Label.Name = "WindowF2Label";
            this.WindowF2Label.Size = new System.Drawing.Size(43, 13);
            this.WindowF2Label.TabIndex = 4;
            this.WindowF2Label.Text = "Window:";
            // 
            // WindowF2ComboBox
            // 
            this.WindowF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WindowF2ComboBox.FormattingEnabled = true;
            this.WindowF2ComboBox.Items.AddRange(new object[] {
            "None",
            "EM",
            "GM",
            "Sine",
            "QSine",
            "TRAF",
            "TRAFS",
            "Gaussian"});
            this.WindowF2ComboBox.Location = new System.Drawing.Point(100, 64);
            this.WindowF2ComboBox.Name = "WindowF2ComboBox";
            this.WindowF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.WindowF2ComboBox.TabIndex = 5;
            // 
            // LbF2Label
            // 
            this.LbF2Label.AutoSize = true;
            this.LbF2Label.Location = new System.Drawing.Point(10, 93);
            this.LbF2Label.Name = "LbF2Label";
            this.LbF2Label.Size = new System.Drawing.Size(49, 13);
            this.LbF2Label.TabIndex = 6;
            this.LbF2Label.Text = "LB (Hz):";
            // 
            // LbF2TextBox
            // 
            this.LbF2TextBox.Location = new System.Drawing.Point(100, 90);
            this.LbF2TextBox.Name = "LbF2TextBox";
            this.LbF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LbF2TextBox.TabIndex = 7;
            // 
            // GbF2Label
            // 
            this.GbF2Label.AutoSize = true;
            this.GbF2Label.Location = new System.Drawing.Point(10, 119);
            this.GbF2Label.Name = "GbF2Label";
            this.GbF2Label.Size = new System.Drawing.Size(19, 13);
            this.GbF2Label.TabIndex = 8;
            this.GbF2Label.Text = "GB:";
            // 
            // GbF2TextBox
            // 
            this.GbF2TextBox.Location = new System.Drawing.Point(100, 116);
            this.GbF2TextBox.Name = "GbF2TextBox";
            this.GbF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.GbF2TextBox.TabIndex = 9;
            // 
            // SsbF2Label
            // 
            this.SsbF2Label.AutoSize = true;
            this.SsbF2Label.Location = new System.Drawing.Point(10, 145);
            this.SsbF2Label.Name = "SsbF2Label";
            this.SsbF2Label.Size = new System.Drawing.Size(25, 13);
            this.SsbF2Label.TabIndex = 10;
            this.SsbF2Label.Text = "SSB:";
            // 
            // SsbF2TextBox
            // 
            this.SsbF2TextBox.Location = new System.Drawing.Point(100, 142);
            this.SsbF2TextBox.Name = "SsbF2TextBox";
            this.SsbF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.SsbF2TextBox.TabIndex = 11;
            // 
            // PhasingF2Label
            // 
            this.PhasingF2Label.AutoSize = true;
            this.PhasingF2Label.Location = new System.Drawing.Point(10, 171);
            this.PhasingF2Label.Name = "PhasingF2Label";
            this.PhasingF2Label.Size = new System.Drawing.Size(49, 13);
            this.PhasingF2Label.TabIndex = 12;
            this.PhasingF2Label.Text = "Phasing:";
            // 
            // PhasingF2ComboBox
            // 
            this.PhasingF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhasingF2ComboBox.FormattingEnabled = true;
            this.PhasingF2ComboBox.Items.AddRange(new object[] {
            "None",
            "Constants",
            "Magnitude",
            "Power",
            "Auto"});
            this.PhasingF2ComboBox.Location = new System.Drawing.Point(100, 168);
            this.PhasingF2ComboBox.Name = "PhasingF2ComboBox";
            this.PhasingF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.PhasingF2ComboBox.TabIndex = 13;
            // 
            // Ph0F2Label
            // 
            this.Ph0F2Label.AutoSize = true;
            this.Ph0F2Label.Location = new System.Drawing.Point(10, 197);
            this.Ph0F2Label.Name = "Ph0F2Label";
            this.Ph0F2Label.Size = new System.Drawing.Size(61, 13);
            this.Ph0F2Label.TabIndex = 14;
            this.Ph0F2Label.Text = "PH0 (deg):";
            // 
            // Ph0F2TextBox
            // 
            this.Ph0F2TextBox.Location = new System.Drawing.Point(100, 194);
            this.Ph0F2TextBox.Name = "Ph0F2TextBox";
            this.Ph0F2TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph0F2TextBox.TabIndex = 15;
            // 
            // Ph1F2Label
            // 
            this.Ph1F2Label.AutoSize = true;
            this.Ph1F2Label.Location = new System.Drawing.Point(10, 223);
            this.Ph1F2Label.Name = "Ph1F2Label";
            this.Ph1F2Label.Size = new System.Drawing.Size(61, 13);
            this.Ph1F2Label.TabIndex = 16;
            this.Ph1F2Label.Text = "PH1 (deg):";
            // 
            // Ph1F2TextBox
            // 
            this.Ph1F2TextBox.Location = new System.Drawing.Point(100, 220);
            this.Ph1F2TextBox.Name = "Ph1F2TextBox";
            this.Ph1F2TextBox.Size = new System.Drawing.Size(130, 20);
            this.Ph1F2TextBox.TabIndex = 17;
            // 
            // FpcorF2Label
            // 
            this.FpcorF2Label.AutoSize = true;
            this.FpcorF2Label.Location = new System.Drawing.Point(10, 249);
            this.FpcorF2Label.Name = "FpcorF2Label";
            this.FpcorF2Label.Size = new System.Drawing.Size(73, 13);
            this.FpcorF2Label.TabIndex = 18;
            this.FpcorF2Label.Text = "First point:";
            // 
            // FpcorF2TextBox
            // 
            this.FpcorF2TextBox.Location = new System.Drawing.Point(100, 246);
            this.FpcorF2TextBox.Name = "FpcorF2TextBox";
            this.FpcorF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.FpcorF2TextBox.TabIndex = 19;
            // 
            // DetModeF2Label
            // 
            this.DetModeF2Label.AutoSize = true;
            this.DetModeF2Label.Location = new System.Drawing.Point(10, 275);
            this.DetModeF2Label.Name = "DetModeF2Label";
            this.DetModeF2Label.Size = new System.Drawing.Size(61, 13);
            this.DetModeF2Label.TabIndex = 20;
            this.DetModeF2Label.Text = "Detection:";
            // 
            // DetModeF2ComboBox
            // 
            this.DetModeF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DetModeF2ComboBox.FormattingEnabled = true;
            this.DetModeF2ComboBox.Items.AddRange(new object[] {
            "QF (magnitude)",
            "Sequential",
            "TPPI",
            "States",
            "States-TPPI",
            "Echo-Antiecho"});
            this.DetModeF2ComboBox.Location = new System.Drawing.Point(100, 272);
            this.DetModeF2ComboBox.Name = "DetModeF2ComboBox";
            this.DetModeF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.DetModeF2ComboBox.TabIndex = 21;
            // 
            // ReverseF2CheckBox
            // 
            this.ReverseF2CheckBox.AutoSize = true;
            this.ReverseF2CheckBox.Location = new System.Drawing.Point(10, 300);
            this.ReverseF2CheckBox.Name = "ReverseF2CheckBox";
            this.ReverseF2CheckBox.Size = new System.Drawing.Size(61, 17);
            this.ReverseF2CheckBox.TabIndex = 22;
            this.ReverseF2CheckBox.Text = "Reverse";
            this.ReverseF2CheckBox.UseVisualStyleBackColor = true;
            // 
            // FidBiasF2CheckBox
            // 
            this.FidBiasF2CheckBox.AutoSize = true;
            this.FidBiasF2CheckBox.Location = new System.Drawing.Point(10, 326);
            this.FidBiasF2CheckBox.Name = "FidBiasF2CheckBox";
            this.FidBiasF2CheckBox.Size = new System.Drawing.Size(133, 17);
            this.FidBiasF2CheckBox.TabIndex = 23;
            this.FidBiasF2CheckBox.Text = "FID bias correction";
            this.FidBiasF2CheckBox.UseVisualStyleBackColor = true;
            // 
            // LpTypeF2Label
            // 
            this.LpTypeF2Label.AutoSize = true;
            this.LpTypeF2Label.Location = new System.Drawing.Point(262, 15);
            this.LpTypeF2Label.Name = "LpTypeF2Label";
            this.LpTypeF2Label.Size = new System.Drawing.Size(97, 13);
            this.LpTypeF2Label.TabIndex = 24;
            this.LpTypeF2Label.Text = "Lin. prediction:";
            // 
            // LpTypeF2ComboBox
            // 
            this.LpTypeF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LpTypeF2ComboBox.FormattingEnabled = true;
            this.LpTypeF2ComboBox.Items.AddRange(new object[] {
            "LP off",
            "Forward complex",
            "Forward real",
            "Backward complex",
            "Backward real",
            "Zhu-Bax"});
            this.LpTypeF2ComboBox.Location = new System.Drawing.Point(390, 12);
            this.LpTypeF2ComboBox.Name = "LpTypeF2ComboBox";
            this.LpTypeF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.LpTypeF2ComboBox.TabIndex = 25;
            // 
            // LpCoefF2Label
            // 
            this.LpCoefF2Label.AutoSize = true;
            this.LpCoefF2Label.Location = new System.Drawing.Point(262, 41);
            this.LpCoefF2Label.Name = "LpCoefF2Label";
            this.LpCoefF2Label.Size = new System.Drawing.Size(97, 13);
            this.LpCoefF2Label.TabIndex = 26;
            this.LpCoefF2Label.Text = "LP coefficients:";
            // 
            // LpCoefF2TextBox
            // 
            this.LpCoefF2TextBox.Location = new System.Drawing.Point(390, 38);
            this.LpCoefF2TextBox.Name = "LpCoefF2TextBox";
            this.LpCoefF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCoefF2TextBox.TabIndex = 27;
            // 
            // LpCutoffF2Label
            // 
            this.LpCutoffF2Label.AutoSize = true;
            this.LpCutoffF2Label.Location = new System.Drawing.Point(262, 67);
            this.LpCutoffF2Label.Name = "LpCutoffF2Label";
            this.LpCutoffF2Label.Size = new System.Drawing.Size(61, 13);
            this.LpCutoffF2Label.TabIndex = 28;
            this.LpCutoffF2Label.Text = "LP cutoff:";
            // 
            // LpCutoffF2TextBox
            // 
            this.LpCutoffF2TextBox.Location = new System.Drawing.Point(390, 64);
            this.LpCutoffF2TextBox.Name = "LpCutoffF2TextBox";
            this.LpCutoffF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpCutoffF2TextBox.TabIndex = 29;
            // 
            // LpInputF2Label
            // 
            this.LpInputF2Label.AutoSize = true;
            this.LpInputF2Label.Location = new System.Drawing.Point(262, 93);
            this.LpInputF2Label.Name = "LpInputF2Label";
            this.LpInputF2Label.Size = new System.Drawing.Size(97, 13);
            this.LpInputF2Label.TabIndex = 30;
            this.LpInputF2Label.Text = "LP input points:";
            // 
            // LpInputF2TextBox
            // 
            this.LpInputF2TextBox.Location = new System.Drawing.Point(390, 90);
            this.LpInputF2TextBox.Name = "LpInputF2TextBox";
            this.LpInputF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpInputF2TextBox.TabIndex = 31;
            // 
            // LpPredF2Label
            // 
            this.LpPredF2Label.AutoSize = true;
            this.LpPredF2Label.Location = new System.Drawing.Point(262, 119);
            this.LpPredF2Label.Name = "LpPredF2Label";
            this.LpPredF2Label.Size = new System.Drawing.Size(121, 13);
            this.LpPredF2Label.TabIndex = 32;
            this.LpPredF2Label.Text = "LP predicted points:";
            // 
            // LpPredF2TextBox
            // 
            this.LpPredF2TextBox.Location = new System.Drawing.Point(390, 116);
            this.LpPredF2TextBox.Name = "LpPredF2TextBox";
            this.LpPredF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LpPredF2TextBox.TabIndex = 33;
            // 
            // AbsFilterF2Label
            // 
            this.AbsFilterF2Label.AutoSize = true;
            this.AbsFilterF2Label.Location = new System.Drawing.Point(262, 145);
            this.AbsFilterF2Label.Name = "AbsFilterF2Label";
            this.AbsFilterF2Label.Size = new System.Drawing.Size(67, 13);
            this.AbsFilterF2Label.TabIndex = 34;
            this.AbsFilterF2Label.Text = "ABS filter:";
            // 
            // AbsFilterF2TextBox
            // 
            this.AbsFilterF2TextBox.Location = new System.Drawing.Point(390, 142);
            this.AbsFilterF2TextBox.Name = "AbsFilterF2TextBox";
            this.AbsFilterF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsFilterF2TextBox.TabIndex = 35;
            // 
            // AbsThresholdF2Label
            // 
            this.AbsThresholdF2Label.AutoSize = true;
            this.AbsThresholdF2Label.Location = new System.Drawing.Point(262, 171);
            this.AbsThresholdF2Label.Name = "AbsThresholdF2Label";
            this.AbsThresholdF2Label.Size = new System.Drawing.Size(85, 13);
            this.AbsThresholdF2Label.TabIndex = 36;
            this.AbsThresholdF2Label.Text = "ABS threshold:";
            // 
            // AbsThresholdF2TextBox
            // 
            this.AbsThresholdF2TextBox.Location = new System.Drawing.Point(390, 168);
            this.AbsThresholdF2TextBox.Name = "AbsThresholdF2TextBox";
            this.AbsThresholdF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsThresholdF2TextBox.TabIndex = 37;
            // 
            // AbsLambdaF2Label
            // 
            this.AbsLambdaF2Label.AutoSize = true;
            this.AbsLambdaF2Label.Location = new System.Drawing.Point(262, 197);
            this.AbsLambdaF2Label.Name = "AbsLambdaF2Label";
            this.AbsLambdaF2Label.Size = new System.Drawing.Size(67, 13);
            this.AbsLambdaF2Label.TabIndex = 38;
            this.AbsLambdaF2Label.Text = "ABS lambda:";
            // 
            // AbsLambdaF2TextBox
            // 
            this.AbsLambdaF2TextBox.Location = new System.Drawing.Point(390, 194);
            this.AbsLambdaF2TextBox.Name = "AbsLambdaF2TextBox";
            this.AbsLambdaF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsLambdaF2TextBox.TabIndex = 39;
            // 
            // RefFreqF2Label
            // 
            this.RefFreqF2Label.AutoSize = true;
            this.RefFreqF2Label.Location = new System.Drawing.Point(262, 223);
            this.RefFreqF2Label.Name = "RefFreqF2Label";
            this.RefFreqF2Label.Size = new System.Drawing.Size(103, 13);
            this.RefFreqF2Label.TabIndex = 40;
            this.RefFreqF2Label.Text = "Ref. freq. (MHz):";
            // 
            // RefFreqF2TextBox
            // 
            this.RefFreqF2TextBox.Location = new System.Drawing.Point(390, 220);
            this.RefFreqF2TextBox.Name = "RefFreqF2TextBox";
            this.RefFreqF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.RefFreqF2TextBox.TabIndex = 41;
            // 
            // SwF2Label
            // 
            this.SwF2Label.AutoSize = true;
            this.SwF2Label.Location = new System.Drawing.Point(262, 249);
            this.SwF2Label.Name = "SwF2Label";
            this.SwF2Label.Size = new System.Drawing.Size(49, 13);
            this.SwF2Label.TabIndex = 42;
            this.SwF2Label.Text = "SW (Hz):";
            // 
            // SwF2TextBox
            // 
            this.SwF2TextBox.Location = new System.Drawing.Point(390, 246);
            this.SwF2TextBox.Name = "SwF2TextBox";
            this.SwF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.SwF2TextBox.TabIndex = 43;
            // 
            // LoopGainF2Label
            // 
            this.LoopGainF2Label.AutoSize = true;
            this.LoopGainF2Label.Location = new System.Drawing.Point(262, 275);
            this.LoopGainF2Label.Name = "LoopGainF2Label";
            this.LoopGainF2Label.Size = new System.Drawing.Size(79, 13);
            this.LoopGainF2Label.TabIndex = 44;
            this.LoopGainF2Label.Text = "HW loop gain:";
            // 
            // LoopGainF2TextBox
            // 
            this.LoopGainF2TextBox.Location = new System.Drawing.Point(390, 272);
            this.LoopGainF2TextBox.Name = "LoopGainF2TextBox";
            this.LoopGainF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.LoopGainF2TextBox.TabIndex = 45;
            // 
            // ThresholdF2Label
            // 
            this.ThresholdF2Label.AutoSize = true;
            this.ThresholdF2Label.Location = new System.Drawing.Point(262, 301);
            this.ThresholdF2Label.Name = "ThresholdF2Label";
            this.ThresholdF2Label.Size = new System.Drawing.Size(79, 13);
            this.ThresholdF2Label.TabIndex = 46;
            this.ThresholdF2Label.Text = "HW threshold:";
            // 
            // ThresholdF2TextBox
            // 
            this.ThresholdF2TextBox.Location = new System.Drawing.Point(390, 298);
            this.ThresholdF2TextBox.Name = "ThresholdF2TextBox";
            this.ThresholdF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.ThresholdF2TextBox.TabIndex = 47;
            // 
            // MaskPointsF2Label
            // 
            this.MaskPointsF2Label.AutoSize = true;
            this.MaskPointsF2Label.Location = new System.Drawing.Point(262, 327);
            this.MaskPointsF2Label.Name = "MaskPointsF2Label";
            this.MaskPointsF2Label.Size = new System.Drawing.Size(91, 13);
            this.MaskPointsF2Label.TabIndex = 48;
            this.MaskPointsF2Label.Text = "HW mask points:";
            // 
            // MaskPointsF2TextBox
            // 
            this.MaskPointsF2TextBox.Location = new System.Drawing.Point(390, 324);
            this.MaskPointsF2TextBox.Name = "MaskPointsF2TextBox";
            this.MaskPointsF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.MaskPointsF2TextBox.TabIndex = 49;
            // 
            // RecWidthF2Label
            // 
            this.RecWidthF2Label.AutoSize = true;
            this.RecWidthF2Label.Location = new System.Drawing.Point(262, 353);
            this.RecWidthF2Label.Name = "RecWidthF2Label";
            this.RecWidthF2Label.Size = new System.Drawing.Size(115, 13);
            this.RecWidthF2Label.TabIndex = 50;
            this.RecWidthF2Label.Text = "HW rec. width (Hz):";
            // 
            // RecWidthF2TextBox
            // 
            this.RecWidthF2TextBox.Location = new System.Drawing.Point(390, 350);
            this.RecWidthF2TextBox.Name = "RecWidthF2TextBox";
            this.RecWidthF2TextBox.Size = new System.Drawing.Size(130, 20);
            this.RecWidthF2TextBox.TabIndex = 51;
            // 
            // HwShapeF2Label
            // 
            this.HwShapeF2Label.AutoSize = true;
            this.HwShapeF2Label.Location = new System.Drawing.Point(262, 379);
            this.HwShapeF2Label.Name = "HwShapeF2Label";
            this.HwShapeF2Label.Size = new System.Drawing.Size(85, 13);
            this.HwShapeF2Label.TabIndex = 52;
            this.HwShapeF2Label.Text = "HW line shape:";
            // 
            // HwShapeF2ComboBox
            // 
            this.HwShapeF2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HwShapeF2ComboBox.FormattingEnabled = true;
            this.HwShapeF2ComboBox.Items.AddRange(new object[] {
            "Lorentzian",
            "Gaussian"});
            this.HwShapeF2ComboBox.Location = new System.Drawing.Point(390, 376);
            this.HwShapeF2ComboBox.Name = "HwShapeF2ComboBox";
            this.HwShapeF2ComboBox.Size = new System.Drawing.Size(130, 21);
            this.HwShapeF2ComboBox.TabIndex = 53;
            // 
            // GeneralTabPage
            // 
            this.GeneralTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.GeneralTabPage.Controls.Add(this.PeakPickPcTextBox);
            this.GeneralTabPage.Controls.Add(this.PeakPickPcLabel);
            this.GeneralTabPage.Controls.Add(this.PeakPickMiTextBox);
            this.GeneralTabPage.Controls.Add(this.PeakPickMiLabel);
            this.GeneralTabPage.Controls.Add(this.AbsPolyTextBox);
            this.GeneralTabPage.Controls.Add(this.AbsPolyLabel);
            this.GeneralTabPage.Controls.Add(this.FilterPointsTextBox);
            this.GeneralTabPage.Controls.Add(this.FilterPointsLabel);
            this.GeneralTabPage.Controls.Add(this.FilterTypeComboBox);
            this.GeneralTabPage.Controls.Add(this.FilterTypeLabel);
            this.GeneralTabPage.Controls.Add(this.AqseqComboBox);
            this.GeneralTabPage.Controls.Add(this.AqseqLabel);
            this.GeneralTabPage.Controls.Add(this.ClsTextBox);
            this.GeneralTabPage.Controls.Add(this.ClsLabel);
            this.GeneralTabPage.Controls.Add(this.LeftShiftTextBox);
            this.GeneralTabPage.Controls.Add(this.LeftShiftLabel);
            this.GeneralTabPage.Controls.Add(this.GroupDelayTextBox);
            this.GeneralTabPage.Controls.Add(this.GroupDelayLabel);
            this.GeneralTabPage.Controls.Add(this.VsfTextBox);
            this.GeneralTabPage.Controls.Add(this.VsfLabel);
            this.GeneralTabPage.Controls.Add(this.Sfo3TextBox);
            this.GeneralTabPage.Controls.Add(this.Sfo3Label);
            this.GeneralTabPage.Controls.Add(this.Sfo2TextBox);
            this.GeneralTabPage.Controls.Add(this.Sfo2Label);
            this.GeneralTabPage.Controls.Add(this.Sfo1TextBox);
            this.GeneralTabPage.Controls.Add(this.Sfo1Label);
            this.GeneralTabPage.Location = new System.Drawing.Point(4, 22);
            this.GeneralTabPage.Name = "GeneralTabPage";
            this.GeneralTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GeneralTabPage.Size = new System.Drawing.Size(540, 426);
            this.GeneralTabPage.TabIndex = 3;
            this.GeneralTabPage.Text = "General";
            // 
            // Sfo1Label
            // 
            this.Sfo1Label.AutoSize = true;
            this.Sfo1Label.Location = new System.Drawing.Point(10, 15);
            this.Sfo1Label.Name = "Sfo1Label";
            this.Sfo1Label.Size = new System.Drawing.Size(67, 13);
            this.Sfo1Label.TabIndex = 0;
            this.Sfo1Label.Text = "SFO1 (MHz):";
            // 
            // Sfo1TextBox
            // 
            this.Sfo1TextBox.Location = new System.Drawing.Point(120, 12);
            this.Sfo1TextBox.Name = "Sfo1TextBox";
            this.Sfo1TextBox.ReadOnly = true;
            this.Sfo1TextBox.Size = new System.Drawing.Size(110, 20);
            this.Sfo1TextBox.TabIndex = 1;
            // 
            // Sfo2Label
            // 
            this.Sfo2Label.AutoSize = true;
            this.Sfo2Label.Location = new System.Drawing.Point(10, 41);
            this.Sfo2Label.Name = "Sfo2Label";
            this.Sfo2Label.Size = new System.Drawing.Size(67, 13);
            this.Sfo2Label.TabIndex = 2;
            this.Sfo2Label.Text = "SFO2 (MHz):";
            // 
            // Sfo2TextBox
            // 
            this.Sfo2TextBox.Location = new System.Drawing.Point(120, 38);
            this.Sfo2TextBox.Name = "Sfo2TextBox";
            this.Sfo2TextBox.ReadOnly = true;
            this.Sfo2TextBox.Size = new System.Drawing.Size(110, 20);
            this.Sfo2TextBox.TabIndex = 3;
            // 
            // Sfo3Label
            // 
            this.Sfo3Label.AutoSize = true;
            this.Sfo3Label.Location = new System.Drawing.Point(10, 67);
            this.Sfo3Label.Name = "Sfo3Label";
            this.Sfo3Label.Size = new System.Drawing.Size(67, 13);
            this.Sfo3Label.TabIndex = 4;
            this.Sfo3Label.Text = "SFO3 (MHz):";
            // 
            // Sfo3TextBox
            // 
            this.Sfo3TextBox.Location = new System.Drawing.Point(120, 64);
            this.Sfo3TextBox.Name = "Sfo3TextBox";
            this.Sfo3TextBox.ReadOnly = true;
            this.Sfo3TextBox.Size = new System.Drawing.Size(110, 20);
            this.Sfo3TextBox.TabIndex = 5;
            // 
            // VsfLabel
            // 
            this.VsfLabel.AutoSize = true;
            this.VsfLabel.Location = new System.Drawing.Point(10, 93);
            this.VsfLabel.Name = "VsfLabel";
            this.VsfLabel.Size = new System.Drawing.Size(91, 13);
            this.VsfLabel.TabIndex = 6;
            this.VsfLabel.Text = "New SFO1 (MHz):";
            // 
            // VsfTextBox
            // 
            this.VsfTextBox.Location = new System.Drawing.Point(120, 90);
            this.VsfTextBox.Name = "VsfTextBox";
            this.VsfTextBox.Size = new System.Drawing.Size(110, 20);
            this.VsfTextBox.TabIndex = 7;
            // 
            // GroupDelayLabel
            // 
            this.GroupDelayLabel.AutoSize = true;
            this.GroupDelayLabel.Location = new System.Drawing.Point(10, 119);
            this.GroupDelayLabel.Name = "GroupDelayLabel";
            this.GroupDelayLabel.Size = new System.Drawing.Size(73, 13);
            this.GroupDelayLabel.TabIndex = 8;
            this.GroupDelayLabel.Text = "Group delay:";
            // 
            // GroupDelayTextBox
            // 
            this.GroupDelayTextBox.Location = new System.Drawing.Point(120, 116);
            this.GroupDelayTextBox.Name = "GroupDelayTextBox";
            this.GroupDelayTextBox.Size = new System.Drawing.Size(110, 20);
            this.GroupDelayTextBox.TabIndex = 9;
            // 
            // LeftShiftLabel
            // 
            this.LeftShiftLabel.AutoSize = true;
            this.LeftShiftLabel.Location = new System.Drawing.Point(10, 145);
            this.LeftShiftLabel.Name = "LeftShiftLabel";
            this.LeftShiftLabel.Size = new System.Drawing.Size(103, 13);
            this.LeftShiftLabel.TabIndex = 10;
            this.LeftShiftLabel.Text = "Left shift (pts):";
            // 
            // LeftShiftTextBox
            // 
            this.LeftShiftTextBox.Location = new System.Drawing.Point(120, 142);
            this.LeftShiftTextBox.Name = "LeftShiftTextBox";
            this.LeftShiftTextBox.Size = new System.Drawing.Size(110, 20);
            this.LeftShiftTextBox.TabIndex = 11;
            // 
            // ClsLabel
            // 
            this.ClsLabel.AutoSize = true;
            this.ClsLabel.Location = new System.Drawing.Point(10, 171);
            this.ClsLabel.Name = "ClsLabel";
            this.ClsLabel.Size = new System.Drawing.Size(127, 13);
            this.ClsLabel.TabIndex = 12;
            this.ClsLabel.Text = "Circular shift (pts):";
            // 
            // ClsTextBox
            // 
            this.ClsTextBox.Location = new System.Drawing.Point(120, 168);
            this.ClsTextBox.Name = "ClsTextBox";
            this.ClsTextBox.Size = new System.Drawing.Size(110, 20);
            this.ClsTextBox.TabIndex = 13;
            // 
            // AqseqLabel
            // 
            this.AqseqLabel.AutoSize = true;
            this.AqseqLabel.Location = new System.Drawing.Point(10, 197);
            this.AqseqLabel.Name = "AqseqLabel";
            this.AqseqLabel.Size = new System.Drawing.Size(85, 13);
            this.AqseqLabel.TabIndex = 14;
            this.AqseqLabel.Text = "3D acq. order:";
            // 
            // AqseqComboBox
            // 
            this.AqseqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AqseqComboBox.FormattingEnabled = true;
            this.AqseqComboBox.Items.AddRange(new object[] {
            "3-2-1",
            "3-1-2"});
            this.AqseqComboBox.Location = new System.Drawing.Point(120, 194);
            this.AqseqComboBox.Name = "AqseqComboBox";
            this.AqseqComboBox.Size = new System.Drawing.Size(110, 21);
            this.AqseqComboBox.TabIndex = 15;
            // 
            // FilterTypeLabel
            // 
            this.FilterTypeLabel.AutoSize = true;
            this.FilterTypeLabel.Location = new System.Drawing.Point(262, 15);
            this.FilterTypeLabel.Name = "FilterTypeLabel";
            this.FilterTypeLabel.Size = new System.Drawing.Size(67, 13);
            this.FilterTypeLabel.TabIndex = 16;
            this.FilterTypeLabel.Text = "FID filter:";
            // 
            // FilterTypeComboBox
            // 
            this.FilterTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterTypeComboBox.FormattingEnabled = true;
            this.FilterTypeComboBox.Items.AddRange(new object[] {
            "None",
            "Rectangular",
            "Cosine"});
            this.FilterTypeComboBox.Location = new System.Drawing.Point(390, 12);
            this.FilterTypeComboBox.Name = "FilterTypeComboBox";
            this.FilterTypeComboBox.Size = new System.Drawing.Size(130, 21);
            this.FilterTypeComboBox.TabIndex = 17;
            // 
            // FilterPointsLabel
            // 
            this.FilterPointsLabel.AutoSize = true;
            this.FilterPointsLabel.Location = new System.Drawing.Point(262, 41);
            this.FilterPointsLabel.Name = "FilterPointsLabel";
            this.FilterPointsLabel.Size = new System.Drawing.Size(85, 13);
            this.FilterPointsLabel.TabIndex = 18;
            this.FilterPointsLabel.Text = "Filter points:";
            // 
            // FilterPointsTextBox
            // 
            this.FilterPointsTextBox.Location = new System.Drawing.Point(390, 38);
            this.FilterPointsTextBox.Name = "FilterPointsTextBox";
            this.FilterPointsTextBox.Size = new System.Drawing.Size(130, 20);
            this.FilterPointsTextBox.TabIndex = 19;
            // 
            // AbsPolyLabel
            // 
            this.AbsPolyLabel.AutoSize = true;
            this.AbsPolyLabel.Location = new System.Drawing.Point(262, 67);
            this.AbsPolyLabel.Name = "AbsPolyLabel";
            this.AbsPolyLabel.Size = new System.Drawing.Size(103, 13);
            this.AbsPolyLabel.TabIndex = 20;
            this.AbsPolyLabel.Text = "ABS poly. degree:";
            // 
            // AbsPolyTextBox
            // 
            this.AbsPolyTextBox.Location = new System.Drawing.Point(390, 64);
            this.AbsPolyTextBox.Name = "AbsPolyTextBox";
            this.AbsPolyTextBox.Size = new System.Drawing.Size(130, 20);
            this.AbsPolyTextBox.TabIndex = 21;
            // 
            // PeakPickMiLabel
            // 
            this.PeakPickMiLabel.AutoSize = true;
            this.PeakPickMiLabel.Location = new System.Drawing.Point(262, 93);
            this.PeakPickMiLabel.Name = "PeakPickMiLabel";
            this.PeakPickMiLabel.Size = new System.Drawing.Size(109, 13);
            this.PeakPickMiLabel.TabIndex = 22;
            this.PeakPickMiLabel.Text = "Peak pick minimum:";
            // 
            // PeakPickMiTextBox
            // 
            this.PeakPickMiTextBox.Location = new System.Drawing.Point(390, 90);
            this.PeakPickMiTextBox.Name = "PeakPickMiTextBox";
            this.PeakPickMiTextBox.Size = new System.Drawing.Size(130, 20);
            this.PeakPickMiTextBox.TabIndex = 23;
            // 
            // PeakPickPcLabel
            // 
            this.PeakPickPcLabel.AutoSize = true;
            this.PeakPickPcLabel.Location = new System.Drawing.Point(262, 119);
            this.PeakPickPcLabel.Name = "PeakPickPcLabel";
            this.PeakPickPcLabel.Size = new System.Drawing.Size(133, 13);
            this.PeakPickPcLabel.TabIndex = 24;
            this.PeakPickPcLabel.Text = "Peak pick sensitivity:";
            // 
            // PeakPickPcTextBox
            // 
            this.PeakPickPcTextBox.Location = new System.Drawing.Point(390, 116);
            this.PeakPickPcTextBox.Name = "PeakPickPcTextBox";
            this.PeakPickPcTextBox.Size = new System.Drawing.Size(130, 20);
            this.PeakPickPcTextBox.TabIndex = 25;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(404, 474);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(485, 474);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // ProcParameterEditor
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(572, 509);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.ProcTabControl);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcParameterEditor";
            this.ShowIcon = false;
            this.Text = "Processing Parameters";
            this.ProcTabControl.ResumeLayout(false);
            this.DirectTabPage.ResumeLayout(false);
            this.DirectTabPage.PerformLayout();
            this.F1TabPage.ResumeLayout(false);
            this.F1TabPage.PerformLayout();
            this.F2TabPage.ResumeLayout(false);
            this.F2TabPage.PerformLayout();
            this.GeneralTabPage.ResumeLayout(false);
            this.GeneralTabPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl ProcTabControl;
        private System.Windows.Forms.TabPage DirectTabPage;
        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.ComboBox SizeComboBox;
        private System.Windows.Forms.Label SfLabel;
        private System.Windows.Forms.TextBox SfTextBox;
        private System.Windows.Forms.Label WindowLabel;
        private System.Windows.Forms.ComboBox WindowComboBox;
        private System.Windows.Forms.Label LbLabel;
        private System.Windows.Forms.TextBox LbTextBox;
        private System.Windows.Forms.Label GbLabel;
        private System.Windows.Forms.TextBox GbTextBox;
        private System.Windows.Forms.Label SsbLabel;
        private System.Windows.Forms.TextBox SsbTextBox;
        private System.Windows.Forms.Label PhasingLabel;
        private System.Windows.Forms.ComboBox PhasingComboBox;
        private System.Windows.Forms.Label Ph0Label;
        private System.Windows.Forms.TextBox Ph0TextBox;
        private System.Windows.Forms.Label Ph1Label;
        private System.Windows.Forms.TextBox Ph1TextBox;
        private System.Windows.Forms.Label FpcorLabel;
        private System.Windows.Forms.TextBox FpcorTextBox;
        private System.Windows.Forms.Label DetModeLabel;
        private System.Windows.Forms.ComboBox DetModeComboBox;
        private System.Windows.Forms.CheckBox ReverseCheckBox;
        private System.Windows.Forms.CheckBox FidBiasCheckBox;
        private System.Windows.Forms.Label LpTypeLabel;
        private System.Windows.Forms.ComboBox LpTypeComboBox;
        private System.Windows.Forms.Label LpCoefLabel;
        private System.Windows.Forms.TextBox LpCoefTextBox;
        private System.Windows.Forms.Label LpCutoffLabel;
        private System.Windows.Forms.TextBox LpCutoffTextBox;
        private System.Windows.Forms.Label LpInputLabel;
        private System.Windows.Forms.TextBox LpInputTextBox;
        private System.Windows.Forms.Label LpPredLabel;
        private System.Windows.Forms.TextBox LpPredTextBox;
        private System.Windows.Forms.Label AbsFilterLabel;
        private System.Windows.Forms.TextBox AbsFilterTextBox;
        private System.Windows.Forms.Label AbsThresholdLabel;
        private System.Windows.Forms.TextBox AbsThresholdTextBox;
        private System.Windows.Forms.Label AbsLambdaLabel;
        private System.Windows.Forms.TextBox AbsLambdaTextBox;
        private System.Windows.Forms.TabPage F1TabPage;
        private System.Windows.Forms.Label SizeF1Label;
        private System.Windows.Forms.ComboBox SizeF1ComboBox;
        private System.Windows.Forms.Label SfF1Label;
        private System.Windows.Forms.TextBox SfF1TextBox;
        private System.Windows.Forms.Label WindowF1Label;
        private System.Windows.Forms.ComboBox WindowF1ComboBox;
        private System.Windows.Forms.Label LbF1Label;
        private System.Windows.Forms.TextBox LbF1TextBox;
        private System.Windows.Forms.Label GbF1Label;
        private System.Windows.Forms.TextBox GbF1TextBox;
        private System.Windows.Forms.Label SsbF1Label;
        private System.Windows.Forms.TextBox SsbF1TextBox;
        private System.Windows.Forms.Label PhasingF1Label;
        private System.Windows.Forms.ComboBox PhasingF1ComboBox;
        private System.Windows.Forms.Label Ph0F1Label;
        private System.Windows.Forms.TextBox Ph0F1TextBox;
        private System.Windows.Forms.Label Ph1F1Label;
        private System.Windows.Forms.TextBox Ph1F1TextBox;
        private System.Windows.Forms.Label FpcorF1Label;
        private System.Windows.Forms.TextBox FpcorF1TextBox;
        private System.Windows.Forms.Label DetModeF1Label;
        private System.Windows.Forms.ComboBox DetModeF1ComboBox;
        private System.Windows.Forms.CheckBox ReverseF1CheckBox;
        private System.Windows.Forms.CheckBox FidBiasF1CheckBox;
        private System.Windows.Forms.Label LpTypeF1Label;
        private System.Windows.Forms.ComboBox LpTypeF1ComboBox;
        private System.Windows.Forms.Label LpCoefF1Label;
        private System.Windows.Forms.TextBox LpCoefF1TextBox;
        private System.Windows.Forms.Label LpCutoffF1Label;
        private System.Windows.Forms.TextBox LpCutoffF1TextBox;
        private System.Windows.Forms.Label LpInputF1Label;
        private System.Windows.Forms.TextBox LpInputF1TextBox;
        private System.Windows.Forms.Label LpPredF1Label;
        private System.Windows.Forms.TextBox LpPredF1TextBox;
        private System.Windows.Forms.Label AbsFilterF1Label;
        private System.Windows.Forms.TextBox AbsFilterF1TextBox;
        private System.Windows.Forms.Label AbsThresholdF1Label;
        private System.Windows.Forms.TextBox AbsThresholdF1TextBox;
        private System.Windows.Forms.Label AbsLambdaF1Label;
        private System.Windows.Forms.TextBox AbsLambdaF1TextBox;
        private System.Windows.Forms.Label RefFreqF1Label;
        private System.Windows.Forms.TextBox RefFreqF1TextBox;
        private System.Windows.Forms.Label SwF1Label;
        private System.Windows.Forms.TextBox SwF1TextBox;
        private System.Windows.Forms.Label LoopGainF1Label;
        private System.Windows.Forms.TextBox LoopGainF1TextBox;
        private System.Windows.Forms.Label ThresholdF1Label;
        private System.Windows.Forms.TextBox ThresholdF1TextBox;
        private System.Windows.Forms.Label MaskPointsF1Label;
        private System.Windows.Forms.TextBox MaskPointsF1TextBox;
        private System.Windows.Forms.Label RecWidthF1Label;
        private System.Windows.Forms.TextBox RecWidthF1TextBox;
        private System.Windows.Forms.Label HwShapeF1Label;
        private System.Windows.Forms.ComboBox HwShapeF1ComboBox;
        private System.Windows.Forms.TabPage F2TabPage;
        private System.Windows.Forms.Label SizeF2Label;
        private System.Windows.Forms.ComboBox SizeF2ComboBox;
        private System.Windows.Forms.Label SfF2Label;
        private System.Windows.Forms.TextBox SfF2TextBox;
        private System.Windows.Forms.Label WindowF2Label;
        private System.Windows.Forms.ComboBox WindowF2ComboBox;
        private System.Windows.Forms.Label LbF2Label;
        private System.Windows.Forms.TextBox LbF2TextBox;
        private System.Windows.Forms.Label GbF2Label;
        private System.Windows.Forms.TextBox GbF2TextBox;
        private System.Windows.Forms.Label SsbF2Label;
        private System.Windows.Forms.TextBox SsbF2TextBox;
        private System.Windows.Forms.Label PhasingF2Label;
        private System.Windows.Forms.ComboBox PhasingF2ComboBox;
        private System.Windows.Forms.Label Ph0F2Label;
        private System.Windows.Forms.TextBox Ph0F2TextBox;
        private System.Windows.Forms.Label Ph1F2Label;
        private System.Windows.Forms.TextBox Ph1F2TextBox;
        private System.Windows.Forms.Label FpcorF2Label;
        private System.Windows.Forms.TextBox FpcorF2TextBox;
        private System.Windows.Forms.Label DetModeF2Label;
        private System.Windows.Forms.ComboBox DetModeF2ComboBox;
        private System.Windows.Forms.CheckBox ReverseF2CheckBox;
        private System.Windows.Forms.CheckBox FidBiasF2CheckBox;
        private System.Windows.Forms.Label LpTypeF2Label;
        private System.Windows.Forms.ComboBox LpTypeF2ComboBox;
        private System.Windows.Forms.Label LpCoefF2Label;
        private System.Windows.Forms.TextBox LpCoefF2TextBox;
        private System.Windows.Forms.Label LpCutoffF2Label;
        private System.Windows.Forms.TextBox LpCutoffF2TextBox;
        private System.Windows.Forms.Label LpInputF2Label;
        private System.Windows.Forms.TextBox LpInputF2TextBox;
        private System.Windows.Forms.Label LpPredF2Label;
        private System.Windows.Forms.TextBox LpPredF2TextBox;
        private System.Windows.Forms.Label AbsFilterF2Label;
        private System.Windows.Forms.TextBox AbsFilterF2TextBox;
        private System.Windows.Forms.Label AbsThresholdF2Label;
        private System.Windows.Forms.TextBox AbsThresholdF2TextBox;
        private System.Windows.Forms.Label AbsLambdaF2Label;
        private System.Windows.Forms.TextBox AbsLambdaF2TextBox;
        private System.Windows.Forms.Label RefFreqF2Label;
        private System.Windows.Forms.TextBox RefFreqF2TextBox;
        private System.Windows.Forms.Label SwF2Label;
        private System.Windows.Forms.TextBox SwF2TextBox;
        private System.Windows.Forms.Label LoopGainF2Label;
        private System.Windows.Forms.TextBox LoopGainF2TextBox;
        private System.Windows.Forms.Label ThresholdF2Label;
        private System.Windows.Forms.TextBox ThresholdF2TextBox;
        private System.Windows.Forms.Label MaskPointsF2Label;
        private System.Windows.Forms.TextBox MaskPointsF2TextBox;
        private System.Windows.Forms.Label RecWidthF2Label;
        private System.Windows.Forms.TextBox RecWidthF2TextBox;
        private System.Windows.Forms.Label HwShapeF2Label;
        private System.Windows.Forms.ComboBox HwShapeF2ComboBox;
        private System.Windows.Forms.TabPage GeneralTabPage;
        private System.Windows.Forms.Label Sfo1Label;
        private System.Windows.Forms.TextBox Sfo1TextBox;
        private System.Windows.Forms.Label Sfo2Label;
        private System.Windows.Forms.TextBox Sfo2TextBox;
        private System.Windows.Forms.Label Sfo3Label;
        private System.Windows.Forms.TextBox Sfo3TextBox;
        private System.Windows.Forms.Label VsfLabel;
        private System.Windows.Forms.TextBox VsfTextBox;
        private System.Windows.Forms.Label GroupDelayLabel;
        private System.Windows.Forms.TextBox GroupDelayTextBox;
        private System.Windows.Forms.Label LeftShiftLabel;
        private System.Windows.Forms.TextBox LeftShiftTextBox;
        private System.Windows.Forms.Label ClsLabel;
        private System.Windows.Forms.TextBox ClsTextBox;
        private System.Windows.Forms.Label AqseqLabel;
        private System.Windows.Forms.ComboBox AqseqComboBox;
        private System.Windows.Forms.Label FilterTypeLabel;
        private System.Windows.Forms.ComboBox FilterTypeComboBox;
        private System.Windows.Forms.Label FilterPointsLabel;
        private System.Windows.Forms.TextBox FilterPointsTextBox;
        private System.Windows.Forms.Label AbsPolyLabel;
        private System.Windows.Forms.TextBox AbsPolyTextBox;
        private System.Windows.Forms.Label PeakPickMiLabel;
        private System.Windows.Forms.TextBox PeakPickMiTextBox;
        private System.Windows.Forms.Label PeakPickPcLabel;
        private System.Windows.Forms.TextBox PeakPickPcTextBox;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
