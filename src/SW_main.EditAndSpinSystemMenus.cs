/*
 * Each menu handler here copies the current settings from the shared graphics parameters gp or the
 * spin system sp into a modal dialog, shows it, and on OK writes the edited values back. Numeric
 * text fields are parsed with num_format, and each field has its own try block, so a bad entry
 * shows a message and keeps its old value while the other fields are still applied. The coupling
 * editors flatten matrix cells into numbered dialog slots and keep parallel row and column arrays,
 * so each slot's text can be written back to the cell it came from. After a spin-system edit, the
 * system is written to a spin_system file. Display edits end by invalidating DrawingPanel so it
 * repaints.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace SpinWorks {
    public partial class SW_main : Form {
        #region MenuEdit event handlers

        /// <summary>
        /// Edits the print and plot layout settings held in gp. Sizes and the trace offset are
        /// shown as a tenth of their stored value and multiplied by ten when read back.
        /// </summary>
        private void MenuEditPlotOptions_Click(object sender, EventArgs e) {
            PlotParDialog par_dlg = new PlotParDialog();
            // When font_height is 14 or 16, the dialog gets a larger 11-point bold font; every
            // dialog-opening handler below repeats this check.
            if (font_height == 14 || font_height == 16) par_dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            par_dlg.axis = gp.plot_axis;
            par_dlg.frame = gp.plot_frame;
            par_dlg.grid = gp.plot_grid;
            par_dlg.integrals = gp.plot_integrals;
            par_dlg.integral_values = gp.plot_integral_values;
            par_dlg.parameters = gp.plot_parameters;
            par_dlg.peaks = gp.plot_peak_labels;
            par_dlg.simulated = gp.plot_simulated;
            par_dlg.spectrum = gp.plot_spectrum;
            par_dlg.title = gp.plot_title_flag;
            par_dlg.par_on_right = gp.parameters_right;
            par_dlg.colour_contour = gp.colour_contour;
            par_dlg.plot_width = String.Format( num_format, "{0:F2}", gp.plot_xsize/10.0 );
            par_dlg.plot_height = String.Format( num_format, "{0:F2}", gp.plot_ysize/10.0 );
            par_dlg.axis_font_height = String.Format(num_format, "{0:F1}", gp.axis_font_height);
            par_dlg.integ_font_height = String.Format(num_format, "{0:F1}", gp.integ_font_height);
            par_dlg.par_font_height = String.Format(num_format, "{0:F1}", gp.par_font_height);
            par_dlg.peak_font_height = String.Format(num_format, "{0:F1}", gp.peak_font_height);
            par_dlg.title_font_height = String.Format(num_format, "{0:F1}", gp.title_font_height);
            par_dlg.spect_pen_thickness = String.Format(num_format, "{0:F3}", gp.spect_pen_thickness);
            par_dlg.trace_offset = String.Format(num_format, "{0:F2}", gp.trace_offset / 10.0); // trace offsets from SW_Display.gp in units of 0.1 cm
            par_dlg.spect_colour = gp.print_spect_colour;
            par_dlg.sim_colour = gp.print_sim_colour;
            par_dlg.axis_colour = gp.print_axis_colour;
            par_dlg.integ_colour = gp.print_integ_colour;

            // Cancel returns before anything is copied back, so gp is left exactly as it was.
            if (par_dlg.ShowDialog() == DialogResult.Cancel) {
                return;
            }

            gp.plot_axis = par_dlg.axis;
            gp.plot_frame = par_dlg.frame;
            gp.plot_grid = par_dlg.grid;
            gp.plot_integrals = par_dlg.integrals;
            gp.plot_integral_values = par_dlg.integral_values;
            gp.plot_parameters = par_dlg.parameters;
            gp.plot_peak_labels = par_dlg.peaks;
            gp.plot_simulated = par_dlg.simulated;
            gp.plot_spectrum = par_dlg.spectrum;
            gp.plot_title_flag = par_dlg.title;
            gp.parameters_right = par_dlg.par_on_right;
            gp.colour_contour = par_dlg.colour_contour;

            // If a field fails to parse, the exception is caught and reported, and gp keeps its
            // previous value for that field only; the fields after it are still processed.
            try {
                gp.plot_xsize = Convert.ToDouble(par_dlg.plot_width, num_format) * 10.0;
            } catch (Exception ex2) {
                MessageBox.Show("illegal plot width entry \n" + ex2.Message);
            }

            try {
                gp.plot_ysize = (double)(Convert.ToDouble(par_dlg.plot_height, num_format) * 10.0);
            } catch (Exception ex2) {
                MessageBox.Show("illegal plot height entry \n" + ex2.Message);
            }

            try {
                gp.axis_font_height = (float)Convert.ToSingle(par_dlg.axis_font_height, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal axis font height entry \n" + ex2.Message);
            }

            try {
                gp.integ_font_height = (float)Convert.ToSingle(par_dlg.integ_font_height, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal integral font height entry \n" + ex2.Message);
            }

            try {
                gp.par_font_height = (float)Convert.ToSingle(par_dlg.par_font_height, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal parameter font height entry \n" + ex2.Message);
            }

            try {
                gp.peak_font_height = (float)Convert.ToSingle(par_dlg.peak_font_height, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal peak font height entry \n" + ex2.Message);
            }

            try {
                gp.title_font_height = (float)Convert.ToSingle(par_dlg.title_font_height, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal title font height entry \n" + ex2.Message);
            }

            try {

                gp.spect_pen_thickness = (float)Convert.ToSingle(par_dlg.spect_pen_thickness, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("illegal pen thickness entry \n" + ex2.Message);
            }

            try {
                // Parsed as a single-precision value, then scaled by ten into the double field, so
                // an entry of "0.50" stores 5.0.
                gp.trace_offset = (double)(Convert.ToSingle(par_dlg.trace_offset, num_format) * 10.0);
            } catch (Exception ex2) {
                MessageBox.Show("illegal trace offset entry \n" + ex2.Message);
            }



            gp.print_spect_colour = par_dlg.spect_colour;
            gp.print_sim_colour = par_dlg.sim_colour;
            gp.print_axis_colour = par_dlg.axis_colour;
            gp.print_integ_colour = par_dlg.integ_colour;
            // Settings are saved as defaults through registry_util only when the SetAsDefault box
            // is ticked; otherwise the changes last only while gp lives.
            if (par_dlg.SetAsDefault.Checked) registry_util.set_plot_pars(gp);


            par_dlg.Dispose();

            // Recomputes the sizes of each of the gp.n_boxes inset boxes from the updated gp. It
            // has to run after plot_xsize and plot_ysize are written back, because those sizes may
            // have just changed.
            for (int ii = 0; ii < gp.n_boxes; ii++) gp.print_inset_box[ii].calc_sizes( gp );

            return;
        }


        /// <summary>
        /// Edits the on-screen colours. Unlike the plot options, an accepted change is saved
        /// through registry_util.set_colours right away, with no default checkbox.
        /// </summary>
        private void MenuEditDisplayColours_Click(object sender, EventArgs e) {

            DisplayColourDlg colour_dlg = new DisplayColourDlg();
            if (font_height == 14 || font_height == 16) colour_dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            colour_dlg.back_colour = gp.back_colour;
            colour_dlg.spect_colour = gp.spect_colour;
            colour_dlg.sim_colour = gp.sim_colour;
            colour_dlg.axis_colour = gp.axis_colour;
            colour_dlg.integ_colour = gp.integ_colour;
            colour_dlg.cursor_colour = gp.cursor_colour;

            if (colour_dlg.ShowDialog() == DialogResult.Cancel) {
                return;
            }

            gp.back_colour = colour_dlg.back_colour;
            gp.spect_colour = colour_dlg.spect_colour;
            gp.sim_colour = colour_dlg.sim_colour;
            gp.axis_colour = colour_dlg.axis_colour;
            gp.integ_colour = colour_dlg.integ_colour;
            gp.cursor_colour = colour_dlg.cursor_colour;
            registry_util.set_colours(gp, q);

            colour_dlg.Dispose();
            // Invalidate makes DrawingPanel repaint so the new colours show at once.
            DrawingPanel.Invalidate();

        } // end MenuEditDisplayColours_Click (send, EventArgs e)





        /// <summary>
        /// Puts back a fixed built-in palette, saves it as the stored colours and repaints, so the
        /// stored preferences are overwritten too.
        /// </summary>
        private void MenuEditRestoreColours_Click(object sender, EventArgs e) {
            gp.back_colour = Color.Black;
            gp.spect_colour = Color.Yellow;
            gp.sim_colour = Color.CornflowerBlue;
            gp.integ_colour = Color.White;
            gp.axis_colour = Color.Cyan;
            gp.cursor_colour = Color.SpringGreen;

            registry_util.set_colours(gp, q);
            DrawingPanel.Invalidate();

        } // end MenuEditRestoreColours_Click (send, EventArgs e)




        /// <summary>
        /// Reloads the colours last saved through registry_util into gp, dropping any unsaved
        /// colour changes, then repaints.
        /// </summary>
        private void MenuEditSetStoredColourPreferences_Click(object sender, EventArgs e) {
            registry_util.get_colours(gp);
            DrawingPanel.Invalidate();


        } // end MenuEditSetStoredColourPreferences_Click (send, EventArgs e)

        // ******  MenuEditPlotTitle_Click

        private void MenuEditPlotTitle_Click(object sender, EventArgs e) {
            // Edits gp.plot_title. Any result other than OK is treated as a cancel.
            PlotTitleDialog title_dlg = new PlotTitleDialog();
            if (font_height == 14 || font_height == 16) title_dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title_dlg.title = gp.plot_title;
            if (title_dlg.ShowDialog() != DialogResult.OK) {
                // cursor_flag is reset to 0 on both the cancel path and the accept path.
                gp.cursor_flag = 0;
                return;
            }

            gp.plot_title = title_dlg.title;
            gp.cursor_flag = 0;

            DrawingPanel.Invalidate();

        } // end MenuEditPlotTitle_Click (send, EventArgs e)




        /// <summary>
        /// Edits the HOGWASH parameters in gp, using the same format, show, parse and report
        /// pattern as the plot options.
        /// </summary>
        private void editHOGWASHParametersToolStripMenuItem_Click(object sender, EventArgs e) {
            HogwashDialog hw_par_dlg = new HogwashDialog();
            if (font_height == 14 || font_height == 16) hw_par_dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            // When cursor_flag is 1, the mask position field starts from gp.new_freq1 instead of
            // the stored fmask. This assignment changes gp.fmask even if the dialog is then
            // cancelled.
            if (gp.cursor_flag == 1) gp.fmask = gp.new_freq1;

            // Each field is shown at a fixed precision, and on OK it is read back from that text.
            // An unedited loop_gain of 0.1234567 therefore appears as "0.123457" and comes back as
            // 0.123457.
            hw_par_dlg.loop_gain = String.Format(num_format, "{0:F6}", gp.loop_gain);
            hw_par_dlg.threshold = String.Format(num_format, "{0:F5}", gp.threshold);
            hw_par_dlg.rec_width = String.Format(num_format, "{0:F5}", gp.rec_width);
            hw_par_dlg.synmask = gp.synmask;
            hw_par_dlg.hw_mask_shape = gp.hw_mask_shape;
            hw_par_dlg.fmask = String.Format(num_format, "{0:F3}", gp.fmask);
            hw_par_dlg.frange = String.Format(num_format, "{0:F3}", gp.frange);
            hw_par_dlg.syn_mask_width = String.Format(num_format, "{0:F3}", gp.syn_mask_width);

            // Cancel also clears cursor_flag, so the cursor-based mask position is not reused the
            // next time the dialog opens.
            if (hw_par_dlg.ShowDialog() != DialogResult.OK) {
                gp.cursor_flag = 0;
                return;
            }

            try {
                gp.loop_gain = Convert.ToDouble(hw_par_dlg.loop_gain, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad loop gain value \n" + ex2.Message);
            }

            try {
                gp.threshold = Convert.ToDouble(hw_par_dlg.threshold, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad  threshold value \n" + ex2.Message);
            }

            try {
                gp.rec_width = Convert.ToDouble(hw_par_dlg.rec_width, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad  reconstruction width value \n" + ex2.Message);
            }

            //synmask and hw_mask_shape are checkbox vlaues 
            gp.synmask = hw_par_dlg.synmask;
            // The two checkbox values are copied directly because they need no parsing.
            gp.hw_mask_shape = hw_par_dlg.hw_mask_shape;

            try {
                gp.fmask = Convert.ToDouble(hw_par_dlg.fmask, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad mask position value \n" + ex2.Message);
            }

            try {
                gp.frange = Convert.ToDouble(hw_par_dlg.frange, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad mask width value   \n" + ex2.Message);
            }

            try {
                gp.syn_mask_width = Convert.ToDouble(hw_par_dlg.syn_mask_width, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad synthetic mask width value \n" + ex2.Message);
            }

            // Clears cursor_flag after a successful edit as well, then repaints with the new
            // parameters.
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();

        }


        // ***** MenuEditBinningParameters_Click ***************

        private void MenuEditBinningParameters_Click(object sender, EventArgs e) {

            // Edits the binning range, bin width and method in gp. Values are shown with three
            // decimals and parsed back the same way.
            BinningDialog bin_par = new BinningDialog();
            if (font_height == 14 || font_height == 16) bin_par.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            bin_par.bin_start = String.Format(num_format, "{0:F3}", gp.bin_start);
            bin_par.bin_end = String.Format(num_format, "{0:F3}", gp.bin_end);
            bin_par.bin_width = String.Format(num_format, "{0:F3}", gp.bin_width);
            bin_par.method = gp.bin_method;

            // Anything but OK leaves the binning settings unchanged.
            if (bin_par.ShowDialog() != DialogResult.OK)
                return;

            //Conver string to internationally aware number

            try {
                gp.bin_start = Convert.ToDouble(bin_par.bin_start, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad bin start value \n" + ex2.Message);
            }

            try {
                gp.bin_end = Convert.ToDouble(bin_par.bin_end, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad bin end value \n" + ex2.Message);
            }

            try {
                gp.bin_width = Convert.ToDouble(bin_par.bin_width, num_format);
            } catch (Exception ex2) {
                MessageBox.Show("Bad bin width value \n" + ex2.Message);
            }


            // The method is copied straight across. The display is then repainted even if some
            // numeric fields failed to parse and kept their old values.
            gp.bin_method = bin_par.method;
            DrawingPanel.Invalidate();
            return;
        }

        // ******** end MenuEditBinningParameters_Click (sender, EventArgs e) ********



        // ***** MenuEditPasteStructure_Click
        private void MenuEditPasteStructure_Click(object sender, EventArgs e) {

            return;

        } // end MenuEditPasteStructure_Click(sender, EventArgs e)


        #endregion
        #region MenuOption event handlers



        /// <summary>
        /// Forwards to MenuOptionsSetStartUpOptions_Click with the same sender and arguments, so
        /// both menu entries behave the same.
        /// </summary>
        private void editStartupOptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            MenuOptionsSetStartUpOptions_Click(sender, e);
        }


        #endregion
        #region MenuSpinSystem event handlers


        /// <summary>
        /// Sets which spin-system edit items are enabled each time the menu opens, based on
        /// sp.calc_mode. Mode 1 disables only the D item; mode 0 enables all four; mode 2 disables
        /// all four. Any other value leaves the items as they were last set.
        /// </summary>
        private void spinSystemToolStripMenuItem_DropDownOpened(object sender, EventArgs e) {
            if (sp.calc_mode == 1) {
                MenuSpinSystemEditShifts.Enabled = true;
                MenuSpinSystemEditJ.Enabled = true;
                MenuSpinSystemEditD.Enabled = false;
                MenuSpinSystemEditOptions.Enabled = true;
            }
            // When calc_mode is 1, this test and the else-if below are both false, so the settings
            // from the first block stand.
            if (sp.calc_mode == 0) {
                MenuSpinSystemEditShifts.Enabled = true;
                MenuSpinSystemEditJ.Enabled = true;
                MenuSpinSystemEditD.Enabled = true;
                MenuSpinSystemEditOptions.Enabled = true;
            }
            else if (sp.calc_mode == 2) {
                MenuSpinSystemEditShifts.Enabled = false;
                MenuSpinSystemEditJ.Enabled = false;
                MenuSpinSystemEditD.Enabled = false;
                MenuSpinSystemEditOptions.Enabled = false;
            }

        }


        /// <summary>
        /// Edits chemical shifts through ShiftDialog, which is given the spectrometer frequency
        /// q.SFO1. load_shifts and get_shifts move the values between sp and the dialog.
        /// </summary>
        private void MenuSpinSystemEditShifts_Click(object sender, EventArgs e) {
            string path;

            // An empty spin system is first set up with ss_util.init_sim for sim_par.MAX_SHIFTS,
            // so the dialog has entries to show.
            if (sp.n_shifts == 0) ss_util.init_sim(sim_par.MAX_SHIFTS, sp);

            ShiftDialog shift_dlg = new ShiftDialog((double)q.SFO1);
            if (font_height == 14 || font_height == 16) shift_dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            load_shifts(shift_dlg);

            // Only shift units 0 and 1 are copied into the dialog; any other value leaves the
            // dialog's own starting unit.
            if (sp.shift_unit == 0) shift_dlg.shift_unit = 0;
            if (sp.shift_unit == 1) shift_dlg.shift_unit = 1;

            // The label shows the frequency with four decimals, for example "Freq = 400.1300 MHz".
            shift_dlg.FreqLabel.Text = String.Format(num_format, "Freq = {0:F4} MHz", q.SFO1);

            if (shift_dlg.ShowDialog() == DialogResult.Cancel) {
                return;
            }


            get_shifts(shift_dlg);

            // Maps the dialog unit back to sp, and any value other than 0 or 1 falls back to 0.
            if (shift_dlg.shift_unit == 0) sp.shift_unit = 0;
            else if (shift_dlg.shift_unit == 1) sp.shift_unit = 1;
            else sp.shift_unit = 0;

            shift_dlg.Dispose();

            // The file goes to the scratch folder when no data array is loaded or data_folder is
            // shorter than two characters; otherwise it goes beside the data. The J and D editors
            // choose their path the same way.
            if (gp.data_array == null || q.data_folder.Length < 2) path = gp.scratch_folder + sep + "spin_system";
            else path = q.data_folder + sep + "spin_system";

            if (gp.log_on) util.log_error("Edit Shifts: writing spin system to: " + path);
            // Writes the updated spin system at once, so the saved file always reflects the last
            // accepted edit.
            ss_util.write_spins(path, gp, sp, q);


        } // end MenuSpinSystemEditShifts_Click (sender, EventArgs e)


        /// <summary>
        /// Edits scalar couplings by listing matrix cells as numbered slots. At most n_shifts
        /// diagonal cells, n(n-1)/2 upper pairs and n(n-1)/2 reversed pairs can be listed, which is
        /// n_shifts squared in all, with 66 slots as the minimum.
        /// </summary>
        private void MenuSpinSystemEditJ_Click(object sender, EventArgs e) {
            int nslots = Math.Max(66, sp.n_shifts * sp.n_shifts);
            Int32[] orow = new int[nslots];
            Int32[] ocol = new int[nslots];
            int i = 0;
            bool ok_flag;

            // The dialog is built with nslots rows; i counts the rows used, and orow and ocol
            // record which matrix cell each row came from.
            JCouplingDialog jdlg = new JCouplingDialog(nslots);
            if (font_height == 14 || font_height == 16) jdlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            for (int krow = 0; krow < sp.n_shifts; krow++) {
                ok_flag = true;

                // A shift whose type is "2*1", "2*2" or "2*3" gets its own diagonal coupling
                // J(k,k) as a slot.
                if (string.Equals(sp.shifts[krow].type, "2*1") || string.Equals(sp.shifts[krow].type, "2*2") || string.Equals(sp.shifts[krow].type, "2*3")) {
                    if (ok_flag) {

                        jdlg.coupling_label[i].Text = String.Format("J({0},{1})= J({2},{3}) = ", krow + 1, krow + 1, sp.shifts[krow].label, sp.shifts[krow].label);
                        jdlg.coupling[i].Text = String.Format(num_format, "{0:F5}", sp.j_coupling.value[krow, krow]);
                        jdlg.coupling_iterate[i].Checked = sp.j_coupling.iterate[krow, krow];
                        // j_coupling.index records the dialog slot number for this cell.
                        sp.j_coupling.index[krow, krow] = i;
                        orow[i] = krow;
                        ocol[i] = krow;
                        i++;
                        ok_flag = false;
                    }
                }
                // Walks the upper triangle, so each unordered pair is visited once.
                for (int kcol = krow + 1; kcol < sp.n_shifts; kcol++) {

                    // In calc_mode 0 every pair is listed; in calc_mode 1 only pairs with the same
                    // species are listed; in any other mode no pair is listed. With three plain
                    // shifts in mode 0, the slots are (0,1), (0,2) and (1,2), and maxind ends as
                    // 3.
                    if (sp.calc_mode == 0 || (sp.calc_mode == 1 && string.Equals(sp.shifts[krow].species, sp.shifts[kcol].species))) {
                        jdlg.coupling_label[i].Text = String.Format("J({0},{1})= J({2},{3}) = ", krow + 1, kcol + 1, sp.shifts[krow].label, sp.shifts[kcol].label);
                        jdlg.coupling[i].Text = String.Format(num_format, "{0:F5}", sp.j_coupling.value[krow, kcol]);
                        jdlg.coupling_iterate[i].Checked = sp.j_coupling.iterate[krow, kcol];
                        sp.j_coupling.index[krow, kcol] = i;
                        orow[i] = krow;
                        ocol[i] = kcol;
                        i++;
                        // When both shifts have one of those three types, the reversed cell [kcol,
                        // krow] gets its own slot, so the two orderings are edited and stored
                        // separately.
                        if (string.Equals(sp.shifts[krow].type, "2*1") || string.Equals(sp.shifts[krow].type, "2*2") || string.Equals(sp.shifts[krow].type, "2*3")) {
                            if (string.Equals(sp.shifts[kcol].type, "2*1") || string.Equals(sp.shifts[kcol].type, "2*2") || string.Equals(sp.shifts[kcol].type, "2*3")) {
                                jdlg.coupling_label[i].Text = String.Format("J({0},{1})= J({2},{3}) = ", kcol + 1, krow + 1, sp.shifts[kcol].label, sp.shifts[krow].label);
                                jdlg.coupling[i].Text = String.Format(num_format, "{0:F5}", sp.j_coupling.value[kcol, krow]);
                                jdlg.coupling_iterate[i].Checked = sp.j_coupling.iterate[kcol, krow];
                                sp.j_coupling.index[kcol, krow] = i;
                                orow[i] = kcol;
                                ocol[i] = krow;
                                i++;
                                ok_flag = false;
                            }
                        }
                    }
                }
            }
            // maxind is the number of slots actually filled; only these are read back.
            int maxind = i;

            // On Cancel nothing is written back and the spin system is not saved.
            if (jdlg.ShowDialog() == DialogResult.Cancel) return;
            // Each slot is written back to its original cell through orow and ocol. If the text
            // fails to parse, the old value stays, but the iterate flag is still updated.
            for (i = 0; i < maxind; i++) {
                try {
                    sp.j_coupling.value[orow[i], ocol[i]] = Convert.ToDouble(jdlg.coupling[i].Text, num_format);
                } catch (Exception ex1) {
                    util.show_and_log("Error converting: " + jdlg.coupling[i].Text + " to Double", ex1.Message);
                }
                sp.j_coupling.iterate[orow[i], ocol[i]] = jdlg.coupling_iterate[i].Checked;
            }

            string path;
            if (gp.data_array == null || q.data_folder.Length < 2) path = gp.scratch_folder + sep + "spin_system";
            else path = q.data_folder + sep + "spin_system";

            if (gp.log_on) util.log_error("Edit J couplings: writing spin system to: " + path);
            // The spin system is saved after the matrix is updated, so an accepted dialog always
            // reaches the file.
            ss_util.write_spins(path, gp, sp, q);


            jdlg.Dispose();

        } // end MenuSpinSystemEditJ_Click (sender, EventArgs e)


        // ******** MenuSpinSystemEditD_Click (send, EventsArgs e) ***********

        private void MenuSpinSystemEditD_Click(object sender, EventArgs e) {
            // Lists dipolar couplings over the upper triangle including the diagonal, so
            // n_shifts(n_shifts+1)/2 cells at most, with 66 slots as the minimum.
            int nslots = Math.Max(66, sp.n_shifts * (sp.n_shifts + 1) / 2);
            Int32[] orow = new int[nslots];
            Int32[] ocol = new int[nslots];
            int i = 0;

            DCouplingDialog ddlg = new DCouplingDialog(nslots);
            if (font_height == 14 || font_height == 16) ddlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            for (int krow = 0; krow < sp.n_shifts; krow++) {
                for (int kcol = krow; kcol < sp.n_shifts; kcol++) {
                    // Off-diagonal cells are always listed; a diagonal cell is listed only when
                    // the shift type is "2" or "3". With three shifts where only the first has
                    // type "2", the slots are (0,0), (0,1), (0,2) and (1,2).
                    if ((kcol != krow) || ((kcol == krow) && (string.Equals(sp.shifts[krow].type, "2") ||
                          string.Equals(sp.shifts[krow].type, "3")))) {
                        ddlg.coupling_label[i].Text = String.Format("D({0},{1})= D({2},{3}) = ",
                                                krow + 1, kcol + 1, sp.shifts[krow].label, sp.shifts[kcol].label);
                        // D values are shown with four decimals, while J values use five, so an
                        // unedited D value is rounded to four places when read back.
                        ddlg.coupling[i].Text = String.Format(num_format, "{0:F4}", sp.d_coupling.value[krow, kcol]);
                        ddlg.coupling_iterate[i].Checked = sp.d_coupling.iterate[krow, kcol];
                        orow[i] = krow;
                        ocol[i] = kcol;
                        i++;
                    }

                }
            }
            int maxind = i;

            if (ddlg.ShowDialog() == DialogResult.Cancel) {
                return;
            }

            // Written back through orow and ocol as in the J editor. Here only the [krow, kcol]
            // cell with krow at most kcol is ever set.
            for (i = 0; i < maxind; i++) {
                try {
                    sp.d_coupling.value[orow[i], ocol[i]] = Convert.ToDouble(ddlg.coupling[i].Text, num_format);
                } catch (Exception ex1) {
                    util.show_and_log("Error converting: " + ddlg.coupling[i].Text + " to Double", ex1.Message);
                }
                sp.d_coupling.iterate[orow[i], ocol[i]] = ddlg.coupling_iterate[i].Checked;
            }

            // Same choice between the scratch folder and the data folder as the shift and J
            // editors.
            string path;
            if (gp.data_array == null || q.data_folder.Length < 2) path = gp.scratch_folder + sep + "spin_system";
            else path = q.data_folder + sep + "spin_system";

            if (gp.log_on) util.log_error("Edit Dipolar Couplings: writing spin system to: " + path);
            ss_util.write_spins(path, gp, sp, q);

            ddlg.Dispose();

        } // end MenuSpinSystemEditD_Click (sender, EventArgs e)

        #endregion
    }
}
