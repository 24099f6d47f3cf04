/*
 * Two pricing modes, UserSet or Floating; UserSet is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum DutchPrice
    {
        UserSet,
        Floating
    }
}
