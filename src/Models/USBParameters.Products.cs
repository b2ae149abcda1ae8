/*
 * Converts a USB logger's raw parameter codes to and from the labels used in selection lists. It
 * also sorts the connected device into product families and series by ModelValue,
 * FirmwareVersionValue and ProtocolVersion. The family checks, and the series checks backed by
 * USB.DeviceSeriesModelMap, decide firmware updates and package matching, silent parameter
 * setting, shadow record downloads and the 24-hour alarm delay. FixSensorType writes sensor names
 * and units into the shared Public fields. AlarmRecordDT filters a copy of RecordDT down to the
 * readings that fall outside the configured limits.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Monitor;
using LanroVel.Utils;

namespace LanroVel.Models
{
    /// <summary>
    /// 温度计参数信息
    /// </summary>
    public partial class USBParameters : Parameters
    {
        public override float UnsedUpperSensor2 { get { return base.UnsedUpperSensor2; } set => base.UnsedUpperSensor2 = value; }
        public override float UnsedLowerSensor2 { get { return base.UnsedLowerSensor2; } set => base.UnsedLowerSensor2 = value; }
        /// <summary>
        /// Any nonzero KeyToneAllowValue is shown with the allow label. SetKeyToneAllow is its
        /// inverse: it stores 0 only for the exact forbid label and 1 for every other string.
        /// </summary>
        public override string KeyToneAllowDesc { get { return KeyToneAllowValue == 0 ? T._("禁止") : T._("允许"); } }
        public override void SetKeyToneAllow(string str) { KeyToneAllowValue = str == T._("禁止") ? 0 : 1; }
        /// <summary>
        /// Offers the three labels that SetAlarmToneAllow accepts. A new list is built on each
        /// read, so callers can change it without affecting later reads.
        /// </summary>
        public override List<string> AlarmToneAllowCollection
        {
            get
            {
                List<string> AlarmToneAllowList = new List<string>();
                AlarmToneAllowList.Add(T._("禁止"));
                AlarmToneAllowList.Add(T._("3声"));
                AlarmToneAllowList.Add(T._("10声"));
                return AlarmToneAllowList;
            }
        }
        /// <summary>
        /// Stores the beep count itself (0, 3 or 10), not a list index. An unrecognised label falls
        /// back to 0, the same as forbidding.
        /// </summary>
        public override void SetAlarmToneAllow(string str)
        {
            if (str == T._("禁止"))
                AlarmToneAllowValue = 0;
            else if (str == T._("3声"))
                AlarmToneAllowValue = 3;
            else if (str == T._("10声"))
                AlarmToneAllowValue = 10;
            else
                AlarmToneAllowValue = 0;
        }
        /// <summary>
        /// Reverse of SetAlarmToneAllow: any stored value other than 3 or 10 is shown with the
        /// forbid label.
        /// </summary>
        public override string AlarmToneAllowDesc
        {
            get
            {
                switch (AlarmToneAllowValue)
                {
                    case 0: return T._("禁止");
                    case 3: return T._("3声");
                    case 10: return T._("10声");
                }

                return T._("禁止");
            }
        }

        /// <summary>
        /// Offers four choices, but SetAlarmToneInerval and AlarmToneInervalDesc also handle 15M
        /// and 25M, so a device value of 3 or 5 is still displayed and written back although it is
        /// not listed here.
        /// </summary>
        public override List<string> AlarmToneInervalCollection
        {
            get
            {
                List<string> AlarmToneIntervalList = new List<string>();
                AlarmToneIntervalList.Add("5M");
                AlarmToneIntervalList.Add("10M");
                AlarmToneIntervalList.Add("20M");
                AlarmToneIntervalList.Add("30M");
                return AlarmToneIntervalList;
            }
        }
        public override string AlarmToneInervalDesc
        {
            get
            {
                // The stored value is a step index, not minutes: 1 through 6 map to 5M through 30M
                // in 5-minute steps, so 4 gives 20M. Anything outside 1 to 6 is shown as 5M.
                switch (AlarmToneInervalValue)
                {
                    case 1: return "5M";
                    case 2: return "10M";
                    case 3: return "15M";
                    case 4: return "20M";
                    case 5: return "25M";
                    case 6: return "30M";
                    default: return "5M";
                }
            }
        }
        public override void SetAlarmToneInerval(string str)
        {
            // Inverse of AlarmToneInervalDesc. An unknown label stores index 1, so any
            // unrecognised value ends up as 5M after a round trip.
            switch (str)
            {
                case "5M": AlarmToneInervalValue = 1; break;
                case "10M": AlarmToneInervalValue = 2; break;
                case "15M": AlarmToneInervalValue = 3; break;
                case "20M": AlarmToneInervalValue = 4; break;
                case "25M": AlarmToneInervalValue = 5; break;
                case "30M": AlarmToneInervalValue = 6; break;
                default: AlarmToneInervalValue = 1; break;
            }
        }
        /// <summary>
        /// Values 1 to 5 are shown as that many minutes. 0 and any out-of-range value share the
        /// forbid label, so the label alone cannot tell them apart.
        /// </summary>
        public override string IntervalShortenedDesc
        {
            get
            {
                if (IntervalShortenedValue == 0)
                {
                    return T._("禁止");
                }
                else if (IntervalShortenedValue == 1)
                {
                    return "1M";
                }
                else if (IntervalShortenedValue == 2)
                {
                    return "2M";
                }
                else if (IntervalShortenedValue == 3)
                {
                    return "3M";
                }
                else if (IntervalShortenedValue == 4)
                {
                    return "4M";
                }
                else if (IntervalShortenedValue == 5)
                {
                    return "5M";
                }
                else
                {
                    return T._("禁止");
                }
            }
        }

        /// <summary>
        /// Inverse of IntervalShortenedDesc; any string not listed stores 0.
        /// </summary>
        public override void SetIntervalShortened(string str)
        {
            if (str == T._("禁止"))
            {
                IntervalShortenedValue = 0;
            }
            else if (str == "1M")
            {
                IntervalShortenedValue = 1;
            }
            else if (str == "2M")
            {
                IntervalShortenedValue = 2;
            }
            else if (str == "3M")
            {
                IntervalShortenedValue = 3;
            }
            else if (str == "4M")
            {
                IntervalShortenedValue = 4;
            }
            else if (str == "5M")
            {
                IntervalShortenedValue = 5;
            }
            else
            {
                IntervalShortenedValue = 0;
            }
        }

        /// <summary>
        /// Any nonzero LightValue counts as allowed, but SetLight writes 15 for allow. A device
        /// reporting some other nonzero value is therefore shown as allowed and stored as 15 once
        /// it is set.
        /// </summary>
        public override string LightDesc { get { return LightValue == 0 ? T._("禁止") : T._("允许"); } }
        public override void SetLight(string str) { LightValue = str == T._("禁止") ? 0 : 15; }

        /// <summary>
        /// This flag is inverted compared with the others: 1 means forbidden and 0 means allowed,
        /// and MarkFuncDesc reads it the same way.
        /// </summary>
        public override void SetMarkFuncValue(string str) { MarkFuncValue = str == T._("禁止") ? 1 : 0; }
        public override string MarkFuncDesc { get { return MarkFuncValue == 1 ? T._("禁止") : T._("允许"); } }
        /// <summary>
        /// Depends on firmware as well as model: either model code qualifies only from firmware 21
        /// on, while isTemLog20 and isTemLog20H match on the model alone.
        /// </summary>
        public bool isRC51Black() { return (ModelValue == 4116 || ModelValue == 4372) && FirmwareVersionValue >= 21; }
        public bool isTemLog20() { return ModelValue == 4116; }
        public bool isTemLog20H() { return ModelValue == 4372; }
        public bool isTemTopProduct() { return isTemLog20() || isTemLog20H() || isRC51Black(); }
        /// <summary>
        /// Family membership here is a fixed list of model codes. It does not consult
        /// USB.DeviceSeriesModelMap the way the series checks below do, so the two kinds of check
        /// are kept separately.
        /// </summary>
        public bool IsTlogProduct()
        {
            switch (ModelValue)
            {
                case 45072:
                case 45073:
                case 45074:
                case 45075:
                case 45216:
                case 45472:
                case 45984:
                case 46240:
                case 46496:
                case 46752:
                case 47008:
                case 49313:
                case 49569:
                case 50081:
                case 50337:
                case 50593:
                case 50849:
                    return true;
            }
            return false;
        }
        public bool IsLogEtProduct()
        {
            switch (ModelValue)
            {
                case 1:
                case 257:
                case 513:
                case 12294:
                case 12296:
                case 13064:
                case 13318:
                case 16392:
                case 16648:
                case 16904:
                case 17160:
                case 17416:
                case 17672:
                case 17928:
                case 18184:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Shares code 17 with IsMT2, so every device that IsMT2 accepts also passes this check and
        /// anything built on it.
        /// </summary>
        public bool IsRC17Product()
        {
            switch (ModelValue)
            {
                case 17:
                case 4113:
                    return true;
            }
            return false;
        }

        public bool IsMT2()
        {
            switch (ModelValue)
            {
                case 17:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Matches only Number.MODEL_TEMPERATURE. FixSensorType uses it to reduce the sensor count.
        /// </summary>
        public bool IsGSP8A()
        {
            switch (ModelValue)
            {
                case Number.MODEL_TEMPERATURE:
                    return true;
            }
            return false;
        }

        public bool Is5Plus()
        {
            switch (ModelValue)
            {
                case 12293:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same model as Is5Plus, narrowed to firmware 40 and above; older firmware on that model
        /// does not count toward IsAlarmDelay24H.
        /// </summary>
        public bool Is5PlusNew()
        {
            return Is5Plus() && FirmwareVersionValue >= 40;
        }

        /// <summary>
        /// True when any one of the listed family checks matches; for the 5Plus model only units
        /// with firmware 40 or above qualify.
        /// </summary>
        public bool IsAlarmDelay24H { get { return IsTlogProduct() || IsLogEtProduct() || IsRC17Product() || IsGSP8A() || Is5PlusNew(); } }

        /// <summary>
        /// Each series check calls ContainsKey first, so a map without that series key yields false
        /// instead of throwing. The integer key selects the series group: 6 here, 5 for
        /// IsTlog10Series, 0 to 3 for the LogEt8 groups.
        /// </summary>
        public bool IsTlog100Series()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(6) &&
                USB.DeviceSeriesModelMap[6].Contains(ModelValue);
        }

        public bool IsTlog10Series()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(5) &&
                USB.DeviceSeriesModelMap[5].Contains(ModelValue);
        }

        public bool IsLogEt5Series()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(7) &&
                USB.DeviceSeriesModelMap[7].Contains(ModelValue);
        }

        public bool IsRC17Series()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(4) &&
                USB.DeviceSeriesModelMap[4].Contains(ModelValue);
        }

        public bool IsLogEt8Series()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(0) &&
                USB.DeviceSeriesModelMap[0].Contains(ModelValue);
        }

        public bool IsLogEt8Series_1()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(1) &&
                USB.DeviceSeriesModelMap[1].Contains(ModelValue);
        }

        public bool IsLogEt8Series_2()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(2) &&
                USB.DeviceSeriesModelMap[2].Contains(ModelValue);
        }

        public bool IsLogEt8Series_3()
        {
            return USB.DeviceSeriesModelMap.ContainsKey(3) &&
                USB.DeviceSeriesModelMap[3].Contains(ModelValue);
        }

        /// <summary>
        /// Three independent routes allow an update. First, protocol 51 or above on Tlog or LogEt5
        /// devices. Second, the LogEt8 series with firmware above 18, excluding two model codes, so
        /// firmware 19 on any other LogEt8 model passes. Third, protocol 54 or above when
        /// SupporUpdateFirmware is set.
        /// </summary>
        public bool CanUpdateFirmware()
        {
            return (ProtocolVersion >= 51 && (IsTlogProduct() || IsLogEt5Series())) ||
                (IsLogEt8Series() && FirmwareVersionValue > 18 && ModelValue != 12296 && ModelValue != 17160) ||
                (ProtocolVersion >= 54 && SupporUpdateFirmware);
        }

        /// <summary>
        /// Decides whether a package built for pkgModelValue may be loaded. Branches are tried in
        /// order, so a model listed in several series is judged by the first one that matches.
        /// Indexing the map directly is sound because the matching series check has already proved
        /// the key exists.
        /// </summary>
        public bool IsFirmwareMatch(int pkgModelValue)
        {
            if (IsTlog10Series())
            {
                return USB.DeviceSeriesModelMap[5].Contains(pkgModelValue);
            }
            else if (IsTlog100Series())
            {
                // For Tlog100 the accepted package depends on the running firmware. Firmware 23 to
                // 29 takes 49313, and firmware up to 20 or from 30 up takes 45216. Firmware 21 or
                // 22 matches no package, so it returns false.
                if (FirmwareVersionValue >= 23 && FirmwareVersionValue < 30)
                {
                    return pkgModelValue == 49313;
                }
                else if (FirmwareVersionValue <= 20 || FirmwareVersionValue >= 30)
                {
                    return pkgModelValue == 45216;
                }
                return false;
            }
            else if (IsRC17Series())
            {
                return USB.DeviceSeriesModelMap[4].Contains(pkgModelValue);
            }
            else if (IsLogEt8Series())
            {
                // Series 1 needs firmware 30 or higher. Below that, the series 2 and 3 checks are
                // tried, and if neither matches the result is false.
                if (IsLogEt8Series_1() && FirmwareVersionValue >= 30)
                {
                    return pkgModelValue == 16392;
                }
                else if (IsLogEt8Series_2())
                {
                    return pkgModelValue == 16904;
                }
                else if (IsLogEt8Series_3())
                {
                    return pkgModelValue == 17416;
                }
                return false;
            }
            else if (IsLogEt5Series())
            {
                return USB.DeviceSeriesModelMap[7].Contains(pkgModelValue);
            }
            else
                return ModelValue == pkgModelValue;
        }

        /// <summary>
        /// Customized means ProductProperty is 2 or more and the model is one of the listed codes.
        /// A lower ProductProperty returns false before the model is checked.
        /// </summary>
        public bool IsCustomized()
        {
            if (ProductProperty < 2)
                return false;
            switch (ModelValue)
            {
                case 12293:
                case 45072:
                case 45073:
                case 45074:
                case 45075:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Customized loggers are the ones made under the JalnoDor name; their reports carry its website.
        /// </summary>
        public bool isJalnoDorProduct() { return IsCustomized(); }

        /// <summary>
        /// A fixed list of model codes, including several used by the checks above; every other
        /// model returns false.
        /// </summary>
        public bool IsCheckDelayTime()
        {
            switch (ModelValue)
            {
                case 17:
                case 18:
                case 19:
                case 21:
                case 51:
                case 55:
                case 267:
                case 307:
                case 4101:
                case 4113:
                case 4116:
                case 4372:
                case 8243:
                case 8499:
                case 12293:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Overwrites the shared Public sensor names and units, so it must run before those are
        /// read for this device. Order matters: the GSP8A step changes SensorNumberValue first, so
        /// a GSP8A with sensor type 2 then takes the single-sensor branch.
        /// </summary>
        public void FixSensorType()
        {
            if (IsGSP8A())
            {
                // 某部产品不需要湿度仅测温
                if (SensorTypeValue == 2)
                {
                    Sensor2AlarmAviable = false;
                    SensorNumberValue = 1;
                }
            }

            // 由于机型不支持获取传感器类型，需要修正
            if (SensorNumberValue == 0)
            {
                Public.Sensor1Name = T._("温度");
                Public.Sensor2Name = T._("湿度");
                Public.Sensor1Unit = Sensor1TempUnitDesc;
                Public.Sensor2Unit = "%RH";
            }
            else if (SensorNumberValue == 1)
            {
                Public.Sensor1Name = T._("温度");
                Public.Sensor2Name = T._("湿度");
                Public.Sensor1Unit = Sensor1TempUnitDesc;
                Public.Sensor2Unit = "%RH";
            }
            else if (SensorNumberValue == 2)
            {
                Public.Sensor1Name = T._("温度");
                Public.Sensor2Name = T._("湿度");
                Public.Sensor1Unit = Sensor1TempUnitDesc;
                Public.Sensor2Unit = "%RH";
            }
            else if (SensorNumberValue == 3)
            {
                // Devices with two temperature sensors use the first sensor's temperature unit for
                // both channels.
                Public.Sensor1Name = T._("温度1");
                Public.Sensor2Name = T._("温度2");
                Public.Sensor1Unit = Sensor1TempUnitDesc;
                Public.Sensor2Unit = Sensor1TempUnitDesc;
            }

            // Copies whatever unit Public.Sensor2Unit now holds. For a sensor count outside 0 to 3
            // none of the branches run, so the value already in Public is copied unchanged.
            Sensor2HumiUnitDesc = Public.Sensor2Unit;
        }

        /// <summary>
        /// These same models are the only ones for which SetStorageModel changes the storage mode.
        /// </summary>
        public override bool IsConvertCOMToUSB()
        {
            switch (ModelValue)
            {
                case 64:
                case 65:
                case 80:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// This getter has side effects: each read sets RealStopTimeDesc, and for state 4 it also
        /// resets LoggerStartTimeValue to Consts.Default.ZeroDateTime. Simply displaying the value
        /// therefore changes those fields.
        /// </summary>
        public override string expectStopTime
        {
            get
            {
                string _expectStopTime = base.expectStopTime;
                DateTime endTimeTemp;
                switch (DeviceStateValue)
                {
                    case 4:
                        LoggerStartTimeValue = Consts.Default.ZeroDateTime;
                        _expectStopTime = T._("未启动");
                        RealStopTimeDesc = T._("未启动");
                        break;
                    case 7:
                        // The projected end is the start plus one interval for each slot after the
                        // first. For example, a capacity of 16000 with a 60-second interval gives
                        // start + 15999 × 60 = 959940 seconds.
                        endTimeTemp = LoggerStartTimeValue.AddSeconds((DevicerCapacityMax - 1) * IntervalValue);
                        _expectStopTime = endTimeTemp.ToString(Default.DateTimeFormat);
                        RealStopTimeDesc = T._("只有在记录状态下才可停止记录");
                        break;
                    case 9:
                        endTimeTemp = LoggerStartTimeValue.AddSeconds((DevicerCapacityMax - 1) * IntervalValue);
                        _expectStopTime = endTimeTemp.ToString(Default.DateTimeFormat);
                        break;
                    case 5:
                        // Adds the start delay, DelayTimeValue × 10 seconds, on top of the
                        // full-capacity span; a delay value of 6 moves the end 60 seconds later.
                        endTimeTemp = LoggerStartTimeValue.AddSeconds((DevicerCapacityMax - 1) * IntervalValue + Convert.ToSingle(DelayTimeValue) * 10);
                        _expectStopTime = endTimeTemp.ToString(Default.DateTimeFormat);
                        RealStopTimeDesc = T._("未启动");
                        break;
                }
                // 19 is the value SetStorageModel writes for the cyclic storage label; for it an
                // empty string replaces the computed time.
                return StroageModelValue == 19 ? "" : _expectStopTime;
            }
        }

        /// <summary>
        /// Acts only where IsConvertCOMToUSB is true: the cyclic label stores 19 and any other
        /// label stores 49. For every other model, StroageModelValue is left unchanged.
        /// </summary>
        public override void SetStorageModel(string Desc)
        {
            if (IsConvertCOMToUSB())
            {
                StroageModelValue = Desc == T._("循环存储") ? 19 : 49;
            }
        }

        /// <summary>
        /// The bounds are strict, so firmware 16 to 19 on model 45216 qualifies and firmware 20
        /// does not.
        /// </summary>
        public bool IsTlog100v15to20 { get { return ModelValue == 45216 && FirmwareVersionValue > 15 && FirmwareVersionValue < 20; } }
        public bool CanSilentUpgrade { get { return CanUpdateFirmware() && IsTlog100v15to20; } }
        /// <summary>
        /// Compares this reading with the object held in CUSB.LastSetParameters. That object must
        /// have the same model and serial number and be eligible for silent upgrade, which means
        /// firmware 16 to 19. This device must also now report firmware exactly 20. For example, a
        /// record at 18 that is now read back at 20 passes.
        /// </summary>
        public override bool CanSeilentSetParameter
        {
            get
            {
                if (CUSB.LastSetParameters == null) {
                    return false;
                }
                if (!CUSB.LastSetParameters.CanSilentUpgrade)
                {
                    return false;
                }
                return CUSB.LastSetParameters.ModelValue == ModelValue &&
                        CUSB.LastSetParameters.SerialNum == SerialNum &&
                        CUSB.LastSetParameters.IsTlog100v15to20 &&
                        FirmwareVersionValue == 20;
            }
        }

        /// <summary>
        /// The extended front shadow command depends on firmware: RC17 models need 56 or higher and
        /// LogEt1 models need 37 or higher. Every other model gives false.
        /// </summary>
        public bool RC17FrontShadowExCommand { get { return ModelValue == 17 || ModelValue == 4113 ? FirmwareVersionValue >= 56 : false; } }
        public bool LogEt1FrontShadowExCommand { get { return ModelValue == 1 || ModelValue == 257 ? FirmwareVersionValue >= 37 : false; } }
        public bool IsFrontShadowExCommand { get { return RC17FrontShadowExCommand || LogEt1FrontShadowExCommand; } }
        /// <summary>
        /// Checks run in order. No shadow area at all, or AllowCycleValue of 1, rules out a
        /// download before the device state is looked at. Unopened devices, and those using the
        /// extended front command, need front shadow records. Stopped devices need both actual
        /// records and rear shadow records. Any other state returns false.
        /// </summary>
        public override bool CanDownloadShadowRecords()
        {
            if (!RearShadowAvailable && !FrontShadowAvailable)
                return false;
            if (AllowCycleValue == 1)
                return false;
            if (DeviceStatusUnopened || RC17FrontShadowExCommand || LogEt1FrontShadowExCommand)
            {
                return FrontShadowNumber>0;
            }
            else if (DeviceStatusStopped)
            {
                return RecordsNumberActual > 0 && RearShadowNumber > 0;
            }
            return false;
        }

        /// <summary>
        /// Tlog series use the device's own interval. The LogEt1 firmware picked out below gets 60,
        /// and all other devices get 3600.
        /// </summary>
        public override int ShadowIntervalValue
        {
            get
            {
                if (IsTlog10Series() || IsTlog100Series())
                {
                    return IntervalValue;
                }
                else if (IsLogEt1ShadowIntervalBug())
                {
                    return 60;
                }
                else
                {
                    return 3600;
                }
            }
        }

        /// <summary>
        /// Applies only to the three listed model codes running firmware 30 to 33;
        /// ShadowIntervalValue uses it to choose 60 instead of 3600.
        /// </summary>
        public bool IsLogEt1ShadowIntervalBug()
        {
            switch (ModelValue)
            {
                case 1:
                case 257:
                case 513:
                    return FirmwareVersionValue == 30 || FirmwareVersionValue == 31 || FirmwareVersionValue == 32 || FirmwareVersionValue == 33;
            }
            return false;
        }

        /// <summary>
        /// Builds a table of out-of-limit readings only. The columns are chosen first: Value2 is
        /// dropped when the second sensor has no alarm, and Value1 when the first has none. When
        /// neither sensor has an alarm, no columns are kept and an empty table is returned.
        /// </summary>
        public override DataTable AlarmRecordDT
        {
            get
            {
                List<DataRow> alarmRows = new List<DataRow>();
                List<string> columnNames = new List<string>();
                if (Sensor1AlarmAviable != false)
                {
                    if (Sensor2AlarmAviable)
                    {
                        columnNames = RecordDT.Columns.Cast<DataColumn>().Select(s => s.ColumnName).ToList();
                    }
                    else
                    {
                        columnNames = RecordDT.Columns.Cast<DataColumn>().Where(s => s.ColumnName != "Value2").Select(s => s.ColumnName).ToList();
                    }
                }
                else
                {
                    if (Sensor2AlarmAviable)
                    {
                        columnNames = RecordDT.Columns.Cast<DataColumn>().Where(s => s.ColumnName != "Value1").Select(s => s.ColumnName).ToList();
                    }
                }

                // Filtering runs only when AlarmModeTempValue is positive; otherwise alarmRows
                // stays empty and the result has no rows.
                if (AlarmModeTempValue > 0 && columnNames.Count > 0)
                {
                    try
                    {
                        List<float> errorValueList = new List<float>() { 888.8f, 888f,
                            -1000f, -1001f, -1002f, -1003f };
                        // Only the first entry of each limit array is used as a threshold.
                        float upperLimitTemp = UpperLimitTempValue[0];
                        float lowerLimitTemp = LowerLimitTempValue[0];
                        // A pair of limits is applied only when Public.IsUnsedSensor1 returns
                        // false for both bounds; humidity also needs Sensor2AlarmAviable.
                        bool filterTemp = !Public.IsUnsedSensor1(this, upperLimitTemp) && !Public.IsUnsedSensor1(this, lowerLimitTemp);

                        float upperLimitHumi = UpperLimitHumiValue[0];
                        float lowerLimitHumi = LowerLimitHumiValue[0];
                        bool filterHumi = Sensor2AlarmAviable && !Public.IsUnsedSensor1(this, upperLimitHumi) && !Public.IsUnsedSensor1(this, lowerLimitHumi);

                        // DataView.ToTable builds a new table, so the masking below edits that
                        // copy and leaves RecordDT untouched.
                        alarmRows = RecordDT.DefaultView.ToTable(false, columnNames.ToArray()).Rows.Cast<DataRow>().ToList();
                        if (columnNames.Contains("Value1") && columnNames.Contains("Value2"))
                        {
                            if (filterTemp)
                            {
                                // In-limit or listed error readings are overwritten with -9999
                                // instead of removed, so the row can survive through the other
                                // column. Because && binds tighter than ||, a reading is masked
                                // when it is an error value or lies within both bounds. With
                                // limits 2 to 8, a reading of 5 is masked and 9 is kept.
                                alarmRows.Where(s => errorValueList.Contains(Convert.ToSingle(s["Value1"])) || Convert.ToSingle(s["Value1"]) >= lowerLimitTemp && Convert.ToSingle(s["Value1"]) <= upperLimitTemp)
                                    .ToList().ForEach(s => s["Value1"] = -9999f);
                            }
                            if (filterHumi)
                            {
                                alarmRows.Where(s => errorValueList.Contains(Convert.ToSingle(s["Value2"])) || Convert.ToSingle(s["Value2"]) >= lowerLimitHumi && Convert.ToSingle(s["Value2"]) <= upperLimitHumi)
                                    .ToList().ForEach(s => s["Value2"] = -9999f);
                            }
                            // A row is dropped only when both columns were masked. For example,
                            // Value1 of 5 is masked, but Value2 of 90 against limits 20 to 80 is
                            // not, so the row stays with -9999 and 90.
                            alarmRows.RemoveAll(s => Convert.ToSingle(s["Value1"]) == -9999f && Convert.ToSingle(s["Value2"]) == -9999f);
                        }
                        else if (columnNames.Contains("Value1"))
                        {
                            if (filterTemp)
                            {
                                // With a single column there is no other value to keep, so
                                // in-limit and error rows are removed outright.
                                alarmRows.RemoveAll(s => errorValueList.Contains(Convert.ToSingle(s["Value1"])) || Convert.ToSingle(s["Value1"]) >= lowerLimitTemp && Convert.ToSingle(s["Value1"]) <= upperLimitTemp);
                            }
                        }
                        else if (columnNames.Contains("Value2"))
                        {
                            if (filterHumi)
                            {
                                alarmRows.RemoveAll(s => errorValueList.Contains(Convert.ToSingle(s["Value2"])) || Convert.ToSingle(s["Value2"]) >= lowerLimitHumi && Convert.ToSingle(s["Value2"]) <= upperLimitHumi);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                }

                // The row list is empty here when no columns were kept, when AlarmModeTempValue is
                // 0 or less, or when every row was filtered out.
                return alarmRows.ToDataTable();
            }
        }
    }
}
