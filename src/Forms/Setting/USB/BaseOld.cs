/*
 * Edits the settings of one connected USB temperature and humidity logger in a WinForms dialog.
 * BaseOld_Load copies a USBParameters object into the controls. The Save button runs
 * ValidateParameters, which checks the input, writes it back into that same object and then hands
 * it to CUSB. The checkbox handlers link the alarm slots: temperature H1 and L1 are ticked
 * together, H2 and H3 unlock in a chain after H1, and the two humidity slots move as a pair.
 * recordCycle derives an interval and a capacity from the chosen recording period and the logger's
 * maximum capacity, and GetDaysByInterval maps a stored interval back to a period when the form
 * loads.
 */
namespace LanroVel.Forms.Setting.USB
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using LanroVel.Consts;
    using LanroVel.Controls;
    using LanroVel.Models;
    using LanroVel.Monitor;
    using LanroVel.Utils;
    using Message = LanroVel.Utils.Message;

    /// <summary>
    /// 报警方式，与 AlarmModeTempValue 相同：0 无报警；1 单一报警；2 多重报警
    /// </summary>
    public enum AlarmMode
    {
        /// <summary>
        /// None is chosen when rdbNoAlarm is checked; ValidateParameters then skips the final
        /// legitimacy checks, though every ticked slot still has its value read and stored.
        /// </summary>
        None = 0,
        /// <summary>
        /// Single mode ties the alarms to one upper and one lower temperature slot:
        /// singlAlarmCheckedChanged ticks H1 and L1, and ValidateParameters passes counts of 1 and
        /// 1 to AlarmLegitimacyTemp.
        /// </summary>
        Singl = 1,
        /// <summary>
        /// Multiple mode lets H2 and L2 be unlocked and makes ValidateParameters count the ticked
        /// slots, requiring at least one upper and one lower temperature limit.
        /// </summary>
        Multiple = 2
    }

    /// <summary>
    /// 启动方式在 lcbxStartMode 中的位置（StartModelCollection：0 立即启动，1 按键启动，2 定时启动）
    /// </summary>
    public enum AlarmStartMode
    {
        /// <summary>
        /// These values are compared with lcbxStartMode.SelectedIndex, not with a stored mode code;
        /// index 0 has no member here and falls through to the branch that sets DelayTimeValue to
        /// 0.
        /// </summary>
        Delay = 1,
        /// <summary>
        /// Index 2 makes ValidateParameters require a start time more than 60 seconds after the
        /// current time in the zone chosen in lcbxTimeZone.
        /// </summary>
        Timer = 2
    }

    public partial class BaseOld : Form
    {
        #region Field

        /// <summary>
        /// 记录周期对应的记录间隔（10 秒为单位）和记录容量，由 recordCycle 计算
        /// </summary>
        private int provisionalInterval;
        /// <summary>
        /// Only recordCycle writes these two fields, and both stay 0 until it first runs.
        /// provisionalInterval counts ten-second steps and is multiplied by 10 for intervalHMS1.
        /// provisionalCapacity is copied to DeviceCapacityActual on save when period mode is
        /// selected.
        /// </summary>
        private int provisionalCapacity;

        /// <summary>
        /// 要设置的记录仪参数
        /// </summary>
        public USBParameters Parameters { get; set; }

        /// <summary>
        /// 已连接的记录仪数量
        /// </summary>
        public event Func<int> EValidateDeviceCount;

        /// <summary>
        /// 序列号是否为已连接的记录仪的序列号
        /// </summary>
        public event Func<string, bool> EValidateSerialNumber;

        #endregion

        /// <summary>
        /// The form reads from and writes back into the given parameters object; nothing reaches
        /// the controls until the Load event runs BaseOld_Load.
        /// </summary>
        public BaseOld(USBParameters parameters)
        {
            InitializeComponent();
            Parameters = parameters;
        }

        /// <summary>
        /// 下拉框取记录仪的选项，各控件取记录仪的当前值
        /// </summary>
        private void BaseOld_Load(object sender, EventArgs e)
        {
            // Index 0 is the disabled entry and index 1 the enabled one, so a combo filled from
            // this array can use SelectedIndex directly as a 0/1 device value, as lcbxLEDFlashing
            // does on load and on save.
            string[] allow = { T._("禁止"), T._("允许") };
            lcbxTempUnit.Items.AddRange(new object[] { "°C", "°F" });
            lcbxTimeZone.Items.AddRange(Parameters.TimeZoneCollection.ToArray());
            lcbxStartMode.Items.AddRange(Parameters.StartModelCollection.ToArray());
            lcbxAllowCycle.Items.AddRange(Parameters.AllowCycleCollection.ToArray());
            lcbxRepeatedly.Items.AddRange(Parameters.RepeatedlyStartCollection.ToArray());
            lcbxPauseAllow.Items.AddRange(Parameters.PauseAllowCollection.ToArray());
            lcbxIllumination.Items.AddRange(allow);
            lcbxTemporaryPdf.Items.AddRange(Parameters.TemporaryPdfCollection.ToArray());
            lcbxProbeMode.Items.AddRange(Parameters.SensorTypeTempCollection.ToArray());
            lcbxLanguage.Items.AddRange(Parameters.PdfLanguageCollection.ToArray());
            lcbxDisplayTime.Items.AddRange(Parameters.DisplayTimeCollection.ToArray());
            lcbxLight.Items.AddRange(allow);
            lcbxKeyTone.Items.AddRange(allow);
            lcbxMarkFuncSw.Items.AddRange(allow);
            lcbxAlarmTone.Items.AddRange(Parameters.AlarmToneAllowCollection.ToArray());
            lcbxAlarmToneInterval.Items.AddRange(Parameters.AlarmToneInervalCollection.ToArray());
            // Index 0 is the disabled entry; ValidateParameters sends the choice back through
            // SetIntervalShortened by its text, not by its index.
            lcbxShortended.Items.AddRange(new object[] { T._("禁止"), "1M", "2M", "3M", "4M", "5M" });
            lcbxLEDFlashing.Items.AddRange(allow);
            // Each alarm type list needs at least one entry, because the Disable methods set
            // SelectedIndex to 0, and ComboBox throws ArgumentOutOfRangeException for that on an
            // empty list.
            foreach (ComboBox cbx in new ComboBox[] { cbxTempAlarmH3, cbxTempAlarmH2, cbxTempAlarmH1, cbxTempAlarmL1, cbxTempAlarmL2, cbxHumiAlarmH1, cbxHumiAlarmL1 })
            {
                cbx.Items.AddRange(Parameters.AlarmTypeDescCollection.ToArray());
            }
            // Same order as the cases of recordCycle.
            foreach (int days in new int[] { 6, 15, 30, 60, 90, 120, 150, 180 })
            {
                // Each label is the day count followed by the translated day word.
                // GetIntervalByDays strips 天 or days back out before parsing, and
                // GetDaysByInterval builds the same label to preselect an item.
                cbxCycle.Items.Add(days + T._("天"));
            }

            lboxSerialId.Value = Parameters.SerialNum;
            lboxTravelId.Value = Parameters.TravelNum;
            txtDeviceName.Text = Parameters.DeviceName;
            // A logger that does not allow renaming gets a locked name box, but ValidateParameters
            // still copies the box text back into DeviceName.
            txtDeviceName.Enabled = Parameters.DeviceNameSetAvailable;
            txtTravelDesc.Text = Parameters.TravelDesc;
            lcbxTempUnit.Text = Parameters.Sensor1TempUnitDesc;
            // The zone text is rebuilt from the stored hour and minute with Parameters.UTC; on
            // save, timeZoneSectionHour and timeZoneSectionMin parse the same text back.
            lcbxTimeZone.Text = Parameters.UTC(Parameters.TimeZoneHour, Parameters.TimeZoneMintue);
            lcbxStartMode.Text = Parameters.StartModelDesc;
            // A DateTimePicker throws ArgumentOutOfRangeException when Value is set below MinDate,
            // so an unset or very early start time leaves the picker at its default value.
            if (Parameters.TimingStart > dtpTimingStart.MinDate)
            {
                dtpTimingStart.Value = Parameters.TimingStart;
            }
            // DelayTimeValue counts ten-second steps, and the picker shows it as a time of day.
            // Example: 540 steps are 5400 seconds, shown as 01:30, and ValidateParameters turns
            // 01:30 back into 1*360 + 30*6 = 540.
            dtpStartDelay.Value = DateTime.Today.AddSeconds(Parameters.DelayTimeValue * 10);
            lcbxAllowCycle.Text = Parameters.AllowCycleDesc;
            lcbxAllowCycle.Enabled = Parameters.AllowCycleAvailable;
            lcbxRepeatedly.Text = Parameters.RepeatedlyStartDesc;
            lcbxRepeatedly.Enabled = Parameters.RepeatedlyStartAvaiable;
            lcbxPauseAllow.Text = Parameters.PauseAllowDesc;
            lcbxPauseAllow.Enabled = Parameters.PauseAllowAvailable;
            // The stop-mode and password flags count as on only when they equal 1; the save path
            // writes them back as exactly 1 or 0.
            chkStopByButton.Checked = Parameters.StopModeSetByButtonValue == 1;
            chkStopBySoftware.Checked = Parameters.StopModeSetBySoftwareValue == 1;
            chkPassword.Checked = Parameters.PasswordAllowValue == 1;
            chkPassword.Enabled = Parameters.PasswordAllowAvailable;
            txtPassword.Text = Parameters.Password;
            lcbxIllumination.Text = Parameters.IlluminationDesc;
            lcbxIllumination.Enabled = Parameters.IlluminationAviable;
            lcbxTemporaryPdf.Text = Parameters.TemporaryPdfDesc;
            lcbxProbeMode.Text = Parameters.SensorTypeTempDesc;
            lcbxLanguage.Text = Parameters.PdfLanguageDesc;
            lcbxLanguage.Enabled = Parameters.PdfLanguageAvailable;
            lcbxDisplayTime.Text = Parameters.DisplayTimeDesc;
            lcbxDisplayTime.Enabled = Parameters.DispalyTimeAvailable;
            lcbxLight.Text = Parameters.LightDesc;
            lcbxLight.Enabled = Parameters.LightAvailable;
            lcbxKeyTone.Text = Parameters.KeyToneAllowDesc;
            lcbxKeyTone.Enabled = Parameters.KeyToneAllowAvailable;
            lcbxMarkFuncSw.Text = Parameters.MarkFuncDesc;
            lcbxMarkFuncSw.Enabled = Parameters.MarkFuncAvailable;
            lcbxAlarmTone.Text = Parameters.AlarmToneAllowDesc;
            lcbxAlarmTone.Enabled = Parameters.AlarmToneAllowAvailable;
            lcbxAlarmToneInterval.Text = Parameters.AlarmToneInervalDesc;
            lcbxAlarmToneInterval.Enabled = Parameters.AlarmToneInervalAvailable;
            lcbxShortended.Text = Parameters.IntervalShortenedDesc;
            lcbxShortended.Enabled = Parameters.IntervalShortenedAvailable;
            // LEDFlashingValue is used as an index into the two-entry allow list, so only 0 and 1
            // can be shown, and ComboBox throws ArgumentOutOfRangeException for any other value
            // except -1.
            lcbxLEDFlashing.SelectedIndex = Parameters.LEDFlashingValue;
            lcbxLEDFlashing.Enabled = Parameters.LEDFlashingAvailable;
            // The sensor corrections are floats on the model and decimals on the controls;
            // ValidateParameters casts them back the other way.
            ludRegulateSensor1.Value = (decimal)Parameters.RegulateTValue;
            ludRegulateSensor2.Value = (decimal)Parameters.RegulateHValue;
            ludRegulateSensor2.Enabled = Parameters.RegulateHAvailable;

            // The period is selected before the interval is set, because selecting it runs
            // recordCycle, which overwrites the interval. Only a period sets a capacity below the
            // full one (0 is a logger that never reported one), and switching to period mode runs
            // recordCycle again.
            cbxCycle.Text = GetDaysByInterval(Parameters) + T._("天");
            // GetDaysByInterval falls back to 6 when nothing matches, so the text set just above
            // always names one of the eight cycle items.
            intervalHMS1.Value = Parameters.IntervalValue;
            // Example: a 16000 logger saved with a 30-day period has DeviceCapacityActual 14401,
            // which lies between 0 and 16000, so period mode is selected; a logger whose actual
            // capacity equals its maximum opens in interval mode.
            rbtnPeriod.Checked = Parameters.DeviceCapacityActual > 0 && Parameters.DeviceCapacityActual < Parameters.DevicerCapacityMax;

            // The mode is set before the limits, because single mode checks H1 and L1 and clears
            // the other slots. A slot is checked when its limit is not an unused marker.
            chkHumiAlarmH1.Enabled = Parameters.Sensor2AlarmAviable;
            // Locking the humidity checkboxes only stops the user from ticking them; loadAlarm
            // below still sets their Checked state from the stored limits.
            chkHumiAlarmL1.Enabled = Parameters.Sensor2AlarmAviable;
            // A mode button is unlocked only when the logger lists that mode's number in
            // AlarmModeTempCollection; the no-alarm button is not locked by this method.
            rdbSinglAlarm.Enabled = Parameters.AlarmModeTempCollection.Contains((int)AlarmMode.Singl);
            rdbMultipleAlarm.Enabled = Parameters.AlarmModeTempCollection.Contains((int)AlarmMode.Multiple);
            // At most one of these three comparisons can be true; if the stored mode is any other
            // number, none of the buttons is checked here.
            rdbNoAlarm.Checked = Parameters.AlarmModeTempValue == (int)AlarmMode.None;
            rdbSinglAlarm.Checked = Parameters.AlarmModeTempValue == (int)AlarmMode.Singl;
            rdbMultipleAlarm.Checked = Parameters.AlarmModeTempValue == (int)AlarmMode.Multiple;
            // Slots load upper before lower and 1 before 2 before 3, the order ValidateParameters
            // reads them in; index 0 of each array is slot 1.
            loadAlarm(chkTempAlarmH1, txtTempAlarmValueH1, cbxTempAlarmH1, adbTempAlarmDelayH1, Parameters.UpperLimitTempDSC[0], Parameters.AlarmTypeUpperTempDesc[0], Parameters.AlarmDelayUpperTempValue[0]);
            loadAlarm(chkTempAlarmH2, txtTempAlarmValueH2, cbxTempAlarmH2, adbTempAlarmDelayH2, Parameters.UpperLimitTempDSC[1], Parameters.AlarmTypeUpperTempDesc[1], Parameters.AlarmDelayUpperTempValue[1]);
            loadAlarm(chkTempAlarmH3, txtTempAlarmValueH3, cbxTempAlarmH3, adbTempAlarmDelayH3, Parameters.UpperLimitTempDSC[2], Parameters.AlarmTypeUpperTempDesc[2], Parameters.AlarmDelayUpperTempValue[2]);
            loadAlarm(chkTempAlarmL1, txtTempAlarmValueL1, cbxTempAlarmL1, adbTempAlarmDelayL1, Parameters.LowerLimitTempDSC[0], Parameters.AlarmTypeLowerTempDesc[0], Parameters.AlarmDelayLowerTempValue[0]);
            loadAlarm(chkTempAlarmL2, txtTempAlarmValueL2, cbxTempAlarmL2, adbTempAlarmDelayL2, Parameters.LowerLimitTempDSC[1], Parameters.AlarmTypeLowerTempDesc[1], Parameters.AlarmDelayLowerTempValue[1]);
            loadAlarm(chkHumiAlarmH1, txtHumiAlarmValueH1, cbxHumiAlarmH1, adbHumiAlarmDelayH1, Parameters.UpperLimitHumiDSC[0], Parameters.AlarmTypeUpperHumiDesc[0], Parameters.AlarmDelayUpperHumiValue[0]);
            loadAlarm(chkHumiAlarmL1, txtHumiAlarmValueL1, cbxHumiAlarmL1, adbHumiAlarmDelayL1, Parameters.LowerLimitHumiDSC[0], Parameters.AlarmTypeLowerHumiDesc[0], Parameters.AlarmDelayLowerHumiValue[0]);
        }

        /// <summary>
        /// Copies one stored alarm slot into its four controls. The slot counts as set when its
        /// limit text differs from Default.NotApplicable; otherwise the box is unticked and the
        /// value, type and delay controls keep what they held.
        /// </summary>
        private void loadAlarm(CheckBox chk, TextBox txt, ComboBox cbx, AlarmDelayBox adb, string limit, string type, int delay)
        {
            chk.Checked = limit != Default.NotApplicable;
            if (chk.Checked)
            {
                txt.Text = limit;
                cbx.Text = type;
                adb.Value = delay;
            }
        }

        /// <summary>
        /// 保存：检验通过后交给 CUSB 写入记录仪，结果由 CUSB.ENotify 通知
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateParameters())
            {
                // Once validation passes, Parameters already holds every edited value, so it is
                // handed over as is. Setting DialogResult then closes the form when it was shown
                // with ShowDialog.
                CUSB.GetInstance().SetParameters(Parameters, 0);
                this.DialogResult = DialogResult.OK;
            }
        }

        #region Method

        /// <summary>
        /// 检验参数
        /// </summary>
        /// <returns>真假</returns>
        public bool ValidateParameters()
        {
            // The serial box shows dashes, which are removed before the number is compared with
            // the connected logger and stored.
            string serialNumber = this.lboxSerialId.Value.Replace("-", "");
            long iv;
                       
            // Both events are optional, and with no subscriber the check is skipped. With several
            // subscribers only the last one's return value counts, as for any multicast Func.
            if (EValidateDeviceCount != null)
            {
                int count = EValidateDeviceCount();

                // A count of zero passes this check; only a count above one stops the save.
                if (count > 1)
                {
                    Message.ShowError(T._("软件一次只能连接一台记录仪"));

                    return false;
                }
            }

            if (EValidateSerialNumber != null)
            {
                if (!EValidateSerialNumber(serialNumber))
                {
                    Message.ShowError(T._("序列号异常，请重新连接记录仪"));

                    return false;
                }
            }

            // The confirmation comes after the connection checks but before any field of
            // Parameters changes. Every later return false leaves in Parameters the fields
            // assigned up to that point.
            if (Message.ShowWarningQuestion(T._("保存参数将清空已记录数据，是否继续？")) == DialogResult.No)
            {
                return false;
            }

            // A false result from SetSerialNum stops the save and moves focus to the serial box.
            if (!Parameters.SetSerialNum(serialNumber))
            {
                Message.ShowInfo(T._("序列号格式错误"));
                this.lboxSerialId.SetFocus();

                return false;
            }

            // A battery value of 2 only shows a notice; the save goes on.
            if (Parameters.BatteryValue == 2)
            {
                Message.ShowInfo(T._("低电压"));
            }
            
            Parameters.DeviceName = this.txtDeviceName.Text;
            Parameters.TravelNum = this.lboxTravelId.Value;
            // The 100-character limit is checked on the untrimmed text, while the stored
            // description is trimmed.
            if(this.txtTravelDesc.Text.Length > 100)
            {
                Message.ShowInfo(T._("行程描述长度不能超过 {0} 位", 100));
                this.txtTravelDesc.Focus();

                return false;
            }
            
            Parameters.TravelDesc = this.txtTravelDesc.Text.Trim();
            Parameters.SetTempUnit(this.lcbxTempUnit.Text);
            if (this.lcbxTimeZone.Text != null)
            {
                // The zone text that BaseOld_Load built with Parameters.UTC is split back into
                // hour and minute here.
                Parameters.TimeZoneHour = Parameters.timeZoneSectionHour(this.lcbxTimeZone.Text);
                Parameters.TimeZoneMintue = Parameters.timeZoneSectionMin(this.lcbxTimeZone.Text);
            }
            else
                Message.ShowInfo(T._("时区"));
            Parameters.SetAllowCycle(this.lcbxAllowCycle.Text);
            Parameters.SetStartMode(this.lcbxStartMode.Text);
            // Each stop-mode checkbox maps to 1 when ticked and 0 when not.
            if (this.chkStopByButton.Checked)
            {
                Parameters.StopModeSetByButtonValue = 1;
            }
            else
            {
                Parameters.StopModeSetByButtonValue = 0;
            }

            if (this.chkStopBySoftware.Checked)
            {
                Parameters.StopModeSetBySoftwareValue = 1;
            }
            else
            {
                Parameters.StopModeSetBySoftwareValue = 0;
            }

            Parameters.SetRepeatedlyStart(this.lcbxRepeatedly.Text);
            Parameters.SetIllumination(this.lcbxIllumination.Text);
            // PauseAllowValue takes the list position directly, unlike the neighbouring settings,
            // which are set from their text.
            Parameters.PauseAllowValue = this.lcbxPauseAllow.SelectedIndex;
            // The password is stored only when protection is ticked, and then only if it has
            // exactly six characters after trimming. When protection is off, only the flag is
            // cleared and the old Password value stays.
            if (this.chkPassword.Checked)
            {
                Parameters.PasswordAllowValue = 1;
                if (!(this.txtPassword.Text.Trim().Length == 6))
                {
                    Message.ShowInfo(T._("密码长度至少 {0} 位", 6));

                    return false;
                }

                Parameters.Password = this.txtPassword.Text.Trim();
            }
            else
            {
                Parameters.PasswordAllowValue = 0;
            }
            Parameters.SetTemporaryPdf(this.lcbxTemporaryPdf.Text);

            Parameters.SetSensorType(this.lcbxProbeMode.Text);
            Parameters.SetPdfLanguage(this.lcbxLanguage.Text);
            // The start mode comes from the list position: index 2 uses the start time picker,
            // index 1 the delay picker, and any other index clears the delay.
            if (lcbxStartMode.SelectedIndex == (int)AlarmStartMode.Timer)
            {
                DateTime dt = new DateTime();
                // The current UTC time is converted to the zone chosen in lcbxTimeZone, so the
                // start time is measured against that zone's clock, not the computer's. A start 60
                // seconds ahead or less is rejected; 61 seconds ahead passes.
                Parameters.UTCToLocalTime(Convert.ToInt32(Parameters.GetTimeZoneValueOrDSC(0, this.lcbxTimeZone.Text)), DateTime.Now.ToUniversalTime(), ref dt);
                TimeSpan ts = this.dtpTimingStart.Value - dt;

                if (ts.TotalSeconds <= 60)
                {
                    Message.ShowInfo(T._("启动时间必须晚于当前时间一分钟"));

                    return false;
                }

                Parameters.TimingStart = this.dtpTimingStart.Value;
                // A timed start keeps no delay.
                Parameters.DelayTimeValue = 0;
            }
            else if (lcbxStartMode.SelectedIndex == (int)AlarmStartMode.Delay)
            {
                // Hours and minutes become ten-second steps: 3600/10 = 360 per hour and 60/10 = 6
                // per minute, and seconds are dropped. Example: 02:15 gives 720 + 90 = 810.
                int delayTime = this.dtpStartDelay.Value.Hour * 360 + this.dtpStartDelay.Value.Minute * 6;
                // The maximum applies only where IsCheckDelayTime returns true, and it is compared
                // in the same ten-second steps.
                if (Parameters.IsCheckDelayTime())
                {
                    if (delayTime > Parameters.DelayTimeMaxValue)
                    {
                        Message.ShowInfo(string.Format(T._("启动延时时间应小于 {0} 小时"), Parameters.DelayTimeMaxValueDSC));

                        return false;
                    }
                }

                Parameters.DelayTimeValue = delayTime;
            }
            else
            {
                Parameters.DelayTimeValue = 0;
            }

            Parameters.SetStartMode(this.lcbxStartMode.Text);

            Parameters.SetDisplayTime(this.lcbxDisplayTime.Text);

            // The interval is in seconds, and dividing by 10 gives ten-second steps, so anything
            // under 10 seconds becomes 0 steps and is rejected. Example: 9 gives 0 and fails; 60
            // gives 6 and passes.
            iv = this.intervalHMS1.Value;

            long lsInterval = iv / 10;
            if (!(lsInterval > 0))
            {
                Message.ShowInfo(T._("记录间隔错误") + lsInterval.ToString() + " * 10s");
                return false;
            }
            // The full interval in seconds is stored, not the step count checked above.
            Parameters.IntervalValue = Convert.ToInt32(iv);
            // Interval mode uses the full DevicerCapacityMax. Period mode uses the capacity last
            // set by recordCycle, which is 0 if it has never run.
            if (this.rbtnInterval.Checked)
            {
                Parameters.DeviceCapacityActual = Parameters.DevicerCapacityMax;
            }
            else
            {
                Parameters.DeviceCapacityActual = provisionalCapacity;
            }
            Parameters.RegulateTValue = (float)this.ludRegulateSensor1.Value;
            Parameters.RegulateHValue = (float)this.ludRegulateSensor2.Value;

            // The three checks are independent; if none of the buttons is checked,
            // AlarmModeTempValue keeps its previous value.
            if (this.rdbNoAlarm.Checked)
                Parameters.AlarmModeTempValue = (int)AlarmMode.None;
            if (this.rdbSinglAlarm.Checked)
                Parameters.AlarmModeTempValue = (int)AlarmMode.Singl;
            if (this.rdbMultipleAlarm.Checked)
                Parameters.AlarmModeTempValue = (int)AlarmMode.Multiple;

            //尝试设置其他参数
            if (Parameters.LightAvailable)
                Parameters.SetLight(this.lcbxLight.Text);

            // Each optional setting is written only when the logger reports it available, so the
            // text of a combo the logger does not support is not sent.
            if (Parameters.KeyToneAllowAvailable)
                Parameters.SetKeyToneAllow(this.lcbxKeyTone.Text);

            if (Parameters.MarkFuncAvailable)
                Parameters.SetMarkFuncValue(this.lcbxMarkFuncSw.Text);

            // The tone interval is written only together with the tone switch, depending on
            // AlarmToneAllowAvailable alone.
            if (Parameters.AlarmToneAllowAvailable)
            {
                Parameters.SetAlarmToneAllow(this.lcbxAlarmTone.Text);
                Parameters.SetAlarmToneInerval(this.lcbxAlarmToneInterval.Text);
            }

            // DisplayTime was already set from the combo above; this block sets it again, using
            // the fixed text 15S when the logger does not offer the setting.
            if (Parameters.DispalyTimeAvailable)
            {
                Parameters.SetDisplayTime(this.lcbxDisplayTime.Text);
            }
            else
            {
                Parameters.SetDisplayTime("15S");
            }

            if (Parameters.IntervalShortenedAvailable)
                Parameters.SetIntervalShortened(this.lcbxShortended.Text);

            // Here the control's Enabled state decides, not a flag on Parameters; a locked LED
            // combo stores 0, the disabled entry of the allow list.
            if (this.lcbxLEDFlashing.Enabled)
            {
                Parameters.LEDFlashingValue = this.lcbxLEDFlashing.SelectedIndex;
            }
            else
            {
                Parameters.LEDFlashingValue = 0;
            }

            #region  温度报警设置

                     
            #region 温度上限报警设置
            // Every temperature and humidity slot follows one pattern: a ticked slot needs both a
            // value and an alarm type, and an unticked slot gets a marker value from Public
            // instead of a limit. Convert.ToSingle and Convert.ToDecimal throw FormatException on
            // text that is not a number, and the exception leaves this method.
            if (this.chkTempAlarmH1.Checked)
            {
                if (this.txtTempAlarmValueH1.Text == string.Empty || this.cbxTempAlarmH1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtTempAlarmValueH1.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 0, this.cbxTempAlarmH1.Text);
                Parameters.UpperLimitTempValue[0] = Convert.ToSingle(this.txtTempAlarmValueH1.Text);
                Parameters.AlarmDelayUpperTempValue[0] = this.adbTempAlarmDelayH1.Value;
            }
            else
            {
                Parameters.UpperLimitTempValue[0] = Public.UnsedUpperSensor1(Parameters);
            }

            if (this.chkTempAlarmH2.Checked)
            {
                if (this.txtTempAlarmValueH2.Text == string.Empty || this.cbxTempAlarmH2.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtTempAlarmValueH2.Focus();

                    return false;
                }

                // H2 must be at least 0.1 above H1, compared as decimals so that 0.1 is exact.
                // Example: H1 30.0 and H2 30.1 pass; H2 30.05 gives 0.05 and is rejected.
                if (Convert.ToDecimal(this.txtTempAlarmValueH2.Text) - Convert.ToDecimal(this.txtTempAlarmValueH1.Text) < 0.1M)
                {
                    Message.ShowInfo(T._("报警值H2必须比H1高0.1度"));
                    this.txtTempAlarmValueH2.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 1, this.cbxTempAlarmH2.Text);
                Parameters.UpperLimitTempValue[1] = (float)Convert.ToDecimal(this.txtTempAlarmValueH2.Text);
                Parameters.AlarmDelayUpperTempValue[1] = this.adbTempAlarmDelayH2.Value;
            }
            else
            {
                // Slot H2 takes its marker from UnsedUpperSensor2, while H1, H3 and humidity H1
                // use UnsedUpperSensor1.
                Parameters.UpperLimitTempValue[1] = Public.UnsedUpperSensor2(Parameters);
            }

            if (this.chkTempAlarmH3.Checked)
            {
                if (this.txtTempAlarmValueH3.Text == string.Empty || this.cbxTempAlarmH3.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtTempAlarmValueH3.Focus();

                    return false;
                }

                // H3 is compared against the H2 text in the same way, so ticked upper limits rise
                // by at least 0.1 from H1 to H2 and from H2 to H3.
                if (Convert.ToDecimal(this.txtTempAlarmValueH3.Text) - Convert.ToDecimal(this.txtTempAlarmValueH2.Text) < 0.1M)
                {
                    Message.ShowInfo(T._("报警值H3必须比H2高0.1度"));
                    this.txtTempAlarmValueH3.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 2, this.cbxTempAlarmH3.Text);
                Parameters.UpperLimitTempValue[2] = (float)Convert.ToDecimal(this.txtTempAlarmValueH3.Text);
                Parameters.AlarmDelayUpperTempValue[2] = this.adbTempAlarmDelayH3.Value;
            }
            else
            {
                Parameters.UpperLimitTempValue[2] = Public.UnsedUpperSensor1(Parameters);
            }
            #endregion

            #region 温度下限报警设置
            if (this.chkTempAlarmL1.Checked)
            {
                if (this.txtTempAlarmValueL1.Text == string.Empty || this.cbxTempAlarmL1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtTempAlarmValueL1.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeLowerTempValue, 0, this.cbxTempAlarmL1.Text);
                Parameters.LowerLimitTempValue[0] = (float)Convert.ToDecimal(this.txtTempAlarmValueL1.Text);
                Parameters.AlarmDelayLowerTempValue[0] = this.adbTempAlarmDelayL1.Value;
            }
            else
            {
                Parameters.LowerLimitTempValue[0] = Public.UnsedLowerSensor1(Parameters);
            }

            if (this.chkTempAlarmL2.Checked)
            {
                if (this.txtTempAlarmValueL2.Text == string.Empty || this.cbxTempAlarmL2.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtTempAlarmValueL2.Focus();

                    return false;
                }

                // The lower limits fall from L1 to L2: L1 must be at least 0.1 above L2. Example:
                // L1 2.0 with L2 1.9 passes; L2 1.95 fails.
                if (Convert.ToDecimal(this.txtTempAlarmValueL1.Text) - Convert.ToDecimal(this.txtTempAlarmValueL2.Text) < 0.1M)
                {
                    Message.ShowInfo(T._("报警值L1必须比L2高0.1度"));
                    this.txtTempAlarmValueL2.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeLowerTempValue, 1, this.cbxTempAlarmL2.Text);
                Parameters.LowerLimitTempValue[1] = (float)Convert.ToDecimal(this.txtTempAlarmValueL2.Text);
                Parameters.AlarmDelayLowerTempValue[1] = this.adbTempAlarmDelayL2.Value;
            }
            else
            {
                Parameters.LowerLimitTempValue[1] = Public.UnsedLowerSensor2(Parameters);
            }
            #endregion

            #endregion

            #region  湿度报警设置

            #region 湿度上限报警设置
            // Humidity has one upper and one lower slot, each stored at index 0 of its arrays.
            if (this.chkHumiAlarmH1.Checked)
            {
                if (this.txtHumiAlarmValueH1.Text == string.Empty || this.cbxHumiAlarmH1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtHumiAlarmValueH1.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeUpperHumiValue, 0, this.cbxHumiAlarmH1.Text);
                Parameters.UpperLimitHumiValue[0] = (float)Convert.ToDecimal(this.txtHumiAlarmValueH1.Text);
                Parameters.AlarmDelayUpperHumiValue[0] = this.adbHumiAlarmDelayH1.Value;
            }
            else
            {
                Parameters.UpperLimitHumiValue[0] = Public.UnsedUpperSensor1(Parameters);
            }
            #endregion

            #region 湿度下限报警设置
            if (this.chkHumiAlarmL1.Checked)
            {
                if (this.txtHumiAlarmValueL1.Text == string.Empty || this.cbxHumiAlarmL1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    this.txtHumiAlarmValueL1.Focus();

                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeLowerHumiValue, 0, this.cbxHumiAlarmL1.Text);
                Parameters.LowerLimitHumiValue[0] = (float)Convert.ToDecimal(this.txtHumiAlarmValueL1.Text);
                Parameters.AlarmDelayLowerHumiValue[0] = this.adbHumiAlarmDelayL1.Value;
            }
            else
            {
                Parameters.LowerLimitHumiValue[0] = Public.UnsedLowerSensor2(Parameters);
            }
            #endregion
            #endregion

            //报警判断
            if (this.rdbSinglAlarm.Checked)
            {
                // Single mode checks the temperature arrays with one upper and one lower slot, and
                // humidity limits are not checked here. This method shows no message of its own
                // when the result is false.
                if (!Parameters.AlarmLegitimacyTemp(Parameters.UpperLimitTempValue, Parameters.LowerLimitTempValue, 1, 1))
                {
                    return false;
                }
            }
            else if (this.rdbMultipleAlarm.Checked)
            {
                // The counts of ticked slots go to AlarmLegitimacyTemp together with the arrays.
                // Example: H1 and H2 ticked with only L1 gives 2 upper and 1 lower.
                int sumUpperLimit = 0, sumLowerLimit = 0, sumUpperLimitHumi = 0, sumLowerLimitHumi = 0;
                if (this.chkTempAlarmH1.Checked)
                    sumUpperLimit++;

                if (this.chkTempAlarmH2.Checked)
                    sumUpperLimit++;

                if (this.chkTempAlarmH3.Checked)
                    sumUpperLimit++;

                if (this.chkTempAlarmL1.Checked)
                    sumLowerLimit++;

                if (this.chkTempAlarmL2.Checked)
                    sumLowerLimit++;

                if (this.chkHumiAlarmH1.Checked)
                    sumUpperLimitHumi++;

                if (this.chkHumiAlarmL1.Checked)
                    sumLowerLimitHumi++;

                // Multiple mode needs at least one upper and one lower temperature slot before the
                // limits are checked.
                if (sumUpperLimit < 1 || sumLowerLimit < 1)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    return false;
                }

                if (!Parameters.AlarmLegitimacyTemp(Parameters.UpperLimitTempValue, Parameters.LowerLimitTempValue, sumUpperLimit, sumLowerLimit))
                {
                    return false;
                }

                // Humidity limits are checked only when the upper humidity slot is ticked; the
                // humidity handlers keep the lower slot ticked along with it.
                if (this.chkHumiAlarmH1.Checked)
                {
                    if (!Parameters.AlarmLegitimacyHumi(Parameters.UpperLimitHumiValue[0], Parameters.LowerLimitHumiValue[0]))
                    {
                        return false;
                    }
                }
            }

            // Reaching this line means every edited field has been written into Parameters.
            return true;
        }

        /// <summary>
        /// Turns a period label into a number of minutes from a fixed table. Empty text gives 0,
        /// and a day count outside the table gives 1. Text that is still not a number after the day
        /// word is removed makes int.Parse throw FormatException.
        /// </summary>
        private int GetIntervalByDays(string days)
        {
            days = days.Replace("天", "");
            days = days.Replace("days", "");
            if (days == "")
            {
                return 0;
            }
            int i = int.Parse(days);
            switch (i)
            {
                case 6:
                    return 1;
                case 15:
                    return 1;
                case 30:
                    return 2;
                case 60:
                    return 3;
                case 90:
                    return 5;
                case 120:
                    return 6;
                case 150:
                    return 10;
                case 180:
                    return 12;
            }

            return 1;
        }

        /// <summary>
        /// Maps a stored interval back to the period recordCycle would have chosen, so BaseOld_Load
        /// can preselect it. The interval is cut to whole minutes and looked up in the table for
        /// the logger's DevicerCapacityMax; where periods share an interval, DeviceCapacityActual
        /// tells them apart. Example: a 32000 logger with IntervalValue 60 and capacity 21601 gives
        /// 1 minute and 15 days, matching recordCycle's 15-day case.
        /// </summary>
        private int GetDaysByInterval(LanroVel.Models.USBParameters p)
        {
            int interval = p.IntervalValue / 60;
            // Each branch mirrors a branch of recordCycle: 16000, 32000 and every other maximum;
            // for example, 16000 with 10 minutes is recordCycle's 90-day case of 60 steps.
            if (p.DevicerCapacityMax == 16000)
            {
                switch (interval)
                {
                    case 1:
                        return 6;
                    case 2:
                        return 15;
                    case 3:
                        return 30;
                    case 6:
                        return 60;
                    case 10:
                        return 90;
                    case 12:
                        return 120;
                    case 15:
                        return 150;
                    case 18:
                        return 180;
                }
                return 6;
            }
            else if (p.DevicerCapacityMax == 32000)
            {
                switch (interval)
                {
                    case 1:
                        if (p.DeviceCapacityActual == 8641)
                            return 6;
                        else if (p.DeviceCapacityActual == 21601)
                            return 15;
                        else
                            return 6;
                    case 2:
                        return 30;
                    case 3:
                        return 60;
                    case 5:
                        return 90;
                    case 6:
                        return 120;
                    case 8:
                        return 150;
                    case 9:
                        return 180;
                }
                return 6;
            }
            else
            {
                switch (interval)
                {
                    case 1:
                        // With any other maximum, four periods share the one-minute interval, so
                        // the capacity decides: 8641, 21601, 43201 and 86401 are 6, 15, 30 and 60
                        // days.
                        if (p.DeviceCapacityActual == 8641)
                            return 6;
                        else if (p.DeviceCapacityActual == 21601)
                            return 15;
                        else if (p.DeviceCapacityActual == 43201)
                            return 30;
                        else if (p.DeviceCapacityActual == 86401)
                            return 60;
                        return 6;
                    // Two-minute intervals are 90 or 120 days, told apart by 64801 or 86401.
                    case 2:
                        if (p.DeviceCapacityActual == 64801)
                            return 90;
                        else if (p.DeviceCapacityActual == 86401)
                            return 120;
                        return 90;
                    // Three-minute intervals are 150 or 180 days, told apart by 72001 or 86401.
                    case 3:
                        if (p.DeviceCapacityActual == 72001)
                            return 150;
                        else if (p.DeviceCapacityActual == 86401)
                            return 180;
                        return 150;

                }
                return 6;
            }
        }

        /// <summary>
        /// 禁止高温3报警
        /// </summary>
        private void DisableTempAlarmH3()
        {
            // Clearing the value, resetting the type to its first entry and zeroing the delay
            // means a slot ticked again later starts empty, and ValidateParameters rejects it
            // until a value is typed.
            this.txtTempAlarmValueH3.Enabled = false;
            this.txtTempAlarmValueH3.Text = string.Empty;
            this.cbxTempAlarmH3.Enabled = false;
            this.cbxTempAlarmH3.SelectedIndex = 0;
            this.adbTempAlarmDelayH3.Enabled = false;
            this.adbTempAlarmDelayH3.Value = 0;
        }

        /// <summary>
        /// 使能高温3报警
        /// </summary>
        private void EnableTempAlarmH3()
        {
            // Enabling leaves the slot's value, type and delay as they are.
            this.txtTempAlarmValueH3.Enabled = true;
            this.cbxTempAlarmH3.Enabled = true;
            this.adbTempAlarmDelayH3.Enabled = true;
        }

        /// <summary>
        /// 禁止高温2报警
        /// </summary>
        private void DisableTempAlarmH2()
        {
            this.txtTempAlarmValueH2.Enabled = false;
            this.txtTempAlarmValueH2.Text = string.Empty;
            this.cbxTempAlarmH2.Enabled = false;
            this.cbxTempAlarmH2.SelectedIndex = 0;
            this.adbTempAlarmDelayH2.Enabled = false;
            this.adbTempAlarmDelayH2.Value = 0;
        }

        /// <summary>
        /// 使能高温2报警
        /// </summary>
        private void EnableTempAlarmH2()
        {
            this.txtTempAlarmValueH2.Enabled = true;
            this.cbxTempAlarmH2.Enabled = true;
            this.adbTempAlarmDelayH2.Enabled = true;
        }

        /// <summary>
        /// 禁止高温1报警
        /// </summary>
        private void DisableTempAlarmH1()
        {
            this.txtTempAlarmValueH1.Enabled = false;
            this.txtTempAlarmValueH1.Text = string.Empty;
            this.cbxTempAlarmH1.Enabled = false;
            this.cbxTempAlarmH1.SelectedIndex = 0;
            this.adbTempAlarmDelayH1.Enabled = false;
            this.adbTempAlarmDelayH1.Value = 0;
        }

        /// <summary>
        /// 使能高温1报警
        /// </summary>
        private void EnableTempAlarmH1()
        {
            this.txtTempAlarmValueH1.Enabled = true;
            this.cbxTempAlarmH1.Enabled = true;
            this.adbTempAlarmDelayH1.Enabled = true;
        }

        /// <summary>
        /// 禁止低温1报警
        /// </summary>
        private void DisableTempAlarmL1()
        {
            this.txtTempAlarmValueL1.Enabled = false;
            this.txtTempAlarmValueL1.Text = string.Empty;
            this.cbxTempAlarmL1.Enabled = false;
            this.cbxTempAlarmL1.SelectedIndex = 0;
            this.adbTempAlarmDelayL1.Enabled = false;
            this.adbTempAlarmDelayL1.Value = 0;
        }

        /// <summary>
        /// 使能低温1报警
        /// </summary>
        private void EnableTempAlarmL1()
        {
            this.txtTempAlarmValueL1.Enabled = true;
            this.cbxTempAlarmL1.Enabled = true;
            this.adbTempAlarmDelayL1.Enabled = true;
        }

        /// <summary>
        /// 禁止低温2报警
        /// </summary>
        private void DisableTempAlarmL2()
        {
            this.txtTempAlarmValueL2.Enabled = false;
            this.txtTempAlarmValueL2.Text = string.Empty;
            this.cbxTempAlarmL2.Enabled = false;
            this.cbxTempAlarmL2.SelectedIndex = 0;
            this.adbTempAlarmDelayL2.Enabled = false;
            this.adbTempAlarmDelayL2.Value = 0;
        }

        /// <summary>
        /// 使能低温2报警
        /// </summary>
        private void EnableTempAlarmL2()
        {
            this.txtTempAlarmValueL2.Enabled = true;
            this.cbxTempAlarmL2.Enabled = true;
            this.adbTempAlarmDelayL2.Enabled = true;
        }

        /// <summary>
        /// 禁止低湿1报警
        /// </summary>
        private void DisableHumiAlarmL1()
        {
            this.txtHumiAlarmValueL1.Enabled = false;
            this.txtHumiAlarmValueL1.Text = string.Empty;
            this.cbxHumiAlarmL1.Enabled = false;
            this.cbxHumiAlarmL1.SelectedIndex = 0;
            this.adbHumiAlarmDelayL1.Enabled = false;
            this.adbHumiAlarmDelayL1.Value = 0;
            // Unticking the lower humidity slot also unticks the upper one, so the two humidity
            // slots are ticked and unticked together.
            this.chkHumiAlarmH1.Checked = false;
        }

        /// <summary>
        /// 使能低湿1报警
        /// </summary>
        private void EnableHumiAlarmL1()
        {
            this.txtHumiAlarmValueL1.Enabled = true;
            this.cbxHumiAlarmL1.Enabled = true;
            this.adbHumiAlarmDelayL1.Enabled = true;
            // Ticking either humidity slot ticks the other. This does not loop, because CheckBox
            // raises CheckedChanged only when Checked actually changes.
            this.chkHumiAlarmH1.Checked = true;
        }

        /// <summary>
        /// 禁止高湿1报警
        /// </summary>
        private void DisableHumiAlarmH1()
        {
            this.txtHumiAlarmValueH1.Enabled = false;
            this.txtHumiAlarmValueH1.Text = string.Empty;
            this.cbxHumiAlarmH1.Enabled = false;
            this.cbxHumiAlarmH1.SelectedIndex = 0;
            this.adbHumiAlarmDelayH1.Enabled = false;
            this.adbHumiAlarmDelayH1.Value = 0;
            // This method unticks both slots itself, so singlAlarmCheckedChanged can call it
            // directly to clear the humidity pair.
            this.chkHumiAlarmL1.Checked = false;
            this.chkHumiAlarmH1.Checked = false;
        }

        /// <summary>
        /// 使能高湿1报警
        /// </summary>
        private void EnableHumiAlarmH1()
        {
            this.txtHumiAlarmValueH1.Enabled = true;
            this.cbxHumiAlarmH1.Enabled = true;
            this.adbHumiAlarmDelayH1.Enabled = true;
            this.chkHumiAlarmL1.Checked = true;
        }

        #endregion

        #region COMMON UI EVENTS

        /// <summary>
        /// 密码校验CheckChanged
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void passwordCheckedChanged(object sender, EventArgs e)
        {
            // The password box is editable only while protection is ticked; its text is kept when
            // protection is unticked.
            this.txtPassword.Enabled = this.chkPassword.Checked;
        }

        /// <summary>
        /// Switches between typing an interval and choosing a recording period. In period mode
        /// recordCycle runs first, so intervalHMS1 shows the derived interval before it is locked.
        /// lbCycel and label2 swap visibility along with the two inputs.
        /// </summary>
        private void rbtnInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbtnInterval.Checked)
            {
                this.intervalHMS1.Enabled = true;
                this.cbxCycle.Visible = false;
                this.lbCycel.Visible = true;
                this.label2.Visible = false;
            }
            else
            {
                recordCycle();
                this.intervalHMS1.Enabled = false;
                this.cbxCycle.Visible = true;
                this.lbCycel.Visible = false;
                this.label2.Visible = true;
            }
        }

        /// <summary>
        /// 高温3报警CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void tempAlarmH3CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTempAlarmH3.Checked)
            {
                this.EnableTempAlarmH3();
            }
            else
            {
                this.DisableTempAlarmH3();
            }
        }

        /// <summary>
        /// 高温2报警CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void tempAlarmH2CheckedChanged(object sender, EventArgs e)
        {
            // Unticking H2 also unticks and locks H3, so H3 can be set only while H2 is set.
            if (this.chkTempAlarmH2.Checked)
            {
                this.EnableTempAlarmH2();
                this.chkTempAlarmH3.Enabled = true;
            }
            else
            {
                this.DisableTempAlarmH2();
                this.chkTempAlarmH3.Checked = false;
                this.chkTempAlarmH3.Enabled = false;
                this.DisableTempAlarmH3();
            }
        }

        /// <summary>
        /// 高温1 CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void tempAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            // Ticking H1 also unlocks and ticks L1, and unticking it clears H1 through H3 and L1,
            // so these handlers keep the first upper and lower temperature slots together.
            if (this.chkTempAlarmH1.Checked)
            {
                this.EnableTempAlarmH1();
                // H2 is offered only in multiple-alarm mode; H3 follows H2.
                if (this.rdbMultipleAlarm.Checked)
                {
                    this.chkTempAlarmH2.Enabled = true;
                }
                this.chkTempAlarmL1.Enabled = true;
                this.chkTempAlarmL1.Checked = true;
            }
            else
            {
                this.DisableTempAlarmH1();
                this.chkTempAlarmH2.Checked = false;
                this.chkTempAlarmH2.Enabled = false;
                this.DisableTempAlarmH2();
                this.chkTempAlarmH3.Checked = false;
                this.chkTempAlarmH3.Enabled = false;
                this.DisableTempAlarmH3();
                this.chkTempAlarmL1.Checked = false;
            }
        }

        /// <summary>
        /// 低温1 CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void tempAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTempAlarmL1.Checked)
            {
                this.EnableTempAlarmL1();
                // As with H2, L2 is unlocked only while multiple-alarm mode is selected.
                if (this.rdbMultipleAlarm.Checked)
                    this.chkTempAlarmL2.Enabled = true;
                // Ticking L1 ticks H1 too; H1's handler then ticks L1 again, which raises no event
                // because it is already ticked.
                this.chkTempAlarmH1.Checked = true;
            }
            else
            {
                this.DisableTempAlarmL1();
                // Unticking L1 locks and clears L2 and unticks H1, whose handler then clears the
                // upper chain.
                this.chkTempAlarmL2.Enabled = false;
                this.chkTempAlarmL2.Checked = false;
                this.DisableTempAlarmL2();
                this.chkTempAlarmH1.Checked = false;
            }
        }

        /// <summary>
        /// 低温2 CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void tempAlarmL2CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTempAlarmL2.Checked)
            {
                this.EnableTempAlarmL2();
            }
            else
            {
                this.DisableTempAlarmL2();
            }
        }

        /// <summary>
        /// 高湿1 CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void humiAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkHumiAlarmH1.Checked)
            {
                this.EnableHumiAlarmH1();
            }
            else
            {
                this.DisableHumiAlarmH1();
            }
        }

        /// <summary>
        /// 低湿1 CheckChange
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件</param>
        private void humiAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkHumiAlarmL1.Checked)
            {
                this.EnableHumiAlarmL1();
            }
            else
            {
                this.DisableHumiAlarmL1();
            }
        }

        /// <summary>
        /// 密码输出屏蔽事件
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">键盘事件</param>
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only ASCII letters, digits and backspace (character 8) get through; every other key
            // is marked handled and dropped. An accepted key also sets PasswordChar to '\0', so
            // the box shows its text as typed.
            bool flag = (e.KeyChar >= 'a' && e.KeyChar <= 'z') ||
                         (e.KeyChar >= 'A' && e.KeyChar <= 'Z') ||
                         (e.KeyChar >= '0' && e.KeyChar <= '9') ||
                         (e.KeyChar == 8);

            if (flag)
            {
                this.txtPassword.PasswordChar = '\0';
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void cycleSelectedValueChanged(object sender, EventArgs e)
        {
            // Any change of the selected period recomputes the interval and the capacity.
            recordCycle();
        }

        /// <summary>
        /// Derives the interval in ten-second steps and the matching capacity from the selected
        /// period and the logger's DevicerCapacityMax, then shows the interval in intervalHMS1. In
        /// each case the capacity is the period in seconds divided by the interval in seconds, plus
        /// one. Example: 30 days on a 32000 logger gives 12 steps, so 120 seconds, and 30 × 86400 /
        /// 120 + 1 = 21601.
        /// </summary>
        private void recordCycle()
        {
            int intervalMinutes = GetIntervalByDays(cbxCycle.Text);
            intervalHMS1.Value = intervalMinutes * 60;

            // The switch goes by position; with no item selected (index -1), no case matches and
            // the previous provisional values are kept.
            switch (cbxCycle.SelectedIndex)
            {
                case 0://6
                    provisionalInterval = 6;
                    provisionalCapacity = 8641;
                    break;
                case 1://15
                    // For 16000 loggers the interval grows with the period, so no capacity goes
                    // above 14401; 32000 loggers stay at or below 28801 the same way.
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 12;
                        provisionalCapacity = 10801;
                    }
                    else
                    {
                        provisionalInterval = 6;
                        provisionalCapacity = 21601;
                    }
                    break;
                case 2://30
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 18;
                        provisionalCapacity = 14401;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 12;
                        provisionalCapacity = 21601;
                    }
                    else
                    {
                        provisionalInterval = 6;
                        provisionalCapacity = 43201;
                    }
                    break;
                case 3://60
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 36;
                        provisionalCapacity = 14401;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 18;
                        provisionalCapacity = 28801;
                    }
                    else
                    {
                        provisionalInterval = 6;
                        provisionalCapacity = 86401;
                    }
                    break;
                case 4://90
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 60;
                        provisionalCapacity = 12961;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 30;
                        provisionalCapacity = 25921;
                    }
                    else
                    {
                        provisionalInterval = 12;
                        provisionalCapacity = 64801;
                    }
                    break;
                case 5://120
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 72;
                        provisionalCapacity = 14401;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 36;
                        provisionalCapacity = 28801;
                    }
                    else
                    {
                        provisionalInterval = 12;
                        provisionalCapacity = 86401;
                    }
                    break;
                case 6://150
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 90;
                        provisionalCapacity = 14401;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 48;
                        provisionalCapacity = 27001;
                    }
                    else
                    {
                        provisionalInterval = 18;
                        provisionalCapacity = 72001;
                    }
                    break;
                case 7://180
                    if (Parameters.DevicerCapacityMax == 16000)
                    {
                        provisionalInterval = 108;
                        provisionalCapacity = 14401;
                    }
                    else if (Parameters.DevicerCapacityMax == 32000)
                    {
                        provisionalInterval = 54;
                        provisionalCapacity = 28801;
                    }
                    else
                    {
                        provisionalInterval = 18;
                        provisionalCapacity = 86401;
                    }
                    break;
            }
            
            // provisionalInterval is in ten-second steps, so multiplying by 10 gives seconds: 6
            // steps show as 60.
            intervalHMS1.Value = provisionalInterval * 10;
        }

        /// <summary>
        /// Does its setup only when single mode becomes checked; unchecking it changes nothing
        /// here. It ticks and unlocks H1 and L1, unticks and locks H2, H3 and L2, and unlocks the
        /// alarm table.
        /// </summary>
        private void singlAlarmCheckedChanged(object sender, EventArgs e)
        {
            if (rdbSinglAlarm.Checked)
            {
                tlpAlarm.Enabled = true;
                chkTempAlarmL1.Checked = true;
                chkTempAlarmL1.Enabled = true;
                chkTempAlarmL2.Checked = false;
                chkTempAlarmL2.Enabled = false;
                chkTempAlarmH1.Checked = true;
                chkTempAlarmH1.Enabled = true;
                chkTempAlarmH3.Checked = false;
                chkTempAlarmH3.Enabled = false;
                chkTempAlarmH2.Checked = false;
                chkTempAlarmH2.Enabled = false;

                // Humidity slots end up unticked in every branch. A temperature-model logger whose
                // probe reads as the translated 内置 (built-in) text gets its humidity value, type
                // and delay fields cleared and locked. Other loggers with humidity alarms keep the
                // boxes free to tick, and loggers without humidity alarms get both boxes locked.
                if(Parameters.Sensor2AlarmAviable)
                {
                    if(Parameters.ModelValue == Number.MODEL_TEMPERATURE && Parameters.SensorTypeTempDesc == T._("内置"))
                    {
                        DisableHumiAlarmL1();
                        DisableHumiAlarmH1();
                    }
                    else
                    {

                        chkHumiAlarmH1.Checked = false;
                        chkHumiAlarmH1.Enabled = true;
                        chkHumiAlarmL1.Checked = false;
                        chkHumiAlarmL1.Enabled = true;
                    }

                }
                else
                {
                    chkHumiAlarmH1.Checked = false;
                    chkHumiAlarmH1.Enabled = false;
                    chkHumiAlarmL1.Checked = false;
                    chkHumiAlarmL1.Enabled = false;
                }
            }
        }
        #endregion
    }
}
