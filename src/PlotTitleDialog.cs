namespace SpinWorks
{
    using System.Windows.Forms;

    /// <summary>
    /// Prompts user to edit or enter the plot title
    /// </summary>
    public partial class PlotTitleDialog : Form
    {
        #region Constructor
        /// <summary>
        /// Default constructor for PlotTitleDialog class
        /// </summary>
        public PlotTitleDialog()
        {
            // OK returns DialogResult.OK, so callers set title before ShowDialog and read it back
            // afterwards.
            this.InitializeComponent();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the plot title
        /// </summary>
        public string title
        {
            // The text box is multiline, so the title may contain line breaks.
            get { return this.PlotTitleTextBox.Text; }
            set { this.PlotTitleTextBox.Text = value; }
        }
        #endregion
    }
}
