using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Table of coupling constants shared by JCouplingDialog and DCouplingDialog: n slots, each a
    /// label, a value box and an iterate flag, laid out two to a line in a scrolling panel. The
    /// caller writes the labels and values into the public arrays and reads the values back as
    /// raw text. Slots whose label stays empty are hidden when the dialog opens. OK and Cancel set
    /// DialogResult through the designer.
    /// </summary>
    public partial class CouplingDialog : Form
    {
        public Label[] coupling_label;
        public TextBox[] coupling;
        public CheckBox[] coupling_iterate;

        public CouplingDialog(int n)
        {
            // Layout stays suspended until the slots are in, so the form's automatic scaling
            // covers them as well.
            SuspendLayout();
            InitializeComponent();

            coupling_label = new Label[n];
            coupling = new TextBox[n];
            coupling_iterate = new CheckBox[n];

            for (int i = 0; i < n; i++)
            {
                int x = 3 + (i % 2) * 315;
                int y = 3 + (i / 2) * 26;

                coupling_label[i] = new Label();
                coupling_label[i].Location = new Point(x, y);
                coupling_label[i].Size = new Size(150, 20);
                coupling_label[i].TextAlign = ContentAlignment.MiddleRight;

                coupling[i] = new TextBox();
                coupling[i].Location = new Point(x + 153, y);
                coupling[i].Size = new Size(80, 20);

                coupling_iterate[i] = new CheckBox();
                coupling_iterate[i].Location = new Point(x + 239, y + 1);
                coupling_iterate[i].Size = new Size(65, 18);
                coupling_iterate[i].Text = "iterate";

                CouplingPanel.Controls.AddRange(new Control[] { coupling_label[i], coupling[i], coupling_iterate[i] });
            }
            ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            for (int i = 0; i < coupling.Length; i++)
            {
                bool used = coupling_label[i].Text.Length > 0;
                coupling_label[i].Visible = used;
                coupling[i].Visible = used;
                coupling_iterate[i].Visible = used;
            }
            base.OnLoad(e);
        }
    }
}
