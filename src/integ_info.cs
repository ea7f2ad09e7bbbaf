/*
 * Holds one integral region: start and end limits in both dimensions with matching point indices,
 * a value and a scaled value, bias, slope and a label. Clone copies every field.
 */
using System;

namespace SpinWorks
{
    public class integ_info : ICloneable
    {
        public double start;
        public double end;
        public double start_f1;
        public double end_f1;
        public double value;
        public double scaled;
        public double bias;
        public double slope;
        public int point1;
        public int point2;
        public int point1_f1;
        public int point2_f1;
        public string label;
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
