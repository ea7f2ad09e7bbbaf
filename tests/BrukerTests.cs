using System;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class BrukerTests
    {
        const double SFO1 = 400.0, SW_PPM = 20.0;  // 8000 Hz

        /// <summary>A complex FID (re, im interleaved) of one line at nu Hz from the carrier.</summary>
        static double[] Fid(int td, double nu)
        {
            double dwell = 1.0 / (SW_PPM * SFO1);
            var fid = new double[td];
            for (int k = 0; k < td / 2; k++)
            {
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
        public void Bruker_1D_is_read_and_transformed_to_its_line()
        {
            string fid = DataSet1D(1000.0, 2048, out string dir);
            var gp = SW_main.gp; var p = new data_par(); var q = new data_par();
            Assert.True(file_util.get_par(Path.Combine(dir, "acqus"), p, q, gp));
            Assert.Equal(2048, q.TD);
            Assert.Equal(0, q.aq_mode);
            Assert.Equal(4096, file_util.get_fid(fid, q, gp) / 2);
            Assert.Equal(Fid(2048, 1000.0)[2], gp.fid[2], 0);

            p.SI = 2048; p.SF = SFO1; q.data_type = 0; q.data_path = fid;
            Assert.True(Fft.load_fid(gp, p, q));
            Fft.do_fft(gp.proc_buffer, q.td_eff, q.SI, q.aq_mode);
            Fft.extract_data(gp.proc_buffer, gp.data_array, gp.i_data_array, q.SI, q.aq_mode);
            q.hzperpt = q.SW * q.SFO1 / q.SI;
            q.offset = (q.SFO1 - p.SF) * 1.0e6 + q.SW * q.SFO1 / 2.0;
            Assert.Equal(util.freq_to_index(1000.0, q), Env.MaxIndex(gp.data_array, q.SI));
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
            q.TD = 300;  // the file holds 256 points
            Env.ClosingMessageBoxes(() => file_util.get_fid(fid, q, SW_main.gp));
            Assert.Equal(256, q.TD);
        }
    }
}
