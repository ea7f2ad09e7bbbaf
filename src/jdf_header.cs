/*
 * A plain holder of header values with no logic of its own: the constructor gives each
 * per-dimension array its storage up front, while the strings start null and the scalar fields
 * start at zero until a reader assigns them.
 */
namespace SpinWorks
{
    /// <summary>
    /// The header of a JEOL .jdf file as jdf_util reads it; the arrays hold one entry per dimension (8).
    /// </summary>
    public class jdf_header
    {
        public string file_identifier;
        public string title;
        public string comment;
        public byte endian;
        public byte data_dimension_number;
        public byte data_dimension_exist;
        public byte data_type;
        public byte[] translate;
        public byte[] data_axis_type;
        public ushort[] data_units;
        public uint[] data_points;
        public uint[] data_offset_start;
        public uint[] data_offset_stop;
        public double[] data_axis_start;
        public double[] data_axis_stop;
        public double[] base_freq;
        public double[] zero_point;
        public bool[] reversed;
        public uint param_start;
        public uint param_length;
        public uint data_start;
        public ulong data_length;
        public int n_sections;

        public jdf_header()
        {
            // Allocating here lets a reader write indices 0 to 7 of each array directly; an index
            // of 8 or more throws IndexOutOfRangeException.
            translate = new byte[8];
            data_axis_type = new byte[8];
            data_units = new ushort[8];
            data_points = new uint[8];
            data_offset_start = new uint[8];
            data_offset_stop = new uint[8];
            data_axis_start = new double[8];
            data_axis_stop = new double[8];
            base_freq = new double[8];
            zero_point = new double[8];
            reversed = new bool[8];
        }
    }
}
