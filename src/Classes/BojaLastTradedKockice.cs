/*
 * Four values, with None first so an unset field defaults to it.
 */
namespace NortaTor.Classes
{
    public enum BojaLastTradedKockice
    {
        None,
        Zelena,
        Zuta,
        Crvena
    }
}
