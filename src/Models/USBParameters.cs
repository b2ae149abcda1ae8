/*
 * Turns a device model code into a full set of capability flags, limits and ranges on the USB
 * flavour of the parameter model. Assigning ModelValue first stores the code in the base class and
 * works out a few version-dependent values from ProtocolVersion. A switch on the stored code then
 * writes one fixed profile per known code into the inherited properties. After the switch,
 * SensorType is copied from the sensor value the case chose, and IsCompatible is recomputed by
 * looking the code up in USB.ProductIds. The setter reads ProtocolVersion and FirmwareVersionValue
 * as they stand when it runs, so both must already hold the device's values before ModelValue is
 * assigned.
 */
using System;
using System.Collections.Generic;
using LanroVel.Consts;

namespace LanroVel.Models
{
    [Serializable]
    public partial class USBParameters : Parameters
    {

        /// <summary>
        /// Reading is a plain pass-through to the base property, but writing drives the whole
        /// profile. Assigning the same code twice rebuilds the same profile and hands out a new
        /// alarm-mode list each time. Assigning a code the switch does not list still updates the
        /// base value, MarkFuncAvailable, SensorType and IsCompatible. Every other capability
        /// property then keeps what an earlier assignment or the base class left in it.
        /// </summary>
        public override int ModelValue  
        {
            // No caching or translation happens here. The value read back is whatever the base
            // getter returns after the setter's first step handed the code to the base setter. The
            // switch and the ProductIds lookup read the code through the same base property.
            get
            {
                return base.ModelValue;
            }
            // Order inside the setter matters. The code is stored first, the version-dependent
            // locals and MarkFuncAvailable come next, then the per-code switch runs. The two
            // derived assignments after the switch must come last, because they read
            // SensorNumberValue and ModelValue as the switch and the base setter left them.
            set
            {
                // A new list is created on every call, so a list handed to AlarmModeTempCollection
                // by an earlier call never gains entries from a later one. Each case adds exactly
                // two entries to it before assigning it. The list is only filled when a case
                // matches. For a code with no case, the list is created and then dropped without
                // being assigned.
                List<int> tempLists = new List<int>();
                // This is stored before anything else because the switch tests base.ModelValue
                // rather than value. If the base setter were to change what it keeps, the profile
                // chosen would follow the stored code, not the raw argument.
                base.ModelValue = value;
                // The bounds widen once ProtocolVersion reaches 35, and the test includes 35
                // itself. For example, ProtocolVersion 35 or 40 gives 400 and -400, while 34 gives
                // 300 and -300. Only the cases that assign these locals take the version into
                // account. Cases that write 300 or 400 literally ignore ProtocolVersion entirely.
                float uSensorUpper  = ProtocolVersion >= 35 ? 400f  : 300f;
                float uSensorLower = ProtocolVersion >= 35 ? -400f : -300f;
                // Same test and same numbers as the pair above, so within a single call both
                // sensors always receive identical bounds in the cases that use these locals. With
                // ProtocolVersion 36, all four of UnsedUpperSensor1, UnsedLowerSensor1,
                // UnsedUpperSensor2 and UnsedLowerSensor2 end up as 400, -400, 400 and -400.
                float uSensorUpper_2 = ProtocolVersion >= 35 ? 400f : 300f;
                float uSensorLower_2 = ProtocolVersion >= 35 ? -400f : -300f;
                // Set before the switch and not touched by any case, so it depends only on
                // ProtocolVersion, whatever the model code is. The test includes 56:
                // ProtocolVersion 56 gives true and 55 gives false. Because this runs before the
                // switch, it is applied even for codes that match no case.
                MarkFuncAvailable  = ProtocolVersion >= 56;
                // There is no default branch. A code outside the listed labels skips every profile
                // assignment, leaving all capability properties at their previous values. The C#
                // compiler requires each label to be a distinct constant, so a code can match at
                // most one case. Two labels stacked on one body, as with 0x11 and 0x1011, give
                // identical profiles.
                switch (base.ModelValue)
                {
                    // Work mode 2, sensor value 1, capacity 32000, with cycling, repeated start
                    // and password allowed. This is the only case that sets PauseAllowAvailable to
                    // true. Bounds are the literal ±300 whatever the protocol version, the
                    // measuring range is 70 to -30, rear shadow is off, and this code is one of
                    // two that also set timeZoneNumber.
                    case 0x15:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = true;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        // The threshold here is strict and specific to this code.
                        // FirmwareVersionValue 18 gives 38, while 17 or less gives 24. Only this
                        // case and 0x10B assign timeZoneNumber, and 0x10B uses a different
                        // threshold. Any other code leaves timeZoneNumber at whatever value it
                        // already held.
                        timeZoneNumber = FirmwareVersionValue > 17 ? 38 : 24;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        // The list handed over here holds 0 followed by 2. Every case uses that
                        // same pair except 0x12, which adds 0 and 1. Because tempLists is local
                        // and freshly created per call, the collection assigned here belongs to
                        // this call alone.
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        // Whatever a case writes to IsCompatible is replaced once the switch ends,
                        // when IsCompatible is set from the USB.ProductIds lookup. So the true
                        // written in every case does not decide the property's final value. To
                        // change what a code reports, the ProductIds table is what counts.
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        // Literal bounds mean this code gets 300 and -300 even when
                        // ProtocolVersion is 35 or more. For instance, with ProtocolVersion 40 the
                        // locals would hold 400, but this case still writes 300. Cases 0x15
                        // through 0x1005, except the 0x11 and 0x1011 pair, use these literal ±300
                        // values.
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        // This later assignment overrides the true set earlier in the same case,
                        // so after the setter finishes DispalyTimeAvailable is false for this
                        // code. The same true-then-false sequence occurs in 0x33, 0x133, 0x2033,
                        // 0x2133, 0x1014 and 0x1114. To change the value that sticks, the later
                        // line is the one that counts.
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        // DelayTimeMaxValue takes whatever Public.GetDelayUnitsByHourDesc returns
                        // for the text "12". Only codes 0x15 through 0x1005 and 0x3005 assign it.
                        // Every other code, including all those using protocol-derived bounds,
                        // leaves DelayTimeMaxValue at the value an earlier assignment or the base
                        // class put there.
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Work mode 1 with capacity 16000; cycling, repeated start and pause are all
                    // off. This is the only case that turns CsvAllowAvilable on. Display time
                    // stays false throughout, bounds are the literal ±300, and it is the second
                    // code that sets timeZoneNumber.
                    case 0x10B:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = true;
                        // Same two outcomes as 0x15 but a lower threshold. FirmwareVersionValue 13
                        // gives 38, and 12 or less gives 24. A firmware value of 15 therefore
                        // yields 38 under this code but 24 under 0x15.
                        timeZoneNumber = FirmwareVersionValue > 12 ? 38 : 24;
                        DispalyTimeAvailable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        LightAvailable = false;
                        DispalyTimeAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Same assignments as 0x15 except that pause is off and timeZoneNumber is not
                    // touched. It shares work mode 2, capacity 32000, cycling and repeated start,
                    // literal ±300 bounds, the 70 to -30 range and the DelayTimeMaxValue
                    // assignment.
                    case 0x33:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Two-sensor counterpart of 0x33: SensorNumberValue is 0, and both
                    // Sensor2AlarmAviable and RegulateHAvailable are true. In every case here, a
                    // SensorNumberValue of 0 comes with Sensor2AlarmAviable true and 1 comes with
                    // false. RegulateHAvailable tracks Sensor2AlarmAviable everywhere except 0x41.
                    case 0x133:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Makes exactly the same assignments as 0x33, value for value, including the
                    // display-time override and the DelayTimeMaxValue call. The two codes
                    // therefore produce indistinguishable profiles except for what ModelValue and
                    // the ProductIds lookup report.
                    case 0x2033:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Makes the same assignments as 0x133: sensor value 0, second-sensor alarm and
                    // RegulateHAvailable on, capacity 32000, literal ±300 bounds and range 70 to
                    // -30. Only the stored code and the ProductIds result can tell the two apart.
                    case 0x2133:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Like 0x33 but with work mode 1, and with cycling and repeated start both
                    // off. Capacity stays at 32000, unlike the other work-mode-1 codes in the 0x11
                    // to 0x1005 group, which all use 16000. Display time is false in both of its
                    // assignments.
                    case 0x37:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Same assignments as 0x33: work mode 2, sensor value 1, capacity 32000,
                    // cycling and repeated start on, pause off, literal ±300 bounds, range 70 to
                    // -30, and the DelayTimeMaxValue call.
                    case 0x1014:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Same assignments as 0x133, giving the two-sensor profile with
                    // RegulateHAvailable on, capacity 32000 and literal ±300 bounds.
                    case 0x1114:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = true;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Both labels run this one body, so 0x11 and 0x1011 always receive identical
                    // profiles. Work mode 1, capacity 16000, cycling and repeated start off. Rear
                    // and front shadow are both on, and the bounds are the literal ±400, the only
                    // code in the 0x11 to 0x1005 group with ±400 rather than ±300.
                    case 0x11:
                    case 0x1011:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        // FrontShadowAvailable is assigned only here and in case 1. Every other
                        // code leaves it holding its previous value. Switching an object from 0x11
                        // to 0x13, for example, keeps front shadow true.
                        FrontShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // This is the only case with DeviceWorkMode 0, and the only one whose
                    // alarm-mode list differs. Apart from those two points it matches 0x13:
                    // capacity 16000, cycling, repeated start and pause off, literal ±300 bounds
                    // and range 70 to -30.
                    case 0x12:
                        DeviceWorkMode = 0;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = false;
                        tempLists.Add(0);
                        // Here the list becomes 0 then 1. Every other case adds 0 then 2, so
                        // AlarmModeTempCollection for this code lacks the 2 that every other code
                        // offers.
                        tempLists.Add(1);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Work mode 1, sensor value 1, capacity 16000, with cycling, repeated start
                    // and pause all off. Rear shadow is off and the bounds are the literal ±300.
                    // It differs from 0x37 only in capacity, which is 16000 here against 32000.
                    case 0x13:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        DispalyTimeAvailable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Same effective profile as 0x13. The only difference is that
                    // DispalyTimeAvailable is assigned once, as false, rather than twice. This is
                    // the last code in the group that uses literal ±300 bounds and calls
                    // GetDelayUnitsByHourDesc.
                    case 0x1005:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 300;
                        UnsedLowerSensor1 = -300;
                        UnsedUpperSensor2 = 300;
                        UnsedLowerSensor2 = -300;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // First case here to take its bounds from the ProtocolVersion-dependent
                    // locals, and it has rear shadow on. It does not assign DelayTimeMaxValue or
                    // timeZoneNumber. Otherwise it is work mode 1 with capacity 16000 and cycling,
                    // repeated start and pause off.
                    case 0x3006:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        // With ProtocolVersion 35 or more, these four lines write 400, -400, 400
                        // and -400; below 35 they write 300, -300, 300 and -300. Every case that
                        // uses these locals follows the same rule.
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        // Leaving without a DelayTimeMaxValue assignment means the property keeps
                        // its prior value. If the same object was set to 0x15 and then to 0x3006,
                        // DelayTimeMaxValue still holds what GetDelayUnitsByHourDesc returned for
                        // "12" under 0x15.
                        break;
                    // Like 0x3006 but with cycling allowed and a measuring range of 150 to -95.
                    // Only this code and 0x4408 use that range pair. Bounds follow
                    // ProtocolVersion, and repeated start stays off.
                    case 0x3406:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -95.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Work mode 2 with capacity 16000, cycling on and repeated start off. Rear
                    // shadow is on, bounds follow ProtocolVersion, and the range is 70 to -30.
                    case 0x3008:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Same assignments as 0x3008: work mode 2, capacity 16000, cycling on,
                    // repeated start off, rear shadow on, protocol-derived bounds and range 70 to
                    // -30.
                    case 0x4308:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // As 0x3008 but with repeated start on. This combination of work mode 2,
                    // capacity 16000, cycling and repeated start, rear shadow and protocol-derived
                    // bounds is the base for 0x4108, 0x4708, 0x4208, 0x3308, 0x4408, 0x4508 and
                    // 0x4608, which differ from it in range, sensors or name setting.
                    case 0x4008:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // 0x4008's profile with the measuring range widened to 85 to -40. All other
                    // flags, the capacity of 16000 and the protocol-derived bounds are unchanged.
                    case 0x4108:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Same assignments as 0x4108, including the 85 to -40 range and the
                    // protocol-derived bounds.
                    case 0x4708:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor counterpart of 0x4008: SensorNumberValue 0, with
                    // Sensor2AlarmAviable and RegulateHAvailable on. Capacity 16000, range 70 to
                    // -30 and protocol-derived bounds are kept.
                    case 0x4208:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Unusual in having cycling off but repeated start on. It uses capacity 32000
                    // and rear shadow off. It is the one code with protocol-derived bounds that
                    // also calls GetDelayUnitsByHourDesc and whose SensorSetAvailable depends on
                    // firmware.
                    case 0x3005:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        // The strict threshold means FirmwareVersionValue 11 gives true and 10
                        // gives false. For any other code, SensorSetAvailable is a fixed value:
                        // true only for Number.MODEL_TEMPERATURE and false everywhere else.
                        SensorSetAvailable = FirmwareVersionValue > 10;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        // Left true as the final value. Only this code and
                        // Number.MODEL_TEMPERATURE finish with DispalyTimeAvailable true. Every
                        // other case ends with a false assignment, even those that set it true
                        // first.
                        DispalyTimeAvailable = true;
                        LightAvailable = false;
                        DelayTimeMaxValue = Public.GetDelayUnitsByHourDesc("12");
                        break;
                    // Work mode 1, capacity 16000, cycling on, with PDF language off and
                    // illumination on. The range is 85 to -40, bounds follow ProtocolVersion, and
                    // front shadow depends on firmware. It is one of only two cases that assign
                    // FrontShadowAvailable at all.
                    case 1:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        // This comparison includes the threshold, unlike the strict tests used
                        // elsewhere. FirmwareVersionValue 15 gives true and 14 gives false.
                        FrontShadowAvailable =FirmwareVersionValue >= 15;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        // IlluminationAviable is true only for codes 1, 0x101 and 0x201. Those
                        // three, together with 0x40, 0x41 and 0x50, are also the only codes with
                        // PdfLanguageAvailable false.
                        IlluminationAviable = true;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor relative of case 1: sensor value 0, with second-sensor alarm and
                    // RegulateHAvailable on, and illumination on. The range narrows to 70 to -30,
                    // and it does not touch FrontShadowAvailable.
                    case 0x101:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = true;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // One-sensor counterpart of 0x101, with the same range of 70 to -30. It keeps
                    // illumination on and PDF language off, leaves FrontShadowAvailable unchanged,
                    // and takes its bounds from ProtocolVersion.
                    case 0x201:
                        DeviceWorkMode = 1;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = true;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Work mode 2 with repeated start on and the 150 to -95 range it shares only
                    // with 0x3406. Capacity is 16000 and bounds follow ProtocolVersion.
                    case 0x4408:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -95.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor profile with range 85 to -40 and capacity 16000. Its one-sensor
                    // relative with the same range is 0x4108.
                    case 0x4508:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Capacity 32000 with the literal ±400 bounds, so ProtocolVersion has no
                    // effect on its limits. Work mode 2, cycling and repeated start on, rear
                    // shadow on, range 70 to -30.
                    case 0xB0A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // 0xB0A0's profile with the range 85 to -40, keeping the literal ±400 bounds.
                    case 0xB3A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Same flags and 85 to -40 range as 0xB3A0, but the bounds come from the
                    // ProtocolVersion-dependent locals. So with ProtocolVersion below 35 this code
                    // gets ±300 where 0xB3A0 gets ±400.
                    case 0xB7A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor counterpart of 0xB0A0: sensor value 0, with second-sensor alarm
                    // and RegulateHAvailable on, range 70 to -30 and literal ±400 bounds.
                    case 0xB1A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor counterpart of 0xB3A0, with range 85 to -40 and literal ±400
                    // bounds.
                    case 0xB4A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // The label is a named constant from LanroVel.Consts, and the compiler
                    // requires it to differ from every other label here. Its profile is the most
                    // permissive. It is the only code with capacity 100000, password off,
                    // SensorSetAvailable always on, and tone interval, interval shortening and
                    // light enabled.
                    case Number.MODEL_TEMPERATURE:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 100000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = false;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = false;
                        SensorSetAvailable = true;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        // Key tone and alarm tone are on here and for 0x40 and 0x41. Alarm tone
                        // interval, interval shortening and light are on only for this code.
                        KeyToneAllowAvailable = true;
                        AlarmToneAllowAvailable = true;
                        AlarmToneInervalAvailable = true;
                        IntervalShortenedAvailable = true;
                        DispalyTimeAvailable = true;
                        LightAvailable = true;
                        break;
                    // 0x4008's profile with DeviceNameSetAvailable switched on. It is the only
                    // code with capacity 16000 and protocol-derived bounds that enables name
                    // setting.
                    case 0x3308:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Capacity 32000 with a measuring range of 150 to -85 and literal ±400 bounds.
                    // Only this code and 0xC5A1 use that range pair.
                    case 0xB5A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -85.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // 0xB0A0's profile with DeviceNameSetAvailable on. The 0xC_A1 codes here all
                    // pair name setting with literal ±400 bounds and capacity 32000.
                    case 0xC0A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor form of 0xC0A1, with range 70 to -30, name setting on and literal
                    // ±400 bounds.
                    case 0xC1A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // One-sensor profile with range 85 to -40, name setting on and literal ±400
                    // bounds, matching 0xB3A0 apart from name setting.
                    case 0xC3A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor form of 0xC3A1, with range 85 to -40, name setting on and literal
                    // ±400 bounds.
                    case 0xC4A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Widest range in the switch, 150 to -196, with capacity 32000 and literal
                    // ±400 bounds. 0x4608, 0xC6A1 and 0xB026 share this range.
                    case 0xB6A0:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -196.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Same 150 to -196 range as 0xB6A0, but with capacity 16000 and bounds taken
                    // from ProtocolVersion.
                    case 0x4608:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -196.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // 0xB5A0's profile, with range 150 to -85, plus DeviceNameSetAvailable on.
                    case 0xC5A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -85.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // 0xB6A0's profile, with range 150 to -196, plus DeviceNameSetAvailable on.
                    case 0xC6A1:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -196.0f;
                        UnsedUpperSensor1 = 400;
                        UnsedLowerSensor1 = -400;
                        UnsedUpperSensor2 = 400;
                        UnsedLowerSensor2 = -400;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Range 60 to -30, which only 0x40, 0x41 and 0x50 use. Cycling, repeated start
                    // and PDF language are off. Key tone and alarm tone are on, while tone
                    // interval and interval shortening stay off.
                    case 0x40:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 60.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = true;
                        AlarmToneAllowAvailable = true;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor form of 0x40. It is the only case where Sensor2AlarmAviable is
                    // true while RegulateHAvailable is false.
                    case 0x41:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 16000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 60.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = true;
                        AlarmToneAllowAvailable = true;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Capacity 32000 with protocol-derived bounds, range 85 to -40, cycling and
                    // repeated start on, and rear shadow on.
                    case 0x42:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Two-sensor form of 0x42, with the same capacity, range and protocol-derived
                    // bounds.
                    case 0x43:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Like 0x40 but with capacity 32000 and both tones off. The range of 60 to
                    // -30, the absence of cycling and PDF language, and the protocol-derived
                    // bounds are shared with 0x40.
                    case 0x50:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = false;
                        RepeatedlyStartAvaiable = false;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = false;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 60.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                    // Work mode 2, capacity 32000, range 70 to -30, protocol-derived bounds. It is
                    // the first of the 0xB01x and 0xB02x codes that also gate LEDFlashingAvailable
                    // on the protocol version.
                    case 0xB010:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        // The test includes 53: ProtocolVersion 53 gives true and 52 gives false.
                        // Only 0xB010 through 0xB025 assign this. 0xB026 and every other code
                        // leave LEDFlashingAvailable at its previous value.
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Two-sensor form of 0xB010, with the same range, capacity, protocol-derived
                    // bounds and protocol-gated LED flashing.
                    case 0xB011:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // 0xB010's profile with the range widened to 85 to -40.
                    case 0xB012:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Two-sensor form of 0xB012, with range 85 to -40 and the same LED flashing
                    // test.
                    case 0xB013:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Same assignments as 0xB010, including range 70 to -30 and the
                    // ProtocolVersion 53 test for LED flashing.
                    case 0xB022:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Same assignments as 0xB011: two sensors, range 70 to -30, LED flashing gated
                    // on protocol version.
                    case 0xB023:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 70.0f;
                        MeasureRangeTempLowerC = -30.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Same assignments as 0xB012: one sensor, range 85 to -40, LED flashing gated
                    // on protocol version.
                    case 0xB024:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Same assignments as 0xB013: two sensors, range 85 to -40, LED flashing gated
                    // on protocol version.
                    case 0xB025:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 0;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = true;
                        RegulateHAvailable = true;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 85.0f;
                        MeasureRangeTempLowerC = -40.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = false;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        LEDFlashingAvailable = ProtocolVersion >= 53;
                        break;
                    // Range 150 to -196 with protocol-derived bounds and name setting on. Unlike
                    // its neighbours from 0xB010 to 0xB025, it does not assign
                    // LEDFlashingAvailable.
                    case 0xB026:
                        DeviceWorkMode = 2;
                        SensorNumberValue = 1;
                        DevicerCapacityMax = 32000;
                        AllowCycleAvailable = true;
                        RepeatedlyStartAvaiable = true;
                        PauseAllowAvailable = false;
                        PasswordAllowAvailable = true;
                        CsvAllowAvilable = false;
                        tempLists.Add(0);
                        tempLists.Add(2);
                        AlarmModeTempCollection = tempLists;
                        Sensor2AlarmAviable = false;
                        RegulateHAvailable = false;
                        PdfLanguageAvailable = true;
                        IsCompatible = true;
                        RearShadowAvailable = true;
                        SensorSetAvailable = false;
                        MeasureRangeTempUpperC = 150.0f;
                        MeasureRangeTempLowerC = -196.0f;
                        UnsedUpperSensor1 = uSensorUpper;
                        UnsedLowerSensor1 = uSensorLower;
                        UnsedUpperSensor2 = uSensorUpper_2;
                        UnsedLowerSensor2 = uSensorLower_2;

                        IlluminationAviable = false;
                        DeviceNameSetAvailable = true;
                        KeyToneAllowAvailable = false;
                        AlarmToneAllowAvailable = false;
                        AlarmToneInervalAvailable = false;
                        IntervalShortenedAvailable = false;
                        DispalyTimeAvailable = false;
                        LightAvailable = false;
                        break;
                }
                // Runs after the switch so it picks up the sensor value the matched case chose.
                // For an unmatched code, it copies whatever SensorNumberValue already held.
                SensorType = SensorNumberValue;
                // The cast keeps the low 16 bits of ModelValue in C#'s default unchecked context.
                // For example, 0x1B0A0 would be looked up as 0xB0A0. Every literal label in the
                // switch fits in 16 bits, so those codes are looked up unchanged. The result
                // replaces any IsCompatible value written by a case, so IsCompatible ends true
                // exactly when USB.ProductIds holds the code.
                IsCompatible = USB.ProductIds.ContainsKey((ushort)ModelValue);
            }
        }
    }
}
