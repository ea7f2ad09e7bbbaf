using System.Globalization;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class SpinDialogTests
    {
        /// <summary>The dialog writes the frequencies with the program's number format.</summary>
        static ShiftDialog Dialog(double sf)
        {
            SW_main.num_format = new NumberFormatInfo { NumberDecimalSeparator = "." };
            return new ShiftDialog(sf);
        }

        /// <summary>Chooses a unit as the user does, through the dialog's own radio button.</summary>
        static void Choose(ShiftDialog dlg, string radio)
        {
            ((RadioButton)dlg.Controls.Find(radio, true)[0]).Checked = true;
        }

        [Fact]
        public void Setting_the_unit_marks_the_loaded_values_without_converting()
        {
            using (var dlg = Dialog(400.0))
            {
                dlg.freq_0 = "2.5000";
                dlg.shift_unit = 1;
                Assert.Equal("2.5000", dlg.freq_0);

                Choose(dlg, "HzRadioButton");
                Assert.Equal("1000.0000", dlg.freq_0);
            }
        }
    }
}
