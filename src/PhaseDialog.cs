using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modeless interactive phasing. The user sets the zero-order phase at the pivot point and the
    /// first-order phase across the spectrum, both in degrees as increments from the current phase.
    /// Each change raises Changed for the preview; Apply raises ApplyPhase and closes; Cancel or
    /// the window's X raises CancelPhase.
    /// </summary>
    public partial class PhaseDialog : Form
    {
        public EventHandler Changed, ApplyPhase, CancelPhase;

        /// <summary>
        /// Point index of the pivot and size (SI) of the phased dimension, set by the caller.
        /// </summary>
        public int pivot, size;

        private bool applied = false;

        public PhaseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zero-order phase referred to point 0, as Fft.do_phase and the preview apply it
        /// (phase_0 + i/size * phase_1): the value set at the pivot less the first-order part up
        /// to the pivot. For example, 10 at pivot 256 of size 1024 with a first order of 40
        /// gives 0.
        /// </summary>
        public double phase_0
        {
            get { return (double)Ph0NumericUpDown.Value - phase_1 * pivot / size; }
        }

        public double phase_1
        {
            get { return (double)Ph1NumericUpDown.Value; }
        }

        /// <summary>
        /// The sliders are the coarse control (whole degrees) and the boxes the fine one; each
        /// slider sets its box, and the box raises Changed.
        /// </summary>
        private void Ph0TrackBar_Scroll(object sender, EventArgs e)
        {
            Ph0NumericUpDown.Value = Ph0TrackBar.Value;
        }

        private void Ph1TrackBar_Scroll(object sender, EventArgs e)
        {
            Ph1NumericUpDown.Value = Ph1TrackBar.Value;
        }

        private void Ph0NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Slider and box have the same range, so the rounded value always fits.
            Ph0TrackBar.Value = (int)Math.Round(Ph0NumericUpDown.Value);
            if (Changed != null)
                Changed(this, new System.EventArgs());
        }

        private void Ph1NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Ph1TrackBar.Value = (int)Math.Round(Ph1NumericUpDown.Value);
            if (Changed != null)
                Changed(this, new System.EventArgs());
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            applied = true;
            if (ApplyPhase != null)
                ApplyPhase(this, new System.EventArgs());
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancel and the window's X both end here, so the caller always leaves phase mode.
        /// </summary>
        private void PhaseDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!applied && CancelPhase != null)
                CancelPhase(this, new System.EventArgs());
        }
    }
}
