/*
 * Renders the two-dimensional spectrum view onto a Graphics surface. The view can hold a cell
 * image or contour lines, an optional second overlay panel, row or column slices, projection
 * traces, axes, a colour key, cursors, integrals and peaks. draw_2D_view is the entry point: it
 * writes margins, panel sizes and the pixel scales hzperpix and hzperpix_f1 into gp, then calls
 * the image or contour routines. Each of those comes in a plain and a rotated form, with overloads
 * for the main data (global_par with two data_par) and for the overlay (ovl_2D). Image routines
 * rebuild their cells only while the view's new_2D_view flag is set, caching each painted cell in
 * the static pix or ovl_pix array and then clearing the flag; later paints replay the cache.
 * Contour routines call contour.do_contours only under the same flag, and every routine here reads
 * the pixel scales and panel sizes that draw_2D_view sets, so it must run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SpinWorks
{
    /// <summary>
    /// Static class, so the two cell caches and pix_count persist from one paint to the next and
    /// are shared by every caller of the image routines.
    /// </summary>
    internal static class graph_util_2D
    {
        #region variables and constants

        #region constants
        /// <summary>
        /// Capacity of the per-call point buffers in the slice and trace routines. The decimating
        /// routines stop appending once this many points are stored, so a longer trace is cut short
        /// instead of overrunning the arrays.
        /// </summary>
        public const int MAX_DISP_BUFF = 80000;
        /// <summary>
        /// Upper bound on cached cells per image. The rebuild loops stop caching and show a
        /// "Display buffer exceeded" message when the count reaches it, and the replay loops also
        /// stop at it; both arrays below are allocated with the same number.
        /// </summary>
        public const int MAX_PIXELS = 300000;
        #endregion

        #region objects
        /// <summary>
        /// Cell cache for the main image. Each entry keeps the screen centre x and y, the two
        /// extents later used as half-sizes (l and k) and an RGB colour, so an unchanged view can
        /// be repainted without recomputing levels or interpolating.
        /// </summary>
        public static pixel_2D[] pix = new pixel_2D[300000];
        /// <summary>
        /// Separate cache for the overlay panel, so drawing the second spectrum leaves the main
        /// panel's cells intact. Its count is kept in ovl.pix_count, not in this class.
        /// </summary>
        public static pixel_2D[] ovl_pix = new pixel_2D[300000];
        #endregion
        #endregion

        #region private variables

        /// <summary>
        /// Number of valid entries in pix. It is reset to 0 at each rebuild and bounds the replay
        /// loops of the data_par image methods.
        /// </summary>
        private static int pix_count;

        #endregion

        #region 2D image drawing methods

        #region overlay methods

        /// <summary>
        /// Draws the overlay matrix as coloured cells, direct dimension across and indirect
        /// dimension up, in a panel shifted right by x_offset. While ovl.new_2D_view is false it
        /// only replays ovl_pix. Otherwise it turns the visible frequency range into an index
        /// window, paints and caches each cell, then clears the flag. Unlike its siblings it sizes
        /// cells from the xsize_2D and ysize_2D arguments rather than the gp fields.
        /// </summary>
        private static void draw_2D_image(Graphics gr, global_par gp, ovl_2D ovl, int xsize_2D, int ysize_2D, int x_offset)
        {
            // With no matrix loaded there is nothing to draw; returning here leaves the cache and
            // the flag as they were.
            if (ovl.rows_real == null)
                return;

            int i, j, k, l, m, x, y, n, p, q, r, x1, y1;
            int level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            // Replay path, which touches no data. An entry cached with both extents 1 whose y is
            // exactly one pixel from the previous entry's y is redrawn as a two-point line,
            // repeating the choice made when it was first painted. Every other entry becomes a
            // filled rectangle 2*l wide and 2*k high, centred on its x and y.
            if (!ovl.new_2D_view)
            {
                // Seeding with entry 0's own y makes its first comparison zero, so entry 0 takes
                // the rectangle branch.
                y = ovl_pix[0].y;
                for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
                {
                    if (ovl_pix[i].l == 1 && ovl_pix[i].k == 1 && Math.Abs(ovl_pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.DrawLine(pen, ovl_pix[i].x, ovl_pix[i].y, ovl_pix[i].x + 1, ovl_pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.FillRectangle(brush, ovl_pix[i].x - ovl_pix[i].l, ovl_pix[i].y - ovl_pix[i].k, 2 * ovl_pix[i].l, 2 * ovl_pix[i].k);
                    }
                    // Remembers this entry's y for the one-pixel-step test on the next entry.
                    y = ovl_pix[i].y;
                }

                return;
            }

            // Inverts frequency = offset - index*hzperpt to get matrix indices for the view edges.
            // Example: offset 3000, hzperpt 2 and freq1 2000 give n = 500, and freq2 -1000 gives p
            // = 2000. n and p index columns (direct), q and r index rows (indirect). A zero
            // hzperpt makes the quotient non-finite, Convert.ToInt32 throws, and the catch logs
            // and returns with nothing drawn.
            try
            {
                n = Convert.ToInt32((ovl.offset - gp.freq1) / ovl.hzperpt);
                p = Convert.ToInt32((ovl.offset - gp.freq2) / ovl.hzperpt);
                q = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / ovl.hzperpt_f1);
                r = Convert.ToInt32((ovl.offset_f1 - gp.freq2_indirect) / ovl.hzperpt_f1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image(): conversion error", ex.Message);
                return;
            }
            // Clamps the window to the stored matrix. An end past the data is pulled back to the
            // last index, and a start outside the data falls back to 0. The loops below are
            // half-open (j < p, i < r), and a window with p <= n or r <= q paints nothing.
            if (p >= ovl.size)
                p = ovl.size - 1;
            if (n < 0 || n >= ovl.size)
                n = 0;
            if (r >= ovl.size_f1)
                r = ovl.size_f1 - 1;
            if (q < 0 || q >= ovl.size_f1)
                q = 0;

            // k, l and m hold the screen x, screen y and level of the last painted cell. They
            // start at the panel's bottom-left corner with level 0.
            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            // Half-sizes of a cell in pixels. x1 is the vertical half-height (ysize_2D over the
            // row span) and y1 the horizontal half-width (xsize_2D over the column span). Example:
            // xsize_2D 400 over 200 columns gives y1 = 2, a 4-pixel-wide block centred on each
            // point. A zero span divides by zero, the infinite result makes Convert.ToInt32 throw,
            // and the method logs and returns.
            try
            {
                x1 = Convert.ToInt32((double)ysize_2D / (double)(r - q));
                y1 = Convert.ToInt32((double)xsize_2D / (double)(p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image(): conversion error", ex.Message);
                return;
            }
            // When the panel holds more points than pixels the quotient rounds to 0. Forcing at
            // least 1 keeps each cell visible and lets the one-pixel line shortcut below apply.
            if (x1 == 0)
                x1 = 1;
            if (y1 == 0)
                y1 = 1;

            // Wipes the previous cache to background colour and zeros before the rebuild, then
            // restarts the count at 0.
            for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
            {
                ovl_pix[i].blue = gp.back_colour.B;
                ovl_pix[i].red = gp.back_colour.R;
                ovl_pix[i].green = gp.back_colour.G;
                ovl_pix[i].x = 0;
                ovl_pix[i].y = 0;
                ovl_pix[i].k = 0;
                ovl_pix[i].l = 0;
            }
            ovl.pix_count = 0;

            // Walks rows q to r-1 and, in each, columns n to p-1. Screen positions use the gp
            // pixel scales shared with the main panel, so both panels use the same
            // frequency-to-pixel mapping.
            for (i = q; i < r; i++)
            {
                for (j = n; j < p; j++)
                {
                    try
                    {
                        // x is freq1 minus this column's frequency (offset - j*hzperpt), turned
                        // into pixels from the panel's left edge. Example: freq1 2000, offset
                        // 3000, j 600, hzperpt 2 and hzperpix 10 give (2000 - 3000 + 1200)/10 = 20
                        // pixels right of left_2D + x_offset. y is built the same way for the
                        // indirect axis, measured upward from the plot bottom.
                        x = Convert.ToInt32((gp.freq1 - ovl.offset + j * ovl.hzperpt) / gp.hzperpix) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1_indirect - ovl.offset_f1 + i * ovl.hzperpt_f1) / gp.hzperpix_f1);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image: x, y conversion error", ex.Message);
                        return;
                    }

                    // Colour band for this value, computed from the overlay's own levels and
                    // gp.n_levels. A result of -1 leaves the cell unpainted and uncached.
                    level = util_2D.calc_level(ovl.rows_real[i, j], ovl, gp.n_levels);
                    // Paints only when the cell falls on a different pixel from the last painted
                    // one, or on the same pixel with a higher level. Points that pile onto one
                    // pixel in a row therefore keep the highest level reached and are not
                    // repainted over and over.
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            // With 1-by-1 cells one row above or below the last painted cell, a
                            // single horizontal line replaces the rectangle. Positive values take
                            // pos_level colours, and the others take neg_level colours unless
                            // pos_only hides them.
                            if (x1 == 1 && y1 == 1 && Math.Abs(y - l) == 1)
                            {
                                if (ovl.rows_real[i, j] > 0)
                                {
                                    pen.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!ovl.pos_only)
                                {
                                    pen.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (ovl.rows_real[i, j] > 0)
                                {
                                    brush.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - y1, y - x1, 2 * y1, 2 * x1);
                                }
                                else if (!ovl.pos_only)
                                {
                                    brush.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - y1, y - x1, 2 * y1, 2 * x1);
                                }
                            }

                            // Tracking is updated before the capacity check, so the skip test
                            // stays consistent even after the cache has filled.
                            k = x;
                            l = y;
                            m = level;

                            // The break ends only the column loop of the current row. Later rows
                            // still paint a cell before breaking again, but nothing more is
                            // cached.
                            if (ovl.pix_count >= MAX_PIXELS)
                                break;

                            // Stores the centre, y1 in l and x1 in k, matching the replay's
                            // rectangle of 2*l by 2*k. A negative value under pos_only is neither
                            // painted nor stored, and the count does not advance, so the next cell
                            // reuses that slot.
                            ovl_pix[ovl.pix_count].x = x;
                            ovl_pix[ovl.pix_count].y = y;
                            ovl_pix[ovl.pix_count].l = y1;
                            ovl_pix[ovl.pix_count].k = x1;
                            if (ovl.rows_real[i, j] >= 0)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.pos_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.pos_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.pos_level[level].green;
                                ovl.pix_count++;
                            }
                            else if (ovl.rows_real[i, j] <= 0 && !ovl.pos_only)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.neg_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.neg_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.neg_level[level].green;
                                ovl.pix_count++;
                            }
                        }
                    }
                }
            }

            // Clearing the flag sends the next paint down the replay path until a caller sets the
            // flag again.
            ovl.new_2D_view = false;

            // The cache holds at most MAX_PIXELS cells, so reaching that count means part of the
            // image was not stored, and the user is told to raise the floor.
            if (ovl.pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (1)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Rotated overlay image: rows (indirect) run across and columns (direct) run up. Cell
        /// half-sizes come from gp.xsize_2D and gp.ysize_2D. a spans the row window horizontally
        /// and b spans the column window vertically. The window, skip test, cache rules and flag
        /// handling follow draw_2D_image above.
        /// </summary>
        private static void draw_2D_image_rotated(Graphics gr, global_par gp, ovl_2D ovl, int xsize_2D, int ysize_2D, int x_offset)
        {
            if (ovl.rows_real == null)
                return;

            int i, j, k, l, m, x, y, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            // Replay subtracts k horizontally and l vertically, the reverse of the unrotated
            // replay, because this method caches the horizontal half-size a in k and the vertical
            // half-size b in l.
            if (!ovl.new_2D_view)
            {
                y = ovl_pix[0].y;
                for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
                {
                    if (ovl_pix[i].l == 1 && ovl_pix[i].k == 1 && Math.Abs(ovl_pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.DrawLine(pen, ovl_pix[i].x, ovl_pix[i].y, ovl_pix[i].x + 1, ovl_pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.FillRectangle(brush, ovl_pix[i].x - ovl_pix[i].k, ovl_pix[i].y - ovl_pix[i].l, 2 * ovl_pix[i].k, 2 * ovl_pix[i].l);
                    }
                    y = ovl_pix[i].y;
                }
                return;
            }

            int n, p, q, r;
            try
            {
                // Same frequency-to-index inversion as the unrotated form. n and p bound the
                // columns, q and r the rows, in data-point units.
                n = Convert.ToInt32((ovl.offset - gp.freq1) / ovl.hzperpt);
                p = Convert.ToInt32((ovl.offset - gp.freq2) / ovl.hzperpt);
                q = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / ovl.hzperpt_f1);
                r = Convert.ToInt32((ovl.offset_f1 - gp.freq2_indirect) / ovl.hzperpt_f1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_rotated: point conversion error", ex.Message);
                return;
            }

            if (p >= ovl.size)
                p = ovl.size - 1;
            if (n < 0 || n >= ovl.size)
                n = 0;
            if (r >= ovl.size_f1)
                r = ovl.size_f1 - 1;
            if (q < 0 || q >= ovl.size_f1)
                q = 0;

            // Last-painted tracking starts at the bottom-left corner of the shifted panel with
            // level 0.
            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            int a, b;
            // Example: gp.xsize_2D 600 across 150 rows gives a = 4, an 8-pixel-wide cell. A zero
            // span makes the conversion throw, and the method returns.
            try
            {
                a = Convert.ToInt32((double)gp.xsize_2D / (double)(r - q));
                b = Convert.ToInt32((double)gp.ysize_2D / (double)(p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_rotated: k, l conversion error", ex.Message);
                return;
            }
            if (a == 0)
                a = 1;
            if (b == 0)
                b = 1;

            for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
            {
                ovl_pix[i].blue = gp.back_colour.B;
                ovl_pix[i].red = gp.back_colour.R;
                ovl_pix[i].green = gp.back_colour.G;
                ovl_pix[i].x = 0;
                ovl_pix[i].y = 0;
                ovl_pix[i].k = 0;
                ovl_pix[i].l = 0;
            }
            ovl.pix_count = 0;

            // Rows are visited in the outer loop, so successive painted cells move up the screen
            // along one column of the rotated picture.
            for (i = q; i < r; i++)
            {
                for (j = n; j < p; j++)
                {
                    try
                    {
                        // Axes are swapped relative to draw_2D_image. The row index i sets x
                        // through hzperpix_f1, and the column index j sets the height above the
                        // plot bottom through hzperpix.
                        x = Convert.ToInt32((gp.freq1_indirect - ovl.offset_f1 + i * ovl.hzperpt_f1) / gp.hzperpix_f1) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1 - ovl.offset + j * ovl.hzperpt) / gp.hzperpix);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_rotated: x,y conversion error", ex.Message);
                        return;
                    }

                    level = util_2D.calc_level(ovl.rows_real[i, j], ovl, gp.n_levels);
                    // Same pixel-and-level test as the unrotated version. Tracking lives in k, l
                    // and m.
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            if (a == 1 && b == 1 && Math.Abs(y - l) == 1)
                            {
                                if (ovl.rows_real[i, j] > 0)
                                {
                                    pen.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!ovl.pos_only)
                                {
                                    pen.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (ovl.rows_real[i, j] > 0)
                                {
                                    brush.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                                else if (!ovl.pos_only)
                                {
                                    brush.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                            }

                            k = x;
                            l = y;
                            m = level;

                            if (ovl.pix_count >= MAX_PIXELS)
                                break;

                            // b goes into l and a into k, which the rotated replay above reads
                            // back as vertical and horizontal half-sizes.
                            ovl_pix[ovl.pix_count].x = x;
                            ovl_pix[ovl.pix_count].y = y;
                            ovl_pix[ovl.pix_count].l = b;
                            ovl_pix[ovl.pix_count].k = a;
                            if (ovl.rows_real[i, j] >= 0)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.pos_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.pos_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.pos_level[level].green;
                                ovl.pix_count++;
                            }
                            else if (ovl.rows_real[i, j] <= 0 && !ovl.pos_only)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.neg_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.neg_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.neg_level[level].green;
                                ovl.pix_count++;
                            }
                        }
                    }
                }
            }

            if (ovl.pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (2)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();

            ovl.new_2D_view = false;
        }

        /// <summary>
        /// Interpolated overlay image. The index window is widened by one point on each side,
        /// contour.interpolate_2D fills a grid at twice the resolution in both dimensions, and each
        /// grid value is painted as a cell at half-point spacing. draw_2D_view chooses it when the
        /// view spans fewer than 512 direct and 256 indirect points. Caching and flag handling
        /// follow draw_2D_image.
        /// </summary>
        private static void draw_2D_image_spline(Graphics gr, global_par gp, ovl_2D ovl, int xsize_2D, int ysize_2D, int x_offset)
        {
            if (ovl.rows_real == null)
                return;

            int i, j, k, l, m, x, y, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            if (!ovl.new_2D_view)
            {
                y = ovl_pix[0].y;
                for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
                {
                    if (ovl_pix[i].l == 1 && ovl_pix[i].k == 1 && Math.Abs(ovl_pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.DrawLine(pen, ovl_pix[i].x, ovl_pix[i].y, ovl_pix[i].x + 1, ovl_pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.FillRectangle(brush, ovl_pix[i].x - ovl_pix[i].l, ovl_pix[i].y - ovl_pix[i].k, 2 * ovl_pix[i].l, 2 * ovl_pix[i].k);
                    }
                    y = ovl_pix[i].y;
                }

                return;
            }

            // The cache is cleared before the index conversion, so if that conversion fails the
            // cache is empty and ovl.new_2D_view stays set.
            for (i = 0; i < ovl.pix_count; i++)
            {
                ovl_pix[i].blue = gp.back_colour.B;
                ovl_pix[i].red = gp.back_colour.R;
                ovl_pix[i].green = gp.back_colour.G;
                ovl_pix[i].x = 0;
                ovl_pix[i].y = 0;
                ovl_pix[i].k = 0;
                ovl_pix[i].l = 0;
            }
            ovl.pix_count = 0;

            int n, p, q, r;
            try
            {
                // One extra point beyond each edge gives the interpolation neighbours outside the
                // visible area. The clamps below then pull the widened window back inside the
                // matrix.
                n = Convert.ToInt32((ovl.offset - gp.freq1) / ovl.hzperpt) - 1;
                p = Convert.ToInt32((ovl.offset - gp.freq2) / ovl.hzperpt) + 1;
                q = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / ovl.hzperpt_f1) - 1;
                r = Convert.ToInt32((ovl.offset_f1 - gp.freq2_indirect) / ovl.hzperpt_f1) + 1;
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_spline: point conversion error", ex.Message);
                return;
            }
            
            if (p >= ovl.size)
                p = ovl.size - 1;
            if (n < 0 || n >= ovl.size)
                n = 0;
            if (r >= ovl.size_f1)
                r = ovl.size_f1 - 1;
            if (q < 0 || q >= ovl.size_f1)
                q = 0;

            // Last-painted tracking starts at the bottom-left corner of the shifted panel with
            // level 0.
            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            int a, b;
            try
            {
                // Half-sizes for half-point spacing. a is half of gp.xsize_2D over the row span,
                // and b is half of gp.ysize_2D over the column span. Example: 0.5*400/100 gives a
                // = 2. The fill below uses b across and a up, and the cache stores b in l and a in
                // k for the unrotated replay.
                a = Convert.ToInt32(0.5 * gp.xsize_2D / (r - q));
                b = Convert.ToInt32(0.5 * gp.ysize_2D / (p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_spline: k, l conversion error", ex.Message);
                return;
            }
            
            if (a == 0)
                a = 1;
            if (b == 0)
                b = 1;

            // The grid has 2*(rows+1) by 2*(columns+1) entries. Entry [i-2q, j-2n] is drawn at the
            // screen position of matrix index (i/2, j/2). Example: rows 10 to 20 and columns 100
            // to 150 give a 22 by 102 grid, of which the loops read indices 0 to 19 and 0 to 99.
            float[,] xy = new float[2 * (r - q + 1), 2 * (p - n + 1)];
            contour.interpolate_2D(ovl.rows_real, xy, n, p, q, r);
            // Loop bounds are doubled indices, so each matrix row and column contributes two
            // samples.
            for (i = 2 * q; i < 2 * r; i++)
            {
                for (j = 2 * n; j < 2 * p; j++)
                {
                    try
                    {
                        // Dividing hzperpt by 2.0 places odd-numbered samples midway between
                        // neighbouring matrix points on screen.
                        x = Convert.ToInt32((gp.freq1 - ovl.offset + j * ovl.hzperpt / 2.0) / gp.hzperpix) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1_indirect - ovl.offset_f1 + i * ovl.hzperpt_f1 / 2.0) / gp.hzperpix_f1);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_spline: x, y conversion error", ex.Message);
                        return;
                    }

                    // Levels and signs come from the interpolated value, not the raw matrix, so
                    // the interpolation can change which band a cell falls in.
                    level = util_2D.calc_level(xy[i - 2 * q, j - 2 * n], ovl, gp.n_levels);
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            if (a == 1 && b == 1 && Math.Abs(y - l) == 1)
                            {
                                if (xy[i - 2 * q, j - 2 * n] > 0)
                                {
                                    pen.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!ovl.pos_only)
                                {
                                    pen.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (xy[i - 2 * q, j - 2 * n] > 0)
                                {
                                    brush.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - b, y - a, 2 * b, 2 * a);
                                }
                                else if (!ovl.pos_only)
                                {
                                    brush.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - b, y - a, 2 * b, 2 * a);
                                }
                            }

                            k = x;
                            l = y;
                            m = level;

                            if (ovl.pix_count >= MAX_PIXELS)
                                break;
                            ovl_pix[ovl.pix_count].x = x;
                            ovl_pix[ovl.pix_count].y = y;
                            ovl_pix[ovl.pix_count].l = b;
                            ovl_pix[ovl.pix_count].k = a;
                            if (xy[i - 2 * q, j - 2 * n] >= 0)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.pos_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.pos_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.pos_level[level].green;
                                ovl.pix_count++;
                            }
                            else if (xy[i - 2 * q, j - 2 * n] <= 0 && !ovl.pos_only)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.neg_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.neg_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.neg_level[level].green;
                                ovl.pix_count++;
                            }
                        }
                    }
                }
            }

            if (ovl.pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (3)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();

            ovl.new_2D_view = false;
        }

        /// <summary>
        /// Rotated interpolated overlay. Local names are reassigned here: k and l bound the column
        /// window, m and n the row window, and p, q and r track the last painted x, y and level.
        /// Rows run across and columns run up, as in draw_2D_image_rotated.
        /// </summary>
        private static void draw_2D_image_spline_rotated(Graphics gr, global_par gp, ovl_2D ovl, int xsize_2D, int ysize_2D, int x_offset)
        {
            if (ovl.rows_real == null)
                return;

            int i, j, k, l, m, n, p, q, r, x, y, x1, y1, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            if (!ovl.new_2D_view)
            {
                // Replay uses k across and l up, matching the rotated caching below.
                y = ovl_pix[0].y;
                for (i = 0; i < ovl.pix_count && i < MAX_PIXELS; i++)
                {
                    if (ovl_pix[i].l == 1 && ovl_pix[i].k == 1 && Math.Abs(ovl_pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.DrawLine(pen, ovl_pix[i].x, ovl_pix[i].y, ovl_pix[i].x + 1, ovl_pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(ovl_pix[i].red, ovl_pix[i].green, ovl_pix[i].blue);
                        gr.FillRectangle(brush, ovl_pix[i].x - ovl_pix[i].k, ovl_pix[i].y - ovl_pix[i].l, 2 * ovl_pix[i].k, 2 * ovl_pix[i].l);
                    }
                    y = ovl_pix[i].y;
                }

                return;
            }

            // Clears the cache before any conversion, like the unrotated spline form.
            for (i = 0; i < ovl.pix_count; i++)
            {
                ovl_pix[i].blue = gp.back_colour.B;
                ovl_pix[i].red = gp.back_colour.R;
                ovl_pix[i].green = gp.back_colour.G;
                ovl_pix[i].x = 0;
                ovl_pix[i].y = 0;
                ovl_pix[i].k = 0;
                ovl_pix[i].l = 0;
            }
            ovl.pix_count = 0;

            try
            {
                // Column bounds go in k and l, row bounds in m and n, each widened by one point
                // before clamping.
                k = Convert.ToInt32((ovl.offset - gp.freq1) / ovl.hzperpt) - 1;
                l = Convert.ToInt32((ovl.offset - gp.freq2) / ovl.hzperpt) + 1;
                m = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / ovl.hzperpt_f1) - 1;
                n = Convert.ToInt32((ovl.offset_f1 - gp.freq2_indirect) / ovl.hzperpt_f1) + 1;
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image_spline(): conversion error", ex.Message);
                return;
            }

            if (l >= ovl.size)
                l = ovl.size - 1;
            if (k < 0 || k >= ovl.size)
                k = 0;
            if (n >= ovl.size_f1)
                n = ovl.size_f1 - 1;
            if (m < 0 || m >= ovl.size_f1)
                m = 0;

            // p, q and r hold the last painted x, y and level, starting at the panel's bottom-left
            // corner.
            p = gp.left_2D + x_offset;
            q = gp.dysize - gp.bottom_2D;
            r = 0;
            
            try
            {
                // x1 is half of gp.xsize_2D over the row span, and y1 is half of gp.ysize_2D over
                // the column span. Example: 0.5*600/150 gives x1 = 2. The fill uses x1 across and
                // y1 up, and the cache stores y1 in l and x1 in k for the rotated replay.
                x1 = Convert.ToInt32(0.5 * gp.xsize_2D / (n - m));
                y1 = Convert.ToInt32(0.5 * gp.ysize_2D / (l - k));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image_spline(): conversion error", ex.Message);
                return;
            }
            if (x1 == 0)
                x1 = 1;
            if (y1 == 0)
                y1 = 1;

            // The grid is sized from the row span (n - m) by the column span (l - k). Entry [i-2m,
            // j-2k] is drawn at matrix position (i/2, j/2).
            float[,] xy = new float[2 * (n - m + 1), 2 * (l - k + 1)];
            contour.interpolate_2D(ovl.rows_real, xy, k, l, m, n);
            for (i = 2 * m; i < 2 * n; i++)
            {
                for (j = 2 * k; j < 2 * l; j++)
                {

                    try
                    {
                        // Row samples set x and column samples set height, each at half-point
                        // steps, as in the other rotated routines.
                        x = Convert.ToInt32((gp.freq1_indirect - ovl.offset_f1 + i * ovl.hzperpt_f1 / 2.0) / gp.hzperpix_f1) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1 - ovl.offset + j * ovl.hzperpt / 2.0) / gp.hzperpix);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_spline_rotated: x, y conversion error", ex.Message);
                        return;
                    }

                    level = util_2D.calc_level(xy[i - 2 * m, j - 2 * k], ovl, gp.n_levels);
                    if (x != p || y != q || level > r)
                    {
                        if (level != -1)
                        {
                            if (x1 == 1 && y1 == 1 && Math.Abs(y - q) == 1)
                            {
                                if (xy[i - 2 * m, j - 2 * k] > 0)
                                {
                                    pen.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!ovl.pos_only)
                                {
                                    pen.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (xy[i - 2 * m, j - 2 * k] > 0)
                                {
                                    brush.Color = Color.FromArgb(ovl.pos_level[level].red, ovl.pos_level[level].green, ovl.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - x1, y - y1, 2 * x1, 2 * y1);
                                }
                                else if (!ovl.pos_only)
                                {
                                    brush.Color = Color.FromArgb(ovl.neg_level[level].red, ovl.neg_level[level].green, ovl.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - x1, y - y1, 2 * x1, 2 * y1);
                                }
                            }

                            p = x;
                            q = y;
                            r = level;

                            if (ovl.pix_count >= MAX_PIXELS)
                                break;
                            ovl_pix[ovl.pix_count].x = x;
                            ovl_pix[ovl.pix_count].y = y;
                            ovl_pix[ovl.pix_count].l = y1;
                            ovl_pix[ovl.pix_count].k = x1;
                            if (xy[i - 2 * m, j - 2 * k] >= 0)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.pos_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.pos_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.pos_level[level].green;
                                ovl.pix_count++;
                            }
                            else if (xy[i - 2 * m, j - 2 * k] <= 0 && !ovl.pos_only)
                            {
                                ovl_pix[ovl.pix_count].red = ovl.neg_level[level].red;
                                ovl_pix[ovl.pix_count].blue = ovl.neg_level[level].blue;
                                ovl_pix[ovl.pix_count].green = ovl.neg_level[level].green;
                                ovl.pix_count++;
                            }
                        }
                    }
                }
            }

            if (ovl.pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (4)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();

            ovl.new_2D_view = false;
        }

        /// <summary>
        /// Draws the overlay's contour segments as straight lines. Segment ends are held in matrix
        /// point units, scaled by hzperpt/hzperpix into pixels and shifted by the pixel position of
        /// point 0. Contours are regenerated by contour.do_contours only while ovl.new_2D_view is
        /// set, and the flag is cleared at the end.
        /// </summary>
        public static void draw_2D_contour(Graphics gr, global_par gp, ovl_2D ovl, int x_offset)
        {
            int i, j, k, l, x, y;
            Pen pen = new Pen(Color.Black);

            // j is the screen x of column 0, whose frequency is ovl.offset: left_2D + (freq1 -
            // offset)/hzperpix plus the panel shift. Example: offset 3000, freq1 2000 and hzperpix
            // 10 put column 0 100 pixels left of left_2D. y is the matching row-0 shift, folded
            // into yoffset below.
            try
            {
                j = gp.left_2D - Convert.ToInt32((ovl.offset - gp.freq1) / gp.hzperpix) + x_offset;
                y = Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / gp.hzperpix_f1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_contour: offset conversion error", ex.Message);
                return;
            }

            // Pixels per matrix point. Example: hzperpt 2 over hzperpix 10 gives 0.2, so a segment
            // end at column 500 lands 100 pixels right of j.
            double x_scale = ovl.hzperpt / gp.hzperpix;
            double y_scale = ovl.hzperpt_f1 / gp.hzperpix_f1;
            int yoffset = gp.dysize - gp.bottom_2D + y;

            // Regenerating only under the flag means a paint that merely repeats the view reuses
            // the segment lists already held in ovl.
            if (ovl.new_2D_view)
                contour.do_contours(ovl, gp);

            // Each segment's stored level picks its colour from pos_level, so that level must be a
            // valid index into the array.
            for (i = 0; i < ovl.n_segments; i++)
            {
                pen.Color = Color.FromArgb(ovl.pos_level[ovl.seg_pos[i].level].red, ovl.pos_level[ovl.seg_pos[i].level].green, ovl.pos_level[ovl.seg_pos[i].level].blue);
                try
                {
                    // Any conversion failure returns at once, skipping the remaining segments, the
                    // negative set and the flag reset.
                    x = Convert.ToInt32(ovl.seg_pos[i].x1 * x_scale) + j;
                    y = yoffset - Convert.ToInt32(ovl.seg_pos[i].y1 * y_scale);
                    k = Convert.ToInt32(ovl.seg_pos[i].x2 * x_scale) + j;
                    l = yoffset - Convert.ToInt32(ovl.seg_pos[i].y2 * y_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2d_contour: x, y conversion error", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, l);
            }

            // Negative contours are drawn after the positive ones with neg_level colours; their
            // count and list are held separately in ovl.
            for (i = 0; i < ovl.n_segments_neg; i++)
            {
                pen.Color = Color.FromArgb(ovl.neg_level[ovl.seg_neg[i].level].red, ovl.neg_level[ovl.seg_neg[i].level].green, ovl.neg_level[ovl.seg_neg[i].level].blue);
                try
                {
                    x = Convert.ToInt32(ovl.seg_neg[i].x1 * x_scale) + j;
                    y = yoffset - Convert.ToInt32(ovl.seg_neg[i].y1 * y_scale);
                    k = Convert.ToInt32(ovl.seg_neg[i].x2 * x_scale) + j;
                    l = yoffset - Convert.ToInt32(ovl.seg_neg[i].y2 * y_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2D_contour (neg): x, y conversion error", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, l);
            }

            pen.Dispose();
            ovl.new_2D_view = false;
        }
        
        /// <summary>
        /// Rotated overlay contours. A segment's row coordinate (y1, y2) becomes screen x and its
        /// column coordinate (x1, x2) becomes height above the baseline. j is now the screen x of
        /// row 0, and yoffset is the baseline of column 0.
        /// </summary>
        public static void draw_2D_contour_rotated(Graphics gr, global_par gp, ovl_2D ovl, int x_offset)
        {
            int i, j, k, l, x, y;
            Pen pen = new Pen(Color.Black);

            try
            {
                // Offsets swap dimensions relative to draw_2D_contour: row 0 maps horizontally
                // through hzperpix_f1 and column 0 vertically through hzperpix.
                j = gp.left_2D - Convert.ToInt32((ovl.offset_f1 - gp.freq1_indirect) / gp.hzperpix_f1) + x_offset;
                y = Convert.ToInt32((ovl.offset - gp.freq1) / gp.hzperpix);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_contour_rotated: offset conversion error", ex.Message);
                return;
            }

            double x_scale = ovl.hzperpt / gp.hzperpix;
            double y_scale = ovl.hzperpt_f1 / gp.hzperpix_f1;
            int yoffset = gp.dysize - gp.bottom_2D + y;

            if (ovl.new_2D_view)
                contour.do_contours(ovl, gp);

            for (i = 0; i < ovl.n_segments; i++)
            {
                pen.Color = Color.FromArgb(ovl.pos_level[ovl.seg_pos[i].level].red, ovl.pos_level[ovl.seg_pos[i].level].green, ovl.pos_level[ovl.seg_pos[i].level].blue);
                try
                {
                    // The scales stay tied to their dimensions, y_scale for rows and x_scale for
                    // columns, even though the screen axes are swapped.
                    x = Convert.ToInt32(ovl.seg_pos[i].y1 * y_scale) + j;
                    y = yoffset - Convert.ToInt32(ovl.seg_pos[i].x1 * x_scale);
                    k = Convert.ToInt32(ovl.seg_pos[i].y2 * y_scale) + j;
                    l = yoffset - Convert.ToInt32(ovl.seg_pos[i].x2 * x_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2D_contour_rotated: x, y conversion error", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, l);
            }

            for (i = 0; i < ovl.n_segments_neg; i++)
            {
                pen.Color = Color.FromArgb(ovl.neg_level[ovl.seg_neg[i].level].red, ovl.neg_level[ovl.seg_neg[i].level].green, ovl.neg_level[ovl.seg_neg[i].level].blue);
                try
                {
                    x = Convert.ToInt32(ovl.seg_neg[i].y1 * y_scale) + j;
                    y = yoffset - Convert.ToInt32(ovl.seg_neg[i].x1 * x_scale);
                    k = Convert.ToInt32(ovl.seg_neg[i].y2 * y_scale) + j;
                    l = yoffset - Convert.ToInt32(ovl.seg_neg[i].x2 * x_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2D_contour_rotated (neg): x, y conversion error", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, l);
            }

            pen.Dispose();
            ovl.new_2D_view = false;
        }
        #endregion

        #region drawing general graphics methods

        /// <summary>
        /// Paints the whole 2D view in a fixed order. It writes margins and panel sizes into gp,
        /// clears the plot area, and sets the pixel scales. It then draws the image or contours for
        /// the main data, and the second panel when gp.overlay_2D is set, followed by slices. With
        /// update_only it stops there; otherwise it repaints the margins and adds traces, axes, the
        /// colour key, cursors, titles, integrals and peaks.
        /// </summary>
        public static void draw_2D_view(Graphics gr, global_par gp, data_par q, data_par q_ind, bool update_only)
        {
            SolidBrush brush1 = new SolidBrush(gp.back_colour);
            SolidBrush brush2 = new SolidBrush(gp.axis_colour);
            Pen pen1 = new Pen(Color.Red);
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

            int xoffset2 = 0;

            util.check_order(gp);

            // The side that holds a projection trace gets the wider margin: 250 pixels on the
            // right and 200 on top when that side's trace is on, otherwise 100 and 50. Rotated,
            // the F2 trace sits on the right and F1 on top; unrotated it is the reverse, matching
            // where the drawF1On2D and drawF2On2D routines put them.
            if (gp.rotate_2D)
            {
                if (gp.f2_trace_on)
                    gp.right_2D = 250;
                else
                    gp.right_2D = 100;
                if (gp.f1_trace_on)
                    gp.top_2D = 200;
                else
                    gp.top_2D = 50;

            }
            else
            {
                if (gp.f1_trace_on)
                    gp.right_2D = 250;
                else
                    gp.right_2D = 100;
                if (gp.f2_trace_on)
                    gp.top_2D = 200;
                else
                    gp.top_2D = 50;
            }

            // In overlay mode two panels share the width. Example: dxsize 1000 with a left_2D of
            // 60 and right_2D of 100 gives xsize_2D = (1000 - 120 - 100)/2 = 390. xoffset2 adds
            // 150 pixels in front of the second panel when the right-hand trace is on.
            if (gp.overlay_2D)
            {
                gp.xsize_2D = (gp.dxsize - 2 * gp.left_2D - gp.right_2D) / 2;
                if (gp.rotate_2D && gp.f2_trace_on || !gp.rotate_2D && gp.f1_trace_on)
                    xoffset2 = 150;
            }
            else
            {
                gp.xsize_2D = gp.dxsize - gp.left_2D - gp.right_2D;
            }

            // Plot height is whatever remains between the top and bottom margins, so turning on
            // the top trace shrinks it by 150 pixels.
            gp.ysize_2D = gp.dysize - gp.top_2D - gp.bottom_2D;

            // Fills only the inside of the frame, inset by one pixel, so with update_only the
            // frame and axis lines painted on an earlier pass remain visible.
            gr.FillRectangle(brush1, gp.left_2D + 1, gp.top_2D + 1, gp.dxsize - gp.left_2D - gp.right_2D - 2, gp.dysize - gp.top_2D - gp.bottom_2D - 2);

            // Frequency per pixel for each dimension, with the direct span on the vertical axis
            // when rotated. Example: freq1 4000 and freq2 0 over xsize_2D 401 gives 10 per pixel.
            // The image, contour, slice, integral and peak code all read these two values.
            if (gp.rotate_2D)
            {
                gp.hzperpix = (gp.freq1 - gp.freq2) / (gp.ysize_2D - 1);
                gp.hzperpix_f1 = (gp.freq1_indirect - gp.freq2_indirect) / (gp.xsize_2D - 1);
            }
            else
            {
                gp.hzperpix = (gp.freq1 - gp.freq2) / (gp.xsize_2D - 1);
                gp.hzperpix_f1 = (gp.freq1_indirect - gp.freq2_indirect) / (gp.ysize_2D - 1);
            }

            // since new_2D_view flag needs to be shared for this drawing:
            if (gp.overlay_2D && SW_main.second_2D != null)
                SW_main.second_2D.new_2D_view = gp.new_2D_view;

            int i;
            // Optional diagnostic log of the indirect parameters and the indirect view bounds.
            if (gp.log_on)
            {
                util.log_error(String.Format("sw = {0}   offset = {1}    sf = {2}    sfo1 = {3}", q_ind.SW, q_ind.offset, q_ind.SF, q_ind.SFO1));
                util.log_error(String.Format("freq1_indirect = {0}    freq2_indirect = {1}", gp.freq1_indirect, gp.freq2_indirect));
            }

            // display_2D 0 selects the cell image and 1 the contours; any other value draws
            // neither. The spline routines are used when the view spans fewer than 512 direct and
            // 256 indirect points; for example, 4000 Hz at 10 Hz per point is 400 points. These
            // calls resolve to the data_par overloads, which clear gp.new_2D_view, so the flag
            // must be copied to second_2D beforehand.
            if (gp.display_2D == 0)
            {
                try
                {
                    if (Math.Abs(Convert.ToInt32((gp.freq1 - gp.freq2) / q.hzperpt)) < 512 && Math.Abs(Convert.ToInt32((gp.freq1_indirect - gp.freq2_indirect) / q_ind.hzperpt)) < 256)
                    {
                        if (gp.rotate_2D)
                            draw_2D_image_spline_rotated(gr, gp, q, q_ind, 0);
                        else
                            draw_2D_image_spline(gr, gp, q, q_ind, 0);
                    }
                    else
                    {
                        if (gp.rotate_2D)
                            draw_2D_image_rotated(gr, gp, q, q_ind, 0);
                        else
                            draw_2D_image(gr, gp, q, q_ind, 0);
                    }
                }
                catch (Exception ex)
                {
                    util.log_error(String.Format("draw_2D_view: bad index conversion \n{0}", ex.Message));
                    return;
                }
            }
            else if (gp.display_2D == 1)
            {
                if (gp.rotate_2D)
                    draw_2D_contour_rotated(gr, gp, q, q_ind, 0);
                else
                    draw_2D_contour(gr, gp, q, q_ind, 0);
            }


            // The second panel starts at xsize_2D + left_2D + xoffset2. Its strip is cleared
            // first, then SW_main.second_2D is drawn through the ovl_2D overloads with that shift.
            // The spline choice uses the same thresholds computed from the main data's point
            // spacing.
            if (gp.overlay_2D)
            {
                gr.FillRectangle(brush1, gp.xsize_2D + gp.left_2D + xoffset2 + 1, 0, gp.xsize_2D + gp.left_2D, gp.dysize);

                if (gp.display_2D == 0)
                {
                    try
                    {
                        if (Math.Abs(Convert.ToInt32((gp.freq1 - gp.freq2) / q.hzperpt)) < 512 && Math.Abs(Convert.ToInt32((gp.freq1_indirect - gp.freq2_indirect) / q_ind.hzperpt)) < 256)
                        {
                            if (gp.rotate_2D)
                                draw_2D_image_spline_rotated(gr, gp, SW_main.second_2D, gp.xsize_2D, gp.ysize_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                            else
                                draw_2D_image_spline(gr, gp, SW_main.second_2D, gp.xsize_2D, gp.ysize_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                        }
                        else
                        {
                            if (gp.rotate_2D)
                                draw_2D_image_rotated(gr, gp, SW_main.second_2D, gp.xsize_2D, gp.ysize_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                            else
                                draw_2D_image(gr, gp, SW_main.second_2D, gp.xsize_2D, gp.ysize_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                        }
                    }
                    catch (Exception ex)
                    {
                        util.log_error(String.Format("draw_2D_view: bad index conversion \n{0}", ex.Message));
                        return;
                    }
                }
                else if (gp.display_2D == 1)
                {
                    if (gp.rotate_2D)
                        draw_2D_contour_rotated(gr, gp, SW_main.second_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                    else
                        draw_2D_contour(gr, gp, SW_main.second_2D, gp.xsize_2D + gp.left_2D + xoffset2);
                }
            }

            // Slice n sits 50 + 50n pixels above the plot bottom for rows, or 40 + 80n pixels
            // right of the left edge for columns; slice 2, for example, is at 150 or 200. Each
            // slice uses its own gp.row_scale entry.
            for (i = 0; i < gp.nslices; i++)
            {
                //row_col        : 0 for row, 1 for column
                if (gp.row_col == 0)
                {
                    if (gp.rotate_2D)
                        drawRowOn2D_rotated(gr, gp, q, q_ind, i, 50 + i * 50, gp.row_scale[i]);
                    else
                        drawRowOn2D(gr, gp, q, q_ind, i, 50 + i * 50, gp.row_scale[i]);
                }
                else if (gp.row_col == 1)
                {
                    if (gp.rotate_2D)
                        drawColumnOn2D_rotated(gr, gp, q, q_ind, i, 40 + i * 80, gp.row_scale[i]);
                    else
                        drawColumnOn2D(gr, gp, q, q_ind, i, 40 + i * 80, gp.row_scale[i]);
                }
            }

            // update_only repaints only the plot contents. Margins, traces, axes, the colour key,
            // cursors and text keep whatever is already on screen.
            if (update_only)
            {
                lettering.Dispose();
                brush1.Dispose();
                brush2.Dispose();
                pen1.Dispose();
                return;
            }

            // Painting the margins after the image covers any cell rectangles or slice lines that
            // spilled past the plot edges. In overlay mode the right margin is left alone, because
            // the second panel extends into it.
            gr.FillRectangle(brush1, 0, 0, gp.left_2D, gp.dysize);
            gr.FillRectangle(brush1, 0, 0, gp.dxsize, gp.top_2D);
            gr.FillRectangle(brush1, 0, gp.dysize - gp.bottom_2D, gp.dxsize, gp.bottom_2D);
            if (!gp.overlay_2D)
                gr.FillRectangle(brush1, gp.dxsize - gp.right_2D, 0, gp.right_2D, gp.dysize);

            if (gp.f1_trace_on && !gp.f1_from_scan)
            {
                if (gp.f1_trace != null)
                {
                    if (!gp.rotate_2D)
                    {
                        drawF1On2D(gr, gp.xsize_2D + 20, gp);
                        if (gp.f1_trace_scale_active)
                            gr.DrawString("+/-", lettering, Brushes.Magenta, gp.xsize_2D + gp.left_2D + 30, gp.top_2D - 20);
                    }
                    else
                        drawF1On2D_rotated(gr, gp.ysize_2D + 20, gp);
                }
            }

            if (gp.f2_trace_on && !gp.f2_from_scan)
            {
                if (gp.f2_trace != null)
                {
                    if (!gp.rotate_2D)
                    {
                        drawF2On2D(gr, gp.ysize_2D + 20, gp);
                        if (gp.f2_trace_scale_active)
                            gr.DrawString("+/-", lettering, Brushes.Magenta, gp.xsize_2D + gp.left_2D, gp.top_2D - 40);
                    }
                    else
                        drawF2On2D_rotated(gr, gp.xsize_2D + 20, gp);
                }
            }

            // The horizontal axis carries the dimension laid across: indirect when rotated, direct
            // otherwise. draw_y_axis gets the other range and is anchored at left_2D.
            if (gp.rotate_2D)
            {
                graph_util.draw_axis(gr, gp.freq1_indirect, gp.freq2_indirect, 0, gp.axis_offset, gp.xsize_2D, gp, q, q_ind);
                draw_y_axis(gp, q, q_ind, gr, gp.freq1, gp.freq2, gp.left_2D, gp.ysize_2D);
            }
            else
            {
                graph_util.draw_axis(gr, gp.freq1, gp.freq2, 0, gp.axis_offset, gp.xsize_2D, gp, q, q_ind);
                draw_y_axis(gp, q, q_ind, gr, gp.freq1_indirect, gp.freq2_indirect, gp.left_2D, gp.ysize_2D);
            }

            // The second panel gets its own axes, shifted by the same offset used to draw its
            // contents. Its vertical axis sits at 2*left_2D + xsize_2D + xoffset2.
            if (gp.overlay_2D)
            {
                if (gp.rotate_2D)
                {
                    graph_util.draw_axis(gr, gp.freq1_indirect, gp.freq2_indirect, gp.xsize_2D + gp.left_2D + xoffset2, gp.axis_offset, gp.xsize_2D, gp, q, q_ind);
                    draw_y_axis(gp, q, q_ind, gr, gp.freq1, gp.freq2, 2 * gp.left_2D + gp.xsize_2D + xoffset2, gp.ysize_2D);
                }
                else
                {
                    graph_util.draw_axis(gr, gp.freq1, gp.freq2, gp.xsize_2D + gp.left_2D + xoffset2, gp.axis_offset, gp.xsize_2D, gp, q, q_ind);
                    draw_y_axis(gp, q, q_ind, gr, gp.freq1_indirect, gp.freq2_indirect, 2 * gp.left_2D + gp.xsize_2D + xoffset2, gp.ysize_2D);
                }
            }

            // The colour key is built from gp levels, so in overlay mode it describes the main
            // data only.
            draw_scale(gr, gp);
            draw_scale_button_labels(gr, gp);

            // cursor_flag 1 draws one cross-hair and 2 draws two, at positions held in SW_main.
            // The vertical lines run from top_2D to ysize_2D - bottom_2D.
            if (gp.cursor_flag == 1)
            {
                gr.DrawLine(pen1, SW_main.cursor1_x, gp.top_2D, SW_main.cursor1_x, gp.ysize_2D - gp.bottom_2D);
                gr.DrawLine(pen1, gp.left_2D, SW_main.cursor1_y, gp.xsize_2D + gp.left_2D, SW_main.cursor1_y);
            }
            else if (gp.cursor_flag == 2)
            {
                gr.DrawLine(pen1, SW_main.cursor1_x, gp.top_2D, SW_main.cursor1_x, gp.ysize_2D - gp.bottom_2D);
                gr.DrawLine(pen1, gp.left_2D, SW_main.cursor1_y, gp.xsize_2D + gp.left_2D, SW_main.cursor1_y);
                gr.DrawLine(pen1, SW_main.cursor2_x, gp.top_2D, SW_main.cursor2_x, gp.ysize_2D - gp.bottom_2D);
                gr.DrawLine(pen1, gp.left_2D, SW_main.cursor2_y, gp.xsize_2D + gp.left_2D, SW_main.cursor2_y);
            }

            // The main title goes at the top left; in overlay mode the second title goes above the
            // second panel.
            gr.DrawString(gp.plot_title, lettering, brush2, 3, 10);
            if (gp.overlay_2D)
                gr.DrawString(SW_main.second_2D.title, lettering, brush2, 3 + gp.xsize_2D + 2 * gp.left_2D, 10);

            // Integrals and peaks are placed with the unrotated axis mapping, so they are drawn
            // only when the view is not rotated.
            if (gp.n_integrals > 0 && !gp.rotate_2D)
                draw_2D_integ(gr, gp, q, q_ind);
            if (gp.n_peaks > 0 && !gp.rotate_2D)
                draw_2D_peaks(gr, gp, q, q_ind);

            lettering.Dispose();
            brush1.Dispose();
            brush2.Dispose();
            pen1.Dispose();
        }

        /// <summary>
        /// Main-data form of the unrotated cell image. It reads gp.rows_real, takes the column
        /// window from q and the row window from q_ind, clamps against their SI values, and caches
        /// into pix and pix_count with levels from util_2D.calc_level(value, gp). The window, cell
        /// sizing, skip test, cache rules and flag handling match the overlay version, with sizes
        /// from gp.xsize_2D and gp.ysize_2D.
        /// </summary>
        private static void draw_2D_image(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            if (gp.rows_real == null)
                return;

            int i, j, k, l, m, x, y, x1, y1, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            // Replay of pix when the view has not changed, using the same line-or-rectangle rule
            // the cells were painted with.
            if (!gp.new_2D_view)
            {
                y = pix[0].y;
                for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
                {
                    if (pix[i].l == 1 && pix[i].k == 1 && Math.Abs(pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.DrawLine(pen, pix[i].x, pix[i].y, pix[i].x + 1, pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.FillRectangle(brush, pix[i].x - pix[i].l, pix[i].y - pix[i].k, 2 * pix[i].l, 2 * pix[i].k);
                    }
                    y = pix[i].y;
                }

                return;
            }

            int n, p, r, s;
            try
            {
                // Example: q.offset 3000, q.hzperpt 2 and freq1 2000 give n = 500. r and s are the
                // row bounds from q_ind and the indirect view range.
                n = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt);
                p = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt);
                r = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt);
                s = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("{0} \n draw_2D_image(): conversion error", ex.Message);
                return;
            }
            // Clamps both windows to the matrix: ends past the data go to the last index, and
            // out-of-range starts go to 0.
            if (p >= q.SI)
                p = q.SI - 1;
            if (n < 0 || n >= q.SI)
                n = 0;
            if (s >= q_ind.SI)
                s = q_ind.SI - 1;
            if (r < 0 || r >= q_ind.SI)
                r = 0;

            // Tracking of the last painted cell starts at the plot's bottom-left corner with level
            // 0.
            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            // Example: gp.ysize_2D 300 over 100 rows gives a vertical half-height x1 = 3. A zero
            // span throws inside the conversion and the method returns.
            try
            {
                x1 = Convert.ToInt32((double)gp.ysize_2D / (double)(s - r));
                y1 = Convert.ToInt32((double)gp.xsize_2D / (double)(p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image(): conversion error ", ex.Message);
                return;
            }
            if (x1 == 0)
                x1 = 1;
            if (y1 == 0)
                y1 = 1;

            // Clears the old cache and its count before the rebuild.
            for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
            {
                pix[i].blue = gp.back_colour.B;
                pix[i].red = gp.back_colour.R;
                pix[i].green = gp.back_colour.G;
                pix[i].x = 0;
                pix[i].y = 0;
                pix[i].k = 0;
                pix[i].l = 0;
            }
            pix_count = 0;

            for (i = r; i < s; i++)
            {
                for (j = n; j < p; j++)
                {
                    try
                    {
                        // Same frequency-to-pixel mapping as the overlay: freq1 sits at the left
                        // edge and freq1_indirect at the bottom edge.
                        x = Convert.ToInt32((gp.freq1 - q.offset + j * q.hzperpt) / gp.hzperpix) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt) / gp.hzperpix_f1);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image: x, y conversion error ", ex.Message);
                        return;
                    }

                    // Uses the gp level table, so the main and overlay panels can band values
                    // differently.
                    level = util_2D.calc_level(gp.rows_real[i, j], gp);
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            if (x1 == 1 && y1 == 1 && Math.Abs(y - l) == 1)
                            {
                                if (gp.rows_real[i, j] > 0)
                                {
                                    pen.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!gp.pos_only)
                                {
                                    pen.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (gp.rows_real[i, j] > 0)
                                {
                                    brush.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - y1, y - x1, 2 * y1, 2 * x1);
                                }
                                else if (!gp.pos_only)
                                {
                                    brush.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - y1, y - x1, 2 * y1, 2 * x1);
                                }
                            }

                            k = x;
                            l = y;
                            m = level;

                            // After the cache is full, the break ends only the current row's
                            // column loop, and later rows are not cached.
                            if (pix_count >= MAX_PIXELS)
                                break;
                            pix[pix_count].x = x;
                            pix[pix_count].y = y;
                            pix[pix_count].l = y1;
                            pix[pix_count].k = x1;
                            if (gp.rows_real[i, j] >= 0)
                            {
                                pix[pix_count].red = gp.pos_level[level].red;
                                pix[pix_count].blue = gp.pos_level[level].blue;
                                pix[pix_count].green = gp.pos_level[level].green;
                                pix_count++;
                            }
                            else if (gp.rows_real[i, j] <= 0 && !gp.pos_only)
                            {
                                pix[pix_count].red = gp.neg_level[level].red;
                                pix[pix_count].blue = gp.neg_level[level].blue;
                                pix[pix_count].green = gp.neg_level[level].green;
                                pix_count++;
                            }
                        }
                    }
                }
            }

            // The overflow message is suppressed when SW_main.mono_runtime is set; the other image
            // routines show it whatever the runtime.
            if (pix_count >= MAX_PIXELS && SW_main.mono_runtime == false)
                MessageBox.Show("Display buffer exceeded (1)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Rotated main-data image: rows run across through hzperpix_f1 and columns run up through
        /// hzperpix. a is gp.xsize_2D over the row span and b is gp.ysize_2D over the column span.
        /// The cache stores a in k and b in l for the rotated replay.
        /// </summary>
        private static void draw_2D_image_rotated(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            if (gp.rows_real == null)
                return;

            int i, j, k, l, m, x, y, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            if (!gp.new_2D_view)
            {
                // Replay subtracts k across and l up, the reverse of the unrotated replay.
                y = pix[0].y;
                for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
                {
                    if (pix[i].l == 1 && pix[i].k == 1 && Math.Abs(pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.DrawLine(pen, pix[i].x, pix[i].y, pix[i].x + 1, pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.FillRectangle(brush, pix[i].x - pix[i].k, pix[i].y - pix[i].l, 2 * pix[i].k, 2 * pix[i].l);
                    }
                    y = pix[i].y;
                }
                return;
            }

            int n, p, r, s;
            try
            {
                // Index windows come from q and q_ind as in the unrotated form; only their screen
                // axes differ.
                n = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt);
                p = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt);
                r = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt);
                s = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_rotated: point conversion error ", ex.Message);
                return;
            }
            if (p >= q.SI)
                p = q.SI - 1;
            if (n < 0 || n >= q.SI)
                n = 0;
            if (s >= q_ind.SI)
                s = q_ind.SI - 1;
            if (r < 0 || r >= q_ind.SI)
                r = 0;

            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            int a, b;
            try
            {
                // Example: gp.xsize_2D 600 over 150 rows gives a = 4 pixels each side of the cell
                // centre.
                a = Convert.ToInt32((double)gp.xsize_2D / (double)(s - r));
                b = Convert.ToInt32((double)gp.ysize_2D / (double)(p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_rotated: k, l conversion error ", ex.Message);
                return;
            }
            if (a == 0)
                a = 1;
            if (b == 0)
                b = 1;


            for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
            {
                pix[i].blue = gp.back_colour.B;
                pix[i].red = gp.back_colour.R;
                pix[i].green = gp.back_colour.G;
                pix[i].x = 0;
                pix[i].y = 0;
                pix[i].k = 0;
                pix[i].l = 0;
            }
            pix_count = 0;

            for (i = r; i < s; i++)
            {
                for (j = n; j < p; j++)
                {
                    try
                    {
                        // Row index sets x and column index sets height, so the picture is the
                        // unrotated one turned a quarter turn.
                        x = Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt) / gp.hzperpix_f1) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1 - q.offset + j * q.hzperpt) / gp.hzperpix);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_rotated: x,y conversion error ", ex.Message);
                        return;
                    }

                    level = util_2D.calc_level(gp.rows_real[i, j], gp);
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            if (a == 1 && b == 1 && Math.Abs(y - l) == 1)
                            {
                                if (gp.rows_real[i, j] > 0)
                                {
                                    pen.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!gp.pos_only)
                                {
                                    pen.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (gp.rows_real[i, j] > 0)
                                {
                                    brush.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                                else if (!gp.pos_only)
                                {
                                    brush.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                            }

                            k = x;
                            l = y;
                            m = level;

                            if (pix_count >= MAX_PIXELS)
                                break;
                            pix[pix_count].x = x;
                            pix[pix_count].y = y;
                            pix[pix_count].l = b;
                            pix[pix_count].k = a;
                            if (gp.rows_real[i, j] >= 0)
                            {
                                pix[pix_count].red = gp.pos_level[level].red;
                                pix[pix_count].blue = gp.pos_level[level].blue;
                                pix[pix_count].green = gp.pos_level[level].green;
                                pix_count++;
                            }
                            else if (gp.rows_real[i, j] <= 0 && !gp.pos_only)
                            {
                                pix[pix_count].red = gp.neg_level[level].red;
                                pix[pix_count].blue = gp.neg_level[level].blue;
                                pix[pix_count].green = gp.neg_level[level].green;
                                pix_count++;
                            }
                        }
                    }
                }
            }

            if (pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (2)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Interpolated main-data image, the path draw_2D_view takes when the view covers fewer
        /// than 512 columns and 256 rows. The window is widened by one point on each side, and
        /// contour.interpolate_2D fills a double-resolution grid. Each grid entry is painted at
        /// half-point spacing, then cached in pix.
        /// </summary>
        private static void draw_2D_image_spline(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            if (gp.rows_real == null)
                return;

            int i, j, k, l, m, x, y, level;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            if (!gp.new_2D_view)
            {
                y = pix[0].y;
                for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
                {
                    if (pix[i].l == 1 && pix[i].k == 1 && Math.Abs(pix[i].y - y) == 1)
                    {
                        pen.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.DrawLine(pen, pix[i].x, pix[i].y, pix[i].x + 1, pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.FillRectangle(brush, pix[i].x - pix[i].l, pix[i].y - pix[i].k, 2 * pix[i].l, 2 * pix[i].k);
                    }
                    y = pix[i].y;
                }

                return;
            }

            // Cache is cleared before the index conversion, so a conversion failure leaves it
            // empty with gp.new_2D_view still set.
            for (i = 0; i < pix_count; i++)
            {
                pix[i].blue = gp.back_colour.B;
                pix[i].red = gp.back_colour.R;
                pix[i].green = gp.back_colour.G;
                pix[i].x = 0;
                pix[i].y = 0;
                pix[i].k = 0;
                pix[i].l = 0;
            }
            pix_count = 0;

            int n, p, r, s;
            try
            {
                // The extra point on each side supplies interpolation neighbours just outside the
                // view; the clamps below keep the window inside the matrix.
                n = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt) - 1;
                p = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt) + 1;
                r = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt) - 1;
                s = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt) + 1;
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_spline: point conversion error ", ex.Message);
                return;
            }

            if (p >= q.SI)
                p = q.SI - 1;
            if (n < 0 || n >= q.SI)
                n = 0;
            if (s >= q_ind.SI)
                s = q_ind.SI - 1;
            if (r < 0 || r >= q_ind.SI)
                r = 0;

            k = gp.left_2D + x_offset;
            l = gp.dysize - gp.bottom_2D;
            m = 0;

            int a, b;
            try
            {
                // a is half of gp.xsize_2D over the row span, and b half of gp.ysize_2D over the
                // column span. The fill uses b across and a up, and the cache stores b in l and a
                // in k.
                a = Convert.ToInt32(0.5 * gp.xsize_2D / (s - r));
                b = Convert.ToInt32(0.5 * gp.ysize_2D / (p - n));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_image_spline: k, l conversion error ", ex.Message);
                return;
            }

            if (a == 0)
                a = 1;
            if (b == 0)
                b = 1;

            // Grid of 2*(rows+1) by 2*(columns+1) values. The loops read the first 2*(s-r) by
            // 2*(p-n) of them, one per half-point step.
            float[,] xy = new float[2 * (s - r + 1), 2 * (p - n + 1)];
            contour.interpolate_2D(gp.rows_real, xy, n, p, r, s);
            for (i = 2 * r; i < 2 * s; i++)
            {
                for (j = 2 * n; j < 2 * p; j++)
                {
                    try
                    {
                        // j*hzperpt/2.0 puts odd samples halfway between matrix columns, and
                        // likewise for i along the indirect axis.
                        x = Convert.ToInt32((gp.freq1 - q.offset + j * q.hzperpt / 2.0) / gp.hzperpix) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt / 2.0) / gp.hzperpix_f1);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_spline: x, y conversion error ", ex.Message);
                        return;
                    }

                    // Level and sign come from the interpolated value.
                    level = util_2D.calc_level(xy[i - 2 * r, j - 2 * n], gp);
                    if (x != k || y != l || level > m)
                    {
                        if (level != -1)
                        {
                            if (a == 1 && b == 1 && Math.Abs(y - l) == 1)
                            {
                                if (xy[i - 2 * r, j - 2 * n] > 0)
                                {
                                    pen.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!gp.pos_only)
                                {
                                    pen.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (xy[i - 2 * r, j - 2 * n] > 0)
                                {
                                    brush.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - b, y - a, 2 * b, 2 * a);
                                }
                                else if (!gp.pos_only)
                                {
                                    brush.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - b, y - a, 2 * b, 2 * a);
                                }
                            }

                            k = x;
                            l = y;
                            m = level;

                            if (pix_count >= MAX_PIXELS)
                                break;
                            pix[pix_count].x = x;
                            pix[pix_count].y = y;
                            pix[pix_count].l = b;
                            pix[pix_count].k = a;
                            if (xy[i - 2 * r, j - 2 * n] >= 0)
                            {
                                pix[pix_count].red = gp.pos_level[level].red;
                                pix[pix_count].blue = gp.pos_level[level].blue;
                                pix[pix_count].green = gp.pos_level[level].green;
                                pix_count++;
                            }
                            else if (xy[i - 2 * r, j - 2 * n] <= 0 && !gp.pos_only)
                            {
                                pix[pix_count].red = gp.neg_level[level].red;
                                pix[pix_count].blue = gp.neg_level[level].blue;
                                pix[pix_count].green = gp.neg_level[level].green;
                                pix_count++;
                            }
                        }
                    }
                }
            }

            if (pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (3)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Rotated interpolated main-data image. Locals are reused: in the replay branch r carries
        /// the previous entry's y; later k and l bound the columns, m and n the rows, and p, r and
        /// s track the last painted x, y and level.
        /// </summary>
        private static void draw_2D_image_spline_rotated(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            if (gp.rows_real == null)
                return;

            int i, j, x, y, level, k, l, m, n, p, r, s;
            Pen pen = new Pen(gp.back_colour);
            SolidBrush brush = new SolidBrush(gp.back_colour);

            if (!gp.new_2D_view)
            {
                r = pix[0].y;
                for (i = 0; i < pix_count && i < MAX_PIXELS; i++)
                {
                    if (pix[i].l == 1 && pix[i].k == 1 && Math.Abs(pix[i].y - r) == 1)
                    {
                        pen.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.DrawLine(pen, pix[i].x, pix[i].y, pix[i].x + 1, pix[i].y);
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(pix[i].red, pix[i].green, pix[i].blue);
                        gr.FillRectangle(brush, pix[i].x - pix[i].k, pix[i].y - pix[i].l, 2 * pix[i].k, 2 * pix[i].l);
                    }
                    r = pix[i].y;
                }

                return;
            }

            for (i = 0; i < pix_count; i++)
            {
                pix[i].blue = gp.back_colour.B;
                pix[i].red = gp.back_colour.R;
                pix[i].green = gp.back_colour.G;
                pix[i].x = 0;
                pix[i].y = 0;
                pix[i].k = 0;
                pix[i].l = 0;
            }
            pix_count = 0;

            try
            {
                // Column bounds go in k and l, and row bounds in m and n, each widened by one
                // point before clamping.
                k = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt) - 1;
                l = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt) + 1;
                m = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt) - 1;
                n = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt) + 1;
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image_spline(): conversion error", ex.Message);
                return;
            }

            if (l >= q.SI)
                l = q.SI - 1;
            if (k < 0 || k >= q.SI)
                k = 0;
            if (n >= q_ind.SI)
                n = q_ind.SI - 1;
            if (m < 0 || m >= q_ind.SI)
                m = 0;

            p = gp.left_2D + x_offset;
            r = gp.dysize - gp.bottom_2D;
            s = 0;

            int a, b;
            try
            {
                // a is half of gp.xsize_2D over the row span and spans horizontally; b is half of
                // gp.ysize_2D over the column span and spans vertically. The cache stores a in k
                // and b in l for the rotated replay.
                a = Convert.ToInt32(0.5 * gp.xsize_2D / (n - m));
                b = Convert.ToInt32(0.5 * gp.ysize_2D / (l - k));
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_image_spline(): conversion error", ex.Message);
                return;
            }
            if (a == 0)
                a = 1;
            if (b == 0)
                b = 1;


            // The grid is sized rows by columns, so the first index follows the rows that run
            // across the screen in this orientation.
            float[,] xy = new float[2 * (n - m + 1), 2 * (l - k + 1)];
            contour.interpolate_2D(gp.rows_real, xy, k, l, m, n);
            for (i = 2 * m; i < 2 * n; i++)
            {
                for (j = 2 * k; j < 2 * l; j++)
                {
                    try
                    {
                        // Row samples set x through hzperpix_f1 and column samples set height
                        // through hzperpix, both at half-point steps.
                        x = Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt / 2.0) / gp.hzperpix_f1) + gp.left_2D + x_offset;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1 - q.offset + j * q.hzperpt / 2.0) / gp.hzperpix);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2d_image_spline_rotated: x, y conversion error", ex.Message);
                        return;
                    }

                    level = util_2D.calc_level(xy[i - 2 * m, j - 2 * k], gp);
                    if (x != p || y != r || level > s)
                    {
                        if (level != -1)
                        {
                            if (a == 1 && b == 1 && Math.Abs(y - r) == 1)
                            {
                                if (xy[i - 2 * m, j - 2 * k] > 0)
                                {
                                    pen.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                                else if (!gp.pos_only)
                                {
                                    pen.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.DrawLine(pen, x, y, x + 1, y);
                                }
                            }
                            else
                            {
                                if (xy[i - 2 * m, j - 2 * k] > 0)
                                {
                                    brush.Color = Color.FromArgb(gp.pos_level[level].red, gp.pos_level[level].green, gp.pos_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                                else if (!gp.pos_only)
                                {
                                    brush.Color = Color.FromArgb(gp.neg_level[level].red, gp.neg_level[level].green, gp.neg_level[level].blue);
                                    gr.FillRectangle(brush, x - a, y - b, 2 * a, 2 * b);
                                }
                            }

                            p = x;
                            r = y;
                            s = level;

                            if (pix_count >= MAX_PIXELS)
                                break;
                            pix[pix_count].x = x;
                            pix[pix_count].y = y;
                            pix[pix_count].l = b;
                            pix[pix_count].k = a;
                            if (xy[i - 2 * m, j - 2 * k] >= 0)
                            {
                                pix[pix_count].red = gp.pos_level[level].red;
                                pix[pix_count].blue = gp.pos_level[level].blue;
                                pix[pix_count].green = gp.pos_level[level].green;
                                pix_count++;
                            }
                            else if (xy[i - 2 * m, j - 2 * k] <= 0 && !gp.pos_only)
                            {
                                pix[pix_count].red = gp.neg_level[level].red;
                                pix[pix_count].blue = gp.neg_level[level].blue;
                                pix[pix_count].green = gp.neg_level[level].green;
                                pix_count++;
                            }
                        }
                    }
                }
            }

            if (pix_count >= MAX_PIXELS)
                MessageBox.Show("Display buffer exceeded (4)\nRaise the floor!");

            pen.Dispose();
            brush.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Draws the main data's contour segments, positive then negative, mapping their
        /// matrix-point coordinates to pixels with q.hzperpt/hzperpix and
        /// q_ind.hzperpt/hzperpix_f1. contour.do_contours(gp, q, q_ind) refills gp's segment lists
        /// only while gp.new_2D_view is set, and the flag is cleared at the end.
        /// </summary>
        public static void draw_2D_contour(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            int i, j, k, n, x, y;
            Pen pen = new Pen(Color.Black);

            try
            {
                // n is the screen x of column 0, left_2D + (freq1 - q.offset)/hzperpix plus the
                // panel shift. y is the row-0 shift that yoffset adds to the plot bottom.
                n = gp.left_2D - Convert.ToInt32((q.offset - gp.freq1) / gp.hzperpix) + x_offset;
                y = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / gp.hzperpix_f1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2d_contour: offset conversion error ", ex.Message);
                return;
            }

            // Example: q.hzperpt 2 over hzperpix 10 gives 0.2 pixels per column, so column 250 is
            // 50 pixels right of n.
            double x_scale = q.hzperpt / gp.hzperpix;
            double y_scale = q_ind.hzperpt / gp.hzperpix_f1;
            int yoffset = gp.dysize - gp.bottom_2D + y;

            if (gp.new_2D_view)
                contour.do_contours(gp, q, q_ind);

            for (i = 0; i < gp.n_segments; i++)
            {
                pen.Color = Color.FromArgb(gp.pos_level[gp.seg_pos[i].level].red, gp.pos_level[gp.seg_pos[i].level].green, gp.pos_level[gp.seg_pos[i].level].blue);
                try
                {
                    // Each segment end is scaled separately and rounded to whole pixels. A
                    // conversion failure stops the drawing and leaves gp.new_2D_view set.
                    x = Convert.ToInt32(gp.seg_pos[i].x1 * x_scale) + n;
                    y = yoffset - Convert.ToInt32(gp.seg_pos[i].y1 * y_scale);
                    k = Convert.ToInt32(gp.seg_pos[i].x2 * x_scale) + n;
                    j = yoffset - Convert.ToInt32(gp.seg_pos[i].y2 * y_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2d_contour: x, y conversion error ", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, j);
            }

            for (i = 0; i < gp.n_segments_neg; i++)
            {
                pen.Color = Color.FromArgb(gp.neg_level[gp.seg_neg[i].level].red, gp.neg_level[gp.seg_neg[i].level].green, gp.neg_level[gp.seg_neg[i].level].blue);
                try
                {
                    x = Convert.ToInt32(gp.seg_neg[i].x1 * x_scale) + n;
                    y = yoffset - Convert.ToInt32(gp.seg_neg[i].y1 * y_scale);
                    k = Convert.ToInt32(gp.seg_neg[i].x2 * x_scale) + n;
                    j = yoffset - Convert.ToInt32(gp.seg_neg[i].y2 * y_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2d_contour: x, y conversion error ", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, j);
            }

            pen.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Rotated main-data contours. The row coordinate becomes screen x from n (the screen x of
        /// row 0), and the column coordinate becomes height above yoffset (the baseline of column
        /// 0). The regeneration rule and flag handling match draw_2D_contour.
        /// </summary>
        public static void draw_2D_contour_rotated(Graphics gr, global_par gp, data_par q, data_par q_ind, int x_offset)
        {
            int i, j, k, n, x, y;
            Pen pen = new Pen(Color.Black);

            try
            {
                // Offsets are swapped: row 0 maps across through hzperpix_f1 and column 0 up
                // through hzperpix.
                n = gp.left_2D - Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / gp.hzperpix_f1) + x_offset;
                y = Convert.ToInt32((q.offset - gp.freq1) / gp.hzperpix);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_contour_rotated: offset conversion error ", ex.Message);
                return;
            }

            double x_scale = q.hzperpt / gp.hzperpix;
            double y_scale = q_ind.hzperpt / gp.hzperpix_f1;
            int yoffset = gp.dysize - gp.bottom_2D + y;

            if (gp.new_2D_view)
                contour.do_contours(gp, q, q_ind);


            for (i = 0; i < gp.n_segments; i++)
            {
                pen.Color = Color.FromArgb(gp.pos_level[gp.seg_pos[i].level].red, gp.pos_level[gp.seg_pos[i].level].green, gp.pos_level[gp.seg_pos[i].level].blue);
                try
                {
                    x = Convert.ToInt32(gp.seg_pos[i].y1 * y_scale) + n;
                    y = yoffset - Convert.ToInt32(gp.seg_pos[i].x1 * x_scale);
                    k = Convert.ToInt32(gp.seg_pos[i].y2 * y_scale) + n;
                    j = yoffset - Convert.ToInt32(gp.seg_pos[i].x2 * x_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2d_contour_rotated: x, y conversion error ", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, j);
            }

            for (i = 0; i < gp.n_segments_neg; i++)
            {
                pen.Color = Color.FromArgb(gp.neg_level[gp.seg_neg[i].level].red, gp.neg_level[gp.seg_neg[i].level].green, gp.neg_level[gp.seg_neg[i].level].blue);
                try
                {
                    x = Convert.ToInt32(gp.seg_neg[i].y1 * y_scale) + n;
                    y = yoffset - Convert.ToInt32(gp.seg_neg[i].x1 * x_scale);
                    k = Convert.ToInt32(gp.seg_neg[i].y2 * y_scale) + n;
                    j = yoffset - Convert.ToInt32(gp.seg_neg[i].x2 * x_scale);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_2d_contour_rotated: x, y conversion error ", ex.Message);
                    return;
                }
                gr.DrawLine(pen, x, y, k, j);
            }

            pen.Dispose();
            gp.new_2D_view = false;
        }

        /// <summary>
        /// Draws the colour key at the right edge. Each level gets a 25-by-15 block: positive
        /// levels stack upward from a start row and negative levels downward from the same row.
        /// Only the first and last level of each set are labelled, with the level value divided by
        /// 1000 and no decimals. Example: ysize_2D 400 and top_2D 50 give a start row of 350, and
        /// ten positive levels fill rows 215 to 365.
        /// </summary>
        private static void draw_scale(Graphics gr, global_par gp)
        {
            int k, tic = 15, width = 25;
            string s;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            k = gp.ysize_2D / 2 + gp.top_2D + 100;
            for (int i = 0; i < gp.n_levels; i++)
            {
                // When negatives are shown, the positive labels are lifted one block so they do
                // not sit on the negative labels, which start from the same row.
                if (i == 0 || i == (gp.n_levels - 1))
                {
                    s = string.Format(SW_main.num_format, "{0:F0}", gp.pos_level[i].value / 1000.0);
                    s.Trim();
                    if (!gp.pos_only)
                        gr.DrawString(s, lettering, brush, gp.dxsize - 35, k - tic, sf);
                    else
                        gr.DrawString(s, lettering, brush, gp.dxsize - 35, k, sf);
                }
                // A brush is made and disposed for each block because each level has its own
                // colour.
                SolidBrush brush2 = new SolidBrush(Color.FromArgb(gp.pos_level[i].red, gp.pos_level[i].green, gp.pos_level[i].blue));
                gr.FillRectangle(brush2, gp.dxsize - 30, k, width, tic);
                brush2.Dispose();
                k = k - tic;
            }

            // With pos_only the negative half of the key is skipped entirely.
            if (gp.pos_only)
            {
                sf.Dispose();
                lettering.Dispose();
                return;
            }

            // Negative blocks restart at the same row and step downward.
            k = gp.ysize_2D / 2 + gp.top_2D + 100;
            for (int i = 0; i < gp.n_levels; i++)
            {
                if (i == 0 || i == (gp.n_levels - 1))
                {
                    s = string.Format(SW_main.num_format, "{0:F0}", gp.neg_level[i].value / 1000.0);
                    s.Trim();
                    gr.DrawString(s, lettering, brush, gp.dxsize - 35, k, sf);
                }
                SolidBrush brush2 = new SolidBrush(Color.FromArgb(gp.neg_level[i].red, gp.neg_level[i].green, gp.neg_level[i].blue));
                gr.FillRectangle(brush2, gp.dxsize - 30, k, width, tic);
                brush2.Dispose();
                k = k + tic;
            }
            sf.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Writes the captions Floor, Range, Trace and 1D Scale, right-aligned 5 pixels from the
        /// window edge, starting at y 6 and spaced 29 pixels apart.
        /// </summary>
        private static void draw_scale_button_labels(Graphics gr, global_par gp)
        {
            float k = gp.dxsize - 5, y = 6, tic = 21 + 8;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            gr.DrawString("Floor:", lettering, brush, k, y, sf);
            y += tic;
            gr.DrawString("Range:", lettering, brush, k, y, sf);
            y += tic;
            gr.DrawString("Trace:", lettering, brush, k, y, sf);
            y += tic;
            gr.DrawString("1D Scale:", lettering, brush, k, y, sf);

            lettering.Dispose();
            sf.Dispose();
            brush.Dispose();
        }



        /// <summary>
        /// Draws the vertical frequency axis for f1 at the bottom to f2 at the top, at x_offset
        /// over ysize pixels. It adds alternating labelled and unlabelled ticks, the dimension
        /// caption, the top and right frame lines and, in phase mode, the pivot marker.
        /// draw_2D_view calls it once per panel.
        /// </summary>
        public static void draw_y_axis(global_par gp, data_par q, data_par q_ind, Graphics gr, double f1, double f2, int x_offset, int ysize)
        {
            double sw = 0, x1 = 0.1, first_tic, tic_val, exponent;
            int i, j, k, tic_space, tic_count;
            string s;
            double hzperpt;
            Pen pen = new Pen(gp.axis_colour);
            SolidBrush brush = new SolidBrush(gp.axis_colour);
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            StringFormat sf = new StringFormat();

            // In ppm mode the bounds are divided by the SF of the data set lying on this axis:
            // q_ind unrotated, q rotated.
            if (gp.axis_unit_indirect == 1)
            {
                if (!gp.rotate_2D)
                {
                    f1 = f1 / q_ind.SF; f2 = f2 / q_ind.SF;
                }
                else
                {
                    f1 = f1 / q.SF; f2 = f2 / q.SF;
                }
            }

            tic_count = 0;
            sw = f1 - f2;
            // Frequency per pixel along this axis; it must agree with the mapping the image and
            // contour code use, or the ticks would not line up with the data.
            hzperpt = (f1 - f2) / (ysize - 1);

            // Reduces the span to a mantissa in [1, 10) while counting its decade in tic_count.
            // Examples: 800 becomes 8 with tic_count 2, and 0.3 becomes 3 with tic_count -1.
            if (sw >= 1.0)
            {
                while (sw >= 10.0)
                {
                    sw = sw / 10.0;
                    tic_count++;
                }
            }
            else
            {
                while (sw < 1.0)
                {
                    sw = sw * 10.0;
                    tic_count--;
                }
            }

            // Picks the step mantissa from the span mantissa, coarser when |f1| is 10000 or more.
            // Example: a mantissa of 8 gives 0.2, or 0.5 for large values; any mantissa not
            // matched keeps the default 0.1.
            if (Math.Abs(f1) < 10000.0)
            {
                if (sw < 1.0 && sw >= 0.5) x1 = 0.02;
                else if (sw < 2.0 && sw >= 1.0) x1 = 0.05;
                else if (sw < 5.0 && sw >= 2.0) x1 = 0.1;
                else if (sw < 10.0 && sw >= 5.0) x1 = 0.2;
            }
            else
            {
                if (sw < 1.0 && sw >= 0.5) x1 = 0.05;
                else if (sw < 2.0 && sw >= 1.0) x1 = 0.1;
                else if (sw < 5.0 && sw >= 2.0) x1 = 0.2;
                else if (sw < 10.0 && sw >= 5.0) x1 = 0.5;
            }

            // Scales the step by the decade. Example: an 800 Hz span with |f1| below 10000 gives
            // 0.2 * 100 = 20 Hz per tick. initial_x1 keeps the unscaled mantissa for the
            // major-tick test below.
            exponent = Math.Pow(10.0, tic_count);
            double initial_x1 = x1;
            x1 = x1 * exponent;
            // The first tick is a whole multiple of the step near f1 - step. Example: f1 1000 and
            // step 20 give 20 * ToInt32(980/20) = 980.
            try
            {
                first_tic = x1 * Convert.ToInt32((f1 - x1) / x1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_y_axis: first_tic conversion error", ex.Message);
                return;
            }
            double first_tic_unscaled = first_tic / exponent;

            // i is the axis x position; j starts at the plot bottom and becomes the previous
            // tick's y on each pass of the loop.
            i = x_offset;
            j = gp.dysize - gp.bottom_2D;

            // draw basic axis

            string h_axis_label = "";
            // The caption names the unit and the dimension on this axis. Data mode 2 adds a letter
            // for the projected axis: rotated, or mode_3D choosing between Y(F2) and Z(F1) when
            // unrotated.
            if (gp.rotate_2D)
            {
                if (q.data_mode == 2)
                {
                    if (gp.axis_unit_indirect == 0)
                        h_axis_label = "Hz \nX(F3)";
                    else if (gp.axis_unit_indirect == 1)
                        h_axis_label = "PPM \nX(F3)";
                }
                else
                {
                    if (gp.axis_unit_indirect == 0)
                        h_axis_label = "Hz (F2)";
                    else if (gp.axis_unit_indirect == 1)
                        h_axis_label = "PPM(F2)";
                }
            }
            else
            {
                if (q.data_mode == 2 && gp.mode_3D == 1)
                {
                    if (gp.axis_unit_indirect == 0)
                        h_axis_label = "Hz Y\n(F2)";
                    else if (gp.axis_unit_indirect == 1)
                        h_axis_label = "PPM Y\n(F2)";
                }
                else if (q.data_mode == 2 && gp.mode_3D == 0)
                {
                    if (gp.axis_unit_indirect == 0)
                        h_axis_label = "Hz Z\n(F1)";
                    else if (gp.axis_unit_indirect == 1)
                        h_axis_label = "PPM Z\n(F1)";
                }
                else
                {

                    if (gp.axis_unit_indirect == 0)
                        h_axis_label = "Hz (F1)";
                    else if (gp.axis_unit_indirect == 1)
                        h_axis_label = "PPM(F1)";
                }
            }

            // The caption uses the StringFormat before its alignment is changed for the tick
            // labels below.
            gr.DrawString(h_axis_label, lettering, brush, 1, gp.top_2D, sf);

            tic_val = first_tic;
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            // Decides whether the first tick is a labelled major tick (tic_space 0) or a short
            // minor one (1). It is major when first_tic is a whole multiple of twice the step
            // mantissa, or four times for steps below 0.001 or above 10000. Ticks then alternate,
            // so majors fall every second step.
            try
            {
                if(x1 < 0.001 || x1 > 10000.0)
                {
                    if ((first_tic_unscaled/(4.0*initial_x1)) - Convert.ToInt32(first_tic_unscaled/(4.0*initial_x1)) > 0.001)
                        tic_space = 1;
                    else
                        tic_space = 0;
                }
                else
                {
                    if ((first_tic_unscaled/(2.0*initial_x1)) - Convert.ToInt32(first_tic_unscaled/(2.0*initial_x1)) > 0.001)
                        tic_space = 1;
                    else
                        tic_space = 0;
                }
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_y_axis: tic_space conversion error", ex.Message);
                return;
            }

            // Steps down in value from first_tic for as long as the tick's distance from f1 fits
            // within ysize pixels. Each pass draws the spine from the previous tick's y to this
            // tick's y, so the axis line is built piecewise from the bottom up.
            while ((int)((f1 - tic_val) / hzperpt) <= ysize)
            {
                k = j;
                try
                {
                    j = gp.dysize - gp.bottom_2D - Convert.ToInt32((f1 - tic_val) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_y_axis: y conversion error", ex.Message);
                    return;
                }
                gr.DrawLine(pen, i, k, i, j);

                // Major ticks are 10 pixels long and labelled; minor ticks are 5 pixels and
                // unlabelled.
                if (tic_space == 0)
                {
                    gr.DrawLine(pen, i, j, i - 10, j);

                    // Labels within 30 pixels of the top or 20 pixels of the bottom are left out,
                    // clear of the caption and the lower corner.
                    if (j > gp.top_2D + 30 && j < gp.dysize - 20 - gp.bottom_2D)
                    {
                        // Decimals follow the step size: four below 0.001, then three, two and
                        // one, and none from 1 upward. A 20 Hz step therefore labels 980 as "980".
                        if (x1 < 0.001)
                        {
                            s = string.Format(SW_main.num_format, "{0:F4}", tic_val);
                        }
                        else if (x1 < 0.01)
                        {
                            s = string.Format(SW_main.num_format, "{0:F3}", tic_val);
                        }
                        else if (x1 < 0.1)
                        {
                            s = string.Format(SW_main.num_format, "{0:F2}", tic_val);
                        }
                        else if (x1 < 1.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F1}", tic_val);
                        }
                        else if (x1 < 10.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        else if (x1 < 100.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        else if (x1 < 1000.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        else if (x1 < 10000.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        else if (x1 < 100000.0)
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        else
                        {
                            s = string.Format(SW_main.num_format, "{0:F0}", tic_val);
                        }
                        s = s.Trim();
                        gr.DrawString(s, lettering, brush, i - 15, j, sf);
                    }

                    tic_space = 1;
                }
                else
                {
                    gr.DrawLine(pen, i, j, i - 5, j);
                    tic_space = 0;
                }
                tic_val -= x1;
            }
            // Finishes the spine from the last tick to top_2D, then draws the panel's top edge and
            // its right edge at xsize_2D + x_offset.
            gr.DrawLine(pen, i, j, i, gp.top_2D);
            gr.DrawLine(pen, x_offset, gp.top_2D, gp.xsize_2D + x_offset, gp.top_2D);
            gr.DrawLine(pen, gp.xsize_2D + x_offset, gp.top_2D, gp.xsize_2D + x_offset, gp.dysize - gp.bottom_2D);

            // In phase mode an orange, 3-pixel-wide line marks the pivot row, drawn across the
            // left margin from x 0 to the axis.
            if (gp.phase_mode)
            {
                Pen phase_pen = new Pen(Color.Orange);
                try
                {
                    // The pivot frequency is q_ind.offset - pivot_ind*q_ind.hzperpt, divided by
                    // q_ind.SF in ppm mode. Its row is found with the same f1-relative formula as
                    // the ticks, and any other unit setting leaves j at the last tick's row.
                    if (gp.axis_unit_indirect == 0)
                        j = gp.dysize - gp.bottom_2D - Convert.ToInt32((f1 - (q_ind.offset - (gp.pivot_ind) * q_ind.hzperpt)) / hzperpt);
                    else if (gp.axis_unit_indirect == 1)
                        j = gp.dysize - gp.bottom_2D - Convert.ToInt32((f1 - ((q_ind.offset - (gp.pivot_ind) * q_ind.hzperpt) / q_ind.SF)) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("draw_y_axis: y conversion error", ex.Message);
                    return;
                }
                phase_pen.Width = 3;
                gr.DrawLine(phase_pen, 0, j, x_offset, j);
                phase_pen.Dispose();
            }

            pen.Dispose();
            lettering.Dispose();
            sf.Dispose();
            brush.Dispose();
        }

        #endregion

        #region Row and trace drawing methods

        /// <summary>
        /// Draws one horizontal row slice across the unrotated plot. slice_no[n] picks a row of
        /// gp.rows_real, and each value times scale rises above a baseline yoffset pixels over the
        /// plot bottom. Points are decimated into buffers and joined with DrawLines. The active
        /// slice uses spect_colour and the others sim_colour.
        /// </summary>
        public static void drawRowOn2D(Graphics gr, global_par gp, data_par q, data_par q_ind, int n, int yoffset, double scale)
        {
            int i, j, x, y, x1, y1;
            double phase;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;
            string s;
            Pen pen;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            if (n == gp.active_slice)
                pen = new Pen(gp.spect_colour);
            else
                pen = new Pen(gp.sim_colour);
            // The slice index is checked against q_ind.SI because it selects a row, that is, an
            // indirect-dimension point; an invalid one draws nothing.
            if (gp.slice_no[n] < 0 || gp.slice_no[n] >= q_ind.SI)
                return;

            // Same formula as gp.hzperpix in the unrotated layout. Example: a 4000 span over 401
            // pixels gives 10 per pixel.
            double hzperpt = (gp.freq1 - gp.freq2) / (gp.xsize_2D - 1);

            try
            {
                // Column window for the view, with the start clamped to 0 and the end to SI - 1.
                // The loop below includes j.
                i = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt);
                j = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("DrawRowOn2D: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= q.SI)
                j = q.SI - 1;

            // The first point's height is computed before the loop, clamped two pixels inside the
            // plot, to place the label and seed the decimation test.
            y = gp.dysize - (int)(gp.rows_real[gp.slice_no[n], i] * scale) - gp.bottom_2D - yoffset;
            if (y > (gp.dysize - gp.bottom_2D - 2))
                y = gp.dysize - gp.bottom_2D - 2;
            if (y < (gp.top_2D + 2))
                y = gp.top_2D + 2;
            x1 = gp.left_2D;
            y1 = y;

            // The label gives the slice position offset - slice*hzperpt, divided by q_ind.SF for
            // ppm or left in Hz.
            if (gp.axis_unit == 1)
                s = string.Format(SW_main.num_format, "{0:F3} ppm", (q_ind.offset - gp.slice_no[n] * q_ind.hzperpt) / q_ind.SF);
            else
                s = string.Format(SW_main.num_format, "{0:F2} Hz.", (q_ind.offset - gp.slice_no[n] * q_ind.hzperpt));
            gr.DrawString(s, lettering, brush, gp.left_2D + 5, y - 20);

            for (; i <= j; i++)
            {
                try
                {
                    x = gp.left_2D + Convert.ToInt32((gp.freq1 - q.offset + i * q.hzperpt) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("DrawRowOn2D: x conversion error", ex.Message);
                    return;
                }

                // In phase mode each point is rotated by an angle rising linearly with its index:
                // ph0 at index 0 plus ph1 spread over q.SI points, times 0.0174533. real*cos -
                // imag*sin is the real part after that rotation.
                if (gp.phase_mode)
                {
                    phase = 0.0174533 * (gp.ph0 + (double)i / (double)q.SI * gp.ph1);
                    y = gp.dysize - (int)(scale * (gp.rows_real[gp.slice_no[n], i] * Math.Cos(phase) - gp.rows_imag[gp.slice_no[n], i] * Math.Sin(phase))) - gp.bottom_2D - yoffset;
                }
                else
                {
                    y = gp.dysize - (int)(gp.rows_real[gp.slice_no[n], i] * scale) - gp.bottom_2D - yoffset;
                }
                // Clamps the trace two pixels inside the plot so large peaks cannot draw into the
                // margins.
                if (y > (gp.dysize - gp.bottom_2D - 2))
                    y = gp.dysize - gp.bottom_2D - 2;
                if (y < (gp.top_2D + 2))
                    y = gp.top_2D + 2;

                // A point is buffered only if it moves to a new pixel column or moves more than 4
                // pixels from the last buffered point. Ten points sharing a column within 4 pixels
                // thus add one entry. Once MAX_DISP_BUFF entries are stored, further points are
                // dropped.
                if (x != x1 || Math.Abs(y - y1) > 4)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = x;
                        ybuf[l] = y;
                        l++;
                        x1 = x;
                        y1 = y;
                    }
                }

            } // for i

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = xbuf[k];
                pt[k].Y = ybuf[k];
            }
            // DrawLines needs at least two points; this guard asks for three, so a slice reduced
            // to one or two points draws no line.
            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Rotated row slice. slice_no[n] picks a column of gp.rows_real (checked against q.SI),
        /// and the trace runs across the plot along the indirect dimension. The label shows the
        /// direct-dimension position from q.
        /// </summary>
        private static void drawRowOn2D_rotated(Graphics gr, global_par gp, data_par q, data_par q_ind, int n, int yoffset, double scale)
        {
            int i, j, x, y, x1, y1;
            double phase;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;
            string s;
            Pen pen;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            if (n == gp.active_slice)
                pen = new Pen(gp.spect_colour);
            else
                pen = new Pen(gp.sim_colour);
            if (gp.slice_no[n] < 0 || gp.slice_no[n] >= q.SI)
                return;

            // Pixel scale for the indirect range across xsize_2D, which matches gp.hzperpix_f1 in
            // the rotated layout.
            double hzperpt = (gp.freq1_indirect - gp.freq2_indirect) / (gp.xsize_2D - 1);

            try
            {
                i = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt);
                j = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("DrawRowOn2D_rotated: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= q_ind.SI)
                j = q_ind.SI - 1;

            y = gp.dysize - (int)(gp.rows_real[i, gp.slice_no[n]] * scale) - gp.bottom_2D - yoffset;
            if (y > (gp.dysize - gp.bottom_2D - 2))
                y = gp.dysize - gp.bottom_2D - 2;
            if (y < (gp.top_2D + 2))
                y = gp.top_2D + 2;
            x1 = gp.left_2D;
            y1 = y;

            if (gp.axis_unit == 1)
                s = string.Format(SW_main.num_format, "{0:F3} ppm", (q.offset - gp.slice_no[n] * q.hzperpt) / q.SF);
            else
                s = string.Format(SW_main.num_format, "{0:F2} Hz.", (q.offset - gp.slice_no[n] * q.hzperpt));
            gr.DrawString(s, lettering, brush, gp.left_2D + 5, y - 20);

            for (; i <= j; i++)
            {
                try
                {
                    x = gp.left_2D + Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("DrawRowOn2D_rotated: x conversion error", ex.Message);
                    return;
                }

                if (gp.phase_mode)
                {
                    phase = 0.0174533 * (gp.ph0 + (double)i / (double)q_ind.SI * gp.ph1);
                    // Phase angle is spread over q_ind.SI points because the index here runs over
                    // rows.
                    y = gp.dysize - (int)(scale * (gp.rows_real[i, gp.slice_no[n]] * Math.Cos(phase) - gp.rows_imag[i, gp.slice_no[n]] * Math.Sin(phase))) - gp.bottom_2D - yoffset;
                }
                else
                {
                    y = gp.dysize - (int)(gp.rows_real[i, gp.slice_no[n]] * scale) - gp.bottom_2D - yoffset;
                }
                if (y > (gp.dysize - gp.bottom_2D - 2))
                    y = gp.dysize - gp.bottom_2D - 2;
                if (y < (gp.top_2D + 2))
                    y = gp.top_2D + 2;

                if (x != x1 || Math.Abs(y - y1) > 4)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = x;
                        ybuf[l] = y;
                        l++;
                        x1 = x;
                        y1 = y;
                    }
                }
            }

            // Consecutive buffered points are joined with separate DrawLine calls. With fewer than
            // two points the loop body never runs.
            x1 = xbuf[0];
            y1 = ybuf[0];
            for (i = 1; i < l; i++)
            {
                gr.DrawLine(pen, x1, y1, xbuf[i], ybuf[i]);
                x1 = xbuf[i];
                y1 = ybuf[i];
            }

            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Vertical column slice in the unrotated view. slice_no[n] picks a column of gp.rows_real,
        /// the row index runs up the plot height, and each value times scale moves the trace right
        /// of left_2D + yoffset. Here xbuf holds screen y and ybuf holds screen x; they are swapped
        /// back when the Points are built. Every point in the window is buffered, with no
        /// decimation.
        /// </summary>
        public static void drawColumnOn2D(Graphics gr, global_par gp, data_par q, data_par q_ind, int n, int yoffset, double scale)
        {
            int i, j;
            double phase;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;
            string s;
            Pen pen;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            if (n == gp.active_slice)
                pen = new Pen(gp.spect_colour);
            else
                pen = new Pen(gp.sim_colour);
            if (gp.slice_no[n] < 0 || gp.slice_no[n] >= q.SI)
                return;

            // Indirect frequency per pixel over the plot height, the same formula as
            // gp.hzperpix_f1 when unrotated.
            double hzperpt = (gp.freq1_indirect - gp.freq2_indirect) / (gp.ysize_2D - 1);

            try
            {
                i = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / q_ind.hzperpt);
                j = Convert.ToInt32((q_ind.offset - gp.freq2_indirect) / q_ind.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawColumnOn2D: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= q_ind.SI)
                j = q_ind.SI - 1;


            // ybuf[0] is computed only to place the label at the trace's starting x; the loop
            // overwrites it with the first point.
            ybuf[0] = (int)(gp.rows_real[i, gp.slice_no[n]] * scale) + gp.left_2D + yoffset;

            if (gp.axis_unit == 1)
                s = string.Format(SW_main.num_format, "{0:F3} ppm", (q.offset - gp.slice_no[n] * q.hzperpt) / q.SF);
            else
                s = string.Format(SW_main.num_format, "{0:F2} Hz.", (q.offset - gp.slice_no[n] * q.hzperpt));
            gr.DrawString(s, lettering, brush, ybuf[0], gp.top_2D + 5);

            for (; i <= j; i++)
            {
                try
                {
                    // Screen y for row i, measured up from the plot bottom by the row's distance
                    // from freq1_indirect.
                    xbuf[l] = gp.dysize - Convert.ToInt32((gp.freq1_indirect - q_ind.offset + i * q_ind.hzperpt) / hzperpt) - gp.bottom_2D;
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawColumnOn2D: x conversion error", ex.Message);
                    return;
                }

                if (gp.phase_mode)
                {
                    phase = 0.0174533 * (gp.ph0 + (double)i / (double)q_ind.SI * gp.ph1);
                    // In phase mode the imaginary part is read from gp.irows_real, and the angle
                    // is spread over q_ind.SI points.
                    ybuf[l] = (int)(scale * (gp.rows_real[i, gp.slice_no[n]] * Math.Cos(phase) - gp.irows_real[i, gp.slice_no[n]] * Math.Sin(phase))) + gp.left_2D + yoffset;
                }
                else
                {
                    ybuf[l] = (int)(gp.rows_real[i, gp.slice_no[n]] * scale) + gp.left_2D + yoffset;
                }
                // Clamps the trace two pixels inside the plot's left and right edges.
                if (ybuf[l] > gp.xsize_2D + gp.left_2D - 2)
                    ybuf[l] = gp.xsize_2D + gp.left_2D - 2;
                if (ybuf[l] < gp.left_2D + 2)
                    ybuf[l] = gp.left_2D + 2;
                l++;

            } // for i

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = ybuf[k];
                pt[k].Y = xbuf[k];
            }
            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Rotated column slice. slice_no[n] picks a row of gp.rows_real (checked against
        /// q_ind.SI), the column index runs up the plot height using freq1 and freq2, and the label
        /// shows the indirect position. Points are buffered without decimation and joined one
        /// segment at a time.
        /// </summary>
        private static void drawColumnOn2D_rotated(Graphics gr, global_par gp, data_par q, data_par q_ind, int n, int yoffset, double scale)
        {
            int i, j, x, y;
            double phase;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;
            string s;
            Pen pen;
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(gp.axis_colour);

            if (n == gp.active_slice)
                pen = new Pen(gp.spect_colour);
            else
                pen = new Pen(gp.sim_colour);
            if (gp.slice_no[n] < 0 || gp.slice_no[n] >= q_ind.SI)
                return;

            // Direct frequency per pixel over the plot height, which matches gp.hzperpix in the
            // rotated layout.
            double hzperpt = (gp.freq1 - gp.freq2) / (gp.ysize_2D - 1);

            try
            {
                i = Convert.ToInt32((q.offset - gp.freq1) / q.hzperpt);
                j = Convert.ToInt32((q.offset - gp.freq2) / q.hzperpt);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawColumnOn2D_rotated: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= q.SI)
                j = q.SI - 1;

            ybuf[0] = (int)(gp.rows_real[gp.slice_no[n], i] * scale) + gp.left_2D + yoffset;

            if (gp.axis_unit == 1)
                s = string.Format(SW_main.num_format, "{0:F3} ppm", (q_ind.offset - gp.slice_no[n] * q_ind.hzperpt) / q_ind.SF);
            else
                s = string.Format(SW_main.num_format, "{0:F2} Hz.", (q_ind.offset - gp.slice_no[n] * q_ind.hzperpt));
            gr.DrawString(s, lettering, brush, ybuf[0], gp.top_2D + 5);

            for (; i <= j; i++)
            {
                try
                {
                    xbuf[l] = gp.dysize - Convert.ToInt32((gp.freq1 - q.offset + i * q.hzperpt) / hzperpt) - gp.bottom_2D;
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawColumnOn2D_rotated: first_tic conversion error", ex.Message);
                    return;
                }

                if (gp.phase_mode)
                {
                    phase = 0.0174533 * (gp.ph0 + (double)i / (double)q_ind.SI * gp.ph1);
                    ybuf[l] = (int)(scale * (gp.rows_real[gp.slice_no[n], i] * Math.Cos(phase) - gp.irows_real[gp.slice_no[n], i] * Math.Sin(phase))) + gp.left_2D + yoffset;
                }
                else
                {
                    ybuf[l] = (int)(gp.rows_real[gp.slice_no[n], i] * scale) + gp.left_2D + yoffset;
                }
                if (ybuf[l] > gp.xsize_2D + gp.left_2D - 2)
                    ybuf[l] = gp.xsize_2D + gp.left_2D - 2;
                if (ybuf[l] < gp.left_2D + 2)
                    ybuf[l] = gp.left_2D + 2;
                l++;

            } // for i

            // Draws each segment with coordinates swapped back: ybuf gives screen x and xbuf gives
            // screen y.
            x = xbuf[0];
            y = ybuf[0];
            for (i = 1; i < l; i++)
            {
                gr.DrawLine(pen, y, x, ybuf[i], xbuf[i]);
                x = xbuf[i];
                y = ybuf[i];
            }

            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Draws the F2 projection trace horizontally above the unrotated plot. The caller passes
        /// yoffset = ysize_2D + 20, so the zero line falls at top_2D - 20, since ysize_2D = dysize
        /// - top_2D - bottom_2D. The trace uses gp's own offset, point spacing and size, not a
        /// data_par.
        /// </summary>
        public static void drawF2On2D(Graphics gr, int yoffset, global_par gp)
        {
            int i, j, x, y, x1, y1;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;

            double hzperpt = (gp.freq1 - gp.freq2) / (gp.xsize_2D - 1);

            try
            {
                i = Convert.ToInt32((gp.offset_f2_trace - gp.freq1) / gp.hzperpt_f2_trace);
                j = Convert.ToInt32((gp.offset_f2_trace - gp.freq2) / gp.hzperpt_f2_trace);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawF2On2D: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            // The loop runs while i < j, so capping j at the point count rather than count - 1
            // still reaches the last point.
            if (j >= gp.size_f2_trace)
                j = gp.size_f2_trace;

            Pen pen = new Pen(gp.spect_colour);
            // The first point seeds y1 for the decimation test, and x1 starts at left_2D.
            y = gp.dysize - (int)(gp.f2_trace[i] * gp.f2_trace_scale) - gp.bottom_2D - yoffset;
            if (y > (gp.ysize_2D - gp.bottom_2D - 2))
                y = gp.ysize_2D - gp.bottom_2D - 2;
            if (y < (24))
                y = 24;
            x1 = gp.left_2D;
            y1 = y;

            for (; i < j; i++)
            {
                try
                {
                    x = gp.left_2D + Convert.ToInt32((gp.freq1 - gp.offset_f2_trace + i * gp.hzperpt_f2_trace) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawF2On2D: x conversion error", ex.Message);
                    return;
                }

                y = gp.dysize - (int)(gp.f2_trace[i] * gp.f2_trace_scale) - gp.bottom_2D - yoffset;
                // Keeps the trace between y 24 and two pixels above the plot, inside the 200-pixel
                // top margin draw_2D_view sets when this trace is on.
                if (y > (gp.top_2D - 2))
                    y = gp.top_2D - 2;
                if (y < (24))
                    y = 24;

                if (x != x1 || Math.Abs(y - y1) > 4)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = x;
                        ybuf[l] = y;
                        l++;
                        x1 = x;
                        y1 = y;
                    }
                }
            }

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = xbuf[k];
                pt[k].Y = ybuf[k];
            }

            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
        }

        /// <summary>
        /// Draws the F2 trace vertically beside the rotated plot. Direct frequency runs up the plot
        /// height, and the value moves right from left_2D + yoffset, where the caller passes
        /// xsize_2D + 20, 20 pixels right of the plot. xbuf collects screen y and ybuf screen x.
        /// </summary>
        public static void drawF2On2D_rotated(Graphics gr, int yoffset, global_par gp)
        {
            int i, j, x, y, x1, y1;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;

            double hzperpt = (gp.freq1 - gp.freq2) / (gp.ysize_2D - 1);

            try
            {
                i = Convert.ToInt32((gp.offset_f2_trace - gp.freq1) / gp.hzperpt_f2_trace);
                j = Convert.ToInt32((gp.offset_f2_trace - gp.freq2) / gp.hzperpt_f2_trace);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawF2On2D_rotated: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= gp.size_f2_trace)
                j = gp.size_f2_trace;

            Pen pen = new Pen(gp.spect_colour);
            x1 = (int)(gp.f2_trace[i] * gp.f2_trace_scale) + gp.left_2D + yoffset;
            y = gp.dysize - gp.bottom_2D;
            // The trace is held between the plot's right edge and 100 pixels short of the window
            // edge.
            if (x1 > gp.dxsize - 100)
                x1 = gp.dxsize - 100;
            if (x1 < gp.xsize_2D + gp.left_2D)
                x1 = gp.xsize_2D + gp.left_2D;
            y1 = y;

            for (; i < j; i++)
            {
                try
                {
                    y = gp.dysize - Convert.ToInt32((gp.freq1 - gp.offset_f2_trace + i * gp.hzperpt_f2_trace) / hzperpt) - gp.bottom_2D;
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawF2On2D_rotated: x conversion error", ex.Message);
                    return;
                }

                x = (int)(gp.f2_trace[i] * gp.f2_trace_scale) + gp.left_2D + yoffset;
                if (x > gp.dxsize - 100)
                    x = gp.dxsize - 100;
                if (x < gp.xsize_2D + gp.left_2D + 2)
                    x = gp.xsize_2D + gp.left_2D + 2;

                // Decimation here keys on a new pixel row or a horizontal jump of more than 4
                // pixels, because the trace runs vertically.
                if (y != y1 || Math.Abs(x - x1) > 4)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = y;
                        ybuf[l] = x;
                        l++;
                        y1 = y;
                        x1 = x;
                    }
                }
            }

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = ybuf[k];
                pt[k].Y = xbuf[k];
            }
            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
        }

        /// <summary>
        /// Draws the F1 projection vertically to the right of the unrotated plot. Indirect
        /// frequency runs up the plot height, and the value moves right from left_2D + yoffset
        /// (xsize_2D + 20 from the caller). Here x holds screen y and y holds screen x, swapped
        /// back when the Points are built.
        /// </summary>
        public static void drawF1On2D(Graphics gr, int yoffset, global_par gp)
        {
            int i, j, x, y, x1, y1;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;

            double hzperpt = (gp.freq1_indirect - gp.freq2_indirect) / (gp.ysize_2D - 1);

            try
            {
                i = Convert.ToInt32((gp.offset_f1_trace - gp.freq1_indirect) / gp.hzperpt_f1_trace);
                j = Convert.ToInt32((gp.offset_f1_trace - gp.freq2_indirect) / gp.hzperpt_f1_trace);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawF1On2D: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= gp.size_f1_trace)
                j = gp.size_f1_trace;

            Pen pen = new Pen(gp.spect_colour);
            y = (int)(gp.f1_trace[i] * gp.f1_trace_scale) + gp.left_2D + yoffset;
            x = gp.dysize - gp.bottom_2D;
            if (y > (gp.dxsize - 100))
                y = gp.dxsize - 100;
            if (y < (gp.xsize_2D + gp.left_2D))
                y = gp.xsize_2D + gp.left_2D;
            x1 = x;
            y1 = y;

            for (; i < j; i++)
            {
                try
                {
                    x = gp.dysize - Convert.ToInt32((gp.freq1_indirect - gp.offset_f1_trace + i * gp.hzperpt_f1_trace) / hzperpt) - gp.bottom_2D;
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawF1On2D: x conversion error", ex.Message);
                    return;
                }
                y = (int)(gp.f1_trace[i] * gp.f1_trace_scale) + gp.left_2D + yoffset;
                // Same horizontal limits as the rotated F2 trace: at least two pixels right of the
                // plot and at most 100 pixels short of the window edge.
                if (y > (gp.dxsize - 100))
                    y = gp.dxsize - 100;
                if (y < (gp.xsize_2D + gp.left_2D + 2))
                    y = gp.xsize_2D + gp.left_2D + 2;

                if (x != x1 || Math.Abs(y - y1) > 4)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = x;
                        ybuf[l] = y;
                        l++;
                        x1 = x;
                        y1 = y;
                    }
                }
            }

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = ybuf[k];
                pt[k].Y = xbuf[k];
            }
            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
        }

        /// <summary>
        /// Draws the F1 projection horizontally above the rotated plot. Indirect frequency runs
        /// across xsize_2D, and the zero line is top_2D - 20 for the ysize_2D + 20 offset the
        /// caller passes.
        /// </summary>
        public static void drawF1On2D_rotated(Graphics gr, int yoffset, global_par gp)
        {
            int i, j, x, y, x1, y1;
            int[] xbuf = new int[MAX_DISP_BUFF];
            int[] ybuf = new int[MAX_DISP_BUFF];
            int l = 0;

            double hzperpt = (gp.freq1_indirect - gp.freq2_indirect) / (gp.xsize_2D - 1);

            try
            {
                i = Convert.ToInt32((gp.offset_f1_trace - gp.freq1_indirect) / gp.hzperpt_f1_trace);
                j = Convert.ToInt32((gp.offset_f1_trace - gp.freq2_indirect) / gp.hzperpt_f1_trace);
            }
            catch (Exception ex)
            {
                util.show_and_log("drawF1On2D_rotated: point conversion error", ex.Message);
                return;
            }
            if (i < 0)
                i = 0;
            if (j >= gp.size_f1_trace)
                j = gp.size_f1_trace;

            Pen pen = new Pen(gp.spect_colour);
            y = gp.dysize - (int)(gp.f1_trace[i] * gp.f1_trace_scale) - gp.bottom_2D - yoffset;
            if (y > gp.ysize_2D - gp.bottom_2D - 2)
                y = gp.ysize_2D - gp.bottom_2D - 2;
            if (y < (24))
                y = 24;
            x1 = gp.left_2D;
            y1 = y;

            for (; i < j; i++)
            {
                try
                {
                    x = gp.left_2D + Convert.ToInt32((gp.freq1_indirect - gp.offset_f1_trace + i * gp.hzperpt_f1_trace) / hzperpt);
                }
                catch (Exception ex)
                {
                    util.show_and_log("drawF1On2D_rotated: x conversion error", ex.Message);
                    return;
                }

                y = gp.dysize - (int)(gp.f1_trace[i] * gp.f1_trace_scale) - gp.bottom_2D - yoffset;
                if (y > (gp.top_2D - 2))
                    y = gp.top_2D - 2;
                if (y < 24)
                    y = 24;

                // This trace buffers a point once it moves more than 2 pixels vertically, a finer
                // threshold than the 4 pixels used by the other traces.
                if (x != x1 || Math.Abs(y - y1) > 2)
                {
                    if (l < MAX_DISP_BUFF)
                    {
                        xbuf[l] = x;
                        ybuf[l] = y;
                        l++;
                        x1 = x;
                        y1 = y;
                    }
                }
            }

            Point[] pt = new Point[l];
            for (int k = 0; k < l; k++)
            {
                pt[k].X = xbuf[k];
                pt[k].Y = ybuf[k];
            }
            if (pt.Length > 2)
                gr.DrawLines(pen, pt);

            pen.Dispose();
        }

        #endregion

        #region draw integrals and peaks

        /// <summary>
        /// Outlines each 2D integral region with a rectangle and writes three lines under its
        /// lower-left corner: its number, its scaled value to three decimals, and its label.
        /// Corners are stored as matrix points, point1 and point2 for columns and point1_f1 and
        /// point2_f1 for rows. They are mapped to pixels with the same point-to-pixel scales as the
        /// contours.
        /// </summary>
        private static void draw_2D_integ(Graphics gr, global_par gp, data_par q, data_par q_ind)
        {
            int i, j, x, y, y1;
            double x_scale = q.hzperpt / gp.hzperpix;
            double y_scale = q_ind.hzperpt / gp.hzperpix_f1;
            int n, k;
            try
            {
                // n and k are the pixel distances of matrix point 0 from the view's starting
                // frequencies, so column c lands at c*x_scale + left_2D - n. Example: q.offset
                // 3000, freq1 2000 and hzperpix 10 give n = 100.
                n = Convert.ToInt32((q.offset - gp.freq1) / gp.hzperpix);
                k = Convert.ToInt32((q_ind.offset - gp.freq1_indirect) / gp.hzperpix_f1);
            }
            catch (Exception ex)
            {
                util.show_and_log("draw_2D_integrals: offset conversion error", ex.Message);
                return;
            }

            Pen pen = new Pen(gp.integ_colour);
            SolidBrush brush = new SolidBrush(gp.integ_colour);
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);

            for (i = 0; i < gp.n_integrals; i++)
            {
                // Entries whose start is -1e+40 or lower are skipped.
                if (gp.integrals[i].start > -1e+40)
                {
                    try
                    {
                        // The rectangle is anchored at point1 and sized by point2 - point1. Its
                        // top is therefore y - y1, with y1 the height in pixels.
                        x = Convert.ToInt32(gp.integrals[i].point1 * x_scale + (gp.left_2D - n));
                        y = Convert.ToInt32(gp.dysize - gp.bottom_2D - gp.integrals[i].point1_f1 * y_scale + k);
                        j = Convert.ToInt32((gp.integrals[i].point2 - gp.integrals[i].point1) * x_scale);
                        y1 = Convert.ToInt32((gp.integrals[i].point2_f1 - gp.integrals[i].point1_f1) * y_scale);
                        gr.DrawRectangle(pen, x, y - y1, j, y1);

                        // The text goes at the smaller column (leftmost on screen) and the smaller
                        // row (lowest on screen), 5 pixels lower, whichever order the two corners
                        // were stored in.
                        if (gp.integrals[i].point1 < gp.integrals[i].point2)
                            x = Convert.ToInt32(gp.integrals[i].point1 * x_scale + (gp.left_2D - n));
                        else
                            x = Convert.ToInt32(gp.integrals[i].point2 * x_scale + (gp.left_2D - n));

                        if (gp.integrals[i].point1_f1 < gp.integrals[i].point2_f1)
                            y = Convert.ToInt32(gp.dysize - gp.bottom_2D - gp.integrals[i].point1_f1 * y_scale + k + 5.0);
                        else
                            y = Convert.ToInt32(gp.dysize - gp.bottom_2D - gp.integrals[i].point2_f1 * y_scale + k + 5.0);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2D_integ: x, y conversion error", ex.Message);
                        return;
                    }
                    string s1 = String.Format("{0}", (i + 1));

                    gr.DrawString(s1, lettering, brush, x, y);
                    s1 = String.Format(SW_main.num_format, "{0:F3}", gp.integrals[i].scaled);
                    gr.DrawString(s1, lettering, brush, x, y + 15);
                    gr.DrawString(gp.integrals[i].label, lettering, brush, x, y + 30);
                }
            }
            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Marks each peak with a 20-pixel cross at its frequency pair and writes its label below;
        /// the active peak is also boxed with a 20-pixel square. Peaks whose freq is -1e+09 or
        /// lower are skipped. Markers falling outside the bounds checked below are not drawn.
        /// </summary>
        private static void draw_2D_peaks(Graphics gr, global_par gp, data_par q, data_par q_ind)
        {
            int x, y;
            Pen pen = new Pen(gp.integ_colour);
            Font lettering = new Font("Verdana", (float)SW_main.font_height, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(gp.integ_colour);

            for (int i = 0; i < gp.n_peaks; i++)
            {
                if (gp.peaks[i].freq > -1e+09)
                {
                    try
                    {
                        // Maps the peak's frequencies straight to pixels with gp.hzperpix and
                        // hzperpix_f1, measured from freq1 at the left edge and freq1_indirect at
                        // the bottom.
                        x = Convert.ToInt32((gp.freq1 - gp.peaks[i].freq) / gp.hzperpix) + gp.left_2D;
                        y = gp.dysize - gp.bottom_2D - Convert.ToInt32((gp.freq1_indirect - gp.peaks[i].freq_f1) / gp.hzperpix_f1);
                    }
                    catch (Exception ex)
                    {
                        util.show_and_log("draw_2D_peaks: x,y conversion error", ex.Message);
                        return;
                    }

                    if (x > gp.left_2D && x < gp.dxsize - gp.left_2D && y > gp.top_2D && y < gp.dysize - gp.bottom_2D)
                    {
                        gr.DrawLine(pen, x - 10, y, x + 10, y);
                        gr.DrawLine(pen, x, y - 10, x, y + 10);
                        gr.DrawString(gp.peaks[i].label, lettering, brush, x - 10, y + 10);
                        if (i == gp.active_peak)
                            gr.DrawRectangle(pen, x - 10, y - 10, 20, 20);
                    }
                }
            }
            pen.Dispose();
            lettering.Dispose();
            brush.Dispose();
        }

        #endregion
        #endregion

    }
}
