/*
 * Polls market books in chunks and republishes them once a full set has been gathered. The
 * singleton's GetDataAsync is called repeatedly, and each call fetches at most five market IDs, so
 * N markets take Ceiling(N / 5) calls. A new pass starts only after RefreshRate minus
 * BfDataSupplier.RefreshDelta milliseconds have passed since the previous pass began. Books gather
 * until there are as many as market IDs; they are then stripped of small price levels and passed
 * to BfDataSupplier.GotNewMBooks, and in all-bets display outside practice mode they are also
 * merged into one order report for BfDataSupplier.GotNewOrders. Init must run first to set the
 * rate and clear the pass timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NortaTor.Classes;
using NortaTor.Classes.TO;

namespace NortaTor.F.Data
{
    public sealed class DataSupMBooks
    {
        public static DataSupMBooks Instance { get; } = new DataSupMBooks();
        private DataSupMBooks() { }

        /// <summary>
        /// Milliseconds between the starts of two polling passes; Init sets it to 1000.
        /// </summary>
        public int RefreshRate { get; set; }

        /// <summary>
        /// Time the current pass began; DateTime.MinValue from Init lets the first call start a
        /// pass at once.
        /// </summary>
        DateTime lastGetMarketBook;
        /// <summary>
        /// Index of the next chunk to fetch; nonzero means a pass is unfinished, so the next call
        /// continues it without waiting for the interval.
        /// </summary>
        int idxRound;
        /// <summary>
        /// Number of chunks in the current pass, computed only when idxRound is zero.
        /// </summary>
        int cntRounds;
        const int maxIDsPerRound = 5;
        /// <summary>
        /// Market IDs read from BfDataSupplier.MBookMarketIDs at the start of each pass; every
        /// chunk of that pass is sliced from this list.
        /// </summary>
        List<string> allMarketIDs;
        /// <summary>
        /// Books gathered so far in the current pass.
        /// </summary>
        List<MarketBook> allMBooks = new List<MarketBook>();

        public void Init()
        {
            RefreshRate = 1000;
            lastGetMarketBook = DateTime.MinValue;
        }

        public async Task GetDataAsync()
        {
            // A call fetches only if the interval has elapsed or a pass is midway; otherwise it
            // returns doing nothing.
            if ((CorrectTime.Now - lastGetMarketBook).TotalMilliseconds > RefreshRate - BfDataSupplier.RefreshDelta || idxRound > 0)
            {
                if (idxRound == 0)
                {
                    allMarketIDs = BfDataSupplier.MBookMarketIDs;
                    lastGetMarketBook = CorrectTime.Now;
                    // An empty list ends the call with idxRound still zero, so a later call
                    // retries once the interval has passed again.
                    if (allMarketIDs.Count == 0)
                        return;
                    // Example: 12 IDs give Ceiling(12 / 5) = 3 chunks, holding IDs 0-4, 5-9 and
                    // 10-11.
                    cntRounds = (int)Math.Ceiling((double)allMarketIDs.Count / maxIDsPerRound);
                }

                List<string> ids = allMarketIDs.Skip(idxRound * maxIDsPerRound).Take(maxIDsPerRound).ToList();
                // The index advances before the await and wraps after the last chunk; with 3
                // chunks it goes 1, 2, 0, and zero makes the next call start a new pass.
                idxRound = (idxRound + 1) % cntRounds;
                // The list call runs on a thread-pool thread, so the calling thread is not blocked
                // while it waits.
                var mb = await Task.Run(() =>
                {
                    return BfDataSupplier.AsyncClient.ListMarketBook(ids, UserSettings.MatchedDisplay);
                });

                if (mb != null)
                {
                    // Market IDs found both in books already gathered and in this reply; an
                    // overlap is only logged, and the books are still added.
                    var common = from b1 in allMBooks.Select(it => it.MarketId)
                                 from b2 in mb.Select(it => it.MarketId)
                                 where b1 == b2
                                 select b1;

                    if (common.Count() > 0)
                        Logger.AddToLog(string.Format($"DataSupMBooks.GetDataAsync(): common.Count() > 0, rr: {RefreshRate}, Mcnt: {allMarketIDs.Count}"), LoggerMsgType.AppMsg);

                    allMBooks.AddRange(mb);
                }

                // Publishing waits until the number of gathered books reaches the number of IDs; a
                // null reply adds nothing toward that count.
                if (allMBooks.Count >= allMarketIDs.Count)
                {
                    foreach (var it in allMBooks)
                    {
                        foreach (var it2 in it.Runners)
                        {
                            // Levels smaller than the minimum stake are removed, with 0.01 of
                            // slack so a size equal to the minimum survives a rounding difference;
                            // with a minimum of 2, sizes below 1.99 go.
                            it2.ExchangePrices.AvailableToBack.RemoveAll(it3 => it3.Size < Currencies.MinStake - 0.01);
                            it2.ExchangePrices.AvailableToLay.RemoveAll(it3 => it3.Size < Currencies.MinStake - 0.01);
                        }
                    }
                    BfDataSupplier.GotNewMBooks(allMBooks);

                    if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets && (!UserSettings.PracticeMode))
                    {
                        var allCORs = new List<CurrentOrderSummaryReport>();

                        foreach (var it in allMBooks)
                            allCORs.Add(MarketBookToCOSReport(it));

                        if (allCORs.Count > 0)
                        {
                            // Orders of every other market are appended to the first report, so a
                            // single merged report is sent.
                            var ret = allCORs.First();
                            for (int i = 1; i < allCORs.Count; i++)
                                ret.CurrentOrders.AddRange(allCORs[i].CurrentOrders);

                            BfDataSupplier.GotNewOrders(ret);
                        }
                    }
                    // A new list rather than Clear, so the list already handed to GotNewMBooks
                    // keeps its contents.
                    allMBooks = new List<MarketBook>();
                }
            }
        }

        /// <summary>
        /// Builds an order report from one market book: each executable order becomes a summary as
        /// it stands, and each match becomes a completed summary priced at its match price, taking
        /// the customer order reference of the order with the same BetId.
        /// </summary>
        private static CurrentOrderSummaryReport MarketBookToCOSReport(MarketBook mb)
        {
            CurrentOrderSummaryReport ret = new CurrentOrderSummaryReport
            {
                MoreAvailable = false,
                CurrentOrders = new List<CurrentOrderSummary>()
            };
            var sco = new Dictionary<string, string>();
            var matchedBets = new List<string>();

            foreach (var it in mb.Runners)
            {
                if (it.Orders != null)
                {
                    foreach (var it2 in it.Orders)
                    {
                        if (it2.Status == OrderStatus.EXECUTABLE)
                        {
                            var x = new CurrentOrderSummary
                            {
                                BetId = it2.BetId,
                                Status = it2.Status,
                                MarketId = mb.MarketId,
                                SelectionId = it.SelectionId.ToString(),
                                Side = it2.Side,
                                SizeRemaining = it2.SizeRemaining ?? 0d,
                                PriceSize = new PriceSize(it2.Price, it2.Size),
                                AveragePriceMatched = it2.AvgPriceMatched ?? 0d,
                                PersistenceType = it2.PersistenceType,
                                CustomerOrderRef = it2.CustomerOrderRef
                            };
                            if (it2.PlacedDate.HasValue)
                                x.PlacedDate = it2.PlacedDate.Value;

                            ret.CurrentOrders.Add(x);

                            matchedBets.Add(it2.BetId);
                        }
                        // Every order, executable or not, is recorded by BetId so that matches can
                        // find their reference; a BetId seen twice makes Add throw.
                        sco.Add(it2.BetId, it2.CustomerOrderRef);
                    }
                }

                if (it.Matches != null)
                {
                    foreach (var it2 in it.Matches)
                    {
                        var x = new CurrentOrderSummary
                        {
                            BetId = it2.BetId,
                            Status = OrderStatus.EXECUTION_COMPLETE,
                            MarketId = mb.MarketId,
                            SelectionId = it.SelectionId.ToString(),
                            Side = it2.Side,
                            Handicap = 0d,
                            SizeMatched = it2.Size,
                            PriceSize = new PriceSize(it2.Price, it2.Size),
                            AveragePriceMatched = it2.Price,
                            MatchedDate = it2.MatchDate
                        };
                        // A runner's orders are recorded before its matches, so a match finds its
                        // own order's reference; a match with no recorded order is left without
                        // one.
                        if (sco.ContainsKey(it2.BetId))
                            x.CustomerOrderRef = sco[it2.BetId];
                        ret.CurrentOrders.Add(x);
                    }
                }
            }
            return ret;
        }
    }
}
