/*
 * One contour level: a threshold value and its red, green and blue components.
 */
using System;

namespace SpinWorks
{
    public class level : ICloneable
    {
        public double value;
        public int red;
        public int green;
        public int blue;
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
