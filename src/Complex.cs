/*
 * Mutable complex number whose operators return new instances, plus in-place helpers (conj, zero,
 * set) and array routines that work element by element. Most array helpers write into the element
 * objects already in the arrays instead of replacing them, so every index they touch must hold a
 * non-null Complex. complex_add_vect is the exception: it stores the fresh objects produced by the
 * + operator.
 */
using System;

namespace SpinWorks
{
    class Complex
    {
        public double r;
        public double i;

        public Complex(double _r, double _i)
        {
            r = _r;
            i = _i;
        }

        public static Complex operator +(Complex lhs, Complex rhs)
        {
            return new Complex(lhs.r + rhs.r, lhs.i + rhs.i);
        }

        public static Complex operator -(Complex lhs, Complex rhs)
        {
            return new Complex(lhs.r - rhs.r, lhs.i - rhs.i);
        }

        public static Complex operator -(Complex x)
        {
            return new Complex(-x.r, -x.i);
        }

        public static Complex operator *(Complex lhs, Complex rhs)
        {
            return new Complex((lhs.r * rhs.r - lhs.i * rhs.i), (lhs.r * rhs.i + lhs.i * rhs.r));
        }

        public static Complex operator *(double lhs, Complex rhs)
        {
            return new Complex(lhs * rhs.r, lhs * rhs.i);
        }

        public static Complex operator *(Complex lhs, double rhs)
        {
            return new Complex(lhs.r * rhs, lhs.i * rhs);
        }

        public static Complex operator /(Complex lhs, Complex rhs)
        {
            // Division multiplies by the conjugate of rhs and divides by its squared magnitude.
            // For example, (1+2i)/(1+i) gives denom 2, n_r (1+2)/2 = 1.5 and n_i (2-1)/2 = 0.5. A
            // zero rhs makes denom zero, so the parts become NaN or infinity and no exception is
            // thrown.
            double denom = (rhs.r * rhs.r) + (rhs.i * rhs.i);
            double n_r = ((lhs.r * rhs.r) + (lhs.i * rhs.i)) / denom;
            double n_i = ((lhs.i * rhs.r) - (lhs.r * rhs.i)) / denom;
            return new Complex(n_r, n_i);
        }

        public static Complex operator /(double lhs, Complex rhs)
        {
            // This is the same formula with a numerator whose imaginary part is zero. For example,
            // 2/(1+i) gives denom 2, n_r 1 and n_i -1.
            double denom = (rhs.r * rhs.r) + (rhs.i * rhs.i);
            double n_r = (lhs * rhs.r) / denom;
            double n_i = (-lhs * rhs.i) / denom;
            return new Complex(n_r, n_i);
        }

        public static Complex operator /(Complex lhs, double rhs)
        {
            return new Complex(lhs.r / rhs, lhs.i / rhs);
        }

        /// <summary>
        /// Negates the imaginary part in place, unlike conjf, which returns a new value and leaves
        /// its argument unchanged.
        /// </summary>
        public void conj()
        {
            this.i = -this.i;
        }

        public static Complex conjf(Complex x) 
        {
            return new Complex(x.r, -x.i);
        }

        public void zero()
        {
            r = 0.0;
            i = 0.0;
        }


        public void set(double a, double b)
        {
            r = a; i = b;
        }

        public static Complex cmplx(double a, double b)
        {
            return new Complex(a, b);
        }

        public override string ToString()
        {
            return string.Format("{0} + {1} i", r, i);
        }

        /// <summary>
        /// The imaginary part takes the sign of x.i, so the result squares back to x. Example: 3+4i gives
        /// |x|=5, newr=sqrt(4)=2, newi=sqrt(4-3)=1, so 2+i.
        /// </summary>
        public static Complex Sqrt(Complex x) 
        {
            double r = x.r;
	        double i = x.i;

	        double newr = Math.Sqrt((r + Math.Sqrt(r*r+i*i)) / 2);
	        // Mathematically newr*newr - r equals (|x| - r)/2, which is never negative. Math.Max
	        // keeps rounding from passing a tiny negative value to Math.Sqrt, which would give
	        // NaN.
	        double newi = Math.Sqrt(Math.Max(0.0, newr*newr-r));
	        if (i < 0) newi = -newi;

	        return new Complex(newr, newi);
        }

        public static double Abs(Complex x) 
        {
            double f = Math.Sqrt(x.r*x.r + x.i*x.i);
            return f;
        }

        /// <summary>
        /// Copies the values into x1's existing objects, so x1 and x2 keep separate instances
        /// afterwards. Both arrays need at least n entries.
        /// </summary>
        public static void complex_copy(Complex[] x1, Complex[] x2, int n) 
        {
            for (int k=0; k<n; k++) 
            {
                x1[k].r = x2[k].r;
                x1[k].i = x2[k].i;
            }
        }

        public static void complex_scale_vect(Complex[] x, double s, int n) 
        {
            for (int k=0; k<n; k++) {
            	x[k].r = x[k].r * s;
                x[k].i = x[k].i * s;
            }
        }

        public static void complex_add_vect(Complex[] x1, Complex[] x2, Complex[] x3, int n) 
        {
            for (int k=0; k<n; k++) 
            {
                // Each x1[k] is replaced by a new object, so x1 may be the same array as x2 or x3.
                x1[k] = x2[k] + x3[k];
            }
        }

        /// <summary>
        /// n is an end index, not a count. For example, zero_vector(v, 2, 5) clears indexes 2, 3
        /// and 4.
        /// </summary>
        public static void zero_vector(Complex[] v, int start, int n) 
        {
            for (int k=start; k<n; k++) 
            {
                v[k].r = 0.0; v[k].i = 0.0;
            }
        }

        public static bool complex_equal(Complex x1, Complex x2) 
        {
            // The comparison is exact, with no tolerance, so values that differ only by rounding
            // compare unequal.
            return (x1.r == x2.r) && (x1.i == x2.i);
        }

    }
}
