/*
 * A help screen laid out like the fix-schedule calendar. It has a month header, seven weekday
 * headers, a six-by-seven grid of day cells, Prev/Next buttons, three action buttons and a
 * checkbox, and read-only text boxes explain each part. The constructor builds and places every
 * control through InitializeComponent. No event handlers are attached, so the controls only show
 * the layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriMex
{
	/// <summary>
	/// Summary description for HelpStep3second.
	/// </summary>
	public class HelpStep3second : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null; that is why Dispose checks it
		/// before use.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// richTextBox2, 3 and 4 sit under ApplyChanges, WipeFixes and EraseAll at the same x and
		/// width of 213. richTextBox1 sits below the All checkbox.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBox4;
		private System.Windows.Forms.RichTextBox richTextBox3;
		private System.Windows.Forms.RichTextBox richTextBox2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Main explanation text, loaded from the form's resources rather than set inline.
		/// </summary>
		private System.Windows.Forms.RichTextBox topic1;
		private System.Windows.Forms.Button EraseAll;
		private System.Windows.Forms.Button WipeFixes;
		private System.Windows.Forms.Button ApplyChanges;
		private System.Windows.Forms.Button PrevMonth;
		private System.Windows.Forms.Button NextMonth;
		private System.Windows.Forms.Label Sat;
		private System.Windows.Forms.Label Fri;
		private System.Windows.Forms.Label Thu;
		private System.Windows.Forms.Label Wed;
		private System.Windows.Forms.Label Tues;
		private System.Windows.Forms.Label Mon;
		private System.Windows.Forms.Label Sun;
		/// <summary>
		/// Spans 392 pixels, the width of seven 56-pixel day columns starting at x 12. Its text is
		/// left empty.
		/// </summary>
		private System.Windows.Forms.Label LabMonth;
		/// <summary>
		/// Day cell LabN sits at row (N-1)/7 and column (N-1)%7, at x = 12 + 56*column and y = 70 +
		/// 31*row. For example, Lab14 gives row 1, column 6, so it sits at (348, 101).
		/// </summary>
		private System.Windows.Forms.Label Lab14;
		private System.Windows.Forms.Label Lab13;
		private System.Windows.Forms.Label Lab7;
		private System.Windows.Forms.Label Lab6;
		private System.Windows.Forms.Label Lab12;
		private System.Windows.Forms.Label Lab5;
		private System.Windows.Forms.Label Lab11;
		private System.Windows.Forms.Label Lab10;
		private System.Windows.Forms.Label Lab4;
		private System.Windows.Forms.Label Lab3;
		private System.Windows.Forms.Label Lab9;
		private System.Windows.Forms.Label Lab8;
		private System.Windows.Forms.Label Lab2;
		private System.Windows.Forms.Label Lab1;
		private System.Windows.Forms.Label Lab42;
		private System.Windows.Forms.Label Lab41;
		private System.Windows.Forms.Label Lab35;
		private System.Windows.Forms.Label Lab34;
		private System.Windows.Forms.Label Lab28;
		private System.Windows.Forms.Label Lab27;
		private System.Windows.Forms.Label Lab21;
		private System.Windows.Forms.Label Lab20;
		private System.Windows.Forms.Label Lab40;
		private System.Windows.Forms.Label Lab33;
		private System.Windows.Forms.Label Lab26;
		private System.Windows.Forms.Label Lab19;
		private System.Windows.Forms.Label Lab39;
		private System.Windows.Forms.Label Lab38;
		private System.Windows.Forms.Label Lab32;
		private System.Windows.Forms.Label Lab31;
		private System.Windows.Forms.Label Lab25;
		private System.Windows.Forms.Label Lab24;
		private System.Windows.Forms.Label Lab18;
		private System.Windows.Forms.Label Lab17;
		private System.Windows.Forms.Label Lab37;
		private System.Windows.Forms.Label Lab36;
		private System.Windows.Forms.Label Lab30;
		private System.Windows.Forms.Label Lab29;
		private System.Windows.Forms.Label Lab23;
		private System.Windows.Forms.Label Lab22;
		private System.Windows.Forms.Label Lab16;
		private System.Windows.Forms.Label Lab15;
		private System.Windows.Forms.CheckBox All;

		public HelpStep3second()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True only on an explicit Dispose call; finalization passes false, and then other
			// managed objects must not be touched.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the form releases its own window and child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpStep3second));
			this.richTextBox4 = new System.Windows.Forms.RichTextBox();
			this.richTextBox3 = new System.Windows.Forms.RichTextBox();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.topic1 = new System.Windows.Forms.RichTextBox();
			this.EraseAll = new System.Windows.Forms.Button();
			this.WipeFixes = new System.Windows.Forms.Button();
			this.ApplyChanges = new System.Windows.Forms.Button();
			this.PrevMonth = new System.Windows.Forms.Button();
			this.NextMonth = new System.Windows.Forms.Button();
			this.Sat = new System.Windows.Forms.Label();
			this.Fri = new System.Windows.Forms.Label();
			this.Thu = new System.Windows.Forms.Label();
			this.Wed = new System.Windows.Forms.Label();
			this.Tues = new System.Windows.Forms.Label();
			this.Mon = new System.Windows.Forms.Label();
			this.Sun = new System.Windows.Forms.Label();
			this.LabMonth = new System.Windows.Forms.Label();
			this.Lab14 = new System.Windows.Forms.Label();
			this.Lab13 = new System.Windows.Forms.Label();
			this.Lab7 = new System.Windows.Forms.Label();
			this.Lab6 = new System.Windows.Forms.Label();
			this.Lab12 = new System.Windows.Forms.Label();
			this.Lab5 = new System.Windows.Forms.Label();
			this.Lab11 = new System.Windows.Forms.Label();
			this.Lab10 = new System.Windows.Forms.Label();
			this.Lab4 = new System.Windows.Forms.Label();
			this.Lab3 = new System.Windows.Forms.Label();
			this.Lab9 = new System.Windows.Forms.Label();
			this.Lab8 = new System.Windows.Forms.Label();
			this.Lab2 = new System.Windows.Forms.Label();
			this.Lab1 = new System.Windows.Forms.Label();
			this.Lab42 = new System.Windows.Forms.Label();
			this.Lab41 = new System.Windows.Forms.Label();
			this.Lab35 = new System.Windows.Forms.Label();
			this.Lab34 = new System.Windows.Forms.Label();
			this.Lab28 = new System.Windows.Forms.Label();
			this.Lab27 = new System.Windows.Forms.Label();
			this.Lab21 = new System.Windows.Forms.Label();
			this.Lab20 = new System.Windows.Forms.Label();
			this.Lab40 = new System.Windows.Forms.Label();
			this.Lab33 = new System.Windows.Forms.Label();
			this.Lab26 = new System.Windows.Forms.Label();
			this.Lab19 = new System.Windows.Forms.Label();
			this.Lab39 = new System.Windows.Forms.Label();
			this.Lab38 = new System.Windows.Forms.Label();
			this.Lab32 = new System.Windows.Forms.Label();
			this.Lab31 = new System.Windows.Forms.Label();
			this.Lab25 = new System.Windows.Forms.Label();
			this.Lab24 = new System.Windows.Forms.Label();
			this.Lab18 = new System.Windows.Forms.Label();
			this.Lab17 = new System.Windows.Forms.Label();
			this.Lab37 = new System.Windows.Forms.Label();
			this.Lab36 = new System.Windows.Forms.Label();
			this.Lab30 = new System.Windows.Forms.Label();
			this.Lab29 = new System.Windows.Forms.Label();
			this.Lab23 = new System.Windows.Forms.Label();
			this.Lab22 = new System.Windows.Forms.Label();
			this.Lab16 = new System.Windows.Forms.Label();
			this.Lab15 = new System.Windows.Forms.Label();
			this.All = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// richTextBox4
			// 
			this.richTextBox4.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox4.Location = new System.Drawing.Point(776, 396);
			this.richTextBox4.Name = "richTextBox4";
			this.richTextBox4.ReadOnly = true;
			this.richTextBox4.Size = new System.Drawing.Size(213, 53);
			this.richTextBox4.TabIndex = 451;
			this.richTextBox4.Text = "Click this button to start over. It will erase ALL days of the gps fix schedule." +
				"";
			// 
			// richTextBox3
			// 
			this.richTextBox3.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox3.Location = new System.Drawing.Point(514, 396);
			this.richTextBox3.Name = "richTextBox3";
			this.richTextBox3.ReadOnly = true;
			this.richTextBox3.Size = new System.Drawing.Size(213, 53);
			this.richTextBox3.TabIndex = 450;
			this.richTextBox3.Text = "Click this button to erase all the fixes from the red days of the calender.  ";
			// 
			// richTextBox2
			// 
			this.richTextBox2.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox2.Location = new System.Drawing.Point(259, 396);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.Size = new System.Drawing.Size(213, 53);
			this.richTextBox2.TabIndex = 449;
			this.richTextBox2.Text = "Click this button to apply the red days of the calender and send them to the gps " +
				"fix schedule.";
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox1.Location = new System.Drawing.Point(12, 324);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(224, 126);
			this.richTextBox1.TabIndex = 448;
			this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
			// 
			// topic1
			// 
			this.topic1.BackColor = System.Drawing.SystemColors.Window;
			this.topic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.topic1.Location = new System.Drawing.Point(424, 47);
			this.topic1.Name = "topic1";
			this.topic1.ReadOnly = true;
			this.topic1.Size = new System.Drawing.Size(565, 167);
			this.topic1.TabIndex = 447;
			this.topic1.Text = resources.GetString("topic1.Text");
			// 
			// EraseAll
			// 
			this.EraseAll.BackColor = System.Drawing.Color.White;
			this.EraseAll.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EraseAll.ForeColor = System.Drawing.Color.Black;
			this.EraseAll.Location = new System.Drawing.Point(776, 344);
			this.EraseAll.Name = "EraseAll";
			this.EraseAll.Size = new System.Drawing.Size(213, 30);
			this.EraseAll.TabIndex = 446;
			this.EraseAll.Text = "Erase All Assigned Fixes";
			this.EraseAll.UseVisualStyleBackColor = false;
			// 
			// WipeFixes
			// 
			this.WipeFixes.BackColor = System.Drawing.Color.White;
			this.WipeFixes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.WipeFixes.ForeColor = System.Drawing.Color.Red;
			this.WipeFixes.Location = new System.Drawing.Point(514, 344);
			this.WipeFixes.Name = "WipeFixes";
			this.WipeFixes.Size = new System.Drawing.Size(213, 30);
			this.WipeFixes.TabIndex = 445;
			this.WipeFixes.Text = "Erase Fixes of Red Days";
			this.WipeFixes.UseVisualStyleBackColor = false;
			// 
			// ApplyChanges
			// 
			this.ApplyChanges.BackColor = System.Drawing.Color.Red;
			this.ApplyChanges.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ApplyChanges.ForeColor = System.Drawing.Color.Black;
			this.ApplyChanges.Location = new System.Drawing.Point(259, 344);
			this.ApplyChanges.Name = "ApplyChanges";
			this.ApplyChanges.Size = new System.Drawing.Size(213, 30);
			this.ApplyChanges.TabIndex = 444;
			this.ApplyChanges.Text = "Apply Fixes to Red Days";
			this.ApplyChanges.UseVisualStyleBackColor = false;
			// 
			// PrevMonth
			// 
			this.PrevMonth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.PrevMonth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.PrevMonth.ForeColor = System.Drawing.Color.Yellow;
			this.PrevMonth.Location = new System.Drawing.Point(20, 16);
			this.PrevMonth.Name = "PrevMonth";
			this.PrevMonth.Size = new System.Drawing.Size(48, 23);
			this.PrevMonth.TabIndex = 443;
			this.PrevMonth.Text = "Prev";
			this.PrevMonth.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.PrevMonth.UseVisualStyleBackColor = false;
			// 
			// NextMonth
			// 
			this.NextMonth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.NextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.NextMonth.ForeColor = System.Drawing.Color.Yellow;
			this.NextMonth.Location = new System.Drawing.Point(348, 15);
			this.NextMonth.Name = "NextMonth";
			this.NextMonth.Size = new System.Drawing.Size(48, 23);
			this.NextMonth.TabIndex = 442;
			this.NextMonth.Text = "Next";
			this.NextMonth.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.NextMonth.UseVisualStyleBackColor = false;
			// 
			// Sat
			// 
			this.Sat.BackColor = System.Drawing.Color.Cyan;
			this.Sat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Sat.Location = new System.Drawing.Point(348, 47);
			this.Sat.Name = "Sat";
			this.Sat.Size = new System.Drawing.Size(56, 23);
			this.Sat.TabIndex = 441;
			this.Sat.Text = "Sat";
			this.Sat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Fri
			// 
			this.Fri.BackColor = System.Drawing.Color.Cyan;
			this.Fri.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Fri.Location = new System.Drawing.Point(292, 47);
			this.Fri.Name = "Fri";
			this.Fri.Size = new System.Drawing.Size(56, 23);
			this.Fri.TabIndex = 440;
			this.Fri.Text = "Fri";
			this.Fri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Thu
			// 
			this.Thu.BackColor = System.Drawing.Color.Cyan;
			this.Thu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Thu.Location = new System.Drawing.Point(236, 47);
			this.Thu.Name = "Thu";
			this.Thu.Size = new System.Drawing.Size(56, 23);
			this.Thu.TabIndex = 439;
			this.Thu.Text = "Thu";
			this.Thu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Wed
			// 
			this.Wed.BackColor = System.Drawing.Color.Cyan;
			this.Wed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Wed.Location = new System.Drawing.Point(180, 47);
			this.Wed.Name = "Wed";
			this.Wed.Size = new System.Drawing.Size(56, 23);
			this.Wed.TabIndex = 438;
			this.Wed.Text = "Wed";
			this.Wed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Tues
			// 
			this.Tues.BackColor = System.Drawing.Color.Cyan;
			this.Tues.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Tues.Location = new System.Drawing.Point(124, 47);
			this.Tues.Name = "Tues";
			this.Tues.Size = new System.Drawing.Size(56, 23);
			this.Tues.TabIndex = 437;
			this.Tues.Text = "Tues";
			this.Tues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Mon
			// 
			this.Mon.BackColor = System.Drawing.Color.Cyan;
			this.Mon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Mon.Location = new System.Drawing.Point(68, 47);
			this.Mon.Name = "Mon";
			this.Mon.Size = new System.Drawing.Size(56, 23);
			this.Mon.TabIndex = 436;
			this.Mon.Text = "Mon";
			this.Mon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Sun
			// 
			this.Sun.BackColor = System.Drawing.Color.Cyan;
			this.Sun.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Sun.Location = new System.Drawing.Point(12, 47);
			this.Sun.Name = "Sun";
			this.Sun.Size = new System.Drawing.Size(56, 23);
			this.Sun.TabIndex = 435;
			this.Sun.Text = "Sun";
			this.Sun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LabMonth
			// 
			this.LabMonth.BackColor = System.Drawing.Color.Cyan;
			this.LabMonth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabMonth.Location = new System.Drawing.Point(12, 8);
			this.LabMonth.Name = "LabMonth";
			this.LabMonth.Size = new System.Drawing.Size(392, 39);
			this.LabMonth.TabIndex = 434;
			this.LabMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Lab14
			// 
			this.Lab14.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab14.BackColor = System.Drawing.Color.Transparent;
			this.Lab14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab14.ForeColor = System.Drawing.Color.Yellow;
			this.Lab14.Location = new System.Drawing.Point(348, 101);
			this.Lab14.Margin = new System.Windows.Forms.Padding(0);
			this.Lab14.Name = "Lab14";
			this.Lab14.Size = new System.Drawing.Size(56, 31);
			this.Lab14.TabIndex = 433;
			// 
			// Lab13
			// 
			this.Lab13.BackColor = System.Drawing.Color.Transparent;
			this.Lab13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab13.ForeColor = System.Drawing.Color.Yellow;
			this.Lab13.Location = new System.Drawing.Point(292, 101);
			this.Lab13.Margin = new System.Windows.Forms.Padding(0);
			this.Lab13.Name = "Lab13";
			this.Lab13.Size = new System.Drawing.Size(56, 31);
			this.Lab13.TabIndex = 432;
			// 
			// Lab7
			// 
			this.Lab7.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab7.BackColor = System.Drawing.Color.Transparent;
			this.Lab7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab7.ForeColor = System.Drawing.Color.Yellow;
			this.Lab7.Location = new System.Drawing.Point(348, 70);
			this.Lab7.Margin = new System.Windows.Forms.Padding(0);
			this.Lab7.Name = "Lab7";
			this.Lab7.Size = new System.Drawing.Size(56, 31);
			this.Lab7.TabIndex = 431;
			// 
			// Lab6
			// 
			this.Lab6.BackColor = System.Drawing.Color.Transparent;
			this.Lab6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab6.ForeColor = System.Drawing.Color.Yellow;
			this.Lab6.Location = new System.Drawing.Point(292, 70);
			this.Lab6.Margin = new System.Windows.Forms.Padding(0);
			this.Lab6.Name = "Lab6";
			this.Lab6.Size = new System.Drawing.Size(56, 31);
			this.Lab6.TabIndex = 430;
			// 
			// Lab12
			// 
			this.Lab12.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab12.BackColor = System.Drawing.Color.Transparent;
			this.Lab12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab12.ForeColor = System.Drawing.Color.Yellow;
			this.Lab12.Location = new System.Drawing.Point(236, 101);
			this.Lab12.Margin = new System.Windows.Forms.Padding(0);
			this.Lab12.Name = "Lab12";
			this.Lab12.Size = new System.Drawing.Size(56, 31);
			this.Lab12.TabIndex = 429;
			// 
			// Lab5
			// 
			this.Lab5.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab5.BackColor = System.Drawing.Color.Transparent;
			this.Lab5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab5.ForeColor = System.Drawing.Color.Yellow;
			this.Lab5.Location = new System.Drawing.Point(236, 70);
			this.Lab5.Margin = new System.Windows.Forms.Padding(0);
			this.Lab5.Name = "Lab5";
			this.Lab5.Size = new System.Drawing.Size(56, 31);
			this.Lab5.TabIndex = 428;
			// 
			// Lab11
			// 
			this.Lab11.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab11.BackColor = System.Drawing.Color.Transparent;
			this.Lab11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab11.ForeColor = System.Drawing.Color.Yellow;
			this.Lab11.Location = new System.Drawing.Point(180, 101);
			this.Lab11.Margin = new System.Windows.Forms.Padding(0);
			this.Lab11.Name = "Lab11";
			this.Lab11.Size = new System.Drawing.Size(56, 31);
			this.Lab11.TabIndex = 427;
			// 
			// Lab10
			// 
			this.Lab10.BackColor = System.Drawing.Color.Transparent;
			this.Lab10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab10.ForeColor = System.Drawing.Color.Yellow;
			this.Lab10.Location = new System.Drawing.Point(124, 101);
			this.Lab10.Margin = new System.Windows.Forms.Padding(0);
			this.Lab10.Name = "Lab10";
			this.Lab10.Size = new System.Drawing.Size(56, 31);
			this.Lab10.TabIndex = 426;
			// 
			// Lab4
			// 
			this.Lab4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab4.BackColor = System.Drawing.Color.Transparent;
			this.Lab4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab4.ForeColor = System.Drawing.Color.Yellow;
			this.Lab4.Location = new System.Drawing.Point(180, 70);
			this.Lab4.Margin = new System.Windows.Forms.Padding(0);
			this.Lab4.Name = "Lab4";
			this.Lab4.Size = new System.Drawing.Size(56, 31);
			this.Lab4.TabIndex = 425;
			// 
			// Lab3
			// 
			this.Lab3.BackColor = System.Drawing.Color.Transparent;
			this.Lab3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab3.ForeColor = System.Drawing.Color.Yellow;
			this.Lab3.Location = new System.Drawing.Point(124, 70);
			this.Lab3.Margin = new System.Windows.Forms.Padding(0);
			this.Lab3.Name = "Lab3";
			this.Lab3.Size = new System.Drawing.Size(56, 31);
			this.Lab3.TabIndex = 424;
			// 
			// Lab9
			// 
			this.Lab9.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab9.BackColor = System.Drawing.Color.Transparent;
			this.Lab9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab9.ForeColor = System.Drawing.Color.Yellow;
			this.Lab9.Location = new System.Drawing.Point(68, 101);
			this.Lab9.Margin = new System.Windows.Forms.Padding(0);
			this.Lab9.Name = "Lab9";
			this.Lab9.Size = new System.Drawing.Size(56, 31);
			this.Lab9.TabIndex = 423;
			// 
			// Lab8
			// 
			this.Lab8.BackColor = System.Drawing.Color.Transparent;
			this.Lab8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab8.ForeColor = System.Drawing.Color.Yellow;
			this.Lab8.Location = new System.Drawing.Point(12, 101);
			this.Lab8.Margin = new System.Windows.Forms.Padding(0);
			this.Lab8.Name = "Lab8";
			this.Lab8.Size = new System.Drawing.Size(56, 31);
			this.Lab8.TabIndex = 422;
			// 
			// Lab2
			// 
			this.Lab2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab2.BackColor = System.Drawing.Color.Transparent;
			this.Lab2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab2.ForeColor = System.Drawing.Color.Yellow;
			this.Lab2.Location = new System.Drawing.Point(68, 70);
			this.Lab2.Margin = new System.Windows.Forms.Padding(0);
			this.Lab2.Name = "Lab2";
			this.Lab2.Size = new System.Drawing.Size(56, 31);
			this.Lab2.TabIndex = 421;
			// 
			// Lab1
			// 
			this.Lab1.BackColor = System.Drawing.Color.Transparent;
			this.Lab1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab1.ForeColor = System.Drawing.Color.Yellow;
			this.Lab1.Location = new System.Drawing.Point(12, 70);
			this.Lab1.Margin = new System.Windows.Forms.Padding(0);
			this.Lab1.Name = "Lab1";
			this.Lab1.Size = new System.Drawing.Size(56, 31);
			this.Lab1.TabIndex = 420;
			// 
			// Lab42
			// 
			this.Lab42.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab42.BackColor = System.Drawing.Color.Transparent;
			this.Lab42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab42.ForeColor = System.Drawing.Color.Yellow;
			this.Lab42.Location = new System.Drawing.Point(348, 225);
			this.Lab42.Margin = new System.Windows.Forms.Padding(0);
			this.Lab42.Name = "Lab42";
			this.Lab42.Size = new System.Drawing.Size(56, 31);
			this.Lab42.TabIndex = 419;
			// 
			// Lab41
			// 
			this.Lab41.BackColor = System.Drawing.Color.Transparent;
			this.Lab41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab41.ForeColor = System.Drawing.Color.Yellow;
			this.Lab41.Location = new System.Drawing.Point(292, 225);
			this.Lab41.Margin = new System.Windows.Forms.Padding(0);
			this.Lab41.Name = "Lab41";
			this.Lab41.Size = new System.Drawing.Size(56, 31);
			this.Lab41.TabIndex = 418;
			// 
			// Lab35
			// 
			this.Lab35.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab35.BackColor = System.Drawing.Color.Transparent;
			this.Lab35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab35.ForeColor = System.Drawing.Color.Yellow;
			this.Lab35.Location = new System.Drawing.Point(348, 194);
			this.Lab35.Margin = new System.Windows.Forms.Padding(0);
			this.Lab35.Name = "Lab35";
			this.Lab35.Size = new System.Drawing.Size(56, 31);
			this.Lab35.TabIndex = 417;
			// 
			// Lab34
			// 
			this.Lab34.BackColor = System.Drawing.Color.Transparent;
			this.Lab34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab34.ForeColor = System.Drawing.Color.Yellow;
			this.Lab34.Location = new System.Drawing.Point(292, 194);
			this.Lab34.Margin = new System.Windows.Forms.Padding(0);
			this.Lab34.Name = "Lab34";
			this.Lab34.Size = new System.Drawing.Size(56, 31);
			this.Lab34.TabIndex = 416;
			// 
			// Lab28
			// 
			this.Lab28.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab28.BackColor = System.Drawing.Color.Transparent;
			this.Lab28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab28.ForeColor = System.Drawing.Color.Yellow;
			this.Lab28.Location = new System.Drawing.Point(348, 163);
			this.Lab28.Margin = new System.Windows.Forms.Padding(0);
			this.Lab28.Name = "Lab28";
			this.Lab28.Size = new System.Drawing.Size(56, 31);
			this.Lab28.TabIndex = 415;
			// 
			// Lab27
			// 
			this.Lab27.BackColor = System.Drawing.Color.Transparent;
			this.Lab27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab27.ForeColor = System.Drawing.Color.Yellow;
			this.Lab27.Location = new System.Drawing.Point(292, 163);
			this.Lab27.Margin = new System.Windows.Forms.Padding(0);
			this.Lab27.Name = "Lab27";
			this.Lab27.Size = new System.Drawing.Size(56, 31);
			this.Lab27.TabIndex = 414;
			// 
			// Lab21
			// 
			this.Lab21.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab21.BackColor = System.Drawing.Color.Transparent;
			this.Lab21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab21.ForeColor = System.Drawing.Color.Yellow;
			this.Lab21.Location = new System.Drawing.Point(348, 132);
			this.Lab21.Margin = new System.Windows.Forms.Padding(0);
			this.Lab21.Name = "Lab21";
			this.Lab21.Size = new System.Drawing.Size(56, 31);
			this.Lab21.TabIndex = 413;
			// 
			// Lab20
			// 
			this.Lab20.BackColor = System.Drawing.Color.Transparent;
			this.Lab20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab20.ForeColor = System.Drawing.Color.Yellow;
			this.Lab20.Location = new System.Drawing.Point(292, 132);
			this.Lab20.Margin = new System.Windows.Forms.Padding(0);
			this.Lab20.Name = "Lab20";
			this.Lab20.Size = new System.Drawing.Size(56, 31);
			this.Lab20.TabIndex = 412;
			// 
			// Lab40
			// 
			this.Lab40.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab40.BackColor = System.Drawing.Color.Transparent;
			this.Lab40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab40.ForeColor = System.Drawing.Color.Yellow;
			this.Lab40.Location = new System.Drawing.Point(236, 225);
			this.Lab40.Margin = new System.Windows.Forms.Padding(0);
			this.Lab40.Name = "Lab40";
			this.Lab40.Size = new System.Drawing.Size(56, 31);
			this.Lab40.TabIndex = 411;
			// 
			// Lab33
			// 
			this.Lab33.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab33.BackColor = System.Drawing.Color.Transparent;
			this.Lab33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab33.ForeColor = System.Drawing.Color.Yellow;
			this.Lab33.Location = new System.Drawing.Point(236, 194);
			this.Lab33.Margin = new System.Windows.Forms.Padding(0);
			this.Lab33.Name = "Lab33";
			this.Lab33.Size = new System.Drawing.Size(56, 31);
			this.Lab33.TabIndex = 410;
			// 
			// Lab26
			// 
			this.Lab26.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab26.BackColor = System.Drawing.Color.Transparent;
			this.Lab26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab26.ForeColor = System.Drawing.Color.Yellow;
			this.Lab26.Location = new System.Drawing.Point(236, 163);
			this.Lab26.Margin = new System.Windows.Forms.Padding(0);
			this.Lab26.Name = "Lab26";
			this.Lab26.Size = new System.Drawing.Size(56, 31);
			this.Lab26.TabIndex = 409;
			// 
			// Lab19
			// 
			this.Lab19.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab19.BackColor = System.Drawing.Color.Transparent;
			this.Lab19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab19.ForeColor = System.Drawing.Color.Yellow;
			this.Lab19.Location = new System.Drawing.Point(236, 132);
			this.Lab19.Margin = new System.Windows.Forms.Padding(0);
			this.Lab19.Name = "Lab19";
			this.Lab19.Size = new System.Drawing.Size(56, 31);
			this.Lab19.TabIndex = 408;
			// 
			// Lab39
			// 
			this.Lab39.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab39.BackColor = System.Drawing.Color.Transparent;
			this.Lab39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab39.ForeColor = System.Drawing.Color.Yellow;
			this.Lab39.Location = new System.Drawing.Point(180, 225);
			this.Lab39.Margin = new System.Windows.Forms.Padding(0);
			this.Lab39.Name = "Lab39";
			this.Lab39.Size = new System.Drawing.Size(56, 31);
			this.Lab39.TabIndex = 407;
			// 
			// Lab38
			// 
			this.Lab38.BackColor = System.Drawing.Color.Transparent;
			this.Lab38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab38.ForeColor = System.Drawing.Color.Yellow;
			this.Lab38.Location = new System.Drawing.Point(124, 225);
			this.Lab38.Margin = new System.Windows.Forms.Padding(0);
			this.Lab38.Name = "Lab38";
			this.Lab38.Size = new System.Drawing.Size(56, 31);
			this.Lab38.TabIndex = 406;
			// 
			// Lab32
			// 
			this.Lab32.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab32.BackColor = System.Drawing.Color.Transparent;
			this.Lab32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab32.ForeColor = System.Drawing.Color.Yellow;
			this.Lab32.Location = new System.Drawing.Point(180, 194);
			this.Lab32.Margin = new System.Windows.Forms.Padding(0);
			this.Lab32.Name = "Lab32";
			this.Lab32.Size = new System.Drawing.Size(56, 31);
			this.Lab32.TabIndex = 405;
			// 
			// Lab31
			// 
			this.Lab31.BackColor = System.Drawing.Color.Transparent;
			this.Lab31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab31.ForeColor = System.Drawing.Color.Yellow;
			this.Lab31.Location = new System.Drawing.Point(124, 194);
			this.Lab31.Margin = new System.Windows.Forms.Padding(0);
			this.Lab31.Name = "Lab31";
			this.Lab31.Size = new System.Drawing.Size(56, 31);
			this.Lab31.TabIndex = 404;
			// 
			// Lab25
			// 
			this.Lab25.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab25.BackColor = System.Drawing.Color.Transparent;
			this.Lab25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab25.ForeColor = System.Drawing.Color.Yellow;
			this.Lab25.Location = new System.Drawing.Point(180, 163);
			this.Lab25.Margin = new System.Windows.Forms.Padding(0);
			this.Lab25.Name = "Lab25";
			this.Lab25.Size = new System.Drawing.Size(56, 31);
			this.Lab25.TabIndex = 403;
			// 
			// Lab24
			// 
			this.Lab24.BackColor = System.Drawing.Color.Transparent;
			this.Lab24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab24.ForeColor = System.Drawing.Color.Yellow;
			this.Lab24.Location = new System.Drawing.Point(124, 163);
			this.Lab24.Margin = new System.Windows.Forms.Padding(0);
			this.Lab24.Name = "Lab24";
			this.Lab24.Size = new System.Drawing.Size(56, 31);
			this.Lab24.TabIndex = 402;
			// 
			// Lab18
			// 
			this.Lab18.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab18.BackColor = System.Drawing.Color.Transparent;
			this.Lab18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab18.ForeColor = System.Drawing.Color.Yellow;
			this.Lab18.Location = new System.Drawing.Point(180, 132);
			this.Lab18.Margin = new System.Windows.Forms.Padding(0);
			this.Lab18.Name = "Lab18";
			this.Lab18.Size = new System.Drawing.Size(56, 31);
			this.Lab18.TabIndex = 401;
			// 
			// Lab17
			// 
			this.Lab17.BackColor = System.Drawing.Color.Transparent;
			this.Lab17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab17.ForeColor = System.Drawing.Color.Yellow;
			this.Lab17.Location = new System.Drawing.Point(124, 132);
			this.Lab17.Margin = new System.Windows.Forms.Padding(0);
			this.Lab17.Name = "Lab17";
			this.Lab17.Size = new System.Drawing.Size(56, 31);
			this.Lab17.TabIndex = 400;
			// 
			// Lab37
			// 
			this.Lab37.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab37.BackColor = System.Drawing.Color.Transparent;
			this.Lab37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab37.ForeColor = System.Drawing.Color.Yellow;
			this.Lab37.Location = new System.Drawing.Point(68, 225);
			this.Lab37.Margin = new System.Windows.Forms.Padding(0);
			this.Lab37.Name = "Lab37";
			this.Lab37.Size = new System.Drawing.Size(56, 31);
			this.Lab37.TabIndex = 399;
			// 
			// Lab36
			// 
			this.Lab36.BackColor = System.Drawing.Color.Transparent;
			this.Lab36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab36.ForeColor = System.Drawing.Color.Yellow;
			this.Lab36.Location = new System.Drawing.Point(12, 225);
			this.Lab36.Margin = new System.Windows.Forms.Padding(0);
			this.Lab36.Name = "Lab36";
			this.Lab36.Size = new System.Drawing.Size(56, 31);
			this.Lab36.TabIndex = 398;
			// 
			// Lab30
			// 
			this.Lab30.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab30.BackColor = System.Drawing.Color.Transparent;
			this.Lab30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab30.ForeColor = System.Drawing.Color.Yellow;
			this.Lab30.Location = new System.Drawing.Point(68, 194);
			this.Lab30.Margin = new System.Windows.Forms.Padding(0);
			this.Lab30.Name = "Lab30";
			this.Lab30.Size = new System.Drawing.Size(56, 31);
			this.Lab30.TabIndex = 397;
			// 
			// Lab29
			// 
			this.Lab29.BackColor = System.Drawing.Color.Transparent;
			this.Lab29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab29.ForeColor = System.Drawing.Color.Yellow;
			this.Lab29.Location = new System.Drawing.Point(12, 194);
			this.Lab29.Margin = new System.Windows.Forms.Padding(0);
			this.Lab29.Name = "Lab29";
			this.Lab29.Size = new System.Drawing.Size(56, 31);
			this.Lab29.TabIndex = 396;
			// 
			// Lab23
			// 
			this.Lab23.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab23.BackColor = System.Drawing.Color.Transparent;
			this.Lab23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab23.ForeColor = System.Drawing.Color.Yellow;
			this.Lab23.Location = new System.Drawing.Point(68, 163);
			this.Lab23.Margin = new System.Windows.Forms.Padding(0);
			this.Lab23.Name = "Lab23";
			this.Lab23.Size = new System.Drawing.Size(56, 31);
			this.Lab23.TabIndex = 395;
			// 
			// Lab22
			// 
			this.Lab22.BackColor = System.Drawing.Color.Transparent;
			this.Lab22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab22.ForeColor = System.Drawing.Color.Yellow;
			this.Lab22.Location = new System.Drawing.Point(12, 163);
			this.Lab22.Margin = new System.Windows.Forms.Padding(0);
			this.Lab22.Name = "Lab22";
			this.Lab22.Size = new System.Drawing.Size(56, 31);
			this.Lab22.TabIndex = 394;
			// 
			// Lab16
			// 
			this.Lab16.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Lab16.BackColor = System.Drawing.Color.Transparent;
			this.Lab16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab16.ForeColor = System.Drawing.Color.Yellow;
			this.Lab16.Location = new System.Drawing.Point(68, 132);
			this.Lab16.Margin = new System.Windows.Forms.Padding(0);
			this.Lab16.Name = "Lab16";
			this.Lab16.Size = new System.Drawing.Size(56, 31);
			this.Lab16.TabIndex = 393;
			// 
			// Lab15
			// 
			this.Lab15.BackColor = System.Drawing.Color.Transparent;
			this.Lab15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Lab15.ForeColor = System.Drawing.Color.Yellow;
			this.Lab15.Location = new System.Drawing.Point(12, 132);
			this.Lab15.Margin = new System.Windows.Forms.Padding(0);
			this.Lab15.Name = "Lab15";
			this.Lab15.Size = new System.Drawing.Size(56, 31);
			this.Lab15.TabIndex = 392;
			// 
			// All
			// 
			this.All.BackColor = System.Drawing.Color.Black;
			this.All.ForeColor = System.Drawing.Color.Yellow;
			this.All.Location = new System.Drawing.Point(43, 259);
			this.All.Name = "All";
			this.All.Size = new System.Drawing.Size(161, 61);
			this.All.TabIndex = 391;
			this.All.Text = "Use these fixes for ALL days of the Collar\'s Life.";
			this.All.UseVisualStyleBackColor = false;
			// 
			// HelpStep3second
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(1000, 458);
			this.Controls.Add(this.richTextBox4);
			this.Controls.Add(this.richTextBox3);
			this.Controls.Add(this.richTextBox2);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.topic1);
			this.Controls.Add(this.EraseAll);
			this.Controls.Add(this.WipeFixes);
			this.Controls.Add(this.ApplyChanges);
			this.Controls.Add(this.PrevMonth);
			this.Controls.Add(this.NextMonth);
			this.Controls.Add(this.Sat);
			this.Controls.Add(this.Fri);
			this.Controls.Add(this.Thu);
			this.Controls.Add(this.Wed);
			this.Controls.Add(this.Tues);
			this.Controls.Add(this.Mon);
			this.Controls.Add(this.Sun);
			this.Controls.Add(this.LabMonth);
			this.Controls.Add(this.Lab14);
			this.Controls.Add(this.Lab13);
			this.Controls.Add(this.Lab7);
			this.Controls.Add(this.Lab6);
			this.Controls.Add(this.Lab12);
			this.Controls.Add(this.Lab5);
			this.Controls.Add(this.Lab11);
			this.Controls.Add(this.Lab10);
			this.Controls.Add(this.Lab4);
			this.Controls.Add(this.Lab3);
			this.Controls.Add(this.Lab9);
			this.Controls.Add(this.Lab8);
			this.Controls.Add(this.Lab2);
			this.Controls.Add(this.Lab1);
			this.Controls.Add(this.Lab42);
			this.Controls.Add(this.Lab41);
			this.Controls.Add(this.Lab35);
			this.Controls.Add(this.Lab34);
			this.Controls.Add(this.Lab28);
			this.Controls.Add(this.Lab27);
			this.Controls.Add(this.Lab21);
			this.Controls.Add(this.Lab20);
			this.Controls.Add(this.Lab40);
			this.Controls.Add(this.Lab33);
			this.Controls.Add(this.Lab26);
			this.Controls.Add(this.Lab19);
			this.Controls.Add(this.Lab39);
			this.Controls.Add(this.Lab38);
			this.Controls.Add(this.Lab32);
			this.Controls.Add(this.Lab31);
			this.Controls.Add(this.Lab25);
			this.Controls.Add(this.Lab24);
			this.Controls.Add(this.Lab18);
			this.Controls.Add(this.Lab17);
			this.Controls.Add(this.Lab37);
			this.Controls.Add(this.Lab36);
			this.Controls.Add(this.Lab30);
			this.Controls.Add(this.Lab29);
			this.Controls.Add(this.Lab23);
			this.Controls.Add(this.Lab22);
			this.Controls.Add(this.Lab16);
			this.Controls.Add(this.Lab15);
			this.Controls.Add(this.All);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HelpStep3second";
			this.Text = "About this Screen";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
