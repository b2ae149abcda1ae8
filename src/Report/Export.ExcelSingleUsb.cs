/*
 * Builds an .xls workbook with NPOI from a Report and writes it to report.FileName. The device
 * data all come from the first Parameters entry. The data sheet opens with a header block of
 * device, travel, configuration, mark, alarm and statistics cells, followed by a title row and one
 * row per reading. Readings that pass the first sheet's row limit continue on a second sheet. A
 * chart sheet holding the report's JPEG follows, and, with the FDA module on, sign and audit
 * sheets when they have entries. One running row index is shared by ref with Helper's writers, so
 * call order fixes the layout.
 */
using LanroVel.Consts;
using LanroVel.Models;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using iTextSharp;
using System.Drawing.Imaging;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// Returns true only after the whole workbook has been written to disk. It returns false
        /// when ReportProgress asks to stop, and also when any step throws. In both false cases the
        /// target file is not touched if the failure happens before the final write.
        /// </summary>
        private bool ExportExcelSingleUsb(Report report)
        {
            // Everything, including file reads and writes, runs inside this try, so callers only
            // ever see a bool and never an exception.
            try
            {
                // Only the first Parameters entry is exported; every header value, statistic and
                // reading table below comes from it.
                Parameters curParam = report.Parameters[0];

                // Column position inside the current header row, passed by ref to every
                // AppendCellValue call so consecutive values land side by side.
                int cellIndex = 0;
                // Row number on the data sheet where the next row is created. CreateRow(index)
                // below relies on it, and the Helper calls receive it by ref so they can move it
                // forward.
                int index = 0;
                // Width in cells handed to the Helper writers for most header rows. It also caps
                // the mark list at column * 2 = 10 entries.
                int column = 5;

                HSSFWorkbook workbook = new HSSFWorkbook();
                HSSFSheet sheet = null;
                HSSFSheet sheet2 = null; //大于65535行数据时创造第二个excel表
                string sheetName = T._("数据表");
                // The readings sheet is split in two once the chosen source reaches 65535 rows.
                // The test uses RecordDT even when only alarm rows are exported, so a large
                // RecordDT creates a second sheet that may stay empty. The header block and the
                // column title row also share the first sheet, so fewer than 65535 readings fit
                // there; when they push the readings past it, the second sheet is made at the
                // switch below.
                if (curParam.RecordDT.Rows.Count >= Define.ExcelPageRowNumber)
                {
                    // In the split case the first sheet gets a "_1" suffix and the second sheet is
                    // made at once with "_2", so both exist before any row is written.
                    sheetName = T._("数据表") + "_1";
                    sheet = workbook.CreateSheet(sheetName) as HSSFSheet;
                    sheet2 = workbook.CreateSheet(T._("数据表") + "_2") as HSSFSheet;
                    for (int k = 0; k < Define.ExcelColumnNumber; ++k)
                    {
                        sheet2.SetColumnWidth(k, 6400);
                    }
                }
                // When there is no split, sheet is still null here and gets the plain name; in the
                // split case the sheet made above is kept.
                if (sheet == null)
                    sheet = workbook.CreateSheet(sheetName) as HSSFSheet;
                // NPOI widths are in 1/256 of a character, so 6400 gives each of the first
                // ExcelColumnNumber columns about 25 characters. This matches the widths set on
                // sheet2.
                for (int k = 0; k < Define.ExcelColumnNumber; ++k)
                {
                    sheet.SetColumnWidth(k, 6400);
                }
                // Five plain colour fonts built once and shared by the coloured styles below and
                // by the alarm helper, so cell styles can differ by colour alone.
                HSSFFont font36Green = workbook.CreateFont() as HSSFFont;
                font36Green.Color = HSSFColor.BrightGreen.Index;
                HSSFFont font36Black = workbook.CreateFont() as HSSFFont;
                font36Black.Color = HSSFColor.Black.Index;
                HSSFFont font36Red = workbook.CreateFont() as HSSFFont;
                font36Red.Color = HSSFColor.Red.Index;
                HSSFFont font36Blue = workbook.CreateFont() as HSSFFont;
                font36Blue.Color = HSSFColor.Blue.Index;
                HSSFFont font36Gray = workbook.CreateFont() as HSSFFont;
                font36Gray.Color = HSSFColor.Grey50Percent.Index;

                // Styles for the header block: a large centered title, a section heading, a
                // right-aligned red date style, a right-aligned footer and small left-aligned info
                // text with one decimal.
                HSSFCellStyle titleCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont titleFont = workbook.CreateFont() as HSSFFont;
                titleFont.FontHeightInPoints = 20;
                titleFont.Boldweight = (short)FontBoldWeight.Normal;
                titleFont.Color = HSSFColor.Blue.Index;
                titleCellStyle.SetFont(titleFont);
                titleCellStyle.Alignment = HorizontalAlignment.Center;

                HSSFCellStyle headCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont headFont = workbook.CreateFont() as HSSFFont;
                headFont.FontHeightInPoints = 15;
                headFont.Boldweight = 300;
                headCellStyle.SetFont(headFont);
                headCellStyle.Alignment = HorizontalAlignment.Left;

                HSSFCellStyle headDateCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont headDateFont = workbook.CreateFont() as HSSFFont;
                headDateFont.Color = HSSFColor.Red.Index;
                headDateFont.FontHeightInPoints = 14;
                headDateFont.Boldweight = 100;
                headDateCellStyle.SetFont(headDateFont);
                headDateCellStyle.Alignment = HorizontalAlignment.Right;

                HSSFCellStyle footCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont footFont = workbook.CreateFont() as HSSFFont;
                footFont.FontHeightInPoints = 14;
                footFont.Boldweight = 100;
                footCellStyle.SetFont(footFont);
                footCellStyle.Alignment = HorizontalAlignment.Right;

                HSSFCellStyle infoCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont infoFont = workbook.CreateFont() as HSSFFont;
                infoFont.FontHeightInPoints = 10;
                infoFont.Boldweight = 200;
                infoCellStyle.SetFont(infoFont);
                infoCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                infoCellStyle.Alignment = HorizontalAlignment.Left;

                // One data format object serves all five date styles, so they all render
                // timestamps with Default.DateTimeFormat.
                HSSFDataFormat format = workbook.CreateDataFormat() as HSSFDataFormat;

                // Date styles, one per colour, centered. They are handed to DataTableRowExcel,
                // which picks among them for each reading's time cell.
                HSSFCellStyle dateGreenUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                dateGreenUsbCellStyle.DataFormat = format.GetFormat(Default.DateTimeFormat);
                dateGreenUsbCellStyle.Alignment = HorizontalAlignment.Center;
                dateGreenUsbCellStyle.SetFont(font36Green);

                HSSFCellStyle dateGrayUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                dateGrayUsbCellStyle.DataFormat = format.GetFormat(Default.DateTimeFormat);
                dateGrayUsbCellStyle.Alignment = HorizontalAlignment.Center;
                dateGrayUsbCellStyle.SetFont(font36Gray);

                HSSFCellStyle dateRedUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                dateRedUsbCellStyle.DataFormat = format.GetFormat(Default.DateTimeFormat);
                dateRedUsbCellStyle.Alignment = HorizontalAlignment.Center;
                dateRedUsbCellStyle.SetFont(font36Red);

                HSSFCellStyle dateBlueUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                dateBlueUsbCellStyle.DataFormat = format.GetFormat(Default.DateTimeFormat);
                dateBlueUsbCellStyle.Alignment = HorizontalAlignment.Center;
                dateBlueUsbCellStyle.SetFont(font36Blue);

                HSSFCellStyle dateBlackUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                dateBlackUsbCellStyle.DataFormat = format.GetFormat(Default.DateTimeFormat);
                dateBlackUsbCellStyle.Alignment = HorizontalAlignment.Center;
                dateBlackUsbCellStyle.SetFont(font36Black);

                // Number styles matching the date styles colour for colour, with the built-in
                // "0.0" format so readings show one decimal. The green one is also used for the
                // mark cells.
                HSSFCellStyle greenUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                greenUsbCellStyle.Alignment = HorizontalAlignment.Center;
                greenUsbCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                greenUsbCellStyle.SetFont(font36Green);

                HSSFCellStyle grayUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                grayUsbCellStyle.Alignment = HorizontalAlignment.Center;
                grayUsbCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                grayUsbCellStyle.SetFont(font36Gray);

                HSSFCellStyle redUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                redUsbCellStyle.Alignment = HorizontalAlignment.Center;
                redUsbCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                redUsbCellStyle.SetFont(font36Red);

                HSSFCellStyle blueUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                blueUsbCellStyle.Alignment = HorizontalAlignment.Center;
                blueUsbCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                blueUsbCellStyle.SetFont(font36Blue);

                HSSFCellStyle blackUsbCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                blackUsbCellStyle.Alignment = HorizontalAlignment.Center;
                blackUsbCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                blackUsbCellStyle.SetFont(font36Black);

                // Left-aligned variants with one decimal ("0.0") or whole numbers ("0") in black,
                // red, gray and blue.
                HSSFCellStyle blackCellStyleLeft = workbook.CreateCellStyle() as HSSFCellStyle;
                blackCellStyleLeft.Alignment = HorizontalAlignment.Left;
                blackCellStyleLeft.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                blackCellStyleLeft.SetFont(font36Black);

                HSSFCellStyle redCellStyleLeft = workbook.CreateCellStyle() as HSSFCellStyle;
                redCellStyleLeft.Alignment = HorizontalAlignment.Left;
                redCellStyleLeft.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                redCellStyleLeft.SetFont(font36Red);

                HSSFCellStyle grayCellStyleLeft = workbook.CreateCellStyle() as HSSFCellStyle;
                grayCellStyleLeft.Alignment = HorizontalAlignment.Left;
                grayCellStyleLeft.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                grayCellStyleLeft.SetFont(font36Gray);

                HSSFCellStyle redCellStyleLeftInt = workbook.CreateCellStyle() as HSSFCellStyle;
                redCellStyleLeftInt.Alignment = HorizontalAlignment.Left;
                redCellStyleLeftInt.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                redCellStyleLeftInt.SetFont(font36Red);

                HSSFCellStyle blueCellStyleLeftInt = workbook.CreateCellStyle() as HSSFCellStyle;
                blueCellStyleLeftInt.Alignment = HorizontalAlignment.Left;
                blueCellStyleLeftInt.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                blueCellStyleLeftInt.SetFont(font36Blue);

                HSSFCellStyle blackCellStyleLeftInt = workbook.CreateCellStyle() as HSSFCellStyle;
                blackCellStyleLeftInt.Alignment = HorizontalAlignment.Left;
                blackCellStyleLeftInt.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                blackCellStyleLeftInt.SetFont(font36Black);

                #region excel标头设计

                // The document properties are filled with empty strings, and only the creation
                // time gets a real value: the moment of export.
                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "";
                workbook.DocumentSummaryInformation = dsi;

                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Author = "";
                si.ApplicationName = "";
                si.LastAuthor = "";
                si.Comments = "";
                si.Title = "";
                si.Subject = "";
                si.CreateDateTime = DateTime.Now;
                workbook.SummaryInformation = si;

                // The title, the creation line (formatted from report.Time) and a blank row open
                // the first sheet. These calls pass 5 directly rather than the column variable.
                Helper.CreateExcelRow(sheet, T._("数据报告"), titleCellStyle, 5, ref index);
                Helper.CreateExcelRow(sheet, T._("文件创建于:") + report.Time.ToString(Default.DateTimeFormat), footCellStyle, 5, ref index);
                Helper.CreateExcelRow(sheet, string.Empty, headCellStyle, 5, ref index);

                // Each section starts with a heading row from CreateExcelRow. The label/value
                // pairs after it flow across the row through cellIndex, and the empty-string cells
                // act as spacers between pairs.
                Helper.CreateExcelRow(sheet, T._("设备信息"), headCellStyle, column, ref index);
                Helper.AppendCellValue(sheet, T._("设备型号"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.ModelDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("传感器类型"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetSensorType(curParam, 0), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("序列号"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.SerialNum, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("固件版本号"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.FirmwareVersionDesc, infoCellStyle, column, ref index, ref cellIndex);


                // The travel section passes 2 as its width instead of column, so its label/value
                // pairs are laid out in a narrower row.
                Helper.CreateExcelRow(sheet, T._("行程信息"), headCellStyle, column, ref index);
                Helper.AppendCellValue(sheet, T._("行程编码"), infoCellStyle, 2, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.TravelNum, infoCellStyle, 2, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("行程描述"), infoCellStyle, 2, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.TravelDesc, infoCellStyle, 2, ref index, ref cellIndex);


                Helper.CreateExcelRow(sheet, T._("配置信息"), headCellStyle, column, ref index);

                Helper.AppendCellValue(sheet, T._("启动模式"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.StartModelDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("记录间隔"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.IntervalDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("启动延时"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.DelayTimeDSC, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("多重启动"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.RepeatedlyStartDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("时区"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.TimeZoneDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);


                Helper.AppendCellValue(sheet, T._("停止模式"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.StopModeSetDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("光照"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.IlluminationDesc, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);


                Helper.AppendCellValue(sheet, T._("超限后间隔缩短"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.IntervalShortenedDesc, infoCellStyle, column, ref index, ref cellIndex);

                // Mark timestamps are fetched with a limit argument of 12 and then cut to column *
                // 2, so at most 10 appear even when the helper returns more.
                Helper.CreateExcelRow(sheet, T._("标记时间"), headCellStyle, column, ref index);
                var marks = Helper.GetMarkRecordList(curParam, 12).Take(column * 2).ToList();
                foreach (var item in marks)
                {
                    Helper.AppendCellValue(sheet, item, greenUsbCellStyle, column, ref index, ref cellIndex);
                }

                // Five heading cells sit in one row above the alarm table; each alarm item below
                // adds one value per heading in the same order.
                Helper.AppendCellValue(sheet, T._("报警阈值"), headCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("报警延迟"), headCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("超限时长"), headCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("超限次数"), headCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("报警状态"), headCellStyle, column, ref index, ref cellIndex);
                // Each alarm item carries a Font chosen by the helper from the black, red and blue
                // fonts passed in; the trailing 0 is forwarded as given.
                var report_alarms = Helper.GetExcelReportAlarms(curParam, font36Black, font36Red, font36Blue, 0);
                foreach (var item in report_alarms)
                {
                    // A fresh cell style per alarm item lets that item's five cells use its own
                    // font. Every other style in this method is shared.
                    var alarmCellStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                    alarmCellStyle.Alignment = HorizontalAlignment.Left;
                    alarmCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                    alarmCellStyle.SetFont(item.Font);
                    Helper.AppendCellValue(sheet, item.Value, alarmCellStyle, column, ref index, ref cellIndex);
                    Helper.AppendCellValue(sheet, item.Delay, alarmCellStyle, column, ref index, ref cellIndex);
                    Helper.AppendCellValue(sheet, item.TotalTime, alarmCellStyle, column, ref index, ref cellIndex);
                    Helper.AppendCellValue(sheet, item.Times, alarmCellStyle, column, ref index, ref cellIndex);
                    Helper.AppendCellValue(sheet, item.Statue, alarmCellStyle, column, ref index, ref cellIndex);
                }

                // The statistics values are strings produced by Helper or by description
                // properties on the parameters, so they are written as text, not numbers.
                Helper.CreateExcelRow(sheet, T._("统计信息"), headCellStyle, column, ref index);
                Helper.AppendCellValue(sheet, T._("最大值"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMaximumValueString(curParam), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("首条记录时间"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.FirstRecordTimeDSC, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("最小值"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMinimumValueString(curParam), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("末条记录时间"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.LastRecordTIimeDSC, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("平均值"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetAaverageValueString(curParam), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("记录时长"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.ElapsedTimeDesc, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("平均动力学温度"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMKTString(curParam), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("数据点数"), infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.RecordsNumber.ToString(), infoCellStyle, column, ref index, ref cellIndex);

                // Alarm times are listed per sensor, with the sensor display names from Public
                // appended to the label.
                Helper.AppendCellValue(sheet, T._("报警时间") + "(" + Public.Sensor1Name + ")", infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.FirstTiggeredTempDSC, infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, infoCellStyle, column, ref index, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("报警时间") + "(" + Public.Sensor2Name + ")", infoCellStyle, column, ref index, ref cellIndex);
                Helper.AppendCellValue(sheet, curParam.FirstTiggeredHumiDSC, infoCellStyle, column, ref index, ref cellIndex);

                // An empty spacer row separates the header block from the reading table that
                // follows.
                Helper.CreateExcelRow(sheet, "", infoCellStyle, column, ref index);
                #endregion

                // The reading title row is written directly at the current index rather than
                // through Helper; the same layout is rebuilt on sheet2 after the switch.
                HSSFRow dataTitleRow = sheet.CreateRow(index) as HSSFRow;
                HSSFCellStyle titleRowStyle = workbook.CreateCellStyle() as HSSFCellStyle;
                HSSFFont titleRowFont = workbook.CreateFont() as HSSFFont;
                titleRowFont.FontHeightInPoints = 10;
                titleRowFont.Boldweight = (short)FontBoldWeight.Bold;
                titleRowStyle.SetFont(titleRowFont);
                titleRowStyle.Alignment = HorizontalAlignment.Center;
                dataTitleRow.CreateCell(0).SetCellValue(T._("序号"));
                dataTitleRow.GetCell(0).CellStyle = titleRowStyle;
                dataTitleRow.CreateCell(1).SetCellValue(T._("时间"));
                dataTitleRow.GetCell(1).CellStyle = titleRowStyle;
                dataTitleRow.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
                dataTitleRow.GetCell(2).CellStyle = titleRowStyle;
                // The fourth column appears only when the second sensor's alarm is available and
                // the device is not a temperature model whose sensor description equals the
                // translated built-in label. DataTableRowExcel must follow the same column count.
                if (curParam.Sensor2AlarmAviable)
                {
                    if (!(curParam.ModelValue == Number.MODEL_TEMPERATURE && curParam.SensorTypeTempDesc == T._("内置")))
                    {
                        dataTitleRow.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
                        dataTitleRow.GetCell(3).CellStyle = titleRowStyle;
                    }
                }
                // Steps past the title row so the first reading lands on the row directly below
                // it.
                index++;
                // Counts readings already reported to ReportProgress; it starts at 0, so the first
                // progress call reports 0 of the total.
                int currentRecordCount = 0;

                // Alarm-only reports take rows from AlarmRecordDT, all others from RecordDT. Only
                // RecordDT's size decides whether sheet2 is made up front.
                var dtDatas = report.IsOnlyAlarmDataList ? curParam.AlarmRecordDT : curParam.RecordDT;

                #region 数据部分
                foreach (DataRow row in dtDatas.Rows)
                {
                    HSSFRow dataRow = null;
                    // Once the first sheet's last used row reaches 65535, every later reading goes
                    // to sheet2.
                    if (sheet.LastRowNum >= Define.ExcelPageRowNumber) //超过65535行数据的切换到第二个excel中
                    {
                        // The switch happens once index has run past the first sheet's last row
                        // (65535). Index then restarts at 0 on sheet2, where a copy of the title
                        // row is written before the data continues.
                        if (index > Define.ExcelPageRowNumber)
                        {
                            // Index restarts at 0 on sheet2 so the copied title row sits at the
                            // top, and readings resume from row 1.
                            index = 0;
                            // In the split case sheet2 was already made up front. Otherwise it is
                            // made here on first need, with the same column widths.
                            if (sheet2 == null)
                            {
                                sheet2 = workbook.CreateSheet(T._("数据表") + "_2") as HSSFSheet;
                                for (int k = 0; k < Define.ExcelColumnNumber; ++k)
                                {
                                    sheet2.SetColumnWidth(k, 6400);
                                }
                            }

                            // This title row mirrors the first sheet's: the same three headers,
                            // plus the fourth only under the same sensor and model test.
                            HSSFRow dataTitleRow1 = sheet2.CreateRow(index) as HSSFRow;
                            HSSFCellStyle titleRowStyle1 = workbook.CreateCellStyle() as HSSFCellStyle;
                            HSSFFont titleRowFont1 = workbook.CreateFont() as HSSFFont;
                            titleRowFont1.FontHeightInPoints = 10;
                            titleRowFont1.Boldweight = (short)FontBoldWeight.Bold;
                            titleRowStyle1.SetFont(titleRowFont1);
                            titleRowStyle1.Alignment = HorizontalAlignment.Center;
                            dataTitleRow1.CreateCell(0).SetCellValue(T._("序号"));
                            dataTitleRow1.GetCell(0).CellStyle = titleRowStyle1;
                            dataTitleRow1.CreateCell(1).SetCellValue(T._("时间"));
                            dataTitleRow1.GetCell(1).CellStyle = titleRowStyle1;
                            dataTitleRow1.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
                            dataTitleRow1.GetCell(2).CellStyle = titleRowStyle1;
                            if (curParam.Sensor2AlarmAviable)
                            {
                                if (!(curParam.ModelValue == Number.MODEL_TEMPERATURE && curParam.SensorTypeTempDesc == T._("内置")))
                                {
                                    dataTitleRow1.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
                                    dataTitleRow1.GetCell(3).CellStyle = titleRowStyle1;
                                }
                            }
                            index++;
                        }
                        // The row is created here and passed by ref together with every coloured
                        // number and date style; DataTableRowExcel writes the reading's cells into
                        // it.
                        dataRow = sheet2.CreateRow(index) as HSSFRow;
                        DataTableRowExcel(curParam, sheet2, index, row, grayUsbCellStyle,
                            dateGrayUsbCellStyle, redUsbCellStyle, dateRedUsbCellStyle,
                            blackUsbCellStyle, dateBlackUsbCellStyle, blueUsbCellStyle,
                            dateBlueUsbCellStyle, greenUsbCellStyle, dateGreenUsbCellStyle,
                            ref dataRow, 0);
                    }
                    else
                    {
                        // Before the switch, readings go to the first sheet at the running index.
                        dataRow = sheet.CreateRow(index) as HSSFRow;
                        DataTableRowExcel(curParam, sheet, index, row, grayUsbCellStyle,
                            dateGrayUsbCellStyle, redUsbCellStyle, dateRedUsbCellStyle,
                            blackUsbCellStyle, dateBlackUsbCellStyle, blueUsbCellStyle,
                            dateBlueUsbCellStyle, greenUsbCellStyle, dateGreenUsbCellStyle,
                            ref dataRow, 0);
                    }
                    // Index advances on whichever sheet just received a row. The switch test above
                    // reads sheet.LastRowNum, which stops growing once the first sheet is full, so
                    // later rows keep going to sheet2.
                    index++;

                    // A false from ReportProgress ends the export at once with false. The return
                    // comes before the write step, so no file is created or overwritten.
                    if (ReportProgress(currentRecordCount, dtDatas.Rows.Count))
                        currentRecordCount++;
                    else
                        return false;
                }
                #endregion

                // The chart sheet is added after the data sheets, so it follows them in the
                // workbook's sheet order.
                HSSFSheet chartSheet = workbook.CreateSheet(T._("曲线图")) as HSSFSheet;
                // A missing or unreadable picture at report.PicPath throws here, and the catch
                // turns that into a false result.
                byte[] bytes = File.ReadAllBytes(report.PicPath);
                // The bytes are always registered as JPEG, whatever format the file really holds.
                int pictureIdx1 = workbook.AddPicture(bytes, PictureType.JPEG);
                HSSFPatriarch patriarch1 = chartSheet.CreateDrawingPatriarch() as HSSFPatriarch;
                // The anchor starts at the top-left cell. Resize() then sets the picture back to
                // its own image size, so the second corner given here does not fix the final size.
                HSSFClientAnchor anchor1 = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
                HSSFPicture picture = patriarch1.CreatePicture(anchor1, pictureIdx1) as HSSFPicture;
                picture.Resize();

                // With the FDA module enabled, extra sheets are added only when their lists are
                // not empty, so an export can hold zero, one or two of them.
                if (Public.EnableFDAModule)
                {
                    // Sign entries are looked up with the first parameters and the class's
                    // parameterID and written in black with blackUsbCellStyle.
                    List<SignInfo> signInfos = Helper.GetSignInfos(curParam, parameterID);
                    if (signInfos.Count > 0)
                    {
                        HSSFSheet signInfoSheet = workbook.CreateSheet(T._("签注信息")) as HSSFSheet;
                        SignTableExcel(signInfoSheet, blackUsbCellStyle, signInfos);
                    }
                    
                    // The audit sheet is skipped entirely when EltType is true, even if log
                    // entries exist.
                    if (!curParam.EltType) //非高级显示器才有操作记录
                    {
                        //操作日志
                        List<UserLog> recentLogInfos = Helper.GetLogInfos(curParam, parameterID);
                        if (recentLogInfos.Count > 0)
                        {
                            HSSFSheet logInfoSheet = workbook.CreateSheet(T._("审计信息")) as HSSFSheet;
                            RecentLogsTableEXCEL(logInfoSheet, blackUsbCellStyle, recentLogInfos);
                        }
                    }
                }


                // The workbook is first written to memory in full, so a failure while writing it
                // throws before the target file is opened and leaves any existing file intact.
                using (MemoryStream ms = new MemoryStream())
                {
                    workbook.Write(ms);
                    ms.Flush();
                    ms.Position = 0;

                    // FileMode.Create replaces any existing file at report.FileName with the new
                    // workbook.
                    using (FileStream fs = new FileStream(report.FileName, FileMode.Create, FileAccess.Write))
                    {
                        // ToArray copies the entire stream contents whatever the current position,
                        // and writes the workbook in one call.
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                        fs.Flush();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is logged at debug level under the system event action,
                // and the caller only receives false.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }
    }
}
