/*
 * Small vector and matrix kernels over complex data, each taking an element count n plus a
 * starting row or index, so callers can work on the tail of a column or vector without copying it.
 * The split overloads repeat the same arithmetic on parallel real and imaginary arrays, which are
 * indexed alike. rotg builds the cosine and sine that colrot then applies to a pair of columns, so
 * a rotation is generated first and applied second. With n of zero or less every loop is skipped:
 * norms return 0, the dot product returns zero, and updates change nothing. Indices past an
 * array's bounds throw IndexOutOfRangeException.
 */
using System;

namespace SpinWorks
{
    /// <summary>
    /// LINPACK level-1 routines used by Csvd, written as column operations on a matrix indexed
    /// [row, col]. Each has a Complex form and a split form on separate real and imaginary arrays.
    /// Complex results are stored as new objects, since Csvd shares elements between arrays.
    /// </summary>
    internal static class Blas
    {
        public static double cabs(Complex z)
        {
            return Complex.Abs(z);
        }

        public static double cabs(double re, double im)
        {
            return Math.Sqrt(re * re + im * im);
        }

        public static double cabs1(Complex z)
        {
            // Sum of absolute parts rather than the modulus: it is cheaper, never below |z| and at
            // most √2·|z|, so it serves as a size test; 3+4i gives 7 where cabs gives 5.
            return Math.Abs(z.r) + Math.Abs(z.i);
        }

        public static double cabs1(double re, double im)
        {
            return Math.Abs(re) + Math.Abs(im);
        }

        // |z1| with the phase of z2; z2 must be nonzero.
        public static Complex csign(Complex z1, Complex z2)
        {
            // Dividing z2 by its modulus gives a unit-length phase factor; for z1 = 3+4i and z2 =
            // -2 the result is 5 times -1, that is -5.
            return cabs(z1) * (z2 / cabs(z2));
        }

        // 2-norm of x[row..row+n), col].
        public static double colnrm2(int n, Complex[,] x, int row, int col)
        {
            double sum = 0.0;
            // The column index stays fixed while k walks down n rows from row, so the norm covers
            // a tail of one column; squares are summed without scaling.
            for (int k = row; k < row + n; k++)
            {
                sum += x[k, col].r * x[k, col].r + x[k, col].i * x[k, col].i;
            }
            return Math.Sqrt(sum);
        }

        public static double colnrm2(int n, double[,] xr, double[,] xi, int row, int col)
        {
            double sum = 0.0;
            for (int k = row; k < row + n; k++)
            {
                sum += xr[k, col] * xr[k, col] + xi[k, col] * xi[k, col];
            }
            return Math.Sqrt(sum);
        }

        // 2-norm of v[start..start+n).
        public static double cnrm2p(int n, Complex[] v, int start)
        {
            double sum = 0.0;
            for (int k = start; k < start + n; k++)
            {
                sum += v[k].r * v[k].r + v[k].i * v[k].i;
            }
            return Math.Sqrt(sum);
        }

        public static double cnrm2p(int n, double[] vr, double[] vi, int start)
        {
            double sum = 0.0;
            for (int k = start; k < start + n; k++)
            {
                sum += vr[k] * vr[k] + vi[k] * vi[k];
            }
            return Math.Sqrt(sum);
        }

        // x[row..row+n), col] *= a
        public static void colscal(int n, Complex a, Complex[,] x, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                x[k, col] = a * x[k, col];
            }
        }

