/*
 * Turns the raw numeric parameter values of a USB logger into display text and option lists, and
 * maps text chosen in the UI back into those numeric values. Getters read fields held by the
 * Parameters base class, such as alarm limits, device state, battery level and model code, and the
 * Set methods write them back. The description properties, their matching collections and the Set
 * methods must use the same text keys, or a value will not survive being shown and then written
 * back. SetSensorType and ModifyParameterRang recompute the temperature measure, regulate and
 * alarm ranges, and AlarmLegitimacyTemp and AlarmLegitimacyHumi check user-entered limits against
 * those ranges, showing one message and returning false at the first rule broken.
 * SetAlarmParStatus works out which alarm limit inputs are enabled from the alarm mode, the sensor
 * flags and the unused-limit sentinel values.
 */
using System;
using System.Collections.Generic;
using LanroVel.Utils;
using LanroVel.Consts;

namespace LanroVel.Models
{
    /// <summary>
    /// USBÉè±¸²ÎÊýÆÊÎö
    /// </summary>
    public partial class USBParameters : Parameters
    {
        #region Function
        /// <summary>
        /// Always builds three display strings for the humidity lower limits. A limit equal to
        /// either sensor-2 sentinel (UnsedUpperSensor2 or UnsedLowerSensor2) is shown as not
        /// applicable, and any other value is formatted with Default.OneDecimalPoint. The loop runs
        /// over the value array's length, so if that array holds fewer than three values the
        /// trailing strings stay null.
        /// </summary>
        public override string[] LowerLimitHumiDSC
        {
            get
            {
                string[] lowerLimitHumiDSC = new string[3];
                for (int i = 0; i < LowerLimitHumiValue.Length; i++)
                {
                    if (LowerLimitHumiValue[i] == UnsedUpperSensor2 || LowerLimitHumiValue[i] == UnsedLowerSensor2)
                    {
                        lowerLimitHumiDSC[i] = Default.NotApplicable;
                    }
                    else
                    {
                        lowerLimitHumiDSC[i] = LowerLimitHumiValue[i].ToString(Default.OneDecimalPoint);
                    }
                }
                return lowerLimitHumiDSC;
            }
        }

        /// <summary>
        ///  ±¨¾¯·½Ê½
        /// </summary>
        public override string AlarmModeTempDesc
        { 
            // Mode 0 gives the no-alarm text and 1 the single-alarm text. Any other value,
            // including negatives or values above 2, falls through to the multiple-alarm text.
            get  
            {
                if (base.AlarmModeTempValue == 0) 
                {
                    return T._("无报警");
                }
                else if (base.AlarmModeTempValue == 1) 
                {
                    return T._("单一报警");
                }
                else 
                {
                    return T._("多重报警");
                }
            }
        }

        /// <summary>
        /// ±¨¾¯·½Ê½
        /// </summary>
        /// <returns>0 ÎÞ±¨¾¯£»1µ¥Ò»±¨¾¯£»2¶àÖØ±¨¾¯</returns>
        public override List<int> AlarmModeTempCollection
        {
            get => base.AlarmModeTempCollection;
            set => base.AlarmModeTempCollection = value;
        }

        /// <summary>
        /// ÉèÖÃ±¨¾¯²ÎÊýÉÏÏÂÏßÊÇ·ñ¿ÉÓÃ
        /// </summary>
        public override void SetAlarmParStatus()
        {
            // Mode 0 disables every upper and lower limit input for both sensors, together with
            // both ideal-region flags.
            if (base.AlarmModeTempValue == 0)
            {
                for (int i = 0; i <= 2; i++)
                {
                    AlarmUpperViableTemp[i] = false;
                    AlarmLowerViableTemp[i] = false;
                    AlarmUpperViableHumi[i] = false;
                    AlarmLowerViableHumi[i] = false;
                    IdealRegionViableTemp = false;
                    IdealRegionViableHumi = false;
                }
            }
            else if (base.AlarmModeTempValue == 1)
            {
                // Mode 1 enables only the first limit pair: alarmAvailable is true for i = 0 and
                // false for i = 1 and 2, so the second and third limits are disabled for both
                // sensors whatever their stored values.
                bool alarmAvailable = false;
                for (int i = 0; i <= 2; i++)
                {
                    alarmAvailable = i == 0;
                    AlarmUpperViableTemp[i] = alarmAvailable;
                    AlarmLowerViableTemp[i] = alarmAvailable;
                    AlarmUpperViableHumi[i] = alarmAvailable;
                    AlarmLowerViableHumi[i] = alarmAvailable;
                }

                // Without a usable sensor 2, the humidity pair at index 0 is switched off again
                // after the loop, which leaves only the temperature pair at index 0 enabled.
                if (!Sensor2AlarmAviable)
                {
                    AlarmUpperViableHumi[0] = false;
                    AlarmLowerViableHumi[0] = false;

                }

                // Unlike mode 0, modes 1 and above turn both ideal-region flags on.
                IdealRegionViableTemp = true;
                IdealRegionViableHumi = true;
            }
            else
            {
                // In any other mode, each of the three limits is judged by its own value, and a
                // limit holding either sentinel of its sensor counts as unused and is disabled.
                for (int i = 0; i <= 2; i++)
                {
                    // Example: UpperLimitTempValue = {30, UnsedUpperSensor1, 50} enables the upper
                    // temperature inputs at indices 0 and 2 and disables index 1.
                    if (UpperLimitTempValue[i] == UnsedUpperSensor1 || UpperLimitTempValue[i] == UnsedLowerSensor1)
                    {
                        AlarmUpperViableTemp[i] = false;
                    }
                    else
                    {
                        AlarmUpperViableTemp[i] = true;
                    }
                    if (LowerLimitTempValue[i] == UnsedUpperSensor1 || LowerLimitTempValue[i] == UnsedLowerSensor1)
                    {
                        AlarmLowerViableTemp[i] = false;
                    }
                    else
                    {
                        AlarmLowerViableTemp[i] = true;
                    }

                    // Humidity limits also need Sensor2AlarmAviable. When it is false, every
                    // humidity input is disabled whatever its value.
                    if (Sensor2AlarmAviable && UpperLimitHumiValue[i] != UnsedUpperSensor2
                        && UpperLimitHumiValue[i] != UnsedLowerSensor2)
                    {
                        AlarmUpperViableHumi[i] = true;
                    }
                    else
                    {
                        AlarmUpperViableHumi[i] = false;
                    }

                    if (Sensor2AlarmAviable && LowerLimitHumiValue[i] != UnsedUpperSensor2
                        && LowerLimitHumiValue[i] != UnsedLowerSensor2)
                    {
                        AlarmLowerViableHumi[i] = true;
                    }
                    else
                    {
                        AlarmLowerViableHumi[i] = false;
                    }
                }

                IdealRegionViableTemp = true;
                IdealRegionViableHumi = true;
            }

            // The base implementation runs last, after the four flag arrays and both ideal-region
            // flags have been set for the current mode.
            base.SetAlarmParStatus();
        }

