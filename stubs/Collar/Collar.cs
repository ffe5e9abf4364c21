// Stand-in for the collar device (the GPS logger collar and the wildlink radio interface in
// front of it), which we don't have. It lets the host program run every serial exchange it
// has without the hardware.
//
// Run:  mono Collar.exe DATAFILE   (stubs/collar.sh connects its stdin/stdout to a pty.)
// It talks over stdin/stdout as raw bytes and answers the host's exchanges (see
// shared/DEVICE.md and src/) only from its own state, which it reads from DATAFILE. State
// changes (programming, erase, remote download progress) are written back to DATAFILE, and the
// file is read again at every wake, so a test can set up and check the state between jobs.
// Log lines go to stderr.
//
// DATAFILE: plain text, one "key=value" per line; '#' starts a comment line; blank lines are
// ignored. Comments and the order of lines are kept when the file is written back.
//   id=123456            logger ID, 6 digits
//   model=W501           W501 or W500: picks the first (model marker) record of the log
//   frequency=150.123    VHF frequency, MHz (6 digits, with or without the point)
//   version=103          wildlink version, 3 digits (answer to III)
//   battery=812          battery count 0..1023 (volts = 4.125 x count / 1024; < 770 is low)
//   gps=2                GPS state: 0 error, 1 no fix, 2 getting fixes
//   temp=21              temperature now, deg C (used in the marker record)
//   activity=14          activity reading now
//   mortality=0          1 = the collar is in mortality
//   silent=0             1 = the collar never answers anything
//   reply=               when set, the collar answers every wake with this text alone
//                        (F wrong port, E device error, A data stored, ...)
//   keep=                a program key (e.g. terrain) the collar keeps at its value here
//                        whatever the host sends, and so echoes back
//   sent=0               stored fixes a remote download has already sent (start choice 1
//                        sends only the fixes after these)
//   cut=0                N > 0: a download (C, B, D) sends half of block N, then nothing more
//                        (a link lost mid-download)
//   endinlast=0          1: a download's last block of records carries the end marker (bytes
//                        58-60 = 0xFE) in place of a block of 64 x 0xFE
//   start=2025-03-01 12:00   when logging started (device time): the time of the model marker
//                        record; programming sets it to the clock it is given
//   sat=PRN,SNR          one line per satellite in view (GSV sentences for the gps job)
//   fix=DATE TIME,STATUS,LAT,LON,ALT,HDOP,SATS,TTF,DIM,TEMP,ACT,SPEED
//                        one line per stored record, oldest first, e.g.
//                        fix=2025-03-14 06:00,192,45.501250,-75.118700,123,1.2,7,34,3,21,15,0.4
//                        DATE TIME is device time (the host subtracts the zone offset), years
//                        2025..2050 (the W501 host drops lines whose year reads 26);
//                        STATUS 192 fix, 224 no fix, 240, 241, 255 (see DEVICE.md);
//                        LAT/LON signed decimal degrees (negative = S / W); ALT metres;
//                        HDOP; satellites; time to fix, s; DIM 2 or 3 (2D/3D); TEMP deg C;
//                        activity count; SPEED (sent x 10). Missing trailing fields are 0.
//   Program (written by programming; vhf_on absent = "not programmed"), one key a line:
//   vhf_on=06, vhf_off=18   VHF on/off hour (device time), 2 digits each
//   terrain=78           fix time limit code: 3C 60 s, 78 120 s, B4 180 s
//   zone=05              zone code: 00..10 = -00..-10 h, 51..62 = +01..+12 h
//   activity_mode=0      1 = activity 15 minutes prior to fix
//   mortality_mode=0     0 none, 1 slow, 2 fast (W500: 0/1)
//   mortality_time=0     mortality hours char: 0 4 6 8 A (10) C (12)
//   remote=1, light=0    remote download / light detector enabled
//   schedules=1          number of daily schedules (W501)
//   schedule1=001,00,01,23  day of year it begins, first fix hour, interval, last fix hour
//   schedule2=...  schedule3=...
//   clock=2026-12-14 06:05  clock set by the last programming (device time)
//   fixsched=YYDDDHHMM   W500 fix schedule, one line per fix as uploaded (YY as sent); the
//                        last block may be filled out after its fixes with 0x45, which is no fix

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace CollarStandIn
{
    /// <summary>Raw byte link over stdin/stdout, with read timeouts.</summary>
    sealed class Link
    {
        readonly Stream input = Console.OpenStandardInput();
        readonly Stream output = Console.OpenStandardOutput();
        readonly Queue<byte> queue = new Queue<byte>();
        bool eof;

        public Link()
        {
            var pump = new Thread(Pump);
            pump.IsBackground = true;
            pump.Start();
        }

        void Pump()
        {
            var buf = new byte[4096];
            try
            {
                while (true)
                {
                    int n = input.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    lock (queue)
                    {
                        for (int i = 0; i < n; i++) queue.Enqueue(buf[i]);
                        Monitor.PulseAll(queue);
                    }
                }
            }
            catch (IOException) { }
            lock (queue)
            {
                eof = true;
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>Next byte, or -1 after timeoutMs (negative: wait for ever).</summary>
        public int Read(int timeoutMs)
        {
            var clock = Stopwatch.StartNew();
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    if (eof) throw new EndOfStreamException();
                    if (timeoutMs < 0)
                    {
                        Monitor.Wait(queue);
                        continue;
                    }
                    int left = timeoutMs - (int)clock.ElapsedMilliseconds;
                    if (left <= 0) return -1;
                    Monitor.Wait(queue, left);
                }
                return queue.Dequeue();
            }
        }

        /// <summary>n bytes, each within timeoutMs of the one before; null on a timeout.</summary>
        public byte[] Read(int n, int timeoutMs)
        {
            var b = new byte[n];
            for (int i = 0; i < n; i++)
            {
                int c = Read(timeoutMs);
                if (c < 0) return null;
                b[i] = (byte)c;
            }
            return b;
        }

        public void Send(byte[] b)
        {
            output.Write(b, 0, b.Length);
            output.Flush();
        }

        public void Send(string ascii)
        {
            Send(Encoding.ASCII.GetBytes(ascii));
        }
    }

    /// <summary>The data file: key=value lines, kept in order with their comments.</summary>
    sealed class State
    {
        static readonly string[] ListKeys = { "sat", "fix", "fixsched" };
        public readonly string Path;
        List<string> layout = new List<string>();
        Dictionary<string, string> values = new Dictionary<string, string>();
        Dictionary<string, List<string>> lists = new Dictionary<string, List<string>>();

        public State(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            Reload();
        }

        /// <summary>Reads the file again (it is small), so edits made by a test take effect.</summary>
        public void Reload()
        {
            layout = new List<string>(File.ReadAllLines(Path));
            values = new Dictionary<string, string>();
            lists = new Dictionary<string, List<string>>();
            foreach (string k in ListKeys) lists[k] = new List<string>();
            foreach (string raw in layout)
            {
                string key, value;
                if (!Split(raw, out key, out value)) continue;
                if (lists.ContainsKey(key)) lists[key].Add(value);
                else values[key] = value;
            }
        }

        static bool Split(string raw, out string key, out string value)
        {
            key = value = null;
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.Length == 0 || line[0] == '#' || eq <= 0) return false;
            key = line.Substring(0, eq).Trim().ToLowerInvariant();
            value = line.Substring(eq + 1).Trim();
            return true;
        }

        public void Save()
        {
            var text = new StringBuilder();
            var done = new HashSet<string>();
            foreach (string raw in layout)
            {
                string key, value;
                if (!Split(raw, out key, out value))
                {
                    text.Append(raw).Append('\n');
                    continue;
                }
                if (done.Contains(key)) continue;
                done.Add(key);
                if (lists.ContainsKey(key))
                    foreach (string v in lists[key]) text.Append(key).Append('=').Append(v).Append('\n');
                else if (values.ContainsKey(key))
                    text.Append(key).Append('=').Append(values[key]).Append('\n');
            }
            foreach (var kv in values)
                if (!done.Contains(kv.Key)) text.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            foreach (var kv in lists)
                if (!done.Contains(kv.Key))
                    foreach (string v in kv.Value) text.Append(kv.Key).Append('=').Append(v).Append('\n');
            string tmp = Path + ".tmp";
            File.WriteAllText(tmp, text.ToString(), new UTF8Encoding(false));
            if (File.Exists(Path)) File.Delete(Path);
            File.Move(tmp, Path);
            layout = new List<string>(text.ToString().TrimEnd('\n').Split('\n'));
        }

        public string Get(string key, string def)
        {
            string v;
            return values.TryGetValue(key, out v) && v.Length > 0 ? v : def;
        }

        public int GetInt(string key, int def)
        {
            int v;
            return int.TryParse(Get(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public bool Has(string key) { return values.ContainsKey(key); }
        public void Set(string key, string value) { values[key] = value; }
        public List<string> List(string key) { return lists[key]; }
    }

    /// <summary>One stored record of the log.</summary>
    sealed class Fix
    {
        public DateTime Time;
        public int Status = 192, Alt, Sats, Ttf, Dim, Temp, Act;
        public double Lat, Lon, Hdop, Speed;

        public static Fix Parse(string text)
        {
            string[] f = text.Split(',');
            var x = new Fix();
            x.Time = DateTime.ParseExact(f[0].Trim(), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            x.Status = Int(f, 1, 192);
            x.Lat = Num(f, 2);
            x.Lon = Num(f, 3);
            x.Alt = Int(f, 4, 0);
            x.Hdop = Num(f, 5);
            x.Sats = Int(f, 6, 0);
            x.Ttf = Int(f, 7, 0);
            x.Dim = Int(f, 8, 0);
            x.Temp = Int(f, 9, 0);
            x.Act = Int(f, 10, 0);
            x.Speed = Num(f, 11);
            return x;
        }

        static double Num(string[] f, int i)
        {
            return i < f.Length && f[i].Trim().Length > 0 ? double.Parse(f[i].Trim(), CultureInfo.InvariantCulture) : 0;
        }

        static int Int(string[] f, int i, int def)
        {
            return i < f.Length && f[i].Trim().Length > 0 ? int.Parse(f[i].Trim(), CultureInfo.InvariantCulture) : def;
        }
    }

    sealed class Collar
    {
        const int Quiet = 5;        // ms of silence that ends a wake burst
        const int StepWait = 15000; // ms the collar waits for the host's next step

        readonly Link link;
        readonly State st;

        Collar(Link link, State st)
        {
            this.link = link;
            this.st = st;
        }

        static void Log(string s)
        {
            Console.Error.WriteLine("collar: " + s);
        }

        static string Show(byte[] b)
        {
            var s = new StringBuilder();
            foreach (byte c in b) s.Append(c >= 32 && c < 127 ? ((char)c).ToString() : "<" + c + ">");
            return s.ToString();
        }

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Collar.exe DATAFILE");
                return 2;
            }
            var collar = new Collar(new Link(), new State(args[0]));
            try
            {
                collar.Run();
            }
            catch (EndOfStreamException)
            {
                Log("link closed");
            }
            return 0;
        }

        void Run()
        {
            Log("ready, ID " + Id + ", data file " + st.Path);
            while (true)
            {
                // A wake burst is what one host Write sends; its retries come after a read
                // timeout, so a short silence ends it. The rest of the burst is drained so a
                // burst gets one reply.
                var burst = new List<byte>();
                burst.Add((byte)link.Read(-1));
                int c;
                while ((c = link.Read(Quiet)) >= 0) burst.Add((byte)c);
                byte[] b = burst.ToArray();
                try
                {
                    st.Reload();
                    if (st.GetInt("silent", 0) != 0)
                    {
                        Log("silent, ignored " + Show(b));
                        continue;
                    }
                    Log("<- " + Show(b));
                    if (st.Get("reply", "") != "") Reply(st.Get("reply", ""));
                    else Dispatch(b);
                }
                catch (Exception e) when (!(e is EndOfStreamException))
                {
                    Log("error (check the data file): " + e.Message);
                }
            }
        }

        void Dispatch(byte[] b)
        {
            string s = Encoding.ASCII.GetString(b);
            switch ((char)b[0])
            {
                case 'I': Reply("J" + Digits(st.Get("version", "100"), 3)); break;
                case 'X':
                    if (s.StartsWith("XXX")) Erase(true);
                    else Reply("L");
                    break;
                case 'W': Erase(false); break;
                case 'L': Diagnostics(); break;
                case 'O': Sentences(); break;
                case 'C': Download('C'); break;
                case 'B': Download('B'); break;
                case 'D': Download('D'); break;
                case 'Q': Dump(); break;
                case 'J': RemoteReset(s); break;
                case 'H': Program501(); break;
                case 'F': Program500(); break;
                default: Log("not a wake, ignored"); break;
            }
        }

        /// <summary>
        /// Gives up an exchange: logs why and drops what is queued, so stray bytes are not read
        /// as the next wake (the host retries its wakes).
        /// </summary>
        void Abort(string why)
        {
            Log(why);
            while (link.Read(4 * Quiet) >= 0) { }
        }

        /// <summary>Reads the host's ack; false (and the exchange given up) unless it is want.</summary>
        bool Ack(string want, string what)
        {
            byte[] ack = link.Read(want.Length, StepWait);
            if (ack != null && Encoding.ASCII.GetString(ack) == want) return true;
            Abort((ack == null ? "no ack" : "wrong ack " + Show(ack)) + " for " + what);
            return false;
        }

        void Reply(string ascii)
        {
            Reply(Encoding.ASCII.GetBytes(ascii));
        }

        void Reply(byte[] b)
        {
            link.Send(b);
            Log("-> " + (b.Length > 40 ? b.Length + " bytes" : Show(b)));
        }

        // ---- state helpers ----

        static string Digits(string text, int n)
        {
            var d = new StringBuilder();
            foreach (char ch in text) if (ch >= '0' && ch <= '9') d.Append(ch);
            string s = d.ToString();
            if (s.Length > n) s = s.Substring(s.Length - n);
            return s.PadLeft(n, '0');
        }

        string Id { get { return Digits(st.Get("id", "000000"), 6); } }
        string Frequency { get { return Digits(st.Get("frequency", "000000"), 6); } }
        string Zone { get { return Digits(st.Get("zone", "00"), 2); } }
        bool Programmed { get { return st.Has("vhf_on"); } }

        List<Fix> Fixes()
        {
            var list = new List<Fix>();
            foreach (string f in st.List("fix")) list.Add(Fix.Parse(f));
            return list;
        }

        DateTime Start(List<Fix> fixes)
        {
            DateTime t;
            if (DateTime.TryParseExact(st.Get("start", ""), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            return fixes.Count > 0 ? fixes[0].Time : new DateTime(2025, 1, 1);
        }

        static byte Temp(int t)
        {
            return (byte)(t >= 0 ? Math.Min(t, 80) : 80 + Math.Min(-t, 175));
        }

        static byte Clamp(double v)
        {
            return (byte)Math.Max(0, Math.Min(254, (int)Math.Round(v)));
        }

        // ---- records ----

        /// <summary>
        /// A 30-byte record, the inverse of the host's decoding (MainMenu.Download.cs): bytes 1-2 year
        /// and day of year, 3-4 hour and minute, 5 status, 6 activity, 7 temperature, 8-9 block,
        /// 10-13 and 14-17 latitude and longitude, 18 HDOP x 10, 19 satellites, 20 time to fix,
        /// 21 2D/3D, 22-23 altitude, 24 speed x 10; unwritten bytes read 0xFF.
        /// </summary>
        static byte[] Record(DateTime t, int status, int act, int temp, int block, Fix f)
        {
            var r = new byte[30];
            for (int i = 0; i < r.Length; i++) r[i] = 0xFF;
            r[0] = (byte)Math.Max(0, Math.Min(255, 10 * (t.Year - 2025) + t.DayOfYear / 100));
            r[1] = (byte)(t.DayOfYear % 100);
            r[2] = (byte)t.Hour;
            r[3] = (byte)t.Minute;
            r[4] = (byte)status;
            r[5] = Clamp(act);
            r[6] = Temp(temp);
            r[7] = (byte)(block >> 8);
            r[8] = (byte)block;
            if (f != null)
            {
                Coordinate(r, 9, f.Lat);
                Coordinate(r, 13, f.Lon);
                r[17] = Clamp(f.Hdop * 10);
                r[18] = Clamp(f.Sats);
                r[19] = Clamp(f.Ttf);
                r[20] = Clamp(f.Dim);
                int alt = Math.Max(0, Math.Min(65535, f.Alt));
                r[21] = (byte)(alt >> 8);
                r[22] = (byte)alt;
                r[23] = Clamp(f.Speed * 10);
            }
            return r;
        }

        /// <summary>
        /// Degrees and minutes as deg x 1e6 + minutes x 1e4, a big-endian IEEE binary32 whose
        /// sign bit gives the hemisphere (set = S or W).
        /// </summary>
        static void Coordinate(byte[] r, int at, double degrees)
        {
            double a = Math.Abs(degrees);
            long deg = (long)Math.Floor(a);
            long min = (long)Math.Round((a - deg) * 60 * 10000);
            if (min >= 600000)
            {
                deg++;
                min -= 600000;
            }
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes((float)(deg * 1000000 + min)), 0);
            if (degrees < 0) bits |= 0x80000000u;
            r[at] = (byte)(bits >> 24);
            r[at + 1] = (byte)(bits >> 16);
            r[at + 2] = (byte)(bits >> 8);
            r[at + 3] = (byte)bits;
        }

        /// <summary>
        /// The log as stored: the model marker record (W501 208, W500 224) at index 0, then one
        /// record per stored fix. Two records make a flash block: record k is in block k/2 + 1.
        /// </summary>
        List<byte[]> Records(List<Fix> fixes)
        {
            int act = st.GetInt("activity", 0), temp = st.GetInt("temp", 0);
            int marker = st.Get("model", "W501").ToUpperInvariant() == "W500" ? 224 : 208;
            var recs = new List<byte[]>();
            recs.Add(Record(Start(fixes), marker, act, temp, 1, null));
            for (int i = 0; i < fixes.Count; i++)
            {
                Fix f = fixes[i];
                recs.Add(Record(f.Time, f.Status, f.Act, f.Temp, (i + 1) / 2 + 1, f));
            }
            return recs;
        }

        /// <summary>A no-fix record (status 224) that fills the second half of a last block.</summary>
        byte[] Pad(byte[] before)
        {
            var r = new byte[30];
            for (int i = 0; i < r.Length; i++) r[i] = 0xFF;
            Array.Copy(before, r, 4);
            r[4] = 224;
            r[5] = Clamp(st.GetInt("activity", 0));
            r[6] = Temp(st.GetInt("temp", 0));
            r[7] = before[7];
            r[8] = before[8];
            return r;
        }

        /// <summary>
        /// Download blocks: two records, then 4 bytes: 0, 0 and the block number high, low (the
        /// W500 and remote host echoes bytes 63 and 64 as its ack). Both records of each block
        /// are filled; the last block is 64 x 0xFE.
        /// </summary>
        List<byte[]> Blocks(List<byte[]> recs)
        {
            var blocks = new List<byte[]>();
            for (int i = 0; i < recs.Count; i += 2)
            {
                var b = new byte[64];
                Array.Copy(recs[i], 0, b, 0, 30);
                Array.Copy(i + 1 < recs.Count ? recs[i + 1] : Pad(recs[i]), 0, b, 30, 30);
                b[62] = recs[i][7];
                b[63] = recs[i][8];
                blocks.Add(b);
            }
            if (st.GetInt("endinlast", 0) != 0 && blocks.Count > 0)
            {
                for (int i = 57; i < 60; i++) blocks[blocks.Count - 1][i] = 0xFE;
                return blocks;
            }
            var end = new byte[64];
            for (int i = 0; i < 64; i++) end[i] = 0xFE;
            blocks.Add(end);
            return blocks;
        }

        // ---- exchanges ----

        /// <summary>XXX + serial (W501): G, erase, W + ID. WWW (W500): G, erase, W.</summary>
        void Erase(bool w501)
        {
            Reply("G");
            st.List("fix").Clear();
            st.Set("sent", "0");
            st.Save();
            Log("erased");
            Reply(w501 ? "W" + Id : "W");
        }

        /// <summary>JLP + serial number: only the collar with that ID answers Z and resets.</summary>
        void RemoteReset(string s)
        {
            string sn = s.StartsWith("JLP") ? s.Substring(3) : "";
            if (Digits(sn, 6) == Id && sn.Trim().Length > 0) Reply("Z");
            else Log("reset for serial number '" + sn + "' is not for this collar");
        }

        /// <summary>LLL: L, G, then the 76-byte report read by Diagnostics_Click (MainMenu.Diagnostics.cs).</summary>
        void Diagnostics()
        {
            var r = new List<byte>();
            r.AddRange(Encoding.ASCII.GetBytes(Id + Frequency));                 // 1-12
            if (Programmed)
            {
                r.AddRange(Encoding.ASCII.GetBytes(
                    Digits(st.Get("vhf_on", ""), 2) + Digits(st.Get("vhf_off", ""), 2)       // 13-16
                    + Ch(st.Get("terrain", "78"), 2) + Zone                                  // 17-20
                    + Ch(st.Get("activity_mode", "0"), 1) + Ch(st.Get("mortality_mode", "0"), 1)
                    + Ch(st.Get("mortality_time", "0"), 1) + Ch(st.Get("remote", "0"), 1)
                    + Ch(st.Get("light", "0"), 1)                                             // 21-25
                    + Ch(st.Get("schedules", "0"), 1)));                                      // 26
                for (int i = 1; i <= 3; i++) r.AddRange(Encoding.ASCII.GetBytes(Schedule(i))); // 27-56
                r.AddRange(Encoding.ASCII.GetBytes("00000"));                             // 57-61
            }
            else
            {
                for (int i = 13; i <= 61; i++) r.Add(0xFF);                             // unprogrammed
            }
            List<Fix> fixes = Fixes();
            int blocks = fixes.Count > 0 ? (fixes.Count + 2) / 2 : 0;
            int battery = Math.Max(0, Math.Min(65535, st.GetInt("battery", 0)));
            r.Add((byte)(blocks >> 8));                                                 // 62-63
            r.Add((byte)blocks);
            r.Add((byte)(st.GetInt("mortality", 0) != 0 ? 1 : 0));                      // 64
            r.Add((byte)(battery < 770 ? 1 : 0));                                       // 65
            r.Add(Clamp(st.GetInt("activity", 0)));                                     // 66
            r.Add(0);                                                                   // 67-68
            r.Add(0);
            r.Add((byte)(battery >> 8));                                                // 69-70
            r.Add((byte)battery);
            for (int i = 71; i <= 75; i++) r.Add(0);                                    // 71-75
            r.Add((byte)Math.Max(0, Math.Min(255, st.GetInt("gps", 0))));               // 76
            Reply("L");
            Reply("G");
            Reply(r.ToArray());
        }

        static string Ch(string v, int n)
        {
            v = v.Trim().ToUpperInvariant();
            return v.Length >= n ? v.Substring(0, n) : v.PadLeft(n, '0');
        }

        /// <summary>A schedule as the host sent it: '0', day (3), first fix, interval, last fix (2 each).</summary>
        string Schedule(int i)
        {
            string[] p = st.Get("schedule" + i, "000,00,00,00").Split(',');
            if (p.Length < 4) p = new[] { "000", "00", "00", "00" };
            return "0" + Digits(p[0], 3) + Digits(p[1], 2) + Digits(p[2], 2) + Digits(p[3], 2);
        }

        /// <summary>
        /// OOO: M, then 10 rounds of 64 bytes: one GSV message from the satellites in view
        /// (total messages, message number, satellites in view, then PRN and SNR for up to four
        /// satellites), padded with 0x00. The host acks each round with 000..009.
        /// </summary>
        void Sentences()
        {
            var sats = new List<int[]>();
            foreach (string line in st.List("sat"))
            {
                string[] p = line.Split(',');
                sats.Add(new[] { int.Parse(p[0].Trim(), CultureInfo.InvariantCulture),
                                 p.Length > 1 ? int.Parse(p[p.Length - 1].Trim(), CultureInfo.InvariantCulture) : 0 });
            }
            bool gpsWorks = st.GetInt("gps", 0) != 0;
            int total = Math.Max(1, (sats.Count + 3) / 4);
            Reply("M");
            for (int round = 0; round < 10; round++)
            {
                var text = new StringBuilder();
                if (gpsWorks)
                {
                    int msg = round % total + 1;
                    text.Append(total).Append(',').Append(msg).Append(',').Append(sats.Count.ToString("00"));
                    for (int i = (msg - 1) * 4; i < Math.Min(sats.Count, msg * 4); i++)
                        text.Append(',').Append(sats[i][0].ToString("00")).Append(',').Append(sats[i][1].ToString("00"));
                }
                var b = new byte[64];
                byte[] t = Encoding.ASCII.GetBytes(text.ToString());
                Array.Copy(t, b, Math.Min(64, t.Length));
                Reply(b);
                if (!Ack(round.ToString("000"), "round " + round)) return;
            }
        }

        /// <summary>
        /// C (W501) / B (W500) download and D remote download: R + zone + ID + M (no data: Z in
        /// place of the M, so the host's "No Data Stored" message carries the ID);
        /// the host's request (C/B: 5 digits + B; D: start choice + 6 ID digits); then the blocks,
        /// each waiting for the host's ack: C "00", B and D the decimal text of bytes 63 and 64.
        /// </summary>
        void Download(char cmd)
        {
            List<Fix> fixes = Fixes();
            if (fixes.Count == 0)
            {
                Reply("R" + Zone + Id + "Z");   // the host reads Z after the ID as "no data"
                return;
            }
            Reply("R" + Zone + Id + "M");
            List<byte[]> recs = Records(fixes);
            int from = 0;
            if (cmd == 'D')
            {
                byte[] req = link.Read(7, StepWait);
                if (req == null)
                {
                    Abort("no start choice");
                    return;
                }
                Log("<- " + Show(req));
                if (req[0] == '1')
                    from = 1 + Math.Max(0, Math.Min(fixes.Count, st.GetInt("sent", 0)));
            }
            else
            {
                var req = new List<byte>();
                int c;
                while ((c = link.Read(StepWait)) >= 0 && c != 'B' && req.Count < 16) req.Add((byte)c);
                if (c != 'B')
                {
                    Abort("no block request");
                    return;
                }
                Log("<- " + Show(req.ToArray()) + "B");
            }
            List<byte[]> blocks = Blocks(recs.GetRange(from, recs.Count - from));
            for (int i = 0; i < blocks.Count; i++)
            {
                byte[] b = blocks[i];
                if (i + 1 == st.GetInt("cut", 0))
                {
                    var half = new byte[32];
                    Array.Copy(b, half, 32);
                    link.Send(half);
                    Abort("download cut in block " + (i + 1));
                    return;
                }
                link.Send(b);
                string want = cmd == 'C' ? "00" : b[62].ToString(CultureInfo.InvariantCulture) + b[63].ToString(CultureInfo.InvariantCulture);
                if (!Ack(want, "block " + (i + 1) + " of " + blocks.Count)) return;
            }
            Log("-> " + blocks.Count + " blocks, " + (recs.Count - from) + " records");
            if (cmd == 'D')
            {
                st.Set("sent", fixes.Count.ToString(CultureInfo.InvariantCulture));
                st.Save();
            }
        }

        /// <summary>Q: Q, then the log as 64-byte blocks of two 32-byte records, no acks; last block 64 x 0xFE.</summary>
        void Dump()
        {
            List<byte[]> recs = Records(Fixes());
            Reply("Q");
            var all = new List<byte>();
            for (int i = 0; i < recs.Count; i += 2)
            {
                for (int h = 0; h < 2; h++)
                {
                    byte[] r = i + h < recs.Count ? recs[i + h] : Pad(recs[i]);
                    all.AddRange(r);
                    all.Add(0xFF);
                    all.Add(0xFF);
                }
            }
            for (int i = 0; i < 64; i++) all.Add(0xFE);
            Reply(all.ToArray());
        }

        /// <summary>Wake for programming: A when data is stored, else S + ID + frequency, erase, 0xFE.</summary>
        bool ProgramWake()
        {
            if (st.List("fix").Count > 0)
            {
                Reply("A");
                return false;
            }
            Reply("S" + Id + Frequency);
            st.List("fix").Clear();
            st.Set("sent", "0");
            Reply(new byte[] { 0xFE });
            return true;
        }

        void StoreOptions(string o, int light, int remote, int mortTime)
        {
            string keep = st.Get("keep", ""), kept = st.Get(keep, "");
            st.Set("vhf_on", o.Substring(0, 2));
            st.Set("vhf_off", o.Substring(2, 2));
            st.Set("terrain", o.Substring(4, 2));
            st.Set("zone", o.Substring(6, 2));
            st.Set("activity_mode", o.Substring(8, 1));
            st.Set("mortality_mode", o.Substring(9, 1));
            st.Set("light", o.Substring(light, 1));
            st.Set("remote", o.Substring(remote, 1));
            st.Set("mortality_time", o.Substring(mortTime, 1));
            if (keep != "") st.Set(keep, kept);
        }

        /// <summary>
        /// HHH (W501): wake, then 52 option bytes "A" + on(2) off(2) terrain(2) zone(2) activity
        /// mortality remote light "00" mortality-time schedules(1) 3 x schedule(10) "00000";
        /// the collar echoes the 15 bytes after the "A"; then the clock, and T.
        /// </summary>
        void Program501()
        {
            if (!ProgramWake()) return;
            int first = link.Read(StepWait);
            if (first != 'A')
            {
                st.Save();
                Abort("no option block (got " + first + ")");
                return;
            }
            byte[] ob = link.Read(51, StepWait);
            if (ob == null)
            {
                st.Save();
                Abort("option block cut short");
                return;
            }
            string o = Encoding.ASCII.GetString(ob);
            Log("<- A" + o);
            StoreOptions(o, 11, 10, 14);
            st.Set("schedules", o.Substring(15, 1));
            for (int i = 0; i < 3; i++)
            {
                string s = o.Substring(16 + 10 * i, 10);
                st.Set("schedule" + (i + 1), s.Substring(1, 3) + "," + s.Substring(4, 2) + "," + s.Substring(6, 2) + "," + s.Substring(8, 2));
            }
            st.List("fixsched").Clear();
            st.Save();
            string echo = Digits(st.Get("vhf_on", ""), 2) + Digits(st.Get("vhf_off", ""), 2) + Ch(st.Get("terrain", ""), 2) + Zone
                + Ch(st.Get("activity_mode", ""), 1) + Ch(st.Get("mortality_mode", ""), 1) + Ch(st.Get("remote", ""), 1)
                + Ch(st.Get("light", ""), 1) + o.Substring(12, 2) + Ch(st.Get("mortality_time", ""), 1);
            Reply(echo);
            Clock();
        }

        /// <summary>
        /// FFF (W500): wake, then 13 option bytes on(2) off(2) terrain(2) zone(2) activity
        /// mortality light remote mortality-time; 15-byte answer; fix blocks (15 x 4 bytes + sum
        /// + 0 0), each answered with the collar's own sum; the end block (60 x 0x45) answered
        /// with the block count and Q; then the clock, and T.
        /// </summary>
        void Program500()
        {
            if (!ProgramWake()) return;
            byte[] ob = link.Read(13, StepWait);
            if (ob == null)
            {
                st.Save();
                Abort("option block cut short");
                return;
            }
            string o = Encoding.ASCII.GetString(ob);
            Log("<- " + o);
            StoreOptions(o, 10, 11, 12);
            st.Save();
            Reply(Digits(st.Get("vhf_on", ""), 2) + Digits(st.Get("vhf_off", ""), 2) + Ch(st.Get("terrain", ""), 2) + Zone
                + Ch(st.Get("activity_mode", ""), 1) + Ch(st.Get("mortality_mode", ""), 1) + Ch(st.Get("light", ""), 1)
                + "00" /* two bytes the host skips */ + Ch(st.Get("remote", ""), 1) + Ch(st.Get("mortality_time", ""), 1));
            var sched = new List<string>();
            int count = 0;
            while (true)
            {
                byte[] b = link.Read(64, StepWait);
                if (b == null)
                {
                    Abort("fix upload cut short after " + count + " blocks");
                    return;
                }
                bool end = true;
                for (int i = 0; i < 60; i++) if (b[i] != 0x45) end = false;
                if (end)
                {
                    Reply(new byte[] { (byte)count, (byte)'Q' });
                    break;
                }
                int sum = 0;
                for (int i = 0; i < 60; i++) sum += b[i];
                for (int i = 0; i < 60; i += 4)
                    if (b[i] != 0x45) sched.Add(b[i].ToString("000") + b[i + 1].ToString("00") + b[i + 2].ToString("00") + b[i + 3].ToString("00"));
                count++;
                link.Send(new byte[] { (byte)(sum >> 8), (byte)sum });
            }
            Log("fix schedule: " + sched.Count + " fixes in " + count + " blocks");
            st.List("fixsched").Clear();
            st.List("fixsched").AddRange(sched);
            st.Save();
            Clock();
        }

        /// <summary>Clock: YY, day of year high, low, hour, minute; echoed; then the host sends T.</summary>
        void Clock()
        {
            byte[] c = link.Read(5, StepWait);
            if (c == null)
            {
                Abort("no clock");
                return;
            }
            var t = new DateTime(2000 + c[0], 1, 1).AddDays(c[1] * 256 + c[2] - 1).AddHours(c[3]).AddMinutes(c[4]);
            string when = t.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            st.Set("clock", when);
            st.Set("start", when);
            st.Save();
            Reply(new byte[] { (byte)(t.Year % 100), (byte)(t.DayOfYear >> 8), (byte)t.DayOfYear, (byte)t.Hour, (byte)t.Minute });
            int go = link.Read(StepWait);
            Log(go == 'T' ? "programmed, clock " + when : "no T after the clock (got " + go + ")");
        }
    }
}
