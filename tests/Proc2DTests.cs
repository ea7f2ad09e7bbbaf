/*
 * Tests 2D processing and linear prediction on synthetic data. The first test reads acqus, then
 * acqu2s, then ser into the shared SW_main.gp and processes rows before columns. It then checks
 * that the largest point of rows_real sits at the frequencies the dataset was written with. The
 * second test fills the first half of a complex buffer and checks the points that do_ZhuBax_LP
 * predicts for the rest.
 */
using System;
using System.IO;
using System.Linq;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class Proc2DTests
    {
        [Fact]
        public void Bruker_2D_rows_and_columns_put_the_cross_peak_in_place()
        {
            string dir = Env.WriteBruker2D(Env.Setup(), 976.5625, -781.25);
            var gp = SW_main.gp;
            data_par p = new data_par(), q = new data_par(), p_f1 = new data_par(), q_f1 = new data_par();
            Assert.True(file_util.get_par(Path.Combine(dir, "acqus"), p, q, gp));
            Assert.True(file_util.get_par(Path.Combine(dir, "acqu2s"), p_f1, q_f1, gp));
            Assert.True(file_util.get_ser(Path.Combine(dir, "ser"), gp, p, q, p_f1, q_f1) > 0);
            Assert.Equal(64, gp.ser.GetLength(0));

            p_f1.MC2 = q_f1.FnMODE - 1;
            p.SI = 128; p_f1.SI = 64; p.PH_mod = 1; p_f1.PH_mod = 1;
            Proc_2D.proc_rows(gp, p, q, p_f1, q_f1);
            Proc_2D.proc_columns(gp, p, q, p_f1, q_f1);
            // dimensions_processed reaches 2 only once both passes have run.
            Assert.Equal(2, gp.dimensions_processed);

            // An offset of half the sweep width in Hz (ppm times MHz) centres both axes on 0 Hz,
            // so freq_to_index can place +976.5625 and -781.25 Hz; F1 also needs hzperpt, the
            // width in Hz over SI.
            q.offset = q.SW * q.SFO1 / 2.0;
            q_f1.offset = q_f1.SW * q_f1.SFO1 / 2.0;
            q_f1.hzperpt = q_f1.SW * q_f1.SFO1 / q_f1.SI;
            int row = 0, col = 0;
            // Scanning row by row keeps the first maximum met when points tie.
            for (int i = 0; i < q_f1.SI; i++)
                for (int j = 0; j < q.SI; j++)
                    if (gp.rows_real[i, j] > gp.rows_real[row, col]) { row = i; col = j; }
            Assert.Equal(util.freq_to_index(976.5625, q), col);
            Assert.Equal(util.freq_to_index(-781.25, q_f1), row);
        }

        [Fact]
        public void Linear_prediction_continues_a_decaying_two_line_fid()
        {
            Env.Setup();
            var gp = SW_main.gp;
            data_par p = new data_par(), q = new data_par();
            // TD 128 counts real and imaginary values, so 64 complex points are filled and the
            // remaining 64 are left for prediction.
            q.TD = 128; q.SI = 128; p.lp_coef = 8; p.lp_pred = 128; p.lp_cutoff = 0.01;
            // This is a sum of two damped complex exponentials; a noiseless sum of two such lines
            // obeys a linear recurrence shorter than the 8 coefficients, so the predicted points
            // should match to 6 decimals.
            Func<int, double[]> point = k => new[] {
                Math.Exp(-0.02 * k) * Math.Cos(0.3 * k) + 0.5 * Math.Exp(-0.05 * k) * Math.Cos(-1.1 * k),
                Math.Exp(-0.02 * k) * Math.Sin(0.3 * k) + 0.5 * Math.Exp(-0.05 * k) * Math.Sin(-1.1 * k) };
            util.alloc_proc_buffer(2 * q.SI, gp);
            for (int k = 0; k < 64; k++)
            {
                gp.proc_buffer[2 * k] = point(k)[0];
                gp.proc_buffer[2 * k + 1] = point(k)[1];
            }
            Assert.True(lp.do_ZhuBax_LP(gp, p, q));
            // 256 matches TD plus lp_pred, 128 + 128.
            Assert.Equal(256, q.td_eff);
            for (int k = 64; k < 128; k++)
            {
                Assert.Equal(point(k)[0], gp.proc_buffer[2 * k], 6);
                Assert.Equal(point(k)[1], gp.proc_buffer[2 * k + 1], 6);
            }
        }
    }
}
