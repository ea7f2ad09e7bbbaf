/*
 * Checks four core rules: frequency-to-index conversion clamps to the spectrum edges, filter type
 * 0 leaves an FID untouched while type 1 removes its constant part, the complex SVD of a tall
 * matrix returns a unitary full U that rebuilds the matrix, and a WorkSpace built from the global
 * parameters keeps its own copy of the peak assignments.
 */
using System;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class CoreRuleTests
    {
        [Fact]
        public void Out_of_range_frequency_gives_an_edge_index()
        {
            var q = new data_par();
            // With 10000/1024 Hz per point, 0 Hz lies 5000 Hz below the offset, which is 512
            // points; 9000 Hz would fall before point 0 and -9000 Hz at about point 1434, so both
            // clamp to the edges.
            q.SI = 1024; q.offset = 5000; q.hzperpt = 10000.0 / 1024;
            Assert.Equal(0, util.freq_to_index(9000, q));
            Assert.Equal(1023, util.freq_to_index(-9000, q));
            Assert.Equal(512, util.freq_to_index(0, q));
        }

        [Fact]
        public void Filter_type_0_keeps_the_fid_and_type_1_removes_the_zero_frequency_part()
        {
            var fid = new double[512];
            for (int k = 0; k < 256; k++)
            {
                // Interleaved real and imaginary values: 256 complex points, each a constant 100
                // plus a unit signal turning 2 radians per point.
                fid[2 * k] = 100.0 + Math.Cos(2.0 * k);
                fid[2 * k + 1] = Math.Sin(2.0 * k);
            }
            var kept = (double[])fid.Clone();
            filter.do_filter(0, 19, 512, kept);
            Assert.Equal(fid, kept);

            filter.do_filter(1, 19, 512, fid);
            double mean = 0;
            // The mean real part over complex points 20 to 235 (216 points) must fall near 0 once
            // the constant 100 is removed.
            for (int k = 20; k < 236; k++) mean += fid[2 * k] / 216;
            Assert.True(Math.Abs(mean) < 0.1, "mean " + mean);
            Assert.True(Math.Abs(fid[2 * 100] - Math.Cos(200.0)) < 0.2);
        }

        [Fact]
        public void Full_u_of_a_tall_matrix_is_unitary_and_rebuilds_the_matrix()
        {
            Env.Setup();
            double[,] re = { { 1, 2 }, { 3, -1 }, { 0.5, 4 } }, im = { { 0, 1 }, { -2, 0 }, { 1, 0.5 } };
            Func<int, int, Complex[,]> zeros = (n, m) =>
            {
                var z = new Complex[n, m];
                for (int i = 0; i < n; i++) for (int j = 0; j < m; j++) z[i, j] = new Complex(0, 0);
                return z;
            };
            Complex[,] x = zeros(3, 2), u = zeros(3, 3), v = zeros(2, 2);
            for (int i = 0; i < 3; i++) for (int j = 0; j < 2; j++) x[i, j] = new Complex(re[i, j], im[i, j]);
            Complex[] s = { new Complex(0, 0), new Complex(0, 0), new Complex(0, 0) }, e = { new Complex(0, 0), new Complex(0, 0), new Complex(0, 0) };
            Assert.True(Csvd.csvdc_cs_split(x, 3, 2, s, e, u, v, 11, 1e-12));
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Complex dot = new Complex(0, 0);
                    // Every pair of columns of U must give a conjugate dot product of 1 on the
                    // diagonal and 0 elsewhere, to 9 places.
                    for (int k = 0; k < 3; k++) dot = dot + Complex.conjf(u[k, i]) * u[k, j];
                    Assert.Equal(i == j ? 1.0 : 0.0, dot.r, 9);
                    Assert.Equal(0.0, dot.i, 9);
                }
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 2; j++)
                {
                    Complex a = new Complex(0, 0);
                    // Only the first two columns of U carry singular values, so the sum over k of
                    // U·S·conj(V) must give back each element of x.
                    for (int k = 0; k < 2; k++) a = a + u[i, k] * s[k] * Complex.conjf(v[j, k]);
                    Assert.Equal(re[i, j], a.r, 9);
                    Assert.Equal(im[i, j], a.i, 9);
                }
        }

        [Fact]
        public void Workspace_snapshot_keeps_its_own_peak_assignments()
        {
            Env.Setup();
            var gp = SW_main.gp;
            gp.n_peaks = 1;
            gp.peaks[0] = new peak_info(100.0, 50.0, 1, 2, 3.0, "a");
            gp.peaks[0].cosy[0] = 1.5; gp.peaks[0].n_cosy = 1;
            var ws = new WorkSpace(gp, new data_par(), new data_par(), new data_par(), new data_par(), new sim_par());
            // Changing the global peak after the snapshot must leave the WorkSpace's value at 1.5.
            gp.peaks[0].cosy[0] = 7.0;
            Assert.Equal(1.5, ws.peaks[0].cosy[0]);
        }
    }
}
