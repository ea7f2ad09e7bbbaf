namespace SpinWorks
{
    // header that is always the first part of a data file that is saved,
    // which can consist of multiple blocks
    public class datafilehead
    {
        public int nblocks;
        public int ntraces;
        public int np;
        public int ebytes;
        public int tbytes;
        public int bbytes;
        public short vers_id;
        public short status;
        public int nbheaders;

        /// <summary>
        /// Defaults describe a single block holding a single trace; sizes start at zero and must be
        /// set before the header is written.
        /// </summary>
        public datafilehead()
        {
            nblocks = 1;
            ntraces = 1;
            np = 0;
            ebytes = 0;
            tbytes = 0;
            bbytes = 0;
            vers_id = 0;
            status = 0;
            nbheaders = 1;
        }
    }
}
