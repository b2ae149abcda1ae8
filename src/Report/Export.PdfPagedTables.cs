/*
 * Builds the iTextSharp tables that go into the PDF report and chooses which Excel exporter
 * handles a report. DataTablePDF lays out temperature/humidity records as a grid of side-by-side
 * blocks, each block being a time cell plus value cells. Each cell's text and colour come from the
 * row's Mark/Pause flags, special sentinel values and the alarm limits in the Parameters object.
 * SignTablePdf and RecentLogsTablePDF each add a title row, a header row and one row per item, but
 * only when the FDA module is enabled and the helper returns entries; otherwise they return an
 * empty table. ExportToExcel picks a USB, COM or multi-parameter exporter and turns any exception
 * into false.
 */
using Microsoft.Win32;
using NGettext;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Models;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;

using NPOI.SS.Converter;
using NPOI.SS.UserModel;
using iTextSharp;
using iTextSharp.text;
using Console = System.Console;
using Image = iTextSharp.text.Image;
using Paragraph = iTextSharp.text.Paragraph;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html;

namespace LanroVel.Report
{
    public partial class Export
    {

        /// <summary>
        /// Builds the record table for one export, starting at row pagingIndex of either the alarm
        /// table or the full record table. The result has one repeating header row. Each 500-record
        /// chunk then adds 500 / PdfColumnNumber table rows, and each row holds PdfColumnNumber
        /// blocks of columnCount cells. Row colours and texts are chosen per record, and blank
        /// placeholder cells pad the last chunk so the grid stays rectangular.
        /// </summary>
        private PdfPTable DataTablePDF(Models.Parameters p, iTextSharp.text.Font _fontTime, int pagingIndex, bool isOnlyAlarmData)
        {
            // The five fonts differ only in colour. Later code compares them by reference
            // (value1Font != fontNormal), so a status is "normal" only when the variable still
            // points at this exact instance.
            iTextSharp.text.Font fontNormal = iTextSharp.text.FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font fontUpper = iTextSharp.text.FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);
            iTextSharp.text.Font fontLower = iTextSharp.text.FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Blue);
            iTextSharp.text.Font fontConfirm = iTextSharp.text.FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(34, 139, 34));
            iTextSharp.text.Font fontOther = iTextSharp.text.FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Gray);
            // isCjk switches the Pause and Low Voltage labels to fixed English text in these three
            // languages.
            bool isCjk = (T.CurrLang == "zh" || T.CurrLang == "zh-TW") || T.CurrLang == "ja";
            var isIlluminationColumnExist = false;
            // The default widths repeat 10,5,5, so each time column is twice as wide as a value
            // column. The helper may rewrite the titles, widths and illumination flag by ref. The
            // widths length must equal the returned count times PdfColumnNumber, because SetWidths
            // rejects an array whose length differs from the table's column count.
            float[] tableWidths = new float[] { 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5 };
            List<string> dataTableHeadTitles = new List<string>() { T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit };
            int columnCount = Helper.CalculateDataTableColumn(p, ref dataTableHeadTitles, ref tableWidths, ref isIlluminationColumnExist);
            var pdfPTable = new PdfPTable(columnCount * Define.PdfColumnNumber);
            pdfPTable.SetWidths(tableWidths);
            // These DefaultCell settings do not reach the explicit PdfPCell objects built below,
            // which set their own padding, height and borders.
            pdfPTable.DefaultCell.FixedHeight = 7;
            pdfPTable.DefaultCell.Padding = 0;
            PdfPCell pdfP;
            float BorderWidth = 1.2f;
            //设置标题行去除表格边框线
            for (int y = 1; y <= columnCount * Define.PdfColumnNumber; y++)
            {
                // The position within a block picks the title. With columnCount 3, y = 1,4,7… gets
                // the time title with a left border, y = 3,6,9… gets the last title with a right
                // border, and y = 2,5,8… gets title[1]. Only the time title uses the caller's
                // _fontTime.
                if (y % columnCount == 1)
                {
                    pdfP = new PdfPCell(new Paragraph(dataTableHeadTitles[0], _fontTime)) { Padding = 0.5f, HorizontalAlignment = Element.ALIGN_CENTER, FixedHeight = 7.7f, Border = PdfPCell.TOP_BORDER | PdfPCell.BOTTOM_BORDER | PdfPCell.LEFT_BORDER, BorderWidth = BorderWidth };
                }
                else if (y % columnCount == 0)
                {
                    pdfP = new PdfPCell(new Paragraph(dataTableHeadTitles[columnCount - 1], fontNormal)) { Padding = 0.5f, HorizontalAlignment = Element.ALIGN_CENTER, FixedHeight = 7.7f, Border = PdfPCell.TOP_BORDER | PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER, BorderWidth = BorderWidth };
                }
                else
                {
                    pdfP = new PdfPCell(new Paragraph(dataTableHeadTitles[(y % columnCount) - 1], fontNormal)) { Padding = 0.5f, HorizontalAlignment = Element.ALIGN_CENTER, FixedHeight = 7.7f, Border = PdfPCell.TOP_BORDER | PdfPCell.BOTTOM_BORDER, BorderWidth = BorderWidth };
                }
                pdfPTable.AddCell(pdfP);
            }
            // One header row makes iTextSharp repeat the header at the top of every PDF page the
            // table spans.
            pdfPTable.HeaderRows = 1;

            float FixedHeight = 7f;
            float Padding = 0.5f;
            // Counts chunks started, in steps of 500, not rows actually printed. MaxPDFRecordCount
            // also fixes the number of rows per chunk below.
            int TotalPDFShowCount = 0;
            int MaxPDFRecordCount = 500;
            DataTable dt = isOnlyAlarmData ? p.AlarmRecordDT : p.RecordDT;
            // Each pass handles one chunk of up to 500 records beginning at pageStart. For
            // example, with pagingIndex 0 and 1200 rows, passes start at 0, 500 and 1000. The
            // third pass fills indexes 1000–1199 and pads the rest of the chunk with blank cells.
            for (int pageStart = pagingIndex; pageStart < dt.Rows.Count; pageStart = pageStart + MaxPDFRecordCount, TotalPDFShowCount = TotalPDFShowCount + MaxPDFRecordCount)
            {
                // The limit is checked before a chunk is drawn and the counter starts at 0. So the
                // first chunk always prints, and a chunk still runs when the counter equals the
                // limit exactly.
                if (TotalPDFShowCount > Define.MaxReortDataCount)
                {
                    break;
                }

                // j is the row inside the chunk and k the block. Every (j,k) pair must add exactly
                // columnCount cells, because iTextSharp fills rows left to right by cell count.
                // One missing or extra cell would shift every later cell into the wrong block.
                for (int j = 0; j <= (MaxPDFRecordCount / Define.PdfColumnNumber) - 1; j++)
                    for (int k = 1; k <= Define.PdfColumnNumber; k++)
                    {
                        // Cells are placed column-major: the page holds five side-by-side blocks
                        // of 100 rows each, and block k takes rows pageStart+100*(k-1) onward.
                        // For example, pageStart=500, j=3, k=2 gives index 603. PdfPageRowNumber
                        // must stay equal to MaxPDFRecordCount / PdfColumnNumber, or rows get
                        // skipped or printed twice.
                        int index = pageStart + j + Define.PdfPageRowNumber * (k - 1);
                        // Indexes past the end of the data fall through to the blank-cell branch
                        // at the bottom, so short chunks keep the full block outline.
                        if (index < dt.Rows.Count)
                        {
                            DataRow dr = dt.Rows[index];

                            iTextSharp.text.Font value1Font = fontNormal;
                            iTextSharp.text.Font value2Font = fontNormal;
                            iTextSharp.text.Font illuminationFontCell = fontUpper;
                            // Priority is Mark first, then Pause, then the value-based checks. A
                            // marked row is shown green even when it is also paused.
                            if ((bool)dr["Mark"])
                            {
                                value1Font = fontConfirm;
                            }
                            else if ((bool)dr["Pause"])
                            {
                                value1Font = fontOther;
                            }
                            else if (!(p.Sensor1AlarmAviable == false))
                            {
                                // The (float) unboxing cast requires the Value1 column to hold a
                                // float. Any other type throws InvalidCastException out of the
                                // method, because this part has no try block. A value of -9999
                                // skips every branch and keeps the normal font.
                                if ((float)dr["Value1"] != -9999)
                                {
                                    // These sentinels get gray text. Their labels are set further
                                    // down: -1000 shows NC, -1001 shows USB, and -1002 shows the
                                    // low-voltage text.
                                    if ((float)dr["Value1"] == -1000 || (float)dr["Value1"] == -1001)
                                    {
                                        value1Font = fontOther;
                                    }
                                    else if ((float)dr["Value1"] == -1002)
                                    {
                                        value1Font = fontOther;
                                    }
                                    else if ((float)dr["Value1"] == -1003)
                                    {
                                        value1Font = fontNormal;
                                    }
                                    else
                                    {
                                        // When the alarm mode text equals the translated 无报警
                                        // string, limits are ignored. The test is a plain string
                                        // comparison against the current translation.
                                        if (p.AlarmModeTempDesc == T._("无报警"))
                                        {
                                            value1Font = fontNormal;
                                        }
                                        else
                                        {
                                            // The comparisons are strict, so a value exactly at a
                                            // limit stays black. For example, with upper limit 8.0
                                            // and lower limit 2.0: 8.0 stays black, 8.1 turns red
                                            // and 1.9 turns blue. Only element 0 of each limit
                                            // array is used.
                                            if ((float)dr["Value1"] > p.UpperLimitTempValue[0])
                                            {
                                                value1Font = fontUpper;
                                            }
                                            else if ((float)dr["Value1"] < p.LowerLimitTempValue[0])
                                            {
                                                value1Font = fontLower;
                                            }
                                            else
                                            {
                                                value1Font = fontNormal;
                                            }
                                        }
                                    }
                                }
                            }

                            // Value2 is coloured independently of Value1. Mark and Pause are
                            // checked only after the -9999 test, so a marked row whose Value2 is
                            // -9999 keeps the normal font here.
                            if (p.Sensor2AlarmAviable)
                            {
                                // Any exception while reading Value2, such as a missing column or
                                // a non-float value, falls back to the normal font instead of
                                // stopping the export.
                                try
                                {
                                    if ((float)dr["Value2"] != -9999)
                                    {
                                        if ((bool)dr["Mark"])
                                        {
                                            value2Font = fontConfirm;
                                        }
                                        else if ((bool)dr["Pause"])
                                        {
                                            value2Font = fontOther;
                                        }
                                        else if ((float)dr["Value2"] == -1000 || (float)dr["Value2"] == -1001)
                                        {
                                            value2Font = fontOther;
                                        }
                                        else if ((float)dr["Value2"] == -1002)
                                        {
                                            value2Font = fontOther;
                                        }
                                        else if ((float)dr["Value2"] == -1003)
                                        {
                                            value2Font = fontNormal;
                                        }
                                        else if (p.AlarmModeTempDesc == T._("无报警"))
                                        {
                                            value2Font = fontNormal;
                                        }
                                        else
                                        {
                                            if ((float)dr["Value2"] > p.UpperLimitHumiValue[0])
                                            {
                                                value2Font = fontUpper;
                                            }
                                            else if ((float)dr["Value2"] < p.LowerLimitHumiValue[0])
                                            {
                                                value2Font = fontLower;
                                            }
                                            else
                                            {
                                                value2Font = fontNormal;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    value2Font = fontNormal;
                                }
                            }

                            // The time cell takes sensor 1's status first and uses sensor 2's only
                            // when sensor 1 is normal. For example, a normal Value1 and a Value2
                            // above its upper limit give a red time. The value cells below also
                            // use this combined font, not their own.
                            iTextSharp.text.Font tempFontTime = fontNormal;
                            if (value1Font != fontNormal)
                            {
                                tempFontTime = value1Font;
                            }
                            else if (value2Font != fontNormal)
                            {
                                tempFontTime = value2Font;
                            }


                            string timeString = "";
                            string ts = dr["Time"].ToString();
                            DateTime time;
                            // The string form is only used to test whether the value parses. On
                            // success the original object is converted and reformatted with the
                            // report's format and provider; on failure the raw text is printed.
                            if (DateTime.TryParse(ts, out time))
                            {
                                timeString = Convert.ToDateTime(dr["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider);
                            }
                            else
                            {
                                timeString = ts;
                            }

                            pdfP = new PdfPCell(new Paragraph(timeString, tempFontTime));
                            pdfP.Padding = Padding;
                            pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                            pdfP.FixedHeight = FixedHeight;

                            // Together with the last-row and middle-row cases, these borders draw
                            // each block's outline. The top edge is drawn on the first row and the
                            // bottom edge on the last, and the time cell always carries the
                            // block's left edge.
                            if (j == 0)
                            {
                                pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.LEFT_BORDER;
                            }
                            else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                            {
                                pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.LEFT_BORDER;
                            }
                            else
                            {
                                pdfP.Border = PdfPCell.LEFT_BORDER;
                            }

                            pdfP.BorderWidth = 1.2f;
                            // "E6" in base 16 is 230, giving light gray (230,230,230) shading for
                            // every time cell and for the first placeholder cell.
                            pdfP.BackgroundColor = new iTextSharp.text.BaseColor(Convert.ToInt32("E6", 16), Convert.ToInt32("E6", 16), Convert.ToInt32("E6", 16));
                            pdfPTable.AddCell(pdfP);


                            //temp
                            if ((bool)dr["Pause"])
                            {
                                // When isCjk is true, fixed English text is printed instead of the
                                // translated string. Note the flag is true only for zh, zh-TW and
                                // ja.
                                if (isCjk)
                                {
                                    pdfP = new PdfPCell(new Paragraph("Pause", tempFontTime));
                                }
                                else
                                {
                                    pdfP = new PdfPCell(new Paragraph(T._("暂停"), tempFontTime));
                                }
                            }
                            else if (!(p.Sensor1AlarmAviable == false))
                            {
                                // Pause is checked before this branch, so a paused row shows the
                                // pause label whatever its value. Otherwise the first value column
                                // shows Value1, mapping the sentinels to "--", USB, NC, the
                                // low-voltage text or a single space. The non-CJK low-voltage
                                // label here has four leading spaces, while the Value2 branches
                                // have none.
                                if ((float)dr["Value1"] == -1003)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   --", tempFontTime));
                                }
                                else if ((float)dr["Value1"] == -1001)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   " + T._("USB"), tempFontTime));
                                }
                                else if ((float)dr["Value1"] == -1000)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   " + T._("NC"), tempFontTime));
                                }
                                else if ((float)dr["Value1"] == -1002)
                                {
                                    if (isCjk)
                                    {
                                        pdfP = new PdfPCell(new Paragraph("Low Voltage", tempFontTime));
                                    }
                                    else
                                    {
                                        pdfP = new PdfPCell(new Paragraph("    " + T._("低电压"), tempFontTime));
                                    }
                                }
                                else if ((float)dr["Value1"] == -9999)
                                {
                                    pdfP = new PdfPCell(new Paragraph(" ", tempFontTime));
                                }
                                else
                                {
                                    // Convert.ToSingle followed by the OneDecimalPoint format
                                    // prints the reading with one decimal place.
                                    pdfP = new PdfPCell(new Paragraph(Convert.ToSingle(dr["Value1"]).ToString(Default.OneDecimalPoint), tempFontTime));
                                }
                            }
                            else
                            {
                                // When the earlier Sensor1AlarmAviable test fails, the first value
                                // column shows Value2 instead. This path has no try block, so a
                                // missing or non-float Value2 column throws.
                                if ((float)dr["Value2"] == -1003)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   --", tempFontTime));
                                }
                                else if ((float)dr["Value2"] == -1001)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   " + T._("USB"), tempFontTime));
                                }
                                else if ((float)dr["Value2"] == -1000)
                                {
                                    pdfP = new PdfPCell(new Paragraph("   " + T._("NC"), tempFontTime));
                                }
                                else if ((float)dr["Value2"] == -1002)
                                {
                                    if (isCjk)
                                    {
                                        pdfP = new PdfPCell(new Paragraph("Low Voltage", tempFontTime));
                                    }
                                    else
                                    {
                                        pdfP = new PdfPCell(new Paragraph(T._("低电压"), tempFontTime));
                                    }
                                }
                                else if ((float)dr["Value2"] == -9999)
                                {
                                    pdfP = new PdfPCell(new Paragraph(" ", tempFontTime));
                                }
                                else
                                {
                                    pdfP = new PdfPCell(new Paragraph(Convert.ToSingle(dr["Value2"]).ToString(Default.OneDecimalPoint), tempFontTime));
                                }
                            }
                            //endtemp

                            if (columnCount == 2)
                            {
                                // In a two-column layout the value cell is the block's last cell
                                // and carries the right edge. With more columns it gets only the
                                // top or bottom edge, and a later cell closes the block.
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.RIGHT_BORDER;
                                }
                            }
                            else
                            {
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.NO_BORDER;
                                }
                            }

                            // Each branch above creates a new cell, so the shared border width,
                            // padding, alignment and height are applied here once.
                            pdfP.BorderWidth = 1.2f;
                            pdfP.Padding = Padding;
                            pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                            pdfP.FixedHeight = FixedHeight;
                            pdfPTable.AddCell(pdfP);

                            //add to make temp humidity align together
                            if (columnCount == 3 && !isIlluminationColumnExist)
                            {
                                // In a three-column layout without illumination, the third cell
                                // shows the second reading only when SensorNumberValue is 0 or 3.
                                // Any other sensor number gets a blank cell. Its text uses the
                                // same sentinel labels as the first value column.
                                if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                {
                                    try
                                    {
                                        if ((bool)dr["Pause"])
                                        {
                                            if (isCjk)
                                            {
                                                pdfP = new PdfPCell(new Paragraph("Pause", tempFontTime));
                                            }
                                            else
                                            {
                                                pdfP = new PdfPCell(new Paragraph(T._("暂停"), tempFontTime));
                                            }
                                        }
                                        else
                                        {
                                            if ((float)dr["Value2"] == -1003)
                                            {
                                                pdfP = new PdfPCell(new Paragraph("   --", tempFontTime));
                                            }
                                            else if ((float)dr["Value2"] == -1001)
                                            {
                                                pdfP = new PdfPCell(new Paragraph("   " + T._("USB"), tempFontTime));
                                            }
                                            else if ((float)dr["Value2"] == -1000)
                                            {
                                                pdfP = new PdfPCell(new Paragraph("   " + T._("NC"), tempFontTime));
                                            }
                                            else if ((float)dr["Value2"] == -1002)
                                            {
                                                if (isCjk)
                                                {
                                                    pdfP = new PdfPCell(new Paragraph("Low Voltage", tempFontTime));
                                                }
                                                else
                                                {
                                                    pdfP = new PdfPCell(new Paragraph(T._("低电压"), tempFontTime));
                                                }
                                            }
                                            else if ((float)dr["Value2"] == -9999)
                                            {
                                                pdfP = new PdfPCell(new Paragraph(" ", tempFontTime));
                                            }
                                            else
                                            {
                                                pdfP = new PdfPCell(new Paragraph(Convert.ToSingle(dr["Value2"]).ToString(Default.OneDecimalPoint), tempFontTime));
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any exception while reading Value2 shows the NC label
                                        // rather than aborting the export.
                                        pdfP = new PdfPCell(new Paragraph("   " + T._("NC"), tempFontTime));
                                    }
                                }
                                else
                                {
                                    pdfP = new PdfPCell(new Paragraph("   " + string.Empty, tempFontTime));
                                }

                                pdfP.Padding = Padding;
                                pdfP.BorderWidth = 1.2f;
                                // As the block's last cell this carries the right edge, plus the
                                // top or bottom edge on the chunk's first or last row.
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.RIGHT_BORDER;
                                }

                                pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                                pdfPTable.AddCell(pdfP);
                            }
                            else if (columnCount == 3 && isIlluminationColumnExist)
                            {
                                // Object.Equals against the string "1" is true only when the
                                // column holds that exact string; a numeric 1 would not match. A
                                // marked cell shows the illumination symbol in red, and the cell
                                // is otherwise empty.
                                if (dr["Illumination"].Equals("1"))
                                {
                                    pdfP = new PdfPCell(new Paragraph(Default.illuminationSymbol, illuminationFontCell));
                                }
                                else
                                {
                                    pdfP = new PdfPCell(new Paragraph(string.Empty, illuminationFontCell));
                                }

                                pdfP.Padding = Padding;
                                pdfP.BorderWidth = 1.2f;
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.RIGHT_BORDER;
                                }

                                pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                                pdfPTable.AddCell(pdfP);
                            }

                            //humidity
                            if (columnCount > 3)
                            {
                                // In layouts wider than three columns, humidity gets its own cell
                                // coloured with value2Font, so it reflects sensor 2's status
                                // alone. The cell has no right border because the illumination
                                // cell follows it when columnCount is 4.
                                try
                                {
                                    if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                    {
                                        // Pause and the special codes read as in the three-column layout.
                                        float value2 = Convert.ToSingle(dr["Value2"]);
                                        // Convert.ToSingle accepts any numeric type, unlike the
                                        // (float) casts above. A paused row shows the pause label
                                        // here too.
                                        string text = (bool)dr["Pause"] ? (isCjk ? "Pause" : T._("暂停"))
                                            : value2 == -1003 ? "   --"
                                            : value2 == -1001 ? "   " + T._("USB")
                                            : value2 == -1000 ? "   " + T._("NC")
                                            : value2 == -1002 ? (isCjk ? "Low Voltage" : T._("低电压"))
                                            : value2 == -9999 ? " "
                                            : value2.ToString(Default.OneDecimalPoint);
                                        pdfP = new PdfPCell(new Paragraph(text, value2Font));
                                    }
                                    else
                                    {
                                        pdfP = new PdfPCell(new Paragraph("   " + string.Empty, value2Font));
                                    }
                                }
                                catch (Exception)
                                {
                                    // A failed read leaves the humidity cell blank.
                                    pdfP = new PdfPCell(new Paragraph("   " + string.Empty, value2Font));
                                }

                                pdfP.Padding = Padding;
                                pdfP.BorderWidth = 1.2f;
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.NO_BORDER;
                                }

                                pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                                pdfPTable.AddCell(pdfP);
                            }

                            // A four-column block ends with the illumination cell, which carries
                            // the right edge.
                            if (columnCount == 4)
                            {
                                if (dr["Illumination"].Equals("1"))
                                {
                                    pdfP = new PdfPCell(new Paragraph(Default.illuminationSymbol, illuminationFontCell));
                                }
                                else
                                {
                                    pdfP = new PdfPCell(new Paragraph(string.Empty, illuminationFontCell));
                                }

                                pdfP.Padding = Padding;
                                pdfP.BorderWidth = 1.2f;
                                if (j == 0)
                                {
                                    pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER;
                                }
                                else
                                {
                                    pdfP.Border = PdfPCell.RIGHT_BORDER;
                                }

                                pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                                pdfPTable.AddCell(pdfP);
                            }

                        }
                        else
                        {
                            // The placeholder cells mirror a real record's layout: gray shading on
                            // the time position, white elsewhere, and borders chosen by row and
                            // column so the block outline stays closed.
                            for (int l = 0; l <= columnCount - 1; l++)
                            {
                                pdfP = new PdfPCell(new Paragraph(string.Empty, fontNormal));
                                pdfP.BorderWidth = 1.2f;
                                pdfP.BackgroundColor = l == 0 ? new iTextSharp.text.BaseColor(Convert.ToInt32("E6", 16), Convert.ToInt32("E6", 16), Convert.ToInt32("E6", 16)) : iTextSharp.text.BaseColor.White;
                                pdfP.FixedHeight = FixedHeight;
                                pdfP.Padding = Padding;
                                if (j == 0)
                                {
                                    if (l == 0)
                                    {
                                        pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.LEFT_BORDER;
                                    }
                                    else if (l == columnCount - 1)
                                    {
                                        pdfP.Border = PdfPCell.TOP_BORDER | PdfPCell.RIGHT_BORDER;
                                    }
                                    else
                                    {
                                        pdfP.Border = PdfPCell.TOP_BORDER;
                                    }
                                }
                                else if (j == MaxPDFRecordCount / Define.PdfColumnNumber - 1)
                                {
                                    if (l == 0)
                                    {
                                        pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.LEFT_BORDER;
                                    }
                                    else if (l == columnCount - 1)
                                    {
                                        pdfP.Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER;
                                    }
                                    else
                                    {
                                        pdfP.Border = PdfPCell.BOTTOM_BORDER;
                                    }
                                }
                                else
                                {
                                    if (l == 0)
                                    {
                                        pdfP.Border = PdfPCell.LEFT_BORDER;
                                    }
                                    else if (l == columnCount - 1)
                                    {
                                        pdfP.Border = PdfPCell.RIGHT_BORDER;
                                    }
                                    else
                                    {
                                        pdfP.Border = PdfPCell.NO_BORDER;
                                    }
                                }
                                pdfP.HorizontalAlignment = Element.ALIGN_CENTER;
                                pdfPTable.AddCell(pdfP);
                            }
                        }
                    }

            }
            return pdfPTable;
        }

        /// <summary>
        /// Builds a five-column table of signatures. It is empty (no rows) unless the FDA module is
        /// enabled and the helper returns at least one entry for this report's parameters and the
        /// class's parameterID.
        /// </summary>
        internal PdfPTable SignTablePdf(BaseFont baseFont, Models.Parameters par)
        {
            iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 10);

            var signTable = new PdfPTable(5);
            signTable.SetWidths(new int[] { 10, 20, 20, 20, 30 });
            if (Public.EnableFDAModule)
            {
                List<SignInfo> infos = Helper.GetSignInfos(par, parameterID);
                if (infos.Count > 0)
                {
                    // AddCell with a Paragraph copies DefaultCell's current settings into the new
                    // cell. The title row therefore spans all five columns on gray, and the
                    // settings must be reset before the header row is added.
                    signTable.DefaultCell.Colspan = 5;
                    signTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                    signTable.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(155, 155, 155);
                    signTable.AddCell(new Paragraph(T._("签名信息"), font));

                    signTable.DefaultCell.Colspan = 1;
                    signTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    signTable.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    signTable.AddCell(new Paragraph(T._("序号"), font));
                    signTable.AddCell(new Paragraph(T._("用户名"), font));
                    signTable.AddCell(new Paragraph(T._("真实姓名"), font));
                    signTable.AddCell(new Paragraph(T._("签注"), font));
                    signTable.AddCell(new Paragraph(T._("签名时间"), font));

                    // Adds one row per signature in the order the helper returns them. The time is
                    // formatted with DateTimeFormat and no provider, so the current culture
                    // applies.
                    foreach (SignInfo info in infos)
                    {
                        signTable.AddCell(new Paragraph(info.Index.ToString(), font));
                        signTable.AddCell(new Paragraph(info.Username, font));
                        signTable.AddCell(new Paragraph(info.Fullname, font));
                        signTable.AddCell(new Paragraph(info.Meaning, font));
                        signTable.AddCell(new Paragraph(info.Time.ToString(Default.DateTimeFormat), font));
                    }
                }
            }
            return signTable;
        }


        /// <summary>
        /// Builds the four-column audit table, with the time and details columns widest. It returns
        /// an empty table when the FDA module is off or no log entries exist.
        /// </summary>
        internal PdfPTable RecentLogsTablePDF(BaseFont baseFont, Models.Parameters par)
        {
            PdfPTable table = new PdfPTable(4);
            table.SetWidths(new int[] { 25, 15, 15, 45 });
            iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 10);
            if (Public.EnableFDAModule)
            {
                List<UserLog> logs = Helper.GetLogInfos(par, parameterID);
                if (logs.Count > 0)
                {
                    // The title row spans all four columns in gray. Later cells use colspan 1 on
                    // white because DefaultCell is reset before the header row is added.
                    table.DefaultCell.Colspan = 4;
                    table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                    table.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(155, 155, 155);
                    table.AddCell(new Paragraph(T._("审计"), font));

                    table.DefaultCell.Colspan = 1;
                    table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    table.AddCell(new Paragraph(T._("时间"), font));
                    table.AddCell(new Paragraph(T._("用户名"), font));
                    table.AddCell(new Paragraph(T._("操作"), font));
                    table.AddCell(new Paragraph(T._("详情"), font));

                    foreach (UserLog log in logs)
                    {
                        // Stored action names go through T._ so they appear in the current
                        // language; usernames and details are printed as stored.
                        table.AddCell(new Paragraph(log.CreatedAt.ToString(Default.DateTimeFormat), font));
                        table.AddCell(new Paragraph(log.Username, font));
                        table.AddCell(new Paragraph(T._(log.Action), font));
                        table.AddCell(new Paragraph(log.Details, font));
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Routes a report to one of three Excel exporters by the number and kind of its parameter
        /// sets, and reports only success or failure.
        /// </summary>
        private bool ExportToExcel(Report report)
        {
            try
            {
                // Only a count of exactly one takes the single-export path; zero or several
                // parameter sets go to the multiple exporter.
                if (report.Parameters.Count == 1)
                {
                    Models.Parameters p = report.Parameters[0];
                    var usbP = p as Models.USBParameters;
                    // Only USBParameters that IsConvertCOMToUSB reports false for use the USB
                    // exporter. Converted USB parameters and every other parameter type use the
                    // COM exporter.
                    if (usbP != null && !usbP.IsConvertCOMToUSB())
                    {
                        return ExportExcelSingleUsb(report);
                    }
                    else
                    {
                        return ExportExcelSingleCom(report);
                    }
                }
                else
                {
                    return ExportExcelMultiple(report);
                }
            }
            catch (Exception)
            {
                // Exceptions from any exporter are swallowed and become false, so the caller gets
                // no detail about the failure.
                return false;
            }

        }

    }
}
