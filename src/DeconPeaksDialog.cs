using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Table of deconvolution peaks: per row the frequency (ppm), amplitude, width (Hz) and %Gauss
    /// as raw text, each with a check box that marks it for iteration. The caller fills the rows
    /// and reads them back; rows start empty, and the caller skips a row whose frequency is empty.
    /// </summary>
    public partial class DeconPeaksDialog : Form
    {
        public TextBox[] frequency, amplitude, width, gaussian;
        public CheckBox[] freq_iterate, amp_iterate, width_iterate, gauss_iterate;

        /// <summary>
        /// Builds n rows in the scrolling panel, under the column headings of the designer.
        /// </summary>
        public DeconPeaksDialog(int n)
        {
            // Layout stays suspended until the rows are in, so the form's font scaling covers
            // them too and they stay under their headings.
            SuspendLayout();
            InitializeComponent();
            frequency = new TextBox[n];
            amplitude = new TextBox[n];
            width = new TextBox[n];
            gaussian = new TextBox[n];
            freq_iterate = new CheckBox[n];
            amp_iterate = new CheckBox[n];
            width_iterate = new CheckBox[n];
            gauss_iterate = new CheckBox[n];
            for (int i = 0; i < n; i++)
            {
                int y = 4 + 26 * i;
                Label number = new Label();
                number.AutoSize = true;
                number.Location = new Point(12, y + 3);
                number.Text = string.Format("{0}", i + 1);
                RowsPanel.Controls.Add(number);
                frequency[i] = add_box(40, y);
                freq_iterate[i] = add_check(120, y);
                amplitude[i] = add_box(146, y);
                amp_iterate[i] = add_check(226, y);
                width[i] = add_box(252, y);
                width_iterate[i] = add_check(332, y);
                gaussian[i] = add_box(358, y);
                gauss_iterate[i] = add_check(438, y);
            }
            ResumeLayout(false);
        }

        private TextBox add_box(int x, int y)
        {
            TextBox box = new TextBox();
            box.Location = new Point(x, y);
            box.Size = new Size(76, 20);
            RowsPanel.Controls.Add(box);
            return box;
        }

        private CheckBox add_check(int x, int y)
        {
            CheckBox check = new CheckBox();
            check.Location = new Point(x, y + 3);
            check.Size = new Size(15, 14);
            RowsPanel.Controls.Add(check);
            return check;
        }
    }
}
