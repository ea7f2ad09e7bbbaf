namespace SpinWorks
{
    partial class inset_window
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
            this.SuspendLayout();
            // 
            // inset_window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(80, 60);
            this.Name = "inset_window";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Inset";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.inset_window_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.inset_window_Paint);
            this.MouseEnter += new System.EventHandler(this.inset_window_MouseEnter);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.inset_window_MouseWheel);
            this.Move += new System.EventHandler(this.inset_window_Sized);
            this.Resize += new System.EventHandler(this.inset_window_Sized);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
