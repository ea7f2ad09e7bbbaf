using System;

namespace SpinWorks
{
    class Proc_2D
    {
        public static EventHandler ProgressBarPerformStep;
        public static EventHandler ProgressBarInitialize;
        public static EventHandler ProgressBarReset;

        // The GM parameter warning is shown once per 2D transform, not once per row or column.
        private static bool gm_warned;

        /// <summary>
        /// F2 transform of every gp.ser row into rows_real/rows_imag, with the steps of proc_1D.
        /// gp.ser is left in place, except that echo/anti-echo rows are recombined once.
        /// </summary>
        public static bool proc_rows(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            int n, k;

            util.alloc_proc_buffer((q.aq_mode == 1 ? 4 : 2) * p.SI, gp);
            // Enough rows for every increment (the Bruker array job reads all q_ind.TD rows);
            // q_ind.SI is set back to p_ind.SI at the end.
            util_2D.alloc_rows(Math.Max(p_ind.SI, q_ind.TD), p.SI, gp, q, q_ind);

            // Echo/anti-echo: row 2k becomes E+A, row 2k+1 becomes i(E-A), i.e. States order.
            if (p_ind.MC2 == 5 && !gp.ea_sort_done)
            {
                for (n = 0; n + 1 < q_ind.TD; n += 2)
                    for (k = 0; k + 1 < q.TD; k += 2)
                    {
                        double er = gp.ser[n, k], ei = gp.ser[n, k + 1];
                        double ar = gp.ser[n + 1, k], ai = gp.ser[n + 1, k + 1];
                        gp.ser[n, k] = er + ar;
                        gp.ser[n, k + 1] = ei + ai;
                        gp.ser[n + 1, k] = ai - ei;
                        gp.ser[n + 1, k + 1] = er - ar;
                    }
                gp.ea_sort_done = true;
            }

            double[] re = new double[q.SI], im = new double[q.SI];
            gm_warned = false;

            SW_main.status_bar_step = 1;
            SW_main.status_bar_maximum = q_ind.TD;
            ProgressBarInitialize?.Invoke(new object(), new EventArgs());

            for (n = 0; n < q_ind.TD; n++)
            {
                SW_main.current_row = n;
                if (!util_2D.load_fid_2D_dir(n, gp, p, q))
                {
                    util.log_error(string.Format("proc_rows(): cannot load row # {0}", n));
                    return false;
                }

                if (p.lp == 4 || p.lp == 3)
                    lp.do_back_lp_f2(gp, p, q);
                else if (p.lp == 5 && p.lp_pred <= 2048 && q.TD <= 2048)
                    lp.do_ZhuBax_LP(2, gp, p, q, p_ind, q_ind);

                Fft.do_fp_and_bias(gp, p, q);
                window_2D(2, gp, p, q, p_ind, q_ind);
                filter.do_filter(p.filter_type, p.filter_points, q.TD, gp.proc_buffer);
                if (p.cls != 0)
                    Fft.circular_ls(gp, p, q);

                Fft.do_fft(gp.proc_buffer, q.td_eff, q.SI, q.aq_mode);
                Fft.extract_data(gp.proc_buffer, re, im, q.SI, q.aq_mode);
                for (k = 0; k < q.SI; k++)
                {
                    gp.rows_real[n, k] = (float)re[k];
                    gp.rows_imag[n, k] = (float)im[k];
                }

                if (q.aq_mode == 2 || q.aq_mode == 3)
                    Fft.dsp_phase(n, gp, q);

                ProgressBarPerformStep?.Invoke(new object(), new EventArgs());
            }

            // p.PHC0/PHC1 are totals here, as in Proc_3D.
            if (p.PH_mod == (int)SW_main.phasing.CONSTANTS)
            {
                phase_rows(gp, p, q, q_ind);
                q.PHC0 = p.PHC0;
                q.PHC1 = p.PHC1;
            }
            else if (p.PH_mod == (int)SW_main.phasing.MAGNITUDE)
            {
                for (n = 0; n < q_ind.SI; n++)
                    do_mc_2D_f2(n, gp, p, q, p_ind, q_ind);
            }

            q.PH_mod = p.PH_mod;
            q_ind.SI = p_ind.SI;
            q.hzperpt = q.SW * q.SFO1 / q.SI;
            gp.dimensions_processed = 1;

            util.free_proc_buffer(gp);
            ProgressBarReset?.Invoke(new object(), new EventArgs());
            return true;
        }

