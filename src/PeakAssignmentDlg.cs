using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modal editor of one 2D peak's label and its COSY, TOCSY, NOESY and HMBC partners, one ppm
    /// value per line. The texts are raw; the caller parses them (PeakPick.parse_assignments).
    /// The caller sets the title and the F2/F1 position lines.
    /// </summary>
    public partial class PeakAssignmentDlg : Form
    {
        public PeakAssignmentDlg()
        {
            InitializeComponent();
        }

        public string label
        {
            get { return LabelTextBox.Text; }
            set { LabelTextBox.Text = value; }
        }

        public string f2
        {
            set { F2Label.Text = value; }
        }

        public string f1
        {
            set { F1Label.Text = value; }
        }

        public string COSY_text
        {
            get { return COSYTextBox.Text; }
            set { COSYTextBox.Text = value; }
        }

        public string TOCSY_text
        {
            get { return TOCSYTextBox.Text; }
            set { TOCSYTextBox.Text = value; }
        }

        public string NOESY_text
        {
            get { return NOESYTextBox.Text; }
            set { NOESYTextBox.Text = value; }
        }

        public string HMBC_text
        {
            get { return HMBCTextBox.Text; }
            set { HMBCTextBox.Text = value; }
        }
    }
}
