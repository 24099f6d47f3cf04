namespace NortaTor.Classes
{
    /// <summary>
    /// How matched bets are listed; stored as int with default 0 (AllBets).
    /// </summary>
    public enum MatchedDisplay
    {
        AllBets,
        AllAverage,
        AveragePriceRunnerSort
    }
}
