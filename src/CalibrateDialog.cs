using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Reference values for the cursor point, direct and indirect, as raw text. The caller sets the
    /// axis labels and hides the indirect row for 1D display. OK and Cancel set DialogResult
    /// through the designer.
    /// </summary>
    public partial class CalibrateDialog : Form
    {
        public CalibrateDialog()
        {
            InitializeComponent();
        }

        public string ref_direct
        {
            get { return Cal_direct_TextBox.Text; }
            set { Cal_direct_TextBox.Text = value; }
        }

        public string ref_indirect
        {
            get { return Cal_indirect_TextBox.Text; }
            set { Cal_indirect_TextBox.Text = value; }
        }

        private void F1_zero_Click(object sender, EventArgs e)
        {
            Cal_indirect_TextBox.Text = "0";
        }
    }
}
