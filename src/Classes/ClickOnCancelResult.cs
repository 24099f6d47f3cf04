/*
 * Result of a cancel click: none, one price, or a whole back or lay side.
 */
namespace NortaTor.Classes
{
    public enum ClickOnCancelResult
    {
        None,
        SinglePrice,
        WholeSideBack,
        WholeSideLay
    }
}
