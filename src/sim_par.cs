/*
 * Holds simulation settings and working arrays as public fields. The constructor sets defaults and
 * sizes the fixed arrays. Clone gives a shallow copy, so a copy and its original share every array
 * and object field.
 */
namespace SpinWorks
{
	using System;

	public class sim_par : ICloneable
	{
		public const int MAX_TRANS = 80000;
		public const int MAX_SHIFTS = 12;
		public const int MAX_COUPLINGS = 66;
		public const int MAX_SYSTEMS = 3;
		public const double DNMR_SCALE = 1e7;

		public shift_info[] shifts;
		public shift_info[] status_shifts;
		public coupling j_coupling;
		public coupling d_coupling;
		public string[] temp_label;
		public int n_shifts;
	    public double linewidth;
	    public double group_linewidth;
	    public double trans_thresh;
		public int n_trans;
		public double swidth, offset;
		public int shift_unit;
		public int calc_mode;
		public int lineshape;		// 0=Lorentzian, 1=Gaussian

		public double rmscon, rmsdiv, rmslim;
		public double damp, asnlim, ignlim, itrfac, asnrms;
		public int itrlim, itrmin, asnmod, anyasn, wgtrms, autasn, autdel;
		public int optmiz, prtptl, prtkey, prtdif, prtvcm, pracnd;
		public double ampscl;
		public double shpfac;
		public int prmsiz, prmnum, prmi, prmj, prmd, lowvar;
		public double rngdef, rngnit, rngmin, rngfra;

		public int nconfig;
		public double[,] w;
		public double[,,] aj;
		public double[,] rc;
		public double t2;
		public int[,] ie;
		public bool mu;
		public int n, np, max, maxm, ne, nm, nem, nen, nmes, nspins, nmesm, nsymm;
		public int mrc;
		public int[] nnmes;
		public double[] pop;

		public int time_out;

		/// <summary>
		/// Leaves shifts, status_shifts, j_coupling and d_coupling null, while temp_label and nnmes
		/// get MAX_SHIFTS (12) slots. w, aj, ie and pop get fixed first dimensions of 4.
		/// </summary>
		public sim_par()
		{
			temp_label = new string[MAX_SHIFTS];

		  n_shifts=0;
		  nconfig=2;

		  w=new double[4,6];
		  aj=new double[4,6,6];
		  // The second dimension is MAX_SYSTEMS + 1, which is 4.
		  rc=new double[4,(MAX_SYSTEMS+1)];
		  t2=1.0;

		  ie=new int[4,6];
		  for ( int i=0; i<4; i++ ) {
		    for ( int j=0;j<6; j++ ) {
		      ie[i,j]=0;
		    }
		  }
		  mu=true;

		  nnmes=new int[MAX_SHIFTS];
		  nspins=0;
		  pop=new double[4];

		  // Uses the constants declared at the end of the class. HIRES and LOREN are both 0, so
		  // the defaults match a zero-initialized field.
		  calc_mode=HIRES;
		  lineshape=LOREN;
		  linewidth=1.0;
		  group_linewidth=0.025;
		  trans_thresh=0.01;
		  n_trans=0;
		  swidth=5000.0;
		  offset=5000.0;
		  shift_unit=0;
		  optmiz=0;
		  autasn=1;
		  autdel=1;
		  itrlim=30;
		  rmslim=0.02;
		  asnrms=0.1;
		  rngfra=0.25;
		  asnlim=1.920;
		  ignlim=2.400;
		  asnmod=2;
		  time_out=100;
		}  // sim_par()
			
	
		///
		// Clone an object
		// 
		// copy all members of this object by value, except for elements that are 
		// references to reference types, where copy the references themselves
		public object Clone()
		{
			// MemberwiseClone copies references, not contents. Writing to w, aj, rc, ie, pop or
			// nnmes through a clone changes the original too.
			return MemberwiseClone();
		}




        /// <summary>
        /// HIRES, DNMR and DECON are the values for calc_mode. LOREN and GAUSS are the values for
        /// lineshape.
        /// </summary>
        public const int HIRES        =       0;
		public const int DNMR         =       1;
		public const int DECON		  = 	  2;
		public const int LOREN       =       0;
		public const int GAUSS        =       1;
} // class sim_par
} // namespace SpinWorks
