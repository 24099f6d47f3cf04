/*
 * Places one runner's stake in fixed-size slices on the market the main form shows, one slice at a
 * time. The constructor adds the feed to a shared static list and places the first slice at once.
 * NoviPodaci starts the feed's timer only when it sees the previous slice's order fully matched,
 * so each later slice waits that interval after the match. NoviPodaci also copies bet ids onto
 * feeds by matching the customer order reference each slice was tagged with. A feed leaves the
 * list when its remaining stake reaches zero or a market or runner removal deactivates it.
 */
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    public class DripFeed
    {
        /// <summary>
        /// Starts stopped, and Timer_Tick stops it before each slice, so it fires once per start by
        /// NoviPodaci rather than repeating.
        /// </summary>
        private readonly Timer timer;
        private static readonly List<DripFeed> dripFeeds = new List<DripFeed>();
        /// <summary>
        /// Cutoff for EXECUTION_COMPLETE orders in NoviPodaci. It moves to the matched time of each
        /// order that restarts a timer, so later calls no longer select that same completed order.
        /// </summary>
        private static DateTime poslednjaObrada;
        public const string COR_oznaka = "DF";

        public DataUcDripFeed DfData { get; private set; }
        public double PreostaliStake { get; private set; }
        public string MarketId { get; private set; }
        public RunnerId RunId { get; private set; }
        public string RunnerName() => MarketCats.GetRunnerName(MarketId, RunId);
        public DateTime DatumVreme { get; private set; }  // koristi se za fju GetHashCode
        public string UnmatchedBetId { get; set; }
        public string UnmatchedCustOrdRef { get; set; }  // Za svaki ovaj DF se stvara poseban CustOrdRef


        public DripFeed(DataUcDripFeed data)
        {
            DatumVreme = CorrectTime.Now;
            DfData = data;
            PreostaliStake = DfData.StakeTotal;

            timer = new Timer();
            timer.Tick += Timer_Tick;
            timer.Interval = DfData.MilliSecsBetween();
            dripFeeds.Add(this);
            // Shared by all drip feeds: only EXECUTION_COMPLETE orders matched after this moment restart
            // timers, so creating a new feed moves it back five seconds for every feed.
            poslednjaObrada = CorrectTime.Now.AddSeconds(-5);  // Ovde se početna vrednost postavlja da bi prve iteracije na Tick mogle da se izvrše

            Aktiviraj();  // Prvo aktiviranje nema timer pauzu
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            Aktiviraj();
        }
        /// <summary>
        /// Places one slice at the current price of the feed's runner. Any failure, including a
        /// missing market book or price, is logged here, because an exception escaping an async
        /// void method would reach no caller. MarketId and RunId are set only after PlaceOrder
        /// returns, so a feed whose first slice failed is not found by the market and runner
        /// queries.
        /// </summary>
        private async void Aktiviraj()
        {
            try
            {
                FrmMain glavna = FrmMain.Instance;
                string mid = glavna.MainMCat.MarketId;
                RunnerId runId = DfData.SelectedRunId;
                RunnerDescription it = glavna.MainMCat.Runners.Where(r => r.RunId.Equals(runId)).FirstOrDefault();
                ExtraMarketInfoItem x = ExtraMarketInfo.VratiInfo(mid);

                if (!BfDataSupplier.GetCurrentMBookRun(mid, runId, out MarketBook mBook, out Runner runner))
                    throw new Exception("DripFeed: MarketBook data (prices, stakes...) are not yet available for this market.");

                // The last slice takes only what is left: a total of 10 with a drip of 3 gives
                // slices of 3, 3, 3 and 1.
                double stake = Math.Min(DfData.StakeDrip, PreostaliStake);

                double? marketPrice = DfData.DripFeedPrice == ToolDripFeedPrice.LastTraded ? runner.LastPriceTraded : Kvota.BestPriceNull(runner, DfData.Side);
                if (!marketPrice.HasValue) throw new Exception(DfData.DripFeedPrice == ToolDripFeedPrice.LastTraded ? "Last traded" : "Best back price is unavailable for this runner." );

                // A new reference per slice lets NoviPodaci tell this slice's orders apart from
                // the feed's earlier ones.
                UnmatchedCustOrdRef = CustOrdRef.IzracunajNovuStavku(COR_oznaka);
                await OrderActions.PlaceOrder(DfData.Side, marketPrice.Value, stake, x.BetDelay, false, false, mid, runId, it.RunnerName, COR_oznaka);

                MarketId = mid;
                RunId = runId;
            }
            catch (Exception ex)
            {
                Logger.AddToLog("Placing DripFeed order error: " + ex.Message, LoggerMsgType.UserMsg);
            }
            // Runs after a failed placement too, so a failed slice still counts against the
            // remaining stake.
            PospremiPosleAktiviranja();
        }
        private void PospremiPosleAktiviranja()
        {
            // Subtracts the full drip, not the smaller last slice: 10 with a drip of 3 goes 7, 4,
            // 1, -2, and the feed ends after the fourth slice.
            PreostaliStake -= DfData.StakeDrip;
            if (PreostaliStake <= 0)
            {
                Deaktiviraj();
                return;
            }

            UcUnmatchedDF fokListica = FindUcUnmatchedDF();
            if (fokListica != null)
            {
                fokListica.DisplayData(this);
            }
        }
        private UcUnmatchedDF FindUcUnmatchedDF()
        {
            // Compares GetHashCode values, which include PreostaliStake, so the value changes
            // after every slice.
            return FrmMain.Instance.pnlUnmatched.Controls.OfType<UcUnmatchedDF>().ToList().Find(it => it.DripFeed.GetHashCode() == this.GetHashCode());
        }

        public void Deaktiviraj()
        {
            timer.Stop();
            timer.Dispose();
            dripFeeds.Remove(this);
        }


        public static void RemoveAllForMarket(string marketId)
        {
            // DripFeedsForMarket returns a copy, so removing feeds from the list during this loop
            // is allowed.
            DripFeedsForMarket(marketId).ForEach(it => it.Deaktiviraj());
        }
        public static List<DripFeed> DripFeedsForMarket(string marketId)
        {
            return dripFeeds.Where(it => it.MarketId == marketId).ToList();
        }
        public static void RemoveForRunner(string marketId, RunnerId runId, Side? side)
        {
            // A null side deactivates the runner's feeds of every side; otherwise only those on
            // the given side.
            foreach(DripFeed it in DripFeedsForRunner(marketId, runId).Where(it => !side.HasValue || side.Value == it.DfData.Side))
            {
                it.Deaktiviraj();
            }
        }
        public static List<DripFeed> DripFeedsForRunner(string marketId, RunnerId runId)
        {
            return dripFeeds.Where(it => it.MarketId == marketId && it.RunId.Equals(runId)).ToList();
        }
        public static DripFeed DripFeedForBetId(string marketId, string betId)
        {
            // Returns the first match in list order, or null.
            return dripFeeds.Find(it => it.MarketId == marketId && it.UnmatchedBetId == betId);
        }
        public static DripFeed DripFeedForCustOrdRef(string marketId, string custOrdRef)
        {
            // Substring match: the order's full reference must contain the slice reference created
            // in Aktiviraj.
            return dripFeeds.Find(it => it.MarketId == marketId && custOrdRef.Contains(it.UnmatchedCustOrdRef));
        }
        /// <summary>
        /// Receives the latest orders of one market. Bet ids are copied for every tagged executable
        /// order even while the tool is disabled, but timers restart only while it is enabled.
        /// </summary>
        public static void NoviPodaci(string marketId, List<CurrentOrderSummary> marketOrders)
        {
            UcToolDripFeed ucDF = UcTool.UcToolDripFeed;
            if (ucDF == null) return;

            // Ovde preuzimamo BetId za sve dripfeed-obične naloge, ne sme u ovoj funkciji da se filtrira po UcDripFeed.ToolEnabled ili IsSelectedRunner
            foreach (CurrentOrderSummary it in marketOrders.Where(it => it.Status == OrderStatus.EXECUTABLE && CustOrdRef.SadrziOznaku(it.CustomerOrderRef, COR_oznaka)).ToList())
            {
                DripFeed it2 = DripFeedForCustOrdRef(it.MarketId, it.CustomerOrderRef);
                if (it2 != null) it2.UnmatchedBetId = it.BetId;
            }

            // Built before the loop, so advancing poslednjaObrada inside the loop does not hide
            // orders from feeds checked later in the same call.
            List<CurrentOrderSummary> potrebnidf = marketOrders.Where(it => it.Status == OrderStatus.EXECUTION_COMPLETE && it.MatchedDate.ToLocalTime() > poslednjaObrada && CustOrdRef.SadrziOznaku(it.CustomerOrderRef, COR_oznaka)).ToList();

            if ( ucDF.ToolEnabled && potrebnidf.Count() > 0 )
            {
                foreach (DripFeed it in DripFeedsForMarket(marketId))  // Mora da se pokrene Timer za svaki dripfeed pojedinačno
                {
                    // Requires the same runner and the feed's current slice reference, so a
                    // completed order from an earlier slice does not restart the feed.
                    CurrentOrderSummary it2 = potrebnidf.Find(it3 => it3.RunId.Equals(it.RunId) && it.UnmatchedCustOrdRef != null && CustOrdRef.UzmiStavku(it3.CustomerOrderRef, COR_oznaka) == it.UnmatchedCustOrdRef);
                    if (it2 != null)
                    {
                        it.timer.Start();
                        poslednjaObrada = it2.MatchedDate.ToLocalTime();
                    }
                }
            }
        }
        public override int GetHashCode()
        {
            // Sum of the market and runner hashes, the creation time and the remaining stake in
            // thousandths: 4.5 left adds 4500.
            return (MarketId?.GetHashCode() ?? 0) + 17 * (RunId?.GetHashCode() ?? 0) + DatumVreme.GetHashCode() + (int)(1000 * PreostaliStake);
        }
    }
}
