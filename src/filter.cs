using System;

namespace SpinWorks
{
    /// <summary>
    /// Time-domain filtering of the complex FID before the FFT: solvent (zero-frequency)
    /// suppression by subtracting a low-pass copy of the FID, the convolution over n_points
    /// complex points. Type 0 leaves the data alone, type 1 convolves with a flat window,
    /// type 2 with a sine-bell window.
    /// </summary>
    static class filter
    {
        public static void do_filter(int filter_type, int n_points, int td, double[] buffer)
        {
            if (filter_type == 0 || buffer == null || n_points < 1)
                return;

            int n = Math.Min(td, buffer.Length) / 2;
            int half = n_points / 2;
            double[] w = new double[2 * half + 1];
            for (int k = -half; k <= half; k++)
                w[k + half] = filter_type == 1 ? 1.0 : Math.Cos(0.5 * Math.PI * k / (half + 1));

            double[] low = new double[2 * n];
            for (int i = 0; i < n; i++)
            {
                double re = 0.0, im = 0.0, sum = 0.0;
                for (int k = Math.Max(-half, -i); k <= half && i + k < n; k++)
                {
                    re += w[k + half] * buffer[2 * (i + k)];
                    im += w[k + half] * buffer[2 * (i + k) + 1];
                    sum += w[k + half];
                }
                low[2 * i] = re / sum;
                low[2 * i + 1] = im / sum;
            }
            for (int i = 0; i < 2 * n; i++)
                buffer[i] -= low[i];
        }
    }
}
