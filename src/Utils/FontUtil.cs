using System;
using System.IO;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    public static class FontUtil
    {
        /// <summary>
        /// Font file for Traditional Chinese PDFs: the copy in Resource/Fonts beside the exe if
        /// present, else the system one (first face of the collection).
        /// </summary>
        public static string GetFontZhTW()
        {
            string bundled = Path.Combine(Application.StartupPath, "Resource", "Fonts", "mingliu.ttc");
            string system = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "mingliu.ttc");
            return (File.Exists(bundled) ? bundled : system) + ",0";
        }
    }
}
