// SW_main.cs  Main program to control simulation
//
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Printing;


namespace SpinWorks
{
    public partial class SW_main : System.Windows.Forms.Form
    {
		/// <summary>
		/// Writes the displayed trace to a user-chosen text file, or the raw time-domain data when
		/// display_mode is 3. It returns before showing the dialog if no spectrum array exists. If
		/// the file cannot be created, it shows the error with the path and writes nothing.
		/// </summary>
		private void MenuFileDumpXY_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dump_file = new SaveFileDialog();
			dump_file.Title = "Dump XY data points to file (dmfit ascii format)";

			if(gp.data_array == null) return;

			dump_file.InitialDirectory = q.data_folder;
			if(dump_file.ShowDialog() == DialogResult.Cancel) return;

			StreamWriter xy_file;
			try  { xy_file = new StreamWriter(dump_file.FileName); }
			catch (Exception err) 
			{ MessageBox.Show(String.Format("{0}\n{1}", err.Message, dump_file.FileName), "SpinWorks 4",
				MessageBoxButtons.OK, MessageBoxIcon.Error);  
			return; }
			// The title line comes first in both branches, so the file starts with it whether a
			// spectrum or raw data follows.
			xy_file.WriteLine("ti: {0}", gp.plot_title);

			int i1, i2, j;
			double acq_time;
			int i;

			// Any display mode other than 3 dumps the processed spectrum between the two frequency
			// limits, one point per line.
			if(gp.display_mode != 3)
			{
				xy_file.WriteLine(String.Format(num_format, "##frequency {0:F7}", q.SFO1));  // frequency is always in Hz
				xy_file.WriteLine(String.Format(num_format, "##phase_0 {0:F4}", q.PHC0));  // in degrees
				xy_file.WriteLine(String.Format(num_format, "##phase_1 {0:F4}", q.PHC1));  // in degrees

				// check_order is called before the limits are turned into indexes, so that i1 can
				// run up to i2. For example, offset 4000 Hz, freq1 3000 Hz and hzperpt 0.5 give i1
				// = 2000.
				util.check_order(gp);
				i1 = (int) ((q.offset - gp.freq1)/q.hzperpt);
				i2 = (int) ((q.offset - gp.freq2)/q.hzperpt);
				// Clamping keeps both indexes inside 0..SI-1 when the view limits lie past the
				// ends of the spectrum.
				if(i1 < 0) i1 = 0;
				if(i2 >= q.SI) i2 = q.SI -1;

				for(j=i1; j <= i2; j++)
				{
					// When axis_unit is 1, the x value is divided by SF, which turns the point's
					// Hz position into that unit. Otherwise the x value is the Hz position itself.
					// Intensities are divided by 1000 in both branches.
					if (gp.axis_unit == 1)
						xy_file.WriteLine(String.Format(num_format, "{0:F5}  {1:F3}  {2:F3}", (q.offset - j*q.hzperpt)/q.SF, gp.data_array[j]/1000.0, gp.i_data_array[j]/1000.0));
					else
						xy_file.WriteLine(String.Format(num_format, "{0:F3}  {1:F3}", q.offset - j*q.hzperpt, gp.data_array[j]/1000.0, gp.i_data_array[j]/1000.0));
				}
			}

			// dump simpson fid
			else if (gp.display_mode == 3)
			{
				// The total time is half of TD divided by the sweep width. For example, SW*SF =
				// 10000 and TD = 2048 give 0.5*0.0001*2048 = 0.1024 s.
				acq_time = 0.5*(1/(q.SW*q.SF))*q.TD;
				xy_file.WriteLine(String.Format(num_format, "acquisition time = {0:F6}", acq_time));
				// The raw data alternates real and imaginary values, so the loop steps by 2 and
				// writes one pair per line. The time for entry i is i/TD*acq_time, so i = 2 with
				// the numbers above gives 0.0001 s.
				for(i = 0; i<=q.TD-1; i+=2)
				{
					// first slot  2/TD = dwell in seconds; q.TD*q.dwell = total acquisition time in seconds
					xy_file.WriteLine(String.Format(num_format, "{0:F8}   {1:F3}   {2:F3}", 
						(double)i/q.TD*acq_time, gp.fid[i], gp.fid[i+1]));
				}
			}

