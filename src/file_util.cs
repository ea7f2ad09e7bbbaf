/*
 * Copies one plane of multi-dimensional acquisition data from a byte buffer into the 2-D array
 * gp.ser, filling one row per stored data block. get_ser_buffer or get_ser_buffer_Varian must run
 * first: each loads a whole file into gp.ser_buffer, which every reader then indexes. The
 * get_ser_* readers treat the buffer as equal headerless blocks of 32-bit integers. The
 * get_varian_ser_3D_* readers expect a 32-byte file header and a 28-byte header before every
 * block. Each reader finds its plane's blocks from plane, q_f1.TD and q_f2.TD, matches byte order
 * to SW_main.BIG_ENDIAN, stores q.TD points per row and returns the bytes it consumed.
 * check_mode_varian separately scans a parameter text file and returns 1, 2 or 3 from its sw1,
 * sw2, ni and ni2 values.
 */
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System;

namespace SpinWorks
{
    internal static partial class file_util
    {
        #region BRUKER_Param
        const int IDENTIFIER = 0;
        const int HEADER_SIZE = 1;
        const int DIMENSIONS = 2;
        const int DATA_FORMAT = 3;

        // dimension 1 parameters 
        const int DATA_POINTS_DIM_1 = 96;
        const int DATA_TYPE_DIM_1 = 97;
        const int DOMAIN_TYPE_DIM_1 = 98;
        const int SW_DIM_1 = 112;
        const int SF_DIM_1 = 113;
        const int REF_SHIFT_DIM_1 = 114;
        const int REF_POINT_DIM_1 = 115;
        const int LB = 119;
        const int NS = 259;
        const int PULPROG = 260;
        const int COMMENT = 300;

        // dimension 2 parameters
        const int DATA_POINTS_DIM_2 = 136;
        const int DATA_TYPE_DIM_2 = 137;
        const int DOMAIN_TYPE_DIM_2 = 138;
        const int SW_DIM_2 = 152;
        const int SF_DIM_2 = 153;
        const int REF_SHIFT_DIM_2 = 154;

        const int DATA_START = 1026;
        #endregion

        public static bool f2_as_2D_indirect = false;

        //**************************************************************
        public static int get_ser_XZ(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            int buffer_size = gp.ser_buffer.Length;
            // The buffer is split into q_f1.TD × q_f2.TD equal blocks with no header, and
            // block_size is the byte length of one block. Example: a 1,048,576-byte buffer with
            // q_f1.TD = 32 and q_f2.TD = 16 gives 1,048,576 / 512 = 2048 bytes, which is 512
            // four-byte samples. Integer division drops any remainder, so trailing bytes past the
            // last whole block are never read.
            int block_size = buffer_size / (q_f1.TD * q_f2.TD);    
            int offset = 0;
            int bytes_read = 0;
            int i, j;
            byte[] B = new byte[4];   
            bool err = false;

            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XZ(): ser_buffer length = {0}   block_size = {1}", buffer_size, block_size));
            }

