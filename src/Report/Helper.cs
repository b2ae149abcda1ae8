/*
 * Builds the parts of logger reports from a Parameters object, in PDF (iTextSharp), Excel (NPOI
 * HSSF) and plain-text form. The PDF table extensions set a table's DefaultCell style, add header
 * cells and then restore some properties, so later AddCell calls on the same table inherit
 * whatever they leave behind. The Excel extensions move a caller-held row and column forward
 * through ref parameters. The alarm-row builders turn limits, delays, counts and status into rows,
 * using GetShortTimeDHMS and AlarmDescFormate to shorten text. Column-layout helpers choose header
 * names and relative widths from the model, sensor settings and illumination, and the multi-logger
 * helpers add up those column counts and row counts.
 */
using LanroVel.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Text;

namespace LanroVel.Report
{
    /// <summary>
    /// Static and stateless. The only state a call changes is the PdfPTable or HSSFSheet passed to
    /// an extension method, and later calls on the same object see those changes.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 拓展PDF方法，用于插入表格表头
        /// </summary>
        /// <param name="pdfP">pdf对象</param>
        /// <param name="title">表头内容</param>
        /// <param name="font">插入单元格内容字符形</param>
        public static void SetPdfPTableTitle(this PdfPTable pdfP, string title, Font font, int colNumber)
        {
            // Padding = 2 sets all four sides, and the PaddingTop = 1.5f below changes only the
            // top. Rows added after this header therefore get 2 on the left, right and bottom and
            // 1.5 on top.
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.Border = 0;
            // The grey background is meant for the header cell, so it is switched back to white
            // after AddCell and later body cells come out white. Border 0, left and middle
            // alignment and the ascender/descender flags are not reset, so they carry over to
            // every later cell of the table.
            pdfP.DefaultCell.BackgroundColor = new BaseColor(204, 204, 204);
            pdfP.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfP.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // These flags size the cell's top and bottom from the font's ascender and descender
            // instead of its leading, which keeps the title vertically centred with ALIGN_MIDDLE.
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;

            // colNumber makes the single title cell span that many columns, e.g. 4 across a
            // four-column table. Colspan goes back to 1 afterwards, so the following cells take
            // one column each.
            pdfP.DefaultCell.Colspan = colNumber;
            pdfP.AddCell(new Paragraph(title, font));
            pdfP.DefaultCell.PaddingTop = 1.5f;
            pdfP.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
            pdfP.DefaultCell.Colspan = 1;
        }

        /// <summary>
        /// Adds header cells from dicColNameSpan in enumeration order. Each key is a caption and
        /// each value is its column span, so {"A":2,"B":3} on a five-column table fills one grey
        /// row with two cells. Unlike the single-title version, it turns UseAscender and
        /// UseDescender off again at the end.
        /// </summary>
        public static void SetPdfPTableTitles(this PdfPTable pdfP, Dictionary<string, int> dicColNameSpan, Font font)
        {
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.Border = 0;
            pdfP.DefaultCell.BackgroundColor = new BaseColor(204, 204, 204);
            pdfP.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfP.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;

            foreach (var item in dicColNameSpan)
            {
                // Colspan is set on DefaultCell before each AddCell because AddCell copies
                // DefaultCell into the new cell. A change made after the add would not reach the
                // cell just added.
                pdfP.DefaultCell.Colspan = item.Value;
                pdfP.AddCell(new Paragraph(item.Key, font));
            }
            // After these resets, body rows get a white background, span 1 and top padding 1.5.
            // Padding 2 on the other sides, border 0 and left/middle alignment stay in effect.
            pdfP.DefaultCell.UseAscender = false;
            pdfP.DefaultCell.UseDescender = false;
            pdfP.DefaultCell.PaddingTop = 1.5f;
            pdfP.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
            pdfP.DefaultCell.Colspan = 1;
        }

        /// <summary>
        /// Adds one title cell per entry of titles, with only a bottom border 1.5 wide. After the
        /// loop, Border returns to 0, but BorderWidth 1.5 and the last title's horizontal alignment
        /// stay on DefaultCell for the cells that follow.
        /// </summary>
        public static void SetPdfPTableTitles(this PdfPTable pdfP, List<string> titles, Font font, int type)
        {
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.BorderWidth = 1.5f;
            pdfP.DefaultCell.Border = PdfPCell.BOTTOM_BORDER;
            pdfP.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;

            for (int i = 0; i < titles.Count; i++)
            {
                // aligment restarts at 0, which is Element.ALIGN_LEFT, for each title, so any type
                // other than 0 leaves every title left-aligned. With type 0 and titles {Date,
                // Time, Value}, Date is left-aligned and Time and Value are centred.
                int aligment = 0;
                if (type == 0)
                {
                    aligment = i == 0 ? Element.ALIGN_LEFT : Element.ALIGN_CENTER;
                }
                pdfP.DefaultCell.HorizontalAlignment = aligment;
                pdfP.AddCell(new Paragraph(titles[i], font));
            }
            pdfP.DefaultCell.UseAscender = false;
            pdfP.DefaultCell.UseDescender = false;
            pdfP.DefaultCell.Border = 0;
            pdfP.DefaultCell.PaddingTop = 1.5f;
        }

        /// <summary>
        /// 拓展Excel方法，用于插入Excel表头
        /// </summary>
        /// <param name="hSFSheet">工作表</param>
        /// <param name="value">表头内容</param>
        /// <param name="cellStyle">样式</param>
        /// <param name="colCount">所占列</param>
        /// <param name="rowNumber">行数</param>
        public static void CreateExcelRow(this HSSFSheet sheet, string value, HSSFCellStyle cellStyle, int colCount, ref int rowNumber)
        {
            // Writes a full-width banner row. The text goes into column 0, and a merged region on
            // the same row, from column 0 to colCount - 1, lets it span the table; colCount 6
            // merges columns 0 to 5. rowNumber is incremented through ref, so the caller's next
            // write lands on the row below.
            HSSFRow hssfRow = (HSSFRow)sheet.CreateRow(rowNumber);
            // 25 points is the same height AppendCellValue gives its rows, so banner and grid rows
            // line up evenly.
            hssfRow.HeightInPoints = 25;
            hssfRow.CreateCell(0).SetCellValue(value);
            hssfRow.GetCell(0).CellStyle = cellStyle;
            sheet.AddMergedRegion(new Region(rowNumber,0,rowNumber, colCount - 1));
            rowNumber++;
        }

