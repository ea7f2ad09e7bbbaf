/*
 * Handles the events of a deconvolution dialog that fits the peaks in gp.decon_peaks to a
 * spectrum. The same part also holds the main form's constructor, panel paint handler and resize
 * hook. Most dialog handlers take the DeconDialog from sender and change peak parameters by a
 * fixed step, an optimizer call or typed text. They then run the same sequence: DeconUtil.genspec,
 * a new gp.calc_max, the rms deviation over gp.freq1..gp.freq2, and DrawingPanel.Invalidate so
 * DrawingPanel_Paint redraws. Dialog peak indexes are 1-based, while gp.decon_peaks is indexed
 * from 0.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;

namespace SpinWorks
{
/// <summary>
/// Main interface object
/// </summary>
public partial class SW_main : System.Windows.Forms.Form 
{
    /// <summary>
    /// Moves the selected peak up in frequency by 1/400 of the window gp.freq1 - gp.freq2. With
    /// freq1 = 2000 Hz and freq2 = 0 the step is 5 Hz. Dialog index 1 maps to gp.decon_peaks[0].
    /// </summary>
    void frequency_plus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        // Rejects indexes outside 1..gp.n_decon_peaks before the array is touched. With 4 peaks,
        // index 0 or 5 shows the error and leaves every peak unchanged.
        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format(num_format, "peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].freq += ((gp.freq1 - gp.freq2)/400.0);
        // The dialog shows frequency divided by q.SF to three decimals, so a peak at 1500 Hz with
        // q.SF = 500 appears as 3.000. The apply handler multiplies by q.SF to go back.
        ddlg.frequency = string.Format(num_format, "{0:F3}", gp.decon_peaks[ddlg.index-1].freq/q.SF);
        // The spectrum is regenerated before calc_max is rescanned and the rms is computed, so
        // both reflect the changed peak.
        DeconUtil.genspec(gp, q);
        // gp.calc_max is the absolute value that util.dscan returns over all q.SI points of
        // gp.calc_array.
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        // The rms deviation is taken over gp.freq1..gp.freq2, the same window the frequency steps
        // are scaled to.
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        // Invalidate only queues a repaint; the new trace is drawn later by DrawingPanel_Paint.
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Mirror of frequency_plus: it moves the peak down by the same 1/400-of-window step, so one
    /// plus and one minus press return the peak to where it was.
    /// </summary>
    void frequency_minus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].freq -= ((gp.freq1 - gp.freq2)/400.0);
        ddlg.frequency = string.Format(num_format, "{0:F3}", gp.decon_peaks[ddlg.index-1].freq/q.SF);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Passes the selected peak to DeconUtil.optimize_freq with 20 as its count argument, the
    /// window gp.freq1..gp.freq2 and a step argument of 1/200 of the window (10 Hz for a 2000 Hz
    /// window). It then refreshes the dialog and the display.
    /// </summary>
    void frequency_opt(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        DeconUtil.optimize_freq(ddlg.index-1, 20, gp.freq1, gp.freq2, (gp.freq1-gp.freq2)/200.0, gp, q);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.frequency = string.Format(num_format, "{0:F3}", gp.decon_peaks[ddlg.index-1].freq/q.SF);
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Multiplies the intensity by 1.02, so 100 becomes 102. amplitude_minus divides by the same
    /// factor, which returns it exactly to 100.
    /// </summary>
    void amplitude_plus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].intensity *= 1.02;
        ddlg.amplitude = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].intensity);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Divides the intensity by 1.02, so 100 becomes about 98.04, shown with two decimals.
    /// </summary>
    void amplitude_minus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].intensity /= 1.02;
        ddlg.amplitude = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].intensity);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Optimizes the selected peak's intensity with one tenth of its current intensity as the step
    /// argument; for an intensity of 50 that is 5.
    /// </summary>
    void amplitude_opt(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        DeconUtil.optimize_amp(ddlg.index-1, 20, gp.freq1, gp.freq2, gp.decon_peaks[ddlg.index-1].intensity/10, gp, q);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        ddlg.amplitude = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].intensity);
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Widens the selected peak by 5 percent per press, so a width of 2.00 becomes 2.10.
    /// width_minus divides by 1.05 to undo it exactly.
    /// </summary>
    void width_plus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].width *= 1.05;
        ddlg.width = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].width);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Narrows by division, so repeated presses shrink the width geometrically, and a positive
    /// width stays above zero.
    /// </summary>
    void width_minus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        gp.decon_peaks[ddlg.index-1].width /= 1.05;
        ddlg.width = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].width);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Follows the pattern of amplitude_opt, with one tenth of the current width as the step
    /// argument: a width of 3.0 gives 0.3.
    /// </summary>
    void width_opt(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        DeconUtil.optimize_width(ddlg.index-1, 20, gp.freq1, gp.freq2, gp.decon_peaks[ddlg.index-1].width/10, gp, q);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        ddlg.width = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].width);
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Raises the Gauss percentage in steps of 5. No step is taken once the value is 100 or more,
    /// so starting from 95 it reaches 100 and then stays there.
    /// </summary>
    void gauss_plus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        if (gp.decon_peaks[ddlg.index-1].gauss >= 100.0) return;
        gp.decon_peaks[ddlg.index-1].gauss += 5.0;
        ddlg.gauss = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].gauss);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Lowers the Gauss percentage by 5 and does nothing once it is 0 or below, so starting from 5
    /// it reaches 0 and stops.
    /// </summary>
    void gauss_minus(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        if (ddlg.index < 1 || ddlg.index > gp.n_decon_peaks) {
            util.show_error(string.Format("peak index out of range (1 - {0:F0})", gp.n_decon_peaks));
            return;
            }
        if (gp.decon_peaks[ddlg.index-1].gauss <= 0.0) return;
        gp.decon_peaks[ddlg.index-1].gauss -= 5.0;
        ddlg.gauss = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].gauss);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Unlike the other optimizers, the step argument here is a fixed 10.0 rather than a fraction
    /// of the current value.
    /// </summary>
    void gauss_opt(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        DeconUtil.optimize_gauss(ddlg.index-1, 20, gp.freq1, gp.freq2, 10.0, gp, q);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        ddlg.gauss = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].gauss);
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Copies the four text fields of the dialog into the selected peak. Each is parsed with
    /// num_format, so a dot is the decimal separator whatever the system culture.
    /// </summary>
    void apply(object sender, EventArgs e)
    {
        if (gp.log_on) util.log_error("Decon. dialog   Apply pressed");

        DeconDialog ddlg = (DeconDialog)sender;
        // Frequency is typed in the units it is shown in and multiplied by q.SF back to Hz; 3.000
        // with q.SF = 500 stores 1500.
        try {
            gp.decon_peaks[ddlg.index-1].freq = Convert.ToDouble(ddlg.frequency, num_format) * q.SF;
            }
        catch (Exception ex) {
            util.show_and_log("Error converting frequency value", ex.Message);
            return;
            }
        // Fields are parsed and stored one at a time, and a failure returns at once. An unparsable
        // width therefore leaves the new frequency and amplitude stored, while width, gauss and
        // the drawn spectrum stay as they were.
        try {
            gp.decon_peaks[ddlg.index-1].intensity = Convert.ToDouble(ddlg.amplitude, num_format);
            }
        catch (Exception ex) {
            util.show_and_log("Error converting amplitude value", ex.Message);
            return;
            }
        try {
            gp.decon_peaks[ddlg.index-1].width = Convert.ToDouble(ddlg.width, num_format);
            }
        catch (Exception ex) {
            util.show_and_log("Error converting width value", ex.Message);
            return;
            }
        try {
            gp.decon_peaks[ddlg.index-1].gauss = Convert.ToDouble(ddlg.gauss, num_format);
            }
        catch (Exception ex) {
            util.show_and_log("Error converting gauss value", ex.Message);
            return;
            }
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Handler for the dialog's close event; it does nothing, leaving the peak values and the drawn
    /// spectrum as they stand.
    /// </summary>
    void close(object sender, EventArgs e)
    {}

    /// <summary>
    /// Fits all peaks together in five passes over every peak. Each pass calls the frequency,
    /// intensity and width optimizers only for peaks whose matching *_iterate flag is set. The
    /// Gauss share is not changed here.
    /// </summary>
    void optimize(object sender, EventArgs e)
    {
        int i, j;
        DeconDialog ddlg = (DeconDialog)sender;

        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        if (gp.log_on) util.log_error("Decon.  optimizing all peaks");
        // Step arguments shrink with the pass number i. For a 2000 Hz window the frequency step is
        // 10, 5, 3.33, 2.5 and 2 Hz over passes 1 to 5. An intensity of 100 gives 10, 5, 3.33, 2.5
        // and 2, computed each time from the intensity as left by earlier passes.
        for (i=1; i<=5; i++) {
            for (j=0; j<gp.n_decon_peaks; j++) {
                if (gp.decon_peaks[j].freq_iterate) {
                    DeconUtil.optimize_freq(j, 20, gp.freq1, gp.freq2, (gp.freq1-gp.freq2)/(i*200), gp, q);
                    }
                if (gp.decon_peaks[j].intensity_iterate) {
                    DeconUtil.optimize_amp(j, 20, gp.freq1, gp.freq2, gp.decon_peaks[j].intensity/(i*10), gp, q);
                    }
                if (gp.decon_peaks[j].width_iterate) {
                    DeconUtil.optimize_width(j, 20, gp.freq1, gp.freq2, gp.decon_peaks[j].width/(i*10), gp, q);
                    }
            // The rms is recomputed and logged after each peak in each pass, so the log holds up
            // to 5 × n_decon_peaks such lines.
            ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
            if (gp.log_on) util.log_error(string.Format("   peak {0}  rms = {1}", j+1, ddlg.rms));
            }
        }
        // genspec runs once after all passes, so the drawn sum and calc_max match the final
        // parameters. The dialog then shows the values of the selected peak.
        DeconUtil.genspec(gp, q);
        this.Cursor = System.Windows.Forms.Cursors.Default;
        ddlg.frequency = string.Format(num_format, "{0:F3}", gp.decon_peaks[ddlg.index-1].freq/q.SF);
        ddlg.amplitude = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].intensity);
        ddlg.width = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].width);
        ddlg.gauss = string.Format(num_format, "{0:F2}", gp.decon_peaks[ddlg.index-1].gauss);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Builds one stacked trace per peak in gp.stack_trace[0..n_decon_peaks-1] using the per-peak
    /// DeconUtil.genspec overload.
    /// </summary>
    void stack(object sender, EventArgs e)
    {
        DeconDialog ddlg = (DeconDialog)sender;

        // n_traces is reset and then counted up with each trace built, so it ends equal to
        // n_decon_peaks.
        gp.n_traces = 0;
        if (gp.log_on) util.log_error("Decon. generating stacked traces");
        for (int i=0; i < gp.n_decon_peaks; i++) {
            gp.stack_trace[i] = new trace(gp, q);
            DeconUtil.genspec(i, gp, q);
            // Each trace's yscale is copied from gp.calc_scale right after that peak's genspec
            // call.
            gp.stack_trace[i].yscale = gp.calc_scale;
            gp.n_traces++;
            }
        // The overall genspec call follows the loop, and calc_max and the rms are computed from
        // its result.
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        ddlg.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        DrawingPanel.Invalidate();
    }

    /// <summary>
    /// Writes peaks.txt in the data folder, a table of the peaks with absolute and relative
    /// intensity and relative area. It then asks the system to open the file with Process.Start.
    /// </summary>
    void list(object sender, EventArgs e)
    {
        int i;
        double sum_int;
        string fname;
        StreamWriter w;
        fname = string.Format("{0}{1}peaks.txt", q.data_folder, sep);
        if (gp.log_on) util.log_error("Decon. listing to: " + fname);
        try {
            w = new StreamWriter(fname);
            }
        catch (Exception ex) {
            MessageBox.Show(string.Format("list_peaks():\n{0}\n{1}", ex.Message, fname), "SpinWorks 4",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            util.log_error("list_peaks: " + ex.Message + fname);
            return;
            }
        // Relative intensity divides by the sum of all intensities, and relative area multiplies
        // that by the width. With intensities 30 and 10 and widths 2 and 4, the relative
        // intensities are 0.750 and 0.250 and the areas 1.500 and 1.000.
        sum_int = 0;
        for (i=0; i<gp.n_decon_peaks; i++) sum_int += gp.decon_peaks[i].intensity;
        w.WriteLine("SpinWorks peak peak deconvolution list for:    {0}", q.data_folder);
        w.WriteLine();
        w.WriteLine(" #   freq.(Hz) freq.(ppm) int.(rel) int.(abs) width(Hz) %Gauss  area(rel)");
        w.WriteLine();
        for (i=0; i<gp.n_decon_peaks; i++) {
            // Peaks with frequency 0, or at -1e9 and below, are left out of the table, but their
            // intensities still count in sum_int.
            if (gp.decon_peaks[i].freq != 0 && gp.decon_peaks[i].freq > -1000000000.0) {
                w.WriteLine(string.Format(num_format, "{0:00}   {1:######.00}   {2:#####.0000}    {3:F3}     {4:E3}   {5:F2}    {6:F0}    {7:F3}",
                      i+1, gp.decon_peaks[i].freq, gp.decon_peaks[i].freq/q.SF,
                      gp.decon_peaks[i].intensity/sum_int,
                      gp.decon_peaks[i].intensity, gp.decon_peaks[i].width, gp.decon_peaks[i].gauss,
                      (gp.decon_peaks[i].intensity/sum_int)*gp.decon_peaks[i].width));
                }
            }
        // The writer is closed before Process.Start so the file is complete when it is opened.
        w.Close();
        try {
            System.Diagnostics.Process.Start(fname);
            }
        catch (Exception ex) {
            util.show_and_log(string.Format("{0} \n {1}", ex.Message, fname));
            return;
            }
    }

    /// <summary>
    /// Exports the calculated spectrum and each stacked trace as two-column X,Y text over the
    /// points between gp.freq1 and gp.freq2. The files are decon_peaks.txt, then decon_peak_1.txt,
    /// decon_peak_2.txt and so on up to gp.n_traces.
    /// </summary>
    void dump(object sender, EventArgs e)
    {
        int i, j, k, n;
        StreamWriter w;

        util.check_order(gp);
        // Frequencies become point indices as (q.offset - freq)/q.hzperpt. With offset 5000 Hz and
        // 0.5 Hz per point, freq1 = 4000 gives j = 2000 and freq2 = 1000 gives k = 8000, and the
        // loops run from j up to k.
        j = (int)((q.offset - gp.freq1)/q.hzperpt);
        k = (int)((q.offset - gp.freq2)/q.hzperpt);
        // Indices are clamped to 0..q.SI-1, so a window reaching past either end writes only the
        // points that exist.
        if (j < 0) j = 0;
        if (k >= q.SI) k = q.SI - 1;
        try {
            w = new StreamWriter(q.data_folder + "decon_peaks.txt");
            }
        catch (Exception ex) {
            util.show_and_log("error opening  decon_peaks.txt ", ex.Message);
            return;
            }
        w.WriteLine("ti: {0}", gp.plot_title);
        w.WriteLine("##frequency {0:F7}", q.SFO1);
        try {
            for (i=j; i<=k; i++) {
                // X is the point's frequency offset - i*hzperpt in Hz, or that value divided by
                // q.SF when gp.axis_unit is 1. Y is the data value divided by 1000 in both cases.
                if (gp.axis_unit == 1)
                    w.WriteLine("{0:F5}  {1:F3}", (q.offset - i*q.hzperpt)/q.SF, gp.calc_array[i]/1000);
                else
                    w.WriteLine("{0:F3}  {1:F3}", q.offset - i*q.hzperpt, gp.calc_array[i]/1000);
                }
            }
        catch (Exception ex) {
            util.show_and_log("error writing decon_peaks.txt ", ex.Message);
            return;
            }
        w.Close();
        // One file is written per stacked trace. A failure to open or write one stops the loop,
        // leaving earlier files written and later ones not created.
        for (n=0; n<gp.n_traces; n++) {
            try {
                w = new StreamWriter(string.Format("{0}decon_peak_{1}.txt", q.data_folder, n+1));
                }
            catch (Exception ex) {
                util.show_and_log("error opening  decon_peak_#.txt ", ex.Message);
                break;
                }
            try {
                for (i=j; i<=k; i++) {
                    if (gp.axis_unit == 1)
                        w.WriteLine("{0:F5}  {1:F3}", (q.offset - i*q.hzperpt)/q.SF, gp.stack_trace[n].data[i]/1000);
                    else
                        w.WriteLine("{0:F3}  {1:F3}", q.offset - i*q.hzperpt, gp.stack_trace[n].data[i]/1000);
                    }
                }
            catch (Exception ex) {
                util.show_and_log("error writing to:  decon_peak_#.txt ", ex.Message);
                break;
                }
            if (gp.log_on) util.log_error("Decon peak X,Y file(s) written");
            w.Close();
            }
    }

    /// <summary>
    /// Copies gp.expt_scale into gp.calc_scale and repaints.
    /// </summary>
    void rescale(object sender, EventArgs e)
    {
        gp.calc_scale = gp.expt_scale;
        DrawingPanel.Invalidate();
        }

    /// <summary>
    /// Builds the main form: parameter sets, off-screen drawing surfaces, 2D pixel buffers and the
    /// print document. It then loads stored settings, sizes the window, prepares the workspaces and
    /// opens any file named on the command line.
    /// </summary>
    public SW_main(string[] args)
    {
        int i;

        gp = new global_par();
        sp = new sim_par();
        p = new data_par();
        q = new data_par();
        p_f2 = new data_par();
        q_f2 = new data_par();
        p_f1 = new data_par();
        q_f1 = new data_par();
        // InitializeComponent runs before the bitmap is made, because the bitmap takes
        // DrawingPanel's size right after it.
        InitializeComponent();
        this.Text = version;
        // Paint draws into this bitmap through grBm and copies it to the panel through gr. The
        // bitmap keeps the panel size it had here.
        bitmap = new Bitmap(DrawingPanel.Width, DrawingPanel.Height);
        grBm = Graphics.FromImage(bitmap);
        gr = DrawingPanel.CreateGraphics();
        // Each of the two 2D pixel buffers holds 300000 pixel_2D objects, all created up front.
        graph_util_2D.pix = new pixel_2D[300000];
        for (i=0; i<300000; i++) graph_util_2D.pix[i] = new pixel_2D();
        graph_util_2D.ovl_pix = new pixel_2D[300000];
        for (i=0; i<300000; i++) graph_util_2D.ovl_pix[i] = new pixel_2D();
        util_2D.calc_default_colors(gp);
        print_util.master_pdoc = new PrintDocument();
        print_util.master_pdoc.DefaultPageSettings.Landscape = true;
        util.log_error(" *** Starting "+version);
        // Stored settings are loaded before mouse_pen is made, since the pen takes
        // gp.cursor_colour.
        registry_util.load_registry_values(gp, q);
        mouse_pen = new Pen(gp.cursor_colour);
        mouse_font = new Font("Verdana", font_height, FontStyle.Regular, GraphicsUnit.Pixel);
        set1D();
        update_toolbar();
        ScrollBar.Value = 500;
        // Type.GetType returns null unless a Mono.Runtime type exists, which is how Mono is told
        // apart; the result is only logged.
        var mono_type = Type.GetType("Mono.Runtime");
        if (mono_type != null) { 
            Console.WriteLine("You are running under the Mono VM");
            util.log_error("You are running under the Mono VM");
            }
        else
            util.log_error("You are (probably) running under Microsoft .NET");
        file_obj = new recent_files(8);
        // The form's initialize, perform_step and reset handlers are attached to the progress-bar
        // events of Proc_2D and Proc_3D. Only Proc_3D also gets the with-text handler.
        Proc_2D.ProgressBarInitialize += new EventHandler(this.initialize);
        Proc_2D.ProgressBarPerformStep += new EventHandler(this.perform_step);
        Proc_2D.ProgressBarReset += new EventHandler(this.reset);
        Proc_3D.ProgressBarInitialize += new EventHandler(this.initialize);
        Proc_3D.ProgressBarPerformStep += new EventHandler(this.perform_step);
        Proc_3D.ProgressBarPerformStepWithText += new EventHandler(this.perform_step_with_text);
        Proc_3D.ProgressBarReset += new EventHandler(this.reset);
        // A failure reading the recent-files list is only logged, and startup continues.
        try {
            registry_util.get_mru_reg(file_obj);
            }
        catch (Exception ex) {
            util.log_error("exception getting most recent files object: " + ex.Message);
            }
        saveToolStripButton.Enabled = false;
        // num_format fixes the decimal separator to a dot. The decon handlers use it to format and
        // parse numbers regardless of the system culture.
        num_format = new NumberFormatInfo();
        num_format.NumberDecimalSeparator = ".";
        base_folder = gp.base_folder;
        DirectoryInfo scratch = new DirectoryInfo(gp.scratch_folder);
        // If the scratch folder is missing, the user is asked whether to create it; a refusal or a
        // failed create lets startup go on without it.
        if (! scratch.Exists) {
            if (MessageBox.Show(string.Format("Scratch folder {0} doesn't seem to exist\n Do you want to create it?", gp.scratch_folder),
                                "SpinWorks 4", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                try {scratch.Create();}
                catch (Exception ex) {
                    util.show_and_log(string.Format("Cannot create: {0}", gp.scratch_folder), ex.Message);
                    }
                if (scratch.Exists) util.log_error("created : "+gp.scratch_folder);
                }
            }
        // A saved size is used only if taller than 400 and wider than 600, and the window is then
        // centred horizontally at the top of the primary screen. A negative saved height or width
        // maximizes the window instead; anything else keeps the designer size.
        if (window_height > 400 && window_width > 600) {
            Height = window_height; Width = window_width;
            Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width/2 - this.Width/2, 0);
            StartPosition = FormStartPosition.Manual;
            }
        else if (window_height < 0 || window_width < 0)
            WindowState = FormWindowState.Maximized;
        this.SW_main_Resize();
        // Taken once the settings are loaded, so a workspace not used yet starts as the program does.
        ws = new WorkSpace[MAX_WS];
        // The first seven workspace slots are filled here, each marked as holding no data.
        for (i=0; i<7; i++) {
            ws[i] = new WorkSpace(gp, p, q, p_f1, q_f1, sp);
            ws[i].has_data = false;
            }
        // Only the first command-line argument is opened.
        if (args.Length > 0) {
            OpenFromCommandLine(args[0]);
            util.log_error("command line open: " + args[0]);
            }
    }

    /// <summary>
    /// Redraws the panel for the current gp.display_mode: 0 draws the 1D view and 3 the FID view.
    /// Mode 1 draws a 2D view when q.data_mode is 1 or 2, and for data mode 2 gp.mode_3D picks q_f1
    /// or q_f2. All drawing goes to the bitmap first and is copied to the panel at the end.
    /// </summary>
    void DrawingPanel_Paint(object sender, PaintEventArgs e)
    {
        // Skips painting while minimized or before the bitmap and both Graphics objects exist.
        if (this.WindowState == FormWindowState.Minimized || bitmap == null || gr == null || grBm == null)
            return;
        DrawingPanel.BackColor = gp.back_colour;
        if (gp.display_mode == 0) {
            // An empty frequency window, with freq1 equal to freq2, returns before drawing,
            // copying or resetting the status text and cursors.
            if (gp.freq1 == gp.freq2) return;
            graph_util.draw_1D_view(grBm, gp, sp, q, q_f1);
            // spect_scale is read after draw_1D_view, so it holds gp.expt_scale as left by that
            // call.
            spect_scale = gp.expt_scale;
            if (q.data_type == 1 || (q.data_type==7 && q.nblocks>1))
                StatusStripLabel3.Text = string.Format("   Block {0}", gp.vblock);
            // The status hint depends on whether gp.calc_array is set: with a calculated spectrum
            // it shows the line-assignment wording, otherwise the nearest-peak wording.
            if (gp.calc_array != null)
                StatusStripLabel5.Text = "  Mouse:  (set cursor,  zoom,  assign line)";
            else
                StatusStripLabel5.Text = "  Mouse:  (set cursor,  zoom,  pick nearest peak)";
            }
        else if (gp.display_mode == 3) {
              graph_util.draw_FID_view(grBm, gp, p, q, q_f1);
            if (q.data_type == 1 &&  q.data_mode == 0 && q.nblocks>1) {
                StatusStripLabel3.Text = string.Format("   Block {0}", gp.vblock);
                PrevButton.Visible = true;
                NextButton.Visible = true;
                }
            else if (q.data_mode == 1) {
                StatusStripLabel3.Text = string.Format("   Fid {0}", gp.block_2D);
                }
              ShrinkButton.Visible = ExpandButton.Visible = true;
            }
        else if (gp.display_mode == 1 && q.data_mode == 1) {
            update_2D_trace_buttons();
            StatusStripLabel1.Text = "re-drawing 2D";
            this.StatusStrip.Refresh();
            // 2D redraws set the wait cursor and refresh the status strip first, so the message
            // shows during the draw; both are reset after the copy below.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            graph_util_2D.draw_2D_view(grBm, gp, q, q_f1, false);
            }
        else if (gp.display_mode == 1 && q.data_mode == 2) {
            update_2D_trace_buttons();
            StatusStripLabel1.Text = "re-drawing 2D";
            this.StatusStrip.Refresh();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (gp.mode_3D == 0)
                graph_util_2D.draw_2D_view(grBm, gp, q, q_f1, false);
            else if (gp.mode_3D == 1)
                graph_util_2D.draw_2D_view(grBm, gp, q, q_f2, false);
            }
        // Drawing into the bitmap and copying it in one call keeps half-drawn frames off the
        // panel.
        gr.DrawImageUnscaled(bitmap, 0, 0, DrawingPanel.Width, DrawingPanel.Height);
        StatusStripLabel1.Text = "Ready";
        this.StatusStrip.Refresh();
        this.Cursor = System.Windows.Forms.Cursors.Default;
        DrawingPanel.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Forwards the form's Resize event to the parameterless SW_main_Resize overload, the same one
    /// the constructor calls.
    /// </summary>
    private void SW_main_Resize(object sender, System.EventArgs e)
    {
        this.SW_main_Resize();
    }
}
}
