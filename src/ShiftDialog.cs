/*
 * Builds twelve rows of shift controls beneath the designer's headers and exposes each cell
 * through its own property. The properties only read or write the controls, so nothing is parsed
 * or checked here apart from clamping the spin index. The unit field and the ppm radio button
 * track the frequency unit: the shift_unit setter moves both at once, while a user click moves
 * only the button, after which the change handler rewrites the frequencies with sf and updates the
 * field. A caller may fill the frequencies and set shift_unit in either order without triggering a
 * conversion.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Edits the twelve chemical-shift rows of the spin system: type (number of nuclei), label,
    /// species, spin, frequency and iterate flag, and the unit of the frequencies. Values travel
    /// as raw text; the caller skips rows whose type is empty or "0" and parses the frequencies.
    /// OK and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class ShiftDialog : Form
    {
        /// <summary>
        /// Sizes the arrays below and bounds the constructor loop. The per-row properties index the
        /// arrays with fixed numbers 0 to 11, so lowering this makes them throw
        /// IndexOutOfRangeException, and raising it gives rows with no accessors.
        /// </summary>
        private const int n_rows = 12;

        /// <summary>
        /// Parallel arrays: entry i of each is a cell of row i, and the constructor fills all of
        /// them before any property can be used.
        /// </summary>
        private ComboBox[] type_box = new ComboBox[n_rows];
        private TextBox[] label_box = new TextBox[n_rows];
        private TextBox[] species_box = new TextBox[n_rows];
        private ComboBox[] spin_box = new ComboBox[n_rows];
        private TextBox[] freq_box = new TextBox[n_rows];
        private CheckBox[] iterate_box = new CheckBox[n_rows];

        // Spectrometer frequency in MHz, and the unit the frequency boxes are written in
        // (0 = Hz, 1 = ppm).
        private double sf;
        /// <summary>
        /// Starts at 0, matching the Hz button the designer checks, so no conversion runs before
        /// the caller sets a unit. It differs from shift_unit only while a user switch is being
        /// handled.
        /// </summary>
        private int unit;

        /// <param name="sf">spectrometer frequency in MHz, used to convert the frequencies
        /// when the user switches between Hz and ppm</param>
        public ShiftDialog(double sf)
        {
            // Read again on every unit switch as the number of Hz per ppm.
            this.sf = sf;

            // One row per shift, under the column headers of the designer. Layout stays suspended
            // until the rows are in, so the form's automatic scaling covers them as well.
            SuspendLayout();
            InitializeComponent();
            for (int i = 0; i < n_rows; i++)
            {
                // Rows start below the headers at y = 9 and are 26 pixels apart: row 0 at 28, row
                // 11 at 28 + 11 * 26 = 314, which keeps the last row clear of the unit group box
                // at 342.
                int y = 28 + i * 26;

                type_box[i] = new ComboBox();
                // The default DropDown style lets the user type any text, so the list only offers
                // choices; the value handed back may be empty, "0" or anything typed.
                type_box[i].Items.AddRange(new object[] { "1", "2", "3", "4", "2*1", "2*2", "2*3" });
                // The first five columns use the same x as their headers in the designer (12, 78,
                // 164, 230, 296), so moving a header means moving its column here too.
                type_box[i].Location = new Point(12, y);
                type_box[i].Size = new Size(60, 21);

                label_box[i] = new TextBox();
                label_box[i].Location = new Point(78, y);
                label_box[i].Size = new Size(80, 20);

                species_box[i] = new TextBox();
                species_box[i].Location = new Point(164, y);
                species_box[i].Size = new Size(60, 20);

                // Index k stands for spin = k + 1 in the spin-system file, that is I = (k + 1) / 2.
                spin_box[i] = new ComboBox();
                // DropDownList forbids typed text, so together with index 0 selected here and the
                // clamp in set_spin, the spin properties always return an index from 0 to 8.
                spin_box[i].DropDownStyle = ComboBoxStyle.DropDownList;
                spin_box[i].Items.AddRange(new object[] { "1/2", "1", "3/2", "2", "5/2", "3", "7/2", "4", "9/2" });
                spin_box[i].SelectedIndex = 0;
                spin_box[i].Location = new Point(230, y);
                spin_box[i].Size = new Size(60, 21);

                freq_box[i] = new TextBox();
                freq_box[i].Location = new Point(296, y);
                freq_box[i].Size = new Size(90, 20);

                iterate_box[i] = new CheckBox();
                // Placed right of the 36-pixel-wide header at x = 392 so the box sits roughly
                // under its text, and 3 pixels down to line up with the text boxes of the row.
                iterate_box[i].Location = new Point(404, y + 3);
                iterate_box[i].Size = new Size(15, 14);

                // Added after the designer's controls, so these rows follow the headers, unit box
                // and buttons in the form's Controls collection.
                Controls.AddRange(new Control[] { type_box[i], label_box[i], species_box[i], spin_box[i], freq_box[i], iterate_box[i] });
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// 0 = Hz, 1 = ppm. Setting it only marks the unit of the values already in the boxes;
        /// when the user switches the unit, PpmRadioButton_CheckedChanged converts them.
        /// </summary>
        public int shift_unit
        {
            // Reads the radio button rather than the unit field, so inside the change handler it
            // already gives the newly chosen unit.
            get { return PpmRadioButton.Checked ? 1 : 0; }
            set
            {
                // Any value other than 1 is taken as Hz. The field is set before the radio buttons
                // because checking them raises PpmRadioButton_CheckedChanged; with unit already
                // equal to the new choice the handler returns at once and the loaded values stay
                // as they are.
                unit = (value == 1) ? 1 : 0;
                HzRadioButton.Checked = (unit == 0);
                PpmRadioButton.Checked = (unit == 1);
            }
        }

        /// <summary>
        /// Rewrites every frequency that parses in the newly chosen unit (Hz = ppm * sf), to the
        /// caller's four decimals. A box that does not parse is left as it is.
        /// </summary>
        private void PpmRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // True when the change came from the shift_unit setter, or when the boxes are already
            // in the chosen unit.
            if (shift_unit == unit) return;
            // Example with sf = 400: switching to Hz turns 2.5 ppm into 2.5 * 400 = 1000.0000, and
            // switching back turns 1000 into 1000 / 400 = 2.5000.
            double factor = (shift_unit == 1) ? 1.0 / sf : sf;
            foreach (TextBox box in freq_box)
            {
                double f;
                // NumberStyles.Float accepts a sign, decimal point, exponent and surrounding white
                // space but no group separators, so an empty box or one with a thousands separator
                // fails and keeps its text.
                if (double.TryParse(box.Text, NumberStyles.Float, SW_main.num_format, out f))
                    box.Text = string.Format(SW_main.num_format, "{0:F4}", f * factor);
            }
            // Recorded only after every box is rewritten, so the next switch converts from the
            // unit the boxes now hold.
            unit = shift_unit;
        }

        /// <summary>
        /// The spin index comes from a file; values past the list are clamped to its ends.
        /// </summary>
        private void set_spin(int row, int value)
        {
            // Example with the nine spins listed: 12 gives index 8 (9/2) and -3 gives index 0
            // (1/2).
            spin_box[row].SelectedIndex = Math.Max(0, Math.Min(value, spin_box[row].Items.Count - 1));
        }

        /// <summary>
        /// Each row has six accessors that read or write its cells directly; the string ones pass
        /// text through unchanged, so trimming, checking and parsing fall to the caller.
        /// </summary>
        public string type_0 { get { return type_box[0].Text; } set { type_box[0].Text = value; } }
        public string label_0 { get { return label_box[0].Text; } set { label_box[0].Text = value; } }
        public string species_0 { get { return species_box[0].Text; } set { species_box[0].Text = value; } }
        /// <summary>
        /// Gets and sets the list index, not the spin itself; index 2 is 3/2.
        /// </summary>
        public int spin_0 { get { return spin_box[0].SelectedIndex; } set { set_spin(0, value); } }
        /// <summary>
        /// The text is in whatever unit shift_unit reports when it is read, so the caller must read
        /// shift_unit along with the frequencies.
        /// </summary>
        public string freq_0 { get { return freq_box[0].Text; } set { freq_box[0].Text = value; } }
        /// <summary>
        /// Only the checked state; a unit switch leaves it untouched.
        /// </summary>
        public bool iterate_0 { get { return iterate_box[0].Checked; } set { iterate_box[0].Checked = value; } }

        public string type_1 { get { return type_box[1].Text; } set { type_box[1].Text = value; } }
        public string label_1 { get { return label_box[1].Text; } set { label_box[1].Text = value; } }
        public string species_1 { get { return species_box[1].Text; } set { species_box[1].Text = value; } }
        public int spin_1 { get { return spin_box[1].SelectedIndex; } set { set_spin(1, value); } }
        public string freq_1 { get { return freq_box[1].Text; } set { freq_box[1].Text = value; } }
        public bool iterate_1 { get { return iterate_box[1].Checked; } set { iterate_box[1].Checked = value; } }

        public string type_2 { get { return type_box[2].Text; } set { type_box[2].Text = value; } }
        public string label_2 { get { return label_box[2].Text; } set { label_box[2].Text = value; } }
        public string species_2 { get { return species_box[2].Text; } set { species_box[2].Text = value; } }
        public int spin_2 { get { return spin_box[2].SelectedIndex; } set { set_spin(2, value); } }
        public string freq_2 { get { return freq_box[2].Text; } set { freq_box[2].Text = value; } }
        public bool iterate_2 { get { return iterate_box[2].Checked; } set { iterate_box[2].Checked = value; } }

        public string type_3 { get { return type_box[3].Text; } set { type_box[3].Text = value; } }
        public string label_3 { get { return label_box[3].Text; } set { label_box[3].Text = value; } }
        public string species_3 { get { return species_box[3].Text; } set { species_box[3].Text = value; } }
        public int spin_3 { get { return spin_box[3].SelectedIndex; } set { set_spin(3, value); } }
        public string freq_3 { get { return freq_box[3].Text; } set { freq_box[3].Text = value; } }
        public bool iterate_3 { get { return iterate_box[3].Checked; } set { iterate_box[3].Checked = value; } }

        public string type_4 { get { return type_box[4].Text; } set { type_box[4].Text = value; } }
        public string label_4 { get { return label_box[4].Text; } set { label_box[4].Text = value; } }
        public string species_4 { get { return species_box[4].Text; } set { species_box[4].Text = value; } }
        public int spin_4 { get { return spin_box[4].SelectedIndex; } set { set_spin(4, value); } }
        public string freq_4 { get { return freq_box[4].Text; } set { freq_box[4].Text = value; } }
        public bool iterate_4 { get { return iterate_box[4].Checked; } set { iterate_box[4].Checked = value; } }

        public string type_5 { get { return type_box[5].Text; } set { type_box[5].Text = value; } }
        public string label_5 { get { return label_box[5].Text; } set { label_box[5].Text = value; } }
        public string species_5 { get { return species_box[5].Text; } set { species_box[5].Text = value; } }
        public int spin_5 { get { return spin_box[5].SelectedIndex; } set { set_spin(5, value); } }
        public string freq_5 { get { return freq_box[5].Text; } set { freq_box[5].Text = value; } }
        public bool iterate_5 { get { return iterate_box[5].Checked; } set { iterate_box[5].Checked = value; } }

        public string type_6 { get { return type_box[6].Text; } set { type_box[6].Text = value; } }
        public string label_6 { get { return label_box[6].Text; } set { label_box[6].Text = value; } }
        public string species_6 { get { return species_box[6].Text; } set { species_box[6].Text = value; } }
        public int spin_6 { get { return spin_box[6].SelectedIndex; } set { set_spin(6, value); } }
        public string freq_6 { get { return freq_box[6].Text; } set { freq_box[6].Text = value; } }
        public bool iterate_6 { get { return iterate_box[6].Checked; } set { iterate_box[6].Checked = value; } }

        public string type_7 { get { return type_box[7].Text; } set { type_box[7].Text = value; } }
        public string label_7 { get { return label_box[7].Text; } set { label_box[7].Text = value; } }
        public string species_7 { get { return species_box[7].Text; } set { species_box[7].Text = value; } }
        public int spin_7 { get { return spin_box[7].SelectedIndex; } set { set_spin(7, value); } }
        public string freq_7 { get { return freq_box[7].Text; } set { freq_box[7].Text = value; } }
        public bool iterate_7 { get { return iterate_box[7].Checked; } set { iterate_box[7].Checked = value; } }

        public string type_8 { get { return type_box[8].Text; } set { type_box[8].Text = value; } }
        public string label_8 { get { return label_box[8].Text; } set { label_box[8].Text = value; } }
        public string species_8 { get { return species_box[8].Text; } set { species_box[8].Text = value; } }
        public int spin_8 { get { return spin_box[8].SelectedIndex; } set { set_spin(8, value); } }
        public string freq_8 { get { return freq_box[8].Text; } set { freq_box[8].Text = value; } }
        public bool iterate_8 { get { return iterate_box[8].Checked; } set { iterate_box[8].Checked = value; } }

        public string type_9 { get { return type_box[9].Text; } set { type_box[9].Text = value; } }
        public string label_9 { get { return label_box[9].Text; } set { label_box[9].Text = value; } }
        public string species_9 { get { return species_box[9].Text; } set { species_box[9].Text = value; } }
        public int spin_9 { get { return spin_box[9].SelectedIndex; } set { set_spin(9, value); } }
        public string freq_9 { get { return freq_box[9].Text; } set { freq_box[9].Text = value; } }
        public bool iterate_9 { get { return iterate_box[9].Checked; } set { iterate_box[9].Checked = value; } }

        public string type_10 { get { return type_box[10].Text; } set { type_box[10].Text = value; } }
        public string label_10 { get { return label_box[10].Text; } set { label_box[10].Text = value; } }
        public string species_10 { get { return species_box[10].Text; } set { species_box[10].Text = value; } }
        public int spin_10 { get { return spin_box[10].SelectedIndex; } set { set_spin(10, value); } }
        public string freq_10 { get { return freq_box[10].Text; } set { freq_box[10].Text = value; } }
        public bool iterate_10 { get { return iterate_box[10].Checked; } set { iterate_box[10].Checked = value; } }

        /// <summary>
        /// Last row, index n_rows - 1; each row from 0 to 11 has its own group of six properties,
        /// matching the arrays built in the constructor.
        /// </summary>
        public string type_11 { get { return type_box[11].Text; } set { type_box[11].Text = value; } }
        public string label_11 { get { return label_box[11].Text; } set { label_box[11].Text = value; } }
        public string species_11 { get { return species_box[11].Text; } set { species_box[11].Text = value; } }
        public int spin_11 { get { return spin_box[11].SelectedIndex; } set { set_spin(11, value); } }
        public string freq_11 { get { return freq_box[11].Text; } set { freq_box[11].Text = value; } }
        public bool iterate_11 { get { return iterate_box[11].Checked; } set { iterate_box[11].Checked = value; } }
    }
}
