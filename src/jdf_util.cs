using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// routines for opening JEOL data of varying kinds
    /// </summary>
    class jdf_util
    {

        /// <summary>
        /// Caps how many 0x40-byte parameter entries are parsed.
        /// </summary>
        private const int MAX_PAR_SIZE = 0x2000;
        /// <summary>
        /// Shared by every call. get_jdf_pars fills it, and get_jdf_fid_2D, both converters and
        /// get_jdf_spect_1D read it, so get_jdf_pars must run on the same file first. Fields a call
        /// does not write, such as n_sections, keep their values from the previous file.
        /// </summary>
        private static jdf_header hd = new jdf_header();

        // data modes
        private const byte REAL = 1;
        private const byte TPPI = 2;
        private const byte COMPLEX = 3;
        private const byte REAL_COMPLEX = 4;
        private const byte ENVELOPE = 5;

        // data dimensions in hd.data_dimension_number
        private const int ONE_D = 1;
        private const int TWO_D = 2;
        private const int THREE_D = 3;
        private const int SMALL_TWO_D = 12;

        // parameters used in *.jdf files
        private const int ENDIAN = 0x08;
        private const int DATA_DIMENSION_NUMBER = 0x0C;
        private const int DATA_DIMENSION_EXISTS = 0x0D;
        private const int DATA_TYPE = 0x0E;
        private const int TRANSLATE = 0x10;
        private const int DATA_AXIS_TYPE = 0x18;
        private const int DATA_UNITS = 0x20;
        private const int TITLE = 0x30;
        /// <summary>
        /// The next three fields each hold eight 4-byte values, one per dimension, so each is 0x20
        /// bytes and ends where the next begins.
        /// </summary>
        private const int DATA_POINTS = 0xB0;
        private const int DATA_OFFSET_START = 0xD0;
        private const int DATA_OFFSET_STOP = 0xF0;
        /// <summary>
        /// Axis start and stop each hold eight doubles, 0x40 bytes.
        /// </summary>
        private const int DATA_AXIS_START = 0x110;
        private const int DATA_AXIS_STOP = 0x150;
        private const int COMMENT = 0x2A8;
        /// <summary>
        /// BASE_FREQ + 0x40 = ZERO_POINT and ZERO_POINT + 0x40 = REVERSED (eight single bytes), so
        /// these fields are contiguous despite the declaration order.
        /// </summary>
        private const int BASE_FREQ = 0x428;
        private const int REVERSED = 0x4A8;
        private const int PARAM_START = 0x4BC;
        private const int PARAM_LENGTH = 0x4C0;
        private const int ZERO_POINT = 0x468;
        private const int DATA_START = 0x504;
        /// <summary>
        /// Read as an 8-byte value, unlike the 4-byte DATA_START.
        /// </summary>
        private const int DATA_LENGTH = 0x508;

        /// <summary>
        /// Opens and parses JEOL *.jdf headers into parameter files
        /// </summary>
        /// <param name="FileName">Full path name of jdf file</param>
        /// <param name="gp">Global parameter set containing data array</param>
        /// <param name="p">1D parameter set to contain parsed header data</param>
        /// <param name="p_f1">1D F1 parameter set to contain parsed data</param>
        /// <param name="q">main parameter set to contain common header data</param>
        /// <param name="q_f1">main F1 parameter set to containt common header data</param>
        /// <returns>index of data in display_strip: 1=1D, 2=2D, -1=error</returns>
        public static int get_jdf_pars(string FileName, global_par gp,
            data_par p, data_par p_f1, data_par q, data_par q_f1)
        {
            // Must run before get_jdf_fid_1D, get_jdf_fid_2D and get_jdf_spect_1D, which depend on
            // hd and on TD, SF and BYTORDA set here. An early -1 can leave q partly written.
            int current_offset = 0;
            int i;  // index
            int num_read = 0;	// # of bytes read in
            byte[] buffer;	// byte array containing data in/out
            long file_length;  // total file length
            jdf_parameter[] jdfpar = new jdf_parameter[MAX_PAR_SIZE]; // jdf parameter array
            FileStream infile;	// input filestream
            FileInfo info;		// input file info
            string[] list;  // string list
            char[] delimiters = new char[] { ' ', '=', ',' };  // jeol delimiters
            int counter;

            // initialize
            double X_FREQ = 0.0;        // carrier frequency for F2
            double Y_FREQ = 0.0;        // carrier frequency for F1
            double X_SWEEP = 0.0;       // sweep width for F2
            double Y_SWEEP = 0.0;       // sweep width for F1
            double X_OFFSET = 0.0;      // Frequency at center of F2 spectrum
            double Y_OFFSET = 0.0;      // Frequency at center of F1 spectrum
            int X_POINTS = 0;           // number of real and imaginary complex points in F2
            int Y_POINTS = 0;           //  " " " in F1
            bool boolean_digital_filter = false;  // determine whether digital filter is ON

            bool[] reversed = new bool[8]; //  which dimensions have been reversed?

            double[] orders = new double[8];   // cascaded filter transients function components
            double[] factors = new double[8];

            // number of transient filter stages
            int number_of_stages = 0;

            // get file information and size
            try
            {
                info = new FileInfo(FileName);
            }
            catch (Exception inst)
            {
                util.show_and_log(inst.Message);
                return -1;
            }

            // get file length
            try
            {
                file_length = info.Length;
            }
            catch (Exception e)
            {
                util.show_and_log(e.Message);
                return -1;
            }

            // assign file buffer
            buffer = new byte[file_length];

            #region jdf file open
            // Open the stream and read it back.
            try
            {
                infile = new System.IO.FileStream(FileName,
                    FileMode.Open, FileAccess.Read);
            }
            catch (Exception inst)
            {
                util.show_and_log("get_jdf_file():  " + FileName + inst.Message);
                return -1;
            }

            // Use binary settings on fileopen()
            BinaryReader binfileopen = new BinaryReader(infile);

            // read in from file
            try
            {
                // Reads the whole file into memory. If the file is shorter than FileInfo reported,
                // ReadByte throws and the method returns -1.
                for (i = 0; i < file_length; i++)
                {
                    buffer[i] = binfileopen.ReadByte();
                }
                num_read++;
            }
            catch (Exception inst)
            {
                MessageBox.Show(inst.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_file():  " + FileName + inst.Message);
                infile.Close();
                return -1;
            }
            infile.Close();
            binfileopen.Close();

            #endregion

            #region Start of header parsing

            hd.file_identifier = get_string_from_jdf(buffer, 0x00, 0x08);
            current_offset = ENDIAN;
            hd.endian = buffer[current_offset];
            current_offset = DATA_DIMENSION_NUMBER;
            hd.data_dimension_number = buffer[current_offset];
            current_offset = DATA_DIMENSION_EXISTS;
            hd.data_dimension_exist = buffer[current_offset];

            if ((hd.data_dimension_exist & 0x80) != 0)
            {
                reversed[0] = true;	// dimension #1 exists
            }

            if ((hd.data_dimension_exist & 0x40) != 0)
            {
                reversed[1] = true;	// dimension #2 exists
            }

            current_offset = DATA_TYPE;
            hd.data_type = buffer[current_offset];  // real or complex

            current_offset = TRANSLATE;
            for (counter = 0; counter < 8; counter++)
            {
                hd.translate[counter] = buffer[current_offset + counter];
            }

            // Only the low 6 bits are compared, and only REAL and TPPI are accepted. Any other
            // mode returns -1 after hd has been partly filled, leaving q.data_mode unchanged.
            // data_mode 1 is what enables all F1 handling below.
            if ((hd.data_type & 0x3F) == REAL)  //  both dimensions real
            {
                q.data_mode = 0;
            }
            else if ((hd.data_type & 0x3F) == TPPI)  // one dimension complex
            {
                q.data_mode = 1;
            }
            else  // we havent programmed other options yet ("Real/Complex")
            {
                util.show_and_log(String.Format("get jdf file(): unsupported dimension #: {0}",
                    hd.data_type & 0x3F));
                return -1;
            }

            current_offset = DATA_AXIS_TYPE;
            for (counter = 0; counter < 8; counter++)
            {
                hd.data_axis_type[counter] = buffer[current_offset + counter];

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_axis_type[{0}] = {1}", counter,
                        hd.data_axis_type[counter]));
                }
            }

            hd.title = get_string_from_jdf(buffer, TITLE, 124);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   title = {0}", hd.title));
            }

            current_offset = DATA_UNITS;
            hd.data_units[0] = BitConverter.ToUInt16(buffer, current_offset);
            hd.data_units[1] = BitConverter.ToUInt16(buffer, current_offset + 1);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   header units[0] = {0}",
                    hd.data_units[0]));
                util.log_error(String.Format("   header units[1] = {0}",
                    hd.data_units[1]));
            }

            current_offset = DATA_POINTS;
            for (counter = 0; counter < 8; counter++)
            {
                // rev_bytes works in place on buffer, so each header field must be converted
                // exactly once; a second flip at the same offset restores the stored order. Header
                // fields are flipped whatever hd.endian says, unlike parameter values below.
                file_util.rev_bytes(buffer, current_offset);  // flip bytes
                hd.data_points[counter] = BitConverter.ToUInt32(buffer, current_offset);
                current_offset += 4;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_points[{0}] = {1}  ",
                        counter, hd.data_points[counter]));
                }
            }

            current_offset = DATA_OFFSET_START;
            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes(buffer, current_offset);  // flip bytes
                hd.data_offset_start[counter] = BitConverter.ToUInt32(buffer, current_offset);
                current_offset += 4;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_offset_start[{0}] = {1}  ",
                        counter, hd.data_offset_start[counter]));
                }
            }

            current_offset = DATA_OFFSET_STOP;

            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes(buffer, current_offset);  // flip bytes
                hd.data_offset_stop[counter] = BitConverter.ToUInt32(buffer, current_offset);
                current_offset += 4;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_offset_stop[{0}] = {1}  ",
                        counter, hd.data_offset_stop[counter]));
                }
            }

            current_offset = DATA_AXIS_START;

            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes_64(buffer, current_offset);  // flip bytes
                hd.data_axis_start[counter] = BitConverter.ToDouble(buffer, current_offset);
                current_offset += 8;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_axis_start[{0}] = {1}  ",
                        counter, hd.data_axis_start[counter]));
                }
            }

            current_offset = DATA_AXIS_STOP;

            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes_64(buffer, current_offset);  // flip bytes
                hd.data_axis_stop[counter] = BitConverter.ToDouble(buffer, current_offset);
                current_offset += 8;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.data_axis_stop[{0}] = {1}  ",
                        counter, hd.data_axis_stop[counter]));
                }
            }

            hd.comment = get_string_from_jdf(buffer, COMMENT, 128);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   comment = {0}", hd.comment));
            }

            current_offset = BASE_FREQ;

            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes_64(buffer, current_offset);	// flip bytes
                hd.base_freq[counter] = BitConverter.ToDouble(buffer, current_offset);
                current_offset += 8;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.base_freq[{0}] = {1}  ",
                        counter, hd.base_freq[counter]));
                }
            }

            current_offset = REVERSED;

            for (counter = 0; counter < 8; counter++)
            {
                // Only a byte equal to exactly 1 marks a dimension as reversed.
                if (buffer[current_offset] == 1)
                    hd.reversed[counter] = true;
                else
                    hd.reversed[counter] = false;

                current_offset++;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.reversed[{0}] = {1}  ",
                        counter, hd.reversed[counter]));
                }
            }

            current_offset = PARAM_START;
            file_util.rev_bytes(buffer, current_offset);	// flip bytes
            hd.param_start = BitConverter.ToUInt32(buffer, current_offset);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   Parameter start = {0}", hd.param_start));
            }

            current_offset = PARAM_LENGTH;
            file_util.rev_bytes(buffer, current_offset);	// flip bytes
            hd.param_length = BitConverter.ToUInt32(buffer, current_offset);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   Parameter length = {0}", hd.param_length));
            }

            current_offset = ZERO_POINT;

            for (counter = 0; counter < 8; counter++)
            {
                file_util.rev_bytes_64(buffer, current_offset);	// flip bytes
                hd.zero_point[counter] = BitConverter.ToDouble(buffer, current_offset);
                current_offset += 8;

                if (gp.log_on == true)
                {
                    util.log_error(String.Format("   hd.zero_point[{0}] = {1}  ",
                        counter, hd.zero_point[counter]));
                }
            }

            current_offset = DATA_START;
            file_util.rev_bytes(buffer, current_offset); // flip bytes
            hd.data_start = BitConverter.ToUInt32(buffer, current_offset);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   data start = {0}   ", hd.data_start));
            }

            current_offset = DATA_LENGTH;
            file_util.rev_bytes_64(buffer, current_offset); // flip bytes
            hd.data_length = BitConverter.ToUInt64(buffer, current_offset);

            if (gp.log_on == true)
            {
                util.log_error(String.Format("   hd.data length = {0}   ", hd.data_length));
            }

            // start of parameter block parsing
            counter = 0;

            if (gp.log_on == true)
            {
                util.log_error(String.Format("***  JEOL parameter block read starting ***"));
            }

            // Parameter entries start 0x10 bytes past param_start (TRANSLATE happens to equal
            // 0x10) and are 0x40 bytes apart. The loop stops at param_start + 0x10 + param_length
            // or after MAX_PAR_SIZE entries, whichever comes first; for example, param_length
            // 0x400 gives 16 entries.
            for (i = (int)hd.param_start + TRANSLATE;
                i < hd.param_start + 0x10 + hd.param_length
                && counter < MAX_PAR_SIZE;
                counter++, i = i + 0x40)
            {
                jdfpar[counter] = get_parameter_from_jdf(buffer, i);

		        if (gp.log_on == true)
                {
                    util.log_error("");
                    util.log_error("new parameter >>");
                    util.log_error(String.Format("  name = {0}", jdfpar[counter].name));
			        util.log_error(String.Format("  unit scaler = {0}",
                        jdfpar[counter].unit_scaler));

                    string str = "";

			        for (int j = 0; j < 5; j++)
                    {
				        str += String.Format("   units = {0}   ", jdfpar[counter].units[j]);
			        }

                    util.log_error(str);

                    str = "";

			        for (int j = 0; j < 16; j++)
                    {
				        str += String.Format("   value = {0}   ", jdfpar[counter].unit_value[j]);
                    }

			        util.log_error(str);

			        util.log_error(String.Format("value type = {0}", jdfpar[counter].value_type));

			        if (jdfpar[counter].value_type == 0)
                    {
				        util.log_error(String.Format("string value = {0}",
                            get_string_from_jdf(jdfpar[counter].unit_value, 0, 0x10)));
                    }

			        if (jdfpar[counter].value_type == 1)
                    {
				        util.log_error(String.Format("integer value = {0}",
                            BitConverter.ToInt32(jdfpar[counter].unit_value, 0)));
                    }

			        if (jdfpar[counter].value_type == 2)
                    {
				        util.log_error(String.Format("float value = {0}",
                            BitConverter.ToDouble(jdfpar[counter].unit_value, 0)));
                    }
                }

                #region F2 information retrieval

                // TrimEnd() strips whitespace but not '\0', so a name matches only if it is padded
                // with spaces. Logging above runs before any flip below, so logged numbers are in
                // stored order.
                if (String.Equals(jdfpar[counter].name.TrimEnd(), "SCANS", StringComparison.CurrentCultureIgnoreCase))
                {
		            // Parameter values are flipped only when hd.endian is 0: 4 bytes for integers,
		            // 8 for doubles.
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes(jdfpar[counter].unit_value, 0);
                    }
		            q.NS =  BitConverter.ToInt32(jdfpar[counter].unit_value, 0);
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "X_FREQ", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            // The value is multiplied by 10^unit_scaler and divided by 10^6 only for the
		            // units pair 0x0D01/0x0D. Example: 399.78 with scaler 6 gives 399.78e6, then
		            // 399.78.
		            X_FREQ = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);

                    if (jdfpar[counter].units[0] == 0x0D01
			            && jdfpar[counter].units[1] == 0x0D)
                    {
				        X_FREQ /= 1000000.0;
                    }

                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "Y_FREQ", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            Y_FREQ = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);

		            if (jdfpar[counter].units[0] == 0x0D01
                        && jdfpar[counter].units[1] == 0x0D)
                    {
				        Y_FREQ /= 1000000.0;
                    }

                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "X_SWEEP", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            X_SWEEP = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "Y_SWEEP", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            Y_SWEEP = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);

                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "X_OFFSET", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            X_OFFSET = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);

                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "Y_OFFSET", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes_64(jdfpar[counter].unit_value, 0);
                    }
		            Y_OFFSET = BitConverter.ToDouble(jdfpar[counter].unit_value, 0)
                        * Math.Pow(10.0, jdfpar[counter].unit_scaler);
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "X_POINTS", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes(jdfpar[counter].unit_value, 0);
                    }
		            X_POINTS = BitConverter.ToInt32(jdfpar[counter].unit_value, 0);
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "Y_POINTS", StringComparison.CurrentCultureIgnoreCase))
                {
		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes(jdfpar[counter].unit_value, 0);
                    }
		            Y_POINTS = BitConverter.ToInt32(jdfpar[counter].unit_value, 0);
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "EXPERIMENT", StringComparison.CurrentCultureIgnoreCase)
                    && jdfpar[counter].value_type == 0)
                {
                    q.pulse_sequence = get_string_from_jdf(jdfpar[counter].unit_value, 0, 16);

                }

                // Any occurrence of "TRUE" in the 16 value bytes switches on the group delay and
                // aq_mode 3; the match is case-sensitive.
                if (String.Equals(jdfpar[counter].name.TrimEnd(), "DIGITAL_FILTER", StringComparison.CurrentCultureIgnoreCase))
                {
                    string str = get_string_from_jdf(jdfpar[counter].unit_value, 0, 16);
                    str.TrimEnd('\0');
                    if (str.Contains("TRUE"))
                    {
                        boolean_digital_filter = true;
                    }
                }

                // The first token is the number of stages and the rest are per-stage orders;
                // tokens are split on space, '=' and ','. Example: "3 2 4 9" gives 3 stages and
                // orders {2,4,9}. Only the 16 value bytes are seen and at most 7 orders are
                // stored. A non-numeric token makes Convert throw, and that exception leaves this
                // method.
                if (String.Equals(jdfpar[counter].name.TrimEnd(), "ORDERS", StringComparison.CurrentCultureIgnoreCase))
                {
                    string str = get_string_from_jdf(jdfpar[counter].unit_value, 0, 16);
                    str.TrimEnd('\0');
                    list = str.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    if (list.Length > 0)
                    {
                        number_of_stages = Convert.ToInt32(list[0]);
                    }

                    for (int j = 1; j < list.Length && j < orders.Length; j++)
                    {
                        orders[j - 1] = Convert.ToDouble(list[j], SW_main.num_format);
                    }
                }

                // Every token is a factor, up to 8 of them, taken from the same 16 value bytes.
                if (String.Equals(jdfpar[counter].name.TrimEnd(), "FACTORS", StringComparison.CurrentCultureIgnoreCase))
                {
                    string str = get_string_from_jdf(jdfpar[counter].unit_value, 0, 16);
                    str.TrimEnd('\0');
                    list = str.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < list.Length && j < factors.Length; j++)
                    {
                        factors[j] = Convert.ToDouble(list[j], SW_main.num_format);
                    }
                }

                if (String.Equals(jdfpar[counter].name.TrimEnd(), "FILTER_FACTOR", StringComparison.CurrentCultureIgnoreCase))
                {

		            if (hd.endian == 0)
                    {
			            file_util.rev_bytes(jdfpar[counter].unit_value, 0);
                    }
			        BitConverter.ToInt32(jdfpar[counter].unit_value, 0);
                }
