using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Child window inside the main form that shows the 1D spectrum over the range of
    /// gp.print_inset_box[box_number]. It draws from its own shallow copy of gp, which shares the
    /// data arrays but has the inset's range, size and vertical scales. Moving or resizing it, or
    /// changing its vertical scale with the mouse wheel, raises Sized; closing it raises
    /// InsetClosed. The creator adds it to the main form's Controls and shows it.
    /// </summary>
    public partial class inset_window : Form
    {
        public EventHandler Sized, InsetClosed;

        public global_par gp;
        public int box_number;
        /// <summary>
        /// Vertical scales of the experimental and calculated spectra in the inset.
        /// </summary>
        public double yscale, calc_yscale;

        private sim_par sp;
        private data_par q, q_ind;

        public inset_window(global_par gp, sim_par sp, data_par q, data_par q_ind, int box_number)
        {
            InitializeComponent();
            // A child window: its Location is in the main form's client coordinates.
            TopLevel = false;
            ResizeRedraw = true;
            this.gp = (global_par)gp.Clone();
            this.sp = sp;
            this.q = q;
            this.q_ind = q_ind;
            this.box_number = box_number;
            box b = gp.print_inset_box[box_number];
            this.gp.freq1 = b.freq1;
            this.gp.freq2 = b.freq2;
            yscale = b.yscale;
            calc_yscale = b.calc_yscale;
            // The cursors and the threshold line belong to the main view.
            this.gp.cursor_flag = 0;
            this.gp.adjust_mi = false;
        }

        private void inset_window_Paint(object sender, PaintEventArgs e)
        {
            gp.dxsize = ClientSize.Width;
            gp.dysize = ClientSize.Height;
            gp.expt_scale = yscale;
            gp.calc_scale = calc_yscale;
            graph_util.draw_1D_view(e.Graphics, gp, sp, q, q_ind);
        }

        private void inset_window_Sized(object sender, EventArgs e)
        {
            if (Sized != null)
                Sized(this, new System.EventArgs());
        }

        private void inset_window_MouseEnter(object sender, EventArgs e)
        {
            // The wheel reaches only the focused control, as in the main drawing panel.
            Focus();
        }

        /// <summary>
        /// Each wheel step scales both spectra by 1.1, the step of the main form's scale buttons.
        /// </summary>
        private void inset_window_MouseWheel(object sender, MouseEventArgs e)
        {
            double f = (e.Delta > 0) ? 1.1 : 1.0 / 1.1;
            yscale *= f;
            calc_yscale *= f;
            Invalidate();
            inset_window_Sized(this, e);
        }

        private void inset_window_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (InsetClosed != null)
                InsetClosed(this, new System.EventArgs());
        }
    }
}
