/*
 * Keeps a 2D data set for overlay. The constructor copies size, offset, hzperpt, SF and SFO1 for
 * both dimensions from the two data_par objects, and takes the scale, the positive-only flag and
 * the title from the global parameters. It then copies the global row matrix one value at a time,
 * so later changes to the global rows leave this copy unchanged.
 */
using System;

namespace SpinWorks
{
    public class ovl_2D : ICloneable
    {
        public int size;
        public int size_f1;
        public double offset;
        public double offset_f1;
        public double hzperpt;
        public double hzperpt_f1;
        public double sf;
        public double sf_f1;
        public double sfo1;
        public double sfo1_f1;
        public double yscale;
        public float[,] rows_real;
        public level[] pos_level;
        public level[] neg_level;
        public segment[] seg_pos;
        public segment[] seg_neg;
        public bool pos_only;
        public int pix_count;
        public int n_segments;
        public int n_segments_neg;
        public bool new_2D_view;
        public string folder;
        public string title;
        public ovl_2D(global_par _gp, data_par q, data_par q_f1)
        {
            size = q.SI;
            size_f1 = q_f1.SI;
            offset = q.offset;
            offset_f1 = q_f1.offset;
            hzperpt = q.hzperpt;
            hzperpt_f1 = q_f1.hzperpt;
            sf = q.SF;
            sf_f1 = q_f1.SF;
            sfo1 = q.SFO1;
            sfo1_f1 = q_f1.SFO1;
            yscale = _gp.expt_scale;
            pos_only = _gp.pos_only;
            // Rows are indexed as [f1 point, point]. The global matrix must be at least size_f1 by
            // size, or the copy throws IndexOutOfRangeException.
            rows_real = new float[size_f1, size];
            for (int i = 0; i < size_f1; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    rows_real[i, j] = _gp.rows_real[i, j];
                }
            }
            pos_level = new level[SW_main.MAX_LEVELS];
            neg_level = new level[SW_main.MAX_LEVELS];
            // Only slots 0 to 15 get level objects, and any slots above 15 stay null. The loop
            // throws if MAX_LEVELS is below 16.
            for (int i = 0; i < 16; i++)
            {
                pos_level[i] = new level();
                neg_level[i] = new level();
            }
            seg_pos = new segment[contour.MAX_SEGMENTS];
            seg_neg = new segment[contour.MAX_SEGMENTS];
            folder = q.data_folder;
            title = _gp.plot_title;
        }

        /// <summary>
        /// The copy is shallow: the clone shares rows_real and the level and segment arrays with
        /// the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
