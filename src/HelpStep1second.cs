using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LanriMex
{
    /// <summary>
    /// Help for the VHF Transmitter group (VHF hours and mortality) of the first programming step.
    /// </summary>
    public class HelpStep1second : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox topic1;
        public HelpStep1second()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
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
            this.topic1.Text = "VHF Transmitter\n\n" +
                "On 24 Hours/Day: the VHF beacon is on all day.\n" +
                "Time On / Time Off: otherwise the beacon is on only from the Time On hour to the Time Off hour each day, in local time, to save battery. The hours may run past midnight (for example 22:00 to 02:00). The beacon must be on for at least 1 hour a day; make certain it is on during all hours when you will be searching for animals.\n\n" +
                "Activate Mortality: when the logger has not moved for the chosen time (4, 6, 8, 10 or 12 hours), the beacon switches to the mortality pulse rate. One time must be chosen when mortality is activated. For the W501, choose a slow or a fast mortality pulse rate.";
            // HelpStep1second
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.topic1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HelpStep1second";
            this.Text = "About this Screen";
            this.ResumeLayout(false);
        }
    }
}
