/*
 * Wizard page that fills its controls from the shared program XML file when shown, writes them
 * back when Next is pressed, then hides while the next step runs modally. Results pass back up the
 * chain: the next step's OK shows this page again, while its No or Yes closes this page with that
 * same result, so the earlier step reacts the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace LanriMex {
    /// <summary>
    /// Second W500 wizard step. It writes the working GpsProgram.xml at the child positions that
    /// the W500 branch of ProgramGpsCollar_Click reads: 6 activity, 7 remote download, 10 light
    /// detector. Result protocol as in FormGpsStep1: Previous returns OK, Cancel returns No, and a
    /// finished wizard returns Yes.
    /// </summary>
    public class FormGpsStep2 : Form {
        public FormGpsStep2(string program) {
            InitializeComponent();
            this.Program.Text = program;
        }

        /// <summary>
        /// The activity text is sent as 1 only for "15 minutes prior to fix", so the other choice
        /// is saved as "Entire time between fixes".
        /// </summary>
        private void FormGpsStep2_Load(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            // A null resolver keeps the load from fetching any external DTD or entity.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            // Options are read by position, so the file's element order must match; an element
            // with no text child makes ChildNodes[0] null and the Value access throws.
            XmlNode options = xmlDocument.DocumentElement.ChildNodes[0];
            // Only the exact stored string selects Activity15; any other text selects
            // ActivityEntire.
            if (options.ChildNodes[6].ChildNodes[0].Value == "15 minutes prior to fix") this.Activity15.Checked = true;
            else this.ActivityEntire.Checked = true;
            // Anything other than exactly "No", such as "yes" or "1", counts as enabled.
            this.RemoteDownload.Checked = options.ChildNodes[7].ChildNodes[0].Value != "No";
            this.LightDetector.Checked = options.ChildNodes[10].ChildNodes[0].Value != "No";
        }

        /// <summary>
        /// Saves the choices before the fix schedule step opens, then passes that step's result on:
        /// OK shows this form again, No and Yes close it with the same result.
        /// </summary>
        private void Next_Click(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            XmlNode options = xmlDocument.DocumentElement.ChildNodes[0];
            // Writes back the exact strings that Load compares against, so reopening the page
            // restores the same choices.
            options.ChildNodes[6].ChildNodes[0].Value = this.Activity15.Checked ? "15 minutes prior to fix" : "Entire time between fixes";
            options.ChildNodes[7].ChildNodes[0].Value = this.RemoteDownload.Checked ? "Yes" : "No";
            options.ChildNodes[10].ChildNodes[0].Value = this.LightDetector.Checked ? "Yes" : "No";
            // Saved before the next step opens, so any later load of this file sees these choices
            // even if the wizard is cancelled afterwards.
            xmlDocument.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            Form formGpsStep3 = new FormGpsStep3(this.Program.Text);
            // Hidden rather than closed, so the page can reappear with its controls intact when
            // the next step returns OK.
            this.Visible = false;
            formGpsStep3.ShowDialog();
            if (formGpsStep3.DialogResult == DialogResult.OK) this.Visible = true;
            if (formGpsStep3.DialogResult == DialogResult.No) {
                this.DialogResult = DialogResult.No;
                formGpsStep3.Dispose();
                this.Close();
            }
            // An OK result stops here after the page reappears; a No result has already closed the
            // page above and also returns here.
            if (formGpsStep3.DialogResult != DialogResult.Yes) return;
            this.DialogResult = DialogResult.Yes;
            formGpsStep3.Dispose();
            this.Close();
        }

        /// <summary>
        /// Previous has DialogResult OK, so FormGpsStep1 shows itself again.
        /// </summary>
        private void Previous_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Cancel has DialogResult No, so FormGpsStep1 closes too and nothing is programmed.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private GroupBox activityGroupBox;
        private RadioButton Activity15;
        private RadioButton ActivityEntire;
        private GroupBox optionsGroupBox;
        private CheckBox RemoteDownload;
        private CheckBox LightDetector;
        private Label Program;
        private Button Previous;
        private Button Cancel;
        private Button Next;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Neither activity button is checked here; Load checks one from the file before the form
        /// first shows.
        /// </summary>
        private void InitializeComponent() {
            this.activityGroupBox = new GroupBox();
            this.Activity15 = new RadioButton();
            this.ActivityEntire = new RadioButton();
            this.optionsGroupBox = new GroupBox();
            this.RemoteDownload = new CheckBox();
            this.LightDetector = new CheckBox();
            this.Program = new Label();
            this.Previous = new Button();
            this.Cancel = new Button();
            this.Next = new Button();
            this.activityGroupBox.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.activityGroupBox.Controls.Add(this.Activity15);
            this.activityGroupBox.Controls.Add(this.ActivityEntire);
            this.activityGroupBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.activityGroupBox.ForeColor = Color.Cyan;
            this.activityGroupBox.Location = new Point(22, 21);
            this.activityGroupBox.Name = "activityGroupBox";
            this.activityGroupBox.Size = new Size(673, 110);
            this.activityGroupBox.TabIndex = 0;
            this.activityGroupBox.TabStop = false;
            this.activityGroupBox.Text = "Activity Sensor: measure activity";
            this.Activity15.AutoSize = true;
            this.Activity15.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Activity15.ForeColor = Color.Cyan;
            this.Activity15.Location = new Point(18, 32);
            this.Activity15.Name = "Activity15";
            this.Activity15.Size = new Size(220, 23);
            this.Activity15.TabIndex = 1;
            this.Activity15.TabStop = true;
            this.Activity15.Text = "15 minutes prior to each fix";
            this.Activity15.UseVisualStyleBackColor = true;
            this.ActivityEntire.AutoSize = true;
            this.ActivityEntire.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ActivityEntire.ForeColor = Color.Cyan;
            this.ActivityEntire.Location = new Point(18, 68);
            this.ActivityEntire.Name = "ActivityEntire";
            this.ActivityEntire.Size = new Size(220, 23);
            this.ActivityEntire.TabIndex = 2;
            this.ActivityEntire.TabStop = true;
            this.ActivityEntire.Text = "Entire time between fixes";
            this.ActivityEntire.UseVisualStyleBackColor = true;
            this.optionsGroupBox.Controls.Add(this.RemoteDownload);
            this.optionsGroupBox.Controls.Add(this.LightDetector);
            this.optionsGroupBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.optionsGroupBox.ForeColor = Color.Lime;
            this.optionsGroupBox.Location = new Point(22, 150);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new Size(673, 110);
            this.optionsGroupBox.TabIndex = 3;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Logger Options";
            this.RemoteDownload.AutoSize = true;
            this.RemoteDownload.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.RemoteDownload.ForeColor = Color.Lime;
            this.RemoteDownload.Location = new Point(18, 32);
            this.RemoteDownload.Name = "RemoteDownload";
            this.RemoteDownload.Size = new Size(220, 23);
            this.RemoteDownload.TabIndex = 4;
            this.RemoteDownload.Text = "Enable Remote Download";
            this.RemoteDownload.UseVisualStyleBackColor = true;
            this.LightDetector.AutoSize = true;
            this.LightDetector.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.LightDetector.ForeColor = Color.Lime;
            this.LightDetector.Location = new Point(18, 68);
            this.LightDetector.Name = "LightDetector";
            this.LightDetector.Size = new Size(200, 23);
            this.LightDetector.TabIndex = 5;
            this.LightDetector.Text = "Enable Light Detector";
            this.LightDetector.UseVisualStyleBackColor = true;
            this.Program.BackColor = Color.Transparent;
            this.Program.BorderStyle = BorderStyle.Fixed3D;
            this.Program.ForeColor = Color.Yellow;
            this.Program.Location = new Point(22, 465);
            this.Program.Margin = new Padding(0);
            this.Program.Name = "Program";
            this.Program.Size = new Size(144, 21);
            this.Program.TabIndex = 9;
            this.Previous.BackColor = Color.Red;
            this.Previous.DialogResult = DialogResult.OK;
            this.Previous.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Previous.Location = new Point(403, 458);
            this.Previous.Name = "Previous";
            this.Previous.Size = new Size(115, 30);
            this.Previous.TabIndex = 7;
            this.Previous.Text = "Previous";
            this.Previous.UseVisualStyleBackColor = false;
            this.Previous.Click += new EventHandler(this.Previous_Click);
            this.Cancel.BackColor = Color.Red;
            this.Cancel.DialogResult = DialogResult.No;
            this.Cancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Cancel.Location = new Point(226, 458);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(115, 30);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.Next.BackColor = Color.Lime;
            this.Next.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Next.Location = new Point(580, 458);
            this.Next.Name = "Next";
            this.Next.Size = new Size(115, 30);
            this.Next.TabIndex = 6;
            this.Next.Text = "Next";
            this.Next.UseVisualStyleBackColor = false;
            this.Next.Click += new EventHandler(this.Next_Click);
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(716, 495);
            this.ControlBox = false;
            this.Controls.Add(this.activityGroupBox);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.Program);
            this.Controls.Add(this.Previous);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Next);
            this.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FormGpsStep2";
            this.Text = "Programming GPS Logger: Step 2 - Activity and Options";
            this.Load += new EventHandler(this.FormGpsStep2_Load);
            this.activityGroupBox.ResumeLayout(false);
            this.activityGroupBox.PerformLayout();
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
