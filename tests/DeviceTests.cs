using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
	public class DeviceTests
	{
		[Fact]
		public void WildlinkTestShowsTheVersionTheStandInReports()
		{
			using (Session s = new Session("W500", data => data.Replace("version=103", "version=217")))
			{
				s.Click("testWildlink");
				string message = s.Expect("Success");
				BackAtTheMainMenu(s);
				Assert.Equal("Communication was successful with the wildlink (version 217)", message);
			}
		}

		[Fact]
		public void WildlinkTestWithASilentStandInReportsNoResponse()
		{
			using (Session s = new Session("W500", data => data.Replace("silent=0", "silent=1")))
			{
				s.Click("testWildlink");
				string message = s.Expect("Communication Error");
				BackAtTheMainMenu(s);
				Assert.Equal("No Response from wildlink", message);
			}
		}

		[Fact]
		public void WildlinkTestWithNoPortChosenAsksForOne()
		{
			using (Session s = new Session())
			{
				s.Do(() => s.Field<ComboBox>("SerPort").Text = "");
				s.Click("testWildlink");
				Assert.Equal("Choose a Serial Port to use!", s.Expect("Choose Port"));
				BackAtTheMainMenu(s);
			}
		}

		/// <summary>
		/// The chosen port is gone (a cable unplugged after the scan): the job says so, and the
		/// program goes on with the port chosen again.
		/// </summary>
		[Theory]
		[InlineData("W500", "testWildlink")]
		[InlineData("W500", "EraseData")]
		[InlineData("W501", "EraseData")]
		[InlineData("W501", "Diagnostics")]
		[InlineData("W500", "RemoteReset")]
		[InlineData("W500", "gps")]
		[InlineData("W501", "DownloadData")]
		[InlineData("W500", "RemoteDownload")]
		public void AJobOnAPortThatIsGoneSaysSoAndKeepsTheProgram(string model, string button)
		{
			using (Session s = new Session(model))
			{
				s.DoubleClickLogo();
				s.Do(() => s.Field<ComboBox>("SerPort").Text = "/dev/ttyUSB9");
				if (button == "DownloadData" || button == "RemoteDownload") DownloadTests.Choose(s, button, "format2", "startAll");
				else s.Click(button);
				if (button == "EraseData" || button == "Diagnostics") s.Next().Reply(DialogResult.Yes);
				Assert.StartsWith("Unable to open /dev/ttyUSB9", s.Expect("Port Error", DialogResult.OK, 20));
				BackAtTheMainMenu(s);
				Assert.Null(NextMessageIfAny(s));
				Assert.False(s.Get(() => s.Field<StatusStrip>("status").Visible || s.Field<bool>("diagnosticsConfirmed")));
				s.Do(() => s.Field<ComboBox>("SerPort").Text = "/dev/ttyUSB0");
				s.Click("testWildlink");
				s.Expect("Success");
			}
		}

		[Theory]
		[InlineData("W500", "Erase Complete")]
		[InlineData("W501", "Gps Logger 104233, Erase Complete.")]
		public void EraseConfirmedClearsTheStandInsStoredFixes(string model, string complete)
		{
			using (Session s = new Session(model))
			{
				Assert.Contains("fix=", s.ReadData());
				s.Click("EraseData");
				Dialog confirm = s.Next();
				Assert.IsType<Confirmation>(confirm.Form);
				confirm.Reply(DialogResult.Yes);
				s.Expect("Note");
				string message = s.Expect("Complete");
				BackAtTheMainMenu(s);
				Assert.Equal(complete, message);
				Assert.DoesNotContain("fix=", s.ReadData());
			}
		}

		[Fact]
		public void EraseDeclinedLeavesTheStandInsDataUntouched()
		{
			using (Session s = new Session())
			{
				string before = s.ReadData();
				s.Click("EraseData");
				Dialog confirm = s.Next();
				Assert.IsType<Confirmation>(confirm.Form);
				confirm.Reply(DialogResult.No);
				BackAtTheMainMenu(s);
				// The stand-in answers the next wake only once the erase was not started.
				s.Click("testWildlink");
				s.Expect("Success");
				BackAtTheMainMenu(s);
				Assert.Equal(before, s.ReadData());
			}
		}

		[Fact]
		public void ExitWhileEraseWaitsForTheLoggerEndsTheAttemptAndKeepsTheProgram()
		{
			using (Session s = new Session("W500", data => data.Replace("silent=0", "silent=1")))
			{
				StopEraseWithExit(s);
				string message = s.Expect("Aborting Attempt", DialogResult.OK, 15);
				BackAtTheMainMenu(s);
				Assert.Equal("Communication Attempt Ended", message);
				Assert.False(s.Ended);
				Assert.True(s.Get(() => s.Menu.Visible));
			}
		}

		[Fact]
		public void ARemoteResetAfterAnEraseStoppedByExitIsOnlyAcknowledged()
		{
			using (Session s = new Session("W500", data => data.Replace("silent=0", "silent=1")))
			{
				StopEraseWithExit(s);
				s.Expect("Aborting Attempt", DialogResult.OK, 15);
				Assert.Null(NextMessageIfAny(s));
				File.WriteAllText(s.DataFile, s.ReadData().Replace("silent=1", "silent=0"));
				s.DoubleClickLogo();
				s.Click("RemoteReset");
				s.Expect("Communication Acknowledged");
				Assert.Null(NextMessageIfAny(s));
			}
		}

		[Fact]
		public void ExitWhileRemoteResetPollsEndsTheAttemptOnce()
		{
			using (Session s = new Session("W500", data => data.Replace("silent=0", "silent=1")))
			{
				s.DoubleClickLogo();
				s.Click("RemoteReset");
				Session.Until(() => s.Get(() => s.Field<ToolStripStatusLabel>("labelProgress").Text) == "Connecting to the Gps Logger!", 10);
				s.Click("ExitButton");
				s.Expect("Aborting Attempt", DialogResult.OK, 15);
				Assert.Null(NextMessageIfAny(s));
				Assert.False(s.Ended);
			}
		}



		[Fact]
		public void RemoteResetIsAcknowledged()
		{
			using (Session s = new Session())
			{
				s.DoubleClickLogo();
				s.Click("RemoteReset");
				string message = s.Expect("Communication Acknowledged");
				BackAtTheMainMenu(s);
				Assert.Equal("Logger will reset now. Reset recovery can take some minutes.", message);
			}
		}

		[Fact]
		public void GpsSentencesAreSavedWithTheStandInsSatellites()
		{
			using (Session s = new Session("W500", data => data.Replace("sat=29,22", "sat=31,17")))
			{
				s.DoubleClickLogo();
				s.Click("gps");
				s.Expect("Gps Sentences");
				BackAtTheMainMenu(s);
				string[] files = s.GpsFiles("G*.txt");
				Assert.Single(files);
				Assert.StartsWith("G" + DateTime.Now.DayOfYear + "-", Path.GetFileName(files[0]));
				// The handler closes the file after the box is answered.
				Session.Until(() => new FileInfo(files[0]).Length > 0, 10);
				string text = File.ReadAllText(files[0]);
				Assert.Contains("2,1,07,02,41,05,38,07,44,13,29\r\n", text);
				Assert.Contains("2,2,07,15,35,20,40,31,17\r\n", text);
			}
		}

		[Fact]
		public void DiagnosticsReportsTheStandInsSettingsAndState()
		{
			using (Session s = new Session("W501", data => data.Replace("battery=812", "battery=900").Replace("gps=2", "gps=1")))
			{
				s.Click("Diagnostics");
				Dialog confirm = s.Next();
				Assert.IsType<DiagConfirmation>(confirm.Form);
				confirm.Reply(DialogResult.Yes);
				string report = s.Expect("Diagnostics");
				BackAtTheMainMenu(s);
				Assert.Contains("Collar: 104233 Frequency: 150.123", report);
				Assert.Contains("Vhf (on hour - off hour): 11-23", report);
				Assert.Contains("Mortality Enabled - slow pulse rate - 8 hours", report);
				Assert.Contains("Blocks of data stored: 04", report);
				Assert.Contains("Main Battery Voltage: 3.62\r\n", report);
				Assert.Contains("Gps Test: Gps is communicating correctly but not able to get fix.", report);
			}
		}

		/// <summary>
		/// The voltage keeps its point and two decimals on a machine with a comma decimal culture,
		/// and for a battery count of zero.
		/// </summary>
		[Theory]
		[InlineData("de-DE", "battery=900", "Main Battery Voltage: 3.62\r\n")]
		[InlineData("en-US", "battery=0", "Main Battery Voltage: 0.00 This is LOW!!\r\n")]
		public void DiagnosticsShowsTheVoltageWithTwoDecimals(string culture, string battery, string line)
		{
			using (Session s = new Session("W501", data => data.Replace("battery=812", battery)))
			{
				// Set in the same call as the click: a culture set in a call of its own ends with it.
				s.Do(() =>
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
					s.Field<Button>("Diagnostics").PerformClick();
				});
				s.Next().Reply(DialogResult.Yes);
				string report = s.Expect("Diagnostics");
				BackAtTheMainMenu(s);
				Assert.Contains(line, report);
			}
		}

		/// <summary>
		/// A second click on Diagnostics or gps while the Diagnostics handshake polls starts no
		/// second session on the port: the one report comes, and the buttons work again after it.
		/// </summary>
		[Theory]
		[InlineData("Diagnostics")]
		[InlineData("gps")]
		public void AClickWhileDiagnosticsPollsStartsNoSecondSession(string button)
		{
			using (Session s = new Session("W501", data => data.Replace("silent=0", "silent=1")))
			{
				s.DoubleClickLogo();
				s.Click("Diagnostics");
				s.Next().Reply(DialogResult.Yes);
				Session.Until(() => s.Get(() => s.Field<ToolStripStatusLabel>("labelProgress").Text) == "Swipe magnet to begin.", 10);
				s.Click(button);
				File.WriteAllText(s.DataFile, s.ReadData().Replace("silent=1", "silent=0"));
				s.Expect("Diagnostics", DialogResult.OK, 40);
				Assert.Null(NextMessageIfAny(s));
				Assert.True(s.Get(() => s.Field<Button>("Diagnostics").Enabled && s.Field<Button>("gps").Enabled));
			}
		}

		/// <summary>
		/// Starts a W500 erase, answers its two questions, and clicks Exit while it polls.
		/// </summary>
		static void StopEraseWithExit(Session s)
		{
			s.Click("EraseData");
			s.Next().Reply(DialogResult.Yes);
			s.Expect("Note");
			Session.Until(() => s.Get(() => s.Field<ToolStripStatusLabel>("labelProgress").Text) == "Connecting to the Gps Logger!", 10);
			s.Click("ExitButton");
		}

		/// <summary>
		/// A further message box the program shows within 3 s, answered OK, as "caption: text".
		/// </summary>
		static string NextMessageIfAny(Session s)
		{
			try
			{
				Dialog d = s.Next(3);
				d.Reply(DialogResult.OK);
				return d.Caption + ": " + d.Message;
			}
			catch (TimeoutException)
			{
				return null;
			}
		}

		/// <summary>
		/// Waits until nothing is open over the main menu, so that Session.Dispose can close it:
		/// Mono ignores Close on a form that a message box still holds disabled.
		/// </summary>
		static void BackAtTheMainMenu(Session s)
		{
			Session.Until(() => s.Get(() =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f != s.Menu && f.Visible) return false;
				}
				return true;
			}), 10);
		}
	}
}
