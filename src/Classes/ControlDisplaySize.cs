/*
 * Three display sizes; Full is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum ControlDisplaySize
    {
        Full,
        Ladder,
        Compact
    }
}
