/*
 * Handles the Processing menu of the main form. The drop-down handler enables each item only for
 * the kind of data loaded, and the click handlers run 1D, arrayed and 2D processing steps. All
 * handlers work on the form's shared objects gp, p and q, plus p_f1 and q_f1 for the indirect
 * dimension, so one handler's output, such as gp.data_array, gp.stack_trace or gp.rows_real,
 * becomes the next one's input. Settings are read from p and, once applied, copied into q, the
 * object passed to the save calls. Most handlers end by invalidating DrawingPanel so it redraws
 * from the updated arrays, and several also save results when gp.auto_save is set.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks {
	public partial class SW_main : System.Windows.Forms.Form {

		/// <summary>
		/// Recomputes the enabled state of the items each time the menu opens. All listed items are
		/// first disabled, then re-enabled according to data_mode and data_type. Mode 0 needs
		/// loaded data, mode 1 gets the 2D items, and mode 2 adds the 3D items. Later blocks only
		/// turn flags on, so an item enabled by an earlier block stays on unless the final
		/// field_converted block turns it off.
		/// </summary>
		private void MenuProcessing_DropDownOpened(object sender, System.EventArgs e) {

			// Starting from all disabled means items enabled for a previously loaded dataset are
			// not carried over.
			MenuProcessingFT.Enabled = false;
			MenuProcessingWFT.Enabled = false;
			MenuProcessingWFTPH.Enabled = false;
			MenuProcessingProcessArrayBruker.Enabled = false;
			MenuProcessingProcessArrayVarian.Enabled = false;
			MenuProcessingBrukerExNo.Enabled = false;
			MenuProcessingLS_BaselineCorrectArray.Enabled = false;
			MenuProcessingSplineBaselineCorrectArray.Enabled = false;
			MenuProcessingAutoBaseline_Series.Enabled = false;
			MenuProcessingABC_Series.Enabled = false;
			MenuProcessingFABS.Enabled = false;
			MenuProcessingDriftCorrect.Enabled = false;
			MenuProcessingConvertField.Enabled = false;
			MenuProcessingABS_LS.Enabled = false;
			MenuProcessingABS_Spline.Enabled = false;
			MenuProcessingClearPoints.Enabled = false;
			MenuProcessingReverse1D.Enabled = false;
			MenuProcessingHOGWASH.Enabled = false;
			MenuProcessingHT.Enabled = false;
			MenuProcessingSubtractTrace2.Enabled = false;
			MenuProcessingAddTrace2.Enabled = false;
			MenuProcessing2D.Enabled = false;
			MenuProcessingAutoRef.Enabled = false;
			MenuProcessingMQ_Toolbox.Enabled = false;
			MenuProcessingMQShear.Enabled = false;
			MenuProcessing3D.Enabled = false;
			MenuProcessing3D_AutoReference.Enabled = false;

			if ((q.data_mode == 0) && (gp.data_array != null)) {
				// any 1D data
				MenuProcessingFT.Enabled = true;
				MenuProcessingWFT.Enabled = true;
				MenuProcessingWFTPH.Enabled = true;
				MenuProcessingFABS.Enabled = true;
				MenuProcessingDriftCorrect.Enabled = true;
				MenuProcessingConvertField.Enabled = true;
				MenuProcessingABS_LS.Enabled = true;
				MenuProcessingABS_Spline.Enabled = true;
				MenuProcessingClearPoints.Enabled = true;
				MenuProcessingReverse1D.Enabled = true;
				MenuProcessingHOGWASH.Enabled = true;
				MenuProcessingHT.Enabled = true;
				MenuProcessingSubtractTrace2.Enabled = true;
				MenuProcessingAddTrace2.Enabled = true;

				// Data types 1 and 7 get the array items only when there is more than one block; a
				// single-block file gets just the plain 1D items.
				if ((q.data_type == 1) || (q.data_type == 7)) {
					// array data
					if (q.nblocks > 1) {
						MenuProcessingProcessArrayVarian.Enabled = true;
						MenuProcessingLS_BaselineCorrectArray.Enabled = true;
						MenuProcessingSplineBaselineCorrectArray.Enabled = true;
					}
				} else if ((q.data_type == 0) && (q.data_mode == 0)) {
					// for Bruker experiments
					MenuProcessingAutoBaseline_Series.Enabled = true;
				}
			} else if (q.data_mode == 1) {
				MenuProcessing2D.Enabled = true;
				MenuProcessingAutoRef.Enabled = true;
				MenuProcessingMQ_Toolbox.Enabled = true;
				MenuProcessingMQShear.Enabled = true;
				if (q.data_type == 0) {
					// Bruker 2D data
					MenuProcessingProcessArrayBruker.Enabled = true;
				} else {
					MenuProcessingProcessArrayBruker.Enabled = false;
				}
			} else if (q.data_mode == 2) {
				MenuProcessing2D.Enabled = true;
				MenuProcessing3D.Enabled = true;
				MenuProcessingAutoRef.Enabled = true;
				MenuProcessing3D_AutoReference.Enabled = true;
			}

			// Bruker 2D data that has been turned into a stack of traces (display_mode 0 with at
			// least one trace) also gets the array and series items, on top of the 2D items set
			// above.
			if ((q.data_type == 0) && (q.data_mode == 1)) {
				if ((gp.display_mode == 0) && (gp.n_traces > 0)) {
					MenuProcessingProcessArrayVarian.Enabled = true;
					MenuProcessingLS_BaselineCorrectArray.Enabled = true;
					MenuProcessingSplineBaselineCorrectArray.Enabled = true;
					MenuProcessingABC_Series.Enabled = true;
				}
			}

			// 1D Bruker exno series
			if ((q.data_type == 0) && (q.data_mode == 0) && (gp.data_array != null)) {
				MenuProcessingBrukerExNo.Enabled = true;
				if (gp.n_traces > 0) {
					MenuProcessingABC_Series.Enabled = true;
				}
			}

			// field converted 1D data cannot be transformed again
			if ((q.field_converted) && (q.data_mode == 0)) {
				MenuProcessingFT.Enabled = false;
				MenuProcessingWFT.Enabled = false;
				MenuProcessingWFTPH.Enabled = false;
			}

			// The two test items are hidden on every opening, whatever data is loaded.
			MenuProcessingTest.Visible = false;
			MenuProcessingTest2.Visible = false;

		}

		/// <summary>
		/// Runs the unwindowed 1D chain on the data fetched by get_data, in this order on
		/// gp.proc_buffer: optional backward linear prediction (lp 3 or 4), digital filter and bias
		/// correction, filtering, and an FFT from td_eff points to SI points. The result is then
		/// extracted into freshly allocated data_array and i_data_array.
		/// </summary>
		private void MenuProcessingFT_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// On failure the cursor is reset before returning, so the form is not left showing the
			// wait cursor.
			if (!get_data(gp, p, q)) {
				util.show_and_log("FT: get_data() failed");
				this.Cursor = System.Windows.Forms.Cursors.Default;
				return;
			}

			// Backward Linear Prediction
			if ((p.lp == 4) || (p.lp == 3)) lp.do_back_lp_f2(gp, p, q);

			// Digital Filter , Bias Correct
			Fft.do_fp_and_bias(gp, p, q);

			// Filtering
			filter.do_filter(p.filter_type, p.filter_points, q.TD, gp.proc_buffer);

			// aq_mode is passed both to the transform and to extract_data below, and also decides
			// whether the -1 phase step runs.
			Fft.do_fft(gp.proc_buffer, q.td_eff, q.SI, q.aq_mode);

			// sets up data_array, i_data_array
			util.free_proc(gp);
			// The processed arrays are released and reallocated from the current p and q before
			// extraction, so the extracted spectrum lands in arrays sized for this run.
			util.alloc_proc(gp, p, q);
			Fft.extract_data(gp.proc_buffer, gp.data_array, gp.i_data_array, q.SI, q.aq_mode);

			// phase set to ph_mod = -1
			if ((q.aq_mode == 2) || (q.aq_mode == 3)) Fft.dsp_phase(-1, gp, q);

			StatusStripLabel2.Text = "1D FT Processing Complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();

			// The vertical scale is recomputed only when v_rescale is set and puts data_max at 80%
			// of dysize; for example, dysize 500 and data_max 2000 give expt_scale 0.2. The flag
			// is then cleared, so this happens once per request.
			util.rescale(gp, q);
			if (gp.v_rescale) gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
			gp.v_rescale = false;

			// calculate Hz per point
			q.hzperpt = q.SW * q.SFO1 / q.SI;

			gp.cursor_flag = 0;
			gp.display_mode = 0; //araymu mode
			this.Cursor = System.Windows.Forms.Cursors.Default;

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Same chain as the FT handler, with a window function applied between bias correction and
		/// filtering; LB and GB are first read from their text boxes into p.
		/// </summary>
		private void MenuProcessingWFT_Click(object sender, EventArgs e) {	
			// procss single 1D - Window+FT
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// If the text does not parse under num_format, the error is reported, the previous
			// p.LB is kept and processing continues; the GB block below behaves the same way.
			try {
				p.LB = Convert.ToDouble(LB_textbox.Text, num_format);
			} catch (Exception e1) {
				util.show_and_log("Invalid LB value", e1.Message);
			}
			try {
				p.GB = Convert.ToDouble(GB_textbox.Text, num_format);
			} catch (Exception e2) {
				util.show_and_log("Invalid GF value", e2.Message);
			}

			if (!get_data(gp, p, q)) {
				this.Cursor = System.Windows.Forms.Cursors.Default;
				util.show_and_log("WFT: get_data() failed");
				return;
			}

			// Backward Linear Prediction
			if ((p.lp == 4) || (p.lp == 3)) lp.do_back_lp_f2(gp, p, q);

			// Digital Filter, Bias Correct
			Fft.do_fp_and_bias(gp, p, q);

			// Windowing
			bool sine_bell = false;			
			// sine_bell is true only for aq_mode 1 and is passed to do_em, do_gm, do_traf,
			// do_trafs and do_gaussian; the sine windows take p.ssb instead.
			if (q.aq_mode == 1) sine_bell = true;
			// WDW selects the window: 1 do_em, 2 do_gm, 3 do_sine, 4 do_qsine, 5 do_traf, 6
			// do_trafs, 7 do_gaussian. Any other value applies no window. The exponential-type
			// windows receive the product of SF and SW.
			if (p.WDW == 1) {
				wfcn.do_em(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, sine_bell);

			} else if (p.WDW == 2) {
				// do_gm runs only when GB is positive and LB is negative, for example LB -1 and GB
				// 0.3; otherwise a message is shown and the data continue without a window.
				if ((p.GB > 0.0) && (p.LB < 0.0))
					wfcn.do_gm(gp.proc_buffer, q.td_eff, p.LB, p.GB, q.SW * q.SF, sine_bell);
				else util.show_and_log("GB cannot be 0; LB must be < 0, continuing with no window");
			} else if (p.WDW == 5) {
				wfcn.do_traf(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, sine_bell);
			} else if (p.WDW == 6) {
				wfcn.do_trafs(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, sine_bell);
			} else if (p.WDW == 3) {
				wfcn.do_sine(gp.proc_buffer, q.td_eff, p.ssb);
			} else if (p.WDW == 4) {
				wfcn.do_qsine(gp.proc_buffer, q.td_eff, p.ssb);
			} else if (p.WDW == 7) {
				wfcn.do_gaussian(gp.proc_buffer, q.td_eff, p.LB, q.SW * q.SF, sine_bell);
			}

			// The window type and its parameters are copied into q: LB for types 1, 5, 6 and 7,
			// both GB and LB for type 2, and ssb for types 3 and 4. For type 2 they are copied
			// whether or not do_gm ran.
			q.WDW = p.WDW;
			if ((p.WDW == 5) || (p.WDW == 6) || (p.WDW == 1) || (p.WDW == 7)) q.LB = p.LB;
			else if (p.WDW == 2) {
				q.GB = p.GB;
				q.LB = p.LB;
			} else if ((p.WDW == 3) || (p.WDW == 4)) q.ssb = p.ssb;

			// Filter
			filter.do_filter(p.filter_type, p.filter_points, q.TD, gp.proc_buffer);


			// From here the steps are the same as in the FT handler: transform, reallocate,
			// extract, phase, rescale and reset the display state.
			Fft.do_fft(gp.proc_buffer, q.td_eff, q.SI, q.aq_mode);

			// sets up data_array, i_data_array
			util.free_proc(gp);
			util.alloc_proc(gp, p, q);
			Fft.extract_data(gp.proc_buffer, gp.data_array, gp.i_data_array, q.SI, q.aq_mode);

			// phase set to ph_mod = -1
			if ((q.aq_mode == 2) || (q.aq_mode == 3)) Fft.dsp_phase(-1, gp, q);

			util.rescale(gp, q);
			if (gp.v_rescale) gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
			gp.v_rescale = false;

			// calculate Hz per point
			q.hzperpt = q.SW * q.SFO1 / q.SI;

			gp.cursor_flag = 0;
			gp.display_mode = 0; //araymu mode
			this.Cursor = System.Windows.Forms.Cursors.Default;
			StatusStripLabel2.Text = "1D Window + FT Processing Complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();

			DrawingPanel.Invalidate();

			return;
		}

		/// <summary>
		/// Routes to ProcessButton_Click with the same sender and arguments, so the menu item and
		/// the button share one path.
		/// </summary>
		private void MenuProcessingWFTPH_Click(object sender, System.EventArgs e) {
			this.ProcessButton_Click(sender, e);
		}

		/// <summary>
		/// Builds an imaginary part for the real spectrum with a Hilbert transform done through
		/// FFTs. The spectrum is rotated by half, transformed forward, has its upper half zeroed
		/// and first point halved, is transformed back, then rotated and rescaled. Both data_array
		/// and i_data_array are overwritten.
		/// </summary>
		private void MenuProcessingHT_Click(object sender, System.EventArgs e) {
			if (gp.data_array == null) {
				util.show_and_log("Hilbert transform: no real data???");
				return;
			}

			// assign zeroes if no imaginary data
			if (gp.i_data_array == null){
				// With no imaginary part, a zeroed array of SI points is created; an existing
				// array is simply overwritten further down.
				gp.i_data_array = new double[q.SI];
				for (int i = 0; i < q.SI; i++) gp.i_data_array[i] = 0.0;
			}

			// reassign transmitter freq. to edge of spectrum
			// step 1: perform covariance - fft
			util.alloc_proc_buffer(2 * q.SI, gp);

			// The spectrum is packed into proc_buffer as interleaved real/imaginary pairs with its
			// halves swapped: point SI/2 goes to pair 0 and point 0 goes to pair SI/2. For
			// example, with SI 8, points 4 to 7 fill pairs 0 to 3 and points 0 to 3 fill pairs 4
			// to 7.
			for (int i = q.SI / 2; i < q.SI; i++) {
				gp.proc_buffer[2 * (i - q.SI / 2)] = gp.data_array[i];
			}
			for (int i = 0; i < q.SI / 2; i++) {
				gp.proc_buffer[2 * (i + q.SI / 2)] = gp.data_array[i];
			}
			// Every imaginary slot is zeroed, so the forward transform gets purely real input.
			for (int i = q.SI / 2; i < q.SI; i++) {
				gp.proc_buffer[2 * (i - q.SI / 2) + 1] = 0.0;
			}
			for (int i = 0; i < q.SI / 2; i++) {
				gp.proc_buffer[2 * (i + q.SI / 2) + 1] = 0.0;
			}

			// forward fft
			Fft.fft(gp.proc_buffer, q.SI, -1);

			// step 4: apply hilbert transform step function
			for (int i = q.SI; i < 2 * q.SI; i++)
				gp.proc_buffer[i] = 0.0;

			// The loop above zeroed doubles SI to 2*SI-1, which are pairs SI/2 onward. Here the
			// first pair, real and imaginary, is halved, and the rest of the lower half is kept.
			gp.proc_buffer[0] = 0.5 * gp.proc_buffer[0];
			gp.proc_buffer[1] = 0.5 * gp.proc_buffer[1];

			// reverse Fourier transform
			Fft.fft(gp.proc_buffer, q.SI, 1);

			// unwind FID properly - recenter offset
			for (int i = q.SI / 2; i < q.SI; i++) {
				// The inverse result is unpacked with the same half swap used for packing and
				// divided by SI/2; for example, SI 8 divides every value by 4.
				gp.data_array[i] = gp.proc_buffer[2 * (i - q.SI / 2)] / (q.SI / 2.0);
			}
			for (int i = 0; i < q.SI / 2; i++) {
				gp.data_array[i] = gp.proc_buffer[2 * (i + q.SI / 2)] / (q.SI / 2.0);
			}

			// Imaginary parts go into i_data_array with the same index mapping and scaling as the
			// real parts.
			for (int i = q.SI / 2; i < q.SI; i++) {
				gp.i_data_array[i] = gp.proc_buffer[2 * (i - q.SI / 2) + 1] / (q.SI / 2.0);
			}
			for (int i = 0; i < q.SI / 2; i++) {
				gp.i_data_array[i] = gp.proc_buffer[2 * (i + q.SI / 2) + 1] / (q.SI / 2.0);
			}

			// data_max is the absolute value of what dscan returns over all SI points. expt_scale
			// is always recomputed here, regardless of v_rescale.
			gp.data_max = Math.Abs(util.dscan(gp.data_array, q.SI, 0, q.SI));

			gp.expt_scale = gp.dysize * 0.8 / gp.data_max;

			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Processes every row of the 2D Bruker data with Proc_2D.proc_rows and copies each
		/// processed row into a new trace, so the rows can be stepped through with Prev and Next as
		/// a 1D array. Setting n_traces to 0 drops any traces already in the stack.
		/// </summary>
		private void MenuProcessingProcessArrayBruker_Click(object sender, EventArgs e) {
			gp.n_traces = 0; // flush current traces

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// assume integral/absorption style data
			p.PH_mod = 1;
			// PH_mod 1 is set, and the phasing selector is set to match, before proc_rows receives
			// p.
			toolBarPhasing.SelectedIndex = 1;

			Proc_2D.proc_rows(gp, p, q, p_f1, q_f1);

			// transfer to traces
			for (int vblock = 0; vblock < q_f1.TD; vblock++) {
				// One trace is created for each row index from 0 to q_f1.TD-1, holding that row's
				// SI real points; traces get no imaginary values here.
				gp.stack_trace[gp.n_traces] = new trace(gp, q);
				for (int i = 0; i < q.SI; i++) {
					gp.stack_trace[gp.n_traces].data[i] = gp.rows_real[vblock, i];
				}
				gp.n_traces++;
			}

			// display first trace
			util.alloc_proc(gp, p, q); // sets up data_array, i_data_array
			// The display arrays are reallocated and loaded with row 0, both real and imaginary.
			for (int i = 0; i < q.SI; i++) {
				gp.data_array[i] = gp.rows_real[0, i];
				gp.i_data_array[i] = gp.rows_imag[0, i];
			}

			PrevButton.Visible = true;
			NextButton.Visible = true;

			util.rescale(gp, q);
			if (gp.v_rescale) gp.expt_scale = gp.dysize * 0.8 / gp.data_max;
			// Every trace gets the same yscale, so the stack is drawn on one common scale.
			for (int i = 0; i < gp.n_traces; i++) gp.stack_trace[i].yscale = gp.expt_scale;

			gp.v_rescale = false;
			gp.block_2D = 0;
			gp.display_mode = 0; // force array mode
			DrawingPanel.Invalidate();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Walks experiment numbers upward from the current one, opening, processing and saving
		/// each 1D dataset until set_exno fails or 999 is reached. The original experiment is then
		/// reopened.
		/// </summary>
		private void MenuProcessingBrukerExNo_Click(object sender, EventArgs e) {
			// Process multiple exno

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			int ex_old = file_util.get_ex_no(q.data_folder);
			int ex = ex_old;

			// Phase, window and size settings are captured before the loop reopens datasets. They
			// are written into p on every pass, so each experiment is processed with the settings
			// of the dataset that was current at the start.
			double PHC0_old = q.PHC0; // save original phases
			double PHC1_old = q.PHC1;
			int PH_mod_old = p.PH_mod;
			int WDW_old = q.WDW;
			double LB_old = q.LB;
			double GB_old = q.GB;
			int SSB_old = q.SSB;
			int SI_old = q.SI;

			// ex keeps its value after the loop: the first number for which set_exno failed, or
			// 999, and the status text is built from it.
			for (ex = ex_old; ex < 999; ex++) {
				if (!file_util.set_exno(ex, q, gp)) break; // end of files reached
				FileOpenBruker(q.data_path);
				p.PHC0 = PHC0_old;
				p.PHC1 = PHC1_old;
				p.PH_mod = PH_mod_old;
				p.WDW = WDW_old;
				p.LB = LB_old;
				p.GB = GB_old;
				p.SSB = SSB_old;
				p.SI = SI_old;
				Proc_1D.proc_1D(gp, p, q);
				file_util.save_proc_1D(gp, q);
			}
			// The original experiment is reopened only if set_exno accepts its number again.
			if (file_util.set_exno(ex_old, q, gp)) FileOpenBruker(q.data_path); // restore original exno
			this.Cursor = System.Windows.Forms.Cursors.Default;
			StatusStripLabel1.Text = "Ready";
			StatusStripLabel2.Text = String.Format("{0} spectra processed", ex - 1);
			StatusStrip.Refresh();
			this.Text = version + q.data_folder;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Runs Proc_1D.proc_1D once for each block from 1 to nblocks, with gp.vblock set to the
		/// block number, and stores each resulting data_array as a new trace. Afterwards block 1 is
		/// processed again for display.
		/// </summary>
		private void MenuProcessingProcessArrayVarian_Click(object sender, System.EventArgs e) {
			// Process Varian array data

			if (q.nblocks >= 1024) {
				util.show_error("Maximum number of 1024 traces exceeded");
				return;
			}
			
			gp.n_traces = 0; // flush current traces
			
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
			// assume integral/absorption style data
			p.PH_mod = 1;
			toolBarPhasing.SelectedIndex = 1;
			
			gp.vblock = 1;
			// vblock is 1-based while trace indices are 0-based: block 1 fills stack_trace[0] and
			// block 2 fills stack_trace[1].
			while (gp.vblock <= q.nblocks) {
				Proc_1D.proc_1D(gp, p, q);

				gp.stack_trace[gp.n_traces] = new trace(gp, q);
				for (int i = 0; i < q.SI; i++) {
					gp.stack_trace[gp.n_traces].data[i] = gp.data_array[i];
				}
				gp.n_traces++;
				gp.vblock++;
			}

			// display first trace
			gp.vblock = 1;
			Proc_1D.proc_1D(gp, p, q);
			
			DrawingPanel.Invalidate();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Applies bl_corr to every trace by loading it into data_array, correcting it, and copying
		/// it back, because bl_corr is given gp rather than a trace. Trace 0 is reloaded at the end
		/// so the display shows the first trace.
		/// </summary>
		private void MenuProcessingLS_BaselineCorrectArray_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			for (int vblock = 0; vblock < gp.n_traces; vblock++) {
				for (int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[vblock].data[i];
				baseline.bl_corr(gp, q);
				for (int i = 0; i < q.SI; i++) gp.stack_trace[vblock].data[i] = gp.data_array[i];
			}
			for (int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[0].data[i];
			gp.block_2D = 0;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Same loop as the least-squares version, using bl_corr_spline as the correction.
		/// </summary>
		private void MenuProcessingSplineBaselineCorrectArray_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			for (int vblock = 0; vblock < gp.n_traces; vblock++) {
				for (int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[vblock].data[i];
				baseline.bl_corr_spline(gp, q);
				for (int i = 0; i < q.SI; i++) gp.stack_trace[vblock].data[i] = gp.data_array[i];
			}
			for(int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[0].data[i];
			gp.block_2D = 0;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Each trace's idata is also loaded into i_data_array because whittaker_bl is passed both
		/// arrays; only the real result is written back to the trace.
		/// </summary>
		private void MenuProcessingABC_Array_Click(object sender, System.EventArgs e) {
			// automatic baseline correction for 1D array
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			for (int vblock = 0; vblock < gp.n_traces; vblock++) {
				for (int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[vblock].data[i];
				for (int i = 0; i < q.SI; i++) gp.i_data_array[i] = gp.stack_trace[vblock].idata[i];
				baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, p.baseline_filter, p.baseline_thresh, p.baseline_lambda);
				for (int i = 0; i < q.SI; i++) gp.stack_trace[vblock].data[i] = gp.data_array[i];
			}
			for (int i = 0; i < q.SI; i++) gp.data_array[i] = gp.stack_trace[0].data[i];
			gp.block_2D = 0;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// For each experiment number from the current one upward, opens the dataset, reads its
		/// saved processed spectrum, applies whittaker_bl, records the settings in q and saves. It
		/// stops when set_exno fails or at 999.
		/// </summary>
		private void MenuProcessingAutoBaseline_Series_Click(object sender, System.EventArgs e) {
			// automatic baseline correction for Bruker array
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			int ex_old = file_util.get_ex_no(q.data_folder);
			int ex = ex_old;

			// cache paramaters for in-work modification
			int filter_old = p.baseline_filter;
			// The p settings are copied to locals before the loop, so every experiment uses the
			// values in effect when the command started.
			double lambda_old = p.baseline_lambda;
			double thresh_old = p.baseline_thresh;

			for (ex = ex_old; ex < 999; ex++) {
				if (!file_util.set_exno(ex, q, gp)) break;  // end of files reached
				FileOpenBruker(q.data_path);
				file_util.read_proc_1D(gp, p, q);
				baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, filter_old,
				thresh_old, lambda_old);
				// The settings are written into q after the correction, so save_proc_1D receives
				// them together with the data.
				q.baseline_filter = filter_old;
				q.baseline_thresh = thresh_old;
				q.baseline_lambda = lambda_old;
				file_util.save_proc_1D(gp, q);
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			StatusStripLabel1.Text = "Ready";
			StatusStripLabel2.Text = String.Format("{0} spectra processed", ex - 1);
			StatusStrip.Refresh();
			this.Text = version + q.data_folder;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Needs processed 1D data; drift_corr is given data_array and SI, and the panel is redrawn
		/// afterwards.
		/// </summary>
		private void MenuProcessingDriftCorrect_Click(object sender, EventArgs e) {
			// drift correction for 1D experiment
			if (gp.data_array == null) {
				util.show_and_log("No Processed Data!");
				return;
			}
			baseline.drift_corr(gp.data_array, q.SI);
			DrawingPanel.Invalidate();
			StatusStripLabel2.Text = "1D Drift Correction Complete";
		}

		/// <summary>
		/// Spline baseline correction of the current 1D spectrum. With auto_save on, the result is
		/// saved with save_proc_1D and also written as a JCAMP-DX file named spectrum.dx in the
		/// data folder, replacing the status text.
		/// </summary>
		private void MenuProcessingABS_Spline_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			baseline.bl_corr_spline(gp, q);
			StatusStripLabel2.Text = "Baseline Correction Finished";
			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
				string filename_0 = String.Format("{0}spectrum.dx", q.data_folder);
				dx_util.write_jdx(filename_0, gp, q);
				StatusStripLabel2.Text = "Processed data saved";
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Same as the spline handler, using the least-squares bl_corr instead.
		/// </summary>
		private void MenuProcessingABS_LS_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			baseline.bl_corr(gp, q);
			StatusStripLabel2.Text = "Baseline Correction Finished";
			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
				string filename_0 = String.Format("{0}spectrum.dx", q.data_folder);
				dx_util.write_jdx(filename_0, gp, q);
				StatusStripLabel2.Text = "Processed data saved";
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Only resets gp.n_bl_pts to 0; no arrays are changed and the panel is not redrawn.
		/// </summary>
		private void MenuProcessingClearPoints_Click(object sender, System.EventArgs e) {
			// clear baseline pints
			gp.n_bl_pts = 0;
			StatusStripLabel2.Text = "Baseline Points Cleared";
		}

		private void MenuProcessingFABS_Click(object sender, EventArgs e) {
			// autobaseline correction
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// whittaker_bl is passed i_data_array, so a spectrum without one first gets it from
			// the Hilbert transform handler, which also redraws the panel.
			if (gp.i_data_array == null) MenuProcessingHT_Click(sender, e);
			baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, p.baseline_filter,
				p.baseline_thresh, p.baseline_lambda);

			// The applied settings are recorded in q for saving.
			q.baseline_filter = p.baseline_filter;
			q.baseline_thresh = p.baseline_thresh;
			q.baseline_lambda = p.baseline_lambda;
			StatusStripLabel2.Text = "auto. baseline correction complete";
			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
				string filename_0 = String.Format("{0}spectrum.dx", q.data_folder);
				dx_util.write_jdx(filename_0, gp, q);
				StatusStripLabel2.Text = "Processed data saved";
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Reverses the spectrum through Fft.rev_data; auto save writes only the processed 1D data,
		/// with no spectrum.dx file.
		/// </summary>
		private void MenuProcessingReverse1D_Click(object sender, System.EventArgs e) {
			Fft.rev_data(-1, gp, q, q_f1);
			StatusStripLabel2.Text = "Spectrum Reversed";
			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
				StatusStripLabel2.Text = "Processed data saved";
			}
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Runs do_hogwash on the current data; auto save writes only the processed 1D data.
		/// </summary>
		private void MenuProcessingHOGWASH_Click(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			hogwash.do_hogwash(gp, q);

			StatusStripLabel2.Text = "HOGWASH enhancement complete";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if (gp.auto_save) {
				file_util.save_proc_1D(gp, q);
			}
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Needs processed 2D rows and equal F1 and F2 sizes, for example 1024 by 1024. It then
		/// symmetrizes, recomputes the 2D scale factors and loads row 0 into the display arrays.
		/// </summary>
		private void MenuProcessing2D_Sym_Click(object sender, System.EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			if (q.SI != q_f1.SI) {
				string text_string = String.Format(" F1 size {0} does not equal F2 size {1}, Symmitrization aborted", q_f1.SI, q.SI);
				util.show_and_log(text_string);
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			StatusStripLabel1.Text = "Symmetrizing 2D Data";
			StatusStrip.Refresh();

			Proc_2D.sym_2D(0, gp, p, q, p_f1, q_f1);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			// block_2D is reset to 0 before loading, so the row in the display arrays matches
			// block_2D.
			gp.block_2D = 0; // fixup

			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);

			// When saving, the status first shows the save message, which the completion text then
			// overwrites.
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "2D Symmetrization Complete";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Same flow as symmetrization, without the size check, using Proc_2D.smooth_2D.
		/// </summary>
		private void MenuProcessing2DSmooth_Click(object sender, System.EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			StatusStripLabel1.Text = "Performing 2D Smooth";
			StatusStrip.Refresh();

			Proc_2D.smooth_2D(gp, p, q, p_f1, q_f1);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			gp.block_2D = 0; // fixup

			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);

			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "2D Smooth Complete";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Corrects each of the q_f1.SI rows by loading row i into data_array and i_data_array,
		/// applying whittaker_bl with the F2 settings in p, and storing it back with
		/// store_row_direct.
		/// </summary>
		private void MenuProcessing2D_BC_F2_Click(object sender, EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			StatusStripLabel1.Text = "Performing Whittaker F2 baseline correction";
			StatusStrip.Refresh();

			for (int i = 0; i < q_f1.SI; i++) {
				util_2D.load_display_2D_direct(i, gp, p, q);
				baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, p.baseline_filter,
										p.baseline_thresh, p.baseline_lambda);
				util_2D.store_row_direct(i, gp, p, q);
			}

			q.baseline_filter = p.baseline_filter;
			q.baseline_thresh = p.baseline_thresh;
			q.baseline_lambda = p.baseline_lambda;

			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "Whittaker F2 Baseline correction complete";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Corrects each of the q.SI columns by copying its q_f1.SI values from rows_real and
		/// irows_real into double buffers, applying whittaker_bl with the F1 settings in p_f1, and
		/// writing the results back.
		/// </summary>
		private void MenuProcessing2D_BC_F1_Click(object sender, EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}

			// Refused when p_f1.MC2 is 0 and both dimensions have been processed, which the
			// message reports as magnitude mode.
			if ((p_f1.MC2 == 0) && (gp.dimensions_processed == 2)) {
				util.show_and_log("command cannot be used on magnitude mode data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			StatusStripLabel1.Text = "Performing Whittaker F1 baseline correction";
			StatusStrip.Refresh();

			// The column buffers are allocated once and reused for every column.
			double[] tmp_array = new double[q_f1.SI];
			double[] tmp_i_array = new double[q_f1.SI];

			for (int i = 0; i < q.SI; i++) {
				for (int j = 0; j < q_f1.SI; j++) {
					tmp_array[j] = gp.rows_real[j, i];
					tmp_i_array[j] = gp.irows_real[j, i];
				}
				baseline.whittaker_bl(tmp_array, tmp_i_array, q_f1.SI, p_f1.baseline_filter, 
										p_f1.baseline_thresh, p_f1.baseline_lambda);
				for (int j = 0; j < q_f1.SI; j++) {
					// Corrected values are cast to float when stored back into the row arrays.
					gp.rows_real[j, i] = (float)tmp_array[j];
					gp.irows_real[j, i] = (float)tmp_i_array[j];
				}
			}
			q_f1.baseline_filter = p_f1.baseline_filter;
			q_f1.baseline_thresh = p_f1.baseline_thresh;
			q_f1.baseline_lambda = p_f1.baseline_lambda;

			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "Whittaker F1 Baseline correction complete";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Drift correction of each row through the display buffers, using the same load, correct
		/// and store pattern as the Whittaker F2 handler.
		/// </summary>
		private void MenuProcessing2D_DC_F2_Click(object sender, System.EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			for (int i = 0; i < q_f1.SI; i++) {
				util_2D.load_display_2D_direct(i, gp, p, q);
				baseline.drift_corr(gp.data_array, q.SI);
				util_2D.store_row_direct(i, gp, p, q);
			}
			StatusStripLabel2.Text = "drift correction (F2) finished";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// Calls the drift_corr overload that takes rows_real, a column index and the F1 size, once
		/// for each of the q.SI columns; irows_real is not passed.
		/// </summary>
		private void MenuProcessing2D_DC_F1_Click(object sender, System.EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			for (int i = 0; i < q.SI; i++) {
				baseline.drift_corr(gp.rows_real, i, q_f1.SI);
			}
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "drift correction (F1) finished";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

		/// <summary>
		/// hogwash_f1 is given q together with the F1 objects p_f1 and q_f1; saving and status
		/// handling match the other 2D handlers.
		/// </summary>
		private void MenuProcessing2D_HW_F1_Click(object sender, EventArgs e) {
			if (gp.rows_real == null) {
				util.show_error("There are no processed 2D data");
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			hogwash.hogwash_f1(gp, q, p_f1, q_f1);
			if (gp.auto_save) {
				file_util.save_proc_2D(false, gp, q, q_f1);
				StatusStripLabel2.Text = "2D Processed data saved";
				StatusStrip.Refresh();
			}
			StatusStripLabel2.Text = "HOGWASH Processing (F1) finished";
			StatusStripLabel1.Text = "Ready";
			this.Cursor = System.Windows.Forms.Cursors.Default;
			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
		}

	} // end 
}
