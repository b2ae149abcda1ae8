using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using iTextSharp.text;

namespace LanroVel.Report
{
    [Serializable]
    public partial class Export
    {
        /// <summary>
        /// Background runner for the export; only the Export(int) constructor creates it, so DoWork
        /// and CancelWork need an instance built that way, while ReportProgress treats a null
        /// Worker as "keep going".
        /// </summary>
        private BackgroundWorker Worker { get; set; }
        /// <summary>
        /// Kept by DoWork because ExportWorkerCompleted gets no report argument and needs Type and
        /// FileName from here.
        /// </summary>
        private Report ReportItem;
        /// <summary>
        /// Set by the Export(int) constructor or by the public ExportToPdf(int, Report) overload
        /// before a synchronous export.
        /// </summary>
        private int parameterID;
        //导出结果
        private bool ExportResult { get; set; }
        //用户取消操作
        private bool IsCancel { get; set; }

        //导出结果通知
        public event Action<EReportType, bool> EResult;
        //导出进度
        public event Action<int, int, string> EProgressChanged;

        /// <summary>
        /// Raised on the worker thread with the target file name just before the format-specific
        /// export starts.
        /// </summary>
        public event Action<string> Run;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Export()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parameterID">配置记录索引(ID)</param>
        public Export(int parameterID)
        {
            // The Export(int) constructor wires the worker; an instance from the parameterless
            // constructor has no Worker.
            this.parameterID = parameterID;
            Worker = new BackgroundWorker();

            // Both flags are required: BackgroundWorker.ReportProgress throws when reporting is
            // off, and CancelAsync throws when cancellation is unsupported.
            Worker.WorkerReportsProgress = true;
            Worker.WorkerSupportsCancellation = true;
            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
            // posted back to the thread that called RunWorkerAsync when it has a synchronization
            // context, such as the WinForms UI thread.
            Worker.DoWork += DoExporWork;
            Worker.ProgressChanged += ProgressChanged;
            Worker.RunWorkerCompleted += ExportWorkerCompleted;
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        public void DoWork(Report report)
        {
            // Clears a cancel left over from a previous run; otherwise the first ReportProgress
            // check would abort the new export at once.
            IsCancel = false;
            // Stored before starting so the completion handler can read it; RunWorkerAsync throws
            // if the worker is still busy with an earlier export.
            ReportItem = report;
            Worker.RunWorkerAsync(report);
        }

        /// <summary>
        /// Cancellation is cooperative: the export stops only when it next reaches a ReportProgress
        /// check, which then returns false.
        /// </summary>
        public void CancelWork()
        {
            IsCancel = true;
            ExportResult = false;
            Worker.CancelAsync();
        }

        /// <summary>
        /// Subscribers are told the result first, with the type and the ExportResult the worker
        /// left; only afterwards is a cancelled run's file deleted.
        /// </summary>
        void ExportWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (EResult != null)
            {
                EResult(ReportItem.Type, ExportResult);
            }

            // Any error while deleting the file is swallowed, so a locked or missing file does not
            // break completion.
            try
            {
                if (e.Cancelled)
                {
                    if (File.Exists(ReportItem.FileName))
                    {
                        File.Delete(ReportItem.FileName);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// ProgressPercentage here carries the processed count rather than a percentage, and
        /// UserState carries the total. For example, ReportProgress(300, 1250) arrives as
        /// EProgressChanged(300, 1250, "").
        /// </summary>
        void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (EProgressChanged != null)
            {
                EProgressChanged(e.ProgressPercentage, Convert.ToInt32(e.UserState), "");
            }
        }

        /// <summary>
        /// Returns false to tell the caller to stop the export, and true to continue. Without a
        /// worker (synchronous export), it always continues.
        /// </summary>
        private bool ReportProgress(int progress, int total)
        {
            // Every call is logged with a millisecond timestamp, including the calls that are not
            // forwarded as progress.
            Console.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}  ReportProgress: {1} / {2}", DateTime.Now, progress, total));
            if (Worker == null || !Worker.WorkerReportsProgress)
            {
                return true;
            }

            // A cancel from either CancelAsync or CancelWork marks the export failed before the
            // caller stops.
            if (Worker.CancellationPending || IsCancel)
            {
                ExportResult = false;
                return false;
            }

            // Only multiples of 100 are forwarded, which limits cross-thread progress events. For
            // example, 250 is skipped and 300 is sent.
            if (progress % 100 == 0)
            {
                Worker.ReportProgress(progress, total);
            }

            return true;
        }

        /// <summary>
        /// 后台导出数据
        /// </summary>
        private void DoExporWork(object sender, DoWorkEventArgs e)
        {
            // Every exception is caught here, so RunWorkerCompleted sees no Error. A failure shows
            // only as ExportResult being false.
            try
            {
                Report report = (Report)e.Argument;
                if (Run != null)
                {
                    // Invoked on the worker thread, so a UI handler must marshal back itself.
                    Run(report.FileName);
                }

                // The report type picks the writer, and its bool result becomes ExportResult,
                // which the completion handler reports.
                if (report.Type == EReportType.PDF)
                {
                    ExportResult = ExportToPdf(report);
                }
                else if (report.Type == EReportType.Excel)
                {
                    ExportResult = ExportToExcel(report);
                }
                else if (report.Type == EReportType.TXT)
                {
                    ExportResult = ExportToTxt(report);
                }
                else
                {
                    // RunWorkerCompleted reports the failure.
                    ExportResult = false;
                }
            }
            catch (Exception ex)
            {
                // Any unexpected failure in a format writer is reported the same way as an
                // unsupported type.
                ExportResult = false;
            }
        }

        /// <summary>
        /// 导出PDF报告
        /// </summary>
        /// <param name="parameterID"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public bool ExportToPdf(int parameterID, Report report)
        {
            // Stores the ID, then runs the export on the caller's thread without the
            // BackgroundWorker; progress checks then always continue.
            this.parameterID = parameterID;
            return ExportToPdf(report);
        }

        /// <summary>
        /// The first parameter set decides the layout. An empty Parameters list throws here, the
        /// catch below handles it, and the method returns false.
        /// </summary>
        private bool ExportToPdf(Report report)
        {
            try
            {
                Models.Parameters param = report.Parameters[0];
                // Drawing and saving the curves for all parameter sets must succeed first; if it
                // fails, no PDF is written.
                if (!Consts.Public.drawCurveAndSave(report.Parameters))
                {
                    return false;
                }

                Models.USBParameters usbparam = param as Models.USBParameters;
                // USB parameters that are not converted from COM get the USB layout. Converted
                // ones, and any non-USB parameter type, go to the COM layout.
                if (usbparam != null && !usbparam.IsConvertCOMToUSB())
                    return ExportPdfSingleUsb(report);
                else
                    return ExportPdfSingleCom(report);
            }
            catch (Exception ex)
            {
                // Errors are logged with the full stack text and reported as a failed export.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes the whole USB PDF report. It sets up fonts for the current language, opens an
        /// encrypted A4 document, then adds the header images and the device, trip, configuration,
        /// alarm and statistics tables. After those come the curve image, the record-data pages
        /// and, when enabled, the compliance pages. It returns true only after the document is
        /// closed normally.
        /// </summary>
        private bool ExportPdfSingleUsb(Report report)
        {
            Models.USBParameters param = report.Parameters[0] as Models.USBParameters;

            // A font shipped under the application's Resource\Fonts folder is preferred; if that
            // file is missing, the same file name in the system fonts folder is used.
            string strFontFilePath = System.IO.Path.Combine(Application.StartupPath, "Resource", "Fonts", "simhei.ttf");
            string fontFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            string SimHeiSysPath = fontFilePath + "\\simhei.ttf";
            fontFilePath = System.IO.File.Exists(strFontFilePath) ? strFontFilePath : SimHeiSysPath;

            // Chinese (simplified or traditional) keeps the embedded-font settings below; every
            // other language switches to FontFactory Arial fonts.
            bool isZh = T.CurrLang == "zh" || T.CurrLang == "zh-TW";
            string BlankText = @" ";
            FileStream pdfStream = null;
            try
            {
                //声明字体(解决中文不能显示问题)
                iTextSharp.text.pdf.BaseFont baseFont;

                try
                {
                    // IDENTITY_H encoding lets the chosen font show CJK glyphs. NOT_EMBEDDED keeps
                    // the font out of the file, so readers must supply it.
                    switch (T.CurrLang)
                    {
                        case "zh"://中文-简体
                            baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontFilePath, iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                            break;
                        case "zh-TW"://中文-繁体
                            // Traditional Chinese replaces the path chosen above with the font
                            // returned by FontUtil.
                            fontFilePath = LanroVel.Utils.FontUtil.GetFontZhTW();
                            baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontFilePath, iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                            break;
                        default:// 英文
                            // For other languages the font is requested by name rather than by
                            // file path.
                            baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(@"Arial", iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // If the font cannot be created, it falls back to built-in Helvetica with
                    // CP1252, which cannot show CJK text, and the export continues.
                    baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.CP1252, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                    logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                }

                //设置字体
                iTextSharp.text.Font FontDesc = new iTextSharp.text.Font(baseFont, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);//标题
                // Header cells and value cells use the same style here; the non-Chinese branch
                // below makes the header cells bold.
                iTextSharp.text.Font CellFont = new iTextSharp.text.Font(baseFont, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);//单元格标题
                iTextSharp.text.Font CellValue = new iTextSharp.text.Font(baseFont, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);//单元格值
                iTextSharp.text.Font CellRedValue = new iTextSharp.text.Font(baseFont, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);//单元格值
                iTextSharp.text.Font CellBlueValue = new iTextSharp.text.Font(baseFont, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Blue);//单元格值
                iTextSharp.text.Font ValueFont = new iTextSharp.text.Font(baseFont, 5.5F, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);//一般文字

                #region 签名字体
                // Mark-event entries use these fonts; Helper.GetMarkFont picks between them and
                // the plain value font for each entry.
                iTextSharp.text.Font SignFontSmallBlueBold = iTextSharp.text.FontFactory.GetFont(@"Arial", 7F, iTextSharp.text.Font.BOLD, new iTextSharp.text.BaseColor(0, 184, 46));
                iTextSharp.text.Font SignFontNormalBlack = iTextSharp.text.FontFactory.GetFont(@"Arial", 8F, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);

                if (!isZh)
                {
                    // In non-Chinese reports every font comes from FontFactory Arial, so baseFont
                    // is used only by the header event and the helper tables that receive it.
                    FontDesc = iTextSharp.text.FontFactory.GetFont(@"Arial", 10F, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                    CellFont = iTextSharp.text.FontFactory.GetFont(@"Arial", 8F, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                    CellValue = iTextSharp.text.FontFactory.GetFont(@"Arial", 8F, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                    CellRedValue = iTextSharp.text.FontFactory.GetFont(@"Arial", 8F, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);
                    CellBlueValue = iTextSharp.text.FontFactory.GetFont(@"Arial", 8F, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Blue);//单元格值

                    SignFontSmallBlueBold = iTextSharp.text.FontFactory.GetFont(@"Arial", 6F, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(34, 139, 34));
                    ValueFont = iTextSharp.text.FontFactory.GetFont(@"Arial", 5F, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                }
                #endregion

                //创建文档及默认属性：文档纸张设置为A4,顶部、底部距边缘设置为65像素
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 10 + 55, 10 + 55);

                //创建实例，设置输出路径
                iTextSharp.text.pdf.PdfWriter PDFWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, pdfStream = new FileStream(report.FileName, FileMode.Create));

                // The PdfWriter above creates or overwrites the target file. pdfStream is assigned
                // inline so the catch block can release it if a later step throws.
                if (param.IsPasswordSet())
                {
                    byte[] userpassword = System.Text.ASCIIEncoding.ASCII.GetBytes(param.Password);
                    // The user password is converted as ASCII, so any non-ASCII character becomes
                    // '?'. Readers must enter it to open the file, and Define.PermPassword is the
                    // owner password.
                    PDFWriter.SetEncryption(userpassword, Define.PermPassword, iTextSharp.text.pdf.PdfWriter.ALLOW_PRINTING | iTextSharp.text.pdf.PdfWriter.ALLOW_COPY, iTextSharp.text.pdf.PdfWriter.ENCRYPTION_AES_256);
                }
                else
                {
                    // With no user password the file opens freely, but it is still AES-256
                    // encrypted and limited to printing and copying unless opened with the owner
                    // password.
                    PDFWriter.SetEncryption(null, Define.PermPassword, iTextSharp.text.pdf.PdfWriter.ALLOW_PRINTING | iTextSharp.text.pdf.PdfWriter.ALLOW_COPY, iTextSharp.text.pdf.PdfWriter.ENCRYPTION_AES_256);
                }


                //打开
                doc.Open();
                // Creator metadata is set after Open, together with the page event, so every page
                // gets the header and footer.
                doc.AddCreator(Consts.Segment.AppVerName);

                //页眉和页脚
                PDFWriter.PageEvent = new HeaderEvent(baseFont, param.SerialNum + "_" + param.TravelNum, param.RecordDT, Consts.Segment.WebsiteUrl);
                // tpl is static, so it is shared by all HeaderEvent instances and replaced on each
                // export. Concurrent exports would overwrite each other's template.
                HeaderEvent.tpl = PDFWriter.DirectContent.CreateTemplate(100, 300);


                //信息图片
                Image ResultLeftTag = Image.GetInstance(Application.StartupPath + "\\Resource\\alarm.png");
                // Status 1 shows the alarm badge and any other value shows the OK badge; the alarm
                // image loaded just above is discarded in both cases.
                if (param.DeviceAlarmStatusValue == 1)
                    ResultLeftTag = Image.GetInstance(Application.StartupPath + "\\Resource\\alarm.png");
                else
                    ResultLeftTag = Image.GetInstance(Application.StartupPath + "\\Resource\\ok.png");
                // Images are scaled to 37% of their native size before being placed.
                ResultLeftTag.ScalePercent(37f);

                // The page is A4 with zero side margins and 65-point top and bottom margins.
                // doc.Left is 0, so px is 55, and doc.Top is 842 - 65 = 777, so the badge sits at
                // y = 769.
                float px = doc.Left + 55 + doc.LeftMargin;
                float py = doc.Top - 8;
                ResultLeftTag.SetAbsolutePosition(px, py);
                doc.Add(ResultLeftTag);

                Image ResultRightTag;
                ResultRightTag = Image.GetInstance(Application.StartupPath + "\\Images\\Icons\\Logo.png");
                ResultRightTag.ScalePercent(15f);
                // doc.Right is 595, so the logo's left edge is at x = 430. It sits at y = 785,
                // inside the top margin, above where the tables flow.
                px = doc.Right - 165;
                py = doc.Top + 8;
                ResultRightTag.SetAbsolutePosition(px, py);
                doc.Add(ResultRightTag);

                //凑空行
                doc.Add(Helper.BlankTable(25));

                //导出表格1：设备信息(4列4行)
                iTextSharp.text.pdf.PdfPTable pdfTable1 = new iTextSharp.text.pdf.PdfPTable(4);
                // The widths are relative, giving 20/30/20/30 percent of the table width to label,
                // value, label and value.
                pdfTable1.SetWidths(new int[] { 20, 30, 20, 30 });

                //增加默认页眉（纵向合并多个单元格)
                Helper.SetPdfPTableTitle(pdfTable1, T._("设备信息"), FontDesc, 4);

                // Labels and values alternate, two pairs per row, so cells must be added in pairs
                // and in this order.
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(T._("设备型号") + ":", CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(param.ModelDesc, CellValue));

                pdfTable1.AddCell(new iTextSharp.text.Paragraph(T._("探头类型") + ":", CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(Helper.GetSensorType(param, 0), CellValue));

                pdfTable1.AddCell(new iTextSharp.text.Paragraph(T._("序列号") + ":", CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(param.SerialNum, CellValue));

                pdfTable1.AddCell(new iTextSharp.text.Paragraph(T._("固件版本号") + ":", CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(param.FirmwareVersionDesc, CellValue));

                pdfTable1.AddCell(new iTextSharp.text.Paragraph(T._("配置编码") + ":", CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(Helper.GetCfgCodeDesc(param), CellValue));

                // The sixth pair pads the third row to four cells; PdfPTable does not render an
                // incomplete final row.
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(BlankText, CellFont));
                pdfTable1.AddCell(new iTextSharp.text.Paragraph(BlankText, CellValue));

                doc.Add(pdfTable1);
                doc.Add(Helper.BlankTable(10));

                //导出表格2：行程信息(4列)
                //----------------------------

                //上一行表头
                Dictionary<string, int> pdfTable2Title1 = new Dictionary<string, int>
                {
                    { T._("行程信息"), 2 },
                    { T._("标记事件"), 2 }
                };

                // Mark entries are fetched for 12 slots; the code below reads indexes 0 and 1
                // directly, so the list must hold at least two entries.
                List<string> markdatas = Helper.GetMarkRecordList(param, 12);

                iTextSharp.text.pdf.PdfPTable pdfTable2 = new iTextSharp.text.pdf.PdfPTable(4);
                pdfTable2.SetWidths(new int[] { 20, 30, 25, 25 });
                // The dictionary gives each header its column span, so "trip info" and "mark
                // events" each cover two of the four columns.
                Helper.SetPdfPTableTitles(pdfTable2, pdfTable2Title1, FontDesc);

                pdfTable2.AddCell(new iTextSharp.text.Paragraph(T._("行程编码") + ":", CellFont));
                pdfTable2.AddCell(new iTextSharp.text.Paragraph(param.TravelNum, CellValue));
                // The first two mark entries complete the row that the trip number starts.
                pdfTable2.AddCell(new iTextSharp.text.Paragraph(markdatas[0], Helper.GetMarkFont(markdatas[0], CellValue, SignFontSmallBlueBold)));
                pdfTable2.AddCell(new iTextSharp.text.Paragraph(markdatas[1], Helper.GetMarkFont(markdatas[1], CellValue, SignFontSmallBlueBold)));

                // The description label and value each span 5 rows, filling the left two columns.
                // The next mark entries then fill the right two columns, two per row. With 12
                // entries, the remaining 10 fill those 5 rows exactly.
                pdfTable2.DefaultCell.Rowspan = 5;
                pdfTable2.AddCell(new iTextSharp.text.Paragraph(T._("行程描述") + ":", CellFont));
                pdfTable2.AddCell(new iTextSharp.text.Paragraph(param.TravelDesc, CellValue));
                // Reset so that the mark cells added below, and any later cells, take a single
                // row.
                pdfTable2.DefaultCell.Rowspan = 1;

                // Entries from index 2 fill the right-hand columns next to the spanned
                // description.
                for (int i = 2; i < markdatas.Count; i++)
                {
                    pdfTable2.AddCell(new iTextSharp.text.Paragraph(markdatas[i], Helper.GetMarkFont(markdatas[i], CellValue, SignFontSmallBlueBold)));
                }

                doc.Add(pdfTable2);
                doc.Add(Helper.BlankTable(5));

                //导出表格3：配置信息(4列4行)
                iTextSharp.text.pdf.PdfPTable pdfTable3 = new iTextSharp.text.pdf.PdfPTable(4);
                // The configuration table uses the same two-pairs-per-row layout; six pairs give
                // three full rows.
                pdfTable3.SetWidths(new int[] { 20, 30, 20, 30 });

                //增加默认页眉（纵向合并多个单元格)
                Helper.SetPdfPTableTitle(pdfTable3, T._("配置信息"), FontDesc, 4);

                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("开启模式") + ":", CellFont));
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(param.StartModelDesc, CellValue));

                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("记录间隔") + ":", CellFont));
                // The interval value is converted to a string and then shortened by the helper for
                // display.
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(Helper.GetShortTimeDHMS(Consts.Public.IntervalTimeToString(param.IntervalValue)), CellValue));

                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("开启延时") + ":", CellFont));
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(Helper.GetShortTimeDHM(param.DelayTimeDSC), CellValue));

                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("循环记录") + ":", CellFont));
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(param.AllowCycleDesc, CellValue));


                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("时区") + ":", CellFont));
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(param.TimeZoneDesc, CellValue));

                pdfTable3.AddCell(new iTextSharp.text.Paragraph(T._("停止模式") + ":", CellFont));
                pdfTable3.AddCell(new iTextSharp.text.Paragraph(param.StopModeSetDesc, CellValue));

                doc.Add(pdfTable3);
                doc.Add(Helper.BlankTable(10));

                //导出表格4：报警阈值(6列)
                //----------------------------

                var alarmTableTitles = new List<string>
                {
                    T._("报警阈值"), T._("报警延迟"), T._("报警类型"), T._("超限时长"), T._("超限次数"), T._("报警状态")
                };

                // Six columns: the threshold value plus five alarm details per row, with the
                // header row added from the list in order.
                iTextSharp.text.pdf.PdfPTable pdfTable4 = new iTextSharp.text.pdf.PdfPTable(6);
                pdfTable4.SetWidths(new int[] { 19, 17, 17, 17, 15, 15 });
                Helper.SetPdfPTableTitles(pdfTable4, alarmTableTitles, FontDesc, 0);


                // One item is built per alarm row for sensor 0, using baseFont for its text.
                List<PdfReportAlarmItem> alarmTable = Helper.GetPdfReportAlarms(param, 0, baseFont);

                // Every data cell gets a fixed 12-point height, so long text does not grow the
                // row.
                pdfTable4.DefaultCell.FixedHeight = 12f;
                foreach (PdfReportAlarmItem item in alarmTable)
                {
                    // Alignment is set again for each row because the previous row left
                    // DefaultCell centered.
                    pdfTable4.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    pdfTable4.AddCell(item.Value);

                    // The remaining five cells of the row are centered.
                    pdfTable4.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                    pdfTable4.AddCell(item.Delay);
                    pdfTable4.AddCell(item.Type);
                    pdfTable4.AddCell(item.TotalTime);
                    pdfTable4.AddCell(item.Times);
                    pdfTable4.AddCell(item.Statue);
                }

                doc.Add(pdfTable4);
                doc.Add(Helper.BlankTable(10));

                //导出表格5：统计信息(4列5行)
                iTextSharp.text.pdf.PdfPTable pdfTable5 = new iTextSharp.text.pdf.PdfPTable(4);
                // Statistics use the same four-column label/value layout; the four fixed pairs
                // fill four rows.
                pdfTable5.SetWidths(new int[] { 20, 30, 20, 30 });

                //增加默认页眉（纵向合并多个单元格)
                Helper.SetPdfPTableTitle(pdfTable5, T._("统计信息"), FontDesc, 4);

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("最大值") + ":", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(Helper.GetMaximumValueString(param), CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("首条记录时间") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(param.FirstRecordTimeDSC, CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("最小值") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(Helper.GetMinimumValueString(param), CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("末条记录时间") + ": ", CellFont));
                // The last record time and the actual stop mode share one cell, for example "time
                // (mode)".
                Paragraph tmpLastRecordTime = new Paragraph("");
                tmpLastRecordTime.Add(new Chunk(param.LastRecordTIimeDSC, CellValue));
                tmpLastRecordTime.Add(new Chunk("  (" + param.StopModeActualDesc + ")", CellValue));
                pdfTable5.AddCell(tmpLastRecordTime);


                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("平均值") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(Helper.GetAaverageValueString(param), CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("记录时长") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(Helper.GetShortTimeDHMS(param.ElapsedTimeDesc), CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("平均动力学温度") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(Helper.GetMKTString(param), CellValue));

                pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("记录条数") + ": ", CellFont));
                pdfTable5.AddCell(new iTextSharp.text.Paragraph(param.RecordsNumber.ToString(), CellValue));

                // Suffixes are used only when both sensors have alarms. They are the first
                // character of each sensor name in parentheses, so a name starting with "T" gives
                // "(T)". A name must not be empty, or Substring throws.
                string sensor1Suffix = "", sensor2Suffix = "";
                if (param.Sensor1AlarmAviable != false)
                {
                    if (param.Sensor2AlarmAviable)
                    {
                        sensor1Suffix = "(" + Consts.Public.Sensor1Name.Substring(0, 1) + ")";
                        sensor2Suffix = "(" + Consts.Public.Sensor2Name.Substring(0, 1) + ")";
                    }
                }

                // Each sensor block takes two rows: the alarm time pair plus one two-column cell
                // complete the first row, and the other two two-column cells complete the second.
                if (param.Sensor1AlarmAviable != false)
                {
                    pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("报警时间") + sensor1Suffix + ": ", CellFont));
                    pdfTable5.AddCell(new iTextSharp.text.Paragraph(param.FirstTiggeredTempDSC, CellValue));

                    // From here cells span two columns. The setting stays on DefaultCell, so the
                    // next block must reset it.
                    pdfTable5.DefaultCell.Colspan = 2;
                    Paragraph overlimitTmp = new Paragraph("");
                    overlimitTmp.Add(new Chunk(T._("超上限数据点数") + sensor1Suffix + ":  ", CellFont));
                    overlimitTmp.Add(new Chunk(param.OverLimitPointsTemp.ToString(), CellValue));
                    pdfTable5.AddCell(overlimitTmp);

                    Paragraph reasonTmp = new Paragraph("");
                    reasonTmp.Add(new Chunk(T._("合理数据点数") + sensor1Suffix + ":  ", CellFont));
                    reasonTmp.Add(new Chunk(param.ReasonablePointsTemp.ToString(), CellValue));
                    pdfTable5.AddCell(reasonTmp);

                    Paragraph lowerlimitTmp = new Paragraph("");
                    lowerlimitTmp.Add(new Chunk(T._("超下限数据点数") + sensor1Suffix + ":  ", CellFont));
                    lowerlimitTmp.Add(new Chunk(param.LowerLimitPointsTemp.ToString(), CellValue));
                    pdfTable5.AddCell(lowerlimitTmp);
                }


                // Sensor 2 is shown independently of sensor 1, so a single-sensor report can show
                // either block alone.
                if (param.Sensor2AlarmAviable)
                {
                    // Restores single-column cells after the sensor 1 block left Colspan at 2, so
                    // the label and value fit side by side.
                    pdfTable5.DefaultCell.Colspan = 1;
                    pdfTable5.AddCell(new iTextSharp.text.Paragraph(T._("报警时间") + sensor2Suffix + ": ", CellFont));
                    pdfTable5.AddCell(new iTextSharp.text.Paragraph(param.FirstTiggeredHumiDSC, CellValue));

                    // The three counts again take two columns each, giving the same two-row shape
                    // as sensor 1.
                    pdfTable5.DefaultCell.Colspan = 2;
                    Paragraph overlimitTmp = new Paragraph("");
                    overlimitTmp.Add(new Chunk(T._("超上限数据点数") + sensor2Suffix + ":  ", CellFont));
                    overlimitTmp.Add(new Chunk(param.OverLimitPointsHumi.ToString(), CellValue));
                    pdfTable5.AddCell(overlimitTmp);

                    Paragraph reasonTmp = new Paragraph("");
                    reasonTmp.Add(new Chunk(T._("合理数据点数") + sensor2Suffix + ":  ", CellFont));
                    reasonTmp.Add(new Chunk(param.ReasonablePointsHumi.ToString(), CellValue));
                    pdfTable5.AddCell(reasonTmp);

                    Paragraph lowerlimitTmp = new Paragraph("");
                    lowerlimitTmp.Add(new Chunk(T._("超下限数据点数") + sensor2Suffix + ":  ", CellFont));
                    lowerlimitTmp.Add(new Chunk(param.LowerLimitPointsHumi.ToString(), CellValue));
                    pdfTable5.AddCell(lowerlimitTmp);
                }

                // The statistics table is added only after both optional sensor blocks, so all its
                // rows appear together.
                doc.Add(pdfTable5);
                doc.Add(Helper.BlankTable(10));

                //表格6：曲线图片
                Image curveImage = Image.GetInstance(report.PicPath);

                // A one-column, borderless table centers the curve image loaded from
                // report.PicPath.
                iTextSharp.text.pdf.PdfPTable pdfTable6 = new iTextSharp.text.pdf.PdfPTable(1);
                pdfTable6.DefaultCell.Border = Rectangle.NO_BORDER;
                pdfTable6.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                pdfTable6.AddCell(curveImage);
                doc.Add(pdfTable6);

                //表格7：记录数据
                int chunkCount, remainder;
                // Splits the read records into chunks of 100000 rows each and rounds up. For
                // example, 250000 records gives chunkCount=2 with remainder=50000, so there are 3 chunks.
                // Zero records gives no chunk pages.
                chunkCount = Math.DivRem(param.RecordsNumberRead, Define.MaxReortDataCount, out remainder);
                if (remainder > 0)
                {
                    chunkCount++;
                }

                // Each chunk is rendered as a separate data table that starts on a new page.
                for (int i = 0; i < chunkCount; i++)
                {
                    // The start offset advances by one MaxReortDataCount plus one PdfColumnNumber
                    // × PdfPageRowNumber block per chunk. For example, chunk 2 starts at 2 ×
                    // MaxReortDataCount + 2 × PdfColumnNumber × PdfPageRowNumber.
                    int startIndex = i * Define.MaxReortDataCount + i * Define.PdfColumnNumber * Define.PdfPageRowNumber;
                    iTextSharp.text.pdf.PdfPTable tableData =
                        DataTablePDF(param, ValueFont, startIndex, report.IsOnlyAlarmDataList);
                    // A null table stops the export: the document is closed and the method returns
                    // false.
                    if (tableData == null)
                    {
                        doc.Close();
                        PDFWriter.Dispose();
                        return false;
                    }
                    // A new page is started before each chunk, so record data never shares a page
                    // with the summary tables.
                    doc.NewPage();
                    doc.Add(tableData);
                    // The reference is dropped so the finished chunk's table can be collected
                    // before the next one is built.
                    tableData = null;
                }

                //表格8：合规总结表格
                if (Consts.Public.EnableFDAModule)
                {
                    // The compliance pages are added only when the FDA module is enabled; the
                    // signature table gets its own page.
                    iTextSharp.text.pdf.PdfPTable FDASignTable = SignTablePdf(baseFont, param);
                    doc.NewPage();
                    doc.Add(FDASignTable);

                    //表格9：近期记录
                    if (!param.EltType)
                    {
                        // The recent-logs page is added only when EltType is false.
                        iTextSharp.text.pdf.PdfPTable FDAData = RecentLogsTablePDF(baseFont, param);
                        doc.NewPage();
                        doc.Add(FDAData);
                    }
                }

                //关闭文档
                doc.Close();
                // The writer is disposed only after the document is closed, which finishes the
                // PDF.
                PDFWriter.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // Failures after the file is opened are logged and reported as false; the partly
                // written file stays on disk.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                // The half-written file is released, so it is not left locked.
                pdfStream?.Dispose();
                return false;
            }
        }
    }
}
