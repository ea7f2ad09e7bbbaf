using System;
using System.Windows.Forms;
using System.Drawing;

namespace SpinWorks
{
	public class global_par : ICloneable
	{
		public object Clone()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares every array (fid,
			// data_array, peaks, integrals, contour levels and segments) with this object; writing
			// into an element through either copy changes both, and only reassigning a field
			// separates them.
			return MemberwiseClone();
		}
		public int dxsize;
		public int dysize;
		public int xsize_2D;
		public int ysize_2D;
		public int left_2D;
		public int right_2D;
		public int top_2D;
		public int bottom_2D;
		public int axis_offset;
		public int expt_y_offset;
		public int calc_y_offset;
		public int axis_unit;
		public int axis_unit_indirect;
		public int peak_unit;
		public int cursor_flag;
		public double freq1;
		public double freq2;
		public double t1;
		public double t2;
		public double new_freq1;
		public double new_freq2;
		public double new_t1;
		public double new_t2;
		public double last_freq1;
		public double last_freq2;
		public double freq1_indirect;
		public double freq2_indirect;
		public double new_freq1_indirect;
		public double new_freq2_indirect;
		public double last_freq1_indirect;
		public double last_freq2_indirect;
		public double hzperpix;
		public double hzperpix_f1;
		public int display_mode;
		public int display_2D;
		public int mode_3D;
		public double calc_scale;
		public double expt_scale;
		public double spect_scale;
		public double integ_scale;
		public double integ_scale_2D;
		public double fid_scale;
		public bool v_rescale;
		public double data_max;
		public double data_max_2D;
		public double data_max_3D;
		public double raw_max;
		public double calc_max;
		public double data_noise;
		public double scale_2D;
		public int vblock;
		public int block_2D;
		public int n_traces;
		public int n_boxes;
		public int stack_y_offset;
		public int stack_x_offset;
		public int stack_x_size;
		public bool stack_x_size_auto;
		public int stack_label_type;
		public bool f2_trace_on;
		public bool f1_trace_on;
		public int size_f2_trace;
		public int size_f1_trace;
		public bool f2_from_scan;			// true if trace data comes from a row or column in data set
		public bool f1_from_scan;			// true if trace data comes from a row or column in data set
		public double offset_f2_trace;
		public double offset_f1_trace;
		public double hzperpt_f2_trace;
		public double hzperpt_f1_trace;
		public double f1_trace_scale;
		public double f2_trace_scale;
		public bool f1_trace_scale_active;
		public bool f2_trace_scale_active;
		public string f1_trace_path;
		public string f2_trace_path;
		public bool new_2D_view;
		public bool show_simulated;
		public bool show_spectrum;
		public bool show_integrals;
		public bool show_zero_line;
		public bool match_on;
		public bool phase_mode;
		public bool integ_mode;
		public bool bpt_mode;
		public int pivot;
		public int pivot_ind;
		public double ph0;
		public double ph1;
		public int td_eff;
		public bool expt_read;
		public int proc_buffer_size;
		public bool ea_sort_done;
		public int dimensions_processed;
		public int current_plane;
		public int n_levels;
		public bool pos_only;
		public int contour_spacing;
		public int level_spacing_increment;
		public double level_spacing_factor;
		public bool colour_contour;
		public level[] pos_level;
		public level[] neg_level;
		public segment[] seg_pos;
		public segment[] seg_neg;
		public bool auto_load;
		public bool auto_save;
		public bool log_on;
		public bool a4_paper;
		public int n_bl_pts;
		public int baseline_type;
		public int abs_degree;
		public double[] baseline_x;
		public double[] baseline_y;
		public double[] baseline_sig;
		public bl_point[] bpt;
		public bool[] is_peak;

		public int n_integrals;					// (O)pointer to plotted integrals
		public double integ_cal;				// (I)magnitude calibration value for highest integral on spectrum  
		public bool integ_calibrated;			// (I)true if a sample with known integral value has been analysed  
		public double int_cal_value;			// (I)integral value of calibration material  
		public int current_integral;			// (I)pointer to the calibration integral  
		public double current_bias;				// (O)y-axis intercept of corrected integral baseline
		public double current_slope;			// (O)slope of corrected integral baseline

