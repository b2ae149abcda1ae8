using NPOI.HSSF.UserModel;

namespace LanroVel.Report
{
    /// <summary>
    /// One row of the Excel alarm table, as Helper.GetExcelReportAlarms builds it; Font colours
    /// the whole row.
    /// </summary>
    public class ExcelReportAlarmItem
    {
        public string Value { get; set; }
        public string Delay { get; set; }
        public string Type { get; set; }
        public string TotalTime { get; set; }
        public string Times { get; set; }
        public string Statue { get; set; }
        public HSSFFont Font { get; set; }
    }
}
