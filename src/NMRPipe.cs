/*
 * Reads NMRPipe files, which consist of a 2048-byte header of 512 single-precision words followed
 * by float data, into the program's shared parameter objects. Both public methods follow the same
 * path. Each opens the file, reads the whole header, and tests the order constant at word
 * FDFLTORDER to decide whether every header word and data float must be byte-swapped. It then
 * pulls single fields at byte offset index * 4 and derives size, spectrometer frequency, sweep
 * width, Hz-per-point and offset for each axis into data_par. Finally it checks the point count
 * against the file length and reads floats into arrays held by global_par. read_pipe_data fills a
 * 2D matrix and a plot title that can name a 3D plane, while read_pipe_data_1D fills a real array
 * and, for complex data, an imaginary array. Errors are shown in a message box and logged, and
 * each method returns the bytes read or a negative code.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Static-only holder of header layout constants and the two readers; it has no instance state,
    /// so each read depends only on the file and on what it writes into global_par and data_par.
    /// </summary>
    class NMRPipe
    {
        // fdata dimensions
        private const int FDATASIZE = 512;
        // order-dependent constant (for byte-swap testing)
        private const float FDORDERCONS = 2.345f;
        /// <summary>
        /// Header indices in this and the following blocks count 4-byte words, so the readers use
        /// index * 4 as the byte offset into the header buffer; FDMAGIC is word 0, bytes 0 to 3.
        /// Only some of these indices are read by the methods below.
        /// </summary>
        private const int FDMAGIC = 0;
        // floating point format
        private const int FDFLTFORMAT = 1;
        /// <summary>
        /// Word 2 is compared against FDORDERCONS to choose byte order: if the value decoded in
        /// machine order differs from 2.345 by more than 0.001, the whole header and every data
        /// float are swapped.
        /// </summary>
        private const int FDFLTORDER = 2;
        //  dimension size block
        private const int FDSIZE = 99;
        /// <summary>
        /// Of the size block, FDSIZE is only logged, FDQUADFLAG decides in the 1D reader whether an
        /// imaginary block follows the reals, and FDTRANSPOSED picks the read order in the 2D
        /// reader.
        /// </summary>
        private const int FDREALSIZE = 97;
        private const int FDSPECNUM = 219;
        private const int FDQUADFLAG = 106;
        private const int FD2DPHASE = 256;
        private const int FDTRANSPOSED = 221;
        //  dimension order block
        private const int FDDIMCOUNT = 9;
        /// <summary>
        /// FDDIMORDER and FDDIMORDER1 name the same word, 24; the 2D reader logs words 24 to 26 as
        /// the X, Y and Z order values.
        /// </summary>
        private const int FDDIMORDER = 24;
        private const int FDDIMORDER1 = 24;
        private const int FDDIMORDER2 = 25;
        private const int FDDIMORDER3 = 26;
        private const int FDDIMORDER4 = 27;
        //  pipe info block
        private const int FDPIPEFLAG = 57;
        private const int FDPIPECOUNT = 75;
        private const int FDSLICECOUNT = 443;
        private const int FDFILECOUNT = 442;
        private const int FDFIRSTPLANE = 77;
        private const int FDLASTPLANE = 78;
        private const int FDPARTITION = 65;
        private const int FDPLANELOC = 14;
        //  min/max block
        private const int FDMAX = 247;
        private const int FDMIN = 248;
        private const int FDSCALEFLAG = 250;
        private const int FDDISPMAX = 251;
        private const int FDDISPMIN = 252;
        //  miscellaneous user info block
        private const int FDUSER1 = 70;
        private const int FDUSER2 = 71;
        private const int FDUSER3 = 72;
        private const int FDUSER4 = 73;
        private const int FDUSER5 = 74;
        private const int FDLASTBLOCK = 359;
        private const int FDCONTBLOCK = 360;
        private const int FDBASEBLOCK = 361;
        private const int FDPEAKBLOCK = 362;
        private const int FDBMAPBLOCK = 363;
        private const int FDHISTBLOCK = 364;
        private const int FD1DBLOCK = 365;
        //  file parameters block
        private const int FDMONTH = 294;
        private const int FDDAY = 295;
        private const int FDYEAR = 296;
        private const int FDHOURS = 283;
        private const int FDMINS = 284;
        private const int FDSECS = 285;
        private const int FDMCFLAG = 135;
        private const int FDNOISE = 153;
        // rank number
        private const int FDRANK = 180;
        private const int FDTEMPERATURE = 157;
        private const int FD2DVIRGIN = 399;
        private const int FDTAU = 199;
        //  general string parameters block
        private const int FDSRCNAME = 286;
        private const int FDUSERNAME = 290;
        private const int FDOPERNAME = 464;
        private const int FDTITLE = 297;
        private const int FDCOMMENT = 312;
        //  F2/X-AXIS parameters block
        private const int FDF2LABEL = 16;
        private const int FDF2APOD = 95;
        private const int FDF2SW = 100;
        private const int FDF2OBS = 119;
        private const int FDF2ORIG = 101;
        private const int FDF2UNITS = 152;
        private const int FDF2QUADFLAG = 56;
        private const int FDF2FTFLAG = 220;
        private const int FDF2AQSIGN = 64;
        private const int FDF2LB = 111;
        private const int FDF2CAR = 66;
        private const int FDF2CENTER = 79;
        private const int FDF2OFFPPM = 480;
        private const int FDF2P0 = 109;
        private const int FDF2P1 = 110;
        private const int FDF2APODCODE = 413;
        private const int FDF2APODQ1 = 415;
        private const int FDF2APODQ2 = 416;
        private const int FDF2APODQ3 = 417;
        private const int FDF2C1 = 418;
        private const int FDF2ZF = 108;
        private const int FDF2X1 = 257;
        private const int FDF2XN = 258;
        private const int FDF2FTSIZE = 96;
        private const int FDF2TDSIZE = 386;

        //  F1/Y-AXIS parameters block
        private const int FDF1LABEL = 18;
        private const int FDF1APOD = 428;
        private const int FDF1SW = 229;
        private const int FDF1OBS = 218;
        private const int FDF1ORIG = 249;
        private const int FDF1UNITS = 234;
        private const int FDF1FTFLAG = 222;
        private const int FDF1AQSIGN = 475;
        private const int FDF1LB = 243;
        private const int FDF1QUADFLAG = 55;
        private const int FDF1CAR = 67;
        private const int FDF1CENTER = 80;
        private const int FDF1OFFPPM = 481;
        private const int FDF1P0 = 245;
        private const int FDF1P1 = 246;
        private const int FDF1APODCODE = 414;
        private const int FDF1APODQ1 = 420;
        private const int FDF1APODQ2 = 421;
        private const int FDF1APODQ3 = 422;
        private const int FDF1C1 = 423;
        private const int FDF1ZF = 437;
        private const int FDF1X1 = 259;
        private const int FDF1XN = 260;
        private const int FDF1FTSIZE = 98;
        private const int FDF1TDSIZE = 387;

        //  F3/Z-AXIS parameters block
        private const int FDF3LABEL = 20;
        private const int FDF3APOD = 50;
        private const int FDF3OBS = 10;
        private const int FDF3SW = 11;
        private const int FDF3ORIG = 12;
        private const int FDF3FTFLAG = 13;
        private const int FDF3AQSIGN = 476;
        private const int FDF3SIZE = 15;
        private const int FDF3QUADFLAG = 51;
        private const int FDF3UNITS = 58;
        private const int FDF3P0 = 60;
        private const int FDF3P1 = 61;
        private const int FDF3CAR = 68;
        private const int FDF3CENTER = 81;
        private const int FDF3OFFPPM = 482;
        private const int FDF3APODCODE = 400;
        private const int FDF3APODQ1 = 401;
        private const int FDF3APODQ2 = 402;
        private const int FDF3APODQ3 = 403;
        private const int FDF3C1 = 404;
        private const int FDF3ZF = 438;
        private const int FDF3X1 = 261;
        private const int FDF3XN = 262;
        private const int FDF3FTSIZE = 200;
        private const int FDF3TDSIZE = 388;

        //  F4/A-AXIS parameters block
        private const int FDF4LABEL = 22;
        private const int FDF4APOD = 53;
        private const int FDF4OBS = 28;
        private const int FDF4SW = 29;
        private const int FDF4ORIG = 30;
        private const int FDF4FTFLAG = 31;
        private const int FDF4AQSIGN = 477;
        private const int FDF4SIZE = 32;
        private const int FDF4QUADFLAG = 54;
        private const int FDF4UNITS = 59;
        private const int FDF4P0 = 62;
        private const int FDF4P1 = 63;
        private const int FDF4CAR = 69;
        private const int FDF4CENTER = 82;
        private const int FDF4OFFPPM = 483;
        private const int FDF4APODCODE = 405;
        private const int FDF4APODQ1 = 406;
        private const int FDF4APODQ2 = 407;
        private const int FDF4APODQ3 = 408;
        private const int FDF4C1 = 409;
        private const int FDF4ZF = 439;
        private const int FDF4X1 = 263;
        private const int FDF4XN = 264;
        private const int FDF4FTSIZE = 201;
        private const int FDF4TDSIZE = 389;

        //
        // NMR data set dimensions:
        //
        //  Specifies offsets and sizes of the strings holding the nuclei labels.
        //
        private const int SIZE_NDLABEL = 8;
        /// <summary>
        /// Label and text sizes are in bytes: an 8-byte label spans two header words, which is why
        /// each label is swapped back in two 4-byte steps; SIZE_COMMENT (160) spans 40 words and
        /// SIZE_TITLE (60) spans 15.
        /// </summary>
        private const int SIZE_F2LABEL = 8;
        private const int SIZE_F1LABEL = 8;
        private const int SIZE_F3LABEL = 8;
        private const int SIZE_F4LABEL = 8;
        private const int SIZE_SRCNAME = 16;
        private const int SIZE_USERNAME = 16;
        private const int SIZE_OPERNAME = 32;
        private const int SIZE_COMMENT = 160;
        private const int SIZE_TITLE = 60;

        /// <summary>
        /// NDPARM lies above every header word index defined here (the largest is 483, below 512),
        /// so the ND codes built from it below cannot coincide with a raw header index.
        /// </summary>
        private const int NDPARM = 1000; // MUST BE GREATER THAN LAST DEFINE

        // dimension number definitions
        private const int BAD_DIM = -666;
        /// <summary>
        /// Dimension codes: positive values number the current axes 1 to 4, negatives the absolute
        /// axes, and BAD_DIM marks an invalid dimension; the readers in this class do not refer to
        /// them.
        /// </summary>
        private const int NULL_DIM = 0;
        private const int CUR_XDIM = 1;
        private const int CUR_YDIM = 2;
        private const int CUR_ZDIM = 3;
        private const int CUR_ADIM = 4;
        private const int ABS_XDIM = -1;
        private const int ABS_YDIM = -2;
        private const int ABS_ZDIM = -3;
        private const int ABS_ADIM = -4;
        //
        // complex dimension numbers
        //
        private const int CUR_HDIM = 9;
        private const int CUR_VDIM = 10;
        //
        // dimension indices
        //
        private const int NDSIZE = (NDPARM + 1);		// size           
        /// <summary>
        /// The ND codes run from 1001 (NDSIZE) to 1026 (NDTDSIZE); NDLABEL and NDLABEL1 share 1009,
        /// and MAX_NDPARM (27) is one more than the largest offset added to NDPARM.
        /// </summary>
        private const int NDAPOD = (NDPARM + 2);		// apodization    
        private const int NDSW = (NDPARM + 3);		// sweep width    
        private const int NDORIG = (NDPARM + 4);		// origin offset  
        private const int NDOBS = (NDPARM + 5);		// transmitter freq.  
        private const int NDFTFLAG = (NDPARM + 6);		// complex fft flag   
        private const int NDQUADFLAG = (NDPARM + 7);		// quadrature flag
        private const int NDUNITS = (NDPARM + 8);		// units
        private const int NDLABEL = (NDPARM + 9);		// label
        private const int NDLABEL1 = (NDPARM + 9);
        private const int NDLABEL2 = (NDPARM + 10);
        private const int NDP0 = (NDPARM + 11);		// linear phase terms 
        private const int NDP1 = (NDPARM + 12);
        private const int NDCAR = (NDPARM + 13);		// carrier position   
        private const int NDCENTER = (NDPARM + 14);		// center position
        private const int NDAQSIGN = (NDPARM + 15);		// acq. axis sign adjustment
        private const int NDAPODCODE = (NDPARM + 16);		// apodization code   
        private const int NDAPODQ1 = (NDPARM + 17);		// apodization param. #1
        private const int NDAPODQ2 = (NDPARM + 18);		// apodization param. #2
        private const int NDAPODQ3 = (NDPARM + 19);		// apodization param. #3
        private const int NDC1 = (NDPARM + 20);		// zero data counter  
        private const int NDZF = (NDPARM + 21);		// zero fill option   
        private const int NDX1 = (NDPARM + 22);		// extraction start
        private const int NDXN = (NDPARM + 23);		// extraction end   
        private const int NDOFFPPM = (NDPARM + 24);		// center offset (ppm) 
        private const int NDFTSIZE = (NDPARM + 25);     // size after last ft 
        private const int NDTDSIZE = (NDPARM + 26);     // latest size before ft
        private const int MAX_NDPARM = 27;           // MUST BE GREATER THAN LAST DEFINE

        // conversion types
        private const int FD_SEC = 1;
        /// <summary>
        /// Conversion unit codes numbered 1 to 4: seconds, Hz, ppm and points.
        /// </summary>
        private const int FD_HZ = 2;
        private const int FD_PPM = 3;
        private const int FD_PTS = 4;

        // pipe value types
        private const int FD_MAGNITUDE = 0;
        /// <summary>
        /// Pipe value type codes, starting from FD_MAGNITUDE at 0.
        /// </summary>
        private const int FD_TPPI = 1;
        private const int FD_STATES = 2;
        private const int FD_IMAGE = 3;

        // valid quad flags
        private const int FD_QUAD = 0;
        /// <summary>
        /// FD_QUAD and FD_COMPLEX share 0 and FD_SINGLATURE and FD_REAL share 1; the 1D reader
        /// treats a stored quad flag below .001, that is 0, as complex and reads an imaginary
        /// block.
        /// </summary>
        private const int FD_COMPLEX = 0;
        private const int FD_SINGLATURE = 1;
        private const int FD_REAL = 1;
        private const int FD_PSEUDOQUAD = 2;

        // sign alternation flags
        private const int ALT_NONE = 0;
        /// <summary>
        /// Each _NEG flag is its base flag plus 16, for example ALT_SEQUENTIAL_NEG = 1 + 16 = 17.
        /// </summary>
        private const int ALT_SEQUENTIAL = 1;
        private const int ALT_STATES = 2;
        private const int ALT_NONE_NEG = 16;
        private const int ALT_SEQUENTIAL_NEG = 17;
        private const int ALT_STATES_NEG = 18;

        // FOLD values
        private const int FOLD_INVERT = -1;
        /// <summary>
        /// Fold codes: -1 inverted, 0 bad, 1 ordinary.
        /// </summary>
        private const int FOLD_BAD = 0;
        private const int FOLD_ORDINARY = 1;

        /// <summary>
        /// open NMRpipe file using fd functions
        /// </summary>
        /// <param name="file_name">file name</param>
        /// <param name="gp">global paramters</param>
        /// <param name="q">data parameters</param>
        /// <param name="q_f1">data parameters for f1</param>
        /// <returns>byte count or error</returns>
        public static int read_pipe_data(string file_name, global_par gp, data_par q, data_par q_f1)
        {
            // Return codes: -1 means the file could not be opened, -2 a header read or field
            // decode failed, -4 the sizes do not fit the file length, and -3 a data read failed;
            // otherwise the count of header plus data bytes is returned. On success q holds the F2
            // axis, q_f1 the F1 axis, gp.rows_real the matrix and gp.plot_title a label, and
            // gp.expt_read is set. Routine logging happens only when gp.log_on, while the error
            // paths log unconditionally.
            if (gp.log_on) util.log_error("opening NMRPipe file: " + file_name);  // logging

            FileStream n;
            int i;
            int j;
            // Fixed header of FDATASIZE words, 512 * 4 = 2048 bytes; the data floats start
            // immediately after it in the file.
            byte[] hdr = new byte[FDATASIZE*4];  // the FD header
            int bytes_read = 0;
            // rev is decided once from the order constant and then governs every later conversion:
            // numeric header words, text words and each data float.
            bool rev = false;  // reverse bytes
            // The path is recorded before any check, so q.data_path changes even when the read
            // later fails.
            q.data_path = file_name;
            // The plane number comes from the three characters that start seven from the end of
            // the name, for example "test012.ft3" (length 11) gives Substring(4, 3) = "012", which
            // becomes plane 12. A name shorter than seven characters makes Substring throw here,
            // outside any try block.
            string suffix = file_name.Substring(file_name.Length - 7, 3); // value in filname
            int my_suffix; // converted
            try
            {
                // Non-numeric text such as "abc" falls into the catch and the plane defaults to 1.
                // The plane number is used only for the log line and the 3D title level.
                my_suffix = System.Convert.ToInt32(suffix);
            }
            catch (Exception ex)
            {
                my_suffix = 1;
                util.log_error(ex.Message, gp.scratch_folder);
            }
            // The raw three characters are logged next to the number they became, so a defaulted
            // plane 1 can be told apart from a real "001".
            if (gp.log_on) util.log_error(string.Format("NMRPipe: plane ID = {0}; converted to {1}",
                suffix, my_suffix));

            // open the NMRpipe file
            try
            {
                // FileMode.Open with read access fails when the file does not exist or cannot be
                // opened; that path returns -1 after a blocking message box and an unconditional
                // log entry.
                n = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("read_pipe_data(): {0}  {1}", 
                    ex.Message,
                    file_name),
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format("read_pipe_data(): {0}  {1}", // logging
                    ex.Message,
                    file_name));
                return -1;
            }

            // open the NMRPipe file reader
            BinaryReader r = new BinaryReader(n);

            // first read the header
            try
            {
                // The header is read one byte at a time, so bytes_read reaches 2048 here and
                // afterwards grows by 4 for each data float. ReadByte throws EndOfStreamException
                // on a file shorter than the header, which returns -2.
                for (i = 0; i < FDATASIZE * 4; i++)
                {
                    // read byte
                    hdr[i] = r.ReadByte(); 
                    bytes_read++;
                }
            }
            catch (Exception ex)
            {
                // On this path hdr is only partly filled and nothing from it is used, because the
                // method returns -2 immediately.
                MessageBox.Show(ex.Message, "SpinWorks 4",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }

            // FDFLTORDER
            float flt_order;
            try
            {
                // flt_order is decoded before any swapping, in machine order, because its value is
                // what decides whether swapping is needed; a file written in the other byte order
                // yields a value far from 2.345.
                flt_order = BitConverter.ToSingle(hdr, FDFLTORDER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdfltformat= {0}", flt_order)); // logging
            // The tolerance of 0.001 allows for float rounding of the stored constant; any larger
            // difference sets rev.
            if (Math.Abs(flt_order - FDORDERCONS) > 0.001)
            {
                rev = true; // reverse bytes
            }
            if (rev)
            {
                // All 512 header words are swapped in place, so every later ToSingle on a numeric
                // field sees machine order; text fields therefore need a second swap to restore
                // their character order.
                for (i = 0; i < FDATASIZE * 4; i += 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, i);
                }
            }

            // FDMAGIC
            float magic;
            try
            {
                // From here each field is decoded at word index * 4; every index used is below
                // 512, so each offset lies inside the 2048-byte buffer. Each read is wrapped the
                // same way and returns -2 if decoding fails.
                magic = BitConverter.ToSingle(hdr, FDMAGIC * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdmagic = {0}", magic)); // logging

            // FDDIMCOUNT
            float dim_count;
            try
            {
                // dim_count stays a float and is later compared exactly with 2.0f and 3.0f to
                // choose the title format.
                dim_count = BitConverter.ToSingle(hdr, FDDIMCOUNT * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fddimcount = {0}", dim_count)); // logging
            
            // FDDIMORDER1
            float dim_order1;
            try
            {
                // The three dimension-order words are only logged; the axis roles below are fixed,
                // with q as F2, q_f1 as F1, and F3 used only for the plane title.
                dim_order1 = BitConverter.ToSingle(hdr, FDDIMORDER1 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "V fddimorder1 (X) = {0}", dim_order1)); // logging

            float dim_order2;
            try
            {
                dim_order2 = BitConverter.ToSingle(hdr, FDDIMORDER2 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fddimorder2 (Y) = {0}", dim_order2)); // logging
            
            float dim_order3;
            try
            {
                dim_order3 = BitConverter.ToSingle(hdr, FDDIMORDER3 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fddimorder3 (Z) = {0}", dim_order3)); // logging

            float datasize;
            try
            {
                // FDSIZE and the plane location are only logged; the point counts used below come
                // from the FTSIZE and X1/XN words instead.
                datasize = BitConverter.ToSingle(hdr, FDSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdsize= {0}", datasize)); // logging

            float plan_loc;
            try
            {
                plan_loc = BitConverter.ToSingle(hdr, FDPLANELOC * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdplaneloc= {0}", plan_loc)); // logging

            float f1_obs;
            try
            {
                // f1_obs is loaded from the F3 observe word and later becomes f3_freq, the divisor
                // that turns the F3 plane position into ppm.
                f1_obs = BitConverter.ToSingle(hdr, FDF3OBS *4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3obs = {0}", f1_obs)); // logging
            
            float f2_obs;
            try
            {
                f2_obs = BitConverter.ToSingle(hdr, FDF2OBS *4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2obs = {0}", f2_obs)); // logging
            
            float old_f1_obs;
            try
            {
                // old_f1_obs is the F1 observe frequency; it becomes q_f1.SFO1 and is the divisor
                // for the F1 sweep width in ppm.
                old_f1_obs = BitConverter.ToSingle(hdr, FDF1OBS * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1obs = {0}", old_f1_obs)); // logging

            float f3_car;
            try
            {
                // Carrier words are used below as ppm offsets from the observe frequency, in the
                // form SF = SFO1 - SFO1 * car / 1e6; the F3 carrier is only logged.
                f3_car = BitConverter.ToSingle(hdr, FDF3CAR * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3car = {0}", f3_car)); // logging
            
            float f2_car;
            try
            {
                f2_car = BitConverter.ToSingle(hdr, FDF2CAR * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2car = {0}", f2_car)); // logging
            
            float f1_car;
            try
            {
                f1_car = BitConverter.ToSingle(hdr, FDF1CAR * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1car = {0}", f1_car)); // logging

            float f3_center;
            try
            {
                // The center words for all three axes are only logged and take no part in the
                // scale calculation.
                f3_center = BitConverter.ToSingle(hdr, FDF3CENTER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3center = {0}", f3_center)); // logging
            
            float f2_center;
            try
            {
                f2_center = BitConverter.ToSingle(hdr, FDF2CENTER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2center = {0}", f2_center)); // logging
            
            float f1_center;
            try
            {
                f1_center = BitConverter.ToSingle(hdr, FDF1CENTER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1center = {0}", f1_center)); // logging

            float f3_sw;
            try
            {
                // Sweep widths are converted below by dividing by the observe frequency, and the
                // results are marked "in ppm", which implies Hz divided by MHz.
                f3_sw = BitConverter.ToSingle(hdr, FDF3SW * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3sw = {0}", f3_sw)); // logging
            
            float f2_sw;
            try
            {
                f2_sw = BitConverter.ToSingle(hdr, FDF2SW * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2sw = {0}", f2_sw)); // logging
            
            float f1_sw;
            try
            {
                f1_sw = BitConverter.ToSingle(hdr, FDF1SW * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1sw = {0}", f1_sw)); // logging

            float f3_orig;
            try
            {
                // Origins feed the offset formula offset = orig + sw - hzperpt for each axis.
                f3_orig = BitConverter.ToSingle(hdr, FDF3ORIG * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3orig = {0}", f3_orig)); // logging

            float f2_orig;
            try
            {
                f2_orig = BitConverter.ToSingle(hdr, FDF2ORIG * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2orig = {0}", f2_orig)); // logging
            
            float f1_orig;
            try
            {
                // f1_orig feeds q_f1.offset in the same way that f2_orig feeds q.offset.
                f1_orig = BitConverter.ToSingle(hdr, FDF1ORIG * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                " f1orig = {0}", f1_orig)); // logging
            
            float f3_ftsize;
            try
            {
                // f3_ftsize is the F3 point count used for the F3 Hz-per-point; unlike F2, no
                // X1/XN pair replaces it.
                f3_ftsize = BitConverter.ToSingle(hdr, FDF3FTSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3ftsize = {0}", f3_ftsize)); // logging
            
            float f2_ftsize;
            try
            {
                f2_ftsize = BitConverter.ToSingle(hdr, FDF2FTSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2ftsize = {0}", f2_ftsize)); // logging
            
            float f1_ftsize;
            try
            {
                f1_ftsize = BitConverter.ToSingle(hdr, FDF1FTSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1ftsize = {0}", f1_ftsize)); // logging

            float f3_x1;
            try
            {
                // X1 and XN are extraction start and end points. Of the three pairs read here,
                // only the F2 pair can change a size below, and only when both values are
                // non-zero.
                f3_x1 = BitConverter.ToSingle(hdr, FDF3X1 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3x1= {0}   ", f3_x1)); // logging

            float f3_xn;
            try
            {
                f3_xn = BitConverter.ToSingle(hdr, FDF3XN * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f3xn = {0}", f3_xn)); // logging
            
            float f2_x1;
            try
            {
                f2_x1 = BitConverter.ToSingle(hdr, FDF2X1 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2x1= {0}   ", f2_x1)); // logging
            
            float f2_xn;
            try
            {
                f2_xn = BitConverter.ToSingle(hdr, FDF2XN * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2xn = {0}", f2_xn)); // logging
            
            float f1_x1;
            try
            {
                f1_x1 = BitConverter.ToSingle(hdr, FDF1X1 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1x1= {0}    ", f1_x1)); // logging
            
            float f1_xn;
            try
            {
                f1_xn = BitConverter.ToSingle(hdr, FDF1XN * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f1xn = {0}", f1_xn)); // logging
            
            float f1_temp;
            try
            {
                // The temperature is only logged.
                f1_temp = BitConverter.ToSingle(hdr, FDTEMPERATURE* 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: temperature= {0}", f1_temp)); // logging
            
            float transposed;
            try
            {
                // A value of .01 or more makes the data loops treat the file as stored with the F2
                // index outermost; see the branch at the read loops.
                transposed = BitConverter.ToSingle(hdr, FDTRANSPOSED * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: transposed = {0}", transposed)); // logging

            // Text
            char[] ctext;
            string title;
            try
            {
                // The title occupies 60 bytes, that is 15 words, starting at word FDTITLE.
                ctext = new char[60];
                // Text fields are packed four characters per header word. Each word is reversed
                // back here when rev was set, and only then copied out byte by byte as
                // characters.
                for (i = 0; rev && i < 60; i = i + 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, FDTITLE * 4 + i);
                }
                // Each byte maps directly to one char, so only single-byte text is reproduced, and
                // zero bytes stay as '\0' in the title rather than being replaced with spaces as
                // in the labels.
                for (i = 0; i < 60; i++)
                {
                    ctext[i] = (char)hdr[FDTITLE * 4 + i];
                }
                title = new string(ctext);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" title = {0}", title); // logging

            char[] ctext3;
            try
            {
                // The comment field is 160 bytes (40 words) at FDCOMMENT and is swapped back the
                // same way as the title. Swapping modifies hdr in place, but every numeric field
                // has already been decoded by this point.
                ctext3 = new char[SIZE_COMMENT];
                for (i = 0; rev && i < SIZE_COMMENT; i = i + 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, FDCOMMENT * 4 + i);
                }
                for (i = 0; i < SIZE_COMMENT; i++)
                {
                    ctext3[i] = (char)hdr[FDCOMMENT * 4 + i];
                }
                new string(ctext3);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }

            char[] ctext1;
            string f1_label;
            try
            {
                // Each label spans two words, swapped back separately (label bytes 0 to 3, then 4
                // to 7) so characters come out in file order. Zero bytes become spaces so the
                // 8-character label carries no nulls; for example "13C" followed by five zero
                // bytes becomes "13C" plus five spaces.
                ctext1 = new char[8];
                // byte swap
                if (rev) file_util.rev_bytes(hdr, FDF1LABEL * 4);
                if (rev) file_util.rev_bytes(hdr, FDF1LABEL * 4 + 4);
                for (i = 0; i < 8; i++)
                {
                    if (hdr[FDF1LABEL * 4 + i] == 0)
                    {
                        ctext1[i] = ' ';
                    }
                    else
                    {
                        ctext1[i] = (char)hdr[FDF1LABEL * 4 + i];
                    }
                }
                f1_label = new string(ctext1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" f1label = {0}", f1_label); // logging

            char[] ctext2;
            string f2_label;
            try
            {
                // The F2 label gets the same two-word swap-back and zero-to-space mapping as the
                // F1 label.
                ctext2 = new char[8];
                // byte swap
                if (rev) file_util.rev_bytes(hdr, FDF2LABEL * 4);
                if (rev) file_util.rev_bytes(hdr, FDF2LABEL * 4 + 4);
                for (i = 0; i < 8; i++)
                {
                    if (hdr[FDF2LABEL * 4 + i] == 0) 
                    {
                        ctext2[i] = ' ';
                    }
                    else
                    {
                        ctext2[i] = (char)hdr[FDF2LABEL * 4 + i];
                    }
                }
                f2_label = new string(ctext2);
                f2_label.Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" f2label = {0}", f2_label); // logging
            
            char[] ctext3test;
            string f3_label;
            try
            {
                // The F3 label is built the same way and appears only in the 3D title.
                ctext3test = new char[8];
                // byte swap
                if (rev) file_util.rev_bytes(hdr, FDF3LABEL * 4);
                if (rev) file_util.rev_bytes(hdr, FDF3LABEL * 4 + 4);
                for (i = 0; i < 8; i++)
                {
                    if (hdr[FDF3LABEL * 4 + i] == 0)
                    {
                        ctext3test[i] = ' ';
                    }
                    else
                    {
                        ctext3test[i] = (char)hdr[FDF3LABEL * 4 + i];
                    }
                }
                f3_label = new string(ctext3test);
                f3_label.Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" f3label = {0}", f3_label); // logging

            // FDFTSIZE
            q.SI = (int)f2_ftsize;
            // The casts truncate float sizes toward zero, so 511.9 would become 511. The F1 size
            // comes only from its FTSIZE word.
            q_f1.SI = (int)f1_ftsize;

            //F1STD
            q.SFO1 = f2_obs;
            // SFO1 keeps the raw observe frequency per axis; SF, the carrier-shifted value, is
            // derived from it below.
            q_f1.SFO1 = old_f1_obs;

            // F3 observe frequency
            double f3_freq = f1_obs;

            // x offset calculation
            if (f2_x1 != 0 && f2_xn != 0)
            {
                // Example: F2 X1 = 101 and XN = 612 give 612 - 101 + 1 = 512 points, replacing the
                // FTSIZE count; if either value is 0, the FTSIZE count stands.
                q.SI = (int)(f2_xn - f2_x1) + 1;
            }
            // Example: SFO1 = 600 with a carrier of 4.7 gives 600 - 600 * 4.7 / 1e6 = 599.99718.
            // F1 uses the same formula with its own observe frequency and carrier.
            q.SF = q.SFO1 - q.SFO1 * f2_car / 1e+6;
            q_f1.SF = old_f1_obs - f1_car * old_f1_obs / 1e+6;

            // sw f2
            q.SW = f2_sw / q.SFO1;// in ppm
            // Example: a 6000 Hz sweep at 600 MHz gives 10 ppm. A zero observe frequency yields
            // infinity or NaN here rather than an exception, because these are floating-point
            // divisions.
            q_f1.SW = f1_sw / q_f1.SFO1;// in ppm

            // The F3 width in ppm is kept in a local and appears only in the log.
            double f3_sw_ppm = f3_sw / f3_freq; // sweep width in ppm

            // Example: 6000 Hz over 512 points gives 11.71875 Hz per point. A size of 0 gives
            // infinity here, but the size check below returns -4 before any data are read.
            q.hzperpt = (double)f2_sw / q.SI;
            // Example: orig = -1200 with the values above gives -1200 + 6000 - 11.71875 =
            // 4788.28125 Hz.
            q.offset = f2_orig + f2_sw - q.hzperpt;

            q_f1.hzperpt = (double)f1_sw / q_f1.SI;
            q_f1.offset = f1_orig + f1_sw - q_f1.hzperpt;

            double f3_hzperpt = (double)f3_sw / f3_ftsize;
            // F3 values stay in locals because only the 3D plane title uses them; an f3_ftsize of
            // 0 makes f3_hzperpt infinite, which affects only that title.
            double f3_offset = (double)f3_orig + f3_sw - f3_hzperpt;

            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe:  SF(F2) = {0:F7}   SF(F1) = {1:F7}", q.SF, q_f1.SF)); // logging
            if (gp.log_on) util.log_error("NMRPipe: F3:");
            if (gp.log_on) util.log_error(string.Format(
                "   size = {0}    sw = {1}    hzperpt = {2}   offset = {3}",
            f3_ftsize, f3_sw_ppm, f3_hzperpt, f3_offset)); // logging
            if (gp.log_on) util.log_error("NMRPipe: F2:");
            if (gp.log_on) util.log_error(string.Format(
                "   size = {0}    sw = {1}    hzperpt = {2}   offset = {3}",
                q.SI, q.SW, q.hzperpt, q.offset)); // logging
            if (gp.log_on) util.log_error("NMRPipe: F1:");
            if (gp.log_on) util.log_error(string.Format(
                "   size = {0}    sw = {1}    hzperpt = {2}   offset = {3}",
                q_f1.SI, q_f1.SW, q_f1.hzperpt, q_f1.offset)); // logging
            
            // check for bad data
            if (q.SI <= 0 || q_f1.SI <= 0 ||
                (long)q.SI * q_f1.SI > (n.Length - FDATASIZE * 4L) / 4)
            {
                // The condition above rejects non-positive sizes and any matrix that needs more
                // floats than the file holds after the header. The product is taken as long so
                // large sizes cannot overflow int. Example: 512 * 1024 = 524288 floats need at
                // least 2048 + 2097152 bytes. Trailing bytes beyond that pass the check.
                MessageBox.Show(string.Format(
                    "NMRPIPE read error F1 size = {0}  F2 size = {1}\n bad file format?",
                    q_f1.SI, q.SI), 
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format(
                    "NMRPIPE: read error F1 size = {0}  F2 size = {1} bad file format?",
                    q_f1.SI, q.SI)); // logging
                // The reader is closed before the -4 return so the file is released.
                r.Close();
                return -4; // convert error
            }
            
            // define 2D data array
            util_2D.alloc_rows(q_f1.SI, q.SI, gp, q, q_f1);

            // read each row
            byte[] row = new byte[4];
            // Allocation through util_2D.alloc_rows happens before these loops, which write
            // gp.rows_real as [F1 row, F2 point] in both branches.
            try
            {
                // A flag below .01 means the file stores q_f1.SI rows of q.SI consecutive floats.
                // Otherwise it stores q.SI runs of q_f1.SI floats, and each value goes to
                // rows_real[j, i], so the resulting array layout is the same in both cases.
                if (transposed < .01)
                {    
                    for (i = 0; i < q_f1.SI; i++)
                    {
                        for (j = 0; j < q.SI; j++)
                        {
                            // ReadBytes returns fewer than 4 bytes at the end of the stream, and
                            // ToSingle then throws, which lands in the catch and returns -3. When
                            // rev is set, each float is swapped individually before decoding.
                            row = r.ReadBytes(4);
                            if (rev)
                            {
                                file_util.rev_bytes(row, 0); // byte swap
                            }
                            gp.rows_real[i, j] = BitConverter.ToSingle(row, 0);
                            bytes_read = bytes_read + 4;
                        }
                    }
                }
                else
                {
                    // transpose
                    for (i = 0; i < q.SI; i++)
                    {
                        // Example: with q.SI = 2 and q_f1.SI = 3, the file order a0 a1 a2 b0 b1 b2
                        // fills rows_real[0..2, 0] with the a values, then rows_real[0..2, 1] with
                        // the b values.
                        for (j = 0; j < q_f1.SI; j++)
                        {
                            row = r.ReadBytes(4);
                            if (rev)
                            {
                                file_util.rev_bytes(row, 0); // byte swap
                            }
                            gp.rows_real[j, i] = BitConverter.ToSingle(row, 0);
                            bytes_read = bytes_read + 4;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(
                    "read_pipe_data():\n  {0}", ex.Message),
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format(
                    "NMRPipe: read_pipe_data():\n  {0}", ex.Message)); // logging
                // The -3 return comes after closing the reader; gp.rows_real may already hold part
                // of the data, and gp.expt_read is not set on this path.
                r.Close();
                return -3; // convert error
            }

            // The title depends on the exact dimension count in the header: 2 gives the axis
            // labels only, 3 adds the F3 label and plane position, and any other count still
            // returns success with a placeholder title.
            if (dim_count == 2.0f)
            {
                gp.plot_title = string.Format("X = {0}  Y = {1}",
                    f2_label, f1_label);
            }
            else if (dim_count == 3.0f)
            {
                // Plane 1 sits at f3_offset and each later plane is one f3_hzperpt lower. Example:
                // an F3 sweep of 2000 Hz over 64 points gives 31.25 Hz per point; with orig = 8000
                // the offset is 9968.75, so plane 3 is at 9968.75 - 2 * 31.25 = 9906.25 Hz, which
                // divided by 60.8 is about 162.93 ppm.
                double level = (f3_offset - (my_suffix - 1.0) *
                    f3_hzperpt) / f3_freq; // plane position in ppm
                gp.plot_title = string.Format("X = {0}  Y = {1}  Z = {2} at  {3:F3} ppm  plane = {4} ",
                    f2_label, f1_label, f3_label, level, my_suffix);
            }
            else
            {
                gp.plot_title = "unknown dimension count";
            }
            // expt_read is set only after every data read has succeeded, just before the byte
            // count is returned.
            gp.expt_read = true; // success
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: bytes read = {0}", bytes_read)); // logging
            r.Close(); // close the file
            // Example: a 512 by 1024 matrix returns 2048 + 4 * 524288 = 2099200.
            return bytes_read;
        }

        /// <summary>
        /// read NMRpipe 1D data
        /// </summary>
        /// <param name="file_name">file name</param>
        /// <param name="gp">global parameters</param>
        /// <param name="q">data parameters</param>
        /// <returns>(byte read)</returns>
        public static int read_pipe_data_1D(string file_name, global_par gp, data_par q)
        {
            // One-dimensional counterpart of read_pipe_data, with the same open, header,
            // byte-order and F2 field handling but no plane suffix, no F1 or F3 axis and no
            // transpose. The data go into gp.data_array and, for complex data, gp.i_data_array. It
            // uses the same return codes: -1 open, -2 header, -4 size, -3 data, or the bytes read.
            if (gp.log_on) util.log_error("opening NMRPipe file: " + file_name);  // logging

            FileStream n;
            int i;
            int j;
            byte[] hdr = new byte[FDATASIZE * 4];  // the FD header
            int bytes_read = 0;
            bool rev = false;  // reverse bytes
            // The path is recorded before any check, as in the 2D reader.
            q.data_path = file_name;
            
            // open the NMRpipe file
            try
            {
                n = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("read_pipe_data(): {0}  {1}",
                    ex.Message,
                    file_name),
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format("read_pipe_data(): {0}  {1}", // logging
                    ex.Message,
                    file_name));
                return -1;
            }

            // open the NMRPipe file reader
            BinaryReader r = new BinaryReader(n);

            // first read the header
            try
            {
                // The header is read the same way as in the 2D reader; a file shorter than 2048
                // bytes ends here with -2.
                for (i = 0; i < FDATASIZE * 4; i++)
                {
                    // read byte
                    hdr[i] = r.ReadByte();
                    bytes_read++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SpinWorks 4",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }

            // FDFLTORDER
            float flt_order;
            try
            {
                // The order constant is decoded before any swap, in machine order, because its
                // value decides whether the header and data are swapped.
                flt_order = BitConverter.ToSingle(hdr, FDFLTORDER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdfltformat= {0}", flt_order)); // logging
            if (Math.Abs(flt_order - FDORDERCONS) > 0.001)
            {
                rev = true; // reverse bytes
            }
            if (rev)
            {
                // After this swap all numeric words are in machine order, while the title, comment
                // and label words are swapped back again below before their characters are copied.
                for (i = 0; i < FDATASIZE * 4; i += 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, i);
                }
            }

            // FDMAGIC
            float magic;
            try
            {
                // FDMAGIC is only logged; no check rejects a file because of its value.
                magic = BitConverter.ToSingle(hdr, FDMAGIC * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdmagic = {0}", magic)); // logging

            float quad_flag; // quad flag
            try
            {
                // quad_flag decides at the end whether an imaginary block of q.SI floats follows
                // the reals; 0, the value of FD_COMPLEX, selects complex.
                quad_flag = BitConverter.ToSingle(hdr, FDQUADFLAG * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdquadflag = {0}", quad_flag)); // logging

            float datasize;
            try
            {
                datasize = BitConverter.ToSingle(hdr, FDSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: fdsize= {0}", datasize)); // logging

            float f1_obs;
            try
            {
                // Despite its name, f1_obs here comes from the F2 observe word and becomes q.SFO1.
                f1_obs = BitConverter.ToSingle(hdr, FDF2OBS * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2obs = {0}", f1_obs)); // logging

            float f2_car;
            try
            {
                f2_car = BitConverter.ToSingle(hdr, FDF2CAR * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2car = {0}", f2_car)); // logging

            float f2_center;
            try
            {
                f2_center = BitConverter.ToSingle(hdr, FDF2CENTER * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2center = {0}", f2_center)); // logging

            float f2_sw;
            try
            {
                f2_sw = BitConverter.ToSingle(hdr, FDF2SW * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2sw = {0}", f2_sw)); // logging
            
            float f2_orig;
            try
            {
                f2_orig = BitConverter.ToSingle(hdr, FDF2ORIG * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2orig = {0}", f2_orig)); // logging

            float f2_ftsize;
            try
            {
                f2_ftsize = BitConverter.ToSingle(hdr, FDF2FTSIZE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2ftsize = {0}", f2_ftsize)); // logging

            float f2_x1;
            try
            {
                // X1 and XN follow the same rule as in the 2D reader: both must be non-zero to
                // replace the FTSIZE count.
                f2_x1 = BitConverter.ToSingle(hdr, FDF2X1 * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2x1= {0}   ", f2_x1)); // logging

            float f2_xn;
            try
            {
                f2_xn = BitConverter.ToSingle(hdr, FDF2XN * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: f2xn = {0}", f2_xn)); // logging

            float f1_temp;
            try
            {
                f1_temp = BitConverter.ToSingle(hdr, FDTEMPERATURE * 4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: temperature= {0}", f1_temp)); // logging
            
            // Text
            char[] ctext;
            string title;
            try
            {
                // 297 and 312 are the same word indices as FDTITLE and FDCOMMENT, so the title (60
                // bytes) and comment (160 bytes) are taken exactly as in the 2D reader, with each
                // word swapped back first when rev is set.
                ctext = new char[60];
                for (i = 0; rev && i < 60; i = i + 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, 297 * 4 + i);
                }
                for (i = 0; i < 60; i++)
                {
                    ctext[i] = (char)hdr[297 * 4 + i];
                }
                title = new string(ctext);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" title = {0}", title); // logging

            char[] ctext3;
            try
            {
                ctext3 = new char[160];
                for (i = 0; rev && i < 160; i = i + 4)
                {
                    // byte swap
                    file_util.rev_bytes(hdr, 312 * 4 + i);
                }
                for (i = 0; i < 160; i++)
                {
                    ctext3[i] = (char)hdr[312 * 4 + i];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }

            char[] ctext2;
            string f2_label;
            try
            {
                // The label is swapped back in two words, and zero bytes become spaces, as in the
                // 2D reader.
                ctext2 = new char[8];
                // byte swap
                if (rev) file_util.rev_bytes(hdr, FDF2LABEL * 4);
                if (rev) file_util.rev_bytes(hdr, FDF2LABEL * 4 + 4);
                for (i = 0; i < 8; i++)
                {
                    if (hdr[FDF2LABEL * 4 + i] == 0)
                    {
                        ctext2[i] = ' ';
                    }
                    else
                    {
                        ctext2[i] = (char)hdr[FDF2LABEL * 4 + i];
                    }
                }
                f2_label = new string(ctext2);
                f2_label.Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                util.log_error("NMRPipe: " + ex.Message); // logging
                return -2; // read error
            }
            if (gp.log_on) util.log_error(" f2label = {0}", f2_label); // logging

            // FDFTSIZE
            q.SI = (int)f2_ftsize;

            //F2STD
            q.SFO1 = f1_obs;

            // x offset calculation
            if (f2_x1 != 0 && f2_xn != 0)
            {
                // Example: X1 = 1 and XN = 1024 give 1024 - 1 + 1 = 1024 points.
                q.SI = (int)(f2_xn - f2_x1) + 1;
            }
            // The SF, SW, hzperpt and offset formulas match the F2 axis of the 2D reader; for
            // example, 600 MHz with a 4.7 carrier gives an SF of 599.99718.
            q.SF = q.SFO1 - q.SFO1 * f2_car / 1e+6;

            // sw f2
            q.SW = f2_sw / q.SFO1;// in ppm

            q.hzperpt = (double)f2_sw / q.SI;
            q.offset = f2_orig + f2_sw - q.hzperpt;

            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe:  SF(F2) = {0:F7}", q.SF)); // logging
            if (gp.log_on) util.log_error("NMRPipe: F2:");
            if (gp.log_on) util.log_error(string.Format(
                "   size = {0}    sw = {1}    hzperpt = {2}   offset = {3}",
                q.SI, q.SW, q.hzperpt, q.offset)); // logging
            
            // check for bad data
            if (q.SI <= 0 || q.SI > (n.Length - FDATASIZE * 4L) / 4)
            {
                // Only the real block is checked against the file length, at one float per point;
                // a complex file must also hold q.SI imaginary floats, which is tested only when
                // they are read. Example: q.SI = 8192 needs at least 2048 + 32768 bytes.
                MessageBox.Show(string.Format(
                    "NMRPIPE read error  F2 size = {0}\n bad file format?",
                    q.SI),
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format(
                    "NMRPIPE: read error  F2 size = {0} bad file format?",
                    q.SI)); // logging
                // The reader is closed before the -4 return so the file is released.
                r.Close();
                return -4; // convert error
            }

            // The call takes the checked size and comes before the loops that write gp.data_array
            // and gp.i_data_array up to index q.SI - 1.
            util.alloc_proc(gp, q.SI); // reread
            
            // read the real data
            byte[] row = new byte[4];
            try
            {
                // The real points are one contiguous block of q.SI floats that starts right after
                // the header.
                for (i = 0; i < q.SI; i++)
                {
                    row = r.ReadBytes(4);
                    if (rev)
                    {
                        file_util.rev_bytes(row, 0); // byte swap
                    }
                    gp.data_array[i] = BitConverter.ToSingle(row, 0);
                    bytes_read = bytes_read + 4;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(
                    "read_pipe_data_1D():\n  {0}", ex.Message),
                    "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error(string.Format(
                    "NMRPipe: read_pipe_data()_1D:\n  {0}", ex.Message)); // logging
                r.Close();
                return -3; // convert error
            }

            // optional read of imaginaries
            if (quad_flag < .001) // complex
            {
                // The imaginary block is the next q.SI floats after the reals. Real-only files
                // skip this step, so their byte count covers only the reals.
                try
                {
                    for (j = 0; j < q.SI; j++)
                    {
                        row = r.ReadBytes(4);
                        if (rev)
                        {
                            file_util.rev_bytes(row, 0); // byte swap
                        }
                        gp.i_data_array[j] = BitConverter.ToSingle(row, 0);
                        bytes_read = bytes_read + 4;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(
                        "read_pipe_data()_1D imaginaries:\n  {0}", ex.Message),
                        "SpinWorks 4",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    util.log_error(string.Format(
                        "NMRPipe: read_pipe_data()_1D imaginaries:\n  {0}", ex.Message)); // logging
                    // On failure the reals are already in gp.data_array, but -3 is returned and
                    // gp.expt_read is not set.
                    r.Close();
                    return -3; // convert error
                }
            }
            gp.expt_read = true; // success
            if (gp.log_on) util.log_error(string.Format(
                "NMRPipe: bytes read = {0}", bytes_read)); // logging
            r.Close(); // close the file
            // Example: a complex 8192-point spectrum returns 2048 + 2 * 4 * 8192 = 67584.
            return bytes_read;
        }
    }
}