        public static void colscal(int n, double ar, double ai, double[,] xr, double[,] xi, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                // The real part is kept in t because the imaginary update on the next line still
                // needs the old xr value; together they form the product (ar + i·ai)(xr + i·xi).
                double t = ar * xr[k, col] - ai * xi[k, col];
                xi[k, col] = ar * xi[k, col] + ai * xr[k, col];
                xr[k, col] = t;
            }
        }

        // v[start..start+n) *= a
        public static void dscalp(int n, Complex a, Complex[] v, int start)
        {
            for (int k = start; k < start + n; k++)
            {
                v[k] = a * v[k];
            }
        }

        public static void dscalp(int n, double ar, double ai, double[] vr, double[] vi, int start)
        {
            for (int k = start; k < start + n; k++)
            {
                // Same temporary as in colscal, for the same reason: vi must be computed from the
                // unchanged vr.
                double t = ar * vr[k] - ai * vi[k];
                vi[k] = ar * vi[k] + ai * vr[k];
                vr[k] = t;
            }
        }

        // Sum of conj(x[k,c1]) * x[k,c2] over rows row..row+n-1.
        public static Complex coldot(int n, Complex[,] x, int row, int c1, int c2)
        {
            Complex sum = new Complex(0.0, 0.0);
            for (int k = row; k < row + n; k++)
            {
                sum = sum + Complex.conjf(x[k, c1]) * x[k, c2];
            }
            return sum;
        }

        public static Complex coldot(int n, double[,] xr, double[,] xi, int row, int c1, int c2)
        {
            double sr = 0.0, si = 0.0;
            for (int k = row; k < row + n; k++)
            {
                // Conjugating the first column gives (a - ib)(c + id) = (ac + bd) + i(ad - bc),
                // which these two sums accumulate part by part.
                sr += xr[k, c1] * xr[k, c2] + xi[k, c1] * xi[k, c2];
                si += xr[k, c1] * xi[k, c2] - xi[k, c1] * xr[k, c2];
            }
            return new Complex(sr, si);
        }

        // x[k,c2] += a * x[k,c1] over rows row..row+n-1.
        public static void colaxpy(int n, Complex a, Complex[,] x, int row, int c1, int c2)
        {
            for (int k = row; k < row + n; k++)
            {
                x[k, c2] = x[k, c2] + a * x[k, c1];
            }
        }

        public static void colaxpy(int n, double ar, double ai, double[,] xr, double[,] xi, int row, int c1, int c2)
        {
            for (int k = row; k < row + n; k++)
            {
                xr[k, c2] += ar * xr[k, c1] - ai * xi[k, c1];
                xi[k, c2] += ar * xi[k, c1] + ai * xr[k, c1];
            }
        }

        // w[k] += a * x[k,col] over k = row..row+n-1.
        public static void colvaxpy(int n, Complex a, Complex[,] x, Complex[] w, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                w[k] = w[k] + a * x[k, col];
            }
        }

        public static void colvaxpy(int n, double ar, double ai, double[,] xr, double[,] xi, double[] wr, double[] wi, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                wr[k] += ar * xr[k, col] - ai * xi[k, col];
                wi[k] += ar * xi[k, col] + ai * xr[k, col];
            }
        }

        // x[k,col] += a * w[k] over k = row..row+n-1.
        public static void colvraxpy(int n, Complex a, Complex[] w, Complex[,] x, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                x[k, col] = x[k, col] + a * w[k];
            }
        }

        public static void colvraxpy(int n, double ar, double ai, double[] wr, double[] wi, double[,] xr, double[,] xi, int row, int col)
        {
            for (int k = row; k < row + n; k++)
            {
                xr[k, col] += ar * wr[k] - ai * wi[k];
                xi[k, col] += ar * wi[k] + ai * wr[k];
            }
        }

        // Plane rotation of columns c1 and c2 over rows 0..n-1.
        public static void colrot(int n, Complex[,] x, int c1, int c2, double c, double s)
        {
            // Unlike the other column routines there is no start row: rows 0 through n-1 are
            // always rotated. The real c and s scale both parts alike.
            for (int k = 0; k < n; k++)
            {
                // t holds the new c1 value so that column c2 is updated from the old c1 entry;
                // with c = 0.6 and s = 0.8, entries 3 and 4 become 5 and 0.
                Complex t = c * x[k, c1] + s * x[k, c2];
                x[k, c2] = c * x[k, c2] - s * x[k, c1];
                x[k, c1] = t;
            }
        }

        public static void colrot(int n, double[,] xr, double[,] xi, int c1, int c2, double c, double s)
        {
            for (int k = 0; k < n; k++)
            {
                double tr = c * xr[k, c1] + s * xr[k, c2];
                double ti = c * xi[k, c1] + s * xi[k, c2];
                xr[k, c2] = c * xr[k, c2] - s * xr[k, c1];
                xi[k, c2] = c * xi[k, c2] - s * xi[k, c1];
                xr[k, c1] = tr;
                xi[k, c1] = ti;
            }
        }

        public static void colswap(int n, Complex[,] x, int c1, int c2)
        {
            for (int k = 0; k < n; k++)
            {
                Complex t = x[k, c1];
                x[k, c1] = x[k, c2];
                x[k, c2] = t;
            }
        }

        public static void colswap(int n, double[,] xr, double[,] xi, int c1, int c2)
        {
            for (int k = 0; k < n; k++)
            {
                double t = xr[k, c1];
                xr[k, c1] = xr[k, c2];
                xr[k, c2] = t;
                t = xi[k, c1];
                xi[k, c1] = xi[k, c2];
                xi[k, c2] = t;
            }
        }

        /// <summary>
        /// Givens rotation as in SROTG. In: rot[0] = a, rot[1] = b. Out: rot[0] = r, rot[1] = z,
        /// rot[2] = c, rot[3] = s, with c*a + s*b = r and -s*a + c*b = 0.
        /// </summary>
        public static void rotg(double[] rot)
        {
            double a = rot[0], b = rot[1];
            // roe is whichever input has the larger magnitude, b on a tie; its sign becomes the
            // sign of r.
            double roe = (Math.Abs(a) > Math.Abs(b)) ? a : b;
            // Dividing by the sum of magnitudes before squaring keeps the squares at most 1,
            // avoiding overflow or underflow for very large or small inputs; when both inputs are
            // zero the defaults r = 0, z = 0, c = 1, s = 0 are returned.
            double scale = Math.Abs(a) + Math.Abs(b);
            double r = 0.0, z = 0.0, c = 1.0, s = 0.0;
            if (scale != 0.0)
            {
                // Worked case a = 3, b = 4: roe = 4, scale = 7, r = 7·√(25/49) = 5, then c = 0.6
                // and s = 0.8, and 0.6·3 + 0.8·4 = 5 while -0.8·3 + 0.6·4 = 0.
                r = scale * Math.Sqrt((a / scale) * (a / scale) + (b / scale) * (b / scale));
                if (roe < 0.0)
                {
                    r = -r;
                }
                c = a / r;
                s = b / r;
                z = 1.0;
                // z packs the rotation into one number: s when |a| > |b|, otherwise 1/c, or 1 when
                // c is zero; in the worked case |b| ≥ |a|, so z = 1/0.6 ≈ 1.667.
                if (Math.Abs(a) > Math.Abs(b))
                {
                    z = s;
                }
                if (Math.Abs(b) >= Math.Abs(a) && c != 0.0)
                {
                    z = 1.0 / c;
                }
            }
            // Outputs overwrite the inputs in place, so a caller that still needs a and b must
            // copy them first.
            rot[0] = r;
            rot[1] = z;
            rot[2] = c;
            rot[3] = s;
        }
    }
}
