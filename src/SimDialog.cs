using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modeless simulation panel. Each button raises its event with the dialog as sender; the
    /// DNMR3 and MEXICO handlers read the rate constant back through rc.
    /// </summary>
    public partial class SimDialog : Form
    {
        public EventHandler
            run_NUMMRIT, run_DNMR3, run_MEXICO, List, LoadOpt, Assign, Delete, find_cursor, calc_RMS;

        public SimDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exchange rate constant k(1,2) in 1/s as raw text; the caller converts it.
        /// </summary>
        public string rc
        {
            get { return RateTextBox.Text; }
            set { RateTextBox.Text = value; }
        }

        private void raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, new System.EventArgs());
        }

        private void NummritButton_Click(object sender, EventArgs e) { raise(run_NUMMRIT); }
        private void Dnmr3Button_Click(object sender, EventArgs e) { raise(run_DNMR3); }
        private void MexicoButton_Click(object sender, EventArgs e) { raise(run_MEXICO); }
        private void ListButton_Click(object sender, EventArgs e) { raise(List); }
        private void LoadOptButton_Click(object sender, EventArgs e) { raise(LoadOpt); }
        private void AssignButton_Click(object sender, EventArgs e) { raise(Assign); }
        private void DeleteButton_Click(object sender, EventArgs e) { raise(Delete); }
        private void FindCursorButton_Click(object sender, EventArgs e) { raise(find_cursor); }
        private void RmsButton_Click(object sender, EventArgs e) { raise(calc_RMS); }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
