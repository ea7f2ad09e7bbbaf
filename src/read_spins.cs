/*
 * Loads a spin-system text file into sp in two passes. The first pass walks the file as blocks
 * separated by blank lines: options, a title, shifts grouped under species lines, couplings, and a
 * list of values to iterate. Couplings and iterate flags refer to shifts either by 1-based
 * single-digit positions or by labels, which label_to_index resolves against the shifts already
 * read. The second pass runs only for calc modes 0 and 1 and rescans every line for ##$ keyword
 * entries. An open or number-conversion failure in the first pass is shown, logged and returned as
 * -1; otherwise read returns 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace SpinWorks
{
    class read_spins
    {
        /// <summary>
        /// Blocks 0 to 4 match the values that section steps through in read, but read tests
        /// section against literal numbers.
        /// </summary>
        private const int FULL = 1;
        private const int OPTIONS = 0;
        private const int TITLE = 1;
        private const int SHIFTS = 2;
        private const int COUPLINGS = 3;
        private const int PARAMETERS = 4;

        /// <summary>
        /// Fills sp in place and touches gp only for the plot title; returns 1 after both passes,
        /// or -1 when the first pass cannot open the file or convert a value.
        /// </summary>
        public static int read(string FileName, global_par gp, sim_par sp, data_par q)
        {
            string SpinLine;
            string prevSpinLine = "";
            // Splitting on '=' as well as on whitespace lets entries be written either as 'key
            // value' or as 'key=value'. RemoveEmptyEntries drops runs of separators.
            char[] splitChars = { '=', '\t', ' ' };
            char[] splitChars2 = { ',' };
            string[] tokens;
            // Doubles are parsed with '.' as the decimal separator whatever the machine's culture.
            NumberFormatInfo NumberFormat = new NumberFormatInfo();
            NumberFormat.NumberDecimalSeparator = ".";
            // species and spin carry over from the latest species line to every following shift
            // line until another species line changes them; spin starts at 1.
            string species = "";

            int i;
            int j;
            int spin = 1;
            int options = 0;
             
            int section = 1;
            int his;
            int site, mult;
            StreamReader SpinFile;
            
            try
            {
                SpinFile = new StreamReader(FileName);
            }

            catch (Exception ex)
            {
                MessageBox.Show(string.Format("cannot open spin system file: \n{0}\n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format("cannot open spin system file: \n{0}\n{1}", FileName, ex.Message));
                return (-1);
            }

            // Uses the old n_shifts, which is zeroed below, to clear each shift loaded before and
            // the square of J values and flags among those shifts.
            for (i = 0; i < sp.n_shifts; i++)
            {
                sp.shifts[i].type = "";
                sp.shifts[i].freq = 0.00;
                sp.shifts[i].spin = 1;
                sp.shifts[i].species = "";
                sp.shifts[i].label = "";
                sp.shifts[i].iterate = false;
                for (j = 0; j < sp.n_shifts; j++)
                {
                    sp.j_coupling.value[i, j] = 0.00;
                    sp.j_coupling.iterate[i, j] = false;
                }
            }

            i = 0;
            section = 0;
            sp.n_shifts = 0;
            // init_sim is given the full MAX_SHIFTS capacity after n_shifts is zeroed. Shift lines
            // below then count n_shifts up again from 0.
            ss_util.init_sim(sim_par.MAX_SHIFTS, sp);

            while ((SpinLine = SpinFile.ReadLine()) != null) 
            {
                tokens = SpinLine.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                
                // A blank line closes the current block and restarts the entry index i: 0 options,
                // 1 title, 2 shifts, 3 couplings, 4 iterate list. Inside the shift block, a single
                // blank line does not advance.
                if (SpinLine.Length == 0 && section != 2 )
                {
                    section++;
                    i = 0;
                }

                // prevSpinLine still holds the previous line here, so only a second blank line in
                // a row moves section from 2 to 3.
                if (SpinLine.Length == 0 && prevSpinLine.Length == 0 && section == 2)
                {
                    section = 3;
                    i = 0;
                }

                // From here on prevSpinLine holds the current line. The later prevSpinLine.Length
                // != 0 tests therefore skip the current line when it is blank.
                prevSpinLine = SpinLine;

                if (section == 0)
                {
                    // Leading '#' characters are stripped, so '#optimize yes' and 'optimize yes'
                    // are read alike.
                    SpinLine = SpinLine.TrimStart('#');
                    tokens = SpinLine.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                    // Only lines with exactly two tokens are read as options, e.g.
                    // 'linewidth=0.8'; other lines and unknown keywords are passed over. For the
                    // yes/no flags, any value other than 'yes' sets 0.
                    if (tokens.Length == 2 && tokens[0].Length != 0)
                    {
                        try
                        {
                            if ((string.Equals(tokens[0], "optimize")))
                            {
                                if (string.Equals(tokens[1], "yes"))
                                {
                                    sp.optmiz = 1;
                                }

                                else
                                {
                                    sp.optmiz = 0;
                                }
                            }

                            else if (string.Equals(tokens[0], "autoassign"))
                            {
                                if (string.Equals(tokens[1], "yes"))
                                {
                                    sp.autasn = 1;
                                }

                                else
                                {
                                    sp.autasn = 0;
                                }
                            }

                            else if (string.Equals(tokens[0], "autoignore"))
                            {
                                if (string.Equals(tokens[1], "yes"))
                                {
                                    sp.autdel = 1;
                                }

                                else
                                {
                                    sp.autdel = 0;
                                }
                            }

                            else if (string.Equals(tokens[0], "linewidth"))
                            {
                                sp.group_linewidth = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "iterations"))
                            {
                                // Integer options use Convert.ToInt32 without NumberFormat. A
                                // value like '50.0' raises a conversion error, and read returns
                                // -1.
                                sp.itrlim = Convert.ToInt32(tokens[1]);
                            }

                            else if (string.Equals(tokens[0], "rmslimit"))
                            {
                                sp.rmslim = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "assignrms"))
                            {
                                sp.asnrms = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "assignlimit"))
                            {
                                sp.asnlim = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "ignorelimit"))
                            {
                                sp.ignlim = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "rangefraction"))
                            {
                                sp.rngfra = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            else if (string.Equals(tokens[0], "assignmod"))
                            {
                                sp.asnmod = Convert.ToInt32(tokens[1]);
                            }
                        }

                        catch (Exception ex)
                        {
                            // A bad value ends the whole read, and sp may already hold part of the
                            // file at that point.
                            MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                            return (-1);
                        }
                    }
                }


                if (section == 1)
                {
                    // Every line of block 1, including the blank line that opened it, overwrites
                    // title, so the last line of the block wins. The title is applied only when
                    // gp.data_array is null.
                    string title = SpinLine;
                    if (gp.data_array == null)
                    {
                        gp.plot_title = title;
                    }
                }

                else if (section == 2)
                {
                    // Lines made only of separators give no tokens and are skipped.
                    if (tokens.Length > 0)
                    {
                        // Only the first character decides whether a line is a shift.
                        char[] tokens_c = tokens[0].ToCharArray(0, 1);
                        // 'species H spin 2' sets both values for the shifts that follow. A third
                        // token other than 'spin' resets spin to 1, while a two-token species line
                        // keeps the previous spin.
                        if (string.Equals(tokens[0], "species"))
                        {
                            if (tokens.Length > 1) species = tokens[1];
                            if (tokens.Length > 2)
                            {
                                if (string.Equals(tokens[2], "spin"))
                                {
                                    try
                                    {
                                        spin = Convert.ToInt32(tokens[3]);
                                    }

                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                        return (-1);
                                    }
                                }

                                else
                                {
                                    spin = 1;
                                }
                            }
                        }

                        else if (is_digit(tokens_c[0]) && prevSpinLine.Length != 0)
                        {
                            sp.shifts[i].type = tokens[0];
                            try
                            {
                                // With shift_unit 1, the value is divided by q.SFO1, e.g. 2000
                                // with SFO1 400 gives 5; otherwise it is stored as written.
                                if (sp.shift_unit == 1)
                                {
                                    sp.shifts[i].freq = Convert.ToDouble(tokens[1], NumberFormat) / q.SFO1;
                                }

                                else
                                {
                                    sp.shifts[i].freq = Convert.ToDouble(tokens[1], NumberFormat);
                                }
                            }

                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }

                            sp.shifts[i].species = species;
                            sp.shifts[i].spin = spin;

                            if (tokens.Length > 3 && string.Equals(tokens[2], "name"))
                            {
                                sp.shifts[i].label = tokens[3];
                            }

                            // i and n_shifts rise together, so the nth shift line fills
                            // shifts[n-1]. Its 1-based position n is the digit later blocks use
                            // for it.
                            i++;
                            sp.n_shifts++;
                        }
                    }
                }

                else if (section == 3)
                {
                    if (prevSpinLine.Length != 0)
                    {
                        // A numeric key is two single-digit shift positions, e.g. '12 7.5' stores
                        // 7.5 at value[0,1] in the order written. A one-character key fails on
                        // tokens_c[1] inside the try and ends the read with -1.
                        char[] tokens_c = tokens[0].ToCharArray();
                        if (is_digit(tokens_c[0]))
                        {
                            try
                            {
                                site = Convert.ToInt32(tokens_c[0].ToString());
                                mult = Convert.ToInt32(tokens_c[1].ToString());
                                sp.j_coupling.value[site - 1, mult - 1] = Convert.ToDouble(tokens[1], NumberFormat);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }
                        }

                        else if (tokens_c[0] == 'j' && tokens_c[1] == '(')
                        {
                            tokens_c[0] = tokens_c[1] = tokens_c[tokens[0].Length - 1] = ' ';
                            char[] splitchar = { 'j', '(' };
                            string label_string = tokens[0].TrimStart(splitchar);
                            char[] splitchar2 = { ')' };
                            label_string = label_string.TrimEnd(splitchar2);
                            string[] labels = label_string.Split(splitChars2, StringSplitOptions.RemoveEmptyEntries);
                            site = label_to_index(labels[0], sp);
                            mult = label_to_index(labels[1], sp);

                            try
                            {
                                sp.j_coupling.value[site, mult] = Convert.ToDouble(tokens[1], NumberFormat);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }
                        }

                        else if (tokens_c[0] == 'd' && tokens_c[1] == '(')
                        {
                            tokens_c[0] = tokens_c[1] = tokens_c[tokens[0].Length - 1] = ' ';
                            char[] splitchar = { 'd', '(' };
                            string label_string = tokens[0].TrimStart(splitchar);
                            char[] splitchar2 = { ')' };
                            label_string = label_string.TrimEnd(splitchar2);
                            string[] labels = label_string.Split(splitChars2, StringSplitOptions.RemoveEmptyEntries);
                            site = label_to_index(labels[0], sp);
                            mult = label_to_index(labels[1], sp);
                            // d values are kept with the smaller index first, so d(Hb,Ha) and
                            // d(Ha,Hb) land in the same cell, e.g. indices 2 and 0 become [0,2].
                            if (site > mult)
                            {
                                his = site;
                                site = mult;
                                mult = his;
                            }

                            try
                            {
                                sp.d_coupling.value[site, mult] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }
                        }
                    }
                }

                else if (section == 4)
                {
                    // Each non-blank line names one value to iterate: '2' flags shift 2, '12'
                    // flags J between shifts 1 and 2, or the label forms v(label), j(a,b) and
                    // d(a,b). Any number after the key is not read.
                    if (prevSpinLine.Length != 0)
                    {
                        char[] tokens_c = tokens[0].ToCharArray();

                        if (is_digit(tokens_c[0]) && tokens[0].Length == 1)
                        {
                            options++;
                            try
                            {
                                site = Convert.ToInt32(tokens[0]);
                            }

                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }

                            // The digit is 1-based, so '3' sets shifts[2].iterate.
                            sp.shifts[site - 1].iterate = true;
                        }

                        else if (is_digit(tokens_c[0]) && tokens[0].Length == 2)
                        {
                            options++;
                            try
                            {
                                site = Convert.ToInt32(tokens_c[0].ToString());
                                mult = Convert.ToInt32(tokens_c[1].ToString());
                            }

                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                util.log_error(string.Format("conversion error: spin system file: \n{0} \n{1}", FileName, ex.Message));
                                return (-1);
                            }

                            // As in block 3, the two digits are 1-based and used in the order
                            // written, e.g. '21' flags [1,0].
                            sp.j_coupling.iterate[site - 1, mult - 1] = true;
                        }

                        else if (tokens_c[0] == 'v' && tokens_c[1] == '(')
                        {
                            options++;
                            tokens_c[0] = tokens_c[1] = tokens_c[tokens[0].Length - 1] = ' ';
                            char[] splitchar = { 'v', '(' };
                            string label_string = tokens[0].TrimStart(splitchar);
                            char[] splitchar2 = { ')' };
                            label_string = label_string.TrimEnd(splitchar2);
                            tokens[0] = label_string;
                            site = label_to_index(tokens[0], sp);
                            // v(label) flags one shift by its label; an unmatched label resolves
                            // to index 0.
                            sp.shifts[site].iterate = true;
                        }

                        else if (tokens_c[0] == 'j' && tokens_c[1] == '(')
                        {
                            options++;
                            tokens_c[0] = tokens_c[1] = tokens_c[tokens[0].Length - 1] = ' ';
                            char[] splitchar = { 'j', '(' };
                            string label_string = tokens[0].TrimStart(splitchar);
                            char[] splitchar2 = { ')' };
                            label_string = label_string.TrimEnd(splitchar2);
                            string[] labels = label_string.Split(splitChars2, StringSplitOptions.RemoveEmptyEntries);
                            site = label_to_index(labels[0], sp);
                            mult = label_to_index(labels[1], sp);
                            sp.j_coupling.iterate[site, mult] = true;
                        }

                        else if (tokens_c[0] == 'd' && tokens_c[1] == '(')
                        {
                            options++;
                            tokens_c[0] = tokens_c[1] = tokens_c[tokens[0].Length - 1] = ' ';
                            char[] splitchar = { 'd', '(' };
                            string label_string = tokens[0].TrimStart(splitchar);
                            char[] splitchar2 = { ')' };
                            label_string = label_string.TrimEnd(splitchar2);
                            string[] labels = label_string.Split(splitChars2, StringSplitOptions.RemoveEmptyEntries);
                            site = label_to_index(labels[0], sp);
                            mult = label_to_index(labels[1], sp);

                            // The same swap as in block 3 makes the flag land on the cell that
                            // holds the d value.
                            if (site > mult)
                            {
                                his = site;
                                site = mult;
                                mult = his;
                            }

                            sp.d_coupling.iterate[site, mult] = true;
                        }
                    }
                }
            }
            // The reader is closed before the optional second pass reopens the same file from the
            // start.
            SpinFile.Close();

            // Only calc modes 0 and 1 read the ##$ entries; other modes return right after the
            // first pass.
            if (sp.calc_mode == 1 || sp.calc_mode == 0)
            {
                try
                {
                    SpinFile = new StreamReader(FileName);
                }

                catch (Exception ex)
                {
                    // Unlike the first pass, this open failure is shown but not logged.
                    MessageBox.Show(string.Format("cannot open spin system file: \n{0}\n{1}", FileName, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }

                while ((SpinLine = SpinFile.ReadLine()) != null) 
                {
                    // Lines of three characters or fewer are skipped. Longer lines are matched by
                    // their first token against each ##$ key in turn, e.g. '##$T2= 0.35' sets t2
                    // to 0.35.
                    if (SpinLine.Length > 3)
                    {
                        try
                        {
                            tokens = SpinLine.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                            // The RC keys fill only cells [1,2], [1,3] and [2,3], indexed as
                            // written in the key.
                            if (string.Equals(tokens[0], "##$RC[1][2]"))
                            {
                                sp.rc[1, 2] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$RC[1][3]"))
                            {
                                sp.rc[1, 3] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$RC[2][3]"))
                            {
                                sp.rc[2, 3] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$T2"))
                            {
                                sp.t2 = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$MU"))
                            {
                                // i is free for reuse since the first pass is done. A value of 1
                                // sets mu true, and any other integer sets it false.
                                i = Convert.ToInt32(tokens[1]);
                                if (i == 1)
                                {
                                    sp.mu = true;
                                }
                                else
                                {
                                    sp.mu = false;
                                }
                            }

                            if (string.Equals(tokens[0], "##$NCONFIG"))
                            {
                                sp.nconfig = Convert.ToInt32(tokens[1]);
                            }

                            if (string.Equals(tokens[0], "##$PVEC2"))
                            {
                                char[] tokens2_c = tokens[1].ToCharArray();
                                // The five integers after ##$PVEC2 fill ie[2,1] to ie[2,5]. With
                                // fewer tokens, the index error is caught and reported for this
                                // line.
                                sp.ie[2,1] = Convert.ToInt32(tokens[1]);
                                sp.ie[2,2] = Convert.ToInt32(tokens[2]);
                                sp.ie[2,3] = Convert.ToInt32(tokens[3]);
                                sp.ie[2,4] = Convert.ToInt32(tokens[4]);
                                sp.ie[2,5] = Convert.ToInt32(tokens[5]);
                            }

                            if (string.Equals(tokens[0], "##$PVEC3"))
                            {
                                char[] tokens2_c = tokens[1].ToCharArray();
                                sp.ie[3,1] = Convert.ToInt32(tokens[1]);
                                sp.ie[3,2] = Convert.ToInt32(tokens[2]);
                                sp.ie[3,3] = Convert.ToInt32(tokens[3]);
                                sp.ie[3,4] = Convert.ToInt32(tokens[4]);
                                sp.ie[3,5] = Convert.ToInt32(tokens[5]);
                            }

                            if (string.Equals(tokens[0], "##$POP[1]"))
                            {
                                // The POP keys fill pop[1] to pop[3] by the index written in the
                                // key.
                                sp.pop[1] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$POP[2]"))
                            {
                                sp.pop[2] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$POP[3]"))
                            {
                                sp.pop[3] = Convert.ToDouble(tokens[1], NumberFormat);
                            }

                            if (string.Equals(tokens[0], "##$LWIDTH"))
                            {
                                sp.linewidth = Convert.ToDouble(tokens[1], NumberFormat);
                            }
                        }

                        catch (Exception ex)
                        {
                            // A bad line here is reported and logged, then the scan goes on; read
                            // still returns 1.
                            MessageBox.Show(string.Format("parsing:\n{0}\n raised the following exception:\n{1}", SpinLine, ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            util.log_error(string.Format("parsing:\n{0}\n raised the following exception:\n{1}", SpinLine, ex.Message));
                        }
                    }
                }
                SpinFile.Close();
            }
            return (1);
        }
        /// <summary>
        /// Returns the 0-based index of the first of the n_shifts shifts whose label equals
        /// label_string exactly, case included. With no match it returns 0, so an unmatched label
        /// refers to the first shift without any message.
        /// </summary>
        private static int label_to_index(string label_string, sim_par sp)
        {
            int i;
            int return_index = 0;
            for (i = 0; i < sp.n_shifts; i++)
            {
                if (string.Equals(label_string, sp.shifts[i].label))
                {
                    return_index = i;
                    break;
                }
            }

            return (return_index);
        }

        /// <summary>
        /// True when the string parses as a double with '.' as the decimal separator, e.g. '3.5'.
        /// Any exception gives false.
        /// </summary>
        private static bool is_float(string s)
        {
            NumberFormatInfo NumberFormat = new NumberFormatInfo();
            NumberFormat.NumberDecimalSeparator = ".";

            try
            {
                Convert.ToDouble(s, NumberFormat);
            }

            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// True when the single character parses as an Int32, e.g. '7' gives true and 'j' gives
        /// false. read uses it to tell numeric keys from label forms.
        /// </summary>
        private static bool is_digit(char c)
        {
            try
            {
                Convert.ToInt32(c.ToString());
            }

            catch (Exception)
            {
                return (false);
            }

            return (true);
        }
    }
}
