namespace NortaTor.Classes
{
    /// <summary>
    /// The betting tools. The names are settings keys. StopLoss is 0 because the stop-loss panel
    /// sets its Type only when it loads, so until then it reads the default value.
    /// </summary>
    public enum ToolType
    {
        StopLoss = 0,
        DripFeed,
        TickOffset,
        Chase,
        FillOrKill
    }
}
