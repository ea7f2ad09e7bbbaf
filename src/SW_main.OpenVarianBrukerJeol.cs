/*
 * Loads NMR data sets into the form's shared objects p, q, p_f1, q_f1, p_f2, q_f2, gp and ws. The
 * formats are Varian/Agilent 3D, Bruker 1D, 2D and 3D, and JEOL 1D. Every loader takes the same
 * path: it derives q.data_folder from the chosen file, reads parameter files into the
 * per-dimension p/q pairs, and then reads raw or processed data through file_util, util_2D or
 * jdf_util. After that it sets up processing buffers, frequency limits and display scaling in gp,
 * and updates the status strip. Parameters must be read before data, because the data readers and
 * buffer allocation size themselves from TD, SI and the other values just loaded. Most failures
 * show a message and return early, often with gp.display_mode reset to 0.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace SpinWorks
{
    public partial class SW_main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens a Varian/Agilent 3D set. Parameters come from the sibling "procpar" file and the
        /// title from "text". Plane 0 of the data is extracted into gp.ser in one of two orderings.
        /// </summary>
        private void FileOpenVarian_3D(string FileName)
        {
            bool par = false;
            bool fid = false;
            // Earlier 2D/3D data and row buffers are released first, so an early return below
            // leaves none of the previous file's arrays in gp.
            util_2D.free_ser(gp);
            util_2D.free_rows(true, true, true, true, gp);
            q.data_path = FileName;
            try
            {
                FileInfo fileInfo01 = new FileInfo(FileName);
                // The folder keeps a trailing separator, so later names such as "procpar" or
                // "text" can be appended directly to form full paths.
                q.data_folder = fileInfo01.DirectoryName + sep;
            }
            catch (Exception e) { util.show_and_log("FileOpenVarian3D(): " + FileName, e.Message); return; }
            q.par_path = q.data_folder + "procpar";
            gp.display_mode = 3;
            // A single procpar read fills all three dimension pairs. If it fails, the method
            // returns before anything is allocated.
            par = file_util.get_varian_pars(q.par_path, p, p_f1, p_f2,
                q, q_f1, q_f2);
            if (!par)
            {
                util.show_and_log("FileOpenVarian3D(): cannot read procpar",
                "Possibly wrong data format selected?");
                return;
            }
            util.free_proc(gp);
            // Processing buffers are sized from p and q, so this must follow the parameter read.
            util.alloc_proc(gp, p, q);
            util.free_calc(gp);
            q.titlepath = q.data_folder + "text";
            try
            {
                // Only the first line of "text" is used as the title. A missing file yields "no
                // title" and a log entry. ReadLine returns null for an empty file, and the check
                // below turns that into "-".
                StreamReader sr = new StreamReader(q.titlepath);
                gp.plot_title = sr.ReadLine();
                sr.Close();
            }
            catch (Exception e)
            { gp.plot_title = "no title"; util.log_error(e.Message, gp.scratch_folder); }
            if (gp.plot_title == null) gp.plot_title = "-";


            // A positive return from the buffer read marks the fid as loaded. The flag is tested
            // only after the plane extraction below.
            if (file_util.get_ser_buffer_Varian(q.data_path, gp) > 0) fid = true;
            // gp.ser holds one plane of q_f1.TD rows by q.TD points. For example, q_f1.TD 64 and
            // q.TD 1024 give 65536 doubles. If allocation throws, the method reports it and
            // returns.
            try { gp.ser = new double[q_f1.TD, q.TD]; }
            catch (Exception e)
            {
                util.show_and_log("get_ser_XZ: allocation error " + e.Message);
                return;
            }
            // q.varian_array chooses which routine fills plane 0 (value 1 or 2). Any other value
            // only shows a message, and the method goes on.
            if (q.varian_array == 1)
            {
                file_util.get_varian_ser_3D_XZ_order_1(0, gp, q, q_f1, q_f2);
            }
            else if (q.varian_array == 2)
            {
                file_util.get_varian_ser_3D_XZ_order_2(0, gp, q, q_f1, q_f2);
            }
            else
                util.show_and_log("FileOpenVarian_3D(): unknown Varian/Agilent 3D array ordering",
                    FileName);
            // An unread fid sets display_mode to 0 and ends the load here, after the allocation
            // above.
            if (!fid)
            { util.show_and_log("FileOpenVarian_3D(): cannot read Varian 'fid'",
                      FileName); gp.display_mode = 0; return; }



            if (fid)
            {
                if (par)
                {
                    gp.display_mode = 3;
                    util.free_proc(gp);
                    util.free_calc(gp);
                    util.alloc_proc(gp, p, q);
                    // Loads plane 0 of gp.ser for display. The buffers were reallocated just
                    // before from the current p and q.
                    util_2D.load_display_2D_ser(0, gp, q);
                    gp.cursor_flag = 0;
                    gp.freq1 = q.offset;
                    // freq1 is the left edge and freq2 lies SW·SFO1 below it. For example, offset
                    // 5000, SW 20 and SFO1 500 give freq2 = 5000 − 10000 = −5000. The same formula
                    // applies to the indirect pair from q_f1.
                    gp.freq2 = q.offset - q.SW * q.SFO1;
                    gp.freq1_indirect = q_f1.offset;
                    gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
                    util_2D.calc_scale_factors_2D(gp, q, q_f1);
                }
            }
            // lp_pred takes the full q_f1.TD and lp_input takes half of it by integer division, so
            // TD 75 gives 37.
            p_f1.lp_pred = q_f1.TD;
            p_f1.lp_input = q_f1.TD / 2;
            p.lp = 0;
            p_f1.lp = 0;
            // lp_coef is forced to 8 only when q_f1.TD is under 128. Otherwise the existing value
            // stays.
            if (q_f1.TD < 128) p_f1.lp_coef = 8;
            // Horizontal and vertical scaling are redone when no rows are loaded or auto_load is
            // off. expt_scale makes data_max fill 80% of dysize; for example, dysize 500 and
            // data_max 1000 give 0.4.
            if (gp.rows_real == null || !gp.auto_load)
            {
                util.hscale(gp);
                util.rescale(gp, q);
                gp.expt_scale = (gp.dysize) * 0.8 / gp.data_max;
            }
            // plot_xsize is capped at 260 for A4 paper and at 240 otherwise. Smaller sizes are
            // left as they are.
            if (gp.a4_paper)
            {
                if (gp.plot_xsize > 260) gp.plot_xsize = 260;
            }
            else
                if (gp.plot_xsize > 240) gp.plot_xsize = 240;
            StatusStripLabel2.Text = "File Opened";
            StatusStripLabel1.Text = "Ready";
            // Refresh repaints the strip at once, so the new labels show before any later work.
            StatusStrip.Refresh();
            if (gp.log_on)
            {
                util.log_error(FileName + " Opened", gp.scratch_folder);
            }
        }

        /// <summary>
        /// Opens a Bruker 1D set. acqus and pdata/1/procs are read into the same p and q, then the
        /// fid is read as double or integer data. Processed data, peaks and integrals are
        /// optionally loaded, then the frequency scale and display are set.
        /// </summary>
        private void FileOpenBruker(string FileName)
        {
            q.data_path = FileName;
            bool par_read = false;
            FileInfo fileInfo01 = null;
            try
            {
                fileInfo01 = new FileInfo(FileName);
                q.data_folder = fileInfo01.DirectoryName + sep;
            }
            catch (Exception e) { util.show_and_log("FileOpenBruker(): " + FileName, e.Message); return; }
            gp.display_mode = 3;
            // The comparison is ordinal and case-sensitive. Choosing a processed "1D_real" or
            // "1D_imag" file redirects the raw read to the sibling "fid" and forces the processed
            // spectrum to be loaded further down.
            if (string.Equals(fileInfo01.Name, "1D_real") ||
                string.Equals(fileInfo01.Name, "1D_imag"))
            {
                par_read = true;
                q.data_path = q.data_folder + "fid"; // uses data selected
            }
            q.par_path = q.data_folder + "acqus"; // uses data selected
            if (!file_util.get_par(q.par_path, p, q, gp))
            {
                util.show_and_log("FileOpenBruker(): cannot open Bruker acqus file: ", q.par_path +
                "\nPossible wrong data format selected?");
                // Each failure exit restores the default cursor and sets display_mode to 0 before
                // returning.
                this.Cursor = Cursors.Default;
                gp.display_mode = 0;
                return;
            }
            // Processing parameters always come from experiment number 1 under pdata.
            q.par_path = q.data_folder + "pdata" + sep + "1" + sep +
                "procs"; // uses data selected
            if (!file_util.get_par(q.par_path, p, q, gp))
            {
                util.show_and_log("FileOpenBruker(): cannot open Bruker procs file: ", q.par_path);
                gp.display_mode = 0; this.Cursor = Cursors.Default; return;
            }
            util.free_fid(gp);
            // BYTORDA is zeroed whenever the chosen file is not named "fid". A selection
            // redirected from "1D_real" keeps that name, so it is zeroed as well.
            if (!string.Equals(fileInfo01.Name, "fid"))
                q.BYTORDA = 0;
            // DTYPA 2 selects the double-precision reader. Any other value uses the integer
            // reader. Both treat a return of 0 or less as failure.
            if (q.DTYPA == 2)
            {
                if (file_util.get_double_fid(q.data_path, q, gp) <= 0)
                {
                    util.show_and_log("FileOpenBruker(): cannot open Bruker DP fid file: ", q.data_path);
                    this.Cursor = Cursors.Default;
                    gp.display_mode = 0;
                    return;
                }
            }
            else if (file_util.get_fid(q.data_path, q, gp) <= 0)
            {
                util.show_and_log("FileOpenBruker(): cannot open Bruker integer fid file: ", q.data_path);
                this.Cursor = Cursors.Default;
                gp.display_mode = 0; return;
            }
            q.titlepath = q.data_folder + "pdata" + sep + "1" + sep + "title";
            try
            {
                StreamReader sr = new StreamReader(q.titlepath);
                // The whole title file becomes the plot title, line breaks included. The Varian
                // loader keeps only the first line.
                gp.plot_title = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception e)
            { gp.plot_title = "no title"; util.log_error(e.Message, gp.scratch_folder); }

            util.free_proc(gp);
            util.free_calc(gp);
            util.alloc_proc(gp, p, q);
            // Processed data is read when auto_load is on or the set was opened through
            // 1D_real/1D_imag. On success the display switches to mode 0, integrals are cleared,
            // and stored peaks and integrals are reloaded.
            if (gp.auto_load || par_read)
            {
                if (file_util.read_proc_1D(gp, p, q) > 0)
                {
                    gp.display_mode = 0;
                    gp.cursor_flag = 0;
                    gp.n_integrals = 0;
                    file_util.read_1D_peaks(gp, q);
                    load_1D_integ();
                }
            }
            // Points are spaced SW·SFO1 / SI apart. For example, 20·500 / 32768 ≈ 0.305.
            q.hzperpt = q.SW * q.SFO1 / q.SI;
            // The left-edge frequency is the carrier shift from SF plus half the width. With SFO1
            // 500.0025, SF 500 and SW 20: 0.0025·1e6 + 10000/2 = 2500 + 5000 = 7500.
            q.offset = (q.SFO1 - p.SF) * 1.0e6 + q.SW * q.SFO1 / 2.0;
            gp.freq1 = q.offset;
            gp.freq2 = q.offset - q.SFO1 * q.SW;
            // When p.SI is below half of q.TD, it is replaced by half of q.SI. For example, q.TD
            // 65536 and p.SI 16384 lead to p.SI = q.SI/2.
            if (p.SI < q.TD / 2) { p.SI = q.SI / 2; }
            util.hscale(gp);
            util.rescale(gp, q);
            gp.expt_scale = (gp.dysize) * 0.8 / gp.data_max;
            p.lp = 0;
            // set1D switches to the 1D view, and the active workspace is then flagged as holding
            // data.
            set1D();
            ws[active_ws].has_data = true;
            StatusStripLabel2.Text = "File Opened";
            if (gp.log_on)
            {
                util.log_error(FileName + " Opened", gp.scratch_folder);
            }
        }

        /// <summary>
        /// Opens a Bruker 2D set. acqus fills p/q and acqu2s fills p_f1/q_f1, and failures there
        /// are only reported. Processing parameters come from the first pdata/1..3 folder whose
        /// proc reads, with defaults filled in where none is found. Then the ser is read, and
        /// processed data is optionally loaded.
        /// </summary>
        private void FileOpenBruker_2D(string FileName)
        {
            bool par_read = false;
            bool fid = false;
            bool proc2_read = false;
            bool proc3_read = false;
            bool reconstruct = false;
            util_2D.free_ser(gp);
            util_2D.free_rows(true, true, true, true, gp);
            q.data_path = FileName;
            FileInfo fileInfo01 = null;
            try
            {
                fileInfo01 = new FileInfo(q.data_path);
                q.data_folder = fileInfo01.DirectoryName + sep;
            }
            catch (Exception e) { util.show_and_log("FileOpenBruker_2D(): " + FileName, e.Message); return; }
            // Choosing "2D_rr" redirects the raw read to the sibling "ser" and forces processed
            // data to be loaded further down.
            if (string.Equals(fileInfo01.Name, "2D_rr"))
            {
                reconstruct = true;
                q.data_path = q.data_folder + "ser"; // uses data selected
            }
            gp.display_mode = 3;
            q.par_path = q.data_folder + "acqus"; // uses data selected
            p_f1.REVERSE = false;
            p.REVERSE = false;
            // par_read is overwritten by the acqu2s result, so the later par_read test reflects
            // only that second file.
            par_read = file_util.get_par(q.par_path, p, q, gp);
            if (!par_read)
            {
                util.show_and_log("FileOpenBruker_2D(): cannot read 'acqus': ", q.par_path +
                    "\nPossible wrong data format selected?");
            }
            q.par_path = q.data_folder + "acqu2s"; // uses data selected
            par_read = file_util.get_par(q.par_path, p_f1, q_f1, gp);
            if (!par_read)
            {
                util.show_and_log("FileOpenBruker_2D(): cannot read 'acqu2s': ", q.par_path);
            }
            string temp_par_path;
            // The loop tries pdata/1 to pdata/3 and stops at the first whose "proc" reads. get_SF
            // is called on "procs" on every try, whether or not proc was read. proc2, proc2s and
            // the title are read only for the folder found.
            for (int i = 1; proc2_read == false && i <= 3; i++)
            {
                q.par_path = q.data_folder + "pdata" + sep + i + sep + "proc"; // uses data selected
                q.titlepath = q.data_folder + "pdata" + sep + i + sep + "title";
                temp_par_path = q.data_folder + "pdata" + sep + i + sep + "procs"; // uses data selected
                proc2_read = file_util.get_par(q.par_path, p, q, gp);
                file_util.get_SF(temp_par_path, p, q, gp);
                if (proc2_read)
                {
                    q.par_path = q.data_folder + "pdata" + sep + i + sep + "proc2"; // uses data selected
                    temp_par_path = q.data_folder + "pdata" + sep + i + sep + "proc2s"; // uses data selected
                    proc3_read = file_util.get_par(q.par_path, p_f1, q_f1, gp);
                    file_util.get_SF(temp_par_path, p_f1, q_f1, gp);
                    if (!proc3_read)
                    {
                        util.show_and_log("FileOpenBruker_2D(): cannot read 'acqus2': ", q.par_path);
                    }
                    q.titlepath = q.data_folder + "pdata" + sep + i + sep + "title";

                    try
                    {
                        StreamReader sr = new StreamReader(q.titlepath);
                        gp.plot_title = sr.ReadToEnd();
                        sr.Close();
                    }
                    catch (Exception e) { gp.plot_title = "no title"; util.log_error(e.Message, gp.scratch_folder); }
                }
            }
            // Without F2 processing parameters, SI falls back to TD and SF to SFO1, and the
            // spectrum is centred on zero. For example, SW 10 and SF 600 give offset 3000 and
            // OFFSET 5.
            if (!proc2_read)
            {
                System.Windows.Forms.MessageBox.Show(@"FileOpenBruker_2D(): creating default F2 processing parameters");
                util.log_error(@"FileOpenBruker_2D(): creating default F2 processing parameters"); q.SI = q.TD; p.SI = q.SI;
                q.SF = q.SFO1; p.SF = q.SF; q.hzperpt = q.SW * p.SF / (double)p.SI;
                q.offset = q.SW * q.SF / 2.0; q.OFFSET = (float)(q.SW / 2.0); p.OFFSET = q.OFFSET;
            }
            if (!proc3_read)
            {
                System.Windows.Forms.MessageBox.Show(@"FileOpenBruker_2D(): creating default F1 processing parameters");
                // The F1 defaults also reset the F2 sizes, q.SI and p.SI, to q.TD.
                util.log_error(@"FileOpenBruker_2D(): creating default F1 processing parameters"); q.SI = q.TD; p.SI = q.SI; q_f1.SI = q_f1.TD; p_f1.SI = q_f1.SI;
                q_f1.SF = q_f1.SFO1; p_f1.SF = q_f1.SF;
                q_f1.offset = q_f1.SW * q_f1.SF / 2.0; q_f1.OFFSET = (float)(q_f1.SW / 2.0); p_f1.OFFSET = q_f1.OFFSET;
                q_f1.hzperpt = q_f1.SW * p_f1.SF / (double)p_f1.SI;
            }
            // hzperpt is recomputed only when q.SI is non-zero, using SFO1 and p.SI. A zero q.SI
            // keeps the earlier value.
            if (q.SI != 0) { q.hzperpt = q.SW * q.SFO1 / (double)p.SI; }
            if (q_f1.SI != 0) { q_f1.hzperpt = q_f1.SW * q_f1.SFO1 / (double)p_f1.SI; }
            // The offsets are always recomputed. After the defaults above SF equals SFO1, so the
            // first term is 0 and the offset is half the width.
            q.offset = (q.SFO1 - p.SF) * 1.0e6 + q.SW * q.SFO1 / 2.0;
            q_f1.offset = (q_f1.SFO1 - p_f1.SF) * 1.0e6 + q_f1.SW * q_f1.SFO1 / 2.0;
            /* check frequency not too far off after manually entering
            o1p without adjusting SF */
            if (Math.Abs(q.SF - q.SFO1) / q.SFO1 > 0.1) /* more than 10% out? */
            {
                // Reached when SF and SFO1 differ by more than a tenth of SFO1. For example, SF
                // 500 and SFO1 600 give 100/600 ≈ 0.17. SF then reverts to SFO1 (p.SF from
                // p.SFO1), and the F2 size reverts to TD.
                System.Windows.Forms.MessageBox.Show("FileOpenBruker_2D(): reference frequency out of range (F2)!\nmanual referencing required");
                util.log_error("FileOpenBruker_2D(): reference frequency out of range (F2)!\nmanual referencing required");
                q.SI = q.TD; p.SI = q.SI; q.SF = q.SFO1; p.SF = p.SFO1;
            }
            if (Math.Abs(q_f1.SF - q_f1.SFO1) / q_f1.SFO1 > 0.1)
            {
                System.Windows.Forms.MessageBox.Show("FileOpenBruker_2D(): reference frequency out of range (F1)!\nmanual referencing required");
                util.log_error("FileOpenBruker_2D(): reference frequency out of range (F1)!\nmanual referencing required");
                q_f1.SF = q_f1.SFO1; p_f1.SF = p_f1.SFO1;
            }
            // BYTORDA is zeroed unless the chosen file is named "ser". A "2D_rr" selection keeps
            // its own name, so it is zeroed too.
            if (!string.Equals(fileInfo01.Name, "ser"))
                q.BYTORDA = 0;
            // get_ser takes both dimension pairs. Only a positive return counts as success.
            if (file_util.get_ser(q.data_path, gp, p, q, p_f1, q_f1) > 0)
                fid = true;
            // On a failed ser read the method returns with display_mode 3 and the parameters
            // already loaded.
            if (!fid) { util.show_and_log("FileOpenBruker_2D(): cannot rear 'ser': ", q.data_path); gp.display_mode = 3; return; }
            // A non-zero FnMODE sets MC2 to FnMODE − 1; for example, 6 gives 5. A value of 0
            // leaves MC2 as read.
            if (q_f1.FnMODE != 0)
                p_f1.MC2 = q_f1.FnMODE - 1;
            if (fid)
            {
                if (par_read)
                {
                    util.free_proc(gp);
                    util.alloc_proc(gp, p, q);
                    util.free_calc(gp);
                    util_2D.load_display_2D_ser(0, gp, q);
                    gp.cursor_flag = 0;
                    gp.freq1 = q.offset;
                    gp.freq2 = q.offset - q.SW * q.SFO1;
                    gp.freq1_indirect = q_f1.offset;
                    gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
                    util_2D.calc_scale_factors_2D(gp, q, q_f1);
                }
            }
            // The F1 phase values from the file are sign-inverted, and the q phase values are
            // cleared.
            p_f1.PHC0 = -p_f1.PHC0;
            p_f1.PHC1 = -p_f1.PHC1; q.PHC0 = 0; q.PHC1 = 0;
            p_f1.lp_pred = q_f1.TD;
            p_f1.lp_input = q_f1.TD / 2;
            p.lp = 0; p_f1.lp = 0;
            if (q_f1.TD < 128) p_f1.lp_coef = 8;
            // Each SI is raised to at least half of its TD. For example, TD 2048 with SI 512
            // becomes 1024.
            if (p.SI < q.TD / 2) p.SI = q.TD / 2;
            if (p_f1.SI < q_f1.TD / 2) p_f1.SI = q_f1.TD / 2;
            // Processed data is loaded when auto_load is on or "2D_rr" was chosen. On success,
            // maximum, noise, scale factors and default contour levels are computed, and the view
            // switches to mode 1.
            if (gp.auto_load || reconstruct)
            {
                StatusStripLabel2.Text = "Loading Processed Data";
                StatusStrip.Refresh();
                if (file_util.read_proc_2D(gp, p, p_f1, q, q_f1) > 0)
                {
                    gp.cursor_flag = 0; gp.data_max_2D = util_2D.max_2D(gp, q, q_f1);
                    gp.data_noise = util_2D.noise_2D(gp, q, q_f1); util_2D.calc_scale_factors_2D(gp, q, q_f1);
                    util_2D.calc_default_levels_2D(gp);
                    gp.display_mode = 1; gp.new_2D_view = true;
                }
            }
            if (gp.rows_real == null || !gp.auto_load)
            {
                util.hscale(gp); util.rescale(gp, q); gp.expt_scale = (gp.dysize) * 0.8 / gp.data_max;
            }
            if (gp.a4_paper)
            { if (gp.plot_xsize > 260) gp.plot_xsize = 260; }
            else
              if (gp.plot_xsize > 240) gp.plot_xsize = 240;
            ws[active_ws].has_data = true;
            StatusStripLabel2.Text = "File Opened";
            StatusStrip.Refresh();
            if (gp.log_on)
            {
                util.log_error(FileName + " Opened", gp.scratch_folder);
            }
        }

        /// <summary>
        /// Opens a Bruker 3D set. acqus, acqu2s and acqu3s fill p/q, p_f2/q_f2 and p_f1/q_f1, and
        /// proc, proc2 and proc3 from the first readable pdata/1..3 go to the same pairs. Defaults
        /// and range checks mirror the 2D loader. The ser is buffered, and plane 0 is extracted
        /// into gp.ser.
        /// </summary>
        private void FileOpenBruker_3D(string FileName)
        {
            bool par_read = false;
            bool fid = false;
            bool proc2_read = false;
            bool proc3_read = false;
            bool proc4_read = false;
            util_2D.free_ser(gp);
            util_2D.free_rows(true, true, true, true, gp);
            q.data_path = FileName;
            FileInfo fileInfo01 = null;
            try
            {
                fileInfo01 = new FileInfo(q.data_path);
                q.data_folder = fileInfo01.DirectoryName + sep;
            }
            catch (Exception e) { util.show_and_log("FileOpenBruker_3D():, cannot open: " + FileName, e.Message); return; }
            gp.display_mode = 3; p.REVERSE = false; p_f2.REVERSE = false; p_f1.REVERSE = false;

            q.par_path = q.data_folder + "acqus"; par_read = file_util.get_par(q.par_path, p,
            q, gp);
            if (!par_read)
            { util.show_and_log("FileOpenBruker_3D(): cannot read 'acqus': " + q.par_path); }
            // Each successful parameter read is logged only while gp.log_on is set.
            if (gp.log_on)
            { if (par_read) { util.log_error(q.par_path + " has been read"); } }

            q.par_path = q.data_folder + "acqu2s"; par_read = file_util.get_par(q.par_path, p_f2,
            q_f2, gp);
            if (!par_read)
            { util.show_and_log("FileOpenBruker_3D(): cannot read 'acqu2s': " + q.par_path); }
            if (gp.log_on)
            { if (par_read) { util.log_error(q.par_path + " has been read"); } }

            q.par_path = q.data_folder + "acqu3s"; par_read = file_util.get_par(q.par_path, p_f1,
                q_f1, gp);
            if (!par_read)
            { util.show_and_log("FileOpenBruker_3D(): cannot read 'acqu3s': " + q.par_path); }
            if (gp.log_on)
            { if (par_read) { util.log_error(q.par_path + " has been read"); } }

            string temp_par_path;
            // Only the first folder whose "proc" reads supplies proc2/proc3 and the title. get_SF
            // runs on each try regardless.
            for (int i = 1; proc2_read == false && i <= 3; i++)
            {
                q.par_path = q.data_folder + "pdata" + sep + i + sep + "proc"; // uses data selected
                q.titlepath = q.data_folder + "pdata" + sep + i + sep + "title";
                temp_par_path = q.data_folder + "pdata" + sep + i + sep + "procs"; // uses data selected
                proc2_read = file_util.get_par(q.par_path, p, q, gp);
                if (gp.log_on)
                { if (proc2_read) { util.log_error(q.par_path + " has been read"); } }
                file_util.get_SF(temp_par_path, p, q, gp);
                if (proc2_read)
                {
                    q.par_path = q.data_folder + "pdata" + sep + i + sep + "proc2"; // uses data selected
                    temp_par_path = q.data_folder + "pdata" + sep + i + sep + "proc2s"; // uses data selected
                    proc3_read = file_util.get_par(q.par_path, p_f2, q_f2, gp);
                    if (gp.log_on)
                    { if (proc2_read) { util.log_error(q.par_path + " has been read"); } }
                    file_util.get_SF(temp_par_path, p_f2, q_f2, gp);
                    if (!proc3_read)
                    {
                        util.show_and_log("FileOpenBruker_3D(): cannot read 'proc2': " + temp_par_path);
                    }
                    q.par_path = q.data_folder + "pdata" + sep + i + sep + "proc3"; // uses data selected
                    temp_par_path = q.data_folder + "pdata" + sep + i + sep + "proc3s"; // uses data selected
                    proc4_read = file_util.get_par(q.par_path, p_f1, q_f1, gp);
                    if (gp.log_on)
                    { if (proc2_read) { util.log_error(q.par_path + " has been read"); } }
                    file_util.get_SF(temp_par_path, p_f1, q_f1, gp);
                    // A missing proc3 is only logged. The defaults further down still fill that
                    // dimension.
                    if (!proc4_read)
                    {
                        util.log_error(
                            "FileOpenBruker_3D(): cannot read 'proc3s': " + temp_par_path);
                    }
                    q.titlepath = q.data_folder + "pdata" + sep + i + sep + "title";
                    try
                    {
                        StreamReader sr = new StreamReader(q.titlepath);
                        gp.plot_title = sr.ReadToEnd();
                        sr.Close();
                    }
                    catch (Exception e)
                    { gp.plot_title = "no title"; util.log_error(e.Message, gp.scratch_folder); }
                }
            }
            // Each dimension without processing parameters gets SI = TD, SF = SFO1, an offset of
            // half the width, and hzperpt = SW·SF / SI.
            if (!proc2_read)
            {
                util.show_and_log(@"FileOpenBruker_3D(): creating default X (F3) processing parameters");
                q.SI = q.TD; p.SI = q.SI;
                q.SF = q.SFO1; p.SF = q.SF; q.hzperpt = q.SW * p.SF / (double)p.SI;
                q.offset = q.SW * q.SF / 2.0; q.OFFSET = (float)(q.SW / 2.0); p.OFFSET = q.OFFSET;
            }
            if (!proc3_read)
            {
                util.show_and_log(@"FileOpenBruker_3D(): creating default Z (F2) processing parameters");
                q_f2.SI = q_f2.TD; p_f2.SI = q_f2.SI;
                q_f2.SF = q_f2.SFO1; p_f2.SF = q_f2.SF;
                q_f2.offset = q_f2.SW * q_f2.SF / 2.0; q_f2.OFFSET = (float)(q_f2.SW / 2.0);
                p_f2.OFFSET = q_f2.OFFSET;
                q_f2.hzperpt = q_f2.SW * p_f2.SF / (double)p_f2.SI;
            }
            if (!proc4_read)
            {
                util.show_and_log(@"FileOpenBruker_3D(): creating default Y (F1) processing parameters");
                q_f1.SI = q_f1.TD; p_f1.SI = q_f1.SI;
                q_f1.SF = q_f1.SFO1; p_f1.SF = q_f1.SF;
                q_f1.offset = q_f1.SW * q_f1.SF / 2.0; q_f1.OFFSET = (float)(q_f1.SW / 2.0); p_f1.OFFSET = q_f1.OFFSET;
                q_f1.hzperpt = q_f1.SW * p_f1.SF / (double)p_f1.SI;
            }

            if (q.SI != 0) { q.hzperpt = q.SW * q.SFO1 / (double)p.SI; }
            if (q_f2.SI != 0) { q_f2.hzperpt = q_f2.SW * q_f2.SFO1 / (double)p_f2.SI; }
            if (q_f1.SI != 0) { q_f1.hzperpt = q_f1.SW * q_f1.SFO1 / (double)p_f1.SI; }
            q.offset = (q.SFO1 - p.SF) * 1.0e6 + q.SW * q.SFO1 / 2.0;
            q_f2.offset = (q_f2.SFO1 - p_f2.SF) * 1.0e6 + q_f2.SW * q_f2.SFO1 / 2.0;
            q_f1.offset = (q_f1.SFO1 - p_f1.SF) * 1.0e6 + q_f1.SW * q_f1.SFO1 / 2.0;
            // Any dimension whose SF is more than 10% away from SFO1 reverts to SFO1. The offsets
            // were computed before this check.
            if (Math.Abs(q.SF - q.SFO1) / q.SFO1 > 0.1)
            {
                util.show_and_log("FileOpenBruker_3D(): reference frequency out of range (X dimension)!\nmanual referencing required");
                q.SI = q.TD; p.SI = q.SI; q.SF = q.SFO1; p.SF = p.SFO1;
            }
            if (Math.Abs(q_f2.SF - q_f2.SFO1) / q_f2.SFO1 > 0.1)
            {
                util.show_and_log("FileOpenBruker_3D(): reference frequency out of range (Y dimension)!\nmanual referencing required");
                q_f2.SF = q_f2.SFO1; p_f2.SF = p_f2.SFO1;
            }
            if (Math.Abs(q_f1.SF - q_f1.SFO1) / q_f1.SFO1 > 0.1)
            {
                util.show_and_log("FileOpenBruker_3D(): reference frequency out of range (Z dimension)!\nmanual referencing required");
                q_f1.SF = q_f1.SFO1; p_f1.SF = p_f1.SFO1;
            }
            // The whole ser is buffered first. A return of 0 or less ends the load with
            // display_mode 3.
            if (file_util.get_ser_buffer(q.data_path, gp) > 0)
            {
                fid = true;
            }
            if (!fid)
            { util.show_and_log("FileOpenBruker_3D(): cannot read 'ser': ", q.data_path); gp.display_mode = 3; return; }

            /* now read file */
            try { gp.ser = new double[q_f1.TD, q.TD]; }
            catch (Exception e)
            {
                util.show_and_log("FileOpenBruker_3D(): allocation error " + e.Message);
                return;
            }
            // Plane index 0 is copied from the buffer into gp.ser, which was just sized q_f1.TD by
            // q.TD.
            file_util.get_ser_XZ(0, gp, q, q_f1, q_f2); /* get XZ plane */
            // MC2 for each indirect dimension is FnMODE − 1 when FnMODE is non-zero.
            if (q_f2.FnMODE != 0)
                p_f2.MC2 = q_f2.FnMODE - 1;
            if (q_f1.FnMODE != 0)
                p_f1.MC2 = q_f1.FnMODE - 1;
            if (fid)
            {
                if (par_read)
                {
                    util.free_proc(gp);
                    util.alloc_proc(gp, p, q);
                    util.free_calc(gp);
                    util_2D.load_display_2D_ser(0, gp, q);
                    gp.cursor_flag = 0;
                    gp.freq1 = q.offset;
                    gp.freq2 = q.offset - q.SW * q.SFO1;
                    gp.freq1_indirect = q_f1.offset;
                    gp.freq2_indirect = q_f1.offset - q_f1.SW * q_f1.SFO1;
                    util_2D.calc_scale_factors_2D(gp, q, q_f1);
                }
            }
            // Both indirect phase pairs are sign-inverted, and all q phases are cleared.
            p_f2.PHC0 = -p_f2.PHC0;
            p_f2.PHC1 = -p_f2.PHC1;
            p_f1.PHC0 = -p_f1.PHC0;
            p_f1.PHC1 = -p_f1.PHC1;
            q.PHC0 = 0; q_f2.PHC0 = 0; q_f1.PHC0 = 0; q.PHC1 = 0; q_f2.PHC1 = 0; q_f1.PHC1 = 0;
            p.lp = 0; p_f2.lp = 0; p_f1.lp = 0;
            p_f2.lp_pred = q_f2.TD;
            p_f2.lp_input = q_f2.TD / 2;
            p_f1.lp_pred = q_f1.TD;
            p_f1.lp_input = q_f1.TD / 2;
            if (q_f2.TD < 128) p_f2.lp_coef = 8;
            if (q_f1.TD < 128) p_f1.lp_coef = 8;
            // Every SI is raised to at least half of its TD.
            if (p.SI < q.TD / 2) p.SI = q.TD / 2;
            if (p_f2.SI < q_f2.TD / 2) p_f2.SI = q_f2.TD / 2;
            if (p_f1.SI < q_f1.TD / 2) p_f1.SI = q_f1.TD / 2;
            if (gp.rows_real == null || !gp.auto_load)
            {
                util.hscale(gp); util.rescale(gp, q); gp.expt_scale = (gp.dysize) * 0.8 / gp.data_max;
            }
            if (gp.a4_paper)
            { if (gp.plot_xsize > 260) gp.plot_xsize = 260; }
            else
              if (gp.plot_xsize > 240) gp.plot_xsize = 240;
            StatusStripLabel2.Text = "File Opened";
            StatusStrip.Refresh();
            if (gp.log_on)
            {
                util.log_error(FileName + " Opened", gp.scratch_folder);
            }
        }

        /// <summary>
        /// Opens a JEOL file through jdf_util. The return of the parameter read decides the next
        /// step: 2 reads a time-domain fid (display_mode 3), 1 reads a spectrum (display_mode 0),
        /// and 0 or less aborts.
        /// </summary>
        private void FileOpenJEOL_1D(string FileName)
        {
            FileInfo fileInfo01 = null;
            try
            {
                fileInfo01 = new FileInfo(FileName);
                q.data_folder = fileInfo01.DirectoryName + sep;
            }
            catch (Exception e) { util.show_and_log("FileOpenJEOL_1D(): " + q.data_folder, e.Message); return; }
            q.data_path = FileName;

            /* now read in file parameters */
            int ret = jdf_util.get_jdf_pars(q.data_path,
                    gp,
                    p,
                    p_f1,
                    q,
                    q_f1);
            // A return of 0 or less means the parameters could not be read. The view is reset and
            // the cursor restored.
            if (ret <= 0)
            {
                util.show_and_log("FileOpenJEOL_1D(): cannot open JEOL parameter file: ", q.data_path +
                "\nPossible wrong data format selected");
                gp.display_mode = 0; this.Cursor = Cursors.Default; return;
            }
            // Other positive returns besides 1 and 2 read no data and fall through to the display
            // setup.
            if (ret == 2)
            {
                gp.display_mode = 3; util.free_fid(gp);
                if (jdf_util.get_jdf_fid_1D(q.data_path, gp, q) <= 0)
                {
                    util.show_and_log("FileOpenJEOL_1D(): cannot open JEOL fid file: ", q.data_path);
                    gp.display_mode = 0; this.Cursor = Cursors.Default;
                    return;
                }
            }
            if (ret == 1)
            {
                gp.display_mode = 0;
                if (jdf_util.get_jdf_spect_1D(q.data_path, gp, q) <= 0)
                {
                    util.show_and_log("FileOpenJEOL_1D(): cannot open JEOL spectrum` file: ", q.data_path);
                    gp.display_mode = 0; this.Cursor = Cursors.Default;
                    return;
                }
            }

            // freq1 takes q.offset, and freq2 ends as q.offset − SFO1·SW. For example, 5000 −
            // 500·20 = −5000.
            gp.freq1 = q.offset;
            if (gp.display_mode == 3)
                gp.freq2 = q.offset - q.TD * q.hzperpt;
            gp.freq2 = q.offset - q.SFO1 * q.SW;

            /* set display limits */
            util.hscale(gp);
            // Unlike the Bruker loaders, expt_scale is not recomputed here.
            util.rescale(gp, q);

            /* go to 1D display view mode */
            p.lp = 0; set1D();
            ws[active_ws].has_data = true;

            StatusStripLabel2.Text = "File Opened";
            if (gp.log_on)
            {
                // This log call passes no scratch folder, unlike the other loaders.
                util.log_error(FileName + " Opened");
            }
        }
    }
}
