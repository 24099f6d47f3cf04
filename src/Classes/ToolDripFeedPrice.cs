namespace NortaTor.Classes
{
    /// <summary>
    /// Price a drip feed slice is placed at; stored in settings as its int value.
    /// </summary>
    public enum ToolDripFeedPrice
    {
        BestAvailable = 0,
        LastTraded
    }
}
