/*
 * Builds a single-device PDF report from the first entry of ListPar, treated as USBParameters. It
 * picks a base font by language and opens an encrypted A4 document. It then fills one ten-column
 * table with device, trip, configuration, alarm and statistics sections and places the chart
 * image. Unless a configuration report is being built, it adds data, signature and log pages.
 * Every cell of spinTable takes the DefaultCell settings current at AddCell time, so Colspan,
 * Rowspan, padding, border and colour are set just before each cell, and each row's colspans must
 * add up to ten. Class-level members isConfigurationReport, parameterID and hasParameterID decide
 * which sections and pages appear, and any exception inside the try block releases the output
 * stream and returns false.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Utils;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

using NGettext;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// 4.0协议PDF报告，存在温度和湿度，且单个USB协议
        /// </summary>
        /// <param name="ListPar">数据</param>
        /// <param name="pdfFile">文件名</param>
        /// <param name="fontPath">字体</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="picPath">图表保存路径</param>
        public bool ExportPdfSingleUsb4Post(List<Parameters> ListPar, string pdfFile, string fontPath, float fontSize, string time, string picPath)
        {
            string fontsDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

            // The font path is built from the system fonts folder given by
            // Environment.SpecialFolder.Fonts, so simhei.ttf is looked up among installed fonts
            // and not in the application folder. The incoming fontPath value is replaced here, and
            // the zh-TW branch below replaces it again with its own path.
            fontPath = Path.Combine(fontsDir, "simhei.ttf");

            // Only the first list entry is read. An empty list throws here, outside the try, so
            // the caller gets that exception. An entry that is not a USBParameters gives null, the
            // first member access inside the try then fails, and the method returns false.
            USBParameters par = ListPar[0] as USBParameters;

            #region 数据定义
            string tem = string.Empty;//临时变量
            BaseFont bfChinese;//定义字体
            string fChinese = string.Empty;//字体名

            // isZh is true for both "zh" and "zh-TW". Later it decides whether the bfChinese-based
            // label and value fonts are swapped for Arial, and which font the statistics values
            // use.
            var isZh = T.CurrLang == "zh" || T.CurrLang == "zh-TW";
            #endregion

            // Declared outside the try so the catch block can reach and dispose the stream when
            // something fails after the file was created. It stays null when the failure comes
            // before the FileStream is opened.
            FileStream pdfStream = null;
            try
            {
                // A4 page with no left or right margin and 65-point top and bottom margins. The
                // top margin leaves the space that the header event and the absolutely placed logo
                // draw into.
                Document document = new Document(PageSize.A4, 0, 0, 65, 65);

                #region 初始化字体等

                // fontName feeds the FontFactory.GetFont calls, and bfChinese feeds the fonts
                // built directly from a BaseFont. Every branch below sets both, so the two font
                // families follow the same language choice.
                string fontName = "Arial";
                try
                {
                    // For "zh" the simhei file is loaded with Identity-H encoding and embedding
                    // switched off (the false argument), and the file path itself becomes fontName
                    // for the FontFactory fonts.
                    if (T.CurrLang == "zh")
                    {
                        bfChinese = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, false);

                        fontName = fontPath;
                    }
                    else if (T.CurrLang == "zh-TW")
                    {
                        // For "zh-TW" the font file comes from FontUtil.GetFontZhTW instead of the
                        // simhei path, and that path also becomes fontName.
                        fontPath = FontUtil.GetFontZhTW();
                        bfChinese = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, false);

                        fontName = fontPath;
                    }
                    else
                    {
                        bfChinese = BaseFont.CreateFont("Arial", BaseFont.IDENTITY_H, false);

                        fontName = "Arial";
                    }
                }
                catch (System.Exception)
                {
                    // Any exception while creating the language font, such as a missing font file,
                    // falls back to the built-in Helvetica with CP1252 encoding so the report can
                    // still be produced. Characters outside that code page will not render with
                    // this font.
                    bfChinese = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

                    fontName = "Arial";
                }

                // Fonts made through FontFactory with fontName or "Arial" do not depend on
                // bfChinese, and those made with new Font(bfChinese, ...) use the language font
                // chosen above. Colours are RGB triples, for example (155, 155, 155) grey and
                // (255, 0, 0) red.
                iTextSharp.text.Font titleFont = FontFactory.GetFont(fontName, fontSize, 0, new BaseColor(50, 205, 50));
                iTextSharp.text.Font fontTime = FontFactory.GetFont(fontName, 6, 0, new BaseColor(50, 205, 50));
                iTextSharp.text.Font fontDateOl = FontFactory.GetFont(fontName, 6, 0, new BaseColor(155, 155, 155));
                iTextSharp.text.Font spinfontChineseOl = new iTextSharp.text.Font(bfChinese, fontSize, 0, new BaseColor(155, 155, 155));
                iTextSharp.text.Font iTexfontChineseTitle = new iTextSharp.text.Font(bfChinese, 7, 0, new BaseColor(155, 155, 155));
                iTextSharp.text.Font fontWet = FontFactory.GetFont(fontName, 5, 0, new BaseColor(255, 0, 0));
                iTextSharp.text.Font fontChineseHighPar = new iTextSharp.text.Font(bfChinese, fontSize, 0, new BaseColor(255, 0, 0));
                iTextSharp.text.Font spinfontChineseLowPar = new iTextSharp.text.Font(bfChinese, fontSize, 0, new BaseColor(0, 0, 255));
                iTextSharp.text.Font spinfontChinese = new iTextSharp.text.Font(bfChinese, fontSize);
                iTextSharp.text.Font spinfontChinese100 = new iTextSharp.text.Font(bfChinese, 10);
                iTextSharp.text.Font fontChinese100G10 = new iTextSharp.text.Font(bfChinese, 10);
                iTextSharp.text.Font textSmallFontChineseOl = new iTextSharp.text.Font(bfChinese, 8);
                iTextSharp.text.Font spinfontChineseTitle = new iTextSharp.text.Font(bfChinese, 8);
                iTextSharp.text.Font fontChineseMainTitle = new iTextSharp.text.Font(bfChinese, 20, iTextSharp.text.Font.BOLDITALIC);
                iTextSharp.text.Font fontChineseText = new iTextSharp.text.Font(bfChinese, 10);
                iTextSharp.text.Font fontChineseSubTitle1 = new iTextSharp.text.Font(bfChinese, 15);
                iTextSharp.text.Font fontChineseTraceNumber = new iTextSharp.text.Font(bfChinese, 24, 0, new BaseColor(0, 0, 255));
                iTextSharp.text.Font fontConfigInfoItem = new iTextSharp.text.Font(bfChinese, 8, 0, new BaseColor(0, 0, 0));
                iTextSharp.text.Font iTexfontChineseText = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font spinfontChineseOther = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font spinfontChinesetext = new iTextSharp.text.Font(bfChinese, 8, 0, BaseColor.Black);
                iTextSharp.text.Font spinfontChinese10 = new iTextSharp.text.Font(bfChinese, 10);
                // spinfontChineseMore1 starts as the same Font object as spinfontChinese10 and
                // serves as the section-heading font. In non-Chinese mode it is reassigned below
                // to a separate bold Arial font, so spinfontChinese10 itself is left unchanged.
                iTextSharp.text.Font spinfontChineseMore1 = spinfontChinese10;
                iTextSharp.text.Font TextFontChinese = new iTextSharp.text.Font(bfChinese, 9);
                iTextSharp.text.Font normalTextFont = new iTextSharp.text.Font(bfChinese, 8);
                iTextSharp.text.Font FontChinesWText = new iTextSharp.text.Font(bfChinese, 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font iTexfontRED8 = new iTextSharp.text.Font(bfChinese, 8, 0, BaseColor.Red);
                iTextSharp.text.Font spinfontChineseReabnable = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font spinfontChineseText = FontFactory.GetFont("Arial", 8, 0, BaseColor.Black);
                iTextSharp.text.Font spinfontChineseOtherGrey = FontFactory.GetFont("Arial", 6, iTextSharp.text.Font.BOLD, new BaseColor(0, 184, 46));
                iTextSharp.text.Font iTexfontChineseText9 = FontFactory.GetFont("Arial", 7, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font iTexfontRED8Bold = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Red);
                // In non-Chinese mode the label, value and alarm fonts switch to Arial, with bold
                // or normal weight set per role. For example textSmallFontChineseOl becomes bold
                // 8-point Arial for field labels, and iTexfontRED8Bold becomes normal-weight red
                // Arial, so alarm values are red but not bold in that mode.
                if (!isZh)//非中文环境
                {
                    spinfontChineseMore1 = FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    textSmallFontChineseOl = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    spinfontChineseOther = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    spinfontChinesetext = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    TextFontChinese = FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    normalTextFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    spinfontChineseReabnable = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    iTexfontRED8 = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Red);
                    iTexfontRED8Bold = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, BaseColor.Red);
                }

                // A single space used as the content of blank cells and full-width spacer rows
                // throughout the table.
                string spaceStr = " ";

                #endregion

                #region pdf设置
                // The chart image is loaded before the output file is opened. An unreadable
                // picPath therefore throws while pdfStream is still null, and no file is created
                // or truncated.
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(picPath);

                // FileMode.Create overwrites an existing file of the same name. The stream is
                // assigned inside the call so the catch block can dispose it when a later step
                // fails.
                PdfWriter writer = PdfWriter.GetInstance(document, pdfStream = new FileStream(pdfFile, FileMode.Create));
                // SetEncryption must run before document.Open, because iText accepts encryption
                // settings only while the document is not yet open. With a password set, its ASCII
                // bytes become the user password needed to open the file; otherwise the user
                // password is null and the file opens without one. Both branches use
                // Report.Define.PermPassword as owner password, grant only printing and use
                // AES-256.
                if (par.IsPasswordSet())
                {
                    var userPassword = System.Text.Encoding.ASCII.GetBytes(par.Password);
                    writer.SetEncryption(userPassword, Report.Define.PermPassword, PdfWriter.ALLOW_PRINTING, PdfWriter.ENCRYPTION_AES_256);
                }
                else
                {
                    writer.SetEncryption(null, Report.Define.PermPassword, PdfWriter.ALLOW_PRINTING, PdfWriter.ENCRYPTION_AES_256);
                }
                document.Open();
                // Metadata is taken from the device: the title text from T._, the author from
                // ModelDesc, the keywords from DeviceTime in Default.DateTimeFormat, and the
                // creator from Segment.AppVerName.
                document.AddTitle(T._("数据报告"));
                document.AddAuthor(par.ModelDesc);
                document.AddKeywords(par.DeviceTime.ToString(Default.DateTimeFormat));
                document.AddCreator(Segment.AppVerName);

                

                // JalnoDor products print their own website in the header instead of the default
                // URL.
                string website = Public.url;
                if (par.isJalnoDorProduct())
                {
                    website = Public.JalnoDorWebsiteURL;
                }

                // The header event receives the base font, a title made as SerialNum + "_" +
                // TravelNum (serial A12 and trip 7 give "A12_7"), the record time, the chosen
                // website and the serial number. It is attached before any content is added, so it
                // also covers the first page.
                writer.PageEvent = new HeaderEvent(bfChinese, par.SerialNum + "_" + par.TravelNum, par.RecordDT, website, par.SerialNum);
                // HeaderEvent.tpl is set through the type name, so each export overwrites the 100
                // x 300 template that every HeaderEvent sees. It needs writer.DirectContent and so
                // can only come after PdfWriter.GetInstance.
                HeaderEvent.tpl = writer.DirectContent.CreateTemplate(100F, 300F);
                #endregion
                #region 独立表格设计
                // Main report grid with ten columns of equal relative width 10, that is 10% each.
                // Labels take 2 columns and values 3, so a normal line holds two label/value pairs
                // (2 + 3 + 2 + 3 = 10). A colspan miscount shifts every later cell into the wrong
                // column.
                PdfPTable spinTable = new PdfPTable(10);
                spinTable.DefaultCell.Border = 0;
                spinTable.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });

                // Two padding values alternate: spinSpacing (2 pt) for headings and spacer rows,
                // and minspace (1 pt) for the dense label/value rows.
                float spinSpacing = 2;
                float minspace = 1;
                spinTable.DefaultCell.Padding = spinSpacing;

                PdfPTable spinSubTable1 = new PdfPTable(10);

                spinSubTable1.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });
                spinSubTable1.DefaultCell.Border = 0;
                spinSubTable1.DefaultCell.BackgroundColor = BaseColor.Red;

                PdfPTable subTable = new PdfPTable(6);
                subTable.SetWidths(new int[] { 16, 16, 16, 16, 16, 20 });

                #region 报告PDF上的 logo
                int logo_margin_top = 15;
                int logo_margin_right = 0;
                // The logo is read from Images\Icons\Logo.png under the application's start
                // folder. A missing file throws after the output file was created, so the catch
                // block disposes the stream and the method returns false.
                iTextSharp.text.Image spinLogo = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\Images\\Icons\\Logo.png");
                spinLogo.ScalePercent(15f);
                // The position is absolute and measured from the page's lower-left corner, after
                // ScalePercent shrinks the image to 15% of its size. On A4 (595 x 842 pt) with no
                // right margin and a 65-point top margin, document.Right is 595 and document.Top
                // is 777, so the logo's lower-left corner lands at (430, 785), inside the top
                // margin.
                float x_spinLogo = document.Right - 165f;
                float y_spinLogo = document.Top + 8f;
                spinLogo.SetAbsolutePosition(x_spinLogo, y_spinLogo);
                document.Add(spinLogo);
                #endregion

                Paragraph spinPara = new Paragraph("");

                // A 25-point full-width spacer row opens the table. FixedHeight is reset to 0
                // right after so later rows size to their content again.
                spinTable.DefaultCell.Rowspan = 1;
                spinTable.DefaultCell.Colspan = 10;
                spinTable.DefaultCell.FixedHeight = 25f;
                spinTable.AddCell(new Paragraph(spaceStr, fontChineseSubTitle1));

                spinTable.DefaultCell.FixedHeight = 0f;
                // colorD0 is the grey (204, 204, 204) behind every section heading row. Each
                // heading is followed by a reset to white so the content rows below are not
                // shaded.
                BaseColor colorD0 = new BaseColor(204, 204, 204);

                spinTable.DefaultCell.Colspan = 10;
                spinTable.DefaultCell.Border = 0;
                spinTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                spinTable.DefaultCell.BackgroundColor = colorD0;
                // UseAscender and UseDescender with middle alignment centre text by its real glyph
                // height. The trip section turns these off for its four-row description cells and
                // turns them back on afterwards.
                spinTable.DefaultCell.UseAscender = true;
                spinTable.DefaultCell.UseDescender = true;
                spinTable.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                spinTable.AddCell(new Paragraph(T._("设备信息"), spinfontChineseMore1));

                spinTable.DefaultCell.Padding = minspace;
                spinTable.DefaultCell.Border = 0;
                spinTable.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);

                // Device information: four pairs fill two rows (model with probe type, serial
                // number with firmware). The configuration code then opens a third row, which the
                // IsMT2 branch below completes.
                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("设备型号") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.ModelDesc), spinfontChineseOther));

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("探头类型") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // For the temperature model, only Sensor1Name is shown when the type text equals
                // T._("内置") or sensor 2 alarms are unavailable; otherwise both names are joined by
                // " & ". Other models decide on Sensor2AlarmAviable alone. With names A and B and
                // type text X the cell reads "A(X)" or "A & B(X)".
                if (par.ModelValue == Number.MODEL_TEMPERATURE)
                {
                    if (par.SensorTypeTempDesc == T._("内置") || !par.Sensor2AlarmAviable)
                    {
                        spinTable.AddCell(new Paragraph(Public.Sensor1Name + "(" + par.SensorTypeTempDesc + ")", spinfontChinesetext));
                    }
                    else
                    {
                        spinTable.AddCell(new Paragraph(Public.Sensor1Name + " & " + Public.Sensor2Name + "(" + par.SensorTypeTempDesc + ")", spinfontChinesetext));
                    }
                }
                else
                {
                    if (!par.Sensor2AlarmAviable)
                    {
                        spinTable.AddCell(new Paragraph(Public.Sensor1Name + "(" + par.SensorTypeTempDesc + ")", spinfontChinesetext));
                    }
                    else
                    {
                        spinTable.AddCell(new Paragraph(Public.Sensor1Name + " & " + Public.Sensor2Name + "(" + par.SensorTypeTempDesc + ")", spinfontChinesetext));
                    }
                }


                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("序列号") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.SerialNum), spinfontChineseOther));    //序列号

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("固件版本号") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph(par.FirmwareVersionDesc, spinfontChineseOther));

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("配置编码") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // A null or empty configuration code is printed as Default.NotApplicable.
                spinTable.AddCell(new Paragraph((string.IsNullOrEmpty(par.CfgCodeDesc) ? Default.NotApplicable : par.CfgCodeDesc), spinfontChineseOther)); //配置编码

                // When IsMT2 holds, total capacity completes the third row, and battery plus
                // temperature range form a fourth. Otherwise one 5-column empty cell completes the
                // third row so the next section starts on a fresh row.
                if (par.IsMT2())
                {
                    spinTable.DefaultCell.Colspan = 2;
                    spinTable.AddCell(new Paragraph(T._("总空间") + ": ", textSmallFontChineseOl));
                    spinTable.DefaultCell.Colspan = 3;
                    spinTable.AddCell(new Paragraph(par.DevicerCapacityMax.ToString(), spinfontChineseOther));

                    spinTable.DefaultCell.Colspan = 2;
                    spinTable.AddCell(new Paragraph(T._("设备电量") + ": ", textSmallFontChineseOl));
                    spinTable.DefaultCell.Colspan = 3;
                    spinTable.AddCell(new Paragraph(par.BatteryPercent, spinfontChineseOther));

                    spinTable.DefaultCell.Colspan = 2;
                    spinTable.AddCell(new Paragraph(T._("温度范围") + ": ", textSmallFontChineseOl));
                    spinTable.DefaultCell.Colspan = 3;
                    // The range repeats the sensor 1 unit and uses a literal "to": minimum -20,
                    // maximum 60 and unit text u give "-20u to 60u".
                    spinTable.AddCell(new Paragraph(string.Format("{0}{1} to {2}{3}", par.AlarmRangeMinTemp, par.Sensor1TempUnitDesc, par.AlarmRangeMaxTemp, par.Sensor1TempUnitDesc), spinfontChineseOther));
                }
                else
                {
                    spinTable.DefaultCell.Colspan = 5;
                    spinTable.AddCell(new Paragraph("", textSmallFontChineseOl));
                }

                spinTable.DefaultCell.Rowspan = 1;
                spinTable.DefaultCell.Colspan = 10;
                // A 5-point full-width spacer row separates device information from the trip
                // section.
                spinTable.DefaultCell.FixedHeight = 5f;
                spinTable.AddCell(new Paragraph(" ", fontChineseSubTitle1));

                spinTable.DefaultCell.FixedHeight = 0f;
                spinTable.DefaultCell.Padding = spinSpacing;
                // Trip information and mark events share one grey heading row, five columns each,
                // matching the left and right halves of the rows below.
                spinTable.DefaultCell.Colspan = 5;
                spinTable.DefaultCell.Border = 0;
                spinTable.DefaultCell.BackgroundColor = colorD0;
                spinTable.AddCell(new Paragraph(T._("行程信息"), spinfontChineseMore1));
                spinTable.DefaultCell.Colspan = 5;
                spinTable.AddCell(new Paragraph(T._("标记事件"), spinfontChineseMore1));

                spinTable.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
                spinTable.DefaultCell.Padding = minspace;

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("行程编码") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.TravelNum), spinfontChinesetext));    //行程编码

                // Cells 0 to 9 are read below, so the list must hold at least ten entries. Each
                // record is formatted by Report.Helper.GetMarkRecord and blanks pad to ten, so 3
                // records give 3 texts and 7 blanks. With more than ten records the padding loop
                // does not run and only the first ten appear. With none, one "N/A" entry and nine
                // blanks make ten.
                List<Phrase> listMakeEvent = new List<Phrase>();
                if (par.MarkRecord.Count > 0)
                {
                    for (int f = 0; f < par.MarkRecord.Count; f++)
                    {
                        //字体
                        listMakeEvent.Add(new Paragraph(Report.Helper.GetMarkRecord(par, par.MarkRecord[f]), spinfontChineseOtherGrey));
                    }

                    for (int i = 0; i < 10 - par.MarkRecord.Count; i++)//空白
                    {
                        listMakeEvent.Add(new Paragraph(spaceStr, spinfontChineseOtherGrey));
                    }
                }
                else
                {
                    listMakeEvent.Add(new Paragraph(T._("N/A"), iTexfontChineseText9));     //标记事件
                    for (int i = 1; i < 10; i++)
                        listMakeEvent.Add(new Paragraph(spaceStr, spinfontChineseOtherGrey));
                }



                //行程描述
                #region 标记事件 行程描述
                spinTable.DefaultCell.Rowspan = 1;
                // First trip row: the trip code (2 + 3) on the left, then mark events 0 and 1 (3 +
                // 2) on the right.
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(listMakeEvent[0]);  //标记事件01

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(listMakeEvent[1]);  //标记事件02

                //行程描述
                spinTable.DefaultCell.UseAscender = false;
                // The description label (2 columns) and value (3 columns) each span four rows,
                // filling the left half of the next four rows. Glyph-based centring is switched
                // off for these tall cells.
                spinTable.DefaultCell.UseDescender = false;
                spinTable.DefaultCell.VerticalAlignment = Element.ALIGN_UNDEFINED;
                spinTable.DefaultCell.Colspan = 2;
                spinTable.DefaultCell.Rowspan = 4;
                spinTable.AddCell(new Paragraph(T._("行程描述") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.DefaultCell.Rowspan = 4;
                spinTable.AddCell(new Paragraph((par.TravelDesc), spinfontChineseOther));
                #endregion

                // Rowspan must drop back to 1 here; otherwise each mark event would also span four
                // rows and the grid would break. The loop fills the right half of the four
                // description rows with events 2 to 9, alternating colspans 3 and 2 (3 + 2 = 5 per
                // row), so eight events make exactly four rows.
                spinTable.DefaultCell.Rowspan = 1;
                spinTable.DefaultCell.Colspan = 3;
                bool bl = false;

                for (int f = 2; f <= 9; f++)
                {
                    spinTable.DefaultCell.Colspan = bl ? 2 : 3;
                    spinTable.AddCell(listMakeEvent[f]);
                    bl = !bl;
                }

                // Restores the glyph-based vertical centring that was turned off for the
                // description cells.
                spinTable.DefaultCell.UseAscender = true;
                spinTable.DefaultCell.UseDescender = true;
                spinTable.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

                spinTable.DefaultCell.Padding = spinSpacing;

                // Configuration information: three rows of two pairs each (start mode with
                // interval, delay with cyclic recording, time base with stop mode).
                spinTable.DefaultCell.Rowspan = 1;
                spinTable.DefaultCell.Colspan = 10;
                spinTable.DefaultCell.BackgroundColor = colorD0;
                spinTable.AddCell(new Paragraph(T._("配置信息"), spinfontChineseMore1));

                spinTable.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
                spinTable.DefaultCell.Padding = minspace;

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("开启模式") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.StartModelDesc), spinfontChinesetext)); //开启模式

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("记录间隔") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // The interval goes through IntervalTimeToString first and is then shortened by
                // GetShortTimeDHMS. The delay uses the DHM variant directly on its text.
                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(Public.IntervalTimeToString(par.IntervalValue)), spinfontChineseOther));    //记录间隔

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("开启延时") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHM(par.DelayTimeDSC), spinfontChineseOther));    //记录延时

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("循环记录") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.AllowCycleDesc), spinfontChinesetext));    //循环记录

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("时间基础") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph(par.TimeZoneDesc, spinfontChineseOther));       //时区

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("停止模式") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph((par.StopModeSetDesc), spinfontChinesetext));   //停止模式

                // An empty full-width cell closes the configuration block, followed by a
                // full-width spacer row in the 15-point subtitle font.
                spinTable.DefaultCell.Colspan = 10;
                spinTable.AddCell(new Paragraph("", textSmallFontChineseOl));
                spinTable.DefaultCell.Rowspan = 1;
                spinTable.DefaultCell.Colspan = 10;
                spinTable.AddCell(new Paragraph(" ", fontChineseSubTitle1));

                //subTable 报警阈值 报警延迟
                spinTable.DefaultCell.Colspan = 2;
                // Alarm table header: six captions with colspans 2, 2, 2, 2, 1, 1 (total 10). A
                // 1.5-point bottom border and 3.5-point bottom padding underline the captions.
                // Border goes back to 0 afterwards so the alarm rows are drawn without lines.
                spinTable.DefaultCell.BackgroundColor = BaseColor.White;
                spinTable.DefaultCell.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                spinTable.DefaultCell.Padding = spinSpacing;
                spinTable.DefaultCell.PaddingBottom = 3.5f;
                spinTable.DefaultCell.BorderWidth = 1.5f;

                spinTable.AddCell(new Paragraph(T._("报警阈值"), TextFontChinese));
                spinTable.AddCell(new Paragraph(T._("报警延迟"), TextFontChinese));
                
                spinTable.AddCell(new Paragraph(T._("报警类型"), TextFontChinese));
                spinTable.AddCell(new Paragraph(T._("超限时长"), TextFontChinese));
                spinTable.DefaultCell.Colspan = 1;
                spinTable.AddCell(new Paragraph(T._("超限次数"), TextFontChinese));

                spinTable.AddCell(new Paragraph(T._("报警状态"), TextFontChinese));

                spinTable.DefaultCell.Border = 0;
                spinTable.DefaultCell.Colspan = 2;
                spinTable.DefaultCell.Padding = minspace;

                // The status column always shows these fixed English words, not T._ text. "Ok" is
                // used when the status text equals T._("正常"), and "Alarm" otherwise.
                string strOk = "Ok";
                string strAlarm = "Alarm";

                // Number of spaces placed after the comparison word in each threshold cell.
                int spacTem = 4;
                #endregion

                iTextSharp.text.Font statusFont;
                iTextSharp.text.Font spinfontChineseBak;
                iTextSharp.text.Font fontChinese;

                #region 温度
                //开启温度报警
                if (par.AlarmModeTempValue == 2 || par.AlarmModeTempValue == 1)
                {
                    // Alarm modes 1 and 2 print threshold rows. The temperature part always adds
                    // six rows in the order H3, H2, H1, ideal zone, L1, L2. H3, H2 and L2 become
                    // blank rows when their limit equals the unused value from
                    // Public.UnsedUpperSensor1 or UnsedLowerSensor1, while H1 and L1 are always
                    // printed.
                    fontChinese = normalTextFont;
                    spinfontChineseBak = spinfontChineseReabnable;
                    #region 设置高温报警
                    // Index 2 of the upper-temperature arrays feeds H3, index 1 feeds H2 and index
                    // 0 feeds H1. A blank row is five colspan-2 cells (5 x 2 = 10), so the grid
                    // stays aligned whether or not the limit is used.
                    if (par.UpperLimitTempValue[2] == Public.UnsedUpperSensor1(par))
                    {
                        fontChinese = normalTextFont;
                        spinfontChineseBak = spinfontChineseReabnable;

                        spinTable.DefaultCell.Colspan = 2;
                        spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                    }
                    else
                    {
                        if (par.AlarmStatusUpTempDesc[2] == T._("正常"))
                            statusFont = spinfontChinese;
                        else
                            statusFont = fontChineseHighPar;

                        // When the status text differs from T._("正常"), the row switches to the red
                        // fonts. fontChinese styles the comparison word and alarm type, and
                        // spinfontChineseBak styles the label, value, delay, duration, count and
                        // status.
                        if (par.AlarmStatusUpTempDesc[2] == T._("正常"))
                        {
                            fontChinese = normalTextFont;
                            spinfontChineseBak = spinfontChineseReabnable;
                        }
                        else
                        {
                            fontChinese = iTexfontRED8;
                            spinfontChineseBak = iTexfontRED8Bold;
                        }

                        // A filled row is made of threshold (2), alarm delay (2), alarm type (2),
                        // time over limit (2), event count (1) and status (1). The threshold cell
                        // joins three chunks: the "H3: " tag, the comparison word plus four
                        // spaces, then the limit formatted with Default.OneDecimalPoint followed
                        // by Public.Sensor1Unit.
                        spinTable.DefaultCell.Colspan = 2;
                        spinPara = new Paragraph();
                        spinPara.Add(new Chunk(T._("H3: "), spinfontChineseBak));
                        spinPara.Add(new Chunk(T._("高于") + new string(' ', spacTem), fontChinese));
                        spinPara.Add(new Chunk(par.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, spinfontChineseBak));
                        spinTable.AddCell(spinPara); //高于高温报警  报警阈值

                        // Delay and time-over-limit strings are shortened by GetShortTimeDHMS, and
                        // the alarm type passes through AlarmDescFormate before being printed.
                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayUpperTempDesc[2]), spinfontChineseBak));   //报警延迟

                        spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeUpperTempDesc[2]), fontChinese));
                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeUpTempDesc[2]), spinfontChineseBak)); //超限时长
                        spinTable.DefaultCell.Colspan = 1;
                        spinTable.AddCell(new Paragraph(par.AlarmEventUpTemp[2].ToString(), spinfontChineseBak));        //超限次数
                        spinTable.AddCell(new Paragraph(par.AlarmStatusUpTempDesc[2] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态
                    }
                    #endregion

                    #region 设置中温报警
                    // Same layout as H3, reading index 1 of every upper-temperature array; the
                    // blank case keeps fontChinese from the previous row, which blank cells do not
                    // use.
                    if (par.UpperLimitTempValue[1] == Public.UnsedUpperSensor1(par))
                    {
                        spinfontChineseBak = spinfontChineseReabnable;
                        spinTable.DefaultCell.Colspan = 2;
                        spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                    }
                    else
                    {
                        if (par.AlarmStatusUpTempDesc[1] == T._("正常"))
                            statusFont = spinfontChinese;
                        else
                            statusFont = fontChineseHighPar;

                        if (par.AlarmStatusUpTempDesc[1] == T._("正常"))
                        {
                            fontChinese = normalTextFont;
                            spinfontChineseBak = spinfontChineseReabnable;
                        }
                        else
                        {
                            fontChinese = iTexfontRED8;
                            spinfontChineseBak = iTexfontRED8Bold;
                        }

                        spinTable.DefaultCell.Colspan = 2;
                        spinPara = new Paragraph();
                        spinPara.Add(new Chunk(T._("H2: "), spinfontChineseBak));
                        spinPara.Add(new Chunk(T._("高于") + new string(' ', spacTem), fontChinese));
                        spinPara.Add(new Chunk(par.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, spinfontChineseBak));
                        spinTable.AddCell(spinPara); //高于高温报警  报警阈值

                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayUpperTempDesc[1]), spinfontChineseBak));   //报警延迟

                        spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeUpperTempDesc[1]), fontChinese));
                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeUpTempDesc[1]), spinfontChineseBak)); //超限时长
                        spinTable.DefaultCell.Colspan = 1;
                        spinTable.AddCell(new Paragraph(par.AlarmEventUpTemp[1].ToString(), spinfontChineseBak));        //超限次数
                        spinTable.AddCell(new Paragraph(par.AlarmStatusUpTempDesc[1] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态
                    }

                    #endregion

                    #region 设置低温报警
                    // H1 has no unused-limit check, so in alarm modes 1 and 2 its row is always
                    // printed from index 0 of the upper-temperature arrays.
                    statusFont = par.AlarmStatusUpTempDesc[0] == T._("正常") ? spinfontChinese : fontChineseHighPar;

                    if (par.AlarmStatusUpTempDesc[0] == T._("正常"))
                    {
                        fontChinese = normalTextFont;
                        spinfontChineseBak = spinfontChineseReabnable;
                    }
                    else
                    {
                        fontChinese = iTexfontRED8;
                        spinfontChineseBak = iTexfontRED8Bold;
                    }

                    spinTable.DefaultCell.Colspan = 2;
                    spinPara = new Paragraph();
                    spinPara.Add(new Chunk(T._("H1: "), spinfontChineseBak));
                    spinPara.Add(new Chunk(T._("高于") + new string(' ', spacTem), fontChinese));
                    spinPara.Add(new Chunk(par.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, spinfontChineseBak));
                    spinTable.AddCell(spinPara); //高于高温报警  报警阈值

                    spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayUpperTempDesc[0]), spinfontChineseBak));   //报警延迟

                    spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeUpperTempDesc[0]), fontChinese));
                    spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeUpTempDesc[0]), spinfontChineseBak)); //超限时长
                    spinTable.DefaultCell.Colspan = 1;
                    spinTable.AddCell(new Paragraph(par.AlarmEventUpTemp[0].ToString(), spinfontChineseBak));        //超限次数
                    spinTable.AddCell(new Paragraph(par.AlarmStatusUpTempDesc[0] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态





                    // The ideal-zone row sits between the upper and lower limits and is always
                    // drawn in the normal fonts. Its duration comes from GetReasonableTime on the
                    // temperature value.
                    fontChinese = normalTextFont;
                    spinfontChineseBak = spinfontChineseReabnable;

                    spinTable.DefaultCell.Colspan = 2;

                    // The row is five colspan-2 cells, because Colspan stays 2 through the fifth
                    // cell: label, "不限" under the delay column, an empty type cell, the duration,
                    // and one empty cell covering both count and status.
                    spinTable.AddCell(new Paragraph(T._("理想区域") + ":", fontChinese));
                    spinTable.AddCell(new Paragraph(T._("不限"), fontChinese));   //报警延迟
                    spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                    spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(Report.Helper.GetReasonableTime(par.ReasonableTimeTempDSC)), spinfontChineseBak)); //超限时长


                    spinTable.AddCell(new Paragraph("", spinfontChineseBak));        //超限次数

                    if (par.AlarmStatusDownTempDesc[0] == T._("正常"))
                        statusFont = spinfontChinese;
                    else
                        statusFont = spinfontChineseLowPar;

                    // L1 reads index 0 of the lower-temperature arrays and, like H1, has no
                    // unused-limit check.
                    if (par.AlarmStatusDownTempDesc[0] == T._("正常"))
                    {
                        fontChinese = normalTextFont;
                        spinfontChineseBak = spinfontChineseReabnable;
                    }
                    else
                    {
                        fontChinese = iTexfontRED8;
                        spinfontChineseBak = iTexfontRED8Bold;
                    }

                    spinTable.DefaultCell.Colspan = 2;
                    spinPara = new Paragraph();
                    spinPara.Add(new Chunk(T._("L1: "), spinfontChineseBak));
                    spinPara.Add(new Chunk(T._("低于") + new string(' ', spacTem), fontChinese));     //低温报警 低于
                    spinPara.Add(new Chunk(par.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, spinfontChineseBak));
                    spinTable.AddCell(spinPara); //报警阈值

                    spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayLowerTempDesc[0]), spinfontChineseBak));   //报警延迟

                    spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeLowerTempDesc[0]), fontChinese));
                    spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeDownTempDesc[0]), spinfontChineseBak)); //超限时长
                    spinTable.DefaultCell.Colspan = 1;
                    spinTable.AddCell(new Paragraph(par.AlarmEventDownTemp[0].ToString(), spinfontChineseBak));        //超限次数
                    spinTable.AddCell(new Paragraph(par.AlarmStatusDownTempDesc[0] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态

                    // L2 becomes a blank row when LowerLimitTempValue[1] equals
                    // Public.UnsedLowerSensor1(par); otherwise it uses index 1 of the
                    // lower-temperature arrays.
                    if (par.LowerLimitTempValue[1] == Public.UnsedLowerSensor1(par))
                    {
                        spinfontChineseBak = spinfontChineseReabnable;
                        spinTable.DefaultCell.Colspan = 2;
                        spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                        spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                    }
                    else
                    {
                        if (par.AlarmStatusDownTempDesc[1] == T._("正常"))
                            statusFont = spinfontChinese;
                        else
                            statusFont = spinfontChineseLowPar;
                        if (par.AlarmStatusDownTempDesc[1] == T._("正常"))
                        {
                            fontChinese = normalTextFont;
                            spinfontChineseBak = spinfontChineseReabnable;
                        }
                        else
                        {
                            fontChinese = iTexfontRED8;
                            spinfontChineseBak = iTexfontRED8Bold;
                        }

                        spinTable.DefaultCell.Colspan = 2;
                        spinPara = new Paragraph();
                        spinPara.Add(new Chunk(T._("L2: "), spinfontChineseBak));
                        spinPara.Add(new Chunk(T._("低于") + new string(' ', spacTem), fontChinese));     //低温报警 低于
                        spinPara.Add(new Chunk(par.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, spinfontChineseBak));
                        spinTable.AddCell(spinPara); //报警阈值

                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayLowerTempDesc[1]), spinfontChineseBak));   //报警延迟

                        spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeLowerTempDesc[1]), fontChinese));
                        spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeDownTempDesc[1]), spinfontChineseBak)); //超限时长
                        spinTable.DefaultCell.Colspan = 1;
                        spinTable.AddCell(new Paragraph(par.AlarmEventDownTemp[1].ToString(), spinfontChineseBak));        //超限次数
                        spinTable.AddCell(new Paragraph(par.AlarmStatusDownTempDesc[1] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态
                    }
                    #endregion
                    #region 设置湿湿度报警
                    // Humidity rows are added only when sensor 2 alarms are available and the
                    // device is not a temperature model with the T._("内置") type text. In that
                    // excluded case nothing is added here, not even the spacer row.
                    if (par.Sensor2AlarmAviable)
                    {
                        if (par.ModelValue != Number.MODEL_TEMPERATURE || par.SensorTypeTempDesc != T._("内置"))
                        {
                            // HH uses index 0 of the upper-humidity arrays and Public.Sensor2Unit.
                            // A limit equal to Public.UnsedUpperSensor2(par) gives a blank row
                            // instead.
                            if (par.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(par))
                            {
                                spinfontChineseBak = spinfontChineseReabnable;
                                spinTable.DefaultCell.Colspan = 2;
                                spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                            }
                            else
                            {
                                if (par.AlarmStatusUpHumiDesc[0] == T._("正常"))
                                    statusFont = spinfontChinese;
                                else
                                    statusFont = fontChineseHighPar;

                                if (par.AlarmStatusUpHumiDesc[0] == T._("正常"))
                                {
                                    fontChinese = normalTextFont;
                                    spinfontChineseBak = spinfontChineseReabnable;
                                }
                                else
                                {
                                    fontChinese = iTexfontRED8;
                                    spinfontChineseBak = iTexfontRED8Bold;
                                }

                                spinTable.DefaultCell.Colspan = 2;
                                spinPara = new Paragraph();
                                spinPara.Add(new Chunk(T._("HH: "), spinfontChineseBak));
                                spinPara.Add(new Chunk(T._("高于") + new string(' ', spacTem), fontChinese));
                                spinPara.Add(new Chunk(par.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit, spinfontChineseBak));
                                spinTable.AddCell(spinPara); //报警阈值

                                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayUpperHumiDesc[0]), spinfontChineseBak));   //报警延迟

                                spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeUpperHumiDesc[0]), fontChinese));
                                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeUpHumiDesc[0]), spinfontChineseBak)); //超限时长
                                spinTable.DefaultCell.Colspan = 1;
                                spinTable.AddCell(new Paragraph(par.AlarmEventUpHumi[0].ToString(), spinfontChineseBak));        //超限次数
                                spinTable.AddCell(new Paragraph(par.AlarmStatusUpHumiDesc[0] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态
                            }

                            // The humidity ideal-zone row is filled only when both humidity limits
                            // are in use; if either equals its unused value the row is blank. This
                            // block therefore always adds three rows (HH, ideal, HL) plus a
                            // spacer.
                            if (par.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(par) || par.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(par))
                            {
                                spinfontChineseBak = spinfontChineseReabnable;
                                spinTable.DefaultCell.Colspan = 2;
                                spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                            }
                            else
                            {
                                fontChinese = normalTextFont;
                                spinfontChineseBak = spinfontChineseReabnable;

                                spinTable.DefaultCell.Colspan = 2;

                                spinTable.AddCell(new Paragraph(T._("理想区域") + ":", fontChinese));
                                spinTable.AddCell(new Paragraph(T._("不限"), fontChinese));   //报警延迟
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(Report.Helper.GetReasonableTime(par.ReasonableTimeHumiDSC)), spinfontChineseBak)); //超限时长
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));        //超限次数
                            }
                            // HL uses index 0 of the lower-humidity arrays and is blank when the
                            // limit equals Public.UnsedLowerSensor2(par).
                            if (par.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(par))
                            {
                                spinfontChineseBak = spinfontChineseReabnable;
                                spinTable.DefaultCell.Colspan = 2;
                                spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                                spinTable.AddCell(new Paragraph("", spinfontChineseBak));
                            }
                            else
                            {
                                if (par.AlarmStatusDownHumiDesc[0] == T._("正常"))
                                    statusFont = spinfontChinese;
                                else
                                    statusFont = spinfontChineseLowPar;

                                if (par.AlarmStatusDownHumiDesc[0] == T._("正常"))
                                {
                                    fontChinese = normalTextFont;
                                    spinfontChineseBak = spinfontChineseReabnable;
                                }
                                else
                                {
                                    fontChinese = iTexfontRED8;
                                    spinfontChineseBak = iTexfontRED8Bold;
                                }

                                spinTable.DefaultCell.Colspan = 2;
                                spinPara = new Paragraph();
                                spinPara.Add(new Chunk(T._("HL: "), spinfontChineseBak));
                                spinPara.Add(new Chunk(T._("低于") + new string(' ', spacTem), fontChinese));
                                spinPara.Add(new Chunk(par.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit, spinfontChineseBak));
                                spinTable.AddCell(spinPara); //报警阈值

                                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.AlarmDelayLowerHumiDesc[0]), spinfontChineseBak));   //报警延迟

                                spinTable.AddCell(new Paragraph(Report.Helper.AlarmDescFormate(par.AlarmTypeLowerHumiDesc[0]), fontChinese));
                                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.TotalTimeDownHumiDesc[0]), spinfontChineseBak)); //超限时长
                                spinTable.DefaultCell.Colspan = 1;
                                spinTable.AddCell(new Paragraph(par.AlarmEventDwonHumi[0].ToString(), spinfontChineseBak));        //超限次数
                                spinTable.AddCell(new Paragraph(par.AlarmStatusDownHumiDesc[0] == T._("正常") ? strOk : strAlarm, spinfontChineseBak));  //报警状态
                            }

                            spinTable.DefaultCell.Rowspan = 1;
                            spinTable.DefaultCell.Colspan = 10;
                            spinTable.AddCell(new Paragraph(spaceStr, fontChineseSubTitle1));
                        }
                    }
                    else
                    {
                        // Without sensor 2 alarms, three full-width spacer rows are added in place
                        // of the humidity rows.
                        spinTable.DefaultCell.Rowspan = 1;
                        spinTable.DefaultCell.Colspan = 10;
                        spinTable.AddCell(new Paragraph(spaceStr, fontChineseSubTitle1));
                        spinTable.AddCell(new Paragraph(spaceStr, fontChineseSubTitle1));
                        spinTable.AddCell(new Paragraph(spaceStr, fontChineseSubTitle1));
                    }
                    #endregion
                }
                else
                {
                    // Reached for any mode other than 1 and 2: one full-width "无报警" row followed
                    // by six full-width blank rows, all in normalTextFont.
                    if (par.AlarmModeTempValue != 1)
                    {
                        statusFont = normalTextFont;
                        spinTable.DefaultCell.Colspan = 1;
                        spinTable.DefaultCell.Colspan = 10;
                        spinTable.AddCell(new Paragraph(T._("无报警"), statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                        spinTable.AddCell(new Paragraph(spaceStr, statusFont));
                    }
                }
                // Statistics values use spinfontChineseReabnable in Chinese mode and plain 8-point
                // Arial (spinfontChineseText) otherwise. fontChinese stays normalTextFont for the
                // stop-mode suffix and the blank first-alarm cell.
                fontChinese = normalTextFont;
                spinfontChineseBak = spinfontChineseReabnable;

                if (!isZh)
                {
                    spinfontChineseBak = spinfontChineseText;
                }
                #endregion
                #region　统计信息

                // An empty full-width cell with 2-point padding comes before the grey statistics
                // heading. The section then has five rows of two pairs each.
                spinTable.DefaultCell.Padding = spinSpacing;
                spinTable.DefaultCell.Colspan = 10;
                spinTable.AddCell(new Paragraph("", spinfontChineseMore1));
                spinTable.DefaultCell.BackgroundColor = colorD0;
                spinTable.AddCell(new Paragraph(T._("统计信息"), spinfontChineseMore1));
                spinTable.DefaultCell.Padding = minspace;
                spinTable.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("最大值") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                tem = string.Empty;
                // The temperature part is MaxTemDSC plus the sensor 1 unit, or
                // Default.NotApplicable for a configuration report or when MaxTemValue equals
                // either sensor 1 unused value. A humidity part is added after " / " only when
                // this is not a configuration report, MaxHumiValue is not a sensor 2 unused value,
                // sensor 2 alarms are available and the device is not a temperature model with
                // "内置" type text. For example, values a and b with units u and v give "au / bv".
                if (!isConfigurationReport && par.MaxTemValue != Public.UnsedUpperSensor1(par) && par.MaxTemValue != Public.UnsedLowerSensor1(par))
                {
                    tem = tem + par.MaxTemDSC + Public.Sensor1Unit;
                }
                else
                {
                    tem += Default.NotApplicable;
                }
                if (!isConfigurationReport && par.MaxHumiValue != Public.UnsedUpperSensor2(par) && par.MaxHumiValue != Public.UnsedLowerSensor2(par))
                {
                    if (par.Sensor2AlarmAviable)
                    {
                        if (isConfigurationReport || (par.ModelValue != Number.MODEL_TEMPERATURE || par.SensorTypeTempDesc != T._("内置")))
                        {
                            // The sensor 2 unit is left off when MaxHumiDSC is itself
                            // Default.NotApplicable, so that text appears alone after " / ".
                            tem = tem + " / " + par.MaxHumiDSC + (par.MaxHumiDSC == Default.NotApplicable ? "" : Public.Sensor2Unit);
                        }
                        else
                        {
                            tem += string.Empty;
                        }
                    }
                    else
                    {
                        tem += string.Empty;
                    }
                }
                else
                {
                    tem += string.Empty;
                }
                spinTable.AddCell(new Paragraph(tem, spinfontChineseBak));


                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("开启时间") + ": ", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // First and last record times are printed as the DSC strings held by par, with no
                // further formatting here.
                spinTable.AddCell(new Paragraph(par.FirstRecordTimeDSC, spinfontChineseBak));  //首次时间

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("最小值") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                tem = string.Empty;
                // Minimum follows the same rules as maximum, using the MinTem and MinHumi values
                // and strings.
                if (!isConfigurationReport && par.MinTemValue != Public.UnsedUpperSensor1(par) && par.MinTemValue != Public.UnsedLowerSensor1(par))
                {
                    tem = tem + par.MinTemDSC + Public.Sensor1Unit;
                }
                else
                {
                    tem += Default.NotApplicable;
                }

                if (!isConfigurationReport && par.MinHumiValue != Public.UnsedUpperSensor2(par) && par.MinHumiValue != Public.UnsedLowerSensor2(par))
                {
                    if (par.Sensor2AlarmAviable)
                    {
                        if (isConfigurationReport || (par.ModelValue != Number.MODEL_TEMPERATURE || par.SensorTypeTempDesc != T._("内置")))
                        {
                            tem = tem + " / " + par.MinHumiDSC + (par.MinHumiDSC == Default.NotApplicable ? "" : Public.Sensor2Unit);
                        }
                        else
                        {
                            tem += string.Empty;
                        }
                    }
                    else
                    {
                        tem += string.Empty;
                    }
                }
                else
                {
                    tem += string.Empty;
                }
                spinTable.AddCell(new Paragraph(tem, spinfontChineseBak));

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("停止时间") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;

                // Stop time is LastRecordTIimeDSC. For a normal report it is followed by the
                // actual stop mode in parentheses after two spaces, so time t and mode m give "t
                // (m)".
                Paragraph para = new Paragraph();
                para.Add(new Chunk(par.LastRecordTIimeDSC, spinfontChineseBak));
                if (!isConfigurationReport)
                {
                    para.Add(new Chunk("  (" + par.StopModeActualDesc + ")", fontChinese));
                }
                spinTable.AddCell(para);

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("平均值") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;//平均时间
                tem = string.Empty;
                // Average follows the same rules as maximum, using the AverageTem and AverageHumi
                // values and strings.
                if (!isConfigurationReport && par.AverageTemValue != Public.UnsedUpperSensor1(par) && par.AverageTemValue != Public.UnsedLowerSensor1(par))
                {
                    tem = tem + par.AverageTemDSC + Public.Sensor1Unit;
                }
                else
                {
                    tem += Default.NotApplicable;
                }

                if (!isConfigurationReport && par.AverageHumiValue != Public.UnsedUpperSensor2(par) && par.AverageHumiValue != Public.UnsedLowerSensor2(par))
                {
                    if (par.Sensor2AlarmAviable)
                    {
                        if (isConfigurationReport || (par.ModelValue != Number.MODEL_TEMPERATURE || par.SensorTypeTempDesc != T._("内置")))
                        {
                            tem = tem + " / " + par.AverageHumiDSC + (par.AverageHumiDSC == Default.NotApplicable ? "" : Public.Sensor2Unit);
                        }
                        else
                        {
                            tem = tem + string.Empty;
                        }
                    }
                    else
                    {
                        tem += string.Empty;
                    }
                }
                else
                {
                    tem += string.Empty;
                }
                spinTable.AddCell(new Paragraph(tem, spinfontChineseBak));

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("记录时长") + ":", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // Elapsed recording time goes through GetShortTimeDHMS like the alarm durations.
                spinTable.AddCell(new Paragraph(Report.Helper.GetShortTimeDHMS(par.ElapsedTimeDesc), spinfontChineseBak));

                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph("MKT:", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                // MKT covers sensor 1 only. The same configuration-report and unused-value checks
                // as the maximum decide between MKTDSC plus unit and Default.NotApplicable.
                if (!isConfigurationReport && par.MKTValue != Public.UnsedUpperSensor1(par) && par.MKTValue != Public.UnsedLowerSensor1(par))
                {
                    spinTable.AddCell(new Paragraph(par.MKTDSC + Public.Sensor1Unit, spinfontChineseBak));
                }
                else
                {
                    spinTable.AddCell(new Paragraph(Default.NotApplicable, spinfontChineseBak));
                }


                spinTable.DefaultCell.Colspan = 2;
                spinTable.AddCell(new Paragraph(T._("记录条数") + ": ", textSmallFontChineseOl));
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph(par.RecordsNumber.ToString(), spinfontChineseBak));

                spinTable.DefaultCell.Colspan = 2;


                // The label takes the first two characters of Public.Sensor1Name. A name shorter
                // than two characters makes Substring throw, and the outer catch then returns
                // false.
                spinTable.AddCell(new Paragraph(T._("首次报警") + "(" + Public.Sensor1Name.Substring(0, 2) + "):", textSmallFontChineseOl)); //首次报警
                spinTable.DefaultCell.Colspan = 3;
                spinTable.AddCell(new Paragraph(par.FirstTiggeredTempDSC, spinfontChineseBak));

                spinTable.DefaultCell.Colspan = 2;
                // Without sensor 2 alarms, two blank cells (2 + 3) complete the last statistics
                // row so it still adds up to ten columns.
                if (par.Sensor2AlarmAviable)
                {
                    spinTable.AddCell(new Paragraph(T._("首次报警") + "(" + Public.Sensor2Name.Substring(0, 2) + "):", textSmallFontChineseOl));
                    spinTable.DefaultCell.Colspan = 3;
                    spinTable.AddCell(new Paragraph(par.FirstTiggeredHumiDSC, spinfontChineseBak));
                }
                else
                {
                    spinTable.AddCell(new Paragraph(spaceStr, fontChinese));
                    spinTable.DefaultCell.Colspan = 3;
                    spinTable.AddCell(new Paragraph(spaceStr, spinfontChineseBak));
                }

                // spinSubTable1 is added first, then the main grid, both flowing into the content
                // area below the 65-point top margin.
                document.Add(spinSubTable1);
                document.Add(spinTable);

                #endregion

                #region 图片设置

                // The chart is forced to 480 x 300 points whatever its aspect ratio. It is placed
                // absolutely with its lower-left corner at (65, 80), so it reaches up to 380
                // points on whichever page is current after the tables. It does not flow after the
                // table, so the table must end above that height for the two not to overlap.
                img.ScaleAbsolute(480, 300);
                img.SetAbsolutePosition(65, 80);
                document.Add(img);

                #endregion

                // A configuration report ends after the first page. Otherwise the data table from
                // Report.Export(parameterID).DataTablePDF, built with the 6-point fontTime, starts
                // on a new page.
                if (!isConfigurationReport)
                {
                    #region 把表格添加到文档
                    PdfPTable dataTable = new Report.Export(parameterID).DataTablePDF(par, fontTime);

                    document.NewPage();
                    document.Add(dataTable);
                    #endregion

                    // Signature and recent-log pages need both Public.EnableFDAModule and the
                    // class-level hasParameterID. Each starts with NewPage, and the log page is
                    // skipped when par.EltType is true.
                    if (Public.EnableFDAModule && hasParameterID)
                    {
                        #region 签名table添加到文档
                        PdfPTable signTable = new Report.Export(parameterID).SignTablePdf(bfChinese, par);
                        #endregion
                        document.NewPage();
                        document.Add(signTable);
                        #region 添加最近日志
                        if (!par.EltType)
                        {
                            var logs = new Report.Export(parameterID).RecentLogsTablePDF(bfChinese, par);
                            document.NewPage();
                            document.Add(logs);
                        }
                        #endregion
                    }

                }

                // Close finishes the PDF. An exception thrown here is still caught and reported as
                // false.
                document.Close();
                return true;
            }
            catch (System.Exception)
            {
                // The half-written file is released, so it is not left locked.
                pdfStream?.Dispose();
                // false tells the caller that the file at pdfFile may be missing or incomplete.
                return false;
            }
        }

    }
}