		public bool retain_integral_regions;	// (I)if true then the matching procedure will not delete integrals with
									// non-depleted transitions. 

		public bool interp_on;
		public double pp_sens;			//(I) peak picking sensitivity  
		public double pp_thresh;		//(I) threshold in units of fid noise

		public double bin_start;		//(I) binning start frequency  
		public double bin_end;			//(I) binning end frequency  
		public double bin_width;		//(I) binning width 
		public int bin_method;			//(I) 0 on/off, 1 average height
		public int pp_sign;				//(I) 0(zero), 1(pos), -1(neg) 
		public int pp_digits;			//(I) significant figures in frequency labels
		public int int_digits;			//(I) significant figures in integral labels
		public bool adjust_mi;		// if true then integral min_index and max_index can change

		public int n_peaks;
		public int n_decon_peaks;
		public int active_peak;
		public double width;			// Common normalised line-width parameter  
		public double plot_xsize;		// (I)length of plot x-axis in mm
		public double plot_ysize;		// (I)length of plot y-axis in mm
		public double plot_xoffset;		// (I)x-offset from bottom left plot corner
		public double plot_yoffset;		// (I)y-offset from bottom left plot corner
		public bool plot_axis;			// (I)if true then x-axis will be plotted
		public bool plot_frame;			// (I)if true then a box will be drawn around plot
		public bool plot_integrals;		// (I)if true then integrals will be plotted
		public bool plot_integral_values;	// (I)if true then integral values will be plotted
		public bool plot_parameters;	// (I)if true then NMR parameters will be plotted
		public bool plot_peak_labels;	// (I)if true then peak frequency values will be plotted
		public bool plot_simulated;		// (I)if true then calculated spectrum will be plotted
		public bool plot_spectrum;		// (I)if true then experimenta spectrum will be plotted
		public bool plot_title_flag;	// (I)if true then plot title will be written 
		public bool plot_grid;			// (I)true if horizontal and vertical grid lines must be drawn
		public bool parameters_right;

		public float axis_font_height;	// (I)height of plot font 
		public float peak_font_height;	// (I)height of plot font 
		public float integ_font_height;	// (I)height of plot font 
		public float title_font_height;	// (I)height of plot font 
		public float par_font_height;	// (I)height of plot font 
		public float spect_pen_thickness;	// (I)thickness of spectrum pen

		public double trace_offset;		//(I-O) 2d stack offset (see STACK command in SpinWorks manual)  
		public Color back_colour;
		public Color spect_colour;
		public Color sim_colour;
		public Color integ_colour;
		public Color axis_colour;
		public Color cursor_colour;
		public Color print_spect_colour;
		public Color print_sim_colour;
		public Color print_integ_colour;
		public Color print_axis_colour;

		public double roi_1_f2_left;	// ROI 1 limits in ppm on f2 axis
		public double roi_1_f2_right;	// ROI 1 limits in ppm on f2 axis
		public double roi_1_f1_left;		// ROI 1 limits in ppm on f1 axis
		public double roi_1_f1_right;	// ROI 1 limits in ppm on f1 axis
		public double roi_2_f2_left;	// ROI 2 limits in ppm on f2 axis
		public double roi_2_f2_right;	// ROI 2 limits in ppm on f2 axis
		public double roi_2_f1_left;		// ROI 2 limits in ppm on f1 axis
		public double roi_2_f1_right;	// ROI 2 limits in ppm on f1 axis
		public double roi_3_f2_left;	// ROI 3 limits in ppm on f2 axis
		public double roi_3_f2_right;	// ROI 3 limits in ppm on f2 axis
		public double roi_3_f1_left;		// ROI 3 limits in ppm on f1 axis
		public double roi_3_f1_right;	// ROI 3 limits in ppm on f1 axis
		public double roi_4_f2_left;	// ROI 4 limits in ppm on f2 axis
		public double roi_4_f2_right;	// ROI 4 limits in ppm on f2 axis
		public double roi_4_f1_left;		// ROI 4 limits in ppm on f1 axis
		public double roi_4_f1_right;	// ROI 4 limits in ppm on f1 axis
		public bool rotate_2D;
		public bool overlay_2D;

