/*
 * Reads SIMPSON text output, either a computed spectrum or a time-domain signal, into the shared
 * global_par and data_par objects. Both readers use the same two-state line parser. Keyword lines
 * set NP and SW until a DATA line appears. After that, each line supplies one complex point until
 * END or the end of the file. Once the point count matches NP, each reader sets the frequency-axis
 * fields, calls a util allocator and copies the scaled points into the allocated global arrays:
 * calculated arrays for the spectrum, experimental ones for the signal.
 */
namespace SpinWorks
{
    using System;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;


    class Simpson
    {
        /// <summary>
        /// Parser states: header keyword lines are handled while in PARAM, and numeric point lines
        /// once a DATA line has been seen.
        /// </summary>
        const int PARAM = 0;
        const int DATA = 1;
        const int SPECT = 2;
        const int FID = 3;

    /// <summary>
    /// Returns the number of points read, or -1 after showing an error. When gp.data_array is
    /// non-null, an experimental spectrum is loaded, so NP must equal q.SI and the existing axis
    /// parameters are kept.
    /// </summary>
    public static int read_simp_spect(string FileName, global_par gp, data_par p, data_par q)
        {
			int state = PARAM;
			string ss;
			// Splitting on space, '=' and ',' puts the value in words[1] for both "NP=1024" and
			// "NP 1024".
			char[] comma = new char[] { ' ', '=', ',' };
			string[] words;
			double sw = 0.0;
			// Starts far below any real intensity, so the first data point sets the maximum of the
			// real part.
			double max = -1e10;
			int m = 0;
			int size = 16384;
			// These are placeholder arrays: arrays of length NP are allocated only when the NP
			// line is read, so NP must come before the data.
			double[] re_ar1 = new double[1];
			double[] im_ar1 = new double[1];
			int i = 0;
			System.IO.StreamReader file;
 			try
			{
				file = new System.IO.StreamReader(FileName);
			}
			catch (Exception e1)
			{
				MessageBox.Show(String.Format("cannot open: {0}\n{1}", FileName, e1.Message),
					"SpinWorks 4",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(String.Format("cannot open: {0}\n{1}", FileName, e1.Message));
				return -1;
			}

			while ((ss = file.ReadLine()) != null)
			{
				// Lines of two characters or fewer are ignored.
				if (ss.Length > 2)
				{
					words = ss.Split(comma, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
						continue;
					if (Equals(words[0], "END"))
						break;
					if (state == PARAM)
					{
						try
						{
							if (Equals(words[0], "NP"))
							{
								try
								{
									size = Convert.ToInt32(words[1], SW_main.num_format);
								}
								catch (Exception e1)
								{
									MessageBox.Show(String.Format("error converting size value \n{0}", e1.Message),
			                            "SpinWorks 4",
			                            MessageBoxButtons.OK, MessageBoxIcon.Error);
									file.Close();
									return -1;
								}
								// A simulation overlaid on an experimental spectrum must have the
								// same point count.
								if (gp.data_array != null)
									if (size != q.SI)
									{
										MessageBox.Show(String.Format("Simpson spectrum size: {0} != experimental size: {1}\nThese must be equal!", 
										size, q.SI),
										"SpinWorks 4",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
										file.Close();
										return -1;
									}
								if (size > 8)
								{
									re_ar1 = new double[size];
									im_ar1 = new double[size];
								}
								else
								{
									MessageBox.Show(String.Format("Simpson spectrum size: {0} too small!", size),
										"SpinWorks 4",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
									file.Close ();
									return -1;
								}
							}
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
					            "SpinWorks 4",
					            MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// accept SW in Hertz only
						try
						{
							if (Equals(words[0], "SW"))
							{
								sw = Convert.ToDouble(words[1], SW_main.num_format);
							}
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
					            "SpinWorks 4",
					            MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else if (state == DATA)
					{
						try
						{
							// A data line holds the real value and then the imaginary value. A
							// line that fails to parse is reported and skipped without advancing
							// m, so it later shows up as a count mismatch.
							re_ar1[m] = Convert.ToDouble(words[0], SW_main.num_format);
							im_ar1[m] = Convert.ToDouble(words[1], SW_main.num_format);
							if (re_ar1[m] > max)
								max = re_ar1[m];
							m++;
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
										"SpinWorks 4",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					// This test runs after the state branches, so the DATA line itself is never
					// parsed as a point.
					if (Equals(words[0], "DATA"))
						state = DATA;
				}
			}

			// This check catches both a short file and any skipped data lines.
			if (m != size)
			{
				MessageBox.Show(String.Format(" points read {0} != NP {1}", m, size),
					"SpinWorks 4",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				file.Close();
				return -1;
			}
			// The axis comes from the file only when there is no experimental spectrum. Example:
			// sw = 10000 Hz and SFO1 = 100 MHz give SW = 100 ppm and SF = 100 - 10000/2e6 = 99.995
			// MHz. With SI = 16384, hzperpt is about 0.61 Hz.
			if (gp.data_array == null)
			{
	            p.SI = (int) size;
	            q.offset = sw;
				q.hzperpt = sw / p.SI ;
	            q.SF = q.SFO1 - sw / (2.0 * 1e6);
	            p.SF = q.SF;
	            q.SW = sw / q.SFO1;
	            p.SW = q.SW;
            }
            util.alloc_calc(gp, p, q);



            // Scales so the largest real value becomes 5e5; for example, max = 2.0 gives scale =
            // 250000.
            double scale = 5e5 / max;

            // The loop runs over q.SI, which equals size when an experimental spectrum is loaded,
            // because of the NP check.
            for (i = 0; i < q.SI; i++)
            {
                gp.calc_array[i] = re_ar1[i] * scale;
                gp.i_calc_array[i] = im_ar1[i] * scale;
            }

            gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
            file.Close();
            return m;
        }

		/// <summary>
		/// Loads a SIMPSON time-domain signal into the experimental arrays and returns the number
		/// of complex points, or -1. Unlike read_simp_spect, it does not compare NP with data that
		/// is already loaded.
		/// </summary>
		public static int read_simp_fid(string FileName, global_par gp, data_par p, data_par q)
        {
			int state = PARAM;
			string ss;
			char[] comma = new char[] { ' ', '=', ',' };
			string[] words;
			double sw = 0.0;
			double max = 0.0;
			int m = 0;
			int size = 16384;
			double[] re_ar1 = new double[1];
			double[] im_ar1 = new double[1];
			int i = 0;
			System.IO.StreamReader file;
 			try
			{
				file = new System.IO.StreamReader(FileName);
			}
			catch (Exception e1)
			{
				MessageBox.Show(String.Format("cannot open: {0}\n{1}", FileName, e1.Message),
					"SpinWorks 4",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(String.Format("cannot open: {0}\n{1}", FileName, e1.Message));
				return -1;
			}

			while ((ss = file.ReadLine()) != null)
			{
				if (ss.Length > 2)
				{
					words = ss.Split(comma, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
						continue;
					if (Equals(words[0], "END"))
						break;
					if (state == PARAM)
					{
						try
						{
							if (Equals(words[0], "NP"))
							{
								size = Convert.ToInt32(words[1], SW_main.num_format);
								if (size > 8)
								{
									re_ar1 = new double[size];
									im_ar1 = new double[size];
								}
							}
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
					            "SpinWorks 4",
					            MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// accept SW in Hertz only
						try
						{
							if (Equals(words[0], "SW"))
							{
								sw = Convert.ToDouble(words[1], SW_main.num_format);
							}
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
					            "SpinWorks 4",
					            MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else if (state == DATA)
					{
						try
						{
							// The first column is stored as imaginary and the second as real, the
							// reverse of the spectrum reader. max tracks the largest magnitude
							// across both parts.
							im_ar1[m] = Convert.ToDouble(words[0], SW_main.num_format);
							re_ar1[m] = Convert.ToDouble(words[1], SW_main.num_format);
							if (Math.Abs(re_ar1[m]) > Math.Abs(max))
								max = Math.Abs(re_ar1[m]);
							if (Math.Abs(im_ar1[m]) > Math.Abs(max))
								max = Math.Abs(im_ar1[m]);
							m++;
						}
						catch (Exception e1)
						{
							MessageBox.Show(String.Format("1 {0}\n{1}", ss, e1.Message),
					            "SpinWorks 4",
					            MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					if (Equals(words[0], "DATA"))
						state = DATA;
				}
			}

			if (m != size)
			{
				MessageBox.Show(String.Format(" points read {0} != NP {1}", m, size),
					"SpinWorks 4",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				file.Close();
				return -1;
			}
			// TD counts real and imaginary values separately, so it is twice the number of complex
			// points.
			q.TD = (int)(2 * size);
			q.SW_Hz = sw;
			// Unless the file is already referenced, the carrier SFO1 becomes the reference and
			// the display spans plus or minus sw/2 Hz around it.
			if (!q.simpson_referenced)
	            {
					q.SF = q.SFO1;
					p.SF = q.SF;
					q.offset = sw / 2.0;
					gp.freq1 = q.offset;
					gp.freq2 = -q.offset;
				}
            q.SW = sw / q.SFO1;
            
            
            p.SW = q.SW;
			gp.fid = new double[q.TD];
			// Doubles the processing size until it holds every point; for example, p.SI = 1024
			// with 3000 points becomes 4096.
			while (p.SI < size)
				p.SI = p.SI * 2;
			q.hzperpt = sw / p.SI ;
            util.alloc_proc(gp, p, q);

            // The largest magnitude in either channel becomes 5e6.
            double scale = 5e6 / max;

            for (i = 0; i < size; i++)
            {
                gp.data_array[i] = re_ar1[i] * scale;
                gp.i_data_array[i] = im_ar1[i] * scale;
	            // gp.fid stores the points interleaved as real, imaginary pairs.
	            gp.fid[2 * i] = gp.data_array[i];
    	        gp.fid[2 * i + 1] = gp.i_data_array[i];
            }
            double max_re = Math.Abs(util.dscan(gp.data_array, q.SI, 0, q.SI));
            double max_im = Math.Abs(util.dscan(gp.i_data_array, q.SI, 0, q.SI));
            if (max_im > max_re)
            	gp.data_max = max_im;
            else
            	gp.data_max = max_re;
            gp.raw_max = gp.data_max; 
            // Sets the display scale so the tallest point fills 80% of gp.dysize.
            gp.fid_scale = (double) (gp.dysize * 0.8) / gp.raw_max;
			q.dwell = 1.0 / sw;  
			gp.t1 = 0.0; 
			// The time axis runs from 0 to size dwell times; for example, 1024 points at sw =
			// 10000 Hz give t2 = 0.1024 s.
			gp.t2 = (double) (q.TD / 2) * q.dwell;
			q.data_type = 5;
            file.Close();
            return m;
        }
    }
}
