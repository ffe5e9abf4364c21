using System;
using System.Text;
using System.Globalization;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace LanriMex
{
	/// <summary>
	/// Description of MainMenu.
	/// </summary>
	public partial class MainMenu : System.Windows.Forms.Form
	{
		
		void RemoteDownload_Click(object sender, EventArgs e)
		{
			Int32 startChoice=0;
			Int32 k;
			Int32 i,j,r;
			Int32 sn1,sn2,sn3,sn4,sn5,sn6;
			String loggerId = "";
			String finalData="";
			String OutputLine="";
			
			String FullData;
			String LatOutput="",LongOutput="";
			Boolean done = false;
			String fileDate;
			
			Int32 GMT = 0;
			//used in conversions
			Int32 fieldValue = 0;
			Int32[] data = new Int32[412];  
			String fixStatus = "";
		
			
			Int32 blockDataLength;
			Int32 recordLength;
			Int32 Format;
			
			float mantLow;
			float expHigh = 0,Signbit = 0;
			float expLowBit = 0,mantHigh = 0,mantMid = 0;
			float Lat,Lon;
			Int32 Deg,Frac;
			
			Download GpsDownload = new Download(true);
			DialogResult dialogResult;
			
			switch(ProductModel.Text){
				case "W500":
				if(GpsDownload.ShowDialog(this) == DialogResult.OK){
					startChoice = GpsDownload.GetBlockNum();
					Format = GpsDownload.GetFormat();
					GpsDownload.Dispose();

					
					if(this.SerPort.Text == "" )
						
						MessageBox.Show("Choose a Serial Port to use!","Choose Port");
					else
					{
					

						gpsCom = new SerialPort(SerPort.Text,57600);
						gpsCom.ReadTimeout = 1500;
						gpsCom.WriteTimeout = 100;
						gpsCom.DtrEnable = false;
						gpsCom.RtsEnable = false;
						gpsCom.Handshake = Handshake.None;
						
						
						status.Visible = true;  // show progress bar on status bar at bottom of form
						
						
						progressBar.Value = 0;  // note: these commands are for the .net 2.0 progress bar
						k = 0;
						i = 0;
						if(!OpenPort(gpsCom))
						{
							status.Visible = false;
							return;
						}
						
						//Port is open and beginning of handshake for W512/520
						//begin communication attempt with rogue connections included
						status.Visible = true;  // show progress bar on status bar at bottom of form
						progressBar.Value = 0;  // note: these commands are for the .net 2.0 progress bar
						// In this loop k counts read timeouts, and values of 25000 and above are
						// outcome codes. 25000 means no response, 26000 the ID was accepted, 27000
						// no data, 28000 an ID error, 29000 the status strip was hidden, 31000 to
						// 33000 the wrong device type, and 34000 a device error. Any code ends the
						// loop, and the checks below act on it.
						while (k < 25000)
						{       
							try
							{
								// Keeps the form responsive so the user can hide the status strip,
								// which sets k to 29000 and ends the retries.
								Application.DoEvents();
								if (status.Visible == false)
									k = 29000;
									
								// Each pass sends one 'D' and waits up to the read timeout for a
								// single reply character. The reply character decides which branch
								// runs.
								gpsCom.Write("D");
								i = gpsCom.ReadChar();
								if(i == 67)  //Witness C for AWS communication check (error for this program)
									k = 31000; // so change k to 31000 to reflect communication error
								if(i == 73)  //Witness I for idle communication check (error for this program)
									k = 32000; // so change k to 32000 to reflect communication error
								if(i == 72)  //Witness H for host timed out communication check (error for this program)
									k = 33000; // so change k to 33000 to reflect communication error								
			                      
			                    if (i == 82) //is it 'R'?
			                    {
			                       
			                       //all is well so go to next stage, which is to get logger ID and start block 
			                       //user input
			
			                      	/////////////////////////////////////////////////////
			                       	//now receive first block to get prefix info from logger
			                       	///////////////////////////////////////////////////
			                       	
			                       	gpsCom.DiscardOutBuffer();
									// The logger has answered, so longer timeouts cover the ID and
									// serial exchange.
									gpsCom.ReadTimeout = 10000;
									gpsCom.WriteTimeout = 10000;
			                       	
			                       	labelProgress.Text = "Preparing to Download Blocks";
									this.labelProgress.Visible = true;
									this.progressBar.Visible = true;
									this.Refresh();
									if(progressBar.Value < 100)
										progressBar.PerformStep();
									if(progressBar.Value >= 100)
										progressBar.Value = 0;
			                       	
			                    	try
									{
			                       		// The UTC offset arrives as two ASCII digits. Values above
			                       		// 50 mean negative hours. Example: '5','3' gives 53, which
			                       		// becomes -3; '0','7' gives +7.
			                       		GMT = (gpsCom.ReadChar()-48)*10;
			                       		GMT += (gpsCom.ReadChar()-48);
			                       		if(GMT > 50)
			                       			GMT = -1 * (GMT-50);
			                       		
			                       		//notice that the offset is sent out right behind the serial number, which is 6 bytes
			                       		
				                       	sn1 = gpsCom.ReadChar();
				                       	// The serial number is six ASCII digits. loggerId keeps
				                       	// them as text for the messages and file names.
				                       	loggerId = Convert.ToString(sn1-48);
				                       	
				                       	sn2 = gpsCom.ReadChar();
				                       	loggerId = loggerId+(Convert.ToString(sn2-48));
				                       	
				                       	sn3 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn3-48);
				                       	
				                       	sn4 = gpsCom.ReadChar();				                  
				                       	loggerId = loggerId + Convert.ToString(sn4-48);
				                       	
				                       	sn5 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn5-48);
				                       	
				                       	sn6 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn6-48);
				                       	
				                       	/////////////////////////////
				                       	//always read this byte next to determine only one result.
				                     	i = gpsCom.ReadChar();
				                     	
				        				// Set to the ID-error code first, so every path except a
				        				// confirmed 'M' ends as an ID error.
				        				k = 28000;
				        				
				                     	// 'M' confirms the logger. The reply sends the start
				                     	// choice ('0' or '1') followed by the six serial digits
				                     	// echoed back as text.
				                     	if( i == 77) 
						           		{
											if (startChoice == 0)
												gpsCom.Write("0");                	
											if (startChoice == 1)
												gpsCom.Write("1");
											gpsCom.Write(""+(sn1 - 48));
											gpsCom.Write(""+(sn2 - 48));
											gpsCom.Write(""+(sn3 - 48));
											gpsCom.Write(""+(sn4 - 48));
											gpsCom.Write(""+(sn5 - 48));
											gpsCom.Write(""+(sn6 - 48));
				                       		
				         					// 26000 marks the ID as accepted and starts the block
				         					// download below.
				         					k = 26000;
				        				}
				                        
			                       	}catch (TimeoutException)
									{
			                       		k = 28000; //error in logger id for some reason
									}
			                    }  //close read R
			                    
			                 
			                   if (i == 90) //is it 'Z'?
			                 	{
			                     try
			                     {     
			                       // just had successful handshake so change timeout to 90 sec
			                       gpsCom.DiscardOutBuffer();
						           // Longer timeouts after the 'Z' reply. The port is closed just
						           // below anyway.
						           gpsCom.ReadTimeout = 90000;
						           gpsCom.WriteTimeout = 90000;
			                       // 'Z' means the logger has nothing stored.
			                       k = 27000; //finished handshake, no data so set k to 27000
			                     }catch (TimeoutException)
								 {
			                       k = 25000;
							     }
			                 	}
			                   
			                   if (i == 69) 	//Error retriveing ID from Logger
			                 	{
			                     try
			                     {     
			                       gpsCom.DiscardOutBuffer();
						           gpsCom.ReadTimeout = 90000;
						           gpsCom.WriteTimeout = 90000;
			                       // 'E' is reported to the user as an unknown device error.
			                       k = 34000; //unknown error so set k to 34000
			                     }catch (TimeoutException)
								 {
			                       k = 25000;
							     }
			                 	}

			                    
			                 }catch (TimeoutException)
							 {
					        	// Only a timeout advances the counter. At 1500 ms per read, 25000
					        	// retries can take a long time unless the user hides the status
					        	// strip.
					        	k += 1; //keep trying to grab
			                     //timeout error so let user know
								labelProgress.Text = "Attempting connection to Logger.";
								this.labelProgress.Visible = true;
								this.progressBar.Visible = true;
								this.Refresh();
								if(progressBar.Value < 100)
									progressBar.PerformStep();
								if(progressBar.Value >= 100)
									progressBar.Value = 0;	
			                  }
						}  //end of while(k<25000)
				
						// Each outcome code closes the port and clears the progress display. Only
						// 26000 goes on to download.
						if (k == 25000)
						{
							MessageBox.Show("No Response from Gps Logger!","Communication Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 34000)
						{
			                MessageBox.Show("Unknown error during communication!","Unknown Error");
			                gpsCom.Close();
			                labelProgress.Text = "";
			                this.status.Visible = false;
			            }
						if (k == 31000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Collars. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 32000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Satellite Collars. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 33000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 30000)
						{
							MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
							gpsCom.Close();
						}
						if (k == 28000)  //case for logger ID error listed above
						{
							MessageBox.Show("Error in Logger ID!","Communication Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 27000)
						{
			                MessageBox.Show("No Data Stored in Gps Logger "+loggerId,"Download Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						// Block download. From here on k is reused as a byte index, so its outcome
						// code is gone once the first block is read.
						if (k == 26000)
						{
							//////////////////////////////////////////////////
							// main loop for downloading the rest of the blocks
							//////////////////////////////////////////////////
							gpsCom.ReadTimeout = 5000; // new timeout of 5 sec because we may know already
													   // that there is no more data
							gpsCom.WriteTimeout = 5000;
							
												
							// 30 bytes per record, and 60 bytes for the two records whose end
							// marker is checked.
							recordLength = 30;
							blockDataLength = 60;

							// File names use the day of year, an unpadded hour and a two-digit
							// minute. Two runs within the same minute write the same name, and
							// the false argument overwrites the earlier file.
							StreamWriter sw = new StreamWriter(@"C:\Northwind Labs\GPS\"+"D"+loggerId+"B"+Convert.ToString(startChoice)+"_"+Convert.ToString(DateTime.Now.DayOfYear)+"-"+Convert.ToString(DateTime.Now.Hour)+DateTime.Now.Minute.ToString("00")+".txt",false,System.Text.Encoding.ASCII);
							// The KML name has no "B" and block-choice part, unlike the text file,
							// so it depends only on the serial number and the time.
							StreamWriter xml = new StreamWriter(@"C:\Northwind Labs\GPS\"+"D"+loggerId+Convert.ToString(DateTime.Now.DayOfYear)+"-"+Convert.ToString(DateTime.Now.Hour)+DateTime.Now.Minute.ToString("00")+".kml",false,System.Text.Encoding.ASCII);
						    // The KML header and shared point style are written once. Each fix
						    // later adds one Placemark that refers to the style as "#bendigo".
						    FullData = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
						    FullData = FullData+ "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
						    FullData = FullData+ "<Document>\r\n";
						    FullData = FullData+ "<Folder id=\"Tracks\">\r\n";
						    FullData = FullData+ "<Style id=\"bendigo\">\r\n";
						    FullData = FullData+ "<BalloonStyle>\r\n";
						    FullData = FullData+ "<text>$[description]</text>\r\n";
						    FullData = FullData+ "</BalloonStyle>\r\n";
							FullData = FullData+ "<IconStyle>\r\n";
							FullData = FullData+ "<color>ff00ff00</color>\r\n";
							FullData = FullData+ "<scale>0.7</scale>\r\n";
							FullData = FullData+ "<Icon>\r\n";
							FullData = FullData+ "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
							FullData = FullData+ "</Icon>\r\n";
							FullData = FullData+ "</IconStyle>\r\n"; 
							FullData = FullData+ "</Style>\r\n";
						    xml.Write(FullData);
						    FullData="";
						    // CSV header for this model, which includes altitude and speed
						    // columns.
						    sw.Write("Year,Day,Hour,Minutes,Status,Activity,Temp,Blocknumber,Latitude,Longitude,Altitude,Speed,Hdop,Num_of_sats,Fix_time,2D/3D\r\n");
							
							// main communication loop                            
							while (done == false)
							{
								labelProgress.Text = "Downloading Blocks from Gps Logger "+loggerId;
								this.labelProgress.Visible = true;
								this.progressBar.Visible = true;
								this.Refresh();
								if(progressBar.Value < 100)
									progressBar.PerformStep();
								if(progressBar.Value >= 100)
									progressBar.Value = 0;
			                       		
								//begin transfer of blocks
								try
								{
									// Reads 64 bytes, data[1] through data[64]. data[0] is never used. Any
									// read failure closes the KML with its end tags, the text
									// file and the port and leaves the method directly.
									for(k=1;k<blockDataLength+5;k++)
									{
										data[k] = 0;
										try
										{
											data[k] = gpsCom.ReadByte();
										} catch (Exception)
										{
											MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
									  		done = true;
											FullData = "</Folder>\r\n";
											FullData = FullData+ "</Document>\r\n";
											FullData = FullData+ "</kml>\r\n";
											xml.Write(FullData);
											xml.Close();
									  		sw.Close();
									  		labelProgress.Text = "";
								            this.status.Visible = false;
								            this.gpsCom.Close();
									  		return;

										}  //end of inner catch
									}
									
									//before going to the next block in transfer
									gpsCom.Write(Convert.ToString(data[blockDataLength+3]));
									gpsCom.Write(Convert.ToString(data[blockDataLength+4]));
									//is this next block the last one
									
									if(data[blockDataLength]==254 && data[blockDataLength-1] == 254 && data[blockDataLength-2]==254)
									{
										done = true;
										MessageBox.Show("Gps Logger "+loggerId+", Download Complete.\r\n\r\nYou can find your file in the location:\r\n"+((FileStream)sw.BaseStream).Name, "Gps Download");
										
										gpsCom.Close();
										labelProgress.Text = "";
										this.status.Visible = false;
									}
									
									// now everything is OK, so lets convert the received block into text
									// and continue using data as the data block
									try{
										finalData = "";
										OutputLine = "";
										// Each block holds two 30-byte records: r=0 uses data[1..30]
										// and r=1 uses data[31..60]. OutputLine is cleared only once
										// per block, so the line for r=0 is kept and written
										// together with the line for r=1.
										for(r=0;r<2;r++) {
											for(j=1;j<=recordLength;j++)   //read each byte of the record, placing time data in prefix
											{
												// A record whose first two bytes are 254 is empty.
												// Its slots are skipped, finalData stays empty, and
												// no line is produced for it.
												if(data[1+recordLength*(r)]!=254 && data[2+recordLength*(r)]!=254) {
												try
												{
											
													if(j==1)  //timeslot 1 is GMT year
													{
														// The year slot appends three characters:
														// (byte/10)+25 and then byte%10. Example: byte 3
														// gives "253".
														fieldValue = Convert.ToByte(data[1+recordLength*(r)]);
														if((fieldValue/10)+25 < 10) finalData = "0";
														finalData = finalData+Convert.ToString((fieldValue/10)+25);
														if(fieldValue%10 == 10) finalData = finalData+"0"; else finalData = finalData+Convert.ToString(fieldValue%10);
													}
													
													if(j==2)	//timeslot 2 is GMT day of year
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[2+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // day one or two didgits
														finalData = finalData+(Convert.ToString(data[2+recordLength*(r)]))  ;  // day data
													}
													
													if(j==3)	//timeslot 3 is GMT hour
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[3+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // hour one or two didgits
														finalData = finalData+(Convert.ToString(data[3+recordLength*(r)]))  ;  // hour data
													}
													
													if(j==4)  //timeslot 4 is GMT minute
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[4+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // minute one or two didgits
														finalData = finalData+(Convert.ToString(data[4+recordLength*(r)]))  ;  // minute data
													}
												   
													// The status byte maps to one digit in the line. Any
													// other value writes "Data Error" and pushes j and r
													// past their limits to abandon the rest of this
													// block.
													if(j==5)  // status byte
													{
														byte statusByte;
														
														fixStatus = "";
														statusByte = (byte)data[5+recordLength*(r)]; //variable for debugging
														switch(statusByte)
														{
															case 192:
																fixStatus = "2";
																// Status "2" starts a KML Placemark. It reads the
																// date and time already in finalData, so slots 1 to
																// 4 must run before this one. The Placemark is
																// finished in slot 17 only when Format is 2.
																FullData = "<Placemark>\r\n";
																FullData = FullData + "<description>";
																String yrJD,hourMin;
																yrJD = "yr:" + finalData.Substring(0,2)+" jd:"+finalData.Substring(2,3);
																hourMin = "hr:" + finalData.Substring(5,2) + " mn:" + finalData.Substring(7,2);
																FullData = FullData + yrJD+"\r\n";
																FullData = FullData + hourMin+"\r\n";
															break;
															case 208:
																fixStatus = "1";
															break;
															case 224:
																fixStatus = "0";
															break;
															case 240:
																fixStatus =  "4";
															break;
															case 241:
																fixStatus =  "5";
															break;
															case 255:
																fixStatus = "3";
															break;
														}
														finalData = finalData+fixStatus;
														if(fixStatus == "") {
															finalData = "";
															OutputLine = "";
															// Setting j to 35 and r to 13 exits both the slot
															// loop and the record loop.
															j = 35;
															r = 13;
															sw.Write("Data Error\r\n");
														}
													}
													
													if(j==6)  //timeslot 6 is activity
													{
														// A 255 in a record with no fix is written as 0.
														if(data[6+recordLength*(r)]==255 )
															data[6+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[6+recordLength*(r)] < 10) finalData = finalData+"0"  ;  
														finalData = finalData+(Convert.ToString(data[6+recordLength*(r)]))  ;  
													}
													
													if(j==7)  //timeslot 7 is Temperature in Celsius becoming 80 when negative
													{
														if(data[7+recordLength*(r)]==255 )
															if ( fixStatus == "0" || fixStatus == "3")
																data[7+recordLength*(r)] = 0;  //1110000 no sats case
														// Temperatures above 80 are negative, stored as 80
														// plus the magnitude. Example: 85 gives "-05" and 23
														// gives "+23", always a sign and two digits.
														if(data[7+recordLength*(r)] <=80)
														{  
															if(data[7+recordLength*(r)] < 0)
																finalData = finalData+"+00"  ;   
															else
															{
																finalData = finalData+"+";
																if( data[7+recordLength*(r)] < 10) finalData = finalData+"0";
																finalData = finalData+(Convert.ToString(data[7+recordLength*(r)]))  ;  
															}
														}
														else
														{
															finalData = finalData+"-";
															if((data[7+recordLength*(r)]-80) < 10)
																finalData = finalData + "0";
															finalData = finalData + (Convert.ToString(data[7+recordLength*(r)]-80));	
														}
													}
													
													if(j==8)  //timeslot 8 is block number times 256
													{
														if(data[8+recordLength*(r)]==255 )
															if ( fixStatus == "0" || fixStatus == "3")
																data[8+recordLength*(r)] = 0;  //1110000 no sats case
														// The block number is a high byte times 256 plus the
														// low byte from slot 9. fieldValue carries the high
														// part between the two slots, so slot 8 must run
														// before slot 9.
														fieldValue = data[8+recordLength*(r)] * 256 ;
													}
													
													
													if(j==9)  
													{
														// I am still worried…is the byte going to roll when putting the
														//result into an integer?
														if(data[9+recordLength*(r)]==255 )
															if (fixStatus == "0" || fixStatus == "3")
																data[9+recordLength*(r)] = 0;  //1110000 no sats case
														fieldValue = fieldValue + data[9+recordLength*(r)];									   			
														// Pads to five digits. Example: high 1 and low 44
														// give 300, which is written as "00300".
														if(fieldValue < 10000) finalData = finalData+"0"  ;   
														if(fieldValue < 1000) finalData = finalData+"0"  ;
														if(fieldValue < 100) finalData = finalData+"0"  ; 
														if(fieldValue < 10) finalData = finalData+"0"  ; 
														finalData = finalData+(Convert.ToString(fieldValue))  ;   
													}
													
													if(j==10)  //timeslot 10 is latitude exponent
													{
														// For every status except "2", a 255 becomes 0, so
														// records without a fix decode to the all-zero case.
														if(data[10+recordLength*(r)]==255 && fixStatus != "2")
															data[10+recordLength*(r)] = 0;  //1110000 no sats case
														
														expHigh = data[10+recordLength*(r)] & 127;  //takes 1111111 which is 127 max, giving first 7 bits as exponent.
														Signbit = Convert.ToByte(data[10+recordLength*(r)] & 128); //takes 10000000 and checks the first bit as sign (0 pos, 128 neg)
													}
													
													if(j==11)  //timeslot 11 is most latitude significant bit
													{
														if(data[11+recordLength*(r)]==255 && fixStatus != "2")
															data[11+recordLength*(r)] = 0;  //1110000 no sats case
														
														expLowBit = data[11+recordLength*(r)] & 128;  //1 bit
														mantHigh = data[11+recordLength*(r)] & 127; //7bits
													}
													
													if(j==12)  //timeslot 12 is middle lat significant bit
													{
														if(data[12+recordLength*(r)]==255 && fixStatus != "2")
															data[12+recordLength*(r)] = 0;  //1110000 no sats case
														mantMid = data[12+recordLength*(r)]; 
													}
													
													if(j==13)  //timeslot 13 is least LAT significant bit
													{
														if(data[13+recordLength*(r)]==255 && fixStatus != "2")
															data[13+recordLength*(r)] = 0;  //1110000 no sats case
														
														mantLow = data[13+recordLength*(r)];
														// Decodes a 32-bit float packed across four bytes.
														// The low 7 bits of the exponent byte, doubled, plus
														// the top bit of the next byte form an 8-bit
														// exponent with a bias of 127. The remaining 7+8+8
														// bits are the mantissa, with an implied leading 1.
														// Example: bytes 63,128,0,0 give (1+0)*2^(126+1-127)
														// = 1.0, and the next line scales that to 0.000001.
														Lat = (float)((1f + (mantHigh + (mantMid + mantLow/256f)/256f)/128f) * Math.Pow(2, expHigh*2f + expLowBit/128f - 127f));
														// Stored values are millionths, so after this
														// division the whole part is degrees. All-zero bytes
														// still give 2^-127 rather than 0, which is why the
														// no-fix case is caught later by Deg and Frac both
														// being 0.
														Lat = Lat / 1000000f;
														// Format 1 writes two-digit degrees, a six-digit
														// fraction, then N or S. An exact zero writes a
														// single "0" instead of a letter.
														if(Format == 1)
														{
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lat)));
															if(Deg < 10)
																finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Deg))  ;  
															
															Frac = Convert.ToInt32(Math.Floor((Math.Abs(Lat) - Deg)*1000000f));
															if(Frac < 100000) finalData = finalData+"0";
															if(Frac < 10000) finalData = finalData+"0";
															if(Frac < 1000) finalData = finalData+"0";
															if(Frac < 100) finalData = finalData+"0";
															if(Frac < 10) finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Frac)); 
															
															if(Deg == 0 && Frac == 0)
																finalData = finalData+"0";
															else
															{
																if(Signbit == 128)
																	finalData  = finalData + "S";
																if(Signbit == 0)
																	finalData = finalData + "N";
															}
														}
														if(Format == 2)  //putting in ASCII formatted LAT end of sin string
														{
															LatOutput = "";
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lat)));
															// Format 2 writes a sign, then degrees and a
															// six-digit fraction. LatOutput keeps the same value
															// with a decimal point for the KML file; it gets '-'
															// but no '+'.
															if(Convert.ToInt32(Lat * 1000000f) == 0)
															{
																finalData = finalData+"0";
																LatOutput = LatOutput+"0";
															}
															else
															{
																if(Signbit == 128)
																{
																	finalData  = finalData + "-";
																	LatOutput = LatOutput + "-";
																}
																if(Signbit == 0)
																	finalData = finalData + "+";
															}
															if(Deg < 10)
															{
																finalData = finalData+"0";
																LatOutput = LatOutput+"0";
															}
															finalData = finalData + Deg.ToString();
															LatOutput = LatOutput + Deg.ToString() + ".";
															
															// In format 2 the fraction after the degrees is read
															// as minutes and turned into decimal degrees.
															// Example: 45.30 gives Deg 45, then 0.30*100/60 =
															// 0.5, so Frac is 500000 and the output is
															// "45.500000".
															Lat = (Math.Abs(Lat) - Deg)*100f/60f;
															Lat = Lat * 1000000f;
															Frac = Convert.ToInt32(Math.Floor(Lat));
															if(Frac < 100000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 10000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 1000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 100) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 10) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															finalData = finalData+(Convert.ToString(Frac));
															LatOutput = LatOutput + Frac.ToString();
														}  // finished with ASCII Formtted data for latitude
													}  // finished case timeslot j == 13
													
													if(j==14)  //timeslot 14 is longitude exponent
													{
														if(data[14+recordLength*(r)]==255 && fixStatus != "2")
															data[14+recordLength*(r)] = 0;  //1110000 no sats case
														
														expHigh = data[14+recordLength*(r)] & 127;  //takes 1111111 which is 127 max, giving first 7 bits as exponent.
														Signbit = Convert.ToByte(data[14+recordLength*(r)] & 128); //takes 10000000 and checks the first bit as sign (0 pos, 128 neg)
													}
													
													if(j==15)  //timeslot 15 is most longitude significant bit
													{
														if(data[15+recordLength*(r)]==255 && fixStatus != "2" )
															data[15+recordLength*(r)] = 0;  //1110000 no sats case
														expLowBit = data[15+recordLength*(r)] & 128;  //1 bit
														mantHigh = data[15+recordLength*(r)] & 127; //7bits
													}
													
													if(j==16)  //timeslot 16 is middle lon significant bit
													{
														if(data[16+recordLength*(r)]==255 && fixStatus != "2")
															data[16+recordLength*(r)] = 0;  //1110000 no sats case
														mantMid = data[16+recordLength*(r)]; 
													}
													
													if(j==17)  //timeslot 17 is least LON significant bit
													{
														if(data[17+recordLength*(r)]==255 && fixStatus != "2")
															data[17+recordLength*(r)] = 0;  //1110000 no sats case
														mantLow = data[17+recordLength*(r)];
														// Same packed-float decoding as the latitude, using
														// the exponent and mantissa bytes of slots 14 to 17.
														Lon = (float)((1f + (mantHigh + (mantMid + mantLow/256f)/256f)/128f) * Math.Pow(2, expHigh*2f + expLowBit/128f - 127f));
														Lon = Lon / 1000000f;
														if(Format == 1)
														{
															// Longitude degrees are padded to three digits, so 7
															// becomes "007".
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lon)));
															if(Deg < 100)
																finalData = finalData+"0";
															if(Deg < 10)
																finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Deg))  ;  
															
															Frac = Convert.ToInt32(Math.Floor((Math.Abs(Lon) - Deg)*1000000f));
															if(Frac < 100000) finalData = finalData+"0";
															if(Frac < 10000) finalData = finalData+"0";
															if(Frac < 1000) finalData = finalData+"0";
															if(Frac < 100) finalData = finalData+"0";
															if(Frac < 10) finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Frac)); 
															
															if(Deg == 0 && Frac == 0)
																finalData = finalData+"0";
															else
															{
																if(Signbit == 128)
																	finalData  = finalData + "W";
																if(Signbit == 0)
																	finalData = finalData + "E";
															}
														}
														if(Format == 2)
														{
															LongOutput = "";
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lon)));
															// A longitude of zero is checked in millionths,
															// as for the latitude.
															if(Convert.ToInt32(Lon * 1000000f) == 0)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															else
															{
																if(Signbit == 128)
																{
																	finalData  = finalData + "-";
																	LongOutput = LongOutput + "-";
																}
																if(Signbit == 0)
																	finalData = finalData + "+";
															}
															if(Deg < 100)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															if(Deg < 10)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															finalData = finalData + Deg.ToString();
															LongOutput = LongOutput + Deg.ToString() + ".";
															
															// Minutes to decimal degrees, as for the latitude.
															// Example: 120.45 gives Deg 120, then 0.45*100/60 =
															// 0.75, so Frac is 750000.
															Lon = (Math.Abs(Lon) - Deg)*100f/60f;
															Lon = Lon * 1000000f;
															Frac = Convert.ToInt32(Math.Floor(Lon));
															if(Frac < 100000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 10000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 1000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 100) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 10) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															finalData = finalData+(Convert.ToString(Frac));
															LongOutput = LongOutput + Frac.ToString();
															
															
															// Ends the Placemark begun at the status slot. KML
															// coordinates go longitude first, then latitude,
															// with a fixed altitude of 0.
															if(fixStatus == "2")
															{
																//begin writing to kml file as well!!!
																FullData = FullData+"lat: "+LatOutput+"\r\n";
																FullData = FullData+"long: "+LongOutput;
																FullData  = FullData+"</description>\r\n";
																FullData  = FullData+"<styleUrl>#bendigo</styleUrl>\r\n";
																FullData = FullData+"<Point>\r\n";
																FullData = FullData+ "<coordinates>"+LongOutput+","+LatOutput+",0.000";
																FullData = FullData+"</coordinates>\r\n";
																FullData = FullData+ "</Point>\r\n";
																FullData = FullData+ "</Placemark>\r\n"; 
																
																xml.Write(FullData);
															}
														}
													}
													
													if(j==18)  
													{
														//InstHdop * 256 timeslot 18
														if(data[18+recordLength*(r)]==255 && fixStatus != "2")
															data[18+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[18+recordLength*(r)] < 100)
															finalData = finalData+"0"  ;  
														if(data[18+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[18+recordLength*(r)]))  ;   
													}
													
													if(j==19)  
													{
														//No. of SATS  in hundreds
														if(data[19+recordLength*(r)]==255 && fixStatus != "2")
															data[19+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[19+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[19+recordLength*(r)]))  ;   
													}
													
													if(j==20)  
													{
														//TTF  (Time to first fix) in hundreds
														if(data[20+recordLength*(r)]==255 && fixStatus != "2")
															data[20+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[20+recordLength*(r)] < 100)
															finalData = finalData+"0"  ;  
														if(data[20+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[20+recordLength*(r)]))  ;   
													}
													
													if(j==21)  
													{
														//Act value for 3d-fix
														if(data[21+recordLength*(r)]==255 && fixStatus != "2")
															data[21+recordLength*(r)] = 0;  //1110000 no sats case
														finalData = finalData+(Convert.ToString(data[21+recordLength*(r)]))  ;   
													}
													
													if(j==22)  //timeslot 22 is Correction Time
													{
														// The correction time is kept only for status "2".
														// Any other status forces it to 0.
														if(fixStatus != "2")
															data[22+recordLength*(r)] = 0;  //1110000 no sats or W501 case
														fieldValue = data[22+recordLength*(r)] * 256 ;
													}
													
													
													if(j==23)  
													{
														// I am still worried…is the byte going to roll when putting the
														//result into an integer?
														if(fixStatus != "2")
															data[23+recordLength*(r)] = 0;  //1110000 no sats
														fieldValue = fieldValue + data[23+recordLength*(r)];									   			
														// Pads the correction time to four digits.
														if(fieldValue < 1000) finalData = finalData+"0"  ;  
														if(fieldValue < 100) finalData = finalData+"0"  ;
														if(fieldValue < 10) finalData = finalData+"0"  ; 
														finalData = finalData+(Convert.ToString(fieldValue))  ;   
													}
													
													if(j==24)
													{
														//hDOP from W501
														if(data[24+recordLength*(r)]==255 && fixStatus != "2")
															data[24+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[24+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;  
														finalData = finalData+(Convert.ToString(data[24+recordLength*(r)]))  ;   
													}
													
												}catch (Exception)
												{
													finalData = "";
													OutputLine = "";
													// Any decoding exception writes "Data Error" and
													// moves j and r past their limits, abandoning the
													// rest of this block.
													j = 31;
													r = 3;
													sw.Write("Data Error\r\n");
												}
												}  //end timeslot if != 254, if =254 move on to next timeslot
												
												// Runs after slot 30, once a full record is in
												// finalData. It builds the local time from year, day
												// and hour, then takes off the UTC offset.
												if(j == 30 && finalData != "")	//only when proper prefix date available
												{
													//bulild date from data in timeslots 1-3
													DateTime time1 = new DateTime(Convert.ToInt16(finalData.Substring(0,2))+2000,1,1);
													System.Globalization.Calendar calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
													// Day of year 1 adds nothing, so the date is January
													// 1 plus (day - 1) days.
													time1 = calendar.AddDays(time1, Convert.ToInt16(finalData.Substring(2,3))-1);
													time1 = calendar.AddHours(time1, Convert.ToInt16(finalData.Substring(5,2)));
													// Subtracting the offset: with GMT at -3, three
													// hours are added.
													time1 = calendar.AddHours(time1, GMT*-1);
								
													//save year and day to fileDate for X.txt
													fileDate = Convert.ToString(time1.Year).Substring(2,2);
													if(time1.DayOfYear < 10)  fileDate = fileDate+"0";
													if(time1.DayOfYear < 100)  fileDate = fileDate+"0";
													fileDate = fileDate + Convert.ToString(time1.DayOfYear);
													if(time1.Hour < 10)	fileDate=fileDate+"0";
													fileDate =fileDate + Convert.ToString(time1.Hour);
													
													if(finalData != ""){
													
														// A record shorter than 46 characters is written as
														// "Data Error", so the fixed substring positions
														// below never run past its end.
														if(finalData.Length > 45)
														{
															// The fields are cut from fixed offsets in
															// finalData. Changing the width of any slot above
															// shifts every later field.
															OutputLine = OutputLine+ fileDate.Substring(0,2) + ",";
															OutputLine = OutputLine+ fileDate.Substring(2,3) + ",";
															OutputLine = OutputLine+ fileDate.Substring(5,2) + ",";
															OutputLine = OutputLine+ finalData.Substring(7,2) + ","; //2d minutes
															OutputLine = OutputLine+ finalData.Substring(9,1) + ","; //1d status
															OutputLine = OutputLine+ finalData.Substring(10,2) + ",";//2d activity
															OutputLine = OutputLine+ finalData.Substring(12,3) + ",";//3d temperature
															OutputLine = OutputLine+ finalData.Substring(15,5) + ",";	//5d block number
															if(Format == 1){
																OutputLine = OutputLine+finalData.Substring(20,2) + "." + finalData.Substring(22,6) + ",";//8 lat dd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(28,1) + ",";//1 Lat sign
																OutputLine = OutputLine+finalData.Substring(29,3) + "." + finalData.Substring(32,6) + ",";//10 lon ddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(38,1) + ",";//1  Lon sign
																OutputLine = OutputLine+finalData.Substring(48,4) + ",";//4 altitude
																OutputLine = OutputLine+finalData.Substring(52,1) + "." + finalData.Substring(53,1) + ",";//2.1 hdop
																OutputLine = OutputLine+finalData.Substring(39,2) + "." + finalData.Substring(41,1) + ",";//3 knots
																OutputLine = OutputLine+finalData.Substring(42,2) + ",";//2  sats
																OutputLine = OutputLine+finalData.Substring(44,3) + ",";//3  ttf
																OutputLine = OutputLine+finalData.Substring(47,1);//1 act
																OutputLine = OutputLine+"\r\n";
															}
															if(Format == 2){
																OutputLine = OutputLine+finalData.Substring(20,3) + "." + finalData.Substring(23,6) + ",";//8 lat ddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(29,4) + "." + finalData.Substring(33,6) + ",";//10 lon dddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(48,4) + ",";//4 altitude
																OutputLine = OutputLine+finalData.Substring(52,1) + "." + finalData.Substring(53,1) + ",";//2.1 hdop
																OutputLine = OutputLine+finalData.Substring(39,2) + "." + finalData.Substring(41,1) + ",";//3 knots
																OutputLine = OutputLine+finalData.Substring(42,2) + ",";//2  sats
																OutputLine = OutputLine+finalData.Substring(44,3) + ",";//3  ttf
																OutputLine = OutputLine+finalData.Substring(47,1);//1 act
																OutputLine = OutputLine+"\r\n";
															}
														} else {
															OutputLine = "Data Error\r\n";
														}
													}
													
													finalData = "";
													// Lines are written only after the second record of
													// a block, so both records in OutputLine go out
													// together.
													if(!done){
														if(r == 1){
															sw.Write(OutputLine);
														}
													}
													// On the final block, a line is written after the
													// first record only when its status is "3".
													if(done){
														if(r == 0){
															if(fixStatus == "3")
																sw.Write(OutputLine);
														}
													}
												}
											}	//end of timeslot for loop
											
											// After the last block's second record, the KML is
											// closed with its closing tags. Errors while closing it
											// are ignored so the text file is still closed.
											if(done && r >= 1)
											{
												try {
													FullData = "</Folder>\r\n";
													FullData = FullData+ "</Document>\r\n";
													FullData = FullData+ "</kml>\r\n";
													xml.Write(FullData);
													xml.Close();
												} catch (Exception) {
													
												}
												// save sw file to disk
												sw.Close();
											}
										}
									}catch (TimeoutException)
									{
										// A timeout during decoding closes both files with valid
										// KML endings and closes the port. The done check stops a
										// second close when the last block already closed them.
										if(!done)
										{
											MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
											//close files
											FullData = "</Folder>\r\n";
											FullData = FullData+ "</Document>\r\n";
											FullData = FullData+ "</kml>\r\n";
											xml.Write(FullData);
											xml.Close();
											sw.Close();
											done = true;
											labelProgress.Text = "";
											this.status.Visible = false;
											this.gpsCom.Close();
										}
									}

								}catch (TimeoutException)  //catch for whole thing...
								{
									if(!done)
									{
										MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
										//close files
										FullData = "</Folder>\r\n";
										FullData = FullData+ "</Document>\r\n";
										FullData = FullData+ "</kml>\r\n";
										xml.Write(FullData);
										xml.Close();
										sw.Close();
										done = true;
										labelProgress.Text = "";
										this.status.Visible = false;
										this.gpsCom.Close();
									}
								}
							}
						}   //end of K = 26000 (accepted ID)
					}
				}else{
						GpsDownload.Dispose();
				}
				// Closes a port left open by some other path and tells the user the attempt ended.
				if(opengpscom==true)
				{
					gpsCom.Close();
					opengpscom=false;
					MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
					
				}
				break;
			
			
				// Same handshake and decoding as the first model. The differences are its CSV
				// columns and the reset path taken when the dialog returns Yes.
				case "W501":
				dialogResult = GpsDownload.ShowDialog(this);
				if(dialogResult == DialogResult.OK){
					startChoice = GpsDownload.GetBlockNum();
					Format = GpsDownload.GetFormat();
					GpsDownload.Dispose();
					
					if(this.SerPort.Text == "" )
						
						MessageBox.Show("Choose a Serial Port to use!","Choose Port");
					else
					{
					

						gpsCom = new SerialPort(SerPort.Text,57600);
						gpsCom.ReadTimeout = 1500;
						gpsCom.WriteTimeout = 100;
						gpsCom.DtrEnable = false;
						gpsCom.RtsEnable = false;
						gpsCom.Handshake = Handshake.None;
						
						
						status.Visible = true;  // show progress bar on status bar at bottom of form
						
						
						progressBar.Value = 0;  // note: these commands are for the .net 2.0 progress bar
						k = 0;
						i = 0;
						if(!OpenPort(gpsCom))
						{
							status.Visible = false;
							return;
						}
						
						//Port is open and beginning of handshake
						//begin communication attempt with rogue connections included
						while (k < 25000)
						{       
							try
							{
								Application.DoEvents();
								if (status.Visible == false)
									k = 29000;
									
								gpsCom.Write("D");
								i = gpsCom.ReadChar();
								if(i == 67)  //Witness C for AWS communication check (error for this program)
									k = 31000; // so change k to 31000 to reflect communication error
								if(i == 73)  //Witness I for idle communication check (error for this program)
									k = 32000; // so change k to 32000 to reflect communication error
								if(i == 72)  //Witness H for host timed out communication check (error for this program)
									k = 33000; // so change k to 33000 to reflect communication error								
			                      
			                    if (i == 82) //is it 'R'?
			                    {
			                       
			                       //all is well so go to next stage, which is to get logger ID and start block 
			                       //user input
			
			                      	/////////////////////////////////////////////////////
			                       	//now receive first block to get prefix info from logger
			                       	///////////////////////////////////////////////////
			                       	
			                       	gpsCom.DiscardOutBuffer();
									gpsCom.ReadTimeout = 10000;
									gpsCom.WriteTimeout = 10000;
			                       	
			                       	labelProgress.Text = "Preparing to Download Blocks";
									this.labelProgress.Visible = true;
									this.progressBar.Visible = true;
									this.Refresh();
									if(progressBar.Value < 100)
										progressBar.PerformStep();
									if(progressBar.Value >= 100)
										progressBar.Value = 0;
			                       	
			                    	try
									{
			                       		GMT = (gpsCom.ReadChar()-48)*10;
			                       		GMT += (gpsCom.ReadChar()-48);
			                       		if(GMT > 50)
			                       			GMT = -1 * (GMT-50);
			                       		
			                       		//notice that the offset is sent out right behind the serial number, which is 6 bytes
			                       		
				                       	sn1 = gpsCom.ReadChar();
				                       	loggerId = Convert.ToString(sn1-48);
				                       	
				                       	sn2 = gpsCom.ReadChar();
				                       	loggerId = loggerId+(Convert.ToString(sn2-48));
				                       	
				                       	sn3 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn3-48);
				                       	
				                       	sn4 = gpsCom.ReadChar();				                  
				                       	loggerId = loggerId + Convert.ToString(sn4-48);
				                       	
				                       	sn5 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn5-48);
				                       	
				                       	sn6 = gpsCom.ReadChar();
				                       	loggerId = loggerId + Convert.ToString(sn6-48);
				                       	
				                       	/////////////////////////////
				                       	//always read this byte next to determine only one result.
				                     	i = gpsCom.ReadChar();
				                     	
				        				k = 28000;
				        				
				                     	if( i == 77) 
						           		{
											if (startChoice == 0)
												gpsCom.Write("0");                	
											if (startChoice == 1)
												gpsCom.Write("1");
											gpsCom.Write(""+(sn1 - 48));
											gpsCom.Write(""+(sn2 - 48));
											gpsCom.Write(""+(sn3 - 48));
											gpsCom.Write(""+(sn4 - 48));
											gpsCom.Write(""+(sn5 - 48));
											gpsCom.Write(""+(sn6 - 48));
				                       		
				         					k = 26000;
				        				}
				                        
			                       	}catch (TimeoutException)
									{
			                       		k = 28000; //error in logger id for some reason
									}
			                    }  //close read R
			                    
			                 
			                   if (i == 90) //is it 'Z'?
			                 	{
			                     try
			                     {     
			                       // just had successful handshake so change timeout to 90 sec
			                       gpsCom.DiscardOutBuffer();
						           gpsCom.ReadTimeout = 90000;
						           gpsCom.WriteTimeout = 90000;
			                       k = 27000; //finished handshake, no data so set k to 27000
			                     }catch (TimeoutException)
								 {
			                       k = 25000;
							     }
			                 	}
			                   
			                   if (i == 69) 	//Error retriveing ID from Logger
			                 	{
			                     try
			                     {     
			                       gpsCom.DiscardOutBuffer();
						           gpsCom.ReadTimeout = 90000;
						           gpsCom.WriteTimeout = 90000;
			                       k = 34000; //unknown error so set k to 34000
			                     }catch (TimeoutException)
								 {
			                       k = 25000;
							     }
			                 	}

			                    
			                 }catch (TimeoutException)
							 {
					        	k += 1; //keep trying to grab
			                     //timeout error so let user know
								labelProgress.Text = "Attempting connection to Logger.";
								this.labelProgress.Visible = true;
								this.progressBar.Visible = true;
								this.Refresh();
								if(progressBar.Value < 100)
									progressBar.PerformStep();
								if(progressBar.Value >= 100)
									progressBar.Value = 0;	
			                  }
						}  //end of while(k<25000)
				
						if (k == 25000)
						{
							MessageBox.Show("No Response from Gps Logger!","Communication Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 34000)
						{
			                MessageBox.Show("Unknown error during communication!","Unknown Error");
			                gpsCom.Close();
			                labelProgress.Text = "";
			                this.status.Visible = false;
			            }
						if (k == 31000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Collars. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 32000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Satellite Collars. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 33000)
						{
							MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio. Contact Fernbrook Instruments if you need further assistance.","Software Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 30000)
						{
							MessageBox.Show("Communication Attempt Ended","Aborting Attempt");
							gpsCom.Close();
						}
						if (k == 28000)  //case for logger ID error listed above
						{
							MessageBox.Show("Error in Logger ID!","Communication Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 27000)
						{
			                MessageBox.Show("No Data Stored in Gps Logger "+loggerId,"Download Error");
							gpsCom.Close();
							labelProgress.Text = "";
			                this.status.Visible = false;
						}
						if (k == 26000)
						{
							//////////////////////////////////////////////////
							// main loop for downloading the rest of the blocks
							//////////////////////////////////////////////////
							gpsCom.ReadTimeout = 5000; // new timeout of 5 sec because we may know already
													   // that there is no more data
							gpsCom.WriteTimeout = 5000;
							
												
							recordLength = 30;
							blockDataLength = 60;

							StreamWriter sw = new StreamWriter(@"C:\Northwind Labs\GPS\"+"D"+loggerId+"B"+Convert.ToString(startChoice)+"_"+Convert.ToString(DateTime.Now.DayOfYear)+"-"+Convert.ToString(DateTime.Now.Hour)+DateTime.Now.Minute.ToString("00")+".txt",false,System.Text.Encoding.ASCII);
							StreamWriter xml = new StreamWriter(@"C:\Northwind Labs\GPS\"+"D"+loggerId+Convert.ToString(DateTime.Now.DayOfYear)+"-"+Convert.ToString(DateTime.Now.Hour)+DateTime.Now.Minute.ToString("00")+".kml",false,System.Text.Encoding.ASCII);
						    FullData = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
						    FullData = FullData+ "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
						    FullData = FullData+ "<Document>\r\n";
						    FullData = FullData+ "<Folder id=\"Tracks\">\r\n";
						    FullData = FullData+ "<Style id=\"bendigo\">\r\n";
						    FullData = FullData+ "<BalloonStyle>\r\n";
						    FullData = FullData+ "<text>$[description]</text>\r\n";
						    FullData = FullData+ "</BalloonStyle>\r\n";
							FullData = FullData+ "<IconStyle>\r\n";
							FullData = FullData+ "<color>ff00ff00</color>\r\n";
							FullData = FullData+ "<scale>0.7</scale>\r\n";
							FullData = FullData+ "<Icon>\r\n";
							FullData = FullData+ "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
							FullData = FullData+ "</Icon>\r\n";
							FullData = FullData+ "</IconStyle>\r\n"; 
							FullData = FullData+ "</Style>\r\n";
						    xml.Write(FullData);
						    FullData="";
						    // This model's CSV header has no altitude or speed columns, matching
						    // the shorter output line built below.
						    sw.Write("Year,Day,Hour,Minutes,Status,Activity,Temp,Blocknumber,Latitude,Longitude,Hdop,Num_of_sats,Fix_time,2D/3D\r\n");
							
							// main communication loop                            
							while (done == false)
							{
								labelProgress.Text = "Downloading Blocks from Gps Logger "+loggerId;
								this.labelProgress.Visible = true;
								this.progressBar.Visible = true;
								this.Refresh();
								if(progressBar.Value < 100)
									progressBar.PerformStep();
								if(progressBar.Value >= 100)
									progressBar.Value = 0;
			                       		
								//begin transfer of blocks
								try
								{
									for(k=1;k<blockDataLength+5;k++)
									{
										data[k] = 0;
										try
										{
											data[k] = gpsCom.ReadByte();
										} catch (Exception)
										{
											MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
									  		done = true;
											FullData = "</Folder>\r\n";
											FullData = FullData+ "</Document>\r\n";
											FullData = FullData+ "</kml>\r\n";
											xml.Write(FullData);
											xml.Close();
									  		sw.Close();
									  		labelProgress.Text = "";
								            this.status.Visible = false;
								            this.gpsCom.Close();
									  		return;

										}  //end of inner catch
									}
									
									//before going to the next block in transfer
									gpsCom.Write(Convert.ToString(data[blockDataLength+3]));
									gpsCom.Write(Convert.ToString(data[blockDataLength+4]));
									//is this next block the last one
									
									if(data[blockDataLength]==254 && data[blockDataLength-1] == 254 && data[blockDataLength-2]==254)
									{
										done = true;
										MessageBox.Show("Gps Logger "+loggerId+", Download Complete.\r\n\r\nYou can find your file in the location:\r\n"+((FileStream)sw.BaseStream).Name, "Gps Download");
										
										gpsCom.Close();
										labelProgress.Text = "";
										this.status.Visible = false;
									}
									
									// now everything is OK, so lets convert the received block into text
									// and continue using data as the data block
									try{
										finalData = "";
										OutputLine = "";
										for(r=0;r<2;r++) {
											for(j=1;j<=recordLength;j++)   //read each byte of the record, placing time data in prefix
											{
												if(data[1+recordLength*(r)]!=254 && data[2+recordLength*(r)]!=254) {
												try
												{
											
													if(j==1)  //timeslot 1 is GMT year
													{
														fieldValue = Convert.ToByte(data[1+recordLength*(r)]);
														if((fieldValue/10)+25 < 10) finalData = "0";
														finalData = finalData+Convert.ToString((fieldValue/10)+25);
														if(fieldValue%10 == 10) finalData = finalData+"0"; else finalData = finalData+Convert.ToString(fieldValue%10);
													}
													
													if(j==2)	//timeslot 2 is GMT day of year
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[2+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // day one or two didgits
														finalData = finalData+(Convert.ToString(data[2+recordLength*(r)]))  ;  // day data
													}
													
													if(j==3)	//timeslot 3 is GMT hour
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[3+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // hour one or two didgits
														finalData = finalData+(Convert.ToString(data[3+recordLength*(r)]))  ;  // hour data
													}
													
													if(j==4)  //timeslot 4 is GMT minute
													{
														//place data into output string after making sure
														//single digits have a leading 0
														if(data[4+recordLength*(r)] < 10) finalData = finalData+"0"  ;  // minute one or two didgits
														finalData = finalData+(Convert.ToString(data[4+recordLength*(r)]))  ;  // minute data
													}
												   
													if(j==5)  // status byte
													{
														byte statusByte;
														
														fixStatus = "";
														statusByte = (byte)data[5+recordLength*(r)]; //variable for debugging
														switch(statusByte)
														{
															case 192:
																fixStatus = "2";
																FullData = "<Placemark>\r\n";
																FullData = FullData + "<description>";
																String yrJD,hourMin;
																yrJD = "yr:" + finalData.Substring(0,2)+" jd:"+finalData.Substring(2,3);
																hourMin = "hr:" + finalData.Substring(5,2) + " mn:" + finalData.Substring(7,2);
																FullData = FullData + yrJD+"\r\n";
																FullData = FullData + hourMin+"\r\n";
															break;
															case 208:
																fixStatus = "1";
															break;
															case 224:
																fixStatus = "0";
															break;
															case 240:
																fixStatus =  "4";
															break;
															case 241:
																fixStatus =  "5";
															break;
															case 255:
																fixStatus = "3";
															break;
														}
														finalData = finalData+fixStatus;
														if(fixStatus == "") {
															finalData = "";
															OutputLine = "";
															j = 35;
															r = 13;
															sw.Write("Data Error\r\n");
														}
													}
													
													if(j==6)  //timeslot 6 is activity
													{
														if(data[6+recordLength*(r)]==255 )
															data[6+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[6+recordLength*(r)] < 10) finalData = finalData+"0"  ;  
														finalData = finalData+(Convert.ToString(data[6+recordLength*(r)]))  ;  
													}
													
													if(j==7)  //timeslot 7 is Temperature in Celsius becoming 80 when negative
													{
														if(data[7+recordLength*(r)]==255 )
															if ( fixStatus == "0" || fixStatus == "3")
																data[7+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[7+recordLength*(r)] <=80)
														{  
															if(data[7+recordLength*(r)] < 0)
																finalData = finalData+"+00"  ;   
															else
															{
																finalData = finalData+"+";
																if( data[7+recordLength*(r)] < 10) finalData = finalData+"0";
																finalData = finalData+(Convert.ToString(data[7+recordLength*(r)]))  ;  
															}
														}
														else
														{
															finalData = finalData+"-";
															if((data[7+recordLength*(r)]-80) < 10)
																finalData = finalData + "0";
															finalData = finalData + (Convert.ToString(data[7+recordLength*(r)]-80));	
														}
													}
													
													if(j==8)  //timeslot 8 is block number times 256
													{
														if(data[8+recordLength*(r)]==255 )
															if ( fixStatus == "0" || fixStatus == "3")
																data[8+recordLength*(r)] = 0;  //1110000 no sats case
														fieldValue = data[8+recordLength*(r)] * 256 ;
													}
													
													
													if(j==9)  
													{
														// I am still worried…is the byte going to roll when putting the
														//result into an integer?
														if(data[9+recordLength*(r)]==255 )
															if (fixStatus == "0" || fixStatus == "3")
																data[9+recordLength*(r)] = 0;  //1110000 no sats case
														fieldValue = fieldValue + data[9+recordLength*(r)];									   			
														if(fieldValue < 10000) finalData = finalData+"0"  ;   
														if(fieldValue < 1000) finalData = finalData+"0"  ;
														if(fieldValue < 100) finalData = finalData+"0"  ; 
														if(fieldValue < 10) finalData = finalData+"0"  ; 
														finalData = finalData+(Convert.ToString(fieldValue))  ;   
													}
													
													if(j==10)  //timeslot 10 is latitude exponent
													{
														if(data[10+recordLength*(r)]==255 && fixStatus != "2")
															data[10+recordLength*(r)] = 0;  //1110000 no sats case
														
														expHigh = data[10+recordLength*(r)] & 127;  //takes 1111111 which is 127 max, giving first 7 bits as exponent.
														Signbit = Convert.ToByte(data[10+recordLength*(r)] & 128); //takes 10000000 and checks the first bit as sign (0 pos, 128 neg)
													}
													
													if(j==11)  //timeslot 11 is most latitude significant bit
													{
														if(data[11+recordLength*(r)]==255 && fixStatus != "2")
															data[11+recordLength*(r)] = 0;  //1110000 no sats case
														
														expLowBit = data[11+recordLength*(r)] & 128;  //1 bit
														mantHigh = data[11+recordLength*(r)] & 127; //7bits
													}
													
													if(j==12)  //timeslot 12 is middle lat significant bit
													{
														if(data[12+recordLength*(r)]==255 && fixStatus != "2")
															data[12+recordLength*(r)] = 0;  //1110000 no sats case
														mantMid = data[12+recordLength*(r)]; 
													}
													
													if(j==13)  //timeslot 13 is least LAT significant bit
													{
														if(data[13+recordLength*(r)]==255 && fixStatus != "2")
															data[13+recordLength*(r)] = 0;  //1110000 no sats case
														
														mantLow = data[13+recordLength*(r)];
														Lat = (float)((1f + (mantHigh + (mantMid + mantLow/256f)/256f)/128f) * Math.Pow(2, expHigh*2f + expLowBit/128f - 127f));
														Lat = Lat / 1000000f;
														if(Format == 1)
														{
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lat)));
															if(Deg < 10)
																finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Deg))  ;  
															
															Frac = Convert.ToInt32(Math.Floor((Math.Abs(Lat) - Deg)*1000000f));
															if(Frac < 100000) finalData = finalData+"0";
															if(Frac < 10000) finalData = finalData+"0";
															if(Frac < 1000) finalData = finalData+"0";
															if(Frac < 100) finalData = finalData+"0";
															if(Frac < 10) finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Frac)); 
															
															if(Deg == 0 && Frac == 0)
																finalData = finalData+"0";
															else
															{
																if(Signbit == 128)
																	finalData  = finalData + "S";
																if(Signbit == 0)
																	finalData = finalData + "N";
															}
														}
														if(Format == 2)  //putting in ASCII formatted LAT end of sin string
														{
															LatOutput = "";
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lat)));
															if(Convert.ToInt32(Lat * 1000000f) == 0)
															{
																finalData = finalData+"0";
																LatOutput = LatOutput+"0";
															}
															else
															{
																if(Signbit == 128)
																{
																	finalData  = finalData + "-";
																	LatOutput = LatOutput + "-";
																}
																if(Signbit == 0)
																	finalData = finalData + "+";
															}
															if(Deg < 10)
															{
																finalData = finalData+"0";
																LatOutput = LatOutput+"0";
															}
															finalData = finalData + Deg.ToString();
															LatOutput = LatOutput + Deg.ToString() + ".";
															
															Lat = (Math.Abs(Lat) - Deg)*100f/60f;
															Lat = Lat * 1000000f;
															Frac = Convert.ToInt32(Math.Floor(Lat));
															if(Frac < 100000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 10000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 1000) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 100) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															if(Frac < 10) 
															{
																finalData = finalData+"0";
																LatOutput = LatOutput + "0";
															}
															finalData = finalData+(Convert.ToString(Frac));
															LatOutput = LatOutput + Frac.ToString();
														}  // finished with ASCII Formtted data for latitude
													}  // finished case timeslot j == 13
													
													if(j==14)  //timeslot 14 is longitude exponent
													{
														if(data[14+recordLength*(r)]==255 && fixStatus != "2")
															data[14+recordLength*(r)] = 0;  //1110000 no sats case
														
														expHigh = data[14+recordLength*(r)] & 127;  //takes 1111111 which is 127 max, giving first 7 bits as exponent.
														Signbit = Convert.ToByte(data[14+recordLength*(r)] & 128); //takes 10000000 and checks the first bit as sign (0 pos, 128 neg)
													}
													
													if(j==15)  //timeslot 15 is most longitude significant bit
													{
														if(data[15+recordLength*(r)]==255 && fixStatus != "2" )
															data[15+recordLength*(r)] = 0;  //1110000 no sats case
														expLowBit = data[15+recordLength*(r)] & 128;  //1 bit
														mantHigh = data[15+recordLength*(r)] & 127; //7bits
													}
													
													if(j==16)  //timeslot 16 is middle lon significant bit
													{
														if(data[16+recordLength*(r)]==255 && fixStatus != "2")
															data[16+recordLength*(r)] = 0;  //1110000 no sats case
														mantMid = data[16+recordLength*(r)]; 
													}
													
													if(j==17)  //timeslot 17 is least LON significant bit
													{
														if(data[17+recordLength*(r)]==255 && fixStatus != "2")
															data[17+recordLength*(r)] = 0;  //1110000 no sats case
														mantLow = data[17+recordLength*(r)];
														Lon = (float)((1f + (mantHigh + (mantMid + mantLow/256f)/256f)/128f) * Math.Pow(2, expHigh*2f + expLowBit/128f - 127f));
														Lon = Lon / 1000000f;
														if(Format == 1)
														{
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lon)));
															if(Deg < 100)
																finalData = finalData+"0";
															if(Deg < 10)
																finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Deg))  ;  
															
															Frac = Convert.ToInt32(Math.Floor((Math.Abs(Lon) - Deg)*1000000f));
															if(Frac < 100000) finalData = finalData+"0";
															if(Frac < 10000) finalData = finalData+"0";
															if(Frac < 1000) finalData = finalData+"0";
															if(Frac < 100) finalData = finalData+"0";
															if(Frac < 10) finalData = finalData+"0";
															finalData = finalData+(Convert.ToString(Frac)); 
															
															if(Deg == 0 && Frac == 0)
																finalData = finalData+"0";
															else
															{
																if(Signbit == 128)
																	finalData  = finalData + "W";
																if(Signbit == 0)
																	finalData = finalData + "E";
															}
														}
														if(Format == 2)
														{
															LongOutput = "";
															Deg = Convert.ToInt16(Math.Floor(Math.Abs(Lon)));
															if(Convert.ToInt32(Lon * 1000000f) == 0)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															else
															{
																if(Signbit == 128)
																{
																	finalData  = finalData + "-";
																	LongOutput = LongOutput + "-";
																}
																if(Signbit == 0)
																	finalData = finalData + "+";
															}
															if(Deg < 100)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															if(Deg < 10)
															{
																finalData = finalData+"0";
																LongOutput = LongOutput+"0";
															}
															finalData = finalData + Deg.ToString();
															LongOutput = LongOutput + Deg.ToString() + ".";
															
															Lon = (Math.Abs(Lon) - Deg)*100f/60f;
															Lon = Lon * 1000000f;
															Frac = Convert.ToInt32(Math.Floor(Lon));
															if(Frac < 100000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 10000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 1000) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 100) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															if(Frac < 10) 
															{
																finalData = finalData+"0";
																LongOutput = LongOutput + "0";
															}
															finalData = finalData+(Convert.ToString(Frac));
															LongOutput = LongOutput + Frac.ToString();
															
															
															if(fixStatus == "2")
															{
																//begin writing to kml file as well!!!
																FullData = FullData+"lat: "+LatOutput+"\r\n";
																FullData = FullData+"long: "+LongOutput;
																FullData  = FullData+"</description>\r\n";
																FullData  = FullData+"<styleUrl>#bendigo</styleUrl>\r\n";
																FullData = FullData+"<Point>\r\n";
																FullData = FullData+ "<coordinates>"+LongOutput+","+LatOutput+",0.000";
																FullData = FullData+"</coordinates>\r\n";
																FullData = FullData+ "</Point>\r\n";
																FullData = FullData+ "</Placemark>\r\n"; 
																
																xml.Write(FullData);
															}
														}
													}
													
													if(j==18)  
													{
														//InstHdop * 256 timeslot 18
														if(data[18+recordLength*(r)]==255 && fixStatus != "2")
															data[18+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[18+recordLength*(r)] < 100)
															finalData = finalData+"0"  ;  
														if(data[18+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[18+recordLength*(r)]))  ;   
													}
													
													if(j==19)  
													{
														//No. of SATS  in hundreds
														if(data[19+recordLength*(r)]==255 && fixStatus != "2")
															data[19+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[19+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[19+recordLength*(r)]))  ;   
													}
													
													if(j==20)  
													{
														//TTF  (Time to first fix) in hundreds
														if(data[20+recordLength*(r)]==255 && fixStatus != "2")
															data[20+recordLength*(r)] = 0;  //1110000 no sats case
														if(data[20+recordLength*(r)] < 100)
															finalData = finalData+"0"  ;  
														if(data[20+recordLength*(r)] < 10)
															finalData = finalData+"0"  ;
														finalData = finalData+(Convert.ToString(data[20+recordLength*(r)]))  ;   
													}
													
													if(j==21)  
													{
														//Act value for 3d-fix
														if(data[21+recordLength*(r)]==255 && fixStatus != "2")
															data[21+recordLength*(r)] = 0;  //1110000 no sats case
														finalData = finalData+(Convert.ToString(data[21+recordLength*(r)]))  ;   
													}
													
													if(j==22)  //timeslot 22 is Correction Time
													{
														if(fixStatus != "2")
															data[22+recordLength*(r)] = 0;  //1110000 no sats or W501 case
														fieldValue = data[22+recordLength*(r)] * 256 ;
													}
													
													
													if(j==23)  
													{
														// I am still worried…is the byte going to roll when putting the
														//result into an integer?
														if(fixStatus != "2")
															data[23+recordLength*(r)] = 0;  //1110000 no sats
														fieldValue = fieldValue + data[23+recordLength*(r)];									   			
														if(fieldValue < 1000) finalData = finalData+"0"  ;  
														if(fieldValue < 100) finalData = finalData+"0"  ;
														if(fieldValue < 10) finalData = finalData+"0"  ; 
														finalData = finalData+(Convert.ToString(fieldValue))  ;   
													}
													
												}catch (Exception)
												{
													finalData = "";
													OutputLine = "";
													j = 31;
													r = 3;
													sw.Write("Data Error\r\n");
												}
												}  //end timeslot if != 254, if =254 move on to next timeslot
												
												if(j == 30 && finalData != "")	//only when proper prefix date available
												{
													//bulild date from data in timeslots 1-3
													DateTime t = new DateTime(Convert.ToInt16(finalData.Substring(0,2))+2000,1,1);
													System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
													t = cal.AddDays(t, Convert.ToInt16(finalData.Substring(2,3))-1);
													t = cal.AddHours(t, Convert.ToInt16(finalData.Substring(5,2)));
													t = cal.AddHours(t, GMT*-1);
								
													//save year and day to fileDate for X.txt
													fileDate = Convert.ToString(t.Year).Substring(2,2);
													if(t.DayOfYear < 10)  fileDate = fileDate+"0";
													if(t.DayOfYear < 100)  fileDate = fileDate+"0";
													fileDate = fileDate + Convert.ToString(t.DayOfYear);
													if(t.Hour < 10)	fileDate=fileDate+"0";
													fileDate =fileDate + Convert.ToString(t.Hour);
													
													if(finalData != ""){
													
														// Fixed-offset split as in the first model, without
														// the altitude and hdop fields.
														if(finalData.Length > 45)
														{
															OutputLine = OutputLine+ fileDate.Substring(0,2) + ",";
															OutputLine = OutputLine+ fileDate.Substring(2,3) + ",";
															OutputLine = OutputLine+ fileDate.Substring(5,2) + ",";
															OutputLine = OutputLine+ finalData.Substring(7,2) + ","; //2d minutes
															OutputLine = OutputLine+ finalData.Substring(9,1) + ","; //1d status
															OutputLine = OutputLine+ finalData.Substring(10,2) + ",";//2d activity
															OutputLine = OutputLine+ finalData.Substring(12,3) + ",";//3d temperature
															OutputLine = OutputLine+ finalData.Substring(15,5) + ",";	//5d block number
															if(Format == 1){
																OutputLine = OutputLine+finalData.Substring(20,2) + "." + finalData.Substring(22,6) + ",";//8 lat dd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(28,1) + ",";//1 Lat sign
																OutputLine = OutputLine+finalData.Substring(29,3) + "." + finalData.Substring(32,6) + ",";//10 lon ddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(38,1) + ",";//1  Lon sign
																OutputLine = OutputLine+finalData.Substring(39,2) + "." + finalData.Substring(41,1) + ",";//3 knots
																OutputLine = OutputLine+finalData.Substring(42,2) + ",";//2  sats
																OutputLine = OutputLine+finalData.Substring(44,3) + ",";//3  ttf
																OutputLine = OutputLine+finalData.Substring(47,1);//1 act
																OutputLine = OutputLine+"\r\n";
															}
															if(Format == 2){
																OutputLine = OutputLine+finalData.Substring(20,3) + "." + finalData.Substring(23,6) + ",";//8 lat ddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(29,4) + "." + finalData.Substring(33,6) + ",";//10 lon dddd. mmmmmmm
																OutputLine = OutputLine+finalData.Substring(39,2) + "." + finalData.Substring(41,1) + ",";//3 knots
																OutputLine = OutputLine+finalData.Substring(42,2) + ",";//2  sats
																OutputLine = OutputLine+finalData.Substring(44,3) + ",";//3  ttf
																OutputLine = OutputLine+finalData.Substring(47,1);//1 act
																OutputLine = OutputLine+"\r\n";
															}
														} else {
															OutputLine = "Data Error\r\n";
														}
													}
													
													finalData = "";
													// Only the second record of a block triggers a
													// write. This model has no status "3" write on the
													// last block.
													if(!done){
														if(r == 1){
															sw.Write(OutputLine);
														}
													}
												}
											}	//end of timeslot for loop
											
											if(done && r >= 1)
											{
												try {
													FullData = "</Folder>\r\n";
													FullData = FullData+ "</Document>\r\n";
													FullData = FullData+ "</kml>\r\n";
													xml.Write(FullData);
													xml.Close();
												} catch (Exception) {
													
												}
												// save sw file to disk
												sw.Close();
											}
										}
									}catch (TimeoutException)
									{
										if(!done)
										{
											MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
											//close files
											FullData = "</Folder>\r\n";
											FullData = FullData+ "</Document>\r\n";
											FullData = FullData+ "</kml>\r\n";
											xml.Write(FullData);
											xml.Close();
											sw.Close();
											done = true;
											labelProgress.Text = "";
											this.status.Visible = false;
											this.gpsCom.Close();
										}
									}

								}catch (TimeoutException)  //catch for whole thing...
								{
									if(!done)
									{
										MessageBox.Show("Error Downloading from Gps Logger " + loggerId ,"Timeout Error");
										//close files
										FullData = "</Folder>\r\n";
										FullData = FullData+ "</Document>\r\n";
										FullData = FullData+ "</kml>\r\n";
										xml.Write(FullData);
										xml.Close();
										sw.Close();
										done = true;
										labelProgress.Text = "";
										this.status.Visible = false;
										this.gpsCom.Close();
									}
								}
							}
						}   //end of K = 26000 (accepted ID)
					}
				}else{
					// Yes from the dialog asks for a remote reset instead of a download, addressed
					// by the serial number typed in the dialog.
					if(dialogResult == DialogResult.Yes){
						if(this.SerPort.Text == ""){
							MessageBox.Show("Choose a Serial Port to use!","Choose Port");
						}else{
							gpsCom = new SerialPort(SerPort.Text,57600);
							gpsCom.ReadTimeout = 1500;
							gpsCom.WriteTimeout = 100;
							gpsCom.DtrEnable = false;
							gpsCom.RtsEnable = false;
							gpsCom.Handshake = Handshake.None;

							status.Visible = true;
							
							progressBar.Value = 0;
							k = 0;
							i = 0;
							if(!OpenPort(gpsCom))
							{
								status.Visible = false;
								return;
							}
							
							while(k < 25000)
							{			
								try
								{
									Application.DoEvents();
									if(status.Visible == false)
										k = 29000;

									// The reset command is "JLP" followed by the serial number. It
									// is resent on every pass until a reply arrives.
									gpsCom.Write("JLP" + GpsDownload.serNum.Text);
									
									i = gpsCom.ReadChar();
									
									// 'Z' confirms the reset. Any other reply character leaves k
									// unchanged, so the command is sent again.
									if( i == 90) 
									{
										try
										{     
											// just had successful handshake so change timeout to 90 sec
											gpsCom.DiscardOutBuffer();
											gpsCom.ReadTimeout = 90000;
											gpsCom.WriteTimeout = 90000;
											k = 27000;

										}catch (TimeoutException)
										{
											k = 25000;
										}
									}

								}catch (TimeoutException)
								{
									k += 1; //keep trying to grab
									//timeout error so let user know
									labelProgress.Text = "Attempting connection to Logger.";
									this.labelProgress.Visible = true;
									this.progressBar.Visible = true;
									this.Refresh();
									if(progressBar.Value < 100)
										progressBar.PerformStep();
									if(progressBar.Value >= 100)
										progressBar.Value = 0;	
								}
							}  //end of while(k<25000)
							
							if (k == 25000)
							{
								MessageBox.Show("No Response from Gps Logger!","Communication Error");
								gpsCom.Close();
								labelProgress.Text = "";
								this.status.Visible = false;
							}
							// 27000 here means the reset was acknowledged, not that the logger had
							// no data.
							if (k == 27000)
							{
								MessageBox.Show("Reset in Gps Logger "+ GpsDownload.serNum.Text, "Reset");
								gpsCom.Close();
								labelProgress.Text = "";
								this.status.Visible = false;
							}
						}
					}
					// The dialog is still read above for the serial number, so it is disposed only
					// after the reset attempt.
					GpsDownload.Dispose();
				}
				
				// Closes a port left open by some other path.
				if(opengpscom==true)
				{
					gpsCom.Close();
					opengpscom = false;
					MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
				}
				break;
			}
			
			return;
		}

	}
}
