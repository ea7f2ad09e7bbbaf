using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modeless panel for adjusting one deconvolution peak, selected by a 1-based index. Each
    /// button raises its event with the dialog as sender; the handlers read and write the peak's
    /// values through the properties.
    /// </summary>
    public partial class DeconDialog : Form
    {
        public EventHandler
            IndexChanged, FreqPlus, FreqMinus, FreqOpt, AmplitudePlus, AmplitudeMinus, AmplitudeOpt,
            WidthPlus, WidthMinus, WidthOpt, GaussPlus, GaussMinus, GaussOpt,
            Apply, Optimize, Stack, List, Dump, Rescale, CloseDialog;

        /// <summary>
        /// The index runs from 1 to n_peaks in steps of one and starts at 1, the peak the caller
        /// fills in before Show().
        /// </summary>
        public DeconDialog(int n_peaks)
        {
            InitializeComponent();
            IndexNumericUpDown.Maximum = n_peaks;
        }

        /// <summary>
        /// 1-based peak number.
        /// </summary>
        public int index
        {
            get { return (int)IndexNumericUpDown.Value; }
        }

        /// <summary>
        /// Frequency (ppm), amplitude, width (Hz) and %Gauss as raw text; the caller converts them.
        /// </summary>
        public string frequency
        {
            get { return FrequencyTextBox.Text; }
            set { FrequencyTextBox.Text = value; }
        }

        public string amplitude
        {
            get { return AmplitudeTextBox.Text; }
            set { AmplitudeTextBox.Text = value; }
        }

        public string width
        {
            get { return WidthTextBox.Text; }
            set { WidthTextBox.Text = value; }
        }

        public string gauss
        {
            get { return GaussTextBox.Text; }
            set { GaussTextBox.Text = value; }
        }

        /// <summary>
        /// Shown read-only.
        /// </summary>
        public string rms
        {
            get { return RmsTextBox.Text; }
            set { RmsTextBox.Text = value; }
        }

        private void raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, new System.EventArgs());
        }

        private void IndexNumericUpDown_ValueChanged(object sender, EventArgs e) { raise(IndexChanged); }
        private void FreqPlusButton_Click(object sender, EventArgs e) { raise(FreqPlus); }
        private void FreqMinusButton_Click(object sender, EventArgs e) { raise(FreqMinus); }
        private void FreqOptButton_Click(object sender, EventArgs e) { raise(FreqOpt); }
        private void AmplitudePlusButton_Click(object sender, EventArgs e) { raise(AmplitudePlus); }
        private void AmplitudeMinusButton_Click(object sender, EventArgs e) { raise(AmplitudeMinus); }
        private void AmplitudeOptButton_Click(object sender, EventArgs e) { raise(AmplitudeOpt); }
        private void WidthPlusButton_Click(object sender, EventArgs e) { raise(WidthPlus); }
        private void WidthMinusButton_Click(object sender, EventArgs e) { raise(WidthMinus); }
        private void WidthOptButton_Click(object sender, EventArgs e) { raise(WidthOpt); }
        private void GaussPlusButton_Click(object sender, EventArgs e) { raise(GaussPlus); }
        private void GaussMinusButton_Click(object sender, EventArgs e) { raise(GaussMinus); }
        private void GaussOptButton_Click(object sender, EventArgs e) { raise(GaussOpt); }
        private void ApplyButton_Click(object sender, EventArgs e) { raise(Apply); }
        private void OptimizeButton_Click(object sender, EventArgs e) { raise(Optimize); }
        private void StackButton_Click(object sender, EventArgs e) { raise(Stack); }
        private void ListButton_Click(object sender, EventArgs e) { raise(List); }
        private void DumpButton_Click(object sender, EventArgs e) { raise(Dump); }
        private void RescaleButton_Click(object sender, EventArgs e) { raise(Rescale); }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The main form's handler for CloseDialog does nothing, so the dialog closes itself
            // after raising it, as in IntegDialog.
            raise(CloseDialog);
            Close();
        }
    }
}
