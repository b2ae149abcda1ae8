/*
 * Names eight command kinds, numbered implicitly from GetParam at 0 to GetFrontShadowNumber at 7.
 */
namespace LanroVel.Devices.Usb
{
    public enum RcCommandType
    {
        GetParam,
        GetRecord,
        SetParam,
        Format,
        FirmwareUpdate,
        GetSerialNumber,
        GetRearShadowNumber,
        GetFrontShadowNumber
    }
}
