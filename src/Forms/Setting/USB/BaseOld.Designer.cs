namespace LanroVel.Forms.Setting.USB
{
    partial class BaseOld
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lboxSerialId = new LanroVel.Controls.LabelTextBox();
            this.lboxTravelId = new LanroVel.Controls.LabelTextBox();
            this.lbDeviceName = new System.Windows.Forms.Label();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.lbTravelDesc = new System.Windows.Forms.Label();
            this.txtTravelDesc = new System.Windows.Forms.TextBox();
            this.lcbxTempUnit = new LanroVel.Controls.LabelComboBox();
            this.lcbxTimeZone = new LanroVel.Controls.LabelComboBox();
            this.lcbxStartMode = new LanroVel.Controls.LabelComboBox();
            this.lbTimingStart = new System.Windows.Forms.Label();
            this.dtpTimingStart = new System.Windows.Forms.DateTimePicker();
            this.lbStartDelay = new System.Windows.Forms.Label();
            this.dtpStartDelay = new System.Windows.Forms.DateTimePicker();
            this.lcbxAllowCycle = new LanroVel.Controls.LabelComboBox();
            this.lcbxRepeatedly = new LanroVel.Controls.LabelComboBox();
            this.lcbxPauseAllow = new LanroVel.Controls.LabelComboBox();
            this.lcbxIllumination = new LanroVel.Controls.LabelComboBox();
            this.lcbxTemporaryPdf = new LanroVel.Controls.LabelComboBox();
            this.lcbxProbeMode = new LanroVel.Controls.LabelComboBox();
            this.lcbxLanguage = new LanroVel.Controls.LabelComboBox();
            this.lcbxDisplayTime = new LanroVel.Controls.LabelComboBox();
            this.lcbxLight = new LanroVel.Controls.LabelComboBox();
            this.lcbxKeyTone = new LanroVel.Controls.LabelComboBox();
            this.lcbxMarkFuncSw = new LanroVel.Controls.LabelComboBox();
            this.lcbxAlarmTone = new LanroVel.Controls.LabelComboBox();
            this.lcbxAlarmToneInterval = new LanroVel.Controls.LabelComboBox();
            this.lcbxShortended = new LanroVel.Controls.LabelComboBox();
            this.lcbxLEDFlashing = new LanroVel.Controls.LabelComboBox();
            this.ludRegulateSensor1 = new LanroVel.Controls.LabelUpDown();
            this.ludRegulateSensor2 = new LanroVel.Controls.LabelUpDown();
            this.chkStopByButton = new System.Windows.Forms.CheckBox();
            this.chkStopBySoftware = new System.Windows.Forms.CheckBox();
            this.chkPassword = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.rbtnInterval = new System.Windows.Forms.RadioButton();
            this.rbtnPeriod = new System.Windows.Forms.RadioButton();
            this.lbCycel = new System.Windows.Forms.Label();
            this.intervalHMS1 = new LanroVel.Controls.IntervalHMS();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxCycle = new System.Windows.Forms.ComboBox();
            this.gbAlarmMode = new System.Windows.Forms.GroupBox();
            this.rdbNoAlarm = new System.Windows.Forms.RadioButton();
            this.rdbSinglAlarm = new System.Windows.Forms.RadioButton();
            this.rdbMultipleAlarm = new System.Windows.Forms.RadioButton();
            this.tlpAlarm = new System.Windows.Forms.TableLayoutPanel();
            this.chkTempAlarmH3 = new System.Windows.Forms.CheckBox();
            this.txtTempAlarmValueH3 = new System.Windows.Forms.TextBox();
            this.cbxTempAlarmH3 = new System.Windows.Forms.ComboBox();
            this.adbTempAlarmDelayH3 = new LanroVel.Controls.AlarmDelayBox();
            this.chkTempAlarmH2 = new System.Windows.Forms.CheckBox();
            this.txtTempAlarmValueH2 = new System.Windows.Forms.TextBox();
            this.cbxTempAlarmH2 = new System.Windows.Forms.ComboBox();
            this.adbTempAlarmDelayH2 = new LanroVel.Controls.AlarmDelayBox();
            this.chkTempAlarmH1 = new System.Windows.Forms.CheckBox();
            this.txtTempAlarmValueH1 = new System.Windows.Forms.TextBox();
            this.cbxTempAlarmH1 = new System.Windows.Forms.ComboBox();
            this.adbTempAlarmDelayH1 = new LanroVel.Controls.AlarmDelayBox();
            this.chkTempAlarmL1 = new System.Windows.Forms.CheckBox();
            this.txtTempAlarmValueL1 = new System.Windows.Forms.TextBox();
            this.cbxTempAlarmL1 = new System.Windows.Forms.ComboBox();
            this.adbTempAlarmDelayL1 = new LanroVel.Controls.AlarmDelayBox();
            this.chkTempAlarmL2 = new System.Windows.Forms.CheckBox();
            this.txtTempAlarmValueL2 = new System.Windows.Forms.TextBox();
            this.cbxTempAlarmL2 = new System.Windows.Forms.ComboBox();
            this.adbTempAlarmDelayL2 = new LanroVel.Controls.AlarmDelayBox();
            this.chkHumiAlarmH1 = new System.Windows.Forms.CheckBox();
            this.txtHumiAlarmValueH1 = new System.Windows.Forms.TextBox();
            this.cbxHumiAlarmH1 = new System.Windows.Forms.ComboBox();
            this.adbHumiAlarmDelayH1 = new LanroVel.Controls.AlarmDelayBox();
            this.chkHumiAlarmL1 = new System.Windows.Forms.CheckBox();
            this.txtHumiAlarmValueL1 = new System.Windows.Forms.TextBox();
            this.cbxHumiAlarmL1 = new System.Windows.Forms.ComboBox();
            this.adbHumiAlarmDelayL1 = new LanroVel.Controls.AlarmDelayBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbAlarmMode.SuspendLayout();
            this.tlpAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // lboxSerialId
            // 
            this.lboxSerialId.Caption = T._("序列号");
            this.lboxSerialId.CaptionWidth = 100;
            this.lboxSerialId.Location = new System.Drawing.Point(12, 12);
            this.lboxSerialId.Name = "lboxSerialId";
            this.lboxSerialId.Size = new System.Drawing.Size(240, 24);
            this.lboxSerialId.TabIndex = 0;
            // 
            // lboxTravelId
            // 
            this.lboxTravelId.Caption = T._("行程号");
            this.lboxTravelId.CaptionWidth = 100;
            this.lboxTravelId.Location = new System.Drawing.Point(12, 40);
            this.lboxTravelId.Name = "lboxTravelId";
            this.lboxTravelId.Size = new System.Drawing.Size(240, 24);
            this.lboxTravelId.TabIndex = 1;
            // 
            // lbDeviceName
            // 
            this.lbDeviceName.Location = new System.Drawing.Point(12, 68);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Size = new System.Drawing.Size(100, 24);
            this.lbDeviceName.TabIndex = 2;
            this.lbDeviceName.Text = T._("设备名称");
            this.lbDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(112, 68);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(140, 21);
            this.txtDeviceName.TabIndex = 3;
            // 
            // lbTravelDesc
            // 
            this.lbTravelDesc.Location = new System.Drawing.Point(12, 96);
            this.lbTravelDesc.Name = "lbTravelDesc";
            this.lbTravelDesc.Size = new System.Drawing.Size(100, 24);
            this.lbTravelDesc.TabIndex = 4;
            this.lbTravelDesc.Text = T._("行程描述");
            this.lbTravelDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTravelDesc
            // 
            this.txtTravelDesc.Location = new System.Drawing.Point(112, 96);
            this.txtTravelDesc.Name = "txtTravelDesc";
            this.txtTravelDesc.Size = new System.Drawing.Size(140, 21);
            this.txtTravelDesc.TabIndex = 5;
            // 
            // lcbxTempUnit
            // 
            this.lcbxTempUnit.Caption = T._("温度单位");
            this.lcbxTempUnit.CaptionWidth = 100;
            this.lcbxTempUnit.Location = new System.Drawing.Point(12, 124);
            this.lcbxTempUnit.Name = "lcbxTempUnit";
            this.lcbxTempUnit.Size = new System.Drawing.Size(240, 24);
            this.lcbxTempUnit.TabIndex = 6;
            // 
            // lcbxTimeZone
            // 
            this.lcbxTimeZone.Caption = T._("时区");
            this.lcbxTimeZone.CaptionWidth = 100;
            this.lcbxTimeZone.Location = new System.Drawing.Point(12, 152);
            this.lcbxTimeZone.Name = "lcbxTimeZone";
            this.lcbxTimeZone.Size = new System.Drawing.Size(240, 24);
            this.lcbxTimeZone.TabIndex = 7;
            // 
            // lcbxStartMode
            // 
            this.lcbxStartMode.Caption = T._("启动方式");
            this.lcbxStartMode.CaptionWidth = 100;
            this.lcbxStartMode.Location = new System.Drawing.Point(12, 180);
            this.lcbxStartMode.Name = "lcbxStartMode";
            this.lcbxStartMode.Size = new System.Drawing.Size(240, 24);
            this.lcbxStartMode.TabIndex = 8;
            // 
            // lbTimingStart
            // 
            this.lbTimingStart.Location = new System.Drawing.Point(12, 208);
            this.lbTimingStart.Name = "lbTimingStart";
            this.lbTimingStart.Size = new System.Drawing.Size(100, 24);
            this.lbTimingStart.TabIndex = 9;
            this.lbTimingStart.Text = T._("定时启动");
            this.lbTimingStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpTimingStart
            // 
            this.dtpTimingStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTimingStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimingStart.Location = new System.Drawing.Point(112, 208);
            this.dtpTimingStart.Name = "dtpTimingStart";
            this.dtpTimingStart.Size = new System.Drawing.Size(140, 21);
            this.dtpTimingStart.TabIndex = 10;
            // 
            // lbStartDelay
            // 
            this.lbStartDelay.Location = new System.Drawing.Point(12, 236);
            this.lbStartDelay.Name = "lbStartDelay";
            this.lbStartDelay.Size = new System.Drawing.Size(100, 24);
            this.lbStartDelay.TabIndex = 11;
            this.lbStartDelay.Text = T._("启动延时");
            this.lbStartDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStartDelay
            // 
            this.dtpStartDelay.CustomFormat = "HH:mm";
            this.dtpStartDelay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDelay.Location = new System.Drawing.Point(112, 236);
            this.dtpStartDelay.Name = "dtpStartDelay";
            this.dtpStartDelay.ShowUpDown = true;
            this.dtpStartDelay.Size = new System.Drawing.Size(140, 21);
            this.dtpStartDelay.TabIndex = 12;
            this.dtpStartDelay.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            // 
            // lcbxAllowCycle
            // 
            this.lcbxAllowCycle.Caption = T._("循环记录");
            this.lcbxAllowCycle.CaptionWidth = 100;
            this.lcbxAllowCycle.Location = new System.Drawing.Point(12, 264);
            this.lcbxAllowCycle.Name = "lcbxAllowCycle";
            this.lcbxAllowCycle.Size = new System.Drawing.Size(240, 24);
            this.lcbxAllowCycle.TabIndex = 13;
            // 
            // lcbxRepeatedly
            // 
            this.lcbxRepeatedly.Caption = T._("重复启动");
            this.lcbxRepeatedly.CaptionWidth = 100;
            this.lcbxRepeatedly.Location = new System.Drawing.Point(12, 292);
            this.lcbxRepeatedly.Name = "lcbxRepeatedly";
            this.lcbxRepeatedly.Size = new System.Drawing.Size(240, 24);
            this.lcbxRepeatedly.TabIndex = 14;
            // 
            // lcbxPauseAllow
            // 
            this.lcbxPauseAllow.Caption = T._("允许暂停");
            this.lcbxPauseAllow.CaptionWidth = 100;
            this.lcbxPauseAllow.Location = new System.Drawing.Point(12, 320);
            this.lcbxPauseAllow.Name = "lcbxPauseAllow";
            this.lcbxPauseAllow.Size = new System.Drawing.Size(240, 24);
            this.lcbxPauseAllow.TabIndex = 15;
            // 
            // lcbxIllumination
            // 
            this.lcbxIllumination.Caption = T._("光照");
            this.lcbxIllumination.CaptionWidth = 100;
            this.lcbxIllumination.Location = new System.Drawing.Point(270, 12);
            this.lcbxIllumination.Name = "lcbxIllumination";
            this.lcbxIllumination.Size = new System.Drawing.Size(240, 24);
            this.lcbxIllumination.TabIndex = 16;
            // 
            // lcbxTemporaryPdf
            // 
            this.lcbxTemporaryPdf.Caption = T._("临时 PDF");
            this.lcbxTemporaryPdf.CaptionWidth = 100;
            this.lcbxTemporaryPdf.Location = new System.Drawing.Point(270, 40);
            this.lcbxTemporaryPdf.Name = "lcbxTemporaryPdf";
            this.lcbxTemporaryPdf.Size = new System.Drawing.Size(240, 24);
            this.lcbxTemporaryPdf.TabIndex = 17;
            // 
            // lcbxProbeMode
            // 
            this.lcbxProbeMode.Caption = T._("传感器类型");
            this.lcbxProbeMode.CaptionWidth = 100;
            this.lcbxProbeMode.Location = new System.Drawing.Point(270, 68);
            this.lcbxProbeMode.Name = "lcbxProbeMode";
            this.lcbxProbeMode.Size = new System.Drawing.Size(240, 24);
            this.lcbxProbeMode.TabIndex = 18;
            // 
            // lcbxLanguage
            // 
            this.lcbxLanguage.Caption = T._("PDF 语言");
            this.lcbxLanguage.CaptionWidth = 100;
            this.lcbxLanguage.Location = new System.Drawing.Point(270, 96);
            this.lcbxLanguage.Name = "lcbxLanguage";
            this.lcbxLanguage.Size = new System.Drawing.Size(240, 24);
            this.lcbxLanguage.TabIndex = 19;
            // 
            // lcbxDisplayTime
            // 
            this.lcbxDisplayTime.Caption = T._("显示时间");
            this.lcbxDisplayTime.CaptionWidth = 100;
            this.lcbxDisplayTime.Location = new System.Drawing.Point(270, 124);
            this.lcbxDisplayTime.Name = "lcbxDisplayTime";
            this.lcbxDisplayTime.Size = new System.Drawing.Size(240, 24);
            this.lcbxDisplayTime.TabIndex = 20;
            // 
            // lcbxLight
            // 
            this.lcbxLight.Caption = T._("背光");
            this.lcbxLight.CaptionWidth = 100;
            this.lcbxLight.Location = new System.Drawing.Point(270, 152);
            this.lcbxLight.Name = "lcbxLight";
            this.lcbxLight.Size = new System.Drawing.Size(240, 24);
            this.lcbxLight.TabIndex = 21;
            // 
            // lcbxKeyTone
            // 
            this.lcbxKeyTone.Caption = T._("按键音");
            this.lcbxKeyTone.CaptionWidth = 100;
            this.lcbxKeyTone.Location = new System.Drawing.Point(270, 180);
            this.lcbxKeyTone.Name = "lcbxKeyTone";
            this.lcbxKeyTone.Size = new System.Drawing.Size(240, 24);
            this.lcbxKeyTone.TabIndex = 22;
            // 
            // lcbxMarkFuncSw
            // 
            this.lcbxMarkFuncSw.Caption = T._("标记功能");
            this.lcbxMarkFuncSw.CaptionWidth = 100;
            this.lcbxMarkFuncSw.Location = new System.Drawing.Point(270, 208);
            this.lcbxMarkFuncSw.Name = "lcbxMarkFuncSw";
            this.lcbxMarkFuncSw.Size = new System.Drawing.Size(240, 24);
            this.lcbxMarkFuncSw.TabIndex = 23;
            // 
            // lcbxAlarmTone
            // 
            this.lcbxAlarmTone.Caption = T._("报警音");
            this.lcbxAlarmTone.CaptionWidth = 100;
            this.lcbxAlarmTone.Location = new System.Drawing.Point(270, 236);
            this.lcbxAlarmTone.Name = "lcbxAlarmTone";
            this.lcbxAlarmTone.Size = new System.Drawing.Size(240, 24);
            this.lcbxAlarmTone.TabIndex = 24;
            // 
            // lcbxAlarmToneInterval
            // 
            this.lcbxAlarmToneInterval.Caption = T._("报警音间隔");
            this.lcbxAlarmToneInterval.CaptionWidth = 100;
            this.lcbxAlarmToneInterval.Location = new System.Drawing.Point(270, 264);
            this.lcbxAlarmToneInterval.Name = "lcbxAlarmToneInterval";
            this.lcbxAlarmToneInterval.Size = new System.Drawing.Size(240, 24);
            this.lcbxAlarmToneInterval.TabIndex = 25;
            // 
            // lcbxShortended
            // 
            this.lcbxShortended.Caption = T._("间隔缩短");
            this.lcbxShortended.CaptionWidth = 100;
            this.lcbxShortended.Location = new System.Drawing.Point(270, 292);
            this.lcbxShortended.Name = "lcbxShortended";
            this.lcbxShortended.Size = new System.Drawing.Size(240, 24);
            this.lcbxShortended.TabIndex = 26;
            // 
            // lcbxLEDFlashing
            // 
            this.lcbxLEDFlashing.Caption = T._("LED 闪烁");
            this.lcbxLEDFlashing.CaptionWidth = 100;
            this.lcbxLEDFlashing.Location = new System.Drawing.Point(270, 320);
            this.lcbxLEDFlashing.Name = "lcbxLEDFlashing";
            this.lcbxLEDFlashing.Size = new System.Drawing.Size(240, 24);
            this.lcbxLEDFlashing.TabIndex = 27;
            // 
            // ludRegulateSensor1
            // 
            this.ludRegulateSensor1.Caption = T._("温度校准");
            this.ludRegulateSensor1.CaptionWidth = 100;
            this.ludRegulateSensor1.Location = new System.Drawing.Point(528, 12);
            this.ludRegulateSensor1.Name = "ludRegulateSensor1";
            this.ludRegulateSensor1.Size = new System.Drawing.Size(240, 24);
            this.ludRegulateSensor1.TabIndex = 28;
            // 
            // ludRegulateSensor2
            // 
            this.ludRegulateSensor2.Caption = T._("湿度校准");
            this.ludRegulateSensor2.CaptionWidth = 100;
            this.ludRegulateSensor2.Location = new System.Drawing.Point(528, 40);
            this.ludRegulateSensor2.Name = "ludRegulateSensor2";
            this.ludRegulateSensor2.Size = new System.Drawing.Size(240, 24);
            this.ludRegulateSensor2.TabIndex = 29;
            // 
            // chkStopByButton
            // 
            this.chkStopByButton.AutoSize = true;
            this.chkStopByButton.Location = new System.Drawing.Point(528, 71);
            this.chkStopByButton.Name = "chkStopByButton";
            this.chkStopByButton.TabIndex = 30;
            this.chkStopByButton.Text = T._("按键停止");
            // 
            // chkStopBySoftware
            // 
            this.chkStopBySoftware.AutoSize = true;
            this.chkStopBySoftware.Location = new System.Drawing.Point(640, 71);
            this.chkStopBySoftware.Name = "chkStopBySoftware";
            this.chkStopBySoftware.TabIndex = 31;
            this.chkStopBySoftware.Text = T._("软件停止");
            // 
            // chkPassword
            // 
            this.chkPassword.AutoSize = true;
            this.chkPassword.Location = new System.Drawing.Point(528, 99);
            this.chkPassword.Name = "chkPassword";
            this.chkPassword.TabIndex = 32;
            this.chkPassword.Text = T._("密码");
            this.chkPassword.CheckedChanged += new System.EventHandler(this.passwordCheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(628, 96);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 21);
            this.txtPassword.TabIndex = 33;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // rbtnInterval
            // 
            this.rbtnInterval.AutoSize = true;
            this.rbtnInterval.Checked = true;
            this.rbtnInterval.Location = new System.Drawing.Point(528, 127);
            this.rbtnInterval.Name = "rbtnInterval";
            this.rbtnInterval.TabIndex = 34;
            this.rbtnInterval.Text = T._("记录间隔");
            this.rbtnInterval.CheckedChanged += new System.EventHandler(this.rbtnInterval_CheckedChanged);
            // 
            // rbtnPeriod
            // 
            this.rbtnPeriod.AutoSize = true;
            this.rbtnPeriod.Location = new System.Drawing.Point(640, 127);
            this.rbtnPeriod.Name = "rbtnPeriod";
            this.rbtnPeriod.TabIndex = 35;
            this.rbtnPeriod.Text = T._("记录周期");
            // 
            // lbCycel
            // 
            this.lbCycel.Location = new System.Drawing.Point(528, 152);
            this.lbCycel.Name = "lbCycel";
            this.lbCycel.Size = new System.Drawing.Size(100, 24);
            this.lbCycel.TabIndex = 36;
            this.lbCycel.Text = T._("记录间隔");
            this.lbCycel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // intervalHMS1
            // 
            this.intervalHMS1.Location = new System.Drawing.Point(628, 152);
            this.intervalHMS1.Name = "intervalHMS1";
            this.intervalHMS1.Size = new System.Drawing.Size(150, 24);
            this.intervalHMS1.TabIndex = 37;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(528, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 24);
            this.label2.TabIndex = 38;
            this.label2.Text = T._("记录周期");
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // cbxCycle
            // 
            this.cbxCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCycle.Location = new System.Drawing.Point(628, 180);
            this.cbxCycle.Name = "cbxCycle";
            this.cbxCycle.Size = new System.Drawing.Size(140, 20);
            this.cbxCycle.TabIndex = 39;
            this.cbxCycle.Visible = false;
            this.cbxCycle.SelectedIndexChanged += new System.EventHandler(this.cycleSelectedValueChanged);
            // 
            // gbAlarmMode
            // 
            this.gbAlarmMode.Controls.Add(this.rdbNoAlarm);
            this.gbAlarmMode.Controls.Add(this.rdbSinglAlarm);
            this.gbAlarmMode.Controls.Add(this.rdbMultipleAlarm);
            this.gbAlarmMode.Location = new System.Drawing.Point(528, 208);
            this.gbAlarmMode.Name = "gbAlarmMode";
            this.gbAlarmMode.Size = new System.Drawing.Size(250, 96);
            this.gbAlarmMode.TabIndex = 40;
            this.gbAlarmMode.Text = T._("报警方式");
            // 
            // rdbNoAlarm
            // 
            this.rdbNoAlarm.AutoSize = true;
            this.rdbNoAlarm.Location = new System.Drawing.Point(10, 20);
            this.rdbNoAlarm.Name = "rdbNoAlarm";
            this.rdbNoAlarm.TabIndex = 0;
            this.rdbNoAlarm.Text = T._("无报警");
            // 
            // rdbSinglAlarm
            // 
            this.rdbSinglAlarm.AutoSize = true;
            this.rdbSinglAlarm.Location = new System.Drawing.Point(10, 44);
            this.rdbSinglAlarm.Name = "rdbSinglAlarm";
            this.rdbSinglAlarm.TabIndex = 1;
            this.rdbSinglAlarm.Text = T._("单一报警");
            this.rdbSinglAlarm.CheckedChanged += new System.EventHandler(this.singlAlarmCheckedChanged);
            // 
            // rdbMultipleAlarm
            // 
            this.rdbMultipleAlarm.AutoSize = true;
            this.rdbMultipleAlarm.Location = new System.Drawing.Point(10, 68);
            this.rdbMultipleAlarm.Name = "rdbMultipleAlarm";
            this.rdbMultipleAlarm.TabIndex = 2;
            this.rdbMultipleAlarm.Text = T._("多重报警");
            // 
            // tlpAlarm
            // 
            this.tlpAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpAlarm.Controls.Add(this.chkTempAlarmH3, 0, 0);
            this.tlpAlarm.Controls.Add(this.txtTempAlarmValueH3, 1, 0);
            this.tlpAlarm.Controls.Add(this.cbxTempAlarmH3, 2, 0);
            this.tlpAlarm.Controls.Add(this.adbTempAlarmDelayH3, 3, 0);
            this.tlpAlarm.Controls.Add(this.chkTempAlarmH2, 0, 1);
            this.tlpAlarm.Controls.Add(this.txtTempAlarmValueH2, 1, 1);
            this.tlpAlarm.Controls.Add(this.cbxTempAlarmH2, 2, 1);
            this.tlpAlarm.Controls.Add(this.adbTempAlarmDelayH2, 3, 1);
            this.tlpAlarm.Controls.Add(this.chkTempAlarmH1, 0, 2);
            this.tlpAlarm.Controls.Add(this.txtTempAlarmValueH1, 1, 2);
            this.tlpAlarm.Controls.Add(this.cbxTempAlarmH1, 2, 2);
            this.tlpAlarm.Controls.Add(this.adbTempAlarmDelayH1, 3, 2);
            this.tlpAlarm.Controls.Add(this.chkTempAlarmL1, 0, 3);
            this.tlpAlarm.Controls.Add(this.txtTempAlarmValueL1, 1, 3);
            this.tlpAlarm.Controls.Add(this.cbxTempAlarmL1, 2, 3);
            this.tlpAlarm.Controls.Add(this.adbTempAlarmDelayL1, 3, 3);
            this.tlpAlarm.Controls.Add(this.chkTempAlarmL2, 0, 4);
            this.tlpAlarm.Controls.Add(this.txtTempAlarmValueL2, 1, 4);
            this.tlpAlarm.Controls.Add(this.cbxTempAlarmL2, 2, 4);
            this.tlpAlarm.Controls.Add(this.adbTempAlarmDelayL2, 3, 4);
            this.tlpAlarm.Controls.Add(this.chkHumiAlarmH1, 0, 5);
            this.tlpAlarm.Controls.Add(this.txtHumiAlarmValueH1, 1, 5);
            this.tlpAlarm.Controls.Add(this.cbxHumiAlarmH1, 2, 5);
            this.tlpAlarm.Controls.Add(this.adbHumiAlarmDelayH1, 3, 5);
            this.tlpAlarm.Controls.Add(this.chkHumiAlarmL1, 0, 6);
            this.tlpAlarm.Controls.Add(this.txtHumiAlarmValueL1, 1, 6);
            this.tlpAlarm.Controls.Add(this.cbxHumiAlarmL1, 2, 6);
            this.tlpAlarm.Controls.Add(this.adbHumiAlarmDelayL1, 3, 6);
            this.tlpAlarm.ColumnCount = 4;
            this.tlpAlarm.Location = new System.Drawing.Point(12, 356);
            this.tlpAlarm.Name = "tlpAlarm";
            this.tlpAlarm.RowCount = 7;
            this.tlpAlarm.Size = new System.Drawing.Size(420, 196);
            this.tlpAlarm.TabIndex = 41;
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            // 
            // chkTempAlarmH3
            // 
            this.chkTempAlarmH3.AutoSize = true;
            this.chkTempAlarmH3.Enabled = false;
            this.chkTempAlarmH3.Name = "chkTempAlarmH3";
            this.chkTempAlarmH3.TabIndex = 0;
            this.chkTempAlarmH3.Text = "H3";
            this.chkTempAlarmH3.CheckedChanged += new System.EventHandler(this.tempAlarmH3CheckedChanged);
            // 
            // txtTempAlarmValueH3
            // 
            this.txtTempAlarmValueH3.Enabled = false;
            this.txtTempAlarmValueH3.Name = "txtTempAlarmValueH3";
            this.txtTempAlarmValueH3.Size = new System.Drawing.Size(64, 21);
            this.txtTempAlarmValueH3.TabIndex = 1;
            // 
            // cbxTempAlarmH3
            // 
            this.cbxTempAlarmH3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTempAlarmH3.Enabled = false;
            this.cbxTempAlarmH3.Name = "cbxTempAlarmH3";
            this.cbxTempAlarmH3.Size = new System.Drawing.Size(74, 20);
            this.cbxTempAlarmH3.TabIndex = 2;
            // 
            // adbTempAlarmDelayH3
            // 
            this.adbTempAlarmDelayH3.Enabled = false;
            this.adbTempAlarmDelayH3.Name = "adbTempAlarmDelayH3";
            this.adbTempAlarmDelayH3.Size = new System.Drawing.Size(150, 24);
            this.adbTempAlarmDelayH3.TabIndex = 3;
            // 
            // chkTempAlarmH2
            // 
            this.chkTempAlarmH2.AutoSize = true;
            this.chkTempAlarmH2.Enabled = false;
            this.chkTempAlarmH2.Name = "chkTempAlarmH2";
            this.chkTempAlarmH2.TabIndex = 4;
            this.chkTempAlarmH2.Text = "H2";
            this.chkTempAlarmH2.CheckedChanged += new System.EventHandler(this.tempAlarmH2CheckedChanged);
            // 
            // txtTempAlarmValueH2
            // 
            this.txtTempAlarmValueH2.Enabled = false;
            this.txtTempAlarmValueH2.Name = "txtTempAlarmValueH2";
            this.txtTempAlarmValueH2.Size = new System.Drawing.Size(64, 21);
            this.txtTempAlarmValueH2.TabIndex = 5;
            // 
            // cbxTempAlarmH2
            // 
            this.cbxTempAlarmH2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTempAlarmH2.Enabled = false;
            this.cbxTempAlarmH2.Name = "cbxTempAlarmH2";
            this.cbxTempAlarmH2.Size = new System.Drawing.Size(74, 20);
            this.cbxTempAlarmH2.TabIndex = 6;
            // 
            // adbTempAlarmDelayH2
            // 
            this.adbTempAlarmDelayH2.Enabled = false;
            this.adbTempAlarmDelayH2.Name = "adbTempAlarmDelayH2";
            this.adbTempAlarmDelayH2.Size = new System.Drawing.Size(150, 24);
            this.adbTempAlarmDelayH2.TabIndex = 7;
            // 
            // chkTempAlarmH1
            // 
            this.chkTempAlarmH1.AutoSize = true;
            this.chkTempAlarmH1.Name = "chkTempAlarmH1";
            this.chkTempAlarmH1.TabIndex = 8;
            this.chkTempAlarmH1.Text = "H1";
            this.chkTempAlarmH1.CheckedChanged += new System.EventHandler(this.tempAlarmH1CheckedChanged);
            // 
            // txtTempAlarmValueH1
            // 
            this.txtTempAlarmValueH1.Enabled = false;
            this.txtTempAlarmValueH1.Name = "txtTempAlarmValueH1";
            this.txtTempAlarmValueH1.Size = new System.Drawing.Size(64, 21);
            this.txtTempAlarmValueH1.TabIndex = 9;
            // 
            // cbxTempAlarmH1
            // 
            this.cbxTempAlarmH1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTempAlarmH1.Enabled = false;
            this.cbxTempAlarmH1.Name = "cbxTempAlarmH1";
            this.cbxTempAlarmH1.Size = new System.Drawing.Size(74, 20);
            this.cbxTempAlarmH1.TabIndex = 10;
            // 
            // adbTempAlarmDelayH1
            // 
            this.adbTempAlarmDelayH1.Enabled = false;
            this.adbTempAlarmDelayH1.Name = "adbTempAlarmDelayH1";
            this.adbTempAlarmDelayH1.Size = new System.Drawing.Size(150, 24);
            this.adbTempAlarmDelayH1.TabIndex = 11;
            // 
            // chkTempAlarmL1
            // 
            this.chkTempAlarmL1.AutoSize = true;
            this.chkTempAlarmL1.Name = "chkTempAlarmL1";
            this.chkTempAlarmL1.TabIndex = 12;
            this.chkTempAlarmL1.Text = "L1";
            this.chkTempAlarmL1.CheckedChanged += new System.EventHandler(this.tempAlarmL1CheckedChanged);
            // 
            // txtTempAlarmValueL1
            // 
            this.txtTempAlarmValueL1.Enabled = false;
            this.txtTempAlarmValueL1.Name = "txtTempAlarmValueL1";
            this.txtTempAlarmValueL1.Size = new System.Drawing.Size(64, 21);
            this.txtTempAlarmValueL1.TabIndex = 13;
            // 
            // cbxTempAlarmL1
            // 
            this.cbxTempAlarmL1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTempAlarmL1.Enabled = false;
            this.cbxTempAlarmL1.Name = "cbxTempAlarmL1";
            this.cbxTempAlarmL1.Size = new System.Drawing.Size(74, 20);
            this.cbxTempAlarmL1.TabIndex = 14;
            // 
            // adbTempAlarmDelayL1
            // 
            this.adbTempAlarmDelayL1.Enabled = false;
            this.adbTempAlarmDelayL1.Name = "adbTempAlarmDelayL1";
            this.adbTempAlarmDelayL1.Size = new System.Drawing.Size(150, 24);
            this.adbTempAlarmDelayL1.TabIndex = 15;
            // 
            // chkTempAlarmL2
            // 
            this.chkTempAlarmL2.AutoSize = true;
            this.chkTempAlarmL2.Enabled = false;
            this.chkTempAlarmL2.Name = "chkTempAlarmL2";
            this.chkTempAlarmL2.TabIndex = 16;
            this.chkTempAlarmL2.Text = "L2";
            this.chkTempAlarmL2.CheckedChanged += new System.EventHandler(this.tempAlarmL2CheckedChanged);
            // 
            // txtTempAlarmValueL2
            // 
            this.txtTempAlarmValueL2.Enabled = false;
            this.txtTempAlarmValueL2.Name = "txtTempAlarmValueL2";
            this.txtTempAlarmValueL2.Size = new System.Drawing.Size(64, 21);
            this.txtTempAlarmValueL2.TabIndex = 17;
            // 
            // cbxTempAlarmL2
            // 
            this.cbxTempAlarmL2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTempAlarmL2.Enabled = false;
            this.cbxTempAlarmL2.Name = "cbxTempAlarmL2";
            this.cbxTempAlarmL2.Size = new System.Drawing.Size(74, 20);
            this.cbxTempAlarmL2.TabIndex = 18;
            // 
            // adbTempAlarmDelayL2
            // 
            this.adbTempAlarmDelayL2.Enabled = false;
            this.adbTempAlarmDelayL2.Name = "adbTempAlarmDelayL2";
            this.adbTempAlarmDelayL2.Size = new System.Drawing.Size(150, 24);
            this.adbTempAlarmDelayL2.TabIndex = 19;
            // 
            // chkHumiAlarmH1
            // 
            this.chkHumiAlarmH1.AutoSize = true;
            this.chkHumiAlarmH1.Enabled = false;
            this.chkHumiAlarmH1.Name = "chkHumiAlarmH1";
            this.chkHumiAlarmH1.TabIndex = 20;
            this.chkHumiAlarmH1.Text = T._("湿度") + " H1";
            this.chkHumiAlarmH1.CheckedChanged += new System.EventHandler(this.humiAlarmH1CheckedChanged);
            // 
            // txtHumiAlarmValueH1
            // 
            this.txtHumiAlarmValueH1.Enabled = false;
            this.txtHumiAlarmValueH1.Name = "txtHumiAlarmValueH1";
            this.txtHumiAlarmValueH1.Size = new System.Drawing.Size(64, 21);
            this.txtHumiAlarmValueH1.TabIndex = 21;
            // 
            // cbxHumiAlarmH1
            // 
            this.cbxHumiAlarmH1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHumiAlarmH1.Enabled = false;
            this.cbxHumiAlarmH1.Name = "cbxHumiAlarmH1";
            this.cbxHumiAlarmH1.Size = new System.Drawing.Size(74, 20);
            this.cbxHumiAlarmH1.TabIndex = 22;
            // 
            // adbHumiAlarmDelayH1
            // 
            this.adbHumiAlarmDelayH1.Enabled = false;
            this.adbHumiAlarmDelayH1.Name = "adbHumiAlarmDelayH1";
            this.adbHumiAlarmDelayH1.Size = new System.Drawing.Size(150, 24);
            this.adbHumiAlarmDelayH1.TabIndex = 23;
            // 
            // chkHumiAlarmL1
            // 
            this.chkHumiAlarmL1.AutoSize = true;
            this.chkHumiAlarmL1.Enabled = false;
            this.chkHumiAlarmL1.Name = "chkHumiAlarmL1";
            this.chkHumiAlarmL1.TabIndex = 24;
            this.chkHumiAlarmL1.Text = T._("湿度") + " L1";
            this.chkHumiAlarmL1.CheckedChanged += new System.EventHandler(this.humiAlarmL1CheckedChanged);
            // 
            // txtHumiAlarmValueL1
            // 
            this.txtHumiAlarmValueL1.Enabled = false;
            this.txtHumiAlarmValueL1.Name = "txtHumiAlarmValueL1";
            this.txtHumiAlarmValueL1.Size = new System.Drawing.Size(64, 21);
            this.txtHumiAlarmValueL1.TabIndex = 25;
            // 
            // cbxHumiAlarmL1
            // 
            this.cbxHumiAlarmL1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHumiAlarmL1.Enabled = false;
            this.cbxHumiAlarmL1.Name = "cbxHumiAlarmL1";
            this.cbxHumiAlarmL1.Size = new System.Drawing.Size(74, 20);
            this.cbxHumiAlarmL1.TabIndex = 26;
            // 
            // adbHumiAlarmDelayL1
            // 
            this.adbHumiAlarmDelayL1.Enabled = false;
            this.adbHumiAlarmDelayL1.Name = "adbHumiAlarmDelayL1";
            this.adbHumiAlarmDelayL1.Size = new System.Drawing.Size(150, 24);
            this.adbHumiAlarmDelayL1.TabIndex = 27;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(588, 522);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = T._("保存");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(688, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = T._("取消");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BaseOld
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(790, 564);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tlpAlarm);
            this.Controls.Add(this.gbAlarmMode);
            this.Controls.Add(this.cbxCycle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.intervalHMS1);
            this.Controls.Add(this.lbCycel);
            this.Controls.Add(this.rbtnPeriod);
            this.Controls.Add(this.rbtnInterval);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkPassword);
            this.Controls.Add(this.chkStopBySoftware);
            this.Controls.Add(this.chkStopByButton);
            this.Controls.Add(this.ludRegulateSensor2);
            this.Controls.Add(this.ludRegulateSensor1);
            this.Controls.Add(this.lcbxLEDFlashing);
            this.Controls.Add(this.lcbxShortended);
            this.Controls.Add(this.lcbxAlarmToneInterval);
            this.Controls.Add(this.lcbxAlarmTone);
            this.Controls.Add(this.lcbxMarkFuncSw);
            this.Controls.Add(this.lcbxKeyTone);
            this.Controls.Add(this.lcbxLight);
            this.Controls.Add(this.lcbxDisplayTime);
            this.Controls.Add(this.lcbxLanguage);
            this.Controls.Add(this.lcbxProbeMode);
            this.Controls.Add(this.lcbxTemporaryPdf);
            this.Controls.Add(this.lcbxIllumination);
            this.Controls.Add(this.lcbxPauseAllow);
            this.Controls.Add(this.lcbxRepeatedly);
            this.Controls.Add(this.lcbxAllowCycle);
            this.Controls.Add(this.dtpStartDelay);
            this.Controls.Add(this.lbStartDelay);
            this.Controls.Add(this.dtpTimingStart);
            this.Controls.Add(this.lbTimingStart);
            this.Controls.Add(this.lcbxStartMode);
            this.Controls.Add(this.lcbxTimeZone);
            this.Controls.Add(this.lcbxTempUnit);
            this.Controls.Add(this.txtTravelDesc);
            this.Controls.Add(this.lbTravelDesc);
            this.Controls.Add(this.txtDeviceName);
            this.Controls.Add(this.lbDeviceName);
            this.Controls.Add(this.lboxTravelId);
            this.Controls.Add(this.lboxSerialId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseOld";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = T._("参数设置");
            this.Load += new System.EventHandler(this.BaseOld_Load);
            this.gbAlarmMode.ResumeLayout(false);
            this.gbAlarmMode.PerformLayout();
            this.tlpAlarm.ResumeLayout(false);
            this.tlpAlarm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LanroVel.Controls.LabelTextBox lboxSerialId;
        private LanroVel.Controls.LabelTextBox lboxTravelId;
        private System.Windows.Forms.Label lbDeviceName;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label lbTravelDesc;
        private System.Windows.Forms.TextBox txtTravelDesc;
        private LanroVel.Controls.LabelComboBox lcbxTempUnit;
        private LanroVel.Controls.LabelComboBox lcbxTimeZone;
        private LanroVel.Controls.LabelComboBox lcbxStartMode;
        private System.Windows.Forms.Label lbTimingStart;
        private System.Windows.Forms.DateTimePicker dtpTimingStart;
        private System.Windows.Forms.Label lbStartDelay;
        private System.Windows.Forms.DateTimePicker dtpStartDelay;
        private LanroVel.Controls.LabelComboBox lcbxAllowCycle;
        private LanroVel.Controls.LabelComboBox lcbxRepeatedly;
        private LanroVel.Controls.LabelComboBox lcbxPauseAllow;
        private LanroVel.Controls.LabelComboBox lcbxIllumination;
        private LanroVel.Controls.LabelComboBox lcbxTemporaryPdf;
        private LanroVel.Controls.LabelComboBox lcbxProbeMode;
        private LanroVel.Controls.LabelComboBox lcbxLanguage;
        private LanroVel.Controls.LabelComboBox lcbxDisplayTime;
        private LanroVel.Controls.LabelComboBox lcbxLight;
        private LanroVel.Controls.LabelComboBox lcbxKeyTone;
        private LanroVel.Controls.LabelComboBox lcbxMarkFuncSw;
        private LanroVel.Controls.LabelComboBox lcbxAlarmTone;
        private LanroVel.Controls.LabelComboBox lcbxAlarmToneInterval;
        private LanroVel.Controls.LabelComboBox lcbxShortended;
        private LanroVel.Controls.LabelComboBox lcbxLEDFlashing;
        private LanroVel.Controls.LabelUpDown ludRegulateSensor1;
        private LanroVel.Controls.LabelUpDown ludRegulateSensor2;
        private System.Windows.Forms.CheckBox chkStopByButton;
        private System.Windows.Forms.CheckBox chkStopBySoftware;
        private System.Windows.Forms.CheckBox chkPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.RadioButton rbtnInterval;
        private System.Windows.Forms.RadioButton rbtnPeriod;
        private System.Windows.Forms.Label lbCycel;
        private LanroVel.Controls.IntervalHMS intervalHMS1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxCycle;
        private System.Windows.Forms.GroupBox gbAlarmMode;
        private System.Windows.Forms.RadioButton rdbNoAlarm;
        private System.Windows.Forms.RadioButton rdbSinglAlarm;
        private System.Windows.Forms.RadioButton rdbMultipleAlarm;
        private System.Windows.Forms.TableLayoutPanel tlpAlarm;
        private System.Windows.Forms.CheckBox chkTempAlarmH3;
        private System.Windows.Forms.TextBox txtTempAlarmValueH3;
        private System.Windows.Forms.ComboBox cbxTempAlarmH3;
        private LanroVel.Controls.AlarmDelayBox adbTempAlarmDelayH3;
        private System.Windows.Forms.CheckBox chkTempAlarmH2;
        private System.Windows.Forms.TextBox txtTempAlarmValueH2;
        private System.Windows.Forms.ComboBox cbxTempAlarmH2;
        private LanroVel.Controls.AlarmDelayBox adbTempAlarmDelayH2;
        private System.Windows.Forms.CheckBox chkTempAlarmH1;
        private System.Windows.Forms.TextBox txtTempAlarmValueH1;
        private System.Windows.Forms.ComboBox cbxTempAlarmH1;
        private LanroVel.Controls.AlarmDelayBox adbTempAlarmDelayH1;
        private System.Windows.Forms.CheckBox chkTempAlarmL1;
        private System.Windows.Forms.TextBox txtTempAlarmValueL1;
        private System.Windows.Forms.ComboBox cbxTempAlarmL1;
        private LanroVel.Controls.AlarmDelayBox adbTempAlarmDelayL1;
        private System.Windows.Forms.CheckBox chkTempAlarmL2;
        private System.Windows.Forms.TextBox txtTempAlarmValueL2;
        private System.Windows.Forms.ComboBox cbxTempAlarmL2;
        private LanroVel.Controls.AlarmDelayBox adbTempAlarmDelayL2;
        private System.Windows.Forms.CheckBox chkHumiAlarmH1;
        private System.Windows.Forms.TextBox txtHumiAlarmValueH1;
        private System.Windows.Forms.ComboBox cbxHumiAlarmH1;
        private LanroVel.Controls.AlarmDelayBox adbHumiAlarmDelayH1;
        private System.Windows.Forms.CheckBox chkHumiAlarmL1;
        private System.Windows.Forms.TextBox txtHumiAlarmValueL1;
        private System.Windows.Forms.ComboBox cbxHumiAlarmL1;
        private LanroVel.Controls.AlarmDelayBox adbHumiAlarmDelayL1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
