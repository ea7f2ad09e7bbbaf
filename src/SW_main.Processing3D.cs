/*
 * Processes a three-dimensional data set in stages from the menu. The plane handlers read raw
 * serial data for one plane or for every plane into gp.ser, run the 2D row and column pipeline,
 * and save each plane to disk. The Z and Y handlers then read the saved parameters and transposed
 * planes back into the float cube Proc_3D.XYZ, transform the remaining dimension and save the
 * cube. The baseline and phase handlers walk that cube plane by plane, using gp.rows_real as
 * scratch. State is shared through gp and the p/q parameter sets: gp.mode_3D holds the orientation
 * (0 XZ, 1 XY), and gp.dimensions_processed goes to 2 after plane work and to 3 after a cube
 * transform, which the correction handlers require.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
	public partial class SW_main : System.Windows.Forms.Form
	{
        /// <summary>
        /// Handles plane 0 only in XZ orientation. It reads that plane, processes it in 2D, saves
        /// it, writes the 3D parameters and then shows the plane. Running it lets the F1 settings
        /// be checked before processing every plane.
        /// </summary>
        private void MenuProcessing3D_FirstXZ_Plane_Click(object sender, System.EventArgs e)
        {
            // Orientation 0 (XZ) is read later by the Y transform and by the correction handlers
            // to choose their branch.
            gp.mode_3D = 0;

            StatusStripLabel1.Text = "Processing First XZ Plane";
            StatusStrip.Refresh();

            if (gp.log_on)
            {
                util.log_error("processing first XZ plane");
            }

            Cursor = Cursors.WaitCursor;

            try
            {
                // One row for each F1 increment (q_f1.TD) with q.TD points per row; for example
                // 128 x 2048 doubles is 2,097,152 bytes.
                gp.ser = new double[q_f1.TD, q.TD];
            }
            catch (Exception ex)
            {
                util.show_and_log("Proc first XZ,  allocation error", ex.Message);
                return;
            }

            // Readers return a count, and zero or less means failure. For data_type 0, AQORDER 0
            // selects the _321 reader and AQORDER 1 the plain one; any other AQORDER stops with a
            // message.
            if (q.data_type == 0)
            {
                if (q.AQORDER == 0)
                {
                    if (file_util.get_ser_XZ_321(0, gp, q, q_f1, q_f2) <= 0)
                    {
                        util.show_and_log(string.Format("cannot open: {0}", q.data_path));
                        StatusStripLabel1.Text = "Ready";
                        StatusStripLabel2.Text = "Error Processing 3D";
                        StatusStrip.Refresh();
                        return;
                    }
                }
                else if (q.AQORDER == 1)
                {
                    if (file_util.get_ser_XZ(0, gp, q, q_f1, q_f2) <= 0)
                    {
                        util.show_and_log(string.Format("cannot open: {0}", q.data_path));
                        StatusStripLabel1.Text = "Ready";
                        StatusStripLabel2.Text = "Error Processing 3D";
                        StatusStrip.Refresh();
                        return;
                    }
                }
                else
                {
                    util.show_and_log(string.Format("Invalid AQORDER: {0}", q.data_path));
                    StatusStripLabel1.Text = "Ready";
                    StatusStripLabel2.Text = "Error Processing 3D";
                    StatusStrip.Refresh();
                    return;
                }
            }
            else if (q.data_type == 1)
            {
                // bytes starts at 0, so a varian_array other than 1 or 2 runs no reader and falls
                // into the "cannot open" branch below.
                int bytes = 0;
                if (q.varian_array == 1)
                {
                    bytes = file_util.get_varian_ser_3D_XZ_order_1(0, gp, q, q_f1, q_f2);
                }
                else if (q.varian_array == 2)
                {
                    bytes = file_util.get_varian_ser_3D_XZ_order_2(0, gp, q, q_f1, q_f2);
                }

                if (bytes <= 0)
                {
                    util.show_and_log(string.Format("cannot open: {0}", q.data_path));
                    StatusStripLabel1.Text = "Ready";
                    StatusStripLabel2.Text = "Error loading first XZ plane";
                    StatusStrip.Refresh();
                    return;
                }
            }

            // The row pass uses the direct parameters in p and q. The column pass then uses p_f1
            // and q_f1, so the second transform runs along the F1 increments of the plane.
            Proc_2D.proc_rows(gp, p, q, p_f1, q_f1);
            Proc_2D.proc_columns(gp, p, q, p_f1, q_f1);

            // The first argument 0 selects XZ orientation to match mode_3D, and the second is the
            // plane index.
            file_util_3D.save_plane_3D(0, 0, gp, q, q_f1);

            StatusStripProgressBar.Value = 0;
            StatusStripLabel2.Text = "First XZ plane Processing Complete";
            StatusStripLabel1.Text = "Ready";
            StatusStrip.Refresh();

            if (gp.log_on)
            {
                util.log_error("First XZ plane processing complete", gp.scratch_folder);
            }

            gp.ser = null;    // free up memory for the next 3D experiment
            // Forces the large ser buffer to be reclaimed now, before the next allocation is
            // attempted.
            System.GC.Collect();
            gp.current_plane = 0;
            // A value of 2 means planes exist but no cube; the baseline and phase handlers refuse
            // to run until a cube transform sets 3.
            gp.dimensions_processed = 2;

            // use values from F3 processing to initiate fake 2D indirect extent
            q_f2.SI = p_f2.SI;

            // q_f2.SI must be set before this save, because the saved parameters carry that size.
            // The Y and Z handlers read 3D parameters back with get_par_3D from the 3D_par file in
            // the data folder.
            file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
            // Reloads plane 0 in its transposed XZt form from disk to fill the display buffers.
            file_util_3D.load_plane_XZt(0, gp, q, q_f1);

            gp.block_2D = 0;

            // block_2D 0 makes the first row of the loaded plane the one pulled into the display
            // arrays.
            util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
            util_2D.calc_scale_factors_2D(gp, q, q_f1);
            util_2D.calc_default_levels_2D(gp);

            // The indirect axis runs from offset down by SW times SFO1; for example offset 1200,
            // SW 2 and SFO1 500 give limits 1200 and 200.
            gp.freq1_indirect = q_f1.offset;
            gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;

            // Maps the plane maximum to 80% of dysize; for example dysize 500 and data_max_2D
            // 2.5e6 give 400 / 2.5e6 = 1.6e-4.
            gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
            gp.display_mode = 1;

            gp.new_2D_view = true;

            set_tool_tips();

            // The scroll bar is hidden for the 2D plane view that follows.
            ScrollBar.Visible = false;
            Cursor = Cursors.Default;
            DrawingPanel.Invalidate();

            return;
        }

		/// <summary>
		/// Does the same work as the first-XZ handler for every plane, from 0 to q_f2.TD - 1. One
		/// ser buffer is reused, because each plane is saved before the next read overwrites it.
		/// </summary>
		private void MenuProcessing3D_ProcessXZ_Click(object sender, System.EventArgs e)
		{
			gp.mode_3D = 0;

			// One progress step per plane, so the bar is full after q_f2.TD steps.
			StatusStripProgressBar.Maximum = q_f2.TD;
			StatusStripProgressBar.Step = 1;

			StatusStripLabel1.Text = "Processing XZ Planes";
			StatusStrip.Refresh();

			if (gp.log_on)
			{
				util.log_error("processing XZ Planes", gp.scratch_folder);
			}

			Cursor = Cursors.WaitCursor;
			
			try
			{
				gp.ser = new double[q_f1.TD, q.TD];
			}
			catch (Exception ex)
			{
				util.show_and_log("get_ser() allocation error", ex.Message);
				return;
			}
			
			// current_plane is both the loop counter and the index passed to the readers and to
			// save_plane_3D.
			gp.current_plane = 0;

			while (gp.current_plane < q_f2.TD)
			{

				if (q.data_type == 0)
				{
					if (q.AQORDER == 0)
					{

						if (file_util.get_ser_XZ_321(gp.current_plane, gp, q, q_f1, q_f2) <= 0)
						{
							util.show_and_log(string.Format("cannot open: {0}", q.data_path));
							StatusStripLabel1.Text = "Ready";
							StatusStripLabel2.Text = "Error Processing 3D";
							StatusStrip.Refresh();
							return;
						}
					}
					else if (q.AQORDER == 1)
					{
						if (file_util.get_ser_XZ(gp.current_plane, gp, q, q_f1, q_f2) <= 0)
						{
							util.show_and_log(string.Format("cannot open: {0}", q.data_path));
							StatusStripLabel1.Text = "Ready";
							StatusStripLabel2.Text = "Error Processing 3D";
							StatusStrip.Refresh();
							return;
						}
					}
					else
					{
						util.show_and_log(string.Format("Invalid AQORDER {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}
				else if (q.data_type == 1)
				{
					int bytes = 0;
					if (q.varian_array == 1)
					{
						bytes = file_util.get_varian_ser_3D_XZ_order_1(gp.current_plane, gp, q, q_f1, q_f2);
					}
					else if (q.varian_array == 2)
					{
						bytes = file_util.get_varian_ser_3D_XZ_order_2(gp.current_plane, gp, q, q_f1, q_f2);
					}

					if (bytes <= 0)
					{
						util.show_and_log(string.Format("cannot open: {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}
				else
				{
					util.show_and_log(string.Format("Invalid AQORDER {0}", q.data_path));
					StatusStripLabel1.Text = "Ready";
					StatusStripLabel2.Text = "Error Processing 3D";
					StatusStrip.Refresh();
					return;
				}
				// The index is zero-based, so with q_f2.TD = 64 the label runs from "0 of 64" to
				// "63 of 64".
				StatusStripLabel2.Text = string.Format("Processing XZ Plane {0} of {1}", gp.current_plane, q_f2.TD);
				StatusStripProgressBar.PerformStep();
				StatusStrip.Refresh();

				Proc_2D.proc_rows(gp, p, q, p_f1, q_f1);
				Proc_2D.proc_columns(gp, p, q, p_f1, q_f1);

				// Each plane is written out under its own index before the counter advances, so
				// the disk holds planes 0 to q_f2.TD - 1.
				file_util_3D.save_plane_3D(0, gp.current_plane, gp, q, q_f1);
				gp.current_plane++;
			}

			StatusStripProgressBar.Value = 0;
			StatusStripLabel2.Text = "3D Processing (XZ planes) complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();

			if (gp.log_on)
			{
				util.log_error("3D processing (XZ planes) complete", gp.scratch_folder);
			}

			// From here on the steps are the same as the tail of the first-XZ handler: free
			// memory, record two dimensions, save parameters and show plane 0.
			gp.ser = null;    // free up memory for the next 3D experiment
			System.GC.Collect();
			gp.current_plane = 0;
			gp.dimensions_processed = 2;

			// F2 is not transformed by plane processing, so its requested size p_f2.SI is stored
			// before the parameters are saved; the Y transform later sizes the cube's second axis
			// with p_f2.SI.
			q_f2.SI = p_f2.SI;
			
			file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
			file_util_3D.load_plane_XZt(0, gp, q, q_f1);
			
			gp.block_2D = 0;

			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			util_2D.calc_default_levels_2D(gp);

			gp.freq1_indirect = q_f1.offset;
			gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;

			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
			gp.display_mode = 1;

			gp.new_2D_view = true;
			
			set_tool_tips();

			ScrollBar.Visible = false;
			Cursor = Cursors.Default;
			DrawingPanel.Invalidate();

			return;
		}

		/// <summary>
		/// Mirrors the first-XZ handler in XY orientation. F2 takes the indirect role, so ser rows
		/// come from q_f2.TD, processing uses p_f2 and q_f2, and the plane is saved with
		/// orientation 1.
		/// </summary>
		private void MenuProcessing3D_FirstXY_Plane_Click(object sender, System.EventArgs e)
		{
			// Orientation 1 (XY) directs the Z transform and the correction handlers to their XY
			// branches.
			gp.mode_3D = 1;

			StatusStripLabel1.Text = "Processing first XY Plane";
			StatusStrip.Refresh();

			if (gp.log_on)
			{
				util.log_error("processing first XY Plane");
			}

			Cursor = Cursors.WaitCursor;
			
			try
			{
				// The XY plane has one row per F2 increment, so q_f2.TD sets the row count instead
				// of q_f1.TD.
				gp.ser = new double[q_f2.TD, q.TD];
			}
			catch (Exception ex)
			{
				util.show_and_log("get_ser() allocation error", ex.Message);
				return;
			}
			
			if (q.data_type == 0)
			{
				if (q.AQORDER == 0)
				{
					
					if (file_util.get_ser_XY_321(0, gp, q, q_f1, q_f2) <= 0)
					{
						util.show_and_log(string.Format("cannot open: {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}
				else if (q.AQORDER == 1)
				{
					if (file_util.get_ser_XY(0, gp, q, q_f1, q_f2) <= 0)
					{
						util.show_and_log(string.Format("cannot open: {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}
				else
				{
					util.show_and_log(string.Format("Invalid AQORDER {0}", q.data_path));
					StatusStripLabel1.Text = "Ready";
					StatusStripLabel2.Text = "Error Processing 3D";
					StatusStrip.Refresh();
					return;
				}
			}
			else if (q.data_type == 1)
			{
				int bytes = 0;
				if (q.varian_array == 1)
				{
					bytes = file_util.get_varian_ser_3D_XY_order_1(0, gp, q, q_f1, q_f2);
				}
				else if (q.varian_array == 2)
				{
					bytes = file_util.get_varian_ser_3D_XY_order_2(0, gp, q, q_f1, q_f2);
				}

				if (bytes <= 0)
				{
					util.show_and_log(string.Format("cannot open: {0}", q.data_path));
					StatusStripLabel1.Text = "Ready";
					StatusStripLabel2.Text = "Error Processing 3D";
					StatusStrip.Refresh();
					return;
				}
			}

			// The column pass uses p_f2 and q_f2, so the second transform runs along the F2
			// increments.
			Proc_2D.proc_rows(gp, p, q, p_f2, q_f2);
			Proc_2D.proc_columns(gp, p, q, p_f2, q_f2);

			// Orientation 1 with plane index 0.
			file_util_3D.save_plane_3D(1, 0, gp, q, q_f2);

			gp.ser = null;    // free up memory for the next 3D experiment
			System.GC.Collect();
			gp.current_plane = 0;
			gp.dimensions_processed = 2;
			StatusStripProgressBar.Value = 0;

			StatusStripLabel2.Text = "First plane (X-Y) processing complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();
			
			if (gp.log_on)
			{
				util.log_error("First plane (X-Y) processing complete");
			}

			// In XY mode it is F1 that stays untransformed, so its size comes from p_f1 before the
			// parameters are saved; the Z transform sizes the cube's third axis with p_f1.SI.
			q_f1.SI = p_f1.SI;

			file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
			// Reloads plane 0 in its XYt form, and the display scale and frequency limits below
			// then use q_f2.
			file_util_3D.load_plane_XYt(0, gp, q, q_f2);

			gp.block_2D = 0;

			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
			util_2D.calc_scale_factors_2D(gp, q, q_f2);
			util_2D.calc_default_levels_2D(gp);

			gp.freq1_indirect = q_f2.offset;
			gp.freq2_indirect = q_f2.offset - q_f2.SW * q_f2.SFO1;

			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
			gp.display_mode = 1;
			gp.new_2D_view = true;

			set_tool_tips();

			ScrollBar.Visible = false;
			Cursor = Cursors.Default;
			DrawingPanel.Invalidate();

			return;
		}

		/// <summary>
		/// Processes every XY plane, from 0 to q_f1.TD - 1, reusing one ser buffer of q_f2.TD rows.
		/// </summary>
		private void MenuProcessing3D_ProcessXY_Click(object sender, System.EventArgs e)
		{
			gp.mode_3D = 1;

			StatusStripProgressBar.Maximum = q_f1.TD;
			StatusStripProgressBar.Step = 1;

			StatusStripLabel1.Text = "Processing XY Planes";
			StatusStrip.Refresh();

			if (gp.log_on)
			{
				util.log_error("processing XY Planes", gp.scratch_folder);
			}

			Cursor = Cursors.WaitCursor;
			
			try
			{
				gp.ser = new double[q_f2.TD, q.TD];
			}
			catch (Exception ex)
			{
				util.show_and_log("Process XY, ser() allocation error", ex.Message);
				return;
			}
		
			gp.current_plane = 0;
			// One plane per F1 increment; each is read, processed in 2D and saved under its index.
			while (gp.current_plane < q_f1.TD)
			{
				if (q.data_type == 0)
				{
					if (q.AQORDER == 0)
					{
						
						if (file_util.get_ser_XY_321(gp.current_plane, gp, q, q_f1, q_f2) <= 0)
						{
							util.show_and_log(string.Format("cannot open: {0}", q.data_path));
							StatusStripLabel1.Text = "Ready";
							StatusStripLabel2.Text = "Error Processing 3D";
							StatusStrip.Refresh();
							return;
						}
					}
					else if (q.AQORDER == 1)
					{
						if (file_util.get_ser_XY(gp.current_plane, gp, q, q_f1, q_f2) <= 0)
						{
							util.show_and_log(string.Format("cannot open: {0}", q.data_path));
							StatusStripLabel1.Text = "Ready";
							StatusStripLabel2.Text = "Error Processing 3D";
							StatusStrip.Refresh();
							return;
						}
					}
					else
					{
						util.show_and_log(string.Format("Invalid AQORDER {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}
				else if (q.data_type == 1)
				{
					int bytes = 0;
					if (q.varian_array == 1)
					{
						bytes = file_util.get_varian_ser_3D_XY_order_1(gp.current_plane, gp, q, q_f1, q_f2);
					}
					else if (q.varian_array == 2)
					{
						bytes = file_util.get_varian_ser_3D_XY_order_2(gp.current_plane, gp, q, q_f1, q_f2);
					}

					if (bytes <= 0)
					{
						util.show_and_log(string.Format("cannot open: {0}", q.data_path));
						StatusStripLabel1.Text = "Ready";
						StatusStripLabel2.Text = "Error Processing 3D";
						StatusStrip.Refresh();
						return;
					}
				}

				// Here the progress bar advances before the label is updated.
				StatusStripProgressBar.PerformStep();
				StatusStripLabel2.Text = string.Format("Processing XY Plane {0} of {1}", gp.current_plane, q_f1.TD);
				StatusStrip.Refresh();

				Proc_2D.proc_rows(gp, p, q, p_f2, q_f2);
				Proc_2D.proc_columns(gp, p, q, p_f2, q_f2);

				// Orientation 1, so these planes are the ones the Z transform later reads with
				// load_XY_t.
				file_util_3D.save_plane_3D(1, gp.current_plane, gp, q, q_f2);
			
				gp.current_plane++;
			}

			gp.ser = null;    // free up memory for the next 3D experiment
			System.GC.Collect();
			gp.current_plane = 0;
			gp.dimensions_processed = 2;
			StatusStripProgressBar.Value = 0;

			StatusStripLabel2.Text = "3D processing (X-Y planes) complete";
			StatusStripLabel1.Text = "Ready";
			StatusStrip.Refresh();
			
			if (gp.log_on)
			{
				util.log_error("3D processing (X-Y planes) complete", gp.scratch_folder);
			}

			q_f1.SI = p_f1.SI;

			file_util_3D.save_par_3D(gp, q, q_f2, q_f1);
			// Plane 0 is reloaded for display, while the full set stays on disk for the Z
			// transform.
			file_util_3D.load_plane_XYt(0,gp, q, q_f2);

			gp.block_2D = 0;

			util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
			util_2D.calc_scale_factors_2D(gp, q, q_f2);
			util_2D.calc_default_levels_2D(gp);

			gp.freq1_indirect = q_f2.offset;
			gp.freq2_indirect = q_f2.offset - q_f2.SW * q_f2.SFO1;

			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_2D;
			gp.display_mode = 1;
			gp.new_2D_view = true;

			set_tool_tips();

			ScrollBar.Visible = false;
			Cursor = Cursors.Default;
			DrawingPanel.Invalidate();

			return;
		}

		/// <summary>
		/// Completes a 3D transform from saved XY planes. It reads the saved parameters, builds a
		/// float cube of q.SI x q_f2.SI x p_f1.SI, fills it from the XYt planes, transforms along Z
		/// and saves the cube.
		/// </summary>
		private void MenuProcessing3D_ProcessZ_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			StatusStripLabel1.Text = "Processing Z Dimension";
			
			gp.mode_3D = 1;

			string s = string.Format("{0}3D_par", q.data_folder);
			// This reads back p, p_f2, p_f1, q, q_f2 and q_f1, so any size read before this line
			// would be stale.
			file_util_3D.get_par_3D(s, gp, p, p_f2, p_f1, q, q_f2, q_f1);

			// This makes the F1 size in q_f1 equal the cube's third axis, so save_cube_3D and
			// max_3D below use the same size the cube was allocated with.
			q_f1.SI = p_f1.SI;

			// The previous cube is dropped and collected before allocating, so the old and new
			// cubes are not held together.
			Proc_3D.XYZ = null;
			System.GC.Collect();
			
			try
			{
				// Cube memory grows with all three sizes; for example 1024 x 512 x 256 floats is
				// 536,870,912 bytes.
				Proc_3D.XYZ = new float[q.SI, q_f2.SI, p_f1.SI];
			}
			catch (Exception ex)
			{
				util.show_and_log("XYZ cube allocation error, probable insufficient memory", ex.Message);
				return;
			}
		
			// Holds one float per point along the Z axis, sized by p_f1.SI like the cube's third
			// dimension.
			Proc_3D.temp_i = new float[p_f1.SI];

			// Scratch rows shaped like one XY plane (q_f2.SI rows of q.SI points), which
			// load_XY_plane fills below.
			util_2D.alloc_rows(q_f2.SI, q.SI, gp, q, q_f2);
			
			StatusStripLabel2.Text = "reading XYt planes from disk";
			StatusStrip.Refresh();
			
			// The returned byte count is only logged; it does not stop the transform.
			int n_bytes = Proc_3D.load_XY_t(gp, q, q_f2, q_f1);
			
			if (gp.log_on)
			{
				util.log_error(string.Format("3D Processing Z dimension: bytes read = {0}", n_bytes));
			}
			
			Proc_3D.proc_Z(gp, p, q, p_f2, q_f2, p_f1, q_f1);
			
			StatusStripLabel1.Text = "Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();
			
			file_util_3D.save_cube_3D(q.data_folder, q.SI, q_f2.SI, q_f1.SI);

			gp.dimensions_processed = 3;
			gp.current_plane = 0;
			gp.display_mode = 1;

			set_tool_tips();

			// Plane 0 of the finished cube is copied into gp.rows_real for display.
			util_3D.load_XY_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
			util_2D.calc_scale_factors_2D(gp, q, q_f2);
			// The maximum is taken over the whole cube, so moving between planes keeps one
			// vertical scale.
			gp.data_max_3D = util_3D.max_3D(Proc_3D.XYZ, q.SI, q_f2.SI, q_f1.SI);
			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_3D;
			util_2D.calc_default_levels_2D(gp);
			
			gp.new_2D_view = true;

			ScrollBar.Visible = false;

			// Reuses the FullButton handler with the same arguments before the final status text
			// is set.
			FullButton_Click(sender, e);
			StatusStripLabel2.Text = "3D Z transform complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default;
			return;
		}


		/// <summary>
		/// Mirrors the Z transform in XZ orientation. The cube is q.SI x p_f2.SI x q_f1.SI, it is
		/// filled from the XZt planes, and proc_Y transforms the F2 axis.
		/// </summary>
		private void MenuProcessing3D_ProcessY_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			StatusStripLabel1.Text = "Processing Y Dimension";
			
			gp.mode_3D = 0;

			string s = string.Format("{0}3D_par", q.data_folder);
			file_util_3D.get_par_3D(s, gp, p, p_f2, p_f1, q, q_f2, q_f1);

			// Set after get_par_3D so q_f2.SI equals the cube's second axis when the cube is saved
			// and its maximum is found.
			q_f2.SI = p_f2.SI;

			Proc_3D.XYZ = null;
			System.GC.Collect();
			
			try
			{
				Proc_3D.XYZ = new float[q.SI, p_f2.SI, q_f1.SI];
			}
			catch (Exception ex)
			{
				util.show_and_log("XYZ cube allocation error, possible insufficient memory", ex.Message);
				return;
			}
			
			Proc_3D.temp_i = new float[p_f2.SI];

			// Scratch rows shaped like one XZ plane: q_f1.SI rows of q.SI points.
			util_2D.alloc_rows(q_f1.SI, q.SI, gp, q, q_f1);

			StatusStripLabel2.Text = "reading XZt planes from disk";
			StatusStrip.Refresh();
			
			int n_bytes = Proc_3D.load_XZ_t(gp, q, q_f2, q_f1);
			
			if (gp.log_on)
			{
				util.log_error(string.Format("3D Processing Y dimension: bytes read = {0}", n_bytes));
			}

			Proc_3D.proc_Y(gp, p, q, p_f2, q_f2, p_f1, q_f1);
			
			StatusStripLabel1.Text = "Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();
			
			file_util_3D.save_cube_3D(q.data_folder, q.SI, q_f2.SI, q_f1.SI);

			gp.dimensions_processed = 3;
			gp.current_plane = 0;
			gp.display_mode = 1;

			set_tool_tips();

			// The display starts on XZ plane 0, scaled with the q_f1 parameters that match the
			// plane's rows.
			util_3D.load_XZ_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
			util_2D.calc_scale_factors_2D(gp, q, q_f1);
			gp.data_max_3D = util_3D.max_3D(Proc_3D.XYZ, q.SI, q_f2.SI, q_f1.SI);
			gp.expt_scale = gp.dysize * 0.8 / gp.data_max_3D;
			util_2D.calc_default_levels_2D(gp);
			
			gp.new_2D_view = true;

			ScrollBar.Visible = false;

			FullButton_Click(sender, e);
			StatusStripLabel2.Text = "3D Y transform complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default;
			return;
		}

    
		/// <summary>
		/// Runs a Whittaker baseline correction along the direct dimension of every row of every
		/// cube plane. Each plane is copied into gp.rows_real, each row is corrected through the
		/// display arrays and stored back, and the plane is written into the cube.
		/// </summary>
		private void MenuProcessing_3D_BC_PlanesDirect_Click(object sender, System.EventArgs e)
		{	// whittaker baseline corr each indirect (F1) plane

			// Both guards are needed because the loops read gp.rows_real and Proc_3D.XYZ, and
			// those hold a cube only after a Y or Z transform.
			if (gp.rows_real == null)
			{
				util.show_error("There are no processed 3D data planes loaded");
				return;
			}
			if (gp.dimensions_processed != 3)
			{
				util.show_error("The data must be processed in all three dimensions");
				return;
			}
			
			Cursor = Cursors.WaitCursor;
			int i, j;

			StatusStripLabel1.Text = "Performing Whittaker F3 baseline correction";
			StatusStrip.Refresh();

			// If mode_3D is neither 0 nor 1, no plane is corrected, but the cube is still saved
			// and the parameters are still recorded.
			if (gp.mode_3D == 1)
			{	// XY plane, xyz cube
				for (i = 0; i < q_f1.SI; i++)
				{	// for each XY plane in the xyz cube
					util_3D.load_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
					for (j = 0; j < q_f2.SI; j++)
					{	// for each row execute a whittaker baseline correction
						// load_display_2D_direct copies row j into gp.data_array and
						// gp.i_data_array, whittaker_bl corrects those arrays over q.SI points,
						// and store_row_direct writes them back to row j.
						util_2D.load_display_2D_direct(j, gp, p, q);
						baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, p.baseline_filter, p.baseline_thresh, p.baseline_lambda);
						util_2D.store_row_direct(j, gp, p, q);
					}
					util_3D.store_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
				}
				// The plane on screen is reloaded from the corrected cube, because gp.rows_real
				// last held the final plane of the loop.
				util_3D.load_XY_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
			}
			else if (gp.mode_3D == 0)
			{	// XZ plane, xzt cube
				for (i = 0; i < q_f2.SI; i++)
				{	// for each XZ plane in the xzy cube
					util_3D.load_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
					for (j = 0; j < q_f1.SI; j++)
					{	// for each row execute a whittaker baseline correction
						util_2D.load_display_2D_direct(j, gp, p, q);
						baseline.whittaker_bl(gp.data_array, gp.i_data_array, q.SI, p.baseline_filter, p.baseline_thresh, p.baseline_lambda);
						util_2D.store_row_direct(j, gp, p, q);
					}
					util_3D.store_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
				}
				// This restores the displayed XZ plane after the loop leaves the last plane in the
				// scratch rows.
				util_3D.load_XZ_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
			}
			
			StatusStripLabel1.Text = "Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();

			file_util_3D.save_cube_3D(q.data_folder, q.SI, q_f2.SI, q_f1.SI);

			// The baseline settings are copied into q so the processed parameter set records what
			// was applied to the cube.
			q.baseline_filter = p.baseline_filter;
			q.baseline_thresh = p.baseline_thresh;
			q.baseline_lambda = p.baseline_lambda;

			StatusStripLabel2.Text = "Whittaker F3 Baseline correction complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default;

			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
			return;
	}

	/// <summary>
	/// Runs a Whittaker baseline correction along the indirect axis of each plane: F2 in XY mode
	/// and F1 in XZ mode. Each column is gathered into double buffers, corrected, and written back
	/// as floats.
	/// </summary>
	private void MenuProcessing3D_BC_PlanesIndirect_Click(object sender, System.EventArgs e)
		{	// whittaker baseline corr each indirect (F2/F1) plane

			if (gp.rows_real == null)
			{
				util.show_error("There are no processed 3D data planes loaded");
				return;
			}
			if (gp.dimensions_processed != 3)
			{
				util.show_error("The data must be processed in all three dimensions");
				return;
			}

			Cursor = Cursors.WaitCursor;
			int i, j, k;

			if (gp.mode_3D == 1)
			{
				StatusStripLabel1.Text = "Performing Whittaker F2 baseline correction";
			}
			else if (gp.mode_3D == 0)
			{
				StatusStripLabel1.Text = "Performing Whittaker F1 baseline correction";
			}
			StatusStrip.Refresh();

			if (gp.mode_3D == 1)
			{	// XY plane, xyz cube
				// The column buffers are allocated once per call and sized to the column length,
				// q_f2.SI, then reused for every column of every plane.
				double[] temp = new double [q_f2.SI];
				double[] temp_i = new double [q_f2.SI];

				for (i = 0; i < q_f1.SI; i++)
				{	// for each XY plane in the xyz cube
					util_3D.load_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
					for (j = 0; j < q.SI; j++)
					{	// for each column execute a whittaker baseline correction
						for (k = 0; k < q_f2.SI; k++)
						{
							// Row k, column j: stepping k with j fixed gathers one column along
							// the indirect axis.
							temp[k] = gp.rows_real[k, j];
							temp_i[k] = gp.irows_real[k, j];
						}
						// The F2 parameter set supplies the filter, threshold and lambda, because
						// this axis is F2.
						baseline.whittaker_bl(temp, temp_i, q_f2.SI, p_f2.baseline_filter, p_f2.baseline_thresh, p_f2.baseline_lambda);
						for (k = 0; k < q_f2.SI; k++)
						{
							// The cast narrows each corrected double back to the cube's float
							// precision.
							gp.rows_real[k, j] = (float) temp[k];
							gp.irows_real[k, j] = (float) temp_i[k];
						}
					}
					util_3D.store_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
				}
				util_3D.load_XY_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
			}
			else if (gp.mode_3D == 0)
			{	// XZ plane, xzt cube
				double[] temp = new double[q_f1.SI];
				double[] temp_i = new double[q_f1.SI];

				for (i = 0; i < q_f2.SI; i++)
				{	// for each XZ plane in the xzy cube
					util_3D.load_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
					for (j = 0; j < q.SI; j++)
					{	// for each column execute a whittaker baseline correction
						for (k = 0; k < q_f1.SI; k++)
						{
							temp[k] = gp.rows_real[k, j];
							temp_i[k] = gp.irows_real[k, j];
						}
						// In XZ mode the column runs along F1, so the length and the settings come
						// from q_f1 and p_f1.
						baseline.whittaker_bl(temp, temp_i, q_f1.SI, p_f1.baseline_filter, p_f1.baseline_thresh, p_f1.baseline_lambda);
						for (k = 0; k < q_f1.SI; k++)
						{
							gp.rows_real[k, j] = (float)temp[k];
							gp.irows_real[k, j] = (float)temp_i[k];
						}
					}
					util_3D.store_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
				}
				util_3D.load_XZ_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
			}

			StatusStripLabel1.Text = "Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();

			file_util_3D.save_cube_3D(q.data_folder, q.SI, q_f2.SI, q_f1.SI);
			// Only the parameter set of the corrected axis records the new baseline settings.
			if (gp.mode_3D == 1)
			{
				q_f2.baseline_filter = p_f2.baseline_filter;
				q_f2.baseline_thresh = p_f2.baseline_thresh;
				q_f2.baseline_lambda = p_f2.baseline_lambda;
			}
			else if (gp.mode_3D == 0)
			{
				q_f1.baseline_filter = p_f1.baseline_filter;
				q_f1.baseline_thresh = p_f1.baseline_thresh;
				q_f1.baseline_lambda = p_f1.baseline_lambda;
			}
		
			StatusStripLabel2.Text = "Whittaker F3 Baseline correction complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default;

			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
			return;
		}

		/// <summary>
		/// Rephases the direct dimension of every cube plane. Each row gets a Hilbert transform to
		/// rebuild its imaginary part, then the plane's rows are phased with p.PHC0 and p.PHC1, and
		/// the plane is written back to the cube.
		/// </summary>
		private void MenuProcessing3D_PhasePlanesDirect_Click(object sender, System.EventArgs e)
		{
			
		   // phase correct F3 in F2 direction (for mag cos etc.)

			if (gp.rows_real == null)
			{
				util.show_error("There are no processed 3D data planes loaded");
				return;
			}
			if (gp.dimensions_processed != 3)
			{
				util.show_error("The data must be processed in all three dimensions");
				return;
			}

			Cursor = Cursors.WaitCursor;
			int i, j;

			StatusStripLabel1.Text = "Performing F3 phase correction";
			StatusStrip.Refresh();

			if (gp.mode_3D == 1)
			{	// XY plane, xyz cube
				for (i = 0; i < q_f1.SI; i++)
				{	// for each XY plane in the xyz cube
					util_3D.load_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);

					// The processing buffer is twice the row length and is allocated again for
					// each plane, before that plane's row transforms.
					util.alloc_proc_buffer(2 * q.SI, gp);

					for (j = 0; j < q_f2.SI; j++)
					{	// for each row, do Hilbert transform
						Proc_2D.do_ht_2D_dir(j, gp, p, q, p_f2, q_f2);

					}
					// Phasing runs once per plane, after every row has its Hilbert transform; q_f2
					// describes the plane's rows in XY mode.
					Proc_2D.phase_rows(gp, p, q, q_f2);
					
					util_3D.store_XY_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
				}
				util_3D.load_XY_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f2.SI);
			}
			else if (gp.mode_3D == 0)
			{	// XZ plane, xzt cube
				for (i = 0; i < q_f2.SI; i++)
				{	// for each XZ plane in the xzt cube
					util_3D.load_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
					
					util.alloc_proc_buffer(2 * q.SI, gp);

					for (j = 0; j < q_f1.SI; j++)
					{	// for each row, do Hilbert transform
						// In XZ mode the plane's rows are indexed along F1, so p_f1 and q_f1 are
						// passed instead.
						Proc_2D.do_ht_2D_dir(j, gp, p, q, p_f1, q_f1);
					}

					Proc_2D.phase_rows(gp, p, q, q_f1);

					util_3D.store_XZ_plane(i, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
				}
				util_3D.load_XZ_plane(gp.current_plane, Proc_3D.XYZ, gp.rows_real, q.SI, q_f1.SI);
			}
			
			StatusStripLabel1.Text = "Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();
			
			file_util_3D.save_cube_3D(q.data_folder, q.SI, q_f2.SI, q_f1.SI);
	
			// The applied zero- and first-order phase values are copied into q to record what the
			// saved cube holds.
			q.PHC0 = p.PHC0;
			q.PHC1 = p.PHC1;
			
			StatusStripLabel2.Text = "F3 phase correction complete";
			StatusStripLabel1.Text = "Ready";
			Cursor = Cursors.Default;

			gp.new_2D_view = true;
			DrawingPanel.Invalidate();
			return;
	}
	}
}
