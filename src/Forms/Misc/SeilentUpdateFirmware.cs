/*
 * Shows a wait window without a control box while device parameters are configured, and tracks
 * firmware progress without drawing a bar. Progress records whether the latest report reached its
 * total, keeps the last value and the largest total, and calls Update at 100 percent.
 * FirmwareUpdateComplete acts only when that flag is set: it replays the stored values through
 * Progress and logs completion. Both public methods move themselves onto the UI thread with Invoke
 * and swallow any exception.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanroVel.Models;

using LanroVel;
using LanroVel.Consts;

#endregion

namespace LanroVel.Forms.Misc
{
    public class SeilentUpdateFirmware : Form
    {
        #region Constructors and Destructors

        private PictureBox pictureBox1;

        private Label lblProgressCaption;

        private IContainer components = null;

        public SeilentUpdateFirmware()
        {
            InitializeComponent();
        }

        //升级完成标志
        bool isUpdateComplete;
        /// <summary>
        /// 固件升级进度条
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="total"></param>
        /// <param name="msg"></param>
        public void Progress(int progress, int total, string msg)
        {
            // Set before the thread switch, so it follows the caller's arguments even if the
            // Invoke below fails. Equal values, including 0 of 0, count as complete.
            isUpdateComplete = progress == total;
            try
            {

                if (this.InvokeRequired)
                {
                    DFirmwareProgress dProgress =
                        new DFirmwareProgress(Progress);

                    try
                    {
                        this.Invoke(
                         dProgress, new object[] { progress, total, msg });
                    }
                    catch
                    {
                        
                    }
                }
                else
                {
                    // maxValue only grows and nowValue keeps the last progress;
                    // FirmwareUpdateComplete replays these two.
                    if (maxValue < total)
                    {
                        maxValue = total;
                    }
                    nowValue = progress;                    

                    // Integer division truncates: 199 of 200 gives 99, so only progress equal to
                    // total reaches 100. A total of 0 throws here, and the catch below absorbs it.
                    var percent = progress * 100 / total;

                    if (percent == 100)
                    {
                        this.Update();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        int nowValue=0;
        int maxValue=100;

        /// <summary>
        /// 固件升级完成
        /// </summary>
        /// <param name="p"></param>
        public void FirmwareUpdateComplete(USBParameters p)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        DFirmwareComplete dComplete =
                        new DFirmwareComplete(FirmwareUpdateComplete);
                        this.Invoke(
                         dComplete, new object[] { p});
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // Acts only if the latest Progress call had progress equal to total; otherwise
                    // the completion is dropped and nothing is logged.
                    if (isUpdateComplete)
                    {
                        // Resends the last progress against the largest total seen. If an earlier
                        // total was larger, the percent is under 100 and no Update happens.
                        Progress(nowValue, maxValue, "");


                        logger.Info(Actions.FIRMWAREUPGRADE, T._("固件更新完成，等待配置参数"));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #region 代理
        private delegate void DFirmwareProgress(int progress, int total, string msg);

        private delegate void DFirmwareComplete(USBParameters p);

        #endregion


        private void SeilentUpdateFirmware_Load(object sender, EventArgs e)
        {
            Icon = Segment.Icon;
            // Replaces the designer caption once the form loads.
            lblProgressCaption.Text = T._("正在配置参数，请勿断开连接！");
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SeilentUpdateFirmware));
            this.pictureBox1 = new PictureBox();
            this.lblProgressCaption = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(117, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(98, 77);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // lblProgressCaption
            // 
            this.lblProgressCaption.Dock = DockStyle.Bottom;
            this.lblProgressCaption.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressCaption.Location = new Point(18, 111);
            this.lblProgressCaption.Name = "lblProgressCaption";
            this.lblProgressCaption.Padding = new Padding(5);
            this.lblProgressCaption.Size = new Size(298, 100);
            this.lblProgressCaption.TabIndex = 21;
            this.lblProgressCaption.Text = "正在配置设备参数，请稍后 ...";
            this.lblProgressCaption.TextAlign = ContentAlignment.TopCenter;
            // 
            // SeilentUpdateFirmware
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(334, 211);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblProgressCaption);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "SeilentUpdateFirmware";
            this.Padding = new Padding(18, 0, 18, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new EventHandler(this.SeilentUpdateFirmware_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
