namespace SpinWorks
{
    /// <summary>
    /// Cubic spline with 1-based arrays: x, y and y2 need n+1 elements, and element 0 is ignored.
    /// </summary>
    public static class c_spline
    {
        /// <summary>
        /// x must be strictly increasing. A yp1 or ypn above 0.99e30 selects a natural end;
        /// otherwise it is the first derivative there. Fills y2 with the second derivatives that
        /// splint needs.
        /// </summary>
        public static void spline(double[] x, double[] y, int n,
        double yp1, double ypn, double[] y2)
        {
            int i;
            double p, qn, sig, un;
            // Only u[1] to u[n-1] are used.
            double[] u = new double[n];

            if (yp1 > 0.99e30)
            { 
	           /* 
               The lower boundary condition is set either to be "natural" 
               */
                y2[1] = 0;
                u[1] = 0;
            }
            else
            { 
	            /*   
                          or else to have a specified first derivative.
                        */
                y2[1] = (-0.5);
                u[1] = (3 / (x[2] - x[1])) * ((y[2] - y[1]) / (x[2] - x[1]) - yp1);
            }
            for (i = 2; i <= n - 1; i++)
            { 
	          /*   
                        This is the decomposition loop of the tridiagonal algorithm. 
                        y2 and u are used for temporary
                        storage of the decomposed factors.
	        */
                sig = (x[i] - x[i - 1]) / (x[i + 1] - x[i - 1]);
                p = sig * y2[ i - 1] + 2.0;
                y2[i] = (sig - 1.0) / p;
                u[ i] = (y[i + 1] - y[ i ]) / (x[i + 1] - x[ i ]) - (y[ i ] - y[ i - 1]) / (x[ i ] - x[i - 1]);
                u[i] = (6.0 * u[i] / (x[i + 1] - x[i - 1]) - sig * u[i - 1]) / p;
            }
            if (ypn > 0.99e30)
            { 
	           /*
                        The upper boundary condition is set either to be "natural"
                        */
                qn = 0;
                un = 0;
            }
            else
            { 
	          /* 
                        or else to have a specified first derivative.
          */
                qn = 0.5;
                un = (3 / (x[n] - x[n - 1])) * (ypn - (y[n] - y[n - 1]) / (x[n] - x[n - 1]));
            }
            y2[n] = (un - qn * u[n - 1]) / (qn * y2[n - 1] + 1);
            for (int k = n - 1; k >= 1; k--)
            { 
	           /* 
                        This is the backsubstitution loop of the tridiagonal algorithm.
	        */
                y2[k] = y2[ k ] * y2[ k + 1 ] + u[ k ];
            }
        }
        /// <summary>
        /// Bisection finds the interval with xa[klo] &lt;= x &lt; xa[khi]. An x outside the table
        /// is extrapolated from the end interval.
        /// </summary>
        public static double splint(double[] xa, double[] ya, double[] y2a, int n, double x)
        {
            double y;
            int klo = 1;
            int khi = n;
            int k;
            while (khi - klo > 1)
            {
                k = (khi + klo) >> 1;
                if (xa[k] > x)
                {
                    khi = k;
                }
                else
                {
                    klo = k;
                }
            }
            double h = xa[khi] - xa[klo];
            // Repeated x values only warn; the division by h below still runs.
            if (h == 0.0) util.show_and_log("splint(): Warning: identical x values");
            double b;
            double a = (xa[khi] - x) / h;
            b = (x - xa[klo]) / h;
            y = a * ya[klo] + b * ya[khi] +
                ((a * a * a - a) * y2a[klo] + (b * b * b - b) * y2a[khi]) * (h * h) / 6.0;
            return y;
        }
    }
}
