using System;
using System.Windows.Forms;

namespace SpinWorks
{
    static class baseline
    {

        //constant
        public const int MAX_BL_POINTS = 512;

        // Drift correction: (the usual case, 1-D array)
        // In this version, we use the average of the first few and last few points for trend

        public static void drift_corr(double[] array, int n)
        {
            int i;
            // One sixteenth of the points, but never fewer than 4, is averaged at each end; e.g. n
            // = 4096 gives nn = 256, while n = 32 gives nn = 4. The method assumes n > nn,
            // otherwise the end window and the slope divisor break.
            int nn = n / 16;
            if (nn < 4) nn = 4;
             //first: compute average of first few and last few points
            double sum = 0;
            for (i = 0; i < nn; ++i) sum += array[i];
            double avg1 = sum / nn;
            sum = 0;
            for (i = (n - nn); i < n; ++i) sum += array[i];
            double avg2 = sum / nn;
            //second: compute average slope of data for whole array
            double slope;
            // The slope runs from the start of the first window to the start of the last one, a
            // span of n - nn points; e.g. n = 4096, nn = 256 divides by 3840.
            slope = (avg2 - avg1) / (n - nn);
            // The offset and each slope step are truncated to whole numbers before subtraction, so
            // the correction moves in integer steps; e.g. avg1 = 3.7 subtracts 3, and slope 0.4
            // subtracts 0 until i reaches 3 (1.2).
            for (i = 0; i < n; ++i) array[i] = array[i] - ((int)avg1) - (int)(i * slope);
        }

        // Drift correction (for 2-D array)
        public static void drift_corr(float[,] array, int col, int n)
        {
            int i;
            int nn = n / 16;
            if (nn < 4) nn = 4;
            double avg1, avg2, slope;

            //first: compute average of first few and last few points
            double sum = 0;
            for (i = 0; i < nn; ++i) sum += array[i, col];
            avg1 = sum / nn;
            sum = 0;
            for (i = (n - nn); i < n; ++i) sum += array[i, col];
            avg2 = sum / nn;
            //second: compute average slope of data for whole array
            slope = (avg2 - avg1) / (n - nn);

            // This has the same integer truncation as the 1-D version; only column col of the 2-D
            // array is changed.
            for (i = 0; i < n; ++i) array[i, col] = array[i, col] - ((int)avg1) - (int)(i * slope);
        }

        // baseline correction

