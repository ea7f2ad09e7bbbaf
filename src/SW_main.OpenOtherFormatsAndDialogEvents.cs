/*
 * Loads NMR data from several non-native file formats into the shared parameter objects, and
 * handles calibration, simulation-dialog and stacked-trace dialog events for the main window. Each
 * FileOpen method records the data folder and path in q, lets a format helper fill gp, p and q
 * (and p_f1, q_f1 for 2D) from the file, and allocates processing buffers. It then sets the
 * visible frequency window from offset, SW and SFO1, switches the layout with set1D, set2D or
 * set3D, and marks the active workspace as holding data. Calibration rewrites offset and SF in
 * these same objects, so later drawing and saving use the new referencing. Dialog handlers read
 * values back from the sender and redraw through DrawingPanel.Invalidate.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
	public partial class SW_main : Form
	{
		/// <summary>
		/// Opens a JEOL 2D file. A parameter-read result of 2 also loads the 2D fid and selects
		/// display_mode 3. Any result of zero or below aborts with display_mode reset to 0 and the
		/// default cursor restored.
		/// </summary>
		private void FileOpenJEOL_2D(string FileName)
		{
			System.IO.FileInfo file_info = null;
			try
			{
				file_info = new System.IO.FileInfo(FileName);
				// The FileInfo constructor throws on a malformed path, so the catch returns before
				// any parameter or buffer state is changed.
				q.data_folder = file_info.DirectoryName + sep;
			}
			catch (Exception ex)
			{
				util.show_and_log("FileOpenJEOL_2D(): " + q.data_folder, ex.Message);
				return;
			}
			q.data_path = FileName;

			// The reader fills the direct (p, q) and indirect (p_f1, q_f1) parameter sets in one
			// call.
			int result = jdf_util.get_jdf_pars(q.data_path, gp, p, p_f1, q, q_f1);
			if (result <= 0)
			{
				util.show_and_log("FileOpenJEOL_1D(): cannot open JEOL parameter file: ", q.data_path + "\nPossible wrong data format selected?");
				gp.display_mode = 0;
				this.Cursor = Cursors.Default;
				return;
			}
			if (result == 2)
			{
				gp.display_mode = 3;
				if (jdf_util.get_jdf_fid_2D(q.data_path, gp, q, q_f1) <= 0)
				{
					util.show_and_log("FileOpenJEOL_2D(): cannot open JEOL fid file: ", q.data_path);
					gp.display_mode = 0;
					this.Cursor = Cursors.Default;
					return;
				}
			}

			// Allocation comes after the parameter read, so it sees this file's p and q.
			util.alloc_proc(gp, p, q);
			util_2D.load_display_2D_ser(0, gp, q);

			gp.cursor_flag = 0;
			util_2D.calc_scale_factors_2D(gp, q, q_f1);

			if (gp.display_mode == 3)
			{
				gp.freq1 = q.offset;
				gp.freq2 = q.offset - q.TD * q.hzperpt;
			}
			else
			{
				gp.freq1 = q.offset;
			}
			// This sets the full direct range in Hz: offset is the left edge and SW times SFO1 is
			// the width. For example, offset 4000, SW 10 and SFO1 400 give a window from 4000 down
			// to 0.
			gp.freq2 = q.offset - q.SFO1 * q.SW;
			gp.freq1_indirect = q_f1.offset;
			gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;

			p.lp = 0;

			set2D();
			ws[active_ws].has_data = true;
			StatusStripLabel2.Text = "File Opened";

			if (gp.log_on)
				util.log_error(FileName + " Opened", gp.scratch_folder);
		}

		/// <summary>
		/// Reads a JCAMP-DX file. The parameter reader returns a mode: 5 leads to a fid read, 3 to
		/// a spectrum read, and zero or below reports failure. Other positive modes load no data
		/// block here but still set up the 1D view.
		/// </summary>
		private void FileOpenJDX(string FileName)
		{
			int mode = dx_util.read_jdx_pars(FileName, gp, p, q);

			if (mode == 5)
			{
				dx_util.read_jdx_fid(FileName, gp, p, q);
			}
			else if (mode == 3)
			{
				dx_util.read_jdx_spect(FileName, gp, p, q);
			}

			if (mode <= 0)
			{
				util.show_and_log("Cannot read: " + FileName, " Possible corrupt file?\nPossible wrong data format selected?");
				return;
			}

			q.data_path = FileName;

			StatusStripLabel2.Text = String.Format("JDX Read: {0} points", mode);

			gp.cursor_flag = 0;
			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SW * q.SFO1;
			util.hscale(gp);
			util.rescale(gp, q);
			// The largest point is drawn at 80% of the panel height. For example, dysize 700 and
			// data_max 3500 give an expt_scale of 0.16.
			gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
			// Low-intensity files get a larger integral scale: data_max 5 multiplies integ_scale
			// by 10000, 50 by 1000 and 500 by 100. A data_max of 1000 or more leaves it unchanged.
			if (gp.data_max < 10.0)
			{
				gp.integ_scale *= 10000.0;
			}
			else if (gp.data_max < 100.0)
			{
				gp.integ_scale *= 1000.0;
			}
			else if (gp.data_max < 1000.0)
			{
				gp.integ_scale *= 100.0;
			}

			set1D();
			DrawingPanel.Invalidate();

			StatusStripLabel2.Text = "File Opened";
			StatusStrip.Refresh();

			if (gp.log_on)
				util.log_error(FileName + " Opened", gp.scratch_folder);
		}

		/// <summary>
		/// Opens a CDFF file. After the parameters are read, the old fid, processed and calculated
		/// buffers are freed and the processing buffers are reallocated. domain_type and data_mode
		/// then choose between a 1D fid or a 2D ser (display_mode 3) and a spectrum (display_mode
		/// 0).
		/// </summary>
		private void FileOpenCDFF(string FileName)
		{
			System.IO.FileInfo file_info = null;
			try
			{
				file_info = new System.IO.FileInfo(FileName);
				q.data_folder = file_info.DirectoryName + sep;
			}
			catch (Exception ex)
			{
				util.show_and_log("FileOpenCDFF(): " + q.data_folder, ex.Message);
				return;
			}

			q.data_path = FileName;
			int result = file_util.get_cdff_type_2_pars(FileName, gp, p, q, p_f1, q_f1);

			if (result <= 0)
			{
				util.show_and_log("Cannot read: " + FileName, "possible corrupt file?\nPossible wrong data format selected?");
				return;
			}

			util.free_fid(gp);
			util.free_proc(gp);
			util.free_calc(gp);

			util.alloc_proc(gp, p, q);
			// A domain_type of 0 with a data_mode other than 0 or 1, or any other domain_type,
			// loads no data block.
			if (q.domain_type == 0 && q.data_mode == 0)
			{
				gp.display_mode = 3;
				file_util.get_cdff_type_2_fid(FileName, gp.vblock, gp, q);
			}
			else if (q.domain_type == 0 && q.data_mode == 1)
			{
				gp.display_mode = 3;
				file_util.get_cdff_type_2_ser(FileName, gp, q, q_f1);
			}
			else if (q.domain_type == 1)
			{
				gp.display_mode = 0;
				file_util.get_cdff_type_2_spect(FileName, gp.vblock, gp, q);
			}

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SFO1 * q.SW;
			util.hscale(gp);
			util.rescale(gp, q);
			p.lp = 0;

			// With data_mode 1 the layout becomes 2D and the indirect window is set from q_f1;
			// otherwise the view stays 1D.
			if (q.data_mode == 1)
			{
				set2D();
				gp.freq1_indirect = q_f1.offset;
				gp.freq2_indirect = q_f1.offset - q_f1.SFO1 * q_f1.SW;
			}
			else
			{
				set1D();
			}

			ws[active_ws].has_data = true;
			StatusStripLabel2.Text = "File Opened";

			if (gp.log_on)
				util.log_error(FileName + " Opened");
		}

		/// <summary>
		/// Opens a Tecmag 1D file. Here buffers are freed and reallocated before the file is read,
		/// and display_mode 3 is set whether or not the read succeeds.
		/// </summary>
		private void FileOpenTECMAG_1D(string FileName)
		{
			q.data_path = FileName;
			// FileInfo is built without a try block here, so an exception from a malformed path
			// propagates to the caller.
			q.data_folder = new FileInfo(FileName).DirectoryName + sep;

			util.free_fid(gp);
			util.free_proc(gp);
			util.free_calc(gp);

			util.alloc_proc(gp, p, q);

			int result = tecmag_util.get_tecmag_file_1D(FileName, gp, p, q);
			gp.display_mode = 3;

			if (result <= 0)
			{
				util.show_and_log("Cannot read: " + FileName, "possible corrupt file?\nPossible wrong data format selected?");
				return;
			}

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SFO1 * q.SW;
			util.hscale(gp);
			util.rescale(gp, q);
			p.lp = 0;

			if (q.data_mode == 1)
			{
				set2D();
				gp.freq1_indirect = q_f1.offset;
				gp.freq2_indirect = q_f1.offset - q_f1.SFO1 * q_f1.SW;
			}
			else
			{
				set1D();
			}

			ws[active_ws].has_data = true;
			StatusStripLabel2.Text = "File Opened";

			if (gp.log_on)
				util.log_error(FileName + " Opened");
		}

		/// <summary>
		/// Opens an NMRPipe 2D or 3D file. The reader fills q and q_f1, and their SI values are
		/// copied to p and p_f1 before the processing buffers are rebuilt. The maximum, noise,
		/// scale factors and default contour levels are then computed before the contour display
		/// (display_mode 1) is selected.
		/// </summary>
		private void FileOpenNMRPipe(string FileName)
		{
			System.IO.FileInfo file_info = null;
			try
			{
				file_info = new System.IO.FileInfo(FileName);
				q.data_folder = file_info.DirectoryName + sep;
			}
			catch (Exception ex)
			{
				util.show_and_log("FileOpenNMRPipe(): " + q.data_folder, ex.Message);
				return;
			}

			int result = NMRPipe.read_pipe_data(FileName, gp, q, q_f1);

			if (result <= 0)
			{
				util.show_and_log("cannot open: " + FileName, "possible corrupt file?\nPossible wrong data format selected?");
				return;
			}
			p.SI = q.SI;
			p_f1.SI = q_f1.SI;

			// The old processing buffers are freed before reallocating with the SI just copied
			// into p.
			util.free_proc(gp);
			util.alloc_proc(gp, p, q);

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SW * q.SFO1;
			gp.freq1_indirect = q_f1.offset;
			gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
			gp.cursor_flag = 0;

			// Maximum and noise are stored in gp before the scale and level calls that take gp.
			gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
			gp.data_noise = util_2D.noise_2D(gp, q, q_f1);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			util_2D.calc_default_levels_2D(gp);

			ws[active_ws].has_data = true;
			gp.display_mode = 1;

			// data_mode 1 selects set2D and 2 selects set3D; any other value calls neither.
			if (q.data_mode == 1)
				set2D();
			else if (q.data_mode == 2)
				set3D();

			StatusStripLabel2.Text = "File Opened";
			StatusStrip.Refresh();

			if (gp.log_on)
				util.log_error(FileName + " Opened", gp.scratch_folder);
		}

		/// <summary>
		/// Opens a 1D NMRPipe spectrum. SI is copied from q to p, and the view is set to spectrum
		/// display (display_mode 0), scaled so the maximum reaches 80% of the panel height.
		/// </summary>
		private void FileOpenNMRPipe_1D(string FileName)
		{
			System.IO.FileInfo file_info = null;
			try
			{
				file_info = new System.IO.FileInfo(FileName);
				q.data_folder = file_info.DirectoryName + sep;
			}
			catch (Exception ex)
			{
				util.show_and_log("FileOpenNMRPipe_1D(): " + q.data_folder, ex.Message);
				return;
			}

			int result = NMRPipe.read_pipe_data_1D(FileName, gp, q);

			if (result <= 0)
			{
				util.show_and_log("cannot open: " + FileName, "possible corrupt file?\nPossible wrong data format selected?");
				return;
			}
			p.SI = q.SI;

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SW * q.SFO1;
			gp.cursor_flag = 0;
			util.hscale(gp);
			util.rescale(gp, q);
			gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
			gp.display_mode = 0;

			set1D();

			DrawingPanel.Invalidate();

			StatusStripLabel2.Text = "File Opened";
			StatusStrip.Refresh();

			if (gp.log_on)
				util.log_error(FileName + " Opened", gp.scratch_folder);
		}

		/// <summary>
		/// Opens Magritek data using acqu.par from the chosen file's folder. If spectrum.1d was
		/// chosen, data_path switches to data.1d in that folder. The data_mode from the parameters
		/// then picks the fid or the ser reader.
		/// </summary>
		private void FileOpenMagritek(string FileName)
		{
			q.data_path = FileName;

			System.IO.FileInfo file_info = null;
			try
			{
				file_info = new System.IO.FileInfo(FileName);
				q.data_folder = file_info.DirectoryName + sep;
			}
			catch (Exception ex)
			{
				util.show_and_log("FileOpenMagritek(): " + q.data_folder, ex.Message);
				return;
			}

			string tmp = file_info.Name;
			if (tmp == "spectrum.1d")
			{
				MessageBox.Show("processed Magritek data not supported, using fid file: data.1d\n Click OK, then click Process button");
				q.data_path = q.data_folder + "data.1d";
			}

			string acqu_file = q.data_folder + "acqu.par";
			if (!file_util_Magritek.get_par(acqu_file, gp, p, q, p_f1, q_f1))
			{
				util.show_and_log("FileMagritek(): cannot open Magritek parameter file: ", acqu_file + "\nPossible wrong data format selected?");
				this.Cursor = Cursors.Default;
				gp.display_mode = 0;
				return;
			}

			util.free_proc(gp);
			util.free_calc(gp);
			util.alloc_proc(gp, p, q);

			// data_mode 0 reads a single fid; any other value reads ser data together with q_f1.
			if (q.data_mode == 0)
			{
				if (file_util_Magritek.get_fid(q.data_path, q, gp) <= 0)
				{
					util.show_and_log("FileMagritek(): cannot open Magritek fid file: ", q.data_path + "\nPossible wrong data format selected?");
					this.Cursor = Cursors.Default;
					gp.display_mode = 0;
					return;
				}
			}
			else
			{
				if (file_util_Magritek.get_ser(q.data_path, q, q_f1, gp) <= 0)
				{
					util.show_and_log("FileMagritek(): cannot open Magritek ser file: ", q.data_path + "\nPossible wrong data format selected?");
					this.Cursor = Cursors.Default;
					gp.display_mode = 0;
					return;
				}
			}

			gp.freq1 = q.offset;
			gp.freq2 = q.offset - q.SW * q.SFO1;
			p.SI = q.SI;
			gp.cursor_flag = 0;

			// The 2D branch computes the maximum, noise and contour levels from q and q_f1. The 1D
			// branch scales the data to 80% of the panel height.
			if (q.data_mode == 1)
			{
				p_f1.SI = q_f1.SI;
				gp.freq1_indirect = q_f1.offset;
				gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
				gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
				gp.data_noise = util_2D.noise_2D(gp, q, q_f1);
				util_2D.calc_scale_factors_2D(gp, q, q_f1);
				util_2D.calc_default_levels_2D(gp);
				gp.display_mode = 1;
				set2D();
				gp.new_2D_view = true;
			}
			else
			{
				util.hscale(gp);
				util.rescale(gp, q);
				gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
				set1D();
			}

			gp.display_mode = 3;
			ws[active_ws].has_data = true;

			DrawingPanel.Invalidate();

			StatusStripLabel2.Text = "File Opened";
			StatusStrip.Refresh();

			if (gp.log_on)
				util.log_error(FileName + " Opened");
		}

		/// <summary>
		/// Reloads raw data for processing: a 1D fid through Fft.load_fid, or, for data_mode 1, the
		/// direct-dimension fid into gp.block_2D. Returns false if the load fails. On success both
		/// phase corrections in q are zeroed; other data_mode values load nothing but still reset
		/// the phases.
		/// </summary>
		public static bool get_data(global_par gp, data_par p, data_par q)
		{
			if (q.data_mode == 0)
			{
				if (!Fft.load_fid(gp, p, q))
					return false;
			}
			else if (q.data_mode == 1)
			{
				// A processing buffer of size 4 * p.SI is created only if none exists; for
				// example, SI 8192 gives 32768.
				if (gp.proc_buffer == null || gp.proc_buffer_size == 0)
					util.alloc_proc_buffer(4 * p.SI, gp);
				if (!util_2D.load_fid_2D_dir(gp.block_2D, gp, p, q))
					return false;
			}

			q.PHC0 = 0.0;
			q.PHC1 = 0.0;

			return true;
		}

		/// <summary>
		/// Opens a file named on the command line with fixed 900 x 700 panel sizes and default lp
		/// and fcor values. For data_type 0 files named fid or ser, it then sets base_folder by
		/// dropping the last three characters of data_folder, so C:\nmr\exp\1\ becomes C:\nmr\exp.
		/// </summary>
		void OpenFromCommandLine(string file_name)
		{
			if (gp.log_on)
				util.log_error("Opening " + file_name + "from command line", gp.scratch_folder);

			gp.dysize = 700;
			gp.dxsize = 900;

			p.lp = 0;
			p_f1.lp = 0;
			p.fcor = 0.5;

			OpenSelectedFile(file_name);
			System.IO.FileInfo file_info = new System.IO.FileInfo(file_name);
			string tmp = file_info.Name;

			if (q.data_type == 0)
			{
				if (tmp == "fid" || tmp == "ser")
				{
					gp.base_folder = q.data_folder.Remove(q.data_folder.Length - 3, 3);
				}
			}

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Re-references the axes from one cursor point. The dialog shows the cursor frequency, the
		/// user enters the value it should have, and the difference is added to offset. SF is then
		/// recomputed so ppm values follow, and on a contour display the indirect axis is shifted
		/// the same way.
		/// </summary>
		private void CalButton_Click(object sender, EventArgs e)
		{
			// The message requires a single defined cursor point, whose position is held in
			// new_freq1 and new_freq1_indirect.
			if (gp.cursor_flag != 1)
			{
				util.show_error("You must define a calibration point with one cursor point first");
				return;
			}

			CalibrateDialog tmp_dialog = new CalibrateDialog();

			double new_f2_freq;

			// axis_unit 1 shows ppm, which is Hz divided by SF in MHz; for example, 2000 Hz at SF
			// 400 gives 5.000000.
			if (gp.axis_unit == 1)
			{
				tmp_dialog.ref_direct = string.Format(num_format, "{0:F6}", gp.new_freq1 / q.SF);

				// For 2D, and for 3D with mode_3D 0, the indirect axis uses q_f1; for 3D with
				// mode_3D 1 it uses q_f2.
				if (q.data_mode == 1 || (q.data_mode == 2 && gp.mode_3D == 0))
				{
					tmp_dialog.ref_indirect = string.Format(num_format, "{0:F6}", gp.new_freq1_indirect / q_f1.SF);
				}
				else if (q.data_mode == 2 && gp.mode_3D == 1)
				{
					tmp_dialog.ref_indirect = string.Format(num_format, "{0:F6}", gp.new_freq1_indirect / q_f2.SF);
				}
			}
			else
			{
				tmp_dialog.ref_direct = string.Format(num_format, "{0:F3}", gp.new_freq1);
				tmp_dialog.ref_indirect = string.Format(num_format, "{0:F3}", gp.new_freq1_indirect);
			}

			// The indirect value is used below only when display_mode is 1, so the 1D spectrum
			// display hides its entry.
			if (gp.display_mode == 0)
			{
				tmp_dialog.Cal_indirect_TextBox.Visible = false;
				tmp_dialog.F1_zero.Visible = false;
				tmp_dialog.F1_label.Text = "";
			}

			if (gp.axis_unit == 0)
			{
				if (q.data_mode == 2)
				{
					tmp_dialog.F2_label.Text = "F3(Hz):";
				}
				else
				{
					tmp_dialog.F2_label.Text = "F2(Hz):";
				}
			}
			else if (q.data_mode == 2)
			{
				tmp_dialog.F2_label.Text = "F3(PPM):";
			}
			else
			{
				tmp_dialog.F2_label.Text = "F2(PPM):";
			}

			if (gp.axis_unit_indirect == 0)
			{
				if (q.data_mode == 1 || (q.data_mode == 2 && gp.mode_3D == 0))
				{
					tmp_dialog.F1_label.Text = "F1(Hz):";
				}
				else if (q.data_mode == 2 && gp.mode_3D == 1)
				{
					tmp_dialog.F1_label.Text = "F2(Hz):";
				}
			}
			else if (q.data_mode == 1 || (q.data_mode == 2 && gp.mode_3D == 0))
			{
				tmp_dialog.F1_label.Text = "F1(PPM):";
			}
			else if (q.data_mode == 2 && gp.mode_3D == 1)
			{
				tmp_dialog.F1_label.Text = "F2(PPM):";
			}

			if (tmp_dialog.ShowDialog() != DialogResult.OK)
				return;

			try
			{
				// A malformed entry returns before any parameter is changed.
				new_f2_freq = Convert.ToDouble(tmp_dialog.ref_direct, num_format);
			}
			catch (Exception ex)
			{
				util.show_and_log("Bad F2 format", ex.Message);
				return;
			}

			if (gp.axis_unit == 1)
			{
				// Converts ppm back to Hz; for example, 4.9 ppm at SF 400 is 1960 Hz.
				new_f2_freq *= q.SF;
			}

			// Without interpolation, or on the contour display, the cursor position itself is the
			// reference. Otherwise it snaps to the peak that PeakPick.find_peak returns near the
			// cursor. With the numbers above, 1960 - 2000 lowers offset by 40 Hz.
			if (!gp.interp_on || gp.display_mode == 1)
			{
				q.offset += new_f2_freq - gp.new_freq1;
			}
			else
			{
				q.offset += new_f2_freq - PeakPick.find_peak(gp.new_freq1, 4.0, gp, q, sp);
			}

			// OFFSET is the offset in ppm, computed with p.SF before SF is updated.
			p.OFFSET = q.offset / p.SF;
			q.OFFSET = p.OFFSET;
			// SF follows from the new offset: offset minus half the width in Hz gives the Hz
			// position of the spectrum centre. For example, SFO1 400, offset 3960, SF 400 and SW
			// 10 give 400 - 1960/1e6 = 399.99804.
			q.SF = q.SFO1 - (q.offset - q.SF * q.SW / 2.0) / 1000000.0;
			p.SF = q.SF;

			// On the 1D display, a calculated spectrum is regenerated when calc_mode is 0 and then
			// rescaled. A maximum below 1 is replaced by 1e7 so that calc_scale stays finite.
			if (gp.calc_array != null && gp.display_mode == 0)
			{
				if (sp.calc_mode == 0)
					graph_util.genspec(gp, sp, q);

				gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
				if (gp.calc_max < 1.0)
					gp.calc_max = 10000000.0;
				gp.calc_scale = gp.dysize * 0.8 / (double)gp.calc_max;
			}

			if (gp.display_mode == 1)
			{
				if (q.data_mode == 1 || (q.data_mode == 2 && gp.mode_3D == 0))
				{
					// This keeps the pre-calibration offset for the data_type 1 SF update below.
					double old_f1_freq = q_f1.offset;

					double new_f1_freq;
					try
					{
						new_f1_freq = Convert.ToDouble(tmp_dialog.ref_indirect, num_format);
					}
					catch (Exception ex)
					{
						util.show_and_log("Bad indirect format" + ex.Message);
						return;
					}

					if (gp.axis_unit_indirect == 1)
					{
						new_f1_freq *= q_f1.SF;
					}

					q_f1.offset += new_f1_freq - gp.new_freq1_indirect;

					p_f1.OFFSET = (float)(q_f1.offset / q_f1.SF);
					q_f1.OFFSET = p_f1.OFFSET;

					// data_type 1 shifts SF by the offset change in MHz instead of recomputing it
					// from SFO1; a +50 Hz shift lowers SF by 0.00005.
					if (q.data_type != 1)
					{
						q_f1.SF = q_f1.SFO1 - (q_f1.offset - q_f1.SF * q_f1.SW / 2.0) / 1000000.0;
						p_f1.SF = q_f1.SF;
					}
					else
					{
						p_f1.SF = p_f1.SF - ((q_f1.offset - old_f1_freq) / 1000000.0);
						q_f1.SF = p_f1.SF;
					}

					// If the shown window extends past any new axis limit, both axes return to
					// their full range.
					if (gp.freq1 > q.offset || gp.freq2 < (q.offset - q.SW * q.SFO1)
						|| gp.freq1_indirect > q_f1.offset || gp.freq2_indirect < (q_f1.offset - q_f1.SW * q_f1.SFO1))
					{
						gp.freq1 = q.offset;
						gp.freq2 = q.offset - q.SW * q.SFO1;
						gp.freq1_indirect = q_f1.offset;
						gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
					}

				}

				// For 3D planes with mode_3D 1, the q_f2 axis is calibrated with the same steps.
				if (gp.display_mode == 1 && (q.data_mode == 2 && gp.mode_3D == 1))
					{
						double old_f2_freq = q_f2.offset;
						double new_f1_freq2;

						try
						{
							new_f1_freq2 = Convert.ToDouble(tmp_dialog.ref_indirect, num_format);
						}
						catch (Exception ex)
						{
							util.show_and_log("Bad indirect format" + ex.Message);
							return;
						}

						if (gp.axis_unit_indirect == 1)
						{
							new_f1_freq2 *= q_f2.SF;
						}

						q_f2.offset += new_f1_freq2 - gp.new_freq1_indirect;

						p_f2.OFFSET = (float)(q_f2.offset / q_f2.SF);
						q_f2.OFFSET = p_f2.OFFSET;
						if (q.data_type != 1)
						{
							q_f2.SF = q_f2.SFO1 - (q_f2.offset - (q_f2.SF * q_f2.SW) / 2.0) / 1000000.0;
							p_f2.SF = q_f2.SF;
						}
						else
						{
							p_f2.SF -= (q_f2.offset - old_f2_freq) / 1000000.0;
							q_f2.SF = p_f2.SF;
						}

						if (gp.freq1 > q.offset || gp.freq2 < (q.offset - q.SW * q.SFO1)
							|| gp.freq1_indirect > q_f2.offset || gp.freq2_indirect < (q_f2.offset - q_f2.SW * q_f2.SFO1))
						{
							gp.freq1 = q.offset;
							gp.freq2 = q.offset - q.SW * q.SFO1;
							gp.freq1_indirect = q_f2.offset;
							gp.freq2_indirect = q_f2.offset - q_f2.SW * q_f2.SFO1;
						}
					}
			}

			// data_type 5 data is flagged as referenced once the calibration is applied.
			if (q.data_type == 5)
				q.simpson_referenced = true;

			gp.new_2D_view = true;
			util.check_order(gp);

			// With auto_save on, the new referencing is written back. 1D saves processed data plus
			// spectrum.dx in JCAMP-DX form in the data folder; 2D and 3D save their parameters.
			if (gp.auto_save && q.data_mode == 0)
			{
				file_util.save_proc_1D(gp, q);
				string file = string.Format("{0}spectrum.dx", q.data_folder);
				dx_util.write_jdx(file, gp, q);
				StatusStripLabel2.Text = "Processed data saved";
			}

			if (gp.auto_save && q.data_mode == 1)
			{
				file_util.save_proc_2D(true, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Parameters updated";
			}

			if (gp.auto_save && q.data_mode == 2)
			{
				file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
				StatusStripLabel2.Text = "3D Parameters updated";
			}

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Toggles baseline-point entry and does nothing if no data is loaded. Entering the mode
		/// clears n_bl_pts so a fresh set is collected; leaving it keeps the points.
		/// </summary>
		private void BL_PointButton_Click(object sender, EventArgs e)
		{
			if (gp.data_array == null)
				return;

			if (gp.bpt_mode == false)
			{
				gp.bpt_mode = true;
				gp.n_bl_pts = 0;
				BL_PointButton.Text = "Return";
				BL_PointButton.BackColor = System.Drawing.Color.DeepPink;
				StatusStripLabel1.Text = "Define Baseline Points";
				StatusStripLabel2.Text = "";
			}
			else
			{
				gp.bpt_mode = false;
				BL_PointButton.Text = "BL Points";
				BL_PointButton.BackColor = System.Drawing.Color.Yellow;
				StatusStripLabel1.Text = "Ready";
			}
		}

		/// <summary>
		/// Opens the simulation dialog without blocking, seeds it with rate constant sp.rc[1, 2],
		/// and routes its events to the matching menu handlers. Each click creates a new dialog
		/// with its own subscriptions.
		/// </summary>
		private void SimButton_Click(object sender, EventArgs e)
		{
			SimDialog simdialog = new SimDialog();
			simdialog.Owner = this;
			simdialog.rc = string.Format(num_format, "{0}", sp.rc[1, 2]);
			simdialog.Show();
			DrawingPanel.Invalidate();
			simdialog.run_NUMMRIT += new EventHandler(run_nummrit_event);
			simdialog.run_DNMR3 += new EventHandler(run_dnmr3_event);
			simdialog.run_MEXICO += new EventHandler(run_mexico_event);
			simdialog.List += new EventHandler(list_event);
			simdialog.LoadOpt += new EventHandler(load_opt_event);
			simdialog.Assign += new EventHandler(assign_event);
			simdialog.Delete += new EventHandler(delete_event);
			simdialog.find_cursor += new EventHandler(find_cursor_event);
			simdialog.calc_RMS += new EventHandler(calc_rms_event);
		}

		private void run_nummrit_event(object sender, EventArgs e)
		{
			MenuSimulationRunNUMMRIT_Click(sender, e);
		}

		/// <summary>
		/// Reads the rate constant back from the dialog, writes the spin system file and then runs
		/// DNMR3. A malformed number stops the run before anything is written.
		/// </summary>
		private void run_dnmr3_event(object sender, EventArgs e)
		{
			SimDialog tmp_dialog = (SimDialog)sender;
			try { sp.rc[1, 2] = Convert.ToDouble(tmp_dialog.rc, num_format); }
			catch (System.Exception ex)
			{
				MessageBox.Show(string.Format("Bad rate constant format (typo?)\n{0}", ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				util.log_error(string.Format("Bad rate constant format (typo?) {0}", ex.Message));
				return;
			}

			string file_name;
			// With no data, or a data_folder shorter than 2 characters, the spin system file goes
			// to the scratch folder.
			if (gp.data_array == null || q.data_folder.Length < 2)
			{
				file_name = string.Format("{0}{1}spin_system", gp.scratch_folder, sep);
			}
			else
			{
				file_name = string.Format("{0}{1}spin_system", q.data_folder, sep);
			}

			ss_util.write_spins(file_name, gp, sp, q);
			if (gp.log_on) util.log_error("run_dnmr3: spin system written to: " + file_name);

			MenuSimulationRunDNMR3_Click(sender, e);
		}

		/// <summary>
		/// Follows the same sequence as run_dnmr3_event but ends in the MEXICO run.
		/// </summary>
		private void run_mexico_event(object sender, EventArgs e)
		{
			SimDialog tmp_dialog = (SimDialog)sender;
			try
			{ sp.rc[1, 2] = Convert.ToDouble(tmp_dialog.rc, num_format); }
			catch (System.Exception ex)
			{
				MessageBox.Show(string.Format("Bad rate constant format (typo?)\n{0}", ex.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				util.log_error(string.Format("Bad rate constant format (typo?) {0}", ex.Message));
				return;
			}

			string file_name;
			if (gp.data_array == null || q.data_folder.Length < 2)
			{
				file_name = string.Format("{0}{1}spin_system", gp.scratch_folder, sep);
			}
			else
			{
				file_name = string.Format("{0}{1}spin_system", q.data_folder, sep);
			}

			ss_util.write_spins(file_name, gp, sp, q);
			if (gp.log_on) util.log_error("run_mexico: spin system written to: " + file_name);

			MenuSimulationRunMexico_Click(sender, e);
		}

		private void list_event(object sender, EventArgs e)
		{
			MenuSimulationListOutput_Click(sender, e);
		}

		private void load_opt_event(object sender, EventArgs e)
		{
			MenuSimulationLoadOptimized_Click(sender, e);
		}

		private void assign_event(object sender, EventArgs e)
		{
			MenuSimulationAutoAssignRegion_Click(sender, e);
		}

		private void delete_event(object sender, EventArgs e)
		{
			MenuSimulationDeleteAssignedInRegion_Click(sender, e);
		}

		/// <summary>
		/// Leaves gp.trans_index at the first calculated transition strictly inside the displayed
		/// window (freq2 &lt; freq &lt; freq1), or at sp.n_trans when none is inside. The loop
		/// variable is the shared field, so the result persists for drawing.
		/// </summary>
		private void find_cursor_event(object sender, EventArgs e)
		{
			for (gp.trans_index = 0; gp.trans_index < sp.n_trans; gp.trans_index++)
			{
				if (gp.calc_peaks[gp.trans_index].calc_freq < gp.freq1 && gp.calc_peaks[gp.trans_index].calc_freq > gp.freq2)
					break;
			}

			DrawingPanel.Invalidate();
		}

		private void calc_rms_event(object sender, EventArgs e)
		{
			MenuSimulationCalc_RMS_Click(sender, e);
		}

		/// <summary>
		/// Stores an inset window's geometry, relative to DrawingPanel, in its print box; a window
		/// at x 350 over a panel at x 50 gives 300. It also copies the integral settings into the
		/// inset's own gp.
		/// </summary>
		private void inset_sized_event(object sender, EventArgs e)
		{
			inset_window inset_winow = (inset_window)sender;

			gp.print_inset_box[inset_winow.box_number].calc_sizes(gp,
				inset_winow.Location.X - DrawingPanel.Location.X,
				inset_winow.Location.Y - DrawingPanel.Location.Y,
				inset_winow.Width, inset_winow.Height);
			gp.print_inset_box[inset_winow.box_number].yscale = inset_winow.yscale;
			gp.print_inset_box[inset_winow.box_number].calc_yscale = inset_winow.calc_yscale;

			inset_winow.gp.integ_mode = gp.integ_mode;
			inset_winow.gp.integ_scale = gp.integ_scale;
			inset_winow.gp.n_integrals = gp.n_integrals;
		}

		/// <summary>
		/// Only marks the box inactive; the entry stays in print_inset_box.
		/// </summary>
		private void inset_closed_event(object sender, EventArgs e)
		{
			inset_window inset_winow = (inset_window)sender;
			gp.print_inset_box[inset_winow.box_number].active = false;
		}

		/// <summary>
		/// Enlarges one stacked trace by 20%. The dialog index is 1-based and checked against
		/// n_traces, so index 1 is stack_trace[0]. Dividing by 1.2 in trace_scale_down undoes this.
		/// </summary>
		private void trace_scale_up(object sender, EventArgs e)
		{
			StackDialog tmp_dialog = (StackDialog)sender;

			if (tmp_dialog.index < 1 || tmp_dialog.index > gp.n_traces)
			{
				MessageBox.Show(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				util.log_error(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				return;
			}

			gp.stack_trace[tmp_dialog.index - 1].yscale *= 1.2;

			DrawingPanel.Invalidate();
		}

		private void trace_scale_down(object sender, EventArgs e)
		{
			StackDialog tmp_dialog = (StackDialog)sender;

			if (tmp_dialog.index < 1 || tmp_dialog.index > gp.n_traces)
			{
				MessageBox.Show(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				util.log_error(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				return;
			}

			gp.stack_trace[tmp_dialog.index - 1].yscale /= 1.2;

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Applies the same 1.2 factor to every trace.
		/// </summary>
		private void trace_scale_up_all(object sender, EventArgs e)
		{
			for (int i = 0; i < gp.n_traces; i++)
				gp.stack_trace[i].yscale *= 1.2;

			DrawingPanel.Invalidate();
		}

		private void trace_scale_down_all(object sender, EventArgs e)
		{
			for (int i = 0; i < gp.n_traces; i++)
				gp.stack_trace[i].yscale /= 1.2;

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Resets every trace to the main spectrum scale, expt_scale.
		/// </summary>
		private void rescale_stack(object sender, EventArgs e)
		{
			for (int tr = 0; tr < gp.n_traces; tr++)
			{
				gp.stack_trace[tr].yscale = gp.expt_scale;
			}

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Converts the dialog's offset and size strings to integers. If one conversion fails, a
		/// message is shown and the fields converted before it keep their new values, while the
		/// label type and auto size are not applied.
		/// </summary>
		private void trace_apply(object sender, EventArgs e)
		{
			StackDialog tmp_dialog = (StackDialog)sender;

			try
			{
				gp.stack_y_offset = Convert.ToInt32(tmp_dialog.offset_y);
				gp.stack_x_offset = Convert.ToInt32(tmp_dialog.offset_x);
				gp.stack_x_size = Convert.ToInt32(tmp_dialog.size_x);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			gp.stack_label_type = tmp_dialog.label_type;
			gp.stack_x_size_auto = tmp_dialog.x_size_auto;
			gp.cursor_flag = 0;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Sets the screen colour of one 1-based trace and clears cursor_flag, as trace_apply does.
		/// </summary>
		private void display_colour_apply(object sender, EventArgs e)
		{
			StackDialog tmp_dialog = (StackDialog)sender;

			if (tmp_dialog.index < 1 || tmp_dialog.index > gp.n_traces)
			{
				MessageBox.Show(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				util.log_error(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				return;
			}

			gp.stack_trace[tmp_dialog.index - 1].color = tmp_dialog.color;
			gp.cursor_flag = 0;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Works like display_colour_apply but sets the colour used for printing.
		/// </summary>
		private void print_colour_apply(object sender, EventArgs e)
		{
			StackDialog tmp_dialog = (StackDialog)sender;

			if (tmp_dialog.index < 1 || tmp_dialog.index > gp.n_traces)
			{
				MessageBox.Show(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				util.log_error(string.Format("Staked trace index out of range (1 - {0:F0})", gp.n_traces));
				return;
			}

			gp.stack_trace[tmp_dialog.index - 1].print_color = tmp_dialog.print_color;
			gp.cursor_flag = 0;
			DrawingPanel.Invalidate();
		}
	}
}
