using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    /// <summary>Stacked traces: a processed Bruker array and the View menu's copies.</summary>
    public partial class MainFormTests
    {
        [Fact]
        public void Bruker_array_processed_and_integrated_as_a_stack_keeps_its_amplitudes()
        {
            // A ser of three FIDs of the line at Big, amplitudes 1:2:3, opened as a 2D data set.
            const int td = 2048;
            string exp = Path.Combine(dir, "1"), pdata = Path.Combine(exp, "pdata", "1");
            Directory.CreateDirectory(pdata);
            Env.WritePars(Path.Combine(exp, "acqus"), "TD", td.ToString(), "SW", "20.0", "SFO1", "400.0",
                "AQ_mod", "3", "BYTORDA", "0", "DECIM", "1", "DTYPA", "0");
            Env.WritePars(Path.Combine(exp, "acqu2s"), "TD", "3", "SW", "20.0", "SFO1", "400.0");
            foreach (string name in new[] { "proc", "procs", "proc2", "proc2s" })
                Env.WritePars(Path.Combine(pdata, name), "SI", name.StartsWith("proc2") ? "4" : "2048", "SF", "400.0", "WDW", "0", "PH_mod", "0");
            Env.WriteInts(Path.Combine(exp, "ser"), from n in Enumerable.Range(1, 3) from x in Fid(td / 2, 8000.0, Big) select n * x);
            Call(form, "OpenSelectedFile", Path.Combine(exp, "ser"));
            Assert.Equal(1, q.data_mode);
            Click("MenuProcessingProcessArrayBruker_Click");
            Assert.Equal(3, gp.n_traces);
            Click("IntegrateButton_Click");
            ClickAt(Big + 100); ClickAt(Big - 100);
            Assert.Equal(1, gp.n_integrals);
            Click("MenuPeakPick_IntegrateStack_Click");
            // The list is handed to the desktop's viewer; with none an error box says so.
            Assert.True(shown <= 1);
            // The alternate layout: a row per region, its start, end and the integral of each trace.
            string[] lines = File.ReadAllLines(q.data_folder + "integ_series.txt");
            double[] row = lines.SkipWhile(l => l != "Alternate format").Skip(3).First()
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Skip(3)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(3, row.Length);
            Assert.True(row[0] > 0);
            Assert.Equal(2.0, row[1] / row[0], 3);
            Assert.Equal(3.0, row[2] / row[0], 3);
        }

        [Fact]
        public void Spectrum_copied_to_the_simulation_goes_to_the_stack_at_the_simulation_scale()
        {
            OpenAndProcess();
            Assert.Null(gp.calc_array);
            Click("MenuViewCopyExptToSim_Click");
            Assert.Equal(gp.data_array, gp.calc_array);
            Assert.Equal(gp.expt_scale, gp.calc_scale);
            Click("SimPlusButton_Click");  // the simulation alone drawn larger
            Click("MenuViewCopySimulated_Click");
            Assert.Equal(1, gp.n_traces);
            Assert.Equal(gp.calc_scale, gp.stack_trace[0].yscale);
            Assert.Equal(1.1, gp.stack_trace[0].yscale / gp.expt_scale, 6);
            Assert.Equal(gp.data_array.Take(q.SI), gp.stack_trace[0].data.Take(q.SI));
            Assert.Equal(0, shown);
        }
    }
}