			// The writer is closed only at the end of this path, which flushes everything written
			// above.
			xy_file.Close();
		}
		/// <summary>
		/// Loads an external time-domain file into the current data. It then shows the file as raw
		/// data by setting display_mode 3, the same mode DumpXY treats as raw.
		/// </summary>
		private void MenuFileReadSimpsonFID_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog simp_file_name = new OpenFileDialog();
			simp_file_name.Title = "Select Simpson FID output file";

			// The dialog opens in the current data folder only when data is already loaded, and in
			// the base folder otherwise.
			if(gp.data_array != null) simp_file_name.InitialDirectory = q.data_folder;
			else simp_file_name.InitialDirectory = gp.base_folder;

			if(simp_file_name.ShowDialog() == DialogResult.Cancel) return;

			// The path, the folder (with the separator appended) and the cleared referencing flag
			// are all set before reading. They stay changed even if the read below fails.
			q.data_path = simp_file_name.FileName;
			FileInfo file_info = new FileInfo(simp_file_name.FileName);
			q.data_folder = file_info.DirectoryName + sep;
			q.simpson_referenced = false;

			// A negative return from the reader means failure, and the display is then left as it
			// was.
			if(Simpson.read_simp_fid(q.data_path, gp, p, q) < 0) return;

			gp.freq1 = q.offset;
			// freq2 lies one full sweep width below freq1, with the width in Hz given by SW*SFO1.
			// The view therefore covers the whole spectrum.
			gp.freq2 = q.offset - q.SW * q.SFO1;
			// The largest data value is scaled to 80% of the panel height. For example, dysize 500
			// and data_max 1e6 give expt_scale 4e-4.
			gp.expt_scale = gp.dysize * 0.8/gp.data_max;

