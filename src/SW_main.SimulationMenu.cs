/*
 * Runs the Simulation menu of the main form. Each spin simulation runs an external program from
 * gp.module_folder through cmd.exe and builds its file paths in the loaded data's folder, or in
 * the scratch folder when no data is loaded. It polls the process against sp.time_out and reads
 * the program's output files back into the shared gp, sp, p and q state. It then sets calc_max and
 * calc_scale and repaints DrawingPanel. The deconvolution handlers fill gp.decon_peaks and then
 * call the deconvolution run handler, which rebuilds the calculated spectrum from that list. Other
 * handlers set or clear observed frequencies for transitions inside the displayed region, load
 * optimized values or report fit statistics.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SpinWorks
{
public partial class SW_main : System.Windows.Forms.Form
{
    /// <summary>
    /// Writes a four-line sim_file that names the input, output, transition and assigned-transition
    /// paths. It then starts sim_main.exe on that file, waits for it, reads the transitions back
    /// and regenerates the calculated spectrum.
    /// </summary>
    private void MenuSimulationRunNUMMRIT_Click(object sender, System.EventArgs e)
    {
        // cnt adds the iterate flags on shifts to those in the coupling matrix. Its only use is to
        // stop an optimization run that has no parameters to vary.
        int cnt = 0;
        DirectoryInfo test_dir = new DirectoryInfo(gp.scratch_folder);
        if (!test_dir.Exists)
        {
            util.show_and_log("Scratch folder " + gp.scratch_folder + " doesn't exist");
            return;
        }
        if (test_dir.Attributes == FileAttributes.ReadOnly)
        {
            MessageBox.Show(string.Format("Scratch folder {0} is Read Only \nPlease change it, or define new Scratch Folder (Options menu)", gp.scratch_folder), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            util.log_error(string.Format("Scratch folder {0} is Read Only", gp.scratch_folder));
            return;
        }
        // calc_mode 1 is the DNMR/MEXICO mode, going by the message in the DNMR3 handler. It is
        // set to 0 for this run and restored only at the very end of the method, so every return
        // before then leaves it at 0.
        bool restore_mode_later = false;
        if (sp.calc_mode == 1)
        {
            sp.calc_mode = 0;
            restore_mode_later = true;
        }
        if (sp.n_shifts == 0)
        {
            util.show_and_log("The number of shifts seems to be 0?  Have you defined a spin system?");
            return;
        }
        for (int i = 0; i < sp.n_shifts; i++)
        {
            if (sp.shifts[i].iterate)
                cnt++;
        }
        // The whole n_shifts by n_shifts matrix is scanned, so a pair flagged in both [i,j] and
        // [j,i] counts twice. Only zero against nonzero matters below.
        for (int i = 0; i < sp.n_shifts; i++)
        {
            for (int j = 0; j < sp.n_shifts; j++)
            {
                if (sp.j_coupling.iterate[i,j])
                    cnt++;
            }
        }
        if ((cnt == 0) && (sp.optmiz == 1))
        {
            util.show_and_log("You have asked for an optimization", " but there are no parameters selected to optimize!");
            return;
        }
        string run_data_folder;
        string sim_dat_file;
        string trans_file;
        string at_file;
        // q.data_folder is joined with no separator, so the names land inside it only if it
        // already ends with one. For example, "D:\nmr\1\" gives "D:\nmr\1\sim_out.txt".
        if ((gp.data_array != null) && (q.data_folder.Length > 2))
        {
            sim_dat_file = string.Format("{0}sim_out.txt", q.data_folder);
            run_data_folder = string.Format("{0}spin_system", q.data_folder);
            trans_file = string.Format("{0}TRANS01", q.data_folder);
            at_file = string.Format("{0}asn_trans", q.data_folder);
        }
        else
        {
            sim_dat_file = string.Format("{0}{1}sim_out.txt", gp.scratch_folder, sep);
            run_data_folder = string.Format("{0}{1}spin_system", gp.scratch_folder, sep);
            trans_file = string.Format("{0}{1}TRANS01", gp.scratch_folder, sep);
            at_file = string.Format("{0}{1}asn_trans", gp.scratch_folder, sep);
        }
        if (gp.log_on)
            util.log_error(string.Format("path to sim file is:\n    {0}{1}sim_file", gp.scratch_folder, sep));
        StreamWriter sim_file;
        try {
            // sim_file always goes in the scratch folder, whichever folder the four paths inside
            // it point to. Any failure to create it is reported as a read-only scratch folder.
            sim_file = new StreamWriter(string.Format("{0}{1}sim_file", gp.scratch_folder, sep));
        }
        catch (Exception e2) {
            MessageBox.Show(string.Format("Scratch folder {0} seems Read Only \nPlease change it, or define new Scratch Folder (Options menu)\n{1}", gp.scratch_folder, e2.Message), "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // The order of these four lines matches the labels logged below: input, output,
        // transitions, assigned transitions.
        sim_file.WriteLine(run_data_folder);
        sim_file.WriteLine(sim_dat_file);
        sim_file.WriteLine(trans_file);
        sim_file.WriteLine(at_file);
        if (gp.log_on)
        {
            util.log_error("parts of simulation file:");
            util.log_error("       input: " + run_data_folder);
            util.log_error("       output: " + sim_dat_file);
            util.log_error("       transitions: " + trans_file);
            util.log_error("       assigned transitions: " + at_file);
        }
        // The file is closed before the process starts, so its lines are flushed to disk by the
        // time sim_main.exe runs.
        sim_file.Close();

        test_dir = new DirectoryInfo(gp.module_folder);
        if (!test_dir.Exists)
        {
            util.show_and_log("External module folder: " + gp.module_folder + " does not exist");
            return;
        }
        // Assigned transitions are written out only when transitions already exist, such as after
        // an earlier run.
        if (sp.n_trans > 0)
            ss_util.put_trans(at_file,gp,sp);   
        // Each path is quoted so a folder with spaces stays one token, and the whole command is
        // quoted again because cmd.exe /c takes off the outer pair.
        string nummrit_filename = string.Format("\"{0}{1}sim_main.exe\"", gp.module_folder, sep);
        // With module folder C:\m, scratch folder C:\s and sep "\", this gives
        // /c""C:\m\sim_main.exe" "C:\s\sim_file"".
        string pargs = string.Format("/c\"{0} \"{1}{2}sim_file\"\"", nummrit_filename, gp.scratch_folder, sep);
        if (gp.log_on)
            util.log_error("sim command: " + pargs);
        // The old TRANS01 is deleted so that get_trans below cannot read a previous run's file if
        // this run writes none. FileInfo.Delete does not throw for a missing file, and any other
        // failure is only logged.
        try
        {
            FileInfo transinfo = new FileInfo(trans_file);
            transinfo.Delete();
        }
        catch (Exception e2)
        {
            util.log_error(e2.Message);
        }
        this.Cursor = Cursors.WaitCursor;
        try
        {
            // The started process is cmd.exe, so HasExited and Kill below act on the shell, not on
            // sim_main.exe directly.
            Process proc = System.Diagnostics.Process.Start("cmd.exe", pargs);
            if (gp.log_on)
                util.log_error("NUMMRIT process has started, PID:"+ string.Format(" {0}",proc.Id));
            //loop until the program runs or a error exit
            for (int i = 0; i < sp.time_out; i++)
            {
                if (proc.HasExited)
                    break;
                proc.Refresh();
                Thread.Sleep(100);
                // Each pass sleeps 100 ms, so sp.time_out counts tenths of a second: 300 gives
                // about 30 s. The label shows i/10.0, the seconds elapsed so far.
                StatusStripLabel2.Text = string.Format("Seconds till timeout: {0:F1}", (i / 10.0));
                StatusStrip.Refresh();
                // On the last pass the process is killed. If sp.time_out is 0 or less, the loop
                // never runs and the process is closed without waiting.
                if (i >= sp.time_out - 1)
                {
                    util.show_and_log("NUMMRIT simulation timeout");
                    try
                    {
                        proc.Kill();
                    }
                    catch (Exception e3)
                    {
                        util.show_and_log(e3.Message);
                    }
                }
            }
            // Close only frees the Process handle; it does not stop the program.
            proc.Close();
        }
        catch (Exception e4)
        {           
            util.show_and_log(string.Format("NUMMRIT simulation raised the following exception: {0}",e4.Message));
            // This return skips the cursor reset and the calc_mode restore at the end of the
            // method.
            return;
        }
        // A positive count from get_trans means transitions were read. The calc array is then
        // reallocated and regenerated before scaling.
        if (ss_util.get_trans(trans_file, gp, sp, p, q) > 0)
        {

            util.free_calc(gp);
            util.alloc_calc(gp,p,q);
            graph_util.genspec(gp, sp, q);
            gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
            // The floor of 100 keeps a near-flat spectrum from being stretched to full height.
            if (gp.calc_max < 100.0)
                gp.calc_max = 100.0;
            // Scales so that a value equal to calc_max draws at 80% of the panel height. For
            // example, with calc_max 2000 and dysize 600, calc_scale is 0.24, and 2000 draws at
            // 480 pixels.
            gp.calc_scale = (gp.dysize * 0.8) / gp.calc_max;
        }
        // Every observed frequency is cleared even when get_trans read nothing. get_at_file then
        // reloads the assignments from at_file.
        for (int i = 0; i < sp.n_trans; i++)
            gp.calc_peaks[i].obs_freq = 0.0;
        ss_util.get_at_file(at_file, gp, sp);
 
        DrawingPanel.Invalidate();
        StatusStripLabel2.Text = "NUMMRIT Simulation Complete";
        if (gp.log_on)
            util.log_error("NUMMRIT Simulation Complete");
        StatusStripLabel1.Text = "Ready";
        StatusStrip.Refresh();
        if (restore_mode_later)
            sp.calc_mode = 1;
        this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Unlike the other two simulations, the result is read from the fixed file C:\Temp\dnmr.out.
    /// It is not read from sim_out or mch_file; mch_file goes to dnmr3.exe on stdin and stdout goes
    /// to sim_out.
    /// </summary>
    private void MenuSimulationRunDNMR3_Click(object sender, System.EventArgs e)
    {
        if (sp.calc_mode != 1)
        {
            util.show_and_log("Must be in DNMR/MEXICO mode (Spin System Menu)");
            return;
        }
        DirectoryInfo test_dir = new DirectoryInfo("C:" + sep + "Temp");
        if (!test_dir.Exists)
        {
            util.show_and_log("C:\\Temp (or ~/Temp) doesn't exist, DNMR3 aborted");
            return;
        }
        if (test_dir.Attributes == FileAttributes.ReadOnly)
        {
            util.show_and_log("C:\\Temp seems to be Read Only\nDNMR3 simulation aborted");
            return;
        }
        // error_flag gathers every failed check, so each message is shown before the run is
        // abandoned.
        bool error_flag = false;
        if (sp.mu)
        {
            // When sp.mu is set, the permutation vectors for configurations 2 to nconfig and
            // groups 1 to nmes are checked; these are 1-based indices, and none may be 0.
            for (int i = 2; i <= sp.nconfig; i++)
            {
                for (int j = 1; j <= sp.nmes; j++)
                {
                    if (sp.ie[i, j] == 0)
                    {
                        util.show_and_log(string.Format("DNMR3: Permutation vector error\n pvec[{0},{1}] cannot be 0", i, j));
                        error_flag = true;
                    }
                }
            }
        }
        // 65536 points is the largest size allowed here.
        if (q.SI > 65536)
        {
            util.show_and_log("Sorry, DNMR3 is currently limited to a max. size of 64K", "reduce size or try MEXICO");
            error_flag = true;
        }
        if (sp.n_shifts == 0)
        {
            util.show_and_log("The number of shifts seems to be 0, have you defined a spin system?");
            error_flag = true;
        }
        if (error_flag)
            return;
        string sim_out;
        string mch_file;
        if (gp.data_array != null)
        {
            sim_out = string.Format("{0}sim_out.txt", q.data_folder);
            mch_file = string.Format("{0}dnmr.mch", q.data_folder);
        }
        else
        {
            sim_out = string.Format("{0}{1}sim_out.txt", gp.scratch_folder,sep);
            mch_file = string.Format("{0}{1}dnmr.mch", gp.scratch_folder, sep);
        }
        DirectoryInfo module_dir = new DirectoryInfo(gp.module_folder);
        if (!module_dir.Exists)
        {
            util.show_and_log("External module folder " + gp.module_folder + " does not exist");
            return;
        }
        string commandfile = string.Format("\"{0}{1}dnmr3.exe\"", gp.module_folder, sep);
        if (gp.log_on)
            util.log_error("DNMR3 cmd: " + commandfile);
        // cmd.exe handles the redirection. For example: /c""C:\m\dnmr3.exe" <"X\dnmr.mch"
        // >"X\sim_out.txt"".
        string args = string.Format("/c\"{0} <\"{1}\" >\"{2}\"\"", commandfile, mch_file, sim_out);
        if (gp.log_on)
            util.log_error("DNMR3 args: " + args);
        try
        {
            // The old dnmr.out is removed so get_sim cannot show a stale spectrum. Unlike the
            // NUMMRIT run, a failure here is shown to the user.
            FileInfo del_sim = new FileInfo(string.Format("C:" + sep + "Temp" + sep + "dnmr.out"));
            del_sim.Delete();
        }
        catch (Exception e2)
        {
            util.show_and_log("DNMR3: deleteing old sim: ", e2.Message);
        }
        this.Cursor = Cursors.WaitCursor;
        try
        {
            //start a process and give it the file as an argument
            Process proc = System.Diagnostics.Process.Start("cmd.exe", args);
            //loop until the program runs or a error exit
            for (int i = 0; i < sp.time_out; i++)
            {
                if (proc.HasExited)
                    break;
                proc.Refresh();
                Thread.Sleep(100);
                if (i >= sp.time_out - 1)
                {
                    util.show_and_log("DNMR3 simulation timeout");
                    try
                    {
                        proc.Kill();
                    }
                    catch (Exception e3)
                    {
                        util.show_and_log(e3.Message);
                    }
                }
            }
            proc.Close();
        }
        catch (Exception e4)
        {
            util.show_and_log("DNMR3 raised the following  exception:  ", e4.Message);
            return;
        }
        // A result of 0 or less from get_sim is treated as failure. This path resets the status
        // text and the cursor before returning.
        if (ss_util.get_sim(string.Format("C:" + sep + "Temp" + sep + "dnmr.out"), gp, sp, p, q) <= 0)
        {
            util.show_and_log("Cannot read DNMR3 output file" + "\nPossibly C:\\Temp (or ~/Temp) folder doesn't exist???");
            StatusStripLabel2.Text = "DNMR Simulation Failed";
            StatusStripLabel1.Text = "Ready";
            StatusStrip.Refresh();
            this.Cursor = Cursors.Default;
            return;
        }
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        if (gp.calc_max < 100.0)
            gp.calc_max = 100.0;
        gp.calc_scale = (gp.dysize * 0.8) / gp.calc_max;
        DrawingPanel.Invalidate();
        StatusStripLabel2.Text = "DNMR Simulation Complete";
        if (gp.log_on)
            util.log_error("DNMR Simulation Complete");
        StatusStripLabel1.Text = "Ready";
        StatusStrip.Refresh();
        this.Cursor = Cursors.Default;
    }
    /// <summary>
    /// MEXICO accepts only single-spin groups, at most two configurations and a nonzero second
    /// permutation vector. Results come back through the mex_1r file.
    /// </summary>
    private void MenuSimulationRunMexico_Click(object sender, System.EventArgs e)
    {
        if (sp.calc_mode != 1)
        {
            util.show_and_log("Must be in DNMR/MEXICO mode (Spin System Menu)");
            return;
        }
        bool error_flag = false;
        for (int j = 1; j <= sp.nmes; j++)
        {
            if (sp.ie[2, j] == 0)
            {
                util.show_and_log(string.Format("Permutation vector error\n ie[2][{0}] cannot be 0", j));
                error_flag = true;
            }
            if (sp.nnmes[j] > 1)
            {
                util.show_and_log("MEXICO does not currently handle groups of more than 1 spin, Please use DNMR", string.Format("nnmes[{0}] = {1}", j, sp.nnmes[j]));
                error_flag = true;
            }
            // This check sits inside the loop, so its message repeats once for each j and never
            // shows when nmes is below 1.
            if (sp.nconfig > 2)
            {
                util.show_and_log("MEXICO does not currently handle  more than 2 configurations, Please use DNMR");
                error_flag = true;
            }
        }
        if (sp.n_shifts == 0)
        {
            util.show_and_log("The number of shifts seems to be 0, have you defined a spin system");
            error_flag = true;
        }
        if (error_flag)
            return;
        string sim_out;
        string mch_file;
        string mex_out;
        string mex_1r;
        if (gp.data_array != null)
        {
            sim_out = string.Format("{0}sim_out.txt", q.data_folder);
            mch_file = string.Format("{0}mexico.mch", q.data_folder);
            mex_out = string.Format("{0}mex_out.txt", q.data_folder);
            mex_1r = string.Format("{0}mex_1r", q.data_folder);
        }
        else
        {
            sim_out = string.Format("{0}{1}sim_out.txt", gp.scratch_folder, sep);
            mch_file = string.Format("{0}{1}mexico.mch", gp.scratch_folder, sep);
            mex_out = string.Format("{0}{1}mex_out.txt", gp.scratch_folder, sep);
            mex_1r = string.Format("{0}{1}mex_1r", gp.scratch_folder, sep);
        }
        DirectoryInfo module_dir = new DirectoryInfo(gp.module_folder);
        if (!module_dir.Exists)
        {
            util.show_and_log("MEXICO: External module folder: " + gp.module_folder + " does not exist");
            return;
        }
        string commandfile = string.Format("\"{0}{1}mexico.exe\"", gp.module_folder, sep);
        // mexico.exe gets mch_file, mex_out and mex_1r as three quoted arguments, and its stdout
        // is redirected to sim_out.
        string args = string.Format("/c\"{0} \"{1}\" \"{2}\" \"{3}\" >\"{4}\"\"", commandfile, mch_file, mex_out, mex_1r, sim_out);
        if (gp.log_on)
        {
            util.log_error("MEXICO cmd: " + commandfile);
            util.log_error("MEXICO args: " + args);
        }
        try
        {
            // mex_1r is the file read back by get_1r, so it is deleted first to keep a previous
            // result from being shown as this one.
            FileInfo del_sim = new FileInfo(mex_1r);
            del_sim.Delete();
        }
        catch (Exception e2)
        {
            util.show_and_log("MEXICO: " + e2.Message);
        }
        this.Cursor = Cursors.WaitCursor;
        try
        {
            //start a process and give it the file as an argument
            Process proc = System.Diagnostics.Process.Start("cmd.exe", args);
            //loop until the program runs or a error exit
            for (int i = 0; i < sp.time_out; i++)
            {
                if (proc.HasExited)
                    break;
                proc.Refresh();
                Thread.Sleep(100);
                if (i >= sp.time_out - 1)
                {
                    util.show_and_log("MEXICO simulation timeout");
                    try
                    {
                        proc.Kill();
                    }
                    catch (Exception e3)
                    {
                        util.show_and_log(e3.Message);
                    }
                }
            }
            proc.Close();
        }
        catch (Exception e4)
        {
            util.show_and_log("MEXICO  exception: ", e4.Message);
            return;
        }
        // get_1r reads mex_1r into the calculated spectrum. A result of 0 or less takes the
        // failure path.
        if (ss_util.get_1r(mex_1r, gp, p, q) <= 0)
        {
            util.show_and_log("Cannot read MEXICO output file"
                + "\nPossibly C:\\Temp (or ~/Temp)folder doesn't exist???");
            StatusStripLabel2.Text = "MEXICO Simulation Failed";
            util.log_error("MEXICO Simulation Failed");
            StatusStripLabel1.Text = "Ready";
            StatusStrip.Refresh();
            this.Cursor = Cursors.Default;
            return;
        }
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        if (gp.calc_max < 100.0)
            gp.calc_max = 100.0;
        gp.calc_scale = (gp.dysize * 0.8) / gp.calc_max;
        DrawingPanel.Invalidate();
        StatusStripLabel2.Text = "Mexico Simulation Complete";
        if (gp.log_on)
            util.log_error("Mexico Simulation Complete");
        StatusStripLabel1.Text = "Ready";
        StatusStrip.Refresh();
        this.Cursor = Cursors.Default;
    }
    /// <summary>
    /// Rebuilds the calc array from gp.decon_peaks. calc_scale is copied from expt_scale, so the
    /// fitted and experimental spectra draw on one vertical scale. calc_max has no floor here.
    /// </summary>
    private void MenuSimulationRunDeconvolution_Click(object sender, System.EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        util.free_calc(gp);
        util.alloc_calc(gp,p,q);
        DeconUtil.genspec(gp, q);
        gp.calc_max = Math.Abs(util.dscan(gp.calc_array, q.SI, 0, q.SI));
        gp.calc_scale = gp.expt_scale;
        StatusStripLabel2.Text = "Deconvolution Complete";
        StatusStripLabel1.Text = "Ready";
        StatusStrip.Refresh();
        this.Cursor = Cursors.Default;
        DrawingPanel.Invalidate();
    }
    private void MenuSimulationListOutput_Click(object sender, System.EventArgs e)
    {
        string output_file;
        // Data type 4 uses the scratch folder even when data is loaded.
        if ((gp.data_array != null) && (q.data_type != 4))
            output_file = string.Format("{0}sim_out.txt", q.data_folder);
        else
            output_file = string.Format("{0}{1}sim_out.txt", gp.scratch_folder, sep);
        try
        {
            // Process.Start with a file path opens it in the program the shell associates with
            // .txt files. The log line below is written even if this fails.
            System.Diagnostics.Process.Start(output_file);
        }
        catch (Exception e2)
        {
            util.show_and_log("error showing file: " + output_file, e2.Message);
        }
        if (gp.log_on)
            util.log_error(output_file + " file displayed");
    }

    private void MenuSimulationLoadOptimized_Click(object sender, System.EventArgs e)
    {
        string trans_file;
        if (gp.data_array != null)
            trans_file = string.Format("{0}TRANS01", q.data_folder);
        else
            trans_file = string.Format("{0}{1}TRANS01", gp.scratch_folder, sep);
        if (gp.log_on)
            util.log_error("optimized values loaded from: " + trans_file);
        // get_opt reads the optimized values from TRANS01 into sp. write_spins then saves the
        // updated spin system.
        ss_util.get_opt(trans_file, gp, q, sp);
        //Save spin file
        string run_data_folder;
        if ((gp.data_array == null) || (q.data_folder.Length<2))
            run_data_folder = string.Format("{0}{1}spin_system", gp.scratch_folder, sep);
        else
            run_data_folder = string.Format("{0}{1}spin_system", q.data_folder, sep);
        ss_util.write_spins(run_data_folder, gp, sp, q); 
        if (gp.log_on)
            util.log_error("updated spin system saved to: " + run_data_folder);
        DrawingPanel.Invalidate();
    }

    private void MenuSimulationAutoAssignRegion_Click(object sender, System.EventArgs e)
    {
        int i, j;
        for (int n = 0;n < sp.n_trans;n++)
        {
            // i is the pixel column measured from freq1 at hzperpix; j is the data point measured
            // from q.offset at hzperpt. For example, freq1 2000, calc_freq 1500 and hzperpix 1
            // give i = 500.
            i = (int)((gp.freq1 - gp.calc_peaks[n].calc_freq) / gp.hzperpix);
            j = (int)((q.offset - gp.calc_peaks[n].calc_freq) / q.hzperpt);
            // A transition is picked only if it falls inside both the data and the panel. Column 0
            // is excluded because i must be above 0.
            if ((j >= 0) && (j < q.SI) && (i > 0) && (i < gp.dxsize))
                gp.calc_peaks[n].obs_freq = PeakPick.auto_pick(gp.calc_peaks[n].calc_freq,gp,q,sp);
        }
        if (gp.log_on)
            util.log_error("region autoassigned");
        StatusStripLabel2.Text = "region autoassigned";
        DrawingPanel.Invalidate();
    }

    private void MenuSimulationDeleteAssignedInRegion_Click(object sender, System.EventArgs e)
    {
        int i, j;
        for (int n = 0; n < sp.n_trans; n++)
        {
            i = (int)((gp.freq1 - gp.calc_peaks[n].calc_freq) / gp.hzperpix);
            j = (int)((q.offset - gp.calc_peaks[n].calc_freq) / q.hzperpt);
            // This uses the same visibility test as auto-assign, so only transitions drawn in the
            // current view are cleared.
            if ((j >= 0) && (j < q.SI) && (i > 0) && (i < gp.dxsize))
                gp.calc_peaks[n].obs_freq = 0.0;
        }
        if (gp.log_on)
            util.log_error("assigned peaks in displayed region deleted");
        StatusStripLabel2.Text = "assigned peaks in displayed region deleted";
        DrawingPanel.Invalidate();
    }

    private void MenuSimulationEditDecon_Click(object sender, System.EventArgs e)
    {
        // The dialog has 20 rows, so at most the first 20 peaks are shown and read back.
        DeconPeaksDialog dpd = new DeconPeaksDialog(20);
        if ((font_height == 14) || (font_height == 16))
            dpd.Font = new Font("Microsoft Sans Serif", 11.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)((int)(byte)0));
        for (int i = 0; (i < SW_main.gp.n_decon_peaks) && (i < 20); i++)
        {
            // Frequencies are divided by q.SF for display and multiplied back when read. For
            // example, 1200 Hz with SF 400 shows as 3.000.
            dpd.frequency[i].Text = string.Format(SW_main.num_format, "{0:F3}", SW_main.gp.decon_peaks[i].freq / q.SF);
            dpd.amplitude[i].Text = string.Format(SW_main.num_format, "{0:F2}",SW_main.gp.decon_peaks[i].intensity);
            dpd.width[i].Text = string.Format(SW_main.num_format, "{0:F2}",SW_main.gp.decon_peaks[i].width);
            dpd.gaussian[i].Text = string.Format(SW_main.num_format, "{0:F2}",SW_main.gp.decon_peaks[i].gauss);
            dpd.freq_iterate[i].Checked = SW_main.gp.decon_peaks[i].freq_iterate;
            dpd.amp_iterate[i].Checked = SW_main.gp.decon_peaks[i].intensity_iterate;
            dpd.width_iterate[i].Checked = SW_main.gp.decon_peaks[i].width_iterate;
            dpd.gauss_iterate[i].Checked = SW_main.gp.decon_peaks[i].gauss_iterate;
        }
        if (dpd.ShowDialog() == DialogResult.Cancel)
            return;
        // Rows with an empty frequency are skipped, and the rest are packed from index 0 using
        // cnt.
        int cnt = 0;
        for (int i = 0; i < 20; i++)
        {
            if (string.IsNullOrEmpty(dpd.frequency[i].Text))
                continue;
            try
            {
                // The slot is replaced before conversion. A row that fails is reported and
                // skipped, leaving that slot partly filled until the next good row overwrites it
                // or n_decon_peaks leaves it out.
                SW_main.gp.decon_peaks[cnt] = new peak_info();
                SW_main.gp.decon_peaks[cnt].freq = Convert.ToDouble(dpd.frequency[i].Text, SW_main.num_format) * q.SF;
                SW_main.gp.decon_peaks[cnt].intensity = Convert.ToDouble(dpd.amplitude[i].Text, SW_main.num_format);
                SW_main.gp.decon_peaks[cnt].width = Convert.ToDouble(dpd.width[i].Text, SW_main.num_format);
                SW_main.gp.decon_peaks[cnt].gauss = Convert.ToDouble(dpd.gaussian[i].Text, SW_main.num_format);
                SW_main.gp.decon_peaks[cnt].freq_iterate = dpd.freq_iterate[i].Checked;
                SW_main.gp.decon_peaks[cnt].intensity_iterate = dpd.amp_iterate[i].Checked;
                SW_main.gp.decon_peaks[cnt].width_iterate = dpd.width_iterate[i].Checked;
                SW_main.gp.decon_peaks[cnt].gauss_iterate = dpd.gauss_iterate[i].Checked;
                ++cnt;
            }
            catch (Exception ex)
            {
                util.show_and_log(string.Format("Problem converting values for peak {0}", i + 1), ex.Message);
            }
        }
        SW_main.gp.n_decon_peaks = cnt;
        // sort_peaks returns the count that becomes n_decon_peaks.
        SW_main.gp.n_decon_peaks = PeakPick.sort_peaks(SW_main.gp.n_decon_peaks, SW_main.gp.decon_peaks);
        if (gp.log_on)
            util.log_error(string.Format("peaks added to decon list: {0}", SW_main.gp.n_decon_peaks));
        StatusStripLabel2.Text = string.Format("peaks added to decon list: {0}", SW_main.gp.n_decon_peaks);
        dpd.Dispose();
        // With no peaks left, no deconvolution is run.
        if (SW_main.gp.n_decon_peaks == 0)
            return;
        MenuSimulationRunDeconvolution_Click(sender, e);
    }

    private void MenuSimulationCopyPicked_Click(object sender, System.EventArgs e)
    {
        for (int i = 0; i < gp.n_peaks; i++)
            gp.decon_peaks[i] = new peak_info(gp.peaks[i].freq, gp.peaks[i].intensity, 1.0, 0, gp.peaks[i].label);
        gp.n_decon_peaks = gp.n_peaks;
        if (gp.log_on)
            util.log_error(string.Format("peaks copied to decon list: {0}", gp.n_decon_peaks));
        StatusStripLabel2.Text = string.Format("peaks copied to decon list: {0}", gp.n_decon_peaks);
        MenuSimulationRunDeconvolution_Click(sender, e);
    }

    private void MenuSimulationDeconPanel_Click(object sender, System.EventArgs e)
    {
        if (gp.n_decon_peaks == 0)
            return;
        // The dialog is modeless, opened with Show, and owned by this form. Its fields start from
        // the first peak, and RMS is computed over freq1 to freq2 with the flag set to false.
        DeconDialog dd = new DeconDialog(gp.n_decon_peaks);
        dd.Owner = this;
        if ((font_height == 14) || (font_height == 16))
            dd.Font = new Font("Microsoft Sans Serif", 11.0f, FontStyle.Bold, GraphicsUnit.Point, (byte)((int)(byte)0));
        dd.frequency = string.Format(num_format, "{0:F3}", (gp.decon_peaks[0].freq / q.SF));
        dd.amplitude = string.Format(num_format, "{0:F1}", (gp.decon_peaks[0].intensity));
        dd.width = string.Format(num_format, "{0:F3}", (gp.decon_peaks[0].width));
        dd.gauss = string.Format(num_format, "{0:F1}", (gp.decon_peaks[0].gauss));
        dd.rms = string.Format(num_format, "{0:F5}", util.rms_dev(gp.freq1, gp.freq2, gp, q, false));
        dd.Show();
        // The handlers are attached after Show and are methods of this form, so the open dialog
        // drives edits to gp.decon_peaks through them.
        dd.IndexChanged += new EventHandler(index_changed);
        dd.FreqPlus += new EventHandler(frequency_plus);
        dd.FreqMinus += new EventHandler(frequency_minus);
        dd.FreqOpt += new EventHandler(frequency_opt);
        dd.AmplitudePlus += new EventHandler(amplitude_plus);
        dd.AmplitudeMinus += new EventHandler(amplitude_minus);
        dd.AmplitudeOpt += new EventHandler(amplitude_opt);
        dd.WidthPlus += new EventHandler(width_plus);
        dd.WidthMinus += new EventHandler(width_minus);
        dd.WidthOpt += new EventHandler(width_opt);
        dd.GaussPlus += new EventHandler(gauss_plus);
        dd.GaussMinus += new EventHandler(gauss_minus);
        dd.GaussOpt += new EventHandler(gauss_opt);
        dd.Apply += new EventHandler(apply);
        dd.CloseDialog += new EventHandler(close);
        dd.Optimize += new EventHandler(optimize);
        dd.Stack += new EventHandler(stack);
        dd.List += new EventHandler(list);
        dd.Dump += new EventHandler(dump);
        dd.Rescale += new EventHandler(rescale);
    }

    private void MenuSimulationCalc_RMS_Click(object sender, System.EventArgs e)
    {
        // Chi squared and RMS are computed over the displayed range with the RMS flag true. The
        // logging line below computes both again.
        MessageBox.Show(string.Format("Chi Squared = {0:F6}   RMS = {1:F6}", util.chi_squared(gp.freq1, gp.freq2, gp, q), util.rms_dev(gp.freq1, gp.freq2, gp, q, true)), "SpinWorks3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        if (gp.log_on)
            util.log_error(string.Format("Chi Squared = {0:F6}   RMS = {1:F6}", util.chi_squared(gp.freq1, gp.freq2, gp, q), util.rms_dev(gp.freq1, gp.freq2, gp, q, true)));
    }

    }
}
