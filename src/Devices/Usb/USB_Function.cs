/*
 * Declares CloseDevice, a callback type with no arguments and no result.
 */
namespace LanroVel.Devices.Usb
{
    public delegate void CloseDevice();
}