			Cursor = Cursors.Default;
			gp.cursor_flag = 0;
			gp.display_mode = 3;
			set1D();
			DrawingPanel.Invalidate();
		}
		/// <summary>
		/// Reads an external spectrum file and switches to display_mode 0. The vertical scale comes
		/// from calc_max rather than data_max, so the loaded trace is scaled as the calculated
		/// trace.
		/// </summary>
		private void MenuFileReadSimpsonSpectrum_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog simp_file_name = new OpenFileDialog();
			simp_file_name.Title = "Select Simpson spectrum output file";

			if(gp.data_array != null) simp_file_name.InitialDirectory = q.data_folder;
			else simp_file_name.InitialDirectory = gp.base_folder;

			if(simp_file_name.ShowDialog() == DialogResult.Cancel) return;
			if(Simpson.read_simp_spect(simp_file_name.FileName, gp, p, q) < 0) return;

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SW * q.SFO1;
			gp.calc_scale = gp.dysize * 0.8/gp.calc_max;

			Cursor = Cursors.Default;
			gp.cursor_flag = 0;
			gp.display_mode = 0;
			DrawingPanel.Invalidate();
		}
		/// <summary>
		/// Lets the user pick from the recent-files list and opens the chosen entry through
		/// OpenSelectedFile.
		/// </summary>
		private void MenuFileRecentDataSets_Click(object sender, System.EventArgs e)
		{
			RecentFileDialog file_dlg = new RecentFileDialog(file_obj);
			// The dialog font is enlarged only for the two larger screen font heights the form
			// uses.
			if(font_height == 14 || font_height == 16)
				file_dlg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			if(file_dlg.ShowDialog() == DialogResult.Cancel) return;
			// An index outside 0..n_files-1, including a negative one, is ignored, so file_path is
			// never read out of range.
			if(file_dlg.index < 0 || file_dlg.index >= file_obj.n_files) return;

			string FileName = file_obj.file_path[file_dlg.index];

			OpenSelectedFile(FileName);
		}
		/// <summary>
		/// Opens a data set by throwing away all parameter objects, choosing a reader from
		/// data_type and data_mode, and then resetting scales, titles and the recent-files list.
		/// </summary>
		private void OpenSelectedFile(string FileName)
		{
			Cursor = Cursors.WaitCursor;
            StatusStripLabel1.Text = "Opening Data Set";
			StatusStrip.Refresh();

			// Integral regions are cleared unless the user has asked to keep them across data
			// sets.
			gp.new_data();
			if(gp.retain_integral_regions == false) gp.n_integrals = 0;
			// The format and dimension are saved before the parameter objects are rebuilt and then
			// restored. Without this, the new data_par objects would lose the format chosen
			// earlier.
			int save_data_type = q.data_type;
			int save_data_mode = q.data_mode;
			//initialize parameters - values set in setparams
			p = new data_par();
			q = new data_par();
			p_f1 = new data_par();
			q_f1 = new data_par();
			p_f2 = new data_par();
			q_f2 = new data_par();
			q.data_type = save_data_type;
			q.data_mode = save_data_mode;
			p.lp = 0;
			p_f1.lp = 0;
			p.fcor = 0.5;

			// With auto-detection on, get_data_type can overwrite the restored data_type and
			// data_mode from the file itself.
			if(auto_data_format == true) get_data_type(FileName);

			// Dispatch is on the pair data_type and data_mode. For data_type 4 and 7, every mode
			// goes to one reader. For data_type 6, modes 1 and 2 share a reader.
			if(q.data_type == 1 && q.data_mode == 0) FileOpenVarian(FileName);
			else if(q.data_type == 1 && q.data_mode == 1) FileOpenVarian_2D(FileName);
			else if(q.data_type == 1 && q.data_mode == 2) FileOpenVarian_3D(FileName);
			else if(q.data_type == 0 && q.data_mode == 0) FileOpenBruker(FileName);
			else if(q.data_type == 0 && q.data_mode == 1) FileOpenBruker_2D(FileName);
			else if(q.data_type == 0 && q.data_mode == 2) FileOpenBruker_3D(FileName);
			else if(q.data_type == 2 && q.data_mode == 0) FileOpenJEOL_1D(FileName);
			else if(q.data_type == 2 && q.data_mode == 1) FileOpenJEOL_2D(FileName);
			else if(q.data_type == 3 && q.data_mode == 0) FileOpenTECMAG_1D(FileName);
			else if(q.data_type == 4                    ) FileOpenJDX(FileName);
			else if(q.data_type == 7                    ) FileOpenCDFF(FileName);
			else if(q.data_type == 6 && (q.data_mode == 1 || q.data_mode == 2) ) FileOpenNMRPipe(FileName);
			else if(q.data_type == 6 && q.data_mode == 0) FileOpenNMRPipe_1D(FileName);
			else if(q.data_type == 8 && (q.data_mode == 0 || q.data_mode == 1) ) FileOpenMagritek(FileName);

			else
			{
				// An unknown combination returns here, before raw_max, the title, the recent-files
				// list and the scales are updated.
				util.show_and_log("Unknown File Format", FileName);
				return;
			}

			// In modes 1 and 2 the maximum is taken over the whole multi-row data set. Otherwise
			// it is a scan of the 1D raw data from index 4 to TD-1.
			if(q.data_mode == 1 || q.data_mode == 2)  gp.raw_max = util_2D.max_ser(gp, q, q_f1);
			else gp.raw_max = util.dscan(gp.fid, q.TD, 4, q.TD-1);

			gp.v_rescale = true;
			// For data_type 0 and 1 the window title shows the data folder, and for other types it
			// shows the file path.
			if(q.data_type == 0 || q.data_type == 1)
				Text = SW_main.version + q.data_folder;
			else
				Text = SW_main.version + q.data_path;
			update_toolbar();
			// The file is added to the recent-files list only after a successful dispatch.
			file_obj.add_file(FileName, q.pulse_sequence, gp.plot_title);

			Cursor = Cursors.Default;
            StatusStripLabel1.Text = "Ready";
			StatusStripLabel4.Text = String.Format("{0}  {1} scans", q.pulse_sequence, q.NS);

			// if file_name = "fid" or "ser", pop off 3 characters from data_folder
			FileInfo file_info = new FileInfo(FileName);
			string file_name = file_info.Name;
			if(q.data_type == 0 && (Object.Equals(file_name, "fid") || Object.Equals(file_name, "ser")) )
				gp.base_folder = q.data_folder.Remove(q.data_folder.Length - 3, 3);

			// Raw data is scaled so its largest point fills 80% of the panel. The time axis runs
			// over TD/2 complex points at one dwell each, so TD = 2048 gives 1024 dwells.
			if(gp.display_mode == 3) // raw data
			{
				gp.fid_scale = gp.dysize * 0.8 / gp.raw_max;
				gp.t1 = 0.0;
				gp.t2 = (q.TD/2)*q.dwell;
			}
			else
				gp.expt_scale = gp.dysize * 0.8 / gp.data_max;

			// SW_Hz must be set before any peak or integral loading that might use the sweep width
			// in Hz.
			q.SW_Hz = q.SW * q.SFO1;  // calculate Hertz value of sweep width
			// read 1D peaks and integrals automatically from toolbox folder
			if(q.data_mode == 0 && gp.display_mode == 0)
			{
				// Saved peaks and integrals are loaded only for 1D data shown as a spectrum.
				file_util.read_1D_peaks(gp, q);
				load_1D_integ();
			}

			saveToolStripButton.Enabled = true;
			Cursor = Cursors.Default;
			DrawingPanel.Invalidate();
		}

		private void MenuFileExit_Click(object sender, System.EventArgs e)
		{
			util.log_error(version + " exiting from File menu ***\n");
			this.Close();
		}
		/// <summary>
		/// Asks for confirmation and cancels the close if the answer is No. The log entry, the
		/// registry settings and the recent-files list are written either way, each time a close is
		/// attempted.
		/// </summary>
		private void SW_main_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(MessageBox.Show("Exit SpinWorks?\n(save processed data first, if desired)", "SpinWorks 4",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				e.Cancel = true;

			util.log_error(version + " exiting from System menu ***\n");

			registry_util.set_registry_values(gp, q, false);	// setting this here prevents exit from within some dialogs

			// store the mru list in system registry
			registry_util.write_mru_reg(file_obj);
		}
		private void helpToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{

		}
		private void MenuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutBox about = new AboutBox();
			about.ShowDialog();
		}
		private void MenuHelpViewManual_Click(object sender, System.EventArgs e)
		{
			// The manual is opened by handing its path to the shell, which starts whatever program
			// is associated with the file type.
			String help_name = gp.module_folder + sep + "SpinWorks_4.pdf";
			if(gp.log_on == true) util.log_error(help_name);

			// A missing file or a missing associated program raises an exception. It is shown to
			// the user and also logged.
			try  { System.Diagnostics.Process.Start(help_name); }
			catch (Exception err) 
			{ MessageBox.Show(String.Format("Cannot open PDF help file: \n{0} \n{1}", help_name, err.Message), "SpinWorks 4",
				MessageBoxButtons.OK, MessageBoxIcon.Error);  
			util.log_error(String.Format("Cannot open PDF help file: \n   {0} \n   {1}", help_name, err.Message));  }
		}
		/// <summary>
		/// Same as the handler above, but for the .docx manual.
		/// </summary>
		private void MenuHelpViewManual_doc_Click(object sender, System.EventArgs e)
		{
			String help_name = gp.module_folder + sep + "SpinWorks.docx";
			if(gp.log_on == true) util.log_error(help_name);

			try  { System.Diagnostics.Process.Start(help_name); }
			catch (Exception err) 
			{ MessageBox.Show(String.Format("Cannot open Word (.docx) help file: \n{0} \n{1}", help_name, err.Message), "SpinWorks 4",
				MessageBoxButtons.OK, MessageBoxIcon.Error);  
			util.log_error(String.Format("Cannot open Word (.docx) help file: \n   {0} \n   {1}", help_name, err.Message));  }
		}
		/// <summary>
		/// The toolbar help button opens the same manual as the menu item.
		/// </summary>
		private void helpToolStripButton_Click(object sender, System.EventArgs e)
		{
			MenuHelpViewManual_Click(sender, e);
		}


		// popup command window event handler
		private void command_event(object sender, System.EventArgs e)
		{
			// The text is split on both spaces and '=', so "lb 2" and "lb=2" parse the same. Empty
			// pieces are dropped, so repeated separators do not add tokens.
			char[] delims = {' ', '='};
            string[] tokens = command_line.Split(delims, StringSplitOptions.RemoveEmptyEntries);
            int n_tok = tokens.Length;

			// Input with more than two tokens matches neither block below and does nothing.
			if(n_tok == 0) return;

			// 1-term commands: here separate commands by space or equal sign
			if(n_tok == 1)
			{
				// One-token commands are compared by exact, case-sensitive string equality. Most
				// of them just call the matching menu or button handler.
				if(Object.Equals(tokens[0], "open")) MenuFileOpen_Click(sender, e);

				// menu shortcuts
				else if(Object.Equals(tokens[0], "ft")) MenuProcessingFT_Click(sender, e);
				else if(Object.Equals(tokens[0], "ef")) MenuProcessingWFT_Click(sender, e);
				else if(Object.Equals(tokens[0], "efp") || Object.Equals(tokens[0], "wft")) MenuProcessingWFTPH_Click(sender, e);
				else if(Object.Equals(tokens[0], "process") || Object.Equals(tokens[0], "proc")) ProcessButton_Click(sender, e);
				else if(Object.Equals(tokens[0], "pk") || Object.Equals(tokens[0], "phase") ) SoftButton3_Click(sender, e);
				else if(Object.Equals(tokens[0], "pk_f1") || Object.Equals(tokens[0], "phase_f1") ) SoftButton4_Click(sender, e);
				else if(Object.Equals(tokens[0], "abs")) MenuProcessingABS_LS_Click(sender, e);
				else if(Object.Equals(tokens[0], "fabs")) MenuProcessingFABS_Click(sender, e);
				else if(Object.Equals(tokens[0], "rev")) MenuProcessingReverse1D_Click(sender, e);
				else if(Object.Equals(tokens[0], "hw")) MenuProcessingHOGWASH_Click(sender, e);
				else if(Object.Equals(tokens[0], "sim")) MenuSimulationRunNUMMRIT_Click(sender, e);
				else if(Object.Equals(tokens[0], "dnmr")) MenuSimulationRunDNMR3_Click(sender, e);
				else if(Object.Equals(tokens[0], "mexico")) MenuSimulationRunMexico_Click(sender, e);
				else if(Object.Equals(tokens[0], "edp") || Object.Equals(tokens[0], "edproc"))
					MenuEditProcessingParameters_Click(sender, e);
				else if(Object.Equals(tokens[0], "edplot")) MenuEditPlotOptions_Click(sender, e);
				else if(Object.Equals(tokens[0], "edtitle") || Object.Equals(tokens[0], "setti")) MenuEditPlotTitle_Click(sender, e);
				else if(Object.Equals(tokens[0], "edshifts")) MenuSpinSystemEditShifts_Click(sender, e);
				else if(Object.Equals(tokens[0], "edj")) MenuSpinSystemEditJ_Click(sender, e);
				else if(Object.Equals(tokens[0], "edd")) MenuSpinSystemEditD_Click(sender, e);
				else if(Object.Equals(tokens[0], "edsim")) MenuSpinSystemEditOptions_Click(sender, e);
				else if(Object.Equals(tokens[0], "vf2")) file_util.f2_as_2D_indirect = true;
				else if(Object.Equals(tokens[0], "vf1")) file_util.f2_as_2D_indirect = false;

				else
				{
					// An unrecognized command only reports on the status strip, and the method
					// then returns.
					StatusStripLabel2.Text = "Unknown Command";
					StatusStrip.Refresh();
				}
				return;
			}

			// 2-term commands
			if(n_tok == 2)
			{
				// The two-token setters that follow only change processing parameters. Nothing is
				// reprocessed until a processing command runs. A value that fails to convert shows
				// the error and leaves the parameter unchanged.
				if(Object.Equals(tokens[0], "size") || Object.Equals(tokens[0], "si") || Object.Equals(tokens[0], "fn"))
				{
					try { p.SI = Convert.ToInt32(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "lb"))
				{
					try { p.LB = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "gf"))
				{
					try { p.GB = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "ph0") || Object.Equals(tokens[0], "phase0") || Object.Equals(tokens[0], "PHC0"))
				{
					try { p.PHC0 = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "ph1") || Object.Equals(tokens[0], "phase1") || Object.Equals(tokens[0], "PHC1"))
				{
					try { p.PHC1 = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "ph0_f1") || Object.Equals(tokens[0], "phase0_f1") || Object.Equals(tokens[0], "PHC0_f1"))
				{
					try { p_f1.PHC0 = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "ph1_f1") || Object.Equals(tokens[0], "phase1_f1") || Object.Equals(tokens[0], "PHC1_f1"))
				{
					try { p_f1.PHC1 = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
				}
				else if(Object.Equals(tokens[0], "vscale") || Object.Equals(tokens[0], "vs"))
				{
					// The typed number is divided by 10000, so "vs 5" sets expt_scale to 0.0005.
					// This branch redraws and returns without calling update_toolbar.
					try { gp.expt_scale = Convert.ToDouble(tokens[1], num_format)/10000.0; }
					catch (Exception e1) { MessageBox.Show(e1.Message); }
					DrawingPanel.Invalidate();
					return;
				}
				else if(Object.Equals(tokens[0], "floor"))
				{
					double floor = 1.0;
					try { floor = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); return; }
					// "floor" passes the same value to both the floor and ceiling rescaling, while
					// "range" below sets only the ceiling.
					util_2D.rescale_floor_2D(floor, gp);
					util_2D.rescale_ceiling_2D(floor, gp);
					gp.new_2D_view = true;
					DrawingPanel.Invalidate();
					return;
				}
				else if(Object.Equals(tokens[0], "range"))
				{
					double ceiling = 1.0;
					try { ceiling = Convert.ToDouble(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); return; }
					util_2D.rescale_ceiling_2D(ceiling, gp);
					gp.new_2D_view = true;
					DrawingPanel.Invalidate();
					return;
				}
				else if(Object.Equals(tokens[0], "re") || Object.Equals(tokens[0], "read") )
				{
					// Loading another experiment number is done only for data_type 0. Any other
					// type ignores the command silently.
					if(q.data_type != 0) return;
					int exno = 1;
					try { exno = Convert.ToInt32(tokens[1], num_format); }
					catch (Exception e1) { MessageBox.Show(e1.Message); return; }

					load_new_exno(exno);
					return;
				}
				else if(Object.Equals(tokens[0], "hadamac"))
				{
					int had_index;
					try { had_index = Convert.ToInt32(tokens[1], num_format); }
					catch (Exception e1) { util.show_and_log(e1.Message); return; }

					// The slices are rebuilt before each linear combination, so every index is
					// combined from freshly extracted slices.
					hadamac.get_had_slices(gp, q, q_f1);
					hadamac.lin_comb_had_slices(had_index, gp, q, q_f1);
					gp.new_2D_view = true;
					DrawingPanel.Invalidate();
					return;
				}
				else if(Object.Equals(tokens[0], "easy"))
				{
					int sub_fact;
					try { sub_fact = Convert.ToInt32(tokens[1], num_format); }
					catch (Exception e1) { util.show_and_log(e1.Message); return; }

					// Each of the first TD/2 entries is added to sub_fact times the entry TD/2
					// later. For example, TD = 8 and sub_fact -1 give fid[i] = old[i] - old[i+4]
					// for i = 0..3, and TD becomes 4.
					double[] save_fid = new double[q.TD];
					for(int i = 0; i < q.TD; i ++) save_fid[i] = gp.fid[i];
					gp.fid = new double[q.TD/2];
					for(int i = 0; i < q.TD/2; i ++)
						gp.fid[i] = save_fid[i] + sub_fact*save_fid[i + q.TD/2];
					// TD and td_eff are halved together so later processing uses the shortened
					// array length.
					q.TD = q.TD/2;
					q.td_eff = q.TD;

					DrawingPanel.Invalidate();
					return;
				}
				
				else
				{
					StatusStripLabel2.Text = "Unknown Command";
					StatusStrip.Refresh();
				}
				// The toolbar shows the typed LB and GB, as Process reads them from there.
				update_toolbar();
			}
		}

		/// <summary>
		/// Before the Simulation menu opens, its items are enabled and checked to match the stored
		/// mode and data state. A calc_mode outside 0..2 leaves those mode items as they were.
		/// </summary>
		private void simulationToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{
			if(sp.calc_mode == 0) // NUMMRIT
			{
				MenuSimulationRunNUMMRIT.Enabled = true;
				MenuSimulationRunDNMR3.Enabled = false;
				MenuSimulationRunMexico.Enabled = false;
				MenuSimulationDNMR.Checked = false;
				MenuSimulationNUMMRIT.Checked = true;
                MenuSimulationDECON.Checked = false;
            }
            else if(sp.calc_mode == 1)
            {
                MenuSimulationRunNUMMRIT.Enabled = true;
                MenuSimulationRunDNMR3.Enabled = true;
                MenuSimulationRunMexico.Enabled = true;
                MenuSimulationDNMR.Checked = true;
                MenuSimulationNUMMRIT.Checked = false;
                MenuSimulationDECON.Checked = false;
            }
            else if (sp.calc_mode == 2)
            {
                MenuSimulationRunNUMMRIT.Enabled = false;
                MenuSimulationRunDNMR3.Enabled = false;
                MenuSimulationRunMexico.Enabled = false;
                MenuSimulationDNMR.Checked = false;
                MenuSimulationNUMMRIT.Checked = false;
                MenuSimulationDECON.Checked = true;
            }

			// Region assignment and the RMS item need both a calculated and an experimental
			// spectrum.
			if(gp.calc_array != null && gp.data_array != null) // simulation has been done
			{
				MenuSimulationAutoAssignRegion.Enabled = true;
				MenuSimulationDeleteAssignedInRegion.Enabled = true;
				MenuSimulationCalc_RMS.Enabled = true;
			}
			else
			{
				MenuSimulationAutoAssignRegion.Enabled = false;
				MenuSimulationDeleteAssignedInRegion.Enabled = false;
				MenuSimulationCalc_RMS.Enabled = false;
			}

			// The deconvolution items are disabled in display_mode 1 or when no spectrum is
			// loaded.
			if(gp.display_mode == 1 || gp.data_array == null)
			{
				MenuSimulationRunDeconvolution.Enabled = false;
				MenuSimulationDeconPanel.Enabled = false;
				MenuSimulationEditDecon.Enabled = false;
				MenuSimulationCopyPicked.Enabled = false;
			}
			else
			{
				MenuSimulationRunDeconvolution.Enabled = true;
				MenuSimulationDeconPanel.Enabled = true;
				MenuSimulationEditDecon.Enabled = true;
				MenuSimulationCopyPicked.Enabled = true;
			}
		}

		/// <summary>
		/// These three handlers only store the mode. The menu's checked and enabled states follow
		/// the next time it opens.
		/// </summary>
		private void MenuSimulationNUMMRIT_Click(object sender, System.EventArgs e)
		{
            sp.calc_mode = 0;
        }

		private void MenuSimulationDNMR_Click(object sender, System.EventArgs e)
		{
            sp.calc_mode = 1;
        }

        private void MenuSimulationDECON_Click(object sender, EventArgs e)
        {
            sp.calc_mode = 2;
        }
    }

}
