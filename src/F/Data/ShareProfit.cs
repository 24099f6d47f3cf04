/*
 * Works out, for each runner, the opposite bet that would cancel its matched exposure, caches it
 * per market, and shows the resulting profit or loss on buttons. NewData sums the matched orders
 * through CalcMatched, sizes a counter-bet at the best lay or back price in BtnShareCalc, and
 * stores it in the static marketShares dictionary keyed by market id. BtnShareDisplay and
 * CalcDutchAll only read that cache, so NewData must have run for a market before they show
 * anything. BtnDutchAllClick cancels executable orders and then places every cached counter-bet in
 * one call.
 */
using NortaTor.F.Data;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NortaTor.F.Data
{
    public static class ShareProfit
    {
        /// <summary>
        /// Passed as the last argument to OrderActions.PlaceOrders for the orders placed by
        /// BtnDutchAllClick.
        /// </summary>
        public const string COR_oznaka = "SHR";
        /// <summary>
        /// Values within half a cent of zero get the neutral colour. A loss is shown as its
        /// magnitude, with the sign carried only by the loss colour, so -3.2 appears as 3.2 on a
        /// loss background. forHedge picks the stronger colours and the ToString2SC format. The
        /// control is always made visible.
        /// </summary>
        public static void DisplayProfitLoss(dynamic ctrl, double zaIspis, bool forHedge = false)
        {
            if (Math.Abs(zaIspis) < 0.005)
            {
                ctrl.BackColor = SystemColors.Control;
                ctrl.Text = forHedge ? zaIspis.ToString2SC() : zaIspis.ToString2S();
            }
            else if (zaIspis > 0)
            {
                ctrl.BackColor = forHedge ? BetColor.Profit : BetColor.ProfitLight;
                ctrl.Text = forHedge ? zaIspis.ToString2SC() : zaIspis.ToString2S();
            }
            else
            {
                ctrl.BackColor = forHedge ? BetColor.Loss  : BetColor.LossLight;
                ctrl.Text = forHedge ? (-zaIspis).ToString2SC() : (-zaIspis).ToString2S();
            }
            ctrl.Visible = true;
        }
        /// <summary>
        /// Does the same sizing as BtnShareCalc, but computes it live at the single price kvota for
        /// both sides and stores no profit in the Tag. For example, a summed stake of 30 at kvota 3
        /// gives a lay of 10, and the profit drops by 2*10 = 20.
        /// </summary>
        public static void BtnShareDisplayHedge(Button btnShare, string marketId, RunnerId runId, double kvota)
        {
            var calc = ShareProfit.CalcMatched(marketId, runId);
            Side side;
            double price;
            if (calc.stake > 0)
            {
                // A positive sum means back exposure dominates, so dividing by the price gives the
                // lay size whose price times size offsets it.
                calc.stake /= kvota;
                calc.profit -= (kvota - 1) * calc.stake;
                side = Side.LAY;
                price = kvota;
            }
            else
            {
                // Dividing by the negative price turns the negative sum into a positive back size.
                // A zero sum also lands here with size 0, so the button is hidden.
                calc.stake /= -kvota;
                calc.profit += (kvota - 1) * calc.stake;
                side = Side.BACK;
                price = kvota;
            }

            btnShare.Tag = new UnmatchedBet("0", side, calc.stake.Rnd(), price, runId, "", marketId, false, CorrectTime.Now, null, null);
             
                // The Tag is set even when the size is under one cent and the button is hidden.
                if (Math.Abs(calc.stake) >= 0.01)
                    DisplayProfitLoss(btnShare, calc.profit, true);
                else
                    btnShare.Visible = false;
        }

        /// <summary>
        /// Entries are added by NewData and are never removed in this class.
        /// </summary>
        readonly static Dictionary<string, MarketShareProfit> marketShares = new Dictionary<string, MarketShareProfit>();

        /// <summary>
        /// stake is the signed sum of price times size (back positive, lay negative), and profit is
        /// the matched profit signed the same way.
        /// </summary>
        struct CalcMatchedResult
        {
            internal double stake;
            internal double profit;
            public override string ToString()
            {
                return String.Format("stake: {0}, profit: {1}", stake.ToString2S(), profit.ToString2S());
            }

            internal bool IsEmpty => stake == 0;
        }

        static CalcMatchedResult CalcMatched(string marketId, RunnerId runId)
        {
            CalcMatchedResult r = new CalcMatchedResult();

            var co = BfDataSupplier.GetCurrentOrders(marketId, runId);
            // No orders gives a zero stake and zero profit.
            if (co == null || co.Count == 0) return r;
            foreach (var b in co)
            {
                r.stake += b.Side.IsBack() ? b.MatchedPriceXSize : -b.MatchedPriceXSize;
                r.profit += b.Side.IsBack() ? b.MatchedProfit : -b.MatchedProfit;
            }

            return r;
        }



        /// <summary>
        /// Creates the market entry the first time it is seen, then replaces every runner's cached
        /// counter-bet, storing null when the size is below one cent.
        /// </summary>
        public static void NewData(MarketBook mb)
        {
            var mid = mb.MarketId;

            if (!marketShares.ContainsKey(mid)) 
                marketShares.Add(mid, new MarketShareProfit());  

            var mshare = marketShares[mid];
            foreach (var runner in mb.Runners)
            {
                mshare.SetRunnerShareData(runner.RunId, BtnShareCalc(mid, runner.RunId, Kvota.BestBack(runner), Kvota.BestLay(runner)));
            }
        }

        static UnmatchedBet BtnShareCalc(string marketId, RunnerId runId, double bestBack, double bestLay)
        {
            var calc = ShareProfit.CalcMatched(marketId, runId);
            // A missing price is replaced by the limit odds, so the division below never divides
            // by zero.
            if (bestBack == 0)
                bestBack = Kvota.MinKvota;
            if (bestLay == 0)
                bestLay = Kvota.MaxKvota;
            Side side;
            double price;
            if (calc.stake > 0) //ukupno bismo primili, pa idemo da ponistimo, manje na lay
            {
                calc.stake /= bestLay;
                calc.profit -= (bestLay - 1) * calc.stake;
                side = Side.LAY;
                price = bestLay;
            }
            else //ukupno bismo morali da platimo, pa sedamo pa lay, manje na back
            {
                // For example, a sum of -20 with bestBack 4 gives a back of 5, and the profit
                // rises by 3*5 = 15.
                calc.stake /= -bestBack;
                calc.profit += (bestBack - 1) * calc.stake;
                side = Side.BACK;
                price = bestBack;
            }

            // The profit is kept on the bet so the display and the dutch-all total can read it
            // without recomputing.
            return Math.Abs(calc.stake) >= 0.01 ? new UnmatchedBet("0", side, calc.stake.Rnd(), price, runId, "", marketId, false, CorrectTime.Now, null, calc.profit) : null;
       }


        static UnmatchedBet GetUBet(string mid, RunnerId runId)
        {
            // Returns null for a market that NewData has not yet seen.
            if (!marketShares.ContainsKey(mid)) return null;
            return marketShares[mid].GetUBet(runId);
        }

        public static void BtnShareDisplay(Button btnShare, string marketId, RunnerId runId)
        {
            var ubet = ShareProfit.GetUBet(marketId, runId);
            // The Tag always reflects the cache, including null, so a click handler sees the same
            // bet that is displayed.
            btnShare.Tag = ubet;
            if (ubet == null)
            {
                btnShare.Visible = false;
                return;
            }
            if (Math.Abs(ubet.Size) >= 0.01)
              DisplayProfitLoss(btnShare, ubet.Profit.Value);
            else
              btnShare.Visible = false;
        }


        /// <summary>
        /// Enabled only when at least one runner has a cached bet, and then shows the sum of their
        /// profits. With no bets or on an exception, the button is reset to a disabled "DUTCH ALL".
        /// </summary>
        public static void CalcDutchAll(dynamic btnDutchAll, string marketId)
        {
            if (!marketShares.ContainsKey(marketId)) return;
            var mshare = marketShares[marketId];

            btnDutchAll.Enabled = mshare.RunnerShares.Count(it => it.Value != null) > 0;
            bool ok = false;
            if (btnDutchAll.Enabled)
            {
                try
                {
                  double pd = mshare.RunnerShares.Where(it => it.Value != null).Sum(it => it.Value.Profit.Value);
                   ShareProfit.DisplayProfitLoss(btnDutchAll, pd);
                    ok = true;
                }
                catch (Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }


            if (!ok)
            {
                btnDutchAll.Visible = true;
                btnDutchAll.Text = "DUTCH ALL";
                btnDutchAll.BackColor = SystemColors.Control;
                btnDutchAll.Enabled = false;
            }
        }

        /// <summary>
        /// Any failure, including a market missing from the cache, is logged rather than thrown.
        /// </summary>
        public static async Task BtnDutchAllClick(string mid)
        {
            try
            {

                ExtraMarketInfoItem emi = ExtraMarketInfo.VratiInfo(mid);

                CurrentOrderSummaryReport currentOrderSummaryReport;
                if (BfDataSupplier.GetCurrentOrders(mid, out currentOrderSummaryReport))
                {
                    var cancelBetIDs = (from it in currentOrderSummaryReport.CurrentOrders
                                       where it.Status == OrderStatus.EXECUTABLE
                                       select it.BetId);

                    var cancelResult = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrders(mid, cancelBetIDs.ToList()));

                    // A failed cancel is only logged, and placement still goes ahead.
                    if (cancelResult.RepOK() == false)
                        Logger.AddToLog("Orders are not canceled. Error: " + cancelResult?.ErrorCode, LoggerMsgType.UserMsg);

                }

                // Uses the prices cached at the last NewData, not fresh quotes.
                var poList = new List<PlaceInstruction>(marketShares[mid].RunnerShares.Where(it => it.Value != null).Select(it => it.Value.ToPlaceInstruction()));

                await OrderActions.PlaceOrders(mid, emi.BetDelay, poList, ShareProfit.COR_oznaka);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

    }
}
