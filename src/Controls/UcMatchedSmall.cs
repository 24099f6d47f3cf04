using NortaTor.Classes;

namespace NortaTor.Controls
{
    /// <summary>
    /// Compact matched-bet row: the ladder layout inside ladders, the compact layout elsewhere
    /// (the floating grid's matched window).
    /// </summary>
    public class UcMatchedSmall : UcMatchedBet
    {
        public UcMatchedSmall(MatchedBet mb, UcOrderSmallType type)
            : base(mb, type.IsLadder() ? ControlDisplaySize.Ladder : ControlDisplaySize.Compact)
        {
            CtrlType = type;
        }

        public UcOrderSmallType CtrlType { get; }
    }
}
