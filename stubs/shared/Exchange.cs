// Exchange lineshape shared by the dnmr3.exe and mexico.exe stand-ins (one file, compiled into
// both). Bloch-McConnell equations for the transverse magnetisation of the sites; couplings
// between sites are left out, so each site is one line when nothing exchanges.
//   site s: frequency nu[s] (Hz), equilibrium magnetisation m0[s], transverse rate r2[s] (1/s)
//   k[s,t]: rate (1/s) at which magnetisation goes from site s to site t
//   dM/dt = L M,  L = diag(2 pi i nu - r2) + exchange
//   S(f) = Re sum_s [(2 pi i f - L)^-1 m0]_s : a Lorentzian of full width r2/pi at each nu[s]
//   when all k are 0, one line at the weighted mean frequency when exchange is fast.
using System;
using System.Globalization;
using System.Numerics;

static class Exchange
{
    /// <summary>
    /// The spectrum at si points, point p at offset - p*sw/si Hz (point 0 the left edge, as the
    /// program's spectra), scaled so its largest value is 1.
    /// </summary>
    public static double[] Spectrum(double[] nu, double[] m0, double[] r2, double[,] k,
                                    double offset, double sw, int si)
    {
        int n = nu.Length;
        var y = new double[si];
        double max = 0;
        for (int p = 0; p < si; p++)
        {
            double f = offset - p * sw / si;
            var a = new Complex[n, n];
            var b = new Complex[n];
            for (int s = 0; s < n; s++)
            {
                b[s] = m0[s];
                a[s, s] += new Complex(r2[s], 2 * Math.PI * (f - nu[s]));
                for (int t = 0; t < n; t++)
                    if (t != s)
                    {
                        a[s, s] += k[s, t];
                        a[t, s] -= k[s, t];
                    }
            }
            Solve(a, b);
            for (int s = 0; s < n; s++)
                y[p] += b[s].Real;
            max = Math.Max(max, y[p]);
        }
        for (int p = 0; p < si; p++)
            y[p] /= max;
        return y;
    }

    /// <summary>The items of a line of the input files, split at white space.</summary>
    public static string[] Tokens(string line)
    {
        return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>A number of the input files, written with '.' whatever the culture.</summary>
    public static double Num(string s)
    {
        return double.Parse(s, CultureInfo.InvariantCulture);
    }

    // Gaussian elimination with partial pivoting; b is overwritten by the solution of a x = b.
    static void Solve(Complex[,] a, Complex[] b)
    {
        int n = b.Length;
        for (int c = 0; c < n; c++)
        {
            int piv = c;
            for (int r = c + 1; r < n; r++)
                if (a[r, c].Magnitude > a[piv, c].Magnitude) piv = r;
            for (int j = 0; j < n; j++) { Complex t = a[c, j]; a[c, j] = a[piv, j]; a[piv, j] = t; }
            Complex tb = b[c]; b[c] = b[piv]; b[piv] = tb;
            for (int r = c + 1; r < n; r++)
            {
                Complex m = a[r, c] / a[c, c];
                for (int j = c; j < n; j++) a[r, j] -= m * a[c, j];
                b[r] -= m * b[c];
            }
        }
        for (int c = n - 1; c >= 0; c--)
        {
            for (int j = c + 1; j < n; j++) b[c] -= a[c, j] * b[j];
            b[c] /= a[c, c];
        }
    }
}
