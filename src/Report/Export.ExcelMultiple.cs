/*
 * Builds a multi-device report as an Excel 97-2003 (.xls) workbook with NPOI's HSSF model and
 * saves it to report.FileName. The method creates three sheets and embeds the chart image from
 * report.PicPath on the last one. It defines a fixed set of fonts and cell styles, fills the
 * statistics sheet with one label/value column pair per device, and fills the data sheet with one
 * column block per device, placed by Helper. Data rows go one at a time to DataTableRowExcel, and
 * ReportProgress is asked before each row whether to continue. The result is true only when the
 * file was written; cancellation or any exception gives false.
 */
using System;
using System.Linq;
using System.IO;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Report
{
    public partial class Export
    {
        #region Private methods

        /// <summary>
        /// Returns true after the whole workbook has been written to report.FileName. It returns
        /// false in two cases: ReportProgress returns false during the data rows, or an exception
        /// is thrown, which the catch logs. Every device in report.Parameters is laid out side by
        /// side. All row-building code below loops over the same device list and must keep the same
        /// column arithmetic, i * 2 on the statistics sheet and Helper.MultipleRecordColumnStart on
        /// the data sheet, or device columns would drift apart.
        /// </summary>
        private bool ExportExcelMultiple(Report report)
        {
            // Everything sits inside this try, including reading the picture and writing the file.
            // A missing image file, an NPOI limit, an index out of range on a limit array, or an
            // I/O error all end in the catch and give false instead of an exception for the
            // caller.
            try
            {
                // Buffer for the combined sensor text of the maximum, minimum and average rows. It
                // is assigned again for each device in those rows.
                string statText = string.Empty;
                // All sheets, fonts and styles below are created from this one workbook object.
                // NPOI fonts and styles belong to the workbook that made them and are shared by
                // reference between every cell they are assigned to, so changing one after
                // assignment changes all of those cells.
                HSSFWorkbook hssfworkbook = new HSSFWorkbook();
                // Sheets are created in display order: statistics first, data table second, chart
                // third. sheet1 receives the per-device summary, sheet2 the records, and sheet4
                // only the picture.
                HSSFSheet sheet1 = (HSSFSheet)hssfworkbook.CreateSheet(T._("统计信息"));
                HSSFSheet sheet2 = (HSSFSheet)hssfworkbook.CreateSheet(T._("数据表"));    
                HSSFSheet sheet4 = (HSSFSheet)hssfworkbook.CreateSheet(T._("曲线图"));
                // Current row index on the statistics sheet. The first row is written at this
                // value (0) and every later row pre-increments it, so rows follow one another with
                // no gaps. Each AddMergedRegion call below uses it right after the row was
                // created, so the merge always lands on the row just built.
                int report_one_row = 0;

                // The loop covers two columns per device, label and value; with 3 devices columns
                // 0 to 5 are widened.
                for (int col = 0; col < report.Parameters.Count * 2; col++)
                {
                    // Width 6400 is in NPOI's unit of 1/256 of a character, so each column is 25
                    // characters wide.
                    sheet1.SetColumnWidth(col, 6400);
                }
  
                // The whole image is read into memory before any sheet content is built. If
                // report.PicPath is missing or unreadable this throws and the export ends in the
                // catch with false, so a readable chart image is a precondition for the whole
                // export, not only for the chart sheet.
                byte[] bytes = File.ReadAllBytes(report.PicPath);

                // AddPicture stores the bytes in the workbook and returns the index that the
                // drawing refers to. The picture is always registered as JPEG; the file's actual
                // format is not inspected here.
                int pictureIndex = hssfworkbook.AddPicture(bytes, PictureType.JPEG);

                // The chart sheet gets its single drawing container here; the picture below is
                // placed through it, and nothing else is drawn on that sheet.
                HSSFPatriarch patriarch = (HSSFPatriarch)sheet4.CreateDrawingPatriarch();

                // The anchor fixes the picture's top-left corner at column 0, row 0 of the chart
                // sheet. The lower-right corner given here (column 1, row 3, horizontal offset
                // 1023) is only a starting size, because Resize below recomputes the corner from
                // the image's own dimensions while keeping the top-left corner.
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);

                // The returned shape is cast to HSSFPicture so that Resize can be called on it.
                HSSFPicture picture = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIndex);  

                //Resize the picture size of chart
                picture.Resize();

                #region 表头格式----Headlines Formatt
                // Five colour fonts follow: bright green, black, red, blue and 50% grey. Each one
                // is attached to a date style and a "0.0" numeric style further down, and those
                // colour pairs are what DataTableRowExcel receives for the data rows.
                HSSFFont normalFont = (HSSFFont)hssfworkbook.CreateFont();
                normalFont.Color = HSSFColor.BrightGreen.Index;

                HSSFFont normalFontR = (HSSFFont)hssfworkbook.CreateFont();
                normalFontR.Color = HSSFColor.Black.Index;

                HSSFFont abnormalFont = (HSSFFont)hssfworkbook.CreateFont();
                abnormalFont.Color = HSSFColor.Red.Index;

                HSSFFont blueFont = (HSSFFont)hssfworkbook.CreateFont();
                blueFont.Color = HSSFColor.Blue.Index;

                HSSFFont grayFont = (HSSFFont)hssfworkbook.CreateFont();
                grayFont.Color = HSSFColor.Grey50Percent.Index;

                //标题字体格式----The font format of headlines
                HSSFFont titleFont = (HSSFFont)hssfworkbook.CreateFont();
                // A 20-point font of normal weight, used only for the report title in the first
                // row.
                titleFont.FontHeightInPoints = 20;
                titleFont.Boldweight = (short)FontBoldWeight.Normal;

                // Each style is created once here and reused for many cells. An .xls workbook can
                // hold only about 4,000 cell styles, so creating a style per cell would fail on
                // larger reports.
                HSSFCellStyle titleStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                titleStyle.SetFont(titleFont);
                titleStyle.Alignment = HorizontalAlignment.Center;

                //小标题字体格式----The font format of subtitle
                HSSFCellStyle subtitleStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                HSSFFont subtitleFont = (HSSFFont)hssfworkbook.CreateFont();
                subtitleFont.FontHeightInPoints = 15;
                // Boldweight takes a raw weight value: 300 here, and 100 or 200 in the styles
                // below. FontBoldWeight.Normal is 400 and Bold is 700, so all of these custom
                // values lie below the normal weight.
                subtitleFont.Boldweight = 300;
                subtitleStyle.SetFont(subtitleFont);
                subtitleStyle.Alignment = HorizontalAlignment.Left;

                //数据表超标所的单元格字体格式----The font format in the cell of exceeding the limit in data table
                HSSFCellStyle redStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                HSSFFont redFont = (HSSFFont)hssfworkbook.CreateFont();
                redFont.Color = HSSFColor.Red.Index;
                redFont.FontHeightInPoints = 14;
                redFont.Boldweight = 100;
                redStyle.SetFont(redFont);
                redStyle.Alignment = HorizontalAlignment.Right;

                //数据表单元格字体格式----The font format in the cell in data table
                HSSFCellStyle blackStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                // blackStyle, built from this font, is used for the file creation line in the
                // second row of the statistics sheet. It holds centred 14-point text.
                HSSFFont blackFont = (HSSFFont)hssfworkbook.CreateFont();
                blackFont.FontHeightInPoints = 14;
                blackFont.Boldweight = 100;
                blackStyle.SetFont(blackFont);
                blackStyle.Alignment = HorizontalAlignment.Center;

                //图表里面所用字体格式----The font format in chart
                HSSFCellStyle fontStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                // The font for fontStyle, the default style of nearly every label and value cell
                // on the statistics sheet.
                HSSFFont cellFont = (HSSFFont)hssfworkbook.CreateFont();
                cellFont.FontHeightInPoints = 10;
                cellFont.Boldweight = 200;
                fontStyle.SetFont(cellFont);
                // The "0.0" format affects only numeric cells. A count written as a double, such
                // as 3, shows as 3.0, while text values such as descriptions appear unchanged.
                fontStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                fontStyle.Alignment = HorizontalAlignment.Left;

                //数据格式----The format of data
                HSSFCellStyle dateStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                // A custom format string needs the workbook's data format table, unlike the
                // built-in "0.0" and "0" that GetBuiltinFormat looks up by index. GetFormat
                // returns the existing index when the same string is asked for again, so the five
                // date styles below share one format entry.
                HSSFDataFormat ddFormat = (HSSFDataFormat)hssfworkbook.CreateDataFormat();
                dateStyle.DataFormat = ddFormat.GetFormat(Default.DateTimeFormat);
                dateStyle.Alignment = HorizontalAlignment.Left;
                dateStyle.SetFont(normalFont);

                // Grey date style. It is passed to DataTableRowExcel, and it also greys out label
                // and value cells on the statistics sheet wherever a feature does not apply to a
                // device. On those text cells the date format has no effect, only the grey font
                // shows.
                HSSFCellStyle dateStyleNoPower = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                dateStyleNoPower.DataFormat = ddFormat.GetFormat(Default.DateTimeFormat);
                dateStyleNoPower.Alignment = HorizontalAlignment.Left;
                dateStyleNoPower.SetFont(grayFont);

                // Red variant of the date style, handed to DataTableRowExcel together with
                // styleDataRed.
                HSSFCellStyle dateStyleRed = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                dateStyleRed.DataFormat = ddFormat.GetFormat(Default.DateTimeFormat);
                dateStyleRed.Alignment = HorizontalAlignment.Left;
                dateStyleRed.SetFont(abnormalFont);

                // Blue variant of the date style, paired with styleDataNoBattery.
                HSSFCellStyle dateStyleNoBattery = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                dateStyleNoBattery.DataFormat = ddFormat.GetFormat(Default.DateTimeFormat);
                dateStyleNoBattery.Alignment = HorizontalAlignment.Left;
                dateStyleNoBattery.SetFont(blueFont);

                // Black variant of the date style, paired with styleDataBlack.
                HSSFCellStyle dateStyleBlack = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                dateStyleBlack.DataFormat = ddFormat.GetFormat(Default.DateTimeFormat);
                dateStyleBlack.Alignment = HorizontalAlignment.Left;
                dateStyleBlack.SetFont(normalFontR);

                // The numeric styles mirror the date styles colour for colour but use the built-in
                // "0.0" format. A reading of 21.37 is displayed as 21.4 while the cell keeps the
                // full value.
                HSSFCellStyle styleData = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleData.Alignment = HorizontalAlignment.Left;
                styleData.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                styleData.SetFont(normalFont);

                // Grey numeric style, paired with dateStyleNoPower in the call to
                // DataTableRowExcel.
                HSSFCellStyle styleDataNoPower = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataNoPower.Alignment = HorizontalAlignment.Left;
                styleDataNoPower.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                styleDataNoPower.SetFont(grayFont);

                // Red numeric style, paired with dateStyleRed.
                HSSFCellStyle styleDataRed = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataRed.Alignment = HorizontalAlignment.Left;
                styleDataRed.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                styleDataRed.SetFont(abnormalFont); //红色字体  

                HSSFCellStyle styleDataNoBattery = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataNoBattery.Alignment = HorizontalAlignment.Left;
                styleDataNoBattery.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                styleDataNoBattery.SetFont(blueFont);

                HSSFCellStyle styleDataBlack = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataBlack.Alignment = HorizontalAlignment.Left;
                styleDataBlack.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                styleDataBlack.SetFont(normalFontR);

                //数据表带了字体颜色的格式--start
                HSSFCellStyle styleDataRedLast = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataRedLast.Alignment = HorizontalAlignment.Left;
                styleDataRedLast.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                styleDataRedLast.SetFont(abnormalFont); //红色字体  

                HSSFCellStyle styleDataNoBatteryLast = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataNoBatteryLast.Alignment = HorizontalAlignment.Left;
                styleDataNoBatteryLast.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                styleDataNoBatteryLast.SetFont(blueFont);

                HSSFCellStyle styleDataBlackLast = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                styleDataBlackLast.Alignment = HorizontalAlignment.Left;
                styleDataBlackLast.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                styleDataBlackLast.SetFont(normalFontR);
                //数据表带了字体颜色的格式--end

                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                // Company and the summary fields below are all set to empty strings, so the file
                // carries no author, title or application text. Only the creation time gets a real
                // value.
                dsi.Company = "";
                hssfworkbook.DocumentSummaryInformation = dsi;
               
                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Author = "";        //填加xls文件作者信息--- Field the information of author on Xls file
                si.ApplicationName = "";   //填加xls文件创建程序信息---Field the information of creating program on Xls file
                si.LastAuthor = "";       //填加xls文件最后保存者信息---Field the information of last author on Xls file
                si.Comments = "";   //填加xls文件作者信息---Field the information of comment on Xls file
                si.Title = "";        //填加xls文件标题信息---Field the information of title on Xls file
                si.Subject = "";      //填加文件主题信息---Field the information of subject on Xls file
                // The local time of this export. It is read separately from the creation time
                // shown in the second row, so the two can differ by the time spent between the two
                // DateTime.Now calls.
                si.CreateDateTime = DateTime.Now;
                hssfworkbook.SummaryInformation = si;
                #endregion 表头格式----Headlines formatt

                #region 统计信息----Statistics info
                // Title row. HeightInPoints 25 is repeated on every statistics row, so all rows
                // share one height.
                HSSFRow row_1 = (HSSFRow)sheet1.CreateRow(report_one_row);
                row_1.HeightInPoints = 25;
                row_1.CreateCell(0).SetCellValue(T._("数据报告"));
                row_1.GetCell(0).CellStyle = titleStyle;
                // The title is merged across columns 0 to Parameters.Count * 2 inclusive; with 2
                // devices that is columns 0 to 4. NPOI's Region takes first row, first column,
                // last row, last column in that order.
                sheet1.AddMergedRegion(new Region(report_one_row, 0, report_one_row, report.Parameters.Count * 2));

                HSSFRow row_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_2.HeightInPoints = 25;
                // The creation time is written as text formatted with Default.DateTimeFormat, not
                // as a date value, so Excel cannot sort or calculate with it.
                row_2.CreateCell(0).SetCellValue(T._("文件创建于:") + DateTime.Now.ToString(Default.DateTimeFormat));
                row_2.GetCell(0).CellStyle = blackStyle;
                sheet1.AddMergedRegion(new Region(report_one_row, 0, report_one_row, report.Parameters.Count * 2));

                HSSFRow row_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_3.HeightInPoints = 25;
                // This per-device loop is the pattern of every row below. Device i owns columns i
                // * 2 (label) and i * 2 + 1 (value). For the second device (i = 1) that is columns
                // 2 and 3.
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Devices are numbered from 1 in the heading, and SerialNum and TravelNum are
                    // appended directly with no separator between them.
                    row_3.CreateCell(i * 2).SetCellValue(T._("设备型号") + (i + 1) + ": " + report.Parameters[i].SerialNum + report.Parameters[i].TravelNum);
                    row_3.GetCell(i * 2).CellStyle = subtitleStyle;
                    // Section headings merge each device's label and value columns so the heading
                    // text spans both.
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_4 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_4.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_4.CreateCell(i * 2).SetCellValue(T._("设备信息"));
                    row_4.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_5 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_5.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_5.CreateCell(i * 2).SetCellValue(T._("设备型号"));
                    // ModelDesc and the other *Desc and *DSC values are written as ready-made
                    // text; no number or date formatting happens in this method.
                    row_5.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ModelDesc);
                    row_5.GetCell(i * 2).CellStyle = fontStyle;
                    row_5.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_6 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_6.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_6.CreateCell(i * 2).SetCellValue(T._("记录间隔"));
                    row_6.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].IntervalDesc);
                    row_6.GetCell(i * 2).CellStyle = fontStyle;
                    row_6.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow rowUnit = (HSSFRow)sheet1.CreateRow(++report_one_row);
                rowUnit.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    rowUnit.CreateCell(i * 2).SetCellValue(T._("温度单位"));
                    // Public.Sensor1Unit is one shared value, so every device column shows the
                    // same temperature unit whatever the device.
                    rowUnit.CreateCell(1 + i * 2).SetCellValue(Public.Sensor1Unit);
                    rowUnit.GetCell(i * 2).CellStyle = fontStyle;
                    rowUnit.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_7 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_7.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_7.CreateCell(i * 2).SetCellValue(T._("传感器类型"));
                    // Only a ModelValue of 21 shows SensorTypeTempDesc; every other model gets
                    // Default.NotApplicable. The cells keep fontStyle either way, unlike the
                    // unavailable-feature rows below, which switch to grey.
                    if(report.Parameters[i].ModelValue == 21)
                        row_7.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].SensorTypeTempDesc);
                    else
                        row_7.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    row_7.GetCell(i * 2).CellStyle = fontStyle;
                    row_7.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_8 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_8.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Rows for optional features follow one pattern. The *Available flag chooses
                    // between the description in fontStyle and Default.NotApplicable with both
                    // cells greyed by dateStyleNoPower. The label is written in both branches so
                    // every device column keeps its label.
                    if (report.Parameters[i].StartModelAvailable)
                    {
                        row_8.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        row_8.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StartModelDesc);
                        row_8.GetCell(i * 2).CellStyle = fontStyle;
                        row_8.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_8.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        row_8.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_8.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_8.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_9 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_9.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].RepeatedlyStartAvailable)
                    {
                        row_9.CreateCell(i * 2).SetCellValue(T._("多重启动"));
                        // Two checks apply here. The feature flag decides the style, and within an
                        // available feature only ModelValue 21 shows RepeatedlyStartDesc. Other
                        // models show Default.NotApplicable but stay in the normal style rather
                        // than grey.
                        if (report.Parameters[i].ModelValue == 21)
                        {
                            row_9.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].RepeatedlyStartDesc);
                        }
                        else
                        {
                            row_9.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        row_9.GetCell(i * 2).CellStyle = fontStyle;
                        row_9.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_9.CreateCell(i * 2).SetCellValue(T._("多重启动"));
                        row_9.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_9.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_9.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_version = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_version.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_version.CreateCell(i * 2).SetCellValue(T._("版本"));
                    // Firmware version and the start delay below are shown for every device
                    // without any availability check.
                    row_version.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirmwareVersionDesc);
                    row_version.GetCell(i * 2).CellStyle = fontStyle;
                    row_version.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_11 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_11.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_11.CreateCell(i * 2).SetCellValue(T._("启动延时"));
                    row_11.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].DelayTimeDSC);
                    row_11.GetCell(i * 2).CellStyle = fontStyle;
                    row_11.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_12 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_12.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].PauseAllowAvailable)
                    {
                        row_12.CreateCell(i * 2).SetCellValue(T._("允许暂停"));
                        // As in the repeated start row, only ModelValue 21 shows PauseAllowDesc
                        // when the feature is available; any other model gets
                        // Default.NotApplicable in the normal style.
                        if(report.Parameters[i].ModelValue == 21)
                            row_12.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].PauseAllowDesc);
                        else
                            row_12.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_12.GetCell(i * 2).CellStyle = fontStyle;
                        row_12.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_12.CreateCell(i * 2).SetCellValue(T._("允许暂停"));
                        row_12.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_12.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_12.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_timezone = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_timezone.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Time zone follows the plain *Available pattern with no ModelValue check. The
                    // key stop, key tone, alarm tone and storage rows below do the same.
                    if (report.Parameters[i].TimeZoneAvailable)
                    {
                        row_timezone.CreateCell(i * 2).SetCellValue(T._("时区"));
                        row_timezone.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TimeZoneDesc);
                        row_timezone.GetCell(i * 2).CellStyle = fontStyle;
                        row_timezone.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_timezone.CreateCell(i * 2).SetCellValue(T._("时区"));
                        row_timezone.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_timezone.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_timezone.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_13 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_13.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].ButtonStopAllowAvailable)
                    {
                        row_13.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        row_13.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ButtonStopAllowDesc);
                        row_13.GetCell(i * 2).CellStyle = fontStyle;
                        row_13.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_13.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        row_13.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_13.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_13.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_14 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_14.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].KeyToneAllowAvailable)
                    {
                        row_14.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        row_14.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].KeyToneAllowDesc);
                        row_14.GetCell(i * 2).CellStyle = fontStyle;
                        row_14.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_14.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        row_14.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_14.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_14.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_15 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_15.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].AlarmToneAllowAvailable)
                    {
                        row_15.CreateCell(i * 2).SetCellValue(T._("报警"));
                        row_15.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmToneAllowDesc);
                        row_15.GetCell(i * 2).CellStyle = fontStyle;
                        row_15.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_15.CreateCell(i * 2).SetCellValue(T._("报警"));
                        row_15.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_15.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_15.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_16 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_16.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].StroageModelAvailable)
                    {
                        row_16.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        row_16.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StroageModelDesc);
                        row_16.GetCell(i * 2).CellStyle = fontStyle;
                        row_16.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_16.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        row_16.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_16.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_16.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_17 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_17.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].IntervalShortenedAvailable)
                    {
                        // The label wording depends on the parameter's runtime type: USBParameters
                        // gets one phrasing, every other parameter type the other. The same check
                        // is repeated in the unavailable branch so the label does not change when
                        // the value is greyed out.
                        if (report.Parameters[i] is USBParameters)
                        {
                            row_17.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        }
                        else
                        {
                            row_17.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        }

                        row_17.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].IntervalShortenedDesc);
                        row_17.GetCell(i * 2).CellStyle = fontStyle;
                        row_17.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        if (report.Parameters[i] is USBParameters)
                        {
                            row_17.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        }
                        else
                        {
                            row_17.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        }
                        row_17.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_17.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_17.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                // A second subtitle row opens the trip section. The same heading text reappears as
                // a plain label in the trip description row below.
                HSSFRow rowTravelHeading = (HSSFRow)sheet1.CreateRow(++report_one_row);
                rowTravelHeading.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    rowTravelHeading.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    rowTravelHeading.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow rowTravelNum = (HSSFRow)sheet1.CreateRow(++report_one_row);
                rowTravelNum.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // TravelNum is already part of the device heading in the third row even when
                    // TravelNumAvailable is false; only this row replaces it with
                    // Default.NotApplicable.
                    if (report.Parameters[i].TravelNumAvailable)
                    {
                        rowTravelNum.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        rowTravelNum.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TravelNum);
                        rowTravelNum.GetCell(i * 2).CellStyle = fontStyle;
                        rowTravelNum.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        rowTravelNum.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        rowTravelNum.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        rowTravelNum.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        rowTravelNum.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow rowTravelDesc = (HSSFRow)sheet1.CreateRow(++report_one_row);
                rowTravelDesc.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    rowTravelDesc.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    // TravelDesc is written for every device with no availability check.
                    rowTravelDesc.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TravelDesc);
                    rowTravelDesc.GetCell(i * 2).CellStyle = fontStyle;
                    rowTravelDesc.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_19 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_19.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Statistics subsection heading, merged over each device's two columns like
                    // the other headings.
                    row_19.CreateCell(i * 2).SetCellValue(T._("统计信息"));
                    row_19.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_20 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_20.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_20.CreateCell(i * 2).SetCellValue(T._("最大值"));
                    // statText is shared across the loop, so it is reset for each device. Otherwise
                    // one device's text would run into the next device's text.
                    statText = string.Empty;
                    // The temperature part comes first. Public.IsUnsedSensor1 decides from the
                    // device and its maximum value whether to show Default.NotApplicable or
                    // MaxTemDSC. No unit is appended to the temperature text here.
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MaxTemValue))
                    {
                        statText = Default.NotApplicable;
                    }
                    else
                    {
                        statText += report.Parameters[i].MaxTemDSC;
                    }
                    // The humidity part is appended only when Sensor2AlarmAviable is true, after a
                    // slash. For a device with that flag the cell becomes MaxTemDSC + "/" +
                    // MaxHumiDSC + Sensor2Unit, with Default.NotApplicable on either side where
                    // IsUnsedSensor1 or IsUnsedSensor2 returns true. Without the flag the cell
                    // holds the temperature part alone.
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MaxHumiValue))
                        {
                            statText = statText + "/" + Default.NotApplicable;
                        }
                        else
                        {
                            statText = statText + "/" + report.Parameters[i].MaxHumiDSC + Public.Sensor2Unit;
                        }
                           
                    }
                    
                    row_20.CreateCell(1 + i * 2).SetCellValue(statText);
                    row_20.GetCell(i * 2).CellStyle = fontStyle;
                    row_20.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_21 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_21.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_21.CreateCell(i * 2).SetCellValue(T._("最小值"));
                    // Minimum row: the same construction as the maximum row, using MinTemValue,
                    // MinHumiValue and their descriptions.
                    statText = string.Empty;
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MinTemValue))
                    {
                        statText = Default.NotApplicable;
                    }
                    else
                    {
                        statText += report.Parameters[i].MinTemDSC;
                    }
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MinHumiValue))
                        {
                            statText = statText + "/" + Default.NotApplicable;
                        }
                        else
                        {
                            statText = statText + "/" + report.Parameters[i].MinHumiDSC + Public.Sensor2Unit;
                        }
                    }
                    
                    row_21.CreateCell(1 + i * 2).SetCellValue(statText);
                    row_21.GetCell(i * 2).CellStyle = fontStyle;
                    row_21.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_23 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_23.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_23.CreateCell(i * 2).SetCellValue(T._("平均值"));
                    // Average row: the same construction again with the Average* values and
                    // descriptions.
                    statText = string.Empty;
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].AverageTemValue))
                    {
                        statText = Default.NotApplicable;
                    }
                    else
                    {
                        statText += report.Parameters[i].AverageTemDSC;
                    }
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].AverageHumiValue))
                        {
                            statText = statText + "/" + Default.NotApplicable;
                        }
                        else
                        {
                            statText = statText + "/" + report.Parameters[i].AverageHumiDSC + Public.Sensor2Unit;
                        }
                    }
                
                    row_23.CreateCell(1 + i * 2).SetCellValue(statText);
                    row_23.GetCell(i * 2).CellStyle = fontStyle;
                    row_23.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_25 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_25.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The MKT row is shown only when MKTAvailable is true. The value becomes
                    // Default.NotApplicable if either IsUnsedSensor1 or IsUnsedSensor2 returns
                    // true for MKTValue, so both sensor checks run on the same value.
                    if (report.Parameters[i].MKTAvailable)
                    {
                        row_25.CreateCell(i * 2).SetCellValue(T._("平均动力学温度"));
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MKTValue) || Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MKTValue))
                        {
                            row_25.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            // Unlike the maximum, minimum and average rows, the MKT text gets
                            // Public.Sensor1Unit appended.
                            row_25.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].MKTDSC + Public.Sensor1Unit);
                        }                        
                        row_25.GetCell(i * 2).CellStyle = fontStyle;
                        row_25.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_25.CreateCell(i * 2).SetCellValue(T._("平均动力学温度"));
                        row_25.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_25.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_25.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_StopMode = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_StopMode.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Two stop mode rows share the same label. This one shows StopModeActualDesc
                    // and the next one StopModeSetDesc, each behind its own availability flag, so
                    // a device can show one and grey out the other.
                    if (report.Parameters[i].StopModeActualAvailable)
                    {
                        row_StopMode.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row_StopMode.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StopModeActualDesc);
                        row_StopMode.GetCell(i * 2).CellStyle = fontStyle;
                        row_StopMode.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_StopMode.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row_StopMode.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_StopMode.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_StopMode.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_StopMode2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_StopMode2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].StopModeSetAvailable)
                    {
                        row_StopMode2.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row_StopMode2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StopModeSetDesc);
                        row_StopMode2.GetCell(i * 2).CellStyle = fontStyle;
                        row_StopMode2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_StopMode2.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row_StopMode2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_StopMode2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_StopMode2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_26 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_26.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_26.CreateCell(i * 2).SetCellValue(T._("数据点数"));
                    // RecordsNumber is written as text through ToString, not as a number, so Excel
                    // cannot sum it.
                    row_26.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].RecordsNumber.ToString());
                    row_26.GetCell(i * 2).CellStyle = fontStyle;
                    row_26.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_27 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_27.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_27.CreateCell(i * 2).SetCellValue(T._("首条记录时间"));
                    // First and last record times come as preformatted strings, not Excel dates,
                    // so no date style is involved.
                    row_27.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstRecordTimeDSC);
                    row_27.GetCell(i * 2).CellStyle = fontStyle;
                    row_27.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_28 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_28.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_28.CreateCell(i * 2).SetCellValue(T._("末条记录时间"));
                    row_28.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LastRecordTIimeDSC);
                    row_28.GetCell(i * 2).CellStyle = fontStyle;
                    row_28.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_29 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_29.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_29.CreateCell(i * 2).SetCellValue(T._("记录时长"));
                    // The elapsed time is likewise a ready-made description string.
                    row_29.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ElapsedTimeDesc);
                    row_29.GetCell(i * 2).CellStyle = fontStyle;
                    row_29.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_30 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_30.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The alarm time rows depend on DeviceProtocolMode. Only mode 0 shows the
                    // first trigger time; any other mode shows Default.NotApplicable in grey.
                    // Public.Sensor1Name is appended in brackets so the two alarm time rows can be
                    // told apart.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        row_30.CreateCell(i * 2).SetCellValue(T._("报警时间") + "(" + Public.Sensor1Name +")");
                        row_30.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstTiggeredTempDSC);
                        row_30.GetCell(i * 2).CellStyle = fontStyle;
                        row_30.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_30.CreateCell(i * 2).SetCellValue(T._("报警时间") + "(" + Public.Sensor1Name + ")");
                        row_30.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_30.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_30.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_31 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_31.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        // The second sensor's first trigger time uses the same mode check;
                        // Sensor2AlarmAviable is not consulted here.
                        row_31.CreateCell(i * 2).SetCellValue(T._("报警时间") + "(" + Public.Sensor2Name + ")");
                        row_31.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstTiggeredHumiDSC);
                        row_31.GetCell(i * 2).CellStyle = fontStyle;
                        row_31.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_31.CreateCell(i * 2).SetCellValue(T._("报警时间") + "(" + Public.Sensor2Name + ")");
                        row_31.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_31.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_31.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_32 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_32.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Subtitle for the limit block. Its rows run from the highest threshold to the
                    // lowest: above 3, above 2, above 1, ideal range, below 1, below 2, then the
                    // second sensor's upper and lower limits.
                    row_32.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row_32.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_limit_high_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_high_3.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        row_limit_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                        // AlarmModeTempValue decides how many threshold levels are shown: 0 shows
                        // none, 1 only level 1, and the level 3 and level 2 rows need any other
                        // value. A device in mode 1 shows UpperLimitTempValue[0] in the above-1
                        // row and Default.NotApplicable here, still in the normal style.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_limit_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            // Level n reads index n - 1 of the limit arrays, so above 3 reads
                            // UpperLimitTempValue[2]. Whenever this branch runs the array needs at
                            // least three entries, otherwise the index throws and the export
                            // returns false.
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row_limit_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // Limits are formatted with Default.OneDecimalPoint and followed
                                // by Public.Sensor1Unit, so they are stored as text, not numbers.
                                row_limit_high_3.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                            }
                        }
                        row_limit_high_3.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_high_3.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_limit_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                        row_limit_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_limit_high_3.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_limit_high_3.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_limit_high_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_high_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        row_limit_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                        // Level 2 follows the same rule as level 3: shown only when
                        // AlarmModeTempValue is neither 0 nor 1, reading index 1.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_limit_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row_limit_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_high_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                            }
                        }
                        
                        row_limit_high_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_high_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_limit_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                        row_limit_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_limit_high_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_limit_high_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_limit_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        row_limit_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                        // Level 1 is shown for any AlarmModeTempValue except 0, as long as
                        // IsUnsedSensor1 returns false for UpperLimitTempValue[0].
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row_limit_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                            }
                        }
                        row_limit_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        // For a non-zero DeviceProtocolMode this row still shows the level-1 upper
                        // limit in the normal style, with only the IsUnsedSensor1 check and no
                        // AlarmModeTempValue check, whereas the level 2 and 3 rows grey out.
                        row_limit_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row_limit_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_limit_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                        }
                        row_limit_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                }

                HSSFRow row_good = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_good.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_good.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    // The ideal range row checks neither DeviceProtocolMode nor IsUnsedSensor1. It
                    // is filled whenever AlarmModeTempValue is neither 0 nor 1, and always in the
                    // normal style.
                    if (report.Parameters[i].AlarmModeTempValue == 0 || report.Parameters[i].AlarmModeTempValue == 1)
                    {
                        row_good.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    }
                    else
                    {
                        // The range runs from LowerLimitTempValue[0] to UpperLimitTempValue[0],
                        // formatted with plain ToString rather than Default.OneDecimalPoint, and
                        // the label text is repeated inside the value cell before the range.
                        row_good.CreateCell(1 + i * 2).SetCellValue(T._("理想区域") + ":" + report.Parameters[i].LowerLimitTempValue[0].ToString() + " " + T._("至") + " " + report.Parameters[i].UpperLimitTempValue[0].ToString() + Public.Sensor1Unit);
                    }
                    row_good.GetCell(i * 2).CellStyle = fontStyle;
                    row_good.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_limit_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        // Below 1 mirrors above 1: hidden only for AlarmModeTempValue 0 or when
                        // IsUnsedSensor1 returns true for LowerLimitTempValue[0].
                        row_limit_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row_limit_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                            }

                        }
                        row_limit_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        // As with above 1, a non-zero DeviceProtocolMode still shows the level-1
                        // lower limit in the normal style.
                        row_limit_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row_limit_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_limit_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                        }
                        row_limit_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                }

                HSSFRow row_limit_low_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_low_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        row_limit_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                        // Within mode 0 this row checks only for AlarmModeTempValue 0, so a device
                        // in alarm mode 1 shows LowerLimitTempValue[1] here, while the above-2 row
                        // hides its value for mode 1.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row_limit_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_low_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                            }
                        }
                        
                        row_limit_low_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_low_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        // Non-zero protocol modes grey out the below-2 limit like the level 2 and
                        // 3 upper rows.
                        row_limit_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                        row_limit_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_limit_low_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_limit_low_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                //湿度
                HSSFRow row_limit_humi_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_humi_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The humidity rows write the label before branching, so each branch only
                    // creates the value cell. They depend on Sensor2AlarmAviable instead of
                    // DeviceProtocolMode.
                    row_limit_humi_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        // The humidity limit also depends on the temperature alarm mode.
                        // AlarmModeTempValue 0 hides it; any other mode shows
                        // UpperLimitHumiValue[0] with Sensor2Unit unless IsUnsedSensor2 returns
                        // true for it.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row_limit_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_humi_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                            }
                        }
                        row_limit_humi_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_humi_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        // Without Sensor2AlarmAviable only the value cell is created here, since
                        // the label cell already exists; both cells are then greyed.
                        row_limit_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_limit_humi_high_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_limit_humi_high_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_limit_humi_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_limit_humi_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The lower humidity limit uses the same rules with LowerLimitHumiValue[0].
                    row_limit_humi_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_limit_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row_limit_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_limit_humi_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                            }
                        }
                        row_limit_humi_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_limit_humi_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_limit_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_limit_humi_low_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_limit_humi_low_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                // Subtitle for the alarm delay block. Its rows list the same thresholds as the
                // limit block but show the AlarmDelay* descriptions. Whether a delay is shown
                // still depends on the limit at the same index, through IsUnsedSensor1 or
                // IsUnsedSensor2, not on the delay value.
                HSSFRow row_33 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_33.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_33.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row_33.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_delay_high_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_high_3.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                    // In this block the label is written first and DeviceProtocolMode decides the
                    // rest; a non-zero mode only adds a grey Default.NotApplicable value.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_delay_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row_delay_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // AlarmDelayUpperTempDesc is indexed like the limit arrays, so [2]
                                // belongs to level 3.
                                row_delay_high_3.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[2]);
                            }
                        }
                        row_delay_high_3.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_high_3.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_high_3.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_high_3.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_high_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_high_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_delay_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row_delay_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_delay_high_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[1]);
                            }
                        }
                        row_delay_high_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_high_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_high_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_high_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        // The level-1 delay hides only for AlarmModeTempValue 0, while the level 2
                        // and 3 delays also hide for 1.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row_delay_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_delay_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[0]);
                            }
                        }
                        row_delay_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_high_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_high_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row_delay_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // AlarmDelayLowerTempDesc[0] is shown or hidden by checking
                                // LowerLimitTempValue[0], not the delay itself.
                                row_delay_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerTempDesc[0]);
                            }
                        }
                        row_delay_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_low_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_low_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_low_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_low_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        // Unlike the below-2 limit row, the below-2 delay also hides for
                        // AlarmModeTempValue 1.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_delay_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row_delay_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_delay_low_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerTempDesc[1]);
                            }
                        }
                        row_delay_low_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_low_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_low_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_low_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_humi_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_humi_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_humi_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        // The humidity delay rows depend on DeviceProtocolMode rather than
                        // Sensor2AlarmAviable, and hide for AlarmModeTempValue 0 or 1. A humidity
                        // delay therefore appears only in protocol mode 0 with a temperature alarm
                        // mode other than 0 and 1.
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_delay_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row_delay_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // Shown only when IsUnsedSensor2 returns false for the matching
                                // upper humidity limit.
                                row_delay_humi_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperHumiDesc[0]);
                            }
                        }
                        row_delay_humi_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_humi_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_humi_high_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_humi_high_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_delay_humi_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_delay_humi_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_delay_humi_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_delay_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_delay_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row_delay_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // AlarmDelayLowerHumiDesc[0] follows the same rule, checked
                                // against LowerLimitHumiValue[0].
                                row_delay_humi_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerHumiDesc[0]);
                            }
                        }
                        row_delay_humi_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_delay_humi_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_delay_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_delay_humi_low_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_delay_humi_low_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                // Heading of the duration block, the time spent beyond each limit. Its rows read
                // the TotalTime* description arrays at the same indices as the limits.
                HSSFRow row_duration_title = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_title.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_duration_title.CreateCell(i * 2).SetCellValue(T._("超限时长"));
                    row_duration_title.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_duration_high_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_high_3.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_duration_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                    // The above-3 and above-2 durations follow the level 2 and 3 rule: protocol
                    // mode 0 only, hidden for AlarmModeTempValue 0 or 1.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_duration_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row_duration_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // TotalTimeUpTempDesc[2] is read together with the
                                // UpperLimitTempValue[2] check, both at index 2.
                                row_duration_high_3.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[2]);
                            }
                        }
                        row_duration_high_3.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_high_3.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_duration_high_3.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_duration_high_3.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_duration_high_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_high_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_duration_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_duration_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row_duration_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_duration_high_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[1]);
                            }
                        }
                        row_duration_high_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_high_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_duration_high_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_duration_high_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                HSSFRow row_duration_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_duration_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row_duration_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_duration_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[0]);
                            }
                        }
                        row_duration_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        // For a non-zero DeviceProtocolMode the above-1 duration is shown with no
                        // AlarmModeTempValue or IsUnsedSensor1 check, and in the normal style.
                        row_duration_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[0]);
                        row_duration_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    
                }

                HSSFRow row_good_total_time = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_good_total_time.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_good_total_time.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    // Ideal-range duration: in protocol mode 0 it hides only for
                    // AlarmModeTempValue 0; any other protocol mode always shows
                    // ReasonableTimeTempDSC.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_good_total_time.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_good_total_time.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ReasonableTimeTempDSC);
                        }
                        row_good_total_time.GetCell(i * 2).CellStyle = fontStyle;
                        row_good_total_time.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_good_total_time.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ReasonableTimeTempDSC);
                        row_good_total_time.GetCell(i * 2).CellStyle = fontStyle;
                        row_good_total_time.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                }

                HSSFRow row_duration_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The below-1 duration mirrors above 1, including the unchecked value for
                    // non-zero protocol modes.
                    row_duration_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row_duration_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_duration_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[0]);
                            }
                        }
                        row_duration_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[0]);
                        row_duration_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    
                }

                HSSFRow row_duration_low_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_low_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // The below-2 duration hides for AlarmModeTempValue 0 or 1 and for any
                    // non-zero protocol mode.
                    row_duration_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_duration_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row_duration_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_duration_low_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[1]);
                            }
                        }
                        row_duration_low_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_low_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_duration_low_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_duration_low_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_duration_humi_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_humi_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_duration_humi_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor2Name + ")");
                    // The humidity durations depend on Sensor2AlarmAviable again and hide for
                    // AlarmModeTempValue 0 or 1.
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_duration_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row_duration_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // TotalTimeUpHumiDesc[0] is shown when IsUnsedSensor2 returns
                                // false for UpperLimitHumiValue[0].
                                row_duration_humi_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpHumiDesc[0]);
                            }
                        }
                        row_duration_humi_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_humi_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_duration_humi_high_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_duration_humi_high_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_duration_humi_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_duration_humi_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Lower humidity duration, same rules with LowerLimitHumiValue[0] and
                    // TotalTimeDownHumiDesc[0].
                    row_duration_humi_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_duration_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_duration_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row_duration_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_duration_humi_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownHumiDesc[0]);
                            }
                        }
                        row_duration_humi_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_duration_humi_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_duration_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_duration_humi_low_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_duration_humi_low_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }

                // Heading of the alarm event count block. Counts come from the AlarmEvent* arrays
                // at the same indices as the limits.
                HSSFRow row_34 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_34.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_34.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row_34.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_high_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_high_3.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // The above-3 count is written as text through ToString, while the
                                // other counts are cast to double and stored as numbers. Under
                                // fontStyle's "0.0" format a count of 3 therefore shows as 3 here
                                // and as 3.0 in the rows below.
                                row_high_3.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmEventUpTemp[2].ToString());
                            }
                        }
                        row_high_3.GetCell(i * 2).CellStyle = fontStyle;
                        row_high_3.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_high_3.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_high_3.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }

                HSSFRow row_high_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_high_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // The cast to double makes SetCellValue store a number, which
                                // fontStyle then shows with one decimal.
                                row_high_2.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpTemp[1]);
                            }
                        }
                        row_high_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_high_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_high_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_high_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }

                }

                HSSFRow row_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                    // The above-1 and below-1 counts check no DeviceProtocolMode at all. They hide
                    // only for AlarmModeTempValue 0 or when IsUnsedSensor1 returns true for the
                    // limit.
                    if (report.Parameters[i].AlarmModeTempValue == 0)
                    {
                        row_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_high_1.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpTemp[0]);
                        }
                    }
                    row_high_1.GetCell(i * 2).CellStyle = fontStyle;
                    row_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == 0)
                    {
                        row_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            // The count of falls below the level-1 lower limit comes from
                            // AlarmEventDownTemp[0].
                            row_low_1.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDownTemp[0]);
                        }
                        
                    }
                    row_low_1.GetCell(i * 2).CellStyle = fontStyle;
                    row_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_low_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_low_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                    // Below-2 count: protocol mode 0 only, and hidden for AlarmModeTempValue 0 or
                    // 1.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1) 
                        {
                            row_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }                    
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_low_2.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDownTemp[1]);
                            }   
                            
                        }
                        row_low_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_low_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_low_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_low_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }

                }

                HSSFRow RowNumHigh1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                RowNumHigh1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    RowNumHigh1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor2Name + ")");
                    // The humidity counts depend on Sensor2AlarmAviable and, like the other
                    // humidity rows, on the temperature alarm mode.
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            RowNumHigh1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            RowNumHigh1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                RowNumHigh1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                RowNumHigh1.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpHumi[0]);
                            }
                        }
                        RowNumHigh1.GetCell(i * 2).CellStyle = fontStyle;
                        RowNumHigh1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        RowNumHigh1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        RowNumHigh1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        RowNumHigh1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }
                HSSFRow RowNumLow1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                RowNumLow1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    RowNumLow1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            RowNumLow1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            RowNumLow1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                RowNumLow1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // The lower humidity count is read from AlarmEventDwonHumi[0] and
                                // stored as a number.
                                RowNumLow1.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDwonHumi[0]);
                            }

                        }
                        RowNumLow1.GetCell(i * 2).CellStyle = fontStyle;
                        RowNumLow1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        RowNumLow1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        RowNumLow1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        RowNumLow1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }

                }
                // Heading of the alarm status block, the last block on the statistics sheet. Its
                // rows read the AlarmStatus* descriptions with the same threshold rules as the
                // count block.
                HSSFRow row_35 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_35.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_35.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row_35.GetCell(i * 2).CellStyle = subtitleStyle;
                    sheet1.AddMergedRegion(new Region(report_one_row, i * 2, report_one_row, i * 2 + 1));
                }

                HSSFRow row_status_high_3 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_high_3.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_high_3.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_status_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_status_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row_status_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // AlarmStatusUpTempDesc[2] is the status text at index 2, the
                                // level-3 upper limit.
                                row_status_high_3.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[2]);
                            }
                        }
                        row_status_high_3.GetCell(i * 2).CellStyle = fontStyle;
                        row_status_high_3.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_status_high_3.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_status_high_3.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_status_high_3.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }

                HSSFRow row_status_high_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_high_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_high_2.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_status_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_status_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row_status_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_status_high_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[1]);
                            }
                        }
                        row_status_high_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_status_high_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_status_high_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_status_high_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_status_high_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }

                HSSFRow row_status_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor1Name + ")");
                    // The above-1 and below-1 status rows have no protocol mode check, matching
                    // the count block.
                    if (report.Parameters[i].AlarmModeTempValue == 0)
                    {
                        row_status_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row_status_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_status_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[0]);
                        }
                    }
                    row_status_high_1.GetCell(i * 2).CellStyle = fontStyle;
                    row_status_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_status_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == 0)
                    {
                        row_status_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row_status_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            row_status_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownTempDesc[0]);
                        }
                        
                    }
                    row_status_low_1.GetCell(i * 2).CellStyle = fontStyle;
                    row_status_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                }

                HSSFRow row_status_low_2 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_low_2.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_low_2.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Public.Sensor1Name + ")");
                    // Below-2 status: protocol mode 0 only, hidden for AlarmModeTempValue 0 or 1.
                    if (report.Parameters[i].DeviceProtocolMode == 0)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_status_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_status_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row_status_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_status_low_2.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownTempDesc[1]);
                            }
                            
                        }
                        row_status_low_2.GetCell(i * 2).CellStyle = fontStyle;
                        row_status_low_2.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_status_low_2.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_status_low_2.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_status_low_2.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }

                HSSFRow row_status_humi_high_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_humi_high_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_humi_high_1.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Public.Sensor2Name + ")");
                    // Humidity status rows: they depend on Sensor2AlarmAviable and hide for
                    // AlarmModeTempValue 0 or 1.
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_status_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_status_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row_status_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                row_status_humi_high_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpHumiDesc[0]);
                            }
                        }
                        row_status_humi_high_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_status_humi_high_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_status_humi_high_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_status_humi_high_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_status_humi_high_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                }
                HSSFRow row_status_humi_low_1 = (HSSFRow)sheet1.CreateRow(++report_one_row);
                row_status_humi_low_1.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    row_status_humi_low_1.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == 0)
                        {
                            row_status_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == 1)
                        {
                            row_status_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row_status_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                            }
                            else
                            {
                                // This is the last statistics row; report_one_row is not used
                                // after it.
                                row_status_humi_low_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownHumiDesc[0]);
                            }
                            
                        }
                        row_status_humi_low_1.GetCell(i * 2).CellStyle = fontStyle;
                        row_status_humi_low_1.GetCell(1 + i * 2).CellStyle = fontStyle;
                    }
                    else
                    {
                        row_status_humi_low_1.CreateCell(1 + i * 2).SetCellValue(Default.NotApplicable);
                        row_status_humi_low_1.GetCell(i * 2).CellStyle = dateStyleNoPower;
                        row_status_humi_low_1.GetCell(1 + i * 2).CellStyle = dateStyleNoPower;
                    }
                    
                }
                #endregion 统计信息----Statistics info

                #region 数据表格式----Format of data table columns

                // Row index on the data sheet. It is pre-incremented before its first use, so row
                // 0 stays empty and the device headings land on row 1.
                int data_one_row = 0;
                // 150 columns are sized up front whatever the device count. An .xls sheet has 256
                // columns, so 150 stays inside that limit.
                for (int col = 0; col < 150; col++)
                {
                    // 15000 / 4 is 3750 units of 1/256 character, about 14.6 characters per
                    // column.
                    sheet2.SetColumnWidth(col, 15000 / 4);
                }

                // Device heading row (row 1), with one merged heading per device block.
                HSSFRow dataDeviceHeadingRow = (HSSFRow)sheet2.CreateRow(++data_one_row);
                dataDeviceHeadingRow.HeightInPoints = 25;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // Each device block on the data sheet is blockColumnCount columns wide, where
                    // blockColumnCount is the data column count plus one for the index column, and it
                    // starts after the blocks before it. For example, with widths 5 and 4 the
                    // second device starts at column 5 and the third at column 9.
                    int blockColumnCount = Helper.CalculateDataTableColumn(report.Parameters[i]) + 1;
                    // Helper.MultipleRecordColumnStart gives the first column of device i's block
                    // from the whole parameter list. The device heading, the column headings and
                    // the data rows all call it with the same arguments, which keeps the three
                    // aligned.
                    int start = Helper.MultipleRecordColumnStart(report.Parameters, i);
                    dataDeviceHeadingRow.CreateCell(start).SetCellValue(T._("设备型号") + (i + 1) + ": " + report.Parameters[i].SerialNum + report.Parameters[i].TravelNum);
                    dataDeviceHeadingRow.GetCell(start).CellStyle = subtitleStyle;
                    // The heading merges the device's whole block, from start to
                    // start+blockColumnCount-1.
                    sheet2.AddMergedRegion(new Region(data_one_row, start, data_one_row, start + (blockColumnCount - 1)));
                }

                // Column heading row (row 2).
                HSSFRow dataColumnHeadingRow = (HSSFRow)sheet2.CreateRow(++data_one_row);
                //单元格格式
                HSSFCellStyle columnHeadingStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                // Bold 10-point font for the column headings. Its style is created here and used
                // only on this row.
                HSSFFont columnHeadingFont = (HSSFFont)hssfworkbook.CreateFont();
                columnHeadingFont.FontHeightInPoints = 10;
                columnHeadingFont.Boldweight = (short)FontBoldWeight.Bold;
                columnHeadingStyle.SetFont(columnHeadingFont);
                columnHeadingStyle.Alignment = HorizontalAlignment.Left;
                for (int i = 0; i < report.Parameters.Count; i++)
                {
                    // hasIllumination separates the two layouts that share a block width of 3.
                    bool hasIllumination = false;
                    int blockColumnCount = Helper.CalculateDataTableColumn(report.Parameters[i]) + 1;
                    int start = Helper.MultipleRecordColumnStart(report.Parameters, i);

                    // The property is checked by name before it is read, because not every
                    // parameter type has IlluminationAviable. When it is absent, hasIllumination stays false.
                    if (Public.ContainProperty(report.Parameters[i], "IlluminationAviable"))
                    {
                        if (report.Parameters[i].IlluminationAviable)
                        {
                            hasIllumination = true;
                        }
                    }
                    // Heading cells depend on blockColumnCount. 4 writes index, time, both sensor
                    // names and an empty fifth cell. 3 writes index, time and sensor 1, then
                    // sensor 2, or an empty cell when hasIllumination is true. 2 writes index,
                    // time and sensor 1. Any other width leaves this device's heading cells empty.
                    if (blockColumnCount == 4)
                    {
                        dataColumnHeadingRow.CreateCell(start).SetCellValue(T._("序号"));
                        dataColumnHeadingRow.CreateCell(1 + start).SetCellValue(T._("时间"));
                        dataColumnHeadingRow.CreateCell(2 + start).SetCellValue(Public.Sensor1Name);
                        dataColumnHeadingRow.CreateCell(3 + start).SetCellValue(Public.Sensor2Name);
                        // The empty heading cell still gets columnHeadingStyle, so it is formatted
                        // like the named headings.
                        dataColumnHeadingRow.CreateCell(4 + start).SetCellValue(string.Empty);
                        dataColumnHeadingRow.GetCell(start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(1 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(2 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(3 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(4 + start).CellStyle = columnHeadingStyle;
                    }
                    else if (blockColumnCount == 3 && !hasIllumination)
                    {
                        dataColumnHeadingRow.CreateCell(start).SetCellValue(T._("序号"));
                        dataColumnHeadingRow.CreateCell(1 + start).SetCellValue(T._("时间"));
                        dataColumnHeadingRow.CreateCell(2 + start).SetCellValue(Public.Sensor1Name);
                        dataColumnHeadingRow.CreateCell(3 + start).SetCellValue(Public.Sensor2Name);
                        dataColumnHeadingRow.GetCell(start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(1 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(2 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(3 + start).CellStyle = columnHeadingStyle;
                    }
                    else if (blockColumnCount == 3 && hasIllumination)
                    {
                        dataColumnHeadingRow.CreateCell(start).SetCellValue(T._("序号"));
                        dataColumnHeadingRow.CreateCell(1 + start).SetCellValue(T._("时间"));
                        dataColumnHeadingRow.CreateCell(2 + start).SetCellValue(Public.Sensor1Name);
                        // With illumination the fourth heading is left empty instead of naming the
                        // second sensor.
                        dataColumnHeadingRow.CreateCell(3 + start).SetCellValue(string.Empty);
                        dataColumnHeadingRow.GetCell(start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(1 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(2 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(3 + start).CellStyle = columnHeadingStyle;
                    }
                    else if (blockColumnCount == 2)
                    {
                        // A width of 2 gives a single sensor column after the index and time.
                        dataColumnHeadingRow.CreateCell(start).SetCellValue(T._("序号"));
                        dataColumnHeadingRow.CreateCell(1 + start).SetCellValue(T._("时间"));
                        dataColumnHeadingRow.CreateCell(2 + start).SetCellValue(Public.Sensor1Name);
                        dataColumnHeadingRow.GetCell(start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(1 + start).CellStyle = columnHeadingStyle;
                        dataColumnHeadingRow.GetCell(2 + start).CellStyle = columnHeadingStyle;
                    }

                }

                // Default style for the filler cells of devices that have no more records.
                HSSFCellStyle blankCellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                HSSFCellStyle cellUnspecifiedStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();

                // Data rows start on row 3, directly below the column headings.
                data_one_row = data_one_row + 1;

                // maxRowCount is the largest record count among the devices and sets how many data rows
                // are written. totalRowCount is the total across all devices and is what progress is
                // measured against.
                int maxRowCount = Helper.MultipleRecordMaxRows(report.Parameters);
                int totalRowCount = Helper.MultipleRecordTotalRows(report.Parameters);
                // With no records on any device, no data rows are written and ReportProgress is
                // never called; the file is still saved with its headings and the statistics
                // sheet.
                if (maxRowCount > 0)
                {
                    // k runs over record positions, not devices: row k holds record k of every
                    // device that has one.
                    for (int k = 0; k < maxRowCount; k++)
                    {  //多列记录是单列记录行数的记录总和，其次修改进度值用行数去计算
                        // Progress is checked before each row is built. A false return stops the
                        // export at once and the method returns false. Nothing is written to
                        // report.FileName, because the file is only opened after this loop.
                        if (!ReportProgress(Helper.MultipleRecordProgress(k, maxRowCount, totalRowCount), totalRowCount))
                        {
                            return false;
                        }
                        // One HSSFRow serves all device blocks of record k and is passed to
                        // DataTableRowExcel by ref, each call filling its own columns.
                        HSSFRow dataRow = (HSSFRow)sheet2.CreateRow(data_one_row + k);
                        for (int i = 0; i < report.Parameters.Count; i++)
                        {
                            // Width and start are recomputed for every device on every row, the
                            // same way as for the headings, so blocks line up with their headings.
                            int blockColumnCount = Helper.CalculateDataTableColumn(report.Parameters[i]) + 1;
                            int start = Helper.MultipleRecordColumnStart(report.Parameters, i);
                            // Devices with fewer records than maxRowCount get blank cells in the
                            // remaining rows, so their block stays empty while longer devices
                            // continue.
                            if (report.Parameters[i].RecordDT.Rows.Count > k)
                            {
                                // DataTableRowExcel fills the device's block in dataRow from
                                // record k, starting at column start. The styles are passed as
                                // (numeric, date) pairs per colour in this order: grey, red,
                                // black, blue, green.
                                DataTableRowExcel(report.Parameters[i], sheet1, data_one_row, report.Parameters[i].RecordDT.Rows[k], styleDataNoPower, dateStyleNoPower, styleDataRed, dateStyleRed, styleDataBlack, dateStyleBlack, styleDataNoBattery, dateStyleNoBattery, styleData, dateStyle, ref dataRow, start);
                            }
                            else
                            {
                                // The filler writes blockColumnCount cells from start, giving the
                                // block explicit empty strings rather than missing cells.
                                for (int j = 0; j < blockColumnCount; j++)
                                {
                                    HSSFCell cell = (HSSFCell)dataRow.CreateCell(start + j);
                                    cell.SetCellValue(string.Empty);
                                    cell.CellStyle = blankCellStyle;
                                }
                            }
                        }
                    }
                }
                #endregion 数据表格式----Format of data table columns

                // The workbook is serialized into memory first. report.FileName is opened, and
                // truncated by FileMode.Create, only after serialization succeeded, so a failure
                // inside Write leaves an existing file as it was.
                using (MemoryStream ms = new MemoryStream())
                {
                    // Write serializes the whole workbook, including the picture bytes, every
                    // style and all three sheets, into the stream.
                    hssfworkbook.Write(ms);
                    ms.Flush();
                    ms.Position = 0;
                    // FileMode.Create creates the file or overwrites an existing one with the same
                    // name.
                    using (FileStream fs = new FileStream(report.FileName, FileMode.Create, FileAccess.Write))
                    {
                        // ToArray returns the complete serialized workbook, which is then written
                        // in one call.
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                        fs.Flush();
                    }
                }
                // Reached only when every step, including the file write, completed.
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is logged at Debug level under Actions.SYSTEM_EVENT.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                // The caller only sees false, the same result as a cancellation through
                // ReportProgress, so the two cannot be told apart from the return value.
                return false;
            }
        }
        #endregion Private methods

    }
}
