/*
 * Turns raw time-domain signal data into a spectrum. load_fid reads a file into gp.fid, applies a
 * shift and sign changes, and copies the result into gp.proc_buffer as interleaved real/imaginary
 * pairs. do_fp_and_bias scales the first point and can subtract a DC offset. circular_ls can
 * rotate the samples. do_fft transforms the buffer in place, and extract_data splits it into real
 * and imaginary arrays. Afterwards do_phase, dsp_phase and rev_data act on those arrays, and do_mc
 * or do_ps can reduce them to magnitude or power.
 */
using System;
using System.Windows.Forms;


namespace SpinWorks
{
	public static class Fft
	{

		/// <summary>
		/// In-place radix-2 complex FFT on interleaved re/im pairs; npairs must be a power of two
		/// and data must hold 2*npairs values. Indices are 1-based, so element k is read as
		/// data[k-1]. sign selects the transform direction through theta, and no 1/N scaling is
		/// applied.
		/// </summary>
		public static void fft(double[] data, int npairs, int sign)
		{
			int dim = 2 * npairs;
			int i = 1, m;
			int j = 1;
			int istep;
			int mmax;
			double wtemp;
			double wpr, wpi, wr, wi, theta;
			double tempr, tempi;
			double tmp;
			// Bit-reversal reordering: j walks each pair while i tracks the bit-reversed position,
			// and each pair is swapped once when i > j. With npairs=4, only complex elements 1 and
			// 2 swap, giving order 0,2,1,3.
			for( ;  j < dim; j += 2)
			{
				if( i > j)
				{
					tmp = data[i-1];
					data[i-1] = data[j-1];
					data[j-1] = tmp;
					tmp = data[i];
					data[i] = data[j];
					data[j] = tmp;
				}
				m = dim/2;
				while (m >= 2 && i > m)
				{
					i-= m;
					m= m/2;
				}
				i += m;
			}
			// Butterfly passes: mmax doubles each pass (2,4,8 … values), combining blocks of
			// mmax/2 pairs into blocks of mmax/2*2 pairs.
			for(mmax = 2;  dim > mmax; mmax = istep)
			{
				istep = 2*mmax;
				theta = 2.0 * System.Math.PI / ((double) sign * (double) mmax);
				wtemp = System.Math.Sin(0.5*theta);
				// wpr equals cos(theta)-1, so the update below rotates (wr,wi) by theta without
				// calling Cos or Sin inside the inner loops.
				wpr = -2.0 * wtemp * wtemp;
				wpi = System.Math.Sin(theta);
				wr = 1.0;
				wi = 0.0;
				for(m = 1;  m < mmax; m += 2)
				{
					j = m;
					while( j <= dim)
					{
						i = j + mmax;
						tempr = wr*data[i - 1] - wi*data[i];
						tempi = wr*data[i] + wi*data[i - 1];
						data[i - 1] = data[j - 1] - tempr;
						data[i] = data[j] - tempi;
						data[j - 1] = data[j - 1]+tempr;
						data[j] = data[j] + tempi;
						j += istep;
					}
					wtemp = wr;
					wr = wtemp * wpr - wi * wpi + wr;
					wi = wi * wpr + wtemp *wpi +wi;
				}
			}
		}

		/// <summary>
		/// Applies a phase correction in degrees: ph_0 at point 0, rising linearly by ph_1 across
		/// size points. Each point is rotated by that angle. If an exception occurs, points already
		/// rotated keep their new values.
		/// </summary>
		public static void do_phase(double[] reals, double[] imags, int size, double ph_0, double ph_1)
		{

			double phase, real, imag;

			try
			{
				int i = 0;
				for(i = 0; i < size; i++)
				{
					// 0.017453293 is pi/180, converting degrees to radians.
					phase = 0.017453293 * (ph_0 + ((double) i/ (double) size) * ph_1);

					real = reals[i];
					imag = imags[i];

					reals[i] = real * System.Math.Cos(phase) - imag * System.Math.Sin(phase);
					imags[i] = imag * System.Math.Cos(phase) + real * System.Math.Sin(phase);
				}
			}
			catch(Exception exc)
			{
				util.show_and_log("do_phase: " + exc.Message);
			}
		}


