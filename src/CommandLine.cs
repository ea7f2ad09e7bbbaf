/*
 * A small always-on-top window with a text box and an Enter button, which is also the form's
 * accept button, so pressing Enter acts like a click. Each click stores the typed text in
 * SW_main.command_line, raises DoCommand, then clears the box.
 */
using System;
using System.Windows.Forms;

namespace SpinWorks
{
    public class CommandLine : Form
    {
        public CommandLine() 
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.CommandLineTB = new System.Windows.Forms.TextBox();
            this.EnterButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CommandLineTB
            // 
            this.CommandLineTB.Location = new System.Drawing.Point(-1, 2);
            this.CommandLineTB.Name = "CommandLineTB";
            this.CommandLineTB.Size = new System.Drawing.Size(485, 20);
            this.CommandLineTB.TabIndex = 0;
            // 
            // EnterButton
            // 
            this.EnterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.EnterButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EnterButton.ForeColor = System.Drawing.Color.Black;
            this.EnterButton.Location = new System.Drawing.Point(483, 2);
            this.EnterButton.Name = "EnterButton";
            this.EnterButton.Size = new System.Drawing.Size(65, 23);
            this.EnterButton.TabIndex = 1;
            this.EnterButton.Text = "Enter";
            this.EnterButton.UseVisualStyleBackColor = false;
            this.EnterButton.Click += new System.EventHandler(this.EnterButton_Click);
            // 
            // CommandLine
            // 
            this.AcceptButton = this.EnterButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 27);
            this.Controls.Add(this.EnterButton);
            this.Controls.Add(this.CommandLineTB);
            this.MaximizeBox = false;
            this.Name = "CommandLine";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "CommandLine";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TextBox CommandLineTB;
        private Button EnterButton;

        public EventHandler DoCommand;

        private void EnterButton_Click(object sender, EventArgs e)
        {
            // The text is stored before the event is raised so that DoCommand handlers can read
            // the new command from SW_main.command_line.
            SW_main.command_line = CommandLineTB.Text;
            if (DoCommand != null) DoCommand(this, new EventArgs());
            CommandLineTB.Text = "";
        }

    }
}
