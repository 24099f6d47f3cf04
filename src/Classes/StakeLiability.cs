namespace NortaTor.Classes
{
    /// <summary>
    /// Whether an amount is the stake or the liability; the names are shown upper-cased.
    /// </summary>
    public enum StakeLiability
    {
        Stake = 0,
        Liability
    }
}
