/*
 * Draws the 1D spectrum and time-domain (FID) views with GDI+, and builds the simulated spectrum
 * they show. draw_1D_view and draw_FID_view clear the canvas and call the helpers in a fixed
 * order, so later layers paint over earlier ones: traces, stacked traces, integrals, axis, labels,
 * cursors and overlays. Frequency helpers put point k at offset - k*hzperpt Hz and put a frequency
 * at pixel (f1 - freq)/diff_div; time helpers put point k at k*dwell seconds. Each trace drawer
 * builds a thinned polyline in MAX_DISP_BUFF-sized buffers before drawing. genspec writes
 * gp.calc_array, which draw_1D_view later draws; set_cursor keeps its last marker in the static
 * fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
	/// <summary>
	/// graph_util class holds routines used for 1D graph display
	/// </summary>
	
	class graph_util
	{
		/// <summary>
		/// Length of the x/y vertex buffers in every trace drawer; once a trace has stored this
		/// many vertices, later points are dropped, so no polyline has more than 200000 vertices.
		/// </summary>
		public const int MAX_DISP_BUFF = 200000;
		/// <summary>
		/// Natural log of 2, used by the Gaussian branch of genspec; with the halved linewidth
		/// there, exp(-ln2 * frq^2 * wsq) falls to 0.5 at frq = linewidth/2 when rel_width is 1, so
		/// linewidth is the full width at half height.
		/// </summary>
		public const double M_LN2 = 0.693147181;

		/// <summary>
		/// Pixel position of the last in-window transition marker drawn by set_cursor; kept between
		/// calls.
		/// </summary>
		static int old_x = -10;
		static int old_y = 0;
		/// <summary>
		/// Set by set_cursor when the chosen transition lies outside the spectral window; while
		/// true, the transition info line is not drawn.
		/// </summary>
		static bool out_of_sw = false;
		/// <summary>
		/// Imaginary and real parts read by the array version of draw_spect in phase mode, indexed
		/// by the same point index k as the spectrum; they must be filled, with at least end_k + 1
		/// entries, before a phase-mode redraw, because this class only reads them.
		/// </summary>
		public static double[] tempi;
		public static double[] tempr;

		public static void draw_1D_view(
			Graphics gr, global_par gp, sim_par sp, data_par q, data_par q_ind)
		{

			Pen LinePen = new Pen(Color.Blue);
			Pen CursorPen = new Pen(Color.Red);
			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			util.check_order(gp);

			// Hz per pixel column, stored in gp because draw_peaks, showmatch and set_cursor use
			// it to place markers, so it must be set before they run; e.g. freq1 4000, freq2 0,
			// dxsize 801 gives 5 Hz per pixel.
			gp.hzperpix = (gp.freq1 - gp.freq2) / (gp.dxsize - 1);

			SolidBrush back_brush = new SolidBrush(gp.back_colour);
			SolidBrush axis_brush = new SolidBrush(gp.axis_colour);

			// Clears the whole panel so nothing from the previous frame remains under the new
			// layers.
			gr.FillRectangle(back_brush, 0, 0, gp.dxsize, gp.dysize);

			if (gp.show_zero_line)
			{
				// The zero line sits at dysize - expt_y_offset, the same y at which draw_spect
				// puts a zero data value.
				gr.DrawLine(LinePen, 0, gp.dysize - gp.expt_y_offset,
					gp.dxsize, gp.dysize - gp.expt_y_offset);
			}

			if ((gp.data_array != null) && gp.show_spectrum)
			{
				// thresh 2 means that, within one pixel column, a point is kept only when it moves
				// more than 2 pixels vertically from the last stored vertex.
				draw_spect(gr, gp.freq1, gp.freq2, gp.expt_scale,
					0, gp.expt_y_offset, gp.dxsize, gp.dysize,
					gp.data_array, 2, gp.spect_colour, gp, q);
			}

			double tmp_scale;

			if ((gp.calc_array != null) && gp.show_simulated && !gp.phase_mode)
			{
				// In calc_mode 2 the simulated trace uses the experimental vertical scale so both
				// traces share one scale; in every other mode it uses calc_scale.
				if (sp.calc_mode == 2)
				{
					tmp_scale = gp.expt_scale;
				}
				else
				{
					tmp_scale = gp.calc_scale;
				}

				draw_spect(gr, gp.freq1, gp.freq2, tmp_scale,
					0, gp.calc_y_offset, gp.dxsize, gp.dysize,
					gp.calc_array, 2, gp.sim_colour, gp, q);
			}

			// Stacked traces go after the main traces and before integrals and the axis, so those
			// stay visible on top.
			draw_stack(gr, gp);

			if (gp.data_array != null)
			{
				// Integrals need experimental data and at least one defined region; they are shown
				// in integral mode or when show_integrals is set.
				if (gp.integ_mode || gp.show_integrals)
				{
					if (gp.n_integrals > 0)
					{
						draw_integ(gr, gp.freq1, gp.freq2, gp.integ_scale,
							120, gp, q);
					}
				}
			}

			// The axis is drawn after all traces so its line and labels are not hidden by them.
			draw_axis(gr, gp.freq1, gp.freq2, 0, gp.axis_offset,
				gp.dxsize, gp, q, q_ind);

			draw_scale_button_labels_1D(gr, gp);

			// cursor_flag 1 draws one red cursor, 2 draws two; any other value draws none. Cursor
			// x positions come from SW_main.
			if (gp.cursor_flag == 1)
			{ // draw single
				gr.DrawLine(CursorPen, SW_main.cursor1_x, 0,
					SW_main.cursor1_x, gp.dysize);
			}
			else if (gp.cursor_flag == 2)
			{ //draw pairs 
				gr.DrawLine(CursorPen, SW_main.cursor1_x, 0,
					SW_main.cursor1_x, gp.dysize);

				gr.DrawLine(CursorPen, SW_main.cursor2_x, 0,
					SW_main.cursor2_x, gp.dysize);
			}

			int tmp_y;

			if (gp.adjust_mi)
			{
				// Peak-pick threshold line at pp_thresh times data_max on the experimental scale;
				// e.g. expt_scale 0.001, data_max 100000, pp_thresh 0.1 puts it 10 pixels above
				// the data baseline.
				tmp_y = gp.dysize - (int)(gp.expt_scale * gp.data_max * gp.pp_thresh)
					- gp.expt_y_offset;

				// The line is skipped when it would fall within 10 pixels of the top edge or above
				// it.
				if (tmp_y > 10)
				{
					if (gp.data_array != null)
					{
						gr.DrawLine(Pens.Magenta, 0, tmp_y, gp.dxsize, tmp_y);
					}
				}
			}

			// For data_mode 1 in 1D display mode, prints the block number counted from 1 and the
			// ppm of that block, found by stepping block_2D points of q_ind.hzperpt down from
			// q_ind.offset and dividing by q_ind.SF.
			if ((q.data_mode == 1) && (gp.display_mode == 0) && (gp.data_array != null))
			{
                gr.DrawString(
                    string.Format("Block # {0}   {1:F3} ppm",
                       (gp.block_2D + 1),
                       ((q_ind.offset - gp.block_2D * q_ind.hzperpt)) / q_ind.SF),
                    MyFont, axis_brush, 3, 50);
			}

			// The simulated-transition cursor is hidden in integral and phase modes.
			if (!gp.integ_mode && !gp.phase_mode)
			{
				if (gp.show_simulated && (gp.calc_array != null))
				{
					set_cursor(gp.trans_index, gr, gp, sp, q);
				}
			}

			// The match overlay links assigned transitions to data peaks, then labels the picked
			// peaks.
			if (gp.match_on)
			{
				showmatch(gr, gp, sp, q);

				draw_peaks(gr, gp, q);
			}

			gr.DrawString(gp.plot_title, MyFont, axis_brush, 3, 10);
            // The printed vertical scale is expt_scale multiplied by 10000, in four significant
            // digits.
            gr.DrawString(
                string.Format(SW_main.num_format,
                    "vertical scale = {0:G4}", gp.expt_scale * 10000),
                MyFont, axis_brush, 3, gp.dysize - gp.axis_offset - 20);

			LinePen.Dispose();
			CursorPen.Dispose();
			MyFont.Dispose();
			back_brush.Dispose();
			axis_brush.Dispose();
		}


		/// <summary>
		/// Draws the real and imaginary time-domain traces with the window-function curve over
		/// each, then the time axis; the imaginary trace and its window curve are drawn 300 pixels
		/// higher than the real ones.
		/// </summary>
		public static void draw_FID_view(Graphics gr, global_par gp, data_par p, data_par q, data_par q_ind)
		{

			Pen pen = new Pen(Color.Red);

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			SolidBrush back_brush = new SolidBrush(gp.back_colour);
			SolidBrush axis_brush = new SolidBrush(gp.axis_colour);
			SolidBrush spect_brush = new SolidBrush(gp.spect_colour);
			SolidBrush sim_brush = new SolidBrush(gp.sim_colour);

			gr.FillRectangle(back_brush, 0, 0, gp.dxsize, gp.dysize);

			gr.DrawLine(Pens.Navy, 0, gp.dysize - gp.expt_y_offset,
				gp.dxsize, gp.dysize - gp.expt_y_offset);

			double temp;

			// Swaps the time limits so t1 <= t2; the swap is written back into gp, so later
			// redraws see the ordered range.
			if (gp.t1 > gp.t2)
			{
				temp = gp.t1;
				gp.t1 = gp.t2;
				gp.t2 = temp;
			}

			// TD counts interleaved real and imaginary values, so there are TD/2 complex points;
			// e.g. TD 16384 gives 8192.
			double[] temp_r = new double[q.TD / 2];
			double[] temp_i = new double[q.TD / 2];

			try
			{
				// data_mode 0 reads the 1D fid; any other mode reads row block_2D of ser. Any
				// exception while copying is logged and ends the redraw after only the background
				// and zero line.
				if ((q.data_mode == 0) && (gp.fid != null))
				{
					for (int k = 0; k < q.TD / 2; k++)
					{
						// Even indices hold real parts and odd indices imaginary parts.
						temp_r[k] = gp.fid[k * 2];
						temp_i[k] = gp.fid[k * 2 + 1];
					}
				}
				else
				{
					for (int k = 0; k < q.TD / 2; k++)
					{
						temp_r[k] = gp.ser[gp.block_2D, k * 2];
						temp_i[k] = gp.ser[gp.block_2D, k * 2 + 1];
					}
				}
			}
			catch (Exception ex)
			{
				util.log_error(string.Format("draw_fid_view(): \n{0}", ex.Message));
				return;
			}

			draw_fid(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset,
				gp.dxsize, gp.dysize, temp_r, 2, gp.spect_colour, gp, q);
            gr.DrawString("real", MyFont, spect_brush,
				gp.dxsize - 50, gp.dysize - 80);

			draw_fid(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset + 300,
				gp.dxsize, gp.dysize, temp_i, 2, gp.sim_colour, gp, q);
            gr.DrawString("imag", MyFont, sim_brush,
				gp.dxsize - 50, gp.dysize - 100);

			// The window curve is drawn over both traces with the same fid_scale, so its height
			// compares directly with each trace.
			draw_window(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset,
			 gp.dxsize, gp.dysize, 1, Color.Coral, gp, p, q);
			draw_window(gr, gp.t1, gp.t2, gp.fid_scale, 0, gp.expt_y_offset + 300,
				gp.dxsize, gp.dysize, 1, Color.Coral, gp, p, q);

			draw_fid_axis(gr, gp.t1, gp.t2, gp.axis_offset, gp.dxsize, gp, q, q_ind);
			draw_scale_button_labels_1D(gr, gp);

			if (gp.cursor_flag == 1)
			{ // draw single
				gr.DrawLine(pen, SW_main.cursor1_x, 0, SW_main.cursor1_x, gp.dysize);
			}
			else if (gp.cursor_flag == 2)
			{ //draw pairs 
				gr.DrawLine(pen, SW_main.cursor1_x, 0, SW_main.cursor1_x, gp.dysize);
				gr.DrawLine(pen, SW_main.cursor2_x, 0, SW_main.cursor2_x, gp.dysize);
			}

			gr.DrawString(gp.plot_title, MyFont, axis_brush, 3, 10);
            gr.DrawString(
                string.Format(SW_main.num_format,
                    "vertical scale = {0:G4}", gp.expt_scale * 10000),
                MyFont, axis_brush, 3, gp.dysize - gp.axis_offset - 20);

			MyFont.Dispose();
			pen.Dispose();
			back_brush.Dispose();
			axis_brush.Dispose();
			spect_brush.Dispose();
			sim_brush.Dispose();
		}


		/// <summary>
		/// Draws a horizontal frequency axis with ticks that get smaller to the right: it picks a
		/// spacing from the decade of the range, starts near f1 and steps down, with long labelled
		/// ticks alternating with short ones.
		/// </summary>
		public static void draw_axis(Graphics gr,
			double f1, double f2, int x_offset, int y_offset,
			int xsize, global_par gp, data_par q, data_par q_ind)
		{

			double tic_spacing = 0.1;
			double diff;
	

			// Rejects a near-zero range; with diff at zero, the decade loop below would keep
			// multiplying by ten without ever reaching 1.
			if (Math.Abs(f1 - f2) < 0.000001)
			{
				util.log_error("draw axis(): freq range too small");
				return;
			}


			double first_tick;

			int x;

			int y;
			int x_old;
			int tic_mode;

			string label;

			Pen LinePen = new Pen(gp.axis_colour);

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			SolidBrush axis_brush = new SolidBrush(gp.axis_colour);

			// axis_unit 1 turns Hz into ppm by dividing by SF, taken from q_ind in the rotated 2D
			// view and from q otherwise; axis_unit 0 leaves Hz.
			if (gp.axis_unit == 1)
			{
				if (gp.rotate_2D && gp.display_mode == 1)
				{
					f1 = f1 / q_ind.SF;
					f2 = f2 / q_ind.SF;
				}
				else
				{
					f1 = f1 / q.SF;
					f2 = f2 / q.SF;
				}
			}

			double exponent = 0;
			// Axis units per pixel, in the unit chosen above; it converts a tick value into a
			// column.
			double diff_div = (f1 - f2)/(xsize - 1);

			diff = f1 - f2;

			// Normalises diff to a mantissa in [1, 10) and a power of ten; e.g. 4000 becomes 4.0
			// with exponent 3, and 0.35 becomes 3.5 with exponent -1.
			if (diff >= 1.0)
			{
				while (diff >= 10.0)
				{
					diff = diff / 10.0;
					exponent = exponent + 1;
				}
			}
			else
			{
				while (diff < 1.0)
				{
					diff = diff * 10.0;
					exponent = exponent - 1;
				}
			}

			if (Math.Abs(f1) < 10000.0)
			{
				if ((diff < 1.0) && (diff >= 0.5))
				{
					tic_spacing = 0.02;
				}
				else if ((diff < 2.0) && (diff >= 1.0))
				{
					tic_spacing = 0.05;
				}
				else if ((diff < 5.0) && (diff >= 2.0))
				{
					tic_spacing = 0.1;
				}
				else if ((diff < 10.0) && (diff >= 5.0))
				{
					tic_spacing = 0.2;
				}
			}
			else
			{
				if ((diff < 1.0) && (diff >= 0.5))
				{
					tic_spacing = 0.05;
				}
				else if ((diff < 2.0) && (diff >= 1.0))
				{
					tic_spacing = 0.1;
				}
				else if ((diff < 5.0) && (diff >= 2.0))
				{
					tic_spacing = 0.2;
				}
				else if ((diff < 10.0) && (diff >= 5.0))
				{
					tic_spacing = 0.5;
				}
			}

			// Picks the mantissa spacing: a coarser table (0.1, 0.2, 0.5) for |f1| >= 10000 or
			// panels narrower than 600 pixels, a finer one otherwise; e.g. a 4000 Hz range on an
			// 800-pixel panel gives mantissa 4.0, spacing 0.1, times 1000 = 100 Hz.
			if ((Math.Abs(f1) >= 10000.0) || (xsize < 600))
			{
				if ((diff < 1.0) && (diff >= 0.5))
				{
					tic_spacing = 0.05;
				}
				else if ((diff < 2.0) && (diff >= 1.0))
				{
					tic_spacing = 0.1;
				}
				else if ((diff < 5.0) && (diff >= 2.0))
				{
					tic_spacing = 0.2;
				}
				else if ((diff < 10.0) && (diff >= 5.0))
				{
					tic_spacing = 0.5;
				}
			}
			else
			{
				if ((diff < 1.0) && (diff >= 0.5))
				{
					tic_spacing = 0.02;
				}
				else if ((diff < 2.0) && (diff >= 1.0))
				{
					tic_spacing = 0.05;
				}
				else if ((diff < 5.0) && (diff >= 2.0))
				{
					tic_spacing = 0.1;
				}
				else if ((diff < 10.0) && (diff >= 5.0))
				{
					tic_spacing = 0.2;
				}
			}

			double exp = Math.Pow(10.0, exponent);

			double temp = tic_spacing;

			tic_spacing = tic_spacing * exp;

			try
			{
				// Rounds (f1 - spacing)/spacing to an integer multiple, e.g. f1 4020 with spacing
				// 100 gives 39.2, rounded to 39, so the first tick is 3900; Convert.ToInt32 throws
				// on overflow or NaN, which aborts the axis.
				first_tick = tic_spacing * Convert.ToInt32((f1 - tic_spacing) / tic_spacing);
			}
			catch (Exception ex)
			{
				util.show_and_log(string.Format("axis first_tick conversion {0}", ex.Message));
				return;
			}

			// The first tick in mantissa units, used only to decide whether the first tick is long
			// or short.
			double xx = first_tick / exp;

            // In the 2D display the axis starts left_2D pixels in, past the area to the left of
            // the 2D plot.
            if (gp.display_mode == 0)
            {
                x = x_offset;
            }
            else
            {
                x = gp.left_2D + x_offset;
            }

            int axis_ypos = gp.dysize - y_offset;

            if (gp.display_mode == 0)
			{
				if (gp.axis_unit == 0)
				{
					gr.DrawString("Hz", MyFont, axis_brush, 3.0f, axis_ypos + 10.0f);
				}
				else if (gp.axis_unit == 1)
				{
					gr.DrawString("PPM", MyFont, axis_brush, 3.0f, axis_ypos + 10.0f);
				}
			}
			else
			{
				// The 2D axis title depends on rotation, on whether data_mode 2 is shown with
				// mode_3D 0 or 1, and on the unit; any other axis_unit leaves it empty.
				string temp2 = "";
				if (gp.rotate_2D)
				{
					if ((q.data_mode == 2) && (gp.mode_3D == 1))
					{
						if (gp.axis_unit == 0)
						{
							temp2 = "Hz Y (F2)";
						}
						else if (gp.axis_unit == 1)
						{
							temp2 = "PPM Y (F2)";
						}
					}
					else if ((q.data_mode == 2) && (gp.mode_3D == 0))
					{
						if (gp.axis_unit == 0)
						{
							temp2 = "Hz Z (F1)";
						}
						else if (gp.axis_unit == 1)
						{
							temp2 = "PPM Z (F1)";
						}
					}
					else
					{
						if (gp.axis_unit == 0)
						{
							temp2 = "Hz (F1)";
						}
						else if (gp.axis_unit == 1)
						{
							temp2 = "PPM (F1)";
						}
					}
				}
				else
				{
					if (q.data_mode == 2)
					{
						if (gp.axis_unit == 0)
						{
							temp2 = "Hz X (F3)";
						}
						else if (gp.axis_unit == 1)
						{
							temp2 = "PPM X (F3)";
						}
					}
					else
					{
						if (gp.axis_unit == 0)
						{
							temp2 = "Hz (F2)";
						}
						else if (gp.axis_unit == 1)
						{
							temp2 = "PPM (F2)";
						}
					}
				}
				gr.DrawString(temp2, MyFont, axis_brush, (float)(gp.left_2D + x_offset), axis_ypos + 10.0f);
			}
			
			double tick_value;		
			tick_value = first_tick;

			try
			{
				// tic_mode 0 makes the next tick long and possibly labelled; the mode alternates
				// afterwards, so this test only sets the phase. It starts with a short tick when
				// xx exceeds the nearest integer multiple of 2*temp (4*temp for spacings below
				// 0.001 or above 10000) by more than 0.001.
				if ((tic_spacing < 0.001) || (tic_spacing > 10000.0))
				{
					if ((xx / (temp * 4) - Convert.ToInt32(xx / (temp * 4))) > 0.001)
					{
						tic_mode = 1;
					}
					else
					{
						tic_mode = 0;
					}
				}
				else
				{
					if (((xx / (temp * 2)) - Convert.ToInt32(xx / (temp * 2))) > 0.001)
					{
						tic_mode = 1;
					}
					else
					{
						tic_mode = 0;
					}
				}
			}
			catch (Exception ex)
			{
				util.show_and_log(string.Format("axis bad tic_space conversion {0}", ex.Message));
				return;
			}

            int maxXpos;

            // Right limit of the axis: the panel width in 1D, or the width past the 2D left
            // margin.
            if (gp.display_mode == 0)
            {
                maxXpos = xsize;
            }
            else
            {
                maxXpos = xsize + gp.left_2D + x_offset;
            }

			StringFormat format1 = new StringFormat();
			format1.Alignment = StringAlignment.Center;

			// Each pass moves x to the column of tick_value, draws the axis segment from the
			// previous column, then a tick; tick_value falls because columns grow toward lower
			// values.
			while (x < maxXpos)
			{
				x_old = x;

				try
				{
                    if (gp.display_mode == 0)
					{
						x = Convert.ToInt32((f1 - tick_value) / diff_div);
					}
					else
					{
						x = Convert.ToInt32((f1 - tick_value) / diff_div) + gp.left_2D + x_offset;
					}
				}
				catch (Exception ex)
				{
					util.show_and_log("draw_axis(), bad x " + ex.Message);
					return;
				}

                // Clamps the last column to the right limit, so the final segment ends at the edge
                // and the loop stops.
                if (x >= maxXpos)
				{
                    x = maxXpos;
				}

				gr.DrawLine(LinePen, x_old, axis_ypos, x, axis_ypos);

				if (tic_mode == 0)
				{
					gr.DrawLine(LinePen, x, axis_ypos, x, axis_ypos + 10);

					int XMAX;
					int tmpMin;

                    if (gp.display_mode == 0)
					{
                        XMAX = maxXpos - 20;
						tmpMin = 70;
					}
					else
					{
                        XMAX = maxXpos;
						tmpMin = gp.left_2D + 70 + x_offset;
					}

                    // Labels are left out within 70 pixels of the left end, where the unit title
                    // sits, and, in 1D, within 20 pixels of the right edge.
                    if ((x > tmpMin) && (x < XMAX))
					{
						// The number of decimals follows the spacing; e.g. a spacing of 0.05 ppm
						// gives two decimals, and spacings of 1 or more give whole numbers.
						if (tic_spacing < 0.001)
						{
							label =  
								string.Format(SW_main.num_format, "{0:F4}", tick_value);
						}
						else if (tic_spacing < 0.01)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F3}", tick_value);
						}
						else if (tic_spacing < 0.1)
						{
							label =
                                string.Format(SW_main.num_format, "{0:F2}", tick_value);
						}
						else if (tic_spacing < 1.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F1}", tick_value);
						}
						else if (tic_spacing < 10.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}
						else if (tic_spacing < 100.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}
						else if (tic_spacing < 1000.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}
						else if (tic_spacing < 10000.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}
						else if (tic_spacing < 100000.0)
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}
						else
						{
							label =  
                                string.Format(SW_main.num_format, "{0:F0}", tick_value);
						}

						label = label.Trim();
						gr.DrawString(label, MyFont, axis_brush, x, axis_ypos + 10, format1);
					}

					tic_mode = 1;
				}
				else
				{
					gr.DrawLine(LinePen, x, axis_ypos, x, axis_ypos + 5);
					tic_mode = 0;
				}

				tick_value -= tic_spacing;
			}

			// Closes the axis line from the last tick to the right limit.
			gr.DrawLine(LinePen, x, axis_ypos, maxXpos, axis_ypos);

			// In phase mode, an orange 3-pixel line marks the pivot; point index pivot becomes
			// q.offset - pivot*q.hzperpt Hz, divided by SF for ppm, then goes through the same
			// column mapping as the ticks.
			if (gp.phase_mode)
			{
				Pen PivotPen = new Pen(Color.Orange);

				try
				{
					if (gp.axis_unit == 0)
					{
						x = Convert.ToInt32((f1 - (q.offset - gp.pivot * q.hzperpt)) / diff_div);
					}
					else if (gp.axis_unit == 1)
					{
						x = Convert.ToInt32((f1 - ((q.offset - gp.pivot * q.hzperpt) / q.SF)) / diff_div);
					}
				}
				catch (Exception ex)
				{
					util.show_and_log("draw_axis(), bad pivot x " + ex.Message);
					return;
				}

                if (gp.display_mode == 1)
				{
					x = x + gp.left_2D + x_offset;
				}

				PivotPen.Width = 3;
				gr.DrawLine(PivotPen, x, axis_ypos + gp.axis_offset, x, gp.dysize - gp.axis_offset);
				PivotPen.Dispose();
			}

			LinePen.Dispose();
			MyFont.Dispose();
		}

		/// <summary>
		/// Draws the time axis in seconds, with ticks rising from near t1 to the right; it uses the
		/// same decade normalisation and alternating long/short ticks as draw_axis, but has a
		/// single spacing table.
		/// </summary>
		public static void draw_fid_axis(Graphics gr,
			double t1, double t2, int axis_offset,
			int xsize, global_par gp, data_par q, data_par q_ind)
		{

			double tic_spacing = 0.1;

			double t_max;
			double dt;

			double time_scale; // time scale in millisec
			double first_tick;

			int x;

			int y;
			int x_old;
			int tic_mode;

			string label="";

			// With no time-domain points the axis is not drawn.
			if (q.TD == 0) return;

			StringFormat format1 = new StringFormat();
			format1.Alignment = StringAlignment.Center;

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			SolidBrush axisBrush = new SolidBrush(gp.axis_colour);
			Pen LinePen = new Pen(gp.axis_colour);

			// t_max is in millisec.
			// time scale is in millisec.

			t_max = 0.5 / (q.SW * q.SF);
			time_scale = q.TD;

			double exponent = 0;
			double diff_div;

			dt = t2 - t1;

			// Seconds per pixel column; t1 <= t2 is expected, as draw_FID_view ensures before
			// calling.
			diff_div = dt / (xsize - 1);

			// e.g. dt 0.4 s normalises to 4.0 with exponent -1, which gives spacing 0.1 times 0.1
			// = 0.01 s.
			if (dt >= 1.0)
			{
				while (dt >= 10.0)
				{
					dt = dt / 10.0;
					exponent = exponent + 1;
				}
			}
			else
			{
				while (dt < 1.0)
				{
					dt = dt * 10.0;
					exponent = exponent - 1;
				}
			}

			if ((dt < 1.0) && (dt >= 0.5))
			{
				tic_spacing = 0.02;
			}
			else if ((dt < 2.0) && (dt >= 1.0))
			{
				tic_spacing = 0.05;
			}
			else if ((dt < 5.0) && (dt >= 2.0))
			{
				tic_spacing = 0.1;
			}
			else if ((dt < 10.0) && (dt >= 5.0))
			{
				tic_spacing = 0.2;
			}

			double exp = Math.Pow(10.0, exponent);

			double temp = tic_spacing;

			tic_spacing = tic_spacing * exp;

			try
			{
				// Rounds (t1 + spacing)/spacing, so the first tick lies about one spacing above
				// t1; e.g. t1 0 with spacing 0.01 gives a first tick at 0.01 s.
				first_tick = tic_spacing * Convert.ToInt32((t1 + tic_spacing) / tic_spacing);
			}
			catch (Exception ex)
			{
				util.show_and_log("fid_axis(), bad first tick " + ex.Message);
				return;
			}

			double xx = first_tick / exp;
			// The first segment starts at the left edge, because times rise from column 0.
			x = 0;

			int axis_ypos = gp.dysize - axis_offset;
			gr.DrawString("Sec", MyFont, axisBrush, 3, axis_ypos + 10);

			double tick_value;		
			tick_value = first_tick;

			try
			{
				// Unlike draw_axis, this takes the absolute difference, so xx on either side of a
				// multiple of 2*temp, by more than 0.001, starts with a short tick.
				if (Math.Abs((xx / (temp * 2) - Convert.ToInt32(xx / (temp * 2)))) > 0.001)
				{
					tic_mode = 1;
				}
				else
				{
					tic_mode = 0;
				}
			}
			catch (Exception ex)
			{
				util.show_and_log("fid_axis() " + ex.Message);
				return;
			}

            int maxXpos = gp.dxsize;

			while (x < maxXpos)
			{
				x_old = x;

				try
				{
                    // Column of the tick, measured from t1 at the left edge.
                    x = Convert.ToInt32((tick_value - t1) / diff_div);
				}
				catch (Exception ex)
				{
					util.show_and_log("fid_axis(), bad x " + ex.Message);
					return;
				}

                if (x >= maxXpos)
				{
                    x = maxXpos;
				}

				gr.DrawLine(LinePen, x_old, axis_ypos, x, axis_ypos);

				if (tic_mode == 0)
				{
					gr.DrawLine(LinePen, x, axis_ypos, x, axis_ypos + 10);

					int XMAX;
					int tmpMin;

                    XMAX = maxXpos - 20;
					tmpMin = 70;

                    if ((x > tmpMin) && (x < XMAX))
					{
						// Decimals follow the spacing; e.g. 0.01 s is not below 0.01, so it takes
						// two decimals.
						if (tic_spacing < 0.0001)
						{
							label = 
								string.Format(SW_main.num_format, "{0:F5}", tick_value);
						}
						else if (tic_spacing < 0.001)
						{
							label = 
                                string.Format(SW_main.num_format, "{0:F4}", tick_value);
						}
						else if (tic_spacing < 0.01)
						{
							label = 
                                string.Format(SW_main.num_format, "{0:F3}", tick_value);
						}
						else if (tic_spacing < 0.1)
						{
							label = 
                                string.Format(SW_main.num_format, "{0:F2}", tick_value);
						}
						else if (tic_spacing < 1.0)
						{
							label = 
                                string.Format(SW_main.num_format, "{0:F1}", tick_value);
						}
						else if (tic_spacing < 10.0)
						{
							label = 
                                string.Format(SW_main.num_format, "{0:F4}", tick_value);
						}
						else if (tic_spacing < 100.0)
						{
							label = 
                                string.Format(SW_main.num_format, "{0}", tick_value);
						}
						else if (tic_spacing < 1000.0)
						{
							label = 
                                string.Format(SW_main.num_format, "{0}", tick_value);
						}
						else
						{
							label = 
                                string.Format(SW_main.num_format, "{0}", tick_value);
						}

						label = label.Trim();
						gr.DrawString(label, MyFont, axisBrush, x, axis_ypos + 10, format1);
					}

					tic_mode = 1;
				}
				else
				{
					gr.DrawLine(LinePen, x, axis_ypos, x, axis_ypos + 5);
					tic_mode = 0;
				}

				// Ticks step up in time, so columns move right on each pass.
				tick_value += tic_spacing;
			}

			gr.DrawLine(LinePen, x, axis_ypos, maxXpos, axis_ypos);		

			axisBrush.Dispose();
			LinePen.Dispose();

		}

		/// <summary>
		/// Draws one spectrum array as a polyline: it maps the visible point range to columns and
		/// rows, clamps rows above the axis, and stores a vertex only when the column changes or
		/// the row moves past thresh. In phase mode the loop draws tempr/tempi rotated by the
		/// current phase instead of array.
		/// </summary>
		public static void draw_spect(Graphics gr, double f1, double f2,
			double yscale, int xoffset, int yoffset,
			int xsize, int ysize,
			double[] array, int thresh,
			Color color, global_par gp, data_par q)
		{

			if (array == null) return;

			if (gr == null)
			{
				util.show_and_log("draw_spect(), null graphics?? ");
				return;
			}

			int i, j, k;
			int x, y;
			int xnew, ynew;
			int lastx = 0, lasty = 0;
			int start_k, end_k;
			double angle;

			int[] xarr = new int[MAX_DISP_BUFF];
			int[] yarr = new int[MAX_DISP_BUFF];

			Pen SpectPen = new Pen(color);

			// Hz per pixel column; the check further down also rejects a reversed range, since
			// that makes this negative.
			double diff_div = (f1 - f2) / (xsize - 1);

			// Phase mode doubles the vertical threshold, e.g. 2 becomes 4, giving fewer vertices
			// during interactive phasing.
			if (gp.phase_mode)
			{
				thresh *= 2;
			}


			try
			{

				// A frequency f sits at point (offset - f)/hzperpt, so the high-frequency left
				// edge f1 gives the smaller index; e.g. offset 5000, hzperpt 0.5, f1 4000 gives
				// 2000, and f2 0 gives 10000.
				start_k = Convert.ToInt32((q.offset - f1) / q.hzperpt);
				end_k = Convert.ToInt32((q.offset - f2) / q.hzperpt);
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_spect() " + ex.Message);
				return;
			}

			// The range is clamped to [0, SI-1]; the trace is abandoned when the array is shorter
			// than that end, and nothing is drawn when the start is past the array.
			if (start_k < 0)
			{
				start_k = 0;
			}
			if (end_k >= q.SI)
			{
				end_k = q.SI - 1;
			}
			if (end_k >= array.Length)
			{
				util.show_and_log("draw_spect(), space allocation ");
				return;
			}
			if (start_k >= array.Length)
			{
				return;
			}

			if (diff_div <= 0.0000000001)
			{
				util.show_and_log("draw_spect() Hz per Pix too small!");
				return;
			}
			j = 0;
			y = ysize - ((int)(array[start_k] * yscale) - yoffset);

			if (y > ysize - yoffset - gp.axis_offset - 2)
			{
				y = ysize - gp.axis_offset - 2;
			}
			if (y < 0)
			{
				y = 0;
			}

			// Seeding lastx with the panel's left column means a first point in that column is
			// stored only if it moves more than thresh rows from the start row.
			lastx = xoffset;
			lasty = y;

			try
			{
				for (k = start_k; k <= end_k; k++)
				{
					// Point k has frequency offset - k*hzperpt, so its column is (f1 - that
					// frequency)/diff_div; with the numbers above, k 2000 lands on column 0.
					x = Convert.ToInt32((f1 - q.offset + k * q.hzperpt) /
						diff_div) + xoffset;

					if (!gp.phase_mode)
					{
						// Screen rows grow downward, so larger values give smaller y, and a zero
						// value sits at ysize - yoffset.
						y = ysize - (int)(array[k] * yscale) - yoffset;
					}
					else if (gp.phase_mode)
					{
						// 0.0174533 converts degrees to radians; the phase is ph0 plus ph1 times
						// the fraction k/SI, e.g. ph0 10, ph1 40 at the midpoint gives 30 degrees.
						// The row uses the real part of (tempr + i*tempi) rotated by that angle.
						angle = 0.0174533 * (gp.ph0 + ((k / (double)q.SI) * gp.ph1));
						y = ysize - (int)(yscale * (tempr[k] * Math.Cos(angle) - tempi[k] * Math.Sin(angle))) - yoffset;
					}

					// Keeps the trace above the axis band, axis_offset + 2 pixels up from the
					// bottom, and inside the top edge.
					if (y > ysize - gp.axis_offset - 2)
					{
						y = ysize - gp.axis_offset - 2;
					}
					if (y < 0)
					{
						y = 0;
					}

					// Many points that share a column collapse to one vertex unless they jump more
					// than thresh rows, which keeps polylines short when zoomed out.
					if ((x != lastx) || (Math.Abs(y - lasty) > thresh))
					{
						// Once the buffer is full, remaining points are skipped silently.
						if (j < MAX_DISP_BUFF)
						{
							xarr[j] = x;
							yarr[j] = y;
							j = j + 1;
							lastx = x;
							lasty = y;
						}
					}
				}
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_spect() " + ex.Message);
				return;
			}

			Point[] points = new Point[j];
			
			for (k = 0; k < j; k++)
			{
				points[k].X = (int)xarr[k];
				points[k].Y = (int)yarr[k];
			}

			// Traces with fewer than three stored vertices are not drawn.
			if (j > 2)
			{
				gr.DrawLines(SpectPen, points);
			}
			SpectPen.Dispose();
		}
		/// <summary>
		/// Time-domain counterpart of draw_spect: point k sits at time k*dwell, t1 and t2 pick the
		/// index range, which is clamped to TD/2 complex points, and the same clamping and thinning
		/// build the polyline.
		/// </summary>
		public static void draw_fid(Graphics gr, double t1, double t2,
			double yscale, int xoffset, int yoffset,
			int xsize, int ysize,
			double[] array, int thresh,
			Color color, global_par gp, data_par q)
		{
			if (array == null)
			{
				util.log_error("   draw_fid(): FID array is null");
				return;
			}

			if (gr == null)
			{
				util.show_and_log("draw_fid(), null graphics?? ");
				return;
			}


			int i, j, k;
			int x, y;
			int xnew, ynew;
			int lastx = 0, lasty = 0;
			int start_k, end_k;

			int[] xarr = new int[MAX_DISP_BUFF];
			int[] yarr = new int[MAX_DISP_BUFF];
			Pen FidPen = new Pen(color);

			// Seconds per column; zero or negative values are rejected below, before any drawing.
			double diff_div = (t2 - t1) / (xsize - 1);

			try
			{
				// e.g. dwell 0.0001 s with t1 0 and t2 0.5 gives points 0 to 5000, before clamping
				// to TD/2 - 1.
				start_k = Convert.ToInt32(t1 / q.dwell);
				end_k = Convert.ToInt32(t2 / q.dwell);
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_fid() " + ex.Message);
				return;
			}

			if (start_k < 0)
			{
				start_k = 0;
			}
			if (end_k >= q.TD / 2)
			{
				end_k = q.TD / 2 - 1;
			}
			if ((end_k >= array.Length) ||
				(start_k >= array.Length))
			{
				util.show_and_log("draw_fid(), Space allocation error, SI > array length ");
				return;
			}
			if (diff_div <= 0.0000000001)
			{
				util.show_and_log("draw_fid() sec per Pix too small!");
				return;
			}
			j = 0;
			y = ysize - ((int)(array[start_k] * yscale) - yoffset);

			if (y > ysize - yoffset - gp.axis_offset - 2)
			{
				y = ysize - gp.axis_offset - 2;
			}
			if (y < 0)
			{
				y = 0;
			}

			lastx = xoffset;
			lasty = y;

			try
			{
				for (k = start_k; k <= end_k; k++)
				{
					x = Convert.ToInt32(((k * q.dwell) - t1) / diff_div) + xoffset;
					y = ysize - (int)(array[k] * yscale) - yoffset;

					if (y > ysize - gp.axis_offset - 2)
					{
						y = ysize - gp.axis_offset - 2;
					}
					if (y < 0)
					{
						y = 0;
					}

					if ((x != lastx) || (Math.Abs(y - lasty) > thresh))
					{
						if (j < MAX_DISP_BUFF)
						{
							xarr[j] = x;
							yarr[j] = y;
							j = j + 1;
							lastx = x;
							lasty = y;
						}
					}
				}
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_fid() " + ex.Message);
				return;
			}

			Point[] points = new Point[j];
			
			for (k = 0; k < j; k++)
			{
				points[k].X = (int)xarr[k];
				points[k].Y = (int)yarr[k];
			}

			if (j > 2)
			{
				gr.DrawLines(FidPen, points);
			}

			FidPen.Dispose();
		}

		// Function for drawing apodisation function when in FID mode
		private static void draw_window(Graphics gr,
			double t1, double t2, double yscale, 
			int xoffset, int yoffset, int xsize, int ysize,
			int thresh, Color color, global_par gp,
			data_par p, data_par q)
		{
			// Draws the window function as a curve: a flat array at raw_max goes through the wfcn
			// routine chosen by p.WDW, which receives the array and whatever it writes there is
			// drawn, with the same index range and thinning as draw_fid.
			if (gr == null)
			{
				util.show_and_log("draw_window(), null graphics?? ");
				return;
			}

			int i, j, k;
			double[] array = new double[q.TD / 2];
			// Starting from raw_max makes the curve's height match the largest raw value at the
			// same fid_scale.
			for (int l = 0; l < q.TD / 2; l++) array[l] = gp.raw_max;

			if (p.WDW == 1)
			{
				wfcn.do_em(array, q.TD / 2, 2 * p.LB, (q.SW * q.SFO1), false);
			}
			else if (p.WDW == 2)
			{
				// WDW 2 is drawn only when GB is positive and LB negative; otherwise nothing is
				// drawn.
				if (p.GB > 0.0 && p.LB < 0.0)
				{
					wfcn.do_gm(array, q.TD / 2, 2 * p.LB, p.GB, (q.SW * q.SFO1), false);
				}
				else return;
			}
			else if (p.WDW == 5)
			{
				wfcn.do_traf(array, q.TD, 2*p.LB, (q.SW * q.SFO1), false);
			}
			else if (p.WDW == 6)
			{
				wfcn.do_trafs(array, q.TD / 2, 2 * p.LB, (q.SW * q.SFO1), false);
			}
			else if (p.WDW == 3)
			{
				wfcn.do_sine(array, q.TD / 2, p.ssb);
			}
			else if (p.WDW == 4)
			{
				wfcn.do_qsine(array, q.TD / 2, p.ssb);
			}
            else if (p.WDW == 7)
            {
                wfcn.do_gaussian(array, q.TD / 2, 2 * p.LB, (q.SW * q.SFO1), false);
            }

			int[] xarr = new int[MAX_DISP_BUFF];
			int[] yarr = new int[MAX_DISP_BUFF];

			Pen WindowPen = new Pen(color);

			double diff_div = (t2 - t1) / (xsize - 1);

			int start_k, end_k;

			try
			{
				start_k = Convert.ToInt32(t1 / q.dwell);
				end_k = Convert.ToInt32(t2 / q.dwell);
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_window() " + ex.Message);
				return;
			}

			if (start_k < 0)
			{
				start_k = 0;
			}
			if (end_k >= q.TD / 2)
			{
				end_k = q.TD / 2 - 1;
			}
			if ((end_k >= array.Length) ||
				(start_k >= array.Length))
			{
				util.show_and_log("draw_window(), space allocation ");
				return;
			}

			if (diff_div <= 0.0000000001)
			{
				util.show_and_log("draw_window() sec per Pix too small!");
				return;
			}

			j = 0;

			int y = ysize - ((int)(array[start_k] * yscale) - yoffset);

			if (y > ysize - yoffset - gp.axis_offset - 2)
			{
				y = ysize - gp.axis_offset - 2;
			}
			if (y < 0)
			{
				y = 0;
			}

			int lastx = xoffset;
			int lasty = y;

			try
			{
				for (k = start_k; k <= end_k; k++)
				{
					int x = Convert.ToInt32(((k * q.dwell) - t1) / diff_div) + xoffset;
					y = ysize - (int)(array[k] * yscale) - yoffset;

					if (y > ysize - gp.axis_offset - 2)
					{
						y = ysize - gp.axis_offset - 2;
					}
					if (y < 0)
					{
						y = 0;
					}

					if ((x != lastx) || (Math.Abs(y - lasty) > thresh))
					{
						if (j < MAX_DISP_BUFF)
						{
							xarr[j] = x;
							yarr[j] = y;
							j = j + 1;
							lastx = x;
							lasty = y;
						}
					}
				}
			}
			catch (Exception ex)
			{
				util.show_and_log("draw_window() " + ex.Message);
				return;
			}

			Point[] points = new Point[j];
			
			for (k = 0; k < j; k++)
			{
				points[k].X = (int)xarr[k];
				points[k].Y = (int)yarr[k];
			}

			if (j > 2)
			{
				gr.DrawLines(WindowPen, points);
			}

			WindowPen.Dispose();
		}


		/// <summary>
		/// Draws each defined integral as a running sum over its region, with a bias and slope
		/// correction per region; it stores the raw and calibrated values in gp.integrals and
		/// labels each region with its calibrated value.
		/// </summary>
		public static void draw_integ(Graphics gr,
			double f1, double f2, double yscale, 
			int yoffset, global_par gp, data_par q)
		{

			if (gp.data_array == null) return;

			double diff_div;


			int i, j, k, l;
			int y;
			int start_k, end_k;
			double integral;
			int max_x, min_x;
			double scaling;

			string integ_string;

			Pen integ_pen = new Pen(gp.integ_colour);

			Pen red_pen = new Pen(Color.Red);

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			int[] xarr = new int[MAX_DISP_BUFF];
			int[] yarr = new int[MAX_DISP_BUFF];

			diff_div = (f1 - f2) / (gp.dxsize - 1);

			// Pixels per data point; e.g. hzperpt 0.5 with 5 Hz per pixel gives 0.1.
			scaling = q.hzperpt / diff_div;

			try
			{
				start_k = Convert.ToInt32((q.offset - f1) / q.hzperpt);
				end_k = Convert.ToInt32((q.offset - f2) / q.hzperpt);
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					string.Format("draw_integ() conversion error (1)\n {0}", ex.Message),
					"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("draw_integ() " + ex.Message);
				return;
			}

			// The unclamped start index is kept, so point k maps to column (k - max_x)*scaling
			// even when the view reaches past the spectrum's first point.
			max_x = start_k;

			if (start_k < 0)
			{
				start_k = 0;
			}
			if (end_k >= q.SI)
			{
				end_k = q.SI - 1;
			}
			if (end_k >= gp.data_array.Length)
			{
				util.show_and_log("draw_integ(), Space allocation error, SI > array length  ");
				return;

			}
			if (start_k >= gp.data_array.Length)
			{
				return;
			}

			for (l = 0; l < gp.n_integrals; l++)
			{
				// A null slot ends the list; a start at or below -1e30 marks a region that is not
				// drawn.
				if (gp.integrals[l] == null) break;

				if (gp.integrals[l].start > -1e30)
				{
					try
					{
						// Region ends become point indices clamped to [0, SI-1]; the sum runs over
						// k from i up to, but not including, j.
						i = Convert.ToInt32((q.offset - gp.integrals[l].start) / q.hzperpt);
						if (i < 0) i = 0;
						j = Convert.ToInt32((q.offset - gp.integrals[l].end) / q.hzperpt);
						if (j > q.SI - 1) j = q.SI - 1;
					}
					catch (Exception ex)
					{
						MessageBox.Show(
							string.Format("draw_integ() conversion error (2)\n {0}", ex.Message),
							"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
						util.log_error("draw_integ() " + ex.Message);
						return;
					}
					integral = 0.0;
					int pts = 0;

					for (k = i; k < j; k++)
					{
						try
						{
							min_x = Convert.ToInt32((k - max_x) * scaling);
						}
						catch (Exception ex)
						{
							util.show_and_log("draw_integ(), bad x value: " + ex.Message);
							return;
						}

						// Each point adds its data value plus bias plus slope*(k - i), a linear
						// baseline correction starting at the region start; e.g. bias -2 and slope
						// 0.01 add -1 at k = i + 100.
						integral = integral + gp.data_array[k] +
							gp.integrals[l].bias + gp.integrals[l].slope *
							((double)k - (double)i);

						y = gp.dysize - (int)(integral * yscale) - yoffset;

						// Clamps the integral curve to stay 2 pixels inside the top and bottom
						// edges.
						if (y > gp.dysize - 2)
						{
							y = gp.dysize - 2;
						}
						if (y < 2)
						{
							y = 2;
						}

						// Only columns strictly inside the panel are stored, but the sum covers
						// the whole region, so the value does not depend on zoom.
						if ((pts < MAX_DISP_BUFF) && ((min_x > 0) && (min_x < gp.dxsize)))
						{
							xarr[pts] = (int)min_x;
							yarr[pts] = (int)y;
							pts++;
						}
					}

					gp.integrals[l].value = integral;

					// A lone integral on an uncalibrated display becomes the calibration
					// reference, so its scaled value is 1.
					if ((gp.n_integrals == 1) && !gp.integ_calibrated)
					{
						gp.integ_cal = integral;
					}

					// scaled is updated only when |integ_cal| exceeds 1; otherwise it keeps its
					// earlier value.
					if ((gp.integ_cal > 1) || (gp.integ_cal < -1))
					{
						gp.integrals[l].scaled = integral / gp.integ_cal;
					}

                    // The curve starts from the first stored vertex; with fewer than two vertices
                    // the loop draws nothing.
                    int ax = (int)xarr[0];
                    int ay = (int)yarr[0];

					for (k = 1; k < pts; k++)
					{
					    // The selected integral, current_integral, is drawn in red and the others
					    // in integ_colour.
					    if (l == gp.current_integral)
					    {
					        gr.DrawLine(red_pen, ax, ay, (int)xarr[k], (int)yarr[k]);
					    }
                        else
                        {
                            gr.DrawLine(integ_pen, ax, ay, xarr[k], yarr[k]);
                        }
						ax = (int)xarr[k];
						ay = (int)yarr[k];
					}

					// Builds a format with int_digits decimals, e.g. int_digits 2 gives "{0:F2}".
					string integ_format = "{0:F" +
						string.Format("{0}", gp.int_digits) + "}";

					StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
                    integ_string = string.Format(SW_main.num_format, integ_format, gp.integrals[l].scaled);
                    integ_string = integ_string.Trim();
					SolidBrush integBrush = new SolidBrush(gp.integ_colour);
					// The vertical label is centred on the region's middle column, found by
					// halving the index sum with integer division before scaling, at a fixed
					// height of dysize - 97.
					gr.DrawString(integ_string, MyFont, integBrush,
						(float)((i - max_x + j - max_x) / 2 * scaling) - SW_main.font_height / 2,
						gp.dysize - 97, sf);

					// A bar just above the axis marks the region's extent, red for the selected
					// integral.
					if (l == gp.current_integral)
					{
						gr.DrawLine(red_pen, (float)((i - max_x) * scaling),
							gp.dysize - gp.axis_offset - 1,
							(float)((j - max_x) * scaling),
							gp.dysize - gp.axis_offset - 1);
					}
					else
					{
						gr.DrawLine(integ_pen, (float)((i - max_x) * scaling),
							gp.dysize - gp.axis_offset - 1,
							(float)((j - max_x) * scaling),
							gp.dysize - gp.axis_offset - 1);
					}

					integBrush.Dispose();
				}
			}

			// dispose of the pen resources.
			integ_pen.Dispose();
			MyFont.Dispose();
		}


		/// <summary>
		/// Marks each picked peak above the data and writes its frequency as vertical text near the
		/// top; labels that would overlap are spread apart, and a three-segment leader links each
		/// label to its peak.
		/// </summary>
		public static void draw_peaks(Graphics gr, global_par gp, data_par q)
		{

			int[] xpos = new int[PeakPick.MAX_PEAKS];
			int[] xpos2 = new int[PeakPick.MAX_PEAKS];

			int i_pos;
			int k;
			int num = 0;
			int i;

			string freq_label;

			Pen LabelPen = new Pen(gp.axis_colour);

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			SolidBrush axis_brush = new SolidBrush(gp.axis_colour);

			StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);

			string pp_format = "{0:F" +
				string.Format("{0}", gp.pp_digits) + "}";

			for (i = 0; i < gp.n_peaks; i++)
			{
				try
				{
					// Column and data index of the peak; a peak outside the data or the panel gets
					// no marker but still takes part in the label spreading.
					xpos[i] = Convert.ToInt32((gp.freq1 - gp.peaks[i].freq) / gp.hzperpix);
					i_pos = Convert.ToInt32((q.offset - gp.peaks[i].freq) / q.hzperpt);
				}
				catch (Exception ex)
				{
					util.log_error("draw_peaks() " + ex.Message);
					return;
				}

				xpos2[i] = xpos[i];

				if ((i_pos >= 0) && (i_pos < q.SI) && (xpos[i] > 0) && (xpos[i] < gp.dxsize))
				{
					num++;
					// Row of the data at the peak, held at 101 or more so the marker 15 to 30
					// pixels above it stays below the label area.
					k = gp.dysize - (int)(gp.data_array[i_pos] * gp.expt_scale) - gp.expt_y_offset;

					if (k <= 100)
					{
						k = 101;
					}
					gr.DrawLine(LabelPen, xpos[i], k - 15, xpos[i], k - 30);
				}
			}

			// Each pass moves the left member of the first too-close pair (found left to right)
			// one pixel left and the right member of the first close pair (found right to left)
			// one pixel right, for up to 1200 passes. E.g. with font_height 12, labels at 100 and
			// 105 become 96 and 109 after four passes.
			bool flag = true;
			for (int k1 = 0; (k1 < 1200) && flag; k1++)
			{
				flag = false;

				for (i = 0; i < gp.n_peaks - 1; i++)
				{
					if ((Math.Abs(xpos2[i + 1] - xpos2[i]) < SW_main.font_height + 1))
					{
						xpos2[i] = xpos2[i] - 1;
						flag = true;
						break;
					}
				}

				for (i = gp.n_peaks - 1; i > 0; i--)
				{
					if (Math.Abs(xpos2[i - 1] - xpos2[i]) < SW_main.font_height + 1)
					{
						xpos2[i] = xpos2[i] + 1;
						flag = true;
						break;
					}
				}
			}

			for (i = 0; i < gp.n_peaks; i++)
			{
				// Only labels whose shifted column is strictly inside the panel are drawn.
				if ((xpos2[i] > 0) && (xpos2[i] < gp.dxsize))
				{
					// peak_unit 1 prints ppm, frequency divided by SF; other values print Hz, with
					// pp_digits decimals.
					if (gp.peak_unit == 1)
					{
						freq_label = string.Format(SW_main.num_format, pp_format, 
							gp.peaks[i].freq / q.SF);
					}
					else
					{
						freq_label = string.Format(SW_main.num_format, pp_format,
							gp.peaks[i].freq);
					}
					gr.DrawString(freq_label, MyFont, axis_brush, xpos2[i] - 10, 35, sf);

					// The label's lower end is estimated as one font height per character below y
					// 45; the leader runs up from there at the peak column, slants to the label
					// column, then goes up 10 more pixels.
					int peaklegend_ypos = 45 + (((int)freq_label.Length) * SW_main.font_height);

					gr.DrawLine(LabelPen, xpos[i],
						peaklegend_ypos, xpos[i],
						peaklegend_ypos - 10);

					gr.DrawLine(LabelPen, xpos[i],
						peaklegend_ypos - 10, xpos2[i],
						peaklegend_ypos - 20);

					gr.DrawLine(LabelPen, xpos2[i],
						peaklegend_ypos - 20, xpos2[i],
						peaklegend_ypos - 30);
				}
			}

			LabelPen.Dispose();
			axis_brush.Dispose();
			MyFont.Dispose();
		}

		/// <summary>
		/// Writes the four right-aligned captions at the right edge, 29 pixels apart starting at y
		/// 6.
		/// </summary>
		private static void draw_scale_button_labels_1D(Graphics gr, global_par gp)
		{
			float start_x = gp.dxsize - 5;
			float ypos = 6;
            float gapy = 29;
			
			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
			
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;

			SolidBrush label_brush = new SolidBrush(gp.axis_colour);

			gr.DrawString("Expt:", MyFont, label_brush, start_x, ypos, sf);
			ypos = ypos + gapy;
			gr.DrawString("Sim:", MyFont, label_brush, start_x, ypos, sf);
			ypos = ypos + gapy;
			gr.DrawString("Block:", MyFont, label_brush, start_x, ypos, sf);
			ypos = ypos + gapy;
			gr.DrawString("H. Exp:", MyFont, label_brush, start_x, ypos, sf);

			MyFont.Dispose();
			sf.Dispose();
			label_brush.Dispose();
		}


		/// <summary>
		/// For each transition with an observed frequency, draws a three-segment red link from
		/// below the simulated peak to above the matching data peak; it runs only when calc_mode is
		/// 0 and both spectra exist.
		/// </summary>
		public static void showmatch(Graphics gr, global_par gp, sim_par sp, data_par q)
		{
			StringFormat format1 = new StringFormat(StringFormatFlags.DirectionVertical);

			if (gp.data_array == null ||
				gp.calc_array == null ||
				sp.calc_mode != 0)
			{
				return;
			}

			int k;
			int x1, x2, y1, y2, calc_k, data_k;

			for (k = 0; k < sp.n_trans; k++)
			{
				// An obs_freq within 1e-6 of zero counts as unassigned and gets no link.
				if ((gp.calc_peaks[k].obs_freq > 0.000001)
					|| (gp.calc_peaks[k].obs_freq < -0.000001))
				{
					try
					{
						x1 = Convert.ToInt32((gp.freq1 - gp.calc_peaks[k].calc_freq) / gp.hzperpix);
						x2 = Convert.ToInt32((gp.freq1 - gp.calc_peaks[k].obs_freq) / gp.hzperpix);
						calc_k = Convert.ToInt32((q.offset - gp.calc_peaks[k].calc_freq) / q.hzperpt);
						data_k = Convert.ToInt32((q.offset - gp.calc_peaks[k].obs_freq) / q.hzperpt);
					}
					catch (Exception ex)
					{
						util.log_error("showmatch() " + ex.Message);
						return;
					}

					// Links whose data or simulated index falls outside the spectrum are skipped;
					// both columns must also lie strictly inside the panel.
					if (data_k < 0 || data_k >= q.SI || calc_k < 0 || calc_k >= q.SI) continue;

					y1 = gp.dysize - (int)(gp.calc_array[calc_k] * gp.calc_scale) - gp.calc_y_offset;
					y2 = gp.dysize - (int)(gp.data_array[data_k] * gp.expt_scale) - gp.expt_y_offset;

					if ((x1 > 0) && (x1 < gp.dxsize) &&
						(x2 > 0) && (x2 < gp.dxsize))
					{
						// Rows are held at 31 or more so the link ends stay on screen near the
						// top.
						if (y1 <= 30) y1 = 31;
						if (y2 <= 30) y2 = 31;

						gr.DrawLine(Pens.Red, x1, y1 + 25, x1, y1 + 50);
						gr.DrawLine(Pens.Red, x1, y1 + 50, x2, y2 - 50);
						gr.DrawLine(Pens.Red, x2, y2 - 50, x2, y2 - 25);
					}
				}
			}
		}

		/// <summary>
		/// Stacked-trace version of draw_spect: it uses the trace's own offset, hzperpt, size,
		/// yscale and data instead of q and an array, writes the label at the trace's lower left,
		/// and reports conversion and size errors in a message box as well as the log.
		/// </summary>
		public static void draw_spect(Graphics gr, double f1, double f2,
			int xoffset, int yoffset,
			int xsize, int ysize, trace stack_trace, int thresh,
			Color color, string label, global_par gp)
		{

			if (stack_trace == null) return;


			int i, j, k;
			int x, y;
			int xnew, ynew;
			int lastx = 0, lasty = 0;
			int start_k, end_k;


			int[] xarr = new int[MAX_DISP_BUFF];
			int[] yarr = new int[MAX_DISP_BUFF];

			Pen SpectPen = new Pen(color);

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			double diff_div = (f1 - f2) / (xsize - 1);

			try
			{

				start_k = Convert.ToInt32((stack_trace.offset - f1) / stack_trace.hzperpt);
				end_k = Convert.ToInt32((stack_trace.offset - f2) / stack_trace.hzperpt);
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					string.Format("draw_spect() - stack version \n {0}", ex.Message),
					"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("draw_spect() (stack) " + ex.Message);
				return;
			}

			if (start_k < 0)
			{
				start_k = 0;
			}
			if (end_k >= stack_trace.size)
			{
				end_k = stack_trace.size - 1;
			}
			if (end_k >= stack_trace.data.Length)
			{
				MessageBox.Show(
					"draw_spect(): Space allocation error, SI > array length",
					"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("draw_spect() (stack): space allocation ");
				return;
			}
			if (start_k >= stack_trace.data.Length)
			{
				return;
			}
			j = 0;
			y = ysize - ((int)(stack_trace.data[start_k] * stack_trace.yscale) - yoffset);
			if (y > ysize - yoffset - gp.axis_offset - 2)
			{
				y = ysize - gp.axis_offset - 2;
			}
			if (y < 0)
			{
				y = 0;
			}

			// The label sits one font height above the trace's zero row, at its x offset.
			gr.DrawString(label, MyFont, Brushes.CornflowerBlue, xoffset, ysize - yoffset - MyFont.Height - 1);

			lastx = xoffset;
			lasty = y;


			try
			{
				for (k = start_k; k <= end_k; k++)
				{
					x = Convert.ToInt32((f1 - stack_trace.offset + k * stack_trace.hzperpt) /
						diff_div) + xoffset;
					y = ysize - (int)((double)stack_trace.data[k] *
						stack_trace.yscale) - yoffset;

					if (y > ysize - gp.axis_offset - 2)
					{
						y = ysize - gp.axis_offset - 2;
					}
					if (y < 0) y = 0;

					if ((x != lastx) || (Math.Abs(y - lasty) > thresh))
					{
						if (j < MAX_DISP_BUFF)
						{
							xarr[j] = x;
							yarr[j] = y;
							j = j + 1;
							lastx = x;
							lasty = y;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					string.Format("draw_spect() - stack version \n {0}", ex.Message),
					"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("draw_spect() (stack) " + ex.Message);
				return;
			}

			Point[] points = new Point[j];
			
			for (k = 0; k < j; k++)
			{
				points[k].X = (int)xarr[k];
				points[k].Y = (int)yarr[k];
			}

			if (j > 2 && gr != null)
			{
				gr.DrawLines(SpectPen, points);
			}
			SpectPen.Dispose();
			MyFont.Dispose();
		}

		/// <summary>
		/// Draws every stacked trace, each shifted by multiples of stack_x_offset and
		/// stack_y_offset, with a label chosen by stack_label_type: 0 for the number counted from
		/// 1, 1 for the title, 2 for the folder, anything else for none.
		/// </summary>
		public static void draw_stack(Graphics gr, global_par gp)
		{
			int k;

			// stack_x_offset is the x offset for successive traces
			// stack_y_offset is the y offset for successive traces

			string label;
			int startx;

			int xsize = gp.stack_x_size;

			if (gp.stack_x_size_auto)
			{
				// Auto width leaves room for the total horizontal shift; e.g. dxsize 800, offset
				// 20 and 5 traces give 700 pixels per trace.
				xsize = gp.dxsize - (gp.stack_x_offset * gp.n_traces);
			}
			else
			{
				xsize = gp.stack_x_size;
			}

			for (int j = 0; j < gp.n_traces; j++)
			{
				if (gp.stack_label_type == 0)
				{
					label = string.Format("{0}", j + 1);
				}
				else if (gp.stack_label_type == 1)
				{
					label = gp.stack_trace[j].title;
				}
				else if (gp.stack_label_type == 2)
				{
					label = gp.stack_trace[j].folder;
				}
				else
				{
					label = "";
				}

				int k2;
				
				// When the main spectrum is shown and traces are spread vertically, the traces
				// move up one step, so the first does not cover it.
				if (!gp.show_spectrum || (gp.stack_y_offset == 0))
				{
					k2 = j;
				}
				else
				{
					k2 = j + 1;
				}

				int starty;
				
				if (gp.stack_y_offset == 0)
				{
					// With no vertical step, every trace is drawn 50 pixels above the experimental
					// baseline.
					starty = 50;
				}
				else
				{
					starty = gp.stack_y_offset * k2;
				}

				// A null trace is skipped but still uses its step slot.
				if (gp.stack_trace[j] != null)
				{
					draw_spect(gr, gp.freq1, gp.freq2,
						gp.stack_x_offset * k2, gp.expt_y_offset + starty,
						xsize, gp.dysize, gp.stack_trace[j], 2,
						gp.stack_trace[j].color, label, gp);
				}
			}
		}


		/// <summary>
		/// Fills gp.calc_array with the simulated spectrum: it zeroes the first SI points, then
		/// adds each transition as a Lorentzian (lineshape 0) or Gaussian line over a window of 2k
		/// + 1 points around its centre, scaled so that total intensity relates to the nucleus
		/// count n.
		/// </summary>
		public static void genspec(global_par gp, sim_par sp, data_par q)
		{

			int j, jlo, jhi, k, n;
			int pt;
			double wsq, frq, tmp, width, nsum;
			double sum = 0.0;
			n = 0;

			double linewidth = sp.linewidth;

			if (gp.calc_array == null || sp.calc_mode != 0) return;

			try
			{
				if (sp.lineshape == 0)
				{
					// k is the half-window in points: 40 linewidths for Lorentzian, 80 for
					// Gaussian; e.g. linewidth 1 Hz and hzperpt 0.25 give 4 points, so k is 160. A
					// linewidth under half a point rounds to 0, leaving a single point per line.
					k = 40 * Convert.ToInt32(linewidth / q.hzperpt);
				}
				else
				{ // gaussian
					k = 80 * Convert.ToInt32(linewidth / q.hzperpt);
				}
			}
			catch (Exception ex)
			{
				util.show_and_log("genspec() bad k " + ex.Message);
				return;
			}

			for (j = 0; j < q.SI; j++)
			{
				gp.calc_array[j] = 0.0;
			}

			if (sp.lineshape == 1)
			{
				// The Gaussian linewidth is halved after k is set; together with M_LN2 this puts
				// half height at plus or minus the original linewidth/2.
				linewidth /= 2.0;
			}

			for (j = 0; j < sp.n_trans; j++)
			{
				sum += gp.calc_peaks[j].intensity;
			}

			// Counts nuclei from the type strings: "1" to "4" add their digit, "2*1" adds 2, "2*2"
			// adds 4, "2*3" adds 6, and any other string adds nothing.
			for (j = 0; j < sp.n_shifts; j++)
			{
				if (Equals(sp.shifts[j].type, "1")) n++;
				else if (Equals(sp.shifts[j].type, "2")) n += 2;
				else if (Equals(sp.shifts[j].type, "3")) n += 3;
				else if (Equals(sp.shifts[j].type, "4")) n += 4;
				else if (Equals(sp.shifts[j].type, "2*1")) n += 2;
				else if (Equals(sp.shifts[j].type, "2*2")) n += 4;
				else if (Equals(sp.shifts[j].type, "2*3")) n += 6;
			}

			// nsum makes the sum of intensity*nsum over all transitions n*1000000; e.g. n 4 and
			// total intensity 8 give 500000. A total near zero falls back to 1000000.
			if (Math.Abs(sum) > 0.1)
			{
				nsum = (n * 1000000.0 / sum);
			}
			else
			{
				nsum = 1000000.0;
			}

			for (j = 0; j < sp.n_trans; j++)
			{
				// rel_width widens a line by the square root of its value; with rel_width 1 the
				// line's full width at half height is the linewidth.
				wsq = 1.0 / (linewidth * linewidth *
					gp.calc_peaks[j].rel_width);

				try
				{
					// jlo is k points before the line's centre index; jhi is set after jlo is
					// clamped to 0, so a line near the start still spans 2k + 1 points from index
					// 0.
					jlo = Convert.ToInt32((q.offset -
						gp.calc_peaks[j].calc_freq) / q.hzperpt) - k;
				}
				catch (Exception ex)
				{
					util.show_and_log("genspec() bad k " + ex.Message);
					return;
				}

				if (jlo < 0) jlo = 0;

				jhi = jlo + 2 * k;

				if (jhi >= q.SI) jhi = q.SI - 1;

				width = gp.calc_peaks[j].intensity * nsum;

				if (sp.lineshape == 0)
				{
					for (pt = jlo; pt <= jhi; pt++)
					{
						frq = q.offset - pt * q.hzperpt - gp.calc_peaks[j].calc_freq;
						// Lorentzian height at the centre is width, halving at frq = linewidth/2
						// when rel_width is 1.
						gp.calc_array[pt] = gp.calc_array[pt] +
							width / (1.0 + 4.0 * frq * frq * wsq);
					}
				}
				else
				{
					for (pt = jlo; pt <= jhi; pt++)
					{
						frq = q.offset - pt * q.hzperpt - gp.calc_peaks[j].calc_freq;
						// Gaussian with the same peak height width; the exponent is
						// -ln2*frq^2*wsq.
						tmp = -(M_LN2) * frq * frq * wsq;
						gp.calc_array[pt] = gp.calc_array[pt] +
							width * Math.Exp(tmp);
					}
				}
			}
		}

		/// <summary>
		/// Marks transition n of the simulated spectrum: a red line with its frequency when it is
		/// on screen, a red box at the bottom corner when it lies inside the spectral width but off
		/// to one side, or a message otherwise, then a line naming the transition and its
		/// assignment.
		/// </summary>
		public static void set_cursor(int n, Graphics gr, global_par gp, sim_par sp, data_par q)
		{
			if ((sp.calc_mode != 0) || (gp.calc_array == null) || (sp.n_trans == 0))
				return;
			
			int x, y, xx, yy, k;

			Font MyFont = new Font("Verdana", SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

			StringFormat format1 = new StringFormat();

			// n is clamped to [0, n_trans-1], so out-of-range selections show the first or last
			// transition.
			if (n < 0) n = 0;
			if (n >= sp.n_trans) n = sp.n_trans - 1;

			try
			{
				x = Convert.ToInt32((gp.freq1 - gp.calc_peaks[n].calc_freq) / gp.hzperpix);
				k = Convert.ToInt32((q.offset - gp.calc_peaks[n].calc_freq) / q.hzperpt);
			}
			catch (Exception ex)
			{
				util.show_and_log("set_cursor() bad x or i " + ex.Message);
				return;
			}
			if (k < 0) k = 0;
			if (k >= q.SI) k = q.SI - 1;

			// The marker ends 40 pixels above the simulated trace at the transition's point, and
			// no higher than y 20.
			y = gp.dysize - (int)(gp.calc_array[k] * gp.calc_scale) - gp.calc_y_offset - 40;
			xx = x;
			yy = y;

			if (yy < 20) yy = 20;

			// A transition between offset - SW*SF and offset that falls right of the panel gets a
			// red box in the bottom-right corner; the next branch does the same on the left.
			if ((xx > gp.dxsize) &&
				(gp.calc_peaks[n].calc_freq < q.offset) &&
				(gp.calc_peaks[n].calc_freq > (q.offset - (q.SW * q.SF))))
			{
				gr.FillRectangle(Brushes.Red, gp.dxsize - 15, gp.dysize - 10, 15, 10);
				out_of_sw = false;
			}
			else if ((xx < 0) &&
				(gp.calc_peaks[n].calc_freq < q.offset) &&
				(gp.calc_peaks[n].calc_freq > (q.offset - (q.SW * q.SF))))
			{
				gr.FillRectangle(Brushes.Red, 0, gp.dysize - 10, 15, 10);
				out_of_sw = false;
			}
			else if (((gp.calc_peaks[n].calc_freq < q.offset) &&
				(gp.calc_peaks[n].calc_freq > (q.offset - q.SFO1 * q.SW))))
			{
				gr.DrawLine(Pens.Red, xx, 60, xx, yy);
                gr.DrawString(string.Format(SW_main.num_format, "{0:F3}",
					gp.calc_peaks[n].calc_freq),
					MyFont, Brushes.Red, xx, 50, format1);

				old_x = xx;
				old_y = yy;
				out_of_sw = false;
			}
			else
			{
                // Any transition outside those ranges sets out_of_sw, which suppresses the info
                // line below.
                gr.DrawString("Transition outside spectral window",
                MyFont, Brushes.Red, (float)(0.7 * gp.dxsize), 10, format1);
				out_of_sw = true;
			}
            if (!out_of_sw)
            {
                string tmp_string;
                // A non-zero obs_freq counts as assigned and is printed with three decimals; the
                // info line uses the same place as the out-of-window message.
                if (gp.calc_peaks[n].obs_freq != 0)
                {
                    tmp_string = string.Format(SW_main.num_format, "trans. # {0}    as. freq = {1:F3}",
                        gp.calc_peaks[n].trans_no, gp.calc_peaks[n].obs_freq);
                }
                else
                {
                    tmp_string = string.Format("trans. # {0}    - not assigned -",
                        gp.calc_peaks[n].trans_no);
                }
                gr.DrawString(tmp_string,
                    MyFont, Brushes.Red, (float)(0.7 * gp.dxsize), 10, format1);
            }
            MyFont.Dispose();
            format1.Dispose();

			return;
		}

	}
}
