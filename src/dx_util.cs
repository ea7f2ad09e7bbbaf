using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SpinWorks
{
	/// <summary>
	/// JCAMP-DX 1D spectra and FIDs. The reader takes XYDATA and NTUPLES pages (X++(Y..Y)) in
	/// plain AFFN or the compressed ASDF forms (SQZ, DIF, DUP); the writers write plain AFFN,
	/// XYDATA for real data and an NTUPLES pair of pages for a complex spectrum.
	/// </summary>
	static class dx_util
	{
		/// <summary>A file as read: its labels, the real and imaginary ordinates, and the X axis.</summary>
		private class jdx
		{
			public Dictionary<string, string> labels = new Dictionary<string, string>();
			public double[] re, im;
			public double firstx, lastx;
			public string xunits;
			public bool fid, spectrum;
		}

		/// <summary>
		/// Reads the file's parameters: the Bruker private labels through file_util.get_par, then
		/// the JCAMP-DX ones and the axis. Returns 5 for an FID, 3 for a spectrum, 1 for other
		/// data, and -1 for a file that cannot be read (the caller reports it).
		/// </summary>
		public static int read_jdx_pars(string file, global_par gp, data_par p, data_par q)
		{
			jdx j = load(file);
			if (j == null) return -1;

			q.DECIM = 0;
			q.aq_mode = 0;
			file_util.get_par(file, p, q, gp);
			q.data_folder = Path.GetDirectoryName(Path.GetFullPath(file)) + SW_main.sep;
			q.data_type = (int)SW_main.data_types.JCAMP_DX;
			q.data_mode = 0;
			gp.plot_title = label(j, "TITLE", "");
			q.SFO1 = p.SFO1 = number(j, ".OBSERVEFREQUENCY", q.SFO1);
			if (!j.labels.ContainsKey("$SF")) q.SF = p.SF = q.SFO1;
			q.NUC1 = label(j, ".OBSERVENUCLEUS", q.NUC1).Trim('^', '<', '>');
			q.pulse_sequence = label(j, ".PULSESEQUENCE", q.pulse_sequence).Trim('<', '>');

			int n = j.re.Length;
			double span = Math.Abs(j.lastx - j.firstx);
			if (j.fid)
			{
				q.dwell = span / (n - 1);
				q.SW_Hz = 1.0 / q.dwell;
				q.offset = (q.SFO1 - q.SF) * 1.0e6 + q.SW_Hz / 2.0;
			}
			else
			{
				double hz = j.xunits.StartsWith("PPM") ? q.SF : 1.0;
				q.SW_Hz = span * hz * n / (n - 1);
				q.offset = Math.Max(j.firstx, j.lastx) * hz;
				q.dwell = 1.0 / q.SW_Hz;
			}
			q.SW = p.SW = q.SW_Hz / q.SFO1;
			return j.fid ? 5 : j.spectrum ? 3 : 1;
		}

		/// <summary>
		/// Reads a spectrum into data_array (and i_data_array, or null if the file has no imaginary
		/// page), highest frequency first. Returns the number of points, or -1.
		/// </summary>
		public static int read_jdx_spect(string file, global_par gp, data_par p, data_par q)
		{
			jdx j = load(file);
			if (j == null) return -1;
			int n = j.re.Length;
			bool reverse = j.firstx < j.lastx;
			q.SI = p.SI = n;
			util.alloc_proc(gp, p, q);
			for (int k = 0; k < n; k++)
			{
				int m = reverse ? n - 1 - k : k;
				gp.data_array[k] = j.re[m];
				if (j.im != null) gp.i_data_array[k] = j.im[m];
			}
			if (j.im == null) gp.i_data_array = null;
			q.hzperpt = q.SW * q.SFO1 / q.SI;
			q.TD = 0;
			util.free_fid(gp);
			gp.display_mode = 0;
			return n;
		}

		/// <summary>
		/// Reads an FID into gp.fid (real and imaginary interleaved, TD = twice the points) and
		/// into data_array / i_data_array for display; SI is raised to a power of two that holds
		/// it. Returns the number of complex points, or -1.
		/// </summary>
		public static int read_jdx_fid(string file, global_par gp, data_par p, data_par q)
		{
			jdx j = load(file);
			if (j == null) return -1;
			int n = j.re.Length;
			q.TD = 2 * n;
			gp.fid = new double[q.TD];
			while (p.SI < n) p.SI *= 2;
			util.alloc_proc(gp, p, q);
			for (int k = 0; k < n; k++)
			{
				gp.fid[2 * k] = gp.data_array[k] = j.re[k];
				gp.fid[2 * k + 1] = gp.i_data_array[k] = j.im != null ? j.im[k] : 0.0;
			}
			gp.raw_max = gp.data_max = Math.Max(util.dscan(gp.data_array, q.SI, 0, q.SI), util.dscan(gp.i_data_array, q.SI, 0, q.SI));
			gp.fid_scale = gp.dysize * 0.8 / gp.raw_max;
			q.hzperpt = q.SW * q.SFO1 / q.SI;
			gp.t1 = 0.0;
			gp.t2 = (q.TD / 2) * q.dwell;
			gp.display_mode = 3;
			return n;
		}

		/// <summary>The spectrum (with its imaginary part if there is one). False without data.</summary>
		public static bool write_jdx(string file, global_par gp, data_par q)
		{
			return write(file, gp.data_array, gp.i_data_array, q.SI, q.offset, q.hzperpt, q.SFO1, q.SF, q.NUC1, gp.plot_title);
		}

		public static bool write_jdx_f2_proj(string file, global_par gp, data_par q, data_par q_ind)
		{
			return write(file, gp.f2_trace, null, gp.size_f2_trace, gp.offset_f2_trace, gp.hzperpt_f2_trace, q.SFO1, q.SF, q.NUC1, gp.plot_title);
		}

		public static bool write_jdx_f1_proj(string file, global_par gp, data_par q, data_par q_ind)
		{
			return write(file, gp.f1_trace, null, gp.size_f1_trace, gp.offset_f1_trace, gp.hzperpt_f1_trace, q_ind.SFO1, q_ind.SF, q_ind.NUC1, gp.plot_title);
		}

		/// <summary>
		/// n points of re (and im) with point k at offset - k*hzperpt Hz from the 0 ppm frequency
		/// sf. Ordinates are written as integers times a factor that brings the largest to 1e9.
		/// </summary>
		private static bool write(string file, double[] re, double[] im, int n, double offset, double hzperpt, double sfo1, double sf, string nucleus, string title)
		{
			if (re == null) return false;
			double max = Math.Max(util.dscan(re, n, 0, n), util.dscan(im, n, 0, n));
			double factor = max > 0.0 ? max / 1.0e9 : 1.0;
			double lastx = offset - (n - 1) * hzperpt;
			IFormatProvider f = SW_main.num_format;
			try
			{
				using (StreamWriter w = new StreamWriter(file))
				{
					w.WriteLine("##TITLE= " + title);
					w.WriteLine("##JCAMP-DX= " + (im == null ? "4.24" : "5.01"));
					w.WriteLine("##DATA TYPE= NMR SPECTRUM");
					w.WriteLine("##DATA CLASS= " + (im == null ? "XYDATA" : "NTUPLES"));
					w.WriteLine(string.Format(f, "##.OBSERVE FREQUENCY= {0:R}", sfo1));
					w.WriteLine("##.OBSERVE NUCLEUS= ^" + nucleus.Trim('<', '>'));
					w.WriteLine(string.Format(f, "##$SF= {0:R}", sf));
					if (im == null)
					{
						w.WriteLine("##XUNITS= HZ");
						w.WriteLine("##YUNITS= ARBITRARY UNITS");
						w.WriteLine("##XFACTOR= 1");
						w.WriteLine(string.Format(f, "##YFACTOR= {0:R}", factor));
						w.WriteLine(string.Format(f, "##FIRSTX= {0:R}", offset));
						w.WriteLine(string.Format(f, "##LASTX= {0:R}", lastx));
						w.WriteLine(string.Format(f, "##NPOINTS= {0}", n));
						w.WriteLine(string.Format(f, "##FIRSTY= {0:R}", re[0]));
						w.WriteLine("##XYDATA= (X++(Y..Y))");
						write_page(w, re, n, offset, hzperpt, factor);
					}
					else
					{
						w.WriteLine("##NTUPLES= NMR SPECTRUM");
						w.WriteLine("##VAR_NAME= FREQUENCY, SPECTRUM/REAL, SPECTRUM/IMAG, PAGE NUMBER");
						w.WriteLine("##SYMBOL= X, R, I, N");
						w.WriteLine("##VAR_TYPE= INDEPENDENT, DEPENDENT, DEPENDENT, PAGE");
						w.WriteLine("##VAR_FORM= AFFN, AFFN, AFFN, AFFN");
						w.WriteLine(string.Format("##VAR_DIM= {0}, {0}, {0}, 2", n));
						w.WriteLine("##UNITS= HZ, ARBITRARY UNITS, ARBITRARY UNITS,");
						w.WriteLine(string.Format(f, "##FIRST= {0:R}, {1:R}, {2:R}, 1", offset, re[0], im[0]));
						w.WriteLine(string.Format(f, "##LAST= {0:R}, {1:R}, {2:R}, 2", lastx, re[n - 1], im[n - 1]));
						w.WriteLine(string.Format(f, "##FACTOR= 1, {0:R}, {0:R}, 1", factor));
						w.WriteLine("##PAGE= N=1");
						w.WriteLine("##DATA TABLE= (X++(R..R)), XYDATA");
						write_page(w, re, n, offset, hzperpt, factor);
						w.WriteLine("##PAGE= N=2");
						w.WriteLine("##DATA TABLE= (X++(I..I)), XYDATA");
						write_page(w, im, n, offset, hzperpt, factor);
						w.WriteLine("##END NTUPLES= NMR SPECTRUM");
					}
					w.WriteLine("##END=");
				}
			}
			catch (Exception e)
			{
				util.log_error("write_jdx(): " + file + " " + e.Message);
				return false;
			}
			return true;
		}

		/// <summary>AFFN lines of at most 80 characters, each starting with the X of its first point.</summary>
		private static void write_page(StreamWriter w, double[] y, int n, double offset, double hzperpt, double factor)
		{
			StringBuilder line = new StringBuilder();
			for (int k = 0; k < n; k++)
			{
				string v = " " + Math.Round(y[k] / factor).ToString("F0", SW_main.num_format);
				if (line.Length + v.Length > 80)
				{
					w.WriteLine(line);
					line.Length = 0;
				}
				if (line.Length == 0) line.Append(string.Format(SW_main.num_format, "{0:F4}", offset - k * hzperpt));
				line.Append(v);
			}
			w.WriteLine(line);
		}

		/// <summary>
		/// Parses and decodes a file; null (logged) if it cannot be read, lacks ##END, holds a
		/// table form other than (X++(Y..Y)), a character outside AFFN/ASDF, or a page whose point
		/// count differs from NPOINTS / VAR_DIM.
		/// </summary>
		private static jdx load(string file)
		{
			try
			{
				jdx j = new jdx();
				List<KeyValuePair<string, List<double>>> pages = new List<KeyValuePair<string, List<double>>>();
				List<double> ys = null;
				bool check_next = false;
				foreach (string raw in File.ReadAllLines(file))
				{
					string s = raw;
					int c = s.IndexOf("$$");
					if (c >= 0) s = s.Substring(0, c);
					s = s.Trim();
					if (s.StartsWith("##"))
					{
						int eq = s.IndexOf('=');
						string name = s.Substring(2, eq - 2).ToUpperInvariant().Replace(" ", "").Replace("-", "").Replace("/", "").Replace("_", "");
						string value = s.Substring(eq + 1).Trim();
						ys = null;
						if (name == "XYDATA" || name == "DATATABLE")
						{
							// (X++(Y..Y)) or (X++(R..R)), XYDATA: the ordinate's symbol names the page
							int a = value.IndexOf("++("), b = value.IndexOf("..");
							if (a < 0) throw new FormatException("table form " + value);
							ys = new List<double>();
							pages.Add(new KeyValuePair<string, List<double>>(value.Substring(a + 3, b - a - 3).Trim().ToUpperInvariant(), ys));
							check_next = false;
						}
						else j.labels[name] = value;
					}
					else if (ys != null)
					{
						int before = ys.Count;
						bool dif;
						if (!decode_line(s, ys, out dif)) throw new FormatException("bad data line: " + raw);
						// after a line ending in DIF form, the next line's first ordinate repeats
						// that line's last one as a check
						if (check_next && ys.Count > before) ys.RemoveAt(before);
						if (ys.Count > before) check_next = dif;
					}
				}
				if (!j.labels.ContainsKey("END")) throw new FormatException("no ##END");

				string[] symbols = list(j, "SYMBOL");
				int n, ix = symbols == null ? -1 : Array.IndexOf(symbols, "X");
				if (ix < 0)
				{
					j.firstx = number(j, "FIRSTX", 0.0);
					j.lastx = number(j, "LASTX", 0.0);
					j.xunits = label(j, "XUNITS", "HZ").ToUpperInvariant();
					n = (int)number(j, "NPOINTS", 0.0);
				}
				else
				{
					j.firstx = double.Parse(list(j, "FIRST")[ix], SW_main.num_format);
					j.lastx = double.Parse(list(j, "LAST")[ix], SW_main.num_format);
					j.xunits = list(j, "UNITS")[ix];
					n = int.Parse(list(j, "VARDIM")[ix]);
				}
				foreach (KeyValuePair<string, List<double>> page in pages)
				{
					double factor = ix < 0 ? number(j, "YFACTOR", 1.0) : double.Parse(list(j, "FACTOR")[Array.IndexOf(symbols, page.Key)], SW_main.num_format);
					if (page.Value.Count != n) throw new FormatException(string.Format("{0} points where {1} are declared", page.Value.Count, n));
					double[] y = page.Value.ToArray();
					for (int k = 0; k < n; k++) y[k] *= factor;
					if (page.Key == "I") j.im = y;
					else j.re = y;
				}
				if (j.re == null) throw new FormatException("no data");
				string type = label(j, "DATATYPE", "").ToUpperInvariant();
				j.fid = type.Contains("FID");
				j.spectrum = type.Contains("SPECTRUM") || ix < 0;
				return j;
			}
			catch (Exception e)
			{
				util.log_error("JCAMP-DX: cannot read " + file + ": " + e.Message);
				return null;
			}
		}

		const string SQZ_POS = "@ABCDEFGHI", SQZ_NEG = "abcdefghi", DIF_POS = "%JKLMNOPQR", DIF_NEG = "jklmnopqr", DUP = "STUVWXYZs";

		/// <summary>
		/// Appends the ordinates of one data line (its leading X dropped) to ys. Values are AFFN
		/// numbers or ASDF: SQZ (@, A-I, a-i: a value), DIF (%, J-R, j-r: a difference from the
		/// previous value) and DUP (S-Z, s: the previous value or difference repeated to that
		/// count). dif tells whether the line ends in DIF form. False for anything else.
		/// </summary>
		private static bool decode_line(string s, List<double> ys, out bool dif)
		{
			int start = ys.Count, i = 0;
			bool x = true;
			double last_dif = 0.0;
			dif = false;
			while (i < s.Length)
			{
				char c = s[i];
				if (c == ' ' || c == ',' || c == '\t') { i++; continue; }
				int from = i++;
				string digits;
				char kind;
				if (char.IsDigit(c) || c == '.' || c == '+' || c == '-')
				{
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					if (i + 1 < s.Length && (s[i] == 'E' || s[i] == 'e') && (s[i + 1] == '+' || s[i + 1] == '-'))
						for (i += 2; i < s.Length && char.IsDigit(s[i]); i++) { }
					digits = s.Substring(from, i - from);
					kind = 'A';
				}
				else
				{
					int d;
					string sign = "";
					if ((d = SQZ_POS.IndexOf(c)) >= 0) kind = 'A';
					else if ((d = SQZ_NEG.IndexOf(c)) >= 0) { kind = 'A'; sign = "-"; d++; }
					else if ((d = DIF_POS.IndexOf(c)) >= 0) kind = 'D';
					else if ((d = DIF_NEG.IndexOf(c)) >= 0) { kind = 'D'; sign = "-"; d++; }
					else if ((d = DUP.IndexOf(c)) >= 0) { kind = 'U'; d++; }
					else return false;
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					digits = sign + d + s.Substring(from + 1, i - from - 1);
				}
				double v;
				if (!double.TryParse(digits, NumberStyles.Float, SW_main.num_format, out v)) return false;
				if (x)
				{
					if (kind != 'A') return false;
					x = false;
				}
				else if (kind == 'A')
				{
					ys.Add(v);
					dif = false;
				}
				else
				{
					if (ys.Count == start) return false;
					if (kind == 'D') { last_dif = v; dif = true; }
					for (int r = kind == 'D' ? 1 : (int)v - 1; r > 0; r--)
						ys.Add(ys[ys.Count - 1] + (dif ? last_dif : 0.0));
				}
			}
			return true;
		}

		private static string label(jdx j, string name, string fallback)
		{
			string v;
			return j.labels.TryGetValue(name, out v) ? v : fallback;
		}

		private static double number(jdx j, string name, double fallback)
		{
			string v;
			return j.labels.TryGetValue(name, out v) ? double.Parse(v, SW_main.num_format) : fallback;
		}

		/// <summary>A comma-separated NTUPLES label as trimmed upper-case items, or null.</summary>
		private static string[] list(jdx j, string name)
		{
			string v;
			if (!j.labels.TryGetValue(name, out v)) return null;
			string[] items = v.Split(',');
			for (int k = 0; k < items.Length; k++) items[k] = items[k].Trim().ToUpperInvariant();
			return items;
		}
	}
}
