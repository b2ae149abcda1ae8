using System;

namespace LanroVel.Utils
{
    /// <summary>
    /// Rounds the statistics to the one decimal the readings have, halves away from zero.
    /// </summary>
    public static class MathUtil
    {
        public static float Round(decimal value)
        {
            return (float)Math.Round(value, 1, MidpointRounding.AwayFromZero);
        }

        public static float Round(float value)
        {
            return Round(Convert.ToDecimal(value));
        }
    }
}
