using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LanriMex
{
    /// <summary>
    /// Help for the Study Area Terrain and Time Zone group of the first programming step.
    /// </summary>
    public class HelpStep1first : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox topic1;
        public HelpStep1first()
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
            this.topic1.Text = "Study Area Terrain and Time Zone\n\n" +
                "Terrain: choose the cover where the animal lives. It sets how long the logger keeps its GPS on while it tries to get a fix:\n" +
                "  Open Field or Low Brush: 60 seconds.\n" +
                "  Forest: 120 seconds.\n" +
                "  Heavy Canopy: 180 seconds.\n" +
                "A longer limit gives more fixes under thick cover but uses more battery.\n\n" +
                "Time Zone: choose the time zone of the study area; a time zone must be chosen. Enter the VHF hours and fix times in this local time: the program turns them, and the logger clock, into GMT with this zone, and downloaded data is turned back into local time.";
            // HelpStep1first
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.topic1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HelpStep1first";
            this.Text = "About this Screen";
            this.ResumeLayout(false);
        }
    }
}
