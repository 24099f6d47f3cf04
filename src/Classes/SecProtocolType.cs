namespace NortaTor.Classes
{
    /// <summary>
    /// Which host a request is about to go to (the exchange or the vendor website).
    /// AppData.SetSecProtocolType receives it.
    /// </summary>
    public enum SecProtocolType
    {
        ForWebsite,
        ForBetFair
    }
}
