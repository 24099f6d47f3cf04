/*
 * Keeps a shared static list of stop-loss entries and acts on them as market data and order
 * updates arrive. Each market book from BfDataSupplier is checked against every entry for that
 * market. When the last traded price reaches the entry's price, the entry is removed and an order
 * is placed, either a plain order tagged "SL" or a hedge tagged "SHR". Otherwise trailing entries
 * are moved after the price. A second NoviPodaci overload takes the market's current orders: it
 * creates Auto or Trail entries for new orders, relinks trailing entries to their matched orders,
 * and shrinks or drops entries as their own orders fill. Setting Size, Price or Side refreshes the
 * matching unmatched-SL controls on the main form.
 */
using BV;
using NortaTor.F;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.F.RunSel;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// All properties have private setters, so only this class fills them, through object
    /// initializers in ManualStopLoss and PostaviAutoSL and the update paths below.
    /// </summary>
    public class StopLoss
    {
        /// <summary>
        /// Passed as the tag to PlaceOrder for normal stop-loss orders; PostaviAutoSL skips orders
        /// whose customer reference has this tag, so a stop-loss order does not create a new stop
        /// loss of its own.
        /// </summary>
        public const string COR_oznaka = "SL";

        public string MarketId { get; private set; }
        public RunnerId RunId { get; private set; }

        public ToolStopLossTypes Types { get; private set; }

        private double size;
        /// <summary>
        /// The refresh runs only on a real change, including the first assignment in an object
        /// initializer when the value differs from zero.
        /// </summary>
        public double Size { get { return size; } private set { if (value != size) { size = value; AzurirajUnmatchedSL(); } } }

        /// <summary>
        /// Finds the first unmatched-SL control on the unmatched panel, and the first on each
        /// ladder, whose stop loss has the same runner, and hands it this instance. The match is by
        /// runner only, not by market.
        /// </summary>
        private void AzurirajUnmatchedSL()
        {
            UcUnmatchedSL usl = FrmMain.Instance.pnlUnmatched.Controls.OfType<UcUnmatchedSL>().Where(it => it.StopLoss.RunId.Equals(RunId)).FirstOrDefault();
            if (usl != null)
                usl.StopLoss = this;

            foreach (UcLadderCtrl ulc in FrmMain.Instance.PnlLadder.Controls.OfType<UcLadderCtrl>())
            {
                UcUnmatchedSL_Ladder uslLadder = ulc.PnlUnmatched.Controls.OfType<UcUnmatchedSL_Ladder>().Where(it => it.StopLoss.RunId.Equals(RunId)).FirstOrDefault();
                if (uslLadder != null)
                    uslLadder.StopLoss = this;
            }
        }
        

        private readonly Double? sizeCalculated;

        public int StakeOffset { get; private set; }
        public ToolStopLossStakeOffset StakeOffsetUnit { get; private set; }

        public int MaxStakeOffset { get; private set; }


        private double price;
        public double Price { get { return price; } private set { if (price != value) { price = value; AzurirajUnmatchedSL(); } } }


        private Side side;
        public Side Side { get { return side; } private set { if (side != value) { side = value; AzurirajUnmatchedSL(); } } }


        /// <summary>
        /// Set only by PostaviAutoSL, so manual entries keep null; trailing waits until this order
        /// is no longer unmatched, and RemoveAutoSL_ForRunner(betIDs) finds entries by its BetId.
        /// </summary>
        public CurrentOrderSummary Order { get; private set; }
        /// <summary>
        /// Cutoff time: NoviPodaciSpec counts only orders sent or matched after it, and
        /// PostaviNovoDatumVreme only moves it forward.
        /// </summary>
        public DateTime DatumVreme { get; private set; }

        /// <summary>
        /// For Hedge entries the size shown is sizeCalculated, or "H" when it has no value; other
        /// entries show Size.
        /// </summary>
        public String SizeToString(Boolean withCurrency = true)
        {
            if (Types.Contains(ToolStopLossType.Hedge))
                return sizeCalculated != null ? (withCurrency ? sizeCalculated.Value.ToString2OC() : sizeCalculated.Value.ToString2O()) : "H";
            else
                return withCurrency ? Size.ToString2OC() : Size.ToString2O();
        }


        /// <summary>
        /// Remembers the orders from the last NoviPodaci(marketId, orders) call, so PostaviAutoSL
        /// creates entries only for orders that NoviOrder reports as new.
        /// </summary>
        private static PoslednjaObrada poslednjaObrada = new PoslednjaObrada();
        private static readonly List<UnmatchedBet> sharedOrders = new List<UnmatchedBet>();
        private static readonly List<UnmatchedBet> smallOrders = new List<UnmatchedBet>();

        public static void AddToSharedOrders(UnmatchedBet ub) { sharedOrders.Add(ub); }
        /// <summary>
        /// Decides by the "SHR" tag in CustomerOrderRef alone; FindInSmallOrders does the same with
        /// "SML".
        /// </summary>
        public static Boolean FindInSharedOrders(CurrentOrderSummary o, Boolean delete = false) { return CustOrdRef.SadrziOznaku(o.CustomerOrderRef, "SHR"); }

        public static void AddToSmallOrders(UnmatchedBet ub) { smallOrders.Add(ub); }
        public static Boolean FindInSmallOrders(CurrentOrderSummary o, Boolean delete = false) { return CustOrdRef.SadrziOznaku(o.CustomerOrderRef, "SML"); }


        #region static event triggered methods

        /// <summary>
        /// Registry for all markets; both adding paths check first for an entry on the same market
        /// and runner, so the lookups by runner take the first match.
        /// </summary>
        static readonly List<StopLoss> stopLosses = new List<StopLoss>();

        /// <summary>
        /// A static constructor runs on the first use of the type, so market books are not watched
        /// until something touches StopLoss.
        /// </summary>
        static StopLoss()
        {
            BfDataSupplier.NewMarketBook += BfDataSupplier_NewMarketBook;
        }

        /// <summary>
        /// An exception is logged and ends the loop, so the remaining books of that batch are not
        /// checked.
        /// </summary>
        private static void BfDataSupplier_NewMarketBook(int idx)
        {
            try
            {
                foreach (MarketBook mb in BfDataSupplier.MarketBooks[idx].MarketBooks)
                {
                    NoviPodaci(mb);
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static void ObrisiStopLoss(StopLoss stopLoss)
        {
            stopLosses.Remove(stopLoss);
        }

        /// <summary>
        /// Acts as a toggle: a second call with the same market, runner, price and side removes the
        /// entry and returns. Otherwise a new entry is made only when the stop-loss tool exists and
        /// has this runner selected, and it replaces any entry the runner already has.
        /// </summary>
        public static void ManualStopLoss(string marketId, RunnerId runId, ToolStopLossTypes types, double size, double price, Side side, int StakeOffset, ToolStopLossStakeOffset StakeOffsetUnit)
        {
            StopLoss stopLoss = stopLosses.Where(it => it.MarketId == marketId && it.RunId.Equals(runId) && it.Price == price && it.Side == side).FirstOrDefault();
            if (stopLoss != null)
            {
                ObrisiStopLoss(stopLoss);
                return;
            }

            UcToolStopLoss usl = UcTool.UcToolStopLoss;
            if (usl != null && usl.IsSelectedRunner(runId))
            {
                stopLoss = stopLosses.Where(it => it.MarketId == marketId && it.RunId.Equals(runId)).FirstOrDefault();
                if (stopLoss != null)
                    ObrisiStopLoss(stopLoss);

                stopLoss = new StopLoss { MarketId = marketId, RunId = runId, Types = types, Price = price, Size = size, Side = side, StakeOffsetUnit = StakeOffsetUnit, StakeOffset = StakeOffset, DatumVreme = CorrectTime.Now };
                stopLosses.Add(stopLoss);
            }
        }

        /// <summary>
        /// Builds the hedge bet, registers it as a countdown placement, and places it with the
        /// "SHR" tag. The cancel request for the runner's unmatched orders starts first and is
        /// awaited just before placing, so preparation runs while the cancel is in flight.
        /// </summary>
        private async void PodeliPriprema()
        {
            if (UcRunnerVisible.FindOnPanel(RunId) != null)
            {
                // šaljem zahtev za otkazivanje svih unmatched ponuda za ovaj konj
                var cancelTask = FrmMain.Instance.CancelUnmatchedOrdersForRunner(MarketId, RunId);

                // BtnShareDisplayHedge returns the hedge bet in the button's Tag; the button only
                // carries that value and is not added to any form here.
                Button btnShareDisplayHedge = new Button();
                ShareProfit.BtnShareDisplayHedge(btnShareDisplayHedge, MarketId, RunId, Price);
                UnmatchedBet ub = btnShareDisplayHedge.Tag as UnmatchedBet;
                ub.RunnerName = MarketCats.GetRunnerDesc(MarketId, ub.RunId)?.RunnerName;

                ub.BetId = UBetsInCDown.CDownBetId;
                UBetsInCDown.Add(new UnmatchedBetForCDown(ub, CDownAction.Place));

                // pripremam SHR order
                AddToSharedOrders(ub);

                ExtraMarketInfoItem emii = ExtraMarketInfo.VratiInfo(ub.MarketId);
                // A market with no extra info is treated as having no bet delay.
                Int32 inPlayDelay = emii == null ? 0 : emii.BetDelay;

                // šaljem zahtev za podeli order koji imam spreman
                if (ub != null && ub.Size > 0)
                {
                    await cancelTask;
                    await OrderActions.PlaceOrder(ub.Side, ub.Price, ub.Size, inPlayDelay, false, true, MarketId, ub.RunId, ub.RunnerName, "SHR");
                }
            }
        }

        public static List<StopLoss> StopLossesForMarket(String marketId)
        {
            return stopLosses.Where(it => it.MarketId == marketId).ToList();
        }

        public static void RemoveAllForMarket(string marketId)
        {
            stopLosses.RemoveAll(it => it.MarketId == marketId);
        }

        public static StopLoss StopLossForRunner(String marketId, RunnerId runId)
        {
            return stopLosses.Where(it => it.MarketId == marketId && it.RunId.Equals(runId)).FirstOrDefault();
        }

        public static void RemoveForRunner(String marketId, RunnerId runId, Side? nside)
        {
            StopLoss sl = StopLossForRunner(marketId, runId);
            if (sl != null && sl.Side.SameOrNull(nside))
                stopLosses.Remove(sl);
        }

        public static void RemoveAutoSL_ForRunner(String marketId, RunnerId runId)
        {
            StopLoss sl = StopLossForRunner(marketId, runId);
            if (sl != null && sl.Types.Contains(ToolStopLossType.Auto, ToolStopLossType.Trail))
                ObrisiStopLoss(sl);
        }

        public static void RemoveAutoSL_ForRunner(IEnumerable<String> betIDs)
        {
            List<StopLoss> cStopLossi = stopLosses.Where(it => it.Order != null && betIDs.Contains(it.Order.BetId) && it.Types.Contains(ToolStopLossType.Auto, ToolStopLossType.Trail)).ToList();
            foreach (StopLoss sl in cStopLossi)
                ObrisiStopLoss(sl);
        }

        /// <summary>
        /// The entry removes itself before the await, so later market books cannot trigger it again
        /// while the order is pending. A normal entry becomes an order at its own Side, Price and
        /// Size.
        /// </summary>
        private async void Aktiviraj()
        {
            ObrisiStopLoss(this);

            if (Types.Contains(ToolStopLossType.Hedge)) // podeli
                PodeliPriprema();
            else // postavka normalnog stop lossa
            {
                RunnerDescription rd = MarketCats.GetRunnerDesc(MarketId, RunId);
                ExtraMarketInfoItem emii = ExtraMarketInfo.VratiInfo(MarketId);
                
                Logger.OutputEventTime("akt1");
                
                // Throws if the market has no extra info; a runner missing from the market
                // catalogue has no name.
                await OrderActions.PlaceOrder(Side, Price, Size, emii.BetDelay, false, false, MarketId, RunId, rd?.RunnerName, COR_oznaka);
                
                Logger.OutputEventTime("akt2");
            }
        }

        // obrada SL poodataka u slucaju promene referentne cene (LTP)
        public static void NoviPodaci(MarketBook mb)
        {
            // A book without a last match time has nothing to compare against.
            if (mb == null || mb.LastMatchTime == null)
                return;

            List<StopLoss> mStopLoss = StopLossesForMarket(mb.MarketId);
            if (mStopLoss.Count() == 0)
                return;

            // mStopLoss is a copy, so Aktiviraj can remove entries from the registry during this
            // loop.
            foreach (StopLoss sl in mStopLoss)
            {
                Runner r = mb.Runners.Where(it => it.RunId.Equals(sl.RunId)).FirstOrDefault();
                if (r != null)
                {
                    Double? refPrice = r.LastPriceTraded;
                    // && binds tighter than ||. Example: a back entry at 2.0 triggers when LTP is
                    // 1.98, and a lay entry at 3.0 triggers at 3.05. With a null LTP both lifted
                    // comparisons are false, so the code goes on to trailing, which checks for
                    // null.
                    if (sl.Side.IsBack() && refPrice <= sl.Price || sl.Side.IsLay() && refPrice >= sl.Price)
                        sl.Aktiviraj();
                    else
                        PomeranjeTrailSL(sl, r);
                }
            }
        }

        /// <summary>
        /// Applies only to Trail entries whose order is known and no longer unmatched. When
        /// RazlikaIndeksaKvota reports more than StakeOffset between LTP and the entry price, the
        /// price is reset StakeOffset indices away from LTP's index. For example, offset 3 and an
        /// LTP index of 15 give a back entry at index 12. Moves happen only when the distance
        /// exceeds the offset.
        /// </summary>
        private static void PomeranjeTrailSL(StopLoss sl, Runner runner)
        {
            if (sl.Types.Contains(ToolStopLossType.Trail) && runner.LastPriceTraded != null && sl.Order != null && !sl.Order.Status.IsUnmatched())
            {
                Double refPrice = (Double)runner.LastPriceTraded;

                if (sl.Side.IsBack() && Kvota.RazlikaIndeksaKvota(refPrice, sl.Price) > sl.StakeOffset)
                    sl.Price = Kvota.KvotaIndeksa(Kvota.IndeksKvote(refPrice) - sl.StakeOffset);

                if (sl.Side.IsLay() && Kvota.RazlikaIndeksaKvota(sl.Price, refPrice) > sl.StakeOffset)
                    sl.Price = Kvota.KvotaIndeksa(Kvota.IndeksKvote(refPrice) + sl.StakeOffset);
            }
        }


        /// <summary>
        /// Runs only when the tool exists and has slType turned on. The entry takes the side
        /// opposite the order and a price moved from the order price by the tool's offset. It is
        /// added only when the runner has no entry, the runner is selected, and the order is not
        /// itself a stop-loss order. An existing Chase entry linked to an order with the same "ORD"
        /// reference is moved to the new order instead.
        /// </summary>
        private static void PostaviAutoSL(List<CurrentOrderSummary> marketOrders, ToolStopLossType slType)
        {
            UcToolStopLoss usl = UcTool.UcToolStopLoss;
            if (usl == null || usl != null && !usl.Types.Contains(slType))
                return;

            DateTime? tipUkljucen = usl.DatumVremeUkljucenjaTipa(slType);
            // If the type has no enable time, the lifted >= comparison is false for every order,
            // so nothing is created.
            var newOrders = marketOrders.Where(it => it.SentReqDate >= tipUkljucen && poslednjaObrada.NoviOrder(it));
            if (newOrders.Count() > 0)
            {
                foreach (CurrentOrderSummary cos in newOrders)
                {
                    // Shared ("SHR") and small ("SML") orders never get their own stop loss.
                    if (!FindInSharedOrders(cos, false) && !FindInSmallOrders(cos, false))
                    {
                        Side side = cos.Side.Inverted();
                        double price = Kvota.PomeriKvotu(cos.PriceSize.Price, usl.StakeOffset, usl.StakeOffsetUnit, cos.Side, false);

                        StopLoss stopLoss = new StopLoss
                        {
                            MarketId = cos.MarketId,
                            RunId = cos.RunId,
                            Types = new ToolStopLossTypes(usl.Types),
                            Size = cos.PriceSize.Size,

                            Price = price,
                            Side = side,
                            StakeOffsetUnit = usl.StakeOffsetUnit,
                            StakeOffset = usl.StakeOffset,
                            DatumVreme = CorrectTime.Now,
                            Order = cos,
                        };

                        if (UserSettings.PracticeMode)
                        {
                            CurrentOrderSummary orjOrder = F.PracticeMode.PracticeOrders.Orders.FirstOrDefault(it => it.BetId == cos.BetId);
                            stopLoss.Size = orjOrder.PriceSize.Size;
                        }


                        StopLoss existingSL = StopLossForRunner(cos.MarketId, cos.RunId);
                        if (existingSL == null)
                        {
                            if (usl.IsSelectedRunner(stopLoss.RunId) && !CustOrdRef.SadrziOznaku(cos.CustomerOrderRef, COR_oznaka))
                                stopLosses.Add(stopLoss);
                        }
                        else if (existingSL.Order != null && 
                                    CustOrdRef.EqualCORs(existingSL.Order.CustomerOrderRef, cos.CustomerOrderRef, "ORD") && 
                                    existingSL.Types.Contains(ToolStopLossType.Chase))
                        { // u slucaju chase-a samo pomeram SL
                            // Unlike PostaviNovoDatumVreme, this sets the cutoff straight to the
                            // order's send time, so it can move backwards.
                            existingSL.Price = price;
                            existingSL.Size = cos.PriceSize.Size;
                            existingSL.DatumVreme = cos.SentReqDate;
                            existingSL.Order = cos;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The steps run in order: create entries, relink trailing orders, process fills, and save
        /// the orders last. That way NoviOrder compares against the previous call's orders.
        /// </summary>
        public static void NoviPodaci(String marketId, List<CurrentOrderSummary> marketOrders)
        {
            // postavlja automatsko postavljanje SL - mora da se pozove za sve marketOrdere (ne samo za selektovani konj), jer ovde se sve filtrira
            PostaviAutoSL(marketOrders, ToolStopLossType.Trail);
            PostaviAutoSL(marketOrders, ToolStopLossType.Auto);

            UpdateSL_ZaTrail(marketId, marketOrders);

            foreach (StopLoss sl in StopLossesForMarket(marketId))
            {
                // Only orders on the entry's runner and on the entry's own side are passed, which
                // are the closing orders, not the opposite-side order that created it.
                IEnumerable<CurrentOrderSummary> slOrders = marketOrders.Where(it => it.RunId.Equals(sl.RunId) && it.Side == sl.Side);
                sl.NoviPodaciSpec(slOrders.ToList());
            }

            poslednjaObrada.Sacuvaj(marketOrders);
        }

        /// <summary>
        /// Swaps an entry's unmatched order snapshot for the matched version with the same
        /// PriceSize and SentReqDate. Trailing needs an order that is no longer unmatched, so it
        /// can start after this.
        /// </summary>
        private static void UpdateSL_ZaTrail(String marketId, IEnumerable<CurrentOrderSummary> marketOrders)
        {
            UcToolStopLoss usl = UcTool.UcToolStopLoss;
            if (usl == null || usl != null && !usl.Types.Contains(ToolStopLossType.Trail))
                return;

            List<StopLoss> marketStopLosses = StopLossesForMarket(marketId);

            foreach (CurrentOrderSummary cos in marketOrders.Where(it => it.SizeMatched > 0))
            {
                StopLoss sl = StopLossForRunner(marketId, cos.RunId);
                if (sl != null && sl.Order != null && sl.Order.Status.IsUnmatched() && cos.Status.IsMatched() && sl.Order.PriceSize.Equals(cos.PriceSize) && sl.Order.SentReqDate == cos.SentReqDate)
                    sl.Order = cos;
            }
        }

        #endregion

        /// <summary>
        /// Unmatched orders sent after the cutoff push the cutoff past their send time. Because
        /// &amp; binds tighter than ||, an "SHR" order alone qualifies, while an "SML" order needs
        /// the tool's Auto or Trail filter. Matched sizes after the cutoff are summed: reaching
        /// Size, or any "SHR" match, removes the entry. Otherwise Size drops, for example 10 − 4 =
        /// 6, and the cutoff moves to the latest match so those fills are not counted again.
        /// </summary>
        public void NoviPodaciSpec(List<CurrentOrderSummary> slOrders)
        {
            if (slOrders == null || slOrders.Count() == 0)
                return;

            List<CurrentOrderSummary> unmatchedOrders = slOrders.Where(it => it.SentReqDate > DatumVreme && it.Status.IsUnmatched()).ToList();
            for (Int32 i = unmatchedOrders.Count - 1; i >= 0; i--)
            {
                Boolean SLfilter = UcTool.UcToolStopLoss.Types.Contains(ToolStopLossType.Auto, ToolStopLossType.Trail);
                if (FindInSharedOrders(unmatchedOrders[i], true) || FindInSmallOrders(unmatchedOrders[i], true) & SLfilter)
                {
                    PostaviNovoDatumVreme(unmatchedOrders[i].SentReqDate);
                    unmatchedOrders.RemoveAt(i);
                }
            }

            List<CurrentOrderSummary> matchedOrders = slOrders.Where(it => it.MatchedDate.ToLocalTime() > DatumVreme && it.Status.IsMatched()).ToList();
            if (matchedOrders.Count() > 0)
            {
                double newSize = matchedOrders.Sum(it => it.SizeMatched);
                if (newSize >= Size || matchedOrders.Any(it => it.CustomerOrderRef.Contains("SHR")))
                    ObrisiStopLoss(this);
                else
                {
                    Size -= newSize;
                    PostaviNovoDatumVreme(matchedOrders.Max(it => it.MatchedDate).ToLocalTime());
                }
            }
        }


        /// <summary>
        /// Keeps the cutoff from moving backwards, so fills already counted stay excluded.
        /// </summary>
        private void PostaviNovoDatumVreme(DateTime novoDatumVreme)
        {
            if (novoDatumVreme > DatumVreme)
                DatumVreme = novoDatumVreme;
        }

        #region Equals & GetHashCode & ToString

        /// <summary>
        /// Uses the same four fields as ManualStopLoss's toggle, ignoring size and types;
        /// List.Remove in ObrisiStopLoss relies on this to find the entry to remove.
        /// </summary>
        public override bool Equals(object obj)
        {
            StopLoss tob = obj as StopLoss;
            if (tob == null)
                return false;

            return MarketId == tob.MarketId && RunId.Equals(tob.RunId) && Price == tob.Price && Side == tob.Side;
        }

        /// <summary>
        /// Built from the same fields as Equals. Example: price 2.5 on the back side adds 250 + 1.
        /// The sums wrap on overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return MarketId.GetHashCode() + 17 * RunId.GetHashCode() + ((int)(100 * Price) + (Side.IsBack() ? 1 : 0));
        }

        public override string ToString()
        {
            return $"Tool SL, runId: {RunId}, types: {Types} {Side}, size: {SizeToString()}, price: {Price}, stake offset: {StakeOffset} {StakeOffsetUnit}";
        }

        #endregion
    }
}
