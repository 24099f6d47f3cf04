/*
 * Describes a matched bet: the base bet data plus an optional match time. Bets with a null time
 * are skipped when LMS stores values.
 */
using NortaTor.Classes.TO;
using System;

namespace NortaTor.Classes {
	public class MatchedBet : Bet
    {
        /// <summary>
        /// Builds the RunnerId from the selection id and handicap and passes COR to the base. The
        /// other constructor leaves COR at the base default.
        /// </summary>
        public MatchedBet(string betId, string marketId, long selectionId, double? handicap, string runnerName,
            Side side, double stake, double odds, DateTime? dateTime, string COR = null)
            : base(betId, marketId, new RunnerId(selectionId, handicap), runnerName, side, stake, odds, COR)
        {
            DateTime = dateTime;
        }

        public MatchedBet(string betId, string marketId, RunnerId runId, string runnerName,
            Side side, double stake, double odds, DateTime? dateTime = null)
            : base(betId, marketId, runId, runnerName, side, stake, odds)
        {
            DateTime = dateTime;
        }

        public MatchedBet ShallowCopy()
        {
            // MemberwiseClone copies fields one by one, so any reference-type members of the copy
            // still point to the same objects.
            return (MatchedBet) this.MemberwiseClone();
        }

        public DateTime? DateTime { get; set; }

        public override string ToString() {
            return "Mat " + base.ToString();
        }
    }
}
