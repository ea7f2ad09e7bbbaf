using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Screen colours. Each colour is shown as the back colour of its button, and a click on the
    /// button picks a new one. OK and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class DisplayColourDlg : Form
    {
        public DisplayColourDlg()
        {
            InitializeComponent();
        }

        public Color back_colour
        {
            get { return BackColourButton.BackColor; }
            set { BackColourButton.BackColor = value; }
        }

        public Color spect_colour
        {
            get { return SpectColourButton.BackColor; }
            set { SpectColourButton.BackColor = value; }
        }

        public Color sim_colour
        {
            get { return SimColourButton.BackColor; }
            set { SimColourButton.BackColor = value; }
        }

        public Color axis_colour
        {
            get { return AxisColourButton.BackColor; }
            set { AxisColourButton.BackColor = value; }
        }

        public Color integ_colour
        {
            get { return IntegColourButton.BackColor; }
            set { IntegColourButton.BackColor = value; }
        }

        public Color cursor_colour
        {
            get { return CursorColourButton.BackColor; }
            set { CursorColourButton.BackColor = value; }
        }

        /// <summary>
        /// Opens a ColorDialog on the swatch's colour; OK there makes the pick the swatch's new
        /// back colour. PlotParDialog uses it for its swatches too.
        /// </summary>
        internal static void pick_colour(Control swatch, IWin32Window owner)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = swatch.BackColor;
                if (cd.ShowDialog(owner) == DialogResult.OK)
                    swatch.BackColor = cd.Color;
            }
        }

        private void colour_button_Click(object sender, EventArgs e)
        {
            pick_colour((Control)sender, this);
        }
    }
}
