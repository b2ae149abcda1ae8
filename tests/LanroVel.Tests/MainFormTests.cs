using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using LanroVel.Devices.Usb;
using LanroVel.Forms;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Report;
using LanroVel.Tasks.AutoUpgrade;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// The main window's joins to CUSB as the program runs them: a plugged logger shown, downloaded
    /// by its button and exported.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        static readonly BindingFlags Bf = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-main-" + Guid.NewGuid().ToString("N"));
        readonly string previousFolder;
        readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> previousShow = Utils.Message.Show;
        readonly string previousUrl = CCheckNewVersionTask.serverVersionFileURL;
        readonly CUSB cusb;
        readonly FieldInfo[] events = typeof(CUSB).GetFields(Bf).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
        readonly object[] handlers;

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
            Utils.Message.Show = (text, caption, buttons, icon) => DialogResult.OK;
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
            Until(() => cusb.currCmd == null);
            cusb.EDeviceDisconnected -= unplugged;
            UsbCommand.LoggerFolder = previousFolder;
            Directory.Delete(dir, true);
        }

        /// <summary>Pumps this thread, which made the window and so runs its handlers of CUSB's events.</summary>
        private static void Until(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.Elapsed.TotalSeconds < 20, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void PluggedLogger_IsShownDownloadedByItsButtonAndExportsToPdf()
        {
            using (MainForm form = new MainForm())
            {
                // Not modal; a hidden button takes no click.
                form.Show();
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
                File.Copy(Path.Combine(root, "stubs/logger/sample/EM5421600042.txt"), Path.Combine(dir, "EM5421600042.txt"));
                Label status = (Label)typeof(MainForm).GetField("lbStatus", Bf).GetValue(form);
                Until(() => status.Text.Contains("EM5421600042"));

                ((Button)form.Controls.Find("btnDownload", true).Single()).PerformClick();
                FieldInfo downloaded = typeof(MainForm).GetField("downloaded", Bf);
                Until(() => downloaded.GetValue(form) != null);

                Report.Report pdf = new Report.Report(EReportType.PDF) { FileName = Path.Combine(dir, "report.pdf"), PicPath = Define.GraphFileName };
                pdf.SetParameters(new List<Parameters> { (Parameters)downloaded.GetValue(form) });
                Assert.True(new Export().ExportToPdf(0, pdf));
                string text = (string)typeof(ExportTests).GetMethod("PdfText", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { pdf.FileName });
                Assert.Contains("EM5421600042", text);
                Assert.Contains("22.7", text);
                Assert.Contains("59.9", text);
            }
        }
    }
}
