/*
 * Tests the Bruker readers in file_util. When acqus is missing, get_par returns false, shows one
 * message box and writes an error to SW_error.log in the scratch folder. When TD asks for more
 * values than the fid holds, get_fid lowers TD to the count it read. Each test starts from
 * Env.Setup's fresh statics and folder, where DataSet1D writes an acqus and a synthetic fid.
 */
using System;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class BrukerTests
    {
        /// <summary>
        /// SW in ppm times SFO1 in MHz gives the spectral width of 20 × 400 = 8000 Hz.
        /// </summary>
        const double SFO1 = 400.0, SW_PPM = 20.0;  // 8000 Hz

        /// <summary>A complex FID (re, im interleaved) of one line at nu Hz from the carrier.</summary>
        static double[] Fid(int td, double nu)
        {
            // The dwell is 1/8000 s, or 125 µs, per complex point.
            double dwell = 1.0 / (SW_PPM * SFO1);
            var fid = new double[td];
            // td counts interleaved re/im values, so 256 gives 128 complex points.
            for (int k = 0; k < td / 2; k++)
            {
                // The large amplitude keeps the signal well above the rounding that WriteInts
                // applies when it stores integers.
                double t = k * dwell, a = 1e6 * Math.Exp(-t * 10.0);
                fid[2 * k] = a * Math.Cos(2 * Math.PI * nu * t);
                fid[2 * k + 1] = a * Math.Sin(2 * Math.PI * nu * t);
            }
            return fid;
        }

        static string DataSet1D(double nu, int td, out string dir)
        {
            dir = Env.Setup();
            Env.WritePars(Path.Combine(dir, "acqus"), "TD", td.ToString(), "SW", "20.0", "SFO1", "400.0",
                "AQ_mod", "3", "BYTORDA", "0", "DECIM", "1", "DTYPA", "0");
            Env.WriteInts(Path.Combine(dir, "fid"), Fid(td, nu));
            return Path.Combine(dir, "fid");
        }

        [Fact]
        public void Missing_parameter_file_is_refused_with_a_message()
        {
            string dir = Env.Setup();
            bool read = true;
            int shown = Env.ClosingMessageBoxes(() =>
                read = file_util.get_par(Path.Combine(dir, "acqus"), new data_par(), new data_par(), SW_main.gp));
            Assert.False(read);
            Assert.Equal(1, shown);
            Assert.Contains("get_par(), cannot open", File.ReadAllText(Path.Combine(dir, "SW_error.log")));
        }

        [Fact]
        public void Truncated_fid_shrinks_TD_to_the_points_read()
        {
            string fid = DataSet1D(500.0, 256, out string dir);
            var q = new data_par();
            file_util.get_par(Path.Combine(dir, "acqus"), new data_par(), q, SW_main.gp);
            // TD is raised past the 256 values on disk, so the read runs short.
            q.TD = 300;  // the file holds 256 points
            Env.ClosingMessageBoxes(() => file_util.get_fid(fid, q, SW_main.gp));
            Assert.Equal(256, q.TD);
        }
    }
}