        public static bool bl_corr(global_par gp, data_par q)
        {

            int i, j;
            double sum;
            int first, last;

            // lista and ar hold at most 6 terms, so abs_degree must not exceed 6. abs_degree
            // counts polynomial terms (order + 1), not the order.
            int[] lista = new int[6];
            double[] ar = new double[6];
            // covar is sized from abs_degree before the degree can be reduced further down; a
            // smaller degree only leaves part of it unused.
            double[,] covar = new double[gp.abs_degree, gp.abs_degree];

            // A zero first y value means the y values still have to be measured from the spectrum.
            // After a successful fit they are reset to zero, so the next call measures again.
            if (gp.baseline_y[0] == 0)  // first array values indicates user selected points 
            {

                int width;
                // Each point's height is the mean over plus or minus width points around it, with
                // width = SI/1024 but at least 8; e.g. SI = 65536 averages 129 points.
                width = (q.SI / 1024);
                if (width < 8) width = 8;

                for (i = 0; i < gp.n_bl_pts; ++i)
                {

                    try
                    {
                        // Convert.ToInt32 rounds the x position to the nearest point; a value out
                        // of int range throws, which is reported and ends the correction.
                        first = Convert.ToInt32(gp.baseline_x[i]) - width;
                        if (first < 0) first = 0;
                        last = Convert.ToInt32(gp.baseline_x[i]) + width;
                        if (last > (q.SI - 1)) last = q.SI - 1;
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("bl_corr: point conversion  ", e.Message);
                        return false;
                    }

                    sum = 0;
                    int k = 0;
                    for (j = first; j <= last; ++j)
                    {
                        sum += gp.data_array[j];
                        k++;
                    }
                    gp.baseline_y[i] = sum / k;
                }
            }

            if (gp.n_bl_pts < 3)
            {

                MessageBox.Show("Too few points, ABS aborted", "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            // With n_bl_pts points, the number of terms is capped at n_bl_pts - 2; e.g. 4 points
            // allow at most 2 terms (a straight line). The lower value is written back to gp.
            if (gp.abs_degree >= (gp.n_bl_pts - 1))
            {
                gp.abs_degree = gp.n_bl_pts - 2;
                MessageBox.Show("Not enough baseline points! ABS degree reduced!");
            }

            for (i = 0; i < (gp.abs_degree); ++i) ar[i] = 0.0;

            for (i = 0; i < gp.abs_degree; ++i) lista[i] = i;  //setting up array lista           
            // lfit also expects baseline_sig to hold non-zero values for every point, because it
            // divides by their squares.
            lfit(gp.baseline_x, gp.baseline_y, gp.baseline_sig,
                                gp.n_bl_pts, ar, gp.abs_degree, lista,
                                gp.abs_degree, covar);

            // These two lines turn the freq1 and freq2 limits into point indices. Frequency falls
            // as the index rises, so freq1 gives the lower index. last is capped at SI, and the
            // loops below stop before it.
            first = (int)((q.offset - gp.freq1) / q.hzperpt);
            last = (int)((q.offset - gp.freq2) / q.hzperpt);
            if (first < 0) first = 0;
            if (last >= q.SI) last = q.SI;

            for (i = first; i < last; ++i)
            {
                sum = 0;
                for (j = 0; j < gp.abs_degree; ++j)
                {
                    // The polynomial is evaluated in raw point indices, which is the same x scale
                    // that baseline_x uses for the fit.
                    sum += ar[j] * Math.Pow(i, j);
                }
                gp.data_array[i] = gp.data_array[i] - sum;
            }

            //reset new user defined points
            for (i = 0; i < gp.n_bl_pts; ++i)
            {
                gp.baseline_y[i] = 0;
            }
            return true;
        }


        //Baseline correction (spline method)
        public static bool bl_corr_spline(global_par gp, data_par q)
        {
            // The spline method needs at least 5 points, while the polynomial method needs 3.
            if (gp.n_bl_pts < 5)
            {

                MessageBox.Show("Too few points, spline ABS aborted", "SpinWorks 4",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            int i, j, k;
            double sum;
            int first, last;


            if (gp.baseline_y[0] == 0)  // first array values indicates user selected points 
            {

                int width;
                width = (q.SI / 1024);
                if (width < 8) width = 8;

                for (i = 0; i < gp.n_bl_pts; ++i)
                {

                    try
                    {
                        first = Convert.ToInt32(gp.baseline_x[i]) - width;
                        if (first < 0) first = 0;
                        last = Convert.ToInt32(gp.baseline_x[i]) + width;
                        if (last > (q.SI - 1)) last = q.SI - 1;
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("bl_corr: point conversion ", e.Message);
                        return false;
                    }

                    sum = 0;
                    k = 0;
                    for (j = first; j <= last; ++j)
                    {
                        sum += gp.data_array[j];
                        k++;
                    }
                    gp.baseline_y[i] = sum / k;
                }
            }

           
            // These arrays are one longer than the point count because c_spline takes 1-based
            // data; element 0 is left unused.
            double[] bl_x = new double[(gp.n_bl_pts) + 1];
            double[] bl_y = new double[(gp.n_bl_pts) + 1];
            double[] y_points = new double[(gp.n_bl_pts) + 1];

            for (j = 0; j < gp.n_bl_pts; j++)
            {
                bl_x[j+1] = gp.baseline_x[j];
                bl_y[j+1] = gp.baseline_y[j];
            }

            first = (int)((q.offset - gp.freq1) / q.hzperpt);
            last = (int)((q.offset - gp.freq2) / q.hzperpt);
            if (first < 0) first = 0;
            if (last >= q.SI) last = q.SI;

            // The baseline points must be in increasing x order for the spline to be built
            // correctly. The two zeros are the end-derivative arguments passed to c_spline.spline.
            c_spline.spline(bl_x,bl_y, gp.n_bl_pts, 0, 0, y_points);
            for (k = first; k < last; k++)
            {
                gp.data_array[k] = gp.data_array[k] - c_spline.splint(bl_x, bl_y, y_points, gp.n_bl_pts, k);
            }


            //reset new user defined points
            for (j = 0; j < gp.n_bl_pts; ++j)
            {
                gp.baseline_y[j] = 0;
            }
            return true;
        }



        // Whittaker Smoother Baseline Correction

        public static void whittaker_bl(double[] array, double[] i_array, int n, int filt, double bthresh, double lambda)
        {
            int i, o;
            double avg1, avg2;
            double rms;
            double max1 = 0;
            double thresh = 0;
            bool[] xx = new bool[n];
            double[] av = new double[n];
            double[] av_i = new double[n];
            double[] res = new double[n];
            double[] res_i = new double[n];
            bool[] res_j;

            // This is a running mean over 2*filt+1 points of the real and imaginary parts; the
            // first and last filt points stay at zero.
            for (i = filt; i < n - filt; i++)
            {
                avg1 = avg2 = 0;

                for (o = -filt; o <= filt; o++)
                {
                    avg1 += array[i + o];
                    avg2 += i_array[i + o];

                }
                av[i] = avg1 / (2 * filt + 1);
                av_i[i] = avg2 / (2 * filt + 1);
            }

            //moved outside to allow for custom filts
            for (i = filt; i < n - filt - 1; i++)
            {
                // The central difference of the smoothed data gives a squared magnitude of the
                // slope; peaks show up as large values.
                res[i] = av[i + 1] - av[i - 1];
                res_i[i] = av_i[i + 1] - av_i[i - 1];
                res[i] = res[i] * res[i] + res_i[i] * res_i[i];
            }

            max1 = util.dscan(res, n, filt, n - filt);
            // The first threshold is 1/50 of the largest slope value; each pass of the loop halves
            // it.
            thresh = max1 / 50.0;

            //clears out drange_boolean for already defined region
            for (i = 0; i < n; i++) xx[i] = false;

            // The loop keeps halving the threshold until the spread of the unmasked points is no
            // larger than bthresh times their mean. If a threshold leaves no unmasked points, o
            // becomes 0 and the mean is NaN.
            do
            {
                // determines which points will be excluded
                for (i = 0; i < n; i++)
                {
                    if (res[i] > thresh)
                    {
                        xx[i] = true;
                    }
                    else
                    {
                        xx[i] = false;
                    }
                }

                avg1 = 0;
                o = 0;
                for (i = filt; i < n - filt; i++)
                {
                    if (xx[i] == false)
                    {
                        avg1 = avg1 + res[i];
                        o = o + 1;
                    }
                }
                avg2 = avg1 / (double)o;
                avg1 = 0;
                o = 0;
                for (i = filt; i < n - filt; i++)
                {

                    if (xx[i] == false)
                    {
                        avg1 = avg1 + (avg2 - res[i]) * (avg2 - res[i]);
                        o = o + 1;
                    }

                }
                rms = Math.Sqrt(avg1 / (double)o);

                // halves the threshold value in case baseline is not flat enough
                thresh /= 2.0;

            } while (rms > (bthresh * avg2));

            //to erase passage region
            xx[0] = xx[1] = false;
            // The first two and last two points are always kept as baseline.
            xx[n - 1] = xx[n - 2] = false;



            //erode in new boolean array
            res_j = new bool[n];
            // Five passes each widen every masked region by one point on each side, so peak
            // shoulders are not treated as baseline.
            for (o = 0; o < 5; o++)
            {
                for (i = 0; i < n; i++)
                {
                    res_j[i] = xx[i];
                }

                for (i = 1; i < n - 2; i++)
                {
                    if (res_j[i] == false && res_j[i + 1] == true)
                    {
                        xx[i] = true;
                    }

                    if (res_j[i] == true && res_j[i + 1] == false)
                    {
                        xx[i + 1] = true;
                    }
                }
            }

            for (i = 0; i < n; i++)
            {
                res_j[i] = xx[i];
            }
            int grand = 0;
            // Unmasked gaps of 1 to 3 points between masked points are filled, so short stretches
            // between peaks are not fitted as baseline.
            for (i = 2; i < n - 3; i++)
            {

                if (res_j[i] == false && res_j[i - 1] == true && res_j[i + 1] == true)
                {
                    xx[i] = true;
                    grand = grand + 1;
                }
                if (res_j[i] == false && res_j[i + 1] == false && res_j[i - 1] == true && res_j[i + 2] == true)
                {
                    xx[i] = true;
                    xx[i + 1] = true;
                    grand = grand + 1;
                }
                if (res_j[i] == false && res_j[i + 1] == false && res_j[i + 2] == false && res_j[i - 1] == true && res_j[i + 3] == true)
                {
                    xx[i] = true;
                    xx[i + 1] = true;
                    xx[i + 2] = true;
                    grand = grand + 1;
                }

            }

            if (SW_main.gp.log_on) util.log_error(String.Format("Whittiker BL: erosion count = {0}", grand));


            double[] sigma = new double[n];
            double[] z = new double[n];

            // A weight of 0 leaves a point out of the smoother's data term, so the baseline is
            // interpolated across the peaks by the smoothing penalty lambda.
            for (i = 0; i < n; i++)
            {
                if (xx[i]) sigma[i] = 0;
                else sigma[i] = 1;
            }


           finite_diff.fdiff_1a(sigma, array, z, lambda, n);

            
            for (i = 0; i < n; i++)
            {
                res[i] = z[i];
                // The smoothed baseline z is subtracted in place; only the real array is
                // corrected, and i_array is used only to find the peaks.
                array[i] = array[i] - z[i];
            }


        }

        //The following functions are translations
        //of functions in "Numerical Recipes"
        //there may be some inefficiencies that remain
        //from the original C code

        //The subroutine LFIT solves for the parameters of a chisq minimized
        //least squares fit to a set of N data points xx[1..N], yy[1..N] with
        //parameters a[..]. Individual errors, sig[1..N] are used in calc chisq.
        //Parameters A[1..MA] are returned.

        //the result must be function of only linear combinations of their parameters

        //ndata: number of data points, sort of
        //a: paramater array
        //ma: order of polynomial + 1 (this will be size of a)
        //lista: index array, order will not change (example: 0, 1, 2, ... ma)
        //mfit: = ma
        //x: double array of independent variable to model
        //y: double array of dependent variable
        //sig: double array of stdev, which can be all one (meaning no contribution)
        //chisq: a residual, not really used here
        //*covar: double (matrix) container array of the derivatives for the parameters

        public static double lfit(double[] x, double[] y, double[] sig, int ndata, double[] a, int ma, int[] lista, int mfit, double[,] covar)
        {
            int i, j, k, l, m;
            double wt, ym, sum, sig2i;
            double[,] b = new double[ma, 1];
            double[] afunc = new double[ma];
            double chisq;

            //--placeholder for not all parameters fit
            k = mfit + 1;

            // This loop checks that lista holds every parameter index exactly once. Parameters
            // that are not fitted are appended after the first mfit entries.
            for (j = 0; j < ma; j++)
            {
                ym = 0;
                wt = 0;
                for (i = 0; i < mfit; i++)
                {
                    if (lista[i] == j)
                        ym++;
                }
                if (ym == 0)
                {
                    lista[k++] = j;
                }
                else if (ym > 1)
                {
                    util.show_and_log("Bad LISTA permutation in LFIT: 1");
                }
            }
            if (k != (ma + 1))
            {
                util.show_and_log("Bad LISTA permutation in LFIT: 2");
            }
            //--initialize everything to zero
            for (j = 0; j < mfit; j++)
            {
                for (k = 0; k < mfit; k++)
                    covar[j, k] = 0;
                b[j, 0] = 0.0;
            }
            //--this next loop accumulates the sums. 1st, it finds  afunc()
            //--for each independent x[i] value, then computes y-ym and
            //--sig2i for each datum
            for (i = 0; i < ndata; i++)
            {
                fpoly(x[i], afunc, ma);       //-- this sets the afunc values for polynomial


                ym = y[i];
                if (mfit < ma)
                {
                    for (j = mfit; j < ma; j++)
                    {       //-- accumulate spline up to ma
                        ym -= a[lista[j]] * afunc[lista[j]];
                    }
                }
                //--update y data values with left over spline height
                sig2i = 1.0 / (sig[i] * sig[i]);

                for (j = 0; j < mfit; j++)
                {
                    wt = afunc[lista[j]] * sig2i;
                    for (k = 0; k <= j; k++)
                    {
                        covar[j, k] += wt * afunc[lista[k]];
                    }
                    b[j, 0] += ym * wt;
                }
            }            //--this next section fills-in below the diagonal, since the matrix covar
            //--is symmetric (but both kind of calculations are made above for householding)
            if (mfit > 1)
            {
                for (j = 1; j < mfit; j++)
                    for (k = 0; k <= (j - 1); k++)
                        covar[k, j] = covar[j, k];
            }

            // gaussj overwrites covar with its inverse and b with the solved parameters. A
            // singular matrix is only reported, and the division still goes ahead.
            gaussj(covar, mfit, b, 1);


            //--sets the spline parameters in lista order, used in gaussj    
            for (j = 0; j < mfit; j++)
                a[lista[j]] = b[j, 0];
            chisq = 0.0;

            //--find the residual
            for (i = 0; i < ndata; i++)
            {
                fpoly(x[i], afunc, ma);
                sum = 0.0;
                for (j = 0; j < ma; j++)
                    sum += a[j] * afunc[j];
                chisq += ((y[i] - sum) / sig[i]) * ((y[i] - sum) / sig[i]);
            }
            return chisq;
        }     //--end of lfit



        // This function assigns specific values to each member of the dependent variable in the LFIT
        // array p[], based on np and x, which are also passed to LFIT. In theory, this function can
        // be used to create any polynomial function desired IF the resulting function is linear
        // in each of its parameters
        // np refers to the order of the polynomial
        // double x is the independent variable

        private static void fpoly(double x, double[] p, int np)
        {
            // This fills p with x^0 to x^(np-1), so a[j] is the coefficient of x^j.
            p[0] = 1.0;
            for (int j = 1; j < np; j++)
                p[j] = p[j - 1] * x;
        }    //--end of fpoly


        // GAUSSJ is an odd matrix routine. It takes a single matrix as an input. Since the modeling functions
        // that LFIT works with are linear in their parameters, it is possible to determine the parameters
        // from simple matrix routines. The matrix this call uses is symmetric. In fitting, this object is Beta.
        // If the function were greater than linear, this object would be the hessian of the components.

        // This subroutine is lifted directly from Press et al. (1988), with very little alteration to refine the
        // notation. On return, a holds the inverse matrix and b holds the solution vectors X = A^{-1}B.

        // I attempted be mindful of single pointer to multidimensional array memory traversing, and did not
        // want for greater speed. See notes in Press, et al. (1st edition) regarding the allocation of arrays.

        // a is the matrix described above see *covar (array of double)
        // n is the dimension of the matrix a (which is square) (really mfit)
        // b is an n x m matrix containing m right-hand side vectors, see *b ()
        // m is the count of right-hand side vectors, see also *...

        private static void gaussj(double[,] a, int n, double[,] b, int m)
        {
            int i, j, k, l, ll, i_index = 0, j_index = 0;
            int[] indxc = new int[n];    //these are source locators 
            int[] indxr = new int[n];    //(columns subjected to pivots)
            int[] ipiv = new int[n];     //
            double big, dum, pivinv, temp;

            for (i = 0; i < n; i++) ipiv[i] = 0;
            for (i = 0; i < n; i++)
            {            //-- the main loop over the columns to be reduced
                big = 0.0;
                for (j = 0; j < n; j++)
                {            //-- this is the outer loop of the search for a pivot element
                    if (ipiv[j] != 1)
                    {
                        for (k = 0; k < n; k++)
                        {
                            if (ipiv[k] == 0)
                            {
                                if (Math.Abs(a[j, k]) >= big)
                                {
                                    big = Math.Abs(a[j, k]);
                                    i_index = j;
                                    j_index = k;
                                }
                            }
                            else if (ipiv[k] > 1)
                                util.show_and_log("GAUSSJ: Singular Matrix: 1");
                        }
                    }
                }   //-- END OF BIG LOOP OVER COLUMNS

                // A column may be pivoted only once; the ipiv counts flag a singular matrix when a
                // column gets reused.
                ++ipiv[j_index];
                if (i_index != j_index)
                {         //-- still looking for pivot, and i != j   
                    for (l = 0; l < n; l++)
                    {
                        temp = a[i_index, l];
                        a[i_index, l] = a[j_index, l];
                        a[j_index, l] = temp;
                    }
                    for (l = 0; l < m; l++)
                    {
                        temp = b[i_index, l];
                        b[i_index, l] = b[j_index, l];
                        b[j_index, l] = temp;
                    }
                }    //--------------------- BIG END ----------------------
                indxr[i] = i_index;       //--record location of pivot element, row and column
                indxc[i] = j_index;
                if (a[j_index, j_index] == 0.0)       //-- singular matrix
                    util.show_and_log("GAUSSJ: Singular Matrix: 2");

                pivinv = 1.0 / a[j_index, j_index];        //--normalization of pivot element
                a[j_index, j_index] = 1.0;
                for (l = 0; l < n; l++) a[j_index, l] *= pivinv;
                for (l = 0; l < m; l++) b[j_index, l] *= pivinv;

                for (ll = 0; ll < n; ll++)
                {
                    if (ll != j_index)
                    {       //--reduce the elements of the columns
                        dum = a[ll, j_index];
                        a[ll, j_index] = 0.0;
                        for (l = 0; l < n; l++) a[ll, l] -= a[j_index, l] * dum;
                        for (l = 0; l < m; l++) b[ll, l] -= b[j_index, l] * dum;
                    }
                }
            }        //-- ************ BIG END, END OF MAIN LOOP ******************

            // The column swaps are undone in reverse order, so covar comes back as the inverse in
            // the original parameter order.
            for (l = n - 1; l >= 0; l--)
            {
                if (indxr[l] != indxc[l])
                {
                    for (k = 0; k < n; k++)
                    {
                        temp = a[k, indxr[l]];
                        a[k, indxr[l]] = a[k, indxc[l]];
                        a[k, indxc[l]] = temp;
                    }
                }
            }
        }         //--end of gaussj


    };    //--end of baseline static class

    public class bl_point
    {
        public double x, y, sig;
        public bl_point(double _x, double _y, double _sig) { x = _x; y = _y; sig = _sig; }
    }
}
