/*
 * Runs the 3D processing menu commands and the page output for the current display. The 3D
 * commands phase every plane of the processed cube along one indirect axis, forward Hilbert
 * transforms to the 2D handlers, delete per-plane files from the SW_3D folder, and set the
 * indirect spectrometer frequency. Print, preview and the three metafile exports all draw through
 * the two PrintAPage overloads, which pick the 1D or 2D page routine from gp.display_mode.
 * print_util.master_pdoc holds the page settings that Page Setup edits and that print and preview
 * copy. A last handler fills a deconvolution dialog with one stored peak.
 */
#region using statements

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion

namespace SpinWorks {
#region class SW_main
/// <summary>
/// Summary description for SpinWorks 4: A graphical program for 
/// analysis and simulation of NMR data
/// </summary>
    public partial class SW_main : System.Windows.Forms.Form {

    #region 3D Processing

		/// <summary>
		/// Phases the whole cube along the indirect axis chosen by gp.mode_3D, using the phase
		/// values in p_f2 (mode 1) or p_f1 (mode 0), then saves the cube to disk. It needs loaded
		/// planes in gp.rows_real and data processed in all three dimensions, and returns with an
		/// error message otherwise.
		/// </summary>
		private void MenuProcessing3D_PhasePlanesIndirect_Click(object sender, EventArgs e) {
			if (gp.rows_real==null) {
				util.show_error("There are no processed 3D data planes loaded");
				return;
			}
			if (gp.dimensions_processed!=3) {
				util.show_error("The data must be processed in all three dimensions");
				return;
			}
			this.Cursor=Cursors.WaitCursor;
			// Mode 1 walks the q_f1.SI XY planes. Each plane is loaded into gp.rows_real, all q.SI
			// columns are Hilbert transformed, the plane is phased, and the plane is stored back
			// before the next one is loaded.
			if (gp.mode_3D==1) {
				StatusStripLabel1.Text="Performing Y (F2) phase correction";
				StatusStrip.Refresh();
				for (int i=0; i<q_f1.SI; i++) {
					util_3D.load_XY_plane(i,Proc_3D.XYZ,gp.rows_real,q.SI,q_f2.SI);
					// A fresh working buffer of twice the F2 size (512 points gives 1024) is set
					// up for each plane before any column of that plane is transformed.
					util.alloc_proc_buffer(2*q_f2.SI,gp);
                    for (int j = 0; j < q.SI; j++)
                    {
						// Every column is transformed before phase_columns runs, because
						// phase_columns then corrects the whole plane in one pass.
						Proc_2D.do_ht_2D_ind(j,gp,p,q,p_f2,q_f2);
					}
					Proc_2D.phase_columns(gp,p,q,p_f2,q_f2);
					util_3D.store_XY_plane(i,Proc_3D.XYZ,gp.rows_real,q.SI,q_f2.SI);
				}
                // The loop leaves the last plane in gp.rows_real, so the plane the user was
                // viewing, gp.current_plane, is reloaded for display.
                util_3D.load_XY_plane(gp.current_plane,Proc_3D.XYZ,gp.rows_real,q.SI,q_f2.SI);
				// The applied phase is copied into q_f2 so the processed parameters record the
				// correction that is now in the data.
				q_f2.PHC0=p_f2.PHC0;
				q_f2.PHC1=p_f2.PHC1;
				StatusStripLabel2.Text="Y (F2) phase correction complete";
			} else if (gp.mode_3D==0) {
				StatusStripLabel1.Text="Performing Z (F1) phase correction";
				StatusStrip.Refresh();
				// Mode 0 does the same over the q_f2.SI XZ planes, transforming and phasing along
				// F1 with p_f1 and q_f1.
				for (int i=0; i<q_f2.SI; i++) {
					util_3D.load_XZ_plane(i,Proc_3D.XYZ,gp.rows_real,q.SI,q_f1.SI);
					util.alloc_proc_buffer(2*q_f1.SI,gp);
                    for (int j = 0; j < q.SI; j++)
                    {
						Proc_2D.do_ht_2D_ind(j,gp,p,q,p_f1,q_f1);
					}
					Proc_2D.phase_columns(gp,p,q,p_f1,q_f1);
					util_3D.store_XZ_plane(i,Proc_3D.XYZ,gp.rows_real,q.SI,q_f1.SI);
				}
				// Restores the viewed XZ plane, because the loop leaves the last plane loaded.
				util_3D.load_XZ_plane(gp.current_plane,Proc_3D.XYZ,gp.rows_real,q.SI,q_f1.SI);
				q_f1.PHC0=p_f1.PHC0;
				q_f1.PHC1=p_f1.PHC1;
				StatusStripLabel2.Text="Z (F1) phase correction complete";
			}
			StatusStripLabel1.Text="Saving processed XYZ cube to disk ";
			StatusStrip.Refresh();
			// The cube is saved with sizes q.SI, q_f2.SI and q_f1.SI in that order, whichever
			// branch ran.
			file_util_3D.save_cube_3D(q.data_folder,q.SI,q_f2.SI,q_f1.SI);
			StatusStripLabel1.Text="Ready";
			this.Cursor=Cursors.Default;
			// Setting new_2D_view before Invalidate makes the next repaint rebuild the 2D view
			// from the reloaded plane.
			gp.new_2D_view=true;
			DrawingPanel.Invalidate();
		}

