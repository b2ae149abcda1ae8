/*
 * Checks the USB settings form BaseOld through the tests below. Each test builds the form from a
 * USBParameters, shows it, and then calls ValidateParameters. That call either copies the control
 * values into form.Parameters or refuses and reports one message. Every message box goes through
 * the replaced Message.Show, so the tests can read back the texts a user would have seen.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LanroVel.Forms.Setting.USB;
using LanroVel.Models;
using Xunit;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Tests
{
    /// <summary>
    /// The settings form: loaded from a logger's parameters, then ValidateParameters writes the
    /// controls back. Message boxes are answered Yes and their texts kept.
    /// </summary>
    public class BaseOldTests
    {
        readonly List<string> messages = new List<string>();

        public BaseOldTests()
        {
            // xUnit makes a new instance for each test, so the messages list starts empty every
            // time. Answering Yes accepts the warning that saving clears the recorded data, which
            // lets validation carry on.
            Message.Show = (text, caption, buttons, icon) => { messages.Add(text); return DialogResult.Yes; };
        }

        /// <summary>
        /// Model 0x33: serials "EL" + 10 digits, alarm modes none and multiple, markers 300/-300.
        /// </summary>
        static USBParameters Logger()
        {
            USBParameters p = new USBParameters();
            p.ModelValue = 0x33;
            p.SerialNum = "EL0123456789";
            p.TravelNum = "T7";
            p.TravelDesc = "cold chain";
            p.TimeZoneHour = 20;
            p.AllowCycleValue = 1;
            p.StartModelValue = 1;
            p.DelayTimeValue = 540;
            p.StopModeSetByButtonValue = 1;
            p.PasswordAllowValue = 1;
            p.Password = "abc123";
            p.IntervalValue = 300;
            p.DeviceCapacityActual = 32000;
            p.RegulateTValue = 0.5f;
            p.AlarmModeTempValue = 2;
            p.UpperLimitTempValue = new float[] { 8, 10, 300 };
            p.LowerLimitTempValue = new float[] { 2, -300, -300 };
            p.AlarmTypeUpperTempValue = new int[] { 1, 0, 0 };
            p.AlarmDelayUpperTempValue = new int[] { 6, 0, 0 };
            return p;
        }

        static BaseOld Loaded(USBParameters p)
        {
            BaseOld form = new BaseOld(p);
            // Show raises the form's Load event, and the tests expect the controls to hold the
            // logger's values once it returns.
            form.Show();
            return form;
        }

        [Fact]
        public void SavingALoadedFormWritesTheLoggersValues()
        {
            using (BaseOld form = Loaded(Logger()))
            {
                // A fresh object with only the model set means each value asserted below can only
                // have come from the form's controls.
                USBParameters saved = new USBParameters();
                saved.ModelValue = 0x33;
                form.Parameters = saved;

                Assert.True(form.ValidateParameters());
                // Exactly one text is expected, the confirmation, because any validation error
                // would add a second one.
                Assert.Equal(new[] { "保存参数将清空已记录数据，是否继续？" }, messages);
                Assert.Equal("EL0123456789", saved.SerialNum);
                Assert.Equal("T7", saved.TravelNum);
                Assert.Equal("cold chain", saved.TravelDesc);
                Assert.Equal(20, saved.TimeZoneHour);
                Assert.Equal(1, saved.AllowCycleValue);
                Assert.Equal(1, saved.StartModelValue);
                Assert.Equal(540, saved.DelayTimeValue);
                Assert.Equal(1, saved.StopModeSetByButtonValue);
                Assert.Equal("abc123", saved.Password);
                Assert.Equal(300, saved.IntervalValue);
                Assert.Equal(32000, saved.DeviceCapacityActual);
                Assert.Equal(0.5f, saved.RegulateTValue);
                Assert.Equal(2, saved.AlarmModeTempValue);
                Assert.Equal(new float[] { 8, 10, 300 }, saved.UpperLimitTempValue);
                Assert.Equal(new float[] { 2, -300 }, new[] { saved.LowerLimitTempValue[0], saved.LowerLimitTempValue[1] });
                Assert.Equal(1, saved.AlarmTypeUpperTempValue[0]);
                Assert.Equal(6, saved.AlarmDelayUpperTempValue[0]);
            }
        }

        [Fact]
        public void InMultipleModeH3WaitsForH2()
        {
            USBParameters p = Logger();
            // Setting the second upper limit to the marker 300 leaves H2 unset, and the test
            // expects H3 to stay disabled in that case.
            p.UpperLimitTempValue = new float[] { 8, 300, 300 };
            using (BaseOld form = Loaded(p))
            {
                // The checkbox is a private field, so it is read by reflection. If the field is
                // renamed, GetField returns null and the test fails at run time.
                CheckBox h3 = (CheckBox)typeof(BaseOld).GetField("chkTempAlarmH3", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

                Assert.False(h3.Enabled);
            }
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("password")]
        [InlineData("two loggers")]
        [InlineData("travel description")]
        public void RefusedWithTheCodesMessage(string fault)
        {
            USBParameters p = Logger();
            // The serial fault is the default expectation. Its "EM" prefix does not match the "EL"
            // format of model 0x33. Each expected text goes through T._, so it matches whichever
            // catalog is loaded.
            string expected = T._("序列号格式错误");
            if (fault == "serial") p.SerialNum = "EM0123456789";
            if (fault == "travel description")
            {
                // 101 characters, one more than the limit of 100.
                p.TravelDesc = new string('x', 101);
                expected = T._("行程描述长度不能超过 {0} 位", 100);
            }
            if (fault == "password")
            {
                // Five characters, one fewer than the six required.
                p.Password = "abc12";
                expected = T._("密码长度至少 {0} 位", 6);
            }
            using (BaseOld form = Loaded(p))
            {
                if (fault == "two loggers")
                {
                    // The handler reports two connected loggers. It is attached after Show because
                    // the event belongs to the form instance.
                    form.EValidateDeviceCount += () => 2;
                    expected = T._("软件一次只能连接一台记录仪");
                }

                Assert.False(form.ValidateParameters());
                // Only the last text is compared, since other messages may come before the
                // refusal.
                Assert.Equal(expected, messages[messages.Count - 1]);
            }
        }
    }
}
