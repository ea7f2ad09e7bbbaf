namespace SpinWorks
{
    using System.Windows.Forms;

    /// <summary>
    /// Prompts user for number of digits to display to right of decimal place in peak picking listing
    /// </summary>
    public partial class DigitsDialog : Form
    {
        #region Constructor
        /// <summary>
        /// Default constructor for DigitsDialog class
        /// </summary>
        public DigitsDialog()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets number of digits to display to the right of the decimal
        /// </summary>
        public decimal digits
        {
            // The spinner allows 0 to 8; setting a value outside that range throws
            // ArgumentOutOfRangeException.
            get { return this.DigitsNumericUpDown.Value; }
            set { this.DigitsNumericUpDown.Value = value; }
        }
        #endregion
    }
}