        /// <summary>
        /// Hilbert transform in the direct dimension reuses the 2D F2 handler on the current data.
        /// </summary>
        private void MenuProcessing3D_HilbertDirect_Click(object sender, EventArgs e){
            MenuProcessingHT_F2_Click(sender,e);
		}

		/// <summary>
		/// Hilbert transform in the indirect dimension reuses the 2D F1 handler.
		/// </summary>
		private void MenuProcessing3D_HilbertIndirect_Click(object sender, EventArgs e) {
			MenuProcessingHT_F1_Click(sender,e);
		}

		/// <summary>
		/// This command only forces a garbage collection and frees no named buffer itself.
		/// </summary>
		private void MenuProcessing3D_Free_rri_Click(object sender, EventArgs e) {
			GC.Collect();
		}

		/// <summary>
		/// Deletes the three per-plane files (ri, ir, ii) for each XY index from 0 to q_f1.TD-1,
		/// then for each XZ index from 0 to q_f2.TD-1. FileInfo.Delete does nothing when a file is
		/// missing, so absent planes are not errors.
		/// </summary>
		private void MenuProcessing3D_Free_Planes_Click(object sender, EventArgs e) {
			FileInfo TestInfo;
			for (int i=0; i<q_f1.TD; i++) {
				// The three deletes for one index share a try block, so an exception on the first
				// skips the other two for that index. It is logged when gp.log_on is set, and the
				// loop goes on to the next index.
				try {
					// No separator is inserted before SW_3D, so q.data_folder must already end
					// with one. With folder "D:\d\", sep "\" and i 3 this gives
					// "D:\d\SW_3D\3D_XYt_ri.3".
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XYt_ri.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XYt_ir.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XYt_ii.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
				} catch (Exception error) {
					if (gp.log_on) util.log_error("MenuProcessing3D_Free_Planes_Click()"+error.Message);
				}
			}
			for (int i=0; i<q_f2.TD; i++) {
				try {
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XZt_ri.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XZt_ir.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
					TestInfo=new FileInfo(string.Format("{0}SW_3D{1}3D_XZt_ii.{2}",q.data_folder,sep,i));
					TestInfo.Delete();
				} catch (Exception error) {
					if (gp.log_on) util.log_error("MenuProcessing3D_Free_Planes_Click()"+error.Message);
				}
			}
			StatusStripLabel2.Text="Imaginary planes on disk deleted";
			StatusStrip.Refresh();
		}

		/// <summary>
		/// Sets the indirect axis frequency from the direct one, F1 in mode 0 and F2 in mode 1, and
		/// re-references it with auto_ref_ind. With q.SF 600 the new SF is 600 × 0.101329118 ≈
		/// 60.797. Any other mode leaves everything unchanged.
		/// </summary>
		private void Reference3D_15N_D2O_Click(object sender, EventArgs e) {
			if (gp.mode_3D==0) {
                q_f1.SF = q.SF * 0.101329118;
				util_2D.auto_ref_ind(gp,p_f1,q_f1);
				DrawingPanel.Invalidate();
			} else if (gp.mode_3D==1) {
                q_f2.SF = q.SF * 0.101329118;
				util_2D.auto_ref_ind(gp,p_f2,q_f2);
				DrawingPanel.Invalidate();
			}
		}

		/// <summary>
		/// Same as the 15N command with factor 0.25144953, so q.SF 600 gives about 150.870.
		/// </summary>
		private void Reference3D_13C_D2O_Click(object sender, EventArgs e) {
			if (gp.mode_3D==0) {
                q_f1.SF = q.SF * 0.25144953;
				util_2D.auto_ref_ind(gp,p_f1,q_f1);
				DrawingPanel.Invalidate();
			} else if (gp.mode_3D==1) {
                q_f2.SF = q.SF * 0.25144953;
				util_2D.auto_ref_ind(gp,p_f2,q_f2);
				DrawingPanel.Invalidate();
			}
		}

		/// <summary>
		/// Copies q.SF unchanged into the indirect axis before re-referencing it.
		/// </summary>
		private void Reference3D_Homonuclear_Click(object sender, EventArgs e) {
			if (gp.mode_3D==0) {
                q_f1.SF = q.SF;
				util_2D.auto_ref_ind(gp,p_f1,q_f1);
				DrawingPanel.Invalidate();
			} else if (gp.mode_3D==1) {
                q_f2.SF = q.SF;
				util_2D.auto_ref_ind(gp,p_f2,q_f2);
				DrawingPanel.Invalidate();
			}
		}

	#endregion

    #region Print and metafile generation support