		public int row_col;				//(I) 0(rows) or 1(columns) in loaded series data set
		public int nslices;				//(I) 2d slices in loaded series data set
		public int active_slice;		//(I) 2d slices in loaded series data set
		public bool tracking_cursor;	// true if vertical lines superimposed with 2D spectrum
		public int[] slice_no;			//(I) indexed by slice_number 
		public double[] row_scale;		//(I) scaling factor for each 2d slice experimental spectrum
		public int n_segments;		// number of contour line segments in spectrum
		public int n_segments_neg;	// number of contour line segments in spectrum
		public double[] proc_buffer;// working buffer made available by module utility  
		public double[] fid;		// 1 dimensional time-domain data  
		public double[,] ser;		// 2 dimensional time-domain data  
		public Byte[] ser_buffer;	// this is now single dimensional array of length td*td*nslices*6+44  
		public double[] data_array;	// 1 dimensional spectrum data  
		public double[] i_data_array;// 1 dimensional spectrum data  
		public double[] calc_array;	// 1 dimensional spectrum simulation  
		public double[] i_calc_array;// 1 dimensional second spectrum simulation  
		public double[] res_array;	// 1 dimensional residuals  
		public double[] i_res_array;// 1 dimensional residuals  
		public float[,] rows_real;	// float (single precision) array holding all 2d rows
		public float[,] rows_imag;	// float (single precision) array holding all 2d rows
		public float[,] irows_real;	// float (single precision) array holding all 2d rows
		public float[,] irows_imag;	// float (single precision) array holding all 2d rows
		public double[] f1_trace;	// 1 dimensional trace in direct frequency domain
		public double[] f2_trace;	// 1 dimensional trace in indirect frequency domain
		public peak_info[] peaks;	// list of peaks found by peak picker
		public peak_info[] decon_peaks;	// list of peaks found by peak deconvolution
		public transitions[] calc_peaks;// calculated transitions used in synthesis
		public integ_info[] integrals;	// integrals of spectrum
		public trace[] stack_trace;	// stack traces
		public box[] print_inset_box;	// boxes on plot page to inset 

