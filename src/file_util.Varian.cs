/*
 * Reads a Varian/Agilent data set into SpinWorks parameter objects and a FID buffer.
 * get_varian_pars scans the procpar text file line by line and pulls the values it knows into
 * locals or straight into the data_par objects. It then picks F1/F2 processing presets from the
 * pulse-sequence name or the f1coef string. It derives frequencies, offsets, widths and point
 * counts from those values. get_varian_fid decodes the binary fid file: a file header, then block
 * headers each followed by q.TD points. Its buffer size comes from q.TD, which get_varian_pars
 * sets from np, and its result is left in gp.fid.
 */
using System;
using System.IO;
using System.Windows.Forms;
using STM = System.Threading.Timer;
using IntPtr = System.IntPtr;
using FC = System.CodeDom.Compiler;
using RCA = System.Runtime.CompilerServices;
using FCA = System.ComponentModel;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;


namespace SpinWorks {
    internal static partial class file_util {
        //  SpinWorks Version 4 file utilities

        public static bool get_varian_pars(string file_name, data_par p, data_par p_f1, data_par p_f2, data_par q, data_par q_f1, data_par q_f2) {

            // read the varian procpar values
            // p is the data for F2, q is the data for maximum number of F1

            string line;
            // Splitting on both characters with RemoveEmptyEntries collapses runs of spaces, so
            // any mix of blanks and '=' yields only the non-empty tokens.
            char[] delimiters = {' ', '=' };
            string[] tmp;

            // The default stays in place when seqfil is never found; later tests use Contains, so
            // "undefined" matches none of the sequence presets.
            string pulse_seq = "undefined";
            // Gathers the f1coef value tokens. It stays empty when the key is absent, and then the
            // short-string branch of the F1 preset selection applies.
            string shape_list = "";
            // Set by whichever preset branch matches; if it is still false for a 2D data set
            // (data_mode 1), the user is warned that the F1 mode must be set by hand.
            bool f1_mode_found = false;

            // Defaults used whenever a key is missing or its value fails to parse, because each
            // key is handled in its own try block.
            double sfrq = 500.0d;
            double dfrq = 500.0d;
            double dfrq2 = 500.0d;

            // Per-dimension reference values (direct, F1, F2) that feed the offset and SF
            // calculations after the loop.
            double rfl = 0;
            double rfp = 0;
            double rfl1 = 0;
            double rfp1 = 0;
            double rfl2 = 0;
            double rfp2 = 0;

            // Increment counts for the indirect dimensions; they become q_f1.TD and q_f2.TD,
            // doubled in most modes.
            int ni = 0   , ni2 = 0;
            double  sw_d = 500.0d, sw1_d = 0.0d, sw2_d = 0.0d;

            // Only characters 1 and 2 of this string are read later. With the default "undefined",
            // axis[1] is 'n' (no F1 match) and axis[2] is 'd', which selects dfrq for F2.
            string axis = "undefined";

            // Stored with inverted sign into p.PHC0 and p.PHC1 near the end.
            double rp = 0.0d,  lp = 0.0d;

            // numberformat needed for converting strings to np.double in Varian files
            System.Globalization.NumberFormatInfo nfi;
            nfi = new System.Globalization.NumberFormatInfo();

            nfi .NumberDecimalSeparator = ".";

            System.IO.StreamReader sw;

            // If the file cannot be opened, the method logs, returns false and leaves every
            // parameter object untouched.
            try {
                sw = new System.IO.StreamReader(file_name);
            } catch (Exception error) {
                util.show_and_log("get_varian_pars():  " + file_name, error.Message);
                return false;
            }

            // Each pass treats the current line as a possible key line. A matched key causes the
            // following value line to be read as well, so the loop advances two lines for that
            // key.
            while ((line = sw.ReadLine() ) != null ) {
                // reads lines until the end of file in line

                tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);     // split by ' ' and '='

                // Every key uses the same pattern: match tmp[0], read the next line, split it and
                // take tmp[1] as the first value. A separate try for each key means one bad value
                // only logs an error and leaves that variable at its default.
                try {
                    if (tmp[0] == "sfrq") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        sfrq = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "dfrq") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        dfrq = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "dfrq2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        dfrq2 = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "tn") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        q.NUC1 = tmp[1];
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "reffrq") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "reffrq1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "reffrq2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "tof") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "np") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // np is copied into both p.TD and q.TD; get_varian_fid later sizes gp.fid
                        // and its read loop from q.TD.
                        q.TD = Convert.ToInt32(tmp[1]);
                        p.TD = q.TD;
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "ni") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // The value of ni is only saved here; it becomes q_f1.TD after the loop,
                        // doubled unless q_f1.MC2 is 0.
                        ni = Convert.ToInt32(tmp[1]);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "ni2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        ni2 = Convert.ToInt32(tmp[1]);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "ct") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // The ct value is stored directly as the scan count q.NS.
                        q.NS = Convert.ToInt32(tmp[1]);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "fn") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // q.SI set here is the divisor for q.hzperpt after the loop.
                        p.SI    = Convert.ToInt32(tmp[1]);
                        q.SI    = p.SI;
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "fn1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // q_f1.SI also gates the F1 hzperpt calculation, which is skipped while it
                        // is 0.
                        q_f1    .SI = Convert.ToInt32(tmp[1]);
                        p_f1    .SI = q_f1.SI;
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "fn2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        q_f2    .SI = Convert.ToInt32(tmp[1]);
                        p_f2    .SI = q_f2.SI;
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "sw") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // sw_d is in Hz and feeds hzperpt, offset, SF, SW and the dwell time of
                        // the direct dimension.
                        sw_d = Convert.ToDouble(tmp[1], nfi);
                    }

                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "sw1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        sw1_d = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "sw2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        sw2_d = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfp") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // rfp and rfl enter the offset as (-rfl + rfp + sw) and the SF shift as
                        // (sw/2 - rfl + rfp).
                        rfp = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfp1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        rfp1 = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfp2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        rfp2 = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfl") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        rfl = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfl1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        rfl1 = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rfl2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        rfl2 = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "refsource1") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        string refsource1 = tmp[1];
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "refsource2") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        string refsource2 = tmp[1];
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "axis") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // Stored with any surrounding quotes; these are trimmed and the string
                        // padded before characters 1 and 2 are inspected.
                        axis = tmp[1];
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "seqfil") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // Stored both in the local used for preset matching and logging and in
                        // q.pulse_sequence.
                        pulse_seq = tmp[1];
                        q.pulse_sequence = pulse_seq;
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "rp") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        rp = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "lp") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                          lp = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "lb") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        // Only the direct-dimension line broadening p.LB is taken from lb.
                        p.LB = Convert.ToDouble(tmp[1], nfi);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "phase") {
                        // Reads the value line of phase so it is not examined again as a key line;
                        // nothing from it is kept.
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "f1coef") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 1;i < tmp.Length; i++) {
                            shape_list += tmp[i];
                        }
                        // Quotes are trimmed after the join because the opening and closing quote
                        // end up attached to the first and last coefficient tokens.
                        shape_list = shape_list.TrimStart('\"');
                        shape_list = shape_list.TrimEnd('\"');
                        if (SW_main.gp.log_on) {
                            util.show_and_log("Varian/Agilent f1coef = " + shape_list);
                        }

                    }

                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

                try {
                    if (tmp[0] == "array") {
                        line = sw.ReadLine();           // skip line: nelem
                        tmp = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // The "phase,phase2" order is tested first and gives varian_array 1; the
                        // reverse order gives 2. Any other array value leaves q.varian_array
                        // unchanged.
                        if (tmp[1].Contains("phase,phase2")) {
                            q.varian_array = 1;
                        } else if (tmp[1].Contains("phase2,phase")) {
                            q.varian_array = 2;
                        }
                    }
                } catch (Exception e) {
                    util.show_and_log("get_varian_pars():  " + line, e.Message);
                }

            }         // end of "while"

            // 2D experiment parameter determination
            if (pulse_seq.Contains("ghn_co") && q.data_mode == 2) {
                // HNCO
                f1_mode_found = true;
                // 3D presets (data_mode 2) are chosen by case-sensitive substring match on the
                // sequence name. The first match wins and sets window, sine-bell shift, phase
                // mode, F1/F2 MC2, reversal and filter type on the p-side objects.
                p.WDW = p_f1.WDW = p_f2.WDW = 4;
                p.WDW = 4;
                p.PH_mod = 1;
                p.ssb = p_f1.ssb = p_f2.ssb = 90;
                p_f2.PHC0 = -90;
                p_f2.PH_mod = 1;

                p_f2.MC2 = 5;   // set this way in order to bypass varian phase correction test
                p_f1.MC2 = 3;
                p.filter_type = 2;

                p_f1.REVERSE = true;
            } else if (pulse_seq.Contains("gnoesyChsqc") && q.data_mode == 2) {
                // NOESY 1H13C HSQC
                f1_mode_found = true;
                // Unlike the HNCO branch, this one sets p_f2.MC2 to 3, reverses F2 as well as F1,
                // and leaves p_f2.PHC0 alone.
                p.WDW = p_f1.WDW = p_f2.WDW = 4;
                p.WDW = 4;
                p.PH_mod = 1;
                p.ssb = p_f1.ssb = p_f2.ssb = 90;
                p_f2.MC2 = 3;
                p_f1.MC2 = 3;
                p_f2.REVERSE = true;
                p_f1.REVERSE = true;
                p.filter_type = 2;
            } else if (pulse_seq.Contains("gnoesyNhsqc") && q.data_mode == 2) {
                // NOESY 1H15N HSQC
                f1_mode_found = true;
                // Same as the 13C NOESY-HSQC branch except that F2 gets PHC0 -90 and PH_mod 1 and
                // is not reversed.
                p.WDW = p_f1.WDW = p_f2.WDW = 4;
                p.WDW = 4;
                p.PH_mod = 1;
                p_f2.PHC0 = -90;
                p_f2.PH_mod = 1;
                p.ssb = p_f1.ssb = p_f2.ssb = 90;
                p_f2.MC2 = 3;
                p_f1.MC2 = 3;
                p_f1.REVERSE = true;
                p.filter_type = 2;
            }

            // The f1coef-based 2D presets are only tried when no sequence-name preset matched.
            // Each tests the exact concatenated coefficient string from the f1coef loop.
            if (!f1_mode_found) {
                // Matches eight coefficients 1 0 0 0 0 0 -1 0 joined into "100000-10". F1 is then
                // reversed, given PH_mod 1 and zero phases, and set to MC2 3.
                if (shape_list == "100000-10" && q.data_mode == 1) {
                    p_f1.MC2 = 3;
                    p_f1.REVERSE = true;
                    p_f1.WDW = 4;
                    p.WDW = 4;

                    p_f1.ssb = 90.0;
                    p.ssb = 90.0;

                    p_f1.PHC0 = 0.0;
                    p_f1.PHC1 = 0.0;

                    p_f1.PH_mod = 1;
                    p.PH_mod = 1;

                    f1_mode_found = true;

                } else if (shape_list == "1001" || shape_list.Length < 4) {
                    // Reached for "1001" or any string shorter than 4 characters, including an
                    // empty one when f1coef was absent. It only takes effect for data_mode 1,
                    // where it chooses MC2 0 with no F1 reversal.
                    if (q.data_mode == 1) {
                        p_f1.MC2 = 0;
                        p_f1.WDW = 3;
                        p.WDW = 3;
                        // Only these two exact spellings get the 45 degree sine-bell shift; any
                        // other sequence name gets 0.
                        if (pulse_seq.Contains("HMBC") || pulse_seq.Contains("hmbc")) {
                            p_f1.ssb = 45.0;
                            p.ssb = 45.0;
                        } else {
                            p_f1.ssb = 0.0;
                            p.ssb = 0.0;
                        }
                        p_f1.PH_mod = 2;
                        p.PH_mod = 0;
                        p_f1.REVERSE = false;
                        f1_mode_found = true;
                    }

                } else if (shape_list == "1010010-1" && q.data_mode == 1) {
                    // Matches coefficients 1 0 1 0 0 1 0 -1 and sets the F1 reversal, zero phases
                    // and MC2 5.
                    p_f1.WDW = 4;
                    p.WDW = 4;

                    p_f1.ssb = 90.0;
                    p.ssb = 90.0;

                    p_f1.REVERSE = true;

                    p_f1.PHC0 = 0.0;
                    p_f1.PHC1 = 0.0;

                    p_f1.PH_mod = 1;
                    p.PH_mod = 1;

                    // HSQC or HMQC
                    p_f1.MC2 = 5;   // echo - anti-echo scheme
                    f1_mode_found = true;

                } else if (shape_list == "10-100101" && q.data_mode == 1) {
                    // Same settings as the previous branch except that F1 PHC0 is 90 instead of 0.
                    p_f1.WDW = 4;
                    p.WDW = 4;

                    p_f1.ssb = 90.0;
                    p.ssb = 90.0;


                    p_f1.REVERSE = true;

                    p_f1.PHC0 = 90.0;
                    p_f1.PHC1 = 0.0;
                    p_f1.MC2 = 5;

                    p_f1.PH_mod = 1;
                    p.PH_mod = 1;

                    f1_mode_found = true;

                } else if (shape_list == "10-100-10-1" && q.data_mode == 1) {
                    // Matches coefficients 1 0 -1 0 0 -1 0 -1. PH_mod is set to 0 and then to 1
                    // further down, so the final values are PH_mod 1, PHC0 -90 and MC2 5.
                    p_f1.WDW = 4;
                    p.WDW = 4;

                    p_f1.ssb = 90.0;
                    p.ssb = 90.0;

                    p_f1.PH_mod = 0;
                    p.PH_mod = 0;
                    p_f1.PHC0 = -90.0;
                    p_f1.PHC1 = 0.0;
                    p_f1.MC2 = 5;

                    p_f1.PH_mod = 1;
                    p.PH_mod = 1;

                    f1_mode_found = true;
                }

            }

            // Only 2D data sets (data_mode 1) that matched no preset get the dialog and log entry;
            // processing continues with whatever the p_f1 fields held before.
            if (q.data_mode == 1 && !f1_mode_found) {
                MessageBox.Show("Cannot determine F1 detection mode, must be set manually");
                util.log_error("Cannot determine F1 detection mode, must be set manually");
            }

            // transfer commonly needed data to SpecData statements

            q.SFO1 = sfrq;
            // Carrier frequencies in MHz for the observe and two decoupler channels are copied
            // unchanged.
            q.SFO2 = dfrq;

            q.SFO3 = dfrq2;

            // The stored value may carry surrounding quotes, which must go so that index 1 is the
            // F1 code character.
            axis = axis.TrimStart('\"');
            axis = axis.TrimEnd('\"');

            // Padding to at least 3 characters keeps axis[1] and axis[2] in range. For example,
            // "hd" becomes "hd ", whose axis[1] 'd' selects dfrq for F1 while the blank axis[2]
            // leaves F2 untouched.
            axis = axis.PadRight(3);
            // F1 code character: 'p' picks the observe frequency, 'd' or '1' the first decoupler
            // and '2' the second. Any other character leaves q_f1.SFO1 as it was.
            if (axis[1] == 'p') {
                q_f1.SFO1 = sfrq;
            } else if (axis[1] == 'd' || axis[1] == '1') {
                q_f1.SFO1 = dfrq;
            } else if (axis[1] == '2') {
                q_f1.SFO1 = dfrq2;
            }

            // The same mapping is applied to the F2 code character at index 2.
            if (axis[2] == 'p') {
                q_f2.SFO1 = sfrq;
            } else if (axis[2] == 'd' || axis[2] == '1') {
                q_f2.SFO1 = dfrq;
            } else if (axis[2] == '2') {
                q_f2.SFO1 = dfrq2;
            }

            // Hz per point equals the spectral width over the transform size; for example, sw 6000
            // Hz and fn 32768 give about 0.1831 Hz per point. F1 and F2 are only computed when
            // their SI is nonzero.
            q.hzperpt = sw_d / q.SI;
            if (q_f1.SI != 0)
                q_f1.hzperpt = sw1_d / q_f1.SI;
            if (q_f2.SI != 0)
                q_f2.hzperpt = sw2_d / q_f2.SI;

            // Offset in Hz of the spectrum edge; for example, sw 6000, rfl 2500 and rfp 0 give
            // -2500 + 0 + 6000 = 3500 Hz.
            q.offset = (-rfl + rfp + sw_d);
            q_f1.offset = (-rfl1 + rfp1 + sw1_d);
            q_f2.offset = (-rfl2 + rfp2 + sw2_d);

            // The reference frequency is the carrier shifted by the distance from the centre to
            // the reference. For example, sfrq 500.13, sw 6000, rfl 2500 and rfp 0 give 500.13 -
            // (3000 - 2500)/1e6 = 500.1295 MHz.
            q.SF = (sfrq - ((sw_d / 2 - rfl + rfp) / 1e6) );
            p.SF = q.SF;
            // The F1 SF uses the carrier chosen by the same axis character as q_f1.SFO1, with the
            // F1 width and reference values.
            if (axis[1] == 'p') {
                q_f1.SF = (sfrq - ((sw1_d / 2 - rfl1 + rfp1) / 1e6));
            } else if (axis[1] == 'd' || axis[1] == '1') {
                q_f1.SF = (dfrq - ((sw1_d / 2 - rfl1 + rfp1) / 1e6));
            } else if (axis[1] == '2') {
                q_f1.SF = (dfrq2 - ((sw1_d / 2 - rfl1 + rfp1) / 1e6));
            } else {
                q_f2.SF = q.SF;
            }
            // The p-side objects receive copies of the SF values computed on the q side.
            p_f1.SF = q_f1.SF;

            if (axis[2] == 'p') {
                q_f2.SF = (sfrq - ((sw2_d / 2 - rfl2 + rfp2) / 1e6));
            } else if (axis[2] == 'd' || axis[2] == '1') {
                q_f2.SF = (dfrq - ((sw2_d / 2 - rfl2 + rfp2) / 1e6));
            } else if (axis[2] == '2') {
                q_f2.SF = (dfrq2 - ((sw2_d / 2 - rfl2 + rfp2) / 1e6));
            } else {
                q_f2.SF = q.SF;
            }
            p_f2.SF = q_f2.SF;

            // Dividing Hz by MHz gives ppm: 3500 Hz over 500 MHz is 7.0 ppm. The direct dimension
            // divides by p.SFO1; F1 and F2 are skipped unless their SFO1 exceeds 0.1, so unset
            // frequencies are never divisors.
            q.OFFSET = (float)(q.offset / p.SFO1);
            p.OFFSET = q.OFFSET;
            if (q_f1.SFO1 > 0.1) {
                q_f1.OFFSET = (float)(q_f1.offset / q_f1.SFO1);
                p_f1.OFFSET = q_f1.OFFSET;
            }
            if (q_f2.SFO1 > 0.1) {
                q_f2.OFFSET = (float)(q_f2.offset / q_f2.SFO1);
                p_f2.OFFSET = q_f2.OFFSET;
            }

            // Spectral width is also converted to ppm; for example, 6000 Hz at 500 MHz gives 12
            // ppm.
            p.SW    = sw_d /p.SFO1;
            q.SW    = sw_d /q.SFO1;
            if (q_f1.SFO1 > 0.1) {
                q_f1.SW = sw1_d / q_f1.SFO1;
            }
            if (q_f2.SFO1 > 0.1) {
                q_f2.SW = sw2_d / q_f2.SFO1;
            }

            // Phase values are stored with the opposite sign of rp and lp.
            p.PHC0 = -rp;
            p.PHC1 = -lp;

            // For 2D data, MC2 0 on q_f1 keeps TD equal to ni; any other value doubles it, so ni
            // 256 gives TD 512.
            if (q.data_mode == 1) {

                    if (q_f1.MC2 == 0) {
                        q_f1.TD = ni;
                    } else {
                        q_f1.TD = ni * 2;
                    }

            } else if (q.data_mode == 2) {
                // For 3D data (data_mode 2), both indirect dimensions are doubled without looking
                // at MC2.
                q_f1.TD = ni * 2;
                q_f2.TD = ni2 * 2;
            }

            // When this flag is set, F1 takes its point count from ni2 and the F2 width is divided
            // by the F1 carrier frequency. These values replace the ones computed above.
            if (f2_as_2D_indirect) {
                q_f1.TD = ni2 * 2;

           
                q_f2.SW = sw2_d / q_f1.SFO1;

            }

            // Fixed values are written for every Varian data set regardless of what was read.
            q.aq_mode = 0;
            q.BYTORDP = (int) 1;

            // Diagnostics are written only when logging is enabled; they show the carrier, SF and
            // SW values after derivation.
            if (SW_main.gp.log_on) {


                util.log_error(string.Format("get_varian_pars({0}): SFO1 = {1:F7}", file_name, q.SFO1));
                util.log_error(string.Format("get_varian_pars({0}): SFO2 = {1:F7}", file_name, q.SFO2));
                util.log_error(string.Format("get_varian_pars({0}): SFO3 = {1:F7}", file_name, q.SFO3));

                util.log_error(string.Format("get_varian_pars({0}): SF in direct, F1,   F2 = {1:F7}  {2:F7}  {3:F7}", file_name, q.SF, q_f1.SF, q_f2.SF));
                util.log_error(string.Format("get_varian_pars({0}): SW in direct, F1,   F2 = {1:F3}  {2:F3}  {3:F3}", file_name, q.SW, q_f1.SW, q_f2.SW));

                util.log_error("get_varian_pars(): " + pulse_seq);
            }
            // Since q.SW is sw_d / q.SFO1, this reduces to 1/sw_d: 6000 Hz gives about 166.7
            // microseconds per point.
            q.dwell = 1.0 / (q.SW * q.SFO1);

            // The reader is closed only here, after all parsing and derivation have finished.
            sw.Close();

            // Reaching this point returns true even if some individual keys failed to parse,
            // because those failures were only logged.
            return true;
        }

        
        /// <summary>
        /// Reads one block of FID data into gp.fid and returns the number of data bytes read across
        /// every block passed, or -1 if the file or its header cannot be read or the buffer cannot
        /// be allocated.
        /// </summary>
        public static int get_varian_fid(string file_name, global_par gp, data_par q) {

            FileStream fs;

            datafilehead fh = new datafilehead();
            datablockhead bh = new datablockhead();

            // b holds the 32-byte file header and c each 28-byte block header; both are decoded at
            // fixed byte offsets.
            byte[] b = new byte[32];
            byte[] c = new byte[28];

            // Counts only data bytes, not header bytes, and keeps adding across every block read
            // on the way to the requested one.
            int bytes_read = 0;

            // A failed open returns -1 before gp.fid is touched.
            try {
                fs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            } catch (Exception error) {
                util.show_and_log("get_varian_fid():  " + file_name, error.Message);
                return -1;
            }

            BinaryReader br = new BinaryReader(fs);

            // A file shorter than 32 bytes makes ReadByte throw at end of stream, which is
            // reported and returns -1.
            try {
                for (int i = 0; i < 32; i++) {
                    b[i] = br.ReadByte();
                }
            } catch (Exception error) {
                util.show_and_log("get_varian_fid():  " + file_name, error.Message);
                return -1;
            }
            // On a little-endian host the header words are passed through rev_bytes (4-byte
            // fields) and rev_bytes_16 (the 2-byte status at offset 26) before BitConverter
            // decodes them.
            if (!SW_main.BIG_ENDIAN) {
                rev_bytes(b, 0);
                rev_bytes(b, 4);
                rev_bytes(b, 8);
                rev_bytes(b, 28);
                rev_bytes_16(b, 26);		// status
            }

            // The file header gives the block count at offset 0, points at 8, block-header count
            // at 28 and status at 26; the reversed field at offset 4 is not decoded.
            fh.np = BitConverter.ToInt32(b, 8);
            fh.nblocks = BitConverter.ToInt32(b, 0);
            fh.nbheaders = BitConverter.ToInt32(b, 28);
            fh.status = BitConverter.ToInt16(b, 26);

            // The block count is kept in q.nblocks so other code can see how many blocks were
            // acquired.
            q.nblocks = fh.nblocks;
            // A request beyond the last block is reset to 1 after a warning; a vblock of 0 or less
            // skips the loop, leaving gp.fid unchanged and returning 0.
            if (gp.vblock > fh.nblocks) {
                MessageBox.Show("requested block number greater than \n blocks acquired \n reset to 1");
                util.log_error("requested block number greater than \n blocks acquired \n reset to 1");
                gp.vblock = 1;
            }

            // Blocks are read in sequence, so every block before the requested one is fully
            // decoded just to move the stream forward. gp.fid ends up holding block min(vblock,
            // nblocks); for example, vblock 3 with TD 2048 float data returns 3 * 2048 * 4 =
            // 24576.
            for (int jj = 1; jj <= gp.vblock && jj <= fh.nblocks; jj++) {
                // Loop through user requested number of blocks

                for (int ii = 0; ii < 28; ii++) {
                    // Exactly one 28-byte header is read before each block's data; only its status
                    // word at offset 2 is decoded.
                    c[ii] = br.ReadByte();
                }
                if (!SW_main.BIG_ENDIAN) {
                    rev_bytes_16(c, 2);
                }
                // The status bits choose the sample format; bit 0x8 is tested before 0x4, so it
                // wins if both are set.
                bh.status = BitConverter.ToInt16(c, 2);





                if (gp.log_on) {
                    util.log_error(string.Format("block header status: {0:X}", bh.status));
                }

                if ((bh.status & 0x8) != 0) {
                    // 32 bit float

                    if (gp.log_on) {
                        util.log_error("get_varian_fid(): 32 bit float");
                    }

                    try {
                        // A fresh array of q.TD doubles is allocated for each block, so earlier
                        // blocks' data is dropped and only the last one read survives.
                        gp.fid = new double[q.TD];
                    } catch (Exception e) {
                        MessageBox.Show(string.Format("get_varian_fid(): cannot allocate space for fid\n{0}", e.Message),
                  "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        util.log_error("get_varian_fid():  " + file_name + e.Message);
                        return -1;
                    }
                    float bb;

                    byte[] t_num = new byte[4];
                    for (int ii = 0; ii < q.TD; ii++) {
                        try {
                            // At end of stream ReadBytes returns a shorter array, BitConverter
                            // then throws, and the catch stops this block with the remaining
                            // points left at 0.
                            t_num = br.ReadBytes(4);
                            bytes_read += 4;

                            if (!SW_main.BIG_ENDIAN) {
                                rev_bytes(t_num, 0);
                            }
                            // Each big-endian float is reordered on little-endian hosts, then
                            // widened to double in gp.fid.
                            bb = BitConverter.ToSingle(t_num, 0);

                            gp.fid[ii] = bb;

                        } catch (Exception e) {
                            // The break ends only this block's sample loop; the outer block loop
                            // still continues to the next block.
                            MessageBox.Show(string.Format("{0}\n FID size less than NP???", e.Message),
                                "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            util.log_error("get_varian_fid():  " + file_name + e.Message);
                            break;
                        }
                    }
                } else if ((bh.status & 0x4) != 0) {
                    // 32 bit integer

                    if (gp.log_on) {
                        util.log_error("get_varian_fid(): 32 bit integer");
                    }

                    try {
                        gp.fid = new double[q.TD];
                    } catch (Exception e) {
                        MessageBox.Show(string.Format("get_varian_fid(): cannot allocate space for fid\n{0}", e.Message),
                  "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        util.log_error("get_varian_fid():  " + file_name + e.Message);
                        return -1;
                    }
                    int aa;

                    byte[] t_num = new byte[4];
                    for (int ii = 0; ii < q.TD; ii++) {
                        try {
                            t_num = br.ReadBytes(4);
                            bytes_read += 4;

                            if (!SW_main.BIG_ENDIAN) {
                                rev_bytes(t_num, 0);
                            }
                            // 32-bit integer samples are stored as their exact integer values
                            // converted to double.
                            aa = BitConverter.ToInt32(t_num, 0);

                            gp.fid[ii] = aa;

                        } catch (Exception e) {
                            MessageBox.Show(string.Format("{0}\n FID size less than NP???", e.Message),
                                "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            util.log_error("get_varian_fid():  " + file_name + e.Message);
                            break;
                        }
                    }
                } else if ((bh.status & 0x4) == 0) {
                    // 16 bit integer

                    if (gp.log_on) {
                        // This branch is reached whenever neither 0x8 nor 0x4 is set, and each
                        // sample then takes 2 bytes.
                        util.log_error("get_varian_fid(): 16 bit integer");
                    }

                    try {
                        gp.fid = new double[q.TD];
                    } catch (Exception e) {
                        MessageBox.Show(string.Format("get_varian_fid(): cannot allocate space for fid\n{0}", e.Message),
                  "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        util.log_error("get_varian_fid():  " + file_name + e.Message);
                        return -1;
                    }
                    short aa;

                    byte[] t_num = new byte[2];
                    for (int ii = 0; ii < q.TD; ii++) {
                        try {
                            t_num = br.ReadBytes(2);
                            // bytes_read grows by 2 per sample here, so a short block still counts
                            // only the reads attempted.
                            bytes_read += 2;

                            if (!SW_main.BIG_ENDIAN) {
                                rev_bytes_16(t_num, 0);
                            }
                            // 16-bit samples are reordered with rev_bytes_16 on little-endian
                            // hosts and sign-extended into gp.fid.
                            aa = BitConverter.ToInt16(t_num, 0);

                            gp.fid[ii] = aa;

                        } catch (Exception e) {
                            MessageBox.Show(string.Format("{0}\n FID size less than NP???", e.Message),
                                "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            util.log_error("get_varian_fid():  " + file_name + e.Message);
                            break;
                        }
                    }
                }

            }
            // Closing the reader before the stream is harmless; both are closed only on this
            // success path.
            br.Close();
            fs.Close();

            if (gp.log_on) {
                util.log_error(string.Format("get_varian_fid(): bytes read = {0}", bytes_read));
            }

            // The byte total lets the caller check how much data was read, for example 2048 points
            // of 16-bit data in one block give 4096.
            return bytes_read;
        }

    }

}
