/*
 * Edits the terrain, time zone, VHF on/off hours and mortality options held in a fixed working XML
 * file for a GPS logger program. On load the form reads the working file. If the program name
 * there is not the new-program sentinel, it copies nodes 0 through 10 from the named saved program
 * file into the working file and fills the controls from that saved file, then saves the working
 * file. Next validates the choices, writes them into the working file, saves it, hides this form
 * and opens the next step modally: FormW501 for the W501 model and FormGpsStep2 otherwise. The
 * child's dialog result decides what follows: OK shows this form again, and No or Yes closes this
 * form with that same result. Click handlers show the VHF time and mortality controls only when
 * they apply, and keep the two pulse rate boxes mutually exclusive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace LanriMex {
    /// <summary>
    /// First wizard step. Settings sit at fixed child positions of the first child of the document
    /// element: 0 terrain, 1 time zone, 2 VHF on time, 3 VHF off time, 4 mortality, 8 program name,
    /// mortality hours at 9 for W500 and at 10 for W501 (where 9 is the light detector). Reordering
    /// the XML breaks every read and write here.
    /// </summary>
    public class FormGpsStep1 : Form {
        /// <summary>
        /// The two arguments are only put into the Program and Model labels, and the rest of the
        /// form reads them back from there. Model must therefore be set here, before ShowDialog
        /// raises Load, because Load picks the mortality node and the rate options from it.
        /// </summary>
        public FormGpsStep1(string CollarProgram, string ModelNum) {
            InitializeComponent();
            this.Program.Text = CollarProgram;
            this.Model.Text = ModelNum;
        }

        /// <summary>
        /// A failure in either check shows a message box and leaves the working file untouched. The
        /// hour check uses the same two-character prefix as the TryParse guard above. A typed
        /// "7:00" gives "7:", which fails TryParse and is rejected before Convert.ToInt16 could
        /// throw.
        /// </summary>
        private void Next_Click(object sender, EventArgs e) {
            // A time zone is always required. Both VHF times, starting with a two-digit hour, are
            // required unless On24 is checked. One hour option is required when mortality is on.
            if (this.TimeZoneBox.Text == "" || (!this.On24.Checked && (this.TimeOff.Text.Length < 2 || !short.TryParse(this.TimeOff.Text.Substring(0, 2), out _) || this.TimeOn.Text.Length < 2 || !short.TryParse(this.TimeOn.Text.Substring(0, 2), out _))) || (this.UseMortality.Checked && !this.MortHrs12.Checked && !this.MortHrs10.Checked && !this.MortHrs8.Checked && !this.MortHrs6.Checked && !this.MortHrs4.Checked))
            {
                MessageBox.Show("Choose a Time Zone or Vhf Settings or Mort Time.", "Error");
            }
            else {
                int vhfHours;
                // When On24 is checked the arithmetic is skipped. The 0 it leaves is never tested,
                // because the On24 test in the condition below short-circuits.
                if (this.On24.Checked)
                {
                    vhfHours = 0;
                } else {
                    // Hours come from the first two characters of each time, wrapping past
                    // midnight. For on "22:00" and off "02:00", 2 - 22 = -20, which becomes 2 + 24
                    // - 22 = 4. Equal times give 0 and are rejected below.
                    vhfHours = Convert.ToInt16(this.TimeOff.Text.Substring(0, 2)) - Convert.ToInt16(this.TimeOn.Text.Substring(0, 2));
                    if (vhfHours < 0) vhfHours = Convert.ToInt16(this.TimeOff.Text.Substring(0, 2)) + 24 - Convert.ToInt16(this.TimeOn.Text.Substring(0, 2));
                }
                // One hour is the smallest accepted window: on "05:00" and off "06:00" give 1.
                if (this.On24.Checked || vhfHours >= 1)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // External DTDs and entities are not fetched while the file loads.
                    xmlDocument.XmlResolver = null;
                    // XmlDocument.Load throws if this absolute path or its folder does not exist.
                    // Each ChildNodes[0] after it expects the setting element to hold a text node.
                    // An empty element yields null there, and the Value access throws
                    // NullReferenceException.
                    xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                    // The terrain radios share groupBoxStudyArea, so at most one of these three
                    // writes runs. If none is checked, node 0 keeps whatever the file already
                    // held.
                    if (this.OpenField.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value = "OpenField/LowBrush";
                    if (this.Forest.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value = "Forest";
                    if (this.HeavyCanopy.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value = "HeavyCanopy";
                    // The whole display string from the combo box is stored, including the place
                    // names, not just the offset.
                    xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value = this.TimeZoneBox.Text;
                    if (!this.On24.Checked) {
                        xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value = this.TimeOn.Text;
                        xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value = this.TimeOff.Text;
                    }
                    if (this.On24.Checked) {
                        // Load treats equal on and off times as On24, so writing "00:00" twice
                        // reads back as On24.
                        xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value = "00:00";
                        xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value = "00:00";
                    }
                    // When mortality is off, node 4 is set to "No" (a reprogrammed file may hold
                    // "Yes"). The hours go where the model's reader takes them.
                    int mortNode = this.Model.Text == "W501" ? 10 : 9;
                    // On W501, UseMortality_Click and the rate handlers keep exactly one rate box
                    // checked, so node 4 ends as "Yes slow" or "Yes fast". On W500,
                    // UseMortality_Click never checks either box and they stay hidden, so node 4
                    // stays "Yes".
                    if (this.UseMortality.Checked) {
                        xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value = "Yes";
                        if (this.mortSlow.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value = "Yes slow";
                        if (this.mortFast.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value = "Yes fast";
                        // The hour radios share vhfGroupBox, so at most one of these writes runs.
                        // The validation above guarantees at least one.
                        if (this.MortHrs4.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value = "04";
                        if (this.MortHrs6.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value = "06";
                        if (this.MortHrs8.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value = "08";
                        if (this.MortHrs10.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value = "10";
                        if (this.MortHrs12.Checked) xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value = "12";
                    } else xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value = "No";
                    string timestamp = xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[8].Value;
                    // The file is saved before the next step opens, so these values stay in the
                    // working file whatever result the next step returns.
                    xmlDocument.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                    // The Model label text from the constructor picks the next form. Only the
                    // exact string "W501" goes to FormW501.
                    if (this.Model.Text == "W501") {
                        Form formW501 = new FormW501();
                        // The form is hidden rather than closed, so its control state survives and
                        // it can reappear when the next step returns OK.
                        this.Visible = false;
                        formW501.ShowDialog();
                        if (formW501.DialogResult == DialogResult.OK) { this.Visible = true; formW501.Dispose(); }
                        // No from the next step is passed up unchanged: this form takes the same
                        // result and closes.
                        if (formW501.DialogResult == DialogResult.No) {
                            this.DialogResult = DialogResult.No;
                            formW501.Dispose();
                            this.Close();
                        }
                        // After OK or No the method ends here. Only Yes continues, and it passes
                        // Yes up to this form's caller.
                        if (formW501.DialogResult != DialogResult.Yes) return;
                        this.DialogResult = DialogResult.Yes;
                        formW501.Dispose();
                        this.Close();
                    } else {
                        // FormGpsStep2 gets the program name from the Program label.
                        Form formGpsStep2 = new FormGpsStep2(this.Program.Text);
                        this.Visible = false;
                        formGpsStep2.ShowDialog();
                        if (formGpsStep2.DialogResult == DialogResult.OK) { this.Visible = true; formGpsStep2.Dispose(); }
                        if (formGpsStep2.DialogResult == DialogResult.No) {
                            this.DialogResult = DialogResult.No;
                            formGpsStep2.Dispose();
                            this.Close();
                        }
                        if (formGpsStep2.DialogResult != DialogResult.Yes) return;
                        this.DialogResult = DialogResult.Yes;
                        formGpsStep2.Dispose();
                        this.Close();
                    }
                } else
                    MessageBox.Show("Vhf must be on for a Minimum of 1 hour every day.", "Vhf Error");
            }
        }

        /// <summary>
        /// Reads the working file, optionally refills it from a saved program, sets the controls,
        /// and writes the working file back.
        /// </summary>
        private void FormGpsStep1_Load(object sender, EventArgs e) {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
            // The program-name node (8) holding "New Logger Program" means no saved program is
            // being edited, and the defaults branch below runs.
            if (xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[8].ChildNodes[0].Value != "New Logger Program") {
                XmlDocument savedProgram = new XmlDocument();
                savedProgram.XmlResolver = null;
                // The saved file's name is the working file's base name with the program name
                // appended. A name of "Elk1" loads "GpsProgramElk1.xml" in the same folder, and
                // Load throws if that file is missing.
                savedProgram.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram" + xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[8].ChildNodes[0].Value + ".xml");
                // Nodes 0 to 10 are copied one by one, including 5 to 7, which this form never
                // shows, and both 9 and 10 whatever the model. Both files need at least 11 setting
                // elements, each with a text child.
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[5].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[5].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[8].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[8].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value;
                xmlDocument.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value;
                // All three terrain radios are cleared first, so an unrecognised terrain value
                // leaves none checked. In that case Next leaves node 0 as it is.
                this.OpenField.Checked = false;
                this.Forest.Checked = false;
                this.HeavyCanopy.Checked = false;
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value == "OpenField/LowBrush") this.OpenField.Checked = true;
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value == "Forest") this.Forest.Checked = true;
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value == "HeavyCanopy") this.HeavyCanopy.Checked = true;
                // A stored "None" leaves the time zone box at its empty designer default. Next
                // then refuses to go on until a zone is picked.
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value != "None") this.TimeZoneBox.Text = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value;
                // Equal on and off times load as On24 with the time controls hidden. A saved
                // "06:00"/"06:00" pair would load this way too.
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value == savedProgram.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value) {
                    this.On24.Checked = true;
                    this.TimeOn.Visible = false;
                    this.lblTimeOn.Visible = false;
                    this.TimeOff.Visible = false;
                    this.lblTimeOff.Visible = false;
                    this.label5.Visible = false;
                } else {
                    this.TimeOn.Visible = true;
                    this.lblTimeOn.Visible = true;
                    this.TimeOff.Visible = true;
                    this.lblTimeOff.Visible = true;
                    this.label5.Visible = true;
                    this.TimeOn.Text = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value;
                    this.TimeOff.Text = savedProgram.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value;
                }
                // W501 programs store "Yes slow" or "Yes fast". Setting Checked in code does not
                // raise Click, so UseMortality_Click is called to show the hour (and W501 rate)
                // options, as for On24 above.
                int mortNode = this.Model.Text == "W501" ? 10 : 9;
                // StartsWith matches all three stored forms: "Yes", "Yes slow" and "Yes fast".
                if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value.StartsWith("Yes")) {
                    this.UseMortality.Checked = true;
                    this.UseMortality_Click(this.UseMortality, EventArgs.Empty);
                    // UseMortality_Click has just checked the slow box on W501, so only "Yes fast"
                    // needs to flip it. An hour value other than the five listed leaves no hour
                    // radio checked, and Next then demands one.
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value == "Yes fast") { this.mortFast.Checked = true; this.mortSlow.Checked = false; }
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value == "04") this.MortHrs4.Checked = true;
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value == "06") this.MortHrs6.Checked = true;
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value == "08") this.MortHrs8.Checked = true;
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value == "10") this.MortHrs10.Checked = true;
                    if (savedProgram.DocumentElement.ChildNodes[0].ChildNodes[mortNode].ChildNodes[0].Value == "12") this.MortHrs12.Checked = true;
                }
            } else {
                // These are the defaults for a new program. The VHF times and time zone stay empty
                // until the user fills them.
                this.OpenField.Checked = true;
                this.MortHrs6.Checked = true;
            }
            // The working file is rewritten in both branches, even when nothing was copied into
            // it.
            xmlDocument.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
        }

        /// <summary>
        /// In the designer Previous has DialogResult OK, so the caller receives OK, which is the
        /// result this form treats as "return to the earlier step".
        /// </summary>
        private void Previous_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Hiding the time boxes keeps their text. Next ignores that text while On24 is checked.
        /// </summary>
        private void On24_Click(object sender, EventArgs e) {
            if (this.On24.Checked) {
                this.TimeOn.Visible = false;
                this.lblTimeOn.Visible = false;
                this.TimeOff.Visible = false;
                this.lblTimeOff.Visible = false;
                this.label5.Visible = false;
            }
            if (this.On24.Checked) return;
            this.TimeOn.Visible = true;
            this.lblTimeOn.Visible = true;
            this.TimeOff.Visible = true;
            this.lblTimeOff.Visible = true;
            this.label5.Visible = true;
        }

        /// <summary>
        /// The help form is shown modally, so this form waits until it is closed.
        /// </summary>
        private void Help1_Click(object sender, EventArgs e) {
            HelpStep1first helpStep1first = new HelpStep1first();
            helpStep1first.ShowDialog();
        }

        private void help2_Click(object sender, EventArgs e) {
            HelpStep1second helpStep1second = new HelpStep1second();
            helpStep1second.ShowDialog();
        }

        /// <summary>
        /// Checking mortality only shows the hour options and selects none, so the validation in
        /// Next forces a choice. On W501 it also shows the rate boxes and resets them to slow.
        /// Unchecking hides and clears every hour and rate control, so Next writes "No" and no
        /// stale hours are written.
        /// </summary>
        private void UseMortality_Click(object sender, EventArgs e) {
            if (this.UseMortality.Checked) {
                this.MortHrs4.Visible = true;
                this.MortHrs6.Visible = true;
                this.MortHrs8.Visible = true;
                this.MortHrs10.Visible = true;
                this.MortHrs12.Visible = true;
                if (this.Model.Text == "W501") {
                    this.mortFast.Visible = true;
                    this.mortSlow.Visible = true;
                    this.mortFast.Checked = false;
                    this.mortSlow.Checked = true;
                }
            }
            if (this.UseMortality.Checked) return;
            this.MortHrs4.Visible = false;
            this.MortHrs6.Visible = false;
            this.MortHrs8.Visible = false;
            this.MortHrs10.Visible = false;
            this.MortHrs12.Visible = false;
            this.MortHrs4.Checked = false;
            this.MortHrs6.Checked = false;
            this.MortHrs8.Checked = false;
            this.MortHrs10.Checked = false;
            this.MortHrs12.Checked = false;
            this.mortFast.Visible = false;
            this.mortSlow.Visible = false;
            this.mortFast.Checked = false;
            this.mortSlow.Checked = false;
        }

        /// <summary>
        /// The two rate boxes are CheckBoxes, not radios, so this handler keeps exactly one
        /// checked. Clicking a checked Fast box clears it, and Slow becomes checked.
        /// </summary>
        private void mortFast_Click(object sender, EventArgs e) {
            if (this.mortFast.Checked)
                this.mortSlow.Checked = false;
            else
                this.mortSlow.Checked = true;
        }

        /// <summary>
        /// This mirrors mortFast_Click. Clicking a checked Slow box clears it, and Fast becomes
        /// checked.
        /// </summary>
        private void mortSlow_Click(object sender, EventArgs e) {
            if (this.mortSlow.Checked)
                this.mortFast.Checked = false;
            else
                this.mortFast.Checked = true;
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private GroupBox vhfGroupBox;
        private Label label5;
        private Label label4;
        private ComboBox TimeOff;
        private Label lblTimeOff;
        private ComboBox TimeOn;
        private Label lblTimeOn;
        private CheckBox On24;
        /// <summary>
        /// The Program label holds the program name shown to the user and passed to FormGpsStep2.
        /// </summary>
        private Label Program;
        private RadioButton HeavyCanopy;
        private RadioButton Forest;
        private RadioButton OpenField;
        private Button Previous;
        private Button Next;
        private Label label3;
        private GroupBox groupBoxStudyArea;
        private ComboBox TimeZoneBox;
        private Button help2;
        private Button Help1;
        private RadioButton MortHrs12;
        private RadioButton MortHrs10;
        private RadioButton MortHrs8;
        private RadioButton MortHrs6;
        private RadioButton MortHrs4;
        private Label label2;
        private CheckBox UseMortality;
        /// <summary>
        /// The Model label's text is compared with "W501" to choose the mortality node, the rate
        /// options and the next form.
        /// </summary>
        private Label Model;
        private CheckBox mortFast;
        private CheckBox mortSlow;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The containers set the radio grouping: the terrain radios sit in groupBoxStudyArea and
        /// the hour radios in vhfGroupBox, so each set is exclusive on its own. The hour radios and
        /// rate boxes start hidden until UseMortality_Click shows them.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormGpsStep1));
            this.vhfGroupBox = new GroupBox();
            this.mortFast = new CheckBox();
            this.mortSlow = new CheckBox();
            this.MortHrs12 = new RadioButton();
            this.MortHrs10 = new RadioButton();
            this.MortHrs8 = new RadioButton();
            this.MortHrs6 = new RadioButton();
            this.MortHrs4 = new RadioButton();
            this.label2 = new Label();
            this.UseMortality = new CheckBox();
            this.help2 = new Button();
            this.label5 = new Label();
            this.label4 = new Label();
            this.TimeOff = new ComboBox();
            this.lblTimeOff = new Label();
            this.TimeOn = new ComboBox();
            this.lblTimeOn = new Label();
            this.On24 = new CheckBox();
            this.Program = new Label();
            this.HeavyCanopy = new RadioButton();
            this.Forest = new RadioButton();
            this.OpenField = new RadioButton();
            this.Previous = new Button();
            this.Next = new Button();
            this.label3 = new Label();
            this.groupBoxStudyArea = new GroupBox();
            this.Help1 = new Button();
            this.TimeZoneBox = new ComboBox();
            this.Model = new Label();
            this.vhfGroupBox.SuspendLayout();
            this.groupBoxStudyArea.SuspendLayout();
            this.SuspendLayout();
            this.vhfGroupBox.Controls.Add(this.mortFast);
            this.vhfGroupBox.Controls.Add(this.mortSlow);
            this.vhfGroupBox.Controls.Add(this.MortHrs12);
            this.vhfGroupBox.Controls.Add(this.MortHrs10);
            this.vhfGroupBox.Controls.Add(this.MortHrs8);
            this.vhfGroupBox.Controls.Add(this.MortHrs6);
            this.vhfGroupBox.Controls.Add(this.MortHrs4);
            this.vhfGroupBox.Controls.Add(this.label2);
            this.vhfGroupBox.Controls.Add(this.UseMortality);
            this.vhfGroupBox.Controls.Add(this.help2);
            this.vhfGroupBox.Controls.Add(this.label5);
            this.vhfGroupBox.Controls.Add(this.label4);
            this.vhfGroupBox.Controls.Add(this.TimeOff);
            this.vhfGroupBox.Controls.Add(this.lblTimeOff);
            this.vhfGroupBox.Controls.Add(this.TimeOn);
            this.vhfGroupBox.Controls.Add(this.lblTimeOn);
            this.vhfGroupBox.Controls.Add(this.On24);
            this.vhfGroupBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.vhfGroupBox.ForeColor = Color.Yellow;
            this.vhfGroupBox.Location = new Point(22, 251);
            this.vhfGroupBox.Margin = new Padding(4, 3, 4, 3);
            this.vhfGroupBox.Name = "vhfGroupBox";
            this.vhfGroupBox.Padding = new Padding(4, 3, 4, 3);
            this.vhfGroupBox.Size = new Size(673, 201);
            this.vhfGroupBox.TabIndex = 263;
            this.vhfGroupBox.TabStop = false;
            this.vhfGroupBox.Text = "VHF Transmitter";
            this.mortFast.AutoSize = true;
            this.mortFast.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.mortFast.ForeColor = Color.Yellow;
            this.mortFast.Location = new Point(198, 142);
            this.mortFast.Margin = new Padding(4, 3, 4, 3);
            this.mortFast.Name = "mortFast";
            this.mortFast.Size = new Size(132, 20);
            this.mortFast.TabIndex = 284;
            this.mortFast.Text = "Fast pulse rate";
            this.mortFast.UseVisualStyleBackColor = true;
            this.mortFast.Visible = false;
            this.mortFast.Click += new EventHandler(this.mortFast_Click);
            this.mortSlow.AutoSize = true;
            this.mortSlow.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.mortSlow.ForeColor = Color.Yellow;
            this.mortSlow.Location = new Point(343, 142);
            this.mortSlow.Margin = new Padding(4, 3, 4, 3);
            this.mortSlow.Name = "mortSlow";
            this.mortSlow.Size = new Size(135, 20);
            this.mortSlow.TabIndex = 283;
            this.mortSlow.Text = "Slow pulse rate";
            this.mortSlow.UseVisualStyleBackColor = true;
            this.mortSlow.Visible = false;
            this.mortSlow.Click += new EventHandler(this.mortSlow_Click);
            this.MortHrs12.AutoSize = true;
            this.MortHrs12.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.MortHrs12.Location = new Point(586, 173);
            this.MortHrs12.Name = "MortHrs12";
            this.MortHrs12.Size = new Size(79, 20);
            this.MortHrs12.TabIndex = 281;
            this.MortHrs12.Text = "12 hour";
            this.MortHrs12.UseVisualStyleBackColor = true;
            this.MortHrs12.Visible = false;
            this.MortHrs10.AutoSize = true;
            this.MortHrs10.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.MortHrs10.Location = new Point(490, 173);
            this.MortHrs10.Name = "MortHrs10";
            this.MortHrs10.Size = new Size(79, 20);
            this.MortHrs10.TabIndex = 280;
            this.MortHrs10.Text = "10 hour";
            this.MortHrs10.UseVisualStyleBackColor = true;
            this.MortHrs10.Visible = false;
            this.MortHrs8.AutoSize = true;
            this.MortHrs8.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.MortHrs8.Location = new Point(402, 173);
            this.MortHrs8.Name = "MortHrs8";
            this.MortHrs8.Size = new Size(71, 20);
            this.MortHrs8.TabIndex = 279;
            this.MortHrs8.Text = "8 hour";
            this.MortHrs8.UseVisualStyleBackColor = true;
            this.MortHrs8.Visible = false;
            this.MortHrs6.AutoSize = true;
            this.MortHrs6.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.MortHrs6.Location = new Point(314, 174);
            this.MortHrs6.Name = "MortHrs6";
            this.MortHrs6.Size = new Size(71, 20);
            this.MortHrs6.TabIndex = 278;
            this.MortHrs6.Text = "6 hour";
            this.MortHrs6.UseVisualStyleBackColor = true;
            this.MortHrs6.Visible = false;
            this.MortHrs4.AutoSize = true;
            this.MortHrs4.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.MortHrs4.Location = new Point(226, 173);
            this.MortHrs4.Name = "MortHrs4";
            this.MortHrs4.Size = new Size(71, 20);
            this.MortHrs4.TabIndex = 277;
            this.MortHrs4.Text = "4 hour";
            this.MortHrs4.UseVisualStyleBackColor = true;
            this.MortHrs4.Visible = false;
            this.label2.Font = new Font("Arial", 10f);
            this.label2.ForeColor = Color.Yellow;
            this.label2.Location = new Point(15, 168);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(198, 25);
            this.label2.TabIndex = 276;
            this.label2.Text = "Mortality pulse rate is 30ppm.  ";
            this.UseMortality.AutoSize = true;
            this.UseMortality.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.UseMortality.ForeColor = Color.Yellow;
            this.UseMortality.Location = new Point(16, 142);
            this.UseMortality.Margin = new Padding(4, 3, 4, 3);
            this.UseMortality.Name = "UseMortality";
            this.UseMortality.Size = new Size(158, 23);
            this.UseMortality.TabIndex = 275;
            this.UseMortality.Text = "Activate Mortality";
            this.UseMortality.UseVisualStyleBackColor = true;
            this.UseMortality.Click += new EventHandler(this.UseMortality_Click);
            this.help2.BackColor = Color.White;
            this.help2.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.help2.ForeColor = Color.Black;
            this.help2.Location = new Point(178, 0);
            this.help2.Margin = new Padding(4, 3, 4, 3);
            this.help2.Name = "help2";
            this.help2.Size = new Size(27, 34);
            this.help2.TabIndex = 266;
            this.help2.Text = "?";
            this.help2.UseVisualStyleBackColor = false;
            this.help2.Click += new EventHandler(this.help2_Click);
            this.label5.Font = new Font("Arial", 10f);
            this.label5.ForeColor = Color.Yellow;
            this.label5.Location = new Point(262, 65);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(381, 45);
            this.label5.TabIndex = 32;
            this.label5.Text = "Make certain VHF is on during all hours when you will be searching for animals. Minimum 1 hour per day. ";
            this.label4.Font = new Font("Arial", 10f);
            this.label4.ForeColor = Color.Yellow;
            this.label4.Location = new Point(37, 65);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(168, 57);
            this.label4.TabIndex = 31;
            this.label4.Text = "VHF transmitter can be turned on and off to conserve battery life. ";
            this.TimeOff.BackColor = Color.Black;
            this.TimeOff.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.TimeOff.ForeColor = Color.Lime;
            this.TimeOff.FormattingEnabled = true;
            this.TimeOff.Items.AddRange(new object[24] { "00:00", "01:00", "02:00", "03:00", "04:00", "05:00", "06:00", "07:00", "08:00", "09:00", "10:00", "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00", "19:00", "20:00", "21:00", "22:00", "23:00" });
            this.TimeOff.Location = new Point(516, 26);
            this.TimeOff.Margin = new Padding(4, 3, 4, 3);
            this.TimeOff.MaxDropDownItems = 24;
            this.TimeOff.Name = "TimeOff";
            this.TimeOff.Size = new Size(104, 27);
            this.TimeOff.TabIndex = 29;
            this.lblTimeOff.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTimeOff.Location = new Point(428, 31);
            this.lblTimeOff.Margin = new Padding(4, 0, 4, 0);
            this.lblTimeOff.Name = "lblTimeOff";
            this.lblTimeOff.Size = new Size(90, 24);
            this.lblTimeOff.TabIndex = 28;
            this.lblTimeOff.Text = "Time Off:";
            this.TimeOn.BackColor = Color.Black;
            this.TimeOn.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.TimeOn.ForeColor = Color.Lime;
            this.TimeOn.FormattingEnabled = true;
            this.TimeOn.Items.AddRange(new object[24] { "00:00", "01:00", "02:00", "03:00", "04:00", "05:00", "06:00", "07:00", "08:00", "09:00", "10:00", "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00", "19:00", "20:00", "21:00", "22:00", "23:00" });
            this.TimeOn.Location = new Point(314, 26);
            this.TimeOn.Margin = new Padding(4, 3, 4, 3);
            this.TimeOn.MaxDropDownItems = 24;
            this.TimeOn.Name = "TimeOn";
            this.TimeOn.Size = new Size(104, 27);
            this.TimeOn.TabIndex = 27;
            this.lblTimeOn.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTimeOn.Location = new Point(216, 31);
            this.lblTimeOn.Margin = new Padding(4, 0, 4, 0);
            this.lblTimeOn.Name = "lblTimeOn";
            this.lblTimeOn.Size = new Size(90, 24);
            this.lblTimeOn.TabIndex = 26;
            this.lblTimeOn.Text = "Time On:";
            this.On24.AutoSize = true;
            this.On24.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.On24.ForeColor = Color.Yellow;
            this.On24.Location = new Point(20, 30);
            this.On24.Margin = new Padding(4, 3, 4, 3);
            this.On24.Name = "On24";
            this.On24.Size = new Size(157, 23);
            this.On24.TabIndex = 25;
            this.On24.Text = "On 24 Hours/Day";
            this.On24.UseVisualStyleBackColor = true;
            this.On24.Click += new EventHandler(this.On24_Click);
            this.Program.BackColor = Color.Transparent;
            this.Program.BorderStyle = BorderStyle.Fixed3D;
            this.Program.ForeColor = Color.Yellow;
            this.Program.Location = new Point(169, 465);
            this.Program.Margin = new Padding(0);
            this.Program.Name = "Program";
            this.Program.Size = new Size(144, 21);
            this.Program.TabIndex = 264;
            this.HeavyCanopy.AutoSize = true;
            this.HeavyCanopy.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.HeavyCanopy.ForeColor = Color.Cyan;
            this.HeavyCanopy.Location = new Point(18, 117);
            this.HeavyCanopy.Margin = new Padding(4, 3, 4, 3);
            this.HeavyCanopy.Name = "HeavyCanopy";
            this.HeavyCanopy.Size = new Size(215, 23);
            this.HeavyCanopy.TabIndex = 5;
            this.HeavyCanopy.TabStop = true;
            this.HeavyCanopy.Text = "Heavy Canopy  (180 sec)";
            this.HeavyCanopy.UseVisualStyleBackColor = true;
            this.Forest.AutoSize = true;
            this.Forest.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Forest.ForeColor = Color.Cyan;
            this.Forest.Location = new Point(20, 72);
            this.Forest.Margin = new Padding(4, 3, 4, 3);
            this.Forest.Name = "Forest";
            this.Forest.Size = new Size(152, 23);
            this.Forest.TabIndex = 4;
            this.Forest.TabStop = true;
            this.Forest.Text = "Forest  (120 sec)";
            this.Forest.UseVisualStyleBackColor = true;
            this.OpenField.AutoSize = true;
            this.OpenField.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.OpenField.ForeColor = Color.Cyan;
            this.OpenField.Location = new Point(18, 29);
            this.OpenField.Margin = new Padding(4, 3, 4, 3);
            this.OpenField.Name = "OpenField";
            this.OpenField.Size = new Size(284, 23);
            this.OpenField.TabIndex = 2;
            this.OpenField.TabStop = true;
            this.OpenField.Text = "Open Field or Low Brush  (60 sec)";
            this.OpenField.UseVisualStyleBackColor = true;
            this.Previous.BackColor = Color.Red;
            this.Previous.DialogResult = DialogResult.OK;
            this.Previous.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Previous.Location = new Point(403, 458);
            this.Previous.Margin = new Padding(4, 3, 4, 3);
            this.Previous.Name = "Previous";
            this.Previous.Size = new Size(115, 30);
            this.Previous.TabIndex = 262;
            this.Previous.Text = "Previous";
            this.Previous.UseVisualStyleBackColor = false;
            this.Previous.Click += new EventHandler(this.Previous_Click);
            this.Next.BackColor = Color.Lime;
            this.Next.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Next.Location = new Point(580, 458);
            this.Next.Margin = new Padding(4, 3, 4, 3);
            this.Next.Name = "Next";
            this.Next.Size = new Size(115, 30);
            this.Next.TabIndex = 261;
            this.Next.Text = "Next";
            this.Next.UseVisualStyleBackColor = false;
            this.Next.Click += new EventHandler(this.Next_Click);
            this.label3.BackColor = Color.Black;
            this.label3.Font = new Font("Arial", 10f);
            this.label3.ForeColor = Color.Cyan;
            this.label3.Location = new Point(340, 22);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(325, 150);
            this.label3.TabIndex = 7;
            this.label3.Text = componentResourceManager.GetString("label3.Text");
            this.groupBoxStudyArea.BackColor = Color.Black;
            this.groupBoxStudyArea.BackgroundImageLayout = ImageLayout.None;
            this.groupBoxStudyArea.Controls.Add(this.Help1);
            this.groupBoxStudyArea.Controls.Add(this.TimeZoneBox);
            this.groupBoxStudyArea.Controls.Add(this.HeavyCanopy);
            this.groupBoxStudyArea.Controls.Add(this.OpenField);
            this.groupBoxStudyArea.Controls.Add(this.label3);
            this.groupBoxStudyArea.Controls.Add(this.Forest);
            this.groupBoxStudyArea.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.groupBoxStudyArea.ForeColor = Color.Cyan;
            this.groupBoxStudyArea.Location = new Point(22, 21);
            this.groupBoxStudyArea.Margin = new Padding(4, 3, 4, 3);
            this.groupBoxStudyArea.Name = "groupBoxStudyArea";
            this.groupBoxStudyArea.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxStudyArea.Size = new Size(673, 214);
            this.groupBoxStudyArea.TabIndex = 260;
            this.groupBoxStudyArea.TabStop = false;
            this.groupBoxStudyArea.Text = "Study Area Terrain and Time Zone";
            this.Help1.BackColor = Color.White;
            this.Help1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Help1.ForeColor = Color.Black;
            this.Help1.Location = new Point(289, 0);
            this.Help1.Margin = new Padding(4, 3, 4, 3);
            this.Help1.Name = "Help1";
            this.Help1.Size = new Size(27, 34);
            this.Help1.TabIndex = 265;
            this.Help1.Text = "?";
            this.Help1.UseVisualStyleBackColor = false;
            this.Help1.Click += new EventHandler(this.Help1_Click);
            this.TimeZoneBox.BackColor = Color.Black;
            this.TimeZoneBox.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.TimeZoneBox.ForeColor = Color.Lime;
            this.TimeZoneBox.FormattingEnabled = true;
            this.TimeZoneBox.Items.AddRange(new object[25]
            {
                "GMT -12:00 Eniwetok, Kwajalein",
                "GMT -11:00 Midway Is., Samoa",
                "GMT -10:00 Hawaii",
                "GMT -09:00 Alaska",
                "GMT -08:00 Pacific Time (US & Canada), Tijuana",
                "GMT -07:00 Mountain Time (US & Canada), Arizona",
                "GMT -06:00 Central Time (US & Canada), Mexico City, Saskatchewan",
                "GMT -05:00 Eastern Time (US & Canada), Bogota, Lima, Indiana (East)",
                "GMT -04:00 Atlantic Time (Canada), Caracas, La Paz",
                "GMT -03:00 Brasilia, Buenos Aires, Georgetown, Greenland ",
                "GMT -02:00 Mid-Atlantic",
                "GMT -01:00 Azores, Cape Verde Is.",
                "GMT -00:00 Universal Time Coordinated (UTC)",
                "GMT +01:00 Warsaw",
                "GMT +02:00 Eastern Europe, Israel, Athens, Helsinki, Istanbul, Harare, Pretoria",
                "GMT +03:00 Moscow, St. Petersburg, Nairobi, Baghdad, Kuwait, Riyadh",
                "GMT +04:00 Abu Dhabi, Muscat, Tbilisi, Kazan, Volgograd",
                "GMT +05:00 Islamabad, Arachi, Ekaterinburg, Tashkent",
                "GMT +06:00 Almaty, Dhaka",
                "GMT +07:00 Bangkok, Jakarta, Hanoi",
                "GMT +08:00 Hong Kong, Perth, Singapore, Taipei, Beijing, Chongquing, Urumqi",
                "GMT +09:00 Tokyo, Osaka, Sapporo, Seoul, Yakutsk",
                "GMT +10:00 Brisbane, Canberra, Melbourne, Sydney, Guam, Vladivostok, Hobart",
                "GMT +11:00 Magadan, Solomon Is., New Caledonia",
                "GMT +12:00 Fiji, Kamchatka, Marshall Is., Wellington, Auckland"
            });
            this.TimeZoneBox.Location = new Point(18, 175);
            this.TimeZoneBox.Margin = new Padding(4, 3, 4, 3);
            this.TimeZoneBox.MaxDropDownItems = 30;
            this.TimeZoneBox.Name = "TimeZoneBox";
            this.TimeZoneBox.Size = new Size(636, 27);
            this.TimeZoneBox.TabIndex = 8;
            this.Model.BackColor = Color.Transparent;
            this.Model.BorderStyle = BorderStyle.Fixed3D;
            this.Model.ForeColor = Color.Yellow;
            this.Model.Location = new Point(22, 465);
            this.Model.Margin = new Padding(0);
            this.Model.Name = "Model";
            this.Model.Size = new Size(124, 21);
            this.Model.TabIndex = 265;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(716, 495);
            this.ControlBox = false;
            this.Controls.Add(this.Model);
            this.Controls.Add(this.vhfGroupBox);
            this.Controls.Add(this.Program);
            this.Controls.Add(this.Previous);
            this.Controls.Add(this.Next);
            this.Controls.Add(this.groupBoxStudyArea);
            this.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "FormGpsStep1";
            this.Text = "Programming GPS Logger: Step 1 - Study Area and VHF Transmitter";
            this.Load += new EventHandler(this.FormGpsStep1_Load);
            this.vhfGroupBox.ResumeLayout(false);
            this.vhfGroupBox.PerformLayout();
            this.groupBoxStudyArea.ResumeLayout(false);
            this.groupBoxStudyArea.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
