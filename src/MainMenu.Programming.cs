/*
 * Programs a W501 or a W500 GPS logger over a serial port. First it writes default options to the
 * shared GpsProgram.xml, then shows a FormGpsStep1 dialog with the selected ID and model, and
 * continues only when that dialog returns Yes. The logger is then handshaken at 57600 baud,
 * returning its ID and frequency, and the options are read back from the file by element position.
 * Each option is sent and its echo checked field by field, and the logger clock is set last. The
 * W500 path also builds a one-year fix template, expands it over ten years and uploads it in
 * checksummed 64-byte blocks before the clock. The steps share state through files in one program
 * folder: the options file, the fix schedule, per-logger copies and the logger list.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace LanriMex
{
    public partial class MainMenu : Form
    {

        /// <summary>
        /// The handler branches on the model text, and any value other than W501 or W500 does
        /// nothing. Everything runs on the UI thread. Only the W501 handshake loop calls
        /// Application.DoEvents, and Refresh calls repaint the progress controls. Between those
        /// points the form stays blocked while serial reads wait out their timeouts, which can be
        /// up to ten seconds per read once a logger has answered.
        /// </summary>
        private void ProgramGpsCollar_Click(object sender, EventArgs e)
        { 
            // The W501 branch wraps the whole serial sequence in a loop driven by tryAgain. A
            // retry chosen in any failure dialog, or Yes in the more-collars dialog after a
            // success, starts the sequence again from creating and opening a new port. The step
            // dialog is not shown again.
            if (ProductModel.Text == "W501")
            {
                System.IO.Ports.SerialPort mainPort;
                // i is first the attempt counter of the handshake loop and afterwards the result
                // code that picks the branch below. n holds the last character or byte read from
                // the port. echo holds the clock bytes read back at the end.
                int i = 0, n, day, echo;
                string gpscollarID = "";
                string frequency = "";
                bool passed = false;
                string line;
                string timeZone;
                string vhfOnText = "";
                string vhfOffText = "";
                int onHour = 0, offHour = 0;
                int vhfOnHour = 0, vhfOffHour = 0;
                string vhfMessage = "";
                string terrainCode = "";
                int zoneCode = 0;
                DateTime t;

                // buf carries only the five clock bytes sent at the end, so only places 0 to 4 are
                // ever set or written.
                byte[] buf = new byte[64];
                // These defaults are overwritten from the options file when the logger answers the
                // handshake with code 83. The upload only starts after that read, so the defaults
                // themselves never reach the port.
                string lightDetector = "000";
                string mortalityTime = "00";
                string mortality = "0";
                string activity = "1";
                string remoteDownload = "1";
                string fixSchedules = "1";
                string firstJDayStart = "000";
                string secondJDayStart = "000";
                string thirdJDayStart = "000";
                string firstFirstFix = "00";
                string firstFixInterval = "00";
                string firstLastFix = "00";
                string secondFirstFix = "00";
                string secondFixInterval = "00";
                string secondLastFix = "00";
                string thirdFirstFix = "00";
                string thirdFixInterval = "00";
                string thirdLastFix = "00";
                // tryAgain starts true so the loop runs once. Each pass clears it at its start,
                // and only a Yes in a retry or more-collars dialog sets it again. Any other answer
                // lets the loop end after the pass.
                bool tryAgain = true;

                // An empty port name only shows the prompt. The second test is the exact
                // complement of the first, so nothing else happens in that case.
                if (SerPort.Text == "") MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
                if (SerPort.Text != "")
                {
                    // The shared options file is reset to defaults before the dialog. xtw is a
                    // field of the form, reused for every XML file this handler writes. CollarID
                    // takes the combo text and ProductModel the model text. Everything sent later
                    // is read back from this same file after the handshake.
                    xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml", null);
                    xtw.WriteStartDocument();
                    // The root holds one Options element, and every later read uses
                    // DocumentElement.ChildNodes[0] for it and ChildNodes[k] for the k-th option.
                    // The order of these WriteElementString calls therefore fixes every index used
                    // below. Terrain is 0, TimeZone 1, VhfTimeOn 2, VhfTimeOff 3, Mortality 4,
                    // Frequency 5, Activity 6, EnableRemoteDownload 7, CollarID 8,
                    // EnableLightDetector 9 and MortalityTime 10. ProductModel is 11, FixSchedules
                    // 12, the three schedules take 13 to 24 and the event fields 25 to 27.
                    xtw.WriteStartElement("ProgramOptions");
                    xtw.WriteStartElement("Options");
                    xtw.WriteElementString("Terrain", "None");
                    xtw.WriteElementString("TimeZone", "None");
                    xtw.WriteElementString("VhfTimeOn", "00:00");
                    xtw.WriteElementString("VhfTimeOff", "00:00");
                    xtw.WriteElementString("Mortality", "No");
                    xtw.WriteElementString("Frequency", "000.000");
                    xtw.WriteElementString("Activity", "Entire time between fixes");
                    xtw.WriteElementString("EnableRemoteDownload", "Yes");
                    xtw.WriteElementString("CollarID", gpsCollarID.Text);
                    xtw.WriteElementString("EnableLightDetector", "No");
                    xtw.WriteElementString("MortalityTime", "00");
                    xtw.WriteElementString("ProductModel", ProductModel.Text);
                    xtw.WriteElementString("FixSchedules", "1");
                    xtw.WriteElementString("FirstSchedJDayStart", "001");
                    xtw.WriteElementString("FirstSchedFirstFix", "00");
                    xtw.WriteElementString("FirstSchedFixInterval", "01");
                    xtw.WriteElementString("FirstSchedLastFix", "23");
                    xtw.WriteElementString("SecondSchedJDayStart", "000");
                    xtw.WriteElementString("SecondSchedFirstFix", "00");
                    xtw.WriteElementString("SecondSchedFixInterval", "00");
                    xtw.WriteElementString("SecondSchedLastFix", "00");
                    xtw.WriteElementString("ThirdSchedJDayStart", "000");
                    xtw.WriteElementString("ThirdSchedFirstFix", "00");
                    xtw.WriteElementString("ThirdSchedFixInterval", "00");
                    xtw.WriteElementString("ThirdSchedLastFix", "00");
                    xtw.WriteElementString("Event", "None");
                    xtw.WriteElementString("AlternateFixIntervalMinutes", "000");
                    xtw.WriteElementString("DurationAlternateFixIntervalHours", "00");
                    xtw.WriteEndElement();
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                    xtw.Flush();
                    // Close releases the file handle, so the XmlDocument loads later in this
                    // handler can open the same file.
                    xtw.Close();

                    // The main form is hidden while the modal step dialog runs. The dialog
                    // receives the combo text and the model text.
                    Form MessageForm = new FormGpsStep1(gpsCollarID.Text, ProductModel.Text);
                    this.Visible = false;
                    MessageForm.ShowDialog();

                    // OK and No only show the form again, and the handler then ends without
                    // touching the port.
                    if (MessageForm.DialogResult == DialogResult.OK)
                    {
                        this.Visible = true;
                    }
                    if (MessageForm.DialogResult == DialogResult.No)
                    {
                        this.Visible = true;
                    }
                    if (MessageForm.DialogResult == DialogResult.Yes)
                    {
                        // The dialog's result has already been read, so it is disposed before the
                        // loop. A retry does not show it again.
                        MessageForm.Dispose();
                        while (tryAgain)
                        {
                            tryAgain = false;
                            this.Visible = true;

                            // A new port object is built on every pass, with 8 data bits, no
                            // parity, one stop bit and no handshaking. The short read timeout
                            // paces the handshake loop, because each silent attempt waits 1500 ms
                            // before counting as a failure.
                            mainPort = new System.IO.Ports.SerialPort(SerPort.Text, 57600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
                            mainPort.ReadTimeout = 1500;
                            mainPort.WriteTimeout = 100;
                            mainPort.DtrEnable = false;
                            mainPort.RtsEnable = false;
                            mainPort.Handshake = System.IO.Ports.Handshake.None;
                            status.Visible = true;
                            progressBar.Value = 0;
                            // OpenPort is a helper of this form that takes the port. When it
                            // reports false, the progress area is hidden and the handler returns
                            // at once, which also ends any further retries.
                            if (!OpenPort(mainPort))
                            {
                                status.Visible = false;
                                return;
                            }

                            // i is reset on each pass because it still holds the previous pass's
                            // result code, and a leftover code of 10 or more would skip the
                            // handshake loop entirely.
                            i = 0;
                            // The W501 handshake uses codes 10 for no reply, 11 for ID read, 12
                            // for data stored, 13 for ID failure and 14 for stopped or wrong port
                            // (15 when a timeout follows). The handshake string is "HHH". The
                            // reply codes have the same meanings as for W500, without the
                            // other-equipment codes.
                            while (i < 10)
                            {
                                try
                                {
                                    // DoEvents lets queued UI events run between attempts. If one
                                    // of them hid the status area, i becomes 14, but this pass
                                    // still writes and waits for a reply before the loop test ends
                                    // it.
                                    Application.DoEvents();
                                    if (status.Visible == false) i = 14;

                                    // Each pass sends the handshake and waits up to the read
                                    // timeout for one character. A timeout goes to the catch below
                                    // and counts toward the ten. A reply matching none of the
                                    // tested codes leaves i unchanged, so the loop sends the
                                    // handshake again without counting that pass.
                                    mainPort.Write("HHH");
                                    n = mainPort.ReadChar();
                                    // Reply code 70 shows the wrong-port message and sets 14,
                                    // which leads to the same abort branch as the user stopping
                                    // the attempt.
                                    if (n == 70)
                                    {
                                        MessageBox.Show("Check the Serial Port Selection.", "Wrong Serial Port");
                                        i = 14;
                                    }

                                    // Reply code 83 starts identification. Output still queued is
                                    // discarded, and both timeouts are raised to 10 seconds for
                                    // the rest of the exchange, which includes the flash-erase
                                    // wait and every echo read that follows. The progress bar
                                    // steps once and wraps to 0 at 100.
                                    if (n == 83)
                                    {
                                        mainPort.DiscardOutBuffer();
                                        mainPort.ReadTimeout = 10000;
                                        mainPort.WriteTimeout = 10000;
                                        labelProgress.Text = "Getting Gps Logger Identification!";
                                        labelProgress.Visible = true;
                                        progressBar.Visible = true;
                                        this.Refresh();
                                        if (progressBar.Value < 100) progressBar.PerformStep();
                                        if (progressBar.Value >= 100) progressBar.Value = 0;

                                        // Setting XmlResolver to null stops the loader from
                                        // resolving external resources named in the file. The
                                        // options chosen in the step dialog are read here by
                                        // position, so each index must match the element order
                                        // written above.
                                        XmlDocument doc = new XmlDocument { XmlResolver = null };
                                        doc.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                                        // The zone is the three characters starting at index 4 of
                                        // the TimeZone text, so a value such as "UTC -07:00" gives
                                        // "-07". Substring throws an ArgumentOutOfRangeException
                                        // on text shorter than seven characters, and the enclosing
                                        // try catches only timeouts.
                                        timeZone = doc.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value.Substring(4, 3);
                                        // Only the two hour digits of the VHF on and off times are
                                        // used. "06:30" gives 6, and the minutes are dropped.
                                        onHour = Convert.ToInt16(doc.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value.Substring(0, 2));
                                        offHour = Convert.ToInt16(doc.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value.Substring(0, 2));
                                        // These values stay as the option text the file holds,
                                        // such as "No" or "Yes slow". They are mapped to device
                                        // characters only as they are written to the port.
                                        mortality = doc.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value;
                                        activity = doc.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value;
                                        remoteDownload = doc.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value;
                                        lightDetector = doc.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value;
                                        mortalityTime = doc.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value;
                                        fixSchedules = doc.DocumentElement.ChildNodes[0].ChildNodes[12].ChildNodes[0].Value;
                                        // The start day and the three fix values of each schedule
                                        // are kept as stored strings and sent without mapping.
                                        firstJDayStart = doc.DocumentElement.ChildNodes[0].ChildNodes[13].ChildNodes[0].Value;
                                        firstFirstFix = doc.DocumentElement.ChildNodes[0].ChildNodes[14].ChildNodes[0].Value;
                                        firstFixInterval = doc.DocumentElement.ChildNodes[0].ChildNodes[15].ChildNodes[0].Value;
                                        firstLastFix = doc.DocumentElement.ChildNodes[0].ChildNodes[16].ChildNodes[0].Value;
                                        secondJDayStart = doc.DocumentElement.ChildNodes[0].ChildNodes[17].ChildNodes[0].Value;
                                        secondFirstFix = doc.DocumentElement.ChildNodes[0].ChildNodes[18].ChildNodes[0].Value;
                                        secondFixInterval = doc.DocumentElement.ChildNodes[0].ChildNodes[19].ChildNodes[0].Value;
                                        secondLastFix = doc.DocumentElement.ChildNodes[0].ChildNodes[20].ChildNodes[0].Value;
                                        thirdJDayStart = doc.DocumentElement.ChildNodes[0].ChildNodes[21].ChildNodes[0].Value;
                                        thirdFirstFix = doc.DocumentElement.ChildNodes[0].ChildNodes[22].ChildNodes[0].Value;
                                        thirdFixInterval = doc.DocumentElement.ChildNodes[0].ChildNodes[23].ChildNodes[0].Value;
                                        thirdLastFix = doc.DocumentElement.ChildNodes[0].ChildNodes[24].ChildNodes[0].Value;
                                        // These copies are taken before the zone shift below. The
                                        // message after programming compares them with the PC's
                                        // local hour, while the shifted onHour and offHour go to
                                        // the device.
                                        vhfOnHour = onHour;
                                        vhfOffHour = offHour;

                                        // Terrain text that matches no case keeps code "78", the
                                        // same as an explicit Forest choice.
                                        terrainCode = "78";
                                        switch (doc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value)
                                        {
                                            case "OpenField/LowBrush":
                                                terrainCode = "3C";
                                                break;
                                            case "Forest":
                                                terrainCode = "78";
                                                break;
                                            case "HeavyCanopy":
                                                terrainCode = "B4";
                                                break;
                                        }

                                        // A negative offset maps to its size, 0 to 10, and a
                                        // positive one to 50 plus the offset, 51 to 62. One number
                                        // therefore carries the sign, and the later steps test it
                                        // with zoneCode > 50. Any other text, such as "-11", "-12"
                                        // or "+00", leaves zoneCode at 0, which means no shift.
                                        zoneCode = 0;
                                        switch (timeZone)
                                        {
                                            case "-10": zoneCode = 10; break;
                                            case "-09": zoneCode = 9; break;
                                            case "-08": zoneCode = 8; break;
                                            case "-07": zoneCode = 7; break;
                                            case "-06": zoneCode = 6; break;
                                            case "-05": zoneCode = 5; break;
                                            case "-04": zoneCode = 4; break;
                                            case "-03": zoneCode = 3; break;
                                            case "-02": zoneCode = 2; break;
                                            case "-01": zoneCode = 1; break;
                                            case "-00": zoneCode = 0; break;
                                            case "+01": zoneCode = 51; break;
                                            case "+02": zoneCode = 52; break;
                                            case "+03": zoneCode = 53; break;
                                            case "+04": zoneCode = 54; break;
                                            case "+05": zoneCode = 55; break;
                                            case "+06": zoneCode = 56; break;
                                            case "+07": zoneCode = 57; break;
                                            case "+08": zoneCode = 58; break;
                                            case "+09": zoneCode = 59; break;
                                            case "+10": zoneCode = 60; break;
                                            case "+11": zoneCode = 61; break;
                                            case "+12": zoneCode = 62; break;
                                        }

                                        // The VHF hours are shifted out of the local zone: a
                                        // negative offset is added and a positive one subtracted.
                                        // For "-07" (code 7) an on-hour of 6 becomes 13. For "+02"
                                        // (code 52) an on-hour of 1 becomes -1, which the wrap
                                        // below turns into 23.
                                        if (zoneCode > 50)
                                        {
                                            onHour -= zoneCode - 50;
                                            offHour -= zoneCode - 50;
                                        }
                                        else
                                        {
                                            onHour += zoneCode;
                                            offHour += zoneCode;
                                        }
                                        // A single adjustment by 24 is enough, because hours 0 to
                                        // 23 shifted by at most 12 stay between -12 and 35.
                                        if (onHour > 23) onHour -= 24;
                                        if (offHour > 23) offHour -= 24;
                                        if (onHour < 0) onHour += 24;
                                        if (offHour < 0) offHour += 24;
                                        // Both texts are padded to two digits, so 9 becomes "09"
                                        // and 13 stays "13". The same strings are sent and then
                                        // compared with the echo.
                                        vhfOffText = "";
                                        vhfOnText = "";
                                        if (onHour < 10) vhfOnText = "0";
                                        if (offHour < 10) vhfOffText = "0";
                                        vhfOffText += Convert.ToString(offHour);
                                        vhfOnText += Convert.ToString(onHour);

                                        try
                                        {
                                            // Each ID character is converted to a digit by
                                            // subtracting '0'. A timeout here still lets the
                                            // frequency read run, but the result stays 13.
                                            gpscollarID = Convert.ToString(mainPort.ReadChar() - 48);
                                            // Six characters make up the ID. A digit character
                                            // stays one digit, but a non-digit adds its code minus
                                            // 48 in full, so code 65 would add "17" and lengthen
                                            // the ID.
                                            gpscollarID += Convert.ToString(mainPort.ReadChar() - 48);
                                            gpscollarID += Convert.ToString(mainPort.ReadChar() - 48);
                                            gpscollarID += Convert.ToString(mainPort.ReadChar() - 48);
                                            gpscollarID += Convert.ToString(mainPort.ReadChar() - 48);
                                            gpscollarID += Convert.ToString(mainPort.ReadChar() - 48);
                                        }
                                        catch (TimeoutException)
                                        {
                                            i = 13;
                                        }
                                        try
                                        {
                                            // Six frequency characters follow the ID in the same
                                            // form. The success step later splits them as three
                                            // digits, a point and three digits, so "150123"
                                            // becomes "150.123".
                                            frequency = Convert.ToString(mainPort.ReadChar() - 48);
                                            frequency += Convert.ToString(mainPort.ReadChar() - 48);
                                            frequency += Convert.ToString(mainPort.ReadChar() - 48);
                                            frequency += Convert.ToString(mainPort.ReadChar() - 48);
                                            frequency += Convert.ToString(mainPort.ReadChar() - 48);
                                            frequency += Convert.ToString(mainPort.ReadChar() - 48);
                                            // Any code of 10 or more ends the handshake loop, and
                                            // 11 is the only code that leads on to the upload.
                                            if (i != 13) i = 11;
                                        }
                                        catch (TimeoutException)
                                        {
                                            i = 13;
                                        }
                                    }
                                    // Reply code 65 ends the loop at once with 12. No ID or
                                    // frequency is read in that case.
                                    if (n == 65)
                                    {
                                        i = 12;
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    // Each silent attempt counts one of the ten and asks the user
                                    // to swipe the magnet. The progress bar steps and wraps back
                                    // to 0 at 100, so it keeps moving while the loop waits.
                                    i++;
                                    labelProgress.Text = "Swipe magnet to begin.";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) progressBar.PerformStep();
                                    if (progressBar.Value >= 100) progressBar.Value = 0;
                                }
                            }

                            // Exactly 10 means every attempt timed out. Each failure branch below
                            // resets the progress area, shows its message, closes this pass's port
                            // and offers a retry. A Yes sets tryAgain, so the outer loop opens a
                            // fresh port.
                            if (i == 10)
                            {
                                labelProgress.Text = "";
                                status.Visible = false;
                                MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                MyMessageForm.ShowDialog();
                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                {
                                    tryAgain = true;
                                }
                                mainPort.Close();
                            }
                            // The stop results also clear the shared opengpscom flag before the
                            // message and the retry offer.
                            if (i == 14 || i == 15)
                            {
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                                MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                MyMessageForm.ShowDialog();
                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                {
                                    tryAgain = true;
                                }
                                mainPort.Close();
                            }
                            // Code 12 reports stored data and offers a retry. Nothing is sent to
                            // the logger.
                            if (i == 12)
                            {
                                labelProgress.Text = "";
                                status.Visible = false;
                                MessageBox.Show("Gps Logger has data stored. Please erase the logger before programming!", "Data Stored");
                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                MyMessageForm.ShowDialog();
                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                {
                                    tryAgain = true;
                                }
                                mainPort.Close();
                            }
                            // Code 13 is reached when either the ID read or the frequency read
                            // timed out.
                            if (i == 13)
                            {
                                labelProgress.Text = "";
                                status.Visible = false;
                                MessageBox.Show("Error Getting Gps Logger Identification!", "Error");
                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                MyMessageForm.ShowDialog();
                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                {
                                    tryAgain = true;
                                }
                                mainPort.Close();
                            }
                            // Only code 11 reaches the upload. The options file is loaded again
                            // into doc1 because that document is still needed at the end, to write
                            // the per-collar copy after the clock is set.
                            if (i == 11)
                            {
                                XmlDocument doc1 = new XmlDocument { XmlResolver = null };
                                doc1.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                                // The progress text names the collar by the ID read from the
                                // logger, not by the combo text.
                                labelProgress.Text = "Preparing Upload to Gps Logger " + gpscollarID;
                                labelProgress.Visible = true;
                                progressBar.Visible = true;
                                this.Refresh();
                                if (progressBar.Value < 100) progressBar.PerformStep();
                                if (progressBar.Value >= 100) progressBar.Value = 0;

                                // The upload waits for byte 254 before sending any option, reading
                                // with the 10-second timeout set during the handshake. Ten failed
                                // reads can therefore take about 100 seconds. The bare catch
                                // counts any exception, not only a timeout, as one failure, and
                                // bytes other than 254 are skipped without counting.
                                i = 0;
                                while (i < 10)
                                {
                                    try
                                    {
                                        n = mainPort.ReadByte();
                                        if (n == 254)
                                        {
                                            passed = true;
                                            // 11 is above 10, so it ends the wait loop and,
                                            // together with passed, marks the byte as received.
                                            i = 11;
                                        }
                                    }
                                    catch
                                    {
                                        i++;
                                    }
                                }

                                // When all ten reads fail, passed is cleared so the clock step
                                // further down does not run.
                                if (i == 10)
                                {
                                    passed = false;
                                    labelProgress.Text = "";
                                    status.Visible = false;
                                    MessageBox.Show("Error on Flash Erase. If you have fawns running put on their magnets, they will interfere with your programming.", "Error");
                                    FrmTryAgain MyMessageForm = new FrmTryAgain();
                                    MyMessageForm.ShowDialog();
                                    if (MyMessageForm.DialogResult == DialogResult.Yes)
                                    {
                                        tryAgain = true;
                                    }
                                    mainPort.Close();
                                }
                                if (i == 11)
                                {
                                    // passed is always true here, because 11 is only set together
                                    // with it in the wait loop.
                                    if (passed == true)
                                    {
                                        try
                                        {
                                            // line collects the echoed characters, each as its
                                            // code minus 48 in decimal text, so it can be compared
                                            // with the strings that were sent.
                                            line = "";
                                            // The option message starts with "A" and uses no
                                            // separators. It sends two on-hour digits, two
                                            // off-hour digits, two terrain characters, the
                                            // two-digit zone code, then one character each for
                                            // activity, mortality, remote download and light
                                            // detector. After those come the fixed "00", the
                                            // mortality time character and the schedule count.
                                            // Three schedules follow, each a four-character start
                                            // day and three two-character fix values, and the
                                            // fixed "00000" ends it.
                                            mainPort.Write("A");
                                            mainPort.Write(vhfOnText);
                                            mainPort.Write(vhfOffText);
                                            mainPort.Write(terrainCode);
                                            // Zone codes under 10 get a leading "0", so 7 is sent
                                            // as "07" while 55 goes out as "55".
                                            if (zoneCode < 10) mainPort.Write("0");
                                            mainPort.Write(Convert.ToString(zoneCode));

                                            // activity becomes "1" only for the text "15 minutes
                                            // prior to fix". Any other text, including the default
                                            // "Entire time between fixes", becomes "0".
                                            if (activity == "15 minutes prior to fix") activity = "1";
                                            else activity = "0";
                                            mainPort.Write(activity);

                                            // No, Yes slow and Yes fast map to "0", "1" and "2".
                                            // Any other text is sent unchanged, and the echo check
                                            // then expects that same text.
                                            if (mortality == "No") mortality = "0";
                                            if (mortality == "Yes slow") mortality = "1";
                                            if (mortality == "Yes fast") mortality = "2";
                                            mainPort.Write(mortality);

                                            // Any text other than No sends "1".
                                            if (remoteDownload == "No") remoteDownload = "0";
                                            else remoteDownload = "1";
                                            mainPort.Write(remoteDownload);

                                            // lightDetector itself is not changed here, because
                                            // only the character written is mapped. The echo check
                                            // further down maps it the same way again before
                                            // comparing.
                                            if (lightDetector == "No") mainPort.Write("0");
                                            else mainPort.Write("1");
                                            mainPort.Write("00");

                                            // The mortality time hours are sent as one hexadecimal
                                            // digit, so "04" goes out as 4, "10" as A and "12" as
                                            // C. A value outside 00, 04, 06, 08, 10 and 12 writes
                                            // no character, and every later field then arrives one
                                            // place earlier.
                                            if (mortalityTime == "00") mainPort.Write("0");
                                            if (mortalityTime == "04") mainPort.Write("4");
                                            if (mortalityTime == "06") mainPort.Write("6");
                                            if (mortalityTime == "08") mainPort.Write("8");
                                            if (mortalityTime == "10") mainPort.Write("A");
                                            if (mortalityTime == "12") mainPort.Write("C");
                                            // fixSchedules is written as stored, one character for
                                            // the default "1".
                                            mainPort.Write(fixSchedules);
                                            // A "0" is put before each three-digit start day, so
                                            // "001" is sent as "0001" and every schedule takes ten
                                            // characters.
                                            mainPort.Write("0" + firstJDayStart);
                                            mainPort.Write(firstFirstFix);
                                            mainPort.Write(firstFixInterval);
                                            mainPort.Write(firstLastFix);
                                            mainPort.Write("0" + secondJDayStart);
                                            mainPort.Write(secondFirstFix);
                                            mainPort.Write(secondFixInterval);
                                            mainPort.Write(secondLastFix);
                                            mainPort.Write("0" + thirdJDayStart);
                                            mainPort.Write(thirdFirstFix);
                                            mainPort.Write(thirdFixInterval);
                                            mainPort.Write(thirdLastFix);
                                            mainPort.Write("00000");

                                            // The first reply byte is either 77, which asks for
                                            // the option fields again, or the first echoed on-hour
                                            // character. In the second case n is used directly as
                                            // the start of the echo below.
                                            n = mainPort.ReadByte();
                                            if (n == 77)
                                            {
                                                // The repeat writes the option fields in the same
                                                // order and layout as above, but without the leading
                                                // "A" and without reading anything in between.
                                                mainPort.Write(vhfOnText);
                                                mainPort.Write(vhfOffText);
                                                mainPort.Write(terrainCode);
                                                if (zoneCode < 10) mainPort.Write("0");
                                                mainPort.Write(Convert.ToString(zoneCode));

                                                if (activity == "15 minutes prior to fix") activity = "1";
                                                else activity = "0";
                                                mainPort.Write(activity);

                                                if (mortality == "No") mortality = "0";
                                                if (mortality == "Yes slow") mortality = "1";
                                                if (mortality == "Yes fast") mortality = "2";
                                                mainPort.Write(mortality);

                                                if (remoteDownload == "No") remoteDownload = "0";
                                                else remoteDownload = "1";
                                                mainPort.Write(remoteDownload);

                                                if (lightDetector == "No") mainPort.Write("0");
                                                else mainPort.Write("1");
                                                mainPort.Write("00");

                                                if (mortalityTime == "00") mainPort.Write("0");
                                                if (mortalityTime == "04") mainPort.Write("4");
                                                if (mortalityTime == "06") mainPort.Write("6");
                                                if (mortalityTime == "08") mainPort.Write("8");
                                                if (mortalityTime == "10") mainPort.Write("A");
                                                if (mortalityTime == "12") mainPort.Write("C");
                                                mainPort.Write(fixSchedules);
                                                mainPort.Write("0" + firstJDayStart);
                                                mainPort.Write(firstFirstFix);
                                                mainPort.Write(firstFixInterval);
                                                mainPort.Write(firstLastFix);
                                                mainPort.Write("0" + secondJDayStart);
                                                mainPort.Write(secondFirstFix);
                                                mainPort.Write(secondFixInterval);
                                                mainPort.Write(secondLastFix);
                                                mainPort.Write("0" + thirdJDayStart);
                                                mainPort.Write(thirdFirstFix);
                                                mainPort.Write(thirdFixInterval);
                                                mainPort.Write(thirdLastFix);
                                                mainPort.Write("00000");

                                                // After the repeat, this byte is the first echoed
                                                // on-hour character.
                                                n = mainPort.ReadByte();
                                            }

                                            // The echo returns the characters in the order they
                                            // were sent. The first two must equal vhfOnText: an
                                            // on-hour of 13 comes back as codes 49 and 51, which
                                            // give "1" and "3", so line is "13".
                                            line += Convert.ToString(n - 48);
                                            n = mainPort.ReadByte();
                                            line += Convert.ToString(n - 48);
                                            if (line == vhfOnText)
                                            {
                                                try
                                                {
                                                    // The next two echoed characters must equal the
                                                    // off-hour text, built the same way.
                                                    line = "";
                                                    n = mainPort.ReadByte();
                                                    line += Convert.ToString(n - 48);
                                                    n = mainPort.ReadByte();
                                                    line += Convert.ToString(n - 48);
                                                    if (line == vhfOffText)
                                                    {
                                                        try
                                                        {
                                                            line = "";
                                                            // A terrain character that is not a digit gives a
                                                            // two-digit value after subtracting 48, so the
                                                            // expected echo is rewritten first. "3C" becomes "3"
                                                            // plus "19", that is "319", and "B4" becomes "18"
                                                            // plus "4", that is "184". "78" needs no change.
                                                            if (terrainCode == "3C") terrainCode = "319";
                                                            if (terrainCode == "B4") terrainCode = "184";
                                                            n = mainPort.ReadByte();
                                                            line += Convert.ToString(n - 48);
                                                            n = mainPort.ReadByte();
                                                            line += Convert.ToString(n - 48);
                                                            if (line == terrainCode)
                                                            {
                                                                try
                                                                {
                                                                    line = "";
                                                                    n = mainPort.ReadByte();
                                                                    line += Convert.ToString(n - 48);
                                                                    // Dropping a lone "0" makes the two-digit echo of a
                                                                    // zone code under 10 match its one-digit text, so
                                                                    // "05" compares as "5". For code 10 the first
                                                                    // character is "1", so "10" keeps both digits.
                                                                    if (line == "0")
                                                                    {
                                                                        line = "";
                                                                    }
                                                                    n = mainPort.ReadByte();
                                                                    line += Convert.ToString(n - 48);
                                                                    if (line == Convert.ToString(zoneCode))
                                                                    {
                                                                        try
                                                                        {
                                                                            line = "";
                                                                            // The three characters after the zone must equal
                                                                            // activity, mortality and remote download in the
                                                                            // order sent. With activity "0", mortality "2" and
                                                                            // download "1", the expected line is "021".
                                                                            n = mainPort.ReadChar();
                                                                            line += Convert.ToString(n - 48);
                                                                            n = mainPort.ReadChar();
                                                                            line += Convert.ToString(n - 48);
                                                                            n = mainPort.ReadChar();
                                                                            line += Convert.ToString(n - 48);
                                                                            if (line == activity + mortality + remoteDownload)
                                                                            {
                                                                                try
                                                                                {
                                                                                    // These three characters cover the light-detector
                                                                                    // character and the fixed "00" written after it.
                                                                                    line = "";
                                                                                    n = mainPort.ReadChar();
                                                                                    line += Convert.ToString(n - 48);
                                                                                    n = mainPort.ReadChar();
                                                                                    line += Convert.ToString(n - 48);
                                                                                    n = mainPort.ReadChar();
                                                                                    line += Convert.ToString(n - 48);
                                                                                    // lightDetector still holds its text from the
                                                                                    // options file, because only the sent character was
                                                                                    // mapped. The three echoed digits must equal the
                                                                                    // character sent for it and the "00" after it.
                                                                                    if (line == (lightDetector == "No" ? "0" : "1") + "00")
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            // The last echo checked is the mortality time
                                                                                            // character. Codes 48, 52, 54, 56, 65 and 67 are the
                                                                                            // characters 0, 4, 6, 8, A and C, the set the
                                                                                            // mapping above can send. No echo of the schedule
                                                                                            // fields is compared.
                                                                                            n = mainPort.ReadChar();
                                                                                            if (n == 48 || n == 52 || n == 54 || n == 56 || n == 65 || n == 67)
                                                                                            {
                                                                                                // Success only leaves passed true, and the clock
                                                                                                // step after this chain runs next.
                                                                                                passed = true;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // A wrong mortality-time echo ends like every other
                                                                                                // failure in this chain. The port is closed before
                                                                                                // the optional diagnostic, so Diagnostics_Click does
                                                                                                // not run while this port is still open, and
                                                                                                // diagnosticsConfirmed is set just before that call.
                                                                                                // A retry is offered last.
                                                                                                passed = false;
                                                                                                labelProgress.Text = "";
                                                                                                status.Visible = false;
                                                                                                MessageBox.Show("Error on Program Options", "Error");
                                                                                                mainPort.Close();
                                                                                                if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                                                {
                                                                                                    diagnosticsConfirmed = true;
                                                                                                    Diagnostics_Click(sender, e);
                                                                                                }
                                                                                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                                                MyMessageForm.ShowDialog();
                                                                                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                                                {
                                                                                                    tryAgain = true;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        catch (TimeoutException ex)
                                                                                        {
                                                                                            // A timeout while reading the mortality-time echo is
                                                                                            // handled the same way as a wrong value.
                                                                                            passed = false;
                                                                                            labelProgress.Text = "";
                                                                                            status.Visible = false;
                                                                                            MessageBox.Show("Error on Program Options", "Error");
                                                                                            mainPort.Close();
                                                                                            if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                                            {
                                                                                                diagnosticsConfirmed = true;
                                                                                                Diagnostics_Click(sender, e);
                                                                                            }
                                                                                            FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                                            MyMessageForm.ShowDialog();
                                                                                            if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                                            {
                                                                                                tryAgain = true;
                                                                                            }
                                                                                            // The timeout branches of this chain also write the
                                                                                            // exception to the console. The mismatch branches do
                                                                                            // not.
                                                                                            Console.WriteLine(ex);
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // A light-detector echo that differs from the
                                                                                        // expected three characters ends the option step
                                                                                        // with the same failure handling.
                                                                                        passed = false;
                                                                                        labelProgress.Text = "";
                                                                                        status.Visible = false;
                                                                                        MessageBox.Show("Error on Program Options", "Error");
                                                                                        mainPort.Close();
                                                                                        if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                                        {
                                                                                            diagnosticsConfirmed = true;
                                                                                            Diagnostics_Click(sender, e);
                                                                                        }
                                                                                        FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                                        MyMessageForm.ShowDialog();
                                                                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                                        {
                                                                                            tryAgain = true;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                catch (TimeoutException ex)
                                                                                {
                                                                                    // A timeout while reading the light-detector echo.
                                                                                    passed = false;
                                                                                    labelProgress.Text = "";
                                                                                    status.Visible = false;
                                                                                    MessageBox.Show("Error on Program Options", "Error");
                                                                                    mainPort.Close();
                                                                                    if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                                    {
                                                                                        diagnosticsConfirmed = true;
                                                                                        Diagnostics_Click(sender, e);
                                                                                    }
                                                                                    FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                                    MyMessageForm.ShowDialog();
                                                                                    if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                                    {
                                                                                        tryAgain = true;
                                                                                    }
                                                                                    Console.WriteLine(ex);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // The activity, mortality and remote download echo
                                                                                // did not match.
                                                                                passed = false;
                                                                                labelProgress.Text = "";
                                                                                status.Visible = false;
                                                                                MessageBox.Show("Error on Program Options", "Error");
                                                                                mainPort.Close();
                                                                                if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                                {
                                                                                    diagnosticsConfirmed = true;
                                                                                    Diagnostics_Click(sender, e);
                                                                                }
                                                                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                                MyMessageForm.ShowDialog();
                                                                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                                {
                                                                                    tryAgain = true;
                                                                                }
                                                                            }
                                                                        }
                                                                        catch (TimeoutException ex)
                                                                        {
                                                                            // A timeout while reading the activity, mortality
                                                                            // and remote download echo.
                                                                            passed = false;
                                                                            labelProgress.Text = "";
                                                                            status.Visible = false;
                                                                            MessageBox.Show("Error on Program Options", "Error");
                                                                            mainPort.Close();
                                                                            if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                            {
                                                                                diagnosticsConfirmed = true;
                                                                                Diagnostics_Click(sender, e);
                                                                            }
                                                                            FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                            MyMessageForm.ShowDialog();
                                                                            if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                            {
                                                                                tryAgain = true;
                                                                            }
                                                                            Console.WriteLine(ex);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // The zone echo did not match the zone code.
                                                                        passed = false;
                                                                        labelProgress.Text = "";
                                                                        status.Visible = false;
                                                                        MessageBox.Show("Error on Program Options", "Error");
                                                                        mainPort.Close();
                                                                        if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                        {
                                                                            diagnosticsConfirmed = true;
                                                                            Diagnostics_Click(sender, e);
                                                                        }
                                                                        FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                        MyMessageForm.ShowDialog();
                                                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                        {
                                                                            tryAgain = true;
                                                                        }
                                                                    }
                                                                }
                                                                catch (TimeoutException ex)
                                                                {
                                                                    // A timeout while reading the zone echo.
                                                                    passed = false;
                                                                    labelProgress.Text = "";
                                                                    status.Visible = false;
                                                                    MessageBox.Show("Error on Program Options", "Error");
                                                                    mainPort.Close();
                                                                    if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                    {
                                                                        diagnosticsConfirmed = true;
                                                                        Diagnostics_Click(sender, e);
                                                                    }
                                                                    FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                    MyMessageForm.ShowDialog();
                                                                    if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                    {
                                                                        tryAgain = true;
                                                                    }
                                                                    Console.WriteLine(ex);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The terrain echo did not match the rewritten
                                                                // terrain code.
                                                                passed = false;
                                                                labelProgress.Text = "";
                                                                status.Visible = false;
                                                                MessageBox.Show("Error on Program Options", "Error");
                                                                mainPort.Close();
                                                                if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                                {
                                                                    diagnosticsConfirmed = true;
                                                                    Diagnostics_Click(sender, e);
                                                                }
                                                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                                MyMessageForm.ShowDialog();
                                                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                                {
                                                                    tryAgain = true;
                                                                }
                                                            }
                                                        }
                                                        catch (TimeoutException ex)
                                                        {
                                                            // A timeout while reading the terrain echo.
                                                            passed = false;
                                                            labelProgress.Text = "";
                                                            status.Visible = false;
                                                            MessageBox.Show("Error on Program Options", "Error");
                                                            mainPort.Close();
                                                            if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                            {
                                                                diagnosticsConfirmed = true;
                                                                Diagnostics_Click(sender, e);
                                                            }
                                                            FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                            MyMessageForm.ShowDialog();
                                                            if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                            {
                                                                tryAgain = true;
                                                            }
                                                            Console.WriteLine(ex);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The off-hour echo did not match.
                                                        passed = false;
                                                        labelProgress.Text = "";
                                                        status.Visible = false;
                                                        MessageBox.Show("Error on Program Options", "Error");
                                                        mainPort.Close();
                                                        if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                        {
                                                            diagnosticsConfirmed = true;
                                                            Diagnostics_Click(sender, e);
                                                        }
                                                        FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                        MyMessageForm.ShowDialog();
                                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                        {
                                                            tryAgain = true;
                                                        }
                                                    }
                                                }
                                                catch (TimeoutException ex)
                                                {
                                                    // A timeout while reading the off-hour echo.
                                                    passed = false;
                                                    labelProgress.Text = "";
                                                    status.Visible = false;
                                                    MessageBox.Show("Error on Program Options", "Error");
                                                    mainPort.Close();
                                                    if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                    {
                                                        diagnosticsConfirmed = true;
                                                        Diagnostics_Click(sender, e);
                                                    }
                                                    FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                    MyMessageForm.ShowDialog();
                                                    if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                    {
                                                        tryAgain = true;
                                                    }
                                                    Console.WriteLine(ex);
                                                }
                                            }
                                            else
                                            {
                                                // The first two echoed characters did not match the
                                                // on-hour text.
                                                passed = false;
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                MessageBox.Show("Error on Program Options", "Error");
                                                mainPort.Close();
                                                if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                {
                                                    diagnosticsConfirmed = true;
                                                    Diagnostics_Click(sender, e);
                                                }
                                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                MyMessageForm.ShowDialog();
                                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                {
                                                    tryAgain = true;
                                                }
                                            }
                                        }
                                        catch (TimeoutException ex)
                                        {
                                            // A timeout anywhere from the first write through the
                                            // on-hour echo, including the read that may ask for a
                                            // repeat.
                                            passed = false;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            MessageBox.Show("Error on Program Options", "Error");
                                            mainPort.Close();
                                            if (MessageBox.Show("Would you like to run a diagnostic?", "Diagnostics", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                            {
                                                diagnosticsConfirmed = true;
                                                Diagnostics_Click(sender, e);
                                            }
                                            FrmTryAgain MyMessageForm = new FrmTryAgain();
                                            MyMessageForm.ShowDialog();
                                            if (MyMessageForm.DialogResult == DialogResult.Yes)
                                            {
                                                tryAgain = true;
                                            }
                                            Console.WriteLine(ex);
                                        }
                                    }
                                }

                                // The clock is sent only after a full option echo. passed stays
                                // true only when every echo matched; a mismatch or timeout clears
                                // it and closes the port.
                                if (passed == true)
                                {
                                    // The clock is sent in device time, using the same zone rule
                                    // as the VHF hours. Code 7 adds 7 hours to the PC's current
                                    // time, and code 52 subtracts 2.
                                    if (zoneCode > 50)
                                    {
                                        t = DateTime.Now.AddHours(-1 * (zoneCode - 50));
                                    }
                                    else
                                    {
                                        t = DateTime.Now.AddHours(zoneCode);
                                    }

                                    try
                                    {
                                        // The clock takes five bytes: the last two digits of the
                                        // year as a number, the day of the year as a high and a
                                        // low byte, then the hour and the minute. Day 300 gives 1
                                        // and 44, since 300 = 1 × 256 + 44, and a year ending in
                                        // 24 gives 24.
                                        buf[0] = Convert.ToByte(Convert.ToString(t.Year).Substring(2, 2));
                                        day = Convert.ToInt16(t.DayOfYear);
                                        buf[1] = Convert.ToByte(day / 256);
                                        buf[2] = Convert.ToByte(day % 256);
                                        buf[3] = Convert.ToByte(t.Hour);
                                        buf[4] = Convert.ToByte(t.Minute);

                                        // All five clock bytes go out in one write, and the echo
                                        // that follows is checked one field at a time.
                                        mainPort.Write(buf, 0, 5);

                                        // When the first echo byte is not the year, one more byte
                                        // is read. A single extra byte ahead of the clock echo is
                                        // therefore skipped, but only one.
                                        echo = mainPort.ReadByte();
                                        if (echo != buf[0]) echo = mainPort.ReadByte();
                                        if (echo == buf[0])
                                        {
                                            echo = mainPort.ReadByte();
                                            // The day echo comes back high byte first and is
                                            // rebuilt as high × 256 + low before it is compared
                                            // with the value sent.
                                            echo = echo * 256 + mainPort.ReadByte();
                                            if (echo == (buf[1] * 256 + buf[2]))
                                            {
                                                echo = mainPort.ReadByte();
                                                if (echo == buf[3])
                                                {
                                                    echo = mainPort.ReadByte();
                                                    if (echo == buf[4])
                                                    {
                                                        // "T" is sent only after the whole clock echo has
                                                        // matched, and no reply to it is read.
                                                        mainPort.Write("T");
                                                        // The message compares the PC's local hour with the
                                                        // unshifted VHF hours, inclusive at both ends. With
                                                        // 6 and 18, hours 6 through 18 give the beeping
                                                        // message. When the on-hour is later than the
                                                        // off-hour, such as 20 and 4, no hour passes both
                                                        // tests, so the not-beeping text is chosen.
                                                        if (DateTime.Now.Hour >= vhfOnHour && DateTime.Now.Hour <= vhfOffHour)
                                                        {
                                                            vhfMessage = "Once the Logger is done initializing, the vhf signal will beep at 50ppm.";
                                                        }
                                                        else
                                                        {
                                                            vhfMessage = "The vhf signal will not beep this hour. It is scheduled to beep from " + vhfOnHour.ToString() + " hours until " + vhfOffHour.ToString() + " hours.";
                                                        }
                                                        // On and off both at 0 overrides the test above and
                                                        // always gives the beeping message.
                                                        if (vhfOnHour == 0 && vhfOffHour == 0)
                                                        {
                                                            vhfMessage = "Once the Logger is done initializing, the vhf signal will beep at 50ppm.";
                                                        }

                                                        // The per-collar copy is named with the ID read from
                                                        // the logger. It copies every option from doc1 but
                                                        // takes the frequency and the ID from the handshake.
                                                        xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram" + gpscollarID + ".xml", null);
                                                        xtw.WriteStartDocument();
                                                        xtw.WriteStartElement("ProgramOptions");
                                                        xtw.WriteStartElement("Options");
                                                        xtw.WriteElementString("Terrain", doc1.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value);
                                                        xtw.WriteElementString("TimeZone", doc1.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value);
                                                        xtw.WriteElementString("VhfTimeOn", doc1.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value);
                                                        xtw.WriteElementString("VhfTimeOff", doc1.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value);
                                                        xtw.WriteElementString("Mortality", doc1.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value);
                                                        // The split needs at least six characters in
                                                        // frequency, which six digit characters provide.
                                                        xtw.WriteElementString("Frequency", frequency.Substring(0, 3) + "." + frequency.Substring(3, 3));
                                                        xtw.WriteElementString("Activity", doc1.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value);
                                                        xtw.WriteElementString("EnableRemoteDownload", doc1.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value);
                                                        xtw.WriteElementString("CollarID", gpscollarID);
                                                        xtw.WriteElementString("EnableLightDetector", doc1.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value);
                                                        xtw.WriteElementString("MortalityTime", doc1.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value);
                                                        // ProductModel is copied from the file, which holds
                                                        // the model text written before the dialog.
                                                        xtw.WriteElementString("ProductModel", doc1.DocumentElement.ChildNodes[0].ChildNodes[11].ChildNodes[0].Value);
                                                        xtw.WriteElementString("FixSchedules", doc1.DocumentElement.ChildNodes[0].ChildNodes[12].ChildNodes[0].Value);
                                                        xtw.WriteElementString("FirstSchedJDayStart", doc1.DocumentElement.ChildNodes[0].ChildNodes[13].ChildNodes[0].Value);
                                                        xtw.WriteElementString("FirstSchedFirstFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[14].ChildNodes[0].Value);
                                                        // Fix intervals stored as "25" and "40" are written
                                                        // as the labels 15ms and 30ms, and any other value
                                                        // is copied unchanged. The second and third
                                                        // schedules use the same mapping.
                                                        if (doc1.DocumentElement.ChildNodes[0].ChildNodes[15].ChildNodes[0].Value == "25")
                                                        {
                                                            xtw.WriteElementString("FirstSchedFixInterval", "15ms");
                                                        }
                                                        else if (doc1.DocumentElement.ChildNodes[0].ChildNodes[15].ChildNodes[0].Value == "40")
                                                        {
                                                            xtw.WriteElementString("FirstSchedFixInterval", "30ms");
                                                        }
                                                        else
                                                        {
                                                            xtw.WriteElementString("FirstSchedFixInterval", doc1.DocumentElement.ChildNodes[0].ChildNodes[15].ChildNodes[0].Value); 
                                                        }
                                                        xtw.WriteElementString("FirstSchedLastFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[16].ChildNodes[0].Value);
                                                        xtw.WriteElementString("SecondSchedJDayStart", doc1.DocumentElement.ChildNodes[0].ChildNodes[17].ChildNodes[0].Value);
                                                        xtw.WriteElementString("SecondSchedFirstFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[18].ChildNodes[0].Value);
                                                        if (doc1.DocumentElement.ChildNodes[0].ChildNodes[19].ChildNodes[0].Value == "25")
                                                        {
                                                            xtw.WriteElementString("SecondSchedFixInterval", "15ms");
                                                        }
                                                        else if (doc1.DocumentElement.ChildNodes[0].ChildNodes[19].ChildNodes[0].Value == "40")
                                                        {
                                                            xtw.WriteElementString("SecondSchedFixInterval", "30ms");
                                                        }
                                                        else
                                                        {
                                                            xtw.WriteElementString("SecondSchedFixInterval", doc1.DocumentElement.ChildNodes[0].ChildNodes[19].ChildNodes[0].Value);
                                                        }
                                                        xtw.WriteElementString("SecondSchedLastFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[20].ChildNodes[0].Value);
                                                        xtw.WriteElementString("ThirdSchedJDayStart", doc1.DocumentElement.ChildNodes[0].ChildNodes[21].ChildNodes[0].Value);
                                                        xtw.WriteElementString("ThirdSchedFirstFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[22].ChildNodes[0].Value);
                                                        if (doc1.DocumentElement.ChildNodes[0].ChildNodes[23].ChildNodes[0].Value == "25")
                                                        {
                                                            xtw.WriteElementString("ThirdSchedFixInterval", "15ms");
                                                        }
                                                        else if (doc1.DocumentElement.ChildNodes[0].ChildNodes[23].ChildNodes[0].Value == "40")
                                                        {
                                                            xtw.WriteElementString("ThirdSchedFixInterval", "30ms");
                                                        }
                                                        else
                                                        {
                                                            xtw.WriteElementString("ThirdSchedFixInterval", doc1.DocumentElement.ChildNodes[0].ChildNodes[23].ChildNodes[0].Value);
                                                        }
                                                        xtw.WriteElementString("ThirdSchedLastFix", doc1.DocumentElement.ChildNodes[0].ChildNodes[24].ChildNodes[0].Value);
                                                        // The event fields at 25 to 27 are copied into the
                                                        // per-collar file but are not sent to the collar.
                                                        xtw.WriteElementString("Event", doc1.DocumentElement.ChildNodes[0].ChildNodes[25].ChildNodes[0].Value);
                                                        xtw.WriteElementString("AlternateFixIntervalMinutes", doc1.DocumentElement.ChildNodes[0].ChildNodes[26].ChildNodes[0].Value);
                                                        xtw.WriteElementString("DurationAlternateFixIntervalHours", doc1.DocumentElement.ChildNodes[0].ChildNodes[27].ChildNodes[0].Value);
                                                        xtw.WriteEndElement();
                                                        xtw.WriteEndElement();
                                                        xtw.WriteEndDocument();
                                                        xtw.Flush();
                                                        xtw.Close();

                                                        // Success beeps, shows the ID with the VHF message,
                                                        // and then asks whether more collars are to be
                                                        // programmed. Yes sets tryAgain, so after the port
                                                        // is closed the outer loop starts a new pass with a
                                                        // new port.
                                                        Console.Beep();
                                                        MessageBox.Show("Gps Logger " + gpscollarID + " Programming Complete! " + vhfMessage, "Upload Successful");
                                                        frmMoreCollars MyMessageForm = new frmMoreCollars();
                                                        MyMessageForm.ShowDialog();
                                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                        {
                                                            tryAgain = true;
                                                        }
                                                        mainPort.Close();
                                                        labelProgress.Text = "";
                                                        status.Visible = false;
                                                    }
                                                    else
                                                    {
                                                        // The minute echo did not match. The clock failures
                                                        // below differ only in which byte failed, and each
                                                        // one offers a retry.
                                                        MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                        FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                        MyMessageForm.ShowDialog();
                                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                        {
                                                            tryAgain = true;
                                                        }
                                                        labelProgress.Text = "";
                                                        status.Visible = false;
                                                        mainPort.Close();
                                                    }
                                                }
                                                else
                                                {
                                                    // The hour echo did not match.
                                                    MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                    FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                    MyMessageForm.ShowDialog();
                                                    if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                    {
                                                        tryAgain = true;
                                                    }
                                                    labelProgress.Text = "";
                                                    status.Visible = false;
                                                    mainPort.Close();
                                                }
                                            }
                                            else
                                            {
                                                // The rebuilt day echo did not match.
                                                MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                FrmTryAgain MyMessageForm = new FrmTryAgain();
                                                MyMessageForm.ShowDialog();
                                                if (MyMessageForm.DialogResult == DialogResult.Yes)
                                                {
                                                    tryAgain = true;
                                                }
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                mainPort.Close();
                                            }
                                        }
                                        else
                                        {
                                            // Neither of the first two bytes read matched the
                                            // year.
                                            MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                            FrmTryAgain MyMessageForm = new FrmTryAgain();
                                            MyMessageForm.ShowDialog();
                                            if (MyMessageForm.DialogResult == DialogResult.Yes)
                                            {
                                                tryAgain = true;
                                            }
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            mainPort.Close();
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // A timeout at any point of the clock exchange.
                                        MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                        FrmTryAgain MyMessageForm = new FrmTryAgain();
                                        MyMessageForm.ShowDialog();
                                        if (MyMessageForm.DialogResult == DialogResult.Yes)
                                        {
                                            tryAgain = true;
                                        }
                                        labelProgress.Text = "";
                                        status.Visible = false;
                                        mainPort.Close();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The W500 branch runs once with no retry loop. Its port is gpsCom, a field of this
            // form, which every failure branch closes before the handler returns to the menu.
            if (ProductModel.Text == "W500")
            {
                // i is again first the attempt counter and then the handshake result, here as
                // codes of 110 and up so they cannot be confused with the count.
                int i = 0;
                int n, day;
                // dayIndex and fixIndex are reused by several loops, including the ones that fill
                // the combo from the logger list. yearOffset counts the ten years of the
                // expansion.
                int dayIndex, fixIndex, yearOffset;
                string fixLine, line;
                string loggerID = "";
                string frequency = "";
                // uploaded starts true and is cleared by any block that fails its checksum or
                // times out. It decides whether the leftover block and the closing block are sent.
                // listed records whether the ID is already in the logger list.
                bool listed = false, passed = false, uploaded = true;
                int onHour = 0, offHour = 0;
                int vhfOnHour = 0, vhfOffHour = 0;
                string vhfMessage = "";
                string vhfOffText = "";
                string vhfOnText = "";
                string terrainCode = "";
                string timeZone;
                int zoneCode = 0;
                DateTime d;
                int fixcount;
                string date, startYear;
                // b is the 64-byte upload block: 60 data bytes holding 15 fixes of four bytes
                // each, two checksum bytes and two zero bytes. The same array carries the five
                // clock bytes at the end.
                byte[] b = new byte[64];
                // lengthfix is one more than the number of template days written. blockSum adds up
                // the data bytes of the current block, advance counts day entries between progress
                // updates, and blockIndex is the fix slot within the block, 0 to 14.
                int lengthfix = 366, blockSum = 0, echoSum, advance = 0, blockIndex = 0;
                // These hold option text until the send step maps each one to the single character
                // written.
                string mortalityTime = "00";
                string mort = "0";
                string activ = "1";
                string remoteDownload = "0";
                string lightDetector = "0";
                if (SerPort.Text == "") MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
                if (SerPort.Text != "")
                {

                    // The options file is reset to the W500 layout, which differs from W501. Index
                    // 8 is LoggerID, 9 MortalityTime and 10 EnableLightDetector, and the reads and
                    // copies below use those positions.
                    xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml", null);
                    xtw.WriteStartDocument();
                    xtw.WriteStartElement("ProgramOptions");
                    xtw.WriteStartElement("Options");
                    xtw.WriteElementString("Terrain", "None");
                    xtw.WriteElementString("TimeZone", "None");
                    xtw.WriteElementString("VhfTimeOn", "00:00");
                    xtw.WriteElementString("VhfTimeOff", "00:00");
                    xtw.WriteElementString("Mortality", "No");
                    xtw.WriteElementString("Frequency", "000.000");
                    xtw.WriteElementString("Activity", "15 minutes prior to fix");
                    xtw.WriteElementString("EnableRemoteDownload", "Yes");
                    xtw.WriteElementString("LoggerID", gpsCollarID.Text);
                    xtw.WriteElementString("MortalityTime", "00");
                    xtw.WriteElementString("EnableLightDetector", "No");
                    xtw.WriteEndElement();
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                    xtw.Flush();
                    xtw.Close();


                    // Today's date is built as five characters, a two-digit year followed by a
                    // three-digit day of the year. Day 45 of a year ending in 23 is "23045", and
                    // day 5 is "23005".
                    date = "";
                    date = date + Convert.ToString(DateTime.Today.Year).Substring(2, 2);
                    if (DateTime.Today.DayOfYear < 10)
                    {
                        date += "0";
                    }
                    if (DateTime.Today.DayOfYear < 100)
                    {
                        date += "0";
                    }
                    date += Convert.ToString(DateTime.Today.DayOfYear);

                    // GpsFixSchedule.xml is rewritten as a template of Fix elements, each holding
                    // only its YearJulianDay. HourMin elements added later come after that first
                    // child, which is why every loop over fix times starts at child index 1.
                    xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule.xml", null);
                    xtw.WriteStartDocument();
                    xtw.WriteStartElement("Fixes");
                    // The template normally has 365 days. When today falls in a leap year before
                    // day 61, it has 366 so that day 366 of this year is included. Starting at
                    // "24050", the entries run from "24050" to "24366" and then from "25001" to
                    // "25049".
                    if (DateTime.IsLeapYear(DateTime.Today.Year))
                    {
                        if (DateTime.Today.DayOfYear < 61)
                        {
                            lengthfix = 367;
                        }
                    }
                    // n here only counts the lengthfix - 1 entries. It is reused later as the
                    // reply and byte holder.
                    for (n = 1; n < lengthfix; n++)
                    {

                        xtw.WriteStartElement("Fix");
     
                        xtw.WriteElementString("YearJulianDay", date);
                        xtw.WriteEndElement();
                        // The day goes up by one and is padded back to three digits, so "23009"
                        // becomes "23010" and "23099" becomes "23100".
                        if (Convert.ToInt16(date.Substring(2, 3)) + 1 < 10)
                        {
                            date = date.Substring(0, 2) + "00" + Convert.ToString(Convert.ToInt16(date.Substring(2, 3)) + 1);
                        }
                        else
                            if (Convert.ToInt16(date.Substring(2, 3)) + 1 < 100)
                            {
                                date = date.Substring(0, 2) + "0" + Convert.ToString(Convert.ToInt16(date.Substring(2, 3)) + 1);
                            }
                            else
                            {
                                date = date.Substring(0, 2) + Convert.ToString(Convert.ToInt16(date.Substring(2, 3)) + 1);
                            }
                        // Past the last allowed day, the year goes up and the day restarts at 001,
                        // so "23365" is followed by "24001". The limit is 365, or 366 in the leap
                        // case above, whatever the year being entered.
                        if (Convert.ToInt16(date.Substring(2, 3)) > lengthfix - 1)
                        {
                            if (Convert.ToInt16(date.Substring(0, 2)) + 1 < 10)
                            {
                                date = "0" + Convert.ToString(Convert.ToInt16(date.Substring(0, 2)) + 1) + "001";
                            }
                            else
                                date = Convert.ToString(Convert.ToInt16(date.Substring(0, 2)) + 1) + "001";
                        }
                    }

                    // This closes the Fixes root. The file must be complete before it is loaded
                    // again below.
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                    xtw.Flush();
                    xtw.Close();
                    // Unless the combo holds the "New Logger Program" entry, the saved schedule of
                    // the selected logger is merged into the fresh template.
                    if (gpsCollarID.Text != "New Logger Program")
                    {
                        status.Visible = true;
                        progressBar.Value = 0;

                        labelProgress.Text = "Please Wait...Reading Program...";
                        labelProgress.Visible = true;
                        progressBar.Visible = true;
                        this.Refresh();
                        progressBar.Value = 0;

                        XmlDocument defaultSchedule = new XmlDocument { XmlResolver = null };
                        defaultSchedule.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule.xml");
                        for (dayIndex = 0; dayIndex < defaultSchedule.DocumentElement.ChildNodes.Count; dayIndex++)
                        {
                            // The saved schedule file of the selected ID is loaded inside the day
                            // loop, once per template day.
                            XmlDocument savedSchedule = new XmlDocument { XmlResolver = null };
                            savedSchedule.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule" + gpsCollarID.Text + ".xml");
                            n = 0;
                            while (n < savedSchedule.DocumentElement.ChildNodes.Count)
                            {
                                // Entries match on the three-digit day alone and ignore the year,
                                // so a day saved for "23100" fills template day "24100".
                                if (savedSchedule.DocumentElement.ChildNodes[n].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3) == defaultSchedule.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3))
                                {
                                    // Every HourMin of the matching saved day is appended to the
                                    // template day, in order.
                                    for (fixIndex = 1; fixIndex < savedSchedule.DocumentElement.ChildNodes[n].ChildNodes.Count; fixIndex++)
                                    {
                                        // Each copy is created by defaultSchedule, the document it
                                        // joins, and takes the saved time as its text.
                                        XmlElement copy = defaultSchedule.CreateElement("HourMin");
                                        copy.InnerText = savedSchedule.DocumentElement.ChildNodes[n].ChildNodes[fixIndex].ChildNodes[0].Value.ToString();
                                        defaultSchedule.DocumentElement.ChildNodes[dayIndex].AppendChild(copy);
                                    }
                                    // Setting n to the count ends the search after the first
                                    // match. A template day with no match keeps no fix times.
                                    n = savedSchedule.DocumentElement.ChildNodes.Count;
                                }
                                else
                                {
                                    n++;
                                }
                            }
                            labelProgress.Text = "Please Wait...Reading Program...";
                            labelProgress.Visible = true;
                            progressBar.Visible = true;
                            this.Refresh();

                            if (progressBar.Value < 100) progressBar.PerformStep();
                            if (progressBar.Value >= 100) progressBar.Value = 0;
                        }
                        // The merged template replaces the file just written, so every later load
                        // of GpsFixSchedule.xml, including the one that drives the ten-year
                        // expansion, sees the saved fix times.
                        defaultSchedule.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule.xml");
                            
                        labelProgress.Text = "";
                        status.Visible = false;
                    }


                    // As in the W501 path, only Yes goes on to the port.
                    Form MessageForm = new FormGpsStep1(gpsCollarID.Text,ProductModel.Text);
                    this.Visible = false;
                    MessageForm.ShowDialog();

                    if (MessageForm.DialogResult == DialogResult.OK)
                    {
                        this.Visible = true;
                    }
                    // No also rebuilds the combo from GpsLoggerList.xml, adding the first text
                    // node of each child element.
                    if (MessageForm.DialogResult == DialogResult.No)
                    {
                        this.Visible = true;
                        gpsCollarID.Items.Clear();

                        XmlDocument loggerlist = new XmlDocument { XmlResolver = null };
                        loggerlist.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml");
                        for (dayIndex = 0; dayIndex < loggerlist.DocumentElement.ChildNodes.Count; dayIndex++)
                        {
                            gpsCollarID.Items.Add(loggerlist.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].Value);
                        }

                    }
                    if (MessageForm.DialogResult == DialogResult.Yes)
                    {
                        MessageForm.Dispose();
                        this.Visible = true;
 
                        // gpsCom is opened with the same settings and short handshake timeouts as
                        // the W501 port.
                        gpsCom = new System.IO.Ports.SerialPort(SerPort.Text, 57600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
                        gpsCom.ReadTimeout = 1500;
                        gpsCom.WriteTimeout = 100;
                        gpsCom.DtrEnable = false;
                        gpsCom.RtsEnable = false;
                        gpsCom.Handshake = System.IO.Ports.Handshake.None;
                        status.Visible = true;
                        progressBar.Value = 0;
                        // If the port cannot be opened, the handler returns before the opengpscom
                        // check at the end of this branch.
                        if (!OpenPort(gpsCom))
                        {
                            status.Visible = false;
                            return;
                        }
 
                        // The handshake loop runs until ten read timeouts, or until a reply sets i
                        // to a code of 11 or more. After the loop, i tells what happened: 10 no
                        // reply, 110 ID read, 120 data stored, 130 ID read failed, 140 stopped by
                        // the user or wrong port (141 when a timeout follows), 910-912 other
                        // equipment.
                        while (i < 10)
                        {
                            try
                            {
                                Application.DoEvents();
                                // As in the W501 loop, an event run by DoEvents can hide the
                                // status area. That sets 140, while this pass still writes and
                                // waits for a reply.
                                if (status.Visible == false) i = 140;
                                // The W500 handshake sends "FFF", and each pass waits up to 1500
                                // ms for one character.
                                gpsCom.Write("FFF");
                                n = gpsCom.ReadChar();
                                // Reply codes 67, 73 and 72 set 910, 911 and 912, which end the
                                // loop and lead to the matching compatibility messages below.
                                if (n == 67) { i = 910;  }
                                if (n == 73) { i = 911;  }
                                if (n == 72) { i = 912;  }
                                // Reply code 70 shows the wrong-port message and sets 140, the
                                // same result as stopping.
                                if (n == 70)
                                {
                                    MessageBox.Show("Check the Serial Port Selection.", "Wrong Serial Port");
                                    i = 140;
                                }

                                // Reply code 83 reads the ID and frequency the same way as the
                                // W501 path, after discarding queued output and raising both
                                // timeouts to 10 seconds.
                                if (n == 83)
                                {
                                    gpsCom.DiscardOutBuffer();
                                    gpsCom.ReadTimeout = 10000;
                                    gpsCom.WriteTimeout = 10000;
                                    labelProgress.Text = "Getting Gps Logger Identification!";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) progressBar.PerformStep();
                                    if (progressBar.Value >= 100) progressBar.Value = 0;

                                    // The options chosen in the dialog are read back by position
                                    // from the W500 layout.
                                    XmlDocument doc = new XmlDocument { XmlResolver = null };
                                    doc.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                                   
                                    // The zone is the three characters from index 4 of the
                                    // TimeZone text. Text shorter than seven characters makes
                                    // Substring throw an exception that the enclosing catch, which
                                    // handles only timeouts, does not catch.
                                    timeZone = doc.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value.Substring(4, 3);
                                    onHour = Convert.ToInt16(doc.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value.Substring(0, 2));
                                    offHour = Convert.ToInt16(doc.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value.Substring(0, 2));
                                    // mort, activ, remoteDownload, mortalityTime and lightDetector
                                    // keep their option text until the send step maps them.
                                    // MortalityTime comes from index 9 and the light detector from
                                    // 10.
                                    mort = doc.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value;
                                    activ = doc.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value;
                                    remoteDownload = doc.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value;
                                    mortalityTime = doc.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value;
                                    lightDetector = doc.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value;
                                    // The VHF hours are kept in local time for the message shown
                                    // after programming. Below, onHour and offHour are shifted to device
                                    // time for the upload.
                                    vhfOnHour = onHour;
                                    vhfOffHour = offHour;
                                    // Terrain text that matches no case keeps code "78".
                                    terrainCode = "78";
                                    switch (doc.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value)
                                    {
                                        case "OpenField/LowBrush":
                                            terrainCode = "3C";
                                            break;
                                        case "Forest":
                                            terrainCode = "78";
                                            break;
                                        case "HeavyCanopy":
                                            terrainCode = "B4";
                                            break;
                                    }

                                    // This nested switch gives the same codes as the flat W501
                                    // switch. It first requires three characters, then branches on
                                    // the last character and then on the full text. Text that
                                    // matches no case, such as "-11", "-12" or a value of another
                                    // length, leaves zoneCode at 0.
                                    zoneCode = 0;
                                    if (timeZone != null)
                                    {
                                        switch (timeZone.Length)
                                        {
                                            case 3:
                                                switch (timeZone[2])
                                                {
                                                    case '0':
                                                        switch (timeZone)
                                                        {
                                                            case "-10":
                                                                zoneCode = 10;
                                                                break;
                                                            case "-00":
                                                                zoneCode = 0;
                                                                break;
                                                            case "+10":
                                                                zoneCode = 60;
                                                                break;
                                                        }
                                                        break;

                                                    case '9':
                                                        switch (timeZone)
                                                        {
                                                            case "-09":
                                                                zoneCode = 9;
                                                                break;
                                                            case "+09":
                                                                zoneCode = 59;
                                                                break;
                                                        }
                                                        break;
                                                    case '8':
                                                        switch (timeZone)
                                                        {
                                                            case "-08":
                                                                zoneCode = 8;
                                                                break;
                                                            case "+08":
                                                                zoneCode = 58;
                                                                break;
                                                        }
                                                        break;
                                                    case '7':
                                                        switch (timeZone)
                                                        {
                                                            case "-07":
                                                                zoneCode = 7;
                                                                break;
                                                            case "+07":
                                                                zoneCode = 57;
                                                                break;
                                                        }
                                                        break;
                                                    case '6':
                                                        switch (timeZone)
                                                        {
                                                            case "-06":
                                                                zoneCode = 6;
                                                                break;
                                                            case "+06":
                                                                zoneCode = 56;
                                                                break;
                                                        }
                                                        break;
                                                    case '5':
                                                        switch (timeZone)
                                                        {
                                                            case "-05":
                                                                zoneCode = 5;
                                                                break;
                                                            case "+05":
                                                                zoneCode = 55;
                                                                break;
                                                        }
                                                        break;
                                                    case '4':
                                                        switch (timeZone)
                                                        {
                                                            case "-04":
                                                                zoneCode = 4;
                                                                break;
                                                            case "+04":
                                                                zoneCode = 54;
                                                                break;
                                                        }
                                                        break;
                                                    case '3':
                                                        switch (timeZone)
                                                        {
                                                            case "-03":
                                                                zoneCode = 3;
                                                                break;
                                                            case "+03":
                                                                zoneCode = 53;
                                                                break;
                                                        }
                                                        break;
                                                    case '2':
                                                        switch (timeZone)
                                                        {
                                                            case "-02":
                                                                zoneCode = 2;
                                                                break;
                                                            case "+02":
                                                                zoneCode = 52;
                                                                break;
                                                            // "+12" and "+11" sit under the cases for their last
                                                            // character, '2' and '1'.
                                                            case "+12":
                                                                zoneCode = 62;
                                                                break;
                                                        }
                                                        break;
                                                    case '1':
                                                        switch (timeZone)
                                                        {
                                                            case "-01":
                                                                zoneCode = 1;
                                                                break;
                                                            case "+01":
                                                                zoneCode = 51;
                                                                break;
                                                            case "+11":
                                                                zoneCode = 61;
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;

                                        }
                                    }

                                    // The shift and the single wrap by 24 are the same as in the
                                    // W501 path. For "+05" (code 55), an off-hour of 3 becomes -2
                                    // and then 22.
                                    if (zoneCode > 50)
                                    {
                                        onHour -= zoneCode - 50;
                                        offHour -= zoneCode - 50;
                                    }
                                    else
                                    {
                                        onHour += zoneCode;
                                        offHour += zoneCode;
                                    }
                                    if (onHour > 23) onHour -= 24;
                                    if (offHour > 23) offHour -= 24;
                                    if (onHour < 0) onHour += 24;
                                    if (offHour < 0) offHour += 24;
                                    // The hour texts are padded to two digits for sending and for
                                    // the echo check.
                                    vhfOffText = "";
                                    vhfOnText = "";
                                    if (onHour < 10) vhfOnText = "0";
                                    if (offHour < 10) vhfOffText = "0";
                                    vhfOffText += Convert.ToString(offHour);
                                    vhfOnText += Convert.ToString(onHour);

                                    try
                                    {
                                        // Six ID characters are read, each kept as its code minus
                                        // 48 in decimal text, as in the W501 path.
                                        loggerID = Convert.ToString(gpsCom.ReadChar() - 48);
                                        loggerID += Convert.ToString(gpsCom.ReadChar() - 48);
                                        loggerID += Convert.ToString(gpsCom.ReadChar() - 48);
                                        loggerID += Convert.ToString(gpsCom.ReadChar() - 48);
                                        loggerID += Convert.ToString(gpsCom.ReadChar() - 48);
                                        loggerID += Convert.ToString(gpsCom.ReadChar() - 48);
                                       
                                    }
                                    catch (TimeoutException)
                                    {
                                        // A timeout on the ID still falls through to the frequency
                                        // read, which keeps this failure code.
                                        i = 130;
                                    }
                                    try
                                    {
                                        // The six frequency characters follow the ID and are
                                        // formatted later as three digits, a point and three
                                        // digits.
                                        frequency = Convert.ToString(gpsCom.ReadChar() - 48);
                                        frequency += Convert.ToString(gpsCom.ReadChar() - 48);
                                        frequency += Convert.ToString(gpsCom.ReadChar() - 48);
                                        frequency += Convert.ToString(gpsCom.ReadChar() - 48);
                                        frequency += Convert.ToString(gpsCom.ReadChar() - 48);
                                        frequency += Convert.ToString(gpsCom.ReadChar() - 48);

                                        // 110 is set only if the ID read did not time out, and any
                                        // code above 10 ends the loop.
                                        if (i != 130) i = 110;
                                    }
                                    catch (TimeoutException)
                                    {
                                        i = 130;
                                    }
                                }
                                // Reply code 65 gives 120 at once, without reading an ID.
                                if (n == 65)
                                {
                                    i = 120;
                                }
                            }
                            catch (TimeoutException)
                            {
                                // A timeout adds one, so ten timeouts with no other reply leave i
                                // at exactly 10.
                                i++;
                                labelProgress.Text = "Swipe magnent.";
                                labelProgress.Visible = true;
                                progressBar.Visible = true;
                                this.Refresh();
                                if (progressBar.Value < 100) progressBar.PerformStep();
                                if (progressBar.Value >= 100) progressBar.Value = 0;
                            }
                        }

                        // Unlike the W501 path, no retry is offered here. Each result below closes
                        // the port and the handler ends.
                        if (i == 10)
                        {
                            labelProgress.Text = "";
                            status.Visible = false;
                            MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                            gpsCom.Close();
                        }
                        // Codes 910 to 912 each show a compatibility message pointing to other
                        // software and close the port.
                        if (i == 910)
                        {
                            MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                            gpsCom.Close();
                            labelProgress.Text = "";
                            status.Visible = false;
                        }
                        if (i == 911)
                        {
                            MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Satellite Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                            gpsCom.Close();
                            labelProgress.Text = "";
                            status.Visible = false;
                        }
                        if (i == 912)
                        {
                            MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio. Contact GALVEFEN if you need further assistance.", "Software Error");
                            gpsCom.Close();
                            labelProgress.Text = "";
                            status.Visible = false;
                        }
                        // opengpscom is cleared here, so the check at the end of this branch does
                        // not close the port again or repeat the message.
                        if (i == 140 || i == 141)
                        {
                            labelProgress.Text = "";
                            status.Visible = false;
                            opengpscom = false;
                            MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
                            gpsCom.Close();
                        }
                        // Code 120 means the logger reported stored data, and nothing is sent.
                        if (i == 120)
                        {
                            labelProgress.Text = "";
                            status.Visible = false;
                            MessageBox.Show("Gps Logger has data stored. Please erase the logger before programming!", "Data Stored");
                            gpsCom.Close();
                        }
                        // Code 130 means the ID or frequency read timed out.
                        if (i == 130)
                        {
                            labelProgress.Text = "";
                            status.Visible = false;
                            MessageBox.Show("Error Getting Gps Logger Identification!", "Error");
                            gpsCom.Close();
                        }
                        // Code 110 continues to the upload. The options are first copied into a
                        // per-logger file named with the ID read from the logger.
                        if (i == 110)
                        {
                            XmlDocument doc1 = new XmlDocument { XmlResolver = null };
                            doc1.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram.xml");
                            xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsProgram" + loggerID + ".xml", null);
                            xtw.WriteStartDocument();
                            xtw.WriteStartElement("ProgramOptions");
                            xtw.WriteStartElement("Options");
                            xtw.WriteElementString("Terrain", doc1.DocumentElement.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value);
                            xtw.WriteElementString("TimeZone", doc1.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value);
                            xtw.WriteElementString("VhfTimeOn", doc1.DocumentElement.ChildNodes[0].ChildNodes[2].ChildNodes[0].Value);
                            xtw.WriteElementString("VhfTimeOff", doc1.DocumentElement.ChildNodes[0].ChildNodes[3].ChildNodes[0].Value);
                            xtw.WriteElementString("Mortality", doc1.DocumentElement.ChildNodes[0].ChildNodes[4].ChildNodes[0].Value);
                            // The frequency string needs at least six characters, and six digit
                            // characters give "ddd.ddd".
                            xtw.WriteElementString("Frequency", frequency.Substring(0, 3) + "." + frequency.Substring(3, 3));
                            xtw.WriteElementString("Activity", doc1.DocumentElement.ChildNodes[0].ChildNodes[6].ChildNodes[0].Value);
                            xtw.WriteElementString("EnableRemoteDownload", doc1.DocumentElement.ChildNodes[0].ChildNodes[7].ChildNodes[0].Value);
                            xtw.WriteElementString("CollarID", loggerID);
                            // The copy keeps the W500 order, with MortalityTime before
                            // EnableLightDetector, so it matches the positions used for this
                            // model.
                            xtw.WriteElementString("MortalityTime", doc1.DocumentElement.ChildNodes[0].ChildNodes[9].ChildNodes[0].Value);
                            xtw.WriteElementString("EnableLightDetector", doc1.DocumentElement.ChildNodes[0].ChildNodes[10].ChildNodes[0].Value);
                            xtw.WriteEndElement();
                            xtw.WriteEndElement();
                            xtw.WriteEndDocument();
                            xtw.Flush();
                            xtw.Close();

                            // The template is expanded into a per-logger schedule. Each year
                            // offset from 0 to 9 goes over the first 365 template entries and
                            // writes a Fix with the offset year and a chosen day's HourMin values.
                            XmlDocument doc2 = new XmlDocument { XmlResolver = null };
                            doc2.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule.xml");
                            xtw = new XmlTextWriter("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule" + loggerID + ".xml", null);
                            xtw.WriteStartDocument();
                            xtw.WriteStartElement("Fixes");
                            // fixcount counts fix times across the whole expansion. Once it
                            // reaches 32764, no new Fix element is started and no further HourMin
                            // is written. The count still rises for the rest of a day already
                            // started, and that day's element is still closed.
                            fixcount = 0;
                            // Only entries 0 to 364 are read, so a 366th template entry is never
                            // used. Day 366 of a leap target year is written separately at the end
                            // of each pass.
                            for (yearOffset = 0; yearOffset < 10; yearOffset++)
                                for (dayIndex = 0; dayIndex < 365; dayIndex++)
                                {
                                    // The limit is checked before the element is opened, so every
                                    // Fix written is also closed.
                                    if (fixcount < 32764)
                                    {
                                        xtw.WriteStartElement("Fix");
                                        // startYear is the entry's own year and date is that year
                                        // plus the offset, both as plain integers. "23" plus 3
                                        // gives "26", and "00" plus 5 gives "5". A year counts as
                                        // leap when it divides by 4, and the four branches below
                                        // choose the source entry from the leap status of the two
                                        // years.
                                        startYear = Convert.ToString((int)Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)));
                                        date = Convert.ToString(Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset);
                                        // When both years are leap, the entry is copied with its
                                        // own day number. A year under 10 gets a leading zero, so
                                        // 5 becomes "05" before the three day digits are added.
                                        if (Convert.ToInt16(startYear) % 4 == 0 && Convert.ToInt16(date) % 4 == 0)
                                        {
                                            if (Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset < 10)
                                            {
                                                date = "0" + date;
                                            }
                                            date += doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3);
                                            xtw.WriteElementString("YearJulianDay", date);
                                            // This copies every HourMin of the entry, skipping the
                                            // YearJulianDay child at index 0.
                                            for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                            {
                                                if (fixcount < 32764)
                                                {
                                                    xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                }
                                                fixcount++;
                                            }
                                            xtw.WriteEndElement();
                                        }
                                        else if (Convert.ToInt16(startYear) % 4 != 0 && Convert.ToInt16(date) % 4 != 0)
                                        {
                                            if (Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset < 10)
                                            {
                                                date = "0" + date;
                                            }
                                            date += doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3);
                                            xtw.WriteElementString("YearJulianDay", date);
                                            for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                            {
                                                if (fixcount < 32764)
                                                {
                                                    xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                }
                                                fixcount++;
                                            }
                                            xtw.WriteEndElement();
                                        }
                                        else if (Convert.ToInt16(startYear) % 4 == 0 && Convert.ToInt16(date) % 4 != 0)
                                        {
                                            if (Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset < 10)
                                            {
                                                date = "0" + date;
                                            }
                                            date += doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3);
                                            // The neighbouring entry is used only for day numbers
                                            // of 60 and above. Earlier days fall to the else
                                            // branch and are copied unchanged.
                                            if (Convert.ToInt16(date.Substring(2, 3)) > 59)
                                            {
                                                xtw.WriteElementString("YearJulianDay", date);
                                                // Entry 364 has no next entry, so it takes the fixes
                                                // of entry 0.
                                                if (dayIndex == 364)
                                                {
                                                    for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[0].ChildNodes.Count; fixIndex++)
                                                    {
                                                        if (fixcount < 32764)
                                                        {
                                                            xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[0].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                        }
                                                        fixcount++;
                                                    }
                                                    xtw.WriteEndElement();
                                                }
                                                else
                                                {
                                                    for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex + 1].ChildNodes.Count; fixIndex++)
                                                    {
                                                        if (fixcount < 32764)
                                                        {
                                                            xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex + 1].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                        }
                                                        fixcount++;
                                                    }
                                                    xtw.WriteEndElement();
                                                }
                                            }
                                            else
                                            {
                                                // A day number of 59 or less has the same calendar
                                                // day in both years and keeps its own fixes.
                                                xtw.WriteElementString("YearJulianDay", date);
                                                for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                                {
                                                    if (fixcount < 32764)
                                                    {
                                                        xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                    }
                                                    fixcount++;
                                                }
                                                xtw.WriteEndElement();
                                            }
                                        }
                                        else if (Convert.ToInt16(startYear) % 4 != 0 && Convert.ToInt16(date) % 4 == 0)
                                        {
                                            if (Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset < 10)
                                            {
                                                date = "0" + date;
                                            }
                                            date += doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3);
                                            if (Convert.ToInt16(date.Substring(2, 3)) > 59)
                                            {
                                                xtw.WriteElementString("YearJulianDay", date);
                                                // Entry 0 has no previous entry, so it takes the
                                                // fixes of entry 364.
                                                if (dayIndex == 0)
                                                {
                                                    for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[364].ChildNodes.Count; fixIndex++)
                                                    {
                                                        if (fixcount < 32764)
                                                        {
                                                            xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[364].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                        }
                                                        fixcount++;
                                                    }
                                                    xtw.WriteEndElement();
                                                }
                                                else
                                                {
                                                    for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex - 1].ChildNodes.Count; fixIndex++)
                                                    {
                                                        if (fixcount < 32764)
                                                        {
                                                            xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex - 1].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                        }
                                                        fixcount++;
                                                    }
                                                    xtw.WriteEndElement();
                                                }
                                            }
                                            else
                                            {
                                                // Target days up to 59 keep their own entry's fixes.
                                                xtw.WriteElementString("YearJulianDay", date);
                                                for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                                {
                                                    if (fixcount < 32764)
                                                    {
                                                        xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                    }
                                                    fixcount++;
                                                }
                                                xtw.WriteEndElement();
                                            }
                                        }

                                        // A leap target year has no template entry for day 366.
                                        // After the entry whose day is 365, an extra Fix labelled
                                        // day 366 is written with that same entry's fixes, while
                                        // still under the fix limit.
                                        if (Convert.ToInt16(date.Substring(0, 2)) % 4 == 0 && date.Substring(2, 3) == "365")
                                        {
                                            xtw.WriteStartElement("Fix");
                                            // The date is rebuilt from the entry, and only its
                                            // first two characters, the target year, go into the
                                            // day-366 label.
                                            date = Convert.ToString(Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset);
                                            if (Convert.ToInt16(doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) + yearOffset < 10)
                                            {
                                                date = "0" + date;
                                            }
                                            date += doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3);
                                            xtw.WriteElementString("YearJulianDay", date.Substring(0, 2) + "366");
                                            for (fixIndex = 1; fixIndex < doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                            {
                                                if (fixcount < 32764)
                                                {
                                                    xtw.WriteElementString("HourMin", doc2.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value);
                                                }
                                                fixcount++;
                                            }
                                            xtw.WriteEndElement();
                                        }
                                    }
                                }


                            // This closes the Fixes root. The file is loaded again, complete, for
                            // the upload.
                            xtw.WriteEndElement();
                            xtw.WriteEndDocument();
                            xtw.Flush();
                            xtw.Close();

                            labelProgress.Text = "Preparing Upload to Gps Logger " + loggerID;
                            labelProgress.Visible = true;
                            progressBar.Visible = true;
                            this.Refresh();
                            if (progressBar.Value < 100) progressBar.PerformStep();
                            if (progressBar.Value >= 100) progressBar.Value = 0;

                            // The upload waits for byte 254, as in the W501 path but with four
                            // attempts, each up to the 10-second read timeout. Any exception
                            // counts as one attempt, and other bytes are skipped without counting.
                            i = 0;
                            while (i < 4)
                            {
                                try
                                {
                                    n = gpsCom.ReadByte();
                                    // 11 ends the wait loop because it is not below 4.
                                    if (n == 254)
                                    {
                                        passed = true;
                                        i = 11;
                                    }
                                }
                                catch
                                {
                                    i++;
                                }
                            }

                            // When all four attempts fail, passed is cleared so the schedule and
                            // clock steps are skipped.
                            if (i == 4)
                            {
                                passed = false;
                                labelProgress.Text = "";
                                status.Visible = false;
                                MessageBox.Show("Error on Flash Erase.", "Error");
                                gpsCom.Close();
                            }
                            // The option step runs only after byte 254 was seen.
                            if (i == 11)
                            {
                                if (passed == true)
                                {
                                    try
                                    {
                                        line = "";
                                        // The options go out with no header: two VHF on-hour digits,
                                        // two off-hour digits, the two terrain characters, the
                                        // two-digit zone code, then one character each for
                                        // activity, mortality, light detector and remote download,
                                        // and last the mortality time character.
                                        gpsCom.Write(vhfOnText);
                                        gpsCom.Write(vhfOffText);
                                        gpsCom.Write(terrainCode);
                                        // Zone codes under 10 get a leading "0", so the code
                                        // always takes two characters.
                                        if (zoneCode < 10) gpsCom.Write("0");
                                        gpsCom.Write(Convert.ToString(zoneCode));

                                        // activ becomes "1" only for "15 minutes prior to fix".
                                        // mort, lightDetector and remoteDownload become "0" for No
                                        // and "1" for anything else. From here on the variables
                                        // hold the characters sent, and the echo checks compare
                                        // against them.
                                        if (activ == "15 minutes prior to fix") activ = "1";
                                        else activ = "0";
                                        gpsCom.Write(activ);

                                        if (mort == "No") mort = "0";
                                        else mort = "1";
                                        gpsCom.Write(mort);

                                        if (lightDetector == "No") lightDetector = "0";
                                        else lightDetector = "1";
                                        gpsCom.Write(lightDetector);

                                        if (remoteDownload == "No") remoteDownload = "0";
                                        else remoteDownload = "1";
                                        gpsCom.Write(remoteDownload);

                                        // The mortality time is sent as one hexadecimal digit, as
                                        // in the W501 path. Any other value writes nothing.
                                        if (mortalityTime == "00") gpsCom.Write("0");
                                        if (mortalityTime == "04") gpsCom.Write("4");
                                        if (mortalityTime == "06") gpsCom.Write("6");
                                        if (mortalityTime == "08") gpsCom.Write("8");
                                        if (mortalityTime == "10") gpsCom.Write("A");
                                        if (mortalityTime == "12") gpsCom.Write("C");

                                        // The echo starts at once with the two on-hour characters,
                                        // each converted by subtracting 48 and compared in the
                                        // order sent.
                                        n = gpsCom.ReadByte();
                                        line += Convert.ToString(n - 48);
                                        n = gpsCom.ReadByte();
                                        line += Convert.ToString(n - 48);
                                        // Each nested check below reads one field, and any
                                        // mismatch or timeout clears passed, hides the progress,
                                        // reports an options error and closes the port.
                                        if (line == vhfOnText)
                                        {
                                            try
                                            {
                                                line = "";
                                                n = gpsCom.ReadByte();
                                                line += Convert.ToString(n - 48);
                                                n = gpsCom.ReadByte();
                                                line += Convert.ToString(n - 48);
                                                if (line == vhfOffText)
                                                {
                                                    try
                                                    {
                                                        line = "";
                                                        // The terrain echo is rewritten as in the W501 path:
                                                        // "3C" expects "319" and "B4" expects "184".
                                                        if (terrainCode == "3C") terrainCode = "319";
                                                        if (terrainCode == "B4") terrainCode = "184";
                                                        n = gpsCom.ReadByte();
                                                        line += Convert.ToString(n - 48);
                                                        n = gpsCom.ReadByte();
                                                        line += Convert.ToString(n - 48);
                                                        if (line == terrainCode)
                                                        {
                                                            try
                                                            {
                                                                line = "";
                                                                n = gpsCom.ReadByte();
                                                                line += Convert.ToString(n - 48);
                                                                // A leading zero is dropped from the zone echo so it
                                                                // matches Convert.ToString(zoneCode). For example,
                                                                // "05" becomes "5", while "52" stays "52".
                                                                if (line == "0")
                                                                {
                                                                    line = "";
                                                                }
                                                                n = gpsCom.ReadByte();
                                                                line += Convert.ToString(n - 48);
                                                                // After a leading zero is dropped, the zone echo
                                                                // must equal the code's plain decimal text.
                                                                if (line == Convert.ToString(zoneCode))
                                                                {
                                                                    try
                                                                    {
                                                                        line = "";
                                                                        // The three characters after the zone must equal
                                                                        // activ, mort and lightDetector in the order sent.
                                                                        // All three are "0" or "1", so a typical expected
                                                                        // line is "101".
                                                                        n = gpsCom.ReadChar();
                                                                        line += Convert.ToString(n - 48);
                                                                        n = gpsCom.ReadChar();
                                                                        line += Convert.ToString(n - 48);
                                                                        n = gpsCom.ReadChar();
                                                                        line += Convert.ToString(n - 48);
                                                                        if (line == activ + mort + lightDetector)
                                                                        {
                                                                            try
                                                                            {
                                                                                // Two characters are read and discarded, and only
                                                                                // the third is compared with remoteDownload.
                                                                                n = gpsCom.ReadChar();
                                                                                n = gpsCom.ReadChar();
                                                                                n = gpsCom.ReadChar();
                                                                                line = Convert.ToString(n - 48);
                                                                                if (line == remoteDownload)
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // The last echo is compared as the character itself,
                                                                                        // not as its code minus 48, so A and C can match
                                                                                        // directly.
                                                                                        line = Convert.ToString((char)gpsCom.ReadChar());
                                                                                        // A mortality-time echo in the set the send step can
                                                                                        // produce passes the last option check.
                                                                                        if (line == "0" || line == "4" || line == "6" || line == "8" || line == "A" || line == "C")
                                                                                        {
                                                                                            passed = true;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // A mortality-time echo outside that set fails the
                                                                                            // option step.
                                                                                            passed = false;
                                                                                            labelProgress.Text = "";
                                                                                            status.Visible = false;
                                                                                            MessageBox.Show("Error on Program Options", "Error");
                                                                                            gpsCom.Close();
                                                                                        }
                                                                                    }
                                                                                    catch (TimeoutException)
                                                                                    {
                                                                                        // A timeout while reading the mortality-time echo.
                                                                                        passed = false;
                                                                                        labelProgress.Text = "";
                                                                                        status.Visible = false;
                                                                                        MessageBox.Show("Error on Program Options", "Error");
                                                                                        gpsCom.Close();
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // The third of the three characters did not match
                                                                                    // remoteDownload.
                                                                                    passed = false;
                                                                                    labelProgress.Text = "";
                                                                                    status.Visible = false;
                                                                                    MessageBox.Show("Error on Program Options", "Error");
                                                                                    gpsCom.Close();
                                                                                }
                                                                            }
                                                                            catch (TimeoutException)
                                                                            {
                                                                                // A timeout while reading the remote download echo.
                                                                                passed = false;
                                                                                labelProgress.Text = "";
                                                                                status.Visible = false;
                                                                                MessageBox.Show("Error on Program Options", "Error");
                                                                                gpsCom.Close();
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The activity, mortality and light-detector echo
                                                                            // did not match.
                                                                            passed = false;
                                                                            labelProgress.Text = "";
                                                                            status.Visible = false;
                                                                            MessageBox.Show("Error on Program Options", "Error");
                                                                            gpsCom.Close();
                                                                        }
                                                                    }
                                                                    catch (TimeoutException)
                                                                    {
                                                                        // A timeout while reading the activity, mortality
                                                                        // and light-detector echo.
                                                                        passed = false;
                                                                        labelProgress.Text = "";
                                                                        status.Visible = false;
                                                                        MessageBox.Show("Error on Program Options", "Error");
                                                                        gpsCom.Close();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The zone echo did not match.
                                                                    passed = false;
                                                                    labelProgress.Text = "";
                                                                    status.Visible = false;
                                                                    MessageBox.Show("Error on Program Options", "Error");
                                                                    gpsCom.Close();
                                                                }
                                                            }
                                                            catch (TimeoutException)
                                                            {
                                                                // A timeout while reading the zone echo.
                                                                passed = false;
                                                                labelProgress.Text = "";
                                                                status.Visible = false;
                                                                MessageBox.Show("Error on Program Options", "Error");
                                                                gpsCom.Close();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The terrain echo did not match.
                                                            passed = false;
                                                            labelProgress.Text = "";
                                                            status.Visible = false;
                                                            MessageBox.Show("Error on Program Options", "Error");
                                                            gpsCom.Close();
                                                        }
                                                    }
                                                    catch (TimeoutException)
                                                    {
                                                        // A timeout while reading the terrain echo.
                                                        passed = false;
                                                        labelProgress.Text = "";
                                                        status.Visible = false;
                                                        MessageBox.Show("Error on Program Options", "Error");
                                                        gpsCom.Close();

                                                    }
                                                }
                                                else
                                                {
                                                    // The off-hour echo did not match.
                                                    passed = false;
                                                    labelProgress.Text = "";
                                                    status.Visible = false;
                                                    MessageBox.Show("Error on Program Options", "Error");
                                                    gpsCom.Close();
                                                }
                                            }
                                            catch (TimeoutException)
                                            {
                                                // A timeout while reading the off-hour echo.
                                                passed = false;
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                MessageBox.Show("Error on Program Options", "Error");
                                                gpsCom.Close();

                                            }
                                        }
                                        else
                                        {
                                            // The on-hour echo did not match.
                                            passed = false;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            MessageBox.Show("Error on Program Options", "Error");
                                            gpsCom.Close();

                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // A timeout from the first write through the on-hour echo.
                                        passed = false;
                                        labelProgress.Text = "";
                                        status.Visible = false;
                                        MessageBox.Show("Error on Program Options", "Error");
                                        gpsCom.Close();
                                    }
                                }
                            }
                            // The schedule upload runs only when every option echo matched.
                            if (passed == true)
                            {
                                // Each fix time is rebuilt as a date from gps_start. Adding YY - 1
                                // years gives the year 2000 + YY, then the day number minus 1 is
                                // added in days, then the hour and the minute.
                                DateTime gps_start = new DateTime(2001, 1, 1, new GregorianCalendar());
                                // The calendar of the invariant culture does the date arithmetic,
                                // so the result does not depend on the PC's culture settings.
                                System.Globalization.Calendar cal = CultureInfo.InvariantCulture.Calendar;
                                XmlDocument fixdoc = new XmlDocument { XmlResolver = null };
                                // The per-logger schedule written by the expansion is the file
                                // that is uploaded.
                                fixdoc.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsFixSchedule" + loggerID + ".xml");
                                dayIndex = 0;
                                // Fixes are packed in file order, 15 to a block, regardless of
                                // which day entry they come from.
                                while (dayIndex < fixdoc.DocumentElement.ChildNodes.Count)
                                {
                                    // Child 0 is the YearJulianDay, so the fix times start at
                                    // child 1.
                                    for (fixIndex = 1; fixIndex < fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count; fixIndex++)
                                    {
                                        // For YearJulianDay "24060", 23 years and 59 days are
                                        // added to gps_start, giving day 60 of year 24. HourMin
                                        // must hold the hour at characters 0 and 1 and the minute
                                        // at 3 and 4, as in "06:30".
                                        d = cal.AddYears(gps_start, Convert.ToInt16(fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(0, 2)) - 1);
                                        d = cal.AddDays(d, Convert.ToInt16(fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].ChildNodes[0].Value.Substring(2, 3)) - 1);
                                        d = cal.AddHours(d, Convert.ToInt16(fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value.Substring(0, 2)));
                                        d = cal.AddMinutes(d, Convert.ToInt16(fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes[fixIndex].ChildNodes[0].Value.Substring(3, 2)));

                                        // The same zone shift as the VHF hours and the clock is
                                        // applied to every fix. Code 7 adds 7 hours, so 06:30
                                        // becomes 13:30, and a shift past midnight moves the date.
                                        if (zoneCode > 50)
                                        {
                                            d = cal.AddHours(d, -1 * (zoneCode - 50));
                                        }
                                        else
                                        {
                                            d = cal.AddHours(d, zoneCode);
                                        }
                                        // fixLine becomes nine digits: the year, the three-digit
                                        // day, the hour and the minute. A year above 25 has 25
                                        // taken off, so 30 becomes "05". Year 24, day 60 and 13:30
                                        // give "240601330".
                                        fixLine = Convert.ToString(d.Year).Substring(2, 2);
                                        if (Convert.ToInt16(fixLine) > 25)
                                        {
                                            day = Convert.ToInt16(fixLine) - 25;
                                            fixLine = day.ToString("00");
                                        }
                                        fixLine += d.DayOfYear.ToString("000");
                                        fixLine += d.Hour.ToString("00");
                                        fixLine += d.Minute.ToString("00");
                                        // The first byte joins the two year digits with the first
                                        // day digit, and the other two day digits, the hour and
                                        // the minute follow. "240601330" gives 240, 60, 13 and 30.
                                        // With the year at most 25 and the first day digit at most
                                        // 3, the first byte is at most 253 and fits in a byte.
                                        b[blockIndex * 4] = Convert.ToByte(fixLine.Substring(0, 3));
                                        b[blockIndex * 4 + 1] = Convert.ToByte(fixLine.Substring(3, 2));
                                        b[blockIndex * 4 + 2] = Convert.ToByte(fixLine.Substring(5, 2));
                                        b[blockIndex * 4 + 3] = Convert.ToByte(fixLine.Substring(7, 2));

                                        // blockSum adds the four bytes of each fix. Sixty bytes of
                                        // at most 255 sum to at most 15300, so the high byte,
                                        // blockSum / 256, still fits in a byte.
                                        blockSum = blockSum + b[blockIndex * 4] + b[blockIndex * 4 + 1] + b[blockIndex * 4 + 2] + b[blockIndex * 4 + 3];

                                        blockIndex++;
                                        // A block holds 15 fixes, which is 60 data bytes. When the
                                        // 15th fix is stored, the block is sent with its checksum.
                                        // Fixes left over after the last full block are sent in
                                        // one more block after the loop.
                                        if (blockIndex > 14)
                                        {
                                            // blockIndex wraps to 0 for the next block before the
                                            // full block is sent.
                                            blockIndex = 0;

                                            // The checksum goes high byte into place 60 and low
                                            // byte into 61. A sum of 3000 gives 11 and 184.
                                            b[61] = Convert.ToByte(blockSum % 256);
                                            b[60] = Convert.ToByte(blockSum / 256);
                                            b[62] = 0;
                                            b[63] = 0;

                                            try
                                            {
                                                // The whole 64-byte block goes out in one write. The
                                                // logger answers with the checksum, high byte first,
                                                // and the answer must equal blockSum.
                                                gpsCom.Write(b, 0, 64);
                                                n = gpsCom.ReadByte();
                                                echoSum = n * 256;
                                                n = gpsCom.ReadByte();
                                                echoSum = echoSum + n;
                                                if (blockSum != echoSum)
                                                {
                                                    MessageBox.Show("Error in Programming Gps Logger!", "Unknown Error");
                                                    uploaded = false;
                                                    // Setting fixIndex and dayIndex to their counts,
                                                    // together with break, ends both loops. The break
                                                    // leaves the fix loop, and the dayIndex++ below then
                                                    // carries the while test past its end.
                                                    fixIndex = fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count;
                                                    dayIndex = fixdoc.DocumentElement.ChildNodes.Count;
                                                    gpsCom.Close();
                                                    labelProgress.Text = "";
                                                    status.Visible = false;
                                                    break;
                                                }
                                                // The sum restarts only after an acknowledged block.
                                                blockSum = 0;
                                            }
                                            catch (TimeoutException)
                                            {
                                                // A timeout on the block write or its checksum reply
                                                // ends the upload the same way as a wrong checksum.
                                                MessageBox.Show("Error in Programming Gps Logger!", "Timeout Error");
                                                uploaded = false;
                                                fixIndex = fixdoc.DocumentElement.ChildNodes[dayIndex].ChildNodes.Count;
                                                dayIndex = fixdoc.DocumentElement.ChildNodes.Count;
                                                gpsCom.Close();
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                break;
                                            }
                                        }

                                    }
                                    // advance counts day entries and triggers a progress update
                                    // every 50 of them.
                                    dayIndex++;
                                    advance++;
                                    if (advance == 50)
                                    {
                                        advance = 0;
                                        labelProgress.Text = "Uploading Fixes to Gps Logger " + loggerID;
                                        labelProgress.Visible = true;
                                        progressBar.Visible = true;
                                        this.Refresh();
                                        if (progressBar.Value < 100) progressBar.PerformStep();
                                        if (progressBar.Value >= 100) progressBar.Value = 0;
                                    }
                                }

                                // The fixes left over after the last full block go out in one
                                // more block, its unused places filled with 0x45 as in the
                                // closing block below.
                                if (uploaded == true && blockIndex > 0)
                                {
                                    // Padding starts at the first unused place. With 6 fixes
                                    // stored, bytes 24 to 59 get 0x45, and each padding byte is
                                    // added to the checksum.
                                    for (fixIndex = blockIndex * 4; fixIndex < 60; fixIndex++)
                                    {
                                        b[fixIndex] = 0x45;
                                        blockSum += 0x45;
                                    }
                                    b[61] = Convert.ToByte(blockSum % 256);
                                    b[60] = Convert.ToByte(blockSum / 256);
                                    b[62] = 0;
                                    b[63] = 0;
                                    try
                                    {
                                        // The leftover block is acknowledged the same way, by its
                                        // checksum high byte then low byte.
                                        gpsCom.Write(b, 0, 64);
                                        echoSum = gpsCom.ReadByte() * 256;
                                        echoSum += gpsCom.ReadByte();
                                        if (blockSum != echoSum)
                                        {
                                            MessageBox.Show("Error in Programming Gps Logger!", "Unknown Error");
                                            uploaded = false;
                                            gpsCom.Close();
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        MessageBox.Show("Error in Programming Gps Logger!", "Timeout Error");
                                        uploaded = false;
                                        gpsCom.Close();
                                        labelProgress.Text = "";
                                        status.Visible = false;
                                    }
                                }

                                // The closing block and the clock are skipped once any block has
                                // failed.
                                if (uploaded == true)
                                {
                                    try
                                    {
                                        // The closing block is 60 bytes of 0x45 with checksum
                                        // bytes 16 and 44, because 16 × 256 + 44 = 4140 = 60 × 69,
                                        // the sum of those bytes.
                                        for (blockIndex = 0; blockIndex < 60; blockIndex++)
                                        {
                                            b[blockIndex] = 0x45;
                                        }
                                        b[60] = 16;
                                        b[61] = 44;
                                        b[62] = 0;
                                        b[63] = 0;

                                        gpsCom.Write(b, 0, 64);
                                        // Two reply bytes are read, and only the second is tested
                                        // for 81.
                                        n = gpsCom.ReadByte();
                                        n = gpsCom.ReadByte();
                                        // The clock step below is the same as in the W501 path,
                                        // except that the first echo byte must equal the year,
                                        // with no extra byte skipped.
                                        if (n == 81)
                                        {
                                            // Device time is the PC's current time shifted by the
                                            // zone code, as for the fixes.
                                            if (zoneCode > 50)
                                            {
                                                d = DateTime.Now.AddHours(-1 * (zoneCode - 50));
                                            }
                                            else
                                            {
                                                d = DateTime.Now.AddHours(zoneCode);
                                            }
                                            try
                                            {
                                                // The five clock bytes are the year's last two
                                                // digits, the day of the year as high and low bytes,
                                                // the hour and the minute.
                                                b[0] = Convert.ToByte(Convert.ToString(d.Year).Substring(2, 2));
                                                day = Convert.ToInt16(d.DayOfYear);
                                                b[1] = Convert.ToByte(day / 256);
                                                b[2] = Convert.ToByte(day % 256);
                                                b[3] = Convert.ToByte(d.Hour);
                                                b[4] = Convert.ToByte(d.Minute);

                                                gpsCom.Write(b, 0, 5);

                                                if (gpsCom.ReadByte() == b[0])
                                                {
                                                    // C# evaluates the operands left to right, so the
                                                    // first byte read is the high day byte and the
                                                    // second the low one.
                                                    if ((gpsCom.ReadByte() * 256 + gpsCom.ReadByte()) == (b[1] * 256 + b[2]))
                                                    {
                                                        if (gpsCom.ReadByte() == b[3])
                                                        {
                                                            if (gpsCom.ReadByte() == b[4])
                                                            {
                                                                // "T" follows the matched clock echo, and no reply
                                                                // to it is read.
                                                                gpsCom.Write("T");

                                                                // The VHF message uses the local, unshifted hours,
                                                                // inclusive at both ends, and on and off both at 0
                                                                // means always on, as in the W501 path.
                                                                if (DateTime.Now.Hour >= vhfOnHour && DateTime.Now.Hour <= vhfOffHour)
                                                                {
                                                                    vhfMessage = "Once the Logger is done initializing, the vhf signal will beep at 50ppm.";
                                                                }
                                                                else
                                                                {
                                                                    vhfMessage = "The vhf signal will not beep this hour. It is scheduled to beep from " + vhfOnHour.ToString() + " hours until " + vhfOffHour.ToString() + " hours.";
                                                                }
                                                                if (vhfOnHour == 0 && vhfOffHour == 0)
                                                                {
                                                                    vhfMessage = "Once the Logger is done initializing, the vhf signal will beep at 50ppm.";
                                                                }
                                                                // On success the port is closed before the logger
                                                                // list is updated.
                                                                Console.Beep();
                                                                MessageBox.Show("Gps Logger " + loggerID + " Programming Complete! " + vhfMessage, "Upload Successful");
                                                                gpsCom.Close();
                                                                labelProgress.Text = "";
                                                                status.Visible = false;
                                                                // The ID is added to GpsLoggerList.xml only when no
                                                                // entry's text equals it, and the file is saved only
                                                                // in that case.
                                                                XmlDocument gpsList = new XmlDocument { XmlResolver = null };
                                                                gpsList.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml");
                                                                for (dayIndex = 0; dayIndex < gpsList.DocumentElement.ChildNodes.Count; dayIndex++)
                                                                {
                                                                    if (gpsList.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].Value == loggerID)
                                                                    {
                                                                        listed = true;
                                                                    }
                                                                }
                                                                if (!listed)
                                                                {
                                                                    XmlElement gpsListElement = gpsList.CreateElement("LoggerID");
                                                                    gpsListElement.InnerText = loggerID;
                                                                    gpsList.DocumentElement.AppendChild(gpsListElement);
                                                                    gpsList.Save("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml");
                                                                }

                                                                // The combo is refilled from the saved list, so a
                                                                // newly programmed ID appears in it.
                                                                gpsCollarID.Items.Clear();
                                                                XmlDocument loggerlist = new XmlDocument { XmlResolver = null };
                                                                loggerlist.Load("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml");
                                                                for (dayIndex = 0; dayIndex < loggerlist.DocumentElement.ChildNodes.Count; dayIndex++)
                                                                {
                                                                    gpsCollarID.Items.Add(loggerlist.DocumentElement.ChildNodes[dayIndex].ChildNodes[0].Value);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The minute echo did not match.
                                                                MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                                labelProgress.Text = "";
                                                                status.Visible = false;
                                                                gpsCom.Close();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The hour echo did not match.
                                                            MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                            labelProgress.Text = "";
                                                            status.Visible = false;
                                                            gpsCom.Close();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The rebuilt day echo did not match.
                                                        MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                        labelProgress.Text = "";
                                                        status.Visible = false;
                                                        gpsCom.Close();
                                                    }
                                                }
                                                else
                                                {
                                                    // The first echo byte was not the year.
                                                    MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                    labelProgress.Text = "";
                                                    status.Visible = false;
                                                    gpsCom.Close();
                                                }
                                            }
                                            catch (TimeoutException)
                                            {
                                                // A timeout during the clock exchange.
                                                MessageBox.Show("Error in Programming Gps Logger!", "Clock Error");
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                gpsCom.Close();
                                            }
                                        }
                                        // Any second reply byte other than 81 ends here. After the
                                        // success path n still holds 81, so this block does not
                                        // run then.
                                        if (n != 81)
                                        {
                                            MessageBox.Show("Error in Programming Gps Logger!", "Upload Error");
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            gpsCom.Close();
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // A timeout while sending the closing block or reading its
                                        // reply.
                                        MessageBox.Show("Error in Programming Gps Logger!", "Timeout Error");
                                        labelProgress.Text = "";
                                        status.Visible = false;
                                        gpsCom.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                // This check runs after every W500 outcome, including when no port was used. While
                // opengpscom is true, gpsCom is closed, the flag is cleared and the stop message
                // is shown.
                if (opengpscom == true)
                {
                    gpsCom.Close();
                    opengpscom = false;
                    MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
                }
            }
        }
    }
}
