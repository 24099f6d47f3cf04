/*
 * UI handlers and helpers of the main window: splitter and resize layout, finding the tree view of
 * the active left tab, delayed creation of countdown bets and delayed tab activation through
 * one-shot timers, the runner check boxes, ladder focus and context-menu rules, and switching the
 * shown market between grid, ladder and dutching or bookmaking views. The view switch saves the
 * runner selection and dutch panel data of the view being left into ExtraMarketInfo. It then
 * removes the old view's panels from the selected tab, builds the new view, and records the market
 * and view as the previous ones for the next switch.
 */
using DtmfDetection;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using TO = NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.F;
using NortaTor.F.Data;
using NortaTor.F.DutchBook;
using NortaTor.F.FSuspended;
using NortaTor.F.GameStatus;
using NortaTor.F.GameStatus.Stats;
using NortaTor.F.PracticeMode;
using NortaTor.F.RunSel;
using NortaTor.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    public partial class FrmMain
    {
        private void GoToMNavSearch()
        {
            tcLeft.SelectedTab = tpLeftMenu;
            tcMenu.SelectedTab = tpMNavSearch;
            // When results are shown, MNavMEPrikazPromena is called before the text box gets
            // focus.
            if (prikazMNavME == MNavPrikaz.Rezultati)
            {
                MNavMEPrikazPromena();
            }
            txtMNavText.Focus();
        }
        private void ScMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The left panel is capped at 470 px; the game-status strip is then realigned to the
            // new splitter position.
            if (scMain.SplitterDistance > 470)
            {
                scMain.SplitterDistance = 470;
            }
            SetGameStatusRectangle();
        }
        private void SetGameStatusRectangle()
        {
            try
            {
                // For example, a splitter distance of 300 and width of 4 give Left = 304; with a
                // 1200 px menu strip the width is 896. The separator label is set 15 px narrower
                // than the splitter distance. Any exception from these assignments is swallowed.
                gameStatus.Left = scMain.SplitterDistance + scMain.SplitterWidth;
                gameStatus.Width = menuStrip.Width - gameStatus.Left;
                lblsSeparator1.Width = scMain.SplitterDistance - 15;
            }
            catch
            {
            }
        }
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            SetGameStatusRectangle();
        }
        private TreeView ActiveTreeView
        {
            get
            {
                // Any left tab other than the menu tab (Bets, Selections, Tools) maps to the
                // favourites tree; a menu sub-tab not listed here gives null.
                if (tcLeft.SelectedTab == tpLeftMenu)
                {
                    if (tcMenu.SelectedTab == tpMNavAll)
                    {
                        return tvMain;
                    }
                    else if (tcMenu.SelectedTab == tpMNavSearch)
                    {
                        return tvMNavSearch;
                    }
                    else if (tcMenu.SelectedTab == tpMNavActiveBets)
                    {
                        return tvActiveBets;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return tvFavourites;
                }
            }
        }
        private TreeNode SelectedTreeNode
        {
            get
            {
                TreeView tv = ActiveTreeView;
                // Null when no tree applies or the tree has no selected node.
                return tv?.SelectedNode;
            }
        }
        // -------- Unmatched in countdown -----------------
        public void CreateUBetInCountdownDelayed(UnmatchedBetForCDown ub)
        {
            // Bets queue in the timer's Tag. Starting a timer that is already running does not
            // restart it, so calls made before the tick join the same batch.
            List<UnmatchedBetForCDown> ubetsCD = timCreateUBetInCountdown.Tag as List<UnmatchedBetForCDown>;
            if (ubetsCD == null)
            {
                ubetsCD = new List<UnmatchedBetForCDown>();
            }
            ubetsCD.Add(ub);
            timCreateUBetInCountdown.Tag = ubetsCD;
            timCreateUBetInCountdown.Start();
        }
        private void TimCreateUBetInCountdown_Tick(object sender, EventArgs e)
        {
            // Stopped first, so each batch is handled once.
            timCreateUBetInCountdown.Stop();
            List<UnmatchedBetForCDown> ubetsCD = timCreateUBetInCountdown.Tag as List<UnmatchedBetForCDown>;
            if (ubetsCD == null || ubetsCD.Count == 0)
            {
                return;
            }
            // Layout is suspended only when more than one control will be added.
            if (ubetsCD.Count > 1)
            {
                pnlUnmatched.SuspendLayout();
            }
            string marketId = ubetsCD.First().MarketId;
            // The bet delay of the first bet's market is used for the whole batch; it falls back
            // to 5 when there is no current book for that market.
            int? betDelay = F.Data.BfDataSupplier.GetCurrentMBook(marketId)?.BetDelay;
            if (betDelay == null)
            {
                betDelay = 5;
            }
            bool marketShowsInDialog = MainMCat != null && MainMCat.MarketId == marketId;
            // Every bet is registered with UBetsInCDown; controls are added only when its market
            // is the shown one.
            foreach (var ub in ubetsCD)
            {
                UBetsInCDown.Add(ub);
                if (marketShowsInDialog)
                {
                    UcUnmatchedBet ucUB = new UcUnmatchedBet(ub, this, betDelay.Value, 0, ControlDisplaySize.Full);
                    pnlUnmatched.Controls.Add(ucUB);
                }
            }
            if (ubetsCD.Count > 1)
            {
                pnlUnmatched.ResumeLayout();
            }
            ActivateTpLeftBets();
            // Clearing the Tag makes the next call start a new list.
            timCreateUBetInCountdown.Tag = null;
        }
        private void TimActivateCertainTabs_Tick(object sender, EventArgs e)
        {
            timActivateCertainTabs.Stop();
            ActivateCertainTabs((string)timActivateCertainTabs.Tag);
        }
        public void ActivateCertainTabsDelayed(string marketId)
        {
            // A second call before the tick overwrites the id, so only the last market is
            // activated.
            timActivateCertainTabs.Tag = marketId;
            timActivateCertainTabs.Start();
        }
        private void ActivateCertainTabs(string marketId)
        {
            foreach (TabPage tp in tcMarkets.TabPages)
            {
                // The first tab whose catalogue has the market id is used; the loop stops there.
                if (tp.Tag is TO.MarketCatalogue mcat && mcat.MarketId == marketId)
                {
                    if (UserSettings.PlaceBetActivateItsMarketTab)
                    {
                        tcMarkets.SelectedTab = tp;
                    }
                    if (UserSettings.AutoPrebaciNaTpLeftBets)
                    {
                        ActivateTpLeftBets();
                    }
                    break;
                }
            }
        }
        public void ActivateTpLeftBets()
        {
            if (UserSettings.AutoPrebaciNaTpLeftBets)
            {
                // With the setting on, it switches to the Bets tab in any grid view, and in other
                // views only when the Tools tab is not the one showing.
                if (PrikazMarketa.JeGridNeki() || tcLeft.SelectedTab != tpLeftTools)
                {
                    tcLeft.SelectedTab = tpLeftBets;
                }
            }
        }
        public UcUnmatchedBet PnlUnmatchedFindControl(string betId)
        {
            return pnlUnmatched.Controls.OfType<UcUnmatchedBet>().FirstOrDefault(it => (it.BetId == betId));
        }
        #region Content States
        private void PicHeaderUsername_Click(object sender, EventArgs e)
        {
            // Acts only while lblLogInOut reads "LOGOUT".
            if (lblLogInOut.Text == "LOGOUT")
            {
                lblHeaderUsername.SwitchContentState();
            }
        }
        private void PictureBoxUK_Click(object sender, EventArgs e)
        {
            if (lblLogInOut.Text == "LOGOUT")
            {
                lblWalletUK.SwitchContentState();
            }
        }
        #endregion
        private void BtnLeftSelectionsAll_Click(object sender, EventArgs e)
        {
            // The button text decides the action: "Check all" checks every runner box, and any
            // other text unchecks them all. The ladder panel's layout is suspended while checking.
            if (btnLeftSelectionsAll.Text == "Check all")
            {
                PnlLadder.SuspendLayout();
                for (int i = pnlRunnerSelections.Controls.Count - 1; i >= 0; i--)
                {
                    if (pnlRunnerSelections.Controls[i] is UcRunnerVisible ucRv)
                    {
                        ucRv.VisibleChecked = true;
                    }
                }
                PnlLadder.ResumeLayout();
            }
            else
            {
                foreach (var ucRv in pnlRunnerSelections.Controls.OfType<UcRunnerVisible>())
                {
                    ucRv.VisibleChecked = false;
                }
            }
        }
        #region TreeViews MouseEnter
        /// <summary>
        /// The tree under the mouse takes focus on entry, so keyboard and wheel input go to it
        /// without a click.
        /// </summary>
        private void Tv_MouseEnter(object sender, EventArgs e)
        {
            (sender as TreeView).Focus();
        }
        public void PnlRunners_MouseEnter(object sender, EventArgs e)
        {
            // Focus moves to the grid only when none of the floating forms is open.
            if (NemaProzorcica() && pnlRunners.Controls.Count > 0)
            {
                pnlRunners.Controls[0].Focus();
            }
        }
        public static bool NemaProzorcica()
        {
            // True only when every floating form counted here is closed.
            return PlaceBetForms.Count == 0 && LadderRunnerFloatForms.Count == 0 && FrmPriceVolume.BrojFormi == 0 &&
                FrmMetadata.BrojFormi == 0 && FrmSpeedBetting.BrojFormi == 0 && FrmLiveVideo.BrojFormi == 0 &&
                FrmGameStats.CntForms == 0 && FrmSuspended.BrojFormi == 0;
        }
        public bool LadderRightClickHandled { get; set; }
        private void CtxTabPage_Opening(object sender, CancelEventArgs e)
        {
            // A ladder that handled the right-click sets the flag; the next opening of the tab
            // menu is cancelled once and the flag is reset.
            if (LadderRightClickHandled)
            {
                LadderRightClickHandled = false;
                e.Cancel = true;
            }
        }
        #endregion
        private void LblCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the system calculator by name; a failure to start it is logged, not
                // shown.
                Process.Start("Calc");
            }
            catch (Exception exc)
            {
                Logger.AddToLog(exc, LoggerMsgType.AppMsg);
            }
        }
        private async void BtnRefreshMenu_Click(object sender, EventArgs e)
        {
            if (JsonMenu != null)
            {
                // Reloads the menu, asking for its top-level nodes to be shown.
                await JsonMenu.GetMenuAsync(displayTopLevelNodes: true);
            }
            else
            {
                Logger.AddToLog("FrmMain - jsonMenu == null", LoggerMsgType.AppMsg);
            }
        }
        #region *** MarketRunnersPanels prikaz promena ***
        private void UcPrikazMarketa_Promena(object sender, PrikazMarketa prikazMarketa)
        {
            try
            {
                var mcat = MainMCat;
                if (mcat == null)
                {
                    return;
                }
                var info = ExtraMarketInfo.VratiInfo(mcat.MarketId);
                // The checked runners are stored for the previous view only when the market is
                // unchanged and a previous view exists.
                if (marketIdPrev == mcat.MarketId && prikazMarketaPrev != PrikazMarketa.None)
                {
                    info.SetSelectedRunners(RunnersVisibility.GetCheckedRunners(), prikazMarketaPrev);
                }
                // Whenever the previous view was dutching or bookmaking, the dutch header's data
                // is saved under the previous market, even when the new view is a dutch one too.
                if (prikazMarketaPrev.JeDutchNeki() && marketIdPrev != null)
                {
                    ExtraMarketInfo.PromeniInfo(marketIdPrev, UcDutchHeader.Instance.UserData);
                }
                // None never overwrites the view stored for the market.
                if (prikazMarketa != PrikazMarketa.None && info != null)
                {
                    info.Prikaz = prikazMarketa;
                }
                // Leaving a dutch view empties the dutch panel and takes it off the selected tab.
                if (!prikazMarketa.JeDutchNeki() && PnlDutchBook != null)
                {
                    PnlDutchBook.Controls.Clear();
                    tcMarkets.SelectedTab.Controls.Remove(PnlDutchBook);
                }
                switch (prikazMarketa)
                {
                    case PrikazMarketa.Grid:
                        tcMarkets.SelectedTab.Controls.Remove(PnlLadder);
                        DisplayMarketInGrid(mcat);
                        // The grid and the newly built dutch views move the left side from
                        // Selections to Bets.
                        if (tcLeft.SelectedTab == tpLeftSelections)
                        {
                            tcLeft.SelectedTab = tpLeftBets;
                        }
                        break;
                    case PrikazMarketa.LadderVert:
                    case PrikazMarketa.LadderHoriz:
                        UcPrikazMarketa_PromenaLadder(prikazMarketa);
                        RunnersVisibility.CheckVisibleRunners(mcat, prikazMarketa);
                        break;
                    case PrikazMarketa.Dutching:
                    case PrikazMarketa.Bookmaking:
                        // Switching between Dutching and Bookmaking keeps the built panel and only
                        // changes the header's type; a fresh panel is built only when coming from
                        // a non-dutch view.
                        if (prikazMarketaPrev.JeDutchNeki())
                        {
                            UcDutchHeader.Instance.DutchType = prikazMarketa == PrikazMarketa.Dutching ? DutchType.Dutching : DutchType.Bookmaking;
                        }
                        else
                        {
                            tcMarkets.SelectedTab.Controls.Remove(PnlLadder);
                            NortaTor.F.DutchBook.DutchBook.DisplayMarket(mcat);
                            PnlDutchBook.ContextMenuStrip = ctxBlank;
                            tcMarkets.SelectedTab.Controls.Add(PnlDutchBook);
                            PnlDutchBook.BringToFront();
                            RunnersVisibility.CheckVisibleRunners(mcat, PrikazMarketa.Dutching);
                            PnlDutchBook.AllUcDutchRunners.ForEach(it => it.DutchType = UcDutchHeader.Instance.DutchType);
                            if (tcLeft.SelectedTab == tpLeftSelections)
                            {
                                tcLeft.SelectedTab = tpLeftBets;
                            }
                        }
                        // Loads the dutching or bookmaking data stored for this market into the
                        // header.
                        if (info != null)
                        {
                            UcDutchHeader.Instance.LoadUserData(prikazMarketa == PrikazMarketa.Dutching
                                                                ? info.DutchingPanelData : info.BookmakingPanelData);
                        }
                        break;
                }
                // Recorded only after a successful switch; after an exception the previous values
                // stay as they were.
                prikazMarketaPrev = prikazMarketa;
                marketIdPrev = mcat.MarketId;
            }
            catch (Exception exc)
            {
                Logger.AddToLog(exc, LoggerMsgType.AppMsg);
            }
        }
        private void UcPrikazMarketa_PromenaLadder(PrikazMarketa prikaz)
        {
            PnlLadder.Prikazi(prikaz);
            // The ladder's stakes are reloaded from the settings for the chosen stake or liability
            // mode.
            UcLadderCtrl.UcitajStakeoveIzSettings(PnlLadder, UserSettings.StakeLiability);
        }
        #endregion
        public bool DataLoggerMarketsToolStripMenuItemVisible
        {
            get => dataLoggerMarketsToolStripMenuItem.Visible;
            set => dataLoggerMarketsToolStripMenuItem.Visible = value;
        }
        public bool AddToTextLogToolStripMenuItemVisible
        {
            get => addToTextLogToolStripMenuItem.Visible;
            // Both text-log menu items share one visibility; the getter reads only the first.
            set => addToTextLogToolStripMenuItem.Visible = addToTextLogToolStripMenuItem1.Visible = value;
        }
    }
}
