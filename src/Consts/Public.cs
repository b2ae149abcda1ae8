using System;
using System.Windows.Forms;
using LanroVel.Models;

namespace LanroVel.Consts
{
    /// <summary>
    /// Settings and shared helpers. EnableFDAModule is set by Program.LoadSettings from
    /// App.config; the sensor names and units are set by the parameters of the open logger.
    /// </summary>
    public static partial class Public
    {
        public static string Sensor1Name = "";
        public static string Sensor2Name = "";
        public static string Sensor1Unit = "°C";
        public static string Sensor2Unit = "%RH";

        public static bool EnableFDAModule = false;
        public static User LoginUser;
        /// <summary>
        /// Curve shown in the exported chart; -1 until the first export chooses it.
        /// </summary>
        public static int CurveShowType = -1;
        public static int XAxisStyle = 0;
        /// <summary>
        /// Temp/ and UpgradeFile/ live under this folder.
        /// </summary>
        public static string BasePath = Application.StartupPath;

        public static string url = Segment.WebsiteUrl;
        public static string JalnoDorWebsiteURL = "www.jalnodor.com";

        /// <summary>
        /// "1d 2h 3m", with " 4s" appended when showSeconds is set.
        /// </summary>
        public static string TimeToString(long seconds, bool showSeconds)
        {
            string text = string.Format("{0}d {1}h {2}m", seconds / 86400, seconds % 86400 / 3600, seconds % 3600 / 60);
            return showSeconds ? text + " " + (seconds % 60) + "s" : text;
        }

        public static string TimeToString(TimeSpan ts)
        {
            return TimeToString((long)ts.TotalSeconds, true);
        }

        /// <summary>
        /// The logging interval, given in seconds.
        /// </summary>
        public static string IntervalTimeToString(int interval)
        {
            return TimeToString(interval, true);
        }

        /// <summary>
        /// Hours to the delay unit of the loggers: one unit is 10 seconds, so one hour is 360.
        /// </summary>
        public static int GetDelayUnitsByHourDesc(string hours)
        {
            return (int)(Convert.ToDecimal(hours) * 360);
        }

        /// <summary>
        /// True when the value is the logger's unused-limit marker (upper or lower) of sensor 1.
        /// </summary>
        public static bool IsUnsedSensor1(Parameters p, float value)
        {
            return value == UnsedUpperSensor1(p) || value == UnsedLowerSensor1(p);
        }

        public static bool IsUnsedSensor2(Parameters p, float value)
        {
            return value == UnsedUpperSensor2(p) || value == UnsedLowerSensor2(p);
        }

        public static float UnsedUpperSensor1(Parameters p) { return p.UnsedUpperSensor1; }
        public static float UnsedLowerSensor1(Parameters p) { return p.UnsedLowerSensor1; }
        public static float UnsedUpperSensor2(Parameters p) { return p.UnsedUpperSensor2; }
        public static float UnsedLowerSensor2(Parameters p) { return p.UnsedLowerSensor2; }

        public static bool ContainProperty(object instance, string propertyName)
        {
            return instance != null && instance.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Draws the PDF report's chart of the first logger's readings and saves it to
        /// Report.Define.GraphFileName; false when that fails. The channels are CurveShowType once
        /// chosen, else picked from the logger as the export dialog picks them.
        /// </summary>
        public static bool drawCurveAndSave(System.Collections.Generic.List<Parameters> listPar)
        {
            try
            {
                Parameters p = listPar[0];
                int showType = CurveShowType != -1 ? CurveShowType
                    : p.ModelValue == Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("内置") ? 1
                    : p.ModelValue == Number.MODEL_TEMPERATURE && p.SensorTypeTempDesc == T._("外置") ? 0
                    : p.SensorNumberValue;
                Controls.Curve curve = new Controls.Curve(true, 997, 394, XAxisStyle);
                curve.SetShowType(showType);
                curve.CurveDisplayState = new System.Collections.Generic.List<bool>() { true };
                curve.GetGraph(listPar);
                curve.SaveBtmp(true);
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }
    }
}
