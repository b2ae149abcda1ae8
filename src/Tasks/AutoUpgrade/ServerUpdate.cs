/*
 * Holds the app name, release version, download URL and change log read from the server file.
 */
namespace LanroVel.Tasks.AutoUpgrade
{
    public class ServerUpdate
    {
        public string AppName { get; set; }
        public string ReleaseVersion { get; set; }

        public string ReleaseUrl { get; set; }

        public string ChangeLog { get; set; }

    }
}
