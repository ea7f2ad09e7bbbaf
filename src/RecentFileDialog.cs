/*
 * Lists recent data sets as numbered rows built from a recent_files object and exposes the chosen
 * row through index. Double-clicking a row closes the dialog as OK, just like the OK button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpinWorks
{
    public partial class RecentFileDialog : Form
    {
        public RecentFileDialog(recent_files file_obj)
        {
            InitializeComponent();

            // populate the list box
            for (int k = 0; k < file_obj.n_files; k++)
            {
                if (file_obj.file_path[k] != null)
                {
                    file_obj.short_text[k] = file_obj.short_text[k].Replace('\r', ' ');
                    file_obj.short_text[k] = file_obj.short_text[k].Replace('\n', ' ');
                    if (file_obj.short_text[k].Length >= 80)
                    {
                        // Text of 80 or more characters is cut to its first 79, e.g. 95 becomes
                        // 79; the cleaned text is written back into file_obj.
                        file_obj.short_text[k] = file_obj.short_text[k].Remove(79);
                    }
                    FileListBox.Items.Add(string.Format("{0} {1}     {2}     {3}", k + 1, file_obj.file_path[k], file_obj.seq_name[k], file_obj.short_text[k]));
                }
            }
        }

        public int index
        {
            get
            {
                // This is -1 when nothing is selected. Rows with null paths are skipped, so it
                // equals the file index only when no earlier path was null.
                return (FileListBox.SelectedIndex);
            }
        }

        private void FileListBox_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