        /// <summary>
        /// ÉÏÏÞ±¨¾¯ ¿ÉÓÃ
        /// </summary>
        public override bool[] AlarmUpperViableTemp
        {
            get => base.AlarmUpperViableTemp;
            set => base.AlarmUpperViableTemp = value;
        }

        /// <summary>
        /// ÉÏÏÞ±¨¾¯ÀÛ»ýä¯ÑÀÀàÐÍ
        /// </summary>
        public override string[] AlarmTypeUpperTempDesc
        {
            get
            {
                // The array starts filled with the cumulative text, but the loop overwrites all
                // three entries. A type value of 0 gives the single text and any other value gives
                // the cumulative text.
                string[] desc = new string[] { T._("累积"), T._("累积"), T._("累积") };
                for (int i = 0; i <= 2; i++)
                {
                    // Example: AlarmTypeUpperTempValue = {0, 1, 2} gives single, cumulative,
                    // cumulative.
                    desc[i] = AlarmTypeUpperTempValue[i] == 0 ? T._("单一") : T._("累积");
                }

                return desc;
            }
        }

        /// <summary>
        /// ÏÂÏÞ±¨¾¯ÀÛ»ýä¯ÑÀÀàÐÍ
        /// </summary>
        public override string[] AlarmTypeLowerTempDesc
        {
            get
            {
                // Same mapping as the upper temperature types: 0 reads as single, anything else as
                // cumulative.
                string[] desc = new string[] { T._("累积"), T._("累积"), T._("累积") };
                for (int i = 0; i <= 2; i++)
                {
                    desc[i] = AlarmTypeLowerTempValue[i] == 0 ? T._("单一") : T._("累积");

                }

                return desc;
            }
        }

        /// <summary>
        /// ÉÏÏÞ±¨¾¯Ê±¼ä ä¯ÑÀÀàÐÍ
        /// </summary>
        public override string[] AlarmTypeUpperHumiDesc
        {
            get
            {
                // Same mapping again for the upper humidity types, always three entries.
                string[] desc = new string[] { T._("累积"), T._("累积"), T._("累积") };
                for (int i = 0; i <= 2; i++)
                {
                    desc[i] = AlarmTypeUpperHumiValue[i] == 0 ? T._("单一") : T._("累积");
                }

                return desc;
            }
        }

        /// <summary>
        /// ÏÂÏÞ±¨¾¯Ê±¼ää¯ÑÀÀàÐÍ
        /// </summary>
        public override string[] AlarmTypeLowerHumiDesc
        {
            get
            {
                // Same mapping for the lower humidity types.
                string[] desc = new string[] { T._("累积"), T._("累积"), T._("累积") };
                for (int i = 0; i <= 2; i++)
                {
                    desc[i] = AlarmTypeLowerHumiValue[i] == 0 ? T._("单一") : T._("累积");
                }

                return desc;
            }
        }


        /// <summary>
        /// ±¨¾¯Ê±¼ää¯ÑÀÀàÐÍ ¼¯ºÏ
        /// </summary>
        public override List<string> AlarmTypeDescCollection
        {
            get
            {
                // Index order matters. Position 0 is the single text and position 1 the cumulative
                // text, matching the 0 and 1 that SetAlarmType stores and that the type
                // description getters read back.
                List<string> desc = new List<string>();
                desc.Add(T._("单一"));
                desc.Add(T._("累积"));
                return desc;
            }
        }

