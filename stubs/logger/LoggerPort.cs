// Stand-in for the USB temperature/humidity logger, which this machine lacks: a plain stand-in,
// not the device. UsbCommand calls it where it would call the USB port. Each attached logger's
// memory is one file in the logger folder (the setting LoggerFolder): copying a file there plugs
// a logger in, removing it unplugs it. The file holds Key=Value lines (model, serial, firmware and
// protocol versions, clock, state, battery and the settings last written) and one line per logged
// reading: "reading=", "front=" or "rear=" (the front and rear shadow areas), then
// "yyyy-MM-dd HH:mm:ss,value1,value2" and ",1" for a marked reading. Every answer comes from
// that memory, and the commands change it as a logger does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LoggerStandIn
{
    public class Reading
    {
        public DateTime Time;
        public float Value1;
        public float Value2;
        public bool Mark;
    }

    /// <summary>
    /// One logger's memory, as read from its file.
    /// </summary>
    public class LoggerMemory
    {
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        public Dictionary<string, string> Values = new Dictionary<string, string>();
        public List<Reading> Readings = new List<Reading>();
        public List<Reading> Front = new List<Reading>();
        public List<Reading> Rear = new List<Reading>();

        public static LoggerMemory Load(string file)
        {
            LoggerMemory m = new LoggerMemory();
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq < 0)
                {
                    continue;
                }
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                List<Reading> area = key == "reading" ? m.Readings : key == "front" ? m.Front : key == "rear" ? m.Rear : null;
                if (area == null)
                {
                    m.Values[key] = value;
                    continue;
                }
                string[] f = value.Split(',');
                area.Add(new Reading
                {
                    Time = DateTime.ParseExact(f[0], TimeFormat, CultureInfo.InvariantCulture),
                    Value1 = float.Parse(f[1], CultureInfo.InvariantCulture),
                    Value2 = float.Parse(f[2], CultureInfo.InvariantCulture),
                    Mark = f.Length > 3 && f[3] == "1"
                });
            }
            // The clock runs on from the time it was last written.
            DateTime clock;
            if (m.Values.ContainsKey("DeviceTime") && DateTime.TryParseExact(m.Values["DeviceTime"], TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out clock))
            {
                m.Values["DeviceTime"] = clock.Add(DateTime.Now - File.GetLastWriteTime(file)).ToString(TimeFormat, CultureInfo.InvariantCulture);
            }
            return m;
        }

        public void Save(string file)
        {
            List<string> lines = new List<string> { "# USB logger stand-in memory: one file = one attached logger" };
            lines.AddRange(Values.Select(kv => kv.Key + "=" + kv.Value));
            foreach (var area in new[] { Tuple.Create("reading", Readings), Tuple.Create("front", Front), Tuple.Create("rear", Rear) })
            {
                lines.AddRange(area.Item2.Select(r => area.Item1 + "=" + r.Time.ToString(TimeFormat, CultureInfo.InvariantCulture) + "," +
                    r.Value1.ToString(CultureInfo.InvariantCulture) + "," + r.Value2.ToString(CultureInfo.InvariantCulture) + (r.Mark ? ",1" : "")));
            }
            File.WriteAllLines(file, lines);
        }

        public int Int(string key)
        {
            int value;
            return Values.ContainsKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    /// <summary>
    /// The USB port of one attached logger.
    /// </summary>
    public class LoggerPort
    {
        public readonly string FileName;
        /// <summary>Set when the logger restarts after a firmware upgrade: this handle is gone, the logger enumerates anew.</summary>
        public bool Restarted { get; private set; }
        private MemoryStream image;

        /// <summary>
        /// The memory files in folder of the loggers with this vendor/product pair (keys VendorId and ProductId).
        /// </summary>
        public static List<string> Find(string folder, int vendorId, int productId)
        {
            List<string> found = new List<string>();
            if (!Directory.Exists(folder))
            {
                return found;
            }
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                // Only the Key=Value head is read, as a port only sees the descriptor.
                Dictionary<string, string> head = File.ReadLines(file).TakeWhile(l => !l.StartsWith("reading=") && !l.StartsWith("front=") && !l.StartsWith("rear=")).Where(l => l.Contains("="))
                    .Select(l => l.Split(new[] { '=' }, 2)).GroupBy(kv => kv[0].Trim()).ToDictionary(g => g.Key, g => g.Last()[1].Trim());
                if (Number(head, "VendorId") == vendorId && Number(head, "ProductId") == productId)
                {
                    found.Add(file);
                }
            }
            return found;
        }

        private static int Number(Dictionary<string, string> head, string key)
        {
            string s = head.ContainsKey(key) ? head[key] : "";
            return s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : new LoggerMemory { Values = head }.Int(key);
        }

        public LoggerPort(string file)
        {
            FileName = file;
        }

        public bool Attached { get { return !Restarted && File.Exists(FileName); } }

        public LoggerMemory Read()
        {
            if (!Attached)
            {
                throw new IOException("logger not attached");
            }
            return LoggerMemory.Load(FileName);
        }

        /// <summary>
        /// Replaces the settings, takes the clock the PC sends (DeviceTime) and clears the logged
        /// readings and both shadow areas. The logger then starts at once (after its delay), waits
        /// for its button or for its start time. Returns 0, or 2 when a timed start lies before the
        /// clock (nothing is written then).
        /// </summary>
        public int WriteSettings(Dictionary<string, string> settings)
        {
            LoggerMemory m = Read();
            LoggerMemory s = new LoggerMemory { Values = settings };
            DateTime start;
            if (s.Int("StartModelValue") == 2 && DateTime.TryParseExact(settings["TimingStart"], LoggerMemory.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                && start <= DateTime.ParseExact(settings["DeviceTime"], LoggerMemory.TimeFormat, CultureInfo.InvariantCulture))
            {
                return 2;
            }
            foreach (var kv in settings)
            {
                m.Values[kv.Key] = kv.Value;
            }
            m.Readings.Clear();
            m.Front.Clear();
            m.Rear.Clear();
            int startMode = s.Int("StartModelValue");
            m.Values["DeviceStateValue"] = (startMode == 0 ? (s.Int("DelayTimeValue") > 0 ? 5 : 7) : startMode == 1 ? 4 : 6).ToString();
            m.Save(FileName);
            return 0;
        }

        /// <summary>Stops logging: the logger stays stopped (state 9) with its readings.</summary>
        public void Stop()
        {
            LoggerMemory m = Read();
            m.Values["DeviceStateValue"] = "9";
            m.Save(FileName);
        }

        /// <summary>
        /// Takes packet number index (from 0) of count. After the last one the image is installed:
        /// its first byte is the new firmware version (e.g. 21 = V2.1).
        /// </summary>
        public void WriteFirmware(int index, int count, byte[] packet)
        {
            if (index == 0)
            {
                image = new MemoryStream();
            }
            if (!Attached || image == null)
            {
                throw new IOException("firmware packet out of order");
            }
            image.Write(packet, 0, packet.Length);
            if (index == count - 1)
            {
                LoggerMemory m = Read();
                m.Values["FirmwareVersionValue"] = image.ToArray()[0].ToString();
                m.Save(FileName);
                image = null;
            }
        }

        /// <summary>Restarts the logger, e.g. after a firmware upgrade: this handle is lost.</summary>
        public void Restart()
        {
            Restarted = true;
        }
    }
}
