/*
 * Shows a fixed block of help text in a read-only rich text box on a fixed-size dialog. The public
 * constructor passes the main-menu text to the protected one, which builds the controls before
 * filling the box, so derived forms reuse this layout with their own text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LanriMex
{
    /// <summary>
    /// Help form for the main menu: a read-only explanation of each button. The other help forms
    /// without a picture derive from it with their own text.
    /// </summary>
    public class HelpMainMenu : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox topic1;
        public HelpMainMenu() : this("Main Menu\n\n" +
                    "Model: choose W500 or W501 before any job. Diagnostics is offered for the W501 only.\n" +
                    "Serial Port: the port the wildlink is attached to; it is found when the program starts.\n" +
                    "Test Wildlink: checks the connection and shows the wildlink version.\n" +
                    "Program: opens the programming steps for a new logger, or for the saved program chosen in the logger list, then programs the logger.\n" +
                    "Download: reads the stored fixes from the logger into the GPS folder.\n" +
                    "RemoteDownload: reads the stored fixes over the radio link.\n" +
                    "Erase: erases the data and program of the logger.\n" +
                    "Convert: turns a downloaded file into a text or KML file.\n" +
                    "Exit: closes the program, or ends the job that is running.")
        {
        }
        /// <summary>
        /// Protected, so a caller outside the class family gets only the main-menu text.
        /// </summary>
        protected HelpMainMenu(string text)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because topic1 is null until that call creates it.
            this.topic1.Text = text;
        }
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The 460 by 340 box at (12, 12) leaves a 12-pixel margin on every side of the 484 by 364
        /// client area: 12 + 460 + 12 = 484 and 12 + 340 + 12 = 364.
        /// </summary>
        private void InitializeComponent()
        {
            this.topic1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // topic1
            this.topic1.BackColor = System.Drawing.SystemColors.Window;
            this.topic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topic1.Location = new System.Drawing.Point(12, 12);
            this.topic1.Name = "topic1";
            this.topic1.ReadOnly = true;
            this.topic1.Size = new System.Drawing.Size(460, 340);
            this.topic1.TabIndex = 0;
            // HelpMainMenu
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.topic1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HelpMainMenu";
            this.Text = "About this Screen";
            this.ResumeLayout(false);
        }
    }
}
