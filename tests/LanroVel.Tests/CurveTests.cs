/*
 * Checks the readings chart that Public.drawCurveAndSave writes to the shared graph file, both as
 * saved for a PDF and as embedded in an Excel export, by scanning the image for sensor 1's green
 * line. Logger builds a computed logger whose sensor 1 rises or falls by a fixed step. Rise turns
 * the chart into one number, the line's climb in pixels, which is positive for a rising logger and
 * negative for a falling one. The second test exports a rising logger to PDF and then a falling
 * one to Excel through the export window, so an Excel export that reused the earlier chart would
 * fail the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Forms.Misc;
using LanroVel.Models;
using LanroVel.Report;
using NPOI.HSSF.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    public class CurveTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, removed with its contents in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-curve-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();

        public CurveTests()
        {
            ReportArt.Place();
            Directory.CreateDirectory(dir);
            // Message boxes are answered OK and their texts kept, so a test can assert exactly
            // which messages were shown; each add takes the list's lock.
            Utils.Message.Show = (text, caption, buttons, icon) => { lock (messages) messages.Add(text); return DialogResult.OK; };
        }

        public void Dispose()
        {
            Public.CurveShowType = -1;
            Directory.Delete(dir, true);
        }

        /// <summary>Temperature and humidity logger: 12 readings a minute apart, sensor 1 from first by step, limits 0..40 °C.</summary>
        internal static USBParameters Logger(string serial, float first, float step, int model = 0x133)
        {
            USBParameters p = new USBParameters();
            p.ModelValue = model;
            p.FixSensorType();
            p.SerialNum = serial;
            p.TravelNum = "T1";
            p.IntervalValue = 60;
            p.UpperLimitTempValue[0] = 40f;
            p.LowerLimitTempValue[0] = 0f;
            // Row columns: index, time, sensor 1, sensor 2 fixed at 50, three false flags and two
            // "0" codes. With first 10 and step 2, the twelfth reading is 10 + 2 × 11 = 32.
            for (int i = 0; i < 12; i++)
                p.RecordDT.Rows.Add(i + 1, new DateTime(2024, 3, 5, 10, i, 0), first + step * i, 50f, false, false, false, "0", "0");
            p.RecordsNumberRead = 12;
            p.CalculateParameters();
            return p;
        }

        /// <summary>
        /// How far sensor 1's (first logger's, green) line rises from its first reading to its last,
        /// in pixels: the mean height of its pixels in the leftmost and rightmost columns it takes,
        /// below the legend.
        /// </summary>
        private static int Rise(Bitmap b)
        {
            List<Point> line = new List<Point>();
            // Scans only from row 35 down, below the legend, for dark green pixels: red and blue
            // under 70, green between 90 and 170.
            for (int x = 0; x < b.Width; x++)
                for (int y = 35; y < b.Height; y++)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.R < 70 && c.G > 90 && c.G < 170 && c.B < 70)
                        line.Add(new Point(x, y));
                }
            Assert.NotEmpty(line);
            int left = line.Min(p => p.X), right = line.Max(p => p.X);
            // A line narrower than half the image would mean the readings were not drawn across
            // the time axis.
            Assert.True(right - left > b.Width / 2, "the line spans the time axis");
            // Screen Y grows downward, so the left-end mean minus the right-end mean is positive
            // when the line climbs. Each end averages the line's pixels within 5 columns of its
            // outermost column.
            return (int)(line.Where(p => p.X < left + 5).Average(p => p.Y) - line.Where(p => p.X > right - 5).Average(p => p.Y));
        }

        [Fact]
        public void PdfChart_IsSavedAtItsSizeWithTheReadingsLine()
        {
            File.Delete(Define.GraphFileName);
            Assert.True(Public.drawCurveAndSave(new List<Parameters> { Logger("SN0101", 10f, 2f) }));
            using (Bitmap b = new Bitmap(Define.GraphFileName))
            {
                Assert.Equal(new Size(997, 394), b.Size);
                // Readings from 10 to 32 °C rise, so the line must climb by more than 100 pixels.
                Assert.True(Rise(b) > 100);
            }
        }

        [Fact]
        public void ExcelExport_AfterAPdfOfAnotherLogger_EmbedsItsOwnChart()
        {
            // Exporting a rising logger to PDF first leaves its chart in the shared graph file, so
            // the Excel export below has to draw its own chart.
            Report.Report pdf = new Report.Report(EReportType.PDF) { FileName = Path.Combine(dir, "a.pdf"), PicPath = Define.GraphFileName };
            pdf.SetParameters(new List<Parameters> { Logger("SN0102", 10f, 2f) });
            Assert.True(new Export().ExportToPdf(0, pdf));

            string xls = Path.Combine(dir, "b.xls");
            using (ExportFormat f = new ExportFormat(new List<Parameters> { Logger("SN0103", 32f, -2f) }, 0))
                Dialogs.Run(xls, () => Dialogs.Click(f, "picExportExcel_Click"), () => messages.Count > 0);
            Assert.Equal(new[] { T._("导出 Excel 文件成功") }, messages);

            HSSFWorkbook book = ExportTests.Workbook(xls);
            HSSFPictureData picture = (HSSFPictureData)book.GetAllPictures().Cast<object>().Single();
            // The embedded chart must be the falling logger's (32 down to 10 °C), so its line
            // drops by more than 100 pixels.
            using (Bitmap b = new Bitmap(new MemoryStream(picture.Data)))
                Assert.True(Rise(b) < -100);
        }
    }
}
