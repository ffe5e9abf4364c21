/*
 * Shows and edits the W501 options held in the working GpsProgram.xml. Load reads the file and,
 * for a saved program, overlays the schedule nodes in memory from that program's own file.
 * SetSchedule then fills three rows of controls, at nodes 13, 17 and 21. ShowSchedules enables as
 * many rows as the schedule count. ProgramLogger_Click reads the file from disk again, writes the
 * control values back through GetSchedule, and saves it. Load's merged document is never saved, so
 * only what the controls hold reaches the file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace LanriMex {
    /// <summary>
    /// W501 step after FormGpsStep1: remote download, light detector and up to three daily fix
    /// schedules. It writes the working GpsProgram.xml at the child positions that the W501 branch
    /// of ProgramGpsCollar_Click reads: 7 remote download, 9 light detector, 12 number of
    /// schedules, 13-24 the three schedules (day start, first fix, interval, last fix).
    /// Result protocol: Previous returns OK, Cancel returns No, Program saves and returns Yes.
    /// </summary>
    public class FormW501 : Form {
        /// <summary>
        /// Interval codes in the order of the interval boxes: "25" is 15 minutes and "40" is 30
        /// minutes, the others are hours.
        /// </summary>
        private static readonly string[] IntervalCodes = { "25", "40", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24" };

        public FormW501() {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls from the working file. When a saved program is being reprogrammed
        /// (node 8 is not "New Logger Program"), FormGpsStep1_Load has copied only nodes 0-10, so
        /// the schedule nodes 12-24 are copied here from GpsProgram&lt;ID&gt;.xml, where the
        /// intervals were saved as "15ms" and "30ms" for the codes "25" and "40".
        /// </summary>
        private void FormW501_Load(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // The same path is read here, read again and saved in ProgramLogger_Click.
            xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            // Every node number used in this form counts within this first child of the root.
            XmlNode options = xmlDocument.DocumentElement.ChildNodes[0];
            // Node 8 holds either "New Logger Program" or the saved program's ID, which is
            // appended to the saved file's name.
            if (options.ChildNodes[8].ChildNodes[0].Value != "New Logger Program") {
                XmlDocument savedProgram = new XmlDocument();
                savedProgram.XmlResolver = null;
                savedProgram.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram" + options.ChildNodes[8].ChildNodes[0].Value + ".xml");
                // Nodes 12 through 24, thirteen in all, are copied: the schedule count and three
                // groups of four.
                for (int node = 12; node <= 24; node++) {
                    string value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[node].ChildNodes[0].Value;
                    if (value == "15ms") value = "25";
                    if (value == "30ms") value = "40";
                    // The overlay changes only the in-memory document, for display.
                    options.ChildNodes[node].ChildNodes[0].Value = value;
                }
            }
            // Any value other than "No" checks Remote Download, but only "Yes" checks Light
            // Detector.
            this.RemoteDownload.Checked = options.ChildNodes[7].ChildNodes[0].Value != "No";
            this.LightDetector.Checked = options.ChildNodes[9].ChildNodes[0].Value == "Yes";
            // On a drop-down list, a text that matches no item from "1" to "3" leaves no
            // selection. The next line then falls back to one schedule.
            this.FixSchedules.Text = options.ChildNodes[12].ChildNodes[0].Value;
            if (this.FixSchedules.SelectedIndex < 0) this.FixSchedules.SelectedIndex = 0;
            // Each schedule takes four nodes, so the rows start at 13, 17 and 21.
            SetSchedule(this.FirstDay, this.FirstFirstFix, this.FirstInterval, this.FirstLastFix, options, 13);
            SetSchedule(this.SecondDay, this.SecondFirstFix, this.SecondInterval, this.SecondLastFix, options, 17);
            SetSchedule(this.ThirdDay, this.ThirdFirstFix, this.ThirdInterval, this.ThirdLastFix, options, 21);
            // This call makes the enabled panels match the count, whatever events fired during
            // loading.
            this.ShowSchedules();
        }

        /// <summary>
        /// A day start of "000" (an unused schedule) shows as day 1, and an unknown interval code
        /// shows as 1 hour.
        /// </summary>
        private static void SetSchedule(NumericUpDown day, ComboBox firstFix, ComboBox interval, ComboBox lastFix, XmlNode options, int node) {
            int dayValue;
            // Example: "045" gives day 45. "000" parses to 0, which is below 1, so it becomes 1.
            if (!int.TryParse(options.ChildNodes[node].ChildNodes[0].Value, out dayValue) || dayValue < 1 || dayValue > 366) dayValue = 1;
            day.Value = dayValue;
            firstFix.Text = options.ChildNodes[node + 1].ChildNodes[0].Value;
            if (firstFix.SelectedIndex < 0) firstFix.SelectedIndex = 0;
            int index = Array.IndexOf(IntervalCodes, options.ChildNodes[node + 2].ChildNodes[0].Value);
            // Index 2 is the code "01", one hour. Example: code "40" is at index 1 and shows as
            // "30 min".
            interval.SelectedIndex = index >= 0 ? index : 2;
            lastFix.Text = options.ChildNodes[node + 3].ChildNodes[0].Value;
            // An unknown last fix falls back to the last item, "23".
            if (lastFix.SelectedIndex < 0) lastFix.SelectedIndex = lastFix.Items.Count - 1;
        }

        /// <summary>
        /// Writes one schedule as the W501 branch sends it: a three-digit day start (it adds the
        /// leading "0"), then two-character first fix, interval code and last fix. Schedules past
        /// the chosen number are written as zeros, like the defaults.
        /// </summary>
        private static void GetSchedule(NumericUpDown day, ComboBox firstFix, ComboBox interval, ComboBox lastFix, XmlNode options, int node, bool used) {
            // Example: day 7 is written as "007".
            options.ChildNodes[node].ChildNodes[0].Value = used ? ((int)day.Value).ToString("000") : "000";
            options.ChildNodes[node + 1].ChildNodes[0].Value = used ? firstFix.Text : "00";
            // The selected index maps straight back into IntervalCodes, which lists the codes in
            // the same order as the box items.
            options.ChildNodes[node + 2].ChildNodes[0].Value = used ? IntervalCodes[interval.SelectedIndex] : "00";
            options.ChildNodes[node + 3].ChildNodes[0].Value = used ? lastFix.Text : "00";
        }

        private void ShowSchedules() {
            // The count is 1 to 3, since Load always leaves an item selected on this drop-down
            // list.
            int count = this.FixSchedules.SelectedIndex + 1;
            // Disabled rows keep their values, but GetSchedule writes zeros for them.
            this.SecondSchedule.Enabled = count > 1;
            this.ThirdSchedule.Enabled = count > 2;
        }

        private void FixSchedules_SelectedIndexChanged(object sender, EventArgs e) {
            this.ShowSchedules();
        }

        /// <summary>
        /// Saves the choices into the working file and returns Yes, so the caller programs the
        /// logger.
        /// </summary>
        private void ProgramLogger_Click(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // Reading from disk, and not reusing Load's document, means every node this method
            // leaves untouched keeps its stored value.
            xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            XmlNode options = xmlDocument.DocumentElement.ChildNodes[0];
            int count = this.FixSchedules.SelectedIndex + 1;
            options.ChildNodes[7].ChildNodes[0].Value = this.RemoteDownload.Checked ? "Yes" : "No";
            options.ChildNodes[9].ChildNodes[0].Value = this.LightDetector.Checked ? "Yes" : "No";
            // Example: with two schedules chosen, node 12 becomes "2", and nodes 21 to 24 become
            // "000", "00", "00" and "00".
            options.ChildNodes[12].ChildNodes[0].Value = Convert.ToString(count);
            GetSchedule(this.FirstDay, this.FirstFirstFix, this.FirstInterval, this.FirstLastFix, options, 13, count > 0);
            GetSchedule(this.SecondDay, this.SecondFirstFix, this.SecondInterval, this.SecondLastFix, options, 17, count > 1);
            GetSchedule(this.ThirdDay, this.ThirdFirstFix, this.ThirdInterval, this.ThirdLastFix, options, 21, count > 2);
            // Save overwrites the working file in place.
            xmlDocument.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            this.DialogResult = DialogResult.Yes;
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

        /// <summary>
        /// components is never assigned in this form, so Dispose only reaches the base class.
        /// </summary>
        private IContainer components = null;
        private GroupBox optionsGroupBox;
        private CheckBox RemoteDownload;
        private CheckBox LightDetector;
        private GroupBox schedulesGroupBox;
        private Label lblFixSchedules;
        private ComboBox FixSchedules;
        private Label lblDay;
        private Label lblFirstFix;
        private Label lblInterval;
        private Label lblLastFix;
        private Panel FirstSchedule;
        private Label lblFirst;
        private NumericUpDown FirstDay;
        private ComboBox FirstFirstFix;
        private ComboBox FirstInterval;
        private ComboBox FirstLastFix;
        private Panel SecondSchedule;
        private Label lblSecond;
        private NumericUpDown SecondDay;
        private ComboBox SecondFirstFix;
        private ComboBox SecondInterval;
        private ComboBox SecondLastFix;
        private Panel ThirdSchedule;
        private Label lblThird;
        private NumericUpDown ThirdDay;
        private ComboBox ThirdFirstFix;
        private ComboBox ThirdInterval;
        private ComboBox ThirdLastFix;
        private Button Previous;
        private Button Cancel;
        private Button ProgramLogger;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit around each NumericUpDown let its Minimum, Maximum and Value be
        /// set in any order. The values are checked against each other only at EndInit.
        /// </summary>
        private void InitializeComponent() {
            this.optionsGroupBox = new GroupBox();
            this.RemoteDownload = new CheckBox();
            this.LightDetector = new CheckBox();
            this.schedulesGroupBox = new GroupBox();
            this.lblFixSchedules = new Label();
            this.FixSchedules = new ComboBox();
            this.lblDay = new Label();
            this.lblFirstFix = new Label();
            this.lblInterval = new Label();
            this.lblLastFix = new Label();
            this.FirstSchedule = new Panel();
            this.lblFirst = new Label();
            this.FirstDay = new NumericUpDown();
            this.FirstFirstFix = new ComboBox();
            this.FirstInterval = new ComboBox();
            this.FirstLastFix = new ComboBox();
            this.SecondSchedule = new Panel();
            this.lblSecond = new Label();
            this.SecondDay = new NumericUpDown();
            this.SecondFirstFix = new ComboBox();
            this.SecondInterval = new ComboBox();
            this.SecondLastFix = new ComboBox();
            this.ThirdSchedule = new Panel();
            this.lblThird = new Label();
            this.ThirdDay = new NumericUpDown();
            this.ThirdFirstFix = new ComboBox();
            this.ThirdInterval = new ComboBox();
            this.ThirdLastFix = new ComboBox();
            this.Previous = new Button();
            this.Cancel = new Button();
            this.ProgramLogger = new Button();
            this.optionsGroupBox.SuspendLayout();
            this.schedulesGroupBox.SuspendLayout();
            this.FirstSchedule.SuspendLayout();
            ((ISupportInitialize)this.FirstDay).BeginInit();
            this.SecondSchedule.SuspendLayout();
            ((ISupportInitialize)this.SecondDay).BeginInit();
            this.ThirdSchedule.SuspendLayout();
            ((ISupportInitialize)this.ThirdDay).BeginInit();
            this.SuspendLayout();
            this.optionsGroupBox.Controls.Add(this.RemoteDownload);
            this.optionsGroupBox.Controls.Add(this.LightDetector);
            this.optionsGroupBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.optionsGroupBox.ForeColor = Color.Cyan;
            this.optionsGroupBox.Location = new Point(22, 21);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new Size(673, 100);
            this.optionsGroupBox.TabIndex = 0;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Logger Options";
            this.RemoteDownload.AutoSize = true;
            this.RemoteDownload.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.RemoteDownload.ForeColor = Color.Cyan;
            this.RemoteDownload.Location = new Point(18, 30);
            this.RemoteDownload.Name = "RemoteDownload";
            this.RemoteDownload.Size = new Size(220, 23);
            this.RemoteDownload.TabIndex = 1;
            this.RemoteDownload.Text = "Enable Remote Download";
            this.RemoteDownload.UseVisualStyleBackColor = true;
            this.LightDetector.AutoSize = true;
            this.LightDetector.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.LightDetector.ForeColor = Color.Cyan;
            this.LightDetector.Location = new Point(18, 62);
            this.LightDetector.Name = "LightDetector";
            this.LightDetector.Size = new Size(200, 23);
            this.LightDetector.TabIndex = 2;
            this.LightDetector.Text = "Enable Light Detector";
            this.LightDetector.UseVisualStyleBackColor = true;
            this.schedulesGroupBox.Controls.Add(this.lblFixSchedules);
            this.schedulesGroupBox.Controls.Add(this.FixSchedules);
            this.schedulesGroupBox.Controls.Add(this.lblDay);
            this.schedulesGroupBox.Controls.Add(this.lblFirstFix);
            this.schedulesGroupBox.Controls.Add(this.lblInterval);
            this.schedulesGroupBox.Controls.Add(this.lblLastFix);
            this.schedulesGroupBox.Controls.Add(this.FirstSchedule);
            this.schedulesGroupBox.Controls.Add(this.SecondSchedule);
            this.schedulesGroupBox.Controls.Add(this.ThirdSchedule);
            this.schedulesGroupBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.schedulesGroupBox.ForeColor = Color.Lime;
            this.schedulesGroupBox.Location = new Point(22, 137);
            this.schedulesGroupBox.Name = "schedulesGroupBox";
            this.schedulesGroupBox.Size = new Size(673, 300);
            this.schedulesGroupBox.TabIndex = 3;
            this.schedulesGroupBox.TabStop = false;
            this.schedulesGroupBox.Text = "Daily Fix Schedules (local time)";
            this.lblFixSchedules.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblFixSchedules.ForeColor = Color.Cyan;
            this.lblFixSchedules.Location = new Point(18, 33);
            this.lblFixSchedules.Name = "lblFixSchedules";
            this.lblFixSchedules.Size = new Size(200, 24);
            this.lblFixSchedules.TabIndex = 4;
            this.lblFixSchedules.Text = "Number of schedules:";
            this.FixSchedules.BackColor = Color.Black;
            this.FixSchedules.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FixSchedules.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FixSchedules.ForeColor = Color.Lime;
            this.FixSchedules.Items.AddRange(new object[3] { "1", "2", "3" });
            this.FixSchedules.Location = new Point(226, 30);
            this.FixSchedules.Name = "FixSchedules";
            this.FixSchedules.Size = new Size(60, 27);
            this.FixSchedules.TabIndex = 5;
            this.FixSchedules.SelectedIndexChanged += new EventHandler(this.FixSchedules_SelectedIndexChanged);
            this.lblDay.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblDay.ForeColor = Color.Cyan;
            this.lblDay.Location = new Point(130, 75);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new Size(160, 20);
            this.lblDay.TabIndex = 6;
            this.lblDay.Text = "Start day (1-366)";
            this.lblFirstFix.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblFirstFix.ForeColor = Color.Cyan;
            this.lblFirstFix.Location = new Point(300, 75);
            this.lblFirstFix.Name = "lblFirstFix";
            this.lblFirstFix.Size = new Size(110, 20);
            this.lblFirstFix.TabIndex = 7;
            this.lblFirstFix.Text = "First fix";
            this.lblInterval.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblInterval.ForeColor = Color.Cyan;
            this.lblInterval.Location = new Point(420, 75);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new Size(120, 20);
            this.lblInterval.TabIndex = 8;
            this.lblInterval.Text = "Interval";
            this.lblLastFix.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblLastFix.ForeColor = Color.Cyan;
            this.lblLastFix.Location = new Point(550, 75);
            this.lblLastFix.Name = "lblLastFix";
            this.lblLastFix.Size = new Size(110, 20);
            this.lblLastFix.TabIndex = 9;
            this.lblLastFix.Text = "Last fix";
            this.FirstSchedule.Controls.Add(this.lblFirst);
            this.FirstSchedule.Controls.Add(this.FirstDay);
            this.FirstSchedule.Controls.Add(this.FirstFirstFix);
            this.FirstSchedule.Controls.Add(this.FirstInterval);
            this.FirstSchedule.Controls.Add(this.FirstLastFix);
            this.FirstSchedule.Location = new Point(10, 100);
            this.FirstSchedule.Name = "FirstSchedule";
            this.FirstSchedule.Size = new Size(655, 50);
            this.FirstSchedule.TabIndex = 20;
            this.lblFirst.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblFirst.ForeColor = Color.Cyan;
            this.lblFirst.Location = new Point(8, 14);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new Size(110, 24);
            this.lblFirst.TabIndex = 21;
            this.lblFirst.Text = "First";
            this.FirstDay.BackColor = Color.Black;
            this.FirstDay.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FirstDay.ForeColor = Color.Lime;
            this.FirstDay.Location = new Point(120, 11);
            this.FirstDay.Maximum = new decimal(new int[4] { 366, 0, 0, 0 });
            this.FirstDay.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.FirstDay.Name = "FirstDay";
            this.FirstDay.Size = new Size(80, 26);
            this.FirstDay.TabIndex = 22;
            this.FirstDay.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            this.FirstFirstFix.BackColor = Color.Black;
            this.FirstFirstFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstFirstFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FirstFirstFix.ForeColor = Color.Lime;
            this.FirstFirstFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.FirstFirstFix.Location = new Point(290, 11);
            this.FirstFirstFix.MaxDropDownItems = 24;
            this.FirstFirstFix.Name = "FirstFirstFix";
            this.FirstFirstFix.Size = new Size(80, 27);
            this.FirstFirstFix.TabIndex = 23;
            this.FirstInterval.BackColor = Color.Black;
            this.FirstInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstInterval.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FirstInterval.ForeColor = Color.Lime;
            this.FirstInterval.Items.AddRange(new object[26] { "15 min", "30 min", "1 hr", "2 hr", "3 hr", "4 hr", "5 hr", "6 hr", "7 hr", "8 hr", "9 hr", "10 hr", "11 hr", "12 hr", "13 hr", "14 hr", "15 hr", "16 hr", "17 hr", "18 hr", "19 hr", "20 hr", "21 hr", "22 hr", "23 hr", "24 hr" });
            this.FirstInterval.Location = new Point(410, 11);
            this.FirstInterval.MaxDropDownItems = 26;
            this.FirstInterval.Name = "FirstInterval";
            this.FirstInterval.Size = new Size(100, 27);
            this.FirstInterval.TabIndex = 24;
            this.FirstLastFix.BackColor = Color.Black;
            this.FirstLastFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstLastFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FirstLastFix.ForeColor = Color.Lime;
            this.FirstLastFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.FirstLastFix.Location = new Point(540, 11);
            this.FirstLastFix.MaxDropDownItems = 24;
            this.FirstLastFix.Name = "FirstLastFix";
            this.FirstLastFix.Size = new Size(80, 27);
            this.FirstLastFix.TabIndex = 25;
            this.SecondSchedule.Controls.Add(this.lblSecond);
            this.SecondSchedule.Controls.Add(this.SecondDay);
            this.SecondSchedule.Controls.Add(this.SecondFirstFix);
            this.SecondSchedule.Controls.Add(this.SecondInterval);
            this.SecondSchedule.Controls.Add(this.SecondLastFix);
            this.SecondSchedule.Location = new Point(10, 160);
            this.SecondSchedule.Name = "SecondSchedule";
            this.SecondSchedule.Size = new Size(655, 50);
            this.SecondSchedule.TabIndex = 30;
            this.lblSecond.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblSecond.ForeColor = Color.Cyan;
            this.lblSecond.Location = new Point(8, 14);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new Size(110, 24);
            this.lblSecond.TabIndex = 31;
            this.lblSecond.Text = "Second";
            this.SecondDay.BackColor = Color.Black;
            this.SecondDay.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.SecondDay.ForeColor = Color.Lime;
            this.SecondDay.Location = new Point(120, 11);
            this.SecondDay.Maximum = new decimal(new int[4] { 366, 0, 0, 0 });
            this.SecondDay.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.SecondDay.Name = "SecondDay";
            this.SecondDay.Size = new Size(80, 26);
            this.SecondDay.TabIndex = 32;
            this.SecondDay.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            this.SecondFirstFix.BackColor = Color.Black;
            this.SecondFirstFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondFirstFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.SecondFirstFix.ForeColor = Color.Lime;
            this.SecondFirstFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.SecondFirstFix.Location = new Point(290, 11);
            this.SecondFirstFix.MaxDropDownItems = 24;
            this.SecondFirstFix.Name = "SecondFirstFix";
            this.SecondFirstFix.Size = new Size(80, 27);
            this.SecondFirstFix.TabIndex = 33;
            this.SecondInterval.BackColor = Color.Black;
            this.SecondInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondInterval.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.SecondInterval.ForeColor = Color.Lime;
            this.SecondInterval.Items.AddRange(new object[26] { "15 min", "30 min", "1 hr", "2 hr", "3 hr", "4 hr", "5 hr", "6 hr", "7 hr", "8 hr", "9 hr", "10 hr", "11 hr", "12 hr", "13 hr", "14 hr", "15 hr", "16 hr", "17 hr", "18 hr", "19 hr", "20 hr", "21 hr", "22 hr", "23 hr", "24 hr" });
            this.SecondInterval.Location = new Point(410, 11);
            this.SecondInterval.MaxDropDownItems = 26;
            this.SecondInterval.Name = "SecondInterval";
            this.SecondInterval.Size = new Size(100, 27);
            this.SecondInterval.TabIndex = 34;
            this.SecondLastFix.BackColor = Color.Black;
            this.SecondLastFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondLastFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.SecondLastFix.ForeColor = Color.Lime;
            this.SecondLastFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.SecondLastFix.Location = new Point(540, 11);
            this.SecondLastFix.MaxDropDownItems = 24;
            this.SecondLastFix.Name = "SecondLastFix";
            this.SecondLastFix.Size = new Size(80, 27);
            this.SecondLastFix.TabIndex = 35;
            this.ThirdSchedule.Controls.Add(this.lblThird);
            this.ThirdSchedule.Controls.Add(this.ThirdDay);
            this.ThirdSchedule.Controls.Add(this.ThirdFirstFix);
            this.ThirdSchedule.Controls.Add(this.ThirdInterval);
            this.ThirdSchedule.Controls.Add(this.ThirdLastFix);
            this.ThirdSchedule.Location = new Point(10, 220);
            this.ThirdSchedule.Name = "ThirdSchedule";
            this.ThirdSchedule.Size = new Size(655, 50);
            this.ThirdSchedule.TabIndex = 40;
            this.lblThird.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblThird.ForeColor = Color.Cyan;
            this.lblThird.Location = new Point(8, 14);
            this.lblThird.Name = "lblThird";
            this.lblThird.Size = new Size(110, 24);
            this.lblThird.TabIndex = 41;
            this.lblThird.Text = "Third";
            this.ThirdDay.BackColor = Color.Black;
            this.ThirdDay.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ThirdDay.ForeColor = Color.Lime;
            this.ThirdDay.Location = new Point(120, 11);
            this.ThirdDay.Maximum = new decimal(new int[4] { 366, 0, 0, 0 });
            this.ThirdDay.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.ThirdDay.Name = "ThirdDay";
            this.ThirdDay.Size = new Size(80, 26);
            this.ThirdDay.TabIndex = 42;
            this.ThirdDay.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            this.ThirdFirstFix.BackColor = Color.Black;
            this.ThirdFirstFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdFirstFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ThirdFirstFix.ForeColor = Color.Lime;
            this.ThirdFirstFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.ThirdFirstFix.Location = new Point(290, 11);
            this.ThirdFirstFix.MaxDropDownItems = 24;
            this.ThirdFirstFix.Name = "ThirdFirstFix";
            this.ThirdFirstFix.Size = new Size(80, 27);
            this.ThirdFirstFix.TabIndex = 43;
            this.ThirdInterval.BackColor = Color.Black;
            this.ThirdInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdInterval.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ThirdInterval.ForeColor = Color.Lime;
            this.ThirdInterval.Items.AddRange(new object[26] { "15 min", "30 min", "1 hr", "2 hr", "3 hr", "4 hr", "5 hr", "6 hr", "7 hr", "8 hr", "9 hr", "10 hr", "11 hr", "12 hr", "13 hr", "14 hr", "15 hr", "16 hr", "17 hr", "18 hr", "19 hr", "20 hr", "21 hr", "22 hr", "23 hr", "24 hr" });
            this.ThirdInterval.Location = new Point(410, 11);
            this.ThirdInterval.MaxDropDownItems = 26;
            this.ThirdInterval.Name = "ThirdInterval";
            this.ThirdInterval.Size = new Size(100, 27);
            this.ThirdInterval.TabIndex = 44;
            this.ThirdLastFix.BackColor = Color.Black;
            this.ThirdLastFix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdLastFix.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ThirdLastFix.ForeColor = Color.Lime;
            this.ThirdLastFix.Items.AddRange(new object[24] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            this.ThirdLastFix.Location = new Point(540, 11);
            this.ThirdLastFix.MaxDropDownItems = 24;
            this.ThirdLastFix.Name = "ThirdLastFix";
            this.ThirdLastFix.Size = new Size(80, 27);
            this.ThirdLastFix.TabIndex = 45;
            this.Previous.BackColor = Color.Red;
            this.Previous.DialogResult = DialogResult.OK;
            this.Previous.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Previous.Location = new Point(403, 458);
            this.Previous.Name = "Previous";
            this.Previous.Size = new Size(115, 30);
            this.Previous.TabIndex = 51;
            this.Previous.Text = "Previous";
            this.Previous.UseVisualStyleBackColor = false;
            this.Previous.Click += new EventHandler(this.Previous_Click);
            this.Cancel.BackColor = Color.Red;
            this.Cancel.DialogResult = DialogResult.No;
            this.Cancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Cancel.Location = new Point(22, 458);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(115, 30);
            this.Cancel.TabIndex = 52;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.ProgramLogger.BackColor = Color.Lime;
            this.ProgramLogger.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ProgramLogger.Location = new Point(580, 458);
            this.ProgramLogger.Name = "ProgramLogger";
            this.ProgramLogger.Size = new Size(115, 30);
            this.ProgramLogger.TabIndex = 50;
            this.ProgramLogger.Text = "Program";
            this.ProgramLogger.UseVisualStyleBackColor = false;
            this.ProgramLogger.Click += new EventHandler(this.ProgramLogger_Click);
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(716, 495);
            this.ControlBox = false;
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.schedulesGroupBox);
            this.Controls.Add(this.Previous);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.ProgramLogger);
            this.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FormW501";
            this.Text = "Programming GPS Logger: Step 2 - W501 Options and Fix Schedules";
            this.Load += new EventHandler(this.FormW501_Load);
            ((ISupportInitialize)this.FirstDay).EndInit();
            this.FirstSchedule.ResumeLayout(false);
            ((ISupportInitialize)this.SecondDay).EndInit();
            this.SecondSchedule.ResumeLayout(false);
            ((ISupportInitialize)this.ThirdDay).EndInit();
            this.ThirdSchedule.ResumeLayout(false);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.schedulesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
