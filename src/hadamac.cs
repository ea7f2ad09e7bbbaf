/*
 * Reads eight 2D real-real files from the data folder into the shared static cube had_slice, then
 * adds or subtracts those slices into gp.rows_real using one of seven sign patterns chosen by a
 * type code. get_had_slices must succeed before lin_comb_had_slices is called, because the
 * combination reads had_slice directly. Each sign array holds one entry per slice.
 */
using System.IO;

namespace SpinWorks
{

    internal class hadamac
    {
        #region static members
        public static int n_had_slices = 8;
        public const int GLY = 1;
        public const int VAL_ILE_ALA = 2;
        public const int THR = 3;
        public const int ASN_ASP = 4;
        public const int SER = 5;
        public const int AROM_CYS = 6;
        public const int REST = 7;
        /// <summary>
        /// Each array gives the sign applied to slice j. For example, gly adds slices 1 to 4 and
        /// subtracts slices 5 to 8, while arom_cys adds all of them.
        /// </summary>
        static int[] gly = new int[8] { 1, 1, 1, 1, -1, -1, -1, -1 };
        static int[] val_ile_ala = new int[8] { 1, -1, 1, -1, -1, 1, -1, 1 };
        static int[] thr = new int[8]   { 1, 1, -1, -1, -1, -1, 1, 1 };
        static int[] asn_asp = new int[8]  { 1, -1, -1, 1, 1, -1, -1, 1 };
        static int[] ser = new int[8] { 1, -1, 1, -1, 1, -1, 1, -1 };
        static int[] arom_cys = new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 };
        static int[] rest = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Indexed as [f1 point, f2 point, slice]. It is reallocated, and so cleared, on every call
        /// to get_had_slices.
        /// </summary>
        public static float [,,] had_slice;
        #endregion
        #region public methods
        /// <summary>
        /// load all 8 2D files
        /// </summary>
        public static int get_had_slices(global_par gp, data_par q, data_par q_f1)
        {
            int j, l, m, sum;
            string path;
            BinaryReader br;
            FileStream fs;
            FileInfo fi = null;

            // Counts bytes read, 4 per Int32 value. For q_f1.SI = 256 and q.SI = 1024, a full read
            // returns 8 × 256 × 1024 × 4 = 8388608.
            sum = 0;

            try
            {
                // If the allocation fails, the method returns -1 before any file is opened.
                had_slice = new float[q_f1.SI, q.SI, n_had_slices];
            }
            catch (System.Exception ex)
            {
                util.show_and_log("had_slice cube allocation error, probable insufficient memory", ex.Message); 
                return -1;
            }

            //read 8 slices
            for (j = 0; j < n_had_slices; j++)
            {
                // The suffix is j + 1, so the files are 2D_rr_1 through 2D_rr_8. data_folder is
                // joined directly, so it must already end with a path separator.
                path = string.Format("{0}2D_rr_{1}", q.data_folder, j + 1);
                try
                {
                    fi = new FileInfo(path);
                    fs = new FileStream(path, FileMode.Open);
                    br = new BinaryReader(fs);
                }
                catch (System.Exception myex)
                {
                    util.show_and_log("read_proc_2D(): no real-real data??: ", myex.Message);
                    br = null;
                    fs = null;
                    // A file that cannot be opened aborts the load with -2, and any slices already
                    // read stay in had_slice.
                    return -2;
                }
      
                if (br != null && fs != null)
                {
                    // An empty file is skipped, so that slice keeps the zeros of the fresh
                    // allocation.
                    if (fi.Length > 0)
                    {
                        try
                        {
                            for (l = 0; l < q_f1.SI; l++)
                            {
                                for (m = 0; m < q.SI; m++)
                                {
                                    // Each point is a little-endian 32-bit integer stored as a
                                    // float, read row by row with the f2 index varying fastest.
                                    had_slice[l, m, j] = br.ReadInt32();
                                    sum += 4;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            util.show_and_log("get_had_slices():", ex.Message);
                            // A file holding fewer than q_f1.SI × q.SI values ends here with -3.
                            return -3;
                        }
                        fs.Close();
                        br.Close();
                    }
                }
            }
            return sum;
        }
        /// <summary>
        /// linearly combine had_slices according to had_type
        /// </summary>
        public static void lin_comb_had_slices(int had_type, global_par gp, data_par q, data_par q_f1)
        {
            int l, m, j;
            // The result must be cleared first because the loops below accumulate with +=.
            util_2D.zero_array(q_f1.SI, q.SI, gp.rows_real);
            for (j = 0; j < n_had_slices; j++)
            {
                for (l = 0; l < q_f1.SI; l++)
                {
                    for (m = 0; m < q.SI; m++)
                    {
                        // A had_type outside 1 to 7 matches no case, so rows_real is left all
                        // zero.
                        switch (had_type)
                        {
                            case GLY:
                                gp.rows_real[l, m] += had_slice[l, m, j] * gly[j];
                                break;
                            case VAL_ILE_ALA:
                                gp.rows_real[l, m] += had_slice[l, m, j] * val_ile_ala[j];
                                break;
                            case THR:
                                gp.rows_real[l, m] += had_slice[l, m, j] * thr[j];
                                break;
                            case ASN_ASP:
                                gp.rows_real[l, m] += had_slice[l, m, j] * asn_asp[j];
                                break;
                            case SER:
                                gp.rows_real[l, m] += had_slice[l, m, j] * ser[j];
                                break;
                            case AROM_CYS:
                                gp.rows_real[l, m] += had_slice[l, m, j] * arom_cys[j];
                                break;
                            case REST:
                                gp.rows_real[l, m] += had_slice[l, m, j] * rest[j];
                                break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
