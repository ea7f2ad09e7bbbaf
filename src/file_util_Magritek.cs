/*
 * Reads one spectrometer's data format. get_par parses a text parameter file of key/value lines
 * into the acquisition settings of q and q_f1, and sets processing settings in p and p_f1. get_fid
 * and get_ser then read the binary 1D or 2D data into gp.fid or gp.ser. get_par must run before
 * get_ser, which sizes its array from q.TD and q_f1.TD, while get_fid derives q.TD from the file
 * length. Both binary readers skip a 32-byte header, read 4-byte floats as interleaved pairs and
 * negate the second value of each pair.
 */
using System;
using System.IO;

namespace SpinWorks
{
    /// <summary>
    /// Holds only static methods, so it keeps no state between calls; every result goes into the
    /// parameter objects passed in.
    /// </summary>
    class file_util_Magritek
    {
        /// <summary>
        /// Returns false only when the file cannot be opened. A bad or missing value on a line is
        /// shown and logged and reading goes on, so any key that failed keeps its default. q and
        /// q_f1 receive the direct and indirect acquisition settings, p and p_f1 the processing
        /// settings.
        /// </summary>
        public static bool get_par(string FileName, global_par gp, data_par p, data_par q, data_par p_f1, data_par q_f1)
        {
            String      line;
            // A line such as nrPnts = 8192 splits into the two tokens nrPnts and 8192, because
            // RemoveEmptyEntries drops the empty pieces between repeated separators.
            char[]      split_chars = { ' ', '=' };
            string[]    split_par;
            double      DwellTime = 0;
            // Defaults in Hz, used when the file has neither a bandwidth nor a nonzero dwellTime
            // entry; 2000 Hz then gives SW = 2000 / SFO1 ppm.
            double      NMR_Bandwidth = 2000;
            double      NMR_Bandwidth_2 = 2000;
            double      LowestFrequency = 0;
            double      LowestFrequency_2 = 0;
            // Stays 0 unless the file has an nrSteps entry, and that value later selects 1D
            // (data_mode 0) or 2D.
            int         nrSteps = 0;            
            StreamReader infile;

            // Cleared first so that the check after the loop can tell whether b1Freq2 was present,
            // and copy the direct frequency if it was not.
            q_f1.SFO1 = 0;
            if (gp.log_on)
            {
                util.log_error("Opening parameter file:  " + FileName);
            }
            try
            {
                infile = new StreamReader(FileName);
            }
            catch (Exception e)
            {
                util.show_and_log("get_par(), cannot open: " + FileName, e.Message + "\nPossible wrong data format selected");
                return false;
            }
            while ((line = infile.ReadLine()) != null)
            {
                // Shorter lines are skipped without parsing.
                if (line.Length > 3)
                {
                    split_par = line.Split(split_chars, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Each key has its own try block, so a failure on one line (missing value,
                        // number that does not parse) only reports that line and the remaining
                        // keys are still tested. Keys are matched exactly, so bandwidth and
                        // bandwidth2 never match each other.
                        if (split_par[0].Equals("nrPnts"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("nrPnts = {0}", split_par[1]));
                            }
                            // TD counts single values, two per complex point: nrPnts 8192 gives TD
                            // 16384.
                            q.TD = Convert.ToInt32(split_par[1])*2;
                        }
                    }
                    catch (Exception e)
                    {
                        
                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("nrSteps"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("nrSteps = {0}", split_par[1]));
                            }
                            nrSteps = Convert.ToInt32(split_par[1]);
                        }
                    }
                    catch (Exception e)
                    {

                        util.show_and_log("get_par(): " + line, e.Message);
                    } 
                    try
                    {
                        if (split_par[0].Equals("b1Freq"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("getpar()  " + String.Format("b1Freq = {0} MHz", split_par[1]));
                            }
                            // Frequencies are in MHz and parsed with SW_main.num_format as the
                            // format provider rather than the current culture.
                            q.SFO1 = Convert.ToDouble(split_par[1], SW_main.num_format);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("b1Freq2"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("getpar()  " + String.Format("b1Freq = {0} MHz", split_par[1]));
                            }
                            q_f1.SFO1 = Convert.ToDouble(split_par[1], SW_main.num_format);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("dwellTime"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("DwellTime = {0} usec", split_par[1]));
                            }
                            // Converts microseconds to seconds: 500 becomes 0.0005 s, which after
                            // the loop gives a 2000 Hz bandwidth.
                            DwellTime = Convert.ToDouble(split_par[1], SW_main. num_format) * 1e-6;

                        }
                    }
                    catch (Exception e)
                    {

                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("bandwidth"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("bandwidth = {0} kHz", split_par[1]));
                            }
                            // Converts kHz to Hz; a nonzero dwellTime overrides this value after
                            // the loop, whatever order the two lines come in.
                            NMR_Bandwidth = Convert.ToDouble(split_par[1], SW_main.num_format) * 1000;
                        }
                    }
                    catch (Exception e)
                    {

                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("bandwidth2"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("bandwidth2 = {0} kHz", split_par[1]));
                            }
                            NMR_Bandwidth_2 = Convert.ToDouble(split_par[1], SW_main.num_format) * 1000;
                        }
                    }
                    catch (Exception e)
                    {

                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("lowestFrequency"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("getpar()  " + String.Format("lowestFrequency = {0} Hz", split_par[1]));
                            }
                            LowestFrequency = Convert.ToDouble(split_par[1], SW_main.num_format);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("lowestFrequency2"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("getpar()  " + String.Format("lowestFrequency2 = {0} Hz", split_par[1]));
                            }
                            LowestFrequency_2 = Convert.ToDouble(split_par[1], SW_main.num_format);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + line, e.Message);
                    }
                    try
                    {
                        if (split_par[0].Equals("nrScans"))
                        {
                             if (gp.log_on)
                            {
                                 util.log_error("get_par()  " + String.Format("nrScans = {0}", split_par[1]));
                            }
                            q.NS = Convert.ToInt32(split_par[1]);
                        }
                    }
                    catch (Exception e)
                    {

                        util.show_and_log("get_par(): " + line, e.Message);
                    } 
                    try
                    {
                        if (split_par[0].Equals("graphTitle"))
                        {
                            if (gp.log_on)
                            {
                                util.log_error("get_par()  " + String.Format("graphTitle = {0}", split_par[1]));
                            }
                            // Because spaces are separators, only the token straight after the key
                            // is kept, and surrounding double quotes are then trimmed from it.
                            gp.plot_title = split_par[1];
                            gp.plot_title = gp.plot_title.TrimStart('"');
                           gp.plot_title = gp.plot_title.TrimEnd('"');
                        }
                    }
                    catch (Exception e)
                    {
                        
                        util.show_and_log("get_par(): " + line, e.Message);
                    } 
                     try
                     {
                         if (split_par[0].Equals("experiment"))
                         {
                             if (gp.log_on)
                             {
                                 util.log_error("get_par()  " + String.Format("experiment = {0}", split_par[1]));
                             }
                             // As with graphTitle, only the first token is kept; the unquoted name
                             // is compared with the sequence names after the loop.
                             q.pulse_sequence = split_par[1];
                             q.pulse_sequence = q.pulse_sequence.TrimStart('"');
                             q.pulse_sequence = q.pulse_sequence.TrimEnd('"');
                         }
                     }
                     catch (Exception e)
                     {

                         util.show_and_log("get_par(): " + line, e.Message);
                     } 
                }
            }
                // after the last line of the parameter file, set up some post processing details

                 if (nrSteps == 0)
                {
                    // data_mode 0 marks a 1D data set; any nonzero nrSteps makes it 2D, with
                    // nrSteps increments in f1.
                    q.data_mode = 0;
                }
                else
                {
                    q.data_mode = 1;
                    q_f1.TD = nrSteps;
                }
                // Without b1Freq2, the indirect dimension uses the direct frequency.
                if (q.data_mode == 1 && q_f1.SFO1 == 0)
                {
                    q_f1.SFO1 = q.SFO1;
                }
                 
                // Default line broadening for every sequence. The window and ssb settings below
                // change only for the named experiments, and the names are compared
                // case-sensitively.
                p.LB = 1.0;
                if (String.Equals(q.pulse_sequence, "HMBC"))
                {
                    p.WDW = 4;
                    p_f1.WDW = 4;
                    p.ssb = 75;
                    p_f1.ssb = 75;
                }
                if (String.Equals(q.pulse_sequence, "HETCOR") || String.Equals(q.pulse_sequence, "HSQC") || String.Equals(q.pulse_sequence, "HMQC"))
                {
                    p.WDW = 4;
                    p_f1.WDW = 4;
                    p.ssb = 90;
                    p_f1.ssb = 90;
                }
                if (String.Equals(q.pulse_sequence, "JRES"))
                {
                    p.WDW = 1;
                    p_f1.WDW = 3;
                    p.LB = 1.0;
                } 
                // These f1 settings are applied to every file, 1D or 2D.
                p_f1.MC2 = 0;
                p_f1.PH_mod = 2;
                p_f1.REVERSE = true;
                // A dwell time takes priority over the bandwidth key: bandwidth = 1 / dwell.
                if (DwellTime != 0)
                {
                    NMR_Bandwidth = 1 / DwellTime;
                }
                // Hz divided by MHz gives ppm; for example, 2000 Hz at 43 MHz is about 46.5 ppm.
                q.SW = (NMR_Bandwidth) / q.SFO1;    // in ppm
                // offset is the top of the spectral window, the lowest frequency plus the full
                // width: lowestFrequency -1000 and bandwidth 2000 give 1000 Hz.
                q.offset = LowestFrequency + NMR_Bandwidth;           // in Hz
                // SF is SFO1 shifted by the window centre converted to MHz. With offset 1000 and
                // bandwidth 2000 the centre is 0 Hz, so SF equals SFO1. With lowestFrequency 0 the
                // centre is 1000 Hz, so SF = SFO1 - 0.001.
                q.SF = q.SFO1 - ((q.offset - NMR_Bandwidth / 2.0) / 1.0E06);
                q.SI = q.TD;                        // number of complex points
                if (q.data_mode == 1)
                {
                    q_f1.SW = (NMR_Bandwidth_2) / q_f1.SFO1;
                    q_f1.offset = LowestFrequency_2 + NMR_Bandwidth_2;
                    q_f1.SF = q_f1.SFO1 - ((q_f1.offset - NMR_Bandwidth_2 / 2.0) / 1.0E06);
                    // Here TD is the number of increments, and SI is twice that.
                    q_f1.TD = nrSteps;
                    q_f1.SI = q_f1.TD * 2;
                }
            infile.Close();
            return true;
        }

        /// <summary>
        /// Returns the number of bytes read into the FID, -1 if the file cannot be opened and -2 if
        /// the array cannot be allocated. q.TD is overwritten from the file length instead of
        /// coming from get_par.
        /// </summary>
        public static int get_fid(string FileName, data_par q, global_par gp)
        {            
            FileStream  fs;
            int         bytecount = 0;            

            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_fid(): cannot open: " + FileName, e.Message);
                return -1;
            }
            BinaryReader fidfile = new BinaryReader(fs);
            util.free_fid(gp);
            // After its 32-byte header the file holds 6 bytes per value: TD/2 leading 4-byte words
            // plus TD 4-byte floats. For example, 32 + 6*16384 = 98336 bytes gives TD 16384.
            int     numbytes = (int)fs.Length - 32;
            q.TD = (numbytes)/6;
            try
            {
                gp.fid = new double[q.TD];
            }
            catch (Exception e)
            {
                fs.Close();
                fidfile.Close();
                util.show_and_log("get_fid(): cannot allocate space for fid " + FileName, e.Message);
                return -2;
            }
            // skip the 32 byte header and the leading TD/2 words
            Byte[]  thechar = new Byte[4];
            // The first 8 reads cover the header, and the next TD/2 pass over the leading words;
            // for TD 16384 that makes 8200 reads whose bytes are discarded.
            for (int k = 0; k < q.TD/2 + 8; k++)
            {
                thechar = fidfile.ReadBytes(4);
            }
            for (int i = 0; i < q.TD; i++)
            {
                try
                {
                        // At end of stream ReadBytes returns a short array instead of throwing;
                        // ToSingle then throws for fewer than 4 bytes, which lands in the catch.
                        thechar = fidfile.ReadBytes(4);
                        // Counted before the conversion, so when the catch runs, bytecount
                        // includes the 4 bytes that failed to convert.
                        bytecount += 4;
                        gp.fid[i] = BitConverter.ToSingle(thechar, 0);                     
                    
                }
                catch (Exception e)
                {
 
                    util.show_and_log("get_fid(): FID size less than TD???" + FileName, e.Message);
                    // Subtracting those 4 bytes leaves the values actually stored: if 100 values
                    // converted and the 101st failed, bytecount is 404 and TD becomes 100.
                    q.TD = (bytecount-4)/4;
                    for (int j = bytecount-4; j < q.TD; j++)
                    {
                        // zero out the rest of the FID
                        gp.fid[j] = 0;
                    }   
                    break;
                }
            }            
           // Negates the second value of each interleaved pair, as get_ser does while reading.
           for (int i = 1; i < q.TD; i += 2)
           {
               gp.fid[i] = -gp.fid[i];
           }
 
            fs.Close();
            fidfile.Close();
            return bytecount;
        }

        /// <summary>
        /// Needs q.TD and q_f1.TD already set, normally by get_par, because the array is sized
        /// [q_f1.TD, q.TD] from them. Returns the number of bytes read, -1 on open failure and -2
        /// on allocation failure. Unlike get_fid, the rows follow the header directly, with no
        /// leading words skipped.
        /// </summary>
        public static int get_ser(string FileName, data_par q, data_par q_f1, global_par gp)
        {           
            FileStream  fs;
            int         bytecount = 0;            

            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser(): cannot open: " + FileName, e.Message);
                return -1;
            }
            BinaryReader fidfile = new BinaryReader(fs);
            util.free_fid(gp);
            try
            {
                gp.ser = new double[q_f1.TD, q.TD];
            }
            catch (Exception e)
            {
                fs.Close();
                fidfile.Close();
                util.show_and_log("get_ser(): cannot allocate space for ser " + FileName, e.Message);
                return -2;
            }
            // read the 32 byte header
            Byte[]  thechar = new Byte[4];
            // Eight 4-byte reads pass over the 32-byte header, and their bytes are discarded.
            for (int k = 0; k < 8; k++)
            {
                thechar = fidfile.ReadBytes(4);
            }
            for (int i = 0; i < q_f1.TD; i++)
            {
                // Each row is read as pairs of floats, and with an even q.TD every column is
                // filled. For example, q.TD 512 and q_f1.TD 64 read 64*512*4 = 131072 bytes, which
                // is the value returned.
                for (int j = 0; j < q.TD - 1; j += 2)
                {
                    thechar = fidfile.ReadBytes(4);
                    gp.ser[i, j] = BitConverter.ToSingle(thechar, 0);
                    thechar = fidfile.ReadBytes(4);
                    gp.ser[i, j + 1] = -BitConverter.ToSingle(thechar, 0);
                    bytecount += 8;

                }
            }
            fs.Close();
            fidfile.Close();
            return bytecount;
        }
    }
}
