namespace NortaTor.Classes
{
    /// <summary>
    /// Direction in which a list of odds is walked on the price ladder.
    /// </summary>
    public enum Order
    {
        Ascending,
        Descending
    }
}
