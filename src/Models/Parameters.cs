/*
 * Holds one logger's settings, capability flags, downloaded readings and statistics as plain
 * settable properties, so a single object carries everything an export needs. The virtual members'
 * base bodies are inert: getter-only values without an initializer read as false, 0 or null, the
 * void setters do nothing, and the checks return false. Only SetSerialNum and the two fallbacks
 * AlarmRecordDT and TimingStartUniversal act on their own. The readings sit in RecordDT, a table
 * built per instance with fixed columns. The DSC properties format the stored numbers on every
 * read and print sentinels as Default.NotApplicable. The time-zone helpers convert between "UTC
 * ±hh:mm" text, minute offsets and shifted times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LanroVel.Consts;

namespace LanroVel.Models
{
    /// <summary>
    /// Logger parameters and the statistics of a download, shared by every device family. The ELT
    /// archive is a BinaryFormatter copy of it; USBParameters overrides the model-specific parts.
    /// </summary>
    [Serializable]
    public class Parameters
    {
        #region Overridden by USBParameters
        /// <summary>
        /// The base returns the very same table as RecordDT. An export asked for alarm readings
        /// only (IsOnlyAlarmDataList) therefore lists every reading unless a subclass supplies a
        /// narrower table.
        /// </summary>
        public virtual DataTable AlarmRecordDT { get { return RecordDT; } }
        /// <summary>
        /// No zone conversion happens in the base: the universal start time is TimingStart as
        /// stored.
        /// </summary>
        public virtual DateTime TimingStartUniversal { get { return TimingStart; } }
        public virtual List<int> AlarmModeTempCollection { get; set; } = new List<int>();
        public virtual List<string> AlarmToneAllowCollection { get; } = new List<string>();
        public virtual List<string> AlarmToneInervalCollection { get; } = new List<string>();
        public virtual List<string> AlarmTypeDescCollection { get; } = new List<string>();
        public virtual List<string> AllowCycleCollection { get; } = new List<string>();
        public virtual List<string> DisplayTimeCollection { get; } = new List<string>();
        public virtual List<string> PauseAllowCollection { get; } = new List<string>();
        public virtual List<string> PdfLanguageCollection { get; } = new List<string>();
        public virtual List<string> RepeatedlyStartCollection { get; } = new List<string>();
        public virtual List<string> SensorTypeTempCollection { get; } = new List<string>();
        public virtual List<string> StartModelCollection { get; } = new List<string>();
        public virtual List<string> StroageModelCollection { get; } = new List<string>();
        public virtual List<string> TemporaryPdfCollection { get; } = new List<string>();
        public virtual List<string> TimeZoneCollection { get; } = new List<string>();
        /// <summary>
        /// Getter-only virtuals without an initializer have no backing value here. On a base
        /// instance they read false, 0 or null until a subclass overrides them.
        /// </summary>
        public virtual bool CanSeilentSetParameter { get; }
        public virtual bool DeviceStatusRecording { get; }
        public virtual bool DeviceStatusStopped { get; }
        public virtual bool DeviceStatusUnopened { get; }
        public virtual bool PdfLanguageAvailable { get; set; }
        /// <summary>
        /// Like its lower and humidity counterparts, this holds one flag per alarm level. It is the
        /// only one of the four that is virtual.
        /// </summary>
        public virtual bool[] AlarmUpperViableTemp { get; set; } = new bool[3];
        /// <summary>
        /// The unused-sensor bounds start at -300 and 300. TempDSC and HumiDSC pass this instance
        /// to Public.IsUnsedSensor1/2, which decide when a statistic prints as
        /// Default.NotApplicable.
        /// </summary>
        public virtual float UnsedLowerSensor1 { get; set; } = -300;
        public virtual float UnsedLowerSensor2 { get; set; } = -300;
        public virtual float UnsedUpperSensor1 { get; set; } = 300;
        public virtual float UnsedUpperSensor2 { get; set; } = 300;
        /// <summary>
        /// Three humidity limits, one per alarm level, all starting at 0. DataTableRowExcel
        /// compares sensor 2 readings against index 0 only.
        /// </summary>
        public virtual float[] LowerLimitHumiValue { get; set; } = new float[3];
        public virtual float[] UpperLimitHumiValue { get; set; } = new float[3];
        public virtual int AlarmModeTempValue { get; set; }
        public virtual int DeviceAlarmStatusValue { get; set; }
        public virtual int DevicerCapacityMax { get; set; }
        public virtual int IntervalOptionMaxHour { get; }
        public virtual int IntervalValue { get; set; }
        public virtual int ModelValue { get; set; }
        public virtual int SensorTempUnitVAL { get; set; }
        public virtual int ShadowIntervalValue { get; }
        /// <summary>
        /// On a base instance this is null. LimitColor's comparison with the translated no-alarm
        /// text therefore never matches, so limits are always applied.
        /// </summary>
        public virtual string AlarmModeTempDesc { get; }
        public virtual string AlarmToneAllowDesc { get; }
        public virtual string AlarmToneInervalDesc { get; }
        public virtual string AllowCycleDesc { get; }
        public virtual string BatteryDesc { get; }
        public virtual string ButtonStopAllowDesc { get; }
        public virtual string CsvAllowDesc { get; }
        public virtual string DelayTimeDSC { get; set; }
        public virtual string DeviceStateDesc { get; }
        public virtual string DisplayTimeDesc { get; }
        public virtual string FirmwareVersionDesc { get; }
        public virtual string IlluminationDesc { get; }
        public virtual string IntervalDesc { get; }
        public virtual string IntervalShortenedDesc { get; }
        public virtual string KeyToneAllowDesc { get; }
        public virtual string LightDesc { get; }
        public virtual string MarkFuncDesc { get; }
        public virtual string PasswordAllowDesc { get; }
        public virtual string PauseAllowDesc { get; }
        public virtual string PdfLanguageDesc { get; }
        public virtual string ReasonableTimeHumiDSC { get; set; }
        public virtual string ReasonableTimeTempDSC { get; set; }
        public virtual string RepeatedlyStartDesc { get; }
        public virtual string Sensor1TempUnitDesc { get; }
        public virtual string SensorTypeTempDesc { get; }
        public virtual string SerialNum { get; set; }
        public virtual string StartModelDesc { get; }
        public virtual string StopModeActualDesc { get; }
        public virtual string StopModeSetDesc { get; }
        public virtual string StroageModelDesc { get; }
        public virtual string TemporaryPdfDesc { get; }
        /// <summary>
        /// Starts as an empty string rather than null, so callers can concatenate it without a
        /// check.
        /// </summary>
        public virtual string expectStopTime { get; } = string.Empty;
        /// <summary>
        /// These description arrays have no setter, but each holds three null entries that remain
        /// writable element by element.
        /// </summary>
        public virtual string[] AlarmDelayLowerHumiDesc { get; } = new string[3];
        public virtual string[] AlarmDelayLowerTempDesc { get; } = new string[3];
        public virtual string[] AlarmDelayUpperHumiDesc { get; } = new string[3];
        public virtual string[] AlarmDelayUpperTempDesc { get; } = new string[3];
        public virtual string[] AlarmStatusDownHumiDesc { get; } = new string[3];
        public virtual string[] AlarmStatusDownTempDesc { get; } = new string[3];
        public virtual string[] AlarmStatusUpHumiDesc { get; } = new string[3];
        public virtual string[] AlarmStatusUpTempDesc { get; } = new string[3];
        public virtual string[] AlarmTypeLowerHumiDesc { get; } = new string[3];
        public virtual string[] AlarmTypeLowerTempDesc { get; } = new string[3];
        public virtual string[] AlarmTypeUpperHumiDesc { get; } = new string[3];
        public virtual string[] AlarmTypeUpperTempDesc { get; } = new string[3];
        public virtual string[] LowerLimitHumiDSC { get; } = new string[3];
        public virtual string[] LowerLimitTempDSC { get; } = new string[3];
        public virtual string[] TotalTimeDownHumiDesc { get; } = new string[3];
        public virtual string[] TotalTimeDownTempDesc { get; } = new string[3];
        public virtual string[] TotalTimeUpHumiDesc { get; } = new string[3];
        public virtual string[] TotalTimeUpTempDesc { get; } = new string[3];
        public virtual string[] UpperLimitHumiDSC { get; } = new string[3];
        public virtual string[] UpperLimitTempDSC { get; } = new string[3];

        /// <summary>
        /// Both legitimacy checks report false in the base; any validation of limit pairs must come
        /// from an override.
        /// </summary>
        public virtual bool AlarmLegitimacyHumi(float UP, float Down) { return false; }
        public virtual bool AlarmLegitimacyTemp(float[] UP, float[] Down, int upNumber, int downNumber) { return false; }
        /// <summary>
        /// The base computes nothing and returns false, so the statistics properties keep their
        /// defaults or whatever was assigned directly.
        /// </summary>
        public virtual bool CalculateParameters() { return false; }
        public virtual bool CanDownloadShadowRecords() { return false; }
        public virtual bool IsConvertCOMToUSB() { return false; }
        /// <summary>
        /// The only setter method here whose base body does something. It stores the serial as
        /// given, with no check, and always reports success.
        /// </summary>
        public virtual bool SetSerialNum(string serial) { SerialNum = serial; return true; }
        public virtual bool SetTempUnit(string Desc) { return false; }
        /// <summary>
        /// These void hooks, through SetTemporaryPdf, are empty in the base. Calling them on a
        /// plain Parameters changes no state.
        /// </summary>
        public virtual void GetMarkStringFromDataTable(int curveShowType) { }
        public virtual void ModifyParameterRang() { }
        public virtual void SetAlarmParStatus() { }
        public virtual void SetAlarmToneAllow(string str) { }
        public virtual void SetAlarmToneInerval(string str) { }
        public virtual void SetAllowCycle(string cycle) { }
        public virtual void SetButtonStopAllow(string Desc) { }
        public virtual void SetDisplayTime(string Desc) { }
        public virtual void SetIllumination(string Desc) { }
        public virtual void SetIntervalShortened(string str) { }
        public virtual void SetKeyToneAllow(string str) { }
        public virtual void SetLight(string str) { }
        public virtual void SetMarkFuncValue(string str) { }
        public virtual void SetPauseAllow(string Desc) { }
        public virtual void SetPdfLanguage(string language) { }
        public virtual void SetRegulateHValue(float value) { }
        public virtual void SetRegulateTValue(float value) { }
        public virtual void SetRepeatedlyStart(string Desc) { }
        public virtual void SetSensorType(string Desc) { }
        public virtual void SetStartMode(string Desc) { }
        public virtual void SetStopByButton(bool value) { }
        public virtual void SetStorageModel(string Desc) { }
        public virtual void SetTemporaryPdf(string Desc) { }
        #endregion

        #region Device
        public int ProtocolVersion { get; set; }
        public int FirmwareVersionValue { get; set; }
        public bool SupporUpdateFirmware { get; set; }
        public int ProductProperty { get; set; }
        /// <summary>
        /// Just the decimal text of ModelValue (model 3 gives "3"). The text report prints this as
        /// the device model.
        /// </summary>
        public string ModelDesc { get { return ModelValue.ToString(); } }
        public string CfgCodeDesc { get; set; }
        public string DeviceName { get; set; }
        public DateTime DeviceTime { get; set; }
        public int DeviceStateValue { get; set; }
        public int BatteryValue { get; set; }
        public int DeviceWorkMode { get; set; }
        public int DeviceProtocolMode { get; set; }
        public int SensorNumberValue { get; set; }
        public int SensorType { get; set; }
        public int SensorTypeValue { get; set; }
        public int DeviceCapacityActual { get; set; }
        public bool IsCompatible { get; set; }
        public bool Template { get; set; }
        public bool EltType { get; set; }
        /// <summary>
        /// True only when DeviceAlarmStatusValue is exactly 1; 0, 2 or any other value counts as no
        /// alarm.
        /// </summary>
        public bool DeviceAlarm { get { return DeviceAlarmStatusValue == 1; } }
        #endregion

        #region Settings
        public string TravelNum { get; set; }
        public string TravelDesc { get; set; }
        public string Password { get; set; }
        public int PasswordAllowValue { get; set; }
        /// <summary>
        /// Needs both conditions. A password allowed with an empty Password returns false, and a
        /// stored password with PasswordAllowValue 0 also returns false.
        /// </summary>
        public bool IsPasswordSet() { return PasswordAllowValue == 1 && !string.IsNullOrEmpty(Password); }
        public int StartModelValue { get; set; }
        /// <summary>
        /// The base TimingStartUniversal returns this value unchanged.
        /// </summary>
        public DateTime TimingStart { get; set; }
        public int DelayTimeValue { get; set; }
        public int DelayTimeMaxValue { get; set; }
        public int AllowCycleValue { get; set; }
        public int RepeatedlyStartValue { get; set; }
        public int PauseAllowValue { get; set; }
        public int StroageModelValue { get; set; }
        public int StopModeActualValue { get; set; }
        public int StopModeSetByButtonValue { get; set; }
        public int StopModeSetBySoftwareValue { get; set; }
        public int IlluminationValue { get; set; }
        public int TemporaryPdfValue { get; set; }
        public int PdfLanguageValue { get; set; }
        public int CsvAllowValue { get; set; }
        public int DisplayTimeValue { get; set; }
        public int KeyToneAllowValue { get; set; }
        public int AlarmToneAllowValue { get; set; }
        public int AlarmToneInervalValue { get; set; }
        public int IntervalShortenedValue { get; set; }
        public int LightValue { get; set; }
        public int LEDFlashingValue { get; set; }
        public int MarkFuncValue { get; set; }
        public float RegulateTValue { get; set; }
        public float RegulateHValue { get; set; }
        /// <summary>
        /// Values above 12 stand for negative offsets; see TimeZoneDesc.
        /// </summary>
        public int TimeZoneHour { get; set; }
        public int TimeZoneMintue { get; set; }
        /// <summary>
        /// A public field rather than a property, unlike its neighbours. BinaryFormatter stores it
        /// along with the properties' backing fields.
        /// </summary>
        public int timeZoneNumber;
        public DateTime LoggerStartTimeValue { get; set; }
        /// <summary>
        /// Formatted on every read. Unlike the FirstTiggered descriptions, there is no
        /// Default.ZeroDateTime check, so an unset time prints as a date instead of NotApplicable.
        /// </summary>
        public string LoggerStartTimeDSC { get { return LoggerStartTimeValue.ToString(Default.DateTimeFormat); } }
        public string RealStopTimeDesc { get; set; }
        public string Sensor2HumiUnitDesc { get; set; }
        #endregion

        #region Capabilities
        /// <summary>
        /// Nullable. DataTableRowExcel tests it with != false, so null counts as available, and
        /// only an explicit false stops sensor 1 from colouring rows.
        /// </summary>
        public bool? Sensor1AlarmAviable { get; set; }
        public bool Sensor2AlarmAviable { get; set; }
        public bool AllowCycleAvailable { get; set; }
        public bool StartModelAvailable { get; set; }
        public bool RepeatedlyStartAvailable { get; set; }
        /// <summary>
        /// The only virtual member among the capability flags.
        /// </summary>
        public virtual bool PauseAllowAvailable { get; set; }
        public bool TimeZoneAvailable { get; set; }
        public bool ButtonStopAllowAvailable { get; set; }
        public bool StroageModelAvailable { get; set; }
        public bool TravelNumAvailable { get; set; }
        public bool MKTAvailable { get; set; }
        public bool StopModeActualAvailable { get; set; }
        public bool StopModeSetAvailable { get; set; }
        public bool DispalyTimeAvailable { get; set; }
        public bool RegulateHAvailable { get; set; }
        public bool RearShadowAvailable { get; set; }
        public bool FrontShadowAvailable { get; set; }
        public bool SensorSetAvailable { get; set; }
        public bool IlluminationAviable { get; set; }
        public bool DeviceNameSetAvailable { get; set; }
        public bool KeyToneAllowAvailable { get; set; }
        public bool AlarmToneAllowAvailable { get; set; }
        public bool AlarmToneInervalAvailable { get; set; }
        public bool IntervalShortenedAvailable { get; set; }
        public bool LightAvailable { get; set; }
        public bool LEDFlashingAvailable { get; set; }
        public bool MarkFuncAvailable { get; set; }
        public float MeasureRangeTempUpperC { get; set; }
        public float MeasureRangeTempLowerC { get; set; }
        /// <summary>
        /// Derived on each read from the Celsius bounds, as in 70 °C gives 70 * 9 / 5 + 32 = 158 °F
        /// and -40 °C gives -40 °F.
        /// </summary>
        public float MeasureRangeTempUpperF { get { return MeasureRangeTempUpperC * 9 / 5 + 32; } }
        public float MeasureRangeTempLowerF { get { return MeasureRangeTempLowerC * 9 / 5 + 32; } }
        public float AlarmRangeMaxTemp { get; set; }
        public float AlarmRangeMinTemp { get; set; }
        /// <summary>
        /// Humidity alarm bounds default to 0–100. The temperature alarm and regulate ranges stay 0
        /// until assigned.
        /// </summary>
        public float AlarmRangeMaxHumi { get; set; } = 100;
        public float AlarmRangeMinHumi { get; set; } = 0;
        public float RegulateRangeMaxTemp { get; set; }
        public float RegulateRangeMinTemp { get; set; }
        public float RegulateIncrementTemp { get; set; }
        #endregion

        #region Alarm limits (3 levels)
        /// <summary>
        /// Index 0 is the level DataTableRowExcel uses to colour temperature rows red or blue. The
        /// other two levels play no part there.
        /// </summary>
        public float[] UpperLimitTempValue { get; set; } = new float[3];
        public float[] LowerLimitTempValue { get; set; } = new float[3];
        public int[] AlarmTypeUpperTempValue { get; set; } = new int[3];
        public int[] AlarmTypeLowerTempValue { get; set; } = new int[3];
        public int[] AlarmTypeUpperHumiValue { get; set; } = new int[3];
        public int[] AlarmTypeLowerHumiValue { get; set; } = new int[3];
        public int[] AlarmDelayUpperTempValue { get; set; } = new int[3];
        public int[] AlarmDelayLowerTempValue { get; set; } = new int[3];
        public int[] AlarmDelayUpperHumiValue { get; set; } = new int[3];
        public int[] AlarmDelayLowerHumiValue { get; set; } = new int[3];
        public bool[] AlarmLowerViableTemp { get; set; } = new bool[3];
        public bool[] AlarmUpperViableHumi { get; set; } = new bool[3];
        public bool[] AlarmLowerViableHumi { get; set; } = new bool[3];
        public bool IdealRegionViableTemp { get; set; }
        public bool IdealRegionViableHumi { get; set; }
        #endregion

        #region Download and statistics
        /// <summary>
        /// Each instance gets its own fresh table from NewRecordDT. Assigning a different table is
        /// allowed, which is why the exports check for the Value1 and Value2 columns before reading
        /// them.
        /// </summary>
        public DataTable RecordDT { get; set; } = NewRecordDT();
        public int RecordsNumberRead { get; set; }
        public int RecordsNumberActual { get; set; }
        /// <summary>
        /// Mirrors RecordsNumberRead, not RecordsNumberActual; the text report prints this as the
        /// number of data points.
        /// </summary>
        public int RecordsNumber { get { return RecordsNumberRead; } }
        public bool IsDownloaFrontShadowData { get; set; }
        public int FrontShadowNumber { get; set; }
        public int RearShadowNumber { get; set; }
        /// <summary>
        /// Both mark collections start empty rather than null.
        /// </summary>
        public List<string> MarkRecord { get; set; } = new List<string>();
        public List<Record> MarkRecordList { get; set; } = new List<Record>();
        public int MarkCountAvailable { get; set; }
        public float MaxTemValue { get; set; }
        public float MinTemValue { get; set; }
        public float AverageTemValue { get; set; }
        public float MKTValue { get; set; }
        public float MaxHumiValue { get; set; }
        public float MinHumiValue { get; set; }
        public float AverageHumiValue { get; set; }
        /// <summary>
        /// These strings are recomputed on each read. Temperature-side values, MKT included, pass
        /// through the sensor 1 check; humidity-side values pass through the sensor 2 check.
        /// </summary>
        public string MaxTemDSC { get { return TempDSC(MaxTemValue); } }
        public string MinTemDSC { get { return TempDSC(MinTemValue); } }
        public string AverageTemDSC { get { return TempDSC(AverageTemValue); } }
        public string MKTDSC { get { return TempDSC(MKTValue); } }
        public string MaxHumiDSC { get { return HumiDSC(MaxHumiValue); } }
        public string MinHumiDSC { get { return HumiDSC(MinHumiValue); } }
        public string AverageHumiDSC { get { return HumiDSC(AverageHumiValue); } }
        public DateTime FirstRecordTimeValue { get; set; }
        public DateTime LastRecordTimeValue { get; set; }
        public string FirstRecordTimeDSC { get { return FirstRecordTimeValue.ToString(Default.DateTimeFormat); } }
        public string LastRecordTIimeDSC { get { return LastRecordTimeValue.ToString(Default.DateTimeFormat); } }
        public string ElapsedTimeDesc { get; set; }
        public DateTime FirstTiggeredTempValue { get; set; }
        public DateTime FirstTiggeredHumiValue { get; set; }
        /// <summary>
        /// These show NotApplicable while the time still equals Default.ZeroDateTime, meaning no
        /// trigger was recorded.
        /// </summary>
        public string FirstTiggeredTempDSC { get { return TimeDSC(FirstTiggeredTempValue); } }
        public string FirstTiggeredHumiDSC { get { return TimeDSC(FirstTiggeredHumiValue); } }
        public int[] AlarmEventUpTemp { get; set; } = new int[3];
        public int[] AlarmEventDownTemp { get; set; } = new int[3];
        public int[] AlarmEventUpHumi { get; set; } = new int[3];
        public int[] AlarmEventDwonHumi { get; set; } = new int[3];
        public int[] AlarmStatusUpTempValue { get; set; } = new int[3];
        public int[] AlarmStatusDownTempValue { get; set; } = new int[3];
        public int[] AlarmStatusUpHumiValue { get; set; } = new int[3];
        public int[] AlarmStatusDownHumiValue { get; set; } = new int[3];
        public int[] TotalTimeUpTempValue { get; set; } = new int[3];
        public int[] TotalTimeDownTempValue { get; set; } = new int[3];
        public int[] TotalTimeUpHumiValue { get; set; } = new int[3];
        public int[] TotalTimeDownHumiValue { get; set; } = new int[3];
        public int OverLimitPointsTemp { get; set; }
        public int LowerLimitPointsTemp { get; set; }
        public int OverLimitPointsHumi { get; set; }
        public int LowerLimitPointsHumi { get; set; }
        public int ReasonablePointsTemp { get; set; }
        public int ReasonablePointsHumi { get; set; }
        public int ReasonableTimeTempValue { get; set; }
        public int ReasonableTimeHumiValue { get; set; }
        /// <summary>
        /// Signs and Logs have no initializer and stay null until assigned. They must be set before
        /// SignTableExcel or RecentLogsTableEXCEL iterates them.
        /// </summary>
        public List<SignInfo> Signs { get; set; }
        public List<UserLog> Logs { get; set; }
        #endregion

        /// <summary>
        /// The readings table of a download: one row per record.
        /// </summary>
        private static DataTable NewRecordDT()
        {
            // The exports read these columns by name: Time as a DateTime, Value1 and Value2 as
            // floats, Mark and Pause through Convert.ToBoolean. Renaming a column breaks those
            // reads.
            DataTable dt = new DataTable("Record");
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Time", typeof(DateTime));
            dt.Columns.Add("Value1", typeof(float));
            dt.Columns.Add("Value2", typeof(float));
            dt.Columns.Add("Mark", typeof(bool));
            dt.Columns.Add("Pause", typeof(bool));
            dt.Columns.Add("Stop", typeof(bool));
            // Illumination and Vibration are stored as text, not numbers.
            dt.Columns.Add("Illumination", typeof(string));
            dt.Columns.Add("Vibration", typeof(string));
            return dt;
        }

        /// <summary>
        /// Sensor 1 readings flagged by Public.IsUnsedSensor1 show Default.NotApplicable; all
        /// others use the one-decimal format.
        /// </summary>
        private string TempDSC(float value)
        {
            return Public.IsUnsedSensor1(this, value) ? Default.NotApplicable : value.ToString(Default.OneDecimalPoint);
        }

        private string HumiDSC(float value)
        {
            // The same rule as TempDSC, but decided by the sensor 2 check.
            return Public.IsUnsedSensor2(this, value) ? Default.NotApplicable : value.ToString(Default.OneDecimalPoint);
        }

        private string TimeDSC(DateTime value)
        {
            // Default.ZeroDateTime marks a time that never happened and prints as NotApplicable.
            return value == Default.ZeroDateTime ? Default.NotApplicable : value.ToString(Default.DateTimeFormat);
        }

        #region Time zone
        /// <summary>
        /// The logger's zone as "UTC +hh:mm"; hours above 12 stand for the negative offsets (13 is -11).
        /// </summary>
        public string TimeZoneDesc
        {
            // Trace: hour 13, minute 0 gives 13 - 24 = -11, so "UTC -11:00"; hour 8, minute 30
            // gives "UTC +08:30". Hour 12 stays "+12", and the minutes are never negated.
            get { return "UTC " + (TimeZoneHour > 12 ? (TimeZoneHour - 24).ToString("00") : "+" + TimeZoneHour.ToString("00")) + ":" + TimeZoneMintue.ToString("00"); }
        }

        /// <summary>
        /// type 0: the zone text ("UTC -03:30") as its offset in minutes (-210); any other type:
        /// the offset in minutes as the zone text.
        /// </summary>
        public string GetTimeZoneValueOrDSC(int type, string value)
        {
            // The text must follow the exact "UTC ±hh:mm" layout, or Substring and Convert throw.
            // Trace "UTC -03:30": "-03" gives -3, "30" gives 30, and the '-' at index 4 negates
            // the minutes, so -3 * 60 - 30 = -210. Reading the sign from index 4 also keeps "UTC
            // -00:30" at -30, where the hour alone would lose the sign.
            if (type == 0)
            {
                int hour = Convert.ToInt32(value.Substring(4, 3));
                int minute = Convert.ToInt32(value.Substring(8, 2));
                return (hour * 60 + (value[4] == '-' ? -minute : minute)).ToString();
            }
            // The reverse direction: -210 gives sign "-", 210 / 60 = 3 and 210 % 60 = 30, so "UTC
            // -03:30". Text that is not an integer throws FormatException.
            int minutes = Convert.ToInt32(value);
            return "UTC " + (minutes < 0 ? "-" : "+") + (Math.Abs(minutes) / 60).ToString("00") + ":" + (Math.Abs(minutes) % 60).ToString("00");
        }

        /// <summary>
        /// The time in the zone offsetMinutes east of UTC.
        /// </summary>
        public void UTCToLocalTime(int offsetMinutes, DateTime utc, ref DateTime local)
        {
            // The result is written to the caller's variable. An offset of 480 turns 10:00 UTC
            // into 18:00; the DateTime's Kind is left as it was.
            local = utc.AddMinutes(offsetMinutes);
        }

        public void LocalTimeToUTC(int offsetMinutes, DateTime local, ref DateTime utc)
        {
            // The inverse of UTCToLocalTime: 18:00 with offset 480 gives 10:00.
            utc = local.AddMinutes(-offsetMinutes);
        }
        #endregion
    }
}
