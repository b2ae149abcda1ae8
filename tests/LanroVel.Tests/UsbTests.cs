/*
 * Drives CUSB's worker through logger files in a temporary LoggerFolder: writing a file named by a
 * serial makes the logger appear, and deleting it makes it disconnect. The CUSB instance is
 * started once, with LoggerFolder set before Run, and shared by every test. Each test instance
 * subscribes handlers that record the last loaded parameters, a load count, the disconnected id,
 * the notices and the last completed download. Tests poll these with Dialogs.Until. Dispose
 * removes the files, waits until no command is current and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanroVel.Devices.Usb;
using LanroVel.Models;
using LanroVel.Monitor;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// The logger jobs through CUSB's worker and the logger stand-in, in a temporary LoggerFolder.
    /// </summary>
    public class UsbTests : IDisposable
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "LanroVelUsbTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The static initializer calls Start once, so the folder exists and LoggerFolder is set
        /// before the worker runs.
        /// </summary>
        static readonly CUSB cusb = Start();
        /// <summary>
        /// These are written by handlers on CUSB's thread while the test thread polls them.
        /// </summary>
        volatile USBParameters loaded, completed;
        volatile int loads;
        volatile string disconnected;
        /// <summary>
        /// Locked on every read and write because notices arrive from the worker thread.
        /// </summary>
        readonly List<string> notices = new List<string>();
        readonly Action<USBParameters, string> onLoaded;
        readonly Action<string> onDisconnected;
        readonly Action<bool, string> onNotify;
        readonly Action<USBParameters> onComplete;

        static CUSB Start()
        {
            Directory.CreateDirectory(Folder);
            UsbCommand.LoggerFolder = Folder;
            CUSB c = CUSB.GetInstance();
            c.Run();
            return c;
        }

        public UsbTests()
        {
            // The delegates are kept in fields so that Dispose can remove exactly these. Otherwise
            // the shared instance would keep calling handlers of finished tests.
            cusb.EParametersLoaded += onLoaded = (p, dsn) => { loaded = p; loads++; };
            cusb.EDeviceDisconnected += onDisconnected = dsn => disconnected = dsn;
            cusb.ENotify += onNotify = (error, msg) => { lock (notices) notices.Add(msg); };
            cusb.EDownloadComplete += onComplete = p => completed = p;
        }

        public void Dispose()
        {
            // Deleting the files disconnects the loggers. Waiting for currCmd to be null lets the
            // worker finish before the next test starts.
            foreach (string f in Directory.GetFiles(Folder)) File.Delete(f);
            Dialogs.Until(() => cusb.currCmd == null);
            cusb.EParametersLoaded -= onLoaded;
            cusb.EDeviceDisconnected -= onDisconnected;
            cusb.ENotify -= onNotify;
            cusb.EDownloadComplete -= onComplete;
        }

        bool Noticed(string msg)
        {
            lock (notices) return notices.Contains(msg);
        }

        /// <summary>Plugs in the README's sample logger and waits until CUSB has loaded it.</summary>
        USBParameters PlugSample()
        {
            // Walks up from the output folder until it finds the folder that holds the sample
            // logger file.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            File.Copy(Path.Combine(dir, "stubs", "logger", "sample", "EM5421600042.txt"), Path.Combine(Folder, "EM5421600042.txt"));
            Dialogs.Until(() => loaded != null);
            return loaded;
        }

        /// <summary>Plugs in a logger in state with readings logged readings and rear/front shadow readings.</summary>
        USBParameters Plug(string serial, int state, int readings, int rear = 0, int front = 0, bool wait = true)
        {
            // One key=value line per field. Every logger written here is model 16904 with protocol
            // 56 and firmware 20.
            List<string> lines = new List<string> { "VendorId=0x0483", "ProductId=0x5750", "ProtocolVersion=56", "FirmwareVersionValue=20",
                "ModelValue=16904", "SerialNum=" + serial, "DeviceTime=2024-05-01 12:00:00", "DeviceStateValue=" + state, "BatteryValue=4" };
            // Builds n lines of the form key=time,temperature,humidity at one-minute steps from
            // the given hour. For example, reading i = 2 is 08:02 with 22 and 52.
            Func<string, int, int, IEnumerable<string>> area = (key, n, hour) => Enumerable.Range(0, n)
                .Select(i => key + "=" + new DateTime(2024, 5, 1, hour, i, 0).ToString("yyyy-MM-dd HH:mm:ss") + "," + (20 + i) + "," + (50 + i));
            lines.AddRange(area("reading", readings, 8).Concat(area("rear", rear, 10)).Concat(area("front", front, 6)));
            File.WriteAllLines(Path.Combine(Folder, serial + ".txt"), lines);
            // With wait false, the caller polls something else. After an earlier plug, loaded is
            // already set, so waiting on it would return at once.
            if (wait) Dialogs.Until(() => loaded != null);
            return loaded;
        }

        [Fact]
        public void AttachedLogger_IsReadInModelOrder()
        {
            USBParameters p = PlugSample();
            Assert.Equal("EM5421600042", p.SerialNum);
            Assert.Equal(16904, p.ModelValue);
            Assert.Equal(20, p.FirmwareVersionValue);
            // The model's flags were derived with the protocol already read.
            Assert.True(p.MarkFuncAvailable);
            Assert.True(p.Sensor2AlarmAviable);
            Assert.True(p.DeviceStatusRecording);
            // The sample file holds 36 reading lines.
            Assert.Equal(36, p.RecordsNumberActual);
            Assert.Equal(300, p.IntervalValue);
            Assert.Equal(new float[] { 70, 400, 400 }, p.UpperLimitHumiValue);
            Assert.True(p.CanUpdateFirmware());
        }

        [Theory]
        [InlineData(0, "参数设置成功")]
        [InlineData(1, "快速格式化成功")]
        public void SettingsWrite_IsReadBackAndClearsReadings(int model, string notice)
        {
            USBParameters p = PlugSample();
            int before = loads;
            p.IntervalValue = 120;
            p.UpperLimitTempValue[0] = 30;
            cusb.SetParameters(p, model);
            // Waits for both the notice and a new load, so the asserts read the re-read parameters
            // and not the earlier object.
            Dialogs.Until(() => Noticed(notice) && loads > before);
            Assert.Equal(120, loaded.IntervalValue);
            Assert.Equal(30f, loaded.UpperLimitTempValue[0]);
            // A settings write clears the logged readings, yet the logger stays recording.
            Assert.Equal(0, loaded.RecordsNumberActual);
            Assert.True(loaded.DeviceStatusRecording);
            Assert.Same(p, CUSB.LastSetParameters);
        }

        [Fact]
        public void TimedStartInThePast_IsRefused()
        {
            USBParameters p = PlugSample();
            p.StartModelValue = 2;
            // StartModelValue 2 with a start time an hour in the past is refused, and the file
            // still holds all 36 readings.
            p.TimingStart = DateTime.Now.AddHours(-1);
            cusb.SetParameters(p, 0);
            Dialogs.Until(() => Noticed("参数设置失败"));
            Assert.True(Noticed("启动时间错误，请进入配置页面修改定时启动时间"));
            Assert.Equal(36, File.ReadAllLines(Path.Combine(Folder, "EM5421600042.txt")).Count(l => l.StartsWith("reading=")));
        }

        [Fact]
        public void Download_ReadsTheLoggedReadings()
        {
            USBParameters p = PlugSample();
            cusb.Download(p, ERecordType.Opening);
            Dialogs.Until(() => completed != null);
            Assert.Equal(36, completed.RecordsNumberRead);
            // Rows are 5 minutes apart, matching the 300 s interval.
            Assert.Equal(new DateTime(2024, 5, 1, 8, 5, 0), completed.RecordDT.Rows[1]["Time"]);
            Assert.Equal(22.7f, completed.RecordDT.Rows[1]["Value1"]);
            Assert.Equal(59.9f, completed.RecordDT.Rows[1]["Value2"]);
            Assert.True(completed.CalculateParameters());
            Assert.Equal(25.6f, completed.MaxTemValue);
            Assert.Single(completed.MarkRecord);
        }

        [Theory]
        [InlineData(9, ERecordType.Stopped, 13)]
        [InlineData(4, ERecordType.Unopened, 5)]
        public void ShadowDownload_ReadsTheShadowArea(int state, ERecordType recordType, int rows)
        {
            // State 9 reads 10 readings plus 3 rear rows, giving 13. State 4 reads no readings
            // plus 5 front rows, giving 5. The last row is flagged stopped, and only the Unopened
            // download marks front-shadow data.
            USBParameters p = Plug("EM5421600007", state, state == 9 ? 10 : 0, rear: 3, front: 5);
            Assert.True(p.CanDownloadShadowRecords());
            cusb.Download(p, recordType);
            Dialogs.Until(() => completed != null);
            Assert.Equal(rows, completed.RecordsNumberRead);
            Assert.True(completed.CalculateParameters());
            Assert.True((bool)completed.RecordDT.Rows[rows - 1]["Stop"]);
            Assert.Equal(recordType == ERecordType.Unopened, completed.IsDownloaFrontShadowData);
        }

        [Fact]
        public void DownloadWithoutReadings_EndsWithoutError()
        {
            // A state-7 logger with no readings still completes, with 0 rows and no failure
            // notice.
            USBParameters p = Plug("EM5421600008", 7, 0);
            cusb.Download(p, ERecordType.Opening);
            Dialogs.Until(() => completed != null);
            Assert.Equal(0, completed.RecordsNumberRead);
            Assert.False(Noticed("读取数据失败"));
        }

        [Fact]
        public void Stop_LeavesTheLoggerStopped()
        {
            USBParameters p = PlugSample();
            int before = loads;
            cusb.SetStop(p);
            Dialogs.Until(() => Noticed("设备停止成功") && loads > before);
            Assert.True(loaded.DeviceStatusStopped);
            // Stopping keeps all 36 readings.
            Assert.Equal(36, loaded.RecordsNumberActual);
        }

        [Fact]
        public void Unplug_DisconnectsTheLogger()
        {
            PlugSample();
            File.Delete(Path.Combine(Folder, "EM5421600042.txt"));
            Dialogs.Until(() => disconnected != null);
            // The disconnect id is "USB:" followed by the serial.
            Assert.Equal("USB:EM5421600042", disconnected);
            Dialogs.Until(() => cusb.currCmd == null);
        }

        [Fact]
        public void TwoAttachedLoggers_AreCounted()
        {
            Plug("EM5421600001", 7, 1);
            // The second plug is not waited on, because loaded is already set. The device count is
            // polled instead.
            Plug("EM5421600002", 7, 1, wait: false);
            Dialogs.Until(() => cusb.GetDeviceCount() == 2);
        }
    }
}
