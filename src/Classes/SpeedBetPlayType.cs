namespace NortaTor.Classes
{
    /// <summary>
    /// Speed betting keys: the F key alone, or the F key then a digit for the stake slot (stored default 1).
    /// </summary>
    public enum SpeedBetPlayType
    {
        OneKey,
        TwoKeys
    }
}