        /// <summary>
        /// The new PrintDocument copies the settings from print_util.master_pdoc, so choices made
        /// in Page Setup apply. The page handler is attached only after the dialog returns OK, so
        /// cancelling prints nothing.
        /// </summary>
        private void MenuFilePrint_Click(object sender, EventArgs e) {
            PrintDocument pdoc = new PrintDocument();
            if (gp.log_on) {util.log_error("document created"+pdoc.ToString());}
            pdoc.DefaultPageSettings=print_util.master_pdoc.DefaultPageSettings;
            if (gp.log_on) {util.log_error("Default page settings set");}
            PrintDialog pdialog=new PrintDialog();
            pdialog.Document=pdoc;
            if (gp.log_on) {util.log_error("Print Dialog created");}
            // use_exdialog switches the print dialog to its extended style.
            if (use_exdialog) pdialog.UseEXDialog=true;
            if (pdialog.ShowDialog()==DialogResult.OK) {
                try {
                    pdoc.PrintPage+=new PrintPageEventHandler(this.PrintAPage);
                    if (gp.log_on) {util.log_error("PrintPageEventHandler created");}
                    pdoc.Print();
                    if (gp.log_on) {util.log_error("page printed");}
                } catch (Exception error) {
                    MessageBox.Show(string.Format("Error printing file. Corrupt driver?\n{0}",error.Message),"SpinWorks 4",					
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    util.log_error("Error printing file. Corrupt driver?");
                    util.log_error("     "+error.Message);
                }
            }
        }

        /// <summary>
        /// The page handler is attached before the preview is shown because the preview dialog
        /// renders by printing the document itself, through PrintAPage.
        /// </summary>
        private void MenuFilePrintPreview_Click(object sender, EventArgs e) {
            PrintDocument pdoc=new PrintDocument();
            pdoc.DefaultPageSettings=print_util.master_pdoc.DefaultPageSettings;
            pdoc.PrintPage+=new PrintPageEventHandler(this.PrintAPage);			
            PrintPreviewDialog pdialog=new PrintPreviewDialog();
            pdialog.Document=pdoc;
            pdialog.ShowDialog();
            pdialog.Dispose();
        }

        /// <summary>
        /// Page Setup edits print_util.master_pdoc directly, and that is the object print and
        /// preview copy their defaults from.
        /// </summary>
        private void MenuFilePageSetup_Click(object sender, EventArgs e) {
            PageSetupDialog pssetup=new PageSetupDialog();
            pssetup.Document=print_util.master_pdoc;
            pssetup.ShowDialog();
            pssetup.Dispose();
        }

        /// <summary>
        /// Writes the current page as an enhanced metafile, drawn on a pixel page at scale 5
        /// through the Graphics overload of PrintAPage. Cancelling the file dialog returns before
        /// anything is created.
        /// </summary>
        private void MenuEditCopyMFtoFile_Click(object sender, EventArgs e) {
            SaveFileDialog psaveas=new SaveFileDialog();
            psaveas.InitialDirectory=q.data_folder;
            psaveas.Filter="Windows EMF (*.emf)|*.emf";
            psaveas.AddExtension=true;
            psaveas.Title="Save Spectrum Metafile As:";
            if (psaveas.ShowDialog()==DialogResult.Cancel) {return;}
            Graphics gr;
            Metafile mf;
            // The form's device context serves only as the reference device that gives the
            // metafile its resolution and frame. It is released, and its graphics disposed, before
            // drawing starts.
            gr=this.CreateGraphics();
            IntPtr hdc=gr.GetHdc();
            mf=new Metafile(psaveas.FileName,hdc); //create a Windows enhanced metafile for disk access
            gr.ReleaseHdc(hdc);
            gr.Dispose();
            // Drawing goes into a graphics opened on the metafile. That graphics is disposed
            // before the metafile so the recording is finished first.
            gr=Graphics.FromImage(mf);
            gr.Clear(Color.White);
            gr.PageUnit=GraphicsUnit.Pixel;
            this.PrintAPage(sender,gr);
            gr.Dispose();
            mf.Dispose();
            psaveas.Dispose();
            if (gp.log_on) {util.log_error("metafile written to: "+psaveas.FileName);}
        }

        /// <summary>
        /// Builds the same metafile in a memory stream and places it on the clipboard through the
        /// .NET Clipboard. A failure while opening the drawing surface or setting the clipboard
        /// shows the message, releases the metafile and stream, and returns.
        /// </summary>
        private void MenuEditCopyMFtoClipboard_Click(object sender, EventArgs e) {
            Graphics gr;
            Metafile mf;
            gr=this.CreateGraphics();
            IntPtr hdc=gr.GetHdc();
            MemoryStream mstrm=new MemoryStream();
            mf=new Metafile(mstrm,hdc); //create a metafile in memory. it also works out the size for us
            gr.ReleaseHdc(hdc);
            gr.Dispose();
            try {
                gr=Graphics.FromImage(mf);
            } catch (Exception error) {
                MessageBox.Show(error.Message);
                mf.Dispose();
                mstrm.Dispose();
                return;
            }
            gr.Clear(Color.White);
            gr.PageUnit=GraphicsUnit.Pixel;
            this.PrintAPage(sender,gr);
            try {
                // The second argument true asks the clipboard to keep the data after the program
                // exits.
                Clipboard.SetDataObject(mf,true);
            } catch (Exception error) {
                MessageBox.Show(error.Message);
                gr.Dispose();
                mf.Dispose();
                mstrm.Dispose();
                return;
            }
            gr.Dispose();
            mf.Dispose();
            mstrm.Dispose();
            if (gp.log_on) {util.log_error("metafile written to .NET clipboard ");}
        }

        /// <summary>
        /// Same memory metafile as the .NET clipboard export, but handed to ClipboardMetafileHelper
        /// with the form's window handle. The recording graphics is disposed before the hand-over
        /// so the metafile is complete.
        /// </summary>
        private void MenuEditCopyMFtoClipboardWin32_Click(object sender, EventArgs e) {
            Graphics gr;
            Metafile mf;
            gr=this.CreateGraphics();
            IntPtr hdc=gr.GetHdc();
            MemoryStream mstrm=new MemoryStream();
            mf=new Metafile(mstrm,hdc); //create a metafile in memory. it also works out the size for us
            gr.ReleaseHdc(hdc);
            gr.Dispose();
            gr=Graphics.FromImage(mf);
            gr.Clear(Color.White);
            gr.PageUnit=GraphicsUnit.Pixel;
            this.PrintAPage(sender,gr);
            gr.Dispose();
            ClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle,mf);
            mf.Dispose();
            mstrm.Dispose();
            if (gp.log_on) {util.log_error("metafile written to Win32 clipboard ");}
        }

