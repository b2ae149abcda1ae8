/*
 * Tests the USBParameters logger model through its public members: the capability flags that
 * assigning ModelValue sets, serial-number checks, alarm-limit checks, statistics from
 * CalculateParameters over a hand-built RecordDT, time-zone conversions, and the gates for shadow
 * download and firmware update. xUnit creates a new instance for every test, so the field
 * initializers capture the static Message.Show hook and Sensor1Unit before a test can change them,
 * and Dispose puts them back. Logger and Downloaded build the objects that most tests start from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Utils;
using Xunit;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Tests
{
    /// <summary>
    /// The logger model: USBParameters' rules over the Parameters base.
    /// </summary>
    public class ModelTests : IDisposable
    {
        /// <summary>
        /// Fixed start time: Downloaded stamps row i at T0 plus i minutes, so every expected time
        /// below is derived from it.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 8, 0, 0);
        /// <summary>
        /// Captured per test instance so that Dispose can undo a test's replacement of the
        /// message-box hook.
        /// </summary>
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> show = Message.Show;
        private readonly string unit = LanroVel.Consts.Public.Sensor1Unit;

        /// <summary>
        /// Runs after every test, so a lambda that a test puts into Message.Show does not leak into
        /// later tests of the run.
        /// </summary>
        public void Dispose()
        {
            Message.Show = show;
            LanroVel.Consts.Public.Sensor1Unit = unit;
        }

        /// <summary>
        /// Firmware and protocol are set in the object initializer, which runs before the
        /// ModelValue assignment. The flags the model setter derives depend on both, as the first
        /// theory shows: with model 0x15, firmware 18 gives a timezone count of 38 and firmware 17
        /// gives 24.
        /// </summary>
        private static USBParameters Logger(int model, int firmware = 0, int protocol = 0)
        {
            var p = new USBParameters { FirmwareVersionValue = firmware, ProtocolVersion = protocol };
            p.ModelValue = model;
            return p;
        }

        // Flags read through a Parameters reference, as the reports read them.
        private static string Capabilities(Parameters p)
        {
            // Joins 18 values with '/' in a fixed order, with the alarm-mode collection joined by
            // commas. Reading them through a Parameters reference checks what the base type
            // exposes after the USBParameters setter has run.
            return $"{p.DeviceWorkMode}/{p.DevicerCapacityMax}/{p.AllowCycleAvailable}/{p.RepeatedlyStartAvailable}/{p.PauseAllowAvailable}/" +
                $"{p.Sensor2AlarmAviable}/{string.Join(",", p.AlarmModeTempCollection)}/{p.UnsedUpperSensor1}/{p.UnsedLowerSensor1}/" +
                $"{p.MeasureRangeTempUpperC}/{p.MeasureRangeTempLowerC}/{p.MeasureRangeTempUpperF}/{p.MeasureRangeTempLowerF}/" +
                $"{p.timeZoneNumber}/{p.MarkFuncAvailable}/{p.LEDFlashingAvailable}/{p.IsCompatible}/{p.SensorType}";
        }

        /// <summary>
        /// Each row gives an earlier model (0 means none), the model, firmware, protocol and the
        /// expected flag string. For example, model 0xB011 with protocol 56 reports a 400/-400
        /// unused-sensor range and mark and LED support, while protocol 34 gives 300/-300 and
        /// neither.
        /// </summary>
        [Theory]
        [InlineData(0, 0x15, 18, 0, "2/32000/True/True/True/False/0,2/300/-300/70/-30/158/-22/38/False/False/True/1")]
        [InlineData(0, 0x15, 17, 0, "2/32000/True/True/True/False/0,2/300/-300/70/-30/158/-22/24/False/False/True/1")]
        [InlineData(0, 0x12, 0, 0, "0/16000/False/False/False/False/0,1/300/-300/70/-30/158/-22/0/False/False/True/1")]
        [InlineData(0, 0xB011, 0, 56, "2/32000/True/True/False/True/0,2/400/-400/70/-30/158/-22/0/True/True/True/0")]
        [InlineData(0, 0xB011, 0, 34, "2/32000/True/True/False/True/0,2/300/-300/70/-30/158/-22/0/False/False/True/0")]
        [InlineData(0, 0xD008, 0, 40, "2/100000/True/True/False/True/0,2/400/-400/85/-40/185/-40/0/False/False/True/0")]
        // A model without a case keeps the flags of the one before it, but is not compatible.
        [InlineData(0xD008, 0x7777, 0, 40, "2/100000/True/True/False/True/0,2/400/-400/85/-40/185/-40/0/False/False/False/0")]
        // A single-sensor model after a two-sensor one offers no second-sensor alarm.
        [InlineData(0x4208, 0x3006, 0, 0, "1/16000/False/False/False/False/0,2/300/-300/70/-30/158/-22/0/False/False/True/1")]
        public void ModelValue_SetsTheModelsCapabilities(int before, int model, int firmware, int protocol, string expected)
        {
            var p = new USBParameters { FirmwareVersionValue = firmware, ProtocolVersion = protocol };
            // An earlier model is assigned first only in the carry-over rows, so they show which
            // flags survive a model change.
            if (before != 0)
            {
                p.ModelValue = before;
            }
            p.ModelValue = model;
            Assert.Equal(expected, Capabilities(p));
        }

        /// <summary>
        /// Rows give the model, the serial and whether it is accepted. Each model accepts only its
        /// own form: for model 21, a wrong prefix, an all-zero tail or a short serial is refused.
        /// Model 55 takes any text, and the unknown model 0x7777 takes none.
        /// </summary>
        [Theory]
        [InlineData(21, "TMM234500042", true)]
        [InlineData(21, "TM1234500042", false)]
        [InlineData(21, "TMM234500000", false)]
        [InlineData(21, "TMM2345", false)]
        [InlineData(267, "S10000001234", true)]
        [InlineData(267, "AB0000001234", false)]
        [InlineData(267, "S10000012345", false)]
        [InlineData(51, "EL0123456789", true)]
        [InlineData(51, "EX0123456789", false)]
        [InlineData(55, "anything", true)]
        [InlineData(4101, "TM000A000042", true)]
        [InlineData(4101, "TM0000000042", false)]
        [InlineData(4101, "TM000A00004 ", false)]
        [InlineData(45216, "CM1001100007", true)]
        [InlineData(45216, "CM2001100007", false)]
        [InlineData(0x7777, "TM1234500042", false)]
        public void SetSerialNum_StoresOnlyASerialOfTheModelsForm(int model, string serial, bool accepted)
        {
            var p = Logger(model);
            // Presetting the serial shows that a refused serial leaves the stored one unchanged
            // and that an accepted serial replaces it.
            p.SerialNum = "OLD";
            Assert.Equal(accepted, p.SetSerialNum(serial));
            Assert.Equal(accepted ? serial : "OLD", p.SerialNum);
        }

        /// <summary>
        /// Rows give the temperature unit, the upper and lower limits, the counts to check, the
        /// expected result and a fragment of the warning text. In unit 0, 71 breaks the 70 upper
        /// bound and -31 breaks the -30 lower bound, while unit 1 accepts 100. Limits only 0.05
        /// apart fail with the H1, H2 or L1 wording, out-of-order lower limits fail with L2, and an
        /// upNumber larger than the array fails.
        /// </summary>
        [Theory]
        [InlineData(0, new float[] { 25f, 26f, 27f }, new float[] { 10f, 5f }, 3, 2, true, null)]
        [InlineData(0, new float[] { 25f, 25.1f, 25.2f }, new float[0], 3, 0, true, null)]
        [InlineData(0, new float[] { 71f }, new float[0], 1, 0, false, "70")]
        [InlineData(1, new float[] { 100f }, new float[0], 1, 0, true, null)]
        [InlineData(0, new float[0], new float[] { -31f }, 0, 1, false, "-30")]
        [InlineData(0, new float[] { 25f, 25.05f, 27f }, new float[0], 3, 0, false, "H2")]
        [InlineData(0, new float[] { 25f }, new float[] { 24.95f }, 1, 1, false, "H1")]
        [InlineData(0, new float[0], new float[] { 10f, 9.95f }, 0, 2, false, "L1")]
        [InlineData(0, new float[0], new float[] { 10f, 5f, 6f }, 0, 3, false, "L2")]
        [InlineData(0, new float[] { 25f }, new float[0], 2, 0, false, null)]
        public void AlarmLegitimacyTemp_ChecksRangeAndOrderOfLimits(int unit, float[] up, float[] down, int upNumber, int downNumber, bool valid, string message)
        {
            var p = Logger(0x15);
            p.SensorTempUnitVAL = unit;
            string shown = null;
            // Replaces the message box with a lambda that records the text and answers OK. The
            // check then runs without UI and the test can assert on the wording.
            Message.Show = (text, caption, buttons, icon) => { shown = text; return DialogResult.OK; };
            Assert.Equal(valid, p.AlarmLegitimacyTemp(up, down, upNumber, downNumber));
            // A null fragment means the row checks only the return value.
            if (message != null)
            {
                Assert.Contains(message, shown);
            }
        }

        /// <summary>
        /// An upper limit over 100 or a lower limit under 0 is refused. A 1-point gap (60/59)
        /// passes, and a 0.5-point gap fails.
        /// </summary>
        [Theory]
        [InlineData(60f, 40f, true)]
        [InlineData(60f, 59f, true)]
        [InlineData(101f, 40f, false)]
        [InlineData(60f, -1f, false)]
        [InlineData(60f, 59.5f, false)]
        public void AlarmLegitimacyHumi_ChecksRangeAndGap(float up, float down, bool valid)
        {
            var p = Logger(0x133);
            // Warnings are answered OK and their text is ignored here.
            Message.Show = (text, caption, buttons, icon) => DialogResult.OK;
            Assert.Equal(valid, p.AlarmLegitimacyHumi(up, down));
        }

        /// <summary>
        /// Temperature and humidity logger, single alarm mode: 25/10 °C and 70/30 %RH, one-minute
        /// interval, one-minute delay on the upper temperature limit; the fourth reading is marked.
        /// </summary>
        private static USBParameters Downloaded(int actual = 6)
        {
            var p = Logger(0x133);
            p.IntervalValue = 60;
            p.AlarmModeTempValue = 1;
            // Only index 0 is active. The ±300 entries in the other slots lie outside every
            // reading, so they never trigger.
            p.UpperLimitTempValue = new float[] { 25, 300, 300 };
            p.LowerLimitTempValue = new float[] { 10, -300, -300 };
            p.UpperLimitHumiValue = new float[] { 70, 300, 300 };
            p.LowerLimitHumiValue = new float[] { 30, -300, -300 };
            // Per the delay theory, a delay is counted in 10-second units, so 6 means 60 s, one
            // interval.
            p.AlarmDelayUpperTempValue = new int[] { 6, 0, 0 };
            // Temperatures 26 and 27 at minutes 1 and 2 exceed 25 and 5 at minute 4 is under 10.
            // Humidity 75 at minute 2 exceeds 70.
            float[] temp = { 20, 26, 27, 20, 5, 20 };
            float[] humi = { 50, 50, 75, 50, 50, 50 };
            for (int i = 0; i < temp.Length; i++)
            {
                // Ids are 1-based. Value1 is the temperature, Value2 the humidity, and the row
                // with i == 3 carries the mark flag.
                p.RecordDT.Rows.Add(i + 1, T0.AddMinutes(i), temp[i], humi[i], i == 3, false, false, "0", "0");
            }
            // RecordsNumberActual may be below the number of rows read. CalculateParameters then
            // flags the extra rows as stopped.
            p.RecordsNumberRead = temp.Length;
            p.RecordsNumberActual = actual;
            return p;
        }

        [Fact]
        public void CalculateParameters_GivesTheStatisticsOfTheDownload()
        {
            // Six rows are read but only five are actual, so the sixth row is flagged stopped.
            var p = Downloaded(5);
            Assert.True(p.CalculateParameters());

            // The averages still use all six rows: 118 / 6 = 19.7 for temperature and 325 / 6 =
            // 54.2 for humidity.
            Assert.Equal("27.0/5.0/19.7/21.8", $"{p.MaxTemDSC}/{p.MinTemDSC}/{p.AverageTemDSC}/{p.MKTDSC}");
            Assert.Equal("75.0/50.0/54.2", $"{p.MaxHumiDSC}/{p.MinHumiDSC}/{p.AverageHumiDSC}");
            Assert.Equal(new[] { 1, 0, 0 }, p.AlarmEventUpTemp);
            Assert.Equal(new[] { 1, 0, 0 }, p.AlarmEventDownTemp);
            Assert.Equal(new[] { 1, 0, 0 }, p.AlarmEventUpHumi);
            // Two points above 25 times the 60 s interval give 120 s. The lower temperature
            // excursion and the humidity excursion are one point each, 60 s.
            Assert.Equal(new[] { 120, 0, 0 }, p.TotalTimeUpTempValue);
            Assert.Equal(new[] { 60, 0, 0 }, p.TotalTimeDownTempValue);
            Assert.Equal(new[] { 60, 0, 0 }, p.TotalTimeUpHumiValue);
            Assert.Equal(T0.AddMinutes(1), p.FirstTiggeredTempValue);
            Assert.Equal(T0.AddMinutes(2), p.FirstTiggeredHumiValue);
            Assert.Equal(T0.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss"), p.FirstTiggeredTempDSC);
            // The first upper excursion at minute 1 already met the 60 s delay, so the device
            // alarm status is set.
            Assert.Equal(1, p.DeviceAlarmStatusValue);
            Assert.True(p.DeviceAlarm);
            // Only the three readings of 20 lie within 10..25.
            Assert.Equal(3, p.ReasonablePointsTemp);
            Assert.Equal(T0, p.FirstRecordTimeValue);
            // The last record time comes from the sixth row even though that row is stopped.
            Assert.Equal(T0.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"), p.LastRecordTIimeDSC);
            Assert.Single(p.MarkRecord);
            Assert.Equal(20f, p.MarkRecordList.Single().Temp);
            // Rows past the actual record count are flagged stopped.
            Assert.Equal(new[] { false, false, false, false, false, true }, p.RecordDT.Rows.Cast<DataRow>().Select(r => (bool)r["Stop"]));
        }

        /// <summary>
        /// With row 5 raised to 26, the upper excursions are minutes 1–2 and minute 5. For
        /// consecutive counting (type 0), the longest run is 2 × 60 = 120 s, which meets delay 12
        /// (120 s) but not 13 or 18. Cumulative counting (type 1) adds the runs to 180 s, which
        /// meets delay 18.
        /// </summary>
        [Theory]
        // The delay counts points times interval against delay * 10 s: two points reach 120 s.
        [InlineData(0, 12, 1)]
        [InlineData(0, 13, 0)]
        [InlineData(0, 18, 0)]
        // A cumulative level keeps counting over the in-range sample between its excursions.
        [InlineData(1, 18, 1)]
        public void CalculateParameters_TriggersAfterTheAlarmDelay(int alarmType, int delay, int status)
        {
            var p = Downloaded();
            p.AlarmTypeUpperTempValue = new int[] { alarmType, 0, 0 };
            p.AlarmDelayUpperTempValue = new int[] { delay, 0, 0 };
            // The sixth reading becomes a third upper excursion, separated from the first two by
            // rows 3 and 4.
            p.RecordDT.Rows[5]["Value1"] = 26f;
            Assert.True(p.CalculateParameters());
            Assert.Equal(status, p.AlarmStatusUpTempValue[0]);
        }

        [Fact]
        public void CalculateParameters_WithNoRecordsReturnsFalse()
        {
            // A logger with an empty record table yields false.
            Assert.False(Logger(0x133).CalculateParameters());
        }

        /// <summary>
        /// AlarmRecordDT is built from RecordDT when read and keeps Ids 2, 3 and 5. Row 2's
        /// in-limit humidity becomes -9999, row 3 keeps its out-of-limit 27, and the source table
        /// still holds six rows.
        /// </summary>
        [Fact]
        public void AlarmRecordDT_KeepsOnlyRowsWithAReadingOutOfLimits()
        {
            var p = Downloaded();
            var rows = p.AlarmRecordDT.Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { 2, 3, 5 }, rows.Select(r => (int)r["Id"]));
            Assert.Equal(-9999f, (float)rows[0]["Value2"]);
            Assert.Equal(27f, (float)rows[1]["Value1"]);
            Assert.Equal(6, p.RecordDT.Rows.Count);

            // With alarm mode 0, no row is kept, even row 3 with humidity 75 above its 70 limit.
            p.AlarmModeTempValue = 0;
            Assert.Equal(0, p.AlarmRecordDT.Rows.Count);
        }

        /// <summary>
        /// Rows give the zone text, its offset in minutes and the device hour and minute fields. A
        /// positive offset keeps its hours. A negative one stores 24 minus the hours with the
        /// minutes unchanged: -03:30 is -210 minutes and hour 21, minute 30.
        /// </summary>
        [Theory]
        [InlineData("UTC +05:30", "330", 5, 30)]
        [InlineData("UTC -03:30", "-210", 21, 30)]
        [InlineData("UTC +00:00", "0", 0, 0)]
        [InlineData("UTC -11:00", "-660", 13, 0)]
        public void TimeZone_TextOffsetAndDeviceFieldsAgree(string zone, string minutes, int hour, int minute)
        {
            var p = Logger(0x15);
            Assert.Equal(minutes, p.GetTimeZoneValueOrDSC(0, zone));
            Assert.Equal(zone, p.GetTimeZoneValueOrDSC(1, minutes));
            Assert.Equal(hour, p.timeZoneSectionHour(zone));
            Assert.Equal(minute, p.timeZoneSectionMin(zone));
            p.TimeZoneHour = hour;
            p.TimeZoneMintue = minute;
            Assert.Equal(zone, p.TimeZoneDesc);
            Assert.Equal(zone, p.UTC(hour, minute));

            DateTime local = default(DateTime), utc = default(DateTime);
            // The local time is the given time shifted by the offset. TimingStartUniversal and
            // LocalTimeToUTC both shift it back to T0 using the zone set above.
            p.UTCToLocalTime(Convert.ToInt32(minutes), T0, ref local);
            Assert.Equal(T0.AddMinutes(Convert.ToInt32(minutes)), local);
            p.TimingStart = local;
            Assert.Equal(T0, p.TimingStartUniversal);
            p.LocalTimeToUTC(Convert.ToInt32(minutes), local, ref utc);
            Assert.Equal(T0, utc);
        }

        /// <summary>
        /// Rows give the model, firmware, rear and front availability, cycle, state, actual count,
        /// front count, rear count and the result. The rear area needs cycle 0, state 9 and a
        /// non-zero rear count. The front area needs state 4 and a non-zero front count.
        /// </summary>
        [Theory]
        [InlineData(0x15, 0, false, false, 0, 9, 10, 5, 5, false)]
        [InlineData(0x15, 0, true, false, 1, 9, 10, 5, 5, false)]
        [InlineData(0x15, 0, true, false, 0, 9, 10, 0, 5, true)]
        [InlineData(0x15, 0, true, false, 0, 9, 0, 0, 5, false)]
        [InlineData(0x15, 0, true, false, 0, 7, 10, 5, 5, false)]
        [InlineData(0x15, 0, false, true, 0, 4, 0, 5, 0, true)]
        [InlineData(0x15, 0, false, true, 0, 4, 0, 0, 0, false)]
        // RC17 from firmware 56 reads the front area whatever its state.
        [InlineData(17, 56, true, true, 0, 9, 10, 0, 5, false)]
        [InlineData(17, 55, true, true, 0, 9, 10, 0, 5, true)]
        public void CanDownloadShadowRecords_FollowsAreasStateAndCounts(int model, int firmware, bool rear, bool front, int cycle, int state, int actual, int frontNumber, int rearNumber, bool expected)
        {
            var p = Logger(model, firmware);
            p.RearShadowAvailable = rear;
            p.FrontShadowAvailable = front;
            p.AllowCycleValue = cycle;
            p.DeviceStateValue = state;
            p.RecordsNumberActual = actual;
            p.FrontShadowNumber = frontNumber;
            p.RearShadowNumber = rearNumber;
            Assert.Equal(expected, p.CanDownloadShadowRecords());
        }

        /// <summary>
        /// Rows give the model, firmware, protocol, the support flag and the result. Models 45216
        /// and 12293 need protocol 51, model 16392 needs firmware 19 even at protocol 0, model
        /// 12296 fails at firmware 19, and model 0x15 needs both the flag and protocol 54.
        /// </summary>
        [Theory]
        [InlineData(45216, 0, 51, false, true)]
        [InlineData(45216, 0, 50, false, false)]
        [InlineData(12293, 0, 51, false, true)]
        [InlineData(16392, 19, 0, false, true)]
        [InlineData(16392, 18, 0, false, false)]
        [InlineData(12296, 19, 0, false, false)]
        [InlineData(0x15, 0, 54, true, true)]
        [InlineData(0x15, 0, 53, true, false)]
        [InlineData(0x15, 0, 54, false, false)]
        public void CanUpdateFirmware_ByProductProtocolAndFirmware(int model, int firmware, int protocol, bool supported, bool expected)
        {
            var p = Logger(model, firmware, protocol);
            p.SupporUpdateFirmware = supported;
            Assert.Equal(expected, p.CanUpdateFirmware());
        }

        /// <summary>
        /// Rows give the model, firmware, package model and the result. Model 45216 at firmware 25
        /// takes package 49313 but not its own, and from firmware 30 it takes its own. Model 16392
        /// needs firmware 30, model 4113 takes package 17, and 0x15 takes only itself.
        /// </summary>
        [Theory]
        [InlineData(45072, 0, 45075, true)]
        [InlineData(45072, 0, 45216, false)]
        [InlineData(45216, 25, 49313, true)]
        [InlineData(45216, 25, 45216, false)]
        [InlineData(45216, 21, 45216, false)]
        [InlineData(45216, 30, 45216, true)]
        [InlineData(16392, 29, 16392, false)]
        [InlineData(16392, 30, 16392, true)]
        [InlineData(16904, 0, 16904, true)]
        [InlineData(4113, 0, 17, true)]
        [InlineData(0x15, 0, 0x15, true)]
        [InlineData(0x15, 0, 0x16, false)]
        public void IsFirmwareMatch_PicksThePackageOfTheSeries(int model, int firmware, int package, bool expected)
        {
            Assert.Equal(expected, Logger(model, firmware).IsFirmwareMatch(package));
        }
    }
}