		public int trans_index;		// indirect dimension
		public string plot_title;	// (I) plot title  
		public string base_folder;
		public string module_folder;
		public string scratch_folder;
		public double frange;		// (O)Spectral range  
		public double fmask;		// (O)Frequency range to be masked  
		public double syn_mask_width;	// (O)Voigt width parameter (Hz) used for creating iterator mask.
		public double rec_width;	// (O)Voigt width parameter (Hz) used for creating reconstruction.
		public double loop_gain;	// (O)g  
		public double threshold;	// (O)h  
		public int synmask;			// (O)If (0) use Voigt and rec_width else use uniform mask of value synmask
		public int hw_shape;		// (O)Current lineshape    
		public int hw_mask_shape;	// (O)Current lineshape used for creating iterator mask.   
		public double loop_gain_f1;	// (O)g used in Cadzow-SIMPSON in f1  
		public int mask_points_f1;	// (O)Number of mask points used in Cadzow-SIMPSON in f1  
		public double rec_width_f1;	// (O)Voigt width parameter (Hz) used in Cadzow-SIMPSON in f1  
		public double threshold_f1;	// (O)h used in Cadzow-SIMPSON in f1  
		public int hw_shape_f1;		// (O)Current lineshape used in Cadzow-SIMPSON in f1  
		public double loop_gain_f2;	// (O)g used in Cadzow-SIMPSON in f2  
		public int mask_points_f2;	// (O)Number of mask points used in Cadzow-SIMPSON in f2  
		public double rec_width_f2;	// (O)Voigt width parameter (Hz) used in Cadzow-SIMPSON in f2  
		public double threshold_f2;	// (O)h used in Cadzow-SIMPSON in f2  
		public int hw_shape_f2;		// (O)Current lineshape used in Cadzow-SIMPSON in f2  
		/// <summary>
		/// Sets every display, processing, plotting and simulation default and allocates the
		/// fixed-size tables. The capacities set here (peaks 4000, integrals 1024, stack traces
		/// 1024, inset boxes 32, slices 32, baseline points 200, contour segments 300000 each sign)
		/// are upper bounds that the matching counters must stay below.
		/// </summary>
		public global_par()
		{
			cursor_flag = 0;
			freq1 = 5000.0;
			freq2 = 0.0;
			t1 = 0.0;
			// With freq1 = 5000.0 and freq2 = 0.0 the default window runs from the high end down
			// to zero, the same left-high, right-low order used by the ROI limits further down.
			t2 = 3.2768;
			freq1_indirect = 5000.0;
			freq2_indirect = 0.0;
			last_freq1 = 5000.0;
			last_freq2 = 0.0;
			last_freq1_indirect = 5000.0;
			last_freq2_indirect = 0.0;
			display_mode = 0; // units PPM
			display_2D = 0;
			mode_3D = 0;
			left_2D = 60;
			right_2D = 100;
			top_2D = 50;
			bottom_2D = 50;
			scale_2D = 1.0;
			vblock = 1;
			block_2D = 0;
			n_traces = 0;
			n_boxes = 0;
			stack_y_offset = 30;
			stack_x_offset = 0;
			stack_x_size = 50;
			stack_x_size_auto = true;
			stack_label_type = 0;
			f2_trace_on = false;
			f1_trace_on = false;
			axis_offset = 50;
			axis_unit = 1;
			axis_unit_indirect = 1;
			peak_unit = 1;
			expt_y_offset = 100;
			calc_y_offset = 200;
			v_rescale = true;
			phase_mode = false;
			integ_mode = false;
			bpt_mode = false;
			integ_scale = 2.0E-07;
			raw_max = 1.0E+05;
			interp_on = true;
			pp_sens = 0.02;
			pp_thresh = 0.1;
			bin_start = 10.0;
			bin_end = 0.0;
			bin_width = 0.05;
			bin_method = 0;
			pp_sign = 0;
			pp_digits = 3;
			int_digits = 3;
			adjust_mi = false;
			pivot = 0;
			pivot_ind = 0;
			expt_read = false;
			ea_sort_done = false;
			dimensions_processed = 0;
			current_plane = 0;
			proc_buffer = null;
			fid = null;
			ser = null;
			ser_buffer = null;
			data_array = null;
			i_data_array = null;
			calc_array = null;
			i_calc_array = null;
			res_array = null;
			i_res_array = null;
			rows_real = null;
			rows_imag = null;
			irows_real = null;
			irows_imag = null;
			f1_trace = null;
			f2_trace = null;
			f2_trace_scale_active = false;
			f1_trace_scale_active = false;
			n_levels = 16;
			pos_only = false;
			colour_contour = false;
			contour_spacing = 2;
			level_spacing_increment = 1;
			level_spacing_factor = 1.2;
			auto_load = false;
			auto_save = false;
			a4_paper = false;
			log_on = false;
			show_simulated = true;
			show_spectrum = true;
			show_integrals = true;
			show_zero_line = true;
			match_on = true;
			n_bl_pts = 0;
			baseline_type = 0;
			abs_degree = 5;
			baseline_x = new double[200];
			baseline_y = new double[200];
			baseline_sig = new double[200];
			n_peaks = 0;
			n_decon_peaks = 0;
			active_peak = 0;
			n_integrals = 0;
			integ_cal = 2.0E-06;
			integ_calibrated = false;
			int_cal_value = 1.0;
			current_integral = -1;
			current_bias = 0.0;
			current_slope = 0.0;
			retain_integral_regions = false;
			width = 1.0;
			plot_xsize = 250.0;
			plot_ysize = 150.0;
			plot_xoffset = 7.0;
			plot_yoffset = 15.0;
			plot_axis = true;
			plot_frame = true;
			plot_grid = false;
			plot_integrals = true;
			plot_integral_values = true;
			plot_parameters = true;
			plot_peak_labels = true;
			plot_simulated = true;
			plot_spectrum = true;
			plot_title_flag = true;
			parameters_right = false;
			axis_font_height = 3.5F;
			peak_font_height = 2.7F;
			integ_font_height = 2.7F;
			title_font_height = 4.0F;
			par_font_height = 2.7F;
			spect_pen_thickness = 0.1F;
			// trace_offset counts rows between stacked traces, so the default of 5.0 spaces each
			// trace five rows above the previous one.
			trace_offset = 5.0; // (O)Determines spacing (in rows) between traces in stack  
			back_colour = Color.Black;
			spect_colour = Color.Yellow;
			sim_colour = Color.CornflowerBlue;
			integ_colour = Color.White;
			axis_colour = Color.Cyan;
			cursor_colour = Color.SpringGreen;
			print_spect_colour = Color.Black;
			print_sim_colour = Color.Black;
			print_integ_colour = Color.Black;
			print_axis_colour = Color.Black;
			roi_1_f2_left = 5000.0;
			roi_1_f2_right = 0.0;
			roi_1_f1_left = 5000.0;
			roi_1_f1_right = 0.0;
			roi_2_f2_left = 5000.0;
			roi_2_f2_right = 0.0;
			roi_2_f1_left = 5000.0;
			roi_2_f1_right = 0.0;
			roi_3_f2_left = 5000.0;
			roi_3_f2_right = 0.0;
			roi_3_f1_left = 5000.0;
			roi_3_f1_right = 0.0;
			roi_4_f2_left = 5000.0;
			roi_4_f2_right = 0.0;
			roi_4_f1_left = 5000.0;
			roi_4_f1_right = 0.0;
			interp_on = true;
			rotate_2D = false;
			overlay_2D = false;
			row_col = 0;
			nslices = 0;
			tracking_cursor = true;
			// slice_no and row_scale hold 32 entries, so nslices must not exceed 32.
			this.slice_no = new int[32];
			this.row_scale = new double[32];
			// Only 16 positive and 16 negative levels exist, matching the n_levels default; a
			// larger n_levels needs larger arrays, and the loop below must fill the same count.
			this.pos_level = new level[SW_main.MAX_LEVELS];
			this.neg_level = new level[SW_main.MAX_LEVELS];
			// peaks, decon_peaks, calc_peaks, integrals, stack_trace and print_inset_box are
			// allocated as arrays of empty slots; elements stay null until filled, and n_peaks,
			// n_decon_peaks, n_integrals, n_traces and n_boxes count the filled ones.
			peaks = new peak_info[PeakPick.MAX_PEAKS];
			decon_peaks = new peak_info[DeconUtil.MAX_PEAKS];
			calc_peaks = new transitions[80000];

			n_segments = 0;
			n_segments_neg = 0;

			plot_title = "no title";
			// Files
			base_folder = string.Format("C:");
			// SW_main.sep is read here, so SW_main must already have set its separator when the
			// first global_par is built.
			module_folder = string.Format("C:{0}Program Files (X86){1}SpinWorks_4", SW_main.sep, SW_main.sep);
			scratch_folder = string.Format("C:{0}Temp", SW_main.sep);

			// simulation
			frange = 20.0;
			fmask = 0.0;
			syn_mask_width = 1.0;
			rec_width = 0.1;
			loop_gain = 0.03;
			threshold = 0.01;
			synmask = 0;
			hw_shape = 0;
			hw_mask_shape = 0;
			loop_gain_f1 = 0.1;
			mask_points_f1 = 256;
			rec_width_f1 = 10.0;
			threshold_f1 = 0.05;
			hw_shape_f1 = 1;
			loop_gain_f2 = 0.1;
			mask_points_f2 = 64;
			rec_width_f2 = 20.0;
			threshold_f2 = 0.05;
			hw_shape_f2 = 1;

			integrals = new integ_info[SW_main.MAX_INTEGRALS];
			stack_trace = new trace[SW_main.MAX_TRACES];
			print_inset_box = new box[SW_main.MAX_BOXES];

			// The level arrays get real objects up front, unlike the other tables, so code can
			// write into pos_level[i] and neg_level[i] without a null check.
			for (int i = 0; i < 16; i++)
			{
				this.pos_level[i] = new level();
				this.neg_level[i] = new level();
			}
			// These two segment arrays are the largest allocations in the class and are made only
			// here; new_data and new_ws reset n_segments and n_segments_neg to zero and reuse the
			// same storage.
			this.seg_pos = new segment[contour.MAX_SEGMENTS];
			this.seg_neg = new segment[contour.MAX_SEGMENTS];
		}

