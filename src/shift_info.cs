namespace SpinWorks
{
    /// <summary>
    /// Holds one shift line's parameters; every field starts empty or off, with spin set to 1.
    /// </summary>
    public class shift_info
    {
        // class to hold simpson-format parameters relating to frequency shifts in simulations
        // isotope shifts, xenon-bound species, nuclear and spin bath exchange, etc
        // technically belongs to v3D_leastsq.cs

        // the format and keywords for the shift lines are defined in module vj_evolve
        // a generic membership variable list is derived from the doe lines for each keyword
        // this class maintains the membership variables and provides mechanisms for access


        // constructor makes a new set of shift information
        // in this version no options are enabled and all information about slef-consistent parameters is in the sim_file
        // earlier versions provided for refinement of transpose peak intensities and line widths.

        public string type;   // for chemical shift modifciations based on mass changes: 2H, 13C, 15N, 34S
  
        // isotope shift info
        public double freq;
        public string species;
        public int spin;

        public string label;  // left blank or set to spectrum name

        public bool iterate;

        public shift_info()
        {
            type = null;
            freq = 0.0;
            species = null;
            spin = 1;
            label = null;
            iterate = false;
        }
    }  // end class shift_info
}
