namespace NortaTor.F.FSuspended
{
    /// <summary>
    /// Steps of one satellite macro run, in the order they follow (NextPhase adds 1; Cas wraps
    /// round to Move).
    /// </summary>
    public enum MacroPhase
    {
        Idle,
        Move,
        ScanStart,
        ScanEnd,
        Cas
    }

    public enum ScanJobPhase
    {
        Start,
        End
    }

    public enum BwinTask
    {
        NONE,
        GetBwinId,
        GetInitData,
        GetGoalTime
    }

    public enum BwinJobState
    {
        Queued,
        Active,
        Done
    }

    /// <summary>
    /// Part of the match a live event is in; a job starts as Unknown.
    /// </summary>
    public enum BwinHalfTime
    {
        Unknown,
        Undefined,
        First,
        Second,
        Halftime,
        Finished
    }

    public enum BwinOneEventTask
    {
        GetEventStarted,
        GetGoalScored
    }

    public enum BwinOneEventPhase
    {
        WaitingPreparation,
        RepeatCheck
    }

    /// <summary>
    /// Site a web page job reads.
    /// </summary>
    public enum WebSiteId
    {
        Bwin,
        SatUniverse
    }

    /// <summary>
    /// Step of a web page job: a listing page, then a page it links to.
    /// </summary>
    public enum WebSearchPhase
    {
        List,
        Details
    }
}
