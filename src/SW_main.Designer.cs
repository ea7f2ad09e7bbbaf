using System.Windows.Forms;
using System;

namespace SpinWorks {
	public partial class SW_main : Form {
		
		void MenuSpinSystemEditOptions_Click(object sender, EventArgs e) {
			bool data_loaded		= false;
			bool redraw				= false;

			if (gp.data_array != null) {
				data_loaded = true;
			}

			double linewidth		= sp.linewidth;
			double sw				= q.SW * q.SFO1;
			double offset			= q.offset;
			double sf				= q.SFO1;
			int lineshape			= sp.lineshape;

			SimOptionsDialog dlg = new SimOptionsDialog(data_loaded);
			if (font_height == 14 || font_height == 16)
				dlg.Font	= new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			
			if (sp.lineshape == 0) {
				dlg.lineshape = true;
			} else if (sp.lineshape == 1) {
				dlg.lineshape = false;
			}

			dlg.linewidth = string.Format(num_format, "{0:F3}", sp.linewidth);
			dlg.group_linewidth = string.Format(num_format, "{0:F3}", sp.group_linewidth);
			dlg.trans_thresh = string.Format(num_format, "{0:F5}", sp.trans_thresh);

			if (data_loaded == false) {
				dlg.offset		= string.Format(num_format, "{0:F3}", q.offset);
				dlg.sw			= string.Format(num_format, "{0:F3}", q.SFO1 * q.SW);
				dlg.sf			= string.Format(num_format, "{0:F7}", q.SFO1);
				dlg.size		= string.Format(num_format, "{0}", q.SI);
			}

			if (sp.optmiz == 1) {
				dlg.optimize = true;
			}
			if (sp.autasn == 1) {
				dlg.autoassign = true;
			}
			if (sp.autdel == 1) {
				dlg.autoignore = true;
			}

			dlg.itrlim = string.Format(num_format, "{0}", sp.itrlim);
			dlg.rmslim = string.Format(num_format, "{0:F4}", sp.rmslim);
			dlg.asnrms = string.Format(num_format, "{0:F4}", sp.asnrms);
			dlg.rngfra = string.Format(num_format, "{0:F1}", sp.rngfra * 100);
			dlg.asnlim = string.Format(num_format, "{0:F3}", sp.asnlim);
			dlg.ignlim = string.Format(num_format, "{0:F3}", sp.ignlim);
			dlg.asnmod = string.Format(num_format, "{0}", sp.asnmod);
			dlg.t2 = string.Format(num_format, "{0:F3}", sp.t2);
			dlg.rc12 = string.Format(num_format, "{0:F2}", sp.rc[1,2]);
			dlg.rc13 = string.Format(num_format, "{0:F2}", sp.rc[1,3]);
			dlg.rc23 = string.Format(num_format, "{0:F2}", sp.rc[2,3]);
			dlg.mu = sp.mu;

			dlg.nconfig = string.Format("{0}", sp.nconfig);
			dlg.pv21 = string.Format("{0}", sp.ie[2,1]);
			dlg.pv22 = string.Format("{0}", sp.ie[2,2]);
			dlg.pv23 = string.Format("{0}", sp.ie[2,3]);
			dlg.pv24 = string.Format("{0}", sp.ie[2,4]);
			dlg.pv25 = string.Format("{0}", sp.ie[2,5]);
			dlg.pv31 = string.Format("{0}", sp.ie[3,1]);
			dlg.pv32 = string.Format("{0}", sp.ie[3,2]);
			dlg.pv33 = string.Format("{0}", sp.ie[3,3]);
			dlg.pv34 = string.Format("{0}", sp.ie[3,4]);
			dlg.pv35 = string.Format("{0}", sp.ie[3,5]);
			dlg.pop1 = string.Format(num_format, "{0:F4}", sp.pop[1]);
			dlg.pop2 = string.Format(num_format, "{0:F4}", sp.pop[2]);
			dlg.pop3 = string.Format(num_format, "{0:F4}", sp.pop[3]);
			dlg.time_out = string.Format("{0}", sp.time_out/10);

			if (dlg.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			
			if (dlg.lineshape) {
				sp.lineshape = 0;
			} else if (!dlg.lineshape) {
				sp.lineshape = 1;
			}
			if (sp.lineshape != lineshape)
				redraw = true;
			
			try {
				sp.linewidth = Convert.ToDouble(dlg.linewidth, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert linewidth value", err.Message);
			}
			if (Math.Abs(sp.linewidth - linewidth) > 0.01)
				redraw = true;
			
			try {
				sp.group_linewidth = Convert.ToDouble(dlg.group_linewidth, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert grouping linewidth value", err.Message);
			}
			
			// transition threshold
			try {
				sp.trans_thresh = Convert.ToDouble(dlg.trans_thresh, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert transition threshold value", err.Message);
			}
			
			// check for optimize
			if (dlg.optimize) {
				sp.optmiz	= 1;
			} else {
				sp.optmiz = 0;
			}
			
			if (dlg.autoassign) {
				sp.autasn	= 1;
			} else {
				sp.autasn = 0;
			}
			
			if (dlg.autoignore) {
				sp.autdel	= 1;
			} else {
				sp.autdel = 0;
			}
			
			if (!data_loaded) {
				double new_sf 		= q.SF;
				double new_sw 		= q.SW*q.SFO1;
				double new_offset 	= 5000;
				int size 	= 32768;
				
				try {
					new_offset = Convert.ToDouble(dlg.offset, num_format);
				} catch (Exception err) {
					util.show_and_log("cannot convert offset value", err.Message);
				}
				try {
					new_sw = Convert.ToDouble(dlg.sw, num_format);
				} catch (Exception err) {
					util.show_and_log("cannot convert spectral width value", err.Message);
				}
				try {
					new_sf = Convert.ToDouble(dlg.sf, num_format);
				} catch (Exception err) {
					util.show_and_log("cannot convert spectrometer freq value", err.Message);
				}
				try {
					size = Convert.ToInt32(dlg.size);
				} catch (Exception err) {
					util.show_and_log("cannot convert size value", err.Message);
				}
				
				if (size != q.SI) {
					q.SI = size;
					p.SI = q.SI;
					q.hzperpt = new_sw / q.SI;
					util.alloc_calc(gp, p, q);
					redraw = true;
				}
				if (Math.Abs(new_sw - sw) > 0.0000001) {
					q.SW = new_sw / q.SFO1;
					p.SW = q.SW;
					q.hzperpt = new_sw / q.SI;
					redraw = true;
				}
				q.offset = new_offset;
				if (Math.Abs(new_offset - offset) > 0.0000001) {
					q.OFFSET = (float)(q.offset / q.SFO1);
					p.OFFSET = q.OFFSET;
					redraw = true;
				}
				q.SFO1 = new_sf;
				if (Math.Abs(sf - q.SFO1) > 0.0000001) {
					p.SFO1 = q.SFO1;
					
					q.SF = q.SFO1 + ((new_sw / (2)) - q.offset) / 1e6;
					p.SF = q.SF;
					q.SW = new_sw / new_sf;
					p.SW = q.SW;
					q.hzperpt = new_sw / q.SI;
					redraw = true;
				}

				if (redraw) {
					if (sp.calc_mode == 0) {
						graph_util.genspec(gp, sp, q);
					}

					gp.freq1 = q.offset;
					gp.freq2 = q.offset - q.SW*q.SFO1;
					gp.cursor_flag = 0;
					DrawingPanel.Invalidate();
				}
			}
			
			try {
				sp.itrlim = Convert.ToInt32(dlg.itrlim);
			} catch (Exception err) {
				util.show_and_log("cannot convertiteration limit value", err.Message);
			}
			
			try {
				sp.rmslim = Convert.ToDouble(dlg.rmslim, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert rms limit value", err.Message);
			}
			
			try {
				sp.asnrms = Convert.ToDouble(dlg.asnrms, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert autoassign rms", err.Message);
			}
			
			try {
				sp.rngfra = Convert.ToDouble(dlg.rngfra, num_format);
				sp.rngfra = sp.rngfra/100;
			} catch (Exception err) {
				util.show_and_log("cannot convert range fraction value", err.Message);
			}
			
			try {
				sp.asnlim = Convert.ToDouble(dlg.asnlim, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert assign limit value", err.Message);
			}
			
			try {
				sp.ignlim = Convert.ToDouble(dlg.ignlim, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert autoignore rms value", err.Message);
			}
			
			// convert to integer
			try {
				sp.asnmod = Convert.ToInt32(dlg.asnmod);
			} catch (Exception err) {
				util.show_and_log("cannot convert asnmod value", err.Message);
			}
			
			try {
				sp.t2 = Convert.ToDouble(dlg.t2, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert T2 value", err.Message);
			}
			
			try{
				sp.rc[1,2] =Convert.ToDouble(dlg.rc12, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert rc[1,2] linewidth value", err.Message);
			}
			
			try{
				sp.rc[1,3] =Convert.ToDouble(dlg.rc13, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert rc[1,3] value", err.Message);
			}
			
			try{
				sp.rc[2,3] =Convert.ToDouble(dlg.rc23, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert rc[2,3] value", err.Message);
			}
			
			sp.mu = dlg.mu;
			
			try {
				sp.nconfig = Convert.ToInt32(dlg.nconfig);
			} catch (Exception err) {
				util.show_and_log("cannot convert nconfig value", err.Message);
			}
			
			try {
				sp.ie[2,1] = Convert.ToInt32(dlg.pv21);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation 2,1 vector value", err.Message);
			}
			
			try {
				sp.ie[2,2] = Convert.ToInt32(dlg.pv22);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 2,2 value", err.Message);
			}
			try {
				sp.ie[2,3] = Convert.ToInt32(dlg.pv23);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 2,3 value", err.Message);
			}
			try {
				sp.ie[2,4] = Convert.ToInt32(dlg.pv24);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 2,4 value", err.Message);
			}
			try {
				sp.ie[2,5] = Convert.ToInt32(dlg.pv25);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 2,5 value", err.Message);
			}
			try {
				sp.ie[3,1] = Convert.ToInt32(dlg.pv31);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 3,1 value", err.Message);
			}
			try {
				sp.ie[3,2] = Convert.ToInt32(dlg.pv32);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 3,2 value", err.Message);
			}
			try {
				sp.ie[3,3] = Convert.ToInt32(dlg.pv33);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 3,3 value", err.Message);
			}
			try {
				sp.ie[3,4] = Convert.ToInt32(dlg.pv34);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 3,4 value", err.Message);
			}
			try {
				sp.ie[3,5] = Convert.ToInt32(dlg.pv35);
			} catch (Exception err) {
				util.show_and_log("cannot convert permutation vector 3,5 value", err.Message);
			}
			try {
				sp.pop[1] = Convert.ToDouble(dlg.pop1, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert pop[1] value", err.Message);
			}
			try {
				sp.pop[2] = Convert.ToDouble(dlg.pop2, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert pop[2] value", err.Message);
			}
			try {
				sp.pop[3] = Convert.ToDouble(dlg.pop3, num_format);
			} catch (Exception err) {
				util.show_and_log("cannot convert pop[3] value", err.Message);
			}
			try {
				sp.time_out = Convert.ToInt32(dlg.time_out) * 10;
			} catch (Exception err) {
				util.show_and_log("cannot convert sim time out value", err.Message);
			}

			string outfile;
			if (gp.data_array == null || q.data_folder.Length < 2) {
				outfile = string.Format("{0}{1}spin_system", gp.scratch_folder, sep);
			} else {
				outfile = string.Format("{0}{1}spin_system", q.data_folder, sep);
			}
			if (gp.log_on)
				util.log_error("Edit Sim Options: writing spin system to: " + outfile);
			ss_util.write_spins(outfile, gp, sp, q);
			
			if (gp.log_on)
				util.log_error("simulation options and DNMR pars edited");

			dlg.Dispose();
		}
		
		void MenuSpinSystemClear_Click(object sender, EventArgs e) {
			sp.n_shifts		= 0;
			if (gp.log_on)
				util.log_error("spin system cleared");
			StatusStripLabel2.Text	= "spin system cleared";
		}
		
		void load_shifts(ShiftDialog dlg) {
			dlg.type_0			= sp.shifts[0].type;
			dlg.label_0			= sp.shifts[0].label;
			dlg.species_0		= sp.shifts[0].species;
			dlg.spin_0 			= sp.shifts[0].spin - 1;
			dlg.freq_0			= string.Format(num_format, "{0:F4}", sp.shifts[0].freq);
			dlg.iterate_0		= sp.shifts[0].iterate;
			dlg.type_1			= sp.shifts[1].type;
			dlg.label_1			= sp.shifts[1].label;
			dlg.species_1		= sp.shifts[1].species;
			dlg.spin_1 			= sp.shifts[1].spin - 1;
			dlg.freq_1			= string.Format(num_format, "{0:F4}", sp.shifts[1].freq);
			dlg.iterate_1		= sp.shifts[1].iterate;
			dlg.type_2			= sp.shifts[2].type;
			dlg.label_2			= sp.shifts[2].label;
			dlg.species_2		= sp.shifts[2].species;
			dlg.spin_2 			= sp.shifts[2].spin - 1;
			dlg.freq_2			= string.Format(num_format, "{0:F4}", sp.shifts[2].freq);
			dlg.iterate_2		= sp.shifts[2].iterate;
			dlg.type_3			= sp.shifts[3].type;
			dlg.label_3			= sp.shifts[3].label;
			dlg.species_3		= sp.shifts[3].species;
			dlg.spin_3 			= sp.shifts[3].spin - 1;
			dlg.freq_3			= string.Format(num_format, "{0:F4}", sp.shifts[3].freq);
			dlg.iterate_3		= sp.shifts[3].iterate;
			dlg.type_4			= sp.shifts[4].type;
			dlg.label_4			= sp.shifts[4].label;
			dlg.species_4		= sp.shifts[4].species;
			dlg.spin_4 			= sp.shifts[4].spin - 1;
			dlg.freq_4			= string.Format(num_format, "{0:F4}", sp.shifts[4].freq);
			dlg.iterate_4		= sp.shifts[4].iterate;
			dlg.type_5			= sp.shifts[5].type;
			dlg.label_5			= sp.shifts[5].label;
			dlg.species_5		= sp.shifts[5].species;
			dlg.spin_5 			= sp.shifts[5].spin - 1;
			dlg.freq_5			= string.Format(num_format, "{0:F4}", sp.shifts[5].freq);
			dlg.iterate_5		= sp.shifts[5].iterate;
			dlg.type_6			= sp.shifts[6].type;
			dlg.label_6			= sp.shifts[6].label;
			dlg.species_6		= sp.shifts[6].species;
			dlg.spin_6 			= sp.shifts[6].spin - 1;
			dlg.freq_6			= string.Format(num_format, "{0:F4}", sp.shifts[6].freq);
			dlg.iterate_6		= sp.shifts[6].iterate;
			dlg.type_7			= sp.shifts[7].type;
			dlg.label_7			= sp.shifts[7].label;
			dlg.species_7		= sp.shifts[7].species;
			dlg.spin_7 			= sp.shifts[7].spin - 1;
			dlg.freq_7			= string.Format(num_format, "{0:F4}", sp.shifts[7].freq);
			dlg.iterate_7		= sp.shifts[7].iterate;
			dlg.type_8			= sp.shifts[8].type;
			dlg.label_8			= sp.shifts[8].label;
			dlg.species_8		= sp.shifts[8].species;
			dlg.spin_8 			= sp.shifts[8].spin - 1;
			dlg.freq_8			= string.Format(num_format, "{0:F4}", sp.shifts[8].freq);
			dlg.iterate_8		= sp.shifts[8].iterate;
			dlg.type_9			= sp.shifts[9].type;
			dlg.label_9			= sp.shifts[9].label;
			dlg.species_9		= sp.shifts[9].species;
			dlg.spin_9 			= sp.shifts[9].spin - 1;
			dlg.freq_9			= string.Format(num_format, "{0:F4}", sp.shifts[9].freq);
			dlg.iterate_9		= sp.shifts[9].iterate;
			dlg.type_10			= sp.shifts[10].type;
			dlg.label_10		= sp.shifts[10].label;
			dlg.species_10		= sp.shifts[10].species;
			dlg.spin_10 		= sp.shifts[10].spin - 1;
			dlg.freq_10			= string.Format(num_format, "{0:F4}", sp.shifts[10].freq);
			dlg.iterate_10		= sp.shifts[10].iterate;
			dlg.type_11			= sp.shifts[11].type;
			dlg.label_11		= sp.shifts[11].label;
			dlg.species_11		= sp.shifts[11].species;
			dlg.spin_11 		= sp.shifts[11].spin - 1;
			dlg.freq_11			= string.Format(num_format, "{0:F4}", sp.shifts[11].freq);
			dlg.iterate_11		= sp.shifts[11].iterate;
		}

	}
}
