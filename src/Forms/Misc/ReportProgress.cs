/*
 * Shows a progress window for a report export and updates it from whatever thread the exporter
 * runs on. Run stores the file name and shows the form. The exporter then calls Progress
 * repeatedly and finally ExportWorkerCompleted, which either marks the dialog finished or shows an
 * error and closes it. Each public update method re-enters itself through Invoke when called off
 * the UI thread, so controls are only touched on the thread that owns them. The IsCompleted flag,
 * set by ExportWorkerStatus, decides whether the button raises EExportCancel or just closes the
 * window.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanroVel.Consts;
using LanroVel.Report;

#endregion
namespace LanroVel.Forms.Misc
{
    public class ReportProgress : Form
    {
        #region Constants and Fields

        private Label lblCounter;

        private Label lblProgressCaption;

        private ProgressBar pgbarDownload;

        private Button btnCancel;

        private Label lblProgress;

        private IContainer components = null;

        private string FileName { get; set; }

        /// <summary>
        /// False until ExportWorkerStatus(true) runs; while false, a button click counts as a
        /// cancel request rather than a plain close.
        /// </summary>
        private bool IsCompleted = false;

        #endregion

        #region Constructors and Destructors

        public ReportProgress()
        {
            InitializeComponent();
        }
        #endregion
        #region Events
        /// <summary>
        /// Raised only from btnCancel_Click and only before completion; the form stops no work
        /// itself, it just raises this and closes.
        /// </summary>
        public event Action EExportCancel;
        /// <summary>
        /// 重置进度条
        /// </summary>
        private void resetPgbar()
        {
            // Value goes to 0 first, so lowering Maximum back to 100 cannot conflict with a larger
            // value left by an earlier Progress call.
            pgbarDownload.Value = 0;
            pgbarDownload.Maximum = 100;
            lblProgress.Text = "0%";
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        public void Run(string filename)
        {
            this.FileName = filename;

            //显示
            ShowOrClose(true);
        }

        /// <summary>
        /// An unlisted type leaves text empty, but the success or failure path still runs and logs
        /// it. Success marks the dialog complete, which also fills the bar. Failure shows the text
        /// in an error box and closes the window.
        /// </summary>
        public void ExportWorkerCompleted(EReportType type, bool result)
        {
            string text = "";
            switch (type)
            {
                case EReportType.PDF:
                    text = result ? T._("导出 PDF 文件成功") : T._("导出 PDF 文件失败");
                    break;
                case EReportType.Excel:
                    text = result ? T._("导出 Excel 文件成功") : T._("导出 Excel 文件失败");
                    break;
                case EReportType.TXT:
                    text = result ? T._("导出 txt 文件成功") : T._("导出 txt 文件失败");
                    break;
                case EReportType.ELT:
                    text = result ? T._("导出 ELT 文件成功") : T._("导出 ELT 文件失败");
                    break;
                default:
                    break;
            }

            if (result)
            {

                ExportWorkerStatus(true);
                logger.Info(Actions.EXPORT_DATA, text);
            }
            else
            {
                LanroVel.Utils.Message.ShowError(text);

                logger.Info(Actions.EXPORT_DATA, text);
                ShowOrClose(false);
            }
        }

        public void ExportWorkerStatus(bool isCompleted)
        {
            // Every exception in here, including one from Invoke on a closed form, is caught and
            // ignored, so callers never see one from a status update.
            try
            {
                // From a worker thread, the call is sent back to the UI thread with the same
                // argument and blocks until it returns, so the else branch only runs on the UI
                // thread.
                if (this.InvokeRequired)
                {//这个代表，如果是从其它线程过来的调用，则为true 
                 //为true的话，就让他执行DWorkForBoolen这个delegate
                    DWorkForBoolen dWorkForBoolen =
                        new DWorkForBoolen(ExportWorkerStatus);

                    //用invoke执行
                    this.Invoke(dWorkForBoolen,
                        new object[] { isCompleted });
                }
                else
                {
                    if (isCompleted)
                    {
                        IsCompleted = true;
                        this.btnCancel.Text = T._("关闭");
                        this.lblProgressCaption.Text = T._("导出完成");

                        // Passing Maximum as both values makes Progress compute exactly 100%,
                        // which fills the bar and then closes the form.
                        this.Progress(this.pgbarDownload.Maximum,
                            this.pgbarDownload.Maximum, "");
                    }
                    else
                    {
                        IsCompleted = false;
                        this.btnCancel.Text = T._("取消");
                        this.lblProgressCaption.Text = T._("正在导出");
                    }

                    this.Refresh();
                }

            }
            catch (Exception)
            {
            }
        }

        public void Progress(int progress, int total, string msg)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    DReportProgress dReportProgress =
                        new DReportProgress(Progress);

                    //用invoke执行
                    this.Invoke(dReportProgress,
                        new object[] { progress, total, msg });
                }
                else
                {
                    //自动修正最大量
                    if (this.pgbarDownload.Maximum < total)
                    {
                        // Maximum only grows. A smaller total later keeps the larger scale on the
                        // bar, while the label still divides by the total that was passed.
                        this.pgbarDownload.Maximum = total;
                    }

                    // Float math keeps one decimal: 37 of 200 gives 18.5, shown as "18.5%". With a
                    // total of 0 the result is not a finite number, so it never equals 100.
                    var percent = progress * 100f / total;

                    // A progress above Maximum or below 0 makes the ProgressBar throw here. The
                    // catch absorbs it and leaves the label unchanged.
                    this.pgbarDownload.Value = progress;
                    this.lblProgress.Text = string.Format("{0}%", percent.ToString("F1"));

                    // The two Update calls paint the final label before the window closes.
                    if (percent == 100)
                    {
                        this.lblProgress.Update();
                        this.Update();

                        this.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示 进度条 窗口
        /// </summary>
        ///  <param name="show">显示窗口/关闭窗口</param>
        private void ShowOrClose(bool show)
        {
            try
            {
                if (this.InvokeRequired)
                {//这个代表，如果是从其它线程过来的调用，则为true 
                 //为true的话，就让他执行DWorkForBoolen这个delegate
                    DWorkForBoolen dWorkForBoolen =
                        new DWorkForBoolen(ShowOrClose);

                    this.Invoke(dWorkForBoolen,
                        new object[] { show });
                }
                else
                {
                    if (show)
                    {
                        this.Show();
                    }
                    else
                    {
                        this.Close();
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Methods

        private delegate void DReportProgress(int progress, int total, string msg);

        private delegate void DWorkForBoolen(bool obj);

        /// <summary>
        /// Before completion this raises EExportCancel; the window closes in every case.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!IsCompleted)
            {
                EExportCancel?.Invoke();
            }
            this.Close();
        }

        /// <summary>
        /// Runs on the first Show, from Run. After setting the texts and fonts it resets the bar,
        /// then calls ExportWorkerStatus(false), so a new dialog starts not completed and shows a
        /// cancel button.
        /// </summary>
        private void ReportProgress_Load(object sender, EventArgs e)
        {
            //标题
            this.Text = T._("导出报告");
            lblProgressCaption.Text = T._("正在导出");
            btnCancel.Text = T._("取消");

            //字体
            this.Font = Default.EnFont;
            lblProgressCaption.Font = Default.EnFont;
            lblProgress.Font = Default.EnFont;
            btnCancel.Font = Default.EnFont;
            this.Icon = Segment.Icon;
            resetPgbar();

            ExportWorkerStatus(false);
        } 
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportProgress));
            this.lblCounter = new Label();
            this.lblProgressCaption = new Label();
            this.pgbarDownload = new ProgressBar();
            this.btnCancel = new Button();
            this.lblProgress = new Label();
            this.SuspendLayout();
            // 
            // lblCounter
            // 
            this.lblCounter.AutoSize = true;
            this.lblCounter.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCounter.Location = new Point(39, 75);
            this.lblCounter.Name = "lblCounter";
            this.lblCounter.Size = new Size(24, 15);
            this.lblCounter.TabIndex = 14;
            this.lblCounter.Text = "0/0";
            // 
            // lblProgressCaption
            // 
            this.lblProgressCaption.AutoSize = true;
            this.lblProgressCaption.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressCaption.Location = new Point(37, 31);
            this.lblProgressCaption.Name = "lblProgressCaption";
            this.lblProgressCaption.Size = new Size(58, 15);
            this.lblProgressCaption.TabIndex = 12;
            this.lblProgressCaption.Text = "正在导出:";
            // 
            // pgbarDownload
            // 
            this.pgbarDownload.Location = new Point(39, 49);
            this.pgbarDownload.Name = "pgbarDownload";
            this.pgbarDownload.Size = new Size(278, 23);
            this.pgbarDownload.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(128, 111);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(94, 29);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = SystemColors.ButtonFace;
            this.lblProgress.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new Point(39, 28);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(278, 18);
            this.lblProgress.TabIndex = 10;
            this.lblProgress.Text = "0%";
            this.lblProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ReportProgress
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(355, 168);
            this.Controls.Add(this.lblCounter);
            this.Controls.Add(this.lblProgressCaption);
            this.Controls.Add(this.pgbarDownload);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProgress);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportProgress";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "导出报告";
            this.Load += new EventHandler(this.ReportProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
