/*
 * Reads a whole binary spectrum file into memory, then decodes one block of it as pairs of 32-bit
 * floats into gp.data_array and gp.i_data_array, negating the second float of each pair. Returns
 * the number of bytes read, or -1 if the file cannot be opened or decoding throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SpinWorks
{
	internal static partial class file_util
	{
        public static int get_cdff_type_2_spect(String FileName, int block, global_par gp, data_par q)
        {
            Int32 i, count = 0;

            Byte[] fileContents;
            FileInfo f;

            System.IO.FileStream fs;
            try
            {
                f = new FileInfo(FileName);
                fileContents = new Byte[f.Length];
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                util.show_and_log("get_cdff_type_2: cannot open:" + FileName, ex.Message);
                return (-1);
            }

            System.IO.BinaryReader binReader = new BinaryReader(fs);
            for (i = 0; i < f.Length; i++)
            {
                fileContents[i] = binReader.ReadByte();
                count++;
            }
            binReader.Close();

            // Block data starts after a 4104-byte header, and each block is TD * 4 bytes long; for
            // example, block 2 with TD = 1024 starts at 4104 + 4096 = 8200.
            int m = 4104 + (block - 1) * q.TD * 4;

            try
            {
                // Stops after SI pairs or when m reaches the end of the buffer; a pair that runs
                // past the end throws, and the catch below reports it.
                for (i = 0; i < q.SI && m < fileContents.Length; i += 1)
                {
                    gp.data_array[i] = BitConverter.ToSingle(fileContents, m);
                    gp.i_data_array[i] = -BitConverter.ToSingle(fileContents, m + 4);
                    m += 8;
                }
            }
            catch (Exception ex)
            {
                util.show_and_log(String.Format("Error reading CDFF spectrum, bytes read = {0}", count), ex.Message);
                return -1;
            }

            return count;
        }
	}
}
