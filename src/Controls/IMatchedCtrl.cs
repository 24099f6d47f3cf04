using NortaTor.Classes;

namespace NortaTor.Controls
{
    /// <summary>
    /// A control that shows one matched bet and takes its updates.
    /// </summary>
    public interface IMatchedCtrl
    {
        string BetId { get; }
        void NoviPodaci(MatchedBet mb);
    }
}
