/*
 * Enumerates three record types, Opening, Unopened and Stopped, numbered 0 to 2.
 */
namespace LanroVel.Models
{
    public enum ERecordType
    {
        Opening,
        Unopened,
        Stopped,
    }
}
