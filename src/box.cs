/*
 * Describes one plot box: its screen rectangle in pixels, the same rectangle in page units, two
 * frequency pairs and two vertical scales. Each new box adds one to the shared box count in the
 * global parameters and takes both scales from it. Call calc_sizes after the screen fields are set
 * so that the page fields match them.
 */
using System;

namespace SpinWorks
{
    public class box : ICloneable
    {
        public bool active;
        public int screen_x;
        public int screen_y;
        public int screen_width;
        public int screen_height;
        public float page_x;
        public float page_y;
        public float page_width;
        public float page_height;
        public double freq1;        // used to store x and y of box for printed figure
        public double freq2;
        public double freq1_indirect;
        public double freq2_indirect;
        public double yscale;
        public double calc_yscale; 

        public box(global_par gp)
        {
            gp.n_boxes += 1;
            active = true;
            yscale = gp.expt_scale;
            calc_yscale = gp.calc_scale;
        }

        public void calc_sizes(global_par gp)
        {
            // Each page value is the pixel value divided by the device extent and multiplied by
            // the plot extent. For example, width 400, dxsize 800 and plot_xsize 10 give 5. A zero
            // device extent gives infinity or NaN here, not an exception.
            page_width = (float)screen_width / (float)gp.dxsize * (float)gp.plot_xsize;
            page_height = (float)screen_height / (float)gp.dysize * (float)gp.plot_ysize;
            page_x = (float)screen_x / (float)gp.dxsize * (float)gp.plot_xsize;
            page_y = (float)screen_y / (float)gp.dysize * (float)gp.plot_ysize;
        }

        public void calc_sizes(global_par gp, int x, int y, int width, int height)
        {
            page_width = (float)width / (float)gp.dxsize * (float)gp.plot_xsize;
            page_height = (float)height / (float)gp.dysize * (float)gp.plot_ysize;
            page_x = (float)x / (float)gp.dxsize * (float)gp.plot_xsize;
            page_y = (float)y / (float)gp.dysize * (float)gp.plot_ysize;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
