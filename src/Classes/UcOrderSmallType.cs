namespace NortaTor.Classes
{
    /// <summary>
    /// Where a compact order row lives.
    /// </summary>
    public enum UcOrderSmallType
    {
        Grid,
        FloatingGrid,
        Ladder
    }
}
