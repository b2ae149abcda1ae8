/*
 * Shared constants for report export (PDF/Excel column counts and rows per page, progress and
 * data-count thresholds), PDF password bytes, the graph image path and device type codes.
 */
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace LanroVel.Report
{
    public class Define
    {
        public const string DefaultPdfOwnerPassword = "PDF_OWNER_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// ASCII bytes of the owner password constant, computed once when the class is first
        /// initialized.
        /// </summary>
        public static byte[] PermPassword = System.Text.Encoding.ASCII.GetBytes(DefaultPdfOwnerPassword);
        public const int PdfColumnNumber = 5;
        public const int ExcelColumnNumber = 6;
        public const int PdfPageRowNumber = 100;
        public const int ExcelPageRowNumber = 65535;
        public const int ShowProgressMinCount = 10000;
        public const int MaxReortDataCount = 100000;

        /// <summary>
        /// Resolved against the executable's folder once, at type initialization.
        /// </summary>
        public static string GraphFileName = Path.Combine(Application.StartupPath, "graph.bmp");

        public const int DeviceUSB = 0;
        public const int DeviceCOM = 1;
    }
}
