using NortaTor.Classes.TO;

namespace NortaTor.Controls
{
    /// <summary>
    /// One runner's control in a market view (ladder, grid row or dutch row).
    /// </summary>
    public interface IRunnerCtrl : IAdjustableCtrlSize
    {
        RunnerDescription RunnerDesc { get; }
    }
}
