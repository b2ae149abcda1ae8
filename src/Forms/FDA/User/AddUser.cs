/*
 * Declares addUserResult, a callback type that receives a single boolean value.
 */
namespace LanroVel.Forms.FDA.User
{
    public delegate void addUserResult(bool value);
}
