/*
 * Turns Betfair current-order summaries into bet objects and shows them on the main ladder panel
 * and the floating runner forms. SendOrdersToFloatForms takes a report and trims the UFCs tracking
 * to the bet ids that are still executable. It then fills the main ladder when a ladder view is
 * shown, and for each market calls ExtractBets and hands the list to that market's float forms and
 * to MatchingOrder. ExtractBets also tracks matched sizes through Promena, so a sound plays once
 * per new match. A static constructor routes each new market book to ShareProfit.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.CancelAlll;
using NortaTor.Forms;
using NortaTor.Forms.FloatForms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.F.Data
{
    public static class BfDataTransformer
    {
        // ---- NEZAVISNI DEO, BEZ DISPLEJA

        public static List<Bet> ExtractBets(IEnumerable<CurrentOrderSummary> orders, string mid)
        {
            // Any exception, such as a non-numeric SelectionId in long.Parse, is logged and null
            // is returned; at 123 a null list means that market's forms get nothing and are
            // cleared later as bad forms.
            try
            {
                List<Bet> bets = new List<Bet>();
                FrmMain frm = FrmMain.Instance;

                foreach (CurrentOrderSummary it in orders)
                {
                    var selId = long.Parse(it.SelectionId);
                    string name = MarketCats.GetRunnerName(mid, new RunnerId(selId, it.Handicap));

                    if (!HiddenUnmatchedBets.Contains(it.BetId))
                    {
                        double? velicinaGradaPreUNEKOLIKOSEKUNDI = Promena.StaraVrednostDouble(it.BetId + "|" + it.MatchedDate.Ticks + "|" + it.Side + ":matched", 5);


                        // samo prvi put kad se desi grada odigra se zvuk
                        if (UserSettings.SoundMatched)
                        {
                            // Only matches from the last 5 seconds can sound, so old matches found
                            // on first load stay silent. For example, a bet matched 3 s ago for
                            // 2.0 with no stored value plays the sound.
                            if ((CorrectTime.Now - it.MatchedDate.ToLocalTime()).TotalSeconds < 5)
                            {
                                if (!velicinaGradaPreUNEKOLIKOSEKUNDI.HasValue && it.SizeMatched > 0)
                                {
                                    Zvuci.Pusti(ZvukEnum.Matched);

                                    // odlaže se zbog BF latentnosti
                                    frm.OdlozenoUcitavanjeWalleta = true;
                                }
                            }

                        }
                        Promena.NovaVrednost(it.BetId + "|" + it.MatchedDate.Ticks + "|" + it.Side + ":matched", it.SizeMatched);

                        // An EXECUTABLE order can be partly matched. A 10 stake with 4 matched
                        // gives an UnmatchedBet of 6 and, outside practice mode, a MatchedBet of
                        // 4.
                        if (it.Status == OrderStatus.EXECUTABLE)
                        {
                            UnmatchedBet bet = new UnmatchedBet(it.BetId, it.Side, it.SizeRemaining, it.PriceSize.Price,
                                it.RunId, name, mid, it.PersistenceType == PersistenceType.PERSIST, it.PlacedDate.ToLocalTime(),
                                it.CustomerOrderRef);

                            if ((it.SizeMatched > 0) && !UserSettings.PracticeMode)
                            {
                                MatchedBet matched = new MatchedBet(it.BetId, mid, long.Parse(it.SelectionId), it.Handicap, name,
                                    it.Side, it.SizeMatched, it.AveragePriceMatched, it.MatchedDate, it.CustomerOrderRef);
                                bets.Add(matched);

                                // info za info prozor,bolja je da se računa tu, nego da se vadi sa ostalih mesta
                                ExtraMarketInfo.PromeniInfo(mid, matched.RunId.SelectionId, matched.Size);
                            }

                            // Bets that UBetsInCDown reports as already canceled are left out of
                            // the list and out of UFCs.
                            if (!UBetsInCDown.UnmatchedBetCanceled(bet.BetId))
                            {
                                bets.Add(bet);
                                UFCs.Add(bet.BetId, bet.MarketId, bet.PlacedDate);
                            }
                        }

                        // A completed order yields only its matched part. Other statuses add
                        // nothing to the list.
                        if (it.Status == OrderStatus.EXECUTION_COMPLETE)
                        {
                            MatchedBet matched = new MatchedBet(it.BetId, mid, selId, it.Handicap, name, it.Side,
                                it.SizeMatched, it.AveragePriceMatched, it.MatchedDate, it.CustomerOrderRef);
                            bets.Add(matched);

                            //info za info prozor,bolja je da se računa tu, nego da se vadi sa ostalih mesta
                            ExtraMarketInfo.PromeniInfo(mid, matched.RunId.SelectionId, matched.Size);
                        }

                    }

                }
                return bets;
            }

            catch (Exception ex)
            {
                Logger.AddToLog(ex);
                return null;
            }
        }

        public static void SendOrdersToFloatForms(CurrentOrderSummaryReport cosRep)
        {
            if (cosRep == null) return;
            try
            {
                FrmMain frm = FrmMain.Instance;
                UFCs.Keep(BfDataSupplier.MBookMarketIDs, cosRep.CurrentOrders.Where(it => it.Status == OrderStatus.EXECUTABLE).Select(it => it.BetId).ToList());
                if (Extensions.JeLadderNeki(frm.PrikazMarketa))
                {
                    var mid = frm.MainMCat?.MarketId;
                    if (mid != null)
                    {
                        // Only the main market's orders go to the ladder panel, and a null list
                        // from a failed extraction is passed on as it is.
                        var l = ExtractBets(cosRep.CurrentOrders.Where(it => it.MarketId == mid), mid);
                        frm.PnlLadder.DisplayBets(l);
                    }
                }

                // 2. koraci za forme u Gridu ili Candleu
                var mids = cosRep.CurrentOrders.
                    Select(it => it.MarketId).
                    Distinct();

                var goodforms = new List<IFrmRunnerFloat>();
                foreach (string mid in mids)
                {
                    var l = ExtractBets(cosRep.CurrentOrders.Where(it => it.MarketId == mid), mid);
                    if (l != null)
                    {
                        foreach (var it in FloatMarketForms(mid))
                        {
                            it.DisplayBets(l);
                            goodforms.Add(it);
                        }
                    }
                    // This runs even when extraction returned null for the market.
                    MatchingOrder.NewOrders(cosRep.CurrentOrders.Where(it => it.MarketId == mid), mid);
                }

                var badforms = AllFloatForms().Except(goodforms);
                foreach (var it in badforms) it.DisplayBets(null);
            }

            catch (Exception ex)
            {
                Logger.AddToLog(ex);
            }
        }

        // ---- POMOĆNE METODE

        static IEnumerable<IFrmRunnerFloat> FloatMarketForms(string mid) =>
            LadderRunnerFloatForms.FormsForMarket(mid).Union<IFrmRunnerFloat>(GridRunnerFloatForms.GetMarketForms(mid));

        /// <summary>
        /// Union leaves out a form that is found in both collections.
        /// </summary>
        static IEnumerable<IFrmRunnerFloat> AllFloatForms() =>
            LadderRunnerFloatForms.Forms.Union<IFrmRunnerFloat>(GridRunnerFloatForms.Forms);


        // ---- ODVOJENI EVENT HANDLERI

        static BfDataTransformer()
        {
            // This runs once, before the class is first used, so the handler is attached only a
            // single time.
            BfDataSupplier.NewMarketBook += BfDataSupplier_NewMarketBook;
        }



        private static void BfDataSupplier_NewMarketBook(int idx)
        {
            // Each market book in the current set is passed to ShareProfit; when there is no set,
            // nothing happens.
            var mbs = BfDataSupplier.GetCurrentMBooks();
            if (mbs != null)
                foreach (var it in mbs.MarketBooks)
                    ShareProfit.NewData(it);
        }




    }
}
