namespace NortaTor.Classes
{
    /// <summary>
    /// Views the price/volume window opens with: the chart only, the traded ladder only, or both (stored default 2).
    /// </summary>
    public enum PriceVolumeTradedDefault
    {
        None,
        Traded,
        Both
    }
}
