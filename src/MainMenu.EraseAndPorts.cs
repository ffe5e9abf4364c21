/*
 * Drives GPS logger maintenance over a serial port from the main form: erasing a logger, sending a
 * remote reset, finding usable ports at startup, and turning a day of the year into a month and a
 * day. Each serial handler builds a 57600-baud port on the name chosen in SerPort and opens it
 * through OpenPort. It then polls in a loop that writes a request, reads one reply character and
 * counts timeouts. Between tries it calls Application.DoEvents, so the user can hide the status
 * control to stop it. The handlers share the gpsCom field, the opengpscom flag and the status,
 * labelProgress and progressBar controls. Scan_Ports runs from the first timer tick, fills SerPort
 * with the ports it can open, and preselects the port whose 1-based index was saved in the
 * registry under the current user's Software key.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Security.Permissions;


using System.IO;
using Microsoft.Win32;
using System.Globalization;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace LanriMex
{
	public partial class MainMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both cases share x as loop counter and outcome code: 10 means no reply, 11 means the
		/// logger answered 'G', 14 or 15 means the user stopped it, and 40 means the erase was never
		/// confirmed.
		/// </summary>
		private void EraseData_Click(object sender, System.EventArgs e)
		{
			// x is reused by both phases of a case: the connect loop counts timeouts up to 10,
			// then x is reset to 0 and counts failed reads up to 40 while waiting for the erase
			// reply.
			int x = 0, idDigit1, idDigit2, idDigit3, idDigit4, idDigit5, idDigit6;

			// Only the W501 and W500 models are handled; any other ProductModel text falls out of
			// the switch and the button does nothing.
			switch(ProductModel.Text)
			{
				case "W501": 
					{
						gpsCollarID.Text = "New Logger Program";
						if (SerPort.Text == "")
						{
							MessageBox.Show("Choose a Serial Port to use!","Choose Port");
							return; 
						}
						// The port is built and opened only after the user answers Yes in the
						// Confirmation dialog; any other result leaves the case without touching
						// the serial port.
						Confirmation confirm = new Confirmation();
						confirm.ShowDialog();
						if(confirm.DialogResult == System.Windows.Forms.DialogResult.Yes)
						{
							gpsCom = new System.IO.Ports.SerialPort(SerPort.Text,57600);
							// With a 1000 ms read timeout, the ten-try connect loop gives the
							// logger about ten seconds to answer after the magnet is touched.
							gpsCom.ReadTimeout = 1000;
							gpsCom.WriteTimeout = 30;
							gpsCom.DtrEnable = false;
							gpsCom.RtsEnable = false;
							gpsCom.Handshake = System.IO.Ports.Handshake.None;
							if (!OpenPort(gpsCom)) return;

                            MessageBox.Show("Please touch the magnet to the gps logger to begin the erase.", "Note");

                        // The status control doubles as the stop signal: it is shown here, and if
                        // another handler hides it, the loop below treats that as a request to
                        // stop.
                        status.Visible =true;
                        progressBar.Value = 0;
							while(x<10)
							{
								try
								{
									this.labelProgress.Text = "Connecting to the Gps Logger!";
									this.labelProgress.Visible = true;
									progressBar.Visible = true;
									this.Refresh();
									// The bar steps while under 100 and snaps back to 0 once it
									// reaches 100, so it cycles as an activity indicator rather
									// than showing real progress.
									if (this.progressBar.Value < 100)
									{
										this.progressBar.PerformStep();
									}
									if (this.progressBar.Value >= 100)
									{
										this.progressBar.Value = 0;
									}
									// DoEvents lets clicks and other handlers run between tries;
									// without it the form would freeze for the whole polling loop
									// and the user could not stop it.
									Application.DoEvents();
								
									if(status.Visible == false)
									{
										// The write and read below still run once after the stop
										// is seen. A timeout there turns 14 into 15, and a 'G'
										// reply turns it into 11; either value ends the loop.
										x = 14;
									}
									
									// The request is sent on every try, so repeated attempts keep
									// prompting the logger until it replies 'G'.
									gpsCom.Write("XXX" + this.serNum.Text);
									if(gpsCom.ReadChar() == 'G')
									{
										// DiscardOutBuffer drops any request copies not yet sent,
										// so they are not delivered after the logger has answered;
										// the longer write timeout applies to the erase phase.
										gpsCom.DiscardOutBuffer();
										gpsCom.ReadTimeout = 1000;
										gpsCom.WriteTimeout = 500;
										x = 11;
									}
								}
								catch(System.TimeoutException)
								{
									x++;
									this.labelProgress.Text = "Connecting to the Gps Logger!";
									this.labelProgress.Visible = true;
									progressBar.Visible = true;
									this.Refresh();
									if (this.progressBar.Value < 100)
									{
										this.progressBar.PerformStep();
									}
									if (this.progressBar.Value >= 100)
									{
										this.progressBar.Value = 0;
									}
								}
							}//end while
							if(x == 10)
							{
								MessageBox.Show("No Response from Gps Logger ","Communication Error");
								gpsCom.Close();
                                this.labelProgress.Text = "";
                                status.Visible = false;
							}
							if(x == 14 || x == 15)
							{
								MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
								gpsCom.Close();
								opengpscom = false;
							}
							if(x == 11)
							{
								this.labelProgress.Text = "Erasing Data/Program of Gps Logger ";
								this.labelProgress.Visible = true;
								progressBar.Visible = true;
								this.Refresh();
								if (this.progressBar.Value < 100)
								{
									this.progressBar.PerformStep();
								}
								if (this.progressBar.Value >= 100)
								{
									this.progressBar.Value = 0;
								}

								// From here x counts failed reads while waiting for 'W'; at one
								// second per timeout, 40 misses give up after about 40 seconds.
								x=0;
                            while (x<40)
								{
									try
									{
										// Characters other than 'W' are skipped without using up
										// one of the 40 tries, so the loop ends only on 'W' or
										// after 40 failed reads.
										if(gpsCom.ReadChar()=='W')
										{
											try
											{
												// Subtracting 48 turns each ASCII digit character
												// into its numeric value, so the six reads form the
												// six-digit ID shown in the completion message.
												idDigit1 =gpsCom.ReadChar() - 48;
												idDigit2 =gpsCom.ReadChar() - 48;
												idDigit3 =gpsCom.ReadChar() - 48;
												idDigit4 =gpsCom.ReadChar() - 48;
												idDigit5 =gpsCom.ReadChar() - 48;
												idDigit6 =gpsCom.ReadChar() - 48;
												// When all six values equal 39 the reply carries no
												// ID to show, and throwing a timeout routes it to
												// the same plain completion message as a reply cut
												// short.
												if(idDigit1 == 39 && idDigit2 == 39 && idDigit3 == 39 && idDigit4 == 39 && idDigit5 == 39 && idDigit6 == 39)
												{
													throw new System.TimeoutException();
												}
												MessageBox.Show("Gps Logger " + idDigit1.ToString()+idDigit2.ToString()+idDigit3.ToString()+idDigit4.ToString()+idDigit5.ToString()+idDigit6.ToString() +", Erase Complete.","Complete");
												gpsCom.Close();
                                                this.labelProgress.Text = "";
                                                status.Visible = false;
												// 41 matches no outcome check, so it ends the loop
												// without triggering the failure message for 40.
												x=41;
											}
											catch(System.TimeoutException)
											{
												// Reached when any of the six ID reads times out or
												// the check above throws; the erase is still
												// reported complete because the 'W' has already
												// arrived.
												MessageBox.Show("Erase Complete.","Complete");
												gpsCom.Close();
                                                this.labelProgress.Text = "";
                                                status.Visible = false;
												x=41;
											}
										}
									}
									catch
									{
										// This catch takes every exception, so any read failure,
										// not only a timeout, uses up one of the 40 tries.
										x++;
									}
								}//end while
								if(x == 40)
								{
									MessageBox.Show("Problem erasing. Try again.","Error");
									gpsCom.Close();
                                    this.labelProgress.Text = "";
                                    status.Visible = false;
								}
							}//end if 11
						}//end if confirm
						break;
					}//end 501 case

				// W500 follows the W501 flow, but it sends "WWW" without the serial number and
				// reports completion on the 'W' alone, without reading an ID.
				case "W500": 
				{					

					gpsCollarID.Text = "New Logger Program";
					if (SerPort.Text == "")
					{
						MessageBox.Show("Choose a Serial Port to use!","Choose Port");
						return; 
					}
					Confirmation confirm1 = new Confirmation();
					confirm1.ShowDialog();
					if(confirm1.DialogResult == System.Windows.Forms.DialogResult.Yes)
					{
					
						gpsCom = new System.IO.Ports.SerialPort(SerPort.Text,57600);
						gpsCom.ReadTimeout = 1000;
						gpsCom.WriteTimeout = 30;
						gpsCom.DtrEnable = false;
						gpsCom.RtsEnable = false;
						gpsCom.Handshake = System.IO.Ports.Handshake.None;
						if (!OpenPort(gpsCom)) return;

                        MessageBox.Show("Please touch the magnet to the gps logger to begin the erase.", "Note");

                        status.Visible =true;
                        progressBar.Value = 0;
						while(x<10)
						{
							try
							{
								this.labelProgress.Text = "Connecting to the Gps Logger!";
								this.labelProgress.Visible = true;
								progressBar.Visible = true;
								this.Refresh();
								if (this.progressBar.Value < 100)
								{
									this.progressBar.PerformStep();
								}
								if (this.progressBar.Value >= 100)
								{
									this.progressBar.Value = 0;
								}
								Application.DoEvents();
								
								if(status.Visible == false)
								{
									x = 14;
								}
								gpsCom.Write("WWW");
								if(gpsCom.ReadChar() == 'G')
								{
									gpsCom.DiscardOutBuffer();
									gpsCom.ReadTimeout = 1000;
									gpsCom.WriteTimeout = 500;
									x = 11;
								}
							}
							catch(System.TimeoutException)
							{
								x++;
								
								this.labelProgress.Text = "Connecting to the Gps Logger!";
								this.labelProgress.Visible = true;
								progressBar.Visible = true;
								this.Refresh();
								if (this.progressBar.Value < 100)
								{
									this.progressBar.PerformStep();
								}
								if (this.progressBar.Value >= 100)
								{
									this.progressBar.Value = 0;
								}
							}
						}//end while
						if(x == 10)
						{
							MessageBox.Show("No Response from Gps Logger ","Communication Error");
							gpsCom.Close();
                            this.labelProgress.Text = "";
                            status.Visible = false;
						}
						if(x == 14 || x == 15)
						{
							MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
							gpsCom.Close();
							opengpscom = false;
						}
						if(x == 11)
						{
							this.labelProgress.Text = "Erasing Data/Program of Gps Logger ";
							this.labelProgress.Visible = true;
							progressBar.Visible = true;
							this.Refresh();
							if (this.progressBar.Value < 100)
							{
								this.progressBar.PerformStep();
							}
							if (this.progressBar.Value >= 100)
							{
								this.progressBar.Value = 0;
							}
                            x=0;
							while(x<40)
							{
									try
									{
										if(gpsCom.ReadChar()=='W')
										{
											MessageBox.Show("Erase Complete","Complete");
											gpsCom.Close();
                                            this.labelProgress.Text = "";
                                            status.Visible = false;
											x=41;
										}
									}
									catch
									{
										x++;
									}
							}//end while
							if(x == 40)
							{
								MessageBox.Show("Problem erasing. Try again.","Error");
								gpsCom.Close();
                                this.labelProgress.Text = "";
                                status.Visible = false;
							}
						}//end if 11
					}//end if confirm1
					break;
				}//end 500 case 

			}//end switch

		}
		

		private void timer1_Tick( object sender, System.EventArgs e ) {
			// Counting ticks makes only the first one run Scan_Ports, which stops timer1 at its
			// end.
			m_intTicks++;
			if (  m_intTicks == 1 ) {
				Scan_Ports();
			}
                // Each tick clears the progress text and hides status, which also ends any polling
                // loop still watching status.
                labelProgress.Text = "";
                status.Visible = false;
		}

		/// <summary>
		/// Adds an allow rule granting the current Windows user WriteKey rights on
		/// HKEY_CURRENT_USER\keyPath, and returns true only if every step succeeds. A failed
		/// Demand, a missing key (OpenSubKey then gives null, so the next call throws) or a refused
		/// ACL change is caught, logged to the console, and gives false.
		/// </summary>
		private static bool GrantRegistryPermissions(string keyPath)
		{
			bool returnValue = false;
			try {
				RegistryPermission regPerm = new RegistryPermission( RegistryPermissionAccess.Read|RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\Software\0");
				regPerm.Demand();
				using (RegistryKey writablekey = Registry.CurrentUser.OpenSubKey(keyPath, true))
				{ 
					RegistryAccessRule rule = new RegistryAccessRule(new NTAccount(WindowsIdentity.GetCurrent().Name), 
						RegistryRights.WriteKey, AccessControlType.Allow);
					RegistrySecurity security = writablekey.GetAccessControl();
					security.AddAccessRule(rule);
					writablekey.SetAccessControl(security);
					returnValue = true;
				}
			} catch ( UnauthorizedAccessException e ) {
				Console.WriteLine( "Error: " + e.Message + ". Need to run as admin." );
			} catch ( System.Exception e ) {
				Console.WriteLine( "Error: " + e.Message );
			}
			return returnValue;
		}

		/// <summary>
		/// Opens the port, or says it cannot be opened (held by another program, or its cable
		/// unplugged after the scan) and gives false.
		/// </summary>
		private static bool OpenPort(SerialPort port)
		{
			// Only UnauthorizedAccessException and IOException become a message and false; any
			// other exception from Open passes up to the calling handler.
			try {
				port.Open();
				return true;
			} catch ( Exception e ) when ( e is UnauthorizedAccessException || e is IOException ) {
				MessageBox.Show("Unable to open " + port.PortName + ": " + e.Message, "Port Error");
			}
			return false;
		}

        public void Scan_Ports()
        {
            // The text is set and the form refreshed before the scan because the scan and the
            // sleep below block the UI thread.
            labelProgress.Text = "Scanning for ports...";
            status.Visible = true;
            progressBar.Visible = false;
            this.Refresh();

            // savedPort holds a 1-based index into the port list. It stays 0 when nothing was
            // saved or the read failed, since Convert.ToInt32 gives 0 for a missing (null) value.
            int savedPort = 0;
            try
            {
                // Settings are read only when the permission grant succeeds; otherwise savedPort
                // stays 0 and the first port is chosen.
                if (GrantRegistryPermissions("Software") == true)
                {
                    // Get user's last port from registry:
                    using (RegistryKey SoftwareKey = Registry.CurrentUser.OpenSubKey("Software", true))
                    using (RegistryKey CompanyKey = SoftwareKey.CreateSubKey("GarvaRio, Inc"))
                    using (RegistryKey AppKey = CompanyKey.CreateSubKey(m_sAppText))
                    using (RegistryKey AppRootRegKey = AppKey.CreateSubKey("Settings"))
                    {
                        // CreateSubKey opens each key when it exists and creates it otherwise, so
                        // on a first run the path is built and no ComPort value is found.
                        savedPort = Convert.ToInt32(AppRootRegKey.GetValue("ComPort"));
                        AppRootRegKey.Close();
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                savedPort = 0;
            }

            // A saved value of 40 hides the port list during the scan and keeps it hidden
            // afterwards; it selects a port only if at least 40 ports were found.
            if (savedPort == 40)
            {
                SerPort.Visible = false;
            }
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            int finds = 0;
            // A port is added only if it can be opened now, so ports held by other programs are
            // left out; the test port is closed again whether or not Open succeeded.
            foreach (string comname in ports)
            {
                System.IO.Ports.SerialPort testCom = new System.IO.Ports.SerialPort(comname);

                try
                {
                    testCom.Open();
                    finds++;

                    SerPort.Items.Add(comname);
                }
                catch (UnauthorizedAccessException e)
                {
                    // This message is shown once for each port that refuses access.
                    MessageBox.Show("Unable to open port(s). Exit and run as administrator.", "Access Denied");
                    Console.WriteLine("Error: " + e.Message + ". Need to run as admin.");
                }
                catch (System.Exception e)
                {
                    Console.WriteLine("Error: " + e.Message);
                }
                testCom.Close();
            }

            // savedPort < Count + 1 means savedPort is at most the number of ports found. For
            // example, a saved 3 with three ports selects index 2, while a saved 4 with three
            // ports falls back to index 0.
            if (savedPort != 0 && savedPort < SerPort.Items.Count + 1)
            {
                SerPort.SelectedIndex = (savedPort - 1); //zero indexed
            }
            else
            {
                try
                {
                    // On an empty list this throws ArgumentOutOfRangeException, which is how a
                    // scan that found nothing reaches the cable message.
                    SerPort.SelectedIndex = 0;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    MessageBox.Show("No USB/Serial cable is connected. Exit, Connect cable and restart.", "Cable Error");
                }
                catch (Exception e1)
                {
                    MessageBox.Show("Unknown serial port error.", "Unknown Error");
                    Console.WriteLine(e1);
                }
            }
            // The UI thread sleeps three seconds here, keeping the scanning text on screen but
            // freezing the form for that time.
            System.Threading.Thread.Sleep(3000);


            labelProgress.Visible = false;

            if (savedPort != 40)
            {
                SerPort.Visible = true;
            }
            // finds equals the number of ports this scan added to SerPort.
            if (finds == 0)
            {
                labelProgress.Text = "No free comports were detected.";
                labelProgress.Visible = true;
            }
            timer1.Enabled = false;
            timer1.Stop();
            this.Invalidate();
        }

		private void Help_Click(object sender, System.EventArgs e)
		{
			HelpMainMenu helpmm = new HelpMainMenu();
			helpmm.ShowDialog();
		}
		
		private void logo_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the logo makes the RemoteReset button and the gps control visible.
			this.RemoteReset.Visible = true;
			this.gps.Visible = true;
		}
		private void RemoteReset_Click(object sender, System.EventArgs e)
		{
			// x counts timeouts; with a 30 ms read timeout, 900 tries take at least about 27
			// seconds before the no-response message.
			int x=0;
			bool portChosen = true;

			if (SerPort.Text == "")
			{
				MessageBox.Show("Choose a Serial Port to use!","Choose Port");
				portChosen = false;
			}
			else
			{
			gpsCom = new System.IO.Ports.SerialPort(SerPort.Text, 57600);
			gpsCom.ReadTimeout = 30;
			gpsCom.WriteTimeout = 30;
			gpsCom.DtrEnable = false;
			gpsCom.RtsEnable = false;
			gpsCom.Handshake = System.IO.Ports.Handshake.None;
			if (!OpenPort(gpsCom)) return;
			// The button stays disabled while polling, so it cannot start a second loop, and is
			// enabled again at the end of the method; a failed open returns before it is disabled.
			this.RemoteReset.Enabled = false;

			if(portChosen == true)
			{
				gpsCom.ReadTimeout = 30;
				gpsCom.WriteTimeout = 30;
				status.Visible =true;
                progressBar.Value = 0;
				while(x<900)
				{
					try
					{
						Application.DoEvents();
								
						if(status.Visible == false)
						{
							// As in the erase loop, the write and read still run once more, so a
							// timeout there turns 904 into 905, the value reported as a stopped
							// attempt.
							x = 904;
						}
						gpsCom.Write("X");
						// An 'L' reply acknowledges the reset; 901 ends the loop without matching
						// either outcome check below.
						if(gpsCom.ReadChar() == 'L')
						{
                            this.labelProgress.Text = "";
                            status.Visible = false;
							MessageBox.Show("Logger will reset now. Reset recovery can take some minutes.", "Communication Acknowledged") ;
							gpsCom.Close();
                            x = 901;
						}
					}
						
					catch(System.TimeoutException)
					{
						x++;
								
						this.labelProgress.Text = "Connecting to the Gps Logger!";
						this.labelProgress.Visible = true;
						progressBar.Visible = true;
						this.Refresh();
						if (this.progressBar.Value < 100)
						{
							this.progressBar.PerformStep();
						}
						if (this.progressBar.Value >= 100)
						{
							this.progressBar.Value = 0;
						}
					}

				}//end while

				if(x == 900)
				{
                    this.labelProgress.Text = "";
                    status.Visible = false;
					MessageBox.Show("No Response from Gps Logger!","Communication Error");
					gpsCom.Close();
				}
				if(x == 905)
				{
					MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
					gpsCom.Close();
					opengpscom = false;
				}
			   
			}//end if no error
			}

			if(opengpscom)
			{
				gpsCom.Close();
				opengpscom = false;
				MessageBox.Show("Communication Attempt Ended","Aborting Attempt");

			}//end if			
			RemoteReset.Enabled = true;		
		}//end function


		/// <summary>
		/// jday is a 1-based day of the year, and adding jday-1 days to 1 January gives the date,
		/// so jday 32 yields day 1 (1 February). The year matters from day 60 on: day 60 is 29
		/// February in a leap year and 1 March otherwise.
		/// </summary>
		private int getDayOfMonthFromJday(int jday,int year)
		{
			DateTime thisYear = new DateTime(year,1,1,new GregorianCalendar());
			return thisYear.AddDays(jday-1).Day;
		}//end function


		/// <summary>
		/// Uses the same arithmetic as above but returns the month as two digits, so jday 32 gives
		/// "02"; jday 0 steps back to 31 December of the year before and gives "12".
		/// </summary>
		private string getMonthFromJday(int jday, int year)
		{
			DateTime thisYear = new DateTime(year,1,1,new GregorianCalendar());

			return thisYear.AddDays(jday-1).Month.ToString("00");
		}//end function
	}
}
