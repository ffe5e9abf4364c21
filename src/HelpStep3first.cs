/*
 * Shows a fixed help screen with one day's quarter-hour times laid out as a grid of check boxes.
 * The constructor runs InitializeComponent, which creates each control, places it at an absolute
 * pixel position on a black background, and loads the help text and window icon from the form's
 * resource file. The ninety-six check boxes form four columns, one for each quarter-hour offset,
 * and each column runs from hour 00 at the top to hour 23 at the bottom. An "All" button sits
 * under each column, and a text panel sits to the right of the grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace LanriMex
{
    public class HelpStep3first : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for non-visual components. Dispose releases it only when it is set, so it may
        /// stay null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Help text panel. ReadOnly stops the user from editing it. Its contents come from the
        /// "topic1.Text" resource entry, so the wording is changed in the resource file, not in
        /// this class.
        /// </summary>
        private System.Windows.Forms.RichTextBox topic1;
        /// <summary>
        /// The four All buttons sit at y 453, below the columns, at x 22, 100, 179 and 257. All1 is
        /// under the :00 column and All4 is under the :45 column.
        /// </summary>
        private System.Windows.Forms.Button All4;
        private System.Windows.Forms.Button All3;
        private System.Windows.Forms.Button All2;
        private System.Windows.Forms.Button All1;
        /// <summary>
        /// Each box named dHHMM shows the label "HH:MM". All boxes in a column share one x
        /// position: 244 for :45, 165 for :30 and 86 for :15. Rows step about 17 pixels down from y
        /// 27, so d0045 is at 27 and d0145 is at 45.
        /// </summary>
        private System.Windows.Forms.CheckBox d2345;
        private System.Windows.Forms.CheckBox d2245;
        private System.Windows.Forms.CheckBox d2145;
        private System.Windows.Forms.CheckBox d2045;
        private System.Windows.Forms.CheckBox d1945;
        private System.Windows.Forms.CheckBox d1845;
        private System.Windows.Forms.CheckBox d1745;
        private System.Windows.Forms.CheckBox d1645;
        private System.Windows.Forms.CheckBox d1545;
        private System.Windows.Forms.CheckBox d1445;
        private System.Windows.Forms.CheckBox d1345;
        private System.Windows.Forms.CheckBox d1245;
        private System.Windows.Forms.CheckBox d1145;
        private System.Windows.Forms.CheckBox d1045;
        private System.Windows.Forms.CheckBox d0945;
        private System.Windows.Forms.CheckBox d0845;
        private System.Windows.Forms.CheckBox d0745;
        private System.Windows.Forms.CheckBox d0645;
        private System.Windows.Forms.CheckBox d0545;
        private System.Windows.Forms.CheckBox d0445;
        private System.Windows.Forms.CheckBox d0345;
        private System.Windows.Forms.CheckBox d0245;
        private System.Windows.Forms.CheckBox d0145;
        private System.Windows.Forms.CheckBox d0045;
        private System.Windows.Forms.CheckBox d2330;
        private System.Windows.Forms.CheckBox d2230;
        private System.Windows.Forms.CheckBox d2130;
        private System.Windows.Forms.CheckBox d2030;
        private System.Windows.Forms.CheckBox d1930;
        private System.Windows.Forms.CheckBox d1830;
        private System.Windows.Forms.CheckBox d1730;
        private System.Windows.Forms.CheckBox d1630;
        private System.Windows.Forms.CheckBox d1530;
        private System.Windows.Forms.CheckBox d1430;
        private System.Windows.Forms.CheckBox d1330;
        private System.Windows.Forms.CheckBox d1230;
        private System.Windows.Forms.CheckBox d1130;
        private System.Windows.Forms.CheckBox d1030;
        private System.Windows.Forms.CheckBox d0930;
        private System.Windows.Forms.CheckBox d0830;
        private System.Windows.Forms.CheckBox d0730;
        private System.Windows.Forms.CheckBox d0630;
        private System.Windows.Forms.CheckBox d0530;
        private System.Windows.Forms.CheckBox d0430;
        private System.Windows.Forms.CheckBox d0330;
        private System.Windows.Forms.CheckBox d0230;
        private System.Windows.Forms.CheckBox d0130;
        private System.Windows.Forms.CheckBox d0030;
        private System.Windows.Forms.CheckBox d2315;
        private System.Windows.Forms.CheckBox d2215;
        private System.Windows.Forms.CheckBox d2115;
        private System.Windows.Forms.CheckBox d2015;
        private System.Windows.Forms.CheckBox d1915;
        private System.Windows.Forms.CheckBox d1815;
        private System.Windows.Forms.CheckBox d1715;
        private System.Windows.Forms.CheckBox d1615;
        private System.Windows.Forms.CheckBox d1515;
        private System.Windows.Forms.CheckBox d1415;
        private System.Windows.Forms.CheckBox d1315;
        private System.Windows.Forms.CheckBox d1215;
        private System.Windows.Forms.CheckBox d1115;
        private System.Windows.Forms.CheckBox d1015;
        private System.Windows.Forms.CheckBox d0915;
        private System.Windows.Forms.CheckBox d0815;
        private System.Windows.Forms.CheckBox d0715;
        private System.Windows.Forms.CheckBox d0615;
        private System.Windows.Forms.CheckBox d0515;
        private System.Windows.Forms.CheckBox d0415;
        private System.Windows.Forms.CheckBox d0315;
        private System.Windows.Forms.CheckBox d0215;
        private System.Windows.Forms.CheckBox d0115;
        private System.Windows.Forms.CheckBox d0015;
        /// <summary>
        /// The on-the-hour boxes carry only the hour in their name, so d07 shows "07:00". They sit
        /// in the leftmost column at x 9.
        /// </summary>
        private System.Windows.Forms.CheckBox d23;
        private System.Windows.Forms.CheckBox d22;
        private System.Windows.Forms.CheckBox d21;
        private System.Windows.Forms.CheckBox d20;
        private System.Windows.Forms.CheckBox d19;
        private System.Windows.Forms.CheckBox d18;
        private System.Windows.Forms.CheckBox d17;
        private System.Windows.Forms.CheckBox d16;
        private System.Windows.Forms.CheckBox d15;
        private System.Windows.Forms.CheckBox d14;
        private System.Windows.Forms.CheckBox d13;
        private System.Windows.Forms.CheckBox d12;
        private System.Windows.Forms.CheckBox d11;
        private System.Windows.Forms.CheckBox d10;
        private System.Windows.Forms.CheckBox d09;
        private System.Windows.Forms.CheckBox d08;
        private System.Windows.Forms.CheckBox d07;
        private System.Windows.Forms.CheckBox d06;
        private System.Windows.Forms.CheckBox d05;
        private System.Windows.Forms.CheckBox d04;
        private System.Windows.Forms.CheckBox d03;
        private System.Windows.Forms.CheckBox d02;
        private System.Windows.Forms.CheckBox d01;
        private System.Windows.Forms.CheckBox d00;
        /// <summary>
        /// Heading "Fix Choices" above the grid, set in bold underlined 10-point Arial.
        /// </summary>
        private System.Windows.Forms.Label label20;

        /// <summary>
        /// Every control field is null until InitializeComponent runs, so that call must stay the
        /// first step of construction.
        /// </summary>
        public HelpStep3first()
        {
            InitializeComponent();
        }
        /// <summary>
        /// On explicit disposal, the component container is released first, and then the base form
        /// frees its window and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates every control first, then sets their properties between SuspendLayout and
        /// ResumeLayout, so layout is computed once at the end. TabIndex runs from 387 to 482 down
        /// each column in turn, starting at d00 and ending at d2345. The All buttons (483 to 486)
        /// and the help panel (487) come after the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpStep3first));
            this.topic1 = new System.Windows.Forms.RichTextBox();
            this.All4 = new System.Windows.Forms.Button();
            this.All3 = new System.Windows.Forms.Button();
            this.All2 = new System.Windows.Forms.Button();
            this.All1 = new System.Windows.Forms.Button();
            this.d2345 = new System.Windows.Forms.CheckBox();
            this.d2245 = new System.Windows.Forms.CheckBox();
            this.d2145 = new System.Windows.Forms.CheckBox();
            this.d2045 = new System.Windows.Forms.CheckBox();
            this.d1945 = new System.Windows.Forms.CheckBox();
            this.d1845 = new System.Windows.Forms.CheckBox();
            this.d1745 = new System.Windows.Forms.CheckBox();
            this.d1645 = new System.Windows.Forms.CheckBox();
            this.d1545 = new System.Windows.Forms.CheckBox();
            this.d1445 = new System.Windows.Forms.CheckBox();
            this.d1345 = new System.Windows.Forms.CheckBox();
            this.d1245 = new System.Windows.Forms.CheckBox();
            this.d1145 = new System.Windows.Forms.CheckBox();
            this.d1045 = new System.Windows.Forms.CheckBox();
            this.d0945 = new System.Windows.Forms.CheckBox();
            this.d0845 = new System.Windows.Forms.CheckBox();
            this.d0745 = new System.Windows.Forms.CheckBox();
            this.d0645 = new System.Windows.Forms.CheckBox();
            this.d0545 = new System.Windows.Forms.CheckBox();
            this.d0445 = new System.Windows.Forms.CheckBox();
            this.d0345 = new System.Windows.Forms.CheckBox();
            this.d0245 = new System.Windows.Forms.CheckBox();
            this.d0145 = new System.Windows.Forms.CheckBox();
            this.d0045 = new System.Windows.Forms.CheckBox();
            this.d2330 = new System.Windows.Forms.CheckBox();
            this.d2230 = new System.Windows.Forms.CheckBox();
            this.d2130 = new System.Windows.Forms.CheckBox();
            this.d2030 = new System.Windows.Forms.CheckBox();
            this.d1930 = new System.Windows.Forms.CheckBox();
            this.d1830 = new System.Windows.Forms.CheckBox();
            this.d1730 = new System.Windows.Forms.CheckBox();
            this.d1630 = new System.Windows.Forms.CheckBox();
            this.d1530 = new System.Windows.Forms.CheckBox();
            this.d1430 = new System.Windows.Forms.CheckBox();
            this.d1330 = new System.Windows.Forms.CheckBox();
            this.d1230 = new System.Windows.Forms.CheckBox();
            this.d1130 = new System.Windows.Forms.CheckBox();
            this.d1030 = new System.Windows.Forms.CheckBox();
            this.d0930 = new System.Windows.Forms.CheckBox();
            this.d0830 = new System.Windows.Forms.CheckBox();
            this.d0730 = new System.Windows.Forms.CheckBox();
            this.d0630 = new System.Windows.Forms.CheckBox();
            this.d0530 = new System.Windows.Forms.CheckBox();
            this.d0430 = new System.Windows.Forms.CheckBox();
            this.d0330 = new System.Windows.Forms.CheckBox();
            this.d0230 = new System.Windows.Forms.CheckBox();
            this.d0130 = new System.Windows.Forms.CheckBox();
            this.d0030 = new System.Windows.Forms.CheckBox();
            this.d2315 = new System.Windows.Forms.CheckBox();
            this.d2215 = new System.Windows.Forms.CheckBox();
            this.d2115 = new System.Windows.Forms.CheckBox();
            this.d2015 = new System.Windows.Forms.CheckBox();
            this.d1915 = new System.Windows.Forms.CheckBox();
            this.d1815 = new System.Windows.Forms.CheckBox();
            this.d1715 = new System.Windows.Forms.CheckBox();
            this.d1615 = new System.Windows.Forms.CheckBox();
            this.d1515 = new System.Windows.Forms.CheckBox();
            this.d1415 = new System.Windows.Forms.CheckBox();
            this.d1315 = new System.Windows.Forms.CheckBox();
            this.d1215 = new System.Windows.Forms.CheckBox();
            this.d1115 = new System.Windows.Forms.CheckBox();
            this.d1015 = new System.Windows.Forms.CheckBox();
            this.d0915 = new System.Windows.Forms.CheckBox();
            this.d0815 = new System.Windows.Forms.CheckBox();
            this.d0715 = new System.Windows.Forms.CheckBox();
            this.d0615 = new System.Windows.Forms.CheckBox();
            this.d0515 = new System.Windows.Forms.CheckBox();
            this.d0415 = new System.Windows.Forms.CheckBox();
            this.d0315 = new System.Windows.Forms.CheckBox();
            this.d0215 = new System.Windows.Forms.CheckBox();
            this.d0115 = new System.Windows.Forms.CheckBox();
            this.d0015 = new System.Windows.Forms.CheckBox();
            this.d23 = new System.Windows.Forms.CheckBox();
            this.d22 = new System.Windows.Forms.CheckBox();
            this.d21 = new System.Windows.Forms.CheckBox();
            this.d20 = new System.Windows.Forms.CheckBox();
            this.d19 = new System.Windows.Forms.CheckBox();
            this.d18 = new System.Windows.Forms.CheckBox();
            this.d17 = new System.Windows.Forms.CheckBox();
            this.d16 = new System.Windows.Forms.CheckBox();
            this.d15 = new System.Windows.Forms.CheckBox();
            this.d14 = new System.Windows.Forms.CheckBox();
            this.d13 = new System.Windows.Forms.CheckBox();
            this.d12 = new System.Windows.Forms.CheckBox();
            this.d11 = new System.Windows.Forms.CheckBox();
            this.d10 = new System.Windows.Forms.CheckBox();
            this.d09 = new System.Windows.Forms.CheckBox();
            this.d08 = new System.Windows.Forms.CheckBox();
            this.d07 = new System.Windows.Forms.CheckBox();
            this.d06 = new System.Windows.Forms.CheckBox();
            this.d05 = new System.Windows.Forms.CheckBox();
            this.d04 = new System.Windows.Forms.CheckBox();
            this.d03 = new System.Windows.Forms.CheckBox();
            this.d02 = new System.Windows.Forms.CheckBox();
            this.d01 = new System.Windows.Forms.CheckBox();
            this.d00 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // topic1
            this.topic1.BackColor = System.Drawing.SystemColors.Window;
            this.topic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topic1.Location = new System.Drawing.Point(314, 115);
            this.topic1.Name = "topic1";
            this.topic1.ReadOnly = true;
            this.topic1.Size = new System.Drawing.Size(351, 259);
            this.topic1.TabIndex = 487;
            this.topic1.Text = resources.GetString("topic1.Text");
            // All4
            this.All4.BackColor = System.Drawing.Color.Cyan;
            this.All4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.All4.Location = new System.Drawing.Point(257, 453);
            this.All4.Name = "All4";
            this.All4.Size = new System.Drawing.Size(35, 23);
            this.All4.TabIndex = 486;
            this.All4.Text = "All";
            this.All4.UseVisualStyleBackColor = false;
            // All3
            this.All3.BackColor = System.Drawing.Color.Cyan;
            this.All3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.All3.Location = new System.Drawing.Point(179, 453);
            this.All3.Name = "All3";
            this.All3.Size = new System.Drawing.Size(35, 23);
            this.All3.TabIndex = 485;
            this.All3.Text = "All";
            this.All3.UseVisualStyleBackColor = false;
            // All2
            this.All2.BackColor = System.Drawing.Color.Cyan;
            this.All2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.All2.Location = new System.Drawing.Point(100, 453);
            this.All2.Name = "All2";
            this.All2.Size = new System.Drawing.Size(35, 23);
            this.All2.TabIndex = 484;
            this.All2.Text = "All";
            this.All2.UseVisualStyleBackColor = false;
            // All1
            this.All1.BackColor = System.Drawing.Color.Cyan;
            this.All1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.All1.Location = new System.Drawing.Point(22, 453);
            this.All1.Name = "All1";
            this.All1.Size = new System.Drawing.Size(35, 23);
            this.All1.TabIndex = 483;
            this.All1.Text = "All";
            this.All1.UseVisualStyleBackColor = false;
            // d2345
            this.d2345.AutoSize = true;
            this.d2345.ForeColor = System.Drawing.Color.Yellow;
            this.d2345.Location = new System.Drawing.Point(244, 426);
            this.d2345.Name = "d2345";
            this.d2345.Size = new System.Drawing.Size(53, 17);
            this.d2345.TabIndex = 482;
            this.d2345.Text = "23:45";
            this.d2345.UseVisualStyleBackColor = true;
            // d2245
            this.d2245.AutoSize = true;
            this.d2245.ForeColor = System.Drawing.Color.Yellow;
            this.d2245.Location = new System.Drawing.Point(244, 408);
            this.d2245.Name = "d2245";
            this.d2245.Size = new System.Drawing.Size(53, 17);
            this.d2245.TabIndex = 481;
            this.d2245.Text = "22:45";
            this.d2245.UseVisualStyleBackColor = true;
            // d2145
            this.d2145.AutoSize = true;
            this.d2145.ForeColor = System.Drawing.Color.Yellow;
            this.d2145.Location = new System.Drawing.Point(244, 391);
            this.d2145.Name = "d2145";
            this.d2145.Size = new System.Drawing.Size(53, 17);
            this.d2145.TabIndex = 480;
            this.d2145.Text = "21:45";
            this.d2145.UseVisualStyleBackColor = true;
            // d2045
            this.d2045.AutoSize = true;
            this.d2045.ForeColor = System.Drawing.Color.Yellow;
            this.d2045.Location = new System.Drawing.Point(244, 374);
            this.d2045.Name = "d2045";
            this.d2045.Size = new System.Drawing.Size(53, 17);
            this.d2045.TabIndex = 479;
            this.d2045.Text = "20:45";
            this.d2045.UseVisualStyleBackColor = true;
            // d1945
            this.d1945.AutoSize = true;
            this.d1945.ForeColor = System.Drawing.Color.Yellow;
            this.d1945.Location = new System.Drawing.Point(244, 356);
            this.d1945.Name = "d1945";
            this.d1945.Size = new System.Drawing.Size(53, 17);
            this.d1945.TabIndex = 478;
            this.d1945.Text = "19:45";
            this.d1945.UseVisualStyleBackColor = true;
            // d1845
            this.d1845.AutoSize = true;
            this.d1845.ForeColor = System.Drawing.Color.Yellow;
            this.d1845.Location = new System.Drawing.Point(244, 340);
            this.d1845.Name = "d1845";
            this.d1845.Size = new System.Drawing.Size(53, 17);
            this.d1845.TabIndex = 477;
            this.d1845.Text = "18:45";
            this.d1845.UseVisualStyleBackColor = true;
            // d1745
            this.d1745.AutoSize = true;
            this.d1745.ForeColor = System.Drawing.Color.Yellow;
            this.d1745.Location = new System.Drawing.Point(244, 323);
            this.d1745.Name = "d1745";
            this.d1745.Size = new System.Drawing.Size(53, 17);
            this.d1745.TabIndex = 476;
            this.d1745.Text = "17:45";
            this.d1745.UseVisualStyleBackColor = true;
            // d1645
            this.d1645.AutoSize = true;
            this.d1645.ForeColor = System.Drawing.Color.Yellow;
            this.d1645.Location = new System.Drawing.Point(244, 305);
            this.d1645.Name = "d1645";
            this.d1645.Size = new System.Drawing.Size(53, 17);
            this.d1645.TabIndex = 475;
            this.d1645.Text = "16:45";
            this.d1645.UseVisualStyleBackColor = true;
            // d1545
            this.d1545.AutoSize = true;
            this.d1545.ForeColor = System.Drawing.Color.Yellow;
            this.d1545.Location = new System.Drawing.Point(244, 288);
            this.d1545.Name = "d1545";
            this.d1545.Size = new System.Drawing.Size(53, 17);
            this.d1545.TabIndex = 474;
            this.d1545.Text = "15:45";
            this.d1545.UseVisualStyleBackColor = true;
            // d1445
            this.d1445.AutoSize = true;
            this.d1445.ForeColor = System.Drawing.Color.Yellow;
            this.d1445.Location = new System.Drawing.Point(244, 270);
            this.d1445.Name = "d1445";
            this.d1445.Size = new System.Drawing.Size(53, 17);
            this.d1445.TabIndex = 473;
            this.d1445.Text = "14:45";
            this.d1445.UseVisualStyleBackColor = true;
            // d1345
            this.d1345.AutoSize = true;
            this.d1345.ForeColor = System.Drawing.Color.Yellow;
            this.d1345.Location = new System.Drawing.Point(244, 253);
            this.d1345.Name = "d1345";
            this.d1345.Size = new System.Drawing.Size(53, 17);
            this.d1345.TabIndex = 472;
            this.d1345.Text = "13:45";
            this.d1345.UseVisualStyleBackColor = true;
            // d1245
            this.d1245.AutoSize = true;
            this.d1245.ForeColor = System.Drawing.Color.Yellow;
            this.d1245.Location = new System.Drawing.Point(244, 235);
            this.d1245.Name = "d1245";
            this.d1245.Size = new System.Drawing.Size(53, 17);
            this.d1245.TabIndex = 471;
            this.d1245.Text = "12:45";
            this.d1245.UseVisualStyleBackColor = true;
            // d1145
            this.d1145.AutoSize = true;
            this.d1145.ForeColor = System.Drawing.Color.Yellow;
            this.d1145.Location = new System.Drawing.Point(244, 218);
            this.d1145.Name = "d1145";
            this.d1145.Size = new System.Drawing.Size(53, 17);
            this.d1145.TabIndex = 470;
            this.d1145.Text = "11:45";
            this.d1145.UseVisualStyleBackColor = true;
            // d1045
            this.d1045.AutoSize = true;
            this.d1045.ForeColor = System.Drawing.Color.Yellow;
            this.d1045.Location = new System.Drawing.Point(244, 200);
            this.d1045.Name = "d1045";
            this.d1045.Size = new System.Drawing.Size(53, 17);
            this.d1045.TabIndex = 469;
            this.d1045.Text = "10:45";
            this.d1045.UseVisualStyleBackColor = true;
            // d0945
            this.d0945.AutoSize = true;
            this.d0945.ForeColor = System.Drawing.Color.Yellow;
            this.d0945.Location = new System.Drawing.Point(244, 183);
            this.d0945.Name = "d0945";
            this.d0945.Size = new System.Drawing.Size(53, 17);
            this.d0945.TabIndex = 468;
            this.d0945.Text = "09:45";
            this.d0945.UseVisualStyleBackColor = true;
            // d0845
            this.d0845.AutoSize = true;
            this.d0845.ForeColor = System.Drawing.Color.Yellow;
            this.d0845.Location = new System.Drawing.Point(244, 166);
            this.d0845.Name = "d0845";
            this.d0845.Size = new System.Drawing.Size(53, 17);
            this.d0845.TabIndex = 467;
            this.d0845.Text = "08:45";
            this.d0845.UseVisualStyleBackColor = true;
            // d0745
            this.d0745.AutoSize = true;
            this.d0745.ForeColor = System.Drawing.Color.Yellow;
            this.d0745.Location = new System.Drawing.Point(244, 148);
            this.d0745.Name = "d0745";
            this.d0745.Size = new System.Drawing.Size(53, 17);
            this.d0745.TabIndex = 466;
            this.d0745.Text = "07:45";
            this.d0745.UseVisualStyleBackColor = true;
            // d0645
            this.d0645.AutoSize = true;
            this.d0645.ForeColor = System.Drawing.Color.Yellow;
            this.d0645.Location = new System.Drawing.Point(244, 132);
            this.d0645.Name = "d0645";
            this.d0645.Size = new System.Drawing.Size(53, 17);
            this.d0645.TabIndex = 465;
            this.d0645.Text = "06:45";
            this.d0645.UseVisualStyleBackColor = true;
            // d0545
            this.d0545.AutoSize = true;
            this.d0545.ForeColor = System.Drawing.Color.Yellow;
            this.d0545.Location = new System.Drawing.Point(244, 115);
            this.d0545.Name = "d0545";
            this.d0545.Size = new System.Drawing.Size(53, 17);
            this.d0545.TabIndex = 464;
            this.d0545.Text = "05:45";
            this.d0545.UseVisualStyleBackColor = true;
            // d0445
            this.d0445.AutoSize = true;
            this.d0445.ForeColor = System.Drawing.Color.Yellow;
            this.d0445.Location = new System.Drawing.Point(244, 97);
            this.d0445.Name = "d0445";
            this.d0445.Size = new System.Drawing.Size(53, 17);
            this.d0445.TabIndex = 463;
            this.d0445.Text = "04:45";
            this.d0445.UseVisualStyleBackColor = true;
            // d0345
            this.d0345.AutoSize = true;
            this.d0345.ForeColor = System.Drawing.Color.Yellow;
            this.d0345.Location = new System.Drawing.Point(244, 80);
            this.d0345.Name = "d0345";
            this.d0345.Size = new System.Drawing.Size(53, 17);
            this.d0345.TabIndex = 462;
            this.d0345.Text = "03:45";
            this.d0345.UseVisualStyleBackColor = true;
            // d0245
            this.d0245.AutoSize = true;
            this.d0245.ForeColor = System.Drawing.Color.Yellow;
            this.d0245.Location = new System.Drawing.Point(244, 62);
            this.d0245.Name = "d0245";
            this.d0245.Size = new System.Drawing.Size(53, 17);
            this.d0245.TabIndex = 461;
            this.d0245.Text = "02:45";
            this.d0245.UseVisualStyleBackColor = true;
            // d0145
            this.d0145.AutoSize = true;
            this.d0145.ForeColor = System.Drawing.Color.Yellow;
            this.d0145.Location = new System.Drawing.Point(244, 45);
            this.d0145.Name = "d0145";
            this.d0145.Size = new System.Drawing.Size(53, 17);
            this.d0145.TabIndex = 460;
            this.d0145.Text = "01:45";
            this.d0145.UseVisualStyleBackColor = true;
            // d0045
            this.d0045.AutoSize = true;
            this.d0045.ForeColor = System.Drawing.Color.Yellow;
            this.d0045.Location = new System.Drawing.Point(244, 27);
            this.d0045.Name = "d0045";
            this.d0045.Size = new System.Drawing.Size(53, 17);
            this.d0045.TabIndex = 459;
            this.d0045.Text = "00:45";
            this.d0045.UseVisualStyleBackColor = true;
            // d2330
            this.d2330.AutoSize = true;
            this.d2330.ForeColor = System.Drawing.Color.Yellow;
            this.d2330.Location = new System.Drawing.Point(165, 426);
            this.d2330.Name = "d2330";
            this.d2330.Size = new System.Drawing.Size(53, 17);
            this.d2330.TabIndex = 458;
            this.d2330.Text = "23:30";
            this.d2330.UseVisualStyleBackColor = true;
            // d2230
            this.d2230.AutoSize = true;
            this.d2230.ForeColor = System.Drawing.Color.Yellow;
            this.d2230.Location = new System.Drawing.Point(165, 408);
            this.d2230.Name = "d2230";
            this.d2230.Size = new System.Drawing.Size(53, 17);
            this.d2230.TabIndex = 457;
            this.d2230.Text = "22:30";
            this.d2230.UseVisualStyleBackColor = true;
            // d2130
            this.d2130.AutoSize = true;
            this.d2130.ForeColor = System.Drawing.Color.Yellow;
            this.d2130.Location = new System.Drawing.Point(165, 391);
            this.d2130.Name = "d2130";
            this.d2130.Size = new System.Drawing.Size(53, 17);
            this.d2130.TabIndex = 456;
            this.d2130.Text = "21:30";
            this.d2130.UseVisualStyleBackColor = true;
            // d2030
            this.d2030.AutoSize = true;
            this.d2030.ForeColor = System.Drawing.Color.Yellow;
            this.d2030.Location = new System.Drawing.Point(165, 374);
            this.d2030.Name = "d2030";
            this.d2030.Size = new System.Drawing.Size(53, 17);
            this.d2030.TabIndex = 455;
            this.d2030.Text = "20:30";
            this.d2030.UseVisualStyleBackColor = true;
            // d1930
            this.d1930.AutoSize = true;
            this.d1930.ForeColor = System.Drawing.Color.Yellow;
            this.d1930.Location = new System.Drawing.Point(165, 356);
            this.d1930.Name = "d1930";
            this.d1930.Size = new System.Drawing.Size(53, 17);
            this.d1930.TabIndex = 454;
            this.d1930.Text = "19:30";
            this.d1930.UseVisualStyleBackColor = true;
            // d1830
            this.d1830.AutoSize = true;
            this.d1830.ForeColor = System.Drawing.Color.Yellow;
            this.d1830.Location = new System.Drawing.Point(165, 340);
            this.d1830.Name = "d1830";
            this.d1830.Size = new System.Drawing.Size(53, 17);
            this.d1830.TabIndex = 453;
            this.d1830.Text = "18:30";
            this.d1830.UseVisualStyleBackColor = true;
            // d1730
            this.d1730.AutoSize = true;
            this.d1730.ForeColor = System.Drawing.Color.Yellow;
            this.d1730.Location = new System.Drawing.Point(165, 323);
            this.d1730.Name = "d1730";
            this.d1730.Size = new System.Drawing.Size(53, 17);
            this.d1730.TabIndex = 452;
            this.d1730.Text = "17:30";
            this.d1730.UseVisualStyleBackColor = true;
            // d1630
            this.d1630.AutoSize = true;
            this.d1630.ForeColor = System.Drawing.Color.Yellow;
            this.d1630.Location = new System.Drawing.Point(165, 305);
            this.d1630.Name = "d1630";
            this.d1630.Size = new System.Drawing.Size(53, 17);
            this.d1630.TabIndex = 451;
            this.d1630.Text = "16:30";
            this.d1630.UseVisualStyleBackColor = true;
            // d1530
            this.d1530.AutoSize = true;
            this.d1530.ForeColor = System.Drawing.Color.Yellow;
            this.d1530.Location = new System.Drawing.Point(165, 288);
            this.d1530.Name = "d1530";
            this.d1530.Size = new System.Drawing.Size(53, 17);
            this.d1530.TabIndex = 450;
            this.d1530.Text = "15:30";
            this.d1530.UseVisualStyleBackColor = true;
            // d1430
            this.d1430.AutoSize = true;
            this.d1430.ForeColor = System.Drawing.Color.Yellow;
            this.d1430.Location = new System.Drawing.Point(165, 270);
            this.d1430.Name = "d1430";
            this.d1430.Size = new System.Drawing.Size(53, 17);
            this.d1430.TabIndex = 449;
            this.d1430.Text = "14:30";
            this.d1430.UseVisualStyleBackColor = true;
            // d1330
            this.d1330.AutoSize = true;
            this.d1330.ForeColor = System.Drawing.Color.Yellow;
            this.d1330.Location = new System.Drawing.Point(165, 253);
            this.d1330.Name = "d1330";
            this.d1330.Size = new System.Drawing.Size(53, 17);
            this.d1330.TabIndex = 448;
            this.d1330.Text = "13:30";
            this.d1330.UseVisualStyleBackColor = true;
            // d1230
            this.d1230.AutoSize = true;
            this.d1230.ForeColor = System.Drawing.Color.Yellow;
            this.d1230.Location = new System.Drawing.Point(165, 235);
            this.d1230.Name = "d1230";
            this.d1230.Size = new System.Drawing.Size(53, 17);
            this.d1230.TabIndex = 447;
            this.d1230.Text = "12:30";
            this.d1230.UseVisualStyleBackColor = true;
            // d1130
            this.d1130.AutoSize = true;
            this.d1130.ForeColor = System.Drawing.Color.Yellow;
            this.d1130.Location = new System.Drawing.Point(165, 218);
            this.d1130.Name = "d1130";
            this.d1130.Size = new System.Drawing.Size(53, 17);
            this.d1130.TabIndex = 446;
            this.d1130.Text = "11:30";
            this.d1130.UseVisualStyleBackColor = true;
            // d1030
            this.d1030.AutoSize = true;
            this.d1030.ForeColor = System.Drawing.Color.Yellow;
            this.d1030.Location = new System.Drawing.Point(165, 200);
            this.d1030.Name = "d1030";
            this.d1030.Size = new System.Drawing.Size(53, 17);
            this.d1030.TabIndex = 445;
            this.d1030.Text = "10:30";
            this.d1030.UseVisualStyleBackColor = true;
            // d0930
            this.d0930.AutoSize = true;
            this.d0930.ForeColor = System.Drawing.Color.Yellow;
            this.d0930.Location = new System.Drawing.Point(165, 183);
            this.d0930.Name = "d0930";
            this.d0930.Size = new System.Drawing.Size(53, 17);
            this.d0930.TabIndex = 444;
            this.d0930.Text = "09:30";
            this.d0930.UseVisualStyleBackColor = true;
            // d0830
            this.d0830.AutoSize = true;
            this.d0830.ForeColor = System.Drawing.Color.Yellow;
            this.d0830.Location = new System.Drawing.Point(165, 166);
            this.d0830.Name = "d0830";
            this.d0830.Size = new System.Drawing.Size(53, 17);
            this.d0830.TabIndex = 443;
            this.d0830.Text = "08:30";
            this.d0830.UseVisualStyleBackColor = true;
            // d0730
            this.d0730.AutoSize = true;
            this.d0730.ForeColor = System.Drawing.Color.Yellow;
            this.d0730.Location = new System.Drawing.Point(165, 148);
            this.d0730.Name = "d0730";
            this.d0730.Size = new System.Drawing.Size(53, 17);
            this.d0730.TabIndex = 442;
            this.d0730.Text = "07:30";
            this.d0730.UseVisualStyleBackColor = true;
            // d0630
            this.d0630.AutoSize = true;
            this.d0630.ForeColor = System.Drawing.Color.Yellow;
            this.d0630.Location = new System.Drawing.Point(165, 132);
            this.d0630.Name = "d0630";
            this.d0630.Size = new System.Drawing.Size(53, 17);
            this.d0630.TabIndex = 441;
            this.d0630.Text = "06:30";
            this.d0630.UseVisualStyleBackColor = true;
            // d0530
            this.d0530.AutoSize = true;
            this.d0530.ForeColor = System.Drawing.Color.Yellow;
            this.d0530.Location = new System.Drawing.Point(165, 115);
            this.d0530.Name = "d0530";
            this.d0530.Size = new System.Drawing.Size(53, 17);
            this.d0530.TabIndex = 440;
            this.d0530.Text = "05:30";
            this.d0530.UseVisualStyleBackColor = true;
            // d0430
            this.d0430.AutoSize = true;
            this.d0430.ForeColor = System.Drawing.Color.Yellow;
            this.d0430.Location = new System.Drawing.Point(165, 97);
            this.d0430.Name = "d0430";
            this.d0430.Size = new System.Drawing.Size(53, 17);
            this.d0430.TabIndex = 439;
            this.d0430.Text = "04:30";
            this.d0430.UseVisualStyleBackColor = true;
            // d0330
            this.d0330.AutoSize = true;
            this.d0330.ForeColor = System.Drawing.Color.Yellow;
            this.d0330.Location = new System.Drawing.Point(165, 80);
            this.d0330.Name = "d0330";
            this.d0330.Size = new System.Drawing.Size(53, 17);
            this.d0330.TabIndex = 438;
            this.d0330.Text = "03:30";
            this.d0330.UseVisualStyleBackColor = true;
            // d0230
            this.d0230.AutoSize = true;
            this.d0230.ForeColor = System.Drawing.Color.Yellow;
            this.d0230.Location = new System.Drawing.Point(165, 62);
            this.d0230.Name = "d0230";
            this.d0230.Size = new System.Drawing.Size(53, 17);
            this.d0230.TabIndex = 437;
            this.d0230.Text = "02:30";
            this.d0230.UseVisualStyleBackColor = true;
            // d0130
            this.d0130.AutoSize = true;
            this.d0130.ForeColor = System.Drawing.Color.Yellow;
            this.d0130.Location = new System.Drawing.Point(165, 45);
            this.d0130.Name = "d0130";
            this.d0130.Size = new System.Drawing.Size(53, 17);
            this.d0130.TabIndex = 436;
            this.d0130.Text = "01:30";
            this.d0130.UseVisualStyleBackColor = true;
            // d0030
            this.d0030.AutoSize = true;
            this.d0030.ForeColor = System.Drawing.Color.Yellow;
            this.d0030.Location = new System.Drawing.Point(165, 27);
            this.d0030.Name = "d0030";
            this.d0030.Size = new System.Drawing.Size(53, 17);
            this.d0030.TabIndex = 435;
            this.d0030.Text = "00:30";
            this.d0030.UseVisualStyleBackColor = true;
            // d2315
            this.d2315.AutoSize = true;
            this.d2315.ForeColor = System.Drawing.Color.Yellow;
            this.d2315.Location = new System.Drawing.Point(86, 426);
            this.d2315.Name = "d2315";
            this.d2315.Size = new System.Drawing.Size(53, 17);
            this.d2315.TabIndex = 434;
            this.d2315.Text = "23:15";
            this.d2315.UseVisualStyleBackColor = true;
            // d2215
            this.d2215.AutoSize = true;
            this.d2215.ForeColor = System.Drawing.Color.Yellow;
            this.d2215.Location = new System.Drawing.Point(86, 408);
            this.d2215.Name = "d2215";
            this.d2215.Size = new System.Drawing.Size(53, 17);
            this.d2215.TabIndex = 433;
            this.d2215.Text = "22:15";
            this.d2215.UseVisualStyleBackColor = true;
            // d2115
            this.d2115.AutoSize = true;
            this.d2115.ForeColor = System.Drawing.Color.Yellow;
            this.d2115.Location = new System.Drawing.Point(86, 391);
            this.d2115.Name = "d2115";
            this.d2115.Size = new System.Drawing.Size(53, 17);
            this.d2115.TabIndex = 432;
            this.d2115.Text = "21:15";
            this.d2115.UseVisualStyleBackColor = true;
            // d2015
            this.d2015.AutoSize = true;
            this.d2015.ForeColor = System.Drawing.Color.Yellow;
            this.d2015.Location = new System.Drawing.Point(86, 374);
            this.d2015.Name = "d2015";
            this.d2015.Size = new System.Drawing.Size(53, 17);
            this.d2015.TabIndex = 431;
            this.d2015.Text = "20:15";
            this.d2015.UseVisualStyleBackColor = true;
            // d1915
            this.d1915.AutoSize = true;
            this.d1915.ForeColor = System.Drawing.Color.Yellow;
            this.d1915.Location = new System.Drawing.Point(86, 356);
            this.d1915.Name = "d1915";
            this.d1915.Size = new System.Drawing.Size(53, 17);
            this.d1915.TabIndex = 430;
            this.d1915.Text = "19:15";
            this.d1915.UseVisualStyleBackColor = true;
            // d1815
            this.d1815.AutoSize = true;
            this.d1815.ForeColor = System.Drawing.Color.Yellow;
            this.d1815.Location = new System.Drawing.Point(86, 340);
            this.d1815.Name = "d1815";
            this.d1815.Size = new System.Drawing.Size(53, 17);
            this.d1815.TabIndex = 429;
            this.d1815.Text = "18:15";
            this.d1815.UseVisualStyleBackColor = true;
            // d1715
            this.d1715.AutoSize = true;
            this.d1715.ForeColor = System.Drawing.Color.Yellow;
            this.d1715.Location = new System.Drawing.Point(86, 323);
            this.d1715.Name = "d1715";
            this.d1715.Size = new System.Drawing.Size(53, 17);
            this.d1715.TabIndex = 428;
            this.d1715.Text = "17:15";
            this.d1715.UseVisualStyleBackColor = true;
            // d1615
            this.d1615.AutoSize = true;
            this.d1615.ForeColor = System.Drawing.Color.Yellow;
            this.d1615.Location = new System.Drawing.Point(86, 305);
            this.d1615.Name = "d1615";
            this.d1615.Size = new System.Drawing.Size(53, 17);
            this.d1615.TabIndex = 427;
            this.d1615.Text = "16:15";
            this.d1615.UseVisualStyleBackColor = true;
            // d1515
            this.d1515.AutoSize = true;
            this.d1515.ForeColor = System.Drawing.Color.Yellow;
            this.d1515.Location = new System.Drawing.Point(86, 288);
            this.d1515.Name = "d1515";
            this.d1515.Size = new System.Drawing.Size(53, 17);
            this.d1515.TabIndex = 426;
            this.d1515.Text = "15:15";
            this.d1515.UseVisualStyleBackColor = true;
            // d1415
            this.d1415.AutoSize = true;
            this.d1415.ForeColor = System.Drawing.Color.Yellow;
            this.d1415.Location = new System.Drawing.Point(86, 270);
            this.d1415.Name = "d1415";
            this.d1415.Size = new System.Drawing.Size(53, 17);
            this.d1415.TabIndex = 425;
            this.d1415.Text = "14:15";
            this.d1415.UseVisualStyleBackColor = true;
            // d1315
            this.d1315.AutoSize = true;
            this.d1315.ForeColor = System.Drawing.Color.Yellow;
            this.d1315.Location = new System.Drawing.Point(86, 253);
            this.d1315.Name = "d1315";
            this.d1315.Size = new System.Drawing.Size(53, 17);
            this.d1315.TabIndex = 424;
            this.d1315.Text = "13:15";
            this.d1315.UseVisualStyleBackColor = true;
            // d1215
            this.d1215.AutoSize = true;
            this.d1215.ForeColor = System.Drawing.Color.Yellow;
            this.d1215.Location = new System.Drawing.Point(86, 235);
            this.d1215.Name = "d1215";
            this.d1215.Size = new System.Drawing.Size(53, 17);
            this.d1215.TabIndex = 423;
            this.d1215.Text = "12:15";
            this.d1215.UseVisualStyleBackColor = true;
            // d1115
            this.d1115.AutoSize = true;
            this.d1115.ForeColor = System.Drawing.Color.Yellow;
            this.d1115.Location = new System.Drawing.Point(86, 218);
            this.d1115.Name = "d1115";
            this.d1115.Size = new System.Drawing.Size(53, 17);
            this.d1115.TabIndex = 422;
            this.d1115.Text = "11:15";
            this.d1115.UseVisualStyleBackColor = true;
            // d1015
            this.d1015.AutoSize = true;
            this.d1015.ForeColor = System.Drawing.Color.Yellow;
            this.d1015.Location = new System.Drawing.Point(86, 200);
            this.d1015.Name = "d1015";
            this.d1015.Size = new System.Drawing.Size(53, 17);
            this.d1015.TabIndex = 421;
            this.d1015.Text = "10:15";
            this.d1015.UseVisualStyleBackColor = true;
            // d0915
            this.d0915.AutoSize = true;
            this.d0915.ForeColor = System.Drawing.Color.Yellow;
            this.d0915.Location = new System.Drawing.Point(86, 183);
            this.d0915.Name = "d0915";
            this.d0915.Size = new System.Drawing.Size(53, 17);
            this.d0915.TabIndex = 420;
            this.d0915.Text = "09:15";
            this.d0915.UseVisualStyleBackColor = true;
            // d0815
            this.d0815.AutoSize = true;
            this.d0815.ForeColor = System.Drawing.Color.Yellow;
            this.d0815.Location = new System.Drawing.Point(86, 166);
            this.d0815.Name = "d0815";
            this.d0815.Size = new System.Drawing.Size(53, 17);
            this.d0815.TabIndex = 419;
            this.d0815.Text = "08:15";
            this.d0815.UseVisualStyleBackColor = true;
            // d0715
            this.d0715.AutoSize = true;
            this.d0715.ForeColor = System.Drawing.Color.Yellow;
            this.d0715.Location = new System.Drawing.Point(86, 148);
            this.d0715.Name = "d0715";
            this.d0715.Size = new System.Drawing.Size(53, 17);
            this.d0715.TabIndex = 418;
            this.d0715.Text = "07:15";
            this.d0715.UseVisualStyleBackColor = true;
            // d0615
            this.d0615.AutoSize = true;
            this.d0615.ForeColor = System.Drawing.Color.Yellow;
            this.d0615.Location = new System.Drawing.Point(86, 132);
            this.d0615.Name = "d0615";
            this.d0615.Size = new System.Drawing.Size(53, 17);
            this.d0615.TabIndex = 417;
            this.d0615.Text = "06:15";
            this.d0615.UseVisualStyleBackColor = true;
            // d0515
            this.d0515.AutoSize = true;
            this.d0515.ForeColor = System.Drawing.Color.Yellow;
            this.d0515.Location = new System.Drawing.Point(86, 115);
            this.d0515.Name = "d0515";
            this.d0515.Size = new System.Drawing.Size(53, 17);
            this.d0515.TabIndex = 416;
            this.d0515.Text = "05:15";
            this.d0515.UseVisualStyleBackColor = true;
            // d0415
            this.d0415.AutoSize = true;
            this.d0415.ForeColor = System.Drawing.Color.Yellow;
            this.d0415.Location = new System.Drawing.Point(86, 97);
            this.d0415.Name = "d0415";
            this.d0415.Size = new System.Drawing.Size(53, 17);
            this.d0415.TabIndex = 415;
            this.d0415.Text = "04:15";
            this.d0415.UseVisualStyleBackColor = true;
            // d0315
            this.d0315.AutoSize = true;
            this.d0315.ForeColor = System.Drawing.Color.Yellow;
            this.d0315.Location = new System.Drawing.Point(86, 80);
            this.d0315.Name = "d0315";
            this.d0315.Size = new System.Drawing.Size(53, 17);
            this.d0315.TabIndex = 414;
            this.d0315.Text = "03:15";
            this.d0315.UseVisualStyleBackColor = true;
            // d0215
            this.d0215.AutoSize = true;
            this.d0215.ForeColor = System.Drawing.Color.Yellow;
            this.d0215.Location = new System.Drawing.Point(86, 62);
            this.d0215.Name = "d0215";
            this.d0215.Size = new System.Drawing.Size(53, 17);
            this.d0215.TabIndex = 413;
            this.d0215.Text = "02:15";
            this.d0215.UseVisualStyleBackColor = true;
            // d0115
            this.d0115.AutoSize = true;
            this.d0115.ForeColor = System.Drawing.Color.Yellow;
            this.d0115.Location = new System.Drawing.Point(86, 45);
            this.d0115.Name = "d0115";
            this.d0115.Size = new System.Drawing.Size(53, 17);
            this.d0115.TabIndex = 412;
            this.d0115.Text = "01:15";
            this.d0115.UseVisualStyleBackColor = true;
            // d0015
            this.d0015.AutoSize = true;
            this.d0015.ForeColor = System.Drawing.Color.Yellow;
            this.d0015.Location = new System.Drawing.Point(86, 27);
            this.d0015.Name = "d0015";
            this.d0015.Size = new System.Drawing.Size(53, 17);
            this.d0015.TabIndex = 411;
            this.d0015.Text = "00:15";
            this.d0015.UseVisualStyleBackColor = true;
            // d23
            this.d23.AutoSize = true;
            this.d23.ForeColor = System.Drawing.Color.Yellow;
            this.d23.Location = new System.Drawing.Point(9, 426);
            this.d23.Name = "d23";
            this.d23.Size = new System.Drawing.Size(53, 17);
            this.d23.TabIndex = 410;
            this.d23.Text = "23:00";
            this.d23.UseVisualStyleBackColor = true;
            // d22
            this.d22.AutoSize = true;
            this.d22.ForeColor = System.Drawing.Color.Yellow;
            this.d22.Location = new System.Drawing.Point(9, 408);
            this.d22.Name = "d22";
            this.d22.Size = new System.Drawing.Size(53, 17);
            this.d22.TabIndex = 409;
            this.d22.Text = "22:00";
            this.d22.UseVisualStyleBackColor = true;
            // d21
            this.d21.AutoSize = true;
            this.d21.ForeColor = System.Drawing.Color.Yellow;
            this.d21.Location = new System.Drawing.Point(9, 391);
            this.d21.Name = "d21";
            this.d21.Size = new System.Drawing.Size(53, 17);
            this.d21.TabIndex = 408;
            this.d21.Text = "21:00";
            this.d21.UseVisualStyleBackColor = true;
            // d20
            this.d20.AutoSize = true;
            this.d20.ForeColor = System.Drawing.Color.Yellow;
            this.d20.Location = new System.Drawing.Point(9, 374);
            this.d20.Name = "d20";
            this.d20.Size = new System.Drawing.Size(53, 17);
            this.d20.TabIndex = 407;
            this.d20.Text = "20:00";
            this.d20.UseVisualStyleBackColor = true;
            // d19
            this.d19.AutoSize = true;
            this.d19.ForeColor = System.Drawing.Color.Yellow;
            this.d19.Location = new System.Drawing.Point(9, 356);
            this.d19.Name = "d19";
            this.d19.Size = new System.Drawing.Size(53, 17);
            this.d19.TabIndex = 406;
            this.d19.Text = "19:00";
            this.d19.UseVisualStyleBackColor = true;
            // d18
            this.d18.AutoSize = true;
            this.d18.ForeColor = System.Drawing.Color.Yellow;
            this.d18.Location = new System.Drawing.Point(9, 340);
            this.d18.Name = "d18";
            this.d18.Size = new System.Drawing.Size(53, 17);
            this.d18.TabIndex = 405;
            this.d18.Text = "18:00";
            this.d18.UseVisualStyleBackColor = true;
            // d17
            this.d17.AutoSize = true;
            this.d17.ForeColor = System.Drawing.Color.Yellow;
            this.d17.Location = new System.Drawing.Point(9, 323);
            this.d17.Name = "d17";
            this.d17.Size = new System.Drawing.Size(53, 17);
            this.d17.TabIndex = 404;
            this.d17.Text = "17:00";
            this.d17.UseVisualStyleBackColor = true;
            // d16
            this.d16.AutoSize = true;
            this.d16.ForeColor = System.Drawing.Color.Yellow;
            this.d16.Location = new System.Drawing.Point(9, 305);
            this.d16.Name = "d16";
            this.d16.Size = new System.Drawing.Size(53, 17);
            this.d16.TabIndex = 403;
            this.d16.Text = "16:00";
            this.d16.UseVisualStyleBackColor = true;
            // d15
            this.d15.AutoSize = true;
            this.d15.ForeColor = System.Drawing.Color.Yellow;
            this.d15.Location = new System.Drawing.Point(9, 288);
            this.d15.Name = "d15";
            this.d15.Size = new System.Drawing.Size(53, 17);
            this.d15.TabIndex = 402;
            this.d15.Text = "15:00";
            this.d15.UseVisualStyleBackColor = true;
            // d14
            this.d14.AutoSize = true;
            this.d14.ForeColor = System.Drawing.Color.Yellow;
            this.d14.Location = new System.Drawing.Point(9, 270);
            this.d14.Name = "d14";
            this.d14.Size = new System.Drawing.Size(53, 17);
            this.d14.TabIndex = 401;
            this.d14.Text = "14:00";
            this.d14.UseVisualStyleBackColor = true;
            // d13
            this.d13.AutoSize = true;
            this.d13.ForeColor = System.Drawing.Color.Yellow;
            this.d13.Location = new System.Drawing.Point(9, 253);
            this.d13.Name = "d13";
            this.d13.Size = new System.Drawing.Size(53, 17);
            this.d13.TabIndex = 400;
            this.d13.Text = "13:00";
            this.d13.UseVisualStyleBackColor = true;
            // d12
            this.d12.AutoSize = true;
            this.d12.ForeColor = System.Drawing.Color.Yellow;
            this.d12.Location = new System.Drawing.Point(9, 235);
            this.d12.Name = "d12";
            this.d12.Size = new System.Drawing.Size(53, 17);
            this.d12.TabIndex = 399;
            this.d12.Text = "12:00";
            this.d12.UseVisualStyleBackColor = true;
            // d11
            this.d11.AutoSize = true;
            this.d11.ForeColor = System.Drawing.Color.Yellow;
            this.d11.Location = new System.Drawing.Point(9, 218);
            this.d11.Name = "d11";
            this.d11.Size = new System.Drawing.Size(53, 17);
            this.d11.TabIndex = 398;
            this.d11.Text = "11:00";
            this.d11.UseVisualStyleBackColor = true;
            // d10
            this.d10.AutoSize = true;
            this.d10.ForeColor = System.Drawing.Color.Yellow;
            this.d10.Location = new System.Drawing.Point(9, 200);
            this.d10.Name = "d10";
            this.d10.Size = new System.Drawing.Size(53, 17);
            this.d10.TabIndex = 397;
            this.d10.Text = "10:00";
            this.d10.UseVisualStyleBackColor = true;
            // d09
            this.d09.AutoSize = true;
            this.d09.ForeColor = System.Drawing.Color.Yellow;
            this.d09.Location = new System.Drawing.Point(9, 183);
            this.d09.Name = "d09";
            this.d09.Size = new System.Drawing.Size(53, 17);
            this.d09.TabIndex = 396;
            this.d09.Text = "09:00";
            this.d09.UseVisualStyleBackColor = true;
            // d08
            this.d08.AutoSize = true;
            this.d08.ForeColor = System.Drawing.Color.Yellow;
            this.d08.Location = new System.Drawing.Point(9, 166);
            this.d08.Name = "d08";
            this.d08.Size = new System.Drawing.Size(53, 17);
            this.d08.TabIndex = 395;
            this.d08.Text = "08:00";
            this.d08.UseVisualStyleBackColor = true;
            // d07
            this.d07.AutoSize = true;
            this.d07.ForeColor = System.Drawing.Color.Yellow;
            this.d07.Location = new System.Drawing.Point(9, 148);
            this.d07.Name = "d07";
            this.d07.Size = new System.Drawing.Size(53, 17);
            this.d07.TabIndex = 394;
            this.d07.Text = "07:00";
            this.d07.UseVisualStyleBackColor = true;
            // d06
            this.d06.AutoSize = true;
            this.d06.ForeColor = System.Drawing.Color.Yellow;
            this.d06.Location = new System.Drawing.Point(9, 132);
            this.d06.Name = "d06";
            this.d06.Size = new System.Drawing.Size(53, 17);
            this.d06.TabIndex = 393;
            this.d06.Text = "06:00";
            this.d06.UseVisualStyleBackColor = true;
            // d05
            this.d05.AutoSize = true;
            this.d05.ForeColor = System.Drawing.Color.Yellow;
            this.d05.Location = new System.Drawing.Point(9, 115);
            this.d05.Name = "d05";
            this.d05.Size = new System.Drawing.Size(53, 17);
            this.d05.TabIndex = 392;
            this.d05.Text = "05:00";
            this.d05.UseVisualStyleBackColor = true;
            // d04
            this.d04.AutoSize = true;
            this.d04.ForeColor = System.Drawing.Color.Yellow;
            this.d04.Location = new System.Drawing.Point(9, 97);
            this.d04.Name = "d04";
            this.d04.Size = new System.Drawing.Size(53, 17);
            this.d04.TabIndex = 391;
            this.d04.Text = "04:00";
            this.d04.UseVisualStyleBackColor = true;
            // d03
            this.d03.AutoSize = true;
            this.d03.ForeColor = System.Drawing.Color.Yellow;
            this.d03.Location = new System.Drawing.Point(9, 80);
            this.d03.Name = "d03";
            this.d03.Size = new System.Drawing.Size(53, 17);
            this.d03.TabIndex = 390;
            this.d03.Text = "03:00";
            this.d03.UseVisualStyleBackColor = true;
            // d02
            this.d02.AutoSize = true;
            this.d02.ForeColor = System.Drawing.Color.Yellow;
            this.d02.Location = new System.Drawing.Point(9, 62);
            this.d02.Name = "d02";
            this.d02.Size = new System.Drawing.Size(53, 17);
            this.d02.TabIndex = 389;
            this.d02.Text = "02:00";
            this.d02.UseVisualStyleBackColor = true;
            // d01
            this.d01.AutoSize = true;
            this.d01.ForeColor = System.Drawing.Color.Yellow;
            this.d01.Location = new System.Drawing.Point(9, 45);
            this.d01.Name = "d01";
            this.d01.Size = new System.Drawing.Size(53, 17);
            this.d01.TabIndex = 388;
            this.d01.Text = "01:00";
            this.d01.UseVisualStyleBackColor = true;
            // d00
            this.d00.AutoSize = true;
            this.d00.ForeColor = System.Drawing.Color.Yellow;
            this.d00.Location = new System.Drawing.Point(9, 27);
            this.d00.Name = "d00";
            this.d00.Size = new System.Drawing.Size(53, 17);
            this.d00.TabIndex = 387;
            this.d00.Text = "00:00";
            this.d00.UseVisualStyleBackColor = true;
            // label20
            this.label20.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Yellow;
            this.label20.Location = new System.Drawing.Point(97, 4);
            this.label20.Margin = new System.Windows.Forms.Padding(0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(99, 18);
            this.label20.TabIndex = 386;
            this.label20.Text = "Fix Choices";
            // HelpStep3first
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(674, 487);
            this.Controls.Add(this.topic1);
            this.Controls.Add(this.All4);
            this.Controls.Add(this.All3);
            this.Controls.Add(this.All2);
            this.Controls.Add(this.All1);
            this.Controls.Add(this.d2345);
            this.Controls.Add(this.d2245);
            this.Controls.Add(this.d2145);
            this.Controls.Add(this.d2045);
            this.Controls.Add(this.d1945);
            this.Controls.Add(this.d1845);
            this.Controls.Add(this.d1745);
            this.Controls.Add(this.d1645);
            this.Controls.Add(this.d1545);
            this.Controls.Add(this.d1445);
            this.Controls.Add(this.d1345);
            this.Controls.Add(this.d1245);
            this.Controls.Add(this.d1145);
            this.Controls.Add(this.d1045);
            this.Controls.Add(this.d0945);
            this.Controls.Add(this.d0845);
            this.Controls.Add(this.d0745);
            this.Controls.Add(this.d0645);
            this.Controls.Add(this.d0545);
            this.Controls.Add(this.d0445);
            this.Controls.Add(this.d0345);
            this.Controls.Add(this.d0245);
            this.Controls.Add(this.d0145);
            this.Controls.Add(this.d0045);
            this.Controls.Add(this.d2330);
            this.Controls.Add(this.d2230);
            this.Controls.Add(this.d2130);
            this.Controls.Add(this.d2030);
            this.Controls.Add(this.d1930);
            this.Controls.Add(this.d1830);
            this.Controls.Add(this.d1730);
            this.Controls.Add(this.d1630);
            this.Controls.Add(this.d1530);
            this.Controls.Add(this.d1430);
            this.Controls.Add(this.d1330);
            this.Controls.Add(this.d1230);
            this.Controls.Add(this.d1130);
            this.Controls.Add(this.d1030);
            this.Controls.Add(this.d0930);
            this.Controls.Add(this.d0830);
            this.Controls.Add(this.d0730);
            this.Controls.Add(this.d0630);
            this.Controls.Add(this.d0530);
            this.Controls.Add(this.d0430);
            this.Controls.Add(this.d0330);
            this.Controls.Add(this.d0230);
            this.Controls.Add(this.d0130);
            this.Controls.Add(this.d0030);
            this.Controls.Add(this.d2315);
            this.Controls.Add(this.d2215);
            this.Controls.Add(this.d2115);
            this.Controls.Add(this.d2015);
            this.Controls.Add(this.d1915);
            this.Controls.Add(this.d1815);
            this.Controls.Add(this.d1715);
            this.Controls.Add(this.d1615);
            this.Controls.Add(this.d1515);
            this.Controls.Add(this.d1415);
            this.Controls.Add(this.d1315);
            this.Controls.Add(this.d1215);
            this.Controls.Add(this.d1115);
            this.Controls.Add(this.d1015);
            this.Controls.Add(this.d0915);
            this.Controls.Add(this.d0815);
            this.Controls.Add(this.d0715);
            this.Controls.Add(this.d0615);
            this.Controls.Add(this.d0515);
            this.Controls.Add(this.d0415);
            this.Controls.Add(this.d0315);
            this.Controls.Add(this.d0215);
            this.Controls.Add(this.d0115);
            this.Controls.Add(this.d0015);
            this.Controls.Add(this.d23);
            this.Controls.Add(this.d22);
            this.Controls.Add(this.d21);
            this.Controls.Add(this.d20);
            this.Controls.Add(this.d19);
            this.Controls.Add(this.d18);
            this.Controls.Add(this.d17);
            this.Controls.Add(this.d16);
            this.Controls.Add(this.d15);
            this.Controls.Add(this.d14);
            this.Controls.Add(this.d13);
            this.Controls.Add(this.d12);
            this.Controls.Add(this.d11);
            this.Controls.Add(this.d10);
            this.Controls.Add(this.d09);
            this.Controls.Add(this.d08);
            this.Controls.Add(this.d07);
            this.Controls.Add(this.d06);
            this.Controls.Add(this.d05);
            this.Controls.Add(this.d04);
            this.Controls.Add(this.d03);
            this.Controls.Add(this.d02);
            this.Controls.Add(this.d01);
            this.Controls.Add(this.d00);
            this.Controls.Add(this.label20);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HelpStep3first";
            this.Text = "About this Screen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
