/*
 * Builds a three-dimensional data cube in the shared static array XYZ and transforms it one axis
 * at a time. load_XY_t and load_XZ_t fill the cube from numbered binary files of single-precision
 * floats, one file per plane. proc_Z and proc_Y then walk every column along the third or second
 * index. Each column is copied into gp.proc_buffer, passed to linear prediction when the lp
 * setting asks for it, windowed and Fourier transformed by Proc_2D, and written back into the same
 * cube positions. When phasing is set to constants, the column is then phase corrected, with
 * temp_i holding the imaginary half. XYZ and temp_i must be allocated, and the progress-bar
 * handlers assigned, before the processing methods run.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinWorks
{
    class Proc_3D
    {
        /// <summary>
        /// These handlers are invoked directly with no null check, so each one called by proc_Z or
        /// proc_Y must have a subscriber first, or the call throws NullReferenceException.
        /// </summary>
        public static EventHandler ProgressBarPerformStep;	
        public static EventHandler ProgressBarPerformStepWithText;	
        public static EventHandler ProgressBarInitialize;	
        public static EventHandler ProgressBarReset;

        /// <summary>
        /// The first index runs over q.SI, the second is the axis proc_Y transforms (f2 settings)
        /// and the third the axis proc_Z transforms (f1 settings); both processors overwrite it in
        /// place with real values only.
        /// </summary>
        public static float[, ,] XYZ;
        /// <summary>
        /// Holds the imaginary part of the column most recently post-processed; it is overwritten
        /// for every column and needs at least as many elements as the SI of the axis being
        /// transformed.
        /// </summary>
        public static float[] temp_i;

        /// <summary>
        /// Reads q_f1.TD planes; file j holds q_f2.SI rows of q.SI floats, stored to XYZ[k,i,j]
        /// with k varying fastest. Returns the bytes read, 4 per float, or -1 when a file cannot be
        /// opened and -2 when a read fails, stopping at the first failure with earlier planes left
        /// in the cube. Example: q.SI 256, q_f2.SI 128, q_f1.TD 64 gives 256*128*4*64 = 8388608.
        /// </summary>
        public static int load_XY_t(global_par gp, data_par q, data_par q_f2, data_par q_f1)
        {
            string file_name;
            FileStream filestream;
            BinaryReader bin;

            int byte_count = 0;
            int i, j;

            for (j = 0; j < q_f1.TD; j++)
            {
                // The plane number is the file extension, so the files must exist for every number
                // from 0 to TD-1.
                file_name = string.Format("{0}SW_3D{1}3D_XYt_rr.{2}",
		            q.data_folder,SW_main.sep,j);
	            try
	            {
		            filestream= new FileStream(file_name,FileMode.Open);
		            bin = new BinaryReader(filestream);
	             }
	            catch( Exception exc)
	            {
                    util.show_and_log(string.Format(
                        "load_plane_3D(): no real-real data???\n  {0}:  ",
                        file_name) + exc.Message);
		            return -1;
	            }
	            try
	            {
		            for (i=0; i<q_f2.SI; i++)
		            {
			            for (int k=0; k<q.SI; k++)
			            {
				            // ReadSingle throws at end of file, so a file shorter than the
				            // expected plane lands in the second catch and returns -2.
				            XYZ[k,i,j]=bin.ReadSingle(); byte_count+=4;
			            }
		            }
	            }
	            catch( Exception exc)
	            {
		            util.show_and_log(string.Format(
			            "load_plane_3D():\n  {0}:  ", 
			            file_name) + exc.Message);
		            return -2;
	            }
	            
	            filestream.Close();
	            bin.Close();
	           }
	            
            return byte_count;
        }

        /// <summary>
        /// Reads q_f2.TD planes; file k holds q_f1.SI rows of q.SI floats, stored to XYZ[j,k,i], so
        /// here the file number selects the second index and the rows fill the third. Return values
        /// follow load_XY_t.
        /// </summary>
        public static int load_XZ_t(global_par gp, data_par q, data_par q_f2, data_par q_f1)
        {
            string file_name;
            FileStream filestream;
            BinaryReader bin;

            int byte_count = 0;
            int i, k;

            for (k = 0; k < q_f2.TD; k++)
            {
                file_name = string.Format("{0}SW_3D{1}3D_XZt_rr.{2}",
                    q.data_folder,SW_main.sep,k);
                try
                {
                    filestream = new FileStream(file_name, FileMode.Open);
                    bin = new BinaryReader(filestream);
                }
                catch (Exception exc)
                {
                    util.show_and_log(string.Format(
                        "load_plane_3D(): no real-real data???\n  {0}:  ",
                        file_name) + exc.Message);
                    return -1;
                }
                try
                {
                    for (i = 0; i < q_f1.SI; i++)
                    {
                        for (int j = 0; j < q.SI; j++)
                        {
                            XYZ[j, k, i] = bin.ReadSingle(); byte_count += 4;
                        }
                    }
                }
                catch (Exception exc)
                {
                    util.show_and_log(string.Format(
                        "load_plane_3D():\n  {0}:  ", file_name) + exc.Message);
                    return -2;
                }

                filestream.Close();
                bin.Close();
            }

            return byte_count;
        }

        /// <summary>
        /// Transforms the third index of XYZ for every n below q_f2.SI and m below q.SI, using p_f1
        /// settings, and records the applied settings in q_f1. It returns false for an unknown
        /// detection mode, for mode 0, or when a column cannot be loaded.
        /// </summary>
        public static bool proc_Z(global_par gp,data_par p,data_par q,
            data_par p_f2, data_par q_f2,data_par p_f1,data_par q_f1)
        {

            // Buffer length depends on detection mode: modes 1 and 2 get 4*SI values, modes 0, 3,
            // 4 and 5 get 2*SI; for example, q_f1.SI 128 gives 512 or 256.
            switch (p_f1.MC2)
            {
                case 0:
                case 3:
                case 4:
                case 5: util.alloc_proc_buffer(2*q_f1.SI, gp);break;
                case 1:
                case 2: util.alloc_proc_buffer(4*q_f1.SI, gp);break;
                default: 
                    util.show_and_log("proc_Z(): unknown detection mode"); 
                    return false;
            }

            // Mode 0 passes the allocation switch but is refused here, so only modes 1 to 5 reach
            // the column loop.
            if(p_f1.MC2 == 0)
            {
                MessageBox.Show(string.Format("Magnitude mode not supported in 3D",  new object[]{}));
                return false;
            }

            q_f1.td_eff = q_f1.TD;

            /* set up display for progress bar */
        	SW_main.status_bar_step = 1;
	        // The bar steps once per outer n, so its maximum is the outer loop count, q_f2.SI.
	        SW_main.status_bar_maximum = q_f2.SI;
            ProgressBarInitialize(new object(), new EventArgs());

            /* process all rows */
            for (int n=0; n<q_f2.SI; n++)
            {
                for (int m=0; m<q.SI; m++)
                {
                    //
                    //  load a T  free induction decay
	                //
		            if(!load_fid_3D_Z(m,n, XYZ, gp, p_f1, q_f1))
		            {
                        util.log_error(string.Format(
                            "Cannot load Z column # {0}, {1}", n,m) + " fqt");
			            return false;
		            }
	                SW_main.current_column = (n+1)*(m+1);  /* increment current row */	

                    /* linear prediction if necessary */
	                if (p_f1.lp==2 || p_f1.lp==1)
	                {
		                // A failed prediction is logged and the column is transformed without it,
		                // as in 2D.
		                lp.do_ZhuBax_LP(1, gp, p, q, p_f1, q_f1);
	                }
	                else if (p_f1.lp==5)
	                {
		                lp.do_ZhuBax_LP(1, gp, p, q, p_f1, q_f1);
	                }
                        

                    // Modes 1 and 2 scale only the first stored value by fcor; modes 3 to 5 scale
                    // both the first real and the first imaginary value.
                    if (p_f1.MC2==2 || p_f1.MC2==1)
                    {
                        gp.proc_buffer[0] = gp.proc_buffer[0] * p_f1.fcor;
                    }
                    else
                    {
                        gp.proc_buffer[0] = gp.proc_buffer[0] * p_f1.fcor;
                        gp.proc_buffer[1] = gp.proc_buffer[1] * p_f1.fcor;
                    }

                    // debugging
                    if (gp.log_on && SW_main.current_column == 1)
                        util.log_error(string.Format("Windowing Z  4QT real wdw_fcn = {0}", p_f1.WDW));

                    /* multiply fid by window function */
                    Proc_2D.window_2D(1, gp, p, q, p_f1, q_f1);

                    /* fourier transform */
                    Proc_2D.do_fft_ind(gp, p, q, p_f1, q_f1);

                    //
	                // post processing for the TD transform
	                //
                    post_proc_3D_Z(m,n,XYZ,temp_i,gp,p_f1,q_f1);
                    
                    // phase correction for 2D && 3D

                    if (p_f1.PH_mod == (int)SW_main.phasing.CONSTANTS)
                    {
                        // This step uses the real values just written to the cube and the
                        // imaginary values in temp_i for the same m and n, so it must follow
                        // post_proc_3D_Z before the next column overwrites temp_i.
                        do_pk_3D_Z(m, n, XYZ, temp_i, q_f1.SI, p_f1.PHC0, p_f1.PHC1);
                    }
                }

                ProgressBarPerformStepWithText(new object(), new EventArgs());
            }

            // Copies the settings used for the transform into the q_f1 parameters; phase constants
            // are copied only in constants mode.
            q_f1.WDW = p_f1.WDW;
            q_f1.PH_mod = p_f1.PH_mod;
            q_f1.MC2 = p_f1.MC2;

            if (q_f1.PH_mod == (int)SW_main.phasing.CONSTANTS)
            {
                q_f1.PHC0 = p_f1.PHC0;
                q_f1.PHC1 = p_f1.PHC1;
            }

            /* cleanup */
            util.free_proc_buffer(gp);
            util_2D.free_rows(false, true, true, true, gp);

            // Maximum and noise are computed from q and q_f1 only after the whole cube has been
            // transformed.
            gp.data_max_2D = util_2D.max_2D(gp,q,q_f1);
            gp.data_noise = util_2D.noise_2D(gp,q,q_f1);

            ProgressBarReset(new object(), new EventArgs());
            
            return true;
        }
        
        /// <summary>
        /// Runs the same sequence as proc_Z along the second index of XYZ, with f2 settings: the
        /// outer loop runs over q_f1.SI, the inner loop over q.SI, and the results are recorded in
        /// q_f2. A column that fails to load is reported through show_and_log.
        /// </summary>
        public static bool proc_Y(global_par gp,data_par p,data_par q,
            data_par p_f2, data_par q_f2,data_par p_f1,data_par q_f1)
        {

            // Buffer length follows p_f2.MC2 and q_f2.SI, with the same sizes as in proc_Z.
            switch (p_f2.MC2)
            {
                case 0:
                case 3:
                case 4:
                case 5: util.alloc_proc_buffer(2 * q_f2.SI, gp); break;
                case 1:
                case 2: util.alloc_proc_buffer(4 * q_f2.SI, gp); break;
                default:
                    util.show_and_log("proc_Y(): unknown detection mode");
                    return false;
            }

            if(p_f2.MC2 == 0)
            {
                MessageBox.Show(string.Format("Magnitude mode not supported in 3D", new object[] { }));
                return false;
            }
            q_f2.td_eff = q_f2.TD;

            /* set up display for progress bar */
            SW_main.status_bar_step = 1;
            // The bar steps once per outer n, here q_f1.SI times.
            SW_main.status_bar_maximum = q_f1.SI;
            ProgressBarInitialize(new object(), new EventArgs());

            /* process all rows */
            for (int n=0; n<q_f1.SI; n++)
            {
                for (int m=0; m<q.SI; m++)
                {
                    //
                    //  load a T  free induction decay
	                //
		            if(!load_fid_3D_Y(m,n, XYZ, gp, p_f2, q_f2))
		            {
                        string error_msg = string.Format(
                            "Cannot load Y column # {0}, {1}",n,m);
                        util.show_and_log(error_msg + " fqt");
			            return false;
		            }
	                SW_main.current_column = (n+1)*(m+1);  /* increment current row */

		            /* linear prediction if necessary */
	                if (p_f2.lp==2 || p_f2.lp==1)
	                {
		                lp.do_ZhuBax_LP(1, gp, p, q, p_f2, q_f2);
	                }
	                else if (p_f2.lp==5)
	                {
		                lp.do_ZhuBax_LP(1, gp, p, q, p_f2, q_f2);
	                }


                    // First-point scaling follows the same mode split as in proc_Z.
                    if (p_f2.MC2 == 2 || p_f2.MC2 == 1)
                    {
                        gp.proc_buffer[0] = gp.proc_buffer[0] * p_f2.fcor;
                    }
                    else
                    {
                        gp.proc_buffer[0] = gp.proc_buffer[0] * p_f2.fcor;
                        gp.proc_buffer[1] = gp.proc_buffer[1] * p_f2.fcor;
                    }

                    // debugging
                    if (gp.log_on && SW_main.current_column == 1)
                        util.log_error(string.Format("Windowing Z  4QT real wdw_fcn = {0}", p_f2.WDW));

                    /* multiply fid by window function */
                    Proc_2D.window_2D(1, gp, p, q, p_f2, q_f2);

                    /* fourier transform */
                    Proc_2D.do_fft_ind(gp, p, q, p_f2, q_f2);

                    //
	                // post processing for the TD transform
	                //
                    post_proc_3D_Y(m,n,XYZ,temp_i,gp,p_f2,q_f2);

                    // phase correction for 2D && 3D
                    if (p_f2.PH_mod == (int)SW_main.phasing.CONSTANTS)
                    {
                        // Must follow post_proc_3D_Y for the same column, since it reads the
                        // imaginary values that call left in temp_i.
                        do_pk_3D_Y(m, n, XYZ, temp_i, q_f2.SI, p_f2.PHC0, p_f2.PHC1);
                    }

                    
                        
                }

                ProgressBarPerformStepWithText(new object(), new EventArgs());
            }

            // Copies the settings used for the transform into q_f2, with phase constants copied
            // only in constants mode.
            q_f2.WDW = p_f2.WDW;
            q_f2.PH_mod = p_f2.PH_mod;
            q_f2.MC2 = p_f2.MC2;

            if (q_f2.PH_mod == (int)SW_main.phasing.CONSTANTS)
            {
                q_f2.PHC0 = p_f2.PHC0;
                q_f2.PHC1 = p_f2.PHC1;
            }

            /* cleanup */
            util.free_proc_buffer(gp);
            util_2D.free_rows(false, true, true, true, gp);

            gp.data_max_2D = util_2D.max_2D(gp,q,q_f2);
            gp.data_noise = util_2D.noise_2D(gp,q,q_f2);

            ProgressBarReset(new object(), new EventArgs());
            
            return true;
        }

        /// <summary>
        /// Copies column XYZ[m,n,*] into gp.proc_buffer as interleaved real and imaginary values,
        /// taking min(q_f1.TD, q_f1.SI) values. For example, TD 96 and SI 128 copy 96 values (48
        /// complex points). It returns false only when the cube or the buffer is null.
        /// </summary>
        public static bool load_fid_3D_Z(int m, int n, float[ , ,] cube,global_par gp,
		    data_par p_f1, data_par q_f1)
        {
            // isolate a Z fid
	        if (cube == null || gp.proc_buffer == null)
	        {
		        util.show_and_log("load_fid_3D_Z(): Space allocation error: cube or proc_buffer null");
		        return false;
	        }
        	
	        /* zero the buffer */
	        util.zero_array(gp.proc_buffer);

            int len;
	         if (q_f1.TD <= q_f1.SI)
	             len = q_f1.TD;
             else
	             len = q_f1.SI;
	        
            /* load a fid of length TD */
            for (int i=0; i<len; i+=2)
	        {
		        gp.proc_buffer[i] =  cube[m,n,i]; // real 
		        // With REVERSE set, every imaginary value is negated, so each complex point is
		        // replaced by its conjugate.
		        if(p_f1.REVERSE)
			        gp.proc_buffer[i+1] = (-1) * cube[m,n,i+1]; // imaginary
                else
			        gp.proc_buffer[i+1] = cube[m,n,i+1];
	        }
        	
	        // In mode 4 every second complex point is negated: for len 8 the values at 2-3 and 6-7
	        // change sign. By the DFT shift property, this alternating sign moves the transformed
	        // spectrum by half the transform length.
	        if (p_f1.MC2 == 4) // start of 2D array is reduced by half
	        {
		        for (int i=0; i<len; i+=4)
		        {
			        gp.proc_buffer[i+2] = (-1) * gp.proc_buffer[i+2];
			        gp.proc_buffer[i+3] = (-1) * gp.proc_buffer[i+3];
		        }
	        }
        	
	        return true;
       }

        /// <summary>
        /// Does the same as load_fid_3D_Z but reads along the second index, cube[m,*,n], with f2
        /// settings.
        /// </summary>
        public static bool load_fid_3D_Y(int m, int n, float[ , ,] cube,global_par gp,
            data_par p_f2, data_par q_f2)
        {
            // isolate a Y fid
	        if (cube == null || gp.proc_buffer == null)
	        {
		        util.show_and_log("load_fid_3D_Z(): Space allocation error: cube or proc_buffer null");
		        return false;
	        }
        	
	        /* zero the buffer */
	        util.zero_array(gp.proc_buffer);

            int len;
	         if (q_f2.TD <= q_f2.SI)
                 len = q_f2.TD;
	        else
		        len = q_f2.SI;

	        /* load a fid of length TD */
            for (int i=0; i<len; i+=2)
	        {
		        gp.proc_buffer[i] = cube[m,i,n]; // real 
		        if(p_f2.REVERSE)
        			
			        gp.proc_buffer[i+1] = (-1) * cube[m,i+1,n]; // imaginary
                else
			        gp.proc_buffer[i+1] = cube[m,i+1,n];
	        }
        	
	        if (p_f2.MC2 == 4) // start of 2D array is reduced by half
	        {
		        for (int i=0; i<len; i+=4)
		        {
			        gp.proc_buffer[i+2] = (-1) * gp.proc_buffer[i+2];
			        gp.proc_buffer[i+3] = (-1) * gp.proc_buffer[i+3];
		        }
	        }
        	
	        return true;
        }

        /// <summary>
        /// Writes the transformed buffer back into cube[m,n,*] as real values and into imag as
        /// imaginary values. Modes other than 0 to 5 return at once and leave both unchanged.
        /// </summary>
        public static void post_proc_3D_Z(int m, int n, float[ , ,] cube, float[] imag,
            global_par gp,data_par p_ind, data_par q_ind)
        {
            int i;
            switch(p_ind.MC2)
            {
		        default:    return;
		        case 0:
		        case 3: 
		        case 4:
		        case 5:		// for real data, fix up the order
			        /* reorder the second half of the data */
			        for (i=q_ind.SI/2; i<q_ind.SI; i++)
			        {
				        cube[m,n,i] = (float)gp.proc_buffer[2*(i-q_ind.SI/2)];  
			        }

			        /* reorder the first half of the data */
			        for (i=0; i<q_ind.SI/2; i++)
			        {
				        cube[m,n,i] = (float)gp.proc_buffer[2*(i+q_ind.SI/2)];  
			        }

			        /* imaginary part */
			        /* reorder the second half of the data */
			        for (i=q_ind.SI/2; i<q_ind.SI; i++)
			        {
				        imag[i] = (float)gp.proc_buffer[2*(i-q_ind.SI/2)+1];  
			        }

			        /* reorder the first half of the data */
			        for (i=0; i<q_ind.SI/2; i++)
			        {
				        imag[i] = (float)gp.proc_buffer[2*(i+q_ind.SI/2)+1];  
			        }
			        break;
		        case 1:   
		        case 2:     /* hypercomplex and quad modes */

			        /* real part */
			        for (i=0; i<q_ind.SI; i++)
			        {
				        cube[m,n,(q_ind.SI-1-i)] = (float)gp.proc_buffer[2*q_ind.SI-1-(2*i+1)]; // real part
				        imag[(q_ind.SI-1-i)] = (float)gp.proc_buffer[2*q_ind.SI-1-(2*i)];    // imaginary part
			        }
			        break;
	        }
        }

        /// <summary>
        /// Applies the same reordering as post_proc_3D_Z, but writes into cube[m,*,n].
        /// </summary>
        public static void post_proc_3D_Y(int m, int n, float[ , ,] cube, float[] imag,
            global_par gp,data_par p_ind, data_par q_ind)
        {
            int i;
            switch(p_ind.MC2)
            {
		        default:    return;
		        case 0:
		        case 3: 
		        case 4:
		        case 5:		// for real data, fix up the order
			        /* reorder the second half of the data */
			        for (i=q_ind.SI/2; i<q_ind.SI; i++)
			        {
				        cube[m, i, n] = (float)gp.proc_buffer[2*(i-q_ind.SI/2)];  
			        }

			        /* reorder the first half of the data */
			        for (i=0; i<q_ind.SI/2; i++)
			        {
				        cube[m, i, n] = (float)gp.proc_buffer[2*(i+q_ind.SI/2)];  
			        }

			        /* imaginary part */
			        /* reorder the second half of the data */
			        for (i=q_ind.SI/2; i<q_ind.SI; i++)
			        {
				        imag[i] = (float)gp.proc_buffer[2*(i-q_ind.SI/2)+1];  
			        }

			        /* reorder the first half of the data */
			        for (i=0; i<q_ind.SI/2; i++)
			        {
				        imag[i] = (float)gp.proc_buffer[2*(i+q_ind.SI/2)+1];  
			        }
			        break;
		        case 1:   
		        case 2:     /* hypercomplex and quad modes */

			        /* real part */
			        for (i=0; i<q_ind.SI; i++)
			        {
				        cube[m, (q_ind.SI-1-i), n] = (float)gp.proc_buffer[2*q_ind.SI-1-(2*i+1)]; // real part
				        imag[(q_ind.SI-1-i)] = (float)gp.proc_buffer[2*q_ind.SI-1-(2*i)];    // imaginary part
			        }
			        break;
	        }
        }

        /// <summary>
        /// Applies zero- and first-order phase correction, given in degrees, to cube[m,n,0..si-1]
        /// and imag. Point ii is rotated by phc0 plus phc1 times ii/si, so the full phc1 is never
        /// quite reached. Example si 4, phc0 0, phc1 90: ii 2 rotates by 45 degrees.
        /// </summary>
        public static void do_pk_3D_Z(int m, int n, float[ , ,] cube, float[] imag, int si, 
            double phc0, double phc1)
        {
            int ii;
	        double theta;
	        double oreal,oimag;

	        for (ii=0; ii<si; ii++)
	        {
		        theta = .0174533 * (phc0 + (             /* .0174533 = (PI/180) */
			        ((double)ii/(double)si)*phc1));
        	        
		        oreal = cube[m,n,ii];
		        oimag = imag[ii];
		        // Both new values come from the saved oreal and oimag, which is why they are read
		        // before either is overwritten; together they multiply re + i*im by cos(theta) +
		        // i*sin(theta).
		        cube[m,n,ii] = (float)(oreal*Math.Cos(theta) - oimag*Math.Sin(theta));
		        imag[ii] = (float)(oimag*Math.Cos(theta) + oreal*Math.Sin(theta));
	        }
        }

        /// <summary>
        /// Applies the same rotation as do_pk_3D_Z, along cube[m,*,n].
        /// </summary>
        public static void do_pk_3D_Y(int m, int n, float[ , ,] cube, float[] imag, int si, 
            double phc0, double phc1)
        {
            int ii;
	        double theta;
	        double oreal,oimag;

	        for (ii=0; ii<si; ii++)
	        {
		        theta = .0174533 * (phc0 + (             /* .0174533 = (PI/180) */
			        ((double)ii/(double)si)*phc1));
        	        
		        oreal = cube[m,ii,n];
		        oimag = imag[ii];
		        cube[m,ii,n] = (float)(oreal*Math.Cos(theta) - oimag*Math.Sin(theta));
		        imag[ii] = (float)(oimag*Math.Cos(theta) + oreal*Math.Sin(theta));
	        }
        }
    }
}
