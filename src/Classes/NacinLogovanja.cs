namespace NortaTor.Classes
{
    /// <summary>
    /// Login method chosen on the login panel.
    /// </summary>
    public enum NacinLogovanja
    {
        BuiltIn = 0,
        Browser = 1
    }
}
