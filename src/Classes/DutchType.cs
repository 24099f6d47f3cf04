/*
 * Back, Backing and BackBook are aliases of Dutching, value 0; Bookmaking is 1.
 */
namespace NortaTor.Classes
{
    public enum DutchType
    {
        Dutching,
        Bookmaking,
        Back = Dutching, Backing = Dutching, BackBook = Dutching
    }
}
