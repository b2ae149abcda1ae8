/*
 * Checks for a newer release on a background thread. It downloads Server.xml into a Temp folder
 * under the base path and reads the app name, release version, release URL and a change log. It
 * then compares that version with the one in the local Local.xml. The outcome goes out through one
 * ECheckNewVersionResult call, with Error and a null update when any exception occurs.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace LanroVel.Tasks.AutoUpgrade
{
    class CCheckNewVersionTask
    {
        public event Action<int, ServerUpdate> ECheckNewVersionResult;

        /// <summary>
        /// The UpdateServerUrl setting, or the default base, is joined to the file name by plain
        /// concatenation, so it must end with a slash.
        /// </summary>
        internal static string serverVersionFileURL = (ConfigurationManager.AppSettings["UpdateServerUrl"] ?? "http://update.example/Windows/LanroVel/") + "Server.xml";

        private static string tempDir = Path.Combine(Consts.Public.BasePath, "Temp");
        private static string serverVersionFileSavePath = Path.Combine(tempDir, "Server.xml");

        public void Run()
        {
            // Being a background thread, it won't keep the process alive, and the result event is
            // raised on this worker thread.
            Thread thread = new Thread(doWork);
            thread.IsBackground = true;
            thread.Start();
        }

        private void doWork()
        {
            WebClient w = new WebClient();
            try
            {
                if (!Directory.Exists(serverVersionFileSavePath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(serverVersionFileSavePath));
                }
                w.DownloadFile(new Uri(serverVersionFileURL), serverVersionFileSavePath);

                XmlDocument xd = new XmlDocument();
                xd.Load(serverVersionFileSavePath);

                string XPath = @"ServerUpdate/ChangeLog/";

                // The current language's change log is tried first, then the default language's,
                // else the change log is an empty string.
                XmlNode changeLogNode = xd.SelectSingleNode(XPath + T.CurrLang);
                if (changeLogNode == null)
                    changeLogNode = xd.SelectSingleNode(XPath + T.DefaultLang);

                string changeLog = changeLogNode != null ? changeLogNode.InnerText : "";

                ServerUpdate su = new ServerUpdate() { 
                    AppName = xd.SelectSingleNode(@"ServerUpdate/AppName").InnerText,
                    ReleaseVersion = xd.SelectSingleNode(@"ServerUpdate/ReleaseVersion").InnerText,
                    ReleaseUrl = xd.SelectSingleNode(@"ServerUpdate/ReleaseUrl").InnerText,
                    ChangeLog = changeLog
                };

                xd.Load(Path.Combine(Consts.Public.BasePath, "UpgradeFile", "Local.xml"));
                string localVersion = xd.SelectSingleNode(@"LocalUpdate/LocalVersion").InnerText;
                // System.Version compares component by component, so "1.10.0" is greater than
                // "1.9.2" because 10 > 9. Version text that can't be parsed throws and is reported
                // as Error.
                if(new Version(su.ReleaseVersion) > new Version(localVersion))
                {
                    ECheckNewVersionResult((int)EnumVersionStatus.FoundNewVersion, su);
                }
                else
                {
                    ECheckNewVersionResult((int)EnumVersionStatus.Latest, su);
                }
                
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                ECheckNewVersionResult((int)EnumVersionStatus.Error,null);
            }

            w.Dispose();
        }
    }
}
