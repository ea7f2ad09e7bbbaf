/*
 * Saves and restores the state of a 3D spectrum. Parameters go to and from a text file named
 * 3D_par in the data folder, and raw four-byte values go to and from binary files in an SW_3D
 * subfolder. save_par_3D writes "key= value" lines that get_par_3D reads back; get_par_3D then
 * recomputes the width, point spacing and offset that depend on them. save_plane_3D writes the
 * four quadrant arrays held in gp (rows_real, rows_imag, irows_real, irows_imag) as rr, ri, ir and
 * ii files for one numbered plane, and load_plane_XYt and load_plane_XZt fill those same arrays
 * back. save_cube_3D and read_cube_3D move Proc_3D.XYZ one F1 plane per file. Failures are
 * reported through util and signalled by a negative or false return.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace SpinWorks
{
	/// <summary>
	/// Static methods only, with no fields shown, so nothing carries over between calls; callers
	/// must allocate the gp arrays and Proc_3D.XYZ at matching sizes before loading into them.
	/// </summary>
	static class file_util_3D
	{
		/// <summary>
		/// Saves global data to a 3D parameter file.
		/// </summary>
		/// <param name="gp">Global parameters.</param>
		/// <param name="q">pointer to the Direct frequency dimension.</param>
		/// <param name="q_f2">pointer to the F2 frequency dimension.</param>
		/// <param name="q_f1">pointer to the F1 frequency dimension.</param>
		/// <returns>Integer value: 1 if no error condition, negative number for errors.</returns>
		/// 
		public static int save_par_3D(global_par gp, data_par q, data_par q_f2, data_par q_f1)
		{
			StreamWriter sw;
			double scale_factor=1.0;
			DateTime time;
			// For maxima above 2.0E9 the stored factor is the maximum divided by 2.0E9: a maximum
			// of 5.0E9 stores 2.5, and anything smaller stores 1.0.
			if(gp.data_max_2D > 2.0E9)
			{
				scale_factor = gp.data_max_2D/2.0E9;
			}
			// Returns -1 before any file is opened or written.
			if(q.data_type != 0 && q.data_type != 1)	// only type 0 and type 1 data supported
			{
				return -1;
			}
			// data_folder is joined with no separator, so it must already end with one;
			// StreamWriter overwrites any existing 3D_par.
			String s1 = String.Format("{0}3D_par",q.data_folder);
			try
			{
				sw = new StreamWriter(s1);
			}
			catch(Exception err)
			{

				util.show_and_log("save_proc_3D(): ",err.Message);
				// -4 means the file could not be opened, -3 that writing failed part way.
				return -4;
			}

			time = System.DateTime.Now;

			try
			{
				// get_par_3D skips these header lines because no key it tests equals "##".
				sw.WriteLine("## SpinWorks 4 3D parameters for: {0}",q.data_folder);
				sw.WriteLine("## saved:  {0}",time.ToString());

				// Flattening line breaks keeps the title on one line. A "\r\n" becomes ";;", which
				// get_par_3D turns back into "\r\n"; a lone '\n' or '\r' becomes one ';' and is
				// not restored.
				String plot_title_fixed = gp.plot_title.Replace('\n',';');
				plot_title_fixed = plot_title_fixed.Replace('\r',';');

				sw.WriteLine("title= {0}",plot_title_fixed);
				// Sizes are written as plain integers and read back with Convert.ToInt32.
				sw.WriteLine("size= {0}",q.SI);
				sw.WriteLine("size_f1= {0}",q_f1.SI);
				sw.WriteLine("size_f2= {0}",q_f2.SI);
				// get_par_3D parses these numbers with '.' as the decimal separator, so
				// SW_main.num_format must produce '.' for the file to load.
				sw.WriteLine(String.Format(SW_main.num_format,"sf= {0:F8}",q.SF));
				sw.WriteLine(String.Format(SW_main.num_format,"sf_f1= {0:F8}",q_f1.SF));
				sw.WriteLine(String.Format(SW_main.num_format,"sf_f2= {0:F8}",q_f2.SF));
				sw.WriteLine(String.Format(SW_main.num_format,"sf_trans= {0:F8}",q.SFO1));
				sw.WriteLine(String.Format(SW_main.num_format,"sf_trans_f1= {0:F8}",q_f1.SFO1));
				sw.WriteLine(String.Format(SW_main.num_format,"sf_trans_f2= {0:F8}",q_f2.SFO1));
				// Width is stored as the product SFO1*SW. For example, SFO1 500.13 and SW 10 give
				// "sw= 5001.300", and get_par_3D divides by SFO1 to get SW back.
				sw.WriteLine(String.Format(SW_main.num_format,"sw= {0:F3}",q.SFO1*q.SW));
				sw.WriteLine(String.Format(SW_main.num_format,"sw_f1= {0:F3}",q_f1.SFO1*q_f1.SW));
				sw.WriteLine(String.Format(SW_main.num_format,"sw_f2= {0:F3}",q_f2.SFO1*q_f2.SW));
				sw.WriteLine(String.Format(SW_main.num_format,"scale_factor= {0:F8}",scale_factor));
				// freq1 and freq2 hold the F2 left and right limits and the _indirect keys the F1
				// limits. get_par_3D reads none of the roi, path, plot or font keys written from
				// here on.
				sw.WriteLine(String.Format(SW_main.num_format,"roi1_freq1= {0:F4}",gp.roi_1_f2_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi1_freq2= {0:F4}",gp.roi_1_f2_right));
				sw.WriteLine(String.Format(SW_main.num_format,"roi1_freq1_indirect= {0:F4}",gp.roi_1_f1_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi1_freq2_indirect= {0:F4}",gp.roi_1_f1_right));
				sw.WriteLine(String.Format(SW_main.num_format,"roi2_freq1= {0:F4}",gp.roi_2_f2_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi2_freq2= {0:F4}",gp.roi_2_f2_right));
				sw.WriteLine(String.Format(SW_main.num_format,"roi2_freq1_indirect= {0:F4}",gp.roi_2_f1_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi2_freq2_indirect= {0:F4}",gp.roi_2_f1_right));
				sw.WriteLine(String.Format(SW_main.num_format,"roi3_freq1= {0:F4}",gp.roi_3_f2_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi3_freq2= {0:F4}",gp.roi_3_f2_right));
				sw.WriteLine(String.Format(SW_main.num_format,"roi3_freq1_indirect= {0:F4}",gp.roi_3_f1_left));
				sw.WriteLine(String.Format(SW_main.num_format,"roi3_freq2_indirect= {0:F4}",gp.roi_3_f1_right));
				// Phase, window, lb, gf and ssb are written for the direct and F1 dimensions only;
				// F2 has just size, sf, sf_trans and sw entries.
				sw.WriteLine(String.Format(SW_main.num_format,"phase0= {0:F4}",q.PHC0));
				sw.WriteLine(String.Format(SW_main.num_format,"phase1= {0:F4}",q.PHC1));
				sw.WriteLine(String.Format(SW_main.num_format,"phase0_f1= {0:F4}",q_f1.PHC0));
				sw.WriteLine(String.Format(SW_main.num_format,"phase1_f1= {0:F4}",q_f1.PHC1));
				sw.WriteLine("wdw= {0}",q.WDW);
				sw.WriteLine("wdw_f1= {0}",q_f1.WDW);
				sw.WriteLine(String.Format(SW_main.num_format,"lb= {0:F4}",q.LB));
				sw.WriteLine(String.Format(SW_main.num_format,"lb_f1= {0:F4}",q_f1.LB));
				sw.WriteLine(String.Format(SW_main.num_format,"gf= {0:F4}",q.GB));
				sw.WriteLine(String.Format(SW_main.num_format,"gf_f1= {0:F4}",q_f1.GB));
				sw.WriteLine(String.Format(SW_main.num_format,"ssb= {0:F4}",q.ssb));
				sw.WriteLine(String.Format(SW_main.num_format,"ssb_f1= {0:F4}",q_f1.ssb));
				// Paths are written unescaped; in get_par_3D a value that contains spaces would
				// split into several entries.
				sw.WriteLine(String.Format("f2_path= {0}",gp.f2_trace_path));
				sw.WriteLine(String.Format("f1_path= {0}",gp.f1_trace_path));
				sw.WriteLine(String.Format(SW_main.num_format,"x_size= {0:F1}",gp.plot_xsize));
				sw.WriteLine(String.Format(SW_main.num_format,"y_size= {0:F1}",gp.plot_ysize));
				sw.WriteLine(String.Format("plot_axis= {0}",gp.plot_axis));
				sw.WriteLine(String.Format("plot_frame= {0}",gp.plot_frame));
				sw.WriteLine(String.Format("plot_integrals= {0}",gp.plot_integrals));
				sw.WriteLine(String.Format("plot_parameters= {0}",gp.plot_parameters));
				sw.WriteLine(String.Format("plot_peak_labels= {0}",gp.plot_peak_labels));
				sw.WriteLine(String.Format("plot_simulated= {0}",gp.plot_simulated));
				sw.WriteLine(String.Format("plot_spectrum= {0}",gp.plot_spectrum));
				sw.WriteLine(String.Format("plot_grid= {0}",gp.plot_grid));
				sw.WriteLine(String.Format("parameters_right= {0}",gp.parameters_right));
				sw.WriteLine(String.Format(SW_main.num_format,"axis_font_height= {0:F1}",gp.axis_font_height));
				sw.WriteLine(String.Format(SW_main.num_format,"peak_font_height= {0:F1}",gp.peak_font_height));
				sw.WriteLine(String.Format(SW_main.num_format,"integ_font_height= {0:F1}",gp.integ_font_height));
				sw.WriteLine(String.Format(SW_main.num_format,"title_font_height= {0:F1}",gp.title_font_height));
				sw.WriteLine(String.Format(SW_main.num_format,"par_font_height= {0:F1}",gp.par_font_height));
				sw.WriteLine(String.Format(SW_main.num_format,"spect_pen_thickness= {0:F2}",gp.spect_pen_thickness));

			}
			catch(Exception err)
			{
				util.show_and_log("save_par_3D() raised the following exception: ",err.Message);
				// The writer is closed before -3 is returned, but the lines already written stay
				// in the file.
				sw.Close();
				return -3;
			}
			sw.Close();
			// 1 is the only success value.
			return 1;
		}
		/// <summary>
		/// Retrieves information from an SpinWorks format 3D parameter file.
		/// Returns 'true' if no errors were encountered, 'false' otherwise.
		/// </summary>
		/// <param name="FileName">Full file path.</param>
		/// <param name="gp">Global parameters.</param>
		/// <param name="p">Pointer to data of unprocessed data of Direct frequency dimension.</param>
		/// <param name="p_f2">Pointer to data of unprocessed data of F2 frequency dimension.</param>
		/// <param name="p_f1">Pointer to data of unprocessed data of F1 frequency dimension.</param>
		/// <param name="q">Pointer to data of Direct frequency dimension.</param>
		/// <param name="q_f2">Pointer to data of F2 frequency dimension.</param>
		/// <param name="q_f1">Pointer to data of F1 frequency dimension.</param>
		/// 
		public static bool get_par_3D(String FileName, global_par gp, data_par p, data_par p_f2, data_par p_f1, data_par q, data_par q_f2, data_par q_f1)
		{
			String buff;
			// Splitting on both ' ' and '=' with empty entries removed turns "sf= 500.13" into
			// ["sf","500.13"], so vals[0] is the key and vals[1] the value.
			char[] delims = new char[2] {' ','='};
			String[] vals;
			// A fixed '.' decimal separator makes the doubles parse the same under any current
			// culture.
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator=".";
			// These locals collect values until the whole file is read. A size or sw of 0 means no
			// line was found, while sf starts at 500.0 rather than at a marker value.
			int size=0, size_f1=0, size_f2=0;
			double sf=500.0, sw=0.0, scale_factor=0.0;
			double sf_f1=500.0, sw_f1=0.0;
			double sf_f2=500.0, sw_f2=0.0;
			StreamReader sr;
			String temp_string;
			try
			{
				sr = new StreamReader(FileName);
			}
			catch(Exception err)
			{
				util.show_and_log("get_par_3D(): ",err.Message);
				// An unopenable file returns false after reporting and changes no parameter.
				return false;
			}
			while((buff = sr.ReadLine()) != null)
			{
				// Lines of three characters or fewer, including blank ones, are skipped.
				if(buff.Length > 3)
				{
					vals = buff.Split(delims,StringSplitOptions.RemoveEmptyEntries);		// splits the buffer
					// Each key is tested in its own try. A known key with no value (vals[1] out of
					// range) or a value that does not parse reports the line and returns false at
					// once, leaving later lines unread; unknown keys match nothing and are
					// ignored.
					try
					{
						if(String.Equals(vals[0],"title")== true)
						{
							// The title is cut from the raw line rather than taken from vals, so
							// spaces inside it survive: Remove(0,7) drops the seven characters of
							// "title= ", and ";;" is turned back into "\r\n".
							temp_string = buff.Remove(0,7);
							gp.plot_title = temp_string.Replace(";;","\r\n");
						}
					}
					catch(Exception err)
					{
						util.show_and_log("title "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"size")== true)
						{
							// Sizes are held in locals and only applied after the loop, once every
							// key is known.
							size = Convert.ToInt32(vals[1]);
						}
					}
					catch(Exception err)
					{	util.show_and_log("size "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"size_f1")== true)
						{
							size_f1 = Convert.ToInt32(vals[1]);
						}
					}
					catch(Exception err)
					{	util.show_and_log("size_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"size_f2")== true)
						{
							size_f2 = Convert.ToInt32(vals[1]);
						}
					}
					catch(Exception err)
					{	util.show_and_log("size_f2 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"scale_factor")== true)
						{
							// Parsed into a local only; nothing after the loop uses it.
							scale_factor = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("scale_factor "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf")== true)
						{
							sf = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf_f1")== true)
						{
							sf_f1 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf_f2")== true)
						{
							sf_f2 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf_f2 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf_trans")== true)
						{
							// The transmitter frequency goes straight into both q and p, so the sw
							// conversion after the loop divides by the file's SFO1 regardless of
							// where the line sits.
							q.SFO1 = Convert.ToDouble(vals[1],nfi);
							p.SFO1 = q.SFO1;
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf_trans "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf_trans_f1")== true)
						{
							q_f1.SFO1 = Convert.ToDouble(vals[1],nfi);
							p_f1.SFO1 = q_f1.SFO1;
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf_trans_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sf_trans_f2")== true)
						{
							q_f2.SFO1 = Convert.ToDouble(vals[1],nfi);
							p_f2.SFO1 = q_f2.SFO1;
						}
					}
					catch(Exception err)
					{	util.show_and_log("sf_trans_f2 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sw")== true)
						{
							sw = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sw "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sw_f1")== true)
						{
							sw_f1 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sw_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"sw_f2")== true)
						{
							sw_f2 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("sw_f2 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"phase0")== true)
						{
							// Phase, window and broadening values are written only into q and
							// q_f1, never into p.
							q.PHC0 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("phase0 "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"phase1")== true)
						{
							q.PHC1 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("phase1 "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"phase0_f1")== true)
						{
							q_f1.PHC0 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("phase_0_f1 "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"phase1_f1")== true)
						{
							q_f1.PHC1 = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("phase_1_f1 "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"wdw")== true)
						{
							// The window value must be an integer; a value such as "1.0" throws
							// and returns false.
							q.WDW = Convert.ToInt32(vals[1]);
						}
					}
					catch(Exception err)
					{	util.show_and_log("wdw "+buff,err.Message);
						return false;
					}

					try
					{
						if(String.Equals(vals[0],"wdw_f1")== true)
						{
							q_f1.WDW = Convert.ToInt32(vals[1]);
						}
					}
					catch(Exception err)
					{	util.show_and_log("wdw_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"lb")== true)
						{
							q.LB = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("lb "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"lb_f1")== true)
						{
							q_f1.LB = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("lb_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"gf")== true)
						{
							q.GB = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("gf "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"gf_f1")== true)
						{
							q_f1.GB = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("gf_f1 "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"ssb")== true)
						{
							q.ssb = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("ssb "+buff,err.Message);
						return false;
					}
					try
					{
						if(String.Equals(vals[0],"ssb_f1")== true)
						{
							q_f1.ssb = Convert.ToDouble(vals[1],nfi);
						}
					}
					catch(Exception err)
					{	util.show_and_log("ssb_f1 "+buff,err.Message);
						return false;
					}
				}
			}
			// The derived values are applied in a fixed order: sizes, then sf, then sw. The sw
			// blocks rely on the SI and SF set before them, and their offset replaces the one set
			// by the sf blocks.
			sr.Close();
			//	Here we calculate the size, sw, and sf dependent quantities...
			if(size != q.SI)
			{
				// A changed size is copied to p and q, and hzperpt is recomputed from the current
				// SW. For example, SW 10, SFO1 500.13 and SI 1024 give about 4.884. A missing size
				// line leaves 0, which differs from any nonzero SI and is copied in.
				p.SI = size;
				q.SI = p.SI;
				q.hzperpt = q.SW*q.SFO1/q.SI;
			}
			if(size_f1 != q_f1.SI)
			{
				p_f1.SI = size_f1;
				q_f1.SI = p_f1.SI;
				q_f1.hzperpt = q_f1.SW*q_f1.SFO1/q_f1.SI;
			}
			if(size_f2 != q_f2.SI)
			{
				p_f2.SI = size_f2;
				q_f2.SI = p_f2.SI;
				q_f2.hzperpt = q_f2.SW*q_f2.SFO1/q_f2.SI;
			}
			// A missing sf line leaves 500.0, which is copied into q.SF and p.SF when they differ.
			// The offset is (SFO1-SF)*1.0E6 plus half of SW*SFO1: for SFO1 500.1305, SF 500.13 and
			// SW 10 that is 500 + 2500.65 = 3000.65.
			if(sf != q.SF)
			{
				q.SF = sf;
				p.SF = q.SF;
				q.offset = (q.SFO1 - p.SF)*1.0E6 + (q.SW*q.SFO1/2.0);
			}
			if(sf_f1 != q_f1.SF)
			{
				q_f1.SF = sf_f1;
				p_f1.SF = q_f1.SF;
				q_f1.offset = (q_f1.SFO1 - p_f1.SF)*1.0E6 + (q_f1.SW*q_f1.SFO1/2.0);
			}
			if(sf_f2 != q_f2.SF)
			{
				q_f2.SF = sf_f2;
				p_f2.SF = q_f2.SF;
				q_f2.offset = (q_f2.SFO1 - p_f2.SF)*1.0E6 + (q_f2.SW*q_f2.SFO1/2.0);
			}
			// A nonzero sw means the file had the width in product form. Dividing by SFO1 restores
			// SW (5001.3/500.13 = 10), hzperpt uses the new SI (5001.3/1024 ≈ 4.884), and the
			// offset is recomputed with the new SW.
			if(sw != 0)
			{
				q.SW = sw/q.SFO1;
				q.hzperpt = sw/q.SI;
				q.offset = (q.SFO1 - p.SF)*1.0E6 + (q.SW*q.SFO1/2.0);
			}
			if(sw_f1 != 0)
			{
				q_f1.SW = sw_f1/q_f1.SFO1;
				q_f1.hzperpt = sw_f1/q_f1.SI;
				q_f1.offset = (q_f1.SFO1 - p_f1.SF)*1.0E6 + (q_f1.SW*q_f1.SFO1/2.0);
			}
			if(sw_f2 != 0)
			{
				q_f2.SW = sw_f2/q_f2.SFO1;
				q_f2.hzperpt = sw_f2/q_f2.SI;
				q_f2.offset = (q_f2.SFO1 - p_f2.SF)*1.0E6 + (q_f2.SW*q_f2.SFO1/2.0);
			}
			// Also true when the file held no recognised key at all.
			return true;
		}

		/// <summary>
		/// Save a 2D plane given by an integer number.
		/// </summary>
		/// <param name="mode">Zero for XZt plane, one for XYt plane</param>
		/// <param name="plane">Integer plane number.</param>
		/// <param name="gp">Global parameters.</param>
		/// <param name="q">Pointer to the data of the Direct dimension.</param>
		/// <param name="q_ind">Pointer to the data of the indirect dimension.</param>
		/// <returns>Number of bytes written if succesful, negative number for errors.</returns>
		public static int save_plane_3D(int mode, int plane, global_par gp, data_par q, data_par q_ind)
		{
	
			BinaryWriter bw;
			FileStream ofs;
			int i,j;
			int bytes_written=0;
			double scale_factor = 1.0;

			if(gp.data_max_2D > 2.0E9)
			{
				scale_factor = gp.data_max_2D/2.0E9;
			}
			// Returns -1 before any folder or file is created.
			if(q.data_type != 0 && q.data_type != 1)	// only type 0 and type 1 data supported
			{
				return -1;
			}

			String s1="",s2="",s3="",s4="";
			// SW_3D is created on first use; if that fails, -3 is returned. data_folder is joined
			// with no separator, so it must end with one.
			if(!Directory.Exists(q.data_folder + "SW_3D"))
			{
				try
				{
					Directory.CreateDirectory( q.data_folder + "SW_3D" );
				}
				catch(Exception err)
				{
					util.show_and_log("Cannot create folder: SW_3D ",err.Message);
					return -3;
				}
			}

			// Mode 0 names XZt files and mode 1 XYt files. Any other mode leaves the paths empty,
			// so opening throws and -3 is returned whenever one of the arrays is non-null.
			if(mode == 0)
			{
				s1 = String.Format("{0}SW_3D{1}3D_XZt_rr.{2}",q.data_folder, SW_main.sep, plane);
				s2 = String.Format("{0}SW_3D{1}3D_XZt_ri.{2}",q.data_folder, SW_main.sep, plane);
				s3 = String.Format("{0}SW_3D{1}3D_XZt_ir.{2}",q.data_folder, SW_main.sep, plane);
				s4 = String.Format("{0}SW_3D{1}3D_XZt_ii.{2}",q.data_folder, SW_main.sep, plane);
			}
			else if(mode == 1)
			{
				s1 = String.Format("{0}SW_3D{1}3D_XYt_rr.{2}",q.data_folder, SW_main.sep, plane);
				s2 = String.Format("{0}SW_3D{1}3D_XYt_ri.{2}",q.data_folder, SW_main.sep, plane);
				s3 = String.Format("{0}SW_3D{1}3D_XYt_ir.{2}",q.data_folder, SW_main.sep, plane);
				s4 = String.Format("{0}SW_3D{1}3D_XYt_ii.{2}",q.data_folder, SW_main.sep, plane);
			}


			// A null array is skipped: no file is written for that quadrant, and a file from an
			// earlier save keeps its old contents.
			if(gp.rows_real != null)
			{
				try
				{
					// FileMode.Create truncates an existing file for this plane.
					ofs = new FileStream(s1,FileMode.Create);
					bw = new BinaryWriter(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				try
				{
					// Values are written row by row, q_ind.SI rows of q.SI values, and counted as
					// four bytes each. For example, 128 by 1024 gives 524288 bytes per file, up to
					// 2097152 for all four. A smaller array throws and returns -3.
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							bw.Write(gp.rows_real[i,j]);
							bytes_written += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				ofs.Close();
				bw.Close();
			}
			if(gp.rows_imag != null)
			{
				try
				{
					ofs = new FileStream(s2,FileMode.Create);
					bw = new BinaryWriter(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							bw.Write(gp.rows_imag[i,j]);
							bytes_written += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				ofs.Close();
				bw.Close();

			}
			if(gp.irows_real != null)
			{
				try
				{
					ofs = new FileStream(s3,FileMode.Create);
					bw = new BinaryWriter(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							bw.Write(gp.irows_real[i,j]);
							bytes_written += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D: ",err.Message);
					return -3;
				}
				ofs.Close();
				bw.Close();

			}
			if(gp.irows_imag != null)
			{
				try
				{
					ofs = new FileStream(s4,FileMode.Create);
					bw = new BinaryWriter(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D): ",err.Message);
					return -3;
				}
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							bw.Write(gp.irows_imag[i,j]);
							bytes_written += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("save_plane_3D(): ",err.Message);
					return -3;
				}
				ofs.Close();
				bw.Close();

			}
			// The total is logged only when logging is on.
			if(gp.log_on)
			{
				util.log_error(String.Format("save_plane_3D(): bytes written = {0}",bytes_written));
			}
			// The sum over every quadrant file written; 0 when all four arrays are null.
			return bytes_written;
		}
		///<summary>
		///	Reads data from a plane.
		///	Experimental data file (4 byte binary float) format:
		///	Files are in SW_3D/3D-XZt... and /3D-XYt... folders.
		///	(folder name includes a separator at the end).
		///	Filename format:
		///	3D_XYt_rr.4---		read contents of first 3D XYt experiment, real-real data
		///	where * and ** are the plane numbers.
		///	number of files -- q_ind.SI  == data_par->SI of indirect dimension; 
		///	data files in list contain q->SI (Direct dimension) data points after collapse.
		///<summary>
		///<param name="plane">Plane number to be read</param>
		///<param name="gp">global parameters</param>
		///<param name="q">Parameters (data_par) of the Direct dimension.</param>
		///<param name="q_ind">Parameters (data_par) in the indirect dimension used to establish the number of files </param>
		///<returns>int, number of bytes actually read, negative number indicated error situation.</returns>
		///
		public static int load_plane_XYt(int plane, global_par gp, data_par q, data_par q_ind)
		{
	
			BinaryReader br;
			FileStream ofs;
			int bytes_read=0;

			// -1 for an unsupported type and -2 when SW_3D is absent; in both cases no array is
			// touched.
			if(q.data_type != 0 && q.data_type != 1)	// only type 0 and type 1 data supported
			{
				return -1;
			}
			int i,j;
			String s1="",s2="",s3="",s4="";
			if(!Directory.Exists(q.data_folder + "SW_3D"))
			{
				return -2;
			}

			// These are the names save_plane_3D writes with mode 1.
			s1 = String.Format("{0}SW_3D{1}3D_XYt_rr.{2}",q.data_folder, SW_main.sep, plane);
			s2 = String.Format("{0}SW_3D{1}3D_XYt_ri.{2}",q.data_folder, SW_main.sep, plane);
			s3 = String.Format("{0}SW_3D{1}3D_XYt_ir.{2}",q.data_folder, SW_main.sep, plane);
			s4 = String.Format("{0}SW_3D{1}3D_XYt_ii.{2}",q.data_folder, SW_main.sep, plane);

			try
			{
				ofs = new FileStream(s1,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				// A missing rr file is shown to the user and then skipped, leaving rows_real as it
				// was.
				util.show_and_log("load_plane_XYt(): no real-real data???",err.Message);
				br = null;
				ofs = null;
			}

			if(br!=null && ofs!=null)
			{
				try
				{
					// Reads q_ind.SI by q.SI values in the order they were written. A shorter file
					// makes ReadSingle throw and returns -3, with quadrants read before it already
					// overwritten; any extra values at the end are ignored. A null target array
					// also lands in this catch.
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.rows_real[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XYt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s2,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				// A missing ri, ir or ii file is only logged, not shown, and that array keeps its
				// previous contents.
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.rows_imag[i,j]=br.ReadSingle();
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XYt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s3,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.irows_real[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XYt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s4,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.irows_imag[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XYt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			if(gp.log_on)
			{
				util.log_error(String.Format("load_plane_XYt(): bytes read = {0}",bytes_read));
			}
			// Counts only the files found, so a plane with only an rr file returns a quarter of
			// the full size.
			return bytes_read;
		}
		///<summary>
		///	Reads data from a plane.
		///	Experimental data file (4 byte binary float) format:
		///	Files are in SW_3D/3D-XZt... and /3D-XYt... folders.
		///	(folder name includes a separator at the end).
		///	Filename format:
		///	3D_XZt_rr.4---		read contents of first 3D XZt experiment, real-real data
		///	where * and ** are the plane numbers.
		///	number of files -- q_ind.SI  == data_par->SI of indirect dimension; 
		///	data files in list contain q->SI (Direct dimension) data points after collapse.
		///<summary>
		///<param name="plane">Plane number to be read</param>
		///<param name="gp">global parameters</param>
		///<param name="q">Parameters (data_par) of the Direct dimension.</param>
		///<param name="q_ind">Parameters (data_par) in the indirect dimension used to establish the number of files </param>
		///<returns>int, number of bytes actually read, negative number indicated error situation.</returns>
		///
		public static int load_plane_XZt(int plane, global_par gp, data_par q, data_par q_ind)
		{
	
			// Works the same way as load_plane_XYt, but reads the XZt names that save_plane_3D
			// writes with mode 0.
			BinaryReader br;
			FileStream ofs;
			int bytes_read=0;

			if(q.data_type != 0 && q.data_type != 1)	// only type 0 and type 1 data supported
			{
				return -1;
			}
			int i,j;
			String s1="",s2="",s3="",s4="";
			if(!Directory.Exists(q.data_folder + "SW_3D"))
			{
				return -2;
			}

			s1 = String.Format("{0}SW_3D{1}3D_XZt_rr.{2}",q.data_folder, SW_main.sep, plane);
			s2 = String.Format("{0}SW_3D{1}3D_XZt_ri.{2}",q.data_folder, SW_main.sep, plane);
			s3 = String.Format("{0}SW_3D{1}3D_XZt_ir.{2}",q.data_folder, SW_main.sep, plane);
			s4 = String.Format("{0}SW_3D{1}3D_XZt_ii.{2}",q.data_folder, SW_main.sep, plane);

			try
			{
				ofs = new FileStream(s1,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				// As in load_plane_XYt, only a missing rr file is shown to the user; the other
				// three are just logged.
				util.show_and_log("load_plane_XZt(): no real-real data???",err.Message);
				br = null;
				ofs = null;
			}

			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.rows_real[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XZt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s2,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.rows_imag[i,j]=br.ReadSingle();
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XZt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s3,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.irows_real[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XZt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}
			try
			{
				ofs = new FileStream(s4,FileMode.Open);
				br = new BinaryReader(ofs);
			}
			catch(Exception err)
			{
				util.log_error(err.Message,gp.scratch_folder);
				br = null;
				ofs = null;
			}
			if(br!=null && ofs!=null)
			{
				try
				{
					for(i=0;i<q_ind.SI;i++)
					{
						for(j=0;j<q.SI;j++)
						{
							gp.irows_imag[i,j]=br.ReadSingle();;
							bytes_read += 4;
						}
					}
				}
				catch(Exception err)
				{
					util.show_and_log("load_plane_XZt(): ",err.Message);
					return -3;
				}
				ofs.Close();
				br.Close();
			}

			if(gp.log_on)
			{
				util.log_error(String.Format("load_plane_XZt(): bytes read = {0}",bytes_read));
			}
			// Counts bytes from the files found only, so it is 0 when none of the four exist.
			return bytes_read;
		}
		///<summary>
		///	Writes the contents of a 3D XYZ data cube to disk.
		///</summary>
		///<param name="folder">Folder to write cube to.</param>
		///<param name="size_f3">Direct dimension size.</param>
		///<param name="size_f2">F2 dimension size.</param>
		///<param name="size_f1">F1 dimension size.</param>
		///	File naming scheme:
		///	3D_XYZ_rrr.** where ** is the F1 plane number.

		public static int save_cube_3D(string folder, int size_f3, int size_f2, int size_f1)
		{
			// Writes one file per F1 index i, named 3D_XYZ_rrr.i. Each file holds size_f2 rows of
			// size_f3 values from Proc_3D.XYZ[k,j,i], with k varying fastest. For example, sizes
			// 512, 128 and 64 give 64 files of 262144 bytes, 16777216 in all.
			int bytes_written=0;
			String s;
			FileStream ofs;
			BinaryWriter bw;	
			for(int i=0;i<size_f1;i++)
			{
				// folder is joined with no separator, and SW_3D is not created here, so both must
				// already be in place or opening returns -1.
				s = String.Format("{0}SW_3D{1}3D_XYZ_rrr.{2}",folder, SW_main.sep, i);
				try
				{
					ofs = new FileStream(s,FileMode.Create);
					bw = new BinaryWriter(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("save_cube_3D() ",err.Message);
					return -1;
				}
				for(int j=0;j<size_f2;j++)
				{
					for(int k=0;k<size_f3;k++)
					{
						try
						{
							// An index beyond the bounds of XYZ throws here and returns -2, with
							// the indices in the message.
							bw.Write(Proc_3D.XYZ[k,j,i]);
							bytes_written += 4;				
						}
						catch(Exception err)
						{
								util.show_and_log(String.Format("save_cube_3D():  {0}  {1}  {2}",k,j,i),err.Message);
								// Files already written for earlier planes stay on disk.
								return -2;
						}
					}
				}
				ofs.Close();
				bw.Close();
			}
			// The total over all planes; 0 when size_f1 is 0 or less.
			return bytes_written;

		}	//	save_cube_3D


		///<summary>
		///	Reads the contents of a 3D XYZ data cube from disk.
		///</summary>
		///<param name="folder">Folder to read cube from.</param>
		///<param name="size_f3">Direct dimension size.</param>
		///<param name="size_f2">F2 dimension size.</param>
		///<param name="size_f1">F1 dimension size.</param>
		///	File naming scheme:
		///	3D_XYZ_rrr.** where ** is the F1 plane number.

		public static int read_cube_3D(string folder, int size_f3, int size_f2, int size_f1)
		{
			int bytes_read=0;
			String s;
			FileStream ofs;
			BinaryReader br;	
			// Reads the same names in the same order save_cube_3D writes. A missing plane file
			// returns -1, and a short one returns -2 once ReadSingle runs out, leaving XYZ partly
			// filled.
			for(int i=0;i<size_f1;i++)
			{
				s = String.Format("{0}SW_3D{1}3D_XYZ_rrr.{2}",folder, SW_main.sep, i);
				try
				{
					ofs = new FileStream(s,FileMode.Open);
					br = new BinaryReader(ofs);
				}
				catch(Exception err)
				{
					util.show_and_log("read_cube_3D(): ",err.Message);
					return -1;
				}
				for(int j=0;j<size_f2;j++)
				{
					for(int k=0;k<size_f3;k++)
					{
						try
						{
							Proc_3D.XYZ[k,j,i]=br.ReadSingle();
							bytes_read += 4;				
						}
						catch(Exception err)
						{
								util.show_and_log(String.Format("read_cube_3D():  {0}  {1}  {2}",k,j,i),err.Message);
								return -2;
						}
					}
				}
				ofs.Close();
				br.Close();
			}
			// The total over all planes read.
			return bytes_read;

		}	//	read_cube_3D


	}
}
