/*
 * Turns mouse clicks, drags and wheel turns on the spectrum panel into cursor positions, zoom
 * windows, slice picks, peak picks and display scale changes, and also handles the Options menu,
 * the start-up settings dialog, the log file and the start of integration. Pixel positions become
 * frequencies through the shared gp display state: frequency = edge frequency − pixel offset × Hz
 * per pixel, with 2D vertical offsets measured up from the bottom edge of the plot. In 2D,
 * gp.rotate_2D swaps which axis carries the direct and which the indirect dimension. A zoom
 * happens in steps: left clicks set cursor_flag to 1 and then 2, and a middle click then applies
 * the stored new_freq values. Each handler ends by invalidating or redrawing DrawingPanel so the
 * new state is painted.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace SpinWorks
{
	public partial class SW_main
	{
// ******************************** LEFT Mouse Click ********************************		
// ********************************** 2D ************************************
		
		private bool LeftMouseClick_2D(Object sender, MouseEventArgs e)
		{
			// A click counts as outside when it falls in any margin around the plot box whose left
			// edge is left_2D, width is xsize_2D, top is top_2D, and bottom is dysize − bottom_2D.
			// A margin click only picks which side trace the wheel will scale, and the method
			// returns true; a click inside the plot returns false.
			if ((e.X<gp.left_2D) || (e.X>(gp.xsize_2D+gp.left_2D)) || (e.Y<gp.top_2D) || (e.Y>(gp.dysize-gp.bottom_2D)))
			{
				// When rotated, the F1 trace sits in the top margin and the F2 trace in the right
				// margin. Unrotated, the two are the other way round. Only one trace-scale flag is
				// ever left set.
				if (gp.rotate_2D)
				{
					if (gp.f1_trace_on && e.Y<gp.top_2D) {
						gp.f1_trace_scale_active = true;
						gp.f2_trace_scale_active = false;
						DrawingPanel.Invalidate();
					}
					if (gp.f2_trace_on && e.X>(gp.xsize_2D+gp.left_2D)) {
						gp.f2_trace_scale_active = true;
						gp.f1_trace_scale_active = false;
						DrawingPanel.Invalidate();
					}
				}
				else
				{
					if (gp.f2_trace_on && e.Y<gp.top_2D) {
						gp.f2_trace_scale_active = true;
						gp.f1_trace_scale_active = false;
						DrawingPanel.Invalidate();
					}
					if (gp.f1_trace_on && e.X>(gp.xsize_2D+gp.left_2D)) {
						gp.f1_trace_scale_active = true;
						gp.f2_trace_scale_active = false;
						DrawingPanel.Invalidate();
					}
				}
				return true;
			}
			
			// A click inside the plot deselects both side traces, so a later wheel turn outside
			// the plot changes neither trace.
			gp.f1_trace_scale_active = false;
			gp.f2_trace_scale_active = false;
			
			// Cursor state cycles 0 → 1 → 2 → 0. The first click stores corner 1, the second
			// stores corner 2, and a third click clears both without zooming. MiddleMouseClick
			// only acts when the flag is 2.
			if (gp.cursor_flag==0)
			{
				cursor1_x = e.X;
				cursor1_y = e.Y;
				if (gp.rotate_2D)
				{
					// Rotated, x maps to the indirect axis and y to the direct axis. Example:
					// freq1_indirect = 1000, left_2D = 50, hzperpix_f1 = 2, click x = 150 gives
					// 1000 − 100 × 2 = 800 Hz.
					gp.new_freq1_indirect = gp.freq1_indirect - (e.X-(double)gp.left_2D)*gp.hzperpix_f1;
					gp.new_freq1 = gp.freq1 - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix;
				}
				else
				{
					// Unrotated, x maps to the direct axis. y is counted up from the plot's bottom
					// edge, so a click on that edge gives exactly freq1_indirect.
					gp.new_freq1 =  gp.freq1 - (e.X-(double)gp.left_2D)*gp.hzperpix;
					gp.new_freq1_indirect = gp.freq1_indirect - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix_f1;
				}
				gp.cursor_flag = 1;
			}
			else if (gp.cursor_flag==1)
			{
				cursor2_x = e.X;
				cursor2_y = e.Y;
				if (gp.rotate_2D)
				{
					// Corner 2 is measured from the same current edge frequencies as corner 1, so
					// both corners describe the view that is on screen now.
					gp.new_freq2_indirect = gp.freq1_indirect - (e.X-(double)gp.left_2D)*gp.hzperpix_f1;
					gp.new_freq2 = gp.freq1 - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix;
				}
				else
				{
					gp.new_freq2 =  gp.freq1 - (e.X-(double)gp.left_2D)*gp.hzperpix;
					gp.new_freq2_indirect = gp.freq1_indirect - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix_f1;
				}
				gp.cursor_flag = 2;
			}
			else if (gp.cursor_flag==2) {
				gp.cursor_flag = 0;
			}
			
			return false;
		}
		
// ******************************* RIGHT Mouse Click ********************************
		
		private void RightMouseClick(Object sender, MouseEventArgs e,
		                             data_par q_ind)
		{
			// ind is the slice index stored at the end for row or column picks. It stays 0 if no
			// branch sets it.
			int ind = 0;
			
			// This branch needs a simulation with transitions, experimental data, the 1D display
			// and no cursor pending. It then sets the observed frequency of the current
			// transition, gp.trans_index, from the click's x.
			if(gp.cursor_flag == 0 && gp.calc_array != null && gp.data_array!=null && gp.display_mode == 0 && sp.n_trans != 0)
			{
				// In 1D there is no left margin term: pixel 0 maps to freq1. When interpolation is
				// on, PeakPick.find_peak refines the raw click frequency, with a search argument
				// of 4.
				if (gp.interp_on == false)
					gp.calc_peaks[gp.trans_index].obs_freq = gp.freq1 - e.X*gp.hzperpix;
				else {
					gp.calc_peaks[gp.trans_index].obs_freq =
						PeakPick.find_peak(gp.freq1-e.X*gp.hzperpix, 4, gp, q, sp);
				}
				DrawingPanel.Invalidate();
				return;
			}
			
			// Without transitions, a right click appends a new 1D peak at slot n_peaks. Its
			// intensity is read from data_array at the index util.freq_to_index gives for the
			// chosen frequency.
			if(gp.cursor_flag == 0 && sp.n_trans == 0 && gp.data_array!=null && gp.display_mode == 0)
			{
				gp.peaks[gp.n_peaks] = new peak_info();
				if (gp.interp_on == false) {
					gp.peaks[gp.n_peaks].freq = gp.freq1 - e.X*gp.hzperpix;
					gp.peaks[gp.n_peaks].intensity = gp.data_array[util.freq_to_index(gp.peaks[gp.n_peaks].freq, q)];
				}
				else {
					gp.peaks[gp.n_peaks].freq =
						PeakPick.find_peak(gp.freq1-e.X*gp.hzperpix, 4, gp, q, sp);
					gp.peaks[gp.n_peaks].intensity = gp.data_array[util.freq_to_index(gp.peaks[gp.n_peaks].freq, q)];
				}
				++gp.n_peaks;
				// The peak list is saved after every pick, so the count and the saved list change
				// together.
				PeakPick.save_peaks(gp, q);
				DrawingPanel.Invalidate();
				return;
			}
			
// 2D
			if(gp.cursor_flag == 0 && gp.rows_real != null && gp.display_mode == 1 && (e.X>gp.left_2D) &&
			   (e.X<(gp.xsize_2D+gp.left_2D)) && (e.Y>gp.top_2D) && (e.Y<(gp.dysize-gp.bottom_2D)))
			{
				// This branch only runs when the click is strictly inside the plot, with 2D row
				// data loaded and no cursor pending. row_col chooses the action: 0 takes a row
				// slice, 1 takes a column slice, 2 edits peak assignments (unrotated only).
				double freq, freq_f1;
				// A row is picked by its vertical position. When rotated, that axis is the direct
				// dimension, indexed through q; otherwise it is the indirect dimension, indexed
				// through q_ind.
				if(gp.row_col == 0) {
					try {
						if (gp.rotate_2D) {
							freq = gp.freq1 - ((double)gp.dysize-e.Y-gp.bottom_2D)*gp.hzperpix;
							// The index is (offset − freq) / hzperpt rounded by Convert.ToInt32.
							// Example: offset 5000, freq 4000, hzperpt 2.5 gives 400. A NaN or
							// out-of-range quotient throws; the error is shown and logged, and the
							// method returns before any slice is stored.
							ind = Convert.ToInt32((q.offset - freq)/q.hzperpt);
						}
						else {
							freq_f1 = gp.freq1_indirect - ((double)gp.dysize-e.Y-gp.bottom_2D)*gp.hzperpix_f1;
							ind = Convert.ToInt32((q_ind.offset - freq_f1)/q_ind.hzperpt);
						}
					} catch (Exception ex) {util.show_and_log("Right Mouse Click: index conversion", ex.Message); return;}
				}
				else if(gp.row_col == 1) {
					// A column is picked by its horizontal position, indexed through q_ind when
					// rotated and through q otherwise. The unrotated form adds one to the rounded
					// index.
					try {
						if (gp.rotate_2D) {
							freq_f1 = gp.freq1_indirect - (e.X-gp.left_2D)*gp.hzperpix_f1;
							ind = Convert.ToInt32((q_ind.offset - freq_f1)/q_ind.hzperpt);
						}
						else {
							freq = gp.freq1 - (e.X-gp.left_2D)*gp.hzperpix;
							ind = Convert.ToInt32((q. offset - freq)/q.hzperpt)+1;
						}
					} catch (Exception ex) {util.show_and_log("Right Mouse Click: index conversion", ex.Message); return;}
				}
				else if (gp.row_col == 2 && gp.rotate_2D == false) {
					// Assignment mode converts the click to an F2/F1 frequency pair using the
					// unrotated layout. It then asks util.closest_peak for a peak index within 5
					// of that pair; −1 means no peak is close enough.
					double f2 = gp.freq1 - (e.X-(double)gp.left_2D)*gp.hzperpix;
					double f1 = gp.freq1_indirect - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix_f1;
					int i = util.closest_peak(gp, f2, f1, 5);
					if (i != -1) {
						// The nearby peak becomes the active peak, and its current label and
						// correlation lists fill the dialog.
						gp.active_peak = i;
						PeakAssignmentDlg dlg = new PeakAssignmentDlg();
						dlg.Text = "Edit Peak Assignment";
						dlg.label = gp.peaks[i].label;
						// Both frequencies are shown divided by their dimension's SF, to four
						// decimals.
						dlg.f2 = String.Format("F2 = {0:F4}", gp.peaks[i].freq/q.SF);
						dlg.f1 = String.Format("F1 = {0:F4}", gp.peaks[i].freq_f1/q_ind.SF);
						// Each correlation list is written one value per line. The lines are
						// parsed back with PeakPick.parse_assignments, which takes type codes 1 to
						// 4 for COSY, TOCSY, NOESY and HMBC.
						for (int k=0; k< gp.peaks[i].n_cosy; ++k) {
							dlg.COSY_text += String.Format("{0:F4}\r\n", gp.peaks[i].cosy[k]);
						}
						for (int k=0; k< gp.peaks[i].n_tocsy; ++k) {
							dlg.TOCSY_text += String.Format("{0:F4}\r\n", gp.peaks[i].tocsy[k]);
						}
						for (int k=0; k< gp.peaks[i].n_noesy; ++k) {
							dlg.NOESY_text += String.Format("{0:F4}\r\n", gp.peaks[i].noesy[k]);
						}
						for (int k=0; k< gp.peaks[i].n_hmbc; ++k) {
							dlg.HMBC_text += String.Format("{0:F4}\r\n", gp.peaks[i].hmbc[k]);
						}
						// Cancelling the dialog leaves the peak unchanged and nothing is saved,
						// but the panel is still repainted.
						if (dlg.ShowDialog() == DialogResult.OK) {
							gp.peaks[i].label = dlg.label;
							PeakPick.parse_assignments(dlg.COSY_text, gp.peaks[i], 1);
							PeakPick.parse_assignments(dlg.TOCSY_text, gp.peaks[i], 2);
							PeakPick.parse_assignments(dlg.NOESY_text, gp.peaks[i], 3);
							PeakPick.parse_assignments(dlg.HMBC_text, gp.peaks[i], 4);
							file_util.save_2D_peaks(gp, q);
						}
						dlg.Dispose();
						DrawingPanel.Invalidate();
						return;
					}
					else {
						// No peak is near enough, so the same dialog creates a new assignment at
						// the clicked position.
						PeakAssignmentDlg dlg = new PeakAssignmentDlg();
						dlg.Text = "New Peak Assignment";
						dlg.f2 = String.Format("F2 = {0:F4}", f2/q.SF);
						dlg.f1 = String.Format("F1 = {0:F4}", f1/q_ind.SF);
						if (dlg.ShowDialog() == DialogResult.OK) {
							int j;
							try {
								// The data point indices are worked out again from the click,
								// using F2 through q for the column j and F1 through q_ind for the
								// row i.
								double offset_Hz = gp.freq1 - (e.X-(double)gp.left_2D)*gp.hzperpix;
								j = Convert.ToInt32((q.offset - offset_Hz)/q.hzperpt);
								// Clamping keeps j inside 0..SI−1, so a click on the plot's edge
								// cannot index past the data. Example: with SI = 1024, a computed
								// 1030 becomes 1023.
								if (j < 0) j = 0;
								if (j >= q.SI) j = q.SI-1;
								
								double ioffset_Hz = gp.freq1_indirect-((double)gp.dysize-(double)gp.bottom_2D-e.Y)*
									gp.hzperpix_f1;
								// i is reused here: it held −1 from closest_peak and now becomes
								// the row index.
								i = Convert.ToInt32((q_ind.offset - ioffset_Hz)/q_ind.hzperpt);
								if (i < 0) i = 0;
								if (i >= q_ind.SI) i = q_ind.SI-1;
							} catch (Exception ex) {util.show_and_log("Right Mouse Click: i,j conversion", ex.Message); return;}
							
							// util_2D.find_peak reads rows_real around (i, j) with a width
							// argument of 2 to supply the new peak's intensity. The entry goes in
							// slot n_peaks before that count is increased.
							gp.peaks[gp.n_peaks] = new peak_info(f2, f1, i, j,
								                                     util_2D.find_peak(gp.rows_real, i, j, 2, q, q_ind), dlg.label);
							PeakPick.parse_assignments(dlg.COSY_text, gp.peaks[gp.n_peaks], 1);
							PeakPick.parse_assignments(dlg.TOCSY_text, gp.peaks[gp.n_peaks], 2);
							PeakPick.parse_assignments(dlg.NOESY_text, gp.peaks[gp.n_peaks], 3);
							PeakPick.parse_assignments(dlg.HMBC_text, gp.peaks[gp.n_peaks], 4);
							++gp.n_peaks;
							file_util.save_2D_peaks(gp, q);
						}
						dlg.Dispose();
					}
				}
				
				// The new row or column becomes the active slice. It is stored only while fewer
				// than MAX_BOXES slices exist.
				if (gp.row_col != 2) {
					if(gp.nslices < MAX_BOXES) {
						// Each stored slice keeps the scale that applied when it was picked,
						// alongside its row or column index.
						gp.row_scale[gp.nslices] = gp.expt_scale;
						gp.active_slice = gp.nslices;
						gp.slice_no[gp.nslices++] = ind;
					}
				}
			   DrawingPanel.Invalidate();
			}
		}
		
		
// ******************************** MIDDLE Mouse Click ********************************

		private void MiddleMouseClick(Object sender, MouseEventArgs e)
		{
			// Nothing happens unless both zoom corners are set (cursor_flag 2). In 1D mode, at
			// least one of experimental or simulated data must also be loaded.
			if ((gp.display_mode == 0 && gp.data_array==null && gp.calc_array == null))
				return;
			else if (gp.cursor_flag != 2)
				return;
			else if (gp.display_mode == 1) {
				// The current window is copied into the last_ fields before the new corner
				// frequencies replace it.
				gp.last_freq1 = gp.freq1;
				gp.last_freq2 = gp.freq2;
				gp.last_freq1_indirect = gp.freq1_indirect;
				gp.last_freq2_indirect = gp.freq2_indirect;
				gp.freq1 = gp.new_freq1;
				gp.freq2 = gp.new_freq2;
				gp.freq1_indirect = gp.new_freq1_indirect;
				gp.freq2_indirect = gp.new_freq2_indirect;
				// new_2D_view tells the 2D drawing code the contour view must be rebuilt rather
				// than reused.
				gp.new_2D_view = true;
			}
			else if (gp.display_mode == 0) {
				gp.last_freq1 = gp.freq1;
				gp.last_freq2 = gp.freq2;
				gp.freq1 = gp.new_freq1;
				gp.freq2 = gp.new_freq2;
				// The scroll bar holds the window centre as a fraction of the spectral width,
				// scaled by 1000. Example: offset 5000 Hz, centre 2500 Hz, SFO1 × SW = 5000 gives
				// 500.
				ScrollBar.Value = (int)(1000.0*(q.offset-(gp.freq1+gp.freq2)/2.0) / 
				                        (q.SFO1*q.SW));
			}
			else if (gp.display_mode == 3) {
				gp.t1 = gp.new_t1;
				gp.t2 = gp.new_t2;
				// For the FID the scroll value is the centre time over half the acquisition time,
				// dwell × TD / 2, scaled by 1000.
				ScrollBar.Value = (int)(1000.0*( (gp.t1 + gp.t2)/2.0)/(q.dwell*q.TD/2.0));
			}
			
	        // A completed zoom always clears the cursors, so the next left click starts a fresh
	        // pair.
	        gp.cursor_flag = 0;
	        DrawingPanel.Invalidate();
		}
		
// *************************** do Drag Zoom ********************************

// *************************** do Drag 1D ********************************	
		private void do_drag_zoom_1D(MouseEventArgs e)
		{
			// A 1D drag zoom skips the cursor steps: the press and release x positions become the
			// new window edges at once.
			gp.cursor_flag = 0;
			gp.last_freq1 = gp.freq1;
			gp.last_freq2 = gp.freq2;
			// The old freq1 is kept in a local because gp.freq1 is overwritten before freq2 is
			// worked out. Example: freq1 = 4000, hzperpix = 2, drag from 100 to 300 gives 3800 and
			// 3400 Hz.
			double freq = gp.freq1;
			gp.freq1 = freq-mouse_down_x*gp.hzperpix;
			gp.freq2 = freq-((double)e.X)*gp.hzperpix;
				
			ScrollBar.Value = (int)(1000.0*
			                        (q.offset-(gp.freq1+gp.freq2)/2.0) / (q.SFO1*q.SW));
			drag_zoom = false;
			DrawingPanel.Invalidate();
		}
		
// ******************************* do Drag FID ********************************		
		
		private void do_drag_zoom_FID(MouseEventArgs e)
		{
			// sc is time per pixel across the visible window. Example: t1 = 0, t2 = 1, dxsize =
			// 1001 gives 0.001, so a drag from 100 to 400 shows 0.1 to 0.4.
			double sc = (gp.t2 - gp.t1)/(gp.dxsize-1);
			gp.cursor_flag = 0;
			// Both new edges are measured from the old t1, which is why they go into new_t1 and
			// new_t2 before t1 is changed.
			gp.new_t1 = gp.t1 + mouse_down_x*sc;
			gp.new_t2 = gp.t1 + e.X*sc;
				
			gp.t1 = gp.new_t1;
			gp.t2 = gp.new_t2;

			ScrollBar.Value = (int)(1000.0*((gp.t1 + gp.t2)/2.0)/(q.dwell*q.TD/2.0));
				
			drag_zoom = false;
			DrawingPanel.Invalidate();
		}
		
// ******************************* do Drag 2D ********************************				
		
		private void do_drag_zoom_2D(MouseEventArgs e)
		{
			// Both the press point and the release point must lie inside the plot box; otherwise
			// the drag is ignored and the view stays as it is.
			if((e.X<gp.left_2D) || (e.X>gp.dxsize-gp.right_2D) || (e.Y<gp.top_2D) ||
			   (e.Y>gp.dysize-gp.bottom_2D) || (mouse_down_x<gp.left_2D) || 
			   (mouse_down_x > gp.dxsize-gp.right_2D) || (mouse_down_y<gp.top_2D) || 
			   (mouse_down_y > gp.dysize-gp.bottom_2D))
				return;
			
			gp.cursor_flag = 0;
			// The whole 2D window, both dimensions, is saved in the last_ fields before it is
			// replaced.
			gp.last_freq1 = gp.freq1;
			gp.last_freq2 = gp.freq2;
			gp.last_freq1_indirect = gp.freq1_indirect;
			gp.last_freq2_indirect = gp.freq2_indirect;
			
			if (gp.rotate_2D == false)
			{
				// The old edge frequencies are held in locals because all four gp edges are
				// overwritten from them.
				double freq = gp.freq1;
				double freq1 = gp.freq1_indirect;
				gp.freq1 = freq - ((double)mouse_down_x-(double)gp.left_2D)*gp.hzperpix;
				gp.freq2 = freq - ((double)e.X-(double)gp.left_2D)*gp.hzperpix;
				gp.freq1_indirect = freq1 - ((double)gp.dysize-(double)gp.bottom_2D-mouse_down_y)*gp.hzperpix_f1;
				gp.freq2_indirect = freq1 - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix_f1;
			}
			else
			{
				// swap f1 and f2 axes on 2D
				double freq1 = gp.freq1_indirect;
				double freq = gp.freq1;
				gp.freq1_indirect = freq1 - ((double)mouse_down_x-(double)gp.left_2D)*gp.hzperpix_f1;
				gp.freq2_indirect = freq1 - ((double)e.X-(double)gp.left_2D)*gp.hzperpix_f1;
				gp.freq1 = freq - ((double)gp.dysize-(double)gp.bottom_2D-mouse_down_y)*gp.hzperpix;
				gp.freq2 = freq - ((double)gp.dysize-(double)gp.bottom_2D-e.Y)*gp.hzperpix;
			}

			// Clearing drag_zoom ends the drag, and new_2D_view forces the contours to be rebuilt.
			drag_zoom = false;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}
		
// ******************************* do 1D Mouse Wheel ********************************		

		private void do_mouse_wheel_1D(MouseEventArgs e)
		{
			// The wheel does nothing until some spectrum is loaded and shown.
			if ((gp.data_array == null && gp.calc_array == null))
				return;
			
			if (gp.show_spectrum == false)
				return;
			
			// In the top half of the panel, with a simulation shown, the wheel scales the
			// simulated trace. When calc_mode is 2, it scales the experimental one instead. Each
			// notch multiplies or divides by 1.1 whatever the size of Delta, and a Delta of 0
			// divides.
			if (e.Y < gp.dysize/2 && gp.calc_array!=null && gp.show_simulated) {
				if (sp.calc_mode == 2) {
					if (e.Delta > 0)
						gp.expt_scale = gp.expt_scale*1.1;
					else
						gp.expt_scale = gp.expt_scale/1.1;
				}
				else {
					if (e.Delta > 0)
						gp.calc_scale = gp.calc_scale*1.1;
					else
						gp.calc_scale = gp.calc_scale/1.1;
				}
			}
			else {
				if (e.Delta > 0)
					gp.expt_scale = gp.expt_scale*1.1;
				else
					gp.expt_scale = gp.expt_scale/1.1;
			}
			
			// spect_scale mirrors the experimental scale, and the scaled event is raised only if a
			// handler is attached.
			spect_scale = gp.expt_scale;
                        
			if (scaled != null) scaled(this, new EventArgs());
			
			// Phase and integration modes get a full repaint; otherwise the faster 1D redraw is
			// used.
			if (gp.phase_mode == true || gp.integ_mode == true)
				DrawingPanel.Invalidate();
			else
				fast_1D_redraw();
		}

// ******************************* do FID Mouse Wheel ********************************		
		
		private void do_mouse_wheel_FID(MouseEventArgs e)
		{
			if (e.Delta > 0)
				gp.fid_scale = gp.fid_scale*1.1;
			else
				gp.fid_scale = gp.fid_scale/1.1;
			
			DrawingPanel.Invalidate();
		}
		
// ******************************* do 2D Mouse Wheel ********************************		

		private void do_mouse_wheel_2D(MouseEventArgs e)
		{
			// Inside the plot, the wheel moves the contour floor and ceiling together.
			if (e.Y>gp.top_2D && e.Y<(gp.dysize-gp.top_2D) && e.X>gp.left_2D && 
			    e.X<(gp.dxsize-gp.right_2D))
			{
				// Scrolling down multiplies both levels by 1.2 and scrolling up by 0.8333, about
				// 1/1.2, so one notch each way nearly restores them.
				if (e.Delta < 0) {
					util_2D.rescale_floor_2D(1.2, gp);
					util_2D.rescale_ceiling_2D(1.2, gp);
				}
				else {
					util_2D.rescale_floor_2D(0.8333, gp);
					util_2D.rescale_ceiling_2D(0.8333, gp);
				}
				gp.new_2D_view = true;
				// For 3D data with mode_3D 1 the view is drawn with the q_f2 parameters, otherwise
				// with q_f1. It is drawn straight to gr, and refresh_bitmap follows.
				if (q.data_mode == 2 && gp.mode_3D == 1)
					graph_util_2D.draw_2D_view(gr, gp, q, q_f2, true);
				else
					graph_util_2D.draw_2D_view(gr, gp, q, q_f1, true);
				refresh_bitmap();
			}
			else {
				if (gp.rotate_2D) {
					// Outside the plot, a trace is scaled only if the wheel is within 150 pixels
					// below the top of the top margin, or anywhere in the right margin. Here a
					// Delta of 0 leaves the scale unchanged.
					if (gp.f1_trace_on && e.Y<(gp.top_2D+150) && (e.X<gp.xsize_2D+gp.left_2D)) {
						if (e.Delta < 0)
							gp.f1_trace_scale = gp.f1_trace_scale/1.1;
						else if (e.Delta > 0)
							gp.f1_trace_scale = gp.f1_trace_scale*1.1;
						// Only the trace strip is cleared with the background colour and redrawn
						// into the off-screen bitmap, so the contour plot is not recomputed.
						SolidBrush brush1 = new SolidBrush(gp.back_colour);
						grBm.FillRectangle(brush1, gp.left_2D, 24, gp.xsize_2D, gp.top_2D-24);
						graph_util_2D.drawF1On2D_rotated(grBm, gp.ysize_2D+20, gp);
						brush1.Dispose();
					}
					else if (gp.f2_trace_on && e.Y>gp.top_2D && (e.X>(gp.xsize_2D+gp.left_2D))) {
						if (e.Delta < 0)
							gp.f2_trace_scale = gp.f2_trace_scale/1.1;
						else if (e.Delta > 0)
							gp.f2_trace_scale = gp.f2_trace_scale*1.1;
						SolidBrush brush2= new SolidBrush(gp.back_colour);
						grBm.FillRectangle(brush2, gp.left_2D+gp.xsize_2D+1, gp.top_2D,
						                   gp.right_2D-100, gp.ysize_2D+2);
						graph_util_2D.drawF2On2D_rotated(grBm, gp.xsize_2D+20, gp);
						brush2.Dispose();
					}
				}
				else {
					if (gp.f2_trace_on && e.Y<(gp.top_2D+150) && (e.X<gp.xsize_2D+gp.left_2D)) {
						if (e.Delta < 0)
							gp.f2_trace_scale = gp.f2_trace_scale/1.1;
						else if (e.Delta > 0)
							gp.f2_trace_scale = gp.f2_trace_scale*1.1;
						SolidBrush brush3 = new SolidBrush(gp.back_colour);
						grBm.FillRectangle(brush3, gp.left_2D, 24, gp.xsize_2D, gp.top_2D-24);
						graph_util_2D.drawF2On2D(grBm, gp.ysize_2D+20, gp);
						brush3.Dispose();
					}
					else if (gp.f1_trace_on && e.Y>gp.top_2D && (e.X>(gp.xsize_2D+gp.left_2D))) {
						if (e.Delta < 0)
							gp.f1_trace_scale = gp.f1_trace_scale/1.1;
						else if (e.Delta > 0)
							gp.f1_trace_scale = gp.f1_trace_scale*1.1;
						SolidBrush brush4 = new SolidBrush(gp.back_colour);
						grBm.FillRectangle(brush4, gp.left_2D+gp.xsize_2D+1, gp.top_2D,
						                   gp.right_2D-100, gp.ysize_2D+2);
						graph_util_2D.drawF1On2D(grBm, gp.xsize_2D+20, gp);
						brush4.Dispose();
					}
				}
				// The updated bitmap is then copied to the panel unscaled.
				gr.DrawImageUnscaled(bitmap, 0, 0, DrawingPanel.Width, DrawingPanel.Height);
			}
		}
		
		
//-------------------------------------- MenuOptions Clicked --------------------------------------

		private void MenuOptions_DropDownOpened(object sender, EventArgs e)
		{
        	// All format marks are cleared first so at most one format stays checked once the menu
        	// opens.
        	MenuOptionsDataFormatAuto.Checked = false;
        	MenuOptionsDataFormatBruker.Checked = false;
        	MenuOptionsDataFormatVNMR.Checked = false;
        	MenuOptionsDataFormatJEOL.Checked = false;
        	MenuOptionsDataFormatTECMAG.Checked = false;
        	MenuOptionsDataFormatJDX.Checked = false;
        	MenuOptionsDataFormatCDFF.Checked = false;
        	MenuOptionsDataFormatNMRPipe.Checked = false;
			MenuOptionsDataFormatMagritek.Checked = false;

			// With auto format on, only the Auto item is marked, because every data_type test
			// below also requires auto_data_format to be false.
			if (auto_data_format == true)
				MenuOptionsDataFormatAuto.Checked = true;
			
			// data_type codes: 0 Bruker, 1 VNMR, 2 JEOL, 4 JCAMP DX, 6 NMRPipe, 7 CDFF, 8
			// Magritek. Other codes leave no format item checked.
			if (q.data_type == 0 && auto_data_format == false)
				MenuOptionsDataFormatBruker.Checked = true;
			else if (q.data_type == 1 && auto_data_format == false)
				MenuOptionsDataFormatVNMR.Checked = true;
			else if (q.data_type == 2 && auto_data_format == false)
				MenuOptionsDataFormatJEOL.Checked = true;
			else if (q.data_type == 4 && auto_data_format == false)
				MenuOptionsDataFormatJDX.Checked = true;
			else if (q.data_type == 7 && auto_data_format == false)
				MenuOptionsDataFormatCDFF.Checked = true;
			else if (q.data_type == 6 && auto_data_format == false)
				MenuOptionsDataFormatNMRPipe.Checked = true;
			else if (q.data_type == 8 && auto_data_format == false)
				MenuOptionsDataFormatMagritek.Checked = true;
			
			// data_mode 0, 1 and 2 check the 1D, 2D and 3D items.
			MenuOptionsDataFormat1D.Checked = false;
			MenuOptionsDataFormat2D.Checked = false;
			MenuOptionsDataFormat3D.Checked = false;
			if (q.data_mode == 0)
        		MenuOptionsDataFormat1D.Checked = true;
			else if (q.data_mode == 1)
        		MenuOptionsDataFormat2D.Checked = true;
			else if (q.data_mode == 2)
        		MenuOptionsDataFormat3D.Checked = true;
			
			if (gp.log_on == true)
				MenuOptionsLogOn.Checked = true;
			else
				MenuOptionsLogOn.Checked = false;
		}

 // -------------------------				
		private void MenuOptionsDataFormatAuto_Click(object sender, EventArgs e)
		{
			// Auto format is a toggle and leaves q.data_type unchanged.
			if (auto_data_format == true)
				auto_data_format = false;
			else
				auto_data_format = true;
		}
		
		private void MenuOptionsDataFormatBruker_Click(object sender, EventArgs e)
		{
			// Choosing a format only sets the code and refreshes the toolbar; loaded data is not
			// re-read.
			q.data_type = 0;
			update_toolbar();
		}

		private void MenuOptionsDataFormatVNMR_Click(object sender, EventArgs e)
		{
			q.data_type = 1;
			update_toolbar();
		}

		private void MenuOptionsDataFormatJEOL_Click(object sender, EventArgs e)
		{
			q.data_type = 2;
			update_toolbar();
			
			// The change is logged only when detailed logging is on, but the status bar shows it
			// either way.
			if (gp.log_on == true)
				util.log_error("data type changed to JEOL");
			
			StatusStripLabel2.Text = "data type changed to JEOL";
		}

		private void MenuOptionsDataFormatTECMAG_Click(object sender, EventArgs e)
		{
			q.data_type = 3;
			update_toolbar();
			
			if (gp.log_on == true)
				util.log_error("data type changed to TECMAG");
			
			StatusStripLabel2.Text = "data type changed to TECMAG";
		}
		
		private void MenuOptionsDataFormatJDX_Click(object sender, EventArgs e)
		{
			q.data_type = 4;
			update_toolbar();
			
			if (gp.log_on == true)
				util.log_error("data type changed to JCAMP DX");
			
			StatusStripLabel2.Text = "data type changed to JCAMP DX";
		}
		
		private void MenuOptionsDataFormatCDFF_Click(object sender, EventArgs e)
		{
			q.data_type = 7;
			update_toolbar();
			
			if (gp.log_on == true)
				util.log_error("data type changed to CDFF (Anasazi)");
			
			StatusStripLabel2.Text = "data type changed to CDFF (Anasazi)";
		}
		private void MenuOptionsDataFormatNMRPipe_Click(object sender, EventArgs e)
		{
			q.data_type = 6;
			
			if (gp.log_on == true)
				util.log_error("data type changed to NMRPipe");
			
			StatusStripLabel2.Text = "data type changed to NMRPipe";
			
			update_toolbar();
		}

		private void MenuOptionsDataFormatMagritek_Click(object sender, EventArgs e)
		{
			q.data_type = 8;
			
			if (gp.log_on == true)
				util.log_error("data type changed to Magritek");
			
			StatusStripLabel2.Text = "data type changed to Magritek";
			
			update_toolbar();
		}

		private void MenuOptionsDataFormat1D_Click(object sender, EventArgs e)
		{
			// set1D, set2D and set3D change the data mode, and update_toolbar follows each one.
			set1D();
			update_toolbar();
		}
		
		private void MenuOptionsDataFormat2D_Click(object sender, EventArgs e)
		{
			set2D();
			update_toolbar();
		}

		private void MenuOptionsDataFormat3D_Click(object sender, EventArgs e)
		{
			set3D();
			update_toolbar();
		}
		
//--------------------------------- Start Up Options -------------------------------------			

		private void MenuOptionsSetStartUpOptions_Click(object sender, EventArgs e)
		{
			// The dialog is filled from the current settings, and nothing is changed if the user
			// cancels.
			StartOptionsDialog dialog = new StartOptionsDialog();
			
			// For the two larger font heights the dialog gets a bold 11-point font.
			if (font_height == 14 || font_height == 16)
				dialog.Font = new Font("Microsoft Sans Serif", 11.0F, FontStyle.Bold, GraphicsUnit.Point,0);
				
			dialog.base_folder = base_folder;
        	dialog.module_folder = gp.module_folder;
        	dialog.scratch_folder = gp.scratch_folder;
			dialog.auto_load = gp.auto_load;
			dialog.auto_save = gp.auto_save;
			dialog.a4_paper = gp.a4_paper;
			dialog.use_exdialog = use_exdialog;
			dialog.window_width = String.Format("{0}",window_width);
			dialog.window_height = String.Format("{0}",window_height);
			if (font_height == 12)
				dialog.normal_font_size = true;
			else if (font_height == 14)
				dialog.larger_font_size = true;
			else if (font_height == 16)
				dialog.largest_font_size = true;
			
						
			if (dialog.ShowDialog()== DialogResult.Cancel)
				return;

			gp.base_folder = dialog.base_folder;
			base_folder = dialog.base_folder;
			gp.module_folder = dialog.module_folder;
			gp.scratch_folder = dialog.scratch_folder;
			gp.auto_load = dialog.auto_load;
			gp.auto_save = dialog.auto_save;
			gp.a4_paper = dialog.a4_paper;
			use_exdialog = dialog.use_exdialog;
			// The paper choice sets the plot size in millimetres: A4 is 280 × 150, otherwise 250 ×
			// 150.
			if (gp.a4_paper == true) {
				gp.plot_xsize = 280.0;		// plot width in mm
                gp.plot_ysize = 150.0;		// plot height in mm
			}
			else {
				gp.plot_xsize = 250.0;		// plot width in mm
                gp.plot_ysize = 150.0;		// plot height in mm
			}
			
			DirectoryInfo dir1 = new DirectoryInfo(gp.scratch_folder);
			if (!dir1.Exists) {
				// A missing scratch folder is created only if the user answers Yes. A failed
				// create is reported, and the new path is kept anyway.
				if (MessageBox.Show(String.Format("Scratch folder {0} doesn't seem to exist\n Do you want to create it?",
                            gp.scratch_folder),"SpinWorks 4",
							MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                try {
                        dir1.Create();
                } catch(Exception err)	{
                    MessageBox.Show(String.Format("Cannot create: {0}\n {1}",
                            gp.scratch_folder, err.Message),"SpinWorks 4",
                            MessageBoxButtons.OK,MessageBoxIcon.Hand);
                }
			}
			
	        // The three size options map to pixel heights of 12, 14 and 16, with 12 if none is
	        // set.
	        if (dialog.normal_font_size == true)
	        	font_height = 12;
	        else if (dialog.larger_font_size == true)
	        	font_height= 14;
	        else if (dialog.largest_font_size == true)
	        	font_height= 16;
	        else
	        	font_height = 12;
      		// mouse_font is rebuilt in pixel units so the new height takes effect.
      		mouse_font = new Font("Verdana", font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			// A width or height that is not a whole number shows the error and keeps the previous
			// value; the other settings are still applied.
			try {
				window_width = Convert.ToInt32(dialog.window_width);
			}	catch (Exception error)	{
				MessageBox.Show(error.Message);
			}
			try {
				window_height = Convert.ToInt32(dialog.window_height);
			}	catch (Exception error)	{
				MessageBox.Show(error.Message);
			}
			
			// All updated settings go to registry_util.set_registry_values together with the data
			// parameters, and the panel is repainted.
			registry_util.set_registry_values(gp, q, true);
			DrawingPanel.Invalidate();
		}

//--------------------------------- Log file -------------------------------------		
		private void MenuOptionsLogOn_Click(object sender, EventArgs e)
		{
			// Each toggle writes a log line, and the status bar shows which state logging is now
			// in.
			if (gp.log_on == true)
			{
				gp.log_on = false;
				util.log_error("detailed logging turned OFF");
				StatusStripLabel2.Text = "detailed logging turned OFF";
			}
			else
			{
				gp.log_on = true;
				util.log_error("detailed logging turned ON");
				StatusStripLabel2.Text = "detailed logging turned ON";
			}
		}
	
		private void MenuOptionsShowLogFile_Click(object sender, EventArgs e)
		{
			// The log path is the scratch folder, the separator sep, then SW_error.log; any
			// failure in Process.Start is shown and logged.
			string path = string.Format("{0}{1}SW_error.log", gp.scratch_folder, sep);
			
			try {
				Process.Start(path);
			}
       		catch (Exception error) {
       			util.show_and_log(error.Message, path);
       		}
		}
		
		private void MenuOptionsClearLogFile_Click(object sender, EventArgs e)
		{
			try {
				// FileInfo.Delete does not throw when the file is absent, so "log file cleared" is
				// shown even when there was no log.
				FileInfo log = new FileInfo(String.Format("{0}{1}SW_error.log", gp.scratch_folder, sep));
				log.Delete();
				StatusStripLabel2.Text = "log file cleared";
			}
       		catch(Exception error) {
				StatusStripLabel2.Text = error.Message;
				util.log_error(error.Message);
        	}
		}
		
//-------------------------------- INTEGRATION -------------------------------		

		private void IntegrateButton_Click(object sender, EventArgs e)
		{
			// Only one integration session runs at a time. In 1D, experimental data must be loaded
			// first.
			if (gp.integ_mode)
				return;
				
			if ((gp.display_mode == 0 && gp.data_array==null)) {
				util.show_error("No experimental data to integrate");
				return;
			}
			integ_dialog = new IntegDialog();
			// The calibration value is formatted with num_format to five decimals.
			integ_dialog.cal = String.Format(num_format, "{0:F5}", gp.int_cal_value);
			integ_dialog.Show();
			gp.integ_mode = true;
			gp.cursor_flag = 0;
			DrawingPanel.Invalidate();
			// The integration dialog is modeless and owned by the main form. Its buttons reach
			// this form through the event handlers attached below.
			integ_dialog.Owner = this;
        	integ_dialog.Calibrate += new EventHandler(integ_calibrate_event);
			integ_dialog.DeleteCurrent += new EventHandler(integ_delete_current_event);
			integ_dialog.DeleteAll += new EventHandler(integ_delete_all_event);
			integ_dialog.List += new EventHandler(integ_list_event);
			integ_dialog.Read += new EventHandler(integ_read_event);
			integ_dialog.ScaleUp += new EventHandler(integ_scale_up_event);
			integ_dialog.ScaleDown += new EventHandler(integ_scale_down_event);
			integ_dialog.BiasChanged += new EventHandler(bias_changed_event);
			integ_dialog.SlopeChanged += new EventHandler(slope_changed_event);
			integ_dialog.Integ_2D += new EventHandler(integ_2D_event);
			integ_dialog.IntegClose += new EventHandler(integ_close_event);
		}
		
		private void integ_delete_current_event(object sender, EventArgs e)
		{
			if (gp.current_integral >= 0 && gp.current_integral < gp.n_integrals) {
				// The current integral is marked deleted by moving its start to −1.0e40, not
				// removed from the array, so n_integrals stays the same. The selection and cursors
				// are then cleared.
				gp.integrals[gp.current_integral].start = -1.0e40;
				gp.cursor_flag = 0;
				gp.current_integral = -1;
			}	
			DrawingPanel.Invalidate();
		}
	}
}
