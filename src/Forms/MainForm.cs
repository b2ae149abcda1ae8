/*
 * Shows the state of one attached logger and drives it through a shared CUSB instance: each button
 * starts a device job, and CUSB's events, raised off the UI thread, are passed back through UI to
 * update the labels, the downloaded list and the dialogs. The device field holds the logger from
 * the last parameter load and is cleared on disconnect, and the download, settings, format, stop
 * and firmware buttons each return at once while it is null. Finished downloads are kept in
 * lstDownloaded, one per serial number, and export hands the ticked ones to the export dialog. A
 * firmware upgrade sets a flag that the next parameter load consumes. A version check runs once
 * when the window is first shown and again on request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Tasks.AutoUpgrade;
using LanroVel.Utils;

namespace LanroVel.Forms
{
    /// <summary>
    /// Main window: the attached logger's status and one button per job.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// JoinDevice subscribes to this instance once and never removes those handlers, while
        /// btnFirmware_Click adds handlers of its own and removes them when the upgrade ends.
        /// </summary>
        private CUSB cusb = CUSB.GetInstance();
        /// <summary>The logger as last read from the device.</summary>
        private USBParameters device;
        /// <summary>The downloaded loggers, one per serial number; the ticked ones are exported.</summary>
        private CheckedListBox lstDownloaded = new CheckedListBox() { Name = "lstDownloaded", Dock = DockStyle.Right, Width = 200, CheckOnClick = true, DisplayMember = "SerialNum" };
        private Label lbStatus = new Label();
        private Label lbProgress = new Label();
        private FlowLayoutPanel buttons = new FlowLayoutPanel();

        public MainForm()
        {
            Text = Consts.Segment.AppVerName;
            Size = new Size(720, 360);
            StartPosition = FormStartPosition.CenterScreen;
            lbStatus.Dock = DockStyle.Top;
            lbStatus.Height = 160;
            lbStatus.Text = T._("未连接设备");
            lbProgress.Dock = DockStyle.Top;
            lbProgress.Height = 24;
            buttons.Dock = DockStyle.Fill;
            AddButton("btnDownload", T._("下载数据"), btnDownload_Click);
            AddButton("btnSettings", T._("参数设置"), btnSettings_Click);
            AddButton("btnFormat", T._("快速格式化"), btnFormat_Click);
            AddButton("btnStop", T._("停止记录"), btnStop_Click);
            AddButton("btnFirmware", T._("固件升级"), btnFirmware_Click);
            AddButton("btnExport", T._("导出报表"), btnExport_Click);
            AddButton("btnUpdate", T._("检查更新"), btnUpdate_Click);
            // Docked controls are laid out from the last one added backwards, so lbStatus takes
            // the top edge, lbProgress sits under it, the list takes the right side of what
            // remains and the Fill panel gets the rest; reordering these calls moves the panels.
            Controls.Add(buttons);
            Controls.Add(lstDownloaded);
            Controls.Add(lbProgress);
            Controls.Add(lbStatus);
            JoinDevice();
            // The startup check passes false, so it only speaks up when a newer version is found.
            Shown += delegate { CheckNewVersion(false); };
        }

        private void AddButton(string name, string text, EventHandler click)
        {
            // AutoSize lets each button grow to fit its translated caption, and the flow panel
            // lays the buttons out in the order AddButton is called.
            Button b = new Button() { Name = name, Text = text, AutoSize = true };
            b.Click += click;
            buttons.Controls.Add(b);
        }

        /// <summary>Runs an action on the UI thread; CUSB raises its events on its worker thread.</summary>
        private void UI(Action a)
        {
            // BeginInvoke queues the action and returns without waiting, so CUSB's worker is not
            // held up, and the action runs later with the values its closure captured.
            if (InvokeRequired) BeginInvoke(a); else a();
        }

        /// <summary>Set when a firmware upgrade ends; the next logger loaded may take its last parameters again.</summary>
        private bool firmwareUpgraded;

        /// <summary>
        /// Called once, from the constructor; a second call would attach every handler twice.
        /// </summary>
        private void JoinDevice()
        {
            cusb.ENotify += (error, msg) => UI(() =>
            {
                if (error) LanroVel.Utils.Message.ShowError(msg); else LanroVel.Utils.Message.ShowInfo(msg);
            });
            cusb.EParametersLoaded += (p, dsn) => UI(() =>
            {
                device = p;
                lbStatus.Text = dsn + "\r\n" + T._("型号") + ": 0x" + p.ModelValue.ToString("X4") + "   " + T._("固件版本") + ": " + p.FirmwareVersionDesc
                    + "\r\n" + T._("设备状态") + ": " + p.DeviceStateDesc + "   " + T._("电池") + ": " + p.BatteryDesc
                    + "\r\n" + T._("记录点数") + ": " + p.RecordsNumberActual + "   " + T._("设备时间") + ": " + p.DeviceTime.ToString(Consts.Default.DateTimeFormat);
                // After an upgrade the logger is written the parameters it last took, where it can take them silently.
                bool upgraded = firmwareUpgraded;
                // The flag is cleared before the check, so it serves exactly one load, even when
                // that logger cannot take parameters silently.
                firmwareUpgraded = false;
                if (upgraded && p.CanSeilentSetParameter)
                {
                    // The second argument here is 0, where the format button passes 1.
                    cusb.SetParameters(CUSB.LastSetParameters, 0);
                }
            });
            cusb.EDeviceDisconnected += dsn => UI(() =>
            {
                // While device is null, the device buttons do nothing until the next parameter
                // load.
                device = null;
                lbStatus.Text = T._("未连接设备");
            });
            // For example, current 3 and total 10 show the label, then "3/10", then CUSB's
            // message.
            cusb.EDownloadProgress += (current, total, msg) => UI(() => lbProgress.Text = T._("下载数据") + ": " + current + "/" + total + " " + msg);
            cusb.EDownloadComplete += p => UI(() =>
            {
                // Names the sensors the reports print, and cuts a one-sensor model back first.
                p.FixSensorType();
                // When this returns false, the download is not listed, and an existing entry for
                // the same serial keeps its earlier data.
                if (p.CalculateParameters())
                {
                    // A new download of a logger in the list replaces its entry; the newest is ticked.
                    int i = lstDownloaded.Items.Cast<Parameters>().ToList().FindIndex(d => d.SerialNum == p.SerialNum);
                    // Items.Add returns the new index, and a replacement keeps its place. For
                    // example, with serials A and B listed, a new download of B replaces index 1
                    // and ticks it, while a new serial C is added at index 2.
                    if (i < 0) i = lstDownloaded.Items.Add(p); else lstDownloaded.Items[i] = p;
                    lstDownloaded.SetItemChecked(i, true);
                    lbProgress.Text = T._("下载完成") + ": " + p.RecordsNumberRead;
                }
                else
                {
                    lbProgress.Text = T._("没有记录");
                }
            });
            cusb.EFirmwareUpdateProgress += (current, total, msg) => UI(() => lbProgress.Text = T._("固件升级") + ": " + current + "/" + total + " " + msg);
            cusb.EFirmwareUpdateComplete += p => firmwareUpgraded = true;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            ERecordType recordType = ERecordType.Opening;
            if (device.CanDownloadShadowRecords())
            {
                // Loggers that can return shadow records read Unopened when the logger is unopened
                // or IsFrontShadowExCommand is set, and Stopped otherwise; all other loggers keep
                // Opening.
                recordType = device.DeviceStatusUnopened || device.IsFrontShadowExCommand ? ERecordType.Unopened : ERecordType.Stopped;
            }
            cusb.Download(device, recordType);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (device == null)
            {
                return;
            }
            // The form writes its values into the logger it gets as it checks them, even for a save
            // it refuses: it gets a copy, and the main window's logger changes when it is read again.
            Forms.Setting.USB.BaseOld form;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter copier = new BinaryFormatter();
                copier.Serialize(ms, device);
                // The stream must be rewound so Deserialize reads from the start of what was just
                // written.
                ms.Position = 0;
                form = new Forms.Setting.USB.BaseOld((USBParameters)copier.Deserialize(ms));
            }
            // The dialog's validation events are answered by the shared CUSB instance.
            form.EValidateDeviceCount += cusb.GetDeviceCount;
            form.EValidateSerialNumber += cusb.ValidateSerialNumber;
            form.ShowDialog(this);
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            cusb.SetParameters(device, 1);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            cusb.SetStop(device);
        }

        private void btnFirmware_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            if (!device.CanUpdateFirmware())
            {
                LanroVel.Utils.Message.ShowInfo(T._("该设备不支持固件升级"));
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog() { Filter = "*.bin|*.bin|*.*|*.*" };
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            // The upgrade window follows CUSB's firmware events and closes when the upgrade ends.
            Misc.SeilentUpdateFirmware upgrading = new Misc.SeilentUpdateFirmware();
            // The delegate is declared first so the lambda can refer to itself and unsubscribe by
            // name when it runs.
            Action<USBParameters> close = null;
            close = p => UI(() =>
            {
                cusb.EFirmwareUpdateProgress -= upgrading.Progress;
                cusb.EFirmwareUpdateComplete -= upgrading.FirmwareUpdateComplete;
                cusb.EFirmwareUpdateComplete -= close;
                upgrading.Close();
            });
            // Handlers are attached before the upgrade starts, so the window receives the first
            // progress event. Show is modeless, so this click handler returns while the upgrade
            // runs.
            cusb.EFirmwareUpdateProgress += upgrading.Progress;
            cusb.EFirmwareUpdateComplete += upgrading.FirmwareUpdateComplete;
            cusb.EFirmwareUpdateComplete += close;
            upgrading.Show(this);
            cusb.UpdateFirmware(device, File.ReadAllBytes(dialog.FileName));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The ticked loggers, in list order; without one the dialog answers "no data".
            List<Parameters> list = lstDownloaded.CheckedItems.Cast<Parameters>().ToList();
            using (Misc.ExportFormat f = new Misc.ExportFormat(list, 0))
                f.ShowDialog(this);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            CheckNewVersion(true);
        }

        /// <summary>Checks the update server; only a check the user asked for reports "latest" and errors.</summary>
        private void CheckNewVersion(bool asked)
        {
            // A new task is made on each call, so its result handler is attached only to that run.
            CCheckNewVersionTask task = new CCheckNewVersionTask();
            task.ECheckNewVersionResult += (status, su) => UI(() =>
            {
                if (status == (int)EnumVersionStatus.FoundNewVersion)
                {
                    if (LanroVel.Utils.Message.ShowWarningQuestion(T._("发现新版本") + " " + su.ReleaseVersion + "\r\n\r\n" + su.ChangeLog + "\r\n\r\n" + T._("是否下载安装文件？")) == DialogResult.Yes)
                        DownloadSetupFile(su.ReleaseUrl);
                }
                else if (asked && status == (int)EnumVersionStatus.Latest)
                    LanroVel.Utils.Message.ShowInfo(T._("当前已是最新版本"));
                else if (asked)
                    LanroVel.Utils.Message.ShowError(T._("检查更新失败"));
            });
            task.Run();
        }

        private void DownloadSetupFile(string url)
        {
            // The file name comes from the URL path without its query string; a path ending in
            // /dl/setup.exe saves to Temp\setup.exe under BasePath.
            string savePath = Path.Combine(Consts.Public.BasePath, "Temp", Path.GetFileName(new Uri(url).LocalPath));
            CDownloadSetupFileTask task = new CDownloadSetupFileTask(url, savePath);
            Misc.ReportProgress progress = new Misc.ReportProgress();
            Action<int, int, string> onProgress = progress.Progress;
            // The two events are static on CDownloadSetupFileTask, so onCompleted detaches both
            // handlers; otherwise they would also fire for the next download's task.
            Action<Exception, object, bool> onCompleted = null;
            onCompleted = (error, state, cancelled) => UI(() =>
            {
                CDownloadSetupFileTask.EDownloadReportProgress -= onProgress;
                CDownloadSetupFileTask.EDownloadReportCompleted -= onCompleted;
                progress.Close();
                // After a cancel the progress window is closed, and no message is shown.
                if (cancelled)
                    return;
                if (error != null)
                    LanroVel.Utils.Message.ShowError(T._("下载安装文件失败"));
                else
                    LanroVel.Utils.Message.ShowInfo(T._("安装文件已保存到") + " " + savePath);
            });
            CDownloadSetupFileTask.EDownloadReportProgress += onProgress;
            CDownloadSetupFileTask.EDownloadReportCompleted += onCompleted;
            // Cancel in the progress window calls task.CancelDownload, and that window opens
            // before the task runs.
            progress.EExportCancel += task.CancelDownload;
            progress.Run(savePath);
            task.Run();
        }
    }
}
