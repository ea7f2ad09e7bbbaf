/*
 * One transition: its number, intensity, calculated and observed frequency, and relative width.
 * Clone copies every field, since all the fields are values, and Dispose does nothing.
 */
using System;

namespace SpinWorks
{
    public class transitions : ICloneable, IDisposable
    {
        public int trans_no;
        public double intensity;
        public double calc_freq;
        public double obs_freq;
        public double rel_width;

        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }
}
