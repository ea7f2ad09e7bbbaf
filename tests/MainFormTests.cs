using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    /// <summary>
    /// The main form as the program starts it, driven through its own handlers (private ones through
    /// reflection) on a Bruker 1D data set of two lines, 1000 Hz (amplitude 2) and -1500 Hz
    /// (amplitude 1, unless the test moves it) from the 400 MHz carrier, or on a data set the test
    /// writes itself. Message boxes the handlers open are closed and counted.
    /// </summary>
    public partial class MainFormTests : IDisposable
    {
        const double Big = 1000.0, Small = -1500.0;
        readonly string cwd = Environment.CurrentDirectory, dir;
        readonly SW_main form;
        int shown;  // message boxes

        public MainFormTests()
        {
            dir = Env.Setup();
            // With no stored settings the scratch folder is "C:" + sep + "Temp", under Mono a path
            // relative to the working folder; it exists there, so the start asks nothing.
            Directory.CreateDirectory(Path.Combine(dir, "C:", "Temp"));
            Environment.CurrentDirectory = dir;
            form = new SW_main(new string[0]);
        }

        /// <summary>
        /// Disposed, not closed: closing asks to confirm and stores the settings and recent files in
        /// the user's registry.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            form.Dispose();
            Environment.CurrentDirectory = cwd;
        }

        global_par gp { get { return SW_main.gp; } }
        data_par q { get { return form.q; } }
        int Index(double f) { return util.freq_to_index(f, q); }

        void Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
            shown += Env.ClosingMessageBoxes(() => m.Invoke(target, args));
        }

        void Click(string handler) { Call(form, handler, form, EventArgs.Empty); }

        /// <summary>Runs the handler, whose file dialog is answered with file.</summary>
        void ClickChoosing(string handler, string file)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            shown += Env.ClosingMessageBoxes(() => m.Invoke(form, new object[] { form, EventArgs.Empty }), file);
        }

        /// <summary>A button of the open dialog of type T.</summary>
        void Press<T>(string handler) where T : Form
        {
            T dlg = Application.OpenForms.OfType<T>().Single();
            Call(dlg, handler, dlg, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the handler; the modal dialog of type T it opens is filled by fill and closed with
        /// OK, any other modal form (a message box) is closed and counted.
        /// </summary>
        void Answer<T>(string handler, Action<T> fill) where T : Form
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            shown += Env.ClosingMessageBoxes(() => m.Invoke(form, new object[] { form, EventArgs.Empty }), answer: f =>
            {
                if (!(f is T)) return false;
                fill((T)f);
                f.DialogResult = DialogResult.OK;
                return true;
            });
        }

        static T Member<T>(Form dlg, string name)
        {
            return (T)dlg.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        }

        /// <summary>A left click on the spectrum at frequency f (Hz).</summary>
        void ClickAt(double f)
        {
            int x = (int)Math.Round((gp.freq1 - f) / gp.hzperpix);
            Call(form, "DrawingPanel_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, x, 100, 0));
        }

        double Absorption(double f)  // real part over magnitude at the line
        {
            int k = Index(f);
            return gp.data_array[k] / Math.Sqrt(gp.data_array[k] * gp.data_array[k] + gp.i_data_array[k] * gp.i_data_array[k]);
        }

        /// <summary>
        /// Writes the data set (phase error phi degrees, an offset under the spectrum from the first
        /// point), opens it through OpenSelectedFile and processes it with the Process button.
        /// </summary>
        void OpenAndProcess(double phi = 0.0, double offset = 0.0, double small = Small)
        {
            const int td = 4096;
            string exp = Path.Combine(dir, "1");
            Directory.CreateDirectory(Path.Combine(exp, "pdata", "1"));
            Env.WritePars(Path.Combine(exp, "acqus"), "TD", td.ToString(), "SW", "20.0", "SFO1", "400.0",
                "AQ_mod", "3", "BYTORDA", "0", "DECIM", "1", "DTYPA", "0");
            Env.WritePars(Path.Combine(exp, "pdata", "1", "procs"), "SI", "4096", "SF", "400.0",
                "WDW", "1", "LB", "1.0", "PH_mod", "0");
            var fid = new double[td];
            for (int k = 0; k < td / 2; k++)
                foreach (double nu in new[] { Big, small })
                {
                    double t = k / 8000.0, a = (nu == Big ? 2e5 : 1e5) * Math.Exp(-t * 10.0);
                    double w = 2 * Math.PI * nu * t + phi * Math.PI / 180;
                    fid[2 * k] += a * Math.Cos(w);
                    fid[2 * k + 1] += a * Math.Sin(w);
                }
            fid[0] += offset;
            Env.WriteInts(Path.Combine(exp, "fid"), fid);
            Call(form, "OpenSelectedFile", Path.Combine(exp, "fid"));
            Assert.Equal(td, q.TD);
            Assert.Equal(3, gp.display_mode);  // the FID
            Click("ProcessButton_Click");
        }

        /// <summary>
        /// n complex points (re, im, ...) of a line nu Hz from the carrier, dwell 1/sw, decaying at
        /// 10/s; sign -1 stores it as cos - i sin.
        /// </summary>
        static IEnumerable<double> Fid(int n, double sw, double nu, double sign = 1)
        {
            return Enumerable.Range(0, 2 * n).Select(k =>
            {
                double t = k / 2 / sw, w = 2 * Math.PI * nu * t;
                return 1e5 * Math.Exp(-t * 10.0) * (k % 2 == 0 ? Math.Cos(w) : sign * Math.Sin(w));
            });
        }

        /// <summary>A Bruker 2D data set in folder name, its cross peak at nu2 and -781.25 Hz, opened.</summary>
        void Open2D(string name, double nu2)
        {
            string folder = Directory.CreateDirectory(Path.Combine(dir, name)).FullName;
            Call(form, "OpenSelectedFile", Path.Combine(Env.WriteBruker2D(folder, nu2, -781.25), "ser"));
        }

        static int PeakColumn(float[,] rows)
        {
            int col = 0, row = 0;
            for (int i = 0; i < rows.GetLength(0); i++)
                for (int j = 0; j < rows.GetLength(1); j++)
                    if (rows[i, j] > rows[row, col]) { row = i; col = j; }
            return col;
        }

        [Fact]
        public void Form_starts_with_its_menus()
        {
            var menus = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().ToList();
            Assert.Equal(new[] { "File", "Edit", "View", "Options", "Spin System", "Simulation", "Processing", "Peak Pick", "Help" },
                menus.Select(m => m.Text.Replace("&", "")));
            Assert.All(menus, m => Assert.NotEmpty(m.DropDownItems));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Opened_and_processed_data_set_has_its_lines_at_their_frequencies()
        {
            OpenAndProcess();
            Assert.Equal(0, gp.display_mode);
            Assert.Equal(Index(Big), Env.MaxIndex(gp.data_array, q.SI));
            Assert.Equal(0.5, gp.data_array[Index(Small)] / gp.data_array[Index(Big)], 2);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Phase_dialog_applies_the_phase_that_puts_the_lines_in_absorption()
        {
            OpenAndProcess(phi: 60.0);
            Assert.Equal(0.5, Absorption(Big), 2);  // cos 60
            Click("PhaseButton_Click");
            Member<NumericUpDown>(Application.OpenForms.OfType<PhaseDialog>().Single(), "Ph0NumericUpDown").Value = -60;
            Assert.True(gp.phase_mode);
            Press<PhaseDialog>("button_Apply_Click");
            Assert.False(gp.phase_mode);
            Assert.Equal(-60.0, q.PHC0, 6);
            Assert.Equal(1.0, Absorption(Big), 3);
            Assert.Equal(1.0, Absorption(Small), 3);
        }

        [Fact]
        public void Baseline_points_set_with_the_mouse_and_a_polynomial_remove_an_offset()
        {
            OpenAndProcess(offset: 1e7);
            Func<double> level = () => Enumerable.Range(Index(3000), Index(2000) - Index(3000)).Average(i => gp.data_array[i]);
            double before = level();
            Assert.True(before > 0.02 * gp.data_max);
            Click("BL_PointButton_Click");
            foreach (double f in new[] { 3500.0, 2500.0, 2000.0, 0.0, -500.0, -2500.0, -3500.0 }) ClickAt(f);
            Click("BL_PointButton_Click");
            Assert.Equal(7, gp.n_bl_pts);
            Click("MenuProcessingABS_LS_Click");
            Assert.True(Math.Abs(level()) < 0.01 * before);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Peak_picking_finds_both_lines()
        {
            OpenAndProcess();
            Click("MenuPeakPickPP_Click");
            Assert.Equal(1, shown);  // the count found
            Assert.Equal(2, gp.n_peaks);
            Assert.Equal(new[] { Index(Big), Index(Small) }, gp.peaks.Take(2).Select(pk => Index(pk.freq)).OrderBy(i => i));
            // One picked by hand (right click) at the first point, where no line is, stays there.
            Call(form, "DrawingPanel_MouseUp", form, new MouseEventArgs(MouseButtons.Right, 1, 0, 100, 0));
            Assert.Equal(3, gp.n_peaks);
            Assert.Equal(gp.freq1, gp.peaks[2].freq);
        }

        [Fact]
        public void Integral_regions_set_with_the_mouse_measure_the_lines_and_are_stored()
        {
            OpenAndProcess();
            Click("IntegrateButton_Click");
            foreach (double f in new[] { Big + 100, Big - 100, Small + 100, Small - 100 }) ClickAt(f);
            Call(form, "DrawingPanel_Paint", form, null);  // the integrals are measured as they are drawn
            Assert.Equal(2, gp.n_integrals);
            Assert.Equal(2.0, gp.integrals[0].value / gp.integrals[1].value, 2);
            double scale = gp.integ_scale;
            Press<IntegDialog>("integ_scale_up_Click");
            Assert.Equal(2 * scale, gp.integ_scale);
            double start = gp.integrals[0].start;
            Press<IntegDialog>("integ_close_Click");  // leaves integration mode and stores the regions
            Assert.False(gp.integ_mode);
            Click("IntegrateButton_Click");
            Press<IntegDialog>("integ_delete_all_Click");
            Press<IntegDialog>("integ_read_Click");
            Assert.Equal(2, gp.n_integrals);
            Assert.Equal(start, gp.integrals[0].start, 2);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Processed_data_saved_are_read_back()
        {
            OpenAndProcess();
            double[] saved = gp.data_array.Take(q.SI).ToArray();
            gp.integ_scale = 0.25;
            Click("MenuFileSaveProcessed_Click");
            Assert.True(File.Exists(q.data_folder + "spectrum.dx"));
            Array.Clear(gp.data_array, 0, q.SI);
            gp.integ_scale = 1.0;
            Click("MenuFileReadProcessed_Click");
            Assert.Equal(saved, gp.data_array.Take(q.SI));
            Assert.Equal(0.25, gp.integ_scale);
            Call(form, "OpenSelectedFile", q.data_folder + "spectrum.dx");  // JCAMP-DX beside acqus
            Assert.Equal(4, q.data_type);
            Assert.Equal(Index(Big), Env.MaxIndex(gp.data_array, q.SI));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void A_SIMPSON_fid_read_after_a_2D_data_set_is_processed_as_1D()
        {
            Open2D("2D", 976.5625);
            Assert.Equal(1, q.data_mode);
            string fid = Path.Combine(dir, "line.fid");  // the reader takes the first column as imaginary
            File.WriteAllLines(fid, new[] { "SIMP", "NP=1024", "SW=8000", "TYPE=FID", "DATA" }
                .Concat(Enumerable.Range(0, 1024).Select(k => new { w = 2 * Math.PI * Big * k / 8000.0, a = Math.Exp(-k / 200.0) })
                    .Select(z => string.Format(CultureInfo.InvariantCulture, "{0} {1}", z.a * Math.Sin(z.w), z.a * Math.Cos(z.w))))
                .Concat(new[] { "END" }));
            ClickChoosing("MenuFileReadSimpsonFID_Click", fid);
            Assert.Equal(0, q.data_mode);
            Click("ProcessButton_Click");
            Assert.Equal(Index(Big), Env.MaxIndex(gp.data_array, q.SI));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Workspaces_keep_their_own_data_sets_and_Dual_2D_draws_another_beside()
        {
            Open2D("A", 976.5625);
            Click("ProcessButton_Click");
            Assert.Equal(Index(976.5625), PeakColumn(gp.rows_real));
            Member<ToolStripButton>(form, "WS2_Button").PerformClick();
            Assert.Null(gp.rows_real);  // workspace 2 starts empty
            Open2D("B", -1484.375);
            Click("ProcessButton_Click");
            Member<ToolStripComboBox>(form, "ToolBarWorkSpace").SelectedIndex = 0;
            Assert.Equal(Path.Combine(dir, "A") + Path.DirectorySeparatorChar, q.data_folder);
            Assert.Equal(Index(976.5625), PeakColumn(gp.rows_real));
            Call(form, "Dual_WS_Click", Member<ToolStripMenuItem>(form, "Dual_WS2"), EventArgs.Empty);
            Assert.True(gp.overlay_2D);
            Assert.Equal(Index(-1484.375), PeakColumn(SW_main.second_2D.rows_real));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Rows_picked_on_a_2D_map_are_kept_up_to_the_limit()
        {
            Open2D("2D", 976.5625);
            Click("ProcessButton_Click");
            Call(form, "DrawingPanel_Paint", form, null);
            var click = new MouseEventArgs(MouseButtons.Right, 1, gp.left_2D + gp.xsize_2D / 2, (gp.top_2D + gp.dysize - gp.bottom_2D) / 2, 0);
            for (int k = 0; k <= SW_main.MAX_BOXES; k++)
                Call(form, "DrawingPanel_MouseUp", form, click);
            Assert.Equal(SW_main.MAX_BOXES, gp.nslices);
            Assert.Equal(SW_main.MAX_BOXES - 1, gp.active_slice);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Typed_commands_set_the_line_broadening_and_process()
        {
            OpenAndProcess();
            Click("MenuViewCommandLine_Click");
            foreach (string command in new[] { "lb 20", "proc" })
            {
                Member<TextBox>(Application.OpenForms.OfType<CommandLine>().Single(), "CommandLineTB").Text = command;
                Press<CommandLine>("EnterButton_Click");
            }
            Assert.Equal(20.0, q.LB);
            Assert.Equal(Index(Big), Env.MaxIndex(gp.data_array, q.SI));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Overlapping_lines_are_deconvolved_to_their_places_and_widths()
        {
            const double Near = Big + 12.0, Width = 10.0 / Math.PI + 1.0;  // FWHM of decay 10/s with LB 1 Hz
            OpenAndProcess(small: Near);
            ClickAt(Big + 60); ClickAt(Near - 60);
            Click("ZoomButton_Click");  // the optimisation steps and the deviation go by the view
            Click("MenuSimulationDECON_Click");
            Click("MenuPeakPickPP_Click");
            Assert.Equal(2, gp.n_peaks);
            Click("MenuSimulationCopyPicked_Click");
            // Ticked as in Edit Decon: Copy Picked leaves the peaks' iterate flags unset.
            foreach (peak_info pk in gp.decon_peaks.Take(gp.n_decon_peaks))
                pk.freq_iterate = pk.intensity_iterate = pk.width_iterate = true;
            Click("MenuSimulationDeconPanel_Click");
            Press<DeconDialog>("OptimizeButton_Click");
            var fit = gp.decon_peaks.Take(gp.n_decon_peaks).OrderBy(pk => pk.freq).ToList();
            Assert.Equal(Big, fit[0].freq, q.hzperpt);
            Assert.Equal(Near, fit[1].freq, q.hzperpt);
            Assert.All(fit, pk => Assert.Equal(Width, pk.width, q.hzperpt));  // from 1 Hz
        }

        [Fact]
        public void Bruker_3D_processed_in_XY_and_Z_has_its_peak_in_its_plane_and_place()
        {
            // X (acqus), Y (acqu2s) and Z (acqu3s, the plane) 8000 Hz wide at 400 MHz, Y and Z as
            // States pairs; the ser runs Z outermost, X innermost.
            string exp = Path.Combine(dir, "1"), pdata = Path.Combine(exp, "pdata", "1");
            Directory.CreateDirectory(pdata);
            int[] td = { 128, 16, 16 }, si = { 128, 32, 32 };
            double[] nu = { 1000.0, 2000.0, -1000.0 };
            string[] dim = { "", "2", "3" };
            for (int d = 0; d < 3; d++)
            {
                Env.WritePars(Path.Combine(exp, "acqu" + dim[d] + "s"), "TD", td[d].ToString(), "SW", "20.0",
                    "SFO1", "400.0", "AQ_mod", "3", "BYTORDA", "0", "DECIM", "1", "FnMODE", "4");
                foreach (string name in new[] { "proc" + dim[d], "proc" + dim[d] + "s" })
                    Env.WritePars(Path.Combine(pdata, name), "SI", si[d].ToString(), "SF", "400.0", "WDW", "0", "PH_mod", "0");
            }
            Func<int, int, double> cosSin = (k, d) =>  // point k of axis d: cos, sin, cos, sin, ...
                (k % 2 == 0 ? (Func<double, double>)Math.Cos : Math.Sin)(2 * Math.PI * nu[d] * (k / 2) / 8000.0);
            Func<int, IEnumerable<int>> upTo = n => Enumerable.Range(0, n);
            Env.WriteInts(Path.Combine(exp, "ser"), from z in upTo(td[2]) from y in upTo(td[1]) from x in upTo(td[0])
                                                    select 1e6 * cosSin(z, 2) * cosSin(y, 1) * cosSin(x, 0));
            Call(form, "OpenSelectedFile", Path.Combine(exp, "ser"));
            Assert.Equal(2, q.data_mode);
            Click("MenuProcessing3D_ProcessXY_Click");
            Click("MenuProcessing3D_ProcessZ_Click");
            float[,,] cube = Proc_3D.XYZ;
            var top = (from x in upTo(si[0]) from y in upTo(si[1]) from z in upTo(si[2])
                       orderby cube[x, y, z] descending select new[] { x, y, z }).First();
            Assert.Equal(new[] { Index(nu[0]), util.freq_to_index(nu[1], form.q_f2), util.freq_to_index(nu[2], form.q_f1) }, top);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Varian_fid_opened_and_processed_has_its_line_at_its_frequency()
        {
            // procpar (a name line, then count and value): 400 MHz, 2048 complex points over 8000 Hz,
            // the carrier in the middle. The fid is big endian: a file header of 8 words (1 block), a
            // block header of 7 (status 4: 32-bit integers), then the points, the imaginary ones with
            // Varian's sign.
            string exp = Path.Combine(dir, "v.fid");
            Directory.CreateDirectory(exp);
            File.WriteAllText(Path.Combine(exp, "procpar"),
                "sfrq\n1 400.0\nnp\n1 4096\nfn\n1 4096\nsw\n1 8000.0\nrfl\n1 4000.0\nrfp\n1 0\n");
            var headers = new double[15];
            headers[0] = 1; headers[8] = 4;
            Env.WriteInts(Path.Combine(exp, "fid"), headers.Concat(Fid(2048, 8000.0, Big, -1)), bigEndian: true);
            Call(form, "OpenSelectedFile", Path.Combine(exp, "fid"));
            Assert.Equal(1, q.data_type);
            Click("ProcessButton_Click");
            Assert.Equal(Index(Big), Env.MaxIndex(gp.data_array, q.SI));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Varian_2D_stopped_early_opens_with_the_increments_it_holds()
        {
            // ni 4 (8 FIDs), but the acquisition stopped after 2: its file holds two blocks.
            string exp = Path.Combine(dir, "v2.fid");
            Directory.CreateDirectory(exp);
            File.WriteAllText(Path.Combine(exp, "procpar"), "sfrq\n1 400.0\nnp\n1 512\nfn\n1 512\nsw\n1 8000.0\n" +
                "rfl\n1 4000.0\nrfp\n1 0\nni\n1 4\nsw1\n1 4000.0\nrfl1\n1 2000.0\nrfp1\n1 0\n");
            var fileHeader = new double[8];
            fileHeader[0] = 8;
            var blockHeader = new double[7];
            blockHeader[0] = 4;  // status 4 in the second half of the first word: 32-bit integers
            var fid = Fid(256, 8000.0, Big, -1).ToArray();
            Env.WriteInts(Path.Combine(exp, "fid"), fileHeader.Concat(blockHeader).Concat(fid).Concat(blockHeader).Concat(fid), bigEndian: true);
            Call(form, "OpenSelectedFile", Path.Combine(exp, "fid"));
            Assert.Equal(1, q.data_mode);
            Assert.Equal(3, gp.display_mode);  // the FIDs
            Assert.Equal(fid[0], gp.ser[1, 0], 0);
            Assert.Equal(0.0, gp.ser[2, 0]);
        }
    }
}
