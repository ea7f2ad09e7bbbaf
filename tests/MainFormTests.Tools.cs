/*
 * Each test writes and processes the two-line data set with OpenAndProcess, runs one Processing or
 * Peak Pick handler, and checks the result through where the tallest point lies and the height
 * ratio of the two lines. The lines start at 1000 Hz and -1500 Hz with amplitudes 2:1, so an
 * untouched ratio reads 0.5. Dialogs are either filled through Answer or found open and pressed,
 * and shown counts the message boxes each handler raises.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    /// <summary>The 1D tools of the Processing and Peak Pick menus, on the data set of OpenAndProcess.</summary>
    public partial class MainFormTests
    {
        /// <summary>
        /// Position of the largest of the first q.SI points, compared with Index of an expected
        /// frequency.
        /// </summary>
        int Top() { return Env.MaxIndex(gp.data_array, q.SI); }

        [Fact]
        public void Reverse_mirrors_the_lines_about_the_centre()
        {
            OpenAndProcess();
            Click("MenuProcessingReverse1D_Click");
            // Reversal sends point i to q.SI - 1 - i, so the big line lands at the mirror of its
            // index and the small one keeps half its height.
            Assert.Equal(q.SI - 1 - Index(Big), Top());
            Assert.Equal(0.5, gp.data_array[q.SI - 1 - Index(Small)] / gp.data_array[Top()], 2);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Calibrate_at_a_clicked_line_makes_it_read_the_value_given()
        {
            OpenAndProcess();
            ClickAt(Big + 3);  // near the line: the calibration takes the peak found there
            // At SF 400 MHz, 3.0 ppm is 1200 Hz, so the clicked big line is moved to Index(1200).
            Answer<CalibrateDialog>("MenuPeakPickCalibrate_Click", d => d.ref_direct = "3.0");  // ppm
            Assert.Equal(Index(1200.0), Top());
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Convert_Field_scales_the_line_positions_in_Hz()
        {
            OpenAndProcess();
            // Going from 400 to 600 MHz scales every Hz position by 1.5: 1000 Hz becomes 1500 Hz,
            // and -1500 Hz becomes -2250 Hz.
            Answer<FieldConverter>("MenuProcessingConvertField_Click", d => d.desired_freq = "600.0");
            Assert.Equal(600.0, q.SFO1, 6);
            Assert.Equal(Index(1.5 * Big), Top());
            Assert.Equal(0.5, gp.data_array[Index(1.5 * Small)] / gp.data_array[Top()], 2);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void FID_Math_adds_a_second_fid_whose_line_grows_by_it()
        {
            OpenAndProcess();
            // A second FID beside the first, as 32-bit integers of the same size: the small line alone.
            Env.WriteInts(Path.Combine(dir, "1", "fid2"), Fid(q.TD / 2, 8000.0, Small));
            Click("MenuProcessingFID_Math_Click");
            // The dialog stays open after the click, so it is found among the open forms rather
            // than answered.
            var dlg = Application.OpenForms.OfType<FID_MathDialog>().Single();  // modeless
            dlg.fid1 = "fid"; dlg.fid2 = "fid2"; dlg.fid_result = "sum";
            Press<FID_MathDialog>("AddSubButton_Click");
            Assert.Equal(1, shown);  // "adding fids"
            Call(form, "OpenSelectedFile", Path.Combine(dir, "1", "sum"));
            Click("ProcessButton_Click");
            Assert.Equal(Index(Big), Top());
            // The small line's 1e5 plus the added 1e5 matches the big line's 2e5, so the ratio
            // becomes 1.
            Assert.Equal(1.0, gp.data_array[Index(Small)] / gp.data_array[Index(Big)], 2);
        }

        [Fact]
        public void HOGWASH_with_the_mask_set_in_its_dialog_narrows_the_lines_to_spikes()
        {
            OpenAndProcess();
            int k = Index(Big);
            double height = gp.data_array[k];
            // Two points off the peak the unprocessed line is still over a tenth of its height.
            Assert.True(gp.data_array[k + 2] > 0.1 * height);
            Answer<HogwashDialog>("editHOGWASHParametersToolStripMenuItem_Click", d => d.fmask = "1000.0");
            Assert.Equal(Big, gp.fmask);
            Click("MenuProcessingHOGWASH_Click");
            Assert.Equal(1, shown);  // the iterations run
            // The mask's shape is taken out of both lines and each is rebuilt 0.1 Hz wide.
            Assert.Equal(height, gp.data_array[k], height * 0.05);
            Assert.True(gp.data_array[k + 2] < 0.02 * height);
            Assert.True(gp.data_array[Index(Small) + 2] < 0.02 * height);
        }

        [Fact]
        public void HT_rebuilds_the_imaginary_part_so_phasing_gives_absorption()
        {
            OpenAndProcess(phi: 60.0);
            // Clearing the imaginary part means the phasing below can only work with what HT
            // rebuilds.
            Array.Clear(gp.i_data_array, 0, q.SI);
            Click("MenuProcessingHT_Click");
            Click("PhaseButton_Click");
            Member<NumericUpDown>(Application.OpenForms.OfType<PhaseDialog>().Single(), "Ph0NumericUpDown").Value = -60;
            Press<PhaseDialog>("button_Apply_Click");
            Assert.Equal(1.0, Absorption(Big), 2);
            Assert.Equal(1.0, Absorption(Small), 2);
            Assert.Equal(0, shown);
        }
    }
}
