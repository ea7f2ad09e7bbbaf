/*
 * Finds, refines, edits and writes out spectrum peaks, and bins spectral data into text reports.
 * find_peaks, find_peak and auto_pick turn frequencies into point indices with (q.offset - freq) /
 * q.hzperpt, so a higher index means a lower frequency. A point counts as a peak when it rises
 * above both neighbours by a noise margin and clears an intensity threshold; parab then refines
 * its position. Peaks accumulate in gp.peaks with gp.n_peaks as the count; delete_peaks and
 * delete_duplicates only mark entries with frequency -2.0e9, and sort_peaks trims those marked
 * entries off the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace SpinWorks
{
    static class PeakPick
    {
        /// <summary>
        /// Capacity limit checked by find_peaks; detection stops once the peak count reaches it.
        /// </summary>
        public const int MAX_PEAKS = 4000;

        /// <summary>
        /// Scans the points between frequencies start and end, given in either order, and appends
        /// each qualifying local maximum after the existing gp.n_peaks entries. It returns only the
        /// number added by this call. sens scales the noise margin, thresh is a fraction of
        /// gp.data_max, and size bounds the upper index.
        /// </summary>
        public static int find_peaks(double start, double end, double sens, double thresh, int size, global_par gp, data_par q)
        {
            int i, n, naddpk;
            int indmin, indmax, itemp;
            double freq, noise, min;

            if (gp.data_array == null)
            {
                MessageBox.Show("No experimental data!");
                return 0;
            }

            // Frequency to index: with q.offset 5000 Hz and q.hzperpt 0.5, a start of 4000 Hz
            // gives index 2000. The swap below lets start and end arrive in either order.
            indmin = (int)((q.offset - start) / q.hzperpt);
            indmax = (int)((q.offset - end) / q.hzperpt);
            if (indmin > indmax) { itemp = indmin; indmin = indmax; indmax = itemp; }
            if (indmin < 0) indmin = 0;
            if (indmax >= size) indmax = size;
            // A point must exceed each neighbour's magnitude by more than this margin, which is
            // twice sens times the noise estimate.
            noise = 2.0 * sens * gp.data_noise;
            min = thresh * gp.data_max;
            n = gp.n_peaks;
            naddpk = 0;
            // Starting one past indmin and stopping two before indmax keeps i - 1 and i + 1 inside
            // the array, which parab also reads.
            for (i = indmin + 1; i < indmax - 1; i++)
            {
                double adat;
                // gp.pp_sign decides which values are tested against the threshold: 0 uses the
                // magnitude, -1 flips the sign so negative peaks pass, and any other value uses
                // the raw value. The neighbour test below always uses magnitudes.
                if (gp.pp_sign == 0)
                    adat = Math.Abs(gp.data_array[i]);
                else if (gp.pp_sign == -1)
                    adat = -gp.data_array[i];
                else
                    adat = gp.data_array[i];
                if (Math.Abs(gp.data_array[i]) - Math.Abs(gp.data_array[i - 1]) > noise &&
                    Math.Abs(gp.data_array[i]) - Math.Abs(gp.data_array[i + 1]) > noise &&
                    adat > min)
                {
                    // The fitted frequency is stored only if it lies within one point of sample i.
                    // parab's -1.0e20 result for a flat triple always fails this window.
                    freq = parab(i, gp, q);
                    gp.peaks[n] = new peak_info();
                    if (freq >= q.offset - (i + 1) * q.hzperpt &&
                        freq <= q.offset - (i - 1) * q.hzperpt)
                        gp.peaks[n].freq = freq;
                    // Intensity is read at the index util.freq_to_index gives for the stored
                    // frequency, not from the fitted maximum.
                    gp.peaks[n].intensity = gp.data_array[util.freq_to_index(gp.peaks[n].freq, q)];
                    n++;
                    naddpk++;
                }
                // Checked after every point, so n never passes MAX_PEAKS; the peaks found so far
                // are kept and counted.
                if (n >= MAX_PEAKS)
                {
                    MessageBox.Show("Too Many Peaks", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
            }
            gp.n_peaks = n;
            return naddpk;
        }

        /// <summary>
        /// Searches windows of half-width sp.linewidth * d around freq, with d doubling from 0.5
        /// while it stays below range; range 5 gives passes with d = 0.5, 1, 2 and 4. Each pass
        /// scans upward in index, from the high-frequency edge, and the first accepted point ends
        /// the search. It returns the refined frequency, or freq unchanged if no pass finds one.
        /// Sensitivity and threshold come from gp.pp_sens and gp.pp_thresh.
        /// </summary>
        public static double find_peak(double freq, double range, global_par gp, data_par q, sim_par sp)
        {
            double noise, min, retVal;
            int indmin, indmax;
            int i;
            bool found;
            retVal = 0.0;
            noise = 2.0 * gp.pp_sens * gp.data_noise;
            min = gp.pp_thresh * gp.data_max;
            found = false;
            for (double d = 0.5; !found && d < range; d *= 2.0)
            {
                indmin = (int)((q.offset - freq - sp.linewidth * d) / q.hzperpt);
                indmax = (int)((q.offset - freq + sp.linewidth * d) / q.hzperpt);
                // Clamping to 1 and q.SI - 2 keeps the reads at i - 1 and i + 1 in bounds.
                if (indmin < 1) indmin = 1;
                if (indmax > q.SI - 2) indmax = q.SI - 2;

                for (i = indmin; i <= indmax; i++)
                {
                    double adat;
                    if (gp.pp_sign == 0)
                        adat = Math.Abs(gp.data_array[i]);
                    else if (gp.pp_sign == -1)
                        adat = -gp.data_array[i];
                    else
                        adat = gp.data_array[i];
                    if (Math.Abs(gp.data_array[i]) - Math.Abs(gp.data_array[i - 1]) > noise &&
                        Math.Abs(gp.data_array[i]) - Math.Abs(gp.data_array[i + 1]) > noise &&
                        adat > min)
                    {
                        retVal = parab(i, gp, q);
                        // A point whose fit falls outside its own one-point window is passed over,
                        // and the scan continues.
                        if (retVal >= q.offset - (i + 1) * q.hzperpt &&
                            retVal <= q.offset - (i - 1) * q.hzperpt)
                            found = true;
                    }
                    if (found) break;
                }
            }
            if (found) return retVal;
            return freq;
        }

        /// <summary>
        /// Picks the peak nearest freq within five linewidths on either side. It tests raw signed
        /// values, so only positive maxima qualify and gp.pp_sign is ignored. One scan runs upward
        /// in index (towards lower frequency) from just below the middle to find low_f. Another
        /// runs downward from just above the middle to find high_f. Each scan stops at its first
        /// accepted peak, and 0.0 is returned when neither finds one.
        /// </summary>
        public static double auto_pick(double freq, global_par gp, data_par q, sim_par sp)
        {
            double noise, min;
            int indmin, indmax, i;
            bool l_found, h_found;
            double low_f = 0.0, high_f = 0.0;

            noise = 2.0 * gp.pp_sens * gp.data_noise;
            min = gp.pp_thresh * gp.data_max;
            indmin = (int)((q.offset - (freq + 5.0 * sp.linewidth)) / q.hzperpt);
            indmax = (int)((q.offset - (freq - 5.0 * sp.linewidth)) / q.hzperpt);
            if (indmin < 1) indmin = 1;
            if (indmax > q.SI - 2) indmax = q.SI - 2;
            l_found = false;
            h_found = false;
            // Math.Max keeps the starting index at 1 or more, so data_array[i - 1] stays valid.
            i = Math.Max((indmin + indmax) / 2 - 1, 1);
            for (; i <= indmax; i++)
            {
                if (gp.data_array[i] - gp.data_array[i - 1] > noise
                    && gp.data_array[i] - gp.data_array[i + 1] > noise
                    && gp.data_array[i] > min)
                {
                    low_f = parab(i, gp, q);
                    if (low_f >= q.offset - (i + 1) * q.hzperpt && low_f <= q.offset - (i - 1) * q.hzperpt)
                        l_found = true;
                }
                if (l_found) break;
            }
            // Math.Min keeps i + 1 within q.SI - 1 for the downward scan.
            i = Math.Min((indmin + indmax) / 2 + 1, q.SI - 2);
            for (; i >= indmin; i--)
            {
                if (gp.data_array[i] - gp.data_array[i - 1] > noise
                    && gp.data_array[i] - gp.data_array[i + 1] > noise
                    && gp.data_array[i] > min)
                {
                    high_f = parab(i, gp, q);
                    if (high_f >= q.offset - (i + 1) * q.hzperpt && high_f <= q.offset - (i - 1) * q.hzperpt)
                        h_found = true;
                }
                if (h_found) break;
            }
            if (l_found && !h_found) return low_f;
            if (h_found && !l_found) return high_f;
            // When both scans succeed, the closer peak wins; on an exact tie low_f is returned.
            if (l_found && h_found)
            {
                if (high_f - freq < freq - low_f) return high_f;
                return low_f;
            }
            return 0.0;
        }

        /// <summary>
        /// Fits a parabola through points i + 1, i and i - 1 at their frequencies and returns the
        /// vertex frequency in Hz. Example: x = -1, 0 and 1 Hz with values 0, 1 and 1 give numer -1
        /// and denom -1, so the vertex is at 0.5 Hz, halfway between the two equal points.
        /// Near-collinear points, where denom is within 1e-6 of zero, return -1.0e20, and each
        /// caller's one-point window rejects that. Callers must keep i between 1 and the array
        /// length minus 2.
        /// </summary>
        static double parab(int i, global_par gp, data_par q)
        {
            double high, peak, low;
            double xmax_high, xmax_peak, xmax_low, numer, denom, retVal;

            high = q.offset - (i + 1) * (q.hzperpt);
            peak = q.offset - (i) * (q.hzperpt);
            low = q.offset - (i - 1) * (q.hzperpt);
            xmax_high = gp.data_array[i + 1];
            xmax_peak = gp.data_array[i];
            xmax_low = gp.data_array[i - 1];
            numer = xmax_high * (peak + low) + xmax_low * (high + peak) - 2.0 * xmax_peak * (high + low);
            denom = xmax_high - 2.0 * xmax_peak + xmax_low;
            if (denom < 1.0e-6 && denom > -1.0e-6)
                retVal = -1.0e20;
            else
                retVal = 0.5 * numer / denom;
            return retVal;
        }

        /// <summary>
        /// Disposes each counted peak and resets the count; array slots past gp.n_peaks are not
        /// touched.
        /// </summary>
        public static void clear_peaks(global_par gp)
        {
            for (int i = 0; i < gp.n_peaks; i++)
            {
                gp.peaks[i].Dispose();
            }
            gp.n_peaks = 0;
        }

        /// <summary>
        /// Opens peaks.txt in q.data_folder with the shell's default handler. It does not write the
        /// file, so save_peaks must run first for the list to be current. A failure to start is
        /// shown and logged.
        /// </summary>
        public static void list_peaks(global_par gp, data_par q)
        {
            try
            {
                string path = q.data_folder + "peaks.txt";
                Process.Start(path);
            }
            catch (Exception exc)
            {
                util.show_and_log(exc.Message, q.data_folder + "peaks.txt");
                return;
            }
        }

        /// <summary>
        /// Overwrites peaks.txt with the current list. Entries with frequency 0.0, or at or below
        /// -1.0e9 (the deleted marker), are skipped but keep their numbering, so printed numbers
        /// are i + 1 and may have gaps. The columns are Hz, ppm (Hz / q.SF), intensity relative to
        /// gp.data_max, and raw intensity.
        /// </summary>
        public static void save_peaks(global_par gp, data_par q)
        {
            int i;
            string fnametxt = q.data_folder + "peaks.txt";

            StreamWriter fp;
            try
            {
                fp = new StreamWriter(fnametxt);
            }
            catch (Exception exc)
            {
                util.show_and_log(exc.Message, fnametxt);
                return;
            }

            fp.WriteLine(string.Format("SpinWorks 4 peak list for:    {0}", q.data_folder));
            fp.WriteLine(String.Format("peak #   freq. (Hz)    freq. (ppm)    intensity  intensity(Absolute)"));
            fp.WriteLine();
            for (i = 0; i < gp.n_peaks; i++)
            {

                // An exception on any entry is logged and stops the listing; the file is still
                // closed with the lines already written.
                try
                {
                    if (gp.peaks[i].freq != 0.0 && gp.peaks[i].freq > -1.0e9)
                        fp.WriteLine(string.Format(SW_main.num_format, "{0,4}   {1,10:0.000}    {2,10:0.0000}     {3,10:0.0000}  {4,14:0}",
                            i + 1, gp.peaks[i].freq, gp.peaks[i].freq / q.SF, gp.peaks[i].intensity / gp.data_max, gp.peaks[i].intensity));
                }
                catch (Exception exc)
                {
                    util.show_and_log("1D peak list raised the following exception:",exc.Message);
                    break;
                }
            }
            fp.Close();
        }

        /// <summary>
        /// Writes peaks_2D.txt using the same skip rule as save_peaks, then opens it with the
        /// shell. Each entry gives its label, the F2 ppm from q.SF and the F1 ppm from q_f1.SF, and
        /// its intensity both relative to gp.data_max_2D and raw. These are followed by one line
        /// each of the COSY, TOCSY, NOESY and HMBC values filled by parse_assignments.
        /// </summary>
        public static void list_peaks_2D(global_par gp, data_par q, data_par q_f1)
        {
            int i;
            string fnametxt = string.Format("{0}{1}peaks_2D.txt", q.data_folder, SW_main.sep);
            StreamWriter fp;

            try
            {
                fp = new StreamWriter(fnametxt);
            }
            catch (Exception exc)
            {
                util.show_and_log("list_peaks_2D():" + exc.Message, fnametxt);
                return;
            }

            fp.WriteLine(string.Format("SpinWorks 2D peak list for:    {0}", q.data_folder));
            fp.WriteLine();
            for (i = 0; i < gp.n_peaks; i++)
            {
                if (gp.peaks[i].freq != 0.0 && gp.peaks[i].freq > -1.0e9)
                {
                    try
                    {
                        // This WriteLine overload fills the format string with the two arguments,
                        // as string.Format would.
                        fp.WriteLine(@"{0} Assignment: {1}", (i + 1), gp.peaks[i].label);
                        fp.Write(string.Format(SW_main.num_format, "     F2 (ppm) = {0:#####.000}       F1 (ppm) =  {1:#####.000}     intensity (rel) = {2:F4}   intensity (abs) = ",
                            gp.peaks[i].freq / q.SF, gp.peaks[i].freq_f1 / q_f1.SF, gp.peaks[i].intensity / gp.data_max_2D));
                        fp.WriteLine(string.Format("{0}", gp.peaks[i].intensity));

                        fp.Write("COSY:  ");
                        for (int j = 0; j < gp.peaks[i].n_cosy; j++)
                        {
                            fp.Write(string.Format("  {0:F3}", gp.peaks[i].cosy[j]));
                        }
                        fp.WriteLine();

                        fp.Write("TOCSY: ");
                        for (int j = 0; j < gp.peaks[i].n_tocsy; j++)
                        {
                            fp.Write(string.Format("  {0:F3}", gp.peaks[i].tocsy[j]));
                        }
                        fp.WriteLine();

                        fp.Write("NOESY: ");
                        for (int j = 0; j < gp.peaks[i].n_noesy; j++)
                        {
                            fp.Write(string.Format("  {0:F3}", gp.peaks[i].noesy[j]));
                        }
                        fp.WriteLine();

                        fp.Write("HMBC:  ");
                        for (int j = 0; j < gp.peaks[i].n_hmbc; j++)
                        {
                            fp.Write(string.Format("  {0:F3}", gp.peaks[i].hmbc[j]));
                        }
                        fp.WriteLine();
                        fp.WriteLine();
                        
                    }
                    catch (Exception exc)
                    {
                        util.show_and_log("2D peak list raised the following exception:", exc.Message);
                        break;
                    }
                }
            }
            fp.Close();
            try
            {
                Process.Start(fnametxt);
            }
            catch (Exception exc)
            {
                util.show_and_log(exc.Message, fnametxt);
                return;
            }
        }

        /// <summary>
        /// Sorts the first n peaks in place by frequency, highest first, with an exchange sort. It
        /// then returns the count of entries before the first one below -1.0e9. Marked entries
        /// (-2.0e9) sort to the end, so the result is the number of surviving peaks, which the
        /// caller must store as the new count. Example: 100, -2e9, 300 becomes 300, 100, -2e9 and 2
        /// is returned.
        /// </summary>
        public static int sort_peaks(int n, peak_info[] peaks)
        {
            int i, j;
            peak_info pktemp = new peak_info();

            for (i = 0; i < n; i++)
            {
                for (j = i; j < n; j++)
                {
                    if (peaks[i].freq < peaks[j].freq)
                    {
                        pktemp = peaks[i];
                        peaks[i] = peaks[j];
                        peaks[j] = pktemp;
                    }
                }
            }

            for (i = 0; i < n; i++)
            {
                if (peaks[i].freq < -1.0e9) break;
            }

            if (i < n) n = i;
            return n;
        }

        /// <summary>
        /// Marks the peaks inside the current view for deletion. In 1D (display_mode 0) these are
        /// the peaks strictly between gp.freq2 and gp.freq1; in 2D (display_mode 1) they must also
        /// lie strictly inside the F1 range. Marked entries get frequency -2.0e9 and zero
        /// intensity. gp.n_peaks is unchanged until sort_peaks trims them, and other display modes
        /// do nothing.
        /// </summary>
        public static void delete_peaks(global_par gp)
        {
            int i;
            for (i = 0; i < gp.n_peaks; i++)
            {
                if (gp.display_mode == 0)
                {   /* 1D display */
                    if (gp.peaks[i].freq < gp.freq1 && gp.peaks[i].freq > gp.freq2)
                    {
                        gp.peaks[i].freq = -2.0e9;
                        gp.peaks[i].intensity = 0.0;
                    }
                }
                else if (gp.display_mode == 1)
                {
                    if (gp.peaks[i].freq < gp.freq1 && gp.peaks[i].freq > gp.freq2 &&
                        gp.peaks[i].freq_f1 < gp.freq1_indirect && gp.peaks[i].freq_f1 > gp.freq2_indirect)
                    {
                        gp.peaks[i].freq = -2.0e9;
                        gp.peaks[i].freq_f1 = -2.0e9;
                        gp.peaks[i].intensity = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Marks each later peak whose frequency exactly equals an earlier one's, keeping the
        /// first; near-equal values are not merged.
        /// </summary>
        public static void delete_duplicates(global_par gp)
        {
            int i, j;
            for (i = 0; i < gp.n_peaks - 1; i++)
            {
                for (j = i + 1; j < gp.n_peaks; j++)
                {
                    if (gp.peaks[i].freq == gp.peaks[j].freq)
                    {
                        gp.peaks[j].freq = -2.0e9;
                        gp.peaks[j].intensity = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Parses up to 10 space- or newline-separated numbers from str into one list of peak,
        /// chosen by type: 1 COSY, 2 TOCSY, 3 NOESY or 4 HMBC, matching the corr enum values. Other
        /// types change nothing. The count is reset first and raised only after each successful
        /// parse, so a bad token logs the error and keeps the values before it.
        /// </summary>
        public static void parse_assignments(string str, peak_info peak, int type)
        {
            string[] st;
            char[] c = { ' ', '\n' };
            double num;

            try
            {
                st = str.Split(c, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception exc)
            {
                util.log_error(exc.Message, SW_main.gp.scratch_folder);
                return;
            }

            if (type == 1)
            {
                peak.n_cosy = 0;
                for (int i = 0; i < st.Length && i < 10; i++)
                {
                    try
                    {
                        num = Convert.ToDouble(st[i], SW_main.num_format);
                        peak.cosy[i] = num;
                    }
                    catch (Exception exc)
                    {
                        util.log_error(exc.Message, SW_main.gp.scratch_folder);
                        return;
                    }
                    peak.n_cosy++;
                }
            }
            else if (type == 2)
            {
                peak.n_tocsy = 0;
                for (int i = 0; i < st.Length && i < 10; i++)
                {
                    try
                    {
                        num = Convert.ToDouble(st[i], SW_main.num_format);
                        peak.tocsy[i] = num;
                    }
                    catch (Exception exc)
                    {
                        util.log_error(exc.Message, SW_main.gp.scratch_folder);
                        return;
                    }
                    peak.n_tocsy++;
                }
            }
            else if (type == 3)
            {
                peak.n_noesy = 0;
                for (int i = 0; i < st.Length && i < 10; i++)
                {
                    try
                    {
                        num = Convert.ToDouble(st[i], SW_main.num_format);
                        peak.noesy[i] = num;
                    }
                    catch (Exception exc)
                    {
                        util.log_error(exc.Message, SW_main.gp.scratch_folder);
                        return;
                    }
                    peak.n_noesy++;
                }
            }
            else if (type == 4)
            {
                peak.n_hmbc = 0;
                for (int i = 0; i < st.Length && i < 10; i++)
                {
                    try
                    {
                        num = Convert.ToDouble(st[i], SW_main.num_format);
                        peak.hmbc[i] = num;
                    }
                    catch (Exception exc)
                    {
                        util.log_error(exc.Message, SW_main.gp.scratch_folder);
                        break;
                    }
                    peak.n_hmbc++;
                }
            }
        }
        
        /// <summary>
        /// Splits the span from start_ppm down to end_ppm into bins of width_ppm and writes one
        /// line per bin to bin_file.txt, then opens the file with the shell. Method 0 reports each
        /// bin's sum as a percentage of the total, method 2 the mean per point, and method 1 the
        /// maximum both raw and divided by data_max. Bins step down while the next start stays
        /// above end + w; 10 to 0 ppm in 1 ppm bins at q.SF 400 writes bins 10-9 through 2-1 ppm.
        /// </summary>
        public static void bin_data(double[] array, double start_ppm, double end_ppm,
            double width_ppm, int method, data_par q, double data_max)
        {
            int ind;
            double w;
            double i, j, start, end, p;

            start = start_ppm * q.SF;
            end = end_ppm * q.SF;
            w = width_ppm * q.SF;
            string fnametxt = string.Format("{0}{1}bin_file.txt", q.data_folder, SW_main.sep);
            StreamWriter fp;
            try
            {
                fp = new StreamWriter(fnametxt);
            }
            catch (Exception exc)
            {
                util.show_and_log("list_peaks(): " + exc.Message, fnametxt);
                return;
            }

            if (method == 0) fp.WriteLine(" start (ppm)      stop  (ppm)        integral");
            else if (method == 1) fp.WriteLine(" start (ppm)      stop  (ppm)              max (raw)  max(normalized)");
            else if (method == 2) fp.WriteLine(" start (ppm)      stop  (ppm)                  mean");
            // The first pass totals every bin into p so method 0 can report percentages; the
            // second pass repeats the same walk over the bins.
            if (method == 0 || method == 2)
            {
                i = start;
                p = 0.0;
                do
                {
                    for (ind = util.freq_to_index(i, q); ind < util.freq_to_index(i - w, q); ind++)
                        p += array[ind];
                    i -= w;
                } while (i > end + w);

                i = start;
                do
                {
                    int count = 0;
                    // Each bin covers the indices from util.freq_to_index(i) up to, but not
                    // including, that of i - w.
                    for (j = 0.0, ind = util.freq_to_index(i, q); ind < util.freq_to_index(i - w, q); ind++)
                    {
                        j += array[ind];
                        count++;
                    }

                    if (method == 0)
                    {
                        fp.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,10:0.0000}",
                            i / q.SF, (i - w) / q.SF, j / p * 100.0));
                    }
                    else
                    {
                        fp.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,16:0.0}",
                            i / q.SF, (i - w) / q.SF, j / count));
                    }
                    i -= w;
                } while (i > end + w);
            }
            else if (method == 1)
            {
                i = start;
                do
                {
                    // -1.0e50 starts the running maximum below any data value, so a bin with no
                    // points reports this value unchanged.
                    for (j = -1.0e50, ind = util.freq_to_index(i, q); ind < util.freq_to_index(i - w, q); ind++)
                    {
                        if (array[ind] > j) j = array[ind];
                    }
                    fp.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,16:0.0}       {3,10:0.0000} ",
                        i / q.SF, (i - w) / q.SF, j, j / data_max));
                    i -= w;
                } while (i > end + w);
            }
            else
                util.show_and_log("unknown binning method???");
            fp.Close();
            try
            {
                Process.Start(fnametxt);
            }
            catch (Exception exc)
            {
                util.show_and_log(exc.Message, fnametxt);
                return;
            }
        }

        /// <summary>
        /// Uses the same binning as the other overload but writes to the caller's sw, which it
        /// neither opens nor closes, and no file is opened in the shell. For an unknown method it
        /// writes no header or rows and shows a message.
        /// </summary>
        public static void bin_data(double[] array, double start_ppm, double end_ppm,
            double width_ppm, int method, data_par q, double data_max, StreamWriter sw)
        {
            int ind;
            double w;
            double i, j, start, end, p;
            start = start_ppm * q.SF;
            end = end_ppm * q.SF;
            w = width_ppm * q.SF;

            if (method == 0) sw.WriteLine(" start (ppm)      stop  (ppm)        integral");
            else if (method == 1) sw.WriteLine(" start (ppm)      stop  (ppm)              max (raw)  max(normalized)");
            else if (method == 2) sw.WriteLine(" start (ppm)      stop  (ppm)                  mean");
            if (method == 0 || method == 2)
            {
                i = start;
                p = 0.0;
                do
                {
                    for (ind = util.freq_to_index(i, q); ind < util.freq_to_index(i - w, q); ind++)
                        p += array[ind];
                    i -= w;
                } while (i > end + w);

                i = start;
                do
                {
                    int count = 0;
                    for (j = 0.0, ind = util.freq_to_index(i, q); ind < util.freq_to_index(i - w, q); ind++)
                    {
                        j += array[ind];
                        count++;
                    }
                    if (method == 0)
                    {
                        sw.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,10:0.0000}",
                            i / q.SF, (i - w) / q.SF, j / p * 100.0));
                    }
                    else
                    {
                        sw.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,16:0.0}",
                            i / q.SF, (i - w) / q.SF, j / count));
                                
                    }
                    i -= w;
                } while (i > end + w);
            }
            else if (method == 1)
            {
                i = start;
                do
                {
                    for (j = -1.0e50, ind = util.freq_to_index(i, q);
                        ind < util.freq_to_index(i - w, q); ind++)
                    {
                        if (array[ind] > j) j = array[ind];
                    }
                    sw.WriteLine(string.Format(" {0,10:0.000}       {1,10:0.000}       {2,16:0.0}       {3,10:0.0000} ",
                        i / q.SF, (i - w) / q.SF, j, j / data_max));
                    i -= w;
                } while (i > end + w);
            }
            else
            {
                util.show_and_log("unknown binning method");
            }
        }
    }
}
