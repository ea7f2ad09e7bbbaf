using System;

namespace SpinWorks
{
    /// <summary>
    /// Complex linear prediction built on the Csvd routines: forward-backward LP with root
    /// reflection (Zhu-Bax) for extending an FID, and backward LP for replacing its first points.
    /// </summary>
    internal static class lp_cs
    {
        /// <summary>
        /// Fills data[n..n+nPred) by forward-backward LP with root reflection. Forward coefficients
        /// come from data[0..n), backward ones from the same points reversed and conjugated, so the
        /// backward roots are 1/conj of the signal roots. Roots outside the unit circle are reflected
        /// (for the backward set, 1/conj followed by reflection equals reflection alone), matched
        /// pairs are averaged, and the averaged roots give the coefficients used to extrapolate.
        /// Returns false when n <= 2*order or the SVD fails.
        /// </summary>
        public static bool Zhu_Bax_lp(Complex[] data, int n, int order, int nPred, float cutoff)
        {
            int i, j, k;

            if (order < 1 || n <= 2 * order)
            {
                return false;
            }

            Complex[] rev = new Complex[n];
            for (k = 0; k < n; k++)
            {
                rev[k] = Complex.conjf(data[n - 1 - k]);
            }
            Complex[] af = new Complex[order];
            Complex[] ab = new Complex[order];
            if (!lp_fit(data, n, order, cutoff, af) || !lp_fit(rev, n, order, cutoff, ab))
            {
                return false;
            }

            Complex[] rf = poly_roots(af);
            Complex[] rb = poly_roots(ab);
            for (k = 0; k < order; k++)
            {
                rf[k] = reflect(rf[k]);
                rb[k] = reflect(rb[k]);
            }

            // Pair the two root sets by repeatedly taking the closest unused pair, and average.
            bool[] used_f = new bool[order];
            bool[] used_b = new bool[order];
            Complex[] roots = new Complex[order];
            for (k = 0; k < order; k++)
            {
                int bi = 0, bj = 0;
                double dmin = double.MaxValue;
                for (i = 0; i < order; i++)
                {
                    for (j = 0; j < order; j++)
                    {
                        if (!used_f[i] && !used_b[j] && Blas.cabs(rf[i] - rb[j]) < dmin)
                        {
                            dmin = Blas.cabs(rf[i] - rb[j]);
                            bi = i;
                            bj = j;
                        }
                    }
                }
                used_f[bi] = true;
                used_b[bj] = true;
                roots[k] = 0.5 * (rf[bi] + rb[bj]);
            }

            // Coefficients of prod (z - root), c[0] = 1; the prediction coefficients are -c[1..order].
            Complex[] c = new Complex[order + 1];
            c[0] = new Complex(1.0, 0.0);
            for (k = 0; k < order; k++)
            {
                c[k + 1] = new Complex(0.0, 0.0);
                for (j = k + 1; j > 0; j--)
                {
                    c[j] = c[j] - roots[k] * c[j - 1];
                }
            }
            for (j = 0; j < order; j++)
            {
                af[j] = -c[j + 1];
            }

            extrapolate(data, n, order, nPred, af);
            return true;
        }

        /// <summary>
        /// Replaces the first nPred complex points of the interleaved fid by backward prediction from
        /// the nInput points that follow them: the input points are reversed, extended by forward LP
        /// and the new points are written back in reverse order.
        /// </summary>
        public static void lp_back(double[] fid, int order, int nInput, int nPred, double cutoff)
        {
            int k, idx;

            if (order < 1 || nInput <= 2 * order || 2 * (nPred + nInput) > fid.Length)
            {
                util.log_error("LP backwards: not enough input points");
                return;
            }

            Complex[] x = new Complex[nInput + nPred];
            for (k = 0; k < nInput; k++)
            {
                idx = nPred + nInput - 1 - k;
                x[k] = new Complex(fid[2 * idx], fid[2 * idx + 1]);
            }

            Complex[] a = new Complex[order];
            if (!lp_fit(x, nInput, order, cutoff, a))
            {
                util.log_error("LP backwards: SVD failed");
                return;
            }
            extrapolate(x, nInput, order, nPred, a);

            for (k = 0; k < nPred; k++)
            {
                idx = nPred - 1 - k;
                fid[2 * idx] = x[nInput + k].r;
                fid[2 * idx + 1] = x[nInput + k].i;
            }
        }

