namespace SpinWorks
{
	using System;
    using System.Windows.Forms;
	
	/// <summary>
	/// Linear-prediction entry points that work in place on gp.proc_buffer and report through util
	/// on failure.
	/// </summary>
	internal static class lp
	{
	   // @brief do Zhu-Bax LP for indirect dimension
	   //
	   // @pre q_ind.TD, q_ind.SI > 0
	   // @pre p_ind.lp_coef = 12, p_ind.lp_pred = 16; p_ind.lp_cutoff = 0.01;
	   //
	   // @post q_ind.td_eff changes based on input parameters
	   //
	   // @param gp          : global_par object
	   // @param p           : direct dimension data_par struct
	   // @param q           : direct dimension data_par struct
	   // @param p_ind       : indirect dimension data_par struct
	   // @param q_ind       : indirect dimension data_par struct
	   //
	   // @return true if linear prediction is successfully done
	   //
	   public static bool do_ZhuBax_LP(int dir, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)
	   {
		   float cutoff;
		   int TD2, lp_coef, lp_pred, SI;
		   int lp_coef_total, i, j;

		   // if dir==2, indirect dimension, so set things appropriately
		   if (dir == 2)
		   {
			   // TD is halved because TD2 counts complex pairs read from proc_buffer as
			   // interleaved real and imaginary values at 2*i and 2*i+1.
			   TD2 = (q.TD / 2);
			   lp_coef = p.lp_coef;
			   // lp_pred is halved to pairs as well, so td_eff below comes back in reals. With
			   // TD=512 and lp_pred=256, TD2=256, lp_pred=128 and td_eff=768.
			   lp_pred = p.lp_pred / 2;
			   cutoff = (float) p.lp_cutoff;
			   SI = q.SI;
		   }
		   else
		   {
			   // With MC2 equal to 0 the whole q_ind.TD is taken as the pair count; otherwise it
			   // is halved as in the direct dimension.
			   if (p_ind.MC2 == 0)
			   {
				   TD2 = (q_ind.TD);
			   }
			   else
			   {
				   TD2 = (q_ind.TD / 2);
			   }
			   lp_coef = p_ind.lp_coef;
			   lp_pred = p_ind.lp_pred / 2;
			   cutoff = (float) p_ind.lp_cutoff;
			   SI = q_ind.SI;
		   }

		   // The work array holds the measured pairs plus the predicted ones. Math.Abs keeps the
		   // length at least TD2 when lp_pred is negative.
		   lp_coef_total = TD2 + Math.Abs(lp_pred);
		   Complex[] p1 = new Complex[lp_coef_total];
		   
		   // Every slot starts at zero, so points past SI and the whole prediction region are zero
		   // before the routine runs.
		   for (i = 0; i < lp_coef_total; i++)
		   {
			   p1[i] = new Complex(0.0,0.0);
		   }
		       

		   j = 0;
		   // Reading stops at SI as well as TD2, so a TD2 larger than SI leaves the rest of the
		   // input zero.
		   for (i = 0; i < TD2 && i < SI; i++)
		   {
			   p1[j].r = gp.proc_buffer[2 * i];
			   p1[j].i = gp.proc_buffer[2 * i + 1];
			   j++;
		   }

		   // On failure neither td_eff nor proc_buffer is touched.
		   if (!lp_cs.Zhu_Bax_lp(p1, TD2, lp_coef, Math.Abs(lp_pred), cutoff))
		   {
			   util.log_error("Zhu-Bax  LP routine returns error");
			   return false;
		   }

		   if (dir == 2)
		   {
			   // now set q.td_eff if returned without error
			   q.td_eff = 2 * TD2 + 2 * lp_pred;
			   // Capped so no more than SI pairs are written back. TD2=8000, lp_pred=1000 and
			   // SI=8192 give 18000, which is cut to 16384.
			   if (q.td_eff > 2 * SI)
			   {
				   q.td_eff = 2 * SI;
			   }

			   for (i = 0; i < q.td_eff / 2; i++)
			   {
				   gp.proc_buffer[2 * i] = p1[i].r;
				   gp.proc_buffer[2 * i + 1] = p1[i].i;
			   }
		   }

		   else
		   {
			   // now set q_ind.td_eff if returned without error
			   q_ind.td_eff = 2 * TD2 + 2 * lp_pred;
			   if (q_ind.td_eff > 2 * SI)
			   {
				   q_ind.td_eff = 2 * SI;
			   }

			   for (i = 0; i < q_ind.td_eff / 2; i++)
			   {
				   gp.proc_buffer[2 * i] = p1[i].r;
				   gp.proc_buffer[2 * i + 1] = p1[i].i;
			   }
		   }

		   return true;
	   }	//do_ZhuBax_LP(int dir, global_par gp, data_par p, data_par q, data_par p_ind, data_par q_ind)



