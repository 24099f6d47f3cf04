/*
 * Exercises navigation in the main window the way a user would. Tree clicks, key presses and mouse
 * events are raised through the controls' own protected On methods by reflection, always on the
 * shared UI thread, and each test then waits for what arrives from the exchange. Most tests begin
 * with App.EnsureLoggedIn and reuse the one window, so each resets what it touches: favourites are
 * cleared, filters are emptied and settings are restored in finally blocks. Open walks a path of
 * node texts in a tree, and OpenMarket builds on it to return a market's tab. FillFilter and
 * SearchWithEnter drive the Filter tab.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Controls;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>Jobs 6-15: keep-alive, menu, favourites, filter search, saved filters, active bets, market tabs, left pane.</summary>
    public class NavigationTests
    {
        // ---- what a user does, through the controls' own event raisers -------------------------------------------

        static void Raise(object c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        /// <summary>
        /// A single click at point 0,0 with the given button, raised on the tree as the control
        /// itself would raise it, so the NodeMouseClick handlers run as they would for a real
        /// click.
        /// </summary>
        static void ClickNode(TreeView tv, TreeNode n, MouseButtons b = MouseButtons.Left) =>
            Raise(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(n, b, 1, 0, 0));

        /// <summary>A key press as the message loop delivers it: PreviewKeyDown, then KeyDown.</summary>
        static void Key(Control c, Keys keys)
        {
            // Raise looks the method up by the exact type of its argument, so each call must pass
            // the EventArgs class that the On method declares.
            Raise(c, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(keys));
            Raise(c, "OnKeyDown", new KeyEventArgs(keys));
        }

        static TreeView Tv(string name) => App.Ctl<TreeView>(name);

        /// <summary>
        /// Returns null when no node has that text, and the first match when several do.
        /// </summary>
        static TreeNode Node(TreeNodeCollection nodes, string text) => nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);

        /// <summary>Expands the path of node texts from the top of the tree; returns the last node.</summary>
        static TreeNode Open(TreeView tv, params string[] path)
        {
            // n is the node reached so far; null means the search is still at the tree's top
            // level.
            TreeNode n = null;
            foreach (string text in path)
            {
                string t = text;
                // parent keeps the node the current step searches under, because n is reassigned
                // before the lambdas finish. The child may not be loaded yet, so WaitUntil polls
                // for it before it is taken.
                TreeNode parent = n;
                Ui.WaitUntil(() => Node(parent == null ? tv.Nodes : parent.Nodes, t) != null, "node " + t);
                n = Ui.Run(() => Node(parent == null ? tv.Nodes : parent.Nodes, t));
                // Only the nodes along the way are expanded; the last one is returned as it is,
                // for the caller to click or expand.
                if (t != path.Last())
                {
                    // Collapsed first: expanding loads the children afresh, whatever earlier tests left.
                    var m = n;
                    Ui.Run(() => { m.Collapse(); m.Expand(); });
                }
            }
            return n;
        }

        [Fact]
        public void BrowseMenu_ExpandsSportsAndOpeningAnEventSelectsItsMatchOdds()
        {
            App.EnsureLoggedIn();
            var tv = Tv("tvMain");
            var ev = Open(tv, "Soccer", "English Premier League", "Arsenal v Chelsea");

            // Clicking an event node loads its markets and selects one of them.
            Ui.Run(() => ClickNode(tv, ev));

            // The selected Match Odds node must hang under this event, since other events hold
            // markets of the same name.
            Ui.WaitUntil(() => tv.SelectedNode?.Text == "Match Odds" && tv.SelectedNode.Parent == ev, "Match Odds selected");
            Ui.Run(() =>
            {
                var markets = ev.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                Assert.Contains("Over/Under 2.5 Goals", markets);
            });

            // Enter on a race: "<start> <venue> <name>", its markets load under it.
            var meeting = Open(tv, "Horse Racing", "GB Racing");
            // The meeting's races may not be loaded yet, hence the wait for the race by its venue
            // and name.
            Ui.Run(() => meeting.Expand());
            Ui.WaitUntil(() => meeting.Nodes.Cast<TreeNode>().Any(n => n.Text.EndsWith(" Ascot 1m2f Hcap")), "the Ascot race");
            Ui.Run(() =>
            {
                var race = meeting.Nodes.Cast<TreeNode>().First(n => n.Text.EndsWith(" Ascot 1m2f Hcap"));
                Assert.Matches(@"^\d\d:\d\d ", race.Text);
                // Ctrl+M brings the All tree up before the race is selected in it.
                Key(App.Main, Keys.Control | Keys.M);
                tv.SelectedNode = race;
                // Enter arrives as a KeyPress of a carriage return, so the tree's key-press
                // handling is what opens the race.
                Raise(tv, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.True(race.IsExpanded);
                Assert.Equal(new[] { "1m2f Hcap" }, Texts(race.Nodes));
                // The race node's menu id must equal what DictEventRaceIDs finds for market
                // 1.231000110.
                Assert.Equal(((TreeNodeEvent)race).JsonMenuItemData.Id, NortaTor.F.GameStatus.DictEventRaceIDs.Find("1.231000110"));
            });
        }

        [Fact]
        public void OpenMarket_AddsATabWithEventMarketStartAndTheView()
        {
            App.EnsureLoggedIn();
            var tv = Tv("tvMain");
            var tabs = App.Ctl<TabControl>("tcMarkets");
            var market = Open(tv, "Soccer", "Spanish La Liga", "Real Madrid v Sevilla", "Over/Under 2.5 Goals");

            Ui.Run(() => ClickNode(tv, market));

            // The tab text is the market name, " - ", and the event name cut short. Here it must
            // begin "Over/Under 2.5 Goals - Real Mad".
            Ui.WaitUntil(() => tabs.SelectedTab.Text.StartsWith("Over/Under 2.5 Goals - Real Mad"), "the market tab");
            // Two runner controls are expected for this market.
            Ui.WaitUntil(() => App.Main.RunnerControls.Count() == 2, "the runners shown");
            Ui.Run(() =>
            {
                Assert.Equal("1.231000107", App.Main.MainMCat.MarketId);
                Assert.Equal("Real Madrid v Sevilla", App.Ctl<Label>("lblEventName").Text);
                Assert.Equal("Over/Under 2.5 Goals", App.Ctl<Label>("lblMarketName").Text);
                // The start time is shown in local time, in the form day name, day, month name,
                // year and hours:minutes.
                Assert.Equal(App.Main.MainMCat.MarketStartTime.ToLocalTime().ToString("ddd, dd MMMM yyy HH:mm"), App.Ctl<Label>("lblEventTime").Text);
                // The countdown label must have the form 0d:dd:dd, with a leading zero in the
                // hours.
                Assert.Matches(@"^0\d:\d\d:\d\d$", App.Ctl<Label>("lblOdDoPocetka").Text);
            });
        }

        /// <summary>Opens a market from the All tree by clicking its node; returns its tab.</summary>
        static TabPage OpenMarket(params string[] path)
        {
            // Each step of the path is expanded except the market, which is then clicked.
            var tv = Tv("tvMain");
            var market = Open(tv, path);
            Ui.Run(() => ClickNode(tv, market));
            var tabs = App.Ctl<TabControl>("tcMarkets");
            // The tab's tool tip is the market name, a space, then the event name. For the path
            // Soccer, English Premier League, Liverpool v Everton, Match Odds it is "Match Odds
            // Liverpool v Everton".
            string tip = path.Last() + " " + path[path.Length - 2];
            // MainMCat is checked first because it is null until a market has opened.
            Ui.WaitUntil(() => App.Main.MainMCat != null && tabs.SelectedTab.ToolTipText == tip, "the tab of " + tip);
            return Ui.Run(() => tabs.SelectedTab);
        }

        [Fact]
        public void MarketTabs_SwitchWithCtrlDigitsCloseReturnsToLastVisitedHomeStays()
        {
            App.EnsureLoggedIn();
            var tabs = App.Ctl<UcTabControl>("tcMarkets");
            var home = App.Ctl<TabPage>("tpMarketHome");
            var a = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            var b = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Over/Under 2.5 Goals");
            // The tab indexes are taken once both tabs are open; the Ctrl+digit presses below are
            // built from them.
            int ia = Ui.Run(() => tabs.TabPages.IndexOf(a)), ib = Ui.Run(() => tabs.TabPages.IndexOf(b));

            // Ctrl+1 selects the tab at index 0, which is Home.
            Ui.Run(() => Key(App.Main, Keys.Control | Keys.D1));
            Assert.Equal(home, Ui.Run(() => tabs.SelectedTab));
            // Keys.D1 + index gives the digit key one above the tab's index, since the digit keys
            // have consecutive codes. A tab at index 1 is reached with Ctrl+2.
            Ui.Run(() => Key(App.Main, Keys.Control | (Keys.D1 + ia)));
            Assert.Equal("Liverpool v Everton", Ui.Run(() => App.Ctl<Label>("lblEventName").Text));
            Assert.Equal("Match Odds", Ui.Run(() => App.Ctl<Label>("lblMarketName").Text));
            Ui.Run(() => Key(App.Main, Keys.Control | (Keys.D1 + ib)));
            Assert.Equal(b, Ui.Run(() => tabs.SelectedTab));

            // Context menu "Close" on b: back to a, the tab visited before it.
            Ui.Run(() => App.Ctl<ToolStripMenuItem>("closeToolStripMenuItem").PerformClick());
            Ui.Run(() =>
            {
                // The tab is removed from the collection, not just hidden.
                Assert.DoesNotContain(b, tabs.TabPages.Cast<TabPage>());
                Assert.Equal(a, tabs.SelectedTab);
                Assert.Equal("Match Odds", App.Ctl<Label>("lblMarketName").Text);
            });

            // A middle click on a tab closes it (with the middle-click setting on).
            bool middle = UserSettings.MiddleClick;
            // The setting is global, so it is put back in finally even when an assertion fails.
            try
            {
                UserSettings.MiddleClick = true;
                Ui.Run(() =>
                {
                    // Beside the last tab, over no tab: the shown tab stays.
                    var last = tabs.GetTabRect(tabs.TabCount - 1);
                    // A point 20 pixels to the right of the last tab, at half its height, where no
                    // tab is hit.
                    var off = new MouseEventArgs(MouseButtons.Middle, 1, last.Right + 20, last.Y + last.Height / 2, 0);
                    Raise(tabs, "OnMouseDown", off);
                    Raise(tabs, "OnMouseUp", off);
                    Assert.Equal(a, tabs.SelectedTab);

                    // A point 5 pixels inside the left edge of tab a, away from its close image at
                    // the right end.
                    var r = tabs.GetTabRect(tabs.TabPages.IndexOf(a));
                    var p = new System.Drawing.Point(r.X + 5, r.Y + r.Height / 2);
                    Raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, p.X, p.Y, 0));
                    Raise(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Middle, 1, p.X, p.Y, 0));
                });
            }
            finally { UserSettings.MiddleClick = middle; }
            // The middle click removed tab a even though it was not the selected tab.
            Assert.DoesNotContain(a, Ui.Run(() => tabs.TabPages.Cast<TabPage>().ToList()));

            // The Home tab cannot be closed: Ctrl+F4 leaves it, "Close" says so.
            Ui.Run(() => Key(App.Main, Keys.Control | Keys.D1));
            // Ctrl+F4 while Home is shown must leave Home selected.
            Ui.Run(() => Key(App.Main, Keys.Control | Keys.F4));
            Assert.Equal(home, Ui.Run(() => tabs.SelectedTab));
            // Posted because the menu item opens a modal box, which would block a Ui.Run call.
            Ui.Post(() => App.Ctl<ToolStripMenuItem>("closeToolStripMenuItem").PerformClick());
            string box = null;
            // Polls up to 50 times, 100 ms apart, because CloseMessageBox returns null until the
            // box is open.
            for (int i = 0; i < 50 && box == null; i++) { System.Threading.Thread.Sleep(100); box = Ui.CloseMessageBox(); }
            Assert.Contains("You cannot close Home tab.", box);
            Assert.Contains(home, Ui.Run(() => tabs.TabPages.Cast<TabPage>().ToList()));

            // Ctrl+F4 closes a market tab as "Close" does: the tab visited before it is shown.
            a = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            b = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Over/Under 2.5 Goals");
            // Selecting a straight after b makes b the tab visited before a, so closing a must
            // show b.
            Ui.Run(() => Key(App.Main, Keys.Control | (Keys.D1 + tabs.TabPages.IndexOf(a))));
            Ui.Run(() => Key(App.Main, Keys.Control | Keys.F4));
            Ui.Run(() =>
            {
                Assert.DoesNotContain(a, tabs.TabPages.Cast<TabPage>());
                Assert.Equal(b, tabs.SelectedTab);
                Assert.Equal("Over/Under 2.5 Goals", App.Ctl<Label>("lblMarketName").Text);
            });

            // The close image of the shown tab returns to the tab visited before it, not to the one sliding under the pointer.
            Ui.Run(() => Key(App.Main, Keys.Control | Keys.F4));
            // Both tabs are opened afresh, since the earlier ones have been closed.
            a = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            b = OpenMarket("Soccer", "English Premier League", "Liverpool v Everton", "Over/Under 2.5 Goals");
            Ui.Run(() =>
            {
                // Home is visited and then a is selected directly, so Home becomes the tab visited
                // before a.
                Key(App.Main, Keys.Control | Keys.D1);
                tabs.SelectedTab = a;
                var r = tabs.GetTabRect(tabs.TabPages.IndexOf(a));
                // Six pixels in from the tab's right edge is where its close image is drawn.
                var p = new System.Drawing.Point(r.Right - 6, r.Y + r.Height / 2);
                Raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                Raise(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                Assert.DoesNotContain(a, tabs.TabPages.Cast<TabPage>());
                // The selection goes to Home, the tab visited before a, and not to b, which slides
                // into a's place.
                Assert.Equal(home, tabs.SelectedTab);
                // Closes b too, which leaves only Home for later tests.
                tabs.SelectedTab = b;
                Key(App.Main, Keys.Control | Keys.F4);
            });
        }

        [Fact]
        public void LeftPane_ShortcutsMouseButtonsAndSplitterCap()
        {
            App.EnsureLoggedIn();
            var left = App.Ctl<TabControl>("tcLeft");
            var menu = App.Ctl<TabControl>("tcMenu");
            // Checks the selected left tab and, when given, the selected tab inside the menu.
            void Is(string leftTab, string menuTab = null)
            {
                Assert.Equal(leftTab, left.SelectedTab.Name);
                if (menuTab != null) Assert.Equal(menuTab, menu.SelectedTab.Name);
            }
            Ui.Run(() =>
            {
                Key(App.Main, Keys.Control | Keys.B); Is("tpLeftBets");
                Key(App.Main, Keys.Control | Keys.M); Is("tpLeftMenu", "tpMNavAll");
                Key(App.Main, Keys.Control | Keys.A); Is("tpLeftFavourites");
                Key(App.Main, Keys.Control | Keys.F); Is("tpLeftMenu", "tpMNavSearch");
                Key(App.Main, Keys.Control | Keys.T); Is("tpLeftTools");
                Key(App.Main, Keys.Control | Keys.L); Is("tpLeftSelections");

                // Mouse back and forward buttons.
                Key(App.Main, Keys.Control | Keys.M);
                // XButton2, the forward button, on the All tree moves on to the Search tab.
                Raise(Tv("tvMain"), "OnMouseDown", new MouseEventArgs(MouseButtons.XButton2, 1, 5, 5, 0)); Is("tpLeftMenu", "tpMNavSearch");
                // XButton1, the back button, on the Search page returns to the All tab.
                Raise(App.Ctl<TabPage>("tpMNavSearch"), "OnMouseDown", new MouseEventArgs(MouseButtons.XButton1, 1, 5, 5, 0)); Is("tpLeftMenu", "tpMNavAll");
                Key(App.Main, Keys.Control | Keys.A);
                // Back from the Favourites tab leads to the Menu tab.
                Raise(Tv("tvFavourites"), "OnMouseDown", new MouseEventArgs(MouseButtons.XButton1, 1, 5, 5, 0)); Is("tpLeftMenu");

                // The splitter is capped at 470.
                var sc = App.Ctl<SplitContainer>("scMain");
                // The old distance is kept so that the shared window is left as it was found.
                int before = sc.SplitterDistance;
                sc.SplitterDistance = 600;
                // Setting the distance alone does not raise the event, so SplitterMoved is raised
                // by hand and its handler caps 600 at 470.
                Raise(sc, "OnSplitterMoved", new SplitterEventArgs(600, 300, 600, 300));
                Assert.Equal(470, sc.SplitterDistance);
                sc.SplitterDistance = before;
            });
        }

        static string[] Texts(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        [Fact]
        public void Favourites_AddReorderOpenRemoveAndKeptAcrossLogins()
        {
            App.EnsureLoggedIn();
            var tvMain = Tv("tvMain");
            var fav = Tv("tvFavourites");
            var ev = Open(tvMain, "Tennis", "ATP Tour", "J Hartley v M Costa");
            var group = Open(tvMain, "Soccer", "Spanish La Liga");
            Ui.Run(() =>
            {
                // Clears favourites first, so the order checked below comes only from this test.
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
                Key(App.Main, Keys.Control | Keys.M);
                // Add: the button, then the context menu.
                tvMain.SelectedNode = ev;
                App.Ctl<Button>("btnFavouritesAdd").PerformClick();
                tvMain.SelectedNode = group;
                // The context-menu item adds the selected node, here a competition rather than an
                // event.
                App.Ctl<ToolStripMenuItem>("toolStripMenuItemAddToFavourites").PerformClick();
                // A second add of the same event is refused.
                tvMain.SelectedNode = ev;
                App.Ctl<Button>("btnFavouritesAdd").PerformClick();
                Assert.Equal(new[] { "J Hartley v M Costa", "Spanish La Liga" }, Texts(fav.Nodes));

                // Ctrl+Up and Ctrl+Down move the chosen favourite one place, Ctrl+Left moves it first.
                Key(App.Main, Keys.Control | Keys.A);
                // Starting from Hartley, Liga with Liga selected: Ctrl+Up gives Liga, Hartley.
                // Ctrl+Down gives Hartley, Liga again, which shows the selection follows the moved
                // node. Ctrl+Left then moves Liga first.
                fav.SelectedNode = fav.Nodes[1];
                Key(fav, Keys.Control | Keys.Up);
                Assert.Equal(new[] { "Spanish La Liga", "J Hartley v M Costa" }, Texts(fav.Nodes));
                Key(fav, Keys.Control | Keys.Down);
                Assert.Equal(new[] { "J Hartley v M Costa", "Spanish La Liga" }, Texts(fav.Nodes));
                Key(fav, Keys.Control | Keys.Left);
                Assert.Equal(new[] { "Spanish La Liga", "J Hartley v M Costa" }, Texts(fav.Nodes));
            });

            // A click on the event opens it: its markets load and Match Odds is selected.
            var favEvent = Ui.Run(() => fav.Nodes[1]);
            Ui.Run(() => ClickNode(fav, favEvent));
            Ui.WaitUntil(() => fav.SelectedNode?.Text == "Match Odds" && fav.SelectedNode.Parent == favEvent, "Match Odds under the favourite");

            // Kept across logins, past a filter group between them (not kept) and a key an earlier save left behind.
            Ui.Run(() =>
            {
                // A filter-group node is placed between the two favourites; it must not be saved.
                fav.Nodes.Insert(1, new TreeNodeEvent("Soccer/24h"));
                // A leftover key beyond the favourites that will be saved; logout must clear it.
                UserSettings.PS.SetString("Favourite05", "31002002+L Berg v T Okafor");
            });
            App.LogOut();
            // GetString gives an empty string here, so the leftover key was cleared when the
            // favourites were written at logout.
            Assert.Equal("", new BV.Settings.ProgramSettings { FilePath = AppData.FolderPath, User = "trader1" }.GetString("Favourite05"));
            // Logout empties the favourites tree, so the check after the next login sees only what
            // was loaded back.
            Assert.Empty(Ui.Run(() => fav.Nodes.Cast<TreeNode>().ToList()));
            App.EnsureLoggedIn();
            // Both favourites come back in the same order, and the filter group is gone.
            Assert.Equal(new[] { "Spanish La Liga", "J Hartley v M Costa" }, Ui.Run(() => Texts(fav.Nodes)));

            // Delete removes the selected one.
            Ui.Run(() =>
            {
                Key(App.Main, Keys.Control | Keys.A);
                fav.SelectedNode = fav.Nodes[0];
                // Delete on the tree removes the selected favourite, here the first one.
                Key(fav, Keys.Delete);
                Assert.Equal(new[] { "J Hartley v M Costa" }, Texts(fav.Nodes));
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
                Assert.Empty(fav.Nodes.Cast<TreeNode>());
            });
        }

        [Fact]
        public void RefreshMenu_RebuildsTheTreeAndDropsFavouritesNoLongerInTheMenu()
        {
            App.EnsureLoggedIn();
            var tvMain = Tv("tvMain");
            var fav = Tv("tvFavourites");
            var ev = Open(tvMain, "Soccer", "English Premier League", "Arsenal v Chelsea");
            // The node object is kept so that a rebuilt tree can be told apart by reference, since
            // its texts stay the same.
            var soccerBefore = Ui.Run(() => Node(tvMain.Nodes, "Soccer"));
            Ui.Run(() =>
            {
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
                Key(App.Main, Keys.Control | Keys.M);
                tvMain.SelectedNode = ev;
                App.Ctl<Button>("btnFavouritesAdd").PerformClick();
                // A favourite saved earlier whose event has left the menu.
                fav.Nodes.Add(new TreeNodeEvent("31009999", "Old event", "EVENT"));
                Key(App.Main, Keys.Control | Keys.A);
                App.Ctl<Button>("btnRefreshMenuFavourites").PerformClick();
            });

            // The favourites tree is disabled during the refresh, so it being enabled, with the
            // old event dropped, marks the end.
            Ui.WaitUntil(() => fav.Enabled && !fav.Nodes.Cast<TreeNode>().Any(n => n.Text == "Old event"), "the favourites refreshed");
            Ui.Run(() =>
            {
                Assert.Contains("Arsenal v Chelsea", Texts(fav.Nodes));
                var soccer = Node(tvMain.Nodes, "Soccer");
                // A different Soccer node object shows that the tree was rebuilt, not just
                // refreshed in place.
                Assert.NotSame(soccerBefore, soccer);
                Assert.Contains("Horse Racing", Texts(tvMain.Nodes));
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
            });

            // The Filter tab's "Refresh menu" too.
            soccerBefore = Ui.Run(() => Node(tvMain.Nodes, "Soccer"));
            Ui.Run(() =>
            {
                Key(App.Main, Keys.Control | Keys.F);
                // In the filter view this button reads "Refresh menu"; in the results view it
                // reads "Add to favourites".
                Assert.Equal("Refresh menu", App.Ctl<Button>("btnMNavEM1").Text);
                App.Ctl<Button>("btnMNavEM1").PerformClick();
            });
            Ui.WaitUntil(() => Node(tvMain.Nodes, "Soccer") != null && Node(tvMain.Nodes, "Soccer") != soccerBefore, "the menu rebuilt");

            // No menu file and a failed download (an expired session): the refresh buttons come back, nothing escapes,
            // and the next refresh shows the menu.
            int errors = Ui.Errors.Count;
            Ui.Run(() =>
            {
                // The real token is put back within the same UI call, right after the click, so
                // only that refresh sees the expired one.
                string token = AppData.SessionToken;
                System.IO.File.Delete(System.IO.Path.Combine(AppData.FolderPath, "menu.json"));
                AppData.SessionToken = "expired";
                App.Ctl<Button>("btnMNavEM1").PerformClick();
                AppData.SessionToken = token;
            });
            // Lets the UI thread handle what the failed refresh queued before its state is read.
            Ui.Run(() => Application.DoEvents());
            Ui.Run(() => Assert.True(App.Ctl<Button>("btnRefreshMenuMarkets").Enabled && fav.Enabled, "the menu usable again"));
            // No exception reached Application.ThreadException during the failed refresh.
            Assert.Equal(errors, Ui.Errors.Count);
            soccerBefore = Ui.Run(() => Node(tvMain.Nodes, "Soccer"));
            Ui.Run(() => App.Ctl<Button>("btnMNavEM1").PerformClick());
            Ui.WaitUntil(() => Node(tvMain.Nodes, "Soccer") != null && Node(tvMain.Nodes, "Soccer") != soccerBefore, "the menu shown again");
        }

        [Fact]
        public void MenuDownload_RepeatsOnceTheLastIsAnHourOld()
        {
            App.EnsureLoggedIn();
            var menu = App.Main.JsonMenu;
            // LastDownload is set by reflection so the test can age it without waiting an hour.
            var last = typeof(NortaTor.Classes.Json.JsonMenu).GetProperty("LastDownload");
            var timer = App.Ctl<Timer>("timer");
            Ui.Run(() =>
            {
                Assert.True((CorrectTime.Now - menu.LastDownload).TotalMinutes < 60, "downloaded at login");
                // 61 minutes ago is past the hour, so the next timer tick must download the menu
                // again.
                last.SetValue(menu, CorrectTime.Now.AddMinutes(-61));
                // One tick is raised directly instead of waiting for the timer.
                Raise(timer, "OnTick", EventArgs.Empty);
            });
            Ui.WaitUntil(() => (CorrectTime.Now - menu.LastDownload).TotalMinutes < 1, "the menu downloaded again");
        }

        static PresentationControls.CheckBoxComboBox Combo(string name) => App.Ctl<PresentationControls.CheckBoxComboBox>(name);

        /// <summary>
        /// First throws when no item has that text, so a missing item fails the test at once.
        /// </summary>
        static void Check(string combo, string text, bool on = true) => Combo(combo).CheckBoxItems.First(it => it.Text == text).Checked = on;

        /// <summary>Opens the market-types list (loaded from the exchange when it opens) and closes it again.</summary>
        static void DropDownMarketTypes()
        {
            var mt = Combo("chcmbMarketTypes");
            Ui.Run(() => Raise(mt, "OnDropDown", EventArgs.Empty));
            // Until the list has loaded, its first item is the loading text.
            Ui.WaitUntil(() => mt.Items.Count > 0 && mt.Items[0].ToString() != App.Main.LoadingText, "the market types");
            Ui.Run(() => mt.HideDropDown());
        }

        /// <summary>Ctrl+F, an empty filter, then Soccer and the given text.</summary>
        static void FillFilter(string text)
        {
            Ui.Run(() =>
            {
                // Every filter field is reset, so no field set by an earlier test alters the
                // search.
                Key(App.Main, Keys.Control | Keys.F);
                App.Ctl<Control>("txtMNavText").Text = text;
                foreach (var c in new[] { "chcmbCountries", "chcmbEventTypes", "chcmbMarketTypes" }) Combo(c).ClearSelection();
                foreach (var c in new[] { "chkMNavInPlay", "chkMNavGoingInPlay", "chkMNavNotGoingInPlay" }) App.Ctl<CheckBox>(c).Checked = false;
                // 24 in the starts-within box means 24 hours while the unit button reads h.
                App.Ctl<NumericUpDown>("numMNavStartsIn").Value = 24;
                App.Ctl<ComboBox>("cmbMNavMarketSort").SelectedItem = null;
                Check("chcmbEventTypes", "Soccer");
            });
        }

        static void SearchWithEnter()
        {
            var tv = Tv("tvMNavSearch");
            // The results tree is cleared first, so two nodes can only come from this search: the
            // event list and the market group.
            Ui.Run(() => tv.Nodes.Clear());
            Ui.Run(() => Key(App.Ctl<Control>("txtMNavText"), Keys.Enter));
            // The results of the search are the two top-level nodes, Filtered Events and a market
            // group.
            Ui.WaitUntil(() => tv.Nodes.Count == 2, "the search results");
        }

        [Fact]
        public void FilterSearch_ListsFilteredEventsAndMarketsByStartTime_CheckedGoToFavourites()
        {
            App.EnsureLoggedIn();
            var tv = Tv("tvMNavSearch");
            var fav = Tv("tvFavourites");
            FillFilter("");
            DropDownMarketTypes();
            Ui.Run(() => Check("chcmbMarketTypes", "MATCH_ODDS"));

            SearchWithEnter();

            Ui.Run(() =>
            {
                Assert.True(tv.Visible);
                Assert.Equal("Filtered Events", tv.Nodes[0].Text);
                // The events are sorted here, so their order in the tree does not matter for this
                // check.
                Assert.Equal(new[] { "Arsenal v Chelsea", "Liverpool v Everton", "Real Madrid v Sevilla" }, Texts(tv.Nodes[0].Nodes).OrderBy(t => t));
                // The group's text joins sport, market type and time window:
                // Soccer/MATCH_ODDS/24h.
                Assert.Equal("Soccer/MATCH_ODDS/24h", tv.Nodes[1].Text);
                var markets = Texts(tv.Nodes[1].Nodes);
                Assert.Equal(3, markets.Length);
                Assert.All(markets, m => Assert.EndsWith("/Match Odds", m));
                // The markets follow start time, so the first belongs to Arsenal v Chelsea and the
                // last to Real Madrid v Sevilla.
                Assert.Contains("Arsenal v Chelsea/", markets[0]);
                Assert.Contains("Real Madrid v Sevilla/", markets[2]);

                // A checked event goes to favourites with "Add to favourites".
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
                var btn = App.Ctl<Button>("btnMNavEM1");
                Assert.Equal("Add to favourites", btn.Text);
                // Checking an event enables the button, which then adds each checked event to
                // favourites.
                Node(tv.Nodes[0].Nodes, "Liverpool v Everton").Checked = true;
                Assert.True(btn.Enabled);
                btn.PerformClick();
                Assert.Equal(new[] { "Liverpool v Everton" }, Texts(fav.Nodes));
                App.Ctl<Button>("btnFavouritesClearAll").PerformClick();
            });

            // Text alone: only the events it names. Text typed into the empty box leaves no error behind.
            int errors = Ui.Errors.Count;
            FillFilter("Everton");
            // Lets the text box's change handlers run before the error count is compared.
            Ui.Run(() => Application.DoEvents());
            Assert.Equal(errors, Ui.Errors.Count);
            SearchWithEnter();
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "Liverpool v Everton" }, Texts(tv.Nodes[0].Nodes));
                // With text in the filter, the text takes the market type's place in the group
                // name: Soccer/Everton/24h.
                Assert.Equal("Soccer/Everton/24h", tv.Nodes[1].Text);
                Assert.Equal(2, tv.Nodes[1].Nodes.Count);
            });
        }

        [Fact]
        public void SavedFilters_SaveUnderANameLoadByDoubleClickDeleteWithTrash()
        {
            App.EnsureLoggedIn();
            var tv = Tv("tvMNavSearch");
            var text = App.Ctl<Control>("txtMNavText");
            FillFilter("Sevilla");
            Ui.Run(() => App.Ctl<CheckBox>("chkMNavGoingInPlay").Checked = true);
            SearchWithEnter();

            // "Save filter parameters": the name prompt, then Save.
            var save = App.Ctl<UcSaveFilterParams>("ucSaveFilterParams");
            Ui.Run(() =>
            {
                // The second filter button opens the save panel, where the name is typed before
                // Save.
                App.Ctl<Button>("btnMNavEM2").PerformClick();
                Assert.True(save.Visible, "save panel shown");
                App.Get<TextBox>(save, "txtName").Text = "nav sevilla";
                App.Get<Button>(save, "btnSave").PerformClick();
                Assert.False(save.Visible);
                // Single fails if the name is missing or saved twice, and this test deletes the
                // filter again at its end.
                var ms = UserSettings.MarketSearches.Single(m => m.Name == "nav sevilla");
                Assert.Equal("Sevilla", ms.TextQuery);
                Assert.Equal("Soccer", ms.EventTypes);
            });

            // Kept for the user: written to the settings at logout.
            App.LogOut();
            var ps = new BV.Settings.ProgramSettings { FilePath = AppData.FolderPath, User = "trader1" };
            // Saved filters are read slot by slot from 0 until the first empty slot, and at most
            // 100 are read.
            Assert.Contains(Enumerable.Range(0, 100).Select(i => NortaTor.Classes.MarketNavigation.MarketSearch.LoadFromPS(ps, i))
                .TakeWhile(m => m != null), m => m.Name == "nav sevilla" && m.TextQuery == "Sevilla");
            App.EnsureLoggedIn();
            FillFilter("Sevilla");
            SearchWithEnter();

            // Back to filter with Backspace in the results; the fields change.
            Ui.Run(() =>
            {
                // Backspace in the results leaves them and shows the filter fields again.
                Key(tv, Keys.Back);
                Assert.False(tv.Visible);
                Assert.Equal("Saved filters", App.Ctl<Button>("btnMNavEM3").Text);
            });
            // The fields are changed, so loading the saved filter visibly puts back Sevilla,
            // Soccer and going in play.
            FillFilter("other");
            Ui.Run(() => Check("chcmbEventTypes", "Soccer", false));

            // "Saved filters" lists it; a double click loads it into the fields.
            var saved = App.Ctl<UcSavedFilterParams>("ucSavedFilterParams");
            var dgv = App.Get<DataGridView>(saved, "dgv");
            int row = Ui.Run(() =>
            {
                App.Ctl<Button>("btnMNavEM3").PerformClick();
                Assert.True(saved.Height > 0, "saved list shown");
                // The grid's rows follow MarketSearches in order, so the list index is also the
                // row index.
                int r = UserSettings.MarketSearches.FindIndex(m => m.Name == "nav sevilla");
                Assert.Equal("nav sevilla", dgv.Rows[r].Cells[0].Value);
                // A double click on column 0 of that row loads the filter.
                Raise(dgv, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, r));
                return r;
            });
            // The fields after the market types (loaded from the exchange) come last.
            Ui.WaitUntil(() => text.Text == "Sevilla" && App.Ctl<CheckBox>("chkMNavGoingInPlay").Checked, "the saved filter loaded");
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "Soccer" }, Combo("chcmbEventTypes").CheckBoxItems.Where(it => it.Checked).Select(it => it.Text));
                // The starts-within unit is put back as hours.
                Assert.Equal("h", App.Ctl<Button>("btnMNavStartsUnit").Text);

                // The trash column deletes it.
                int count = UserSettings.MarketSearches.Count;
                // Column 2 holds the trash image, and a content click there deletes the filter.
                Raise(dgv, "OnCellContentClick", new DataGridViewCellEventArgs(2, row));
                Assert.Equal(count - 1, UserSettings.MarketSearches.Count);
                Assert.DoesNotContain(UserSettings.MarketSearches, m => m.Name == "nav sevilla");
                // The panel is hidden again for later tests.
                saved.HidePanel();
            });
        }

        [Fact]
        public void ActiveBets_ListsMarketsHoldingMyBetsBySportAndStateClickOpensOne()
        {
            App.EnsureLoggedIn();
            const string marketId = "1.231000109"; // L Berg v T Okafor, Match Odds (tennis)
            var client = NortaTor.F.Data.BfDataSupplier.AsyncClient;
            // An unmatched lay far below the prices.
            var rep = client.PlaceOrder(marketId, new NortaTor.Classes.TO.PlaceInstruction
            {
                OrderType = NortaTor.Classes.TO.OrderType.LIMIT, SelectionId = 10234563, Side = NortaTor.Classes.TO.Side.LAY,
                LimitOrder = new NortaTor.Classes.TO.LimitOrder { Price = 1.01, Size = 2, TargetPrice = 1.01, TargetSize = 2, PersistenceType = NortaTor.Classes.TO.PersistenceType.LAPSE }
            });
            // A single instruction gives a single report, and its bet id is used to cancel.
            string betId = rep.InstructionReports.Single().BetId;
            // The lay is cancelled in finally, so no unmatched bet outlives the test.
            try
            {
                var tv = Tv("tvActiveBets");
                var search = App.Ctl<Button>("btnActiveBetsSearch");
                // Clears the results, sets the state boxes and the sport, then starts the search
                // with Enter on a checkbox. The search button is disabled while a search runs, so
                // the wait ends when it is enabled again.
                string[] Search(bool unmatched, bool matched, string sport)
                {
                    Ui.Run(() =>
                    {
                        tv.Nodes.Clear();
                        App.Ctl<CheckBox>("chkActiveBetsUnmatched").Checked = unmatched;
                        App.Ctl<CheckBox>("chkActiveBetsMatched").Checked = matched;
                        Combo("chcmbActiveBetsEventTypes").ClearSelection();
                        if (sport != null) Check("chcmbActiveBetsEventTypes", sport);
                        Key(App.Ctl<CheckBox>("chkActiveBetsUnmatched"), Keys.Enter);
                    });
                    Ui.WaitUntil(() => search.Enabled, "the active bets search");
                    return Ui.Run(() => Texts(tv.Nodes));
                }
                // Shows the All menu, then its Active bets tab.
                Ui.Run(() => { Key(App.Main, Keys.Control | Keys.M); App.Ctl<TabControl>("tcMenu").SelectedTab = App.Ctl<TabPage>("tpMNavActiveBets"); });

                Assert.Contains(Search(true, false, "Tennis"), t => t.EndsWith(" L Berg v T Okafor/Match Odds"));
                Assert.Equal("Unmatched bets", Ui.Run(() => App.Ctl<Label>("lblActiveBetsResultsCaption").Text));
                // With both states and no sport chosen, the unmatched lay still appears.
                Assert.Contains(Search(true, true, null), t => t.EndsWith(" L Berg v T Okafor/Match Odds"));
                // A Soccer filter leaves out the tennis market.
                Assert.DoesNotContain(Search(true, false, "Soccer"), t => t.Contains("L Berg"));
                Ui.Run(() =>
                {
                    App.Ctl<CheckBox>("chkActiveBetsUnmatched").Checked = false;
                    App.Ctl<CheckBox>("chkActiveBetsMatched").Checked = false;
                    // With neither state checked there is nothing to search for, so the button is
                    // disabled.
                    Assert.False(search.Enabled);
                });

                // A click on the result opens the market.
                Search(true, false, "Tennis");
                Ui.Run(() => ClickNode(tv, tv.Nodes.Cast<TreeNode>().First(n => n.Text.Contains("L Berg"))));
                Ui.WaitUntil(() => App.Main.MainMCat?.MarketId == marketId, "the market opened");
                Assert.Equal("L Berg v T Okafor", Ui.Run(() => App.Ctl<Label>("lblEventName").Text));
                // The opened market shows my bet among the unmatched ones.
                Ui.WaitUntil(() => App.Main.PnlUnmatchedFindControl(betId) != null, "my unmatched bet shown");
            }
            finally
            {
                // Cancels by the bet's own id on its market.
                client.CancelOrders(marketId, new[] { betId });
            }
        }

        [Fact]
        public void KeepAlive_IntervalFollowsTheEndpointAndTheCallIsAccepted()
        {
            App.EnsureLoggedIn();
            var keepAlive = App.Ctl<UcKeepAlive>("ucKeepAlive1");
            var timer = App.Get<Timer>(keepAlive, "timer");
            // The endpoint is put back in finally, so later tests keep their own.
            var endpoint = AppData.ApiEndpoint;
            try
            {
                Ui.Run(() =>
                {
                    // The se endpoint gives 45 × 60 × 1000 = 2,700,000 ms, and the com endpoint
                    // gives 6 × 60 × 60 × 1000 = 21,600,000 ms.
                    AppData.ApiEndpoint = ApiEndpoint.FindEndpoint("se");
                    Assert.Equal(45 * 60 * 1000, timer.Interval);
                    AppData.ApiEndpoint = ApiEndpoint.FindEndpoint("com");
                    Assert.Equal(6 * 60 * 60 * 1000, timer.Interval);
                    Assert.True(timer.Enabled);
                });
            }
            finally { Ui.Run(() => AppData.ApiEndpoint = endpoint); }

            // One tick: the program's keepAlive call, answered for the live session.
            var calls = App.Get<System.Collections.Generic.List<string>>(keepAlive, "calls");
            // The count before the tick; exactly one new entry must follow.
            int before = Ui.Run(() => calls.Count);
            Ui.Run(() => Raise(timer, "OnTick", EventArgs.Empty));
            Ui.WaitUntil(() => calls.Count == before + 1, "the keepAlive answer");
            Assert.StartsWith("status: SUCCESS", Ui.Run(() => calls.Last()));
        }

        [Fact]
        public void FilterSearch_InPlayBoxAndStartsWithinHoursOrDays()
        {
            App.EnsureLoggedIn();
            var tv = Tv("tvMNavSearch");
            // Results are sorted so that comparisons do not depend on tree order.
            string[] Events() => Ui.Run(() => Texts(tv.Nodes[0].Nodes).OrderBy(t => t).ToArray());

            // "In play" alone: started events, the label says so.
            FillFilter("");
            Ui.Run(() =>
            {
                // With In play checked, the starts-within label reads Started and the ago label
                // shows.
                App.Ctl<CheckBox>("chkMNavInPlay").Checked = true;
                Assert.Equal("Started", App.Ctl<Label>("lblMNavStartsIn").Text);
                Assert.True(App.Ctl<Label>("lblMNavAgo").Visible);
            });
            SearchWithEnter();
            // Only one event has started.
            Assert.Equal(new[] { "Arsenal v Chelsea" }, Events());

            // No box: started or starting within 3 hours; 3 h turns into 1 d with the unit button.
            FillFilter("");
            // Three hours takes in the started event and one that starts within that time.
            Ui.Run(() => App.Ctl<NumericUpDown>("numMNavStartsIn").Value = 3);
            SearchWithEnter();
            Assert.Equal(new[] { "Arsenal v Chelsea", "Liverpool v Everton" }, Events());
            Ui.Run(() =>
            {
                Key(App.Main, Keys.Control | Keys.F);
                // The unit button turns 3 h into 1 d, which widens the window enough for the third
                // event.
                App.Ctl<Button>("btnMNavStartsUnit").PerformClick();
                Assert.Equal(1m, App.Ctl<NumericUpDown>("numMNavStartsIn").Value);
                Assert.Equal("d", App.Ctl<Button>("btnMNavStartsUnit").Text);
            });
            SearchWithEnter();
            Assert.Equal(new[] { "Arsenal v Chelsea", "Liverpool v Everton", "Real Madrid v Sevilla" }, Events());
            // Switches the unit back to hours, so that later FillFilter calls setting 24 mean
            // hours.
            Ui.Run(() => { Key(App.Main, Keys.Control | Keys.F); App.Ctl<Button>("btnMNavStartsUnit").PerformClick(); });
        }

        [Fact]
        public void SearchResults_MarketsSharingAStartTimeAreGroupedByEvent()
        {
            // Only the window is needed: ReorderMarkets works on a list built here and needs no
            // session.
            App.Start();
            var t1 = DateTime.UtcNow.AddHours(1);
            var t2 = t1.AddMinutes(30);
            // Builds a market node whose Event carries the id, name and start time that the
            // ordering reads.
            TreeNodeEvent M(string evId, string evName, DateTime start, string market) => new TreeNodeEvent("m" + evId + market, market, "MARKET")
            { Event = new NortaTor.Classes.TO.Event { Id = evId, Name = evName, OpenDate = start } };
            // The nodes are built on the UI thread, as tree nodes are elsewhere in these tests.
            var list = Ui.Run(() => new System.Collections.Generic.List<TreeNodeEvent>
            {
                M("2", "B v C", t1, "Match Odds"), M("1", "A v D", t1, "Match Odds"), M("2", "B v C", t1, "Over/Under"),
                M("3", "E v F", t2, "Match Odds"), M("1", "A v D", t1, "Over/Under"),
            });
            // ReorderMarkets is not public; it reorders the list in place.
            Ui.Run(() => typeof(NortaTor.Forms.FrmMain).GetMethod("ReorderMarkets", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Main, new object[] { list }));
            var events = list.Select(n => n.Event.Name).ToList();
            // Runs of one start time are sorted within themselves; each event's markets sit together.
            Assert.Equal(new[] { "A v D", "B v C", "B v C" }, events.Take(3).OrderBy(e => e).ToArray());
            Assert.True(events[1] == "B v C" && (events[0] == "B v C" || events[2] == "B v C"), string.Join(", ", events));
            // The input has three runs of start time: B, A, B at t1, then E at t2, then A at t1.
            // Grouping stays within each run, so the first run becomes A, B, B or B, B, A, while E
            // and the second A v D market stay after it in their own runs.
            Assert.Equal(new[] { "E v F", "A v D" }, events.Skip(3).ToArray());
        }
    }
}
