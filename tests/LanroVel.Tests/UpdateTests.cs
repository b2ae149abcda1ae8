/*
 * Tests the update check and the installer download against a local HttpListener. The constructor
 * finds a free port, starts the listener and a background thread that serves the serverXml field
 * at /Server.xml and the random setup bytes at any other path. It then points BasePath at a
 * per-test temp folder containing UpgradeFile and aims the version check at the listener. Dispose
 * closes the listener, which ends the serving thread, restores BasePath and deletes the folder.
 * Check turns the event-based version task into a blocking call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LanroVel.Tasks.AutoUpgrade;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>Update check and setup download against an HttpListener on 127.0.0.1 that each test starts.</summary>
    public class UpdateTests : IDisposable
    {
        private readonly HttpListener server = new HttpListener();
        private readonly string url;
        /// <summary>
        /// A new GUID per test instance keeps the folders of separate tests apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-update-" + Guid.NewGuid().ToString("N"));
        private readonly string basePath = Consts.Public.BasePath;
        /// <summary>
        /// Seeded with Random(1) in the constructor, so the download can be compared byte for byte
        /// with what was served.
        /// </summary>
        private readonly byte[] setup = new byte[300000];
        private string serverXml;

        public UpdateTests()
        {
            // Binding to port 0 lets the system choose a free port. Stopping releases it so the
            // HttpListener prefix can use it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            server.Prefixes.Add(url);
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            new Random(1).NextBytes(setup);
            Directory.CreateDirectory(Path.Combine(dir, "UpgradeFile"));
            Consts.Public.BasePath = dir;
            CCheckNewVersionTask.serverVersionFileURL = url + "Server.xml";
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = server.GetContext();
                    // serverXml is read when each request arrives, so a test sets it before
                    // calling Check.
                    byte[] body = c.Request.Url.AbsolutePath == "/Server.xml" ? Encoding.UTF8.GetBytes(serverXml) : setup;
                    c.Response.ContentLength64 = body.Length;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { } // the listener was closed
        }

        public void Dispose()
        {
            // Closing makes GetContext throw, which Serve catches to end its loop.
            server.Close();
            Consts.Public.BasePath = basePath;
            Directory.Delete(dir, true);
        }

        private int Check(out ServerUpdate found)
        {
            // This value remains only if the event never fires, and in that case the WaitOne
            // assertion fails first.
            int result = 99;
            ServerUpdate su = null;
            ManualResetEvent done = new ManualResetEvent(false);
            CCheckNewVersionTask task = new CCheckNewVersionTask();
            task.ECheckNewVersionResult += (status, s) => { result = status; su = s; done.Set(); };
            task.Run();
            Assert.True(done.WaitOne(20000));
            found = su;
            return result;
        }

        /// <summary>
        /// Versions compare by numeric component: 1.10.0 is newer than 1.9.0 and yields 1. An equal
        /// or older release yields 0.
        /// </summary>
        [Theory]
        [InlineData("1.10.0", "1.9.0", 1)]
        [InlineData("1.9.0", "1.9.0", 0)]
        [InlineData("1.9.0", "1.10.0", 0)]
        public void CheckComparesReleaseWithLocalVersion(string release, string local, int expected)
        {
            File.WriteAllText(Path.Combine(dir, "UpgradeFile", "Local.xml"), "<LocalUpdate><LocalVersion>" + local + "</LocalVersion></LocalUpdate>");
            // The ChangeLog entry is named by T.DefaultLang, and the check returns the text of
            // that entry.
            serverXml = "<ServerUpdate><AppName>LanroVel</AppName><ReleaseVersion>" + release + "</ReleaseVersion><ReleaseUrl>"
                + url + "setup.exe</ReleaseUrl><ChangeLog><" + T.DefaultLang + ">fixes</" + T.DefaultLang + "></ChangeLog></ServerUpdate>";
            ServerUpdate su;
            Assert.Equal(expected, Check(out su));
            Assert.Equal(url + "setup.exe", su.ReleaseUrl);
            Assert.Equal("fixes", su.ChangeLog);
        }

        [Fact]
        public void CheckWithServerDownReportsError()
        {
            // With the listener already closed, the request fails, and the check reports Error
            // with no ServerUpdate.
            server.Close();
            ServerUpdate su;
            Assert.Equal((int)EnumVersionStatus.Error, Check(out su));
            Assert.Null(su);
        }

        [Fact]
        public void DownloadReportsProgressAndCompletion()
        {
            string savePath = Path.Combine(dir, "setup.exe");
            Exception error = new Exception("not completed");
            ManualResetEvent all = new ManualResetEvent(false), done = new ManualResetEvent(false);
            // Progress fires repeatedly. Only the final report, where received equals the full
            // 300000 bytes, sets the event.
            Action<int, int, string> onProgress = (received, total, msg) => { if (received == total && total == setup.Length) all.Set(); };
            // The error starts non-null, so the test fails unless a completion without error
            // arrives. A cancelled completion becomes an error.
            Action<Exception, object, bool> onCompleted = (e, state, cancelled) => { error = cancelled ? new Exception("cancelled") : e; done.Set(); };
            // The events are static, so the handlers are removed in finally to keep them from
            // outliving this test.
            CDownloadSetupFileTask.EDownloadReportProgress += onProgress;
            CDownloadSetupFileTask.EDownloadReportCompleted += onCompleted;
            try
            {
                new CDownloadSetupFileTask(url + "setup.exe", savePath).Run();
                // Waits for completion first, then allows up to 5 s for the final progress report.
                Assert.True(done.WaitOne(20000) && all.WaitOne(5000));
            }
            finally
            {
                CDownloadSetupFileTask.EDownloadReportProgress -= onProgress;
                CDownloadSetupFileTask.EDownloadReportCompleted -= onCompleted;
            }
            Assert.Null(error);
            Assert.Equal(setup, File.ReadAllBytes(savePath));
        }
    }
}
