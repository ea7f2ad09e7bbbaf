/*
 * Holds one peak's values as public fields. Clone gives the copy its own assignment arrays, so
 * edits to a clone's cosy, tocsy, noesy or hmbc entries leave the source unchanged, while Dispose
 * does nothing.
 */
using System;

namespace SpinWorks
{
    /// <summary>
    /// One picked peak (1D or 2D) with its deconvolution parameters and 2D assignments.
    /// A freq of -2e9 marks a deleted peak.
    /// </summary>
    public class peak_info : ICloneable, IDisposable
    {
        public double freq;
        public double freq_f1;
        public double intensity;
        public double width;
        public double gauss;
        public string label = "";
        public int row, col;
        public bool freq_iterate, intensity_iterate, width_iterate, gauss_iterate;
        public double[] cosy, tocsy, noesy, hmbc;
        public int n_cosy, n_tocsy, n_noesy, n_hmbc;

        public peak_info()
        {
            // up to 10 assignments are stored per type (PeakPick.parse_assignments); the file reader has no bound
            cosy = new double[16];
            tocsy = new double[16];
            noesy = new double[16];
            hmbc = new double[16];
        }

        /// <summary>
        /// 1D form: freq_f1, row and col stay zero and all four iterate flags stay false.
        /// </summary>
        public peak_info(double freq, double intensity, double width, double gauss, string label) : this()
        {
            this.freq = freq;
            this.intensity = intensity;
            this.width = width;
            this.gauss = gauss;
            this.label = label;
        }

        /// <summary>
        /// 2D form: width and gauss stay zero, and each assignment count starts at zero as in every
        /// constructor.
        /// </summary>
        public peak_info(double freq, double freq_f1, int row, int col, double intensity, string label) : this()
        {
            this.freq = freq;
            this.freq_f1 = freq_f1;
            this.row = row;
            this.col = col;
            this.intensity = intensity;
            this.label = label;
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the numbers, flags and label reference; the label needs no
            // copy since a string can't be changed in place, but the arrays would be shared until
            // replaced below.
            peak_info pk = (peak_info)this.MemberwiseClone();
            pk.cosy = (double[])cosy.Clone();
            pk.tocsy = (double[])tocsy.Clone();
            pk.noesy = (double[])noesy.Clone();
            pk.hmbc = (double[])hmbc.Clone();
            return pk;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }
}
