using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// HOGWASH (1D) parameters. The numbers pass through as raw text for the caller to parse; OK
    /// and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class HogwashDialog : Form
    {
        public HogwashDialog()
        {
            InitializeComponent();
        }

        public string loop_gain
        {
            get { return LoopGainTextBox.Text; }
            set { LoopGainTextBox.Text = value; }
        }

        public string threshold
        {
            get { return ThresholdTextBox.Text; }
            set { ThresholdTextBox.Text = value; }
        }

        public string rec_width
        {
            get { return RecWidthTextBox.Text; }
            set { RecWidthTextBox.Text = value; }
        }

        public string fmask
        {
            get { return FmaskTextBox.Text; }
            set { FmaskTextBox.Text = value; }
        }

        public string frange
        {
            get { return FrangeTextBox.Text; }
            set { FrangeTextBox.Text = value; }
        }

        public string syn_mask_width
        {
            get { return SynMaskWidthTextBox.Text; }
            set { SynMaskWidthTextBox.Text = value; }
        }

        /// <summary>
        /// 0 = mask extracted from the spectrum, 1 = synthetic mask (hogwash.cs EXTRACTED/SYNTHETIC).
        /// </summary>
        public int synmask
        {
            get { return SynMaskCheckBox.Checked ? 1 : 0; }
            set { SynMaskCheckBox.Checked = (value == 1); }
        }

        /// <summary>
        /// 0 = Lorentzian, 1 = Gaussian mask shape (hogwash.cs LOREN/GAUSS).
        /// </summary>
        public int hw_mask_shape
        {
            get { return GaussMaskCheckBox.Checked ? 1 : 0; }
            set { GaussMaskCheckBox.Checked = (value == 1); }
        }
    }
}
