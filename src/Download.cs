/*
 * Modal dialog used for both the cable and the remote download. The constructor flag picks which
 * controls show, then moves the buttons and resizes the form to fit. The caller tells OK, Reset
 * and Cancel apart by DialogResult, then reads the getters and the public serial-number box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriMex {
    /// <summary>
    /// Download choices. DownloadData_Click and RemoteDownload_Click read GetFormat (and, when
    /// remote, GetBlockNum) after OK. When remote, Reset closes with DialogResult Yes, and
    /// RemoteDownload_Click (W501) then sends a reset to the serial number typed in serNum.
    /// </summary>
    public class Download : Form {
        private GroupBox formatBox;
        private RadioButton format1;
        private RadioButton format2;
        private RadioButton format3;
        private GroupBox startBox;
        private RadioButton startAll;
        private RadioButton startNew;
        private Label snLabel;
        /// <summary>
        /// Public so the caller can read the typed text; MaxLength caps entry at six characters.
        /// </summary>
        public TextBox serNum;
        private Button Reset;
        private Button OK;
        private Button Cancel;

        public Download(bool remote) {
            InitializeComponent();
            // The dump is offered only for the cable download, and the start choice, serial
            // number and reset only for the remote one.
            this.format3.Visible = !remote;
            this.startBox.Visible = remote;
            this.Reset.Visible = remote;
            if (remote) {
                this.Text = "Remote Download";
                // With the dump choice hidden, the format box shrinks from 125 to 95 and the start
                // box moves up from 150 to 120, leaving the buttons at 265.
                this.formatBox.Height = 95;
                this.startBox.Top = 120;
                this.Reset.Top = this.OK.Top = this.Cancel.Top = 265;
                this.ClientSize = new Size(460, 310);
            } else {
                // Cable mode hides the start box, so the buttons move up to 155, just under the
                // format box that ends at 140, and the form shrinks to 200 high.
                this.OK.Top = this.Cancel.Top = 155;
                this.ClientSize = new Size(460, 200);
            }
        }

        /// <summary>
        /// 1 degrees and minutes with N/S/E/W, 2 signed decimal degrees (and a .kml), 3 dump.
        /// </summary>
        public int GetFormat() {
            // In remote mode format3 is hidden and unchecked, so only 1 or 2 can come back.
            if (this.format3.Checked) return 3;
            if (this.format2.Checked) return 2;
            return 1;
        }

        /// <summary>
        /// Start choice sent to the logger: 0 from the start, 1 only what an earlier remote
        /// download has not yet sent.
        /// </summary>
        public int GetBlockNum() {
            return this.startNew.Checked ? 1 : 0;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.formatBox = new GroupBox();
            this.format1 = new RadioButton();
            this.format2 = new RadioButton();
            this.format3 = new RadioButton();
            this.startBox = new GroupBox();
            this.startAll = new RadioButton();
            this.startNew = new RadioButton();
            this.snLabel = new Label();
            this.serNum = new TextBox();
            this.Reset = new Button();
            this.OK = new Button();
            this.Cancel = new Button();
            this.formatBox.SuspendLayout();
            this.startBox.SuspendLayout();
            this.SuspendLayout();
            this.formatBox.Controls.Add(this.format1);
            this.formatBox.Controls.Add(this.format2);
            this.formatBox.Controls.Add(this.format3);
            this.formatBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.formatBox.ForeColor = Color.Cyan;
            this.formatBox.Location = new Point(20, 15);
            this.formatBox.Name = "formatBox";
            this.formatBox.Size = new Size(420, 125);
            this.formatBox.TabIndex = 0;
            this.formatBox.TabStop = false;
            this.formatBox.Text = "Data Format";
            this.format1.AutoSize = true;
            this.format1.Checked = true;
            this.format1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.format1.ForeColor = Color.Yellow;
            this.format1.Location = new Point(15, 27);
            this.format1.Name = "format1";
            this.format1.TabIndex = 0;
            this.format1.TabStop = true;
            this.format1.Text = "Degrees and Minutes (N/S, E/W)";
            this.format2.AutoSize = true;
            this.format2.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.format2.ForeColor = Color.Yellow;
            this.format2.Location = new Point(15, 57);
            this.format2.Name = "format2";
            this.format2.TabIndex = 1;
            this.format2.Text = "Decimal Degrees (+/-) and Google Earth";
            this.format3.AutoSize = true;
            this.format3.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.format3.ForeColor = Color.Yellow;
            this.format3.Location = new Point(15, 87);
            this.format3.Name = "format3";
            this.format3.TabIndex = 2;
            this.format3.Text = "Dump all Memory";
            this.startBox.Controls.Add(this.startAll);
            this.startBox.Controls.Add(this.startNew);
            this.startBox.Controls.Add(this.snLabel);
            this.startBox.Controls.Add(this.serNum);
            this.startBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.startBox.ForeColor = Color.Cyan;
            this.startBox.Location = new Point(20, 150);
            this.startBox.Name = "startBox";
            this.startBox.Size = new Size(420, 130);
            this.startBox.TabIndex = 1;
            this.startBox.TabStop = false;
            this.startBox.Text = "Remote Download";
            this.startAll.AutoSize = true;
            this.startAll.Checked = true;
            this.startAll.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.startAll.ForeColor = Color.Yellow;
            this.startAll.Location = new Point(15, 27);
            this.startAll.Name = "startAll";
            this.startAll.TabIndex = 0;
            this.startAll.TabStop = true;
            this.startAll.Text = "All data, from the start";
            this.startNew.AutoSize = true;
            this.startNew.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.startNew.ForeColor = Color.Yellow;
            this.startNew.Location = new Point(15, 57);
            this.startNew.Name = "startNew";
            this.startNew.TabIndex = 1;
            this.startNew.Text = "Only data not yet downloaded";
            this.snLabel.AutoSize = true;
            this.snLabel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.snLabel.ForeColor = Color.Cyan;
            this.snLabel.Location = new Point(15, 94);
            this.snLabel.Name = "snLabel";
            this.snLabel.TabIndex = 2;
            this.snLabel.Text = "Serial Number (Reset):";
            this.serNum.BackColor = Color.Black;
            this.serNum.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.serNum.ForeColor = Color.Lime;
            this.serNum.Location = new Point(215, 91);
            this.serNum.MaxLength = 6;
            this.serNum.Name = "serNum";
            this.serNum.Size = new Size(100, 26);
            this.serNum.TabIndex = 3;
            this.Reset.BackColor = Color.Yellow;
            this.Reset.DialogResult = DialogResult.Yes;
            this.Reset.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Reset.ForeColor = Color.Black;
            this.Reset.Location = new Point(20, 295);
            this.Reset.Name = "Reset";
            this.Reset.Size = new Size(100, 30);
            this.Reset.TabIndex = 2;
            this.Reset.Text = "Reset";
            this.Reset.UseVisualStyleBackColor = false;
            this.OK.BackColor = Color.Lime;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.OK.Location = new Point(220, 295);
            this.OK.Name = "OK";
            this.OK.Size = new Size(100, 30);
            this.OK.TabIndex = 3;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = false;
            this.Cancel.BackColor = Color.Red;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Cancel.Location = new Point(340, 295);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(100, 30);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.AcceptButton = this.OK;
            this.BackColor = Color.Black;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(460, 340);
            this.ControlBox = false;
            this.Controls.Add(this.formatBox);
            this.Controls.Add(this.startBox);
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "Download";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Download Gps Logger";
            this.formatBox.ResumeLayout(false);
            this.formatBox.PerformLayout();
            this.startBox.ResumeLayout(false);
            this.startBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
