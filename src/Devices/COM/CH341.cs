/*
 * Declares CH341PT_NOTIFY_ROUTINE, a callback type taking one integer argument.
 */
namespace LanroVel.Devices.COM
{
    public delegate void CH341PT_NOTIFY_ROUTINE(int iDevIndexAndEvent);
}
