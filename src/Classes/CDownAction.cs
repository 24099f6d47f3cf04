/*
 * Explicit values 1 and 2, so a default zero value matches neither member.
 */
namespace NortaTor.Classes
{
    public enum CDownAction
    {
        Change = 1,
        Place = 2
    }
}
