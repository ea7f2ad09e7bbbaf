/*
 * Gives a window of file-name, multiplier and phase fields with a button for each FID operation,
 * and hands the real work to outside subscribers. Callers can prefill each field through the
 * string properties, then attach handlers to the public delegate fields. A button click invokes
 * its delegate with the dialog as sender, so the handler reads the current field text back through
 * the same properties.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modeless panel for operations on FID and ser files. Each button raises its event with the
    /// dialog as sender; the handlers read the file names (relative to the data folder),
    /// multipliers and phases back as raw text and parse them.
    /// </summary>
    public partial class FID_MathDialog : Form
    {
        /// <summary>
        /// These are plain public delegate fields, not events, so code outside the class can
        /// overwrite or invoke them. Each one stays null until something is assigned, and a null
        /// field makes its button do nothing.
        /// </summary>
        public EventHandler
            split_t1, save_fid, phase_fid_file, phase_fid, combine_fids, add_sub_fids;

        public FID_MathDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every property is a direct pass-through to one text box, with no trimming or validation.
        /// The getter can return an empty string, and the setter replaces whatever the user typed.
        /// </summary>
        public string real_file
        {
            get { return RealFileTextBox.Text; }
            set { RealFileTextBox.Text = value; }
        }

        public string imag_file
        {
            get { return ImagFileTextBox.Text; }
            set { ImagFileTextBox.Text = value; }
        }

        public string fid_output
        {
            get { return FidOutputTextBox.Text; }
            set { FidOutputTextBox.Text = value; }
        }

        public string phase_fid_file_inout
        {
            get { return PhaseFidFileInoutTextBox.Text; }
            set { PhaseFidFileInoutTextBox.Text = value; }
        }

        public string phase0_file
        {
            get { return Phase0FileTextBox.Text; }
            set { Phase0FileTextBox.Text = value; }
        }

        public string phase_incr_file
        {
            get { return PhaseIncrFileTextBox.Text; }
            set { PhaseIncrFileTextBox.Text = value; }
        }

        public string phase_fid_output
        {
            get { return PhaseFidOutputTextBox.Text; }
            set { PhaseFidOutputTextBox.Text = value; }
        }

        /// <summary>
        /// Phases and multipliers are exposed only as strings. Any number conversion, and any
        /// handling of text that is not a valid number, is up to the subscriber.
        /// </summary>
        public string phase0
        {
            get { return Phase0TextBox.Text; }
            set { Phase0TextBox.Text = value; }
        }

        public string phase_incr
        {
            get { return PhaseIncrTextBox.Text; }
            set { PhaseIncrTextBox.Text = value; }
        }

        public string fid1
        {
            get { return Fid1TextBox.Text; }
            set { Fid1TextBox.Text = value; }
        }

        public string fid1_mult
        {
            get { return Fid1MultTextBox.Text; }
            set { Fid1MultTextBox.Text = value; }
        }

        public string fid2
        {
            get { return Fid2TextBox.Text; }
            set { Fid2TextBox.Text = value; }
        }

        public string fid2_mult
        {
            get { return Fid2MultTextBox.Text; }
            set { Fid2MultTextBox.Text = value; }
        }

        public string fid_result
        {
            get { return FidResultTextBox.Text; }
            set { FidResultTextBox.Text = value; }
        }

        private void SplitButton_Click(object sender, EventArgs e)
        {
            // The null check keeps a click with no subscriber from throwing. A new EventArgs is
            // passed, since the handlers get their input from the sender's properties.
            if (split_t1 != null)
                split_t1(this, new System.EventArgs());
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (save_fid != null)
                save_fid(this, new System.EventArgs());
        }

        private void PhaseFileButton_Click(object sender, EventArgs e)
        {
            if (phase_fid_file != null)
                phase_fid_file(this, new System.EventArgs());
        }

        private void PhaseFidButton_Click(object sender, EventArgs e)
        {
            if (phase_fid != null)
                phase_fid(this, new System.EventArgs());
        }

        private void CombineButton_Click(object sender, EventArgs e)
        {
            if (combine_fids != null)
                combine_fids(this, new System.EventArgs());
        }

        private void AddSubButton_Click(object sender, EventArgs e)
        {
            if (add_sub_fids != null)
                add_sub_fids(this, new System.EventArgs());
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Close hides the form, and disposes it if it was opened with Show rather than
            // ShowDialog. Handlers should then stop using their reference to the dialog.
            Close();
        }
    }
}
