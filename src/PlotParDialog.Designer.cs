namespace SpinWorks
{
    partial class PlotParDialog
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
            this.ShowGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisCheckBox = new System.Windows.Forms.CheckBox();
            this.FrameCheckBox = new System.Windows.Forms.CheckBox();
            this.GridCheckBox = new System.Windows.Forms.CheckBox();
            this.SpectrumCheckBox = new System.Windows.Forms.CheckBox();
            this.SimulatedCheckBox = new System.Windows.Forms.CheckBox();
            this.IntegralsCheckBox = new System.Windows.Forms.CheckBox();
            this.IntegralValuesCheckBox = new System.Windows.Forms.CheckBox();
            this.PeaksCheckBox = new System.Windows.Forms.CheckBox();
            this.TitleCheckBox = new System.Windows.Forms.CheckBox();
            this.ParametersCheckBox = new System.Windows.Forms.CheckBox();
            this.ParOnRightCheckBox = new System.Windows.Forms.CheckBox();
            this.ColourContourCheckBox = new System.Windows.Forms.CheckBox();
            this.SizeGroupBox = new System.Windows.Forms.GroupBox();
            this.PlotWidthLabel = new System.Windows.Forms.Label();
            this.PlotWidthTextBox = new System.Windows.Forms.TextBox();
            this.PlotHeightLabel = new System.Windows.Forms.Label();
            this.PlotHeightTextBox = new System.Windows.Forms.TextBox();
            this.AxisFontHeightLabel = new System.Windows.Forms.Label();
            this.AxisFontHeightTextBox = new System.Windows.Forms.TextBox();
            this.IntegFontHeightLabel = new System.Windows.Forms.Label();
            this.IntegFontHeightTextBox = new System.Windows.Forms.TextBox();
            this.ParFontHeightLabel = new System.Windows.Forms.Label();
            this.ParFontHeightTextBox = new System.Windows.Forms.TextBox();
            this.PeakFontHeightLabel = new System.Windows.Forms.Label();
            this.PeakFontHeightTextBox = new System.Windows.Forms.TextBox();
            this.TitleFontHeightLabel = new System.Windows.Forms.Label();
            this.TitleFontHeightTextBox = new System.Windows.Forms.TextBox();
            this.SpectPenThicknessLabel = new System.Windows.Forms.Label();
            this.SpectPenThicknessTextBox = new System.Windows.Forms.TextBox();
            this.TraceOffsetLabel = new System.Windows.Forms.Label();
            this.TraceOffsetTextBox = new System.Windows.Forms.TextBox();
            this.ColourGroupBox = new System.Windows.Forms.GroupBox();
            this.SpectColourLabel = new System.Windows.Forms.Label();
            this.SpectColourButton = new System.Windows.Forms.Button();
            this.SimColourLabel = new System.Windows.Forms.Label();
            this.SimColourButton = new System.Windows.Forms.Button();
            this.AxisColourLabel = new System.Windows.Forms.Label();
            this.AxisColourButton = new System.Windows.Forms.Button();
            this.IntegColourLabel = new System.Windows.Forms.Label();
            this.IntegColourButton = new System.Windows.Forms.Button();
            this.SetAsDefault = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.ShowGroupBox.SuspendLayout();
            this.SizeGroupBox.SuspendLayout();
            this.ColourGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ShowGroupBox
            // 
            this.ShowGroupBox.Controls.Add(this.ColourContourCheckBox);
            this.ShowGroupBox.Controls.Add(this.ParOnRightCheckBox);
            this.ShowGroupBox.Controls.Add(this.ParametersCheckBox);
            this.ShowGroupBox.Controls.Add(this.TitleCheckBox);
            this.ShowGroupBox.Controls.Add(this.PeaksCheckBox);
            this.ShowGroupBox.Controls.Add(this.IntegralValuesCheckBox);
            this.ShowGroupBox.Controls.Add(this.IntegralsCheckBox);
            this.ShowGroupBox.Controls.Add(this.SimulatedCheckBox);
            this.ShowGroupBox.Controls.Add(this.SpectrumCheckBox);
            this.ShowGroupBox.Controls.Add(this.GridCheckBox);
            this.ShowGroupBox.Controls.Add(this.FrameCheckBox);
            this.ShowGroupBox.Controls.Add(this.AxisCheckBox);
            this.ShowGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ShowGroupBox.Name = "ShowGroupBox";
            this.ShowGroupBox.Size = new System.Drawing.Size(160, 320);
            this.ShowGroupBox.TabIndex = 0;
            this.ShowGroupBox.TabStop = false;
            this.ShowGroupBox.Text = "Plot";
            // 
            // AxisCheckBox
            // 
            this.AxisCheckBox.AutoSize = true;
            this.AxisCheckBox.Location = new System.Drawing.Point(12, 20);
            this.AxisCheckBox.Name = "AxisCheckBox";
            this.AxisCheckBox.Size = new System.Drawing.Size(43, 17);
            this.AxisCheckBox.TabIndex = 0;
            this.AxisCheckBox.Text = "Axis";
            this.AxisCheckBox.UseVisualStyleBackColor = true;
            // 
            // FrameCheckBox
            // 
            this.FrameCheckBox.AutoSize = true;
            this.FrameCheckBox.Location = new System.Drawing.Point(12, 44);
            this.FrameCheckBox.Name = "FrameCheckBox";
            this.FrameCheckBox.Size = new System.Drawing.Size(49, 17);
            this.FrameCheckBox.TabIndex = 1;
            this.FrameCheckBox.Text = "Frame";
            this.FrameCheckBox.UseVisualStyleBackColor = true;
            // 
            // GridCheckBox
            // 
            this.GridCheckBox.AutoSize = true;
            this.GridCheckBox.Location = new System.Drawing.Point(12, 68);
            this.GridCheckBox.Name = "GridCheckBox";
            this.GridCheckBox.Size = new System.Drawing.Size(43, 17);
            this.GridCheckBox.TabIndex = 2;
            this.GridCheckBox.Text = "Grid";
            this.GridCheckBox.UseVisualStyleBackColor = true;
            // 
            // SpectrumCheckBox
            // 
            this.SpectrumCheckBox.AutoSize = true;
            this.SpectrumCheckBox.Location = new System.Drawing.Point(12, 92);
            this.SpectrumCheckBox.Name = "SpectrumCheckBox";
            this.SpectrumCheckBox.Size = new System.Drawing.Size(67, 17);
            this.SpectrumCheckBox.TabIndex = 3;
            this.SpectrumCheckBox.Text = "Spectrum";
            this.SpectrumCheckBox.UseVisualStyleBackColor = true;
            // 
            // SimulatedCheckBox
            // 
            this.SimulatedCheckBox.AutoSize = true;
            this.SimulatedCheckBox.Location = new System.Drawing.Point(12, 116);
            this.SimulatedCheckBox.Name = "SimulatedCheckBox";
            this.SimulatedCheckBox.Size = new System.Drawing.Size(127, 17);
            this.SimulatedCheckBox.TabIndex = 4;
            this.SimulatedCheckBox.Text = "Simulated spectrum";
            this.SimulatedCheckBox.UseVisualStyleBackColor = true;
            // 
            // IntegralsCheckBox
            // 
            this.IntegralsCheckBox.AutoSize = true;
            this.IntegralsCheckBox.Location = new System.Drawing.Point(12, 140);
            this.IntegralsCheckBox.Name = "IntegralsCheckBox";
            this.IntegralsCheckBox.Size = new System.Drawing.Size(73, 17);
            this.IntegralsCheckBox.TabIndex = 5;
            this.IntegralsCheckBox.Text = "Integrals";
            this.IntegralsCheckBox.UseVisualStyleBackColor = true;
            // 
            // IntegralValuesCheckBox
            // 
            this.IntegralValuesCheckBox.AutoSize = true;
            this.IntegralValuesCheckBox.Location = new System.Drawing.Point(12, 164);
            this.IntegralValuesCheckBox.Name = "IntegralValuesCheckBox";
            this.IntegralValuesCheckBox.Size = new System.Drawing.Size(109, 17);
            this.IntegralValuesCheckBox.TabIndex = 6;
            this.IntegralValuesCheckBox.Text = "Integral values";
            this.IntegralValuesCheckBox.UseVisualStyleBackColor = true;
            // 
            // PeaksCheckBox
            // 
            this.PeaksCheckBox.AutoSize = true;
            this.PeaksCheckBox.Location = new System.Drawing.Point(12, 188);
            this.PeaksCheckBox.Name = "PeaksCheckBox";
            this.PeaksCheckBox.Size = new System.Drawing.Size(85, 17);
            this.PeaksCheckBox.TabIndex = 7;
            this.PeaksCheckBox.Text = "Peak labels";
            this.PeaksCheckBox.UseVisualStyleBackColor = true;
            // 
            // TitleCheckBox
            // 
            this.TitleCheckBox.AutoSize = true;
            this.TitleCheckBox.Location = new System.Drawing.Point(12, 212);
            this.TitleCheckBox.Name = "TitleCheckBox";
            this.TitleCheckBox.Size = new System.Drawing.Size(49, 17);
            this.TitleCheckBox.TabIndex = 8;
            this.TitleCheckBox.Text = "Title";
            this.TitleCheckBox.UseVisualStyleBackColor = true;
            // 
            // ParametersCheckBox
            // 
            this.ParametersCheckBox.AutoSize = true;
            this.ParametersCheckBox.Location = new System.Drawing.Point(12, 236);
            this.ParametersCheckBox.Name = "ParametersCheckBox";
            this.ParametersCheckBox.Size = new System.Drawing.Size(79, 17);
            this.ParametersCheckBox.TabIndex = 9;
            this.ParametersCheckBox.Text = "Parameters";
            this.ParametersCheckBox.UseVisualStyleBackColor = true;
            // 
            // ParOnRightCheckBox
            // 
            this.ParOnRightCheckBox.AutoSize = true;
            this.ParOnRightCheckBox.Location = new System.Drawing.Point(12, 260);
            this.ParOnRightCheckBox.Name = "ParOnRightCheckBox";
            this.ParOnRightCheckBox.Size = new System.Drawing.Size(133, 17);
            this.ParOnRightCheckBox.TabIndex = 10;
            this.ParOnRightCheckBox.Text = "Parameters on right";
            this.ParOnRightCheckBox.UseVisualStyleBackColor = true;
            // 
            // ColourContourCheckBox
            // 
            this.ColourContourCheckBox.AutoSize = true;
            this.ColourContourCheckBox.Location = new System.Drawing.Point(12, 284);
            this.ColourContourCheckBox.Name = "ColourContourCheckBox";
            this.ColourContourCheckBox.Size = new System.Drawing.Size(109, 17);
            this.ColourContourCheckBox.TabIndex = 11;
            this.ColourContourCheckBox.Text = "Colour contours";
            this.ColourContourCheckBox.UseVisualStyleBackColor = true;
            // 
            // SizeGroupBox
            // 
            this.SizeGroupBox.Controls.Add(this.TraceOffsetTextBox);
            this.SizeGroupBox.Controls.Add(this.TraceOffsetLabel);
            this.SizeGroupBox.Controls.Add(this.SpectPenThicknessTextBox);
            this.SizeGroupBox.Controls.Add(this.SpectPenThicknessLabel);
            this.SizeGroupBox.Controls.Add(this.TitleFontHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.TitleFontHeightLabel);
            this.SizeGroupBox.Controls.Add(this.PeakFontHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.PeakFontHeightLabel);
            this.SizeGroupBox.Controls.Add(this.ParFontHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.ParFontHeightLabel);
            this.SizeGroupBox.Controls.Add(this.IntegFontHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.IntegFontHeightLabel);
            this.SizeGroupBox.Controls.Add(this.AxisFontHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.AxisFontHeightLabel);
            this.SizeGroupBox.Controls.Add(this.PlotHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.PlotHeightLabel);
            this.SizeGroupBox.Controls.Add(this.PlotWidthTextBox);
            this.SizeGroupBox.Controls.Add(this.PlotWidthLabel);
            this.SizeGroupBox.Location = new System.Drawing.Point(184, 12);
            this.SizeGroupBox.Name = "SizeGroupBox";
            this.SizeGroupBox.Size = new System.Drawing.Size(250, 320);
            this.SizeGroupBox.TabIndex = 1;
            this.SizeGroupBox.TabStop = false;
            this.SizeGroupBox.Text = "Sizes";
            // 
            // PlotWidthLabel
            // 
            this.PlotWidthLabel.AutoSize = true;
            this.PlotWidthLabel.Location = new System.Drawing.Point(12, 23);
            this.PlotWidthLabel.Name = "PlotWidthLabel";
            this.PlotWidthLabel.Size = new System.Drawing.Size(97, 13);
            this.PlotWidthLabel.TabIndex = 0;
            this.PlotWidthLabel.Text = "Plot width (cm):";
            // 
            // PlotWidthTextBox
            // 
            this.PlotWidthTextBox.Location = new System.Drawing.Point(140, 20);
            this.PlotWidthTextBox.Name = "PlotWidthTextBox";
            this.PlotWidthTextBox.Size = new System.Drawing.Size(90, 20);
            this.PlotWidthTextBox.TabIndex = 1;
            // 
            // PlotHeightLabel
            // 
            this.PlotHeightLabel.AutoSize = true;
            this.PlotHeightLabel.Location = new System.Drawing.Point(12, 53);
            this.PlotHeightLabel.Name = "PlotHeightLabel";
            this.PlotHeightLabel.Size = new System.Drawing.Size(103, 13);
            this.PlotHeightLabel.TabIndex = 2;
            this.PlotHeightLabel.Text = "Plot height (cm):";
            // 
            // PlotHeightTextBox
            // 
            this.PlotHeightTextBox.Location = new System.Drawing.Point(140, 50);
            this.PlotHeightTextBox.Name = "PlotHeightTextBox";
            this.PlotHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.PlotHeightTextBox.TabIndex = 3;
            // 
            // AxisFontHeightLabel
            // 
            this.AxisFontHeightLabel.AutoSize = true;
            this.AxisFontHeightLabel.Location = new System.Drawing.Point(12, 83);
            this.AxisFontHeightLabel.Name = "AxisFontHeightLabel";
            this.AxisFontHeightLabel.Size = new System.Drawing.Size(91, 13);
            this.AxisFontHeightLabel.TabIndex = 4;
            this.AxisFontHeightLabel.Text = "Axis font (mm):";
            // 
            // AxisFontHeightTextBox
            // 
            this.AxisFontHeightTextBox.Location = new System.Drawing.Point(140, 80);
            this.AxisFontHeightTextBox.Name = "AxisFontHeightTextBox";
            this.AxisFontHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.AxisFontHeightTextBox.TabIndex = 5;
            // 
            // IntegFontHeightLabel
            // 
            this.IntegFontHeightLabel.AutoSize = true;
            this.IntegFontHeightLabel.Location = new System.Drawing.Point(12, 113);
            this.IntegFontHeightLabel.Name = "IntegFontHeightLabel";
            this.IntegFontHeightLabel.Size = new System.Drawing.Size(115, 13);
            this.IntegFontHeightLabel.TabIndex = 6;
            this.IntegFontHeightLabel.Text = "Integral font (mm):";
            // 
            // IntegFontHeightTextBox
            // 
            this.IntegFontHeightTextBox.Location = new System.Drawing.Point(140, 110);
            this.IntegFontHeightTextBox.Name = "IntegFontHeightTextBox";
            this.IntegFontHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.IntegFontHeightTextBox.TabIndex = 7;
            // 
            // ParFontHeightLabel
            // 
            this.ParFontHeightLabel.AutoSize = true;
            this.ParFontHeightLabel.Location = new System.Drawing.Point(12, 143);
            this.ParFontHeightLabel.Name = "ParFontHeightLabel";
            this.ParFontHeightLabel.Size = new System.Drawing.Size(121, 13);
            this.ParFontHeightLabel.TabIndex = 8;
            this.ParFontHeightLabel.Text = "Parameter font (mm):";
            // 
            // ParFontHeightTextBox
            // 
            this.ParFontHeightTextBox.Location = new System.Drawing.Point(140, 140);
            this.ParFontHeightTextBox.Name = "ParFontHeightTextBox";
            this.ParFontHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.ParFontHeightTextBox.TabIndex = 9;
            // 
            // PeakFontHeightLabel
            // 
            this.PeakFontHeightLabel.AutoSize = true;
            this.PeakFontHeightLabel.Location = new System.Drawing.Point(12, 173);
            this.PeakFontHeightLabel.Name = "PeakFontHeightLabel";
            this.PeakFontHeightLabel.Size = new System.Drawing.Size(91, 13);
            this.PeakFontHeightLabel.TabIndex = 10;
            this.PeakFontHeightLabel.Text = "Peak font (mm):";
            // 
            // PeakFontHeightTextBox
            // 
            this.PeakFontHeightTextBox.Location = new System.Drawing.Point(140, 170);
            this.PeakFontHeightTextBox.Name = "PeakFontHeightTextBox";
            this.PeakFontHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.PeakFontHeightTextBox.TabIndex = 11;
            // 
            // TitleFontHeightLabel
            // 
            this.TitleFontHeightLabel.AutoSize = true;
            this.TitleFontHeightLabel.Location = new System.Drawing.Point(12, 203);
            this.TitleFontHeightLabel.Name = "TitleFontHeightLabel";
            this.TitleFontHeightLabel.Size = new System.Drawing.Size(97, 13);
            this.TitleFontHeightLabel.TabIndex = 12;
            this.TitleFontHeightLabel.Text = "Title font (mm):";
            // 
            // TitleFontHeightTextBox
            // 
            this.TitleFontHeightTextBox.Location = new System.Drawing.Point(140, 200);
            this.TitleFontHeightTextBox.Name = "TitleFontHeightTextBox";
            this.TitleFontHeightTextBox.Size = new System.Drawing.Size(90, 20);
            this.TitleFontHeightTextBox.TabIndex = 13;
            // 
            // SpectPenThicknessLabel
            // 
            this.SpectPenThicknessLabel.AutoSize = true;
            this.SpectPenThicknessLabel.Location = new System.Drawing.Point(12, 233);
            this.SpectPenThicknessLabel.Name = "SpectPenThicknessLabel";
            this.SpectPenThicknessLabel.Size = new System.Drawing.Size(85, 13);
            this.SpectPenThicknessLabel.TabIndex = 14;
            this.SpectPenThicknessLabel.Text = "Pen thickness:";
            // 
            // SpectPenThicknessTextBox
            // 
            this.SpectPenThicknessTextBox.Location = new System.Drawing.Point(140, 230);
            this.SpectPenThicknessTextBox.Name = "SpectPenThicknessTextBox";
            this.SpectPenThicknessTextBox.Size = new System.Drawing.Size(90, 20);
            this.SpectPenThicknessTextBox.TabIndex = 15;
            // 
            // TraceOffsetLabel
            // 
            this.TraceOffsetLabel.AutoSize = true;
            this.TraceOffsetLabel.Location = new System.Drawing.Point(12, 263);
            this.TraceOffsetLabel.Name = "TraceOffsetLabel";
            this.TraceOffsetLabel.Size = new System.Drawing.Size(109, 13);
            this.TraceOffsetLabel.TabIndex = 16;
            this.TraceOffsetLabel.Text = "Trace offset (cm):";
            // 
            // TraceOffsetTextBox
            // 
            this.TraceOffsetTextBox.Location = new System.Drawing.Point(140, 260);
            this.TraceOffsetTextBox.Name = "TraceOffsetTextBox";
            this.TraceOffsetTextBox.Size = new System.Drawing.Size(90, 20);
            this.TraceOffsetTextBox.TabIndex = 17;
            // 
            // ColourGroupBox
            // 
            this.ColourGroupBox.Controls.Add(this.IntegColourButton);
            this.ColourGroupBox.Controls.Add(this.IntegColourLabel);
            this.ColourGroupBox.Controls.Add(this.AxisColourButton);
            this.ColourGroupBox.Controls.Add(this.AxisColourLabel);
            this.ColourGroupBox.Controls.Add(this.SimColourButton);
            this.ColourGroupBox.Controls.Add(this.SimColourLabel);
            this.ColourGroupBox.Controls.Add(this.SpectColourButton);
            this.ColourGroupBox.Controls.Add(this.SpectColourLabel);
            this.ColourGroupBox.Location = new System.Drawing.Point(446, 12);
            this.ColourGroupBox.Name = "ColourGroupBox";
            this.ColourGroupBox.Size = new System.Drawing.Size(170, 150);
            this.ColourGroupBox.TabIndex = 2;
            this.ColourGroupBox.TabStop = false;
            this.ColourGroupBox.Text = "Colours";
            // 
            // SpectColourLabel
            // 
            this.SpectColourLabel.AutoSize = true;
            this.SpectColourLabel.Location = new System.Drawing.Point(12, 25);
            this.SpectColourLabel.Name = "SpectColourLabel";
            this.SpectColourLabel.Size = new System.Drawing.Size(55, 13);
            this.SpectColourLabel.TabIndex = 0;
            this.SpectColourLabel.Text = "Spectrum:";
            // 
            // SpectColourButton
            // 
            this.SpectColourButton.BackColor = System.Drawing.Color.Black;
            this.SpectColourButton.Location = new System.Drawing.Point(95, 20);
            this.SpectColourButton.Name = "SpectColourButton";
            this.SpectColourButton.Size = new System.Drawing.Size(60, 23);
            this.SpectColourButton.TabIndex = 1;
            this.SpectColourButton.UseVisualStyleBackColor = false;
            this.SpectColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // SimColourLabel
            // 
            this.SimColourLabel.AutoSize = true;
            this.SimColourLabel.Location = new System.Drawing.Point(12, 55);
            this.SimColourLabel.Name = "SimColourLabel";
            this.SimColourLabel.Size = new System.Drawing.Size(61, 13);
            this.SimColourLabel.TabIndex = 2;
            this.SimColourLabel.Text = "Simulated:";
            // 
            // SimColourButton
            // 
            this.SimColourButton.BackColor = System.Drawing.Color.Black;
            this.SimColourButton.Location = new System.Drawing.Point(95, 50);
            this.SimColourButton.Name = "SimColourButton";
            this.SimColourButton.Size = new System.Drawing.Size(60, 23);
            this.SimColourButton.TabIndex = 3;
            this.SimColourButton.UseVisualStyleBackColor = false;
            this.SimColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // AxisColourLabel
            // 
            this.AxisColourLabel.AutoSize = true;
            this.AxisColourLabel.Location = new System.Drawing.Point(12, 85);
            this.AxisColourLabel.Name = "AxisColourLabel";
            this.AxisColourLabel.Size = new System.Drawing.Size(31, 13);
            this.AxisColourLabel.TabIndex = 4;
            this.AxisColourLabel.Text = "Axis:";
            // 
            // AxisColourButton
            // 
            this.AxisColourButton.BackColor = System.Drawing.Color.Black;
            this.AxisColourButton.Location = new System.Drawing.Point(95, 80);
            this.AxisColourButton.Name = "AxisColourButton";
            this.AxisColourButton.Size = new System.Drawing.Size(60, 23);
            this.AxisColourButton.TabIndex = 5;
            this.AxisColourButton.UseVisualStyleBackColor = false;
            this.AxisColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // IntegColourLabel
            // 
            this.IntegColourLabel.AutoSize = true;
            this.IntegColourLabel.Location = new System.Drawing.Point(12, 115);
            this.IntegColourLabel.Name = "IntegColourLabel";
            this.IntegColourLabel.Size = new System.Drawing.Size(61, 13);
            this.IntegColourLabel.TabIndex = 6;
            this.IntegColourLabel.Text = "Integrals:";
            // 
            // IntegColourButton
            // 
            this.IntegColourButton.BackColor = System.Drawing.Color.Black;
            this.IntegColourButton.Location = new System.Drawing.Point(95, 110);
            this.IntegColourButton.Name = "IntegColourButton";
            this.IntegColourButton.Size = new System.Drawing.Size(60, 23);
            this.IntegColourButton.TabIndex = 7;
            this.IntegColourButton.UseVisualStyleBackColor = false;
            this.IntegColourButton.Click += new System.EventHandler(this.colour_button_Click);
            // 
            // SetAsDefault
            // 
            this.SetAsDefault.AutoSize = true;
            this.SetAsDefault.Location = new System.Drawing.Point(458, 180);
            this.SetAsDefault.Name = "SetAsDefault";
            this.SetAsDefault.Size = new System.Drawing.Size(103, 17);
            this.SetAsDefault.TabIndex = 3;
            this.SetAsDefault.Text = "Set as default";
            this.SetAsDefault.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(460, 309);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(541, 309);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // PlotParDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(628, 344);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.SetAsDefault);
            this.Controls.Add(this.ColourGroupBox);
            this.Controls.Add(this.SizeGroupBox);
            this.Controls.Add(this.ShowGroupBox);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlotParDialog";
            this.ShowIcon = false;
            this.Text = "Plot Options";
            this.ShowGroupBox.ResumeLayout(false);
            this.ShowGroupBox.PerformLayout();
            this.SizeGroupBox.ResumeLayout(false);
            this.SizeGroupBox.PerformLayout();
            this.ColourGroupBox.ResumeLayout(false);
            this.ColourGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox ShowGroupBox;
        private System.Windows.Forms.CheckBox AxisCheckBox;
        private System.Windows.Forms.CheckBox FrameCheckBox;
        private System.Windows.Forms.CheckBox GridCheckBox;
        private System.Windows.Forms.CheckBox SpectrumCheckBox;
        private System.Windows.Forms.CheckBox SimulatedCheckBox;
        private System.Windows.Forms.CheckBox IntegralsCheckBox;
        private System.Windows.Forms.CheckBox IntegralValuesCheckBox;
        private System.Windows.Forms.CheckBox PeaksCheckBox;
        private System.Windows.Forms.CheckBox TitleCheckBox;
        private System.Windows.Forms.CheckBox ParametersCheckBox;
        private System.Windows.Forms.CheckBox ParOnRightCheckBox;
        private System.Windows.Forms.CheckBox ColourContourCheckBox;
        private System.Windows.Forms.GroupBox SizeGroupBox;
        private System.Windows.Forms.Label PlotWidthLabel;
        private System.Windows.Forms.TextBox PlotWidthTextBox;
        private System.Windows.Forms.Label PlotHeightLabel;
        private System.Windows.Forms.TextBox PlotHeightTextBox;
        private System.Windows.Forms.Label AxisFontHeightLabel;
        private System.Windows.Forms.TextBox AxisFontHeightTextBox;
        private System.Windows.Forms.Label IntegFontHeightLabel;
        private System.Windows.Forms.TextBox IntegFontHeightTextBox;
        private System.Windows.Forms.Label ParFontHeightLabel;
        private System.Windows.Forms.TextBox ParFontHeightTextBox;
        private System.Windows.Forms.Label PeakFontHeightLabel;
        private System.Windows.Forms.TextBox PeakFontHeightTextBox;
        private System.Windows.Forms.Label TitleFontHeightLabel;
        private System.Windows.Forms.TextBox TitleFontHeightTextBox;
        private System.Windows.Forms.Label SpectPenThicknessLabel;
        private System.Windows.Forms.TextBox SpectPenThicknessTextBox;
        private System.Windows.Forms.Label TraceOffsetLabel;
        private System.Windows.Forms.TextBox TraceOffsetTextBox;
        private System.Windows.Forms.GroupBox ColourGroupBox;
        private System.Windows.Forms.Label SpectColourLabel;
        private System.Windows.Forms.Button SpectColourButton;
        private System.Windows.Forms.Label SimColourLabel;
        private System.Windows.Forms.Button SimColourButton;
        private System.Windows.Forms.Label AxisColourLabel;
        private System.Windows.Forms.Button AxisColourButton;
        private System.Windows.Forms.Label IntegColourLabel;
        private System.Windows.Forms.Button IntegColourButton;
        public System.Windows.Forms.CheckBox SetAsDefault;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