        /// <summary>
        /// Éè±¸×´Ì¬ÃèÊö
        /// </summary>
        public override string DeviceStateDesc
        {
            get
            {
                // States 1 to 10 and 63 each have a text. Any other state, including 0, yields an
                // empty string rather than a label.
                switch (DeviceStateValue)
                {
                    case 1: { return T._("无校准证书或未配置"); }
                    case 2: { return T._("无参数"); }
                    case 3: { return T._("配置完成"); }
                    case 4: { return T._("等待开启"); }
                    case 5: { return T._("启动延时"); }
                    case 6: { return T._("启动时间"); }
                    case 7: { return T._("记录中"); }
                    case 8: { return T._("允许暂停"); }
                    case 9: { return T._("停止"); }
                    case 10: { return T._("USB"); }
                    case 63: { return T._("生产测试"); }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Éè±¸×´Ì¬ÊÇ·ñÎª Í£Ö¹
        /// </summary>
        public override bool DeviceStatusStopped => DeviceStateValue == 9;

        /// <summary>
        /// Éè±¸×´Ì¬ÊÇ·ñÎª ¼ÇÂ¼ÖÐ
        /// </summary>
        public override bool DeviceStatusRecording => DeviceStateValue == 7;

        /// <summary>
        /// Éè±¸×´Ì¬ÊÇ·ñÎª Î´¿ªÊ¼¼ÇÂ¼ ÍÑÀë¼ÇÂ¼ ÕýÔÚ¼ÇÂ¼ Í£Ö¹¼ÇÂ¼
        /// </summary>
        public override bool DeviceStatusUnopened => DeviceStateValue > 3
                && DeviceStateValue < 7;

        /// <summary>
        /// ¶ÁÈ¡µç³Ø×´Ì¬
        /// </summary>
        public string BatteryPercent
        {
            get
            {
                // Battery level 0 gives the fault text and levels 1 to 4 each give a fixed
                // percentage. Any value above 4, or a negative one, is shown as 100%.
                switch (BatteryValue)
                {
                    case 0: { return T._("故障"); }
                    case 1: { return "50%"; }
                    case 2: { return "0%"; }
                    case 3: { return "50%"; }
                    case 4: { return "100%"; }
                    default: { return "100%"; }
                }
            }
        }

        /// <summary>
        /// µç³Ø×´Ì¬
        /// </summary>
        public override string BatteryDesc
        {
            get
            {
                // Uses the same level codes as BatteryPercent: 0 fault, 1 alarm, 2 empty, 3 half,
                // 4 full. Any other value reads as full.
                switch (BatteryValue)
                {
                    case 0: { return T._("故障"); }
                    case 1: { return T._("报警"); }
                    case 2: { return T._("空"); }
                    case 3: { return T._("一半"); }
                    case 4: { return T._("满"); }
                    default: { return T._("满"); }
                }
            }
        }

        /// <summary>
        /// Collapses the per-limit alarm status arrays into one flag. The result is 1 if any entry
        /// equals 1 in the arrays of a sensor whose alarm flag is on, otherwise 0.
        /// </summary>
        public override int DeviceAlarmStatusValue
        {
            get
            {
                int alarmValue = 0;

                // Sensor 1 contributes its upper and lower temperature statuses only when
                // Sensor1AlarmAviable is true, so a status of 1 on a disabled sensor is ignored.
                // Example: AlarmStatusUpTempValue = {0, 1, 0} with the flag on gives 1. With the
                // flag off and no humidity status at 1, the result is 0.
                if (Sensor1AlarmAviable != false)
                {
                    foreach (int value in this.AlarmStatusUpTempValue)
                    {
                        if (value == 1)
                        {
                            alarmValue = 1;
                        }
                    }
                    foreach (int value in this.AlarmStatusDownTempValue)
                    {
                        if (value == 1)
                        {
                            alarmValue = 1;
                        }
                    }
                }

                // Sensor 2's humidity statuses are checked the same way. alarmValue is only ever
                // raised to 1 and never cleared, so a 1 already found for sensor 1 stays.
                if (this.Sensor2AlarmAviable)
                {
                    foreach (int value in this.AlarmStatusUpHumiValue)
                    {
                        if (value == 1)
                        {
                            alarmValue = 1;
                        }
                    }
                    foreach (int value in this.AlarmStatusDownHumiValue)
                    {
                        if (value == 1)
                        {
                            alarmValue = 1;
                        }
                    }
                }

                // Reading this property has a side effect: the computed flag is written to the
                // base property. The value returned is whatever the base getter gives back after
                // that write.
                base.DeviceAlarmStatusValue = alarmValue;

                return base.DeviceAlarmStatusValue;
            }
        }


        /// <summary>
        /// Êý¾Ý´æ´¢·½Ê½
        /// </summary>
        public override string StroageModelDesc
        {
            get
            {
                // Only model 0x15 lets StroageModelValue choose the text: 0 gives full-stop and
                // anything else gives cyclic. Model 0x010b always reads full-stop, and any other
                // model returns the untranslated text unknown.
                if (base.ModelValue == 0x15)
                {
                    return this.StroageModelValue == 0 ? T._("记满停止") : T._("循环存储");
                }
                else if (base.ModelValue == 0x010b)
                {
                    return T._("记满停止");
                }
                else
                {
                    return "unknown";
                }
            }
        }

        /// <summary>
        /// Êý¾Ý´æ´¢·½Ê½ ¼¯ºÏ
        /// </summary>
        /// <returns>0 ¼ÇÂúÍ£Ö¹£»1 Ñ­»·´æ´¢</returns>
        public override List<string> StroageModelCollection
        {
            get
            {
                List<string> list = new List<string>();
                // Model 0x010b offers only the full-stop option. Every other model, including
                // those for which StroageModelDesc returns unknown, gets both options, with
                // full-stop at index 0 and cyclic at index 1.
                if (base.ModelValue == 0x010b)
                {
                    list.Add(T._("记满停止"));
                }
                else
                {
                    list.Add(T._("记满停止"));
                    list.Add(T._("循环存储"));
                }
                return list;
            }
        }

        /// <summary>
        /// ÊÇ·ñ°´Å¥Í£Ö¹ÉèÖÃ
        /// </summary>
        public override void SetStopByButton(bool value)
        {
            // true stores 1 and false stores 0. StopModeSetDesc and ButtonStopAllowDesc read this
            // field back.
            StopModeSetByButtonValue = value ? 1 : 0;
        }

        /// <summary>
        /// Í£Ö¹·½Ê½ µ±Ç°
        /// </summary>
        public override string StopModeActualDesc
        {
            get
            {
                // Codes 0 to 5 each have a text. Any higher or negative code falls to the default
                // temporary-stop text, which is a different key from the one for code 3.
                switch (StopModeActualValue)
                {
                    case 0: return T._("按钮停止");
                    case 1: return T._("记满停止");
                    case 2: return T._("定时停止");
                    case 3: return T._("临时");
                    case 4: return T._("软件停止");
                    case 5: return T._("故障");
                    default: return T._("临时停止");
                }
            }
        }

        /// <summary>
        /// Í£Ö¹·½Ê½ ÏÔÊ¾ÖµÖ¸¶¨
        /// </summary>
        public override string StopModeSetDesc
        {
            get
            {
                // The two set flags combine. Both at 1 gives the button text joined to the
                // software text with a plus, one flag gives its own text, and neither gives the
                // full-stop text. A flag value other than 1 counts as off.
                if (StopModeSetByButtonValue == 1 && StopModeSetBySoftwareValue == 1)
                {
                    return T._("按键停止") + " + " + T._("软件停止");
                }
                else if (StopModeSetByButtonValue == 1)
                {
                    return T._("按键停止");
                }
                else if (StopModeSetBySoftwareValue == 1)
                {
                    return T._("软件停止");
                }
                else
                {
                    return T._("记满停止");
                }
            }
        }

        /// <summary>
        /// ÔÝÍ£×´Ì¬Êä³ö·½Ê½
        /// false ½ûÖ¹ true ÔÊÐí
        /// </summary>
        public override string TemporaryPdfDesc
        {
            get
            {
                // 0 reads as forbidden and any other value as allowed.
                return TemporaryPdfValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        ///  ÔÝÍ£×´Ì¬Êä³ö·½Ê½ ¼¯ºÏ
        /// </summary>
        public override List<string> TemporaryPdfCollection
        {
            get
            {
                // Position 0 is the forbidden text and position 1 the allowed text, matching the 0
                // and 1 that SetTemporaryPdf stores.
                List<string> list = new List<string>();
                list.Add(T._("禁止"));
                list.Add(T._("允许"));
                return list;
            }
        }

        /// <summary>
        /// ÏÔÊ¾Ê±¼ä
        /// </summary>
        public override string DisplayTimeDesc
        {
            get
            {
                // Code 15 means the display stays on, and codes 1 to 4 map to 15, 30, 45 and 60
                // seconds. Any other code, including 0, also reads as 15S, the same as code 1.
                if (DisplayTimeValue == 15)
                {
                    return T._("常亮");

                }
                else if (DisplayTimeValue == 1)
                {
                    return "15S";

                }
                else if (DisplayTimeValue == 2)
                {
                    return "30S";

                }
                else if (DisplayTimeValue == 3)
                {
                    return "45S";

                }
                else if (DisplayTimeValue == 4)
                {
                    return "60S";

                }

                return "15S";
            }
        }

        /// <summary>
        /// ÏÔÊ¾Ê±¼ä ¼¯ºÏ
        /// </summary>
        public override List<string> DisplayTimeCollection
        {
            get
            {
                // List positions are not the stored codes. Index 0 is stay-on (code 15) and
                // indexes 1 to 4 match codes 1 to 4, so a chosen entry must be converted by its
                // text through SetDisplayTime, not by its index.
                List<string> list = new List<string>();
                list.Add(T._("常亮"));
                list.Add("15S");
                list.Add("30S");
                list.Add("45S");
                list.Add("60S");

                return list;
            }
        }

        /// <summary>
        /// ÉèÖÃÏÔÊ¾Ê±¼ä
        /// </summary>
        public override void SetDisplayTime(string Desc)
        {
            // Reverses DisplayTimeDesc, and unknown text stores 1. A stored 0 is read as 15S and
            // written back as 1.
            if (Desc == T._("常亮"))
            {
                DisplayTimeValue = 15;
            }
            else if (Desc == "15S")
            {
                DisplayTimeValue = 1;
            }
            else if (Desc == "30S")
            {
                DisplayTimeValue = 2;
            }
            else if (Desc == "45S")
            {
                DisplayTimeValue = 3;
            }
            else if (Desc == "60S")
            {
                DisplayTimeValue = 4;
            }
            else
            {
                DisplayTimeValue = 1;
            }
        }

        /// <summary>
        /// ÉèÖÃÎÂ¶ÈµÄµ¥Î»
        /// </summary>
        /// <returns>true ³É¹¦£» false Ê§°Ü</returns>
        public override bool SetTempUnit(string Desc)
        {
            try
            {
                // Only the exact text °F selects unit 1; every other string, including null,
                // selects unit 0. The ranges that depend on the unit are not recomputed here;
                // ModifyParameterRang reads SensorTempUnitVAL when it next runs.
                if (Desc == "°F")
                {
                    SensorTempUnitVAL = 1;
                }
                else
                {
                    SensorTempUnitVAL = 0;
                }

                // The result is false only if the assignment throws.
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// ÉèÖÃ¹¤×÷·½Ê½ 0 ÄÚÖÃ£» 1 Íâ²¿
        /// </summary>
        public override void SetSensorType(string Desc)
        {
            // Text matching the external key stores 1, the external gel-bottle key stores 2, and
            // any other text stores 0.
            if (Desc == T._("外置"))
            {
                SensorTypeValue = 1;
            }
            else if (Desc == T._("外置凝胶瓶"))
            {
                SensorTypeValue = 2;
            }
            else
            {
                SensorTypeValue = 0;
            }

            // Runs after the type is stored because ModifyParameterRang reads SensorTypeValue to
            // pick the measure range for model 0x3005.
            ModifyParameterRang();
        }

        /// <summary>
        /// ÉèÖÃÔÊÐíÔÝÍ£×´Ì¬ 
        /// </summary>
        public override void SetPauseAllow(string Desc)
        {
            // Only the allowed text stores 1; any other text stores 0.
            PauseAllowValue = Desc == T._("允许") ? 1 : 0;
        }

        /// <summary>
        /// ÉèÖÃPDFÔÝÍ£Êä³ö·½Ê½
        /// </summary>
        public override void SetTemporaryPdf(string Desc)
        {
            // This has the opposite default to SetPauseAllow: only the forbidden text stores 0,
            // and any other text stores 1.
            TemporaryPdfValue = Desc == T._("禁止") ? 0 : 1;
        }

        /// <summary>
        /// »ñÒÔÉèÖÃµÄÆô¶¯·½Ê½
        /// </summary>
        public override void SetStartMode(string Desc)
        {
            // Stores 0, 1 or 2 for the three listed texts. Unrecognized text stores 1, the same
            // code as the second key.
            if (Desc == T._("立即启动"))
            {
                StartModelValue = 0;
            }
            else if (Desc == T._("手动停止"))
            {
                StartModelValue = 1;
            }
            else if (Desc == T._("定时启动"))
            {
                StartModelValue = 2;
            }
            else
            {
                StartModelValue = 1;
            }
        }

        /// <summary>
        /// ÊÇ·ñÔÊÐíÖØ¸´Æô¶¯
        /// </summary>
        public override void SetRepeatedlyStart(string Desc)
        {
            RepeatedlyStartValue = Desc == T._("允许") ? 1 : 0;
        }

        /// <summary>
        /// ÉèÖÃÉÏÏÂÏÞ±¨¾¯ÀàÐÍ
        /// </summary>
        public void SetAlarmType(int[] alarmTypes, int index, string Desc)
        {
            // Writes into the caller's array, not a field, and ignores any index above 2. The
            // single text stores 0 and any other text stores 1, as the type description getters
            // expect.
            if (index <= 2)
            {
                alarmTypes[index] = Desc == T._("单一") ? 0 : 1;
            }
        }

        /// <summary>
        /// ÑùÆ·ÔÝÍ£Ê¾Öµ·Ç1¼´ÓÐ z
        /// </summary>
        public override string PdfLanguageDesc
        {
            get
            {
                // 0 reads as English and any other value as Chinese.
                return PdfLanguageValue == 0 ? T._("英文") : T._("中文");
            }
        }

        /// <summary>
        /// ÑùÆ·ÔÝÍ£×é ¼¯ºÏ
        /// </summary>
        public override List<string> PdfLanguageCollection
        {
            get
            {
                List<string> list = new List<string>();
                // The report languages offered depend on ModelValue. Each listed model gets
                // English only, or English then Chinese, so English is always at index 0 and its
                // position lines up with the 0 that SetPdfLanguage stores. A model code not listed
                // here yields an empty list.
                switch (base.ModelValue)
                {
                    case 0x15:
                    case 0x010b:
                        list.Add(T._("英文"));
                        break;
                    case 0x33:
                    case 0x0133:
                    case 0x2033:
                    case 0x2133:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x37:
                        list.Add(T._("英文"));
                        break;
                    case 0x1014:
                        list.Add(T._("英文"));
                        break;
                    case 0x1114:
                        list.Add(T._("英文"));
                        break;
                    case 0x11:
                    case 0x12:
                    case 0x1011:
                        list.Add(T._("英文"));
                        break;
                    case 0x13:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x1005:
                        list.Add(T._("英文"));
                        break;
                    case 0x3006:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x3406:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x3008:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4008:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4308:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4108:
                    case 0x4708:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4208:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x3005:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x01:
                        list.Add(T._("英文"));
                        break;
                    case 0x0101:
                        list.Add(T._("英文"));
                        break;
                    case 0x0201:
                        list.Add(T._("英文"));
                        break;
                    case 0x4408:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4508:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb0a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb3a0:
                    case 0xb7a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb1a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb4a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    // Number.MODEL_TEMPERATURE is used as a case label, so it must be a constant.
                    // If its value matched another label in this switch, the code would not
                    // compile.
                    case Number.MODEL_TEMPERATURE:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x3308:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb5a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc0a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc1a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc3a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc4a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb6a0:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x4608:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc5a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xc6a1:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x40:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x41:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x42:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x43:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0x50:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb010:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb011:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb012:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb013:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb022:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb023:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb024:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb025:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                    case 0xb026:
                        list.Add(T._("英文"));
                        list.Add(T._("中文"));
                        break;
                }
                return list;
            }
        }

        /// <summary>
        /// ÉèÖÃPDFÓïÑÔ
        /// </summary>
        public override void SetPdfLanguage(string language)
        {
            // Only the English text stores 0. Any other text, including one not offered by
            // PdfLanguageCollection for this model, stores 1.
            PdfLanguageValue = language == T._("英文") ? 0 : 1;
        }

        /// <summary>
        /// PDFÓïÑÔ ÊÇ·ñ¿ÉÓÃ
        /// </summary>
        public override bool PdfLanguageAvailable
        {
            get => base.PdfLanguageAvailable;
            set => base.PdfLanguageAvailable = value;
        }

        #region ¶ÚÍÑÖÆÀäÏä

        /// <summary>
        /// °´ÏÂ°´¼ü¿ÉÒÔÍ£Ö¹¼ÇÂ¼
        /// </summary>
        public override void SetButtonStopAllow(string Desc)
        {
            // Button stop is allowed only for the exact allowed text; anything else disables it.
            if (Desc == T._("允许"))
            {
                StopModeSetByButtonValue = 1;
            }
            else
            {
                StopModeSetByButtonValue = 0;
            }
            // Software stop is set to 1 on every call, whatever Desc is. After this method,
            // StopModeSetDesc therefore shows either the software text alone or the button plus
            // software text, never full-stop.
            StopModeSetBySoftwareValue = 1;
        }

        /// <summary>
        /// ÖÐÐÄ¿ØÖÆÎÂ¶È
        /// </summary>
        public override void SetRegulateTValue(float value)
        {
            RegulateTValue = value;
        }

        /// <summary>
        /// ÖÐÐÄ¿ØÖÆÊªÃ«
        /// </summary>
        public override void SetRegulateHValue(float value)
        {
            RegulateHValue = value;
        }
        #endregion

        /// <summary>
        /// ÑÓÊ±Æô¶¯µÄ³¤¶È£¨Ê±¼ä£©
        /// </summary>
        public override string DelayTimeDSC
        {
            get
            {
                // Both branches treat 360 units of DelayTimeValue as one hour, and integer
                // division drops the remainder at each step. Example: DelayTimeValue = 1000 gives
                // 1000 / 360 = 2 hours with 280 left over. The first branch shows 280 / 36 = 7 as
                // tenths, giving 2.7, while the other shows 280 / 6 = 46 minutes, giving 2H46M.
                if (IsConvertCOMToUSB())
                {
                    string hours = "0";
                    string tenthsOfHour = "0";
                    hours = (DelayTimeValue / 360).ToString();
                    tenthsOfHour = (DelayTimeValue % 360 / 36).ToString();

                    // The getter writes its text into the base property and returns the base
                    // value. A value given to the setter is therefore replaced by the computed
                    // text on the next read.
                    base.DelayTimeDSC = hours + "." + tenthsOfHour;
                }
                else
                {
                    string hours = "0";
                    string minutes = "0";
                    hours = (DelayTimeValue / 360).ToString();
                    minutes = (DelayTimeValue % 360 / 6).ToString();

                    base.DelayTimeDSC = hours + "H" + minutes + "M";
                }

                return base.DelayTimeDSC;
            }
            set => base.DelayTimeDSC = value;
        }

        /// <summary>
        /// °´Å¥Í£Ö¹¼ÇÂ¼
        /// </summary>
        public override string ButtonStopAllowDesc
        {
            get
            {
                // 0 reads as forbidden; any other value, including 1, reads as allowed.
                return StopModeSetByButtonValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// Produces one text per stored delay, sized to the value array. Each value is multiplied
        /// by 10 before being passed to Public.TimeToString with false, so a stored 6 is passed as
        /// 60.
        /// </summary>
        public override string[] AlarmDelayUpperTempDesc
        {
            get
            {
                string[] alarmDelayUpperTempDesc = new string[AlarmDelayUpperTempValue.Length];
                for (int i = 0; i < AlarmDelayUpperTempValue.Length; i++)
                {
                    alarmDelayUpperTempDesc[i] = Public.TimeToString(AlarmDelayUpperTempValue[i] * 10, false);
                }
                return alarmDelayUpperTempDesc;
            }
        }

        /// <summary>
        /// Same scaling by 10 and sizing as the upper temperature delays.
        /// </summary>
        public override string[] AlarmDelayLowerTempDesc
        {
            get
            {
                string[] alarmDelayLowerTempDesc = new string[AlarmDelayLowerTempValue.Length];
                for (int i = 0; i < AlarmDelayLowerTempValue.Length; i++)
                {
                    alarmDelayLowerTempDesc[i] = Public.TimeToString(AlarmDelayLowerTempValue[i] * 10, false);
                }
                return alarmDelayLowerTempDesc;
            }
        }

        /// <summary>
        /// Same pattern for the upper humidity delays.
        /// </summary>
        public override string[] AlarmDelayUpperHumiDesc
        {
            get
            {
                string[] alarmDelayUpperHumiDesc = new string[AlarmDelayUpperHumiValue.Length];
                for (int i = 0; i < AlarmDelayUpperHumiValue.Length; i++)
                {
                    alarmDelayUpperHumiDesc[i] = Public.TimeToString(AlarmDelayUpperHumiValue[i] * 10, false);
                }
                return alarmDelayUpperHumiDesc;
            }
        }

        /// <summary>
        /// Same pattern for the lower humidity delays.
        /// </summary>
        public override string[] AlarmDelayLowerHumiDesc
        {
            get
            {
                string[] alarmDelayLowerHumiDesc = new string[AlarmDelayLowerHumiValue.Length];
                for (int i = 0; i < AlarmDelayLowerHumiValue.Length; i++)
                {
                    alarmDelayLowerHumiDesc[i] = Public.TimeToString(AlarmDelayLowerHumiValue[i] * 10, false);
                }
                return alarmDelayLowerHumiDesc;
            }
        }

        /// <summary>
        ///²»Í¬Éè±¸¼ÆËã²»Í¬ÏÞ·¶Î§
        /// </summary>
        public override void ModifyParameterRang()
        {
            // Exceptions are swallowed. A failure partway leaves the fields already assigned in
            // place and the rest unchanged.
            try
            {
                #region ¶ÚÍÑÖÆÀäÏäÏÞ·¶Î§
                // Only model 0x3005 changes the Celsius measure range here: sensor type 1 gives 85
                // down to -40, and any other type, including 2, gives 70 down to -30. Other models
                // keep whatever measure range they already hold.
                if (ModelValue == 0x3005)
                {
                    if (this.SensorTypeValue == 1)
                    {
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40;
                    }
                    else
                    {
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30;
                    }
                }
                #endregion

                // Unit 0 uses a regulate range of ±5 in steps of 0.1 and takes the Celsius measure
                // range as the alarm limits. Any other unit uses ±10 in steps of 1 and takes the
                // Fahrenheit measure fields, which this method reads but never writes.
                if (base.SensorTempUnitVAL == 0)          //0¡æ
                {
                    RegulateRangeMaxTemp = 5.0f;
                    RegulateRangeMinTemp = -5.0f;
                    RegulateIncrementTemp = 0.1f;

                    AlarmRangeMaxTemp = MeasureRangeTempUpperC;
                    AlarmRangeMinTemp = MeasureRangeTempLowerC;
                }
                else
                {
                    RegulateRangeMaxTemp = 10.0f;
                    RegulateRangeMinTemp = -10.0f;
                    RegulateIncrementTemp = 1.0f;

                    AlarmRangeMaxTemp = MeasureRangeTempUpperF;
                    AlarmRangeMinTemp = MeasureRangeTempLowerF;
                }
            }
            catch (Exception) { }
        }
        public string hell => "hello";

        ///<summary>
        ///¼ì²ébutton±¨¾¯ÉèÖÃÖÐÏÞÖµµÄºÏ·¨ÐÔ
        ///</summary>
        public override bool AlarmLegitimacyTemp(float[] UP, float[] Down, int upNumber, int downNumber)
        {
            // Checks run in a fixed order and stop at the first failure, which shows one message
            // and returns false. Any exception, such as an upNumber or downNumber larger than its
            // array, returns false without a message.
            try
            {
                // Range checks come first. Each of the first upNumber upper limits must not exceed
                // AlarmRangeMaxTemp, and each of the first downNumber lower limits must not fall
                // below AlarmRangeMinTemp, both as set by ModifyParameterRang.
                for (int i = 0; i < upNumber; i++)
                {
                    if (UP[i] > AlarmRangeMaxTemp)
                    {
                        // The message appends the limit and Public.Sensor1Unit, whereas the
                        // humidity messages below carry no unit.
                        Message.ShowInfo(T._("温度上限值不能超过") + " " + AlarmRangeMaxTemp.ToString() + Public.Sensor1Unit);
                        return false;
                    }
                }
                for (int i = 0; i < downNumber; i++)
                {
                    if (Down[i] < AlarmRangeMinTemp)
                    {
                        Message.ShowInfo(T._("温度下限值不能低于") + " " + AlarmRangeMinTemp.ToString() + Public.Sensor1Unit);
                        return false;
                    }
                }

                // Three upper limits must each rise by at least 0.1, with the differences compared
                // as decimals, and H3 against H2 is checked before H2 against H1. Example: UP =
                // {30.0, 30.05, 40.0} passes the H3 check (gap 9.95) but fails H2 against H1 (gap
                // 0.05).
                if (upNumber == 3)
                {
                    if (LanroVelConvert.ToDecimal(UP[2]) - LanroVelConvert.ToDecimal(UP[1]) < 0.1m)
                    {
                        Message.ShowInfo(T._("报警值H3必须比H2高0.1度"));
                        return false;
                    }
                    if (LanroVelConvert.ToDecimal(UP[1]) - LanroVelConvert.ToDecimal(UP[0]) < 0.1m)
                    {
                        Message.ShowInfo(T._("报警值H2必须比H1高0.1度"));
                        return false;
                    }

                    // The first upper limit must also sit at least 0.1 above the first lower
                    // limit, but only when a lower limit is given.
                    if (downNumber > 0)
                    {
                        if (LanroVelConvert.ToDecimal(UP[0]) - LanroVelConvert.ToDecimal(Down[0]) < 0.1m)
                        {
                            Message.ShowInfo(T._("报警值H1必须比L1高0.1度"));
                            return false;
                        }
                    }
                }

                // Two upper limits follow the same H2-over-H1 and H1-over-L1 rules, with no H3.
                if (upNumber == 2)
                {
                    if (LanroVelConvert.ToDecimal(UP[1]) - LanroVelConvert.ToDecimal(UP[0]) < 0.1m)
                    {
                        Message.ShowInfo(T._("报警值H2必须比H1高0.1度"));
                        return false;
                    }

                    if (downNumber > 0)
                    {
                        if (LanroVelConvert.ToDecimal(UP[0]) - LanroVelConvert.ToDecimal(Down[0]) < 0.1m)
                        {
                            Message.ShowInfo(T._("报警值H1必须比L1高0.1度"));
                            return false;
                        }
                    }
                }

                // One upper limit leaves only the H1-over-L1 rule. With upNumber 0, no gap between
                // upper and lower limits is checked at all.
                if (upNumber == 1)
                {
                    if (downNumber > 0)
                    {
                        if (LanroVelConvert.ToDecimal(UP[0]) - LanroVelConvert.ToDecimal(Down[0]) < 0.1m)
                        {
                            Message.ShowInfo(T._("报警值H1必须比L1高0.1度"));
                            return false;
                        }
                    }
                }

                // Lower limits run downward, so L1 must sit at least 0.1 above L2, and L2 above L3.
                if (downNumber == 3)
                {
                    if (LanroVelConvert.ToDecimal(Down[1]) - LanroVelConvert.ToDecimal(Down[2]) < 0.1m)
                    {
                        Message.ShowInfo(T._("报警值L2必须比L3高0.1度"));
                        return false;
                    }
                }
                // Runs for two or three lower limits, after the L2-over-L3 check when there are
                // three. A single lower limit has no ordering rule.
                if (downNumber >= 2)
                {
                    if (LanroVelConvert.ToDecimal(Down[0]) - LanroVelConvert.ToDecimal(Down[1]) < 0.1m)
                    {
                        Message.ShowInfo(T._("报警值L1必须比L2高0.1度"));
                        return false;
                    }
                }

                return true;
            }
            catch (Exception) { return false; }
        }

        ///<summary>
        ///¼ì²ébutton±¨¾¯ÉèÖÃÖÐÏÞÖµµÄºÏ·¨ÐÔ
        ///</summary>
        public override bool AlarmLegitimacyHumi(float UP, float Down)
        {
            // Unlike the temperature check, this takes one limit of each kind, subtracts them as
            // floats, and needs a gap of at least 1 rather than 0.1. Example: UP = 60 with Down =
            // 59.5 gives a gap of 0.5 and fails, while UP = 60 with Down = 59 passes.
            try
            {
                if (UP > this.AlarmRangeMaxHumi)
                {
                    Message.ShowInfo(T._("湿度上限值设定不能超过") + AlarmRangeMaxHumi.ToString());
                    return false;
                }
                if (Down < this.AlarmRangeMinHumi)
                {
                    Message.ShowInfo(T._("湿度下限值设定不能低于") + AlarmRangeMinHumi.ToString());
                    return false;
                }
                if (UP - Down < 1)
                {
                    Message.ShowInfo(T._("上限值必须高于下限值"));
                    return false;
                }
                return true;
            }
            catch (Exception) { return false; }
        }
        #endregion
    }
}
