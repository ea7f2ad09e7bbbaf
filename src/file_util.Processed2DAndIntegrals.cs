/*
 * Reads and writes the processed-data files kept in a dataset's data_folder. read_proc_2D parses
 * the text parameter file 2D_par into the global settings and the direct (q, p) and indirect
 * (q_f1, p_f1) dimension parameters. It then recomputes sizes, point spacing and offsets, prepares
 * the row arrays and fills them from the four binary quadrant files. delete_proc removes the 1D
 * and 2D processed files, and save_1D_integ and save_2D_integ write integral regions as text
 * lines. Every path is built by appending a fixed file name directly to data_folder, so that
 * folder string is expected to end with a directory separator.
 */
using System;
using System.IO;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace SpinWorks
{
    static partial class file_util
    {

        /// <summary>
        /// Returns the number of data bytes read from the quadrant files. It returns -1 for a
        /// data_type other than 0 or 1, -4 if 2D_par cannot be opened, and -3 when a parameter
        /// value cannot be converted or a quadrant file ends early. A result of 0 means the
        /// parameters loaded but no quadrant file gave data. In the parameter objects, q and p
        /// carry the direct (F2) dimension and q_f1 and p_f1 the indirect (F1) dimension.
        /// </summary>
        public static int read_proc_2D(global_par gp, data_par p, data_par p_f1, data_par q, data_par q_f1)
        {
            string TextLine;

            // Splitting on both space and '=' lets "key value" and "key = value" both give the key
            // in temp_str[0] and the value in temp_str[1]. RemoveEmptyEntries collapses runs of
            // separators.
            char[] sep = new char[] { ' ', '=' };

            NumberFormatInfo num_format = new NumberFormatInfo();
            num_format.NumberDecimalSeparator = ".";

            // These locals hold values from the file until parsing ends; they are applied to q, p,
            // q_f1 and p_f1 afterwards, and only where they differ from what those objects already
            // hold.
            int size = 0;
            int size_f1 = 0;
            int n_data = 0;
            int i, j, k;

            // The default of 500.0 matters: if the file has no sf line, 500.0 is still compared
            // with q.SF below and replaces it when they differ. The same holds for sf_f1 and
            // q_f1.SF.
            double sf = 500.0;
            double sf_f1 = 500.0;

            // A value of 0.0 means "not given", so the blocks that use sw and sw_f1 run only when
            // the file supplies a nonzero width.
            double sw = 0.0; double sw_f1 = 0.0;

            // make it handle data from Ilent 360 directly
            // reads integers and normalizes from the scale factor
            bool float_data = false;

            // Multiplies each integer sample when float_data is false; with float data it is not
            // used.
            double scale_factor = 1.0;

            BinaryReader br_ilent;
            StreamReader sr;

            FileStream fs;
            FileInfo fi;
            string[] temp_str;

            // Both trace paths are cleared first, so a 2D_par without f2_path or f1_path leaves
            // them null rather than keeping values from an earlier load.
            gp.f2_trace_path = null;
            gp.f1_trace_path = null;
            fi = null;

            // Only data types 0 and 1 are accepted; any other type returns before any file is
            // opened.
            if ((q.data_type != 0) && (q.data_type != 1))
                return -1;

            string rr_fname = string.Format("{0}2D_rr", q.data_folder);
            string ri_fname = string.Format("{0}2D_ri", q.data_folder);
            string ir_fname = string.Format("{0}2D_ir", q.data_folder);
            string ii_fname = string.Format("{0}2D_ii", q.data_folder);

            string path_2D = string.Format("{0}2D_par", q.data_folder);


            try
            {
                // If this open fails, the error box is shown only when auto_load is off, and the
                // method returns -4 in both cases.
                sr = new System.IO.StreamReader(path_2D);
            }
            catch (System.Exception ex)
            {
                if (!gp.auto_load) { MessageBox.Show(string.Format("read_proc_2D():\n  {0}", ex.Message), "SpinWorks 4",
                       MessageBoxButtons.OK, MessageBoxIcon.Error); }
                return -4;
            }

            while ((TextLine = sr.ReadLine()) != null)
            {
                // we don't want to parse nulls or empty lines
                if (TextLine.Length <= 3) { continue; }

                // For example, "size = 1024" gives temp_str[0] "size" and temp_str[1] "1024".
                temp_str = TextLine.Split(sep, StringSplitOptions.RemoveEmptyEntries);

                // Each key has its own try block, and a line matches at most one key. When a
                // matched key has no value, temp_str[1] throws; a bad number or boolean also
                // throws. Either way the line is logged with the key name and the method returns
                // -3 without reading further lines. Unknown keys are ignored.
                try
                {
                    if (temp_str[0].Equals("title"))
                    {
                        // Removing the first 7 characters drops "title" and two separator
                        // characters, so "title =Run 3" keeps "Run 3". A line that is only "title"
                        // is shorter than 7 characters, so Remove throws and the method returns
                        // -3. Each ";;" in the rest becomes a line break, which lets a multi-line
                        // title sit on one line of the file.
                        string sss = TextLine.Remove(0, 7);
                        gp.plot_title = sss.Replace(";;", "\r\n");
                    }
                }
                catch (System.Exception ex) { util.show_and_log("title: " + TextLine, ex.Message); return -3; }

                try
                {
                    // size is the number of points per direct-dimension row and size_f1 the number
                    // of rows; both decide how much of each quadrant file is read.
                    if (temp_str[0].Equals("size")) { size = Convert.ToInt32(temp_str[1]); }
                }
                catch (System.Exception ex) { util.show_and_log("size: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("size_f1")) { size_f1 = Convert.ToInt32(temp_str[1]); }
                }
                catch (System.Exception ex) { util.show_and_log("size_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("scale_factor"))
                        scale_factor = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("scale_factor: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("sf")) { sf = Convert.ToDouble(temp_str[1], num_format); }
                }
                catch (System.Exception ex) { util.show_and_log("sf: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("sf_f1")) { sf_f1 = Convert.ToDouble(temp_str[1], num_format); }
                }
                catch (System.Exception ex) { util.show_and_log("sf_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    // The transmitter frequency is written to both q and p (and to q_f1 and p_f1
                    // for the F1 key) so that each pair agrees before hzperpt and offset are
                    // recomputed below.
                    if (temp_str[0].Equals("sf_trans"))
                    {
                        q.SFO1 = Convert.ToDouble(temp_str[1], num_format);
                        p.SFO1 = q.SFO1;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("sf_trans: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("sf_trans_f1"))
                    {
                        q_f1.SFO1 = Convert.ToDouble(temp_str[1], num_format);
                        p_f1.SFO1 = q_f1.SFO1;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("sf_trans_f1: " + TextLine, ex.Message); return -3; }


                try
                {
                    // sw is taken as a width in hertz: after parsing it is divided by SFO1 to give
                    // SW and by SI to give hzperpt.
                    if (temp_str[0].Equals("sw")) { sw = Convert.ToDouble(temp_str[1], num_format); }
                }
                catch (System.Exception ex) { util.show_and_log("sw: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("sw_f1")) { sw_f1 = Convert.ToDouble(temp_str[1], num_format); }
                }
                catch (System.Exception ex) { util.show_and_log("sw_f1: " + TextLine, ex.Message); return -3; }



                try
                {
                    // Up to three regions of interest are read. For each one, keys ending "freq1"
                    // and "freq2" give the left and right limits in the direct dimension, and the
                    // "_indirect" forms give the same limits in F1.
                    if (temp_str[0].Equals("roi1_freq1"))
                        gp.roi_1_f2_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi1_freq1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi1_freq2"))
                        gp.roi_1_f2_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi1_freq2: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi1_freq1_indirect"))
                        gp.roi_1_f1_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi1_freq1_indirect: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi1_freq2_indirect"))
                        gp.roi_1_f1_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi1_freq2_indirect: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi2_freq1"))
                        gp.roi_2_f2_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi2_freq1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi2_freq2"))
                        gp.roi_2_f2_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi2_freq2: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi2_freq1_indirect"))
                        gp.roi_2_f1_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi2_freq1_indirect: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi2_freq2_indirect"))
                        gp.roi_2_f1_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi2_freq2_indirect: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi3_freq1"))
                        gp.roi_3_f2_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi3_freq1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi3_freq2"))
                        gp.roi_3_f2_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi3_freq2: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi3_freq1_indirect"))
                        gp.roi_3_f1_left = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi3_freq1_indirect: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("roi3_freq2_indirect"))
                        gp.roi_3_f1_right = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("roi3_freq2_indirect: " + TextLine, ex.Message); return -3; }



                try
                {
                    // Phase corrections go to p and p_f1. The window, line-broadening, "gf"
                    // (stored as GB) and ssb keys below go to q and q_f1 instead.
                    if (temp_str[0].Equals("phase0"))
                        p.PHC0 = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("phase0: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("phase1"))
                        p.PHC1 = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("phase1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("phase0_f1"))
                        p_f1.PHC0 = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("phase0_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("phase1_f1"))
                        p_f1.PHC1 = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("phase1_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    // Window types are whole numbers, read with Convert.ToInt32 in the current
                    // culture.
                    if (temp_str[0].Equals("wdw"))
                        q.WDW = Convert.ToInt32(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("wdw: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("wdw_f1"))
                        q_f1.WDW = Convert.ToInt32(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("wdw1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lb"))
                        q.LB = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("lb: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lb_f1"))
                        q_f1.LB = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("lb_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("gf"))
                        q.GB = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("gf: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("gf_f1"))
                        q_f1.GB = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("gf_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("ssb"))
                        q.ssb = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("ssb: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("ssb_f1"))
                        q_f1.ssb = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("ssb_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    // Linear-prediction settings exist only for F1 and are written to both q_f1
                    // and p_f1 so the two stay in step.
                    if (temp_str[0].Equals("lp_f1"))
                    {
                        q_f1.lp = Convert.ToInt32(temp_str[1]);
                        p_f1.lp = q_f1.lp;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("lp_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lp_coef_f1"))
                    {
                        q_f1.lp_coef = Convert.ToInt32(temp_str[1]);
                        p_f1.lp_coef = q_f1.lp_coef;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("lp_coef_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lp_cutoff_f1"))
                    {
                        q_f1.lp_cutoff = Convert.ToDouble(temp_str[1], num_format);
                        p_f1.lp_cutoff = q_f1.lp_cutoff;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("lp_cutoff_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lp_input_f1"))
                    {
                        q_f1.lp_input = Convert.ToInt32(temp_str[1]);
                        p_f1.lp_input = q_f1.lp_input;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("rlp_input_f1: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("lp_pred_f1"))
                    {
                        q_f1.lp_pred = Convert.ToInt32(temp_str[1]);
                        p_f1.lp_pred = q_f1.lp_pred;
                    }
                }
                catch (System.Exception ex) { util.show_and_log("rlp_pred_f1: " + TextLine, ex.Message); return -3; }


                try
                {
                    // Unlike the other keys, a path key with no value is skipped by the length
                    // check, and its handler does not return. Because the split also breaks on
                    // spaces and '=', only the text before the first such character is kept as the
                    // path.
                    if (temp_str[0].Equals("f2_path") && (temp_str.Length > 1))
                        gp.f2_trace_path = temp_str[1];
                }
                catch (System.Exception ex) { util.show_and_log("f2_path: " + TextLine, ex.Message); ; }

                try
                {
                    if (temp_str[0].Equals("f1_path") && (temp_str.Length > 1))
                        gp.f1_trace_path = temp_str[1];
                }
                catch (System.Exception ex) { util.show_and_log("f1_path: " + TextLine, ex.Message); ; }

                // plot commands
                try
                {
                    if (temp_str[0].Equals("x_size"))
                        gp.plot_xsize = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("x_size: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("y_size"))
                        gp.plot_ysize = Convert.ToDouble(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("y_size: " + TextLine, ex.Message); return -3; }

                try
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case; any other
                    // text throws and returns -3.
                    if (temp_str[0].Equals("plot_axis"))
                        gp.plot_axis = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_axis: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_frame"))
                        gp.plot_frame = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_frame: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_integrals"))
                        gp.plot_integrals = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_integrals: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_parameters"))
                        gp.plot_parameters = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_parameters: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_peak_labels"))
                        gp.plot_peak_labels = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_peak_labels: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_simulated"))
                        gp.plot_simulated = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_simulated: " + TextLine, ex.Message); return -3; }


                try
                {
                    if (temp_str[0].Equals("plot_spectrum"))
                        gp.plot_spectrum = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_spectrum: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("plot_title_flag"))
                        gp.plot_title_flag = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_title_flag: " + TextLine, ex.Message); return -3; }

                try
                {
                  if (temp_str[0].Equals("plot_grid"))
                    gp.plot_grid = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_grid: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("parameters_right"))
                        gp.parameters_right = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("parameters_right: " + TextLine, ex.Message); return -3; }


                try
                {
                    // Font heights and pen thickness are read as single-precision values with the
                    // fixed decimal separator.
                    if (temp_str[0].Equals("axis_font_height"))
                        gp.axis_font_height = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("axis_font_height: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("peak_font_height"))
                        gp.peak_font_height = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("peak_font_height: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("integ_font_height"))
                        gp.integ_font_height = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("integral_font_height: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("title_font_height"))
                        gp.title_font_height = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("title_font_height: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("par_font_height"))
                        gp.par_font_height = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("par_font_height: " + TextLine, ex.Message); return -3; }

                try
                {
                    if (temp_str[0].Equals("spect_pen_thickness"))
                        gp.spect_pen_thickness = Convert.ToSingle(temp_str[1], num_format);
                }
                catch (System.Exception ex) { util.show_and_log("spect_pen_thickness: " + TextLine, ex.Message); return -3; }

                try
                {
                    // float_data chooses how every quadrant file is read: 4-byte floats as stored,
                    // or 4-byte integers multiplied by scale_factor.
                    if (temp_str[0].Equals("float_data"))
                        float_data = Convert.ToBoolean(temp_str[1]);
                }
                catch (System.Exception ex) { util.show_and_log("plot_axis: " + TextLine, ex.Message); return -3; }
            }

            sr.Close();

            // size starts at 0, so a file without a size line sets SI to 0 whenever it was
            // nonzero. hzperpt uses SFO1 as just updated. For example, SW 10, SFO1 500 and SI 1024
            // give 5000 / 1024 ≈ 4.883.
            if (size != q.SI)
            {
                p.SI = size;
                q.SI = p.SI;
                q.hzperpt = (q.SW * q.SFO1) / q.SI;
            }

            if (sf != q.SF)
            {
                q.SF = sf;
                p.SF = q.SF;
                // offset is the frequency of the left edge relative to SF. For example, SFO1
                // 500.0025 and SF 500.0 give 0.0025 × 1e6 = 2500. Adding SW 10 × 500.0025 / 2 ≈
                // 2500.01 makes offset ≈ 5000.01.
                q.offset = ((q.SFO1 - p.SF) * 1000000.0) + (q.SW * q.SFO1 / 2.0);
            }

            if (size_f1 != q_f1.SI)
            {
                p_f1.SI = size_f1;
                q_f1.SI = p_f1.SI;
                // Same rule as the direct dimension, using the F1 values; when size_f1 is missing,
                // SI becomes 0 here as well.
                q_f1.hzperpt = (q_f1.SW * q_f1.SFO1) / q_f1.SI;
            }

            if (sf_f1 != q_f1.SF)
            {
                q_f1.SF = sf_f1;
                p_f1.SF = q_f1.SF;
                q_f1.offset = ((q_f1.SFO1 - p_f1.SF) * 1000000.0) + (q_f1.SW * q_f1.SFO1 / 2.0);
            }

            // This block must follow the size and sf updates, because it uses the new q.SI and
            // p.SF. It replaces SW, hzperpt and offset, then sets the displayed range from offset
            // down to offset minus sw. For example, with sw 5000, SFO1 500, SI 2048 and SF equal
            // to SFO1: SW is 10, hzperpt is about 2.441, offset is 2500, freq1 is 2500 and freq2
            // is -2500.
            if (sw != 0.0)
            {
                q.SW = sw / q.SFO1;
                q.hzperpt = sw / q.SI;
                q.offset = ((q.SFO1 - p.SF) * 1000000.0) + (q.SW * q.SFO1 / 2.0);

                gp.freq1 = q.offset;
                gp.freq2 = q.offset - sw;
            }

            // The same recomputation for F1; it sets the indirect display limits freq1_indirect
            // and freq2_indirect.
            if (sw_f1 != 0.0)
            {
                q_f1.SW = sw_f1 / q_f1.SFO1;
                q_f1.hzperpt = sw_f1 / q_f1.SI;
                q_f1.offset = ((q_f1.SFO1 - p_f1.SF) * 1000000.0) + (q_f1.SW * q_f1.SFO1 / 2.0);

                gp.freq1_indirect = q_f1.offset;
                gp.freq2_indirect = q_f1.offset - sw_f1;
            }

            // The read loops below write q_f1.SI rows of q.SI values into each row array, so this
            // call comes only after both sizes are final.
            util_2D.alloc_rows(q_f1.SI, q.SI, gp, q, q_f1);

            // The real-real quadrant is the only one whose absence is reported with show_and_log.
            // The other three quadrants are only logged to the scratch folder. When a file cannot
            // be opened, its array is left unwritten and loading goes on.
            try
            {
                fi = new System.IO.FileInfo(rr_fname);
                fs = new FileStream(rr_fname, System.IO.FileMode.Open);
                br_ilent = new BinaryReader(fs);
            }
            catch (System.Exception ex) { util.show_and_log("read_proc_2D(): no real-real data??: ", ex.Message); br_ilent = null; fs = null; }


            // A file of zero length is skipped. Data are read in file order, F1 row by F1 row,
            // each row holding q.SI values of 4 bytes, which BinaryReader reads as little-endian.
            // A 1024 × 256 set therefore needs 1,048,576 bytes per quadrant file. A shorter file
            // throws at its end, and the method returns -3.
            if ((br_ilent != null) && (fs != null) && (fi.Length > 0))
            {
                 try
                 {
                    for (k = 0; k < q_f1.SI; k++)
                    {
                        for (i = 0; i < q.SI; i++)
                        {
                            if (float_data)
                                gp.rows_real[k, i] = br_ilent.ReadSingle();
                            else
                                gp.rows_real[k, i] = br_ilent.ReadInt32() * (float)scale_factor;

                            // n_data counts bytes over all four quadrants, 4 per value. Four
                            // complete 1024 × 256 files give 4,194,304.
                            n_data += 4;
                        }
                    }
                }
                catch (System.Exception ex) { util.show_and_log("read_proc_2D():", ex.Message); return -3; }
                fs.Close();
                br_ilent.Close();
            }

            // The real-imaginary quadrant is read the same way into gp.rows_imag.
            try
            {
                fi = new System.IO.FileInfo(ri_fname);
                fs = new FileStream(ri_fname, System.IO.FileMode.Open);
                br_ilent = new BinaryReader(fs);
            }
            catch (System.Exception ex) { util.log_error(ex.Message, gp.scratch_folder); br_ilent = null; fs = null; }


            if ((br_ilent != null) && (fs != null) && (fi.Length > 0))
            {
                try
                {
                    for (k = 0; k < q_f1.SI; k++)
                    {
                        for (i = 0; i < q.SI; i++)
                        {
                            if (float_data)
                                gp.rows_imag[k, i] = br_ilent.ReadSingle();
                            else
                                gp.rows_imag[k, i] = br_ilent.ReadInt32() * (float)scale_factor;

                            n_data += 4;
                        }
                    }
                }
                catch (System.Exception ex) { util.show_and_log("read_proc_2D(): ", ex.Message); return -3; }

                fs.Close();
                br_ilent.Close();
            }

            // The imaginary-real quadrant fills gp.irows_real.
            try
            {
                fi = new System.IO.FileInfo(ir_fname);
                fs = new FileStream(ir_fname, System.IO.FileMode.Open);
                br_ilent = new BinaryReader(fs);
            }
            catch (System.Exception ex) { util.log_error(ex.Message, gp.scratch_folder); br_ilent = null; fs = null; }


            if ((br_ilent != null) && (fs != null) && (fi.Length > 0))
            {
                try
                {
                    for (k = 0; k < q_f1.SI; k++)
                    {
                        for (i = 0; i < q.SI; i++)
                        {
                            if (float_data)
                                gp.irows_real[k, i] = br_ilent.ReadSingle();
                            else
                                gp.irows_real[k, i] = br_ilent.ReadInt32() * (float)scale_factor;

                            n_data += 4;
                        }
                    }
                }
                catch (System.Exception ex) { util.show_and_log("read_proc_2D() ", ex.Message); return -3; }

                fs.Close();
                br_ilent.Close();
            }

            // The imaginary-imaginary quadrant fills gp.irows_imag.
            try
            {
                fi = new System.IO.FileInfo(ii_fname);
                fs = new FileStream(ii_fname, System.IO.FileMode.Open);
                br_ilent = new BinaryReader(fs);
            }
            catch (System.Exception ex) { util.log_error(ex.Message, gp.scratch_folder); br_ilent = null; fs = null; }


            if ((br_ilent != null) && (fs != null) && (fi.Length > 0))
            {
                try
                {
                    for (k = 0; k < q_f1.SI; k++)
                    {
                        for (i = 0; i < q.SI; i++)
                        {
                            if (float_data)
                                gp.irows_imag[k, i] = br_ilent.ReadSingle();
                            else
                                gp.irows_imag[k, i] = br_ilent.ReadInt32() * (float)scale_factor;

                            n_data += 4;
                        }
                    }
                }
                catch (System.Exception ex) { util.show_and_log("read_proc_2D(): ", ex.Message); return -3; }

                fs.Close();
                br_ilent.Close();
            }

            // Scaling is computed only after all quadrants are in place, so every loaded array is
            // available to it.
            util_2D.calc_scale_factors_2D(gp, q, q_f1);

            // gp.data_max_2D is mapped to 80% of gp.dysize; for example, dysize 500 and
            // data_max_2D 2.0e6 give 500 × 0.8 / 2.0e6 = 2.0e-4.
            gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;

            // The 2D display mode is set only when at least one quadrant supplied bytes; otherwise
            // the mode is left unchanged.
            if (n_data > 0) { gp.display_mode = 1; }

            if (gp.log_on)
            {
                util.log_error(string.Format("read_proc_2D(): bytes read = {0}", n_data));
            }

            // A successful load returns a positive count. 0 means the parameters were applied but
            // no data was read, which callers can tell apart from the negative error codes.
            return n_data;
        }

        /// <summary>
        /// delete 1D and 2D processing parameters and data
        /// </summary>
        public static void delete_proc(data_par q)
        {
            // All eight paths share data_folder, and the deletions run in a single try block.
            // FileInfo.Delete does nothing when a file does not exist, so missing files do not
            // stop the sequence. Any other failure, such as a file in use, skips the remaining
            // deletions and shows the error.
            System.IO.FileInfo fi;

            string re_path = string.Format("{0}1D_real", q.data_folder);
            string im_path = string.Format("{0}1D_imag", q.data_folder);
            string par_path = string.Format("{0}1D_par", q.data_folder);

            string p2_path = string.Format("{0}2D_par", q.data_folder);

            string rr_path = string.Format("{0}2D_rr", q.data_folder);
            string ri_path = string.Format("{0}2D_ri", q.data_folder);
            string ir_path = string.Format("{0}2D_ir", q.data_folder);
            string ii_path = string.Format("{0}2D_ii", q.data_folder);


            try
            {
                fi = new System.IO.FileInfo(re_path);
                fi.Delete();
                fi = new System.IO.FileInfo(im_path);
                fi.Delete();
                fi = new System.IO.FileInfo(par_path);
                fi.Delete();

                fi = new System.IO.FileInfo(p2_path);
                fi.Delete();

                fi = new System.IO.FileInfo(rr_path);
                fi.Delete();

                fi = new System.IO.FileInfo(ri_path);
                fi.Delete();

                fi = new System.IO.FileInfo(ir_path);
                fi.Delete();

                fi = new System.IO.FileInfo(ii_path);
                fi.Delete();
            }
            catch (System.Exception ex)
            {
                util.show_and_log("delete_proc(): " + ex.Message); return;
            }
        }

        /// <summary>
        /// Writes one text line per integral to 1D_integ. With no integrals it returns before
        /// opening the file, so an existing 1D_integ is left as it was.
        /// </summary>
        public static void save_1D_integ(global_par gp, data_par q)
        {
            int i = 0;

            if (gp.n_integrals < 1)
            {
                return;
            }

            System.IO.StreamWriter I_file;

            string int_path = string.Format("{0}1D_integ", q.data_folder);
            try
            {
                // StreamWriter replaces any existing file. If it cannot be created, the error is
                // shown and nothing is written.
                I_file = new System.IO.StreamWriter(int_path);
            }
            catch (System.Exception ex)
            {
                util.show_and_log("save_1D_integ(): " + int_path, ex.Message); return;
            }

            for (i = 0; i < gp.n_integrals; i++)
            {
                // Entries whose start is at or below -1.0e30 are not written. Each kept entry
                // gives start and end with 3 decimals, then bias and slope with 1 decimal,
                // separated by two spaces. For example: "7.260  7.100  0.0  0.5".
                if (gp.integrals[i].start > -1.0e30)
                {
                    I_file.WriteLine(string.Format(SW_main.num_format, "{0:F3}  {1:F3}  {2:F1}  {3:F1}", gp.integrals[i].start, gp.integrals[i].end,
                                         gp.integrals[i].bias, gp.integrals[i].slope));
                }
            }

            { I_file.Close(); }
        }

        /// <summary>
        /// Writes the 2D integral regions to 2D_integ. As in the 1D form, it returns without
        /// touching the file when there are no integrals.
        /// </summary>
        public static void save_2D_integ(global_par gp, data_par q)
        {
            int i = 0;

            if (gp.n_integrals < 1)
            {
                return;
            }

            System.IO.StreamWriter I_file;

            string int_path = string.Format("{0}2D_integ", q.data_folder);
            try
            {
                // The 2D file is overwritten as a whole, so it holds only the entries written
                // below.
                I_file = new System.IO.StreamWriter(int_path);
            }
            catch (System.Exception ex)
            {
                util.show_and_log("save_2D_integ(): " + int_path, ex.Message); return;
            }

            for (i = 0; i < gp.n_integrals; i++)
            {
                // Each kept entry gives start and end in the direct dimension, then start_f1 and
                // end_f1, all with 3 decimals, followed by the label. For example: "7.260  7.100
                // 3.450  3.300  A". A label containing spaces adds further fields to the line.
                if (gp.integrals[i].start > -1.0e30)
                {
                    I_file.WriteLine(string.Format(SW_main.num_format, "{0:F3}  {1:F3}  {2:F3}  {3:F3}  {4}", gp.integrals[i].start, gp.integrals[i].end,
                                                   gp.integrals[i].start_f1, gp.integrals[i].end_f1, gp.integrals[i].label));
                }
            }

            { I_file.Close(); }
        }
    }
}
