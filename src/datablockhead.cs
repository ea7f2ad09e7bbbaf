namespace SpinWorks
{
    // this is the block header information that precedes each data block in the full file
    public class datablockhead
    {
        public short scale;
        public short status;
        public short index;
        public short mode;
        public int ctcount;
        public float lpval;
        public float rpval;
        public float lvl;
        public float tlt;

        /// <summary>
        /// All block header fields start at zero, so a block written without setting them carries
        /// no scaling, phase or count values.
        /// </summary>
        public datablockhead()
        {
            scale = 0;
            status = 0;
            index = 0;
            mode = 0;
            ctcount = 0;
            lpval = 0;
            rpval = 0;
            lvl = 0;
            tlt = 0;
        }
    }
}
