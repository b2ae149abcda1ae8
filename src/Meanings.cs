/*
 * Enumerates three meanings, CHECK, APPROVE and INVALID, numbered 0 to 2.
 */
using System.ComponentModel;

namespace LanroVel
{
    public enum Meanings
    {
        [Description("CHECK")] CHECK,
        [Description("APPROVE")] APPROVE,
        [Description("INVALID")] INVALID
    }
}
