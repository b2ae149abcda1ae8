/*
 * Defines three start modes numbered implicitly from 0, and stop modes with explicit values from
 * Unknown at -1 to FaultStop at 5.
 */
namespace LanroVel.WPF.Data
{
    public enum StartModeEnum
    {
        ImmediateStart,
        ButtonStart,
        TimeStart,
    }
    public enum StopModeEnum
    {
        Unknown = -1,
        ButtonStop = 0,
        FullStop = 1,
        TimeStop = 2,
        TemporarilyStop = 3,
        SoftwareStop = 4,
        FaultStop = 5,
    }
}
