using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpinWorks;

// The program keeps its state in statics (SW_main.gp), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SW.Tests
{
    /// <summary>
    /// The program's static state as its main form sets it up, with a scratch folder of the test's
    /// own, and helpers to write data sets and to close the message boxes a job opens.
    /// </summary>
    static class Env
    {
        public static string Setup()
        {
            SW_main.num_format = new NumberFormatInfo { NumberDecimalSeparator = "." };
            SW_main.gp = new global_par();
            string dir = Path.Combine(Path.GetTempPath(), "sw_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            SW_main.gp.scratch_folder = dir;
            return dir;
        }

        /// <summary>A Bruker parameter file ("##$KEY= value" lines up to ##END).</summary>
        public static void WritePars(string path, params string[] pairs)
        {
            var lines = new List<string> { "##TITLE= test" };
            for (int i = 0; i < pairs.Length; i += 2)
                lines.Add("##$" + pairs[i] + "= " + pairs[i + 1]);
            lines.Add("##END=");
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// 32-bit integers, little endian as a Bruker fid or ser with BYTORDA 0, or big endian as a
        /// Varian fid.
        /// </summary>
        public static void WriteInts(string path, IEnumerable<double> values, bool bigEndian = false)
        {
            using (var w = new BinaryWriter(File.Create(path)))
                foreach (double v in values)
                    w.Write(bigEndian ? System.Net.IPAddress.HostToNetworkOrder((int)Math.Round(v)) : (int)Math.Round(v));
        }

        /// <summary>
        /// A Bruker States data set (ser, acqus, acqu2s, pdata/1) in dir of one cross peak at nu2 (F2)
        /// and nu1 (F1) Hz from the carriers, each increment padded to a 1024-byte block.
        /// </summary>
        public static string WriteBruker2D(string dir, double nu2, double nu1)
        {
            Directory.CreateDirectory(Path.Combine(dir, "pdata", "1"));
            foreach (string name in new[] { "proc", "procs", "proc2", "proc2s" })
                WritePars(Path.Combine(dir, "pdata", "1", name), "SI", name.StartsWith("proc2") ? "64" : "128", "SF", "500.0", "WDW", "0", "PH_mod", "1", "MC2", "3");
            WritePars(Path.Combine(dir, "acqus"), "TD", "128", "SW", "10.0", "SFO1", "500.0", "AQ_mod", "3", "BYTORDA", "0");
            WritePars(Path.Combine(dir, "acqu2s"), "TD", "64", "SW", "10.0", "SFO1", "500.0", "FnMODE", "4");
            double sw = 5000.0;
            var ser = new double[64 * 256];
            for (int k = 0; k < 32; k++)
                for (int j = 0; j < 64; j++)
                {
                    double t1 = k / sw, t2 = j / sw, a = 1e5 * Math.Exp(-300 * t1 - 400 * t2);
                    double c1 = Math.Cos(2 * Math.PI * nu1 * t1), s1 = Math.Sin(2 * Math.PI * nu1 * t1);
                    double c2 = Math.Cos(2 * Math.PI * nu2 * t2), s2 = Math.Sin(2 * Math.PI * nu2 * t2);
                    ser[2 * k * 256 + 2 * j] = a * c1 * c2;
                    ser[2 * k * 256 + 2 * j + 1] = a * c1 * s2;
                    ser[(2 * k + 1) * 256 + 2 * j] = a * s1 * c2;
                    ser[(2 * k + 1) * 256 + 2 * j + 1] = a * s1 * s2;
                }
            WriteInts(Path.Combine(dir, "ser"), ser);
            return dir;
        }

        /// <summary>
        /// Runs the job; each message box it opens is closed at once, a file dialog is answered
        /// with file when one is given, and a form that answer takes is left to it. Returns how many
        /// message boxes were shown.
        /// </summary>
        public static int ClosingMessageBoxes(Action job, string file = null, Func<Form, bool> answer = null)
        {
            int shown = 0;
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono's file dialog: its file name is the one box that takes typing.
                    ComboBox name = file == null ? null : Controls(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (f.Modal && answer != null && answer(f)) continue;
                    if (f.Modal && name != null) { name.Text = file; Controls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick(); }
                    else if (f.Modal) { shown++; f.Close(); }
                }
            };
            timer.Start();
            try { job(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        static IEnumerable<Control> Controls(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Controls));
        }

        public static int MaxIndex(double[] a, int n)
        {
            int k = 0;
            for (int i = 1; i < n; i++)
                if (a[i] > a[k]) k = i;
            return k;
        }
    }
}
