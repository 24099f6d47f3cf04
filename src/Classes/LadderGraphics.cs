/*
 * Sums matched bets with back sides counted positive and all others negative. It also extends
 * UnmatchedBet with a countdown action that affects the bet delay.
 */
using System;
using System.Drawing;
using NortaTor.Classes.TO;
using NortaTor.F;

namespace NortaTor.Classes {
    public static class LadderGraphics {
        /// <summary>
        /// Worked example: back 10 at 2.0 and lay 5 at 3.0 give 20 − 15 = 5. A null or empty list
        /// gives 0.
        /// </summary>
        public static double MatchedPivot(System.Collections.Generic.IList<MatchedBet> mBets) {
            if (mBets == null || mBets.Count == 0)
                return 0.0;
            double pivot = 0.0;
            foreach (MatchedBet mb in mBets)
                pivot += mb.Size * mb.Price * (mb.Side.IsBack() ? 1 : -1);
            return pivot;
        }

        /// <summary>
        /// Uses the same sign rule, applied to Utils.Profit of each bet's size and price.
        /// </summary>
        public static double ZbirSvihProfita(System.Collections.Generic.IList<MatchedBet> mBets) {
            if (mBets == null || mBets.Count == 0)
                return 0.0;
            double suma = 0;
            foreach (MatchedBet mb in mBets)
                suma += Utils.Profit(mb.Size, mb.Price) * (mb.Side.IsBack() ? 1 : -1);
            return suma;
        }
    }

    public class UnmatchedBetForCDown : UnmatchedBet
    {
        public UnmatchedBetForCDown(UnmatchedBet ub, CDownAction cdAction = CDownAction.Place) : base(ub)
        {
            CDownAction = cdAction;
        }

        public UnmatchedBetForCDown(string betId, Side side, double stake, double odds, RunnerId runId, string runnerName, string marketId, bool keepTheBet, DateTime placedDate, string COR = null, double? profit = null,
            CDownAction cdAction = CDownAction.Place) : base(betId, side, stake, odds, runId, runnerName, marketId, keepTheBet, placedDate, COR, profit)
        {
            CDownAction = cdAction;
        }

        public CDownAction CDownAction { get; set; }

        /// <summary>
        /// A small stake with the Place action waits twice the market delay, so 5 becomes 10. Any
        /// other bet waits the plain delay.
        /// </summary>
        public override int BetDelay(int marketDelay) => marketDelay * (Currencies.IsSmallStake(Size) && CDownAction == CDownAction.Place ? 2 : 1);
    }
}
