using System;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    /// <summary>
    /// The Simulation menu run on the stand-ins of stubs/bin, with no data set open: the spectrum is
    /// that of the start-up parameters (5000 Hz from 5000 to 0 Hz, 16384 points).
    /// </summary>
    public partial class MainFormTests
    {
        static sim_par sp { get { return SW_main.sp; } }

        /// <summary>
        /// Two protons A (a Hz) and B (b Hz) coupled by j Hz, set as Edit Shifts and Edit J Couplings
        /// set them; the simulators run as the README starts the program, from stubs/bin with cmd.exe
        /// in the working folder.
        /// </summary>
        void TwoSpins(double a, double b, double j)
        {
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(bin.FullName, "stubs", "bin")))
                bin = bin.Parent;
            gp.module_folder = Path.Combine(bin.FullName, "stubs", "bin");
            File.Copy(Path.Combine(gp.module_folder, "cmd.exe"), Path.Combine(dir, "cmd.exe"), true);
            ss_util.init_sim(sim_par.MAX_SHIFTS, sp);
            sp.n_shifts = 2;
            for (int i = 0; i < 2; i++)
            {
                sp.shifts[i].type = "1";
                sp.shifts[i].species = "1H";
                sp.shifts[i].label = i == 0 ? "A" : "B";
            }
            sp.shifts[0].freq = a;
            sp.shifts[1].freq = b;
            sp.j_coupling.value[0, 1] = j;
            SaveSpins();
        }

        /// <summary>The spin system file each Spin System dialog writes on OK.</summary>
        void SaveSpins()
        {
            ss_util.write_spins(gp.scratch_folder + SW_main.sep + "spin_system", gp, sp, q);
        }

        [Fact]
        public void NUMMRIT_gives_the_AB_lines_and_the_fitted_shift_is_loaded()
        {
            TwoSpins(1100.0, 1000.0, 10.0);
            Click("MenuSimulationRunNUMMRIT_Click");
            Assert.Equal(4, sp.n_trans);
            // centre 1050, D = sqrt(dnu^2 + J^2): lines at 1050 +- (D +- J)/2, inner ones 1 + J/D, outer 1 - J/D
            double d = Math.Sqrt(100.0 * 100.0 + 10.0 * 10.0);
            double[] at = { 1050 - (d + 10) / 2, 1050 - (d - 10) / 2, 1050 + (d - 10) / 2, 1050 + (d + 10) / 2 };
            for (int i = 0; i < 4; i++)
                Assert.Equal(at[i], gp.calc_peaks[i].calc_freq, 4);
            double ratio = (1 + 10 / d) / (1 - 10 / d);
            Assert.Equal(ratio, gp.calc_peaks[1].intensity / gp.calc_peaks[0].intensity, 4);
            Assert.Equal(ratio, gp.calc_peaks[2].intensity / gp.calc_peaks[3].intensity, 4);

            // The outer line (1105.25 Hz) assigned at 1108 Hz, shift A flagged, optimisation on.
            gp.calc_peaks[3].obs_freq = 1108.0;
            sp.shifts[0].iterate = true;
            sp.optmiz = 1;
            SaveSpins();
            // An unassigned peak, written under a locale with a decimal comma.
            gp.n_peaks = 1;
            gp.peaks[0] = new peak_info { freq = 1234.5 };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Click("MenuSimulationRunNUMMRIT_Click"); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Contains("1234.50000", File.ReadAllLines(Path.Combine(gp.scratch_folder, "asn_trans")));
            Assert.Equal(1108.0, gp.calc_peaks[3].calc_freq, 3);
            Assert.Equal(1100.0, sp.shifts[0].freq);
            // A blank line in TRANS01 is passed over by both its readers.
            string trans = Path.Combine(gp.scratch_folder, "TRANS01");
            File.WriteAllLines(trans, new[] { "" }.Concat(File.ReadAllLines(trans)));
            Assert.Equal(4, ss_util.get_trans(trans, gp, sp, form.p, q));
            Click("MenuSimulationLoadOptimized_Click");
            // 1108 = (vA + 1000)/2 + (sqrt((vA - 1000)^2 + 100) + 10)/2
            Assert.Equal(1000 + (206.0 * 206.0 - 100) / 412, sp.shifts[0].freq, 3);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Spin_system_read_by_hand_takes_a_line_of_hashes_and_a_shift_with_no_name()
        {
            TwoSpins(1100.0, 1000.0, 10.0);
            string file = Path.Combine(dir, "by_hand");
            File.WriteAllLines(file, new[] { "####" }.Concat(File.ReadAllLines(gp.scratch_folder + SW_main.sep + "spin_system")
                .Select(line => line.Replace("  name=B", "").Replace("j(A,B)", "12"))));
            ss_util.init_sim(sim_par.MAX_SHIFTS, sp);
            ClickChoosing("MenuFileReadSpinSystem_Click", file);
            Assert.Equal(2, sp.n_shifts);
            Assert.Equal("A", sp.shifts[0].label);
            Assert.Equal(1000.0, sp.shifts[1].freq);
            Assert.Equal(10.0, sp.j_coupling.value[0, 1]);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Simulated_spectrum_read_back_passes_over_a_blank_line()
        {
            string file = Path.Combine(dir, "dnmr.out");
            File.WriteAllLines(file, new[] { "10.0 0.5", "", "5.0 1.0", "0.0 0.25" });
            ss_util.init_sim(sim_par.MAX_SHIFTS, sp);
            Assert.Equal(3, ss_util.get_sim(file, gp, sp, form.p, q));
            Assert.Equal(new[] { 5e6, 1e7, 2.5e6 }, gp.calc_array.Take(3));
            Assert.Equal(10.0, sp.swidth);
        }

        [Theory]
        [InlineData("MenuSimulationRunDNMR3_Click")]
        [InlineData("MenuSimulationRunMexico_Click")]
        public void Two_site_exchange_gives_two_lines_when_slow_and_one_when_fast(string handler)
        {
            foreach (double rate in new[] { 1.0, 1.0e5 })
            {
                TwoSpins(1100.0, 900.0, 0.0);
                Click("MenuSimulationDNMR_Click");
                sp.ie[2, 1] = 2;  // A and B swap places
                sp.ie[2, 2] = 1;
                sp.t2 = 0.2;
                sp.rc[1, 2] = rate;
                SaveSpins();  // in DNMR mode also dnmr.mch and mexico.mch
                Click(handler);
                double[] y = gp.calc_array;
                double max = y.Take(q.SI).Max();
                int[] peaks = Enumerable.Range(1, q.SI - 2)
                    .Where(i => y[i] > y[i - 1] && y[i] >= y[i + 1] && y[i] > 0.5 * max).ToArray();
                double[] expected = rate < 10 ? new[] { 1100.0, 900.0 } : new[] { 1000.0 };
                Assert.Equal(expected.Select(Index), peaks);
            }
            Assert.Equal(0, shown);
        }
    }
}
