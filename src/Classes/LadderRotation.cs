namespace NortaTor.Classes
{
    /// <summary>
    /// Column order of a ladder: Rotation0 is the stored default; any other value is drawn mirrored. None is passed only by the traded-volume ladder.
    /// </summary>
    public enum LadderRotation
    {
        Rotation0 = 0,
        Rotation1,
        None
    }
}
