namespace NortaTor.Controls
{
    /// <summary>
    /// Raised when a bet-delay countdown ends; cancel is the state of the cancel box.
    /// </summary>
    public delegate void CountingEndedEventHandler(bool cancel);
}
