/*
 * Builds the main window's menus, toolbar, side buttons, drawing panel and status strip, and wires
 * their events to handlers.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    public partial class SW_main : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Some handlers are shared, such as all seven workspace buttons calling WS_Button_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.DrawingPanel = new System.Windows.Forms.Panel();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MenuFileReadF1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReadF2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FullButton = new System.Windows.Forms.Button();
            this.ZoomButton = new System.Windows.Forms.Button();
            this.LastButton = new System.Windows.Forms.Button();
            this.Display2D_Button = new System.Windows.Forms.Button();
            this.PosOnlyButton = new System.Windows.Forms.Button();
            this.ContourButton = new System.Windows.Forms.Button();
            this.ColButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.BL_PointButton = new System.Windows.Forms.Button();
            this.CalButton = new System.Windows.Forms.Button();
            this.IntegrateButton = new System.Windows.Forms.Button();
            this.PhaseButton = new System.Windows.Forms.Button();
            this.SoftButton1 = new System.Windows.Forms.Button();
            this.SoftButton2 = new System.Windows.Forms.Button();
            this.SoftButton3 = new System.Windows.Forms.Button();
            this.SoftButton4 = new System.Windows.Forms.Button();
            this.SoftButton5 = new System.Windows.Forms.Button();
            this.SoftButton6 = new System.Windows.Forms.Button();
            this.EditParButton = new System.Windows.Forms.Button();
            this.ProcessButton = new System.Windows.Forms.Button();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.F2_trace = new System.Windows.Forms.ToolStripComboBox();
            this.F1_trace = new System.Windows.Forms.ToolStripComboBox();
            this.toolBarPhasing = new System.Windows.Forms.ToolStripComboBox();
            this.toolBarWindow = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.LB_textbox = new System.Windows.Forms.ToolStripTextBox();
            this.GB_textbox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip_LB_label = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip_GF_label = new System.Windows.Forms.ToolStripLabel();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spinSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.processingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPick_PickPeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataFormatToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatBruker = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatVNMR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatJEOL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatTECMAG = new System.Windows.Forms.ToolStripMenuItem();
            this.ROIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuOptionsDataFormat1D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormat2D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditProcessingParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditPlotOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuEditCopyMFtoClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMetaFileToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.editHOGWASHParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.editStartupOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExptPlusButton = new System.Windows.Forms.Button();
            this.ExptMinusButton = new System.Windows.Forms.Button();
            this.SimPlusButton = new System.Windows.Forms.Button();
            this.SimMinusButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.PrevButton = new System.Windows.Forms.Button();
            this.ExpandButton = new System.Windows.Forms.Button();
            this.ShrinkButton = new System.Windows.Forms.Button();
            this.ScrollBar = new System.Windows.Forms.HScrollBar();
            this.MenuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelpViewManual = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewRotate2D = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewSetFixedLimits = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewSetFixedScale = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewDefineROI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewShowSimulated = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuROI_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuROI_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuROI_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStripLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.StatusStripLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStripLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuOptionsDataFormatJDX = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileSaveColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileSaveRows = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsSetStartUpOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickPP = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickClearRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickList = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickInterpolation = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickSign = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickPosOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickNegOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickPPM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickHz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPeakPickPosNeg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingFT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingWFT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingWFTPH = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D_Sym = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2DSmooth = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D_BC_F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D_BC_F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing2D_DC_F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D_DC_F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing2D_HW_F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing2D_F2Proj = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2D_F1Proj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingAutoRef = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_CDCl3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_D2O_TSP = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_D2O_DSS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_Acetone = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_DMSO = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoRef13C_Benzene = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingAutoRef15N_D2O = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingAutoRef_Homonuclear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingDriftCorrect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingABS_LS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingClearPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingFABS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingReverse1D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingHOGWASH = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPeakPick_MI_TextBox = new System.Windows.Forms.ToolStripTextBox();
            this.MenuPeakPick_PC_TextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileSaveProcessed = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReadProcessed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileDeleteProcessed = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditPlotTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewCopyToInset = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_5HzCm = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_10HzCm = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_20HzCm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuView_0p1ppmCM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_1ppmCM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_5ppmCM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_10ppmCM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewProtonSurvey = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCarbonSurvey = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuROI_Define = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCopyExpt = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCopySimulated = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewDeleteTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewDeleteTraces = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewStackProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewTrackingCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileRecentDataSets = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewF2Units = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewF1Units = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuEditCopyMFtoClipboardWin32 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelpViewManual_doc = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSpinSystemEditShifts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSpinSystemEditJ = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSpinSystemEditD = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingProcessArrayVarian = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.StatusStripLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuViewShowSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingTest = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSpinSystemEditOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationRunNUMMRIT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationRunDNMR3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationRunMexico = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationListOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationLoadOptimized = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileSaveAssigned = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReadAssigned = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationAutoAssignRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationDeleteAssignedInRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileSaveSpinSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReadSpinSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSpinSystemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingMQ_Toolbox = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingMQShear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingSubtractTrace2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingConvertField = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            this.SimButton = new System.Windows.Forms.Button();
            this.toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationCalc_RMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewAddSimToStack = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCopySimToExpt = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewPeaksAndMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCommandLine = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingFID_Math = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBar_minus_exno = new System.Windows.Forms.ToolStripButton();
            this.toolBar_plus_exno = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileReadSimpsonFID = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReadSimpsonSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator60 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewCopyExptToSim = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator61 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPeakPick_Load_2D = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStripLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuProcessingTest2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBarWorkSpace = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator62 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing2D_ClearImag = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewAddSimToExpt = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewShowIntegrals = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditPasteStructure = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditDisplayColours = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator63 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuEditRestoreColours = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEditSetStoredColourPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator64 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuFileDumpXY = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator65 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuOptionsDataFormatNMRPipe = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormat3D = new System.Windows.Forms.ToolStripMenuItem();
            this.simulationModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationNUMMRIT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationDNMR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationDECON = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator66 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationEditDecon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSimulationCopyPicked = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationRunDeconvolution = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSimulationDeconPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingHT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator67 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingHT_F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator68 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingHT_F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickF2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator70 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewDSSH = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator69 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator71 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuView_UserDefinedScale = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickLoad_1D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewOverlay2D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsLogOn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator72 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuOptionsClearLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.dContourSpacingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewContoursLog = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewContoursLinear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingABS_Spline = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing_2D_F2_Sum = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing_2D_F1_Sum = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAddTrace2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewDual_2D_SubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS2 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS3 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS4 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS5 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS6 = new System.Windows.Forms.ToolStripMenuItem();
            this.Dual_WS7 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatCDFF = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingProcessArrayBruker = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingABC_Series = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingLS_BaselineCorrectArray = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingSplineBaselineCorrectArray = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing2DTiltJres = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator73 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuEditBinningParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickBinData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator74 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewFID_Display = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator75 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing3D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_ProcessXY = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_ProcessXZ = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_ProcessZ = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_ProcessY = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPlaneMinus = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator77 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPlanePlus = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator76 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator78 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator79 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing_3D_BC_PlanesDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_BC_PlanesIndirect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator80 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing3D_Free_rri = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_Free_Planes = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_FirstXY_Plane = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_FirstXZ_Plane = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_3D_XY = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuView_3D_XZ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator81 = new System.Windows.Forms.ToolStripSeparator();
            this.WS1_Button = new System.Windows.Forms.ToolStripButton();
            this.WS2_Button = new System.Windows.Forms.ToolStripButton();
            this.WS3_Button = new System.Windows.Forms.ToolStripButton();
            this.WS4_Button = new System.Windows.Forms.ToolStripButton();
            this.WS5_Button = new System.Windows.Forms.ToolStripButton();
            this.WS6_Button = new System.Windows.Forms.ToolStripButton();
            this.WS7_Button = new System.Windows.Forms.ToolStripButton();
            this.MenuViewContoursCoarse = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewContoursFine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator82 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing3D_HilbertDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_HilbertIndirect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_PhasePlanesDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing3D_PhasePlanesIndirect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator83 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator84 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessing3D_AutoReference = new System.Windows.Forms.ToolStripMenuItem();
            this.Reference3D_15N_D2O = new System.Windows.Forms.ToolStripMenuItem();
            this.Reference3D_13C_D2O = new System.Windows.Forms.ToolStripMenuItem();
            this.Reference3D_Homonuclear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickDigits = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingBrukerExNo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuViewCopyExNoToStack = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickDigitsIntegrals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator85 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuViewShowZeroLine = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickListIntegrals = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPick_IntegrateStack = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatMagritek = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessingAutoBaseline_Series = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPeakPickBinArray = new System.Windows.Forms.ToolStripMenuItem();
            this.VResetButton = new System.Windows.Forms.Button();
            this.MenuOptionsShowLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator86 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPeakPick_3D_Planes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator87 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuProcessingMC_F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOptionsDataFormatAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator88 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPeakPickRetainIntegrals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator89 = new System.Windows.Forms.ToolStripSeparator();
            this.MenyProcessing2D_SymJResolved = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator90 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuEdit,
            this.viewToolStripMenuItem,
            this.OptionsToolStripMenuItem,
            this.spinSystemToolStripMenuItem,
            this.simulationToolStripMenuItem,
            this.processingToolStripMenuItem,
            this.MenuPeakPick_PickPeaks,
            this.helpToolStripMenuItem});
            this.MenuStrip.Name = "MenuStrip";
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFileOpen,
            this.MenuFileRecentDataSets,
            this.toolStripSeparator2,
            this.MenuFileReadF1,
            this.MenuFileReadF2,
            this.toolStripSeparator3,
            this.MenuFileSave,
            this.MenuFileSaveAs,
            this.toolStripSeparator29,
            this.MenuFileSaveProcessed,
            this.MenuFileReadProcessed,
            this.MenuFileDeleteProcessed,
            this.toolStripSeparator28,
            this.MenuFileSaveColumns,
            this.MenuFileSaveRows,
            this.toolStripSeparator46,
            this.MenuFileSaveAssigned,
            this.MenuFileReadAssigned,
            this.toolStripSeparator47,
            this.MenuFileSaveSpinSystem,
            this.MenuFileReadSpinSystem,
            this.toolStripSeparator48,
            this.MenuFileReadSimpsonFID,
            this.MenuFileReadSimpsonSpectrum,
            this.toolStripSeparator60,
            this.MenuFileDumpXY,
            this.toolStripSeparator58,
            this.MenuFilePrint,
            this.MenuFilePrintPreview,
            this.MenuFilePageSetup,
            this.toolStripSeparator11,
            this.MenuFileExit});
            this.MenuFile.Text = "&File";
            this.MenuFileOpen.Text = "&Open...";
            this.MenuFileOpen.Click += new System.EventHandler(this.MenuFileOpen_Click);
            this.MenuFileRecentDataSets.Text = "&Recent Data Sets...";
            this.MenuFileRecentDataSets.Click += new System.EventHandler(this.MenuFileRecentDataSets_Click);
            this.MenuFileReadF1.Text = "Read F1 Trace...";
            this.MenuFileReadF2.Text = "Read F2 Trace...";
            this.MenuFileSave.Text = "&Save";
            this.MenuFileSave.Click += new System.EventHandler(this.MenuFileSaveProcessed_Click);
            this.MenuFileSaveAs.Text = "Save &As...";
            this.MenuFileSaveProcessed.Text = "Save &Processed";
            this.MenuFileSaveProcessed.Click += new System.EventHandler(this.MenuFileSaveProcessed_Click);
            this.MenuFileReadProcessed.Text = "Read Processed";
            this.MenuFileReadProcessed.Click += new System.EventHandler(this.MenuFileReadProcessed_Click);
            this.MenuFileDeleteProcessed.Text = "Delete Processed";
            this.MenuFileDeleteProcessed.Click += new System.EventHandler(this.MenuFileDeleteProcessed_Click);
            this.MenuFileSaveColumns.Text = "Save Columns";
            this.MenuFileSaveRows.Text = "Save Rows";
            this.MenuFileSaveAssigned.Text = "Save Assigned Transitions...";
            this.MenuFileSaveAssigned.Click += new System.EventHandler(this.MenuFileSaveAssigned_Click);
            this.MenuFileReadAssigned.Text = "Read Assigned Transitions...";
            this.MenuFileReadAssigned.Click += new System.EventHandler(this.MenuFileReadAssigned_Click);
            this.MenuFileSaveSpinSystem.Text = "Save Spin System...";
            this.MenuFileSaveSpinSystem.Click += new System.EventHandler(this.MenuFileSaveSpinSystem_Click);
            this.MenuFileReadSpinSystem.Text = "Read Spin System...";
            this.MenuFileReadSpinSystem.Click += new System.EventHandler(this.MenuFileReadSpinSystem_Click);
            this.MenuFileReadSimpsonFID.Text = "Read Simpson FID...";
            this.MenuFileReadSimpsonFID.Click += new System.EventHandler(this.MenuFileReadSimpsonFID_Click);
            this.MenuFileReadSimpsonSpectrum.Text = "Read Simpson Spectrum...";
            this.MenuFileReadSimpsonSpectrum.Click += new System.EventHandler(this.MenuFileReadSimpsonSpectrum_Click);
            this.MenuFileDumpXY.Text = "Dump XY...";
            this.MenuFileDumpXY.Click += new System.EventHandler(this.MenuFileDumpXY_Click);
            this.MenuFilePrint.Text = "&Print...";
            this.MenuFilePrint.Click += new System.EventHandler(this.MenuFilePrint_Click);
            this.MenuFilePrintPreview.Text = "Print Pre&view...";
            this.MenuFilePrintPreview.Click += new System.EventHandler(this.MenuFilePrintPreview_Click);
            this.MenuFilePageSetup.Text = "Page Set&up...";
            this.MenuFilePageSetup.Click += new System.EventHandler(this.MenuFilePageSetup_Click);
            this.MenuFileExit.Text = "E&xit";
            this.MenuFileExit.Click += new System.EventHandler(this.MenuFileExit_Click);
            this.MenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuEditProcessingParameters,
            this.MenuEditPlotOptions,
            this.MenuEditPlotTitle,
            this.toolStripSeparator8,
            this.MenuEditCopyMFtoClipboard,
            this.copyMetaFileToFileToolStripMenuItem,
            this.MenuEditCopyMFtoClipboardWin32,
            this.toolStripSeparator9,
            this.editHOGWASHParametersToolStripMenuItem,
            this.toolStripSeparator10,
            this.editStartupOptionsToolStripMenuItem,
            this.toolStripSeparator30,
            this.MenuEditPasteStructure,
            this.toolStripSeparator63,
            this.MenuEditDisplayColours,
            this.MenuEditRestoreColours,
            this.MenuEditSetStoredColourPreferences,
            this.toolStripSeparator64,
            this.MenuEditBinningParameters});
            this.MenuEdit.Text = "&Edit";
            this.MenuEdit.DropDownOpened += new System.EventHandler(this.MenuEdit_DropDownOpened);
            this.MenuEditProcessingParameters.Text = "&Processing Parameters...";
            this.MenuEditProcessingParameters.Click += new System.EventHandler(this.MenuEditProcessingParameters_Click);
            this.MenuEditPlotOptions.Text = "Plot &Options...";
            this.MenuEditPlotOptions.Click += new System.EventHandler(this.MenuEditPlotOptions_Click);
            this.MenuEditPlotTitle.Text = "Plot &Title...";
            this.MenuEditPlotTitle.Click += new System.EventHandler(this.MenuEditPlotTitle_Click);
            this.MenuEditCopyMFtoClipboard.Text = "Copy Metafile to Clipboard";
            this.MenuEditCopyMFtoClipboard.Click += new System.EventHandler(this.MenuEditCopyMFtoClipboard_Click);
            this.copyMetaFileToFileToolStripMenuItem.Text = "Copy Metafile to File...";
            this.copyMetaFileToFileToolStripMenuItem.Click += new System.EventHandler(this.MenuEditCopyMFtoFile_Click);
            this.MenuEditCopyMFtoClipboardWin32.Text = "Copy to Clipboard (Win32)";
            this.MenuEditCopyMFtoClipboardWin32.Click += new System.EventHandler(this.MenuEditCopyMFtoClipboardWin32_Click);
            this.editHOGWASHParametersToolStripMenuItem.Text = "Edit HOGWASH Parameters...";
            this.editHOGWASHParametersToolStripMenuItem.Click += new System.EventHandler(this.editHOGWASHParametersToolStripMenuItem_Click);
            this.editStartupOptionsToolStripMenuItem.Text = "Edit Startup Options...";
            this.editStartupOptionsToolStripMenuItem.Click += new System.EventHandler(this.editStartupOptionsToolStripMenuItem_Click);
            this.MenuEditPasteStructure.Text = "Paste Structure";
            this.MenuEditPasteStructure.Click += new System.EventHandler(this.MenuEditPasteStructure_Click);
            this.MenuEditDisplayColours.Text = "Display Colours...";
            this.MenuEditDisplayColours.Click += new System.EventHandler(this.MenuEditDisplayColours_Click);
            this.MenuEditRestoreColours.Text = "Restore Colours";
            this.MenuEditRestoreColours.Click += new System.EventHandler(this.MenuEditRestoreColours_Click);
            this.MenuEditSetStoredColourPreferences.Text = "Set Stored Colour Preferences";
            this.MenuEditSetStoredColourPreferences.Click += new System.EventHandler(this.MenuEditSetStoredColourPreferences_Click);
            this.MenuEditBinningParameters.Text = "Binning Parameters...";
            this.MenuEditBinningParameters.Click += new System.EventHandler(this.MenuEditBinningParameters_Click);
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuViewRotate2D,
            this.toolStripSeparator12,
            this.MenuViewShowSimulated,
            this.MenuViewShowSpectrum,
            this.MenuViewShowIntegrals,
            this.MenuViewShowZeroLine,
            this.MenuViewPeaksAndMatch,
            this.MenuViewTrackingCursor,
            this.toolStripSeparator13,
            this.MenuViewF2Units,
            this.MenuViewF1Units,
            this.toolStripSeparator31,
            this.MenuViewSetFixedLimits,
            this.MenuViewSetFixedScale,
            this.toolStripSeparator38,
            this.MenuView_5HzCm,
            this.MenuView_10HzCm,
            this.MenuView_20HzCm,
            this.toolStripSeparator40,
            this.MenuView_0p1ppmCM,
            this.MenuView_1ppmCM,
            this.MenuView_5ppmCM,
            this.MenuView_10ppmCM,
            this.MenuView_UserDefinedScale,
            this.toolStripSeparator41,
            this.MenuViewProtonSurvey,
            this.MenuViewCarbonSurvey,
            this.MenuViewDSSH,
            this.toolStripSeparator32,
            this.MenuViewDefineROI,
            this.ROIToolStripMenuItem,
            this.toolStripSeparator33,
            this.MenuViewCopyExpt,
            this.MenuViewCopySimulated,
            this.MenuViewAddSimToStack,
            this.MenuViewCopyExNoToStack,
            this.toolStripSeparator54,
            this.MenuViewDeleteTrace,
            this.MenuViewDeleteTraces,
            this.toolStripSeparator55,
            this.MenuViewStackProperties,
            this.MenuViewCopyToInset,
            this.toolStripSeparator34,
            this.MenuViewCopySimToExpt,
            this.MenuViewCopyExptToSim,
            this.MenuViewAddSimToExpt,
            this.toolStripSeparator35,
            this.MenuViewOverlay2D,
            this.toolStripSeparator59,
            this.MenuViewDual_2D_SubMenu,
            this.dContourSpacingToolStripMenuItem,
            this.toolStripSeparator69,
            this.MenuViewFID_Display,
            this.toolStripSeparator74,
            this.MenuView_3D_XY,
            this.MenuView_3D_XZ,
            this.toolStripSeparator71,
            this.MenuViewCommandLine});
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.DropDownOpened += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpened);
            this.MenuViewRotate2D.Text = "Rotate 2D";
            this.MenuViewRotate2D.Click += new System.EventHandler(this.MenuViewRotate2D_Click);
            this.MenuViewShowSimulated.Text = "Show Simulated";
            this.MenuViewShowSimulated.Click += new System.EventHandler(this.MenuViewShowSimulated_Click);
            this.MenuViewShowSpectrum.Text = "Show Spectrum";
            this.MenuViewShowSpectrum.Click += new System.EventHandler(this.MenuViewShowSpectrum_Click);
            this.MenuViewShowIntegrals.Text = "Show Integrals";
            this.MenuViewShowIntegrals.Click += new System.EventHandler(this.MenuViewShowIntegrals_Click);
            this.MenuViewShowZeroLine.Text = "Show Zero Line";
            this.MenuViewShowZeroLine.Click += new System.EventHandler(this.MenuViewShowZeroLine_Click);
            this.MenuViewPeaksAndMatch.Text = "Peaks and Match";
            this.MenuViewPeaksAndMatch.Click += new System.EventHandler(this.MenuViewPeaksAndMatch_Click);
            this.MenuViewTrackingCursor.Text = "Tracking Cursor";
            this.MenuViewTrackingCursor.Click += new System.EventHandler(this.MenuViewTrackingCursor_Click);
            this.MenuViewF2Units.Text = "F2 Axis in ppm";
            this.MenuViewF2Units.Click += new System.EventHandler(this.MenuViewF2Units_Click);
            this.MenuViewF1Units.Text = "F1 Axis in ppm";
            this.MenuViewF1Units.Click += new System.EventHandler(this.MenuViewF1Units_Click);
            this.MenuViewSetFixedLimits.Text = "Set Fixed Limits";
            this.MenuViewSetFixedScale.Text = "Set Fixed Scale";
            this.MenuView_5HzCm.Text = "5 Hz/cm";
            this.MenuView_10HzCm.Text = "10 Hz/cm";
            this.MenuView_20HzCm.Text = "20 Hz/cm";
            this.MenuView_0p1ppmCM.Text = "0.1 ppm/cm";
            this.MenuView_1ppmCM.Text = "1 ppm/cm";
            this.MenuView_5ppmCM.Text = "5 ppm/cm";
            this.MenuView_10ppmCM.Text = "10 ppm/cm";
            this.MenuView_UserDefinedScale.Text = "User Defined Scale...";
            this.MenuViewProtonSurvey.Text = "Proton Survey";
            this.MenuViewCarbonSurvey.Text = "Carbon Survey";
            this.MenuViewDSSH.Text = "DSSH";
            this.MenuViewDefineROI.Text = "Define ROI...";
            this.MenuViewDefineROI.Click += new System.EventHandler(this.MenuViewDefineROI_Click);
            this.ROIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuROI_1,
            this.MenuROI_2,
            this.MenuROI_3,
            this.toolStripSeparator36,
            this.MenuROI_Define});
            this.ROIToolStripMenuItem.Text = "ROI";
            this.MenuROI_1.Text = "ROI 1";
            this.MenuROI_1.Click += new System.EventHandler(this.MenuROI_Click);
            this.MenuROI_2.Text = "ROI 2";
            this.MenuROI_2.Click += new System.EventHandler(this.MenuROI_Click);
            this.MenuROI_3.Text = "ROI 3";
            this.MenuROI_3.Click += new System.EventHandler(this.MenuROI_Click);
            this.MenuROI_Define.Text = "Define...";
            this.MenuROI_Define.Click += new System.EventHandler(this.MenuViewDefineROI_Click);
            this.MenuViewCopyExpt.Text = "Copy Expt to Stack";
            this.MenuViewCopyExpt.Click += new System.EventHandler(this.MenuViewCopyExpt_Click);
            this.MenuViewCopySimulated.Text = "Copy Simulated to Stack";
            this.MenuViewCopySimulated.Click += new System.EventHandler(this.MenuViewCopySimulated_Click);
            this.MenuViewAddSimToStack.Text = "Add Sim to Stack";
            this.MenuViewCopyExNoToStack.Text = "Copy ExNo to Stack";
            this.MenuViewDeleteTrace.Text = "Delete Trace";
            this.MenuViewDeleteTrace.Click += new System.EventHandler(this.MenuViewDeleteTrace_Click);
            this.MenuViewDeleteTraces.Text = "Delete Traces";
            this.MenuViewDeleteTraces.Click += new System.EventHandler(this.MenuViewDeleteTraces_Click);
            this.MenuViewStackProperties.Text = "Stack Properties...";
            this.MenuViewStackProperties.Click += new System.EventHandler(this.MenuViewStackProperties_Click);
            this.MenuViewCopyToInset.Text = "Copy to Inset";
            this.MenuViewCopyToInset.Click += new System.EventHandler(this.MenuViewCopyToInset_Click);
            this.MenuViewCopySimToExpt.Text = "Copy Sim to Expt";
            this.MenuViewCopySimToExpt.Click += new System.EventHandler(this.MenuViewCopySimToExpt_Click);
            this.MenuViewCopyExptToSim.Text = "Copy Expt to Sim";
            this.MenuViewCopyExptToSim.Click += new System.EventHandler(this.MenuViewCopyExptToSim_Click);
            this.MenuViewAddSimToExpt.Text = "Add Sim to Expt";
            this.MenuViewAddSimToExpt.Click += new System.EventHandler(this.MenuViewAddSimToExpt_Click);
            this.MenuViewOverlay2D.Text = "Overlay 2D";
            this.MenuViewOverlay2D.Click += new System.EventHandler(this.MenuViewOverlay2D_Click);
            this.MenuViewDual_2D_SubMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Dual_WS1,
            this.Dual_WS2,
            this.Dual_WS3,
            this.Dual_WS4,
            this.Dual_WS5,
            this.Dual_WS6,
            this.Dual_WS7});
            this.MenuViewDual_2D_SubMenu.Text = "Dual 2D";
            this.Dual_WS1.Text = "Workspace 1";
            this.Dual_WS1.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS2.Text = "Workspace 2";
            this.Dual_WS2.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS3.Text = "Workspace 3";
            this.Dual_WS3.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS4.Text = "Workspace 4";
            this.Dual_WS4.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS5.Text = "Workspace 5";
            this.Dual_WS5.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS6.Text = "Workspace 6";
            this.Dual_WS6.Click += new System.EventHandler(this.Dual_WS_Click);
            this.Dual_WS7.Text = "Workspace 7";
            this.Dual_WS7.Click += new System.EventHandler(this.Dual_WS_Click);
            this.dContourSpacingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuViewContoursLog,
            this.MenuViewContoursLinear,
            this.toolStripSeparator37,
            this.MenuViewContoursCoarse,
            this.MenuViewContoursFine});
            this.dContourSpacingToolStripMenuItem.Text = "2D Contour Spacing";
            this.MenuViewContoursLog.Text = "Log";
            this.MenuViewContoursLog.Click += new System.EventHandler(this.MenuViewContoursLog_Click);
            this.MenuViewContoursLinear.Text = "Linear";
            this.MenuViewContoursLinear.Click += new System.EventHandler(this.MenuViewContoursLinear_Click);
            this.MenuViewContoursCoarse.Text = "Coarse";
            this.MenuViewContoursCoarse.Click += new System.EventHandler(this.MenuViewContoursCoarse_Click);
            this.MenuViewContoursFine.Text = "Fine";
            this.MenuViewContoursFine.Click += new System.EventHandler(this.MenuViewContoursFine_Click);
            this.MenuViewFID_Display.Text = "FID Display";
            this.MenuViewFID_Display.Click += new System.EventHandler(this.MenuViewFID_Display_Click);
            this.MenuView_3D_XY.Text = "3D XY Planes";
            this.MenuView_3D_XY.Click += new System.EventHandler(this.MenuView_3D_XY_Click);
            this.MenuView_3D_XZ.Text = "3D XZ Planes";
            this.MenuView_3D_XZ.Click += new System.EventHandler(this.MenuView_3D_XZ_Click);
            this.MenuViewCommandLine.Text = "Command Line...";
            this.MenuViewCommandLine.Click += new System.EventHandler(this.MenuViewCommandLine_Click);
            this.OptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataFormatToolStripMenuItem1,
            this.toolStripSeparator72,
            this.MenuOptionsSetStartUpOptions,
            this.toolStripSeparator86,
            this.MenuOptionsLogOn,
            this.MenuOptionsShowLogFile,
            this.MenuOptionsClearLogFile});
            this.OptionsToolStripMenuItem.Text = "&Options";
            this.OptionsToolStripMenuItem.DropDownOpened += new System.EventHandler(this.MenuOptions_DropDownOpened);
            this.dataFormatToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuOptionsDataFormatAuto,
            this.toolStripSeparator88,
            this.MenuOptionsDataFormatBruker,
            this.MenuOptionsDataFormatVNMR,
            this.MenuOptionsDataFormatJEOL,
            this.MenuOptionsDataFormatTECMAG,
            this.MenuOptionsDataFormatJDX,
            this.MenuOptionsDataFormatCDFF,
            this.MenuOptionsDataFormatNMRPipe,
            this.MenuOptionsDataFormatMagritek,
            this.toolStripSeparator7,
            this.MenuOptionsDataFormat1D,
            this.MenuOptionsDataFormat2D,
            this.MenuOptionsDataFormat3D});
            this.dataFormatToolStripMenuItem1.Text = "Data Format";
            this.MenuOptionsDataFormatAuto.Text = "Auto";
            this.MenuOptionsDataFormatAuto.Click += new System.EventHandler(this.MenuOptionsDataFormatAuto_Click);
            this.MenuOptionsDataFormatBruker.Text = "Bruker";
            this.MenuOptionsDataFormatBruker.Click += new System.EventHandler(this.MenuOptionsDataFormatBruker_Click);
            this.MenuOptionsDataFormatVNMR.Text = "Varian/VNMR";
            this.MenuOptionsDataFormatVNMR.Click += new System.EventHandler(this.MenuOptionsDataFormatVNMR_Click);
            this.MenuOptionsDataFormatJEOL.Text = "JEOL";
            this.MenuOptionsDataFormatJEOL.Click += new System.EventHandler(this.MenuOptionsDataFormatJEOL_Click);
            this.MenuOptionsDataFormatTECMAG.Text = "TECMAG";
            this.MenuOptionsDataFormatTECMAG.Click += new System.EventHandler(this.MenuOptionsDataFormatTECMAG_Click);
            this.MenuOptionsDataFormatJDX.Text = "JCAMP-DX";
            this.MenuOptionsDataFormatJDX.Click += new System.EventHandler(this.MenuOptionsDataFormatJDX_Click);
            this.MenuOptionsDataFormatCDFF.Text = "CDFF";
            this.MenuOptionsDataFormatCDFF.Click += new System.EventHandler(this.MenuOptionsDataFormatCDFF_Click);
            this.MenuOptionsDataFormatNMRPipe.Text = "NMRPipe";
            this.MenuOptionsDataFormatNMRPipe.Click += new System.EventHandler(this.MenuOptionsDataFormatNMRPipe_Click);
            this.MenuOptionsDataFormatMagritek.Text = "Magritek";
            this.MenuOptionsDataFormatMagritek.Click += new System.EventHandler(this.MenuOptionsDataFormatMagritek_Click);
            this.MenuOptionsDataFormat1D.Text = "1D";
            this.MenuOptionsDataFormat1D.Click += new System.EventHandler(this.MenuOptionsDataFormat1D_Click);
            this.MenuOptionsDataFormat2D.Text = "2D";
            this.MenuOptionsDataFormat2D.Click += new System.EventHandler(this.MenuOptionsDataFormat2D_Click);
            this.MenuOptionsDataFormat3D.Text = "3D";
            this.MenuOptionsDataFormat3D.Click += new System.EventHandler(this.MenuOptionsDataFormat3D_Click);
            this.MenuOptionsSetStartUpOptions.Text = "Set Start-Up Options...";
            this.MenuOptionsSetStartUpOptions.Click += new System.EventHandler(this.MenuOptionsSetStartUpOptions_Click);
            this.MenuOptionsLogOn.Text = "Log On";
            this.MenuOptionsLogOn.Click += new System.EventHandler(this.MenuOptionsLogOn_Click);
            this.MenuOptionsShowLogFile.Text = "Show Log File";
            this.MenuOptionsShowLogFile.Click += new System.EventHandler(this.MenuOptionsShowLogFile_Click);
            this.MenuOptionsClearLogFile.Text = "Clear Log File";
            this.MenuOptionsClearLogFile.Click += new System.EventHandler(this.MenuOptionsClearLogFile_Click);
            this.spinSystemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSpinSystemEditShifts,
            this.MenuSpinSystemEditJ,
            this.MenuSpinSystemEditD,
            this.toolStripSeparator39,
            this.MenuSpinSystemEditOptions,
            this.toolStripSeparator49,
            this.MenuSpinSystemClear});
            this.spinSystemToolStripMenuItem.Text = "&Spin System";
            this.spinSystemToolStripMenuItem.DropDownOpened += new System.EventHandler(this.spinSystemToolStripMenuItem_DropDownOpened);
            this.MenuSpinSystemEditShifts.Text = "Edit Shifts...";
            this.MenuSpinSystemEditShifts.Click += new System.EventHandler(this.MenuSpinSystemEditShifts_Click);
            this.MenuSpinSystemEditJ.Text = "Edit J...";
            this.MenuSpinSystemEditJ.Click += new System.EventHandler(this.MenuSpinSystemEditJ_Click);
            this.MenuSpinSystemEditD.Text = "Edit D...";
            this.MenuSpinSystemEditD.Click += new System.EventHandler(this.MenuSpinSystemEditD_Click);
            this.MenuSpinSystemEditOptions.Text = "Edit Options...";
            this.MenuSpinSystemEditOptions.Click += new System.EventHandler(this.MenuSpinSystemEditOptions_Click);
            this.MenuSpinSystemClear.Text = "Clear";
            this.MenuSpinSystemClear.Click += new System.EventHandler(this.MenuSpinSystemClear_Click);
            this.simulationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.simulationModeToolStripMenuItem,
            this.toolStripSeparator43,
            this.MenuSimulationRunNUMMRIT,
            this.MenuSimulationRunDNMR3,
            this.MenuSimulationRunMexico,
            this.toolStripSeparator44,
            this.MenuSimulationListOutput,
            this.MenuSimulationLoadOptimized,
            this.toolStripSeparator45,
            this.MenuSimulationAutoAssignRegion,
            this.MenuSimulationDeleteAssignedInRegion,
            this.MenuSimulationCalc_RMS,
            this.toolStripSeparator66,
            this.MenuSimulationEditDecon,
            this.toolStripSeparator42,
            this.MenuSimulationCopyPicked,
            this.MenuSimulationRunDeconvolution,
            this.toolStripSeparator75,
            this.MenuSimulationDeconPanel});
            this.simulationToolStripMenuItem.Text = "Si&mulation";
            this.simulationToolStripMenuItem.DropDownOpened += new System.EventHandler(this.simulationToolStripMenuItem_DropDownOpened);
            this.simulationModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSimulationNUMMRIT,
            this.MenuSimulationDNMR,
            this.MenuSimulationDECON});
            this.simulationModeToolStripMenuItem.Text = "Simulation Mode";
            this.MenuSimulationNUMMRIT.Text = "NUMMRIT";
            this.MenuSimulationNUMMRIT.Click += new System.EventHandler(this.MenuSimulationNUMMRIT_Click);
            this.MenuSimulationDNMR.Text = "DNMR";
            this.MenuSimulationDNMR.Click += new System.EventHandler(this.MenuSimulationDNMR_Click);
            this.MenuSimulationDECON.Text = "DECON";
            this.MenuSimulationDECON.Click += new System.EventHandler(this.MenuSimulationDECON_Click);
            this.MenuSimulationRunNUMMRIT.Text = "Run NUMMRIT";
            this.MenuSimulationRunNUMMRIT.Click += new System.EventHandler(this.MenuSimulationRunNUMMRIT_Click);
            this.MenuSimulationRunDNMR3.Text = "Run DNMR3";
            this.MenuSimulationRunDNMR3.Click += new System.EventHandler(this.MenuSimulationRunDNMR3_Click);
            this.MenuSimulationRunMexico.Text = "Run Mexico";
            this.MenuSimulationRunMexico.Click += new System.EventHandler(this.MenuSimulationRunMexico_Click);
            this.MenuSimulationListOutput.Text = "List Output";
            this.MenuSimulationListOutput.Click += new System.EventHandler(this.MenuSimulationListOutput_Click);
            this.MenuSimulationLoadOptimized.Text = "Load Optimized";
            this.MenuSimulationLoadOptimized.Click += new System.EventHandler(this.MenuSimulationLoadOptimized_Click);
            this.MenuSimulationAutoAssignRegion.Text = "Auto-Assign Region";
            this.MenuSimulationAutoAssignRegion.Click += new System.EventHandler(this.MenuSimulationAutoAssignRegion_Click);
            this.MenuSimulationDeleteAssignedInRegion.Text = "Delete Assigned in Region";
            this.MenuSimulationDeleteAssignedInRegion.Click += new System.EventHandler(this.MenuSimulationDeleteAssignedInRegion_Click);
            this.MenuSimulationCalc_RMS.Text = "Calc RMS";
            this.MenuSimulationCalc_RMS.Click += new System.EventHandler(this.MenuSimulationCalc_RMS_Click);
            this.MenuSimulationEditDecon.Text = "Edit Decon...";
            this.MenuSimulationEditDecon.Click += new System.EventHandler(this.MenuSimulationEditDecon_Click);
            this.MenuSimulationCopyPicked.Text = "Copy Picked";
            this.MenuSimulationCopyPicked.Click += new System.EventHandler(this.MenuSimulationCopyPicked_Click);
            this.MenuSimulationRunDeconvolution.Text = "Run Deconvolution";
            this.MenuSimulationRunDeconvolution.Click += new System.EventHandler(this.MenuSimulationRunDeconvolution_Click);
            this.MenuSimulationDeconPanel.Text = "Decon Panel...";
            this.MenuSimulationDeconPanel.Click += new System.EventHandler(this.MenuSimulationDeconPanel_Click);
            this.processingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuProcessingFT,
            this.MenuProcessingWFT,
            this.MenuProcessingWFTPH,
            this.MenuProcessingHT,
            this.toolStripSeparator50,
            this.MenuProcessingDriftCorrect,
            this.MenuProcessingABS_LS,
            this.MenuProcessingABS_Spline,
            this.MenuProcessingClearPoints,
            this.MenuProcessingFABS,
            this.MenuProcessingReverse1D,
            this.toolStripSeparator61,
            this.MenuProcessingHOGWASH,
            this.toolStripSeparator51,
            this.MenuProcessing2D,
            this.toolStripSeparator22,
            this.MenuProcessingAutoRef,
            this.toolStripSeparator23,
            this.MenuProcessing3D,
            this.toolStripSeparator26,
            this.MenuProcessing3D_AutoReference,
            this.toolStripSeparator52,
            this.MenuProcessingProcessArrayVarian,
            this.MenuProcessingProcessArrayBruker,
            this.toolStripSeparator27,
            this.MenuProcessingBrukerExNo,
            this.toolStripSeparator65,
            this.MenuProcessingLS_BaselineCorrectArray,
            this.MenuProcessingSplineBaselineCorrectArray,
            this.MenuProcessingABC_Series,
            this.MenuProcessingAutoBaseline_Series,
            this.toolStripSeparator53,
            this.MenuProcessingSubtractTrace2,
            this.MenuProcessingAddTrace2,
            this.MenuProcessingMQ_Toolbox,
            this.MenuProcessingMQShear,
            this.toolStripSeparator73,
            this.MenuProcessingConvertField,
            this.MenuProcessingFID_Math,
            this.toolStripSeparator67,
            this.MenuProcessingTest,
            this.MenuProcessingTest2});
            this.processingToolStripMenuItem.Text = "&Processing";
            this.processingToolStripMenuItem.DropDownOpened += new System.EventHandler(this.MenuProcessing_DropDownOpened);
            this.MenuProcessingFT.Text = "FT";
            this.MenuProcessingFT.Click += new System.EventHandler(this.MenuProcessingFT_Click);
            this.MenuProcessingWFT.Text = "WFT";
            this.MenuProcessingWFT.Click += new System.EventHandler(this.MenuProcessingWFT_Click);
            this.MenuProcessingWFTPH.Text = "WFTPH";
            this.MenuProcessingWFTPH.Click += new System.EventHandler(this.MenuProcessingWFTPH_Click);
            this.MenuProcessingHT.Text = "HT";
            this.MenuProcessingHT.Click += new System.EventHandler(this.MenuProcessingHT_Click);
            this.MenuProcessingDriftCorrect.Text = "Drift Correct";
            this.MenuProcessingDriftCorrect.Click += new System.EventHandler(this.MenuProcessingDriftCorrect_Click);
            this.MenuProcessingABS_LS.Text = "ABS (LS)";
            this.MenuProcessingABS_LS.Click += new System.EventHandler(this.MenuProcessingABS_LS_Click);
            this.MenuProcessingABS_Spline.Text = "ABS (Spline)";
            this.MenuProcessingABS_Spline.Click += new System.EventHandler(this.MenuProcessingABS_Spline_Click);
            this.MenuProcessingClearPoints.Text = "Clear Points";
            this.MenuProcessingClearPoints.Click += new System.EventHandler(this.MenuProcessingClearPoints_Click);
            this.MenuProcessingFABS.Text = "FABS";
            this.MenuProcessingFABS.Click += new System.EventHandler(this.MenuProcessingFABS_Click);
            this.MenuProcessingReverse1D.Text = "Reverse 1D";
            this.MenuProcessingReverse1D.Click += new System.EventHandler(this.MenuProcessingReverse1D_Click);
            this.MenuProcessingHOGWASH.Text = "HOGWASH";
            this.MenuProcessingHOGWASH.Click += new System.EventHandler(this.MenuProcessingHOGWASH_Click);
            this.MenuProcessing2D.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuProcessing2D_Sym,
            this.MenyProcessing2D_SymJResolved,
            this.MenuProcessing2DSmooth,
            this.toolStripSeparator18,
            this.MenuProcessing2D_BC_F2,
            this.MenuProcessing2D_BC_F1,
            this.MenuProcessing2D_DC_F2,
            this.MenuProcessing2D_DC_F1,
            this.toolStripSeparator19,
            this.MenuProcessing2D_HW_F1,
            this.toolStripSeparator20,
            this.MenuProcessing2D_F2Proj,
            this.MenuProcessing2D_F1Proj,
            this.MenuProcessing_2D_F2_Sum,
            this.MenuProcessing_2D_F1_Sum,
            this.toolStripSeparator21,
            this.MenuProcessing2D_ClearImag,
            this.MenuProcessingHT_F2,
            this.MenuProcessingHT_F1,
            this.MenuProcessingMC_F2,
            this.toolStripSeparator68,
            this.MenuProcessing2DTiltJres});
            this.MenuProcessing2D.Text = "2D";
            this.MenuProcessing2D_Sym.Text = "Sym";
            this.MenuProcessing2D_Sym.Click += new System.EventHandler(this.MenuProcessing2D_Sym_Click);
            this.MenyProcessing2D_SymJResolved.Text = "Sym J-resolved";
            this.MenyProcessing2D_SymJResolved.Click += new System.EventHandler(this.MenyProcessing2D_SymJResolved_Click);
            this.MenuProcessing2DSmooth.Text = "Smooth";
            this.MenuProcessing2DSmooth.Click += new System.EventHandler(this.MenuProcessing2DSmooth_Click);
            this.MenuProcessing2D_BC_F2.Text = "BC F2";
            this.MenuProcessing2D_BC_F2.Click += new System.EventHandler(this.MenuProcessing2D_BC_F2_Click);
            this.MenuProcessing2D_BC_F1.Text = "BC F1";
            this.MenuProcessing2D_BC_F1.Click += new System.EventHandler(this.MenuProcessing2D_BC_F1_Click);
            this.MenuProcessing2D_DC_F2.Text = "DC F2";
            this.MenuProcessing2D_DC_F2.Click += new System.EventHandler(this.MenuProcessing2D_DC_F2_Click);
            this.MenuProcessing2D_DC_F1.Text = "DC F1";
            this.MenuProcessing2D_DC_F1.Click += new System.EventHandler(this.MenuProcessing2D_DC_F1_Click);
            this.MenuProcessing2D_HW_F1.Text = "HW F1";
            this.MenuProcessing2D_HW_F1.Click += new System.EventHandler(this.MenuProcessing2D_HW_F1_Click);
            this.MenuProcessing2D_F2Proj.Text = "F2 Proj";
            this.MenuProcessing2D_F2Proj.Click += new System.EventHandler(this.MenuProcessing2D_F2Proj_Click);
            this.MenuProcessing2D_F1Proj.Text = "F1 Proj";
            this.MenuProcessing2D_F1Proj.Click += new System.EventHandler(this.MenuProcessing2D_F1Proj_Click);
            this.MenuProcessing_2D_F2_Sum.Text = "F2 Sum";
            this.MenuProcessing_2D_F2_Sum.Click += new System.EventHandler(this.MenuProcessing_2D_F2_Sum_Click);
            this.MenuProcessing_2D_F1_Sum.Text = "F1 Sum";
            this.MenuProcessing_2D_F1_Sum.Click += new System.EventHandler(this.MenuProcessing_2D_F1_Sum_Click);
            this.MenuProcessing2D_ClearImag.Text = "Clear Imag";
            this.MenuProcessing2D_ClearImag.Click += new System.EventHandler(this.MenuProcessing2D_ClearImag_Click);
            this.MenuProcessingHT_F2.Text = "HT F2";
            this.MenuProcessingHT_F2.Click += new System.EventHandler(this.MenuProcessingHT_F2_Click);
            this.MenuProcessingHT_F1.Text = "HT F1";
            this.MenuProcessingHT_F1.Click += new System.EventHandler(this.MenuProcessingHT_F1_Click);
            this.MenuProcessingMC_F2.Text = "MC F2";
            this.MenuProcessingMC_F2.Click += new System.EventHandler(this.MenuProcessingMC_F2_Click);
            this.MenuProcessing2DTiltJres.Text = "Tilt J-res";
            this.MenuProcessing2DTiltJres.Click += new System.EventHandler(this.MenuProcessing2DTiltJres_Click);
            this.MenuProcessingAutoRef.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuProcessingAutoRef13C_CDCl3,
            this.MenuProcessingAutoRef13C_D2O_TSP,
            this.MenuProcessingAutoRef13C_D2O_DSS,
            this.MenuProcessingAutoRef13C_Acetone,
            this.MenuProcessingAutoRef13C_DMSO,
            this.MenuProcessingAutoRef13C_Benzene,
            this.toolStripSeparator24,
            this.MenuProcessingAutoRef15N_D2O,
            this.toolStripSeparator25,
            this.MenuProcessingAutoRef_Homonuclear});
            this.MenuProcessingAutoRef.Text = "Auto Reference";
            this.MenuProcessingAutoRef13C_CDCl3.Text = "13C CDCl3";
            this.MenuProcessingAutoRef13C_CDCl3.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_CDCl3_Click);
            this.MenuProcessingAutoRef13C_D2O_TSP.Text = "13C D2O/TSP";
            this.MenuProcessingAutoRef13C_D2O_TSP.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_D2O_TSP_Click);
            this.MenuProcessingAutoRef13C_D2O_DSS.Text = "13C D2O/DSS";
            this.MenuProcessingAutoRef13C_D2O_DSS.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_D2O_DSS_Click);
            this.MenuProcessingAutoRef13C_Acetone.Text = "13C Acetone";
            this.MenuProcessingAutoRef13C_Acetone.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_Acetone_Click);
            this.MenuProcessingAutoRef13C_DMSO.Text = "13C DMSO";
            this.MenuProcessingAutoRef13C_DMSO.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_DMSO_Click);
            this.MenuProcessingAutoRef13C_Benzene.Text = "13C Benzene";
            this.MenuProcessingAutoRef13C_Benzene.Click += new System.EventHandler(this.MenuProcessingAutoRef13C_Benzene_Click);
            this.MenuProcessingAutoRef15N_D2O.Text = "15N D2O";
            this.MenuProcessingAutoRef15N_D2O.Click += new System.EventHandler(this.MenuProcessingAutoRef15N_D2O_Click);
            this.MenuProcessingAutoRef_Homonuclear.Text = "Homonuclear";
            this.MenuProcessingAutoRef_Homonuclear.Click += new System.EventHandler(this.MenuProcessingAutoRef_Homonuclear_Click);
            this.MenuProcessing3D.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuProcessing3D_ProcessXY,
            this.MenuProcessing3D_ProcessXZ,
            this.toolStripSeparator83,
            this.MenuProcessing3D_ProcessZ,
            this.MenuProcessing3D_ProcessY,
            this.toolStripSeparator80,
            this.MenuProcessing3D_FirstXY_Plane,
            this.MenuProcessing3D_FirstXZ_Plane,
            this.toolStripSeparator76,
            this.MenuProcessing_3D_BC_PlanesDirect,
            this.MenuProcessing3D_BC_PlanesIndirect,
            this.toolStripSeparator78,
            this.MenuProcessing3D_HilbertDirect,
            this.MenuProcessing3D_HilbertIndirect,
            this.toolStripSeparator79,
            this.MenuProcessing3D_PhasePlanesDirect,
            this.MenuProcessing3D_PhasePlanesIndirect,
            this.toolStripSeparator82,
            this.MenuProcessing3D_Free_rri,
            this.MenuProcessing3D_Free_Planes});
            this.MenuProcessing3D.Text = "3D";
            this.MenuProcessing3D_ProcessXY.Text = "Process XY";
            this.MenuProcessing3D_ProcessXY.Click += new System.EventHandler(this.MenuProcessing3D_ProcessXY_Click);
            this.MenuProcessing3D_ProcessXZ.Text = "Process XZ";
            this.MenuProcessing3D_ProcessXZ.Click += new System.EventHandler(this.MenuProcessing3D_ProcessXZ_Click);
            this.MenuProcessing3D_ProcessZ.Text = "Process Z";
            this.MenuProcessing3D_ProcessZ.Click += new System.EventHandler(this.MenuProcessing3D_ProcessZ_Click);
            this.MenuProcessing3D_ProcessY.Text = "Process Y";
            this.MenuProcessing3D_ProcessY.Click += new System.EventHandler(this.MenuProcessing3D_ProcessY_Click);
            this.MenuProcessing3D_FirstXY_Plane.Text = "First XY Plane";
            this.MenuProcessing3D_FirstXY_Plane.Click += new System.EventHandler(this.MenuProcessing3D_FirstXY_Plane_Click);
            this.MenuProcessing3D_FirstXZ_Plane.Text = "First XZ Plane";
            this.MenuProcessing3D_FirstXZ_Plane.Click += new System.EventHandler(this.MenuProcessing3D_FirstXZ_Plane_Click);
            this.MenuProcessing_3D_BC_PlanesDirect.Text = "BC Planes Direct";
            this.MenuProcessing_3D_BC_PlanesDirect.Click += new System.EventHandler(this.MenuProcessing_3D_BC_PlanesDirect_Click);
            this.MenuProcessing3D_BC_PlanesIndirect.Text = "BC Planes Indirect";
            this.MenuProcessing3D_BC_PlanesIndirect.Click += new System.EventHandler(this.MenuProcessing3D_BC_PlanesIndirect_Click);
            this.MenuProcessing3D_HilbertDirect.Text = "Hilbert Direct";
            this.MenuProcessing3D_HilbertDirect.Click += new System.EventHandler(this.MenuProcessing3D_HilbertDirect_Click);
            this.MenuProcessing3D_HilbertIndirect.Text = "Hilbert Indirect";
            this.MenuProcessing3D_HilbertIndirect.Click += new System.EventHandler(this.MenuProcessing3D_HilbertIndirect_Click);
            this.MenuProcessing3D_PhasePlanesDirect.Text = "Phase Planes Direct";
            this.MenuProcessing3D_PhasePlanesDirect.Click += new System.EventHandler(this.MenuProcessing3D_PhasePlanesDirect_Click);
            this.MenuProcessing3D_PhasePlanesIndirect.Text = "Phase Planes Indirect";
            this.MenuProcessing3D_PhasePlanesIndirect.Click += new System.EventHandler(this.MenuProcessing3D_PhasePlanesIndirect_Click);
            this.MenuProcessing3D_Free_rri.Text = "Free rri";
            this.MenuProcessing3D_Free_rri.Click += new System.EventHandler(this.MenuProcessing3D_Free_rri_Click);
            this.MenuProcessing3D_Free_Planes.Text = "Free Planes";
            this.MenuProcessing3D_Free_Planes.Click += new System.EventHandler(this.MenuProcessing3D_Free_Planes_Click);
            this.MenuProcessing3D_AutoReference.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Reference3D_15N_D2O,
            this.Reference3D_13C_D2O,
            this.toolStripSeparator84,
            this.Reference3D_Homonuclear});
            this.MenuProcessing3D_AutoReference.Text = "3D Auto Reference";
            this.Reference3D_15N_D2O.Text = "15N D2O";
            this.Reference3D_15N_D2O.Click += new System.EventHandler(this.Reference3D_15N_D2O_Click);
            this.Reference3D_13C_D2O.Text = "13C D2O";
            this.Reference3D_13C_D2O.Click += new System.EventHandler(this.Reference3D_13C_D2O_Click);
            this.Reference3D_Homonuclear.Text = "Homonuclear";
            this.Reference3D_Homonuclear.Click += new System.EventHandler(this.Reference3D_Homonuclear_Click);
            this.MenuProcessingProcessArrayVarian.Text = "Process Array Varian";
            this.MenuProcessingProcessArrayVarian.Click += new System.EventHandler(this.MenuProcessingProcessArrayVarian_Click);
            this.MenuProcessingProcessArrayBruker.Text = "Process Array Bruker";
            this.MenuProcessingProcessArrayBruker.Click += new System.EventHandler(this.MenuProcessingProcessArrayBruker_Click);
            this.MenuProcessingBrukerExNo.Text = "Bruker ExNo";
            this.MenuProcessingBrukerExNo.Click += new System.EventHandler(this.MenuProcessingBrukerExNo_Click);
            this.MenuProcessingLS_BaselineCorrectArray.Text = "LS Baseline Array";
            this.MenuProcessingLS_BaselineCorrectArray.Click += new System.EventHandler(this.MenuProcessingLS_BaselineCorrectArray_Click);
            this.MenuProcessingSplineBaselineCorrectArray.Text = "Spline Baseline Array";
            this.MenuProcessingSplineBaselineCorrectArray.Click += new System.EventHandler(this.MenuProcessingSplineBaselineCorrectArray_Click);
            this.MenuProcessingABC_Series.Text = "ABC Series";
            this.MenuProcessingABC_Series.Click += new System.EventHandler(this.MenuProcessingABC_Array_Click);
            this.MenuProcessingAutoBaseline_Series.Text = "AutoBaseline Series";
            this.MenuProcessingAutoBaseline_Series.Click += new System.EventHandler(this.MenuProcessingAutoBaseline_Series_Click);
            this.MenuProcessingSubtractTrace2.Text = "Subtract Trace";
            this.MenuProcessingSubtractTrace2.Click += new System.EventHandler(this.MenuProcessingSubtractTrace2_Click);
            this.MenuProcessingAddTrace2.Text = "Add Trace";
            this.MenuProcessingAddTrace2.Click += new System.EventHandler(this.MenuProcessingAddTrace2_Click);
            this.MenuProcessingMQ_Toolbox.Text = "MQ Toolbox...";
            this.MenuProcessingMQ_Toolbox.Click += new System.EventHandler(this.MenuProcessingMQ_Toolbox_Click);
            this.MenuProcessingMQShear.Text = "MQ Shear";
            this.MenuProcessingMQShear.Click += new System.EventHandler(this.MenuProcessingMQShear_Click);
            this.MenuProcessingConvertField.Text = "Convert Field";
            this.MenuProcessingConvertField.Click += new System.EventHandler(this.MenuProcessingConvertField_Click);
            this.MenuProcessingFID_Math.Text = "FID Math...";
            this.MenuProcessingFID_Math.Click += new System.EventHandler(this.MenuProcessingFID_Math_Click);
            this.MenuProcessingTest.Text = "Test";
            this.MenuProcessingTest2.Text = "Test2";
            this.MenuPeakPick_PickPeaks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPeakPickPP,
            this.MenuPeakPickClear,
            this.MenuPeakPickClearRegion,
            this.MenuPeakPickList,
            this.toolStripSeparator14,
            this.MenuPeakPickInterpolation,
            this.toolStripSeparator90,
            this.MenuPeakPickSign,
            this.MenuPeakPickUnits,
            this.MenuPeakPickCalibrate,
            this.toolStripSeparator15,
            this.MenuPeakPick_MI_TextBox,
            this.MenuPeakPick_PC_TextBox,
            this.toolStripSeparator17,
            this.MenuPeakPick_Load_2D,
            this.MenuPeakPickLoad_1D,
            this.MenuPeakPickF2,
            this.toolStripSeparator16,
            this.MenuPeakPickBinData,
            this.MenuPeakPickBinArray,
            this.toolStripSeparator70,
            this.MenuPeakPickDigits,
            this.MenuPeakPickDigitsIntegrals,
            this.toolStripSeparator85,
            this.MenuPeakPickListIntegrals,
            this.MenuPeakPick_IntegrateStack,
            this.MenuPeakPick_3D_Planes,
            this.toolStripSeparator89,
            this.MenuPeakPickRetainIntegrals});
            this.MenuPeakPick_PickPeaks.Text = "Pea&k Pick";
            this.MenuPeakPick_PickPeaks.DropDownOpened += new System.EventHandler(this.MenuPeakPick_PickPeaks_DropDownOpened);
            this.MenuPeakPick_PickPeaks.DropDownClosed += new System.EventHandler(this.MenuPeakPick_PickPeaks_DropDownClosed);
            this.MenuPeakPickPP.Text = "Pick Peaks";
            this.MenuPeakPickPP.Click += new System.EventHandler(this.MenuPeakPickPP_Click);
            this.MenuPeakPickClear.Text = "Clear";
            this.MenuPeakPickClear.Click += new System.EventHandler(this.MenuPeakPickClear_Click);
            this.MenuPeakPickClearRegion.Text = "Clear Region";
            this.MenuPeakPickClearRegion.Click += new System.EventHandler(this.MenuPeakPickClearRegion_Click);
            this.MenuPeakPickList.Text = "List";
            this.MenuPeakPickList.Click += new System.EventHandler(this.MenuPeakPickList_Click);
            this.MenuPeakPickInterpolation.Text = "Interpolation";
            this.MenuPeakPickInterpolation.Click += new System.EventHandler(this.MenuPeakPickInterpolation_Click);
            this.MenuPeakPickSign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPeakPickPosOnly,
            this.MenuPeakPickNegOnly,
            this.MenuPeakPickPosNeg});
            this.MenuPeakPickSign.Text = "Sign";
            this.MenuPeakPickPosOnly.Text = "Pos Only";
            this.MenuPeakPickPosOnly.Click += new System.EventHandler(this.MenuPeakPickPosOnly_Click);
            this.MenuPeakPickNegOnly.Text = "Neg Only";
            this.MenuPeakPickNegOnly.Click += new System.EventHandler(this.MenuPeakPickNegOnly_Click);
            this.MenuPeakPickPosNeg.Text = "Pos/Neg";
            this.MenuPeakPickPosNeg.Click += new System.EventHandler(this.MenuPeakPickPosNeg_Click);
            this.MenuPeakPickUnits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPeakPickPPM,
            this.MenuPeakPickHz});
            this.MenuPeakPickUnits.Text = "Units";
            this.MenuPeakPickPPM.Text = "ppm";
            this.MenuPeakPickPPM.Click += new System.EventHandler(this.MenuPeakPickPPM_Click);
            this.MenuPeakPickHz.Text = "Hz";
            this.MenuPeakPickHz.Click += new System.EventHandler(this.MenuPeakPickHz_Click);
            this.MenuPeakPickCalibrate.Text = "Calibrate...";
            this.MenuPeakPickCalibrate.Click += new System.EventHandler(this.MenuPeakPickCalibrate_Click);
            this.MenuPeakPick_MI_TextBox.ToolTipText = "Peak pick minimum (MI)";
            this.MenuPeakPick_PC_TextBox.ToolTipText = "Peak pick sensitivity (PC)";
            this.MenuPeakPick_Load_2D.Text = "Load 2D";
            this.MenuPeakPick_Load_2D.Click += new System.EventHandler(this.MenuPeakPick_Load_2D_Click);
            this.MenuPeakPickLoad_1D.Text = "Load 1D";
            this.MenuPeakPickLoad_1D.Click += new System.EventHandler(this.MenuPeakPickLoad_1D_Click);
            this.MenuPeakPickF2.Text = "Array Peaks/Integrals";
            this.MenuPeakPickF2.Click += new System.EventHandler(this.MenuPeakPickF2_Click);
            this.MenuPeakPickBinData.Text = "Bin Data";
            this.MenuPeakPickBinData.Click += new System.EventHandler(this.MenuPeakPickBinData_Click);
            this.MenuPeakPickBinArray.Text = "Bin Array";
            this.MenuPeakPickBinArray.Click += new System.EventHandler(this.MenuPeakPickBinArray_Click);
            this.MenuPeakPickDigits.Text = "Digits...";
            this.MenuPeakPickDigits.Click += new System.EventHandler(this.MenuPeakPickDigits_Click);
            this.MenuPeakPickDigitsIntegrals.Text = "Digits (Integrals)...";
            this.MenuPeakPickDigitsIntegrals.Click += new System.EventHandler(this.MenuPeakPickDigitsIntegrals_Click);
            this.MenuPeakPickListIntegrals.Text = "List Integrals";
            this.MenuPeakPickListIntegrals.Click += new System.EventHandler(this.MenuPeakPickListIntegrals_Click);
            this.MenuPeakPick_IntegrateStack.Text = "Integrate Stack";
            this.MenuPeakPick_IntegrateStack.Click += new System.EventHandler(this.MenuPeakPick_IntegrateStack_Click);
            this.MenuPeakPick_3D_Planes.Text = "3D Planes";
            this.MenuPeakPick_3D_Planes.Click += new System.EventHandler(this.MenuPeakPick_3D_Planes_Click);
            this.MenuPeakPickRetainIntegrals.Text = "Retain Integrals";
            this.MenuPeakPickRetainIntegrals.Click += new System.EventHandler(this.MenuPeakPickRetainIntegrals_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHelpViewManual,
            this.MenuHelpViewManual_doc,
            this.toolStripSeparator87,
            this.MenuHelpAbout});
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.DropDownOpened += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpened);
            this.MenuHelpViewManual.Text = "View Manual (PDF)";
            this.MenuHelpViewManual.Click += new System.EventHandler(this.MenuHelpViewManual_Click);
            this.MenuHelpViewManual_doc.Text = "View Manual (docx)";
            this.MenuHelpViewManual_doc.Click += new System.EventHandler(this.MenuHelpViewManual_doc_Click);
            this.MenuHelpAbout.Text = "&About...";
            this.MenuHelpAbout.Click += new System.EventHandler(this.MenuHelpAbout_Click);
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator1,
            this.helpToolStripButton,
            this.toolStripSeparator5,
            this.F2_trace,
            this.F1_trace,
            this.toolBarPhasing,
            this.toolBarWindow,
            this.toolStripSeparator6,
            this.toolStrip_LB_label,
            this.LB_textbox,
            this.toolStripSeparator4,
            this.toolStrip_GF_label,
            this.GB_textbox,
            this.toolStripSeparator56,
            this.toolBar_minus_exno,
            this.toolBar_plus_exno,
            this.toolStripSeparator57,
            this.ToolBarWorkSpace,
            this.toolStripSeparator62,
            this.toolStripPlaneMinus,
            this.toolStripSeparator77,
            this.toolStripPlanePlus,
            this.toolStripSeparator81,
            this.WS1_Button,
            this.WS2_Button,
            this.WS3_Button,
            this.WS4_Button,
            this.WS5_Button,
            this.WS6_Button,
            this.WS7_Button});
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.CanOverflow = false;
            this.newToolStripButton.Text = "New";
            this.openToolStripButton.Text = "Open";
            this.openToolStripButton.Click += new System.EventHandler(this.MenuFileOpen_Click);
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.MenuFileSaveProcessed_Click);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.MenuFilePrint_Click);
            this.cutToolStripButton.Text = "Cut";
            this.copyToolStripButton.Text = "Copy";
            this.pasteToolStripButton.Text = "Paste";
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            this.F2_trace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.F2_trace.Items.AddRange(new object[] { "F2 Off", "F2 Proj.", "F2 Sum", "F2 Scan" });
            this.F2_trace.Size = new System.Drawing.Size(80, 25);
            this.F2_trace.SelectedIndexChanged += new System.EventHandler(this.F2_trace_SelectedIndexChanged);
            this.F1_trace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.F1_trace.Items.AddRange(new object[] { "F1 Off", "F1 Proj.", "F1 Sum", "F1 Scan" });
            this.F1_trace.Size = new System.Drawing.Size(80, 25);
            this.F1_trace.SelectedIndexChanged += new System.EventHandler(this.F1_trace_SelectedIndexChanged);
            this.toolBarPhasing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolBarPhasing.Items.AddRange(new object[] { "No Phasing", "Phase Constants", "Magnitude", "Power", "Auto Phase" });
            this.toolBarPhasing.Size = new System.Drawing.Size(120, 25);
            this.toolBarPhasing.SelectedIndexChanged += new System.EventHandler(this.toolBarPhasing_SelectedIndexChanged);
            this.toolBarWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolBarWindow.Items.AddRange(new object[] { "No Window", "EM", "GM", "Sine", "QSine", "TRAF", "TRAFS", "Gaussian" });
            this.toolBarWindow.Size = new System.Drawing.Size(90, 25);
            this.toolBarWindow.SelectedIndexChanged += new System.EventHandler(this.toolBarWindow_SelectedIndexChanged);
            this.toolStrip_LB_label.Text = "LB";
            this.LB_textbox.Size = new System.Drawing.Size(60, 25);
            this.LB_textbox.Text = "0.000";
            this.toolStrip_GF_label.Text = "GF";
            this.GB_textbox.Size = new System.Drawing.Size(60, 25);
            this.GB_textbox.Text = "0.000";
            this.toolBar_minus_exno.Text = "ExNo -";
            this.toolBar_minus_exno.Click += new System.EventHandler(this.toolBar_minus_exno_Click);
            this.toolBar_plus_exno.Text = "ExNo +";
            this.toolBar_plus_exno.Click += new System.EventHandler(this.toolBar_plus_exno_Click);
            this.ToolBarWorkSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolBarWorkSpace.Items.AddRange(new object[] { "WS 1", "WS 2", "WS 3", "WS 4", "WS 5", "WS 6", "WS 7" });
            this.ToolBarWorkSpace.Size = new System.Drawing.Size(60, 25);
            this.ToolBarWorkSpace.SelectedIndexChanged += new System.EventHandler(this.ToolBarWorkSpace_SelectedIndexChanged);
            this.toolStripPlaneMinus.Text = "Plane -";
            this.toolStripPlaneMinus.Click += new System.EventHandler(this.toolStripPlaneMinus_Click);
            this.toolStripPlanePlus.Text = "Plane +";
            this.toolStripPlanePlus.Click += new System.EventHandler(this.toolStripPlanePlus_Click);
            this.WS1_Button.Text = "1";
            this.WS1_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS2_Button.Text = "2";
            this.WS2_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS3_Button.Text = "3";
            this.WS3_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS4_Button.Text = "4";
            this.WS4_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS5_Button.Text = "5";
            this.WS5_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS6_Button.Text = "6";
            this.WS6_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.WS7_Button.Text = "7";
            this.WS7_Button.Click += new System.EventHandler(this.WS_Button_Click);
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusStripLabel1,
            this.StatusStripProgressBar,
            this.StatusStripLabel2,
            this.StatusStripLabel3,
            this.StatusStripLabel4,
            this.StatusStripLabel5});
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStripLabel1.Text = "Ready";
            this.StatusStripLabel2.Spring = true;
            this.FullButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FullButton.Location = new System.Drawing.Point(903, 59);
            this.FullButton.Name = "FullButton";
            this.FullButton.Size = new System.Drawing.Size(100, 23);
            this.FullButton.Text = "Full";
            this.FullButton.Click += new System.EventHandler(this.FullButton_Click);
            this.ZoomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ZoomButton.Location = new System.Drawing.Point(903, 84);
            this.ZoomButton.Name = "ZoomButton";
            this.ZoomButton.Size = new System.Drawing.Size(100, 23);
            this.ZoomButton.Text = "Zoom";
            this.ZoomButton.Click += new System.EventHandler(this.ZoomButton_Click);
            this.LastButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LastButton.Location = new System.Drawing.Point(903, 109);
            this.LastButton.Name = "LastButton";
            this.LastButton.Size = new System.Drawing.Size(100, 23);
            this.LastButton.Text = "Last";
            this.LastButton.Click += new System.EventHandler(this.LastButton_Click);
            this.VResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VResetButton.Location = new System.Drawing.Point(903, 134);
            this.VResetButton.Name = "VResetButton";
            this.VResetButton.Size = new System.Drawing.Size(100, 23);
            this.VResetButton.Text = "V. Reset";
            this.VResetButton.Click += new System.EventHandler(this.VResetButton_Click);
            this.ExptPlusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExptPlusButton.Location = new System.Drawing.Point(903, 159);
            this.ExptPlusButton.Name = "ExptPlusButton";
            this.ExptPlusButton.Size = new System.Drawing.Size(49, 23);
            this.ExptPlusButton.Text = "Expt+";
            this.ExptPlusButton.Click += new System.EventHandler(this.ExptPlusButton_Click);
            this.ExptPlusButton.MouseLeave += new System.EventHandler(this.ExptPlusButton_MouseLeave);
            this.ExptMinusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExptMinusButton.Location = new System.Drawing.Point(954, 159);
            this.ExptMinusButton.Name = "ExptMinusButton";
            this.ExptMinusButton.Size = new System.Drawing.Size(49, 23);
            this.ExptMinusButton.Text = "Expt-";
            this.ExptMinusButton.Click += new System.EventHandler(this.ExptMinusButton_Click);
            this.ExptMinusButton.MouseLeave += new System.EventHandler(this.ExptMinusButton_MouseLeave);
            this.SimPlusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SimPlusButton.Location = new System.Drawing.Point(903, 184);
            this.SimPlusButton.Name = "SimPlusButton";
            this.SimPlusButton.Size = new System.Drawing.Size(49, 23);
            this.SimPlusButton.Text = "Sim+";
            this.SimPlusButton.Click += new System.EventHandler(this.SimPlusButton_Click);
            this.SimPlusButton.MouseLeave += new System.EventHandler(this.SimPlusButton_MouseLeave);
            this.SimMinusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SimMinusButton.Location = new System.Drawing.Point(954, 184);
            this.SimMinusButton.Name = "SimMinusButton";
            this.SimMinusButton.Size = new System.Drawing.Size(49, 23);
            this.SimMinusButton.Text = "Sim-";
            this.SimMinusButton.Click += new System.EventHandler(this.SimMinusButton_Click);
            this.SimMinusButton.MouseLeave += new System.EventHandler(this.SimMinusButton_MouseLeave);
            this.ExpandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpandButton.Location = new System.Drawing.Point(903, 209);
            this.ExpandButton.Name = "ExpandButton";
            this.ExpandButton.Size = new System.Drawing.Size(49, 23);
            this.ExpandButton.Text = "<>";
            this.ExpandButton.Click += new System.EventHandler(this.ExpandButton_Click);
            this.ShrinkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ShrinkButton.Location = new System.Drawing.Point(954, 209);
            this.ShrinkButton.Name = "ShrinkButton";
            this.ShrinkButton.Size = new System.Drawing.Size(49, 23);
            this.ShrinkButton.Text = "><";
            this.ShrinkButton.Click += new System.EventHandler(this.ShrinkButton_Click);
            this.CalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CalButton.Location = new System.Drawing.Point(903, 234);
            this.CalButton.Name = "CalButton";
            this.CalButton.Size = new System.Drawing.Size(100, 23);
            this.CalButton.Text = "Calibrate";
            this.CalButton.Click += new System.EventHandler(this.CalButton_Click);
            this.IntegrateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IntegrateButton.Location = new System.Drawing.Point(903, 259);
            this.IntegrateButton.Name = "IntegrateButton";
            this.IntegrateButton.Size = new System.Drawing.Size(100, 23);
            this.IntegrateButton.Text = "Integrate";
            this.IntegrateButton.Click += new System.EventHandler(this.IntegrateButton_Click);
            this.PhaseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PhaseButton.Location = new System.Drawing.Point(903, 284);
            this.PhaseButton.Name = "PhaseButton";
            this.PhaseButton.Size = new System.Drawing.Size(100, 23);
            this.PhaseButton.Text = "Phase";
            this.PhaseButton.Click += new System.EventHandler(this.PhaseButton_Click);
            this.SoftButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton3.Location = new System.Drawing.Point(903, 309);
            this.SoftButton3.Name = "SoftButton3";
            this.SoftButton3.Size = new System.Drawing.Size(49, 23);
            this.SoftButton3.Text = "PK";
            this.SoftButton3.Click += new System.EventHandler(this.SoftButton3_Click);
            this.SoftButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton4.Location = new System.Drawing.Point(954, 309);
            this.SoftButton4.Name = "SoftButton4";
            this.SoftButton4.Size = new System.Drawing.Size(49, 23);
            this.SoftButton4.Text = "Auto Ph.";
            this.SoftButton4.Click += new System.EventHandler(this.SoftButton4_Click);
            this.SoftButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton5.Location = new System.Drawing.Point(903, 334);
            this.SoftButton5.Name = "SoftButton5";
            this.SoftButton5.Size = new System.Drawing.Size(49, 23);
            this.SoftButton5.Text = "Magn.";
            this.SoftButton5.Click += new System.EventHandler(this.SoftButton5_Click);
            this.SoftButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.SoftButton6.Location = new System.Drawing.Point(954, 334);
            this.SoftButton6.Name = "SoftButton6";
            this.SoftButton6.Size = new System.Drawing.Size(49, 23);
            this.SoftButton6.Text = "PP Min.";
            this.SoftButton6.Click += new System.EventHandler(this.SoftButton6_Click);
            this.SimButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SimButton.Location = new System.Drawing.Point(903, 359);
            this.SimButton.Name = "SimButton";
            this.SimButton.Size = new System.Drawing.Size(100, 23);
            this.SimButton.Text = "Simulate";
            this.SimButton.Click += new System.EventHandler(this.SimButton_Click);
            this.EditParButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EditParButton.Location = new System.Drawing.Point(903, 384);
            this.EditParButton.Name = "EditParButton";
            this.EditParButton.Size = new System.Drawing.Size(100, 23);
            this.EditParButton.Text = "Edit Par.";
            this.EditParButton.Click += new System.EventHandler(this.EditParButton_Click);
            this.ProcessButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ProcessButton.Location = new System.Drawing.Point(903, 409);
            this.ProcessButton.Name = "ProcessButton";
            this.ProcessButton.Size = new System.Drawing.Size(100, 23);
            this.ProcessButton.Text = "Process";
            this.ProcessButton.Click += new System.EventHandler(this.ProcessButton_Click);
            this.PrevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PrevButton.Location = new System.Drawing.Point(903, 434);
            this.PrevButton.Name = "PrevButton";
            this.PrevButton.Size = new System.Drawing.Size(49, 23);
            this.PrevButton.Text = "Prev";
            this.PrevButton.Click += new System.EventHandler(this.PrevButton_Click);
            this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextButton.Location = new System.Drawing.Point(954, 434);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(49, 23);
            this.NextButton.Text = "Next";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            this.Display2D_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Display2D_Button.Location = new System.Drawing.Point(903, 459);
            this.Display2D_Button.Name = "Display2D_Button";
            this.Display2D_Button.Size = new System.Drawing.Size(100, 23);
            this.Display2D_Button.Text = "2D Display";
            this.Display2D_Button.Click += new System.EventHandler(this.Display2D_Button_Click);
            this.PosOnlyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PosOnlyButton.Location = new System.Drawing.Point(903, 484);
            this.PosOnlyButton.Name = "PosOnlyButton";
            this.PosOnlyButton.Size = new System.Drawing.Size(100, 23);
            this.PosOnlyButton.Text = "Pos Only";
            this.PosOnlyButton.Click += new System.EventHandler(this.PosOnlyButton_Click);
            this.ContourButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ContourButton.Location = new System.Drawing.Point(903, 509);
            this.ContourButton.Name = "ContourButton";
            this.ContourButton.Size = new System.Drawing.Size(100, 23);
            this.ContourButton.Text = "Contour";
            this.ContourButton.Click += new System.EventHandler(this.ContourButton_Click);
            this.ColButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColButton.Location = new System.Drawing.Point(903, 534);
            this.ColButton.Name = "ColButton";
            this.ColButton.Size = new System.Drawing.Size(49, 23);
            this.ColButton.Text = "Col";
            this.ColButton.Click += new System.EventHandler(this.ColButton_Click);
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.Location = new System.Drawing.Point(954, 534);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(49, 23);
            this.ClearButton.Text = "Clear";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            this.BL_PointButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BL_PointButton.BackColor = System.Drawing.Color.Yellow;
            this.BL_PointButton.Location = new System.Drawing.Point(903, 559);
            this.BL_PointButton.Name = "BL_PointButton";
            this.BL_PointButton.Size = new System.Drawing.Size(100, 23);
            this.BL_PointButton.Text = "BL Points";
            this.BL_PointButton.Click += new System.EventHandler(this.BL_PointButton_Click);
            this.SoftButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton1.Visible = false;
            this.SoftButton1.Location = new System.Drawing.Point(903, 584);
            this.SoftButton1.Name = "SoftButton1";
            this.SoftButton1.Size = new System.Drawing.Size(49, 23);
            this.SoftButton1.Text = "Soft 1";
            this.SoftButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftButton2.Visible = false;
            this.SoftButton2.Location = new System.Drawing.Point(954, 584);
            this.SoftButton2.Name = "SoftButton2";
            this.SoftButton2.Size = new System.Drawing.Size(49, 23);
            this.SoftButton2.Text = "Soft 2";
            this.DrawingPanel.BackColor = System.Drawing.Color.Black;
            this.DrawingPanel.Location = new System.Drawing.Point(10, 59);
            this.DrawingPanel.Name = "DrawingPanel";
            this.DrawingPanel.Size = new System.Drawing.Size(889, 628);
            this.DrawingPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingPanel_MouseDown);
            this.DrawingPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawingPanel_MouseUp);
            this.DrawingPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawingPanel_MouseMove);
            this.DrawingPanel.MouseEnter += new System.EventHandler(this.DrawingPanel_MouseEnter);
            this.DrawingPanel.MouseLeave += new System.EventHandler(this.DrawingPanel_MouseLeave);
            this.DrawingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawingPanel_Paint);
            this.DrawingPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DrawingPanel_MouseWheel);
            this.ScrollBar.Location = new System.Drawing.Point(10, 688);
            this.ScrollBar.Maximum = 1009;
            this.ScrollBar.Name = "ScrollBar";
            this.ScrollBar.Size = new System.Drawing.Size(889, 17);
            this.ScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
            this.ScrollBar.MouseLeave += new System.EventHandler(this.ScrollBar_MouseLeave);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.FullButton);
            this.Controls.Add(this.ZoomButton);
            this.Controls.Add(this.LastButton);
            this.Controls.Add(this.VResetButton);
            this.Controls.Add(this.ExptPlusButton);
            this.Controls.Add(this.ExptMinusButton);
            this.Controls.Add(this.SimPlusButton);
            this.Controls.Add(this.SimMinusButton);
            this.Controls.Add(this.ExpandButton);
            this.Controls.Add(this.ShrinkButton);
            this.Controls.Add(this.CalButton);
            this.Controls.Add(this.IntegrateButton);
            this.Controls.Add(this.PhaseButton);
            this.Controls.Add(this.SoftButton3);
            this.Controls.Add(this.SoftButton4);
            this.Controls.Add(this.SoftButton5);
            this.Controls.Add(this.SoftButton6);
            this.Controls.Add(this.SimButton);
            this.Controls.Add(this.EditParButton);
            this.Controls.Add(this.ProcessButton);
            this.Controls.Add(this.PrevButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.Display2D_Button);
            this.Controls.Add(this.PosOnlyButton);
            this.Controls.Add(this.ContourButton);
            this.Controls.Add(this.ColButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.BL_PointButton);
            this.Controls.Add(this.SoftButton1);
            this.Controls.Add(this.SoftButton2);
            this.Controls.Add(this.ScrollBar);
            this.Controls.Add(this.DrawingPanel);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.MainMenuStrip = this.MenuStrip;
            this.MinimumSize = new System.Drawing.Size(800, 700);
            this.Name = "SW_main";
            this.Load += new System.EventHandler(this.SW_main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SW_main_FormClosing);
            this.Resize += new System.EventHandler(this.SW_main_Resize);
            this.ResizeEnd += new System.EventHandler(this.SW_main_ResizeEnd);
            this.Move += new System.EventHandler(this.SW_main_Move);
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
