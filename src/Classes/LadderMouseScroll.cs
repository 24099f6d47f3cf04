namespace NortaTor.Classes
{
    /// <summary>
    /// How a ladder scrolls under the mouse; stored as int with default 2, so Manual is a new user's mode.
    /// </summary>
    public enum LadderMouseScroll
    {
        AlwaysCenter,
        AutoCenter,
        Manual
    }
}
