using System;
using System.Linq;
using Microsoft.Win32;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public partial class MainFormTests
    {
        /// <summary>
        /// The start-up options are stored in the user's registry by design; the keys the test adds
        /// under HKCU\Software are deleted afterwards, so the other tests start with nothing stored.
        /// </summary>
        [Fact]
        public void Start_up_option_set_with_OK_is_read_by_a_new_main_form()
        {
            // Mono makes HKCU\Software when it is first opened, so whether it was there is read from
            // the list of HKCU's own subkeys.
            bool hadSoftware = Registry.CurrentUser.GetSubKeyNames().Contains("Software", StringComparer.OrdinalIgnoreCase);
            string[] before = hadSoftware ? SoftwareKeys() : null;
            SW_main second = null;
            try
            {
                Answer<StartOptionsDialog>("MenuOptionsSetStartUpOptions_Click", d => d.module_folder = "modules_set_here");
                Assert.Equal("modules_set_here", gp.module_folder);

                second = new SW_main(new string[0]);
                Assert.Equal("modules_set_here", SW_main.gp.module_folder);
                Assert.Equal(0, shown);
            }
            finally
            {
                if (second != null) second.Dispose();
                if (!hadSoftware) Registry.CurrentUser.DeleteSubKeyTree("Software", false);
                else using (RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true))
                    foreach (string name in software.GetSubKeyNames().Except(before))
                        software.DeleteSubKeyTree(name);
            }
        }

        static string[] SoftwareKeys()
        {
            using (RegistryKey software = Registry.CurrentUser.OpenSubKey("Software"))
                return software == null ? null : software.GetSubKeyNames();
        }
    }
}