        /// <summary>
        /// Places cells left to right in a grid colCount wide. Each call writes at (rowNumber,
        /// colNumber), moves one column right, and wraps to column 0 of the next row once colNumber
        /// reaches colCount. With colCount 3 and a start at (0,0), three calls fill columns 0, 1
        /// and 2 of row 0 and leave the position at (1,0).
        /// </summary>
        public static void AppendCellValue(this HSSFSheet sheet, string value, HSSFCellStyle cellStyle, int colCount, ref int rowNumber, ref int colNumber)
        {
            HSSFRow row = null;
            // An existing row is reused so earlier cells in it are kept. CreateRow would replace
            // the row.
            if (sheet.GetRow(rowNumber) == null)
            {
                row = (HSSFRow)sheet.CreateRow(rowNumber);
            }
            else
            {
                row = (HSSFRow)sheet.GetRow(rowNumber);
            }
            row.HeightInPoints = 25;

            // The post-increment creates the cell at the old colNumber, and the wrap test below
            // sees the advanced value. The test is an equality, so wrapping happens only if
            // colNumber starts below colCount; a value already at or past colCount keeps growing
            // and the row does not change.
            ICell cell = row.CreateCell(colNumber++);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(value);

            if (colNumber == colCount)
            {
                colNumber = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// 插入一个空一行，报告换页使用
        /// </summary>
        /// <param name="height">空行高</param>
        /// <returns></returns>
        public static PdfPTable BlankTable(float height = 10f)
        {
            // Returns a separate one-cell, borderless table whose row is fixed at height points
            // (10 by default), to be placed between other elements as vertical space. FixedHeight
            // makes the gap match height whatever the default font size is.
            PdfPTable blankTable = new PdfPTable(1);
            blankTable.DefaultCell.Border = 0;
            blankTable.DefaultCell.FixedHeight = height;
            blankTable.AddCell(" ");
            return blankTable;
        }

        /// <summary>
        /// Picks the sensor label from SensorNumberValue. 1 gives Sensor1Name, 2 gives Sensor2Name,
        /// and any other value, such as 0 or 3, gives both names joined by " &amp; ".
        /// </summary>
        public static string GetSensorType(Parameters p, int type)
        {
            if (p.SensorNumberValue == 1)
            {
                return Consts.Public.Sensor1Name;
            }
            else if (p.SensorNumberValue == 2)
            {
                return Consts.Public.Sensor2Name;
            }
            else
            {
                return Consts.Public.Sensor1Name + " & " + Consts.Public.Sensor2Name;
            }
        }

        /// <summary>
        /// Falls back to Consts.Default.NotApplicable only for a null or empty CfgCodeDesc. A
        /// description made of whitespace is returned as it is.
        /// </summary>
        public static string GetCfgCodeDesc(Parameters p)
        {
            return string.IsNullOrEmpty(p.CfgCodeDesc) ? Consts.Default.NotApplicable : p.CfgCodeDesc;
        }

        /// <summary>
        /// This method and the three after it share one pattern: the matching *Available flag
        /// chooses between the stored description and Consts.Default.NotApplicable. When the flag
        /// is true the description is returned even if it is null or empty, unlike GetCfgCodeDesc.
        /// </summary>
        public static string GetKeyToneAllowDesc(Parameters p)
        {
            if (p.KeyToneAllowAvailable)
            {
                return p.KeyToneAllowDesc;
            }
            else
            {
                return Consts.Default.NotApplicable;
            }
        }

        public static string GetIntervalShortenedDesc(Parameters p)
        {
            if (p.IntervalShortenedAvailable)
            {
                return p.IntervalShortenedDesc;
            }
            else
            {
                return Consts.Default.NotApplicable;
            }
        }

        public static string GetAlarmToneAllowDesc(Parameters p)
        {
            if (p.AlarmToneAllowAvailable)
            {
                return p.AlarmToneAllowDesc;
            }
            else
            {
                return Consts.Default.NotApplicable;
            }
        }

        public static string GetStroageModelDesc(Parameters p)
        {
            if (p.StroageModelAvailable)
            {
                return p.StroageModelDesc;
            }
            else
            {
                return Consts.Default.NotApplicable;
            }
        }

        /// <summary>
        /// Gives exactly totalCount lines for a fixed-size layout when MarkRecord has at most that
        /// many entries: the records first, then " " fillers. With 3 records and the default 12,
        /// that is 3 records and 9 blanks. With 15 records the padding loop runs zero times and 15
        /// entries come back. With no records, the first line is the translated N/A (which
        /// GetMarkFont recognises), followed by totalCount - 1 blanks. A null MarkRecord throws at
        /// Count.
        /// </summary>
        public static List<string> GetMarkRecordList(Parameters p, int totalCount = 12)
        {
            string blankEntry = " ";
            List<string> markRecordList = new List<string>();
            if (p.MarkRecord.Count > 0)
            {
                for (int i = 0; i < p.MarkRecord.Count; i++)
                {
                    // Every "RH" in the record is removed before GetMarkRecord trims it, so
                    // "45.0%RH" becomes "45.0%". The text variant below keeps "RH".
                    markRecordList.Add(GetMarkRecord(p, p.MarkRecord[i].Replace("RH", "")));
                }
                for (int i = 0; i < totalCount - p.MarkRecord.Count; i++)
                {
                    markRecordList.Add(blankEntry);
                }
            }
            else
            {
                markRecordList.Add(T._("N/A"));
                for (int i = 1; i < totalCount; i++)
                {
                    markRecordList.Add(blankEntry);
                }
            }
            return markRecordList;
        }

        /// <summary>
        /// Builds one string with each mark record on its own line, each preceded by "\r\n". The
        /// result therefore starts with a line break and has no trailing one. With no records it is
        /// a line break, four spaces of indent and the translated N/A.
        /// </summary>
        public static string GetMarkRecordList4Txt(Parameters p)
        {
            string markRecordList = "";
            if (p.MarkRecord.Count > 0)
            {
                for (int i = 0; i < p.MarkRecord.Count; i++)
                {
                    markRecordList += "\r\n" + GetMarkRecord(p, p.MarkRecord[i]);
                }
            }
            else
            {
                markRecordList = "\r\n    " + T._("N/A");
            }
            return markRecordList;
        }

        /// <summary>
        /// Changes the text only for the temperature model with a built-in sensor, meaning
        /// SensorTypeTempDesc equals the translated 内置. There, everything after the first "°C" is
        /// dropped, so "21.5°C 40%" becomes "21.5°C". Other models and other sensor types get
        /// markRecord back unchanged.
        /// </summary>
        public static string GetMarkRecord(Parameters p, string markRecord)
        {
            string strValue = markRecord;
            try
            {
                if (p.ModelValue == Consts.Number.MODEL_TEMPERATURE)
                {
                    //内置传感器时，只保留°C及之前的内容
                    if (p.SensorTypeTempDesc == T._("内置"))
                    {
                        // A value of exactly two spaces passes through untouched. index > 0 also
                        // lets through text that lacks "°C" (IndexOf gives -1) or starts with it.
                        // Remove cuts at the unit and the unit is appended again, so the result
                        // ends with a single "°C".
                        if (strValue != "  ")
                        {
                            int index = strValue.IndexOf("°C");
                            if (index > 0 && index < strValue.Length)
                            {
                                string leftValue = strValue.Remove(index);
                                if (index < strValue.Length)
                                {
                                    leftValue += "°C";
                                }
                                strValue = leftValue;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An exception thrown while trimming returns the original text. For example, a
                // null markRecord in the built-in-sensor case throws at IndexOf, is caught here,
                // and null is returned.
                return markRecord;
            }

            return strValue;
        }

        /// <summary>
        /// Compares mark with the translated N/A, the same value GetMarkRecordList puts first when
        /// there are no records. That placeholder is drawn in naFont, and real records and blank
        /// fillers are drawn in valueFont.
        /// </summary>
        public static Font GetMarkFont(string mark, Font naFont, Font valueFont)
        {
            if (mark == T._("N/A"))
            {
                return naFont;
            }
            else
            {
                return valueFont;
            }
        }

        /// <summary>
        /// Shortens a "d h m s" duration by dropping leading zero units and a trailing zero-seconds
        /// part. Trace for "0d 0h 5m 0s": removing "0d" and trimming gives "0h 5m 0s", removing
        /// "0h" gives "5m 0s", no "0m" matches, and the trailing " 0s" goes, leaving "5m". "0d 0h
        /// 0m 0s" ends as "0s", because once everything before the last "0s" is gone it has no
        /// leading space to match. A null input throws at ToLower.
        /// </summary>
        public static string GetShortTimeDHMS(string timeStringDHMS)
        {
            // Lower-casing makes the unit tests case-insensitive, so "0D" is handled like "0d",
            // and the returned text is lower case.
            timeStringDHMS = timeStringDHMS.ToLower();
            //去掉0d
            string str = "0d";
            if (timeStringDHMS.StartsWith(str))
            {
                timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }

            //去掉0h
            str = "0h";
            if (timeStringDHMS.StartsWith(str))
            {
                timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }

            // The space-prefixed form removes a zero hour that follows a non-zero day, which the
            // StartsWith test above cannot catch. For example, "1d 0h 30m 0s" becomes "1d 30m 0s"
            // here and "1d 30m" after the seconds step. " 30m" does not contain " 0m", so the
            // minutes survive.
            str = " " + str;
            timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();

            //去掉0m
            str = "0m";
            if (timeStringDHMS.StartsWith(str))
            {
                timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }

            str = " " + str;
            timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();

            //去掉0s
            str = " 0s";
            if (timeStringDHMS.EndsWith(str))
            {
                timeStringDHMS = timeStringDHMS.Replace(str, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }

            // Reached when every unit was zero and removed, so callers never get an empty string
            // back from a non-null input.
            if (string.IsNullOrEmpty(timeStringDHMS))
            {
                timeStringDHMS = "0s";
            }

            return timeStringDHMS;
        }

        /// <summary>
        /// Minute-resolution variant that reports a zero duration as "0m" instead of "0s". Non-zero
        /// seconds still survive: "0d 0h 0m 30s" goes through GetShortTimeDHMS to "30s", which is
        /// returned as it is.
        /// </summary>
        public static string GetShortTimeDHM(string timeStringDHM)
        {
            timeStringDHM = GetShortTimeDHMS(timeStringDHM);
            if (string.IsNullOrEmpty(timeStringDHM) || timeStringDHM == "0s")
            {
                timeStringDHM = "0m";
            }
            return timeStringDHM;
        }

        /// <summary>
        /// Keeps the first three characters, so "abcdef" becomes "abc". Strings of three characters
        /// or fewer, including "", are returned whole, and a null input throws at Length.
        /// </summary>
        public static string AlarmDescFormate(string Str)
        {
            string txtAlarm = string.Empty;
            if (Str.Length > 3)
            {
                txtAlarm = Str.Substring(0, 3);
            }
            else
            {
                txtAlarm = Str;
            }
            return txtAlarm;
        }

        /// <summary>
        /// Prints the date only where a day starts: row 0 (number == 0) and rows whose day differs
        /// from previousTime's get Consts.Default.DateType, and other rows get
        /// Consts.Default.TimeType. Both inputs are parsed by Convert.ToDateTime in the current
        /// culture. A parse failure of either, when it is read, gives " ".
        /// </summary>
        public static string CellTimeFormate(string immediateTime, int number, string previousTime)
        {
            try
            {
                DateTime formatDataTime = Convert.ToDateTime(immediateTime);
                if (number == 0)
                {
                    return formatDataTime.ToString(Consts.Default.DateType, Consts.Default.FormatProvider);
                }
                DateTime previousDateTime = Convert.ToDateTime(previousTime);
                // Only the Day property, the day of the month, is compared; month and year play no
                // part in the choice.
                int previousDay = previousDateTime.Day, currentDay = formatDataTime.Day;
                if (currentDay != previousDay)
                {
                    return formatDataTime.ToString(Consts.Default.DateType, Consts.Default.FormatProvider);
                }
                else
                {
                    return formatDataTime.ToString(Consts.Default.TimeType, Consts.Default.FormatProvider);
                }
            }
            catch (Exception)
            {
                return " ";
            }
        }

        /// <summary>
        /// 将从电子表中获取的N/A的数据转化为0s
        /// </summary>
        /// <param name="timeString"></param>
        /// <returns></returns>
        public static string GetReasonableTime(string timeString)
        {
            //N/A：理想时间0s
            if (timeString == "N/A")
            {
                // Only the exact untranslated text "N/A" is mapped. Other values pass through, and
                // at the call sites in this class the result then goes through GetShortTimeDHMS.
                return "0s";
            }
            return timeString;
        }

        /// <summary>
        /// Counts the data columns of one logger group. A temperature model gives 3 with a built-in
        /// sensor and 4 otherwise, plus 1 for illumination. Other models give 4 for
        /// SensorNumberValue 0 or 3, 3 for 1 or 2, plus 1 for illumination, and stay at 3 for any
        /// other sensor number. The count is therefore 3, 4 or 5, and exactly one layout branch
        /// below runs; each group's widths sum to 20.
        /// </summary>
        public static int CalculateDataTableColumn(Parameters loggerPar, ref List<string> columnNameList, ref int[] relativeWidths, ref bool illuminatinoColumnDispaly)
        {
            int columnCount = 3;
            List<int> columnWidth = new List<int>();
            // The flag is only ever set to true here, never cleared, so a caller that passes true
            // gets the illumination column even for a logger without one. The property is read
            // only when Consts.Public.ContainProperty reports it for loggerPar.
            if (Consts.Public.ContainProperty(loggerPar, "IlluminationAviable"))
            {
                if (loggerPar.IlluminationAviable)
                {
                    illuminatinoColumnDispaly = true;
                }
            }
            if (loggerPar.ModelValue == Consts.Number.MODEL_TEMPERATURE)
            {
                if (loggerPar.SensorTypeTempDesc == T._("内置"))
                {
                    columnCount = 3;
                }
                else
                {
                    columnCount = 4;
                }
                if (illuminatinoColumnDispaly == true)
                {
                    columnCount++;
                }
            }
            else
            {
                if (((loggerPar.SensorNumberValue == 0) || (loggerPar.SensorNumberValue == 3)) && (illuminatinoColumnDispaly == true))
                {
                    columnCount = 5;
                }
                else if (((loggerPar.SensorNumberValue == 0) || (loggerPar.SensorNumberValue == 3)) && (illuminatinoColumnDispaly == false))
                {
                    columnCount = 4;
                }
                else if (((loggerPar.SensorNumberValue == 1) || (loggerPar.SensorNumberValue == 2)) && (illuminatinoColumnDispaly == true))
                {
                    columnCount = 4;
                }
                else if (((loggerPar.SensorNumberValue == 1) || (loggerPar.SensorNumberValue == 2)) && (illuminatinoColumnDispaly == false))
                {
                    columnCount = 3;
                }
            }

            // Five columns hold date, time, sensor 1, sensor 2 and an unlabelled illumination
            // column. Their widths are 5+5+4+4+2 = 20, and the group is repeated
            // Define.PdfColumnNumber times.
            if (columnCount == 5)
            {
                columnWidth = new List<int>();
                columnNameList = new List<string>();

                columnNameList.Add(T._("日期"));
                columnNameList.Add(T._("时间"));
                columnNameList.Add(Consts.Public.Sensor1Unit);
                columnNameList.Add(Consts.Public.Sensor2Unit);
                columnNameList.Add(string.Empty);

                for (int i = 0; i < Define.PdfColumnNumber; i++)
                {
                    columnWidth.AddRange(new List<int>() { 5, 5, 4, 4, 2 });
                }
            }
            else if (columnCount == 4 && illuminatinoColumnDispaly == false)
            {
                columnWidth = new List<int>();
                columnNameList = new List<string>();

                columnNameList.Add(T._("日期"));
                columnNameList.Add(T._("时间"));
                columnNameList.Add(Consts.Public.Sensor1Unit);
                columnNameList.Add(Consts.Public.Sensor2Unit);

                for (int i = 0; i < Define.PdfColumnNumber; i++)
                {
                    columnWidth.AddRange(new List<int>() { 5, 5, 5, 5 });
                }
            }
            else if (columnCount == 4 && illuminatinoColumnDispaly == true)
            {
                columnWidth = new List<int>();
                columnNameList = new List<string>();

                columnNameList.Add(T._("日期"));
                columnNameList.Add(T._("时间"));
                columnNameList.Add(Consts.Public.Sensor1Unit);
                columnNameList.Add(string.Empty);

                for (int i = 0; i < Define.PdfColumnNumber; i++)
                {
                    columnWidth.AddRange(new List<int>() { 5, 5, 5, 5 });
                }
            }
            else if (columnCount == 3)
            {
                columnWidth = new List<int>();
                columnNameList = new List<string>();

                columnNameList.Add(T._("日期"));
                columnNameList.Add(T._("时间"));
                columnNameList.Add(Consts.Public.Sensor1Unit);

                for (int i = 0; i < Define.PdfColumnNumber; i++)
                {
                    columnWidth.AddRange(new List<int>() { 6, 6, 8 });
                }
            }
            // The array length is columnCount times Define.PdfColumnNumber, one width per column
            // of the repeated groups.
            relativeWidths = columnWidth.ToArray();

            return columnCount;
        }

        /// <summary>
        /// 页面宽度 1140
        /// </summary>
        /// <param name="loggerPar"></param>
        /// <param name="columnNameList"></param>
        /// <param name="relativeWidths"></param>
        /// <param name="illuminatinoColumnDispaly"></param>
        /// <returns></returns>
        public static int CalculateDataTableColumn(Parameters loggerPar, ref List<string> columnNameList, ref float[] relativeWidths, ref bool illuminatinoColumnDispaly)
        {
            // Layout for the time-only table, with no date column. It picks 2 to 4 columns per
            // group and writes widths for five repeated groups, each summing to 20, so every array
            // it writes totals 100. Sensor numbers 0 and 3 use the alarm flags to drop a sensor, 1
            // and 2 show just that sensor, and illumination adds an unlabelled column. For a
            // SensorNumberValue outside 0–3 no branch runs: columnNameList and relativeWidths keep
            // the caller's values and 3 is returned.
            int columnCount = 3;
            if (Consts.Public.ContainProperty(loggerPar, "IlluminationAviable"))
            {
                if (loggerPar.IlluminationAviable)
                {
                    illuminatinoColumnDispaly = true;
                }
            }
            if (((loggerPar.SensorNumberValue == 0) || (loggerPar.SensorNumberValue == 3)) && (illuminatinoColumnDispaly == true))
            {
                // With both sensors present, Sensor1AlarmAviable false drops sensor 1; otherwise
                // Sensor2AlarmAviable false drops sensor 2. Both flags true gives four columns
                // with widths 10.5+4+4+1.5 = 20. If both are false, the first test wins and sensor
                // 2 is shown.
                if (loggerPar.Sensor1AlarmAviable == false)
                {
                    columnCount = 3;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor2Unit, string.Empty };
                    relativeWidths = new[] { 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F };//5*3=15
                }
                else if (loggerPar.Sensor2AlarmAviable == false)
                {
                    columnCount = 3;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit, string.Empty };
                    relativeWidths = new[] { 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F };//5*3=15
                }
                else
                {
                    columnCount = 4;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit, Consts.Public.Sensor2Unit, string.Empty };
                    relativeWidths = new[] { 10.5F, 4F, 4F, 1.5F, 10.5F, 4F, 4F, 1.5F, 10.5F, 4F, 4F, 1.5F, 10.5F, 4F, 4F, 1.5F, 10.5F, 4F, 4F, 1.5F };//5*4=20
                }
            }
            else if (((loggerPar.SensorNumberValue == 0) || (loggerPar.SensorNumberValue == 3)) && (illuminatinoColumnDispaly == false))
            {
                // Without illumination the same flags give two columns, time and one sensor with
                // widths 12+8, or three columns, time and both sensors with widths 11+4.5+4.5.
                if (loggerPar.Sensor1AlarmAviable == false)
                {
                    columnCount = 2;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor2Unit };
                    relativeWidths = new[] { 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F };//5*2=10
                }
                else if (loggerPar.Sensor2AlarmAviable == false)
                {
                    columnCount = 2;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit };
                    relativeWidths = new[] { 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F };//5*2=10
                }
                else
                {
                    columnCount = 3;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit, Consts.Public.Sensor2Unit };
                    relativeWidths = new[] { 11F, 4.5F, 4.5F, 11F, 4.5F, 4.5F, 11F, 4.5F, 4.5F, 11F, 4.5F, 4.5F, 11F, 4.5F, 4.5F };//5*3=15
                }
            }
            else if (((loggerPar.SensorNumberValue == 1) || (loggerPar.SensorNumberValue == 2)) && (illuminatinoColumnDispaly == true))
            {
                // For a single-sensor logger the column follows SensorNumberValue, not the alarm
                // flags: 1 shows sensor 1 and 2 shows sensor 2.
                if (loggerPar.SensorNumberValue == 1)
                {
                    columnCount = 3;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit, string.Empty };
                    relativeWidths = new[] { 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F };//5*3=15
                }
                else
                {
                    columnCount = 3;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor2Unit, string.Empty };
                    relativeWidths = new[] { 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F, 12F, 5F, 3F };//5*3=15
                }
            }
            else if (((loggerPar.SensorNumberValue == 1) || (loggerPar.SensorNumberValue == 2)) && (illuminatinoColumnDispaly == false))
            {
                if (loggerPar.SensorNumberValue == 1)
                {
                    columnCount = 2;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor1Unit };
                    relativeWidths = new[] { 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F };//5*2=10
                }
                else
                {
                    columnCount = 2;
                    columnNameList = new List<string>(columnCount) { T._("时间"), Consts.Public.Sensor2Unit };
                    relativeWidths = new[] { 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F, 12F, 8F };//5*2=10
                }
            }

            return columnCount;
        }

        /// <summary>
        /// Returns only the column count of the int-width layout. The names and width array passed
        /// in are discarded, and illumination starts false, so only the logger's own property can
        /// add that column.
        /// </summary>
        public static int CalculateDataTableColumn(Parameters loggerPar)
        {
            bool display = false;
            int[] rw = new int[15];
            List<string> columnNameList = new List<string>();
            return CalculateDataTableColumn(loggerPar, ref columnNameList, ref rw, ref display);
        }

        /// <summary>
        /// 获取签收信息：ELT类型取参数中的签收信息，否则从数据库中读取
        /// </summary>
        /// <param name="datalogPar"></param>
        /// <returns></returns>
        public static List<SignInfo> GetSignInfos(Parameters datalogPar, int parameterID)
        {
            // Takes signature records from datalogPar.Signs for an ELT-type parameter set, and
            // otherwise reads them through Db.GetAllSignInfos for parameterID.
            Db _db = Db.GetDb();
            List<SignInfo> signInfos = new List<SignInfo>();
            if (datalogPar.EltType)
            {
                signInfos = datalogPar.Signs;
            }
            else
            {
                signInfos = _db.GetAllSignInfos(parameterID);
            }

            return signInfos;
        }

        /// <summary>
        /// Same source rule for user logs: ELT parameter sets supply Logs directly, and others ask
        /// Consts.Public.LoginUser.RecentLogs for parameterID.
        /// </summary>
        public static List<UserLog> GetLogInfos(Parameters datalogPar,int parameterID)
        {
            List<UserLog> logInfos = new List<UserLog>();
            if (datalogPar.EltType)
            {
                logInfos = datalogPar.Logs;
            }
            else
            {
                logInfos = Consts.Public.LoginUser.RecentLogs(parameterID);
            }

            return logInfos;
        }

        /// <summary>
        /// 报警设置PDF报告
        /// </summary>
        /// <param name="p"></param>
        /// <param name="type">报告类型</param>
        /// <returns></returns>
        public static List<PdfReportAlarmItem> GetPdfReportAlarms(Parameters p, int type, BaseFont baseFont)
        {
            // Builds the PDF alarm-settings rows in a fixed order. Temperature comes first: H3,
            // H2, H1, ideal range, L1, L2 and a blank row. Then come sensor 2's upper limit, ideal
            // range and lower limit, or three blank rows when sensor 2 may not alarm, and blank
            // rows pad the list to totalCount. Type 0 fills delay, alarm type, total time and
            // event count. Other types fill only the limit text and status, and type 1 also leaves
            // out H3, H2 and L2.
            Font bSimhei = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
            Font bSimheiRed = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Red);
            Font bSimheiBlue = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Blue);
            // The Arial fonts draw limit codes, numbers, units and status. The baseFont fonts draw
            // the translated words 高于, 低于, 理想区域 and 不限 and the alarm type, using whatever glyphs
            // the caller's BaseFont provides. Each font has black, red and blue variants for the
            // status colours below.
            Font SimHei = new Font(baseFont, 8, Font.NORMAL, BaseColor.Black);
            Font SimHeiRed = new Font(baseFont, 8, Font.NORMAL, BaseColor.Red);
            Font SimHeiBlue = new Font(baseFont, 8, Font.NORMAL, BaseColor.Blue);

            // curFont, curFonteNormal and the two title fonts are overwritten by each limit row.
            // The ideal-range rows do not read them; they use curFontTitlee and bSimhei directly.
            Font curFont = bSimhei;
            Font curFonteNormal = SimHei;
            Font curFontTitle = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);
            Font curFontRedTitle = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Red);
            Font curFontBlueTitle = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Blue);
            Font curFontTitlee = new Font(baseFont, 8, Font.BOLD, BaseColor.Black);
            Font curFontRedTitlee = new Font(baseFont, 8, Font.BOLD, BaseColor.Red);
            Font curFontBluelTitlee = new Font(baseFont, 8, Font.BOLD, BaseColor.Blue);

            Font curFontNormalTitle = curFontTitle;
            Font curFonteNormalTitle = curFontTitlee;

            List<PdfReportAlarmItem> pdfReportAlarms = new List<PdfReportAlarmItem>();
            // Alarm mode 0 gives ten empty rows without reading any limit data, so the table keeps
            // its size but shows no settings.
            if (p.AlarmModeTempValue == 0)
            {
                //当报警方式为off时，显示空行
                for (int i = 0; i < 10; i++)
                {
                    pdfReportAlarms.Add(new PdfReportAlarmItem());
                }
            }
            else
            {
                string sOk = "Ok";
                string sAlarm = "Alarm";

                //“温度”旁边加空格，让单位和数据分开空4格
                int spaceCount = 4;

                int totalCount = 0;
                // Row budget: 7 when IsConvertCOMToUSB is true or for type 1, otherwise 10. The
                // padding at the end only adds rows up to this number and never removes any. Type
                // 0 with IsConvertCOMToUSB false and every limit in use gives 6 temperature rows,
                // the blank and 3 sensor-2 rows, which is 10 with no padding. Type 1 gives H1,
                // ideal, L1, the blank and 3 sensor-2 rows, which is 7.
                if ((p.IsConvertCOMToUSB() || type == 1))
                {
                    totalCount = 7;
                }
                else
                {
                    totalCount = 10;
                }

                #region 温度上限

                // H3 needs a type other than 1, Sensor1AlarmAviable not false, and IsUnsedSensor1
                // returning false for its limit. Otherwise the row is left out rather than shown
                // blank. A status equal to the translated 正常 picks black fonts and "Ok"; any other
                // status picks red and "Alarm".
                if (p.Sensor1AlarmAviable != false && type != 1 && !Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]))
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[2] == T._("正常");
                    curFont = bNormal ? bSimhei : bSimheiRed;
                    curFonteNormal = bNormal ? SimHei : SimHeiRed;
                    curFontNormalTitle = bNormal ? curFontTitle : curFontRedTitle;
                    curFonteNormalTitle = bNormal ? curFontTitlee : curFontRedTitlee;
                    Paragraph parag = new Paragraph();
                    parag.Add(new Chunk(T._("H3: "), curFontNormalTitle));
                    parag.Add(new Chunk(T._("高于"), curFonteNormalTitle));
                    // spaceCount spaces separate the translated word from the limit, which is
                    // formatted with OneDecimalPoint and followed by Sensor1Unit.
                    parag.Add(new Chunk(new string(' ', spaceCount) + p.UpperLimitTempValue[2].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit, curFont));

                    pdfReportAlarms.Add(new PdfReportAlarmItem()
                    {
                        Value = parag,

                        Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[2]), curFont),
                        Type = new Paragraph(AlarmDescFormate(p.AlarmTypeUpperTempDesc[2]), curFonteNormal),
                        TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeUpTempDesc[2]), curFont),
                        Times = new Paragraph(p.AlarmEventUpTemp[2].ToString(), curFont),
                        Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                    });
                }
                // Index 1 of the upper-limit arrays belongs to H2, index 2 to H3 and index 0 to
                // H1. The lower-limit arrays use 0 for L1 and 1 for L2.
                if (p.Sensor1AlarmAviable != false && type != 1 && !Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]))
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[1] == T._("正常");
                    curFont = bNormal ? bSimhei : bSimheiRed;
                    curFonteNormal = bNormal ? SimHei : SimHeiRed;
                    curFontNormalTitle = bNormal ? curFontTitle : curFontRedTitle;
                    curFonteNormalTitle = bNormal ? curFontTitlee : curFontRedTitlee;
                    Paragraph parag = new Paragraph();
                    parag.Add(new Chunk(T._("H2: "), curFontNormalTitle));
                    parag.Add(new Chunk(T._("高于"), curFonteNormalTitle));
                    parag.Add(new Chunk(new string(' ', spaceCount) + p.UpperLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit, curFont));

                    pdfReportAlarms.Add(new PdfReportAlarmItem()
                    {
                        Value = parag,
                        Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[1]), curFont),
                        Type = new Paragraph(AlarmDescFormate(p.AlarmTypeUpperTempDesc[1]), curFonteNormal),
                        TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeUpTempDesc[1]), curFont),
                        Times = new Paragraph(p.AlarmEventUpTemp[1].ToString(), curFont),
                        Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                    });
                }
                // H1 appears whenever sensor 1 may alarm, without the IsUnsedSensor1 check and in
                // type 1 reports too. For types other than 0 only the limit text and the Ok/Alarm
                // status are filled.
                if (p.Sensor1AlarmAviable != false)
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[0] == T._("正常");
                    curFont = bNormal ? bSimhei : bSimheiRed;
                    curFonteNormal = bNormal ? SimHei : SimHeiRed;
                    curFontNormalTitle = bNormal ? curFontTitle : curFontRedTitle;
                    curFonteNormalTitle = bNormal ? curFontTitlee : curFontRedTitlee;
                    Paragraph parag = new Paragraph();
                    parag.Add(new Chunk(T._("H1: "), curFontNormalTitle));
                    parag.Add(new Chunk(T._("高于"), curFonteNormalTitle));
                    parag.Add(new Chunk(new string(' ', spaceCount) + p.UpperLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit, curFont));

                    PdfReportAlarmItem alarmitem = new PdfReportAlarmItem()
                    {
                        Value = parag,
                        Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                    };
                    if (type == 0)
                    {
                        alarmitem.Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[0]), curFont);
                        alarmitem.Type = new Paragraph(AlarmDescFormate(p.AlarmTypeUpperTempDesc[0]), curFonteNormal);
                        alarmitem.TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeUpTempDesc[0]), curFont);
                        alarmitem.Times = new Paragraph(p.AlarmEventUpTemp[0].ToString(), curFont);
                    }
                    pdfReportAlarms.Add(alarmitem);
                }

                // The ideal-range row follows H1 and shows the translated 不限 in the Delay column.
                // Its TotalTime is set only for type 0, through the last index, which is the row
                // just added.
                if (p.Sensor1AlarmAviable != false)
                {
                    pdfReportAlarms.Add(new PdfReportAlarmItem()
                    {
                        Value = new Paragraph(T._("理想区域") + ":", curFontTitlee),
                        Delay = new Paragraph(T._("不限"), curFontTitlee),
                    });
                    if (type == 0)
                    {
                        pdfReportAlarms[pdfReportAlarms.Count - 1].TotalTime = new Paragraph(GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeTempDSC)), bSimhei);
                    }
                }
                #endregion

                #region 温度下限

                // Lower limits switch to blue instead of red when the status is not the translated
                // 正常. L1 follows H1's rules and L2 follows H2's rules.
                if (p.Sensor1AlarmAviable != false)
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusDownTempDesc[0] == T._("正常");
                    curFont = bNormal ? bSimhei : bSimheiBlue;
                    curFonteNormal = bNormal ? SimHei : SimHeiBlue;
                    curFontNormalTitle = bNormal ? curFontTitle : curFontBlueTitle;
                    curFonteNormalTitle = bNormal ? curFontTitlee : curFontBluelTitlee;
                    Paragraph parag = new Paragraph();
                    parag.Add(new Chunk(T._("L1: "), curFontNormalTitle));
                    parag.Add(new Chunk(T._("低于"), curFonteNormalTitle));
                    parag.Add(new Chunk(new string(' ', spaceCount) + p.LowerLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit, curFont));

                    PdfReportAlarmItem alarmitem = new PdfReportAlarmItem()
                    {
                        Value = parag,
                        Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                    };
                    if (type == 0)
                    {
                        alarmitem.Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[0]), curFont);
                        alarmitem.Type = new Paragraph(AlarmDescFormate(p.AlarmTypeLowerTempDesc[0]), curFonteNormal);
                        alarmitem.TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeDownTempDesc[0]), curFont);
                        alarmitem.Times = new Paragraph(p.AlarmEventDownTemp[0].ToString(), curFont);
                    }

                    pdfReportAlarms.Add(alarmitem);
                }

                if (p.Sensor1AlarmAviable != false && type != 1 && !Consts.Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]))
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusDownTempDesc[1] == T._("正常");
                    curFont = bNormal ? bSimhei : bSimheiBlue;
                    curFonteNormal = bNormal ? SimHei : SimHeiBlue;
                    curFontNormalTitle = bNormal ? curFontTitle : curFontBlueTitle;
                    curFonteNormalTitle = bNormal ? curFontTitlee : curFontBluelTitlee;
                    Paragraph parag = new Paragraph();
                    parag.Add(new Chunk(T._("L2: "), curFontNormalTitle));
                    parag.Add(new Chunk(T._("低于"), curFonteNormalTitle));
                    parag.Add(new Chunk(new string(' ', spaceCount) + p.LowerLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit, curFont));

                    PdfReportAlarmItem alarmitem = new PdfReportAlarmItem()
                    {
                        Value = parag,
                        Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                    };
                    if (type == 0)
                    {
                        alarmitem.Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[1]), curFont);
                        alarmitem.Type = new Paragraph(AlarmDescFormate(p.AlarmTypeLowerTempDesc[1]), curFonteNormal);
                        alarmitem.TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeDownTempDesc[1]), curFont);
                        alarmitem.Times = new Paragraph(p.AlarmEventDownTemp[1].ToString(), curFont);
                    }

                    pdfReportAlarms.Add(alarmitem);
                }
                #endregion

                //温度报警行之后加一行空行
                if (p.Sensor1AlarmAviable != false && pdfReportAlarms.Count > 0)
                {
                    // This separator is added only after sensor 1's rows, so a logger whose sensor
                    // 1 may not alarm starts directly with sensor 2's rows.
                    pdfReportAlarms.Add(new PdfReportAlarmItem());
                }

                if (p.Sensor2AlarmAviable == true)
                {
                    // isHum is true for types other than 1. For type 1 it follows whether
                    // Sensor2Unit starts with "%", and false switches the labels from HH/HL to
                    // H2/L2. A temperature model with a built-in sensor skips this block and gets
                    // neither sensor-2 rows nor the three blank rows.
                    bool isHum = true;
                    if (type == 1)
                    {
                        isHum = Consts.Public.Sensor2Unit.StartsWith("%");
                    }
                    if (!(p.ModelValue == Consts.Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置")))
                    {
                        #region 湿度上限
                        // An unused upper limit drops the HH row. For type 0, the sensor-2
                        // ideal-range row, with its TotalTime, appears only when both limits are
                        // in use. Other types add it without a time whatever the limits are.
                        if (Consts.Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                        }
                        else
                        {
                            //正常监控用蓝色，报警状态用红色标记
                            bool bNormal = p.AlarmStatusUpHumiDesc[0] == T._("正常");
                            curFont = bNormal ? bSimhei : bSimheiRed;
                            curFonteNormal = bNormal ? SimHei : SimHeiRed;
                            curFontNormalTitle = bNormal ? curFontTitle : curFontRedTitle;
                            curFonteNormalTitle = bNormal ? curFontTitlee : curFontRedTitlee;
                            Paragraph parag = new Paragraph();
                            parag.Add(new Chunk(isHum ? T._("HH: ") : T._("H2: "), curFontNormalTitle));
                            parag.Add(new Chunk(T._("高于"), curFonteNormalTitle));
                            parag.Add(new Chunk(new string(' ', spaceCount) + p.UpperLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit, curFont));

                            PdfReportAlarmItem alarmitem = new PdfReportAlarmItem()
                            {
                                Value = parag,
                                Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                            };
                            if (type == 0)
                            {
                                alarmitem.Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayUpperHumiDesc[0]), curFont);
                                alarmitem.Type = new Paragraph(AlarmDescFormate(p.AlarmTypeUpperHumiDesc[0]), curFonteNormal);
                                alarmitem.TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeUpHumiDesc[0]), curFont);
                                alarmitem.Times = new Paragraph(p.AlarmEventUpHumi[0].ToString(), curFont);
                            }

                            pdfReportAlarms.Add(alarmitem);

                        }
                        if (type == 0)
                        {
                            if (Consts.Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]) || Consts.Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                            {
                            }
                            else
                            {
                                pdfReportAlarms.Add(new PdfReportAlarmItem()
                                {
                                    Value = new Paragraph(T._("理想区域") + ":", curFontTitlee),
                                    Delay = new Paragraph(T._("不限"), curFontTitlee),
                                    TotalTime = new Paragraph(GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeHumiDSC)), bSimhei),
                                });
                            }
                        }
                        else
                        {
                            pdfReportAlarms.Add(new PdfReportAlarmItem()
                            {
                                Value = new Paragraph(T._("理想区域") + ":", curFontTitlee),
                                Delay = new Paragraph(T._("不限"), curFontTitlee),
                            });
                        }
                        #endregion

                        #region 湿度下限
                        // HL comes last, after the sensor-2 ideal-range row, and uses blue alarm
                        // fonts like the temperature lower limits.
                        if (Consts.Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                        }
                        else
                        {
                            //正常监控用蓝色，报警状态用红色标记
                            bool bNormal = p.AlarmStatusDownHumiDesc[0] == T._("正常");
                            curFont = bNormal ? bSimhei : bSimheiBlue;
                            curFonteNormal = bNormal ? SimHei : SimHeiBlue;
                            curFontNormalTitle = bNormal ? curFontTitle : curFontBlueTitle;
                            curFonteNormalTitle = bNormal ? curFontTitlee : curFontBluelTitlee;
                            Paragraph parag = new Paragraph();
                            parag.Add(new Chunk(isHum ? T._("HL: ") : T._("L2: "), curFontNormalTitle));
                            parag.Add(new Chunk(T._("低于"), curFonteNormalTitle));
                            parag.Add(new Chunk(new string(' ', spaceCount) + p.LowerLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit, curFont));

                            PdfReportAlarmItem alarmitem = new PdfReportAlarmItem()
                            {
                                Value = parag,
                                Statue = new Paragraph(bNormal ? sOk : sAlarm, curFont)
                            };
                            if (type == 0)
                            {
                                alarmitem.Delay = new Paragraph(GetShortTimeDHMS(p.AlarmDelayLowerHumiDesc[0]), curFont);
                                alarmitem.Type = new Paragraph(AlarmDescFormate(p.AlarmTypeLowerHumiDesc[0]), curFonteNormal);
                                alarmitem.TotalTime = new Paragraph(GetShortTimeDHMS(p.TotalTimeDownHumiDesc[0]), curFont);
                                alarmitem.Times = new Paragraph(p.AlarmEventDwonHumi[0].ToString(), curFont);
                            }

                            pdfReportAlarms.Add(alarmitem);
                        }
                        #endregion
                    }
                }
                else//传感器2不允许报警时，显示空行
                {
                    // Three blank rows stand in for the three rows sensor 2 would otherwise add:
                    // upper limit, ideal range and lower limit.
                    for (int i = 0; i < 3; i++)
                    {
                        pdfReportAlarms.Add(new PdfReportAlarmItem());

                    }
                }

                //将剩余行填充空行
                if ((pdfReportAlarms != null) && (pdfReportAlarms.Count < totalCount))
                {
                    // nSurplus is fixed before the loop because Count grows as rows are added.
                    // With 6 rows and totalCount 10, four blanks are added.
                    int nSurplus = totalCount - pdfReportAlarms.Count;
                    for (int i = 0; i < nSurplus; i++)
                    {
                        pdfReportAlarms.Add(new PdfReportAlarmItem());
                    }
                }
            }

            return pdfReportAlarms;
        }

        /// <param name="p"></param>
        /// <param name="type">
        /// type=1：电脑版软件的报告
        /// </param>
        /// <returns></returns>
        public static List<ExcelReportAlarmItem> GetExcelReportAlarms(Parameters p, HSSFFont fNormal, HSSFFont fUp, HSSFFont fDomn, int type)
        {
            // Excel version of GetPdfReportAlarms, with the same limit order, labels and type
            // rules. Each row holds plain strings and one HSSFFont: fNormal for a normal status,
            // fUp for upper alarms and fDomn for lower alarms. Unlike the PDF version, there is no
            // separator after temperature, no blank rows when sensor 2 may not alarm and no
            // padding. Type 0 with every limit in use gives 9 rows; type 1 with both sensors in
            // use gives 6.
            List<ExcelReportAlarmItem> items = new List<ExcelReportAlarmItem>();
            if (p.AlarmModeTempValue == 0)
            {
                //当报警方式为off时，显示空行
                for (int i = 0; i < 10; i++)
                {
                    // The empty rows still carry fNormal, so every item has a font when it is
                    // written to cells.
                    items.Add(new ExcelReportAlarmItem() { Font = fNormal });
                }
            }
            else
            {
                string sOk = "Ok";
                string sAlarm = "Alarm";
                int spaceCount = 4;

                #region 温度上限

                // The PDF condition, inverted: type 1, an unused H3 limit, or sensor 1 not allowed
                // to alarm leaves the row out.
                if (type == 1 || Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]) || p.Sensor1AlarmAviable == false)
                {
                    //Empty
                }
                else
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[2] == T._("正常");
                    items.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("H3: ") + T._("高于") + new string(' ', spaceCount) + p.UpperLimitTempValue[2].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[2]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[2]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[2]),
                        Times = p.AlarmEventUpTemp[2].ToString(),
                        Statue = bNormal ? sOk : sAlarm,
                        Font = bNormal ? fNormal : fUp
                    });
                }
                if (type == 1 || Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]) || p.Sensor1AlarmAviable == false)
                {
                    //Empty
                }
                else
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[1] == T._("正常");
                    items.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("H2: ") + T._("高于") + new string(' ', spaceCount) + p.UpperLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[1]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[1]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[1]),
                        Times = p.AlarmEventUpTemp[1].ToString(),
                        Statue = bNormal ? sOk : sAlarm,
                        Font = bNormal ? fNormal : fUp
                    });
                }
                if (p.Sensor1AlarmAviable != false)
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusUpTempDesc[0] == T._("正常");
                    // An Excel row takes one font, so the whole H1 row is coloured by its status:
                    // fNormal for the translated 正常, and fUp otherwise.
                    ExcelReportAlarmItem alarmitem = new ExcelReportAlarmItem()
                    {
                        Value = T._("H1: ") + T._("高于") + new string(' ', spaceCount) + p.UpperLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit,
                        Statue = bNormal ? sOk : sAlarm,
                        Font = bNormal ? fNormal : fUp
                    };

                    if (type == 0)
                    {
                        alarmitem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[0]);
                        alarmitem.Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[0]);
                        alarmitem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[0]);
                        alarmitem.Times = p.AlarmEventUpTemp[0].ToString();
                    }
                    items.Add(alarmitem);
                }

                if (p.Sensor1AlarmAviable != false)
                {
                    items.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("理想区域") + ":",
                        Delay = T._("不限"),
                        Font = fNormal
                    });
                    // As in the PDF version, the ideal range's TotalTime is filled only for type
                    // 0, on the row just added.
                    if (type == 0)
                    {
                        items[items.Count - 1].TotalTime = GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeTempDSC));
                    }
                }

                #endregion

                #region 温度下限

                if (p.Sensor1AlarmAviable != false)
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusDownTempDesc[0] == T._("正常");
                    // Lower-limit rows use fDomn instead of fUp when the status is not the
                    // translated 正常.
                    ExcelReportAlarmItem alarmitem = new ExcelReportAlarmItem()
                    {
                        Value = T._("L1: ") + T._("低于") + new string(' ', spaceCount) + p.LowerLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit,
                        Statue = bNormal ? sOk : sAlarm,
                        Font = bNormal ? fNormal : fDomn
                    };

                    if (type == 0)
                    {
                        alarmitem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[0]);
                        alarmitem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[0]);
                        alarmitem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[0]);
                        alarmitem.Times = p.AlarmEventDownTemp[0].ToString();
                    }
                    items.Add(alarmitem);

                }

                if (type == 1 || Consts.Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]) || p.Sensor1AlarmAviable == false)
                {
                    //Empty
                }
                else
                {
                    //正常监控用蓝色，报警状态用红色标记
                    bool bNormal = p.AlarmStatusDownTempDesc[1] == T._("正常");
                    ExcelReportAlarmItem alarmitem = new ExcelReportAlarmItem()
                    {
                        Value = T._("L2: ") + T._("低于") + new string(' ', spaceCount) + p.LowerLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit,
                        Statue = bNormal ? sOk : sAlarm,
                        Font = bNormal ? fNormal : fDomn
                    };

                    if (type == 0)
                    {
                        alarmitem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[1]);
                        alarmitem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[1]);
                        alarmitem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[1]);
                        alarmitem.Times = p.AlarmEventDownTemp[1].ToString();
                    }
                    items.Add(alarmitem);
                }

                #endregion

                if (p.Sensor2AlarmAviable == true)
                {
                    // Same label rule as the PDF version: for type 1 only, a Sensor2Unit not
                    // starting with "%" changes HH/HL to H2/L2.
                    bool isHum = true;
                    if (type == 1)
                    {
                        isHum = Consts.Public.Sensor2Unit.StartsWith("%");
                    }
                    if (!(p.ModelValue == Consts.Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置")))
                    {
                        #region 湿度上限
                        // Unlike the PDF version, an unused sensor-2 limit adds an empty fNormal
                        // row instead of nothing. The sensor-2 block therefore adds exactly three
                        // rows whenever it runs: upper, ideal range and lower.
                        if (Consts.Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                            items.Add(new ExcelReportAlarmItem() { Font = fNormal });
                        }
                        else
                        {
                            //正常监控用蓝色，报警状态用红色标记
                            bool bNormal = p.AlarmStatusUpHumiDesc[0] == T._("正常");
                            ExcelReportAlarmItem alarmitem = new ExcelReportAlarmItem()
                            {
                                Value = isHum ? T._("HH: ") : T._("H2: "),
                                Statue = bNormal ? sOk : sAlarm,
                                Font = bNormal ? fNormal : fUp
                            };
                            alarmitem.Value += T._("高于") + new string(' ', spaceCount) + p.UpperLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit;

                            if (type == 0)
                            {
                                alarmitem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperHumiDesc[0]);
                                alarmitem.Type = AlarmDescFormate(p.AlarmTypeUpperHumiDesc[0]);
                                alarmitem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpHumiDesc[0]);
                                alarmitem.Times = p.AlarmEventUpHumi[0].ToString();
                            }

                            items.Add(alarmitem);

                        }
                        if (type == 0)
                        {
                            if (Consts.Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]) || Consts.Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                            {
                                items.Add(new ExcelReportAlarmItem() { Font = fNormal });
                            }
                            else
                            {
                                items.Add(new ExcelReportAlarmItem() { Value = T._("理想区域") + ":", Delay = T._("不限"), TotalTime = GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeHumiDSC)), Font = fNormal });
                            }
                        }
                        else
                        {
                            items.Add(new ExcelReportAlarmItem() { Value = T._("理想区域") + ":", Delay = T._("不限"), Font = fNormal });
                        }
                        #endregion

                        #region 湿度下限
                        if (Consts.Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                            items.Add(new ExcelReportAlarmItem() { Font = fNormal });

                        }
                        else
                        {
                            //正常监控用蓝色，报警状态用红色标记
                            bool bNormal = p.AlarmStatusDownHumiDesc[0] == T._("正常");
                            // Here Statue and Font are set after the type-0 block rather than in
                            // the initializer, which gives the same result as the other rows.
                            ExcelReportAlarmItem alarmitem = new ExcelReportAlarmItem()
                            {
                                Value = isHum ? T._("HL: ") : T._("L2: ")
                            };
                            alarmitem.Value += T._("低于") + new string(' ', spaceCount) + p.LowerLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit;

                            if (type == 0)
                            {
                                alarmitem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerHumiDesc[0]);
                                alarmitem.Type = AlarmDescFormate(p.AlarmTypeLowerHumiDesc[0]);
                                alarmitem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownHumiDesc[0]);
                                alarmitem.Times = p.AlarmEventDwonHumi[0].ToString();
                            }

                            //正常监控用蓝色，报警状态用红色标记
                            alarmitem.Statue = bNormal ? sOk : sAlarm;
                            alarmitem.Font = bNormal ? fNormal : fDomn;
                            items.Add(alarmitem);
                        }
                        #endregion
                    }

                }
            }
            return items;
        }

        /// <summary>
        /// Builds the text report's alarm lines, one entry per limit, each starting with "\r\n". A
        /// line holds the label, "(sensor name)", and then, tab-separated, the limit with its unit,
        /// delay, total time, event count and status; an unused limit shows NotApplicable instead.
        /// The order is sensor 1 above 3, above 2, above 1, below 1, below 2 (levels 3 and 2 only
        /// for type 0), then sensor 2 above 1 and below 1. Sensor 1 lines ignore
        /// Sensor1AlarmAviable, and times are written unshortened.
        /// </summary>
        public static List<string> GetTxtReportAlarms(Parameters p, int type)
        {
            string tab = "\t";
            List<string> items = new List<string>();
            StringBuilder info = new StringBuilder();
            // The builder starts with a space and a line break. Because info is cleared after each
            // Add, that prefix appears only in the first entry: the above-3 line for type 0,
            // otherwise the above-1 line.
            info.AppendLine(" ");

            if (p.AlarmModeTempValue == 0)
            {
                // Alarm mode 0 returns a single empty string, and the builder's leading line is
                // discarded.
                items.Add(string.Empty);
            }
            else
            {
                //温度
                if (type == 0)
                {
                    if (Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]))
                    {
                        info.Append(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(Consts.Default.NotApplicable);
                    }
                    else
                    {
                        info.Append(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(p.UpperLimitTempValue[2].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit + tab);
                        info.Append(p.AlarmDelayUpperTempDesc[2] + tab);
                        info.Append(p.TotalTimeUpTempDesc[2] + tab);
                        info.Append(p.AlarmEventUpTemp[2].ToString() + tab);
                        info.Append(p.AlarmStatusUpTempDesc[2]);
                    }
                    // Concatenating with "\r\n" turns the builder into a string before Clear
                    // empties it for the next line.
                    items.Add("\r\n" + info);
                    info.Clear();

                    if (Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]))
                    {
                        info.Append(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(Consts.Default.NotApplicable);
                    }
                    else
                    {
                        info.Append(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(p.UpperLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit + tab);
                        info.Append(p.AlarmDelayUpperTempDesc[1] + tab);
                        info.Append(p.TotalTimeUpTempDesc[1] + tab);
                        info.Append(p.AlarmEventUpTemp[1].ToString() + tab);
                        info.Append(p.AlarmStatusUpTempDesc[1]);
                    }
                    items.Add("\r\n" + info);
                    info.Clear();
                }

                if (Consts.Public.IsUnsedSensor1(p, p.UpperLimitTempValue[0]))
                {
                    info.Append(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                    info.Append(Consts.Default.NotApplicable);
                }
                else
                {
                    info.Append(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                    info.Append(p.UpperLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit + tab);
                    info.Append(p.AlarmDelayUpperTempDesc[0] + tab);
                    info.Append(p.TotalTimeUpTempDesc[0].ToString() + tab);
                    info.Append(p.AlarmEventUpTemp[0].ToString() + tab);
                    info.Append(p.AlarmStatusUpTempDesc[0].ToString());
                }
                items.Add("\r\n" + info);
                info.Clear();

                if (Consts.Public.IsUnsedSensor1(p, p.LowerLimitTempValue[0]))
                {
                    info.Append(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                    info.Append(Consts.Default.NotApplicable);
                }
                else
                {
                    info.Append(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                    info.Append(p.LowerLimitTempValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit + tab);
                    info.Append(p.AlarmDelayLowerTempDesc[0] + tab);
                    info.Append(p.TotalTimeDownTempDesc[0] + tab);
                    info.Append(p.AlarmEventDownTemp[0].ToString() + tab);
                    info.Append(p.AlarmStatusDownTempDesc[0]);
                }
                items.Add("\r\n" + info);
                info.Clear();
                if (type == 0)
                {
                    if (Consts.Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]))
                    {
                        info.Append(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(Consts.Default.NotApplicable);
                    }
                    else
                    {
                        info.Append(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")" + tab);
                        info.Append(p.LowerLimitTempValue[1].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor1Unit + tab);
                        info.Append(p.AlarmDelayLowerTempDesc[1] + tab);
                        info.Append(p.TotalTimeDownTempDesc[1] + tab);
                        info.Append(p.AlarmEventDownTemp[1].ToString() + tab);
                        info.Append(p.AlarmStatusDownTempDesc[1]);
                    }
                    items.Add("\r\n" + info);
                    info.Clear();
                }


                // Sensor 2 lines need Sensor2AlarmAviable true and a model that is not a
                // temperature model with a built-in sensor. They reuse the level-1 labels, with
                // Sensor2Name in brackets.
                if (p.Sensor2AlarmAviable == true)
                {
                    //湿度2行

                    if (p.ModelValue == Consts.Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置"))
                    {
                        //内置传感器时，不输出湿度报警项目
                    }
                    else
                    {
                        if (Consts.Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                            info.Append(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")" + tab);
                            info.Append(Consts.Default.NotApplicable);
                        }
                        else
                        {
                            info.Append(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")" + tab);
                            info.Append(p.UpperLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit + tab);
                            info.Append(p.AlarmDelayUpperHumiDesc[0] + tab);
                            info.Append(p.TotalTimeUpHumiDesc[0] + tab);
                            info.Append(p.AlarmEventUpHumi[0].ToString() + tab);
                            info.Append(p.AlarmStatusUpHumiDesc[0]);
                        }
                        items.Add("\r\n" + info);
                        info.Clear();

                        //湿度低于1
                        if (Consts.Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                            info.Append(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")" + tab);
                            info.Append(Consts.Default.NotApplicable);
                        }
                        else
                        {
                            info.Append(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")" + tab);
                            info.Append(p.LowerLimitHumiValue[0].ToString(Consts.Default.OneDecimalPoint) + Consts.Public.Sensor2Unit + tab);
                            info.Append(p.AlarmDelayLowerHumiDesc[0] + tab);
                            info.Append(p.TotalTimeDownHumiDesc[0] + tab);
                            info.Append(p.AlarmEventDwonHumi[0].ToString() + tab);
                            info.Append(p.AlarmStatusDownHumiDesc[0]);
                        }
                        items.Add("\r\n" + info);
                        info.Clear();
                    }

                }
            }
            return items;
        }

        /// <summary>
        /// Joins the two maxima as MaxTemDSC+Sensor1Unit + " / " + MaxHumiDSC+Sensor2Unit. The
        /// sensor 1 part appears only when Sensor1AlarmAviable is not false, and is NotApplicable
        /// if IsUnsedSensor1 returns true or the value is NaN. The sensor 2 part needs
        /// Sensor2AlarmAviable true and a value in use, and gets no unit when MaxHumiDSC is
        /// NotApplicable. If neither part appears, NotApplicable is returned.
        /// </summary>
        public static string GetMaximumValueString(Parameters p)
        {
            string value = string.Empty;
            if (p.Sensor1AlarmAviable != false)
            {
                if (Consts.Public.IsUnsedSensor1(p, p.MaxTemValue) || float.IsNaN(p.MaxTemValue))
                {
                    //温度不参与最大值
                    value += Consts.Default.NotApplicable;
                }
                else
                {
                    value += p.MaxTemDSC + Consts.Public.Sensor1Unit;
                }
            }
            if (Consts.Public.IsUnsedSensor2(p, p.MaxHumiValue) || p.Sensor2AlarmAviable == false)
            {
                //湿度不参与最大值
                value += string.Empty;
            }
            else
            {
                // The separator depends on the flag, not on sensor 1 giving a number, so an unused
                // sensor-1 value still has " / " after its NotApplicable text.
                if (p.Sensor1AlarmAviable != false)
                {
                    value += " / ";
                }
                value += p.MaxHumiDSC + (p.MaxHumiDSC == Consts.Default.NotApplicable ? string.Empty : Consts.Public.Sensor2Unit);
            }
            if (string.IsNullOrEmpty(value))
            {
                value = Consts.Default.NotApplicable;
            }
            return value;
        }

        /// <summary>
        /// Only a MaxTemValue exactly equal to -1000f selects NotApplicable. Otherwise MaxTemDSC is
        /// returned without a unit, unlike the humidity version, which appends Sensor2Unit.
        /// </summary>
        public static string GetMaximumTemString(Parameters p)
        {
            string value = string.Empty;
            if (p.MaxTemValue == -1000f)
            {
                //温度不参与最大值
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.MaxTemDSC;
            }
            return value;
        }

        /// <summary>
        /// NotApplicable when sensor 2 may not alarm or MaxHumiValue is exactly -1000f; otherwise
        /// the text followed by Sensor2Unit.
        /// </summary>
        public static string GetMaximumHumString(Parameters p)
        {
            string value = string.Empty;
            if (p.Sensor2AlarmAviable == false || p.MaxHumiValue == -1000f)
            {
                //传感器2不允许报警时，不显示
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.MaxHumiDSC + Consts.Public.Sensor2Unit;
            }
            return value;
        }


        /// <summary>
        /// Same construction as GetMaximumValueString, using the minimum values. With sensor 1 in
        /// use and sensor 2 disabled, the result is MinTemDSC + Sensor1Unit with no separator.
        /// </summary>
        public static string GetMinimumValueString(Parameters p)
        {
            string value = string.Empty;

            if (p.Sensor1AlarmAviable != false)
            {
                if (Consts.Public.IsUnsedSensor1(p, p.MinTemValue) || float.IsNaN(p.MinTemValue))
                {
                    //温度不参与最小值
                    value += Consts.Default.NotApplicable;
                }
                else
                {
                    value += p.MinTemDSC + Consts.Public.Sensor1Unit;
                }
            }

            if (Consts.Public.IsUnsedSensor2(p, p.MinHumiValue) || p.Sensor2AlarmAviable == false)
            {
                //湿度不参与最小值
                value += string.Empty;
            }
            else
            {
                if (p.Sensor1AlarmAviable != false)
                {
                    value += " / ";
                }
                value += p.MinHumiDSC + (p.MinHumiDSC == Consts.Default.NotApplicable ? string.Empty : Consts.Public.Sensor2Unit);
            }
            if (string.IsNullOrEmpty(value))
            {
                value = Consts.Default.NotApplicable;
            }
            return value;
        }

        /// <summary>
        /// Unit-less minimum temperature text. A MinTemValue exactly equal to -1000f selects
        /// NotApplicable.
        /// </summary>
        public static string GetMinimumTemString(Parameters p)
        {
            string value = string.Empty;
            if (p.MinTemValue == -1000f)
            {
                //温度不参与最小值
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.MinTemDSC;
            }
            return value;
        }

        public static string GetMinimumHumString(Parameters p)
        {
            string value = string.Empty;

            if (p.Sensor2AlarmAviable == false || p.MinHumiValue == -1000f)
            {
                //传感器2不允许报警时，不显示
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.MinHumiDSC + Consts.Public.Sensor2Unit;
            }
            return value;
        }

        /// <summary>
        /// Same construction with average values. As in the maximum and minimum versions, NaN is
        /// checked only for the sensor 1 value; the sensor 2 value goes through IsUnsedSensor2 and
        /// the flag only.
        /// </summary>
        public static string GetAaverageValueString(Parameters p)
        {
            string value = string.Empty;

            if (p.Sensor1AlarmAviable != false)
            {
                if (Consts.Public.IsUnsedSensor1(p, p.AverageTemValue) || float.IsNaN(p.AverageTemValue))
                {
                    //温度不参与最平均值
                    value += Consts.Default.NotApplicable;
                }
                else
                {
                    value += p.AverageTemDSC + Consts.Public.Sensor1Unit;
                }
            }

            if (Consts.Public.IsUnsedSensor2(p, p.AverageHumiValue) || p.Sensor2AlarmAviable == false)
            {
                //湿度不参与最平均值
                value += string.Empty;
            }
            else
            {
                if (p.Sensor1AlarmAviable != false)
                {
                    value += " / ";
                }
                value += p.AverageHumiDSC + (p.AverageHumiDSC == Consts.Default.NotApplicable ? string.Empty : Consts.Public.Sensor2Unit);
            }
            if (string.IsNullOrEmpty(value))
            {
                value = Consts.Default.NotApplicable;
            }
            return value;
        }

        /// <summary>
        /// Unit-less average temperature text. An AverageTemValue exactly equal to -1000f selects
        /// NotApplicable.
        /// </summary>
        public static string GetAaverageTemString(Parameters p)
        {
            string value = string.Empty;
            if (p.AverageTemValue == -1000f)
            {
                //温度不参与平均值
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.AverageTemDSC;
            }
            return value;
        }

        /// <summary>
        /// NotApplicable when sensor 2 may not alarm or AverageHumiValue is exactly -1000f;
        /// otherwise AverageHumiDSC with Sensor2Unit.
        /// </summary>
        public static string GetAaverageHumString(Parameters p)
        {
            string value = string.Empty;

            if (p.Sensor2AlarmAviable == false || p.AverageHumiValue == -1000f)
            {
                //传感器2不允许报警时，不显示
                value = Consts.Default.NotApplicable;
            }
            else
            {
                value = p.AverageHumiDSC + Consts.Public.Sensor2Unit;
            }
            return value;
        }

        #region MKT

        /// <summary>
        /// Uses sensor 1 rules only: an unused or NaN value gives NotApplicable, otherwise MKTDSC
        /// with Sensor1Unit. Unlike the combined strings above, it does not look at
        /// Sensor1AlarmAviable.
        /// </summary>
        public static string GetMKTString(Parameters p)
        {
            if (Consts.Public.IsUnsedSensor1(p, p.MKTValue) || float.IsNaN(p.MKTValue))
            {
                return Consts.Default.NotApplicable;
            }

            return p.MKTDSC + Consts.Public.Sensor1Unit;
        }

        #endregion

        /// <summary>
        /// 多台记录仪数据表中第 i 台的起始列：之前各台的列宽（数据列数加序号列）之和
        /// </summary>
        public static int MultipleRecordColumnStart(List<Parameters> parameters, int i)
        {
            // For loggers with 3 and 5 data columns, i = 2 gives (3 + 1) + (5 + 1) = 10, and i = 0
            // gives 0. Counts come from the int-width CalculateDataTableColumn, so a temperature
            // logger with a non-built-in sensor counts 4. An i above parameters.Count throws when
            // parameters[k] is indexed.
            int start = 0;
            for (int k = 0; k < i; k++)
            {
                start += CalculateDataTableColumn(parameters[k]) + 1;
            }
            return start;
        }

        /// <summary>
        /// 多台记录仪的记录数量的最大值
        /// </summary>
        /// <returns></returns>
        public static int MultipleRecordMaxRows(List<Parameters> parameters)
        {
            // Row counts 120, 300 and 80 give 300, and an empty list gives 0. A null RecordDT in
            // any entry throws at Rows.
            int maxRows = 0;
            if (parameters.Count > 0)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (maxRows < parameters[i].RecordDT.Rows.Count)
                    {
                        maxRows = parameters[i].RecordDT.Rows.Count;
                    }
                }
            }
            return maxRows;
        }
        /// <summary>
        /// 多台记录仪的记录数量的和
        /// </summary>
        /// <returns></returns>
        public static int MultipleRecordTotalRows(List<Parameters> parameters)
        {
            // Row counts 120, 300 and 80 give 500, and an empty list gives 0. The sum is held in
            // an int.
            int totalRows = 0;
            if (parameters.Count > 0)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    totalRows += parameters[i].RecordDT.Rows.Count;
                }
            }
            return totalRows;
        }

        /// <summary>
        /// Scales a row index into a progress value. It multiplies before it divides, so for
        /// example num = 10, total = 250, max = 100 gives 10 * 250 / 100 = 25.
        /// maxRowCount must be non-zero, or the division throws DivideByZeroException.
        /// </summary>
        public static int MultipleRecordProgress(int num, int maxRowCount, int totalRowCount)
        {
            // The long cast keeps the product from overflowing.
            return Convert.ToInt32((long)num * totalRowCount / maxRowCount);
        }
    }
}
