/*
 * Handles the main form's logout and exit, the market navigation trees, the market tabs, and the
 * display of live market books and current orders. Clicking a market node fetches its catalogue on
 * a worker thread, records the event name, follows the market in the data supplier, and then
 * either reselects its tab or opens a new one tagged with the catalogue. The supplier's
 * NewMarketBook and NewCurrentOrders handlers read the entry at the given index, pick out the
 * market held in MainMCat, and push prices, in-play state and orders to the grid, ladder or dutch
 * controls of the current PrikazMarketa and to floating forms. Logout and closing save settings
 * and stop background services before LogoutReset empties the UI. The timer refreshes the API
 * display at most once a second and downloads the menu again every hour while a session token is
 * set.
 */
using BV.Settings;
using NortaTor.Classes;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.F.DutchBook;
using NortaTor.F.RunSel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Forms {
  public partial class FrmMain : Form {

    /// <summary>
    /// A null or empty result from AccountOperations.Logout means success, and any other string is
    /// shown as the server's message. Cleanup runs only when the label reads "LOGOUT" or "/", but
    /// on every successful logout UserSettings.PS is replaced with a fresh ProgramSettings.
    /// </summary>
    private async void LblLogInOut_Click(object sender, EventArgs e) {
      if (Utils.ShowMboxYesNo("Are you sure you want to logout?", "NortaTor") == DialogResult.Yes) {
        AccountOperations.PrijaviAkciju("LOGOUT");
        var gr = await AccountOperations.Logout();
        if (string.IsNullOrEmpty(gr)) {
          if (lblLogInOut.Text == "LOGOUT" || lblLogInOut.Text == "/") {
            // Settings are saved here, while UserSettings.PS still holds this session's values,
            // because PS is overwritten a few lines below.
            F.Data.BfDataSupplier.StopGettingData();
            if (UserSettings.PS != null) {
              SettingsHandler.SaveSettings(this, UserSettings.PS);
            }
            FavouritesOdrzavanje.Stop();
            MarketDataLogger.Deinit();
            F.COR.CustOrdRef.ObrisiSve();
            LogoutReset();
            FrmMainPrikaz = FrmMainPrikazEnum.Login;
          }
          UserSettings.PS = new ProgramSettings {
            FilePath = AppData.FolderPath
          };
        } else {
          Utils.ShowMbox("BetFair message: " + gr, "Logout error");
        }
      }
    }

    /// <summary>
    /// Both logout paths share this reset. Setting IsInPlay to false raises InPlayChanged if the
    /// form was in play.
    /// </summary>
    private void LogoutReset() {
      tcMarkets.CloseAllTabs();

      tvMain.Nodes.Clear();
      tvFavourites.Nodes.Clear();
      lblLogInOut.Text = "LOGIN";
      lblLogInOut.Enabled = true;
      lblHeaderUsername.Text = "user";
      lblWalletUK.Text = "";
      API.PrikaziNull();
      IsInPlay = false;
      MNavSearchClear();
      F.Data.ExtraMarketInfo.ObrisiSve();
      F.PracticeMode.PracticeOrders.Reset();
    }

    /// <summary>
    /// Used by FormClosing. The UI is reset before the server call, and any message returned by the
    /// server is ignored.
    /// </summary>
    private async Task Logout() {
      LogoutReset();
      await AccountOperations.Logout();
    }

    /// <summary>
    /// When AppData.IsItMe is true, closing skips the confirmation box. In the else branch e.Cancel
    /// is set before any await, so the cancellation takes effect.
    /// </summary>
    private async void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
      AccountOperations.PrijaviAkciju("CLOSING");
      if (AppData.IsItMe || Utils.ShowMboxYesNo("Are you sure you want to exit NortaTor?","NortaTor")==DialogResult.Yes) {
        AccountOperations.PrijaviAkciju("CLOSED");
        timer.Stop();
        if (UserSettings.PS != null) {
          SettingsHandler.SaveSettings(this, UserSettings.PS);
        }
        FavouritesOdrzavanje.Stop();
        MarketDataLogger.Deinit();
        await Logout();
      } else {
        e.Cancel = true;
      }
    }

    public event EventHandler<bool> InPlayChanged;

    /// <summary>
    /// InPlayChanged fires only on a real change. The setter is private, so only this form drives
    /// the flag.
    /// </summary>
    public bool IsInPlay {
      get { return isInPlay; }
      private set {
        if (isInPlay != value) {
          isInPlay = value;
          InPlayChanged?.Invoke(this, value);
        }
      }
    }

    /// <summary>
    /// Before another tab is selected, each unmatched-bet row's MatchingOrder is stored in the
    /// current market's ExtraMarketInfo entry under its BetId, and the tool defaults are saved.
    /// </summary>
    private void TcMarkets_Deselecting(object sender, TabControlCancelEventArgs e) {
      if (MainMCat != null) { //prvi tab je uvek null
        var ei = F.Data.ExtraMarketInfo.VratiInfo(MainMCat.MarketId);
        foreach (var row in pnlUnmatched.Controls.OfType<UcUnmatchedBet>()) {
          ei.SaveMatchingOrder(row.BetId, row.MatchingOrder);
        }
        UcTool.SaveDefaultSettingsAllTools();
      }
    }

    /// <summary>
    /// Only a check made by the user updates tnChecked. Setting Checked on the children below
    /// raises AfterCheck again with another action, so the check cascades through the whole subtree
    /// without replacing tnChecked.
    /// </summary>
    private void TvMNavSearch_AfterCheck(object sender, TreeViewEventArgs e) {
      if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard) {
        tnChecked = e.Node;
      }
      foreach (TreeNode node in e.Node.Nodes) {
        node.Checked = e.Node.Checked;
      }
      ctxiMNavSearchAddToFavs.Enabled = ImaCekiranihCvorova(tvMNavSearch);
      // btnMNavEM1 follows the add-to-favourites item only while the search pane shows results.
      if (prikazMNavME == MNavPrikaz.Rezultati) {
        btnMNavEM1.Enabled = ctxiMNavSearchAddToFavs.Enabled;
      }
    }

    /// <summary>
    /// Depth-first search over every root that stops at the first checked node. An empty tree
    /// returns false.
    /// </summary>
    private bool ImaCekiranihCvorova(TreeView tv) {
      foreach (TreeNode child in tv.Nodes) {
        if (ImaCekiranihCvorova(child)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// A checked node returns true at once without visiting its children. For example, if node A is
    /// unchecked and only its grandchild C is checked, the search goes A, then B, then C and
    /// returns true.
    /// </summary>
    private bool ImaCekiranihCvorova(TreeNode tn) {
      if (tn.Checked) {
        return true;
      }
      if (tn.Nodes.Count == 0) {
        return false;
      }
      foreach (TreeNode child in tn.Nodes) {
        if (ImaCekiranihCvorova(child)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// A right click only selects the node so the context menu acts on it. A left click opens the
    /// market unless the node is the one the user just checked, so clicking a checkbox does not
    /// also open the market.
    /// </summary>
    private void Tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
      if (e.Button == MouseButtons.Right) {
        ActiveTreeView.SelectedNode = e.Node;
      } else if (e.Node != tnChecked) {
        MarketSelektovanPoziv(e.Node);
      }
    }

    /// <summary>
    /// For a MARKET node the event name comes from tn.Event, or else from the parent node's text.
    /// With neither, nothing is fetched. A null catalogue, which includes an expired event, is
    /// reported to the user. The timer is enabled only after a market is opened.
    /// </summary>
    private async void MarketSelektovanPoziv(TreeNode cvor) {
      if (cvor is TreeNodeEvent tn && tn.JsonMenuItemData != null) {
        if (tn.JsonMenuItemData.Type == "MARKET") {
          var tnRoot = tn.Parent as TreeNodeEvent;
          string nazivEventa = null;
          if (tn.Event != null) {
            nazivEventa = tn.Event.Name;
          } else if (tnRoot != null) {
            nazivEventa = tnRoot.Text;
          }

          if (nazivEventa != null) {
            var mcat = await Task.Run(() => F.Data.BfDataSupplier.AsyncClient.GetMarketCatalogue(tn.JsonMenuItemData.Id));
            if (mcat != null) {
              tn.MarketCatalogue = mcat;
              MarketSelektovan(tn.MarketCatalogue, nazivEventa);
              timer.Enabled = true;
            } else {
              Logger.AddToLog("Market '" + nazivEventa + ": " + tn.JsonMenuItemData.Name + "' not found." + Environment.NewLine + "Most probable cause: Event has expired.", LoggerMsgType.UserMsg);
            }
          }
        } else if (tn.JsonMenuItemData.Type == "EVENT" || tn.JsonMenuItemData.Type == "GROUP") {
          // Children load lazily only when the node is collapsed and its one child is the
          // LoadingText placeholder, so repeated clicks do not reload a filled node.
          if (tn.JsonMenuItemData != null && !string.IsNullOrEmpty(tn.JsonMenuItemData.Id) && !tn.IsExpanded && tn.Nodes.Count == 1 && tn.FirstNode.Text == LoadingText) {
            JsonMenu.DisplayChildrenNodes(tn);
          }
        }
      }
      // Runs for every clicked node, including nodes that are not TreeNodeEvent, so the clicked
      // node always ends up selected and focused.
      var tv = ActiveTreeView;
      tv.SelectedNode = cvor;
      tv.Focus();
    }

    /// <summary>
    /// The event and market names are registered and the market is followed before the tab lookup,
    /// so both a reused tab and a new tab see the names.
    /// </summary>
    private void MarketSelektovan(MarketCatalogue mcat, string eventName) {
      if (mcat == null) {
        Logger.AddToLog("FrmMain.MarketSelektovan: marketCat == null", LoggerMsgType.AppMsg);
        return;
      }

      F.Data.MarketEventNames.Add(mcat.MarketId, eventName, mcat.MarketName);
      F.Data.BfDataSupplier.Follow(mcat.MarketId);

      var tp = MarketJeUTabu(mcat.MarketId);
      if (tp != null) {
        tcMarkets.SelectedTab = tp;
      } else {
        AddMarketToTabs(mcat);
      }
    }

    /// <summary>
    /// Linear search over the tabs. Tabs whose Tag is not a MarketCatalogue, such as the home tab,
    /// are skipped. Returns null when no tab matches.
    /// </summary>
    private TabPage MarketJeUTabu(string marketId) {
      foreach (TabPage tp in tcMarkets.TabPages) {
        if (tp.Tag is MarketCatalogue mcat && mcat.MarketId == marketId) {
          return tp;
        }
      }
      return null;
    }
    
    /// <summary>
    /// The title adds up to eight characters of the event name. For example, "Match Odds" with
    /// event "Arsenal v Chelsea" gives "Match Odds - Arsenal ...". A null event name leaves just
    /// the market name. Exceptions are logged and not rethrown.
    /// </summary>
    private void AddMarketToTabs(MarketCatalogue cat) {
      try {
        var eventName = F.Data.MarketEventNames.GetEventName(cat.MarketId);
        var pomD = eventName;
        if (!string.IsNullOrEmpty(pomD)) {
          pomD = " - " + eventName.Substring(0, Math.Min(8, eventName.Length)) + "...";
        }
        var tp = new TabPage(cat.MarketName + pomD) { BackColor = Color.White, Tag = cat, ToolTipText = cat.MarketName + " " + eventName };
        tcMarkets.TabPages.Add(tp);
        // The entry is registered with PrikazMarketa.None, so CreateMarketView falls back to
        // UserSettings.DefaultInterface for a newly opened market.
        F.Data.ExtraMarketInfo.DodajInfo(cat.MarketId, cat.Event.Id, PrikazMarketa.None, cat.MarketStartTime.ToLocalTime());
        tcMarkets.SelectedTab = tp;
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      }
    }

    /// <summary>
    /// Every expand of an EVENT or GROUP node throws away its children and fetches them again
    /// behind a LoadingText placeholder. MARKET and SEARCH nodes keep their contents.
    /// </summary>
    private void Tv_AfterExpand(object sender, TreeViewEventArgs e) {
      if (e.Node is TreeNodeEvent tn && tn.JsonMenuItemData.Type != "MARKET" && tn.JsonMenuItemData.Type != "SEARCH") {
        tn.Nodes.Clear();
        tn.Nodes.Add(new TreeNode(LoadingText));
        JsonMenu.DisplayChildrenNodes(tn);
      }
    }

    private void ClearMarketView() {
      Utils.ClearDisposeControls(pnlRunners);
      IsInPlay = false;
      marketStatus.DisplayingStatus = false;
      lblOdDoPocetka.Text = "";
    }

    /// <summary>
    /// Only MARKET nodes clear the runner panel. Other node types leave the current view as it is.
    /// </summary>
    private void StartCreateMarketTask(TreeNode e) {
      if (e is TreeNodeEvent tn && tn.JsonMenuItemData.Type == "MARKET") {
        ClearMarketView();
      }
    }

    /// <summary>
    /// The local start time is kept in lblEventTime.Tag for later use, and OdDoPocetka receives the
    /// same value. PrikazMarketa is reset to None before the runner visibility controls are built,
    /// then set to the market's stored view or, when that is None, to the default interface.
    /// </summary>
    private void CreateMarketView(MarketCatalogue mcat) {
      if (mcat == null) { return; }
      try {
        Utils.ClearDisposeControls(pnlRunners);
        F.Data.MarketCats.Add(mcat);
        var dt = mcat.MarketStartTime.ToLocalTime();
        lblEventTime.Tag = dt;
        lblEventTime.Text = dt.ToString("ddd, dd MMMM yyy HH:mm");
        OdDoPocetka(dt);
        ucPrikazMarketa.PrikazMarketa = PrikazMarketa.None;
        F.RunSel.RunnersVisibility.CreateUcRunVis(mcat);
        var ji = F.Data.ExtraMarketInfo.VratiInfo(mcat.MarketId);
        ucPrikazMarketa.PrikazMarketa = ji.Prikaz != PrikazMarketa.None ? ji.Prikaz : UserSettings.DefaultInterface;
        if (UserSettings.WhatIf) {
          PlaceBetForms.DodajOpkladu();
        }
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      }
    }

    /// <summary>
    /// The panel is built only when pnlRunners is empty. The grid header is reused unless it is
    /// null or disposed. The panel's Name and Tag are set to the market id.
    /// </summary>
    private void DisplayMarketInGrid(MarketCatalogue mcat) {
      FrmLoading fLoad = null;
      Panel pomPanel = null;
      try {
        pomPanel = new Panel();
        mainLoadStart = CorrectTime.Now;
        fLoad = ShowLoadingForm(pomPanel, pnlRunners);
        if (fLoad != null) {
          Invoke(new PleaseWaitDelegate(Launch), fLoad);
        }
        pomPanel.SuspendLayout();
        if (pnlRunners.Controls.Count == 0) {
          pomPanel.Tag = pomPanel.Name = mcat.MarketId; //Name setujem da bude sigurno razlicit od ostalih (prazan moze ponekad)
          pomPanel.Dock = DockStyle.Fill;
          pomPanel.AutoScroll = true;
          pomPanel.BorderStyle = BorderStyle.None;
          if (pnlGridHeader == null || pnlGridHeader.IsDisposed) {
            pnlGridHeader = new UcGridHeader();
            pnlGridHeader.MouseEnter += PnlRunners_MouseEnter;
          }
          pnlGridHeader.AdjustControl(Utils.SmallCtrls);
          pomPanel.Controls.Add(pnlGridHeader);

          pomPanel.MouseEnter += PnlRunners_MouseEnter;
          pnlRunners.Controls.Add(pomPanel);
        }
        RunnersVisibility.CheckVisibleRunners(mcat, PrikazMarketa.Grid);
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      } finally {
        if (pomPanel != null) {
          pomPanel.ResumeLayout();
        }
        if (fLoad != null) {
          // Keeps the loading form up for at least 333 ms from mainLoadStart, polling every 50 ms.
          // For example, if the work took 100 ms, it sleeps until about 350 ms before closing the
          // form.
          while ((CorrectTime.Now - mainLoadStart).TotalMilliseconds < 333) {
            System.Threading.Thread.Sleep(50);
          }
          Invoke(new PleaseWaitDelegate(Close), fLoad);
        }
      }
    }

    public UcGridHeader PnlGridHeader => pnlGridHeader;

    private void DisplayMarket(MarketCatalogue mcat) {
      CreateMarketView(mcat);
      F.Data.BfDataSupplier.Follow(mcat.MarketId);
    }

    /// <summary>
    /// Float forms receive every book in the entry even when no main market is shown. Only the book
    /// for MainMCat goes to DisplayMarketBook and MatchingOrder.
    /// </summary>
    private void BfDataSupplier_NewMarketBook(int idx) {
      try {
        var marketBooks = F.Data.BfDataSupplier.MarketBooks[idx].MarketBooks;
        if (marketBooks == null) {
          return;
        }
        if (MainMCat != null && marketBooks.FirstOrDefault(it => it.MarketId == MainMCat.MarketId) != null) {

          var mb = marketBooks.FirstOrDefault(it => it.MarketId == MainMCat.MarketId);
          // Each book for the main market uses up one forced suspension. With forcedSuspendeds at
          // 3, the next three books show as SUSPENDED whatever their real status. fakeInPlay
          // likewise reports in-play with a bet delay of 5.
          if (forcedSuspendeds > 0) {
            mb.Status = MarketStatus.SUSPENDED;
            forcedSuspendeds--;
          }
          if (fakeInPlay) {
            mb.IsInplay = true;
            mb.BetDelay = 5;
          }

          DisplayMarketBook(mb);
          MatchingOrder.NewMarketBook(mb);
        }

        GridRunnerFloatForms.NoviPodaci(marketBooks);
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      }
    }

    /// <summary>
    /// Orders go to float forms before the MainMCat check, so float forms are updated even with no
    /// market open. A false result from GetCurrentOrders ends the handler.
    /// </summary>
    private void BfDataSupplier_NewCurrentOrders(int idx) {
      try {
        F.Data.BfDataTransformer.SendOrdersToFloatForms(F.Data.BfDataSupplier.Orders[idx]);
        if (MainMCat == null) {
          return;
        }

        var marketId = MainMCat.MarketId;
        CurrentOrderSummaryReport currOrdSr;
        if (!F.Data.BfDataSupplier.GetCurrentOrders(marketId, out currOrdSr)) {
          return;
        }
        //CancelASAP
        if (AppData.PrivateFeatures) {
          UBetsInCDown.CancelASAPs(currOrdSr, this);
        }
        // The market id is compared again after CancelASAPs, so the display steps run only if the
        // main market is still the one read above.
        if (marketId == MainMCat.MarketId) {
          DisplayOrders(currOrdSr, marketId);

          var ccOV = currOrdSr.CurrentOrders.Where(it => it.MarketId == marketId).ToList();
          // NetButton and MatchingOrder get all current orders, while UcTool and
          // HiddenUnmatchedBets get only the orders filtered to this market.
          NetButton.ProcessCurrentOrders(currOrdSr.CurrentOrders);
          UcTool.NoviPodaci(marketId, ccOV);
          MatchingOrder.NewOrders(currOrdSr.CurrentOrders, marketId);
          int betdelay = F.Data.ExtraMarketInfo.VratiInfo(marketId).BetDelay;
          // HiddenUnmatchedBets receives the market's bet delay, which DisplayMarketBook stores
          // from each book.
          HiddenUnmatchedBets.CancelOld(marketId, ccOV, betdelay);
        }
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      }
    }

    private async void Timer_Tick(object sender, EventArgs e) {
      // Throttles the API display to one refresh per second, and skips it while the home tab is
      // shown.
      if ((CorrectTime.Now - poslednjiApiRpsDisplay).TotalMilliseconds >= 1000) {
        if (tcMarkets.SelectedTab != tpMarketHome) {
          API.PrikaziAPI();
        }
        poslednjiApiRpsDisplay = CorrectTime.Now;
      }
      //MarketNav-a DownloadMenuAsync ovde povremeno (60 min)
      if (JsonMenu != null && AppData.SessionToken != "") {
        // The menu and the live video data are downloaded again once JsonMenu.LastDownload is at
        // least 60 minutes old, and only while a session token is set.
        if ((CorrectTime.Now - JsonMenu.LastDownload).TotalMinutes >= 60) {
          await JsonMenu.GetMenuAsync(true);
          await Task.Run(() => LiveVideoData.DownloadLiveVideoData());
        }
      }
    }

    public event EventHandler RaceProgressBarUpdate;
    
    /// <summary>
    /// The home tab yields no controls. Otherwise the controls come from the panel that matches the
    /// current view: grid rows, ladders or dutch runners. Any other view yields an empty list.
    /// </summary>
    public IEnumerable<IRunnerCtrl> RunnerControls {
      get {
        if (IsHomeTabSelected) {
          return Enumerable.Empty<IRunnerCtrl>();
        }

        if (PrikazMarketa == PrikazMarketa.Grid) {
          return PnlGrid.Controls.OfType<UcMarketViewRow>();
        } else if (PrikazMarketa.JeLadderNeki()) {
          return PnlLadder.Controls.OfType<UcLadderCtrl>();
        } else if (PrikazMarketa.JeDutchNeki()) {
          return PnlDutchBook.Controls.OfType<UcDutchRunner>();
        } else {
          return new List<IRunnerCtrl>();
        }
      }
    }

    /// <summary>
    /// A book for a CLOSED market updates only the progress bar and the status, then returns. The
    /// finally block still resumes layout and closes the loading form.
    /// </summary>
    private void DisplayMarketBook(MarketBook mb) {
      if (mb == null) {
        Logger.AddToLog("DisplayMarketBook - marketBook == null", LoggerMsgType.AppMsg);
        return;
      }
      if (MainMCat == null) {
        Logger.AddToLog("DisplayMarketBook - SelectedMarketCatalogue == null", LoggerMsgType.AppMsg);
        return;
      }
      PoslednjiRefresh();
      FrmLoading fLoad = null;
      try {
        if (PrikazMarketa.JeLadderNeki()) {
          pnlRunnerSelections.SuspendLayout();
          ladderLoadStart = CorrectTime.Now;
          fLoad = ShowLoadingForm(pnlRunnerSelections);
          if (fLoad != null && mb.Status != MarketStatus.CLOSED) {
            Invoke(new PleaseWaitDelegate(Launch), fLoad);
          }
        }
        double totalMatched;
        double total1, total2;
        if (mb.MarketId == MainMCat.MarketId) {
          if (mb.Status == MarketStatus.CLOSED) {
            RaceProgressBarUpdate?.Invoke(this, EventArgs.Empty);

            lblOdDoPocetka.Visible = false;
            marketStatus.MarketStatus = MarketStatus.CLOSED;
            return;
          } else {
            lblOdDoPocetka.Visible = true;
            marketStatus.MarketStatus = mb.Status == MarketStatus.SUSPENDED ? MarketStatus.SUSPENDED : MarketStatus.OPEN;

            var mi = F.Data.ExtraMarketInfo.VratiInfo(mb.MarketId);
            DateTime clockDT = CorrectTime.Now;
            // While the clock is past the scheduled start and the market is not yet in play, the
            // delay timestamp is refreshed on every book.
            if (MainMCat != null && clockDT > MainMCat.MarketStartTime.ToLocalTime() && !mb.IsInplay && marketStatus.MarketStatus != MarketStatus.CLOSED && MainMCat.MarketId == mb.MarketId) {
              mi.VremeBlejePredTekmu = clockDT;
            }
            // If the market turns in-play before its scheduled start, the first such moment is
            // recorded once.
            if (MainMCat != null &&
                clockDT < MainMCat.MarketStartTime.ToLocalTime() &&
                mb.IsInplay &&
                marketStatus.MarketStatus != MarketStatus.CLOSED &&
                MainMCat.MarketId == mb.MarketId) { 
              if (mi.VremeBlejePredTekmu == null) {
                mi.VremeBlejePredTekmu = clockDT;
              }
            }

            if (mb.IsInplay != IsInPlay) {
              IsInPlay = mb.IsInplay;
            }
            //Prikazi progres bar:
            RaceProgressBarUpdate?.Invoke(this, EventArgs.Empty);
            string pomKeyProm = MainMCat.MarketId + ":inPlay";
            // The in-play sound plays only when Promena returns an earlier value of false and this
            // book is in play, so a missing earlier value never triggers it.
            bool? inPlay = Promena.StaraVrednostBool(pomKeyProm, 5);
            if ((inPlay != null && inPlay == false) && mb.IsInplay && UserSettings.SoundInPlay) {
              Zvuci.Pusti(ZvukEnum.InPlay);
            }
            Promena.NovaVrednost(pomKeyProm, mb.IsInplay);
            mi.BetDelay = mb.BetDelay;
          }
        }

        // PocniPrikazivanjePodataka is called on PnlLadder before the runner loop. The ladder
        // branch then takes a control from SledecaLadderKontrola for each checked runner of the
        // main market.
        UcLadderCtrl.PocniPrikazivanjePodataka(PnlLadder);
        total1 = 0;
        total2 = 0;
        totalMatched = 0;

        foreach (Runner runner in mb.Runners) {
          try {
            totalMatched += runner.TotalMatched;
            //Prikazi Market View:
            if (PrikazMarketa == PrikazMarketa.Grid) {
              UcMarketViewRow PrikaziOvajUbRed = (UcMarketViewRow)RunnerControls.FirstOrDefault(it => it.RunnerDesc.RunId.Equals(runner.RunId));
              if (PrikaziOvajUbRed != null) {
                PrikaziOvajUbRed.DisplayPrices(runner, mb.BetDelay);
              }
              // Book percentages are summed only in grid view, and zero prices are skipped. For
              // example, best backs of 2.0 and 4.0 give total1 = 50 + 25 = 75.
              if (Kvota.BestBack(runner) != 0) {
                total1 += 100.000000d / Kvota.BestBack(runner);
              }
              if (Kvota.BestLay(runner) != 0) {
                total2 += 100.000000d / Kvota.BestLay(runner);
              }
            }
            if (PrikazMarketa.JeDutchNeki()) {
              UcDutchRunner PrikaziOvajUbRed = PnlDutchBook.FindRunner(runner.RunId);
              if (PrikaziOvajUbRed != null) {
                PrikaziOvajUbRed.DisplayPrices(runner, 2, mb.BetDelay);
              }
            }
          } catch (Exception exx) {
            Logger.AddToLog(exx, LoggerMsgType.AppMsg);
          }
        }
        if (PrikazMarketa.JeDutchNeki()) {
          F.DutchBook.UcDutchHeader.Instance.Calc();
        }

        if (PrikazMarketa.JeLadderNeki()) {
          // Checked runners are handled in SortCheckeds order. A non-zero handicap is appended to
          // the name, for example "Team A -1.5".
          foreach (CheckedRunnerId pom in CheckedRunnerId.SortCheckeds(pnlRunnerSelections)) {
            Runner crRunner = mb.Runners.Where(it => it.RunId.Equals(pom)).FirstOrDefault();
            if (crRunner != null) {
              string pomName = F.Data.MarketCats.GetRunnerName(mb.MarketId, pom);
              if (pom.Handicap != null && pom.Handicap != 0) {
                pomName += " " + pom.Handicap;
              }
              // A floating ladder is fed for any market id, but the form's own ladders are fed
              // only for the main market.
              FrmLadderRunnerFloating ladderRunnerFloat = LadderRunnerFloatForms.Find(mb.MarketId, (RunnerId)pom);
              if (ladderRunnerFloat != null) {
                ladderRunnerFloat.LadderCtrl.RunnerName = pomName;
                ladderRunnerFloat.NoviPodaci(crRunner, mb);
              }
              if (mb.MarketId == MainMCat.MarketId) {
                UcLadderCtrl rwLadder = UcLadderCtrl.SledecaLadderKontrola(PnlLadder);
                if (rwLadder != null) {
                  rwLadder.RunnerName = pomName;
                  rwLadder.NoviPodaci(crRunner, mb);
                }
              }
            } else {
              Logger.AddToLog("DisplayMarketBook - runner == null", LoggerMsgType.AppMsg);
            }
          }
        }
        F.RunSel.RunnersVisibility.NewMarketBook(mb);
        lblsTotalMatched.Text = "Total matched: " + totalMatched.ToStringBigC();
        if (PrikazMarketa == PrikazMarketa.Grid && mb.MarketId == MainMCat.MarketId) {
          pnlGridHeader.SetData(mb.MarketId, total1, total2, totalMatched);
        }
        F.Data.ShareProfit.CalcDutchAll(btnsDutchAll, mb.MarketId);
        
      } catch (Exception exx) {
        Logger.AddToLog(exx, LoggerMsgType.AppMsg);
      } finally {
        // Layout is resumed and the loading form closed here so that an early return or an
        // exception does not leave them pending. The close waits until at least 333 ms have passed
        // since ladderLoadStart.
        if (PrikazMarketa.JeLadderNeki()) {
          pnlRunnerSelections.ResumeLayout();
          if (fLoad != null) {
            while ((CorrectTime.Now - ladderLoadStart).TotalMilliseconds < 333) {
              System.Threading.Thread.Sleep(50);
            }
            Invoke(new PleaseWaitDelegate(Close), fLoad);
          }
        }
        pnlRunners.ResumeLayout();
      }
    }
  }
}
