using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanroVel.Devices.Usb;
using LanroVel.Forms;
using LanroVel.Forms.Misc;
using LanroVel.Forms.Setting.USB;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Tasks.AutoUpgrade;
using NPOI.HSSF.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// The main window's joins to CUSB and its dialogs as the program runs them, with the logger
    /// stand-in in a temporary folder: downloads listed and exported, the settings form, the
    /// firmware upgrade. Message boxes are answered OK and their texts kept.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        static readonly BindingFlags Bf = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-main-" + Guid.NewGuid().ToString("N"));
        readonly string previousFolder;
        readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> previousShow = Utils.Message.Show;
        readonly string previousUrl = CCheckNewVersionTask.serverVersionFileURL;
        readonly List<string> messages = new List<string>();
        readonly CUSB cusb;
        readonly FieldInfo[] events = typeof(CUSB).GetFields(Bf).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
        readonly object[] handlers;
        MainForm form;

        public MainFormTests()
        {
            // UsbTests starts CUSB's worker once.
            RuntimeHelpers.RunClassConstructor(typeof(UsbTests).TypeHandle);
            ReportArt.Place();
            cusb = CUSB.GetInstance();
            handlers = events.Select(f => f.GetValue(cusb)).ToArray();
            previousFolder = UsbCommand.LoggerFolder;
            Directory.CreateDirectory(dir);
            UsbCommand.LoggerFolder = dir;
            Utils.Message.Show = (text, caption, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
            // Shown, the window checks for updates; the answer must come before it closes: an
            // address that is no URI fails at once, with no request.
            CCheckNewVersionTask.serverVersionFileURL = "Server.xml";
        }

        public void Dispose()
        {
            // The window's handlers stay on CUSB's events after it closes: they are taken off. CUSB
            // tells of an unplug without a null check, so one listener stays while the logger goes.
            for (int i = 0; i < events.Length; i++) events[i].SetValue(cusb, handlers[i]);
            Action<string> unplugged = dsn => { };
            cusb.EDeviceDisconnected += unplugged;
            Utils.Message.Show = previousShow;
            CCheckNewVersionTask.serverVersionFileURL = previousUrl;
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
            Dialogs.Until(() => cusb.currCmd == null);
            cusb.EDeviceDisconnected -= unplugged;
            UsbCommand.LoggerFolder = previousFolder;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Plugs in the README's sample logger under serial, with the given Key=Value lines in place
        /// of its own, and waits until the window shows it. Returns the logger's file.
        /// </summary>
        private string Plug(string serial, params string[] values)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string text = File.ReadAllText(Path.Combine(root, "stubs/logger/sample/EM5421600042.txt")).Replace("EM5421600042", serial);
            foreach (string v in values)
                text = Regex.Replace(text, "^" + v.Split('=')[0] + "=.*$", v, RegexOptions.Multiline);
            string file = Path.Combine(dir, serial + ".txt");
            File.WriteAllText(file, text);
            Label status = (Label)typeof(MainForm).GetField("lbStatus", Bf).GetValue(form);
            Dialogs.Until(() => status.Text.Contains(serial));
            return file;
        }

        /// <summary>Opens the window on the test's thread, which runs its handlers; not modal, as a hidden button takes no click.</summary>
        private MainForm Open()
        {
            form = new MainForm();
            form.Show();
            return form;
        }

        private void Click(string button)
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
        }

        private USBParameters Device()
        {
            return (USBParameters)typeof(MainForm).GetField("device", Bf).GetValue(form);
        }

        [Fact]
        public void DownloadedLoggers_AreListedOncePerSerialAndTheTickedOnesExportToOneWorkbook()
        {
            using (Open())
            {
                CheckedListBox list = (CheckedListBox)form.Controls.Find("lstDownloaded", true).Single();
                Plug("EM5421600042");
                Click("btnDownload");
                Dialogs.Until(() => list.Items.Count == 1);
                File.Delete(Path.Combine(dir, "EM5421600042.txt"));
                // A temperature-only logger: its block on the data sheet is narrower.
                Plug("EM5421600043", "ModelValue=21");
                Click("btnDownload");
                Dialogs.Until(() => list.Items.Count == 2);
                object first = list.Items[1];
                Click("btnDownload");
                Dialogs.Until(() => list.Items[1] != first);
                Assert.Equal(new[] { "EM5421600042", "EM5421600043" }, list.CheckedItems.Cast<Parameters>().Select(p => p.SerialNum));

                messages.Clear();
                string xls = Path.Combine(dir, "both.xls");
                bool clicked = false;
                Dialogs.Run(xls, () => Click("btnExport"), () => messages.Count > 0, () =>
                {
                    ExportFormat f = Application.OpenForms.OfType<ExportFormat>().FirstOrDefault();
                    if (f != null && !clicked)
                    {
                        clicked = true;
                        Dialogs.Click(f, "picExportExcel_Click");
                    }
                    else if (f != null && messages.Count > 0)
                        f.Close();
                });
                Assert.Equal(new[] { T._("导出 Excel 文件成功") }, messages);
                HSSFWorkbook book = ExportTests.Workbook(xls);
                List<string> data = ExportTests.Cells(book.GetSheet(T._("数据表")));
                Assert.Contains(data, c => c.Contains("EM5421600042"));
                Assert.Contains(data, c => c.Contains("EM5421600043"));
                Assert.Equal(2, data.Count(c => c == "22.7"));
                // The second logger's block starts after the first one's five columns.
                Assert.StartsWith(T._("设备型号") + "2", book.GetSheet(T._("数据表")).GetRow(1).GetCell(5).StringCellValue);
                List<string> stats = ExportTests.Cells(book.GetSheet(T._("统计信息")));
                Assert.Equal("70.0" + Consts.Public.Sensor2Unit, stats[stats.IndexOf(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")") + 1]);
            }
        }

        [Fact]
        public void RefusedSettingsSave_LeavesTheWindowsLoggerAsItWasRead()
        {
            using (Open())
            {
                Plug("EM5421600042");
                Dialogs.Run(null, () => Click("btnSettings"), () => true, () =>
                {
                    BaseOld settings = Application.OpenForms.OfType<BaseOld>().FirstOrDefault();
                    if (settings == null) return;
                    settings.Controls.Find("txtTempAlarmValueH1", true).Single().Text = "2.0";
                    settings.Controls.Find("txtTempAlarmValueL1", true).Single().Text = "5.0";
                    settings.Controls.Find("txtDeviceName", true).Single().Text = "Freezer 1";
                    ((Button)settings.Controls.Find("btnSave", true).Single()).PerformClick();
                    ((Button)settings.Controls.Find("btnCancel", true).Single()).PerformClick();
                });
                Assert.Equal(T._("报警值H1必须比L1高0.1度"), messages.Last());
                Assert.Equal("Cold room 2", Device().DeviceName);
                Assert.Equal(new float[] { 25, 15 }, new[] { Device().UpperLimitTempValue[0], Device().LowerLimitTempValue[0] });
            }
        }

        [Fact]
        public void AfterAFirmwareUpgrade_TheLoggerIsWrittenTheParametersItLastTook()
        {
            using (Open())
            {
                string file = Plug("CM1001100007", "ModelValue=45216", "FirmwareVersionValue=18");
                // The logger last took these parameters, on firmware 18.
                USBParameters last = Device();
                last.IntervalValue = 120;
                CUSB.LastSetParameters = last;
                string image = Path.Combine(dir, "fw.bin");
                File.WriteAllBytes(image, new byte[] { 20 }.Concat(new byte[299]).ToArray());
                Dialogs.Run(image, () => Click("btnFirmware"), () => messages.Contains(T._("参数设置成功")));
                string memory = File.ReadAllText(file);
                Assert.Contains("FirmwareVersionValue=20", memory);
                Assert.Contains("IntervalValue=120", memory);
            }
        }
    }
}
