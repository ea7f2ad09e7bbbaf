/*
 * A modal options form that keeps no state of its own: each property reads or writes a designer
 * control directly. A caller sets the properties, shows the form, and reads them back. Because the
 * values live only in the controls, they keep whatever was last set or edited until the form is
 * disposed. Clicks on colour swatches are handed to DisplayColourDlg.pick_colour together with the
 * clicked control and this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Plot (print) options. Sizes, font heights, pen thickness and trace offset pass through as
    /// raw text for the caller to parse; print colours are shown as swatch buttons. OK and Cancel
    /// set DialogResult through the designer.
    /// </summary>
    public partial class PlotParDialog : Form
    {
        public PlotParDialog()
        {
            // Builds every control that the properties below dereference, so it must run before
            // any property is touched.
            InitializeComponent();
        }

        /// <summary>
        /// The check box's Checked state is the only storage; there is no backing field, so the
        /// getter returns exactly what the user left ticked.
        /// </summary>
        public bool axis
        {
            get { return AxisCheckBox.Checked; }
            set { AxisCheckBox.Checked = value; }
        }

        public bool frame
        {
            get { return FrameCheckBox.Checked; }
            set { FrameCheckBox.Checked = value; }
        }

        public bool grid
        {
            get { return GridCheckBox.Checked; }
            set { GridCheckBox.Checked = value; }
        }

        public bool integrals
        {
            get { return IntegralsCheckBox.Checked; }
            set { IntegralsCheckBox.Checked = value; }
        }

        public bool integral_values
        {
            get { return IntegralValuesCheckBox.Checked; }
            set { IntegralValuesCheckBox.Checked = value; }
        }

        public bool parameters
        {
            get { return ParametersCheckBox.Checked; }
            set { ParametersCheckBox.Checked = value; }
        }

        public bool peaks
        {
            get { return PeaksCheckBox.Checked; }
            set { PeaksCheckBox.Checked = value; }
        }

        public bool simulated
        {
            get { return SimulatedCheckBox.Checked; }
            set { SimulatedCheckBox.Checked = value; }
        }

        public bool spectrum
        {
            get { return SpectrumCheckBox.Checked; }
            set { SpectrumCheckBox.Checked = value; }
        }

        public bool title
        {
            get { return TitleCheckBox.Checked; }
            set { TitleCheckBox.Checked = value; }
        }

        public bool par_on_right
        {
            get { return ParOnRightCheckBox.Checked; }
            set { ParOnRightCheckBox.Checked = value; }
        }

        public bool colour_contour
        {
            get { return ColourContourCheckBox.Checked; }
            set { ColourContourCheckBox.Checked = value; }
        }

        /// <summary>
        /// Text passes through unchanged in both directions: empty, blank or non-numeric input
        /// reaches the caller as-is, and parsing and range checks are the caller's job.
        /// </summary>
        public string plot_width
        {
            get { return PlotWidthTextBox.Text; }
            set { PlotWidthTextBox.Text = value; }
        }

        public string plot_height
        {
            get { return PlotHeightTextBox.Text; }
            set { PlotHeightTextBox.Text = value; }
        }

        public string axis_font_height
        {
            get { return AxisFontHeightTextBox.Text; }
            set { AxisFontHeightTextBox.Text = value; }
        }

        public string integ_font_height
        {
            get { return IntegFontHeightTextBox.Text; }
            set { IntegFontHeightTextBox.Text = value; }
        }

        public string par_font_height
        {
            get { return ParFontHeightTextBox.Text; }
            set { ParFontHeightTextBox.Text = value; }
        }

        public string peak_font_height
        {
            get { return PeakFontHeightTextBox.Text; }
            set { PeakFontHeightTextBox.Text = value; }
        }

        public string title_font_height
        {
            get { return TitleFontHeightTextBox.Text; }
            set { TitleFontHeightTextBox.Text = value; }
        }

        public string spect_pen_thickness
        {
            get { return SpectPenThicknessTextBox.Text; }
            set { SpectPenThicknessTextBox.Text = value; }
        }

        public string trace_offset
        {
            get { return TraceOffsetTextBox.Text; }
            set { TraceOffsetTextBox.Text = value; }
        }

        /// <summary>
        /// The swatch button's BackColor is the stored value, so repainting the button with another
        /// colour is the same as changing this property.
        /// </summary>
        public Color spect_colour
        {
            get { return SpectColourButton.BackColor; }
            set { SpectColourButton.BackColor = value; }
        }

        public Color sim_colour
        {
            get { return SimColourButton.BackColor; }
            set { SimColourButton.BackColor = value; }
        }

        public Color axis_colour
        {
            get { return AxisColourButton.BackColor; }
            set { AxisColourButton.BackColor = value; }
        }

        public Color integ_colour
        {
            get { return IntegColourButton.BackColor; }
            set { IntegColourButton.BackColor = value; }
        }

        /// <summary>
        /// Casts sender to Control, so this handler only works when attached to a control's Click
        /// event. Whatever colour pick_colour leaves on that control's BackColor is what the colour
        /// properties then report.
        /// </summary>
        private void colour_button_Click(object sender, EventArgs e)
        {
            DisplayColourDlg.pick_colour((Control)sender, this);
        }
    }
}
