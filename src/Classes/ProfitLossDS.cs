namespace NortaTor.Classes
{
    /// <summary>
    /// Source of the profit/loss display: the exchange, the application's own figures, or none.
    /// </summary>
    public enum ProfitLossDS
    {
        BetFair,
        Application,
        NoDisplay
    }
}
