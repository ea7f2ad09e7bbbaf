/*
 * Holds static platform settings and enumerations used across the program, plus three soft-button
 * click handlers of the main form. BIG_ENDIAN and sep come from the running platform; the enums
 * name numeric modes, such as the corr values 1 to 4 that parse_assignments uses as list types.
 * Handlers 4 and 5 branch on q.data_mode, with 0 for 1D data and any other value for 2D; handler 6
 * acts only when it is 0. Each handler redraws by invalidating DrawingPanel.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace SpinWorks
{
    public partial class SW_main : Form
    {
        public static bool mono_runtime = false;

        /// <summary>
        /// True on big-endian hardware; it is derived once from BitConverter when the type
        /// initialises.
        /// </summary>
        public static bool BIG_ENDIAN = !BitConverter.IsLittleEndian;

        public static int font_height = 12;

        public static int window_height = 0;
        public static int window_width = 0;
        private static bool scrolled = false;
        public static bool auto_data_format = true;
        /// <summary>
        /// Directory separator of the running platform, placed between folder and file name when
        /// building paths such as peaks_2D.txt.
        /// </summary>
        public static char sep = System.IO.Path.DirectorySeparatorChar;
        public static bool use_exdialog = true;
        public static bool use_ext_proc = false;

        public enum BL_modes { POLY, SPLINE, WHITTAKER };
        public enum FnMODEs { UNDEFINED = 0, QF, SEQUENTIAL, TPPI, STATES, STATES_TPPI, ECHO_ANTIECHO };
        public enum LP_modes { LP_OFF, FORWARD_COMPLEX, FORWARD_REAL, BACK_COMPLEX, BACK_REAL, ZHU_BAX };
        public enum byte_orders { LITTLE, BIG };
        public enum corr { COSY = 1, TOCSY = 2, NOESY = 3, HMBC = 4, HSQC = 5 };
        public enum data_types { BRUKER, VNMR, JEOL, TECMAG, JCAMP_DX, SIMPSON, NMRPIPE, CDFF, MAGRITEK };
        public enum det_modes { SIM, SEQ, DSP, CUSTOM_DSP };
        public enum det_modes_IND { QF, SEQUENTIAL, TPPI, STATES, STATES_TPPI, ECHO_ANTIECHO };
        public enum direction { INDIRECT = 1, DIRECT = 2 };
        // gp.display_mode 2, a 1D spectrum printed with its imaginary part; 0, 1 and 3 are modes.MODE_1D, MODE_2D and MODE_FID.
        public enum disp_mode { SINGLECOMPLEX = 2 };
        public enum display_modes { IMAGE, CONTOUR };
        public enum level_spacing { LINEAR, LOG };
        public enum modes { MODE_1D, MODE_2D, MODE_3D, MODE_FID };
        public enum modes_3D { XZ, XY, YZ };
        public enum phasing { NONE, CONSTANTS, MAGNITUDE, POWER, AUTO };
        public enum shapes { LOREN, Gauss };
        public enum trace_modes { ROWS, COLUMNS, LABEL };
        public enum units { HZ, PPM, SEC, KHZ };
        public enum windows {  NONE = 0,EM, GM, SINE, QSINE, TRAF, TRAFS, GAUSSIAN  };

        /// <summary>
        /// Phase correction. In 1D it runs auto_phase.do_auto_phase, and also do_auto_phase_2 when
        /// q.SFO1 is above 298.0. In 2D it checks, in order, that processed rows exist, that both
        /// dimensions are processed, that p_f1.MC2 is not 0 and that imaginary rows exist. Any
        /// failed check shows a message and returns before F1 columns are phased.
        /// </summary>
        private void SoftButton4_Click(object sender, EventArgs e)
        {

            if (q.data_mode == 0)
            {
                auto_phase.do_auto_phase(gp, p, q);
                if (q.SFO1 > 298.0) auto_phase.do_auto_phase_2(gp, p, q);
                DrawingPanel.Invalidate();
            }
            else
            {
                if (gp.rows_real == null)
                {
                    MessageBox.Show("No processed data!", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (gp.dimensions_processed == 1)
                {
                    MessageBox.Show("F1 is not yet processed!", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (p_f1.MC2 == 0)
                {
                    MessageBox.Show("Can't phase magnitude mode data!", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (gp.irows_imag == null)
                {
                    MessageBox.Show("No imaginary data", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                StatusStripLabel1.Text = "";
                StatusStripLabel2.Text = "Phasing columns";
                StatusStrip.Refresh();
                // After phasing, the scale factors are recomputed and block 0 is reloaded so the
                // redraw shows the new data, and gp.new_2D_view is set.
                Proc_2D.phase_columns(gp, p, q, p_f1, q_f1);
                util_2D.calc_scale_factors_2D(gp, q, q_f1);
                gp.block_2D = 0;
                util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                StatusStripLabel2.Text = "F1 phasing complete";
                StatusStripLabel1.Text = "Ready";
                gp.new_2D_view = true;
                // With gp.auto_save on, the processed 2D data is saved straight away.
                if (gp.auto_save)
                {
                    file_util.save_proc_2D(false, gp, q, q_f1);
                    StatusStripLabel2.Text = "2D Processed data saved";
                    StatusStrip.Refresh();
                }
            }
            DrawingPanel.Invalidate();

        }

        /// <summary>
        /// Magnitude calculation. In 1D, Fft.do_mc runs over q.SI points of the real and imaginary
        /// arrays when data exists. In 2D it needs processed real and imaginary rows, then runs
        /// mc_columns followed by the same reload steps as the phasing button.
        /// </summary>
        private void SoftButton5_Click(object sender, EventArgs e)
        {
            if (q.data_mode == 0)
            {
                if (gp.data_array != null) Fft.do_mc(gp.data_array, gp.i_data_array, q.SI);
                if (gp.auto_save)
                {
                    file_util.save_proc_1D(gp, q);
                    StatusStripLabel2.Text = "1D Processed data saved";
                    StatusStrip.Refresh();
                }
            }
            else /* magnitude calculation of F1 - must have processed both dimensions */
            {
                if (gp.rows_real == null)
                {
                    MessageBox.Show("No processed data!", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (gp.irows_real == null)
                {
                    MessageBox.Show("No imaginary data!", "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                StatusStripLabel1.Text = "";
                StatusStripLabel2.Text = "Doing magnitude calculation of F1";
                StatusStrip.Refresh();
                this.Cursor = Cursors.WaitCursor;
                Proc_2D.mc_columns(gp, p, q, p_f1, q_f1);
                util_2D.calc_scale_factors_2D(gp, q, q_f1);
                gp.block_2D = 0;
                util_2D.load_display_2D_direct(gp.block_2D, gp, p, q);
                StatusStripLabel2.Text = "F1 MC complete";
                StatusStripLabel1.Text = "Ready";
                gp.new_2D_view = true;
                if (gp.auto_save)
                {
                    file_util.save_proc_2D(false, gp, q, q_f1);
                    StatusStripLabel2.Text = "2D Processed data saved";
                    StatusStrip.Refresh();
                }
            }
            // Both branches end here: the vertical scale is recomputed, gp.v_rescale is cleared,
            // the 2D branch's wait cursor is restored and gp.cursor_flag is reset.
            util.rescale(gp, q);
            gp.v_rescale = false;
            this.Cursor = Cursors.Default;
            gp.cursor_flag = 0;
            DrawingPanel.Invalidate();

        }

        /// <summary>
        /// Toggles peak-pick minimum mode, in 1D only. Entering sets gp.adjust_mi, colours the
        /// button pink and relabels it Return. Leaving restores the button and reports gp.pp_thresh
        /// to four decimals in the status bar.
        /// </summary>
        private void SoftButton6_Click(object sender, EventArgs e)
        {
            if (q.data_mode == 0)
            {
                if (gp.adjust_mi == false)
                {
                    gp.adjust_mi = true;
                    SoftButton6.BackColor = System.Drawing.Color.DeepPink;
                    SoftButton6.Text = "Return";
                    StatusStripLabel1.Text = "Click at desired PP minimum";
                    // Pixel row of the current threshold: gp.dysize minus the scaled threshold
                    // height minus gp.expt_y_offset. Example: dysize 600, expt_scale 0.001,
                    // data_max 100000, pp_thresh 0.05 and offset 20 give 600 - 5 - 20 = 575.
                    int ytop = gp.dysize - (int)(gp.expt_scale * gp.data_max * gp.pp_thresh) - gp.expt_y_offset;

                    // The prompt and the threshold line are drawn only when that row is more than
                    // 10 pixels from the top and data exists, and the same drawing goes to both gr
                    // and grBm. Otherwise the mode still turns on, but nothing is drawn.
                    if (ytop > 10 && gp.data_array != null)
                    {
                        Font f1 = new Font("Verdana", 24.0f, FontStyle.Regular, GraphicsUnit.Pixel);
                        gr.DrawString("Click at Desired Peak Pick Minimum", f1, Brushes.Magenta, 10.0f, 200.0f);
                        grBm.DrawString("Click at Desired Peak Pick Minimum", f1, Brushes.Magenta, 10.0f, 200.0f);
                        gr.DrawLine(Pens.Magenta, 0, ytop, gp.dxsize, ytop);
                        grBm.DrawLine(Pens.Magenta, 0, ytop, gp.dxsize, ytop);
                        return;
                    }
                }
                else
                {
                    gp.adjust_mi = false;
                    SoftButton6.BackColor = System.Drawing.Color.FromArgb(0x80, 0xff, 0x80);
                    SoftButton6.Text = "PP Min.";
                    StatusStripLabel1.Text = "Ready";
                    StatusStripLabel2.Text = string.Format(SW_main.num_format, "Peak Pick Minimum = {0:F4}", gp.pp_thresh);
                    DrawingPanel.Invalidate();
                }
            }
            
        }
    }
}
