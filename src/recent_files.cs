/*
 * Keeps a fixed-length list of files, newest first, in three parallel arrays: path, sequence name
 * and short text. add_file saves the first n_files-1 entries, writes the new file at index 0, then
 * puts the saved entries back one slot lower, so the last entry drops off.
 */
using System;

namespace SpinWorks
{
    public class recent_files
    {
        public string[] file_path;
        public string[] seq_name;
        public string[] short_text;
        public int n_files;

        public recent_files(int n)
        {
            file_path = new string[n];
            seq_name = new string[n];
            short_text = new string[n];
            n_files = n;
        }
        #region "   // -- add file to list   --   //"
        public void add_file(string path, string sequence, string text)
        {
            for (int i = 0; i < n_files - 0; i++)
            {
                // A path already in the list returns at once and is not moved to the front. A null
                // path also returns here while any slot is still empty.
                if (object.Equals(path, file_path[i])) return;
             }

            // With n=3 and [A,B,C], adding D gives [D,A,B]. n must be at least 1, because a
            // negative array size throws.
            string[] temp_file_path = new string[n_files - 1];
            string[] temp_seq_name = new string[n_files - 1];
            string[] temp_short_text = new string[n_files - 1];

            for (int i = 0; i < n_files - 1; i++)
            {
                temp_file_path[i] = file_path[i];
                temp_seq_name[i] = seq_name[i];
                temp_short_text[i] = short_text[i];
            }
            file_path[0] = path;
            seq_name[0] = sequence;
            short_text[0] = text;
            for (int i = 1; i < n_files; i++)
            {
                file_path[i] = temp_file_path[i - 1];
                seq_name[i] = temp_seq_name[i - 1];
                short_text[i] = temp_short_text[i - 1];
            }
        }
        #endregion
    }
}
