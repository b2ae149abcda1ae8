/*
 * Computes summary statistics for a downloaded temperature and humidity recording held in
 * RecordDT, and formats its marked points and time-zone text. CalculateParameters walks every
 * table row once. It feeds valid readings into sums, extremes and an MKT accumulator, and passes
 * each out-of-band reading to AlarmPar with the counters for the levels that band covers. It then
 * copies per-level event counts, durations, first-trigger times and statuses into the object's
 * properties. It calls InitializeAlarmStatistics before the loop and the parameterless
 * GetMarkStringFromDataTable at the end, and it swaps IntervalValue for the whole calculation, so
 * every duration it stores uses the swapped interval. UTC and the two timeZoneSection methods
 * convert between an hour/minute pair and a "UTC ±hh:mm" string.
 */
using LanroVel.Consts;
using LanroVel.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace LanroVel.Models
{
    /// <summary>
    /// 用于USB系列
    /// </summary>
    public partial class USBParameters : Parameters
    {
        /// <summary>
        /// Seeds the result with the local TimingStart and lets LocalTimeToUTC write the converted
        /// time back through the ref argument, using the offset that GetTimeZoneValueOrDSC derives
        /// from TimeZoneDesc. The getter repeats this conversion on every read instead of caching
        /// it.
        /// </summary>
        public override DateTime TimingStartUniversal
        {
            get
            {
                DateTime timingStarUniversalTime = TimingStart;
                this.LocalTimeToUTC(Convert.ToInt32(GetTimeZoneValueOrDSC(0, TimeZoneDesc)), TimingStart, ref timingStarUniversalTime);
                return timingStarUniversalTime;
            }
        }

        /// <summary>
        /// 计算曲线数据统计参数：【最值，均值，MKT】
        /// </summary>
        /// <returns></returns>
        public override bool CalculateParameters()
        {
            // exponent collects the Arrhenius terms of valid temperature readings. The extremes
            // start at -800 and 800 so the first valid reading replaces both. If no reading is
            // valid they keep these starting values, and those are still written to MaxTemValue
            // and MinTemValue.
            double exponent = 0;
            float maximum1 = -800f;
            float minimum1 = 800f;
            DateTime firstRecordTime0 = Default.ZeroDateTime;
            DateTime lastRecordTime0 = Default.ZeroDateTime;

            // Counts temperature rows excluded as sentinel or paused. After the loop it is
            // subtracted from RecordsNumberRead for the average, MKT and reasonable points.
            int unavailbeRecords = 0;
            decimal sumvalue1 = 0;
            bool bAlarmStatusCheck = false;

            // 首次超限时间
            DateTime[] TriggeredTempU = new DateTime[3] { Default.ZeroDateTime, Default.ZeroDateTime, Default.ZeroDateTime };
            // Index j of every per-level array below is alarm level j. Upper arrays use all three
            // levels in mode 2, while lower arrays use at most levels 0 and 1. ZeroDateTime in the
            // trigger arrays means that level never latched, and earliestTime and earlierTime skip
            // it.
            DateTime[] TriggeredTempD = new DateTime[3] { Default.ZeroDateTime, Default.ZeroDateTime, Default.ZeroDateTime };

            // 超限时间累计（采样点）
            int[] AlarmCumulantTempU = new int[3];
            // The cumulant arrays are never reset inside the loop, so they total a level's points
            // over the whole recording. The continuous arrays are zeroed whenever a reading leaves
            // that level's band, so they count only the current unbroken run. AlarmPar compares
            // whichever one it is handed against the delay.
            int[] AlarmCumulantTempD = new int[3];
            int[] AlarmContinuousTempU = new int[3];
            int[] AlarmContinuousTempD = new int[3];

            // 统计事件数
            int[] triggerCountTempU = new int[3];
            // Event counters for type-1 levels; the alarmCount arrays below hold the events for
            // other types. After the loop the level's type decides which of the two is copied into
            // AlarmEventUpTemp and AlarmEventDownTemp.
            int[] triggerCountTempD = new int[3];

            // 总超限时间（采样点）
            int[] AlarmTotalTempU = new int[3];
            // Points spent in each level's band, never reset. After the loop they are multiplied
            // by IntervalValue to give total time. The humidity totals only ever use index 0.
            int[] AlarmTotalTempD = new int[3];
            int[] AlarmTotalHumiU = new int[3];
            int[] AlarmTotalHumiD = new int[3];

            // These flags are passed to AlarmPar as eventCounted, so once set, further points in
            // the same excursion add no event. Each bCountAddAllow entry is cleared in every
            // branch that clears the matching alarmStatus entry, so either array serves as the
            // latch. Type-1 levels use one array and other types use the other, with the roles
            // swapped between upper and lower.
            bool[] bCountAddAllowTU = new bool[3];
            bool[] bCountAddAllowTD = new bool[3];

            // Set by AlarmPar when a level first meets its delay and never cleared, so each level
            // latches its first-trigger time and status at most once per call.
            bool[] bfirstTimeAllowTU = new bool[3];
            bool[] bfirstTimeAllowTD = new bool[3];

            int[] alarmCountTU = new int[3];
            int[] alarmCountTD = new int[3];

            bool[] alarmStatusUpTemp = new bool[3];
            bool[] alarmStatusDownTemp = new bool[3];

            // Status per level: AlarmPar sets it to 1 when the level latches, otherwise it stays
            // 0.
            int[] AlarmStatusTempU = new int[3];
            int[] AlarmStatusTempD = new int[3];

            // 湿度超限统计参数

            //配置湿度阈值用到
            float maximum2 = -800f;
            float minimum2 = 800f;
            // Humidity counterparts of the temperature accumulators. Humidity has no MKT, and only
            // level 0 of its arrays is ever updated.
            int unavailbeRecordsHumi = 0;
            decimal sumvalue2 = 0;
            bool bAlarmStatusCheckHumi = false;

            DateTime[] TriggeredHumiU = new DateTime[3] { Default.ZeroDateTime, Default.ZeroDateTime, Default.ZeroDateTime };
            DateTime[] TriggeredHumiD = new DateTime[3] { Default.ZeroDateTime, Default.ZeroDateTime, Default.ZeroDateTime };

            int[] AlarmCumulantHumiU = new int[3];
            int[] AlarmCumulantHumiD = new int[3];
            int[] AlarmContinuousHumiU = new int[3];
            int[] AlarmContinuousHumiD = new int[3];

            int[] triggerCountHumiU = new int[3];
            int[] triggerCountHumiD = new int[3];

            bool[] bCountAddAllowHumiU = new bool[3];
            bool[] bCountAddAllowHumiD = new bool[3];

            bool[] bfirstTimeAllowHumiU = new bool[3];
            bool[] bfirstTimeAllowHumiD = new bool[3];

            int[] alarmCountHumiU = new int[3];
            int[] alarmCountHumiD = new int[3];

            bool[] alarmStatusUpHumi = new bool[3];
            bool[] alarmStatusDownHumi = new bool[3];

            int[] AlarmStatusHumiU = new int[3];
            int[] AlarmStatusHumiD = new int[3];

            //MARKER记录
            List<Record> records = new List<Record>();

            //报警次数计数
            this.OverLimitPointsTemp = 0;
            // These four counters are object properties. They are zeroed before the empty check,
            // so a call with no records still leaves them at 0 instead of carrying an earlier
            // result.
            this.LowerLimitPointsTemp = 0;
            this.OverLimitPointsHumi = 0;
            this.LowerLimitPointsHumi = 0;

            // Returning here happens before the interval swap, so nothing needs restoring.
            // InitializeAlarmStatistics has not run yet either, so the per-level result arrays
            // keep their previous contents.
            if (this.RecordsNumberRead == 0)
            {
                return false;
            }
            // The interval is replaced by the shadow interval for shadow downloads, so alarm times
            // use the shadow step. It must be put back at the end of the method before every
            // later return.
            int lastInterval = this.IntervalValue;
            if (IsDownloaFrontShadowData)
            {
                this.IntervalValue = ShadowIntervalValue;
            }
            // Replaces the per-level result arrays with zeroed ones so outputs from an earlier
            // call cannot survive into this one. The copy loops after the main loop fill them.
            this.InitializeAlarmStatistics();
            // Iterates every row in RecordDT rather than RecordsNumberRead rows. Rows past
            // RecordsNumberActual are flagged as stopped but still feed the sums, extremes and
            // alarm counts.
            for (int i = 0; i < RecordDT.Rows.Count; i++)
            {
                DataRow row = RecordDT.Rows[i];

                try
                {
                    // Rows beyond the actual record count, and every row of a shadow download, get
                    // Stop set in the table itself. A failed write is only logged, so the loop
                    // carries on.
                    if (i >= RecordsNumberActual || IsDownloaFrontShadowData)
                    {
                        row["Stop"] = true;
                    }
                }
                catch (Exception ex)
                {
                    logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                }

                {
                    bool isMarker = false;
                    try
                    {
                        // Markers come only from rows below RecordsNumberActual, only on
                        // non-shadow downloads, and never when IsConvertCOMToUSB is true. A Mark
                        // cell that is not a bool fails the cast and falls back to false through
                        // the catch.
                        if (i < RecordsNumberActual && !IsDownloaFrontShadowData && !IsConvertCOMToUSB())
                        {
                            isMarker = (bool)row["Mark"];
                        }
                    }
                    catch (Exception)
                    {
                        isMarker = false;
                    }
                    // At most ten marked rows are kept, matching the ten-string cap in
                    // GetMarkStringFromDataTable. The conversions below sit outside any try, so an
                    // unconvertible cell in a marked row throws out of CalculateParameters.
                    if (isMarker && records.Count < 10)
                    {
                        Record item = new Record();
                        item.Time = (DateTime)row["Time"];
                        item.Temp = Convert.ToSingle(row["Value1"]);
                        item.Hum = Convert.ToSingle(row["Value2"]);
                        item.Mark = 1;
                        item.Pause = Convert.ToInt32(row["Pause"]);
                        item.Stop = Convert.ToInt32(row["Stop"]);
                        item.Illumination = Convert.ToString(row["Illumination"]);
                        item.Vibration = Convert.ToString(row["Vibration"]);
                        records.Add(item);
                    }
                }
                bool isPause = false;
                try
                {
                    // A Pause cell that cannot be converted counts as not paused, so the row is
                    // then judged by its reading alone.
                    isPause = Convert.ToBoolean(row["Pause"]);
                }
                catch (Exception)
                {
                    isPause = false;
                }

                {
                    // Temperature statistics and alarms run only when Sensor1AlarmAviable is true.
                    // Otherwise Value1 is never read, and after the loop UnsedUpperSensor1 is
                    // stored as the average and MKT.
                    if (Sensor1AlarmAviable != false)
                    {
                        float temp = Convert.ToSingle(row["Value1"]);

                        // These four sentinel readings, and paused rows, are left out of the sum,
                        // the extremes, MKT and alarm checks. They still count in
                        // RecordsNumberRead, which is why they are subtracted after the loop,
                        // where the average, MKT and reasonable points are computed.
                        if (temp == -1000f || temp == -1001f ||
                             temp == -1002f || temp == -1003f || isPause)
                        {
                            // Excluded rows touch no continuous counter or event latch. A sentinel
                            // or paused gap inside an excursion therefore neither ends it nor adds
                            // a point to it.
                            unavailbeRecords++;
                        }
                        else
                        {
                            // The sum is taken in decimal from the raw Value1 cell rather than
                            // from the float copy in temp. The later division by the valid count
                            // is therefore decimal arithmetic.
                            sumvalue1 += System.Convert.ToDecimal(row["Value1"]);
                            // This adds the Arrhenius term for mean kinetic temperature, using
                            // 10000 as the activation-energy-over-gas-constant ratio and 273.1 as
                            // the Celsius-to-Kelvin offset. The MKT step after the loop inverts it
                            // with the same two constants, so change them together or the result
                            // drifts.
                            exponent += Math.Exp((-10000.0 / (temp + 273.1)));
                            maximum1 = Math.Max(temp, maximum1);
                            minimum1 = Math.Min(temp, minimum1);

                            // AlarmModeTempValue sets how many temperature levels exist. Mode 2
                            // checks three upper and two lower levels, mode 1 checks level 0 of
                            // each, and any other value skips all temperature alarm counting.
                            int AlarmModeInt = AlarmModeTempValue;
                            if (AlarmModeInt == 2)
                            {
                                // Upper bands are tested from limit 2 down, then lower limit 1
                                // before lower limit 0, so each reading takes exactly one branch
                                // and an upper test wins if limits overlap. Example with upper
                                // limits {8, 10, 12}: a reading of 11 fails the first test and
                                // passes temp > 10. It updates levels 0 and 1 and restarts level
                                // 2, so a reading above a higher limit also counts toward every
                                // lower upper level.
                                if (temp > UpperLimitTempValue[2])
                                {
                                    // Entering the top band ends any lower excursion. The lower
                                    // runs and latches for levels 0 and 1 are cleared, so the next
                                    // dip starts a new run and a new event. Upper state is left
                                    // alone because all three upper levels are updated below.
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    // OverLimitPointsTemp counts each point in any upper band
                                    // once, whatever its level.
                                    OverLimitPointsTemp += 1;
                                    // Type-1 levels pass the never-reset cumulant counter, so
                                    // their delay can be met by points summed across separate
                                    // excursions. Other types pass the continuous counter, so the
                                    // delay must be met within one unbroken run.
                                    for (int j = 0; j < 3; j++)
                                    {
                                        if (AlarmTypeUpperTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmCumulantTempU[j], AlarmDelayUpperTempValue[j],
                                           ref triggerCountTempU[j], ref bCountAddAllowTU[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmContinuousTempU[j], AlarmDelayUpperTempValue[j],
                                            ref alarmCountTU[j], ref alarmStatusUpTemp[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                    }
                                }
                                else if (temp > UpperLimitTempValue[1])
                                {
                                    // Between upper limits 1 and 2, only level 2's run and latch
                                    // are cleared. Rising above limit 2 later then starts a new
                                    // level-2 event, while levels 0 and 1 continue their current
                                    // runs.
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    OverLimitPointsTemp += 1;
                                    for (int j = 0; j < 2; j++)
                                    {
                                        if (AlarmTypeUpperTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmCumulantTempU[j], AlarmDelayUpperTempValue[j],
                                         ref triggerCountTempU[j], ref bCountAddAllowTU[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmContinuousTempU[j], AlarmDelayUpperTempValue[j],
                                           ref alarmCountTU[j], ref alarmStatusUpTemp[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                    }
                                }
                                else if (temp > UpperLimitTempValue[0])
                                {
                                    // Only level 0 is exceeded here, so levels 1 and 2 and both
                                    // lower levels restart their runs and latches.
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    OverLimitPointsTemp += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeUpperTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmCumulantTempU[j], AlarmDelayUpperTempValue[j],
                                          ref triggerCountTempU[j], ref bCountAddAllowTU[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmContinuousTempU[j], AlarmDelayUpperTempValue[j],
                                           ref alarmCountTU[j], ref alarmStatusUpTemp[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                    }
                                }
                                else if (temp < LowerLimitTempValue[1])
                                {
                                    // Below lower limit 1, every upper run and latch is cleared
                                    // and both lower levels are updated. A reading under the
                                    // deeper lower limit therefore counts toward lower level 0 as
                                    // well.
                                    AlarmContinuousTempU[0] = 0;
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    alarmStatusUpTemp[0] = false;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[0] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    bAlarmStatusCheck = false;

                                    // LowerLimitPointsTemp counts each point in either lower band
                                    // once.
                                    LowerLimitPointsTemp += 1;
                                    for (int j = 0; j < 2; j++)
                                    {
                                        if (AlarmTypeLowerTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmCumulantTempD[j], AlarmDelayLowerTempValue[j],
                                            ref triggerCountTempD[j], ref alarmStatusDownTemp[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmContinuousTempD[j], AlarmDelayLowerTempValue[j],
                                          ref alarmCountTD[j], ref bCountAddAllowTD[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                    }
                                }
                                else if (temp < LowerLimitTempValue[0])
                                {
                                    // Between lower limit 1 and lower limit 0, level 1's run and
                                    // latch restart while level 0 keeps counting.
                                    AlarmContinuousTempU[0] = 0;
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[0] = false;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[0] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    LowerLimitPointsTemp += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeLowerTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmCumulantTempD[j], AlarmDelayLowerTempValue[j],
                                          ref triggerCountTempD[j], ref alarmStatusDownTemp[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmContinuousTempD[j], AlarmDelayLowerTempValue[j],
                                          ref alarmCountTD[j], ref bCountAddAllowTD[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    //没有超出任何的上下限阈值
                                    AlarmContinuousTempU[0] = 0;
                                    // For an in-range reading, every run and every event latch is
                                    // cleared, so the next out-of-range point starts a fresh run
                                    // and adds a new event. Totals, cumulants and first-trigger
                                    // latches are kept.
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[0] = false;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[0] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = true;
                                }
                            }
                            else if (AlarmModeInt == 1) //只有一级上下限报警的情况
                            {
                                // Mode 1 applies the same logic with a single upper and a single
                                // lower limit at level 0.
                                if (temp > UpperLimitTempValue[0])
                                {
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    OverLimitPointsTemp += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeUpperTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmCumulantTempU[j], AlarmDelayUpperTempValue[j],
                                          ref triggerCountTempU[j], ref bCountAddAllowTU[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperTempValue[j], ref AlarmTotalTempU[j], ref AlarmContinuousTempU[j], AlarmDelayUpperTempValue[j],
                                           ref alarmCountTU[j], ref alarmStatusUpTemp[j], ref bfirstTimeAllowTU[j], ref TriggeredTempU[j], ref AlarmStatusTempU[j]);
                                        }
                                    }
                                }
                                else if (temp < LowerLimitTempValue[0])
                                {
                                    AlarmContinuousTempU[0] = 0;
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[0] = false;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[0] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = false;

                                    LowerLimitPointsTemp += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeLowerTempValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmCumulantTempD[j], AlarmDelayLowerTempValue[j],
                                          ref triggerCountTempD[j], ref alarmStatusDownTemp[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerTempValue[j], ref AlarmTotalTempD[j], ref AlarmContinuousTempD[j], AlarmDelayLowerTempValue[j],
                                           ref alarmCountTD[j], ref bCountAddAllowTD[j], ref bfirstTimeAllowTD[j], ref TriggeredTempD[j], ref AlarmStatusTempD[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    //没有超出任何的上下限阈值
                                    AlarmContinuousTempU[0] = 0;
                                    AlarmContinuousTempU[1] = 0;
                                    AlarmContinuousTempU[2] = 0;
                                    AlarmContinuousTempD[0] = 0;
                                    AlarmContinuousTempD[1] = 0;
                                    alarmStatusUpTemp[0] = false;
                                    alarmStatusUpTemp[1] = false;
                                    alarmStatusUpTemp[2] = false;
                                    bCountAddAllowTU[0] = false;
                                    bCountAddAllowTU[1] = false;
                                    bCountAddAllowTU[2] = false;
                                    alarmStatusDownTemp[0] = false;
                                    alarmStatusDownTemp[1] = false;
                                    bCountAddAllowTD[0] = false;
                                    bCountAddAllowTD[1] = false;
                                    bAlarmStatusCheck = true;
                                }
                            }
                            else
                            {
                                // With no alarm mode, valid readings still feed the sum, extremes
                                // and MKT, but no level and no over- or under-limit count changes.
                                bAlarmStatusCheck = true;
                            }
                        }
                    }

                    // Humidity uses the same sentinel and pause exclusions as temperature but
                    // keeps its own excluded count and adds no MKT term. The Value2 read is
                    // outside any try, so an unconvertible cell throws out of the method.
                    if (this.Sensor2AlarmAviable)
                    {
                        float tempValue2 = Convert.ToSingle(row["Value2"]);

                        if (tempValue2 == -1000f || tempValue2 == -1001f ||
                             tempValue2 == -1002f || tempValue2 == -1003f || isPause)
                        {
                            unavailbeRecordsHumi++;
                        }
                        else
                        {
                            sumvalue2 += System.Convert.ToDecimal(row["Value2"]);
                            maximum2 = Math.Max(tempValue2, maximum2);
                            minimum2 = Math.Min(tempValue2, minimum2);

                            int AlarmModeInt = AlarmModeTempValue;
                            // Humidity alarms are gated by the temperature mode value: any
                            // positive mode enables humidity level 0. Readings that
                            // Public.IsUnsedSensor2 flags still count toward the sum and extremes
                            // but skip the alarm checks.
                            if (AlarmModeInt > 0 && !Public.IsUnsedSensor2(this, tempValue2))
                            {
                                // Same band logic as temperature mode 1, using the humidity limits
                                // and the humidity counters and latches.
                                if (tempValue2 > UpperLimitHumiValue[0])
                                {
                                    AlarmContinuousHumiU[1] = 0;
                                    AlarmContinuousHumiU[2] = 0;
                                    AlarmContinuousHumiD[0] = 0;
                                    AlarmContinuousHumiD[1] = 0;
                                    bCountAddAllowHumiU[1] = false;
                                    bCountAddAllowHumiU[2] = false;
                                    alarmStatusUpHumi[1] = false;
                                    alarmStatusUpHumi[2] = false;
                                    alarmStatusDownHumi[0] = false;
                                    alarmStatusDownHumi[1] = false;
                                    bCountAddAllowHumiD[0] = false;
                                    bCountAddAllowHumiD[1] = false;
                                    bAlarmStatusCheckHumi = false;

                                    OverLimitPointsHumi += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeUpperHumiValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperHumiValue[j], ref AlarmTotalHumiU[j], ref AlarmCumulantHumiU[j], AlarmDelayUpperHumiValue[j],
                                           ref triggerCountHumiU[j], ref bCountAddAllowHumiU[j], ref bfirstTimeAllowHumiU[j], ref TriggeredHumiU[j], ref AlarmStatusHumiU[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeUpperHumiValue[j], ref AlarmTotalHumiU[j], ref AlarmContinuousHumiU[j], AlarmDelayUpperHumiValue[j],
                                            ref alarmCountHumiU[j], ref alarmStatusUpHumi[j], ref bfirstTimeAllowHumiU[j], ref TriggeredHumiU[j], ref AlarmStatusHumiU[j]);
                                        }
                                    }
                                }
                                else if (tempValue2 < LowerLimitHumiValue[0])
                                {
                                    // Below the humidity lower limit, all upper runs and latches
                                    // and lower level 1's are cleared, while lower level 0 keeps
                                    // counting.
                                    AlarmContinuousHumiU[0] = 0;
                                    AlarmContinuousHumiU[1] = 0;
                                    AlarmContinuousHumiU[2] = 0;
                                    AlarmContinuousHumiD[1] = 0;
                                    alarmStatusUpHumi[0] = false;
                                    alarmStatusUpHumi[1] = false;
                                    alarmStatusUpHumi[2] = false;
                                    bCountAddAllowHumiU[0] = false;
                                    bCountAddAllowHumiU[1] = false;
                                    bCountAddAllowHumiU[2] = false;
                                    alarmStatusDownHumi[1] = false;
                                    bCountAddAllowHumiD[1] = false;
                                    bAlarmStatusCheckHumi = false;

                                    LowerLimitPointsHumi += 1;
                                    for (int j = 0; j < 1; j++)
                                    {
                                        if (AlarmTypeLowerHumiValue[j] == 1)
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerHumiValue[j], ref AlarmTotalHumiD[j], ref AlarmCumulantHumiD[j], AlarmDelayLowerHumiValue[j],
                                            ref triggerCountHumiD[j], ref alarmStatusDownHumi[j], ref bfirstTimeAllowHumiD[j], ref TriggeredHumiD[j], ref AlarmStatusHumiD[j]);
                                        }
                                        else
                                        {
                                            AlarmPar(RecordDT, row, AlarmTypeLowerHumiValue[j], ref AlarmTotalHumiD[j], ref AlarmContinuousHumiD[j], AlarmDelayLowerHumiValue[j],
                                          ref alarmCountHumiD[j], ref bCountAddAllowHumiD[j], ref bfirstTimeAllowHumiD[j], ref TriggeredHumiD[j], ref AlarmStatusHumiD[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    //没有超出任何的上下限阈值
                                    AlarmContinuousHumiU[0] = 0;
                                    // For an in-range humidity reading, every humidity run and
                                    // event latch is cleared. Totals, cumulants and first-trigger
                                    // latches remain.
                                    AlarmContinuousHumiU[1] = 0;
                                    AlarmContinuousHumiU[2] = 0;
                                    AlarmContinuousHumiD[0] = 0;
                                    AlarmContinuousHumiD[1] = 0;
                                    alarmStatusUpHumi[0] = false;
                                    alarmStatusUpHumi[1] = false;
                                    alarmStatusUpHumi[2] = false;
                                    bCountAddAllowHumiU[0] = false;
                                    bCountAddAllowHumiU[1] = false;
                                    bCountAddAllowHumiU[2] = false;
                                    alarmStatusDownHumi[0] = false;
                                    alarmStatusDownHumi[1] = false;
                                    bCountAddAllowHumiD[0] = false;
                                    bCountAddAllowHumiD[1] = false;
                                    bAlarmStatusCheckHumi = true;
                                }
                            }
                            else
                            {
                                bAlarmStatusCheckHumi = true;
                            }
                        }
                    }
                }
            }

            // 温度有报警存在
            if (Sensor1AlarmAviable != false)
            {
                // Extremes are stored even when no reading was valid; in that case they are still
                // -800 and 800.
                this.MaxTemValue = maximum1;
                this.MinTemValue = minimum1;
                // If every read row was excluded, UnsedUpperSensor1 is written as both average and
                // MKT instead of dividing by zero.
                int recordTotalValid = this.RecordsNumberRead - unavailbeRecords;
                if (recordTotalValid == 0)
                {
                    this.AverageTemValue = UnsedUpperSensor1;
                    this.MKTValue = UnsedUpperSensor1;
                }
                else
                {
                    //计算均值
                    this.AverageTemValue = MathUtil.Round(sumvalue1 / recordTotalValid);
                    //计算MKT值
                    exponent = exponent / recordTotalValid;
                    // Worked example: if every valid reading is 25, each term is
                    // exp(-10000/298.1), so the mean equals that term. -ln gives 10000/298.1, and
                    // 10000 divided by it is 298.1, so MKT = 298.1 - 273.1 = 25. With mixed
                    // readings in any ordinary range, the exponential weights warmer points more,
                    // so MKT comes out at or above the arithmetic mean.
                    exponent = -Math.Log(exponent);
                    this.MKTValue = MathUtil.Round((float)((10000.0 / exponent) - 273.1));
                }
            }
            else
            {
                //没有温度报警数据
                this.MaxTemValue = maximum1;
                this.MinTemValue = minimum1;
                this.AverageTemValue = UnsedUpperSensor1;
                this.MKTValue = UnsedUpperSensor1;
            }

            //自动开始记录，记录时间
            this.FirstRecordTimeValue = (DateTime)RecordDT.Rows[0]["Time"];
            // Both times are read from table rows, and the last one is row RecordsNumberRead - 1.
            // RecordDT must therefore hold at least RecordsNumberRead rows or the indexer throws.
            this.LastRecordTimeValue = (DateTime)RecordDT.Rows[this.RecordsNumberRead - 1]["Time"];

            // Elapsed time spans from the first row's time to the last read row's time.
            ElapsedTimeDesc = Public.TimeToString(LastRecordTimeValue.Subtract(FirstRecordTimeValue));

            //保存分段点数据
            for (int i = 0; i < 3; i++)
            {
                // The level's alarm type picks which event counter is reported: triggerCount for
                // type 1, alarmCount otherwise. This matches the counter each branch passed to
                // AlarmPar.
                if (this.AlarmTypeUpperTempValue[i] == 1)
                {
                    this.AlarmEventUpTemp[i] = triggerCountTempU[i];
                }
                else
                {
                    this.AlarmEventUpTemp[i] = alarmCountTU[i];
                }
                if (this.AlarmTypeLowerTempValue[i] == 1)
                {
                    this.AlarmEventDownTemp[i] = triggerCountTempD[i];
                }
                else
                {
                    this.AlarmEventDownTemp[i] = alarmCountTD[i];
                }
                // Durations are point counts times IntervalValue, which on shadow downloads is
                // still the shadow interval here. Example: 12 points above a level at interval 60
                // give 720.
                this.TotalTimeUpTempValue[i] = AlarmTotalTempU[i] * this.IntervalValue;
                this.TotalTimeDownTempValue[i] = AlarmTotalTempD[i] * this.IntervalValue;
                // The first trigger across all upper and lower temperature levels is the earliest
                // non-zero latched time. It does not depend on i, so every pass stores the same
                // value.
                DateTime fisttimeU = this.earliestTime(TriggeredTempU);
                DateTime fisttimeD = this.earliestTime(TriggeredTempD);
                this.FirstTiggeredTempValue = this.earlierTime(fisttimeU, fisttimeD);
                this.AlarmStatusUpTempValue[i] = AlarmStatusTempU[i];
                this.AlarmStatusDownTempValue[i] = AlarmStatusTempD[i];
            }

            // Only level 0 is filled for humidity. Indices 1 and 2 of the humidity result arrays
            // keep the zeros InitializeAlarmStatistics gave them.
            if (this.Sensor2AlarmAviable)
            {
                this.MaxHumiValue = maximum2;
                this.MinHumiValue = minimum2;
                int recordTotalValidHumi = this.RecordsNumberRead - unavailbeRecordsHumi;
                if (recordTotalValidHumi == 0)
                {
                    // If every row was excluded for humidity, UnsedUpperSensor2 becomes the
                    // average.
                    this.AverageHumiValue = UnsedUpperSensor2;
                }
                else
                {
                    //计算均值
                    this.AverageHumiValue = MathUtil.Round(sumvalue2 / recordTotalValidHumi);
                }

                //保存分段点数据
                for (int i = 0; i < 1; i++)
                {
                    // Picks the humidity event counter by type, as for temperature.
                    if (this.AlarmTypeUpperHumiValue[i] == 1)
                    {
                        this.AlarmEventUpHumi[i] = triggerCountHumiU[i];
                    }
                    else
                    {
                        this.AlarmEventUpHumi[i] = alarmCountHumiU[i];
                    }
                    if (this.AlarmTypeLowerHumiValue[i] == 1)
                    {
                        this.AlarmEventDwonHumi[i] = triggerCountHumiD[i];
                    }
                    else
                    {
                        this.AlarmEventDwonHumi[i] = alarmCountHumiD[i];
                    }
                    this.TotalTimeUpHumiValue[i] = (AlarmTotalHumiU[i] * this.IntervalValue);
                    this.TotalTimeDownHumiValue[i] = (AlarmTotalHumiD[i] * this.IntervalValue);
                    DateTime fisttimeU = this.earliestTime(TriggeredHumiU);
                    DateTime fisttimeD = this.earliestTime(TriggeredHumiD);
                    this.FirstTiggeredHumiValue = this.earlierTime(fisttimeU, fisttimeD);
                    this.AlarmStatusUpHumiValue[i] = AlarmStatusHumiU[i];
                    this.AlarmStatusDownHumiValue[i] = AlarmStatusHumiD[i];
                }
            }
            else
            {
                // With sensor 2 off, FirstTiggeredHumiValue is not written, so it keeps whatever
                // value it had before this call.
                this.MaxHumiValue = maximum2;
                this.MinHumiValue = minimum2;
                this.AverageHumiValue = UnsedUpperSensor2;
            }

            //合理记录点数
            this.ReasonablePointsTemp = this.RecordsNumberRead - unavailbeRecords - OverLimitPointsTemp - LowerLimitPointsTemp;
            // Reasonable points are read rows that were neither excluded nor out of range. With
            // sensor 2 off, its excluded and out-of-range counts stay 0, so ReasonablePointsHumi
            // equals RecordsNumberRead.
            this.ReasonablePointsHumi = this.RecordsNumberRead - unavailbeRecordsHumi - OverLimitPointsHumi - LowerLimitPointsHumi;
            // Time counts the gaps between points, hence the minus one: 5 reasonable points at
            // interval 60 give 240.
            this.ReasonableTimeTempValue = (this.ReasonablePointsTemp - 1) * this.IntervalValue;
            this.ReasonableTimeHumiValue = (this.ReasonablePointsHumi - 1) * this.IntervalValue;

            //保存MARK的数据
            this.MarkRecordList = records;
            // The parameterless overload rebuilds marker text from the table rows, separately from
            // MarkRecordList, which holds the Record objects captured in the loop.
            MarkRecord = this.GetMarkStringFromDataTable();

            //还原延时上传回来的梯度值
            this.IntervalValue = lastInterval;

            // At this point IntervalValue holds the interval it had on entry again, while the
            // stored durations keep the interval used during the loop.
            return true;
        }

        /// <summary>
        /// 读取前初始化报警统计参数：【超上限/低下限，报警总次数，总持续时间】
        /// </summary>
        public void InitializeAlarmStatistics()
        {
            // Every result array is recreated at length three, including the humidity ones of
            // which only index 0 is written. A reference a caller held to an earlier array no
            // longer sees new results.
            this.AlarmEventUpTemp = new int[3];
            this.AlarmEventDownTemp = new int[3];
            this.AlarmEventUpHumi = new int[3];
            this.AlarmEventDwonHumi = new int[3];

            this.AlarmStatusUpTempValue = new int[3];
            this.AlarmStatusDownTempValue = new int[3];
            this.AlarmStatusUpHumiValue = new int[3];
            this.AlarmStatusDownHumiValue = new int[3];

            this.TotalTimeUpTempValue = new int[3];
            this.TotalTimeDownTempValue = new int[3];
            this.TotalTimeUpHumiValue = new int[3];
            this.TotalTimeDownHumiValue = new int[3];
        }

        /// <summary>
        /// Builds up to ten display strings for rows whose Mark is true, numbered from 1. Each
        /// string is the number, a colon, the formatted time, a space, then the sensor text. It
        /// also sets MarkCountAvailable to the number of strings produced, and Sensor1AlarmAviable
        /// and Sensor2AlarmAviable decide which sensors appear.
        /// </summary>
        public List<string> GetMarkStringFromDataTable()
        {
            List<string> markerstrList = new List<string>();
            int num;
            try
            {
                num = 1;
                this.MarkCountAvailable = 0;
                // ToList runs the Mark filter over every row before the first string is built. A
                // Mark cell that cannot be converted anywhere in the table therefore lands in the
                // empty catch, and the method returns an empty list with MarkCountAvailable at 0.
                foreach (DataRow row in RecordDT.Rows
                    .Cast<DataRow>()
                    .Where(s => Convert.ToBoolean(s["Mark"]))
                    .ToList())
                {
                    // The cap checks the running number, so the first ten marked rows in table
                    // order are used.
                    if (num > 10)
                    {
                        break;
                    }
                    StringBuilder markstr = new StringBuilder();
                    string valuestr = string.Empty;
                    string sensor1Text = string.Empty;
                    string sensor2Text = string.Empty;
                    DateTime value = Convert.ToDateTime(row["Time"]);
                    bool isPause = false;
                    try
                    {
                        isPause = Convert.ToBoolean(row["Pause"]);
                    }
                    catch (Exception)
                    {
                        isPause = false;
                    }
                    if (Sensor1AlarmAviable != false)
                    {
                        float temp = Convert.ToSingle(row["Value1"]);
                        // Pause takes priority over the value. The codes -1010, -1000 and -1110
                        // map to fixed translated labels. Any other number prints with the sensor
                        // unit, including -1001 to -1003, which the statistics exclude.
                        if (isPause)
                        {
                            sensor1Text = T._("暂停");
                        }
                        else if (temp == -1010f)
                        {
                            sensor1Text = T._("USB");
                        }
                        else if (temp == -1000f)
                        {
                            sensor1Text = T._("NC");
                        }
                        else if (temp == -1110f)
                        {
                            sensor1Text = T._("低电压");
                        }
                        else
                        {
                            sensor1Text = temp.ToString() + Public.Sensor1Unit;
                        }
                    }
                    // Sensor 2 has no pause label, so a paused row still shows its humidity value
                    // or code.
                    if (Sensor2AlarmAviable)
                    {
                        float value2 = Convert.ToSingle(row["Value2"]);
                        if (value2 == -1010f)
                        {
                            sensor2Text = T._("USB");
                        }
                        else if (value2 == -1000f)
                        {
                            sensor2Text = T._("NC");
                        }
                        else if (value2 == -1110f)
                        {
                            sensor2Text = T._("低电压");
                        }
                        else
                        {
                            sensor2Text = value2.ToString() + Public.Sensor2Unit;
                        }
                    }
                    // The two texts are joined with a space and trimmed, so with one sensor off no
                    // stray space remains. For example, sensor 1 text NC with sensor 2 off leaves
                    // just NC after the time.
                    valuestr = sensor1Text + " " + sensor2Text;
                    markstr.Append(num++ + ":");
                    markstr.Append(value.ToString(Default.DateTimeFormat, Default.FormatProvider) + " ");
                    markstr.Append(valuestr.Trim());
                    markerstrList.Add(markstr.ToString());
                    this.MarkCountAvailable += 1;
                }
            }
            catch (Exception)
            { }
            // Returns the entries built before any exception, never null.
            return markerstrList;
        }

        /// <summary>
        /// Uses the same formatting as the parameterless overload, but curveShowType decides which
        /// sensors are shown instead of the availability flags. 1 shows only sensor 1, 2 only
        /// sensor 2, and any other value both. The result goes to MarkRecord rather than being
        /// returned.
        /// </summary>
        public override void GetMarkStringFromDataTable(int curveShowType)
        {
            List<string> markerstrList = new List<string>();
            try
            {
                int num = 1;
                this.MarkCountAvailable = 0;
                foreach (DataRow row in RecordDT.Rows
                    .Cast<DataRow>()
                    .Where(s => Convert.ToBoolean(s["Mark"]))
                    .ToList<DataRow>())
                {
                    if (num > 10)
                    {
                        break;
                    }
                    StringBuilder markstr = new StringBuilder();
                    string valuestr = string.Empty;
                    string sensor1Text = string.Empty;
                    string sensor2Text = string.Empty;
                    DateTime value = Convert.ToDateTime(row["Time"]);
                    bool isPause = false;
                    try
                    {
                        isPause = Convert.ToBoolean(row["Pause"]);
                    }
                    catch (Exception)
                    {
                        isPause = false;
                    }
                    // Value1 is converted for every marked row even when curveShowType 2 hides it,
                    // so an unconvertible Value1 ends the loop at that row.
                    float value1 = Convert.ToSingle(row["Value1"]);
                    if (curveShowType != 2)
                    {
                        if (isPause)
                        {
                            sensor1Text = T._("暂停");
                        }
                        else if (value1 == -1010f)
                        {
                            sensor1Text = T._("USB");
                        }
                        else if (value1 == -1000f)
                        {
                            sensor1Text = T._("NC");
                        }
                        else if (value1 == -1110f)
                        {
                            sensor1Text = T._("低电压");
                        }
                        else
                        {
                            sensor1Text = value1.ToString() + Public.Sensor1Unit;
                        }
                    }
                    if (curveShowType != 1)
                    {
                        float value2 = Convert.ToSingle(row["Value2"]);
                        if (value2 == -1010f)
                        {
                            sensor2Text = T._("USB");
                        }
                        else if (value2 == -1000f)
                        {
                            sensor2Text = T._("NC");
                        }
                        else if (value2 == -1110f)
                        {
                            sensor2Text = T._("低电压");
                        }
                        else
                        {
                            sensor2Text = value2.ToString() + Public.Sensor2Unit;
                        }
                    }
                    valuestr = sensor1Text + " " + sensor2Text;
                    markstr.Append(num++ + ":");
                    markstr.Append(value.ToString(Default.DateTimeFormat, Default.FormatProvider) + " ");
                    markstr.Append(valuestr.Trim());
                    markerstrList.Add(markstr.ToString());
                    this.MarkCountAvailable += 1;
                }
            }
            catch (Exception)
            { }
            // Assigned after the catch, so MarkRecord always receives the entries built up to any
            // failure.
            this.MarkRecord = markerstrList;
        }


        /// <summary>
        /// Updates one alarm level for one out-of-band row. Totals and the delay counter grow by
        /// one per row, except for a row whose time equals the first table row's. The first-trigger
        /// time and status latch once the counted time reaches the delay, and one event is added
        /// per excursion. Which array element the caller passes for alarmCumulant and eventCounted
        /// decides whether the delay is cumulative or continuous.
        /// </summary>
        private void AlarmPar(DataTable DT, DataRow row, int alarmType, ref int alarmTotal, ref int alarmCumulant, int alarmDelay, ref int alramCount, ref bool eventCounted, ref bool firstTimeSet, ref DateTime firstTime, ref int alarmStatus)
        {
            // A row timed like row 0 adds no point, so a reading at the very first timestamp
            // neither lengthens totals nor advances the delay count.
            if ((DateTime)row["Time"] != (DateTime)DT.Rows[0]["Time"])
            {
                alarmTotal += 1;
                alarmCumulant += 1;
            }

            // At that first timestamp the delay check still runs when IsConvertCOMToUSB is true.
            // Since no point was added, it latches only if the existing count already meets the
            // threshold; with a delay of 0 and a count of 0, the first row latches at once.
            if ((DateTime)row["Time"] != (DateTime)DT.Rows[0]["Time"] || this.IsConvertCOMToUSB())
            {
                // The delay is compared against points times interval, scaled by 10. Example:
                // interval 60 and delay 30 give a threshold of 300, so the first-trigger time is
                // set on the fifth counted point (5 * 60 >= 300). firstTimeSet makes the time
                // and status latch once per level for the whole download.
                if (alarmCumulant * this.IntervalValue >= alarmDelay * 10 && !firstTimeSet)
                {
                    firstTime = (DateTime)row["Time"];
                    alarmStatus = 1;
                    firstTimeSet = true;
                }
            }

            // This counts one event per excursion. eventCounted stays true until a later sample
            // outside this band resets it in the caller, and only then can the next excursion
            // count again.
            if (!eventCounted)
            {
                alramCount += 1;
                eventCounted = true;
            }
        }

        /// <summary>
        /// 比较数组中最早的时间
        /// </summary>
        /// <param name="DTArray"></param>
        /// <returns></returns>
        private DateTime earliestTime(DateTime[] DTArray)
        {
            //存在默认值的情况，先取其中一个不为默认值的时间
            DateTime firstTime = Default.ZeroDateTime;
            // The first pass seeds with the first non-zero entry so the zero value cannot win the
            // minimum, and the second pass keeps the smallest non-zero one. Example: {zero, 10:05,
            // 09:50} seeds 10:05 and settles on 09:50. An all-zero array returns ZeroDateTime.
            for (int i = 0; i < DTArray.Length; i++)
            {
                if (DTArray[i] != Default.ZeroDateTime)
                {
                    firstTime = DTArray[i];
                    break;
                }
            }

            for (int i = 0; i < DTArray.Length; i++)
            {
                if (DTArray[i] != Default.ZeroDateTime && DTArray[i] < firstTime)
                {
                    firstTime = DTArray[i];
                }

            }
            return firstTime;
        }

        /// <summary>
        /// This returns the earlier of two times, treating ZeroDateTime as unset. It returns
        /// ZeroDateTime only when both are unset.
        /// </summary>
        private DateTime earlierTime(DateTime DT1, DateTime DT2)
        {
            DateTime result;
            // The zero checks come first so that an unset time never wins the plain comparison
            // below.
            if (DT1 == Default.ZeroDateTime && DT2 == Default.ZeroDateTime)
            {
                result = Default.ZeroDateTime;
            }
            else if (DT1 == Default.ZeroDateTime)
            {
                result = DT2;
            }
            else if (DT2 == Default.ZeroDateTime)
            {
                result = DT1;
            }
            else
            {
                if (DT1 < DT2)
                {
                    result = DT1;
                }
                else
                {
                    result = DT2;
                }
            }
            return result;
        }

        /// <summary>
        /// 通过小时和分钟生成，时区字符串
        /// </summary>
        /// <param name="hour"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public string UTC(int hour, int min)
        {
            // Hours above 12 are written as negative offsets. Hour 19 with minute 30 gives UTC
            // -05:30, because 19 - 24 = -5 and the 00 format keeps the minus sign. Hour 5 gives
            // UTC +05:00, and 12 gives +12. Minutes are always appended unsigned, which is what
            // timeZoneSectionMin reads back.
            StringBuilder utc = new StringBuilder();

            utc.Append("UTC ");
            if (hour > 12)
            {
                utc.Append((hour - 24).ToString("00"));
            }
            else
            {
                utc.Append("+" + hour.ToString("00"));
            }
            utc.Append(":");

            utc.Append(min.ToString("00"));

            return utc.ToString();
        }

        /// <summary>
        /// Reverses UTC for the hour. It reads the sign and two digits at fixed positions, so UTC
        /// must open the string, and it adds 24 to a negative result. Example: UTC -05:30 reads
        /// -05, giving -5 and then 19, which UTC turns back into -05. A string without UTC returns
        /// 0, as does one too short or unparsable, through the catch.
        /// </summary>
        public int timeZoneSectionHour(string zone)
        {
            try
            {
                if (zone.IndexOf("UTC") != -1)
                {
                    //c# 中字符串的索引规则，比如一个字符串为：UTC +05:30，那么U的索引为0，T的索引为1，C的索引为2，空格为3，+为4，0为5，5为6，：为7，3为8，0为9
                    int hour = Convert.ToInt32(zone.Substring(4, 3));
                    if (hour < 0)
                    {
                        hour += 24;
                    }

                    return hour;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int timeZoneSectionMin(string zone)
        {
            try
            {
                // Reads the two characters after the first colon, so UTC -05:30 yields 30. No
                // colon, fewer than two characters after it, or non-digits all return 0.
                if (zone.IndexOf(":") != -1)
                {
                    int colonIndex = zone.IndexOf(":");
                    return Convert.ToInt32(zone.Substring(colonIndex + 1, 2));
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 读取USB小时类型对应的小时最大值
        /// </summary>
        public override int IntervalOptionMaxHour
        {
            // Fixed at 11 for this class, independent of any instance state.
            get
            {
                return 11;
            }
        }

        /// <summary>
        /// Forwards to the base implementation unchanged. CalculateParameters writes
        /// UnsedUpperSensor1 as the average and MKT when no temperature reading is valid.
        /// </summary>
        public override float UnsedUpperSensor1 { get => base.UnsedUpperSensor1; set => base.UnsedUpperSensor1 = value; }
        public override float UnsedLowerSensor1 { get => base.UnsedLowerSensor1; set => base.UnsedLowerSensor1 = value; }
    }
}
