/*
 * Builds an .xls workbook for the first parameter set of a report and writes it to
 * report.FileName. A data sheet gets a title block, device, trip and statistics sections, then one
 * row per record, coloured by mark, pause, disconnection and alarm limits. A second sheet holds
 * the chart image from report.PicPath. When the FDA module is enabled, sign and audit sheets may
 * follow. All fonts and styles are created once, before any rows, and reused. The header helpers
 * share the rowIndex and cellIndex cursors by reference, so their call order sets the sheet
 * layout. Returns false if progress reporting cancels the export, and true after the file is
 * written.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanroVel.Models;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// Returns true once the workbook has been saved. Returns false as soon as ReportProgress
        /// signals cancellation, and in that case nothing is written to the output file.
        /// </summary>
        private bool ExportExcelSingleCom(Report report)
        {
            // Only the first parameter set is exported. Indexing it fails if the report carries
            // none.
            Parameters parameters = report.Parameters[0];

            // RowNum.
            int rowIndex = 0;
            // Column cursor shared by reference with the AppendCellValue calls, just as rowIndex
            // is, so each call continues from where the previous call left the cursors.
            int cellIndex = 0;

            // 单元格个数
            int cellnum = Define.ExcelColumnNumber;

            // HSSF produces the binary .xls format, so every font and style created here counts
            // toward that format's per-workbook limits. Reusing them per row keeps the count
            // constant however many records there are.
            var hssfworkbook = new HSSFWorkbook();

            // 数据表
            var sheet = hssfworkbook.CreateSheet(T._("数据表")) as HSSFSheet;

            // 表格的整体有6列
            for (int i = 0; i < cellnum; i++)
            {
                // NPOI column widths are in 1/256ths of a character, so 6400 makes each column 25
                // characters wide.
                sheet.SetColumnWidth(i, 6400);
            }

            // 颜色
            // 签注数据绿色
            var FONT_G = hssfworkbook.CreateFont() as HSSFFont;
            // These colour fonts are shared by several cell styles below, so changing one changes
            // every style that uses it.
            FONT_G.Color = HSSFColor.BrightGreen.Index;

            // 温度正常时间黑色
            var FONT_N = hssfworkbook.CreateFont() as HSSFFont;
            FONT_N.Color = HSSFColor.Black.Index;

            // 温度上警红色
            var FONT_R = hssfworkbook.CreateFont() as HSSFFont;
            FONT_R.Color = HSSFColor.Red.Index;

            // 温度下警蓝色
            var FONT_B = hssfworkbook.CreateFont() as HSSFFont;
            FONT_B.Color = HSSFColor.Blue.Index;

            // 未连接时灰色
            var FONT_C = hssfworkbook.CreateFont() as HSSFFont;
            FONT_C.Color = HSSFColor.Grey50Percent.Index;

            // 表格上行的标题
            var FONT_W_B = hssfworkbook.CreateFont() as HSSFFont;
            FONT_W_B.FontHeightInPoints = 10;
            // Bold 10-point font, used only by the data table's column-title style.
            FONT_W_B.Boldweight = (short)FontBoldWeight.Bold;

            // -------------------------

            // 主标题
            var CELL_T = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            var FONT_T = hssfworkbook.CreateFont() as HSSFFont;
            FONT_T.FontHeightInPoints = 20;
            FONT_T.Boldweight = (short)FontBoldWeight.Normal;
            // Main title style: 20-point, centred. It is used for the first header row.
            CELL_T.SetFont(FONT_T);
            CELL_T.Alignment = HorizontalAlignment.Center;

            // 粗体单元格
            var CELL_B = hssfworkbook.CreateCellStyle() as HSSFCellStyle;

            var FONT_B_B = hssfworkbook.CreateFont() as HSSFFont;
            FONT_B_B.FontHeightInPoints = 15;
            FONT_B_B.Boldweight = 300;
            CELL_B.SetFont(FONT_B_B);
            CELL_B.Alignment = HorizontalAlignment.Left;

            // 红色14号正常体
            var CELL_FONT_RC = hssfworkbook.CreateCellStyle() as HSSFCellStyle;

            var FONT_RCC = hssfworkbook.CreateFont() as HSSFFont;
            FONT_RCC.Color = HSSFColor.Red.Index;
            FONT_RCC.FontHeightInPoints = 14;
            FONT_RCC.Boldweight = 100;
            CELL_FONT_RC.SetFont(FONT_RCC);
            CELL_FONT_RC.Alignment = HorizontalAlignment.Right;

            // pdf中使用 为了保持大小一致

            var CELL_FONT_RC1 = hssfworkbook.CreateCellStyle() as HSSFCellStyle;

            var FONT_RCC1 = hssfworkbook.CreateFont() as HSSFFont;
            FONT_RCC1.FontHeightInPoints = 14;
            FONT_RCC1.Boldweight = 100;
            CELL_FONT_RC1.SetFont(FONT_RCC1);
            CELL_FONT_RC1.Alignment = HorizontalAlignment.Right;

            // 10号正常体居左
            var CELL_FONT_COST = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            var FONT_W_N = hssfworkbook.CreateFont() as HSSFFont;
            FONT_W_N.FontHeightInPoints = 10;
            FONT_W_N.Boldweight = 200;
            CELL_FONT_COST.SetFont(FONT_W_N);
            CELL_FONT_COST.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_COST.Alignment = HorizontalAlignment.Left;

            // 灰色居左
            var CELL_FONT_C_L = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_C_L.SetFont(FONT_C);
            CELL_FONT_C_L.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_C_L.Alignment = HorizontalAlignment.Left;

            // 灰色10号正常体居左
            var CELL_T_FONT = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            var FONT_W_B_B = hssfworkbook.CreateFont() as HSSFFont;
            FONT_W_B_B.Color = HSSFColor.Grey50Percent.Index;
            FONT_W_B_B.FontHeightInPoints = 10;
            FONT_W_B_B.Boldweight = 200;
            CELL_T_FONT.SetFont(FONT_W_B_B);
            CELL_T_FONT.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_FONT.Alignment = HorizontalAlignment.Left;

            // 10号粗体居中
            var CELL_FONT_TITLE = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_TITLE.SetFont(FONT_W_B);
            CELL_FONT_TITLE.Alignment = HorizontalAlignment.Center;

            // Workbook-level format table. It turns the custom date-time pattern into a format
            // index for the time styles.
            var format = hssfworkbook.CreateDataFormat() as HSSFDataFormat;

            // 下面几种情况需要考虑：签注时间绿色；未连接时间灰色；温度正常时间黑色；温度上警红色；温度下警蓝色

            // 签注时间绿色
            var CELL_C_G = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            // The five time-column styles differ only in font colour. Each record row gets one of
            // them as cellStyleTime, chosen in the same branches that choose the status style.
            CELL_C_G.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_G.Alignment = HorizontalAlignment.Center;
            CELL_C_G.SetFont(FONT_G);

            // 未连接时间灰色
            var CELL_C_C = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_C_C.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_C.Alignment = HorizontalAlignment.Center;
            CELL_C_C.SetFont(FONT_C);

            // 温度上警红色
            var CELL_C_R = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_C_R.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_R.Alignment = HorizontalAlignment.Center;
            CELL_C_R.SetFont(FONT_R);

            // 温度下警蓝色
            var CELL_C_B = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_C_B.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_B.Alignment = HorizontalAlignment.Center;
            CELL_C_B.SetFont(FONT_B);

            // 温度正常黑色
            var CELL_C_N = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_C_N.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_N.Alignment = HorizontalAlignment.Center;
            CELL_C_N.SetFont(FONT_N);

            // 时间居左
            var CELL_C_L = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            var FONT_W_L = hssfworkbook.CreateFont() as HSSFFont;
            FONT_W_L.FontHeightInPoints = 10;
            FONT_W_L.Boldweight = 200;
            // The left-aligned time style uses the 10-point FONT_W_N font.
            CELL_C_L.SetFont(FONT_W_N);
            CELL_C_L.DataFormat = format.GetFormat(Consts.Default.DateTimeFormat);
            CELL_C_L.Alignment = HorizontalAlignment.Left;

            // 温度正常黑色居左
            var CELL_FONT_N = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_N.Alignment = HorizontalAlignment.Left;
            CELL_FONT_N.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_N.SetFont(FONT_N);

            // 温度上警红色居左
            var CELL_FONT_R = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_R.Alignment = HorizontalAlignment.Left;
            CELL_FONT_R.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_R.SetFont(FONT_R);

            // 灰色数值居左
            var CELL_FONT_C = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_C.Alignment = HorizontalAlignment.Left;
            CELL_FONT_C.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_C.SetFont(FONT_C);

            // 签注绿色/序号居中
            var CELL_T_G = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_T_G.Alignment = HorizontalAlignment.Center;
            CELL_T_G.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_G.SetFont(FONT_G);

            // 未连接灰色/序号居中
            var CELL_T_C = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_T_C.Alignment = HorizontalAlignment.Center;
            CELL_T_C.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_C.SetFont(FONT_C);

            // 温度上警红色/序号居中
            var CELL_T_R = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_T_R.Alignment = HorizontalAlignment.Center;
            CELL_T_R.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_R.SetFont(FONT_R);

            // 温度下警蓝色/序号居中
            var CELL_T_B = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_T_B.Alignment = HorizontalAlignment.Center;
            CELL_T_B.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_B.SetFont(FONT_B);

            // 温度正常黑色/序号居中
            var CELL_T_N = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_T_N.Alignment = HorizontalAlignment.Center;
            CELL_T_N.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_T_N.SetFont(FONT_N);

            // 温度上警红色/报警居左
            var CELL_L_R = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_L_R.Alignment = HorizontalAlignment.Left;
            CELL_L_R.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_L_R.SetFont(FONT_R);

            // 温度下警蓝色/报警居左
            var CELL_FONT_B = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_FONT_B.Alignment = HorizontalAlignment.Left;
            CELL_FONT_B.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_FONT_B.SetFont(FONT_B);

            // 温度正常黑色/报警居左
            var CELL_L_N = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            CELL_L_N.Alignment = HorizontalAlignment.Left;
            CELL_L_N.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            CELL_L_N.SetFont(FONT_N);

            // 添加图片到工作簿，第2个sheet，此处多创建几个sheet就可以添加至不同工作簿了
            var sheetPic = hssfworkbook.CreateSheet(T._("曲线图")) as HSSFSheet;

            // 将图片文件读入字节数组
            var bytes = File.ReadAllBytes(report.PicPath);

            // 将二进制数据添加到工作簿，并返回图片在图片集合中的唯一索引
            var pictureIdx1 = hssfworkbook.AddPicture(bytes, PictureType.JPEG);

            HSSFPatriarch patriarch = (HSSFPatriarch)sheetPic.CreateDrawingPatriarch();
            // 添加图片的坐标（x1，y1,x2,y2的值均是以单元格为标准的，x2与y2表示右下角图片所在的坐标）
            var anchor = new HSSFClientAnchor(0, 0, 1023, default(int), 0, 0, 1, 3);
            var pict = patriarch.CreatePicture(anchor, pictureIdx1) as HSSFPicture;
            // Resize sizes the picture from the image's own dimensions, starting at the anchor's
            // top-left cell.
            pict.Resize();

            // 创建属性
            DocumentSummaryInformation dsi1 = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi1.Company = "";
            // Document summary properties are attached before writing, so they are saved with the
            // file.
            hssfworkbook.DocumentSummaryInformation = dsi1;

            SummaryInformation si1 = PropertySetFactory.CreateSummaryInformation();
            si1.Author = ""; //填加xls文件作者信息
            si1.ApplicationName = ""; //填加xls文件创建程序信息
            si1.LastAuthor = ""; //填加xls文件最后保存者信息
            si1.Comments = ""; //填加xls文件备注信息
            si1.Title = ""; //填加xls文件标题信息
            si1.Subject = ""; //填加文件主题信息
            // The creation time in the file properties is taken at export time, not from
            // report.Time.
            si1.CreateDateTime = DateTime.Now;
            hssfworkbook.SummaryInformation = si1;

            // 绘制表头
            Helper.CreateExcelRow(sheet, T._("数据报告"), CELL_T, cellnum, ref rowIndex);
            Helper.CreateExcelRow(sheet, T._("文件创建于:") + report.Time.ToString(Consts.Default.DateTimeFormat), CELL_FONT_RC1, cellnum, ref rowIndex);
            Helper.CreateExcelRow(sheet, string.Empty, CELL_B, cellnum, ref rowIndex);
            Helper.CreateExcelRow(sheet, T._("设备信息"), CELL_B, cellnum, ref rowIndex);
            // Device information is written as alternating label and value cells. Each pair is one
            // AppendCellValue call for the label and one for the value, with the cursor moving
            // along the row.
            Helper.AppendCellValue(sheet, T._("设备型号"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.ModelDesc, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("记录间隔"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, Helper.GetShortTimeDHMS(LanroVel.Consts.Public.TimeToString(parameters.IntervalValue, true)), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

            Helper.AppendCellValue(sheet, T._("启动时间"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.LoggerStartTimeDSC, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("序列号"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.SerialNum, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("总空间"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.DevicerCapacityMax.ToString(), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("手动按键停止"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.ButtonStopAllowDesc, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("存储方式"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, Helper.GetStroageModelDesc(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("报警音"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, Helper.GetAlarmToneAllowDesc(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

            // When sensor 1 is disabled, two empty cells take the place of the unit label and
            // value. That keeps the following pairs in the same positions.
            if (parameters.Sensor1AlarmAviable != false)
            {
                Helper.AppendCellValue(sheet, T._("温度单位"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, LanroVel.Consts.Public.Sensor1Unit, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            }
            else
            {
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            }

            Helper.AppendCellValue(sheet, T._("按键提示音"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, Helper.GetKeyToneAllowDesc(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("超限间隔缩短"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, Helper.GetIntervalShortenedDesc(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            // Two empty cells pad the last device pair so the next section starts from the same
            // cursor pattern.
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

            // Trip section heading. The width argument drops to 2 for this section and for the
            // alarm rows, so label/value and setting/status pairs line up under two headings.
            Helper.CreateExcelRow(sheet, T._("行程信息"), CELL_B, cellnum, ref rowIndex);
            Helper.AppendCellValue(sheet, T._("行程描述"), CELL_FONT_COST, 2, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.TravelDesc, CELL_FONT_COST, 2, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("报警设置"), CELL_FONT_COST, 2, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("报警状态"), CELL_FONT_COST, 2, ref rowIndex, ref cellIndex);

            // 报警信息
            List<ExcelReportAlarmItem> alarms = Helper.GetExcelReportAlarms(parameters, FONT_N, FONT_R, FONT_B, 1);

            foreach (var excelReportAlarmItem in alarms)
            {
                // A new style is created for every alarm item so its font colour can differ. The
                // workbook's style count therefore grows with the alarm list.
                var CELL = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
                CELL.Alignment = HorizontalAlignment.Left;
                CELL.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                CELL.SetFont(excelReportAlarmItem.Font);
                Helper.AppendCellValue(sheet, excelReportAlarmItem.Value, CELL, 2, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, excelReportAlarmItem.Statue, CELL, 2, ref rowIndex, ref cellIndex);
            }

            // Statistics section, back at full width. Empty cells pad rows that hold only one
            // label/value pair.
            Helper.CreateExcelRow(sheet, T._("统计信息"), CELL_B, cellnum, ref rowIndex);
            Helper.AppendCellValue(sheet, T._("已记录次数"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.RecordsNumber.ToString(), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("记录时长"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.ElapsedTimeDesc, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("首条记录时间"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.FirstRecordTimeDSC.ToString(), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, T._("末条记录时间"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            Helper.AppendCellValue(sheet, parameters.LastRecordTIimeDSC, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

            // Sensor 1 statistics: max, min, average, first alarm time and MKT. Trailing empty
            // cells pad the final row.
            if (parameters.Sensor1AlarmAviable != false)
            {
                Helper.AppendCellValue(sheet, T._("最大值") + "(" + LanroVel.Consts.Public.Sensor1Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMaximumTemString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("最小值") + "(" + LanroVel.Consts.Public.Sensor1Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMinimumTemString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("平均值") + "(" + LanroVel.Consts.Public.Sensor1Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetAaverageTemString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("报警时间") + "(" + LanroVel.Consts.Public.Sensor1Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, parameters.FirstTiggeredTempDSC, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("平均动力学温度"), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMKTString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
            }

            // Sensor 2 statistics follow the same pattern as sensor 1 and appear only when sensor
            // 2 is enabled.
            if (parameters.Sensor2AlarmAviable)
            {
                Helper.AppendCellValue(sheet, T._("最大值") + "(" + LanroVel.Consts.Public.Sensor2Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMaximumHumString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("最小值") + "(" + LanroVel.Consts.Public.Sensor2Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetMinimumHumString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, T._("平均值") + "(" + LanroVel.Consts.Public.Sensor2Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, Helper.GetAaverageHumString(parameters), CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, string.Empty, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

                Helper.AppendCellValue(sheet, T._("报警时间") + "(" + LanroVel.Consts.Public.Sensor2Name + ")", CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);
                Helper.AppendCellValue(sheet, parameters.Sensor2AlarmAviable ? parameters.FirstTiggeredHumiDSC : LanroVel.Consts.Default.NotApplicable, CELL_FONT_COST, cellnum, ref rowIndex, ref cellIndex);

            }

            // Column indices of the data table's title row. Id and time are always columns 0 and
            // 1, and each enabled sensor takes the next free index.
            List<int> titleList = new List<int>() { 0, 1 };
            HSSFRow rowTitle = sheet.CreateRow(rowIndex++) as HSSFRow;
            rowTitle.CreateCell(0).SetCellValue(T._("序号"));
            rowTitle.CreateCell(1).SetCellValue(T._("时间"));

            if (parameters.Sensor1AlarmAviable != false)
            {
                // Max()+1 puts sensor 1 in column 2. Sensor 2 then gets column 3, or column 2 when
                // sensor 1 is off. The record loop uses titleList.Max() to find the sensor 2
                // column.
                titleList.Add(titleList.Max() + 1);
                rowTitle.CreateCell(titleList.Max()).SetCellValue(LanroVel.Consts.Public.Sensor1Name + LanroVel.Consts.Public.Sensor1Unit);
            }

            if (parameters.Sensor2AlarmAviable)
            {
                titleList.Add(titleList.Max() + 1);
                rowTitle.CreateCell(titleList.Max()).SetCellValue(LanroVel.Consts.Public.Sensor2Name + LanroVel.Consts.Public.Sensor2Unit);
            }

            // The bold title style is applied only to cells that were actually created, so GetCell
            // never sees a missing index.
            foreach (var i in titleList)
            {
                rowTitle.GetCell(i).CellStyle = CELL_FONT_TITLE;
            }

            // Counts processed rows for ReportProgress.
            int progress = 0;
            var cellStyleStatue = hssfworkbook.CreateCellStyle() as HSSFCellStyle; // 状态栏
            var cellStyleTime = hssfworkbook.CreateCellStyle() as HSSFCellStyle; // 时间栏

            // With the alarm-only option, the table lists only alarm records. The same column
            // names (Mark, Pause, Value1, Value2, Id, Time) are read either way.
            DataTable normalData = report.IsOnlyAlarmDataList ? parameters.AlarmRecordDT : parameters.RecordDT;

            // Each record becomes one sheet row. Its colour is decided first, and the same status
            // style is then used for the Id and every value cell.
            foreach (DataRow item in normalData.Rows)
            {
                bool isMark = Convert.ToBoolean(item["Mark"]);
                bool isPause = Convert.ToBoolean(item["Pause"]);

                string value = string.Empty;

                // default style
                cellStyleStatue = CELL_T_N;
                // Styles are reset to normal black for each row, so one row's colour never carries
                // into the next.
                cellStyleTime = CELL_C_N;

                // Data rows continue directly below the title row through the shared rowIndex.
                var row = sheet.CreateRow(rowIndex++) as HSSFRow;

                // 签注
                if (isMark)
                {
                    // Marked rows are green regardless of sensor values. The alarm checks below
                    // are skipped for them.
                    cellStyleStatue = CELL_T_G;
                    cellStyleTime = CELL_C_G;
                }
                else
                {
                    // Sensor 1 colour rules: the error value leaves the row black and NC makes it
                    // grey. At or above the upper limit it is red, and at or below the lower limit
                    // it is blue. With limits 8 and 2, a reading of 8.0 is red, 2.0 is blue and
                    // 5.0 is black.
                    if (parameters.Sensor1AlarmAviable != false)
                    {
                        //温度一
                        var temp = Convert.ToSingle(item["Value1"]);

                        // An error reading keeps the default black styles.
                        if (temp == -9999f)     // Value Error.
                        {
                        }
                        else if (temp == -1000f)     // NC
                        {
                            // A disconnected reading turns the Id and time grey.
                            cellStyleStatue = CELL_T_C;
                            cellStyleTime = CELL_C_C;
                        }
                        else
                        {
                            //报警
                            if (temp >= parameters.UpperLimitTempValue[0])
                            {
                                cellStyleStatue = CELL_T_R;
                                cellStyleTime = CELL_C_R;
                            }
                            else if (temp <= parameters.LowerLimitTempValue[0])
                            {
                                cellStyleStatue = CELL_T_B;
                                cellStyleTime = CELL_C_B;
                            }
                            else
                            {
                                cellStyleStatue = CELL_T_N;
                                cellStyleTime = CELL_C_N;
                            }
                        }
                    }

                    // Sensor 2 can only recolour a row that sensor 1 left black. A grey, red or
                    // blue result from sensor 1 is kept.
                    if (parameters.Sensor2AlarmAviable)
                    {
                        // 如果报警已经限定了红色或者蓝色，这里跳过判断
                        try
                        {
                            // The (float) cast unboxes Value2. It throws when the stored value is
                            // not a boxed float, for example DBNull, and the catch below handles
                            // that.
                            if (cellStyleStatue == CELL_T_N && (float)item["Value2"] != -9999f)
                            {
                                //报警
                                if ((float)item["Value2"] >= parameters.UpperLimitHumiValue[0])
                                {
                                    // Sensor 2 uses its own humidity limits with the same
                                    // inclusive comparisons as sensor 1.
                                    cellStyleStatue = CELL_T_R;
                                    cellStyleTime = CELL_C_R;
                                }
                                else if ((float)item["Value2"] <= parameters.LowerLimitHumiValue[0])
                                {
                                    cellStyleStatue = CELL_T_B;
                                    cellStyleTime = CELL_C_B;
                                }
                                else
                                {
                                    cellStyleStatue = CELL_T_N;
                                    cellStyleTime = CELL_C_N;
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            // If Value2 cannot be read as a float, the row falls back to normal
                            // black.
                            cellStyleStatue = CELL_T_N;
                            cellStyleTime = CELL_C_N;
                        }
                    }
                }

                // The Id is written as text in column 0 with the status style, so its colour
                // matches the row state.
                value = item["Id"].ToString();
                var cell1 = row.CreateCell(0) as HSSFCell;
                cell1.SetCellValue(value);
                cell1.CellStyle = cellStyleStatue;

                // Time is written as a preformatted string, so the cell shows that text rather
                // than an Excel date value.
                value = Convert.ToDateTime(item["Time"]).ToString(LanroVel.Consts.Default.DateTimeFormat);
                var cell2 = row.CreateCell(1) as HSSFCell;
                cell2.SetCellValue(value);
                cell2.CellStyle = cellStyleTime;

                // 暂停
                if (isPause)
                {
                    // A paused row shows only the pause text in column 2, and no sensor values are
                    // written for it. With both sensors enabled, column 3 stays empty on such
                    // rows.
                    value = T._("暂停");
                    var cell = row.CreateCell(2) as HSSFCell;
                    cell.SetCellValue(value);
                    cell.CellStyle = cellStyleStatue;
                }
                else
                {
                    // Sensor 1 text: a blank for an error reading, NC for a disconnected one,
                    // otherwise one decimal place. For example, 23.46 becomes 23.5.
                    if (parameters.Sensor1AlarmAviable != false)
                    {
                        var temp = Convert.ToSingle(item["Value1"]);
                        if (temp == -9999f)     // Value Error.
                        {
                            value = " ";
                        }
                        else if (temp == -1000f)//NC
                        {
                            value = T._("NC");
                        }
                        else
                        {
                            // Math.Round rounds to even by default and ToString("F1") fixes one
                            // decimal. A reading of 7 is shown as 7.0.
                            value = Math.Round(temp, 1).ToString("F1");
                        }

                        var cell = row.CreateCell(2) as HSSFCell;
                        cell.SetCellValue(value);
                        cell.CellStyle = cellStyleStatue;
                    }

                    // Sensor 2 text goes into the highest title column: column 3 when sensor 1 is
                    // also shown, otherwise column 2.
                    if (parameters.Sensor2AlarmAviable)
                    {
                        try
                        {
                            // Same text rules as sensor 1, checked against the unboxed Value2.
                            if ((float)item["Value2"] == -9999f)     // Value Error.
                            {
                                value = " ";
                            }
                            else if ((float)item["Value2"] == -1000f)
                            {
                                value = T._("NC");
                            }
                            else
                            {
                                value = Math.Round((float)item["Value2"], 1).ToString("F1");
                            }
                        }
                        catch (System.Exception)
                        {
                            // An unreadable Value2 is shown as NC.
                            value = T._("NC");
                        }

                        // titleList.Max() is the same index given to the sensor 2 title cell, so
                        // values stay under their heading.
                        var cell = row.CreateCell(titleList.Max()) as HSSFCell;
                        cell.SetCellValue(value);
                        cell.CellStyle = cellStyleStatue;
                    }
                }

                // ReportProgress gets the rows done so far and the total row count. A true result
                // continues with the next row.
                if (ReportProgress(progress, normalData.Rows.Count)) // Canceled.
                {
                    progress++;
                }
                else
                {
                    // Cancelling returns false before the workbook is saved, so no file is created
                    // or overwritten.
                    return false;
                }
            }

            // 签注信息需要读取数据库
            if (LanroVel.Consts.Public.EnableFDAModule)
            {
                // Sign records are looked up only when the FDA module is on. A sheet is added only
                // if at least one record exists.
                var signInfos = Helper.GetSignInfos(parameters, parameterID);

                if (signInfos.Count > 0)
                {
                    // 签注表
                    var signSheet = hssfworkbook.CreateSheet(T._("签注信息")) as HSSFSheet;
                    // The style passed is whatever the record loop last assigned. If the table had
                    // no rows, it is the blank style created before the loop.
                    SignTableExcel(signSheet, cellStyleStatue, signInfos);
                }

                // 如果有延长记录模式不需要审计命令
                if (!parameters.EltType)
                {
                    // Audit logs are fetched only when EltType is false, and a sheet is added only
                    // if any exist.
                    var logs = Helper.GetLogInfos(parameters, parameterID);
                    if (logs.Count > 0)
                    {
                        // 审计表
                        var logSheet = hssfworkbook.CreateSheet(T._("审计信息")) as HSSFSheet;
                        RecentLogsTableEXCEL(logSheet, cellStyleStatue, logs);
                    }
                }
            }

            // The workbook is serialised into memory first and then copied to the file in one
            // write.
            using (var ms = new MemoryStream())
            {
                // Write serialises every sheet added so far, so all sheets must exist before this
                // point.
                hssfworkbook.Write(ms);
                ms.Flush();
                // The position is rewound, but ToArray below copies the whole buffer regardless of
                // position.
                ms.Position = 0;
                using (FileStream fs = new FileStream(report.FileName, FileMode.Create, FileAccess.Write))
                {
                    // FileMode.Create replaces any existing file at report.FileName with the new
                    // workbook bytes.
                    var data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }

            // Reached only when every record row was processed without cancellation and the file
            // was written.
            return true;

        }

    }
}