            // Reused for every row, it holds one decoded block of block_size / 4 integers before
            // they are copied into gp.ser.
            int[] data = new int[block_size / 4];
            // Plane p starts after p groups of q_f1.TD consecutive blocks. Its rows are the next
            // q_f1.TD blocks read back to back, because offset is set only here and then just
            // advances. With 2048-byte blocks and q_f1.TD = 32, plane 2 starts at 2048 × 32 × 2 =
            // 131072.
            offset = block_size * q_f1.TD * plane;
            // Row i of gp.ser receives block i of the plane.
            for (i = 0; i < q_f1.TD; ++i)
            {
                for (j = 0; j < block_size / 4; ++j)
                {
                    try
                    {
                        // An offset past the end of gp.ser_buffer throws here, and the catch ends
                        // the row.
                        B[0] = gp.ser_buffer[offset];
                        B[1] = gp.ser_buffer[offset + 1];
                        B[2] = gp.ser_buffer[offset + 2];
                        B[3] = gp.ser_buffer[offset + 3];

                        // bytes_read counts only decoded samples, four bytes each.
                        bytes_read += 4;
                        offset += 4;

                        //data byte order: 1 = bruker (big endian) else little endian
                        if (q.BYTORDA == 1 && !SW_main.BIG_ENDIAN)
                        {
                            // rev_bytes runs only when the file's BYTORDA flag and
                            // SW_main.BIG_ENDIAN disagree, so BitConverter.ToInt32 below reads the
                            // sample in host order. A BYTORDA other than 0 or 1 leaves the bytes
                            // as stored.
                            rev_bytes(B, 0);
                        }
                        else if(q.BYTORDA == 0 && SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        // Samples are read as signed 32-bit integers.
                        data[j] = BitConverter.ToInt32(B, 0);
                    }
                    catch (Exception e)
                    {
                        // err stops the outer loop after this row. Because break leaves only the
                        // inner loop, the partly refilled data array is still copied into row i
                        // first.
                        err = true;
                        util.show_and_log("get_ser_XZ(): size error ", e.Message);
                        break;
                    }
                }

                // add points to data array
                 try
                   {
                        // For the 2D FID first dimension is F2  
                        {
                            // Only the first q.TD samples of each block are stored. A q.TD larger
                            // than block_size / 4 makes data[j] throw, and that is reported as a
                            // corrupt file.
                            for (j = 0; j < q.TD; ++j)
                            {
                                gp.ser[i, j] = data[j];
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        err = true;
                        util.show_and_log("get_ser_XZ(): file corrupt?? ", e.Message);
                        break;
                    }

                   // Stops at the first failing row and leaves all later rows of gp.ser as they
                   // were.
                   if (err) break;

            }   //  end i loop
            if (gp.log_on)
            {
                util.log_error(String.Format("bytes read = {0}", bytes_read));
            }

            // Returns a byte count, not a row count. It equals q_f1.TD × block_size when every
            // sample was read.
            return(bytes_read);
        }

        //**************************************************************
        public static int get_ser_XZ_321(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            int buffer_size = gp.ser_buffer.Length;
            // The block layout is the same as in get_ser_XY and get_ser_XZ; only the choice of
            // blocks for a plane differs.
            int block_size = buffer_size / (q_f1.TD * q_f2.TD); 
            int offset = 0; 
            int bytes_read = 0;
            int i,j;
            byte[] B = new byte[4];   
            bool err = false;

            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XZ_321(): ser_buffer length = {0}   block_size = {1}", buffer_size, block_size));
            }

            int[] data = new int[block_size / 4];
            for (i = 0; i < q_f1.TD; ++i)
            {

                // Here plane picks a block within each group of q_f2.TD blocks, and row i jumps i
                // whole groups. With 2048-byte blocks, q_f2.TD = 16 and plane 3, row 0 starts at
                // 6144 and row 1 at 6144 + 16 × 2048 = 38912. The offset is recomputed for each
                // row because the rows are not adjacent.
                offset = plane * block_size + i * (q_f2.TD * block_size);
                for (j = 0; j < block_size / 4; ++j)
                {
                    try
                    {
                        // Running past the buffer end here throws, and the catch reports it as a
                        // size error.
                        B[0] = gp.ser_buffer[offset];
                        B[1] = gp.ser_buffer[offset + 1];
                        B[2] = gp.ser_buffer[offset + 2];
                        B[3] = gp.ser_buffer[offset + 3];

                        bytes_read += 4;
                        offset += 4;

                        //data byte order: 1 = bruker (big endian) else little endian
                        if (q.BYTORDA == 1 && !SW_main.BIG_ENDIAN)
                        {
                            // The sample is passed through rev_bytes only when the file's
                            // byte-order flag and the host's differ.
                            rev_bytes(B, 0);
                        }
                        else if (q.BYTORDA == 0 && SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        data[j] = BitConverter.ToInt32(B, 0);
                    }
                    catch (Exception e)
                    {
                        // On error the loop stops reading this row, but the copy below still runs
                        // before the outer break.
                        err = true;
                        util.show_and_log("get_ser_XZ_321: size error ", e.Message);
                        break;
                    }
                }

                // add points to data array
               try
                {
                         // For the 2D FID first dimension is F2
                        for (j = 0; j < q.TD; ++j)
                        {
                            // Copies q.TD samples into row i; a q.TD above block_size / 4 throws
                            // and ends the plane.
                            gp.ser[i, j] = data[j];
                        }
                }
                catch (Exception e)
                {
                    err = true;
                    util.show_and_log("get_ser_XZ_312(): file corrupt?? ", e.Message);
                    break;
                }

                // Stops at the first failing row.
                if (err) break;

            }   //  end i loop

            if (gp.log_on)
            {
                // Indexes rows 0 to 3 and columns 0 and 1 of gp.ser, whatever number of rows this
                // call filled.
                for (i = 0; i < 4; ++i)
                {      //DEBUG
                    util.log_error(String.Format("  plane = {0}   i (row) = {1}     data = {2}   ,   {3}", plane, i, gp.ser[i, 0], gp.ser[i, 1]));
                 }
            }

            // The return value is q_f1.TD × block_size on a full read.
            return (bytes_read);
        }

        //**************************************************************
        public static int get_ser_XY(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            int buffer_size = gp.ser_buffer.Length;
            // This is the same block size as in the other headerless readers: buffer length
            // divided by q_f1.TD × q_f2.TD.
            int block_size = buffer_size / (q_f1.TD * q_f2.TD);
            int offset = 0; 
            int bytes_read = 0;
            int i,j;
            byte[] B = new byte[4];   
            bool err = false;

            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XY(): ser_buffer length = {0}   block_size = {1}", buffer_size, block_size));
            }


            int[] data = new int[block_size / 4];
            // The rows of this plane run over q_f2.TD, not q_f1.TD, so gp.ser must have at least
            // q_f2.TD rows.
            for (i = 0; i < q_f2.TD; ++i)
            {

                // Row i is the block at position plane inside group i of q_f1.TD blocks. With
                // 2048-byte blocks, q_f1.TD = 32 and plane 5, row 2 starts at 5 × 2048 + 2 × 32 ×
                // 2048 = 141312.
                offset = plane * block_size + i * (q_f1.TD * block_size);
                for (j = 0; j < block_size / 4; ++j)
                {
                    try
                    {
                        B[0] = gp.ser_buffer[offset];
                        B[1] = gp.ser_buffer[offset + 1];
                        B[2] = gp.ser_buffer[offset + 2];
                        B[3] = gp.ser_buffer[offset + 3];

                        bytes_read += 4;
                        offset += 4;

                        //data byte order: 1 = bruker (big endian) else little endian
                        if (q.BYTORDA == 1 && !SW_main.BIG_ENDIAN)
                        {
                            // Brings the sample to host order when the flag and SW_main.BIG_ENDIAN
                            // differ, so ToInt32 sees the right value.
                            rev_bytes(B, 0);
                        }
                        else if (q.BYTORDA == 0 && SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        data[j] = BitConverter.ToInt32(B, 0);
                    }
                    catch (Exception e)
                    {
                        // A read past the buffer end marks the plane as failed after this row.
                        err = true;
                        util.show_and_log("get_ser_XY(): size error ", e.Message);
                        break;
                    }
                }

                // add points to data array
                 try
                   {
                        // Only the first q.TD of the block_size / 4 decoded samples go into row i.
                        for (j = 0; j < q.TD; ++j)
                        {
                             gp.ser[i, j] = data[j];
                        }

                    }
                    catch (Exception e)
                    {
                        err = true;
                        util.show_and_log("get_ser_XY_312(): file corrupt?? " + e.Message);
                        break;
                    }

                    // Leaves the remaining rows of gp.ser untouched once a row fails.
                    if (err) break;

           }   //  end i loop

            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XY (312) bytes read = {0}", bytes_read));
            }

            // The result is q_f2.TD × block_size when every row was read.
            return (bytes_read);
        }

        //**************************************************************
        public static int get_ser_XY_321(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            int buffer_size = gp.ser_buffer.Length;
            // The block size is found the same way as in the other headerless readers.
            int block_size = buffer_size / (q_f1.TD * q_f2.TD);
            // Plane p covers q_f2.TD consecutive blocks that start after p such groups. With
            // 2048-byte blocks and q_f2.TD = 16, plane 2 starts at 2 × 2048 × 16 = 65536.
            int offset = plane * block_size * q_f2.TD;
            int bytes_read = 0;
            int i,j,k;
            byte[] B = new byte[4];   
            bool err = false;  
        
            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XY_321(): ser_buffer length = {0}   block_size = {1}", buffer_size, block_size));
            }

            int[] data = new int[block_size / 4];
            if (gp.log_on)
            {
                util.log_error(String.Format("get_XY_321(): plane = {0}  offset = {1}", plane, offset));
            }
            // offset is never reset in this loop, so the q_f2.TD rows are read back to back from
            // the plane's start.
            for (i = 0; i < q_f2.TD; ++i)
            {
               for (j = 0; j < block_size / 4; ++j)
                {
                    try
                    {
                        B[0] = gp.ser_buffer[offset];
                        B[1] = gp.ser_buffer[offset + 1];
                        B[2] = gp.ser_buffer[offset + 2];
                        B[3] = gp.ser_buffer[offset + 3];

                        bytes_read += 4;
                        offset += 4;

                        //data byte order: 1 = bruker (big endian) else little endian
                        if (q.BYTORDA == 1 && !SW_main.BIG_ENDIAN)
                        {
                            // Swaps into host order only when the file's flag and
                            // SW_main.BIG_ENDIAN disagree.
                            rev_bytes(B, 0);
                        }
                        else if (q.BYTORDA == 0 && SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        data[j] = BitConverter.ToInt32(B, 0);
                    }
                    catch (Exception e)
                    {
                        err = true;
                        util.show_and_log("get_ser_XY_321(): size error ", e.Message);
                        break;
                    }
                }

                // add points to data array
                 try
                    {
                      // k instead of j indexes the copy; the q.TD limit is the same as in the
                      // other readers.
                      for (k = 0; k < q.TD; ++k)
                      {
                           gp.ser[i,k] = data[k];
                       }

                    }
                    catch (Exception e)
                    {
                        err = true;
                        util.show_and_log("get_ser_XY_321(): file corrupt?? ", e.Message);
                        break;
                     }

                    // Stops the plane at the first failing row.
                    if (err) break; 

            }   //  end i loop

            if (gp.log_on)
            {
                util.log_error(String.Format("get_ser_XY (321) bytes read = {0}", bytes_read));
            }

            if (gp.log_on)
            {
                for (i = 0; i < 4; ++i)
                {      //DEBUG
                    // Logs columns 0 to 3 of rows 0 to 3 as pairs (0,1) and (2,3).
                    for (j = 0; j < 4; j += 2)
                    {
                        util.log_error(String.Format("  plane = {0}   i = {1}  j = {2}   data = {3}   ,   {4}", plane, i, j, gp.ser[i, j], gp.ser[i, j + 1]));
                    }
                }
            }


            // A full plane returns q_f2.TD × block_size.
            return (bytes_read);
        }

     //**************************************************************
        public static int get_ser_buffer(string file_name, global_par gp)
        {
            // Loads a whole file into gp.ser_buffer, which every get_ser_* reader then indexes. It
            // returns the number of bytes loaded, or -1 after reporting a failure to get file
            // info, open the file or read it.
            FileStream fs;

            FileInfo fi;
            try
            {
                fi = new FileInfo(file_name);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser_buffer(): can't get info: " + file_name + e.Message);
                return (-1);
            }
            // The array is sized from fi.Length and then replaced by the array ReadBytes returns
            // below.
            gp.ser_buffer = new byte[(int)fi.Length];

            try
            {
                fs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser_buffer(): can't open: " + file_name + e.Message);
                return (-1);
            }

            BinaryReader br = new BinaryReader(fs);
            try
            {
                // ReadBytes returns fewer bytes than requested if the stream ends early. So
                // gp.ser_buffer.Length, not fi.Length, is what the readers and the return value
                // use.
                gp.ser_buffer = br.ReadBytes((int)fi.Length);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser_buffer(): can't read: " + file_name + e.Message);
                return (-1);
            }
            fs.Close();
            br.Close();
            // Returns the count of bytes actually loaded.
            return (gp.ser_buffer.Length);
        }

        // **************************************************************
        public static int get_varian_ser_3D_XZ_order_2(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            // dh and bh receive the parsed header fields; of these, only bh.status changes how
            // samples are decoded.
            datafilehead dh = new datafilehead();
            datablockhead bh = new datablockhead();
            byte[] head = new byte[32];
            // Holds one 28-byte block header.
            byte[] block = new byte[28];

            int bytes_read = 0;
            int offset = 0;
            // Each block is a 28-byte header followed by q.TD four-byte samples, so q.TD = 1024
            // gives 4124 bytes.
            int block_size = q.TD * 4 + 28;

            bool err = false;

            int i, j, k;

            try
            {
                // The first 32 bytes are the file header; a buffer shorter than that returns -1.
                for (i = 0; i < 32; ++i)
                {
                    head[i] = gp.ser_buffer[i];
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser_3D_XZ 2():  ", e.Message);
                return (-1);
            }

            // bytes_read includes the file header, although the data offset is computed separately
            // below.
            bytes_read += 32;

            if (!SW_main.BIG_ENDIAN)
            {
                // These fields are passed through rev_bytes or rev_bytes_16 only when the host is
                // not big-endian, so the header is taken as big-endian in the file. The 4-byte
                // fields are at 0, 4, 8 and 28, and the 2-byte field is at 26.
                rev_bytes(head, 0);
                rev_bytes(head, 4);
                rev_bytes(head, 8);
                rev_bytes(head, 28);
                rev_bytes_16(head, 26);
            }

            // Four header fields are decoded: nblocks at 0, np at 8, status at 26 and nbheaders at
            // 28.
            dh.np = BitConverter.ToInt32(head, 8);
            dh.nblocks = BitConverter.ToInt32(head, 0);
            dh.nbheaders = BitConverter.ToInt32(head, 28);
            dh.status = BitConverter.ToInt16(head, 26);

            // Blocks come in pairs. plane / 2 selects a span of 2 × q_f1.TD blocks, and an odd
            // plane starts two blocks further on. Example: with 4124-byte blocks, q_f1.TD = 32 and
            // plane 3, the start is 32 + 2 × 1 × 4124 × 32 + 2 × 1 × 4124 = 272216.
            offset = 32 + 2 * (plane / 2) * block_size * q_f1.TD + 2 * (plane % 2) * block_size;

            // Each step fills rows i and i + 1 from two adjacent blocks, so q_f1.TD / 2 steps
            // cover the plane.
            for (i = 0; i < q_f1.TD; i += 2)
            {
                //block header info
                for (j = 0; j < 28; ++j)
                {
                    // Of the 28-byte block header, only the 2-byte fields at 2 (status) and 4
                    // (index) are decoded.
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                // Moves offset past the block header onto the first sample.
                offset += 28;
                bytes_read += 28;

                //  first row
                byte[] B = new byte[4];

                // Reads q.TD samples, converting each to host order when the host is
                // little-endian.
                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        // When status has the 4 bit set, the sample is read as a 32-bit integer;
                        // when it has the 8 bit set, the sample is read as a float times 8192.0.
                        // If both bits are set, the float value wins because it is assigned last.
                        // If neither is set, the gp.ser entry is left unchanged.
                        if ((bh.status & 4) != 0)
                        {
                            gp.ser[i, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XZ 2():  ", e.Message);
                        // A failed sample ends the first row, and the err check below stops the
                        // step after the second block has been read.
                        err = true;
                        break;
                    }
                }

                //block header info
                for (j = 0; j < 28; ++j)
                {
                    // The second block of the pair has its own header, and its status is decoded
                    // again before its samples.
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                offset += 28;
                bytes_read += 28;

                //  second row
                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        if ((bh.status & 4) != 0)
                        {
                            // The second block goes into the next row, i + 1.
                            gp.ser[i + 1, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i + 1, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XZ 2():  ", e.Message);
                        err = true;
                        break;
                    }
                }

                 // Stops stepping once any sample in this pair has failed.
                 if (err) break;
                 // After the pair, the next two blocks are skipped, so each step advances four
                 // blocks from where it began.
                 offset += 2 * block_size;
    
             }   //  end i loop
           

           if (gp.log_on)
            {
                util.log_error(String.Format("get_varian_ser_3D_XZ 2(): bytes read = {0}", bytes_read));

            }

           // A full read returns 32 + q_f1.TD × block_size.
           return (bytes_read);
        }

    //**************************************************************
        public static int get_varian_ser_3D_XZ_order_1(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            datafilehead dh = new datafilehead();
            datablockhead bh = new datablockhead();
            byte[] head = new byte[32];
            byte[] block = new byte[28];

            int bytes_read = 0;
            int offset = 0;
            // Each block is a 28-byte header followed by q.TD four-byte samples.
            int block_size = q.TD * 4 + 28;

            bool err = false;

            int i, j, k;

            try
            {
                for (i = 0; i < 32; ++i)
                {
                    head[i] = gp.ser_buffer[i];
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser_3D_XZ 1():  ", e.Message);
                return (-1);
            }

            bytes_read += 32;

            if (!SW_main.BIG_ENDIAN)
            {
                // The header fields are converted to host order on a little-endian host before
                // they are decoded.
                rev_bytes(head, 0);
                rev_bytes(head, 4);
                rev_bytes(head, 8);
                rev_bytes(head, 28);
                rev_bytes_16(head, 26);
            }

            dh.np = BitConverter.ToInt32(head, 8);       //  points
            dh.nblocks = BitConverter.ToInt32(head, 0);
            dh.nbheaders = BitConverter.ToInt32(head, 28);
            dh.status = BitConverter.ToInt16(head, 26);

            // Unlike order 2, an odd plane moves only one block. Example with 4124-byte blocks,
            // q_f1.TD = 32 and plane 3: 32 + 263936 + 4124 = 268092.
            offset += 32 + 2 * (plane / 2) * block_size * q_f1.TD + (plane % 2) * block_size;

            // There is one block per row.
            for (i = 0; i < q_f1.TD; i++)
            {
                for (j = 0; j < 28; ++j)
                {
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                offset += 28;
                bytes_read += 28;

                // B is reallocated for each row and receives four bytes per sample.
                byte[] B = new byte[4];

                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        // The 4 bit selects integer decoding and the 8 bit float × 8192.0; the
                        // float value wins if both are set.
                        if ((bh.status & 4) != 0)
                        {
                            gp.ser[i, k] = BitConverter.ToInt32(B, 0);
                        }
                       if ((bh.status & 8) != 0)
                        {
                             gp.ser[i, k] = 8192.0 * BitConverter.ToSingle(B, 0);            
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser()_XZ 1:  ", e.Message);
                        err = true;
                        break;
                    }
                }

                // Stops at the first failing row.
                if (err) break;
                // Skips the following block, so an even plane reads blocks 0, 2, 4 … of its span
                // and the next odd plane reads blocks 1, 3, 5 ….
                offset += block_size;
            }   //  end i loop

            if (gp.log_on)
            {
                util.log_error(String.Format("get_varian_ser_3D_XZ 1(): bytes read = {0}", bytes_read));

            }

            // A full read returns 32 + q_f1.TD × block_size.
            return (bytes_read);
        }

        // **************************************************************
        public static int get_varian_ser_3D_XY_order_2(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            datafilehead dh = new datafilehead();
            datablockhead bh = new datablockhead();
            byte[] head = new byte[32];
            byte[] block = new byte[28];

            int bytes_read = 0;
            int offset = 0;
            // Each block is a 28-byte header followed by q.TD four-byte samples.
            int block_size = q.TD * 4 + 28;

            bool err = false;

            int i, j, k;

            try
            {
                for (i = 0; i < 32; ++i)
                {
                    head[i] = gp.ser_buffer[i];
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser_3D_XY 2():  ", e.Message);
                return (-1);
            }

            bytes_read += 32;

            if (!SW_main.BIG_ENDIAN)
            {
                rev_bytes(head, 0);
                rev_bytes(head, 4);
                rev_bytes(head, 8);
                rev_bytes(head, 28);
                rev_bytes_16(head, 26);
            }

            dh.np = BitConverter.ToInt32(head, 8);       //  points
            dh.nblocks = BitConverter.ToInt32(head, 0);
            dh.nbheaders = BitConverter.ToInt32(head, 28);
            dh.status = BitConverter.ToInt16(head, 26);

            // Even and odd planes differ by one block, and each pair of planes moves four blocks.
            // Example with 4124-byte blocks and plane 3: 32 + 4 × 1 × 4124 + 4124 = 20652.
            offset = 32 + 4 * (plane / 2) * block_size + (plane % 2) * block_size;

            byte[] B = new byte[4];
            // Rows run over q_f2.TD, two per step.
            for (i = 0; i < q_f2.TD; i +=2)
            {
                // first row

                for (j = 0; j < 28; ++j)
                {
                    // Only the first block of each step has its header decoded.
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                offset += 28;
                bytes_read += 28;

                // The first row is read from the first block's samples.
                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        if ((bh.status & 4) != 0)
                        {
                            gp.ser[i, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XY 2():  ", e.Message);
                        err = true;
                        break;
                    }
                }

                //  skip the larger index
                offset += block_size + 28;

                // second row

                for (k = 0; k < q.TD; ++k)
                {
                    // The skip passes the whole next block and the header of the block after it,
                    // so the second row is the third block of the step. Its header is not decoded,
                    // so its samples use the status of the first block's header.
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        if ((bh.status & 4) != 0)
                        {
                            // The third block's samples go into row i + 1.
                            gp.ser[i + 1, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i + 1, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XY 2():  ", e.Message);
                        err = true;
                        break;
                    }
                }

                if (err) break;
                // The step has passed three blocks (the first, the skipped one and the third), so
                // subtracting 3 × block_size lands 2 × q_f1.TD blocks after the block where the
                // step began. With 4124-byte blocks and q_f1.TD = 32, offset grows by 263936 −
                // 12372 = 251564.
                offset = (offset + (2 * q_f1.TD * block_size) - (3 * block_size));
            }  // end i loop
         
           if (gp.log_on)
            {
                util.log_error(String.Format("get_varian_ser_3D_XY 2(): bytes read = {0}", bytes_read));
            }
 
            // The second row's header is skipped rather than read, so a full read returns 32 +
            // (q_f2.TD / 2) × (block_size + 4 × q.TD).
            return (bytes_read);
        }

        // **************************************************************
        public static int get_varian_ser_3D_XY_order_1(int plane, global_par gp, data_par q, data_par q_f1, data_par q_f2)
        {
            datafilehead dh = new datafilehead();
            datablockhead bh = new datablockhead();
            byte[] head = new byte[32];
            byte[] block = new byte[28];

            int bytes_read = 0;
            int offset = 0;
            int block_size = q.TD * 4 + 28;

            bool err = false;

            int i, j, k;

            try
            {
                for (i = 0; i < 32; ++i)
                {
                    head[i] = gp.ser_buffer[i];
                }
            }
            catch (Exception e)
            {
                util.show_and_log("get_varian_ser_3D_XZ 1():  ", e.Message);
                return (-1);
            }

            bytes_read += 32;

            if (!SW_main.BIG_ENDIAN)
            {
                rev_bytes(head, 0);
                rev_bytes(head, 4);
                rev_bytes(head, 8);
                rev_bytes(head, 28);
                rev_bytes_16(head, 26);
            }

            dh.np = BitConverter.ToInt32(head, 8);       //  points
            dh.nblocks = BitConverter.ToInt32(head, 0);
            dh.nbheaders = BitConverter.ToInt32(head, 28);
            dh.status = BitConverter.ToInt16(head, 26);

            // Plane p begins 2p blocks after the file header, so each plane owns an adjacent pair
            // of blocks in every span. Example with 4124-byte blocks and plane 3: 32 + 6 × 4124 =
            // 24776.
            offset = 32 + 2 * plane * block_size;

            byte[] B = new byte[4];
            // Both rows of a step come from two adjacent blocks, each decoded with its own header
            // status.
            for (i = 0; i < q_f2.TD; i += 2)
            {
                // first row
               
                for (j = 0; j < 28; ++j)
                {
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                offset += 28;
                bytes_read += 28;

                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        if ((bh.status & 4) != 0)
                        {
                            gp.ser[i, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XY 1(): ", e.Message);
                        err = true;
                        break;
                    }
                }

                // second row
                
                for (j = 0; j < 28; ++j)
                {
                    // The second block's own header sets bh.status for the second row.
                    block[j] = gp.ser_buffer[j + offset];
                }

                if (!SW_main.BIG_ENDIAN)
                {
                    rev_bytes_16(block, 2);
                    rev_bytes_16(block, 4);
                }

                bh.status = BitConverter.ToInt16(block, 2);
                bh.index = BitConverter.ToInt16(block, 4);

                offset += 28;
                bytes_read += 28;

                for (k = 0; k < q.TD; ++k)
                {
                    try
                    {
                        for (j = 0; j < 4; ++j)
                        {
                            B[j] = gp.ser_buffer[j + offset];
                        }

                        bytes_read += 4;
                        offset += 4;

                        if (!SW_main.BIG_ENDIAN)
                        {
                            rev_bytes(B, 0);
                        }

                        if ((bh.status & 4) != 0)
                        {
                            // The second block goes into row i + 1, chosen by the same status
                            // bits.
                            gp.ser[i + 1, k] = BitConverter.ToInt32(B, 0);
                        }
                        if ((bh.status & 8) != 0)
                        {
                            gp.ser[i + 1, k] = 8192.0 * BitConverter.ToSingle(B, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        util.show_and_log("get_varian_ser_XY 1(): ", e.Message);
                        err = true;
                        break;
                    }
                }

                if (err) break;
                // The step has passed two blocks, so this lands 2 × q_f1.TD blocks after the block
                // where the step began. With 4124-byte blocks and q_f1.TD = 32, that is an advance
                // of 263936 − 8248 = 255688.
                offset = (offset + (2 * q_f1.TD * block_size) - (2 * block_size));
            }  // end i loop
          
            if (gp.log_on)
            {
                util.log_error(String.Format("get_varian_ser_3D_XY 1(): bytes read = {0}", bytes_read));
            }
 
            // A full read returns 32 + q_f2.TD × block_size.
            return (bytes_read);
        }

     //**************************************************************
        public static int get_ser_buffer_Varian(string file_name, global_par gp)
        {
            // Loads a file the same way as get_ser_buffer. gp.ser_buffer then holds the 32-byte
            // file header and the header-prefixed blocks that the get_varian_ser_3D_* readers
            // walk. Returns the bytes loaded, or -1.
            FileStream fs;

            FileInfo fi;
            try
            {
                fi = new FileInfo(file_name);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser: can't get info: " + file_name, e.Message);
                return (-1);
            }
            gp.ser_buffer = new byte[(int)fi.Length];

            try
            {
                fs = new FileStream(file_name, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser: can't open: " + file_name, e.Message);
                return (-1);
            }

            BinaryReader br = new BinaryReader(fs);
            try
            {
                // The returned length comes from ReadBytes and can be shorter than fi.Length if
                // the stream ends early.
                gp.ser_buffer = br.ReadBytes((int)fi.Length);
            }
            catch (Exception e)
            {
                util.show_and_log("get_ser_buffer: can't read: " + file_name, e.Message);
                return (-1);
            }
            fs.Close();
            br.Close();
            return (gp.ser_buffer.Length);
        }
        // ***************************************************************
        public static int check_mode_varian(string FileName)
        {
            // Scans a text parameter file in which each name line is followed by a value line. It
            // collects sw1, sw2, ni and ni2 and classifies the data from them.
            string ParamLine;

            // Splitting on spaces and '=' with empty entries removed makes the name the first
            // token of its line and the value the second token of the following line. Example: a
            // value line "1 5000.5" gives Parameters[1] = "5000.5".
            char[] delim = { ' ', '=' };

            string[] Parameters;

            double sw1 = 0.0;
            double sw2 = 0.0;
            int ni1 = 0;
            int ni2 = 0;

            // A fixed '.' decimal separator keeps parsing independent of the user's culture
            // settings.
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";

            StreamReader sr;
            // testfile = procpar
            try
            {
                // Returns -1 if the file cannot be opened.
                sr = new StreamReader(FileName);
            }
            catch (Exception e)
            {
                util.show_and_log("check_mode_varian():  " + FileName, e.Message);
                return (-1);
            }

            while ((ParamLine = sr.ReadLine()) != null)
            {
                // A blank line yields no tokens, so Parameters[0] throws in each of the four
                // checks below, and each exception is caught and logged.
                Parameters = ParamLine.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                
                 // " sw1:"
                try
                {
                    // Equals on two strings compares their contents exactly and case-sensitively.
                    if (Equals(Parameters[0], "sw1"))
                    {
                        // This consumes the value line here, so the outer loop does not see it.
                        // Parameters then holds that line's tokens, so the remaining checks in
                        // this pass test the value line's first token.
                        ParamLine = sr.ReadLine();
                        Parameters = ParamLine.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        // A missing or non-numeric second token throws, and the exception is
                        // logged; sw1 keeps its previous value.
                        sw1 = Convert.ToDouble(Parameters[1], provider);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("check_mode_varian():  " + ParamLine, e.Message);
                }

                // " sw2:"
                try
                {
                    if (Equals(Parameters[0], "sw2"))
                    {
                        ParamLine = sr.ReadLine();
                        Parameters = ParamLine.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        sw2 = Convert.ToDouble(Parameters[1], provider);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("check_mode_varian():  " + ParamLine + e.Message);
                }

            	// " ni:"
                try
                {
                    // "ni" fills ni1; because the match is exact, "ni2" does not trigger it.
                    if (Equals(Parameters[0], "ni"))
                    {
                        ParamLine = sr.ReadLine();
                        Parameters = ParamLine.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        // Convert.ToInt32 rejects a decimal value such as "64.0" with a
                        // FormatException, leaving ni1 unchanged.
                        ni1 = Convert.ToInt32(Parameters[1], provider);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("check_mode_varian():  " + ParamLine + e.Message);
                }
                
                // " ni2:"
                try
                {
                    if (Equals(Parameters[0], "ni2"))
                    {

                        ParamLine = sr.ReadLine();
                        Parameters = ParamLine.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        // A later ni2 line overwrites the earlier value, as with every parameter
                        // here.
                        ni2 = Convert.ToInt32(Parameters[1], provider);
                    }
                }
                catch (Exception e)
                {
                    util.show_and_log("check_mode_varian():  " + ParamLine + e.Message);
                }

            }
            // Values of 0 mean the name was never found or its value could not be parsed.
            sr.Close();

            // The tests run in order. If sw1, sw2 and ni2 are all positive, the result is 3
            // whatever ni1 is. Otherwise, if sw1 and ni1 are positive and ni2 is exactly 0, the
            // result is 2. Anything else gives 1, including a file with none of the names.
            // Example: sw1 = 4000, ni = 128, ni2 = 0 returns 2.
            if (sw1 > 0 && sw2 > 0 && ni2 > 0)
            {
                return (3);
            }
            // sw2 is not consulted in this test, so a file with sw1 and ni but no sw2 still
            // returns 2.
            if (sw1 > 0 && ni1 > 0 && ni2 == 0)
            {
               return (2);
            }
            else
            {
                return (1);
            }
        }
    }
}
