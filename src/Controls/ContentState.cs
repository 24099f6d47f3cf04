namespace NortaTor.Controls
{
    /// <summary>
    /// Whether a hideable label shows its content or its placeholder.
    /// </summary>
    public enum ContentState
    {
        Shown = 0,
        Hidden
    }
}