        /// <summary>
        /// Printer and preview path: display modes 0 and 3 go to the 1D page and every other mode
        /// to the 2D page, both using the default millimetre units and scale 1.
        /// </summary>
        private void PrintAPage(Object Sender, System.Drawing.Printing.PrintPageEventArgs e) {
            if (gp.display_mode==0 || gp.display_mode==3) {
                do_print_1D(e.Graphics);
            } else {
                do_print_2D(e.Graphics);
            }
        }

        /// <summary>
        /// Metafile path: the same choice of page, but on the pixel page set by the caller with
        /// every size multiplied by 5.
        /// </summary>
        private void PrintAPage(Object Sender, System.Drawing.Graphics gr_mf) {
            if (gp.display_mode==0 || gp.display_mode==3) {
                this.do_print_1D_MF(gr_mf,5);
            } else {
                this.do_print_2D_MF(gr_mf,5);
            }
        }

        /// <summary>
        /// Draws the 1D page in the given page unit (millimetres unless the caller gives another),
        /// pens and fonts times scale. Later calls draw over earlier ones: spectra, stacked
        /// traces, insets, integrals, axis, frame, title, parameters, peak labels.
        /// </summary>
        private void do_print_1D(System.Drawing.Graphics gr, float scale=1, GraphicsUnit unit=GraphicsUnit.Millimeter) {
            Pen spect_pen,sim_pen, integ_pen, axis_pen;
            Font axis_font,title_font,par_font,integ_font,peak_font;
            data_par mod_p=new data_par();
            gr.PageUnit=unit;
            // Pen widths scale with the output, so a thickness of 0.2 at scale 5 becomes a 1-pixel
            // line on the metafile page.
            spect_pen=new Pen(gp.print_spect_colour,gp.spect_pen_thickness*scale);
            sim_pen=new Pen(gp.print_sim_colour,  gp.spect_pen_thickness*scale);
            integ_pen=new Pen(gp.print_integ_colour,  gp.spect_pen_thickness*scale);
            axis_pen=new Pen(gp.print_axis_colour,(float)0.2*scale);
            axis_font=new Font("Verdana",(float)gp.axis_font_height*scale,FontStyle.Regular,unit);
            title_font=new Font("Verdana",(float)gp.title_font_height*scale,FontStyle.Regular,unit);
            par_font=new Font("Verdana",(float)gp.par_font_height*scale,FontStyle.Regular,unit);
            integ_font=new Font("Verdana",(float)gp.integ_font_height*scale,FontStyle.Regular,unit);
            peak_font=new Font("Verdana",(float)gp.peak_font_height*scale,FontStyle.Regular,unit);
            // This converts screen units to page units, for example plot_ysize 180 over
            // dysize 600 gives 0.3.
            double scaley = gp.plot_ysize/gp.dysize;
            // scalex converts screen widths in the same way and is applied to the stacked-trace
            // width when stack_x_size_auto is off.
            double scalex = gp.plot_xsize/gp.dxsize;
            // Only 3D data in XY mode takes its axis parameters from F2; everything else,
            // including 1D data, uses a clone of F1.
            if ((q.data_mode==(int)modes.MODE_3D)  &&  (gp.mode_3D ==(int)modes_3D.XY))  mod_p=(data_par)q_f2.Clone();
            else mod_p=(data_par)q_f1.Clone();

            double y_start;
                // When integral values are printed, y_start raises the spectra by 10 units,
                // presumably to leave room for those values.
                if (gp.plot_integral_values && gp.n_integrals!=0) y_start=10; else y_start=0;

			int NumPoints;
			double Threshold;

			// NumPoints counts the data points between freq1 and freq2. With offset 5000, freq1
			// 4000, freq2 1000 and hzperpt 0.1 it is |10000 − 40000| = 30000, so Threshold is
			// 0.02. Above 40000 points it becomes 0.10.
			NumPoints=Math.Abs((int)((q.offset-gp.freq1)/q.hzperpt)-(int)((q.offset-gp.freq2)/q.hzperpt));
			if (NumPoints>40000) Threshold=0.10;
			else Threshold=0.02;


            if (gp.plot_spectrum && gp.data_array!=null) {
                print_util.print_spect(gr,spect_pen,gp.freq1,gp.freq2,gp.expt_scale*scaley,
                    (gp.expt_y_offset-gp.axis_offset)*scaley+y_start,
                    gp.data_array,
					Threshold,
                    gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);
            }
            // The imaginary part is drawn only in the single complex display, shifted by 300
            // screen units before scaling so it sits apart from the real part.
            if (gp.plot_spectrum && gp.i_data_array!=null && (gp.display_mode==(int)disp_mode.SINGLECOMPLEX)) {
                print_util.print_spect(gr,spect_pen,gp.freq1,gp.freq2,gp.expt_scale*scaley,
                    (gp.expt_y_offset-gp.axis_offset+300)*scaley+y_start,
                    gp.i_data_array,
					Threshold,
                    gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);
            }
            if (gp.plot_simulated && gp.calc_array!=null) {
                print_util.print_spect(gr,sim_pen,gp.freq1,gp.freq2,gp.calc_scale*scaley,
                    (gp.calc_y_offset-gp.axis_offset)*scaley+y_start,
                    gp.calc_array,
					Threshold,
                    gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);
            }
			//PlotStacked
            for (int i=0; i<gp.n_traces; i++) {
                // Each stacked trace gets its own pen, 1.5 times wider when its colour is not
                // black.
                Pen trace_pen=new Pen(gp.stack_trace[i].print_color,gp.spect_pen_thickness*scale);
                //make thicker pen if black is not chosen
                if (gp.stack_trace[i].print_color!=Color.Black) trace_pen.Width=(float)gp.spect_pen_thickness*1.5f*scale;
                string tmp;
                // The label type picks the trace label: 0 gives the number i+1, 1 the trace title,
                // 2 its folder, and any other value an empty label.
                if (gp.stack_label_type==0) tmp=string.Format("{0}",i+1);
                else if (gp.stack_label_type==1) tmp=gp.stack_trace[i].title;
                else if (gp.stack_label_type==2) tmp=gp.stack_trace[i].folder;
                else tmp="";
                int n_off;
                // When the main spectrum is plotted, the first trace moves up one full step. With
                // stack_y_offset 50 and plot_spectrum set, trace 0 sits 50 units above the
                // spectrum.
                if (!gp.plot_spectrum) n_off=i;
                else n_off=i+1;
                {
					// Threshold is recomputed from each trace's own offset and hzperpt. This
					// overwrites the value the main spectra used, so later code sees the value for
					// the last trace.
					NumPoints=Math.Abs((int)((gp.stack_trace[i].offset-gp.freq1)/gp.stack_trace[i].hzperpt)-(int)((gp.stack_trace[i].offset-gp.freq2)/gp.stack_trace[i].hzperpt));
					if (NumPoints>40000) Threshold=0.10; else Threshold=0.02;
				}
		                // This print_spect overload takes the trace object and its label. Its
		                // sizes, offsets and threshold are multiplied by scale here, where the
		                // main-spectrum calls pass scale as a separate argument.
		                print_util.print_spect(gr,trace_pen,gp.freq1,gp.freq2,gp.stack_trace[i].yscale*scaley*scale,
                        ((gp.expt_y_offset+gp.stack_y_offset*n_off-gp.axis_offset)*scaley+y_start)*scale,
                        gp.stack_trace[i],
						Threshold*scale,
                        (gp.stack_x_size_auto?gp.plot_xsize:gp.stack_x_size*scalex)*scale,gp.plot_ysize*scale,
                        (gp.plot_xoffset+gp.stack_x_offset*n_off*scaley)*scale,gp.plot_yoffset*scale,
                        (string)tmp,
                        gp);
            }

			//the inset boxes
            for (int i=0; i<gp.n_boxes; i++) {
                // Each active inset redraws gp.data_array over its own frequency range, with its
                // own yscale and page rectangle, placed relative to the main plot offset.
                if (gp.print_inset_box[i].active) {
                    print_util.print_spect(gr,spect_pen,gp.print_inset_box[i].freq1,gp.print_inset_box[i].freq2,gp.print_inset_box[i].yscale*scaley,
                        (gp.expt_y_offset-gp.axis_offset)*scaley+y_start,
                        gp.data_array,
                        0.03,
                        gp.print_inset_box[i].page_width,gp.print_inset_box[i].page_height,
                        gp.plot_xoffset+gp.print_inset_box[i].page_x,gp.plot_yoffset+gp.print_inset_box[i].page_y,scale,gp,q);
                    if (gp.plot_simulated && gp.calc_array!=null) {
                        print_util.print_spect(gr,sim_pen,gp.print_inset_box[i].freq1,gp.print_inset_box[i].freq2,gp.print_inset_box[i].calc_yscale*scaley,
                            (gp.calc_y_offset-gp.axis_offset)*scaley+y_start,
                            gp.calc_array,
                            0.02,
                            gp.print_inset_box[i].page_width,gp.print_inset_box[i].page_height,
                            gp.plot_xoffset+gp.print_inset_box[i].page_x,gp.plot_yoffset+gp.print_inset_box[i].page_y,scale,gp,q);
                    }
                    // Inset integrals are scaled by the ratio of inset yscale to expt_scale, so
                    // they grow with the inset's magnification.
                    if (gp.n_integrals!=0) {
                        print_util.print_integ(gr,integ_pen,integ_font,gp.print_inset_box[i].freq1,gp.print_inset_box[i].freq2,
                            gp.integ_scale*scaley*(gp.print_inset_box[i].yscale/gp.expt_scale),gp.expt_y_offset*scaley,
                            gp.print_inset_box[i].page_width,gp.print_inset_box[i].page_height,
                            gp.plot_xoffset+gp.print_inset_box[i].page_x,gp.plot_yoffset+gp.print_inset_box[i].page_y,scale,gp,q);
                    }
                    for (int j=0; j<gp.n_traces; j++) {
                        Pen inset_pen=new Pen(gp.stack_trace[j].print_color,0.1f*scale);
                        string inset_label;
                        if (gp.stack_label_type==0) inset_label=string.Format("{0}",j+1);
                        else if (gp.stack_label_type==1) inset_label=gp.stack_trace[j].title;
                        else if (gp.stack_label_type==2) inset_label=gp.stack_trace[j].folder;
                        else inset_label="";
                        if (gp.stack_trace[j]!=null) {
                            // In insets the traces stack in reverse: trace j is offset by
                            // n_traces−j steps, so trace 0 sits highest. The thin pen is 0.1 times
                            // scale.
                            print_util.print_spect(gr,inset_pen,gp.print_inset_box[i].freq1,gp.print_inset_box[i].freq2,gp.stack_trace[j].yscale*scaley*scale,
                                ((gp.expt_y_offset+gp.stack_y_offset*(gp.n_traces-j)-gp.axis_offset)*scaley+y_start)*scale,
                                gp.stack_trace[j],
                                0.0,
                                gp.print_inset_box[i].page_width*scale,gp.print_inset_box[i].page_height*scale,
                                (gp.plot_xoffset+gp.stack_x_offset*(gp.n_traces-j)*scaley+gp.print_inset_box[i].page_x)*scale,(gp.plot_yoffset+gp.print_inset_box[i].page_y)*scale,
                                inset_label,
                                gp);
                        }
                    }
                    if (gp.plot_axis) {
                        print_util.print_axis(gr,axis_pen,axis_font,gp.print_inset_box[i].freq1,gp.print_inset_box[i].freq2,
                            gp.print_inset_box[i].page_width,gp.print_inset_box[i].page_height,
                            gp.plot_xoffset+gp.print_inset_box[i].page_x,gp.plot_yoffset+gp.print_inset_box[i].page_y,scale,gp,q,mod_p);
                    }
                    //the magnification of the inset
                    string scale_label;
                    // The magnification label uses 2 decimals from 10 upward, 3 from 1 up to 10,
                    // and 4 below 1. yscale 25 over expt_scale 2 gives "X 12.50 ", and a ratio of
                    // 0.5 gives "X 0.5000 ".
                    double ratio=gp.print_inset_box[i].yscale/gp.expt_scale;
                    if (ratio>=10) scale_label=string.Format(num_format,"X {0:F2} ",ratio);
                    else if (ratio<10 && ratio>=1) scale_label=string.Format(num_format,"X {0:F3} ",ratio);
                    else scale_label=string.Format(num_format,"X {0:F4} ",ratio);
                    // The label is drawn at the inset's left edge, 15 units below page_y.
                    gr.DrawString(scale_label,axis_font,Brushes.Black,(float)((gp.plot_xoffset+gp.print_inset_box[i].page_x)*scale),(float)((gp.print_inset_box[i].page_y+15.0)*scale));
                }
            }

			//the integrals
            if (gp.n_integrals!=0) {
                print_util.print_integ(gr,integ_pen,integ_font,gp.freq1,gp.freq2,gp.integ_scale*scaley,gp.expt_y_offset*scaley,
                    gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);
            }
			//The axis
            if (gp.plot_axis) {
                // Display mode 0 draws a frequency axis. Mode 3, the other mode that reaches this
                // page, draws the FID axis with sizes already multiplied by scale.
                if (gp.display_mode==0) {
                    print_util.print_axis(gr,axis_pen,axis_font,gp.freq1,gp.freq2,gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q,mod_p);
                } else {
                    print_util.print_fid_axis(gr,axis_pen,axis_font,gp.freq1,gp.freq2,gp.plot_xsize*scale,gp.plot_ysize*scale,gp.plot_xoffset*scale,gp.plot_yoffset*scale,gp,q);
                }
            }
			//the virtual plot area
            if (gp.plot_frame)  gr.DrawRectangle(axis_pen,(float)gp.plot_xoffset*scale,(float)gp.plot_yoffset*scale,(float)gp.plot_xsize*scale,(float)gp.plot_ysize*scale);
			//the title
            if (gp.plot_title_flag) gr.DrawString(String.Format("SpinWorks 4: {0}",gp.plot_title),title_font,Brushes.Black,((float)gp.plot_xoffset+1)*scale,(float)(gp.plot_yoffset-gp.title_font_height-1)*scale);
			//the experimental parameters
            if (gp.plot_parameters) print_util.print_parameters(gr,par_font,gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);
			//the peak labels
            if (gp.plot_peak_labels) print_util.print_peaks(gr,spect_pen,peak_font,gp.freq1,gp.freq2,gp.plot_xsize,gp.plot_ysize,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q);

            // Releases the pens and fonts created at the start of the page, after all drawing is
            // done.
            spect_pen.Dispose();
            axis_pen.Dispose();
            axis_font.Dispose();
            title_font.Dispose();
            par_font.Dispose();
            integ_font.Dispose();
        }

