/*
 * Three states, with None first so it is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum FrmMainPrikazEnum
    {
        None,
        Login,
        Standard
    }
}
