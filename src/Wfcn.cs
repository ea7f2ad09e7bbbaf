/*
 * Each method scales the first td values of a double buffer in place by a weight that depends on
 * the point's time. Where a real flag is taken, real data get one factor per value. Complex data,
 * stored as interleaved real and imaginary values, get one factor per pair, computed from the
 * pair's even index. sw enters only through the spacing 1/(2*sw) between consecutive indices. The
 * methods with a real flag also stop at the buffer's end when td exceeds it.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// window functions applied to free induction decays
    /// </summary>
    /// 
    static class wfcn
    {
        public static void do_em(double[] buffer, int td, double lb, double sw, bool real)
        {
            double az;
            // The factor is exp(-index*az), which equals exp(-PI*lb*t) at t = index/(2*sw).
            // Example lb 1, sw 1000: az is about 0.00157, so index 100 is scaled by about 0.855. A
            // negative lb makes the factor grow with index.
            az = lb * System.Math.PI / (2.0 * sw);
            if (real)
            {
                for (int index = 0; index < td && index < buffer.Length; index++)
                {
                    buffer[index] = buffer[index] * System.Math.Exp(((double)(-1)) * index * az);
                }
            }
            else
            {// complex
                // The exponent uses the even array index, not the pair number, so both values of a
                // pair share one factor.
                for (int icnt = 0; icnt < td-1 && icnt < buffer.Length-1; icnt += 2)
                {
                    buffer[icnt] = buffer[icnt] * System.Math.Exp(((double)(-1)) * icnt * az);
                    buffer[icnt + 1] = buffer[icnt + 1] * System.Math.Exp(((double)(-1)) * icnt * az);
                }
            }           
        } // do_em

        //////////////////////////////////////////////////////////////////////////
        public static void do_gm(double[] buffer, int td, double lb, double gf, double sw, bool real)
        {
            int index;
            double df;			/* time between data points in seconds */
            double az;
            double az1;
            double et;

            // The factor is exp(-PI*lb*t + PI*lb*t*t/(2*gf*et)), with t = index*df and et = td*df
            // the total time. A gf or td of 0 makes az1 infinite.
            df = 1.0 / (2.0 * sw);
            et = df * td;
            az = System.Math.PI * lb;
            az1 = ((double)(-1)) * (az / (2.0 * gf * et));

            if (real)
            {
                for (index = 0; index < td && index < buffer.Length; index++)
                {
                    double sine = index * df;
                    buffer[index] = buffer[index] * System.Math.Exp(((double)(-1)) * az * sine - az1 * sine * sine);
                }
            }
            else
            {// complex
                for (index = 0; index < td - 1 && index < buffer.Length - 1; index += 2)
                {
                    double sine = index * df;
                    buffer[index] = buffer[index] * System.Math.Exp(((double)(-1)) * az * sine - az1 * sine * sine);
                    buffer[index + 1] = buffer[index + 1] * System.Math.Exp(((double)(-1)) * az * sine - az1 * sine * sine);
                }
            }            
        } // do_gm

        //////////////////////////////////////////////////////////////////////////
        public static void do_traf(double[] buffer, int td, double lb, double sw, bool real)
        {
            int index;
            double df;
            double et;
            double exara, exala;

            // sw is double, so 1/(2*sw) is floating-point division. The factor is exara/(exara^2 +
            // exala^2), with exara = exp(-PI*lb*t) and exala = exp(PI*lb*(t-et)). With lb 0 both
            // terms are 1 and every value is halved.
            df = 1 / (2 * sw);
            et = df * td;

            if (real)
            {
                for (index = 0; index < td && index < buffer.Length; index++)
                {
                    double az;
                    az = index * df;
                    exara = System.Math.Exp((((double)(-1)) * az) * lb * System.Math.PI);
                    exala = System.Math.Exp(((az - et) * lb) * System.Math.PI);
                    buffer[index] = buffer[index] * exara / (exara * exara + exala * exala); ; ;
                }
            }
            else
            {// complex
                for (index = 0; index < td - 1 && index < buffer.Length - 1; index += 2)
                {
                    double az;
                    az = index * df;
                    exara = System.Math.Exp((((double)(-1)) * az) * lb * System.Math.PI);
                    exala = System.Math.Exp(((az - et) * lb) * System.Math.PI);
                    buffer[index] = buffer[index] * exara / (exara * exara + exala * exala);
                    buffer[index + 1] = buffer[index + 1] * exara / (exara * exara + exala * exala); ;
                }
            }

        } // do_traf

        //////////////////////////////////////////////////////////////////////////
        public static void do_trafs(double[] buffer, int td, double lb, double sw, bool real)
        {
            int index;
            double df;
            double et;
            double exara, exala;

            // The factor is exara^2*(exara + exala)/(exara^3 + exala^3), built from the same two
            // exponentials as do_traf. With lb 0 it is 2/2 = 1, leaving the data unchanged.
            df = 1.0 / (2.0 * sw);
            et = df * td;

            if (real)
            {
                for (index = 0; index < td && index < buffer.Length; index++)
                {
                    double az = index * df;
                    exara = System.Math.Exp((((double)(-1)) * az) * lb * System.Math.PI);
                    exala = System.Math.Exp(((az - et) * lb) * System.Math.PI);
                    buffer[index] = buffer[index] * (exara * exara * (exara + exala) / (exara * exara * exara + exala * exala * exala));
                }
            }
            else
            {// complex
                for (index = 0; index < td - 1 && index < buffer.Length - 1; index += 2)
                {
                    double az = index * df;
                    exara = System.Math.Exp((((double)(-1)) * az) * lb * System.Math.PI);
                    exala = System.Math.Exp(((az - et) * lb) * System.Math.PI);
                    buffer[index] = buffer[index] * (exara * exara * (exara + exala) / (exara * exara * exara + exala * exala * exala));
                    buffer[index + 1] = buffer[index + 1] * (exara * exara * (exara + exala) / (exara * exara * exara + exala * exala * exala));
                }
            }
        } // do_trafs
        
        //////////////////////////////////////////////////////////////////////////
        public static void do_sine(double[] buffer, int td, double ssb)
        {
            double var;
            // siwidth sets how much of a half sine is spanned: ssb 0 gives 1, ssb 90 gives 0.5.
            double siwidth = (180.0 - ssb) / 180.0;
            // Pairs are walked from the end: the pair ending at td-1 gets sin(0) = 0, and earlier
            // pairs get larger arguments. Example td 8, ssb 90: indices 7,6 times 0; 5,4 times
            // about 0.383; 3,2 times 0.707; 1,0 times 0.924. If td-1 is not below buffer.Length
            // the loop never runs and the buffer is unchanged.
            for (int icnt = 0; icnt < td - 1 && (td - 1 - icnt) < buffer.Length; icnt += 2)
            {
                var = System.Math.Sin(((double)(icnt) / td) * System.Math.PI * siwidth);
                buffer[td - 1 - icnt] = buffer[td - 1 - icnt] * var;
                buffer[td - 2 - icnt] = buffer[td - 2 - icnt] * var;
            }
        } // do_sine

        //////////////////////////////////////////////////////////////////////////
        public static void do_qsine(double[] buffer, int td, double ssb)
        {
            double var;
            double siwidth = (180.0 - ssb) / 180.0;
            // Walks the buffer exactly as do_sine does, but squares the sine; for td 8 and ssb 90
            // the factors become 0, 0.146, 0.5 and 0.854.
            for (int icnt = 0; icnt < td - 1 && (td - 1 - icnt) < buffer.Length; icnt += 2)
            {
                var = System.Math.Sin(((double)(icnt) / td) * System.Math.PI * siwidth) *
                    System.Math.Sin(((double)(icnt) / td) * System.Math.PI * siwidth);
                buffer[td - 1 - icnt] = buffer[td - 1 - icnt] * var;
                buffer[td - 2 - icnt] = buffer[td - 2 - icnt] * var;
            }
        } // do_qsine

        //////////////////////////////////////////////////////////////////////////
        public static void do_gaussian(double[] buffer, int td, double lb, double sw, bool real)
        {
            int icnt;
            double dw = 1 / (2 * sw);
            // The factor is exp(-t*t/gf). Example lb 1: gf is about 0.5, so t 0.001 s is scaled by
            // about 0.999998. With lb 0, gf is infinite and every factor is 1.
            double gf = (0.707107 / lb) * (0.707107 / lb);
            if (real)
            {
                for (icnt = 0; icnt < td && icnt < buffer.Length; icnt++)
                {
                    double var = icnt * dw;
                    buffer[icnt] = buffer[icnt] * System.Math.Exp((var * var) / (((double)(-1)) * gf));
                }
            }
            else
            {// complex
                for (icnt = 0; icnt < td-1 && icnt < buffer.Length-1; icnt += 2)
                {
                    double var = icnt * dw;
                    buffer[icnt] = buffer[icnt] * System.Math.Exp((var * var) / (((double)(-1)) * gf));
                    buffer[icnt + 1] = buffer[icnt + 1] * System.Math.Exp((var * var) / (((double)(-1)) * gf));
                }
            }

        } // do_gaussian

    }

}
