namespace NortaTor.Classes
{
    /// <summary>
    /// Where a stake box value came from: typed or preset, the dutch profit box, or a one-off NET/LMS button.
    /// </summary>
    public enum StakeValueSource
    {
        Regular,
        Profit,
        NetLMS
    }
}
