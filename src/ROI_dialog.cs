/*
 * Shows three regions, each with a left and a right bound for F2 and for F1, and exposes them as
 * twelve string properties that read and write the text boxes directly. The caller sets the
 * properties, shows the form and reads them back. OK and Cancel end the dialog through the
 * DialogResult values set in the designer code. Nothing here parses or validates, so callers get
 * whatever text was typed, including empty text.
 */
using System.Windows.Forms;

namespace SpinWorks
{
    public partial class ROI_dialog : Form
    {
        /// <summary>
        /// InitializeComponent must run before any property is used, because every accessor uses a
        /// text box that it creates.
        /// </summary>
        public ROI_dialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each accessor passes straight through to its box, so a set shows at once and a get
        /// returns the current, possibly edited, text.
        /// </summary>
        public string roi_1_f2_left
        {
            set { ROI_1_F2_left_textBox.Text = value; }
            get { return ROI_1_F2_left_textBox.Text; }
        }

        public string roi_1_f2_right
        {
            set { ROI_1_F2_right_textBox.Text = value; }
            get { return ROI_1_F2_right_textBox.Text; }
        }

        public string roi_1_f1_left
        {
            set { ROI_1_F1_left_textBox.Text = value; }
            get { return ROI_1_F1_left_textBox.Text; }
        }

        public string roi_1_f1_right
        {
            set { ROI_1_F1_right_textBox.Text = value; }
            get { return ROI_1_F1_right_textBox.Text; }
        }

        public string roi_2_f2_left
        {
            set { ROI_2_F2_left_textBox.Text = value; }
            get { return ROI_2_F2_left_textBox.Text; }
        }

        public string roi_2_f2_right
        {
            set { ROI_2_F2_right_textBox.Text = value; }
            get { return ROI_2_F2_right_textBox.Text; }
        }

        public string roi_2_f1_left
        {
            set { ROI_2_F1_left_textBox.Text = value; }
            get { return ROI_2_F1_left_textBox.Text; }
        }

        public string roi_2_f1_right
        {
            set { ROI_2_F1_right_textBox.Text = value; }
            get { return ROI_2_F1_right_textBox.Text; }
        }

        public string roi_3_f2_left
        {
            set { ROI_3_F2_left_textBox.Text = value; }
            get { return ROI_3_F2_left_textBox.Text; }
        }

        public string roi_3_f2_right
        {
            set { ROI_3_F2_right_textBox.Text = value; }
            get { return ROI_3_F2_right_textBox.Text; }
        }

        public string roi_3_f1_left
        {
            set { ROI_3_F1_left_textBox.Text = value; }
            get { return ROI_3_F1_left_textBox.Text; }
        }

        public string roi_3_f1_right
        {
            set { ROI_3_F1_right_textBox.Text = value; }
            get { return ROI_3_F1_right_textBox.Text; }
        }
    }
}
