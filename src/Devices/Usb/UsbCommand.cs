using LanroVel.Models;
using LoggerStandIn;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// The commands to the loggers of one vendor/product pair. The port is the logger stand-in
    /// (stubs/logger), as this machine has no logger. Each command clears Flag and Error, and sets
    /// Flag when done or Error when it fails; GetRecord and FirmwareUpdate run in the background.
    /// </summary>
    public class UsbCommand
    {
        /// <summary>
        /// The stand-in's folder (setting LoggerFolder, relative to the program's folder).
        /// </summary>
        public static string LoggerFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LoggerFolder"] ?? "loggers");
        private const int FIRMWARE_PACKET_SIZE = 64;

        // Read in this order: ProtocolVersion and FirmwareVersionValue before ModelValue, whose
        // setter reads them, and the settings after it.
        private static readonly string[] InfoNames = { "ProtocolVersion", "FirmwareVersionValue", "ModelValue", "SupporUpdateFirmware",
            "DeviceTime", "DeviceStateValue", "BatteryValue" };
        private static readonly string[] SettingNames = { "SerialNum", "DeviceName", "TravelNum", "TravelDesc", "IntervalValue",
            "DelayTimeValue", "StartModelValue", "TimingStart", "TimeZoneHour", "TimeZoneMintue", "DeviceCapacityActual",
            "AlarmModeTempValue", "UpperLimitTempValue", "LowerLimitTempValue", "UpperLimitHumiValue", "LowerLimitHumiValue",
            "AlarmTypeUpperTempValue", "AlarmTypeLowerTempValue", "AlarmTypeUpperHumiValue", "AlarmTypeLowerHumiValue",
            "AlarmDelayUpperTempValue", "AlarmDelayLowerTempValue", "AlarmDelayUpperHumiValue", "AlarmDelayLowerHumiValue",
            "SensorTempUnitVAL", "SensorTypeValue", "AllowCycleValue", "RepeatedlyStartValue", "PauseAllowValue",
            "PasswordAllowValue", "Password", "StopModeSetByButtonValue", "StopModeSetBySoftwareValue", "StroageModelValue",
            "TemporaryPdfValue", "PdfLanguageValue", "DisplayTimeValue", "IlluminationValue", "KeyToneAllowValue",
            "AlarmToneAllowValue", "AlarmToneInervalValue", "IntervalShortenedValue", "LightValue", "MarkFuncValue",
            "LEDFlashingValue", "RegulateTValue", "RegulateHValue" };

        private readonly DeviceID deviceID;
        private LoggerPort port;

        public volatile bool Flag;
        public volatile bool Error;
        public string Message = "";
        public int setParResult;
        public volatile bool cancelDownload;
        public volatile bool cancelFirmwareUpdate;
        public USBParameters RcItem;
        public string SerialNumber;
        public Dictionary<string, int> TransmissionProgress = new Dictionary<string, int> { { "CurrentNumber", 0 }, { "TotalNumber", 0 } };
        public Dictionary<string, int> FirmwareUpdateProgress = new Dictionary<string, int> { { "CurrentNumber", 0 }, { "TotalNumber", 0 } };

        public UsbCommand(DeviceID did)
        {
            deviceID = did;
        }

        private void begin()
        {
            Flag = false;
            Error = false;
            Message = "";
        }

        /// <returns>true when a logger of this pair is attached and open</returns>
        public bool GetConnection()
        {
            if (port != null && port.Attached)
            {
                return true;
            }
            List<string> found = LoggerPort.Find(LoggerFolder, deviceID.VendorId, deviceID.ProductId);
            port = found.Count > 0 ? new LoggerPort(found[0]) : null;
            return port != null;
        }

        public int GetDeviceCount()
        {
            return LoggerPort.Find(LoggerFolder, deviceID.VendorId, deviceID.ProductId).Count;
        }

        /// <returns>-1 when the open logger was removed, else 0</returns>
        public int MonitorInsertOrOut()
        {
            LoggerPort p = port;
            return p != null && p.Attached ? 0 : -1;
        }

        public void CloseDevice()
        {
            port = null;
        }

        /// <summary>
        /// Reads the logger into a new RcItem; done when it returns.
        /// </summary>
        public void GetParameter()
        {
            begin();
            try
            {
                LoggerMemory m = port.Read();
                USBParameters p = new USBParameters();
                foreach (string name in InfoNames.Concat(SettingNames).Where(n => m.Values.ContainsKey(n)))
                {
                    PropertyInfo prop = property(name);
                    prop.SetValue(p, parse(prop.PropertyType, m.Values[name]));
                }
                p.RecordsNumberActual = m.Readings.Count;
                p.FrontShadowNumber = m.Front.Count;
                p.RearShadowNumber = m.Rear.Count;
                if (m.Readings.Count > 0)
                {
                    p.LoggerStartTimeValue = m.Readings[0].Time;
                }
                RcItem = p;
                Flag = true;
            }
            catch (Exception)
            {
                Error = true;
            }
        }

        /// <summary>
        /// Writes the settings of p and the PC's clock; setParResult is the logger's answer (2 =
        /// the timed start lies in the past).
        /// </summary>
        public void SetParameter(USBParameters p)
        {
            begin();
            setParResult = 0;
            try
            {
                Dictionary<string, string> settings = SettingNames.ToDictionary(n => n, n => text(property(n).GetValue(p)));
                settings["DeviceTime"] = text(DateTime.Now);
                setParResult = port.WriteSettings(settings);
                Flag = setParResult == 0;
                Error = !Flag;
            }
            catch (Exception)
            {
                Error = true;
            }
        }

        /// <summary>
        /// Reads the number of front (Unopened) or rear (Stopped) shadow records into p.
        /// </summary>
        public void GetShadowNumber(USBParameters p, ERecordType recordType)
        {
            begin();
            try
            {
                LoggerMemory m = port.Read();
                if (recordType == ERecordType.Unopened)
                {
                    p.FrontShadowNumber = m.Front.Count;
                }
                else
                {
                    p.RearShadowNumber = m.Rear.Count;
                }
                Flag = true;
            }
            catch (Exception)
            {
                Error = true;
            }
        }

        /// <summary>
        /// Reads the records into p.RecordDT in the background: Opening the logged readings,
        /// Unopened the front shadow area, Stopped the readings followed by the rear shadow area.
        /// </summary>
        public void GetRecord(USBParameters p, ERecordType recordType)
        {
            begin();
            TransmissionProgress["CurrentNumber"] = 0;
            TransmissionProgress["TotalNumber"] = 0;
            LoggerPort lp = port;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LoggerMemory m = lp.Read();
                    List<Reading> rows = recordType == ERecordType.Opening ? m.Readings
                        : recordType == ERecordType.Unopened ? m.Front : m.Readings.Concat(m.Rear).ToList();
                    p.IsDownloaFrontShadowData = recordType == ERecordType.Unopened;
                    p.RecordsNumberRead = 0;
                    p.RecordDT.Rows.Clear();
                    TransmissionProgress["TotalNumber"] = rows.Count;
                    if (rows.Count == 0)
                    {
                        Message = "no record";
                        Error = true;
                        return;
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (cancelDownload || !lp.Attached)
                        {
                            Error = !cancelDownload;
                            return;
                        }
                        Reading r = rows[i];
                        p.RecordDT.Rows.Add(i + 1, r.Time, r.Value1, r.Value2, r.Mark, false, false, "", "");
                        TransmissionProgress["CurrentNumber"] = i + 1;
                    }
                    p.RecordsNumberRead = rows.Count;
                    Flag = true;
                }
                catch (Exception)
                {
                    Error = true;
                }
            });
        }

        /// <summary>
        /// Sends the image in packets in the background; when all are in, the logger restarts.
        /// </summary>
        public void FirmwareUpdate(USBParameters p, byte[] bin)
        {
            begin();
            int count = (bin.Length + FIRMWARE_PACKET_SIZE - 1) / FIRMWARE_PACKET_SIZE;
            FirmwareUpdateProgress["CurrentNumber"] = 0;
            FirmwareUpdateProgress["TotalNumber"] = count;
            LoggerPort lp = port;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (cancelFirmwareUpdate)
                        {
                            return;
                        }
                        lp.WriteFirmware(i, count, bin.Skip(i * FIRMWARE_PACKET_SIZE).Take(FIRMWARE_PACKET_SIZE).ToArray());
                        FirmwareUpdateProgress["CurrentNumber"] = i + 1;
                    }
                    Flag = true;
                    lp.Restart();
                }
                catch (Exception)
                {
                    Message = "update firmware fail";
                    Error = true;
                }
            });
        }

        public void StopDeviceWork(USBParameters p)
        {
            begin();
            try
            {
                port.Stop();
                Flag = true;
            }
            catch (Exception)
            {
                Error = true;
            }
        }

        public void GetSerialNumber()
        {
            begin();
            try
            {
                SerialNumber = port.Read().Values["SerialNum"];
                Flag = true;
            }
            catch (Exception)
            {
                Error = true;
            }
        }

        /// <summary>
        /// The property with a setter, looked up from USBParameters down to its base class.
        /// </summary>
        private static PropertyInfo property(string name)
        {
            for (Type t = typeof(USBParameters); t != null; t = t.BaseType)
            {
                PropertyInfo prop = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (prop != null && prop.CanWrite)
                {
                    return prop;
                }
            }
            return null;
        }

        private static string text(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(LoggerMemory.TimeFormat, CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            if (value is Array)
            {
                return string.Join(",", ((Array)value).Cast<object>().Select(text));
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        private static object parse(Type type, string s)
        {
            if (type.IsArray)
            {
                string[] parts = s.Split(',');
                Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    array.SetValue(parse(type.GetElementType(), parts[i]), i);
                }
                return array;
            }
            if (type == typeof(DateTime))
            {
                return DateTime.ParseExact(s, LoggerMemory.TimeFormat, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return s == "1" || s.ToLower() == "true";
            }
            return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }
    }
}
