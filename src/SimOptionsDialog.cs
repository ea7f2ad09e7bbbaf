/*
 * Wraps the options form's controls as plain properties so a caller can fill the form, show it and
 * read the values back. Each bool property mirrors a radio button or check box, and each string
 * property mirrors one text box's Text with no checking or conversion. Whatever sits in a box when
 * it is read is returned, whatever DialogResult the form closed with. The designer partial
 * supplies the layout, where AddField places every caption and text box.
 */
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Simulation options (lineshape, linewidths, spectrum size), the iteration options and the
    /// DNMR exchange parameters. Values travel as raw text; the caller parses them. With data
    /// loaded the spectrum box (offset, sw, sf, size) is disabled, because the caller neither
    /// fills nor reads it then. OK and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class SimOptionsDialog : Form
    {
        public SimOptionsDialog(bool data_loaded)
        {
            // Must run first, because the group boxes and text boxes that the next line and every
            // property touch do not exist until it builds them.
            InitializeComponent();
            // Disabling the group box disables its labels and four text boxes together, but the
            // properties below still read and write their Text.
            SpectrumGroupBox.Enabled = !data_loaded;
        }

        /// <summary>
        /// true = Lorentzian, false = Gaussian.
        /// </summary>
        public bool lineshape
        {
            // Only the Lorentzian button is consulted, so if neither button is checked the getter
            // reports Gaussian (false).
            get { return LorentzianRadioButton.Checked; }
            set
            {
                // Both buttons are set because unchecking Lorentzian alone would leave neither
                // checked. For value false, Lorentzian goes off and Gaussian on, and the getter
                // then returns false.
                LorentzianRadioButton.Checked = value;
                GaussianRadioButton.Checked = !value;
            }
        }

        public bool optimize { get { return OptimizeCheckBox.Checked; } set { OptimizeCheckBox.Checked = value; } }
        public bool autoassign { get { return AutoassignCheckBox.Checked; } set { AutoassignCheckBox.Checked = value; } }
        public bool autoignore { get { return AutoignoreCheckBox.Checked; } set { AutoignoreCheckBox.Checked = value; } }
        public bool mu { get { return MutualExchangeCheckBox.Checked; } set { MutualExchangeCheckBox.Checked = value; } }

        public string linewidth { get { return LinewidthTextBox.Text; } set { LinewidthTextBox.Text = value; } }
        public string group_linewidth { get { return GroupLinewidthTextBox.Text; } set { GroupLinewidthTextBox.Text = value; } }
        public string trans_thresh { get { return TransThreshTextBox.Text; } set { TransThreshTextBox.Text = value; } }
        /// <summary>
        /// These four belong to the spectrum group that the constructor may disable; the properties
        /// still work on the disabled boxes.
        /// </summary>
        public string offset { get { return OffsetTextBox.Text; } set { OffsetTextBox.Text = value; } }
        public string sw { get { return SwTextBox.Text; } set { SwTextBox.Text = value; } }
        public string sf { get { return SfTextBox.Text; } set { SfTextBox.Text = value; } }
        public string size { get { return SizeTextBox.Text; } set { SizeTextBox.Text = value; } }
        public string itrlim { get { return ItrlimTextBox.Text; } set { ItrlimTextBox.Text = value; } }
        public string rmslim { get { return RmslimTextBox.Text; } set { RmslimTextBox.Text = value; } }
        public string asnrms { get { return AsnrmsTextBox.Text; } set { AsnrmsTextBox.Text = value; } }
        public string rngfra { get { return RngfraTextBox.Text; } set { RngfraTextBox.Text = value; } }
        public string asnlim { get { return AsnlimTextBox.Text; } set { AsnlimTextBox.Text = value; } }
        public string ignlim { get { return IgnlimTextBox.Text; } set { IgnlimTextBox.Text = value; } }
        public string asnmod { get { return AsnmodTextBox.Text; } set { AsnmodTextBox.Text = value; } }
        public string t2 { get { return T2TextBox.Text; } set { T2TextBox.Text = value; } }
        public string rc12 { get { return Rc12TextBox.Text; } set { Rc12TextBox.Text = value; } }
        public string rc13 { get { return Rc13TextBox.Text; } set { Rc13TextBox.Text = value; } }
        public string rc23 { get { return Rc23TextBox.Text; } set { Rc23TextBox.Text = value; } }
        public string nconfig { get { return NconfigTextBox.Text; } set { NconfigTextBox.Text = value; } }
        /// <summary>
        /// These are the five boxes of the permutation vector 2 row, from left to right. AddField
        /// gives them width 28 at x = 140 + i * 31, so pv21 sits at 140 and pv25 at 264.
        /// </summary>
        public string pv21 { get { return Pv21TextBox.Text; } set { Pv21TextBox.Text = value; } }
        public string pv22 { get { return Pv22TextBox.Text; } set { Pv22TextBox.Text = value; } }
        public string pv23 { get { return Pv23TextBox.Text; } set { Pv23TextBox.Text = value; } }
        public string pv24 { get { return Pv24TextBox.Text; } set { Pv24TextBox.Text = value; } }
        public string pv25 { get { return Pv25TextBox.Text; } set { Pv25TextBox.Text = value; } }
        /// <summary>
        /// These use the same five-box layout on the permutation vector 3 row.
        /// </summary>
        public string pv31 { get { return Pv31TextBox.Text; } set { Pv31TextBox.Text = value; } }
        public string pv32 { get { return Pv32TextBox.Text; } set { Pv32TextBox.Text = value; } }
        public string pv33 { get { return Pv33TextBox.Text; } set { Pv33TextBox.Text = value; } }
        public string pv34 { get { return Pv34TextBox.Text; } set { Pv34TextBox.Text = value; } }
        public string pv35 { get { return Pv35TextBox.Text; } set { Pv35TextBox.Text = value; } }
        public string pop1 { get { return Pop1TextBox.Text; } set { Pop1TextBox.Text = value; } }
        public string pop2 { get { return Pop2TextBox.Text; } set { Pop2TextBox.Text = value; } }
        public string pop3 { get { return Pop3TextBox.Text; } set { Pop3TextBox.Text = value; } }
        /// <summary>
        /// Although declared last, this box sits in the Simulation group under the transition
        /// threshold, so it stays editable when data is loaded.
        /// </summary>
        public string time_out { get { return TimeOutTextBox.Text; } set { TimeOutTextBox.Text = value; } }
    }
}
