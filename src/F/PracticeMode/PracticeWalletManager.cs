using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NortaTor.F.PracticeMode
{
    /// <summary>
    /// The simulated wallet of practice mode: a start amount, plus the settled P/L of the closed
    /// practice markets, less the exposure of the open practice orders. A market is settled the
    /// first time its book in PracticeOrders.MarketBooks is CLOSED; its winners are read from the
    /// runners' status in that book.
    /// </summary>
    public static class PracticeWalletManager
    {
        public const double StartBalance = 1000;

        /// <summary>
        /// Settled markets and their P/L, in the order they closed.
        /// </summary>
        private static readonly List<KeyValuePair<string, double>> closedMarketsPLs = new List<KeyValuePair<string, double>>();
        private static readonly object objLock = new object();

        /// <summary>
        /// The market shown when the funds were last asked for.
        /// </summary>
        public static string SelectedMarketId { get; set; }

        public static AccountFundsResponse GetAccountFunds()
        {
            lock (objLock)
            {
                SettleClosedMarkets();

                double settled = closedMarketsPLs.Sum(it => it.Value);
                double exposure = 0;
                foreach (string marketId in PracticeOrders.Orders.Select(it => it.MarketId).Distinct().ToList())
                {
                    if (!IsClosed(marketId))
                        exposure += MarketExposure(marketId);
                }

                return new AccountFundsResponse
                {
                    AvailableToBetBalance = Math.Round(StartBalance + settled - exposure, 2)
                };
            }
        }

        public static string ClosedMarketsPLsToString
        {
            get
            {
                lock (objLock)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var it in closedMarketsPLs)
                    {
                        sb.AppendLine($"{it.Key}\t{it.Value:0.00}");
                    }
                    sb.AppendLine($"Total\t{closedMarketsPLs.Sum(it => it.Value):0.00}");
                    return sb.ToString();
                }
            }
        }

        private static bool IsClosed(string marketId) => closedMarketsPLs.Any(it => it.Key == marketId);

        private static List<CurrentOrderSummary> MarketOrders(string marketId) =>
            PracticeOrders.Orders.Where(it => it.MarketId == marketId).ToList();

        private static void SettleClosedMarkets()
        {
            IList<MarketBook> books = PracticeOrders.MarketBooks;
            if (books == null) return;

            foreach (MarketBook mb in books.ToList())
            {
                if (mb == null || mb.Status != MarketStatus.CLOSED || IsClosed(mb.MarketId)) continue;

                List<CurrentOrderSummary> orders = MarketOrders(mb.MarketId);
                if (orders.Count == 0) continue;

                double pl = 0;
                // Unmatched orders lapse when the market closes; matched ones are paid on the
                // runner's result, a runner neither WINNER nor LOSER (e.g. removed) voids its bets.
                foreach (CurrentOrderSummary o in orders.Where(it => it.SizeMatched > 0))
                {
                    Runner r = mb.Runners?.FirstOrDefault(it => it.RunId.Equals(o.RunId));
                    if (r != null && (r.Status == RunnerStatus.WINNER || r.Status == RunnerStatus.LOSER))
                        pl += OrderPL(o, r.Status == RunnerStatus.WINNER);
                }

                closedMarketsPLs.Add(new KeyValuePair<string, double>(mb.MarketId, Math.Round(pl, 2)));
            }
        }

        /// <summary>
        /// The worst outcome of the matched orders (as a positive loss, 0 when every outcome
        /// wins) plus what the unmatched orders could still lose: a back's remaining stake, a
        /// lay's remaining liability.
        /// </summary>
        private static double MarketExposure(string marketId)
        {
            List<CurrentOrderSummary> orders = MarketOrders(marketId);
            List<CurrentOrderSummary> matched = orders.Where(it => it.SizeMatched > 0).ToList();

            List<RunnerId> runIds = orders.Select(it => it.RunId).Distinct().ToList();
            MarketBook mb = PracticeOrders.MarketBooks?.FirstOrDefault(it => it?.MarketId == marketId);
            // Unless the book shows that every runner has an order, a runner without orders may
            // win: that outcome is counted too.
            bool otherRunnerOutcome = mb?.Runners == null || mb.Runners.Any(r => !runIds.Any(id => id.Equals(r.RunId)));

            List<double> outcomes = new List<double>();
            foreach (RunnerId winner in runIds)
            {
                outcomes.Add(matched.Sum(o => OrderPL(o, o.RunId.Equals(winner))));
            }
            if (otherRunnerOutcome)
            {
                outcomes.Add(matched.Sum(o => OrderPL(o, false)));
            }

            double worst = outcomes.Count == 0 ? 0 : Math.Min(0, outcomes.Min());

            double unmatched = orders.Where(it => it.Status.IsUnmatched())
                .Sum(o => o.Side.IsBack() ? o.SizeRemaining : Utils.Profit(o.SizeRemaining, o.PriceSize.Price));

            return -worst + unmatched;
        }

        private static double OrderPL(CurrentOrderSummary o, bool runnerWins)
        {
            double win = Utils.Profit(o.SizeMatched, o.AveragePriceMatched);
            if (o.Side.IsBack())
                return runnerWins ? win : -o.SizeMatched;
            return runnerWins ? -win : o.SizeMatched;
        }
    }
}
