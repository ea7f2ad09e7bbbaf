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
        /// Runs the job; each message box it opens is closed at once. Returns how many were shown.
        /// </summary>
        public static int ClosingMessageBoxes(Action job)
        {
            int shown = 0;
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal) { shown++; f.Close(); }
            };
            timer.Start();
            try { job(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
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
