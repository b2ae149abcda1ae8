/*
 * Drives every report kind through Export.DoWork, as the export dialog does, on loggers whose
 * statistics the model computed, and then reads each file back. PDFs are read with pdftotext,
 * workbooks with NPOI, and text reports line by line. Run builds the Report, waits on the EResult
 * event, and returns the file path. PdfText, Cells and Workbook turn the outputs into strings that
 * tests in other classes also assert on. The remaining tests call the export window's click
 * handlers by reflection and check the exact messages caught by the replaced Message.Show. One
 * test checks the progress arithmetic of Helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Forms.Misc;
using LanroVel.Models;
using LanroVel.Report;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// Each report kind through Export.DoWork on loggers the model computed, read back from the
    /// file; the export dialog's refusals. One class, so the shared chart file is written by one
    /// test at a time.
    /// </summary>
    public class ExportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-export-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every message shown during a test, in order; tests compare the whole list, so a second
        /// or unexpected message also fails.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public ExportTests()
        {
            ReportArt.Place();
            Directory.CreateDirectory(dir);
            Utils.Message.Show = (text, caption, buttons, icon) => { lock (messages) messages.Add(text); return DialogResult.OK; };
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Readings 20.0, 21.5, 23.0 ... °C and 50, 51 ... % a minute apart across midnight;
        /// limits 10..25 °C, 30..70 %. Model 0x133 is a USB logger, 0x41 one converted from COM.
        /// </summary>
        private static USBParameters Logger(string serial, int count, int model = 0x133)
        {
            USBParameters p = new USBParameters();
            p.ModelValue = model;
            p.FixSensorType();
            p.SerialNum = serial;
            p.TravelNum = "T1";
            p.IntervalValue = 60;
            p.AlarmModeTempValue = 2;
            p.UpperLimitTempValue[0] = 25f;
            p.LowerLimitTempValue[0] = 10f;
            p.UpperLimitHumiValue[0] = 70f;
            p.LowerLimitHumiValue[0] = 30f;
            DateTime t = new DateTime(2024, 3, 5, 23, 58, 0);
            // Worked values for six readings: temperature 20 + 1.5 × i runs 20.0 to 27.5, and
            // humidity runs 50 to 55. Only the last two temperatures (26.0 and 27.5) are above the
            // upper limit of 25, and no humidity leaves 30..70.
            for (int i = 0; i < count; i++)
                p.RecordDT.Rows.Add(i + 1, t.AddMinutes(i), 20f + 1.5f * i, 50f + i, false, false, false, "0", "0");
            p.RecordsNumberRead = count;
            p.CalculateParameters();
            return p;
        }

        /// <summary>Exports the loggers into dir through Export.DoWork with the given parameter set, as the export dialog does.</summary>
        internal static string Run(string dir, int parameterID, EReportType type, string ext, bool alarmOnly, params Parameters[] loggers)
        {
            Report.Report report = new Report.Report(type);
            report.SetParameters(loggers.ToList());
            report.FileName = Path.Combine(dir, "report." + ext);
            report.PicPath = Define.GraphFileName;
            report.IsOnlyAlarmDataList = alarmOnly;
            if (type == EReportType.Excel)
            {
                // The dialog draws the chart before an Excel export; here any JPEG will do.
                report.PicPath = Path.Combine(dir, "graph.jpg");
                using (Bitmap b = new Bitmap(40, 20))
                    b.Save(report.PicPath, ImageFormat.Jpeg);
            }
            Export export = new Export(parameterID);
            // The result stays null until EResult fires, so a wait that times out or a missing
            // event fails on the asserts below and not silently.
            bool? result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            export.EResult += (t, r) => { result = r; done.Set(); };
            export.DoWork(report);
            // Allows up to three minutes, for the tests that export tens of thousands of readings.
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(3)));
            Assert.True(result);
            return report.FileName;
        }

        internal static string PdfText(string file)
        {
            // Runs pdftotext with -layout to keep the columns of each row on one line, and "-" as
            // the output so the text comes on standard output.
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process p = Process.Start(info))
            {
                // Reads all output before WaitForExit, so the child never blocks on a full pipe.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        internal static List<string> Cells(ISheet sheet)
        {
            List<string> cells = new List<string>();
            // Skips missing rows. Numbers that are not dates are written with one decimal, so 55
            // becomes "55.0" and matches the text asserts; other cells use the cell's own
            // ToString.
            for (int r = 0; r <= sheet.LastRowNum; r++)
                if (sheet.GetRow(r) != null)
                    foreach (ICell c in sheet.GetRow(r).Cells)
                        cells.Add(c.CellType == CellType.Numeric && !DateUtil.IsCellDateFormatted(c) ? c.NumericCellValue.ToString("0.0") : c.ToString());
            return cells;
        }

        internal static HSSFWorkbook Workbook(string file)
        {
            // NPOI reads the whole workbook in the constructor, so the stream can be closed when
            // it returns.
            using (FileStream fs = File.OpenRead(file))
                return new HSSFWorkbook(fs);
        }

        [Fact]
        public void Pdf_UsbLayout_HoldsTheLoggersValuesAndPageCount()
        {
            string text = PdfText(Run(dir, 0, EReportType.PDF, "pdf", false, Logger("SN0001", 6)));
            Assert.Contains("SN0001", text);
            // 27.5 and 55.0 are the sixth reading's temperature and humidity.
            Assert.Contains("27.5", text);
            Assert.Contains("55.0", text);
            // The footer must read page 2 of 2, so six readings in this layout make a two-page
            // report.
            Assert.Contains("第 2 页，共 2 页", text);
        }

        [Fact]
        public void Pdf_FourColumnLayout_ShowsPauseAndSensorCodesAsText()
        {
            // Model 257: two sensors and the illumination column.
            USBParameters p = Logger("SN0011", 6, 257);
            // Second reading: sensor 2 gets the code -1000, which has to be printed as text ("NC")
            // and not as a number.
            p.RecordDT.Rows[1]["Value2"] = -1000f;
            // Fifth reading is paused: its humidity, 50 + 4 = 54.0, must not appear at all.
            p.RecordDT.Rows[4]["Pause"] = true;
            string text = PdfText(Run(dir, 0, EReportType.PDF, "pdf", false, p));
            Assert.DoesNotContain("-1000.0", text);
            Assert.Contains("NC", text);
            Assert.DoesNotContain("54.0", text);
        }

        [Theory]
        [InlineData(0x133)]
        [InlineData(0x41)]
        public void Pdf_FailingAfterTheFileIsOpened_LeavesItUnlocked(int model)
        {
            Report.Report report = new Report.Report(EReportType.PDF);
            report.SetParameters(new List<Parameters> { Logger("SN0012", 6, model) });
            report.FileName = Path.Combine(dir, "failed.pdf");
            // No file exists at this path, so the export fails after it has already created the
            // PDF.
            report.PicPath = Path.Combine(dir, "no-chart.jpg");
            Assert.False(new Export(0).ExportToPdf(0, report));
            // Opening with FileShare.None throws if any handle on the PDF is still open, for both
            // the USB and the COM layout.
            new FileStream(report.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void UnknownReportType_IsReportedOnceAsAFailure()
        {
            Report.Report report = new Report.Report(EReportType.ELT);
            report.SetParameters(new List<Parameters> { Logger("SN0013", 2) });
            Export export = new Export(0);
            List<bool> results = new List<bool>();
            export.EResult += (t, r) => { lock (results) results.Add(r); };
            export.DoWork(report);
            // Pumps the message loop until the first result arrives, then waits half a second
            // more, so a second report would also be caught.
            Dialogs.Until(() => results.Count > 0);
            Thread.Sleep(500);
            Assert.Equal(new[] { false }, results);
        }

        [Fact]
        public void Pdf_ComLayout_HoldsTheLoggersValues()
        {
            string text = PdfText(Run(dir, 0, EReportType.PDF, "pdf", false, Logger("SN0002", 6, 0x41)));
            Assert.Contains("SN0002", text);
            Assert.Contains("27.5", text);
        }

        [Fact]
        public void Excel_OneUsbLogger_ReadingsAreNumbersColouredByLimit()
        {
            ISheet sheet = Workbook(Run(dir, 0, EReportType.Excel, "xls", false, Logger("SN0003", 6))).GetSheet(T._("数据表"));
            IRow last = sheet.GetRow(sheet.LastRowNum);
            // Column 0 holds the reading's index as text; the sixth reading falls five minutes
            // after the first, past midnight.
            Assert.Equal("6", last.GetCell(0).StringCellValue);
            Assert.Equal(new DateTime(2024, 3, 6, 0, 3, 0), last.GetCell(1).DateCellValue);
            Assert.Equal(27.5, last.GetCell(2).NumericCellValue);
            Assert.Equal(55.0, last.GetCell(3).NumericCellValue);
            // 27.5 °C is above the 25 °C limit, so the font is red. Five rows up is the first
            // reading, 20.0, which is inside 10..25 and so black.
            Assert.Equal(NPOI.HSSF.Util.HSSFColor.Red.Index, last.GetCell(2).CellStyle.GetFont(sheet.Workbook).Color);
            Assert.Equal(NPOI.HSSF.Util.HSSFColor.Black.Index, sheet.GetRow(sheet.LastRowNum - 5).GetCell(2).CellStyle.GetFont(sheet.Workbook).Color);
        }

        [Theory]
        [InlineData(66000)]
        // Fewer than 65535 readings, which the header rows push past the first sheet.
        [InlineData(65534)]
        public void Excel_UsbLoggerOver65535Rows_GoesOnOnASecondSheet(int readings)
        {
            // Both counts must spill onto a second sheet named after the data sheet with "_2"; the
            // index in its last row is the total count of readings.
            HSSFWorkbook book = Workbook(Run(dir, 0, EReportType.Excel, "xls", false, Logger("SN0004", readings)));
            ISheet second = book.GetSheet(T._("数据表") + "_2");
            Assert.Equal(readings.ToString(), second.GetRow(second.LastRowNum).GetCell(0).StringCellValue);
        }

        [Fact]
        public void Excel_OneComLogger_HoldsValuesAndEachSensorsAlarmTime()
        {
            USBParameters p = Logger("SN0005", 6, 0x41);
            // Third reading's humidity set to 80, above the 70 % limit; CalculateParameters is run
            // again so the logger's first humidity alarm time reflects it.
            p.RecordDT.Rows[2]["Value2"] = 80f;
            p.CalculateParameters();
            List<string> cells = Cells(Workbook(Run(dir, 0, EReportType.Excel, "xls", false, p)).GetSheet(T._("数据表")));
            Assert.Contains("27.5", cells);
            Assert.Contains("55.0", cells);
            // The alarm time is the cell right after the label for sensor 2's alarm time.
            Assert.Equal(p.FirstTiggeredHumiDSC, cells[cells.IndexOf(T._("报警时间") + "(" + Public.Sensor2Name + ")") + 1]);
        }

        [Theory]
        [InlineData(false, 6)]
        [InlineData(true, 2)]
        public void Txt_ListsTheReadings_OrOnlyThoseOutsideTheLimits(bool alarmOnly, int lines)
        {
            string[] text = File.ReadAllLines(Run(dir, 0, EReportType.TXT, "txt", alarmOnly, Logger("SN0008", 6)));
            Assert.Contains(text, l => l.Contains("SN0008"));
            // Data lines are the ones after the header line that starts with the index label.
            string[] data = text.SkipWhile(l => !l.StartsWith(T._("序号"))).Skip(1).ToArray();
            // With alarmOnly, only 26.0 and 27.5 exceed the 25 °C limit, which gives 2 lines;
            // otherwise all 6 lines are listed.
            Assert.Equal(lines, data.Length);
            Assert.Contains("\t27.5\t", data.Last());
            // The first line and the first line after midnight carry the full date; a line on the
            // same day as the one before shows only the time.
            if (!alarmOnly)
                Assert.Equal(new[] { "1\t2024-03-05 23:58:00\t20.0\t50.0", "2\t23:59:00\t21.5\t51.0", "3\t2024-03-06 00:00:00\t23.0\t52.0" }, data.Take(3));
        }

        [Theory]
        [InlineData("picExportPDF_Click", 0, "没有数据")]
        [InlineData("picExportPDF_Click", 2, "只允许一台设备数据导出 PDF")]
        [InlineData("picExportPDF_Click", -1, "没有数据")]
        [InlineData("picExportElt_Click", 2, "只允许一台设备数据导出 ELT")]
        public void ExportFormat_RefusesWithoutDataOrWithSeveralLoggers(string handler, int loggers, string message)
        {
            List<Parameters> list = new List<Parameters>();
            // A count of 0 gives an empty list and 2 gives two loggers; -1 gives one new
            // USBParameters without readings, which must also be refused as having no data.
            for (int i = 0; i < Math.Abs(loggers); i++)
                list.Add(loggers < 0 ? new USBParameters() : Logger("SN1", 2));
            using (ExportFormat f = new ExportFormat(list, 0))
                typeof(ExportFormat).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            // Each refusal must show exactly its one message and nothing more.
            Assert.Equal(new[] { T._(message) }, messages);
        }

        [Fact]
        public void Excel_CancelledInTheProgressWindow_ReportsTheFailureAndLeavesNoWorkbook()
        {
            // The dialog's save box is answered with this path, and the test then asserts that no
            // file is left there.
            string xls = Path.Combine(dir, "cancelled.xls");
            // Enough readings that the export still runs when the window's button is pressed.
            using (ExportFormat f = new ExportFormat(new List<Parameters> { Logger("SN0010", 20000) }, 0))
                Dialogs.Run(xls, () => Dialogs.Click(f, "picExportExcel_Click"), () => messages.Count > 0, () =>
                {
                    // Runs on every step tick and presses Cancel as soon as the progress window is
                    // open.
                    ReportProgress progress = Application.OpenForms.OfType<ReportProgress>().FirstOrDefault();
                    if (progress != null)
                        ((Button)progress.Controls.Find("btnCancel", false).Single()).PerformClick();
                });
            Assert.Equal(new[] { T._("导出 Excel 文件失败") }, messages);
            Assert.False(File.Exists(xls));
        }

        [Fact]
        public void SeveralLoggersProgress_MultipliesBeforeItDivides()
        {
            // 10 × 250 / 100 = 25, whereas dividing 10 by 100 first would truncate to 0 in integer
            // arithmetic.
            Assert.Equal(25, Helper.MultipleRecordProgress(10, 100, 250));
        }
    }
}
