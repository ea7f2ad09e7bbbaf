/*
 * Menu and dialog handlers on the main form for peak-picking options, integral and bin reports, 3D
 * plane intensities, and raw FID file arithmetic. They read and change shared state in gp and the
 * data_par objects q, q_f1 and q_f2, then usually repaint DrawingPanel. The report handlers write
 * a text file under q.data_folder, close it, and hand the path to Process.Start. The FID handlers
 * cast sender to FID_MathDialog for file names and numbers, and move data as 32-bit integers
 * through BinaryReader and BinaryWriter. The save, phase and combine handlers refuse an output
 * named exactly "ser" or "fid"; the split handler does not check its output names.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Diagnostics;

namespace SpinWorks
{
  public partial class SW_main : System.Windows.Forms.Form
    {
        private void MenuPeakPick_IntegrateStack_Click(object sender, System.EventArgs e)
        {
            // The wait cursor stays on until the report is written and is set back to Default
            // further down; the early return on a failed open skips that reset.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The file name is appended straight onto data_folder, with no separator inserted
            // between them.
            string full_path = string.Format("{0}integ_series.txt", q.data_folder);
            StreamWriter fs;
            try
            {
                fs = new StreamWriter(full_path);
            }
            catch (Exception ex)
            {
              // If the file cannot be created, the error and the path are shown and nothing is
              // written.
              MessageBox.Show( string.Format("list_integ_event():\n{0}\n{1}", ex.Message, full_path),
                    "SpinWorks 4",  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
             }

 
 

            fs.WriteLine("SpinWorks integral list for:    {0}", q.data_folder);
            fs.WriteLine();
            fs.WriteLine("   #        start(ppm)        end(ppm)          integral");
            fs.WriteLine();

            int trace_ptr, integral_ptr, start_pt, end_pt, index;
            double integral ;


            // First layout: one block per stack trace, and each block lists every integral region
            // that passes the start test below.
            for (trace_ptr = 0; trace_ptr < gp.n_traces; trace_ptr++)
            {
                fs.WriteLine(string.Format("trace # {0}", trace_ptr + 1));
                for (integral_ptr = 0; integral_ptr < gp.n_integrals; integral_ptr++)
                {
                    // Regions whose start is at or below -1.0E+40 are skipped in this layout only;
                    // the alternate layout below prints every region up to n_integrals.
                    if (gp.integrals[integral_ptr].start > -1.0E+40)
                    {
                        // Region bounds are turned into point indices, then clamped so the summing
                        // loop stays inside 0..SI-1. For example, with SI = 32768 an end index of
                        // 40000 becomes 32767. If start_pt ends up above end_pt, the loop adds
                        // nothing and the integral is 0.
                        start_pt = util.freq_to_index(gp.integrals[integral_ptr].start, q);
                        end_pt = util.freq_to_index(gp.integrals[integral_ptr].end, q);
                        
                        if (start_pt < 0)
                            start_pt = 0;
                        if (end_pt >= (q.SI - 1))
                            end_pt = q.SI - 1;

                        // The integral is a plain sum of the data points from start_pt to end_pt
                        // inclusive, with no point-spacing factor; it is divided by 1000 only when
                        // printed.
                        integral = 0.0;
                        for (index = start_pt; index <= end_pt; index++)
                            integral += gp.stack_trace[trace_ptr].data[index]; 

                        // Columns are the 1-based region number, start and end divided by SF, and
                        // the sum/1000 to one decimal. For example, a start of 1200 with SF = 400
                        // prints as 3.000.
                        fs.WriteLine("   {0,3}      {1,10:0.000}      {2,10:0.000}      {3,12:0.0}",
                             integral_ptr + 1, gp.integrals[integral_ptr].start/ q.SF,
                            gp.integrals[integral_ptr].end/q.SF, integral/1000.0);
                    }
                } // end integral ptr loop;

                fs.WriteLine();
            } // end trace_ptr loop;

            fs.WriteLine();
            // now output alternate format

            fs.WriteLine("Alternate format");
            // Second layout: one row per region and one column per trace, so a single row reads as
            // that region's integral across the whole stack.
            fs.WriteLine("Peak # Start (ppm)         End (ppm)       Integral[trace 1]...Integral[trace n]");
            
            fs.WriteLine();

            for (integral_ptr = 0; integral_ptr < gp.n_integrals; integral_ptr++)
            {
 
                // Bounds are converted and clamped the same way as in the first layout, once per
                // region, because they do not change from trace to trace.
                start_pt = util.freq_to_index(gp.integrals[integral_ptr].start, q);
                end_pt = util.freq_to_index(gp.integrals[integral_ptr].end, q);
     
                if (start_pt < 0)
                     start_pt = 0;
                if (end_pt >= (q.SI - 1))
                      end_pt = q.SI - 1;

                fs.Write("   {0,3}  {1,10:0.000}        {2,10:0.000}    ",
                             integral_ptr + 1, gp.integrals[integral_ptr].start / q.SF,
                            gp.integrals[integral_ptr].end / q.SF);
                
                for (trace_ptr = 0; trace_ptr < gp.n_traces; trace_ptr++)
                {
                    integral = 0.0;
                    for (index = start_pt; index <= end_pt; index++)
                        integral += gp.stack_trace[trace_ptr].data[index];

                    // Here the sum/1000 is printed with three decimals, while the first layout
                    // uses one.
                    fs.Write("   {0:F3}", integral/1000);
                }

                fs.WriteLine();
            } // end integral ptr loop;

            // The writer is closed before the file is opened for viewing, so its buffered text is
            // on disk by then.
            fs.Close();
            


            this.Cursor = System.Windows.Forms.Cursors.Default;
            // The repaint is requested before the viewer is launched, so the display updates even
            // if launching fails.
            DrawingPanel.Invalidate();
   
                     
 
            try
            {
                // The report path is passed to the system to open in whatever viewer is associated
                // with it; a failure there only shows a message, because the file is already
                // written.
                Process.Start(full_path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0} \n {1}", ex.Message, full_path),
                  "SpinWorks 4",MessageBoxButtons.OK, MessageBoxIcon.Error);
 
            }
        
        }


        private void MenuPeakPick_Load_2D_Click(object sender, System.EventArgs e)
        {
            
    
            // Peaks read from file go into gp, and the repaint draws them.
            file_util.read_2D_peaks(gp, q);
            DrawingPanel.Invalidate();


        }

        private void MenuPeakPickLoad_1D_Click(object sender, System.EventArgs e)
        {

            // Same as the 2D load, but reads 1D peaks into gp before repainting.
            file_util.read_1D_peaks(gp, q);
            DrawingPanel.Invalidate();
 
        }

        private void MenuPeakPickList_Click(object sender, System.EventArgs e)
        {
            // A display_mode of 1 selects the 2D listing, which also needs the F1 parameters in
            // q_f1; every other mode uses the 1D listing.
            if (gp.display_mode == 1)
            {
                PeakPick.list_peaks_2D(gp, q, q_f1);
            }
            else {
               PeakPick.list_peaks(gp, q);
            }

 
        }

        private void MenuPeakPickListIntegrals_Click(object sender, System.EventArgs e)
        {
             // Reuses the existing integral-list handler and passes the menu's sender and args
             // straight through.
             integ_list_event(sender, e);

        }

        private void MenuPeakPickInterpolation_Click(object sender, System.EventArgs e)
        {
            // Flips gp.interp_on on every click; nothing is redrawn here, so the new setting
            // applies the next time it is read.
            if (gp.interp_on == false)
            {
                gp.interp_on = true;
            }
            else
            {
                gp.interp_on = false;
            }
        }

        private void MenuPeakPickPosOnly_Click(object sender, System.EventArgs e)
        {
            // Each of the three sign handlers stores one value in gp.pp_sign: 1 here, -1 and 0 in
            // the two below.
            gp.pp_sign = 1;
        }

        private void MenuPeakPickNegOnly_Click(object sender, System.EventArgs e)
        {
            gp.pp_sign = -1;
        }

        private void MenuPeakPickPosNeg_Click(object sender, System.EventArgs e)
        {
            gp.pp_sign = 0;
        }

        private void MenuPeakPickPPM_Click(object sender, System.EventArgs e)
        {
            // peak_unit is 1 here and 0 in the Hz handler; the repaint redraws peak labels in the
            // new unit.
            gp.peak_unit = 1;
            DrawingPanel.Invalidate();

        }

        private void MenuPeakPickHz_Click(object sender, System.EventArgs e)
        {
            gp.peak_unit = 0;
            DrawingPanel.Invalidate();
        }

        private void MenuPeakPickRetainIntegrals_Click(object sender, System.EventArgs e)
        {
            // Toggles retain_integral_regions without repainting.
            if (gp.retain_integral_regions == true)
            {
                gp.retain_integral_regions = false;
            }
            else
            {
                gp.retain_integral_regions = true;
            }
   
        }

        private void MenuPeakPickCalibrate_Click(object sender, System.EventArgs e)
        {
            
            // Delegates to the calibrate button's handler, so the menu and the button behave the
            // same.
            CalButton_Click(sender, e);
        }

        private void MenuPeakPickDigits_Click(object sender, System.EventArgs e)
        {
            // The dialog starts from the current digit count, and gp.pp_digits changes only when
            // the user confirms with OK.
            DigitsDialog dd = new DigitsDialog();
            dd.digits = gp.pp_digits;
            if (dd.ShowDialog() == DialogResult.OK)
            {
                gp.pp_digits = (int)dd.digits;
                DrawingPanel.Invalidate();
            }

        }

        private void MenuPeakPickDigitsIntegrals_Click(object sender, System.EventArgs e)

        {
            // Same flow as the peak digits handler, but with its own title, and it reads and
            // writes gp.int_digits instead.
            DigitsDialog dd = new DigitsDialog();
            dd.Text = "Digits to Rt. of Decimal (Integrals)";
            dd.digits = gp.int_digits;
            if (dd.ShowDialog() == DialogResult.OK)
            {
                gp.int_digits = (int)dd.digits;
                DrawingPanel.Invalidate();
            }

        }

        private void MenuPeakPickBinData_Click(object sender, System.EventArgs e)
        {
            // Bins gp.data_array using the bin settings kept in gp; unlike the stack version
            // below, no writer is passed.
            PeakPick.bin_data(gp.data_array, gp.bin_start, gp.bin_end, gp.bin_width, gp.bin_method, q, gp.data_max);

 
        }

        private void MenuPeakPickBinArray_Click(object sender, System.EventArgs e)
        {

            // Unlike the integral report, sep is placed between the folder and the file name.
            string full_path = string.Format("{0}{1}bin_file.txt", q.data_folder, sep);

            StreamWriter bin_out;
            try
            {
  
                    bin_out = new StreamWriter(full_path); 

            }
            catch (Exception ex)
            {
                // A failed open is reported through util.show_and_log, and nothing is written.
                util.show_and_log("list_peaks(): " + full_path, ex.Message);
                return;
            }


            for (int i = 0; i < gp.n_traces; i++)
            {
                bin_out.WriteLine();
                // Each trace's block starts with a blank line and a 1-based trace header, followed
                // by whatever bin_data writes for that trace.
                bin_out.WriteLine("trace # {0}:", i + 1);


                // Passing bin_out makes bin_data write its results into this file, once for each
                // stack trace, with the same bin settings every time.
                PeakPick.bin_data(gp.stack_trace[i].data, gp.bin_start, gp.bin_end, gp.bin_width, gp.bin_method, q,
                    gp.data_max, bin_out);
 
            }
            // Closed before launching the viewer so the file holds all traces.
            bin_out.Close();

            try
            {
                Process.Start(full_path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0} \n {1}", ex.Message, full_path),
                  "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }



 


        }

        /// <summary>
        /// For each plane from current_plane to the last, the plane is loaded and each picked
        /// peak's height at its stored row and column is divided by that peak's stored intensity. A
        /// peak picked on the current plane therefore reads about 1 there; with intensity 5000, a
        /// height of 2500 on a later plane prints 0.5. A zero stored intensity gives Infinity or
        /// NaN, since this is double division.
        /// </summary>
        private void MenuPeakPick_3D_Planes_Click(object sender, System.EventArgs e)
        {
            string full_path;
             StreamWriter fs;
            
            data_par q2 = new data_par();

            int n_planes = 0;
            full_path = string.Format("{0}{1}2D_relax_data.txt", q.data_folder, sep);

            double[,] plane_heights;

   
            // mode_3D picks the axis: 1 clones q_f2 and takes the plane count from q_f1.TD, 0
            // clones q_f1 and takes it from q_f2.TD. Any other value returns before a file is
            // created.
            if (gp.mode_3D == 1)
            {
                q2 = (data_par)this.q_f2.Clone();
                n_planes = q_f1.TD;
            }
            else if (gp.mode_3D == 0)
            {
                q2 = (data_par)this.q_f1.Clone();
                n_planes = q_f2.TD;
            }
            else {
                return;
            }

            // Rows are sized for all planes, but only rows from current_plane on are filled and
            // printed; earlier rows stay zero.
            plane_heights = new double [n_planes, gp.n_peaks];

            try
            {
                fs = new StreamWriter(full_path);
            }
            catch (Exception ex)
            {
                util.show_and_log("list_peaks_2D():" + ex.Message, full_path);
                return;
            }


            
            int plane_ptr;

            for (plane_ptr = gp.current_plane; plane_ptr < n_planes; plane_ptr++)
            {
                // Loads the plane's 2D data into gp.rows_real, which find_peak reads on the next
                // line.
                file_util_3D.load_plane_XYt(plane_ptr, gp, q, q2);

                for (int i = 0; i < gp.n_peaks; i++)
                {
                    // Each peak is looked up at the same row and column on every plane, so the
                    // ratios follow a fixed position through the planes.
                    plane_heights[plane_ptr, i] = util_2D.find_peak(gp.rows_real, gp.peaks[i].row, gp.peaks[i].col, 2, q, q2)/gp.peaks[i].intensity;
                }

            }



            for (int i = 0; i < gp.n_peaks; i++)
            {
                // One block per peak: the F2 position is freq/q.SF to three decimals, and the F1
                // position is freq_f1 over the cloned q2.SF to two decimals.
                fs.WriteLine(string.Format("peak # {0}  f2 = {1:F3}   f1 = {2:F2}", i+1, gp.peaks[i].freq/q.SF, gp.peaks[i].freq_f1/q2.SF));
                for (plane_ptr = gp.current_plane; plane_ptr < n_planes; plane_ptr++)
                {
                 
                    // Plane numbers are printed 1-based, and ratios are printed to four decimals.
                    fs.WriteLine(string.Format("     plane = {0,3}  intensity = {1,10:0.0000}", plane_ptr + 1, 
                        plane_heights[plane_ptr, i]));
                }

                fs.WriteLine();
            }

            fs.Close();
            // The loop leaves the last plane loaded in gp, so the current plane is reloaded.
            // new_2D_view is set so the next paint rebuilds the 2D view from it.
            file_util_3D.load_plane_XYt(gp.current_plane, gp, q, q2);
            gp.new_2D_view = true;
            DrawingPanel.Invalidate();
            try
            {
                Process.Start(full_path);
            }
            catch (Exception ex)
            {
                util.show_and_log(ex.Message, full_path);

            }

        }

        private void MenuPeakPick_PickPeaks_DropDownClosed(object sender, System.EventArgs e)
        {
            try
            {
                // The menu text boxes are read only when the drop-down closes, each parsed with
                // num_format on its own. A bad entry keeps the old threshold or sensitivity and
                // reports the error, and the other field is still parsed.
                gp.pp_thresh = Convert.ToDouble(MenuPeakPick_MI_TextBox.Text, num_format);
            }
            catch(Exception ex)
            {
                util.show_and_log("Bad MI Conversion, PP menu}", ex.Message);
            }

            try
            {
                gp.pp_sens = Convert.ToDouble(MenuPeakPick_PC_TextBox.Text, num_format);
            }
            catch (Exception ex)
            {
                util.show_and_log("Bad PC Conversion, PP menu}", ex.Message);
            }
        }


        /// <summary>
        /// Splits gp.ser by row parity: rows 0, 2, 4, ... go to real_file and rows 1, 3, 5, ... go
        /// to imag_file, each value truncated to int. count adds 4 per value over both files; with
        /// q_f1.TD = 256 and q.TD = 2048, each file gets 128 x 2048 values and count ends at
        /// 2097152.
        /// </summary>
        private void split_t1_event(object sender, System.EventArgs e)
        {
            FileStream w;
            BinaryWriter bw;

            // The cast requires the event to be raised by an FID_MathDialog; any other sender
            // throws here.
            FID_MathDialog fd = (FID_MathDialog)sender;
            int i=0, j=0, count = 0;

            try
            {
                // FileMode.Create replaces an existing file of that name.
                w = new FileStream(q.data_folder + fd.real_file,
                 FileMode.Create);
                bw = new BinaryWriter(w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("split_t1_event(): {0}\n  {1}", fd.real_file, ex.Message));          
                return;
            }

            try
            {
                for (i = 0; i < q_f1.TD; i += 2)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)gp.ser[i, j]);
                        count += 4;
                    }
                }
            }
            catch (Exception ex)
            {
                // A write error stops filling the real file and reports the row and column
                // reached; the streams are still closed, and the imaginary file is still
                // attempted.
                MessageBox.Show(string.Format("split_t1_event(): {0}\n  {1}\n {2} {3}", fd.real_file, ex.Message, i, j));

            }

            bw.Close();
            w.Close();

            try
            {
                w = new FileStream(q.data_folder + fd.imag_file, FileMode.Create);
                bw = new BinaryWriter(w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("split_t1_event(): {0}\n  {1}", fd.imag_file, ex.Message));
                return;
            }

            try
            {
                for (i = 1; i < q_f1.TD; i += 2)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)gp.ser[i, j]);
                        count += 4;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("split_t1_event(): {0}\n  {1}\n i = {2} j = {3}", fd.imag_file, ex.Message, i, j));

            }


            bw.Close();
            w.Close();

            // The byte count reported covers both files together.
            this.StatusStripLabel2.Text = String.Format("{0} Bytes split into: {1}  {2}", count, fd.real_file, fd.imag_file);
            this.StatusStripLabel1.Text = "Ready";
            this.StatusStrip.Refresh();
        }

        /// <summary>
        /// Writes the in-memory data as raw int values: every row of gp.ser when data_mode is 1,
        /// otherwise the q.TD points of gp.fid.
        /// </summary>
        private void save_fid_event(object sender, System.EventArgs e)
        {
            FileStream w;
            BinaryWriter bw;

            FID_MathDialog fd = (FID_MathDialog)sender;
            int i=0, j =0;

            // The check is an exact, case-sensitive match on the two names; any other name is
            // created or overwritten.
            if (fd.fid_output == "ser" || fd.fid_output == "fid")
            {
                MessageBox.Show("Cannot overwrite acquisition data!",
                 "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                w = new FileStream(q.data_folder + fd.fid_output,
                FileMode.Create);
                bw = new BinaryWriter(w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("save_fid_event(): {0}\n  {1}", fd.fid_output, ex.Message));
                return;
            }

            try
            {

                // The 2D branch writes rows in order, so the file is q_f1.TD blocks of q.TD values
                // each.
                if (q.data_mode == 1)
                {
                    for (i = 0; i < q_f1.TD; i++)
                    {
                        for (j = 0; j < q.TD; j++)
                        {
                            bw.Write((int)gp.ser[i, j]);
                        }
                    }
                }
                else
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)gp.fid[j]);
 
                    }
                }
                   
            }
            catch (Exception ex)
            {
                // The row and column reached are shown; the streams are closed below either way.
                MessageBox.Show(string.Format("save_fid_event(): {0}\n  {1}\n {2} {3}", fd.fid_output, ex.Message, i, j));

            }

            bw.Close();
            w.Close();

        }


        /// <summary>
        /// Phases an existing file in place. It reads q_f1.TD/2 rows of q.TD ints, the same shape
        /// the split handler writes, rotates each real/imaginary pair by phase0 + row x phase_incr
        /// degrees, and writes the result back over the same file.
        /// </summary>
        private void phase_fid_file_event(object sender, System.EventArgs e)
        {
            FileStream w;
            BinaryReader br;
            BinaryWriter bw;

            FID_MathDialog fd = (FID_MathDialog)sender;

            int i = 0, j = 0;
            double phase0=0, phase_incr=0, phi, a, b;
            int[,] dummy;

            int count;

            FileInfo fi;

            try
            {
                // Both phase values are parsed with num_format; a bad value stops the handler
                // before any file is touched.
                phase0 = Convert.ToDouble(fd.phase0_file, num_format);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event(): bad phase value (typo??):\n{0}",
                    ex.Message),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                phase_incr = Convert.ToDouble(fd.phase_incr_file, num_format);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event(): bad phase value (typo??):\n{0}",
                    ex.Message),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (fd.phase_fid_file_inout == "ser" || (fd.phase_fid_file_inout == "fid"))
            {
                MessageBox.Show("Cannot overwrite acquisition data!",
                         "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return;
            }

            try
            {
                fi = new FileInfo(q.data_folder + fd.phase_fid_file_inout);
                // Converts the file length in bytes to a count of 4-byte ints.
                count = (int)fi.Length / 4;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


             // The file must hold exactly half a 2D data set. For example, q.TD = 2048 and q_f1.TD
             // = 256 need 262144 ints, or 1048576 bytes; any other size is rejected before
             // reading.
             if (count != (q.TD * q_f1.TD / 2))
            {
              MessageBox.Show(string.Format("phase_fid_file_event(): Inconsistent size!:\n{0} points",
                    count),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
           }

            try
            {
                w = new FileStream(q.data_folder + fd.phase_fid_file_inout,
                FileMode.Open);
                br = new BinaryReader(w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event():\n  {0}", ex.Message));
                return;
            }

            // The whole file is read into memory first, because reopening it below with
            // FileMode.Create truncates it.
            dummy = new int[q_f1.TD/2, q.TD];

            try
            {

                for (i = 0; i < (q_f1.TD/2); i++)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        dummy[i,j] = br.ReadInt32();
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event(): reading {0}\n  {1}",fd.phase_fid_file_inout,  ex.Message));
                return;
            }

            w.Close();
            br.Close();

            // 0.0174533 is about pi/180 and turns degrees into radians. Each pair (a, b) is
            // multiplied by e^(i*phi): at phi = 90 degrees, (100, 0) becomes (0, 100). Row i uses
            // phase0 + i x phase_incr, so with phase0 = 10 and phase_incr = 5, row 3 turns by 25
            // degrees. Results are truncated toward zero. j steps by 2 and reads j+1, which relies
            // on q.TD being even.
            for (i = 0; i < (q_f1.TD/2); i++)
            {
                for (j = 0; j < q.TD; j += 2)
                {
                    phi = 0.0174533 * (phase0 + (i * phase_incr));
                    a = dummy[i, j];
                    b = dummy[i, j + 1];

                    dummy[i, j] = (int)((a * Math.Cos(phi)) - (b * Math.Sin(phi)));
                    dummy[i, j + 1] = (int)((b * Math.Cos(phi)) + (a * Math.Sin(phi)));
                }
            }



            try
            {
                // Overwrites the file it just read, using the rotated buffer.
                w = new FileStream(q.data_folder + fd.phase_fid_file_inout,
                FileMode.Create);
                bw = new BinaryWriter(w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event(): writing {0}\n  {1}", fd.phase_fid_file_inout, ex.Message));
                return;
            }

            try
            {

                for (i = 0; i < (q_f1.TD/2); i++)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)(dummy[i,j]));
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_file_event(): writing {0}\n  {1}\n {2} {3}", fd.phase_fid_file_inout, ex.Message, i, j));

            }

            bw.Close();
            w.Close();
        }


        /// <summary>
        /// Applies a phase rotation to the data in memory and saves it. When data_mode is 0, gp.fid
        /// is rotated by phase0 alone into a new array, so gp.fid itself is unchanged. When
        /// data_mode is 1, gp.ser is rotated in place and then written. Any other mode does nothing
        /// after the checks.
        /// </summary>
        private void phase_fid_event(object sender, System.EventArgs e)
        {
            FileStream w;
            BinaryWriter bw;

            FID_MathDialog fd = (FID_MathDialog)sender;

            int i = 0, j = 0;
            double phase0=0, phase_incr=0, phi, a, b;
            int[] dummy;

            try
            {
                // Both phase strings must parse before anything is written.
                phase0 = Convert.ToDouble(fd.phase0, num_format);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_event(): bad phase value (typo??):\n{0}",
                    ex.Message),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                phase_incr = Convert.ToDouble(fd.phase_incr, num_format);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("phase_fid_event(): bad phase value (typo??):\n{0}",
                    ex.Message),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (fd.phase_fid_output == "ser" || (fd.phase_fid_output == "fid"))
            {
                MessageBox.Show("Cannot overwrite acquisition data!",
                 "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (q.data_mode ==0)
            {
                try
                {
                    w = new FileStream(q.data_folder + fd.phase_fid_output,
                     FileMode.Create);
                    bw = new BinaryWriter(w);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("save_fid_event(): {0}\n  {1}", fd.fid_output, ex.Message));
                    return;
                }

                try
                {
                    // A separate buffer holds the rotated 1D points.
                    dummy = new int[q.TD];
                }
                catch (Exception ex)
                {
                    MessageBox.Show (ex.Message);
                    return;
                }

                for(j=0;j<q.TD;j+=2)
                {
                    // 1D data uses phase0 only; phase_incr is ignored in this branch.
                    phi = 0.0174533*phase0;
                    a = gp.fid[j];  // use ints; hyper is in floats
                    b = gp.fid[j+1];

                    dummy[j] = (int)((a*Math.Cos(phi)) - (b*Math.Sin(phi)));
                    dummy[j+1] = (int)((b*Math.Cos(phi)) + (a*Math.Sin(phi)));
                }

                try
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)(dummy[j]));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("save_fid_event(): Error writing fid:\n{0}", ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                bw.Close();
                w.Close();
                // Returns so the 2D branch below is not reached once 1D data has been written.
                return;
            }

            // 2D FIDS

             if (q.data_mode == 1)
            {
                try
                {
                    w = new FileStream(q.data_folder + fd.phase_fid_output,
                     FileMode.Create);
                    bw = new BinaryWriter(w);
                }

                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("save_fid_event(): {0}\n  {1}", fd.fid_output, ex.Message));
                    return;
                }


                // gp.ser is changed in place, so later operations on the in-memory 2D data see the
                // rotated values. i/2 is integer division, so rows 0 and 1 get phase0, rows 2 and
                // 3 get phase0 + phase_incr, and so on.
                for (i = 0; i < q_f1.TD; i++)
                {
                    for (j = 0; j < q.TD; j += 2)
                    {
                        phi = 0.0174533 * (phase0 + ((i/2) * phase_incr));
                        a = gp.ser[i, j];
                        b = gp.ser[i, j + 1];

                        gp.ser[i, j] = (int)((a * Math.Cos(phi)) - (b * Math.Sin(phi)));
                        gp.ser[i, j + 1] = (int)((b * Math.Cos(phi)) + (a * Math.Sin(phi)));
                    }
                }



                for (i = 0; i < q_f1.TD; i++)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        // All rows are written in order after the rotation.
                        bw.Write((int)(gp.ser[i, j]));
                    }
                }


                bw.Close();
                w.Close();
            }

           
         


        }

        /// <summary>
        /// Builds a full 2D set in gp.ser from two half files. fid1 fills the even rows and fid2
        /// the odd rows, each value scaled by its multiplier and truncated to int. The result is
        /// then optionally written to fid_result. gp.ser is overwritten as soon as reading starts,
        /// so a failure partway leaves it partly replaced.
        /// </summary>
        private void combine_fids_event(object sender, System.EventArgs e)
        {
            FID_MathDialog fd = (FID_MathDialog)sender;
            FileStream serStream;
            BinaryReader br;
            BinaryWriter bw;

            int i = 0, j = 0;
            int count = 0;

            double mul1, mul2;

            try
            {
                // Both multipliers are parsed together; if either is bad, nothing is read.
                mul1 = Convert.ToDouble(fd.fid1_mult, num_format);
                mul2 = Convert.ToDouble(fd.fid2_mult, num_format);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids(): Bad conversion, fid multiplier\n{0}",
                    ex.Message),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // set up to read in file 1
            try
            {
                // FileMode.Open requires fid1 to exist already.
                serStream = new FileStream(q.data_folder + fd.fid1,
                FileMode.Open);
                br = new BinaryReader(serStream);
            }
            catch (Exception ex)
            {
              MessageBox.Show(string.Format("combine_fids():\n  {0}", ex.Message));
              return;
            }


            // read in  file1
            try
            {
                for (i = 0; i < q_f1.TD; i+=2)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                       
                        // Each file must hold q_f1.TD/2 rows of q.TD ints; a shorter file makes
                        // ReadInt32 throw, which is reported, and the handler returns.
                        gp.ser[i, j] = (int) (mul1*br.ReadInt32());
                        count += 4;
                    }
                }
            }
                catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids(): reading {0}\n  {1}", fd.fid1, ex.Message));
                return;
            }

            serStream.Close();
            br.Close();

             // set up to read in file 2
            try
            {
                serStream = new FileStream(q.data_folder + fd.fid2,
                FileMode.Open);
                br = new BinaryReader(serStream);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids():\n  {0}", ex.Message));
                return;
            }


            // read in file2
            try
            {
                // Odd rows start at 1, so the two files interleave row by row into gp.ser.
                for (i = 1; i < q_f1.TD; i+=2)
                {
                    for (j = 0; j < q.TD; j++)
                    {

                        gp.ser[i, j] = (int)(mul2 * br.ReadInt32());
                        count += 4;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids(): reading {0}\n  {1}", fd.fid2, ex.Message));
                return;
            }

            serStream.Close();
            br.Close();

            // The expected total is the full 2D size in bytes. For example, q.TD = 2048 and
            // q_f1.TD = 256 give 2097152. A mismatch is only reported, and processing continues.
            if (count != (q.TD * q_f1.TD * 4))
            {
                MessageBox.Show(string.Format("Bytes read:  ({0})\n does not equal original 2D size:  ({1})",
                    count, q.TD * q_f1.TD * 4));
            }


            // With no result name, the combined data stays in gp.ser only, and the status bar is
            // not updated.
            if (fd.fid_result.Length == 0)  // no results file
            {
                return;
            }

            this.StatusStripLabel2.Text = String.Format("{0} Bytes combined", count);
            this.StatusStripLabel1.Text = "Ready";
            this.StatusStrip.Refresh();


            // The name check comes after gp.ser has already been filled, so a rejected name still
            // leaves the combined data in memory.
            if (fd.fid_result == "ser" || fd.fid_result == "fid")
            {
                MessageBox.Show("Cannot overwrite acquisition data!",
                 "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                serStream = new FileStream(q.data_folder + fd.fid_result,
                 FileMode.Create);
                bw = new BinaryWriter(serStream);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids(): writing {0}\n  {1}", fd.fid_result, ex.Message));
                return;
            }

            try
            {
                // Writes every row of the combined gp.ser in order, giving a file the same shape
                // as the full 2D data.
                for (i = 0; i < q_f1.TD; i++)
                {
                    for (j = 0; j < q.TD; j++)
                    {
                        bw.Write((int)(gp.ser[i, j]));

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("combine_fids(): writing {0}\n  {1}\n {2} {3}",
                    fd.fid_result, ex.Message, i, j));
       
            }

            
            // The streams are closed even after a write error, since that error is only reported.
            bw.Close();
            serStream.Close();


        } //end combine_fids_event( )

        
        


        }
}
