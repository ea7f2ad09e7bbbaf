namespace SpinWorks
{
	using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

	/// <summary>
	/// OK and Cancel return their DialogResult from ShowDialog without click handlers. desired_freq
	/// returns the raw text, unparsed.
	/// </summary>
	public class FieldConverter : Form
	{
        public FieldConverter()
        {

            InitializeComponent();
        }

        public string curr_freq
        {

            set
            {

                CurrFreqTextBox.Text = value;

            }
        }
        
               
        public string desired_freq
        {
            get
            {

                return this.DesiredFreqTextBox.Text.ToString();

            }

            set
            {

                DesiredFreqTextBox.Text = value;
 
            }

        }



        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {

            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpinWorks.FieldConverter));



            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.CurFreqLabel = new System.Windows.Forms.Label();
            this.DesiredFreqLabel = new System.Windows.Forms.Label();
            this.DesiredFreqTextBox = new System.Windows.Forms.TextBox();
            this.CurrFreqTextBox = new System.Windows.Forms.TextBox();

            this.SuspendLayout();

            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(255)))), ((System.Int32)(((System.Byte)(192)))), ((System.Int32)(((System.Byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(124, 88);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(192)))), ((System.Int32)(((System.Byte)(255)))), ((System.Int32)(((System.Byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(205, 88);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.CurFreqLabel.AutoSize = true;
            this.CurFreqLabel.ForeColor = System.Drawing.Color.Black;
            this.CurFreqLabel.Location = new System.Drawing.Point(12, 21);
            this.CurFreqLabel.Name = "CurFreqLabel";
            this.CurFreqLabel.Size = new System.Drawing.Size(157, 13);
            this.CurFreqLabel.TabIndex = 7;
            this.CurFreqLabel.Text = "Current Transmitter Freq. (MHz):";
            this.DesiredFreqLabel.AutoSize = true;
            this.DesiredFreqLabel.ForeColor = System.Drawing.Color.Black;
            this.DesiredFreqLabel.Location = new System.Drawing.Point(10, 53);
            this.DesiredFreqLabel.Name = "DesiredFreqLabel";
            this.DesiredFreqLabel.Size = new System.Drawing.Size(159, 13);
            this.DesiredFreqLabel.TabIndex = 8;
            this.DesiredFreqLabel.Text = "Desired Transmitter Freq. (MHz):";
            this.DesiredFreqTextBox.Location = new System.Drawing.Point(180, 46);
            this.DesiredFreqTextBox.Name = "DesiredFreqTextBox";
            this.DesiredFreqTextBox.Size = new System.Drawing.Size(100, 20);
            this.DesiredFreqTextBox.TabIndex = 9;
            this.CurrFreqTextBox.Location = new System.Drawing.Point(180, 14);
            this.CurrFreqTextBox.Name = "CurrFreqTextBox";
            this.CurrFreqTextBox.Size = new System.Drawing.Size(100, 20);
            this.CurrFreqTextBox.TabIndex = 10;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(192)))), ((System.Int32)(((System.Byte)(192)))), ((System.Int32)(((System.Byte)(255)))));
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.Add(this.CurrFreqTextBox);
            this.Controls.Add(this.DesiredFreqTextBox);
            this.Controls.Add(this.DesiredFreqLabel);
            this.Controls.Add(this.CurFreqLabel);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FieldConverter";
            this.Text = "Field Converter Dialog";

            this.ResumeLayout(false);
            this.PerformLayout();

        }


		#endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label CurFreqLabel;
        private System.Windows.Forms.Label DesiredFreqLabel;
        private System.Windows.Forms.TextBox DesiredFreqTextBox;
        private System.Windows.Forms.TextBox CurrFreqTextBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {

                components.Dispose();
            }

            base.Dispose(disposing);
        }

    } // class FieldConverter

    /// <summary>
    /// Every field is a value type or a string, so the shallow Clone leaves the copy with no shared
    /// mutable state.
    /// </summary>
    public class data_par : ICloneable
	{
		/***************************************/
		/* bruker parameter members  begin     */
		/***************************************/
		public int 		AQ_mod;
		public int 		AQORDER;
		public int 		BYTORDA;
		public int 		BYTORDP;
		public int 		DTYPA;
		public int 		DECIM;
		public int 		DIGMOD;
		public int 		DSPFIRM;
		public int 		DSPFVS;
		public double 	GRPDLY;
		public double 	GB;
		public double 	LB;
		public int 		MC2;
		public int 		FnMODE;    // undefined:0, States:1, TPPI:2, States-TPPI:3, - echo-antiecho:4
		public int 		NS;
		public double  OFFSET;
		public double   PHC0;
		public double 	PHC1;
		public int 		PH_mod;
		public bool 		REVERSE;
		public int 		SI;
		public double 	SF;		       // transmitter frequency (spectrometer frequency) 
		public double  SFO1;
		public double  SFO2;
		public double  SFO3;
		public int 		SSB;		
		public double   SW;				// sample width in ppm
		public double   SW_Hz;			// sample width in Hz
		public int 		TD;				// number of complex points (sets of 2 real+imag pts)
		public int 		td_eff;			// effective TD - useful for zero filling TD, zero filling TD_f1 
										// independently, (also after linear prediction in the indirect dim)
		public int 		WDW;
		public double  mq_spin;			// triple quantum spin frequency in Hz.
		public int 		mq_quantum;		// multiple quantum (e.g. 3 for 3Q, 5 for 5Q .. etc.)
		public double  mq_shear_angle; // shear angle in degrees


		/***************************************/
		/* denatured bruker parameter members  */
		/***************************************/

		public int 		data_type;			/*  V_IMAGE, V_XREC, V_4TI_IMAGE, V_4TI_XREC,
											 *  V_CLONE, V_2TI_IMAGE, and V_2TI_XREC
											 *  guaranteed to be good only after 
											 *  view_aspects(), not load_par(). 
											 */

		public int 		data_mode;			/*  MAGNITUDE, COMPLEX, 
											 *  CONJ_2DFT, CONJ_4DFT,
											 *  ALTERNATE_PHASE, TPPI,
											 *  CONJ_ECHO_2DFT, CONJ_2DFT
											 *  guaranteed to be good only after 
											 *  view_aspects(), not load_par(). 
											 */
		public int		 	domain_type;		/* TIME or FREQUENCY */
		public int 			aq_mode;			/* quadrature or magnitude */

		public int 			varian_array;		/* whether varian has array set */
		public int 			nblocks;			/* # of blocks in datafile */

		public double		offset;
		public double		hzperpt;
		public double		dwell;
		public double 		ssb;
		public double	 	fcor;

		public bool 		fid_bias;

		public int 			left_shift;
		public int 			cls;

		// linear prediction
		public int 			lp;
		public int 			lp_coef; 
		public int 			lp_pred;
		public int 			lp_input;
		public double  		lp_cutoff;
		public bool 		lp_polish;

		// time domain filtering
		public int 			filter_type;
		public int 			filter_points;

		// baseline
		public int 			baseline_filter;
		public double 		baseline_thresh;
		public double 		baseline_lambda;

		// parameter handling
		public int 			ex_no, pro_no;
		public bool 		field_converted;
		public bool 		simpson_referenced;

		// path & title handling
		public string		data_path;
		public string		par_path;
		public string		data_folder;
		public string		titlepath;
		public string 		pulse_sequence;
		public string 		NUC1;
		public string 		INSTRUM;
		public int 			jcamp_dx_comp;

		// constructor
		public data_par()
		{
			// SF and SFO1 start slightly apart on purpose, and dwell is computed from SFO1, not
			// SF.
			SF  				= 499.9975;
			SFO1                = 500.0;
			SI  				= 16384;
			TD  				= 1024;
			td_eff  			= 1024;
			SW  				= 10;
			SW_Hz  				= 5000;
			// SW in ppm times SFO1 in MHz gives Hz: 10 * 500 = 5000, matching SW_Hz, so dwell is
			// 2e-4 s.
			dwell  				= 1.0 / (SFO1 * SW);
			PH_mod  			= 0;
			WDW  				= 1;
			mq_spin 			= 1.5;
			mq_quantum 			= 3;
			mq_shear_angle 		= 0;
			// Uses the literal 5000 rather than SW_Hz, so the two must change together. 5000/16384
			// is about 0.305 Hz per point.
			hzperpt  			= 5000.0 / SI;
			offset  			= 5000;
			data_mode  			= 0;
			domain_type 		= 0;
			varian_array 		= 0;
			nblocks  			= 0;

			// left shifts
			fcor				= 0.5;

			// correlated group stuff
			cls					= 0;

			// lin. predict.
			lp				    = 0; 
			lp_coef				= 8;
			lp_cutoff			= 0.01;
			lp_pred				= 0;
			lp_input			= 64;
			lp_polish			= false;

			// left shifts for functional data acquisition
			left_shift			= 0;		// number of points to shift
			fid_bias 			= false;

			// filter functions
			filter_type			= 0;
			filter_points		= 19;

			// baseline stuff
			baseline_filter		= 2;
			baseline_thresh		= 1.5;
			baseline_lambda		= 1.0e7;

			DSPFVS              = 0;
			GRPDLY              = 0;
			DECIM               = 0;
			MC2                 = 0;
			FnMODE              = 0;
			AQORDER             = 0;
			DTYPA               = 0;
			REVERSE             = false;

			field_converted     = false;
		    simpson_referenced  = false;

			data_path 			= "";
			data_folder 		= "";
			par_path 			= "";
			pulse_sequence		= "undefined";
			NUC1				= "undefined";
			INSTRUM             = "undefined";

			jcamp_dx_comp		= 0;
		}



		///
		// Clone an object
		// 
        // copy all members of this object by value, except for elements that are 
        // references to reference types, where copy the references themselves
		public object Clone()
		{

			return this.MemberwiseClone();
			
		}

		// new_ws:  (re)initialize data_par object parameters
		// 
		// Used in connection with load_par to clear memory of prior os_num, hdr, hdr1
		// For the case where these parameters do not exist in the next file to be loaded

		public void new_ws()

		{
				  SF  = 499.9975;
			      SFO1  = 500.0;
			      SI = 16384;
			      SW  = 10;
			      dwell = 1.0 / (SFO1 * SW);
			      hzperpt  = 5000.0 / SI;
			      offset  = 5000;

					data_path = "";
					data_folder = "";

	        simpson_referenced = false;
	        pulse_sequence = "undefined";
	        NUC1="undefined";
	        INSTRUM = "undefined";		} // new_ws()

    } // class data_par


}	/* end namespace SpinWorks */
