using System;
using System.Collections.Generic;
using LanroVel.Models;

namespace LanroVel.Report
{
    /// <summary>
    /// One export job for Export.DoWork: the kind of file, where it goes, the loggers it covers
    /// and the chart image the PDF and Excel layouts embed.
    /// </summary>
    public class Report
    {
        public EReportType Type { get; set; }
        public string FileName { get; set; }
        public List<Parameters> Parameters { get; set; }
        public string PicPath { get; set; }
        /// <summary>List only the readings outside the limits (AlarmRecordDT) instead of all of them.</summary>
        public bool IsOnlyAlarmDataList { get; set; }
        /// <summary>When the report was made; the Excel sheets print it as the creation time.</summary>
        public DateTime Time { get; set; }

        public Report(EReportType type)
        {
            Type = type;
            Time = DateTime.Now;
            Parameters = new List<Parameters>();
        }

        public void SetParameters(List<Parameters> parameters)
        {
            Parameters = parameters;
        }
    }
}
