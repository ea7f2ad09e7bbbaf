using System;
using System.Windows.Forms;

namespace SpinWorks
{
	//This class implements common methods used to generate and optimize the decon results
	class DeconUtil
	{
		public const int MAX_PEAKS = 20;
		/// <summary>Generates the spectrum from the decon results parameters. Makes sure the peaks are inside the data limits.NOTE used to update the whole spectrum
		/// </summary>
		/// <param name="gp">global par</param> 
		/// <param name="q">data parameters</param>
		public static void genspec(global_par gp, data_par q)
		{
			if (gp.calc_array == null)
				return;

			// calc_array is zeroed up to q.SI, so it must hold at least q.SI points.
			int i = 0;
			for (; i < q.SI; i++)
				gp.calc_array[i] = 0.0;

			for (i = 0; i < gp.n_decon_peaks; i++)
			{
				int n, start, end, ii;
				double lfrac, x, e2 = 0.0, e1 = 0.0, lorz = 0.0, gauss = 0.0;

				double width = gp.decon_peaks[i].width;
				lfrac = 1.0 - gp.decon_peaks[i].gauss / 100.0;

				try
				{
					// The window reaches 60 widths either side of the peak; Convert.ToInt32 rounds
					// first, so a width under half a point gives n = 0 and the peak lands on a
					// single point.
					n = 60 * Convert.ToInt32(width / q.hzperpt);//convert everything to points
					start = (Convert.ToInt32((q.offset - gp.decon_peaks[i].freq) / q.hzperpt) - n);
				}
				catch (Exception err)
				{
					 MessageBox.Show(err.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
					 util.log_error("genspec(): " + err.Message);
					 // A failed conversion stops the whole loop, so later peaks are left out of
					 // calc_array while earlier ones stay added.
					 break;//get out of here NOTE
				}
				
				e1 = 1.0 / (width * width);//for Lorentz
				e2 = 1.0 / (width * width / 4.0);//for Gauss

				// Only start is clamped; end is derived after clamping, so a peak left of the data
				// still gets a 2n-point window from index 0.
				if (start < 0)
					start = 0;

				end = start + 2 * n;
				if (end >= q.SI)
					end = q.SI - 1;

				for (ii = start; ii <= end; ii++)
				{
					x = q.offset - ii * q.hzperpt - gp.decon_peaks[i].freq;
					
					// lfrac is the Lorentzian share; e.g. gauss = 30 gives lfrac = 0.7, so the
					// line is 70% Lorentzian and 30% Gaussian at the same height.
					lorz = lfrac * (gp.decon_peaks[i].intensity / (1.0 + 4.0 * x * x * e1));
					// 0.693147181 is ln 2, so with e2 = 4/width^2 the Gaussian falls to half
					// height at x = width/2, matching the Lorentzian, which is halved there too.
					gauss = (1.0 - lfrac) * (gp.decon_peaks[i].intensity * Math.Exp(-0.693147181 * x * x * e2));

					// Peaks are summed here, so overlapping peaks add; the single-peak overload
					// assigns instead.
					gp.calc_array[ii] += lorz + gauss;
				}
			}
		}

		/// <summary>Generates the spectrum from the nth peak in the decon_peaks[] list. Makes sure the peaks are inside the data limits.NOTE only updates the stack_trace[] list
		/// </summary>
		/// <param name="n">peak no.</param>
		/// <param name="gp">global par</param> 
		/// <param name="q">data parameters</param>
		public static void genspec(int n, global_par gp, data_par q)
		{
			if (gp.calc_array == null)
				return;

			int ii, point_limit, start, end;
            double x, e2, e1;
            double lorz, gauss;
            double lfrac;

            int i;
			// stack_trace[n] holds only peak n, cleared first so points outside its window read
			// zero.
			for (i = 0; i < q.SI; i++)
				gp.stack_trace[n].data[i] = 0.0;

			double width = gp.decon_peaks[n].width;
			lfrac = 1.0 - gp.decon_peaks[n].gauss / 100.0;

			try
			{
				point_limit = 60 * Convert.ToInt32(width / q.hzperpt);//convert everything to points
			}
			catch (Exception err)
			{
				MessageBox.Show(string.Format("DeconUtil.genspec() conversion error:\n{0}",err.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("genspec(): " + err.Message);
				return;//get out of here NOTE
			}

			e1 = 1.0 / (width * width);//for Lorentz
			e2 = 1.0 / (width * width / 4.0);//for Gauss

			try
			{
				start = (Convert.ToInt32((q.offset - gp.decon_peaks[n].freq) / q.hzperpt) - point_limit);
			}
			catch (Exception err)
			{
				MessageBox.Show(string.Format("DeconUtil.genspec() conversion error:\n{0}",err.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				util.log_error("genspec(): " + err.Message);
				return;//get out of here NOTE
			}

			if (start < 0)
				start = 0;

			end = start + 2 * point_limit;
			if (end >= q.SI)
				end = q.SI - 1;

			for (ii = start; ii <= end; ii++)
			{
				x = q.offset - ii * q.hzperpt - gp.decon_peaks[n].freq;

				lorz = lfrac * (gp.decon_peaks[n].intensity / (1.0 + 4.0 * x * x * e1));
				gauss = (1.0 - lfrac) * (gp.decon_peaks[n].intensity * Math.Exp(-0.693147181 * x * x * e2));

				gp.stack_trace[n].data[ii] = lorz + gauss;
			}
		}

		/// <summary>Performs optimization for the peak frequency in a region by incrementing or decrementing the frequency by a step and calculating the rms deviation
		/// </summary>
		/// <param name="n">peak no.</param>
		/// <param name="iter">no of iterations</param>
		/// <param name="f1">limit freq1</param>
		/// <param name="f2">limit freq2</param>
		/// <param name="step">step length</param>
		/// <param name="gp">global par</param>
		/// <param name="q">data par</param>
		public static void optimize_freq(int n, int iter, double f1, double f2, double step, global_par gp, data_par q)
		{
			double ss, ssmin;

			double ncycles = 1.0;
			// The starting deviation assumes calc_array already matches the current peaks.
			ssmin = util.rms_dev(f1, f2, gp, q);

			for (int i = 1; i <= iter; i++)
			{
				// The step is applied before any test, so each pass moves the value; when the
				// deviation rises the direction reverses and the step halves (1, -0.5, 0.25, ...),
				// so the search narrows around a minimum without ever undoing the bad move.
				gp.decon_peaks[n].freq += ncycles * step;
				genspec(gp, q);

				ss = util.rms_dev(f1, f2, gp, q);
				if (ss > ssmin)
					ncycles = -ncycles / 2.0;//we went the wrong way

				// The last deviation is kept even if it was worse, so the next comparison is
				// against the current position, not the best one seen.
				ssmin = ss;
			}
		}

		/// <summary>Performs optimization for the peak intensity in a region by incrementing or decrementing the intensity by a step and calculating the rms deviation
		/// </summary>
		/// <param name="n">peak no.</param>
		/// <param name="iter">no of iterations</param>
		/// <param name="f1">limit freq1</param>
		/// <param name="f2">limit freq2</param>
		/// <param name="step">step length</param>
		/// <param name="gp">global par</param>
		/// <param name="q">data par</param>
		public static void optimize_amp(int n, int iter, double f1, double f2, double step, global_par gp, data_par q)
		{
			double ss, ssmin;

			double ncycles = 1.0;
			ssmin = util.rms_dev(f1, f2, gp,q);

			for (int i = 1; i <= iter; i++)
			{
				gp.decon_peaks[n].intensity += ncycles * step;
				genspec(gp, q);

				ss = util.rms_dev(f1, f2, gp,q);
				if (ss > ssmin)
					ncycles = -ncycles / 2.0;//we went the wrong way

				ssmin = ss;
			}
		}
		/// <summary>Performs optimization for the peak width in a region by incrementing or decrementing the width by a step and calculating the rms deviation
		/// </summary>
		/// <param name="n">peak no.</param>
		/// <param name="iter">no of iterations</param>
		/// <param name="f1">limit freq1</param>
		/// <param name="f2">limit freq2</param>
		/// <param name="step">step length</param>
		/// <param name="gp">global par</param>
		/// <param name="q">data par</param>
		public static void optimize_width(int n, int iter, double f1, double f2, double step, global_par gp, data_par q)
		{
			double ss, ssmin;

			double ncycles = 1.0;
			ssmin = util.rms_dev(f1, f2, gp,q);

			for (int i = 1; i <= iter; i++)
			{
				gp.decon_peaks[n].width += ncycles * step;
				genspec(gp, q);

				ss = util.rms_dev(f1, f2, gp,q);
				if (ss > ssmin)
					ncycles = -ncycles / 2.0;//we went the wrong way

				ssmin = ss;
			}
		}

		/// <summary>Performs optimization for the gaussian/lorentzian ratio in a region by incrementing or decrementing the ratio by a step and calculating the rms deviation
		/// </summary>
		/// <param name="n">peak no.</param>
		/// <param name="iter">no of iterations</param>
		/// <param name="f1">limit freq1</param>
		/// <param name="f2">limit freq2</param>
		/// <param name="step">step length</param>
		/// <param name="gp">global par</param>
		/// <param name="q">data par</param>
		public static void optimize_gauss(int n, int iter, double f1, double f2, double step, global_par gp, data_par q)
		{
			double ss, ssmin;

			double ncycles = 1.0;
			ssmin = util.rms_dev(f1, f2, gp,q);

			// At a pure Gaussian the first step must go down, since any rise past 100 ends the
			// search.
			if (gp.decon_peaks[n].gauss >= 100.0)
				ncycles = -ncycles;

			for (int i = 1; i <= iter; i++)
			{
				gp.decon_peaks[n].gauss += ncycles * step;
				// At or below 0 the value is held at 0, the spectrum rebuilt for it, and the loop
				// ends.
				if (gp.decon_peaks[n].gauss <= 0.0)
				{
					gp.decon_peaks[n].gauss = 0.0;
					genspec(gp, q);
					break;
				}
				// At or above 100 the value is held at 100, the spectrum rebuilt for it, and the
				// method returns.
				if (gp.decon_peaks[n].gauss >= 100.0)
				{
					gp.decon_peaks[n].gauss = 100.0;
					genspec(gp, q);
					return;
				}
				
				genspec(gp, q);

				ss = util.rms_dev(f1, f2, gp,q);
				if (ss > ssmin)
					ncycles = -ncycles / 2.0;//we went the wrong way

				ssmin = ss;
			}
		}
	}
}
