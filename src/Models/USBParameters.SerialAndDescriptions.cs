/*
 * Checks a proposed serial number against the format of the current device model, and turns this
 * parameter set's raw values into display strings and option lists. SetSerialNum switches on
 * ModelValue and applies a length, prefix and digit or range test for that model. Many families
 * hand the rest of the check to checkSerial, and SerialNum is written only after every check
 * passes. The alarm-time, alarm-state and reasonable-time getters write their formatted text into
 * the base class's description properties and arrays before returning them, so those base arrays
 * must be sized to match. Several outputs depend on state read at call time: ModelValue,
 * FirmwareVersionValue, Sensor2AlarmAviable and Template.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LanroVel.Consts;

namespace LanroVel.Models
{
    /// <summary>
    /// USB录温仪参数设置模型
    /// </summary>
    public partial class USBParameters : Parameters
    {
         #region 属性初始化
        /// <summary>
        /// Formats each entry of TotalTimeUpTempValue with Public.TimeToString(…, false) and stores
        /// it into the array the base property returns, then reads the base property again to
        /// return it. The base array needs at least as many slots as TotalTimeUpTempValue, or the
        /// assignment throws IndexOutOfRangeException. Slots past that length keep whatever they
        /// held. An empty value array leaves the base array as it was.
        /// </summary>
        public override string[] TotalTimeUpTempDesc
        {
            get
            {
                // The loop bound comes from the value array, not the description array, so the
                // value array sets how many entries are refreshed.
                for (int i = 0; i < TotalTimeUpTempValue.Length; i++)
                {
                    base.TotalTimeUpTempDesc[i] = Public.TimeToString(TotalTimeUpTempValue[i], false);
                }
                return base.TotalTimeUpTempDesc;
            }
        }

        /// <summary>
        /// Same formatting as TotalTimeUpTempDesc, applied to TotalTimeDownTempValue, with the same
        /// length rule for the base description array.
        /// </summary>
        public override string[] TotalTimeDownTempDesc
        {
            get
            {
                for (int i = 0; i < TotalTimeDownTempValue.Length; i++)
                {
                    base.TotalTimeDownTempDesc[i] = Public.TimeToString(TotalTimeDownTempValue[i], false);
                }
                return base.TotalTimeDownTempDesc;
            }
        }

        /// <summary>
        /// Formats the upper-humidity totals like the temperature totals, with one exception. For
        /// Number.MODEL_TEMPERATURE devices with FirmwareVersionValue 13 or lower ("V1.3" under
        /// FirmwareVersionDesc), an entry whose alarm status is 0 is shown as a zero duration,
        /// whatever the stored total is. AlarmStatusUpHumiValue is indexed by the same i, so it
        /// must be at least as long as TotalTimeUpHumiValue.
        /// </summary>
        public override string[] TotalTimeUpHumiDesc
        {
            get
            {
                for (int i = 0; i < TotalTimeUpHumiValue.Length; i++)
                {
                    // Both conditions are re-read on each pass. Firmware 14 ("V1.4") or any other
                    // model always takes the plain branch.
                    if (base.ModelValue == Number.MODEL_TEMPERATURE && base.FirmwareVersionValue <= 13)
                    {
                        // Only a status of exactly 0 forces the zero time. Any non-zero status,
                        // not just 1, shows the stored total.
                        if (AlarmStatusUpHumiValue[i] == 0)
                        {
                            base.TotalTimeUpHumiDesc[i] = Public.TimeToString(0, false);
                        }
                        else
                        {
                            base.TotalTimeUpHumiDesc[i] = Public.TimeToString(TotalTimeUpHumiValue[i], false);
                        }
                    }
                    else
                    {
                        base.TotalTimeUpHumiDesc[i] = Public.TimeToString(TotalTimeUpHumiValue[i], false);
                    }
                }
                return base.TotalTimeUpHumiDesc;
            }
        }

        /// <summary>
        /// Mirror of TotalTimeUpHumiDesc for the lower humidity limit, keyed on
        /// AlarmStatusDownHumiValue, with the same model and firmware gate and the same length
        /// requirements.
        /// </summary>
        public override string[] TotalTimeDownHumiDesc
        {
            get
            {
                for (int i = 0; i < TotalTimeDownHumiValue.Length; i++)
                {
                    // For example, a Number.MODEL_TEMPERATURE device at firmware 13 with status 0
                    // and a stored total of 3600 shows Public.TimeToString(0, false), not the
                    // 3600.
                    if (base.ModelValue == Number.MODEL_TEMPERATURE && base.FirmwareVersionValue <= 13)
                    {
                        if (AlarmStatusDownHumiValue[i] == 0)
                        {
                            base.TotalTimeDownHumiDesc[i] = Public.TimeToString(0, false);
                        }
                        else
                        {
                            base.TotalTimeDownHumiDesc[i] = Public.TimeToString(TotalTimeDownHumiValue[i], false);
                        }
                    }
                    else
                    {
                        base.TotalTimeDownHumiDesc[i] = Public.TimeToString(TotalTimeDownHumiValue[i], false);
                    }
                }
                return base.TotalTimeDownHumiDesc;
            }
        }

        /// <summary>
        /// Treats FirmwareVersionValue as tenths. The value 13 becomes "V1.3" and 105 becomes
        /// "V10.5".
        /// </summary>
        public override string FirmwareVersionDesc
        {
            get
            {
                // The "0.0" format always prints exactly one decimal, using the current culture's
                // decimal separator, so some cultures render "V1,3".
                return "V" + (FirmwareVersionValue / 10.0).ToString("0.0");
            }
        }

        /// <summary>
        /// Forwards both ways to the base property. SetSerialNum stores an accepted serial through
        /// this setter.
        /// </summary>
        public override string SerialNum 
        {
            get
            {
                return base.SerialNum;
            }
            set
            {               
                base.SerialNum = value;
            }
        }

        /// <summary>
        /// Validates serial against the rules chosen by the current ModelValue. Only when every
        /// check passes does it store the serial in SerialNum and return true; any failed check
        /// returns false and leaves SerialNum as it was. ModelValue must already be set, because an
        /// unlisted model falls to the default branch and is rejected. Every listed model except 55
        /// first requires exactly twelve characters, so a null serial throws at that length check
        /// for those models.
        /// </summary>
        public override bool SetSerialNum(string serial)
        {
            // Parse target for both the per-character digit checks and the trailing number. The
            // value left by the digit loop is overwritten by the final TryParse.
            int testInt = 0;
            // Upper bound of the numeric tail for most families that test a range. Model 267
            // lowers it to 9999 before its own test.
            int maxSerialNumber = 99999;
            // Receives single-character parses where only success matters and the parsed digit is
            // never read.
            int digit = 0;
            // Most families read the numeric tail from index 7 to the end. With the
            // twelve-character length enforced first, that tail is always the five characters at
            // indices 7 to 11.
            switch (base.ModelValue)
            {
                // Prefix TMM. The loop then requires digits at indices 3 to 9 (j runs to Length -
                // 3), and the tail at indices 7 to 11 must parse to 1..99999. Example:
                // TMM000012345 passes with tail 12345, while TMM000000000 has tail 0 and fails.
                case 21:
                    if (!(serial.Length == 12))
                        return false;
                    if (serial.Substring(0, 3) != "TMM")
                        return false;
                    // The loop stops at index 9, so indices 10 and 11 are covered only by the tail
                    // parse below.
                    for (int j = 3; j <= serial.Length - 3; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out testInt))
                        {
                            return false;
                        }
                    }                    
                    // A failed parse sets testInt to 0, which the range test below rejects, so a
                    // non-numeric tail returns false instead of throwing.
                    int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                    if (testInt < 1 || testInt > maxSerialNumber)
                    {
                        return false;
                    }
                    break;
                // Prefix S1. The loop requires digits at indices 2 to 10 (j runs to Length - 2),
                // and the tail must be 1..9999 rather than 99999. Example: S10000001234 has tail
                // 01234 = 1234 and passes; S10000012345 has tail 12345 and fails.
                case 267:
                    if (!(serial.Length == 12))
                        return false;
                    if (serial.Substring(0, 2) != "S1")
                        return false;
                    for (int j = 2; j <= serial.Length - 2; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out testInt))
                        {
                            return false;
                        }
                    }
                    int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                    // Set only after the digit loop and only in this case. The variable is local,
                    // so every call starts again from 99999.
                    maxSerialNumber = 9999;
                    if (testInt < 1 || testInt > maxSerialNumber)
                    {
                        return false;
                    }
                    break;
                // Prefix EL and digits at all ten positions 2 to 11, with no range test, so
                // EL0000000000 is accepted.
                case 51:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }                    
                    if (serial.Substring(0, 2) != "EL")
                    {
                        return false;
                    }
                    // Loop bounds here are fixed indices rather than derived from Length; this is
                    // sound because the length check above has already pinned the string to twelve
                    // characters.
                    for (int j = 2; j <= 11; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out digit))
                        {
                            return false;
                        }
                    }                    
                    break;
                // Same rule as model 51: EL followed by ten digits, with no numeric range.
                case 307:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }                    
                    if (serial.Substring(0, 2) != "EL")
                    {
                        return false;
                    }
                    for (int j = 2; j <= 11; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out digit))
                        {
                            return false;
                        }
                    }
                    break;
                // Prefix M03 followed by nine digits at indices 3 to 11. Any digit string passes,
                // including all zeros.
                case 8243:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }                    
                    if (serial.Substring(0, 3) != "M03")
                    {
                        return false;
                    }
                    for (int j = 3; j <= 11; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out digit))
                        {
                            return false;
                        }
                    }
                    break;
                // Same shape as model 8243 with prefix M04: nine digits after the prefix and no
                // range test.
                case 8499:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }                    
                    if (serial.Substring(0, 3) != "M04")
                    {
                        return false;
                    }
                    for (int j = 3; j <= 11; j++)
                    {
                        if (!int.TryParse(serial.Substring(j, 1), out digit))
                        {
                            return false;
                        }
                    }
                    break;
                // Model 55 accepts the string without examining it. Even an empty or null value
                // goes on to the SerialNum assignment, and the method returns true.
                case 55:
                    break;
                // Prefix TM1, with the same digit and range rule as model 21: digits at indices 3
                // to 9 and a tail of 1..99999. Any other prefix takes the else branch and returns
                // false.
                case 4116:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "TM1")
                    {
                        int parsedDigit = 0;
                        // As in model 21, the loop bound is Length - 3, so it checks indices 3 to
                        // 9 and leaves the last two characters to the tail parse.
                        for (int j = 3; j <= serial.Length - 3; j++)
                        {
                            if (!int.TryParse(serial.Substring(j, 1), out parsedDigit))
                            {
                                return false;
                            }
                        }
                        int serialNumber = 0;
                        // This branch parses into its own local rather than testInt, but the rule
                        // is identical: a failed parse gives 0 and fails the bound check.
                        int.TryParse(serial.Substring(7, serial.Length - 7), out serialNumber);
                        if (serialNumber < 1 || serialNumber > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix HM1, with the same digit loop and 1..99999 tail rule as models 21 and
                // 4116.
                case 4372:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "HM1")
                    {
                        for (int j = 3; j <= serial.Length - 3; j++)
                        {
                            int parsedDigit = 0;
                            if (!int.TryParse(serial.Substring(j, 1), out parsedDigit))
                            {
                                return false;
                            }
                        }
                        // Parses the tail once, after the loop; the loop's own local is declared
                        // inside each iteration and is never read.
                        int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                        if (testInt < 1 || testInt > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EFL and the tail range only. Indices 3 to 6 are not examined, so
                // EFLabcd00001 is accepted with tail 00001 = 1.
                case 17:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "EFL")
                    {                       
                        // Same tail rule as elsewhere: indices 7 to 11 must parse to 1..99999, and
                        // a failed parse leaves testInt at 0.
                        int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                        if (testInt < 1 || testInt > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EFM, with the same prefix-plus-tail rule as model 17 and no check on
                // indices 3 to 6.
                case 4113:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "EFM")
                    {
                        int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                        if (testInt < 1 || testInt > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EF1, using the prefix-plus-tail rule of model 17.
                case 18:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "EF1")
                    {
                        int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                        if (testInt < 1 || testInt > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EF2, using the prefix-plus-tail rule of model 17.
                case 19:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Substring(0, 3) == "EF2")
                    {
                        int.TryParse(serial.Substring(7, serial.Length - 7), out testInt);
                        if (testInt < 1 || testInt > maxSerialNumber)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Only a two-character prefix, TM, is compared; checkSerial does the rest.
                // Example: TM0001012345 passes, because index 5 is '1' and the tail 12345 is in
                // range.
                case 4101:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    // The prefix is tested on the trimmed string, but checkSerial then rejects any
                    // serial whose trimmed form differs, so surrounding white space still fails
                    // overall.
                    if (serial.Trim().Substring(0, 2) == "TM")
                    {
                        // checkSerial runs only after both the length and the prefix have matched,
                        // which is what lets it index positions 5 and 7 to 11 without bounds
                        // checks.
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // From here on, most families take this shape: exact length 12, a three-character
                // prefix compared on the trimmed string, then checkSerial. Only the prefix changes
                // from case to case.
                case 12293:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EFI")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EF3 with the shared checkSerial rules.
                case 12294:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EF3")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EMX with the shared checkSerial rules.
                case 13318:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMX")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EM2. Model 17160 below accepts the same prefix; ModelValue, not the
                // prefix, decides which case runs.
                case 16392:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EM2")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 12296:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EF4")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Accepts the same EM2 prefix as model 16392, so the two models share one serial
                // format.
                case 17160:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EM2")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EM6 with the shared checkSerial rules.
                case 16648:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EM6")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 18184:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMW")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 16904:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EM5")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Model 1 accepts two shapes: EML with the checkSerial rules, or a trimmed string
                // starting with MMT5. The MMT5 branch does no further check, so any
                // twelve-character string with that start is stored as given.
                case 1:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EML")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else if (serial.Trim().Substring(0, 4) == "MMT5")
                    {
                       // Doing nothing
                    }
                    else
                    {
                        // Neither EML nor MMT5 matched, so the serial is rejected.
                        return false;
                    }
                    break;
                case 257:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMN")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 513:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMM")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 17416:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMO")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 17672:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMQ")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // The CM-prefixed families that follow each use their own letter or digit after CM
                // and the shared checkSerial rules.
                case 45216:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM1")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45984:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM3")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 47008:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMK")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45472:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM2")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 46240:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM4")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Number.MODEL_TEMPERATURE is used as a case label, so it must be a constant, and
                // its value differs from every other label in this switch. Its serials use prefix
                // CMA. The same constant also gates the humidity-time rule and the gel-bottle
                // sensor option elsewhere in this class.
                case Number.MODEL_TEMPERATURE:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMA")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Prefix EF8 with the shared checkSerial rules.
                case 13064:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EF8")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 46496:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM5")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 49313:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM6")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 49569:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM7")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 50081:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM8")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 50337:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CM9")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 46752:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMB")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 17928:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EMR")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 50593:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CME")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 50849:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMD")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Models 64 to 67 map to EF5, EF7, CMH and CMI in turn, each followed by
                // checkSerial.
                case 64:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EF5")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 65:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EF7")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 66:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMH")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 67:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMI")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 80:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EFE")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // The consecutive models 45072 to 45075 map to CML, CMM, CMN and CMO, all with
                // checkSerial.
                case 45072:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CML")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45073:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMM")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45074:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMN")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45075:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "CMO")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // The consecutive models 45090 to 45094 map to EB1 through EB5, all with
                // checkSerial.
                case 45090:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EB1")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45091:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EB2")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45092:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EB3")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45093:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EB4")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 45094:
                    if (!(serial.Length == 12))
                    {
                        return false;
                    }
                    if (serial.Trim().Substring(0, 3) == "EB5")
                    {
                        if (!checkSerial(serial))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Any model not listed is rejected without examining the serial, so a null serial
                // returns false here rather than throwing.
                default:
                    {
                        return false;
                    }
            }
            // Reached only through a case's break, which means the chosen case's checks have all
            // passed. The assignment goes through the overriding SerialNum setter.
            SerialNum = serial;
            return true;
        }

        /// <summary>
        /// Shared tail rules for the families that call it, run after SetSerialNum has confirmed
        /// twelve characters and the prefix. Index 5 must be a digit 1 to 9 or a letter A to C, the
        /// string must have no surrounding white space, and indices 7 to 11 must parse to 1..99999.
        /// Indices 3, 4 and 6 are not examined. Example: EFI00A012345 passes, while EFI000012345
        /// fails because index 5 is '0'.
        /// </summary>
        private bool checkSerial(string serial)
        {
            // Only the first byte of that character's encoding under Encoding.Default is compared.
            int charCode = System.Text.Encoding.Default.GetBytes(serial.Substring(5, 1))[0];
            // Upper bound for the five-character tail. The lower bound is 1, so a tail of 00000
            // fails.
            int imax = 99999; 
            // 49 to 57 and 65 to 67 are the ASCII codes of '1' to '9' and 'A' to 'C'; '0' (48) and
            // 'D' (68) fall just outside and are rejected.
            if (((charCode < 49) || (charCode > 57)) && ((charCode < 65) || (charCode > 67)))
            {
                return false;
            }
            else
            {
                int serialNumber = 0;
                // int.TryParse leaves serialNumber at 0 when the text is not a number, so a
                // non-numeric tail fails the range test below instead of throwing. A leading sign is
                // accepted, so "+0042" reads as 42 and passes; a serial with surrounding spaces
                // is shorter than the family's twelve characters and fails.
                if (serial.Trim() != serial)
                {
                    // Runs before the tail parse. Here a padded serial that got past a caller's
                    // trimmed prefix test is turned away.
                    return false;
                }
                int.TryParse(serial.Substring(7, serial.Length - 7), out serialNumber);
                if (serialNumber < 1 || serialNumber > imax)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Joins two parts of DelayTimeMaxValue with a dot: the quotient by 360, then the remainder
        /// divided by 6. With integer arithmetic, 1000 gives 2 and 280 / 6 = 46, so "2.46". The
        /// second part is not zero-padded, so 390 gives 1 and 30 / 6 = 5, shown as "1.5".
        /// </summary>
        public string DelayTimeMaxValueDSC
        {
            get
            {
                string left = "0";
                string right = "0";

                // The placeholder "0" values above are always overwritten here, so they are never
                // returned.
                left = (DelayTimeMaxValue / 360).ToString();
                // Only the remainder after whole multiples of 360 is divided by 6, so the second
                // part ranges from 0 to 59.
                right = (DelayTimeMaxValue % 360 / 6).ToString();

                return left + "." + right;
            }
        }

        public override int SensorTempUnitVAL
        {
            get
            {
                return base.SensorTempUnitVAL;
            }
            // Order matters here. The shared label Public.Sensor1Unit and the stored unit are both
            // updated before ModifyParameterRang runs, so that call sees the new unit.
            set
            {
                // A value of 1 gives °F and any other value gives °C. Because the label is set
                // through the Public type rather than this instance, the change applies to every
                // reader of Public.Sensor1Unit.
                Public.Sensor1Unit = (value == 1) ? "°F" : "°C";
                base.SensorTempUnitVAL = value;
                // Runs on every assignment, even when the value is unchanged.
                ModifyParameterRang();
            }
        }

        /// <summary>
        /// Derived from this instance's stored unit rather than from the shared Public.Sensor1Unit,
        /// so it reflects this object even if another instance changed the shared label.
        /// </summary>
        public override string Sensor1TempUnitDesc
        {
            get
            {
                return base.SensorTempUnitVAL == 1 ? "°F" : "°C";
            }
        }

        /// <summary>
        /// 记录仪的时区
        /// </summary>
        public override List<string> TimeZoneCollection
        {
            // Builds a new list on every read. With timeZoneNumber equal to 24 it holds 24
            // whole-hour offsets. Any other value gives 38 entries: the same 24 followed by 14
            // offsets with half- or three-quarter-hour parts.
            get
            {
                List<string> timeZones = new List<string>();
                // Both branches begin with the same 24 entries in the same order: +00:00 up to
                // +12:00 at indexes 0 to 12, then -11:00 up to -01:00 at indexes 13 to 23. An
                // index below 24 therefore names the same offset in either list.
                if (timeZoneNumber == 24)
                {
                    timeZones.Add("UTC +00:00");
                    timeZones.Add("UTC +01:00");
                    timeZones.Add("UTC +02:00");
                    timeZones.Add("UTC +03:00");
                    timeZones.Add("UTC +04:00");
                    timeZones.Add("UTC +05:00");
                    timeZones.Add("UTC +06:00");
                    timeZones.Add("UTC +07:00");
                    timeZones.Add("UTC +08:00");
                    timeZones.Add("UTC +09:00");
                    timeZones.Add("UTC +10:00");
                    timeZones.Add("UTC +11:00");
                    timeZones.Add("UTC +12:00");
                    timeZones.Add("UTC -11:00");
                    timeZones.Add("UTC -10:00");
                    timeZones.Add("UTC -09:00");
                    timeZones.Add("UTC -08:00");
                    timeZones.Add("UTC -07:00");
                    timeZones.Add("UTC -06:00");
                    timeZones.Add("UTC -05:00");
                    timeZones.Add("UTC -04:00");
                    timeZones.Add("UTC -03:00");
                    timeZones.Add("UTC -02:00");
                    timeZones.Add("UTC -01:00");
                }
                else
                {
                    timeZones.Add("UTC +00:00");
                    timeZones.Add("UTC +01:00");
                    timeZones.Add("UTC +02:00");
                    timeZones.Add("UTC +03:00");
                    timeZones.Add("UTC +04:00");
                    timeZones.Add("UTC +05:00");
                    timeZones.Add("UTC +06:00");
                    timeZones.Add("UTC +07:00");
                    timeZones.Add("UTC +08:00");
                    timeZones.Add("UTC +09:00");
                    timeZones.Add("UTC +10:00");
                    timeZones.Add("UTC +11:00");
                    timeZones.Add("UTC +12:00");
                    timeZones.Add("UTC -11:00");
                    timeZones.Add("UTC -10:00");
                    timeZones.Add("UTC -09:00");
                    timeZones.Add("UTC -08:00");
                    timeZones.Add("UTC -07:00");
                    timeZones.Add("UTC -06:00");
                    timeZones.Add("UTC -05:00");
                    timeZones.Add("UTC -04:00");
                    timeZones.Add("UTC -03:00");
                    timeZones.Add("UTC -02:00");
                    timeZones.Add("UTC -01:00");
                    // The extra offsets are not in numeric order. They run from +12:45 down to
                    // +03:30 and then -03:30, -04:30 and -09:30, so their position says nothing
                    // about their value.
                    timeZones.Add("UTC +12:45");
                    timeZones.Add("UTC +11:30");
                    timeZones.Add("UTC +10:30");
                    timeZones.Add("UTC +09:30");
                    timeZones.Add("UTC +08:45");
                    timeZones.Add("UTC +08:30");
                    timeZones.Add("UTC +06:30");
                    timeZones.Add("UTC +05:45");
                    timeZones.Add("UTC +05:30");
                    timeZones.Add("UTC +04:30");
                    timeZones.Add("UTC +03:30");
                    timeZones.Add("UTC -03:30");
                    timeZones.Add("UTC -04:30");
                    timeZones.Add("UTC -09:30");
                }
                return timeZones;
            }
        }

        /// <summary>
        /// 记录仪启动模式的描述信息
        /// </summary>
        public override string StartModelDesc
        {
            // A value of 0 shows immediate start (立即启动), 1 shows key start (按键启动), and any other
            // value, not only 2, shows timed start (定时启动).
            get
            {
                if (base.StartModelValue == 0)
                {
                    return T._("立即启动");
                }
                else if (base.StartModelValue == 1)
                {
                    return T._("按键启动");
                }
                else
                {
                    // This fallback catches every value above 1 as well as negative ones.
                    return T._("定时启动");
                }
            }
        }

        /// <summary>
        /// A new list on each read, in the order 0, 1, 2 of StartModelDesc, so an entry's index
        /// equals the start-mode value it describes.
        /// </summary>
        public override List<string> StartModelCollection
        {
            get
            {
                List<string> strList = new List<string>();
                strList.Add(T._("立即启动"));
                strList.Add(T._("按键启动"));
                strList.Add(T._("定时启动"));
                return strList;
            }
        }

        /// <summary>
        /// 0 reads as disabled (禁止) and any non-zero value as allowed (允许).
        /// </summary>
        public override string AllowCycleDesc
        {
            get
            {
                return base.AllowCycleValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// The index of each entry matches the value SetAllowCycle stores for it: 0 for 禁止, 1 for
        /// 允许.
        /// </summary>
        public override List<string> AllowCycleCollection
        {
            get
            {
                List<string> strList = new List<string>();
                strList.Add(T._("禁止"));
                strList.Add(T._("允许"));
                return strList;
            }
        }

        /// <summary>
        /// Inverse of AllowCycleDesc. Only a string equal to the T._ text for 允许 sets 1; anything
        /// else, including null, sets 0.
        /// </summary>
        public override void SetAllowCycle(string cycle)
        {
            base.AllowCycleValue = cycle == T._("允许") ? 1 : 0;
        }

        /// <summary>
        /// Only a status of exactly 1 shows 报警 (alarm); 0 and every other value show 正常 (normal).
        /// Like the time arrays, the text is written into the base description array, which must be
        /// at least as long as the status array.
        /// </summary>
        public override string[] AlarmStatusUpTempDesc
        {
            get
            {
                for (int i = 0; i < AlarmStatusUpTempValue.Length; i++)
                {
                    // This test is stricter than the humidity total-time getters, which treat any
                    // non-zero status as an alarm when deciding whether to show the stored time.
                    if (AlarmStatusUpTempValue[i] == 1)
                        base.AlarmStatusUpTempDesc[i] = T._("报警");
                    else
                        base.AlarmStatusUpTempDesc[i] = T._("正常");
                }
                return base.AlarmStatusUpTempDesc;
            }
        }

        /// <summary>
        /// Same 1-means-alarm mapping as AlarmStatusUpTempDesc, for the lower temperature limit.
        /// </summary>
        public override string[] AlarmStatusDownTempDesc
        {
            get
            {
                for (int i = 0; i < AlarmStatusDownTempValue.Length; i++)
                {
                    if (AlarmStatusDownTempValue[i] == 1)
                        base.AlarmStatusDownTempDesc[i] = T._("报警");
                    else
                        base.AlarmStatusDownTempDesc[i] = T._("正常");
                }
                return base.AlarmStatusDownTempDesc;
            }
        }

        /// <summary>
        /// Same mapping for the upper humidity limit, with the same length rule for the base
        /// description array.
        /// </summary>
        public override string[] AlarmStatusUpHumiDesc
        {
            get
            {
                for (int i = 0; i < AlarmStatusUpHumiValue.Length; i++)
                {
                    if (AlarmStatusUpHumiValue[i] == 1)
                        base.AlarmStatusUpHumiDesc[i] = T._("报警");
                    else
                        base.AlarmStatusUpHumiDesc[i] = T._("正常");
                }
                return base.AlarmStatusUpHumiDesc;
            }
        }

        /// <summary>
        /// Same mapping for the lower humidity limit.
        /// </summary>
        public override string[] AlarmStatusDownHumiDesc
        {
            get
            {
                for (int i = 0; i < AlarmStatusDownHumiValue.Length; i++)
                {
                    if (AlarmStatusDownHumiValue[i] == 1)
                        base.AlarmStatusDownHumiDesc[i] = T._("报警");
                    else
                        base.AlarmStatusDownHumiDesc[i] = T._("正常");
                }
                return base.AlarmStatusDownHumiDesc;
            }
        }

        /// <summary>
        /// A zero ReasonableTimeTempValue shows Default.NotApplicable rather than a zero duration.
        /// Other values are formatted with Public.TimeToString. The result is stored in the base
        /// property and then read back from it.
        /// </summary>
        public override string ReasonableTimeTempDSC
        {
            get
            {
                // Only exactly 0 counts as not applicable; any other value, including a negative
                // one, is passed to the time formatter.
                if (ReasonableTimeTempValue == 0)
                    base.ReasonableTimeTempDSC = Default.NotApplicable;
                else
                    base.ReasonableTimeTempDSC = Public.TimeToString(ReasonableTimeTempValue, false);

                return base.ReasonableTimeTempDSC;
            }
        }

        /// <summary>
        /// Same zero-means-not-applicable rule as ReasonableTimeTempDSC, applied to
        /// ReasonableTimeHumiValue.
        /// </summary>
        public override string ReasonableTimeHumiDSC
        {
            get
            {
                if (ReasonableTimeHumiValue == 0)
                    base.ReasonableTimeHumiDSC = Default.NotApplicable;
                else
                    base.ReasonableTimeHumiDSC = Public.TimeToString(ReasonableTimeHumiValue, false);

                return base.ReasonableTimeHumiDSC;
            }
        }

        /// <summary>
        /// Reading raises any stored value below 10 to 10 and writes it back, so a read can change
        /// the stored value.
        /// </summary>
        public override int IntervalValue
        {
            get
            {
                // For example, a stored 5 (or 0, or a negative value) is replaced by 10 at this
                // read.
                if (base.IntervalValue < 10)
                {
                    base.IntervalValue = 10;
                }
                return base.IntervalValue;
            }
            // Stores whatever it is given, including values below 10; the minimum is applied only
            // when the value is next read through the getter.
            set
            {
                base.IntervalValue = value;
            }
        }

        /// <summary>
        /// Splits base.IntervalValue, taken as seconds, into hours, minutes and seconds with no
        /// zero padding, so 3725 gives "1:2:5". It reads the base property directly, not the
        /// overriding getter, so a stored value below 10 shows as stored unless IntervalValue has
        /// been read first.
        /// </summary>
        public override string IntervalDesc
        {
            get
            {
                // Hours are not capped at 24: 90000 seconds gives "25:0:0".
                string hour = (base.IntervalValue / (60 * 60)).ToString();
                string minute = (base.IntervalValue % (60 * 60) / 60).ToString();
                string second = (base.IntervalValue % (60 * 60) % 60).ToString();

                return hour + ":" + minute + ":" + second;
            }
        }

        public override int DevicerCapacityMax
        {
            get
            {
                return base.DevicerCapacityMax;
            }
            set
            {
                base.DevicerCapacityMax = value;
            }
        }

        /// <summary>
        /// 0 is 禁止 and any other value 允许. These texts match RepeatedlyStartCollection's entries at
        /// indexes 0 and 1.
        /// </summary>
        public override string RepeatedlyStartDesc
        {
            get
            {
                return RepeatedlyStartValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// Same 0 and non-zero mapping as the other switches, applied to the base
        /// IlluminationValue.
        /// </summary>
        public override string IlluminationDesc
        {
            get
            {
                return base.IlluminationValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// Only the T._ text for 允许 sets 1; any other string sets 0.
        /// </summary>
        public override void SetIllumination(string Desc)
        {
            base.IlluminationValue = Desc == T._("允许") ? 1 : 0;
        }

        /// <summary>
        /// A new two-entry list per read, ordered so that index 0 is 禁止 and index 1 is 允许, matching
        /// RepeatedlyStartDesc.
        /// </summary>
        public override List<string> RepeatedlyStartCollection
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(T._("禁止"));
                list.Add(T._("允许"));

                return list;
            }
        }

        /// <summary>
        /// Both accessors forward to RepeatedlyStartAvailable, so the two names always read and
        /// write the same value.
        /// </summary>
        public bool RepeatedlyStartAvaiable { get => RepeatedlyStartAvailable; set => RepeatedlyStartAvailable = value; }

        public override string PauseAllowDesc
        {
            get
            {
                return PauseAllowValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// An auto-property override with its own storage: reads and writes through this property
        /// never reach the base implementation.
        /// </summary>
        public override bool PauseAllowAvailable { get; set; }

        /// <summary>
        /// Same two-entry order as the other allow/deny lists: 禁止 at index 0, 允许 at index 1.
        /// </summary>
        public override List<string> PauseAllowCollection
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(T._("禁止"));
                list.Add(T._("允许"));

                return list;
            }
        }

        /// <summary>
        /// 0 shows 禁止 and any other PasswordAllowValue shows 允许.
        /// </summary>
        public override string PasswordAllowDesc
        {
            get
            {
                return PasswordAllowValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// 0 shows 禁止 and any other CsvAllowValue shows 允许.
        /// </summary>
        public override string CsvAllowDesc
        {
            get
            {
                return CsvAllowValue == 0 ? T._("禁止") : T._("允许");
            }
        }

        /// <summary>
        /// When the second sensor's alarm is not available and this is not a template, returns a
        /// new three-element array filled with UnsedUpperSensor2 in place of the stored limits. The
        /// stored values stay as they are, and writes into that returned array are lost. Templates
        /// always see the stored limits.
        /// </summary>
        public override float[] UpperLimitHumiValue
        {
            get
            {
                // Both conditions are read on every access, so toggling Sensor2AlarmAviable or
                // Template changes what later reads return without touching the stored values.
                if (!Sensor2AlarmAviable && !this.Template)
                {
                    return new float[] { UnsedUpperSensor2, UnsedUpperSensor2, UnsedUpperSensor2 };
                }
                return base.UpperLimitHumiValue;
            }
        }

        /// <summary>
        /// Same substitution as UpperLimitHumiValue, filling the three slots with UnsedLowerSensor2
        /// instead.
        /// </summary>
        public override float[] LowerLimitHumiValue
        {
            get
            {
                if (!Sensor2AlarmAviable && !this.Template)
                {
                    return new float[] { UnsedLowerSensor2, UnsedLowerSensor2, UnsedLowerSensor2 };
                }
                return base.LowerLimitHumiValue;
            }
        }

        /// <summary>
        /// A plain stored flag; nothing in this class reads it or ties it to CsvAllowValue.
        /// </summary>
        public bool CsvAllowAvilable { get; set; }

        public bool PasswordAllowAvailable { get; set; }
       
        /// <summary>
        /// 温度传感器类型(内置，外置，外置凝胶瓶)
        /// </summary>
        public override string SensorTypeTempDesc
        {
            // 1 is 外置 (external), 2 is 外置凝胶瓶 (external gel bottle), and 0 or any other value is 内置
            // (internal).
            get
            {
                if (base.SensorTypeValue == 1)
                {
                    return T._("外置");
                }
                else if (base.SensorTypeValue == 2)
                {
                    return T._("外置凝胶瓶");
                }
                else
                {
                    return T._("内置");
                }
            }
        }

        /// <summary>
        /// Indexes 0 and 1 match sensor-type values 0 and 1 for every model.
        /// </summary>
        public override List<string> SensorTypeTempCollection
        {
            get
            {
                List<string> SensorTypeECollection = new List<string>();
                SensorTypeECollection.Add(T._("内置"));
                SensorTypeECollection.Add(T._("外置"));

                // The gel-bottle entry, index 2, is added only for Number.MODEL_TEMPERATURE, so
                // every other model gets a two-entry list.
                if (ModelValue == Number.MODEL_TEMPERATURE)
                {
                    SensorTypeECollection.Add(T._("外置凝胶瓶"));
                }
                return SensorTypeECollection;
            }
        }

        public override int AlarmModeTempValue
        {
            get
            {
                return base.AlarmModeTempValue;
            }
            set
            {
                base.AlarmModeTempValue = value;
            }
        }

        /// <summary>
        /// Returns a new three-slot array. Each base limit equal to UnsedUpperSensor1 or
        /// UnsedLowerSensor1 is shown as Default.NotApplicable, and other values are formatted with
        /// Default.OneDecimalPoint. The base array may hold at most three entries; more would
        /// overflow the result, and fewer leave the trailing slots null.
        /// </summary>
        public override string[] UpperLimitTempDSC
        {
            get
            {
                // The result size is fixed at three regardless of the base array's length.
                string[] vals = new string[3];
                for (int i = 0; i < base.UpperLimitTempValue.Length; i++)
                {
                    // Exact float equality against either unused marker, so a limit holding the
                    // lower marker is also shown as not applicable.
                    if (base.UpperLimitTempValue[i] == UnsedUpperSensor1 || base.UpperLimitTempValue[i] == UnsedLowerSensor1)
                    {
                        vals[i] = Default.NotApplicable;
                    }
                    else
                    {
                        vals[i] = base.UpperLimitTempValue[i].ToString(Default.OneDecimalPoint);
                    }
                }
                return vals;
            }
        }

        /// <summary>
        /// Same marker handling and three-slot result as UpperLimitTempDSC, applied to
        /// base.LowerLimitTempValue.
        /// </summary>
        public override string[] LowerLimitTempDSC
        {
            get
            {
                string[] vals = new string[3];
                for (int i = 0; i < base.LowerLimitTempValue.Length; i++)
                {
                    if (base.LowerLimitTempValue[i] == UnsedUpperSensor1 || base.LowerLimitTempValue[i] == UnsedLowerSensor1)
                    {
                        vals[i] = Default.NotApplicable;
                    }
                    else
                    {
                        vals[i] = base.LowerLimitTempValue[i].ToString(Default.OneDecimalPoint);
                    }
                }
                return vals;
            }
        }

        /// <summary>
        /// Reads the overriding UpperLimitHumiValue, so when the second sensor's alarm is
        /// unavailable outside a template, every slot becomes Default.NotApplicable. The getter is
        /// called again on each pass; in that case each call builds a fresh array with the same
        /// contents.
        /// </summary>
        public override string[] UpperLimitHumiDSC
        {
            get
            {
                string[] vals = new string[3];
                for (int i = 0; i < UpperLimitHumiValue.Length; i++)
                {
                    // Only UnsedUpperSensor2 counts as a marker here, unlike the temperature
                    // version, which accepts either unused marker.
                    if (UpperLimitHumiValue[i] == UnsedUpperSensor2)
                    {
                        vals[i] = Default.NotApplicable;
                    }
                    else
                    {
                        vals[i] = UpperLimitHumiValue[i].ToString(Default.OneDecimalPoint);
                    }
                }
                return vals;
            }
        }
        #endregion
    }
}
