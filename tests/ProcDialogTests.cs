/*
 * Checks that each combo box of ProcParameterEditor agrees with the program's codes. Combo finds a
 * control by name anywhere in the form. Follows sets a property to every member of an enum, checks
 * that the selected item names it, and checks that the property reads the code back. Names matches
 * the enum name to the item text by word prefixes. The size lists are checked separately against
 * powers of two.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SpinWorks;
using Xunit;

namespace SW.Tests
{
    public class ProcDialogTests
    {
        /// <summary>
        /// True when each word of the code's name starts the matching word of the item text, so
        /// BACK_COMPLEX names "Backward complex" and LOREN names "Lorentzian".
        /// </summary>
        static bool Names(string code, string text)
        {
            // For BACK_COMPLEX the code words are BACK and COMPLEX; the text splits on spaces,
            // hyphens and brackets, and empty pieces are dropped.
            string[] c = code.ToUpperInvariant().Split('_');
            string[] t = text.ToUpperInvariant().Split(new[] { ' ', '-', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            // Zip stops at the shorter list, so extra words in the text are ignored, while a code
            // with more words than the text fails the length check.
            return c.Length <= t.Length && c.Zip(t, (a, b) => b.StartsWith(a)).All(x => x);
        }

        static ComboBox Combo(Form dlg, string name)
        {
            // Searching nested containers finds controls placed inside panels or tabs, and Single
            // throws if a name is missing or duplicated, which fails the test.
            return (ComboBox)dlg.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Every code of the enum, set through the property, selects the item that names it and
        /// reads back as the same code; the list holds no other items.
        /// </summary>
        static void Follows<T>(Form dlg, string combo, Action<int> set, Func<int> get)
        {
            ComboBox box = Combo(dlg, combo);
            // Equal counts rule out leftover items that no code reaches.
            Assert.Equal(Enum.GetValues(typeof(T)).Length, box.Items.Count);
            foreach (T v in Enum.GetValues(typeof(T)))
            {
                // The enum's integer value is what the editor property takes.
                int code = Convert.ToInt32(v);
                set(code);
                // GetItemText returns the text the list displays, whatever type the item holds.
                string shown = box.GetItemText(box.SelectedItem);
                Assert.True(Names(v.ToString(), shown), combo + ": code " + code + " shows " + shown);
                Assert.Equal(code, get());
            }
        }

        [Fact]
        public void Editor_lists_follow_the_program_codes()
        {
            using (var d = new ProcParameterEditor(2))
            {
                Follows<SW_main.windows>(d, "WindowComboBox", v => d.window = v, () => d.window);
                Follows<SW_main.windows>(d, "WindowF1ComboBox", v => d.window_f1 = v, () => d.window_f1);
                Follows<SW_main.windows>(d, "WindowF2ComboBox", v => d.window_f2 = v, () => d.window_f2);
                Follows<SW_main.phasing>(d, "PhasingComboBox", v => d.phasing = v, () => d.phasing);
                Follows<SW_main.phasing>(d, "PhasingF1ComboBox", v => d.phasing_f1 = v, () => d.phasing_f1);
                Follows<SW_main.phasing>(d, "PhasingF2ComboBox", v => d.phasing_f2 = v, () => d.phasing_f2);
                Follows<SW_main.det_modes>(d, "DetModeComboBox", v => d.det_mode = v, () => d.det_mode);
                Follows<SW_main.det_modes_IND>(d, "DetModeF1ComboBox", v => d.det_mode_f1 = v, () => d.det_mode_f1);
                Follows<SW_main.det_modes_IND>(d, "DetModeF2ComboBox", v => d.det_mode_f2 = v, () => d.det_mode_f2);
                Follows<SW_main.LP_modes>(d, "LpTypeComboBox", v => d.lp_type = v, () => d.lp_type);
                Follows<SW_main.LP_modes>(d, "LpTypeF1ComboBox", v => d.lp_type_f1 = v, () => d.lp_type_f1);
                Follows<SW_main.LP_modes>(d, "LpTypeF2ComboBox", v => d.lp_type_f2 = v, () => d.lp_type_f2);
                Follows<SW_main.shapes>(d, "HwShapeF1ComboBox", v => d.hw_shape_f1 = v, () => d.hw_shape_f1);
                Follows<SW_main.shapes>(d, "HwShapeF2ComboBox", v => d.hw_shape_f2 = v, () => d.hw_shape_f2);
            }
        }

        /// <summary>
        /// The caller turns a size index into SI = 2^(index+6); each index must show that size.
        /// </summary>
        [Fact]
        public void Editor_size_index_shows_the_size_the_caller_sets()
        {
            using (var d = new ProcParameterEditor(2))
            {
                // The cast to Action<int> gives each lambda a type, which Tuple.Create needs in
                // order to infer its arguments.
                var sizes = new[] { Tuple.Create("SizeComboBox", (Action<int>)(v => d.size = v)),
                                    Tuple.Create("SizeF1ComboBox", (Action<int>)(v => d.size_f1 = v)),
                                    Tuple.Create("SizeF2ComboBox", (Action<int>)(v => d.size_f2 = v)) };
                foreach (var s in sizes)
                {
                    ComboBox box = Combo(d, s.Item1);
                    Assert.Equal(14, box.Items.Count);
                    for (int i = 0; i < 14; i++)
                    {
                        s.Item2(i);
                        // Index 0 gives 64 and index 13 gives 524288; adding 0.1 before truncating
                        // keeps a Pow result just under the integer from losing one.
                        int si = (int)(Math.Pow(2, i + 6) + 0.1);
                        Assert.Equal(si.ToString(), box.GetItemText(box.SelectedItem));
                    }
                }
            }
        }
    }
}
