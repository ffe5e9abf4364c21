/*
 * Exercises the programming wizard end to end against the collar process. A test clicks
 * ProgramGpsCollar, fills each step on the program's thread through Dialog.Do, clicks Next, and
 * answers message boxes with Session.Expect. It then reads back what the collar stored, through
 * Value, and the XML files the program saved. W501 runs step 1 and then the FormW501 options form,
 * while W500 runs steps 1 to 3, the last of which picks fix times and a calendar day. AtMainMenu
 * waits for the program to return to its menu before results are read or the session ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
	public class ProgramTests
	{
		/// <summary>
		/// These texts must match the time zone list items exactly, including the trailing space in
		/// MinusThree, because a reopened wizard's text is compared with them.
		/// </summary>
		const string PlusTwo = "GMT +02:00 Eastern Europe, Israel, Athens, Helsinki, Istanbul, Harare, Pretoria";
		const string MinusThree = "GMT -03:00 Brasilia, Buenos Aires, Georgetown, Greenland ";
		const string MinusSeven = "GMT -07:00 Mountain Time (US & Canada), Arizona";

		/// <summary>
		/// A collar with nothing stored, which a programming wake answers with its ID.
		/// </summary>
		static string NoFixes(string data)
		{
			// Multiline mode makes ^ match at each line, and the trailing \n removes the whole
			// line rather than just its text.
			return Regex.Replace(data, "(?m)^fix=.*\n", "");
		}

		[Fact]
		public void ProgrammingANewW501LeavesTheOptionsAndClockInTheCollarAndSavesTheProgram()
		{
			using (Session s = new Session("W501", NoFixes))
			{
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				Assert.IsType<FormGpsStep1>(step1.Form);
				step1.Do(() =>
				{
					step1.Control<RadioButton>("HeavyCanopy").Checked = true;
					step1.Control<ComboBox>("TimeZoneBox").Text = PlusTwo;
					step1.Control<ComboBox>("TimeOn").Text = "08:00";
					step1.Control<ComboBox>("TimeOff").Text = "20:00";
					// Tap is used rather than setting Checked, so each check box's Click handler
					// runs as it would for a user.
					Tap(step1.Control<CheckBox>("UseMortality"));
					Tap(step1.Control<CheckBox>("mortFast"));
					step1.Control<RadioButton>("MortHrs10").Checked = true;
				});
				step1.Click("Next");
				Dialog options = s.Next();
				Assert.IsType<FormW501>(options.Form);
				options.Do(() =>
				{
					options.Control<CheckBox>("RemoteDownload").Checked = false;
					options.Control<CheckBox>("LightDetector").Checked = true;
					options.Control<ComboBox>("FixSchedules").Text = "2";
					options.Control<NumericUpDown>("FirstDay").Value = 32;
					options.Control<ComboBox>("FirstFirstFix").Text = "06";
					options.Control<ComboBox>("FirstInterval").Text = "30 min";
					options.Control<ComboBox>("FirstLastFix").Text = "18";
					options.Control<NumericUpDown>("SecondDay").Value = 200;
					options.Control<ComboBox>("SecondFirstFix").Text = "00";
					options.Control<ComboBox>("SecondInterval").Text = "2 hr";
					options.Control<ComboBox>("SecondLastFix").Text = "22";
				});
				options.Click("ProgramLogger");

				// The success box is answered before the more-collars question appears.
				Assert.StartsWith("Gps Logger 104233 Programming Complete! ", s.Expect("Upload Successful"));
				// For a +02:00 zone the collar clock is expected two hours behind local time; it
				// is taken just after success, and AssertClock allows for the earlier send.
				DateTime programmed = DateTime.Now.AddHours(-2);
				Dialog more = s.Next();
				Assert.IsType<frmMoreCollars>(more.Form);
				more.Reply(DialogResult.No);
				AtMainMenu(s);

				string data = s.ReadData();
				// VHF hours are shifted the same way: 08:00 and 20:00 entered at +02:00 are stored
				// as 06 and 18.
				Assert.Equal("06", Value(data, "vhf_on"));
				Assert.Equal("18", Value(data, "vhf_off"));
				Assert.Equal("B4", Value(data, "terrain"));
				Assert.Equal("52", Value(data, "zone"));
				Assert.Equal("2", Value(data, "mortality_mode"));
				Assert.Equal("A", Value(data, "mortality_time"));
				Assert.Equal("0", Value(data, "remote"));
				Assert.Equal("1", Value(data, "light"));
				Assert.Equal("2", Value(data, "schedules"));
				// Each schedule line is day, first fix, interval and last fix. Unlike the VHF
				// hours, the schedule hours go out as entered, 06 and 18 here, and the unused
				// third schedule is all zeros.
				Assert.Equal("032,06,40,18", Value(data, "schedule1"));
				Assert.Equal("200,00,02,22", Value(data, "schedule2"));
				Assert.Equal("000,00,00,00", Value(data, "schedule3"));
				AssertClock(programmed, data);
				string saved = File.ReadAllText(Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS", "GpsProgram104233.xml"));
				Assert.Contains("<TimeZone>" + PlusTwo + "</TimeZone>", saved);
				// The saved program keeps the zone text as it was chosen, along with its own
				// spelling of the interval.
				Assert.Contains("<FirstSchedFixInterval>30ms</FirstSchedFixInterval>", saved);
			}
		}

		[Fact]
		public void MoreCollarsAnsweredYesProgramsTheNextCollarWithTheSameProgram()
		{
			using (Session s = new Session("W501", NoFixes))
			{
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				step1.Do(() => step1.Control<ComboBox>("TimeZoneBox").Text = MinusSeven);
				Tap24Hours(step1);
				step1.Click("Next");
				s.Next().Click("ProgramLogger");
				Assert.StartsWith("Gps Logger 104233 Programming Complete! ", s.Expect("Upload Successful"));

				// The next collar is put on the wildlink while the question is shown.
				Dialog more = s.Next();
				Assert.IsType<frmMoreCollars>(more.Form);
				// Another collar is put on by changing the id and removing the vhf_on and clock
				// lines, so the values read afterwards can only come from the second programming.
				File.WriteAllText(s.DataFile, Regex.Replace(s.ReadData().Replace("id=104233", "id=104234"), "(?m)^(vhf_on|clock)=.*\n", ""));
				more.Reply(DialogResult.Yes);

				// No wizard: the wake runs again at once, with the same options.
				Assert.StartsWith("Gps Logger 104234 Programming Complete! ", s.Expect("Upload Successful"));
				more = s.Next();
				Assert.IsType<frmMoreCollars>(more.Form);
				more.Reply(DialogResult.No);
				AtMainMenu(s);
				string data = s.ReadData();
				// With VHF on all day at -07:00, the on hour is stored as 07. An empty clock would
				// mean the clock line was not written again.
				Assert.Equal("07", Value(data, "vhf_on"));
				Assert.NotEqual("", Value(data, "clock"));
				// The saved XML escapes the ampersand in the zone text.
				Assert.Contains("<TimeZone>GMT -07:00 Mountain Time (US &amp; Canada), Arizona</TimeZone>", File.ReadAllText(Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS", "GpsProgram104234.xml")));
			}
		}

		[Fact]
		public void ALoggerWithDataStoredIsNotProgrammedAndTryAgainIsOffered()
		{
			using (Session s = new Session("W501"))
			{
				string before = s.ReadData();
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				step1.Do(() => step1.Control<ComboBox>("TimeZoneBox").Text = MinusSeven);
				Tap24Hours(step1);
				step1.Click("Next");
				s.Next().Click("ProgramLogger");

				// The collar still holds its fixes, so programming is refused.
				Assert.Equal("Gps Logger has data stored. Please erase the logger before programming!", s.Expect("Data Stored"));
				Dialog again = s.Next();
				Assert.IsType<FrmTryAgain>(again.Form);
				again.Reply(DialogResult.No);
				AtMainMenu(s);
				// The refusal leaves the collar's data unchanged and saves no program file for a
				// logger whose ID starts with 1.
				Assert.Equal(before, s.ReadData());
				Assert.Empty(Directory.GetFiles(Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS"), "GpsProgram1*.xml"));
			}
		}

		[Fact]
		public void ReprogrammingAW501OpensTheWizardFilledFromItsSavedProgram()
		{
			using (Session s = new Session("W501", NoFixes))
			{
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				step1.Do(() =>
				{
					step1.Control<ComboBox>("TimeZoneBox").Text = MinusSeven;
					Tap(step1.Control<CheckBox>("UseMortality"));
					Tap(step1.Control<CheckBox>("mortFast"));
					step1.Control<RadioButton>("MortHrs10").Checked = true;
				});
				Tap24Hours(step1);
				step1.Click("Next");
				Dialog options = s.Next();
				options.Do(() => options.Control<ComboBox>("FirstInterval").Text = "15 min");
				options.Click("ProgramLogger");
				s.Expect("Upload Successful");
				s.Next().Reply(DialogResult.No);
				AtMainMenu(s);

				// Choosing the saved logger's ID makes ProgramGpsCollar open the wizard filled
				// from that logger's saved program.
				s.Do(() => s.Field<ComboBox>("gpsCollarID").Text = "104233");
				s.Click("ProgramGpsCollar");
				step1 = s.Next();
				Assert.IsType<FormGpsStep1>(step1.Form);
				Assert.Equal(MinusSeven, s.Get(() => step1.Control<ComboBox>("TimeZoneBox").Text));
				Assert.True(s.Get(() => step1.Control<CheckBox>("On24").Checked));
				// The mortality boxes must be both checked and shown, not just restored as values.
				Assert.True(s.Get(() => step1.Control<CheckBox>("UseMortality").Checked && step1.Control<CheckBox>("mortFast").Checked && step1.Control<CheckBox>("mortFast").Visible));
				Assert.True(s.Get(() => step1.Control<RadioButton>("MortHrs10").Checked && step1.Control<RadioButton>("MortHrs10").Visible));
				step1.Click("Next");
				options = s.Next();
				Assert.IsType<FormW501>(options.Form);
				Assert.Equal("15 min", s.Get(() => options.Control<ComboBox>("FirstInterval").Text));
				options.Click("Cancel");
				AtMainMenu(s);
			}
		}

		[Fact]
		public void ProgrammingANewW500UploadsTheFixesPickedOnTheGridAndCalendarAndListsTheLogger()
		{
			using (Session s = new Session("W500", NoFixes))
			{
				// The target day is taken before programming, and the fix dates in the collar are
				// checked against it.
				DateTime day = FifteenthOfNextMonth();
				ProgramW500(s);
				Assert.StartsWith("Gps Logger 104233 Programming Complete! ", s.Expect("Upload Successful"));
				// A -03:00 zone puts device time three hours ahead of local time.
				DateTime programmed = DateTime.Now.AddHours(3);
				Session.Until(() => s.Get(() => s.Field<ComboBox>("gpsCollarID").Items.Contains("104233")), 10);

				string data = s.ReadData();
				Assert.Equal("08", Value(data, "vhf_on"));
				Assert.Equal("23", Value(data, "vhf_off"));
				Assert.Equal("3C", Value(data, "terrain"));
				Assert.Equal("03", Value(data, "zone"));
				Assert.Equal("0", Value(data, "activity_mode"));
				Assert.Equal("1", Value(data, "mortality_mode"));
				Assert.Equal("4", Value(data, "mortality_time"));
				Assert.Equal("0", Value(data, "remote"));
				Assert.Equal("1", Value(data, "light"));
				AssertClock(programmed, data);
				// Device time is 3 hours on; the year goes out less 25 (2030 as 05). Ten years of
				// the three fixes on one day fill two blocks.
				MatchCollection fixes = Regex.Matches(data, "(?m)^fixsched=(\\d{9})$");
				Assert.Equal(30, fixes.Count);
				// The first fix, 08:00 local, is 11:00 device time on the chosen day.
				DateTime first = day.AddHours(11);
				// Only years above 25 are reduced, so 2026 gives 01 and 2025 stays 25. Each line
				// is then yy, day of year and HHmm, nine digits in all.
				int year = first.Year % 100 > 25 ? first.Year % 100 - 25 : first.Year % 100;
				Assert.Equal(year.ToString("00") + first.DayOfYear.ToString("000") + "1100", fixes[0].Groups[1].Value);
				// Substring(5) keeps the HHmm part: 08:00, 12:30 and 16:45 local become 1100, 1530
				// and 1945.
				foreach (Match fix in fixes) Assert.Contains(fix.Groups[1].Value.Substring(5), new[] { "1100", "1530", "1945" });

				string programs = Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS");
				Assert.True(File.Exists(Path.Combine(programs, "GpsProgram104233.xml")));
				// The fix schedule file keeps local times such as 12:30, not the shifted ones.
				Assert.Contains("<HourMin>12:30</HourMin>", File.ReadAllText(Path.Combine(programs, "GpsFixSchedule104233.xml")));
				Assert.Contains("<LoggerID>104233</LoggerID>", File.ReadAllText(Path.Combine(programs, "GpsLoggerList.xml")));
			}
		}

		[Fact]
		public void ReprogrammingAW500OpensTheWizardFilledFromItsSavedProgramAndSchedule()
		{
			using (Session s = new Session("W500", NoFixes))
			{
				ProgramW500(s);
				s.Expect("Upload Successful");
				Session.Until(() => s.Get(() => s.Field<ComboBox>("gpsCollarID").Items.Contains("104233")), 10);

				s.Do(() => s.Field<ComboBox>("gpsCollarID").Text = "104233");
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next(120);
				Assert.IsType<FormGpsStep1>(step1.Form);
				Assert.Equal(MinusThree, s.Get(() => step1.Control<ComboBox>("TimeZoneBox").Text));
				step1.Click("Next");
				Dialog step2 = s.Next();
				// Step 2 reopens with remote download off, as it was saved.
				Assert.False(s.Get(() => step2.Control<CheckBox>("RemoteDownload").Checked));
				step2.Click("Next");
				Dialog step3 = s.Next();
				Assert.IsType<FormGpsStep3>(step3.Form);
				// Step 3 reopens with the three saved fix times checked, listed in the array's
				// order.
				Assert.Equal("08:00 12:30 16:45", s.Get(() => string.Join(" ", Array.ConvertAll(Array.FindAll(step3.Control<CheckBox[]>("fixBoxes"), b => b.Checked), b => b.Text))));
				step3.Do(() => step3.Control<Button>("NextMonth").PerformClick());
				// The programmed day is in next month, so the calendar is moved on before the cell
				// for the 15th is read; that cell shows the fix count below the day.
				Assert.Equal("15\n3 fixes", s.Get(() => Array.Find(step3.Control<Label[]>("dayCells"), c => c.Text.StartsWith("15")).Text));
				step3.Click("Cancel");
				AtMainMenu(s);
			}
		}

		[Theory]
		[InlineData("W501")]
		[InlineData("W500")]
		public void AnOptionEchoThatDiffersEndsTheAttemptWithoutSettingTheClock(string model)
		{
			// The collar keeps its own terrain (78) and echoes it for the open field (3C) sent.
			using (Session s = new Session(model, data => NoFixes(data) + "keep=terrain\n"))
			{
				if (model == "W501") ProgramW501(s);
				else ProgramW500(s);

				// The echoed options differ from those sent, so the attempt stops before the clock
				// or any fixes go out.
				Assert.Equal("Error on Program Options", s.Expect("Error"));
				if (model == "W501")
				{
					// Only the W501 path asks about diagnostics and then offers another try.
					s.Expect("Diagnostics", DialogResult.No);
					Dialog again = s.Next();
					Assert.IsType<FrmTryAgain>(again.Form);
					again.Reply(DialogResult.No);
				}
				AtMainMenu(s);
				// No further form may appear within three seconds of returning to the menu.
				Assert.Throws<TimeoutException>(() => s.Next(3));
				string data = s.ReadData();
				// The clock keeps the value the collar started with, and no fixsched line was
				// written.
				Assert.Equal("2025-03-01 12:00", Value(data, "clock"));
				Assert.DoesNotMatch("(?m)^fixsched=", data);
			}
		}

		[Theory]
		[InlineData("W501")]
		[InlineData("W500")]
		public void AWrongPortReplyEndsTheAttemptAndLeavesThePortFree(string model)
		{
			using (Session s = new Session(model, data => NoFixes(data) + "reply=F\n"))
			{
				if (model == "W501") ProgramW501(s);
				else ProgramW500(s);

				// With reply=F in the collar's data, the program reports a wrong serial port and
				// then aborts.
				Assert.Equal("Check the Serial Port Selection.", s.Expect("Wrong Serial Port"));
				Assert.Equal("Communication Attempt Ended", s.Expect("Aborting Attempt"));
				if (model == "W501")
				{
					Dialog again = s.Next();
					Assert.IsType<FrmTryAgain>(again.Form);
					again.Reply(DialogResult.No);
				}
				AtMainMenu(s);
				// The status strip is hidden again once the attempt ends.
				Assert.False(s.Get(() => s.Field<StatusStrip>("status").Visible));
				// The port was closed: the next job opens it again.
				File.WriteAllText(s.DataFile, s.ReadData().Replace("reply=F", "reply="));
				s.Click("testWildlink");
				s.Expect("Success");
			}
		}

		[Fact]
		public void AW500ScheduleThatEndsInAPartBlockIsUploadedWhole()
		{
			using (Session s = new Session("W500", NoFixes))
			{
				// Only the 08:00 and 16:45 boxes are checked this time.
				ProgramW500(s, "d08", "d1645");
				Assert.StartsWith("Gps Logger 104233 Programming Complete! ", s.Expect("Upload Successful"));
				Session.Until(() => s.Get(() => s.Field<ComboBox>("gpsCollarID").Items.Contains("104233")), 10);
				// Ten years of two fixes: one block of 15 and a last block of 5.
				MatchCollection fixes = Regex.Matches(s.ReadData(), "(?m)^fixsched=(\\d{9})$");
				Assert.Equal(20, fixes.Count);
				// Only the two chosen times appear, each shifted three hours.
				foreach (Match fix in fixes) Assert.Contains(fix.Groups[1].Value.Substring(5), new[] { "1100", "1945" });
			}
		}

		[Fact]
		public void Step1WithoutATimeZoneAsksForOne()
		{
			using (Session s = new Session())
			{
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				// With VHF on all day but no zone chosen, Next is refused and step 1 stays open.
				step1.Do(() => Tap(step1.Control<CheckBox>("On24")));
				step1.Click("Next");
				Assert.Equal("Choose a Time Zone or Vhf Settings or Mort Time.", s.Expect("Error"));
				Assert.True(s.Get(() => step1.Form.Visible));
				// Previous on step 1 leaves the wizard.
				step1.Click("Previous");
				AtMainMenu(s);
			}
		}

		/// <summary>
		/// An on time of 8 is not in HH:MM form and gets the generic message, while on and off both
		/// at 10:00 give no VHF time at all.
		/// </summary>
		[Theory]
		[InlineData("8", "20:00", "Error", "Choose a Time Zone or Vhf Settings or Mort Time.")]
		[InlineData("10:00", "10:00", "Vhf Error", "Vhf must be on for a Minimum of 1 hour every day.")]
		public void VhfTimesThatAreNoHourOrOnForLessThanAnHourAreRefused(string on, string off, string caption, string message)
		{
			using (Session s = new Session())
			{
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				step1.Do(() =>
				{
					step1.Control<ComboBox>("TimeZoneBox").Text = MinusThree;
					step1.Control<ComboBox>("TimeOn").Text = on;
					step1.Control<ComboBox>("TimeOff").Text = off;
				});
				step1.Click("Next");
				Assert.Equal(message, s.Expect(caption));
				Assert.True(s.Get(() => step1.Form.Visible));
				step1.Click("Previous");
				AtMainMenu(s);
			}
		}

		[Fact]
		public void PreviousGoesBackAStepAndCancelEndsTheWizardWithoutProgramming()
		{
			using (Session s = new Session("W500", NoFixes))
			{
				string before = s.ReadData();
				s.Click("ProgramGpsCollar");
				Dialog step1 = s.Next();
				step1.Do(() => step1.Control<ComboBox>("TimeZoneBox").Text = MinusThree);
				Tap24Hours(step1);
				step1.Click("Next");
				Dialog step2 = s.Next();
				Assert.IsType<FormGpsStep2>(step2.Form);
				// Next hides step 1 while step 2 is shown.
				Assert.False(s.Get(() => step1.Form.Visible));
				step2.Click("Previous");
				Session.Until(() => s.Get(() => step1.Form.Visible), 10);
				step1.Click("Next");
				step2 = s.Next();
				step2.Click("Next");
				Dialog step3 = s.Next();
				Assert.IsType<FormGpsStep3>(step3.Form);
				step3.Click("Previous");
				Session.Until(() => s.Get(() => step2.Form.Visible), 10);
				step2.Click("Cancel");
				AtMainMenu(s);
				// Cancel from step 2 leaves step 1 hidden and sends nothing to the collar.
				Assert.False(s.Get(() => step1.Form.Visible));
				Assert.Equal(before, s.ReadData());
			}
		}

		[Fact]
		public void ProgramWithNoPortChosenAsksForOne()
		{
			using (Session s = new Session("W501"))
			{
				// An empty port text makes ProgramGpsCollar stop at the port prompt.
				s.Do(() => s.Field<ComboBox>("SerPort").Text = "");
				s.Click("ProgramGpsCollar");
				Assert.Equal("Choose a Serial Port to use!", s.Expect("Choose Port"));
				Assert.Throws<TimeoutException>(() => s.Next(3));
			}
		}

		/// <summary>
		/// Runs the W501 wizard for a new program: zone -07, VHF on all day, the other choices
		/// as the wizard starts them.
		/// </summary>
		static void ProgramW501(Session s)
		{
			s.Click("ProgramGpsCollar");
			Dialog step1 = s.Next();
			step1.Do(() => step1.Control<ComboBox>("TimeZoneBox").Text = MinusSeven);
			Tap24Hours(step1);
			step1.Click("Next");
			s.Next().Click("ProgramLogger");
		}

		/// <summary>
		/// Runs the W500 wizard: zone -03, VHF 05:00 to 20:00, open field, mortality after 4 hours,
		/// activity the entire time, no remote download, light detector, and fixes at 08:00, 12:30
		/// and 16:45 (or the fix boxes named) on the 15th of next month.
		/// </summary>
		static void ProgramW500(Session s, params string[] fixBoxes)
		{
			s.Click("ProgramGpsCollar");
			Dialog step1 = s.Next();
			Assert.IsType<FormGpsStep1>(step1.Form);
			step1.Do(() =>
			{
				step1.Control<RadioButton>("OpenField").Checked = true;
				step1.Control<ComboBox>("TimeZoneBox").Text = MinusThree;
				step1.Control<ComboBox>("TimeOn").Text = "05:00";
				step1.Control<ComboBox>("TimeOff").Text = "20:00";
				Tap(step1.Control<CheckBox>("UseMortality"));
				step1.Control<RadioButton>("MortHrs4").Checked = true;
			});
			step1.Click("Next");
			Dialog step2 = s.Next();
			Assert.IsType<FormGpsStep2>(step2.Form);
			step2.Do(() =>
			{
				step2.Control<RadioButton>("ActivityEntire").Checked = true;
				step2.Control<CheckBox>("RemoteDownload").Checked = false;
				step2.Control<CheckBox>("LightDetector").Checked = true;
			});
			step2.Click("Next");
			Dialog step3 = s.Next();
			Assert.IsType<FormGpsStep3>(step3.Form);
			step3.Do(() =>
			{
				// Controls.Find with true searches child controls as well. The default d08, d1230
				// and d1645 boxes read 08:00, 12:30 and 16:45.
				foreach (string name in fixBoxes.Length > 0 ? fixBoxes : new[] { "d08", "d1230", "d1645" }) ((CheckBox)step3.Form.Controls.Find(name, true)[0]).Checked = true;
				step3.Control<Button>("NextMonth").PerformClick();
				// A cell's text gains a fix count once fixes are applied, so the bare text 15 is
				// matched before ApplyChanges.
				Tap(Array.Find(step3.Control<Label[]>("dayCells"), c => c.Text == "15"));
				step3.Control<Button>("ApplyChanges").PerformClick();
			});
			step3.Click("Finish");
		}

		static DateTime FifteenthOfNextMonth()
		{
			// The 15th exists in every month, so AddMonths never clamps: 31 January gives 15
			// February, and December rolls into January of the next year.
			return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1);
		}

		/// <summary>
		/// Waits until the program is back at the main menu with none of its forms over it, so
		/// the next step (or the end of the session) starts from there.
		/// </summary>
		static void AtMainMenu(Session s)
		{
			// Requires the menu to be visible and every other open form hidden. The check runs on
			// the program's thread, which owns the forms.
			Session.Until(() => s.Get(() => s.Menu.Visible && Application.OpenForms.Cast().All(f => f == s.Menu || !f.Visible)), 30);
		}

		static void Tap24Hours(Dialog step1)
		{
			step1.Do(() => Tap(step1.Control<CheckBox>("On24")));
		}

		/// <summary>
		/// Clicks a control the way a user does: a check box toggles and its Click handler runs.
		/// </summary>
		static void Tap(Control c)
		{
			// OnClick is protected, so it is called by reflection; this also works for Labels and
			// CheckBoxes, which have no PerformClick.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// The value of a key of the stand-in's data file.
		/// </summary>
		static string Value(string data, string key)
		{
			// Matches up to an optional carriage return. A missing key gives an empty string,
			// which the clock check after a second programming relies on.
			return Regex.Match(data, "(?m)^" + key + "=(.*?)\r?$").Groups[1].Value;
		}

		/// <summary>
		/// The stand-in's clock is the device time the program sent when it programmed it.
		/// </summary>
		static void AssertClock(DateTime expected, string data)
		{
			DateTime clock = DateTime.ParseExact(Value(data, "clock"), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
			// The clock is sent to the minute and before the expected time is taken, so the window
			// allows two minutes behind and one ahead.
			Assert.InRange(clock, expected.AddMinutes(-2), expected.AddMinutes(1));
		}
	}
}
