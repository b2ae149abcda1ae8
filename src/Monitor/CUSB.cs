/*
 * Runs a background worker that finds one supported USB device, keeps its command object as the
 * current device, and carries out requests queued by the public methods. Download, SetParameters,
 * SetStop and UpdateFirmware only store parameters and raise a flag. On each 50 ms pass the worker
 * picks up any raised flag, sends the request through the UsbCommand, then polls that command's
 * Flag and Error fields until the request ends, is cancelled or times out. Results go out through
 * events: EParametersLoaded on connect, progress and complete events, and ENotify for messages.
 * Run must be called before any of this happens.
 */
using LanroVel.Consts;
using LanroVel.Devices.Usb;
using LanroVel.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace LanroVel.Monitor
{
    /// <summary>
    /// Obtained through GetInstance; the private constructor builds the list of candidate device
    /// commands.
    /// </summary>
    public sealed class CUSB
    {
        private static CUSB instance;
        private static readonly object _object = new object();
        /// <summary>
        /// Poll interval in milliseconds, used by the worker loop and by most of the wait loops
        /// below.
        /// </summary>
        public const int MONITOR_SLEEP_TIME = 50;
        private const int TIMEOUT_READ = 10;
        /// <summary>
        /// Milliseconds setStop waits after a successful stop before it re-reads the device.
        /// </summary>
        public const int SET_PARAMETER_SLEEP_TIME = 3000;
        private const int ReconnectTime = 10;
        /// <summary>
        /// Seeded from the device clock on each connect and then advanced locally by updateTime.
        /// </summary>
        public static DateTime DeviceTime = DateTime.Now;
        /// <summary>
        /// When set, a firmware-update failure is reported with the parameter-setting failure text
        /// instead of the firmware one.
        /// </summary>
        public static bool HoldOn = false;
        #region shared
        /// <summary>
        /// One UsbCommand per entry in USB.SupportDevice, tried in list order while no device is
        /// connected.
        /// </summary>
        List<UsbCommand> cmds;
        /// <summary>
        /// The connected device's command; null means the worker is still searching.
        /// </summary>
        public UsbCommand currCmd = null;
        /// <summary>
        /// "USB:" plus the device serial, passed to EDeviceDisconnected and EParametersLoaded.
        /// </summary>
        private string currDsn;
        public event Action<string> EDeviceDisconnected;
        #endregion

        #region private
        /// <summary>
        /// Gates updateTime and stops connect from re-reading parameters or replacing currCmd once
        /// a device is accepted.
        /// </summary>
        bool deviceConnected = false;
        bool cancelDownload = false;
        /// <summary>
        /// The can* flags are one-shot requests: public methods set them and the worker clears each
        /// one when it starts that operation.
        /// </summary>
        bool canSetParameters = false;


        /// <summary>
        /// The last parameters passed to any public request method; all four operations share this
        /// field.
        /// </summary>
        LanroVel.Models.USBParameters parameters;
        bool canDownload = false;
        bool canSetStop = false;
        /// <summary>
        /// ENotify's first argument is an error flag, so SUCCESS is false and ERROR is true.
        /// </summary>
        const bool SUCCESS = false;
        const bool ERROR = true;
        public event Action<USBParameters, string> EParametersLoaded;
        public event Action<int, int, string> EDownloadProgress;
        public event Action<USBParameters> EDownloadComplete;
        #endregion

        #region 固件升级
        bool canFirmwareUpdate = false;
        bool cancelFirmwareUpdate = false;
        byte[] binFile;
        public event Action<int, int, string> EFirmwareUpdateProgress;
        public event Action<USBParameters> EFirmwareUpdateComplete;
        #endregion
        public event Action<bool, string> ENotify;
        /// <summary>
        /// Set only after the device acknowledges a parameter write.
        /// </summary>
        public static USBParameters LastSetParameters;
        private ERecordType RecordType;
        /// <summary>
        /// Reused as the timer for the wait loops in setParameters, download and
        /// ValidateSerialNumber.
        /// </summary>
        Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
        int setParModel = 0;//0 设置参数 1快速格式化
        /// <summary>
        /// Device count recorded at the last detected change; testIsConnectionChanged compares
        /// against it.
        /// </summary>
        int preDeviceCount = 0;
        private CUSB()
        {
            initCmds();
        }
        /// <summary>
        /// Resets the connection state and builds one command per supported device id.
        /// </summary>
        private void initCmds()
        {
            currCmd = null;
            deviceConnected = false;
            cmds = new List<UsbCommand>();
            foreach (DeviceID did in USB.SupportDevice)
            {
                UsbCommand cmd = new UsbCommand(did);
                cmds.Add(cmd);
            }
        }

        /// <summary>
        /// Creates the single instance on the first call and returns it afterwards.
        /// </summary>
        public static CUSB GetInstance()
        {
            if (instance == null)
            {
                instance = new CUSB();
            }
            return instance;
        }

        /// <summary>
        /// Both threads are background threads, so they do not keep the process alive.
        /// </summary>
        public void Run()
        {
            Thread doWorkThread = new Thread(doWork); //启动下发线程
            doWorkThread.IsBackground = true;
            doWorkThread.Start();

            Thread updateTimeThread = new Thread(updateTime);
            updateTimeThread.IsBackground = true;
            updateTimeThread.Start();
        }
        /// <summary>
        /// Each pass connects if needed, checks for a plug change, and then runs setParameters,
        /// download, setStop and firmwareUpdate in that fixed order. Each of these returns at once
        /// unless its request flag is set. Exceptions are logged and the loop continues.
        /// </summary>
        private void doWork()
        {
            while (true)
            {
                try
                {
                    bool isConnectionChanged;
                    if (currCmd == null)
                    {
                        // The first command that connect accepts becomes currCmd, and the search
                        // stops there.
                        foreach (var item in cmds)
                        {
                            connect(item);
                            if (currCmd != null)
                            {
                                break;
                            }
                        }
                        if (currCmd == null)
                        {
                            Thread.Sleep(MONITOR_SLEEP_TIME);
                            continue;
                        }
                    }
                    // After a change the pass restarts, so pending operations are not sent to a
                    // device that has just been removed or replaced.
                    isConnectionChanged = testIsConnectionChanged();
                    if (isConnectionChanged) { continue; }

                    setParameters();
                    download(currCmd);
                    setStop();
                    firmwareUpdate(currCmd);

                    Thread.Sleep(MONITOR_SLEEP_TIME);
                }
                catch (Exception ex)
                {
                    logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                    Thread.Sleep(MONITOR_SLEEP_TIME);
                }
            }

        }
        /// <summary>
        /// Keeps a local estimate of the device clock by adding one second per sleep; connect
        /// resets it from the device.
        /// </summary>
        private void updateTime()
        {
            while (true)
            {
                try
                {
                    if (deviceConnected)
                    {
                        DeviceTime = DeviceTime.AddSeconds(1);
                    }
                    Thread.Sleep(1000);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Clears the connected state and raises the event with the old dsn. It then cancels
        /// pending work, marks the command failed so any waiting loop ends, closes the device and
        /// nulls currCmd so doWork searches again.
        /// </summary>
        private void dissConnect()
        {
            deviceConnected = false;
            EDeviceDisconnected(currDsn);
            stopAllTask();
            currCmd.Error = true;

            currCmd.CloseDevice();

            currCmd = null;
        }

        /// <returns>true =  设备已连接状态有改变</returns>
        private bool testIsConnectionChanged()
        {
            // currCmd is dereferenced before the null test below, so callers must ensure it is
            // set.
            int i = currCmd.MonitorInsertOrOut(); //设备插拔监听
            int currCount = currCmd.GetDeviceCount();

            // A change means either -1 from the plug monitor or a count that differs from the last
            // one. Example: on the first check preDeviceCount is 0 and the count is 1, so the
            // method stores 1 and returns true without disconnecting. If the count later drops to
            // 0, it disconnects, stores 0 and returns true.
            if (currCmd != null && (i == -1 || preDeviceCount != currCount))
            {
                if (preDeviceCount != 0)
                {
                    dissConnect();
                }
                preDeviceCount = currCount;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Reads parameters only while nothing is connected, and accepts the device only when that
        /// read sets Flag without Error. Exceptions are swallowed so that one failing device does
        /// not stop the scan.
        /// </summary>
        private void connect(UsbCommand cmd)
        {
            try
            {
                if (cmd.GetConnection())
                {
                    if (!deviceConnected)
                    {
                        cmd.GetParameter();
                    }

                    if (cmd.Flag && !cmd.Error && !deviceConnected)
                    {
                        currCmd = cmd;
                        DeviceTime = cmd.RcItem.DeviceTime;
                        // The confirmation task in setParameters waits for this field to become
                        // non-empty.
                        currConnectedSN = cmd.RcItem.SerialNum;
                        deviceConnected = true;
                        currDsn = getDsn(cmd.RcItem);
                        EParametersLoaded(cmd.RcItem, currDsn);
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// If p is null, the property access throws and the catch returns plain "USB".
        /// </summary>
        private string getDsn(USBParameters p)
        {
            try
            {
                return "USB:" + p.SerialNum;
            }
            catch
            {
                return "USB";
            }
        }

        private void setParameters()
        {
            try
            {
                if (!canSetParameters)
                {
                    return;
                }
                // Clearing the connected serial means only a fresh connection made after this
                // write can confirm it. lastConfigSN keeps the serial the device should report.
                currConnectedSN = "";
                lastConfigSN = parameters.SerialNum;//存储将要配置的新编号 如果成功的话要断开当前连接，然后重新搜寻编号

                // Cleared before sending, so the request is attempted once even if it fails.
                canSetParameters = false;
                currCmd.SetParameter(parameters);

                sw.Restart();
                while (sw.Elapsed < TimeSpan.FromSeconds(10))
                {
                    if (currCmd.Error || currCmd.Flag)
                    {
                        break;
                    }
                    // Keeps watching for unplug or a count change while waiting, so a removal
                    // during the 10 s wait still triggers disconnect and ends the wait as a failure.
                    if (testIsConnectionChanged())
                    {
                        break;
                    }
                    Thread.Sleep(MONITOR_SLEEP_TIME);
                }
                // Failure covers a disconnect, an explicit Error and the 10 s timeout without Flag.
                if (currCmd == null || currCmd.Error || !currCmd.Flag)
                {
                    // setParResult 2 adds a start-time message ahead of the generic failure
                    // message.
                    if (currCmd != null && currCmd.setParResult == 2)
                    {
                        ENotify(ERROR, T._("启动时间错误，请进入配置页面修改定时启动时间"));
                    }
                    // setParModel selects between the parameter-setting and quick-format texts,
                    // both here and in the confirmation below.
                    if (setParModel == 0)
                    {
                        ENotify(ERROR, T._("参数设置失败"));
                    }
                    else
                    {
                        ENotify(ERROR, T._("快速格式化失败"));
                    }


                    return;
                }

                if (currCmd.Flag)
                {
                    // On acknowledgement the device is dropped so doWork rediscovers it with its
                    // new settings.
                    LastSetParameters = parameters;
                    //参数设置成功后 断开设备重新发现设备
                    dissConnect();
                    // The wait runs off the worker thread, so doWork keeps looping and can
                    // reconnect in the meantime.
                    Task task = Task.Factory.StartNew(() =>
                    {
                        configSW.Restart();
                        while (configSW.Elapsed <= TimeSpan.FromSeconds(10))
                        {
                            if (currConnectedSN != "")
                            {
                                break;
                            }
                            else
                            {
                                Thread.Sleep(MONITOR_SLEEP_TIME);
                            }
                        }
                    });
                    task.ContinueWith(t =>
                    {
                        // Success requires a reconnect within 10 s that reports the serial just
                        // written. Example: write "A" and the device returns as "A", giving
                        // success; it returns as "B", or not at all, giving failure.
                        bool configSuccess = currConnectedSN != "" && lastConfigSN == currConnectedSN;
                        if (configSuccess)
                        {
                            if (setParModel == 0)
                            {
                                ENotify(SUCCESS, T._("参数设置成功"));
                            }
                            else
                            {
                                ENotify(SUCCESS, T._("快速格式化成功"));
                            }
                        }
                        else
                        {
                            if (setParModel == 0)
                            {
                                ENotify(ERROR, T._("参数设置失败"));
                            }
                            else
                            {
                                ENotify(ERROR, T._("快速格式化失败"));
                            }
                        }
                    });
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Resets the progress counters and refreshes the parameters with a 3 s wait. For Unopened
        /// or Stopped record types it requests the shadow number and waits up to 10 s. It then
        /// starts GetRecord and polls every 200 ms, reporting progress until the transfer finishes,
        /// is cancelled or fails.
        /// </summary>
        private void download(UsbCommand cmd)
        {
            try
            {
                // Runs on every pass, so a cancel raised while no download is pending is
                // discarded.
                cancelDownload = false;
                if (!canDownload)
                {
                    return;
                }
                canDownload = false;
                currCmd.TransmissionProgress["CurrentNumber"] = 0;
                currCmd.TransmissionProgress["TotalNumber"] = 0;

                currCmd.GetParameter();

                sw.Restart();
                while (sw.Elapsed < TimeSpan.FromSeconds(3))
                {
                    if (currCmd.Error || currCmd.Flag)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }

                // Cleared before GetRecord so an earlier cancellation does not stop the new
                // transfer.
                currCmd.cancelDownload = false;


                if (RecordType == ERecordType.Unopened || RecordType == ERecordType.Stopped)
                {
                    currCmd.GetShadowNumber(currCmd.RcItem, RecordType);

                    sw.Restart();
                    while (sw.Elapsed < TimeSpan.FromSeconds(10))
                    {
                        if (currCmd.Flag)
                        {
                            break;
                        }
                        Thread.Sleep(MONITOR_SLEEP_TIME);
                    }
                }


                currCmd.GetRecord(currCmd.RcItem, RecordType);
                int CurrentNumber = 0;
                int pieceCount = 0;
                while (true)
                {
                    // An unplug during transfer marks the command failed and closes it, so the
                    // Error branch below ends the loop.
                    if (cmd.MonitorInsertOrOut() == -1)
                    {
                        currCmd.Error = true;
                        currCmd.CloseDevice();
                    }

                    CurrentNumber = currCmd.TransmissionProgress["CurrentNumber"];
                    pieceCount = currCmd.TransmissionProgress["TotalNumber"];

                    if (EDownloadProgress != null)
                    {
                        EDownloadProgress(CurrentNumber, pieceCount, currCmd.Message);
                    }

                    if (currCmd.Flag)
                    {
                        cancelDownload = false;

                        break;
                    }
                    if (cancelDownload)
                    {
                        currCmd.cancelDownload = true;
                        cancelDownload = false;
                        break;
                    }
                    if (currCmd.Error)
                    {
                        // A "no record" error is treated as an empty result and is not reported.
                        if (currCmd.Message != "no record") ENotify(ERROR, T._("读取数据失败"));
                        break;
                    }

                    Thread.Sleep(200);

                }

                // EDownloadComplete is raised after success, cancellation and error alike.
                Thread.Sleep(500);
                EDownloadComplete(currCmd.RcItem);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the given command failed when its connection check returns false, which ends any
        /// loop waiting on Error.
        /// </summary>
        private void MonitorUsbDevice(object cmd)
        {
            UsbCommand usbCommand = cmd as UsbCommand;
            bool connected = usbCommand.GetConnection();
            if (!connected)
            {
                usbCommand.Error = true;
            }
        }
        /// <summary>
        /// Serial of the most recently connected device; it stays empty while a parameter write
        /// awaits confirmation.
        /// </summary>
        private string currConnectedSN = "";

        /// <summary>
        /// A separate timer, because the confirmation task runs while the worker is using sw.
        /// </summary>
        private Stopwatch configSW = System.Diagnostics.Stopwatch.StartNew();


        private string lastConfigSN = "";

        /// <summary>
        /// Sends the stop and waits until Flag or Error is set. On success it pauses, then
        /// Reconnect re-reads the same command.
        /// </summary>
        private void setStop()
        {
            try
            {
                if (!canSetStop)
                {
                    return;
                }

                currCmd.StopDeviceWork(parameters);
                canSetStop = false;
                while (true)
                {
                    if (currCmd.Flag)
                    {
                        Thread.Sleep(SET_PARAMETER_SLEEP_TIME);

                        ENotify(SUCCESS, T._("设备停止成功"));
                        Reconnect();
                        break;
                    }
                    else if (currCmd.Error)
                    {
                        ENotify(ERROR, T._("设备停止失败"));
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same loop as download, but reads FirmwareUpdateProgress and raises the
        /// firmware events.
        /// </summary>
        private void firmwareUpdate(UsbCommand cmd)
        {
            try
            {
                cancelFirmwareUpdate = false;
                if (!canFirmwareUpdate)
                {
                    return;
                }
                canFirmwareUpdate = false;

                currCmd.FirmwareUpdate(currCmd.RcItem, binFile);

                int CurrentNumber = 0;

                int pieceCount = 0;
                while (true)
                {
                    if (cmd.MonitorInsertOrOut() == -1)
                    {
                        currCmd.Error = true;
                        currCmd.CloseDevice();
                    }

                    CurrentNumber = currCmd.FirmwareUpdateProgress["CurrentNumber"];
                    pieceCount = currCmd.FirmwareUpdateProgress["TotalNumber"];

                    if (EFirmwareUpdateProgress != null)
                    {
                        EFirmwareUpdateProgress(CurrentNumber, pieceCount, currCmd.Message);
                    }

                    if (currCmd.Flag)
                    {
                        cancelFirmwareUpdate = false;

                        break;
                    }
                    if (cancelFirmwareUpdate)
                    {
                        currCmd.cancelFirmwareUpdate = true;
                        cancelFirmwareUpdate = false;
                        break;
                    }
                    if (currCmd.Error)
                    {
                        // The "update firmware fail" message is not reported; other failures are,
                        // with the text chosen by HoldOn.
                        if (currCmd.Message != "update firmware fail")
                        {
                            if (HoldOn)
                            {
                                ENotify(ERROR, T._("参数设置失败"));
                            }
                            else
                            {
                                ENotify(ERROR, T._("固件升级失败"));
                            }
                        }
                        break;
                    }

                    Thread.Sleep(200);

                }

                Thread.Sleep(500);
                EFirmwareUpdateComplete(currCmd.RcItem);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike connect, it keeps the current command and DeviceTime; it re-reads parameters and
        /// raises EParametersLoaded again.
        /// </summary>
        private void Reconnect()
        {
            try
            {
                if (currCmd == null)
                {
                    return;
                }
                if (currCmd.GetConnection())
                {

                    currCmd.GetParameter();


                    if (currCmd.Flag && !currCmd.Error)
                    {
                        deviceConnected = true;

                        currDsn = getDsn(currCmd.RcItem);
                        currConnectedSN = currCmd.RcItem.SerialNum;
                        EParametersLoaded(currCmd.RcItem, currDsn);
                    }

                }

            }
            catch (Exception)
            {
            }
        }

        #region  interface method
        /// <summary>
        /// Only queues the request; the worker starts it on its next pass.
        /// </summary>
        public void Download(USBParameters p, ERecordType recordType)
        {
            parameters = p;
            canDownload = true;
            cancelDownload = false;
            RecordType = recordType;
        }

        public void DownloadCancel()
        {
            cancelDownload = true;
        }

        /// <summary>
        /// model follows setParModel's meaning.
        /// </summary>
        public void SetParameters(LanroVel.Models.USBParameters p, int model)
        {
            parameters = p;
            canSetParameters = true;
            setParModel = model;
        }

        public void SetStop(LanroVel.Models.USBParameters p)
        {
            parameters = p;
            canSetStop = true;
        }

        /// <summary>
        /// Stores the image for the worker; the upload starts on the next pass.
        /// </summary>
        public void UpdateFirmware(USBParameters p, byte[] buff)
        {
            parameters = p;
            binFile = buff;
            canFirmwareUpdate = true;
        }

        public void CancelUpdateFirmware()
        {
            cancelFirmwareUpdate = true;
        }

        /// <summary>
        /// Drops pending requests, and the cancel flags make running download or firmware loops
        /// exit on their next check.
        /// </summary>
        public void stopAllTask()
        {
            canDownload = false;
            canFirmwareUpdate = false;
            canSetParameters = false;
            canSetStop = false;

            cancelDownload = true;
            cancelFirmwareUpdate = true;
        }

        /// <summary>
        /// Returns 0 while no device is connected.
        /// </summary>
        public int GetDeviceCount()
        {
            if (currCmd == null)
            {
                return 0;
            }
            else
                return currCmd.GetDeviceCount();
        }

        /// <summary>
        /// Runs on the caller's thread and needs a connected device. It returns true only when the
        /// serial read completes within 5 s and matches serialNum exactly.
        /// </summary>
        public bool ValidateSerialNumber(string serialNum)
        {
            currCmd.GetSerialNumber();
            sw.Restart();
            while (sw.Elapsed < TimeSpan.FromSeconds(5))
            {
                if (currCmd.Flag)
                {
                    break;
                }

                Thread.Sleep(MONITOR_SLEEP_TIME);
            }
            if (!currCmd.Flag)
            {
                return false;
            }
            else
            {
                if (serialNum != currCmd.SerialNumber)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }



        #endregion
    }
}
