/*
 * Tracks bets the user chose to hide while unmatched, each with the time it was hidden, and
 * cancels those that outlive the market delay. Add and Remove keep bet ids unique in one shared
 * list. CancelOld prunes and cancels against a given list of current orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NortaTor.Classes.TO;
using NortaTor.F.Data;

namespace NortaTor.Classes {
    public static class HiddenUnmatchedBets {
        static readonly List<HiddenUnmatchedBet> bets = new List<HiddenUnmatchedBet>();

        private static bool ContainsBetId(string betID) => bets.Where(b => b.BetID == betID).Count() > 0;
        public static void Remove(string betID) {
            if (ContainsBetId(betID))
                bets.RemoveAll(b => b.BetID == betID);
        }
        public static void AddHiddenBet(string betID) {
            if (!ContainsBetId(betID))
                bets.Add(new HiddenUnmatchedBet(betID));
        }
        public static bool Contains(string betID) => ContainsBetId(betID);

        /// <summary>
        /// async void lets the caller continue before the cancel finishes and cannot be awaited.
        /// </summary>
        public static async void CancelOld(string marketId, List<CurrentOrderSummary> currentOrders, int marketDelay) {
            var currentBetIDs = currentOrders.Select(it => it.BetId);
            // Forgets hidden bets whose ids are no longer among the current orders.
            bets.RemoveAll(it => !currentBetIDs.Contains(it.BetID));

            // The old bets are taken once, so the same set is cancelled and then removed.
            var orders = bets.Where(it => it.Old(marketDelay)).ToList();
            if (orders.Count() > 0) {
                CancelExecutionReport resp;
                try {
                    resp = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrders(marketId, orders.Select(it => it.BetID).ToList()));
                } catch (Exception) {
                    // On any exception the old bets stay in the list, so a later CancelOld sends
                    // them again.
                    return;
                }
                // The bets sent are removed after the cancel call, whatever the result in the returned
                // report.
                bets.RemoveAll(b => orders.Any(o => o.BetID == b.BetID));
            }
        }

        /// <summary>
        /// This is a static property named ToString, not an override. It joins the entries' own
        /// ToString text.
        /// </summary>
        public static string ToString => String.Join(", ", bets);
    }

    struct HiddenUnmatchedBet {
        public string BetID;
        public DateTime HiddenTime;

        public HiddenUnmatchedBet(string betID) {
            BetID = betID;
            HiddenTime = CorrectTime.Now;
        }
        /// <summary>
        /// A bet counts as old once more than the delay plus one second has passed. With
        /// marketDelay 3, that means over 4 s.
        /// </summary>
        public bool Old(int marketDelay) => (CorrectTime.Now - HiddenTime).TotalSeconds > marketDelay + 1;

        public override string ToString() => BetID + "@ " + HiddenTime.ToString("HH:mm:ss");
    }
}
