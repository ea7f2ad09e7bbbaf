/*
 * One contour line piece from (x1,y1) to (x2,y2), tagged with an integer level. Dispose does
 * nothing.
 */
using System;

namespace SpinWorks
{
    public class segment:IDisposable
    {
        public float x1,y1;
        public float x2,y2;
        public int level;



        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion
    }
}
