using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modeless panel for the stacked traces: per-trace scale and colours (selected by index) and
    /// the offsets, x size and label type of the whole stack. Each button raises its event with the
    /// dialog as sender; the handlers read the values back through the properties.
    /// </summary>
    public partial class StackDialog : Form
    {
        public EventHandler
            ScaleUp, ScaleDown, ScaleUpAll, ScaleDownAll, Rescale, Apply,
            DisplayColour, PrintColour, StackClose;

        private Color display_colour = Color.CornflowerBlue;
        private Color print_colour = Color.Black;

        public StackDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 1-based trace number. The spinner allows 1 to 1024 (the size of stack_trace); the
        /// handlers check it against the number of traces.
        /// </summary>
        public int index
        {
            get { return (int)IndexNumericUpDown.Value; }
            set { IndexNumericUpDown.Value = value; }
        }

        /// <summary>
        /// Offsets and x size in pixels as raw text; the caller converts them.
        /// </summary>
        public string offset_y
        {
            get { return OffsetYTextBox.Text; }
            set { OffsetYTextBox.Text = value; }
        }

        public string offset_x
        {
            get { return OffsetXTextBox.Text; }
            set { OffsetXTextBox.Text = value; }
        }

        public string size_x
        {
            get { return SizeXTextBox.Text; }
            set { SizeXTextBox.Text = value; }
        }

        /// <summary>
        /// 0 = trace number, 1 = title, 2 = data folder.
        /// </summary>
        public int label_type
        {
            get
            {
                if (TitleRadioButton.Checked) return 1;
                if (FolderRadioButton.Checked) return 2;
                return 0;
            }
            set
            {
                NumberRadioButton.Checked = (value == 0);
                TitleRadioButton.Checked = (value == 1);
                FolderRadioButton.Checked = (value == 2);
            }
        }

        public bool x_size_auto
        {
            get { return XSizeAutoCheckBox.Checked; }
            set { XSizeAutoCheckBox.Checked = value; }
        }

        public Color color
        {
            get { return display_colour; }
            set
            {
                display_colour = value;
                DisplayColourSwatch.BackColor = value;
            }
        }

        public Color print_color
        {
            get { return print_colour; }
            set
            {
                print_colour = value;
                PrintColourSwatch.BackColor = value;
            }
        }

        private void ScaleUpButton_Click(object sender, EventArgs e)
        {
            if (ScaleUp != null)
                ScaleUp(this, new System.EventArgs());
        }

        private void ScaleDownButton_Click(object sender, EventArgs e)
        {
            if (ScaleDown != null)
                ScaleDown(this, new System.EventArgs());
        }

        private void ScaleUpAllButton_Click(object sender, EventArgs e)
        {
            if (ScaleUpAll != null)
                ScaleUpAll(this, new System.EventArgs());
        }

        private void ScaleDownAllButton_Click(object sender, EventArgs e)
        {
            if (ScaleDownAll != null)
                ScaleDownAll(this, new System.EventArgs());
        }

        private void RescaleButton_Click(object sender, EventArgs e)
        {
            if (Rescale != null)
                Rescale(this, new System.EventArgs());
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (Apply != null)
                Apply(this, new System.EventArgs());
        }

        /// <summary>
        /// The colour buttons raise their event only when the user picks a colour with OK.
        /// </summary>
        private void DisplayColourButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = color;
                if (cd.ShowDialog(this) != DialogResult.OK)
                    return;
                color = cd.Color;
            }
            if (DisplayColour != null)
                DisplayColour(this, new System.EventArgs());
        }

        private void PrintColourButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = print_color;
                if (cd.ShowDialog(this) != DialogResult.OK)
                    return;
                print_color = cd.Color;
            }
            if (PrintColour != null)
                PrintColour(this, new System.EventArgs());
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // StackClose is raised before Close(), as in IntegDialog.
            if (StackClose != null)
                StackClose(this, new System.EventArgs());
            Close();
        }
    }
}
