using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
                // The dialog is modal: a timer fills in the module folder and presses OK (Click's
                // own timer would cancel it), and closes any message box.
                var timer = new Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        if (f is StartOptionsDialog dlg)
                        {
                            dlg.module_folder = "modules_set_here";
                            Member<Button>(dlg, "button_OK").PerformClick();
                        }
                        else { shown++; f.Close(); }
                };
                timer.Start();
                try
                {
                    typeof(SW_main).GetMethod("MenuOptionsSetStartUpOptions_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { form, EventArgs.Empty });
                }
                finally { timer.Stop(); timer.Dispose(); }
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
