/*
 * Reads acquisition parameters and binary data files into shared objects. get_par and get_SF scan
 * a text file of '##$NAME= value' lines into two data_par objects. get_fid, get_double_fid,
 * get_ser and get_varian_ser then fill gp.fid or gp.ser, sizing their arrays from q.TD and q_f1.TD
 * and choosing the byte order from BYTORDA, so the parameters have to be read before the data.
 * get_ex_no, set_exno and get_slice_no take experiment and slice numbers from folder paths, and
 * set_exno moves q to a sibling experiment folder. Failures are reported through util.show_and_log
 * or util.log_error and returned as -1, -2 or false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace SpinWorks
{
    static partial class file_util
    {
        /// <summary>
        /// Reads a 2D file into gp.ser, which has q_f1.TD rows and q.TD columns. The file holds one
        /// 32-byte file header, then for each row a 28-byte block header and q.TD samples whose
        /// width comes from that block's status bits. The number of samples per row comes from q.TD
        /// and not from the file header. Returns the number of bytes consumed, or -1 when the file
        /// cannot be opened, its header cannot be read, or gp.ser cannot be allocated.
        /// </summary>
        public static int get_varian_ser(string file_name,
            global_par gp, data_par q, data_par q_f1)
        {

            FileStream FIDfs;
            datafilehead dhead = new datafilehead();
            datablockhead bhead = new datablockhead();

            // bytes holds the file header and bytes2 holds each block header. i counts every byte
            // consumed and is the return value, so it equals 32 + rows × (28 + q.TD × sample
            // width). For example, 2 rows of 1024 floats give 32 + 2 × (28 + 4096) = 8280.
            byte[] bytes = new byte[32];
            byte[] bytes2 = new byte[28];
            int i = 0;
            bool broke_out = false;
            byte[] b4;
            float f;
            int j, tmp;
            byte[] ibuff;
            byte[] b2;
            short tmp2;

            try
            {
                FIDfs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser():  " + file_name,
                    e.Message);

                return (-1);
            }

            BinaryReader binReader = new BinaryReader(FIDfs);

            try
            {
                // ReadByte throws at end of stream, so a file shorter than 32 bytes ends up in the
                // catch.
                for (int ib = 0; ib < 32; ib++)
                {
                    bytes[ib] = binReader.ReadByte();
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser():  " + file_name,
                    e.Message);

                return (-1);
            }

            i += 32;

            // The header fields are byte-reversed in place only on a little-endian host, which
            // means the file stores them big-endian. BitConverter reads host order. The 32-bit
            // fields at offsets 0, 4, 8 and 28 and the 16-bit field at offset 26 are reversed.
            if (!SW_main.BIG_ENDIAN)
            {
                rev_bytes(bytes, 0);
                rev_bytes(bytes, 4);
                rev_bytes(bytes, 8);
                rev_bytes(bytes, 28);
                rev_bytes_16(bytes, 26);
            }

            // Only these four header fields are decoded. Their offsets must match the reversals
            // above, so if one changes, the other has to change with it.
            dhead.np = BitConverter.ToInt32(bytes, 8);
            dhead.nblocks = BitConverter.ToInt32(bytes, 0);
            dhead.nbheaders = BitConverter.ToInt32(bytes, 28);
            dhead.status = BitConverter.ToInt16(bytes, 26);

            try
            {
                // A new array starts as all zeros, and the short-read handling below relies on
                // that. If this allocation fails, both streams are closed and a message box is
                // shown directly instead of calling util.show_and_log.
                gp.ser = new double[q_f1.TD, q.TD];
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("get_ser() allocation error\n{0}",
                    e.Message), "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                util.log_error("get_varian_ser():  " + file_name + e.Message);
                FIDfs.Close();
                binReader.Close();

                return (-1);
            }

            // Each pass reads one block header and then one row of q.TD samples.
            for (int i_ser = 0; i_ser < q_f1.TD; i_ser++)
            {
                try
                {
                    // If a block header cannot be read, the break leaves the row loop itself, so
                    // reading ends and the byte count so far is returned.
                    for (j = 0; j < 28; j++)
                    {
                        bytes2[j] = binReader.ReadByte();
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("get_varian_ser():  " + file_name, e.Message);
                    break;
                }

                // Only the 16-bit status at offset 2 of each block header is used. It is reversed
                // on little-endian hosts in the same way as the file header.
                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(bytes2, 2);
                }

                bhead.status = BitConverter.ToInt16(bytes2, 2);
                i += 28;

                // The status bits are tested in order: bit value 8 means 32-bit floats, otherwise
                // bit value 4 means 32-bit integers, otherwise 16-bit integers. A status of 12 has
                // both bits set and is read as floats.
                if ((bhead.status & 8) != 0)
                {
                    if (gp.log_on)
                    {
                        util.log_error(string.Format("get_varian_ser(): 32 bit float, i = {0} ",
                           i_ser));
                    }

                    b4 = new byte[4];
                    for (j = 0; j < q.TD; j++)
                    {
                        try
                        {
                            // At end of file, ReadBytes returns a shorter array instead of
                            // throwing. BitConverter then throws on the short array, which is how
                            // a truncated row reaches the catch. By then i already includes 4
                            // bytes for the read that failed.
                            b4 = binReader.ReadBytes(4);
                            i += 4;
                            if (!SW_main.BIG_ENDIAN)
                            {
                                rev_bytes(b4, 0);
                            }

                            f = BitConverter.ToSingle(b4, 0);
                            gp.ser[i_ser, j] = (double)f;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(string.Format("get_varian_ser():\n {0}\n FID size less than NP???",
                                e.Message), "SpinWorks 4",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            util.log_error("get_varian_ser():  " + file_name + e.Message);
                            // broke_out stops the row loop once this row ends. The unread part of
                            // this row keeps its zeros.
                            broke_out = true;
                            break;
                        }
                    }
                }
                else if ((bhead.status & 4) != 0)
                {
                    if (gp.log_on)
                    {
                        util.log_error(string.Format("get_varian_ser(): 32 bit integer, i = {0} ",
                           i_ser));
                    }

                    ibuff = new byte[4];
                    for (j = 0; j < q.TD; j++)
                    {
                        try
                        {
                            // Same steps as the float path, but each value is read as a 32-bit
                            // signed integer and cast to double without scaling.
                            ibuff = binReader.ReadBytes(4);
                            i += 4;
                            if (!SW_main.BIG_ENDIAN)
                            {
                                rev_bytes(ibuff, 0);
                            }

                            tmp = BitConverter.ToInt32(ibuff, 0);
                            gp.ser[i_ser, j] = (double)tmp;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(string.Format("get_varian_ser():\n {0}\n FID size less than NP???",
                                e.Message), "SpinWorks 4",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            util.log_error("get_varian_ser():  " + file_name + e.Message);
                            broke_out = true;
                            break;
                        }
                    }
                }
                else if ((bhead.status & 4) == 0)
                {
                    if (gp.log_on)
                    {
                        util.log_error(string.Format("get_varian_ser(): 16 bit integer"));
                    }

                    // In the 16-bit path each sample adds 2 to i, so a 1024-sample row takes 28 +
                    // 2048 bytes.
                    b2 = new byte[2];
                    for (j = 0; j < q.TD; j++)
                    {
                        try
                        {
                            b2 = binReader.ReadBytes(2);
                            i += 2;
                            if (!SW_main.BIG_ENDIAN)
                            {
                                rev_bytes_16(b2, 0);
                            }

                            tmp2 = BitConverter.ToInt16(b2, 0);
                            gp.ser[i_ser, j] = (double)tmp2;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(string.Format("get_varian_ser():\n {0}\n FID size less than NP???",
                                e.Message), "SpinWorks 4",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            util.log_error("get_varian_ser():  " + file_name + e.Message);
                            broke_out = true;
                            break;
                        }
                    }
                }

                // Ends the read after a short block. Rows not read keep the zeros from the
                // allocation.
                if (broke_out)
                {
                    break;
                }
            }

            // Both streams are closed on every path that reaches here, including after a short
            // read.
            binReader.Close();
            FIDfs.Close();

            if (gp.log_on)
            {
                util.log_error(string.Format("get_varian_ser(): bytes read = {0}", i));
            }
            return (i);
        }


        /// <summary>
        /// Scans a parameter text file of '##$NAME= value' lines and copies the recognised values
        /// into q and p. It then derives q.aq_mode and q.dwell. Returns false only when the file
        /// cannot be opened. A bad value is reported for its own line and the scan continues.
        /// </summary>
        public static bool get_par(string FileName, data_par p, data_par q,
            global_par gp)
        {
            string Line;
            // Splitting on spaces and '=' with empty entries removed turns "##$TD= 65536" into
            // "##$TD" and "65536". A value that contains spaces keeps only its first word in
            // words[1].
            char[] delimiterChars = { ' ', '=' };

            if (gp.log_on)
            {
                util.log_error("Opening parameter file:  " + FileName);
            }

            StreamReader p_fs;
            try
            {
                p_fs = new StreamReader(@FileName);
            }
            catch (Exception e)
            {
                util.show_and_log("get_par(), cannot open: " + FileName,
                    e.Message);

                return (false);
            }


            while ((Line = p_fs.ReadLine()) != null)
            {
                // Lines of three characters or fewer are skipped.
                if (Line.Length > 3)
                {
                    string[] words = Line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    // Keys are matched exactly and case-sensitively. Reading stops at the first
                    // ##END, and later lines are never examined.
                    if (words[0].Equals("##END"))
                    {
                        break;
                    }

                    // Each key has its own try block. A malformed number, or a line with no value
                    // (words[1] then throws IndexOutOfRangeException), is reported and later lines
                    // are still read. Because matching is exact, "##$SF" further down does not
                    // match "##$SFO1".
                    try
                    {
                        if (words[0].Equals("##$SFO1"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SFO1 = {0}",
                                words[1]));
                            // Floating-point values are parsed with SW_main.num_format. The
                            // integer fields below use Convert.ToInt32(string), which parses with
                            // the current culture.
                            q.SFO1 = Convert.ToDouble(words[1], SW_main.num_format);
                            // Acquisition values such as the SFO and SW fields are stored in both
                            // q and p, so the two objects agree after parsing.
                            p.SFO1 = q.SFO1; 
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$SFO2"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SFO2 = {0}",
                                words[1]));
                            q.SFO2 = Convert.ToDouble(words[1], SW_main.num_format);
                            p.SFO2 = q.SFO2;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$SFO3"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SFO3 = {0}", words[1]));
                            q.SFO3 = Convert.ToDouble(words[1], SW_main.num_format);
                            p.SFO3 = q.SFO3;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$SW"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SW = {0}",
                                words[1]));
                            q.SW = Convert.ToDouble(words[1], SW_main.num_format);
                            p.SW = q.SW;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$SF"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SF = {0}",
                                words[1]));
                            q.SF = Convert.ToDouble(words[1], SW_main.num_format);
                            p.SF = q.SF;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$GB"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("GB = {0}", words[1]));
                            // Processing parameters (GB, LB, WDW, PH_mod, PHC0, PHC1, SSB, MC2)
                            // are kept only in p. q's copy is reset to zero whenever the key
                            // appears.
                            p.GB = Convert.ToDouble(words[1], SW_main.num_format);
                            q.GB = 0.0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$LB"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("LB = {0}", words[1]));
                            p.LB = Convert.ToDouble(words[1], SW_main.num_format);
                            q.LB = 0.0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$TD"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("TD = {0}",
                                words[1]));
                            // TD is set only on q. The data readers use q.TD to size gp.fid and
                            // each row of gp.ser.
                            q.TD = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$DECIM"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("DECIM = {0}",
                                words[1]));
                            q.DECIM = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        // DECIM is the only key whose parse failure is logged without being shown.
                        // It falls back to 2, and the rule after the loop then forces aq_mode to
                        // 2.
                        util.log_error(e.Message, gp.scratch_folder);
                        q.DECIM = 2;
                    }


                    try
                    {
                        if (words[0].Equals("##$DSPFVS"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("DSPFVS = {0}",
                                words[1]));
                            q.DSPFVS = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$GRPDLY"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("GRPDLY = {0}",
                                words[1]));
                            q.GRPDLY = Convert.ToDouble(words[1], SW_main.num_format);
                            p.GRPDLY = q.GRPDLY;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$SI"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SI = {0}",
                                words[1]));
                            // SI is parsed into p and then copied into q.
                            p.SI = Convert.ToInt32(words[1]);
                            q.SI = p.SI;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$BYTORDA"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("BYTORDA = {0}",
                                words[1]));
                            // BYTORDA decides whether get_fid and get_ser reverse each 4-byte
                            // value.
                            q.BYTORDA = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$AQ_mod"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("AQ_mod = {0}",
                                words[1]));
                            q.AQ_mod = Convert.ToInt32(words[1]);
                            p.AQ_mod = q.AQ_mod;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$AQSEQ"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format(
                                "  file = {0}   AQSEQ = {1}", FileName, words[1]));
                            // The AQSEQ value is stored under the name q.AQORDER.
                            q.AQORDER = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$DIGMOD"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("DIGMOD = {0}",
                                words[1]));
                            q.DIGMOD = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$NS"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("NS = {0}",
                                words[1]));
                            q.NS = Convert.ToInt32(words[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$PULPROG"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("PULPROG = {0}",
                                words[1]));
                            // String values are stored exactly as the first word after the key,
                            // including any brackets the file puts around them.
                            q.pulse_sequence = words[1];
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$NUC1"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("NUC1 = {0}",
                                words[1]));
                            q.NUC1 = words[1];
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$INSTRUM"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("INSTRUM = {0}",
                                words[1]));
                            q.INSTRUM = words[1];
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$WDW"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("WDW = {0}",
                                words[1]));
                            p.WDW = Convert.ToInt32(words[1]);
                            q.WDW = 0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$PH_mod"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("PH_mod = {0}",
                                words[1]));
                            p.PH_mod = Convert.ToInt32(words[1]);
                            q.PH_mod = 0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$PHC0"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("PHC0 = {0}",
                                words[1]));
                            p.PHC0 = Convert.ToDouble(words[1], SW_main.num_format);
                            q.PHC0 = 0.0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$PHC1"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("PHC1 = {0}",
                                words[1]));
                            p.PHC1 = Convert.ToDouble(words[1], SW_main.num_format);
                            q.PHC1 = 0.0;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$SSB"))
                        {
                            if (gp.log_on) util.log_error("getpar()  " + string.Format("SSB = {0}", words[1]));

                            p.SSB = Convert.ToInt32(words[1]);
                            q.SSB = 0;
                            // The derived p.ssb is 180 divided by SSB. SSB 2 gives 90.0 and SSB 4
                            // gives 45.0. SSB of 0 or below gives 0.0, which avoids a division by
                            // zero.
                            if (p.SSB >= 1)
                            {
                                p.ssb = (1.0 / ((double)p.SSB)) * 180.0;
                            }
                            else
                            {
                                p.ssb = 0.0;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                    try
                    {
                        if (words[0].Equals("##$MC2"))
                        {
                            p.MC2 = Convert.ToInt32(words[1]);
                            q.MC2 = 0;

                            if (gp.log_on) util.log_error("getpar()  " + string.Format("MC2 = {0} ",
                                p.MC2));
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$FnMODE"))
                        {
                            q.FnMODE = Convert.ToInt32(words[1]);
                            p.FnMODE = q.FnMODE;
                            if (gp.log_on) util.log_error("getpar()  " + string.Format(
                                "{0} \nFnMODE = {1} ", FileName, p.FnMODE));
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        if (words[0].Equals("##$DTYPA"))
                        {
                            q.DTYPA = Convert.ToInt32(words[1]);
                            if (gp.log_on) util.log_error("getpar()  " + string.Format(
                                "{0} \nDTYPA = {1} ", FileName, q.DTYPA));
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }

                    try
                    {
                        // This only ever sets REVERSE to true. Any other value, or a missing key,
                        // leaves p.REVERSE as it was before the call.
                        if (words[0].Equals("##$REVERSE") && words[1].Equals("yes"))
                        {
                            p.REVERSE = true;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_par(): " + Line, e.Message);
                    }


                }
            }

            // AQ_mod 2 gives aq_mode 1, and AQ_mod 1 or 3 gives 0. Any other AQ_mod leaves aq_mode
            // unchanged. The DECIM test then overrides both, so AQ_mod 2 with DECIM 16 ends as
            // aq_mode 2.
            if (q.AQ_mod == 2)
            {
                q.aq_mode = 1;
            }
            else if (q.AQ_mod == 1 || q.AQ_mod == 3)
            {
                q.aq_mode = 0;
            }

            if (q.DECIM > 1)
            {
                q.aq_mode = 2;
            }

            if (gp.log_on) util.log_error(string.Format("get_par({0}): aq_mode = {1}",
                FileName, q.aq_mode));

            // SW × SFO1 is the spectral width in Hz that the log line below reports, and dwell is
            // its reciprocal. For example, SW 20 and SFO1 500 give 10000 and a dwell of 0.0001. If
            // the product is zero, double division yields infinity instead of throwing.
            q.dwell = 1.0 / (double)(q.SW * q.SFO1);

            // expt_read is set to true whenever the file opened, even if every value failed to
            // parse.
            gp.expt_read = true;
            p_fs.Close();

            if (gp.log_on) util.log_error(string.Format("get_par({0}): SW in Hz = {1:F4}",
                FileName, q.SW * q.SFO1));

            return (true);
        }

        /// <summary>
        /// Reads only the ##$SF value from a parameter file into q.SF and p.SF. Returns false only
        /// if the file cannot be opened. If the key is absent, both fields are left unchanged.
        /// </summary>
        public static bool get_SF(string FileName, data_par p, data_par q, global_par gp)
        {
            string Line;
            char[] delimiterChars = { ' ', '=' };

            // A freshly constructed NumberFormatInfo is culture-independent, and setting '.' as
            // the decimal separator makes SF parse the same way under any user locale.
            NumberFormatInfo numberformat = new NumberFormatInfo();
            numberformat.NumberDecimalSeparator = ".";

            StreamReader p_fs;
            try
            {
                p_fs = new StreamReader(@FileName);
            }
            catch (Exception e)
            {
                util.show_and_log("get_SF: cannot open: " + FileName, e.Message);
                return (false);
            }


            while ((Line = p_fs.ReadLine()) != null)
            {
                if (Line.Length > 3)
                {
                    string[] words = Line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    if (words[0].Equals("##END"))
                    {
                        break;
                    }

                    try
                    {
                        if (words[0].Equals("##$SF"))
                        {
                            q.SF = Convert.ToDouble(words[1], numberformat);
                            p.SF = q.SF;
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_SF(): " + Line, e.Message);
                    }
                }
            }

            p_fs.Close();
            return (true);
        }

        /// <summary>
        /// Reads q.TD 32-bit integers into a newly allocated gp.fid. Returns the number of bytes
        /// counted, -1 if the file cannot be opened, or -2 if allocation fails. q.TD and q.BYTORDA
        /// must already be set, for example by get_par.
        /// </summary>
        public static int get_fid(string file_name, data_par q, global_par gp)
        {
            FileStream FIDfs;
            byte[] Data4 = new byte[4];
            int i = 0;

            try
            {
                FIDfs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_fid(): cannot open: " + file_name,
                    e.Message);

                return (-1);
            }

            BinaryReader binReader = new BinaryReader(FIDfs);

            // The previous fid is released before the new array is allocated.
            util.free_fid(gp);

            try
            {
                gp.fid = new double[q.TD];
            }
            catch (Exception e)
            {
                FIDfs.Close();
                binReader.Close();

                util.show_and_log("get_fid(): cannot allocate space for fid " + file_name,
                    e.Message);

                return (-2);
            }

            for (int j = 0; j < q.TD; j++)
            {
                try
                {
                    Data4 = binReader.ReadBytes(4);
                    i += 4;

                    // Bytes are reversed only when the file order differs from the host order,
                    // reading BYTORDA 1 as big-endian and 0 as little-endian. Any other BYTORDA
                    // value never causes a swap.
                    if (q.BYTORDA == 1 && (!(SW_main.BIG_ENDIAN)))
                    {
                        rev_bytes(Data4, 0);
                    }
                    else if (q.BYTORDA == 0 && (SW_main.BIG_ENDIAN))
                    {
                        rev_bytes(Data4, 0);
                    }
                    // Values are converted to double without scaling.
                    gp.fid[j] = (double)BitConverter.ToInt32(Data4, 0);
                }
                catch (Exception e)
                {
                    util.show_and_log("get_fid(): FID size less than TD???" + file_name,
                        e.Message);

                    // After a short read, q.TD shrinks to the number of complete samples, because
                    // i already includes the 4 bytes of the failed read. For example, 100 good
                    // samples with TD 128 give i = 404 and q.TD = (404 - 4) / 4 = 100. gp.fid
                    // keeps its original length, and its tail stays zero from allocation. The
                    // return value still includes those 4 bytes.
                    q.TD = (i - 4) / 4;

                    for (int ix = i - 4; ix < q.TD; ix++)
                    {
                        gp.fid[ix] = 0.0;
                    }
                    break;
                }
            }

            FIDfs.Close();
            binReader.Close();
            return (i);
        }


        /// <summary>
        /// Like get_fid, but reads 8-byte doubles in host byte order with no BYTORDA swap. After a
        /// short read it stops, leaves q.TD unchanged, and the unread tail of gp.fid stays zero.
        /// </summary>
        public static int get_double_fid(string file_name, data_par q, global_par gp)
        {
            FileStream FIDfs;
            byte[] Data4 = new byte[8];
            int i = 0;

            try
            {
                FIDfs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_double_fid(): " + file_name,
                    e.Message);
                return (-1);
            }

            BinaryReader binReader = new BinaryReader(FIDfs);

            util.free_fid(gp);

            try
            {
                gp.fid = new double[q.TD];
            }
            catch (Exception e)
            {
                FIDfs.Close();
                binReader.Close();

                util.show_and_log("get_double_fid(): cannot allocate space ",
                    e.Message);
                return (-2);
            }

            for (int j = 0; j < q.TD; j++)
            {
                try
                {
                    // i grows by 8 for every read, including the one that fails, so the count
                    // returned after a short file includes that final 8.
                    Data4 = binReader.ReadBytes(8);
                    i += 8;

                    gp.fid[j] = (double)BitConverter.ToDouble(Data4, 0);
                }
                catch (Exception e)
                {
                    util.show_and_log("get_double_fid(): FID size less than TD??? ",
                        e.Message);
                    break;
                }
            }

            FIDfs.Close();
            binReader.Close();
            return (i);
        }


        /// <summary>
        /// Reads a 2D file of 32-bit integers into gp.ser, which has q_f1.TD rows and q.TD columns.
        /// Each row is stored padded to a 1024-byte boundary. Returns the total bytes counted, or
        /// -1 if the file cannot be examined, opened or allocated.
        /// </summary>
        public static int get_ser(string file_name,
            global_par gp, data_par p, data_par q,
            data_par p_f1, data_par q_f1)
        {
            FileStream FIDfs;
            FileInfo fi;
            int N_blocks;
            byte[] b4 = new byte[4];
            int j = 0;

            bool broke_out = false;

            try
            {
                fi = new FileInfo(file_name);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser(): can't get info: " + file_name,
                    e.Message);
                return (-1);
            }

            long len;
            try
            {
                len = fi.Length;
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser: can't get info: " + file_name,
                    e.Message);
                return (-1);
            }

            // Row size is q.TD × 4 bytes rounded up to a multiple of 1024. Convert.ToInt32 rounds
            // to nearest, and adding 0.49999 pushes any fraction up. TD 1000 gives 4000 bytes,
            // 3.906 + 0.49999 rounds to 4, so 4096 bytes are read per row. TD 256 gives exactly
            // 1024 bytes and no padding.
            int bytes = q.TD * 4;
            double dtmp = (double)bytes / 1024.0;
            N_blocks = Convert.ToInt32(dtmp + 0.49999) * 1024;
            // tmp_i holds one padded row and is reused for every row.
            int[] tmp_i = new int[N_blocks / 4];

            try
            {
                FIDfs = new FileStream(file_name,
                  FileMode.Open, FileAccess.Read);

            }
            catch (Exception e)
            {
                util.show_and_log("get_ser(): can't open: " + file_name,
                    e.Message);
                return (-1);
            }

            BinaryReader binReader = new BinaryReader(FIDfs);

            try
            {
                gp.ser = new double[q_f1.TD, q.TD];
            }
            catch (Exception e)
            {
                FIDfs.Close();
                binReader.Close();

                util.show_and_log
                    ("get_ser(): allocation error " + file_name,
                    e.Message);
                return (-1);
            }

            j = 0;

            for (int i_ser = 0; i_ser < q_f1.TD; i_ser++)
            {
                int i = 0;

                // The whole padded block is read even though only q.TD values are kept. This makes
                // the next row start at the correct file offset.
                for (; i < N_blocks / 4; i++)
                {
                    try
                    {
                        b4 = binReader.ReadBytes(4);
                        j += 4;

                        // Same byte-order rule as in get_fid.
                        if (q.BYTORDA == 1 && (!(SW_main.BIG_ENDIAN)))
                        {
                            rev_bytes(b4, 0);
                        }
                        else if (q.BYTORDA == 0 && (SW_main.BIG_ENDIAN))
                        {
                            rev_bytes(b4, 0);
                        }
                        tmp_i[i] = BitConverter.ToInt32(b4, 0);
                    }
                    catch (Exception e)
                    {
                        // A failed read sets broke_out. The copy below still runs for this row,
                        // and then the row loop stops.
                        broke_out = true;
                        util.show_and_log("get_ser(): size error " + file_name,
                            e.Message);
                        break;
                    }

                }

                try
                {
                    i = 0;
                    for (; i < q.TD; i++)
                    {
                        // Only the first q.TD values of the padded row are copied. The padding
                        // values are discarded.
                        gp.ser[i_ser, i] = (double)tmp_i[i];
                    }
                }
                catch (Exception e)
                {
                    broke_out = true;
                    util.show_and_log
                        ("get_ser(): file corrupt?? " + file_name,
                        e.Message);
                    break;
                }

                if (broke_out)
                {
                    break;
                }
            }

            FIDfs.Close();
            binReader.Close();

            // j includes the padding. For example, TD 1000 with 8 full rows gives 8 × 4096 =
            // 32768.
            return (j);
        }



        /// <summary>
        /// Parses the number at the end of a folder path whose last character is a separator.
        /// Returns -1 if any character before that separator is not a digit, or if the path is
        /// empty or null.
        /// </summary>
        public static int get_ex_no(string Path)
        {
            int position = 1;
            int i;
            int result = 0;

            try
            {
                // Example: ".../sample/12/" becomes ".../sample/12". Walking backward gives 2 × 1
                // + 1 × 10 = 12, stopping at the separator. The loop stops before index 0, so that
                // character is never read.
                string tmp_str = Path.Remove(Path.Length - 1, 1);
                for (i = tmp_str.Length - 1; i > 0; i--)
                {
                    if (tmp_str[i] == SW_main.sep)
                    {
                        break;
                    }

                    // Each character is converted through its string form. position grows by ten
                    // each step, so the digits, read right to left, get place values 1, 10, 100
                    // and so on.
                    result += (Convert.ToInt32(string.Format("{0}", tmp_str[i])) * position);
                    position = position * 10;
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_ex_no():  " + Path,
                    e.Message);
                return (-1);
            }
            return result;
        }


        /// <summary>
        /// Points q at the sibling experiment folder numbered exno, but only if that folder
        /// contains a file named "fid". Otherwise returns false and leaves q unchanged. Expects
        /// q.data_folder to end with a separator.
        /// </summary>
        public static bool set_exno(int exno, data_par q, global_par gp)
        {
            int i = 0, broke_i = 0;
            string base_path;

            base_path = q.data_folder.Remove(q.data_folder.Length - 1, 1);

            for (i = base_path.Length - 1; i > 0; i--)
            {
                if (base_path[i] == SW_main.sep)
                {
                    break;
                }
            }
            // broke_i is the length of the last path component. For ".../sample/10", the loop
            // stops at the separator before "10", so broke_i = 2. Removing those 2 characters
            // leaves ".../sample/".
            broke_i = base_path.Length - i - 1;

            base_path = base_path.Remove(base_path.Length - broke_i, broke_i);

            // With exno 11 this builds ".../sample/11/" as the folder, and the next statement
            // builds ".../sample/11/fid".
            string write_str = string.Format("{0}{1}{2}",
                base_path, exno, SW_main.sep);

            string write_str2 = string.Format("{0}{1}{2}fid",
                base_path, exno, SW_main.sep);

            FileInfo fi = new FileInfo(write_str2);

            // FileInfo.Exists returns false rather than throwing when the path is missing.
            if (!(fi.Exists))
            {
                return (false);
            }
            q.data_path = write_str2;
            q.data_folder = write_str;
            return (true);
        }


        /// <summary>
        /// Takes the three characters that end four characters before the end of the path. For a
        /// path ending "024/fid", the last seven characters "024/fid" give "024", which is 24.
        /// Non-numeric text is logged and gives 1. A path shorter than seven characters is reported
        /// and gives -1.
        /// </summary>
        public static int get_slice_no(string Path)
        {
            //local$name/ser$.024/fid
            int temp;
            try
            {
                string sub_str = Path.Substring(Path.Length - 7, 3);
                try
                {
                    temp = Convert.ToInt32(sub_str);
                }
                catch (Exception e)
                {
                    util.log_error(e.Message, SW_main.gp.scratch_folder);
                    temp = 1;
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_slice_no:  " + Path,
                    e.Message);
                return (-1);
            }

            return temp;
        }

    }
}
