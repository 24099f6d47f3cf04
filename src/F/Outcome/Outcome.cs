/*
 * Keeps hypothetical what-if bets in memory and writes profit and loss to labels. When the WhatIf
 * setting is on, it adds a market's what-if bets to a runner's P&L. The static constructor
 * subscribes to the data supplier's profit-and-loss feed, and each new batch raises OutcomeChanged
 * once per market in it. Every add or update of a what-if bet also raises OutcomeChanged with its
 * market id, so listeners can redraw that market.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.F.Outcome
{
    public static class Outcome
    {
        public static event EventHandler<string> OutcomeChanged;

        /// <summary>
        /// Decremented before each id is returned, so ids run -1, -2, -3 and so on.
        /// </summary>
        static int cntWhatIfBetId = 0;
        static readonly List<WhatIfBet> whatIfBets = new List<WhatIfBet>();

        static Outcome()
        {
            BfDataSupplier.NewProfitAndLoss += BfDataSupplier_NewProfitAndLoss;
        }

        static void BfDataSupplier_NewProfitAndLoss(int idx)
        {
            try
            {
                // A null entry at idx raises nothing; otherwise every market in the batch is
                // announced by its market id.
                if (BfDataSupplier.ProfitLosses[idx] != null)
                    foreach (MarketProfitAndLoss mpl in BfDataSupplier.ProfitLosses[idx].ProfitLosses)
                        OutcomeChanged?.Invoke(null, mpl.MarketId);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static void DisplayPL(double value, Label lbl, bool displayZero = false)
        {
            // Anything within a cent of zero counts as zero and blanks the label unless
            // displayZero is set, so 0.004 clears the text.
            if (Math.Abs(value) < 0.01 && !displayZero)
            {
                lbl.Text = "";
                return;
            }
            lbl.ForeColor = value >= 0 ? BetColor.Profit : BetColor.Loss;
            lbl.Text = value.ToString2S();
        }
        public static void DisplayWhatIf(string mid, RunnerId runId, double pl, Label lbl)
        {
            if (!UserSettings.WhatIf)
                return;

            try
            {
                var oddsMkt = whatIfBets.Where(it => it.MarketId == mid);

                var marketDesciption = MarketCats.GetMarketCat(mid).Description;
                // With no what-if bets for the market, or for Asian double-line and each-way odds
                // markets, the label is blanked through DisplayPL(0).
                if (oddsMkt.Count() == 0 || (marketDesciption.BettingType == MarketBettingType.ASIAN_HANDICAP_DOUBLE_LINE ||
                                            (marketDesciption.BettingType == MarketBettingType.ODDS && marketDesciption.MarketType == "EACH_WAY")))
                {
                    DisplayPL(0d, lbl);
                    return;
                }

                double extra = 0d;

                foreach (WhatIfBet oddsOrd in oddsMkt)
                {
                    // On the runner shown, a back adds its win profit and a lay subtracts it. On
                    // any other runner, a back loses its stake and a lay gains it, so a back of 10
                    // elsewhere adds -10.
                    if (oddsOrd.RunId.Equals(runId))
                        extra += Utils.Profit(oddsOrd.Size, oddsOrd.Price) * (oddsOrd.Side.IsBack() ? 1 : -1);
                    else
                        extra += oddsOrd.Size * (oddsOrd.Side.IsBack() ? -1 : 1);                    
                }
                DisplayPL(pl + extra, lbl);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static int GetNewWhatIfBetId()
        {
            return cntWhatIfBetId -= 1;
        }

        public static void AddUpdWhatIfBet(int whatIfBetId, string mid, RunnerId runId, Side side, double size, double price, StakeLiability sl)
        {
            // The stored size is first converted by AdjustStake according to the stake/liability
            // mode, price and side.
            size = Utils.AdjustStake(size, price, sl, side);

            // An existing bet with this id is overwritten in place; otherwise a new one is
            // appended.
            WhatIfBet whatIfBet = whatIfBets.FirstOrDefault(it => it.BetId == whatIfBetId);
            if (whatIfBet == null)
                whatIfBets.Add(new WhatIfBet(whatIfBetId, mid, runId, side, size, price));
            else
            {
                whatIfBet.MarketId = mid;
                whatIfBet.RunId = runId;
                whatIfBet.Side = side;
                whatIfBet.Size = size;
                whatIfBet.Price = price;
            }
            OutcomeChanged?.Invoke(null, mid);
        }

        public static void RemoveWhatIfBet(int whatIfBetId)
        {
            // Removes every entry with this id; an unknown id leaves the list unchanged.
            whatIfBets.RemoveAll(it => it.BetId == whatIfBetId);
        }
    }
}
