/*
 * Resize directions none, horizontal, vertical or all; None is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum FloatFormsResizeDir
    {
        None,
        Horizontal,
        Vertical,
        All
    }
}
