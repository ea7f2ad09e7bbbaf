/*
 * Declares the fields of the SpinWorks main window form: a version string and size limits as
 * constants, static parameter, overlay and workspace objects that any class can reach through the
 * SW_main name, per-form data and drawing objects, the Windows Forms controls that make up the
 * menus, tool bar, status strip and buttons, and static mouse and progress state. The partial
 * modifier makes the compiler merge this declaration with any other SW_main declaration in the
 * same namespace and assembly, so every member name here must stay unique across them. Static
 * fields are shared by every SW_main instance, while instance fields belong to one form each.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
using Microsoft.Win32;

namespace SpinWorks {
    public partial class SW_main : System.Windows.Forms.Form {
        /// <summary>
        /// A public const string is copied into each assembly compiled against it, so a changed
        /// value reaches those assemblies only after they are rebuilt; the two trailing spaces are
        /// part of the value and show up wherever the string is joined to other text.
        /// </summary>
        public const string version = "SpinWorks 4.2.13 (2025/11/10)  ";
        /// <summary>
        /// Every limit here is a const int, substituted at each use when compiling; any array
        /// created with one of them as its length has valid indices 0 up to the limit minus one,
        /// for example 0 to 1023 for a length of 1024, and index 1024 would throw
        /// IndexOutOfRangeException.
        /// </summary>
        public const int MAX_TRACES = 1024;
        /// <summary>
        /// Equal in value to MAX_TRACES but declared separately, so either limit can be changed
        /// without affecting the other.
        /// </summary>
        public const int MAX_INTEGRALS = 1024;
        /// <summary>
        /// MAX_BOXES (32) and MAX_LEVELS (16) are independent literals; neither is computed from
        /// the other, so changing one leaves the other untouched.
        /// </summary>
        public const int MAX_BOXES = 32;
        public const int MAX_LEVELS = 16;
        /// <summary>
        /// Seven matches the seven WS1_Button to WS7_Button tool bar buttons and the seven Dual_WS1
        /// to Dual_WS7 menu items declared below, so raising this limit alone adds no way to reach
        /// a new workspace from those controls.
        /// </summary>
        public const int MAX_WS = 7;
        public static global_par gp;
        public static sim_par sp;
        public data_par p, q;
        public data_par p_f2, q_f2;
        /// <summary>
        /// These data_par fields and the two pairs above are instance fields, so each form has its
        /// own copies; as reference-type fields they hold null until assigned, and dereferencing
        /// one earlier throws NullReferenceException.
        /// </summary>
        public data_par p_f1, q_f1;
        /// <summary>
        /// One static slot shared by every form instance and reachable from any class as
        /// SW_main.second_2D; it is null until assigned.
        /// </summary>
        public static ovl_2D second_2D;
        public static WorkSpace[] ws;
        /// <summary>
        /// An instance int that starts at 0; nothing in the declaration limits it to the range 0 to
        /// MAX_WS minus one, so any code that uses it as an index must keep it in that range
        /// itself.
        /// </summary>
        public int active_ws;
        /// <summary>
        /// Held as a field so the same ToolTip component stays alive while the form exists rather
        /// than being recreated per use.
        /// </summary>
        private System.Windows.Forms.ToolTip tooltip;
        /// <summary>
        /// A single Bitmap shared by all form instances and public to other classes; Bitmap wraps a
        /// GDI+ image handle and implements IDisposable, so assigning a new one without disposing
        /// the old leaves the old handle held until the object is finalized.
        /// </summary>
        public static Bitmap bitmap;
        /// <summary>
        /// A Graphics created from an image stays bound to that image object, so if the static
        /// bitmap field is replaced, a Graphics made over the previous bitmap keeps drawing into
        /// the previous one and must be recreated to draw into the new one.
        /// </summary>
        Graphics grBm;
        /// <summary>
        /// Private instance field, null until assigned; Graphics implements IDisposable and holds a
        /// GDI+ device context, so each one created needs disposing before the field is
        /// overwritten.
        /// </summary>
        Graphics gr;
        /// <summary>
        /// Pen and font are static, so one pair of GDI+ objects is shared by all form instances;
        /// both are null until assigned.
        /// </summary>
        private static Pen mouse_pen;
        private static Font mouse_font;
        /// <summary>
        /// Four static ints, all 0 until set; as statics they hold one pair of cursor positions for
        /// the whole program, not one per form.
        /// </summary>
        public static int cursor1_x, cursor2_x, cursor1_y, cursor2_y;
        /// <summary>
        /// Row, column and plane positions are static ints starting at 0, shared by all forms and
        /// writable from any class.
        /// </summary>
        public static int current_row, current_column, current_plane;
        /// <summary>
        /// One static recent_files object for the whole program, null until assigned.
        /// </summary>
        public static recent_files file_obj;
        /// <summary>
        /// An instance field, so each form can hold its own StackDialog.
        /// </summary>
        StackDialog stack_dlg;
        /// <summary>
        /// Static, unlike stack_dlg just above, so one IntegDialog reference is shared by every
        /// form and outlives any single form instance.
        /// </summary>
        static IntegDialog integ_dialog;
        /// <summary>
        /// Typed as IContainer and null until assigned; components added to a Container can be
        /// disposed together by disposing the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A double that starts at 0.0; floating-point division by it before assignment does not
        /// throw but yields Infinity (for example 5.0 / 0.0) or NaN (0.0 / 0.0), which then spreads
        /// through later arithmetic.
        /// </summary>
        public static double spect_scale;
        /// <summary>
        /// A public static delegate field, not an event, so any class can invoke it or replace it;
        /// assigning with = instead of += discards every handler already attached, and invoking it
        /// while it is still null throws NullReferenceException.
        /// </summary>
        public static System.EventHandler scaled;
        /// <summary>
        /// A static string, null until assigned, so callers must check for null before reading its
        /// length or contents.
        /// </summary>
        public static string command_line;
        /// <summary>
        /// A NumberFormatInfo passed to double.Parse or ToString decides which decimal and group
        /// separators are read and written; the field is null until assigned, and a null provider
        /// makes those calls fall back to the current culture.
        /// </summary>
        public static System.Globalization.NumberFormatInfo num_format;
        /// <summary>
        /// Static string, null until assigned; being public and static, any class can read or
        /// change it for the whole program.
        /// </summary>
        public static string base_folder;

        /// <summary>
        /// The Panel that hosts the drawing area; its client size bounds where pointer coordinates
        /// from its mouse events fall.
        /// </summary>
        private System.Windows.Forms.Panel DrawingPanel;
        /// <summary>
        /// The status strip and main menu strip host the status labels and the menu item fields
        /// declared below.
        /// </summary>
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.MenuStrip MenuStrip;
        /// <summary>
        /// File menu items; these and every other ToolStripMenuItem below take effect only once
        /// added to a menu's DropDownItems collection and given a Click handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem MenuFileExit;
        private System.Windows.Forms.ToolStripMenuItem MenuEdit;
        private System.Windows.Forms.ToolStrip ToolStrip;
        /// <summary>
        /// Standard ToolStripButton items for the tool bar; each raises its own Click event when
        /// pressed.
        /// </summary>
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        /// <summary>
        /// Separate File menu entries for the two data dimensions, declared next to the general
        /// open item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadF1;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadF2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSave;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// These Button controls sit on the form itself rather than inside a ToolStrip, so each is
        /// positioned by its own Location and Size and raises a standard Click event.
        /// </summary>
        private System.Windows.Forms.Button FullButton;
        private System.Windows.Forms.Button ZoomButton;
        private System.Windows.Forms.Button LastButton;
        private System.Windows.Forms.Button Display2D_Button;
        private System.Windows.Forms.Button PosOnlyButton;
        private System.Windows.Forms.Button ContourButton;
        private System.Windows.Forms.Button ColButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button BL_PointButton;
        private System.Windows.Forms.Button CalButton;
        private System.Windows.Forms.Button IntegrateButton;
        private System.Windows.Forms.Button PhaseButton;
        /// <summary>
        /// Six general-purpose buttons, SoftButton1 to SoftButton6, declared with generic names so
        /// the caption and action are set wherever the buttons are configured.
        /// </summary>
        private System.Windows.Forms.Button SoftButton1;
        private System.Windows.Forms.Button SoftButton2;
        private System.Windows.Forms.Button SoftButton3;
        private System.Windows.Forms.Button SoftButton4;
        private System.Windows.Forms.Button SoftButton5;
        private System.Windows.Forms.Button SoftButton6;
        private System.Windows.Forms.Button EditParButton;
        private System.Windows.Forms.Button ProcessButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// ToolStripComboBox items embedded in the tool bar; SelectedIndex is -1 when nothing is
        /// selected, so code reading it must handle that value before using it as an index.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox F2_trace;
        private System.Windows.Forms.ToolStripComboBox F1_trace;
        private System.Windows.Forms.ToolStripComboBox toolBarPhasing;
        private System.Windows.Forms.ToolStripComboBox toolBarWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// ToolStripTextBox Text is always a string, so a number typed into either box must be
        /// parsed, and a parse with the wrong NumberFormatInfo reads "1.5" differently in cultures
        /// that use a comma as decimal separator.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox LB_textbox;
        private System.Windows.Forms.ToolStripTextBox GB_textbox;
        /// <summary>
        /// Labels placed beside the two text boxes above in the tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel toolStrip_LB_label;
        private System.Windows.Forms.ToolStripLabel toolStrip_GF_label;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spinSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem simulationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem processingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPick_PickPeaks;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataFormatToolStripMenuItem1;
        /// <summary>
        /// Data format choices grouped under one Options submenu; check marks on menu items are not
        /// exclusive by themselves, so keeping one format checked at a time needs explicit code.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatBruker;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatVNMR;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatJEOL;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatTECMAG;
        private System.Windows.Forms.ToolStripMenuItem ROIToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Dimension choices for the data format, covering 1D and 2D here and 3D further below.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormat1D;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormat2D;
        private System.Windows.Forms.ToolStripMenuItem MenuEditProcessingParameters;
        private System.Windows.Forms.ToolStripMenuItem MenuEditPlotOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem MenuEditCopyMFtoClipboard;
        private System.Windows.Forms.ToolStripMenuItem copyMetaFileToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem editHOGWASHParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem editStartupOptionsToolStripMenuItem;
        /// <summary>
        /// Buttons for stepping and scaling the experimental and simulated traces and for moving
        /// through or resizing the view.
        /// </summary>
        private System.Windows.Forms.Button ExptPlusButton;
        private System.Windows.Forms.Button ExptMinusButton;
        private System.Windows.Forms.Button SimPlusButton;
        private System.Windows.Forms.Button SimMinusButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Button PrevButton;
        private System.Windows.Forms.Button ExpandButton;
        private System.Windows.Forms.Button ShrinkButton;
        /// <summary>
        /// For an HScrollBar, user dragging reaches at most Maximum minus LargeChange plus 1; with
        /// Minimum 0, Maximum 100 and LargeChange 10, the thumb stops at 91, while code can still
        /// set Value up to 100.
        /// </summary>
        private System.Windows.Forms.HScrollBar ScrollBar;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpViewManual;
        private System.Windows.Forms.ToolStripMenuItem MenuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem MenuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem MenuFilePageSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem MenuViewRotate2D;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem MenuViewSetFixedLimits;
        private System.Windows.Forms.ToolStripMenuItem MenuViewSetFixedScale;
        private System.Windows.Forms.ToolStripMenuItem MenuViewDefineROI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem MenuViewShowSimulated;
        /// <summary>
        /// Three fixed region entries in the ROI menu, with a separate define item further below.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuROI_1;
        private System.Windows.Forms.ToolStripMenuItem MenuROI_2;
        private System.Windows.Forms.ToolStripMenuItem MenuROI_3;
        private System.Windows.Forms.ToolStripStatusLabel StatusStripLabel1;
        /// <summary>
        /// Public, unlike StatusStripLabel1, so other classes can drive progress; setting Value
        /// outside Minimum to Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        public System.Windows.Forms.ToolStripProgressBar StatusStripProgressBar;
        /// <summary>
        /// Public status labels that other classes may write to; updates from a worker thread must
        /// be marshalled to the UI thread with Invoke.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel StatusStripLabel2;
        public System.Windows.Forms.ToolStripStatusLabel StatusStripLabel3;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatJDX;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveColumns;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveRows;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsSetStartUpOptions;
        /// <summary>
        /// Peak picking menu items; the sign entries (positive only, negative only, both) and unit
        /// entries (ppm, Hz) form choice groups whose check marks must be kept consistent by code.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickPP;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickClear;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickClearRegion;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickList;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickInterpolation;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickSign;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickUnits;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickCalibrate;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickPosOnly;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickNegOnly;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickPPM;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickHz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickPosNeg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        /// <summary>
        /// Processing menu items for transforms, 2D corrections and projections, each acting
        /// through its Click handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingFT;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingWFT;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingWFTPH;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_Sym;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2DSmooth;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_BC_F2;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_BC_F1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_DC_F2;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_DC_F1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_HW_F1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_F2Proj;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_F1Proj;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef;
        /// <summary>
        /// One menu item per solvent reference choice; each is a separate field so its Click
        /// handler can tell which reference was requested.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_CDCl3;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_D2O_TSP;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_D2O_DSS;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_Acetone;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_DMSO;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef13C_Benzene;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef15N_D2O;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoRef_Homonuclear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingDriftCorrect;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingABS_LS;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingClearPoints;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingFABS;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingReverse1D;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingHOGWASH;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        /// <summary>
        /// Text boxes embedded directly in the peak pick menu; their values arrive as strings and
        /// need parsing before use.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox MenuPeakPick_MI_TextBox;
        private System.Windows.Forms.ToolStripTextBox MenuPeakPick_PC_TextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveProcessed;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadProcessed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripMenuItem MenuFileDeleteProcessed;
        private System.Windows.Forms.ToolStripMenuItem MenuEditPlotTitle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopyToInset;
        /// <summary>
        /// Fixed display scale choices in Hz per cm and ppm per cm, plus survey presets and a
        /// user-defined scale further below.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuView_5HzCm;
        private System.Windows.Forms.ToolStripMenuItem MenuView_10HzCm;
        private System.Windows.Forms.ToolStripMenuItem MenuView_20HzCm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
        private System.Windows.Forms.ToolStripMenuItem MenuView_0p1ppmCM;
        private System.Windows.Forms.ToolStripMenuItem MenuView_1ppmCM;
        private System.Windows.Forms.ToolStripMenuItem MenuView_5ppmCM;
        private System.Windows.Forms.ToolStripMenuItem MenuView_10ppmCM;
        private System.Windows.Forms.ToolStripMenuItem MenuViewProtonSurvey;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCarbonSurvey;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem MenuROI_Define;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopyExpt;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopySimulated;
        private System.Windows.Forms.ToolStripMenuItem MenuViewDeleteTrace;
        private System.Windows.Forms.ToolStripMenuItem MenuViewDeleteTraces;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem MenuViewStackProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripMenuItem MenuViewTrackingCursor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        /// <summary>
        /// Parent item under which recently opened data sets can be listed.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuFileRecentDataSets;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator37;
        private System.Windows.Forms.ToolStripMenuItem MenuViewF2Units;
        private System.Windows.Forms.ToolStripMenuItem MenuViewF1Units;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator38;
        private System.Windows.Forms.ToolStripMenuItem MenuEditCopyMFtoClipboardWin32;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpViewManual_doc;
        private System.Windows.Forms.ToolStripMenuItem MenuSpinSystemEditShifts;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator39;
        private System.Windows.Forms.ToolStripMenuItem MenuSpinSystemEditJ;
        private System.Windows.Forms.ToolStripMenuItem MenuSpinSystemEditD;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingProcessArrayVarian;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
        private System.Windows.Forms.ToolStripStatusLabel StatusStripLabel4;
        private System.Windows.Forms.ToolStripMenuItem MenuViewShowSpectrum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingTest;
        private System.Windows.Forms.ToolStripMenuItem MenuSpinSystemEditOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        /// <summary>
        /// Menu items that start each simulation run type; the simulation mode items further below
        /// select between modes separately.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationRunNUMMRIT;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationRunDNMR3;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationRunMexico;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator44;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationListOutput;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator45;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationLoadOptimized;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveAssigned;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadAssigned;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator47;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationAutoAssignRegion;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationDeleteAssignedInRegion;
        private System.Windows.Forms.ToolStripMenuItem MenuFileSaveSpinSystem;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadSpinSystem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator48;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator49;
        private System.Windows.Forms.ToolStripMenuItem MenuSpinSystemClear;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingMQ_Toolbox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator50;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingMQShear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator51;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingSubtractTrace2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator52;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingConvertField;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator53;
        private System.Windows.Forms.Button SimButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator54;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationCalc_RMS;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator55;
        private System.Windows.Forms.ToolStripMenuItem MenuViewAddSimToStack;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopySimToExpt;
        private System.Windows.Forms.ToolStripMenuItem MenuViewPeaksAndMatch;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCommandLine;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingFID_Math;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator56;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator57;
        /// <summary>
        /// Tool bar buttons that step the experiment number down and up.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolBar_minus_exno;
        private System.Windows.Forms.ToolStripButton toolBar_plus_exno;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator58;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator59;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadSimpsonFID;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReadSimpsonSpectrum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator60;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopyExptToSim;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator61;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPick_Load_2D;
        private System.Windows.Forms.ToolStripStatusLabel StatusStripLabel5;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingTest2;
        /// <summary>
        /// Workspace selector combo box; its SelectedIndex is -1 until an item is chosen.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox ToolBarWorkSpace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator62;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2D_ClearImag;
        private System.Windows.Forms.ToolStripMenuItem MenuViewAddSimToExpt;
        private System.Windows.Forms.ToolStripMenuItem MenuViewShowIntegrals;
        private System.Windows.Forms.ToolStripMenuItem MenuEditPasteStructure;
        private System.Windows.Forms.ToolStripMenuItem MenuEditDisplayColours;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator63;
        private System.Windows.Forms.ToolStripMenuItem MenuEditRestoreColours;
        private System.Windows.Forms.ToolStripMenuItem MenuEditSetStoredColourPreferences;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator64;
        private System.Windows.Forms.ToolStripMenuItem MenuFileDumpXY;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator65;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatNMRPipe;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormat3D;
        private System.Windows.Forms.ToolStripMenuItem simulationModeToolStripMenuItem;
        /// <summary>
        /// Simulation mode choices in the Simulation menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationNUMMRIT;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationDNMR;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationDECON;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator66;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationEditDecon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator43;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationCopyPicked;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationRunDeconvolution;
        private System.Windows.Forms.ToolStripMenuItem MenuSimulationDeconPanel;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingHT;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator67;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingHT_F2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator68;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingHT_F1;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickF2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator70;
        private System.Windows.Forms.ToolStripMenuItem MenuViewDSSH;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator69;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator71;
        private System.Windows.Forms.ToolStripMenuItem MenuView_UserDefinedScale;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickLoad_1D;
        private System.Windows.Forms.ToolStripMenuItem MenuViewOverlay2D;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsLogOn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator72;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsClearLogFile;
        private System.Windows.Forms.ToolStripMenuItem dContourSpacingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuViewContoursLog;
        private System.Windows.Forms.ToolStripMenuItem MenuViewContoursLinear;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingABS_Spline;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing_2D_F2_Sum;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing_2D_F1_Sum;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAddTrace2;
        private System.Windows.Forms.ToolStripMenuItem MenuViewDual_2D_SubMenu;
        /// <summary>
        /// Seven Dual_WS items, one per workspace, matching the MAX_WS value of 7.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem Dual_WS1;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS2;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS3;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS4;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS5;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS6;
        private System.Windows.Forms.ToolStripMenuItem Dual_WS7;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatCDFF;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingProcessArrayBruker;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingABC_Series;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingLS_BaselineCorrectArray;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingSplineBaselineCorrectArray;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing2DTiltJres;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator73;
        private System.Windows.Forms.ToolStripMenuItem MenuEditBinningParameters;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickBinData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator74;
        private System.Windows.Forms.ToolStripMenuItem MenuViewFID_Display;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator75;
        /// <summary>
        /// 3D processing menu items covering plane processing, baseline correction, Hilbert
        /// transforms, phasing and freeing stored data.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_ProcessXY;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_ProcessXZ;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_ProcessZ;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_ProcessY;
        /// <summary>
        /// Tool bar buttons that step the current 3D plane down and up.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripPlaneMinus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator77;
        private System.Windows.Forms.ToolStripButton toolStripPlanePlus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator76;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator78;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator79;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing_3D_BC_PlanesDirect;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_BC_PlanesIndirect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator80;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_Free_rri;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_Free_Planes;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_FirstXY_Plane;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_FirstXZ_Plane;
        private System.Windows.Forms.ToolStripMenuItem MenuView_3D_XY;
        private System.Windows.Forms.ToolStripMenuItem MenuView_3D_XZ;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator81;
        /// <summary>
        /// Seven workspace buttons, WS1_Button to WS7_Button, matching MAX_WS; each is its own
        /// field, so a new workspace needs a new button field as well.
        /// </summary>
        private System.Windows.Forms.ToolStripButton WS1_Button;
        private System.Windows.Forms.ToolStripButton WS2_Button;
        private System.Windows.Forms.ToolStripButton WS3_Button;
        private System.Windows.Forms.ToolStripButton WS4_Button;
        private System.Windows.Forms.ToolStripButton WS5_Button;
        private System.Windows.Forms.ToolStripButton WS6_Button;
        private System.Windows.Forms.ToolStripButton WS7_Button;
        private System.Windows.Forms.ToolStripMenuItem MenuViewContoursCoarse;
        private System.Windows.Forms.ToolStripMenuItem MenuViewContoursFine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator82;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_HilbertDirect;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_HilbertIndirect;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_PhasePlanesDirect;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_PhasePlanesIndirect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator83;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator84;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessing3D_AutoReference;
        private System.Windows.Forms.ToolStripMenuItem Reference3D_15N_D2O;
        private System.Windows.Forms.ToolStripMenuItem Reference3D_13C_D2O;
        private System.Windows.Forms.ToolStripMenuItem Reference3D_Homonuclear;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickDigits;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingBrukerExNo;
        private System.Windows.Forms.ToolStripMenuItem MenuViewCopyExNoToStack;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickDigitsIntegrals;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator85;
        private System.Windows.Forms.ToolStripMenuItem MenuViewShowZeroLine;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickListIntegrals;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPick_IntegrateStack;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatMagritek;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingAutoBaseline_Series;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickBinArray;
        /// <summary>
        /// A Button on the form, separate from the tool strip items.
        /// </summary>
        private System.Windows.Forms.Button VResetButton;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsShowLogFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator86;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPick_3D_Planes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator87;
        private System.Windows.Forms.ToolStripMenuItem MenuProcessingMC_F2;
        private System.Windows.Forms.ToolStripMenuItem MenuOptionsDataFormatAuto;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator88;
        private System.Windows.Forms.ToolStripMenuItem MenuPeakPickRetainIntegrals;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator89;
        /// <summary>
        /// The field name is spelled MenyProcessing2D_SymJResolved, and every reference must use
        /// that exact spelling.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenyProcessing2D_SymJResolved;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator90;

        /// <summary>
        /// Static mouse coordinates shared by every form instance; old_mouse_x and old_mouse_y
        /// start at 0 explicitly, and mouse_down_x and mouse_down_y start at 0 by default.
        /// </summary>
        private static int old_mouse_x = 0, old_mouse_y = 0, mouse_down_x, mouse_down_y;

        /// <summary>
        /// Static flag starting false; as a static it holds one pressed state for the whole
        /// program, not one per form.
        /// </summary>
        private static bool mouse_down = false;

        /// <summary>
        /// Static bool, false until set, so no move mode is active when the program starts.
        /// </summary>
        private static bool move_expt = false;

        /// <summary>
        /// Separate from move_expt, so both flags can be true at once unless code clears one when
        /// setting the other.
        /// </summary>
        private static bool move_calc = false;

        /// <summary>
        /// Static bool starting false; like the other mouse flags it is shared by all forms.
        /// </summary>
        private static bool drag_zoom = false;

        /// <summary>
        /// Public static ints starting at 0; a progress bar Maximum of 0 leaves only Value 0 valid,
        /// so these need setting before being copied to a ToolStripProgressBar.
        /// </summary>
        public static int status_bar_maximum, status_bar_step;

        /// <summary>
        /// A public static 64-bit value starting at 0, readable and writable from any class.
        /// </summary>
        public static long start;
    }
}
