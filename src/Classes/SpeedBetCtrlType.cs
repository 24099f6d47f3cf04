namespace NortaTor.Classes
{
    /// <summary>
    /// Which speed-bet slots an editor shows: tick increments or stakes.
    /// </summary>
    public enum SpeedBetCtrlType
    {
        Increments,
        Stakes
    }
}
