/*
 * Part of the main form: event handlers for the display toolbar plus one handler that combines two
 * FID files. Each button handler branches on gp.display_mode, where the code's comments mark 0 as
 * a 1D spectrum, 1 as a 2D spectrum and 3 as FIDs. It then changes the shared display state in gp
 * (scales, frequency or time window, trace or slice index, cursors) and asks for a repaint,
 * usually through DrawingPanel.Invalidate. The 1D scale buttons call fast_1D_redraw instead, and
 * the 2D scale buttons call graph_util_2D.draw_2D_view directly. Acquisition parameters are read
 * from q, and the indirect dimension from q_f1 or, for 3D data shown in mode_3D 1, from q_f2.
 * add_sub_fids_event reads two files of 32-bit integers, scales and sums them, and writes the
 * result as a new file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SpinWorks
{
    #region main class

    public partial class SW_main : Form
    {

        #region Main Window Code

        // adding or subtracting two FIDs, each scaled by its multiplier
        void add_sub_fids_event(object sender, EventArgs e)
        {
            // The sender is the dialog that raised the event, so it must be an FID_MathDialog or
            // this cast throws; file names and multipliers are read from it.
            FID_MathDialog md = (FID_MathDialog)sender;
            MessageBox.Show("adding fids");

            FileInfo Finfo;
            FileStream fs;
            BinaryReader r;
            BinaryWriter w;
            int i = 0, j = 0;
            int k = 0;
            int size1 = 0, size2 = 0;
            double mult1, mult2;

            // Multipliers are parsed with the form's num_format, so the decimal separator follows
            // that format rather than the user's locale; a bad value stops the operation before
            // any file is touched.
            try { mult1 = Convert.ToDouble(md.fid1_mult, num_format); }
            catch (Exception e1)
            {
                MessageBox.Show(String.Format("add_sub_fids(): Bad conversion, fid multiplier\n{0}",
                    e1.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            try { mult2 = Convert.ToDouble(md.fid2_mult, num_format); }
            catch (Exception e2)
            {
                MessageBox.Show(String.Format("add_sub_fids(): Bad conversion, fid multiplier\n{0}",
                    e2.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            try { Finfo = new FileInfo(q.data_folder + md.fid1); }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Each point is a 4-byte Int32, so the point count is the byte length / 4; e.g. an
            // 8192-byte file gives 2048 points.
            size1 = (int)Finfo.Length / 4;
            try { Finfo = new FileInfo(q.data_folder + md.fid2); }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            size2 = (int)Finfo.Length / 4;
            // Point-by-point addition needs equal lengths; mismatched files stop here, before
            // either file is read.
            if (size1 != size2)
            {
                MessageBox.Show(String.Format("fid1 size: {0}   does not equal fid2 size: {1}",
                    size1, size2), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            double[] data1 = new double[size1];    // allocate	
            try
            {
                fs = new FileStream(q.data_folder + md.fid1, FileMode.Open);  		// open real file
                r = new BinaryReader(fs);
            }
            catch (Exception e3)
            {
                MessageBox.Show(String.Format("add_sub_fids():\n  {0}", e3.Message));
                return;
            }
            try
            {
                for (i = 0; i < size1; i++)   	// read  data
                {
                    // Each raw integer is scaled and then truncated toward zero before being
                    // stored as a double, e.g. mult1 0.5 on 101 stores 50, not 50.5.
                    data1[i] = (int)(mult1 * r.ReadInt32());
                    k += 4;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(String.Format("add_sub_fids(): reading {0}\n  {1}",
                        md.fid1, e1.Message));
                return;
            }
            // The first reader's stream is closed here so that fs and r can be reused for the
            // second file.
            fs.Close();
            r.Close();

            double[] data2 = new double[size2];    // allocate	
            try
            {
                fs = new FileStream(q.data_folder + md.fid2, FileMode.Open);  		// open real file
                r = new BinaryReader(fs);
            }
            catch (Exception e3)
            {
                MessageBox.Show(String.Format("add_sub_fids():\n  {0}", e3.Message));
                return;
            }
            try
            {
                for (i = 0; i < size2; i++)   	// read  data
                {
                    // Subtraction is done by giving a negative multiplier: with mult1 1 and mult2
                    // -1, points 100 and 40 give 100 and -40, summing to 60.
                    data2[i] = (int)(mult2 * r.ReadInt32());
                    k += 4;
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(String.Format("add_sub_fids(): reading {0}\n  {1}",
                        md.fid2, e2.Message));
                return;
            }
            fs.Close();
            r.Close();

            // The result name is checked only after both inputs are read; the names "ser" and
            // "fid" are refused so that raw acquisition data is never replaced.
            if (object.Equals(md.fid_result, "ser") || object.Equals(md.fid_result, "fid"))
            {
                MessageBox.Show("Cannot overwrite acquisition data!", "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            try
            {
                // FileMode.Create truncates an existing result file or creates a new one.
                fs = new FileStream(q.data_folder + md.fid_result, FileMode.Create);  		// open real file
                w = new BinaryWriter(fs);
            }
            catch (Exception e3)
            {
                MessageBox.Show(String.Format("add_sub_fids(): writing {0}\n  {1}",
                        md.fid_result, e3.Message));
                return;
            }
            try
            {
                for (i = 0; i < size1; i++)   	// write  data
                {
                    // The sum is truncated back to Int32, so the output has the same
                    // 4-byte-per-point layout as the inputs and can be read back by this method.
                    w.Write((int)(data1[i] + data2[i]));
                }
            }
            catch (Exception e1)
            {
                // A write failure is reported but not rethrown, so the writer and stream below are
                // still closed.
                MessageBox.Show(String.Format("add_sub(): writing {0}\n  {1}\n {2} {3}",
                        md.real_file, e1.Message, i, j));
            }
            w.Close();
            fs.Close();
        }

        void ExptPlusButton_Click(object sender, EventArgs e)
        {
            // In 1D the spectrum grows by 10% per click; ExptMinusButton_Click divides by the same
            // 1.1, so one click of each restores the scale exactly.
            if (gp.display_mode == 0)
            {           // 1D spect
                if (!gp.show_spectrum || gp.data_array == null) return;
                gp.expt_scale = gp.expt_scale * 1.1;
                // spect_scale mirrors gp.expt_scale and the static scaled event is raised so that
                // its subscribers can follow the new scale.
                spect_scale = gp.expt_scale;
                if (SW_main.scaled != null)
                {
                    SW_main.scaled(this, new EventArgs());
                }
                // fast_1D_redraw paints the panel and the offscreen bitmap directly instead of
                // waiting for an Invalidate-driven repaint.
                fast_1D_redraw();
                return;
            }

            if (gp.display_mode == 3)
            {   //   fids
                // FID display has its own scale, so changing it does not affect the spectrum
                // scale.
                gp.fid_scale = gp.fid_scale * 1.1;
                DrawingPanel.Invalidate();
                return;
            }


            // else 2D:
            util_2D.rescale_floor_2D(1.20000, gp);
            // In 2D both contour floor and ceiling are multiplied by 1.2; the minus button uses
            // 0.83333, about 1/1.2, so the pair almost cancels.
            util_2D.rescale_ceiling_2D(1.20000, gp);
            // new_2D_view is set before drawing so that the 2D view is rebuilt at the new levels.
            gp.new_2D_view = true;
            if (q.data_mode == 2 && gp.mode_3D == 1)
                graph_util_2D.draw_2D_view(gr, gp, q, q_f2, true);
            else graph_util_2D.draw_2D_view(gr, gp, q, q_f1, true);
        }



        void ExptPlusButton_MouseLeave(object sender, EventArgs e)
        {
            // Once the pointer leaves the button, refresh_bitmap is called to repaint after the
            // direct drawing done by the click.
            refresh_bitmap();
        }

        void ExptMinusButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
            {           // 1D spect
                if (!gp.show_spectrum || gp.data_array == null) return;
                // Division by 1.1 is the exact inverse of the multiplication in
                // ExptPlusButton_Click.
                gp.expt_scale = gp.expt_scale / 1.1;
                spect_scale = gp.expt_scale;
                if (SW_main.scaled != null)
                {
                    SW_main.scaled(this, new EventArgs());
                }
                fast_1D_redraw();
                return;
            }

            if (gp.display_mode == 3)
            {  //  fids
                gp.fid_scale = gp.fid_scale / (1.10000);
                DrawingPanel.Invalidate();
                return;
            }


            // else 2D:


            util_2D.rescale_floor_2D(0.83333, gp);		// shrink contours
            // 0.83333 is close to, but not exactly, 1/1.2, so repeated plus and minus clicks drift
            // slightly.
            util_2D.rescale_ceiling_2D(0.83333, gp);		// shrink contours
            gp.new_2D_view = true;
            if (q.data_mode == 2 && gp.mode_3D == 1)
                graph_util_2D.draw_2D_view(gr, gp, q, q_f2, true);
            else graph_util_2D.draw_2D_view(gr, gp, q, q_f1, true);
        }




        void ExptMinusButton_MouseLeave(object sender, EventArgs e)
        {
            refresh_bitmap();
        }


        void SimPlusButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
            {                        // 1D
                // The simulated spectrum has its own scale, calc_scale, unless fast_1D_redraw
                // overrides it with expt_scale when sp.calc_mode is 2.
                gp.calc_scale = gp.calc_scale * 1.1;
                DrawingPanel.Invalidate();
                return;
            }
            // For the simulated 2D view only the contour ceiling is rescaled; the floor stays as
            // it is.
            util_2D.rescale_ceiling_2D((double)1.2, gp);
            gp.new_2D_view = true;
            if (q.data_mode == 2 && gp.mode_3D == 1)
                graph_util_2D.draw_2D_view(gr, gp, q, q_f2, true);
            else graph_util_2D.draw_2D_view(gr, gp, q, q_f1, true);
        }

        void SimPlusButton_MouseLeave(object sender, EventArgs e)
        {
            refresh_bitmap();
        }

        void SimMinusButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
            {                        // 1D
                // Inverse of the 1.1 step in SimPlusButton_Click.
                gp.calc_scale = gp.calc_scale / 1.1;
                DrawingPanel.Invalidate();
                return;
            }
            // 0.8333 is about 1/1.2, the inverse of the plus button's ceiling factor.
            util_2D.rescale_ceiling_2D(0.8333, gp);		// shrink contours
            gp.new_2D_view = true;
            if (q.data_mode == 2 && gp.mode_3D == 1)
                graph_util_2D.draw_2D_view(gr, gp, q, q_f2, true);
            else graph_util_2D.draw_2D_view(gr, gp, q, q_f1, true);
        }


        void SimMinusButton_MouseLeave(object sender, EventArgs e)
        {
            refresh_bitmap();
        }

        void NextButton_Click(object sender, EventArgs e)
        {
            // The branches are tested in order and only the first match runs. This one steps
            // through FID blocks of 2D data, stopping at q_f1.TD - 1.
            if (q.data_mode == 1 && gp.display_mode == 3 && gp.block_2D < (q_f1.TD - 1))
            {
                gp.block_2D++;
            }
            else if (q.data_type == 0 && gp.block_2D < (gp.n_traces - 1) && gp.display_mode == 0 && gp.n_traces > 0)
            {
                // user has stacked 1D traces = next trace
                gp.block_2D++;
                for (int t = 0; t < q.SI; t++)
                {
                    // The chosen stacked trace's real and imaginary parts are copied into the live
                    // display arrays for q.SI points, so each stack entry must hold at least q.SI
                    // points.
                    gp.data_array[t] = gp.stack_trace[gp.block_2D].data[t];	// real s are small
                    gp.i_data_array[t] = gp.stack_trace[gp.block_2D].idata[t];
                }
            }
            else if ((q.data_mode == 1 || q.data_mode == 2) && gp.n_traces == 0)
            {
                // For 2D data in 1D display with rows loaded, this moves to the next row (up to
                // q_f1.SI - 1) and reloads it. In any other case it moves the active slice forward
                // instead, capped at nslices - 1.
                if (gp.block_2D < (q_f1.SI - 1) && gp.rows_real != null && gp.display_mode == 0)
                {
                    gp.block_2D++;
                    util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                }
                else
                {
                    if (gp.active_slice < (gp.nslices - 1))
                        gp.active_slice = gp.active_slice + 1;
                }
            }
            else if (q.data_type == 1 || (q.data_type == 7 && gp.vblock < q.nblocks))
            {
                // For data_type 7 the < q.nblocks test here and the > 1 test in PrevButton_Click
                // keep vblock in 1..q.nblocks.
                gp.vblock++;					// next interferogram
                // Phase mode 1 is set in p and mirrored in the phasing toolbar before the new
                // block is processed again by Proc_1D.proc_1D.
                p.PH_mod = 1;
                toolBarPhasing.SelectedIndex = 1;
                Proc_1D.proc_1D(gp, p, q);
            }

            DrawingPanel.Invalidate();
        }

        void PrevButton_Click(object sender, EventArgs e)
        {
            // Mirror of NextButton_Click: the same branch order, stepping down with lower bounds
            // of 0 for block_2D and active_slice.
            if (q.data_mode == 1 && gp.display_mode == 3 && gp.block_2D > 0)
            {
                gp.block_2D = gp.block_2D - 1;
            }
            else if (q.data_type == 0 && (gp.block_2D > 0)
                && gp.display_mode == 0 && gp.n_traces > 0)
            {
                // user has stacked 1D traces = previous trace
                gp.block_2D--;
                for (int t = 0; t < q.SI; t++)
                {
                    // Copies the now-selected stacked trace into the display arrays, as in
                    // NextButton_Click.
                    gp.data_array[t] = gp.stack_trace[gp.block_2D].data[t];	// real s are small
                    gp.i_data_array[t] = gp.stack_trace[gp.block_2D].idata[t];
                }
            }
            else if ((q.data_mode == 1 || q.data_mode == 2) && gp.n_traces == 0)
            {
                // As in NextButton_Click: in 1D display with loaded rows it moves to the previous
                // row, otherwise it moves the active slice back.
                if (gp.block_2D > 0 && gp.rows_real != null && gp.display_mode == 0)
                {
                    gp.block_2D--;
                    util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                }
                else
                {
                    if (gp.active_slice > 0)
                        gp.active_slice = gp.active_slice - 1;
                }
            }
            else if (q.data_type == 1 || (q.data_type == 7 && gp.vblock > 1))
            {				// previous vblock
                // The > 1 test above stops vblock at 1 for data_type 7.
                gp.vblock = gp.vblock - 1;
                p.PH_mod = (int)1;
                toolBarPhasing.SelectedIndex = 1;
                Proc_1D.proc_1D(gp, p, q);
            }


            DrawingPanel.Invalidate();
        }


        private void ExpandButton_Click(object sender, EventArgs e)
        {

            // In 2D, expansion magnifies whichever trace scale is active (F1 first, then F2), or
            // else the scale of the active slice row, by 1.2.
            if (gp.display_mode == 1)
            {			// 2D spect
                if (gp.f1_trace_scale_active)
                {
                    gp.f1_trace_scale = gp.f1_trace_scale * (double)1.2;
                }
                else if (gp.f2_trace_scale_active)
                {
                    gp.f2_trace_scale = gp.f2_trace_scale * (double)1.2;
                }
                else
                {
                    gp.row_scale[gp.active_slice] = gp.row_scale[gp.active_slice] * 1.2;
                }
            }
            else if (gp.display_mode == 0)
            {  		//  1D spect

                // freq1 is the higher edge, so range is positive. Each edge moves in by range/8:
                // 1000..0 becomes 875..125, 3/4 of the width.
                double range = gp.freq1 - gp.freq2;
                gp.freq1 = gp.freq1 - range / 8;
                gp.freq2 = gp.freq2 + range / 8;
                // The new window is also stored as the last window, so LastButton_Click afterwards
                // returns to this view.
                gp.last_freq1 = gp.freq1;
                gp.last_freq2 = gp.freq2;
            }
            else if (gp.display_mode == 3)
            {			// FIDs
                // For FIDs t1 < t2, and each end moves in by an eighth of the span.
                double range = gp.t2 - gp.t1;
                gp.t1 += range / 8;
                gp.t2 -= range / 8;
            }
            // Any cursor selection is dropped because its positions belong to the old window.
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
        }

        void ShrinkButton_Click(object sender, EventArgs e)
        {

            // The 2D scales are divided by the same 1.2 that ExpandButton_Click multiplies by, so
            // these two are exact inverses.
            if (gp.display_mode == 1) { 			// 2D spect

                if (gp.f1_trace_scale_active)
                {
                    gp.f1_trace_scale = gp.f1_trace_scale / (double)1.2;
                }
                else if (gp.f2_trace_scale_active)
                {
                    gp.f2_trace_scale = gp.f2_trace_scale / (double)1.2;
                }
                else
                {
                    gp.row_scale[gp.active_slice] = gp.row_scale[gp.active_slice] / 1.2;

                }
            }
            else if (gp.display_mode == 0) {  		//  1D spect
                // Each edge moves out by range/8: 1000..0 becomes 1125..-125, 5/4 of the width.
                // This is not the inverse of expand: 875..125 shrinks to 968.75..31.25.
                double range = gp.freq1 - gp.freq2;
                gp.freq1 = gp.freq1 + range / 8;
                gp.freq2 = gp.freq2 - range / 8;
                gp.last_freq1 = gp.freq1;
                gp.last_freq2 = gp.freq2;
            }
            else if (gp.display_mode == 3)
            {			// FIDs
                // The FID time window widens by an eighth of the span at each end; t1 can go below
                // 0 here.
                double range = gp.t2 - gp.t1;
                gp.t1 = gp.t1 - range / 8;
                gp.t2 = gp.t2 + range / 8;
            }
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();

        }

        void VResetButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
            {
                // data_max comes from util.dscan over all q.SI points, taken as an absolute value.
                gp.data_max = Math.Abs(util.dscan(gp.data_array, q.SI, 0, q.SI));
                if (gp.data_max > 0.0)
                    gp.expt_scale = ((double)gp.dysize * 0.8) / gp.data_max;
            }
            else if (gp.display_mode == 1)
            {
                // In 2D the maximum is recomputed from the data before
                // util_2D.calc_default_levels_2D sets the default contour levels from it.
                gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
                util_2D.calc_default_levels_2D(gp);
                gp.new_2D_view = true;
            }
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
        }

        void FullButton_Click(object sender, EventArgs e)
        {
            // In 1D there is nothing to reset to when neither experimental nor simulated data
            // exists.
            if (gp.display_mode == 0)
                if (gp.data_array == null && gp.calc_array == null)
                    return;
            if (gp.display_mode == 3)
            {                 // fids
                gp.t1 = 0.0;
                // The full FID window runs from 0 to half of q.TD points times the dwell time.
                gp.t2 = (double)(q.TD / 2) * q.dwell;
            }
            else if (gp.display_mode == 0)
            {              // 1D
                gp.freq1 = q.offset;
                // The full spectral width is q.SFO1 * q.SW below the offset: offset 5000, SFO1 400
                // and SW 10 give 5000..1000.
                gp.freq2 = q.offset - q.SFO1 * q.SW;
            }
            else if (gp.display_mode == 1)
            {
                gp.freq1 = q.offset;
                gp.freq2 = q.offset - q.SFO1 * q.SW;
                // For 3D data viewed with mode_3D 1 the indirect axis comes from q_f2, as in the
                // 2D draw calls elsewhere.
                if (q.data_mode == 2 && gp.mode_3D == 1)
                {
                    gp.freq1_indirect = q_f2.offset;
                    gp.freq2_indirect = q_f2.offset - q_f2.SW * q_f2.SFO1;
                }
                else
                {
                    gp.freq1_indirect = q_f1.offset;
                    gp.freq2_indirect = q_f1.offset - q_f1.SFO1 * q_f1.SW;
                }
            }
            gp.new_2D_view = true;
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
            // 500 is the centre of the 0..1000 scale that ZoomButton_Click computes: for the full
            // window the centre is offset - width/2, and 1000 * (width/2) / width gives 500.
            ScrollBar.Value = 500;
        }

        void ZoomButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
                if (gp.data_array == null && gp.calc_array == null)
                    return;
            // Zoom needs two cursors (cursor_flag 2), which give the new_freq or new_t bounds.
            if (gp.cursor_flag != 2)
            {
                MessageBox.Show("You must define a region with two cursors first", "Zoom Command", MessageBoxButtons.OK
                    , MessageBoxIcon.Stop);
                return;
            }
            if (gp.display_mode == 1)
            {			// 2D spect
                // The current window is saved first so that LastButton_Click can return to it; in
                // 2D both axes are saved.
                gp.last_freq1 = gp.freq1;
                gp.last_freq2 = gp.freq2;
                gp.last_freq1_indirect = gp.freq1_indirect;
                gp.last_freq2_indirect = gp.freq2_indirect;
                gp.freq1 = gp.new_freq1;
                gp.freq2 = gp.new_freq2;
                gp.freq1_indirect = gp.new_freq1_indirect;
                gp.freq2_indirect = gp.new_freq2_indirect;
                gp.new_2D_view = true;
            }
            if (gp.display_mode == 0)
            {  		//  1D spect
                gp.last_freq1 = gp.freq1;
                gp.last_freq2 = gp.freq2;
                gp.freq1 = gp.new_freq1;
                gp.freq2 = gp.new_freq2;
                // The scroll position is the window centre's distance below the offset as a
                // fraction of the full width, times 1000. With offset 5000, width 4000 and a
                // window of 3000..2000, the centre is 2500 and the value is 625. The value must
                // lie within the scroll bar's range, or WinForms throws.
                ScrollBar.Value = (int)(1000 * (q.offset - (gp.freq1 + gp.freq2) / 2.0) / (q.SFO1 * q.SW));
            }
            if (gp.display_mode == 3)
            {			// FIDs
                gp.t1 = gp.new_t1;
                gp.t2 = gp.new_t2;
                // For FIDs the scroll value is the window centre as thousandths of the full time
                // span dwell * TD / 2.
                ScrollBar.Value = (int)(1000 * (gp.t1 + gp.t2) / 2 / (q.dwell * q.TD / 2));
            }

            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
        }

        void LastButton_Click(object sender, EventArgs e)
        {
            if (gp.display_mode == 0)
                if (gp.data_array == null && gp.calc_array == null)
                    return;
            // All four bounds are restored in every display mode, including the indirect ones,
            // which ZoomButton_Click updates only in 2D.
            gp.freq1 = gp.last_freq1;
            gp.freq2 = gp.last_freq2;
            gp.freq1_indirect = gp.last_freq1_indirect;
            gp.freq2_indirect = gp.last_freq2_indirect;
            gp.new_2D_view = true;
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
            // The scroll bar is repositioned with the same centre formula as the 1D branch of
            // ZoomButton_Click.
            ScrollBar.Value = (int)(1000 * (q.offset - (gp.freq1 + gp.freq2) / 2.0) / (q.SFO1 * q.SW));
        }

        void Display2D_Button_Click(object sender, EventArgs e)
        {
            // Any mode other than 1 switches to 2D, including FID mode 3. From mode 1 the else-if
            // test below always holds.
            if (gp.display_mode != 1)
            {
                gp.display_mode = 1;
                Display2D_Button.Text = "1D Display";
                ShrinkButton.Text = "-";
                ExpandButton.Text = "+";
                DrawingPanel.Invalidate();
                // The horizontal scroll bar is used only in 1D, so it is hidden in 2D.
                ScrollBar.Visible = false;
            }
            else if (gp.display_mode != 0)
            {
                gp.display_mode = 0;
                Display2D_Button.Text = "2D Display";
                ShrinkButton.Text = "><";
                ExpandButton.Text = "<>";
                // The selected slice becomes the row to show only if it lies in 1..q_f1.SI - 1;
                // otherwise the previous block_2D is kept.
                if (gp.slice_no[gp.active_slice] > 0 && gp.slice_no[gp.active_slice] < q_f1.SI)
                {
                    gp.block_2D = gp.slice_no[gp.active_slice];
                }
                // The chosen row is loaded into the 1D display arrays before the repaint.
                util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                DrawingPanel.Invalidate();
                ScrollBar.Visible = true;
            }
            set_tool_tips();
        }

        void PosOnlyButton_Click(object sender, EventArgs e)
        {

            // Toggles between positive-only contours and positive and negative contours,
            // rebuilding the colour table for the new mode.
            if (gp.pos_only)
            {
                gp.pos_only = false;
                PosOnlyButton.Text = "Pos Only";
                util_2D.calc_default_colors(gp);
            }
            else
            {
                gp.pos_only = true;
                PosOnlyButton.Text = "Pos/Neg";
                util_2D.calc_pos_only_colors(gp);
            }
            gp.new_2D_view = true;
            DrawingPanel.Invalidate();
            set_tool_tips();
        }

        void ContourButton_Click(object sender, EventArgs e)
        {
            // display_2D 0 means contours and 1 means an image plot; the button text names the
            // current style.
            if (gp.display_2D == 1)
            {
                gp.display_2D = 0;	// set to be contour
                ContourButton.Text = "Contour";
            }
            else
            {
                gp.display_2D = 1;	// set to be image plot
                ContourButton.Text = "Image";
            }
            gp.new_2D_view = true;
            DrawingPanel.Invalidate();
            set_tool_tips();
        }

        void ColButton_Click(object sender, EventArgs e)
        {
            // row_col cycles 0, 1, 2, 0. The button text names the mode the next click selects: 0
            // shows "Col" and 1 selects columns.
            gp.row_col++;				// cycle through row or column peak label mode

            if (gp.row_col >= 3) gp.row_col = 0;
            if (gp.row_col == 0)
            {
                ColButton.Text = "Col";	   // row labelling
                StatusStripLabel5.Text = "  Mouse:  (set cursor,  zoom,  Select Row)";
            }
            if (gp.row_col == 1)
            {
                ColButton.Text = "Label";   // Label List
                StatusStripLabel5.Text = "  Mouse:  (set cursor,  zoom,  Select Column)";
            }
            if (gp.row_col == 2)
            {
                ColButton.Text = "Row";   // column labelling
                // Peak labelling is not offered while the 2D view is rotated, so only a warning is
                // shown.
                if (gp.rotate_2D) StatusStripLabel5.Text = "Can't label peaks in rotated mode!";
                else StatusStripLabel5.Text = "  Mouse:  (set cursor,  zoom,  Label Peak)";
            }
            // Changing the mode discards the selected slices and cursors, which belong to the old
            // mode.
            gp.nslices = 0;
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
            set_tool_tips();
        }

        void ClearButton_Click(object sender, EventArgs e)
        {
            // Setting the count to 0 drops all selected slices; the slice arrays themselves are
            // left as they are.
            gp.nslices = 0;
            DrawingPanel.Invalidate();
        }

        #endregion

        #region subroutines called from main window

        // special update sub_routine for when no offscreen bitmap is needed
        // for faster updating when showing and scaling expt spectrum

        private void fast_1D_redraw()
        {
            // The spectrum is drawn straight onto the panel for quick feedback while scaling, then
            // the same drawing is repeated on grBm so that the offscreen bitmap stays in step.
            Graphics g_2 = DrawingPanel.CreateGraphics();
            Font viewfont = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush blackout = new SolidBrush(gp.back_colour);
            SolidBrush pen_color = new SolidBrush(gp.axis_colour);
            // Only the area above the axis strip (axis_offset pixels) is cleared, so the axis
            // drawing stays.
            g_2.FillRectangle(blackout, 0, 0, gp.dxsize, gp.dysize - gp.axis_offset);
            if (gp.show_zero_line)
            {
                g_2.DrawLine(Pens.Blue, 0, gp.dysize - gp.expt_y_offset, gp.dxsize, gp.dysize - gp.expt_y_offset);
            }
            graph_util.draw_spect(g_2, gp.freq1, gp.freq2, gp.expt_scale, 0, gp.expt_y_offset,
                gp.dxsize, gp.dysize, gp.data_array, 2, gp.spect_colour, gp, q);
            double sim_scale;
            // With sp.calc_mode 2 the simulated spectrum follows the experimental scale, so both
            // overlay at the same height.
            if (sp.calc_mode == 2) sim_scale = gp.expt_scale;
            else sim_scale = gp.calc_scale;
            if (gp.calc_array != null && gp.show_simulated)
                graph_util.draw_spect(g_2, gp.freq1, gp.freq2, sim_scale, 0, gp.calc_y_offset, gp.dxsize, gp.dysize,
                    gp.calc_array, 2, Color.CornflowerBlue, gp, q);
            if (gp.data_array != null)
                if (gp.integ_mode || gp.show_integrals)
                {
                    graph_util.draw_integ(g_2, gp.freq1, gp.freq2,
                            gp.integ_scale, 120, gp, q);
                }
            graph_util.draw_stack(g_2, gp);
            if (gp.match_on)
            {
                graph_util.showmatch(g_2, gp, sp, q);
                graph_util.draw_peaks(g_2, gp, q);
            }
            g_2.DrawString(gp.plot_title, viewfont,
                          pen_color, 3, 10);
            int adjust_line;

            if (gp.adjust_mi)
            {
                // The threshold line sits at the height of pp_thresh times the largest point. With
                // dysize 500, scale 4e-4, data_max 1e6, pp_thresh 0.1 and expt_y_offset 50, that
                // is 500 - 40 - 50 = 410. It is drawn only when below y = 10.
                adjust_line = gp.dysize - (int)(gp.expt_scale * gp.data_max * gp.pp_thresh)
                    - gp.expt_y_offset;
                if (adjust_line > 10 && gp.data_array != null)
                    g_2.DrawLine(Pens.Magenta, 0, adjust_line, gp.dxsize, adjust_line);
            }
            if ((!gp.integ_mode) && (!gp.phase_mode) && gp.show_simulated && gp.calc_array != null)
            {
                // The transition cursor for the simulated spectrum is drawn only outside
                // integration and phasing modes.
                graph_util.set_cursor(gp.trans_index, g_2, gp, sp, q);
            }

            // The label shows expt_scale * 10000, so a scale of 4e-4 reads 4.
            g_2.DrawString(String.Format(num_format,
                          "vertical scale = {0:G4}", gp.expt_scale * 10000.0), viewfont,
                          pen_color, 3, gp.dysize - gp.axis_offset - 20);

            // Only the on-screen Graphics is disposed here; grBm belongs to the form and is drawn
            // on next.
            g_2.Dispose();

            // ***************************************************
            // draw backup copy onscreen offset to grBm

            grBm.FillRectangle(blackout, 0, 0, gp.dxsize, gp.dysize - gp.axis_offset);

            if (gp.show_zero_line)
            {
                grBm.DrawLine(Pens.Blue, 0, gp.dysize - gp.expt_y_offset, gp.dxsize,
                    gp.dysize - gp.expt_y_offset);
            }
            graph_util.draw_spect(grBm, gp.freq1, gp.freq2, gp.expt_scale, 0, gp.expt_y_offset,
                gp.dxsize, gp.dysize, gp.data_array, 2, gp.spect_colour, gp, q);
            if (gp.calc_array != null && gp.show_simulated)
                graph_util.draw_spect(grBm, gp.freq1, gp.freq2, sim_scale, 0, gp.calc_y_offset,
                    gp.dxsize, gp.dysize, gp.calc_array, 2, Color.CornflowerBlue, gp, q);
            if (gp.data_array != null)
                if (gp.integ_mode || gp.show_integrals)
                {
                    graph_util.draw_integ(grBm, gp.freq1, gp.freq2,
                            gp.integ_scale, 120, gp, q);
                }
            graph_util.draw_stack(grBm, gp);
            if (gp.match_on)
            {
                graph_util.showmatch(grBm, gp, sp, q);
                graph_util.draw_peaks(grBm, gp, q);
            }

            grBm.DrawString(gp.plot_title, viewfont,
                              pen_color, 3, 10);

            if (gp.adjust_mi)
            {
                adjust_line = gp.dysize - (int)(gp.expt_scale * gp.data_max * gp.pp_thresh)
                    - gp.expt_y_offset;
                if (adjust_line > 10 && gp.data_array != null)
                    grBm.DrawLine(Pens.Magenta, 0, adjust_line, gp.dxsize, adjust_line);
            }
            if ((!gp.integ_mode) && (!gp.phase_mode) && gp.show_simulated && gp.calc_array != null)
            {
                graph_util.set_cursor(gp.trans_index, grBm, gp, sp, q);
            }
            grBm.DrawString(String.Format(num_format,
                          "vertical scale = {0:G4}", gp.expt_scale * 10000.0), viewfont,
                          pen_color, 3, gp.dysize - gp.axis_offset - 20);
            // blackout is disposed only after both the panel and the bitmap have been cleared with
            // it.
            blackout.Dispose();

        }
        #endregion

        // clean up resources after use 

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only on an explicit Dispose call, not
            // when the finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
