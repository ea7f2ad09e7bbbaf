/*
 * Loads a Tecmag binary data file into the program's shared state. Each reader pulls the whole
 * file into a byte array, rejects files shorter than the header or too short for the stated point
 * count, and decodes header fields at fixed byte offsets with BitConverter (machine byte order)
 * into a tecmag_pars. It then fills gp.fid with float samples and sets spectral parameters on q,
 * copying SI, SFO1, SF and SW to p as well. The 1D reader also builds gp.plot_title and the pulse
 * sequence name from text fields. Both return -1 on any failure.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
	class tecmag_util
	{
		/// <summary>
		/// Byte offset where sample data starts; every other constant is a header offset below it,
		/// so the length check against DATA_START keeps all header reads inside the array.
		/// </summary>
		const int DATA_START = 1056;
		const int NPTS = 20;
		const int ACTUAL_NPTS = 36;
		const int ACTUAL_SCANS = 56;
		const int OB_FREQ = 104;
		const int BASE_FREQ = 136;
		const int REF_FREQ = 154;
		const int OFFSET_FREQ = 168;
		const int SW = 260;
		const int DATE = 884;
		const int NUCLEUS = 916;
		const int NUCLEUS_2D = 932;
		const int SEQUENCE = 980;
		const int LOCK_SOLVENT = 1012;

		/// <summary>
		/// Returns 1 plus 4 per float read on success, e.g. actual_npts[0] = 1000 gives TD = 2000
		/// and a return of 1 + 8000 = 8001; returns -1 after showing and logging the error
		/// otherwise.
		/// </summary>
		public static int get_tecmag_file_1D(string FileName, global_par gp, data_par p, data_par q)
		{
			tecmag_pars pars = new tecmag_pars();
			int count = 0;
			FileInfo fi;
			try
			{
				fi = new FileInfo(@FileName);
			}
			catch (Exception e)
			{
				util.show_and_log(e.Message);
				return -1;
			}
			long numBytes;
			try
			{
				numBytes = fi.Length;
			}
			catch (Exception e)
			{
				util.show_and_log(e.Message);
				return -1;
			}
			Byte[] fileContent = new Byte[numBytes];
			FileStream fs;
			try
			{
				fs = new FileStream(@FileName, FileMode.Open, FileAccess.Read);
			}
			catch (Exception e)
			{
				util.show_and_log("get_tecmag_file():  " + FileName + e.Message);
				return -1;
			}
			BinaryReader br = new BinaryReader(fs);
			try
			{
				// Reads one byte at a time; count becomes 1 only after the whole file is read.
				for (int i = 0; i < numBytes; i++)
					fileContent[i] = br.ReadByte();
				count++;
			}
			catch (Exception e)
			{
				util.show_and_log("get_tecmag_file():  " + FileName, e.Message);
				fs.Close();
				return -1;
			}
			if (numBytes < DATA_START)
			{
				util.show_and_log("get_tecmag_file():  " + FileName, "file is shorter than the header");
				fs.Close();
				return -1;
			}
			for (int i = 0; i < 4; i++)
				pars.actual_npts[i] = BitConverter.ToUInt32(fileContent, ACTUAL_NPTS + i * 4);
			// Each counted point takes two 4-byte floats, so (numBytes - DATA_START) / 8 is the
			// most points the file can hold, e.g. a 9248-byte file allows 1024. Passing this keeps
			// the last ToSingle read, ending at DATA_START + 8 * npts, inside fileContent.
			if (pars.actual_npts[0] > (numBytes - DATA_START) / 8)
			{
				util.show_and_log("get_tecmag_file():  " + FileName, "point count exceeds file length");
				fs.Close();
				return -1;
			}
			pars.actual_scans = BitConverter.ToUInt32(fileContent, ACTUAL_SCANS);
			for (int i = 0; i < 4; i++)
				pars.ob_freq[i] = BitConverter.ToDouble(fileContent, OB_FREQ + i * 8);
			pars.ref_freq = BitConverter.ToDouble(fileContent, REF_FREQ);
			for (int i = 0; i < 4; i++)
				pars.sw[i] = BitConverter.ToDouble(fileContent, SW + i * 8);
			for (int i = 0; i < 4; i++)
				pars.offset_freq[i] = BitConverter.ToDouble(fileContent, OFFSET_FREQ + i * 8);
			for (int i = 0; i < 4; i++)
				pars.base_freq[i] = BitConverter.ToDouble(fileContent, BASE_FREQ + i * 8);
            // Two float values are read per counted point, so TD and SI are both twice
            // actual_npts[0].
            q.TD = 2 * (int)pars.actual_npts[0];
           
            gp.fid = new double[q.TD];

			// Read fid
            for (int i = 0; i < q.TD; i++)
			{
				// 4 bytes per single precision point
				gp.fid[i] = BitConverter.ToSingle(fileContent, DATA_START + i * 4);
				count += 4;
			}
			if (gp.log_on) util.log_error(string.Format("get_tecmag_fid(): {0} data bytes read", count));
			q.SI = 2 * (int)pars.actual_npts[0];
			p.SI = q.SI;
			q.SFO1 = pars.ob_freq[0];
			p.SFO1 = q.SFO1;
			// ref_freq is divided by one million before it is subtracted from ob_freq[0]; e.g.
			// ob_freq 400.0 and ref_freq 500 give SF = 399.9995.
			q.SF = pars.ob_freq[0] - pars.ref_freq / 1000000;
			p.SF = q.SF;
			// SW is 2 * sw[0] divided by SF, and hzperpt spreads 2 * sw[0] over SI points, e.g.
			// sw[0] = 2000 and SI = 2048 give about 1.953 per point.
			q.SW = 2.0 * pars.sw[0] / q.SF;
			p.SW = q.SW;
			q.NS = (int)pars.actual_scans;
			q.hzperpt = 2.0 * pars.sw[0] / q.SI;
			q.offset = pars.sw[0] - pars.ref_freq;
			q.aq_mode = 3;
			// The date field is 32 bytes, so taking its first 18 characters cannot run past its
			// end; the other fields are only stripped of trailing zero bytes.
			string a = get_string_from_byte_array(fileContent, DATE, 32);
			string n = get_string_from_byte_array(fileContent, NUCLEUS, 16);
			string s = get_string_from_byte_array(fileContent, LOCK_SOLVENT, 16);
			string q_ps = get_string_from_byte_array(fileContent, SEQUENCE, 32);
			a = a.Substring(0, 18);
			n = n.TrimEnd(new char[] { '\0' });
			s = s.TrimEnd(new char[] { '\0' });
			q_ps = q_ps.TrimEnd(new char[] { '\0' });
			gp.plot_title = a + "  " + n + "  " + s;
			q.pulse_sequence = q_ps;
			// The stream stays open until every byte-array read has finished; error paths close it
			// themselves before returning.
			fs.Dispose();
			return count;
		}

        /// <summary>
        /// Same file checks and frequency decoding as the 1D reader, but scans, offset and base
        /// frequencies and the text fields are not read, and plot_title and pulse_sequence are left
        /// alone.
        /// </summary>
        public static int get_tecmag_file_2D(string FileName, global_par gp, data_par p, data_par q)
        {
            tecmag_pars pars = new tecmag_pars();
            int count = 0;
            FileInfo fi;
            try
            {
                fi = new FileInfo(@FileName);
            }
            catch (Exception e)
            {
                util.show_and_log(e.Message);
                return -1;
            }
            long numBytes;
            try
            {
                numBytes = fi.Length;
            }
            catch (Exception e)
            {
                util.show_and_log(e.Message);
                return -1;
            }
            Byte[] fileContent = new Byte[numBytes];
            FileStream fs;
            try
            {
                fs = new FileStream(@FileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_tecmag_file():  " + FileName + e.Message);
                return -1;
            }
            BinaryReader br = new BinaryReader(fs);
            try
            {
                for (int i = 0; i < numBytes; i++)
                    fileContent[i] = br.ReadByte();
                count++;
            }
            catch (Exception e)
            {
                util.show_and_log("get_tecmag_file():  " + FileName, e.Message);
                fs.Close();
                return -1;
            }
            if (numBytes < DATA_START)
            {
                util.show_and_log("get_tecmag_file():  " + FileName, "file is shorter than the header");
                fs.Close();
                return -1;
            }
            for (int i = 0; i < 4; i++)
            {
                pars.actual_npts[i] = BitConverter.ToUInt32(fileContent, ACTUAL_NPTS + i * 4);
            }
            if (pars.actual_npts[0] > (numBytes - DATA_START) / 8)
            {
                util.show_and_log("get_tecmag_file():  " + FileName, "point count exceeds file length");
                fs.Close();
                return -1;
            }
            for (int i = 0; i < 4; i++)
            {
                pars.ob_freq[i] = BitConverter.ToDouble(fileContent, OB_FREQ + i * 8);

            }
            pars.ref_freq = BitConverter.ToDouble(fileContent, REF_FREQ);

            for (int i = 0; i < 4; i++)
            {
                pars.sw[i] = BitConverter.ToDouble(fileContent, SW + i * 8);

            }
            // Shows the decoded point count and frequencies in a modal box; loading continues only
            // after it is dismissed.
            MessageBox.Show(string.Format("actual_npts = {0}  ob_freq = {1}  ref_freq = {2}",pars.actual_npts[0],
                pars.ob_freq[0],pars.ref_freq));
            q.TD = 2 * (int)pars.actual_npts[0];
            // Samples are decoded only when q.data_mode is 0; otherwise gp.fid keeps its previous
            // contents and the return value is 1.
            if (q.data_mode == 0)
            {
                gp.fid = new double[q.TD];
                // Read fid
                for (int i = 0; i < q.TD; i++)
                {
                    // 4 bytes per single precision point
                    gp.fid[i] = BitConverter.ToSingle(fileContent, DATA_START + i * 4);
                    count += 4;
                }
                if (gp.log_on) util.log_error(string.Format("get_tecmag_fid(): {0} data bytes read", count));
            }

            // SI, SF, SW, hzperpt and offset are set whatever the data mode, using the same
            // formulas as the 1D reader.
            q.SI = 2 * (int)pars.actual_npts[0];
            p.SI = q.SI;

            q.SFO1 = pars.ob_freq[0];
            p.SFO1 = q.SFO1;

            q.SF = pars.ob_freq[0] - pars.ref_freq / 1000000;
            p.SF = q.SF;

            q.SW = 2.0 * pars.sw[0] / q.SF;
            p.SW = q.SW;

            q.hzperpt = 2.0 * pars.sw[0] / q.SI;
            q.offset = pars.sw[0] - pars.ref_freq;
            q.aq_mode = 3;

            fs.Dispose();
            return count;
        }
		/// <summary>
		/// Casts each byte straight to a char, one char per byte with no text decoding, and keeps
		/// trailing zero bytes for the caller to trim. Every offset used here plus its length ends
		/// below DATA_START, so it stays inside the checked buffer.
		/// </summary>
		static string get_string_from_byte_array(byte[] buffer, int index, int length)
		{
			char[] a = new char[length];
			for (int i = 0; i < length; i++)
				a[i] = (char)buffer[index + i];
			return new string(a, 0, length);
		}
	}

	/// <summary>
	/// Holds Tecmag header fields; the readers fill only actual_npts, ob_freq, ref_freq and sw,
	/// plus actual_scans, offset_freq and base_freq in the 1D case. The four-slot arrays hold one
	/// value per dimension, of which the readers use only slot 0. Byte arrays without an
	/// initializer stay null unless the constructor allocates them.
	/// </summary>
	public class tecmag_pars
	{
		public string prelim;
		public UInt32[] npts = new UInt32[4];
		public UInt32[] actual_npts = new UInt32[4];
		public UInt32 acq_points;
		public UInt32[] npts_start = new UInt32[16];
		public UInt32 scans;
		public UInt32 actual_scans;
		public UInt32 dummy_scans;
		public UInt32 repeat_times;
		public UInt32 sadimension;
		public Byte[] space1 = new Byte[4];
		public double magnet_field;
		public double[] ob_freq = new double[4];
		public double[] base_freq = new double[4];
		public double[] offset_freq = new double[4];
		public double ref_freq;
		public double NMR_freq;
		public Byte[] space2 = new Byte[44];
		public double[] sw = new double[4];
		public double[] dwell = new double[4];
		public double filter;
		public double expt_time;
		public double acq_time;
		public Byte[] space3;
		public Byte[] gain_info;
		public Byte[] spin_info;
		public Byte[] lock_info;
		public Byte[] vt_info;
		public Byte[] shim_info;
		public Byte[] hardware_info;
		public Byte[] grd_info;
		public Byte[] date;
		public Byte[] nucleus;
		public Byte[] nucleus_2D;
		public Byte[] nucleus_3D;
		public Byte[] nucleus_4D;
		public Byte[] sequence;
		public Byte[] lock_solvent;
		public Byte[] lock_nucleus;
		public Byte[] space4;

		public tecmag_pars()
		{
			nucleus = new Byte[16];
			nucleus_2D = new Byte[16];
			nucleus_3D = new Byte[16];
			nucleus_4D = new Byte[16];
			date = new Byte[32];
			nucleus = new Byte[16];
			nucleus_2D = new Byte[16];
			nucleus_3D = new Byte[16];
			nucleus_4D = new Byte[16];
			sequence = new Byte[32];
		}
	}
}
