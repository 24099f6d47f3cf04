namespace NortaTor.Classes
{
    /// <summary>
    /// Stop-loss modes. The names are settings keys (SL_Types + name).
    /// </summary>
    public enum ToolStopLossType
    {
        Auto,
        Hedge,
        Chase,
        Trail
    }
}
