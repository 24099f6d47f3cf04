/*
 * Depth levels Top3, Top10 or All; Top3 is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum DataLogDepth
    {
        Top3,
        Top10,
        All
    }
}
