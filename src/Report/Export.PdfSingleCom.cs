/*
 * Builds one encrypted A4 PDF report for a single trip from the first entry of report.Parameters,
 * and returns whether it succeeded. A font is chosen by UI language first, and then the page
 * header, status icon and logo are set up. Fixed tables for device, trip, configuration, alarm
 * thresholds and statistics follow, then the curve image, then data-list tables in groups, each on
 * a new page. Optional signature and log pages come last when the FDA module is on. Failures
 * inside the build are logged and turned into false, and the output stream is released.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Utils;
using Application = System.Windows.Forms.Application;

namespace LanroVel.Report
{
    public partial class Export
    {
        #region PdfSingleCom

        /// <summary>
        ///     单个行程数据信息生成Pdf报表
        /// </summary>
        /// <param name="report">The report.</param>
        /// <returns>报表生成状态：true-成功，false-失败</returns>
        internal bool ExportPdfSingleCom(Report report)
        {
            // Only the first Parameters entry is read. This line runs before the try, so an empty
            // list throws to the caller instead of returning false.
            Parameters info = report.Parameters[0];
            //字体常量
            string fontOfSimhei1 = Path.Combine(Application.StartupPath, "Resource", "Fonts", "simhei.ttf");
            // Fallback path in the Windows fonts folder. It is not checked for existence; if it is
            // missing, font creation fails and the Helvetica branch below is used.
            string fontOfSimhei2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                "simhei.ttf");
            string simhei = File.Exists(fontOfSimhei1) ? fontOfSimhei1 : fontOfSimhei2; //优先使用内嵌的黑体字

            // isZh later decides whether the CJK-capable base font or FontFactory Arial is used
            // for body text.
            var isZh = T.CurrLang == "zh" || T.CurrLang == "zh-TW"; //是否是简体中文或繁体中文
            string empty = " ";
            FileStream pdfStream = null;
            try
            {
                #region 定义字体

                // baseFont is used by the page header and the alarm and sign helpers in every
                // language, so it must be set on every path.
                BaseFont baseFont;
                try
                {
                    if (T.CurrLang == "zh")
                    {
                        // IDENTITY_H with embedding off lets CJK glyphs render without embedding
                        // the font file.
                        baseFont = BaseFont.CreateFont(simhei, BaseFont.IDENTITY_H, false);
                    }
                    else if (T.CurrLang == "zh-TW")
                    {
                        // Traditional Chinese takes its font path from FontUtil, replacing the
                        // simhei path.
                        simhei = FontUtil.GetFontZhTW();
                        baseFont = BaseFont.CreateFont(simhei, BaseFont.IDENTITY_H, false);

                    }
                    else
                    {
                        baseFont = BaseFont.CreateFont("Arial", BaseFont.IDENTITY_H, false);
                    }
                }
                catch (Exception e1)
                {
                    // Any failure to create the language font falls back to built-in Helvetica in
                    // Cp1252. That encoding covers Western European text only, so Chinese labels
                    // would not render from this font. The error is logged, not rethrown.
                    baseFont = BaseFont.CreateFont("Helvetica", "Cp1252", false);
                    logger.Debug(Actions.SYSTEM_EVENT, e1.ToString());
                }

                //数据
                Font font = new Font(baseFont, 10, Font.NORMAL, BaseColor.Black);
                // Six derived fonts share baseFont: 10pt for section titles, 8pt for labels and
                // values, 6pt green, and 5.5pt for the dense data-list rows.
                Font title = new Font(baseFont, 8, Font.NORMAL, BaseColor.Black);
                Font light = new Font(baseFont, 8, Font.NORMAL, BaseColor.Black);
                Font lightRed = new Font(baseFont, 8, Font.NORMAL, BaseColor.Red);
                Font lightBlue = new Font(baseFont, 8, Font.NORMAL, BaseColor.Blue);
                Font lightGreen = new Font(baseFont, 6, Font.NORMAL, new BaseColor(34, 139, 34));
                // timeLgith is only passed to DataTablePDF for the data list.
                Font timeLgith = new Font(baseFont, 5.5f, Font.NORMAL, BaseColor.Black);

                //若不是中文则用自定义的Arial字体
                if (!isZh)
                {
                    // For non-Chinese languages, all seven fonts are replaced by FontFactory
                    // Arial; section titles and labels become bold, and the data-list font drops
                    // to 5pt.
                    font = FontFactory.GetFont("Arial", 10, Font.BOLD, BaseColor.Black);
                    title = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);
                    light = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                    lightRed = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Red);
                    lightBlue = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Blue);
                    lightGreen = FontFactory.GetFont("Arial", 6, Font.NORMAL, new BaseColor(34, 139, 34));
                    timeLgith = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Black);
                }

                #endregion 定义字体

                #region 开始创建

                //创建document对象，使用A4纸张大小
                Document document = new Document(PageSize.A4, 0, 0, 65, 65);
                //生成器、创建对应的文件
                PdfWriter writer = PdfWriter.GetInstance(document, pdfStream = new FileStream(report.FileName, FileMode.Create));
                //加密并打开文档
                writer.SetEncryption(null, Define.PermPassword, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY,
                    PdfWriter.ENCRYPTION_AES_256);

                // Content can only be added after Open; AddCreator sets the creator metadata.
                document.Open();
                document.AddCreator(Segment.AppVerName);
                //添加页头
                writer.PageEvent = new HeaderEvent(baseFont, info.SerialNum + "_" + info.TravelNum, info.RecordDT,
                    Segment.WebsiteUrl);
                // tpl is a static field on HeaderEvent, shared by all instances, so each export
                // overwrites it with a 100x300 template from this writer.
                HeaderEvent.tpl = writer.DirectContent.CreateTemplate(100, 300); //创建模型

                //alarm.png位置
                var stateImage = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\Resource\\alarm.png");
                // Alarm status 1 shows alarm.png; any other value shows ok.png.
                if (info.DeviceAlarmStatusValue == 1)
                    stateImage = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\Resource\\alarm.png");
                else
                    stateImage = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\Resource\\ok.png");
                stateImage.ScalePercent(37);
                // With zero left margin, document.Left and LeftMargin are both 0, so x is 55. A4
                // is 842pt high and Top is 842 - 65 = 777, so the icon sits at y = 769, inside the
                // top margin.
                float x = document.Left + 55 + document.LeftMargin;
                float y = document.Top - 8;
                stateImage.SetAbsolutePosition(x, y);
                document.Add(stateImage);

                //添加公司Logo
                var imageLogo = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\Images\\Icons\\Logo.png");
                imageLogo.ScalePercent(15);
                // A4 is 595pt wide with no right margin, so the logo starts at x = 595 - 165 =
                // 430, and y = 777 + 8 = 785 places it slightly above the status icon.
                x = document.Right - 165;
                y = document.Top + 8;

                imageLogo.SetAbsolutePosition(x, y);
                document.Add(imageLogo);
                // Helper.BlankTable separates sections: 25 before the first table and 10 between
                // later ones.
                document.Add(Helper.BlankTable(25f));

                /** 设备信息 */
                PdfPTable device = new PdfPTable(4);
                // Relative widths 20:30:20:30 give two label/value pairs per row.
                device.SetWidths(new[] { 20, 30, 20, 30 });

                Helper.SetPdfPTableTitle(device, T._("设备信息"), font, 4);
                device.AddCell(new Paragraph(T._("设备型号") + ":", title));
                device.AddCell(new Paragraph(info.ModelDesc, light));
                device.AddCell(new Paragraph(T._("探头类型") + ":", title));
                device.AddCell(new Paragraph(Helper.GetSensorType(info, 1), light));
                device.AddCell(new Paragraph(T._("序列号") + ":", title));
                device.AddCell(new Paragraph(info.SerialNum, light));
                device.AddCell(new Paragraph(T._("固件版本号") + ":", title));
                device.AddCell(new Paragraph(info.FirmwareVersionDesc, light));
                device.AddCell(new Paragraph(T._("总空间") + ":", title));
                device.AddCell(new Paragraph(info.DevicerCapacityMax.ToString(), light));
                // The empty pair brings the cell count to 12, three full rows of four. PdfPTable
                // lays out only complete rows.
                device.AddCell(new Paragraph(empty, title));
                device.AddCell(new Paragraph(empty, light));
                document.Add(device);
                document.Add(Helper.BlankTable(10f));

                /** 行程信息 */
                PdfPTable trip = new PdfPTable(2);
                trip.SetWidths(new[] { 20, 80 });

                Helper.SetPdfPTableTitle(trip, T._("行程信息"), font, 2);
                trip.AddCell(new Paragraph(T._("行程编码") + ":", title));
                // The trip code cell always shows Default.NotApplicable; the value is not read
                // from info.
                trip.AddCell(new Paragraph(Default.NotApplicable, light));
                trip.AddCell(new Paragraph(T._("行程描述") + ":", title));
                trip.AddCell(new Paragraph(info.TravelDesc, light));
                document.Add(trip);
                document.Add(Helper.BlankTable(10f));

                /** 配置信息 */
                PdfPTable config = new PdfPTable(4);
                config.SetWidths(new[] { 20, 30, 20, 30 });

                Helper.SetPdfPTableTitle(config, T._("配置信息"), font, 4);
                config.AddCell(new Paragraph(T._("手动按键停止") + ":", title));
                config.AddCell(new Paragraph(info.ButtonStopAllowDesc, light));

                config.AddCell(new Paragraph(T._("记录间隔") + ":", title));
                // IntervalValue is turned into text by Public.TimeToString and then shortened by
                // Helper.GetShortTimeDHMS.
                config.AddCell(new Paragraph(Helper.GetShortTimeDHMS(Public.TimeToString(info.IntervalValue, true)), light));
                config.AddCell(new Paragraph(T._("按键提示音") + ":", title));
                config.AddCell(new Paragraph(Helper.GetKeyToneAllowDesc(info), light));

                config.AddCell(new Paragraph(T._("超限间隔缩短") + ":", title));
                config.AddCell(new Paragraph(Helper.GetIntervalShortenedDesc(info), light));
                config.AddCell(new Paragraph(T._("报警音") + ":", title));
                config.AddCell(new Paragraph(Helper.GetAlarmToneAllowDesc(info), light));
                config.AddCell(new Paragraph(T._("存储方式") + ":", title));
                config.AddCell(new Paragraph(Helper.GetStroageModelDesc(info), light));
                document.Add(config);
                document.Add(Helper.BlankTable(10f));

                #region 报警值

                /** 报警阈值 */
                var titleAlarmHold = new List<string> { T._("报警阈值"), T._("报警状态") };
                PdfPTable alarm = new PdfPTable(2);
                alarm.SetWidths(new[] { 50, 50 });
                // Both headers are added as single-column titles, one over each half of the table.
                Helper.SetPdfPTableTitles(alarm, titleAlarmHold, font, 1);

                // Alarm rows come from Helper.GetPdfReportAlarms with sensor index 1. Each item
                // supplies a value cell and a status cell, which fill one two-column row.
                List<PdfReportAlarmItem> alarms = Helper.GetPdfReportAlarms(info, 1, baseFont);
                foreach (var temp in alarms)
                {
                    // Sets left alignment on the default cell before each pair is added.
                    alarm.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    alarm.AddCell(temp.Value);
                    alarm.AddCell(temp.Statue);
                }
                document.Add(alarm);
                document.Add(Helper.BlankTable(10f));

                #endregion 报警值

                #region 统计数据

                /** 统计数据 */
                PdfPTable statistics = new PdfPTable(4);
                statistics.SetWidths(new[] { 20, 30, 20, 30 });

                Helper.SetPdfPTableTitle(statistics, T._("统计信息"), font, 4);
                statistics.AddCell(new Paragraph(T._("最大值") + ":", title));
                statistics.AddCell(new Paragraph(Helper.GetMaximumValueString(info), light));
                statistics.AddCell(new Paragraph(T._("首条记录时间") + ": ", title));
                statistics.AddCell(new Paragraph(info.FirstRecordTimeDSC, light));
                statistics.AddCell(new Paragraph(T._("最小值") + ": ", title));
                statistics.AddCell(new Paragraph(Helper.GetMinimumValueString(info), light));
                statistics.AddCell(new Paragraph(T._("末条记录时间") + ": ", title));
                statistics.AddCell(new Paragraph(info.LastRecordTIimeDSC, light));
                statistics.AddCell(new Paragraph(T._("平均值") + ": ", title));
                statistics.AddCell(new Paragraph(Helper.GetAaverageValueString(info), light));
                statistics.AddCell(new Paragraph(T._("记录时长") + ": ", title));
                statistics.AddCell(new Paragraph(Helper.GetShortTimeDHMS(info.ElapsedTimeDesc), light));
                statistics.AddCell(new Paragraph("MKT: ", title));
                statistics.AddCell(new Paragraph(Helper.GetMKTString(info), light));
                statistics.AddCell(new Paragraph(T._("数据点数") + ": ", title));
                statistics.AddCell(new Paragraph(info.RecordDT.Rows.Count.ToString(), light));
                string sensor1Suffix = "";
                string sensor2Suffix = "";
                // Suffixes are added only when both sensors have alarms, to tell their rows apart.
                // A Sensor1Name such as "Temp" gives "(T)". Substring(0, 1) needs a non-empty
                // name.
                if (info.Sensor1AlarmAviable != false && info.Sensor2AlarmAviable)
                {
                    sensor1Suffix = "(" + Public.Sensor1Name.Substring(0, 1) + ")";
                    sensor2Suffix = "(" + Public.Sensor2Name.Substring(0, 1) + ")";
                }

                // The alarm-time pair fills two columns at the default colspan of 1. Colspan then
                // becomes 2, so the over-limit cell completes that row and the reasonable and
                // lower-limit cells share the next row.
                if (info.Sensor1AlarmAviable != false)
                {
                    statistics.AddCell(new Paragraph(T._("报警时间") + sensor1Suffix + ": ", title));
                    statistics.AddCell(new Paragraph(info.FirstTiggeredTempDSC, light));
                    statistics.DefaultCell.Colspan = 2;

                    Paragraph overLimitTemp = new Paragraph(string.Empty);
                    overLimitTemp.Add(new Chunk(T._("超上限数据点数") + sensor1Suffix + ":  ", title));
                    overLimitTemp.Add(new Chunk(info.OverLimitPointsTemp.ToString(), light));
                    statistics.AddCell(overLimitTemp);
                    Paragraph reasonableTemp = new Paragraph(string.Empty);
                    reasonableTemp.Add(new Chunk(T._("合理数据点数") + sensor1Suffix + ":  ", title));
                    reasonableTemp.Add(new Chunk(info.ReasonablePointsTemp.ToString(), light));
                    statistics.AddCell(reasonableTemp);
                    Paragraph lowerLimitTemp = new Paragraph(string.Empty);
                    lowerLimitTemp.Add(new Chunk(T._("超下限数据点数") + sensor1Suffix + ":  ", title));
                    lowerLimitTemp.Add(new Chunk(info.LowerLimitPointsTemp.ToString(), light));
                    statistics.AddCell(lowerLimitTemp);
                }
                if (info.Sensor2AlarmAviable)
                {
                    // Colspan is set back to 1 because the sensor-1 block leaves it at 2. The
                    // sensor-2 alarm-time pair then again takes two single columns before the same
                    // two-wide count cells.
                    statistics.DefaultCell.Colspan = 1;

                    statistics.AddCell(new Paragraph(T._("报警时间") + sensor2Suffix + ": ", title));
                    statistics.AddCell(new Paragraph(info.FirstTiggeredHumiDSC, light));
                    statistics.DefaultCell.Colspan = 2;

                    Paragraph overLimitHumi = new Paragraph(string.Empty);
                    overLimitHumi.Add(new Chunk(T._("超上限数据点数") + sensor2Suffix + ":  ", title));
                    overLimitHumi.Add(new Chunk(info.OverLimitPointsHumi.ToString(), light));
                    statistics.AddCell(overLimitHumi);
                    Paragraph reasonableHumi = new Paragraph(string.Empty);
                    reasonableHumi.Add(new Chunk(T._("合理数据点数") + sensor2Suffix + ":  ", title));
                    reasonableHumi.Add(new Chunk(info.ReasonablePointsHumi.ToString(), light));
                    statistics.AddCell(reasonableHumi);
                    Paragraph lowerLimitHumi = new Paragraph(string.Empty);
                    lowerLimitHumi.Add(new Chunk(T._("超下限数据点数") + sensor2Suffix + ":  ", title));
                    lowerLimitHumi.Add(new Chunk(info.LowerLimitPointsHumi.ToString(), light));
                    statistics.AddCell(lowerLimitHumi);
                }
                // The statistics table is added only after both optional sensor blocks, so their
                // rows stay under the same title.
                document.Add(statistics);
                document.Add(Helper.BlankTable(10f));

                #endregion 统计数据

                // The chart is loaded from report.PicPath and placed in a borderless, centred,
                // one-column table so it is aligned like the other sections.
                iTextSharp.text.Image curveImage = iTextSharp.text.Image.GetInstance(report.PicPath);
                PdfPTable imageTable = new PdfPTable(1);
                imageTable.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                imageTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                imageTable.AddCell(curveImage);
                document.Add(imageTable);



                #region 数据列表

                /**
                 * 根据行程中数据个数生成报表
                 * 每100000条数据为一组
                 */
                int groupCount = Math.DivRem(info.RecordDT.Rows.Count, Define.MaxReortDataCount, out int remainder);

                if (remainder > 0)
                {
                    groupCount++;
                }

                for (int i = 0; i < groupCount; i++)
                {
                    // Group 0 starts at 0. Each later group i starts at i * MaxReortDataCount plus
                    // i * PdfColumnNumber * PdfPageRowNumber, so group 1 begins at
                    // MaxReortDataCount + PdfColumnNumber * PdfPageRowNumber.
                    int start = i * Define.MaxReortDataCount + i * Define.PdfColumnNumber * Define.PdfPageRowNumber;
                    PdfPTable tableOfDataList = DataTablePDF(info,
                        timeLgith,
                        start, report.IsOnlyAlarmDataList);
                    // A null table from DataTablePDF stops the export: the document is closed, the
                    // writer disposed, and false is returned without adding later groups.
                    if (tableOfDataList == null)
                    {
                        document.Close();
                        writer.Dispose();
                        return false;
                    }
                    // Each group begins on its own page.
                    document.NewPage();
                    document.Add(tableOfDataList);
                    // Clearing the reference lets the previous group's table be collected before
                    // the next group is built.
                    tableOfDataList = null;
                }



                #endregion 数据列表

                #region 增加FDA相关模块

                // With the FDA module enabled, the signature table gets its own page. The
                // recent-logs page is added only when info.EltType is false.
                if (Public.EnableFDAModule)
                {
                    PdfPTable tableOfSign = SignTablePdf(baseFont, info);
                    document.NewPage();
                    document.Add(tableOfSign);

                    if (!info.EltType)
                    {
                        PdfPTable tableOfNotes = RecentLogsTablePDF(baseFont, info);
                        document.NewPage();
                        document.Add(tableOfNotes);
                    }
                }

                #endregion

                // Close writes the remaining PDF structure to the stream, so the file is complete
                // only after this call; the writer is disposed afterwards.
                document.Close();
                writer.Dispose();

                return true;
            }
            catch (Exception e1)
            {
                // Any failure during building is logged and reported as false instead of being
                // thrown; the half-written file is released, so it is not left locked.
                logger.Debug(Actions.SYSTEM_EVENT, e1.ToString());
                // Disposing the stream releases the partly written file handle; the file itself
                // stays on disk.
                pdfStream?.Dispose();
                return false;
            }

            #endregion 开始创建
        }

        #endregion
    }
}
