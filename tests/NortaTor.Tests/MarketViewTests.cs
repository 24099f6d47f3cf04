/*
 * Drives the one FrmMain that App shares across the test run, through its own handlers, as a user
 * would. Each test opens a market by walking the navigation tree with OpenMarket, which first
 * makes sure a non-practice session is logged in. It then switches or sets PrikazMarketa and waits
 * with Ui.WaitUntil until books from the exchange process have reached the controls. Private
 * controls and fields are read with App.Get, and every UI call goes through Ui.Run or Ui.Post.
 * Tests that change a private flag, a limit or the account restore it in a finally block, because
 * later tests reuse the same form, settings and exchange. The RaceLength theory tests only the
 * parsing rule and needs no form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.Data;
using NortaTor.F.RunSel;
using NortaTor.Forms;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>Jobs 16-28: market views (grid, ladders, dutching, selections, score, runner windows) and live prices.</summary>
    public class MarketViewTests
    {
        /// <summary>
        /// Instance non-public flags for the form's private handlers (Tv_NodeMouseClick,
        /// FrmMain_KeyDown, OnClick) and flags such as fakeInPlay; public members are not found
        /// with them.
        /// </summary>
        const BindingFlags Priv = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>Expands the path in "Menu › All" and clicks the market node, as the user does.</summary>
        static void OpenMarket(string marketId, params string[] path)
        {
            // Keeps an existing Standard session that is not in practice mode, so successive tests
            // do not log in again; a practice session is logged out first.
            App.EnsureLoggedIn();
            // The whole tree walk and the click run in one call on the UI thread, so nothing else
            // on that thread can run between the steps.
            Ui.Run(() =>
            {
                // Selects the menu tab and its "All" page, the one that holds tvMain.
                App.Ctl<TabControl>("tcLeft").SelectedTab = App.Ctl<TabPage>("tpLeftMenu");
                App.Ctl<TabControl>("tcMenu").SelectedTab = App.Ctl<TabPage>("tpMNavAll");
                var tv = App.Ctl<TreeView>("tvMain");
                TreeNodeCollection nodes = tv.Nodes;
                TreeNode node = null;
                for (int i = 0; i < path.Length; i++)
                {
                    string text = path[i];
                    // Matching is by Contains, not equality, and the first match wins; when
                    // nothing matches, the exception lists the sibling texts that were there.
                    node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.Contains(text))
                        ?? throw new Exception("no node " + text + " in " + string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text)));
                    // Only the nodes along the way are expanded; the last one, the market node, is
                    // only clicked.
                    if (i < path.Length - 1 && !node.IsExpanded) node.Expand();
                    nodes = node.Nodes;
                }
                // Calls the form's own node-click handler with a left click on the last node
                // reached; an empty path would leave node null.
                typeof(FrmMain).GetMethod("Tv_NodeMouseClick", Priv).Invoke(App.Main,
                    new object[] { tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            });
            // The null-conditional keeps this false while no market is shown. For example, the
            // path ending in "Liverpool v Everton" and "Match Odds" waits for "1.231000104".
            Ui.WaitUntil(() => App.Main.MainMCat?.MarketId == marketId, "the market tab " + marketId);
        }

        /// <summary>
        /// Calls the form's KeyDown handler directly, for example with Keys.Alt | Keys.D2. It does
        /// not switch threads itself, so callers wrap it in Ui.Run.
        /// </summary>
        static void Key(Keys keys) => typeof(FrmMain).GetMethod("FrmMain_KeyDown", Priv).Invoke(App.Main, new object[] { App.Main, new KeyEventArgs(keys) });

        /// <summary>
        /// Raises Control.OnClick through reflection, so Click handlers of labels and picture boxes
        /// run, which have no PerformClick; it must be called on the UI thread.
        /// </summary>
        static void Click(Control c) => typeof(Control).GetMethod("OnClick", Priv).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>How often the log names a sound file: without the file the sound is only logged.</summary>
        static int SoundsLogged(string file)
        {
            // AppData.FolderPath is a fresh temp folder for each run, as set up in App's static
            // constructor, so the log holds only this run's entries.
            string log = System.IO.Path.Combine(AppData.FolderPath, Logger.ImeFajla);
            // The file name is escaped so its dot matches only a dot. A missing log counts as 0,
            // and tests compare a count taken before with one taken after.
            return System.IO.File.Exists(log) ? Regex.Matches(System.IO.File.ReadAllText(log), Regex.Escape(file)).Count : 0;
        }

        static Panel Selections => App.Ctl<Panel>("pnlRunnerSelections");

        /// <summary>
        /// Sorted by SortPriority so that index 0 is the market's first runner; the tests uncheck
        /// runners by index.
        /// </summary>
        static UcRunnerVisible[] RunnerBoxes => Selections.Controls.OfType<UcRunnerVisible>().OrderBy(it => it.RunDesc.SortPriority).ToArray();

        /// <summary>
        /// Sorted the same way, so row 0 is the first runner whatever order the panel holds its
        /// controls in.
        /// </summary>
        static UcMarketViewRow[] GridRows => App.Main.PnlGrid.Controls.OfType<UcMarketViewRow>().OrderBy(it => it.RunnerDesc.SortPriority).ToArray();

        /// <summary>
        /// Left in panel order; tests that care which runner a ladder shows pick it by SelectionId.
        /// </summary>
        static UcLadderCtrl[] Ladders => App.Main.PnlLadder.Controls.OfType<UcLadderCtrl>().ToArray();

        static string[] BackPrices(UcMarketViewRow row)
        {
            // Reads the row's private button panel and keeps the BACK buttons' displayed price
            // texts, so tests compare strings such as "1.45", not numbers.
            var buttons = App.Get<Panel>(row, "pnlBetButtons").Controls.OfType<UcBetButton>().ToArray();
            return buttons.Where(b => b.Side == Side.BACK).Select(b => b.TextKvota).ToArray();
        }

        // ---- job 16 -------------------------------------------------------------------------

        [Fact]
        public void ChooseView_AltKeysAndIconsSwitchTheViewAndEachMarketKeepsItsOwn()
        {
            // A three-runner market; the Alt+digit keys choose the view.
            OpenMarket("1.231000104", "Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            Ui.Run(() => Key(Keys.Alt | Keys.D2));
            Ui.Run(() =>
            {
                // Grid view: three rows, and the ladder panel is not on the selected market tab.
                Assert.Equal(PrikazMarketa.Grid, App.Main.PrikazMarketa);
                Assert.Equal(3, GridRows.Length);
                Assert.False(App.Ctl<TabControl>("tcMarkets").SelectedTab.Controls.Contains(App.Main.PnlLadder));
            });
            Ui.Run(() => Key(Keys.Alt | Keys.D3));
            Ui.Run(() =>
            {
                // Alt+3 gives the horizontal ladders, one per runner.
                Assert.Equal(PrikazMarketa.LadderHoriz, App.Main.PrikazMarketa);
                Assert.Equal(3, Ladders.Length);
                Assert.All(Ladders, l => Assert.IsType<UcLadderHorizCtrl>(l));
            });
            // The Dutching icon above the market.
            Ui.Run(() => Click(App.Get<Label>(App.Ctl<UcPrikazMarketaIzbor>("ucPrikazMarketa"), "lblDutching")));
            Ui.Run(() =>
            {
                // The icon click gives the same result as Alt+4: three dutch runner rows.
                Assert.Equal(PrikazMarketa.Dutching, App.Main.PrikazMarketa);
                Assert.Equal(3, App.Main.PnlDutchBook.AllUcDutchRunners.Count);
            });

            // Another market opens in its own view; back on the first, Dutching is shown again.
            OpenMarket("1.231000105", "Soccer", "English Premier League", "Liverpool v Everton", "Over/Under 2.5 Goals");
            // Alt+1 changes only this second market's view.
            Ui.Run(() => Key(Keys.Alt | Keys.D1));
            Ui.Run(() => Assert.Equal(PrikazMarketa.LadderVert, App.Main.PrikazMarketa));
            // Reopening the first market shows Dutching again, not the LadderVert chosen last, so
            // the view is kept per market.
            OpenMarket("1.231000104", "Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            Ui.Run(() =>
            {
                Assert.Equal(PrikazMarketa.Dutching, App.Main.PrikazMarketa);
                // The dutch rows, in market order, carry the runners' names.
                Assert.Equal(new[] { "Liverpool", "Everton", "The Draw" },
                    App.Main.PnlDutchBook.AllUcDutchRunners.OrderBy(r => r.RunnerDesc.SortPriority).Select(r => r.RunnerDesc.RunnerName).ToArray());
            });
        }

        // ---- job 17 -------------------------------------------------------------------------

        [Fact]
        public void Grid_ShowsPricesLastTradedMatchedAndTheBookPercentages()
        {
            OpenMarket("1.231000106", "Soccer", "Spanish La Liga", "Real Madrid v Sevilla", "Match Odds");
            // Sets the view through the property rather than a key; the effect is the same.
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            // Three rows alone can exist before any book arrives; the "1.45" price shows the book
            // has been drawn.
            Ui.WaitUntil(() => GridRows.Length == 3 && BackPrices(GridRows[0]).Contains("1.45"), "prices in the grid");
            Ui.Run(() =>
            {
                var rows = GridRows;
                // Runner labels in SortPriority order.
                Assert.Equal(new[] { "Real Madrid", "Sevilla", "The Draw" }, rows.Select(r => App.Get<Label>(r, "lblRunner").Text).ToArray());
                Assert.Contains("7.8", BackPrices(rows[1]));
                Assert.Equal("1.45", App.Get<Label>(rows[0], "lblLastPriceMatched").Text);
                // Total matched compared to two decimal places.
                Assert.Equal(8085.74, rows[0].TotalMatched, 2);
                // 100/1.45 + 100/7.8 + 100/4.8 = 102.6%; 100/1.46 + 100/8.0 + 100/4.9 = 101.4%.
                string header = string.Join("|", Ui.AllControls(App.Main.PnlGridHeader).Select(c => c.Text));
                // The header controls' texts are joined with "|", so each Contains searches every
                // label at once. Both book percentages must be shown, each rounded to one decimal
                // as worked out above.
                Assert.Contains("102.6%", header);
                Assert.Contains("101.4%", header);
                Assert.Contains("Matched:", header);
            });
        }

        // ---- job 18 -------------------------------------------------------------------------

        [Fact]
        public void Ladders_OneLadderPerRunnerFedWithTheBook()
        {
            // A two-runner market.
            OpenMarket("1.231000103", "Soccer", "English Premier League", "Arsenal v Chelsea", "Over/Under 1.5 Goals");
            // Views switched faster than the books come: ladders not fed yet must not stay behind.
            Ui.Run(() =>
            {
                // All four switches run in one UI call, so no book can arrive between them; the
                // final view is LadderVert.
                App.Main.PrikazMarketa = PrikazMarketa.Dutching;
                App.Main.PrikazMarketa = PrikazMarketa.LadderVert;
                App.Main.PrikazMarketa = PrikazMarketa.Dutching;
                App.Main.PrikazMarketa = PrikazMarketa.LadderVert;
            });
            // The first wait allows up to 30 seconds for any ladder to be fed.
            Ui.WaitUntil(() => Ladders.Any(l => l.MarketBook != null), "ladders with data");
            // Once one ladder is fed, the others get only 3 seconds, so a ladder that the quick
            // switching left unfed fails here instead of being waited for.
            Ui.WaitUntil(() => Ladders.All(l => l.MarketBook != null), "every ladder with data", 3);
            Ui.Run(() =>
            {
                Assert.Equal(2, Ladders.Length);
                Assert.All(Ladders, l => Assert.IsType<UcLadderVertCtrl>(l));
                // Single also fails when two ladders show the same runner.
                var under = Ladders.Single(l => l.SelectionId == 1221385);
                // The ladder's private runner field carries the last traded price from the book.
                Assert.Equal(6.4, App.Get<Runner>(under, "runner").LastPriceTraded);
                Assert.Equal("1.231000103", under.MarketBook.MarketId);
            });
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderHoriz);
            // The switch replaces the controls: both ladders must be horizontal and fed.
            Ui.WaitUntil(() => Ladders.Length == 2 && Ladders.All(l => l is UcLadderHorizCtrl && l.MarketBook != null), "two horizontal ladders with data");
        }

        /// <summary>
        /// Manual scroll mode: the first drawing centres the ladder, later drawings keep that
        /// start, and the mouse wheel on the scroll bar moves it.
        /// </summary>
        [Fact]
        public void Ladders_ManualScrollKeepsTheCentredStartAndTheWheelOnTheScrollBarMovesIt()
        {
            OpenMarket("1.231000102", "Soccer", "English Premier League", "Arsenal v Chelsea", "Over/Under 2.5 Goals");
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderHoriz);
            Ui.WaitUntil(() => Ladders.Length == 2 && Ladders.All(l => l is UcLadderHorizCtrl && l.MarketBook != null), "two horizontal ladders with data");
            // The first ladder in panel order; either runner would do.
            var ladder = (UcLadderHorizCtrl)Ladders[0];
            var scroll = App.Get<LadderScrollCtrl>(ladder, "ladderScroll");
            // Manual is the default mode: centred by the first drawing, then drawn from the scroll bar.
            Ui.WaitUntil(() => !scroll.Parked, "the first drawing centred the ladder");
            // Waits for two more book changes, each seen as a MarketBook reference different from
            // the one taken just before, so at least one drawing follows the centring one.
            for (int i = 0; i < 2; i++)
            {
                var book = ladder.MarketBook;
                Ui.WaitUntil(() => ladder.MarketBook != book, "a later drawing");
            }
            Ui.Run(() =>
            {
                var pic = App.Get<PictureBox>(ladder, "picLadder");
                // Works out the centred start with the same Kvota method the ladder uses, for the
                // number of whole cells in the picture's width minus 2.
                Kvota.PrvaKvotaZaIspisHoriz(App.Get<Runner>(ladder, "runner"), (pic.ClientSize.Width - 2) / LadderGraphicsHoriz.sirinaCjelije, out int centred);
                // After the later drawings the start index is still the centred one, not
                // re-centred on newer prices.
                Assert.Equal(centred, ladder.IndeksPrveKvote);
                // Mono gives the wheel to the focused scroll bar: one notch up starts two prices higher.
                typeof(Control).GetMethod("OnMouseWheel", Priv).Invoke(scroll, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) });
                // A delta of 120 is one notch; the start moves by two price steps.
                Assert.Equal(centred + 2, ladder.IndeksPrveKvote);
            });
        }

        // ---- job 19 -------------------------------------------------------------------------

        [Fact]
        public void Selections_UncheckingARunnerRemovesItsLadderAndTheChoiceIsKeptPerView()
        {
            // A two-runner tennis market, in the vertical ladder view.
            OpenMarket("1.231000109", "Tennis", "ATP Tour", "L Berg v T Okafor", "Match Odds");
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderVert);
            // Each ladder takes its runner from the first book.
            Ui.WaitUntil(() => Ladders.Length == 2 && Ladders.All(l => l.MarketBook != null), "two ladders with data");
            // Ctrl+L brings the left Selections tab to the front.
            Ui.Run(() => Key(Keys.Control | Keys.L));
            Ui.Run(() =>
            {
                Assert.Same(App.Ctl<TabPage>("tpLeftSelections"), App.Ctl<TabControl>("tcLeft").SelectedTab);
                Assert.Equal(new[] { "L Berg", "T Okafor" }, RunnerBoxes.Select(b => b.RunDesc.RunnerName).ToArray());
                Assert.Equal(2, Ladders.Length);
                // Unchecking removes the ladder at once, in the same UI call, with no wait.
                RunnerBoxes[1].VisibleChecked = false;
                Assert.Single(Ladders);
                // The remaining ladder is the first runner's.
                Assert.Equal(10234563, Ladders[0].SelectionId);
            });
            // The grid has its own choice: all runners, and a "show all" row once one is unchecked.
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            Ui.Run(() =>
            {
                // The grid still shows both runners although LadderVert has one unchecked: each
                // view keeps its own choice.
                Assert.Equal(2, GridRows.Length);
                RunnerBoxes[0].VisibleChecked = false;
                Assert.Single(GridRows);
                // Exactly one "show all" row appears; clicking its first child checks all runners
                // again and removes that row.
                var showAll = App.Main.PnlGrid.Controls.OfType<UcGridRunnerShowAll>().Single();
                Click(showAll.Controls[0]);
                Assert.Equal(2, GridRows.Length);
                Assert.Empty(App.Main.PnlGrid.Controls.OfType<UcGridRunnerShowAll>());
            });
            // Goes back to LadderVert before leaving, so that view and its choice are what the
            // market keeps.
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderVert);
            // Kept across another market's tab too.
            OpenMarket("1.231000108", "Tennis", "ATP Tour", "J Hartley v M Costa", "Match Odds");
            OpenMarket("1.231000109", "Tennis", "ATP Tour", "L Berg v T Okafor", "Match Odds");
            Ui.WaitUntil(() => Ladders.Length == 1 && Ladders[0].MarketBook != null, "the ladder with data");
            Ui.Run(() =>
            {
                Assert.Equal(PrikazMarketa.LadderVert, App.Main.PrikazMarketa);
                Assert.Equal(10234563, Ladders[0].SelectionId);
                // The LadderVert choice comes back: the first runner checked, the second not.
                Assert.Equal(new[] { true, false }, RunnerBoxes.Select(b => b.VisibleChecked).ToArray());
                // With a runner still checked, the button offers "Uncheck all"; clicking it
                // unchecks both and leaves no ladder.
                Assert.Equal("Uncheck all", App.Ctl<Button>("btnLeftSelectionsAll").Text);
                Click(App.Ctl<Button>("btnLeftSelectionsAll"));
                Assert.Equal(new[] { false, false }, RunnerBoxes.Select(b => b.VisibleChecked).ToArray());
                Assert.Empty(Ladders);
            });
        }

        // ---- job 20 -------------------------------------------------------------------------

        [Fact]
        public void Dutching_TotalStakeIsSplitSoEveryRunnerPaysTheSameAndBetPlacesAll()
        {
            const string mid = "1.231000107";
            OpenMarket(mid, "Soccer", "Spanish La Liga", "Real Madrid v Sevilla", "Over/Under 2.5 Goals");
            // Alt+4 opens the Dutching view.
            Ui.Run(() => Key(Keys.Alt | Keys.D4));
            // The header is one shared static instance, read on the UI thread.
            var header = Ui.Run(() => F.DutchBook.UcDutchHeader.Instance);
            // The rows are taken once in market order, and the same instances are checked after
            // the bets.
            var rows = Ui.Run(() => App.Main.PnlDutchBook.AllUcDutchRunners.OrderBy(r => r.RunnerDesc.SortPriority).ToArray());
            // A price text on each row's btnLay2 shows that the book has been drawn.
            Ui.WaitUntil(() => rows.All(r => App.Get<UcBetButton>(r, "btnLay2").TextKvota != null), "prices in the dutch rows");
            Ui.Run(() =>
            {
                // Sets a total stake of 12 and ticks the header's selection box before the prices
                // are clicked.
                App.Get<UcStake>(header, "ucStakeTotal").Value = 12;
                App.Get<CheckBox>(header, "chkSelected").Checked = true;
                // The fourth price of each row (1.92 and 2.14): above the best back prices, so the bets rest.
                foreach (var r in rows)
                    typeof(F.DutchBook.UcDutchRunner).GetMethod("BtnBackLay_MouseClick", Priv).Invoke(r,
                        new object[] { App.Get<UcBetButton>(r, "btnLay2"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            });
            // Stakes 12 / (price * (1/1.92 + 1/2.14)), each returning 12.14.
            Ui.WaitUntil(() => rows.All(r => r.Selected && r.Stake != null) && Math.Abs(rows[1].StakeValue - 5.67) < 0.005, "the dutch stakes");
            Ui.Run(() =>
            {
                // A worked example: 1/1.92 + 1/2.14 = 0.98812, so the stakes are 12 / (1.92 ×
                // 0.98812) = 6.325, which rounds to 6.33, and 12 / (2.14 × 0.98812) = 5.675, which
                // rounds to 5.67.
                Assert.Equal(new[] { 1.92, 2.14 }, rows.Select(r => r.Price).ToArray());
                Assert.Equal(6.33, rows[0].StakeValue, 2);
                // The same profit either way, up to the stakes' rounding to pence.
                Assert.All(rows, r => Assert.InRange(r.Profit, 0.12, 0.16));
                // Double spaces in the label are collapsed before comparing.
                Assert.Equal("Total: 12.00", App.Get<Label>(header, "lblStakeSum").Text.Replace("  ", " "));
            });

            // Places the bets of every selected row.
            Ui.Run(() => App.Get<Button>(header, "btnBet").PerformClick());
            // Each row needs an EXECUTABLE BACK order at its price and stake, to within 0.01. A
            // null order list makes the check false rather than throwing.
            try
            {
                Ui.WaitUntil(() => rows.All(r => BfDataSupplier.GetCurrentOrders(mid, r.RunnerDesc.RunId)?.Any(o => o.Side == Side.BACK
                    && o.Status == OrderStatus.EXECUTABLE && o.PriceSize.Price == r.Price && Math.Abs(o.PriceSize.Size - r.StakeValue) < 0.01) == true),
                    "both dutch bets at the exchange");
            }
            finally
            {
                // The bets are cancelled again, so the account is left as it was.
                var betIds = Ui.Run(() => rows.SelectMany(r => BfDataSupplier.GetCurrentOrders(mid, r.RunnerDesc.RunId) ?? new System.Collections.Generic.List<CurrentOrderSummary>())
                    .Where(o => o.Status == OrderStatus.EXECUTABLE).Select(o => o.BetId).ToList());
                // Cancels only when there is something to cancel. The returned task is waited on
                // outside Ui.Run, on the test thread, so the UI thread stays free while the
                // request runs.
                if (betIds.Count > 0)
                    Ui.Run(() => App.Main.CancelBetsAsyncRequest(mid, betIds)).Wait();
            }
        }

        // ---- job 21 -------------------------------------------------------------------------

        [Fact]
        public void FollowTheScore_InPlayFootballAndTennisShowScoreMinuteMarksAndSubResult()
        {
            // An in-play football match with a goal already scored.
            OpenMarket("1.231000101", "Soccer", "English Premier League", "Arsenal v Chelsea", "Match Odds");
            var gs = App.Ctl<UcGameStatus>("gameStatus");
            // Kick-off was 30 minutes before the stand-in started: Arsenal scored in the 12th minute.
            Ui.WaitUntil(() => App.Get<Label>(gs, "lblResult").Text.Replace(" ", "") == "1:0", "the score 1 : 0");
            Ui.Run(() =>
            {
                // The match minute is shown as digits followed by an apostrophe.
                Assert.Matches(@"^\d+'$", App.Get<Label>(gs, "lblTime").Text);
                // The goal of the 12th minute is a mark on the first half, with its minute as tooltip title.
                var pnl1 = App.Get<Panel>(gs, "pnl1");
                // The icon returned for (1, 0) must be the home side's goal in the 12th minute.
                var icon = F.GameStatus.GraphIcons.GetGraphIcon(1, 0);
                Assert.Equal(12, icon.UpdateDetail.ElapsedRegularTime);
                Assert.True(icon.IsHomeTeam);
                // Moves the mouse to the icon's centre to raise its tooltip.
                typeof(UcGameStatus).GetMethod("Pnl_MouseMove", Priv).Invoke(gs, new object[] { pnl1,
                    new MouseEventArgs(MouseButtons.None, 0, icon.Rect.X + icon.Rect.Width / 2, icon.Rect.Y + icon.Rect.Height / 2, 0) });
                Assert.Equal("12'", App.Get<ToolTip>(gs, "ttGoalCard").ToolTipTitle);
                // Leaves the panel again, so the tooltip does not carry over.
                typeof(UcGameStatus).GetMethod("Pnl_MouseLeave", Priv).Invoke(gs, new object[] { pnl1, EventArgs.Empty });
            });

            // Tennis: games and points of the set being played in the sub-result.
            OpenMarket("1.231000108", "Tennis", "ATP Tour", "J Hartley v M Costa", "Match Odds");
            // For example "6 (30:15) 4": digits, a bracketed pair, then digits.
            Ui.WaitUntil(() => Regex.IsMatch(App.Ctl<Label>("lblSubResult").Text, @"\d+ \(\d+:\d+\) \d+"), "the tennis sub-result");
            Ui.Run(() => Assert.Matches(@"^\d+ : \d+$", App.Get<Label>(gs, "lblResult").Text));

            // A horse race in play: the progress bar runs from the start over the race's estimated time.
            OpenMarket("1.231000110", "Horse Racing", "GB Racing", "1m2f Hcap", "1m2f Hcap");
            // The bar is read once; its private fields are polled below.
            var bar = Ui.Run(() => App.Get<F.GameStatus.UcRaceProgressBar>(gs, "ucRaceProgressBar"));
            try
            {
                // The private fakeInPlay flag puts the books in play; the finally block clears it
                // even when the waits fail.
                Ui.Run(() => typeof(FrmMain).GetField("fakeInPlay", Priv).SetValue(App.Main, true));
                // A positive x means the bar has been drawn past its start.
                Ui.WaitUntil(() => App.Main.IsInPlay && App.Get<int>(bar, "x") > 0, "the race progress bar moving");
                // Per the rule tested below, 1m2f is 10 furlongs at about twelve seconds each, so
                // the estimate should lie between 100 and 200 seconds.
                Ui.Run(() => Assert.InRange(App.Get<double>(bar, "estDuration"), 100, 200));
            }
            finally { Ui.Run(() => typeof(FrmMain).GetField("fakeInPlay", Priv).SetValue(App.Main, false)); }
            // Later tests expect the market out of play again.
            Ui.WaitUntil(() => !App.Main.IsInPlay, "out of play again");
        }

        // ---- job 22 -------------------------------------------------------------------------

        [Fact]
        public void GameStats_TheStatsButtonOpensTheGameStatsWindow()
        {
            OpenMarket("1.231000101", "Soccer", "English Premier League", "Arsenal v Chelsea", "Match Odds");
            var gs = App.Ctl<UcGameStatus>("gameStatus");
            // Any score text shows that the control has been filled before the button is pressed.
            Ui.WaitUntil(() => App.Get<Label>(gs, "lblResult").Text != "", "the score");
            Ui.Run(() => Click(App.Get<Control>(gs, "btnGameStats")));
            // Single fails if the click opened no window or more than one.
            var frm = Ui.Run(() => Application.OpenForms.OfType<F.GameStatus.Stats.FrmGameStats>().Single());
            try
            {
                Ui.Run(() =>
                {
                    // The class keeps a count of open windows; closing the window brings it back
                    // to 0.
                    Assert.Equal(1, F.GameStatus.Stats.FrmGameStats.CntForms);
                    string texts = string.Join("|", Ui.AllControls(frm).Select(c => c.Text));
                    // The texts are compared case-insensitively.
                    Assert.Contains("Corners", texts, StringComparison.OrdinalIgnoreCase);
                });
            }
            finally { Ui.Run(() => frm.Close()); }
            Ui.Run(() => Assert.Equal(0, F.GameStatus.Stats.FrmGameStats.CntForms));
        }

        // ---- job 23 -------------------------------------------------------------------------

        [Fact]
        public void RunnerDetails_HorseRowsShowSilkAndClothAndTheMLinkOpensTheMetadata()
        {
            OpenMarket("1.231000110", "Horse Racing", "GB Racing", "1m2f Hcap", "1m2f Hcap");
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            var row = Ui.Run(() => GridRows[0]);
            // Waits for the silk picture to be visible and loaded, not just given a location.
            Ui.WaitUntil(() => App.Get<PictureBox>(row, "picSilk").Visible && App.Get<PictureBox>(row, "picSilk").Image != null, "the silk picture");
            Ui.Run(() =>
            {
                Assert.EndsWith("/SilkColours/c20asc/04100207.jpg", App.Get<PictureBox>(row, "picSilk").ImageLocation);
                // Two lines: the cloth number, then the bracketed number under it.
                Assert.Equal("1\r\n(1)", App.Get<Label>(row, "lblSilkNumber").Text);
                // The metadata link opens a FrmMetadata window for the first runner.
                Click(App.Get<Label>(row, "lblMetadataLink"));
            });
            var frm = Ui.Run(() => Application.OpenForms.OfType<FrmMetadata>().Single());
            try
            {
                Ui.Run(() =>
                {
                    // The title carries the horse's name.
                    Assert.Equal("Metadata - Northern Lantern", frm.Text);
                    string texts = string.Join("|", Ui.AllControls(frm).Select(c => c.Text));
                    Assert.Contains("R Varian", texts);
                    Assert.Contains("J Doyle", texts);
                });
            }
            finally { Ui.Run(() => frm.Close()); }
        }

        // ---- job 24 -------------------------------------------------------------------------

        [Fact]
        public void PriceVolume_TheChartIconOpensTheChartAndTheTradedVolumeLadder()
        {
            OpenMarket("1.231000102", "Soccer", "English Premier League", "Arsenal v Chelsea", "Over/Under 2.5 Goals");
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            // Two rows, with the last traded price shown as "2.30", mean the book is drawn.
            Ui.WaitUntil(() => GridRows.Length == 2 && App.Get<Label>(GridRows[0], "lblLastPriceMatched").Text == "2.30", "the grid");
            Ui.Run(() => Click(App.Get<PictureBox>(GridRows[0], "picPriceVolumeChart")));
            var frm = Ui.Run(() => Application.OpenForms.OfType<FrmPriceVolume>().Single());
            try
            {
                Ui.Run(() =>
                {
                    // One open window by the class's count; it returns to 0 after closing.
                    Assert.Equal(1, FrmPriceVolume.BrojFormi);
                    Assert.EndsWith(" - Under 2.5 Goals", frm.Text);
                    // The chart address uses the market id without its "1." prefix: "1.231000102"
                    // becomes marketId=231000102.
                    Assert.Contains("marketId=231000102&selectionId=47972", App.Get<PictureBox>(frm, "picGraph").ImageLocation);
                });
                var traded = Ui.Run(() => App.Get<UcLadderTraded>(frm, "ladderTraded"));
                // Polls the private traded-volume list until it holds that exact price and size;
                // the doubles are compared exactly.
                Ui.WaitUntil(() => App.Get<System.Collections.Generic.List<PriceSize>>(traded, "tradedVolume").Any(ps => ps.Price == 2.3 && ps.Size == 1744.55), "the traded volume");
            }
            finally { Ui.Run(() => frm.Close()); }
            Ui.Run(() => Assert.Equal(0, FrmPriceVolume.BrojFormi));
        }

        // ---- job 25 -------------------------------------------------------------------------

        [Fact]
        public void LiveVideo_ButtonOnlyForEventsWithVideoAndWithoutChromeAWindowSaysToInstallIt()
        {
            OpenMarket("1.231000104", "Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            // Hidden for an event without video, visible for one with video.
            Ui.Run(() => Assert.False(App.Ctl<Control>("btnLiveVideo").Visible));
            OpenMarket("1.231000101", "Soccer", "English Premier League", "Arsenal v Chelsea", "Match Odds");
            Ui.Run(() => Assert.True(App.Ctl<Control>("btnLiveVideo").Visible));

            // Posted without waiting, since the click may show a window that blocks the UI thread
            // call.
            Ui.Post(() => Click(App.Ctl<Control>("btnLiveVideo")));
            Ui.WaitUntil(() => Application.OpenForms.OfType<FrmLiveVideoInfo>().Any(), "the live video info window");
            Ui.Run(() =>
            {
                var frm = Application.OpenForms.OfType<FrmLiveVideoInfo>().Single();
                Assert.Contains("install Google Chrome", string.Join("|", Ui.AllControls(frm).Select(c => c.Text)));
                // Closed on the UI thread, inside the same call that found it.
                frm.Close();
            });
            Ui.WaitUntil(() => !Application.OpenForms.OfType<FrmLiveVideoInfo>().Any(), "the window closed");
        }

        // ---- job 26 -------------------------------------------------------------------------

        [Fact]
        public void CopyName_ClickingTheEventMarketTimeOrRunnerLabelCopiesIt()
        {
            OpenMarket("1.231000106", "Soccer", "Spanish La Liga", "Real Madrid v Sevilla", "Match Odds");
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.Grid);
            // The clipboard is read on the UI thread, which runs as an STA thread.
            Ui.Run(() =>
            {
                Click(App.Ctl<Label>("lblEventName"));
                Assert.Equal("Real Madrid v Sevilla", Clipboard.GetText());
                Click(App.Ctl<Label>("lblMarketName"));
                Assert.Equal("Match Odds", Clipboard.GetText());
                Click(App.Ctl<Label>("lblEventTime"));
                // The time is compared with the label's own text, which depends on when the run
                // starts.
                Assert.Equal(App.Ctl<Label>("lblEventTime").Text, Clipboard.GetText());
                Click(App.Get<Label>(GridRows[1], "lblRunner"));
                Assert.Equal("Sevilla", Clipboard.GetText());
            });
        }

        // ---- job 27 -------------------------------------------------------------------------

        [Fact]
        public void LivePrices_StatusInPlaySwitchBetDelayAndTotalMatchedFollowTheBooks()
        {
            OpenMarket("1.231000104", "Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            var status = App.Ctl<UcMarketStatus>("marketStatus");
            // Waits until the status control is visible and shows OPEN.
            Ui.WaitUntil(() => status.Visible && status.MarketStatus == MarketStatus.OPEN, "OPEN");
            Ui.Run(() =>
            {
                Assert.False(App.Main.IsInPlay);
                // No bet delay before the match is in play.
                Assert.Equal(0, ExtraMarketInfo.VratiInfo("1.231000104").BetDelay);
                var book = BfDataSupplier.GetCurrentMBook("1.231000104");
                // The status bar shows the runners' matched amounts summed and formatted with
                // ToStringBigC.
                Assert.Equal("Total matched: " + book.Runners.Sum(r => r.TotalMatched).ToStringBigC(), App.Ctl<ToolStripStatusLabel>("lblsTotalMatched").Text);
            });

            // The pump's own hooks: the next books in play, then suspended.
            try
            {
                // The log count is taken before the switch, so only a new entry counts.
                int logged = SoundsLogged("in play.wav");
                Ui.Run(() => typeof(FrmMain).GetField("fakeInPlay", Priv).SetValue(App.Main, true));
                Ui.WaitUntil(() => App.Main.IsInPlay, "in play");
                Ui.Run(() =>
                {
                    Assert.True(UserSettings.SoundInPlay);
                    // The sound is either playing now or newly logged, so the check passes with or
                    // without the sound file.
                    Assert.True(Zvuci.ZvukSePusta(ZvukEnum.InPlay) || SoundsLogged("in play.wav") > logged, "the in-play sound");
                    // In play the market info carries a bet delay of 5.
                    Assert.Equal(5, ExtraMarketInfo.VratiInfo("1.231000104").BetDelay);
                });
            }
            finally { Ui.Run(() => typeof(FrmMain).GetField("fakeInPlay", Priv).SetValue(App.Main, false)); }
            // Out of play, the delay goes back to 0.
            Ui.WaitUntil(() => !App.Main.IsInPlay && ExtraMarketInfo.VratiInfo("1.231000104").BetDelay == 0, "out of play again");

            // Sets the form's private forcedSuspendeds count; the status must turn SUSPENDED and
            // then OPEN again without any further step.
            Ui.Run(() => typeof(FrmMain).GetField("forcedSuspendeds", Priv).SetValue(App.Main, 2));
            Ui.WaitUntil(() => status.MarketStatus == MarketStatus.SUSPENDED, "SUSPENDED");
            Ui.WaitUntil(() => status.MarketStatus == MarketStatus.OPEN, "OPEN again");
        }

        // ---- job 28 -------------------------------------------------------------------------

        [Fact]
        public void ApiResponseTime_ShownInMsOnAMarketTabAndSlashOnHome()
        {
            OpenMarket("1.231000104", "Soccer", "English Premier League", "Liverpool v Everton", "Match Odds");
            var lblApi = App.Ctl<Label>("lblApi");
            // Any response time in milliseconds on a market tab.
            Ui.WaitUntil(() => Regex.IsMatch(lblApi.Text, @"^\d+ ms$"), "N ms");
            // The limit is saved so the finally block can restore it for later tests.
            int orange = Ui.Run(() => API.API_OrangeLimit);
            try
            {
                // With a limit of 0, every response time is above it and the label turns orange.
                Ui.Run(() => API.API_OrangeLimit = 0);
                Ui.WaitUntil(() => lblApi.BackColor == System.Drawing.Color.DarkOrange, "orange above the limit");
            }
            finally { Ui.Run(() => API.API_OrangeLimit = orange); }
            int alarm = Ui.Run(() => UserSettings.SoundAPI_AlarmLimit);
            try
            {
                int logged = SoundsLogged("api_alarm.wav");
                // A limit of -1 lets every response time raise the API alarm; the original limit
                // is restored afterwards.
                Ui.Run(() => UserSettings.SoundAPI_AlarmLimit = -1);
                Ui.WaitUntil(() => Zvuci.ZvukSePusta(ZvukEnum.API_Alarm) || SoundsLogged("api_alarm.wav") > logged, "the API alarm sound");
            }
            finally { Ui.Run(() => UserSettings.SoundAPI_AlarmLimit = alarm); }
            // Tab 0 is the home tab, where no market is shown.
            Ui.Run(() => App.Ctl<TabControl>("tcMarkets").SelectedIndex = 0);
            Ui.Run(() => Assert.Equal("/", lblApi.Text));
            // Waits a little over a second and checks again, so a later update does not replace
            // the slash on the home tab.
            System.Threading.Thread.Sleep(1200);
            Ui.Run(() => Assert.Equal("/", lblApi.Text));
        }

        // ---- rules ----------------------------------------------------------------------------

        /// <summary>The race progress bar (job 21) spans the time estimated from the distance in the race's name.</summary>
        [Theory]
        [InlineData("1m2f Hcap", 10.0)]
        [InlineData("19:03 Ascot 6f Mdn Stks", 6.0)]
        [InlineData("2m Hrd", 16.0)]
        [InlineData("2m4f Nov Chs", 20.0)]
        [InlineData("1m 7f 110y", 15.5)]
        [InlineData("1200m Listed", 5.97)]
        [InlineData("Ascot", null)]
        [InlineData("Over/Under 2.5 Goals", null)]
        public void RaceLength_ReadsTheDistanceFromTheRaceName(string name, double? furlongs)
        {
            // Returns null for a name with no distance in it, as in the last two cases.
            double? length = F.GameStatus.RaceLength.GetLength(name);
            if (furlongs == null)
            {
                Assert.Null(length);
                return;
            }
            // Worked examples: "1m 7f 110y" is 8 + 7 + 0.5 = 15.5 furlongs, since a furlong is 220
            // yards. "1200m" is 1200 / 201.168 = 5.965, or 5.97, since a furlong is 201.168
            // metres.
            Assert.Equal(furlongs.Value, length.Value, 2);
            // About twelve seconds a furlong: a five-furlong sprint about a minute, three miles about six.
            Assert.InRange(F.GameStatus.RaceLength.EstRaceDuration(5), 55, 75);
            Assert.InRange(F.GameStatus.RaceLength.EstRaceDuration(24), 330, 420);
        }
    }
}