		/// <summary>
		/// Replaces each real value with the modulus sqrt(re²+im²). imags is not changed.
		/// </summary>
		public static void do_mc(double[] reals, double[] imags, int size)
		{
			try
			{
				for (int i = 0; i < size; i++)
					reals[i] = System.Math.Sqrt(reals[i] * reals[i] + imags[i] * imags[i]);
			}
			catch(Exception exc)
			{
				util.show_and_log("do_mc: " + exc.Message);
				return;
			}
			imags = null;
		}

		/// <summary>
		/// Same as do_mc but stores re²+im² (power), without the square root.
		/// </summary>
		public static void do_ps(double[] reals, double[] imags, int size)
		{
			try
			{

				for (int i = 0; i < size; i++)
					reals[i] = reals[i] * reals[i] + imags[i] * imags[i];
			}
			catch(Exception exc)
			{
				util.show_and_log("do_ps: " + exc.Message);
				return;
			}
			imags = null;
		}

		/// <summary>
		/// td_t is the number of samples that may hold data, capped at 2*SI.
		/// </summary>
		public static void do_fft(double[] proc_buffer, int td_eff, int SI, int aq_mode)
		{
			int i, td_t;

			if (td_eff > 2 * SI)
				td_t = 2 * SI;
			else
				td_t = td_eff;

			if (aq_mode == 1)
			{
				// For aq_mode 1, real-only samples are spread into the even (real) slots with zero
				// imaginary parts. The loop runs downward so no source is overwritten before it is
				// read. With td_t=4, samples 1,2,3 move to 2,4,6 and 1,3,5 become 0.
				for (i = td_t - 1; i > 0; i--)
				{
					proc_buffer[2 * i] = proc_buffer[i];
					proc_buffer[i] = 0;
				}
			}
			switch (aq_mode)
			{
				case 0:
				case 2: //bruker mode 1
				case 3: //bruker mode 0

					fft(proc_buffer, SI, 1);
					break;
				case 1:
					// Spreading doubles the length, so 2*SI pairs are transformed; load_fid
					// allocates 4*SI values for this mode.
					fft(proc_buffer, 2 * SI, 1);
					break;
			}
		}

