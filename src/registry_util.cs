/*
 * Saves and restores SpinWorks user settings in the current user's registry, under the subkey
 * built from "Software", "SpinWorks Software" and "SpinWorks_4" joined with SW_main.sep. Each
 * private getter opens that key read-only, reads one value with a built-in default, and closes it.
 * load_registry_values calls the getters in a fixed order and copies their results into a
 * global_par, a data_par and static fields of SW_main. get_colours and get_plot_parameters update
 * a global_par in place. The set_ methods open the key writable, create it first when it is
 * absent, and write the same value names back as integers or strings that the getters' casts can
 * read.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Every member works on the same HKEY_CURRENT_USER subkey. A value name read by a getter must
    /// match the name its setter writes exactly, because a mismatch is not reported: the getter
    /// just falls back to its default.
    /// </summary>
    static class registry_util
    {

        /// <summary>
        /// Returns the stored "Default Folder", or "C:" when the value or the whole key is absent.
        /// OpenSubKey returns null for a missing key, and the null check below handles that case.
        /// </summary>
        static string get_base_data_folder()
        {
            string text = null;

            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                // This call opens the key without the writable flag, so the handle can only be
                // used for reads.
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_base_folder: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {

                // GetValue already returns "C:" when the value is missing. The text null check
                // after this block covers the other case, where the key is missing and text was
                // never assigned.
                text = (string)SpinWorks_regkey.GetValue("Default Folder", "C:");
                SpinWorks_regkey.Close();
            }
            if (text != null)
            {
                return text;
            }
            return "C:";
        }



        /// <summary>
        /// get_module_folder
        /// </summary>
        static string get_module_folder()
        {
            // Returns the stored "Module Folder" path. Otherwise it returns a default built from
            // "C:", "Program Files (X86)" and "SpinWorks_4" joined with SW_main.sep. The same
            // default is passed to GetValue and returned at the end, so a missing value and a
            // missing key give the same result.
            string text = null;

            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_module_folder: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                text = (string)SpinWorks_regkey.GetValue(
                             "Module Folder",
                             "C:" + SW_main.sep + "Program Files (X86)" + SW_main.sep + "SpinWorks_4");

                SpinWorks_regkey.Close();
            }

            if (text != null)
            {
                return text;
            }
            return "C:" + SW_main.sep + "Program Files (X86)" + SW_main.sep + "SpinWorks_4";
        }






        /// <summary>
        /// get_scratch_folder
        /// </summary>
        static string get_scratch_folder()
        {
            // Returns the stored "Scratch Folder", or "C:" joined to "Temp" with SW_main.sep. As
            // in the other folder getters, the default is repeated so that a missing value and a
            // missing key agree.
            string text = null;

            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_scratch_folder: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                text = (string)SpinWorks_regkey.GetValue(
                                 "Scratch Folder",
                                 "C:" + SW_main.sep + "Temp");

                SpinWorks_regkey.Close();
            }
            if (text != null)
            {
                return text;
            }
            return "C:" + SW_main.sep + "Temp";
        }






        /// <summary>
        /// get_default_data_format
        /// </summary>
        static int get_default_data_format()
        {
            // text starts as "" rather than null so the Equals calls below still work when the key
            // is missing and GetValue is never reached.
            string text = "";

            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_default_data_folder: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                text = (string)SpinWorks_regkey.GetValue("Data Format", "Bruker");

                SpinWorks_regkey.Close();
            }

            // Maps the stored name to a format code. "VNMR" gives 1. "Bruker", the empty text from
            // a missing key, and any other string give 0. String.Equals compares ordinally, so
            // "vnmr" in lower case also gives 0.
            if (text.Equals("Bruker")) return 0;
            if (text.Equals("VNMR")) return 1;

            return 0;
        }






        /// <summary>
        /// get_autoload
        /// </summary>
        static bool get_autoload()
        {
            // Returns true when auto_load holds 1 or is absent, since the default is 1. A missing
            // key leaves the handle null, so GetValue throws inside the second try and the result
            // is false. A stored value that is not an integer fails the int cast and also gives
            // false.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_autoload: " + e.Message);
                return false;
            }

            try
            {
                // The handle is closed on this early-return path as well as after the try block.
                if ((int)SpinWorks_regkey.GetValue("auto_load", 1) == 1)
                {
                    SpinWorks_regkey.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                util.log_error("get_autoload: " + e.Message);
                return false;
            }
            // Reached when auto_load holds any integer other than 1, for example the 0 that
            // set_registry_values writes for a cleared flag.
            SpinWorks_regkey.Close();
            return false;
        }





        /// <summary>
        /// get_autosave
        /// </summary>
        static bool get_autosave()
        {
            // Works the same way as get_autoload, but for the auto_save value. Stored 1 or an
            // absent value gives true. Any other integer, a missing key or an unreadable value
            // gives false.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_autosave: " + e.Message);
                return false;
            }

            try                               // get auto_save
            {
                if ((int)SpinWorks_regkey.GetValue("auto_save", 1) == 1)
                {
                    SpinWorks_regkey.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                util.log_error("get_autosave: " + e.Message);
                return false;
            }
            SpinWorks_regkey.Close();
            return false;
        }




        /// <summary>
        /// get_paper_size
        /// </summary>
        static bool get_paper_size()
        {
            // Returns true only when a4_paper holds exactly 1. The default is 0, so an absent
            // value means false. load_registry_values uses this result to preset the plot size
            // before reading plot parameters.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_paper_size: " + e.Message);
                return false;
            }

            try
            {
                if ((int)SpinWorks_regkey.GetValue("a4_paper", 0) == 1)
                {
                    SpinWorks_regkey.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                util.log_error("get_papersize: " + e.Message);
                return false;
            }
            SpinWorks_regkey.Close();
            return false;
        }




        /// <summary>
        /// get_colours
        /// </summary>
        public static void get_colours(global_par gp)
        {
            // Each component passes through Convert.ToByte. It accepts the stored integer and
            // throws for anything outside 0–255.
            byte red, green, blue;

            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                // There is no return here. A failed open falls through to the null check, and gp's
                // colours stay unchanged.
                util.show_and_log("get_colours: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                try
                {                                // back_colour
                    // Each default is the colour's current component, so an absent value leaves
                    // that channel as it was. For example, with no back_* values stored,
                    // back_colour is rebuilt from its own R, G and B. The three-argument FromArgb
                    // always sets alpha to 255.
                    red = Convert.ToByte(SpinWorks_regkey.GetValue("back_red", gp.back_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("back_green", gp.back_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("back_blue", gp.back_colour.B));
                    gp.back_colour = Color.FromArgb(red, green, blue);

                    red = Convert.ToByte(SpinWorks_regkey.GetValue("spect_red", gp.spect_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("spect_green", gp.spect_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("spect_blue", gp.spect_colour.B));
                    gp.spect_colour = Color.FromArgb(red, green, blue);

                    red = Convert.ToByte(SpinWorks_regkey.GetValue("sim_red", gp.sim_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("sim_green", gp.sim_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("sim_blue", gp.sim_colour.B));
                    gp.sim_colour = Color.FromArgb(red, green, blue);

                    red = Convert.ToByte(SpinWorks_regkey.GetValue("axis_red", gp.axis_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("axis_green", gp.axis_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("axis_blue", gp.axis_colour.B));
                    gp.axis_colour = Color.FromArgb(red, green, blue);

                    red = Convert.ToByte(SpinWorks_regkey.GetValue("integ_red", gp.integ_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("integ_green", gp.integ_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("integ_blue", gp.integ_colour.B));
                    gp.integ_colour = Color.FromArgb(red, green, blue);

                    red = Convert.ToByte(SpinWorks_regkey.GetValue("cursor_red", gp.cursor_colour.R));
                    green = Convert.ToByte(SpinWorks_regkey.GetValue("cursor_green", gp.cursor_colour.G));
                    blue = Convert.ToByte(SpinWorks_regkey.GetValue("cursor_blue", gp.cursor_colour.B));
                    gp.cursor_colour = Color.FromArgb(red, green, blue);

                }
                catch (Exception e)
                {
                    // An out-of-range value such as 300 makes Convert.ToByte throw, which skips
                    // the rest of the sequence. Colours assigned before the failure keep their new
                    // values; later ones keep their old ones.
                    util.show_and_log("SpinWorks 4 Registry: get cursor colour: " + e.Message);
                    SpinWorks_regkey.Close();
                }
                SpinWorks_regkey.Close();
            }
        }


        /// <summary>
        /// get_plot_parameters
        /// </summary>
        public static void get_plot_parameters(global_par gp)
        {
            // Fills gp's plot size, five font heights, pen thickness, trace offset and twelve
            // on/off flags from the registry. Each one falls back to a fixed default rather than
            // to gp's current value.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                     SW_main.sep + "SpinWorks Software" + SW_main.sep +
                     "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_plot_parameters: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                try
                {
                    int val;

                    // Plot sizes are stored as plain integers. The defaults 250 and 150 replace
                    // any size gp held before this call, including the A4 preset.
                    gp.plot_xsize = (int)SpinWorks_regkey.GetValue("plot_x_size", 250);
                    gp.plot_ysize = (int)SpinWorks_regkey.GetValue("plot_y_size", 150);

                    // Font heights are stored in tenths: for example, 35 becomes 3.5f. The int
                    // cast happens before the division by 10.0f, so the fractional part is kept.
                    gp.axis_font_height = (int)SpinWorks_regkey.GetValue("plot_axis_font_height", 35) / 10.0f;
                    gp.integ_font_height = (int)SpinWorks_regkey.GetValue("plot_integral_font_height", 27) / 10.0f;
                    gp.par_font_height = (int)SpinWorks_regkey.GetValue("plot_parameter_font_height", 27) / 10.0f;
                    gp.peak_font_height = (int)SpinWorks_regkey.GetValue("plot_peak_font_height", 27) / 10.0f;
                    gp.title_font_height = (int)SpinWorks_regkey.GetValue("plot_title_font_height", 40) / 10.0f;

                    // Pen thickness is stored in hundredths, so the default 1 becomes 0.01f.
                    gp.spect_pen_thickness = (int)SpinWorks_regkey.GetValue("plot_spect_pen_thickness", 1) / 100.0f;
                    // Trace offset is stored in tenths and divided by the double 10.0, so the
                    // default 50 becomes 5.0.
                    gp.trace_offset = (int)SpinWorks_regkey.GetValue("plot_traces_offset", 50) / 10.0;

                    // Only exactly 1 turns a flag on; 0, 2 or any other integer turns it off. The
                    // defaults leave grid, colour contour and parameters-right off and every other
                    // flag on.
                    val = (int)SpinWorks_regkey.GetValue("plot_axis", 1);
                    if (val == 1) gp.plot_axis = true;
                    else gp.plot_axis = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_frame", 1);
                    if (val == 1) gp.plot_frame = true;
                    else gp.plot_frame = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_grid", 0);
                    if (val == 1) gp.plot_grid = true;
                    else gp.plot_grid = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_integral_values", 1);
                    if (val == 1) gp.plot_integral_values = true;
                    else gp.plot_integral_values = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_integrals", 1);
                    if (val == 1) gp.plot_integrals = true;
                    else gp.plot_integrals = false;


                    val = (int)SpinWorks_regkey.GetValue("plot_parameters", 1);
                    if (val == 1) gp.plot_parameters = true;
                    else gp.plot_parameters = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_peak_labels", 1);
                    if (val == 1) gp.plot_peak_labels = true;
                    else gp.plot_peak_labels = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_simulated", 1);
                    if (val == 1) gp.plot_simulated = true;
                    else gp.plot_simulated = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_spectrum", 1);
                    if (val == 1) gp.plot_spectrum = true;
                    else gp.plot_spectrum = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_title_flag", 1);
                    if (val == 1) gp.plot_title_flag = true;
                    else gp.plot_title_flag = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_colour_contour", 0);
                    if (val == 1) gp.colour_contour = true;
                    else gp.colour_contour = false;

                    val = (int)SpinWorks_regkey.GetValue("plot_parameters_right", 0);
                    if (val == 1) gp.parameters_right = true;
                    else gp.parameters_right = false;
                }
                catch (Exception e)
                {
                    // An exception, such as a value of another kind failing its int cast, leaves
                    // fields before the failing line updated and later fields untouched. The key
                    // is still closed afterwards.
                    util.show_and_log("get_plot_parameters() (from registry)", e.Message);
                }
                SpinWorks_regkey.Close();
            }

        }


        /// <summary>
        /// get_font_height
        /// </summary>
        static int get_font_height()
        {
            // Returns the stored font_height, or 12 when the value is absent. It also returns 12
            // when the key is missing, because GetValue on the null handle throws into the catch.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_font_height " + e.Message);
                return 12;
            }

            int font_height;
            try
            {
                font_height = (int)SpinWorks_regkey.GetValue("font_height", 12);
            }
            catch (Exception e)
            {
                util.log_error("get_font_height: " + e.Message);
                return 12;
            }
            SpinWorks_regkey.Close();
            return font_height;
        }






        /// <summary>
        /// get_window_width
        /// </summary>
        static int get_window_width()
        {
            // Returns the stored window_width, or 0 when absent or unreadable. The value is
            // returned without any range check, so a stored negative number passes through as is.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_window_width " + e.Message);
                return 0;
            }

            int window_width;
            try
            {
                window_width = (int)SpinWorks_regkey.GetValue("window_width", 0);
            }
            catch (Exception e)
            {
                util.log_error("get_window_width: " + e.Message);
                return 0;
            }
            SpinWorks_regkey.Close();
            return window_width;
        }





        /// <summary>
        /// get_window_height
        /// </summary>
        static int get_window_height()
        {
            // Returns the stored window_height with the same defaults and error handling as
            // get_window_width.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_window_height " + e.Message);
                return 0;
            }

            int window_height;
            try
            {
                window_height = (int)SpinWorks_regkey.GetValue("window_height", 0);
            }
            catch (Exception e)
            {
                util.log_error("get_font_height: " + e.Message);
                return 0;
            }
            SpinWorks_regkey.Close();
            return window_height;
        }





        /// <summary>
        /// get_use_exdialog
        /// </summary>
        static bool get_use_exdialog()
        {
            // The sense is inverted compared with the other flags. Only a stored 0 returns false.
            // An absent value, a missing key, or an unreadable value all return true.
            RegistryKey SpinWorks_regkey = Registry.CurrentUser;

            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                      SW_main.sep + "SpinWorks Software" + SW_main.sep +
                      "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_use_exdialog: " + e.Message);
                return true;
            }

            try                               // get use_exdialog
            {
                if ((int)SpinWorks_regkey.GetValue("use_exdialog", 1) == 0)
                {
                    SpinWorks_regkey.Close();
                    return false;
                }
            }
            catch (Exception e)
            {
                util.log_error("get_use_exdialog: " + e.Message);
                return true;
            }
            SpinWorks_regkey.Close();
            return true;
        }



        /// <summary>
        /// load registry values
        /// </summary>
        public static void load_registry_values(global_par gp, data_par q)
        {
            // Each getter opens and closes its own handle, so the key is opened once per setting.
            // Folders, format and flags are read first so they are ready before the plot settings
            // are loaded.
            gp.base_folder = get_base_data_folder();
            q.data_type = get_default_data_format();
            gp.module_folder = get_module_folder();
            gp.scratch_folder = get_scratch_folder();
            gp.auto_load = get_autoload();
            gp.auto_save = get_autosave();
            gp.a4_paper = get_paper_size();

            // The A4 preset of 280 by 150 survives only when the key cannot be opened. Whenever it
            // opens, get_plot_parameters overwrites both sizes with the stored values or with 250
            // and 150. For example, with a4_paper 1 and no plot_x_size stored, plot_xsize goes
            // from 280 to 250.
            if (gp.a4_paper)
            {
                gp.plot_xsize = 280;
                gp.plot_ysize = 150;
            }

            get_plot_parameters(gp);
            // Colours are read after plot parameters. Their fallbacks are whatever colours gp
            // already holds when this runs.
            get_colours(gp);
            // These four settings go into static fields of SW_main, not into gp.
            // set_registry_values reads them back from the same fields.
            SW_main.font_height = get_font_height();
            SW_main.use_exdialog = get_use_exdialog();
            SW_main.window_width = get_window_width();
            SW_main.window_height = get_window_height();


            // Writes a summary of the loaded settings through util.log_error. Data type appears as
            // its numeric code, 0 or 1.
            util.log_error("loading registry values ->");
            util.log_error("  default data folder: " + gp.base_folder);
            util.log_error(string.Format("  data type: {0}", q.data_type));
            util.log_error("  module folder: " + gp.module_folder);
            util.log_error("  scratch folder: " + gp.scratch_folder);
            util.log_error(string.Format("  autoload: {0}", gp.auto_load));
            util.log_error(string.Format("  autosave: {0}", gp.auto_save));
            util.log_error(string.Format("  A4 paper: {0}", gp.a4_paper));
            util.log_error(string.Format("  font height: {0}", SW_main.font_height));
            util.log_error(string.Format("  alternate print dialog: {0}", SW_main.use_exdialog));
            util.log_error(string.Format("  window height: {0}", SW_main.window_height));
            util.log_error(string.Format("  window_width: {0}", SW_main.window_width));
        }


        /// <summary>
        /// set_registry_values
        /// </summary>
        public static void set_registry_values(global_par gp, data_par q,
                                               bool update_base_folder)
        {
            // Writes the folder, flag, font-height, dialog and window-size settings. Plot
            // parameters and colours have their own setters and are not written here.
            RegistryKey SpinWorks_regkey = null;

            try
            {

                SpinWorks_regkey = Registry.CurrentUser.OpenSubKey("Software" +
                SW_main.sep + "SpinWorks Software" + SW_main.sep +
                "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.show_and_log("set_registry_values: " + e.Message);
            }


            // The keys returned by CreateSubKey are not kept. The key is therefore opened again,
            // writable, in the next try block.
            if (SpinWorks_regkey == null)
            {
                Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                  "SpinWorks Software");
                Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                  "SpinWorks Software" + SW_main.sep +
                                                  "SpinWorks_4");
            }


            try
            {

                SpinWorks_regkey = Registry.CurrentUser.OpenSubKey("Software" +
                SW_main.sep + "SpinWorks Software" + SW_main.sep +
                "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.show_and_log("set_registry_values: " + e.Message);
            }

            if (SpinWorks_regkey != null)
            {
                try
                {
                    // When requested, Default Folder is taken from SW_main.base_folder, while
                    // load_registry_values stores the folder it reads into gp.base_folder. Passing
                    // false leaves the stored folder unchanged.
                    if (update_base_folder)
                    {
                        SpinWorks_regkey.SetValue("Default Folder", SW_main.base_folder);
                    }
                    // Folder strings are written with SetValue, which stores a string as a string
                    // value; the folder getters cast it back to string.
                    SpinWorks_regkey.SetValue("Module Folder", gp.module_folder);
                    SpinWorks_regkey.SetValue("Scratch Folder", gp.scratch_folder);

                    // Flags are written as the Int32 values 1 or 0, which SetValue stores as
                    // DWORDs. This matches the getters' int casts and their comparisons with 1 or
                    // 0.
                    if (gp.auto_save)
                    {
                        SpinWorks_regkey.SetValue("auto_save", 1);
                    }
                    else
                    {
                        SpinWorks_regkey.SetValue("auto_save", 0);
                    }

                    if (gp.auto_load)
                    {
                        SpinWorks_regkey.SetValue("auto_load", 1);
                    }
                    else
                    {
                        SpinWorks_regkey.SetValue("auto_load", 0);
                    }

                    if (gp.a4_paper)
                    {
                        SpinWorks_regkey.SetValue("a4_paper", 1);
                    }
                    else
                    {
                        SpinWorks_regkey.SetValue("a4_paper", 0);
                    }
                    // font_height is written unchanged from SW_main, where load_registry_values
                    // put the value it read.
                    SpinWorks_regkey.SetValue("font_height", SW_main.font_height);


                    if (SW_main.use_exdialog)
                    {
                        SpinWorks_regkey.SetValue("use_exdialog", 1);
                    }
                    else
                    {
                        SpinWorks_regkey.SetValue("use_exdialog", 0);
                    }

                    // Window sizes are written as the integers SW_main holds, with no check, and
                    // get_window_width and get_window_height return them unchanged.
                    SpinWorks_regkey.SetValue("window_width", SW_main.window_width);
                    SpinWorks_regkey.SetValue("window_height", SW_main.window_height);

                }
                catch (Exception e)
                {
                    util.show_and_log("Exception setting registry values", e.Message);
                }

                SpinWorks_regkey.Close();
            }
        }



        /// <summary>
        /// set up colours
        /// </summary>
        public static void set_colours(global_par gp, data_par q)
        {
            // Writes the R, G and B of six colours as eighteen separate integer values, using the
            // names get_colours reads.
            RegistryKey SpinWorks_regkey = null;

            int red, green, blue;


            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.log_error("set_colours(): OpenSubKey: " + e.Message);
            }

            // Creates the parent key and then the SpinWorks_4 key only when the first writable
            // open did not return a handle.
            if (SpinWorks_regkey == null)
            {
                try
                {
                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software");

                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software" + SW_main.sep +
                                                      "SpinWorks_4");
                }
                catch (Exception e)
                {
                    util.show_and_log("set_colours(): excption creating key: " + e.Message);
                }
            }

            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.show_and_log("set_colours(): OpenSubKey(2): " + e.Message);
            }


            try
            {
                // Copying each byte component into an int makes SetValue infer a DWORD, which is
                // the kind get_colours reads back with Convert.ToByte.
                red = gp.back_colour.R;
                SpinWorks_regkey.SetValue("back_red", red);
                green = gp.back_colour.G;
                SpinWorks_regkey.SetValue("back_green", green);
                blue = gp.back_colour.B;
                SpinWorks_regkey.SetValue("back_blue", blue);

                red = gp.spect_colour.R;
                SpinWorks_regkey.SetValue("spect_red", red);
                green = gp.spect_colour.G;
                SpinWorks_regkey.SetValue("spect_green", green);
                blue = gp.spect_colour.B;
                SpinWorks_regkey.SetValue("spect_blue", blue);

                red = gp.sim_colour.R;
                SpinWorks_regkey.SetValue("sim_red", red);
                green = gp.sim_colour.G;
                SpinWorks_regkey.SetValue("sim_green", green);
                blue = gp.sim_colour.B;
                SpinWorks_regkey.SetValue("sim_blue", blue);

                red = gp.axis_colour.R;
                SpinWorks_regkey.SetValue("axis_red", red);
                green = gp.axis_colour.G;
                SpinWorks_regkey.SetValue("axis_green", green);
                blue = gp.axis_colour.B;
                SpinWorks_regkey.SetValue("axis_blue", blue);

                red = gp.integ_colour.R;
                SpinWorks_regkey.SetValue("integ_red", red);
                green = gp.integ_colour.G;
                SpinWorks_regkey.SetValue("integ_green", green);
                blue = gp.integ_colour.B;
                SpinWorks_regkey.SetValue("integ_blue", blue);

                red = gp.cursor_colour.R;
                SpinWorks_regkey.SetValue("cursor_red", red);
                green = gp.cursor_colour.G;
                SpinWorks_regkey.SetValue("cursor_green", green);
                blue = gp.cursor_colour.B;
                SpinWorks_regkey.SetValue("cursor_blue", blue);
            }
            catch (Exception e)
            {
                util.show_and_log("set_colours(): SetValue error: " + e.Message);
            }
            SpinWorks_regkey.Close();
        }






        /// <summary>
        /// set plot parameters in Windows registry
        /// </summary>
        public static void set_plot_pars(global_par gp)
        {
            // Writes the plot size, font heights, pen thickness, trace offset and twelve plot
            // flags, using the same names and scales that get_plot_parameters reads.
            RegistryKey SpinWorks_regkey = null;

            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.log_error("set_colours(): OpenSubKey: " + e.Message);
            }

            if (SpinWorks_regkey == null)
            {
                try
                {
                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software");

                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software" + SW_main.sep +
                                                      "SpinWorks_4");
                }
                catch (Exception e)
                {
                    util.show_and_log("set_colours(): excption creating key: " + e.Message);
                }
            }

            // The key is opened writable a second time because any key made by CreateSubKey above
            // was not kept.
            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);
            }
            catch (Exception e)
            {
                util.show_and_log("set_colours(): OpenSubKey(2): " + e.Message);
            }


            try
            {
                SpinWorks_regkey.SetValue("plot_x_size", (int)gp.plot_xsize);
                SpinWorks_regkey.SetValue("plot_y_size", (int)gp.plot_ysize);

                // Font heights are multiplied by 10 and truncated by the int cast. For example,
                // 3.5 becomes 35 and reads back as 3.5 exactly, but 2.75 becomes 27.5, truncates
                // to 27, and reads back as 2.7.
                SpinWorks_regkey.SetValue("plot_axis_font_height", (int)(gp.axis_font_height * 10.0f));
                SpinWorks_regkey.SetValue("plot_integral_font_height", (int)(gp.integ_font_height * 10.0f));
                SpinWorks_regkey.SetValue("plot_parameter_font_height", (int)(gp.par_font_height * 10.0f));
                SpinWorks_regkey.SetValue("plot_peak_font_height", (int)(gp.peak_font_height * 10.0f));
                SpinWorks_regkey.SetValue("plot_title_font_height", (int)(gp.title_font_height * 10.0f));
                
                // Pen thickness is scaled by 100 to match the hundredths that get_plot_parameters
                // divides out. The cast truncates any fraction left after scaling.
                SpinWorks_regkey.SetValue("plot_spect_pen_thickness", (int)(gp.spect_pen_thickness*100.0f));
                // Trace offset is scaled by 10 to match the tenths that get_plot_parameters
                // divides out.
                SpinWorks_regkey.SetValue("plot_traces_offset", (int)(gp.trace_offset * 10.0));

                // Each flag is written as 1 or 0, and get_plot_parameters tests each for exactly
                // 1.
                if (gp.plot_axis) SpinWorks_regkey.SetValue("plot_axis", 1);
                else SpinWorks_regkey.SetValue("plot_axis", 0);

                if (gp.plot_frame) SpinWorks_regkey.SetValue("plot_frame", 1);
                else SpinWorks_regkey.SetValue("plot_frame", 0);

                if (gp.plot_grid) SpinWorks_regkey.SetValue("plot_grid", 1);
                else SpinWorks_regkey.SetValue("plot_grid", 0);

                if (gp.plot_integral_values) SpinWorks_regkey.SetValue("plot_integral_values", 1);
                else SpinWorks_regkey.SetValue("plot_integral_values", 0);

                if (gp.plot_integrals) SpinWorks_regkey.SetValue("plot_integrals", 1);
                else SpinWorks_regkey.SetValue("plot_integrals", 0);

                if (gp.plot_parameters) SpinWorks_regkey.SetValue("plot_parameters", 1);
                else SpinWorks_regkey.SetValue("plot_parameters", 0);

                if (gp.plot_peak_labels) SpinWorks_regkey.SetValue("plot_peak_labels", 1);
                else SpinWorks_regkey.SetValue("plot_peak_labels", 0);

                if (gp.plot_simulated) SpinWorks_regkey.SetValue("plot_simulated", 1);
                else SpinWorks_regkey.SetValue("plot_simulated", 0);

                if (gp.plot_spectrum) SpinWorks_regkey.SetValue("plot_spectrum", 1);
                else SpinWorks_regkey.SetValue("plot_spectrum", 0);

                if (gp.plot_title_flag) SpinWorks_regkey.SetValue("plot_title_flag", 1);
                else SpinWorks_regkey.SetValue("plot_title_flag", 0);

                if (gp.colour_contour) SpinWorks_regkey.SetValue("plot_colour_contour", 1);
                else SpinWorks_regkey.SetValue("plot_colour_contour", 0);

                if (gp.parameters_right) SpinWorks_regkey.SetValue("plot_parameters_right", 1);
                else SpinWorks_regkey.SetValue("plot_parameters_right", 0);
            }
            catch (Exception e)
            {
                util.show_and_log("Exception setting plot parameters in registry", e.Message);
            }

            SpinWorks_regkey.Close();
        }




        /// <summary>
        /// read MRU files from registry
        /// </summary>
        public static int get_mru_reg(recent_files file_obj)
        {
            // Loads up to eight recent-file entries into file_obj and returns how many were read,
            // or -1 when file_obj is null or reading fails.
            if (file_obj == null)
            {
                return -1;
            }

            string[] strval = new string[3];

            RegistryKey SpinWorks_regkey = null;
            try
            {
                // Starts from the current-user root and opens the SpinWorks subkey below.
                SpinWorks_regkey = Registry.CurrentUser;
            }
            catch (Exception e)
            {
                util.log_error(e.Message + " get_mru_reg() getting regkey");
                return -1;
            }

            int i = 0;
            if (SpinWorks_regkey == null)
            {
                return -1;
            }
            try
            {
                SpinWorks_regkey = SpinWorks_regkey.OpenSubKey("Software" +
                       SW_main.sep + "SpinWorks Software" + SW_main.sep +
                       "SpinWorks_4");
            }
            catch (Exception e)
            {
                util.show_and_log("get_mru_reg: OpenSubKey: " + e.Message);
                return -1;
            }

           
            try
            {
                // Reads mru0 through mru7 in order. file_obj's three arrays must have room for as
                // many entries as are stored.
                for (i = 0; i < 8; i++)
                {
                    // An absent value returns the one-element default { "" }, whose empty path
                    // ends the loop at the next check.
                    strval = (string[])SpinWorks_regkey.GetValue(
                            "mru" + i, new string[] { "" });


                    // Stops at the first entry whose path is shorter than two characters. For
                    // example, with mru0 and mru1 stored and mru2 absent, the loop breaks at i = 2
                    // and the method returns 2. If all eight are read, it returns 8.
                    if ((strval[0].Length < 2)) break;

                    // Each stored value must hold at least three strings, in the order path,
                    // sequence name, short text. A shorter array throws here, and the method
                    // returns -1 after copying any earlier entries.
                    file_obj.file_path[i] = strval[0];
                    file_obj.seq_name[i] = strval[1];
                    file_obj.short_text[i] = strval[2];
                }
            }
            catch (Exception e)
            {
                // A missing key leaves the handle null, so GetValue throws and -1 is returned. A
                // value of another kind fails the string[] cast and also returns -1.
                util.log_error(e.Message + " get_mru_reg() extracting strings" +
                               string.Format("  i = {0}", i));
                return -1;
            }
            return i;
        }





        /// <summary>
        /// write_mru_reg
        /// </summary>
        public static void write_mru_reg(recent_files file_obj)
        {
            // Writes file_obj's entries as mru0 upward, each a three-string multi-string value in
            // the layout get_mru_reg reads.
            RegistryKey SpinWorks_regkey = null;
            string[] strval = new string[3];

            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);

            }
            catch (Exception e)
            {
                util.show_and_log("write_mru_reg: OpenSubKey: " + e.Message);
            }

            // Creates both key levels when the writable open returned nothing, then opens the key
            // again below.
            if (SpinWorks_regkey == null)         // no key -- try creating one
            {
                try
                {
                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software");

                    Registry.CurrentUser.CreateSubKey("Software" + SW_main.sep +
                                                      "SpinWorks Software" + SW_main.sep +
                                                      "SpinWorks_4");
                }
                catch (Exception e)
                {
                    util.show_and_log("write_mru_reg(): Exception creating registry key: " + e.Message);
                }
            }

            try
            {

                SpinWorks_regkey =
                    Registry.CurrentUser.OpenSubKey("Software" +
                        SW_main.sep + "SpinWorks Software" + SW_main.sep +
                        "SpinWorks_4", true);

            }
            catch (Exception e)
            {
                util.show_and_log("write_mru_reg: OpenSubKey(2): " + e.Message);
            }


            // If the key still cannot be opened after the create attempt, the error is logged and
            // nothing is written.
            if (SpinWorks_regkey == null)
            {
                util.log_error("write_mru_reg(): null SpinWorks_regkey after final attempt");
                return;
            }
            
            // Writes indices 0 through n_files - 1. mru values at higher indices that are already
            // stored are not removed.
            for (int i = 0; i < file_obj.n_files; i++)
            {
                try
                {
                    strval[0] = file_obj.file_path[i];
                    strval[1] = file_obj.seq_name[i];
                    strval[2] = file_obj.short_text[i];


                    // Each entry is logged only when SW_main.gp.log_on is set.
                    if (SW_main.gp.log_on)
                        util.log_error(string.Format("   i = {0}   {1}   {2}   {3}", i, strval[0], strval[1], strval[2]));

                    // An entry with any null field is skipped, so the stored mruN for that index
                    // keeps whatever it held before.
                    if (strval[0] != null && strval[1] != null && strval[2] != null)
                    {
                        // Written as MultiString so that get_mru_reg's string[] cast succeeds. The
                        // path, name, text order here matches the order it reads back.
                        SpinWorks_regkey.SetValue("mru" + i, strval,
                                                  RegistryValueKind.MultiString);
                    }

                }
                catch (Exception e)
                {
                    // The try block wraps each entry separately, so one failing SetValue is
                    // reported and the remaining entries are still written.
                    util.show_and_log("write_mru_reg: SetValue: " + e.Message);
                }
            }
        }



    }
}
