/*
 * Gives version statuses with Error at -1, Latest at 0 and FoundNewVersion at 1.
 */
namespace LanroVel.Tasks.AutoUpgrade
{
    internal enum EnumVersionStatus
    {
        Error = -1,
        Latest = 0,
        FoundNewVersion = 1
    }
}
