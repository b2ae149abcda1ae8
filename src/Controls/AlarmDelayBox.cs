namespace LanroVel.Controls
{
    /// <summary>
    /// 报警延时输入框：时:分:秒 显示，Value 以记录仪的 10 秒为单位
    /// </summary>
    public class AlarmDelayBox : IntervalHMS
    {
        public new int Value { get { return base.Value / 10; } set { base.Value = value * 10; } }
    }
}
