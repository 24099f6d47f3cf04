namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// An unmatched-panel row that shows a stop-loss.
    /// </summary>
    public interface I_UcUnmatchedSL
    {
        StopLoss StopLoss { get; }
    }
}
