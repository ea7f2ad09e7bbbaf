/*
 * Draws a printed two-dimensional spectrum onto a Graphics surface: contour segments, a labelled
 * frequency axis, one-dimensional traces along either dimension, and blocks of acquisition and
 * processing parameters. Each method first multiplies its sizes and offsets by scale, then maps
 * frequencies to positions through a Hz-per-printed-point ratio taken from the window limits in
 * global_par and the point spacing in data_par. The contour methods call contour.do_contours and
 * then draw the segment lists read from gp. The trace methods map sample indices of a passed array
 * to positions and skip points that move no more than thresh. The rotated variants put the other
 * dimension on the horizontal axis by exchanging the two coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SpinWorks
{
	/// <summary>
	/// Holds only static methods and no fields; callers own the Graphics, pens and fonts they pass
	/// in, while print_y_axis creates and disposes its own brush and grid pen.
	/// </summary>
	static class print_util_2D
	{
		/// <summary>
		/// Draws positive and then negative contour segments with F2 running horizontally and F1
		/// vertically. Segment ends arrive in data-point units and are converted to printed
		/// positions with a point ratio and a shift for each axis.
		/// </summary>
		public static void print_2D_contour(Graphics gr, Pen pen_pos, Pen pen_neg, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			double hpp_f2, hpp_f1, cpt_f2, cpt_f1;
			float xs, ys, xs1, ys1, xsi, ysi;
			int i;

			// Scaling comes before every ratio below, so all positions, and the pen widths set in
			// the loops, share the same scaled units.
			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			// Hz covered by one printed point across the window; for example freq1 1000, freq2 0
			// and a scaled xsize of 1001 give 1 Hz per point.
			hpp_f2 = (gp.freq1 - gp.freq2) / (xsize - 1.0);/*F2 Hz/point*/
			hpp_f1 = (gp.freq1_indirect - gp.freq2_indirect) / (ysize - 1.0);/*F1 Hz/point*/

			// Printed points per data point; with q.hzperpt 2 and hpp_f2 1 this is 2, so one data
			// step spans two printed points.
			cpt_f2 = q.hzperpt / hpp_f2;/*datapoints/F2 point*/
			cpt_f1 = q_ind.hzperpt / hpp_f1;/*datapoints/F1 point*/

			// Shift in printed points between data point 0 and the window edge; q.offset 1200 with
			// freq1 1000 gives xs 200, so data point 50 lands at 50*2 - 200 = 100 points left of
			// print_xoffset, which is the 1100 Hz position.
			xs = (float)((q.offset - gp.freq1) / hpp_f2);
			ys = (float)((q_ind.offset - gp.freq1_indirect) / hpp_f1);

			// Called before the loops, which then read n_segments, n_segments_neg, seg_pos and
			// seg_neg from the gp object passed in here.
			contour.do_contours(gp, q, q_ind);

			if (gp.n_segments > 0)
			{
				for (i = 0; i < gp.n_segments; i++)
				{
					// With colour on, the pen takes the RGB of the level the segment belongs to
					// and a width of 1.5 times the trace thickness; with colour off only the
					// colour is reset to black and the width is left unchanged.
					if (gp.colour_contour) { pen_pos.Color = Color.FromArgb(gp.pos_level[gp.seg_pos[i].level].red, gp.pos_level[gp.seg_pos[i].level].green, gp.pos_level[gp.seg_pos[i].level].blue); pen_pos.Width = gp.spect_pen_thickness * 1.5f * scale; }// added 2013-03-13 option to colour contour plot
					else { pen_pos.Color = Color.Black; }
					xs1 = (float)(gp.seg_pos[i].x1 * cpt_f2 + (print_xoffset - xs));
					// The y value is subtracted from ysize, so a larger F1 data index is drawn
					// higher on the page; ys adds the F1 shift with the opposite sign to the x
					// case because the axis is flipped.
					ys1 = (float)(ysize - gp.seg_pos[i].y1 * cpt_f1 + print_yoffset + ys);
					xsi = (float)(gp.seg_pos[i].x2 * cpt_f2 + (print_xoffset - xs));
					ysi = (float)(ysize - gp.seg_pos[i].y2 * cpt_f1 + print_yoffset + ys);
					gr.DrawLine(pen_pos, xs1, ys1, xsi, ysi);
				}
			}
			if (gp.n_segments_neg > 0)
			{
				for (i = 0; i < gp.n_segments_neg; i++)
				{
					if (gp.colour_contour) { pen_neg.Color = Color.FromArgb(gp.neg_level[gp.seg_neg[i].level].red, gp.neg_level[gp.seg_neg[i].level].green, gp.neg_level[gp.seg_neg[i].level].blue); pen_neg.Width = gp.spect_pen_thickness * 1.5f * scale; }
					else { pen_neg.Color = Color.Black; }
					xs1 = (float)(gp.seg_neg[i].x1 * cpt_f2 + (print_xoffset - xs));
					ys1 = (float)(ysize - gp.seg_neg[i].y1 * cpt_f1 + print_yoffset + ys);
					xsi = (float)(gp.seg_neg[i].x2 * cpt_f2 + (print_xoffset - xs));
					ysi = (float)(ysize - gp.seg_neg[i].y2 * cpt_f1 + print_yoffset + ys);
					gr.DrawLine(pen_neg, xs1, ys1, xsi, ysi);
				}
			}
		}

		/// <summary>
		/// Same drawing as print_2D_contour, but with F2 placed vertically and F1 horizontally, so
		/// every ratio and shift is taken from the other axis size.
		/// </summary>
		public static void print_2D_contour_rotated(Graphics gr, Pen pen_pos, Pen pen_neg, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			double hpp_f2, hpp_f1, cpt_f2, cpt_f1;
			float xs, ys, xs1, ys1, xsi, ysi;
			int i;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			// F2 now spans the page height and F1 the page width, so the Hz-per-point divisors are
			// exchanged compared with the unrotated method.
			hpp_f2 = (gp.freq1 - gp.freq2) / (ysize - 1.0);/*F2 Hz/point*/
			hpp_f1 = (gp.freq1_indirect - gp.freq2_indirect) / (xsize - 1.0);/*F1 Hz/point*/

			cpt_f2 = q.hzperpt / hpp_f2;
			cpt_f1 = q_ind.hzperpt / hpp_f1;

			xs = (float)((q_ind.offset - gp.freq1_indirect) / hpp_f1);
			ys = (float)((q.offset - gp.freq1) / hpp_f2);

			contour.do_contours(gp, q, q_ind);

			if (gp.n_segments > 0)
			{
				for (i = 0; i < gp.n_segments; i++)
				{
					if (gp.colour_contour) { pen_pos.Color = Color.FromArgb(gp.pos_level[gp.seg_pos[i].level].red, gp.pos_level[gp.seg_pos[i].level].green, gp.pos_level[gp.seg_pos[i].level].blue); pen_pos.Width = gp.spect_pen_thickness * 1.5f * scale; }// added 2013-03-13 option to colour contour plot
					else { pen_pos.Color = Color.Black; }
					// The segment's F1 coordinate (y1) gives the horizontal position and its F2
					// coordinate (x1) the vertical position, which turns the plot a quarter turn.
					xs1 = (float)(gp.seg_pos[i].y1 * cpt_f1 + (print_xoffset - xs));
					ys1 = (float)(ysize - gp.seg_pos[i].x1 * cpt_f2 + print_yoffset + ys);
					xsi = (float)(gp.seg_pos[i].y2 * cpt_f1 + (print_xoffset - xs));
					ysi = (float)(ysize - gp.seg_pos[i].x2 * cpt_f2 + print_yoffset + ys);
					gr.DrawLine(pen_pos, xs1, ys1, xsi, ysi);
				}
			}
			if (gp.n_segments_neg > 0)
			{
				for (i = 0; i < gp.n_segments_neg; i++)
				{
					if (gp.colour_contour) { pen_neg.Color = Color.FromArgb(gp.neg_level[gp.seg_neg[i].level].red, gp.neg_level[gp.seg_neg[i].level].green, gp.neg_level[gp.seg_neg[i].level].blue); pen_neg.Width = gp.spect_pen_thickness * 1.5f * scale; }
					else { pen_neg.Color = Color.Black; }
					xs1 = (float)(gp.seg_neg[i].y1 * cpt_f1 + (print_xoffset - xs));
					ys1 = (float)(ysize - gp.seg_neg[i].x1 * cpt_f2 + print_yoffset + ys);
					xsi = (float)(gp.seg_neg[i].y2 * cpt_f1 + (print_xoffset - xs));
					ysi = (float)(ysize - gp.seg_neg[i].x2 * cpt_f2 + print_yoffset + ys);
					gr.DrawLine(pen_neg, xs1, ys1, xsi, ysi);
				}
			}
		}

		/// <summary>
		/// Draws a vertical axis along the right edge of the plot, made of a spine, alternating
		/// long and short ticks, optional dashed grid lines and numeric labels on the long ticks.
		/// f1 is placed at the bottom of the axis and values decrease upward by one tick step per
		/// pass of the loop.
		/// </summary>
		public static void print_y_axis(Graphics gr, Pen pen, Font font, double f1, double f2, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			double f, pr, fsize = 0.1;
			double e;
			float val, ys, xs, ys_prev;
			int n, y_line_n;
			string txt;
			Double hz;
			SolidBrush sb = new SolidBrush(pen.Color);
			Pen pen_grid = new Pen(pen.Color);
			pen_grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			pen_grid.Width = pen.Width / 2.0f;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			// Unit 1 divides the Hz limits by a 0 ppm frequency that is printed in MHz elsewhere,
			// which yields ppm; the F2 data supplies that frequency when the plot is rotated,
			// because the vertical axis is then F2.
			if (gp.axis_unit_indirect == 1)
			{
				if (gp.rotate_2D == true) { f1 /= (q.SF); f2 /= (q.SF); }
				else { f1 /= (q_ind.SF); f2 /= (q_ind.SF); }
			}

			// The range is scaled by powers of ten into a mantissa of at least 1 and below 10,
			// with n counting the steps; a range of 10 becomes mantissa 1 with n = 1.
			n = 0;
			pr = f = (f1 - f2);
			pr /= (double)(ysize);

			if (f < 1.0)
			{
				while (f < 1.0) { f *= 10.0; n--; }
			}
			else
			{
				while (f >= 10.0) { f /= 10.0; n++; }
			}

			// The tick step is picked from the mantissa and then multiplied by 10^n; for mantissa
			// 1 and n 1 it becomes 0.05 * 10 = 0.5.
			if ((f < 1.0) && (f >= 0.5)) { fsize = 0.02; }
			if ((f < 2.0) && (f >= 1.0)) { fsize = 0.05; }
			if ((f < 5.0) && (f >= 2.0)) { fsize = 0.1; }
			if ((f < 10.0) && (f >= 5.0)) { fsize = 0.2; }

			e = Math.Pow(10.0, (double)n);
			double fsize_temp = fsize;

			fsize *= (double)e;
			// First tick is the largest multiple of the step that is at least one step below f1;
			// for f1 10 and step 0.5 this gives 0.5 * 19 = 9.5.
			f = fsize * (int)((f1 - fsize) / fsize);

			double temp1 = f / e;

			// The axis runs down the right edge at xsize + print_xoffset, and ys starts at the
			// bottom of the plot.
			val = (float)(xsize + print_xoffset);
			ys = (float)(ysize + print_yoffset);

			// The caption sits just above the bottom end of the axis; an axis_unit_indirect value
			// other than 0 or 1 draws no caption.
			if (gp.rotate_2D == true)
			{
				if (gp.axis_unit_indirect == 0) { gr.DrawString("Hz (F2)", font, sb, (float)(val + 4.0 * scale), (float)(ys - gp.axis_font_height * scale)); }
				else { if (gp.axis_unit_indirect == 1) { gr.DrawString("PPM (F2)", font, sb, (float)(val + 4.0 * scale), (float)(ys - gp.axis_font_height * scale)); } }
			}
			else
			{
				if (gp.axis_unit_indirect == 0) { gr.DrawString("Hz (F1)", font, sb, (float)(val + 4.0 * scale), (float)(ys - gp.axis_font_height * scale)); }
				else { if (gp.axis_unit_indirect == 1) { gr.DrawString("PPM (F1)", font, sb, (float)(val + 4.0 * scale), (float)(ys - gp.axis_font_height * scale)); } }
			}

			hz = f;

			// Picks whether the first tick is long (0) or short (1). temp1/fsize_temp equals the
			// step index of the first tick, so the tick is long when that index is even, or a
			// multiple of 4 when the step is below 0.001 or above 10000; index 19 from the example
			// gives a short first tick, and ticks alternate from then on.
			if (fsize < 0.001 || fsize > 10000.0)
			{
				if (temp1 / (4.0 * fsize_temp) - (int)(temp1 / (4.0 * fsize_temp)) > 0.001) { y_line_n = 1; }
				else
				{
					y_line_n = 0;
				}
			}
			else
			{
				if (temp1 / (2.0 * fsize_temp) - (int)(temp1 / (2.0 * fsize_temp)) > 0.001) { y_line_n = 1; }
				else { y_line_n = 0; }
			}

			// Ticks continue while their position is still below the top edge; each pass computes
			// the position of hz as (f1 - hz) / pr up from the bottom.
			while (ysize + print_yoffset - (f1 - hz) / pr > print_yoffset)
			{
				xs = val;
				ys_prev = ys;
				ys = (float)(ysize + print_yoffset - (f1 - hz) / pr);
				// Extends the spine from the previous tick to this one, so the spine ends at the
				// last tick drawn.
				gr.DrawLine(pen, xs, ys_prev, xs, ys);

				if (y_line_n == 0)
				{
					gr.DrawLine(pen, xs, ys, (float)(xs + 3.5 * scale), ys);

					// The dashed grid line runs leftward from the axis across the full plot width.
					if (gp.plot_grid == true) { gr.DrawLine(pen_grid, xs, ys, (float)(xs - xsize), ys); }

					// Labels are drawn only for ticks strictly inside the plot's vertical span.
					if ((ys < ysize + print_yoffset) && (ys > print_yoffset))
					{
						// The number of decimals follows the step: below 0.001 uses four, each
						// further decade uses one fewer, and a step of 1 or more uses none, so
						// step 0.5 prints 9.0 as "9.0".
						if (fsize < 0.001) { txt = string.Format(SW_main.num_format, ("{0:F4}"), hz); }
						else
						{
							if (fsize < 0.01) { txt = string.Format(SW_main.num_format, ("{0:F3}"), hz); }
							else
							{
								if (fsize < 0.1) { txt = string.Format(SW_main.num_format, ("{0:F2}"), hz); }
								else
								{
									if (fsize < 1.0) { txt = string.Format(SW_main.num_format, ("{0:F1}"), hz); }
									else
									{
										if (fsize < 10.0) { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
										else
										{
											if (fsize < 100.0) { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
											else
											{
												if (fsize < 1000.0) { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
												else
												{
													if (fsize < 10000.0) { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
													else
													{
														if (fsize < 100000.0) { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
														else { txt = string.Format(SW_main.num_format, ("{0:F0}"), hz); }
													}
												}
											}
										}
									}
								}
							}
						}
						// Labels within 10 units of the bottom are skipped, keeping them clear of
						// the unit caption drawn there.
						if (ys < ysize + print_yoffset - 10.0)
						{
							txt = txt.Trim();
							gr.DrawString(txt, font, sb, val + 4.0f * scale, (float)(ys - gp.axis_font_height * scale / 2.0));
						}
					}
					y_line_n = 1;
				}
				else
				{
					// Short ticks are 1.5 units long against 3.5 for long ticks, and they are
					// never labelled or given a grid line.
					gr.DrawLine(pen, xs, ys, (float)(xs + 1.5 * scale), ys);
					y_line_n = 0;
				}
				// hz decreases each pass, so each tick is drawn higher than the one before it.
				hz -= fsize;
			}
			// The brush and grid pen were created by this method, so it releases them here.
			sb.Dispose();
			pen_grid.Dispose();
		}

		/// <summary>
		/// Prints three columns of text under the plot: general acquisition data on the left, F2
		/// processing at one column width and F1 processing at two. The rows start 12 scaled units
		/// below gp.plot_ysize, not below the ysize argument, and step down by lf.
		/// </summary>
		public static void print_parameters_2D(Graphics gr, Font font, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			string s = "";
			float xs, ys;
			// The column width is a third of gp.plot_xsize plus 10, scaled; lf is 1.5 times the
			// parameter font height.
			float vsize = (float)(gp.plot_xsize / 3.0 + 10) * scale;
			float lf = (float)(1.5 * gp.par_font_height) * (float)scale;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			// Long paths keep only their last 34 characters behind "..."; a 40-character path
			// loses its first 6 and prints as 37 characters.
			if (q.data_path.Length > 34) { s = "..." + q.data_path.Remove(0, q.data_path.Length - 34); }
			else { s = q.data_path; }

			// VNMR data also shows the block number taken from gp.vblock.
			if (q.data_type == (int)SW_main.data_types.VNMR) { gr.DrawString(string.Format("file: {0}  block# {1}", s, gp.vblock), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale)); }
			else { gr.DrawString("file: " + s, font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale)); }
			gr.DrawString(string.Format("expt: {0}", q.pulse_sequence), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + lf));
			gr.DrawString(string.Format(SW_main.num_format, "transmitter freq: {0:F6} MHz", q.SFO1), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + 2.0 * lf));
			gr.DrawString(string.Format("time domain size: {0} by {1} points", q.TD, q_ind.TD), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + 3.0 * lf));
			// Hz/pt is shown only when TD is non-zero; without it the width line uses q.SF for the
			// Hz figure where the other branch uses q.SFO1.
			if (q.TD != 0) { gr.DrawString(string.Format(SW_main.num_format, "width (F2): {0:F2} Hz = {1:F4} ppm = {2:F4} Hz/pt", q.SFO1 * q.SW, q.SW, q.SFO1 * q.SW / q.TD), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + 4.0 * lf)); }
			else { gr.DrawString(string.Format(SW_main.num_format, "width (F2): {0:F2} Hz = {1:F4} ppm", q.SF * q.SW, q.SW), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + 4.0 * lf)); }
			gr.DrawString(string.Format("number of scans: {0}", q.NS), font, Brushes.Black, (float)(print_xoffset + 0.5 * scale), (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale + 5.0 * lf));

			// The F2 column starts one column width to the right, and its "F2:" tag sits 5 scaled
			// units to the left of the text.
			ys = (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale);
			xs = (float)(print_xoffset + 0.5 * scale + vsize);
			gr.DrawString("F2:", font, Brushes.Black, (float)(xs - 5.0 * scale), ys);
			gr.DrawString(string.Format(SW_main.num_format, "freq. of 0 ppm: {0:F7} MHz", q.SF), font, Brushes.Black, xs, ys);
			gr.DrawString(string.Format("processed size: {0} complex points", q.SI), font, Brushes.Black, xs, (float)(ys + lf));
			int i = q.WDW;
			// WDW values 0 to 7 each set a name, and 5 and 6 both print TRAF here; any other value
			// matches no case, so s keeps the path text set above and that text is printed again.
			switch (i)
			{
				case 0:
					s = "window function: NONE";
					break;
				case 1:
					s = "window function: Exponential";
					break;
				case 2:
					s = "window function: Lorentz to Gauss";
					break;
				case 3:
					s = "window function: Sine";
					break;
				case 4:
					s = "window function: Sine Squared";
					break;
				case 5:
					s = "window function: TRAF";
					break;
				case 6:
					s = "window function: TRAF";
					break;
				case 7:
				    s = "window function: Gaussian";
					break;
			}
			gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 2.0 * lf));
			// Window types 1, 2, 5, 6 and 7 show line broadening and Gaussian factor; every other
			// value shows the shift in degrees instead.
			if (q.WDW == 1 || q.WDW == 2 || q.WDW == 5 || q.WDW == 6 || q.WDW == 7) { s = string.Format(SW_main.num_format, "LB: {0:F3}    GF: {1:F3}", q.LB, q.GB); }
			else { s = string.Format(SW_main.num_format, "shift: {0:F1} degrees", q.ssb); }
			gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 3.0 * lf));
			// The Hz/cm and ppm/cm row appears only at scale 1. It divides the window's Hz width
			// by the axis length over ten, with F2 measured along ysize when rotated, and divides
			// by SFO1 again for ppm.
			if (scale == 1)
			{
				if (gp.rotate_2D == true)
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1 - gp.freq2) / (ysize / 10.0), ((gp.freq1 - gp.freq2) / q.SFO1) / (ysize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 4.0 * lf));
				}
				else
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1 - gp.freq2) / (xsize / 10.0), ((gp.freq1 - gp.freq2) / q.SFO1) / (xsize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 4.0 * lf));
				}
			}

			// The F1 column repeats the F2 layout with q_ind values, two column widths to the
			// right.
			ys = (float)(print_yoffset + (gp.plot_ysize + 12.0) * scale);
			xs = (float)(print_xoffset + 0.5 * scale + 2.0 * vsize);
			gr.DrawString("F1:", font, Brushes.Black, (float)(xs - 5.0 * scale), ys);
			gr.DrawString(string.Format(SW_main.num_format, "freq. of 0 ppm: {0:F7} MHz", q_ind.SF), font, Brushes.Black, xs, ys);
			gr.DrawString(string.Format("processed size: {0} complex points", q_ind.SI), font, Brushes.Black, xs, (float)(ys + lf));

			switch (q_ind.WDW)
			{
				case 0:
					s = "window function: NONE";
					break;
				case 1:
					s = "window function: Exponential";
					break;
				case 2:
					s = "window function: Lorentz to Gauss";
					break;
				case 3:
					s = "window function: Sine";
					break;
				case 4:
					s = "window function: Sine Squared";
					break;
				case 5:
					s = "window function: TRAF";
					break;
				case 6:
					s = "window function: TRAF";
					break;
				case 7:
					s = "window function: Gaussian";
					break;
			}
			gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 2.0 * lf));
			if (q_ind.WDW == 1 || q_ind.WDW == 2 || q_ind.WDW == 5 || q_ind.WDW == 6 || q_ind.WDW == 7) { s = string.Format(SW_main.num_format, "LB: {0:F3}    GF: {1:F3}", q_ind.LB, q_ind.GB); }
			else { s = string.Format(SW_main.num_format, "shift: {0:F1} degrees", q_ind.ssb); }
			gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 3.0 * lf));
			if (scale == 1)
			{
				// When rotated, F1 lies along the width, so xsize is the divisor; otherwise it is
				// ysize.
				if (gp.rotate_2D == true)
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1_indirect - gp.freq2_indirect) / (xsize / 10.0), ((gp.freq1_indirect - gp.freq2_indirect) / q_ind.SFO1) / (xsize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 4.0 * lf));
				}
				else
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1_indirect - gp.freq2_indirect) / (ysize / 10.0), ((gp.freq1_indirect - gp.freq2_indirect) / q_ind.SFO1) / (ysize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, (float)(ys + 4.0 * lf));
				}
			}
		}

		/// <summary>
		/// Prints the same parameters as one column to the right of the plot, 25 scaled units past
		/// its right edge, starting at the top. ys advances by lf after each row it prints, so
		/// skipped rows leave no gaps.
		/// </summary>
		public static void print_parameters_2D_right(Graphics gr, Font font, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			string s = "";
			float xs, ys;
			float lf = (float)(1.5 * gp.par_font_height) * (float)scale;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			if (q.data_path.Length > 34) { s = "..." + q.data_path.Remove(0, q.data_path.Length - 34); }
			else { s = q.data_path; }

			xs = (float)(print_xoffset + xsize + 25.0 * scale);
			ys = (float)(print_yoffset);
			if (q.data_type == (int)SW_main.data_types.VNMR) { gr.DrawString(string.Format("file: {0}  block# {1}", s, gp.vblock), font, Brushes.Black, xs, ys); }
			else { gr.DrawString("file: " + s, font, Brushes.Black, xs, ys); }
			ys += lf;
			gr.DrawString(string.Format("expt: {0}", q.pulse_sequence), font, Brushes.Black, xs, ys);
			ys += lf;
			gr.DrawString(string.Format(SW_main.num_format, "transmitter freq: {0:F6} MHz", q.SFO1), font, Brushes.Black, xs, ys);
			ys += lf;
			gr.DrawString(string.Format("time domain size: {0} by {1} points", q.TD, q_ind.TD), font, Brushes.Black, xs, ys);
			ys += lf;
			gr.DrawString(string.Format(SW_main.num_format, "width (F2): {0:F2} Hz = {1:F4} ppm", q.SFO1 * q.SW, q.SW), font, Brushes.Black, xs, ys);
			ys += lf;
			// The Hz/pt row, and the advance of ys that goes with it, happen only when TD is
			// non-zero.
			if (q.TD != 0) { gr.DrawString(string.Format(SW_main.num_format, "     = {0:F4} Hz/pt", q.SFO1 * q.SW / q.TD), font, Brushes.Black, xs, ys); ys += lf; }
			gr.DrawString(string.Format(SW_main.num_format, "width (F1): {0:F2} Hz = {1:F4} ppm", q_ind.SFO1 * q_ind.SW, q_ind.SW), font, Brushes.Black, xs, ys);
			ys += lf;
			if (q_ind.TD != 0) { gr.DrawString(string.Format(SW_main.num_format, "     = {0:F4} Hz/pt", q_ind.SFO1 * q_ind.SW / q_ind.TD), font, Brushes.Black, xs, ys); ys += lf; }
			gr.DrawString(string.Format("number of scans: {0}", q.NS), font, Brushes.Black, xs, ys);

			/*first dimension*/

			ys += 2.0f * lf;
			// Two line heights separate the general block from the F2 section, and the F2 section
			// from the F1 section.
			gr.DrawString("F2:", font, Brushes.Black, (float)(xs - 5.0 * scale), ys);
			gr.DrawString(string.Format(SW_main.num_format, "freq. of 0 ppm: {0:F7} MHz", q.SF), font, Brushes.Black, xs, ys);
			ys += lf;
			gr.DrawString(string.Format("processed size: {0} complex points", q.SI), font, Brushes.Black, xs, ys);
			ys += lf;
			int i = q.WDW;
			switch (i)
			{
				case 0:
					s = "window function: NONE";
					break;
				case 1:
					s = "window function: Exponential";
					break;
				case 2:
					s = "window function: Lorentz to Gauss";
					break;
				case 3:
					s = "window function: Sine";
					break;
				case 4:
					s = "window function: Sine Squared";
					break;
				case 5:
					s = "window function: TRAF";
					break;
				case 6:
					// In this layout WDW 6 prints TRAFS, while print_parameters_2D prints TRAF for
					// it; out-of-range values again leave s as the path text.
					s = "window function: TRAFS";
					break;
				case 7:
					s = "window function: Gaussian";
					break;
			}
			gr.DrawString(s, font, Brushes.Black, xs, ys);
			ys += lf;
			if (q.WDW == 1 || q.WDW == 2 || q.WDW == 5 || q.WDW == 6 || q.WDW == 7) { s = string.Format(SW_main.num_format, "LB: {0:F3}    GF: {1:F3}", q.LB, q.GB); }
			else { s = string.Format(SW_main.num_format, "shift: {0:F1} degrees", q.ssb); }
			gr.DrawString(s, font, Brushes.Black, xs, ys);
			ys += lf;
			// At scales other than 1 the Hz/cm row is skipped, but ys has already moved past it.
			if (scale == 1)
			{
				if (gp.rotate_2D == true)
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1 - gp.freq2) / (ysize / 10.0), ((gp.freq1 - gp.freq2) / q.SFO1) / (ysize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, ys);
				}
				else
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1 - gp.freq2) / (xsize / 10.0), ((gp.freq1 - gp.freq2) / q.SFO1) / (xsize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, ys);
				}
			}

			/*second dimension*/

			ys += 2.0f * lf;
			gr.DrawString("F1:", font, Brushes.Black, (float)(xs - 5.0 * scale), ys);
			gr.DrawString(string.Format(SW_main.num_format, "freq. of 0 ppm: {0:F7} MHz", q_ind.SF), font, Brushes.Black, xs, ys);
			ys += lf;
			gr.DrawString(string.Format("processed size: {0} complex points", q_ind.SI), font, Brushes.Black, xs, ys);
			ys += lf;

			switch (q_ind.WDW)
			{
				case 0:
					s = "window function: NONE";
					break;
				case 1:
					s = "window function: Exponential";
					break;
				case 2:
					s = "window function: Lorentz to Gauss";
					break;
				case 3:
					s = "window function: Sine";
					break;
				case 4:
					s = "window function: Sine Squared";
					break;
				case 5:
					s = "window function: TRAF";
					break;
				case 6:
					s = "window function: TRAFS";
					break;
				case 7:
					s = "window function: Gaussian";
					break;
			}
			gr.DrawString(s, font, Brushes.Black, xs, ys);
			ys += lf;
			if (q_ind.WDW == 1 || q_ind.WDW == 2 || q_ind.WDW == 5 || q_ind.WDW == 6 || q_ind.WDW == 7) { s = string.Format(SW_main.num_format, "LB: {0:F3}    GF: {1:F3}", q_ind.LB, q_ind.GB); }
			else { s = string.Format(SW_main.num_format, "shift: {0:F1} degrees", q_ind.ssb); }
			gr.DrawString(s, font, Brushes.Black, xs, ys);
			ys += lf;
			if (scale == 1)
			{
				if (gp.rotate_2D == true)
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1_indirect - gp.freq2_indirect) / (xsize / 10.0), ((gp.freq1_indirect - gp.freq2_indirect) / q_ind.SFO1) / (xsize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, ys);
				}
				else
				{
					s = string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1_indirect - gp.freq2_indirect) / (ysize / 10.0), ((gp.freq1_indirect - gp.freq2_indirect) / q_ind.SFO1) / (ysize / 10.0));
					gr.DrawString(s, font, Brushes.Black, xs, ys);
				}
			}
		}

		/// <summary>
		/// Draws the F2 trace horizontally, with intensity going upward from the bottom of a strip
		/// ysize high. Points are buffered and drawn as polylines of up to 1024 points each, and
		/// long ranges are thinned by a factor of three.
		/// </summary>
		public static void print_spect_f2(Graphics gr, Pen pen, double f1, double f2, double yscale, double[] array, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp)
		{
			int i, j, n = 0;
			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			float[] xi = new float[1024];
			float[] yi = new float[1024];
			double yb, xb, xi_temp, yi_temp, xlimit, ylimit;

			// yb converts the display scale to print scale, since ysize is compared against
			// gp.dysize; xb is Hz per printed point.
			yb = ysize / (double)(gp.dysize);
			xb = ((f1 - f2) / (xsize - 1.0));

			yscale *= yb;
			// Index range covering the window; offset 5000, 2 Hz per point, f1 4000 and f2 1000
			// give i 500 and j 2000. i is held at 0 or above and j at size_f2_trace or below.
			i = (int)((gp.offset_f2_trace - f1) / gp.hzperpt_f2_trace);
			j = (int)((gp.offset_f2_trace - f2) / gp.hzperpt_f2_trace);
			if (i < 0) { i = 0; }
			if (j >= gp.size_f2_trace) { j = gp.size_f2_trace; }

			// Seeds the last kept point at the left edge with the first sample's height, so the
			// first sample is kept only if it differs by more than thresh.
			yi_temp = ysize - (double)(array[i] * yscale) + print_yoffset;
			xlimit = print_xoffset;
			ylimit = yi_temp;

			// Below 40000 points every sample is visited; larger ranges use the strided loop
			// further down.
			if ((j - i) < 40000)
			{
				for (int l = i; l < j; l++)
				{
					xi_temp = (f1 - gp.offset_f2_trace + (double)l * gp.hzperpt_f2_trace) / xb + print_xoffset;
					yi_temp = ysize - (double)(array[l] * yscale) + print_yoffset;
					// Values above the top of the strip are clamped to print_yoffset.
					if (yi_temp < print_yoffset) { yi_temp = print_yoffset; }
					// A point is kept only when it has moved more than thresh in x or y since the
					// last kept point, which drops runs of nearly identical points.
					if ((Math.Abs(xi_temp - xlimit) > thresh) || (Math.Abs(yi_temp - ylimit) > thresh))
					{
						xi[n] = (float)xi_temp; yi[n] = (float)yi_temp;
						xlimit = xi_temp; ylimit = yi_temp;
						n++;
					}
					// The buffer is drawn when it is full or at the last index, and only if it
					// holds at least two points; the next batch starts from the next kept point.
					if ((n >= 1024) || (l >= j - 1))
					{
						if (n >= 2)
						{
							PointF[] points = new PointF[n];
							for (i = 0; i < n; i++) { points[i].X = xi[i]; points[i].Y = yi[i]; }
							gr.DrawLines(pen, points);
							n = 0;
						}
					}
				}
			}
			else
			{
				// Steps by 3 and keeps, from l-1, l and l+1, the value with the largest magnitude,
				// with its sign, so narrow peaks survive the thinning.
				for (int l = (i + 1); l < (j - 1); l += 3)
				{
					xi_temp = (f1 - gp.offset_f2_trace + (double)l * gp.hzperpt_f2_trace) / xb + print_xoffset;
					double temp1 = array[l];
					if (Math.Abs(array[l - 1]) > Math.Abs(temp1)) { temp1 = array[l - 1]; }
					if (Math.Abs(array[l + 1]) > Math.Abs(temp1)) { temp1 = array[l + 1]; }

					yi_temp = ysize - (double)(temp1 * yscale) + print_yoffset;
					if (yi_temp < print_yoffset) { yi_temp = print_yoffset; }
					if ((Math.Abs(xi_temp - xlimit) > thresh) || (Math.Abs(yi_temp - ylimit) > thresh))
					{
						xi[n] = (float)xi_temp; yi[n] = (float)yi_temp;
						xlimit = xi_temp; ylimit = yi_temp;
						n++;
					}
					// l >= j - 4 marks the last stride; for i 0 and j 50000 the last l is 49996,
					// which meets the test.
					if ((n >= 1024) || (l >= j - 4))
					{
						if (n >= 2)
						{
							PointF[] points = new PointF[n];
							for (i = 0; i < n; i++) { points[i].X = xi[i]; points[i].Y = yi[i]; }
							gr.DrawLines(pen, points);
							n = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the F2 trace running vertically, with intensity running horizontally. Each kept
		/// point is joined to the previous one with its own DrawLine, and there is no strided
		/// thinning for long ranges.
		/// </summary>
		public static void print_spect_f2_rotated(Graphics gr, Pen pen, double f1, double f2, double yscale, double[] array, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp)
		{
			int i, j;
			double xi, yi, xlimit, ylimit, yb, xb;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			yb = ysize / (double)(gp.dysize);
			// The negative xb makes positions fall from xsize + print_xoffset at f1 toward
			// print_xoffset at f2.
			xb = -(f1 - f2) / (double)(xsize - 1.0);
			yscale *= yb;
			i = (int)((gp.offset_f2_trace - f1) / gp.hzperpt_f2_trace);
			j = (int)((gp.offset_f2_trace - f2) / gp.hzperpt_f2_trace);
			if (i < 0) { i = 0; }
			if (j >= gp.size_f2_trace) { j = gp.size_f2_trace; }

			yi = ysize - (double)(array[i]) * yscale + print_yoffset;
			xlimit = xsize + print_xoffset;
			ylimit = yi;

			for (int l = i; l < j; l++)
			{
				xi = xsize + (f1 - gp.offset_f2_trace + (double)l * gp.hzperpt_f2_trace) / xb + print_xoffset;
				yi = ysize - (double)(array[l]) * yscale + print_yoffset;
				// Here the intensity coordinate is clamped at 0, not at print_yoffset.
				if (yi < 0) { yi = 0; }
				if ((Math.Abs(xi - xlimit) > thresh) || (Math.Abs(yi - ylimit) > thresh))
				{
					// The arguments are given as (y, x), so the frequency position becomes the
					// vertical coordinate and the intensity the horizontal one.
					gr.DrawLine(pen, (float)ylimit, (float)xlimit, (float)yi, (float)xi);
					xlimit = xi;
					ylimit = yi;
				}
			}
		}

		/// <summary>
		/// Draws the F1 trace running vertically, using the same batched polylines and threshold
		/// skipping as print_spect_f2. f1 sits at the bottom, at xsize + print_xoffset, because xb
		/// is negative.
		/// </summary>
		public static void print_spect_f1(Graphics gr, Pen pen, double f1, double f2, double yscale, double[] array, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp)
		{
			int i, j, n = 0;
			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			float[] yi = new float[1024];
			float[] xi = new float[1024];
			double yb, xb, yi_temp, xi_temp, xlimit, ylimit;

			yb = ysize / (double)(gp.dysize);
			xb = -(f1 - f2) / (double)(xsize - 1.0);
			yscale *= yb;
			i = (int)((gp.offset_f1_trace - f1) / gp.hzperpt_f1_trace);
			j = (int)((gp.offset_f1_trace - f2) / gp.hzperpt_f1_trace);
			if (i < 0) { i = 0; }
			if (j >= gp.size_f1_trace) { j = gp.size_f1_trace; }

			yi_temp = ysize - (double)(array[i] * yscale) + print_yoffset;
			xlimit = xsize + print_xoffset;
			ylimit = yi_temp;

			// Ranges of 20000 points or more take the strided path that keeps the largest
			// magnitude of each group of three.
			if ((j - i) < 20000)
			{
				for (int l = i; l < j; l++)
				{
					xi_temp = xsize + (f1 - gp.offset_f1_trace + (double)l * gp.hzperpt_f1_trace) / xb + print_xoffset;
					yi_temp = ysize - (double)(array[l] * yscale) + print_yoffset;
					if (yi_temp < 0) { yi_temp = 0; }
					if ((Math.Abs(xi_temp - xlimit) > thresh) || (Math.Abs(yi_temp - ylimit) > thresh))
					{
						xi[n] = (float)xi_temp; yi[n] = (float)yi_temp;
						xlimit = xi_temp; ylimit = yi_temp;
						n++;
					}
					if ((n >= 1024) || (l >= j - 1))
					{
						if (n >= 2)
						{
							PointF[] points = new PointF[n];
							// X and Y are filled from the swapped buffers, so the frequency
							// position runs down the page and the intensity across it.
							for (i = 0; i < n; i++) { points[i].X = yi[i]; points[i].Y = xi[i]; }
							gr.DrawLines(pen, points);
							n = 0;
						}
					}
				}
			}
			else
			{
				for (int l = (i + 1); l < (j - 1); l += 3)
				{
					xi_temp = xsize + (f1 - gp.offset_f1_trace + (double)l * gp.hzperpt_f1_trace) / xb + print_xoffset;
					double temp1 = array[l];
					if (Math.Abs(array[l - 1]) > Math.Abs(temp1)) { temp1 = array[l - 1]; }
					if (Math.Abs(array[l + 1]) > Math.Abs(temp1)) { temp1 = array[l + 1]; }
					yi_temp = ysize - (double)(temp1 * yscale) + print_yoffset;
					if (yi_temp < 0) { yi_temp = 0; }
					if ((Math.Abs(xi_temp - xlimit) > thresh) || (Math.Abs(yi_temp - ylimit) > thresh))
					{
						xi[n] = (float)xi_temp; yi[n] = (float)yi_temp;
						xlimit = xi_temp; ylimit = yi_temp;
						n++;
					}
					if ((n >= 1024) || (l >= j - 4))
					{
						if (n >= 2)
						{
							PointF[] points = new PointF[n];
							for (i = 0; i < n; i++) { points[i].X = yi[i]; points[i].Y = xi[i]; }
							gr.DrawLines(pen, points);
							n = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the F1 trace horizontally, from print_xoffset at f1 toward the right. Each kept
		/// point is joined to the previous one with a separate DrawLine.
		/// </summary>
		public static void print_spect_f1_rotated(Graphics gr, Pen pen, double f1, double f2, double yscale, double[] array, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp)
		{
			int i, j;
			double xi, yi, xlimit, ylimit, yb, xb;

			xsize *= (double)scale;
			ysize *= (double)scale;
			print_xoffset *= (double)scale;
			print_yoffset *= (double)scale;

			// yb is negative here, so adding array*yscale to ysize moves a positive value upward,
			// the same as subtracting in the other traces.
			yb = -ysize / (double)(gp.dysize);
			xb = (f1 - f2) / (double)(xsize - 1.0);
			yscale *= yb;
			i = (int)((gp.offset_f1_trace - f1) / gp.hzperpt_f1_trace);
			j = (int)((gp.offset_f1_trace - f2) / gp.hzperpt_f1_trace);
			if (i < 0) { i = 0; }
			if (j >= gp.size_f1_trace) { j = gp.size_f1_trace; }

			yi = ysize + (double)(array[i]) * yscale + print_yoffset;
			xlimit = print_xoffset;
			ylimit = yi;

			for (int l = i; l < j; l++)
			{
				xi = (f1 - gp.offset_f1_trace + (double)l * gp.hzperpt_f1_trace) / xb + print_xoffset;
				yi = ysize + (double)(array[l]) * yscale + print_yoffset;
				// Heights above the top of the strip are clamped to print_yoffset.
				if (yi < print_yoffset) { yi = print_yoffset; }
				if ((Math.Abs(xi - xlimit) > thresh) || (Math.Abs(yi - ylimit) > thresh))
				{
					gr.DrawLine(pen, (float)xlimit, (float)ylimit, (float)xi, (float)yi);
					xlimit = xi; ylimit = yi;
				}
			}
		}
	}
}
