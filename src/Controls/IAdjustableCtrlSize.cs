namespace NortaTor.Controls
{
    /// <summary>
    /// A control that lays itself out again for small or regular controls.
    /// </summary>
    public interface IAdjustableCtrlSize
    {
        void AdjustControl(bool smallCtrls);
    }
}
