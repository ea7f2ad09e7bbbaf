using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    /// <summary>
    /// The stand-ins for the outside simulators (stubs/), run through the cmd.exe stand-in with the
    /// command lines the program builds, on files the program's writers made, read back by its readers.
    /// </summary>
    public class SimulatorTests
    {
        static readonly char sep = SW_main.sep;
        static readonly string module = ModuleFolder();

        // stubs/bin, where the stand-ins are built, found above the test assembly.
        static string ModuleFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "bin")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", "bin");
        }

        /// <summary>Runs "cmd.exe args" under mono in the folder dir, within the default timeout.</summary>
        static void Cmd(string args, string dir)
        {
            var psi = new ProcessStartInfo("mono", "\"" + module + sep + "cmd.exe\" " + args)
                { UseShellExecute = false, WorkingDirectory = dir };
            using (Process proc = Process.Start(psi))
                Assert.True(proc.WaitForExit(10000));
        }

        static sim_par Spins(params object[] typeFreqLabel)
        {
            var sp = new sim_par();
            ss_util.init_sim(sim_par.MAX_SHIFTS, sp);
            sp.n_shifts = typeFreqLabel.Length / 3;
            for (int i = 0; i < sp.n_shifts; i++)
            {
                sp.shifts[i].type = (string)typeFreqLabel[3 * i];
                sp.shifts[i].freq = (double)typeFreqLabel[3 * i + 1];
                sp.shifts[i].label = (string)typeFreqLabel[3 * i + 2];
                sp.shifts[i].species = "1H";
            }
            return sp;
        }

        static data_par Pars()
        {
            return new data_par { SI = 4096, SW = 10.0, SF = 400.0, SFO1 = 400.0, offset = 2000.0, hzperpt = 4000.0 / 4096 };
        }

        /// <summary>
        /// Writes the spin system and the command file as the Simulation menu does, runs sim_main.exe and
        /// reads TRANS01 back; returns what get_trans returned.
        /// </summary>
        static int Nummrit(string dir, global_par gp, sim_par sp, data_par q)
        {
            ss_util.write_spins(dir + sep + "spin_system", gp, sp, q);
            File.WriteAllLines(dir + sep + "sim_file", new[] { "spin_system", "sim_out.txt", "TRANS01", "asn_trans" }
                .Select(f => dir + sep + f));
            File.Delete(dir + sep + "TRANS01");
            Cmd(string.Format("/c\"{0}{1}sim_main.exe\" {2}{1}sim_file", module, sep, dir), dir);
            int n = 0;
            Env.ClosingMessageBoxes(() => n = ss_util.get_trans(dir + sep + "TRANS01", gp, sp, q, q));
            return n;
        }

        [Fact]
        public void AB_system_gives_its_four_lines_at_the_textbook_positions_and_intensities()
        {
            string dir = Env.Setup();
            global_par gp = SW_main.gp;
            sim_par sp = Spins("1", 1100.0, "A", "1", 1000.0, "B");
            sp.j_coupling.value[0, 1] = 10.0;
            Assert.Equal(4, Nummrit(dir, gp, sp, Pars()));

            // centre 1050, D = sqrt(dnu^2 + J^2): lines at 1050 +- (D +- J)/2, inner ones 1 + J/D, outer 1 - J/D
            double d = Math.Sqrt(100.0 * 100.0 + 10.0 * 10.0);
            double[] at = { 1050 - (d + 10) / 2, 1050 - (d - 10) / 2, 1050 + (d - 10) / 2, 1050 + (d + 10) / 2 };
            for (int i = 0; i < 4; i++)
                Assert.Equal(at[i], gp.calc_peaks[i].calc_freq, 4);
            double ratio = (1 + 10 / d) / (1 - 10 / d);
            Assert.Equal(ratio, gp.calc_peaks[1].intensity / gp.calc_peaks[0].intensity, 4);
            Assert.Equal(ratio, gp.calc_peaks[2].intensity / gp.calc_peaks[3].intensity, 4);
        }

        [Fact]
        public void Fit_moves_a_flagged_shift_onto_its_assigned_line()
        {
            string dir = Env.Setup();
            global_par gp = SW_main.gp;
            data_par q = Pars();
            sim_par sp = Spins("1", 1100.0, "A", "1", 1000.0, "B");
            sp.j_coupling.value[0, 1] = 10.0;
            Nummrit(dir, gp, sp, q);
            transitions outer = gp.calc_peaks[3];  // 1105.25 Hz, assigned at 1108
            outer.obs_freq = 1108.0;
            ss_util.put_trans(dir + sep + "asn_trans", gp, sp);
            sp.optmiz = 1;
            sp.shifts[0].iterate = true;

            Nummrit(dir, gp, sp, q);
            Assert.Equal(1108.0, gp.calc_peaks.Take(sp.n_trans).Single(t => t.trans_no == outer.trans_no).calc_freq, 3);
            Assert.Equal(1, ss_util.get_opt(dir + sep + "TRANS01", gp, q, sp));
            // 1108 = (vA + 1000)/2 + (sqrt((vA - 1000)^2 + 100) + 10)/2
            Assert.Equal(1000 + (206.0 * 206.0 - 100) / 412, sp.shifts[0].freq, 3);
        }

        [Fact]
        public void Oversized_system_is_refused_with_no_TRANS01()
        {
            string dir = Env.Setup();
            sim_par sp = Spins("3", 1100.0, "A", "3", 1000.0, "B", "2*2", 500.0, "C");
            Assert.Equal(-1, Nummrit(dir, SW_main.gp, sp, Pars()));
            Assert.False(File.Exists(dir + sep + "TRANS01"));
            Assert.Contains("at most 9", File.ReadAllText(dir + sep + "sim_out.txt"));
        }

        [Theory]
        [InlineData("dnmr3")]
        [InlineData("mexico")]
        public void Two_site_exchange_gives_two_lines_when_slow_and_one_when_fast(string program)
        {
            string dir = Env.Setup();
            global_par gp = SW_main.gp;
            data_par q = Pars();
            Directory.CreateDirectory(dir + sep + "C:" + sep + "Temp");
            foreach (double rate in new[] { 1.0, 1.0e5 })
            {
                sim_par sp = Spins("1", 1100.0, "A", "1", 900.0, "B");
                sp.calc_mode = sim_par.DNMR;
                sp.ie[2, 1] = 2;
                sp.ie[2, 2] = 1;
                sp.t2 = 0.2;
                sp.rc[1, 2] = rate;
                ss_util.write_spins(dir + sep + "spin_system", gp, sp, q);  // also dnmr.mch and mexico.mch
                int read;
                if (program == "dnmr3")
                {
                    Cmd(string.Format("/c\"{0}{1}dnmr3.exe\" <{2}{1}dnmr.mch >{2}{1}sim_out.txt", module, sep, dir), dir);
                    read = ss_util.get_sim(dir + sep + "C:" + sep + "Temp" + sep + "dnmr.out", gp, sp, q, q);
                }
                else
                {
                    Cmd(string.Format("/c\"{0}{1}mexico.exe\" {2}{1}mexico.mch {2}{1}mex_out.txt {2}{1}mex_1r >{2}{1}sim_out.txt",
                                      module, sep, dir), dir);
                    read = ss_util.get_1r(dir + sep + "mex_1r", gp, q, q) / 4;
                }
                Assert.Equal(q.SI, read);

                double[] y = gp.calc_array;
                double max = y.Max();
                int[] peaks = Enumerable.Range(1, q.SI - 2)
                    .Where(i => y[i] > y[i - 1] && y[i] >= y[i + 1] && y[i] > 0.5 * max).ToArray();
                double[] expected = rate < 10 ? new[] { 1100.0, 900.0 } : new[] { 1000.0 };
                Assert.Equal(expected.Select(f => util.freq_to_index(f, q)), peaks);
            }
        }
    }
}
