/*
 * Plain data holders for a jdf parameter header and a parameter record, with public fields and no
 * parsing logic.
 */
namespace SpinWorks
{
    public class jdf_parameter_header
    {
        public uint parameter_size;
        public uint low_index;
        public uint high_index;
        public uint total_size;
    }
    ;
    public class jdf_parameter
    {
        public uint class_structure;
        public short unit_scaler;
        public ushort[] units;
        public byte[] unit_value;
        public uint value_type;
        public string name;
        /// <summary>
        /// Preallocates fixed arrays of five units and sixteen value bytes for callers to fill.
        /// </summary>
        public jdf_parameter()
        {
            units = new ushort[5];
            unit_value = new byte[16];
        }
    }
}