		/// <summary>
		/// Removes a phase ramp from 1D data (row_id &lt; 0, double arrays) or from one row of 2D
		/// data (float arrays). A total phase in degrees is chosen from DSPFVS and DECIM. A DECIM
		/// missing from a table leaves phase at 0, so no change is made.
		/// </summary>
		public static void dsp_phase(int row_id, global_par gp, data_par q)
		{

			double phase = 0.0;
			double real, imag, dphase;

			if (q.DSPFVS == 10 && q.aq_mode != 3)
			{
				switch (q.DECIM)
				{
					case 2:
						phase = +16110.0;
						break;
					case 3:
						phase = 12060.0;
						break;
					case 4:
						phase = 23985.0;
						break;
					case 6:
						phase = 21270.0;
						break;
					case 8:
						phase = 24682.5;
						break;
					case 12:
						phase = 21735.0;
						break;
					case 16:
						phase = 25031.25;
						break;
					case 24:
						phase = 21967.5;
						break;
					case 32:
						phase = 25205.62;
						break;
					case 48:
						phase = 22083.75;
						break;
					case 64:
						phase = 25292.8;
						break;
					case 96:
						phase = 22141.87;
						break;
					case 128:
						phase = 25336.4;
						break;
					case 192:
						phase = 22170.93;
						break;
					case 256:
						phase = 25358.2;
						break;
					case 384:
						phase = 22185.46;
						break;
					case 512:
						phase = 25369.1;
						break;
					case 768:
						phase = 22192.73;
						break;
					case 1024:
						phase = 25374.55;
						break;
					case 1536:
						phase = 22196.36;
						break;
					case 2048:
						phase = 25377.27;
						break;
				}
			}


			else if (q.DSPFVS == 11 && q.aq_mode != 3)
			{
				switch (q.DECIM)
				{
					case 2:
						phase = +16560.0;
						break;
					case 3:
						phase = 13140.0;
						break;
					case 4:
						phase = 17280.0;
						break;
					case 6:
						phase = 18060.0;
						break;
					case 8:
						phase = 19170.0;
						break;
					case 12:
						phase = 25020.0;
						break;
					case 16:
						phase = 26010.0;
						break;
					case 24:
						phase = 25260.0;
						break;
					case 32:
						phase = 26190.0;
						break;
					case 48:
						phase = 25380.0;
						break;
					case 64:
						phase = 26280.0;
						break;
					case 96:
						phase = 25440.0;
						break;
					case 128:
						phase = 26100.0;
						break;
					case 192:
						phase = 25680.0;
						break;
					case 256:
						phase = 26010.0;
						break;
					case 384:
						phase = 25800.0;
						break;
					case 512:
						phase = 25965.0;
						break;
					case 768:
						phase = 25860.0;
						break;
					case 1024:
						phase = 25942.5;
						break;
					case 1536:
						phase = 25890.0;
						break;
					case 2048:
						phase = 25931.25;
						break;
				}

			}

			else if (q.DSPFVS == 12 && q.aq_mode != 3)
			{
				switch (q.DECIM)
				{
					case 2:
						phase = +16560.0;
						break;
					case 3:
						phase = 13140.0;
						break;
					case 4:
						phase = 17280.0;
						break;
					case 6:
						phase = 18060.0;
						break;
					case 8:
						phase = 19170.0;
						break;
					case 12:
						phase = 25020.0;
						break;
					case 16:
						phase = 25785.0;
						break;
					case 24:
						phase = 25260.0;
						break;
					case 32:
						phase = 25965.0;
						break;
					case 48:
						phase = 25380.0;
						break;
					case 64:
						phase = 26055.0;
						break;
					case 96:
						phase = 25440.0;
						break;
					case 128:
						phase = 26100.0;
						break;
					case 192:
						phase = 25680.0;
						break;
					case 256:
						phase = 26010.0;
						break;
					case 384:
						phase = 25800.0;
						break;
					case 512:
						phase = 25965.0;
						break;
					case 768:
						phase = 25860.0;
						break;
					case 1024:
						phase = 25942.5;
						break;
					case 1536:
						phase = 25890.0;
						break;
					case 2048:
						phase = 25931.25;
						break;
				}

			}

			else if (q.DSPFVS >= 20 && q.DSPFVS <= 23 || q.aq_mode == 3)
				phase = (double) q.GRPDLY * 360.0;
			else if (q.DSPFVS == -1)
				return;
			else
			{
				util.show_and_log(string.Format("Data appears to be DSP, but with unknown DSP firmware version:\n{0} DECIM: {1}",
					q.DSPFVS, q.DECIM));
				return;
			}


			if (row_id < 0 && phase != 0.0)
			{
				if (gp.log_on) util.log_error(string.Format("DSP phasing, phase = {0:F2}", phase));

				// The ramp grows from 0 to phase over SI points. The formulas take the complex
				// conjugate of each point and rotate it by dphase, so the sign of the imaginary
				// part also flips.
				for (int i = 0; i < q.SI; i++)
				{
					dphase = 0.017453293 * ((double)i / (double) q.SI * phase);
					real = gp.data_array[i];
					imag = gp.i_data_array[i];
					gp.data_array[i] = real * System.Math.Cos(dphase) + imag * System.Math.Sin(dphase);
					gp.i_data_array[i] = real * System.Math.Sin(dphase) - imag * System.Math.Cos(dphase);
				}
			}
			else if (row_id >= 0 && phase != 0.0)
			{
				// Logs only for row 0 so that a 2D dataset logs once.
				if (gp.log_on && row_id == 0) 
					util.log_error(string.Format("DSP phasing, phase = {0:F2}", phase));

				for (int i = 0; i < q.SI; i++)
				{
					dphase = 0.017453293 * ((double)i / (double)q.SI * phase);
					real = gp.rows_real[row_id, i];
					imag = gp.rows_imag[row_id, i];
					gp.rows_real[row_id, i] = (float)(real * System.Math.Cos(dphase) + imag * System.Math.Sin(dphase));
					gp.rows_imag[row_id, i] = (float)(real * System.Math.Sin(dphase) - imag * System.Math.Cos(dphase));
				}
			}
		}

		/// <summary>
		/// Reverses the order of the first SI points of real and imaginary data in place. For odd
		/// SI the middle point stays put.
		/// </summary>
		public static void rev_data(int row_id, global_par gp, data_par q, data_par q_ind)
		{

			if (row_id < 0)
			{
				for (int i = 0; i < q.SI/2; i++)
				{
					double temp = gp.data_array[i];
					gp.data_array[i] = gp.data_array[q.SI - 1 -i];
					gp.data_array[q.SI - 1 - i] = temp;

					temp = gp.i_data_array[i];
					gp.i_data_array[i] = gp.i_data_array[q.SI - 1 - i];
					gp.i_data_array[q.SI - 1 - i] = temp;
				}
			}
			else
			{
				for (int i = 0; i < q.SI / 2; i++)
				{
					float temp = gp.rows_real[row_id, i];
					gp.rows_real[row_id, i] = gp.rows_real[row_id, q.SI - 1 - i];
					gp.rows_real[row_id, q.SI - 1 - i] = temp;

					temp = gp.rows_imag[row_id, i];
					gp.rows_imag[row_id, i] = gp.rows_imag[row_id, q.SI - 1 - i];
					gp.rows_imag[row_id, q.SI - 1 - i] = temp;
				}
			}
		}

