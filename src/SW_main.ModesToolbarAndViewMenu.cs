/*
 * Keeps the main form's button column, tool strip and tool tips in step with q.data_mode and
 * gp.display_mode, and handles the File, View, phasing, progress and integration-dialog actions
 * that change them. Openers set the data mode through set1D, set2D or set3D, or set q.data_mode
 * directly, and update_toolbar then lines up buttons, text boxes and combos. The toolbar_updating
 * flag stops the combo handlers from writing back into p, gp or the workspace while code sets the
 * combos. Most actions change fields of gp and then call redraw_view or DrawingPanel.Invalidate,
 * so drawing happens later in the panel's paint handler. switch_ws swaps workspaces by copying
 * every field of the stored objects into the live ones, so references held elsewhere stay valid.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SpinWorks
{
    public partial class SW_main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set while code, not the user, changes a toolbar combo, so its handler leaves p and gp alone.
        /// </summary>
        private bool toolbar_updating = false;

        // ------------------------------------------------ display mode and toolbar state

        /// <summary>
        /// The set1D/2D/3D routines store the data mode and arrange the button column for it. The
        /// display mode is left to the openers.
        /// </summary>
        private void set1D()
        {
            // Data modes as this file uses them: 0 for 1D, 1 for 2D, 2 for 3D. set_mode_buttons
            // only tells 0 apart from the other two.
            q.data_mode = 0;
            set_mode_buttons(false);
        }

        private void set2D()
        {
            q.data_mode = 1;
            set_mode_buttons(true);
        }

        private void set3D()
        {
            // 3D data shares the 2D button layout; update_toolbar shows the plane stepper on the
            // tool strip separately.
            q.data_mode = 2;
            set_mode_buttons(true);
        }

        /// <summary>
        /// The same three soft buttons get new captions instead of being swapped for other
        /// controls, so their click handlers must branch on q.data_mode themselves, as
        /// SoftButton3_Click does. The method ends by refreshing the scroll bar and the tool tips,
        /// so callers need no separate set_view_buttons call.
        /// </summary>
        private void set_mode_buttons(bool two_d)
        {
            Display2D_Button.Visible = PosOnlyButton.Visible = ContourButton.Visible = two_d;
            ColButton.Visible = ClearButton.Visible = two_d;
            // The Prev/Next pair below is set only when this method runs, from q.nblocks and
            // gp.n_traces as they are then; e.g. 1D data with one block and no stacked traces
            // hides both buttons.
            BL_PointButton.Visible = SoftButton6.Visible = !two_d;
            // Prev/Next step through blocks, stacked traces, rows or slices.
            PrevButton.Visible = NextButton.Visible = two_d || q.nblocks > 1 || gp.n_traces > 0;
            // These captions must stay in step with set_tool_tips, which picks the tips for the
            // same three buttons from q.data_mode == 0.
            SoftButton3.Text = two_d ? "Ph. F2" : "PK";
            SoftButton4.Text = two_d ? "Ph. F1" : "Auto Ph.";
            SoftButton5.Text = two_d ? "MC F1" : "Magn.";
            set_view_buttons();
        }

        /// <summary>
        /// The scroll bar serves the 1D and FID views; the 2D view scrolls with the mouse.
        /// </summary>
        private void set_view_buttons()
        {
            // display_mode 1 is the 2D view; the spectrum view (0) and the FID view (3) keep the
            // scroll bar.
            ScrollBar.Visible = gp.display_mode != 1;
            set_tool_tips();
        }

        /// <summary>
        /// Runs after every change of the display mode or of a 2D option. The view buttons name
        /// what a click does, as Display2D_Button_Click sets them.
        /// </summary>
        private void set_tool_tips()
        {
            // Captions and most tips follow gp.display_mode (1 = 2D, 3 = FID, anything else =
            // spectrum), but the soft-button tips follow q.data_mode. A 2D data set shown as a
            // single 1D row therefore keeps its 2D soft-button tips.
            bool two_d = gp.display_mode == 1;
            bool fid = gp.display_mode == 3;
            Display2D_Button.Text = two_d ? "1D Display" : "2D Display";
            ExpandButton.Text = two_d ? "+" : "<>";
            ShrinkButton.Text = two_d ? "-" : "><";
            tooltip.SetToolTip(FullButton, fid ? "Show the whole FID" : "Show the full spectrum");
            tooltip.SetToolTip(ZoomButton, "Zoom to the region between the cursors");
            tooltip.SetToolTip(LastButton, "Return to the previous view");
            tooltip.SetToolTip(VResetButton, "Reset the vertical scale");
            tooltip.SetToolTip(Display2D_Button, two_d ? "Show the row under the cursor as 1D" : "Show the 2D view");
            tooltip.SetToolTip(PosOnlyButton, gp.pos_only ? "Show positive and negative levels" : "Show positive levels only");
            tooltip.SetToolTip(ContourButton, gp.display_2D == 1 ? "Draw contours" : "Draw an image");
            // The modulo keeps a non-negative row_col inside the three entries; e.g. row_col 4
            // gives 4 % 3 = 1, "Mouse labels peaks".
            tooltip.SetToolTip(ColButton, new string[] { "Mouse selects columns", "Mouse labels peaks", "Mouse selects rows" }[gp.row_col % 3]);
            tooltip.SetToolTip(ClearButton, "Clear the selected rows or columns");
            // Nested choice: 2D first, then FID, then spectrum. In the 2D view these buttons move
            // contour levels instead of scaling traces.
            tooltip.SetToolTip(ExptPlusButton, two_d ? "Raise floor and ceiling of the levels" : fid ? "Enlarge the FID" : "Enlarge the spectrum");
            tooltip.SetToolTip(ExptMinusButton, two_d ? "Lower floor and ceiling of the levels" : fid ? "Reduce the FID" : "Reduce the spectrum");
            tooltip.SetToolTip(SimPlusButton, two_d ? "Raise the ceiling of the levels" : "Enlarge the simulated spectrum");
            tooltip.SetToolTip(SimMinusButton, two_d ? "Lower the ceiling of the levels" : "Reduce the simulated spectrum");
            tooltip.SetToolTip(ExpandButton, two_d ? "Enlarge the rows or the trace" : "Expand horizontally");
            tooltip.SetToolTip(ShrinkButton, two_d ? "Reduce the rows or the trace" : "Shrink horizontally");
            tooltip.SetToolTip(NextButton, two_d ? "Next slice" : fid ? "Next FID or block" : "Next trace, row or block");
            tooltip.SetToolTip(PrevButton, two_d ? "Previous slice" : fid ? "Previous FID or block" : "Previous trace, row or block");
            tooltip.SetToolTip(SoftButton3, q.data_mode == 0 ? "Apply the phase constants" : "Phase the F2 rows with the phase constants");
            tooltip.SetToolTip(SoftButton4, q.data_mode == 0 ? "Automatic phasing" : "Phase the F1 columns with the F1 constants");
            tooltip.SetToolTip(SoftButton5, q.data_mode == 0 ? "Magnitude calculation" : "Magnitude calculation in F1");
            tooltip.SetToolTip(SoftButton6, "Set the peak pick minimum with the mouse");
            tooltip.SetToolTip(BL_PointButton, "Define baseline points with the mouse");
            tooltip.SetToolTip(CalButton, "Calibrate the frequency axis");
            tooltip.SetToolTip(IntegrateButton, "Integration");
            tooltip.SetToolTip(PhaseButton, "Interactive phasing");
            tooltip.SetToolTip(SimButton, "Simulation panel");
            tooltip.SetToolTip(EditParButton, "Edit the processing parameters");
            tooltip.SetToolTip(ProcessButton, "Process the data");
        }

        /// <summary>
        /// Brings the tool strip and the button column into line with q and p; it runs after every
        /// file open, also for openers that set q.data_mode without set2D or set3D. The first call
        /// comes before num_format exists, so the numbers are formatted invariantly, with the same
        /// "." separator.
        /// </summary>
        private void update_toolbar()
        {
            // Any non-zero data mode, 2D or 3D, takes the multi-dimensional layout.
            set_mode_buttons(q.data_mode != 0);
            // F3 gives three decimals, e.g. an LB of 0.3 shows as "0.300".
            LB_textbox.Text = string.Format(CultureInfo.InvariantCulture, "{0:F3}", p.LB);
            GB_textbox.Text = string.Format(CultureInfo.InvariantCulture, "{0:F3}", p.GB);
            // Setting SelectedIndex raises SelectedIndexChanged at once. With the flag set the
            // handlers skip their write-back, so a p.WDW of, say, 9 shown as -1 (blank) is not
            // stored back as -1.
            toolbar_updating = true;
            // A value without an item (e.g. a Bruker window code above 7) leaves the combo blank.
            toolBarWindow.SelectedIndex = p.WDW < toolBarWindow.Items.Count ? p.WDW : -1;
            toolBarPhasing.SelectedIndex = p.PH_mod < toolBarPhasing.Items.Count ? p.PH_mod : -1;
            // With the flag set, the workspace combo only shows active_ws and does not call
            // switch_ws.
            ToolBarWorkSpace.SelectedIndex = active_ws;
            toolbar_updating = false;
            // "re" (next experiment number) works on Bruker folders only.
            toolBar_minus_exno.Visible = toolBar_plus_exno.Visible = q.data_type == 0;
            // Trace combos apply to data modes 1 and 2; the plane stepper only to 3D.
            F1_trace.Visible = F2_trace.Visible = q.data_mode == 1 || q.data_mode == 2;
            toolStripPlaneMinus.Visible = toolStripPlanePlus.Visible = q.data_mode == 2;
        }

        private void toolBarWindow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as the code, so the item order must match the
            // p.WDW values.
            if (!toolbar_updating) p.WDW = toolBarWindow.SelectedIndex;
        }

        private void toolBarPhasing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same index-to-code rule for p.PH_mod.
            if (!toolbar_updating) p.PH_mod = toolBarPhasing.SelectedIndex;
        }

        /// <summary>
        /// Runs inside DrawingPanel_Paint, so it only sets the combos (guarded) and never redraws.
        /// Items: 0 off, 1 projection, 2 sum, 3 row or column under the cursor.
        /// </summary>
        private void update_2D_trace_buttons()
        {
            // This runs during painting. Without the flag, setting the combos would reach
            // select_trace, which recomputes projections and invalidates the panel, starting
            // another paint.
            toolbar_updating = true;
            F2_trace.SelectedIndex = trace_item(gp.f2_trace_on, gp.f2_from_scan, F2_trace.SelectedIndex);
            F1_trace.SelectedIndex = trace_item(gp.f1_trace_on, gp.f1_from_scan, F1_trace.SelectedIndex);
            toolbar_updating = false;
        }

        /// <summary>
        /// Maps the two gp flags back to a combo item. Projection (1) and sum (2) set the same
        /// flags, so the index currently shown decides between them: on, not from scan and shown 2
        /// keeps 2; shown 0, 1 or 3 gives 1.
        /// </summary>
        private static int trace_item(bool on, bool from_scan, int shown)
        {
            if (!on) return 0;
            if (from_scan) return 3;
            return shown == 2 ? 2 : 1;
        }

        private void F2_trace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!toolbar_updating) select_trace(true, F2_trace.SelectedIndex);
        }

        private void F1_trace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!toolbar_updating) select_trace(false, F1_trace.SelectedIndex);
        }

        /// <summary>
        /// Computes the chosen projection or sum once, records whether the trace is on and whether
        /// it follows the cursor, and redraws. Item 3 computes nothing here and only sets the
        /// from_scan flag.
        /// </summary>
        private void select_trace(bool f2, int item)
        {
            // With no processed rows there is nothing to project, so any choice falls back to off.
            if (gp.rows_real == null) item = 0;
            // For XY planes of 3D data the indirect axis is q_f2, so projections use the
            // parameters of the plane being shown.
            data_par q_ind = indirect_par();
            if (item == 1 && f2) util_2D.calc_F2_projection(gp, q, q_ind);
            else if (item == 1) util_2D.calc_F1_projection(gp, q, q_ind);
            else if (item == 2 && f2) util_2D.calc_F2_sum(gp, q, q_ind);
            else if (item == 2) util_2D.calc_F1_sum(gp, q, q_ind);
            // E.g. item 2 on F2 sets f2_trace_on true and f2_from_scan false; trace_item maps this
            // back to 2 only while the combo still shows 2.
            if (f2) { gp.f2_trace_on = item > 0; gp.f2_from_scan = item == 3; }
            else { gp.f1_trace_on = item > 0; gp.f1_from_scan = item == 3; }
            redraw_view();
        }

        /// <summary>
        /// Indirect axis of the 2D view: q_f2 for the XY planes of 3D data, q_f1 otherwise.
        /// </summary>
        private data_par indirect_par()
        {
            return (q.data_mode == 2 && gp.mode_3D == 1) ? q_f2 : q_f1;
        }

        /// <summary>
        /// Common redraw path. new_2D_view asks the paint code to rebuild the 2D view, and
        /// cursor_flag 0 drops any cursor selection (2 means two cursors, see integ_2D_event), so
        /// every caller also clears the cursors.
        /// </summary>
        private void redraw_view()
        {
            gp.new_2D_view = true;
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();
        }

        // ------------------------------------------------ progress bar (Proc_2D, Proc_3D events)

        public void initialize(object sender, EventArgs e)
        {
            // status_bar_maximum and status_bar_step are read when the event arrives, so they must
            // already hold the values for the coming run.
            StatusStripProgressBar.Maximum = status_bar_maximum;
            StatusStripProgressBar.Step = status_bar_step;
            StatusStripProgressBar.Value = 0;
            // Start time in ticks (100 ns units), read back by perform_step_with_text for the
            // elapsed time.
            start = DateTime.Now.Ticks;
            // Refresh repaints the strip at once instead of waiting for the next paint message.
            StatusStrip.Refresh();
        }

        public void perform_step(object sender, EventArgs e)
        {
            // PerformStep adds Step to Value and stops at Maximum.
            StatusStripProgressBar.PerformStep();
            StatusStrip.Refresh();
        }

        public void perform_step_with_text(object sender, EventArgs e)
        {
            StatusStripProgressBar.PerformStep();
            // Shows e.g. "5 of 40  (12 s)": a tick difference of 123,000,000 divided by 1e7 is
            // 12.3 s, printed with no decimals.
            StatusStripLabel2.Text = string.Format("{0} of {1}  ({2:F0} s)", StatusStripProgressBar.Value,
                StatusStripProgressBar.Maximum, (DateTime.Now.Ticks - start) / 1.0e7);
            StatusStrip.Refresh();
        }

        public void reset(object sender, EventArgs e)
        {
            // Only the value is reset; Maximum and Step stay until the next initialize.
            StatusStripProgressBar.Value = 0;
            StatusStrip.Refresh();
        }

        // ------------------------------------------------ files

        /// <summary>
        /// Shows a file dialog in the data folder, or the base folder when no spectrum is loaded.
        /// Returns null on Cancel.
        /// </summary>
        private string ask_file(FileDialog dlg, string title)
        {
            dlg.Title = title;
            dlg.InitialDirectory = gp.data_array != null ? q.data_folder : gp.base_folder;
            // Anything but OK, such as Cancel, returns null, and every caller below checks for
            // null before using the name.
            return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }

        private void MenuFileOpen_Click(object sender, EventArgs e)
        {
            string file = ask_file(new OpenFileDialog(), "Open data set");
            if (file != null) OpenSelectedFile(file);
        }

        private void MenuFileSaveProcessed_Click(object sender, EventArgs e)
        {
            // 1D needs the spectrum array, 2D and 3D need processed rows; without them the status
            // message replaces saving.
            if ((q.data_mode == 0 && gp.data_array == null) || (q.data_mode != 0 && gp.rows_real == null))
            {
                StatusStripLabel2.Text = "No processed data to save";
                return;
            }
            // 1D data is written twice: the processed files through file_util and a spectrum.dx
            // text file in the data folder. Any data mode other than 0 and 1 falls through to the
            // 3D branch.
            if (q.data_mode == 0)
            {
                file_util.save_proc_1D(gp, q);
                dx_util.write_jdx(string.Format("{0}spectrum.dx", q.data_folder), gp, q);
            }
            else if (q.data_mode == 1)
                file_util.save_proc_2D(false, gp, q, q_f1);
            else
                file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
            StatusStripLabel2.Text = "Processed data saved";
        }

        private void MenuFileReadProcessed_Click(object sender, EventArgs e)
        {
            // A 1D read counts only when it returns more than 0; peaks, integral regions and the
            // vertical scale are then reloaded so they match the spectrum just read.
            if (q.data_mode == 0 && file_util.read_proc_1D(gp, p, q) > 0)
            {
                gp.display_mode = 0;
                gp.cursor_flag = 0;
                file_util.read_1D_peaks(gp, q);
                load_1D_integ();
                util.rescale(gp, q);
                // Scales the tallest point to 80 % of the panel height: with dysize 500 and
                // data_max 2.0e6, expt_scale is 400 / 2.0e6 = 2.0e-4.
                gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
            }
            else if (q.data_mode == 0 || !load_proc_2D())
            {
                // Reached when the 1D read returned 0 or less, because the else-if tests data_mode
                // == 0 again, or when load_proc_2D failed for 2D or 3D data.
                StatusStripLabel2.Text = "No processed data read";
                return;
            }
            StatusStripLabel2.Text = "Processed data read";
            // display_mode may have changed to 0 or 1, so the scroll bar and tips follow.
            set_view_buttons();
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// Reads 2D_rr and its companions and sets levels and scales for the 2D view.
        /// </summary>
        private bool load_proc_2D()
        {
            // A result of 0 or less returns before any display state changes.
            if (file_util.read_proc_2D(gp, p, p_f1, q, q_f1) <= 0) return false;
            gp.cursor_flag = 0;
            // Maximum and noise are stored in gp first; the scale factors and default levels are
            // then derived from the rows just read.
            gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
            gp.data_noise = util_2D.noise_2D(gp, q, q_f1);
            util_2D.calc_scale_factors_2D(gp, q, q_f1);
            util_2D.calc_default_levels_2D(gp);
            // Switches to the 2D view and asks for a rebuild; this method does not invalidate the
            // panel itself, so callers do that.
            gp.display_mode = 1;
            gp.new_2D_view = true;
            return true;
        }

        private void MenuFileDeleteProcessed_Click(object sender, EventArgs e)
        {
            // Only the files change; the data in memory and the display stay as they are.
            file_util.delete_proc(q);
            StatusStripLabel2.Text = "Processed data deleted";
        }

        private void MenuFileSaveAssigned_Click(object sender, EventArgs e)
        {
            string file = ask_file(new SaveFileDialog(), "Save assigned transitions");
            if (file != null) ss_util.put_trans(file, gp, sp);
        }

        private void MenuFileReadAssigned_Click(object sender, EventArgs e)
        {
            string file = ask_file(new OpenFileDialog(), "Read assigned transitions");
            if (file == null) return;
            // Invalidated so the assigned transitions appear at once; the save handlers change
            // nothing on screen and do not redraw.
            ss_util.get_at_file(file, gp, sp);
            DrawingPanel.Invalidate();
        }

        private void MenuFileSaveSpinSystem_Click(object sender, EventArgs e)
        {
            string file = ask_file(new SaveFileDialog(), "Save spin system");
            if (file != null) ss_util.write_spins(file, gp, sp, q);
        }

        private void MenuFileReadSpinSystem_Click(object sender, EventArgs e)
        {
            string file = ask_file(new OpenFileDialog(), "Read spin system");
            if (file == null) return;
            read_spins.read(file, gp, sp, q);
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// Loads the integral regions stored with the data set, unless the user keeps the
        /// current ones for the next data set.
        /// </summary>
        private void load_1D_integ()
        {
            // With retain_integral_regions set, gp.integrals stays as it is; either way no
            // integral remains selected.
            if (!gp.retain_integral_regions) file_util.read_1D_integ(gp, q);
            gp.current_integral = -1;
        }

        /// <summary>
        /// Opens experiment number exno beside the current Bruker one.
        /// </summary>
        private void load_new_exno(int exno)
        {
            // On false the current data set stays open. On true, OpenSelectedFile reopens from
            // q.data_path, so what set_exno leaves in q decides what is opened.
            if (!file_util.set_exno(exno, q, gp))
            {
                StatusStripLabel2.Text = string.Format("No fid in experiment {0}", exno);
                return;
            }
            OpenSelectedFile(q.data_path);
        }

        private void toolBar_minus_exno_Click(object sender, EventArgs e)
        {
            // Needs at least two characters in data_folder; e.g. with experiment 5 open, minus
            // asks for 4 and plus for 6.
            if (q.data_folder.Length >= 2) load_new_exno(file_util.get_ex_no(q.data_folder) - 1);
        }

        private void toolBar_plus_exno_Click(object sender, EventArgs e)
        {
            if (q.data_folder.Length >= 2) load_new_exno(file_util.get_ex_no(q.data_folder) + 1);
        }

        /// <summary>
        /// Sets q.data_type and q.data_mode from the files beside FileName, its extension or its
        /// header. An unrecognised file leaves both as they were.
        /// </summary>
        private void get_data_type(string FileName)
        {
            // Rules are tried in a fixed order: the .dx/.jdx extension, then marker files beside
            // the file (acqus, procpar, acqu.par), then the .jdf and .tnt extensions, and last the
            // header bytes. A folder with acqus wins even if the extension would match a later
            // rule.
            FileInfo fi;
            // A malformed path makes FileInfo throw, and q stays unchanged.
            try { fi = new FileInfo(FileName); }
            catch (Exception) { return; }
            // sep is appended so marker file names can be joined directly.
            string folder = fi.DirectoryName + sep;
            string ext = fi.Extension.ToLowerInvariant();
            // Lower-cased so ".JDX" matches as well.
            if (ext == ".dx" || ext == ".jdx")
            { q.data_type = 4; q.data_mode = 0; }
            else if (File.Exists(folder + "acqus"))
            {
                // In a folder with acqus only these names count; any other name sets nothing and
                // skips the header test. An acqu3s file adds a third dimension: ser with acqu3s
                // gives data_mode 2, without it 1.
                if (fi.Name == "ser" || fi.Name == "2D_rr")
                { q.data_type = 0; q.data_mode = File.Exists(folder + "acqu3s") ? 2 : 1; }
                else if (fi.Name == "fid" || fi.Name == "1D_real" || fi.Name == "1D_imag")
                { q.data_type = 0; q.data_mode = 0; }
            }
            else if (File.Exists(folder + "procpar"))
            {
                // check_mode_varian returns the number of dimensions; 0 or less leaves q
                // unchanged, and 2 gives data_mode 1.
                int dims = file_util.check_mode_varian(folder + "procpar");
                if (dims > 0) { q.data_type = 1; q.data_mode = dims - 1; }
            }
            else if (File.Exists(folder + "acqu.par"))
            { q.data_type = 8; q.data_mode = fi.Name == "data.2d" ? 1 : 0; }
            else if (ext == ".jdf")
            {
                // The header goes into hd, whose data_mode decides the mode. The other data_par
                // arguments are fresh objects, so the live q, q_f1 and q_f2 are not passed in.
                data_par hd = new data_par();
                if (jdf_util.get_jdf_pars(FileName, gp, new data_par(), new data_par(), hd, new data_par()) > 0)
                { q.data_type = 2; q.data_mode = hd.data_mode; }
            }
            else if (ext == ".tnt")
            { q.data_type = 3; q.data_mode = 0; }
            else
                get_data_type_from_header(FileName);
        }

        /// <summary>
        /// CDFF files start with the word 0x04030201; NMRPipe headers hold 2.345 in word 2 (in
        /// either byte order) and the number of dimensions in word 9.
        /// </summary>
        private void get_data_type_from_header(string FileName)
        {
            // 40 bytes are ten 32-bit words, enough for the offsets 0, 8 and 36 read below; a file
            // shorter than that stays unrecognised.
            byte[] hdr = new byte[40];
            try
            {
                // The using block closes the file before the header is examined.
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    if (fs.Read(hdr, 0, 40) < 40) return;
            }
            catch (Exception) { return; }
            if (BitConverter.ToInt32(hdr, 0) == 0x04030201)
            {
                q.data_type = 7;
                return;
            }
            // If the float at byte 8 misses the value by more than 0.001, every 4-byte word is
            // reversed in place and tested again, so either byte order is accepted. A header that
            // fails both ways sets nothing.
            if (Math.Abs(BitConverter.ToSingle(hdr, 8) - 2.345f) > 0.001)
                for (int i = 0; i < 40; i += 4) file_util.rev_bytes(hdr, i);
            // Word 9 (byte 36) holds the dimension count as a float, e.g. 2.0 gives data_mode 1;
            // the count itself is not range-checked.
            if (Math.Abs(BitConverter.ToSingle(hdr, 8) - 2.345f) <= 0.001)
            { q.data_type = 6; q.data_mode = (int)BitConverter.ToSingle(hdr, 36) - 1; }
        }

        /// <summary>
        /// Varian/Agilent steps shared by the 1D and 2D openers: folder, procpar and title (the
        /// first line of "text").
        /// </summary>
        private bool open_varian_pars(string FileName, string caller)
        {
            // data_path is set before anything can fail, so even a failed open leaves q pointing
            // at the new file.
            q.data_path = FileName;
            // FileInfo throws for malformed paths; the message names the calling opener.
            try { q.data_folder = new FileInfo(FileName).DirectoryName + sep; }
            catch (Exception e) { util.show_and_log(caller + ": " + FileName, e.Message); return false; }
            q.par_path = q.data_folder + "procpar";
            // All six parameter objects are handed to get_varian_pars, the 1D opener's included;
            // false ends the open with a message about the data format.
            if (!file_util.get_varian_pars(q.par_path, p, p_f1, p_f2, q, q_f1, q_f2))
            {
                util.show_and_log(caller + ": cannot read procpar", "Possibly wrong data format selected?");
                return false;
            }
            q.titlepath = q.data_folder + "text";
            try
            {
                // Only the first line is used. An empty file makes ReadLine return null, which the
                // check below turns into "-"; a missing file gives "no title" and a log entry.
                StreamReader sr = new StreamReader(q.titlepath);
                gp.plot_title = sr.ReadLine();
                sr.Close();
            }
            catch (Exception e) { gp.plot_title = "no title"; util.log_error(e.Message, gp.scratch_folder); }
            if (gp.plot_title == null) gp.plot_title = "-";
            return true;
        }

        /// <summary>
        /// 1D open: read the parameters, drop the old FID, read the new one, rebuild the processing
        /// buffers, frequency range and scale, and show the raw FID first (display_mode 3).
        /// </summary>
        private void FileOpenVarian(string FileName)
        {
            if (!open_varian_pars(FileName, "FileOpenVarian()")) return;
            util.free_fid(gp);
            gp.vblock = 1;
            // A count of 0 or less is a failure; the parameters already read stay in q.
            if (file_util.get_varian_fid(q.data_path, gp, q) <= 0)
            {
                util.show_and_log("FileOpenVarian(): cannot read Varian 'fid'", FileName);
                gp.display_mode = 0;
                return;
            }
            gp.display_mode = 3;
            util.free_proc(gp);
            util.free_calc(gp);
            util.alloc_proc(gp, p, q);
            // Full axis from the offset down by SW times SFO1; e.g. offset 5000, SW 10 and SFO1
            // 500 give freq2 = 5000 - 5000 = 0.
            gp.freq1 = q.offset;
            gp.freq2 = q.offset - q.SW * q.SFO1;
            util.hscale(gp);
            util.rescale(gp, q);
            // Same 80 % scaling as after reading processed 1D data.
            gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
            // Linear prediction is switched off for the new data set.
            p.lp = 0;
            set1D();
            // Marks the active workspace as used; switch_ws keeps this flag and Dual_WS_Click
            // requires it.
            ws[active_ws].has_data = true;
            StatusStripLabel2.Text = "File Opened";
            if (gp.log_on) util.log_error(FileName + " Opened", gp.scratch_folder);
        }

        private void FileOpenVarian_2D(string FileName)
        {
            // Unlike the 1D opener, the old ser and all four row arrays are freed before the
            // parameters are read, so even a failed open leaves no old 2D data.
            util_2D.free_ser(gp);
            util_2D.free_rows(true, true, true, true, gp);
            if (!open_varian_pars(FileName, "FileOpenVarian_2D()")) return;
            if (file_util.get_varian_ser(q.data_path, gp, q, q_f1) <= 0)
            {
                util.show_and_log("FileOpenVarian_2D(): cannot read Varian 'fid'", FileName);
                gp.display_mode = 0;
                return;
            }
            gp.display_mode = 3;
            util.free_proc(gp);
            util.free_calc(gp);
            util.alloc_proc(gp, p, q);
            util_2D.load_display_2D_ser(0, gp, q);
            gp.cursor_flag = 0;
            gp.freq1 = q.offset;
            gp.freq2 = q.offset - q.SW * q.SFO1;
            gp.freq1_indirect = q_f1.offset;
            gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
            // The scale factors use both axes' frequency ranges, which are set just above.
            util_2D.calc_scale_factors_2D(gp, q, q_f1);
            // Linear prediction in F1 is prepared (TD/2 points predicted to TD) but left off.
            p_f1.lp_pred = q_f1.TD;
            p_f1.lp_input = q_f1.TD / 2;
            p.lp = 0;
            p_f1.lp = 0;
            // Short F1 acquisitions, e.g. TD 64, get 8 coefficients; from 128 on, lp_coef keeps
            // its earlier value.
            if (q_f1.TD < 128) p_f1.lp_coef = 8;
            // With auto_load, processed rows found on disk switch straight to the 2D view. If none
            // are read, rows_real is still null after the free above and the raw scaling below is
            // used.
            if (gp.auto_load) load_proc_2D();
            if (gp.rows_real == null || !gp.auto_load)
            {
                util.hscale(gp);
                util.rescale(gp, q);
                gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
            }
            // set2D only arranges the buttons; the display mode chosen above (1 or 3) stays.
            set2D();
            ws[active_ws].has_data = true;
            StatusStripLabel2.Text = "File Opened";
            StatusStrip.Refresh();
            if (gp.log_on) util.log_error(FileName + " Opened", gp.scratch_folder);
        }

        // ------------------------------------------------ phasing

        /// <summary>
        /// Applies the phase constants in p as increments, as Proc_1D does for PH_mod 1: to the 1D
        /// spectrum, or to the F2 rows of 2D data; q keeps the running total.
        /// </summary>
        private void SoftButton3_Click(object sender, EventArgs e)
        {
            // 1D phases the spectrum in place. 2D and 3D phase every F2 row, recompute the scale
            // factors and reload the view from block 0.
            if (q.data_mode == 0)
            {
                if (gp.data_array == null) return;
                Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, p.PHC0, p.PHC1);
            }
            else
            {
                // Row phasing needs both real and imaginary rows; each missing part has its own
                // message and nothing changes.
                if (gp.rows_real == null)
                {
                    util.show_error("No processed data!");
                    return;
                }
                if (gp.rows_imag == null)
                {
                    util.show_error("No imaginary data");
                    return;
                }
                StatusStripLabel1.Text = "";
                StatusStripLabel2.Text = "Phasing rows";
                StatusStrip.Refresh();
                // Uses the indirect axis of the current view, which is q_f2 for XY planes of 3D
                // data.
                Proc_2D.phase_rows(gp, p, q, indirect_par());
                util_2D.calc_scale_factors_2D(gp, q, indirect_par());
                gp.block_2D = 0;
                util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                StatusStripLabel2.Text = "F2 phasing complete";
                StatusStripLabel1.Text = "Ready";
                gp.new_2D_view = true;
            }
            // Running total: with q.PHC0 30 and p.PHC0 10, q.PHC0 becomes 40, and p.PHC0 is then
            // set to 40 as well.
            q.PHC0 = p.PHC0 + q.PHC0;
            q.PHC1 = p.PHC1 + q.PHC1;
            p.PHC0 = q.PHC0;
            p.PHC1 = q.PHC1;
            // Only 2D data (data_mode 1) is saved automatically; 1D and 3D results stay in memory.
            if (gp.auto_save && q.data_mode == 1)
            {
                file_util.save_proc_2D(false, gp, q, q_f1);
                StatusStripLabel2.Text = "2D Processed data saved";
            }
            DrawingPanel.Invalidate();
        }

        // ------------------------------------------------ integration dialog events

        private bool integral_selected()
        {
            // A valid index runs from 0 to n_integrals - 1; -1 marks no selection.
            return gp.current_integral >= 0 && gp.current_integral < gp.n_integrals;
        }

        private void integ_calibrate_event(object sender, EventArgs e)
        {
            IntegDialog dlg = (IntegDialog)sender;
            // Parsed with num_format; text that is not a number is reported and nothing else
            // changes.
            try { gp.int_cal_value = Convert.ToDouble(dlg.cal, num_format); }
            catch (Exception ex) { util.show_and_log("Invalid calibration value", ex.Message); return; }
            if (!integral_selected())
            {
                util.show_error("Select the integral to calibrate first");
                return;
            }
            // Scaled values are value / integ_cal, so the selected integral then reads int_cal_value.
            gp.integ_cal = gp.integrals[gp.current_integral].value / gp.int_cal_value;
            // E.g. a selected integral of 2.4e6 with int_cal_value 3 gives integ_cal 8.0e5, and
            // that integral then reads 3.
            gp.integ_calibrated = true;
            // In the 2D view the stored scaled values are recomputed with the new integ_cal.
            if (gp.display_mode == 1) integrate_2D_regions();
            redraw_view();
        }

        private void integ_delete_all_event(object sender, EventArgs e)
        {
            // Only the count is reset; the entries past it are no longer read and are overwritten
            // by later regions.
            gp.n_integrals = 0;
            gp.current_integral = -1;
            redraw_view();
        }

        /// <summary>
        /// Writes integrals.txt in the data folder and opens it. Also called from the Peak Pick
        /// menu, so the sender is not used.
        /// </summary>
        private void integ_list_event(object sender, EventArgs e)
        {
            // Written beside the data; StreamWriter replaces any earlier list of the same name.
            string fname = string.Format("{0}integrals.txt", q.data_folder);
            StreamWriter w;
            try { w = new StreamWriter(fname); }
            catch (Exception ex) { util.show_and_log("integ_list_event(): " + fname, ex.Message); return; }
            bool two_d = gp.display_mode == 1;
            data_par q_ind = indirect_par();
            w.WriteLine("Integral list for:    {0}", q.data_folder);
            w.WriteLine();
            // 2D lists regions in ppm on both axes with their labels; 1D lists Hz and ppm.
            w.WriteLine(two_d ? "  #  start(ppm)   end(ppm)  F1 start(ppm)  F1 end(ppm)       integral     scaled  label"
                              : "  #   start(Hz)     end(Hz)  start(ppm)   end(ppm)       integral     scaled");
            for (int i = 0; i < gp.n_integrals; i++)
            {
                integ_info r = gp.integrals[i];
                // Entries with start at or below -1e30 are skipped, but their numbers still count,
                // so the list can read #1, #3.
                if (r.start <= -1.0e30) continue;
                if (two_d)
                    w.WriteLine(string.Format(num_format, "{0,3}  {1,10:F3} {2,10:F3}  {3,13:F3}  {4,11:F3}  {5,13:E4} {6,10:F3}  {7}",
                        i + 1, r.start / q.SF, r.end / q.SF, r.start_f1 / q_ind.SF, r.end_f1 / q_ind.SF, r.value, r.scaled, r.label));
                else
                    w.WriteLine(string.Format(num_format, "{0,3}  {1,10:F2}  {2,10:F2}  {3,10:F4} {4,10:F4}  {5,13:E4} {6,10:F3}",
                        i + 1, r.start, r.end, r.start / q.SF, r.end / q.SF, r.value, r.scaled));
            }
            // The list is complete before it is opened; failing to start a viewer is only
            // reported.
            w.Close();
            try { System.Diagnostics.Process.Start(fname); }
            catch (Exception ex) { util.show_and_log(ex.Message, fname); }
        }

        private void integ_read_event(object sender, EventArgs e)
        {
            // In the 2D view the regions read are integrated at once, so their values and scaled
            // values match the current rows.
            if (gp.display_mode == 1)
            {
                file_util.read_2D_integ(gp, q);
                integrate_2D_regions();
            }
            else
                file_util.read_1D_integ(gp, q);
            gp.current_integral = -1;
            redraw_view();
        }

        private void integ_scale_up_event(object sender, EventArgs e)
        {
            // Doubling and halving are exact in binary floating point, so Up then Down gives back
            // the same scale.
            gp.integ_scale *= 2.0;
            DrawingPanel.Invalidate();
        }

        private void integ_scale_down_event(object sender, EventArgs e)
        {
            gp.integ_scale /= 2.0;
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// The track bars (-100..100) move bias and slope of the selected integral away from the
        /// values it had when selected. One unit is sensitivity x 1e-7 of the spectrum maximum, so
        /// the dialog's Sens+ and Sens- double and halve the effect.
        /// </summary>
        private void bias_changed_event(object sender, EventArgs e)
        {
            IntegDialog dlg = (IntegDialog)sender;
            if (!integral_selected()) return;
            // Offset from the value at selection time, not added step by step: bias 50,
            // sensitivity 2 and data_max 1e6 give current_bias + 50 x 2 x 1e6 x 1e-7 =
            // current_bias + 10.
            gp.integrals[gp.current_integral].bias = gp.current_bias + dlg.bias * dlg.bias_sensitivity * gp.data_max * 1.0e-7;
            DrawingPanel.Invalidate();
        }

        private void slope_changed_event(object sender, EventArgs e)
        {
            IntegDialog dlg = (IntegDialog)sender;
            if (!integral_selected()) return;
            // Same rule for the slope, from current_slope.
            gp.integrals[gp.current_integral].slope = gp.current_slope + dlg.slope * dlg.slope_sensitivity * gp.data_max * 1.0e-7;
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// Adds the rectangle between the two 2D cursors as an integral with the dialog's label.
        /// </summary>
        private void integ_2D_event(object sender, EventArgs e)
        {
            IntegDialog dlg = (IntegDialog)sender;
            // cursor_flag 2 means both corners are set. redraw_view clears it, so the region must
            // be taken before any redraw.
            if (gp.display_mode != 1 || gp.cursor_flag != 2)
            {
                util.show_error("Define a 2D region with two cursors first");
                return;
            }
            integ_info r = new integ_info();
            r.start = gp.new_freq1;
            r.end = gp.new_freq2;
            r.start_f1 = gp.new_freq1_indirect;
            r.end_f1 = gp.new_freq2_indirect;
            r.label = dlg.label_2D;
            // The region goes in at index n_integrals, and the count then rises by one.
            gp.integrals[gp.n_integrals++] = r;
            integrate_2D_regions();
            // Saved at once, so the new region is on disk before the dialog is closed.
            file_util.save_2D_integ(gp, q);
            redraw_view();
        }

        /// <summary>
        /// Points, value and scaled value of every 2D region. Until calibrated, the first region is
        /// the reference (scaled 1), as the first 1D integral is in graph_util.draw_integ.
        /// </summary>
        private void integrate_2D_regions()
        {
            data_par q_ind = indirect_par();
            for (int i = 0; i < gp.n_integrals; i++)
            {
                integ_info r = gp.integrals[i];
                // Limits are stored as frequencies and turned into indices on each pass, so the
                // points follow the current axes.
                r.point1 = util.freq_to_index(r.start, q);
                r.point2 = util.freq_to_index(r.end, q);
                r.point1_f1 = util.freq_to_index(r.start_f1, q_ind);
                r.point2_f1 = util.freq_to_index(r.end_f1, q_ind);
                r.value = util_2D.integ_2D(r.point1, r.point2, r.point1_f1, r.point2_f1, gp, q, q_ind);
            }
            // Until calibrated, the first region sets integ_cal; e.g. values 5e5 and 1e6 give
            // scaled 1 and 2.
            if (gp.n_integrals > 0 && !gp.integ_calibrated) gp.integ_cal = gp.integrals[0].value;
            for (int i = 0; i < gp.n_integrals; i++)
                gp.integrals[i].scaled = gp.integrals[i].value / gp.integ_cal;
        }

        /// <summary>
        /// Raised by the dialog's Close button: leaves integration mode, which IntegrateButton
        /// checks, and stores the regions with the data.
        /// </summary>
        private void integ_close_event(object sender, EventArgs e)
        {
            // Regions are saved in the format of the current view, 2D or 1D.
            gp.integ_mode = false;
            gp.current_integral = -1;
            if (gp.display_mode == 1) file_util.save_2D_integ(gp, q);
            else file_util.save_1D_integ(gp, q);
            integ_dialog = null;
            redraw_view();
        }

        // ------------------------------------------------ View menu

        private void viewToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Checks are refreshed from gp each time the menu opens, so they also follow changes
            // made by buttons, dialogs or a workspace switch.
            MenuViewRotate2D.Checked = gp.rotate_2D;
            MenuViewShowSimulated.Checked = gp.show_simulated;
            MenuViewShowSpectrum.Checked = gp.show_spectrum;
            MenuViewShowIntegrals.Checked = gp.show_integrals;
            MenuViewShowZeroLine.Checked = gp.show_zero_line;
            MenuViewPeaksAndMatch.Checked = gp.match_on;
            MenuViewTrackingCursor.Checked = gp.tracking_cursor;
            MenuViewF2Units.Checked = gp.axis_unit == 1;
            MenuViewF1Units.Checked = gp.axis_unit_indirect == 1;
            MenuViewOverlay2D.Checked = gp.overlay_2D;
            // Log spacing is increment 1 and linear is 0; any other value checks neither item.
            MenuViewContoursLog.Checked = gp.level_spacing_increment == 1;
            MenuViewContoursLinear.Checked = gp.level_spacing_increment == 0;
            MenuViewFID_Display.Checked = gp.display_mode == 3;
            // The plane items can only be checked for 3D data.
            MenuView_3D_XY.Checked = q.data_mode == 2 && gp.mode_3D == 1;
            MenuView_3D_XZ.Checked = q.data_mode == 2 && gp.mode_3D == 0;
        }

        private void MenuViewRotate2D_Click(object sender, EventArgs e)
        {
            // Every toggle below goes through redraw_view, which also clears the cursors.
            gp.rotate_2D = !gp.rotate_2D;
            redraw_view();
        }

        private void MenuViewShowSimulated_Click(object sender, EventArgs e)
        {
            gp.show_simulated = !gp.show_simulated;
            redraw_view();
        }

        private void MenuViewShowSpectrum_Click(object sender, EventArgs e)
        {
            gp.show_spectrum = !gp.show_spectrum;
            redraw_view();
        }

        private void MenuViewShowIntegrals_Click(object sender, EventArgs e)
        {
            gp.show_integrals = !gp.show_integrals;
            redraw_view();
        }

        private void MenuViewShowZeroLine_Click(object sender, EventArgs e)
        {
            gp.show_zero_line = !gp.show_zero_line;
            redraw_view();
        }

        private void MenuViewPeaksAndMatch_Click(object sender, EventArgs e)
        {
            gp.match_on = !gp.match_on;
            redraw_view();
        }

        private void MenuViewTrackingCursor_Click(object sender, EventArgs e)
        {
            gp.tracking_cursor = !gp.tracking_cursor;
            redraw_view();
        }

        /// <summary>
        /// Axis units: 1 is ppm, 0 is Hz.
        /// </summary>
        private void MenuViewF2Units_Click(object sender, EventArgs e)
        {
            // Any value other than 1 becomes 1, so repeated clicks settle on 1 and 0.
            gp.axis_unit = gp.axis_unit == 1 ? 0 : 1;
            redraw_view();
        }

        private void MenuViewF1Units_Click(object sender, EventArgs e)
        {
            gp.axis_unit_indirect = gp.axis_unit_indirect == 1 ? 0 : 1;
            redraw_view();
        }

        private void MenuViewCommandLine_Click(object sender, EventArgs e)
        {
            // Not modal; each click opens another command window, and every one of them raises
            // command_event.
            CommandLine dlg = new CommandLine();
            dlg.Owner = this;
            dlg.DoCommand += new EventHandler(command_event);
            dlg.Show();
        }

        private void MenuViewStackProperties_Click(object sender, EventArgs e)
        {
            // One stack dialog at a time: an open one is brought to the front, a disposed one is
            // replaced.
            if (stack_dlg != null && !stack_dlg.IsDisposed)
            {
                stack_dlg.Activate();
                return;
            }
            stack_dlg = new StackDialog();
            stack_dlg.Owner = this;
            // Values go to the dialog as text formatted with the current culture.
            stack_dlg.offset_y = string.Format("{0}", gp.stack_y_offset);
            stack_dlg.offset_x = string.Format("{0}", gp.stack_x_offset);
            stack_dlg.size_x = string.Format("{0}", gp.stack_x_size);
            stack_dlg.label_type = gp.stack_label_type;
            stack_dlg.x_size_auto = gp.stack_x_size_auto;
            stack_dlg.ScaleUp += new EventHandler(trace_scale_up);
            stack_dlg.ScaleDown += new EventHandler(trace_scale_down);
            stack_dlg.ScaleUpAll += new EventHandler(trace_scale_up_all);
            stack_dlg.ScaleDownAll += new EventHandler(trace_scale_down_all);
            stack_dlg.Rescale += new EventHandler(rescale_stack);
            stack_dlg.Apply += new EventHandler(trace_apply);
            stack_dlg.DisplayColour += new EventHandler(display_colour_apply);
            stack_dlg.PrintColour += new EventHandler(print_colour_apply);
            stack_dlg.StackClose += new EventHandler(trace_dialog_close);
            stack_dlg.Show();
        }

        /// <summary>
        /// Adds a spectrum to the stack as a new trace at the given vertical scale, as the array
        /// processing does.
        /// </summary>
        private void add_trace(double[] spectrum, double yscale)
        {
            // A null spectrum or a full stack of MAX_TRACES traces adds nothing.
            if (spectrum == null || gp.n_traces >= MAX_TRACES)
                return;
            gp.stack_trace[gp.n_traces] = new trace(gp, q);
            gp.stack_trace[gp.n_traces].yscale = yscale;
            // Copies at most q.SI points; e.g. a 32768-point array with SI 16384 copies the first
            // 16384 into the trace's own data array.
            Array.Copy(spectrum, gp.stack_trace[gp.n_traces].data, Math.Min(spectrum.Length, q.SI));
            gp.n_traces++;
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// The spectrum keeps expt_scale and the simulation calc_scale, so each trace is drawn at
        /// the height it had.
        /// </summary>
        private void MenuViewCopyExpt_Click(object sender, EventArgs e) { add_trace(gp.data_array, gp.expt_scale); }

        private void MenuViewCopySimulated_Click(object sender, EventArgs e) { add_trace(gp.calc_array, gp.calc_scale); }

        private void MenuViewDeleteTrace_Click(object sender, EventArgs e)
        {
            // Removes only the last trace; its slot is reused by the next add_trace.
            if (gp.n_traces > 0)
                gp.n_traces--;
            DrawingPanel.Invalidate();
        }

        private void MenuViewDeleteTraces_Click(object sender, EventArgs e)
        {
            gp.n_traces = 0;
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// The arithmetic between the spectrum and the simulation works point by point over the
        /// shorter of the two.
        /// </summary>
        private void MenuViewCopySimToExpt_Click(object sender, EventArgs e) { combine(gp.calc_array, gp.data_array, false); }

        private void MenuViewCopyExptToSim_Click(object sender, EventArgs e)
        {
            // Without a simulation, calc buffers are allocated and take the spectrum's vertical
            // scale, so the copy is drawn at the same height.
            if (gp.calc_array == null && gp.data_array != null)
            {
                util.alloc_calc(gp, p, q);
                gp.calc_scale = gp.expt_scale;
            }
            combine(gp.data_array, gp.calc_array, false);
        }

        private void MenuViewAddSimToExpt_Click(object sender, EventArgs e) { combine(gp.calc_array, gp.data_array, true); }

        private void combine(double[] from, double[] to, bool add)
        {
            if (from == null || to == null)
                return;
            // E.g. a 16384-point source and an 8192-point target: only the first 8192 target
            // points are written.
            for (int i = 0; i < Math.Min(from.Length, to.Length); i++)
                to[i] = add ? to[i] + from[i] : from[i];
            DrawingPanel.Invalidate();
        }

        /// <summary>
        /// Copies the displayed range into a new inset box, shown as a child window over the
        /// drawing panel; moving or sizing the window places the inset on the printed page.
        /// </summary>
        private void MenuViewCopyToInset_Click(object sender, EventArgs e)
        {
            // At most MAX_BOXES insets; once reached, the click is refused with a message.
            if (gp.n_boxes >= MAX_BOXES)
            {
                util.show_error(string.Format("At most {0} insets", MAX_BOXES));
                return;
            }
            // n is both the slot in print_inset_box and the number passed to the window.
            int n = gp.n_boxes;
            gp.print_inset_box[n] = new box(gp);
            gp.print_inset_box[n].freq1 = gp.freq1;
            gp.print_inset_box[n].freq2 = gp.freq2;
            inset_window inset = new inset_window(gp, sp, q, q_f1, n);
            inset.Sized += new EventHandler(inset_sized_event);
            inset.InsetClosed += new EventHandler(inset_closed_event);
            // The window sits in the right half of the panel at a third of its size; a 900 x 600
            // panel at (0, 0) gives a 300 x 200 window at (450, 20).
            inset.SetBounds(DrawingPanel.Left + DrawingPanel.Width / 2, DrawingPanel.Top + 20,
                DrawingPanel.Width / 3, DrawingPanel.Height / 3);
            Controls.Add(inset);
            inset.BringToFront();
            inset.Show();
            // The size handler runs once here with the starting bounds, as it would after a move
            // or resize.
            inset_sized_event(inset, e);
        }

        /// <summary>
        /// Edits the three regions of interest, in ppm.
        /// </summary>
        private void MenuViewDefineROI_Click(object sender, EventArgs e)
        {
            ROI_dialog dlg = new ROI_dialog();
            dlg.roi_1_f2_left = roi_text(gp.roi_1_f2_left);
            dlg.roi_1_f2_right = roi_text(gp.roi_1_f2_right);
            dlg.roi_1_f1_left = roi_text(gp.roi_1_f1_left);
            dlg.roi_1_f1_right = roi_text(gp.roi_1_f1_right);
            dlg.roi_2_f2_left = roi_text(gp.roi_2_f2_left);
            dlg.roi_2_f2_right = roi_text(gp.roi_2_f2_right);
            dlg.roi_2_f1_left = roi_text(gp.roi_2_f1_left);
            dlg.roi_2_f1_right = roi_text(gp.roi_2_f1_right);
            dlg.roi_3_f2_left = roi_text(gp.roi_3_f2_left);
            dlg.roi_3_f2_right = roi_text(gp.roi_3_f2_right);
            dlg.roi_3_f1_left = roi_text(gp.roi_3_f1_left);
            dlg.roi_3_f1_right = roi_text(gp.roi_3_f1_right);
            // Cancel keeps all twelve limits. On OK each one is read on its own, so one bad entry
            // does not block the others.
            if (dlg.ShowDialog() != DialogResult.OK) return;
            roi_read(dlg.roi_1_f2_left, ref gp.roi_1_f2_left);
            roi_read(dlg.roi_1_f2_right, ref gp.roi_1_f2_right);
            roi_read(dlg.roi_1_f1_left, ref gp.roi_1_f1_left);
            roi_read(dlg.roi_1_f1_right, ref gp.roi_1_f1_right);
            roi_read(dlg.roi_2_f2_left, ref gp.roi_2_f2_left);
            roi_read(dlg.roi_2_f2_right, ref gp.roi_2_f2_right);
            roi_read(dlg.roi_2_f1_left, ref gp.roi_2_f1_left);
            roi_read(dlg.roi_2_f1_right, ref gp.roi_2_f1_right);
            roi_read(dlg.roi_3_f2_left, ref gp.roi_3_f2_left);
            roi_read(dlg.roi_3_f2_right, ref gp.roi_3_f2_right);
            roi_read(dlg.roi_3_f1_left, ref gp.roi_3_f1_left);
            roi_read(dlg.roi_3_f1_right, ref gp.roi_3_f1_right);
        }

        private static string roi_text(double ppm)
        {
            // F3 with num_format, the same format roi_read parses with.
            return string.Format(num_format, "{0:F3}", ppm);
        }

        /// <summary>
        /// A value that does not parse is reported and the old one kept.
        /// </summary>
        private static void roi_read(string text, ref double ppm)
        {
            try { ppm = Convert.ToDouble(text, num_format); }
            catch (Exception ex) { util.show_and_log("Invalid ROI limit: " + text, ex.Message); }
        }

        private void MenuROI_Click(object sender, EventArgs e)
        {
            // Any sender other than MenuROI_1 or MenuROI_2 zooms to region 3.
            if (sender == MenuROI_1) zoom_roi(gp.roi_1_f2_left, gp.roi_1_f2_right, gp.roi_1_f1_left, gp.roi_1_f1_right);
            else if (sender == MenuROI_2) zoom_roi(gp.roi_2_f2_left, gp.roi_2_f2_right, gp.roi_2_f1_left, gp.roi_2_f1_right);
            else zoom_roi(gp.roi_3_f2_left, gp.roi_3_f2_right, gp.roi_3_f1_left, gp.roi_3_f1_right);
        }

        /// <summary>
        /// Shows a region given in ppm; the view before it stays available to LastButton.
        /// </summary>
        private void zoom_roi(double f2_left, double f2_right, double f1_left, double f1_right)
        {
            // The old limits go to the last_ fields first. ppm times SF then gives the axis value,
            // e.g. 4.5 ppm with SF 500 gives 2250.
            gp.last_freq1 = gp.freq1;
            gp.last_freq2 = gp.freq2;
            gp.last_freq1_indirect = gp.freq1_indirect;
            gp.last_freq2_indirect = gp.freq2_indirect;
            gp.freq1 = f2_left * q.SF;
            gp.freq2 = f2_right * q.SF;
            // F1 limits apply only in the 2D view; in 1D they are ignored, though the old F1 range
            // is still saved above.
            if (gp.display_mode == 1)
            {
                gp.freq1_indirect = f1_left * indirect_par().SF;
                gp.freq2_indirect = f1_right * indirect_par().SF;
            }
            redraw_view();
        }

        /// <summary>
        /// Shows the raw data (FID or 2D increments) of the current data set.
        /// </summary>
        private void MenuViewFID_Display_Click(object sender, EventArgs e)
        {
            // Raw data is required, fid for 1D and ser for 2D or 3D; otherwise the click does
            // nothing.
            if ((q.data_mode == 0 && gp.fid == null) || (q.data_mode != 0 && gp.ser == null)) return;
            gp.display_mode = 3;
            // The raw data is scaled to 80 % of the height as spectra are, from raw_max.
            gp.fid_scale = gp.dysize * 0.8 / gp.raw_max;
            set_view_buttons();
            // The Full button's handler shows the whole range, which in this mode is the whole
            // FID.
            FullButton_Click(sender, e);
        }

        private void MenuView_3D_XY_Click(object sender, EventArgs e)
        {
            set_plane_mode(1);
        }

        private void MenuView_3D_XZ_Click(object sender, EventArgs e)
        {
            set_plane_mode(0);
        }

        private void toolStripPlaneMinus_Click(object sender, EventArgs e)
        {
            show_plane(gp.current_plane - 1);
        }

        private void toolStripPlanePlus_Click(object sender, EventArgs e)
        {
            show_plane(gp.current_plane + 1);
        }

        /// <summary>
        /// mode_3D 1 shows XY planes (indirect axis q_f2), 0 shows XZ planes (indirect axis q_f1).
        /// </summary>
        private void set_plane_mode(int mode)
        {
            if (q.data_mode != 2) return;
            // The mode is switched on trial; if plane 0 cannot be shown, the old mode comes back
            // and the frequency range is left as it was.
            int old_mode = gp.mode_3D;
            gp.mode_3D = mode;
            if (!show_plane(0))
            {
                gp.mode_3D = old_mode;
                return;
            }
            // Full range of the new indirect axis, as the 2D opener sets it for q_f1.
            gp.freq1_indirect = indirect_par().offset;
            gp.freq2_indirect = indirect_par().offset - indirect_par().SW * indirect_par().SFO1;
        }

        /// <summary>
        /// Loads a processed plane of 3D data: from the XYZ cube once all three dimensions are
        /// processed, otherwise from the plane files in SW_3D. Returns false if there is none.
        /// </summary>
        private bool show_plane(int plane)
        {
            if (q.data_mode != 2) return false;
            bool xy = gp.mode_3D == 1;
            data_par q_ind = indirect_par();
            // The cube is used only once all three dimensions are processed and Proc_3D.XYZ
            // exists; XY planes are then counted along array dimension 2, XZ planes along
            // dimension 1. Otherwise the count is q_f1.TD for XY and q_f2.TD for XZ.
            bool cube = gp.dimensions_processed == 3 && Proc_3D.XYZ != null;
            int n_planes = cube ? Proc_3D.XYZ.GetLength(xy ? 2 : 1) : (xy ? q_f1.TD : q_f2.TD);
            // Out-of-range requests change nothing; e.g. Plus on the last plane returns false.
            if (plane < 0 || plane >= n_planes) return false;
            // The rows are reallocated when their shape is not indirect SI by direct SI, e.g.
            // after switching between XY and XZ planes of different sizes.
            if (gp.rows_real == null || gp.rows_real.GetLength(0) != q_ind.SI || gp.rows_real.GetLength(1) != q.SI)
                util_2D.alloc_rows(q_ind.SI, q.SI, gp, q, q_ind);
            if (cube && xy) util_3D.load_XY_plane(plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_ind.SI);
            else if (cube) util_3D.load_XZ_plane(plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_ind.SI);
            else if ((xy ? file_util_3D.load_plane_XYt(plane, gp, q, q_ind) : file_util_3D.load_plane_XZt(plane, gp, q, q_ind)) <= 0)
                return false;
            // The plane number and the view change only after a successful load.
            gp.current_plane = plane;
            util_2D.calc_scale_factors_2D(gp, q, q_ind);
            gp.display_mode = 1;
            // Shown counting from one: plane 0 appears as "Plane 1".
            StatusStripLabel3.Text = string.Format("   Plane {0}", plane + 1);
            set_view_buttons();
            redraw_view();
            return true;
        }

        private void MenuViewContoursLog_Click(object sender, EventArgs e)
        {
            gp.level_spacing_increment = 1;
            new_levels();
        }

        private void MenuViewContoursLinear_Click(object sender, EventArgs e)
        {
            gp.level_spacing_increment = 0;
            new_levels();
        }

        /// <summary>
        /// Coarse and Fine change the ratio of log-spaced levels; it stays above 1.04 as in
        /// util_2D.rescale_ceiling_2D.
        /// </summary>
        private void MenuViewContoursCoarse_Click(object sender, EventArgs e)
        {
            // Coarse has no upper limit here.
            gp.level_spacing_factor += 0.1;
            new_levels();
        }

        private void MenuViewContoursFine_Click(object sender, EventArgs e)
        {
            // Fine subtracts only above 1.14, so the factor stays above 1.04; e.g. 1.15 becomes
            // 1.05, and 1.05 then stays.
            if (gp.level_spacing_factor > 1.14) gp.level_spacing_factor -= 0.1;
            new_levels();
        }

        private void new_levels()
        {
            // Levels are rebuilt from the spacing increment and factor, then the view is redrawn.
            util_2D.calc_default_levels_2D(gp);
            redraw_view();
        }

        /// <summary>
        /// Overlay 2D shows a copy of the present 2D spectrum beside it, so later processing can be
        /// compared with it; a second click removes it.
        /// </summary>
        private void MenuViewOverlay2D_Click(object sender, EventArgs e)
        {
            // If the overlay is on, only the flag is cleared. If it is off and there are no
            // processed rows, the click does nothing.
            if (gp.overlay_2D)
            {
                gp.overlay_2D = false;
                redraw_view();
            }
            else if (gp.rows_real != null)
                show_beside(gp, q, q_f1, gp.pos_level, gp.neg_level);
        }

        /// <summary>
        /// Shows the 2D spectrum held by workspace n beside the present one.
        /// </summary>
        private void Dual_WS_Click(object sender, EventArgs e)
        {
            // Position of the clicked item among the seven; workspaces count from 0 and are shown
            // as n + 1.
            int n = Array.IndexOf(new object[] { Dual_WS1, Dual_WS2, Dual_WS3, Dual_WS4, Dual_WS5, Dual_WS6, Dual_WS7 }, sender);
            // Both the has_data flag and processed rows are required.
            if (!ws[n].has_data || ws[n].gp.rows_real == null)
            {
                StatusStripLabel2.Text = string.Format("Workspace {0} holds no 2D spectrum", n + 1);
                return;
            }
            show_beside(ws[n].gp, ws[n].q, ws[n].q_f1, ws[n].pos_level, ws[n].neg_level);
        }

        private void WS_Button_Click(object sender, EventArgs e)
        {
            // Buttons map to workspaces 0 to 6 by position.
            switch_ws(Array.IndexOf(new object[] { WS1_Button, WS2_Button, WS3_Button, WS4_Button, WS5_Button, WS6_Button, WS7_Button }, sender));
        }

        private void ToolBarWorkSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!toolbar_updating) switch_ws(ToolBarWorkSpace.SelectedIndex);
        }

        /// <summary>
        /// The live parameters, data and tables are kept in ws[active_ws]; then ws[n]'s objects and
        /// copied tables are brought back into the live ones, which dialogs and other objects go on
        /// holding. A workspace not used yet holds what the program started with, so it starts empty.
        /// </summary>
        private void switch_ws(int n)
        {
            // Same workspace: nothing to store or restore.
            if (n == active_ws)
                return;
            bool has_data = ws[active_ws].has_data;
            // has_data is read before and set after, so the new WorkSpace object keeps the slot's
            // flag.
            ws[active_ws] = new WorkSpace(gp, p, q, p_f1, q_f1, sp);
            ws[active_ws].has_data = has_data;
            active_ws = n;
            WorkSpace w = ws[n];
            // Reflection copies every instance field, public or not, from each stored object into
            // the live object of the same role, so the live references stay the same objects.
            // Fields that hold references are copied as references, so the live object and the
            // stored one then point at the same objects.
            object[] from = { w.gp, w.p, w.q, w.p_f1, w.q_f1, w.sp }, to = { gp, p, q, p_f1, q_f1, sp };
            for (int i = 0; i < to.Length; i++)
                foreach (FieldInfo f in to[i].GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(to[i], f.GetValue(from[i]));
            // Tables are copied element by element into the live gp's arrays, which keeps gp's own
            // array objects. Lengths come from the stored copies, so each live array must be at
            // least as long.
            Array.Copy(w.pos_level, gp.pos_level, w.pos_level.Length);
            Array.Copy(w.neg_level, gp.neg_level, w.neg_level.Length);
            Array.Copy(w.peaks, gp.peaks, w.peaks.Length);
            Array.Copy(w.integrals, gp.integrals, w.integrals.Length);
            Array.Copy(w.stack_trace, gp.stack_trace, w.stack_trace.Length);
            Array.Copy(w.print_inset_box, gp.print_inset_box, w.print_inset_box.Length);
            SW_main_Resize();  // the panel's size, not the one the workspace was kept with
            // update_toolbar sets the workspace combo with the guard on, so it does not call
            // switch_ws again.
            update_toolbar();
            redraw_view();
        }

        /// <summary>
        /// The copy is drawn with the contour levels and colours of its source.
        /// </summary>
        private void show_beside(global_par g, data_par q_2D, data_par q_2D_f1, level[] pos, level[] neg)
        {
            // A new ovl_2D replaces any earlier overlay.
            second_2D = new ovl_2D(g, q_2D, q_2D_f1);
            // Each level is copied through Clone. The loop length is second_2D.pos_level.Length,
            // used for neg_level too, so both source arrays need at least that many entries.
            for (int i = 0; i < second_2D.pos_level.Length; i++)
            {
                second_2D.pos_level[i] = (level)pos[i].Clone();
                second_2D.neg_level[i] = (level)neg[i].Clone();
            }
            gp.overlay_2D = true;
            redraw_view();
        }
    }
}
