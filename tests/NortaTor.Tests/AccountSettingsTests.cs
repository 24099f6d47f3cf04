/*
 * Drives the running program through its main window and floating windows much as a user would,
 * then checks the outcome in controls, saved settings, the exchange client, log files and the
 * program's log. Protected and private handlers (OnClick, the mouse events, Tv_NodeMouseClick,
 * FrmMain_KeyDown) are raised through reflection, and Ui.WaitUntil polls until the program has
 * caught up. OpenMarket walks the All tree, loading placeholder children on the way, clicks the
 * market, waits for its tab and only then sets the view; most tests call it after
 * App.EnsureLoggedIn. All tests share one program and session, so several of them undo what they
 * change (floating windows, settings, the user, the overlay) in finally blocks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Forms;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>Jobs 53-67: floating windows, wallet, settings, help and the other small jobs.</summary>
    public class AccountSettingsTests
    {
        /// <summary>Opens a market from the All tree by clicking its node (loading the nodes above it), in a view.</summary>
        static TreeNodeEvent OpenMarket(string marketId, PrikazMarketa view)
        {
            // Set inside the Ui.Run lambda and returned once the market tab has appeared.
            TreeNodeEvent node = null;
            Ui.Run(() =>
            {
                // The All tree is in view, as for a user clicking in it.
                App.Ctl<TabControl>("tcLeft").SelectedTab = App.Ctl<TabPage>("tpLeftMenu");
                App.Ctl<TabControl>("tcMenu").SelectedTab = App.Ctl<TabPage>("tpMNavAll");
                var tv = App.Ctl<TreeView>("tvMain");
                TreeNodeEvent found = null;
                // Depth-first search that stops at the first match; each level is walked over a
                // snapshot taken with ToList.
                void Walk(TreeNodeCollection nodes)
                {
                    foreach (var n in nodes.OfType<TreeNodeEvent>().ToList())
                    {
                        if (found != null) return;
                        // Market nodes are leaves for this search: a market with another Id is
                        // passed over with continue, not walked.
                        if (n.JsonMenuItemData.Type == "MARKET") { if (n.JsonMenuItemData.Id == marketId) found = n; continue; }
                        // A node whose only child has LoadingText holds just a placeholder, so its
                        // real children are loaded before the walk goes into it.
                        if (n.Nodes.Count == 1 && n.FirstNode.Text == App.Main.LoadingText) App.Main.JsonMenu.DisplayChildrenNodes(n);
                        Walk(n.Nodes);
                    }
                }
                Walk(tv.Nodes);
                Assert.NotNull(found);
                // Calls the form's private click handler with a single left click on the found
                // node, the same path as a user's click.
                typeof(FrmMain).GetMethod("Tv_NodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(App.Main, new object[] { tv, new TreeNodeMouseClickEventArgs(found, MouseButtons.Left, 1, 0, 0) });
                node = found;
            });
            // The view can only be set once the main market tab shows this market, so the wait
            // comes first.
            Ui.WaitUntil(() => App.Main.MainMCat?.MarketId == marketId, "the market tab " + marketId);
            Ui.Run(() => App.Main.PrikazMarketa = view);
            return node;
        }

        /// <summary>
        /// Raises the protected OnClick, so Click handlers run without a real mouse.
        /// </summary>
        static void Click(Control c) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>
        /// The real cursor is moved first, so handlers that read Cursor.Position see the same
        /// point; the event gets client coordinates, and "on" names the method, e.g. "MouseMove"
        /// calls OnMouseMove.
        /// </summary>
        static void Mouse(Control c, string on, System.Drawing.Point screen)
        {
            Cursor.Position = screen;
            var p = c.PointToClient(screen);
            typeof(Control).GetMethod("On" + on, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>Drags a floating window by its top panel to a screen point and lets it go there.</summary>
        static void Drag(Form frm, System.Drawing.Point to)
        {
            var top = App.Get<Panel>(frm, "pnlTop");
            // The grip is 5,5 inside pnlTop, and the same 5,5 offset is added to the target, so
            // the grip keeps its place relative to the point.
            var grip = top.PointToScreen(new System.Drawing.Point(5, 5));
            Mouse(top, "MouseDown", grip);
            Mouse(top, "MouseMove", new System.Drawing.Point(to.X + 5, to.Y + 5));
            Mouse(top, "MouseUp", new System.Drawing.Point(to.X + 5, to.Y + 5));
        }

        /// <summary>
        /// First throws when no row has that runner name.
        /// </summary>
        static UcMarketViewRow GridRow(string runner) =>
            App.Main.PnlGrid.Controls.OfType<UcMarketViewRow>().First(r => r.RunnerDesc.RunnerName == runner);

        [Fact]
        public void FloatGridRunner_ShowsTheRowWithBetWindowsCancelsItsBetsAndMerges()
        {
            App.EnsureLoggedIn();
            OpenMarket("1.231000107", PrikazMarketa.Grid);
            // The market has exactly two runners, so exactly two rows mean the grid is built.
            Ui.WaitUntil(() => App.Main.PnlGrid?.Controls.OfType<UcMarketViewRow>().Count() == 2, "the grid rows");

            Ui.Run(() => Click(App.Get<Control>(GridRow("Over 2.5 Goals"), "btnFloat")));
            Ui.WaitUntil(() => GridRunnerFloatForms.Count == 1, "the floating grid window");
            var frm = Ui.Run(() => GridRunnerFloatForms.Forms[0]);
            // The finally block closes every floating grid window even when an assert fails, so
            // later tests start without them.
            try
            {
                // Single also asserts that a new floating window holds exactly one row.
                var row = Ui.Run(() => frm.Controls.Find("pnlRunners", true)[0].Controls.OfType<UcMarketViewRow>().Single());
                Ui.WaitUntil(() => App.Get<Label>(row, "lblLastPriceMatched").Text == "2.10", "the last traded price in the floating row");
                Ui.WaitUntil(() => App.Get<Label>(frm, "lblTotalMatched").Text.StartsWith("Total matched: "), "total matched in the floating window");
                // The Unmatcheds and Matcheds bet windows belong to the floating window and open
                // with it.
                var unmatcheds = Ui.Run(() => App.Get<NortaTor.Forms.FloatForms.FrmGridChildFloat>(frm, "frmUnmatcheds"));
                Ui.Run(() => Assert.True(unmatcheds.Visible && App.Get<Form>(frm, "frmMatcheds").Visible));

                // Pin keeps it and its bet windows on top; minimize folds a bet window to its title bar and back.
                Ui.Run(() => Click(App.Get<Control>(frm, "btnTopMost")));
                Ui.Run(() => Assert.True(frm.TopMost && unmatcheds.TopMost));
                // The height is kept so the second click can be checked to restore it exactly.
                int height = Ui.Run(() => unmatcheds.Height);
                Ui.Run(() => Click(App.Get<Control>(unmatcheds, "btnMinimize")));
                Ui.Run(() => Assert.True(unmatcheds.Minimized && unmatcheds.Height < height));
                Ui.Run(() => Click(App.Get<Control>(unmatcheds, "btnMinimize")));
                Ui.Run(() => Assert.Equal(height, unmatcheds.Height));

                // An unmatched bet of the runner shows in its Unmatcheds window; the window's own red C cancels it.
                var rep = Ui.Run(() => F.Data.BfDataSupplier.AsyncClient).PlaceOrders("1.231000107", new System.Collections.Generic.List<PlaceInstruction> {
                    new PlaceInstruction { OrderType = OrderType.LIMIT, SelectionId = 47973, Side = Side.BACK,
                        LimitOrder = new LimitOrder { Size = 2, Price = 4.0, TargetSize = 2, TargetPrice = 4.0, PersistenceType = PersistenceType.LAPSE } } });
                // The bet is placed straight on the exchange client, outside the program's UI; its
                // id is taken from the first instruction report.
                string betId = rep.InstructionReports[0].BetId;
                Ui.WaitUntil(() => unmatcheds.PnlOrders.Controls.OfType<UcUnmatchedSmall>().Any(u => u.BetId == betId), "the bet in the Unmatcheds window", 20);
                // The red C is found by its text among the buttons of the bet window's top panel.
                Ui.Run(() => Click(App.Get<Panel>(unmatcheds, "pnlTop").Controls.OfType<Button>().Single(b => b.Text == "C")));
                Ui.WaitUntil(() => !unmatcheds.PnlOrders.Controls.OfType<UcUnmatchedSmall>().Any(u => u.BetId == betId), "the bet gone from the Unmatcheds window", 20);
                // Asking the exchange shows the bet was really cancelled, not only taken off the
                // window.
                var left = Ui.Run(() => F.Data.BfDataSupplier.AsyncClient).ListCurrentOrders(new System.Collections.Generic.List<string> { "1.231000107" });
                Assert.DoesNotContain(left.CurrentOrders, o => o.BetId == betId);

                // A second floating runner dropped under the first joins it.
                Ui.Run(() => Click(App.Get<Control>(GridRow("Under 2.5 Goals"), "btnFloat")));
                Ui.WaitUntil(() => GridRunnerFloatForms.Count == 2, "the second floating window");
                var second = Ui.Run(() => GridRunnerFloatForms.Forms[1]);
                // The second window is let go 30 pixels right of the first one's left edge and 5
                // pixels below its bottom.
                Ui.Run(() => Drag(second, new System.Drawing.Point(frm.Left + 30, frm.Bottom + 5)));
                // Merging disposes the dropped window, leaving one floating window with both
                // runners.
                Ui.WaitUntil(() => GridRunnerFloatForms.Count == 1 && second.IsDisposed, "the windows merged");
                Ui.Run(() => Assert.Equal(2, frm.RunnersCount));
            }
            finally
            {
                // Closing a window changes the list, so it is walked over a ToList copy.
                Ui.Run(() => { foreach (var f in GridRunnerFloatForms.Forms.ToList()) f.Close(); });
            }
        }

        static System.Collections.Generic.IEnumerable<FrmLadderRunnerFloating> FloatingLadders() =>
            Application.OpenForms.OfType<FrmLadderRunnerFloating>();

        [Fact]
        public void FloatLadder_OpensTheRunnersLadderThatKeepsUpdatingAndPinsAndCloses()
        {
            App.EnsureLoggedIn();
            OpenMarket("1.231000107", PrikazMarketa.LadderVert);
            Ui.WaitUntil(() => App.Main.PnlLadder.Controls.OfType<UcLadderCtrl>().Any(l => l.SelectionId == 47972), "the ladder of Under 2.5 Goals");
            // Selection 47972 is the Under 2.5 Goals runner, as the window title checked below
            // shows.
            var ladder = Ui.Run(() => App.Main.PnlLadder.Controls.OfType<UcLadderCtrl>().First(l => l.SelectionId == 47972));
            Ui.Run(() => Click(App.Get<Control>(ladder, "btnFloat")));
            Ui.WaitUntil(() => FloatingLadders().Count() == 1, "the floating ladder");
            var frm = Ui.Run(() => FloatingLadders().Single());
            try
            {
                Ui.Run(() =>
                {
                    Assert.Equal("Under 2.5 Goals", frm.Text);
                    Assert.True(frm.Visible && frm.LadderCtrl.JeProzor);
                    // The main view leaves the market; the floating ladder is still fed by the pump.
                    App.Ctl<TabControl>("tcMarkets").SelectedTab = App.Ctl<TabPage>("tpMarketHome");
                    // Clearing the label means the wait below passes only after a fresh update
                    // writes it.
                    App.Get<Label>(frm.LadderCtrl, "lblTotalMatched").Text = "";
                });
                Ui.WaitUntil(() => App.Get<Label>(frm.LadderCtrl, "lblTotalMatched").Text.StartsWith("Total matched: "), "total matched in the floating ladder");
                Ui.Run(() => Assert.Equal(47972, frm.LadderCtrl.MarketBook.Runners.Single(r => r.SelectionId == 47972).SelectionId));

                // Its header bar moves it.
                Ui.Run(() =>
                {
                    // The header bar is the label in pnlTop whose text is the market name.
                    var bar = App.Get<Panel>(frm.LadderCtrl, "pnlTop").Controls.OfType<Label>().Single(l => l.Text == frm.LadderCtrl.MarketName);
                    var from = frm.Location;
                    var grip = bar.PointToScreen(new System.Drawing.Point(5, 5));
                    Mouse(bar, "MouseDown", grip);
                    Mouse(bar, "MouseMove", new System.Drawing.Point(grip.X + 40, grip.Y + 30));
                    Mouse(bar, "MouseUp", new System.Drawing.Point(grip.X + 40, grip.Y + 30));
                    // The window moves by exactly the pointer's 40,30 offset.
                    Assert.Equal(new System.Drawing.Point(from.X + 40, from.Y + 30), frm.Location);
                });
                Ui.Run(() => Click(App.Get<Control>(frm.LadderCtrl, "btnTopMost")));
                Ui.Run(() => Assert.True(frm.TopMost));
                Ui.Run(() => Click(App.Get<Control>(frm.LadderCtrl, "btnClose")));
                // Closing must both drop it from the open forms and dispose it.
                Ui.WaitUntil(() => !FloatingLadders().Any() && frm.IsDisposed, "the floating ladder closed");
            }
            finally
            {
                Ui.Run(() => { foreach (var f in FloatingLadders().ToList()) f.Close(); });
            }
        }

        /// <summary>
        /// Reads the UK wallet's available balance straight from the exchange client.
        /// </summary>
        static double Funds() => Ui.Run(() => F.Data.BfDataSupplier.AsyncClient).GetAccountFunds(Wallet.UK).AvailableToBetBalance;

        [Fact]
        public void WalletBalance_ShowsTheFundsOnClickAndAfterACancel()
        {
            App.EnsureLoggedIn();
            var wallet = App.Ctl<UcHideableLabel>("lblWalletUK");
            var client = Ui.Run(() => F.Data.BfDataSupplier.AsyncClient);
            double before = Funds();

            // A bet placed outside the program's view: a click on the balance fetches the funds.
            var rep = client.PlaceOrders("1.231000111", new System.Collections.Generic.List<PlaceInstruction> {
                new PlaceInstruction { OrderType = OrderType.LIMIT, SelectionId = 4100291, Side = Side.BACK,
                    LimitOrder = new LimitOrder { Size = 3, Price = 50, TargetSize = 3, TargetPrice = 50, PersistenceType = PersistenceType.LAPSE } } });
            // Stake 3 is held at once: 100 before becomes 97, compared to 2 decimal places.
            Assert.Equal(before - 3, Funds(), 2);
            Ui.Run(() => Click(wallet));
            // The label shows the balance formatted by ToString2S and then a space.
            Ui.WaitUntil(() => wallet.Text.StartsWith((before - 3).ToString2S() + " "), "the balance after the click");

            // Cancelling through the program asks for the funds again by itself.
            Ui.Run(() => App.Main.CancelBetsAsyncRequest("1.231000111", new[] { rep.InstructionReports[0].BetId }));
            // No click this time: the balance coming back to its old value shows the cancel
            // fetched the funds by itself.
            Ui.WaitUntil(() => wallet.Text.StartsWith(before.ToString2S() + " "), "the balance after the cancel");
        }

        [Fact]
        public void HideBalanceAndUserName_ClickingTheIconsHidesAndShowsThem()
        {
            App.EnsureLoggedIn();
            var wallet = App.Ctl<UcHideableLabel>("lblWalletUK");
            var user = App.Ctl<UcHideableLabel>("lblHeaderUsername");
            Ui.WaitUntil(() => wallet.Text.Length > 0, "the balance");
            // Kept so showing the balance again can be checked against it.
            string balance = Ui.Run(() => wallet.Text);

            // Hidden, the two labels show the placeholder texts "balance" and "user".
            Ui.Run(() => { Click(App.Ctl<PictureBox>("picWallet")); Click(App.Ctl<PictureBox>("picHeaderUsername")); });
            Ui.Run(() =>
            {
                Assert.Equal("balance", wallet.Text);
                Assert.Equal("user", user.Text);
            });
            Ui.Run(() => { Click(App.Ctl<PictureBox>("picWallet")); Click(App.Ctl<PictureBox>("picHeaderUsername")); });
            Ui.Run(() =>
            {
                Assert.Equal(balance, wallet.Text);
                // The user name shown is the logged-in trader1.
                Assert.Equal("trader1", user.Text);
            });
        }

        /// <summary>The control beside the label of a settings row.</summary>
        internal static T SettingsRow<T>(Form frm, string label) where T : Control
        {
            // Expects one TableLayoutPanel whose controls are ordered label then control, so the
            // control is the one after the label; Single throws when the label text is missing or
            // repeated.
            var tlp = frm.Controls.OfType<TableLayoutPanel>().Single();
            var lbl = tlp.Controls.OfType<Label>().Single(l => l.Text == label);
            return (T)tlp.Controls[tlp.Controls.IndexOf(lbl) + 1];
        }

        [Fact]
        public void ChangeSettings_OkAppliesSavesAndTellsTheLadders()
        {
            App.EnsureLoggedIn();
            // The old values are kept for the finally block, which restores and saves them.
            int alarm = Ui.Run(() => UserSettings.SoundAPI_AlarmLimit);
            int rate = Ui.Run(() => UserSettings.RefreshRateMarketData);
            int raised = 0;
            // LadderSettingsChanged is static, so the counting handler is removed in finally and
            // does not outlive this test.
            EventHandler h = (s, e) => raised++;
            FrmSettings.LadderSettingsChanged += h;
            try
            {
                // The click is posted, not run, and the dialog is then polled for.
                Ui.Post(() => App.Ctl<ToolStripMenuItem>("settingsToolStripMenuItem").PerformClick());
                Ui.WaitUntil(() => Application.OpenForms.OfType<FrmSettings>().Any(f => f.Visible), "the settings dialog");
                Ui.Run(() =>
                {
                    var frm = Application.OpenForms.OfType<FrmSettings>().Single();
                    // Adding 111 gives a value that surely differs from the current one.
                    SettingsRow<NumericUpDown>(frm, "API alarm limit (ms)").Value = alarm + 111;
                    // Half a second in the combo box is expected to come out as 500 in the refresh
                    // rates below.
                    SettingsRow<ComboBox>(frm, "Market data (s)").SelectedItem = (0.5).ToString();
                    ((Button)frm.AcceptButton).PerformClick();
                });
                Ui.WaitUntil(() => !Application.OpenForms.OfType<FrmSettings>().Any(), "the settings dialog closed");
                Ui.Run(() =>
                {
                    Assert.Equal(alarm + 111, UserSettings.SoundAPI_AlarmLimit);
                    Assert.Equal(500, UserSettings.RefreshRateMarketData);
                    Assert.Equal(500, F.Data.DataSupMBooks.Instance.RefreshRate);
                    // One OK raises the event exactly once.
                    Assert.Equal(1, raised);
                    // A separate ProgramSettings on the same folder and user reads the file anew
                    // on its first Get, showing the values reached disk; GetInt gives 0 when a key
                    // is missing.
                    var saved = new BV.Settings.ProgramSettings { FilePath = AppData.FolderPath, User = "trader1" };
                    Assert.Equal(alarm + 111, saved.GetInt(Props.SoundAPI_AlarmLimit, 0));
                    Assert.Equal(500, saved.GetInt(Props.RefreshRateMarketData, 0));
                });
            }
            finally
            {
                FrmSettings.LadderSettingsChanged -= h;
                Ui.Run(() =>
                {
                    UserSettings.SoundAPI_AlarmLimit = alarm;
                    // All three refresh rates get the saved market-data rate, are applied through
                    // LoadRefreshIntervals and written back to the file.
                    UserSettings.RefreshRateMarketData = UserSettings.RefreshRateBets = UserSettings.RefreshRateProfitLoss = rate;
                    F.Data.BfDataSupplier.LoadRefreshIntervals();
                    SettingsHandler.SaveSettings(App.Main, UserSettings.PS);
                });
            }
        }

        [Fact]
        public void KeepSettingsPerUser_EachUserGetsBackTheirOwnSplitter()
        {
            App.EnsureLoggedIn();
            try
            {
                // The left pane takes 360 to 470 pixels.
                int mine = Ui.Run(() => App.Main.ScMainSplitterDistance == 400 ? 380 : 400);
                Ui.Run(() => App.Main.ScMainSplitterDistance = mine);
                App.LogOut();

                App.LogIn("trader2", "pass2");
                Ui.Run(() => Assert.Equal("trader2", App.Ctl<UcHideableLabel>("lblHeaderUsername").Text));
                Ui.Run(() => App.Main.ScMainSplitterDistance = mine + 40);
                App.LogOut();

                App.LogIn("trader1", "pass1");
                // trader1 gets back their own value, not the mine + 40 trader2 set last.
                Ui.Run(() => Assert.Equal(mine, App.Main.ScMainSplitterDistance));
                App.LogOut();
                App.LogIn("trader2", "pass2");
                Ui.Run(() => Assert.Equal(mine + 40, App.Main.ScMainSplitterDistance));
            }
            finally
            {
                // The run ends with trader1 logged in again, whatever failed above.
                App.LogOut();
                App.LogIn("trader1", "pass1");
            }
        }

        [Fact]
        public void HomePage_ShowsTheNewsPageAndCtrlFJumpsToTheFilterSearch()
        {
            App.EnsureLoggedIn();
            Ui.Run(() =>
            {
                App.Ctl<TabControl>("tcMarkets").SelectedTab = App.Ctl<TabPage>("tpMarketHome");
                App.Ctl<TabControl>("tcLeft").SelectedTab = App.Ctl<TabPage>("tpLeftBets");
                var welcome = App.Ctl<UcPanelWelcome>("pnlWelcome");
                Assert.True(welcome.Visible && welcome.Parent == App.Ctl<TabPage>("tpMarketHome"));
                // Mono's WebBrowser shows no page; Ctrl+F in it goes to the filter search.
                var wb = App.Get<WebBrowser>(welcome, "wb");
                // Raises PreviewKeyDown on the browser with Ctrl+F through reflection.
                typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(wb, new object[] { new PreviewKeyDownEventArgs(Keys.Control | Keys.F) });
                Assert.Same(App.Ctl<TabPage>("tpLeftMenu"), App.Ctl<TabControl>("tcLeft").SelectedTab);
                Assert.Same(App.Ctl<TabPage>("tpMNavSearch"), App.Ctl<TabControl>("tcMenu").SelectedTab);
            });
        }

        /// <summary>
        /// Empty when the log file does not exist yet, so the counts below start at zero.
        /// </summary>
        static string AppLog() => System.IO.File.Exists(System.IO.Path.Combine(AppData.FolderPath, Logger.ImeFajla))
            ? System.IO.File.ReadAllText(System.IO.Path.Combine(AppData.FolderPath, Logger.ImeFajla)) : "";

        [Fact]
        public async System.Threading.Tasks.Task Sounds_ABetNotPlacedPlaysItsSound()
        {
            App.EnsureLoggedIn();
            // The sound is only checked when the setting is on.
            Ui.Run(() => Assert.True(UserSettings.SoundBetNotPlaced));

            // 2.01 is not a price of the ladder: the exchange refuses the bet.
            bool placed = await Ui.Run(() => OrderActions.PlaceOrder(Side.BACK, 2.01, 5, 0, false, false, "1.231000105",
                new RunnerId(47972, 0), "Under 2.5 Goals"));
            Assert.False(placed);
            // The exchange's refusal must start the BetNotPlaced sound and put the INVALID ODDS
            // error in the status bar.
            Ui.Run(() => Assert.True(Zvuci.ZvukSePusta(ZvukEnum.BetNotPlaced)));
            Ui.Run(() => Assert.Contains("INVALID ODDS", App.Ctl<ToolStripStatusLabel>("lblsStatus").Text));

            // The program goes on: the pump still answers.
            Ui.Run(() => App.Ctl<ToolStripStatusLabel>("lblsTotalMatched").Text = "");
            OpenMarket("1.231000105", PrikazMarketa.Grid);
            Ui.WaitUntil(() => App.Ctl<ToolStripStatusLabel>("lblsTotalMatched").Text.StartsWith("Total matched"), "the next market book");
        }

        /// <summary>
        /// Calls FrmMain's private KeyDown handler with the keys, as if pressed in the main window.
        /// </summary>
        static void Key(Keys keys) => typeof(FrmMain).GetMethod("FrmMain_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(App.Main, new object[] { App.Main, new KeyEventArgs(keys) });

        /// <summary>
        /// Switches the shown market to the grid and watches for the overlay, which lives on its own thread while the
        /// UI thread builds the view.
        /// </summary>
        static bool OverlayWhileGridBuilds()
        {
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderVert);
            // Posted, not run, so this thread is free to poll while the grid is built.
            Ui.Post(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            bool seen = false;
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (!seen && sw.ElapsedMilliseconds < 2000)
            {
                // The open-forms list can change while it is read, so the
                // InvalidOperationException is caught and the poll tried again 10 ms later, for up
                // to 2 seconds.
                try { seen = Application.OpenForms.OfType<FrmLoading>().Any(f => f.Text == "Loading data. Please wait..."); }
                catch (InvalidOperationException) { }
                System.Threading.Thread.Sleep(10);
            }
            Ui.WaitUntil(() => App.Main.PnlGrid?.Controls.OfType<UcMarketViewRow>().Any() == true, "the grid");
            // Waiting for the grid and the overlay's close leaves the next call a clean start.
            Ui.WaitUntil(() => !Application.OpenForms.OfType<FrmLoading>().Any(), "the overlay closed");
            return seen;
        }

        [Fact]
        public void LoadingOverlay_ShowsWhileTheGridBuildsAndCtrlShiftLTurnsItOff()
        {
            App.EnsureLoggedIn();
            OpenMarket("1.231000104", PrikazMarketa.LadderVert);
            // The run keeps the overlay off (App.Start); Ctrl+Shift+L turns it on for this test and off again.
            Ui.Run(() => Key(Keys.Control | Keys.Shift | Keys.L));
            try
            {
                Assert.True(OverlayWhileGridBuilds());
            }
            finally
            {
                Ui.Run(() => Key(Keys.Control | Keys.Shift | Keys.L));
            }
            // After the second Ctrl+Shift+L the same switch must show no overlay.
            Assert.False(OverlayWhileGridBuilds());
        }

        [Fact]
        public void LogMarketDataToText_WritesTheMarketsFileUntilStoppedFromTheHelpMenu()
        {
            App.EnsureLoggedIn();
            var node = OpenMarket("1.231000103", PrikazMarketa.Grid);
            string file = System.IO.Path.Combine(MarketDataLogger.NazivFoldera, "Arsenal v Chelsea-Over_Under 1.5 Goals.log");
            string list = System.IO.Path.Combine(MarketDataLogger.NazivFoldera, "_SpisakMarketa.txt");
            // The old length (0 without a file) makes the wait pass only once new lines are
            // written.
            long before = System.IO.File.Exists(file) ? new System.IO.FileInfo(file).Length : 0;

            // Right-click on the market in the All tree, then "Add to text log" in its context menu.
            Ui.Run(() =>
            {
                App.Ctl<TabControl>("tcLeft").SelectedTab = App.Ctl<TabPage>("tpLeftMenu");
                App.Ctl<TabControl>("tcMenu").SelectedTab = App.Ctl<TabPage>("tpMNavAll");
                // A right click through the handler, then the context menu item "Add to text log".
                typeof(FrmMain).GetMethod("Tv_NodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(App.Main, new object[] { node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
                App.Ctl<ToolStripMenuItem>("addToTextLogToolStripMenuItem").PerformClick();
            });
            Ui.WaitUntil(() => System.IO.File.Exists(file) && new System.IO.FileInfo(file).Length > before, "the market's text log", 20);
            // date;time;runner;backs;lays;total matched;last traded;status
            var rows = System.IO.File.ReadAllLines(file).Select(l => l.Split(';')).ToList();
            // Fields 2 and 7 of a line are the runner and the market status.
            Assert.Contains(rows, r => r[2] == "Under 1.5 Goals" && r[7] == "OPEN");
            Assert.Contains("Arsenal v Chelsea-Over_Under 1.5 Goals.log", System.IO.File.ReadAllText(list));

            // Help > Data logger markets lists it; "Stop logging selected" takes it off.
            Ui.Post(() => App.Ctl<ToolStripMenuItem>("dataLoggerMarketsToolStripMenuItem").PerformClick());
            Ui.WaitUntil(() => Application.OpenForms.OfType<Form>().Any(f => f.Text == "Data logger markets"), "the data logger markets window");
            Ui.Run(() =>
            {
                var frm = Application.OpenForms.OfType<Form>().Single(f => f.Text == "Data logger markets");
                var lb = frm.Controls.OfType<ListBox>().Single();
                // FindIndex gives -1 when the market is not listed, which fails the assert below.
                int i = lb.Items.Cast<DataLogMarket>().ToList().FindIndex(d => d.MarketId == "1.231000103");
                Assert.True(i >= 0);
                lb.SetSelected(i, true);
                frm.Controls.OfType<Button>().Single(b => b.Text == "Stop logging selected").PerformClick();
                Assert.DoesNotContain(lb.Items.Cast<DataLogMarket>(), d => d.MarketId == "1.231000103");
                frm.Close();
            });
            Ui.WaitUntil(() => !Application.OpenForms.OfType<Form>().Any(f => f.Text == "Data logger markets"), "the window closed");
            // Stopping also takes the market off the logger's own list.
            Ui.Run(() => Assert.DoesNotContain(MarketDataLogger.MarketiZaPracenje, d => d.MarketId == "1.231000103"));
        }

        [Fact]
        public void NewVersionCheck_ReadsTheVendorsVersionsAtLoginAndThisBuildNeedsNoPrompt()
        {
            App.Start();
            // A user still logged in is logged out so the version check runs at this login.
            if (Ui.Run(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard)) App.LogOut();
            int skipped = System.Text.RegularExpressions.Regex.Matches(AppLog(), "versions.json cannot be downloaded").Count;
            // Clearing the static appVersionReq makes the login read the versions anew.
            var read = typeof(AppVersion).GetField("appVersionReq", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            read.SetValue(null, null);

            // LogIn returns the texts of the message boxes shown while logging in.
            string[] boxes = App.LogIn();

            Assert.DoesNotContain(boxes, b => b.StartsWith("Mandatory update") || b.StartsWith("New version"));
            Assert.Equal(FrmMainPrikazEnum.Standard, Ui.Run(() => App.Main.FrmMainPrikaz));
            // An unchanged count of failed downloads means the versions were read at this login.
            Assert.Equal(skipped, System.Text.RegularExpressions.Regex.Matches(AppLog(), "versions.json cannot be downloaded").Count);
            // The latest version read equals this assembly's version, so no prompt is due.
            Assert.Equal(AppVersion.AssemblyVersion, System.Version.Parse(((AppVersionRequirements)read.GetValue(null)).LatestVersion));
        }

        /// <summary>Clicks a menu item or status-bar item of the main window; returns what escaped to the message loop.</summary>
        static Exception[] ClickAndCatch(string item)
        {
            // Only errors added after this count belong to the click.
            int errors = Ui.Errors.Count;
            Ui.Run(() => App.Ctl<ToolStripItem>(item).PerformClick());
            // DoEvents runs the queued messages, so errors raised by them are caught too.
            Ui.Run(() => Application.DoEvents());
            return Ui.Errors.Skip(errors).ToArray();
        }

        [Fact]
        public void UserGuide_OpensTheGuideOrLogsWhyNotWithoutStoppingTheProgram()
        {
            App.EnsureLoggedIn();
            Assert.Empty(ClickAndCatch("documentationToolStripMenuItem"));
            Ui.Run(() =>
            {
                Assert.Equal(FrmMainPrikazEnum.Standard, App.Main.FrmMainPrikaz);
                Assert.True(App.Main.Visible);
            });
            // No message box may be left open by the click.
            Assert.Null(Ui.CloseMessageBox());
        }

        [Fact]
        public void About_ShowsNameAndVersion()
        {
            App.EnsureLoggedIn();
            Ui.Post(() => App.Ctl<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick());
            string box = null;
            // Each poll closes any box shown and keeps its text; the wait ends on the first box.
            Ui.WaitUntil(() => (box = Ui.CloseMessageBox()) != null, "the About box");
            Assert.Equal("About: NortaTor" + Environment.NewLine + "Version " + AppVersion.AssemblyVersionString, box);
        }

        [Fact]
        public void Calculator_WithoutAWindowsCalculatorTheClickIsOnlyLogged()
        {
            App.EnsureLoggedIn();
            int logged = System.Text.RegularExpressions.Regex.Matches(AppLog(), "LblCalc_Click").Count;
            Assert.Empty(ClickAndCatch("lblsCalc"));
            // The failed click is written to the log exactly once.
            Assert.Equal(logged + 1, System.Text.RegularExpressions.Regex.Matches(AppLog(), "LblCalc_Click").Count);
            Ui.Run(() => Assert.True(App.Main.Visible && App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard));
        }
    }
}
