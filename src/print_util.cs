using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace SpinWorks
{
	/// <summary>
	/// Draws the 1D page, the 1D counterpart of print_util_2D. Sizes and offsets are in page
	/// units (millimetres on the printer); every routine with a scale multiplies them by it, so the
	/// metafile pages draw the same page in pixels.
	/// </summary>
	static class print_util
	{
		/// <summary>The page settings that Page Setup edits and print and preview copy.</summary>
		public static PrintDocument master_pdoc;

		static readonly string[] window_names = { "NONE", "Exponential", "Lorentz to Gauss", "Sine", "Sine Squared", "TRAF", "TRAFS", "Gaussian" };

		/// <summary>
		/// Draws array from f1 to f2 (Hz, f1 &gt; f2); point k sits at q.offset - k*q.hzperpt and
		/// at height array[k]*yscale + yoffset above the bottom of the plot.
		/// </summary>
		public static void print_spect(Graphics gr, Pen pen, double f1, double f2, double yscale, double yoffset, double[] array, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q)
		{
			plot_line(gr, pen, f1, f2, yscale * scale, yoffset * scale, array, q.offset, q.hzperpt, q.SI, thresh * scale, xsize * scale, ysize * scale, print_xoffset * scale, print_yoffset * scale);
		}

		/// <summary>
		/// Stack-trace version: the trace keeps its own axis, and label is written just above its
		/// baseline at the left end. The sizes come already scaled.
		/// </summary>
		public static void print_spect(Graphics gr, Pen pen, double f1, double f2, double yscale, double yoffset, trace tr, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset, string label, global_par gp)
		{
			if (tr == null) return;
			Font font = new Font("Verdana", gp.peak_font_height, FontStyle.Regular, GraphicsUnit.Millimeter);
			SolidBrush brush = new SolidBrush(pen.Color);
			gr.DrawString(label, font, brush, (float)print_xoffset, (float)(print_yoffset + ysize - yoffset - font.GetHeight(gr)));
			plot_line(gr, pen, f1, f2, yscale, yoffset, tr.data, tr.offset, tr.hzperpt, tr.size, thresh, xsize, ysize, print_xoffset, print_yoffset);
			brush.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// The polyline of print_spect. A point is kept only when it moves more than thresh from
		/// the last kept one; over 40000 points each run of 3 is drawn as its largest magnitude.
		/// Points above the plot are held at its top edge; lines go out 1024 points at a time.
		/// </summary>
		private static void plot_line(Graphics gr, Pen pen, double f1, double f2, double yscale, double yoffset, double[] array, double offset, double hzperpt, int size, double thresh, double xsize, double ysize, double print_xoffset, double print_yoffset)
		{
			if (array == null) return;
			double xb = (f1 - f2) / xsize;
			int i = Math.Max(0, (int)((offset - f1) / hzperpt));
			int j = Math.Min(Math.Min(size, array.Length), (int)((offset - f2) / hzperpt) + 1);
			int step = (j - i) > 40000 ? 3 : 1;
			PointF[] pts = new PointF[1024];
			int n = 0;
			for (int k = i; k < j; k += step)
			{
				double v = array[k];
				for (int m = k + 1; m < Math.Min(k + step, j); m++)
					if (Math.Abs(array[m]) > Math.Abs(v)) v = array[m];
				double x = print_xoffset + (f1 - offset + k * hzperpt) / xb;
				double y = Math.Max(print_yoffset, print_yoffset + ysize - (v * yscale + yoffset));
				if (n == 0 || Math.Abs(x - pts[n - 1].X) > thresh || Math.Abs(y - pts[n - 1].Y) > thresh)
					pts[n++] = new PointF((float)x, (float)y);
				if (n == pts.Length)
				{
					gr.DrawLines(pen, pts);
					pts[0] = pts[n - 1];
					n = 1;
				}
			}
			if (n >= 2)
			{
				Array.Resize(ref pts, n);
				gr.DrawLines(pen, pts);
			}
		}

		/// <summary>
		/// Draws each integral (plot_integrals) as the running sum of data_array + bias + slope*(k-i)
		/// over its region, and with plot_integral_values its scaled value written vertically in the
		/// bottom 10 units of the plot above a bar under the region. The values are those the
		/// screen stored.
		/// </summary>
		public static void print_integ(Graphics gr, Pen pen, Font font, double f1, double f2, double yscale, double yoffset, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q)
		{
			if (gp.data_array == null) return;
			yscale *= scale;
			yoffset *= scale;
			xsize *= scale;
			ysize *= scale;
			print_xoffset *= scale;
			print_yoffset *= scale;
			double xb = (f1 - f2) / xsize;
			double bottom = print_yoffset + ysize;
			SolidBrush brush = new SolidBrush(pen.Color);
			string integ_format = "{0:F" + gp.int_digits + "}";

			for (int l = 0; l < gp.n_integrals; l++)
			{
				integ_info r = gp.integrals[l];
				if (r == null) break;
				if (r.start <= -1e30) continue;
				int i = Math.Max(0, (int)Math.Round((q.offset - r.start) / q.hzperpt));
				int j = Math.Min(Math.Min(q.SI, gp.data_array.Length) - 1, (int)Math.Round((q.offset - r.end) / q.hzperpt));
				double xi = print_xoffset + (f1 - q.offset + i * q.hzperpt) / xb;
				double xj = print_xoffset + (f1 - q.offset + j * q.hzperpt) / xb;
				if (gp.plot_integrals)
				{
					List<PointF> pts = new List<PointF>();
					double integral = 0.0;
					for (int k = i; k < j; k++)
					{
						integral += gp.data_array[k] + r.bias + r.slope * (k - i);
						double x = print_xoffset + (f1 - q.offset + k * q.hzperpt) / xb;
						double y = Math.Min(bottom, Math.Max(print_yoffset, bottom - (integral * yscale + yoffset)));
						if (x >= print_xoffset && x <= print_xoffset + xsize)
							pts.Add(new PointF((float)x, (float)y));
					}
					if (pts.Count >= 2) gr.DrawLines(pen, pts.ToArray());
				}
				if (gp.plot_integral_values && Math.Min(xi, xj) < print_xoffset + xsize && Math.Max(xi, xj) > print_xoffset)
				{
					string s = string.Format(SW_main.num_format, integ_format, r.scaled).Trim();
					draw_vertical(gr, s, font, brush, (xi + xj) / 2.0 - font.GetHeight(gr) / 2.0, bottom - 10.0 * scale);
					gr.DrawLine(pen, (float)xi, (float)(bottom - 0.5 * scale), (float)xj, (float)(bottom - 0.5 * scale));
				}
			}
			brush.Dispose();
		}

		/// <summary>
		/// Text running downwards from (x, y), its line x..x+height, as StringFormatFlags.DirectionVertical
		/// places it; drawn rotated, which Mono's GDI+ also renders.
		/// </summary>
		private static void draw_vertical(Graphics gr, string s, Font font, Brush brush, double x, double y)
		{
			System.Drawing.Drawing2D.GraphicsState state = gr.Save();
			gr.TranslateTransform((float)x + font.GetHeight(gr), (float)y);
			gr.RotateTransform(90.0f);
			gr.DrawString(s, font, brush, 0.0f, 0.0f);
			gr.Restore(state);
		}

		/// <summary>
		/// The frequency axis along the bottom of the plot, from f1 on the left to f2, the
		/// horizontal twin of print_util_2D.print_y_axis. In ppm (axis_unit 1) the values are
		/// divided by q_ind.SF when a rotated 2D plot puts the indirect frequencies here, else by
		/// q.SF.
		/// </summary>
		public static void print_axis(Graphics gr, Pen pen, Font font, double f1, double f2, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q, data_par q_ind)
		{
			if (gp.axis_unit == 1)
			{
				double sf = (gp.rotate_2D && gp.display_mode == 1) ? q_ind.SF : q.SF;
				f1 /= sf;
				f2 /= sf;
			}
			string caption = gp.axis_unit == 0 ? "Hz" : "PPM";
			if (gp.display_mode != 0)
			{
				bool threed = q.data_mode == (int)SW_main.modes.MODE_3D;
				if (!gp.rotate_2D) caption += threed ? " X (F3)" : " (F2)";
				else if (threed && gp.mode_3D == (int)SW_main.modes_3D.XY) caption += " Y (F2)";
				else if (threed && gp.mode_3D == (int)SW_main.modes_3D.XZ) caption += " Z (F1)";
				else caption += " (F1)";
			}
			draw_axis(gr, pen, font, f1, f2, xsize * scale, ysize * scale, print_xoffset * scale, print_yoffset * scale, 3.5 * scale, caption, gp);
		}

		/// <summary>
		/// The time axis in seconds, rising from t1 on the left to t2. Its ticks are as long as the
		/// font is high, the font's unit being the page's.
		/// </summary>
		public static void print_fid_axis(Graphics gr, Pen pen, Font font, double t1, double t2, double xsize, double ysize, double print_xoffset, double print_yoffset, global_par gp, data_par q)
		{
			if (q.TD == 0) return;
			draw_axis(gr, pen, font, t1, t2, xsize, ysize, print_xoffset, print_yoffset, font.Size, "Sec", gp);
		}

		/// <summary>
		/// Axis line along y = print_yoffset + ysize with value a at the left end and b at the right.
		/// The step is 0.02, 0.05, 0.1 or 0.2 times the power of ten of the span; every second tick
		/// (multiples of twice the step) is long, labelled and, with plot_grid, carries a dashed
		/// grid line. Labels that would cover the caption at the left end are left out.
		/// </summary>
		private static void draw_axis(Graphics gr, Pen pen, Font font, double a, double b, double xsize, double ysize, double print_xoffset, double print_yoffset, double tick, string caption, global_par gp)
		{
			double span = Math.Abs(a - b);
			if (span < 0.000001) return;
			double f = span, e = 1.0;
			while (f >= 10.0) { f /= 10.0; e *= 10.0; }
			while (f < 1.0) { f *= 10.0; e /= 10.0; }
			double step = (f < 2.0 ? 0.05 : f < 5.0 ? 0.1 : 0.2) * e;
			int digits = Math.Max(0, (int)Math.Ceiling(-Math.Log10(step) - 1e-9));

			SolidBrush sb = new SolidBrush(pen.Color);
			Pen pen_grid = new Pen(pen.Color, pen.Width / 2.0f);
			pen_grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			StringFormat centre = new StringFormat();
			centre.Alignment = StringAlignment.Center;
			float y = (float)(print_yoffset + ysize);
			float ylab = (float)(y + 1.15 * tick);

			gr.DrawLine(pen, (float)print_xoffset, y, (float)(print_xoffset + xsize), y);
			gr.DrawString(caption, font, sb, (float)print_xoffset, ylab);
			double xmin_label = print_xoffset + gr.MeasureString(caption + "  ", font).Width;
			for (long k = (long)Math.Ceiling(Math.Min(a, b) / step); k * step <= Math.Max(a, b); k++)
			{
				float x = (float)(print_xoffset + (k * step - a) / (b - a) * xsize);
				if (k % 2 != 0)
				{
					gr.DrawLine(pen, x, y, x, (float)(y + tick * 1.5 / 3.5));
					continue;
				}
				gr.DrawLine(pen, x, y, x, (float)(y + tick));
				if (gp.plot_grid) gr.DrawLine(pen_grid, x, y, x, (float)print_yoffset);
				string txt = string.Format(SW_main.num_format, "{0:F" + digits + "}", k * step);
				if (x - gr.MeasureString(txt, font).Width / 2.0 > xmin_label)
					gr.DrawString(txt, font, sb, x, ylab, centre);
			}
			sb.Dispose();
			pen_grid.Dispose();
			centre.Dispose();
		}

		/// <summary>
		/// The first two columns of print_util_2D.print_parameters_2D for 1D data, below the plot:
		/// acquisition, then processing. Hz/cm is printed only at scale 1, where a unit is a mm.
		/// </summary>
		public static void print_parameters(Graphics gr, Font font, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q)
		{
			float lf = (float)(1.5 * gp.par_font_height) * scale;
			float vsize = (float)(gp.plot_xsize / 3.0 + 10) * scale;
			xsize *= scale;
			float xs = (float)(print_xoffset * scale + 0.5 * scale);
			float ys = (float)(print_yoffset * scale + (gp.plot_ysize + 12.0) * scale);

			string s = q.data_path.Length > 34 ? "..." + q.data_path.Remove(0, q.data_path.Length - 34) : q.data_path;
			if (q.data_type == (int)SW_main.data_types.VNMR) s = string.Format("{0}  block# {1}", s, gp.vblock);
			string[] acq = {
				"file: " + s,
				"expt: " + q.pulse_sequence,
				string.Format(SW_main.num_format, "transmitter freq: {0:F6} MHz", q.SFO1),
				string.Format("time domain size: {0} points", q.TD),
				q.TD != 0 ? string.Format(SW_main.num_format, "width: {0:F2} Hz = {1:F4} ppm = {2:F4} Hz/pt", q.SFO1 * q.SW, q.SW, q.SFO1 * q.SW / q.TD)
					: string.Format(SW_main.num_format, "width: {0:F2} Hz = {1:F4} ppm", q.SF * q.SW, q.SW),
				string.Format("number of scans: {0}", q.NS) };
			string[] proc = {
				string.Format(SW_main.num_format, "freq. of 0 ppm: {0:F7} MHz", q.SF),
				string.Format("processed size: {0} complex points", q.SI),
				"window function: " + (q.WDW >= 0 && q.WDW < window_names.Length ? window_names[q.WDW] : q.WDW.ToString()),
				(q.WDW == 1 || q.WDW == 2 || q.WDW == 5 || q.WDW == 6 || q.WDW == 7) ? string.Format(SW_main.num_format, "LB: {0:F3}    GF: {1:F3}", q.LB, q.GB)
					: string.Format(SW_main.num_format, "shift: {0:F1} degrees", q.ssb),
				scale == 1 ? string.Format(SW_main.num_format, "Hz/cm: {0:F3}    ppm/cm: {1:F5}", (gp.freq1 - gp.freq2) / (xsize / 10.0), ((gp.freq1 - gp.freq2) / q.SFO1) / (xsize / 10.0)) : "" };

			for (int i = 0; i < acq.Length; i++) gr.DrawString(acq[i], font, Brushes.Black, xs, ys + i * lf);
			for (int i = 0; i < proc.Length; i++) gr.DrawString(proc[i], font, Brushes.Black, xs + vsize, ys + i * lf);
		}

		/// <summary>
		/// Peak frequencies written vertically along the top of the plot (in ppm with peak_unit 1),
		/// as graph_util.draw_peaks: crowded labels are pushed apart, and a bent leader line joins
		/// each label to its peak's position.
		/// </summary>
		public static void print_peaks(Graphics gr, Pen pen, Font font, double f1, double f2, double xsize, double ysize, double print_xoffset, double print_yoffset, float scale, global_par gp, data_par q)
		{
			xsize *= scale;
			print_xoffset *= scale;
			print_yoffset *= scale;
			double xb = (f1 - f2) / xsize;
			double h = font.GetHeight(gr);
			int n = gp.n_peaks;
			double[] xpos = new double[n];
			double[] xpos2 = new double[n];
			for (int i = 0; i < n; i++)
				xpos[i] = xpos2[i] = print_xoffset + (f1 - gp.peaks[i].freq) / xb;

			// Moves one crowded label a twelfth of a line left and one right per pass, until no
			// neighbours are closer than a line height (at most 1200 passes).
			bool flag = true;
			for (int pass = 0; pass < 1200 && flag; pass++)
			{
				flag = false;
				for (int i = 0; i < n - 1; i++)
					if (Math.Abs(xpos2[i + 1] - xpos2[i]) < h) { xpos2[i] -= h / 12.0; flag = true; break; }
				for (int i = n - 1; i > 0; i--)
					if (Math.Abs(xpos2[i - 1] - xpos2[i]) < h) { xpos2[i] += h / 12.0; flag = true; break; }
			}

			SolidBrush brush = new SolidBrush(pen.Color);
			string pp_format = "{0:F" + gp.pp_digits + "}";
			for (int i = 0; i < n; i++)
			{
				if (xpos2[i] < print_xoffset || xpos2[i] > print_xoffset + xsize) continue;
				double v = gp.peak_unit == 1 ? gp.peaks[i].freq / q.SF : gp.peaks[i].freq;
				string label = string.Format(SW_main.num_format, pp_format, v);
				float top = (float)(print_yoffset + 1.0 * scale);
				float end = top + gr.MeasureString(label, font).Width;
				draw_vertical(gr, label, font, brush, xpos2[i] - h / 2.0, top);
				PointF[] leader = {
					new PointF((float)xpos2[i], (float)(end + h / 2)), new PointF((float)xpos2[i], (float)(end + h)),
					new PointF((float)xpos[i], (float)(end + 1.5 * h)), new PointF((float)xpos[i], (float)(end + 2 * h)) };
				gr.DrawLines(pen, leader);
			}
			brush.Dispose();
		}
	}
}
