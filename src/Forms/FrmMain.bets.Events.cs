/*
 * Handles the bets of the shown market: cancelling all of them or one runner's unmatched bets,
 * turning order reports into unmatched and matched bet controls, and loading the wallet balance.
 * Cancel requests and funds loads run the client calls on the thread pool with Task.Run and resume
 * in the calling context. DisplayOrders reconciles the panels with each report: existing controls
 * are updated in place, new ones are added for the shown market, and the others are removed.
 * Matched bets are packed unless every bet is shown, and are then published through
 * MatchedBetsEvent. Bets still in their countdown are cancelled through their own control instead
 * of by an exchange request.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using TO = NortaTor.Classes.TO;
using BettingTools = NortaTor.Classes.BettingTools;
using NortaTor.Controls;
using NortaTor.F;
using NortaTor.F.Data;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes.TO;
using NortaTor.F.DutchBook;
using NortaTor.F.FSuspended;
using NortaTor.F.PracticeMode;
using NortaTor.F.RunSel;

namespace NortaTor.Forms
{
    partial class FrmMain
    {
        /// <summary>
        /// Raised in DisplayOrders with all matched bets of a report for the shown market,
        /// including an empty list.
        /// </summary>
        public static event MatchedBetsDelegate MatchedBetsEvent;
        public static event UnmatchedBetsDelegate UnmatchedBetsEvent;
        public TO.MarketStatus MarketStatus { get => marketStatus.MarketStatus; }
        /// <summary>
        /// Reference comparison with the Home tab page; DisplayOrders ignores reports while it is
        /// selected.
        /// </summary>
        public bool IsHomeTabSelected { get => tcMarkets.SelectedTab == tpMarketHome; }

        private async void BtnBetsCancelAll_MouseDown(object sender, MouseEventArgs e)
        {
            // On the Home tab there is no shown market, so nothing is cancelled.
            if (MainMCat == null)
            {
                return;
            }
            // Every stop-loss and drip-feed entry of the market is removed, not just those tied to
            // the listed bets.
            BettingTools.StopLoss.RemoveAllForMarket(MainMCat.MarketId);
            BettingTools.DripFeed.RemoveAllForMarket(MainMCat.MarketId);
            List<string> betIDs = new List<string>();
            var unmBets = pnlUnmatched.Controls.OfType<UcUnmatchedBet>();
            foreach (var ucub in unmBets)
            {
                // A bet still counting down is cancelled by its own control; only the other bets
                // are sent to the exchange, by id, in one request.
                if (ucub.InCountdown)
                {
                    ucub.CancelBetASAP(true);
                }
                else
                {
                    betIDs.Add(ucub.BetId);
                }
            }
            // No request is sent when every bet was in countdown or the panel was empty.
            if (betIDs.Count > 0)
            {
                await CancelBetsAsyncRequest(MainMCat.MarketId, betIDs);
            }
        }
        public async Task CancelBetsAsyncRequest(string marketId, IEnumerable<string> betIDs)
        {
            // The blocking client call runs on the thread pool; after the await, the code
            // continues in the caller's context. A failed report gives a user message with its
            // error code, and a successful one asks for a delayed wallet refresh.
            var report = await Task.Run(() => F.Data.BfDataSupplier.AsyncClient.CancelOrders(marketId, betIDs));
            if (!report.RepOK())
            {
                Logger.AddToLog("Order is not canceled. Error: " + report?.ErrorCode, LoggerMsgType.UserMsg);
            }
            else
            {
                RefreshWalletReq();
            }
        }
        public async Task CancelUnmatchedOrdersForRunner(string marketId, RunnerId runId)
        {
            List<string> betIDs = new List<string>();
            // Same split as the cancel-all button, but only for controls of the given runner, and
            // stop-loss and drip-feed entries are left untouched.
            foreach (var ucub in pnlUnmatched.Controls.OfType<UcUnmatchedBet>().Where(it=>it.RunId.Equals(runId)))
            {
                if (ucub.InCountdown)
                {
                    ucub.CancelBetASAP(true);
                }
                else
                {
                    betIDs.Add(ucub.BetId);
                }
            }
            if (betIDs.Count > 0)
            {
                await CancelBetsAsyncRequest(marketId, betIDs);
            }
        }
        private async void TimDelayedWallet_Tick(object sender, EventArgs e)
        {
            if (reqWalletRefresh.HasValue)
            {
                // For example, a request at 10.0 s is loaded at the 10.6 s tick, since 10.5 s is
                // not more than 0.5 s later; a new request at 10.3 s moves that to the 10.9 s
                // tick.
                if ((CorrectTime.Now - reqWalletRefresh.Value).TotalSeconds > 0.5)
                {
                    // The request is cleared before the await, so one made while the funds are
                    // loading starts a new wait instead of being lost.
                    reqWalletRefresh = null;
                    await UcitajIznosWalleta();
                }
            }
        }
        public void RefreshWalletReq()
        {
            // It only stamps the time, so repeated calls push the single load further back.
            reqWalletRefresh = CorrectTime.Now;
        }
        private async Task UcitajIznosWalleta()
        {
            try
            {
                // In practice mode the manager is told which market is shown (null on the Home
                // tab) before the funds are read.
                if (UserSettings.PracticeMode)
                {
                    PracticeWalletManager.SelectedMarketId = MainMCat?.MarketId;
                }
                var response = await Task.Run(() => F.Data.BfDataSupplier.AsyncClient.GetAccountFunds(Wallet.UK));
                // A null response leaves the label and the stored funds unchanged.
                if (response != null)
                {
                    lblWalletUK.Text = response.AvailableToBetBalance.ToString2S() + " " + UserSettings.Currency;
                    UserSettings.Funds = response.AvailableToBetBalance;
                }
            }
            catch (Exception ex)
            {
                // Logged as AppMsg, which Logger_AddedToLog does not show in the status line.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
        private async void LblWallet_Click(object sender, EventArgs e)
        {
            // Only acts while the amount is shown, not hidden. It sets image index 0 and empties
            // the text during the load, then sets the index to -1.
            if (lblWalletUK.ContentState == ContentState.Shown)
            {
                lblWalletUK.ImageIndex = 0;
                lblWalletUK.Text = "";
                await UcitajIznosWalleta();
                lblWalletUK.ImageIndex = -1;
            }
        }
        public async void DisplayOrders(CurrentOrderSummaryReport data, string marketId)
        {
            // Only a report for the shown market is used. On the Home tab or for another market
            // the report is skipped, and only a null report clears the panels.
            if (data != null && data.CurrentOrders != null && !IsHomeTabSelected
              && MainMCat != null && marketId == MainMCat.MarketId)
            {
                try
                {
                    // Layout stays suspended across every add and remove; the finally block
                    // resumes it even after a return or an exception.
                    pnlUnmatched.SuspendLayout();
                    pnlMatched.SuspendLayout();
                    List<UnmatchedBet> unmatchedBets = new List<UnmatchedBet>();
                    List<MatchedBet> matchedBets = new List<MatchedBet>();
                    foreach (TO.CurrentOrderSummary o in data.CurrentOrders)
                    {
                        string marketIdLoop = o.MarketId;
                        // A non-numeric selection id makes long.Parse throw; the catch below then
                        // logs it and the whole report is dropped.
                        long selId = long.Parse(o.SelectionId);
                        string runName = F.Data.MarketCats.GetRunnerName(marketIdLoop, new RunnerId(selId, o.Handicap));
                        if (!HiddenUnmatchedBets.Contains(o.BetId)) // hiddenUnmatchedBets je static
                        {
                            //---- zvucni signali i matched vol.promena
                            string promenaKljuc = o.BetId + "|" + o.MatchedDate.Ticks + "|" + o.Side + ":matched";
                            // The key joins bet id, match time and side, so each new match time
                            // gets its own key. The sound plays only when nothing is stored under
                            // the key yet, the match is under 5 s old and some size is matched;
                            // NovaVrednost then records the size, so later reports with the same
                            // match time stay silent.
                            double? volStaraMatchedPromena = Promena.StaraVrednostDouble(promenaKljuc, 5);
                            if (UserSettings.SoundMatched && (CorrectTime.Now - o.MatchedDate.ToLocalTime()).TotalSeconds < 5
                             && volStaraMatchedPromena == null && o.SizeMatched > 0)
                            {
                                Zvuci.Pusti(ZvukEnum.Matched);
                                OdlozenoUcitavanjeWalleta = true; // dok je u countdown-u (i ovde a ne kod CurrentOrderSummary)
                            }
                            Promena.NovaVrednost(promenaKljuc, o.SizeMatched);
                            // An EXECUTABLE order still has size waiting, so it becomes an
                            // unmatched bet; any part already matched is also listed as a matched
                            // bet, except in practice mode.
                            if (o.Status == OrderStatus.EXECUTABLE)
                            {
                                UnmatchedBet ub = new UnmatchedBet(o.BetId, o.Side, o.SizeRemaining, o.PriceSize.Price, o.RunId,
                                                          runName, o.MarketId, o.PersistenceType == PersistenceType.PERSIST,
                                                          o.PlacedDate.ToLocalTime())
                                { CustomerOrderRef = o.CustomerOrderRef };
                                // ako je vec delimicno matchovana
                                MatchedBet mb;
                                if (o.SizeMatched > 0 && !UserSettings.PracticeMode)
                                {
                                    mb = new MatchedBet(o.BetId, o.MarketId, long.Parse(o.SelectionId), o.Handicap, runName,
                                                               o.Side, o.SizeMatched, o.AveragePriceMatched, o.MatchedDate, o.CustomerOrderRef);
                                    matchedBets.Add(mb);
                                    //<extra info za mb>
                                    F.Data.ExtraMarketInfo.PromeniInfo(mb.MarketId, mb.RunId.SelectionId, mb.Size);
                                    //</extra>
                                }
                                // When ProcessBet returns true, the bet is cancelled by id and a
                                // wallet refresh is requested. Otherwise it is shown only if the
                                // countdown has not already cancelled it.
                                if (await UBetsInCDown.ProcessBet(ub))
                                {
                                    CancelBetsAsyncRequest(ub.MarketId, ub.BetId);
                                    OdlozenoUcitavanjeWalleta = true; // dok je u countdown-u [ovde]
                                }
                                else if (!UBetsInCDown.UnmatchedBetCanceled(ub.BetId))
                                {
                                    unmatchedBets.Add(ub);
                                }
                            }
                            else if (o.Status == OrderStatus.EXECUTION_COMPLETE)
                            {
                                MatchedBet mb2 = new MatchedBet(o.BetId, o.MarketId, selId, o.Handicap, runName,
                                                           o.Side, o.SizeMatched, o.AveragePriceMatched, o.MatchedDate, o.CustomerOrderRef);
                                matchedBets.Add(mb2);
                                //<extra info za matched bet>
                                F.Data.ExtraMarketInfo.PromeniInfo(mb2.MarketId, mb2.RunId.SelectionId, mb2.Size);
                                //</extra>
                            }
                        }
                    }
                    // Controls already on the panel are updated in place; new ones are created
                    // only for the shown market, and the keep list is passed to RemoveFromPanel.
                    List<UcUnmatchedBet> unmatchedBetsToKeep = new List<UcUnmatchedBet>();
                    foreach (UnmatchedBet ub in unmatchedBets)
                    {
                        var c = OrdersManager.PostojiNaUnmatchedPanelu(ub.BetId);
                        if (c != null)
                        {
                            unmatchedBetsToKeep.Add(c);
                            c.NoviPodaci(ub);
                        }
                        else
                        {
                            //-------- betDelay iz info-a
                            int betDelay = F.Data.ExtraMarketInfo.VratiInfo(ub.MarketId).BetDelay;
                            //---------- SetUcBet (new UC)     
                            UcUnmatchedBet ucUB = new UcUnmatchedBet(ub, this, betDelay, 0, ControlDisplaySize.Full);
                            if (ucUB.MarketId == MainMCat.MarketId)
                            {
                                pnlUnmatched.Controls.Add(ucUB);
                                unmatchedBetsToKeep.Add(ucUB);
                            }
                        }
                    }
                    UcUnmatchedBet.RemoveFromPanel(pnlUnmatched, unmatchedBetsToKeep);
                    //<matched>
                    PrikazMarketa.JeLadderNeki();
                    //pakovanje usput i za samo prikaz na kartici current bets- da se ne bi jedne ispod drugih videle k1 i k2
                    if (UserSettings.MatchedDisplay != MatchedDisplay.AllBets)
                    {
                        // Packing runs before MatchedBetsEvent is raised.
                        OrdersManager.Pakovanje(matchedBets);
                    }
                    MatchedBetsEvent?.Invoke(matchedBets); // za Market Status                      
                    if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets) // AllBets
                    {
                        // In AllBets mode the controls in pnlMatched are matched by bet id, in
                        // bet-id order: found ones get the new data, new ones for the shown market
                        // are added, and any not in the report are removed below.
                        UcMatchedBetsManager.Controls.Clear();
                        List<UcMatchedBet> tempPostojeci = new List<UcMatchedBet>(); // nova lista postojecih
                        foreach (MatchedBet mb in matchedBets.OrderBy(b => b.BetId)) // najbolje soritranje postojecih po betids
                        {
                            UcMatchedBet ucP = OrdersManager.PostojiNaMatchedPanelu(mb.BetId, tempPostojeci);
                            if (ucP != null)
                            {
                                tempPostojeci.Add(ucP);
                                ucP.NoviPodaci(mb);
                            }
                            else if (mb.MarketId == MainMCat.MarketId)
                            {
                                UcMatchedBet ucMB = new UcMatchedBet(mb, ControlDisplaySize.Full);
                                pnlMatched.Controls.Add(ucMB);
                                tempPostojeci.Add(ucMB);
                            }
                        }
                        // Controls to remove are gathered first, because removing them while
                        // enumerating Controls would change the collection during the loop.
                        List<UcMatchedBet> toRemove = new List<UcMatchedBet>();
                        foreach (UcMatchedBet control in pnlMatched.Controls)
                        {
                            if (!tempPostojeci.Contains(control))
                            {
                                toRemove.Add(control);
                            }
                        }
                        foreach (UcMatchedBet control in toRemove)
                        {
                            pnlMatched.Controls.Remove(control);
                        }
                    }
                    else if (UcMatchedBetsManager.Generate(matchedBets) || UcMatchedBetsManager.Controls.Count != pnlMatched.Controls.Count)
                    // kad se razlikuje broj rekonstruisani od postojecih
                    {
                        // Other modes rebuild the panel when Generate reports a change or the
                        // counts differ. For example, if the panel holds A, B and the reversed
                        // array is A, B, C, the first two match, so only C is appended; any other
                        // difference clears the panel and adds the whole array.
                        Control[] controls = UcMatchedBetsManager.Controls.ToArray();
                        Array.Reverse(controls); // da predje u order "od poslednjeg ka prvom" i tako se doda (ali se tako i brise- ovako ga donji if neciklicno pomera i dodaje na kraj
                        bool pomeraj = false;
                        if (controls.Length == pnlMatched.Controls.Count + 1)
                        {
                            int iste = 0;
                            for (int i = 0; i < pnlMatched.Controls.Count; i++)
                            {
                                if (controls[i].Equals(pnlMatched.Controls[i]))
                                {
                                    iste++;
                                }
                            }
                            if (iste == pnlMatched.Controls.Count)
                            {
                                pnlMatched.Controls.Add(controls.Last());
                                pomeraj = true;
                            }
                        }
                        if (!pomeraj)
                        {
                            pnlMatched.Controls.Clear();
                            pnlMatched.Controls.AddRange(controls);
                        }
                    }
                    // LMS gets a value only when the report has matched bets.
                    if (matchedBets.Count > 0)
                    {
                        LMS.SetValue(matchedBets);
                    }
                    //</matched>
                    if (data.MoreAvailable)
                    {
                        Logger.AddToLog("DisplayGetMUBets: data.MoreAvailable!!! rec. count: " + data.CurrentOrders.Count, LoggerMsgType.AppMsg);
                    }
                    // Stop-loss and drip-feed controls of this market are added after the bets,
                    // both to the unmatched panel and to the ladder.
                    UcUnmatchedSL.DodajKontrole(pnlUnmatched, marketId);
                    UcUnmatchedSL.DodajKontrole(PnlLadder, marketId);
                    UcUnmatchedDF.DodajKontrole(pnlUnmatched, marketId);
                    UcUnmatchedDF.DodajKontrole(PnlLadder, marketId);
                    return;
                }
                catch (Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                    return;
                }
                finally
                {
                    pnlUnmatched.ResumeLayout();
                    pnlMatched.ResumeLayout();
                }
            }
            // A null report clears every order control; a report for another market, or one
            // arriving on the Home tab, leaves them as they are.
            if (data == null)
            {
                OrdersManager.ObrisiSveKontrole();
            }
        }
        /// <summary>
        /// Single-bet overload called from DisplayOrders: it does not check the report and does not
        /// request a wallet refresh itself.
        /// </summary>
        private async void CancelBetsAsyncRequest(string marketId, string betId)
        {
            var instruction = new CancelInstruction { BetId = betId };
            await Task.Run(() => F.Data.BfDataSupplier.AsyncClient.CancelOrder(marketId, instruction, null));
        }
    }
}
