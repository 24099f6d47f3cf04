/*
 * Sends limit orders to the exchange through BfDataSupplier.AsyncClient, one at a time or as a
 * batch, and cancels unmatched bets for chosen runners. Before anything is sent, each order gets
 * customer-order-ref tags through CustOrdRef and is registered in the StopLoss shared or small
 * lists and, when there is an in-play delay, in the UBetsInCDown countdown list. Small stakes then
 * take three exchange calls: place, cancel a size reduction, then replace the price. Each call
 * runs only after the report of the previous one is OK. On success the wallet is refreshed; on
 * failure the error is logged, the in-play countdown entry is removed and a sound may play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F;
using NortaTor.F.COR;
using NortaTor.F.Data;

namespace NortaTor.Classes
{
    /// <summary>
    /// Holds no state of its own; the state it changes sits in static registries such as StopLoss,
    /// UBetsInCDown, HiddenUnmatchedBets and CancelAlll.UFCs.
    /// </summary>
    public static class OrderActions
    {
        /// <summary>
        /// Places one limit order; a stake below Currencies.MinStake is placed at MinStake and an
        /// extreme price (1000 back, 1.01 lay), then cut down to the requested size and repriced.
        /// Returns false when an exchange report fails or an exception is thrown; the exception
        /// is logged.
        /// </summary>
        public static async Task<bool> PlaceOrder(Side side, double price, double size, int inPlayDelay, bool keepTheBet, bool activateTabs, string marketId, RunnerId runId, string runnerName, string COR_oznaka = null)
        {
            bool ok = true;
            var frmMain = Forms.FrmMain.Instance;

            try
            {
                // The exchange will not take a size below this value, so small stakes are first
                // placed at this size.
                var sizeMin = Currencies.MinStake;

                // Small stakes get price 1000 (back) or 1.01 (lay) so that the oversized first bet
                // is unlikely to match before it is cut down.
                var instPlace = new PlaceInstruction
                {
                    SelectionId = runId.SelectionId,
                    Handicap = runId.Handicap,
                    Side = side,
                    CustomerOrderRef = COR_oznaka != null ? CustOrdRef.GenerisiStavku(COR_oznaka) : null,
                    LimitOrder = new LimitOrder
                    {
                        PersistenceType = keepTheBet ? PersistenceType.PERSIST : PersistenceType.LAPSE,
                        Price = Math.Round(Currencies.IsSmallStake(size) ? side.IsBack() ? 1000 : 1.01 : price, 2),
                        Size = Math.Round(Math.Max(size, sizeMin), 2)
                    }
                };

                // Every order ends up carrying the ORD tag, whether or not COR_oznaka already
                // supplied it.
                if (instPlace.CustomerOrderRef == null || !instPlace.CustomerOrderRef.Contains("ORD"))
                {
                    CustOrdRef.DodajStavku(instPlace, "ORD");
                }

                // The countdown record stores the requested size and price, not the inflated
                // values sent to the exchange.
                var uBetCD = new UnmatchedBetForCDown(UBetsInCDown.CDownBetId, side, size, price, runId, runnerName, marketId, false, CorrectTime.Now, instPlace.CustomerOrderRef, null, CDownAction.Place);

                if (CustOrdRef.SadrziOznaku(instPlace.CustomerOrderRef, "SHR"))
                {
                    StopLoss.AddToSharedOrders(uBetCD);
                }

                // A small stake gets the SML tag before sending, so the tag is part of the placed
                // order's reference.
                if (Currencies.IsSmallStake(size))
                {
                    CustOrdRef.DodajStavku(instPlace, "SML");
                    StopLoss.AddToSmallOrders(uBetCD);
                }

                // Only bets placed into an in-play delay are tracked in the countdown list;
                // UkloniInPlayCountingBet removes them again on failure.
                if (inPlayDelay > 0)
                {
                    UBetsInCDown.Add(uBetCD);
                }

                if (activateTabs)
                {
                    frmMain.ActivateCertainTabsDelayed(marketId);
                }

                var repPlace = await Task.Run(() => BfDataSupplier.AsyncClient.PlaceOrder(marketId, instPlace));

                if (Utils.RepOK(repPlace))
                {
                    // A single instruction was sent, so the first report holds the new bet's id.
                    var betId = repPlace.InstructionReports[0].BetId;

                    // Small bets are registered with UFCs only after repricing, under the bet id
                    // that the replace returns.
                    if (!Currencies.IsSmallStake(size))
                    {
                        F.CancelAlll.UFCs.Add(betId, marketId, CorrectTime.Now, 0);
                    }

                    // The cut-down runs only for a small stake, and only when CancelIN returns
                    // false for this bet id and reference.
                    if (!UBetsInCDown.CancelIN(betId, instPlace.CustomerOrderRef) && Currencies.IsSmallStake(size))
                    {
                        // The temporary oversized bet is marked hidden so the extreme-price bet is
                        // not shown as a normal unmatched bet.
                        HiddenUnmatchedBets.AddHiddenBet(betId);

                        var instCancel = new CancelInstruction
                        {
                            BetId = betId,
                            SizeReduction = Math.Round(sizeMin - size, 2)
                        };
                        var repCancel = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrder(marketId, instCancel));

                        if (Utils.RepOK(repCancel))
                        {
                            // Repricing to the requested price happens only after the size cut has
                            // succeeded, so the bet never sits at the real price with the inflated
                            // size.
                            var instReplace = new ReplaceInstruction
                            {
                                BetId = betId,
                                NewPrice = price
                            };
                            var repReplace = await Task.Run(() => BfDataSupplier.AsyncClient.ReplaceOrder(marketId, instReplace));

                            if (Utils.RepOK(repReplace))
                            {
                                // A replace creates a new bet, so the new bet id comes from the
                                // place report inside the replace report, and it is registered in
                                // place of the old one.
                                string newBetId = repReplace.InstructionReports.Select(it => it.PlaceInstructionReport.BetId).FirstOrDefault();

                                F.CancelAlll.UFCs.Add(newBetId, marketId, CorrectTime.Now, 0);
                                UBetsInCDown.CancelIN(newBetId, instPlace.CustomerOrderRef);
                            }
                            else
                            {
                                ErrorLog(repReplace, ref ok);
                            }
                        }
                        else
                        {
                            ErrorLog(repCancel, ref ok);
                        }
                    }
                }
                else
                {
                    ErrorLog(repPlace, ref ok);
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                ok = false;
            }

            if (ok)
            {
                frmMain.RefreshWalletReq();
            }
            else
            {
                // Removes the countdown entry that was added for this runner before sending.
                UcUnmatchedBet.UkloniInPlayCountingBet(inPlayDelay, marketId, runnerName, frmMain);

                if (UserSettings.SoundBetNotPlaced)
                {
                    Zvuci.Pusti(ZvukEnum.BetNotPlaced);
                }
            }

            return ok;
        }

        /// <summary>
        /// rep is dynamic so that place, cancel and replace reports can share one path; it assumes
        /// rep has ErrorCode and at least one instruction report.
        /// </summary>
        private static void ErrorLog(dynamic rep, ref bool ok)
        {
            ok = false;

            string msg = "Order is not placed.";

            if (rep != null)
            {
                // Underscores in error codes become spaces to make the user message readable.
                string error = rep.GetType() + " : " + rep.ErrorCode.ToString().Replace('_', ' ');

                msg = "Order is not placed. Error: " + error
                    + Environment.NewLine + "Error description: " +
                    rep.InstructionReports[0].ErrorCode.ToString().Replace('_', ' ');
            }

            Logger.AddToLog(msg, LoggerMsgType.UserMsg);

        }

        /// <summary>
        /// The caller builds the instructions; each one's own Size, TargetSize, TargetPrice and
        /// IsSmallOrder decide whether it gets the small-stake cut-down.
        /// </summary>
        public static async Task<bool> PlaceOrders(string mid, int inPlayDelay, List<PlaceInstruction> instsPlace, string COR_oznaka = null)
        {
            bool ok = true;

            var frmMain = Forms.FrmMain.Instance;

            try
            {
                frmMain.ActivateCertainTabsDelayed(mid);

                foreach (var inst in instsPlace)
                {
                    // Any existing CustomerOrderRef is overwritten, and with no COR_oznaka it is
                    // set to null before ORD is added.
                    inst.CustomerOrderRef = COR_oznaka != null ? CustOrdRef.GenerisiStavku(COR_oznaka) : null;

                    if (inst.CustomerOrderRef == null || !inst.CustomerOrderRef.Contains("ORD"))
                    {
                        CustOrdRef.DodajStavku(inst, "ORD");
                    }

                    var uBet = new UnmatchedBet(UBetsInCDown.CDownBetId, inst.Side, inst.LimitOrder.TargetSize, inst.LimitOrder.TargetPrice, inst.RunId, MarketCats.GetRunnerName(mid, inst.RunId), mid, false, CorrectTime.Now, inst.CustomerOrderRef);

                    if (CustOrdRef.SadrziOznaku(inst.CustomerOrderRef, "SHR"))
                    {
                        StopLoss.AddToSharedOrders(uBet);
                    }

                    // Size comes from TargetSize, so the small-stake check uses the requested size
                    // rather than the size sent.
                    if (Currencies.IsSmallStake(uBet.Size))
                    {
                        CustOrdRef.DodajStavku(inst, "SML");
                        StopLoss.AddToSmallOrders(uBet);
                    }

                    if (inPlayDelay > 0)
                    {
                        UBetsInCDown.Add(new UnmatchedBetForCDown(uBet, CDownAction.Place));
                    }
                }

                // All instructions go in one request, so one failed report fails the whole batch
                // in this method.
                var repPlace = await Task.Run(() => BfDataSupplier.AsyncClient.PlaceOrders(mid, instsPlace));

                if (Utils.RepOK(repPlace))
                {
                    var instCancel = new List<CancelInstruction>();
                    var smallInsts = new List<PlaceInstruction>();

                    for (int i = 0; i < instsPlace.Count; i++)
                    {
                        var inst = instsPlace[i];

                        if (inst.IsSmallOrder)
                        {
                            // The bet id is read from the report at the same index, so this relies
                            // on the reports coming back in instruction order.
                            instCancel.Add(new CancelInstruction
                            {
                                BetId = repPlace.InstructionReports[i].BetId,
                                SizeReduction = Math.Round(inst.LimitOrder.Size - inst.LimitOrder.TargetSize, 2)
                            });
                            smallInsts.Add(inst);

                            HiddenUnmatchedBets.AddHiddenBet(repPlace.InstructionReports[i].BetId);
                        }
                    }

                    if (instCancel.Count > 0)
                    {
                        var repCancel = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrders(mid, instCancel));

                        if (Utils.RepOK(repCancel))
                        {
                            var instReplace = new List<ReplaceInstruction>();

                            // instCancel and smallInsts are filled in lockstep, so index i pairs
                            // each cancelled bet with its own target price.
                            for (int i = 0; i < instCancel.Count; i++)
                            {
                                instReplace.Add(new ReplaceInstruction
                                {
                                    BetId = instCancel[i].BetId,
                                    NewPrice = smallInsts[i].LimitOrder.TargetPrice
                                });
                            }

                            var repReplace = await Task.Run(() => BfDataSupplier.AsyncClient.ReplaceOrders(mid, instReplace));

                            // A failed replace sets ok to false but leaves the countdown entries
                            // in place; a failed cancel also removes them.
                            if (!Utils.RepOK(repReplace))
                            {
                                ErrorLog(repReplace, ref ok);
                            }
                        }
                        else
                        {
                            // Countdown entries are removed for the runner of every instruction in
                            // the batch, not only for the small ones.
                            UcUnmatchedBet.UkloniInPlayCountingBet(frmMain, inPlayDelay, mid, instsPlace.Select(it => it.RunId));
                            ErrorLog(repCancel, ref ok);
                        }
                    }
                }
                else
                {
                    UcUnmatchedBet.UkloniInPlayCountingBet(frmMain, inPlayDelay, mid, instsPlace.Select(it => it.RunId));

                    ErrorLog(repPlace, ref ok);

                    if (UserSettings.SoundBetNotPlaced)
                    {
                        Zvuci.Pusti(ZvukEnum.BetNotPlaced);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                ok = false;
                UcUnmatchedBet.UkloniInPlayCountingBet(frmMain, inPlayDelay, mid, instsPlace.Select(it => it.RunId));
            }

            // After a failure that was already handled in the else branch above, this branch can
            // play the sound again.
            if (ok)
            {
                frmMain.RefreshWalletReq();
            }
            else if (UserSettings.SoundBetNotPlaced)
            {
                Zvuci.Pusti(ZvukEnum.BetNotPlaced);
            }

            return ok;
        }

        /// <summary>
        /// A null side means both sides; otherwise only that side's bets and automation entries are
        /// removed.
        /// </summary>
        public static async Task CancelAll(string mid, IEnumerable<RunnerId> runIDs, IEnumerable<UcUnmatchedSmall> ucUnmatcheds, Side? side = null)
        {
            foreach (RunnerId runId in runIDs)
            {
                // StopLoss and DripFeed entries are removed first, so they cannot place new orders
                // for these runners while the cancel is in progress.
                StopLoss.RemoveForRunner(mid, runId, side);
                DripFeed.RemoveForRunner(mid, runId, side);
            }

            var betIDs = new List<string>();

            foreach (var uc in ucUnmatcheds.Where(it => side.SameOrNull(it.UBet.Side)))
            {
                // Bets still in the in-play countdown have no exchange bet to cancel yet, so the
                // control is asked to cancel them as soon as it can.
                if (uc.IsInCDown)
                {
                    uc.CancelAsap();
                }
                else
                {
                    betIDs.Add(uc.BetId);
                }
            }

            // Bets with exchange ids are cancelled in one batch request, and only when there is at
            // least one.
            if (betIDs.Count > 0)
            {
                await Forms.FrmMain.Instance.CancelBetsAsyncRequest(mid, betIDs);
            }
        }
    }
}
