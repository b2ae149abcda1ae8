/*
 * Enumerates five permissions with explicit values 0 to 4, each described by its own name.
 */
using System.ComponentModel;

namespace LanroVel
{
    public enum Permissions
    {
        [Description("CONFIGURE_DEVICE")] CONFIGURE_DEVICE = 0,
        [Description("SIGN_DATA")] SIGN_DATA = 1,
        [Description("CHANGE_OPTIONS")] CHANGE_OPTIONS = 2,
        [Description("DELETE_DATA")] DELETE_DATA = 3,
        [Description("VIEW_AUDIT_TRAIL")] VIEW_AUDIT_TRAIL = 4
    }
}
