namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// An unmatched-panel row that shows a drip feed.
    /// </summary>
    public interface I_UcUnmatchedDF
    {
        DripFeed DripFeed { get; }
    }
}
