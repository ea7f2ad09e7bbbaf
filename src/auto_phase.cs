/*
 * Computes zero- and first-order phase corrections for a spectrum held in gp.data_array (real) and
 * gp.i_data_array (imaginary). Each trial step is applied to the data in place through
 * Fft.do_phase, and the running totals build up in q.PHC0 and q.PHC1 before being copied to p.
 * do_auto_phase finds isolated peaks, makes the strongest the pivot (gp.pivot) and hill-climbs on
 * real-part peak areas from phase_integ. do_auto_phase_2 instead climbs toward more baseline
 * points lying near the baseline level, using baseline_offset, baseline_quality and the pivot.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    class auto_phase
    {
        const int MAX_REF_POINTS = 256; /* maximum number of peaks to */
        /*  use for auto-phasing      */
        const bool debug = false;
        
        /// <summary>
        /// p is zeroed first and receives the result. q holds the working totals, which start from
        /// whatever q.PHC0 and q.PHC1 already contain, and q.SI gives the number of points.
        /// </summary>
        public static void do_auto_phase(global_par gp,
            data_par p, data_par q)
        {
            int i_index = 0, j_index = 0, num_peaks;
            double mag, min_mag, max, magnitude;
            double[] mag_array;
            ref_point[] peak = new ref_point[MAX_REF_POINTS];
            ref_point[] ref_peak = new ref_point[MAX_REF_POINTS];
            int count;
            int i, j, k;


            p.PHC0 = 0.0f;
            p.PHC1 = 0.0f;


            mag_array = new double[q.SI];

            for (i = 0; i < MAX_REF_POINTS; i++)
            {
                ref_peak[i] = new ref_point();
            }

            max = 0;
            // Squared magnitude re²+im² does not change when the data are rotated in phase, so
            // peak picking does not depend on the starting phase.
            for (i = 0; i < q.SI; i++)
            {
                mag_array[i] = gp.data_array[i] * gp.data_array[i] +
                    gp.i_data_array[i] * gp.i_data_array[i];

                if (mag_array[i] > max)
                {
                    max = mag_array[i];
                }
            }

            // The strict first criteria: a peak must rise 50×noise above both neighbours and
            // exceed 10% of the largest point.
            magnitude = 50.0 * gp.data_noise;
            min_mag = 0.1 * max;

            num_peaks = 0;
            // Up to 20 passes, each rebuilding the peak list from zero and then relaxing the
            // criteria by ×0.8 and ×0.6, until a pass finds at least 40 peaks. After two
            // relaxations, for example, the rise needed is 32×noise and the floor is 3.6% of max.
            for (count = 0; count < 20 && num_peaks < 40; count++)
            {
                num_peaks = 0;
                for (i = 1; i < (q.SI - 1) && num_peaks < MAX_REF_POINTS; i++)
                {
                    if ((mag_array[i] - mag_array[i - 1] > magnitude) &&
                        (mag_array[i] - mag_array[i + 1] > magnitude) &&
                        (mag_array[i] > min_mag))
                    {

                        peak[num_peaks] = new ref_point();
                        peak[num_peaks].index = i;

                        // Width is the distance to the first point on the right that falls below
                        // 20% of the peak. If none does, width keeps its default of 0.
                        for (j = i; j < q.SI; j++)
                        {
                            if (mag_array[j] < 0.2 * mag_array[i])
                            {
                                peak[num_peaks].width = j - i;
                                break;
                            }
                        }

                        num_peaks++;
                    }
                }
                magnitude *= 0.8;
                min_mag *= 0.6;
            }

            // With no peaks found, p keeps the zeroed phases and the data are not touched.
            if (num_peaks == 0)
            {
                MessageBox.Show("Cannot locate any peaks for phasing,\nmanual phasing required",
                    "SpinWorks3",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
				mag_array = null;
                return;
            }

            // k counts the reference peaks, which are chosen for isolation. The first peak needs
            // the next one beyond one width. Interior peaks need both neighbours more than three
            // widths away. The last needs the previous peak more than three widths away.
            k = 0;
            if (num_peaks == 1)
            {
                ref_peak[0].index = peak[0].index;
                ref_peak[0].width = peak[0].width;
                k = 1;
            }
            else
            {
                if (peak[1].index > peak[0].index + peak[0].width)
                {
                    ref_peak[0].index = peak[0].index;
                    ref_peak[0].width = peak[0].width;
                    k++;
                }

                for (i = 1; i < (num_peaks - 1); i++)
                {
                    if (peak[i + 1].index > peak[i].index + 3 * peak[i].width &&
                        peak[i - 1].index < peak[i].index - 3 * peak[i].width)
                    {

                        ref_peak[k].index = peak[i].index;
                        ref_peak[k].width = peak[i].width;
                        k++;
                    }
                }

                if (peak[num_peaks - 2].index < peak[num_peaks - 1].index - 3 * peak[num_peaks - 1].width)
                {
                    ref_peak[k].index = peak[num_peaks - 1].index;
                    ref_peak[k].width = peak[num_peaks - 1].width;
                    k++;
                }
            }

            // If no peak is isolated enough, the first detected peak is used alone.
            if (k == 0)
            {
                ref_peak[0].index = peak[0].index;
                ref_peak[0].width = peak[0].width;
                k = 1;
            }

            max = 0.0f;
            for (i = 0; i < k; i++)
            {
                if (mag_array[ref_peak[i].index] > max)
                {
                    max = mag_array[ref_peak[i].index];
                    i_index = i;
                }
            }
            gp.pivot = ref_peak[i_index].index;

            // j_index picks the end reference peak farther from the pivot, with ties going to the
            // last. For references at 100, 700 and 900 with the pivot at 700, 600 > 200, so
            // j_index is 0.
            if ((ref_peak[i_index].index - ref_peak[0].index) >
                    (ref_peak[k - 1].index - ref_peak[i_index].index))
            {
                j_index = 0;
            }
            else
            {
                j_index = k - 1;
            }
            /*
            *******************************************
            *       Zero Order Phase Correction       *
            *******************************************
			*/
            int int_count;
            double mag_diff = 0.0f;
            double increment = 1.0f;

            // The zero-order search climbs on the pivot peak's real-part area. Each step is
            // applied and added to q.PHC0 even when it makes the area worse, and each result is
            // compared with the previous step, not with the best so far.
            mag = phase_integ(ref_peak, i_index, gp, q);

            for (int_count = 1; int_count <= 24; int_count++)
            {
                // The step is 40×increment, with a size of at least 1. A drop on the first step
                // only reverses direction. Later drops reverse and shrink by 0.6, so repeated
                // drops give 40, -40, 24, -14.4 and so on, until the step is clamped at ±1 after
                // about eight shrinks.
                magnitude = 40 * increment;

                if (Math.Abs(magnitude) < 1)
                {
                    if (magnitude < 0)
                    {
                        magnitude = -1;
                    }
                    else
                    {
                        magnitude = 1;
                    }
                }

                Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, magnitude, 0.0f);
                q.PHC0 += magnitude;

                mag_diff = phase_integ(ref_peak, i_index, gp, q);

                if (mag_diff < mag)
                {
                    if (int_count == 1)
                    {
                        increment = -increment;
                    }
                    else
                    {
                        increment *= -0.6;
                    }
                }
                mag = mag_diff;
            }

            /*
            *******************************************
            *       First Order Phase Correction      *
            *******************************************
			*/
            if (k <= 1)
            {
				// A single reference peak gives no second point to set a slope, so the first-order
				// search is skipped.
				mag_array = null;
                return;
            }

            increment = 1.0f;

            // The first-order objective sums the area of the end peak j_index and its one inner
            // neighbour: peak 1 when j_index is 0, and peak k-2 otherwise. That neighbour can be
            // the pivot.
            mag = phase_integ(ref_peak, j_index, gp, q);
            if (j_index != 0)
            {
                mag += phase_integ(ref_peak, j_index - 1, gp, q);
            }
            if (j_index != k - 1 && j_index != i_index)
            {
                mag += phase_integ(ref_peak, j_index + 1, gp, q);
            }
            double center;

            for (int_count = 1; int_count <= 20; int_count++)
            {
                // Steps start at 20 and follow the same reverse-and-shrink rule as the zero-order
                // search.
                magnitude = 20 * increment;

                if (Math.Abs(magnitude) < 1)
                {
                    if (magnitude < 0)
                    {
                        magnitude = -1;
                    }
                    else
                    {
                        magnitude = 1;
                    }
                }

                // center offsets the first-order step by its value at the pivot's fractional
                // position, which keeps a linear phase ramp fixed at the pivot. For example, a
                // pivot at 2048 of SI 8192 with a step of 20 gives center -5.
                center = (-magnitude) * (Convert.ToDouble(ref_peak[i_index].index) /
                            Convert.ToDouble(q.SI));

                Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, center, magnitude);

                q.PHC1 += magnitude;
                q.PHC0 += center;

                mag_diff = phase_integ(ref_peak, j_index, gp, q);

                if (j_index != 0)
                {
                    mag_diff += phase_integ(ref_peak, j_index - 1, gp, q);
                }
                if (j_index != k - 1 && j_index != i_index)
                {
                    mag_diff += phase_integ(ref_peak, j_index + 1, gp, q);
                }


                if (mag_diff < mag)
                {
                    if (int_count == 1)
                    {
                        increment = -increment;
                    }
                    else
                    {
                        increment *= -0.6;
                    }
                }
                mag = mag_diff;
            }

			mag_array = null;

            p.PHC0 = q.PHC0;
            p.PHC1 = q.PHC1;
        }

        /// <summary>
        /// Refines both phases by baseline flatness in three rounds. Zero-order steps shrink as 1/j
        /// (1, 0.5, 0.33) and first-order steps as 3/j (3, 1.5, 1). First-order steps pivot on
        /// gp.pivot, which do_auto_phase sets.
        /// </summary>
        public static void do_auto_phase_2(global_par gp,
            data_par p, data_par q)
        {
            double baseline_offset_value = 0.0f;
            double thresh;
            double val, new_val, increment = 1.0f, center = 0.0f;
            int i;
            bool flag = false;

            for (int j = 1; j <= 3; j++)
            {
                increment = 1.0 / j;
                thresh = util.noise(gp.data_array, q.SI, q.aq_mode);
                baseline_offset_value = baseline_offset(gp, q);
                // Quality is the count of interior points within 20×noise of the baseline offset,
                // so higher is better. Noise and offset are recomputed after every step, because
                // both are read from the data being rephased.
                val = baseline_quality(thresh * 20.0f, baseline_offset_value, gp, q);

                for (i = 1; i <= 24; i++)
                {
                    Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, increment, 0.0f);
                    q.PHC0 += increment;
                    thresh = util.noise(gp.data_array, q.SI, q.aq_mode);
                    baseline_offset_value = baseline_offset(gp, q);
                    new_val = baseline_quality(thresh * 20.0f, baseline_offset_value, gp, q);

                    // flag is declared once before the rounds and is never cleared, so only the
                    // first drop in the whole run reverses direction. Every later drop ends the
                    // current 24-step loop at once, with that step still applied.
                    if (new_val < val)
                    {
                        if (flag == true) break;
                        flag = true;
                        increment = -increment;
                    }
                    val = new_val;
                }

                thresh = util.noise(gp.data_array, q.SI, q.aq_mode);
                baseline_offset_value = baseline_offset(gp, q);
                val = baseline_quality(thresh * 20.0f, baseline_offset_value, gp, q);

                increment = 3.0 / j;

                for (i = 1; i <= 24; i++)
                {
                    center = -increment * (Convert.ToDouble(gp.pivot) / Convert.ToDouble(q.SI));
                    Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, center, increment);
                    q.PHC0 += center;
                    q.PHC1 += increment;
                    thresh = util.noise(gp.data_array, q.SI, q.aq_mode);
                    baseline_offset_value = baseline_offset(gp, q);
                    new_val = baseline_quality(thresh * 20.0f, baseline_offset_value, gp, q);

                    if (new_val < val)
                    {
                        if (flag == true) break;
                        flag = true;
                        increment = -increment;
                    }
                    val = new_val;
                }
            }

            p.PHC0 = q.PHC0;
            p.PHC1 = q.PHC1;
        }

        /// <summary>
        /// Sums the real data from index-width to index+width, with the left end clamped at 0 and
        /// the right end at SI. Both searches treat a larger sum as better phasing.
        /// </summary>
        static double phase_integ(ref_point[] ref_peak, int n, global_par gp, data_par q)
        {
            double integ = 0.0f;
            int i;
            int left_wing;
            int right_wing;

            left_wing = ref_peak[n].index - ref_peak[n].width;
            if (left_wing < 0)
            {
                left_wing = 0;
            }

            right_wing = ref_peak[n].index + ref_peak[n].width;
            if (right_wing > q.SI)
            {
                right_wing = q.SI;
            }

            for (i = left_wing; i <= right_wing; i++)
            {
                integ += gp.data_array[i];
            }

            return integ;
        }

        /// <summary>
        /// Looks at the data one width on either side of the peak and returns the smaller
        /// half-magnitude over the larger signed half-value, as an absolute ratio. Returns 1 when
        /// either wing reaches an end of the data.
        /// </summary>
        static double phase_asym(ref_point[] ref_peak, int n, global_par gp, data_par q)
        {
            if (ref_peak[n].index - ref_peak[n].width <= 0)
            {
                return 1;
            }

            if (ref_peak[n].index + ref_peak[n].width >= q.SI)
            {
                return 1;
            }

            double left = Math.Min(
                Math.Abs(
                Convert.ToDouble(gp.data_array[ref_peak[n].index - ref_peak[n].width] / 2)),
                Convert.ToDouble(Math.Abs(gp.data_array[ref_peak[n].index + ref_peak[n].width] / 2)));

            double right = Math.Max(
                Convert.ToDouble(gp.data_array[ref_peak[n].index - ref_peak[n].width] / 2),
                Convert.ToDouble(gp.data_array[ref_peak[n].index + ref_peak[n].width] / 2));

            return Math.Abs(left / right);
        }

        /// <summary>
        /// Averages the largest absolute values in the first SI/32 points from l and in the last
        /// SI/32 points counting down from r.
        /// </summary>
        public static double baseline_thresh(global_par gp, data_par q)
        {
            int l, r;
            l = 0;
            r = q.SI - 1;
            double tl = 0.0f, tr = 0.0f;
            // In SIM mode the outer SI/32 points at each end are skipped, and r becomes SI-SI/32
            // rather than SI-1. For SI 1024 the windows are then 32..63 and 992 down to 961.
            if (q.aq_mode == (int)SW_main.det_modes.SIM)
            {
                l = q.SI / 32;
                r = q.SI - q.SI / 32;
            }

            for (int k = l; k < (l + q.SI / 32);k++)
            {
                if (Math.Abs(gp.data_array[k]) > tl)
                {
                    tl = Math.Abs(gp.data_array[k]);
                }
            }
            
            for (int k = r; k > (r - q.SI / 32);k--)
            {
                if (Math.Abs(gp.data_array[k]) > tr)
                {
                    tr = Math.Abs(gp.data_array[k]);
                }
            }

            return (tl + tr) / 2.0f;
        }

        /// <summary>
        /// Counts points strictly inside (offset-thresh, offset+thresh), skipping a further SI/32
        /// at each end inside l and r. For SI 1024 this scans 32..990 normally and 64..959 in SIM
        /// mode.
        /// </summary>
        public static int baseline_quality(double thresh, double offset,
            global_par gp, data_par q)
        {
            int l, r;
            int i, count;
            l = 0;
            r = q.SI - 1;

            if (q.aq_mode == (int)SW_main.det_modes.SIM)
            {
                l = q.SI / 32;
                r = q.SI - q.SI / 32;
            }

            count = 0;
            for (i = l + q.SI / 32; i < r - q.SI / 32; i++)
            {
                if (gp.data_array[i] < (offset + thresh) &&
                    gp.data_array[i] > (offset - thresh))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// The baseline level is the average of the means of the same two edge windows that
        /// baseline_thresh uses.
        /// </summary>
        public static double baseline_offset(global_par gp, data_par q)
        {
            double tl = 0.0f, tr = 0.0f;
            int l, r;

            l = 0;
            r = q.SI - 1;

            if (q.aq_mode == (int)SW_main.det_modes.SIM)
            {
                l = q.SI / 32;
                r = q.SI - q.SI / 32;
            }

            for (int k = l; k < (l + q.SI / 32);k++)
            {
                tl += gp.data_array[k];
            }

            // With SI below 32 the window holds no points, and 0/0 makes the result NaN.
            tl /= (double)(q.SI / 32);
             
            for (int k = r; k > (r - q.SI / 32);k--)
            {
                tr += gp.data_array[k];
            }

            tr /= (double)(q.SI / 32);

            return (tl + tr) / 2.0f;
        }
    }

    /// <summary>
    /// index is a point position in the data arrays, and width is a distance in points that
    /// phase_integ and phase_asym apply on both sides of it.
    /// </summary>
    public class ref_point
    {
        public int index;
        public int width;
        public double phase;
    }
}
