namespace NortaTor.Classes
{
    /// <summary>
    /// Unit of a stake offset; stored in settings as its int value.
    /// </summary>
    public enum ToolStopLossStakeOffset
    {
        Ticks = 0,
        PricePct
    }
}
