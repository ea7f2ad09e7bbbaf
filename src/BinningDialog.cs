using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Binning limits and width in ppm as raw text, and the binning method. OK and Cancel set
    /// DialogResult through the designer.
    /// </summary>
    public partial class BinningDialog : Form
    {
        public BinningDialog()
        {
            InitializeComponent();
        }

        public string bin_start
        {
            get { return BinStartTextBox.Text; }
            set { BinStartTextBox.Text = value; }
        }

        public string bin_end
        {
            get { return BinEndTextBox.Text; }
            set { BinEndTextBox.Text = value; }
        }

        public string bin_width
        {
            get { return BinWidthTextBox.Text; }
            set { BinWidthTextBox.Text = value; }
        }

        /// <summary>
        /// 0 = integral, 1 = maximum, 2 = mean, as PeakPick lists the bins.
        /// </summary>
        public int method
        {
            get
            {
                if (MaximumRadioButton.Checked) return 1;
                if (MeanRadioButton.Checked) return 2;
                return 0;
            }
            set
            {
                IntegralRadioButton.Checked = (value == 0);
                MaximumRadioButton.Checked = (value == 1);
                MeanRadioButton.Checked = (value == 2);
            }
        }
    }
}
