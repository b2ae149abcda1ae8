using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// Writes the first logger's trip as a tab-separated text report: the device, alarm and
        /// statistics blocks, the marks, then one line per reading, where the date is shown only
        /// on the first line and when the day changes. Returns false when cancelled or on error.
        /// </summary>
        private bool ExportToTxt(Report report)
        {
            try
            {
                Parameters p = report.Parameters[0];
                string tab = "\t";
                StringBuilder txt = new StringBuilder();
                txt.AppendLine(T._("数据报告"));
                txt.AppendLine(T._("文件创建于:") + report.Time.ToString(Default.DateTimeFormat));
                txt.AppendLine();
                txt.AppendLine(T._("设备信息"));
                txt.AppendLine(T._("设备型号") + ":" + tab + p.ModelDesc);
                txt.AppendLine(T._("序列号") + ":" + tab + p.SerialNum);
                txt.AppendLine(T._("固件版本号") + ":" + tab + p.FirmwareVersionDesc);
                txt.AppendLine(T._("行程编码") + ":" + tab + p.TravelNum);
                txt.AppendLine(T._("行程描述") + ":" + tab + p.TravelDesc);
                txt.AppendLine(T._("记录间隔") + ":" + tab + Helper.GetShortTimeDHMS(Public.IntervalTimeToString(p.IntervalValue)));
                txt.AppendLine();
                txt.Append(T._("报警阈值") + ":");
                foreach (string alarm in Helper.GetTxtReportAlarms(p, 0))
                {
                    txt.Append(alarm);
                }
                txt.AppendLine();
                txt.AppendLine();
                txt.AppendLine(T._("统计信息"));
                txt.AppendLine(T._("最大值") + ":" + tab + Helper.GetMaximumValueString(p));
                txt.AppendLine(T._("最小值") + ":" + tab + Helper.GetMinimumValueString(p));
                txt.AppendLine(T._("平均值") + ":" + tab + Helper.GetAaverageValueString(p));
                txt.AppendLine(T._("平均动力学温度") + ":" + tab + Helper.GetMKTString(p));
                txt.AppendLine(T._("首条记录时间") + ":" + tab + p.FirstRecordTimeDSC);
                txt.AppendLine(T._("末条记录时间") + ":" + tab + p.LastRecordTIimeDSC);
                txt.AppendLine(T._("记录时长") + ":" + tab + p.ElapsedTimeDesc);
                txt.AppendLine(T._("数据点数") + ":" + tab + p.RecordsNumber);
                txt.AppendLine();
                txt.AppendLine(T._("标记时间") + ":" + Helper.GetMarkRecordList4Txt(p));
                txt.AppendLine();

                bool hasValue2 = p.Sensor2AlarmAviable && !(p.ModelValue == Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置"));
                txt.Append(T._("序号") + tab + T._("时间") + tab + Public.Sensor1Name + Public.Sensor1Unit);
                txt.AppendLine(hasValue2 ? tab + Public.Sensor2Name + Public.Sensor2Unit : string.Empty);

                DataTable dt = report.IsOnlyAlarmDataList ? p.AlarmRecordDT : p.RecordDT;
                string previousTime = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    string time = Convert.ToString(row["Time"]);
                    bool isPause = Convert.ToBoolean(row["Pause"]);
                    string clock = Convert.ToDateTime(row["Time"]).ToString(Default.TimeType, Default.FormatProvider);
                    string day = Helper.CellTimeFormate(time, i, previousTime);
                    txt.Append((i + 1) + tab + (day == clock ? clock : day + " " + clock));
                    txt.Append(tab + (isPause ? T._("暂停") : SentinelText(row, "Value1") ?? Convert.ToSingle(row["Value1"]).ToString(Default.OneDecimalPoint)));
                    if (hasValue2)
                    {
                        txt.Append(tab + (isPause ? T._("暂停") : SentinelText(row, "Value2") ?? Convert.ToSingle(row["Value2"]).ToString(Default.OneDecimalPoint)));
                    }
                    txt.AppendLine();
                    previousTime = time;

                    if (!ReportProgress(i, dt.Rows.Count))
                    {
                        return false;
                    }
                }

                File.WriteAllText(report.FileName, txt.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The text for a reading that is no measurement: -9999 (cleared in the alarm list) and a
        /// column the table does not hold are blank, -1000 NC, -1001 USB, -1002 low voltage; null
        /// for a real reading.
        /// </summary>
        private static string SentinelText(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column))
                return " ";
            float value = Convert.ToSingle(row[column]);
            if (value == -9999f)
                return " ";
            if (value == -1000f)
                return T._("NC");
            if (value == -1001f)
                return T._("USB");
            if (value == -1002f)
                return T._("低电压");
            return null;
        }

        /// <summary>
        /// Writes one reading into dataRow (created on sheet at index when null), from column
        /// offset on: the record's number, the time, sensor 1 and, when the second sensor column
        /// is shown, sensor 2. Real readings are written as numbers and the time as a date, so
        /// the styles' formats apply. The row is coloured as in the PDF list: a mark green, a
        /// pause or a sensor error gray, over the upper limit red, under the lower limit blue,
        /// else black; sensor 2 colours the row only while sensor 1 leaves it black.
        /// </summary>
        private void DataTableRowExcel(Parameters p, HSSFSheet sheet, int index, DataRow row,
            HSSFCellStyle grayStyle, HSSFCellStyle grayDateStyle, HSSFCellStyle redStyle, HSSFCellStyle redDateStyle,
            HSSFCellStyle blackStyle, HSSFCellStyle blackDateStyle, HSSFCellStyle blueStyle, HSSFCellStyle blueDateStyle,
            HSSFCellStyle greenStyle, HSSFCellStyle greenDateStyle, ref HSSFRow dataRow, int offset)
        {
            if (dataRow == null)
            {
                dataRow = sheet.CreateRow(index) as HSSFRow;
            }
            bool isMark = Convert.ToBoolean(row["Mark"]);
            bool isPause = Convert.ToBoolean(row["Pause"]);
            bool hasValue1 = row.Table.Columns.Contains("Value1");
            bool hasValue2 = p.Sensor2AlarmAviable && row.Table.Columns.Contains("Value2")
                && !(p.ModelValue == Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置"));

            HSSFCellStyle style = blackStyle, dateStyle = blackDateStyle;
            if (isMark)
            {
                style = greenStyle;
                dateStyle = greenDateStyle;
            }
            else if (isPause)
            {
                style = grayStyle;
                dateStyle = grayDateStyle;
            }
            else
            {
                int color = hasValue1 && p.Sensor1AlarmAviable != false
                    ? LimitColor(p, Convert.ToSingle(row["Value1"]), p.UpperLimitTempValue[0], p.LowerLimitTempValue[0]) : 0;
                if (color == 0 && hasValue2)
                {
                    color = LimitColor(p, Convert.ToSingle(row["Value2"]), p.UpperLimitHumiValue[0], p.LowerLimitHumiValue[0]);
                }
                if (color == 1)
                {
                    style = redStyle;
                    dateStyle = redDateStyle;
                }
                else if (color == 2)
                {
                    style = blueStyle;
                    dateStyle = blueDateStyle;
                }
                else if (color == 3)
                {
                    style = grayStyle;
                    dateStyle = grayDateStyle;
                }
            }

            HSSFCell cell = dataRow.CreateCell(offset) as HSSFCell;
            cell.SetCellValue(Convert.ToString(row["Id"]));
            cell.CellStyle = style;

            cell = dataRow.CreateCell(offset + 1) as HSSFCell;
            cell.SetCellValue(Convert.ToDateTime(row["Time"]));
            cell.CellStyle = dateStyle;

            SetRecordValueCell(dataRow, offset + 2, row, "Value1", isPause, style);
            if (hasValue2)
            {
                SetRecordValueCell(dataRow, offset + 3, row, "Value2", isPause, style);
            }
        }

        /// <summary>0 normal (or no alarm), 1 over the upper limit, 2 under the lower limit, 3 a sensor error.</summary>
        private static int LimitColor(Parameters p, float value, float upper, float lower)
        {
            if (value == -9999f || value == -1003f || p.AlarmModeTempDesc == T._("无报警"))
                return 0;
            if (value == -1000f || value == -1001f || value == -1002f)
                return 3;
            if (value > upper)
                return 1;
            if (value < lower)
                return 2;
            return 0;
        }

        private static void SetRecordValueCell(HSSFRow dataRow, int column, DataRow row, string name, bool isPause, HSSFCellStyle style)
        {
            HSSFCell cell = dataRow.CreateCell(column) as HSSFCell;
            string text = isPause ? T._("暂停") : SentinelText(row, name);
            if (text == null)
                cell.SetCellValue(Math.Round(Convert.ToSingle(row[name]), 1));
            else
                cell.SetCellValue(text);
            cell.CellStyle = style;
        }

        /// <summary>The signature sheet: one row of titles, then one row per signature.</summary>
        private void SignTableExcel(HSSFSheet sheet, HSSFCellStyle style, List<SignInfo> infos)
        {
            int rowIndex = 0;
            AppendExcelRow(sheet, style, ref rowIndex, T._("序号"), T._("用户名"), T._("真实姓名"), T._("签注"), T._("签名时间"));
            foreach (SignInfo info in infos)
            {
                AppendExcelRow(sheet, style, ref rowIndex, info.Index.ToString(), info.Username, info.Fullname, info.Meaning, info.Time.ToString(Default.DateTimeFormat));
            }
        }

        /// <summary>The audit sheet: one row of titles, then one row per log entry.</summary>
        private void RecentLogsTableEXCEL(HSSFSheet sheet, HSSFCellStyle style, List<UserLog> logs)
        {
            int rowIndex = 0;
            AppendExcelRow(sheet, style, ref rowIndex, T._("时间"), T._("用户名"), T._("操作"), T._("详情"));
            foreach (UserLog log in logs)
            {
                AppendExcelRow(sheet, style, ref rowIndex, log.CreatedAt.ToString(Default.DateTimeFormat), log.Username, T._(log.Action), log.Details);
            }
        }

        private static void AppendExcelRow(HSSFSheet sheet, HSSFCellStyle style, ref int rowIndex, params string[] values)
        {
            HSSFRow row = sheet.CreateRow(rowIndex++) as HSSFRow;
            for (int i = 0; i < values.Length; i++)
            {
                sheet.SetColumnWidth(i, 6400);
                row.CreateCell(i).SetCellValue(values[i]);
                row.GetCell(i).CellStyle = style;
            }
        }
    }
}
