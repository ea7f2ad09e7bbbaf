/*
 * Handles mouse input on the drawing panel for 1D spectra (display_mode 0), FIDs (3) and 2D plots
 * (1). A left press either grabs a trace baseline for a vertical drag or records a start point for
 * a drag zoom. Each move first copies the cached bitmap onto the panel graphics and then draws a
 * fresh cursor readout on top. Releases are routed by button. A left click steps gp.cursor_flag
 * through 0, 1, 2 and back to 0, placing cursors whose positions feed the delta readouts. In
 * baseline-point and integral modes, clicks instead add baseline points or define and select
 * integrals. The flags mouse_down, move_expt, move_calc and drag_zoom, and the press position, are
 * shared between the press, move and release handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

/// <summary>
/// Implements DrawingPanel mouse actions, specifically
/// left, right, and middle mouse click and drag. Passes control to appropriate
/// other functions.
/// </summary>

namespace SpinWorks
{
	public partial class SW_main : System.Windows.Forms.Form
	{
		private void trace_dialog_close(object sender, System.EventArgs e)
		{
			// Resetting the cursor state means the next repaint and mouse move show no cursor or
			// delta readout.
			gp.cursor_flag = 0;
			if(gp.log_on)util.log_error("trace dialog closed");
			DrawingPanel.Invalidate();
		}

		private void DrawingPanel_MouseDown(object sender, MouseEventArgs e)
		{
			// Presses only count in normal viewing; integral mode and baseline-point mode handle
			// their clicks on release instead.
			if(e.Button == MouseButtons.Left && !gp.integ_mode && !gp.bpt_mode)
			{
				mouse_down = true;
				
				// A trace's baseline sits at screen y = dysize - offset. For example, with dysize
				// 500 and expt_y_offset 100 the baseline is at y 400, so a press at y 403 grabs
				// it. The experimental trace is tested first, so it wins when both baselines are
				// within 5 pixels.
				if(Math.Abs(e.Y - (gp.dysize - gp.expt_y_offset)) < 5 && gp.data_array != null)
					{
					   	move_expt = true;
						return;
					}
				if(Math.Abs(e.Y - (gp.dysize - gp.calc_y_offset)) < 5 && gp.calc_array != null)
					{
						move_calc = true;
						return;
					}

				// Any other left press starts a potential drag zoom. LeftMouseClick compares the
				// release point with these coordinates.
				mouse_down_x = e.X;
				mouse_down_y = e.Y;
				drag_zoom = true;
			}
				
		}

		private void DrawingPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)LeftMouseClick(sender, e);
			else if(e.Button == MouseButtons.Right)
				{
					// When data_mode is 2 and mode_3D is 1, q_f2 serves as the indirect-dimension
					// parameters; otherwise q_f1 does. MouseMove makes the same choice.
					if(q.data_mode == 2 && gp.mode_3D == 1)
					   RightMouseClick(sender, e, q_f2);
					else RightMouseClick(sender, e, q_f1);
				}	
			else if(e.Button == MouseButtons.Middle)MiddleMouseClick(sender, e);
		}

		private void DrawingPanel_MouseMove(object sender, MouseEventArgs e)
		{
			// Nothing is tracked without data. Phase and baseline-point modes ignore movement, and
			// a 2D view needs rows_real before intensities can be read.
			if(gp.data_array == null && gp.calc_array == null && gp.fid == null)return;
			if(gp.phase_mode || gp.bpt_mode)return;
			if(gp.rows_real == null && gp.display_mode == 1)return;

			mouse_pen.Color = gp.cursor_colour;
		
// give up if the mouse has moved by less than 1 pixel
			if(e.X == old_mouse_x && e.Y == old_mouse_y) return;
			// Stored before drawing so the next event can be skipped if the pointer has not moved.
			old_mouse_x = e.X;
			old_mouse_y = e.Y;

			
			SolidBrush mouse_brush = new SolidBrush(gp.axis_colour);

			// Copying the whole cached plot back erases the previous move's cursor lines and text,
			// so the overlays never pile up.
			gr.DrawImageUnscaled(bitmap, 0, 0, DrawingPanel.Width, DrawingPanel.Height);

			// In 2D, readouts are only computed while the pointer is inside the plot rectangle
			// bounded by left_2D, xsize_2D, top_2D and bottom_2D.
			if(gp.display_mode == 0 || gp.display_mode == 3)
			   MouseMove_1D(sender, e, mouse_brush);
			else if(gp.display_mode == 1 &&
			   e.X > gp.left_2D && e.X < gp.xsize_2D + gp.left_2D &&
			   e.Y > gp.top_2D && e.Y < DrawingPanel.Height - gp.bottom_2D)
			   {	
			   	if(q.data_mode == 2 && gp.mode_3D == 1)
				  	MouseMove_2D(sender, e, mouse_brush, q_f2);
			   	else
				    MouseMove_2D(sender, e, mouse_brush, q_f1);
			   }
			mouse_brush.Dispose();
		}

		private void DrawingPanel_MouseEnter(object sender, System.EventArgs e)
		{
			// WinForms sends wheel events to the focused control, so the panel takes focus on
			// entry in order to receive MouseWheel.
			DrawingPanel.Focus();
		}

		private void DrawingPanel_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void DrawingPanel_MouseWheel(object sender, MouseEventArgs e)
		{
			if(gp.display_mode == 0)do_mouse_wheel_1D(e);
			else if(gp.display_mode == 3)do_mouse_wheel_FID(e);
			else if(gp.display_mode == 1)
			   {
			   	// In 2D, the wheel is ignored during phase mode.
			   	if(gp.phase_mode)return;
				do_mouse_wheel_2D(e);
			   }
		}
				//..........................................

		private void DrawTraces(Graphics gr, int i, int j, data_par q_ind)
		// i, j are the current data 1D values; both traces are always drawn at
		// the FID position in a 2D
		{	
			// Without rotation, the F2 trace comes from row index j and the F1 trace from column
			// index i; rotate_2D swaps these roles. F2 traces always use q, while F1 traces use
			// the indirect parameters q_ind.
			if(gp.f2_trace_on && gp.f2_from_scan)
			{
				if(gp.rotate_2D)
				{
				   util_2D.copy_F2_to_trace(i, gp, q);
				   graph_util_2D.drawF2On2D_rotated(gr, gp.xsize_2D + 20, gp);
				}
				else
				{
				   util_2D.copy_F2_to_trace(j, gp, q);
				   graph_util_2D.drawF2On2D(gr, gp.ysize_2D + 20, gp);
				}
			}
			if(gp.f1_trace_on && gp.f1_from_scan)
			{
				if(gp.rotate_2D)
				{
				   util_2D.copy_F1_to_trace(j, gp, q_ind);
				   graph_util_2D.drawF1On2D_rotated(gr, gp.ysize_2D + 20, gp);
				}
				else
				{
				   util_2D.copy_F1_to_trace(i, gp, q_ind);
				   graph_util_2D.drawF1On2D(gr, gp.xsize_2D + 20, gp);
				}
			}
			return;
		}

		//..................		
		
		private void MouseMove_1D(object sender, MouseEventArgs e, Brush br)
		{
			int i;
			double dwell_time = 0.5/(q.SW * q.SF);
			string s;
			double td = q.TD;
			float v;


			// With no button held, this branch shows the live readout; with a button held, the
			// else branch draws the drag feedback.
			if(!mouse_down)
			{
				if(gp.tracking_cursor)
						gr.DrawLine(mouse_pen, e.X, 0, e.X, DrawingPanel.Height);

				// The hover cue uses a 10-pixel band around each baseline, while a press needs to
				// land within 5 pixels to grab it.
				if(((Math.Abs(e.Y - (gp.dysize - gp.expt_y_offset)) < 10 && gp.data_array != null) || 
					(Math.Abs(e.Y - (gp.dysize - gp.calc_y_offset)) < 10 && gp.calc_array != null))
					&& !gp.integ_mode)
					{
						DrawingPanel.Cursor = Cursors.SizeNS;
					} 
					else DrawingPanel.Cursor = Cursors.Default;

			// Pixel to data point: the pixel's frequency is freq1 - X*hzperpix, and the index is
			// (offset - frequency)/hzperpt. For example, offset 5000, freq1 4000, hzperpix 2 and X
			// 100 give 3800 Hz; with hzperpt 0.5 that is index 2400. The result is then clamped to
			// 0..SI-1.
			try
				{i = Convert.ToInt32(((q.offset - (gp.freq1 - e.X * gp.hzperpix))/q.hzperpt));}
			catch(Exception ex)
				{util.show_and_log("MouseMove: i conversion", ex.Message);  return;}
	
			if(i<0) i = 0;
			if(i>=q.SI) i = q.SI - 1;

			if(gp.data_array != null)
			if(gp.display_mode == 0)
			{
				// axis_unit 0 shows Hz; any other value divides by SF to give ppm. Intensity is
				// shown both relative to data_max and as the raw value.
				if(gp.axis_unit == 0)
					s = String.Format(num_format, 
					"shift = {0:F3} Hz   inten. = {1:F5}   abs. = {2:G4}",
						util.pt_to_freq(e.X, gp),
						gp.data_array[i] / gp.data_max, gp.data_array[i]);
				else
					s = String.Format(num_format, 
					"shift = {0:F4} ppm   inten. = {1:F5}   abs. = {2:G4}",
						util.pt_to_freq(e.X, gp) / q.SF,
						gp.data_array[i] / gp.data_max, gp.data_array[i]);
				gr.DrawString(s, mouse_font, br, 2.0f, 80.0f);
				
				// The absolute frequency is the offset in MHz added to SF. It is shown only with
				// no cursor placed, because the cursor delta readouts reuse the row at y 100.
				if(gp.cursor_flag == 0)
				gr.DrawString(String.Format(num_format, 
					"frequency = {0:F7} MHz",
						util.pt_to_freq(e.X, gp)/ 1e6 + q.SF),
					mouse_font, br, 2.0f, 100.0f);
			}
			else if(gp.display_mode == 3)
			{
				// The FID time axis runs linearly from t1 at pixel 0 to t2 at pixel dxsize-1. For
				// example, t1 0, t2 1 and dxsize 1001 give 0.001 s per pixel.
				double time_per_pt = (gp.t2 - gp.t1) / (gp.dxsize - 1);
				s = String.Format(num_format, 
					"Time = {0:F6} Sec.",
						gp.t1 + e.X * time_per_pt);
				gr.DrawString(s, mouse_font, br, 2.0f, 80.0f);
			}

			// With one cursor placed, the delta is measured live between that cursor and the
			// pointer.
			if(gp.cursor_flag == 1)
			{
				if(gp.display_mode == 0)
				{
				s = String.Format(num_format, 
					"delta = {0:F3} Hz  (= {1:F4} ppm)",
						gp.new_freq1 - util.pt_to_freq(e.X, gp),
						(gp.new_freq1 - util.pt_to_freq(e.X, gp))/ q.SF);
				gr.DrawString(s, mouse_font, br, 2.0f, 100.0f);
				}
				else if(gp.display_mode == 3)
				{
				double time_per_pt = (gp.t2 - gp.t1) / (gp.dxsize - 1);
				double delta = gp.t1 + e.X * time_per_pt - gp.new_t1;
				// Large intervals are shown in seconds, intervals between 1 and 100 ms in
				// milliseconds, and the rest in microseconds. Each also shows the reciprocal as a
				// frequency.
				if(Math.Abs(delta) > 0.1)
					s = String.Format(num_format, 
					"delta = {0:F5} Sec.  1/delta = {1:F3} Hz",
						delta, 
						Math.Abs(1/delta));
				else if(Math.Abs(delta) <= 0.1 && delta > 0.001)
					s = String.Format(num_format, 
					"delta = {0:F3} ms.  1/delta = {1:F1} Hz",
						1000 * delta, 
						Math.Abs(1/delta));
				else
					s = String.Format(num_format, 
					"delta = {0:F2} us.  1/delta = {1:F1} Hz",
						1e6 * delta, 
						Math.Abs(1/delta));
				gr.DrawString(s, mouse_font, br, 2.0f, 100.0f);
				}
			}
			else if(gp.cursor_flag == 2 && gp.display_mode == 0)
			{
				// With both cursors placed, the delta is fixed between them and no longer follows
				// the pointer.
				s = String.Format(num_format, 
					"delta = {0:F3} Hz  (= {1:F4} ppm)",
						gp.new_freq1 - gp.new_freq2,
						(gp.new_freq1 - gp.new_freq2)/ q.SF);
				gr.DrawString(s, mouse_font, br, 2.0f, 100.0f);
			}
			
			return;

			} // if(!mouse_down)
			else  // drag the spectrum vertically
			{
				if(mouse_down && move_expt)
				{
					// The grabbed baseline follows the pointer by inverting y = dysize - offset.
					// The panel is redrawn with the new offset on release.
					gp.expt_y_offset = gp.dysize - e.Y;
					gr.DrawLine(mouse_pen, 0, e.Y, gp.dxsize, e.Y);
					return;
				}
				else if(mouse_down && move_calc) 
				{
					gp.calc_y_offset = gp.dysize - e.Y;
					gr.DrawLine(mouse_pen, 0, e.Y, gp.dxsize, e.Y);
					return;
				}
				else if(mouse_down && !move_calc && !move_expt)
				{
				// The drag-zoom box spans from the press x to the current x, between y 2 and just
				// above the axis. The frequency difference is printed at the box midpoint, clamped
				// to x of at least 154.
				StringFormat a_format = new StringFormat();
				a_format.Alignment = StringAlignment.Center;
				gr.DrawLine(mouse_pen, mouse_down_x, 2, 
					mouse_down_x, gp.dysize - gp.axis_offset - 2);
				gr.DrawLine(mouse_pen, e.X, 2, e.X, gp.dysize - gp.axis_offset - 2);
				gr.DrawLine(mouse_pen, e.X, gp.dysize - gp.axis_offset - 2,
					mouse_down_x, gp.dysize - gp.axis_offset - 2);
				gr.DrawLine(mouse_pen,  e.X, 2, mouse_down_x, 2);
				s = String.Format(num_format,
					"delta = {0:F3} Hz  (= {1:F4} ppm)",
						util.pt_to_freq(e.X, gp) - util.pt_to_freq(mouse_down_x, gp),
						(util.pt_to_freq(e.X, gp) - util.pt_to_freq(mouse_down_x, gp))/q.SF);
				v = (float)(mouse_down_x + e.X)/2.0f;
				if(v < 154.0f)v = 154.0f;
				gr.DrawString(s, mouse_font, br, v, 150, a_format);
				a_format.Dispose();
				}
				return;
			} // else  // drag the spectrum vertically
		} // MouseMove_1D

		//..................

		private void MouseMove_2D(object sender, MouseEventArgs e, Brush br, data_par q_ind)
		{
			int i, j, t = 0, u = 0;
			String s, t1 = "";

		
			if(gp.tracking_cursor)   // draw lines through the 2D under the mouse
			{
				do_tracking_cursor(sender, e);
			}


			// Rotated view: x maps to F1 through freq1_indirect and hzperpix_f1, measured from
			// left_2D. y maps to F2, measured upward from the plot bottom as dysize - bottom_2D -
			// Y. Overlay indices t and u use second_2D's own offsets, spacings and sizes for the
			// same pixel frequencies.
			if(gp.rotate_2D)   // F1 horizontal, F2 vertical (rows)
			{
				try
				{
				i = Convert.ToInt32(((q_ind.offset - 
				   (gp.freq1_indirect - (e.X - gp.left_2D) * gp.hzperpix_f1))/q_ind.hzperpt));
	
				if(i<0) i = 0;
				if(i>=q_ind.SI) i = q_ind.SI - 1;
					 
				j = Convert.ToInt32(((q.offset - 
				  (gp.freq1 - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix))/q.hzperpt));
	
				if(j<0) j = 0;
				if(j>=q.SI) j = q.SI - 1;

				if(gp.overlay_2D)
				{
				   t = Convert.ToInt32(((second_2D.offset_f1 - 
				      (gp.freq1_indirect - (e.X - gp.left_2D) * gp.hzperpix_f1))/second_2D.hzperpt_f1));
	
				   if(t<0) t = 0;
				   if(t>=second_2D.size_f1) t = second_2D.size_f1 - 1;
				   
				   u = Convert.ToInt32(((second_2D.offset - 
				   (gp.freq1 - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix))/second_2D.hzperpt));
	
				   if(u<0) u = 0;
				   if(u>=second_2D.size) u = second_2D.size - 1;
	   		   }
				}
				catch(Exception ex)
				{util.show_and_log("MouseMove: i,j conversion}", ex.Message);  return;}
		   }
		   else			// F1 vertical, F2 horizontal (columns)
		   {
				try
				{
				// Unrotated view: x gives the F2 index i against q, and y gives the F1 index j
				// against q_ind.
				i = Convert.ToInt32(((q.offset - 
				   (gp.freq1 - (e.X - gp.left_2D) * gp.hzperpix))/q.hzperpt));
	
				if(i<0) i = 0;
				if(i>=q.SI) i = q.SI - 1;
					 
				j = Convert.ToInt32(((q_ind.offset - 
				   (gp.freq1_indirect - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix_f1))/q_ind.hzperpt));
	
				if(j<0) j = 0;
				if(j>=q_ind.SI) j = q_ind.SI - 1;
	
				if(gp.overlay_2D)
				{
				   t = Convert.ToInt32(((second_2D.offset - 
				      (gp.freq1 - (e.X - gp.left_2D) * gp.hzperpix))/second_2D.hzperpt));
	
				   if(t<0) t = 0;
				   if(t>=second_2D.size) t = second_2D.size - 1;
				   
				   u = Convert.ToInt32(((second_2D.offset_f1 - 
				   (gp.freq1_indirect - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix_f1))/second_2D.hzperpt_f1));
	
				   if(u<0) u = 0;
				   if(u>=second_2D.size_f1) u = second_2D.size_f1 - 1;
   			   }
				}
				catch(Exception ex)
				{util.show_and_log("MouseMove: i,j conversion", ex.Message); return;}
		   }					

            if(q.data_mode == 2 && gp.mode_3D == 1)
			   DrawTraces(gr, i, j, q_f2);
			else
			   DrawTraces(gr, i, j, q_f1); 

			if(gp.rotate_2D)
			{
			// rows_real is indexed [F1 index, F2 index], which is why the rotated case reads [i,
			// j] and the unrotated case reads [j, i]. Intensities are displayed divided by 1000.
			if(gp.axis_unit == 0)
				s = String.Format(num_format,
				"F1 (Hz) = {0:F3}   F2 (Hz) = {1:F3}   inten. = {2:F3}    index: F1 = {3} F2 = {4}",
					gp.freq1_indirect - (e.X - gp.left_2D) * gp.hzperpix_f1,
					gp.freq1 - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix,
				gp.rows_real[i, j]/1000.0,  i, j);
			else 
				s = String.Format(num_format,
				"F1 (ppm) = {0:F4}   F2 (ppm) = {1:F4}  inten. = {2:F3}  index: F1 = {3}  F2 = {4}",
					(gp.freq1_indirect - (e.X - gp.left_2D) * gp.hzperpix_f1) / q_ind.SF,
					(gp.freq1 - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix) / q.SF,
				gp.rows_real[i, j]/1000.0,  i, j);
			
			if(gp.overlay_2D)
			t1 = String.Format(num_format, "inten. = {0:F3}",
			second_2D.rows_real[t, u]/1000.0);		
			}
			else
			{ 	
				if(gp.axis_unit == 0)
				s = String.Format(num_format,
				"F2 (Hz) = {0:F3}   F1 (Hz) = {1:F3}   inten. = {2:F3}  index: F2 = {3}  F1 = {4}",
					gp.freq1 - (e.X - gp.left_2D) * gp.hzperpix,
					gp.freq1_indirect - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix_f1,
				gp.rows_real[j, i]/1000.0,  i, j);
			else
				s = String.Format(num_format,
				"F2 (ppm) = {0:F4}   F1 (ppm) = {1:F4}  inten. = {2:F3}  index: F2 = {3}  F1 = {4}",
					(gp.freq1 - (e.X - gp.left_2D) * gp.hzperpix) / q.SF,
					(gp.freq1_indirect - (gp.dysize - gp.bottom_2D - e.Y) * gp.hzperpix_f1) / q_ind.SF,
				gp.rows_real[j, i]/1000.0,  i, j);

			if(gp.overlay_2D)
				t1 = String.Format(num_format, "inten. = {0:F3}",
					second_2D.rows_real[u, t]/1000.0);		
			}
			
			gr.DrawString(s, mouse_font, br, 62.0f, 60.0f);
			// The overlay intensity is drawn beside the second plot. When there is no overlay, t1
			// is empty and nothing visible is drawn.
			gr.DrawString(t1, mouse_font, br,
				62 + gp.xsize_2D + 2 * gp.left_2D, 80.0f);
		} // MouseMove_2D
		//..................
		//..................

		private void do_tracking_cursor(object sender, MouseEventArgs e)
		{
			int k = 0;
			// k moves the overlay crosshair 150 pixels further right when the side trace sits
			// between the two plots: an F2 trace when rotated, or an F1 trace when not.
			if((gp.rotate_2D && gp.f2_trace_on)  ||  (!gp.rotate_2D && gp.f1_trace_on))k = 150;
			gr.DrawLine(mouse_pen, e.X, gp.top_2D, e.X, DrawingPanel.Height - gp.bottom_2D);
			gr.DrawLine(mouse_pen, gp.left_2D, e.Y, gp.xsize_2D + gp.left_2D, e.Y);
			// While a button is held, a second crosshair stays at the press point to outline the
			// zoom region.
			if(mouse_down)
			{
				gr.DrawLine(mouse_pen, mouse_down_x, gp.top_2D, mouse_down_x, DrawingPanel.Height - gp.bottom_2D);
				gr.DrawLine(mouse_pen, gp.left_2D, mouse_down_y, gp.xsize_2D + gp.left_2D, mouse_down_y);
			}
			if(gp.overlay_2D)
			{
				// The overlay crosshair repeats the pointer position shifted by left_2D + xsize_2D
				// + k.
				gr.DrawLine(mouse_pen, e.X + gp.left_2D + gp.xsize_2D + k, gp.top_2D, 
				e.X + gp.left_2D + gp.xsize_2D + k, DrawingPanel.Height - gp.bottom_2D);
				gr.DrawLine(mouse_pen, 2 * gp.left_2D + gp.xsize_2D + k, e.Y, 
				gp.xsize_2D + 2 * gp.left_2D + gp.xsize_2D + k, e.Y);
			}
		} // do_tracking_cursor

		//..................
		private void LeftMouseClick(object sender, MouseEventArgs e)
		{
 			// Cleared first so that later moves return to the live readout.
 			mouse_down = false;

			// Ending a baseline drag keeps the new offset, drops any cursors and repaints.
			if(move_expt)
			{
				move_expt = false;
				gp.cursor_flag = 0;
				DrawingPanel.Invalidate();
				return;
			}

		   	if(move_calc)
		   	{
				move_calc = false;
				gp.cursor_flag = 0;
				DrawingPanel.Invalidate();
				return;
		   	}
			
			// Moves of 10 pixels or less count as clicks. 1D zoom needs more than 10 pixels
			// horizontally and is unavailable in integral mode; 2D zoom needs more than 10 pixels
			// on both axes.
			if(drag_zoom && Math.Abs(e.X - mouse_down_x) > 10 
				&& gp.display_mode == 0 && !gp.integ_mode)
			{
				do_drag_zoom_1D(e);
				return;
			}
			if(drag_zoom && Math.Abs(e.X - mouse_down_x) > 10 
				&& gp.display_mode == 3)
			{
				do_drag_zoom_FID(e);
				return;
			}
			if(drag_zoom && Math.Abs(e.X - mouse_down_x) > 10 
				&& Math.Abs(e.Y - mouse_down_y) > 10 && gp.display_mode == 1)
			{
				do_drag_zoom_2D(e);
				return;
			}

			if(gp.adjust_mi)
			{
				// The click height is inverted into a threshold fraction. With dysize 500,
				// expt_y_offset 100 and expt_scale*data_max equal to 200, a click at y 300 gives
				// (300-500+100)/(-200) = 0.5. Only the upper bound of 1.0 is enforced.
				gp.pp_thresh = (e.Y - gp.dysize + gp.expt_y_offset)/
						(-gp.expt_scale * gp.data_max);
				if(gp.pp_thresh > 1.0)gp.pp_thresh = 1.0;
				gp.cursor_flag = 0;
				DrawingPanel.Invalidate();
				return;
			}
		
			if(gp.display_mode == 0)
			{
				LeftMouseClick_1D(sender, e);
			}
			else if(gp.display_mode == 3)
			{
				LeftMouseClick_FID(sender, e);
			}
			else if(gp.display_mode == 1)
			{  
				// A true result means the 2D handler has finished the click itself.
				if(LeftMouseClick_2D(sender, e))
				{
					return;
				}
			}

			// With no cursors and baseline-point mode off, a repaint is enough.
			if(gp.cursor_flag == 0 && !gp.bpt_mode)
			{
				DrawingPanel.Invalidate();
				return;
			}

			// Cursor lines are drawn into the cached bitmap rather than onto the panel, so
			// MouseMove's restore keeps them on screen. In 2D each cursor is a full crosshair.
			Graphics grBm = Graphics.FromImage(bitmap); // bitmap graphics context
			Pen p = new Pen(Color.Red);


		if(gp.display_mode == 0 || gp.display_mode == 3)
		{
			if(gp.cursor_flag == 1)
			{
				grBm.DrawLine(p, cursor1_x, 0, cursor1_x, DrawingPanel.Height);
			}
			else if(gp.cursor_flag == 2)
			{
				grBm.DrawLine(p, cursor1_x, 0, cursor1_x, DrawingPanel.Height);
				grBm.DrawLine(p, cursor2_x, 0, cursor2_x, DrawingPanel.Height);
			}
		}
		else
		{
			if(gp.cursor_flag == 1){
				grBm.DrawLine(p, cursor1_x, gp.top_2D,
				cursor1_x, DrawingPanel.Height - gp.bottom_2D);
				grBm.DrawLine(p, gp.left_2D, cursor1_y,
				gp.xsize_2D + gp.left_2D, cursor1_y);
			}
			else if(gp.cursor_flag == 2){
				grBm.DrawLine(p, cursor1_x, gp.top_2D,
				cursor1_x, DrawingPanel.Height - gp.bottom_2D);
				grBm.DrawLine(p, gp.left_2D, cursor1_y,
				gp.xsize_2D + gp.left_2D, cursor1_y);
				grBm.DrawLine(p, cursor2_x, gp.top_2D,
				cursor2_x, DrawingPanel.Height - gp.bottom_2D);
				grBm.DrawLine(p, gp.left_2D, cursor2_y,
				gp.xsize_2D + gp.left_2D, cursor2_y);
			}
		}

		p.Dispose();
		grBm.Dispose();
		
		// Phase mode needs a repaint to show the lines just drawn.
		if(gp.phase_mode)DrawingPanel.Invalidate();

	} // LeftMouseClick

		//..................

		private void LeftMouseClick_1D(object sender, MouseEventArgs e)
		{
			
			int i, j, k, nn;
			double sum;


			if(gp.cursor_flag == 0) 
			{
				if(gp.bpt_mode)
				{
				   // The arrays hold at most 199 baseline points; n_bl_pts is the next free slot
				   // and grows only after a point is stored.
				   if(gp.n_bl_pts >= 199)
				   {
					MessageBox.Show("Too many baseline points");
					return;
				   }


				   gp.new_freq1 = gp.freq1 - e.X*gp.hzperpix;

				   // Stores the fractional data-point index of the click, computed the same way as
				   // in MouseMove_1D.
				   gp.baseline_x[gp.n_bl_pts] = (q.offset - gp.new_freq1)/q.hzperpt;
				   gp.baseline_sig[gp.n_bl_pts] = 1.0;			

				   // The baseline height is the mean over a window of ±half_points around the
				   // click, where half_points is SI/1024 with a minimum of 8. For SI 32768 that is
				   // 32, so up to 65 points are averaged. The window is clipped at the spectrum
				   // ends, and nn counts the points actually summed.
				   int half_points = q.SI/1024;
				   if(half_points < 8)half_points = 8;

				   try
				   {
					i = Convert.ToInt32(gp.baseline_x[gp.n_bl_pts]) - half_points;
						 if(i < 0)i = 0;

					j = Convert.ToInt32(gp.baseline_x[gp.n_bl_pts]) + half_points;
						 if(j > q.SI -1)j = q.SI - 1;
			   	 }
			   catch(Exception e2){util.show_and_log("MouseUp: point conversion", e2.Message);return;}

			   	nn = 0;
			   	sum = 0.0;
			   	for(k = i; k <= j; k ++)
			   	   {
				     sum += gp.data_array[k];
				     nn ++;
					}
			   	gp.baseline_y[gp.n_bl_pts] = sum / nn;

			   // mark the baseline point above the axis
			   grBm.DrawLine(Pens.AliceBlue, e.X, gp.dysize - gp.axis_offset, 
					e.X, gp.dysize - gp.axis_offset - 20);
			   gp.n_bl_pts ++;

			   StatusStripLabel2.Text = String.Format("{0} baseline points defined", gp.n_bl_pts);
			   // Puts the updated bitmap on screen immediately so the new marker appears.
			   gr.DrawImageUnscaled(bitmap, 0, 0, DrawingPanel.Width, DrawingPanel.Height);
			   gp.cursor_flag = 0;
			  }  // if(gp.bpt_mode)
			  else if(gp.integ_mode)
			  {
				cursor1_x = e.X;
				gp.new_freq1 = gp.freq1 - e.X*gp.hzperpix;

				// An integral contains the click when start > frequency > end, since start is the
				// higher frequency. If no integral matches, i ends at n_integrals.
				for(i=0; i<gp.n_integrals; i++)
				{
				   if(gp.new_freq1 < gp.integrals[i].start && gp.new_freq1 > gp.integrals[i].end)
					break;
				}
				// Clicking the already selected integral deselects it.
				if(i == gp.current_integral)
				{
				   gp.current_integral = -1;
				   gp.cursor_flag = 0;
				   return;
				}

				if(i < gp.n_integrals)
				{
					// Selecting an integral loads its bias and slope and zeroes the dialog
					// trackbars, so later trackbar changes start from the stored values.
					gp.current_integral = i;
					gp.current_bias = gp.integrals[i].bias;
					gp.current_slope = gp.integrals[i].slope;
					gp.cursor_flag = 0;

					if(integ_dialog != null)
					{
						integ_dialog.BiasTrackBar.Value = 0;
						integ_dialog.SlopeTrackBar.Value = 0;
					}
				}
				else gp.cursor_flag = 1;
			} // if(gp.integ_mode)
			else
			{
				cursor1_x = e.X;
				gp.new_freq1 = gp.freq1 - e.X*gp.hzperpix;
				gp.cursor_flag = 1;
			}
			return;
		} // if(gp.cursor_flag == 0)

		else if(gp.cursor_flag == 1) 
		{
			if(gp.integ_mode)
			{
				gp.new_freq2 = gp.freq1 - e.X*gp.hzperpix;
				// The edges are swapped so that start is the higher frequency, as the containment
				// test at selection time expects.
				if(gp.new_freq1 < gp.new_freq2)
				{
					double d = gp.new_freq1;
					gp.new_freq1 = gp.new_freq2;
					gp.new_freq2 = d;
				}
				// The new integral is appended at index n_integrals.
				gp.integrals[gp.n_integrals] = new integ_info();
				gp.integrals[gp.n_integrals].start = gp.new_freq1;
				gp.integrals[gp.n_integrals].end = gp.new_freq2;
				gp.n_integrals ++;

				gp.cursor_flag = 0;
				DrawingPanel.Invalidate();
				return;
			}

			// Outside integral mode, the second click fixes cursor 2 for the fixed delta readout.
			cursor2_x = e.X;
			gp.new_freq2 = gp.freq1 - e.X*gp.hzperpix;
			gp.cursor_flag = 2;
			return;
		} // if(gp.cursor_flag == 1)

		else if(gp.cursor_flag == 2) // reset
		{
			// A third click clears both cursors.
			gp.cursor_flag = 0;
			return;
		}
	} // LeftMouseClick_1D
	//.............

	private void LeftMouseClick_FID(object sender, MouseEventArgs e)
	{
		// Uses the same three-click cursor cycle as the 1D spectrum, but on the linear time axis
		// used by MouseMove_1D.
		double time_per_pt = (gp.t2 - gp.t1) / (gp.dxsize - 1);

		if(gp.cursor_flag == 0) 
		{
			cursor1_x = e.X;
			gp.new_t1 = gp.t1 + e.X*time_per_pt;
			gp.cursor_flag = 1;
			return;
		}

		else if(gp.cursor_flag == 1) 
		{
			cursor2_x = e.X;
			gp.new_t2 = gp.t1 + e.X*time_per_pt;
			gp.cursor_flag = 2;
			return;
		}

		else if(gp.cursor_flag == 2) // reset
		{
			gp.cursor_flag = 0;
			return;
		}
	} // LeftMouseClick_FID
		
	} // public partial class SW_main : System.Windows.Forms.Form
}  // namespace SpinWorks
