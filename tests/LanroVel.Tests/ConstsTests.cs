using LanroVel.Consts;
using LanroVel.Models;
using Xunit;
using Helper = LanroVel.Report.Helper;

namespace LanroVel.Tests
{
    public class ConstsTests
    {
        [Theory]
        [InlineData(93784, false, "1d 2h 3m")]
        [InlineData(93784, true, "1d 2h 3m 4s")]
        [InlineData(59, false, "0d 0h 0m")]
        public void TimeToString_SplitsSecondsIntoDaysHoursMinutes(long seconds, bool showSeconds, string expected)
        {
            Assert.Equal(expected, Public.TimeToString(seconds, showSeconds));
        }

        [Theory]
        [InlineData(10, "10s")]
        [InlineData(3725, "1h 2m 5s")]
        [InlineData(86400, "1d")]
        public void IntervalString_ShortenedAsTheReportsPrintIt(int interval, string expected)
        {
            Assert.Equal(expected, Helper.GetShortTimeDHMS(Public.IntervalTimeToString(interval)));
        }

        [Fact]
        public void DelayLimit_IsCountedIn10SecondUnits()
        {
            var p = new USBParameters();
            p.ModelValue = 0x15;
            Assert.Equal(12 * 360, p.DelayTimeMaxValue);
            Assert.Equal("12.0", p.DelayTimeMaxValueDSC);
        }

        [Theory]
        [InlineData(34, 300f, true)]
        [InlineData(34, -300f, true)]
        [InlineData(34, 25f, false)]
        [InlineData(35, 400f, true)]
        [InlineData(35, 300f, false)]
        public void UnusedLimit_IsTheLoggersOwnMarker(int protocol, float value, bool expected)
        {
            var p = new USBParameters();
            p.ProtocolVersion = protocol;
            p.ModelValue = 0x3006;
            Assert.Equal(expected, Public.IsUnsedSensor1(p, value));
            Assert.Equal(expected, Public.IsUnsedSensor2(p, value));
        }

        [Fact]
        public void T_WithoutCatalog_ReturnsTheMsgid()
        {
            T.CurrLang = "en";
            try
            {
                Assert.Equal("没有数据", T._("没有数据"));
                Assert.Equal("密码长度至少 6 位", T._("密码长度至少 {0} 位", 6));
            }
            finally
            {
                T.CurrLang = T.DefaultLang;
            }
        }
    }
}