#endregion


            }

            // fill in F2 variables in parameter file

            q.SFO1 = X_FREQ;
            p.SFO1 = q.SFO1;
            // Hz divided by MHz gives SW in ppm. Example: 8000 / 400 = 20. If no X_FREQ entry was
            // found, SFO1 is 0 and SW becomes infinite.
            q.SW = X_SWEEP / q.SFO1;
            p.SW = q.SW;	// Software-2
            // X_POINTS counts complex points. p.SI starts equal to TD and is rounded up to a power
            // of two below.
            q.TD = 2 * X_POINTS;	// real/imaginary pairs
            p.TD = q.TD;
            p.SI = q.TD;

            // fill in F1 variables in parameter file if it exists

            if (q.data_mode == 1)
            {
                q_f1.SFO1 = Y_FREQ;
                p_f1.SFO1 = q_f1.SFO1;
                q_f1.SW = Y_SWEEP / q_f1.SFO1;
                p_f1.SW = q_f1.SW;

                // in TPPI, points are entered as they would be for hypercomplex
                if (hd.data_axis_type[1] == 4 || hd.data_axis_type[1] == 1)
                    q_f1.TD = Y_POINTS;

    // if both frequency dimensions are complex
    if (hd.data_axis_type[1] == 4
        && hd.data_axis_type[1] == 4)
    {
        p_f1.MC2 = 0;
        p.WDW = 3;	// sine bell squared
        p_f1.WDW = 3;

        p_f1.PH_mod = 2;
        // n_sections selects the converter in get_jdf_fid_2D: 2 for convert_jeol_data_mag, 4 for
        // convert_jeol_data_hypercomplex.
        hd.n_sections = 2;
    }

    // if both frequency dimensions are imaginary
    if (hd.data_axis_type[1] == 3
        && hd.data_axis_type[1] == 3)
    {
        // TD is doubled here because the data holds two real/imaginary section pairs per F1
        // increment.
        q_f1.TD = 2 * Y_POINTS;

        p_f1.MC2 = 3;	// States-Haberkorn

        p.WDW = 4;	// cosine bell squared

        p_f1.WDW = 4;

        p.ssb = 90.0;
        p_f1.ssb = 90.0;

        hd.n_sections = 4;

        if (hd.reversed[1])
        {
            p_f1.REVERSE = true;
        }
    }

                // Rounded up to a power of two in the F1 block below.
                p_f1.SI = q_f1.TD * 2;   // *2 for complex
            }

            // start of set SI in parameter file
            //
            // done twice because multipication of a number by 2 is
            // not always a power of 2!
            counter = 64; // smallest SI

            // Rounds p.SI up to the next power of two, at least 64, using integer division.
            // Example: 3000 gives 4096, and 2048 stays 2048. A TD of 0 gives (-1)/64 = 0 in C#, so
            // SI is 64.
            while (((p.SI - 1) / (counter)) > 0)
            {
                counter = counter * 2;
            }

            p.SI = counter; // SI = os_ptr size (1024, 2048, .. ), SPACE
            
            // At this point TD = SI is true..
            q.SI = p.SI;

            // AXIS_START = SFO1 - offset
            // AXIS_STOP = SFO1 + offset
            //
            // SF is in MHz, offset is in Hz
            q.SF = q.SFO1 - X_OFFSET * X_FREQ / 1000000.0;
            p.SF = q.SF;
            // Hz per point after padding to SI, not per acquired point.
            q.hzperpt = X_SWEEP / q.SI;
            p.hzperpt = q.hzperpt;
            // Left edge in Hz. Example: SFO1 400, X_OFFSET 5, X_SWEEP 8000 gives SF 399.998 and
            // offset 2000 + 4000 = 6000.
            q.offset = (q.SFO1 - q.SF) * 1000000.0 + (X_SWEEP / 2.0);
            p.offset = q.offset;

            // end of F2 SI setting

            // start of F1 SI setting - partially done above

            if (q.data_mode == 1)
            {
                // Same rounding for F1, with a minimum of 32.
                counter = 32; // smallest SI

                while (((p_f1.SI - 1) / (counter)) > 0)
                {
                    counter = counter * 2;
                }

                p_f1.SI = counter; // SI = FID size (1024, 2048, .. ), SPACE
                
                // At this point TD = SI is true..
                q_f1.SI = p_f1.SI;

                // AXIS_START = SFO1 - offset
                // AXIS_STOP = SFO1 + offset
                //
                q_f1.SF = q_f1.SFO1 - Y_OFFSET * Y_FREQ / 1000000.0;
                p_f1.SF = q_f1.SF;
                q_f1.hzperpt = Y_SWEEP / q_f1.SI;
                p_f1.hzperpt = q_f1.hzperpt;
                q_f1.offset = ((q_f1.SFO1 - q_f1.SF) * 1000000.0) + (Y_SWEEP / 2.0);
                p_f1.offset = q_f1.offset;
                p_f1.lp_pred = q_f1.TD;
            }
            // end of SI setting

            // start of group delay calculations
            if (boolean_digital_filter == true)
            {
                // Without DIGITAL_FILTER TRUE, GRPDLY is left as it was. orders and factors stay 0
                // where the file gave none.
                q.GRPDLY = calc_JEOL_group_delay(orders, factors, number_of_stages);
                p.GRPDLY = q.GRPDLY;
            }
            // end of group delay calculations

            // now fill common parameters

            p.LB = (2 * X_SWEEP / q.TD);

            gp.freq1 = q.offset;
            // The right edge is one sweep below the left edge; with the numbers above, 6000 - 8000
            // = -2000.
            gp.freq2 = q.offset - X_SWEEP;  // Software-6

            if (q.data_mode == 1)
            {
                gp.freq1_indirect = q_f1.offset;
                gp.freq2_indirect = q_f1.offset - Y_SWEEP;  // Software-6
            }

            gp.plot_title = hd.comment;
            gp.plot_title.TrimEnd('\0');


            // The fid and spectrum readers flip every 8-byte data value when BYTORDA is 1, so data
            // follows the same endian rule as parameter values.
            if (hd.endian == 0)	    // reverse order of bytes for << ISI
            {
                q.BYTORDA = 1;
            }
            else             // don't reverse order of bytes for << ISI
            {
                q.BYTORDA = 0;
            }

            p.BYTORDA = q.BYTORDA;

            if (boolean_digital_filter == true)
            {
                q.aq_mode = 3;  //      = ADVANCED
            }
            else
            {
                q.aq_mode = 0; //      = AMOR SELECTIVE
            }

            // PH modes:  p_f1 = 3 MC
            //    p  = 0   0  sim
            //    p  = 1  1  seq
            //    p  = 0   2  array
            //    p  = 0   3  mc

            // add phase modulation stuff

            // get F2 and PH modulation despite F1 setting

            if (hd.data_axis_type[1] == 4)	// both complex
            {
                q_f1.MC2 = 0;			//  p_f1.PH_mod = 2
            }

            p.aq_mode = q.aq_mode;  //  don't want to set mode in parameter set

            // Equals 1 / X_SWEEP in seconds. Example: 8000 Hz gives 125 microseconds.
            q.dwell = 1 / (q.SW * q.SFO1);	// sec

            if (gp.log_on == true)
            {
                util.log_error(String.Format("***  NS = {0}", q.NS));
                util.log_error(String.Format("***  SFO1 = {0}", q.SFO1));
                util.log_error(String.Format("***  SW = {0}", q.SW));
                util.log_error(String.Format("***  TD = {0}", q.TD));

                if (q.data_mode == 1)
                {
                    util.log_error(String.Format("***  SFO1 (F1) = {0}", q_f1.SFO1));
                    util.log_error(String.Format("***  SW (F1) = {0}", q_f1.SW));
                    util.log_error(String.Format("***  TD (F1) = {0}", q_f1.TD));
                }
            }

            // Only this data_units[0] value returns 1; every other accepted file returns 2, even
            // with data_mode 0. SI is reset to X_POINTS, so it is a power of two only if X_POINTS
            // is.
            if (hd.data_units[0] == Convert.ToUInt16(0x1A01))  // some type of 1D
            {
                // use X_POINTS instead of q/p.TD because q.TD must be at
                // least 64 for SpinWorks to run, and this TD may be smaller than
                // that value.
                q.SI = X_POINTS;
                p.SI = q.SI;

                // adjust parameters downstream of SW and SI
                q.hzperpt = X_SWEEP / q.SI;
                p.hzperpt = q.hzperpt;

                return 1;
            }

            return 2;
            #endregion
        }

        /// <summary>
        /// Reads a 1D JEOL fid into gp.fid
        /// </summary>
        /// <param name="FileName">Full path name of jdf file</param>
        /// <param name="gp">Global program, contains data array fid[]</param>
        /// <param name="q">Main parameter file</param>
        /// <returns>1 if read, negative on error</returns>
        public static int get_jdf_fid_1D(string FileName, global_par gp, data_par q)
        {
            // Needs q.TD and q.BYTORDA from get_jdf_pars. FileInfo errors are not caught here and
            // leave this method.
            int num_read = 0;	// # of bytes read in
            byte[] buffer;	// byte array containing data in/out
            long file_length;  // total file length
            FileStream jdffidfile;  // input filestream
            FileInfo info;		// input file info
            int data_start; // start pointer for spectral data
            int i;  // index

            // get file information and size
            info = new FileInfo(FileName);

            // get file length
            file_length = info.Length;

            // assign file buffer
            buffer = new byte[file_length];

            #region jdf file open

            // Open the stream and read it back.
            try
            {
                jdffidfile = new System.IO.FileStream(FileName,
                    FileMode.Open, FileAccess.Read);
            }
            catch (Exception inst)
            {
                MessageBox.Show(String.Format("{0}  {1}", inst.Message, FileName),
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_file():  " + FileName + inst.Message);
                return -1;
            }

            // Use binary settings on jdffidfile
            BinaryReader binfidfile = new BinaryReader(jdffidfile);

            // read fid into byte buffer
            try
            {
                for (i = 0; i < file_length; i++)
                {
                    buffer[i] = binfidfile.ReadByte();
                }
                // Becomes 1 only after the whole file is read, and is returned as the success
                // value.
                num_read++;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_file():  " + FileName + e.Message);
                jdffidfile.Close();
                return -1;
            }
            jdffidfile.Close();
            binfidfile.Close();

            #endregion

            // The buffer is freshly read, so this single flip gives the stored data offset.
            file_util.rev_bytes(buffer, DATA_START);    // flip bytes
            data_start = BitConverter.ToInt32(buffer, DATA_START);  // start byte for data


            // alloc space for fid
            try
            {
                gp.fid = new double[q.TD];
            }
            catch (Exception inst)
            {
                MessageBox.Show(String.Format("get_jdf_file(): cannot allocate space for fid\n{0}",
                    inst.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_file(): cannot allocate space for fid " + FileName + " "
                    + inst.Message);
                return -2;
            }

            // get real part of fid
            i = 0;
            // The first TD/2 doubles are real and the next TD/2 imaginary; they are interleaved
            // into even and odd fid slots. Example with TD 8: real values go to fid[0,2,4,6] and
            // imaginary to fid[1,3,5,7].
            for (int j = data_start; j < data_start + (8 * q.TD / 2); j = j + 8)
            {
                if (q.BYTORDA == 1)
                    file_util.rev_bytes_64(buffer, j);

                gp.fid[i] = BitConverter.ToDouble(buffer, j);
                i = i + 2;
            }

            // get imaginary part of fid
            i = 1;
            int k = data_start + (8 * q.TD / 2);
            for (int j = k; j < k + (8 * q.TD / 2); j = j + 8)
            {
                if (q.BYTORDA == 1)
                    file_util.rev_bytes_64(buffer, j);

                gp.fid[i] = BitConverter.ToDouble(buffer, j);
                i = i + 2;
            }

            return num_read;
        }

        /// <summary>
        /// Reads a 2D JEOL fid into gp.ser
        /// </summary>
        /// <param name="FileName">Full path name of jdf file</param>
        /// <param name="gp">Global program, contains data array ser[]</param>
        /// <param name="q">Main parameter file</param>
        /// <param name="q_f1">Main F1 parameter file</param>
        /// <returns>1 if read, negative on error</returns>
        public static int get_jdf_fid_2D(string FileName, global_par gp, data_par q, data_par q_f1)
        {
            int num_read = 0;	// # of bytes read in
            byte[] buffer;	// byte array containing data in/out
            long file_length;  // total file length
            FileStream jdffidfile;  // input filestream
            FileInfo info;		// input file info

            // get file information and size
            info = new FileInfo(FileName);

            // get file length
            file_length = info.Length;

            // assign file buffer
            buffer = new byte[file_length];
            #region Open jdf file
            // Open the stream and read it back.
            try
            {
                jdffidfile = new System.IO.FileStream(FileName,
                    FileMode.Open, FileAccess.Read);
            }
            catch (Exception inst)
            {
                util.show_and_log("get_jdf_fid_2D():  " + FileName + inst.Message);
                return -1;
            }

            // Use binary settings on jdffidfile
            BinaryReader binfidfile = new BinaryReader(jdffidfile);

            // read fid into byte buffer
            try
            {
                for (int i = 0; i < file_length; i++)
                {
                    buffer[i] = binfidfile.ReadByte();
                }
                num_read++;
            }
            catch (Exception e)
            {
                util.show_and_log("get_jdf_fid_2D():  " + FileName + e.Message);
                jdffidfile.Close();
                return -1;
            }
            jdffidfile.Close();
            binfidfile.Close();
            #endregion

            // alloc space for fid
            try
            {
                // Rows are F1 increments and columns interleaved F2 real/imaginary values.
                gp.ser = new double[q_f1.TD, q.TD];  // real and imaginary portions
            }
            catch (Exception inst)
            {
                util.show_and_log("get_jdf_fid_2D(): cannot allocate space for fid " + FileName + " "
                    + inst.Message);
                return -2;
            }

            // Any other n_sections leaves gp.ser at its newly allocated zeros.
            if (hd.n_sections == 2)	// just mag data
            {
                convert_jeol_data_mag(buffer, gp, q, q_f1);
            }
            else if (hd.n_sections == 4)
            {
                convert_jeol_data_hypercomplex(buffer, gp, q, q_f1);
            }
            return num_read;
        }

        /// <summary>
        /// Converts JEOL data data into ser
        /// </summary>
        /// <param name="buffer">raw file contents</param>
        /// <param name="gp">Global program, contains data array ser[]</param>
        /// <param name="q">Main parameter file</param>
        /// <param name="q_f1">Main F1 parameter file</param>
        /// <returns>number of points converted, -1 on error</returns>
        private static int convert_jeol_data_mag(byte[] buffer, global_par gp, data_par q, data_par q_f1)
        {
            double[] data_array; // store points here before putting them in gp.ser
            double[] jdf_re, jdf_im;
            int i, j, k;          // index
            double[] data_array_re, data_array_im;
            int m, l;  // indices
            // Counts doubles in the data block; the real and imaginary halves each get half of it.
            int iNumber_of_points_in_blocks = (int)hd.data_length / 8; // includes real/complex pairs
            int converted_index = 0;

            // allocate space: block
            try
            {
                data_array = new double[iNumber_of_points_in_blocks];
                jdf_re = new double[iNumber_of_points_in_blocks / 2];
                jdf_im = new double[iNumber_of_points_in_blocks / 2];
                data_array_re = new double[iNumber_of_points_in_blocks / 2];
                data_array_im = new double[iNumber_of_points_in_blocks / 2];
            }
            catch (Exception inst)
            {
                util.show_and_log("convert_jeol_data_mag(): cannot allocate space", inst.Message);
                return -1;
            }

            // combine the real points into a double[]
            k = 0;
            // The first half of the data block is real and the second half imaginary. Each double
            // is flipped in place only when BYTORDA is 1.
            for (i = (int)hd.data_start; i < (int)hd.data_start + (int)hd.data_length / 2; i += 8)
            {
                // flip bytes if necessary
                if (q.BYTORDA == 1)
                    file_util.rev_bytes_64(buffer, i);

                jdf_re[k] = BitConverter.ToDouble(buffer, i);
                k++;
            }

            // combine the imaginary points into a double[]
            k = 0;
            for (i = (int)hd.data_start + (int)hd.data_length / 2; i < (int)hd.data_start + (int)hd.data_length; i += 8)
            {
                // flip bytes if necessary
                if (q.BYTORDA == 1)
                    file_util.rev_bytes_64(buffer, i);

                jdf_im[k] = BitConverter.ToDouble(buffer, i);
                k++;
            }

            // now split array into two different arrays: one for the real portion and
            // one for the imaginary portion of the fid
            j = 0; // j in data array
            // Integer division by 32 drops any trailing rows or columns that do not fill a whole
            // tile, so those points stay 0.
            for (k = 0; k < hd.data_points[1] / 32; k++)
            {
                for (i = 0; i < 32; i++)
                {
                    for (l = 0; l < hd.data_points[0] / 32; l++)
                    {
                        for (m = 0; m < 32; m++)
                        {
                            // Source data is stored as 32x32 tiles of 1024 values. Tiles run along
                            // F2 (l), then F1 (k), and within a tile row i holds 32 values m. The
                            // output j is plain row-major. Example with data_points[0] = 64: row
                            // 33, column 40 gives k=1, i=1, l=1, m=8, so the source index is 2048
                            // + 32 + 1024 + 8 = 3112.
                            data_array_re[j] = jdf_re[k * (int)hd.data_points[0] * 32
                                + i * 32 + l * 32 * 32 + m];
                            data_array_im[j] = jdf_im[k * (int)hd.data_points[0] * 32
                                + i * 32 + l * 32 * 32 + m];
                            j++;
                        }
                    }
                }
            }

            // change the data to an array in which the real and imaginary portions are interleaved
            for (i = 0; i < iNumber_of_points_in_blocks / 2; i++)
            {
                data_array[i * 2] = data_array_re[i];
                data_array[(i * 2) + 1] = data_array_im[i];
            }

            // parse data into SpinWorks data structure
            int counter = 0;

            // Each ser row takes q.TD consecutive interleaved values, that is, q.TD/2 complex
            // pairs.
            for (i = 0; i < q_f1.TD; i++)
            {
                for (j = 0; j < q.TD; j++)
                {
                    gp.ser[i, j] = data_array[counter];
                    counter++;
                    converted_index++;
                }
            }

            return converted_index;
        }

        /// <summary>
        /// Converts hypercomplex JEOL data into ser
        /// </summary>
        /// <param name="buffer">raw file contents</param>
        /// <param name="gp">Global program, contains data array ser[]</param>
        /// <param name="q">Main parameter file</param>
        /// <param name="q_f1">Main F1 parameter file</param>
        /// <returns>number of points converted, -1 on error</returns>
        private static int convert_jeol_data_hypercomplex(byte[] buffer, global_par gp, data_par q, data_par q_f1)
        {
            double[] jdf_re1, jdf_im1, jdf_re2, jdf_im2;
            double[] sorted_jdf_re1, sorted_jdf_im1, sorted_jdf_re2, sorted_jdf_im2;
            int num_converted = 0;
            int k;
            int j;
            int i;	// j, k, l, m = indices as in 2D_to_ser
            int w;
            // block_size counts doubles, and the file holds four equal quarters: re1, im1, re2,
            // im2. For example, data_length 65536 bytes gives 8192 doubles and 2048 per quarter.
            int block_size = (int)hd.data_length / 8; // dbl = 8, dbl cpx pair = 16
            try
            {
                // allocate arrays
                jdf_re1 = new double[block_size / 4];
                jdf_im1 = new double[block_size / 4];
                jdf_re2 = new double[block_size / 4];
                jdf_im2 = new double[block_size / 4];
            }
            catch (Exception inst)
            {
                util.show_and_log("convert_jeol_data_hypercomplex(): cannot create space for JEOL fid",
                    inst.Message);
                return -1;
            }
            // read stuff into jdf arrays, but convert to double first
            // Blocks 1-4
            i = 0;  // index for jdf_re1 (x2, x3, x4 ...)

            // Quarter bounds are byte offsets from hd.data_start, at 0, L/4, L/2, 3L/4 and L,
            // where L is data_length.
            for (j = (int)hd.data_start; j < (int)hd.data_start + (int)hd.data_length / 4; j += 8)
            {
                if (q.BYTORDA == 1)
                {
                    file_util.rev_bytes_64(buffer, j);
                }
                jdf_re1[i] = BitConverter.ToDouble(buffer, j);
                i++;
            }

            i = 0;
            for (j = (int)hd.data_start + (int)hd.data_length / 4;
                j < (int)hd.data_start + (int)hd.data_length / 2; j += 8)
            {
                if (q.BYTORDA == 1)
                {
                    file_util.rev_bytes_64(buffer, j);
                }
                jdf_im1[i] = BitConverter.ToDouble(buffer, j);
                i++;
            }

            i = 0;
            for (j = (int)hd.data_start + (int)hd.data_length / 2;
                j < (int)hd.data_start + 3 * (int)hd.data_length / 4; j += 8)
            {
                if (q.BYTORDA == 1)
                {
                    file_util.rev_bytes_64(buffer, j);
                }
                jdf_re2[i] = BitConverter.ToDouble(buffer, j);
                i++;
            }

            i = 0;
            for (j = (int)hd.data_start + 3 * (int)hd.data_length / 4;
                j < (int)hd.data_start + (int)hd.data_length; j += 8)
            {
                if (q.BYTORDA == 1)
                {
                    file_util.rev_bytes_64(buffer, j);
                }
                jdf_im2[i] = BitConverter.ToDouble(buffer, j);
                i++;
            }

            // allocate arrays
            try
            {
                sorted_jdf_re1 = new double[block_size / 4];
                sorted_jdf_im1 = new double[block_size / 4];
                sorted_jdf_re2 = new double[block_size / 4];
                sorted_jdf_im2 = new double[block_size / 4];
            }
            catch (Exception inst)
            {
                util.show_and_log("convert_jeol_data_hypercomplex(): cannot create space for sorted JEOL fid",
                    inst.Message);
                return -1;
            }

            i = 0;
            for (k = 0; k < hd.data_points[1] / 32; k++)
            {
                for (j = 0; j < 32; j++)
                {
                    for (w = 0; w < hd.data_points[0] / 32; w++)
                    {
                        for (int m = 0; m < 32; m++)
                        {
                            // Same 32x32 tile reordering as in convert_jeol_data_mag, applied to
                            // each of the four quarters with identical indices.
                            sorted_jdf_re1[i] = jdf_re1[k * (int)hd.data_points[0] * 32 + j * 32 + w * 32 * 32 + m];
                            sorted_jdf_im1[i] = jdf_im1[k * (int)hd.data_points[0] * 32 + j * 32 + w * 32 * 32 + m];

                            sorted_jdf_re2[i] = jdf_re2[k * (int)hd.data_points[0] * 32 + j * 32 + w * 32 * 32 + m];
                            sorted_jdf_im2[i] = jdf_im2[k * (int)hd.data_points[0] * 32 + j * 32 + w * 32 * 32 + m];

                            i++;
                        }
                    }
                }
            }

            // put it all together
            for (j = 0; j < q_f1.TD / 2; j++)
            {
                for (k = 0; k < q.TD / 2; k++)
                {
                    // Row 2j takes the first section pair and row 2j+1 the second, each
                    // interleaved real/imaginary. For example, ser[0,0] = re1[0], ser[0,1] =
                    // im1[0], ser[1,0] = re2[0], ser[1,1] = im2[0]. Each source row holds q.TD/2
                    // points.
                    gp.ser[j * 2, k * 2] = sorted_jdf_re1[k + j * (q.TD / 2)];
                    gp.ser[j * 2, (k * 2) + 1] = sorted_jdf_im1[k + j * (q.TD / 2)];
                    gp.ser[(j * 2) + 1, k * 2] = sorted_jdf_re2[k + j * (q.TD / 2)];
                    gp.ser[(j * 2) + 1, (k * 2) + 1] = sorted_jdf_im2[k + j * (q.TD / 2)];
                    num_converted += 4;
                }
            }
            return num_converted;
        }

        /// <summary>
        /// Reads a processed 1D spectrum, using hd from get_jdf_pars and q.SFO1, q.SF and q.BYTORDA
        /// already set. Returns bytes read, 16 * SI on full success; read errors are shown and the
        /// partial count is returned.
        /// </summary>
        public static int get_jdf_spect_1D(string FileName, global_par gp, data_par q)
        {
            int num_read = 0;	// # of bytes read in
            byte[] buffer;	// byte array containing data in/out
            long file_length;  // total file length
            FileStream spectrumfile;  // input filestream
            FileInfo info;		// input file info
            int data_start; // start pointer for spectral data
            int i;  // index

            // get file information and size
            info = new FileInfo(FileName);

            // get file length
            file_length = info.Length;

            // assign file buffer
            buffer = new byte[file_length];

            #region Open jdf file

            // Open the stream and read it back.
            try
            {
                spectrumfile = new System.IO.FileStream(FileName,
                    FileMode.Open, FileAccess.Read);
            }
            catch (Exception inst)
            {
                MessageBox.Show(String.Format("{0}  {1}", inst.Message, FileName),
                     "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_spect():  " + FileName + inst.Message);
                return -1;
            }

            // Use binary settings on spectrumfile
            BinaryReader binfileopen = new BinaryReader(spectrumfile);

            // read in from file
            try
            {
                for (i = 0; i < file_length; i++)
                {
                    buffer[i] = binfileopen.ReadByte();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_spect():  " + FileName + e.Message);
                spectrumfile.Close();
                return (-1);
            }
            spectrumfile.Close();
            binfileopen.Close();

            #endregion

            // frequency span of unscaled data
            q.SI = (int)(hd.data_offset_stop[0] - hd.data_offset_start[0]);
            // SI is stop minus start with no +1, and SW is in ppm. q.offset is computed with the
            // q.SF from get_jdf_pars before SF is recomputed, so that order matters. Example: SW
            // 20 ppm, SFO1 400, SI 8193 gives hzperpt 8000/8192 = 0.9765625. SI 1 gives an
            // infinite hzperpt.
            q.SW = hd.data_axis_start[0] - hd.data_axis_stop[0];  // center frequencies
            // at this point, SW is in ppm

            // express sw containing offset in Hz
            q.hzperpt = q.SW * q.SFO1 / (q.SI - 1);

            // offset is in ppm, so change in hz
            q.offset = hd.data_axis_start[0] * q.SF;

            // shift
            q.SF = q.SFO1 + (q.SFO1 * q.SW / 2.0 - q.offset) / 1000000.0;

            // alloc space for spectrum
            try
            {
                util.alloc_proc(gp, q.SI);
            }
            catch (Exception inst)
            {
                MessageBox.Show(String.Format("get_jdf_file(): cannot allocate space for fid\n{0}",
                    inst.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("get_jdf_file(): cannot allocate space for fid " + FileName + " "
                    + inst.Message);
                return -2;
            }

            file_util.rev_bytes(buffer, DATA_START);  // flip bytes
            data_start = BitConverter.ToInt32(buffer, DATA_START);

            i = 0;
            // The real part starts data_offset_start[0] doubles into the data block.
            int j = data_start + 8 * (int)hd.data_offset_start[0];

            try
            {
                for (int k = j; k < j + (8 * q.SI); k = k + 8)
                {
                    if (q.BYTORDA == 1)
                        file_util.rev_bytes_64(buffer, k);

                    gp.data_array[i] = BitConverter.ToDouble(buffer, k);
                    i++;
                    num_read += 8;
                }
            }
            catch (Exception e)
            {
                util.show_and_log(e.Message);
            }

            i = 0;
            // The imaginary part starts data_points[0] doubles after the real part.
            j = data_start + 8 * (int)hd.data_points[0] + 8 * (int)hd.data_offset_start[0];

            try
            {
                for (int k = j; k < j + (8 * q.SI); k = k + 8)
                {
                    if (q.BYTORDA == 1)
                    {
                        file_util.rev_bytes_64(buffer, k);
                    }
                    gp.i_data_array[i] = BitConverter.ToDouble(buffer, k);
                    i++;
                    num_read += 8;
                }
            }
            catch (Exception e)
            {
                util.show_and_log(e.Message);
            }

            return num_read;
        }

        /// <summary>
        /// converts a section of the argument into a string
        /// </summary>
        /// <param name="buffer">array to be parsed</param>
        /// <param name="index">byte index to start parsing at</param>
        /// <param name="length">number of bytes to parse</param>
        /// <returns>the parsed string</returns>
        private static string get_string_from_jdf(byte[] buffer, int index, int length)
        {
            // Each byte becomes the char with the same code. Reading does not stop at '\0', so the
            // result is always exactly length characters; indexes past the buffer throw.
            char[] c = new char[length];

            for (int i = 0; i < length; i++)
            {
                c[i] = Convert.ToChar(buffer[index + i]);
            }

            string str = new string(c, 0, length);

            return str;
        }

        /// <summary>
        /// Layout of one 0x40-byte entry: Int16 power-of-ten scaler at +4, unit words from +6, 16
        /// value bytes at +16, UInt32 value_type at +32 (0 = string, 1 = int, 2 = double, as logged
        /// above) and a 28-character name at +36. None of these are byte-flipped here; the value
        /// bytes are copied into p.unit_value, so later flips do not touch buffer.
        /// </summary>
        private static jdf_parameter get_parameter_from_jdf(byte[] buffer, int index)
        {
            jdf_parameter p = new jdf_parameter();

            p.unit_scaler = BitConverter.ToInt16(buffer, index + 4);

            for (int counter = 0; counter < 5; counter++)
            {
                p.units[counter] = BitConverter.ToUInt16(buffer, index + 6 + counter);
            }

            for (int counter = 0; counter < 16; counter++)
            {
                p.unit_value[counter] = buffer[index + 16 + counter];
            }

            p.value_type = BitConverter.ToUInt32(buffer, index + 32);
            p.name = get_string_from_jdf(buffer, index + 36, 28);

            return p;
        }

        /// <summary>
        /// Group delay = 0.5 * sum over i of (orders[i] - 1) / (factors[i] * ... *
        /// factors[n_stages-1]). Example: orders {2,4}, factors {3,5} gives 0.5 * (1/15 + 3/5) =
        /// 0.3333. A zero factor yields infinity rather than an exception. An n_stages above 8
        /// throws on indexing and returns 0.0, and n_stages of 0 or less returns 0.
        /// </summary>
        private static double calc_JEOL_group_delay(double[] orders, double[] factors, int n_stages)
        {
            double dGrpDly = 0.0;
            double dFac;

            try
            {
                for (int i = 0; i < n_stages; i++)
                {
                    dFac = factors[i];
                    for (int j = (i + 1); j < n_stages; j++)
                    {
                        dFac *= factors[j];
                    }
                    dGrpDly += (orders[i] - 1.0) / dFac;
                }
            }
            catch (Exception e)
            {
                util.log_error("Exception during calculation JEOL group delay" + e.Message);
                return 0.0;
            }
            return 0.5 * dGrpDly;
        }
    }
}
