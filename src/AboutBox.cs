using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Shows the program's version string; OK closes it.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            VersionLabel.Text = SW_main.version;
        }
    }
}
