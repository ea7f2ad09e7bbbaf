/*
 * Saves and restores a processed 1D spectrum as three files in the data folder: a text parameter
 * file of "key= value" lines, plus binary files of real and imaginary points. save_proc_1D writes
 * display settings from gp and processing settings from q, then writes SI values from each data
 * array. read_proc_1D parses the parameter lines back into gp, p and q. It then reconciles size,
 * sf and sw, in that order, and reads the point files into the arrays that size may have
 * reallocated. Both methods return a byte count on success and a negative code that identifies the
 * failing step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;

namespace SpinWorks
{
internal static partial class file_util

{

    /// <summary>
    /// Writes 1D_par, then 1D_real, then 1D_imag, with each name appended directly to
    /// q.data_folder, so the folder string needs its trailing separator. Returns the total bytes of
    /// point data from both binary files. Failure codes: -1 for data_type 4; -4 if the parameter
    /// file cannot be created; -3 if writing parameters or creating the real file fails; -2 if
    /// creating the imaginary file fails.
    /// </summary>
    public static Int32 save_proc_1D(global_par gp, data_par q)

    {

        // Type 4 is rejected before any file is created or truncated.
        if (q.data_type == 4) return (-1);


        BinaryWriter binWriter;
        StreamWriter sWriter;
        FileStream fStream;
        Int32 i;
        Int32 bytes_written = 0;
        // Always 1.0 here and written as scale_factor, so read_proc_1D multiplies every saved
        // value by 1 and loads the points unchanged.
        double pcal = 1.0;

        string rfile = q.data_folder + "1D_real";
        string ifile = q.data_folder + "1D_imag";
        string parfile = q.data_folder + "1D_par";

        try
        {
            // Creating the writer truncates any existing parameter file. If this fails, the binary
            // files are not touched.
            sWriter = new StreamWriter(parfile);
        }
        catch (Exception e)
        {
            util.show_and_log("save_proc_1D(): ", e.Message);
            return (-4);
        }


        DateTime save_time = DateTime.Now;

        try
        {
            // The two "##" header lines match none of the keys read_proc_1D looks for, so the
            // reader passes over them.
            sWriter.WriteLine("## SpinWorks 4.1 1D parameters for: {0}", q.data_folder);
            sWriter.WriteLine("## saved:  {0}", save_time.ToString());

            // Keeps the title on one line. Each '\n' is replaced first, then each '\r', so
            // "A\r\nB" becomes "A\r;B" and then "A;;B", and the reader turns ";;" back into
            // "\r\n". A lone '\n' becomes a single ';' and stays a ';' on reload.
            string pt = gp.plot_title.Replace('\n', ';');
            pt = pt.Replace('\r', ';');
            sWriter.WriteLine("title= {0}", pt);

            // The reader compares this point count with q.SI to decide whether to free and
            // reallocate the process arrays.
            sWriter.WriteLine("size= {0}", q.SI);
            sWriter.WriteLine(String.Format(SW_main.num_format, "sf= {0:F8}", q.SF));
            sWriter.WriteLine(String.Format(SW_main.num_format, "sf_trans= {0:F8}", q.SFO1));
            // Stored as q.SFO1 * q.SW. For example, q.SW 20 and q.SFO1 400 give "sw= 8000.000",
            // and the reader sets q.SW back to 8000 / 400 = 20.
            sWriter.WriteLine(String.Format(SW_main.num_format, "sw= {0:F3}", q.SFO1 * q.SW));
            // Values here are parsed back with '.' as the decimal separator, so the num_format
            // output has to use '.' for files to reload.
            sWriter.WriteLine(String.Format(SW_main.num_format, "scale_factor= {0:F4}", pcal));
            sWriter.WriteLine(String.Format(SW_main.num_format, "vscale= {0:G8}", gp.expt_scale));
            sWriter.WriteLine(String.Format(SW_main.num_format, "ymax= {0:F3}", gp.data_max));
            sWriter.WriteLine(String.Format(SW_main.num_format, "data_max= {0:F2}", gp.data_max));
            // When an sw line is present, read_proc_1D recomputes gp.freq1 and gp.freq2 from the
            // offset and width, replacing these saved values.
            sWriter.WriteLine(String.Format(SW_main.num_format, "freq1= {0:F4}", gp.freq1));
            sWriter.WriteLine(String.Format(SW_main.num_format, "freq2= {0:F4}", gp.freq2));
            // integ_scale is read back into gp.integ_scale.
            sWriter.WriteLine(String.Format(SW_main.num_format, "integ_scale= {0:F12}",
                                 gp.integ_scale));
            sWriter.WriteLine(String.Format(SW_main.num_format, "integ_cal= {0:F12}",
                                 gp.integ_cal));

            sWriter.WriteLine(String.Format(SW_main.num_format, "roi1_freq1= {0:F4}",
                                 gp.roi_1_f2_left));
            sWriter.WriteLine(String.Format(SW_main.num_format, "roi1_freq2= {0:F4}",
                                 gp.roi_1_f2_right));

            sWriter.WriteLine(String.Format(SW_main.num_format, "roi2_freq1= {0:F4}",
                                 gp.roi_2_f2_left));
            sWriter.WriteLine(String.Format(SW_main.num_format, "roi2_freq2= {0:F4}",
                                 gp.roi_2_f2_right));

            sWriter.WriteLine(String.Format(SW_main.num_format, "roi3_freq1= {0:F4}",
                                 gp.roi_3_f2_left));
            sWriter.WriteLine(String.Format(SW_main.num_format, "roi3_freq2= {0:F4}",
                                 gp.roi_3_f2_right));
            // Phases are taken from q here, but read_proc_1D stores them into p.PHC0 and p.PHC1.
            sWriter.WriteLine(String.Format(SW_main.num_format, "phase0= {0:F4}", q.PHC0));
            sWriter.WriteLine(String.Format(SW_main.num_format, "phase1= {0:F4}", q.PHC1));
            sWriter.WriteLine(String.Format(SW_main.num_format, "wdw= {0}", q.WDW));
            sWriter.WriteLine(String.Format(SW_main.num_format, "lb= {0:F4}", q.LB));
            sWriter.WriteLine(String.Format(SW_main.num_format, "gf= {0:F4}", q.GB));
            sWriter.WriteLine(String.Format(SW_main.num_format, "ssb= {0:F4}", q.ssb));
            sWriter.WriteLine(String.Format(SW_main.num_format, "x_size= {0:F1}", gp.plot_xsize));
            sWriter.WriteLine(String.Format(SW_main.num_format, "y_size= {0:F1}", gp.plot_ysize));
            // Booleans are written as "True" or "False", which Convert.ToBoolean accepts on
            // reload.
            sWriter.WriteLine("plot_axis= {0}", gp.plot_axis);
            sWriter.WriteLine("plot_frame= {0}", gp.plot_frame);
            sWriter.WriteLine("plot_integrals= {0}", gp.plot_integrals);
            sWriter.WriteLine("plot_parameters= {0}", gp.plot_parameters);
            sWriter.WriteLine("plot_peak_labels= {0}", gp.plot_peak_labels);
            sWriter.WriteLine("plot_simulated= {0}", gp.plot_simulated);
            sWriter.WriteLine("plot_spectrum= {0}", gp.plot_spectrum);
            sWriter.WriteLine("plot_grid= {0}", gp.plot_grid);

            sWriter.WriteLine(String.Format(SW_main.num_format, "axis_font_height= {0:F1}",
                                 gp.axis_font_height));
            sWriter.WriteLine(String.Format(SW_main.num_format, "peak_font_height= {0:F1}",
                                 gp.peak_font_height));
            sWriter.WriteLine(String.Format(SW_main.num_format, "integ_font_height= {0:F1}",
                                 gp.integ_font_height));
            sWriter.WriteLine(String.Format(SW_main.num_format, "title_font_height= {0:F1}",
                                 gp.title_font_height));
            sWriter.WriteLine(String.Format(SW_main.num_format, "par_font_height= {0:F1}",
                                 gp.par_font_height));
            sWriter.WriteLine(String.Format(SW_main.num_format, "spect_pen_thickness= {0:F2}",
                                 gp.spect_pen_thickness));
            // Tells the reader the point files hold eight-byte doubles and that the imaginary file
            // is to be read. Without this line, the reader treats the real file as Int32 values
            // and reads nothing from the imaginary file.
            sWriter.WriteLine("double_data= true");
        }
        catch (Exception e)
        {
            util.show_and_log("save_proc_1D() raised the following exception: ", e.Message);
            // The writer is closed before returning; the parameter lines written so far stay on
            // disk.
            sWriter.Close();
            return (-3);
        }

        sWriter.Close();

        try
        {
            // The parameter file is already closed and complete here. A failure from this step on
            // leaves new parameters next to older or absent point files.
            fStream = new FileStream(rfile, FileMode.Create);
            binWriter = new BinaryWriter(fStream);
        }
        catch (Exception e)
        {
            util.show_and_log("save_proc_1D(): ", e.Message);
            return (-3);
        }
               
        // A null array still leaves an empty 1D_real file and adds nothing to the count. Otherwise
        // exactly q.SI values are written, so the array must hold at least that many entries.
        if (gp.data_array != null)
        {
            for (i = 0; i < q.SI; i++)
            {
                binWriter.Write(gp.data_array[i]);
                // Eight bytes per value matches the double width announced by "double_data= true".
                bytes_written += 8;
            }
        }
        fStream.Close();
        binWriter.Close();

        try
        {
            fStream = new FileStream(ifile, FileMode.Create);
            binWriter = new BinaryWriter(fStream);
        }
        catch (Exception e)
        {
            util.show_and_log("save_proc_1D(): ", e.Message);
            // Returning -2 here, against -3 for the real file, tells the caller which binary file
            // failed.
            return (-2);
        }

        // As with the real data, a null array leaves an empty 1D_imag file.
        if (gp.i_data_array != null)
        {

            for (i = 0; i < q.SI; i++)
            {
                binWriter.Write(gp.i_data_array[i]);
                bytes_written += 8;
            }
        }


        fStream.Close();
        binWriter.Close();

        // The count covers both binary files; for example, SI 32768 with both arrays present gives
        // 2 * 32768 * 8 = 524288.
        if (gp.log_on) util.log_error(String.Format("save_proc_1D(): bytes written = {0}", bytes_written));

        return (bytes_written);

    } // end of save_proc_1D()

    //*********************************************************************


    public static Int32 read_proc_1D(global_par gp, data_par p, data_par q)

    {

        // Loads the files written by save_proc_1D. Parameter lines fill gp, p and q; then size, sf
        // and sw are reconciled; then the point files are read into gp.data_array and
        // gp.i_data_array, with each value scaled by scale_factor. Returns bytes read, or -1 for a
        // wrong data_type, -2 for a missing parameter file, -3 for a bad parameter line or an
        // unopenable real file, -4 for a short real file, and -5 or -6 for imaginary open or read
        // failures.
        string str;
        // Splitting on both characters, with empty entries removed, turns "sf= 400.13" into ["sf",
        // "400.13"]. Titles can contain spaces, so they are taken from the raw line instead.
        char[] splitter = { ' ', '=' };
        string[] fields;
        double pcal = 1;
        // Stays false when no double_data line exists, which selects Int32 reading of the real
        // file only.
        bool double_data = false;

        NumberFormatInfo myInfo;

        // must always specify "decimal" point as "." to Convert.ToDouble()

        myInfo = new NumberFormatInfo();
        myInfo.NumberDecimalSeparator = ".";

        // Without a size line this stays 0. SI then becomes 0 below, and neither read loop reads
        // any points.
        Int32 size = 0;
        Int32 bytes_read = 0;
        // The default 500 passes the per-line range check until an sf line is seen. A file with no
        // sf line sets q.SF to 500 whenever q.SF differs.
        double sf = 500.0;
        // Zero marks "no sw line", which skips the width and offset recomputation after the loop.
        double sw = 0.0;

        Int32 i;

        BinaryReader binReader;
        FileStream fStream;

        // Only types 0 and 1 are loaded; save_proc_1D itself rejects only type 4.
        if (q.data_type != 0 && q.data_type != 1)
            return (-1);


        string rfile = q.data_folder + "1D_real";
        string ifile = q.data_folder + "1D_imag";
        string parfile = q.data_folder + "1D_par";

        StreamReader sReader;

        try
        {
            sReader = new StreamReader(parfile);
        }
        catch (Exception e)
        {
            // During automatic loading a missing parameter file is not shown or logged, but -2 is
            // still returned.
            if (!gp.auto_load) util.show_and_log("read_proc_1D(): ", e.Message);
            return (-2);
        }

        pcal = 1.0;

        while ((str = sReader.ReadLine()) != null)
        {
            // Lines of three or fewer characters are skipped. A longer line made only of spaces or
            // '=' yields no fields, so fields[0] throws in the title block and the load returns
            // -3.
            if (str.Length > 3)
            {
                // Each key below is tested against every line in its own try block. Keys with no
                // branch, such as the "##" headers or "ymax", match nothing. A missing value
                // (fields[1]) or a failed conversion aborts the whole load with -3.
                fields = str.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                try
                {
                    if (String.Equals(fields[0], "title"))
                    {
                        // Removing seven characters strips exactly the "title= " prefix that
                        // save_proc_1D writes; the ";;" pairs then become line breaks again.
                        string buff = str.Remove(0, 7);
                        gp.plot_title = buff.Replace(";;", "\r\n");
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "size"))
                    {
                        size = Convert.ToInt32(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "sf"))
                    {
                        sf = Convert.ToDouble(fields[1],myInfo);
                    }

                    // This check sits outside the if, so it runs on every line. Since sf changes
                    // only on the sf line, a value above 1e4 or below 0.1 aborts with -3 on that
                    // line.
                    if (sf > 1e4 || sf < 1e-1) throw new Exception("sf out of range");
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "sf_trans"))
                    {
                        q.SFO1 = Convert.ToDouble(fields[1],myInfo);
                        // q.SFO1 is used after the loop to convert sw, so the order of the
                        // sf_trans and sw lines in the file does not matter.
                        p.SFO1 = q.SFO1;
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "sw"))
                    {
                        // The value is in Hz, as written. Conversion back to q.SW waits until
                        // after the loop. A value above 1e8 aborts with -3.
                        sw = Convert.ToDouble(fields[1],myInfo);
                        if (sw > 1e8 || sf < 1e-3) throw new Exception("sw out of range");
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "scale_factor"))
                    {
                        // Every point read from the binary files below is multiplied by this
                        // factor.
                        pcal = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }

                try
                {
                    if (String.Equals(fields[0], "vscale"))
                    {
                        gp.expt_scale = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "data_max"))
                    {
                        gp.data_max = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "integ_scale"))
                    {
                        gp.integ_scale = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "integ_cal"))
                    {
                        gp.integ_cal = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "freq1"))
                    {
                        gp.freq1 = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }

                try
                {
                    if (String.Equals(fields[0], "freq2"))
                    {
                        gp.freq2 = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi1_freq1"))
                    {
                        gp.roi_1_f2_left = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi1_freq2"))
                    {
                        gp.roi_1_f2_right = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi2_freq1"))
                    {
                        gp.roi_2_f2_left = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi2_freq2"))
                    {
                        gp.roi_2_f2_right = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi3_freq1"))
                    {
                        gp.roi_3_f2_left = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "roi3_freq2"))
                    {
                        gp.roi_3_f2_right = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "phase0"))
                    {
                        // The phases go to p, while the window and broadening values below go to
                        // q.
                        p.PHC0 = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "phase1"))
                    {
                        p.PHC1 = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "wdw"))
                    {
                        // Converted as an integer with the current culture, without myInfo.
                        q.WDW = Convert.ToInt32(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "lb"))
                    {
                        q.LB = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "gf"))
                    {
                        q.GB = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "ssb"))
                    {
                        q.ssb = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "x_size"))
                    {
                        gp.plot_xsize = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "y_size"))
                    {
                        gp.plot_ysize = Convert.ToDouble(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_axis"))
                    {
                        // Convert.ToBoolean accepts "True" or "false" in any letter case; any
                        // other text aborts with -3.
                        gp.plot_axis = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_frame"))
                    {
                        gp.plot_frame = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_integrals"))
                    {
                        gp.plot_integrals = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_parameters"))
                    {
                        gp.plot_parameters = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_peak_labels"))
                    {
                        gp.plot_peak_labels = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_simulated"))
                    {
                        gp.plot_simulated = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_spectrum"))
                    {
                        gp.plot_spectrum = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "plot_title_flag"))
                    {
                        // save_proc_1D writes no plot_title_flag line, so for its files
                        // gp.plot_title_flag keeps its current value.
                        gp.plot_title_flag = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }

                try
                {
                    if (String.Equals(fields[0], "plot_grid"))
                    {
                        gp.plot_grid = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "axis_font_height"))
                    {
                        // Font heights and pen thickness are read as single precision from the
                        // one-decimal values written by save_proc_1D.
                        gp.axis_font_height = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }
                try
                {
                    if (String.Equals(fields[0], "peak_font_height"))
                    {
                        gp.peak_font_height = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "integ_font_height"))
                    {
                        gp.integ_font_height = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "title_font_height"))
                    {
                        gp.title_font_height = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "par_font_height"))
                    {
                        gp.par_font_height = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }

                try
                {
                    if (String.Equals(fields[0], "spect_pen_thickness"))
                    {
                        gp.spect_pen_thickness = Convert.ToSingle(fields[1],myInfo);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }


                try
                {
                    if (String.Equals(fields[0], "double_data"))
                    {
                        // Only the presence of this flag decides the point width used in both
                        // binary reads.
                        double_data = Convert.ToBoolean(fields[1]);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("read_proc_1D(): " + str, e.Message);
                    return (-3);
                }

            }
        }

        sReader.Close();

        // A stored size different from q.SI updates SI on both p and q and reallocates the process
        // arrays. For example, q.SI 16384 with "size= 32768" frees the old arrays and allocates
        // new ones for 32768 points. With equal sizes the existing arrays are reused.
        if (size != q.SI)
        {

            p.SI = size;
            q.SI = p.SI;
            // Uses the q.SW value from before this load; the sw block overwrites hzperpt whenever
            // an sw line was read.
            q.hzperpt = q.SW * q.SFO1 / q.SI;
            util.free_proc(gp);
            util.alloc_proc(gp, p, q);    // allocate process arrays
        }

        if (sf != q.SF)
        {
            // need to reset offset etc
            q.SF = sf;
            p.SF = q.SF;
            // Offset in Hz is the frequency difference in MHz times 1e6 plus half the width. It is
            // computed again by the sw block when an sw line is present.
            q.offset = (q.SFO1 - p.SF) * 1e6 + q.SW * q.SFO1 / 2.0;
        }

        if (sw != 0.0)
        {
            // Trace with q.SFO1 400.132, p.SF 400.130 and sw 8000: q.SW = 20, the offset = 0.002e6
            // + 8000 / 2 = 6000, gp.freq1 = 6000 and gp.freq2 = -2000.
            q.SW = sw/q.SFO1;
            q.hzperpt = sw / q.SI;
            q.offset = (q.SFO1 - p.SF) * 1e6 + q.SW * q.SFO1 / 2.0;
            // freq1 and freq2 span the full width from the offset, replacing the values parsed
            // from the freq1 and freq2 lines.
            gp.freq1 =  q.offset;
            gp.freq2 =  q.offset - sw;
        }
            
            

        try
        {
            // FileShare.Read lets other readers open the file while it is being loaded.
            fStream = new FileStream(rfile, FileMode.Open, FileAccess.Read, FileShare.Read);
            binReader = new BinaryReader(fStream);
        }
        catch (Exception e)
        {
            util.show_and_log("read_proc_1D(): ", e.Message);
            return (-3);
        }
        try
        {
            // Exactly q.SI values are read. A shorter file raises an end-of-stream exception,
            // which returns -4 after some points may already have been overwritten.
            for (i = 0; i < q.SI; i++)
            {
                if (double_data)
                {
                    // With scale_factor 0.5, a stored Int32 of 1000 on the else path becomes
                    // 500.0; the doubles written by save_proc_1D are scaled by 1.
                    gp.data_array[i] = (double)(binReader.ReadDouble()) * pcal;
                    bytes_read += 8;
                }
                else
                {
                    gp.data_array[i] = (double)(binReader.ReadInt32()) * pcal;
                    bytes_read += 4;
                }
            }
        }
        catch (Exception e)
        {
            util.show_and_log("read_proc_1D(): ", e.Message);
            return (-4);
        }


        fStream.Close();
        binReader.Close();

        try
        {
            // The imaginary file has to exist even for Int32 data, because a failure to open it
            // returns -5 before the flag is checked.
            fStream = new FileStream(ifile, FileMode.Open, FileAccess.Read, FileShare.Read);
            binReader = new BinaryReader(fStream);
        }
        catch (Exception e)
        {
            util.show_and_log("read_proc_1D() exception: ", e.Message);
            return (-5);
        }

        try
        {
            for (i = 0; i < q.SI; i++)
            {
                // Without double_data this loop reads nothing, so gp.i_data_array keeps its
                // previous contents.
                if (double_data)
                {
                    gp.i_data_array[i] = (double)(binReader.ReadDouble()) * pcal;
                    bytes_read += 8;
                }
            }
        }
        catch (Exception e)
        {
            util.show_and_log("read_proc_1D() exception: ", e.Message);
            return (-6);
        }


        fStream.Close();
        binReader.Close();

        // Display mode is switched only when some point data was read, so a size of 0 leaves it as
        // it was.
        if (bytes_read > 0) gp.display_mode = 0;

        if (gp.log_on) util.log_error(String.Format("read_proc_1D(): bytes read = {0}", bytes_read));

        // For example, SI 32768 as doubles returns 2 * 32768 * 8 = 524288; as Int32 data it
        // returns 32768 * 4 = 131072.
        return (bytes_read);

    } // end of read_proc_1D()

}; // end of file_util class

}
