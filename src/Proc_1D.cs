/*
 * Runs one-dimensional processing on data loaded by SW_main.get_data. The steps are optional
 * prediction selected by p.lp, Fft.do_fp_and_bias, a window chosen by p.WDW, digital filtering, an
 * optional Fft.circular_ls, the FFT, and then phase handling chosen by p.PH_mod. Work happens in
 * gp.proc_buffer until the FFT; the buffers are then freed and reallocated, and the result is
 * extracted into gp.data_array and gp.i_data_array. Settings requested in p are copied into q once
 * they are applied. At the end it sets the vertical scale and resets the display state.
 */
using System;

namespace SpinWorks
{
    class Proc_1D
    {
        public static bool proc_1D(global_par gp, data_par p, data_par q)
        {
            if (!(SW_main.get_data(gp, p, q)))
            {
                util.show_and_log("get_data() failed");
                return false;
            }

            // lp 3 or 4 selects do_back_lp_f2. lp 5 runs do_ZhuBax_LP only when both p.lp_pred and
            // q.TD are at most 2048; otherwise no prediction runs and no message is shown.
            if (p.lp == 4 || p.lp == 3)
                lp.do_back_lp_f2(gp, p, q);
	        else if (p.lp == 5 && p.lp_pred <= 2048 && q.TD <= 2048)
		        lp.do_ZhuBax_LP(gp, p, q);

	        Fft.do_fp_and_bias(gp, p, q);

	        // h is true only for aq_mode 1 and is passed to the window routines that take LB and
	        // the spectral width.
	        bool h = false;
	        if (q.aq_mode == 1)
		        h = true;

	        if (p.WDW == 1) 
            {
		        wfcn.do_em(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, h);
	        }
            else if (p.WDW == 2) 
            {
		        // Window 2 needs GB above zero and LB below zero; otherwise the buffer is left
		        // unwindowed and processing continues.
		        if (p.GB > 0.0 && p.LB < 0.0)
			        wfcn.do_gm(gp.proc_buffer, q.td_eff, p.LB, (p.GB), q.SW * q.SF, h);
		        else
                    util.show_and_log("GB cannot be 0\nLB must be < 0, continuing with no window");
            }
	        else if (p.WDW == 5) 
            {
		        wfcn.do_traf(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, h);
	        }
            else if (p.WDW == 6) 
            {
                wfcn.do_trafs(gp.proc_buffer, q.td_eff, p.LB, q.SF * q.SW, h);
	        }
            else if (p.WDW == 3) 
            {
                wfcn.do_sine(gp.proc_buffer, q.td_eff, p.ssb);
	        }
            else if (p.WDW == 4) 
            {
                wfcn.do_qsine(gp.proc_buffer, q.td_eff, p.ssb);
	        }
            else if (p.WDW == 7) 
            {
                wfcn.do_gaussian(gp.proc_buffer, q.td_eff, p.LB, q.SW * q.SF, h);
	        }

	        // q.WDW is recorded even when window 2 was skipped. Only the parameters belonging to
	        // the chosen window are copied into q.
	        q.WDW = p.WDW;
	        if (p.WDW == 5 || p.WDW == 6 || p.WDW == 1 || p.WDW == 7) 
            {
                q.LB = p.LB;
	        }
            else if (p.WDW == 2) 
            {
		        q.GB = p.GB;
		        q.LB = p.LB;
	        }
            else if (p.WDW == 3 || p.WDW == 4) 
            {
		        q.ssb = p.ssb;
	        }

	        // do digital filtering here 
	        filter.do_filter(p.filter_type, p.filter_points, q.TD, gp.proc_buffer);
	
	        if (p.cls != 0) 
            {
		        Fft.circular_ls(gp, p, q);
	        }

	        Fft.do_fft(gp.proc_buffer, q.td_eff, q.SI, q.aq_mode);
	        util.free_proc(gp);
	        util.alloc_proc(gp, p, q);

          	// extract_data writes into the arrays set up by the free_proc and alloc_proc pair just
          	// before it.
          	Fft.extract_data(gp.proc_buffer, gp.data_array, gp.i_data_array, q.SI, q.aq_mode);

            if (q.aq_mode == 2 || q.aq_mode == 3)
		        Fft.dsp_phase(-1, gp, q);

	        if (p.PH_mod == 1) 
            {
                Fft.do_phase(gp.data_array, gp.i_data_array, q.SI, p.PHC0, p.PHC1);
		        // Manual phase is cumulative: the increment in p is applied to the data, and both
		        // q and p then hold the running total. For example, q.PHC0 10 with p.PHC0 5
		        // applies 5 and stores 15 in both.
		        q.PHC0 = p.PHC0 + q.PHC0;
		        q.PHC1 = p.PHC1 + q.PHC1;
		        p.PHC0 = q.PHC0;
		        p.PHC1 = q.PHC1;
	        }
            else if (p.PH_mod == 4) 
            {
		        auto_phase.do_auto_phase(gp, p, q);
        		
		        // A second automatic phasing pass runs only when SFO1 exceeds 298.0.
		        if (q.SFO1 > 298.0)
			        auto_phase.do_auto_phase_2(gp, p, q);
		        if (gp.log_on)
			        util.log_error("autophase finished");
	        }
            else if (p.PH_mod == 2) 
            {
                Fft.do_mc(gp.data_array, gp.i_data_array, q.SI);
		        if (gp.log_on)
			        util.log_error("magnitude calculation finished");
	        }
            else if (p.PH_mod == 3) 
            {
                Fft.do_ps(gp.data_array, gp.i_data_array, q.SI);
		        if (gp.log_on)
			        util.log_error("power spectrum finished");
	        }

            // With v_rescale on, the scale makes data_max fill 80% of dysize. For example, dysize
            // 500 and data_max 1000 give expt_scale 0.4. A zero maximum leaves the scale
            // unchanged.
            gp.data_max = Math.Abs(util.dscan(gp.data_array, q.SI, 0, q.SI));
	        if ((gp.data_max > 0.0) && (gp.v_rescale == true))
		        gp.expt_scale = gp.dysize * 0.8 / gp.data_max;

            // For example, SW 8 with SFO1 512 over SI 4096 points gives 1 Hz per point.
            q.hzperpt = (q.SW) * q.SFO1 / (q.SI);

            gp.cursor_flag = 0;
            gp.display_mode = 0;
            // Clearing v_rescale means later runs keep the current scale unless it is set again.
            gp.v_rescale = false;

            return true;
        }
    }
}