        // Least-squares forward coefficients a[0..m) with x[k] = sum a[j] x[k-1-j], from x[0..n),
        // via SVD with singular values below cutoff times the largest dropped.
        private static bool lp_fit(Complex[] x, int n, int m, double cutoff, Complex[] a)
        {
            int i, j;
            int rows = n - m;
            double xmax = 0.0;

            Complex[,] mat = new Complex[rows, m];
            Complex[,] u = new Complex[rows, m];
            Complex[,] v = new Complex[m, m];
            Complex[] s = new Complex[m];
            Complex[] e = new Complex[m];
            for (i = 0; i < rows; i++)
            {
                for (j = 0; j < m; j++)
                {
                    mat[i, j] = new Complex(x[i + m - 1 - j].r, x[i + m - 1 - j].i);
                    u[i, j] = new Complex(0.0, 0.0);
                }
            }
            for (i = 0; i < m; i++)
            {
                for (j = 0; j < m; j++)
                {
                    v[i, j] = new Complex(0.0, 0.0);
                }
                s[i] = new Complex(0.0, 0.0);
                e[i] = new Complex(0.0, 0.0);
                a[i] = new Complex(0.0, 0.0);
            }
            for (i = 0; i < n; i++)
            {
                xmax = Math.Max(xmax, Blas.cabs(x[i]));
            }

            // csvdc_cs tests negligible entries against an absolute tol, so scale it to the data.
            if (!Csvd.csvdc_cs(mat, rows, m, s, e, u, v, 21, 1e-15 * xmax + 1e-300))
            {
                return false;
            }
            Csvd.csvd_refine(s, cutoff, m);
            Csvd.csvd_fit(u, v, s, a, x, rows, m, m);
            return true;
        }

        // x[k] = sum a[j] x[k-1-j] for k = n..n+nPred-1.
        private static void extrapolate(Complex[] x, int n, int m, int nPred, Complex[] a)
        {
            for (int k = n; k < n + nPred; k++)
            {
                Complex sum = new Complex(0.0, 0.0);
                for (int j = 0; j < m; j++)
                {
                    sum = sum + a[j] * x[k - 1 - j];
                }
                x[k] = sum;
            }
        }

        private static Complex reflect(Complex z)
        {
            return (Blas.cabs(z) > 1.0) ? 1.0 / Complex.conjf(z) : z;
        }

        // Roots of z^m - sum a[j] z^(m-1-j) by Durand-Kerner iteration.
        private static Complex[] poly_roots(Complex[] a)
        {
            int m = a.Length;
            Complex[] z = new Complex[m];
            for (int k = 0; k < m; k++)
            {
                double phi = 2.0 * Math.PI * k / m + 0.4;
                z[k] = new Complex(Math.Cos(phi), Math.Sin(phi));
            }
            for (int iter = 0; iter < 500; iter++)
            {
                double change = 0.0;
                for (int k = 0; k < m; k++)
                {
                    Complex p = new Complex(1.0, 0.0);
                    Complex q = new Complex(1.0, 0.0);
                    for (int j = 0; j < m; j++)
                    {
                        p = p * z[k] - a[j];
                        if (j != k)
                        {
                            q = q * (z[k] - z[j]);
                        }
                    }
                    Complex dz = p / q;
                    if (Blas.cabs1(q) != 0.0)
                    {
                        z[k] = z[k] - dz;
                        change = Math.Max(change, Blas.cabs(dz) / Math.Max(1.0, Blas.cabs(z[k])));
                    }
                }
                if (change < 1e-14)
                {
                    break;
                }
            }
            return z;
        }
    }
}
