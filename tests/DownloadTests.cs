/*
 * Runs each download path of the program end to end. A Session starts the program against a collar
 * process whose data file the given function may edit, and Choose answers the Download dialog.
 * Answer then reads the closing message box and waits for the click handler to return, so the
 * output files in the GPS folder are closed by then. Single, Line and Between read those files,
 * and Minutes and Near compare coordinates with Lat and Lon.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
	public class DownloadTests
	{
		// The stand-in's first stored fix, device time 2025-03-01 16:00 (day 060), zone 05: the
		// program writes it at 11:00.
		internal const double Lat = 45.501250, Lon = -75.118700;
		/// <summary>
		/// Makes the collar report W500 by rewriting its model line, and it composes with other
		/// edits, as in NoFixes(W500(t)).
		/// </summary>
		internal static readonly Func<string, string> W500 = t => t.Replace("model=W501", "model=W500");
		/// <summary>
		/// Drops every fix= line, which leaves a collar with nothing stored.
		/// </summary>
		static readonly Func<string, string> NoFixes = t => string.Join("\n", t.Split('\n').Where(l => !l.StartsWith("fix=")));

		[Fact]
		public void W501DownloadWritesDegreesAndMinutesWithTheHourShiftedByTheZone()
		{
			using (Session s = new Session("W501"))
			{
				Assert.Contains("Gps Logger 104233, Download Complete.", Download(s, "DownloadData", "format1"));
				// The line is found by its date: 25, day 060, 11:00, which is the stored 16:00
				// shifted by the zone.
				string[] fix = Line(Single(s, "D104233B1_*.txt"), "25,060,11,00,2,");
				Assert.Equal("N", fix[9]);
				Assert.Equal("W", fix[11]);
				// Format1 writes degrees and minutes plus a hemisphere letter, and Minutes folds
				// them back into signed degrees.
				Near(Lat, Minutes(fix[8], fix[9]));
				Near(Lon, Minutes(fix[10], fix[11]));
			}
		}

		[Fact]
		public void W500DownloadWritesSignedDecimalDegreesAndAKml()
		{
			using (Session s = new Session("W500", W500))
			{
				Assert.Contains("Gps Logger 104233, Download Complete.", Download(s, "DownloadData", "format2"));
				string[] fix = Line(Single(s, "D104233B1_*.txt"), "25,060,11,00,2,");
				// Format2 writes signed decimal degrees, so latitude and longitude take fields 8
				// and 9.
				Near(Lat, fix[8]);
				Near(Lon, fix[9]);
				Assert.Equal("0123", fix[10]);
				string kml = File.ReadAllText(Single(s, "D104233*.kml"));
				Assert.Contains("hr:11 mn:00", kml);
				// KML coordinates run longitude first, then latitude.
				string[] point = Between(kml, "<coordinates>", "</coordinates>").Split(',');
				Near(Lon, point[0]);
				Near(Lat, point[1]);
				Assert.EndsWith("</kml>\r\n", kml);
			}
		}

		[Fact]
		public void W501DumpWritesEveryStoredRecordInDeviceTime()
		{
			using (Session s = new Session("W501"))
			{
				Assert.Contains("Download Complete.", Download(s, "DownloadData", "format3"));
				// Dump*.txt also matches the DumpRaw file, so that file is excluded; the dump
				// keeps device time, 16:00, with no zone shift.
				string[] fix = Line(Single(s, "Dump*.txt", "DumpRaw"), "25,060,16,00,2,");
				Near(Lat, fix[8]);
				Near(Lon, fix[9]);
				Assert.Contains("0,60,16,0,192,", File.ReadAllText(Single(s, "DumpRaw*.txt")));
			}
		}

		[Fact]
		public void W500DumpWritesEveryStoredRecordInDeviceTime()
		{
			using (Session s = new Session("W500", W500))
			{
				Assert.Contains("Download Complete.", Download(s, "DownloadData", "format3"));
				string dump = File.ReadAllText(Single(s, "Dump*.txt"));
				Near(Lat, Line(dump, "25,060,16,00,2,")[8]);
				// Five lines have 2 as their fifth field; the length check keeps lines with fewer
				// fields, such as a blank last line, from throwing.
				Assert.Equal(5, dump.Split('\n').Count(l => l.Split(',').Length > 4 && l.Split(',')[4] == "2"));
			}
		}


		[Fact]
		public void W500RemoteDownloadFromNewSendsOnlyTheFixesNotYetSent()
		{
			using (Session s = new Session("W500", W500))
			{
				Download(s, "RemoteDownload", "format1", "startAll");
				Assert.Contains("sent=6", s.ReadData());
				string[] fix = Line(Single(s, "D104233B0_*.txt"), "25,060,11,00,2,");
				Near(Lat, Minutes(fix[8], fix[9]));
				Near(Lon, Minutes(fix[10], fix[11]));
				// This fix is added after the first download, one day later at 16:00 device time,
				// so it becomes day 061 at 11:00.
				File.AppendAllText(s.DataFile, "fix=2025-03-02 16:00,192,45.499000,-75.098000,125,1.3,6,30,3,9,12,0.5\n");
				Download(s, "RemoteDownload", "format1", "startNew");
				// Once the file's first line is skipped, startNew must have written only that new
				// fix, and sent must move from 6 to 7.
				string[] added = File.ReadAllLines(Single(s, "D104233B1_*.txt")).Skip(1).Where(l => l.Split(',')[4] == "2").ToArray();
				Assert.StartsWith("25,061,11,00,2,", Assert.Single(added));
				Assert.Contains("sent=7", s.ReadData());
			}
		}

		[Fact]
		public void W501RemoteDownloadWritesSignedDecimalDegreesAndAKml()
		{
			using (Session s = new Session("W501"))
			{
				Assert.Contains("Gps Logger 104233, Download Complete.", Download(s, "RemoteDownload", "format2", "startAll"));
				string[] fix = Line(Single(s, "D104233B0_*.txt"), "25,060,11,00,2,");
				Near(Lat, fix[8]);
				Near(Lon, fix[9]);
				Assert.Contains("<coordinates>-075.1186", File.ReadAllText(Single(s, "D104233*.kml")));
				Assert.Contains("sent=6", s.ReadData());
			}
		}

		[Fact]
		public void W501RemoteResetBySerialNumber()
		{
			using (Session s = new Session("W501"))
			{
				s.Click("RemoteDownload");
				Dialog d = s.Next();
				d.Do(() => d.Control<TextBox>("serNum").Text = "104233");
				d.Click("Reset");
				Assert.Equal("Reset in Gps Logger 104233", Answer(s, "Reset"));
			}
		}

		[Fact]
		public void DownloadOfACollarWithNoDataSaysSo()
		{
			using (Session s = new Session("W501", NoFixes))
			{
				Choose(s, "DownloadData", "format1");
				Assert.Equal("No Data Stored in Gps Logger 104233", Answer(s, "Download Error"));
				Assert.Empty(s.GpsFiles("D*.txt"));
			}
		}

		[Fact]
		public void RemoteDownloadOfACollarWithNoDataSaysSo()
		{
			using (Session s = new Session("W500", t => NoFixes(W500(t))))
			{
				Choose(s, "RemoteDownload", "format1");
				Assert.Equal("No Data Stored in Gps Logger 104233", Answer(s, "Download Error"));
			}
		}

		[Fact]
		public void W500DownloadOfASilentCollarReportsNoResponse()
		{
			using (Session s = new Session("W500", W500))
			{
				// The file is edited after the session has started, yet the download is still
				// expected to see silent=1.
				File.WriteAllText(s.DataFile, s.ReadData().Replace("silent=0", "silent=1"));
				Choose(s, "DownloadData", "format1");
				Assert.Equal("No Response from Gps Logger!", Answer(s, "Communication Error"));
			}
		}

		[Fact]
		public void W501DownloadOfAW500CollarWarnsOfTheModel()
		{
			using (Session s = new Session("W501", W500))
			{
				Choose(s, "DownloadData", "format1");
				Assert.Equal("Gps Logger 104233, FYI the download chosen was not for the W501 model", Answer(s, "Download Complete"));
			}
		}

		[Fact]
		public void W500DownloadCutShortStillClosesItsKml()
		{
			// A download cut short ends in a Timeout Error, yet the KML must still hold a
			// placemark and its closing tag.
			using (Session s = new Session("W500", t => W500(t).TrimEnd('\n') + "\ncut=3\n"))
			{
				Choose(s, "DownloadData", "format2");
				Assert.Equal("Error Downloading from Gps Logger 104233", Answer(s, "Timeout Error"));
				string kml = File.ReadAllText(Single(s, "D104233*.kml"));
				Assert.Contains("<Placemark>", kml);
				Assert.EndsWith("</kml>\r\n", kml);
			}
		}

		[Theory]
		[InlineData("W501", "DownloadData")]
		[InlineData("W500", "DownloadData")]
		[InlineData("W500", "RemoteDownload")]
		[InlineData("W501", "RemoteDownload")]
		public void ALastBlockHoldingTwoFixesEndsTheDownloadWithBothPlacemarks(string model, string button)
		{
			// Adds endinlast=1 and a sixth fix; every model and button pair must then end with six
			// placemarks.
			using (Session s = new Session(model, t => (model == "W500" ? W500(t) : t).TrimEnd('\n') + "\nendinlast=1\nfix=2025-03-02 16:00,192,45.499000,-75.098000,125,1.3,6,30,3,9,12,0.5\n"))
			{
				Assert.Contains("Download Complete.", button == "DownloadData" ? Download(s, button, "format2") : Download(s, button, "format2", "startAll"));
				// Splitting on <Placemark> yields one more piece than there are tags.
				Assert.Equal(6, File.ReadAllText(Single(s, "D104233*.kml")).Split(new[] { "<Placemark>" }, StringSplitOptions.None).Length - 1);
			}
		}

		/// <summary>Clicks a download button and answers its Download dialog with the given choices.</summary>
		internal static void Choose(Session s, string button, params string[] choices)
		{
			s.Click(button);
			Dialog d = s.Next();
			Assert.IsType<Download>(d.Form);
			// Each choice names a radio button, which is set and waited for before the OK click is
			// queued.
			foreach (string c in choices) d.Do(() => d.Control<RadioButton>(c).Checked = true);
			d.Click("OK");
		}

		/// <summary>A download through the dialog; returns the completion message once the files are closed.</summary>
		internal static string Download(Session s, string button, params string[] choices)
		{
			Choose(s, button, choices);
			return Answer(s, "Gps Download");
		}

		/// <summary>
		/// Answers the next message box with OK and waits until the click handler that showed it
		/// has returned: the program writes and closes its files after the message, and a
		/// session closed while the handler still runs keeps its main menu open.
		/// </summary>
		internal static string Answer(Session s, string caption)
		{
			Dialog d = s.Next(120);
			Assert.Equal(caption, d.Caption);
			d.Reply(DialogResult.OK);
			// Reply only queues the result, so the test polls until the box is hidden.
			Session.Until(() => s.Get(() => !d.Form.Visible), 30);
			// The call queued here runs only once the program's thread is back in its message
			// loop, which is after the click handler returns.
			s.Get(() => 0);
			return d.Message;
		}

		internal static string Single(Session s, string pattern, string but = null)
		{
			// Fails unless exactly one found file passes the filter, and returns that file; when
			// but is null every file passes.
			return Assert.Single(s.GpsFiles(pattern), f => but == null || !Path.GetFileName(f).StartsWith(but));
		}

		/// <summary>The fields of the line of a file (or text) that starts with the given text.</summary>
		internal static string[] Line(string fileOrText, string start)
		{
			// A string that names an existing file is read from disk; any other string is searched
			// as text.
			string text = File.Exists(fileOrText) ? File.ReadAllText(fileOrText) : fileOrText;
			string line = text.Split('\n').FirstOrDefault(l => l.StartsWith(start));
			Assert.True(line != null, "no line " + start + " in:\n" + text);
			// Trimming the carriage return lets CRLF files split the same way as LF text.
			return line.TrimEnd('\r').Split(',');
		}

		internal static string Between(string text, string a, string b)
		{
			int i = text.IndexOf(a) + a.Length;
			return text.Substring(i, text.IndexOf(b, i) - i);
		}

		/// <summary>Degrees and minutes, DDDMM.mmmm or DD.MMmmmm, with its N/S/E/W letter, as signed degrees.</summary>
		internal static double Minutes(string value, string hemisphere)
		{
			double v = double.Parse(value, CultureInfo.InvariantCulture);
			// A dot after the fourth character means DDDMM.mmmm, so 07507.1220 gives 75 degrees
			// and 7.122 minutes; otherwise the form is DD.MMmmmm, so 45.300750 gives 45 and
			// 30.075.
			double deg = value.IndexOf('.') > 3 ? Math.Floor(v / 100) : Math.Floor(v);
			double min = value.IndexOf('.') > 3 ? v - deg * 100 : (v - deg) * 100;
			// West and south turn negative: 75 + 7.122/60 = 75.1187, and with W that gives
			// -75.1187.
			return (hemisphere == "S" || hemisphere == "W" ? -1 : 1) * (deg + min / 60);
		}

		/// <summary>A coordinate within float rounding (the collar sends binary32) of the stored one.</summary>
		internal static void Near(double expected, string text)
		{
			Near(expected, double.Parse(text, CultureInfo.InvariantCulture));
		}

		internal static void Near(double expected, double actual)
		{
			// The window is 2e-5 degrees either side, about two metres of latitude.
			Assert.InRange(actual, expected - 2e-5, expected + 2e-5);
		}
	}
}