        /// <summary>
        /// Draws the 2D page: contours, both axes, optional projection traces, frame, title and
        /// parameters. Each active trace takes a 40-unit margin out of the plot area, and rotate_2D
        /// swaps which axis carries which dimension.
        /// </summary>
        private void do_print_2D(System.Drawing.Graphics gr, float scale=1, GraphicsUnit unit=GraphicsUnit.Millimeter) {
            Pen axis_pen,spect_pen,pos_pen,neg_pen;
            Font axis_font,title_font,par_font;
            double yoff, xoff, px, py;

            // With plot_xsize 250, the F1 trace on and no rotation, xoff is 40 and px is 210.
            // Rotation moves the F2 trace margin onto x and the F1 margin onto y.
            if (gp.rotate_2D) {
                if (gp.f2_trace_on) xoff=40; else xoff=0;
                if (gp.f1_trace_on) yoff=40; else yoff=0;
            } else {
                if (gp.f2_trace_on) yoff=40; else yoff=0;
                if (gp.f1_trace_on) xoff=40; else xoff=0;
            }

            px=gp.plot_xsize-xoff;
            py=gp.plot_ysize-yoff;
            gr.PageUnit=unit;
            // spect_pen and the red pos_pen go to the contour routine. neg_pen, in the print
            // spectrum colour, draws the projection traces.
            spect_pen=new Pen(Color.Black,gp.spect_pen_thickness*scale);
            pos_pen=new Pen(Color.Red,  gp.spect_pen_thickness*scale);
            neg_pen=new Pen(gp.print_spect_colour,  gp.spect_pen_thickness*scale);
            axis_pen=new Pen(gp.print_axis_colour,(float)0.2*scale);
            axis_font=new Font("Verdana",(float)gp.axis_font_height*scale,FontStyle.Regular,unit);
            title_font=new Font("Verdana",(float)gp.title_font_height*scale,FontStyle.Regular,unit);
            par_font=new Font("Verdana",(float)gp.par_font_height*scale,FontStyle.Regular,unit);

			data_par mod_p=new data_par();
            // Axis parameters come from F2 only for 3D data in XY mode, and from F1 otherwise, as
            // on the 1D page.
            if ((q.data_mode==(int)modes.MODE_3D)  &&  (gp.mode_3D==(int)modes_3D.XY))  mod_p=(data_par)q_f2.Clone();
            else mod_p=(data_par)q_f1.Clone();

			// Rotation swaps the axis ranges: the x axis then shows freq1_indirect to
			// freq2_indirect and the y axis the direct range.
			if (gp.rotate_2D)
                print_util_2D.print_2D_contour_rotated(gr,spect_pen,pos_pen,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
			else
                print_util_2D.print_2D_contour(gr,spect_pen,pos_pen,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
			if (gp.rotate_2D) {
                print_util.print_axis(gr,axis_pen,axis_font,gp.freq1_indirect,gp.freq2_indirect,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
                print_util_2D.print_y_axis(gr,axis_pen,axis_font,gp.freq1,gp.freq2,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
			} else {
                print_util.print_axis(gr,axis_pen,axis_font,gp.freq1,gp.freq2,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
                print_util_2D.print_y_axis(gr,axis_pen,axis_font,gp.freq1_indirect,gp.freq2_indirect,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset+yoff,scale,gp,q,mod_p);
            }

            // Projection traces are drawn in their margins, shifted out from the plot by
            // trace_offset, with their scale multiplied by 4.2 and a fixed threshold of 0.1.
            if (gp.f2_trace_on) {
                if (!gp.rotate_2D)
                    print_util_2D.print_spect_f2(gr,neg_pen,gp.freq1,gp.freq2,gp.f2_trace_scale*4.2,gp.f2_trace,.1,px,yoff,
                        gp.plot_xoffset+xoff,gp.plot_yoffset-gp.trace_offset,scale,gp);
                else
                    print_util_2D.print_spect_f2_rotated(gr,neg_pen,gp.freq1,gp.freq2,gp.f2_trace_scale*4.2,gp.f2_trace,.1,py,xoff,
                        gp.plot_yoffset+yoff,gp.plot_xoffset-gp.trace_offset,scale,gp);
            }
            if (gp.f1_trace_on) {
                if (!gp.rotate_2D)
                    print_util_2D.print_spect_f1(gr,neg_pen,gp.freq1_indirect,gp.freq2_indirect,gp.f1_trace_scale*4.2,gp.f1_trace,.1,py,xoff,
                        yoff+gp.plot_yoffset,gp.plot_xoffset-gp.trace_offset,scale,gp);
                else
                    print_util_2D.print_spect_f1_rotated(gr,neg_pen,gp.freq1_indirect,gp.freq2_indirect,gp.f1_trace_scale*4.2,gp.f1_trace,.1,px,yoff,
                        xoff+gp.plot_xoffset,gp.plot_yoffset-gp.trace_offset,scale,gp);
            }
			//the virtual plot area
            if (gp.plot_frame)  gr.DrawRectangle(axis_pen,(float)(gp.plot_xoffset+xoff)*scale,(float)(gp.plot_yoffset+yoff)*scale,(float)px*scale,(float)py*scale);
			//the title
            if (gp.plot_title_flag) gr.DrawString(String.Format("SpinWorks 4: {0}",gp.plot_title),title_font,Brushes.Black,((float)gp.plot_xoffset+1)*scale,(float)(gp.plot_yoffset-gp.title_font_height-1)*scale);
			//the experimental parameters
            if (gp.plot_parameters) {
                // With parameters_right set, the parameter block is positioned from the plot's
                // left edge plus the trace margin. Otherwise it is positioned from the plain plot
                // offset.
                if (gp.parameters_right)
                    print_util_2D.print_parameters_2D_right(gr,par_font,px,py,gp.plot_xoffset+xoff,gp.plot_yoffset,scale,gp,q,mod_p);
                else
                    print_util_2D.print_parameters_2D(gr,par_font,px,py,gp.plot_xoffset,gp.plot_yoffset,scale,gp,q,mod_p);
            }
		
            spect_pen.Dispose();
            pos_pen.Dispose();
            axis_pen.Dispose();
            axis_font.Dispose();
            title_font.Dispose();
            par_font.Dispose();
        }

        /// <summary>
        /// The pages of do_print_1D and do_print_2D for the metafile exports: the caller has set a
        /// pixel page, and every size, pen and font is scale times its millimetre value.
        /// </summary>
        private void do_print_1D_MF(System.Drawing.Graphics gr, float scale) {
            // Both metafile wrappers draw the same pages as printing, but in pixel units at the
            // caller's scale.
            do_print_1D(gr,scale,GraphicsUnit.Pixel);
        }

        private void do_print_2D_MF(System.Drawing.Graphics gr, float scale) {
            do_print_2D(gr,scale,GraphicsUnit.Pixel);
        }

    #endregion  

        /// <summary>
        /// Fills the deconvolution dialog from the 1-based peak index it holds. Indexes below 1 or
        /// above gp.n_decon_peaks return with the fields unchanged.
        /// </summary>
        private void index_changed(object sender, EventArgs e) {
            DeconDialog decon=(DeconDialog)sender;
            if ((decon.index<1) || (decon.index>gp.n_decon_peaks)) return;
            // The frequency shown is freq divided by q.SF to three decimals, so freq 1200 with SF
            // 400 displays "3.000".
            decon.frequency=string.Format(num_format,"{0:F3}",gp.decon_peaks[decon.index-1].freq/q.SF);
            decon.amplitude=string.Format(num_format,"{0:F2}",gp.decon_peaks[decon.index-1].intensity);
            decon.width=string.Format(num_format,"{0:F2}",gp.decon_peaks[decon.index-1].width);
            decon.gauss=string.Format(num_format,"{0:F2}",gp.decon_peaks[decon.index-1].gauss);
        }

	}
	#endregion
}
