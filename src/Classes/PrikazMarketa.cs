namespace NortaTor.Classes
{
    /// <summary>
    /// How the shown market is displayed. Value 0 is the default view of a new user, so None comes
    /// last; the others follow the order of the view chooser and Alt+1..5.
    /// </summary>
    public enum PrikazMarketa
    {
        LadderVert = 0,
        Grid,
        LadderHoriz,
        Dutching,
        Bookmaking,
        None
    }
}
