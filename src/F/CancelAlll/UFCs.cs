using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.F.CancelAlll
{
    /// <summary>
    /// Registry of the unmatched bets seen live (placed here or reported by the exchange), by bet
    /// id: what the cancel-all button cancels. A bet registered again only refreshes its entry.
    /// </summary>
    public static class UFCs
    {
        public class UFC
        {
            public string BetId { get; set; }
            public string MarketId { get; set; }
            public DateTime Placed { get; set; }
            public int N { get; set; }
        }

        private static readonly Dictionary<string, UFC> ufcs = new Dictionary<string, UFC>();

        public static void Add(string betId, string marketId, DateTime placed, int n = 0)
        {
            if (string.IsNullOrEmpty(betId))
                return;
            ufcs[betId] = new UFC { BetId = betId, MarketId = marketId, Placed = placed, N = n };
        }

        /// <summary>
        /// Drops the bets of the listed markets that the listing no longer shows unmatched (matched,
        /// cancelled or lapsed since).
        /// </summary>
        public static void Keep(List<string> marketIds, List<string> unmatchedBetIds)
        {
            foreach (UFC ufc in ufcs.Values.Where(it => marketIds.Contains(it.MarketId) && !unmatchedBetIds.Contains(it.BetId)).ToList())
                ufcs.Remove(ufc.BetId);
        }

        /// <summary>
        /// Empties the registry and returns what it held.
        /// </summary>
        public static List<UFC> TakeAll()
        {
            List<UFC> all = ufcs.Values.ToList();
            ufcs.Clear();
            return all;
        }
    }
}
