using System;
using System.IO;
using System.Windows.Forms;

namespace LanroVel.Tests
{
    /// <summary>
    /// The reports load their art and font from beside the exe, which under the test runner is
    /// the test host's folder; the build put them beside the tests. Each test class that makes a
    /// report or draws the chart places them from its constructor, whichever class runs first.
    /// </summary>
    internal static class ReportArt
    {
        internal static void Place()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*", SearchOption.AllDirectories))
            {
                string name = file.Substring(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/').Length + 1);
                string target = Path.Combine(Application.StartupPath, name);
                if ((name.StartsWith("Resource/") || name.StartsWith("Images/")) && !File.Exists(target))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
        }
    }
}
