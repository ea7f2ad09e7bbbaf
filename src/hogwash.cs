namespace SpinWorks
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// One peak-table entry: the point index of a peak and its height.
    /// </summary>
    public class lines
    {
        public int address;
        public double amplitude;

        public lines()
        {
        }
    } // class lines
    
    /// <summary>
    /// The methods share state through static fields. The scan methods set index and intensity for
    /// their callers, and the mask builders set mask, range and mask_max for the subtract steps, so
    /// one run must finish before another starts.
    /// </summary>
    internal static class hogwash
    {

        //
        // @var     load_col_buffer(int column, int size, float[,] array) 
        // @brief   loads a buffer with the contents of a single column 
        //
        // @param   column : index of column
        // @param   size   : size of the buffer
        // @param   array  : (rows x columns) array of data points
        //
        // @pre     size of buffer >= size of column
        //
        // @post    col_buffer is filled with column at index
        //
        // @return  true if successful, false if col_buffer == NULL
        //

		private const double M_LN2 = 0.693147;
		private const int PEAKMAX = 30000;     // determines max number of peaks per mask 
		/// <summary>
		/// mask is 2*MASK_OFFSET+1 points long with its centre at MASK_OFFSET, so range must never
		/// exceed MASK_OFFSET.
		/// </summary>
		private const int MASK_OFFSET = 2000;

		private const int EXTRACTED = 0;
		private const int SYNTHETIC = 1;
		private const int LOREN = 0;
		private const int GAUSS = 1;

		private static int index;
		private static double intensity;
		private static double[] mask = new double[2 * MASK_OFFSET + 1];
		private static double[] mask_real;
		private static double[] mask_imag;
		private static double[] col_buffer;

		private static double mask_max;

		private static int range;
		private static lines[] peaks_hw;


		/// <summary>
		/// Finds the largest signed value in start..end, both ends inclusive. If no value exceeds
		/// -1e8, index is left as it was and intensity becomes -1e8.
		/// </summary>
		private static void scan_hw(double[] array, int start, int end)
		{
			int i;
			double temp;

			temp = -1e8;

			for (i = start; i <= end; i ++)
			{
                if (array[i] > temp)
				{
					temp = array[i];
					index = i;
				}
			}

			intensity = temp;
		}

		private static int extmask(global_par gp, data_par q)
		{
			int start, i;
			int center = 0;
			
			// convert vector to points
			range = (int) (gp.frange / q.hzperpt);

			if (range > MASK_OFFSET)
				range = MASK_OFFSET;

			// calculate centerpoint - 8 pts
			start = (int) ((q.offset - gp.fmask) / q.hzperpt) - 8;

			// The 17-point search window starts 8 points before the expected mask position. The
			// 50-point margin keeps it inside the spectrum.
			if (start < 50 || start > (q.SI - 50))
			{
                util.show_and_log("HOGWASH Error, mask peak at edge of spectrum");
                return -1;
			}

			// find centerpoint
			mask_max = -1e7;
			for (i = start; i <= start + 16; i++)
			{
				if (gp.data_array[i] > mask_max)
				{
					mask_max = gp.data_array[i];
					center = i;
				}
			}

			// extract centerpoint +/- MASK_OFFSET ppts
			 for (i = center - range; i <= center + range; i++)
			{
				// The first and last points and anything outside the spectrum go into the mask as
				// zero.
				if (i > 0 && i < q.SI-1)
					mask[i - center + MASK_OFFSET] = gp.data_array[i];
				else
					mask[i - center + MASK_OFFSET] = 0;
			}

			return center;
		}


		// 
		// Generates symmetric masks based on gp.syn_mask_width and 
		// either Lorentzian or Gaussian lineshape
		//
		private static void genmask(int shape, global_par gp, data_par q)
		{
		    int i;
		    double dx, sigmasq;

		    // The mask spans 40 widths each side. A 2 Hz width at 0.5 Hz per point gives 160
		    // points, capped at MASK_OFFSET.
		    range = (int) (40 * gp.syn_mask_width / q.hzperpt);

		    if (range > MASK_OFFSET)
				range = MASK_OFFSET;   // prevents mask array overflow 

		    if (shape == LOREN)
		    {
				sigmasq = 1.0 / (gp.syn_mask_width * gp.syn_mask_width);
				for (i = -range; i <= range; i++)
				{
					dx = i * q.hzperpt;

					mask[i + MASK_OFFSET] = 1e8 / (1.0 + 4 * dx * dx * sigmasq);
				}
		    }

		    else    // Gauss 
		    {
				sigmasq = 1.0 / ((gp.syn_mask_width / 2.36) * (gp.syn_mask_width / 2.36));

				for (i = -range; i <= range; i++)
				{
					dx = i * q.hzperpt;

					mask[i + MASK_OFFSET] = 1e8 * Math.Exp(-M_LN2 * dx * dx * sigmasq);
				}
		    }

		    mask_max = 1e8;
	     }


		private static void submask(int index, double intensity, double[] data_array, 
			                        global_par gp, data_par q)
		{
			int i, start, stop;
			double max;

			// NOTE -- always works on absorption & real component spectrum
			max = intensity / mask_max * gp.loop_gain;   // neg. > 0,  pos. < 0

			// submask the mask
			start = index - range;
			// Clamped to the spectrum. Because |i - index| <= range, the mask index stays within
			// 0..2*MASK_OFFSET.
			if (start < 0)
				start = 0;
			stop = index + range;
			if (stop >= q.SI)
				stop = q.SI - 1;

			for (i = start; i <= stop; i++)
			{
				data_array[i] -= max * mask[i - index + MASK_OFFSET];
			}
		}

		// Generates a spectrum as a list of Lorentzian peaks
		// as defined by amplitude and address in peaks_hw().
		// Linewidth is defined by gp.rec_width.
		//
		private static void genspec_hw(int count, double[] data_array, global_par gp, data_par q)
		{
			int i, j;
			int range;

			range = (int) (30 * gp.rec_width / q.hzperpt);  // define symmetric mask about peak center

			double dx, max;
			double sigma = 1/(gp.rec_width * gp.rec_width);
			for (i = 1; i <= count; i ++)
			{
				max = gp.loop_gain * peaks_hw[i].amplitude;

			for (j = -range; j <= range; j++)
				{
					if ((peaks_hw[i].address + j) > 0 
						&& (peaks_hw[i].address + j) < q.SI) 
					{
						dx = j * q.hzperpt;
						data_array[peaks_hw[i].address + j] += max/(1.0 + 4 * dx * dx * sigma); 
					}
				} // for
			}  // for i
		} // genspec()



		/// <summary>
		/// Works on a copy and writes it back only at the end. Frequencies are turned into points,
		/// swapped into order and clamped to the spectrum.
		/// </summary>
		public static void do_hogwash(global_par gp, data_par q)
		{
			index = 0;
			intensity = 0;
			peaks_hw = new lines[PEAKMAX];

			int offset; 
			int stop;
			double[] temp_array = new double[q.SI];
			int m, i;
			double thresh;
			int count;

			// make a copy of the spectra
			for (m = 0; m < q.SI; m++)
			{
				temp_array[m] = gp.data_array[m];
			}

			offset = (int)((q.offset - gp.freq1) / q.hzperpt);
			stop = (int)((q.offset - gp.freq2) / q.hzperpt);
			if (offset > stop)
			{
				i = offset;
				offset = stop;
				stop = i;
			}


			if (offset < 0)
			{
				offset = 0;
			}

			if (stop >= q.SI)
			{
				stop = q.SI - 1;
			}

			
			if (gp.synmask == SYNTHETIC)
			{
				genmask(gp.hw_mask_shape, gp, q);
			}
			else  // extracted mask
			{
				if (extmask(gp, q) < 0)
					return;
			}

			// The first scan only sets the threshold. For example, threshold 0.05 with a maximum
			// of 1e6 gives 5e4.
			scan_hw(temp_array, offset, stop);
			thresh = gp.threshold * intensity;

			// Entries start at 1, which matches genspec_hw. The last entry, found at or below the
			// threshold, is still recorded and subtracted. The count limit keeps peaks_hw[count]
			// within PEAKMAX.
			count = 0;
			do
			{
				count++;
				scan_hw(temp_array, offset, stop);
				peaks_hw[count] = new lines();
				peaks_hw[count].address = index;
				peaks_hw[count].amplitude = (double) intensity;
				submask(index, intensity, temp_array, gp, q);
			}
			while (intensity > thresh && count < (PEAKMAX - 1));

			MessageBox.Show(string.Format("HOGWASH iteration finished after {0} iterations", count - 1));


			if (count >= PEAKMAX - 1)
			{
				MessageBox.Show(String.Format("HOGWASH: peak table exceeded\n stopped after {0} iterations", count - 1));
			}

			genspec_hw(count, temp_array, gp, q);


			// copy fitted array back to data_array
			for (i = 0; i < q.SI; i++) 
			{		
				gp.data_array[i] = temp_array[i];	
			}

		} /* do_hogwash */


		private static void alloc_mask(int size)
		{
      
            mask_real = new double[size];
            mask_imag = new double[size];
		}

		private static void free_mask()
		{
			mask_real = null;
			mask_imag = null;
		}

  
		/// <summary>
		/// col_buffer must already hold at least size points. Each value is widened from float to
		/// double.
		/// </summary>
		private static bool load_col_buffer(int column, int size, float[,] array) 
		{
			
            int i;

			if (col_buffer == null)
			{
                util.show_and_log("hogwash_f1(): column buffer is NULL!");
                return false;
			}

			for (i = 0; i < size; i++)
			{
                col_buffer[i] = (double)(array[i, column]);
			}

			return true;

		} /* load_col_buffer() */





        //
        // @var     extract_col_buffer(int column, int size, float[,] array) 
        // @brief   writes col_buffer back into a single column of the array
        //
        // @param   column : index of column
        // @param   size   : size of the buffer
        // @param   array  : (rows x columns) array of data points
        // 
        // @post    single column of data is extracted and put into array
        //

		private static void extract_col_buffer(int column, int size, float[,] array) 
		{
			int i;

			for (i = 0; i < size; i++)
			{ 
                array[i, column] = (float)(col_buffer[i]);
			}	
		}	/* extract_col_buffer() */


		// Generates symmetric masks based on the indirect dimension 
		// window function parameters
		//
		private static void genmask_f1(global_par gp, data_par p_ind, data_par q_ind)
		{
			int i, total_pts;
			
			// get the data into the work space array

			util.alloc_proc_buffer(2 * q_ind.SI, gp);

            // When MC2 is 0, TD pairs are set. Otherwise TD reals, that is TD/2 pairs, are set.
            if (q_ind.MC2 == 0)
            {
                total_pts = 2 * q_ind.TD;
            }
            else
            {
                total_pts = q_ind.TD;
            }

			util.zero_array(gp.proc_buffer);
			for ( i = 0; i < total_pts; i += 2) 
			{
				gp.proc_buffer[i] = 1.0;  // all 1's provides identity shift for rec_width
			}

			// apply window functions
			bool CONJ = false;
			if (q_ind.MC2 == 2)
				CONJ = true;

			switch (q_ind.WDW)
			{
				case 1:
					wfcn.do_em(gp.proc_buffer, q_ind.td_eff, q_ind.LB, q_ind.SF * q_ind.SW, CONJ);
					break;
				case 2:
					wfcn.do_gm(gp.proc_buffer, q_ind.td_eff, q_ind.LB, q_ind.GB, q_ind.SF * q_ind.SW, CONJ);
					break;
				case 3:
					wfcn.do_sine(gp.proc_buffer, q_ind.td_eff, q_ind.ssb);
					break;
				case 4:
					wfcn.do_qsine(gp.proc_buffer, q_ind.td_eff, q_ind.ssb);
					break;
				case 5:
					wfcn.do_traf(gp.proc_buffer, q_ind.td_eff, q_ind.LB, q_ind.SW * q_ind.SF, CONJ);
					break;
				case 6:
					wfcn.do_trafs(gp.proc_buffer, q_ind.td_eff, q_ind.LB, q_ind.SW * q_ind.SF, CONJ);
					break;
				default:
					break;
			} // switch
			
			
			
			// now do FFT 
			Fft.fft(gp.proc_buffer, q_ind.SI, 1);

			// extract and process mask based on its peak position
			free_mask();
			alloc_mask(q_ind.SI); 

			// 1) get the second half of the mask buffer
			for ( i = q_ind.SI / 2; i < q_ind.SI; i ++)
			{
				mask_real[i] = gp.proc_buffer[2 * (i - q_ind.SI / 2)];
			}

			// 2) get the first half of the mask buffer
			for (i = 0; i < q_ind.SI / 2; i++)
			{
				mask_real[i] = gp.proc_buffer[2 * (i + q_ind.SI / 2)];
			}


			// imaginary mask generation
			// 3) get the second half of the mask buffer
			for (i = q_ind.SI / 2; i < q_ind.SI; i ++)
			{
				mask_imag[i] = gp.proc_buffer[2 * (i - q_ind.SI / 2) + 1];
			}

			// 4) get the first half of the mask buffer
			for (i = 0; i < q_ind.SI / 2; i++)
			{
				mask_imag[i] = gp.proc_buffer[2 * (i + q_ind.SI / 2) + 1];
			}


			// if you want the magnitude mask
			if (p_ind.PH_mod == 2)
			{
				// compute magnitude
				for (i = 0; i < q_ind.SI; i++)
				{
					double x = mask_real[i];
					double y = mask_imag[i];

					mask_real[i] = Math.Sqrt(x * x + y * y);
				}

			}


			// mask_max scales each subtraction, so it has to come from the final real or magnitude
			// mask.
			mask_max = -1e-20;
			for (i = 0; i < q_ind.SI; i++)
			{
				if (mask_real[i] > mask_max)
				{
					mask_max = mask_real[i];
				}
			}

			// set symmetric range parameter
			range = gp.mask_points_f1;
			if (range >= q_ind.SI / 2)
				range = q_ind.SI / 2 - 1;

			// free room for mask
			util.free_proc_buffer(gp);
		}


		// Generates a spectrum as a list of Lorentzian or Gaussian peaks
		// as defined by amplitude and address in peaks_hw().
		// Linewidth is defined by gp.rec_width_f1.
		private static void genspec_hw_f1(int count, int shape, global_par gp, data_par q_ind)
		{
			int i, j;
			int range;
			double max;

			if (shape == LOREN)
			{
				range = (int) (30 * gp.rec_width_f1 / q_ind.hzperpt);  // define symmetric mask about peak center
				double sigma = 1 / (gp.rec_width_f1 * gp.rec_width_f1);

				// add a Lorentzian
				double dx;
				for (i = 0; i < count; i++)
				{
					max = gp.loop_gain_f1 * peaks_hw[i].amplitude;
					for (j = -range; j <= range; j++)
					{
						if ((peaks_hw[i].address + j) > 0 && (peaks_hw[i].address + j) < q_ind.SI)
						{
							dx = j * q_ind.hzperpt;
							col_buffer[peaks_hw[i].address + j] = col_buffer[peaks_hw[i].address + j] 
                                                                  + (int) (max/(1.0 + 4 * dx * dx * sigma)); 
						}
					} // for
				} // for
			}  // if shape == LOREN

			else  // add a Gaussian
			{
				range = (int) (50 * gp.rec_width_f1 / q_ind.hzperpt);  // define symmetric mask about peak center 
				double sigma = 1 / (gp.rec_width_f1 * gp.rec_width_f1 * 4);

				double dx;
				for (i = 0; i < count; i++)
				{
					max = gp.loop_gain_f1 * peaks_hw[i].amplitude;
					for (j = -range; j <= range; j++)
					{
						if ((peaks_hw[i].address + j) > 0 && (peaks_hw[i].address + j) < q_ind.SI)
						{
							dx = j * q_ind.hzperpt;
							col_buffer[peaks_hw[i].address + j] = col_buffer[peaks_hw[i].address + j] 
                                                                  + (int) (max*Math.Exp(-M_LN2 * dx * dx * sigma));
						}
					} // for
				} // for
			}  // else
		} // genspec()

		/// <summary>
		/// Cleans each column between freq1 and freq2, with the stop column excluded. Every column
		/// uses one threshold taken from the whole 2D maximum.
		/// </summary>
		public static void hogwash_f1(global_par gp, data_par q, data_par p_ind, data_par q_ind)
		{

			peaks_hw = new lines[PEAKMAX];	// PEAKMAX == 30000 defined above
			int j;
			int start, stop, position;
			double thresh;

			index = 0;
			intensity = 0;
			col_buffer = new double[q_ind.SI];	// set col_buffer to spectral size

			// generate the reference mask

			genmask_f1(gp, p_ind, q_ind);
			
			// find gobal threshold
			thresh = util_2D.max_2D(gp, q, q_ind) * gp.threshold_f1;
			
			// over range of interest ...

			// set points of interest over frequency range to process
			start = (int) ((q.offset - gp.freq1) / q.hzperpt);
			stop = (int) ((q.offset - gp.freq2) / q.hzperpt);
			if (start > stop)
			{
				position = start;
				start = stop;
				stop = position;
			}

			if (start < 0)
				start = 0;
			if (stop >= q.SI)
				stop = q.SI - 1;

			// for each of the columns:
			for (position = start; position < stop; position++)
			{
				// i) load the column of data (extraction buffer)

				load_col_buffer(position, q_ind.SI, gp.rows_real);

				// ii) analyze column of data & extract peak table

				j = 0;
				do
				{
					scan_hw_f1(0, q_ind.SI);
					peaks_hw[j] = new lines();
					peaks_hw[j].address = index;
					peaks_hw[j].amplitude = intensity;
					// On failure the current column is not written back, and later columns are
					// left unprocessed.
					if(!submask_f1(index, intensity, gp, q_ind))
						return;
					++j;
				} 
				while ((intensity > thresh) && (j < PEAKMAX - 1)); /* safe guard */


				// iii) generate a synthetic spectrum based on peak table (but don't put in extraction buffer yet)
				genspec_hw_f1(j, gp.hw_shape_f1, gp, q_ind);		// Uses shape specified by hw_shape_f1


				// iv) put the synthetic peaks back into the column of data by refilling extraction buffer
				extract_col_buffer(position, q_ind.SI, gp.rows_real);
			} // for position
		} // hogwash_f1() 


        /*
		 * scan 1D spectrum for peak extreme
		 */

        private static void scan_hw_f1(int start, int end)
        {
	        int i;
	        double temp;

	        temp = -1e7;
	        for (i = start; i < end; i ++)
	        {
		        if (col_buffer[i] > temp)
		        {
			        temp = col_buffer[i];
			        index = i;
		        }
	        }

	        intensity = temp;
        }

        /*
        * submask a mask from the data array 
        */
        private static bool submask_f1(int index, double intensity, global_par gp, data_par q_ind)
        {
	        int i, start, stop;
	        double max;

	        // NOTE -- always works on absorption & real component spectrum
	        max = intensity / mask_max * gp.loop_gain_f1;   // neg. > 0,  pos. < 0
	
	        // submask the mask
	        start = index - range;
	        if (start < 0)
		        start = 0;
	        stop = index + range;
	        if (stop >= q_ind.SI)
		        stop = q_ind.SI - 1;

            // Any mask index that falls outside mask_real throws. It is reported here, and false
            // makes the caller stop.
            try
            {
                for (i = start; i <= stop; i++)
				{
					col_buffer[i] -= max * mask_real[i - index + q_ind.SI / 2];
				}
            }
            catch (Exception Ex)
            {
                util.show_and_log("submask_f1(): size mismatch (increase size parameter in F1 ?) ", Ex.Message);
                return false;
            }


	        return true;
        } // submask 

	} // class hogwash
} // namespace SpinWorks
