/*
 * Exports recorder reports: for one USB recorder's PDF, it checks the first parameter set and
 * either hands the job to the COM report exporter or to ExportPdfSingleUsb4Post. The two
 * constructors record whether a parameter ID was supplied.
 */
using LanroVel.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NGettext;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Windows;
using iTextSharp.text.xml;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    //导出报表
    [Serializable()]
    partial class ExportReport
    {
        /// <summary>
        ///  判断是否是Win7
        /// </summary>
        /// <returns></returns>
        public static bool IsWin7
        {
            // Windows 7 reports version 6.1, so 6.0 or 6.2 give false.
            get { return System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 1; }
        }

        public static bool IsWin10
        {
            get
            {
                return System.Environment.OSVersion.Version.Major == 10;
            }
        }

        bool isConfigurationReport = false;

        int parameterID;

        bool hasParameterID = true;

        Db db = Db.GetDb();

        public ExportReport(int parameterID)
        {
            this.parameterID = parameterID;
            this.hasParameterID = true;
        }

        public ExportReport()
        {
            // parameterID keeps its default of 0 here.
            this.hasParameterID = false;
        }

        /// <summary>
        /// 导出USB单个记录仪数据
        /// </summary>
        /// <param name="ListPar"></param>
        /// <param name="pdfFile"></param>
        /// <param name="fontPath"></param>
        /// <param name="fontSize"></param>
        /// <param name="time"></param>
        /// <param name="picPath"></param>
        public bool ExportPdfSingleUsb(List<Parameters> ListPar, string pdfFile, 
            string fontPath, float fontSize, string time, string picPath)
        {

            // Only the first entry is read; an empty list throws, and a non-USB entry becomes
            // null.
            USBParameters itemPar = ListPar[0] as USBParameters;
            // A USB recorder whose record table has no rows is treated as a configuration-only
            // report.
            isConfigurationReport = itemPar != null && itemPar.RecordDT.Rows.Count == 0;

            if (itemPar != null && itemPar.IsConvertCOMToUSB())
            {
                // Font path, font size and time are not passed on this path.
                return new Report.Export(parameterID).ExportPdfSingleCom(new Report.Report(Report.EReportType.PDF) { Parameters = ListPar, FileName = pdfFile, PicPath = picPath });
            }
            else
            {
                return ExportPdfSingleUsb4Post(ListPar, pdfFile, fontPath, fontSize, time, picPath);
            }
        }

    }
}
