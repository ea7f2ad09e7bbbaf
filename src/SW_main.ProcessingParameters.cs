/*
 * Shows the processing-parameter dialog and applies what the user enters. The current values for
 * the direct and two indirect dimensions (p, p_f1, p_f2), the acquisition records (q, q_f1, q_f2)
 * and the shared settings in gp are copied into a ProcParameterEditor. Most of them go in as
 * strings formatted with num_format. The dialog is then shown modally. On OK each field is parsed
 * back in its own try block, so a bad entry only shows a message and leaves that one value as it
 * was. Changed reference frequencies recompute axis offsets and the display limits in gp. A
 * manually changed F1 reference or F1 width rebuilds the F1 axis around the transmitter frequency.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Diagnostics;

namespace SpinWorks
{
											// MAIN PROGRAM

public partial class SW_main : Form
{
/// <summary>
/// Runs all its steps in order: fill the editor, show it, then write back sizes, references, scalar
/// fields, the F1 reference and finally the F1 width. The F1 checks at the end rely on p_f1.SI
/// having already been written back.
/// </summary>
private void MenuEditProcessingParameters_Click(object sender, EventArgs e) // File -> Edit Process Parameters
{
// Captures the F1 width in Hz (SW times SFO1) before the dialog runs. It is used later to keep
// that width when the F1 reference is edited, and to detect whether the user edited the width
// text.
double original_sw1=q_f1.SW *q_f1.SFO1;
// Keeps the pre-dialog direct size, so a size change can be detected when a simulation already
// exists.
int original_si=p.SI;
ProcParameterEditor proc_param_editor=new ProcParameterEditor(q.data_mode);
// Switches to a larger bold font when the form uses the larger font heights of 14 or 16.
if(font_height==14 || font_height==16) proc_param_editor.Font=new  Font("Microsoft Sans Serif",11,FontStyle.Bold,GraphicsUnit.Point,0);
// In data_mode 0 the toolbar LB and GB text is parsed into p first, so the dialog shows what the
// user typed. This happens before the Cancel check, so these two values persist even if the dialog
// is cancelled. A parse failure is logged and the old value is kept.
if(q.data_mode==0)
 {
 try
 {
 p.LB=Convert.ToDouble(LB_textbox.Text,num_format);
 }
 catch(Exception ex){util.show_and_log("Invalid LB value in toolbar",ex.Message);}
 try
 {
 p.GB=Convert.ToDouble(GB_textbox.Text,num_format);
 }
 catch(Exception ex){util.show_and_log("Invalid LB value in toolbar",ex.Message);}
 }
 
// Maps SI to a size index equal to log2(SI) minus 6. SI 64 gives 0, 1024 gives 4, and 524288 gives
// 13. Anything at or below 64 becomes 0 and anything at or above 524288 becomes 13. A value in
// between that is not a listed power of two becomes -1.
if(p.SI<=64) proc_param_editor.size=0;
else if(p.SI==128) proc_param_editor.size=1;
else if(p.SI==256) proc_param_editor.size=2;
else if(p.SI==512) proc_param_editor.size=3;
else if(p.SI==1024) proc_param_editor.size=4;
else if(p.SI==2048) proc_param_editor.size=5;
else if(p.SI==4096) proc_param_editor.size=6;
else if(p.SI==8192) proc_param_editor.size=7;
else if(p.SI==16384) proc_param_editor.size=8;
else if(p.SI==32768) proc_param_editor.size=9;
else if(p.SI==65536) proc_param_editor.size=10;
else if(p.SI==131072) proc_param_editor.size=11;
else if(p.SI==262144) proc_param_editor.size=12;
else if(p.SI>=524288) proc_param_editor.size=13;
else
 {
 // Reached only for an SI between 64 and 524288 that is not one of the listed powers of two.
 util.show_and_log(string.Format("Invalid X (direct) size value of {0}",p.SI));
 proc_param_editor.size=-1;
 }
// Same mapping for the first indirect dimension; a failure is logged.
if(p_f1.SI<=64) proc_param_editor.size_f1=0;
else if(p_f1.SI==128) proc_param_editor.size_f1=1;
else if(p_f1.SI==256) proc_param_editor.size_f1=2;
else if(p_f1.SI==512) proc_param_editor.size_f1=3;
else if(p_f1.SI==1024) proc_param_editor.size_f1=4;
else if(p_f1.SI==2048) proc_param_editor.size_f1=5;
else if(p_f1.SI==4096) proc_param_editor.size_f1=6;
else if(p_f1.SI==8192) proc_param_editor.size_f1=7;
else if(p_f1.SI==16384) proc_param_editor.size_f1=8;
else if(p_f1.SI==32768) proc_param_editor.size_f1=9;
else if(p_f1.SI==65536) proc_param_editor.size_f1=10;
else if(p_f1.SI==131072) proc_param_editor.size_f1=11;
else if(p_f1.SI==262144) proc_param_editor.size_f1=12;
else if(p_f1.SI>=524288) proc_param_editor.size_f1=13;
else
 {
 util.show_and_log(string.Format("Invalid Z size value of {0}",p_f1.SI));
 proc_param_editor.size_f1=-1;
 }
// Same mapping for the second indirect dimension, but an invalid size is shown with a plain
// MessageBox and is not logged.
if(p_f2.SI<=64) proc_param_editor.size_f2=0;
else if(p_f2.SI==128) proc_param_editor.size_f2=1;
else if(p_f2.SI==256) proc_param_editor.size_f2=2;
else if(p_f2.SI==512) proc_param_editor.size_f2=3;
else if(p_f2.SI==1024) proc_param_editor.size_f2=4;
else if(p_f2.SI==2048) proc_param_editor.size_f2=5;
else if(p_f2.SI==4096) proc_param_editor.size_f2=6;
else if(p_f2.SI==8192) proc_param_editor.size_f2=7;
else if(p_f2.SI==16384) proc_param_editor.size_f2=8;
else if(p_f2.SI==32768) proc_param_editor.size_f2=9;
else if(p_f2.SI==65536) proc_param_editor.size_f2=10;
else if(p_f2.SI==131072) proc_param_editor.size_f2=11;
else if(p_f2.SI==262144) proc_param_editor.size_f2=12;
else if(p_f2.SI>=524288) proc_param_editor.size_f2=13;
else
 {
 MessageBox.Show(string.Format("Invalid Y size value of {0}",p_f2.SI));
 proc_param_editor.size_f2=-1;
 }

// Numeric values go to the editor as strings formatted with num_format, and are parsed back with
// the same num_format so the decimal separator round-trips. Each field gets its own fixed number
// of decimals, so values are rounded to that precision when OK is pressed.
proc_param_editor.sf=string.Format(num_format,"{0:F7}",q.SF);
proc_param_editor.sf_f1=string.Format(num_format,"{0:F7}",q_f1.SF);		
proc_param_editor.sf_f2=string.Format(num_format,"{0:F7}",q_f2.SF);								
proc_param_editor.fpcor=string.Format(num_format,"{0:F4}",p.fcor);
proc_param_editor.fpcor_f1=string.Format(num_format,"{0:F4}",p_f1.fcor);
proc_param_editor.fpcor_f2=string.Format(num_format,"{0:F4}",p_f2.fcor);
proc_param_editor.reverse=p.REVERSE;
proc_param_editor.reverse_f1=p_f1.REVERSE;
proc_param_editor.reverse_f2=p_f2.REVERSE;
proc_param_editor.fid_bias=p.fid_bias;
proc_param_editor.fid_bias_f1=p_f1.fid_bias;
proc_param_editor.fid_bias_f2=p_f2.fid_bias;
proc_param_editor.det_mode=q.aq_mode;
proc_param_editor.group_delay=string.Format(num_format,"{0:F4}",q.GRPDLY);
proc_param_editor.det_mode_f1=p_f1.MC2;
proc_param_editor.det_mode_f2=p_f2.MC2;
// For data_type 0 the acquisition order is passed directly. For data_type 1 varian_array is
// shifted down by one into a zero-based index, which is undone at write-back. For other data types
// aqseq is not set here.
if(q.data_type==0) proc_param_editor.aqseq=q.AQORDER;
else if(q.data_type==1) proc_param_editor.aqseq=q.varian_array-1;
proc_param_editor.left_shift=string.Format("{0}",p.left_shift);
proc_param_editor.cls=string.Format("{0}",p.cls);
proc_param_editor.abs_poly=string.Format("{0}",gp.abs_degree);
proc_param_editor.peak_pick_mi=string.Format(num_format,"{0:F3}",gp.pp_thresh);
proc_param_editor.peak_pick_pc=string.Format(num_format,"{0:F3}",gp.pp_sens);

proc_param_editor.window=p.WDW;

// LB is shown with 3 decimals and GB with 4.
proc_param_editor.lb=string.Format(num_format,"{0:F3}",p.LB);
proc_param_editor.gb=string.Format(num_format,"{0:F4}",p.GB);
proc_param_editor.ssb=string.Format(num_format,"{0:F1}",p.ssb);


proc_param_editor.window_f1=p_f1.WDW;
proc_param_editor.lb_f1=string.Format(num_format,"{0:F3}",p_f1.LB);
proc_param_editor.gb_f1=string.Format(num_format,"{0:F4}",p_f1.GB);
proc_param_editor.ssb_f1=string.Format(num_format,"{0:F1}",p_f1.ssb);


proc_param_editor.window_f2=p_f2.WDW;
proc_param_editor.lb_f2=string.Format(num_format,"{0:F3}",p_f2.LB);
proc_param_editor.gb_f2=string.Format(num_format,"{0:F4}",p_f2.GB);
proc_param_editor.ssb_f2=string.Format(num_format,"{0:F1}",p_f2.ssb);



proc_param_editor.phasing=p.PH_mod;
proc_param_editor.ph0=string.Format(num_format,"{0:F2}",p.PHC0);
proc_param_editor.ph1=string.Format(num_format,"{0:F2}",p.PHC1);
proc_param_editor.phasing_f1=p_f1.PH_mod;
proc_param_editor.ph0_f1=string.Format(num_format,"{0:F2}",p_f1.PHC0);
proc_param_editor.ph1_f1=string.Format(num_format,"{0:F2}",p_f1.PHC1);
proc_param_editor.phasing_f2=p_f2.PH_mod;
proc_param_editor.ph0_f2=string.Format(num_format,"{0:F2}",p_f2.PHC0);
proc_param_editor.ph1_f2=string.Format(num_format,"{0:F2}",p_f2.PHC1);
// filtering

proc_param_editor.filter_type=p.filter_type;
proc_param_editor.filter_points=string.Format("{0}",p.filter_points);
proc_param_editor.abs_filter=string.Format(num_format,"{0}",p.baseline_filter);
proc_param_editor.abs_threshold=string.Format(num_format,"{0:F3}",p.baseline_thresh);
proc_param_editor.abs_lambda=string.Format(num_format,"{0:F0}",p.baseline_lambda);

proc_param_editor.abs_filter_f1=string.Format(num_format,"{0}",p_f1.baseline_filter);
proc_param_editor.abs_threshold_f1=string.Format(num_format,"{0:F3}",p_f1.baseline_thresh);
proc_param_editor.abs_lambda_f1=string.Format(num_format,"{0:F0}",p_f1.baseline_lambda);

proc_param_editor.abs_filter_f2=string.Format(num_format,"{0}",p_f2.baseline_filter);
proc_param_editor.abs_threshold_f2=string.Format(num_format,"{0:F3}",p_f2.baseline_thresh);
proc_param_editor.abs_lambda_f2=string.Format(num_format,"{0:F0}",p_f2.baseline_lambda);

// linear prediction

proc_param_editor.lp_type=p.lp;
proc_param_editor.lp_coef=string.Format("{0}",p.lp_coef);
proc_param_editor.lp_cutoff=string.Format(num_format,"{0:F4}",p.lp_cutoff);
proc_param_editor.lp_input=string.Format("{0}",p.lp_input);
proc_param_editor.lp_pred=string.Format("{0}",p.lp_pred);	

proc_param_editor.lp_type_f1=p_f1.lp;
proc_param_editor.lp_coef_f1=string.Format("{0}",p_f1.lp_coef);
proc_param_editor.lp_cutoff_f1=string.Format(num_format,"{0:F4}",p_f1.lp_cutoff);
proc_param_editor.lp_input_f1=string.Format("{0}",p_f1.lp_input);
proc_param_editor.lp_pred_f1=string.Format("{0}",p_f1.lp_pred);	

proc_param_editor.lp_type_f2=p_f2.lp;
proc_param_editor.lp_coef_f2=string.Format("{0}",p_f2.lp_coef);
proc_param_editor.lp_cutoff_f2=string.Format(num_format,"{0:F4}",p_f2.lp_cutoff);
proc_param_editor.lp_input_f2=string.Format("{0}",p_f2.lp_input);
proc_param_editor.lp_pred_f2=string.Format("{0}",p_f2.lp_pred);


proc_param_editor.sfo1=q.SFO1;
proc_param_editor.sfo2=q.SFO2;
proc_param_editor.sfo3=q.SFO3;
proc_param_editor.ref_freq_f1=string.Format(num_format,"{0:F8}",q_f1.SFO1);
// The width is shown as SFO1 times SW, the same product as original_sw1. This lets the final width
// check compare like with like.
proc_param_editor.sw_f1=string.Format(num_format,"{0:F4}",(q_f1.SFO1*q_f1.SW));
proc_param_editor.ref_freq_f2=string.Format(num_format,"{0:F8}",q_f2.SFO1);
proc_param_editor.sw_f2=string.Format(num_format,"{0:F4}",(q_f2.SFO1*q_f2.SW));
proc_param_editor.loop_gain_f1=string.Format(num_format,"{0:F5}",gp.loop_gain_f1);
proc_param_editor.threshold_f1=string.Format(num_format,"{0:F5}",gp.threshold_f1);
proc_param_editor.mask_points_f1=string.Format("{0}",gp.mask_points_f1);
proc_param_editor.rec_width_f1=string.Format(num_format,"{0:F3}",gp.rec_width_f1);
proc_param_editor.hw_shape_f1=gp.hw_shape_f1;
proc_param_editor.loop_gain_f2=string.Format(num_format,"{0:F5}",gp.loop_gain_f2);
proc_param_editor.threshold_f2=string.Format(num_format,"{0:F5}",gp.threshold_f2);
proc_param_editor.mask_points_f2=string.Format("{0}",gp.mask_points_f2);
proc_param_editor.rec_width_f2=string.Format(num_format,"{0:F3}",gp.rec_width_f2);
proc_param_editor.hw_shape_f2=gp.hw_shape_f2;
// vsf carries q.SFO1 with 6 decimals. It is parsed straight back into q.SFO1 after OK, before the
// reference checks use it.
proc_param_editor.vsf=string.Format(num_format,"{0:F6}",q.SFO1);
// Cancel returns before any write-back, so apart from the toolbar LB/GB step all state is left
// untouched.
if(proc_param_editor.ShowDialog()==DialogResult.Cancel) return;
	
p.SI=(int)(Math.Pow(2,proc_param_editor.size+6)+0.1);
p_f1.SI=(int)(Math.Pow(2,proc_param_editor.size_f1+6)+0.1);
p_f2.SI=(int)(Math.Pow(2,proc_param_editor.size_f2+6)+0.1);
// A changed direct size invalidates any calculated simulation, so the array is dropped and the
// user is warned to recalculate.
if(p.SI!=original_si && gp.calc_array!=null)
 {
 gp.calc_array=null;
 MessageBox.Show("You have changed the size with simulation present\n You must now re-calculate simulated spectrum","SpinWorks 4",MessageBoxButtons.OK,MessageBoxIcon.Warning);
 }
// temp_double starts at the current SF, so a parse failure leaves the reference unchanged.
double temp_double=q.SF;
try{temp_double=Convert.ToDouble(proc_param_editor.sf,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{q.SFO1=Convert.ToDouble(proc_param_editor.vsf,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
// The change is detected against p.SF with a 1e-7 tolerance, and zero is ignored. The new offset
// is (SFO1 - SF) times 1e6 plus half the width in Hz. Example: SFO1 equals SF and SW times SFO1 is
// 8000, so offset is 4000; freq1 is then 4000 and freq2 is -4000.
if(Math.Abs(temp_double-p.SF)>0.0000001 && temp_double!=0)
 {
 q.SF=temp_double;
 p.SF=q.SF;
 q.offset=(q.SFO1-q.SF)*1000000+q.SW*q.SFO1/2;
 gp.freq1=q.offset;
 gp.freq2=q.offset-q.SW*q.SFO1;
 gp.new_2D_view=true;
 }
// For data_type 5 referencing is always redone, whether or not SF changed. The width comes from
// SW_Hz, the limits are symmetric about zero, and simpson_referenced is set.
if(q.data_type==5)
 {
 q.SF=temp_double;
 p.SF=q.SF;
 q.offset=(q.SFO1-q.SF)*1000000+q.SW_Hz/2;
 gp.freq1=q.offset;
 gp.freq2=-q.offset;
 q.simpson_referenced=true;
 }
temp_double=q_f1.SF;
try{temp_double=Convert.ToDouble(proc_param_editor.sf_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
// An F1 reference change is handled in two ways. For data types other than 1 the offset is
// recomputed from SFO1 and the width. For data_type 1 the existing offset is shifted by the SF
// difference times 1e6. Example: SF raised by 0.0001 lowers the offset by 100.
if(Math.Abs(q_f1.SF-temp_double)>0.0000001 && temp_double!=0)
 {
 if(q.data_type!=1)
  {
  q_f1.SF=temp_double;
  p_f1.SF=q_f1.SF;
  q_f1.offset=(q_f1.SFO1-q_f1.SF)*1000000+q_f1.SW*q_f1.SFO1/2;
  // In data_mode 2 with mode_3D 1 the indirect display limits follow the second indirect dimension
  // rather than F1. So an F1 change still rewrites the limits, but from q_f2.
  if(q.data_mode==2 && gp.mode_3D==1)
   {
   gp.freq1_indirect=q_f2.offset;
   gp.freq2_indirect=q_f2.offset-q_f2.SW*q_f2.SFO1;
   }
  else
   {
   gp.freq1_indirect=q_f1.offset;
   gp.freq2_indirect=q_f1.offset-q_f1.SW*q_f1.SFO1;
   }
  }
 else
  {
  // The subtraction uses the old p_f1.SF, so it must run before p_f1.SF is overwritten on the
  // following lines.
  q_f1.offset-=(temp_double-p_f1.SF)*1000000;
  q_f1.SF=temp_double;
  p_f1.SF=q_f1.SF;
  if(q.data_mode==2 && gp.mode_3D==1)
   {
   gp.freq1_indirect=q_f2.offset;
   gp.freq2_indirect=q_f2.offset-q_f2.SW*q_f2.SFO1;
   }
  else
   {
   gp.freq1_indirect=q_f1.offset;
   gp.freq2_indirect=q_f1.offset-q_f1.SW*q_f1.SFO1;
   }
   
  }
 gp.new_2D_view=true;
 }
temp_double=q_f2.SF;
try{temp_double=Convert.ToDouble(proc_param_editor.sf_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
// Mirrors the F1 block for the second indirect dimension. The limits again come from q_f1 or q_f2
// according to the data_mode and mode_3D test.
if(Math.Abs(q_f2.SF-temp_double)>0.0000001 && temp_double!=0)
 {
 if(q.data_type!=1)
  {
  q_f2.SF=temp_double;
  p_f2.SF=q_f2.SF;
  q_f2.offset=(q_f2.SFO1-q_f2.SF)*1000000+q_f2.SW*q_f2.SFO1/2;
  if(q.data_mode==2 && gp.mode_3D==1)
   {
   gp.freq1_indirect=q_f2.offset;
   gp.freq2_indirect=q_f2.offset-q_f2.SW*q_f2.SFO1;
   }
  else
   {
   gp.freq1_indirect=q_f1.offset;
   gp.freq2_indirect=q_f1.offset-q_f1.SW*q_f1.SFO1;
   }
  }
 else
  {
  // As in F1, the offset shift needs the old p_f2.SF and therefore precedes the assignments.
  q_f2.offset-=(temp_double-p_f2.SF)*1000000;
  q_f2.SF=temp_double;
  p_f2.SF=q_f2.SF;
  if(q.data_mode==2 && gp.mode_3D==1)
   {
   gp.freq1_indirect=q_f2.offset;
   gp.freq2_indirect=q_f2.offset-q_f2.SW*q_f2.SFO1;
   }
  else
   {
   gp.freq1_indirect=q_f1.offset;
   gp.freq2_indirect=q_f1.offset-q_f1.SW*q_f1.SFO1;
   }
  }
 gp.new_2D_view=true;
 }

// From here each parsed field is assigned on its own, so one invalid entry does not stop the rest
// from being applied.
try{p.fcor=Convert.ToDouble(proc_param_editor.fpcor,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.fcor=Convert.ToDouble(proc_param_editor.fpcor_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.fcor=Convert.ToDouble(proc_param_editor.fpcor_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
p.REVERSE=proc_param_editor.reverse;
p_f1.REVERSE=proc_param_editor.reverse_f1;
p_f2.REVERSE=proc_param_editor.reverse_f2;
p.fid_bias=proc_param_editor.fid_bias;
p_f1.fid_bias=proc_param_editor.fid_bias_f1;
p_f2.fid_bias=proc_param_editor.fid_bias_f2;
q.aq_mode=proc_param_editor.det_mode;
if(q.data_type==0) q.AQORDER=proc_param_editor.aqseq;
else if(q.data_type==1) q.varian_array=proc_param_editor.aqseq+1;
try{q.GRPDLY=Convert.ToDouble(proc_param_editor.group_delay,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
p_f1.MC2=proc_param_editor.det_mode_f1;
p_f2.MC2=proc_param_editor.det_mode_f2;

// These integer parses take no num_format, so they use the current culture.
try{p.left_shift=Convert.ToInt32(proc_param_editor.left_shift);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.cls=Convert.ToInt32(proc_param_editor.cls);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.abs_degree=Convert.ToInt32(proc_param_editor.abs_poly);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.pp_thresh=Convert.ToDouble(proc_param_editor.peak_pick_mi,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.pp_sens=Convert.ToDouble(proc_param_editor.peak_pick_pc,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

// The baseline polynomial degree is capped at 5 after parsing, with a warning; lower values,
// including negatives, pass unchanged.
if(gp.abs_degree>5)
 {
 MessageBox.Show("ABS polynomial degree limited to 5,\n reduced to 5","SpinWorks 4",MessageBoxButtons.OK,MessageBoxIcon.Warning);
 gp.abs_degree=5;
 }

p.WDW=proc_param_editor.window;
// Keeps the toolbar window selector in step with the chosen window function.
toolBarWindow.SelectedIndex=proc_param_editor.window;

try{p.LB=Convert.ToDouble(proc_param_editor.lb,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.GB=Convert.ToDouble(proc_param_editor.gb,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
// The toolbar boxes get the raw editor text here, and are reformatted from the parsed values
// further down.
LB_textbox.Text=proc_param_editor.lb;
GB_textbox.Text=proc_param_editor.gb;
try{p.ssb=Convert.ToDouble(proc_param_editor.ssb,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

p_f1.WDW=proc_param_editor.window_f1;
try{p_f1.LB=Convert.ToDouble(proc_param_editor.lb_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.GB=Convert.ToDouble(proc_param_editor.gb_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.ssb=Convert.ToDouble(proc_param_editor.ssb_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

p_f2.WDW=proc_param_editor.window_f2;
try{p_f2.LB=Convert.ToDouble(proc_param_editor.lb_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.GB=Convert.ToDouble(proc_param_editor.gb_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.ssb=Convert.ToDouble(proc_param_editor.ssb_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

p.PH_mod=proc_param_editor.phasing;
// Keeps the toolbar phasing selector in step with the chosen phasing mode.
toolBarPhasing.SelectedIndex=proc_param_editor.phasing;
try{p.PHC0=Convert.ToDouble(proc_param_editor.ph0,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.PHC1=Convert.ToDouble(proc_param_editor.ph1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
p_f1.PH_mod=proc_param_editor.phasing_f1;
try{p_f1.PHC0=Convert.ToDouble(proc_param_editor.ph0_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.PHC1=Convert.ToDouble(proc_param_editor.ph1_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
p_f2.PH_mod=proc_param_editor.phasing_f2;
try{p_f2.PHC0=Convert.ToDouble(proc_param_editor.ph0_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.PHC1=Convert.ToDouble(proc_param_editor.ph1_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

// filtering

p.filter_type=proc_param_editor.filter_type;
try{p.filter_points=Convert.ToInt32(proc_param_editor.filter_points);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.baseline_filter=Convert.ToInt32(proc_param_editor.abs_filter);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.baseline_thresh=Convert.ToDouble(proc_param_editor.abs_threshold,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.baseline_lambda=Convert.ToDouble(proc_param_editor.abs_lambda,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

try{p_f1.baseline_filter=Convert.ToInt32(proc_param_editor.abs_filter_f1);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.baseline_thresh=Convert.ToDouble(proc_param_editor.abs_threshold_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.baseline_lambda=Convert.ToDouble(proc_param_editor.abs_lambda_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

try{p_f2.baseline_filter=Convert.ToInt32(proc_param_editor.abs_filter_f2);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.baseline_thresh=Convert.ToDouble(proc_param_editor.abs_threshold_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.baseline_lambda=Convert.ToDouble(proc_param_editor.abs_lambda_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}


// linear prediction

p.lp=proc_param_editor.lp_type;
try{p.lp_input=Convert.ToInt32(proc_param_editor.lp_input);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.lp_pred=Convert.ToInt32(proc_param_editor.lp_pred);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.lp_coef=Convert.ToInt32(proc_param_editor.lp_coef);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p.lp_cutoff=Convert.ToDouble(proc_param_editor.lp_cutoff,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

p_f1.lp=proc_param_editor.lp_type_f1;
try{p_f1.lp_input=Convert.ToInt32(proc_param_editor.lp_input_f1);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.lp_pred=Convert.ToInt32(proc_param_editor.lp_pred_f1);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.lp_coef=Convert.ToInt32(proc_param_editor.lp_coef_f1);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f1.lp_cutoff=Convert.ToDouble(proc_param_editor.lp_cutoff_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

p_f2.lp=proc_param_editor.lp_type_f2;
try{p_f2.lp_input=Convert.ToInt32(proc_param_editor.lp_input_f2);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.lp_pred=Convert.ToInt32(proc_param_editor.lp_pred_f2);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.lp_coef=Convert.ToInt32(proc_param_editor.lp_coef_f2);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{p_f2.lp_cutoff=Convert.ToDouble(proc_param_editor.lp_cutoff_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}

// replace old reference
double original_ref=q_f1.SFO1;
// original_ref now holds the edited F1 reference. It defaults to the current SFO1 if the text
// fails to parse.
try{original_ref=Convert.ToDouble(proc_param_editor.ref_freq_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.loop_gain_f1=Convert.ToDouble(proc_param_editor.loop_gain_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.threshold_f1=Convert.ToDouble(proc_param_editor.threshold_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.mask_points_f1=Convert.ToInt32(proc_param_editor.mask_points_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.rec_width_f1=Convert.ToDouble(proc_param_editor.rec_width_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
gp.hw_shape_f1=proc_param_editor.hw_shape_f1;
try{gp.loop_gain_f2=Convert.ToDouble(proc_param_editor.loop_gain_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.threshold_f2=Convert.ToDouble(proc_param_editor.threshold_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.mask_points_f2=Convert.ToInt32(proc_param_editor.mask_points_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
try{gp.rec_width_f2=Convert.ToDouble(proc_param_editor.rec_width_f2,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
gp.hw_shape_f2=proc_param_editor.hw_shape_f2;

// Rewrites the toolbar from the parsed LB and GB, both with 3 decimals, so the boxes show what was
// actually stored.
LB_textbox.Text=string.Format(num_format,"{0:F3}",p.LB);
GB_textbox.Text=string.Format(num_format,"{0:F3}",p.GB);
// When the F1 reference changes by more than 1e-5 and is nonzero, SFO1 and SF both become the new
// value. SW is then rescaled so the Hz width original_sw1 is kept. Example: width 5000 Hz and new
// reference 100.0 give SW 50, offset 2500 and limits of plus and minus 2500.
if(Math.Abs(original_ref-q_f1.SFO1)>0.00001 && original_ref!=0)
 {
 q_f1.SFO1=original_ref;
 p_f1.SFO1=q_f1.SFO1;
 q_f1.SF=q_f1.SFO1;
 p_f1.SF=q_f1.SF;
 q_f1.SW=original_sw1/q_f1.SFO1;
 p_f1.SW=q_f1.SW;
 q_f1.offset=original_sw1/2;
 gp.freq1_indirect=q_f1.offset;
 gp.freq2_indirect=-q_f1.offset;
 // Uses p_f1.SI, which was already updated from the dialog. With 5000 Hz and SI 1024 this is about
 // 4.88 Hz per point.
 q_f1.hzperpt=original_sw1/p_f1.SI;
 MessageBox.Show("ref freq in F1 manually changed,\nreference frequency set to transmitter,\nwidth in Hz in F1 retained");
 }
											// now check SW in F1
double original_sw=0;
try{original_sw=Convert.ToDouble(proc_param_editor.sw_f1,num_format);}catch(Exception ex){MessageBox.Show(ex.Message);}
// The width text is compared with the pre-dialog width, so when only the reference was edited the
// text still matches and this block is skipped. SFO1 must exceed 0.001 because it is the divisor.
// Example: 8000 Hz at SFO1 100 gives SW 80, offset 4000 and limits of plus and minus 4000.
if(Math.Abs(original_sw1-original_sw)>0.001 && original_sw!=0 && q_f1.SFO1>0.001)
 {
 q_f1.SW=original_sw/q_f1.SFO1;
 p_f1.SW=q_f1.SW;
 q_f1.SF=q_f1.SFO1;
 p_f1.SF=q_f1.SF;
 q_f1.offset=original_sw/2;
 gp.freq1_indirect=q_f1.offset;
 gp.freq2_indirect=-q_f1.offset;
 q_f1.hzperpt=original_sw/p_f1.SI;
 MessageBox.Show("SW in F1 manually changed,\nreference frequency set to transmitter");
 }
// Releases the dialog once all values have been read back.
proc_param_editor.Dispose();
}
}
}
