using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public partial class MainFormTests
    {
        /// <summary>
        /// Writes a binary file of (byte offset, value) pairs, little endian, zeros between; a value
        /// is an int, float, double, byte[] or a sequence of floats or doubles.
        /// </summary>
        static string WriteAt(string path, params object[] pairs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var w = new BinaryWriter(File.Create(path)))
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    w.Seek((int)pairs[i], SeekOrigin.Begin);
                    switch (pairs[i + 1])
                    {
                        case int v: w.Write(v); break;
                        case float v: w.Write(v); break;
                        case double v: w.Write(v); break;
                        case byte[] v: w.Write(v); break;
                        case IEnumerable<float> v: foreach (float x in v) w.Write(x); break;
                        case IEnumerable<double> v: foreach (double x in v) w.Write(x); break;
                    }
                }
            return path;
        }

        static byte[] BigEndian(int v) { return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(v)); }

        /// <summary>A line nu Hz above the carrier as these formats store it, cos - i sin, in 32-bit floats.</summary>
        static float[] Line(int n, double sw, double nu)
        {
            return Fid(n, sw, nu, -1).Select(x => (float)x).ToArray();
        }

        /// <summary>
        /// Writes the file, opens it (its format found by auto detection), processes it if it is a
        /// FID, and checks that the spectrum is highest at nu Hz.
        /// </summary>
        void OpenWithLineAt(double nu, int dataType, string path, params object[] pairs)
        {
            Call(form, "OpenSelectedFile", WriteAt(path, pairs));
            Assert.Equal(dataType, q.data_type);
            if (gp.display_mode == 3) Click("ProcessButton_Click");
            Assert.Equal(Index(nu), Env.MaxIndex(gp.data_array, q.SI));
        }

        [Fact]
        public void Tecmag_Magritek_NMRPipe_CDFF_and_JEOL_files_have_their_lines_at_their_frequencies()
        {
            // The FIDs hold a line above the carrier as cos - i sin, the sense these formats store:
            // the Magritek and CDFF readers turn the imaginary part over, Fft.load_fid does it for
            // Tecmag and JEOL.

            // Tecmag: 512 points over twice sw (2500 Hz) at 400 MHz, reference 0 Hz.
            OpenWithLineAt(1000, 3, Path.Combine(dir, "t", "t.tnt"), 36, 512, 104, 400.0, 260, 2500.0, 1056, Line(512, 5000, 1000));

            // Magritek 1D: 32 header bytes and the time axis before the points.
            string m = Directory.CreateDirectory(Path.Combine(dir, "m")).FullName;
            File.WriteAllLines(Path.Combine(m, "acqu.par"), new[] { "nrPnts = 512", "b1Freq = 43.0", "bandwidth = 5.0", "lowestFrequency = -2500" });
            OpenWithLineAt(500, 8, Path.Combine(m, "data.1d"), 32 + 4 * 512, Line(512, 5000, 500));

            // NMRPipe 1D spectrum (header words: 2 byte order, 9 dimensions, 96/99 size, 100 sw,
            // 101 origin = the last point, 106 real, 119 MHz): 512 points, 6000 Hz down to -2000 Hz.
            var hdr = new float[512];
            hdr[2] = 2.345f; hdr[9] = 1; hdr[96] = hdr[99] = 512; hdr[100] = 6000; hdr[101] = -2000; hdr[106] = 1; hdr[119] = 600;
            var spec = Enumerable.Range(0, 512).Select(i => 4000 - 6000.0 / 512 * (i + 1) - 1500).Select(d => (float)(1e4 / (d * d + 25)));
            OpenWithLineAt(1500, 6, Path.Combine(dir, "p", "p.ft1"), 0, hdr, 2048, spec);

            // CDFF FID: 4000 Hz at 60 MHz, the carrier 200 Hz above 0 ppm (the reference shift).
            OpenWithLineAt(200 + 700, 7, Path.Combine(dir, "c", "c.cdff"), 0, 0x04030201, 4, 1024,
                384, 512, 448, 4000f, 452, 60f, 456, 200f, 4104, Line(512, 4000, 700));

            // JEOL FID: the fixed header big endian, values and data little endian (byte 8), 1D
            // (byte 14); records of 64 bytes from 0x610, value at +16, name at +36, X_FREQ in Hz
            // (unit bytes at +6). The carrier at 5 ppm of 400 MHz, 2000 Hz above 0 ppm.
            var jdf = new List<object> { 8, new byte[] { 1, 0, 0, 0, 0, 0, 1 }, 0xB0, BigEndian(512),
                0x4BC, BigEndian(0x600), 0x4C0, BigEndian(4 * 0x40), 0x504, BigEndian(0x800), 0x616, new byte[] { 1, 0x0D } };
            var records = new object[] { "X_FREQ", 400e6, "X_SWEEP", 5000.0, "X_OFFSET", 5.0, "X_POINTS", 512 };
            for (int r = 0; r < 4; r++)
                jdf.AddRange(new[] { 0x620 + 0x40 * r, records[2 * r + 1], 0x634 + 0x40 * r, Encoding.ASCII.GetBytes(((string)records[2 * r]).PadRight(28)) });
            float[] fid = Line(512, 5000, 1000);  // all real parts, then all imaginary parts
            jdf.AddRange(new object[] { 0x800, fid.Where((x, k) => k % 2 == 0).Select(x => (double)x), 0x800 + 8 * 512, fid.Where((x, k) => k % 2 == 1).Select(x => (double)x) });
            OpenWithLineAt(2000 + 1000, 2, Path.Combine(dir, "j", "j.jdf"), jdf.ToArray());

            // Magritek 2D: 32 rows of 64 points, 2000 Hz wide in both; a cross peak at 500 Hz (F2) and
            // 300 Hz (F1, turned over by the reader, so written as e^(+i w1 t1)). nrSteps comes before
            // b1Freq, which must still set F1's ppm scale.
            string m2 = Directory.CreateDirectory(Path.Combine(dir, "m2")).FullName;
            File.WriteAllLines(Path.Combine(m2, "acqu.par"), new[] { "nrPnts = 64", "nrSteps = 32", "b1Freq = 43.0", "bandwidth = 2.0",
                "lowestFrequency = -1000", "bandwidth2 = 2.0", "lowestFrequency2 = -1000" });
            float[] row = Line(64, 2000, 500);
            var ser = Enumerable.Range(0, 32).Select(s => 2 * Math.PI * 300 * s / 2000).SelectMany(w => row.Select((x, k) =>
                (float)(k % 2 == 0 ? x * Math.Cos(w) - row[k + 1] * Math.Sin(w) : x * Math.Cos(w) + row[k - 1] * Math.Sin(w))));
            Call(form, "OpenSelectedFile", WriteAt(Path.Combine(m2, "data.2d"), 32, ser));
            Assert.Equal(1, q.data_mode);
            Click("ProcessButton_Click");
            int[] top = (from i in Enumerable.Range(0, form.q_f1.SI) from j in Enumerable.Range(0, q.SI) select new[] { i, j })
                .Aggregate((a, b) => gp.rows_real[b[0], b[1]] > gp.rows_real[a[0], a[1]] ? b : a);
            Assert.Equal(new[] { util.freq_to_index(300, form.q_f1), Index(500) }, top);
            Assert.Equal(43.0, form.q_f1.SF, 6);
            Assert.Equal(0, shown);
        }
    }
}
