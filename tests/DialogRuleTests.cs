/*
 * Checks the rules that several dialogs keep. PhaseDialog turns its spinners into phase_0 and
 * phase_1 so that the phase applied at the pivot equals Ph0. Closing it raises CancelPhase, while
 * Apply raises only ApplyPhase. MQ_toolbox copies its values into its fourth data_par on OK. The
 * recent-file and field-converter dialogs must open and close. Controls are found by name anywhere
 * in a form's control tree.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class DialogRuleTests
    {
        static T Control<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        [Fact]
        public void Phase_set_at_the_pivot_is_the_phase_applied_at_the_pivot()
        {
            var dlg = new PhaseDialog { pivot = 256, size = 1024 };
            Control<NumericUpDown>(dlg, "Ph0NumericUpDown").Value = 10;
            Control<NumericUpDown>(dlg, "Ph1NumericUpDown").Value = 40;

            // Every point starts as 1 + 0i, so atan2 at a point reads back exactly the phase
            // applied there.
            double[] re = Enumerable.Repeat(1.0, 1024).ToArray(), im = new double[1024];
            Fft.do_phase(re, im, 1024, dlg.phase_0, dlg.phase_1);
            Assert.Equal(10.0, Math.Atan2(im[256], re[256]) * 180.0 / Math.PI, 3);
            // Ph1 of 40 spans the 1024 points, so from pivot 256 to point 512 the phase climbs 40
            // × 256/1024 = 10 degrees, giving 20.
            Assert.Equal(20.0, Math.Atan2(im[512], re[512]) * 180.0 / Math.PI, 3);
            dlg.Dispose();
        }

        [Fact]
        public void Phase_dialog_closed_without_apply_cancels_and_apply_does_not()
        {
            int applied = 0, cancelled = 0;
            Func<PhaseDialog> open = () =>
            {
                var d = new PhaseDialog { pivot = 0, size = 1024 };
                d.ApplyPhase += (s, e) => { Assert.Same(d, s); applied++; };
                d.CancelPhase += (s, e) => { Assert.Same(d, s); cancelled++; };
                d.Show();
                return d;
            };
            open().Close();
            Assert.Equal(0, applied);
            Assert.Equal(1, cancelled);

            // Apply must not also raise CancelPhase, so cancelled stays at 1.
            Control<Button>(open(), "button_Apply").PerformClick();
            Assert.Equal(1, applied);
            Assert.Equal(1, cancelled);
        }

        [Fact]
        public void MQ_values_reach_the_indirect_parameters_on_OK()
        {
            var p_f1 = new data_par();
            var dlg = new MQ_toolbox(new global_par(), new data_par(), new data_par(), p_f1, new data_par());
            // ShowDialog blocks until the dialog closes, so the values are set and OK is clicked
            // from Shown. That click ends the modal loop with DialogResult.OK.
            dlg.Shown += (s, e) =>
            {
                Control<NumericUpDown>(dlg, "SpinNumericUpDown").Value = 2.5m;
                Control<NumericUpDown>(dlg, "QuantumNumericUpDown").Value = 5;
                Control<NumericUpDown>(dlg, "ShearAngleNumericUpDown").Value = 20.5m;
                Control<Button>(dlg, "button_OK").PerformClick();
            };
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Assert.Equal(2.5, p_f1.mq_spin);
            Assert.Equal(5, p_f1.mq_quantum);
            Assert.Equal(20.5, p_f1.mq_shear_angle);
            dlg.Dispose();
        }

        [Fact]
        public void Recent_file_and_field_converter_dialogs_open_and_close()
        {
            var files = new recent_files(4);
            files.add_file("/data/1/fid", "zg30", "test");
            foreach (Form f in new Form[] { new RecentFileDialog(files), new FieldConverter() })
            {
                // Closing on Shown lets ShowDialog return, so the test passes if neither dialog
                // throws while opening or closing.
                f.Shown += (s, e) => f.Close();
                f.ShowDialog();
                f.Dispose();
            }
        }
    }
}
