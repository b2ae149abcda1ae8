/*
 * Downloads a setup file to a given path using WebClient's asynchronous download, started from a
 * background thread. Progress and completion are forwarded through static events, so every
 * subscriber hears from every instance. CancelDownload cancels and disposes the instance's client.
 */
using System;
using System.Threading;

using System.Net;
using System.ComponentModel;
using System.Windows.Forms;


namespace LanroVel.Tasks.AutoUpgrade
{
    class CDownloadSetupFileTask
    {
        private string setupFileURL;
        private string setupFileSavePath;
        private WebClient wc = new WebClient();

        public static event Action<int, int, string> EDownloadReportProgress;
        public static event Action<Exception, object, bool> EDownloadReportCompleted;

        public CDownloadSetupFileTask(string uri, string savePath)
        {
            this.setupFileURL = uri;
            this.setupFileSavePath = savePath;
        }

        public void Run()
        {
            Thread thread = new Thread(doWork);
            thread.IsBackground = true;
            thread.Start();
        }

        public void CancelDownload()
        {
            try
            {
                wc.CancelAsync();
                wc.Dispose();
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
            }
        }

        private void doWork()
        {
            try
            {
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressCallback);
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileCompletedCallback);

                wc.DownloadFileAsync(new System.Uri(setupFileURL), setupFileSavePath);
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                // Failures raised before the download starts, such as an invalid URI, are reported
                // as a completion carrying the exception, with cancelled false.
                EDownloadReportCompleted?.Invoke(ex, null, false);
            }
        }

        private static void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            // TotalBytesToReceive is -1 when the server sends no content length.
            EDownloadReportProgress?.Invoke((int)e.BytesReceived, (int)e.TotalBytesToReceive, "123456");
        }

        private static void DownloadFileCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled is true when CancelAsync stopped the transfer. UserState is null because
            // the download was started without a token.
            EDownloadReportCompleted?.Invoke(e.Error, e.UserState, e.Cancelled);
        }

    }
}
