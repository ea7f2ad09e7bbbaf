namespace SpinWorks
{
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Tridiagonal and pentadiagonal solvers for the smoothing system (W + lambda*D'D) z = W y,
    /// solved by forward elimination then back substitution in place in z.
    /// </summary>
    class finite_diff
    {
        // treat the sample as semi-infnite
        // source: 
        //         time
        //       matrix.c
        //     5-23-2013

		public static void fdiff_1 (double[] w, double[] y, double[] z, double lambda, int n)
		// n will be size of the plane along axey

		// lambda = dt/(120 dw**4) = TE*dt/120
		// y = input
		// z = output
		// w is the weight array
		//
		{
			int i, j;
			double[] cprime;
			double[] dprime;
			double factor, f1;

			cprime = new double[(n+1)];
			dprime = new double[(n+1)];
			// The end rows have diagonal w+lambda rather than w+2*lambda because the
			// first-difference operator has only one neighbour at each boundary.
			f1 = w[1]+lambda;

// prep arrays
			dprime[1] = f1;       
			cprime[1] = -lambda/f1;
			z[1] = w[1]*y[1];
			for (i=2; i<n; i++)
			 {
			   j = i-1;
			   factor = cprime[j];
			   // The diagonal is reduced by the elimination of the previous row; a zero dprime
			   // here would divide by zero on the next line.
			   dprime[i]= (w[i] + 2.0*lambda) - factor*factor*dprime[j];
			   cprime[i] = -lambda/dprime[i];
			   z[i] = w[i]*y[i] - factor*z[j];
			 }

			// The last row is solved directly so back substitution can start from z[n].
			dprime[n]= w[n] + lambda - cprime[n-1]*cprime[n-1]*dprime[n-1];
			z[n] = (w[n]*y[n] - cprime[n-1]*z[n-1])/dprime[n];

// do the back substitution

			for (i=n-1; i>0;i--)
				z[i] = z[i]/dprime[i] - cprime[i]*z[i+1];

			return;
		}

		/// <summary>
		/// Same solver as fdiff_1 but 0-based: elements 0..n-1 are used, and n must be at least 2.
		/// </summary>
		public static void fdiff_1a (double[] w, double[] y, double[] z, double lambda, int n)
		// n will be size of the plane along axey

		// lambda = dt/(120 dw**4)
		// y = input
		// z = output
		// w is the weight array
		//
		{
			int i, j;
			double[] cprime;
			double[] dprime;
			double factor, f1;

			cprime = new double[(n)];
			dprime = new double[(n)];
			f1 = w[0]+lambda;

// prep arrays
			dprime[0] = f1;       
			cprime[0] = -lambda/f1;
			z[0] = w[0]*y[0];
			for (i=1; i<n-1; i++)
			 {
			   j = i-1;
			   factor = cprime[j];
			   dprime[i]= (w[i] + 2.0*lambda) - factor*factor*dprime[j];
			   cprime[i] = -lambda/dprime[i];
			   z[i] = w[i]*y[i] - factor*z[j];
			 }

			dprime[n-1]= w[n-1] + lambda - cprime[n-2]*cprime[n-2]*dprime[n-2];
			z[n-1] = (w[n-1]*y[n-1] - cprime[n-2]*z[n-2])/dprime[n-1];

// do the back substitution

			for (i=n-2; i>=0;i--)
				z[i] = z[i]/dprime[i] - cprime[i]*z[i+1];

			return;
		}

		/// <summary>
		/// Pentadiagonal solver for the second-difference penalty; band rows are 1,-2,1 at the
		/// ends, 1,-4,5... next in, and 1,-4,6,-4,1 inside, which is why the diagonal uses lambda,
		/// 5*lambda and 6*lambda.
		/// </summary>
		public static void fdiff_2(double[] w, double[] y, double[] z, double lambda, int m)
		{
			int i, j, j1;
			double[] dprime, eprime, iprime;

			// m must be at least 4, since the closing rows read index m-4.
			dprime = new double[m];
			eprime = new double[m];
			iprime = new double[m];
		//   remember: lambda = dt/120/tau^4
		//   60 is 360/6 (360 degree flip and 6 jumps of 60)

		// prep the arrays

			eprime[0]= w[0] + lambda;
			dprime[0] = -2.0*lambda/eprime[0];
			iprime[0] = lambda/eprime[0];
			z[0] = w[0]*y[0];


			eprime[1]=w[1] + 5.0*lambda-eprime[0]*dprime[0]*dprime[0];
			dprime[1] = (-4.0*lambda  - eprime[0]*dprime[0]*iprime[0])/eprime[1];
			iprime[1] = lambda/eprime[1];
			z[1] = w[1]*y[1] - dprime[0]*z[0];

			for (i=2; i<m-2; i++)
			 {
			   j = i-1;
			   j1 = i-2;
			   // Each interior row removes the two rows above it, through dprime (first
			   // off-diagonal) and iprime (second off-diagonal).
			   eprime[i]= w[i] + 6.0*lambda -dprime[j]*dprime[j]*eprime[j]-iprime[j1]*iprime[j1]*eprime[j1];
			   dprime[i] = (-4.0*lambda  - eprime[j]*dprime[j]*iprime[j])/eprime[i];
			   iprime[i] = lambda/eprime[i];
			   z[i] = w[i]*y[i] - dprime[j]*z[j] - iprime[j1]*z[j1];
			 }


			j = m-3;
			j1 = m-4;
			eprime[m-2]=w[m-2] + 5.0*lambda-dprime[j]*dprime[j]*eprime[j]-iprime[j1]*iprime[j1]*eprime[j1];
			// The next-to-last row has off-diagonal -2*lambda, not -4*lambda, because the band is
			// truncated at the edge.
			dprime[m-2] = (-2.0*lambda   - eprime[j]*dprime[j]*iprime[j])/eprime[m-2];
			z[m-2] = w[m-2]*y[m-2] - dprime[j]*z[j] - iprime[j1]*z[j1];

			j = m-2;
			j1 = m-3;
			eprime[m-1]=w[m-1] + lambda-dprime[j]*dprime[j]*eprime[j] - iprime[j1]*iprime[j1]*eprime[j1];
			z[m-1] = (w[m-1]*y[m-1] - dprime[j]*z[j] - iprime[j1]*z[j1])/eprime[m-1];


			// Row m-2 is back-substituted apart from the loop because it has only one neighbour
			// below it.
			z[m-2] = z[m-2]/eprime[m-2] - dprime[m-2]*z[m-1];


			for (i=m-3; i>=0; i--)
				z[i] = z[i]/eprime[i] - dprime[i]*z[i+1] - iprime[i]*z[i+2];

			return;
		}


    } // end class finite_diff
} // end namespace
