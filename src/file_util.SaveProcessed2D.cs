/*
 * Writes a 2D spectrum to disk: first a text parameter file of "key= value" lines, then, unless
 * par_only is set, one binary file for each of the four matrices gp.rows_real, gp.rows_imag,
 * gp.irows_real and gp.irows_imag that is not null. Every matrix is written row by row, q_f1.SI
 * rows of q.SI values, each divided by a shared scale_factor and stored as a 32-bit int. All
 * output names are built from q.data_folder. The return value is -1 for an unsupported data_type,
 * -4 if the parameter file cannot be opened, -3 for any later write failure, 1 when only
 * parameters were saved, and otherwise the total number of binary bytes written.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
    static partial class file_util
    {

        /// <summary>
        /// Saves the parameters and processed data of a 2D experiment.
        /// </summary>
        /// <param name="par_only">true if only the parameters are required.</param>
        /// <param name="q">Current spectral data.</param>
        /// <param name="q_f1">Current spectral data in indirect dimension.</param>
        public static int save_proc_2D(bool par_only, global_par gp, data_par q, data_par q_f1)
        {
            BinaryWriter    writer;
            StreamWriter    text_writer;
            FileStream      fs;

            int             i;
            int             j;
            // Counts 4 bytes for each int written, summed across all matrix files.
            int             bytes_written = 0;
            double          scale_factor = 1.0;
            string 	        rr_name, ri_name, ir_name, ii_name, par_name, plot_title;

            // The threshold 2.0E9 stays below int.MaxValue (2,147,483,647). For example,
            // data_max_2D = 4.0E9 gives scale_factor 2.0, so a point of 3.0E9 is stored as 1.5E9.
            // At or below 2.0E9 the factor stays 1.0 and values are stored unscaled.
            if(gp.data_max_2D > 2.0E9)
            {
                scale_factor = gp.data_max_2D / 2.0E9;
            }

            // Only data types 0 and 1 are accepted. The check runs before any file is opened, so a
            // rejected call leaves the disk untouched.
            if(q.data_type != 0 && q.data_type != 1)	// 0, 1
            {
                return -1;
            }

            // The suffix is appended directly to data_folder with no separator. A folder of
            // "C:\\exp\\" gives "C:\\exp\\2D_rr". Without a trailing separator, the suffix joins
            // the last folder name instead.
            rr_name = String.Format("{0}2D_rr", q.data_folder);
            ri_name = String.Format("{0}2D_ri", q.data_folder);
            ir_name = String.Format("{0}2D_ir", q.data_folder);
            ii_name = String.Format("{0}2D_ii", q.data_folder);
            par_name = String.Format("{0}2D_par", q.data_folder);

            // open up and store the basic parameters

            try
            {
                // Creates or overwrites the parameter file. If it cannot be opened, the method
                // returns -4, the only place that code is used.
                text_writer = new StreamWriter(par_name);
            }
            catch(Exception e)
            {
                util.show_and_log("save_proc_2D(): " + par_name, e.Message);
                return -4;
            }

            // Local time, later printed with DateTime.ToString() in the current culture's format.
            System.DateTime current_time = System.DateTime.Now;

            try
            {
                // The two header lines start with "##". They are the only lines not in "key=
                // value" form.
                text_writer.WriteLine("## SpinWorks 4.1 2D parameters for: {0}", q.data_folder);
                text_writer.WriteLine("## saved:  {0}", current_time.ToString());

                // store the title 

                if(gp.plot_title == null)
                {
                    // A null title is replaced on the caller's gp object, not just locally, so the
                    // change persists after the call.
                    gp.plot_title = " ";
                }

                // Both newline characters become ';' so the whole title stays on the single
                // "title=" line of this line-oriented file.
                plot_title = gp.plot_title.Replace('\n',';');	// to avoid problems
                plot_title = plot_title.Replace('\r',';');
                text_writer.WriteLine("title= {0}",plot_title );

                text_writer.WriteLine("size= {0}", q.SI);
                text_writer.WriteLine("size_f1= {0}", q_f1.SI);
                text_writer.WriteLine(String.Format(SW_main.num_format, "sf= {0:F8}", q.SF));
                text_writer.WriteLine(String.Format(SW_main.num_format, "sf_f1= {0:F8}", q_f1.SF));
                text_writer.WriteLine(String.Format(SW_main.num_format, "sf_trans= {0:F8}", q.SFO1));
                text_writer.WriteLine(String.Format(SW_main.num_format, "sf_trans_f1= {0:F8}", q_f1.SFO1));
                // The sweep width is written as the product SFO1*SW. For example, 500.0 and 20.0
                // give "sw= 10000.000".
                text_writer.WriteLine(String.Format(SW_main.num_format, "sw= {0:F3}", q.SFO1*q.SW));
                text_writer.WriteLine(String.Format(SW_main.num_format, "sw_f1= {0:F3}", q_f1.SFO1*q_f1.SW));
                // Records the divisor applied to every value in the binary files of this save.
                text_writer.WriteLine(String.Format(SW_main.num_format, "scale_factor= {0:F8}", scale_factor));

                // In each region, "freq1"/"freq2" hold the f2 left/right edges and the "_indirect"
                // keys hold the f1 left/right edges.
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi1_freq1= {0:F4}", gp.roi_1_f2_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi1_freq2= {0:F4}", gp.roi_1_f2_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi1_freq1_indirect= {0:F4}", gp.roi_1_f1_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi1_freq2_indirect= {0:F4}", gp.roi_1_f1_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi2_freq1= {0:F4}", gp.roi_2_f2_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi2_freq2= {0:F4}", gp.roi_2_f2_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi2_freq1_indirect= {0:F4}", gp.roi_2_f1_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi2_freq2_indirect= {0:F4}", gp.roi_2_f1_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi3_freq1= {0:F4}", gp.roi_3_f2_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi3_freq2= {0:F4}", gp.roi_3_f2_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi3_freq1_indirect= {0:F4}", gp.roi_3_f1_left));
                text_writer.WriteLine(String.Format(SW_main.num_format, "roi3_freq2_indirect= {0:F4}", gp.roi_3_f1_right));

                text_writer.WriteLine(String.Format(SW_main.num_format, "phase0= {0:F4}", q.PHC0));
                text_writer.WriteLine(String.Format(SW_main.num_format, "phase1= {0:F4}", q.PHC1));
                text_writer.WriteLine(String.Format(SW_main.num_format, "phase0_f1= {0:F4}", q_f1.PHC0));
                text_writer.WriteLine(String.Format(SW_main.num_format, "phase1_f1= {0:F4}", q_f1.PHC1));

                // The lp_* keys are written only from q_f1; nothing of this kind is saved for q.
                text_writer.WriteLine(String.Format(SW_main.num_format, "lp_f1= {0}", q_f1.lp));
                text_writer.WriteLine(String.Format(SW_main.num_format, "lp_coef_f1= {0}", q_f1.lp_coef));
                text_writer.WriteLine(String.Format(SW_main.num_format, "lp_cutoff_f1= {0:F4}", q_f1.lp_cutoff));
                text_writer.WriteLine(String.Format(SW_main.num_format, "lp_input_f1= {0}", q_f1.lp_input));
                text_writer.WriteLine(String.Format(SW_main.num_format, "lp_pred_f1= {0}", q_f1.lp_pred));

                // The window keys and the plot flags below are written with plain formatting,
                // without SW_main.num_format.
                text_writer.WriteLine("wdw= {0}", q.WDW);
                text_writer.WriteLine("wdw_f1= {0}", q_f1.WDW);
                text_writer.WriteLine(String.Format(SW_main.num_format, "lb= {0:F4}", q.LB));
                text_writer.WriteLine(String.Format(SW_main.num_format, "lb_f1= {0:F4}", q_f1.LB));
                // The key is "gf" but the value comes from the GB field.
                text_writer.WriteLine(String.Format(SW_main.num_format, "gf= {0:F4}", q.GB));
                text_writer.WriteLine(String.Format(SW_main.num_format, "gf_f1= {0:F4}", q_f1.GB));
                text_writer.WriteLine(String.Format(SW_main.num_format, "ssb= {0:F4}", q.ssb));
                text_writer.WriteLine(String.Format(SW_main.num_format, "ssb_f1= {0:F4}", q_f1.ssb));

                // Both trace paths are written verbatim. A newline inside them is not replaced,
                // unlike the title.
                text_writer.WriteLine(String.Format("f2_path= {0}", gp.f2_trace_path));
                text_writer.WriteLine(String.Format("f1_path= {0}", gp.f1_trace_path));

                text_writer.WriteLine(String.Format(SW_main.num_format, "x_size= {0:F1}", gp.plot_xsize));
                text_writer.WriteLine(String.Format(SW_main.num_format, "y_size= {0:F1}", gp.plot_ysize));

                text_writer.WriteLine(String.Format("plot_axis= {0}", gp.plot_axis));
                text_writer.WriteLine(String.Format("plot_frame= {0}", gp.plot_frame));
                text_writer.WriteLine(String.Format("plot_integrals= {0}", gp.plot_integrals));
                text_writer.WriteLine(String.Format("plot_parameters= {0}", gp.plot_parameters));
                text_writer.WriteLine(String.Format("plot_peak_labels= {0}", gp.plot_peak_labels));
                text_writer.WriteLine(String.Format("plot_simulated= {0}", gp.plot_simulated));
                text_writer.WriteLine(String.Format("plot_spectrum= {0}", gp.plot_spectrum));
                text_writer.WriteLine(String.Format("plot_grid= {0}", gp.plot_grid));
                text_writer.WriteLine(String.Format("parameters_right= {0}", gp.parameters_right));
                text_writer.WriteLine(String.Format(SW_main.num_format, "axis_font_height= {0:F1}", gp.axis_font_height));
                text_writer.WriteLine(String.Format(SW_main.num_format, "peak_font_height= {0:F1}", gp.peak_font_height));
                text_writer.WriteLine(String.Format(SW_main.num_format, "integ_font_height= {0:F1}", gp.integ_font_height));
                text_writer.WriteLine(String.Format(SW_main.num_format, "title_font_height= {0:F1}", gp.title_font_height));
                text_writer.WriteLine(String.Format(SW_main.num_format, "par_font_height= {0:F1}", gp.par_font_height));
                text_writer.WriteLine(String.Format(SW_main.num_format, "spect_pen_thickness= {0:F2}", gp.spect_pen_thickness));

                // Declares the binary files as integer data, matching the (int) casts in the
                // matrix loops.
                text_writer.WriteLine("float_data= false");
            }
            catch(Exception e)
            {
                util.show_and_log("save_proc_2D() raised the following exception: ", e.Message);
                // The parameter file may be left partly written. No matrix file is attempted after
                // this failure.
                text_writer.Close();
                return -3;
            }

            // Closing flushes the text before any matrix file is written.
            text_writer.Close();

            if(par_only)
            {
                // Returns 1 rather than a byte count when only parameters were requested.
                return 1;
            }

            // A matrix that is null is skipped, and any existing file of that name is left as it
            // is.
            if(gp.rows_real != null)
            {
                try
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    fs = new FileStream(rr_name, FileMode.Create);
                    writer = new BinaryWriter(fs);
                }
                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): " + rr_name, e.Message);
                    return -3;
                }

                try
                {
                    // Writes row-major, with the f1 index outer and the f2 index inner, so a file
                    // holds q_f1.SI * q.SI * 4 bytes. For 1024 by 2048 that is 8,388,608 bytes. An
                    // array smaller than these sizes throws inside the loop and ends in -3.
                    for(i = 0; i < q_f1.SI; i++)
                    {
                        for(j = 0; j < q.SI; j++)
                        {
                            // BinaryWriter stores each int as 4 little-endian bytes.
                            writer.Write((int) (gp.rows_real[i, j]/scale_factor));
                            bytes_written += 4;
                        }
                    }
                }

                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): ", e.Message);
                    // On a failed write the method returns -3 at once. Bytes already counted are
                    // not reported, and the later matrices are not written.
                    return -3;
                }

                fs.Close();
                writer.Close();
            }

            // Same layout and scaling as the rows_real file, written to the "2D_ri" name.
            if(gp.rows_imag != null)
            {
                try
                {
                    fs = new FileStream(ri_name, FileMode.Create);
                    writer = new BinaryWriter(fs);
                }
                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): " + ri_name, e.Message);
                    return -3;
                }

                try
                {
                    for(i = 0; i < q_f1.SI; i++)
                    {
                        for(j = 0; j < q.SI; j++)
                        {
                            writer.Write((int) (gp.rows_imag[i, j]/scale_factor));
                            bytes_written += 4;
                        }
                    }
                }

                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): ", e.Message);
                    return -3;
                }

                fs.Close();
                writer.Close();
            }

            // The two irows matrices go to the "2D_ir" and "2D_ii" names, with identical row and
            // column order.
            if(gp.irows_real != null)
            {
                try
                {
                    fs = new FileStream(ir_name, FileMode.Create);
                    writer = new BinaryWriter(fs);
                }
                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): " + ir_name, e.Message);
                    return -3;
                }

                try
                {
                    for(i = 0; i < q_f1.SI; i++)
                    {
                        for(j = 0; j < q.SI; j++)
                        {
                            // This matrix is divided by scale_factor like the others.
                            writer.Write((int) (gp.irows_real[i, j]/scale_factor));
                            bytes_written += 4;
                        }
                    }
                }

                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): ", e.Message);
                    return -3;
                }

                fs.Close();
                writer.Close();
            }

            if(gp.irows_imag != null)
            {
                try
                {
                    fs = new FileStream(ii_name, FileMode.Create);
                    writer = new BinaryWriter(fs);
                }
                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): " + ii_name, e.Message);
                    return -3;
                }

                try
                {
                    for(i = 0; i < q_f1.SI; i++)
                    {
                        for(j = 0; j < q.SI; j++)
                        {
                            // This matrix is divided by scale_factor like the others.
                            writer.Write((int) (gp.irows_imag[i, j]/scale_factor));
                            bytes_written += 4;
                        }
                    }
                }

                catch(Exception e)
                {
                    util.show_and_log("save_proc_2D(): ", e.Message);
                    return -3;
                }

                fs.Close();
                writer.Close();
            }

            // The byte total is recorded through util.log_error only when gp.log_on is set.
            if(gp.log_on)
            {
                util.log_error(String.Format("save_proc_2D(): bytes written = {0}", bytes_written));
            }

            // The total covers only the matrices actually written; for example, two 256 by 512
            // matrices give 1,048,576. If all four are null, this returns 0 after saving the
            // parameter file.
            return bytes_written;
        }
    }
}
