/*
 * Runs serial-port checks against attached devices from the main form. Each of the three click
 * handlers opens a port at 57600 baud through OpenPort, writes a three-character probe and reads
 * replies until a reply ends the loop or a set number of read timeouts pass, then branches on the
 * final value of its timeouts counter to report the result. The diagnostics handler then parses a
 * fixed-order byte stream into a text report, and the gps handler saves ten 64-byte blocks to a
 * file. Those two handlers share the progress controls, status and opengpscom, and disable both
 * buttons while running.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;


namespace LanriMex
{
	public partial class MainMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dispose of the resources which were used by the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; on the finalizer path
			// they are left alone.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			// Runs on both paths so the base Form can release its own resources.
			base.Dispose( disposing );
		}
		#region Test Serial Connection

		/// <summary>
		/// Checks that a wildlink answers on the chosen port by writing "III" and reading one reply
		/// per poll. A reply of 74 is followed by three characters, each turned into its digit
		/// value by subtracting 48, so the characters '0', '1', '2' give version "012". timeouts
		/// ends at 11 on success and below 11 otherwise, which picks the message shown.
		/// </summary>
		private void testWildlink_Click(object sender, System.EventArgs e)
		{
			SerialPort com;
			int timeouts = 0;
			int c = 0;
            string Version = "";
			if (SerPort.Text == "")
			{
				MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
				return;
			}
			
			com = new SerialPort(SerPort.Text, 57600);
			// A 100 ms read timeout keeps each poll short, so ten silent polls take about one
			// second.
			com.ReadTimeout = 100;
			com.WriteTimeout = 30;
			com.DtrEnable = false;
			com.RtsEnable = false;
			com.Handshake = System.IO.Ports.Handshake.None;
			// OpenPort decides whether the port can be used; false ends the handler.
			if (!OpenPort(com)) return;
			
			while (timeouts < 10)
			{
				try
				{
					com.Write("III");
					c = com.ReadChar();
					// Setting timeouts to 11 both ends the loop and marks success for the checks
					// after it.
					if (c == 74)
                    {
                        // Version holds "000" until the first digit read replaces it; if that read
                        // times out, the catch below sees "000" and still counts the exchange as
                        // successful.
                        Version = "000";
                        Version = Convert.ToString(com.ReadChar() - 48);
                        Version += Convert.ToString(com.ReadChar() - 48);
                        Version += Convert.ToString(com.ReadChar() - 48);
						com.DiscardOutBuffer();
						com.ReadTimeout = 1000;
						com.WriteTimeout = 500;
						timeouts = 11;
					}
					// Any other non-zero reply sets 10, ending the loop with the no-response
					// message; a zero reply changes nothing and polling goes on.
					if ((c > 0) && (c != 74))
						timeouts = 10;
				}
				catch (TimeoutException)
				{
					timeouts += 1;
                    if (Version == "000")
                    {
						com.DiscardOutBuffer();
						com.ReadTimeout = 1000;
						com.WriteTimeout = 500;
						timeouts = 11;
					}
				}
			}
			// Below 11 means the loop ended on ten timeouts or on a reply other than 74.
			if (timeouts < 11)
			{
				MessageBox.Show("No Response from wildlink", "Communication Error");
				com.Close();
			}
			if (timeouts == 11)
			{
				MessageBox.Show("Communication was successful with the wildlink (version "+ Version +")", "Success");
				com.Close();
			}
		}
		#endregion

		/// <summary>
		/// Runs the collar self-test report. After a confirmation dialog it writes "LLL" until the
		/// logger answers 'L', then waits for 'G', then reads 76 bytes in a fixed order and shows
		/// them as a report. The final value of timeouts selects the outcome: 2 or 4 for no
		/// response, 5 for the report, 14 or 15 for an aborted attempt.
		/// </summary>
		private void Diagnostics_Click(object sender, System.EventArgs e)
		{
			SerialPort com;
			int c;
			int timeouts = 0;
			// diagnosticsConfirmed is reset to false at the end, so the confirmation is asked on
			// every click.
			if (diagnosticsConfirmed == false)
			{
				DiagConfirmation confirm = new DiagConfirmation();
				confirm.ShowDialog();
				// Only a Yes result sets the flag; any other result leaves it false and the
				// handler does nothing more.
				if (confirm.DialogResult == DialogResult.Yes)
					diagnosticsConfirmed = true;
			}
			if (diagnosticsConfirmed == true)
			{
				if (SerPort.Text == "")
				{
					MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
				}
				else
				{
					com = new SerialPort(SerPort.Text, 57600);
					// Two 15 s read timeouts in stage one give about 30 s to swipe the magnet
					// before the attempt fails.
					com.ReadTimeout = 15000;
					com.WriteTimeout = 500;
					com.DtrEnable = false;
					com.RtsEnable = false;
					com.Handshake = System.IO.Ports.Handshake.None;

					if (!OpenPort(com))
					{
						// Cleared here too because this return skips the reset at the end, so the
						// next click asks again.
						diagnosticsConfirmed = false;
						return;
					}

					status.Visible = true;
					progressBar.Value = 0;
					// Disabled while running, as in gps_Click.
					Diagnostics.Enabled = false;
					gps.Enabled = false;
					
					while (timeouts < 2)
					{
						try
						{
							labelProgress.Text = "Swipe magnet to begin.";
							labelProgress.Visible = true;
							progressBar.Visible = true;
							// Refresh repaints now, since this handler blocks the UI thread
							// between reads.
							this.Refresh();
							// The bar steps up to 100 and then wraps to 0, so it shows activity
							// rather than a fraction done.
							if (progressBar.Value < 100)
							{
								progressBar.PerformStep();
							}
							if (progressBar.Value >= 100)
							{
								progressBar.Value = 0;
							}
							// DoEvents lets other handlers run; one that hides status makes this
							// loop stop.
							Application.DoEvents();
							if (status.Visible == false)
							{
								// 14 ends the loop, but the write and read below still run: a
								// timeout raises it to 15 and an 'L' reply replaces it with 3,
								// which is why 14 and 15 are both tested at the end.
								timeouts = 14;
							}
							com.Write("LLL");	//test con character
							c = com.ReadChar();
							// A reply other than 'L' neither ends the loop nor counts as a
							// timeout, so stray bytes are consumed and polling goes on.
							if (c == 'L')
							{
								com.DiscardOutBuffer();
								timeouts = 3;
							}
						}
						catch (TimeoutException)
						{
							// Two timeouts end stage one with timeouts at 2.
							timeouts += 1;
							labelProgress.Text = "Swipe magnet to begin.";
							labelProgress.Visible = true;
							progressBar.Visible = true;
							this.Refresh();
							if (progressBar.Value < 100)
							{
								progressBar.PerformStep();
							}
							if (progressBar.Value >= 100)
							{
								progressBar.Value = 0;
							}
						}
					}

					if (timeouts == 3)
					{
						timeouts = 0;	//gives new time to start logger after attempted con check
						// Stage two only reads; up to four 15 s timeouts wait for 'G', and other
						// bytes are skipped without counting.
						while (timeouts < 4)
						{
							try
							{
								labelProgress.Text = "Wait for tests to finish.";
								labelProgress.Visible = true;
								progressBar.Visible = true;
								this.Refresh();
								if (progressBar.Value < 100)
								{
									progressBar.PerformStep();
								}
								if (progressBar.Value >= 100)
								{
									progressBar.Value = 0;
								}
								c = com.ReadChar();
								if (c == 'G')
								{
									// 5 ends the loop with the stream positioned just after 'G'.
									timeouts = 5;
								}
							}
							catch (TimeoutException)
							{
								timeouts += 1;
								labelProgress.Text = "Wait for tests to finish.";
								labelProgress.Visible = true;
								progressBar.Visible = true;
								this.Refresh();
								if (progressBar.Value < 100)
								{
									progressBar.PerformStep();
								}
								if (progressBar.Value >= 100)
								{
									progressBar.Value = 0;
								}
							}
						}
						if (timeouts == 5)
						{
							// Every field below is read in a fixed order and count, 76 reads in
							// all; adding or removing a read shifts every later field. A timeout
							// on any of them lands in the catch and shows a generic error.
							try
							{
								#region Collar Setting



								// Each character minus 48 is appended as a decimal number, so a
								// digit character adds one digit and other characters add longer
								// or negative numbers; the six results are concatenated, not
								// summed.
								string CollarNumber = Convert.ToString(com.ReadChar() - 48);
								CollarNumber += Convert.ToString(com.ReadChar() - 48);
								CollarNumber += Convert.ToString(com.ReadChar() - 48);
								CollarNumber += Convert.ToString(com.ReadChar() - 48);
								CollarNumber += Convert.ToString(com.ReadChar() - 48);
								CollarNumber += Convert.ToString(com.ReadChar() - 48);
								if (CollarNumber == "151515151515")
								{
									sn.Visible = true;
									serNum.Visible = true;
								}
								// Frequency is three values, a point, then three more, so the
								// characters 1,5,0,1,2,3 give "150.123".
								string frequency = Convert.ToString(com.ReadChar() - 48);
								frequency += Convert.ToString(com.ReadChar() - 48);
								frequency += Convert.ToString(com.ReadChar() - 48) + ".";
								frequency += Convert.ToString(com.ReadChar() - 48);
								frequency += Convert.ToString(com.ReadChar() - 48);
								frequency += Convert.ToString(com.ReadChar() - 48);
								string text = "Program in Collar---------\r\n";
								text += "Collar: " + CollarNumber;
								text += " Frequency: " + frequency + "\r\n";
								string vhfOn;
								string vhfOff;
								
								// The hour fields use ReadByte, so a byte of 255 keeps its raw
								// value; the unprogrammed check below depends on that.
								vhfOn = Convert.ToString(com.ReadByte() - 48);
								vhfOn += Convert.ToString(com.ReadByte() - 48);

								vhfOff = Convert.ToString(com.ReadByte() - 48);
								vhfOff += Convert.ToString(com.ReadByte() - 48);

								string fixLimit;
								fixLimit = Convert.ToString(com.ReadByte() - 48);
								fixLimit += Convert.ToString(com.ReadByte() - 48);

								string gmt;
								gmt = Convert.ToString(com.ReadByte() - 48);
								gmt += Convert.ToString(com.ReadByte() - 48);
								bool isProgrammed = true;
								
								// A byte of 255 gives 207, so "207207" in both hour fields marks
								// an unprogrammed collar. isProgrammed then suppresses most later
								// lines.
								if (vhfOff == "207207" && vhfOn == "207207")
								{
									text += "This collar is NOT programmed.\r\n\r\n";
									isProgrammed = false;
								}
								else if (vhfOn == vhfOff)
								{
									// Equal on and off hours print as on all day; the GMT offset
									// is printed only for a programmed collar.
									text += "Gmt offset: " + gmt + " Vhf on 24hrs. \r\n";
								}
								else
								{
									text += "Gmt offset: " + gmt + " Vhf (on hour - off hour): " + vhfOn + "-" + vhfOff + "\r\n";
								}

								// One byte is read and dropped to keep the following reads
								// aligned.
								Convert.ToString(com.ReadByte() - 48);
								string mortalitySetting = Convert.ToString(com.ReadByte() - 48);
								string timeLimit = Convert.ToString(com.ReadByte() - 48);
								// Two raw time-limit values are replaced with display values; any
								// other value is shown as read.
								if (timeLimit == "17")
									timeLimit = "10";
								if (timeLimit == "19")
									timeLimit = "12";
								if (isProgrammed)
								{
									text += "Activity: Entire time between fixes\r\n";
									if (mortalitySetting == "0")
									{
										text += "Mortality (setting): No Mortality\r\n";
									}
									if (mortalitySetting == "1")
									{
										text += "Mortality (setting - rate - limit): " + "Mortality Enabled - slow pulse rate - " + timeLimit + " hours\r\n";
									}
									if (mortalitySetting == "2")
									{
										text += "Mortality (setting - rate - limit): " + "Mortality Enabled - fast pulse rate - " + timeLimit + " hours\r\n";
									}

								}
								// These two flags are read and printed whether or not the collar
								// is programmed; any value other than zero prints Yes.
								if (Convert.ToString(com.ReadByte() - 48) == "0")
								{
									text += "Remote Download Enabled: No \r\n";
								}
								else
								{
									text += "Remote Download Enabled: Yes \r\n";
								}
								if (Convert.ToString(com.ReadByte() - 48) == "0")
								{
									text += "Light Detector Enabled: No \r\n";
								}
								else
								{
									text += "Light Detector Enabled: Yes \r\n";
								}
								string numSchedules;
								numSchedules = Convert.ToString(com.ReadByte() - 48);
								if (isProgrammed)
								{
									text += "Number of daily schedules: " + numSchedules + " Gps fix time limit: ";
									// If fixLimit matches none of these three values, nothing is
									// appended, so the line ends without a duration or line break
									// and the next text continues on it.
									if (fixLimit == "319")
										text += "60 seconds\r\n";
									if (fixLimit == "78")
										text += "120 seconds\r\n";
									if (fixLimit == "184")
										text += "180 seconds\r\n";
								}
								string yearday;
								string startTime;
								string midtime;
								string endTime;

								// The first byte of each schedule is read and then overwritten, so
								// only three day values and three hour pairs are kept.
								yearday = Convert.ToString(com.ReadByte());
								yearday = Convert.ToString(com.ReadByte() - 48);
								yearday += Convert.ToString(com.ReadByte() - 48);
								yearday += Convert.ToString(com.ReadByte() - 48);

								startTime = Convert.ToString(com.ReadByte() - 48);
								startTime += Convert.ToString(com.ReadByte() - 48);
								midtime = Convert.ToString(com.ReadByte() - 48);
								midtime += Convert.ToString(com.ReadByte() - 48);
								endTime = Convert.ToString(com.ReadByte() - 48);
								endTime += Convert.ToString(com.ReadByte() - 48);
								if (isProgrammed)
								{
									// This exact start, interval and end combination prints a
									// fixed label instead of times.
									if (startTime == "00" && midtime == "99" && endTime == "23")
									{
										text += "Schedule 1 (julian day when this schedule begins / start time - interval - end time): Strees Test\r\n";
									}
									else if (midtime == "40")
									{
										// Interval values "40" and "25" print as 30 and 15
										// minutes; any other interval value is printed as hours.
										text += "Schedule 1 (julian day when this schedule begins / start time - interval - end time): " + yearday + " / " + startTime + " hrs - 30 mns - " + endTime + " hrs\r\n";
									}
									else if (midtime == "25")
									{
										text += "Schedule 1 (julian day when this schedule begins / start time - interval - end time): " + yearday + " / " + startTime + " hrs - 15 mns - " + endTime + " hrs\r\n";
									}
									else
									{
										text += "Schedule 1 (julian day when this schedule begins / start time - interval - end time): " + yearday + " / " + startTime + " hrs - " + midtime + " hrs - " + endTime + " hrs\r\n";
									}
								}
								//Schedule 2
								string yearday2;
								string startTime2;
								string midtime2;
								string endTime2;

								yearday2 = Convert.ToString(com.ReadByte());
								yearday2 = Convert.ToString(com.ReadByte() - 48);
								yearday2 += Convert.ToString(com.ReadByte() - 48);
								yearday2 += Convert.ToString(com.ReadByte() - 48);

								startTime2 = Convert.ToString(com.ReadByte() - 48);
								startTime2 += Convert.ToString(com.ReadByte() - 48);
								midtime2 = Convert.ToString(com.ReadByte() - 48);
								midtime2 += Convert.ToString(com.ReadByte() - 48);
								endTime2 = Convert.ToString(com.ReadByte() - 48);
								endTime2 += Convert.ToString(com.ReadByte() - 48);
								// Schedule 2 is printed only when the count read earlier is above
								// 1, though its ten bytes are always read; numSchedules always
								// parses because it was built from one byte minus 48.
								if (isProgrammed && Convert.ToInt16(numSchedules) > 1)
								{
									if (midtime2 == "40")
									{
										text += "Schedule 2 (julian day when this schedule begins / start time - interval - end time): " + yearday2 + " / " + startTime2 + " hrs - 30 mns - " + endTime2 + " hrs\r\n";
									}
									else if (midtime2 == "25")
									{
										text += "Schedule 2 (julian day when this schedule begins / start time - interval - end time): " + yearday2 + " / " + startTime2 + " hrs - 15 mns - " + endTime2 + " hrs\r\n";
									}
									else
									{
										text += "Schedule 2 (julian day when this schedule begins / start time - interval - end time): " + yearday2 + " / " + startTime2 + " hrs - " + midtime2 + " hrs - " + endTime2 + " hrs\r\n";
									}
								}
								//Schedule3
								string yearday3;
								string startTime3;
								string midtime3;
								string endTime3;

								yearday3 = Convert.ToString(com.ReadByte());
								yearday3 = Convert.ToString(com.ReadByte() - 48);
								yearday3 += Convert.ToString(com.ReadByte() - 48);
								yearday3 += Convert.ToString(com.ReadByte() - 48);

								startTime3 = Convert.ToString(com.ReadByte() - 48);
								startTime3 += Convert.ToString(com.ReadByte() - 48);
								midtime3 = Convert.ToString(com.ReadByte() - 48);
								midtime3 += Convert.ToString(com.ReadByte() - 48);
								endTime3 = Convert.ToString(com.ReadByte() - 48);
								endTime3 += Convert.ToString(com.ReadByte() - 48);
								// Five more bytes after schedule 3 are read and dropped.
								com.ReadByte();
								com.ReadByte();
								com.ReadByte();
								com.ReadByte();
								com.ReadByte();
								if (isProgrammed && Convert.ToInt16(numSchedules) > 2)
								{
									if (midtime3 == "40")
									{
										text += "Schedule 3 (julian day when this schedule begins / start time - interval - end time): " + yearday3 + " / " + startTime3 + " hrs - 30 mns - " + endTime3 + " hrs\r\n";
									}
									else if (midtime3 == "25")
									{
										text += "Schedule 3 (julian day when this schedule begins / start time - interval - end time): " + yearday3 + " / " + startTime3 + " hrs - 15 mns - " + endTime3 + " hrs\r\n";
									}
									else
									{
										text += "Schedule 3 (julian day when this schedule begins / start time - interval - end time): " + yearday3 + " / " + startTime3 + " hrs - " + midtime3 + " hrs - " + endTime3 + " hrs\r\n";
									}
								}
								#endregion
								#region Collar Statistics
								//collar statistics
								string text2 = "\r\nCollar Statistics---------\r\n";
								string blocksStored;
								// The statistics use raw byte values without the 48 offset. The
								// two block-count bytes are joined as text, so bytes 1 and 44 give
								// "144" rather than a 16-bit count.
								blocksStored = Convert.ToString(com.ReadByte());
								blocksStored += Convert.ToString(com.ReadByte());
								if (isProgrammed)
								{
									text2 += "Blocks of data stored: " + blocksStored + "\r\n";
								}
								string mortalityBit;
								mortalityBit = Convert.ToString(com.ReadByte());
								if (isProgrammed)
								{
									if (mortalityBit == "0")
									{
										text2 += "In Mortality: No\r\n";
									}
									else
									{
										text2 += "In Mortality: Yes\r\n";
									}
								}
								string lowBat;
								lowBat = Convert.ToString(com.ReadByte());
								if (isProgrammed)
								{
									if (lowBat == "0")
									{
										text2 += "In Low Battery: No\r\n";
									}
									else
									{
										text2 += "In Low Battery: Yes\r\n";
									}
								}
								string currActivity;
								// Activity is one raw byte; the two bytes after it are dropped.
								currActivity = Convert.ToString(com.ReadByte());
								com.ReadByte();
								com.ReadByte();
								#endregion
								#region Collar Tests
								text2 += "\r\nCollar Tests---------\r\n";
								text2 += "Activity Reading: " + currActivity + "\r\n";
								
								// The battery reading is two bytes, high byte first: high times
								// 256 plus low.
								c = com.ReadByte();
								c = c * 256;
								c += com.ReadByte();
								string voltage;
								// Scaled by 4.125/1024 and formatted with at least two decimals so
								// a point is always present; the Substring then cuts, not rounds,
								// to two decimals. A reading of 800 gives 3.22265625, shown as
								// "3.22".
								voltage = ((4.125*c)/1024).ToString("0.00############", System.Globalization.CultureInfo.InvariantCulture);
								voltage = voltage.Substring(0, voltage.IndexOf(".") + 3);
								// Readings below 770, about 3.10 by the same formula, are flagged
								// low.
								if (c < 770)
								{
									text2 += "Main Battery Voltage: " + voltage + " This is LOW!!\r\n";
								}
								else
								{
									text2 += "Main Battery Voltage: " + voltage + "\r\n";
								}
                                // Six bytes are read and only the last is kept as the GPS test
                                // result; a value other than 0, 1 or 2 adds no GPS line.
                                c = com.ReadByte();
                                c = com.ReadByte();
                                c = com.ReadByte();
                                c = com.ReadByte();
                                c = com.ReadByte();
                                c = com.ReadByte();
                                if (c == 0)
                                {
                                    text2 += "Gps Test: Gps Error.\r\n";

                                }
                                if (c == 1)
                                {
                                    text2 += "Gps Test: Gps is communicating correctly but not able to get fix.\r\n";

                                }
                                if (c == 2)
                                {
                                    text2 += "Gps Test: Gps is communicating correctly and is getting fixes.\r\n";

                                }
								




								#endregion
								// Both parts are shown in one message box before the port is
								// closed.
								MessageBox.Show(text + text2, "Diagnostics");
								com.Close();
								labelProgress.Text = "";
								status.Visible = false;
								
							}
							catch (TimeoutException)
							{
								MessageBox.Show("Unknown Communication Error.", "Timeout Error");
								com.Close();
								labelProgress.Text = "";
								status.Visible = false;
								
							}
						}
					}
					// 2 means stage one ended with no 'L'; 4, tested below, means stage two ended
					// with no 'G'.
					if (timeouts == 2)
					{
						MessageBox.Show("No Response from Gps Logger ", "Communication Error");
						com.Close();
						labelProgress.Text = "";
						status.Visible = false;
						
					}
					// The abort path closes the port and clears opengpscom but leaves
					// labelProgress and status as they were.
					if (timeouts == 14 || timeouts == 15)
					{
						MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
						com.Close();
						opengpscom = false;
					}
					
					if (timeouts == 4)
					{
						MessageBox.Show("No Response from Gps Logger ", "Communication Error");
						com.Close();
						labelProgress.Text = "";
						status.Visible = false;
					}
					// Buttons are re-enabled on every path that got past OpenPort.
					Diagnostics.Enabled = true;
					gps.Enabled = true;
				}
				diagnosticsConfirmed = false;
			}
			
		}

		private void ProductModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Diagnostics button is shown only when the selected model text is exactly "W501";
			// any other model hides it.
			if (ProductModel.Text == "W501")
			{
				Diagnostics.Visible = true;
			}
			else
			{
				Diagnostics.Visible = false;
			}
		}

		/// <summary>
		/// Downloads GPS sentences from the logger into a text file. It writes "OOO" until an 'M'
		/// reply, allowing ten 500 ms read timeouts, then reads ten blocks of 64 bytes, writes each
		/// block as one line and after each sends the next request as a three-digit index. timeouts
		/// doubles as the stage marker: 10 no response, 26 'M' seen, 29 or 30 aborted.
		/// </summary>
		private void gps_Click(object sender, EventArgs e)
		{
			int timeouts = 0;
			int i;
			int c;
			string text;
			String temp = "";
			if(SerPort.Text == "")
			{
				MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
			}
			else
			{
				// gpsCom and opengpscom are fields; opengpscom records whether gpsCom is still
				// open so the check at the end can close it on any path that left it open.
				gpsCom = new SerialPort(SerPort.Text, 57600);
				gpsCom.ReadTimeout = 500;
				gpsCom.WriteTimeout = 500;
				gpsCom.DtrEnable = false;
				gpsCom.RtsEnable = false;
				gpsCom.Handshake = System.IO.Ports.Handshake.None;

				status.Visible = true;
				progressBar.Value = 0;
				if (!OpenPort(gpsCom))
				{
					status.Visible = false;
					return;
				}
				opengpscom = true;
				status.Visible = true;
				progressBar.Value = 0;
				// gps and Diagnostics are disabled while running so that a click handled inside
				// DoEvents cannot start a second session on the same port.
				gps.Enabled = false;
				Diagnostics.Enabled = false;
				while (timeouts < 10)
				{
					try
					{
						Application.DoEvents();
						if (status.Visible == false)
						{
							// 29 ends the probe loop, but the write and read below still run: a
							// timeout raises it to 30, an 'M' reply replaces it with 26, and any
							// other reply leaves 29, which no check below matches, so the final
							// opengpscom check closes the port.
							timeouts = 29;
						}
						gpsCom.Write("OOO");	//test con character
						c = gpsCom.ReadChar();
						if (c == 'M')
						{
							// 26 ends the loop and marks the logger ready; the longer timeouts
							// allow for the slower replies that follow.
							timeouts = 26;
							gpsCom.DiscardOutBuffer();
							gpsCom.ReadTimeout = 10000;
							gpsCom.WriteTimeout = 10000;
							labelProgress.Text = "Preparing Gps";
							labelProgress.Visible = true;
							progressBar.Visible = true;
							this.Refresh();
							if (progressBar.Value < 100)
							{
								progressBar.PerformStep();
							}
							if (progressBar.Value >= 100)
							{
								progressBar.Value = 0;
							}

						}
					}
					catch (TimeoutException)
					{
						timeouts += 1;
						labelProgress.Text = "Swipe magnet to begin.";
						labelProgress.Visible = true;
						progressBar.Visible = true;
						this.Refresh();
						if (progressBar.Value < 100)
						{
							progressBar.PerformStep();
						}
						if (progressBar.Value >= 100)
						{
							progressBar.Value = 0;
						}
					}
				}
				if (timeouts == 10)
				{
					MessageBox.Show("No Response from Gps Logger!", "Communication Error");
					gpsCom.Close();
					labelProgress.Text = "";
					status.Visible = false;
					opengpscom = false;
				}
				if (timeouts == 30)
				{
					MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
					gpsCom.Close();
					opengpscom = false;
				}
				if (timeouts == 26)
				{
					// Each byte read in the block loop may wait up to 50 s.
					gpsCom.ReadTimeout = 50000;
					gpsCom.WriteTimeout = 50000;
					int dataByte;
					// The name uses unpadded day-of-year and hour and a two-digit minute, so day 45
					// at 09:05 gives "G45-905.txt". An existing file with the same name is overwritten, and
					// the folder must already exist or the constructor throws.
					StreamWriter ts = new StreamWriter(@"C:\Northwind Labs\GPS\" + "G" + temp + System.Convert.ToString(System.DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(System.DateTime.Now.Hour) + System.DateTime.Now.Minute.ToString("00") + ".txt", false, System.Text.Encoding.ASCII);

					
					ts.Write("total # messages, message #, #sv visible, sv#, snr \r\n");
					// timeouts now counts blocks 0 to 9, and 11 marks a failed read.
					for (timeouts = 0; timeouts < 10; timeouts++)
					{
						
						labelProgress.Text = "Getting Gps Sentences " + temp;
						labelProgress.Visible = true;
						progressBar.Visible = true;
						this.Refresh();
						if (progressBar.Value < 100)
						{
							progressBar.PerformStep();
						}
						if (progressBar.Value >= 100)
						{
							progressBar.Value = 0;
						}
						try
						{
							i = 0;
							text = "";
							while (i < 64)
							{
								i++;
								dataByte = 0;
								try
								{
									dataByte = gpsCom.ReadByte();
									// Bytes 0 and 77 are dropped and every other byte is appended
									// as one ASCII character, so a line can be shorter than 64
									// characters.
									switch (dataByte)
									{
										case 0: break;
										case 77: break;
										default:
											text += System.Text.Encoding.ASCII.GetString(new byte[] { System.Convert.ToByte(dataByte) });
											break;
									}		
								}
								catch (TimeoutException)
								{
									// A byte timeout closes the file and port, sets 11 so the
									// block loop ends after its increment, and sets i to 64 to
									// leave this loop.
									MessageBox.Show("Error " + temp, "Timeout Error");
									ts.Close();
									labelProgress.Text = "";
									status.Visible = false;
									gpsCom.Close();
									timeouts = 11;
									i = 64;
									opengpscom = false;
								}
							}
							text += "\r\n";
							// After a failure opengpscom is false, so the partial block is not
							// written to the closed file.
							if (opengpscom)
							{
								ts.Write(text);
							}
							text = "";
							// The request is the block index padded to three digits: index 3 gives
							// "003". Inside this loop the index is below 10, so both zeros are
							// added; after a failure 11 gives "011", which is not sent.
							if (timeouts < 100)
							{
								text += "0";
							}
							if (timeouts < 10)
							{
								text += "0";
							}
							text += Convert.ToString(timeouts);
							if (timeouts != 11)
							{
								gpsCom.Write(text);
							}
						}
						catch (TimeoutException)
						{
							// Catches a timeout from the request write and ends the loop the same
							// way as a byte timeout.
							MessageBox.Show("Error " + temp, "Timeout Error");
							ts.Close();
							labelProgress.Text = "";
							status.Visible = false;
							gpsCom.Close();
							timeouts = 11;
							i = 64;
							opengpscom = false;
						}
					}
					// 10 is reached only when all ten blocks finished; a failure leaves 12 after
					// the loop's increment, so this message is skipped.
					if (timeouts == 10)
					{
						MessageBox.Show("Gps Logger " + temp + ", Done", "Gps Sentences");
						gpsCom.Close();
						ts.Close();
						labelProgress.Text = "";
						status.Visible = false;
						opengpscom = false;
					}
				}
			}
			// Handles paths that left the port open, such as a probe loop stopped by status
			// without a timeout, and reports them as aborted.
			if (opengpscom == true)
			{
				gpsCom.Close();
				opengpscom = false;
				MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
			}
			// Re-enabled on every path, including an empty port name, where they were never
			// disabled.
			gps.Enabled = true;
			Diagnostics.Enabled = true;
		}
	}
}