		/// <summary>
		/// Clears per-spectrum state when a new data set is loaded while keeping workspace settings
		/// such as colours, plot layout, ROIs and simulation parameters. fid, ser and calc_array
		/// are left in place.
		/// </summary>
		public void new_data()
		{
			plot_title = "no title";
			cursor_flag = 0;
			this.nslices = 0;
			this.n_boxes = 0;
			this.block_2D = 0;
			this.data_array = null;
			this.i_data_array = null;
			this.res_array = null;
			this.i_res_array = null;
			try
			{
				// Disposes only the first n_peaks entries, so n_peaks must never count a slot that
				// is still null. Any exception ends the loop, the rest are not disposed, and the
				// error is logged to the scratch folder.
				for (int i = 0; i < n_peaks; i++)
				{
					peaks[i].Dispose();
				}
			}
			catch (Exception e)
			{
				util.log_error(e.Message,SW_main.gp.scratch_folder);
			}
			// The counter is reset after the loop even when disposal fails, so the remaining peak
			// objects are dropped.
			n_peaks = 0;
			active_peak = 0;
			f1_trace_on = false;
			f2_trace_on = false;
			n_segments = 0;
			n_segments_neg = 0;
			new_2D_view = true;
			dimensions_processed = 0;
			ea_sort_done = false;
			raw_max = 100000;
		}

