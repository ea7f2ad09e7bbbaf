/*
 * Checks JCAMP-DX reading and writing and the printed 1D trace. A complex spectrum goes out
 * through write_jdx and comes back in. A hand-written two-page FID and a compressed DIFDUP
 * spectrum are read, and a file declaring more points than it holds is refused. A Lorentzian drawn
 * by print_spect onto a bitmap is found by probing pixels. The file and round-trip tests call
 * Env.Setup first, work on the shared SW_main.gp, and call read_jdx_pars before the spectrum or
 * FID reader, on the same parameter objects.
 */
using System;
using System.Drawing;
using System.IO;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class PrintJcampTests
    {
        /// <summary>
        /// Lorentzian of height 1e5 at k = centre, falling to half at centre ± width; for centre
        /// 100 and width 3, k = 103 gives 1e5 / 2 = 50000.
        /// </summary>
        static double Line(int k, double centre, double width) => 1e5 / (1.0 + Math.Pow((k - centre) / width, 2));

        [Fact]
        public void Complex_spectrum_is_written_and_read_back()
        {
            string dir = Env.Setup();
            var gp = SW_main.gp; var q = new data_par { SI = 512, offset = 2000.0, hzperpt = 4000.0 / 512, SFO1 = 400.13, SF = 400.1 };
            gp.data_array = new double[512]; gp.i_data_array = new double[512];
            for (int k = 0; k < 512; k++) { gp.data_array[k] = Line(k, 100, 3) - Line(k, 300, 5); gp.i_data_array[k] = Line(k, 200, 4) * 0.3; }
            // Copies are kept because reading the file back refills gp.data_array and
            // gp.i_data_array, which the loop below compares against these copies.
            double[] re = (double[])gp.data_array.Clone(), im = (double[])gp.i_data_array.Clone();
            string file = Path.Combine(dir, "spectrum.dx");
            Assert.True(dx_util.write_jdx(file, gp, q));

            // Fresh parameter objects make sure the size, offset and frequencies checked below
            // come from the file and not from q.
            var p2 = new data_par(); var q2 = new data_par();
            Assert.Equal(3, dx_util.read_jdx_pars(file, gp, p2, q2));
            Assert.Equal(512, dx_util.read_jdx_spect(file, gp, p2, q2));
            Assert.Equal(512, q2.SI);
            Assert.Equal(2000.0, q2.offset, 6);
            Assert.Equal(4000.0 / 512, q2.hzperpt, 9);
            Assert.Equal(400.13, q2.SFO1, 9);
            Assert.Equal(400.1, q2.SF, 9);
            for (int k = 0; k < 512; k++)
            {
                // With peaks near 1e5, the 1e-3 bound admits only rounding far below one unit per
                // point.
                Assert.InRange(gp.data_array[k] - re[k], -1e-3, 1e-3);
                Assert.InRange(gp.i_data_array[k] - im[k], -1e-3, 1e-3);
            }
        }

        [Fact]
        public void Fid_pages_are_read_interleaved_with_their_time_axis()
        {
            string file = Path.Combine(Env.Setup(), "fid.dx");
            // Each data line holds a time and then three values, and FACTOR 2 doubles them, so
            // page 1 gives real points 20 16 12 8 4 0 and page 2 gives imaginary points -2 to -12.
            File.WriteAllLines(file, new[] {
                "##TITLE= fid", "##JCAMP-DX= 5.01", "##DATA TYPE= NMR FID", "##DATA CLASS= NTUPLES",
                "##.OBSERVE FREQUENCY= 400.0", "##.OBSERVE NUCLEUS= ^1H", "##NTUPLES= NMR FID",
                "##VAR_NAME= TIME, FID/REAL, FID/IMAG, PAGE NUMBER", "##SYMBOL= X, R, I, N",
                "##VAR_DIM= 6, 6, 6, 2", "##UNITS= SECONDS, ARBITRARY UNITS, ARBITRARY UNITS,",
                "##FIRST= 0, 20, -2, 1", "##LAST= 0.0005, 0, -12, 2", "##FACTOR= 1, 2, 2, 1",
                "##PAGE= N=1", "##DATA TABLE= (X++(R..R)), XYDATA", "0 10 8 6", "0.0003 4 2 0",
                "##PAGE= N=2", "##DATA TABLE= (X++(I..I)), XYDATA", "0 -1 -2 -3", "0.0003 -4 -5 -6",
                "##END NTUPLES= NMR FID", "##END=" });
            var gp = SW_main.gp; var p = new data_par(); var q = new data_par();
            Assert.Equal(5, dx_util.read_jdx_pars(file, gp, p, q));
            // The test expects 6, the point count of VAR_DIM, with the two pages merged into
            // gp.fid as real, imaginary, real, and so on.
            Assert.Equal(6, dx_util.read_jdx_fid(file, gp, p, q));
            Assert.Equal(new double[] { 20, -2, 16, -4, 12, -6, 8, -8, 4, -10, 0, -12 }, gp.fid);
            // TD counts real and imaginary values, 2 x 6 = 12.
            Assert.Equal(12, q.TD);
            // Six times spanning 0 to 0.0005 s give 5 intervals of 1e-4 s; the sweep width is 1 /
            // 1e-4 = 10000 Hz, or 10000 / 400 = 25 ppm at 400 MHz, and t2 is 6 x 1e-4 s.
            Assert.Equal(1e-4, q.dwell, 12);
            Assert.Equal(10000.0, q.SW_Hz, 6);
            Assert.Equal(25.0, q.SW, 9);
            Assert.Equal(6e-4, gp.t2, 12);
            Assert.Equal(3, gp.display_mode);
        }

        /// <summary>DIFDUP lines for 100 102 104 106 106 | 50 -3 -3 -3 7, each line ending in DIF form.</summary>
        static string DifDup(string dir, int npoints)
        {
            string file = Path.Combine(dir, "difdup.dx");
            // LASTX below FIRSTX makes the axis run downward, from 10 to 1 Hz, and the text after
            // $$ is a comment that the reader must skip.
            File.WriteAllLines(file, new[] {
                "##TITLE= compressed", "##JCAMP-DX= 4.24", "##DATA TYPE= NMR SPECTRUM",
                "##.OBSERVE FREQUENCY= 100.0", "##XUNITS= HZ", "##FIRSTX= 10", "##LASTX= 1",
                "##YFACTOR= 0.5", "##NPOINTS= " + npoints, "##XYDATA= (X++(Y..Y))",
                "10A00KU%  $$ check value follows", "6A06n6n3%TJ0", "1G", "##END=" });
            return file;
        }

        [Fact]
        public void Compressed_difdup_spectrum_is_read()
        {
            string file = DifDup(Env.Setup(), 10);
            var gp = SW_main.gp; var p = new data_par(); var q = new data_par();
            Assert.Equal(3, dx_util.read_jdx_pars(file, gp, p, q));
            // Ten values come back from the three lines, and YFACTOR 0.5 halves each one, turning
            // 100 into 50 and 7 into 3.5.
            Assert.Equal(10, dx_util.read_jdx_spect(file, gp, p, q));
            Assert.Equal(new double[] { 50, 51, 52, 53, 53, 25, -1.5, -1.5, -1.5, 3.5 }, gp.data_array);
            // The imaginary array must be null here because the file has one Y column, whatever an
            // earlier test left in the shared gp.
            Assert.Null(gp.i_data_array);
            // offset is FIRSTX, and hzperpt is (10 - 1) / (10 - 1) = 1 Hz per point.
            Assert.Equal(10.0, q.offset, 9);
            Assert.Equal(1.0, q.hzperpt, 9);
        }

        [Fact]
        public void Spectrum_with_fewer_points_than_declared_is_refused()
        {
            string file = DifDup(Env.Setup(), 11);
            // NPOINTS 11 against ten values in the data makes read_jdx_pars itself return zero or
            // less, before any spectrum is read.
            Assert.True(dx_util.read_jdx_pars(file, SW_main.gp, new data_par(), new data_par()) <= 0);
        }

        [Fact]
        public void Printed_1D_page_holds_the_spectrum_trace()
        {
            Env.Setup();
            var gp = SW_main.gp; var q = new data_par { SI = 1024, offset = 1000.0, hzperpt = 1.0 };
            var data = new double[1024];
            // Height 1.0 at index 500, which with offset 1000 Hz and 1 Hz per point lies at 500
            // Hz, midway along the axis.
            for (int k = 0; k < 1024; k++) data[k] = Line(k, 500, 2) / 1e5;
            using (var bmp = new Bitmap(300, 200))
            {
                using (var gr = Graphics.FromImage(bmp))
                {
                    gr.Clear(Color.White);
                    gr.PageUnit = GraphicsUnit.Pixel;
                    // 40 x 20 page units at scale 5: 200 x 100 pixels from (50, 50); peak 16 units high
                    print_util.print_spect(gr, Pens.Black, 1000.0, 0.0, 16.0, 0.0, data, 0.02, 40, 20, 10, 10, 5, gp, q);
                }
                // Ink is any pixel whose red channel is below 200 on the white background.
                Func<int, int, bool> ink = (x, y) => bmp.GetPixel(x, y).R < 200;
                bool top = false, raised = false;
                // The peak top is expected at x = 50 + 200 / 2 = 150 and y = 150 - 16 x 5 = 70,
                // and the band from 65 to 75 allows for rounding.
                for (int y = 65; y <= 75; y++) top |= ink(150, y);
                // Columns 80 and 220 lie 350 points from the peak, where the line is about 3e-5 of
                // its height, so nothing should be drawn above y 140.
                for (int y = 0; y < 140; y++) raised |= ink(80, y) || ink(220, y);
                Assert.True(top, "peak top at x 150, y 70");
                Assert.False(raised, "nothing above the baseline away from the peak");
                // The baseline lies at 50 + 20 x 5 = 150, and row 149 is also accepted in case the
                // line lands one pixel high.
                Assert.True(ink(80, 150) || ink(80, 149), "baseline at y 150");
            }
        }
    }
}
