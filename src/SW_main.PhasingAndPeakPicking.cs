/*
 * Part of the main form that handles three jobs: copying spin-system shift rows from a ShiftDialog
 * into sp, interactive phase correction, and the peak-pick menu. Phasing runs in stages.
 * PhaseButton_Click checks the data, saves a copy of the 1D arrays in graph_util.tempr/tempi and
 * chooses a pivot. It then opens a non-modal PhaseDialog whose Changed, ApplyPhase and CancelPhase
 * events reach phase_event, phase_apply_event and phase_cancel_event. The preview works only
 * through gp.ph0/ph1 and gp.phase_mode. Applying writes into the data arrays and adds the
 * increments to the running PHC0/PHC1 totals held in q, q_f1 and q_f2. The peak-pick handlers act
 * on gp's peak list and write result files in q.data_folder.
 */
namespace SpinWorks
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	
	public partial class SW_main : Form
	{
		/// <summary>
		/// Rebuilds sp.shifts from the dialog's twelve fixed rows. When the shift count drops, it
		/// carries couplings over from the old layout by matching labels.
		/// </summary>
		void get_shifts(ShiftDialog dlg)
		{
			// The old count and labels are kept before the table is wiped, so the coupling remap
			// at the end can find each shift's former index by its label.
			int old_shifts = sp.n_shifts;
			for(int i = 0; i < sp.n_shifts; i++)
				sp.temp_label[i] = sp.shifts[i].label;
						
			sp.n_shifts = 0;
			// Clears all twelve slots' type, label, species and freq. spin and iterate are not
			// cleared here; they are overwritten only for rows that are accepted.
			for(int i = 0; i < 12; i++)
			{
				sp.shifts[i].type = "";
				sp.shifts[i].label = "";
				sp.shifts[i].species = "";
				sp.shifts[i].freq = 0.0;
			}
			
			// A row is used only when its type is non-empty and not "0". Accepted rows are packed
			// at index n_shifts, so skipped rows leave no gaps. Example: rows 0 and 2 used, row 1
			// type "0" gives shifts[0] = row 0 and shifts[1] = row 2.
			if(!String.IsNullOrEmpty(dlg.type_0) && !String.Equals(dlg.type_0, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_0;
				sp.shifts[sp.n_shifts].label = dlg.label_0;
				// The default label numbers the dialog row (1 to 12), not the packed slot. A row-2
				// entry that lands in slot 1 is still labelled "_3".
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_1";
				sp.shifts[sp.n_shifts].species = dlg.species_0;
				// The dialog's spin value is stored one higher, so 0 becomes 1.
				sp.shifts[sp.n_shifts].spin = (dlg.spin_0) + 1;
				try
				{
					// On a parse failure the message is shown, freq keeps the 0.0 set by the
					// clearing loop, and the row is still counted.
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_0, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_0;
				sp.n_shifts++;
			}
			
			
			if(!String.IsNullOrEmpty(dlg.type_1) && !String.Equals(dlg.type_1, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_1;
				sp.shifts[sp.n_shifts].label = dlg.label_1;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_2";
				sp.shifts[sp.n_shifts].species = dlg.species_1;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_1) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_1, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_1;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_2) && !String.Equals(dlg.type_2, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_2;
				sp.shifts[sp.n_shifts].label = dlg.label_2;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_3";
				sp.shifts[sp.n_shifts].species = dlg.species_2;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_2) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_2, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_2;
				sp.n_shifts++;
			}
			
			
			if(!String.IsNullOrEmpty(dlg.type_3) && !String.Equals(dlg.type_3, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_3;
				sp.shifts[sp.n_shifts].label = dlg.label_3;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_4";
				sp.shifts[sp.n_shifts].species = dlg.species_3;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_3) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_3, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_3;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_4) && !String.Equals(dlg.type_4, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_4;
				sp.shifts[sp.n_shifts].label = dlg.label_4;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_5";
				sp.shifts[sp.n_shifts].species = dlg.species_4;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_4) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_4, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_4;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_5) && !String.Equals(dlg.type_5, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_5;
				sp.shifts[sp.n_shifts].label = dlg.label_5;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_6";
				sp.shifts[sp.n_shifts].species = dlg.species_5;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_5) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_5, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_5;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_6) && !String.Equals(dlg.type_6, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_6;
				sp.shifts[sp.n_shifts].label = dlg.label_6;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_7";
				sp.shifts[sp.n_shifts].species = dlg.species_6;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_6) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_6, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_6;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_7) && !String.Equals(dlg.type_7, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_7;
				sp.shifts[sp.n_shifts].label = dlg.label_7;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_8";
				sp.shifts[sp.n_shifts].species = dlg.species_7;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_7) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_7, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_7;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_8) && !String.Equals(dlg.type_8, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_8;
				sp.shifts[sp.n_shifts].label = dlg.label_8;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_9";
				sp.shifts[sp.n_shifts].species = dlg.species_8;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_8) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_8, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_8;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_9) && !String.Equals(dlg.type_9, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_9;
				sp.shifts[sp.n_shifts].label = dlg.label_9;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_10";
				sp.shifts[sp.n_shifts].species = dlg.species_9;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_9) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_9, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_9;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_10) && !String.Equals(dlg.type_10, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_10;
				sp.shifts[sp.n_shifts].label = dlg.label_10;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_11";
				sp.shifts[sp.n_shifts].species = dlg.species_10;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_10) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_10, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_10;
				sp.n_shifts++;
			}
			
			if(!String.IsNullOrEmpty(dlg.type_11) && !String.Equals(dlg.type_11, "0"))
			{
				sp.shifts[sp.n_shifts].type = dlg.type_11;
				sp.shifts[sp.n_shifts].label = dlg.label_11;
				if(String.IsNullOrEmpty(sp.shifts[sp.n_shifts].label)) sp.shifts[sp.n_shifts].label = "_12";
				sp.shifts[sp.n_shifts].species = dlg.species_11;
				sp.shifts[sp.n_shifts].spin = (dlg.spin_11) + 1;
				try
				{
					sp.shifts[sp.n_shifts].freq = Convert.ToDouble(dlg.freq_11, num_format);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				sp.shifts[sp.n_shifts].iterate = dlg.iterate_11;
				sp.n_shifts++;
			}
			

			// The remap runs only when fewer shifts remain than before. Each surviving pair (i, j)
			// takes the J and D couplings its two labels had in the old layout, and is skipped
			// when either label is not found (index below 0).
			if(sp.n_shifts < old_shifts)
			{
				for(int i = 0; i < sp.n_shifts; i++)
					for(int j = 0; j < sp.n_shifts; j++)
					{
						int ni = ss_util.old_index(sp.shifts[i].label, sp);
						int nj = ss_util.old_index(sp.shifts[j].label, sp);
						if(ni >= 0 && nj >= 0)
						{
							sp.j_coupling.value[i, j] = sp.j_coupling.value[ni, nj];
							sp.d_coupling.value[i, j] = sp.d_coupling.value[ni, nj];
						}
				}
			}	
		}
		
		/// <summary>
		/// Starts interactive phasing. It refuses data it cannot phase, picks a pivot point and
		/// opens the non-modal phase dialog.
		/// </summary>
		void PhaseButton_Click(Object sender, EventArgs e)
		{
            int i;
            double max_point;

            // data_type 4 is the JCAMP-DX case named in the message. Without an imaginary part
            // there is nothing to rotate.
            if ((q.data_type == 4) && (gp.i_data_array == null))
            {
                MessageBox.Show("You Can't phase JCAMP-DX data with no imaginary part \n" +
                "Use Hilbert transform (Proc. menu) first", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if ((gp.data_array == null) || (gp.i_data_array == null))
            {
                // The missing-array check blocks only when data_mode is 0. For data_mode 1 and 2
                // the row arrays are checked further down instead.
                if ((q.data_mode == 0))
                {
                    MessageBox.Show("There are no data to phase, please re-process",
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            // Magnitude-mode 2D data are refused only when q_f1.MC2 is 0 or PH_mod is 2, and then
            // only for data_mode 1 with both dimensions processed.
            if ((q_f1.MC2 == 0) || (q_f1.PH_mod == 2))
            {
                if ((q.data_mode == 1) && (gp.dimensions_processed == 2))
                {
                    MessageBox.Show("Can't phase magnitude mode 2D data", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            if ((q.data_mode == 1) || (q.data_mode == 2))
            {
                if ((gp.rows_imag == null) || (gp.irows_real == null) || (gp.irows_imag == null))
                {
                    MessageBox.Show("No imaginary data!\nPlease re-process, read processed data or Hilbert Taransform",
                    "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

            }
            if (gp.display_mode == 1 && gp.rotate_2D == true)
            {
                MessageBox.Show("Can't phase 2D data in rotated (F1 horizontal) mode\nPlease rotate back to F2 horizontal (View menu)",
                "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (gp.display_mode == 1 && gp.nslices == 0)
            {
                MessageBox.Show("Please select some rows or columns for phasing",
                "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // In 1D display the current real and imaginary spectra are copied into graph_util's
            // temp arrays (length q.SI). The apply and cancel handlers set these back to null.
            if (gp.display_mode == 0)
            {
                graph_util.tempr = new double[q.SI];
                graph_util.tempi = new double[q.SI];
                for (i = 0; i < q.SI; i++)
                {
                    graph_util.tempr[i] = gp.data_array[i];
                    graph_util.tempi[i] = gp.i_data_array[i];
                }
            }
            if (gp.cursor_flag == 1)
            {
                // The cursor frequency is turned into a point index: (offset − cursor Hz) / Hz per
                // point, cut toward zero. Example: offset 5000, cursor 3000, hzperpt 0.5 gives
                // pivot 4000.
                gp.pivot = (int)((q.offset - gp.new_freq1) / q.hzperpt);
                if (gp.display_mode == 1)
                {
                    // In 3D mode (data_mode 2 with mode_3D 1) the indirect axis is described by
                    // q_f2; otherwise it is q_f1. The same test picks the axis in every handler
                    // below.
                    if (q.data_mode == 2 && gp.mode_3D == 1)
                    {
                        gp.pivot_ind = (int)((q_f2.offset - gp.new_freq1_indirect) / q_f2.hzperpt);
                    }                                                                                    
                    else
                    {
                        gp.pivot_ind = (int)((q_f1.offset - gp.new_freq1_indirect) / q_f1.hzperpt);
                    }
                }
            }
            else if (gp.cursor_flag == 0)
            {
                // With no cursor, 1D uses the point with the largest re² + im². The strict > keeps
                // the first of equal maxima, and an all-zero spectrum leaves the pivot at 0. For
                // cursor_flag values other than 0 and 1, the pivot is left as it was.
                gp.pivot = 0;
                max_point = 0.0;
                if (gp.display_mode == 0)
                {
                    for (i = 0; i < q.SI; i++)
                    {
                        if ((gp.data_array[i] * gp.data_array[i] + gp.i_data_array[i] * gp.i_data_array[i]) > max_point)
                        {
                            max_point = (gp.data_array[i] * gp.data_array[i] + gp.i_data_array[i] * gp.i_data_array[i]);
                            gp.pivot = i;
                        }
                    }
                }
                else if (gp.display_mode == 1)
                {
                    int offset1 = 0;
                    int offset2 = 0;
                    if (gp.row_col == 0)
                    {
                        offset1 = util.freq_to_index(gp.freq1, q);
                        offset2 = util.freq_to_index(gp.freq2, q);
                        // Rows are scanned between the displayed F2 limits freq1 and freq2,
                        // converted to indices. Columns use the indirect-axis limits.
                        gp.pivot = util_2D.scan_rows(gp, offset1, offset2);
                    }
                    else if (gp.row_col == 1)
                    {
                        if (q.data_mode == 2 && gp.mode_3D == 1)
                        {
                            offset1 = util.freq_to_index(gp.freq1_indirect, q_f2);
                            offset2 = util.freq_to_index(gp.freq2_indirect, q_f2);
                            gp.pivot_ind = util_2D.scan_columns(gp, offset1, offset2);
                        }
                        else
                        {
                            offset1 = util.freq_to_index(gp.freq1_indirect, q_f1);
                            offset2 = util.freq_to_index(gp.freq2_indirect, q_f1);
                            gp.pivot_ind = util_2D.scan_columns(gp, offset1, offset2);
                        }
                    }
                }
            }
            PhaseDialog dlg = new PhaseDialog();
            
            dlg.Owner = this;
			dlg.Changed += new EventHandler(phase_event);
			dlg.ApplyPhase += new EventHandler(phase_apply_event);
			dlg.CancelPhase += new EventHandler(phase_cancel_event);
			// The dialog gets the pivot and point count of the direction being phased: F2 (q.SI)
			// for rows, and the indirect axis for columns.
			if (gp.row_col == 0)
			{
				dlg.pivot = gp.pivot;
				dlg.size = q.SI;
			}
			else if (gp.row_col == 1)
			{
                dlg.pivot = gp.pivot_ind;
                if (q.data_mode == 2 && gp.mode_3D == 1)
                {
                    dlg.size = q_f2.SI;
                }
                else
                {
                    dlg.size = q_f1.SI;
                }
			}
			
			// Trial phases start at zero, so the dialog's values are increments on top of the
			// phase already stored in the PHC totals.
			gp.ph0 = 0.0;
			gp.ph1 = 0.0;
			// Show is non-modal, so this method returns at once. All later work happens in the
			// three event handlers wired above.
			dlg.Show();
			gp.phase_mode = true;
			// The cursor is dropped so the pivot cursor is not reused after phasing ends.
			gp.cursor_flag = 0;
			DrawingPanel.Invalidate();
		}
		
		/// <summary>
		/// Called on each dialog change. It stores the trial phases in gp and redraws straight onto
		/// the panel, without going through a full invalidate.
		/// </summary>
		public void phase_event(Object sender, EventArgs e)
		{
			PhaseDialog dlg = (PhaseDialog)sender;
			gp.ph0 = dlg.phase_0;
			gp.ph1 = dlg.phase_1;
			
			if (gp.display_mode == 0)
			{
				Graphics g = DrawingPanel.CreateGraphics();
				SolidBrush MyBackBrush  = new SolidBrush(gp.back_colour);
				// Only the plot area above the axis strip (dysize − axis_offset) is cleared before
				// the spectrum is redrawn, so the axis is not redrawn here.
				g.FillRectangle(MyBackBrush, 0, 0, gp.dxsize, gp.dysize - gp.axis_offset);
                graph_util.draw_spect(g, gp.freq1, gp.freq2, gp.expt_scale, 0, gp.expt_y_offset, gp.dxsize, gp.dysize, gp.data_array, 2, gp.spect_colour, gp, q);
                g.Dispose();
				MyBackBrush.Dispose();
			}
			else
			{
				Graphics g = DrawingPanel.CreateGraphics();
				SolidBrush MyBackBrush = new SolidBrush(gp.back_colour);
				// Only the inside of the 2D frame, inset by one pixel, is cleared, so the frame
				// border stays. Each selected slice is then redrawn with its own scale.
				g.FillRectangle(MyBackBrush, gp.left_2D + 1, gp.top_2D + 1, gp.xsize_2D - 2, gp.ysize_2D - 2);
				for (int i = 0; i < gp.nslices; i++)
				{
					if (gp.row_col == 0)
					{
                        if (q.data_mode == 2 && gp.mode_3D == 1)
                        {
                            // Rows are stacked at offsets 50, 100, 150 … and columns at 40, 120,
                            // 200 …, one step per slice index i.
                            graph_util_2D.drawRowOn2D(g, gp, q, q_f2, i, (50 + i * 50), gp.row_scale[i]);
                        }
                        else
                        {
                            graph_util_2D.drawRowOn2D(g, gp, q, q_f1, i, (50 + i * 50), gp.row_scale[i]);
                        }
					}
					else if (gp.row_col == 1)
					{
                        if (q.data_mode == 2 && gp.mode_3D == 1)
                        {
                            graph_util_2D.drawColumnOn2D(g, gp, q, q_f2, i, (40 + i * 80), gp.row_scale[i]);
                        }
                        else
                        {
                            graph_util_2D.drawColumnOn2D(g, gp, q, q_f1, i, (40 + i * 80), gp.row_scale[i]);
                        }
					}
				}
				g.Dispose();
				MyBackBrush.Dispose();
			}
		}
		
		/// <summary>
		/// Makes the dialog's phase increments permanent. The order matters: p must hold only the
		/// increment when the data are rotated, and then q and p are both set to the new running
		/// total.
		/// </summary>
		public void phase_apply_event(Object sender, EventArgs e)			// ApplyPhase event handler
		{
			PhaseDialog dlg = (PhaseDialog)sender;
			this.Cursor = Cursors.WaitCursor;
			if (gp.display_mode == 0)
			{
				p.PHC0 = dlg.phase_0;
				p.PHC1 = dlg.phase_1;
				// Example: stored q.PHC0 = 30 and dialog 15. The data are rotated by 15, then
				// q.PHC0 becomes 45 and p.PHC0 is set to 45 to match.
				Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, p.PHC0, p.PHC1);
				q.PHC0 = p.PHC0 + q.PHC0;
				q.PHC1 = p.PHC1 + q.PHC1;
				p.PHC0 = q.PHC0;
				p.PHC1 = q.PHC1;
                util.rescale(gp, q);
				if (gp.auto_save)
				{
                    // When auto-save is on, the phased 1D spectrum is written as spectrum.dx in
                    // the data folder, and the processed 1D data are saved as well.
                    string tfname = String.Format("{0}spectrum.dx", q.data_folder);
                    SpinWorks.dx_util.write_jdx(tfname, gp, q);
                    SpinWorks.file_util.save_proc_1D(gp, q);
                    StatusStripLabel2.Text = "Processed data saved";
				}
			}
			else if (gp.display_mode == 1)
			{
				if (gp.row_col == 0)
				{
					p.PHC0 = dlg.phase_0;
					p.PHC1 = dlg.phase_1;
                    if (q.data_mode == 2 && gp.mode_3D == 1)
                    {
                        SpinWorks.Proc_2D.phase_rows(gp, p, q, q_f2);
                    }
                    else
                    {
                        SpinWorks.Proc_2D.phase_rows(gp, p, q, q_f1);
                    }
					q.PHC0 = p.PHC0 + q.PHC0;
					q.PHC1 = p.PHC1 + q.PHC1;
					p.PHC0 = q.PHC0;
					p.PHC1 = q.PHC1;
				}
				else if (gp.row_col == 1)
				{
                    // Column phasing keeps its increments and totals in the indirect-axis
                    // parameter pair (p_f2/q_f2 in 3D mode, p_f1/q_f1 otherwise). The F2 values in
                    // p and q are left unchanged.
                    if (q.data_mode == 2 && gp.mode_3D == 1)
                    {
                        p_f2.PHC0 = dlg.phase_0;
                        p_f2.PHC1 = dlg.phase_1;
                    }
					else
					{
						p_f1.PHC0 = dlg.phase_0;
						p_f1.PHC1 = dlg.phase_1;
					}

                    if (q.data_mode == 2 && gp.mode_3D == 1)
                    {
                        SpinWorks.Proc_2D.phase_columns(gp, p, q, p_f2, q_f2);
                    }
                    else
                    {
                        SpinWorks.Proc_2D.phase_columns(gp, p, q, p_f1, q_f1);
                    }

                    if (q.data_mode == 2 && gp.mode_3D == 1)
                    {
                        q_f2.PHC0 = p_f2.PHC0 + q_f2.PHC0;
                        q_f2.PHC1 = p_f2.PHC1 + q_f2.PHC1;
                        p_f2.PHC0 = q_f2.PHC0;
                        p_f2.PHC1 = q_f2.PHC1;
                    }
					else
					{
						q_f1.PHC0 = p_f1.PHC0 + q_f1.PHC0;
						q_f1.PHC1 = p_f1.PHC1 + q_f1.PHC1;
						p_f1.PHC0 = q_f1.PHC0;
						p_f1.PHC1 = q_f1.PHC1;
					}
				}
                // Phasing changes the 2D intensities, so the maximum and noise estimates are
                // recomputed for the axis in use.
                if (q.data_mode == 2 && gp.mode_3D == 1)
                {
                    gp.data_max_2D = util_2D.max_2D(gp, q, q_f2);
                    gp.data_noise = util_2D.noise_2D(gp, q, q_f2);
                }
				else
				{
					gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
					gp.data_noise = util_2D.noise_2D(gp, q, q_f1);
				}
				gp.new_2D_view = true;
			}
			this.Cursor = Cursors.Default;
			// Leaves phase mode, drops the cursor and releases the 1D copy taken when phasing
			// started.
			gp.cursor_flag = 0;
			gp.phase_mode = false;
			graph_util.tempi = null;
			graph_util.tempr = null;
			DrawingPanel.Invalidate();
		}
		
		/// <summary>
		/// Leaves phase mode and releases the saved copies. No data arrays or PHC values are
		/// written here.
		/// </summary>
		public void phase_cancel_event(Object sender, EventArgs e) 	// CancelPhase event handler
		{
			gp.phase_mode = false;
			graph_util.tempi = null;
			graph_util.tempr = null;
			DrawingPanel.Invalidate();
		}
		
		/// <summary>
		/// Runs each time the peak-pick menu opens. It enables items to match the loaded data, the
		/// display mode, and whether peaks or integrals exist, then syncs the check marks and text
		/// boxes with the current settings.
		/// </summary>
		void MenuPeakPick_PickPeaks_DropDownOpened(Object sender, EventArgs e)
		{
            if (gp.data_array != null && gp.display_mode == 0)
			{
				MenuPeakPickPP.Enabled = true;
				MenuPeakPickBinData.Enabled = true;
			}
			else
			{
				MenuPeakPickPP.Enabled = false;
				MenuPeakPickBinData.Enabled = false;
			}
            if (gp.data_array != null && gp.n_peaks != 0)
			{
				MenuPeakPickClear.Enabled = true;
				MenuPeakPickClearRegion.Enabled = true;
			}
			else
			{
				MenuPeakPickClear.Enabled = false;
				MenuPeakPickClearRegion.Enabled = false;
			}
            if (gp.n_traces > 0 && gp.data_array != null)
			{
				MenuPeakPickF2.Enabled = true;
			}
			else
			{
				MenuPeakPickF2.Enabled = false;
			}
            if (((gp.display_mode == 0) && (gp.data_array != null)) || ((gp.display_mode == 1) && (gp.rows_real != null)))
			{
				MenuPeakPickCalibrate.Enabled = true;
			}
			else
			{
				MenuPeakPickCalibrate.Enabled = false;
			}
            if (gp.n_peaks != 0)
            {
                MenuPeakPickList.Enabled = true;
            }
            else
            {
                MenuPeakPickList.Enabled = false;
            }
            if (gp.n_integrals != 0)
            {
                MenuPeakPickListIntegrals.Enabled = true;
            }
            else
            {
            	MenuPeakPickListIntegrals.Enabled = false;
            }
            if ((gp.display_mode == 1) && (gp.rows_real != null))
            {
                MenuPeakPick_Load_2D.Enabled = true;  
            }
            else
            {
            	MenuPeakPick_Load_2D.Enabled = false;
            }
            if ((gp.display_mode == 0) && (gp.data_array != null))
            {
                MenuPeakPickLoad_1D.Enabled = true;
            }
            else
            {
            	MenuPeakPickLoad_1D.Enabled = false;
            }
            // pp_sign 0 means both signs, 1 positive only, and −1 negative only. Any other value
            // leaves the three check marks as they were; peak_unit below works the same way (1
            // ppm, 0 Hz).
            if (gp.pp_sign == 0)
            {
                MenuPeakPickPosNeg.Checked = true;
                MenuPeakPickPosOnly.Checked = false;
                MenuPeakPickNegOnly.Checked = false;
            }
            else if (gp.pp_sign == 1)
            {
                MenuPeakPickPosOnly.Checked = true;
                MenuPeakPickNegOnly.Checked = false;
                MenuPeakPickPosNeg.Checked = false;
            }
            else if (gp.pp_sign == -1)
            {
                MenuPeakPickNegOnly.Checked = true;
                MenuPeakPickPosOnly.Checked = false;
                MenuPeakPickPosNeg.Checked = false;
            }
            if (gp.interp_on)
            {
            	MenuPeakPickInterpolation.Checked = true;
            }
            else
            {
            	MenuPeakPickInterpolation.Checked = false;
            }
            if (gp.peak_unit == 1)
            {
                MenuPeakPickPPM.Checked = true;
                MenuPeakPickHz.Checked = false;
            }
            else if (gp.peak_unit == 0)
            {
                MenuPeakPickHz.Checked = true;
                MenuPeakPickPPM.Checked = false;
            }
            if (gp.retain_integral_regions)
            {
                MenuPeakPickRetainIntegrals.Checked = true;
            }
            else
            {
                MenuPeakPickRetainIntegrals.Checked = false;
            }
            // The threshold is shown with six decimals and the sensitivity with four, using the
            // program's number format.
            MenuPeakPick_MI_TextBox.Text = String.Format(SW_main.num_format, "{0:F6}", gp.pp_thresh);
            MenuPeakPick_PC_TextBox.Text = String.Format(SW_main.num_format, "{0:F4}", gp.pp_sens);
		}

		/// <summary>
		/// Searches the displayed range from freq1 to freq2. Duplicates are removed before sorting,
		/// and n_peaks is taken from sort_peaks' return value, so the count reported and saved is
		/// the one after both steps.
		/// </summary>
		void MenuPeakPickPP_Click(Object sender, EventArgs e)
		{
			SpinWorks.PeakPick.find_peaks(gp.freq1, gp.freq2, gp.pp_sens, gp.pp_thresh, q.SI, gp, q);
			SpinWorks.PeakPick.delete_duplicates(gp);
			gp.n_peaks = SpinWorks.PeakPick.sort_peaks(gp.n_peaks, gp.peaks);
			MessageBox.Show(String.Format("total peaks found = {0}", gp.n_peaks),
			"SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Information);
			SpinWorks.PeakPick.save_peaks(gp, q);
			DrawingPanel.Invalidate();
		}
		
		void MenuPeakPickClear_Click(Object sender, EventArgs e)
		{
			SpinWorks.PeakPick.clear_peaks(gp);
			DrawingPanel.Invalidate();
		}
		
		void MenuPeakPickClearRegion_Click(Object sender, EventArgs e)
		{
			// Peaks in the cursor region are deleted. The list is re-sorted only outside 2D
			// display, and the result is saved either way.
			SpinWorks.PeakPick.delete_peaks(gp);
            if (gp.display_mode != 1)
            {
                gp.n_peaks = SpinWorks.PeakPick.sort_peaks(gp.n_peaks, gp.peaks);
            }
            SpinWorks.PeakPick.save_peaks(gp, q);
			DrawingPanel.Invalidate();
			
		}
		
		/// <summary>
		/// Writes array_peaks.txt in the data folder for all stacked traces, then opens it. With
		/// one cursor it lists peak heights; with two cursors it lists region integrals.
		/// </summary>
		void MenuPeakPickF2_Click(Object sender, EventArgs e)
		{
		    int i, index1, index2;
		    double max, sum, peak;
		    
		    if (gp.cursor_flag == 0)
		    {
		        MessageBox.Show("You must define peak or region with one or two cursors first",
		                        "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
		        return;
		    }
		    
		    string tfname = String.Format("{0}array_peaks.txt", q.data_folder);
			StreamWriter logfile = null;
			try
			{
				// If the file cannot be created, the error is shown and logged and nothing is
				// written.
				logfile = new StreamWriter(tfname);
			}
			catch (Exception exc)
			{
				util.show_and_log("list_peaks():" + tfname, exc.Message);
				return;
			}
		    if (gp.cursor_flag == 1)
		    {
		        logfile.WriteLine("Array peaklist for: {0}", q.data_folder);
		        // Hz divided by SF gives ppm. Example: 2000 Hz at SF 400 prints 5.000.
		        logfile.WriteLine("   at {0:F3} ppm", (gp.new_freq1 / q.SF));
		        logfile.WriteLine();
		    }
		    else if (gp.cursor_flag == 2)
		    {
		        logfile.WriteLine("Array integral list for: {0}", q.data_folder);
		        logfile.WriteLine("   from {0:F3} ppm to {1:F3} ppm", (gp.new_freq1 / q.SF), (gp.new_freq2 / q.SF));
		        logfile.WriteLine();
		    }
		    if (gp.cursor_flag == 1)
		    {
		        for (i = 0; i < gp.n_traces; i++)
		        {
		            // The peak near the cursor is found with find_peak's 8.0 argument. Each
		            // trace's value at that index is printed as a percentage of gp.data_max.
		            peak = SpinWorks.PeakPick.find_peak(gp.new_freq1, 8.0, gp, q, sp);
		            index1 = util.freq_to_index(peak, q);
		            max = gp.stack_trace[i].data[index1];
		            logfile.WriteLine("{0,3}   {1,10:0.000}", (i + 1), max * 100.0 / gp.data_max);
		        }
		    }
		    else if (gp.cursor_flag == 2)
		    {
		        index1 = util.freq_to_index(gp.new_freq1, q);
		        index2 = util.freq_to_index(gp.new_freq2, q);
		        sum = 0.0;
		        // The 100 % reference is the sum over all q.SI points of the first trace, not over
		        // the region.
		        for (i = 0; i < q.SI; i++)
		        {
		            sum += gp.stack_trace[0].data[i];
		        }
		        for (i = 0; i < gp.n_traces; i++)
		        {
		            double lsum = 0.0;
		            // The region sum includes both end indices. Example: reference 1000 and region
		            // sum 250 print 25.000. If index1 > index2, the sum is 0.
		            for (int j = index1; j <= index2; j++)
		            {
		                lsum += gp.stack_trace[i].data[j];
		            }
			        logfile.WriteLine("{0,3}   {1,10:0.000}", (i + 1), 100.0 * lsum / sum);
		        }
		    }
		    // The writer is closed before the file is opened, so all text is flushed.
		    // Process.Start opens the file with the program associated with .txt; a failure is
		    // shown and logged.
		    logfile.Close();
		    try
			{
				System.Diagnostics.Process.Start(tfname);
			}
			catch (Exception exc)
			{
				util.show_and_log("Cannot start editor: " + tfname, exc.Message);
			}
		}
	}
}
