/*
 * Exports one logger with ExportReport.ExportPdfSingleUsb after drawing its chart, then reads the
 * PDF back as text. The test looks for the logger's serial, one reading row, and the label that
 * only the layout for loggers converted from COM has; the model number picks the layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Report;
using LanroVel.Utils;
using Xunit;

namespace LanroVel.Tests
{
    public class ExportReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-exportreport-" + Guid.NewGuid().ToString("N"));

        public ExportReportTests()
        {
            ReportArt.Place();
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExportPdfSingleUsb_WritesTheLoggersSerialAndReadings_ComConvertedInTheComLayout(bool convertedFromCom)
        {
            List<Parameters> list = new List<Parameters> { CurveTests.Logger("SN0201", 10f, 1.5f, convertedFromCom ? 0x41 : 0x133) };
            Assert.True(Public.drawCurveAndSave(list));
            string pdf = Path.Combine(dir, "r.pdf");
            Assert.True(new ExportReport(0).ExportPdfSingleUsb(list, pdf, "", 8f, "", Define.GraphFileName));

            string text = ExportTests.PdfText(pdf);
            Assert.Contains("SN0201", text);
            // This is the twelfth reading, 10 + 1.5 × 11 = 26.5 °C with humidity 50.0, eleven
            // minutes after the first one.
            Assert.Matches(@"10:11:00\s+26\.5\s+50\.0", text);
            // Only the COM layout has this label.
            Assert.Equal(convertedFromCom, text.Contains(T._("首条记录时间")));
        }
    }
}
