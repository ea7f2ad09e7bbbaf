/*
 * Shows processing parameters in a dialog and hands them back as control values, with no
 * conversion in between. The caller builds the form with the data dimension, fills the properties,
 * shows the dialog and then reads the properties back. Each get/set property maps to one designer
 * control: int to a ComboBox's SelectedIndex, bool to a CheckBox's Checked, and string to a
 * TextBox's Text. The three sfo properties only set a TextBox and have no getter. No value is
 * checked or converted here, so any range or parse check is left to the caller.
 */
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Processing parameters for up to three dimensions: a page for the direct dimension, one each
    /// for F1 and F2, and a general page. Each list's index is the program's own code for that
    /// setting (the enums in SW_main), so the caller copies indexes straight to and from the
    /// parameters. OK and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class ProcParameterEditor : Form
    {
        /// <summary>
        /// data_mode 0 = 1D, 1 = 2D, 2 = 3D. F1 is open from 2D on; F2 and the 3D acquisition
        /// order only in 3D.
        /// </summary>
        public ProcParameterEditor(int data_mode)
        {
            // Must run first: the Enabled assignments below use designer-created controls, which
            // are still null before this call.
            InitializeComponent();
            // True for every data_mode of 1 or more. For example, 1 (2D) enables F1 but not F2,
            // and 0 (1D) leaves both pages disabled.
            F1TabPage.Enabled = data_mode >= 1;
            // Disabling a page only blocks user input. The F2 properties still set and return
            // their control values, so a caller must not read F2 values in 2D as if the user had
            // chosen them.
            F2TabPage.Enabled = data_mode == 2;
            // Uses the same exact-equality test as F2TabPage, so aqseq can be edited only when
            // data_mode is 2.
            AqseqComboBox.Enabled = data_mode == 2;
        }

        /// <summary>
        /// Transmitter frequencies in MHz, shown for reference only.
        /// </summary>
        public double sfo1
        {
            // F6 always gives six decimals, and the separator comes from SW_main.num_format. For
            // example, 400.13 is shown as "400.130000" when that format uses a point.
            set { Sfo1TextBox.Text = string.Format(SW_main.num_format, "{0:F6}", value); }
        }

        /// <summary>
        /// Has a setter only, like sfo1 and sfo3, so any text the user types in this box is never
        /// read back.
        /// </summary>
        public double sfo2
        {
            set { Sfo2TextBox.Text = string.Format(SW_main.num_format, "{0:F6}", value); }
        }

        public double sfo3
        {
            set { Sfo3TextBox.Text = string.Format(SW_main.num_format, "{0:F6}", value); }
        }

        /// <summary>
        /// Size index: SI = 2^(index+6), "64" (0) to "524288" (13); -1 leaves no size selected.
        /// </summary>
        public int size
        {
            // Returns -1 when no entry is selected, so a caller computing SI from this must handle
            // -1 before the power of two. Index 4, for example, gives 2^10 = 1024.
            get { return SizeComboBox.SelectedIndex; }
            // Any value below -1 or not below the item count makes ComboBox throw
            // ArgumentOutOfRangeException, so the caller has to pass a valid index.
            set { SizeComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Kept apart from size, so F1 can get its own index. The index is passed through
        /// unchanged.
        /// </summary>
        public int size_f1
        {
            get { return SizeF1ComboBox.SelectedIndex; }
            set { SizeF1ComboBox.SelectedIndex = value; }
        }

        public int size_f2
        {
            get { return SizeF2ComboBox.SelectedIndex; }
            set { SizeF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Window function, as SW_main.windows (the order of the toolbar's window list).
        /// </summary>
        public int window
        {
            // The mapping holds only while the designer's item order matches SW_main.windows.
            // Reordering the items changes what every stored index means.
            get { return WindowComboBox.SelectedIndex; }
            set { WindowComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// A separate control, so each dimension keeps its own window index. The same order rule as
        /// window applies.
        /// </summary>
        public int window_f1
        {
            get { return WindowF1ComboBox.SelectedIndex; }
            set { WindowF1ComboBox.SelectedIndex = value; }
        }

        public int window_f2
        {
            get { return WindowF2ComboBox.SelectedIndex; }
            set { WindowF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Phasing mode, as SW_main.phasing (the order of the toolbar's phasing list).
        /// </summary>
        public int phasing
        {
            // As with window, the index is meaningful only while the item order matches
            // SW_main.phasing.
            get { return PhasingComboBox.SelectedIndex; }
            set { PhasingComboBox.SelectedIndex = value; }
        }

        public int phasing_f1
        {
            get { return PhasingF1ComboBox.SelectedIndex; }
            set { PhasingF1ComboBox.SelectedIndex = value; }
        }

        public int phasing_f2
        {
            get { return PhasingF2ComboBox.SelectedIndex; }
            set { PhasingF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Direct detection mode (q.aq_mode), as SW_main.det_modes.
        /// </summary>
        public int det_mode
        {
            // The direct and F1 lists follow different enums (det_modes versus det_modes_IND). The
            // same index can therefore mean a different mode in det_mode and det_mode_f1.
            get { return DetModeComboBox.SelectedIndex; }
            set { DetModeComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Indirect detection mode (MC2), as SW_main.det_modes_IND.
        /// </summary>
        public int det_mode_f1
        {
            // The value the user picks here is copied back to MC2 by index, so the items must stay
            // in det_modes_IND order.
            get { return DetModeF1ComboBox.SelectedIndex; }
            set { DetModeF1ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Another separate ComboBox; no code here ties its item order to either det_modes list.
        /// </summary>
        public int det_mode_f2
        {
            get { return DetModeF2ComboBox.SelectedIndex; }
            set { DetModeF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Linear prediction, as SW_main.LP_modes.
        /// </summary>
        public int lp_type
        {
            // Each dimension has its own LP ComboBox. An index set on one never affects the
            // others.
            get { return LpTypeComboBox.SelectedIndex; }
            set { LpTypeComboBox.SelectedIndex = value; }
        }

        public int lp_type_f1
        {
            get { return LpTypeF1ComboBox.SelectedIndex; }
            set { LpTypeF1ComboBox.SelectedIndex = value; }
        }

        public int lp_type_f2
        {
            get { return LpTypeF2ComboBox.SelectedIndex; }
            set { LpTypeF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// HOGWASH line shape in F1 and F2, as SW_main.shapes.
        /// </summary>
        public int hw_shape_f1
        {
            // Exists only for F1 and F2; no direct-dimension counterpart is defined here.
            get { return HwShapeF1ComboBox.SelectedIndex; }
            set { HwShapeF1ComboBox.SelectedIndex = value; }
        }

        public int hw_shape_f2
        {
            get { return HwShapeF2ComboBox.SelectedIndex; }
            set { HwShapeF2ComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// 3D acquisition order: 0 = 3-2-1, 1 = 3-1-2.
        /// </summary>
        public int aqseq
        {
            // Readable and settable even when the control is disabled outside 3D, in which case it
            // returns whatever was last set.
            get { return AqseqComboBox.SelectedIndex; }
            set { AqseqComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// FID filter: 0 none, 1 rectangular, 2 cosine (see filter.do_filter).
        /// </summary>
        public int filter_type
        {
            // A single direct-dimension control with no F1 or F2 version. Index -1 means nothing
            // is selected, which is different from 0.
            get { return FilterTypeComboBox.SelectedIndex; }
            set { FilterTypeComboBox.SelectedIndex = value; }
        }

        public bool reverse
        {
            // A plain two-state CheckBox value. Each of reverse, reverse_f1 and reverse_f2 has its
            // own box.
            get { return ReverseCheckBox.Checked; }
            set { ReverseCheckBox.Checked = value; }
        }

        public bool reverse_f1
        {
            get { return ReverseF1CheckBox.Checked; }
            set { ReverseF1CheckBox.Checked = value; }
        }

        public bool reverse_f2
        {
            get { return ReverseF2CheckBox.Checked; }
            set { ReverseF2CheckBox.Checked = value; }
        }

        /// <summary>
        /// Like reverse, this has a separate CheckBox per dimension, and unchecked reads as false.
        /// </summary>
        public bool fid_bias
        {
            get { return FidBiasCheckBox.Checked; }
            set { FidBiasCheckBox.Checked = value; }
        }

        public bool fid_bias_f1
        {
            get { return FidBiasF1CheckBox.Checked; }
            set { FidBiasF1CheckBox.Checked = value; }
        }

        public bool fid_bias_f2
        {
            get { return FidBiasF2CheckBox.Checked; }
            set { FidBiasF2CheckBox.Checked = value; }
        }

        /// <summary>
        /// The remaining values pass through as raw text for the caller to parse.
        /// </summary>
        public string sf
        {
            // Returns the box's current text, including anything the user typed. The text can be
            // empty or not numeric, and nothing here rejects it.
            get { return SfTextBox.Text; }
            set { SfTextBox.Text = value; }
        }

        public string sf_f1
        {
            get { return SfF1TextBox.Text; }
            set { SfF1TextBox.Text = value; }
        }

        public string sf_f2
        {
            get { return SfF2TextBox.Text; }
            set { SfF2TextBox.Text = value; }
        }

        /// <summary>
        /// Only a direct-dimension version exists, with no _f1 or _f2 form.
        /// </summary>
        public string vsf
        {
            get { return VsfTextBox.Text; }
            set { VsfTextBox.Text = value; }
        }

        /// <summary>
        /// A three-way set (direct, _f1, _f2) on separate TextBoxes. Writing one leaves the other
        /// two unchanged.
        /// </summary>
        public string fpcor
        {
            get { return FpcorTextBox.Text; }
            set { FpcorTextBox.Text = value; }
        }

        public string fpcor_f1
        {
            get { return FpcorF1TextBox.Text; }
            set { FpcorF1TextBox.Text = value; }
        }

        public string fpcor_f2
        {
            get { return FpcorF2TextBox.Text; }
            set { FpcorF2TextBox.Text = value; }
        }

        /// <summary>
        /// group_delay, left_shift, cls, abs_poly and both peak_pick values have only one version
        /// each, with no per-dimension copies.
        /// </summary>
        public string group_delay
        {
            get { return GroupDelayTextBox.Text; }
            set { GroupDelayTextBox.Text = value; }
        }

        public string left_shift
        {
            get { return LeftShiftTextBox.Text; }
            set { LeftShiftTextBox.Text = value; }
        }

        public string cls
        {
            get { return ClsTextBox.Text; }
            set { ClsTextBox.Text = value; }
        }

        public string abs_poly
        {
            get { return AbsPolyTextBox.Text; }
            set { AbsPolyTextBox.Text = value; }
        }

        public string peak_pick_mi
        {
            get { return PeakPickMiTextBox.Text; }
            set { PeakPickMiTextBox.Text = value; }
        }

        public string peak_pick_pc
        {
            get { return PeakPickPcTextBox.Text; }
            set { PeakPickPcTextBox.Text = value; }
        }

        /// <summary>
        /// lb, gb, ssb, ph0 and ph1 each come as direct, _f1 and _f2 text, held in their own
        /// TextBoxes.
        /// </summary>
        public string lb
        {
            get { return LbTextBox.Text; }
            set { LbTextBox.Text = value; }
        }

        public string lb_f1
        {
            get { return LbF1TextBox.Text; }
            set { LbF1TextBox.Text = value; }
        }

        public string lb_f2
        {
            get { return LbF2TextBox.Text; }
            set { LbF2TextBox.Text = value; }
        }

        /// <summary>
        /// The text is returned unchanged; whether a value here makes sense with the chosen window
        /// is not checked in this form.
        /// </summary>
        public string gb
        {
            get { return GbTextBox.Text; }
            set { GbTextBox.Text = value; }
        }

        public string gb_f1
        {
            get { return GbF1TextBox.Text; }
            set { GbF1TextBox.Text = value; }
        }

        public string gb_f2
        {
            get { return GbF2TextBox.Text; }
            set { GbF2TextBox.Text = value; }
        }

        public string ssb
        {
            get { return SsbTextBox.Text; }
            set { SsbTextBox.Text = value; }
        }

        public string ssb_f1
        {
            get { return SsbF1TextBox.Text; }
            set { SsbF1TextBox.Text = value; }
        }

        public string ssb_f2
        {
            get { return SsbF2TextBox.Text; }
            set { SsbF2TextBox.Text = value; }
        }

        /// <summary>
        /// Passed as text, so the caller decides how to parse it and what to do with a failed
        /// parse.
        /// </summary>
        public string ph0
        {
            get { return Ph0TextBox.Text; }
            set { Ph0TextBox.Text = value; }
        }

        public string ph0_f1
        {
            get { return Ph0F1TextBox.Text; }
            set { Ph0F1TextBox.Text = value; }
        }

        public string ph0_f2
        {
            get { return Ph0F2TextBox.Text; }
            set { Ph0F2TextBox.Text = value; }
        }

        public string ph1
        {
            get { return Ph1TextBox.Text; }
            set { Ph1TextBox.Text = value; }
        }

        public string ph1_f1
        {
            get { return Ph1F1TextBox.Text; }
            set { Ph1F1TextBox.Text = value; }
        }

        public string ph1_f2
        {
            get { return Ph1F2TextBox.Text; }
            set { Ph1F2TextBox.Text = value; }
        }

        /// <summary>
        /// Single direct-dimension text, next to filter_type. The caller decides what the text
        /// means.
        /// </summary>
        public string filter_points
        {
            get { return FilterPointsTextBox.Text; }
            set { FilterPointsTextBox.Text = value; }
        }

        /// <summary>
        /// abs_filter, abs_threshold and abs_lambda each have direct, _f1 and _f2 versions, all on
        /// separate TextBoxes.
        /// </summary>
        public string abs_filter
        {
            get { return AbsFilterTextBox.Text; }
            set { AbsFilterTextBox.Text = value; }
        }

        public string abs_filter_f1
        {
            get { return AbsFilterF1TextBox.Text; }
            set { AbsFilterF1TextBox.Text = value; }
        }

        public string abs_filter_f2
        {
            get { return AbsFilterF2TextBox.Text; }
            set { AbsFilterF2TextBox.Text = value; }
        }

        public string abs_threshold
        {
            get { return AbsThresholdTextBox.Text; }
            set { AbsThresholdTextBox.Text = value; }
        }

        public string abs_threshold_f1
        {
            get { return AbsThresholdF1TextBox.Text; }
            set { AbsThresholdF1TextBox.Text = value; }
        }

        public string abs_threshold_f2
        {
            get { return AbsThresholdF2TextBox.Text; }
            set { AbsThresholdF2TextBox.Text = value; }
        }

        public string abs_lambda
        {
            get { return AbsLambdaTextBox.Text; }
            set { AbsLambdaTextBox.Text = value; }
        }

        public string abs_lambda_f1
        {
            get { return AbsLambdaF1TextBox.Text; }
            set { AbsLambdaF1TextBox.Text = value; }
        }

        public string abs_lambda_f2
        {
            get { return AbsLambdaF2TextBox.Text; }
            set { AbsLambdaF2TextBox.Text = value; }
        }

        /// <summary>
        /// Each lp_ text value (coef, cutoff, input, pred) has direct, _f1 and _f2 versions,
        /// separate from the lp_type index properties.
        /// </summary>
        public string lp_coef
        {
            get { return LpCoefTextBox.Text; }
            set { LpCoefTextBox.Text = value; }
        }

        public string lp_coef_f1
        {
            get { return LpCoefF1TextBox.Text; }
            set { LpCoefF1TextBox.Text = value; }
        }

        public string lp_coef_f2
        {
            get { return LpCoefF2TextBox.Text; }
            set { LpCoefF2TextBox.Text = value; }
        }

        public string lp_cutoff
        {
            get { return LpCutoffTextBox.Text; }
            set { LpCutoffTextBox.Text = value; }
        }

        public string lp_cutoff_f1
        {
            get { return LpCutoffF1TextBox.Text; }
            set { LpCutoffF1TextBox.Text = value; }
        }

        public string lp_cutoff_f2
        {
            get { return LpCutoffF2TextBox.Text; }
            set { LpCutoffF2TextBox.Text = value; }
        }

        public string lp_input
        {
            get { return LpInputTextBox.Text; }
            set { LpInputTextBox.Text = value; }
        }

        public string lp_input_f1
        {
            get { return LpInputF1TextBox.Text; }
            set { LpInputF1TextBox.Text = value; }
        }

        public string lp_input_f2
        {
            get { return LpInputF2TextBox.Text; }
            set { LpInputF2TextBox.Text = value; }
        }

        public string lp_pred
        {
            get { return LpPredTextBox.Text; }
            set { LpPredTextBox.Text = value; }
        }

        public string lp_pred_f1
        {
            get { return LpPredF1TextBox.Text; }
            set { LpPredF1TextBox.Text = value; }
        }

        public string lp_pred_f2
        {
            get { return LpPredF2TextBox.Text; }
            set { LpPredF2TextBox.Text = value; }
        }

        /// <summary>
        /// ref_freq, sw, loop_gain, threshold, mask_points and rec_width exist only as _f1 and _f2,
        /// with no direct-dimension property.
        /// </summary>
        public string ref_freq_f1
        {
            get { return RefFreqF1TextBox.Text; }
            set { RefFreqF1TextBox.Text = value; }
        }

        public string ref_freq_f2
        {
            get { return RefFreqF2TextBox.Text; }
            set { RefFreqF2TextBox.Text = value; }
        }

        public string sw_f1
        {
            get { return SwF1TextBox.Text; }
            set { SwF1TextBox.Text = value; }
        }

        public string sw_f2
        {
            get { return SwF2TextBox.Text; }
            set { SwF2TextBox.Text = value; }
        }

        /// <summary>
        /// A plain text round trip: setting a string and reading it back without user edits gives
        /// the same string.
        /// </summary>
        public string loop_gain_f1
        {
            get { return LoopGainF1TextBox.Text; }
            set { LoopGainF1TextBox.Text = value; }
        }

        public string loop_gain_f2
        {
            get { return LoopGainF2TextBox.Text; }
            set { LoopGainF2TextBox.Text = value; }
        }

        public string threshold_f1
        {
            get { return ThresholdF1TextBox.Text; }
            set { ThresholdF1TextBox.Text = value; }
        }

        public string threshold_f2
        {
            get { return ThresholdF2TextBox.Text; }
            set { ThresholdF2TextBox.Text = value; }
        }

        public string mask_points_f1
        {
            get { return MaskPointsF1TextBox.Text; }
            set { MaskPointsF1TextBox.Text = value; }
        }

        public string mask_points_f2
        {
            get { return MaskPointsF2TextBox.Text; }
            set { MaskPointsF2TextBox.Text = value; }
        }

        /// <summary>
        /// The last pair of F1/F2 text properties. Both write directly to their own TextBox, as the
        /// earlier ones do.
        /// </summary>
        public string rec_width_f1
        {
            get { return RecWidthF1TextBox.Text; }
            set { RecWidthF1TextBox.Text = value; }
        }

        public string rec_width_f2
        {
            get { return RecWidthF2TextBox.Text; }
            set { RecWidthF2TextBox.Text = value; }
        }
    }
}