	   // @brief do Zhu-Bax LP
	   //
	   // @pre q->TD, q->SI > 0
	   //
	   // @post q->td_eff changes based on input parameters
	   //
	   // @param gp          : global_par object
	   // @param p           : direct dimension data_par struct
	   // @param q           : direct dimension data_par struct
	   //
	   // @return true if linear prediction is successfully done
	   //
	   public static bool do_ZhuBax_LP(global_par gp, data_par p, data_par q)
	   {
		   float cutoff;
		   int TD2, lp_coef, lp_pred, SI;
		   int lp_coef_total, i, j;

		   // Same steps as the dimension-aware overload with dir equal to 2.
		   TD2 = (q.TD / 2);
		   lp_coef = p.lp_coef;
		   lp_pred = p.lp_pred / 2;
		   cutoff = (float) p.lp_cutoff;
		   SI = q.SI;

		   lp_coef_total = TD2 + Math.Abs(lp_pred);

		   Complex[] p1 = new Complex[lp_coef_total];
		   
		   for ( i = 0; i < lp_coef_total; i++ ) {
			   p1[i] = new Complex(0.0,0.0);
		   }

		   j = 0;
		   for (i = 0; i < TD2 && i < SI; i++)
		   {
			   p1[j].r = gp.proc_buffer[2 * i];
			   p1[j].i = gp.proc_buffer[2 * i + 1];
			   j++;
		   }

		   if (!lp_cs.Zhu_Bax_lp(p1, TD2, lp_coef, Math.Abs(lp_pred), cutoff))
		   {
			   util.log_error("Zhu-Bax LP routine returns error");
			   return false;
		   }

		   // now set q.td_eff if returned without error
		   q.td_eff = 2 * TD2 + 2 * lp_pred;
		   if (q.td_eff > 2 * SI)
		   {
			   q.td_eff = 2 * SI;
		   }

		   for (i = 0; i < q.td_eff / 2; i++)
		   {
			   gp.proc_buffer[2 * i] = p1[i].r;
			   gp.proc_buffer[2 * i + 1] = p1[i].i;
		   }

		   return true;
	   } // do_ZhuBax_LP(global_par gp, data_par p, data_par q)


       // @brief do backward linear prediction
       //
       // @pre input, coef, pred > 0
       //
       // @param gp          : global_par object
       // @param p           : direct dimension data_par struct
       // @param q           : direct dimension data_par struct
       //
        public static void do_back_lp_f2(global_par gp, data_par p, data_par q)
        {     
            // The backward prediction may take at most half of TD as input points; otherwise the
            // buffer is left unchanged.
            if (p.lp_input > (q.TD / 2))
            {
                util.show_and_log("LP Backwards: too many input points");
                return;
            }

            int i, tot;
		    // Only min(SI, TD) values go in and come back out, and fid is sized TD, so the copy
		    // stays inside both arrays.
		    if (p.SI < q.TD)
		    {
			    tot = p.SI;
		    }
		    else
		    {
			    tot = q.TD;
		    }
            
            double[] fid = new double[q.TD];

            for (i = 0; i < tot; i++)
		    {
			    fid[i] = gp.proc_buffer[i];
		    }

		    // The result is read back from fid, so lp_back must leave its output in that same
		    // array.
		    lp_cs.lp_back(fid, p.lp_coef, p.lp_input, p.lp_pred, p.lp_cutoff);

		    for (i = 0; i < tot; i++)
		    {
			    gp.proc_buffer[i] = (double)fid[i];
		    }

        }
		
	} // class lp
} // namespace SpinWorks
