using System;
using System.Drawing;
using System.Globalization;

namespace LanroVel.Consts
{
    public static partial class Default
    {
        public const string NotApplicable = "N/A";
        public const string OneDecimalPoint = "0.0";
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string DateType = "yyyy-MM-dd";
        public const string TimeType = "HH:mm:ss";
        public static readonly IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
        public const string illuminationSymbol = "*";
        /// <summary>
        /// The "no time" value of the date fields.
        /// </summary>
        public static readonly DateTime ZeroDateTime = new DateTime(2000, 1, 1);
        public static readonly Font EnFont = new Font("Arial", 9F);

        public static class SecurityPolicy
        {
            /// <summary>
            /// Days after the last password change until it expires.
            /// </summary>
            public static int PasswordExpires = 90;
        }
    }
}
