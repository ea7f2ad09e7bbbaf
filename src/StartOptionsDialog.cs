using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Start-up options. Folders and the window size pass through as raw text; the three font
    /// sizes are one radio group. OK and Cancel set DialogResult through the designer.
    /// </summary>
    public partial class StartOptionsDialog : Form
    {
        public StartOptionsDialog()
        {
            InitializeComponent();
        }

        public string base_folder
        {
            get { return BaseFolderTextBox.Text; }
            set { BaseFolderTextBox.Text = value; }
        }

        public string module_folder
        {
            get { return ModuleFolderTextBox.Text; }
            set { ModuleFolderTextBox.Text = value; }
        }

        public string scratch_folder
        {
            get { return ScratchFolderTextBox.Text; }
            set { ScratchFolderTextBox.Text = value; }
        }

        public bool auto_load
        {
            get { return AutoLoadCheckBox.Checked; }
            set { AutoLoadCheckBox.Checked = value; }
        }

        public bool auto_save
        {
            get { return AutoSaveCheckBox.Checked; }
            set { AutoSaveCheckBox.Checked = value; }
        }

        public bool a4_paper
        {
            get { return A4PaperCheckBox.Checked; }
            set { A4PaperCheckBox.Checked = value; }
        }

        /// <summary>
        /// Use the extended print dialog.
        /// </summary>
        public bool use_exdialog
        {
            get { return UseExdialogCheckBox.Checked; }
            set { UseExdialogCheckBox.Checked = value; }
        }

        /// <summary>
        /// Main window size in pixels.
        /// </summary>
        public string window_width
        {
            get { return WindowWidthTextBox.Text; }
            set { WindowWidthTextBox.Text = value; }
        }

        public string window_height
        {
            get { return WindowHeightTextBox.Text; }
            set { WindowHeightTextBox.Text = value; }
        }

        /// <summary>
        /// Font heights 12, 14 and 16.
        /// </summary>
        public bool normal_font_size
        {
            get { return NormalFontRadioButton.Checked; }
            set { NormalFontRadioButton.Checked = value; }
        }

        public bool larger_font_size
        {
            get { return LargerFontRadioButton.Checked; }
            set { LargerFontRadioButton.Checked = value; }
        }

        public bool largest_font_size
        {
            get { return LargestFontRadioButton.Checked; }
            set { LargestFontRadioButton.Checked = value; }
        }
    }
}
