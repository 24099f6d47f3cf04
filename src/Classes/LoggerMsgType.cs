namespace NortaTor.Classes
{
    /// <summary>
    /// Kind of a log entry: AppMsg is technical, UserMsg is meant to be shown to the user, API is
    /// the measured API latency (API.PrikaziAPI).
    /// </summary>
    public enum LoggerMsgType
    {
        AppMsg,
        UserMsg,
        API
    }
}
