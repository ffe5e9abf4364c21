using System;
using System.IO;
using System.Windows.Forms;

namespace LanriMex
{
    public partial class MainMenu : Form
    {
        private void convertData_Click(object sender, EventArgs e)
        {
            // Shared stop flag: set when the test open fails, when a branch finds the input empty,
            // and when a loop reads past the last record; every branch and every loop below tests
            // it. Because it is still true after a loop ends, no later branch can run in the same
            // click.
            bool eof = false;
            String line, output, prevOutput, latitudeText;
            // jday is the day of the year read from indexes 3 to 5; daysBeforeMonth is used only
            // by conversion 1, to turn jday into a day of the month.
            int year, jday, hour, daysBeforeMonth, day;
            String month, monthText;
            // The minute stays a string so a value such as "05" keeps its leading zero in the
            // descriptions, while the hour is parsed to a number and loses it.
            String minute;
            String longitudeText;
            // Used only by conversion 1, which decides leap years from the two-digit year.
            Boolean leapYearFlag;
            var blockNum = 0;

            // An empty name is what keeps the catch below from showing its error after a cancelled
            // dialog.
            String fileName = "";
            ulong altitude = 0;

            // When the dialog is cancelled these defaults remain; conversion number 0 matches no
            // branch below, so nothing is written.
            int conversionType = 0;
            DataConversion menu = new DataConversion();


            if (menu.ShowDialog(this) == DialogResult.OK)
            {

                // The returned number selects one of the five branches below; all three values are
                // read before the dialog is disposed.
                conversionType = menu.GetConversion();

                fileName = menu.GetFileName();
                // In the placemark branches an altitude above zero adds a Camera element to every
                // point, and zero leaves it out.
                altitude = Convert.ToUInt64(menu.GetAltitude());
            }
            // The dialog is disposed once its values are copied out; nothing below touches it
            // again.
            menu.Dispose();

            eof = false;

            try
            {
                // The file is opened and closed at once only to test that it can be read; each
                // branch reopens it. Any exception here, such as a missing file, is caught below.
                var filereader = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                filereader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The message appears only when a name was given, so a cancel, which leaves
                // fileName empty, ends silently.
                if (fileName != "")
                {
                    MessageBox.Show("File Name error.", "Error");
                }

                // Every branch starts by testing !eof, so setting it here stops all of them.
                eof = true;
            }

            if (!eof && conversionType == 5) // 5 is convert to Google Earth
            {
                // A second reader is opened for the conversion itself.
                var infile = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                line = "";
                // This first line is read and not converted; the loop starts with the line after
                // it.
                line = infile.ReadLine();
                // For an empty file eof is set here, so the loop below is skipped.
                if (line == null)
                {
                    eof = true;
                }
                // The output name is built from characters 1 to 6 of the input name, so fileName
                // must be at least 7 characters long or Substring throws. For example, an input
                // name "A123456xyz" on day 45 at 9:05 gives "O12345645-905.kml". The minute is
                // zero-padded, so two different times give different names. The second argument,
                // false, overwrites any existing file with that name.
                var outfile = new StreamWriter(
                    "C:\\Northwind Labs\\GPS\\O" + fileName.Substring(1, 6)
                    + Convert.ToString(DateTime.Now.DayOfYear) + "-" + Convert.ToString(DateTime.Now.Hour) +
                    DateTime.Now.Minute.ToString("00") + ".kml", false, System.Text.Encoding.ASCII);

                // The header opens the kml, Document and Folder elements that the end-of-input
                // step closes, and defines the point style. ASCII text is also valid UTF-8, so the
                // declared encoding matches what the writer produces.
                output = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
                output = output + "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
                output = output + "<Document>\r\n";
                output = output + "<Folder id=\"Tracks\">\r\n";
                // Every placemark's styleUrl #bendigo points at this id; renaming one means
                // renaming the other.
                output = output + "<Style id=\"bendigo\">\r\n";
                output = output + "<BalloonStyle>\r\n";
                // $[description] makes each balloon show the placemark's own description text.
                output = output + "<text>$[description]</text>\r\n";
                output = output + "</BalloonStyle>\r\n";
                output = output + "<IconStyle>\r\n";
                output = output + "<color>ff00ff00</color>\r\n";
                output = output + "<scale>0.7</scale>\r\n";
                output = output + "<Icon>\r\n";
                output = output + "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
                output = output + "</Icon>\r\n";
                output = output + "</IconStyle>\r\n";
                output = output + "</Style>\r\n";
                outfile.Write(output);
                output = "";

                // Each pass reads one line and either finishes the file or, for a line with '2' at
                // index 13, writes one placemark; any other line is skipped without output.
                while (eof != true)
                {
                    line = "";
                    // prevOutput is assigned here but never read in this branch. Only the track-line
                    // branch uses it.
                    prevOutput = output;
                    line = infile.ReadLine();
                    // Input ends at the first null or empty line, so records after a blank line
                    // are never read.
                    if (line is null || line == "")
                    {
                        // These closing tags match the Folder, Document and kml elements opened in
                        // the header; the writer is closed, and so flushed, only on this path.
                        output = "</Folder>\r\n";
                        output = output + "</Document>\r\n";
                        output = output + "</kml>\r\n";
                        outfile.Write(output);

                        eof = true;
                        infile.Close();
                        outfile.Close();
                        MessageBox.Show("File Conversion Finished. Resulting file has a filename beginning with the letter O.", "Done");
                    }
                    else if (line.Substring(13, 1) == "2")
                    {
                        output = "";
                        // A hemisphere letter S or N at index 38 selects the numeric path, which
                        // builds decimal degrees; any other character selects the text path, which
                        // copies the coordinate columns as they are. A line on the numeric path
                        // must be at least 52 characters long, since index 51 is read; one on the
                        // text path needs 50.
                        if (line.Substring(38, 1) == "S" || line.Substring(38, 1) == "N")
                        {
                            // Fields sit at fixed offsets: two-digit year at 0 and 1, day of the
                            // year at 3 to 5, hour at 7 and 8, minute at 10 and 11, block number
                            // at 22 to 26.
                            year = Convert.ToInt16(line.Substring(0, 2));
                            jday = Convert.ToInt16(line.Substring(3, 3));
                            // The year passed on is the value as parsed, so "09" arrives as 9.
                            month = getMonthFromJday(jday, year);
                            day = getDayOfMonthFromJday(jday, year);
                            hour = Convert.ToInt16(line.Substring(7, 2));
                            minute = line.Substring(10, 2);
                            // Convert.ToInt16 limits the block field to 32767; a larger value
                            // throws OverflowException and a non-numeric one throws
                            // FormatException.
                            blockNum = Convert.ToInt16(line.Substring(22, 5));
                            int dot = line.Substring(40, 10).IndexOf(".");
                            double longitude;
                            // When index 43 holds that first '.', the seven characters from index
                            // 44 are divided by 10000 first. For example, degrees "123", then ".",
                            // then "3000000" give 3000000 / 10000 = 300, and 300 / 60 + 123 = 128.
                            if (line.Substring(43, 1) == "." && dot == 3)
                            {
                                longitude = Convert.ToDouble(line.Substring(44, 7)) / 10000f;

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }
                            else
                            {
                                // Otherwise the seven characters from index 43 are read as minutes
                                // directly. For example, degrees "123" followed by "30.0000" give
                                // 30 / 60 + 123 = 123.5.
                                longitude = Convert.ToDouble(line.Substring(43, 7));

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }

                            // Latitude uses the same rules with two degree digits at 28 and 29 and
                            // the '.' test at index 30. For example, "45" followed by "15.0000"
                            // gives 15 / 60 + 45 = 45.25.
                            int dot2 = line.Substring(28, 9).IndexOf(".");
                            double latitude;
                            if (line.Substring(30, 1) == "." && dot2 == 2)
                            {
                                line.Substring(31, 7);
                                // With '.' at index 30 the digits from 31 are scaled first: "45",
                                // ".", "1200000" give 1200000 / 10000 = 120, and 120 / 60 + 45 =
                                // 47.
                                latitude = Convert.ToDouble(line.Substring(31, 7)) / 10000f;

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }
                            else
                            {
                                latitude = Convert.ToDouble(line.Substring(30, 7));

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }

                            output = "";
                            // Lines inside the description are separated by CRLF; the description
                            // element is closed on the longitude line, which is written only when
                            // index 51 holds W or E.
                            output = output + "<Placemark>\r\n";
                            output = output + "<description>";
                            output = output + "block #" + blockNum.ToString() + "\r\n";
                            output = output + "yr:" + year.ToString() + " month:" + month + " day:" + day.ToString() + "\r\n";
                            output = output + "hr:" + hour.ToString() + " mn:" + minute + "\r\n";

                            // The sign comes from the hemisphere letter, not the number: S and W
                            // give '-', N and E give '+'.
                            if (line.Substring(38, 1) == "S")
                            {
                                output = output + "lat:-" + latitude.ToString() + "\r\n";
                            }
                            if (line.Substring(38, 1) == "N")
                            {
                                output = output + "lat:+" + latitude.ToString() + "\r\n";
                            }
                            if (line.Substring(51, 1) == "W")
                            {
                                output = output + "long:-" + longitude.ToString() + "</description>\r\n";
                            }
                            if (line.Substring(51, 1) == "E")
                            {
                                output = output + "long:+" + longitude.ToString() + "</description>\r\n";
                            }


                            // The Camera is added only for a nonzero dialog altitude; it sits over
                            // this point at that height above the ground, with tilt and heading
                            // fixed at zero.
                            if (altitude > 0)
                            {
                                output = output + "<Camera>\r\n";
                                if (line.Substring(38, 1) == "S")
                                {
                                    output = output + "<latitude>-" + latitude.ToString() + "</latitude>\r\n";
                                }
                                if (line.Substring(38, 1) == "N")
                                {
                                    output = output + "<latitude>+" + latitude.ToString() + "</latitude>\r\n";
                                }
                                if (line.Substring(51, 1) == "W")
                                {
                                    output = output + "<longitude>-" + longitude.ToString() + "</longitude>\r\n";
                                }
                                if (line.Substring(51, 1) == "E")
                                {
                                    output = output + "<longitude>+" + longitude.ToString() + "</longitude>\r\n";
                                }
                                output = output + "<altitude>" + altitude.ToString() + "</altitude>\r\n";
                                output = output + "<tilt>" + (0).ToString() + "</tilt>\r\n";
                                output = output + "<heading>" + (0).ToString() + "</heading>\r\n";
                                // The camera altitude is taken relative to the ground.
                                output = output + "<altitudeMode>relativeToGround</altitudeMode>\r\n";
                                output = output + "</Camera>\r\n";
                            }

                            // Links the placemark to the style defined in the header.
                            output = output + "<styleUrl>#bendigo</styleUrl>\r\n";
                            output = output + "<Point>\r\n";
                            // KML coordinates run longitude, latitude, height, so the W/E sign and
                            // longitude come first and the height is fixed at 0.000. For example,
                            // W 123.5 and N 45.25 give "-123.5,+45.25,0.000".
                            output = output + "<coordinates>";
                            if (line.Substring(51, 1) == "W")
                            {
                                output = output + "-";
                            }
                            if (line.Substring(51, 1) == "E")
                            {
                                output = output + "+";
                            }
                            output = output + longitude.ToString() + ",";
                            if (line.Substring(38, 1) == "S")
                            {
                                output = output + "-";
                            }
                            if (line.Substring(38, 1) == "N")
                            {
                                output = output + "+";
                            }
                            output = output + Convert.ToString(latitude) + "," + "0.000";
                            output = output + "</coordinates>\r\n";
                            output = output + "</Point>\r\n";
                            output = output + "</Placemark>\r\n";
                            outfile.Write(output);
                        }
                        else //if N/A values
                        {
                            // With no hemisphere letter the coordinates are not parsed; month and
                            // day are still derived from the day of the year.
                            year = Convert.ToInt16(line.Substring(0, 2));
                            jday = Convert.ToInt16(line.Substring(3, 3));
                            month = getMonthFromJday(jday, year);
                            day = getDayOfMonthFromJday(jday, year);
                            hour = Convert.ToInt16(line.Substring(7, 2));
                            minute = line.Substring(10, 2);
                            blockNum = Convert.ToInt16(line.Substring(22, 5));
                            // A '-' at index 39 is kept by copying eleven characters from 39;
                            // otherwise ten characters from 40 are taken, leaving index 39 out.
                            // Latitude follows the same rule at index 28, with ten or nine
                            // characters.
                            if (line.Substring(39, 1) == "-")
                            {
                                longitudeText = line.Substring(39, 11);
                            }
                            else
                            {
                                longitudeText = line.Substring(40, 10);
                            }
                            if (line.Substring(28, 1) == "-")
                            {
                                latitudeText = line.Substring(28, 10);
                            }
                            else
                            {
                                latitudeText = line.Substring(29, 9);
                            }

                            output = "";
                            output = output + "<Placemark>\r\n";
                            output = output + "<description>";
                            output = output + "block #" + blockNum.ToString() + "\r\n";
                            output = output + "yr:" + year.ToString() + " month:" + month + " day:" + day.ToString() + "\r\n";
                            output = output + "hr:" + hour.ToString() + " mn:" + minute + "\r\n";
                            output = output + "lat:" + latitudeText + "\r\n";
                            output = output + "long:" + longitudeText + "</description>\r\n";

                            output = output + "<styleUrl>#bendigo</styleUrl>\r\n";
                            output = output + "<Point>\r\n";
                            output = output + "<coordinates>";
                            // The coordinates repeat the same text slices in longitude, latitude
                            // order; they are not trimmed, so any spaces inside the slices are
                            // written too.
                            if (line.Substring(39, 1) == "-")
                            {
                                output = output + line.Substring(39, 11) + ",";
                            }
                            else
                            {
                                output = output + line.Substring(40, 10) + ",";
                            }
                            if (line.Substring(28, 1) == "-")
                            {
                                output = output + line.Substring(28, 10) + "," + "0.000";
                            }
                            else
                            {
                                output = output + line.Substring(29, 9) + "," + "0.000";
                            }
                            output = output + "</coordinates>\r\n";
                            output = output + "</Point>\r\n";
                            output = output + "</Placemark>\r\n";
                            outfile.Write(output);
                        }

                    }
                }

            }



            // Same as conversion 5 except that the description shows the day of the year as "jd:"
            // instead of month and day, so the month helpers are not called.
            if (!eof && conversionType == 4) // 4 is convert to Google Earth with julian days
            {
                var infile = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                line = "";

                // The first line is skipped as in conversion 5, and an empty file sets eof so the
                // loop is skipped.
                line = infile.ReadLine();

                if (line is null)
                {
                    eof = true;
                }

                // Same name pattern as conversion 5, so conversions 5, 4 and 3 of one input within
                // the same minute share a file name.
                var outfile = new StreamWriter(

                    "C:\\Northwind Labs\\GPS\\O" + fileName.Substring(1, 6) +
                    Convert.ToString(DateTime.Now.DayOfYear) + "-" + Convert.ToString(DateTime.Now.Hour) +
                    DateTime.Now.Minute.ToString("00") + ".kml", false, System.Text.Encoding.ASCII);

                output = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
                output = output + "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
                output = output + "<Document>\r\n";
                output = output + "<Folder id=\"Tracks\">\r\n";
                output = output + "<Style id=\"bendigo\">\r\n";
                output = output + "<BalloonStyle>\r\n";
                output = output + "<text>$[description]</text>\r\n";
                output = output + "</BalloonStyle>\r\n";
                output = output + "<IconStyle>\r\n";
                output = output + "<color>ff00ff00</color>\r\n";
                output = output + "<scale>0.7</scale>\r\n";
                output = output + "<Icon>\r\n";
                output = output + "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
                output = output + "</Icon>\r\n";
                output = output + "</IconStyle>\r\n";
                output = output + "</Style>\r\n";
                outfile.Write(output);
                output = "";

                // The loop, its end test on null or empty lines and its selection on index 13
                // match conversion 5.
                while (eof != true)
                {
                    line = "";
                    // prevOutput is assigned here but never read in this branch. Only the track-line
                    // branch uses it.
                    prevOutput = output;
                    line = infile.ReadLine();
                    if (line is null || line == "")
                    {
                        output = "</Folder>\r\n";
                        output = output + "</Document>\r\n";
                        output = output + "</kml>\r\n";
                        outfile.Write(output);

                        eof = true;
                        infile.Close();
                        outfile.Close();
                        MessageBox.Show("File Conversion Finished. Resulting file has a filename beginning with the letter O.", "Done");
                    }
                    else if (line.Substring(13, 1) == "2")
                    {
                        output = "";
                        if (line.Substring(38, 1) == "S" || line.Substring(38, 1) == "N")
                        {
                            year = Convert.ToInt16(line.Substring(0, 2));
                            // jday is kept as read, so "045" appears as 45 in the description.
                            jday = Convert.ToInt16(line.Substring(3, 3));

                            hour = Convert.ToInt16(line.Substring(7, 2));
                            minute = line.Substring(10, 2);
                            blockNum = Convert.ToInt16(line.Substring(22, 5));
                            // Longitude and latitude use the same column rules as conversion 5 and
                            // give the same values.
                            int dot = line.Substring(40, 10).IndexOf(".");
                            double longitude;
                            if (line.Substring(43, 1) == "." && dot == 3)
                            {
                                longitude = Convert.ToDouble(line.Substring(44, 7)) / 10000f;

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }
                            else
                            {
                                longitude = Convert.ToDouble(line.Substring(43, 7));

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }

                            int dot2 = line.Substring(28, 9).IndexOf(".");
                            double latitude;
                            if (line.Substring(30, 1) == "." && dot2 == 2)
                            {
                                line.Substring(31, 7);
                                latitude = Convert.ToDouble(line.Substring(31, 7)) / 10000f;

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }
                            else
                            {
                                latitude = Convert.ToDouble(line.Substring(30, 7));

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }

                            output = "";
                            output = output + "<Placemark>\r\n";
                            output = output + "<description>";
                            output = output + "block #" + blockNum.ToString() + "\r\n";
                            // Year and day of the year are written as integers, so "09" and "005"
                            // appear as 9 and 5.
                            output = output + "yr:" + year.ToString() + " jd:" + jday.ToString() + "\r\n";
                            output = output + "hr:" + hour.ToString() + " mn:" + minute + "\r\n";

                            if (line.Substring(38, 1) == "S")
                            {
                                output = output + "lat:-" + latitude.ToString() + "\r\n";
                            }
                            if (line.Substring(38, 1) == "N")
                            {
                                output = output + "lat:+" + latitude.ToString() + "\r\n";
                            }
                            if (line.Substring(51, 1) == "W")
                            {
                                output = output + "long:-" + longitude.ToString() + "</description>\r\n";
                            }
                            if (line.Substring(51, 1) == "E")
                            {
                                output = output + "long:+" + longitude.ToString() + "</description>\r\n";
                            }


                            // As in conversion 5, the Camera depends only on the dialog altitude
                            // being above zero.
                            if (altitude > 0)
                            {
                                output = output + "<Camera>\r\n";
                                if (line.Substring(38, 1) == "S")
                                {
                                    output = output + "<latitude>-" + latitude.ToString() + "</latitude>\r\n";
                                }
                                if (line.Substring(38, 1) == "N")
                                {
                                    output = output + "<latitude>+" + latitude.ToString() + "</latitude>\r\n";
                                }
                                if (line.Substring(51, 1) == "W")
                                {
                                    output = output + "<longitude>-" + longitude.ToString() + "</longitude>\r\n";
                                }
                                if (line.Substring(51, 1) == "E")
                                {
                                    output = output + "<longitude>+" + longitude.ToString() + "</longitude>\r\n";
                                }
                                output = output + "<altitude>" + altitude.ToString() + "</altitude>\r\n";
                                output = output + "<tilt>" + (0).ToString() + "</tilt>\r\n";
                                output = output + "<heading>" + (0).ToString() + "</heading>\r\n";
                                output = output + "<altitudeMode>relativeToGround</altitudeMode>\r\n";
                                output = output + "</Camera>\r\n";
                            }

                            output = output + "<styleUrl>#bendigo</styleUrl>\r\n";
                            output = output + "<Point>\r\n";
                            output = output + "<coordinates>";
                            if (line.Substring(51, 1) == "W")
                            {
                                output = output + "-";
                            }
                            if (line.Substring(51, 1) == "E")
                            {
                                output = output + "+";
                            }
                            output = output + longitude.ToString() + ",";
                            if (line.Substring(38, 1) == "S")
                            {
                                output = output + "-";
                            }
                            if (line.Substring(38, 1) == "N")
                            {
                                output = output + "+";
                            }
                            output = output + Convert.ToString(latitude) + "," + "0.000";
                            output = output + "</coordinates>\r\n";
                            output = output + "</Point>\r\n";
                            output = output + "</Placemark>\r\n";
                            outfile.Write(output);
                        }
                        else // if n/a values
                        {
                            // The text path copies the same coordinate slices as conversion 5,
                            // with the day of the year in place of month and day.
                            year = Convert.ToInt16(line.Substring(0, 2));
                            jday = Convert.ToInt16(line.Substring(3, 3));

                            hour = Convert.ToInt16(line.Substring(7, 2));
                            minute = line.Substring(10, 2);
                            blockNum = Convert.ToInt16(line.Substring(22, 5));
                            if (line.Substring(39, 1) == "-")
                            {
                                longitudeText = line.Substring(39, 11);
                            }
                            else
                            {
                                longitudeText = line.Substring(40, 10);
                            }
                            if (line.Substring(28, 1) == "-")
                            {
                                latitudeText = line.Substring(28, 10);
                            }
                            else
                            {
                                latitudeText = line.Substring(29, 9);
                            }

                            output = "";
                            output = output + "<Placemark>\r\n";
                            output = output + "<description>";
                            output = output + "block #" + blockNum.ToString() + "\r\n";
                            output = output + "yr:" + year.ToString() + " jd:" + jday.ToString() + "\r\n";
                            output = output + "hr:" + hour.ToString() + " mn:" + minute + "\r\n";
                            output = output + "lat:" + latitudeText + "\r\n";
                            output = output + "long:" + longitudeText + "</description>\r\n";

                            output = output + "<styleUrl>#bendigo</styleUrl>\r\n";
                            output = output + "<Point>\r\n";
                            output = output + "<coordinates>";
                            if (line.Substring(39, 1) == "-")
                            {
                                output = output + line.Substring(39, 11) + ",";
                            }
                            else
                            {
                                output = output + line.Substring(40, 10) + ",";
                            }
                            if (line.Substring(28, 1) == "-")
                            {
                                output = output + line.Substring(28, 10) + "," + "0.000";
                            }
                            else
                            {
                                output = output + line.Substring(29, 9) + "," + "0.000";
                            }
                            output = output + "</coordinates>\r\n";
                            output = output + "</Point>\r\n";
                            output = output + "</Placemark>\r\n";
                            outfile.Write(output);
                        }

                    }
                }
            }
            
            // Conversion 3 writes one placemark whose single LineString joins the selected
            // records, in file order, into a track. Its header has no point style and uses another
            // namespace, and its coordinates element is left open for the loop to fill.
            if (!eof && conversionType == 3) // 3 is convert to Google Earth
            {
                var infile = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                line = "";
                // The first line is discarded as in the other KML branches; an empty file sets eof
                // so the loop is skipped.
                line = infile.ReadLine();
                if (line is null)
                {
                    eof = true;
                }
                var outfile = new StreamWriter(
                    "C:\\Northwind Labs\\GPS\\O" + fileName.Substring(1, 6)
                    + Convert.ToString(DateTime.Now.DayOfYear) + "-" + Convert.ToString(DateTime.Now.Hour) +
                    DateTime.Now.Minute.ToString("00") + ".kml", false, System.Text.Encoding.ASCII);

                output = "<?xml version=\"1.0\" standalone=\"yes\"?>\r\n";
                output = output + "<kml xmlns=\"http://earth.google.com/kml/2.2\">\r\n";
                output = output + "<Document>\r\n";
                output = output + "<Folder id=\"Tracks\">\r\n";

                output = output + "<Placemark>\r\n";
                output = output + "<MultiGeometry>\r\n";
                output = output + "<LineString>\r\n";
                // clampToGround puts the track on the terrain, so the 0.000 height in each tuple
                // does not raise it.
                output = output + "<altitudeMode>clampToGround</altitudeMode>\r\n";
                output = output + "<coordinates>";
                outfile.Write(output);
                output = "";

                // Each pass appends at most one "longitude,latitude,0.000" tuple to the open
                // coordinates element, with a space before every tuple but the first and no line
                // breaks.
                while (eof != true)
                {
                    line = "";
                    // After a line is converted, output holds that line's tuple, so prevOutput is
                    // non-empty exactly when an earlier line in this loop has written a tuple.
                    // That lets the space separator go before every tuple except the first. A line
                    // that is skipped leaves output as it is.
                    prevOutput = output;
                    line = infile.ReadLine();
                    if (line == null || line == "")
                    {
                        // This closes the coordinates, LineString, MultiGeometry, Placemark,
                        // Folder, Document and kml elements opened in the header, adding the line
                        // style, an empty snippet and a fixed name; tessellate 1 lets the line
                        // follow the terrain between points.
                        output = "</coordinates>\r\n";
                        output = output + "<tessellate>1</tessellate>\r\n";
                        output = output + "</LineString>\r\n";
                        output = output + "</MultiGeometry>\r\n";
                        output = output + "<Snippet></Snippet>\r\n";
                        output = output + "<Style>\r\n";
                        output = output + "<LineStyle>\r\n";
                        output = output + "<color>FFE600E6</color>\r\n";
                        output = output + "<width>4</width>\r\n";
                        output = output + "</LineStyle>\r\n";
                        output = output + "</Style>\r\n";
                        output = output + "<description><![CDATA[&nbsp;]]></description>\r\n";
                        output = output + "<name><![CDATA[GPS data]]></name>\r\n";
                        output = output + "</Placemark>\r\n";
                        output = output + "</Folder>\r\n";
                        output = output + "</Document>\r\n";
                        output = output + "</kml>\r\n";
                        outfile.Write(output);

                        eof = true;
                        infile.Close();
                        outfile.Close();
                        MessageBox.Show("File Conversion Finished. Resulting file has a filename beginning with the letter O.", "Done");
                    }
                    else if (line.Substring(13, 1) == "2")
                    {
                        // output is cleared only for selected lines, so a skipped line leaves the
                        // last tuple in output and the next tuple still gets its space.
                        output = "";
                        if (line.Substring(38, 1) == "S" || line.Substring(38, 1) == "N")
                        {
                            if (prevOutput != "")
                            {
                                output = output + " ";
                            }

                            // Longitude and latitude use the same column rules as conversion 5.
                            int dot = line.Substring(40, 10).IndexOf(".");
                            double longitude;
                            if (line.Substring(43, 1) == "." && dot == 3)
                            {
                                longitude = Convert.ToDouble(line.Substring(44, 7)) / 10000f;

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }
                            else
                            {
                                longitude = Convert.ToDouble(line.Substring(43, 7));

                                longitude = longitude / 60 + Convert.ToDouble(line.Substring(40, 3));
                            }

                            // Only W adds a sign; E adds none, unlike conversions 5 and 4 which
                            // write '+'. A point at W 123.5, N 45.25 becomes "-123.5,45.25,0.000".
                            if (line.Substring(51, 1) == "W")
                            {
                                output = output + "-";
                            }
                            output = output + longitude.ToString() + ",";

                            int dot2 = line.Substring(28, 9).IndexOf(".");
                            double latitude;
                            if (line.Substring(30, 1) == "." && dot2 == 2)
                            {
                                latitude = Convert.ToDouble(line.Substring(31, 7)) / 10000f;

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }
                            else
                            {
                                latitude = Convert.ToDouble(line.Substring(30, 7));

                                latitude = latitude / 60 + Convert.ToDouble(line.Substring(28, 2));
                            }

                            // Only S adds '-' to the latitude; N adds nothing.
                            if (line.Substring(38, 1) == "S")
                            {
                                output = output + "-";
                            }
                            // The tuple is written at once; output keeps it only for the next
                            // pass's separator test.
                            output = output + Convert.ToString(latitude) + "," + "0.000";
                            outfile.Write(output);
                        }
                        else
                        {
                            // The text path uses the same separator rule and the same copied
                            // slices as conversion 5's text path.
                            if (prevOutput != "")
                            {
                                output = output + " ";
                            }
                            if (line.Substring(39, 1) == "-")
                            {
                                output = output + line.Substring(39, 11) + ",";
                            }
                            else
                            {
                                output = output + line.Substring(40, 10) + ",";
                            }
                            if (line.Substring(28, 1) == "-")
                            {
                                output = output + line.Substring(28, 10) + "," + "0.000";
                            }
                            else
                            {
                                output = output + line.Substring(29, 9) + "," + "0.000";
                            }
                            outfile.Write(output);
                        }
                    }
                }
            }

            // Conversion 2 copies each line with '2' at index 13 unchanged into a text file under
            // a fixed header; it uses neither the dialog altitude nor the coordinate parsing.
            if (!eof && conversionType == 2) // 2 is full conversion
            {
                var infile = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                line = "";
                output = "";
                // The first line is read and dropped; an empty file sets eof so the loop is
                // skipped.
                line = infile.ReadLine();
                if (line == null)
                {
                    eof = true;
                }
                // The name depends only on the day of the year, hour and minute, not on the input
                // name, and replaces any file of that name. For example, day 10 at 1:05 gives
                // "OUTPUT10-105.txt" and at 10:05 gives "OUTPUT10-1005.txt".
                var outfile = new StreamWriter(
                    "C:\\Northwind Labs\\GPS\\OUTPUT" + Convert.ToString(DateTime.Now.DayOfYear) +
                    "-" + Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, System.Text.Encoding.ASCII);
                // The header is written as it stands; records below are copied without splitting,
                // so their fields are not checked against it.
                outfile.Write("Year,JulianDay,Hour,Minute,Status,Activity,Temperature,Latitude,Longitude,HDOP,NumSats,FixTime,2D/3D");
                outfile.Write("\r\n");

                while (eof != true)
                {
                    line = "";
                    output = "";
                    line = infile.ReadLine();
                    // Only null ends this loop; an empty line reaches Substring(13, 1), so every
                    // line before the end must be at least 14 characters long.
                    if (line == null)
                    {
                        eof = true;
                        infile.Close();
                        outfile.Close();
                        MessageBox.Show("File Conversion Finished. Resulting file has a filename beginning with the word OUTPUT.", "Done");
                    }
                    else if (line.Substring(13, 1) == "2")
                    {
                        // The whole record is copied, followed by CRLF.
                        outfile.Write(line);
                        outfile.Write("\r\n");
                    }
                }

            }
            // Conversion 1 rewrites every line after the first, whatever index 13 holds, replacing
            // the day of the year with a month and a day of the month.
            if (!eof && conversionType == 1) // 1 is convert to yy,month,day
            {
                var infile = new StreamReader("C:\\Northwind Labs\\GPS\\" + fileName + ".txt");
                line = "";
                output = "";

                // The first line is dropped and the second is the first record converted; if the
                // file ends before it, eof is set and the loop is skipped.
                line = infile.ReadLine();
                line = infile.ReadLine();

                if (line == null)
                {
                    eof = true;
                }

                // Same name pattern as conversion 2, so the two replace each other's output within
                // the same minute.
                var outfile = new StreamWriter(
                    "C:\\Northwind Labs\\GPS\\OUTPUT" + Convert.ToString(DateTime.Now.DayOfYear) +
                    "-" + Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, System.Text.Encoding.ASCII);
                outfile.Write(
                    "Year,Month,Day,Hour,Minute,Status,Activity,Temperature,BlockNumber,Latitude,Longitude,HDOP,NumSats,FixTime,2D/3D");
                outfile.Write("\r\n");





                while (eof != true)
                {

                    // Each line must be at least 7 characters long: the year at 0 and 1 and the
                    // day of the year at 3 to 5 are parsed, and everything from index 7 on is
                    // kept.
                    year = Convert.ToInt16(line.Substring(0, 2));
                    jday = Convert.ToInt16(line.Substring(3, 3));
                    // Cutting the first seven characters removes the year and day fields, so the
                    // written line carries the new date followed by the record from the hour on.
                    line = line.Substring(7, line.Length - 7);
                    leapYearFlag = false;
                    // Leap years are two-digit years divisible by 4, so 00, 04 and 08 count as
                    // leap years.
                    if (year % 4 == 0) // if %4 =0, leap year
                    {
                        leapYearFlag = true;
                    }
                    // daysBeforeMonth is the number of days before the start of the month that jday
                    // falls in, and monthText is that month as a two-digit string. The checks go
                    // up in order, so the last one that is true wins. For example, jday 75 in a
                    // leap year is greater than 60 but not 91, so it gives month "03" and day 75 -
                    // 60 = 15.
                    daysBeforeMonth = 0;
                    monthText = "01";
                    // convert jday to calender month and day
                    if (leapYearFlag)
                    {
                        if (jday > 31)
                        {
                            daysBeforeMonth = 31;
                            monthText = "02";
                        }
                        if (jday > 60)
                        {
                            daysBeforeMonth = 60;
                            monthText = "03";
                        }
                        if (jday > 91)
                        {
                            daysBeforeMonth = 91;
                            monthText = "04";
                        }
                        if (jday > 121)
                        {
                            daysBeforeMonth = 121;
                            monthText = "05";
                        }
                        if (jday > 152)
                        {
                            daysBeforeMonth = 152;
                            monthText = "06";
                        }
                        if (jday > 182)
                        {
                            daysBeforeMonth = 182;
                            monthText = "07";
                        }
                        if (jday > 213)
                        {
                            daysBeforeMonth = 213;
                            monthText = "08";
                        }
                        if (jday > 244)
                        {
                            daysBeforeMonth = 244;
                            monthText = "09";
                        }
                        if (jday > 274)
                        {
                            daysBeforeMonth = 274;
                            monthText = "10";
                        }
                        if (jday > 305)
                        {
                            daysBeforeMonth = 305;
                            monthText = "11";
                        }
                        if (jday > 335)
                        {
                            daysBeforeMonth = 335;
                            monthText = "12";
                        }
                    }
                    // The common-year bounds are one lower from March on, because February has 28
                    // days. For example, jday 60 is greater than 59, giving month "03" and day 60
                    // - 59 = 1.
                    if (!leapYearFlag)
                    {
                        if (jday > 31)
                        {
                            daysBeforeMonth = 31;
                            monthText = "02";
                        }
                        if (jday > 59)
                        {
                            daysBeforeMonth = 59;
                            monthText = "03";
                        }
                        if (jday > 90)
                        {
                            daysBeforeMonth = 90;
                            monthText = "04";
                        }
                        if (jday > 120)
                        {
                            daysBeforeMonth = 120;
                            monthText = "05";
                        }
                        if (jday > 151)
                        {
                            daysBeforeMonth = 151;
                            monthText = "06";
                        }
                        if (jday > 181)
                        {
                            daysBeforeMonth = 181;
                            monthText = "07";
                        }
                        if (jday > 212)
                        {
                            daysBeforeMonth = 212;
                            monthText = "08";
                        }
                        if (jday > 243)
                        {
                            daysBeforeMonth = 243;
                            monthText = "09";
                        }
                        if (jday > 273)
                        {
                            daysBeforeMonth = 273;
                            monthText = "10";
                        }
                        if (jday > 304)
                        {
                            daysBeforeMonth = 304;
                            monthText = "11";
                        }
                        if (jday > 334)
                        {
                            daysBeforeMonth = 334;
                            monthText = "12";
                        }
                    }
                    // The year is written as parsed, so "09" becomes 9, while the month is two
                    // digits and a day below 10 gets a leading zero. For example, year "09" and
                    // jday 5 give "9,01,05,".
                    output = Convert.ToString(year) + "," + monthText + ",";
                    if (jday - daysBeforeMonth < 10)
                    {
                        output = output + "0";
                    }
                    output = output + Convert.ToString(jday - daysBeforeMonth) + ",";
                    outfile.Write(output);
                    // The date part ends with a comma, so the kept tail follows it directly with
                    // its own separators.
                    outfile.Write(line);
                    outfile.Write("\r\n");

                    line = "";
                    output = "";

                    // The next line is read at the bottom because the first record was read before
                    // the loop; on null the files are closed and the loop ends. An empty line does
                    // not end it and must still meet the length rule above.
                    line = infile.ReadLine();
                    if (line == null)
                    {
                        eof = true;
                        infile.Close();
                        outfile.Close();
                        MessageBox.Show("File Conversion Finished. Resulting file has a filename beginning with the word OUTPUT.", "Done");
                    }

                }


            }
        }
    }
}
