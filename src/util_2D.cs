/*
 * Moves 2D spectrum data between the raw ser matrix, the one-dimensional proc_buffer, the display
 * arrays data_array and i_data_array, and the four row matrices held on global_par, indexed
 * [indirect point, direct point]. Loaders fill proc_buffer from a ser row or a matrix column,
 * flipping signs according to data_type, REVERSE, aq_mode or MC2. alloc_rows sets q.SI and
 * q_ind.SI to the matrix sizes, and most loops here use those as bounds. calc_scale_factors_2D
 * fills data_max_2D and data_noise, which the contour-level and projection-scale code then read.
 */
using System;

namespace SpinWorks
{
	/// <summary>
	/// All members are static and work only on the global_par and data_par objects passed in.
	/// </summary>
	internal class util_2D
	{
		
		
		/// <summary>
		/// Copies row n of ser into a cleared proc_buffer, so points beyond td_eff stay zero, and
		/// records the copied count in q.td_eff. Returns false only when ser is null.
		/// </summary>
		public static bool load_fid_2D_dir(int n, global_par gp, data_par p, data_par q)
		{
			int a;
			
			if (gp.ser == null) {
				return false;
			}
			
			util.zero_array(gp.proc_buffer);
			
			// Caps the copy at twice p.SI values; for example, TD = 4096 and p.SI = 1024 give
			// td_eff = 2048.
			if (q.TD <= 2 * p.SI) {
				q.td_eff = q.TD;
			} else {
				q.td_eff = 2 * p.SI;
			}
			
			for (a = 0; a < q.td_eff; a++) {
				gp.proc_buffer[a] = gp.ser[n, a];
			}
			
			// Negates every odd-index (second of each pair) value for data types 1, 2 and 3, or
			// when REVERSE is set.
			if ((q.data_type == 1) || (q.data_type == 3) || (q.data_type == 2) || p.REVERSE) {
				for (a = 1; a < q.td_eff; a += 2) {
					gp.proc_buffer[a] = -gp.proc_buffer[a];
				}
			}
			
			// Negates the second and third values of each group of four, so indices 0 to 3 get
			// signs +, -, -, +.
			if (q.aq_mode == 1) {
				for (a = 0; a < q.td_eff; a += 4) {
					gp.proc_buffer[a + 1] = -gp.proc_buffer[a + 1];
					gp.proc_buffer[a + 2] = -gp.proc_buffer[a + 2];
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Loads column n of rows into proc_buffer as interleaved pairs, taking min(q_ind.TD,
		/// q_ind.SI) values. Returns false when either array is null.
		/// </summary>
		public static bool load_fid_2D_ind(int n, float[,] rows, global_par gp, data_par p_ind, data_par q_ind)
		{
			if ((rows == null) || (gp.proc_buffer == null)) {
				util.show_and_log("load_fid_2D_f1(): Space allocation error: rows matrix or proc_buffer null");
				return false;
			}
			
			util.zero_array(gp.proc_buffer);
			
			int a, no_of_points;
			
			if (q_ind.TD <= q_ind.SI) {
				no_of_points = q_ind.TD;
			} else {
				no_of_points = q_ind.SI;
			}
			
			for (a = 0; a < no_of_points; a += 2) {
				gp.proc_buffer[a] = rows[a, n];
				if (p_ind.REVERSE) {
					gp.proc_buffer[a + 1] = -rows[a + 1, n];
				} else {
					gp.proc_buffer[a + 1] = rows[a + 1, n];
				}
			}
			
			// With MC2 equal to 4, negates values 2 and 3 of each group of four, which flips every
			// second pair.
			if (p_ind.MC2 == 4) {
				for (a = 0; a < no_of_points; a += 4) {
					gp.proc_buffer[a + 2] = -gp.proc_buffer[a + 2];
					gp.proc_buffer[a + 3] = -gp.proc_buffer[a + 3];
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Interleaves column n of rows_real and rows_imag into proc_buffer. Each matrix row
		/// supplies two buffer entries, so the count is twice min(q_ind.TD, p_ind.SI); for example,
		/// TD = 256 and SI = 512 give 512 entries taken from rows 0 to 255.
		/// </summary>
		public static bool load_fid_2D_ind_QF(int n, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
		{
			int a, no_of_points;
			bool im_reversed;
			
			if ((gp.rows_real == null) || (gp.rows_imag == null) || (gp.proc_buffer == null)) {
				util.show_and_log("load_fid_2D_f1_QF(): Space allocation error: rows matrix or proc_buffer null");
				return false;
			}
			
			// For data_type 1 the REVERSE flag has the opposite sense for the second value of each
			// pair.
			if (q.data_type == 1) {
				im_reversed = !p_ind.REVERSE;
			} else {
				im_reversed = p_ind.REVERSE;
			}
			
			
			util.zero_array(gp.proc_buffer);
			
			if (q_ind.TD <= p_ind.SI) {
				no_of_points = q_ind.TD * 2;
			} else {
				no_of_points = p_ind.SI * 2;
			}
			
			for (a = 0; a < no_of_points; a += 2) {
				gp.proc_buffer[a] = gp.rows_real[a / 2, n];
				if (im_reversed) {
					gp.proc_buffer[a + 1] = -gp.rows_imag[a / 2, n];
				} else {
					gp.proc_buffer[a + 1] = gp.rows_imag[a / 2, n];
				}
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Splits row block of ser into the display arrays, with even indices going to data_array
		/// and odd indices to i_data_array. min(TD, SI) values give half as many output points.
		/// Exceptions are logged, and the arrays are left partly filled.
		/// </summary>
		public static void load_display_2D_ser(int block, global_par gp, data_par q)
		{
			int n, max_pts;
			
			// display_mode is set before the null check, so the mode changes even when there is no
			// ser data.
			gp.display_mode = 3;
			
			if (gp.ser == null) {
				return;
			}
			
			
			if (q.TD >= q.SI) {
				max_pts = q.SI;
			} else {
				max_pts = q.TD;
			}
			
			int l = 0;   
			
			try {
				for (n = 0; n < max_pts; n += 2) {
					gp.data_array[l] = gp.ser[block, n];
					gp.i_data_array[l] = gp.ser[block, n + 1];
					l++;
				}
			} catch (Exception ex) {
				util.show_and_log("load_display_2D_ser(): ", ex.Message);
			}
		}
		
		
		/// <summary>
		/// Frees and reallocates the processing buffers through util, then copies SI points of row
		/// block from each row matrix that exists into the display arrays.
		/// </summary>
		public static void load_display_2D_direct(int block, global_par gp, data_par p, data_par q)
		{
			int k;
			
			util.free_proc(gp);
			util.alloc_proc(gp, p, q);
			
			if (gp.rows_real != null) {
				for (k = 0; k < q.SI; k++) {
					gp.data_array[k] = gp.rows_real[block, k];
				}
			}
			
			if (gp.rows_imag != null) {
				for (k = 0; k < q.SI; k++) {
					gp.i_data_array[k] = gp.rows_imag[block, k];
				}
			}
		}
		
		/// <summary>
		/// Writes the display arrays back into row `row` of each existing matrix, narrowing each
		/// value with a float cast. It then frees and reallocates the processing buffers through
		/// util.
		/// </summary>
		public static void store_row_direct(int row, global_par gp, data_par p, data_par q)
		{
			int k;
			
			if (gp.rows_real != null) {
				for (k = 0; k < q.SI; k++) {
					gp.rows_real[row, k] = (float)gp.data_array[k];
				}
			}
			
			if (gp.rows_imag != null) {
				for (k = 0; k < q.SI; k++) {
					gp.rows_imag[row, k] = (float)gp.i_data_array[k];
				}
			}
            
			util.free_proc(gp);
            
			util.alloc_proc(gp, p, q);
		}
		
		
		/// <summary>
		/// Drops the reference to each matrix whose flag is true; the null checks only skip
		/// matrices that are already absent.
		/// </summary>
		public static void free_rows(bool rr, bool ri, bool ir, bool ii, global_par gp)
		{
			if (gp.rows_real != null) {
				if (rr) {
					gp.rows_real = null;
				}
			}

			if (gp.rows_imag != null) {
				if (ri) {
					gp.rows_imag = null;
				}
			}
			
			if (gp.irows_real != null) {
				if (ir) {
					gp.irows_real = null;
				}
			}

			if (gp.irows_imag != null) {
				if (ii) {
					gp.irows_imag = null;
				}
			}
			
		}
		
		/// <summary>
		/// Allocates the four row matrices at row_size by col_size and zeroes them. It then makes
		/// col_size the direct SI and row_size the indirect SI, which is why later loops index
		/// [q_ind point, q point].
		/// </summary>
		public static void alloc_rows(int row_size, int col_size, global_par gp, data_par q, data_par q_ind)
		{
			int i, j;
			
			gp.rows_real = new float[row_size, col_size];
			gp.rows_imag = new float[row_size, col_size];
			gp.irows_real = new float[row_size, col_size];
			gp.irows_imag = new float[row_size, col_size];

			
			for (i = 0; i < row_size; i++) {
				for (j = 0; j < col_size; j++) {
					gp.rows_real[i, j] = 0.0f;
					gp.rows_imag[i, j] = 0.0f;
					gp.irows_real[i, j] = 0.0f;
					gp.irows_imag[i, j] = 0.0f;
				}
			}
			
			q.SI = col_size;
			q_ind.SI = row_size;
			
		}
		
		
		public static void free_ser(global_par gp)
		{
			gp.ser = null;
		}
		
		/// <summary>
		/// Zeroes only the leading row_size by col_size region, so the sizes must not exceed the
		/// array's own.
		/// </summary>
		public static void zero_array(int row_size, int col_size, float[,] array)
		{
			int i, j;
			
			for (i = 0; i < row_size; i++) {
				for (j = 0; j < col_size; j++) {
					array[i, j] = 0.0f;
				}
			}
		}

        /// <summary>
        /// Returns the largest absolute value in rows_real over q_ind.SI rows and q.SI columns, or
        /// 0 for an all-zero matrix. Any exception is logged, and 10000.0 is returned in place of a
        /// maximum.
        /// </summary>
        public static double max_2D(global_par gp, data_par q, data_par q_ind)
        {
            int i, j;
            double maxv;
            maxv = 0.0;

            try
            {
                for (i = 0; i < q_ind.SI; i++)
                    for (j = 0; j < q.SI; j++)
                        if (Math.Abs(gp.rows_real[i, j]) > maxv)
                            maxv = Math.Abs(gp.rows_real[i, j]);
            }
            catch (Exception ex)
            {
                util.log_error("max_2D(): " + ex.Message);
                return 10000.0;
            }

            return (maxv);
        }

        /// <summary>
        /// Same search over the half-open window of rows y_start to y_end and columns x_start to
        /// x_end of any matrix.
        /// </summary>
        public static double max_2D(Single[,] matrix, int x_start, int y_start, int x_end, int y_end)
        {
            int i, j;
            double maxv;

            // find max height
            maxv = 0.0;
            try
            {
                for (i = y_start; i < y_end; i++)
                    for (j = x_start; j < x_end; j++)
                        if (Math.Abs(matrix[i, j]) > maxv)
                            maxv = Math.Abs(matrix[i, j]);
            }
            catch (Exception ex)
            {
                util.log_error("max_2D(): " + ex.Message);
                return 10000.0;
            }

            return maxv;
        }

        /// <summary>
        /// Same search over ser, bounded by the two TD values, with the same 10000.0 result on an
        /// exception.
        /// </summary>
        public static double max_ser(global_par gp, data_par q, data_par q_ind)
        {
            int i, j;
            double maxv;
            maxv = 0.0;

            try
            {
                for (i = 0; i < q_ind.TD; i++)
                    for (j = 0; j < q.TD; j++)
                        if (Math.Abs(gp.ser[i, j]) > maxv)
                            maxv = Math.Abs(gp.ser[i, j]);
            }
            catch (Exception ex)
            {
                util.log_error("max_ser(): " + ex.Message);
                return 10000.0;
            }

            return (maxv);
        }
		
        /// <summary>
        /// Estimates noise from two 4-by-10 corner patches of rows_real: the first 4 rows by the
        /// first 10 columns, and the last 4 rows by the last 10 columns. Fewer than 4 rows or 10
        /// columns push indices negative, and the catch then returns 0.0.
        /// </summary>
        public static double noise_2D(global_par gp, data_par q, data_par q_ind)
        {
            double mean1, mean2, rms1, rms2;
            int i, j;

            try
            {
                mean1 = 0.0;

                for (i = 0; i < 10; i++)
                    for (j = 0; j < 4; j++)
                        mean1 += gp.rows_real[j, i];

                mean1 = mean1 / 40.0;

                mean2 = 0.0;
                for (i = q.SI - 10; i < q.SI; i++)
                    for (j = q_ind.SI - 4; j < q_ind.SI; j++)
                        mean2 += gp.rows_real[j, i];

                mean2 = mean2 / 40.0;

                rms1 = 0.0;

                for (i = 0; i < 10; i++)
                    for (j = 0; j < 4; j++)
                        rms1 += (mean1 - gp.rows_real[j, i]) * (mean1 - gp.rows_real[j, i]);

                // Divides the root of the summed squared deviations by 40; for example, 40
                // deviations of 1 give sqrt(40) / 40, about 0.158.
                rms1 = Math.Sqrt(rms1) / 40.0;

                rms2 = 0.0;
                for (i = q.SI - 10; i < q.SI; i++)
                    for (j = q_ind.SI - 4; j < q_ind.SI; j++)
                        rms2 += (mean2 - gp.rows_real[j, i]) * (mean2 - gp.rows_real[j, i]);

                rms2 = Math.Sqrt(rms2) / 40.0;
            }
            catch(Exception ex)
            {
                util.log_error(ex.Message, gp.scratch_folder);
                return 0.0;
            }
            
            // The result is the mean of the two corner estimates.
            return (rms2 + rms1) / 2.0;
        }

        /// <summary>
        /// Sets the lowest positive level to |data_max_2D| / 10, raised to 10 * data_noise if that
        /// is larger, and mirrors every level as a negative level.
        /// </summary>
        public static void calc_default_levels_2D(global_par gp)
        {
            int i;
            double increment, base_level;

            base_level = Math.Abs(gp.data_max_2D / 10.0);
            if (base_level < 10.0 * gp.data_noise)
                base_level = 10.0 * gp.data_noise;

            if (gp.level_spacing_increment == 0)
            {
                // Linear spacing divides the span by n_levels + 2, so the top level stays below
                // the maximum. For example, max 1000, noise 5 and 16 levels give base 100,
                // increment 900 / 18 = 50, and levels 100 to 850.
                increment = (Math.Abs(gp.data_max_2D) - base_level) / (gp.n_levels + 2);
                for (i = 0; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = base_level + i * increment;
                    gp.neg_level[i].value = -(base_level + i * increment);
                }

            }
            else
            {
                // Geometric spacing multiplies each level by level_spacing_factor.
                gp.pos_level[0].value = base_level;
                gp.neg_level[0].value = -base_level;
                for (i = 1; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = gp.pos_level[i - 1].value * gp.level_spacing_factor;
                    gp.neg_level[i].value = gp.neg_level[i - 1].value * gp.level_spacing_factor;
                }
            }
        }

        /// <summary>
        /// Scales the lowest level by factor. In linear mode the top level stays where it was:
        /// levels 100 to 850 with factor 2 give base 200, increment 650 / 15, about 43.3, and top
        /// 850.
        /// </summary>
        public static void rescale_floor_2D(double factor, global_par gp)
        {
            int i;
            double increment, base_level, contour_max;

            base_level = gp.pos_level[0].value * factor;
            contour_max = Math.Abs(gp.pos_level[gp.n_levels - 1].value - base_level);

            if (gp.level_spacing_increment == 0)
            {
                increment = contour_max / (gp.n_levels - 1);
                for (i = 0; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = base_level + i * increment;
                    gp.neg_level[i].value = -(base_level + i * increment);
                }
            }
            else
            {
                // In geometric mode the whole chain is rebuilt from the scaled base, so the top
                // level moves as well.
                gp.pos_level[0].value = gp.pos_level[0].value * factor;
                gp.neg_level[0].value = gp.neg_level[0].value * factor;
                for (i = 1; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = gp.pos_level[i - 1].value * gp.level_spacing_factor;
                    gp.neg_level[i].value = gp.neg_level[i - 1].value * gp.level_spacing_factor;
                }
            }
        }

        /// <summary>
        /// Keeps the lowest level and, in linear mode, scales the top level; for example, base 100,
        /// top 850 and factor 1.2 give a new top of 1020.
        /// </summary>
        public static void rescale_ceiling_2D(double factor, global_par gp)
        {
            int i;
            double increment, base_level, contour_max;

            base_level = gp.pos_level[0].value;
            contour_max = Math.Abs(gp.pos_level[gp.n_levels - 1].value * factor - base_level);
            increment = contour_max / (gp.n_levels - 1);

            if (gp.level_spacing_increment == 0)
            {
                for (i = 0; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = base_level + i * increment;
                    gp.neg_level[i].value = -(base_level + i * increment);
                }
            }
            else
            {
                // In geometric mode, factor only nudges level_spacing_factor by 0.02. The decrease
                // happens only above 1.04, so this path never takes the factor to 1.02 or lower;
                // level 0 is kept.
                if (factor > 1.0)
                    gp.level_spacing_factor += 0.02;
                else if (factor < 1.0 && gp.level_spacing_factor > 1.04)
                    gp.level_spacing_factor -= 0.02;

                for (i = 1; i < gp.n_levels; i++)
                {
                    gp.pos_level[i].value = gp.pos_level[i - 1].value * gp.level_spacing_factor;
                    gp.neg_level[i].value = gp.neg_level[i - 1].value * gp.level_spacing_factor;
                }
            }
        }

        /// <summary>
        /// Returns the index of the highest positive level that |intensity| exceeds, or -1 below
        /// level 0. Negative intensities are matched against the same positive levels.
        /// </summary>
        public static int calc_level(Single intensity, global_par gp)
        {
            int k;

            for (k = gp.n_levels - 1; k >= 0; k--)
                if (Math.Abs(intensity) > (Single)gp.pos_level[k].value)
                    break;

            if (Math.Abs(intensity) < (Single)gp.pos_level[0].value)
                return (-1);

            return k;
        }

        /// <summary>
        /// Same search using an overlay's levels and an explicit level count.
        /// </summary>
        public static int calc_level(Single intensity, ovl_2D ovl, Int32 n_levels)
        {
            int k;

            for (k = n_levels - 1; k >= 0; k--)
                if (Math.Abs(intensity) > (Single)ovl.pos_level[k].value)
                    break;

            if (Math.Abs(intensity) < (Single)ovl.pos_level[0].value)
                return (-1);

            return k;
        }

        /// <summary>
        /// color_step is 255 / (n_levels - 1), truncated; 16 levels give 17. Positive levels keep
        /// red at 255 with green rising, and blue rises from level 9 upward. Negative levels lose
        /// color_step / 2 (8 here) of green per level while blue rises.
        /// </summary>
        public static void calc_default_colors(global_par gp)
        {
            int color_step;
            int blue_max;
            int i;

            color_step = (int)(255.0 / (gp.n_levels - 1));

            for (i = 0; i < gp.n_levels; i++)
            {
                if (i > 8)
                    blue_max = (i - 8) * color_step;
                else
                    blue_max = 0;

                gp.pos_level[i].red = 255;
                gp.pos_level[i].green = i * color_step;
                gp.pos_level[i].blue = blue_max;

                gp.neg_level[i].red = blue_max;
                gp.neg_level[i].green = 255 - color_step / 2 * i;
                gp.neg_level[i].blue = i * color_step;
            }
        }

        /// <summary>
        /// Assigns a fixed 16-colour positive palette regardless of n_levels, so pos_level needs at
        /// least 16 entries.
        /// </summary>
        public static void calc_pos_only_colors(global_par gp)
        {
            gp.pos_level[0].red = 255;
            gp.pos_level[0].green = 0;
            gp.pos_level[0].blue = 255;

            gp.pos_level[1].red = 150;
            gp.pos_level[1].green = 0;
            gp.pos_level[1].blue = 255;

            gp.pos_level[2].red = 0;
            gp.pos_level[2].green = 0;
            gp.pos_level[2].blue = 255;

            gp.pos_level[3].red = 0;
            gp.pos_level[3].green = 255;
            gp.pos_level[3].blue = 255;

            gp.pos_level[4].red = 0;
            gp.pos_level[4].green = 255;
            gp.pos_level[4].blue = 150;

            gp.pos_level[5].red = 0;
            gp.pos_level[5].green = 255;
            gp.pos_level[5].blue = 0;

            gp.pos_level[6].red = 150;
            gp.pos_level[6].green = 255;
            gp.pos_level[6].blue = 0;

            gp.pos_level[7].red = 255;
            gp.pos_level[7].green = 255;
            gp.pos_level[7].blue = 0;

            gp.pos_level[8].red = 255;
            gp.pos_level[8].green = 150;
            gp.pos_level[8].blue = 0;

            gp.pos_level[9].red = 255;
            gp.pos_level[9].green = 75;
            gp.pos_level[9].blue = 0;

            gp.pos_level[10].red = 255;
            gp.pos_level[10].green = 0;
            gp.pos_level[10].blue = 0;

            gp.pos_level[11].red = 255;
            gp.pos_level[11].green = 50;
            gp.pos_level[11].blue = 50;

            gp.pos_level[12].red = 255;
            gp.pos_level[12].green = 100;
            gp.pos_level[12].blue = 100;

            gp.pos_level[13].red = 255;
            gp.pos_level[13].green = 125;
            gp.pos_level[13].blue = 125;

            gp.pos_level[14].red = 255;
            gp.pos_level[14].green = 150;
            gp.pos_level[14].blue = 150;

            gp.pos_level[15].red = 255;
            gp.pos_level[15].green = 175;
            gp.pos_level[15].blue = 175;
        }



        /// <summary>
        /// With row matrices, takes the maximum and noise from the matrix; otherwise it scans the
        /// 1D data and sets noise to one tenth of the maximum.
        /// </summary>
        public static void calc_scale_factors_2D(global_par gp, data_par q, data_par q_ind)
        {
            if (gp.rows_real != null)
            {
                gp.data_max = (Double) Math.Abs(max_2D(gp, q, q_ind));
                gp.data_max_2D = gp.data_max;
            }
            else
            {
                gp.data_max = (Double) Math.Abs(util.dscan(gp.data_array, q.SI, 0, q.SI));
            }

            
            if (gp.rows_real != null)
            {
                gp.data_noise = noise_2D(gp, q, q_ind);
            }
            else
            {
                gp.data_noise = gp.data_max / 10.0;
            }

            // A maximum below 1.0 is replaced by 1e7, which keeps the division below finite.
            if (gp.data_max < 1.0)
                gp.data_max = 10000000.0;

            // Maps the maximum to 80% of dysize; for example, dysize 500 and max 1000 give 0.4.
            gp.expt_scale = gp.dysize * 0.80 / gp.data_max;
        }

        /// <summary>
        /// Copies one row of rows_real into the F2 trace when that trace has been allocated.
        /// </summary>
        public static void copy_F2_to_trace(int row, global_par gp, data_par q)
        {
            if (gp.f2_trace != null)
                for (int i = 0; i < q.SI; i++)
                    gp.f2_trace[i] = gp.rows_real[row, i];
        }

        /// <summary>
        /// Copies one column of rows_real into the F1 trace when that trace has been allocated.
        /// </summary>
        public static void copy_F1_to_trace(int column, global_par gp, data_par q_ind)
        {
            if (gp.f1_trace != null)
                for (int i = 0; i < q_ind.SI; i++)
                    gp.f1_trace[i] = gp.rows_real[i, column];
        }

        /// <summary>
        /// Places the indirect window's upper edge half a span, SW * SFO1 / 2, above the SFO1 - SF
        /// shift scaled by 1e6; freq2 lies one full span below it. When SFO1 equals SF, the edges
        /// sit at plus and minus half the span.
        /// </summary>
        public static void auto_ref_ind(global_par gp, data_par p_ind, data_par q_ind)
        {
            p_ind.SF = q_ind.SF;
            q_ind.offset = (q_ind.SFO1 - q_ind.SF) * (double) 1.0e6 + (q_ind.SW * q_ind.SFO1)/2;
            gp.freq1_indirect = q_ind.offset;
            gp.freq2_indirect = q_ind.offset - q_ind.SW * q_ind.SFO1;

            gp.new_2D_view = true;
          }

        /// <summary>
        /// Builds the F2 trace from the largest-magnitude value in each column, with its sign kept.
        /// The scale reads data_max_2D, so calc_scale_factors_2D must run first.
        /// </summary>
        public static void calc_F2_projection(global_par gp, data_par q, data_par q_ind)
        {
            gp.size_f2_trace = q.SI;
            gp.f2_trace = new double[gp.size_f2_trace];

            int k;
            for (k = 0; k < q.SI; k++)      // zero trace
                gp.f2_trace[k] = 0.0;

            for (int k1 = 0; k1 < q.SI; k1++)
            {
                for (k = 0; k < q_ind.SI; k++)
                    if (Math.Abs(gp.rows_real[k, k1]) > Math.Abs(gp.f2_trace[k1]))
                        gp.f2_trace[k1] = gp.rows_real[k, k1];
            }

            gp.hzperpt_f2_trace = q.hzperpt;
            gp.offset_f2_trace = q.offset;
            gp.f2_trace_scale = gp.ysize_2D * 0.80 / gp.data_max_2D;
        }

        /// <summary>
        /// Builds the F1 trace from the largest-magnitude value in each row, with its sign kept.
        /// </summary>
        public static void calc_F1_projection(global_par gp, data_par q, data_par q_ind)
        {
            gp.size_f1_trace = q_ind.SI;
            gp.f1_trace = new double[gp.size_f1_trace];

            int k;
            for (k = 0; k < q_ind.SI; k++)      // initialize
                gp.f1_trace[k] = 0.0;

            for (int k1 = 0; k1 < q_ind.SI; k1++)
                for (k = 0; k < q.SI; k++)
                    if (Math.Abs(gp.rows_real[k1, k]) > Math.Abs(gp.f1_trace[k1]))
                        gp.f1_trace[k1] = gp.rows_real[k1, k];

             gp.hzperpt_f1_trace = q_ind.hzperpt;
             gp.offset_f1_trace = q_ind.offset;
            gp.f1_trace_scale = gp.xsize_2D * 0.80 / gp.data_max_2D;
            
        }

        /// <summary>
        /// Each F2 point is the mean of its column; each term is divided by q_ind.SI as it is
        /// added.
        /// </summary>
        public static void calc_F2_sum(global_par gp, data_par q, data_par q_ind)
        {
            gp.size_f2_trace = q.SI;
            gp.f2_trace = new double[gp.size_f2_trace];

            int k;
            for (k = 0; k < q.SI; k++)      // zero trace
                gp.f2_trace[k] = 0.0;

            for (int k1 = 0; k1 < q.SI; k1++)
            {
                for (k = 0; k < q_ind.SI; k++)
                    gp.f2_trace[k1] = gp.f2_trace[k1] + (double) gp.rows_real[k, k1] / (double) q_ind.SI;
            }

            gp.hzperpt_f2_trace = q.hzperpt;
            gp.offset_f2_trace = q.offset;
            gp.f2_trace_scale = gp.ysize_2D * 0.80 / gp.data_max_2D;
        }

        /// <summary>
        /// Each F1 point is the mean of its row, divided by q.SI.
        /// </summary>
        public static void calc_F1_sum(global_par gp, data_par q, data_par q_ind)
        {
            gp.size_f1_trace = q_ind.SI;
            gp.f1_trace = new double[gp.size_f1_trace];

            int k;
            for (k = 0; k < q_ind.SI; k++)      // initialize
                gp.f1_trace[k] = 0.0;

            for (int k1 = 0; k1 < q_ind.SI; k1++)
                for (k = 0; k < q.SI; k++)
                    gp.f1_trace[k1] = gp.f1_trace[k1] + (double) gp.rows_real[k1, k] / (double) q.SI;

            gp.hzperpt_f1_trace = q_ind.hzperpt;
            gp.offset_f1_trace = q_ind.offset;
            gp.f1_trace_scale = gp.xsize_2D * 0.80 / gp.data_max_2D;

        }

        /// <summary>
        /// Sums rows_real over an inclusive rectangle, with the bounds swapped into order first.
        /// Negative indices and indices at or past SI end the loop.
        /// </summary>
        public static double integ_2D(int p1, int p2, int p1_ind, int p2_ind, global_par gp, data_par q, data_par q_ind)
        {
            int m, n;

            if (p1 > p2)
            {
                m = p1;
                p1 = p2;
                p2 = m;
            }

            if (p1_ind > p2_ind)
            {
                m = p1_ind;
                p1_ind = p2_ind;
                p2_ind = m;
            }

            double y = 0.0;

            // m runs over direct points (columns) and n over indirect points (rows); with p1 = -2,
            // nothing is summed even if p2 is in range.
            for (m = p1; m <= p2 && m >= 0 && m < q.SI ; m++)
            {
                for (n = p1_ind; n <= p2_ind && n >= 0 && n < q_ind.SI; n++)
                    y = y + gp.rows_real[n, m];
            }

            return (y);
        }

        /// <summary>
        /// Scans columns l to m-1 of every row listed in slice_no for the largest real-squared plus
        /// imaginary-squared value over all slices. It returns that column index, or 0 if none
        /// exceeds zero; ties keep the first one found.
        /// </summary>
        public static int scan_rows(global_par gp, int l, int m)
        {
            int i, row = 0;
            double max = 0.0;

            for (int k = 0; k < gp.nslices; k++)
			{
				for (i = l; i < m; i++)
				{
					if ((gp.rows_real[gp.slice_no[k], i] * (gp.rows_real[gp.slice_no[k], i]) + gp.rows_imag[gp.slice_no[k], i] * gp.rows_imag[gp.slice_no[k], i]) > max)
					{
						max = (gp.rows_real[gp.slice_no[k], i] * (gp.rows_real[gp.slice_no[k], i]) + 
						       gp.rows_imag[gp.slice_no[k], i] * gp.rows_imag[gp.slice_no[k], i]);
						row = i;
					}

				}
			}
            
            return (row);
        }

        /// <summary>
        /// Scans rows l to m-1 of every column listed in slice_no, using rows_real and irows_real
        /// as the two components. It returns the row index of the largest squared magnitude, or 0
        /// if none exceeds zero.
        /// </summary>
        public static int scan_columns(global_par gp, int l, int m)
        {
            int i, col = 0;
            double max = 0.0;

            for (int k = 0; k < gp.nslices; k++)
			{
				for (i = l; i < m; i++)
				{
					if ((gp.rows_real[i, gp.slice_no[k]] * gp.rows_real[i, gp.slice_no[k]] + gp.irows_real[i, gp.slice_no[k]] * gp.irows_real[i, gp.slice_no[k]]) > max)
					{
						max = (gp.rows_real[i, gp.slice_no[k]] * gp.rows_real[i, gp.slice_no[k]] + gp.irows_real[i, gp.slice_no[k]] * gp.irows_real[i, gp.slice_no[k]]);
						col = i;
					}

				}
			}
           
            return (col);
        }

		/// <summary>
		/// Returns the largest-magnitude value, sign kept, in the square of side 2 * range + 1
		/// centred on (row, col). If the square does not fit inside the SI bounds, the centre value
		/// is returned; for example, range 2 at row 1 gives array[1, col].
		/// </summary>
		public static double find_peak(Single[,] array, int row, int col, int range, data_par q, data_par q_ind)
		{
			Single max = 0;

			if (row + range >= q_ind.SI || row - range < 0 || col + range >= q.SI || col - range < 0)
				return array[row, col];

			for (int i = row - range; i <= row + range; i++)
				for (int j = col - range; j <= col + range; j++)
					if (Math.Abs(array[i, j]) > Math.Abs(max))
						max = array[i, j];

			return max;
		}

    }
}