		/// <summary>
		/// Modes 0/2/3 swap the two halves of the transform output (pairs SI/2..SI-1 go first) to
		/// move zero frequency to the centre. With SI=8, reals[4..7] come from pairs 0..3 and
		/// reals[0..3] from pairs 4..7.
		/// </summary>
		public static void extract_data(double[] proc_buffer, double[] reals, double[] imag, int SI, int aq_mode)
		{
			int i;
			switch (aq_mode)
			{
				case 0:
				case 2: //bruker mode 1
				case 3: //bruker mode 0
					for (i = SI / 2; i < SI; i++)
						reals[i] = proc_buffer[2 * (i - SI/2)];

					for (i = 0; i < SI / 2; i++)
						reals[i] = proc_buffer[2 * (i + SI/2)];
					
					for (i = SI / 2; i < SI; i++)
						imag[i] = proc_buffer[2 * (i - SI / 2) + 1];
					
					for (i = 0; i < SI / 2; i++)
						imag[i] = proc_buffer[2 * (i + SI / 2) + 1];

					break;
				case 1:
					for (i = 0; i < SI; i++)
					{
						// Mode 1 reads the first SI of the 2*SI output pairs in reverse order. At
						// i=0 it takes pair SI-1, real from index 2SI-2 and imaginary from 2SI-1.
						reals[i] = proc_buffer[2 * SI - 1 - (2 * i + 1)];
						imag[i] = proc_buffer[2 * SI - 1 - (2 * i)];
					}
					break;
			}
		}

		/// <summary>
		/// The first point is multiplied by p.fcor (its imaginary part only in complex modes).
		/// fid_bias then averages the last eighth of the td_eff samples and subtracts that mean
		/// from every pair. Settings applied are copied into q.
		/// </summary>
		public static void do_fp_and_bias(global_par gp, data_par p, data_par q)
		{
			gp.proc_buffer[0] *= p.fcor;
			if (q.aq_mode == 0 || q.aq_mode == 2 || q.aq_mode == 3) 
				gp.proc_buffer[1] *= p.fcor;
			q.fcor = p.fcor;

			if (p.fid_bias == true)
			{

				double re_tot = 0.0;
				double im_tot = 0.0;
				double re_bias = 0.0;
				double im_bias = 0.0;
				int re_bias_num = 0;
				int im_bias_num = 0;


				int start = q.td_eff - q.td_eff/ 8;
				// start is rounded up to even so it lands on a real slot. With td_eff=1024,
				// start=896 and 64 real values (896..1022) and 64 imaginary values (897..1023) are
				// averaged.
				if (start % 2 != 0) start++;
				int i;
				for(i = start ; i < q.td_eff ; i += 2)
				{
					re_tot = re_tot + gp.proc_buffer[i];
					re_bias_num++;
				}
			
				re_bias = re_tot / re_bias_num;

				for(i = start ; i < q.td_eff ; i += 2)
				{
					im_tot = im_tot + gp.proc_buffer[i + 1];
					im_bias_num++;
				}

				im_bias = im_tot / im_bias_num;

				for (i = 0; i < q.td_eff; i += 2)
				{
					gp.proc_buffer[i] = gp.proc_buffer[i] - re_bias;
					gp.proc_buffer[i + 1] = gp.proc_buffer[i + 1] - im_bias;
				}

				q.fid_bias = p.fid_bias;
			}
		}

