namespace SpinWorks
{
    partial class StartOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BaseFolderLabel = new System.Windows.Forms.Label();
            this.BaseFolderTextBox = new System.Windows.Forms.TextBox();
            this.ModuleFolderLabel = new System.Windows.Forms.Label();
            this.ModuleFolderTextBox = new System.Windows.Forms.TextBox();
            this.ScratchFolderLabel = new System.Windows.Forms.Label();
            this.ScratchFolderTextBox = new System.Windows.Forms.TextBox();
            this.AutoLoadCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoSaveCheckBox = new System.Windows.Forms.CheckBox();
            this.A4PaperCheckBox = new System.Windows.Forms.CheckBox();
            this.UseExdialogCheckBox = new System.Windows.Forms.CheckBox();
            this.WindowWidthLabel = new System.Windows.Forms.Label();
            this.WindowWidthTextBox = new System.Windows.Forms.TextBox();
            this.WindowHeightLabel = new System.Windows.Forms.Label();
            this.WindowHeightTextBox = new System.Windows.Forms.TextBox();
            this.FontGroupBox = new System.Windows.Forms.GroupBox();
            this.NormalFontRadioButton = new System.Windows.Forms.RadioButton();
            this.LargerFontRadioButton = new System.Windows.Forms.RadioButton();
            this.LargestFontRadioButton = new System.Windows.Forms.RadioButton();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.FontGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseFolderLabel
            // 
            this.BaseFolderLabel.AutoSize = true;
            this.BaseFolderLabel.Location = new System.Drawing.Point(12, 15);
            this.BaseFolderLabel.Name = "BaseFolderLabel";
            this.BaseFolderLabel.Size = new System.Drawing.Size(73, 13);
            this.BaseFolderLabel.TabIndex = 0;
            this.BaseFolderLabel.Text = "Data folder:";
            // 
            // BaseFolderTextBox
            // 
            this.BaseFolderTextBox.Location = new System.Drawing.Point(110, 12);
            this.BaseFolderTextBox.Name = "BaseFolderTextBox";
            this.BaseFolderTextBox.Size = new System.Drawing.Size(300, 20);
            this.BaseFolderTextBox.TabIndex = 1;
            // 
            // ModuleFolderLabel
            // 
            this.ModuleFolderLabel.AutoSize = true;
            this.ModuleFolderLabel.Location = new System.Drawing.Point(12, 41);
            this.ModuleFolderLabel.Name = "ModuleFolderLabel";
            this.ModuleFolderLabel.Size = new System.Drawing.Size(85, 13);
            this.ModuleFolderLabel.TabIndex = 2;
            this.ModuleFolderLabel.Text = "Module folder:";
            // 
            // ModuleFolderTextBox
            // 
            this.ModuleFolderTextBox.Location = new System.Drawing.Point(110, 38);
            this.ModuleFolderTextBox.Name = "ModuleFolderTextBox";
            this.ModuleFolderTextBox.Size = new System.Drawing.Size(300, 20);
            this.ModuleFolderTextBox.TabIndex = 3;
            // 
            // ScratchFolderLabel
            // 
            this.ScratchFolderLabel.AutoSize = true;
            this.ScratchFolderLabel.Location = new System.Drawing.Point(12, 67);
            this.ScratchFolderLabel.Name = "ScratchFolderLabel";
            this.ScratchFolderLabel.Size = new System.Drawing.Size(91, 13);
            this.ScratchFolderLabel.TabIndex = 4;
            this.ScratchFolderLabel.Text = "Scratch folder:";
            // 
            // ScratchFolderTextBox
            // 
            this.ScratchFolderTextBox.Location = new System.Drawing.Point(110, 64);
            this.ScratchFolderTextBox.Name = "ScratchFolderTextBox";
            this.ScratchFolderTextBox.Size = new System.Drawing.Size(300, 20);
            this.ScratchFolderTextBox.TabIndex = 5;
            // 
            // AutoLoadCheckBox
            // 
            this.AutoLoadCheckBox.AutoSize = true;
            this.AutoLoadCheckBox.Location = new System.Drawing.Point(12, 96);
            this.AutoLoadCheckBox.Name = "AutoLoadCheckBox";
            this.AutoLoadCheckBox.Size = new System.Drawing.Size(199, 17);
            this.AutoLoadCheckBox.TabIndex = 6;
            this.AutoLoadCheckBox.Text = "Load processed data if present";
            this.AutoLoadCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoSaveCheckBox
            // 
            this.AutoSaveCheckBox.AutoSize = true;
            this.AutoSaveCheckBox.Location = new System.Drawing.Point(12, 119);
            this.AutoSaveCheckBox.Name = "AutoSaveCheckBox";
            this.AutoSaveCheckBox.Size = new System.Drawing.Size(217, 17);
            this.AutoSaveCheckBox.TabIndex = 7;
            this.AutoSaveCheckBox.Text = "Save processed data automatically";
            this.AutoSaveCheckBox.UseVisualStyleBackColor = true;
            // 
            // A4PaperCheckBox
            // 
            this.A4PaperCheckBox.AutoSize = true;
            this.A4PaperCheckBox.Location = new System.Drawing.Point(12, 142);
            this.A4PaperCheckBox.Name = "A4PaperCheckBox";
            this.A4PaperCheckBox.Size = new System.Drawing.Size(67, 17);
            this.A4PaperCheckBox.TabIndex = 8;
            this.A4PaperCheckBox.Text = "A4 paper";
            this.A4PaperCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseExdialogCheckBox
            // 
            this.UseExdialogCheckBox.AutoSize = true;
            this.UseExdialogCheckBox.Location = new System.Drawing.Point(12, 165);
            this.UseExdialogCheckBox.Name = "UseExdialogCheckBox";
            this.UseExdialogCheckBox.Size = new System.Drawing.Size(169, 17);
            this.UseExdialogCheckBox.TabIndex = 9;
            this.UseExdialogCheckBox.Text = "Use extended print dialog";
            this.UseExdialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // WindowWidthLabel
            // 
            this.WindowWidthLabel.AutoSize = true;
            this.WindowWidthLabel.Location = new System.Drawing.Point(12, 197);
            this.WindowWidthLabel.Name = "WindowWidthLabel";
            this.WindowWidthLabel.Size = new System.Drawing.Size(79, 13);
            this.WindowWidthLabel.TabIndex = 10;
            this.WindowWidthLabel.Text = "Window width:";
            // 
            // WindowWidthTextBox
            // 
            this.WindowWidthTextBox.Location = new System.Drawing.Point(110, 194);
            this.WindowWidthTextBox.Name = "WindowWidthTextBox";
            this.WindowWidthTextBox.Size = new System.Drawing.Size(70, 20);
            this.WindowWidthTextBox.TabIndex = 11;
            // 
            // WindowHeightLabel
            // 
            this.WindowHeightLabel.AutoSize = true;
            this.WindowHeightLabel.Location = new System.Drawing.Point(12, 223);
            this.WindowHeightLabel.Name = "WindowHeightLabel";
            this.WindowHeightLabel.Size = new System.Drawing.Size(85, 13);
            this.WindowHeightLabel.TabIndex = 12;
            this.WindowHeightLabel.Text = "Window height:";
            // 
            // WindowHeightTextBox
            // 
            this.WindowHeightTextBox.Location = new System.Drawing.Point(110, 220);
            this.WindowHeightTextBox.Name = "WindowHeightTextBox";
            this.WindowHeightTextBox.Size = new System.Drawing.Size(70, 20);
            this.WindowHeightTextBox.TabIndex = 13;
            // 
            // FontGroupBox
            // 
            this.FontGroupBox.Controls.Add(this.LargestFontRadioButton);
            this.FontGroupBox.Controls.Add(this.LargerFontRadioButton);
            this.FontGroupBox.Controls.Add(this.NormalFontRadioButton);
            this.FontGroupBox.Location = new System.Drawing.Point(250, 96);
            this.FontGroupBox.Name = "FontGroupBox";
            this.FontGroupBox.Size = new System.Drawing.Size(160, 95);
            this.FontGroupBox.TabIndex = 14;
            this.FontGroupBox.TabStop = false;
            this.FontGroupBox.Text = "Font size";
            // 
            // NormalFontRadioButton
            // 
            this.NormalFontRadioButton.AutoSize = true;
            this.NormalFontRadioButton.Location = new System.Drawing.Point(12, 20);
            this.NormalFontRadioButton.Name = "NormalFontRadioButton";
            this.NormalFontRadioButton.Size = new System.Drawing.Size(55, 17);
            this.NormalFontRadioButton.TabIndex = 0;
            this.NormalFontRadioButton.TabStop = true;
            this.NormalFontRadioButton.Text = "Normal";
            this.NormalFontRadioButton.UseVisualStyleBackColor = true;
            // 
            // LargerFontRadioButton
            // 
            this.LargerFontRadioButton.AutoSize = true;
            this.LargerFontRadioButton.Location = new System.Drawing.Point(12, 43);
            this.LargerFontRadioButton.Name = "LargerFontRadioButton";
            this.LargerFontRadioButton.Size = new System.Drawing.Size(55, 17);
            this.LargerFontRadioButton.TabIndex = 1;
            this.LargerFontRadioButton.TabStop = true;
            this.LargerFontRadioButton.Text = "Larger";
            this.LargerFontRadioButton.UseVisualStyleBackColor = true;
            // 
            // LargestFontRadioButton
            // 
            this.LargestFontRadioButton.AutoSize = true;
            this.LargestFontRadioButton.Location = new System.Drawing.Point(12, 66);
            this.LargestFontRadioButton.Name = "LargestFontRadioButton";
            this.LargestFontRadioButton.Size = new System.Drawing.Size(61, 17);
            this.LargestFontRadioButton.TabIndex = 2;
            this.LargestFontRadioButton.TabStop = true;
            this.LargestFontRadioButton.Text = "Largest";
            this.LargestFontRadioButton.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;
            this.button_Cancel.Location = new System.Drawing.Point(254, 250);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 15;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            this.button_OK.Location = new System.Drawing.Point(335, 250);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 16;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            // 
            // StartOptionsDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(422, 285);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.FontGroupBox);
            this.Controls.Add(this.WindowHeightTextBox);
            this.Controls.Add(this.WindowHeightLabel);
            this.Controls.Add(this.WindowWidthTextBox);
            this.Controls.Add(this.WindowWidthLabel);
            this.Controls.Add(this.UseExdialogCheckBox);
            this.Controls.Add(this.A4PaperCheckBox);
            this.Controls.Add(this.AutoSaveCheckBox);
            this.Controls.Add(this.AutoLoadCheckBox);
            this.Controls.Add(this.ScratchFolderTextBox);
            this.Controls.Add(this.ScratchFolderLabel);
            this.Controls.Add(this.ModuleFolderTextBox);
            this.Controls.Add(this.ModuleFolderLabel);
            this.Controls.Add(this.BaseFolderTextBox);
            this.Controls.Add(this.BaseFolderLabel);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartOptionsDialog";
            this.ShowIcon = false;
            this.Text = "Start-up Options";
            this.FontGroupBox.ResumeLayout(false);
            this.FontGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label BaseFolderLabel;
        private System.Windows.Forms.TextBox BaseFolderTextBox;
        private System.Windows.Forms.Label ModuleFolderLabel;
        private System.Windows.Forms.TextBox ModuleFolderTextBox;
        private System.Windows.Forms.Label ScratchFolderLabel;
        private System.Windows.Forms.TextBox ScratchFolderTextBox;
        private System.Windows.Forms.CheckBox AutoLoadCheckBox;
        private System.Windows.Forms.CheckBox AutoSaveCheckBox;
        private System.Windows.Forms.CheckBox A4PaperCheckBox;
        private System.Windows.Forms.CheckBox UseExdialogCheckBox;
        private System.Windows.Forms.Label WindowWidthLabel;
        private System.Windows.Forms.TextBox WindowWidthTextBox;
        private System.Windows.Forms.Label WindowHeightLabel;
        private System.Windows.Forms.TextBox WindowHeightTextBox;
        private System.Windows.Forms.GroupBox FontGroupBox;
        private System.Windows.Forms.RadioButton NormalFontRadioButton;
        private System.Windows.Forms.RadioButton LargerFontRadioButton;
        private System.Windows.Forms.RadioButton LargestFontRadioButton;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
