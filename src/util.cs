using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Messages, the error log, and the small numeric and allocation helpers shared by every part
    /// of the program.
    /// </summary>
    static class util
    {
        public static void show_and_log(string msg)
        {
            MessageBox.Show(msg, SW_main.version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            log_error(msg);
        }

        public static void show_and_log(string msg, string detail)
        {
            show_and_log(msg + "\n" + detail);
        }

        public static void show_error(string msg)
        {
            MessageBox.Show(msg, SW_main.version, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Appends one time-stamped line to SW_error.log in the scratch folder; it never throws.
        /// </summary>
        public static void log_error(string msg)
        {
            log_error(msg, SW_main.gp != null ? SW_main.gp.scratch_folder : null);
        }

        /// <summary>
        /// The second argument is the log's folder, unless msg is a format string ("{0}"), in which
        /// case it is the value to format and the log goes to the scratch folder.
        /// </summary>
        public static void log_error(string msg, string folder)
        {
            try
            {
                if (msg != null && msg.Contains("{0}"))
                {
                    log_error(string.Format(msg, folder));
                    return;
                }
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    folder = Path.GetTempPath();
                File.AppendAllText(Path.Combine(folder, "SW_error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + msg + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Largest absolute value of a[start..end), never negative; 0 for a null array.
        /// </summary>
        public static double dscan(double[] a, int n, int start, int end)
        {
            double max = 0.0;
            if (a == null)
                return max;
            end = Math.Min(end, Math.Min(n, a.Length));
            for (int i = Math.Max(start, 0); i < end; i++)
                if (Math.Abs(a[i]) > max)
                    max = Math.Abs(a[i]);
            return max;
        }

        /// <summary>
        /// Index of the point at freq (Hz), rounded and kept within 0..SI-1.
        /// </summary>
        public static int freq_to_index(double freq, data_par q)
        {
            int i = (int)Math.Round((q.offset - freq) / q.hzperpt);
            return Math.Max(0, Math.Min(q.SI - 1, i));
        }

        public static double pt_to_freq(int x, global_par gp)
        {
            return gp.freq1 - x * gp.hzperpix;
        }

        /// <summary>
        /// RMS deviation of calc_array from data_array between f1 and f2 (Hz). With displayed set,
        /// each is taken at its own display scale (expt_scale, calc_scale).
        /// </summary>
        public static double rms_dev(double f1, double f2, global_par gp, data_par q, bool displayed = false)
        {
            if (gp.data_array == null || gp.calc_array == null)
                return 0.0;
            double sum = 0.0;
            int n = sum_squares(f1, f2, gp, q, displayed, ref sum);
            return n > 0 ? Math.Sqrt(sum / n) : 0.0;
        }

        /// <summary>
        /// Sum of squared deviations (at display scale, as rms_dev(..., true)) over the squared
        /// noise of the data, per point.
        /// </summary>
        public static double chi_squared(double f1, double f2, global_par gp, data_par q)
        {
            if (gp.data_array == null || gp.calc_array == null)
                return 0.0;
            double sum = 0.0;
            int n = sum_squares(f1, f2, gp, q, true, ref sum);
            double sigma = noise(gp.data_array, q.SI, q.aq_mode) * gp.expt_scale;
            if (n == 0 || sigma == 0.0)
                return 0.0;
            return sum / (sigma * sigma) / n;
        }

        private static int sum_squares(double f1, double f2, global_par gp, data_par q, bool displayed, ref double sum)
        {
            int i1 = freq_to_index(Math.Max(f1, f2), q);
            int i2 = freq_to_index(Math.Min(f1, f2), q);
            i2 = Math.Min(i2, Math.Min(gp.data_array.Length, gp.calc_array.Length) - 1);
            double ds = displayed ? gp.expt_scale : 1.0;
            double cs = displayed ? gp.calc_scale : 1.0;
            for (int i = i1; i <= i2; i++)
            {
                double d = gp.data_array[i] * ds - gp.calc_array[i] * cs;
                sum += d * d;
            }
            return Math.Max(0, i2 - i1 + 1);
        }

        /// <summary>
        /// Index of the 2D peak nearest to (f2, f1), or -1 if none lies within tol screen pixels.
        /// </summary>
        public static int closest_peak(global_par gp, double f2, double f1, int tol)
        {
            int best = -1;
            double best_dist = double.MaxValue;
            for (int i = 0; i < gp.n_peaks; i++)
            {
                if (gp.peaks[i] == null || gp.peaks[i].freq <= -1e9)
                    continue;
                double dx = (gp.peaks[i].freq - f2) / gp.hzperpix;
                double dy = (gp.peaks[i].freq_f1 - f1) / gp.hzperpix_f1;
                if (Math.Abs(dx) > tol || Math.Abs(dy) > tol)
                    continue;
                double dist = dx * dx + dy * dy;
                if (dist < best_dist)
                {
                    best_dist = dist;
                    best = i;
                }
            }
            return best;
        }

        /// <summary>
        /// RMS noise about the mean in the two end windows of n/32 points, the windows that
        /// auto_phase.baseline_thresh uses (moved n/32 inward for det_modes.SIM).
        /// </summary>
        public static double noise(double[] data, int n, int aq_mode)
        {
            int w = n / 32;
            if (data == null || w < 1)
                return 0.0;
            int l = 0, r = n - w;
            if (aq_mode == (int)SW_main.det_modes.SIM)
            {
                l = w;
                r = n - 2 * w;
            }
            return (window_rms(data, l, w) + window_rms(data, r, w)) / 2.0;
        }

        private static double window_rms(double[] data, int start, int w)
        {
            double mean = 0.0, rms = 0.0;
            for (int k = start; k < start + w; k++)
                mean += data[k];
            mean /= w;
            for (int k = start; k < start + w; k++)
                rms += (data[k] - mean) * (data[k] - mean);
            return Math.Sqrt(rms / w);
        }

        public static void zero_array(double[] a)
        {
            if (a != null)
                Array.Clear(a, 0, a.Length);
        }

        public static void hscale(global_par gp)
        {
            gp.hzperpix = (gp.freq1 - gp.freq2) / (gp.dxsize - 1);
        }

        /// <summary>
        /// Recomputes data_max from the spectrum; the display scales are left to the caller.
        /// </summary>
        public static void rescale(global_par gp, data_par q)
        {
            if (gp.data_array != null)
                gp.data_max = dscan(gp.data_array, q.SI, 0, q.SI);
        }

        /// <summary>
        /// Keeps the displayed range in left-high order (freq1 >= freq2, t1 <= t2) after a drag.
        /// </summary>
        public static void check_order(global_par gp)
        {
            double t;
            if (gp.freq1 < gp.freq2)
            {
                t = gp.freq1; gp.freq1 = gp.freq2; gp.freq2 = t;
            }
            if (gp.freq1_indirect < gp.freq2_indirect)
            {
                t = gp.freq1_indirect; gp.freq1_indirect = gp.freq2_indirect; gp.freq2_indirect = t;
            }
            if (gp.t1 > gp.t2)
            {
                t = gp.t1; gp.t1 = gp.t2; gp.t2 = t;
            }
        }

        public static void alloc_proc(global_par gp, data_par p, data_par q)
        {
            q.SI = p.SI;
            alloc_proc(gp, q.SI);
        }

        public static void alloc_proc(global_par gp, int size)
        {
            gp.data_array = new double[size];
            gp.i_data_array = new double[size];
        }

        public static void free_proc(global_par gp)
        {
            gp.data_array = null;
            gp.i_data_array = null;
        }

        public static void alloc_proc_buffer(int size, global_par gp)
        {
            gp.proc_buffer = new double[size];
            gp.proc_buffer_size = size;
        }

        public static void free_proc_buffer(global_par gp)
        {
            gp.proc_buffer = null;
            gp.proc_buffer_size = 0;
        }

        /// <summary>
        /// With no spectrum loaded the simulation takes its size from p; otherwise it matches the
        /// spectrum (q.SI).
        /// </summary>
        public static void alloc_calc(global_par gp, data_par p, data_par q)
        {
            if (gp.data_array == null)
                q.SI = p.SI;
            gp.calc_array = new double[q.SI];
            gp.i_calc_array = new double[q.SI];
        }

        public static void free_calc(global_par gp)
        {
            gp.calc_array = null;
            gp.i_calc_array = null;
        }

        public static void free_fid(global_par gp)
        {
            gp.fid = null;
        }
    }
}
