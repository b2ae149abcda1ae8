using iTextSharp.text;

namespace LanroVel.Report
{
    /// <summary>
    /// One row of the PDF alarm table, as Helper.GetPdfReportAlarms builds it. Cells that a row
    /// does not fill stay null and print empty.
    /// </summary>
    public class PdfReportAlarmItem
    {
        public Paragraph Value { get; set; }
        public Paragraph Delay { get; set; }
        public Paragraph Type { get; set; }
        public Paragraph TotalTime { get; set; }
        public Paragraph Times { get; set; }
        public Paragraph Statue { get; set; }
    }
}