		/// <summary>
		/// Reads the signal into gp.fid with a reader chosen by data_type. A count of zero or less
		/// returns false before any buffer is touched. Otherwise it rebuilds gp.proc_buffer and
		/// calls util.alloc_proc.
		/// </summary>
		public static bool load_fid(global_par gp, data_par p, data_par q)
		{
			long temp = -1;
			int i;
			int cls = 0;

			if (q.data_type == 1)
				temp = file_util.get_varian_fid(q.data_path, gp, q);
			else if (q.data_type == 0)
			{
				if(q.DTYPA == 2)
					temp = file_util.get_double_fid(q.data_path, q, gp);
				else
					temp = file_util.get_fid(q.data_path, q, gp);
			}
			else if (q.data_type == 4)
			{
				if (gp.fid != null)
					temp = gp.fid.Length;
			}
			else if (q.data_type == 7)
				temp = file_util.get_cdff_type_2_fid(q.data_path, gp.vblock, gp, q);
			else if (q.data_type == 5)
				temp = Simpson.read_simp_fid(q.data_path, gp, p, q);
			else if (q.data_type == 2)
				temp = jdf_util.get_jdf_fid_1D(q.data_path, gp, q);
			else if (q.data_type == 8)
				temp = file_util_Magritek.get_fid(q.data_path, q, gp);
			else if (q.data_type == 3)
				temp = tecmag_util.get_tecmag_file_1D(q.data_path, gp, p, q);

			if(temp <= 0)
			{
				util.show_and_log("cannot load FID");
				return false;
			}


			util.free_proc_buffer(gp);

			if (q.aq_mode == 0 || q.aq_mode == 2 || q.aq_mode == 3)
				util.alloc_proc_buffer(2 * p.SI, gp);
			else if (q.aq_mode == 1)
				util.alloc_proc_buffer(4 * p.SI, gp);


			int no_of_complex_pts = 0;
			// DivRem puts the remainder of left_shift/2 into no_of_complex_pts, so a nonzero value
			// means an odd shift. This only warns and processing continues.
			System.Math.DivRem(p.left_shift, 2, out no_of_complex_pts);

			if (q.aq_mode == 0 || q.aq_mode == 2 || q.aq_mode == 3)
			{
				if(no_of_complex_pts != 0)
					util.show_and_log("For complex data, left or right shift value should be even");	
			}

			 cls = p.left_shift;

			util.zero_array(gp.proc_buffer);

			// td_eff = min(TD, 2*SI), which keeps the copy inside the buffer.
			if (q.TD <= 2 * p.SI)
				q.td_eff = q.TD;
			else
				q.td_eff = 2 * p.SI;

			// A positive shift drops the first cls samples. A negative shift leaves -cls leading
			// zeros from zero_array. With cls=-2 and td_eff=10, fid[0..7] lands in buffer[2..9].
			if (cls >= 0)
			{
				for (i = 0; i < q.td_eff - cls; i++)
				{
					gp.proc_buffer[i] = gp.fid[i + cls];
				}
			}
			else if (cls < 0)
			{
				for (i = 0; i - cls < q.td_eff; i++)
				{
					gp.proc_buffer[i - cls] = gp.fid[i];
				}
			}

			// Negating every odd (imaginary) sample takes the complex conjugate of the data.
			if (q.data_type == 1 || q.data_type == 3 || q.data_type == 2 || p.REVERSE == true)
			{
				for (i = 1; i < q.td_eff; i+=2)
				{
					gp.proc_buffer[i] = -gp.proc_buffer[i];
				}
			}

			if(q.aq_mode == 1)
			{
				// Within each group of four samples, the 2nd and 3rd are negated, giving a + - - +
				// sign pattern.
				for(i = 0 ; i < q.td_eff; i+=4)
				{
					gp.proc_buffer[i + 1 ] = -gp.proc_buffer[i + 1];
					gp.proc_buffer[i + 2 ] = -gp.proc_buffer[i + 2];
				}
			}

			util.free_proc(gp);
			util.alloc_proc(gp, p, q);

			q.left_shift = p.left_shift;
			return true;
		}

		/// <summary>
		/// Rotates the first td_eff samples left by p.cls with wraparound, then records cls in q.
		/// The copy into temp keeps overwritten values available. With td_eff=6 and cls=2, [a b c d
		/// e f] becomes [c d e f a b].
		/// </summary>
		public static void circular_ls(global_par gp, data_par p, data_par q)
		{

			int i, j;

			double[] temp = new double[q.td_eff];

			for(i = 0; i < q.td_eff; i++)
				temp[i] = gp.proc_buffer[i];

			for(i = 0; i < q.td_eff - p.cls; i++)
			{
				gp.proc_buffer[i] = temp[i + p.cls];
			}

			j = 0;
			for (i = (q.td_eff - p.cls); i < q.td_eff; i++)
			{
				gp.proc_buffer[i] = temp[j];
				j++;
			}
				q.cls = p.cls;
		}
	}
}
