namespace SpinWorks
{
    using System.Windows.Forms;


    public class coupling
    {
        // the spin-system information

        // couplings J = value

        public double [ , ] value;
        public bool [ , ] iterate;
        /// <summary>
        /// Zero means not yet assigned to a least-squares variable.
        /// </summary>
        public int [ , ] index;   // used to record order of variables in leastsq matrix


        /// <summary>
        /// Holds an n by n coupling table, with every value zero and nothing iterated.
        /// </summary>
        public coupling (int n)
        {
        value = new double [n,n];
        iterate = new bool [n,n];
        index = new int [n,n];

        for (int i = 0; i < n; i++)
            for (int j = 0; j < n; j++)
                {
                value[i,j] = 0.0;
                iterate [i,j] = false;
                index [i,j] = 0;
                }
        }

    } // end coupling class
}