        /// <summary>
        /// proc_rows followed by the MQMAS shear: each (cos, sin) increment pair k is rotated by
        /// theta = 2 pi R nu2(j) t1(k), with R = tan(mq_shear_angle) if set, otherwise the
        /// ratio C4(I, p/2) / C4(I, 1/2).
        /// </summary>
        public static bool proc_rows_shear(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            if (!proc_rows(gp, p, q, p_ind, q_ind))
                return false;

            double R;
            if (p_ind.mq_shear_angle != 0.0)
                R = Math.Tan(p_ind.mq_shear_angle * Math.PI / 180.0);
            else
            {
                double I2 = 18.0 * p_ind.mq_spin * (p_ind.mq_spin + 1.0);
                double m = p_ind.mq_quantum / 2.0;
                R = (2.0 * m * (I2 - 34.0 * m * m - 5.0)) / (I2 - 34.0 * 0.25 - 5.0);
            }

            float[][,] mats = { gp.rows_real, gp.rows_imag };
            for (int k = 0; 2 * k + 1 < q_ind.TD; k++)
            {
                double t1 = k / (q_ind.SW * q_ind.SFO1);
                for (int j = 0; j < q.SI; j++)
                {
                    double theta = 2.0 * Math.PI * R * (q.SI / 2 - j) * q.hzperpt * t1;
                    double c = Math.Cos(theta), s = Math.Sin(theta);
                    foreach (float[,] a in mats)
                    {
                        double C = a[2 * k, j], S = a[2 * k + 1, j];
                        a[2 * k, j] = (float)(C * c - S * s);
                        a[2 * k + 1, j] = (float)(S * c + C * s);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// F1 transform of every column, following Proc_3D.proc_Z. The real and imaginary F1
        /// parts go to rows_real/irows_real and rows_imag/irows_imag; all four matrices are kept.
        /// </summary>
        public static bool proc_columns(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            int mode = (p_ind.MC2 == 1 || p_ind.MC2 == 2) ? 1 : 0;
            util.alloc_proc_buffer((mode == 1 ? 4 : 2) * q_ind.SI, gp);

            q_ind.td_eff = (p_ind.MC2 == 0) ? 2 * q_ind.TD : q_ind.TD;

            double[] re = new double[q_ind.SI], im = new double[q_ind.SI];
            gm_warned = false;

            SW_main.status_bar_step = 1;
            SW_main.status_bar_maximum = q.SI;
            ProgressBarInitialize?.Invoke(new object(), new EventArgs());

            for (int n = 0; n < q.SI; n++)
            {
                SW_main.current_column = n;
                // pass 0: F2-real part, pass 1: F2-imaginary part (not for magnitude mode)
                for (int pass = 0; pass < (p_ind.MC2 == 0 ? 1 : 2); pass++)
                {
                    float[,] src = (pass == 0) ? gp.rows_real : gp.rows_imag;
                    float[,] dst_i = (pass == 0) ? gp.irows_real : gp.irows_imag;

                    bool ok = (p_ind.MC2 == 0) ? util_2D.load_fid_2D_ind_QF(n, gp, p, q, p_ind, q_ind)
                                               : util_2D.load_fid_2D_ind(n, src, gp, p_ind, q_ind);
                    if (!ok)
                    {
                        util.log_error(string.Format("proc_columns(): cannot load column # {0}", n));
                        return false;
                    }

                    if (p_ind.lp == 1 || p_ind.lp == 2 || p_ind.lp == 5)
                        lp.do_ZhuBax_LP(1, gp, p, q, p_ind, q_ind);

                    gp.proc_buffer[0] *= p_ind.fcor;
                    if (mode == 0)
                        gp.proc_buffer[1] *= p_ind.fcor;

                    window_2D(1, gp, p, q, p_ind, q_ind);
                    do_fft_ind(gp, p, q, p_ind, q_ind);

                    Fft.extract_data(gp.proc_buffer, re, im, q_ind.SI, mode);
                    for (int i = 0; i < q_ind.SI; i++)
                    {
                        src[i, n] = (float)re[i];
                        dst_i[i, n] = (float)im[i];
                    }
                }
                ProgressBarPerformStep?.Invoke(new object(), new EventArgs());
            }

            if (p_ind.PH_mod == (int)SW_main.phasing.CONSTANTS)
            {
                phase_columns(gp, p, q, p_ind, q_ind);
                q_ind.PHC0 = p_ind.PHC0;
                q_ind.PHC1 = p_ind.PHC1;
            }
            else if (p_ind.PH_mod == (int)SW_main.phasing.MAGNITUDE)
                mc_columns(gp, p, q, p_ind, q_ind);

            q_ind.MC2 = p_ind.MC2;
            q_ind.PH_mod = p_ind.PH_mod;
            q_ind.WDW = p_ind.WDW;
            q_ind.LB = p_ind.LB;
            q_ind.GB = p_ind.GB;
            q_ind.ssb = p_ind.ssb;
            q_ind.hzperpt = q_ind.SW * q_ind.SFO1 / q_ind.SI;

            util.free_proc_buffer(gp);

            gp.data_max_2D = util_2D.max_2D(gp, q, q_ind);
            gp.data_noise = util_2D.noise_2D(gp, q, q_ind);
            gp.dimensions_processed = 2;

            ProgressBarReset?.Invoke(new object(), new EventArgs());
            return true;
        }

        /// <summary>
        /// Applies the window chosen by WDW to gp.proc_buffer: dir 2 (direct) uses p/q, dir 1
        /// (indirect) uses p_ind/q_ind. The applied parameters are copied into q or q_ind.
        /// </summary>
        public static void window_2D(int dir, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            data_par pw = (dir == 2) ? p : p_ind;
            data_par qw = (dir == 2) ? q : q_ind;
            // real (sequential) data: aq_mode 1 in F2, MC2 1/2 in F1 (see do_fft_ind)
            bool h = (dir == 2) ? (q.aq_mode == 1) : (p_ind.MC2 == 1 || p_ind.MC2 == 2);
            double sw = qw.SF * qw.SW;

            if (pw.WDW == 1)
                wfcn.do_em(gp.proc_buffer, qw.td_eff, pw.LB, sw, h);
            else if (pw.WDW == 2)
            {
                if (pw.GB > 0.0 && pw.LB < 0.0)
                    wfcn.do_gm(gp.proc_buffer, qw.td_eff, pw.LB, pw.GB, sw, h);
                else if (!gm_warned)
                {
                    gm_warned = true;
                    util.show_and_log("GB cannot be 0\nLB must be < 0, continuing with no window");
                }
            }
            else if (pw.WDW == 5)
                wfcn.do_traf(gp.proc_buffer, qw.td_eff, pw.LB, sw, h);
            else if (pw.WDW == 6)
                wfcn.do_trafs(gp.proc_buffer, qw.td_eff, pw.LB, sw, h);
            else if (pw.WDW == 3)
                wfcn.do_sine(gp.proc_buffer, qw.td_eff, pw.ssb);
            else if (pw.WDW == 4)
                wfcn.do_qsine(gp.proc_buffer, qw.td_eff, pw.ssb);
            else if (pw.WDW == 7)
                wfcn.do_gaussian(gp.proc_buffer, qw.td_eff, pw.LB, sw, h);

            qw.WDW = pw.WDW;
            if (pw.WDW == 5 || pw.WDW == 6 || pw.WDW == 1 || pw.WDW == 7)
                qw.LB = pw.LB;
            else if (pw.WDW == 2)
            {
                qw.GB = pw.GB;
                qw.LB = pw.LB;
            }
            else if (pw.WDW == 3 || pw.WDW == 4)
                qw.ssb = pw.ssb;
        }

        /// <summary>
        /// F1 FFT of gp.proc_buffer; MC2 1/2 (real data) are transformed like aq_mode 1.
        /// </summary>
        public static void do_fft_ind(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            Fft.do_fft(gp.proc_buffer, q_ind.td_eff, q_ind.SI, (p_ind.MC2 == 1 || p_ind.MC2 == 2) ? 1 : 0);
        }

        /// <summary>
        /// Hilbert transform of rows_real[row, *] into rows_imag[row, *]; gp.proc_buffer must hold
        /// 2*q.SI values.
        /// </summary>
        public static void do_ht_2D_dir(int row, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            int si = q.SI;
            for (int i = 0; i < si; i++)
            {
                gp.proc_buffer[2 * ((i + si / 2) % si)] = gp.rows_real[row, i];
                gp.proc_buffer[2 * ((i + si / 2) % si) + 1] = 0.0;
            }
            hilbert(gp.proc_buffer, si);
            for (int i = 0; i < si; i++)
                gp.rows_imag[row, i] = (float)(gp.proc_buffer[2 * ((i + si / 2) % si) + 1] / (si / 2.0));
        }

        /// <summary>
        /// Hilbert transform of rows_real[*, col] into irows_real[*, col]; gp.proc_buffer must
        /// hold 2*q_ind.SI values.
        /// </summary>
        public static void do_ht_2D_ind(int col, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            int si = q_ind.SI;
            for (int i = 0; i < si; i++)
            {
                gp.proc_buffer[2 * ((i + si / 2) % si)] = gp.rows_real[i, col];
                gp.proc_buffer[2 * ((i + si / 2) % si) + 1] = 0.0;
            }
            hilbert(gp.proc_buffer, si);
            for (int i = 0; i < si; i++)
                gp.irows_real[i, col] = (float)(gp.proc_buffer[2 * ((i + si / 2) % si) + 1] / (si / 2.0));
        }

        // Steps of the 1D Hilbert transform (MenuProcessingHT_Click) on a rotated buffer.
        private static void hilbert(double[] buf, int si)
        {
            Fft.fft(buf, si, -1);
            for (int i = si; i < 2 * si; i++)
                buf[i] = 0.0;
            buf[0] *= 0.5;
            buf[1] *= 0.5;
            Fft.fft(buf, si, 1);
        }

        /// <summary>
        /// Rotates every row (rows_real, rows_imag), and (irows_real, irows_imag) if present, by
        /// p.PHC0 + (k/q.SI) p.PHC1 degrees, as Fft.do_phase.
        /// </summary>
        public static void phase_rows(global_par gp, data_par p, data_par q, data_par q_ind)
        {
            double[] c = new double[q.SI], s = new double[q.SI];
            for (int k = 0; k < q.SI; k++)
            {
                double theta = .0174533 * (p.PHC0 + ((double)k / (double)q.SI) * p.PHC1);
                c[k] = Math.Cos(theta);
                s[k] = Math.Sin(theta);
            }
            for (int i = 0; i < q_ind.SI; i++)
                for (int k = 0; k < q.SI; k++)
                {
                    rotate(gp.rows_real, gp.rows_imag, i, k, c[k], s[k]);
                    if (gp.irows_real != null && gp.irows_imag != null)
                        rotate(gp.irows_real, gp.irows_imag, i, k, c[k], s[k]);
                }
        }

        /// <summary>
        /// Rotates every column (rows_real, irows_real) and (rows_imag, irows_imag) by
        /// p_ind.PHC0 + (i/q_ind.SI) p_ind.PHC1 degrees.
        /// </summary>
        public static void phase_columns(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            for (int i = 0; i < q_ind.SI; i++)
            {
                double theta = .0174533 * (p_ind.PHC0 + ((double)i / (double)q_ind.SI) * p_ind.PHC1);
                double c = Math.Cos(theta), s = Math.Sin(theta);
                for (int j = 0; j < q.SI; j++)
                {
                    rotate(gp.rows_real, gp.irows_real, i, j, c, s);
                    if (gp.rows_imag != null && gp.irows_imag != null)
                        rotate(gp.rows_imag, gp.irows_imag, i, j, c, s);
                }
            }
        }

        private static void rotate(float[,] re, float[,] im, int i, int j, double c, double s)
        {
            double oreal = re[i, j], oimag = im[i, j];
            re[i, j] = (float)(oreal * c - oimag * s);
            im[i, j] = (float)(oimag * c + oreal * s);
        }

        /// <summary>
        /// F1 magnitude: rows_real = sqrt(rows_real^2 + irows_real^2).
        /// </summary>
        public static void mc_columns(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            for (int i = 0; i < q_ind.SI; i++)
                for (int j = 0; j < q.SI; j++)
                    gp.rows_real[i, j] = (float)Math.Sqrt(gp.rows_real[i, j] * gp.rows_real[i, j]
                        + gp.irows_real[i, j] * gp.irows_real[i, j]);
        }

        /// <summary>
        /// F2 magnitude of one row: rows_real = sqrt(rows_real^2 + rows_imag^2).
        /// </summary>
        public static void do_mc_2D_f2(int row, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            if (gp.rows_imag == null)
                return;
            for (int k = 0; k < q.SI; k++)
                gp.rows_real[row, k] = (float)Math.Sqrt(gp.rows_real[row, k] * gp.rows_real[row, k]
                    + gp.rows_imag[row, k] * gp.rows_imag[row, k]);
        }

        /// <summary>
        /// Symmetrises rows_real about the diagonal: (i,j) and (j,i) both take the value of
        /// smaller magnitude. Needs q.SI == q_ind.SI.
        /// </summary>
        public static void sym_2D(int mode, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            for (int i = 0; i < q.SI; i++)
                for (int j = i + 1; j < q.SI; j++)
                {
                    if (Math.Abs(gp.rows_real[i, j]) < Math.Abs(gp.rows_real[j, i]))
                        gp.rows_real[j, i] = gp.rows_real[i, j];
                    else
                        gp.rows_real[i, j] = gp.rows_real[j, i];
                }
        }

        /// <summary>
        /// Symmetrises a tilted J-resolved spectrum about the F1 centre row q_ind.SI/2: rows c+k
        /// and c-k both take the value of smaller magnitude.
        /// </summary>
        public static void sym_2D_Jres(int mode, global_par gp, data_par q, data_par q_ind)
        {
            int c = q_ind.SI / 2;
            for (int j = 0; j < q.SI; j++)
                for (int k = 1; c + k < q_ind.SI && c - k >= 0; k++)
                {
                    if (Math.Abs(gp.rows_real[c + k, j]) < Math.Abs(gp.rows_real[c - k, j]))
                        gp.rows_real[c - k, j] = gp.rows_real[c + k, j];
                    else
                        gp.rows_real[c + k, j] = gp.rows_real[c - k, j];
                }
        }

        /// <summary>
        /// 3x3 moving average of the inner points of rows_real; edges are left unchanged.
        /// </summary>
        public static void smooth_2D(global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
        {
            float[,] copy = (float[,])gp.rows_real.Clone();
            for (int i = 1; i < q_ind.SI - 1; i++)
                for (int j = 1; j < q.SI - 1; j++)
                {
                    double sum = 0.0;
                    for (int a = -1; a <= 1; a++)
                        for (int b = -1; b <= 1; b++)
                            sum += copy[i + a, j + b];
                    gp.rows_real[i, j] = (float)(sum / 9.0);
                }
        }
    }
}
