/*
 * Handles resizing, moving and scrollbar events for the main window, keeping the drawing panel,
 * its off-screen bitmap and the graphics objects matched to the form size. SW_main_Resize lays out
 * the panel, scrollbar and status strip, rebuilds bitmap, grBm and gr, and copies the panel size
 * into gp.dxsize and gp.dysize, which every drawing call here uses as the plot extent. While the
 * scrollbar is dragged, the 1D spectrum or time-domain trace is redrawn straight onto the panel
 * through gr and the scrolled flag is set. When the mouse then leaves the scrollbar, the same view
 * is drawn into the bitmap through grBm and the panel is invalidated. In 2D mode, moving or
 * finishing a resize sets gp.new_2D_view, and refresh_bitmap clears it and redraws the 2D view
 * into the bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SpinWorks
{
	/// <summary>
	/// Summary description for SW_main.
	/// </summary>
	public partial class SW_main : System.Windows.Forms.Form
	{
#region WindowsForms

		/// <summary>
		/// bitmap, grBm and gr are rebuilt on each call because their size is fixed when they are
		/// created; the previous objects are disposed first.
		/// </summary>
		private void SW_main_Resize()
		{
			DrawingPanel.Height = this.Height - 140;
			DrawingPanel.Width = this.Width - 135;
			DrawingPanel.Location = new System.Drawing.Point(10, 59);
			// Covers a form exactly 140 pixels tall, since a Bitmap cannot be built with zero
			// height.
			if (DrawingPanel.Height == 0)
				DrawingPanel.Height = 100;
			ScrollBar.Width = DrawingPanel.Width;
			ScrollBar.Location = new System.Drawing.Point(10, this.Height - 80);
			StatusStrip.Width = this.Width;
			if (bitmap != null)
				bitmap.Dispose();
			bitmap = new System.Drawing.Bitmap(DrawingPanel.Width, DrawingPanel.Height);
			if (grBm != null)
				grBm.Dispose();
			grBm = Graphics.FromImage(bitmap);
			if (gr != null)
				gr.Dispose();
			// gr draws onto the panel itself, so it is recreated after the panel changes size.
			gr = DrawingPanel.CreateGraphics();
			gr.SmoothingMode = SmoothingMode.HighSpeed;
			grBm.SmoothingMode = SmoothingMode.HighSpeed;
			gp.dxsize = DrawingPanel.Width;
			gp.dysize = DrawingPanel.Height;
			StatusStrip.Size =new System.Drawing.Size (DrawingPanel.Width + 10, 22);
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Only the 2D view (display_mode 1) is flagged stale and repainted; other modes are left
		/// as they are.
		/// </summary>
		private void SW_main_ResizeEnd(object sender, System.EventArgs e)
		{
			if (gp.display_mode == 1)
			{
				gp.new_2D_view = true;
				DrawingPanel.Invalidate();
			}
		}

		private void SW_main_Move(object sender, System.EventArgs e)
		{
			if (gp.display_mode == 1)
			{
				gp.new_2D_view = true;
				DrawingPanel.Invalidate();
			}
		}

		private void ScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Tells ScrollBar_MouseLeave that the bitmap still needs a redraw for the new
			// position.
			scrolled = true;
			if (gp.display_mode == 1)
				return;		// 2D plot so mouse and drag events handle scrolling
			else if (gp.display_mode == 0)
			{		// 1D spectrum, so just shift the frequency axis
				// Half the displayed range (freq1 is the upper limit) stays fixed, so scrolling
				// pans without zooming.
				double fwidth = (gp.freq1 - gp.freq2) / 2;
				// The scrollbar value counts thousandths of the spectral width. For example,
				// offset 10, SF*SW 8 and Value 500 give a centre of 6, so a range of 4 becomes
				// freq1 8 and freq2 4.
				double shift = (double)(q.offset - q.SF * q.SW * ScrollBar.Value / 1000);
				gp.freq1 = shift + fwidth;
				gp.freq2 = shift - fwidth;
				SolidBrush brBk = new SolidBrush(gp.back_colour);
				// Draws straight to the panel for quick feedback during the drag; the bitmap is
				// only updated in ScrollBar_MouseLeave.
				gr.FillRectangle(brBk, 0, 0, gp.dxsize, gp.dysize);
				graph_util.draw_spect(gr, gp.freq1, gp.freq2, gp.expt_scale, 0, gp.expt_y_offset, gp.dxsize, gp.dysize,
					gp.data_array, 2, gp.spect_colour, gp, q);
				if (gp.calc_array != null && gp.show_simulated)
					graph_util.draw_spect(gr, gp.freq1, gp.freq2, gp.calc_scale, 0, gp.calc_y_offset, gp.dxsize, gp.dysize,
						gp.calc_array, 2, gp.sim_colour, gp, q);
				graph_util.draw_stack(gr, gp);
				graph_util.draw_axis(gr, gp.freq1, gp.freq2, 0, gp.axis_offset, gp.dxsize, gp, q, q_f1);
				if (!gp.integ_mode && !gp.phase_mode && gp.show_simulated && (gp.calc_array != null))
					graph_util.set_cursor(gp.trans_index, gr, gp, sp, q);
				brBk.Dispose();
			}			

			else if (gp.display_mode == 3)	
			{ 		// time domain display - shift the central time
				double width = (gp.t2 - gp.t1) / 2;
				// Value 1000 puts the centre at dwell*TD/2, Value 500 at half of that, and the
				// half-width is kept unchanged.
				double shift = (double)(q.dwell * q.TD / 2.0 * (ScrollBar.Value / 1000.0));
				gp.t1 = (shift - width);
				gp.t2 = (shift + width);
				SolidBrush brBk = new SolidBrush(gp.back_colour);
				gr.FillRectangle(brBk, 0, 0, gp.dxsize, gp.dysize);
				double[] re = new double[q.TD / 2];
				double[] im = new double[q.TD / 2];
				try
				{
					// The data is interleaved, with the real part at even indices and the
					// imaginary part at odd ones. If data_mode is not 0 or fid is null, row
					// gp.block_2D of gp.ser is read instead.
					if (q.data_mode == 0 && gp.fid != null)
					{
						for (int i = 0; i < (q.TD / 2); i++)
						{
							re[i] = gp.fid[i * 2];
							im[i] = gp.fid[i * 2 + 1];
						}
					}
					else
					{
						for (int i = 0; i < (q.TD / 2); i++)
						{
							re[i] = gp.ser[gp.block_2D, i * 2];
							im[i] = gp.ser[gp.block_2D, (i * 2) + 1];
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure while copying, such as a source shorter than TD, is reported and
					// the redraw is abandoned.
					util.show_and_log(string.Format("ScrollBar_Scroll(): {0}", ex.Message));
					return;
				}
				graph_util.draw_fid(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset, gp.dxsize, gp.dysize,
						re, 2, gp.spect_colour, gp, q);		
				// The imaginary part is drawn with a vertical offset of 300 from the real trace,
				// in the simulation colour.
				graph_util.draw_fid(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset + 300 , gp.dxsize, gp.dysize,
						im, 2, gp.sim_colour, gp, q);
				graph_util.draw_fid_axis(gr, gp.t1, gp.t2, gp.axis_offset, gp.dxsize, gp, q, q_f1);	
				brBk.Dispose();
			}
			gp.cursor_flag=0;
		}

		private void ScrollBar_MouseLeave(object sender, System.EventArgs e)
		{
			// Redraws only if a scroll happened since the last leave, then clears the flag either
			// way.
			if (scrolled)
			{
				SolidBrush brBk = new SolidBrush(gp.back_colour);
				grBm.FillRectangle(brBk, 0, 0, gp.dxsize, gp.dysize);
				if (gp.display_mode == 0)
				{		// 1D spectrum
					graph_util.draw_spect(grBm, gp.freq1, gp.freq2, gp.expt_scale, 0, gp.expt_y_offset, gp.dxsize, gp.dysize,
						gp.data_array, 2, gp.spect_colour, gp, q); 
					if (gp.calc_array != null && gp.show_simulated)
						graph_util.draw_spect(grBm, gp.freq1, gp.freq2, gp.calc_scale, 0, gp.calc_y_offset, gp.dxsize, gp.dysize,
							gp.calc_array, 2, gp.sim_colour, gp, q);
					graph_util.draw_stack(grBm, gp);
					graph_util.draw_axis(grBm, gp.freq1, gp.freq2, 0, gp.axis_offset, gp.dxsize, gp, q, q_f1);	
					brBk.Dispose();
				}
				else if (gp.display_mode == 3)
				{		// time domain display
					double[] re = new double[q.TD / 2];
					double[] im = new double[q.TD / 2];
					try
					{
						if (q.data_mode == 0 && gp.fid != null)
						{
							for (int i = 0; i < (q.TD / 2); i++)
							{
								re[i] = gp.fid[i * 2];
								im[i] = gp.fid[i * 2 + 1];
							}
						}
						else
						{
							for (int i = 0; i < (q.TD / 2); i++)
							{
								re[i] = gp.ser[gp.block_2D, i * 2];
								im[i] = gp.ser[gp.block_2D, (i * 2) + 1];
							}
						}
					}
					catch (Exception ex)
					{
						util.show_and_log("ScrollBar_Scroll(): ", ex.Message);
						return;
					}
					graph_util.draw_fid(grBm, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset, gp.dxsize, gp.dysize,
						re, 2, gp.spect_colour, gp, q);		
					graph_util.draw_fid(grBm, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset + 300 , gp.dxsize, gp.dysize,
						im, 2, gp.sim_colour, gp, q);
					graph_util.draw_fid_axis(grBm, gp.t1, gp.t2, gp.axis_offset, gp.dxsize, gp, q, q_f1);	
					brBk.Dispose();
				}
				gp.cursor_flag=0;
				DrawingPanel.Invalidate();
			}
			scrolled = false;
		}

		/// <summary>
		/// Does nothing in 1D or time-domain modes. When 3D data is shown with mode_3D 1 it draws
		/// from q_f2, and otherwise from q_f1.
		/// </summary>
		private void refresh_bitmap()
		{
			if (gp.display_mode == 0 || gp.display_mode == 3)
				return;		// 1D display
			
			gp.new_2D_view = false;
			if (q.data_mode == 2 && gp.mode_3D == 1)
				graph_util_2D.draw_2D_view(grBm, gp, q, q_f2, false);	// arbitrary 2D slice
			else
				graph_util_2D.draw_2D_view(grBm, gp, q, q_f1, false);	// arbitrary 2D slice
		}
#endregion
		private void SW_main_Load(object sender, System.EventArgs e)
		{
		}

		private void MenuEdit_DropDownOpened(object sender, System.EventArgs e)
		{
			MenuEditPasteStructure.Visible = false;
			MenuEditBinningParameters.Visible = true;
			MenuEditCopyMFtoClipboard.Visible = false;
		}
	}
}
