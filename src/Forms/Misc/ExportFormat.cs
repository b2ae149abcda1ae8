/*
 * Gives the user a dialog for exporting device records to PDF, Excel, TXT or ELT. PDF, Excel and
 * TXT go through one Export worker, created in the constructor, via DoExport, which attaches a
 * fresh progress window for each run. Export_EResult reports the outcome. ELT skips the worker: it
 * binary-serializes the single Parameters object directly to the chosen file. The handlers share
 * listPar, exportName and the global Public.CurveShowType. The two radio buttons set whether a
 * report holds only alarm rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using LanroVel.Consts;
using LanroVel.Controls;
using LanroVel.Models;
using LanroVel.Report;
using LanroVel.Utils;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Misc
{
    public partial class ExportFormat : System.Windows.Forms.Form
    {
        /// <summary>
        /// One worker serves every export from this dialog; it is built with the current parameters
        /// ID and keeps Export_EResult subscribed for the form's lifetime.
        /// </summary>
        Export export;
        ExportReport usbExport;
        /// <summary>
        /// Default file name offered in the save dialogs; each export handler overwrites it with
        /// the serial number, an underscore and a 14-digit timestamp, then with the chosen path.
        /// </summary>
        string exportName;
        /// <summary>
        /// Passed to the Export worker and used by the ELT export to fetch sign and log records for
        /// this parameter set.
        /// </summary>
        int currParametersID = 0;

        /// <summary>
        /// Device parameter sets to export; the constructor replaces this list with the caller's
        /// list.
        /// </summary>
        private List<Parameters> listPar = new List<Parameters>();
        private List<USBParameters> listParUsb = new List<USBParameters>();

        private Db db = Db.GetDb();

        public ExportFormat(List<Parameters> deviceParameters, int currParametersID)
        {
            InitializeComponent();
            this.listPar = deviceParameters;
            this.currParametersID = currParametersID;
            // Export_EResult is subscribed here, before any DoExport call adds the progress
            // window's handler, so it runs first when EResult fires.
            export = new Export(currParametersID);
            export.EResult += Export_EResult;

            Report.Report report = new Report.Report(EReportType.PDF);
            report.SetParameters(listPar);
            //显示报警参数导出
            if(report.Parameters != null && report.Parameters.Count == 1)
            {
                // The all/alarm choice appears only when the report holds exactly one parameter
                // set flagged DeviceAlarm; otherwise the panel stays hidden and rbtnAlarmDataList
                // keeps its default of unchecked.
                tlpDataType.Visible = report.Parameters.Any(s => s.DeviceAlarm == true);            
            }
        }

        private void Export_EResult(EReportType type, bool result)
        {
            string state = string.Empty;
            // A type not listed here leaves state empty.
            switch (type)
            {
                case EReportType.PDF:
                    {
                        state = result ? T._("导出 PDF 文件成功") : T._("导出 PDF 文件失败");
                    }
                    break;
                case EReportType.Excel:
                    {
                        state = result ? T._("导出 Excel 文件成功") : T._("导出 Excel 文件失败");
                    }
                    break;
                case EReportType.TXT:
                    {
                        state = result ? T._("导出 txt 文件成功") : T._("导出 txt 文件失败");
                    }
                    break;
                case EReportType.ELT:
                    {
                        state = result ? T._("导出 ELT 文件成功") : T._("导出 ELT 文件失败");
                    }
                    break;
            }

            // Success shows an info box and failure an error box; both outcomes are logged under
            // EXPORT_DATA.
            if (result)
            {
                Message.ShowInfo(state);
                logger.Info(Actions.EXPORT_DATA, state);
            }
            else
            {
                Message.ShowError(state);
                logger.Info(Actions.EXPORT_DATA, state);
            }
        }

        /// <summary>
        /// Starts one export with its own progress window: Run shows it, EProgressChanged moves
        /// it, EResult ends it, and its cancel button cancels the worker. Run comes from the
        /// worker thread, so the window's handle is made here, on the UI thread, for its Invoke.
        /// </summary>
        private void DoExport(Report.Report report)
        {
            ReportProgress progress = new ReportProgress();
            // Reading Handle forces the window's handle to be created now, on the UI thread.
            IntPtr handle = progress.Handle;
            export.Run += progress.Run;
            export.EProgressChanged += progress.Progress;
            export.EResult += progress.ExportWorkerCompleted;
            progress.EExportCancel += export.CancelWork;
            // Unhooking on close stops a closed progress window from receiving events from later
            // exports, since each DoExport call adds a new set of handlers.
            progress.FormClosed += delegate
            {
                export.Run -= progress.Run;
                export.EProgressChanged -= progress.Progress;
                export.EResult -= progress.ExportWorkerCompleted;
            };
            // The report is handed to the worker only after every progress handler is attached, so
            // the first Run and progress events reach the window.
            export.DoWork(report);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Used only by the Excel export, with isExportPdf false and the default 997 by 394 bitmap
        /// size. Expects listPar to hold at least one entry.
        /// </summary>
        private void drawCurveAndSave(List<Parameters> listPar, bool isExportPdf = false, int bmpWidth = 997, int bmpHeight = 394)
        {
            try
            {
                Curve curve = new Curve(isExportPdf, bmpWidth, bmpHeight, LanroVel.Consts.Public.XAxisStyle);

                // Public.CurveShowType is set only while it still holds -1, so a choice made
                // elsewhere is kept. For a temperature model, a built-in sensor gives 1 and an
                // external one gives 0. Any other sensor description, or any non-temperature
                // model, uses SensorNumberValue.
                if (listPar[0].ModelValue == Number.MODEL_TEMPERATURE)
                {
                    if (listPar[0].SensorTypeTempDesc == T._("内置"))
                    {
                        if (Public.CurveShowType == -1)
                        {
                            Public.CurveShowType = 1;
                        }

                    }
                    else if (listPar[0].SensorTypeTempDesc == T._("外置"))
                    {
                        if (Public.CurveShowType == -1)
                        {
                            Public.CurveShowType = 0;
                        }
                    }
                    else
                    {
                        if (Public.CurveShowType == -1)
                        {
                            Public.CurveShowType = listPar[0].SensorNumberValue;
                        }
                    }
                }
                else
                {
                    if (Public.CurveShowType == -1)
                    {
                        Public.CurveShowType = listPar[0].SensorNumberValue;
                    }
                }
                curve.SetShowType(Public.CurveShowType);
                curve.CurveDisplayState = new List<bool>() { true }; // 创建曲线对像时就会绘制一次, 所以需要重置为显示过,导出pdf时图形不空白
                curve.GetGraph(listPar);
                // The flag passed at construction is repeated here for saving.
                curve.SaveBtmp(isExportPdf);
            }
            catch (Exception)
            {

            }
        }

        private void picExportPDF_Click(object sender, EventArgs e)
        {
            // PDF needs exactly one device with at least one record row; an empty list or empty
            // table gives an info box and more than one device gives an error.
            if (listPar.Count < 1)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }
            else if (listPar.Count > 1)
            {
                Message.ShowError(T._("只允许一台设备数据导出 PDF"));
                return;
            }

            if (listPar[0].RecordDT.Rows.Count == 0)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }
            // For serial "S1" this yields "S1_" followed by a yyyyMMddHHmmss stamp.
            exportName = listPar[0].SerialNum + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

            using (SaveFileDialog f = new SaveFileDialog())
            {
                // exportName是选中设备的log名 不为空即有数据才执行
                if (exportName != String.Empty)
                {
                    f.FileName = exportName;
                }
                f.DefaultExt = "pdf"; //设置默认文件类型显示顺序
                f.Filter = "Pdf Files (*.pdf)|*.pdf";
                f.FilterIndex = 1;
                f.RestoreDirectory = true;

                if (f.ShowDialog() == DialogResult.OK)
                {
                    exportName = f.FileName;


                    // The wait cursor covers report setup and DoExport; it is reset once DoExport
                    // returns.
                    this.Cursor = Cursors.WaitCursor;

                    Report.Report report = new Report.Report(EReportType.PDF);
                    // The report takes the alarm-only flag from the radio button, which matters
                    // only when the data-type panel was shown.
                    report.SetParameters(listPar);
                    report.FileName = f.FileName;
                    report.PicPath = Report.Define.GraphFileName;
                    report.IsOnlyAlarmDataList = rbtnAlarmDataList.Checked;
                    DoExport(report);

                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void ExportFormat_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing cached time zone data makes later local time conversions use the
                // system's current zone settings.
                TimeZoneInfo.ClearCachedData();
                this.Icon = Segment.Icon;
            }
            catch (Exception) { }

            // Texts and fonts are applied here, replacing the designer values.
            loadLang();
            if (listPar.Count == 1)
            {
                // With one device the default name is its serial number, plus the trimmed
                // TravelNum when one exists; with none or several it is empty.
                if(listPar[0].TravelNum == null)
                {
                    this.exportName = listPar[0].SerialNum;
                }
                else
                {
                    this.exportName = listPar[0].SerialNum + "_" + listPar[0].TravelNum.Trim();
                }
            }
            else
            {
                this.exportName = string.Empty;
            }
        }

        private void picExportExcel_Click(object sender, EventArgs e)
        {
            // Excel accepts several devices and does not check the record table, unlike PDF and
            // TXT.
            if (listPar.Count < 1)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }

            exportName = listPar[0].SerialNum + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

            using (SaveFileDialog f = new SaveFileDialog())
            {
                if (exportName != String.Empty)
                {
                    f.FileName = exportName;
                }
                f.DefaultExt = "xls";
                f.Filter = "Excel Files (*.xls)|*.xls";
                f.FilterIndex = 1;
                f.RestoreDirectory = true;

                if (f.ShowDialog() == DialogResult.OK)
                {
                    exportName = f.FileName;

                    this.Cursor = Cursors.WaitCursor;

                    // The curve for the first device is drawn and saved before the report is built
                    // and passed to DoExport.
                    drawCurveAndSave(listPar);
                    Report.Report report = new Report.Report(EReportType.Excel);
                    report.SetParameters(listPar);
                    report.FileName = f.FileName;
                    report.PicPath = Report.Define.GraphFileName;
                    report.IsOnlyAlarmDataList = rbtnAlarmDataList.Checked;
                    DoExport(report);

                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void picExportElt_Click(object sender, EventArgs e)
        {
            if (listPar.Count < 1)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }
            // The name is built before the multi-device check, so it is set even when the export
            // is then refused.
            exportName = listPar[0].SerialNum + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (listPar.Count > 1)
            {
                Message.ShowError(T._("只允许一台设备数据导出 ELT"));
                return;
            }

            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                if (exportName != String.Empty)
                {
                    saveFileDialog.FileName = exportName;
                }
                saveFileDialog.Filter = "File(*.elt)|*.elt";
                if (listPar.Count == 1)
                {

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // With the FDA module on, EltType acts as a marker carried in the
                        // serialized object. It is set true before writing and reset to false
                        // afterwards on success and on failure. Entering with it already true
                        // refuses the export.
                        if(Public.EnableFDAModule)
                        {
                            if (!listPar[0].EltType)
                            {
                                listPar[0].EltType = true;

                                //获取所有签名数据
                                List<SignInfo> listSignInfo = db.GetAllSignInfos(this.currParametersID);

                                //获取最近几条日志数据
                                List<UserLog> listUserLog = Public.LoginUser.RecentLogs(this.currParametersID, listPar[0]);

                                //先置空
                                listPar[0].Signs = null;
                                // Sign and log records for currParametersID are attached so they
                                // are serialized with the device data.
                                listPar[0].Signs = listSignInfo;

                                //先置空
                                listPar[0].Logs = null;
                                listPar[0].Logs = listUserLog;
                            }
                            else
                            {
                                Message.ShowInfo(T._("禁止重复导出 ELT 文件"));
                                return;
                            }
                        }
                        //单机设备
                        IFormatter formatter = new BinaryFormatter();
                        // FileMode.Create overwrites an existing file of the same name;
                        // FileShare.None locks it while writing.
                        using (System.IO.Stream stream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            // The whole listPar[0] object graph is written, including any Signs
                            // and Logs attached above.
                            formatter.Serialize(stream, listPar[0]);
                        }

                        //设置回去，以免后续继续上传
                        listPar[0].EltType = false;

                        Message.ShowInfo(T._("导出 ELT 文件成功"));
                        logger.Info(Actions.EXPORT_DATA, T._("导出 ELT 文件成功"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting here keeps a failed write from leaving the marker set.
                listPar[0].EltType = false;
                Message.ShowError(T._("导出 ELT 文件失败"));
                logger.Info(Actions.EXPORT_DATA, T._("导出 ELT 文件失败") + ex.ToString());
            }
        }

        /// <summary>
        /// Called from ExportFormat_Load, after InitializeComponent has created the controls.
        /// </summary>
        private void loadLang()
        {
            btnCancel.Text = T._("取消");
            this.Text = T._("导出");
            rbtnAllDataList.Text = T._("全部数据列表");
            rbtnAlarmDataList.Text = T._("报警数据列表");

            this.Font = Default.EnFont;
            btnCancel.Font = Default.EnFont;
            rbtnAllDataList.Font = Default.EnFont;
            rbtnAlarmDataList.Font = Default.EnFont;
        }

        /// <summary>
        /// TXT export, same single-device and non-empty checks as PDF.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (listPar.Count < 1)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }
            else if (listPar.Count > 1)
            {
                Message.ShowError(T._("只允许一台设备数据导出 TXT"));
                return;
            }

            // An empty record table is reported as no data before any dialog opens.
            if (listPar[0].RecordDT.Rows.Count == 0)
            {
                Message.ShowInfo(T._("没有数据"));
                return;
            }

            try
            {
                exportName = listPar[0].SerialNum + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                using (SaveFileDialog dialog = new SaveFileDialog())
                {

                    if (exportName != string.Empty)
                    {
                        dialog.FileName = exportName;
                    }
                    dialog.DefaultExt = "txt";
                    dialog.Filter = "Txt Files (*.txt)|*.txt";
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = true;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        exportName = dialog.FileName;

                        this.Cursor = Cursors.WaitCursor;

                        Report.Report report = new Report.Report(EReportType.TXT);
                        // The list is assigned to Parameters directly, while the other exports go
                        // through SetParameters.
                        report.Parameters = listPar;
                        report.FileName = dialog.FileName;
                        report.PicPath = Report.Define.GraphFileName;
                        report.IsOnlyAlarmDataList = rbtnAlarmDataList.Checked;
                        DoExport(report);

                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception)
            {
                Message.ShowInfo(T._("导出 txt 文件失败"));
            }
            // Resets the cursor on every path out of the try, including after an exception.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The two radio buttons sit in different flow panels, so Windows Forms does not group
        /// them; each handler unchecks the other to keep exactly one selected.
        /// </summary>
        private void rbtnAllDataList_CheckedChanged(object sender, EventArgs e)
        {
            if(rbtnAllDataList.Checked)
            {
                rbtnAlarmDataList.Checked = false;
            }
        }

        private void rbtnAlarmDataList_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAlarmDataList.Checked)
            {
                rbtnAllDataList.Checked = false;
            }
        }
    }
}
