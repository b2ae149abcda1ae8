using System;

namespace LanroVel.Utils
{
    public static class LanroVelConvert
    {
        /// <summary>
        /// The float as the decimal it shows (25.1f gives 25.1m), so differences of limits are exact.
        /// </summary>
        public static decimal ToDecimal(float value)
        {
            return Convert.ToDecimal(value);
        }
    }
}
