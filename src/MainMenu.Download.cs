/*
 * Downloads position records from a GPS logger over a serial port, with one branch for the W501
 * model and one for the W500. Each branch asks a dialog for an output format, opens the chosen
 * port and polls the logger with one-character commands, turning the reply or a count of timeouts
 * into an outcome code in pollResult. Format 3 copies 64-byte blocks into comma-separated dump
 * text. The other formats request blocks and decode two 30-byte records per block into CSV lines
 * and, in format 2, KML placemarks. Decoding state sits in locals shared across loop passes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanriMex;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Globalization;

namespace LanriMex
{
    /// <summary>
    /// Main Menu for the Gps Logger Dumpster.
    /// </summary>
    public partial class MainMenu : System.Windows.Forms.Form
    {
        #region GPSLOGGERDUMP
        /// <summary>
        /// Runs the whole exchange on the UI thread. Every read blocks, so the loops call Refresh
        /// or DoEvents to keep the form painted. The product model text picks the branch, and any
        /// model other than W501 or W500 returns before the dialog is shown. Each branch closes its
        /// own files and port when a download ends, times out or is refused. The check at the end
        /// of the method closes the port again while opengpscom is still set.
        /// </summary>
        private void DownloadData_Click(object sender, System.EventArgs e) {

            // i is the byte index while a block is read and the field index while a record is
            // parsed; j numbers the record inside a block, 1 or 2. recordLength and blockSize are
            // set to 30 and 60 just before the request-download loop. recordStart is 0 or 30, so
            // one index formula serves both records of a block.
            int i, j, blockRequestMode, recordLength, blockSize, recordStart;
            // pollResult is both a timeout counter and an outcome code. Values below a loop's
            // limit count unanswered polls, and fixed larger values, set when a reply arrives, end
            // the loop and select the message after it. It starts at 0 so each counting loop gets
            // its full number of tries.
            int pollResult = 0;
            int replyChar;
            // KmlText carries the KML header, one placemark at a time and the closing tags. A
            // placemark is opened at the status field of a record whose status byte is 192. It is
            // finished and written at the longitude field, and in format 2 only.
            string KmlText;
            // finished ends the block loops. It is set by the end marker or by the first timeout,
            // and the timeout handlers test it first, so the data files and the port are closed
            // once.
            bool finished = false;
            string TempString;
            // recordLines gathers the CSV text of one block in the request-download path. It
            // restarts empty for every block and is written after the block's second record.
            string recordLines;
            // dateString holds the offset-corrected time as a two-digit year, a three-digit day of
            // year and a two-digit hour. That is seven characters in all, which Substring(0, 2),
            // (2, 3) and (5, 2) split again.
            string dateString;
            // rawString is the W501 dump's raw copy of one block: every byte as a decimal number
            // followed by a comma.
            string rawString;
            // loggerId is filled only by the request exchange. The format 3 dumps never read it,
            // so their messages show an empty id.
            string loggerId = "";
            // timeOffset is the whole-hour offset sent after 'R'. It is subtracted from every
            // record's hour before its line is written, and it stays 0 in the format 3 dumps.
            int timeOffset = 0;
            byte dataByte;
            int count = 0;
            int blockCount = 0;
            // data holds one block with its first byte at index 1, so byte numbers and indices
            // match. The code here uses indices 1 to 64 and rewrites them for each block.
            int[] data = new int [412];
            // fixStatus is the one-character code for the status byte of the record being parsed.
            // It is set at field 5, then read by the later fields to decide whether a 255 byte
            // counts as 0. After field 30 it decides whether a line is written.
            string fixStatus = "";
            // format comes from the dialog. 3 selects the block dump, 1 writes coordinates with
            // hemisphere letters, and 2 writes signed decimal degrees and KML placemarks.
            int format;

            // These keep the parts of a four-byte float while its bytes arrive: expHigh and lHemi
            // from the first byte, expLowBit and lMant from the second, lMant2 from the third and
            // lMant3 from the fourth. Latitude and longitude share them. Latitude must therefore
            // be built at its fourth byte, before the longitude bytes overwrite the parts.
            float expHigh = 0, expLowBit = 0, lMant = 0, lMant2 = 0, lMant3 = 0;
            float realLat, realLong;
            // degr is the whole-degree part. Convert.ToInt16 throws OverflowException when the
            // rebuilt float is infinite or larger than a short can hold, as it is when all four
            // bytes are 255.
            int degr;
            // lHemi is the float's sign bit kept apart, 0 or 128. Depending on path and format,
            // 128 writes '-', 'S' or 'W' and 0 writes '+', 'N' or 'E'.
            byte lHemi = 0;
            // LatStr and LongStr repeat the format 2 coordinates for the KML point. Only a minus
            // sign is copied into them, so a positive value carries no sign there.
            string LatStr = "";
            string LongStr = "";

            // The dialog is created before the model check. Both model branches show it, and each
            // disposes it whether the user accepts or cancels.
            Download downloadDialog = new Download(false);

            // formatFineW501 and formatFineW500 start true and can be cleared only by the first
            // record parsed in a request download. foundDp records that this first record has been
            // seen. Together they choose between the two completion messages.
            bool formatFineW501 = true;
            bool foundDp = false;
            bool formatFineW500 = true;
            // productModel is read once from the form. The comparisons below are exact,
            // case-sensitive string matches.
            string productModel = ProductModel.Text;

            // W501: format 3 polls with 'Q' and dumps raw blocks to two files, and the other
            // formats poll with 'C', request blocks and decode them.
            if (productModel == "W501") {
                if (downloadDialog.ShowDialog(this) == DialogResult.OK) {
                    blockCount = 1;
                    // The format is read before Dispose frees the dialog. After this only the
                    // local copy is used.
                    format = downloadDialog.GetFormat();
                    downloadDialog.Dispose();

                    // An empty port name only shows a message. Nothing is opened, and control
                    // falls through to the opengpscom check at the end of the method.
                    if (SerPort.Text == "") {
                        MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
                    }
                    else {
                        // The port runs at 57600 baud with SerialPort's default framing of eight
                        // data bits, no parity and one stop bit, with DTR and RTS low and no
                        // handshaking. The 500 ms timeouts make every unanswered poll cost half a
                        // second. They are raised once block transfers begin.
                        gpsCom = new SerialPort(SerPort.Text, 57600);
                        gpsCom.ReadTimeout = 500;
                        gpsCom.WriteTimeout = 500;
                        gpsCom.DtrEnable = false;
                        gpsCom.RtsEnable = false;
                        gpsCom.Handshake = Handshake.None;
                        status.Visible = true;
                        progressBar.Value = 0;
                        replyChar = 0;
                        // When OpenPort returns false, status is hidden and the method returns at
                        // once, so the opengpscom check at its end does not run.
                        if (!OpenPort(gpsCom)) {
                            status.Visible = false;
                            return;
                        }

                        status.Visible = true;
                        progressBar.Value = 0;
                        // Format 3 skips the id exchange: no time offset or logger id is read, and
                        // bytes are turned into text as they arrive.
                        if (format == 3) {
                            // Each timed-out 'Q' raises pollResult by one, so 125 misses, about
                            // 62.5 seconds at 500 ms each, end polling. A reply other than 'Q'
                            // polls again without counting. A 'Q' echo sets 126, which leaves the
                            // loop at once.
                            while (pollResult < 125)
                            {
                                try
                                {
                                    gpsCom.Write("Q");
                                    replyChar = gpsCom.ReadChar();
                                    if (replyChar == 'Q')
                                    {
                                        pollResult = 126;
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    pollResult++;
                                    // The prompt shows while polls go unanswered. The bar steps on
                                    // each timeout and is reset to 0 once it reaches 100, so it
                                    // shows activity rather than progress. The same pattern recurs
                                    // once per block in the download loops.
                                    labelProgress.Text = "Swipe magnet to begin.";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                }
                            }

                            // Only timeouts reach 125. The port is closed and the status area
                            // hidden, and no files have been created yet.
                            if (pollResult == 125) {
                                MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }

                            if (pollResult == 126)
                            {
                                // Once the logger has echoed, reads and writes get 5 seconds each.
                                // A longer gap while a block is read ends the dump through the
                                // timeout handler below.
                                gpsCom.ReadTimeout = 5000;
                                gpsCom.WriteTimeout = 5000;

                                #region Dump

                                // File names use day of year, the unpadded hour and a two-digit
                                // minute: day 45 at 9:05 gives "Dump45-905.txt". The false
                                // argument overwrites a file of the same name. The folder must
                                // already exist, because StreamWriter does not create directories
                                // and throws DirectoryNotFoundException.
                                StreamWriter DataDump = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "Dump" + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, ASCIIEncoding.ASCII);
                                // The raw file has the same timestamp as the data file, with
                                // 'DumpRaw' in place of 'Dump'. A second dump started in the same
                                // minute therefore overwrites both together.
                                StreamWriter RawDataDump = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "DumpRaw" + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, ASCIIEncoding.ASCII);

                                // finished ends the block loop. It is set by the end marker or by a
                                // timeout.
                                while (!finished)
                                {
                                    // The label and bar are updated once per block. Refresh
                                    // repaints them because the loop keeps the UI thread from
                                    // handling paint messages.
                                    labelProgress.Text = "Downloading Blocks from Gps Logger ";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }

                                    try
                                    {
                                        // Both strings restart empty for each block and are
                                        // appended to their files once all 64 bytes have been read
                                        // and parsed.
                                        TempString = "";
                                        rawString = "";

                                        // Reads exactly 64 bytes, indices 1 to 64, and parses each
                                        // as soon as it arrives, so a field may look back at
                                        // earlier bytes of the block but never ahead. A read that
                                        // times out leaves the block half parsed, and its text is
                                        // never written.
                                        for (i = 1; i < 65; i++)
                                        {
                                            data[i] = 0;
                                            data[i] = gpsCom.ReadByte();
                                            // dataByte is the value used for text, while data
                                            // keeps the int so that later bytes of the record can
                                            // test earlier ones.
                                            dataByte = System.Convert.ToByte(data[i]);
                                            rawString += System.Convert.ToString(dataByte) + ",";

                                            // A dump block holds two 32-byte records, bytes 1 to
                                            // 32 and 33 to 64. A record whose status byte (5 or
                                            // 37) reads 254 produces no text for the fields tested
                                            // against it. Bytes 1 to 4 arrive before it, so they
                                            // are tested on the record's own byte 1 (or 33),
                                            // which is 254 too in the end block.
                                            if ((i == 1 && data[1] != 254) || (i == 33 && data[33] != 254))
                                            {
                                                // Byte 1 packs two values. Its tens plus 25 become
                                                // the year field, and its units, after a comma, join
                                                // the two digits of byte 2. Byte 1 = 0 and byte 2 =
                                                // 45 give '25,0' and '45,', which read as year field
                                                // 25 and day 045.
                                                TempString += System.Convert.ToString(dataByte / 10 + 25) + "," + System.Convert.ToString(dataByte % 10);
                                            }
                                            if ((i == 2 && data[1] != 254) || (i == 34 && data[33] != 254))
                                            {
                                                // Bytes 2 to 4 pad to two digits, so 7 is written
                                                // '07'. The padding matters most for byte 2, whose
                                                // digits complete the three-digit day begun by byte
                                                // 1.
                                                if (dataByte < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(dataByte) + ",";
                                            }
                                            if ((i == 3 && data[1] != 254) || (i == 35 && data[33] != 254))
                                            {
                                                if (dataByte < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(dataByte) + ",";
                                            }
                                            if ((i == 4 && data[1] != 254) || (i == 36 && data[33] != 254))
                                            {
                                                if (dataByte < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(dataByte) + ",";
                                            }

                                            // The status byte maps 192 to 2, 208 to 1, 224 to 0,
                                            // 240 to 4, 241 to 5 and 255 to 3. Any other value
                                            // adds nothing, not even the comma, so every later
                                            // column of that record moves one place left.
                                            if ((i == 5 && data[5] != 254) || (i == 37 && data[37] != 254)) {
                                                if (dataByte == 192) { TempString += ("2" + ","); }
                                                if (dataByte == 208) { TempString += ("1" + ","); }
                                                if (dataByte == 224) { TempString += ("0" + ","); }
                                                if (dataByte == 240) { TempString += ("4" + ","); }
                                                if (dataByte == 241) { TempString += ("5" + ","); }
                                                if (dataByte == 255) { TempString += ("3" + ","); }
                                            }
                                            if ((i == 6 && data[5] != 254) || (i == 38 && data[37] != 254))
                                            {
                                                // Bytes 6 and 7 are written as plain two-digit
                                                // numbers. In this dump byte 7 gets no sign, unlike
                                                // in the request-download path.
                                                if (dataByte < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(dataByte) + ",";
                                            }
                                            if ((i == 7 && data[5] != 254) || (i == 39 && data[37] != 254))
                                            {
                                                if (dataByte < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(dataByte) + ",";
                                            }
                                            // Byte 8 prints nothing on its own. At byte 9 it is
                                            // joined as the high byte, so 1 and 44 give 300,
                                            // written without padding.
                                            if ((i == 9 && data[5] != 254) || (i == 41 && data[37] != 254))
                                            {
                                                TempString += System.Convert.ToString(data[i - 1] * 256 + data[i]) + ",";
                                            }
                                            // Bytes 10 to 12 only store float parts. They run
                                            // whatever the status byte, and their value reaches
                                            // the text at byte 13. A 255 survives only when the
                                            // status byte i - 5 back, byte 5 or 37, is 192;
                                            // otherwise it becomes 0 before it is used.
                                            if ((i == 10) || (i == 42))
                                            {
                                                if (data[i] == 255 && data[i - 5] != 192) { data[i] = 0; }
                                                expHigh = data[i] & 127;
                                                // The sign bit goes to lHemi and not into expHigh,
                                                // so the rebuilt value is never negative and the
                                                // sign is written as text.
                                                lHemi = System.Convert.ToByte(data[i] & 128);
                                            }
                                            if ((i == 11) || (i == 43))
                                            {
                                                // expLowBit keeps bit 7 in place, as 0 or 128, and
                                                // lMant keeps the top seven fraction bits.
                                                if (data[i] == 255 && data[i - 6] != 192) { data[i] = 0; }
                                                expLowBit = data[i] & 128;
                                                lMant = data[i] & 127;
                                            }
                                            if ((i == 12) || (i == 44))
                                            {
                                                if (data[i] == 255 && data[i - 7] != 192) { data[i] = 0; }
                                                // lMant2 is the middle fraction byte, and i - 7
                                                // again points at the record's status byte.
                                                lMant2 = data[i];
                                            }
                                            if ((i == 13 && data[5] != 254) || (i == 45 && data[37] != 254))
                                            {
                                                // The try keeps a failed conversion inside this
                                                // field. Four 255 bytes in a status 192 record
                                                // rebuild a value beyond float range, which becomes
                                                // infinity, and Convert.ToInt16 then throws
                                                // OverflowException. The catch writes only the
                                                // comma.
                                                try
                                                {
                                                    if (data[i] == 255 && data[i - 8] != 192) { data[i] = 0; }
                                                    lMant3 = data[i];
                                                    // Rebuilds a number from four bytes in the IEEE 754
                                                    // single-precision layout, high byte first. Bit 7 of
                                                    // byte 10 is the sign, kept in lHemi and not applied
                                                    // here. The 8-bit exponent is the low 7 bits of byte
                                                    // 10 doubled plus bit 7 of byte 11; expLowBit is 0 or
                                                    // 128, so expLowBit/128 adds 0 or 1. The bias is 127. The
                                                    // 23-bit fraction is the low 7 bits of byte 11
                                                    // followed by bytes 12 and 13. Example: bytes 76,
                                                    // 44, 206, 72 give exponent 152 - 127 = 25 and 2^25
                                                    // times about 1.350045, which is 45300000. There is
                                                    // no zero case, so four zero bytes give 2^-127,
                                                    // about 5.9e-39, not 0.
                                                    realLat = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                    // Dividing by one million gives degrees with minutes
                                                    // after the point. 45300000 becomes 45.3, which the
                                                    // next lines read as 45 degrees and 30 minutes.
                                                    realLat = realLat / 1000000;
                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                    // The fraction times 100 gives minutes, and dividing
                                                    // by 60 turns them into a fraction of a degree.
                                                    // Adding degr back gives decimal degrees, so 45.3
                                                    // becomes about 45.5. Float rounding can move the
                                                    // last of the six written digits.
                                                    realLat = ((System.Math.Abs(realLat) - degr) * 100) / 60;
                                                    realLat = realLat + degr;
                                                    // degr is taken again from the decimal value. The
                                                    // count below keeps six decimal places, floored
                                                    // rather than rounded.
                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                    // A value that is 0 at six decimals, such as the
                                                    // tiny number from four zero bytes, gets '0' instead
                                                    // of a sign so the column keeps its width. '0', '0',
                                                    // '0.' and '000000' give '000.000000'.
                                                    if ((System.Convert.ToInt32(realLat * 1000000)==0))
                                                    {
                                                        TempString += "0";
                                                    }else{
                                                        if (lHemi == 128) { TempString += "-"; }
                                                        if (lHemi == 0) { TempString += "+"; }
                                                    }
                                                    // Latitude degrees pad to two digits, so a value of
                                                    // 5.5 prints as '+05.500000'.
                                                    if (degr < 10) { TempString += "0"; }
                                                    TempString += degr.ToString() + ".";
                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLat) - degr) * 1000000));
                                                    // These tests pad count to six digits. 1234 gets two
                                                    // zeros and is written '001234'.
                                                    if (count < 100000) { TempString += "0"; }
                                                    if (count < 10000) { TempString += "0"; }
                                                    if (count < 1000) { TempString += "0"; }
                                                    if (count < 100) { TempString += "0"; }
                                                    if (count < 10) { TempString += "0"; }
                                                    TempString += count.ToString() + ",";
                                                }
                                                catch (Exception)
                                                {
                                                    // A failed conversion leaves only the comma, so the
                                                    // latitude column is present but empty.
                                                    TempString += ",";
                                                }
                                            }
                                            // Bytes 14 to 17 hold the longitude float with the
                                            // same layout and the same 255 rule, with i - 9 to i -
                                            // 12 pointing back at the status byte.
                                            if ((i == 14) || (i == 46))
                                            {
                                                if (data[i] == 255 && data[i - 9] != 192) { data[i] = 0; }
                                                expHigh = data[i] & 127;
                                                lHemi = System.Convert.ToByte(data[i] & 128);
                                            }
                                            if ((i == 15) || (i == 47))
                                            {
                                                if (data[i] == 255 && data[i - 10] != 192) { data[i] = 0; }
                                                expLowBit = data[i] & 128;
                                                lMant = data[i] & 127;
                                            }
                                            if ((i == 16) || (i == 48))
                                            {
                                                if (data[i] == 255 && data[i - 11] != 192) { data[i] = 0; }
                                                lMant2 = data[i];
                                            }
                                            if ((i == 17 && data[5] != 254) || (i == 49 && data[37] != 254))
                                            {
                                                try
                                                {
                                                    if (data[i] == 255 && data[i - 12] != 192) { data[i] = 0; }
                                                    lMant3 = data[i];

                                                    // Longitude is rebuilt and converted exactly as
                                                    // latitude is at byte 13, inside its own try.
                                                    realLong = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                    realLong = realLong / 1000000;
                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                    realLong = ((System.Math.Abs(realLong) - degr) * 100) / 60;
                                                    realLong = realLong + degr;
                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                    if ((System.Convert.ToInt32(realLong * 1000000) == 0))
                                                    {
                                                        TempString += "0";
                                                    }
                                                    else
                                                    {
                                                        if (lHemi == 128) { TempString += "-"; }
                                                        if (lHemi == 0) { TempString += "+"; }
                                                    }
                                                    // Longitude degrees pad to three digits, so 7.25
                                                    // prints as '+007.250000'.
                                                    if (degr < 100) {TempString += "0";}
                                                    if (degr < 10) { TempString += "0"; }
                                                    TempString += degr.ToString() + ".";
                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLong) - degr) * 1000000));
                                                    if (count < 100000){TempString += "0";}
                                                    if (count < 10000){TempString += "0";}
                                                    if (count < 1000){TempString += "0";}
                                                    if (count < 100){TempString += "0";}
                                                    if (count < 10){TempString += "0";}
                                                    TempString += count.ToString() + ",";
                                                }
                                                catch (Exception){TempString += ",";}
                                            }
                                            // Byte 18 pads to three digits, byte 19 to two and
                                            // byte 20 to three, and byte 21 is written unpadded.
                                            // For each, a 255 becomes 0 unless the status byte is
                                            // 192.
                                            if ((i == 18) || (i == 50))
                                            {
                                                if (data[i] == 255 && data[i - 13] != 192) { data[i] = 0; }
                                                if (data[i] < 100) { TempString += "0"; }
                                                if (data[i] < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(data[i]) + ",";
                                            }
                                            if ((i == 19) || (i == 51))
                                            {
                                                if (data[i] == 255 && data[i - 14] != 192) { data[i] = 0; }
                                                if (data[i] < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(data[i]) + ",";
                                            }
                                            if ((i == 20) || (i == 52))
                                            {
                                                if (data[i] == 255 && data[i - 15] != 192) { data[i] = 0; }
                                                if (data[i] < 100) { TempString += "0"; }
                                                if (data[i] < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(data[i]) + ",";
                                            }
                                            if ((i == 21) || (i == 53))
                                            {
                                                if (data[i] == 255 && data[i - 16] != 192) { data[i] = 0; }
                                                TempString += System.Convert.ToString(data[i]) + ",";
                                            }

                                            // Bytes 22 and 23 form one 16-bit number, high byte
                                            // first. Both are forced to 0 unless the status byte
                                            // is 192, so other records show '0000'. Byte 23 pads
                                            // the number to four digits: 2 and 10 give 522,
                                            // written '0522'.
                                            if ((i == 22) || (i == 54))
                                            {
                                                if (data[i-17] != 192) { data[i] = 0; }
                                                count = data[i] * 256;
                                            }
                                            if ((i == 23) || (i == 55))
                                            {
                                                if (data[i - 18] != 192) { data[i] = 0; }
                                                count += data[i];
                                                if (count < 1000) { TempString += "0"; }
                                                if (count < 100) { TempString += "0"; }
                                                if (count < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(count) + ",";
                                            }
                                            // Bytes 25 to 32 and 57 to 64 are copied as plain
                                            // numbers. The line break after byte 32 or 64 ends a
                                            // record's text line in both files. Bytes 24 and 56
                                            // are not written.
                                            if ((i > 24 && i < 33) || (i > 56))
                                            {
                                                if (data[5] != 254)
                                                {
                                                    TempString += System.Convert.ToString(dataByte) + ",";
                                                    if (i == 32 || i == 64) { TempString += "\r\n"; rawString += "\r\n"; }
                                                }
                                            }
                                        }
                                        // Three 254 bytes at 58 to 60 mark the last block. The
                                        // message and port close come before this block's text is
                                        // written, and the message names the data file through its
                                        // FileStream. This path never sets foundDp, so the
                                        // completion text with the file path is the one shown.
                                        if (data[60] == 254 && data[59] == 254 && data[58] == 254) {
                                            finished = true;
                                            if (!formatFineW501 && foundDp != false) {
                                                MessageBox.Show("Gps Logger " + loggerId + ", FYI the download chosen was not for the W501 model", "Download Complete");
                                            }else{
                                                MessageBox.Show("Gps Logger " + loggerId + ", Download Complete.\r\n\r\nYou can find your file in the location:\r\n" + ((FileStream)DataDump.BaseStream).Name, "Gps Download");
                                            }

                                            gpsCom.Close();
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                        }
                                        // Each block's text is appended as soon as the block is
                                        // parsed, the final block included.
                                        DataDump.Write(TempString);
                                        RawDataDump.Write(rawString);

                                        // A closing line break ends the data file, and Close
                                        // flushes and closes both writers. The loop then exits
                                        // because finished is set.
                                        if (finished)
                                        {
                                            DataDump.Write("\r\n");
                                            DataDump.Close();
                                            RawDataDump.Close();
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // Only the first failure reports and closes. Once finished is
                                        // set, the writers and the port are already closed.
                                        if (finished != true)
                                        {
                                            // Blocks written before the timeout stay in both
                                            // files, and the half-read block is dropped.
                                            MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                            DataDump.Close();
                                            RawDataDump.Close();
                                            finished = true;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            gpsCom.Close();
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                        else {
                            // blockRequestMode stays 2 in this branch, so the block request below
                            // sends five zeros rather than the padded blockCount.
                            blockRequestMode = 2;
                            // pollResult counts unanswered 'C' polls, 500 ms each, so about 5 s pass
                            // before "No Response". Each outcome is stored as 10 or more to leave
                            // the loop: 26 start download, 27 no data ('Z'), 28 logger id or
                            // request failed, 29 status hidden, 31 to 33 replies 'C', 'I' and 'H',
                            // 34 reply 'E'.
                            while (pollResult < 10)
                            {
                                try
                                {
                                    // Lets the form handle pending events between polls. If status
                                    // has been hidden by then, pollResult 29 ends polling. The rest of
                                    // this pass still runs, so a reply read in it can replace 29.
                                    Application.DoEvents();
                                    // A pass that sets 29 still sends 'C'. If that poll times out,
                                    // the catch raises 29 to 30, which later reports
                                    // 'Communication Attempt Ended'.
                                    if (!status.Visible) { pollResult = 29; }
                                    // Every pass sends 'C' and waits up to 500 ms for one
                                    // character. The reply is tested against each letter in turn.
                                    // 'C', 'I' and 'H' only store an outcome, while 'R' runs the
                                    // whole block request inside this pass.
                                    gpsCom.Write("C");
                                    replyChar = gpsCom.ReadChar();

                                    if (replyChar == 'C') { pollResult = 31; }
                                    if (replyChar == 'I') { pollResult = 32; }
                                    if (replyChar == 'H') { pollResult = 33; }
                                    if (replyChar == 'R')
                                    {
                                        #region Block Request

                                        // After 'R' the logger sends two time-offset digits, six
                                        // id characters and one more character. Pending output is
                                        // discarded, and the timeouts rise to 10 seconds for this
                                        // exchange.
                                        gpsCom.DiscardOutBuffer();
                                        gpsCom.ReadTimeout = 10000;
                                        gpsCom.WriteTimeout = 10000;
                                        labelProgress.Text = "Preparing to Download Blocks";
                                        labelProgress.Visible = true;
                                        progressBar.Visible = true;
                                        this.Refresh();
                                        if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                        if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                        try
                                        {
                                            // Each digit arrives as an ASCII character, so
                                            // subtracting 48 gives its value. Offsets above 50 are
                                            // negative: '53' gives 53, stored as -3, while '07'
                                            // stays 7.
                                            timeOffset = (gpsCom.ReadChar() - 48) * 10;
                                            timeOffset += gpsCom.ReadChar() - 48;
                                            if (timeOffset > 50) { timeOffset = -1 * (timeOffset - 50); }

                                            // Each id character becomes its distance from '0',
                                            // written as a number. '1' to '9' give single digits,
                                            // while a letter such as 'A' adds '17'.
                                            loggerId = System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            // pollResult 28 is stored before the last character is
                                            // checked. Any final character except 'M' therefore
                                            // leaves 28 unless a later branch replaces it.
                                            replyChar = gpsCom.ReadChar();
                                            pollResult = 28;

                                            if (replyChar == 'M')
                                            {
                                                if (blockRequestMode == 1)
                                                {
                                                    if (blockCount < 10000) { gpsCom.Write("0"); }
                                                    if (blockCount < 1000) { gpsCom.Write("0"); }
                                                    if (blockCount < 100) { gpsCom.Write("0"); }
                                                    if (blockCount < 10) { gpsCom.Write("0"); }
                                                    gpsCom.Write(System.Convert.ToString(blockCount));
                                                }
                                                if (blockRequestMode == 2)
                                                {
                                                    gpsCom.Write("0");
                                                    gpsCom.Write("0");
                                                    gpsCom.Write("0");
                                                    gpsCom.Write("0");
                                                    gpsCom.Write("0");
                                                }
                                                // 'B' ends the request, and pollResult 26 starts the
                                                // block download after the loop.
                                                gpsCom.Write("B");
                                                pollResult = 26;
                                            }
                                        }
                                        catch (TimeoutException)
                                        {
                                            // A timeout during the id exchange is caught here, so
                                            // it does not count as a missed poll and ends polling
                                            // with 28.
                                            pollResult = 28;
                                        }

                                        #endregion
                                    }

                                    // replyChar may now hold the character read after the logger
                                    // id rather than the poll reply. An 'R' reply followed by 'Z'
                                    // or 'E' in that position also reaches these branches and
                                    // replaces pollResult 28.
                                    if (replyChar == 'Z')
                                    {
                                        try
                                        {
                                            gpsCom.DiscardOutBuffer();
                                            // pollResult 27 reports that the logger holds no data once
                                            // the loop ends.
                                            gpsCom.ReadTimeout = 90000;
                                            gpsCom.WriteTimeout = 90000;
                                            // 27 makes the code after the loop report that no data
                                            // is stored and close the port.
                                            pollResult = 27;
                                        }
                                        catch (TimeoutException) {
                                            pollResult = 10;
                                        }
                                    }
                                    if (replyChar == 'E')
                                    {
                                        try
                                        {
                                            gpsCom.DiscardOutBuffer();
                                            gpsCom.ReadTimeout = 90000;
                                            gpsCom.WriteTimeout = 90000;
                                            // 34 is reported after the loop as an unknown
                                            // communication error.
                                            pollResult = 34;
                                        }
                                        catch (TimeoutException)
                                        {
                                            pollResult = 10;
                                        }
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    // Only timeouts raise the count, and after ten unanswered
                                    // polls pollResult reaches 10, which reports 'No Response'. A
                                    // reply that matches none of the letters leaves the count
                                    // unchanged and polls again.
                                    pollResult++;
                                    labelProgress.Text = "Swipe magnet to begin.";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                }
                            }
                            // pollResult holds a single value, so at most one of these branches
                            // runs. The value 29, from a hidden status area followed by an
                            // unmatched reply, has no branch and falls through to the opengpscom
                            // check.
                            if (pollResult == 10)
                            {
                                MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 34) {
                                MessageBox.Show("Unknown error during communication!", "Unknown Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                // opengpscom is cleared so the check at the end of the method does
                                // not close the port again and show a second message.
                                opengpscom = false;
                            }
                            if (pollResult == 31)
                            {
                                // The replies 'C', 'I' and 'H' each get their own text naming
                                // other software to use.
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                            }
                            if (pollResult == 32)
                            {
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Satellite Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                            }
                            if (pollResult == 33)
                            {
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                            }
                            // 30 comes only from a timeout after status was hidden, and the label
                            // and status area are left as they are.
                            if (pollResult == 30)
                            {
                                MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
                                gpsCom.Close();
                                opengpscom = false;
                            }
                            // 28 covers both a timeout during the id exchange and a final
                            // character other than 'M'.
                            if (pollResult == 28)
                            {
                                MessageBox.Show("Error in Logger ID!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                            }
                            if (pollResult == 27)
                            {
                                MessageBox.Show("No Data Stored in Gps Logger " + loggerId, "Download Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                                opengpscom = false;
                            }
                            // 26 means the request ending in 'B' was sent, and blocks are now read
                            // with 5-second timeouts.
                            if (pollResult == 26)
                            {
                                gpsCom.ReadTimeout = 5000;
                                gpsCom.WriteTimeout = 5000;

                                #region Download

                                // Each block has two 30-byte records, bytes 1 to 30 and 31 to 60.
                                // It is read together with four more bytes, 61 to 64, which this
                                // path does not parse.
                                recordLength = 30;
                                blockSize = 60;

                                // Data file name: "D", the logger id, "B", blockCount, "_", then
                                // day-hourminute. Id 123456 on day 45 at 9:05 gives
                                // "D123456B1_45-905.txt". The KML file drops the "B" part:
                                // "D12345645-905.kml".
                                StreamWriter DataDump = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "D" + loggerId + "B" + System.Convert.ToString(blockCount) + "_" + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, ASCIIEncoding.ASCII);
                                // The KML file uses the same name pattern without the block part
                                // and with a .kml extension.
                                StreamWriter KmlFile = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "D" + loggerId + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".kml", false, ASCIIEncoding.ASCII);

                                // The header opens the kml, Document and Folder elements and
                                // defines one style, 'bendigo'. That style draws each point as a
                                // green dot at 0.7 scale and shows the placemark description in
                                // its balloon. The three elements stay open until a closing write
                                // at the end of the download.
                                KmlText = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
                                KmlText += "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
                                KmlText += "<Document>\r\n";
                                KmlText += "<Folder id=\"Tracks\">\r\n";
                                KmlText += "<Style id=\"bendigo\">\r\n";
                                KmlText += "<BalloonStyle>\r\n";
                                KmlText += "<text>$[description]</text>\r\n";
                                KmlText += "</BalloonStyle>\r\n";
                                KmlText += "<IconStyle>\r\n";
                                KmlText += "<color>ff00ff00</color>\r\n";
                                KmlText += "<scale>0.7</scale>\r\n";
                                KmlText += "<Icon>\r\n";
                                KmlText += "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
                                KmlText += "</Icon>\r\n";
                                KmlText += "</IconStyle>\r\n";
                                KmlText += "</Style>\r\n";
                                KmlFile.Write(KmlText);
                                KmlText = "";

                                // The header lists 14 columns. Format 2 lines carry 14 values,
                                // while format 1 lines carry 16 because they add a hemisphere
                                // column after each coordinate.
                                DataDump.Write("Year,Day,Hour,Minutes,Status,Activity,Temp,Blocknumber,Latitude,Longitude,Hdop,Num_of_sats,Fix_time,2D/3D\r\n");

                                while (!finished)
                                {
                                    labelProgress.Text = "Downloading Blocks from Gps Logger " + loggerId;
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }

                                    try
                                    {
                                        // All 64 bytes are read before any is parsed, so a timeout
                                        // here reaches the outer catch with nothing of this block
                                        // written.
                                        for (i = 1; i < blockSize + 5; i++)
                                        {
                                            data[i] = 0;
                                            data[i] = gpsCom.ReadByte();
                                        }

                                        // Two '0' characters go back after every block, before the
                                        // end test, so the final block is answered too before the
                                        // port closes.
                                        gpsCom.Write("0");
                                        gpsCom.Write("0");

                                        // The message and port close happen before the final block
                                        // is parsed. Its records are still decoded, and their
                                        // lines are written by the code below.
                                        if (data[60] == 254 && data[59] == 254 && data[58] == 254)
                                        {
                                            finished = true;
                                            if (!formatFineW501 && foundDp != false)
                                            {
                                                MessageBox.Show("Gps Logger " + loggerId + ", FYI the download chosen was not for the W501 model", "Download Complete");
                                            }else
                                            {
                                                MessageBox.Show("Gps Logger " + loggerId + ", Download Complete.\r\n\r\nYou can find your file in the location:\r\n" + ((FileStream)DataDump.BaseStream).Name, "Gps Download");
                                            }
                                            gpsCom.Close();
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                        }

                                        try
                                        {
                                            TempString = "";
                                            recordLines = "";
                                            // recordStart is 0 for the first record and 30 for the
                                            // second, so data[n + recordStart] is byte n of the
                                            // current record.
                                            j = 0;
                                            while (j < 2)
                                            {
                                                j++;
                                                recordStart = recordLength * (j - 1);
                                                i = 0;
                                                // Each pass of i handles one field, so the float
                                                // parts stored at fields 10 to 12 and 14 to 16 are
                                                // ready when fields 13 and 17 build the values.
                                                // Fields 24 to 29 add nothing, and field 30 only
                                                // triggers the line step below.
                                                while (i < recordLength)
                                                {
                                                    i++;
                                                    // A record whose first or second byte is 254 adds no
                                                    // text. Its TempString stays empty, and the line
                                                    // step at field 30 skips it.
                                                    if (data[1 + recordStart] != 254 && data[2 + recordStart] != 254)
                                                    {
                                                        try
                                                        {
                                                            if (i == 1)
                                                            {
                                                                dataByte = System.Convert.ToByte(data[1 + recordStart]);
                                                                // Field 1 writes its tens plus 25 and its units with
                                                                // no comma, so the record text starts with three
                                                                // characters. Byte 0 gives '250', and a field 2 of
                                                                // 45 extends it to '25045', read later as year 25
                                                                // and day 045.
                                                                TempString += System.Convert.ToString(dataByte / 10 + 25);
                                                                TempString += System.Convert.ToString(dataByte % 10);
                                                            }
                                                            if (i == 2)
                                                            {
                                                                // Fields 2 to 4 pad to two digits and fill
                                                                // characters 3 to 8 of the record text: the rest of
                                                                // the day, then hour and minute.
                                                                if (data[2 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[2 + recordStart]);
                                                            }
                                                            if (i == 3)
                                                            {
                                                                if (data[3 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[3 + recordStart]);
                                                            }
                                                            if (i == 4)
                                                            {
                                                                if (data[4 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[4 + recordStart]);
                                                            }
                                                            if (i == 5)
                                                            {
                                                                fixStatus = "";
                                                                // Status bytes map to codes as in the dump. Any
                                                                // other byte leaves fixStatus empty, which the check
                                                                // below treats as a data error.
                                                                switch (data[5 + recordStart]) {
                                                                    case 192:
                                                                        fixStatus = "2";
                                                                        // Status 192 opens a placemark. Its description
                                                                        // takes year and day from characters 0 to 1 and 2 to
                                                                        // 4, and hour and minute from 5 to 6 and 7 to 8 of
                                                                        // the record text. These are the logger's values,
                                                                        // before the time offset is applied.
                                                                        KmlText = "<Placemark>\r\n";
                                                                        KmlText += "<description>";
                                                                        KmlText = KmlText + "yr:" + TempString.Substring(0, 2) + " jd:" + TempString.Substring(2, 3) + "\r\n";
                                                                        KmlText = KmlText + "hr:" + TempString.Substring(5, 2) + " mn:" + TempString.Substring(7, 2) + "\r\n";
                                                                        break;
                                                                    case 208:
                                                                        fixStatus = "1";
                                                                        break;
                                                                    case 224:
                                                                        fixStatus = "0";
                                                                        break;
                                                                    case 240:
                                                                        fixStatus = "4";
                                                                        break;
                                                                    case 241:
                                                                        fixStatus = "5";
                                                                        break;
                                                                    case 255:
                                                                        fixStatus = "3";
                                                                        break;
                                                                }
                                                                TempString += fixStatus;
                                                                // Only the first record to reach this field decides:
                                                                // a status byte other than 208 there clears
                                                                // formatFineW501. foundDp is set either way, so
                                                                // later records leave the flag alone.
                                                                if (!foundDp && data[5 + recordStart] != 208)
                                                                {
                                                                    formatFineW501 = false;
                                                                    foundDp = true;
                                                                }else{
                                                                    foundDp = true;
                                                                }
                                                                // An unknown status byte empties the record and the
                                                                // block's collected lines, writes 'Data Error' at
                                                                // once and sets i and j past their limits. That ends
                                                                // both loops for this block, so a second record
                                                                // still to come is not parsed.
                                                                if (fixStatus == "")
                                                                {
                                                                    TempString = "";
                                                                    recordLines = "";
                                                                    i = 35;
                                                                    j = 13;
                                                                    DataDump.Write("Data Error\r\n");
                                                                }
                                                            }
                                                            if (i == 6)
                                                            {
                                                                // Field 6 treats 255 as 0 for every code and pads to
                                                                // two digits, characters 10 and 11.
                                                                if (data[6 + recordStart] == 255) { data[6 + recordStart] = 0; }
                                                                if (data[6 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[6 + recordStart]);
                                                            }
                                                            if (i == 7)
                                                            {
                                                                // A 255 in field 7 becomes 0 only for codes 0 and 3.
                                                                // Values up to 80 are positive, and larger ones are
                                                                // negative by their excess over 80. 25 gives '+25',
                                                                // 85 gives '-05', and a kept 255 gives '-175'.
                                                                if (data[7 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") { data[7 + recordStart] = 0; }
                                                                }
                                                                if (data[7 + recordStart] <= 80)
                                                                {
                                                                    TempString += "+";
                                                                    if (data[7 + recordStart] < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(data[7 + recordStart]);
                                                                } else {
                                                                    TempString += "-";
                                                                    if ((data[7 + recordStart] - 80) < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(data[7 + recordStart] - 80);
                                                                }
                                                            }
                                                            // Fields 8 and 9 form a 16-bit number, high byte
                                                            // first, padded to five digits as characters 15 to
                                                            // 19, so 1 and 44 give '00300'. Their 255 bytes
                                                            // become 0 only for codes 0 and 3.
                                                            if (i == 8)
                                                            {
                                                                if (data[8 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") {
                                                                        data[8 + recordStart] = 0;
                                                                    }
                                                                }
                                                                count = data[8 + recordStart] * 256;
                                                            }
                                                            if (i == 9)
                                                            {
                                                                if (data[9 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") {
                                                                        data[9 + recordStart] = 0;
                                                                    }
                                                                }
                                                                count += data[9 + recordStart];
                                                                if (count < 10000){ TempString += "0"; }
                                                                if (count < 1000){ TempString += "0"; }
                                                                if (count < 100){ TempString += "0"; }
                                                                if (count < 10){ TempString += "0"; }
                                                                TempString += System.Convert.ToString(count);
                                                            }
                                                            if (i == 10) {
                                                                // From field 10 on, a 255 is kept only for code 2,
                                                                // status 192, and counts as 0 otherwise.
                                                                if (data[10 + recordStart] == 255 && fixStatus != "2") { data[10 + recordStart] = 0; }
                                                                expHigh = data[10 + recordStart] & 127;
                                                                lHemi = System.Convert.ToByte(data[10 + recordStart] & 128);
                                                            }
                                                            if (i == 11) {
                                                                if (data[11 + recordStart] == 255 && fixStatus != "2") { data[11 + recordStart] = 0; }
                                                                expLowBit = data[11 + recordStart] & 128;
                                                                lMant = data[11 + recordStart] & 127;
                                                            }
                                                            if (i == 12) {
                                                                if (data[12 + recordStart] == 255 && fixStatus != "2") { data[12 + recordStart] = 0; }
                                                                lMant2 = data[12 + recordStart];
                                                            }
                                                            if (i == 13) {
                                                                if (data[13 + recordStart] == 255 && fixStatus != "2") { data[13 + recordStart] = 0; }
                                                                lMant3 = data[13 + recordStart];
                                                                // The float is rebuilt as in the dump and divided by
                                                                // a million, giving degrees with minutes after the
                                                                // point.
                                                                realLat = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                                realLat = realLat / 1000000;

                                                                // Format 1 writes the value as it stands, without
                                                                // turning minutes into a decimal fraction: two
                                                                // degree digits, six digits of the fraction and a
                                                                // hemisphere letter. Because of float rounding and
                                                                // the floor, 45.3 can come out as '45299999N'.
                                                                if (format == 1) {
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                                    if (degr < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(degr);
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLat) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; }
                                                                    if (count < 10000) { TempString += "0"; }
                                                                    if (count < 1000) { TempString += "0"; }
                                                                    if (count < 100) { TempString += "0"; }
                                                                    if (count < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(count);
                                                                    // A zero value gets '0' where the letter goes, so
                                                                    // the latitude block keeps its nine characters.
                                                                    if (degr == 0 && count == 0) { TempString += "0"; }
                                                                    else{
                                                                        if (lHemi == 128) { TempString += "S"; }
                                                                        if (lHemi == 0) { TempString += "N"; }
                                                                    }
                                                                }

                                                                // Format 2 writes '+', '-' or '0', then two degree
                                                                // digits and six digits of the converted fraction,
                                                                // nine characters at positions 20 to 28. The point
                                                                // is inserted only when the line is assembled.
                                                                if (format == 2) {
                                                                    LatStr = "";
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                                    if (System.Convert.ToInt32(realLat * 1000000) == 0) {
                                                                        TempString += "0";
                                                                        LatStr += "0";
                                                                    }else{
                                                                        if (lHemi == 128) { TempString += "-"; LatStr += "-"; }
                                                                        if (lHemi == 0) { TempString += "+"; }
                                                                    }
                                                                    if (degr < 10) { TempString += "0"; LatStr += "0"; }
                                                                    TempString += degr.ToString();
                                                                    LatStr = LatStr + degr.ToString() + ".";
                                                                    // The converted fraction goes straight into count
                                                                    // without adding degrees back, so 45.3 gives 0.5 and
                                                                    // a count near 500000.
                                                                    realLat = ((System.Math.Abs(realLat) - degr) * 100) / 60;
                                                                    realLat = realLat * 1000000;
                                                                    count = System.Convert.ToInt32(System.Math.Floor(realLat));
                                                                    if (count < 100000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 10000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 1000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 100) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 10) { TempString += "0"; LatStr += "0"; }
                                                                    TempString += count.ToString();
                                                                    LatStr += count.ToString();
                                                                }
                                                            }

                                                            if (i == 14) {
                                                                if (data[14 + recordStart] == 255 && fixStatus != "2") { data[14 + recordStart] = 0; }
                                                                expHigh = data[14 + recordStart] & 127;
                                                                lHemi = System.Convert.ToByte(data[14 + recordStart] & 128);
                                                            }
                                                            if (i == 15) {
                                                                if (data[15 + recordStart] == 255 && fixStatus != "2") { data[15 + recordStart] = 0; }
                                                                expLowBit = data[15 + recordStart] & 128;
                                                                lMant = data[15 + recordStart] & 127;
                                                            }
                                                            if (i == 16) {
                                                                if (data[16 + recordStart] == 255 && fixStatus != "2") { data[16 + recordStart] = 0; }
                                                                lMant2 = data[16 + recordStart];
                                                            }
                                                            if (i == 17) {
                                                                if (data[17 + recordStart] == 255 && fixStatus != "2") { data[17 + recordStart] = 0; }
                                                                lMant3 = data[17 + recordStart];
                                                                realLong = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                                realLong = realLong / 1000000;
                                                                if (format == 1) {
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                                    if (degr < 100) { TempString += "0"; }
                                                                    if (degr < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(degr);
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLong) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; }
                                                                    if (count < 10000) { TempString += "0"; }
                                                                    if (count < 1000) { TempString += "0"; }
                                                                    if (count < 100) { TempString += "0"; }
                                                                    if (count < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(count);
                                                                    if (degr == 0 && count == 0) { TempString += "0"; } else{
                                                                        if (lHemi == 128) { TempString += "W"; }
                                                                        if (lHemi == 0) { TempString += "E"; }
                                                                    }
                                                                }

                                                                if (format == 2) {
                                                                    LongStr = "";
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                                    if (System.Convert.ToInt32(realLong * 1000000) == 0) {
                                                                        TempString += "0";
                                                                    } else{
                                                                        if (lHemi == 128) { TempString += "-"; LongStr += "-"; }
                                                                        if (lHemi == 0) { TempString += "+"; }
                                                                    }
                                                                    if (degr < 100) { TempString += "0"; LongStr += "0"; }
                                                                    if (degr < 10) { TempString += "0"; LongStr += "0"; }
                                                                    TempString += degr.ToString();
                                                                    LongStr = LongStr + degr.ToString() + ".";
                                                                    realLong = (System.Math.Abs(realLong) - degr) * 100 / 60;
                                                                    realLong = realLong * 1000000;
                                                                    count = System.Convert.ToInt32(System.Math.Floor(realLong));
                                                                    if (count < 100000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 10000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 1000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 100) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 10) { TempString += "0"; LongStr += "0"; }
                                                                    TempString += count.ToString();
                                                                    LongStr += count.ToString();

                                                                    // Only code 2 records finish and write their
                                                                    // placemark. KML lists coordinates as longitude,
                                                                    // latitude, altitude, so LongStr comes first and
                                                                    // altitude is fixed at 0.000.
                                                                    if (fixStatus == "2") {
                                                                        KmlText = KmlText + "lat: " + LatStr + "\r\n";
                                                                        KmlText = KmlText + "long: " + LongStr;
                                                                        KmlText += "</description>\r\n";
                                                                        KmlText += "<styleUrl>#bendigo</styleUrl>\r\n";
                                                                        KmlText += "<Point>\r\n";
                                                                        KmlText = KmlText + "<coordinates>" + LongStr + "," + LatStr + ",0.000";
                                                                        KmlText += "</coordinates>\r\n";
                                                                        KmlText += "</Point>\r\n";
                                                                        KmlText += "</Placemark>\r\n";
                                                                        KmlFile.Write(KmlText);
                                                                    }
                                                                }
                                                            }

                                                            // Fields 18 to 21 follow at characters 39 to 47:
                                                            // field 18 in three digits, 19 in two, 20 in three
                                                            // and 21 unpadded.
                                                            if (i == 18) {
                                                                if (data[18 + recordStart] == 255 && fixStatus != "2") { data[18 + recordStart] = 0; }
                                                                if (data[18 + recordStart] < 100) { TempString += "0"; }
                                                                if (data[18 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[18 + recordStart]);
                                                            }
                                                            if (i == 19) {
                                                                if (data[19 + recordStart] == 255 && fixStatus != "2") { data[19 + recordStart] = 0; }
                                                                if (data[19 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[19 + recordStart]);
                                                            }
                                                            if (i == 20) {
                                                                if (data[20 + recordStart] == 255 && fixStatus != "2") { data[20 + recordStart] = 0; }
                                                                if (data[20 + recordStart] < 100) { TempString += "0"; }
                                                                if (data[20 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[20 + recordStart]);
                                                            }
                                                            if (i == 21) {
                                                                if (data[21 + recordStart] == 255 && fixStatus != "2") { data[21 + recordStart] = 0; }
                                                                TempString += System.Convert.ToString(data[21 + recordStart]);
                                                            }

                                                            // Fields 22 and 23 form a 16-bit number, forced to 0
                                                            // except for code 2 and padded to four digits at
                                                            // characters 48 to 51. The W501 lines do not include
                                                            // it.
                                                            if (i == 22) {
                                                                if (fixStatus != "2") { data[22 + recordStart] = 0; }
                                                                count = data[22 + recordStart] * 256;
                                                            }
                                                            if (i == 23) {
                                                                if (fixStatus != "2") { data[23 + recordStart] = 0; }
                                                                count += data[23 + recordStart];
                                                                if (count < 1000) { TempString += "0"; }
                                                                if (count < 100) { TempString += "0"; }
                                                                if (count < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(count);
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // Any exception in a field, such as
                                                            // OverflowException from an out-of-range float,
                                                            // empties the record and the block's lines and
                                                            // writes 'Data Error'. It also ends both loops, so
                                                            // no record still to come in this block is parsed.
                                                            TempString = "";
                                                            recordLines = "";
                                                            i = 31;
                                                            j = 3;
                                                            DataDump.Write("Data Error\r\n");
                                                        }
                                                    }
                                                    // Field 30 turns a parsed record into a line. The
                                                    // time is rebuilt from year plus 2000, day of year
                                                    // and hour, then shifted by the offset. Day 045 at
                                                    // hour 23 with offset -3 becomes day 046 at hour 02.
                                                    // Minutes are kept as sent.
                                                    if (i == 30 && TempString != "")
                                                    {
                                                        DateTime testDate = new DateTime(System.Convert.ToInt16(TempString.Substring(0, 2)) + 2000, 1, 1, new GregorianCalendar());
                                                        Calendar cal = CultureInfo.InvariantCulture.Calendar;
                                                        testDate = cal.AddDays(testDate, System.Convert.ToInt16(TempString.Substring(2, 3)) - 1);
                                                        testDate = cal.AddHours(testDate, System.Convert.ToInt16(TempString.Substring(5, 2)));
                                                        testDate = cal.AddHours(testDate, -1 * timeOffset);
                                                        // The year is cut to its last two digits, and day
                                                        // and hour are padded to three and two digits,
                                                        // giving the seven-character dateString.
                                                        dateString = testDate.Year.ToString().Substring(2, 2);
                                                        dateString = dateString + testDate.DayOfYear.ToString("000");
                                                        dateString = dateString + testDate.Hour.ToString("00");

                                                        // Code 0 records give no line. A record of 45
                                                        // characters or fewer replaces everything gathered
                                                        // for the block with one 'Data Error' line.
                                                        if (fixStatus != "0") {
                                                            if (TempString.Length > 45) {
                                                                // Lines whose shifted two-digit year reads '26' are
                                                                // left out of the file.
                                                                if (dateString.Substring(0, 2) != "26")
                                                                {
                                                                    // Each line is cut from the record text by position:
                                                                    // 7 to 8 minutes, 9 the status code, 10 to 11 field
                                                                    // 6, 12 to 14 the signed field 7 and 15 to 19 the
                                                                    // five-digit number. The coordinates start at 20 and
                                                                    // fields 18 to 21 at 39.
                                                                    recordLines = recordLines + dateString.Substring(0, 2) + ",";
                                                                    recordLines = recordLines + dateString.Substring(2, 3) + ",";
                                                                    recordLines = recordLines + dateString.Substring(5, 2) + ",";
                                                                    recordLines = recordLines + TempString.Substring(7, 2) + ",";
                                                                    recordLines = recordLines + TempString.Substring(9, 1) + ",";
                                                                    recordLines = recordLines + TempString.Substring(10, 2) + ",";
                                                                    recordLines = recordLines + TempString.Substring(12, 3) + ",";
                                                                    recordLines = recordLines + TempString.Substring(15, 5) + ",";
                                                                    if (format == 1) {
                                                                        // Format 1 cuts the latitude characters at 20, 24
                                                                        // and 28 and the longitude characters at 29, 34 and
                                                                        // 38, and writes the hemisphere letters as columns
                                                                        // of their own.
                                                                        recordLines = recordLines + TempString.Substring(20, 4) + "." + TempString.Substring(24, 4) + ",";
                                                                        recordLines = recordLines + TempString.Substring(28, 1) + ",";
                                                                        recordLines = recordLines + TempString.Substring(29, 5) + "." + TempString.Substring(34, 4) + ",";
                                                                        recordLines = recordLines + TempString.Substring(38, 1) + ",";
                                                                        recordLines = recordLines + TempString.Substring(39, 2) + "." + TempString.Substring(41, 1) + ",";
                                                                        recordLines = recordLines + TempString.Substring(42, 2) + ",";
                                                                        recordLines = recordLines + TempString.Substring(44, 3) + ",";
                                                                        recordLines = recordLines + TempString.Substring(47, 1);
                                                                        recordLines = recordLines + "\r\n";
                                                                    }
                                                                    if (format == 2) {
                                                                        // Format 2 inserts a point after sign and degrees,
                                                                        // so '+45500000' becomes '+45.500000' and
                                                                        // '+007250000' becomes '+007.250000'. Field 18 gets
                                                                        // a point before its last digit, so 123 becomes
                                                                        // '12.3'.
                                                                        recordLines = recordLines + TempString.Substring(20, 3) + "." + TempString.Substring(23, 6) + ",";
                                                                        recordLines = recordLines + TempString.Substring(29, 4) + "." + TempString.Substring(33, 6) + ",";
                                                                        recordLines = recordLines + TempString.Substring(39, 2) + "." + TempString.Substring(41, 1) + ",";
                                                                        recordLines = recordLines + TempString.Substring(42, 2) + ",";
                                                                        recordLines = recordLines + TempString.Substring(44, 3) + ",";
                                                                        recordLines = recordLines + TempString.Substring(47, 1);
                                                                        recordLines = recordLines + "\r\n";
                                                                    }
                                                                }
                                                            }else{
                                                                recordLines = "Data Error\r\n";
                                                            }
                                                        }
                                                        // TempString is cleared after each parsed record so
                                                        // the next one starts at position 0.
                                                        TempString = "";
                                                        // recordLines gathers the lines of both records of a
                                                        // block and is written after the second one. On the
                                                        // final block (finished set) this write is skipped. Only
                                                        // the first record's line is written then, and only
                                                        // when its code is "3".
                                                        if (j == 2 && finished == false) {
                                                            DataDump.Write(recordLines);
                                                        }
                                                        if (finished && (j == 1 && fixStatus == "3")) {
                                                            DataDump.Write(recordLines);
                                                        }
                                                    }
                                                }

                                                // The final block closes the folder, document and
                                                // kml elements before closing the file, once its
                                                // second record is done. A KML file without them is
                                                // not well-formed XML.
                                                if (finished == true && j >= 2)
                                                {
                                                    try
                                                    {
                                                        KmlText = "</Folder>\r\n";
                                                        KmlText += "</Document>\r\n";
                                                        KmlText += "</kml>\r\n";
                                                        KmlFile.Write(KmlText);
                                                        KmlFile.Close();
                                                    }catch (Exception){}
                                                    // DataDump is closed outside the try, so it closes
                                                    // even when writing or closing the KML file fails.
                                                    DataDump.Close();
                                                }
                                            }
                                        }
                                        catch (TimeoutException)
                                        {
                                            // Reached only before finished is set. It reports once,
                                            // closes the KML with its end tags and ends the
                                            // download.
                                            if (finished != true)
                                            {
                                                // The data file keeps the lines written before the
                                                // timeout, and the KML file keeps the placemarks
                                                // written so far.
                                                MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                                KmlText = "</Folder>\r\n";
                                                KmlText += "</Document>\r\n";
                                                KmlText += "</kml>\r\n";
                                                KmlFile.Write(KmlText);
                                                KmlFile.Close();
                                                DataDump.Close();
                                                finished = true;
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                gpsCom.Close();
                                            }
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // A timeout while reading the block's bytes lands here and
                                        // ends the download the same way, once.
                                        if (finished != true)
                                        {
                                            MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                            KmlText = "</Folder>\r\n";
                                            KmlText += "</Document>\r\n";
                                            KmlText += "</kml>\r\n";
                                            KmlFile.Write(KmlText);
                                            KmlFile.Close();
                                            DataDump.Close();
                                            finished = true;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            gpsCom.Close();
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                }
                else {
                    // Cancelling only disposes the dialog. No port is opened, and the final check
                    // still runs.
                    downloadDialog.Dispose();
                }
            }
            else if (productModel == "W500") {

                // The W500 branch repeats the W501 steps with these differences: polls use 'B',
                // and the format 3 dump writes one file. The request download echoes bytes 63 and
                // 64, uses 10-second timeouts and adds an Altitude column.
                if (downloadDialog.ShowDialog(this) == DialogResult.OK) {
                    blockCount = 1;
                    format = downloadDialog.GetFormat();
                    downloadDialog.Dispose();

                    if (SerPort.Text == "") {
                        MessageBox.Show("Choose a Serial Port to use!", "Choose Port");
                    } else {
                        gpsCom = new SerialPort(SerPort.Text, 57600);
                        gpsCom.ReadTimeout = 500;
                        gpsCom.WriteTimeout = 500;
                        gpsCom.DtrEnable = false;
                        gpsCom.RtsEnable = false;
                        gpsCom.Handshake = Handshake.None;
                        status.Visible = true;
                        progressBar.Value = 0;
                        replyChar = 0;
                        if (!OpenPort(gpsCom)) {
                            status.Visible = false;
                            return;
                        }

                        status.Visible = true;
                        progressBar.Value = 0;
                        // Format 3 polls with 'Q' exactly as in the W501 branch: 125 timeouts give
                        // up, and an echo sets 126.
                        if (format == 3) {
                            while (pollResult < 125)
                            {
                                try
                                {
                                    gpsCom.Write("Q");
                                    replyChar = gpsCom.ReadChar();
                                    if (replyChar == 'Q') { pollResult = 126; }
                                }
                                catch (TimeoutException)
                                {
                                    pollResult++;
                                    labelProgress.Text = "Swipe magnet to begin.";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                }
                            }

                            // 125 is reached only by timeouts, so the logger never echoed 'Q'.
                            if (pollResult == 125) { MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }

                            if (pollResult == 126)
                            {
                                gpsCom.ReadTimeout = 5000;
                                gpsCom.WriteTimeout = 5000;

                                #region Dump
                                // Only the data file is written here. Its name follows the W501
                                // dump pattern, so dumps from either model in the same minute
                                // share a name.
                                StreamWriter DataDump = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "Dump" + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, ASCIIEncoding.ASCII);

                                while (!finished)
                                {
                                    labelProgress.Text = "Downloading Blocks from Gps Logger ";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }

                                    try
                                    {
                                        TempString = "";

                                        // Same 64-byte block and 32-byte record layout as the W501
                                        // dump, without the raw copy.
                                        for (i = 1; i < 65; i ++ )
                                        {
                                            data[i] = 0;
                                            data[i] = gpsCom.ReadByte();
                                            dataByte = System.Convert.ToByte(data[i]);

                                            if ((i == 1 && data[1] != 254) || (i == 33 && data[33] != 254))
                                            {
                                                // Byte 1 is split as in the W501 dump: byte 0 gives
                                                // '25,0', and its units digit joins the day digits
                                                // of byte 2.
                                                TempString += System.Convert.ToString(dataByte / 10 + 25) + "," + System.Convert.ToString(dataByte % 10);
                                            }
                                            if ((i == 2 && data[1] != 254) || (i == 34 && data[33] != 254))
                                            {
                                                // ToString("00") pads to two digits, as the explicit
                                                // zero tests do in the W501 dump.
                                                TempString += dataByte.ToString("00") + ",";
                                            }
                                            if ((i == 3 && data[1] != 254) || (i == 35 && data[33] != 254))
                                            {
                                                TempString += dataByte.ToString("00") + ",";
                                            }
                                            if ((i == 4 && data[1] != 254) || (i == 36 && data[33] != 254))
                                            {
                                                TempString += dataByte.ToString("00") + ",";
                                            }

                                            // The same six status bytes map to the same codes. Any
                                            // other byte adds no text and no comma.
                                            if ((i == 5 && data[5] != 254) || (i == 37 && data[37] != 254))
                                            {
                                                if (dataByte == 192) { TempString = TempString + "2" + ","; }
                                                if (dataByte == 208) { TempString = TempString + "1" + ","; }
                                                if (dataByte == 224) { TempString = TempString + "0" + ","; }
                                                if (dataByte == 240) { TempString = TempString + "4" + ","; }
                                                if (dataByte == 241) { TempString = TempString + "5" + ","; }
                                                if (dataByte == 255) { TempString = TempString + "3" + ","; }
                                            }
                                            if ((i == 6 && data[5] != 254) || (i == 38 && data[37] != 254))
                                            {
                                                TempString += dataByte.ToString("00") + ",";
                                            }
                                            // Byte 7 is written as an unsigned two-digit number
                                            // here as well.
                                            if ((i == 7 && data[5] != 254) || (i == 39 && data[37] != 254))
                                            {
                                                TempString += dataByte.ToString("00") + ",";
                                            }
                                            if ((i == 9 && data[5] != 254) || (i == 41 && data[37] != 254))
                                            {
                                                TempString += System.Convert.ToString(data[i - 1] * 256 + data[i]) + ",";
                                            }
                                            if ((i == 10) || (i == 42))
                                            {
                                                if (data[i] == 255 && data[i - 5] != 192) { data[i] = 0; }
                                                expHigh = data[i] & 127;
                                                lHemi = System.Convert.ToByte(data[i] & 128);
                                            }
                                            if ((i == 11) || (i == 43))
                                            {
                                                if (data[i] == 255 && data[i - 6] != 192) { data[i] = 0; }
                                                expLowBit = data[i] & 128;
                                                lMant = data[i] & 127;
                                            }
                                            if ((i == 12) || (i == 44))
                                            {
                                                if (data[i] == 255 && data[i - 7] != 192) { data[i] = 0; }
                                                lMant2 = data[i];
                                            }
                                            if ((i == 13 && data[5] != 254) || (i == 45 && data[37] != 254))
                                            {
                                                if (data[i] == 255 && data[i - 8] != 192) { data[i] = 0; }
                                                lMant3 = data[i];
                                                // The float rebuild and the conversion of minutes to
                                                // a decimal fraction match the W501 dump.
                                                realLat = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                realLat = realLat / 1000000;
                                                degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                realLat = ((System.Math.Abs(realLat) - degr) * 100) / 60;
                                                realLat = realLat + degr;
                                                degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                if ((System.Convert.ToInt32(realLat * 1000000)==0))
                                                {
                                                    TempString += "0";
                                                }else{
                                                    if (lHemi == 128) { TempString += "-"; }
                                                    if (lHemi == 0) { TempString += "+"; }
                                                }
                                                if (degr < 10) { TempString += "0"; }
                                                TempString += degr.ToString() + ".";
                                                count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLat) - degr) * 1000000));
                                                if (count < 100000) { TempString += "0"; }
                                                if (count < 10000) { TempString += "0"; }
                                                if (count < 1000) { TempString += "0"; }
                                                if (count < 100) { TempString += "0"; }
                                                if (count < 10) { TempString += "0"; }
                                                TempString += count.ToString() + ",";
                                            }
                                            if ((i == 14) || (i == 46))
                                            {
                                                if (data[i] == 255 && data[i - 9] != 192) { data[i] = 0; }
                                                expHigh = data[i] & 127;
                                                lHemi = System.Convert.ToByte(data[i] & 128);
                                            }
                                            if ((i == 15) || (i == 47))
                                            {
                                                if (data[i] == 255 && data[i - 10] != 192) { data[i] = 0; }
                                                expLowBit = data[i] & 128;
                                                lMant = data[i] & 127;
                                            }
                                            if ((i == 16) || (i == 48))
                                            {
                                                if (data[i] == 255 && data[i - 11] != 192) { data[i] = 0; }
                                                lMant2 = data[i];
                                            }
                                            if ((i == 17 && data[5] != 254) || (i == 49 && data[37] != 254))
                                            {
                                                if (data[i] == 255 && data[i - 12] != 192) { data[i] = 0; }
                                                lMant3 = data[i];
                                                realLong = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                realLong = realLong / 1000000;
                                                degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                realLong = ((System.Math.Abs(realLong) - degr) * 100) / 60;
                                                realLong = realLong + degr;
                                                degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                if ((System.Convert.ToInt32(realLong * 1000000) == 0))
                                                {
                                                    TempString += "0";
                                                }else{
                                                    if (lHemi == 128) { TempString += "-"; }
                                                    if (lHemi == 0) { TempString += "+"; }
                                                }
                                                if (degr < 100) { TempString += "0"; }
                                                if (degr < 10) { TempString += "0"; }
                                                TempString += degr.ToString() + ".";
                                                count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLong) - degr) * 1000000));
                                                if (count < 100000) { TempString += "0"; }
                                                if (count < 10000) { TempString += "0"; }
                                                if (count < 1000) { TempString += "0"; }
                                                if (count < 100) { TempString += "0"; }
                                                if (count < 10) { TempString += "0"; }
                                                TempString += count.ToString() + ",";
                                            }
                                            // The "000" and "00" format strings pad fields 18 to
                                            // 20 to three, two and three digits.
                                            if ((i == 18) || (i == 50))
                                            {
                                                if (data[i] == 255 && data[i - 13] != 192) { data[i] = 0; }
                                                TempString += data[i].ToString("000") + ",";
                                            }
                                            if ((i == 19) || (i == 51))
                                            {
                                                if (data[i] == 255 && data[i - 14] != 192) { data[i] = 0; }
                                                TempString += data[i].ToString("00") + ",";
                                            }
                                            if ((i == 20) || (i == 52))
                                            {
                                                if (data[i] == 255 && data[i - 15] != 192) { data[i] = 0; }
                                                TempString += data[i].ToString("000") + ",";
                                            }
                                            if ((i == 21) || (i == 53))
                                            {
                                                if (data[i] == 255 && data[i - 16] != 192) { data[i] = 0; }
                                                TempString += data[i].ToString() + ",";
                                            }

                                            if ((i == 22) || (i == 54))
                                            {
                                                // Bytes 22 and 23 are zeroed unless the status byte
                                                // is 192, then joined and padded to four digits.
                                                if (data[i - 17] != 192) { data[i] = 0; }
                                                count = data[i] * 256;
                                            }
                                            if ((i == 23) || (i == 55))
                                            {
                                                if (data[i - 18] != 192) { data[i] = 0; }
                                                count += data[i];
                                                if (count < 1000) { TempString += "0"; }
                                                if (count < 100) { TempString += "0"; }
                                                if (count < 10) { TempString += "0"; }
                                                TempString += System.Convert.ToString(count) + ",";
                                            }
                                            if ((i > 24 && i < 33) || (i > 56))
                                            {
                                                if (data[5] != 254)
                                                {
                                                    TempString += System.Convert.ToString(dataByte) + ",";
                                                    if (i == 32 || i == 64) { TempString += "\r\n"; }
                                                }
                                            }
                                        }

                                        // foundDp is never set in this path, so the completion
                                        // message with the file path is shown.
                                        if (data[60] == 254 && data[59] == 254 && data[58] == 254) {
                                            finished = true;
                                            if (!formatFineW500 && foundDp != false) {
                                                MessageBox.Show("Gps Logger " + loggerId + ", FYI the download chosen was not for the W500 model", "Download Complete");
                                            }else{
                                                MessageBox.Show("Gps Logger " + loggerId + ", Download Complete.\r\n\r\nYou can find your file in the location:\r\n" + ((FileStream)DataDump.BaseStream).Name, "Gps Download");
                                            }

                                            gpsCom.Close();
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                        }
                                        // The block's text is appended before the writer is
                                        // closed, so the final block is kept too.
                                        DataDump.Write(TempString);

                                        if (finished)
                                        {
                                            DataDump.Write("\r\n");
                                            DataDump.Close();
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // Reports once, closes the single data file and the port,
                                        // and ends the loop.
                                        if (finished != true)
                                        {
                                            MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                            DataDump.Close();
                                            finished = true;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            gpsCom.Close();
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                        else {
                            // The W500 polls with 'B' and allows 25 unanswered polls, about 12.5 s
                            // at 500 ms each. The pollResult values after the loop match the W501
                            // branch, except that 25 means no response.
                            while (pollResult < 25)
                            {
                                try
                                {
                                    Application.DoEvents();
                                    // As in the W501 loop, a hidden status area sets 29, and a
                                    // timeout later in the same pass raises it to 30.
                                    if (!status.Visible) { pollResult = 29; }
                                    // 'B' is the poll character here. The same character also ends
                                    // the block request sent after 'M'.
                                    gpsCom.Write("B");
                                    replyChar = gpsCom.ReadChar();

                                    if (replyChar == 'C') { pollResult = 31; }
                                    if (replyChar == 'I') { pollResult = 32; }
                                    if (replyChar == 'H') { pollResult = 33; }
                                    if (replyChar == 'R')
                                    {
                                        #region Block Request

                                        gpsCom.DiscardOutBuffer();
                                        gpsCom.ReadTimeout = 10000;
                                        gpsCom.WriteTimeout = 10000;
                                        labelProgress.Text = "Preparing to Download Blocks";
                                        labelProgress.Visible = true;
                                        progressBar.Visible = true;
                                        this.Refresh();
                                        if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                        if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                        try
                                        {
                                            // Offset and id are decoded as in the W501 request:
                                            // each ASCII digit minus 48, with offsets above 50
                                            // negative.
                                            timeOffset = (gpsCom.ReadChar() - 48) * 10;
                                            timeOffset += gpsCom.ReadChar() - 48;
                                            if (timeOffset > 50) { timeOffset = -1 * (timeOffset - 50); }

                                            loggerId = System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);
                                            loggerId += System.Convert.ToString(gpsCom.ReadChar() - 48);

                                            replyChar = gpsCom.ReadChar();
                                            pollResult = 28;

                                            if (replyChar == 'M')
                                            {
                                                // The block number is padded to five digits and
                                                // followed by 'B'. blockCount is 1, so the request
                                                // reads '00001B'.
                                                if (blockCount < 10000) { gpsCom.Write("0"); }
                                                if (blockCount < 1000) { gpsCom.Write("0"); }
                                                if (blockCount < 100) { gpsCom.Write("0"); }
                                                if (blockCount < 10) { gpsCom.Write("0"); }

                                                gpsCom.Write(System.Convert.ToString(blockCount));
                                                gpsCom.Write("B");
                                                pollResult = 26;
                                            }
                                        }
                                        catch (TimeoutException)
                                        {
                                            // A timeout in the id exchange ends polling with 28
                                            // and does not count as a missed poll.
                                            pollResult = 28;
                                        }

                                        #endregion
                                    }

                                    // As in the W501 branch, replyChar may be the character read
                                    // after the logger id here.
                                    if (replyChar == 'Z')
                                    {
                                        try
                                        {
                                            gpsCom.DiscardOutBuffer();
                                            gpsCom.ReadTimeout = 90000;
                                            gpsCom.WriteTimeout = 90000;
                                            // 27 and 34 are reported after the loop, as in the
                                            // W501 branch.
                                            pollResult = 27;
                                        }
                                        catch (TimeoutException) { pollResult = 25; }
                                    }
                                    if (replyChar == 'E')
                                    {
                                        try
                                        {
                                            gpsCom.DiscardOutBuffer();
                                            gpsCom.ReadTimeout = 90000;
                                            gpsCom.WriteTimeout = 90000;
                                            pollResult = 34;
                                        }
                                        catch (TimeoutException) { pollResult = 25; }
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    pollResult++;
                                    labelProgress.Text = "Swipe magnent.";
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }
                                }
                            }
                            // 25 is reached only after 25 unanswered polls.
                            if (pollResult == 25)
                            {
                                MessageBox.Show("No Response from Gps Logger!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            // Unlike the W501 outcomes, these branches leave opengpscom unchanged.
                            // The final check may then close the port again and show its abort
                            // message as well.
                            if (pollResult == 34) {
                                MessageBox.Show("Unknown error during communication!", "Unknown Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 31)
                            {
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 32)
                            {
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio for Satellite Collars. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 33)
                            {
                                MessageBox.Show("This software version (BelleVio for Loggers) is not compatible with your gps equipment. Please use BelleVio. Contact GALVEFEN if you need further assistance.", "Software Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 30)
                            {
                                MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
                                gpsCom.Close();
                            }
                            if (pollResult == 28)
                            {
                                MessageBox.Show("Error in Logger ID!", "Communication Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 27)
                            {
                                MessageBox.Show("No Data Stored in Gps Logger " + loggerId, "Download Error");
                                gpsCom.Close();
                                labelProgress.Text = "";
                                status.Visible = false;
                            }
                            if (pollResult == 26)
                            {
                                // The W500 download waits up to 10 seconds per read and write,
                                // twice the W501 figure.
                                gpsCom.ReadTimeout = 10000;
                                gpsCom.WriteTimeout = 10000;

                                #region Download
                                recordLength = 30;
                                blockSize = 60;

                                StreamWriter DataDump = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "D" + loggerId + "B" + System.Convert.ToString(blockCount) + "_" + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".txt", false, ASCIIEncoding.ASCII);
                                StreamWriter KmlFile = new StreamWriter("C:\\Northwind Labs\\GPS\\" + "D" + loggerId + System.Convert.ToString(DateTime.Now.DayOfYear) + "-" + System.Convert.ToString(DateTime.Now.Hour) + DateTime.Now.Minute.ToString("00") + ".kml", false, ASCIIEncoding.ASCII);

                                KmlText = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
                                KmlText += "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\r\n";
                                KmlText += "<Document>\r\n";
                                KmlText += "<Folder id=\"Tracks\">\r\n";
                                KmlText += "<Style id=\"bendigo\">\r\n";
                                KmlText += "<BalloonStyle>\r\n";
                                KmlText += "<text>$[description]</text>\r\n";
                                KmlText += "</BalloonStyle>\r\n";
                                KmlText += "<IconStyle>\r\n";
                                KmlText += "<color>ff00ff00</color>\r\n";
                                KmlText += "<scale>0.7</scale>\r\n";
                                KmlText += "<Icon>\r\n";
                                KmlText += "<href>http://maps.google.com/mapfiles/kml/shapes/shaded_dot.png</href>\r\n";
                                KmlText += "</Icon>\r\n";
                                KmlText += "</IconStyle>\r\n";
                                KmlText += "</Style>\r\n";
                                KmlFile.Write(KmlText);
                                KmlText = "";

                                DataDump.Write("Year,Day,Hour,Minutes,Status,Activity,Temp,Blocknumber,Latitude,Longitude,Altitude,Hdop,Num_of_sats,Fix_time,2D/3D\r\n");

                                while (!finished)
                                {
                                    labelProgress.Text = "Downloading Blocks from Gps Logger " + loggerId;
                                    labelProgress.Visible = true;
                                    progressBar.Visible = true;
                                    this.Refresh();
                                    if (progressBar.Value < 100) { progressBar.PerformStep(); }
                                    if (progressBar.Value >= 100) { progressBar.Value = 0; }

                                    try
                                    {
                                        // Reads the 64 bytes of a block before parsing. Each read
                                        // has its own handler, so a failure ends the method
                                        // instead of reaching the catches below.
                                        for (i = 1; i < blockSize + 5; i++)
                                        {
                                            // A read failure leaves the handler at once, after
                                            // closing the data file, the KML with its end tags,
                                            // and the port.
                                            try
                                            {
                                                data[i] = 0;
                                                data[i] = gpsCom.ReadByte();
                                            }
                                            catch (Exception)
                                            {
                                                MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                                KmlText = "</Folder>\r\n";
                                                KmlText += "</Document>\r\n";
                                                KmlText += "</kml>\r\n";
                                                KmlFile.Write(KmlText);
                                                KmlFile.Close();
                                                DataDump.Close();
                                                finished = true;
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                gpsCom.Close();
                                                return;
                                            }
                                        }

                                        // Bytes 63 and 64 go back as decimal text instead of two
                                        // '0' characters, so values 7 and 200 send '7' then '200'.
                                        // The length of this reply varies with the values.
                                        gpsCom.Write(System.Convert.ToString(data[63]));
                                        gpsCom.Write(System.Convert.ToString(data[64]));

                                        if (data[60] == 254 && data[59] == 254 && data[58] == 254) {
                                            finished = true;
                                            if (!formatFineW500 && foundDp != false)
                                            {
                                                MessageBox.Show("Gps Logger " + loggerId + ", FYI the download chosen was not for the W500 model", "Download Complete");
                                            }else{
                                                MessageBox.Show("Gps Logger " + loggerId + ", Download Complete.\r\n\r\nYou can find your file in the location:\r\n" + ((FileStream)DataDump.BaseStream).Name, "Gps Download");
                                            }

                                            gpsCom.Close();
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                        }

                                        try
                                        {
                                            TempString = "";
                                            recordLines = "";
                                            j = 0;
                                            while (j < 2)
                                            {
                                                j++;
                                                recordStart = recordLength * (j - 1);
                                                i = 0;
                                                while (i < recordLength)
                                                {
                                                    i++;
                                                    // As in the W501 download, a 254 in a record's first
                                                    // or second byte skips the record.
                                                    if (data[1 + recordStart] != 254 && data[2 + recordStart] != 254)
                                                    {
                                                        try
                                                        {
                                                            if (i == 1)
                                                            {
                                                                dataByte = System.Convert.ToByte(data[1 + recordStart]);
                                                                TempString += System.Convert.ToString(dataByte / 10 + 25);
                                                                TempString += System.Convert.ToString(dataByte % 10);
                                                            }
                                                            if (i == 2)
                                                            {
                                                                if (data[2 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[2 + recordStart]);
                                                            }
                                                            if (i == 3)
                                                            {
                                                                if (data[3 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[3 + recordStart]);
                                                            }
                                                            if (i == 4)
                                                            {
                                                                if (data[4 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[4 + recordStart]);
                                                            }
                                                            if (i == 5)
                                                            {
                                                                fixStatus = "";
                                                                switch (data[5 + recordStart]) {
                                                                    case 192:
                                                                        fixStatus = "2";
                                                                        KmlText = "<Placemark>\r\n";
                                                                        KmlText += "<description>";
                                                                        // The description here uses the offset-corrected
                                                                        // time, built as at field 30, with minutes from
                                                                        // characters 7 to 8 of the record text. Day and hour
                                                                        // are padded by explicit tests to three and two
                                                                        // digits.
                                                                        DateTime fixDate = new DateTime(System.Convert.ToInt16(TempString.Substring(0, 2)) + 2000, 1, 1, new GregorianCalendar());
                                                                        Calendar fixCal = CultureInfo.InvariantCulture.Calendar;
                                                                        fixDate = fixCal.AddDays(fixDate, System.Convert.ToInt16(TempString.Substring(2, 3)) - 1);
                                                                        fixDate = fixCal.AddHours(fixDate, System.Convert.ToInt16(TempString.Substring(5, 2)));
                                                                        fixDate = fixCal.AddHours(fixDate, -1 * timeOffset);
                                                                        dateString = System.Convert.ToString(fixDate.Year).Substring(2, 2);
                                                                        if (fixDate.DayOfYear < 10) { dateString += "0"; }
                                                                        if (fixDate.DayOfYear < 100) { dateString += "0"; }
                                                                        dateString = dateString + System.Convert.ToString(fixDate.DayOfYear);
                                                                        if (fixDate.Hour < 10) { dateString += "0"; }
                                                                        dateString = dateString + System.Convert.ToString(fixDate.Hour);
                                                                        KmlText = KmlText + "yr:" + dateString.Substring(0, 2) + " jd:" + dateString.Substring(2, 3) + "\r\n";
                                                                        KmlText = KmlText + "hr:" + dateString.Substring(5, 2) + " mn:" + TempString.Substring(7, 2) + "\r\n";
                                                                        break;
                                                                    case 208:
                                                                        fixStatus = "1";
                                                                        break;
                                                                    case 224:
                                                                        fixStatus = "0";
                                                                        break;
                                                                    case 240:
                                                                        fixStatus = "4";
                                                                        break;
                                                                    case 241:
                                                                        fixStatus = "5";
                                                                        break;
                                                                    case 255:
                                                                        fixStatus = "3";
                                                                        break;
                                                                }
                                                                TempString += fixStatus;
                                                                // An unknown status byte empties the record, writes
                                                                // 'Data Error' and ends both loops, as in the W501
                                                                // download.
                                                                if (fixStatus == "") {
                                                                    TempString = "";
                                                                    recordLines = "";
                                                                    i = 35;
                                                                    j = 13;
                                                                    DataDump.Write("Data Error\r\n");
                                                                }
                                                                // The first record to reach this field decides the
                                                                // model message. Any code other than 0, including an
                                                                // unknown byte, clears formatFineW500; code 0 comes
                                                                // from status byte 224.
                                                                if (!foundDp && fixStatus != "0") {
                                                                    formatFineW500 = false;
                                                                    foundDp = true;
                                                                }else{
                                                                    foundDp = true;
                                                                }
                                                            }
                                                            if (i == 6)
                                                            {
                                                                if (data[6 + recordStart] == 255) { data[6 + recordStart] = 0; }
                                                                if (data[6 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[6 + recordStart]);
                                                            }
                                                            if (i == 7)
                                                            {
                                                                if (data[7 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") { data[7 + recordStart] = 0; }
                                                                }
                                                                // Field 7 is signed as in the W501 download: values
                                                                // up to 80 are positive, and values above 80 are
                                                                // negative by the excess.
                                                                if (data[7 + recordStart] <= 80)
                                                                {
                                                                    TempString += "+";
                                                                    if (data[7 + recordStart] < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(data[7 + recordStart]);
                                                                }else{
                                                                    TempString += "-";
                                                                    if ((data[7 + recordStart] - 80) < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(data[7 + recordStart] - 80);
                                                                }
                                                            }
                                                            if (i == 8)
                                                            {
                                                                if (data[8 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") {
                                                                        data[8 + recordStart] = 0;
                                                                    }
                                                                }
                                                                // Fields 8 and 9 are joined high byte first and
                                                                // padded to five digits: 1 and 44 give '00300'.
                                                                count = data[8 + recordStart] * 256;
                                                            }
                                                            if (i == 9)
                                                            {
                                                                if (data[9 + recordStart] == 255) {
                                                                    if (fixStatus == "0" || fixStatus == "3") {
                                                                        data[9 + recordStart] = 0;
                                                                    }
                                                                }
                                                                count += data[9 + recordStart];
                                                                if (count < 10000) { TempString += "0"; }
                                                                if (count < 1000) { TempString += "0"; }
                                                                if (count < 100) { TempString += "0"; }
                                                                if (count < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(count);
                                                            }
                                                            if (i == 10)
                                                            {
                                                                // From field 10 on, a 255 is kept only for code 2
                                                                // and counts as 0 otherwise.
                                                                if (data[10 + recordStart] == 255 && fixStatus != "2") { data[10 + recordStart] = 0; }
                                                                expHigh = data[10 + recordStart] & 127;
                                                                lHemi = System.Convert.ToByte(data[10 + recordStart] & 128);
                                                            }
                                                            if (i == 11)
                                                            {
                                                                if (data[11 + recordStart] == 255 && fixStatus != "2") { data[11 + recordStart] = 0; }
                                                                expLowBit = data[11 + recordStart] & 128;
                                                                lMant = data[11 + recordStart] & 127;
                                                            }
                                                            if (i == 12)
                                                            {
                                                                if (data[12 + recordStart] == 255 && fixStatus != "2") { data[12 + recordStart] = 0; }
                                                                lMant2 = data[12 + recordStart];
                                                            }
                                                            if (i == 13)
                                                            {
                                                                if (data[13 + recordStart] == 255 && fixStatus != "2") { data[13 + recordStart] = 0; }
                                                                lMant3 = data[13 + recordStart];
                                                                realLat = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                                realLat = realLat / 1000000;

                                                                // Format 1 writes two degree digits, six fraction
                                                                // digits and a letter. The line builder cuts these
                                                                // as degrees, point and six digits, so '45299999N'
                                                                // becomes '45.299999' with 'N' in the next column.
                                                                if (format == 1)
                                                                {
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                                    if (degr < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(degr);
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLat) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; }
                                                                    if (count < 10000) { TempString += "0"; }
                                                                    if (count < 1000) { TempString += "0"; }
                                                                    if (count < 100) { TempString += "0"; }
                                                                    if (count < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(count);
                                                                    if (degr == 0 && count == 0) { TempString += "0"; }
                                                                    else{
                                                                        if (lHemi == 128) { TempString += "S"; }
                                                                        if (lHemi == 0) { TempString += "N"; }
                                                                    }
                                                                }

                                                                // Format 2 converts minutes to a decimal fraction,
                                                                // adds the degrees back and takes degr again before
                                                                // writing. The result is the same nine characters as
                                                                // in the W501 format 2 path.
                                                                if (format == 2)
                                                                {
                                                                    LatStr = "";
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                                    realLat = ((System.Math.Abs(realLat) - degr) * 100) / 60;
                                                                    realLat = realLat + degr;
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLat)));
                                                                    if ((System.Convert.ToInt32(realLat * 1000000) == 0))
                                                                    {
                                                                        TempString += "0";
                                                                        LatStr += "0";
                                                                    }else{
                                                                        if (lHemi == 128) { TempString += "-"; LatStr += "-"; }
                                                                        if (lHemi == 0) { TempString += "+"; }
                                                                    }
                                                                    if (degr < 10) { TempString += "0"; LatStr += "0"; }
                                                                    TempString += degr.ToString();
                                                                    LatStr = LatStr + degr.ToString() + ".";
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLat) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 10000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 1000) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 100) { TempString += "0"; LatStr += "0"; }
                                                                    if (count < 10) { TempString += "0"; LatStr += "0"; }
                                                                    TempString += count.ToString();
                                                                    LatStr += count.ToString();
                                                                }
                                                            }
                                                            if (i == 14)
                                                            {
                                                                if (data[14 + recordStart] == 255 && fixStatus != "2") { data[14 + recordStart] = 0; }
                                                                expHigh = data[14 + recordStart] & 127;
                                                                lHemi = System.Convert.ToByte(data[14 + recordStart] & 128);
                                                            }
                                                            if (i == 15)
                                                            {
                                                                if (data[15 + recordStart] == 255 && fixStatus != "2") { data[15 + recordStart] = 0; }
                                                                expLowBit = data[15 + recordStart] & 128;
                                                                lMant = data[15 + recordStart] & 127;
                                                            }
                                                            if (i == 16)
                                                            {
                                                                if (data[16 + recordStart] == 255 && fixStatus != "2") { data[16 + recordStart] = 0; }
                                                                lMant2 = data[16 + recordStart];
                                                            }
                                                            if (i == 17)
                                                            {
                                                                if (data[17 + recordStart] == 255 && fixStatus != "2") { data[17 + recordStart] = 0; }
                                                                lMant3 = data[17 + recordStart];
                                                                realLong = (float)((1 + ((lMant + ((lMant2 + lMant3 / 256) / 256)) / 128)) * System.Math.Pow(2, expHigh * 2 + expLowBit / 128 - 127));
                                                                realLong = realLong / 1000000;

                                                                if (format == 1)
                                                                {
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                                    if (degr < 100) { TempString += "0"; }
                                                                    if (degr < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(degr);
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLong) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; }
                                                                    if (count < 10000) { TempString += "0"; }
                                                                    if (count < 1000) { TempString += "0"; }
                                                                    if (count < 100) { TempString += "0"; }
                                                                    if (count < 10) { TempString += "0"; }
                                                                    TempString += System.Convert.ToString(count);
                                                                    if (degr == 0 && count == 0) { TempString += "0"; } else{
                                                                        if (lHemi == 128) { TempString += "W"; }
                                                                        if (lHemi == 0) { TempString += "E"; }
                                                                    }
                                                                }

                                                                if (format == 2)
                                                                {
                                                                    LongStr = "";
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                                    realLong = (System.Math.Abs(realLong) - degr) * 100 / 60;
                                                                    realLong = realLong + degr;
                                                                    degr = System.Convert.ToInt16(System.Math.Floor(System.Math.Abs(realLong)));
                                                                    if ((System.Convert.ToInt32(realLong * 1000000) == 0))
                                                                    {
                                                                        TempString += "0";
                                                                        LongStr += "0";
                                                                    }else{
                                                                        if (lHemi == 128) { TempString += "-"; LongStr += "-"; }
                                                                        if (lHemi == 0) { TempString += "+"; }
                                                                    }
                                                                    if (degr < 100) { TempString += "0"; LongStr += "0"; }
                                                                    if (degr < 10) { TempString += "0"; LongStr += "0"; }
                                                                    TempString += degr.ToString();
                                                                    LongStr = LongStr + degr.ToString() + ".";
                                                                    count = System.Convert.ToInt32(System.Math.Floor((System.Math.Abs(realLong) - degr) * 1000000));
                                                                    if (count < 100000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 10000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 1000) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 100) { TempString += "0"; LongStr += "0"; }
                                                                    if (count < 10) { TempString += "0"; LongStr += "0"; }
                                                                    TempString += count.ToString();
                                                                    LongStr += count.ToString();
                                                                    // Code 2 records write their placemark, longitude
                                                                    // first as KML expects, with altitude 0.000.
                                                                    if (fixStatus == "2") {
                                                                        KmlText = KmlText + "lat: " + LatStr + "\r\n";
                                                                        KmlText = KmlText + "long: " + LongStr;
                                                                        KmlText += "</description>\r\n";
                                                                        KmlText += "<styleUrl>#bendigo</styleUrl>\r\n";
                                                                        KmlText += "<Point>\r\n";
                                                                        KmlText = KmlText + "<coordinates>" + LongStr + "," + LatStr + ",0.000";
                                                                        KmlText += "</coordinates>\r\n";
                                                                        KmlText += "</Point>\r\n";
                                                                        KmlText += "</Placemark>\r\n";
                                                                        KmlFile.Write(KmlText);
                                                                    }
                                                                }
                                                            }
                                                            if (i == 18)
                                                            {
                                                                if (data[18 + recordStart] == 255 && fixStatus != "2") { data[18 + recordStart] = 0; }
                                                                if (data[18 + recordStart] < 100) { TempString += "0"; }
                                                                if (data[18 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[18 + recordStart]);
                                                            }
                                                            if (i == 19)
                                                            {
                                                                if (data[19 + recordStart] == 255 && fixStatus != "2") { data[19 + recordStart] = 0; }
                                                                if (data[19 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[19 + recordStart]);
                                                            }
                                                            if (i == 20)
                                                            {
                                                                if (data[20 + recordStart] == 255 && fixStatus != "2") { data[20 + recordStart] = 0; }
                                                                if (data[20 + recordStart] < 100) { TempString += "0"; }
                                                                if (data[20 + recordStart] < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(data[20 + recordStart]);
                                                            }
                                                            if (i == 21)
                                                            {
                                                                if (data[21 + recordStart] == 255 && fixStatus != "2") { data[21 + recordStart] = 0; }
                                                                TempString += System.Convert.ToString(data[21 + recordStart]);
                                                            }

                                                            if (i == 22)
                                                            {
                                                                // Fields 22 and 23 are forced to 0 except for code
                                                                // 2, then padded to four digits at characters 48 to
                                                                // 51.
                                                                if (fixStatus != "2") { data[22 + recordStart] = 0; }
                                                                count = data[22 + recordStart] * 256;
                                                            }
                                                            if (i == 23)
                                                            {
                                                                if (fixStatus != "2") { data[23 + recordStart] = 0; }
                                                                count += data[23 + recordStart];
                                                                if (count < 1000) { TempString += "0"; }
                                                                if (count < 100) { TempString += "0"; }
                                                                if (count < 10) { TempString += "0"; }
                                                                TempString += System.Convert.ToString(count);
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            TempString = "";
                                                            recordLines = "";
                                                            i = 31;
                                                            // j = 2 ends the record loop and also lets the
                                                            // end-of-block close below run when this was the
                                                            // final block.
                                                            j = 2;
                                                            DataDump.Write("Data Error\r\n");
                                                        }
                                                    }
                                                    // Lines are built as in the W501 download, except
                                                    // that no year is filtered and the Altitude column
                                                    // is added.
                                                    if (i == 30 && TempString != "")
                                                    {
                                                        DateTime testDate = new DateTime(System.Convert.ToInt16(TempString.Substring(0, 2)) + 2000, 1, 1, new GregorianCalendar());
                                                        Calendar cal = CultureInfo.InvariantCulture.Calendar;
                                                        testDate = cal.AddDays(testDate, System.Convert.ToInt16(TempString.Substring(2, 3)) - 1);
                                                        testDate = cal.AddHours(testDate, System.Convert.ToInt16(TempString.Substring(5, 2)));
                                                        testDate = cal.AddHours(testDate, -1 * timeOffset);
                                                        // dateString is padded by explicit tests, giving the
                                                        // same seven characters as the W501 format strings.
                                                        dateString = System.Convert.ToString(testDate.Year).Substring(2, 2);
                                                        if (testDate.DayOfYear < 10) { dateString += "0"; }
                                                        if (testDate.DayOfYear < 100) { dateString += "0"; }
                                                        dateString = dateString + System.Convert.ToString(testDate.DayOfYear);
                                                        if (testDate.Hour < 10) { dateString += "0"; }
                                                        dateString = dateString + System.Convert.ToString(testDate.Hour);
                                                        if (fixStatus != "0") {
                                                            if (TempString.Length > 45) {
                                                                recordLines = recordLines + dateString.Substring(0, 2) + ",";
                                                                recordLines = recordLines + dateString.Substring(2, 3) + ",";
                                                                recordLines = recordLines + dateString.Substring(5, 2) + ",";
                                                                recordLines = recordLines + TempString.Substring(7, 2) + ",";
                                                                recordLines = recordLines + TempString.Substring(9, 1) + ",";
                                                                recordLines = recordLines + TempString.Substring(10, 2) + ",";
                                                                recordLines = recordLines + TempString.Substring(12, 3) + ",";
                                                                recordLines = recordLines + TempString.Substring(15, 5) + ",";
                                                                if (format == 1)
                                                                {
                                                                    recordLines = recordLines + TempString.Substring(20, 2) + "." + TempString.Substring(22, 6) + ",";
                                                                    recordLines = recordLines + TempString.Substring(28, 1) + ",";
                                                                    recordLines = recordLines + TempString.Substring(29, 3) + "." + TempString.Substring(32, 6) + ",";
                                                                    recordLines = recordLines + TempString.Substring(38, 1) + ",";
                                                                    // Characters 48 to 51, the four-digit number from
                                                                    // fields 22 and 23, fill the Altitude column right
                                                                    // after the longitude.
                                                                    recordLines = recordLines + TempString.Substring(48, 4) + ",";
                                                                    recordLines = recordLines + TempString.Substring(39, 2) + "." + TempString.Substring(41, 1) + ",";
                                                                    recordLines = recordLines + TempString.Substring(42, 2) + ",";
                                                                    recordLines = recordLines + TempString.Substring(44, 3) + ",";
                                                                    recordLines = recordLines + TempString.Substring(47, 1);
                                                                    recordLines = recordLines + "\r\n";
                                                                }

                                                                if (format == 2)
                                                                {
                                                                    // Format 2 puts the point after sign and degrees as
                                                                    // in the W501 lines, then adds the Altitude value
                                                                    // before field 18.
                                                                    recordLines = recordLines + TempString.Substring(20, 3) + "." + TempString.Substring(23, 6) + ",";
                                                                    recordLines = recordLines + TempString.Substring(29, 4) + "." + TempString.Substring(33, 6) + ",";
                                                                    recordLines = recordLines + TempString.Substring(48, 4) + ",";
                                                                    recordLines = recordLines + TempString.Substring(39, 2) + "." + TempString.Substring(41, 1) + ",";
                                                                    recordLines = recordLines + TempString.Substring(42, 2) + ",";
                                                                    recordLines = recordLines + TempString.Substring(44, 3) + ",";
                                                                    recordLines = recordLines + TempString.Substring(47, 1);
                                                                    recordLines = recordLines + "\r\n";
                                                                }
                                                            }else{
                                                                recordLines = "Data Error\r\n";
                                                            }
                                                        }

                                                        TempString = "";
                                                        // As in the W501 download, the block's lines are
                                                        // written after its second record unless this is the
                                                        // final block.
                                                        if (j == 2 && finished == false) {
                                                            DataDump.Write(recordLines);
                                                        }
                                                        if (finished && (j == 1 && fixStatus == "3")) {
                                                            DataDump.Write(recordLines);
                                                        }
                                                    }
                                                }
                                                // Closes the KML elements and both files after the
                                                // final block's second record, as in the W501
                                                // download.
                                                if (finished == true && j >= 2)
                                                {
                                                    try
                                                    {
                                                        KmlText = "</Folder>\r\n";
                                                        KmlText += "</Document>\r\n";
                                                        KmlText += "</kml>\r\n";
                                                        KmlFile.Write(KmlText);
                                                        KmlFile.Close();
                                                    }
                                                    catch (Exception){ }
                                                    // DataDump closes even if the KML write fails.
                                                    DataDump.Close();
                                                }
                                            }
                                        }
                                        catch (TimeoutException)
                                        {
                                            // Reports once, closes both files with the KML end
                                            // tags, and closes the port.
                                            if (finished != true)
                                            {
                                                MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                                KmlText = "</Folder>\r\n";
                                                KmlText += "</Document>\r\n";
                                                KmlText += "</kml>\r\n";
                                                KmlFile.Write(KmlText);
                                                KmlFile.Close();
                                                DataDump.Close();
                                                finished = true;
                                                labelProgress.Text = "";
                                                status.Visible = false;
                                                gpsCom.Close();
                                            }
                                        }
                                    }
                                    catch (TimeoutException)
                                    {
                                        // Byte reads handle their own failures and return, so this
                                        // handler covers timeouts from the two echo writes.
                                        if (finished != true)
                                        {
                                            MessageBox.Show("Error Downloading from Gps Logger " + loggerId, "Timeout Error");
                                            KmlText = "</Folder>\r\n";
                                            KmlText += "</Document>\r\n";
                                            KmlText += "</kml>\r\n";
                                            KmlFile.Write(KmlText);
                                            KmlFile.Close();
                                            DataDump.Close();
                                            finished = true;
                                            labelProgress.Text = "";
                                            status.Visible = false;
                                            gpsCom.Close();
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                }else {
                    // Cancelling only disposes the dialog.
                    downloadDialog.Dispose();
                }
            }
            else {
                // Any other model returns at once, before the dialog is shown or a port is opened.
                return;
            }

            // Runs after every path that did not return early. While opengpscom is still set, the
            // port is closed, the flag cleared and the abort message shown.
            if (opengpscom) {
                gpsCom.Close();
                opengpscom = false;
                MessageBox.Show("Communication Attempt Ended", "Aborting Attempt");
            }
        }
        #endregion
    }
}
