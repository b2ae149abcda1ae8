using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Utils;

namespace LanroVel.Forms
{
    /// <summary>
    /// Main window: the attached logger's status and one button per job.
    /// </summary>
    public class MainForm : Form
    {
        private CUSB cusb = CUSB.GetInstance();
        /// <summary>The logger as last read from the device.</summary>
        private USBParameters device;
        /// <summary>The logger with its downloaded records, for export.</summary>
        private USBParameters downloaded;
        private Label lbStatus = new Label();
        private Label lbProgress = new Label();
        private FlowLayoutPanel buttons = new FlowLayoutPanel();

        public MainForm()
        {
            Text = Consts.Segment.AppVerName;
            Size = new Size(720, 360);
            lbStatus.Dock = DockStyle.Top;
            lbStatus.Height = 160;
            lbStatus.Text = T._("未连接设备");
            lbProgress.Dock = DockStyle.Top;
            lbProgress.Height = 24;
            buttons.Dock = DockStyle.Fill;
            AddButton("btnDownload", T._("下载数据"), btnDownload_Click);
            AddButton("btnSettings", T._("参数设置"), btnSettings_Click);
            AddButton("btnFormat", T._("快速格式化"), btnFormat_Click);
            AddButton("btnStop", T._("停止记录"), btnStop_Click);
            AddButton("btnFirmware", T._("固件升级"), btnFirmware_Click);
            AddButton("btnExport", T._("导出报表"), btnExport_Click);
            AddButton("btnUpdate", T._("检查更新"), btnUpdate_Click);
            Controls.Add(buttons);
            Controls.Add(lbProgress);
            Controls.Add(lbStatus);
            JoinDevice();
        }

        private void AddButton(string name, string text, EventHandler click)
        {
            Button b = new Button() { Name = name, Text = text, AutoSize = true };
            b.Click += click;
            buttons.Controls.Add(b);
        }

        /// <summary>Runs an action on the UI thread; CUSB raises its events on its worker thread.</summary>
        private void UI(Action a)
        {
            if (InvokeRequired) BeginInvoke(a); else a();
        }

        private void JoinDevice()
        {
            // TODO(H5): subscribe to CUSB's seven events
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // TODO(H5)
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // TODO(H6)
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            // TODO(H5)
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // TODO(H5)
        }

        private void btnFirmware_Click(object sender, EventArgs e)
        {
            // TODO(H5)
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // TODO(H7)
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // TODO(H11)
        }
    }
}