		/// <summary>
		/// Restores nearly every constructor default for a new workspace and releases all data
		/// arrays, but keeps the allocated tables, colours' storage and folder paths. Several
		/// constructor values are not repeated here: last_freq1/2, last_freq1/2_indirect,
		/// current_plane, auto_load, auto_save, a4_paper, log_on, current_integral, current_bias,
		/// current_slope, retain_integral_regions and all f2 simulation settings keep their current
		/// values.
		/// </summary>
		public void new_ws()
		{
			cursor_flag = 0;
			freq1 = 5000.0;
			freq2 = 0.0;
			t1 = 0.0;
			t2 = 3.2768;
			freq1_indirect = 5000.0;
			freq2_indirect = 0.0;
			display_mode = 0;
			display_2D = 0;
			mode_3D = 0;
			left_2D = 60;
			right_2D = 100;
			top_2D = 50;
			bottom_2D = 50;
			scale_2D = 1.0;
			vblock = 1;
			block_2D = 0;
			n_traces = 0;
			n_boxes = 0;
			stack_y_offset = 30;
			stack_x_offset = 0;
			stack_x_size = 50;
			stack_x_size_auto = true;
			stack_label_type = 0;
			f2_trace_on = false;
			f1_trace_on = false;
			axis_offset = 50;
			axis_unit = 1;
			axis_unit_indirect = 1;
			peak_unit = 1;
			expt_y_offset = 100;
			calc_y_offset = 200;
			v_rescale = true;
			phase_mode = false;
			integ_mode = false;
			bpt_mode = false;
			integ_scale = 2.0E-07;
			raw_max = 1.0E+05;
			interp_on = true;
			pp_sens = 0.02;
			pp_thresh = 0.1;
			bin_start = 10.0;
			bin_end = 0.0;
			bin_width = 0.05;
			bin_method = 0;
			pp_sign = 0;
			pp_digits = 3;
			int_digits = 3;
			adjust_mi = false;
			pivot = 0;
			pivot_ind = 0;
			expt_read = false;
			ea_sort_done = false;
			dimensions_processed = 0;
			proc_buffer = null;
			fid = null;
			ser = null;
			ser_buffer = null;
			ser_buffer = null;
			data_array = null;
			i_data_array = null;
			calc_array = null;
			i_calc_array = null;
			res_array = null;
			i_res_array = null;
			rows_real = null;
			rows_imag = null;
			irows_real = null;
			irows_imag = null;
			f1_trace = null;
			f2_trace = null;
			f2_trace_scale_active = false;
			f1_trace_scale_active = false;
			// The trace paths get empty strings here, whereas the constructor never assigns them
			// and leaves them null.
			f2_trace_path = "";
			f1_trace_path = "";
			n_levels = 16;
			pos_only = false;
			colour_contour = false;
			contour_spacing = 2;
			level_spacing_increment = 1;
			level_spacing_factor = 1.2;
			show_simulated = true;
			show_spectrum = true;
			show_integrals = true;
			show_zero_line = true;
			match_on = true;
			n_bl_pts = 0;
			baseline_type = 0;
			abs_degree = 5;
			n_peaks = 0;
			n_decon_peaks = 0;
			active_peak = 0;
			n_integrals = 0;
			integ_cal = 2.0E-06;
			integ_calibrated = false;
			int_cal_value = 1.0;
			width = 1.0;
			plot_xsize = 250.0;
			plot_ysize = 150.0;
			plot_xoffset = 7.0;
			plot_yoffset = 15.0;
			plot_axis = true;
			plot_frame = true;
			plot_grid = false;
			plot_integrals = true;
			plot_integral_values = true;
			plot_parameters = true;
			plot_peak_labels = true;
			plot_simulated = true;
			plot_spectrum = true;
			plot_title_flag = true;
			parameters_right = false;
			axis_font_height = 3.5F;
			peak_font_height = 2.7F;
			integ_font_height = 2.7F;
			title_font_height = 4.0F;
			par_font_height = 2.7F;
			spect_pen_thickness = 0.1F;
			trace_offset = 5.0;
			back_colour = Color.Black;
			spect_colour = Color.Yellow;
			sim_colour = Color.CornflowerBlue;
			integ_colour = Color.White;
			axis_colour = Color.Cyan;
			cursor_colour = Color.SpringGreen;
			print_spect_colour = Color.Black;
			print_sim_colour = Color.Black;
			print_integ_colour = Color.Black;
			print_axis_colour = Color.Black;
			roi_1_f2_left = 5000.0;
			roi_1_f2_right = 0.0;
			roi_1_f1_left = 5000.0;
			roi_1_f1_right = 0.0;
			roi_2_f2_left = 5000.0;
			roi_2_f2_right = 0.0;
			roi_2_f1_left = 5000.0;
			roi_2_f1_right = 0.0;
			roi_3_f2_left = 5000.0;
			roi_3_f2_right = 0.0;
			roi_3_f1_left = 5000.0;
			roi_3_f1_right = 0.0;
			roi_4_f2_left = 5000.0;
			roi_4_f2_right = 0.0;
			roi_4_f1_left = 5000.0;
			roi_4_f1_right = 0.0;
			interp_on = true;
			rotate_2D = false;
			overlay_2D = false;
			row_col = 0;
			nslices = 0;
			tracking_cursor = true;
			n_segments = 0;
			n_segments_neg = 0;

			// A new workspace gets the title "New Workspace", not the constructor's "no title".
			plot_title = "New Workspace";
			frange = 20.0;
			fmask = 0.0;
			syn_mask_width = 1.0;
			rec_width = 0.1;
			loop_gain = 0.03;
			threshold = 0.01;
			synmask = 0;
			hw_shape = 0;
			hw_mask_shape = 0;
			loop_gain_f1 = 0.1;
			mask_points_f1 = 256;
			rec_width_f1 = 10.0;
			threshold_f1 = 0.05;
			hw_shape_f1 = 1;

		}
	}
}
