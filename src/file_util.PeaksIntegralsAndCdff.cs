/*
 * Reads and writes the per-dataset files kept in a data folder: integral regions, peak lists with
 * their 2D correlation lists, the serial 2D array, processing parameters, and CDFF spectra. The
 * folder-based methods build each path by appending a fixed file name to q.data_folder, so
 * data_folder has to end with a path separator. The readers reset a count in global_par
 * (n_integrals or n_peaks) and fill the existing gp.integrals and gp.peaks arrays in place.
 * save_2D_peaks and read_2D_peaks share one PEAK/COSY/TOCSY/NOESY/HMBC block format. For CDFF
 * files, get_cdff_type_2_pars has to run first, because it sets q.TD and q_f1.TD, which the fid
 * and ser loaders use to size and index their arrays.
 */
using System;
using System.Globalization;
using System.IO;

namespace SpinWorks
{
	static partial class file_util
	{
		/// <summary>
		/// Loads integral regions from "1D_integ" and returns quietly if the file does not exist.
		/// Each line longer than three characters is split on spaces and '='. Two fields give start
		/// and end, with bias and slope set to 0. Four fields give start, end, bias and slope.
		/// Lines with any other field count are ignored. For example, "1.25 0.80" gives start 1.25
		/// and end 0.80.
		/// </summary>
		public static void read_1D_integ (global_par gp, data_par q)
		{
			string		txt;
			char[]		charSep = new char[] {' ', '='};
			string[]	words;
			string		file_name;
			System.IO.FileInfo	theSourceFile;
			NumberFormatInfo		nfi;
			System.IO.StreamReader	theInFile;

			file_name = String.Format ("{0}1D_integ", q.data_folder);
			theSourceFile = new System.IO.FileInfo (file_name);
			if (!theSourceFile.Exists) { return; }

			// With '.' as the decimal separator, parsing does not depend on the user's locale, so
			// "1.25" reads as 1.25 even where a comma is the usual decimal mark.
			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			try
			{
				theInFile = new System.IO.StreamReader (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log ("read_1D_integ(): " + file_name, e.Message);
					return;
			}

			// The count is reset only after the file has opened, so a file that cannot be opened
			// leaves the previous integrals in place.
			gp.n_integrals = 0;
			while ((txt = theInFile.ReadLine()) != null)
			{
				// Blank lines and lines of three characters or fewer are skipped.
				if (txt.Length > 3)
				{
					words = txt.Split (charSep, StringSplitOptions.RemoveEmptyEntries);
					// process 1D_integ from Squish
					if (words.Length == 2)
					{
						// If a field fails to parse, the error is logged and n_integrals is not
						// advanced, so the next valid line overwrites the partly filled slot.
						try
						{
							gp.integrals[gp.n_integrals] = new integ_info ();
							gp.integrals[gp.n_integrals].start = Convert.ToDouble (words[0], nfi);
							gp.integrals[gp.n_integrals].end = Convert.ToDouble (words[1], nfi);
							gp.integrals[gp.n_integrals].bias = 0.0;
							gp.integrals[gp.n_integrals].slope = 0.0;
							gp.n_integrals++;
						}
						catch (Exception e)
						{
							util.show_and_log ("read_1D_integ(): " + txt, e.Message);
						}
						// or from NMRPipe ...
					}
					else  if (words.Length == 4)
					{
						try
						{
							gp.integrals[gp.n_integrals] = new integ_info ();
							gp.integrals[gp.n_integrals].start = Convert.ToDouble (words[0], nfi);
							gp.integrals[gp.n_integrals].end = Convert.ToDouble (words[1], nfi);
							gp.integrals[gp.n_integrals].bias = Convert.ToDouble (words[2], nfi);
							gp.integrals[gp.n_integrals].slope = Convert.ToDouble (words[3], nfi);
							gp.n_integrals++;
						}
						catch (Exception e)
						{
							util.show_and_log ("read_1D_integ(): " + txt, e.Message);
						}
					}
				}
			}
			theInFile.Close ();
			return;
		}
		/// <summary>
		/// Loads 2D integral boxes from "2D_integ". Four fields give the F2 start and end, then the
		/// F1 start and end. An optional fifth field is the label. There is no existence check, so
		/// a missing file is reported through show_and_log instead of being skipped quietly.
		/// </summary>
		public static void read_2D_integ (global_par gp, data_par q)
		{
			string		txt;
			char[]		charSep = new char[] {' ', '='};
			string[]	words;
			string		file_name;
			NumberFormatInfo		nfi;
			System.IO.StreamReader	theInFile;

			file_name = String.Format ("{0}2D_integ", q.data_folder);

			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			try
			{
				theInFile = new System.IO.StreamReader (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log(string.Format ("cannot open: {0} {1}", file_name, e.Message));
					return;
			}

			gp.n_integrals = 0;
			while ((txt = theInFile.ReadLine()) != null)
			{
				if (txt.Length > 3)
				{
					words = txt.Split (charSep, StringSplitOptions.RemoveEmptyEntries);
					// Lines with fewer than four or more than five fields are ignored.
					if ((words.Length == 4) || (words.Length == 5))
					{
						try
						{
							gp.integrals[gp.n_integrals] = new integ_info ();
							gp.integrals[gp.n_integrals].start = Convert.ToDouble (words[0], nfi);
							gp.integrals[gp.n_integrals].end = Convert.ToDouble (words[1], nfi);
							gp.integrals[gp.n_integrals].start_f1 = Convert.ToDouble (words[2], nfi);
							gp.integrals[gp.n_integrals].end_f1 = Convert.ToDouble (words[3], nfi);
							if (words.Length == 5)
							{
								// The label is a single word, because spaces and '=' inside it
								// would have split it into more fields.
								gp.integrals[gp.n_integrals].label = words[4];
							}
							gp.n_integrals++;
						}
						catch (Exception e)
						{
							util.show_and_log ((string.Format (" read_2D_integ(): {0} {1}", txt, e.Message)));
						}
					}
				}
			}
			theInFile.Close ();
			return;
		}
		/// <summary>
		/// Writes the peaks as text blocks. Each block has a PEAK line (F2 frequency, F1 frequency,
		/// intensity, label), then COSY, TOCSY, NOESY and HMBC lines that list as many entries as
		/// their counts say, and ends with a "#" line. read_2D_peaks reads this format back. When
		/// n_peaks &lt; 1 the method returns before creating the file, so an existing file is left
		/// untouched.
		/// </summary>
		public static void save_2D_peaks (global_par gp, data_par q)
		{
			if (gp.n_peaks < 1) { return; }
			int		i, j, k, l;
			string	file_name;
			System.IO.StreamWriter	theOutFile;

			i = 0;

			file_name = String.Format ("{0}2D_peaks", q.data_folder);
			try
			{
				theOutFile = new System.IO.StreamWriter (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log ("save_2D_peaks(): " + file_name, e.Message);
				return;
			}
			i = 0;
			while (i < gp.n_peaks)
			{
				// Peaks whose freq is at or below -1e9 are left out of the file.
				if (gp.peaks[i].freq > -1e9)
				{
					// Numbers are formatted through SW_main.num_format, while read_2D_peaks parses
					// with '.' as the decimal separator, so the two have to agree for a saved file
					// to read back.
					theOutFile.WriteLine (string.Format (SW_main.num_format, "PEAK {0:F4}  {1:F4}  {2:F4} {3}", gp.peaks[i].freq, 
					                    gp.peaks[i].freq_f1, gp.peaks[i].intensity, gp.peaks[i].label));
					theOutFile.Write ("COSY ");
					for  (j = 0; j < gp.peaks[i].n_cosy; j++) 
					{ 
						theOutFile.Write (string.Format (SW_main.num_format, " {0:F5}", gp.peaks[i].cosy[j])); 
					}
					theOutFile.WriteLine ();
					theOutFile.Write ("TOCSY ");
					for  (k = 0; k < gp.peaks[i].n_tocsy; k++) 
					{ 
						theOutFile.Write (string.Format (SW_main.num_format, " {0:F5}", gp.peaks[i].tocsy[k])); 
					}
					theOutFile.WriteLine ();
					theOutFile.Write ("NOESY ");
					for  (l = 0; l < gp.peaks[i].n_noesy; l++) 
					{ 
						theOutFile.Write (string.Format (SW_main.num_format, " {0:F5}", gp.peaks[i].noesy[l])); 
					}
					theOutFile.WriteLine ();
					theOutFile.Write ("HMBC ");
					for  (l = 0; l < gp.peaks[i].n_hmbc; l++) 
					{ 
						theOutFile.Write (string.Format (SW_main.num_format, " {0:F5}", gp.peaks[i].hmbc[l])); 
					}
					theOutFile.WriteLine ();
					theOutFile.WriteLine ("#");
				}
				i++;
			}
			theOutFile.Close ();
			return;
		}
		/// <summary>
		/// Reads "peaks.txt", discarding three header lines. From each later line it takes the
		/// second field as the frequency and the fifth as the intensity. For example, "3 7.2600 a b
		/// 1520.0" gives freq 7.26 and intensity 1520.0. A missing file returns quietly.
		/// </summary>
		public static void read_1D_peaks (global_par gp, data_par q)
		{
			string		txt;
			char[]		charSep = new char[] {' ', '='};
			string[]	words;
			string		file_name;
			System.IO.FileInfo	theSourceFile;
			NumberFormatInfo		nfi;
			System.IO.StreamReader	theInFile;

			file_name = String.Format ("{0}peaks.txt", q.data_folder);
			theSourceFile = new System.IO.FileInfo (file_name);
			if (!theSourceFile.Exists) { return; }

			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			try
			{
				theInFile = new System.IO.StreamReader (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log ((string.Format ("read_1D_peaks(): {0} {1}", file_name, e.Message)));
					return;
			}
			// read first three lines: blank lines, snr info and column headings
			txt = theInFile.ReadLine ();  
			txt = theInFile.ReadLine ();  
			txt = theInFile.ReadLine ();

			gp.n_peaks = 0;
			while ((txt = theInFile.ReadLine()) != null)
			{
				if (txt.Length > 3)
				{
					words = txt.Split (charSep, StringSplitOptions.RemoveEmptyEntries);
					// A line with fewer than five fields throws inside the try and is treated the
					// same as a parse error.
					if (words[0].Length >= 1)
					{
						try
						{
							gp.peaks[gp.n_peaks] = new peak_info ();
							gp.peaks[gp.n_peaks].freq = Convert.ToDouble (words[1], nfi);
							gp.peaks[gp.n_peaks].intensity = Convert.ToDouble (words[4], nfi);
							gp.n_peaks++;
						}
						catch (Exception e)
						{ 
							util.show_and_log (string.Format  ("read_1D_peaks(): {0}", e.Message));
							// The first bad line ends the whole read and keeps the peaks already
							// loaded. The 2D peak reader instead logs the line and carries on.
							break;
						}
					}
				}
			}
			theInFile.Close ();
			return;
		}
		/// <summary>
		/// Rebuilds peaks from the block format that save_2D_peaks writes. A PEAK line starts a new
		/// peak. The COSY, TOCSY, NOESY and HMBC lines that follow append their values to the most
		/// recent peak through index n_peaks-1. The file is not checked for existence, so a missing
		/// file is reported through show_and_log.
		/// </summary>
		public static void read_2D_peaks (global_par gp, data_par q)
		{
			string		txt;
			char[]		charSep = new char[] {' ', '='};
			string[]	words;
			string		file_name;
			NumberFormatInfo		nfi;
			System.IO.StreamReader	theInFile;
			int		i, j, k, l, m;


			file_name = String.Format ("{0}2D_peaks", q.data_folder);

			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			try
			{
				theInFile = new System.IO.StreamReader (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log ("read_2D_peaks(): " + file_name, e.Message);
					return;
			}
			gp.n_peaks = 0;
			while ((txt = theInFile.ReadLine()) != null)
			{
				if (txt.Length > 3)
				{
					words = txt.Split (charSep, StringSplitOptions.RemoveEmptyEntries);
					// The "#" terminators and other short lines are dropped by the two length
					// tests.
					if (words[0].Length >= 3)
					{
						try
						{
							if (Object.Equals (words[0], "PEAK"))
							{
								// The count is raised before the peak is filled, so every later
								// line refers to n_peaks-1. A correlation line before any PEAK
								// line would index -1, throw, and be logged.
								gp.n_peaks++;
								gp.peaks[gp.n_peaks-1] = new peak_info ();
								gp.peaks[gp.n_peaks-1].freq = Convert.ToDouble (words[1], nfi);
								gp.peaks[gp.n_peaks-1].freq_f1 = Convert.ToDouble (words[2], nfi);
								gp.peaks[gp.n_peaks-1].intensity = Convert.ToDouble (words[3], nfi);
								for (i = 4; i < words.Length; i++)
								{
									// Each remaining field is appended with a leading space. For
									// example, "PEAK 7.1 3.2 500 H 1" appends " H 1" to the label.
									gp.peaks[gp.n_peaks-1].label += " " + words[i]; 
								}
							}
							else if (Object.Equals (words[0], "COSY"))
							{
								// Each value is stored at j-1 and adds one to n_cosy, so a line of
								// three values fills slots 0 to 2. The other correlation lists
								// work the same way.
								for (j = 1; j < words.Length; j++)
								{ 
									gp.peaks[gp.n_peaks-1].cosy[j-1] = Convert.ToDouble (words[j], nfi); 
									gp.peaks[gp.n_peaks-1].n_cosy++;
								}
							}
							else if (Object.Equals (words[0], "TOCSY"))
							{
								for (k = 1; k < words.Length; k++)
								{ 
									gp.peaks[gp.n_peaks-1].tocsy[k-1] = Convert.ToDouble (words[k], nfi); 
									gp.peaks[gp.n_peaks-1].n_tocsy++;
								}
							}
							else if (Object.Equals (words[0], "NOESY"))
							{
								for (l = 1; l < words.Length; l++)
								{ 
									gp.peaks[gp.n_peaks-1].noesy[l-1] = Convert.ToDouble (words[l], nfi); 
									gp.peaks[gp.n_peaks-1].n_noesy++;
								}
							}
							else if (Object.Equals (words[0], "HMBC"))
							{
								for (m = 1; m < words.Length; m++)
								{ 
									gp.peaks[gp.n_peaks-1].hmbc[m-1] = Convert.ToDouble (words[m], nfi); 
									gp.peaks[gp.n_peaks-1].n_hmbc++;
								}
							}
						}
						catch (Exception e)
						{
							util.show_and_log ("read_2D_peaks(): " + txt, e.Message);
						}
					}
				}
			}
			theInFile.Close ();
		}
		/// <summary>
		/// Writes gp.ser to "SW_ser" as raw doubles, row by row: q_ind.TD rows of q.TD values each,
		/// with no header. It returns the number of bytes written, 8 per value, so 128 rows of 1024
		/// values give 1,048,576. It returns -2 when there is no array and -3 if opening or writing
		/// fails.
		/// </summary>
		public static int save_ser (global_par gp, data_par q, data_par q_ind)
		{
			System.IO.BinaryWriter theBinFile;
			System.IO.FileStream theFileStream;
			int		i, j, nBytes = 0;
			string	file_name;
			file_name = String.Format ("{0}SW_ser", q.data_folder);
			
			if (gp.ser == null) { return -2; }
			try
			{
				theFileStream = new System.IO.FileStream (file_name, System.IO.FileMode.Create);
				theBinFile = new System.IO.BinaryWriter (theFileStream);
			}
			catch (Exception e)
			{
				util.show_and_log ("save_ser(): " + file_name, e.Message);
				return -3;
			}
			try
			{
				// The row count comes from the indirect dimension and the column count from the
				// direct one, so gp.ser has to be at least q_ind.TD by q.TD or Write throws and -3
				// is returned.
				for (i = 0; i < q_ind.TD; i++)
				{
					for (j = 0; j < q.TD; j++)
					{
						theBinFile.Write (gp.ser[i,j]);
						nBytes += 8;
					}
				}
			}
			catch (Exception e)
			{
				util.show_and_log ("save_ser(): ", e.Message);
				return -3;
			}
			theFileStream.Close ();
			theBinFile.Close ();
			if (gp.log_on) { util.log_error (string.Format ("save_ser(): bytes written = {0}", nBytes)); }
			theFileStream.Close ();
			theBinFile.Close ();
			return nBytes;
		}
		/// <summary>
		/// Writes "ext_proc_par" with one keyword line per setting. Where two values appear, the
		/// direct-dimension value comes first and the indirect one second. The AQ_MODE line pairs
		/// q.aq_mode with p_ind.MC2. It returns true only when every line was written, and the file
		/// is closed on both the success and failure paths.
		/// </summary>
		public static bool save_proc_par (global_par gp, data_par p, data_par q,
			data_par p_ind, data_par q_ind)
		{
			System.IO.StreamWriter theOutfile;
			string file_name;

			file_name = String.Format ("{0}ext_proc_par", q.data_folder);
			try
			{
				theOutfile = new System.IO.StreamWriter (file_name);
			}
			catch (Exception e)
			{
				util.show_and_log ("save_proc_par(): ", e.Message);
				return false;
			}
			try
			{
				theOutfile.WriteLine (string.Format ("data_folder {0}", q.data_folder));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "DATA_TYPE {0}", q.data_type));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "DATA_MAX {0}", gp.raw_max));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "TD {0}  {1}", q.TD, q_ind.TD));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "SI {0}  {1}", p.SI, p_ind.SI));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "AQ_MODE {0}  {1}", q.aq_mode, p_ind.MC2));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "REVERSE {0}  {1}", p.REVERSE, p_ind.REVERSE));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "DECIM {0}", q.DECIM));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "DSPFVS {0}", q.DSPFVS));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "GRPDLY {0}", q.GRPDLY));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "WDW {0}  {1}", p.WDW, p_ind.WDW));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LB {0}  {1}", p.LB, p_ind.LB));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "GB {0}  {1}", p.GB, p_ind.GB));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "SSB {0}  {1}", p.ssb, p_ind.ssb));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "FCOR {0}  {1}", p.fcor, p_ind.fcor));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LP {0}  {1}", p.lp, p_ind.lp));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LP_COEF {0}  {1}", p.lp_coef, p_ind.lp_coef));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LP_CUTOFF {0}  {1}", p.lp_cutoff, p_ind.lp_cutoff));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LP_INPUT {0}  {1}", p.lp_input, p_ind.lp_input));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "LP_PRED {0}  {1}", p.lp_pred, p_ind.lp_pred));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "PH_MOD  {0}  {1}", p.PH_mod, p_ind.PH_mod));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "PHC0 {0} {1}", p.PHC0, p_ind.PHC0));
				theOutfile.WriteLine (string.Format (SW_main.num_format, "PHC1 {0} {1}", p.PHC1, p_ind.PHC1));
			}
			catch (Exception e)
			{
				util.show_and_log ("save_proc_par() raised the following exception: ", e.Message);
				theOutfile.Close ();
				return false;
			}
			theOutfile.Close ();
			return true;
		}
		/// <summary>
		/// Reverses the four bytes at index in place, which converts a 32-bit value between
		/// big-endian and little-endian order. For example, 01 02 03 04 becomes 04 03 02 01.
		/// index+3 must lie inside the array.
		/// </summary>
		public static void rev_bytes (byte[] array, int index)
		{
			byte a, b, c, d;

			a = array[index];
			b = array[index+1];
			c = array[index+2];
			d = array[index+3];
			array[index] = d;
			array[index+1] = c;
			array[index+2] = b;
			array[index+3] = a;
		}
		/// <summary>
		/// Reverses the eight bytes at index in place, for 64-bit values. index+7 must lie inside
		/// the array.
		/// </summary>
		public static void rev_bytes_64 (byte[] array, int index)
		{
			byte a, b, c, d, e, f, g, h;

			a = array[index];
			b = array[index+1];
			c = array[index+2];
			d = array[index+3];
			e = array[index+4];
			f = array[index+5];
			g = array[index+6];
			h = array[index+7];

			array[index] = h;
			array[index+1] = g;
			array[index+2] = f;
			array[index+3] = e;
			array[index+4] = d;
			array[index+5] = c;
			array[index+6] = b;
			array[index+7] = a;
		}
		/// <summary>
		/// Swaps the two bytes at index, for 16-bit values.
		/// </summary>
		public static void rev_bytes_16 (byte[] array, int index)
		{
			byte a, b;

			a = array[index];
			b = array[index+1];
			array[index+1] = a;
			array[index] = b;
		}
		/// <summary>
		/// Reads the whole CDFF file into memory and checks that the first 32-bit word, read
		/// little-endian, equals 0x04030201. It then reads header fields at fixed byte offsets into
		/// the F2 parameters (p, q) and, for 2D data, the F1 parameters (p_f1, q_f1). It returns
		/// the bytes read, -1 if the file cannot be opened, and -2 for a file too short for the
		/// word or a mismatching word.
		/// </summary>
		public static int get_cdff_type_2_pars (string FileName, global_par gp, data_par p, data_par q,
			data_par p_f1, data_par q_f1)
		{
			int i, nBytes = 0;
			System.IO.FileStream theFileStream;
			try
			{
				theFileStream = new System.IO.FileStream (FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
			catch (Exception e)
			{
				util.show_and_log ("get_cdff_type_2: cannot open: " + FileName, e.Message);
					return -1;
			}
			System.IO.FileInfo theSourceFile = new System.IO.FileInfo (FileName);
			// The buffer is sized from FileInfo.Length and filled one byte at a time, so nBytes
			// ends equal to the file length.
			byte[] fileContents = new Byte[theSourceFile.Length];
			System.IO.BinaryReader theBinFile = new System.IO.BinaryReader (theFileStream);
				
			i = 0;
			while (i < theSourceFile.Length) 
			{ 
				fileContents[i] = (byte)theBinFile.ReadByte ();
				nBytes++;
				i++;
			}
			theBinFile.Close ();
			theFileStream.Close ();
			// Magic Word
			int		magicWord;
			try 
			{
				magicWord = BitConverter.ToInt32 (fileContents, 0);
			}
			catch (Exception e)
			{
				util.log_error ("error converting CDFF file magic word" + e.Message);
				return -2;
			}
			if (magicWord != 0x04030201) { return -2; }

			if (gp.log_on) { util.log_error (string.Format ("*** CDFF bytes read = {0}", nBytes)); } 
			// The numbers in the log messages are 4-byte word indices, that is, the byte offset
			// divided by 4. For example, sw at byte 448 is word 112, and dataSize at byte 384 is
			// word 96.
			int 	headerSize = BitConverter.ToInt32 (fileContents, 4);
			int 	dimensions = BitConverter.ToInt32 (fileContents, 8);
			int		dataFormat = BitConverter.ToInt32 (fileContents, 12);
			int		dataSize = BitConverter.ToInt32 (fileContents, 384);
			double	sw = BitConverter.ToSingle (fileContents, 448);
			double	sf = BitConverter.ToSingle (fileContents, 452);
			double	refShift = BitConverter.ToSingle (fileContents, 456);
			double	refPoint = BitConverter.ToSingle (fileContents, 460);
			int		dataType = BitConverter.ToInt32 (fileContents, 388);
			int		domainType = BitConverter.ToInt32 (fileContents, 392);
			double	aqTime = BitConverter.ToSingle (fileContents, 476);
			int		nscans = BitConverter.ToInt32 (fileContents, 1036);
			// Subtracting the header (headerSize words of 4 bytes, plus 8 bytes) and dividing by 8
			// bytes per complex pair of singles gives the number of complex points. For example,
			// with headerSize 1024 and a file of 4104 + 8·65536 bytes, data_size is 65536, and
			// with dataSize 1024 that gives nBlocks = 64.
			int 	data_size = ((int)theSourceFile.Length - (4 * headerSize + 8)) / 8;
			int		nBlocks = data_size / dataSize;
			// Validity tests
			int		dataDimensionality = BitConverter.ToInt32 (fileContents, 544);
			double	sw_f1 = BitConverter.ToSingle (fileContents, 608);
			double	sf_f1 = BitConverter.ToSingle (fileContents, 612);
			double	refShift_f1 = BitConverter.ToSingle (fileContents, 616);

			if (gp.log_on) 
			{ 
				util.log_error (string.Format ("   - data_size (points) = {0} n_blocks = {1}", data_size, nBlocks));
				util.log_error (string.Format ("   - header size(1) = {0}   size(96) = {1}  sw(112) = {2} ", headerSize, dataSize, sw));
				util.log_error (string.Format ("   - dimensions(2) = {0}   data format(3) = {1}", dimensions, dataFormat));
				util.log_error (string.Format ("   - sf(113) = {0}   ref_shift(114) = {1}  ref_point(115) = {2} ", sf, refShift, refPoint));
				util.log_error (string.Format ("   - data type(97) = {0}   domain type(98) = {1}", dataType, domainType));
				util.log_error (string.Format ("   - data_size F1 (points) = {0} ", data_size));
				util.log_error (string.Format ("   - sf_f1 = {0}   ref_shift_f1 = {1}   sw_f1 = {2} ", sf_f1, refShift_f1, sw_f1)); 
			}

			// The title is read as NUL-terminated single-byte characters from offset 1200, up to
			// 128 of them. The pulse sequence is read the same way from offset 1040, up to 32.
			char[] varString = new Char[128];
			i = 0;
			while ((fileContents[1200+i] != 0) && (i < 128))
			{
				varString[i] = (char)fileContents[1200+i]; 
				i++;
			}
			gp.plot_title = new string (varString, 0, i);
			gp.plot_title.Trim ();
			i = 0;
			while ((fileContents[1040+i] != 0) && (i < 32))
			{
				varString[i] = (char)fileContents[1040+i]; 
				i++;
			}
			q.pulse_sequence = new string (varString, 0, i);
			q.pulse_sequence.Trim ();
			// TD counts real and imaginary values separately, so it is twice the complex point
			// count. SW is sw divided by sf; for example, 5000 and 500 give 10. With offset 2600,
			// SF = 500 + (2500 − 2600)/1e6 = 499.9999.
			q.TD = 2 * dataSize;
			q.domain_type = domainType;
			q.SFO1 = sf;
			q.SW = sw / q.SFO1;
			q.offset = sw / 2.0 + refShift;
			p.offset = q.offset;
			q.NS = nscans;
			q.SF = q.SFO1 + (q.SFO1 * q.SW / 2.0 - q.offset) / (1.0e6);
			p.SF = q.SF;
			// p.LB takes the value at offset 476 when it is nonzero. Otherwise it is sw /
			// dataSize, for example 5000/1024 ≈ 4.88.
			if (aqTime != 0.0) { p.LB = aqTime; }
			else { p.LB = sw / dataSize; }
			p.fid_bias = true;
			int		s2pow;
			// For domain type 0, SI is TD rounded up to a power of two, with 64 as the minimum. TD
			// 2000 gives 2048, TD 2048 stays 2048, and TD 40 gives 64. Any domain type other than
			// 0 or 1 leaves SI and hzperpt unchanged.
			if (domainType == 0)    // frequency domain
			{
				p.SI = q.TD;
				s2pow = 64;
				while ((p.SI-1)/s2pow > 0) { s2pow *= 2; }
				p.SI = s2pow;
				q.SI = p.SI;
				q.hzperpt = sw / q.SI;
			}
			else if (domainType == 1)      // time domain
			{
				// For domain type 1, SI is set to the complex point count without rounding.
				p.SI = dataSize;
				q.SI = p.SI;
				q.hzperpt = sw / q.SI;
			}
			// 2D Data?
			int		s1pow;
			// The word at offset 544 together with sw_f1 selects the mode. A zero word means 1D. A
			// nonzero word with sw_f1 of 0 keeps 1D mode but records nBlocks. A nonzero word with
			// a nonzero sw_f1 means 2D, and each block becomes one F1 increment.
			if (dataDimensionality == 0)   // this is 1D data
			{
				q.data_mode = 0;
			}
			else if ((dataDimensionality != 0) && (sw_f1 == 0.0))   // peak img section
			{
				q.nblocks = nBlocks;
				q.data_mode = 0;
			}
			else if ((dataDimensionality != 0) && (sw_f1 != 0.0))   // 2d fid
			{
				q.data_mode = 1;
				q_f1.TD = nBlocks;
				q_f1.SFO1 = sf_f1;
				q_f1.SW = sw_f1 / q_f1.SFO1;
				q_f1.offset = sw_f1 / 2.0 + refShift_f1;
				p_f1.offset = q_f1.offset;
				q_f1.SF = q_f1.SFO1 + (q_f1.SFO1 * q_f1.SW / 2.0 - q_f1.offset) / (1.0e6);
				p_f1.SF = q_f1.SF;
				// The F1 size is twice the block count rounded up to a power of two, with 64 as
				// the minimum. For example, 64 blocks give 128.
				p_f1.SI = q_f1.TD * 2;
				s1pow = 64;
				while ((p_f1.SI-1)/s1pow > 0) { s1pow *= 2; }
				p_f1.SI = s1pow;
				q_f1.SI = p_f1.SI;
				q_f1.hzperpt = sw_f1 / q_f1.SI;
				// These window, phase-mode and reverse presets are applied only in the 2D branch.
				p.WDW = 3;
				p_f1.WDW = 3;
				p_f1.PH_mod = 2;
				p_f1.REVERSE = true;
			}
			if (gp.log_on) 
			{ 
				util.log_error (string.Format ("  hzperpt (F2,F1) = {0}  {1}", q.hzperpt, q_f1.hzperpt));
				util.log_error (string.Format ("  offset (F2,F1) = {0}   {1}", q.offset, q_f1.offset));
				util.log_error (string.Format ("  sf (F2,F1) = {0}   {1}", q.SF, q_f1.SF));
				util.log_error (string.Format ("  sw (F2,F1) = {0}   {1}", q.SW, q_f1.SW));
			}
			// SW·SFO1 equals sw in the header's units, so dwell is 1/sw. For example, 1/5000 =
			// 0.0002.
			q.dwell = 1.0 / (q.SW * q.SFO1);
			return nBytes;
		}
		/// <summary>
		/// Loads one block, numbered from 1, into a new gp.fid of q.TD values, so
		/// get_cdff_type_2_pars has to have set q.TD first. It returns the bytes read, or -1 if
		/// opening fails or the block runs past the end of the file.
		/// </summary>
		public static int get_cdff_type_2_fid (string FileName, int block, global_par gp, data_par q)
		{
			int		i, nBytes = 0;
			System.IO.FileInfo theSourceFile = new System.IO.FileInfo (FileName);
			byte[] fileContents = new Byte[theSourceFile.Length];
			System.IO.FileStream theFileStream;
			try
			{
				theFileStream = new System.IO.FileStream (FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
			catch (Exception e)
			{
				util.show_and_log ("get_cdff_type_2: cannot open:" + FileName, e.Message);
					return -1;
			}
			System.IO.BinaryReader theBinFile = new System.IO.BinaryReader (theFileStream);
				
			i = 0;
			while (i < theSourceFile.Length) 
			{ 
				fileContents[i] = (byte)theBinFile.ReadByte ();
				nBytes++;
				i++;
			}
			gp.fid = new double[q.TD];
			// The data starts at byte 4104, and each block takes q.TD singles of 4 bytes. For
			// example, block 3 with TD 2048 starts at 4104 + 2·2048·4 = 20488.
			int index = 4104 + (block-1) * q.TD * 4;
			try
			{
				i = 0;
				// Values are read in pairs while i < q.TD-1, so an odd TD leaves the last value at
				// 0.
				while (i < q.TD-1)
				{
					gp.fid[i] = BitConverter.ToSingle (fileContents, index);
					// The second value of each pair has its sign reversed as it is stored, the
					// same as in get_cdff_type_2_ser.
					gp.fid[i+1] = -BitConverter.ToSingle (fileContents, index+4);
					index += 8;
					i += 2;
				}
			}
			catch (Exception e)
			{
				util.show_and_log (string.Format ("Error reading CDFF fid, bytes read = {0}", nBytes), e.Message);
				return -1;
			}
			theFileStream.Close ();
			theBinFile.Close ();
			return nBytes;
		}
		/// <summary>
		/// Loads every block into gp.ser[block, point], sized q_f1.TD by q.TD from the parameters
		/// that get_cdff_type_2_pars sets in its 2D branch. A failed allocation returns -1. A read
		/// error is only logged, so the method still returns nBytes with a partly filled array.
		/// </summary>
		public static int get_cdff_type_2_ser (string FileName, global_par gp, data_par q, data_par q_f1)
		{
			int		i, j;
			int		nBytes = 0;
			System.IO.FileInfo theSourceFile = new System.IO.FileInfo (FileName);
			byte[] fileContents = new Byte[theSourceFile.Length];
			System.IO.FileStream theFileStream;
			try
			{
				theFileStream = new System.IO.FileStream (FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
			catch (Exception e)
			{
				util.show_and_log ("get_cdff_type_2: cannot open: " + FileName, e.Message);
					return -1;
			}
			System.IO.BinaryReader theBinFile = new System.IO.BinaryReader (theFileStream);
				
			i = 0;
			while (i < theSourceFile.Length) 
			{ 
				fileContents[i] = (byte)theBinFile.ReadByte ();
				nBytes++;
				i++;
			}
			try
			{
				gp.ser = new double[q_f1.TD, q.TD];  // allocate memory for serial array
			}
			catch (Exception e)
			{
				util.show_and_log ("get_cdff_type_2_ser: allocation error: " + FileName, e.Message);
				theFileStream.Close ();
				theBinFile.Close ();
				return -1;
			}
			// index runs on across blocks without resetting, so block i starts at 4104 + i·q.TD·4
			// when TD is even. This matches the offset that get_cdff_type_2_fid computes for block
			// i+1.
			int index = 4104;
			try
			{
				for (i = 0; i < q_f1.TD; i++)                   // loop over blocks
				{
					for (j = 0; j < q.TD-1; j += 2)             // loop of fid elements
					{
						gp.ser[i,j] = BitConverter.ToSingle (fileContents, index);
						gp.ser[i,j+1] = -BitConverter.ToSingle (fileContents, index + 4);
						index += 8;
					}
				}
			}
			catch (Exception e)
			{
				util.show_and_log ("Error reading Anasazi 2D file: " + FileName, e.Message);
			}
			theBinFile.Close ();
			theFileStream.Close ();
			return nBytes;
		}

	}
}
