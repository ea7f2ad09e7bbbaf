/*
 * Turns a window of a two-dimensional real data matrix into straight contour segments, kept in one
 * list for positive levels and one for negative levels. A do_contours overload converts the
 * display frequency limits into clamped point indices. For windows of at most 65536 cells it first
 * fills a buffer at twice the resolution with interpolate_2D. It then walks the contour levels and
 * hands each one to a scanner, which tests every grid cell's four corners against the level,
 * appends segments to the shared array and returns the new count. The count is carried from level
 * to level, so all levels land in one array, and scanning stops near MAX_SEGMENTS.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Stateless helpers; every result is written into the global_par or ovl_2D object passed in.
    /// </summary>
    internal static class contour
    {
        /// <summary>
        /// Segment cap: each scanner stops adding once its running count reaches MAX_SEGMENTS - 1,
        /// so at most 299999 entries are written per list.
        /// </summary>
        public const int MAX_SEGMENTS = 300000;

        /// <summary>
        /// Contours the main spectrum. q supplies the direct-dimension axis (offset, hzperpt, SI)
        /// and q_ind the indirect one, while gp holds the data rows, level tables, segment arrays
        /// and their counts, which are reset and refilled here.
        /// </summary>
        public static void do_contours(global_par gp, data_par q, data_par q_ind)
        {
            int lvl, p1, p2, p1_f1, p2_f1;
            float[,] mat_buff = new float[1, 1];
            bool use_buff = true;  // use buffer for interpolated points

            try
            {
                // Frequency-to-point conversion: the index is (offset - frequency) / hzperpt
                // rounded to the nearest integer, widened by one point on each side. Example:
                // offset 5000, freq1 4000, freq2 3000 and hzperpt 2 give p1 = 500 - 1 = 499 and p2
                // = 1000 + 1 = 1001, so higher frequencies map to lower indices.
                p1 = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt) - 1;
                p2 = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt) + 1;
                p1_f1 = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt) - 1;
                p2_f1 = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt) + 1;
            }
            catch (Exception error)
            {
               // Any conversion failure, such as a quotient too large for an int, abandons the
               // call before the segment counts are touched, so the previous segments remain in
               // gp.
               util.show_and_log("do_contours: " + error.Message);
                return;
            }

            // Limit the low ends to 0 and the high ends to the last point of each dimension, so
            // the matrix reads below stay inside rows_real.
            if (p1 < 0)
                p1 = 0;
            if (p2 >= q.SI)
                p2 = q.SI - 1;
            if (p1_f1 < 0)
                p1_f1 = 0;
            if (p2_f1 >= q_ind.SI)
                p2_f1 = q_ind.SI - 1;

            // The buffer holds about four times as many values as the window, so it is used only
            // when the window spans at most 65536 cells. Example: a 300 by 200 window gives 60000
            // and is interpolated into a 401 by 601 buffer, while 300 by 220 gives 66000 and is
            // scanned directly.
            if ((p2 - p1) * (p2_f1 - p1_f1) > 65536)
                use_buff = false;
            
            // interpolate missing points for smooth contour rendering -- interpolated matrix doubles the size of the data matrix in each direction
            if (use_buff)  
            {
                // The buffer has one row per source row plus one between each pair. Example: p1_f1
                // = 5 and p2_f1 = 8 give 2 * 3 + 1 = 7 rows, with source rows 5 to 8 at buffer
                // rows 0, 2, 4 and 6.
                mat_buff = new float[2 * (p2_f1 - p1_f1) + 1, 2 * (p2 - p1) + 1];  // allocate memory for 2D interpolation
                // Fills the even-row, even-column cells with copied data and every other cell with
                // spline values; it must finish before any scan of mat_buff.
                interpolate_2D(gp.rows_real, mat_buff, p1, p2, p1_f1, p2_f1);
            }
            
            // search interpolated or not matrix for contours to be drawn
            gp.n_segments = 0;
            // Both counts restart at zero, so segments from earlier calls are overwritten rather
            // than appended to.
            gp.n_segments_neg = 0;
            // Levels are visited at indices 0, contour_spacing, 2 * contour_spacing and so on
            // below n_levels, and each segment records the level index, not the level value.
            for (lvl = 0; lvl < gp.n_levels; lvl += gp.contour_spacing)
            {
                // Checked before each level because a scanner that hits the cap only returns
                // early; this keeps the remaining levels from adding further segments.
                if (gp.n_segments >= MAX_SEGMENTS - 1 || gp.n_segments_neg >= MAX_SEGMENTS - 1)
                    break;

                if (use_buff)
                {
                    // Bounds are doubled to buffer resolution and the factor 2 divides the
                    // coordinates back, so segments land in original point units with half-point
                    // precision. Example: a crossing at buffer row 2 * p1_f1 + 3 ends up at y =
                    // p1_f1 + 1.5.
                    gp.n_segments = scan_for_segments_interp(mat_buff, 2f, 2 * p1, 2 * p2, 2 * p1_f1, 2 * p2_f1, lvl, gp.n_segments, (float)gp.pos_level[lvl].value, gp.seg_pos);
                    if (!gp.pos_only)
                        gp.n_segments_neg = scan_for_segments_neg_interp(mat_buff, 2f, 2 * p1, 2 * p2, 2 * p1_f1, 2 * p2_f1, lvl, gp.n_segments_neg, (float)gp.neg_level[lvl].value, gp.seg_neg);
                }
                else
                {
                    // Without the buffer the raw rows are scanned at their own indices, so segment
                    // coordinates are whole data points plus a linear fraction along a cell edge.
                    gp.n_segments = scan_for_segments(gp.rows_real, p1, p2, p1_f1, p2_f1, lvl, gp.n_segments, (float)gp.pos_level[lvl].value, gp.seg_pos);
                    if (!gp.pos_only)
                        gp.n_segments_neg = scan_for_segments(gp.rows_real, p1, p2, p1_f1, p2_f1, lvl, gp.n_segments_neg, (float)gp.neg_level[lvl].value, gp.seg_neg);
                }
            }

        }

        /// <summary>
        /// Same procedure for an overlay spectrum. ovl carries its own axes, sizes, data rows,
        /// level tables, segment arrays and counts, while gp supplies only the frequency window,
        /// the number of levels and the level step.
        /// </summary>
        public static void do_contours(ovl_2D ovl, global_par gp)
        {
            int i, p1, p2, p1_f1, p2_f1;
            float[,] mat_buff = new float[1, 1];
            bool use_buff = true; 

            try
            {
                // The direct dimension uses offset and hzperpt and the indirect one uses offset_f1
                // and hzperpt_f1; the rounding and one-point widening match the main overload.
                p1 = Convert.ToInt32((ovl.offset - gp.freq1) / ovl.hzperpt) - 1;
                p2 = Convert.ToInt32((ovl.offset - gp.freq2) / ovl.hzperpt) + 1;
                p1_f1 = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / ovl.hzperpt_f1) - 1;
                p2_f1 = Convert.ToInt32((ovl.offset_f1 - gp.freq2_indirect) / ovl.hzperpt_f1) + 1;
            }
            catch (Exception exp)
            {
                // Errors here are shown in a dialog and logged, and the overlay's previous
                // segments and counts are left as they were.
                MessageBox.Show("do_contours(): " + exp.Message, "SpinWorks 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                util.log_error("do_contours: " + exp.Message);
                return;
            }

            if (p1 < 0)
                p1 = 0;
            // Clamp against the overlay's own sizes, which need not equal the main spectrum's.
            if (p2 >= ovl.size)
                p2 = ovl.size - 1;
            if (p1_f1 < 0)
                p1_f1 = 0;
            if (p2_f1 >= ovl.size_f1)
                p2_f1 = ovl.size_f1 - 1;

            // The same 65536-cell limit decides between buffered and direct scanning.
            if ((p2 - p1) * (p2_f1 - p1_f1) > 65536)
                use_buff = false;
            
            // interpolate missing points for smooth contour rendering -- interpolated matrix doubles the size of the data matrix in each direction
            if (use_buff)  
            {
                // The buffer is local to this call and is discarded after scanning; only the
                // segments survive in ovl.
                mat_buff = new float[2 * (p2_f1 - p1_f1) + 1, 2 * (p2 - p1) + 1];  // allocate memory for 2D interpolation
                interpolate_2D(ovl.rows_real, mat_buff, p1, p2, p1_f1, p2_f1);
            }
            
            // search interpolated or not matrix for contours to be drawn
            ovl.n_segments = 0;
            ovl.n_segments_neg = 0;
            // Levels are read from the overlay's own pos_level and neg_level tables, but the
            // number of levels and the step come from gp, so those tables must have an entry at
            // each visited index.
            for (i = 0; i < gp.n_levels; i += gp.contour_spacing)
            {
                if (ovl.n_segments >= MAX_SEGMENTS - 1 || ovl.n_segments_neg >= MAX_SEGMENTS - 1)
                    break;

                if (use_buff)
                {
                    ovl.n_segments = scan_for_segments_interp(mat_buff, 2.0f, 2 * p1, 2 * p2, 2 * p1_f1, 2 * p2_f1, i, ovl.n_segments, (float)ovl.pos_level[i].value, ovl.seg_pos);
                    if (!ovl.pos_only)
                        ovl.n_segments_neg = scan_for_segments_neg_interp(mat_buff, 2.0f, 2 * p1, 2 * p2, 2 * p1_f1, 2 * p2_f1, i, ovl.n_segments_neg, (float)ovl.neg_level[i].value, ovl.seg_neg);
                }
                else
                {
                    ovl.n_segments = scan_for_segments(ovl.rows_real, p1, p2, p1_f1, p2_f1, i, ovl.n_segments, (float)ovl.pos_level[i].value, ovl.seg_pos);
                    if (!ovl.pos_only)
                        ovl.n_segments_neg = scan_for_segments_neg(ovl.rows_real, p1, p2, p1_f1, p2_f1, i, ovl.n_segments_neg, (float)ovl.neg_level[i].value, ovl.seg_neg);
                }
            }

        }

        /// <summary>
        /// Doubles the resolution of rows point1_f1..point2_f1 and columns point1..point2 into
        /// buff_mat, whose element [0, 0] matches rows_real[point1_f1, point1]. Source values go to
        /// even-row, even-column positions and spline values fill the rest. buff_mat must be at
        /// least 2 * (point2_f1 - point1_f1) + 1 by 2 * (point2 - point1) + 1.
        /// </summary>
        public static void interpolate_2D(float[,] rows_real, float[,] buff_mat, int point1, int point2, int point1_f1, int point2_f1)
        {
            int i, j, k;
            // Points per row; xa, ya and y2 are used from index 1 to n, so they get n + 1 slots
            // and slot 0 stays unused.
            int n = point2 - point1 + 1;

            double[] xa = new double[n + 1];
            double[] ya = new double[n + 1];
            double[] y2 = new double[n + 1];

            // Row pass. It must finish before the column pass, which reads the odd columns of the
            // even rows written here.
            for (i = point1_f1; i <= point2_f1; ++i)  /* copy rows to buffer and interpolate in the direct domain */
            {
                k = 1;
                for (j = point1; j <= point2; ++j)
                {
                    /* i - point1_f1 sets first at buff_mat[0][] */
                    buff_mat[(i - point1_f1) * 2, (j - point1) * 2] = rows_real[i, j];
                    // Knots sit at even x positions 0, 2, 4 and so on, so evaluating at odd x
                    // gives the midpoints between neighbouring data points in buffer-column units.
                    xa[k] = (j - point1) * 2;
                    ya[k] = rows_real[i, j];
                    ++k;
                }

                // y2 is refilled for each row and is used only by the splint calls that follow for
                // that same row.
                c_spline.spline(xa, ya, n, 1.0e30, 1.0e30, y2);   /* point on the row */
                // Odd columns only: j runs 2 * point1 + 1, 2 * point1 + 3 and so on, and maps to
                // buffer column j - 2 * point1. Example: point1 = 10 and point2 = 12 give n = 3,
                // knots at 0, 2 and 4, and spline values at buffer columns 1 and 3.
                for (j = 2 * point1 + 1; j <= 2 * point2; j += 2)
                    buff_mat[(i - point1_f1) * 2, j - 2 * point1] = (float)c_spline.splint(xa, ya, y2, n, (double)j - 2.0 * point1);
            }

            // do the interpolation in the indirect domain now

            n = point2_f1 - point1_f1 + 1;
            // New arrays sized for the indirect length, which can differ from the direct one.
            xa = new double[n + 1];
            ya = new double[n + 1];
            y2 = new double[n + 1];

            // Column pass. It covers every buffer column, even and odd, so the odd-row, odd-column
            // cells are interpolated from row-interpolated values rather than straight from the
            // source.
            for (j = 2 * point1; j <= 2 * point2; ++j)  /* copy columns to buffer and interpolate in the indirect domain */
            {
                k = 1;
                for (i = point1_f1; i <= point2_f1; ++i)
                {
                    // Knots are again at even positions 0, 2, 4 and so on, read from the even
                    // buffer rows that the row pass filled.
                    xa[k] = (i - point1_f1) * 2;
                    ya[k] = buff_mat[(i - point1_f1) * 2, j - 2 * point1];
                    ++k;
                }

                c_spline.spline(xa, ya, n, 0.0, 0.0, y2);   /* point on the column */
                // Fills odd buffer rows 1, 3 and so on up to 2 * (point2_f1 - point1_f1) - 1, so
                // the last row is always a copied source row.
                for (i = 2 * point1_f1 + 1; i <= 2 * point2_f1; i += 2)
                    buff_mat[i - 2 * point1_f1, j - 2 * point1] = (float)c_spline.splint(xa, ya, y2, n, i - 2.0 * point1_f1);
            }

        }

        /// <summary>
        /// Tests each cell of the raw matrix between rows p1_f1 and p2_f1 and columns p1 and p2 for
        /// crossings of c_level. Segments are appended to seg_pos from index total onward, and the
        /// new count is returned. x is the column and y the row, both in point units.
        /// </summary>
        private static int scan_for_segments(float[,] mat, int p1, int p2, int p1_f1, int p2_f1, int level, int total, float c_level, segment[] seg_pos)
        {
            int i, j;
            int idx = total;  // index into pos and neg segments
            float xp1 = 0.0f, xp2 = 0.0f, yp1 = 0.0f, yp2 = 0.0f;

            // A cell is indexed by its top-left corner (i, j) and also reads (i + 1, j + 1). The
            // loops stop at p2_f1 - 2 and p2 - 2, so the last corner read is at row p2_f1 - 1 and
            // column p2 - 1.
            for (i = p1_f1; i < p2_f1 - 1; ++i)
            {
                for (j = p1; j < p2 - 1; ++j)
                {
                    // The message appears once for each scan that reaches the cap, and the partial
                    // count is returned so the caller can stop its level loop.
                    if (idx >= MAX_SEGMENTS - 1)
                    {
                       MessageBox.Show("Maximum number of contour segments exceeded\nraise minimum level (floor)");
                       return idx;
                    }

                    // above them
                    if ((mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 0, j + 1] - mat[i + 0, j + 0]);
                        // Every case compares corners with strict inequalities, so a cell with a
                        // corner exactly equal to c_level matches no case. A cell whose diagonal
                        // corners pair up (top-left with bottom-right against the other two) also
                        // matches none, and such cells add no segment. In each matched case every
                        // guarded denominator joins two corners on opposite sides of the level, so
                        // the guards always pass and each fraction lies between 0 and 1.
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 1, j + 0] - mat[i + 0, j + 0]);

                        // Example: c_level 5 with 9 at the top-left corner and 1 at the other
                        // three gives xp1 = (5 - 9) / (1 - 9) = 0.5 and yp1 = 0.5, so the segment
                        // runs from (j + 0.5, i) on the top edge to (j, i + 0.5) on the left edge.
                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)(j + xp1);
                        seg_pos[idx].y1 = (float)(i);
                        seg_pos[idx].x2 = (float)j;
                        seg_pos[idx].y2 = (float)(i + yp1);
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // left of them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            xp1 = (c_level - mat[i + 1, j + 0]) / (mat[i + 1, j + 1] - mat[i + 1, j + 0]);
                        // Bottom-left corner on its own side: the segment joins the left edge to
                        // the bottom edge. yp1 is written as one minus the fraction measured up
                        // from the bottom corner, which equals the fraction measured down from the
                        // top corner.
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = 1.0f - (c_level - mat[i + 1, j + 0]) / (mat[i + 0, j + 0] - mat[i + 1, j + 0]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = j;
                        seg_pos[idx].y1 = (float)(i + yp1);
                        seg_pos[idx].x2 = (float)(j + xp1);
                        seg_pos[idx].y2 = (float)(i + 1);
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // below them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] > c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] < c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 1, j + 0] != mat[i + 1, j + 1])
                            xp1 = 1.0f - (c_level - mat[i + 1, j + 1]) / (mat[i + 1, j + 0] - mat[i + 1, j + 1]);
                        // Bottom-right corner alone: both fractions are measured from that corner
                        // and flipped with 1 - f so that they count from the top-left, and the
                        // segment joins the right edge to the bottom edge.
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp1 = 1.0f - (c_level - mat[i + 1, j + 1]) / (mat[i + 0, j + 1] - mat[i + 1, j + 1]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = j + 1;
                        seg_pos[idx].y1 = (float)(i + yp1);
                        seg_pos[idx].x2 = (float)(j + xp1);
                        seg_pos[idx].y2 = (float)(i + 1);
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // right of them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = 1.0f - (c_level - mat[i + 0, j + 1]) / (mat[i + 0, j + 0] - mat[i + 0, j + 1]);
                        // Top-right corner alone: the segment joins the top edge to the right
                        // edge, with xp1 flipped so that it counts from the left corner.
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp1 = (c_level - mat[i + 0, j + 1]) / (mat[i + 1, j + 1] - mat[i + 0, j + 1]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)(j + xp1);
                        seg_pos[idx].y1 = i;
                        seg_pos[idx].x2 = j + 1;
                        seg_pos[idx].y2 = (float)(i + yp1);
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // outer corners
                    if ((mat[i + 0, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 1, j + 0] - mat[i + 0, j + 0]);
                        // Top pair against bottom pair: the level crosses the left and right
                        // edges, so two vertical fractions are needed and the segment spans the
                        // full cell width. Example: top corners 8 and 6, bottom corners 2 and 2
                        // and level 5 give yp1 = 0.5 and yp2 = 0.25.
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp2 = (c_level - mat[i + 0, j + 1]) / (mat[i + 1, j + 1] - mat[i + 0, j + 1]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = j;
                        seg_pos[idx].y1 = (float)(i + yp1);
                        seg_pos[idx].x2 = j + 1;
                        seg_pos[idx].y2 = (float)(i + yp2);
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // inner corners
                    if ((mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level && mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level) ||
                        (mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level && mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 0, j + 1] - mat[i + 0, j + 0]);
                        // Left pair against right pair: the level crosses the top and bottom
                        // edges, so two horizontal fractions are used and the segment spans the
                        // full cell height.
                        if (mat[i + 1, j + 0] != mat[i + 1, j + 1])
                            xp2 = (c_level - mat[i + 1, j + 0]) / (mat[i + 1, j + 1] - mat[i + 1, j + 0]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)(j + xp1);
                        seg_pos[idx].y1 = i;
                        seg_pos[idx].x2 = (float)(j + xp2);
                        seg_pos[idx].y2 = i + 1;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }
                }
            }
            // The list holds independent two-point pieces in scan order; nothing here links
            // segments of neighbouring cells.
            return idx;

        }

        /// <summary>
        /// The cell tests, edge fractions and coordinates match scan_for_segments; only the target
        /// array and the limit message differ, and the sign of the contour comes entirely from the
        /// c_level value the caller passes.
        /// </summary>
        private static int scan_for_segments_neg(float[,] mat, int p1, int p2, int p1_f1, int p2_f1, int level, int total, float c_level, segment[] seg_neg)
        {
            int i, j;
            int idx = total;  // index into pos and neg segments
            float xp1 = 0.0f, xp2 = 0.0f, yp1 = 0.0f, yp2 = 0.0f;

            for (i = p1_f1; i < p2_f1 - 1; ++i)
            {
                for (j = p1; j < p2 - 1; ++j)
                {
                    // Reaching the cap ends only this negative scan; the caller's level loop sees
                    // the count on its next check.
                    if (idx >= MAX_SEGMENTS - 1)
                    {
                       MessageBox.Show("Maximum number of negative contour segments exceeded\nraise minimum level (floor)");
                       return idx;
                    }

                    // above them
                    if ((mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 0, j + 1] - mat[i + 0, j + 0]);
                        // j + xp1 and i + yp1 are float sums, so the stored coordinates equal
                        // those the positive scanner would produce for the same cell.
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 1, j + 0] - mat[i + 0, j + 0]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j + xp1;
                        seg_neg[idx].y1 = i;
                        seg_neg[idx].x2 = j;
                        seg_neg[idx].y2 = i + yp1;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // left of them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            xp1 = (c_level - mat[i + 1, j + 0]) / (mat[i + 1, j + 1] - mat[i + 1, j + 0]);
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = 1.0f - (c_level - mat[i + 1, j + 0]) / (mat[i + 0, j + 0] - mat[i + 1, j + 0]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j;
                        seg_neg[idx].y1 = i + yp1;
                        seg_neg[idx].x2 = j + xp1;
                        seg_neg[idx].y2 = i + 1;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // below them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] > c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] < c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 1, j + 0] != mat[i + 1, j + 1])
                            xp1 = 1.0f - (c_level - mat[i + 1, j + 1]) / (mat[i + 1, j + 0] - mat[i + 1, j + 1]);
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp1 = 1.0f - (c_level - mat[i + 1, j + 1]) / (mat[i + 0, j + 1] - mat[i + 1, j + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j + 1;
                        seg_neg[idx].y1 = i + yp1;
                        seg_neg[idx].x2 = j + xp1;
                        seg_neg[idx].y2 = i + 1;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // right of them
                    if ((mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = 1.0f - (c_level - mat[i + 0, j + 1]) / (mat[i + 0, j + 0] - mat[i + 0, j + 1]);
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp1 = (c_level - mat[i + 0, j + 1]) / (mat[i + 1, j + 1] - mat[i + 0, j + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j + xp1;
                        seg_neg[idx].y1 = i;
                        seg_neg[idx].x2 = j + 1;
                        seg_neg[idx].y2 = i + yp1;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // outer corners
                    if ((mat[i + 0, j + 0] > c_level && mat[i + 0, j + 1] > c_level && mat[i + 1, j + 0] < c_level && mat[i + 1, j + 1] < c_level) ||
                        (mat[i + 0, j + 0] < c_level && mat[i + 0, j + 1] < c_level && mat[i + 1, j + 0] > c_level && mat[i + 1, j + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 1, j + 0])
                            yp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 1, j + 0] - mat[i + 0, j + 0]);
                        if (mat[i + 0, j + 1] != mat[i + 1, j + 1])
                            yp2 = (c_level - mat[i + 0, j + 1]) / (mat[i + 1, j + 1] - mat[i + 0, j + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j;
                        seg_neg[idx].y1 = i + yp1;
                        seg_neg[idx].x2 = j + 1;
                        seg_neg[idx].y2 = i + yp2;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // inner corners
                    if ((mat[i + 0, j + 1] > c_level && mat[i + 1, j + 1] > c_level && mat[i + 0, j + 0] < c_level && mat[i + 1, j + 0] < c_level) ||
                        (mat[i + 0, j + 1] < c_level && mat[i + 1, j + 1] < c_level && mat[i + 0, j + 0] > c_level && mat[i + 1, j + 0] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[i + 0, j + 0] != mat[i + 0, j + 1])
                            xp1 = (c_level - mat[i + 0, j + 0]) / (mat[i + 0, j + 1] - mat[i + 0, j + 0]);
                        if (mat[i + 1, j + 0] != mat[i + 1, j + 1])
                            xp2 = (c_level - mat[i + 1, j + 0]) / (mat[i + 1, j + 1] - mat[i + 1, j + 0]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = j + xp1;
                        seg_neg[idx].y1 = i;
                        seg_neg[idx].x2 = j + xp2;
                        seg_neg[idx].y2 = i + 1;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }
                }
            }
            // The overlay caller stores this count in ovl.n_segments_neg and passes it back as
            // total for the next level.
            return idx;

        }

        /// <summary>
        /// Scans the doubled-resolution buffer. p1, p2, p1_f1 and p2_f1 arrive already doubled, so
        /// the loop indices are absolute positions at buffer resolution. k and l shift them to the
        /// buffer's zero-based indices, and dividing by int_fact turns coordinates back into
        /// original point units.
        /// </summary>
        private static int scan_for_segments_interp(float[,] mat, float int_fact, int p1, int p2, int p1_f1, int p2_f1, int level, int total, float c_level, segment[] seg_pos)
        {
            int i, j, k, l;
            int idx = total;  // index into pos and neg segments
            float xp1 = 0.0f, xp2 = 0.0f, yp1 = 0.0f, yp2 = 0.0f;

            for (i = p1_f1; i < p2_f1 - 1; i++)
            {
                for (j = p1; j < p2 - 1; j++)
                {
                    if (idx >= MAX_SEGMENTS - 1)
                    {
                       MessageBox.Show("Maximum number of contour segments exceeded\nraise minimum level (floor)");
                       return idx;
                    }

                    // Example: with a doubled p1_f1 of 20, i = 23 gives k = 3, an interpolated row
                    // between window rows 1 and 2.
                    k = i - p1_f1;  // buffered arrays are indexed from 0 in direct and indirect dimensions
                    l = j - p1;

                    // above them
                    if ((mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 0, l + 1] - mat[k + 0, l + 0]);
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 1, l + 0] - mat[k + 0, l + 0]);

                        seg_pos[idx] = new segment();
                        // Division by int_fact: with int_fact 2, a crossing at x = 47.5 in buffer
                        // units becomes 23.75, a fractional point index in the original data.
                        seg_pos[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_pos[idx].y1 = (float)i / int_fact;
                        seg_pos[idx].x2 = (float)j / int_fact;
                        seg_pos[idx].y2 = (float)(i + yp1) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // left of them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            xp1 = (c_level - mat[k + 1, l + 0]) / (mat[k + 1, l + 1] - mat[k + 1, l + 0]);
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = 1.0f - (c_level - mat[k + 1, l + 0]) / (mat[k + 0, l + 0] - mat[k + 1, l + 0]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)j / int_fact;
                        seg_pos[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_pos[idx].x2 = (float)(j + xp1) / int_fact;
                        seg_pos[idx].y2 = (float)(i + 1) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // below them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] > c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] < c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 1, l + 0] != mat[k + 1, l + 1])
                            xp1 = 1.0f - (c_level - mat[k + 1, l + 1]) / (mat[k + 1, l + 0] - mat[k + 1, l + 1]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp1 = 1.0f - (c_level - mat[k + 1, l + 1]) / (mat[k + 0, l + 1] - mat[k + 1, l + 1]);

                        seg_pos[idx] = new segment();
                        // Fractions are found on the buffer grid, where neighbouring values are
                        // half a data point apart, so after the division each fraction covers at
                        // most half a point.
                        seg_pos[idx].x1 = (float)(j + 1) / int_fact;
                        seg_pos[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_pos[idx].x2 = (float)(j + xp1) / int_fact;
                        seg_pos[idx].y2 = (float)(i + 1) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // right of them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = 1.0f - (c_level - mat[k + 0, l + 1]) / (mat[k + 0, l + 0] - mat[k + 0, l + 1]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp1 = (c_level - mat[k + 0, l + 1]) / (mat[k + 1, l + 1] - mat[k + 0, l + 1]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_pos[idx].y1 = (float)i / int_fact;
                        seg_pos[idx].x2 = (float)(j + 1) / int_fact;
                        seg_pos[idx].y2 = (float)(i + yp1) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // outer corners
                    if ((mat[k + 0, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 1, l + 0] - mat[k + 0, l + 0]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp2 = (c_level - mat[k + 0, l + 1]) / (mat[k + 1, l + 1] - mat[k + 0, l + 1]);

                        seg_pos[idx] = new segment();
                        // An outer-corner segment crosses one buffer cell, which is half a data
                        // point wide in x after the division.
                        seg_pos[idx].x1 = (float)j / int_fact;
                        seg_pos[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_pos[idx].x2 = (float)(j + 1) / int_fact;
                        seg_pos[idx].y2 = (float)(i + yp2) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // inner corners
                    if ((mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level && mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level) ||
                        (mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level && mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 0, l + 1] - mat[k + 0, l + 0]);
                        if (mat[k + 1, l + 0] != mat[k + 1, l + 1])
                            xp2 = (c_level - mat[k + 1, l + 0]) / (mat[k + 1, l + 1] - mat[k + 1, l + 0]);

                        seg_pos[idx] = new segment();
                        seg_pos[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_pos[idx].y1 = (float)i / int_fact;
                        seg_pos[idx].x2 = (float)(j + xp2) / int_fact;
                        seg_pos[idx].y2 = (float)(i + 1) / int_fact;
                        seg_pos[idx].level = level;
                        ++idx;
                        continue;
                    }
                }
            }
            // The returned count replaces n_segments in the caller, so the next level appends
            // after these segments.
            return idx;

        }

        /// <summary>
        /// Negative counterpart of scan_for_segments_interp, writing to seg_neg; both do_contours
        /// overloads use it on the buffered path.
        /// </summary>
        private static int scan_for_segments_neg_interp(float[,] mat, float int_fact, int p1, int p2, int p1_f1, int p2_f1, int level, int total, float c_level, segment[] seg_neg)
        {
            int i, j, k, l;
            int idx = total;  // index into pos and neg segments
            float xp1 = 0.0f, xp2 = 0.0f, yp1 = 0.0f, yp2 = 0.0f;

            for (i = p1_f1; i < p2_f1 - 1; i++)
            {
                for (j = p1; j < p2 - 1; j++)
                {
                    // The cap is checked before each cell, so a level can stop partway through the
                    // matrix and keep only the segments found so far.
                    if (idx >= MAX_SEGMENTS - 1)
                    {
                        MessageBox.Show("Maximum number of negative contour segments exceeded\nraise minimum level (floor)");
                        return idx;
                    }

                    k = i - p1_f1;  // buffered arrays are indexed from 0 in direct and indirect dimensions
                    l = j - p1;

                    // above them
                    if ((mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 0, l + 1] - mat[k + 0, l + 0]);
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 1, l + 0] - mat[k + 0, l + 0]);

                        seg_neg[idx] = new segment();
                        // Coordinates are scaled exactly as in the positive scanner, so both lists
                        // share one coordinate system.
                        seg_neg[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_neg[idx].y1 = (float)i / int_fact;
                        seg_neg[idx].x2 = (float)j / int_fact;
                        seg_neg[idx].y2 = (float)(i + yp1) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // left of them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            xp1 = (c_level - mat[k + 1, l + 0]) / (mat[k + 1, l + 1] - mat[k + 1, l + 0]);
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = 1.0f - (c_level - mat[k + 1, l + 0]) / (mat[k + 0, l + 0] - mat[k + 1, l + 0]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = (float)j / int_fact;
                        seg_neg[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_neg[idx].x2 = (float)(j + xp1) / int_fact;
                        seg_neg[idx].y2 = (float)(i + 1) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // below them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] > c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] < c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 1, l + 0] != mat[k + 1, l + 1])
                            xp1 = 1.0f - (c_level - mat[k + 1, l + 1]) / (mat[k + 1, l + 0] - mat[k + 1, l + 1]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp1 = 1.0f - (c_level - mat[k + 1, l + 1]) / (mat[k + 0, l + 1] - mat[k + 1, l + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = (float)(j + 1) / int_fact;
                        seg_neg[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_neg[idx].x2 = (float)(j + xp1) / int_fact;
                        seg_neg[idx].y2 = (float)(i + 1) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // right of them
                    if ((mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = 1.0f - (c_level - mat[k + 0, l + 1]) / (mat[k + 0, l + 0] - mat[k + 0, l + 1]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp1 = (c_level - mat[k + 0, l + 1]) / (mat[k + 1, l + 1] - mat[k + 0, l + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_neg[idx].y1 = (float)i / int_fact;
                        seg_neg[idx].x2 = (float)(j + 1) / int_fact;
                        seg_neg[idx].y2 = (float)(i + yp1) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // outer corners
                    if ((mat[k + 0, l + 0] > c_level && mat[k + 0, l + 1] > c_level && mat[k + 1, l + 0] < c_level && mat[k + 1, l + 1] < c_level) ||
                        (mat[k + 0, l + 0] < c_level && mat[k + 0, l + 1] < c_level && mat[k + 1, l + 0] > c_level && mat[k + 1, l + 1] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 1, l + 0])
                            yp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 1, l + 0] - mat[k + 0, l + 0]);
                        if (mat[k + 0, l + 1] != mat[k + 1, l + 1])
                            yp2 = (c_level - mat[k + 0, l + 1]) / (mat[k + 1, l + 1] - mat[k + 0, l + 1]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = (float)j / int_fact;
                        seg_neg[idx].y1 = (float)(i + yp1) / int_fact;
                        seg_neg[idx].x2 = (float)(j + 1) / int_fact;
                        seg_neg[idx].y2 = (float)(i + yp2) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }

                    // inner corners
                    if ((mat[k + 0, l + 1] > c_level && mat[k + 1, l + 1] > c_level && mat[k + 0, l + 0] < c_level && mat[k + 1, l + 0] < c_level) ||
                        (mat[k + 0, l + 1] < c_level && mat[k + 1, l + 1] < c_level && mat[k + 0, l + 0] > c_level && mat[k + 1, l + 0] > c_level))
                    {
                        /* first find the intercepts */
                        if (mat[k + 0, l + 0] != mat[k + 0, l + 1])
                            xp1 = (c_level - mat[k + 0, l + 0]) / (mat[k + 0, l + 1] - mat[k + 0, l + 0]);
                        if (mat[k + 1, l + 0] != mat[k + 1, l + 1])
                            xp2 = (c_level - mat[k + 1, l + 0]) / (mat[k + 1, l + 1] - mat[k + 1, l + 0]);

                        seg_neg[idx] = new segment();
                        seg_neg[idx].x1 = (float)(j + xp1) / int_fact;
                        seg_neg[idx].y1 = (float)i / int_fact;
                        seg_neg[idx].x2 = (float)(j + xp2) / int_fact;
                        seg_neg[idx].y2 = (float)(i + 1) / int_fact;
                        seg_neg[idx].level = level;
                        ++idx;
                        continue;
                    }
                }
            }
            // Each caller stores this as its n_segments_neg and passes it back as total for the
            // next level.
            return idx;

        }
    }  //  contours  class ends here
}
