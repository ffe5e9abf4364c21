/*
 * Collects a conversion type, a file name and a camera altitude in a modal dialog that closes with
 * OK or Cancel. The getters only read control state, so the caller may call them in any order once
 * the dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriMex {
    /// <summary>
    /// Conversion choices. After OK, convertData_Click reads GetConversion, GetFileName and
    /// GetAltitude; it opens "C:\Northwind Labs\GPS\" + GetFileName() + ".txt".
    /// </summary>
    public class DataConversion : Form {
        private GroupBox typeBox;
        private RadioButton type1;
        private RadioButton type2;
        private RadioButton type3;
        private RadioButton type4;
        private RadioButton type5;
        private Label fileLabel;
        private TextBox fileName;
        private Label altitudeLabel;
        private NumericUpDown altitude;
        private Button OK;
        private Button Cancel;

        public DataConversion() {
            InitializeComponent();
        }

        /// <summary>
        /// 1 text with year, month and day; 2 fix lines only as text; 3 KML track; 4 KML points
        /// with the Julian day; 5 KML points with the date and a camera at the altitude.
        /// </summary>
        public int GetConversion() {
            // The buttons share one group box, so only one can be checked; type1 starts checked
            // and is also the fall-through result.
            if (this.type2.Checked) return 2;
            if (this.type3.Checked) return 3;
            if (this.type4.Checked) return 4;
            if (this.type5.Checked) return 5;
            return 1;
        }

        /// <summary>
        /// The download's file name in the data folder, without ".txt" (the caller adds it).
        /// </summary>
        public string GetFileName() {
            string name = this.fileName.Text.Trim();
            // Trimming comes first, so " track.TXT " becomes "track"; "a.txt.txt" loses only the
            // last extension, and empty input stays empty.
            if (name.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
            return name;
        }

        /// <summary>
        /// Camera altitude as whole-number text, "0" by default (0 writes no camera).
        /// </summary>
        public string GetAltitude() {
            // Value stays between 0 and the designer's 100000, so the unsigned conversion cannot
            // overflow; a value of 250 gives "250".
            return Decimal.ToUInt64(this.altitude.Value).ToString();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.typeBox = new GroupBox();
            this.type1 = new RadioButton();
            this.type2 = new RadioButton();
            this.type3 = new RadioButton();
            this.type4 = new RadioButton();
            this.type5 = new RadioButton();
            this.fileLabel = new Label();
            this.fileName = new TextBox();
            this.altitudeLabel = new Label();
            this.altitude = new NumericUpDown();
            this.OK = new Button();
            this.Cancel = new Button();
            this.typeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.altitude).BeginInit();
            this.SuspendLayout();
            this.typeBox.Controls.Add(this.type1);
            this.typeBox.Controls.Add(this.type2);
            this.typeBox.Controls.Add(this.type3);
            this.typeBox.Controls.Add(this.type4);
            this.typeBox.Controls.Add(this.type5);
            this.typeBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.typeBox.ForeColor = Color.Cyan;
            this.typeBox.Location = new Point(20, 15);
            this.typeBox.Name = "typeBox";
            this.typeBox.Size = new Size(460, 185);
            this.typeBox.TabIndex = 0;
            this.typeBox.TabStop = false;
            this.typeBox.Text = "Conversion";
            this.type1.AutoSize = true;
            this.type1.Checked = true;
            this.type1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.type1.ForeColor = Color.Yellow;
            this.type1.Location = new Point(15, 27);
            this.type1.Name = "type1";
            this.type1.TabIndex = 0;
            this.type1.TabStop = true;
            this.type1.Text = "Text with Year, Month, Day";
            this.type2.AutoSize = true;
            this.type2.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.type2.ForeColor = Color.Yellow;
            this.type2.Location = new Point(15, 57);
            this.type2.Name = "type2";
            this.type2.TabIndex = 1;
            this.type2.Text = "Text with Fixes only";
            this.type3.AutoSize = true;
            this.type3.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.type3.ForeColor = Color.Yellow;
            this.type3.Location = new Point(15, 87);
            this.type3.Name = "type3";
            this.type3.TabIndex = 2;
            this.type3.Text = "Google Earth Track";
            this.type4.AutoSize = true;
            this.type4.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.type4.ForeColor = Color.Yellow;
            this.type4.Location = new Point(15, 117);
            this.type4.Name = "type4";
            this.type4.TabIndex = 3;
            this.type4.Text = "Google Earth Points, Julian Day";
            this.type5.AutoSize = true;
            this.type5.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.type5.ForeColor = Color.Yellow;
            this.type5.Location = new Point(15, 147);
            this.type5.Name = "type5";
            this.type5.TabIndex = 4;
            this.type5.Text = "Google Earth Points, Date and Camera";
            this.fileLabel.AutoSize = true;
            this.fileLabel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.fileLabel.ForeColor = Color.Cyan;
            this.fileLabel.Location = new Point(20, 215);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.TabIndex = 1;
            this.fileLabel.Text = "Download File (.txt):";
            this.fileName.BackColor = Color.Black;
            this.fileName.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.fileName.ForeColor = Color.Lime;
            this.fileName.Location = new Point(210, 212);
            this.fileName.Name = "fileName";
            this.fileName.Size = new Size(270, 26);
            this.fileName.TabIndex = 2;
            this.altitudeLabel.AutoSize = true;
            this.altitudeLabel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.altitudeLabel.ForeColor = Color.Cyan;
            this.altitudeLabel.Location = new Point(20, 252);
            this.altitudeLabel.Name = "altitudeLabel";
            this.altitudeLabel.TabIndex = 3;
            this.altitudeLabel.Text = "Camera Altitude (m):";
            this.altitude.BackColor = Color.Black;
            this.altitude.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.altitude.ForeColor = Color.Lime;
            this.altitude.Location = new Point(210, 249);
            this.altitude.Maximum = new decimal(100000);
            this.altitude.Name = "altitude";
            this.altitude.Size = new Size(120, 26);
            this.altitude.TabIndex = 4;
            this.OK.BackColor = Color.Lime;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.OK.Location = new Point(260, 295);
            this.OK.Name = "OK";
            this.OK.Size = new Size(100, 30);
            this.OK.TabIndex = 5;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = false;
            this.Cancel.BackColor = Color.Red;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Cancel.Location = new Point(380, 295);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(100, 30);
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.AcceptButton = this.OK;
            this.BackColor = Color.Black;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(500, 340);
            this.ControlBox = false;
            this.Controls.Add(this.typeBox);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileName);
            this.Controls.Add(this.altitudeLabel);
            this.Controls.Add(this.altitude);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "DataConversion";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Convert Data";
            this.typeBox.ResumeLayout(false);
            this.typeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.altitude).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
