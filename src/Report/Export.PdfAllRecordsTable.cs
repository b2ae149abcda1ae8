/*
 * Builds the iTextSharp table that lists every record in p.RecordDT as several side-by-side groups
 * of date, time and reading columns. A helper first decides how many columns each group has and
 * adjusts the titles and widths to match, and the header row repeats those titles once per group.
 * Within each page block, records fill the first group from top to bottom and then move on to the
 * next group. Each record's text color comes from its confirm mark, sensor status values, pause
 * flag and the alarm limits in p. Slots past the last record are filled with blank cells, and the
 * finished table is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NGettext;
using LanroVel.Consts;
using LanroVel.Models;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LanroVel.Report
{
    /// <summary> 导出PDF </summary>
    public partial class Export
    {
        /// <summary>
        /// _fontTime is used only for the date and time header titles. Every data cell instead uses
        /// one of the local 5-point fonts, chosen by the record's state.
        /// </summary>
        internal PdfPTable DataTablePDF(Parameters p, Font _fontTime)
        {
            // The five fonts differ only in color, and the color carries the meaning: black for in
            // range, red above the upper limit, blue below the lower limit, green for a manually
            // confirmed record, and gray for paused, not-connected, USB or low-voltage readings.
            Font _fontNormal = FontFactory.GetFont("Arial", 5, Font.BOLD, BaseColor.Black);  //正常
            Font _fontUpper = FontFactory.GetFont("Arial", 5, Font.BOLD, BaseColor.Red);     //超上限
            Font _fontLower = FontFactory.GetFont("Arial", 5, Font.BOLD, BaseColor.Blue);    //超下限
            Font _fontConfirm = FontFactory.GetFont("Arial", 5, Font.BOLD, new BaseColor(0x22, 0x8b, 0x22));    //人工确认
            Font _fontOther = FontFactory.GetFont("Arial", 5, Font.BOLD, BaseColor.Gray);     //其他

            // isLight, tableTitle and arrColumnSize are passed by ref, so after the call they hold
            // whatever the helper decided. isLight then selects whether a 4-column group shows
            // humidity or the illumination marker.
            bool isLight = false;
            int[] arrColumnSize = { 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5 };
            //批量显示时，PDF用第一个探头的记录表头显示逻辑
            List<string> tableTitle = new List<string> { T._("日期"), T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit };
            // The returned count is the number of cells per group. The code below handles 3 (date,
            // time, temperature), 4 (plus humidity or illumination) and 5 (plus humidity and
            // illumination).
            int dataTableColumns = Helper.CalculateDataTableColumn(p, ref tableTitle, ref arrColumnSize, ref isLight);
            
            // The total column count is the cells per group times the number of groups. For
            // example, 3 cells times 5 groups gives a 15-column table.
            PdfPTable tableGrid = new PdfPTable(dataTableColumns * Define.PdfColumnNumber);
            // The widths are relative weights, one per table column. So the array left by the
            // helper must have exactly dataTableColumns * PdfColumnNumber entries.
            tableGrid.SetWidths(arrColumnSize);

            // These defaults apply only to cells added through DefaultCell. Every cell here is
            // built explicitly, so each one sets its own height and padding.
            tableGrid.DefaultCell.FixedHeight = 7;
            tableGrid.DefaultCell.Padding = 0;

            // Header
            for (int k = 0; k < Define.PdfColumnNumber; k++)
            {
                // The titles are written once per group, so the header reads as PdfColumnNumber
                // repeated blocks.
                for (int i = 0; i < tableTitle.Count; i++)
                {
                    // Indexes 0 and 1 are the date and time titles. The rest use the bold black
                    // font.
                    Font font = i < 2 ? _fontTime : _fontNormal;
                    var cell = new PdfPCell(new Paragraph(tableTitle[i], font));
                    cell.Padding = 0.5f;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.FixedHeight = 7.7f;
                    cell.BorderWidth = 1.2f;
                    // The border values are iTextSharp flags: TOP=1, BOTTOM=2, LEFT=4, RIGHT=8. So
                    // 7 is top+bottom+left, 11 is top+bottom+right and 3 is top+bottom. Together
                    // they draw a closed box around each group's titles.
                    if (i == 0)
                        cell.Border = 7;
                    else if (i == dataTableColumns - 1)
                        cell.Border = 11;
                    else
                        cell.Border = 3;
                    tableGrid.AddCell(cell);
                }
            }
            // Marks the first row as the header. iTextSharp repeats it at the top of each page
            // when the table breaks across pages.
            tableGrid.HeaderRows = 1;

            //表格每一行的行高
            float rowHeight = 7f;
            //单元格边距
            float cellPadding = 0.5f;
            // The counter goes up once for every slot, including blank padding slots. So the
            // logged value can run past progress_max on the final block.
            int progress_value = 0;
            int progress_max = p.RecordDT.Rows.Count;

            // 数据按照百行一组分页处理
            for (int i = 0; i < p.RecordDT.Rows.Count; i += Define.PdfColumnNumber * Define.PdfPageRowNumber)
            {
                // The outer loop advances one block of PdfColumnNumber × PdfPageRowNumber records
                // at a time. Here j is the visual row and k the group within that block.
                for (int j = 0; j < Define.PdfPageRowNumber; j++)
                {
                    #region 单行数据显示
                    // Each pass adds exactly one slot to the current table row. The cells of that
                    // row are emitted group by group, left to right.
                    for (int k = 1; k <= Define.PdfColumnNumber; k++)
                    {
                        progress_value++;
                        // Writes a timestamped progress line to the console for every slot. This
                        // output is only a log; nothing reads it back.
                        Console.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}  ReportProgress: {1} / {2}", DateTime.Now, progress_value, progress_max));
                        // Fills column-major within the block. For example, with 100 rows per page
                        // and block start i=0, row j=2 of group k=3 shows record 2 + 100*2 = 202.
                        // Group k=1 on that row shows record 2.
                        int n = i + j + (Define.PdfPageRowNumber * (k - 1));//批量数据时的多个探头的数据取舍逻辑

                        // A slot past the end of the data falls through to the blank-cell branch.
                        // This keeps the last block's grid complete.
                        if (n < p.RecordDT.Rows.Count)
                        {
                            #region 整理数据
                            // The row must provide the Time, Mark, Pause, Value1, Value2 and
                            // Illumination columns. Mark and Pause are cast straight to bool, so a
                            // DBNull there throws instead of defaulting.
                            DataRow recordRow = p.RecordDT.Rows[n];
                            DateTime time = Convert.ToDateTime(recordRow["Time"]);
                            bool IsConfirm = (bool)recordRow["Mark"];
                            bool IsPause = (bool)recordRow["Pause"];

                            // Value1 is shown as the temperature. The values -1000, -1001 and
                            // -1002 are status codes rather than readings, and they become the NC,
                            // USB and low-voltage labels below. The illumination flag after this
                            // is true only when the stored value equals the string "1".
                            float temperature = Convert.ToSingle(recordRow["Value1"]);//批量点形式：多个显示一个
                            float humidity = Convert.ToSingle(recordRow["Value2"]);
                            //是否是黄光模式
                            bool illumination = (recordRow["Illumination"].Equals("1"));
                            #endregion

                            #region 数据显示的颜色
                            // The branches are tried in a fixed order. A confirmed record is
                            // always green, even when it is paused or holds a status code. Status
                            // codes and pause come next and both give gray. Only ordinary readings
                            // reach the limit checks.
                            Font fontColor;
                            if (IsConfirm)
                            {
                                // 人工确认
                                fontColor = _fontConfirm;
                            }
                            else if (temperature == -1000 || temperature == -1001)
                            {
                                //批量数据时，探头NC
                                fontColor = _fontOther;
                            }
                            else if (IsPause)
                            {
                                //批量数据时，探头暂停
                                fontColor = _fontOther;
                            }
                            else if (temperature == -1002)
                            {
                                //批量数据时，探头电压偏低
                                fontColor = _fontOther;
                            }
                            else
                            {
                                // When the alarm mode text matches the translated no-alarm text,
                                // readings stay black no matter what the limits are. The
                                // comparison is on the translated string, so both sides must come
                                // from the same catalog.
                                if (p.AlarmModeTempDesc == T._("无报警"))
                                    fontColor = _fontNormal;
                                else
                                {
                                    // 截获超上下限数据 ============先判断温度是否超限=============
                                    if (temperature > p.UpperLimitTempValue[0])
                                        fontColor = _fontUpper;
                                    else if (temperature < p.LowerLimitTempValue[0])
                                        fontColor = _fontLower;
                                    else
                                        fontColor = _fontNormal;//无超限值，不是人工确认状态
                                    // ============再判断湿度是否超限=============
                                    if (p.Sensor2AlarmAviable)
                                    {
                                        // Humidity is checked only while the temperature is in
                                        // range, so a temperature alarm color is never
                                        // overwritten. For example, with humidity limits 30 to 70,
                                        // a reading of 75 turns red and 25 turns blue.
                                        try
                                        {
                                            if (fontColor == _fontNormal)//如果温度未报警，则判断湿度报警，否则一样是红色或者蓝色显示
                                            {
                                                if (humidity > p.UpperLimitHumiValue[0])
                                                    fontColor = _fontUpper;
                                                else if (humidity < p.LowerLimitHumiValue[0])
                                                    fontColor = _fontLower;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // If reading index 0 of the humidity limits throws,
                                            // the color falls back to black instead of failing the
                                            // export.
                                            fontColor = _fontNormal;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region 表格“边框”的确定（每个单元格都要有）
                            //日期（探头1）
                            string tstr = time.ToString(Default.DateType.Replace("yyyy", "yy"), Default.FormatProvider);
                            // The date format is the default with "yyyy" shortened to "yy", which
                            // keeps it inside the narrow 5-point cell. The left edge is drawn on
                            // every data row. Top is added on j == 0 and bottom on j == 99 (5 =
                            // top+left, 6 = bottom+left, 4 = left).
                            var cell = new PdfPCell(new Paragraph(tstr, fontColor));
                            cell.Padding = cellPadding;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.FixedHeight = rowHeight;
                            // The bottom edge is drawn only when j equals 99. This closes the
                            // group on the last row only when PdfPageRowNumber is 100.
                            if (j == 0)
                                cell.Border = 5;
                            else if (j == 99)
                                cell.Border = 6;
                            else
                                cell.Border = 4;
                            cell.BorderWidth = 1.2f;
                            tableGrid.AddCell(cell);

                            //时间（探头1）
                            tstr = time.ToString(Default.TimeType, Default.FormatProvider);
                            cell = new PdfPCell(new Paragraph(tstr, fontColor));
                            cell.Padding = cellPadding;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.FixedHeight = rowHeight;
                            // The time cell is an interior column, so it gets only a top edge (1)
                            // on the first row and a bottom edge (2) on row 99.
                            if (j == 0)
                                cell.Border = 1;
                            else if (j == 99)
                                cell.Border = 2;
                            else
                                cell.Border = 0;
                            cell.BorderWidth = 1.2f;
                            tableGrid.AddCell(cell);

                            //温度（探头1）
                            if (IsPause)
                            {
                                // The pause label takes precedence over any status code stored in
                                // Value1.
                                cell = new PdfPCell(new Paragraph(T._("暂停"), fontColor));
                            }
                            else
                            {
                                // The status codes are shown as translated labels in place of
                                // numbers. All three dataTableColumns branches below format the
                                // same way, with one decimal place.
                                if (temperature == -1001)
                                {
                                    cell = new PdfPCell(new Paragraph(T._("USB"), fontColor));
                                }
                                else if (temperature == -1000)
                                {
                                    cell = new PdfPCell(new Paragraph(T._("NC"), fontColor));
                                }
                                else if (temperature == -1002)
                                {
                                    cell = new PdfPCell(new Paragraph(T._("低电压"), fontColor));
                                }
                                else
                                {
                                    //显示1位小数的
                                    if (dataTableColumns == 3)
                                        cell = new PdfPCell(new Paragraph(temperature.ToString(Default.OneDecimalPoint), fontColor));
                                    else if (dataTableColumns == 4)
                                        cell = new PdfPCell(new Paragraph(temperature.ToString(Default.OneDecimalPoint), fontColor));
                                    else
                                        cell = new PdfPCell(new Paragraph(temperature.ToString(Default.OneDecimalPoint), fontColor));
                                }
                            }
                            //温度的边框，显示为粗的竖线。
                            if (dataTableColumns == 3)
                            {
                                // With three cells per group, temperature is the last cell, so it
                                // carries the right edge that closes the group (9 = top+right, 10
                                // = bottom+right, 8 = right).
                                if (j == 0)
                                    cell.Border = 9;
                                else if (j == 99)
                                    cell.Border = 10;
                                else
                                    cell.Border = 8;
                            }
                            else
                            {
                                // With more cells in the group, temperature is interior and gets
                                // only the first-row top edge or the row-99 bottom edge.
                                if (j == 0)
                                    cell.Border = 1;
                                else if (j == 99)
                                    cell.Border = 2;
                                else
                                    cell.Border = 0;
                            }
                            cell.BorderWidth = 1.2f;
                            cell.Padding = cellPadding;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.FixedHeight = rowHeight;
                            tableGrid.AddCell(cell);

                            //湿度显示
                            if (dataTableColumns == 4 && isLight == false)
                            {
                                //如果探头不支持湿度信号。
                                if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                {
                                    // Humidity is written only when SensorNumberValue is 0 or 3.
                                    // Any other value gets a blank cell of spaces, so the cell
                                    // count per slot stays the same.
                                    try
                                    {
                                        // Value2 uses the same status codes as temperature and
                                        // maps them to the same labels.
                                        if (humidity == -1001)
                                        {
                                            cell = new PdfPCell(new Paragraph(T._("USB"), fontColor));
                                        }
                                        else if (humidity == -1000)
                                        {
                                            cell = new PdfPCell(new Paragraph(T._("NC"), fontColor));
                                        }
                                        else if (humidity == -1002)
                                        {
                                            cell = new PdfPCell(new Paragraph(T._("低电压"), fontColor));
                                        }
                                        else
                                        {
                                            cell = new PdfPCell(new Paragraph(humidity.ToString(Default.OneDecimalPoint), fontColor));
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // If anything in this block throws, the cell shows the NC
                                        // label instead of aborting the table.
                                        cell = new PdfPCell(new Paragraph(T._("NC"), fontColor));
                                    }
                                }
                                else// WFT探头，无湿度数据。
                                {
                                    // This cell is the last in its group, so its border code below
                                    // closes the group on the right.
                                    cell = new PdfPCell(new Paragraph("   ", fontColor));
                                }
                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;
                                //湿度的边框，显示为粗的竖线。
                                if (j == 0)
                                    cell.Border = 9;
                                else if (j == 99)
                                    cell.Border = 10;
                                else
                                    cell.Border = 8;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableGrid.AddCell(cell);
                            }
                            else if (dataTableColumns == 4 && isLight == true)
                            {
                                // In light mode, the fourth cell shows the illumination symbol
                                // when the record's flag is set and stays empty otherwise. Either
                                // way, exactly one cell is added, which keeps the columns aligned.
                                if (illumination == true)
                                {
                                    cell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fontColor));
                                }
                                else
                                {
                                    cell = new PdfPCell(new Paragraph(string.Empty, fontColor));
                                }
                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;
                                //湿度的边框，显示为粗的竖线。
                                if (j == 0)
                                    cell.Border = 9;
                                else if (j == 99)
                                    cell.Border = 10;
                                else
                                    cell.Border = 8;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableGrid.AddCell(cell);
                            }

                            // For groups wider than four cells, humidity is an interior column. It
                            // gets leading spaces and only top or bottom edges, while the closing
                            // right edge goes to the illumination cell that follows.
                            if (dataTableColumns > 4)//温湿度，温度+湿度
                            {
                                try
                                {
                                    // As in the 4-column case, only SensorNumberValue 0 or 3
                                    // prints a humidity value. Other values print spaces, and so
                                    // does the catch below.
                                    if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                    {
                                        cell = new PdfPCell(new Paragraph("  " + humidity.ToString(Default.OneDecimalPoint), fontColor));
                                    }
                                    else//序列号32的签一代产品中，如果是单温度的探头，“数据”显示中（PDF文件）湿度值显示为空。
                                    {
                                        // "   " + string.Empty is simply three spaces. The cell
                                        // exists so that every slot emits the same number of
                                        // cells.
                                        cell = new PdfPCell(new Paragraph("   " + string.Empty, fontColor));
                                    }
                                }
                                catch (Exception)
                                {
                                    cell = new PdfPCell(new Paragraph("   " + string.Empty, fontColor));
                                }

                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;
                                if (j == 0)
                                    cell.Border = 1;
                                else if (j == 99)
                                    cell.Border = 2;
                                else
                                    cell.Border = 0;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableGrid.AddCell(cell);
                            }
                            // In a 5-cell group, the illumination marker is the final cell and
                            // carries the right edge (9, 10 or 8).
                            if (dataTableColumns == 5)//温湿度光强
                            {
                                if (illumination == true)
                                {
                                    cell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fontColor));
                                }
                                else
                                {
                                    cell = new PdfPCell(new Paragraph(string.Empty, fontColor));
                                }
                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;
                                //湿度的边框，显示为粗的竖线。
                                if (j == 0)
                                    cell.Border = 9;
                                else if (j == 99)
                                    cell.Border = 10;
                                else
                                    cell.Border = 8;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableGrid.AddCell(cell);
                            }
                            #endregion
                        }
                        else//无数据时，显示空白的单元格
                        {
                            // A blank slot still adds exactly dataTableColumns cells. iTextSharp
                            // wraps cells into rows purely by count, so any shortfall here would
                            // shift every later cell into the wrong column.
                            for (int l = 0; l < dataTableColumns; l++)
                            {
                                var cell = new PdfPCell(new Paragraph(string.Empty, _fontNormal));
                                cell.BorderWidth = 1.2f;
                                cell.FixedHeight = 7;
                                cell.Padding = cellPadding;
                                // The blank cells use the same border layout as data cells. The
                                // first cell is given the left edge, the last the right edge, and
                                // row 0 and row 99 add the top and bottom edges. This lets an
                                // unfinished group still look boxed.
                                if (j == 0)
                                {
                                    if (l == 0)
                                        cell.Border = 5;
                                    else if (l == dataTableColumns - 1)
                                        cell.Border = 9;
                                    else
                                        cell.Border = 1;
                                }
                                else if (j == 99)
                                {
                                    if (l == 0)
                                        cell.Border = 6;
                                    else if (l == dataTableColumns - 1)
                                        cell.Border = 10;
                                    else
                                        cell.Border = 2;
                                }
                                else
                                {
                                    if (l == 0)
                                        cell.Border = 4;
                                    else if (l == dataTableColumns - 1)
                                        cell.Border = 8;
                                    else
                                        cell.Border = 0;
                                }
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableGrid.AddCell(cell);
                            }
                        }
                        // Blocks the calling thread for at least a millisecond per slot, so export
                        // time grows with the slot count. For example, 3000 slots add at least
                        // three seconds.
                        System.Threading.Thread.Sleep(1);
                    }
                    #endregion
                }
            }
            // The table is returned without being added to any document, so the caller decides
            // where it goes.
            return tableGrid;
        }
    }
}
