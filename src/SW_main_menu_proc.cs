/*
 * Runs processing commands from the main form's menus and toolbar on the spectrum data shared
 * through gp, p, q, p_f1 and q_f1. Most handlers follow the same path: check that data exist,
 * change the data arrays or parameters through helper routines, save if gp.auto_save is set,
 * update the status strip, and invalidate DrawingPanel to trigger a redraw. ProcessButton_Click
 * dispatches on q.data_mode to 1D processing, to internal or external 2D processing, or to the 3D
 * plane handlers. The 2D arrays are indexed [q_f1.SI rows, q.SI points], so q_f1.SI and q.SI must
 * match the arrays' sizes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;//controlling culture when required
namespace SpinWorks {
	public partial class SW_main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shifts each row of rows_real sideways by an amount that grows linearly with its distance
		/// from the middle row. skwd = round(bins_skew * (i - q_f1.SI/2)) uses integer division.
		/// For example, with q_f1.SI = 128 and bins_skew = 0.5, row 0 gets skwd = -32, so
		/// rows_real[0, j] = work[j + 32], and row 64 is not moved.
		/// </summary>
		private void MenuProcessing2DTiltJres_Click(object sender, System.EventArgs e) {//adjusts tilted in 2D
			int skwd = 0;
			// Holds a copy of one row, because that row is overwritten in place while it is being
			// read.
			float[] work = new float[q.SI];
			double bins_skew = q_f1.hzperpt / q.hzperpt;
			Cursor = Cursors.WaitCursor;
			for (int i = 0; i < q_f1.SI; i++) {
				for (int j = 0; j < q.SI; j++) {
					work[j] = gp.rows_real[i, j];
					// Clearing the row first leaves zeros wherever the shifted source index falls
					// outside the row.
					gp.rows_real[i, j] = 0;
				}
				for (int j = 0; j < q.SI; j++) {
					// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
					// neighbour. skwd depends only on i, so it is the same for every j in the row.
					skwd = Convert.ToInt32(bins_skew * (i - q_f1.SI / 2));
					if ((j - skwd > 0) && (j - skwd < q.SI)) {
						gp.rows_real[i, j] = work[j - skwd];
					}
				}
			} //end of i loop
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "Tilt finished";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default; //restoring cursor
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		private void MenyProcessing2D_SymJResolved_Click(object sender, System.EventArgs e) {
			// Symmetrization works on processed rows, so it is refused until rows_real exists.
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			Cursor = Cursors.WaitCursor;
			StatusStripLabel1.Text = "Symmetrizing 2D Data";
			StatusStrip.Refresh();
			Proc_2D.sym_2D_Jres(0, gp, q, q_f1);
			// Scale factors are recalculated after the data change, and display block 0 is then
			// reloaded so the view shows the new values.
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			gp.block_2D = 0;
			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);

			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "2D Symmetrization (J resolved) Complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default; //restoring cursor
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		private void MenuProcessing2D_F2Proj_Click(object sender, System.EventArgs e) {
			// Computes the projection and then writes it as a JCAMP-DX file in the data folder,
			// overwriting any earlier file with the same name.
			util_2D.calc_F2_projection(gp, q, q_f1);
			String JDX_File = q.data_folder + "f2_proj.dx";

			dx_util.write_jdx_f2_proj(JDX_File, gp, q, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessing2D_F1Proj_Click(object sender, System.EventArgs e) {
			util_2D.calc_F1_projection(gp, q, q_f1);
			String JDX_File = q.data_folder + "f1_proj.dx";

			dx_util.write_jdx_f1_proj(JDX_File, gp, q, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessing_2D_F2_Sum_Click(object sender, System.EventArgs e) {
			// The sum is written with the same writer as the F2 projection. Only the file name
			// differs.
			util_2D.calc_F2_sum(gp, q, q_f1);
			String JDX_File = q.data_folder + "f2_sum.dx";

			dx_util.write_jdx_f2_proj(JDX_File, gp, q, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessing_2D_F1_Sum_Click(object sender, System.EventArgs e) {
			util_2D.calc_F1_sum(gp, q, q_f1);
			String JDX_File = q.data_folder + "f1_sum.dx";

			dx_util.write_jdx_f1_proj(JDX_File, gp, q, q_f1);
			DrawingPanel.Invalidate();
		}


		private void MenuProcessing2D_ClearImag_Click(object sender, System.EventArgs e) {
			// The processed data are saved before the imaginary arrays are discarded. The HT
			// handlers below recreate these arrays when they find them null.
			MenuFileSaveProcessed_Click(sender, e); //save before clearing imaginaries
			gp.rows_imag = null;
			gp.irows_real = null;
			gp.irows_imag = null;
			// Forces a collection so that the memory held by the large arrays is reclaimed now.
			GC.Collect();
		}


		private void MenuProcessingHT_F2_Click(object sender, System.EventArgs e) {
			// The work buffer is sized at twice the row length. Missing imaginary arrays are
			// recreated with the same shape as rows_real before every row (q_f1.SI of them) is
			// transformed.
			util.alloc_proc_buffer(2 * q.SI, gp);
			if (gp.rows_imag == null) {
				gp.rows_imag = new float[q_f1.SI, q.SI];
			}
			if (gp.irows_real == null) {
				gp.irows_real = new float[q_f1.SI, q.SI];
			}
			if (gp.irows_imag == null) {
				gp.irows_imag = new float[q_f1.SI, q.SI];
			}
			for (int i = 0; i < q_f1.SI; i++) {
				Proc_2D.do_ht_2D_dir(i, gp, p, q, p_f1, q_f1);
			}
		}


		private void MenuProcessingHT_F1_Click(object sender, System.EventArgs e) {
			// Same as the F2 version, but the buffer is sized from the column length, and the loop
			// runs over the q.SI columns.
			util.alloc_proc_buffer(2 * q_f1.SI, gp);
			if (gp.rows_imag == null) {
				gp.rows_imag = new float[q_f1.SI, q.SI];
			}
			if (gp.irows_real == null) {
				gp.irows_real = new float[q_f1.SI, q.SI];
			}
			if (gp.irows_imag == null) {
				gp.irows_imag = new float[q_f1.SI, q.SI];
			}
			for (int i = 0; i < q.SI; i++) {
				Proc_2D.do_ht_2D_ind(i, gp, p, q, p_f1, q_f1);
			}
		}


		private void MenuProcessingAutoRef13C_CDCl3_Click(object sender, System.EventArgs e) {
			// Each auto-reference entry sets q_f1.SF to q.SF times a fixed factor for that entry,
			// then calls auto_ref_ind. The TSP and DSS entries use the same factor, and so do the
			// CDCl3 and benzene entries.
			q_f1.SF = q.SF * 0.251450188;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef13C_D2O_TSP_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.25144953;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef13C_D2O_DSS_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.25144953;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef13C_Acetone_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.2514499771;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef13C_DMSO_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.2514503388;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef13C_Benzene_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.251450188;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef15N_D2O_Click(object sender, System.EventArgs e) {
			q_f1.SF = q.SF * 0.101329118;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingAutoRef_Homonuclear_Click(object sender, System.EventArgs e) {
			// Homonuclear referencing uses the F2 frequency unchanged.
			q_f1.SF = q.SF;
			util_2D.auto_ref_ind(gp, p_f1, q_f1);
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingMC_F2_Click(object sender, System.EventArgs e) {
			// Applies the per-row operation to every row in F1, then saves if auto-save is on.
			for (int i = 0; i < q_f1.SI; i++) {
				Proc_2D.do_mc_2D_f2(i, gp, p, q, p_f1, q_f1);
			}
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
			}
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}


		private void MenuProcessingSubtractTrace2_Click(object sender, System.EventArgs e) {
			// Exactly one stacked trace must exist, because only stack_trace[0] is used.
			if (gp.n_traces != 1) {
				util.show_error("You must have 1 (and only 1) stacked trace for this function");
				return;
			}
			try {
				// Subtracts point by point, for both real and imaginary parts, over q.SI points.
				// If an exception occurs, it is shown and logged, points already changed stay
				// changed, and the auto-save below still runs.
				for (int i = 0; i < q.SI; i++) {
					gp.data_array[i] = gp.data_array[i] - gp.stack_trace[0].data[i];
					gp.i_data_array[i] = gp.i_data_array[i] - gp.stack_trace[0].idata[i];
				}
			}
			catch (Exception ex) {
				util.show_and_log("Subtracting trace from experimental raised the following exception:", ex.Message);
			}

			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
			}
			DrawingPanel.Invalidate();
		}


		private void MenuProcessingAddTrace2_Click(object sender, System.EventArgs e) {
			if (gp.n_traces != 1) {
				util.show_error("You must have 1 (and only 1) stacked trace for this function");
				return;
			}
			try {
				// Same as the subtraction above, but with addition.
				for (int i = 0; i < q.SI; i++) {
					gp.data_array[i] = gp.data_array[i] + gp.stack_trace[0].data[i];
					gp.i_data_array[i] = gp.i_data_array[i] + gp.stack_trace[0].idata[i];
				}
			}
			catch (Exception ex) {
				util.show_and_log("Adding trace to experimental raised the following exception:", ex.Message);
			}

			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
			}
			DrawingPanel.Invalidate();
		}


		private void MenuProcessingMQ_Toolbox_Click(object sender, System.EventArgs e) {
			MQ_toolbox Dlg = new MQ_toolbox(gp, p, q, p_f1, q_f1);
			// The toolbox is modal, so the redraw happens only after it is closed.
			Dlg.ShowDialog();
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingMQShear_Click(object sender, System.EventArgs e) {
			// Refuses to run when no data are loaded, when q.data_type is 4 (JCAMP-DX), or when
			// p_f1.MC2 is anything other than 3 or 4.
			if (gp.data_array == null) {
				util.show_error("You must select a data set firt");
				return;
			}
			if (q.data_type == 4) {
				util.show_error("You Can't process JCAMP-DX data");
				return;
			}
			if ((p_f1.MC2 != 3) && (p_f1.MC2 != 4)) {
				util.show_error("proc_rows_shear(): can only do Shearing tranform on States/States-TPPI data");
				return;
			}
			Cursor = Cursors.WaitCursor;
			StatusStripLabel1.Text = "Processing 2D";
			StatusStripLabel2.Text = "Processing Rows:";
			StatusStrip.Refresh();
			// Rows are sheared first, then columns are processed. Block 0 is loaded for display,
			// and scale factors and default contour levels are recalculated.
			Proc_2D.proc_rows_shear(gp, p, q, p_f1, q_f1);
			Proc_2D.proc_columns(gp, p, q, p_f1, q_f1);
			gp.block_2D = 0;
			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			util_2D.calc_default_levels_2D(gp);
			StatusStripLabel2.Text = "Shearing transform complete";
			StatusStrip.Refresh();
			gp.display_mode = 1;
			gp.new_2D_view = true; //This is a new 2D plot
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}

			util.rescale(gp, q);
			// When rescaling is requested, the tallest point is placed at 80% of the panel height.
			// For example, dysize 500 and a maximum of 1000 give expt_scale = 0.4. The maximum
			// used is data_max in mode 0 and data_max_2D otherwise.
			if (gp.v_rescale) {
				if (q.data_mode == 0) {
					gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
				}
				else {
					gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
				}
			}
			// Cleared so the next redraw keeps the scale just set.
			gp.v_rescale = false;
			Cursor = Cursors.Default; //restoring cursor
			gp.cursor_flag = 0;
			saveToolStripButton.Enabled = true;
			DrawingPanel.Invalidate();
		}

		private void MenuProcessingFID_Math_Click(object sender, System.EventArgs e) {// adds and subtracts FIDs
			FID_MathDialog Dlg = new FID_MathDialog();
			// A bold 11-point font is used for the larger screen font heights 14 and 16.
			if (font_height == 14 || font_height == 16) {
				Dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			}
			Dlg.fid1_mult = "1.0";
			Dlg.fid2_mult = "1.0";
			Dlg.real_file = "cos";
			Dlg.imag_file = "sin";
			Dlg.phase0 = "0.0";
			Dlg.phase0_file = "0.0";
			Dlg.phase_incr = "0.0";
			Dlg.phase_incr_file = "0.0";
			// The dialog is modeless and stays open for repeated operations. Its events are wired
			// to the form's handlers, which do the actual FID work.
			Dlg.Show();
			Dlg.Owner = this;
			Dlg.split_t1 += new System.EventHandler(split_t1_event);
			Dlg.save_fid += new System.EventHandler(save_fid_event);
			Dlg.phase_fid_file += new System.EventHandler(phase_fid_file_event);
			Dlg.phase_fid += new System.EventHandler(phase_fid_event);
			Dlg.combine_fids += new System.EventHandler(combine_fids_event);
			Dlg.add_sub_fids += new System.EventHandler(add_sub_fids_event);
			//do not exit so that further math operation could be peformed
		}

		private void MenuProcessingConvertField_Click(object sender, System.EventArgs e) {
			double scale;
			FieldConverter Dlg = new FieldConverter();//floating dialog to convert field
			if (font_height == 14 || font_height == 16) {
				Dlg.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			}
			// The current frequency is shown with six decimals using num_format, and the same
			// format is used to parse the reply.
			Dlg.curr_freq = String.Format(num_format, "{0:F6}", q.SFO1);
			if (Dlg.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			try {
				// The scale is the ratio of the new frequency to the old one. For example, 400 to
				// 600 gives 1.5. A value that cannot be parsed shows an error and leaves all
				// parameters unchanged.
				scale = Convert.ToDouble(Dlg.desired_freq, num_format) / q.SFO1;
			}
			catch (Exception e1) {
				MessageBox.Show(e1.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			q.SFO1 = q.SFO1 * scale;
			p.SFO1 = q.SFO1;//makes them the same
			// SF is scaled by the same ratio, and p is kept equal to q for both frequencies.
			q.SF = q.SF * scale;
			p.SF = q.SF;//makes them the same
			// Hz per point = SW * SFO1 / SI. For example, SW 10, SFO1 400 and SI 16384 give about
			// 0.244 Hz per point.
			q.hzperpt = q.SW * q.SFO1 / q.SI;
			// The offset is the frequency difference in Hz plus half the spectral width in Hz.
			q.offset = (q.SFO1 - q.SF) * 1.0E+6 + q.SW * q.SFO1 / 2;
			q.field_converted = true;//reset to false when converted back
			DrawingPanel.Invalidate();
		}

		private void EditParButton_Click(object sender, System.EventArgs e) {
			MenuEditProcessingParameters_Click(sender, e);
		}

		private void ProcessButton_Click(object sender, System.EventArgs e) {
			// Mode 0 needs an FID, while modes 1 and 2 need ser data. Without them, nothing is
			// processed.
			if (((q.data_mode == 0) && (gp.fid == null)) || ((q.data_mode == 1) && (gp.ser == null)) || ((q.data_mode == 2) && (gp.ser == null))) {
				util.show_error("Process button, you must select a data set first!");
				return;
			}
			Cursor = Cursors.WaitCursor;
			if (q.data_mode == 0) {
				try {
					// Invalid LB or GB text is logged, but processing continues with the value p
					// already held.
					p.LB = Convert.ToDouble(LB_textbox.Text, num_format);
				}
				catch (Exception e1) {
					util.show_and_log(e1.Message + " invalid LB");
				}
				try {
					p.GB = Convert.ToDouble(GB_textbox.Text, num_format);
				}
				catch (Exception e1) {
					util.show_and_log(e1.Message + " invalid GF");
				}
				Proc_1D.proc_1D(gp, p, q);
				StatusStripLabel2.Text = "1D Processing Complete";
				if (gp.log_on) {
					util.log_error("1D processing complete");
				}
				// Auto-save of 1D data is skipped when q.data_type is 2.
				if (gp.auto_save && q.data_type != 2) {
					file_util.save_proc_1D(gp, q);
					StatusStripLabel2.Text = "Processed data saved";
					if (gp.log_on) {
						util.log_error("1D processed data saved");
					}
				}
				StatusStripLabel1.Text = "Ready";
				StatusStrip.Refresh();
			}
			else if (q.data_mode == 1) { //internal procesing algorithms
				if (use_ext_proc == false) {
					Proc_2D_Internal();
				}
				else { //external processing
					Proc_2D_External();
				}
			} //end of 2D additions

			else if (q.data_mode == 2) { //3D
				// In 3D, mode_3D selects the first XY plane (1) or the first XZ plane (0).
				// expt_scale is then reset from the 2D maximum.
				if (gp.mode_3D == 1) {  //XY planes ?
					MenuProcessing3D_FirstXY_Plane_Click(sender, e);
				}
				if (gp.mode_3D == 0) { //XZ planes ?
					MenuProcessing3D_FirstXZ_Plane_Click(sender, e);
				}
				gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
			}
			saveToolStripButton.Enabled = true;
			Cursor = Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Processes rows, then columns, of the ser data, loads display block 0, optionally saves,
		/// and sets the vertical scale from the 2D maximum.
		/// </summary>
		private void Proc_2D_Internal() {//internal procesing algorithms
			StatusStripLabel1.Text = "Processing 2D";
			StatusStripLabel2.Text = "Processing Rows:";
			StatusStrip.Refresh();
			if (gp.log_on) {
				util.log_error("processing rows");
			}
			int loccc;
			// When q_f1.TD is odd and p_f1.MC2 is not 0, the unpaired last increment is dropped.
			// For example, TD 257 becomes 256.
			Math.DivRem(q_f1.TD, 2, out loccc); //is an incomplete last row?
			if ((loccc != 0) && (p_f1.MC2 != 0)) {
				util.show_and_log("Incomplete last increment (F1)");
				q_f1.TD--;
			}

			//process the rows, then the columns, long process, so have cursor
			if (gp.ea_sort_done && (p_f1.MC2 != 5)) { //need to restore the ser array, because phasing was done on sorted one
				int fid_test = file_util.get_ser(q.data_path, gp, p, q, p_f1, q_f1);
				if (fid_test <= 0) {
					util.show_and_log("Cancel EA sort: cannot open: " + q.data_path);
					StatusStripLabel1.Text = "Ready";
					StatusStripLabel2.Text = "Error Processing 2D";
					StatusStrip.Refresh();
					return;
				}
				gp.ea_sort_done = false;
			}
			Proc_2D.proc_rows(gp, p, q, p_f1, q_f1);

			StatusStripLabel2.Text = "Processing Columns:";
			StatusStrip.Refresh();
			if (gp.log_on) {
				util.log_error("processing columns");
			}
			Proc_2D.proc_columns(gp, p, q, p_f1, q_f1);
			StatusStripLabel2.Text = "2D Processing Complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();
			if (gp.log_on) {
				util.log_error("2D processing complete");
			}
			gp.block_2D = 0;
			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
			gp.display_mode = 1; //2D display mode
			gp.new_2D_view = true; //This is a new 2D plot
			set_tool_tips();
			// The scroll bar is hidden because it is not used in 2D display.
			ScrollBar.Visible = false; //might be set to visible if the new 2D (e.g., external experiment) loads large data
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
				if (gp.log_on) {
					util.log_error("2D processed data saved");
				}
			}
			if (gp.v_rescale) {
				// data_max_2D is recomputed only when rescaling is requested, but expt_scale is
				// recomputed on every run.
				gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);//a function call each time automatic rescaling
				util_2D.calc_default_levels_2D(gp);
				gp.v_rescale = false; //restores
			}
			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
		}

		private void Proc_2D_External() {
			StatusStripLabel1.Text = "Processing 2D with external routines";
			StatusStrip.Refresh();
			if (gp.log_on) {
				util.log_error("Processing 2D with external routines");
			}
			// Parameters and ser data are written to disk first, because the external program
			// receives only two paths. The paths are quoted so that folders containing spaces are
			// passed as single arguments.
			file_util.save_proc_par(gp, p, q, p_f1, q_f1);
			file_util.save_ser(gp, q, q_f1);

			string filename1 = q.data_folder + "ext_proc_par";
			string filename2 = q.data_folder + "SW_ser";

			string Exe_File = System.IO.Path.Combine(Application.StartupPath, "ext_2D_proc.exe");
			string obj = String.Format("\"{0}\" \"{1}\"", filename1, filename2);
			// Process.Start returns without waiting for the external program to finish, so the
			// lines below run straight away.
			System.Diagnostics.Process.Start(Exe_File, obj);

			//updating certain parameters in spectrum
			update_pars();
			file_util.save_proc_2D(true, gp, q, q_f1);
		}


		/// <summary>
		/// Copies size, window, linear prediction and phase settings from p into q, and from p_f1
		/// into q_f1, so the spectrum parameters match the settings used for processing.
		/// </summary>
		private void update_pars() {//sets the several proc-pars associated with the spectrum
			q.SI = p.SI;
			q_f1.SI = p_f1.SI;

			q.WDW = p.WDW;
			q_f1.WDW = p_f1.WDW;

			q.LB = p.LB;
			q_f1.LB = p_f1.LB;

			q.GB = p.GB;
			q_f1.GB = p_f1.GB;

			q.SSB = p.SSB;
			q_f1.SSB = p_f1.SSB;

			q.lp = p.lp;
			q_f1.lp = p_f1.lp;

			q.lp_coef = p.lp_coef;
			q_f1.lp_coef = p_f1.lp_coef;

			q.lp_cutoff = p.lp_cutoff;
			q_f1.lp_cutoff = p_f1.lp_cutoff;

			q.lp_input = p.lp_input;
			q_f1.lp_input = p_f1.lp_input;

			q.lp_polish = p.lp_polish;
			q_f1.lp_polish = p_f1.lp_polish;

			q.lp_pred = p.lp_pred;
			q_f1.lp_pred = p_f1.lp_pred;

			q.PH_mod = p.PH_mod;
			q_f1.PH_mod = p_f1.PH_mod;

			q.PHC0 = p.PHC0;
			q_f1.PHC0 = p_f1.PHC0;

			q.PHC1 = p.PHC1;
			q_f1.PHC1 = p_f1.PHC1;
		}
		//end of code
	}
}
