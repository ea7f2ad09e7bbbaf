using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class DeconDialogTests
    {
        /// <summary>
        /// The panel starts on peak 1 (the caller fills it from decon_peaks[0]); the spinner steps
        /// one peak at a time within 1..n_peaks and hands the dialog to the index handler.
        /// </summary>
        [Fact]
        public void Index_starts_at_1_and_steps_by_one_within_the_peaks()
        {
            using (var dd = new DeconDialog(3))
            {
                var seen = new List<int>();
                dd.IndexChanged += (s, e) => seen.Add(((DeconDialog)s).index);
                Assert.Equal(1, dd.index);
                var spinner = dd.Controls.OfType<NumericUpDown>().Single();
                for (int i = 0; i < 4; i++) spinner.UpButton();
                Assert.Equal(3, dd.index);
                for (int i = 0; i < 4; i++) spinner.DownButton();
                Assert.Equal(1, dd.index);
                Assert.Equal(new[] { 2, 3, 2, 1 }, seen);
            }
        }
    }
}
