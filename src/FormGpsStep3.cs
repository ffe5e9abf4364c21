/*
 * Loads every day of the schedule file into three structures that share one index per day: the
 * days list, the dayFixes list and the dayIndexByDate map. redDays holds some of those indexes,
 * and cellDates maps each of the 42 calendar cells back to a date, so a click can find its day.
 * Every handler that changes fixes or red days ends with ShowMonth, which repaints from this
 * state. Load must run first, since it fills the lists and sets the month bounds that the other
 * handlers use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace LanriMex {
    /// <summary>
    /// Third wizard step for the W500: the fix schedule. The grid picks quarter-hour fix times and
    /// the calendar picks the days that get them. The days come from the working file
    /// GpsFixSchedule.xml that the Program button built (and, for a saved program, merged with
    /// GpsFixSchedule&lt;ID&gt;.xml), so a saved schedule shows here as it was. That file is
    /// rewritten in the same layout on Program: Fixes, then one Fix per day with YearJulianDay
    /// (YYDDD) as child 0 and its HourMin ("HH:MM") entries from child 1 on.
    /// Result protocol: Previous returns OK, Cancel returns No, Program saves and returns Yes.
    /// </summary>
    public class FormGpsStep3 : Form {
        /// <summary>
        /// Load reads and Finish overwrites this one path, so a change here moves both.
        /// </summary>
        private const string SchedulePath = "C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule.xml";

        /// <summary>
        /// The days of the working file, in file order, with their fixes. The day list itself is
        /// never changed here, only the fixes of each day.
        /// </summary>
        private List<string> days = new List<string>();
        /// <summary>
        /// dayFixes[i] holds the "HH:MM" texts of days[i]. Only Load adds entries, to both lists at
        /// once, so their lengths stay equal.
        /// </summary>
        private List<List<string>> dayFixes = new List<List<string>>();
        /// <summary>
        /// When two Fix entries fall on one date, the later entry's index wins here. The earlier
        /// entry then has no calendar cell, but Finish still writes it.
        /// </summary>
        private Dictionary<DateTime, int> dayIndexByDate = new Dictionary<DateTime, int>();
        /// <summary>
        /// Indexes into days of the days marked red.
        /// </summary>
        private HashSet<int> redDays = new HashSet<int>();
        /// <summary>
        /// firstMonth and lastMonth are the first-of-month dates of the first and last entries in
        /// file order, not the earliest and latest dates. They bound month navigation.
        /// </summary>
        private DateTime firstMonth;
        private DateTime lastMonth;
        private DateTime shownMonth;
        /// <summary>
        /// A blank cell holds DateTime.MinValue. DateOf never yields a date that early, so a blank
        /// cell never matches a day.
        /// </summary>
        private DateTime[] cellDates = new DateTime[42];

        public FormGpsStep3(string program) {
            // The Program label exists only after InitializeComponent, so its text is set
            // afterwards.
            InitializeComponent();
            this.Program.Text = program;
        }

        /// <summary>
        /// A YearJulianDay "YYDDD" is the day DDD of the year 2000 + YY, the same reading the
        /// upload uses.
        /// </summary>
        private static DateTime DateOf(string yearJulianDay) {
            // Worked example: "24060" gives 2024-01-01 plus 59 days, which is 2024-02-29 in that
            // leap year. A value shorter than five characters or with non-digits throws.
            return new DateTime(2000 + Convert.ToInt16(yearJulianDay.Substring(0, 2)), 1, 1).AddDays(Convert.ToInt16(yearJulianDay.Substring(2, 3)) - 1);
        }

        private void FormGpsStep3_Load(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the load fetches no external DTDs or entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(SchedulePath);
            foreach (XmlNode fix in xmlDocument.DocumentElement.ChildNodes) {
                // XmlDocument drops whitespace-only text by default, so ChildNodes holds elements
                // only and child 0's first child is its text.
                string yearJulianDay = fix.ChildNodes[0].ChildNodes[0].Value;
                List<string> fixes = new List<string>();
                for (int i = 1; i < fix.ChildNodes.Count; i++) fixes.Add(fix.ChildNodes[i].ChildNodes[0].Value);
                // The index is taken before the Add, so it equals the position the day is about to
                // get.
                this.dayIndexByDate[DateOf(yearJulianDay)] = this.days.Count;
                this.days.Add(yearJulianDay);
                this.dayFixes.Add(fixes);
            }
            // This needs at least one Fix element, because days[0] is read.
            DateTime first = DateOf(this.days[0]);
            DateTime last = DateOf(this.days[this.days.Count - 1]);
            this.firstMonth = new DateTime(first.Year, first.Month, 1);
            this.lastMonth = new DateTime(last.Year, last.Month, 1);
            this.shownMonth = this.firstMonth;
            // The grid starts with the fixes of the first day that has any, so a saved schedule
            // is seen on the grid as well as on the calendar.
            foreach (List<string> fixes in this.dayFixes) {
                // Only the first day that has fixes sets the grid, and the break stops after it.
                // If no day has fixes, the grid keeps its unchecked start.
                if (fixes.Count == 0) continue;
                foreach (CheckBox box in this.fixBoxes) box.Checked = fixes.Contains(box.Text);
                break;
            }
            this.ShowMonth();
        }

        /// <summary>
        /// Fills the 6 x 7 day cells for shownMonth, Sunday first. Days outside the collar's
        /// schedule are grey and cannot be picked; days with fixes are green with their count; red
        /// days have a red back.
        /// </summary>
        private void ShowMonth() {
            // InvariantCulture keeps English month names whatever the system culture is.
            this.LabMonth.Text = this.shownMonth.ToString("MMMM yyyy", CultureInfo.InvariantCulture);
            this.PrevMonth.Enabled = this.shownMonth > this.firstMonth;
            this.NextMonth.Enabled = this.shownMonth < this.lastMonth;
            // Sunday is 0, so a month starting on Wednesday puts day 1 in cell 3. A 31-day month
            // starting on Saturday ends in cell 36, inside the 42 cells.
            int offset = (int)this.shownMonth.DayOfWeek;
            int length = DateTime.DaysInMonth(this.shownMonth.Year, this.shownMonth.Month);
            for (int cell = 0; cell < 42; cell++) {
                Label label = this.dayCells[cell];
                int dayOfMonth = cell - offset + 1;
                // Cells are reused from month to month, so colour, text and tooltip are reset
                // before the cell is filled again.
                label.BackColor = Color.Transparent;
                label.ForeColor = Color.Yellow;
                this.toolTip.SetToolTip(label, null);
                if (dayOfMonth < 1 || dayOfMonth > length) {
                    this.cellDates[cell] = DateTime.MinValue;
                    label.Text = "";
                    continue;
                }
                DateTime date = new DateTime(this.shownMonth.Year, this.shownMonth.Month, dayOfMonth);
                this.cellDates[cell] = date;
                label.Text = dayOfMonth.ToString();
                int index;
                // A date absent from the file stays grey, and DayCell_Click ignores it.
                if (!this.dayIndexByDate.TryGetValue(date, out index)) {
                    label.ForeColor = Color.Gray;
                    continue;
                }
                List<string> fixes = this.dayFixes[index];
                if (fixes.Count > 0) {
                    label.ForeColor = Color.Lime;
                    // Example: the 15th with three fixes reads "15", a new line, then "3 fixes".
                    label.Text += "\n" + fixes.Count + (fixes.Count == 1 ? " fix" : " fixes");
                    this.toolTip.SetToolTip(label, string.Join(" ", fixes.ToArray()));
                }
                // This test comes after the green one, so a red day shows white on red even when
                // it has fixes.
                if (this.redDays.Contains(index)) {
                    label.BackColor = Color.Red;
                    label.ForeColor = Color.White;
                }
            }
        }

        private void DayCell_Click(object sender, EventArgs e) {
            // IndexOf returns -1 when the sender is not a day cell.
            int cell = Array.IndexOf(this.dayCells, sender);
            int index;
            if (cell < 0 || !this.dayIndexByDate.TryGetValue(this.cellDates[cell], out index)) return;
            // Remove returns false when the index is absent, so one click toggles the day on or
            // off.
            if (!this.redDays.Remove(index)) this.redDays.Add(index);
            // The ALL box follows whether every day is red.
            this.All.Checked = this.redDays.Count == this.days.Count;
            this.ShowMonth();
        }

        private void PrevMonth_Click(object sender, EventArgs e) {
            // The bound check keeps shownMonth inside the bounds even when this runs at an edge.
            if (this.shownMonth > this.firstMonth) this.shownMonth = this.shownMonth.AddMonths(-1);
            this.ShowMonth();
        }

        private void NextMonth_Click(object sender, EventArgs e) {
            if (this.shownMonth < this.lastMonth) this.shownMonth = this.shownMonth.AddMonths(1);
            this.ShowMonth();
        }

        /// <summary>
        /// Checking ALL marks every day of the collar's life red; unchecking clears the red days.
        /// </summary>
        private void All_Click(object sender, EventArgs e) {
            // A CheckBox changes Checked before raising Click, so All.Checked already holds the
            // new state here.
            this.redDays.Clear();
            if (this.All.Checked)
                for (int i = 0; i < this.days.Count; i++) this.redDays.Add(i);
            this.ShowMonth();
        }

        /// <summary>
        /// An All button checks its whole minute column, or clears it when it is already full.
        /// </summary>
        private void AllColumn_Click(object sender, EventArgs e) {
            // Boxes of this column sit at hour * 4 + column. For column 2, hour 13 is index 54,
            // "13:30".
            int column = Array.IndexOf(this.allButtons, sender);
            bool full = true;
            // The column counts as full only if all 24 of its boxes are checked. A full column is
            // cleared; anything else is filled.
            for (int hour = 0; hour < 24; hour++) full = full && this.fixBoxes[hour * 4 + column].Checked;
            for (int hour = 0; hour < 24; hour++) this.fixBoxes[hour * 4 + column].Checked = !full;
        }

        /// <summary>
        /// Apply and Wipe both use this as a guard before they touch red days.
        /// </summary>
        private bool CheckRedDays() {
            if (this.redDays.Count > 0) return true;
            MessageBox.Show("Click days of the calendar to mark them red, or check the ALL box.", "No Red Days");
            return false;
        }

        /// <summary>
        /// The red days get the checked times of the grid in place of their own, in time order,
        /// and stop being red.
        /// </summary>
        private void ApplyChanges_Click(object sender, EventArgs e) {
            // fixBoxes runs hour by hour and then :00 to :45, so this list comes out in time
            // order.
            List<string> fixes = new List<string>();
            foreach (CheckBox box in this.fixBoxes)
                if (box.Checked) fixes.Add(box.Text);
            if (fixes.Count == 0) {
                MessageBox.Show("Check at least one fix time on the grid.", "No Fix Times");
                return;
            }
            if (!this.CheckRedDays()) return;
            // Each red day gets its own copy, so a later wipe of one day leaves the others' fixes
            // intact.
            foreach (int index in this.redDays) this.dayFixes[index] = new List<string>(fixes);
            this.redDays.Clear();
            // Setting Checked in code raises no Click, so All_Click does not run again.
            this.All.Checked = false;
            this.ShowMonth();
        }

        private void WipeFixes_Click(object sender, EventArgs e) {
            if (!this.CheckRedDays()) return;
            foreach (int index in this.redDays) this.dayFixes[index].Clear();
            this.redDays.Clear();
            this.All.Checked = false;
            this.ShowMonth();
        }

        private void EraseAll_Click(object sender, EventArgs e) {
            // Clears every day, whether red or not, and needs no red days.
            foreach (List<string> fixes in this.dayFixes) fixes.Clear();
            this.redDays.Clear();
            this.All.Checked = false;
            this.ShowMonth();
        }

        /// <summary>
        /// Writes the working schedule in the layout the Program button builds and the upload
        /// reads, then ends the wizard with Yes.
        /// </summary>
        private void Finish_Click(object sender, EventArgs e) {
            bool any = false;
            // One day with fixes is enough to allow saving.
            foreach (List<string> fixes in this.dayFixes) any = any || fixes.Count > 0;
            if (!any) {
                MessageBox.Show("No day has fixes yet. Check fix times, mark days red (or check the ALL box) and click Apply Fixes to Red Days.", "No Fixes");
                return;
            }
            // Writes every day in load order, including days with no fixes, so the day list read
            // at the next Load is unchanged.
            XmlTextWriter xtw = new XmlTextWriter(SchedulePath, null);
            xtw.WriteStartDocument();
            xtw.WriteStartElement("Fixes");
            for (int i = 0; i < this.days.Count; i++) {
                xtw.WriteStartElement("Fix");
                xtw.WriteElementString("YearJulianDay", this.days[i]);
                foreach (string fix in this.dayFixes[i]) xtw.WriteElementString("HourMin", fix);
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Flush();
            xtw.Close();
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void Previous_Click(object sender, EventArgs e) {
            // The Previous button has DialogResult OK, so closing returns OK without writing.
            // Edits held in memory are dropped.
            this.Close();
        }

        /// <summary>
        /// Cancel has DialogResult No, which ends the whole wizard.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void Help1_Click(object sender, EventArgs e) {
            // Each help form opens as a modal dialog.
            HelpStep3first helpStep3first = new HelpStep3first();
            helpStep3first.ShowDialog();
        }

        private void help2_Click(object sender, EventArgs e) {
            HelpStep3second helpStep3second = new HelpStep3second();
            helpStep3second.ShowDialog();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns the toolTip, and Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Shows the fix list of each green cell, separated by spaces.
        /// </summary>
        private ToolTip toolTip;
        private Label label20;
        private Button Help1;
        /// <summary>
        /// The quarter-hour boxes, hour by hour: index hour * 4 + column, column 0 to 3 for :00,
        /// :15, :30 and :45. Their names are dHH for :00 and dHHMM for the others, their texts
        /// "HH:MM".
        /// </summary>
        private CheckBox[] fixBoxes;
        /// <summary>
        /// All1 to All4, one under each minute column.
        /// </summary>
        private Button[] allButtons;
        private Label LabMonth;
        private Button PrevMonth;
        private Button NextMonth;
        private Button help2;
        private Label Sun;
        private Label Mon;
        private Label Tues;
        private Label Wed;
        private Label Thu;
        private Label Fri;
        private Label Sat;
        /// <summary>
        /// Lab1 to Lab42: cell N at row (N-1)/7, column (N-1)%7, Sunday in column 0.
        /// </summary>
        private Label[] dayCells;
        private CheckBox All;
        private Button ApplyChanges;
        private Button WipeFixes;
        private Button EraseAll;
        private Label label1;
        private Label Program;
        private Button Cancel;
        private Button Previous;
        private Button Finish;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 96 grid boxes, the four All buttons and the 42 day cells in loops, and wires
        /// their handlers. Each control's TabIndex follows its position.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormGpsStep3));
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.toolTip.ShowAlways = true;
            this.label20 = new Label();
            this.Help1 = new Button();
            this.fixBoxes = new CheckBox[96];
            this.allButtons = new Button[4];
            this.LabMonth = new Label();
            this.PrevMonth = new Button();
            this.NextMonth = new Button();
            this.help2 = new Button();
            this.Sun = new Label();
            this.Mon = new Label();
            this.Tues = new Label();
            this.Wed = new Label();
            this.Thu = new Label();
            this.Fri = new Label();
            this.Sat = new Label();
            this.dayCells = new Label[42];
            this.All = new CheckBox();
            this.ApplyChanges = new Button();
            this.WipeFixes = new Button();
            this.EraseAll = new Button();
            this.label1 = new Label();
            this.Program = new Label();
            this.Cancel = new Button();
            this.Previous = new Button();
            this.Finish = new Button();
            this.SuspendLayout();
            this.label20.Font = new Font("Arial", 10f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            this.label20.ForeColor = Color.Yellow;
            this.label20.Location = new Point(97, 4);
            this.label20.Margin = new Padding(0);
            this.label20.Name = "label20";
            this.label20.Size = new Size(99, 18);
            this.label20.TabIndex = 0;
            this.label20.Text = "Fix Choices";
            this.Help1.BackColor = Color.White;
            this.Help1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Help1.ForeColor = Color.Black;
            this.Help1.Location = new Point(205, 0);
            this.Help1.Name = "Help1";
            this.Help1.Size = new Size(27, 26);
            this.Help1.TabIndex = 1;
            this.Help1.Text = "?";
            this.Help1.UseVisualStyleBackColor = false;
            this.Help1.Click += new EventHandler(this.Help1_Click);
            // The quarter-hour grid: columns at x 9, 86, 165 and 244 for :00, :15, :30 and :45,
            // rows by hour from y 27 to y 426, as in HelpStep3first.
            int[] columnLeft = new int[4] { 9, 86, 165, 244 };
            int[] allLeft = new int[4] { 22, 100, 179, 257 };
            int[] rowTop = new int[24] { 27, 45, 62, 80, 97, 115, 132, 148, 166, 183, 200, 218, 235, 253, 270, 288, 305, 323, 340, 356, 374, 391, 408, 426 };
            for (int column = 0; column < 4; column++) {
                for (int hour = 0; hour < 24; hour++) {
                    CheckBox box = new CheckBox();
                    string minute = (column * 15).ToString("00");
                    box.AutoSize = true;
                    box.ForeColor = Color.Yellow;
                    box.Location = new Point(columnLeft[column], rowTop[hour]);
                    box.Name = column == 0 ? "d" + hour.ToString("00") : "d" + hour.ToString("00") + minute;
                    box.Size = new Size(53, 17);
                    box.TabIndex = 2 + column * 25 + hour;
                    box.Text = hour.ToString("00") + ":" + minute;
                    box.UseVisualStyleBackColor = true;
                    this.fixBoxes[hour * 4 + column] = box;
                }
                Button allButton = new Button();
                allButton.BackColor = Color.Cyan;
                allButton.Font = new Font("Arial", 8f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                allButton.Location = new Point(allLeft[column], 453);
                allButton.Name = "All" + (column + 1);
                allButton.Size = new Size(35, 23);
                allButton.TabIndex = 2 + column * 25 + 24;
                allButton.Text = "All";
                allButton.UseVisualStyleBackColor = false;
                allButton.Click += new EventHandler(this.AllColumn_Click);
                this.allButtons[column] = allButton;
            }
            // The calendar is HelpStep3second's, moved 320 to the right of its place there.
            this.LabMonth.BackColor = Color.Cyan;
            this.LabMonth.BorderStyle = BorderStyle.Fixed3D;
            this.LabMonth.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.LabMonth.Location = new Point(332, 8);
            this.LabMonth.Name = "LabMonth";
            this.LabMonth.Size = new Size(392, 39);
            this.LabMonth.TabIndex = 110;
            this.LabMonth.TextAlign = ContentAlignment.MiddleCenter;
            this.PrevMonth.BackgroundImageLayout = ImageLayout.None;
            this.PrevMonth.FlatStyle = FlatStyle.Popup;
            this.PrevMonth.ForeColor = Color.Yellow;
            this.PrevMonth.Location = new Point(340, 16);
            this.PrevMonth.Name = "PrevMonth";
            this.PrevMonth.Size = new Size(48, 23);
            this.PrevMonth.TabIndex = 111;
            this.PrevMonth.Text = "Prev";
            this.PrevMonth.TextImageRelation = TextImageRelation.TextAboveImage;
            this.PrevMonth.UseVisualStyleBackColor = false;
            this.PrevMonth.Click += new EventHandler(this.PrevMonth_Click);
            this.NextMonth.BackgroundImageLayout = ImageLayout.None;
            this.NextMonth.FlatStyle = FlatStyle.Popup;
            this.NextMonth.ForeColor = Color.Yellow;
            this.NextMonth.Location = new Point(668, 15);
            this.NextMonth.Name = "NextMonth";
            this.NextMonth.Size = new Size(48, 23);
            this.NextMonth.TabIndex = 112;
            this.NextMonth.Text = "Next";
            this.NextMonth.TextImageRelation = TextImageRelation.TextAboveImage;
            this.NextMonth.UseVisualStyleBackColor = false;
            this.NextMonth.Click += new EventHandler(this.NextMonth_Click);
            this.help2.BackColor = Color.White;
            this.help2.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.help2.ForeColor = Color.Black;
            this.help2.Location = new Point(730, 15);
            this.help2.Name = "help2";
            this.help2.Size = new Size(27, 26);
            this.help2.TabIndex = 113;
            this.help2.Text = "?";
            this.help2.UseVisualStyleBackColor = false;
            this.help2.Click += new EventHandler(this.help2_Click);
            Label[] dayNames = new Label[7] { this.Sun, this.Mon, this.Tues, this.Wed, this.Thu, this.Fri, this.Sat };
            string[] dayTexts = new string[7] { "Sun", "Mon", "Tues", "Wed", "Thu", "Fri", "Sat" };
            for (int column = 0; column < 7; column++) {
                dayNames[column].BackColor = Color.Cyan;
                dayNames[column].BorderStyle = BorderStyle.Fixed3D;
                dayNames[column].Location = new Point(332 + column * 56, 47);
                dayNames[column].Name = dayTexts[column];
                dayNames[column].Size = new Size(56, 23);
                dayNames[column].TabIndex = 114 + column;
                dayNames[column].Text = dayTexts[column];
                dayNames[column].TextAlign = ContentAlignment.MiddleCenter;
            }
            // Lab1 to Lab42: 56 x 31 cells from (332, 70), seven to a row.
            for (int cell = 0; cell < 42; cell++) {
                Label label = new Label();
                label.BackColor = Color.Transparent;
                label.BorderStyle = BorderStyle.Fixed3D;
                label.ForeColor = Color.Yellow;
                label.Location = new Point(332 + (cell % 7) * 56, 70 + (cell / 7) * 31);
                label.Margin = new Padding(0);
                label.Name = "Lab" + (cell + 1);
                label.Size = new Size(56, 31);
                label.TabIndex = 121 + cell;
                label.Click += new EventHandler(this.DayCell_Click);
                this.dayCells[cell] = label;
            }
            this.All.BackColor = Color.Black;
            this.All.ForeColor = Color.Yellow;
            this.All.Location = new Point(363, 259);
            this.All.Name = "All";
            this.All.Size = new Size(161, 61);
            this.All.TabIndex = 163;
            this.All.Text = "Use these fixes for ALL days of the Collar's Life.";
            this.All.UseVisualStyleBackColor = false;
            this.All.Click += new EventHandler(this.All_Click);
            this.ApplyChanges.BackColor = Color.Red;
            this.ApplyChanges.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.ApplyChanges.ForeColor = Color.Black;
            this.ApplyChanges.Location = new Point(740, 70);
            this.ApplyChanges.Name = "ApplyChanges";
            this.ApplyChanges.Size = new Size(213, 30);
            this.ApplyChanges.TabIndex = 164;
            this.ApplyChanges.Text = "Apply Fixes to Red Days";
            this.ApplyChanges.UseVisualStyleBackColor = false;
            this.ApplyChanges.Click += new EventHandler(this.ApplyChanges_Click);
            this.WipeFixes.BackColor = Color.White;
            this.WipeFixes.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.WipeFixes.ForeColor = Color.Red;
            this.WipeFixes.Location = new Point(740, 112);
            this.WipeFixes.Name = "WipeFixes";
            this.WipeFixes.Size = new Size(213, 30);
            this.WipeFixes.TabIndex = 165;
            this.WipeFixes.Text = "Erase Fixes of Red Days";
            this.WipeFixes.UseVisualStyleBackColor = false;
            this.WipeFixes.Click += new EventHandler(this.WipeFixes_Click);
            this.EraseAll.BackColor = Color.White;
            this.EraseAll.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.EraseAll.ForeColor = Color.Black;
            this.EraseAll.Location = new Point(740, 154);
            this.EraseAll.Name = "EraseAll";
            this.EraseAll.Size = new Size(213, 30);
            this.EraseAll.TabIndex = 166;
            this.EraseAll.Text = "Erase All Assigned Fixes";
            this.EraseAll.UseVisualStyleBackColor = false;
            this.EraseAll.Click += new EventHandler(this.EraseAll_Click);
            this.label1.Font = new Font("Arial", 10f);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(740, 200);
            this.label1.Name = "label1";
            this.label1.Size = new Size(213, 120);
            this.label1.TabIndex = 167;
            this.label1.Text = "Check the fix times on the left. Click days to mark them red, or check the ALL box, then click Apply Fixes to Red Days. Days that have fixes show in green with their number of fixes.";
            this.Program.BackColor = Color.Transparent;
            this.Program.BorderStyle = BorderStyle.Fixed3D;
            this.Program.ForeColor = Color.Yellow;
            this.Program.Location = new Point(332, 458);
            this.Program.Margin = new Padding(0);
            this.Program.Name = "Program";
            this.Program.Size = new Size(144, 21);
            this.Program.TabIndex = 168;
            this.Cancel.BackColor = Color.White;
            this.Cancel.DialogResult = DialogResult.No;
            this.Cancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Cancel.ForeColor = Color.Black;
            this.Cancel.Location = new Point(500, 453);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(115, 30);
            this.Cancel.TabIndex = 169;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.Previous.BackColor = Color.Red;
            this.Previous.DialogResult = DialogResult.OK;
            this.Previous.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Previous.Location = new Point(660, 453);
            this.Previous.Name = "Previous";
            this.Previous.Size = new Size(115, 30);
            this.Previous.TabIndex = 170;
            this.Previous.Text = "Previous";
            this.Previous.UseVisualStyleBackColor = false;
            this.Previous.Click += new EventHandler(this.Previous_Click);
            this.Finish.BackColor = Color.Lime;
            this.Finish.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Finish.Location = new Point(838, 453);
            this.Finish.Name = "Finish";
            this.Finish.Size = new Size(115, 30);
            this.Finish.TabIndex = 171;
            this.Finish.Text = "Program";
            this.Finish.UseVisualStyleBackColor = false;
            this.Finish.Click += new EventHandler(this.Finish_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(965, 520);
            this.ControlBox = false;
            this.Controls.Add(this.label20);
            this.Controls.Add(this.Help1);
            this.Controls.AddRange(this.fixBoxes);
            this.Controls.AddRange(this.allButtons);
            this.Controls.Add(this.PrevMonth);
            this.Controls.Add(this.NextMonth);
            this.Controls.Add(this.LabMonth);
            this.Controls.Add(this.help2);
            this.Controls.AddRange(dayNames);
            this.Controls.AddRange(this.dayCells);
            this.Controls.Add(this.All);
            this.Controls.Add(this.ApplyChanges);
            this.Controls.Add(this.WipeFixes);
            this.Controls.Add(this.EraseAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Program);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Previous);
            this.Controls.Add(this.Finish);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.Name = "FormGpsStep3";
            this.Text = "Programming GPS Logger: Step 3 - Fix Schedule";
            this.Load += new EventHandler(this.FormGpsStep3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
