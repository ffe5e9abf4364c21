/*
 * Tests the data-conversion dialog end to end: each test downloads a logger's data in one format,
 * converts it into each output type, and checks the text that was written. Convert clears earlier
 * output, fills the dialog through Choose, waits for the finished message and reads the single
 * output file. Tuples pulls a track's coordinate tuples out of the KML. Download, Single, Line and
 * Near come from DownloadTests through the static using.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static LanriMex.Tests.DownloadTests;

namespace LanriMex.Tests
{
	public class ConvertTests
	{
		[Fact]
		public void ConvertsADegreesAndMinutesDownloadToDatesATrackAndPointsWithACamera()
		{
			using (Session s = new Session("W501"))
			{
				Download(s, "DownloadData", "format1");
				string file = Path.GetFileNameWithoutExtension(Single(s, "D104233B1_*.txt"));

				// Fields 9 and 10 hold latitude degrees and minutes, and fields 11 and 12 hold
				// longitude; Minutes joins each pair before the comparison.
				string[] fix = Line(Convert(s, 1, file), "25,03,01,11,00,2,");
				Near(Lat, Minutes(fix[9], fix[10]));
				Near(Lon, Minutes(fix[11], fix[12]));

				string[] track = Tuples(Convert(s, 3, file));
				Assert.Equal(5, track.Length);
				// KML lists longitude before latitude, so the indexes are the reverse of those in
				// the fix line.
				Near(Lon, track[0].Split(',')[0]);
				Near(Lat, track[0].Split(',')[1]);

				// This type takes the file name with its extension. The altitude of 1500 must
				// reach the point with the relativeToGround mode.
				string points = Convert(s, 5, file + ".txt", 1500);
				Assert.Contains("yr:25 month:", points);
				Assert.Contains("hr:11 mn:00", points);
				Near(Lat, Between(points, "<latitude>", "</latitude>"));
				Near(Lon, Between(points, "<longitude>", "</longitude>"));
				Assert.Contains("<altitude>1500</altitude>", points);
				Assert.Contains("<altitudeMode>relativeToGround</altitudeMode>", points);
			}
		}

		[Fact]
		public void ConvertsASignedDecimalDownloadToFixLinesATrackAndJulianDayPoints()
		{
			using (Session s = new Session("W500", W500))
			{
				Download(s, "DownloadData", "format2");
				string file = Single(s, "D104233B1_*.txt");
				string name = Path.GetFileNameWithoutExtension(file);

				string lines = Convert(s, 2, name);
				Assert.Contains(string.Join(",", Line(file, "25,060,11,00,2,")), lines);
				// The output has one line more than the five track tuples. RemoveEmptyEntries
				// keeps a trailing line break from counting as a line.
				Assert.Equal(1 + 5, lines.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries).Length);

				string points = Convert(s, 4, name);
				Assert.Contains("yr:25 jd:60", points);
				string[] point = Between(points, "<coordinates>", "</coordinates>").Split(',');
				Near(Lon, point[0]);
				Near(Lat, point[1]);

				string[] track = Tuples(Convert(s, 3, name));
				Assert.Equal(5, track.Length);
				Near(Lon, track[0].Split(',')[0]);
			}
		}


		[Fact]
		public void ConversionOfAMissingFileSaysSo()
		{
			using (Session s = new Session())
			{
				Choose(s, 1, "D104233B1_60-1200", 0);
				Assert.Equal("File Name error.", Answer(s, "Error"));
				// A failed conversion must leave no output file behind.
				Assert.Empty(s.GpsFiles("O*"));
			}
		}

		/// <summary>The coordinate tuples of a track, which KML separates by white space.</summary>
		static string[] Tuples(string kml)
		{
			// Splitting on every white-space character and dropping empty entries allows for
			// indentation and line breaks. Each tuple must have three fields: longitude, latitude
			// and altitude.
			string[] track = Between(kml, "<coordinates>", "</coordinates>").Split(new[] { ' ', '\r', '\n', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			Assert.All(track, t => Assert.Equal(3, t.Split(',').Length));
			return track;
		}

		static void Choose(Session s, int type, string file, int altitude)
		{
			s.Click("convertData");
			Dialog d = s.Next();
			Assert.IsType<DataConversion>(d.Form);
			d.Do(() =>
			{
				d.Control<RadioButton>("type" + type).Checked = true;
				d.Control<TextBox>("fileName").Text = file;
				d.Control<NumericUpDown>("altitude").Value = altitude;
			});
			d.Click("OK");
		}

		/// <summary>Converts a file of the data folder; returns the output's text.</summary>
		static string Convert(Session s, int type, string file, int altitude = 0)
		{
			// Earlier outputs are removed so that Single finds only this conversion's file.
			// Without this, a test's second conversion would see two files.
			foreach (string f in s.GpsFiles("O*")) File.Delete(f);
			Choose(s, type, file, altitude);
			Assert.StartsWith("File Conversion Finished.", Answer(s, "Done"));
			// Types 1 and 2 write OUTPUT*.txt, and types 3 to 5 write KML.
			return File.ReadAllText(Single(s, type < 3 ? "OUTPUT*.txt" : "O104233*.kml"));
		}
	}
}
