/*
 * Checks what the main menu does by itself: the data folder and logger list it writes at start,
 * the port it picks, the Diagnostics button that depends on the model, Help, and Exit.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void StartMakesTheDataFolderFillsTheListAndSelectsTheStandInsPort()
		{
			using (Session s = new Session())
			{
				// Session start has already written the list, and its first entry is also the
				// first item of gpsCollarID.
				string list = Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS", "GpsLoggerList.xml");
				Assert.Contains("<LoggerID>New Logger Program</LoggerID>", File.ReadAllText(list));
				Assert.Equal("New Logger Program", s.Get(() => s.Field<ComboBox>("gpsCollarID").Items[0]));
				// The pty that the collar process listens on is picked as the port.
				Assert.Equal("/dev/ttyUSB0", s.Get(() => s.Field<ComboBox>("SerPort").Text));
			}
		}

		[Fact]
		public void StartWritesTheLoggerListAgainWhenOnlyItIsMissing()
		{
			// Only the folder exists before start, and the list file must still be written into
			// it.
			using (Session s = new Session(setup: t => Directory.CreateDirectory(Path.Combine(t.Gps, "GPS_LOGGER_PROGRAMS"))))
			{
				Assert.Contains("<LoggerID>New Logger Program</LoggerID>", File.ReadAllText(Path.Combine(s.Gps, "GPS_LOGGER_PROGRAMS", "GpsLoggerList.xml")));
				Assert.Equal("New Logger Program", s.Get(() => s.Field<ComboBox>("gpsCollarID").Items[0]));
			}
		}

		[Fact]
		public void DiagnosticsIsOfferedForTheW501Only()
		{
			using (Session s = new Session("W501"))
			{
				Assert.True(s.Get(() => s.Field<Button>("Diagnostics").Visible));
				s.Do(() => s.Field<ComboBox>("ProductModel").Text = "W500");
				Assert.False(s.Get(() => s.Field<Button>("Diagnostics").Visible));
			}
		}

		[Fact]
		public void HelpOpensTheMainMenuHelp()
		{
			using (Session s = new Session())
			{
				s.Click("Help");
				Dialog help = s.Next();
				Assert.IsType<HelpMainMenu>(help.Form);
				help.Reply(DialogResult.Cancel);
				// Cancelling Help must hide it and enable the menu again.
				Session.Until(() => s.Get(() => !help.Form.Visible && s.Menu.Enabled), 10);
			}
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			using (Session s = new Session())
			{
				s.Click("ExitButton");
				Session.Until(() => s.Ended, 10);
			}
		}
	}
}
