namespace NortaTor.Classes
{
    /// <summary>
    /// The program's sounds (Zvuci maps each to its wav file). The names are also the settings keys
    /// of the sound switches.
    /// </summary>
    public enum ZvukEnum
    {
        TenSecBeforeMatch,
        API_Alarm,
        InPlay,
        Matched,
        BetNotPlaced,
        Suspended
    }
}
