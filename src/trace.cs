/*
 * Keeps a 1D spectrum for overlay. The constructor copies size, offset, hzperpt, SF and SFO1 from
 * a data_par, and takes the scale and title from the global parameters. It allocates zero-filled
 * data and idata arrays of that size, and sets the screen colour to cornflower blue and the print
 * colour to black.
 */
using System;
using System.Drawing; 

namespace SpinWorks
{
    public class trace : ICloneable
    {
        public int size;
        public double offset;
        public double hzperpt;
        public double sf;
        public double sfo1;
        public double yscale;
        public double[] data;
        public double[] idata;
        public string folder;
        public string title;
        public Color color;
        public Color print_color;

        public trace(global_par gp, data_par q)
        {
            size = q.SI;
            offset = q.offset;
            hzperpt = q.hzperpt;
            sf = q.SF;
            sfo1 = q.SFO1;
            yscale = gp.expt_scale;
            data = new double[size];
            idata = new double[size];
            folder = q.data_folder;
            title = gp.plot_title;
            color = Color.CornflowerBlue;
            print_color = Color.Black;
        }

        /// <summary>
        /// The copy is shallow: the clone shares the data and idata arrays with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
