/*
 * Keeps an in-memory list of bets still inside their bet-delay countdown, each wrapped in a
 * UbicItem with a deadline, and drops them through a Windows Forms timer once the deadline passes.
 * Add stores a bet, sets its deadline and starts the timer if it is idle; each tick removes
 * expired items and re-arms the timer from the first item left. Items can be flagged for
 * cancellation singly, per runner or through the CancelAlll switch, and the CancelIN, ProcessBet
 * and CancelASAPs paths send the cancels and take the items out. CancelAlll is cleared when a tick
 * or a CancelIN call finds the list empty.
 */
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class UBetsInCDown
    {
        /// <summary>
        /// Items in insertion order; Contains, IndexOf and Remove on this list use UbicItem.Equals,
        /// so Add never stores a second item equal to one already present.
        /// </summary>
        private static readonly List<UbicItem> bets;
        /// <summary>
        /// Windows Forms timer, so Tick is raised through the message loop; Add enables it and the
        /// tick that empties the list disables it.
        /// </summary>
        private static readonly Timer timRemoveUBICs;
        /// <summary>
        /// Backing field; outside the constructor it is changed through CancelAlll so that the
        /// setter's empty-list rule applies.
        /// </summary>
        private static bool cancelAlll;
        /// <summary>
        /// Real bet IDs of bets that ProcessBet found flagged for cancellation;
        /// UnmatchedBetCanceled answers from this list.
        /// </summary>
        private static readonly List<string> canceledBetIDs;
        /// <summary>
        /// Raised by the CancelAlll setter when the list is empty and a different value is
        /// requested; sender is null.
        /// </summary>
        public static event EventHandler CancelAlllFinished;
        /// <summary>
        /// Raised by Add only after a new item is stored, with the bet that was added; sender is
        /// null.
        /// </summary>
        public static event EventHandler<UnmatchedBetForCDown> InPlayUBetPlaced;

        static UBetsInCDown()
        {
            bets = new List<UbicItem>();
            timRemoveUBICs = new Timer();
            cancelAlll = false;
            canceledBetIDs = new List<string>();
            timRemoveUBICs.Tick += TimRemoveUBICs_Tick;
        }

        public static string CDownBetId
        {
            get
            {
                // Fixed ID that ProcessBet writes onto its working bet before looking it up.
                return "123123";
            }
        }

        public static bool Contains(string betId)
        {
            // Matches on the wrapped bet's BetId directly, not through UbicItem equality as
            // IndexOf and Remove do.
            return bets.FirstOrDefault((it) => it.UnmatchedBet.BetId == betId) != null;
        }

        public static bool Contains(int corn)
        {
            return bets.FirstOrDefault(it => it.UnmatchedBet.CORN == corn) != null;
        }

        public static int Count
        {
            get
            {
                return bets.Count;
            }
        }

        public static void Add(UnmatchedBetForCDown ub)
        {
            // The wrapper is built first so the duplicate check uses UbicItem equality; a repeat
            // of a bet already in countdown changes nothing and raises no event.
            UbicItem ubic = new UbicItem(ub);
            if (!bets.Contains(ubic))
            {
                MarketBook mbook = F.Data.BfDataSupplier.GetLastMBook(ub.MarketId);
                // Falls back to 5 seconds when no market book is cached for the market; otherwise
                // the bet works out its delay from the market's delay.
                int delay = 5;
                if (mbook != null)
                {
                    delay = ub.BetDelay(mbook.BetDelay);
                }
                // The deadline allows 20% over the delay: with the 5 s fallback it is 6 s from
                // now, so on an empty list the timer fires after about 6100 ms.
                ubic.ShouldBeDoneBy = CorrectTime.Now.AddSeconds(delay * 1.2);
                bets.Add(ubic);
                // CheckToInterval reads the first bet, which is the oldest only because bets are
                // appended in order. If it has already expired the result is zero or negative and
                // the timer starts with the extra 100 ms alone.
                int timInterval = CheckToInterval();
                // A running timer keeps its current interval; each tick re-reads the first item
                // anyway.
                if (!timRemoveUBICs.Enabled)
                {
                    timRemoveUBICs.Interval = Math.Max(timInterval, 0) + 100;
                    timRemoveUBICs.Enabled = true;
                }
                InPlayUBetPlaced?.Invoke(null, ub);
            }
        }

        private static void TimRemoveUBICs_Tick(object sender, EventArgs e)
        {
            try
            {
                // Every item whose deadline has passed is removed, flagged for cancel or not.
                bets.RemoveAll(it => CorrectTime.Now > it.ShouldBeDoneBy);

                if (bets.Count == 0)
                {
                    timRemoveUBICs.Enabled = false;
                    // Goes through the setter, so CancelAlllFinished is raised if cancel-all was
                    // on.
                    CancelAlll = false;
                }
                else
                {
                    // Re-arms the timer for the time left on the first remaining item.
                    timRemoveUBICs.Interval = CheckToInterval();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the timer keeps whatever state it had, so later ticks
                // still run if it stayed enabled.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        private static int CheckToInterval()
        {
            // Milliseconds from now to the first item's deadline; First throws on an empty list,
            // and both callers reach this only with at least one item stored.
            return (int)(bets.First().ShouldBeDoneBy - CorrectTime.Now).TotalMilliseconds;
        }

        public static bool CancelIN(string betId, string cor)
        {
            // Turns the customer order reference into the CORN used to find the countdown item.
            int corn = F.COR.CustOrdRef.UzmiCORN(cor, "ORD");

            // Only items flagged for cancel qualify, or every item with this CORN while cancel-all
            // is on.
            IEnumerable<UbicItem> forCancel = bets.Where(it => it.UnmatchedBet.CORN == corn && (it.CancelASAP || CancelAlll));
            // A cancel is sent only for exactly one match; zero or several matches return false
            // and send nothing.
            bool retVal = forCancel.Count() == 1;
            if (retVal)
            {
                UbicItem betForCancel = forCancel.First();
                // The cancel for betId runs on the thread pool and is not awaited, so a true
                // result means only that a cancel was started.
                Task.Run(() => F.Data.BfDataSupplier.AsyncClient.CancelOrder(betForCancel.UnmatchedBet.MarketId, new CancelInstruction { BetId = betId }, null));
            }
            // All items with this CORN leave the countdown even when no cancel was sent.
            bets.RemoveAll(it => it.UnmatchedBet.CORN == corn);

            if (bets.Count == 0)
            {
                // Through the setter, so CancelAlllFinished fires if cancel-all was on.
                CancelAlll = false;
            }

            return retVal;
        }

        public static async Task CancelIN(string mid, IEnumerable<PlaceInstructionReport> succReps)
        {
            // This exits early unless cancel-all is active and some reports succeeded; with no bet
            // still in countdown below, nothing is sent (a cancel with no bet IDs cancels all).
            if (!CancelAlll || succReps.Count() == 0)
                return;

            try
            {
                // CORNs and bet IDs of reports whose CORN matches exactly one countdown item; only
                // these bets get cancelled.
                List<int> succCorns = new List<int>();
                List<string> succBetIDs = new List<string>();
                foreach (PlaceInstructionReport rep in succReps)
                {
                    int corn = F.COR.CustOrdRef.UzmiCORN(rep.Instruction.CustomerOrderRef, "ORD");
                    IEnumerable<UbicItem> forRemove = bets.Where(it => it.UnmatchedBet.CORN == corn);
                    if (forRemove.Count() == 1)
                    {
                        succCorns.Add(corn);
                        succBetIDs.Add(rep.BetId);
                    }
                    // Each reported CORN leaves the countdown whether or not it matched exactly
                    // one item.
                    bets.RemoveAll(it => it.UnmatchedBet.CORN == corn);
                }

                // All collected IDs are cancelled in one awaited request with no market ID; when
                // none were collected the request is skipped and rezCanc stays null.
                CancelExecutionReport rezCanc = succBetIDs.Count == 0 ? null : await Task.Run(() => F.Data.BfDataSupplier.AsyncClient.CancelOrders(null, succBetIDs));
                // The wallet is refreshed unless the request was skipped or came back with
                // FAILURE.
                if (rezCanc != null && rezCanc.Status != ExecutionReportStatus.FAILURE)
                {
                    FrmMain.Instance.RefreshWalletReq();
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }

            // Runs after the try block even when an error was logged, so cancel-all is cleared
            // once the countdown is empty.
            if (bets.Count == 0)
            {
                CancelAlll = false;
            }
        }

        public static bool CancelAlll
        {
            get
            {
                return cancelAlll;
            }
            set
            {
                // On an empty list the flag cannot become true: any change request stores false
                // and raises CancelAlllFinished, so setting true on an empty list leaves it false
                // and still raises the event; with items present the value is stored as given and
                // no event fires.
                if (bets.Count == 0 && value != cancelAlll)
                {
                    cancelAlll = false;
                    CancelAlllFinished?.Invoke(null, EventArgs.Empty);
                }
                else
                {
                    cancelAlll = value;
                }
            }
        }

        public static void Remove(UbicItem ubic)
        {
            // Removes the first stored item equal to ubic, which need not be the same instance.
            if (bets.Contains(ubic))
            {
                bets.Remove(ubic);
            }
        }

        public static void Remove(int corn)
        {
            // Removes every item with this CORN; cancel-all is not reset here even if the list
            // empties.
            bets.RemoveAll(it => it.UnmatchedBet.CORN == corn);
        }

        public static void SetCancelASAP(UnmatchedBet ub, bool cancel)
        {
            // The temporary wrapper only serves as a search key; the flag is set on the stored
            // item, and a bet not in countdown is ignored.
            UbicItem ubic = new UbicItem(ub);
            int index = bets.IndexOf(ubic);
            if (index != -1)
            {
                bets[index].CancelASAP = cancel;
            }
        }

        public async static Task<bool> ProcessBet(UnmatchedBet uBet)
        {
            // Works on a new UnmatchedBet built from uBet, while uBet's own ID is kept in betID
            // for the record below.
            UnmatchedBet ub = new UnmatchedBet(uBet);

            string betID = ub.BetId;
            ub.BetId = CDownBetId;

            UbicItem ubic = new UbicItem(ub);
            // Found by UbicItem equality; a bet not in countdown returns false.
            int index = bets.IndexOf(ubic);
            if (index == -1)
                return false;

            // The result starts as the stored item's CancelASAP flag, so an unflagged bet returns
            // false and nothing is cancelled.
            bool rez = bets[index].CancelASAP;

            if (rez)
            {
                // Recorded before any cancel is sent, so UnmatchedBetCanceled reports this ID from
                // here on.
                canceledBetIDs.Add(betID);
                
                // CancelASAPBetGroup picks, from the list and this item's index, the countdown
                // bets to cancel together; null means none.
                List<UnmatchedBet> deBetsCancel = CancelASAPBetGroup.ProcessBetsInCountDown(bets, index, bets[index].UnmatchedBet);
                // A flagged bet that CancelASAPBetGroup places in a group by price, size, side and
                // ID makes the method return false.
                if (rez && CancelASAPBetGroup.BetJeUGrupi(uBet.Price, uBet.Size, uBet.Side, uBet.BetId))
                {
                    rez = false;
                }

                if (deBetsCancel != null)
                {
                    List<string> betIDs = deBetsCancel.Select(it => it.BetId).ToList();
                    // The group's bets leave the countdown by BetId before the cancel request is
                    // awaited.
                    bets.RemoveAll(it => betIDs.Contains(it.UnmatchedBet.BetId));
                    // Sent for uBet's market only, so every ID in the group is cancelled within
                    // that one market.
                    await FrmMain.Instance.CancelBetsAsyncRequest(uBet.MarketId, betIDs);
                }
            }

            return rez;
        }

        public static bool UnmatchedBetCanceled(string betId)
        {
            return canceledBetIDs.Contains(betId);
        }

        public static List<UbicItem> UBetsInCDownForMarket(string marketID)
        {
            // Returns a new list, so the caller can iterate it while the countdown changes.
            return bets.Where(b => b.UnmatchedBet.MarketId == marketID).ToList();
        }

        public static List<UbicItem> UBetsInCDownForRunner(string mid, List<RunnerId> runIDs)
        {
            // Keeps items in this market whose runner equals any of the given runner IDs.
            return bets.Where(b => b.UnmatchedBet.MarketId == mid && runIDs.Contains(b.UnmatchedBet.RunId)).ToList();
        }

        public static string[] CancelASAPsMarketIDs()
        {
            // Each market with at least one flagged item appears once.
            return bets.Where(it => it.CancelASAP).Select(it => it.UnmatchedBet.MarketId).Distinct().ToArray();
        }

        public static void CancelASAPs(CurrentOrderSummaryReport ordersReport, FrmMain frmMain)
        {
            List<CurrentOrderSummary> forCancel = new List<CurrentOrderSummary>();

            // Snapshot of the flagged bets, taken before the removals below.
            UnmatchedBet[] infoList= bets.Where(it => it.CancelASAP).Select(it => it.UnmatchedBet).ToArray();

            foreach (CurrentOrderSummary ordSmr in ordersReport.CurrentOrders)
            {
                foreach (UnmatchedBet ubInfo in infoList)
                {
                    // An executable order matches a flagged bet on side, market, runner and price;
                    // size is not compared, so several orders at one price can match one bet.
                    if (ordSmr.Status == OrderStatus.EXECUTABLE &&
                        ordSmr.Side == ubInfo.Side &&
                        ordSmr.MarketId == ubInfo.MarketId &&
                        ordSmr.RunId.Equals(ubInfo.RunId) &&
                        ordSmr.PriceSize.Price == ubInfo.Price)
                    {
                        // Each order is listed once even when it matches several flagged bets.
                        if (!forCancel.Select(it => it.BetId).Contains(ordSmr.BetId))
                        {
                            forCancel.Add(ordSmr);
                        }
                    }
                }
            }

            foreach (string mid in forCancel.Select(it => it.MarketId).Distinct())
            {
                IEnumerable<CurrentOrderSummary> forCanceliSetMarketa = forCancel.Where(it => it.MarketId == mid);

                IEnumerable<int> corns = forCanceliSetMarketa.Select(it => it.CORN());
                // Countdown items whose CORN matches one of this market's matched orders are
                // dropped before the cancel is sent.
                bets.RemoveAll(it => corns.Contains(it.UnmatchedBet.CORN));

                // One cancel request per market, run on the thread pool and not awaited;
                // CancelAlll is left as it is.
                Task.Run(() => frmMain.CancelBetsAsyncRequest(mid, forCanceliSetMarketa.Select(it => it.BetId)));
            }
        }

        public static void CancelASAPsForRunner(string marketId, RunnerId runId)
        {
            // Only sets flags; the cancels themselves come later from CancelIN, ProcessBet or
            // CancelASAPs.
            foreach (UbicItem ubic in bets.Where(it => it.UnmatchedBet.MarketId == marketId && it.UnmatchedBet.RunId.Equals(runId)))
            {
                ubic.CancelASAP = true;
            }
        }
    }
}
