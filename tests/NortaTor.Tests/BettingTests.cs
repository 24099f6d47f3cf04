/*
 * Drives the main form the way a user would and checks two things: what its controls show, and
 * what the exchange reports through ListCurrentOrders. Every test starts with Open. Open makes
 * sure trader1 is logged in outside practice mode, waits for any pending tab activation, opens the
 * market's tab in grid or vertical-ladder view, and waits until prices are drawn. The helpers
 * reach private controls by member name through App.Get, and they call protected handlers through
 * reflection. Tests that leave bets resting, or that change settings, undo this in finally blocks,
 * so later tests start from empty order lists and the user's own settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.CancelAlll;
using NortaTor.Forms;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>
    /// Jobs 29-45: placing bets (place-bet window, linked bets, ladder, one click, below the minimum stake, bet delay,
    /// what-if, Share, Dutch All) and the bets placed (see, change, move, cancel, cancel all, NET and LMS).
    /// Account trader1; markets other tests leave alone: the over/under markets of Liverpool v Everton (resting bets,
    /// each test cancels its own) and Real Madrid v Sevilla (matched backs, hedged by Dutch All), the L Berg v
    /// T Okafor tennis match (Share) and the J Hartley v M Costa match, in play with a 3 s bet delay.
    /// </summary>
    public class BettingTests
    {
        /// <summary>
        /// Market ids of the markets named in the class summary; Resting, Orders and CancelResting
        /// each take one of these.
        /// </summary>
        const string OuRealMadrid = "1.231000107", OuLiverpool = "1.231000105", TennisBerg = "1.231000109", TennisInPlay = "1.231000108";
        /// <summary>
        /// Selection ids of the runners. Under and Over serve both over/under markets, so Row,
        /// Ladder and Unmatched find them in whichever of those two markets is shown.
        /// </summary>
        const long Under = 47972, Over = 47973, Berg = 10234563, Okafor = 10234564, Hartley = 10234561, Costa = 10234562;

        // ---- the program as the user drives it ---------------------------------------------------------------

        /// <summary>Opens the market's tab (as a click on its menu node does) in the given view, once prices are shown.</summary>
        static void Open(string marketId, PrikazMarketa view)
        {
            // Returns at once when the Standard view is already up outside practice mode;
            // otherwise it logs out if needed and logs in again.
            App.EnsureLoggedIn();
            // The catalogue comes straight from the data client. Its runner list is what the
            // readiness waits below check every runner against.
            var mcat = F.Data.BfDataSupplier.AsyncClient.GetMarketCatalogue(marketId);
            // A bet just placed brings its own market's tab to the front first.
            Ui.WaitUntil(() => !App.Get<System.Windows.Forms.Timer>(App.Main, "timActivateCertainTabs").Enabled, "the placed bet's tab");
            // Opening and switching the view in one UI-thread call means the view applies to the
            // tab just opened.
            Ui.Run(() =>
            {
                // Same path as a click on the market's menu node: App.OpenMarket invokes the
                // private MarketSelektovan with the catalogue and its event name.
                App.OpenMarket(mcat);
                App.Main.PrikazMarketa = view;
            });
            // Grid readiness means each runner has a row with at least one bet button showing a
            // price. Ladder readiness means each runner's ladder has a positive indeksPrveKvote,
            // the price index of its top row, which LadderClick needs to turn a price into a row.
            if (view == PrikazMarketa.Grid)
                Ui.WaitUntil(() => mcat.Runners.All(r => App.Main.PnlGrid.Controls.OfType<UcMarketViewRow>()
                    .Any(row => row.RunnerDesc.SelectionId == r.SelectionId && Buttons(row).Any(b => !string.IsNullOrEmpty(b.TextKvota)))), "the grid's prices");
            else
                Ui.WaitUntil(() => mcat.Runners.All(r => App.Main.PnlLadder.Controls.OfType<UcLadderVertCtrl>()
                    .Any(l => l.SelectionId == r.SelectionId && App.Get<int>(l, "indeksPrveKvote") > 0)), "the ladders' prices");
        }

        /// <summary>
        /// Invokes the protected OnMouse handlers with a press at (5, 5). With no names given it
        /// sends Down then Up, a full click. Passing "Down" alone sends only the press, for
        /// controls that act on the press.
        /// </summary>
        static void Mouse(Control c, MouseButtons b = MouseButtons.Left, params string[] what)
        {
            foreach (var w in what.Length == 0 ? new[] { "Down", "Up" } : what)
                typeof(Control).GetMethod("OnMouse" + w, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(c, new object[] { new MouseEventArgs(b, 1, 5, 5, 0) });
        }

        /// <summary>
        /// Raises OnClick directly, so it also works on labels and other controls that have no
        /// PerformClick.
        /// </summary>
        static void Click(Control c) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>
        /// First throws when the runner has no row, so callers must have the grid view shown.
        /// </summary>
        static UcMarketViewRow Row(long selectionId) =>
            App.Main.PnlGrid.Controls.OfType<UcMarketViewRow>().First(r => r.RunnerDesc.SelectionId == selectionId);

        /// <summary>
        /// Searches the row's children recursively and takes the first pnlBetButtons; this throws
        /// if the row has none.
        /// </summary>
        static IEnumerable<UcBetButton> Buttons(Control row) => row.Controls.Find("pnlBetButtons", true)[0].Controls.OfType<UcBetButton>();

        /// <summary>The grid's best price of a side: the highest back price, the lowest lay price.</summary>
        static UcBetButton Best(Control row, Side side)
        {
            // Only buttons showing a price take part. They are sorted ascending by price, so BACK
            // takes the last and LAY the first: for backs at 1.9, 1.95 and 2.0 the result is 2.0.
            // Last or First throws if the side has no price.
            var bs = Buttons(row).Where(b => b.Side == side && !string.IsNullOrEmpty(b.TextKvota)).OrderBy(b => double.Parse(b.TextKvota));
            return side == Side.BACK ? bs.Last() : bs.First();
        }

        /// <summary>
        /// Parses the button's price text, in the current culture.
        /// </summary>
        static double Price(UcBetButton b) => double.Parse(b.TextKvota);

        /// <summary>A click on a grid price: the place-bet window it opens.</summary>
        static FrmPlacebet PlaceBetWindow(long selectionId, Side side, MouseButtons b = MouseButtons.Left)
        {
            // The count taken before the press lets the wait tell a new window from one already
            // open.
            int before = Ui.Run(() => PlaceBetForms.Count);
            // The button choice matters: a right press on a lay price opens a BACK window, as the
            // second Job29 test checks.
            Ui.Run(() => Mouse(Best(Row(selectionId), side), b));
            Ui.WaitUntil(() => PlaceBetForms.Count > before, "the place-bet window");
            // The window just opened is taken as the last in PlaceBetForms.All.
            return Ui.Run(() => PlaceBetForms.All.Last());
        }

        /// <summary>
        /// First throws when no ladder of that selection is shown, so the ladder view must be open.
        /// </summary>
        static UcLadderVertCtrl Ladder(long selectionId) =>
            App.Main.PnlLadder.Controls.OfType<UcLadderVertCtrl>().First(l => l.SelectionId == selectionId);

        /// <summary>
        /// Typed into the ladder's private stake box; later LadderClick calls place bets at this
        /// stake.
        /// </summary>
        static void SetLadderStake(UcLadderVertCtrl l, double stake) => App.Get<TextBox>(l, "txtStake").Text = stake.ToString();

        /// <summary>A value of the Settings dialog, set in its row and applied with OK.</summary>
        static void FromSettings(Action<FrmSettings> set)
        {
            // Queued rather than run and awaited. The wait below then polls for the dialog instead
            // of blocking on it.
            Ui.Post(() => App.Ctl<ToolStripMenuItem>("settingsToolStripMenuItem").PerformClick());
            Ui.WaitUntil(() => Application.OpenForms.OfType<FrmSettings>().Any(f => f.Visible), "the settings dialog");
            Ui.Run(() =>
            {
                // Single throws if more than one settings dialog is open, so each caller must
                // close its dialog before the next.
                var frm = Application.OpenForms.OfType<FrmSettings>().Single();
                set(frm);
                ((Button)frm.AcceptButton).PerformClick();
            });
            // Waiting for the close means the next step sees the values OK applied.
            Ui.WaitUntil(() => !Application.OpenForms.OfType<FrmSettings>().Any(), "the settings dialog closed");
        }

        /// <summary>The matched bets display chosen in the Settings dialog.</summary>
        static void MatchedDisplayFromSettings(MatchedDisplay display) =>
            FromSettings(frm => AccountSettingsTests.SettingsRow<ComboBox>(frm, "Matched bets display").SelectedItem = display);

        /// <summary>The grid's prices a side chosen in the Settings dialog; the grid is built again to show them.</summary>
        static void GridPricesFromSettings(int count)
        {
            FromSettings(frm => AccountSettingsTests.SettingsRow<NumericUpDown>(frm, "Grid available prices").Value = count);
            // Leaving the grid view means the next Open in grid view builds the grid again with
            // the new count.
            Ui.Run(() => App.Main.PrikazMarketa = PrikazMarketa.LadderVert);
        }

        // ---- what the user sees ------------------------------------------------------------------------------

        /// <summary>The Bets tab's unmatched rows of a runner (the shown market's).</summary>
        static List<UcUnmatchedBet> Unmatched(long selectionId) => App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedBet>()
            .Where(u => u.Visible && !u.IsDisposed && u.RunId.SelectionId == selectionId && u.BetId != UBetsInCDown.CDownBetId).ToList();

        /// <summary>
        /// Odds and Stake read the Value of the row's private UcOdds and UcStake controls. This is
        /// what the row holds, which can differ from what its text box shows while a value is being
        /// typed.
        /// </summary>
        static double Odds(UcUnmatchedBet u) => App.Get<UcOdds>(u, "ucOdds").Value;
        static double Stake(UcUnmatchedBet u) => App.Get<UcStake>(u, "txtStake").Value;

        /// <summary>The Bets tab's matched rows of a runner (one per bet in the "all bets" display).</summary>
        static List<UcMatchedBet> Matched(long selectionId) => App.Ctl<Panel>("pnlMatched").Controls.OfType<UcMatchedBet>()
            .Where(m => m.SelectionId == selectionId).ToList();

        /// <summary>If-win P/L of a grid row (blank = 0).</summary>
        static double IfWin(long selectionId, string label = "lblIshod1")
        {
            // lblIshod1 is the row's normal outcome. Job35 reads lblIshod2 next to it to compare
            // with the what-if outcome.
            string t = App.Get<Label>(Row(selectionId), label).Text;
            // A blank label counts as 0. Any other text that is not a number makes double.Parse
            // throw.
            return t == "" ? 0 : double.Parse(t);
        }

        /// <summary>
        /// Asks the exchange directly, independent of the form, so assertions on it check what was
        /// really sent.
        /// </summary>
        static CurrentOrderSummaryReport Orders(string marketId) =>
            F.Data.BfDataSupplier.AsyncClient.ListCurrentOrders(new List<string> { marketId });

        /// <summary>
        /// Only EXECUTABLE orders count: matched, lapsed and cancelled ones drop out.
        /// </summary>
        static List<CurrentOrderSummary> Resting(string marketId) =>
            Orders(marketId).CurrentOrders.Where(o => o.Status == OrderStatus.EXECUTABLE).ToList();

        /// <summary>Leaves no resting bet of this test behind.</summary>
        static void CancelResting(string marketId) => F.Data.BfDataSupplier.AsyncClient.CancelOrders(marketId, new List<string>());

        // ---- Placing bets -------------------------------------------------------------------------------------

        [Fact]
        public void Job29_PlaceBetWindow_BackIsMatchedAtTheBestPriceAndShownAsMatched()
        {
            // OuRealMadrid's Under has a back price at which a bet matches at once, so the matched
            // row appears.
            Open(OuRealMadrid, PrikazMarketa.Grid);
            // The market already holds matched bets from earlier tests; ids taken now single out
            // the bet this test places.
            var before = Ui.Run(() => Matched(Under).Select(m => m.BetId).ToList());
            // Read before the press, so the window's odds can be compared with the price the user
            // clicked.
            double best = Ui.Run(() => Price(Best(Row(Under), Side.BACK)));

            var f = PlaceBetWindow(Under, Side.BACK);
            Ui.Run(() =>
            {
                Assert.Equal(Side.BACK, f.Side);
                Assert.Equal(best, App.Get<UcOdds>(f, "ucOdds1").Value);
                Assert.Equal(best, Price(App.Get<UcBetButton>(f, "btnBack1")));
                Assert.Equal("Under 2.5 Goals", f.RunnerName);
                App.Get<TextBox>(f, "txtStake").Text = "7";
                // Stake 7 is typed into the window, then Submit places the bet.
                App.Get<Button>(f, "btnSubmit").PerformClick();
            });

            // The window closing is the sign the bet was accepted.
            Ui.WaitUntil(() => f.IsDisposed, "the window to close when the bet is placed");
            Ui.WaitUntil(() => Matched(Under).Any(m => !before.Contains(m.BetId)), "the matched bet in the Bets tab");
            Ui.Run(() =>
            {
                // Exactly one new matched row is expected: the whole stake of 7 matched at the
                // clicked price.
                var m = Matched(Under).Single(x => !before.Contains(x.BetId));
                Assert.Equal(Side.BACK, m.Side);
                Assert.Equal(7, m.Stake);
                Assert.Equal(best, m.Odds);
            });

            // With one grid price a side, a click opens the window with that price and the others empty.
            int prices = UserSettings.GridAvailablePricesCount;
            // The count is restored in finally even if an assertion fails, so other grid tests
            // keep the user's setting.
            try
            {
                // With a count of 1, the next Open draws one price a side in the grid.
                GridPricesFromSettings(1);
                Open(OuRealMadrid, PrikazMarketa.Grid);
                best = Ui.Run(() => Price(Best(Row(Under), Side.BACK)));
                f = PlaceBetWindow(Under, Side.BACK);
                Ui.Run(() =>
                {
                    Assert.Equal(best, Price(App.Get<UcBetButton>(f, "btnBack1")));
                    // Only the first back button holds a price; the second is empty because the
                    // grid showed one price.
                    Assert.True(string.IsNullOrEmpty(App.Get<UcBetButton>(f, "btnBack2").TextKvota));
                    // Closed without Submit, so no bet is placed.
                    f.Close();
                });
            }
            finally { GridPricesFromSettings(prices); }
        }

        [Fact]
        public void Job29_PlaceBetWindow_RightClickTakesTheOtherSide_RefusedBetShowsTheWindowAgain_EscClosesIt()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            // The best lay price of Over is read first: the right press on it must carry this
            // price into a BACK window.
            double lay = Ui.Run(() => Price(Best(Row(Over), Side.LAY)));
            var f = PlaceBetWindow(Over, Side.LAY, MouseButtons.Right);
            Ui.Run(() =>
            {
                // The side is the opposite of the pressed button's side, while the odds stay those
                // of the pressed price.
                Assert.Equal(Side.BACK, f.Side);
                Assert.Equal(lay, App.Get<UcOdds>(f, "ucOdds1").Value);
                // The stake is large enough that the exchange refuses it, which the wait on
                // INSUFFICIENT FUNDS below expects.
                App.Get<TextBox>(f, "txtStake").Text = "5000000";
                App.Get<Button>(f, "btnSubmit").PerformClick();
            });
            // The refusal reaches the user only through the status bar text.
            Ui.WaitUntil(() => App.Ctl<ToolStripStatusLabel>("lblsStatus").Text.Contains("INSUFFICIENT FUNDS"), "the exchange's refusal");
            // After the refusal the same window comes back with its values, ready to be changed
            // and sent again.
            Ui.WaitUntil(() => f.Visible, "the window shown again");
            Assert.False(Ui.Run(() => f.IsDisposed));

            // Esc goes through the window's private KeyUp handler. The window is disposed by the
            // time Ui.Run returns, as the next assertion checks.
            Ui.Run(() => f.GetType().GetMethod("FrmPlacebet_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(f, new object[] { f, new KeyEventArgs(Keys.Escape) }));
            Assert.True(Ui.Run(() => f.IsDisposed));
        }

        [Fact]
        public void Job30_LinkedBets_OneSubmitPlacesAllAndClosesAllWindows()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            // New bets on both runners are told apart from earlier ones by their ids.
            var before = Ui.Run(() => Matched(Under).Concat(Matched(Over)).Select(m => m.BetId).ToList());
            var f1 = PlaceBetWindow(Under, Side.BACK);
            var f2 = PlaceBetWindow(Over, Side.BACK);
            Ui.Run(() =>
            {
                foreach (var f in new[] { f1, f2 })
                {
                    App.Get<TextBox>(f, "txtStake").Text = "3";
                    // Both windows must be linked for one Submit to send both bets.
                    App.Get<CheckBox>(f, "chkSimultaneousSubmit").Checked = true;
                }
                // Only f2's Submit is pressed, yet both windows must close and both bets must
                // match.
                App.Get<Button>(f2, "btnSubmit").PerformClick();
            });

            Ui.WaitUntil(() => f1.IsDisposed && f2.IsDisposed, "both windows to close");
            // Exactly two new matched rows: one per linked window.
            Ui.WaitUntil(() => Matched(Under).Concat(Matched(Over)).Count(m => !before.Contains(m.BetId)) == 2, "both bets matched");
            Ui.Run(() => Assert.All(Matched(Under).Concat(Matched(Over)).Where(m => !before.Contains(m.BetId)), m => Assert.Equal(3, m.Stake)));
        }

        [Fact]
        public void Job31_42_LadderLayRestsIsShownUnmatchedAndIsCancelledFromItsCell()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            try
            {
                // Column 1 places a LAY of 4 at 2.0. On this market it rests unmatched rather than
                // being matched.
                Ui.Run(() => { SetLadderStake(Ladder(Under), 4); App.LadderClick(Ladder(Under), 1, 2.0); });

                Ui.WaitUntil(() => Unmatched(Under).Any(u => Odds(u) == 2.0), "the unmatched lay in the Bets tab");
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single(x => Odds(x) == 2.0);
                    Assert.Equal(Side.LAY, u.Side);
                    Assert.Equal(4, Stake(u));
                    // A lay of 4 at 2.0 puts 4 × (2.0 − 1) = 4 at risk. At these odds stake and
                    // liability are equal, so -4 holds either way.
                    Assert.Equal("-4", App.Get<Label>(u, "lblProfit").Text);
                });
                // Under the ladder too.
                Ui.WaitUntil(() => Ladder(Under).PnlUnmatched.Controls.OfType<UcUnmatchedSmall>().Any(s => s.UBet.Price == 2.0 && s.UBet.Side == Side.LAY), "the bet under the ladder");

                // A click on the own-bet cell at that price cancels it.
                Ui.Run(() => App.LadderClick(Ladder(Under), 0, 2.0));
                // The cancel is checked in the Bets tab, and then again at the exchange.
                Ui.WaitUntil(() => !Unmatched(Under).Any(u => Odds(u) == 2.0), "the bet gone from the Bets tab");
                Assert.DoesNotContain(Resting(OuLiverpool), o => o.PriceSize.Price == 2.0);
            }
            finally { CancelResting(OuLiverpool); }
        }

        [Fact]
        public void Job32_OneClickBetting_AGridPriceClickPlacesTheBetAtOnce()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            // Window count saved, to prove a one-click bet opens no place-bet window.
            var before = Ui.Run(() => Matched(Under).Select(m => m.BetId).ToList());
            int windows = Ui.Run(() => PlaceBetForms.Count);
            // The row's float button opens the runner's floating grid window, which carries the
            // one-click button.
            Ui.Run(() => Click(Row(Under).Controls.Find("btnFloat", true)[0]));
            // The floating window is found by RunnerId with handicap 0, the handicap these runners
            // have.
            Ui.WaitUntil(() => GridRunnerFloatForms.Forms.Any(f => f.RunnerExists(new RunnerId(Under, 0))), "the floating grid window");
            var flo = Ui.Run(() => GridRunnerFloatForms.Forms.First(f => f.RunnerExists(new RunnerId(Under, 0))));
            try
            {
                // The button toggles one-click betting; the assertion checks that this press
                // switched it on.
                Ui.Run(() => Click(App.Get<UcOneClickBetButton>(flo, "btnOCB")));
                Assert.True(Ui.Run(() => FrmOneClickBet.IsOpened));
                double best = 0;
                // The floating copy of the row has the same Name as the grid row, so it is found
                // in the floating window by that name.
                Ui.WaitUntil(() => flo.Controls.Find(Row(Under).Name, true).Any(r => Buttons(r).Any(b => b.Side == Side.BACK && !string.IsNullOrEmpty(b.TextKvota))), "the floating row's prices");
                Ui.Run(() =>
                {
                    // The one-click stake is typed into the single UcStakesPanel of the one-click
                    // window.
                    var stakes = Application.OpenForms.OfType<FrmOneClickBet>().Single().Controls.OfType<UcStakesPanel>().Single();
                    App.Get<TextBox>(stakes, "txtStake").Text = "2";
                    var row = flo.Controls.Find(Row(Under).Name, true).OfType<UcMarketViewRow>().First();
                    best = Price(Best(row, Side.BACK));
                    // The press goes to the floating row's best back price: with one-click on, it
                    // places the bet at that price at once.
                    Mouse(Best(row, Side.BACK));
                });

                Ui.WaitUntil(() => Matched(Under).Any(m => !before.Contains(m.BetId)), "the bet placed and matched");
                Ui.Run(() =>
                {
                    var m = Matched(Under).Single(x => !before.Contains(x.BetId));
                    Assert.Equal(2, m.Stake);
                    Assert.Equal(best, m.Odds);
                    // No place-bet window was added: the bet went straight to the exchange.
                    Assert.Equal(windows, PlaceBetForms.Count);
                });
            }
            finally
            {
                Ui.Run(() =>
                {
                    // Switched off again only if still on, since the button toggles; the check
                    // below needs it off.
                    if (FrmOneClickBet.IsOpened) Click(App.Get<UcOneClickBetButton>(flo, "btnOCB"));
                    flo.Close();
                });
            }
            Assert.False(Ui.Run(() => FrmOneClickBet.IsOpened));
        }

        [Fact]
        public void Job33_BelowTheMinimumStake_BetEndsAtTheWantedStakeAndPrice()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            // The minimum comes from the account's currency, which getAccountDetails gives; the licence check keeps
            // that call refused here, so the test supplies the account's currency (GBP: minimum 2).
            var currency = typeof(UserSettings).GetField("currency", BindingFlags.Static | BindingFlags.NonPublic);
            // Both private statics are saved here and written back in finally, since setting
            // Currency changes them.
            var wallet = typeof(UserSettings).GetField("currencySignWallet", BindingFlags.Static | BindingFlags.NonPublic);
            // All four values the currency change affects are saved, to be restored after the
            // test.
            var (oldCurrency, oldWallet, oldSign, oldMin) = (currency.GetValue(null), wallet.GetValue(null), UserSettings.CurrencySign, Currencies.MinStake);
            Ui.Run(() => UserSettings.Currency = "GBP");
            try
            {
                // A back price near the ladder's top, above the best back price: the bet rests there.
                double wanted = Ui.Run(() => Kvota.KvotaIndeksa(App.Get<int>(Ladder(Over), "indeksPrveKvote") - 1));
                // A stake of 1 is below the GBP minimum of 2, so the program must still end with a
                // bet of 1 at the wanted price.
                Ui.Run(() => { SetLadderStake(Ladder(Over), 1); App.LadderClick(Ladder(Over), 3, wanted); });

                Ui.WaitUntil(() => Unmatched(Over).Any(u => Odds(u) == wanted), "the bet at the wanted price");
                Ui.Run(() =>
                {
                    var u = Unmatched(Over).Single(x => Odds(x) == wanted);
                    Assert.Equal(Side.BACK, u.Side);
                    Assert.Equal(1, Stake(u));
                    // No row at 1000, the ladder's top price, appears in the Bets tab.
                    Assert.DoesNotContain(App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedBet>(), x => Odds(x) == 1000);
                });
                var rest = Resting(OuLiverpool).Where(o => o.RunId.SelectionId == Over).ToList();
                // Only one resting order on Over, with 1 remaining at the wanted price.
                Assert.Single(rest);
                Assert.Equal(1, rest[0].SizeRemaining);
                Assert.Equal(wanted, rest[0].PriceSize.Price);
                // The order reference carries "SML", the mark of the below-minimum path.
                Assert.Contains("SML", rest[0].CustomerOrderRef);
            }
            finally
            {
                // Resting bets are cancelled before the currency values are written back through
                // reflection.
                CancelResting(OuLiverpool);
                currency.SetValue(null, oldCurrency);
                wallet.SetValue(null, oldWallet);
                typeof(UserSettings).GetProperty("CurrencySign").SetValue(null, oldSign);
                typeof(Currencies).GetProperty("MinStake").SetValue(null, oldMin);
            }
        }

        [Fact]
        public void Job34_InPlayBetDelay_CountdownRowThenTheBet_CancelAsapCancelsItOnArrival()
        {
            // This market is in play with a 3 s bet delay, so placed bets first show as countdown
            // rows.
            Open(TennisInPlay, PrikazMarketa.LadderVert);
            try
            {
                // Two lays of 2, at 1.5 and 1.49, are placed in the same UI call, so both are in
                // countdown when the rows are read.
                Ui.Run(() => { SetLadderStake(Ladder(Hartley), 2); App.LadderClick(Ladder(Hartley), 1, 1.5); App.LadderClick(Ladder(Hartley), 1, 1.49); });
                UcUnmatchedSmall[] rows = null;
                Ui.Run(() =>
                {
                    rows = Ladder(Hartley).PnlUnmatched.Controls.OfType<UcUnmatchedSmall>().Where(s => s.IsInCDown).ToArray();
                    Assert.Equal(2, rows.Length);
                    Assert.All(rows, r => Assert.True(App.Get<Label>(r, "lblCountDown").Visible && App.Get<CheckBox>(r, "chkCancelASAP").Visible));
                    // The first countdown row starts at 3, the market's delay in seconds.
                    Assert.Equal("3", App.Get<Label>(rows[0], "lblCountDown").Text);
                    // Only the 1.49 bet is ticked to be cancelled as soon as the exchange returns
                    // it.
                    App.Get<CheckBox>(rows.Single(r => r.UBet.Price == 1.49), "chkCancelASAP").Checked = true;
                });

                Ui.WaitUntil(() => Unmatched(Hartley).Any(u => Odds(u) == 1.5), "the bet after the countdown");
                // When the countdown ends, the exchange holds only the unticked 1.5 lay: the
                // ticked one was cancelled on arrival.
                Ui.WaitUntil(() => Resting(TennisInPlay).Select(o => o.PriceSize.Price).SequenceEqual(new[] { 1.5 }), "only the bet not ticked left");
                Ui.WaitUntil(() => !Unmatched(Hartley).Any(u => Odds(u) == 1.49), "the ticked bet not shown");
            }
            finally { CancelResting(TennisInPlay); }
        }

        [Fact]
        public void Job35_WhatIf_TypedStakeShowsTheOutcomeOfEachRunner()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            // What-if is switched on in Settings.
            bool old = UserSettings.WhatIf;
            // Set directly on UserSettings, not through the dialog, and restored in finally.
            UserSettings.WhatIf = true;
            FrmPlacebet f = null;
            try
            {
                f = PlaceBetWindow(Under, Side.BACK);
                double price = Ui.Run(() => App.Get<UcOdds>(f, "ucOdds1").Value);
                Ui.Run(() => App.Get<TextBox>(f, "txtStake").Text = "10");
                // A back of 10 at price p wins 10 × (p − 1) if Under wins and loses 10 if Over
                // wins. At p = 1.8 that is +8 and −10. Comparing lblIshod2 with lblIshod1 cancels
                // any position already held, and 0.011 allows for rounding to cents.
                double under = 10 * (price - 1), over = -10;
                Ui.WaitUntil(() => Math.Abs(IfWin(Under, "lblIshod2") - IfWin(Under) - under) < 0.011
                    && Math.Abs(IfWin(Over, "lblIshod2") - IfWin(Over) - over) < 0.011, "the what-if outcomes");
                // The place-bet window shows its own runner's outcome.
                Ui.Run(() => Assert.Equal(IfWin(Under), double.Parse(App.Get<Label>(f, "lblIshod").Text)));
            }
            finally
            {
                UserSettings.WhatIf = old;
                // Null-checked because the window may not have opened before an exception.
                Ui.Run(() => f?.Close());
            }
        }

        [Fact]
        public void Job36_Share_CancelsTheRunnersUnmatchedBetsAndHedgesIt()
        {
            Open(TennisBerg, PrikazMarketa.Grid);
            try
            {
                // The first back of 10 at the best price matches, giving Berg a winning position.
                var f = PlaceBetWindow(Berg, Side.BACK);
                Ui.Run(() => { App.Get<TextBox>(f, "txtStake").Text = "10"; App.Get<Button>(f, "btnSubmit").PerformClick(); });
                Ui.WaitUntil(() => f.IsDisposed, "the back placed");
                // A back that rests, far above the best price.
                f = PlaceBetWindow(Berg, Side.BACK);
                // A second back of 2 at 3.0 stays unmatched; Share must cancel it.
                Ui.Run(() => { App.Get<TextBox>(f, "txtStake").Text = "2"; App.Get<UcOdds>(f, "ucOdds1").Value = 3.0; App.Get<Button>(f, "btnSubmit").PerformClick(); });
                Ui.WaitUntil(() => Unmatched(Berg).Any(), "the resting back");
                var btnShare = Ui.Run(() => App.Get<Button>(Row(Berg), "btnShare"));
                // The Share button must show and carry a LAY UnmatchedBet in its Tag, with Berg's
                // if-win above 5 from the matched back.
                Ui.WaitUntil(() => btnShare.Visible && btnShare.Tag is UnmatchedBet ub && ub.Side == Side.LAY && IfWin(Berg) > 5, "the Share button");
                // The row's data (last traded price, matched, float button) reaches up to it, 5 px short (in a row too
                // narrow for both, the data has no width left).
                Ui.Run(() => { var data = App.Get<Panel>(Row(Berg), "pnlData"); Assert.Equal(Math.Max(btnShare.Left - 5, data.Left), data.Right); });

                Ui.Run(() => btnShare.PerformClick());

                // Hedged means no unmatched bet left on Berg and both runners' outcomes within 0.1
                // of each other.
                Ui.WaitUntil(() => !Unmatched(Berg).Any() && Math.Abs(IfWin(Berg) - IfWin(Okafor)) < 0.1, "the hedged runner");
                Assert.Empty(Resting(TennisBerg));
            }
            finally { CancelResting(TennisBerg); }
        }

        [Fact]
        public void Job37_DutchAll_HedgesTheWholeMarket()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            var f = PlaceBetWindow(Over, Side.BACK);
            // A matched back of 4 on Over makes the two outcomes differ, which enables DUTCH ALL.
            Ui.Run(() => { App.Get<TextBox>(f, "txtStake").Text = "4"; App.Get<Button>(f, "btnSubmit").PerformClick(); });
            Ui.WaitUntil(() => f.IsDisposed, "the back placed");
            var btn = Ui.Run(() => App.Ctl<ToolStripStatusLabel>("btnsDutchAll"));
            // Enabled, with text other than the plain "DUTCH ALL", and outcomes more than 1 apart:
            // otherwise the click would have nothing to equalise.
            Ui.WaitUntil(() => btn.Enabled && btn.Text != "DUTCH ALL" && Math.Abs(IfWin(Over) - IfWin(Under)) > 1, "DUTCH ALL enabled");

            Ui.Run(() => btn.PerformClick());

            // After the click the two runners' outcomes agree within 0.1.
            Ui.WaitUntil(() => Math.Abs(IfWin(Over) - IfWin(Under)) < 0.1, "equal outcomes");
        }

        [Fact]
        public void Job38_SpeedBetting_SwitchedOnFromSettings_F2ThenADigitPlacesTheSlotsStakeTwoTicksAbove()
        {
            Open(OuLiverpool, PrikazMarketa.Grid);
            try
            {
                // Queued, since the settings dialog and the speed betting window opened from it
                // are waited for rather than awaited.
                Ui.Post(() => App.Ctl<ToolStripMenuItem>("settingsToolStripMenuItem").PerformClick());
                Ui.WaitUntil(() => Application.OpenForms.OfType<FrmSettings>().Any(s => s.Visible), "the settings dialog");
                var settings = Ui.Run(() => Application.OpenForms.OfType<FrmSettings>().Single());
                Ui.Post(() => Ui.AllControls(settings).OfType<Button>().Single(b => b.Text == "Speed betting...").PerformClick());
                Ui.WaitUntil(() => Application.OpenForms.OfType<FrmSpeedBetting>().Any(s => s.Visible), "the speed betting window");
                var sb = Ui.Run(() => Application.OpenForms.OfType<FrmSpeedBetting>().Single());
                Ui.Run(() =>
                {
                    App.Get<CheckBox>(sb, "chkEnabled").Checked = true;
                    App.Get<RadioButton>(sb, "rbTwoKeys").Checked = true;
                    ((UcSpeedBet)sb.Controls.Find("sbInc02", true)[0]).Value = "+2";
                    ((UcSpeedBet)sb.Controls.Find("sbStake01", true)[0]).Value = "abc";
                });
                // Queued, so the refusal's message box can be found and closed by the test.
                Ui.Post(() => ((Button)sb.AcceptButton).PerformClick());
                Ui.WaitUntil(() => Application.OpenForms.Cast<Form>().Any(b => b.GetType().Name == "MessageBoxForm"), "the invalid slot refused");
                Assert.Contains("not valid", Ui.CloseMessageBox());
                // The refusal keeps the window open and leaves speed betting switched off.
                Assert.False(Ui.Run(() => SpeedBetting.Enabled || sb.IsDisposed));
                // With stake slot 1 set to 2, the same OK is accepted and closes the window.
                Ui.Post(() => { ((UcSpeedBet)sb.Controls.Find("sbStake01", true)[0]).Value = "2"; ((Button)sb.AcceptButton).PerformClick(); });
                Ui.WaitUntil(() => sb.IsDisposed, "the speed betting window closed by its OK");
                // Settings is left with Cancel; the speed betting values are expected to stay, as
                // the place-bet window's speed bet box shows.
                Ui.Run(() => ((Button)settings.CancelButton).PerformClick());
                Ui.WaitUntil(() => !Application.OpenForms.OfType<FrmSettings>().Any(), "the settings dialog closed");

                var f = PlaceBetWindow(Under, Side.BACK);
                Ui.WaitUntil(() => f.RunnerCached != null, "the window's runner");
                // The window's own cached best back price is the base of the expected price.
                double best = Ui.Run(() => f.RunnerCached.ExchangePrices.AvailableToBack[0].Price);
                Ui.Run(() =>
                {
                    Assert.True(App.Get<CheckBox>(f, "chkSpeedBet").Visible);
                    App.Get<CheckBox>(f, "chkSpeedBet").Checked = true;
                    // F2 then the digit 1, sent through the window's private KeyDown handler as
                    // the two-key mode takes them.
                    foreach (var key in new[] { Keys.F2, Keys.D1 })
                        f.GetType().GetMethod("FrmPlacebet_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, new KeyEventArgs(key) });
                });
                Ui.WaitUntil(() => Resting(OuLiverpool).Any(), "the speed bet at the exchange");
                var bet = Assert.Single(Resting(OuLiverpool));
                // The bet must be a BACK of 2, the slot's stake, at two price-index steps above
                // the best back price, matching the "+2" typed in the increment slot.
                Assert.Equal((Side.BACK, Kvota.KvotaIndeksa(Kvota.IndeksKvote(best) + 2), 2.0), (bet.Side, bet.PriceSize.Price, bet.PriceSize.Size));
            }
            finally
            {
                // Speed betting is switched off and any window left open is closed, so later tests
                // get ordinary windows.
                Ui.Run(() => { SpeedBetting.Enabled = false; PlaceBetForms.All.ToList().ForEach(w => w.Close()); });
                CancelResting(OuLiverpool);
            }
        }

        // ---- Unmatched and matched bets -----------------------------------------------------------------------

        [Fact]
        public void Job39_SeeMyBets_UnmatchedRowAndMatchedByBetAveragedAndByRunner()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            var old = UserSettings.MatchedDisplay;
            try
            {
                // The ladder's own best back price, from its market book, at which the two backs
                // will match.
                double best = Ui.Run(() => Kvota.BestBack(Ladder(Over).MarketBook.Runners.First(r => r.SelectionId == Over)));
                Ui.Run(() =>
                {
                    SetLadderStake(Ladder(Over), 2);
                    App.LadderClick(Ladder(Over), 3, best);
                    // Two presses place two backs of 2 at the best price, both matched.
                    App.LadderClick(Ladder(Over), 3, best);
                    // A lay that rests behind the backers' money at that price.
                    App.LadderClick(Ladder(Over), 1, best);
                });
                // Count at least 2, since earlier matched bets on this runner may also show.
                Ui.WaitUntil(() => Unmatched(Over).Any() && Matched(Over).Count >= 2, "the bets in the Bets tab");
                Ui.Run(() =>
                {
                    // A placed bet brings the Bets tab to the front.
                    Assert.True(App.Ctl<TabControl>("tcLeft").SelectedTab == App.Ctl<TabPage>("tpLeftBets"));
                    var u = Unmatched(Over).Single();
                    Assert.Equal(best, Odds(u));
                    Assert.Equal(2, Stake(u));
                    // Under the ladder too.
                    Assert.Contains(Ladder(Over).PnlUnmatched.Controls.OfType<UcUnmatchedSmall>(), s => s.UBet.Side == Side.LAY);
                });
                // The money ahead of it in the queue at that price: the backers' offer there.
                Ui.WaitUntil(() => App.Get<Label>(Unmatched(Over).Single(), "lblMatchingOrder").Text != "", "the money ahead in the queue");
                // More than 10 waits ahead of the lay in the queue at that price.
                Assert.True(Ui.Run(() => double.Parse(App.Get<Label>(Unmatched(Over).Single(), "lblMatchingOrder").Text)) > 10);
                // Total back stake over all matched rows, which each later display must keep.
                double total = Ui.Run(() => Matched(Over).Where(m => m.Side == Side.BACK).Sum(m => m.Stake));

                // The matched display chosen in Settings.
                MatchedDisplayFromSettings(MatchedDisplay.AllAverage);
                Ui.WaitUntil(() => App.Ctl<Panel>("pnlMatched").Controls.OfType<UcMatchedRunnerName>().Any(), "the averaged display");
                Ui.Run(() =>
                {
                    var avg = Matched(Over).Single(m => m.Side == Side.BACK);
                    // The averaged row carries the whole back stake. Its odds equal the best price
                    // here because both backs matched at the same price.
                    Assert.Equal(total, avg.Stake, 2);
                    Assert.Equal(best, avg.Odds, 2);
                });

                MatchedDisplayFromSettings(MatchedDisplay.AveragePriceRunnerSort);
                Ui.WaitUntil(() => Matched(Over).Count(m => m.Side == Side.BACK) >= 2, "the bets by runner");
                // In the by-runner display the back stakes still add up to the same total, spread
                // over at least two rows.
                Ui.Run(() => Assert.Equal(total, Matched(Over).Where(m => m.Side == Side.BACK).Sum(m => m.Stake), 2));
            }
            finally
            {
                // The user's display is restored through the same dialog.
                MatchedDisplayFromSettings(old);
                CancelResting(OuLiverpool);
            }
        }

        [Fact]
        public void Job40_ChangeAnUnmatchedBet_OddsStakeAndKeep()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            try
            {
                // A lay of 5 at 1.98 rests and is changed step by step below.
                Ui.Run(() => { SetLadderStake(Ladder(Under), 5); App.LadderClick(Ladder(Under), 1, 1.98); });
                Ui.WaitUntil(() => Unmatched(Under).Any(u => Odds(u) == 1.98), "the resting lay");

                // Odds typed off the ladder: once the box is left it shows the odds a Submit would send.
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single();
                    var odds = App.Get<TextBox>(App.Get<UcOdds>(u, "ucOdds"), "txtOdds");
                    odds.Focus();
                    // 1.955 is not a price on the exchange's ladder, where steps are 0.01 below 2.
                    odds.Text = "1.955";
                    App.Get<UcStake>(u, "txtStake").Focus();
                    // Once focus leaves the box, text and value both go back to 1.98.
                    Assert.Equal(("1.98", 1.98), (odds.Text, Odds(u)));
                });

                // New odds, Submit: the bet is moved.
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single();
                    App.Get<UcOdds>(u, "ucOdds").Value = 1.95;
                    App.Get<Button>(u, "btnSubmit").PerformClick();
                });
                // Exactly one row remains, at 1.95: the bet was moved, not duplicated.
                Ui.WaitUntil(() => Unmatched(Under).Select(Odds).SequenceEqual(new[] { 1.95 }), "the bet at the new odds");
                Assert.Equal(1.95, Resting(OuLiverpool).Single().PriceSize.Price);

                // New odds and a new stake together: the bet is moved and the stake change ignored.
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single();
                    App.Get<UcOdds>(u, "ucOdds").Value = 1.96;
                    App.Get<UcStake>(u, "txtStake").Value = 4;
                    App.Get<Button>(u, "btnSubmit").PerformClick();
                });
                Ui.WaitUntil(() => Resting(OuLiverpool).Single().PriceSize.Price == 1.96, "the bet at the odds typed with a stake");
                // The moved bet keeps its stake of 5 although 4 was typed.
                Assert.Equal(5, Resting(OuLiverpool).Single().SizeRemaining);

                // Nothing changed: Submit sends nothing, the bet keeps its id.
                Ui.WaitUntil(() => Unmatched(Under).Select(u => (Odds(u), Stake(u))).SequenceEqual(new[] { (1.96, 5.0) }), "the moved bet shown");
                string id = Resting(OuLiverpool).Single().BetId;
                Ui.Run(() => App.Get<Button>(Unmatched(Under).Single(), "btnSubmit").PerformClick());
                // A fixed wait: nothing is expected to change, so no condition can end it early.
                System.Threading.Thread.Sleep(1000);
                // The same bet id proves no cancel or replace was sent.
                Assert.Equal(id, Resting(OuLiverpool).Single().BetId);

                // A smaller stake: reduced.
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single();
                    App.Get<UcStake>(u, "txtStake").Value = 3;
                    App.Get<Button>(u, "btnSubmit").PerformClick();
                });
                // Reducing keeps the bet and lowers what remains, from 5 to 3.
                Ui.WaitUntil(() => Resting(OuLiverpool).Single().SizeRemaining == 3, "the reduced bet");
                Ui.WaitUntil(() => Unmatched(Under).Select(Stake).SequenceEqual(new[] { 3.0 }), "the reduced stake shown");

                // A bigger stake: cancelled and placed again.
                Ui.Run(() =>
                {
                    var u = Unmatched(Under).Single();
                    var t = App.Get<UcStake>(u, "txtStake");
                    t.Focus();
                    // Typed into the focused stake box, which the refreshes leave alone.
                    Assert.True(u.EditingStake);
                    t.Value = 6;
                    App.Get<Button>(u, "btnSubmit").PerformClick();
                });
                // A stake above the current one can't be raised in place, so the bet is cancelled
                // and placed again at 6.
                Ui.WaitUntil(() => Resting(OuLiverpool).Select(o => o.SizeRemaining).SequenceEqual(new[] { 6.0 }), "the increased bet");
                Ui.WaitUntil(() => Unmatched(Under).Select(Stake).SequenceEqual(new[] { 6.0 }), "the increased stake shown");

                // "K": kept in play.
                Ui.Run(() => Click(App.Get<Label>(Unmatched(Under).Single(), "lblKeep")));
                // Clicking K changes the bet's persistence to PERSIST at the exchange.
                Ui.WaitUntil(() => Resting(OuLiverpool).Single().PersistenceType == PersistenceType.PERSIST, "the bet kept");
                Ui.WaitUntil(() => Unmatched(Under).Single().KeepTheBet, "K shown on");

                // The same on the ladder's row: new odds with a new stake move the bet, the stake change ignored.
                string betId = Resting(OuLiverpool).Single().BetId;
                // Looked up again on each call, since the rows under the ladder may be replaced by
                // refreshes.
                Func<UcUnmatchedSmall> row = () => Ladder(Under).PnlUnmatched.Controls.OfType<UcUnmatchedSmall>().FirstOrDefault(s => s.BetId == betId);
                Ui.WaitUntil(() => row()?.UBet.Price == 1.96, "the bet under the ladder");
                Ui.Run(() =>
                {
                    App.Get<UcOdds>(row(), "ucOdds").Value = 1.97;
                    App.Get<UcStake>(row(), "ucStake").Value = 2;
                    Click(App.Get<UcPicBoxButton>(row(), "btnSubmit"));
                });
                Ui.WaitUntil(() => Resting(OuLiverpool).Single().PriceSize.Price == 1.97, "the ladder's bet at the odds typed with a stake");
                // On the ladder row too the stake stays at 6 while the odds move to 1.97.
                Assert.Equal(6, Resting(OuLiverpool).Single().SizeRemaining);
            }
            finally { CancelResting(OuLiverpool); }
        }

        [Fact]
        public void Job41_MoveABetOnTheLadder()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            try
            {
                // A lay of 3 at 2.02 is placed from column 1 and rests.
                Ui.Run(() => { SetLadderStake(Ladder(Under), 3); App.LadderClick(Ladder(Under), 1, 2.02); });
                Ui.WaitUntil(() => Unmatched(Under).Any(u => Odds(u) == 2.02), "the resting lay");
                // The ladder must list the bet in uBets before its own-bet cell can be picked up.
                Ui.WaitUntil(() => App.Get<List<UnmatchedBet>>(Ladder(Under), "uBets")?.Any() == true, "the bet on the ladder");

                Ui.Run(() =>
                {
                    // A right press on the own-LAY cell at 2.02 picks the bet up; a second right
                    // press at 1.96 drops it there.
                    App.LadderClick(Ladder(Under), 0, 2.02, MouseButtons.Right);
                    App.LadderClick(Ladder(Under), 0, 1.96, MouseButtons.Right);
                });

                Ui.WaitUntil(() => Unmatched(Under).Select(Odds).SequenceEqual(new[] { 1.96 }), "the bet at the new price");
                var rest = Resting(OuLiverpool);
                Assert.Single(rest);
                Assert.Equal(1.96, rest[0].PriceSize.Price);
                // One resting order, at 1.96 and with its stake of 3: moved, not added.
                Assert.Equal(3, rest[0].SizeRemaining);
            }
            finally { CancelResting(OuLiverpool); }
        }

        [Fact]
        public void Job42_CancelBets_XOnARowAndAWholeSideOfTheLadder()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            try
            {
                Ui.Run(() =>
                {
                    SetLadderStake(Ladder(Over), 2);
                    App.LadderClick(Ladder(Over), 1, 1.85);
                    App.LadderClick(Ladder(Over), 3, 2.0);
                    // One lay at 1.85 and two backs, at 2.0 and 2.02, all resting.
                    App.LadderClick(Ladder(Over), 3, 2.02);
                });
                Ui.WaitUntil(() => Unmatched(Over).Count == 3, "three resting bets");

                // The row's X acts on the mouse press, so only Down is sent.
                Ui.Run(() => Mouse(App.Get<Button>(Unmatched(Over).Single(u => u.Side == Side.LAY), "btnClose"), MouseButtons.Left, "Down"));
                Ui.WaitUntil(() => Unmatched(Over).Count == 2 && Unmatched(Over).All(u => u.Side == Side.BACK), "the lay cancelled");

                // The ladder must know both backs before its header is pressed.
                Ui.WaitUntil(() => App.Get<List<UnmatchedBet>>(Ladder(Over), "uBets")?.Count(b => b.Side == Side.BACK) == 2, "the backs on the ladder");
                // Column 4 with price 0 is the header of the own-BACK column, which cancels every
                // back of this runner.
                Ui.Run(() => App.LadderClick(Ladder(Over), 4, 0));
                Ui.WaitUntil(() => Unmatched(Over).Count == 0, "the backs cancelled");
                // The exchange holds nothing on this market afterwards.
                Assert.Empty(Resting(OuLiverpool));
            }
            finally { CancelResting(OuLiverpool); }
        }

        [Fact]
        public void Job43_RedC_CancelsAllBetsOfTheShownMarketOnly()
        {
            Open(TennisBerg, PrikazMarketa.LadderVert);
            try
            {
                // A resting back on the tennis market, which the red C on the other market must
                // leave alone.
                Ui.Run(() => { SetLadderStake(Ladder(Okafor), 2); App.LadderClick(Ladder(Okafor), 3, 2.0); });
                Ui.WaitUntil(() => Unmatched(Okafor).Count == 1, "the resting back");
                Open(OuLiverpool, PrikazMarketa.LadderVert);
                Ui.Run(() =>
                {
                    SetLadderStake(Ladder(Under), 2);
                    SetLadderStake(Ladder(Over), 2);
                    App.LadderClick(Ladder(Under), 1, 1.9);
                    App.LadderClick(Ladder(Over), 3, 2.2);
                });
                Ui.WaitUntil(() => Unmatched(Under).Count == 1 && Unmatched(Over).Count == 1, "the resting bets");

                // The red C acts on the mouse press.
                Ui.Run(() => Mouse(App.Ctl<Button>("btnBetsCancelAll"), MouseButtons.Left, "Down"));

                Ui.WaitUntil(() => Unmatched(Under).Count == 0 && Unmatched(Over).Count == 0, "the bets gone");
                Assert.Empty(Resting(OuLiverpool));
                // The tennis bet is still resting: only the shown market was cleared.
                Assert.Single(Resting(TennisBerg));
            }
            finally
            {
                CancelResting(OuLiverpool);
                CancelResting(TennisBerg);
            }
        }

        [Fact]
        public void Job44_CancelAllEverywhere()
        {
            Open(TennisBerg, PrikazMarketa.LadderVert);
            try
            {
                Ui.Run(() => { SetLadderStake(Ladder(Okafor), 2); App.LadderClick(Ladder(Okafor), 3, 2.0); });
                Ui.WaitUntil(() => Unmatched(Okafor).Count == 1, "the resting back");
                Open(OuLiverpool, PrikazMarketa.LadderVert);
                Ui.Run(() => { SetLadderStake(Ladder(Under), 2); App.LadderClick(Ladder(Under), 1, 1.9); });
                Ui.WaitUntil(() => Unmatched(Under).Count == 1, "the resting bet");
                Assert.Single(Resting(TennisBerg));

                // UcCancelAll holds a single button; its click cancels on every market.
                Ui.Run(() => Click(App.Ctl<UcCancelAll>("ucCancelAlll").Controls.OfType<Button>().Single()));

                Ui.WaitUntil(() => Unmatched(Under).Count == 0, "the bet gone");
                // Both markets are checked at the exchange, not just the shown one.
                Ui.WaitUntil(() => Resting(OuLiverpool).Count == 0 && Resting(TennisBerg).Count == 0, "no bet left on either market");
            }
            finally
            {
                CancelResting(OuLiverpool);
                CancelResting(TennisBerg);
                // Cancel-all stays armed while bets are still counting down.
                UBetsInCDown.CancelAlll = false;
            }
        }

        [Fact]
        public void Job45_NetAndLms_ShowTheStakesAndFillTheStakeBox()
        {
            Open(OuRealMadrid, PrikazMarketa.Grid);
            var before = Ui.Run(() => Matched(Over).Select(m => m.BetId).ToList());
            var f = PlaceBetWindow(Over, Side.BACK);
            Ui.Run(() => { App.Get<TextBox>(f, "txtStake").Text = "3"; App.Get<Button>(f, "btnSubmit").PerformClick(); });
            Ui.WaitUntil(() => f.IsDisposed && Matched(Over).Any(m => !before.Contains(m.BetId)), "the back placed and matched");
            Ui.WaitUntil(() => LMS.HasValue(OuRealMadrid, new RunnerId(Over, 0)) && LMS.ValueToString(OuRealMadrid, new RunnerId(Over, 0)) == "3", "the last matched stake");

            f = PlaceBetWindow(Over, Side.BACK);
            try
            {
                var lms = Ui.Run(() => App.Get<Button>(f, "btnLMS"));
                var net = Ui.Run(() => App.Get<Button>(f, "btnNet"));
                Assert.Equal("3", Ui.Run(() => lms.Text));
                Assert.True(Ui.Run(() => lms.Enabled));
                double netStake = Ui.Run(() => Matched(Over).Sum(m => m.Side == Side.BACK ? m.Stake : -m.Stake));
                Ui.WaitUntil(() => net.Enabled && net.Text != "NET", "the net stake");
                Ui.Run(() =>
                {
                    Assert.Equal(Math.Abs(netStake), double.Parse(net.Text), 2);
                    lms.PerformClick();
                    Assert.Equal("3", App.Get<TextBox>(f, "txtStake").Text);
                    net.PerformClick();
                    Assert.Equal(net.Text, App.Get<TextBox>(f, "txtStake").Text);
                });
            }
            finally { Ui.Run(() => f.Close()); }
        }

        // ---- Rules of placing and managing bets that once failed ----------------------------------------------

        [Fact]
        public void BetRules_PresetsSideLabelCancelsKeysCountdownsLmsAndTheSameOrder()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            try
            {
                // The ladder's stake presets are the user's stakes.
                Ui.Run(() => Assert.Equal(UserSettings.Stakes, Enumerable.Range(0, 10).Select(i => App.Get<Button>(Ladder(Under), "btnStake" + i).Text)));
                Ui.Run(() => { SetLadderStake(Ladder(Under), 2); App.LadderClick(Ladder(Under), 1, 1.9); });
                Ui.WaitUntil(() => Unmatched(Under).Any(u => Odds(u) == 1.9), "the resting lay");
                Ui.Run(() => Assert.Equal("LAY", App.Get<Label>(Unmatched(Under).Single(), "lblBackLay").Text));

                // The same order read twice is one order: not new to the stop loss's last pass.
                var pass = new Classes.BettingTools.PoslednjaObrada();
                pass.Sacuvaj(Resting(OuLiverpool));
                Assert.False(pass.NoviOrder(Resting(OuLiverpool).Single()));

                // No successful linked report: nothing is cancelled.
                Ui.Run(() => UBetsInCDown.CancelIN(OuLiverpool, new List<PlaceInstructionReport>())).Wait();
                Assert.Single(Resting(OuLiverpool));

                // A pre-play change leaves no countdown entry behind.
                Ui.Run(() => { App.Get<UcOdds>(Unmatched(Under).Single(), "ucOdds").Value = 1.95; App.Get<Button>(Unmatched(Under).Single(), "btnSubmit").PerformClick(); });
                Ui.WaitUntil(() => Unmatched(Under).Any(u => Odds(u) == 1.95) && UBetsInCDown.Count == 0, "the moved bet and no countdown entry");

                // F1 does what the red C does.
                Ui.Run(() => typeof(FrmMain).GetMethod("FrmMain_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Main, new object[] { App.Main, new KeyEventArgs(Keys.F1) }));
                Ui.WaitUntil(() => Unmatched(Under).Count == 0 && Resting(OuLiverpool).Count == 0, "the bet cancelled by F1");

                // A runner's first matched stake lights the LMS buttons already open.
                bool lms = false;
                EventHandler lit = (o, e) => lms = true;
                Ui.Run(() =>
                {
                    LMS.HasValueChanged += lit;
                    LMS.SetValue(new List<MatchedBet> { new MatchedBet("1", "1.999999999", Under, 0, "Under 2.5 Goals", Side.BACK, 2, 2.0, DateTime.Now) });
                    LMS.HasValueChanged -= lit;
                });
                Assert.True(lms);

                // The place-bet window shows the user's stakes, and after an empty stake Enter submits again.
                Open(OuLiverpool, PrikazMarketa.Grid);
                var f = PlaceBetWindow(Under, Side.LAY);
                Ui.Run(() => Assert.Equal(UserSettings.Stakes, Enumerable.Range(1, 10).Select(i => App.Get<Button>(f, "btnStake" + i).Text)));
                Ui.Run(() => App.Get<TextBox>(f, "txtStake").Text = "");
                Ui.Post(() => App.Get<Button>(f, "btnSubmit").PerformClick());
                Ui.WaitUntil(() => Ui.CloseMessageBox() != null, "the missing stake's message");
                Ui.WaitUntil(() => !App.Get<bool>(f, "submitted"), "the window ready to submit again");
                Ui.Run(() => { App.Get<TextBox>(f, "txtStake").Text = "2"; App.Get<UcOdds>(f, "ucOdds1").Value = 1.5; App.Get<Button>(f, "btnSubmit").PerformClick(); });
                Ui.WaitUntil(() => f.IsDisposed && Resting(OuLiverpool).Count == 1, "the bet placed on Enter");

                // In play, the row under the ladder shows its odds and stake again once its countdown ends.
                Open(TennisInPlay, PrikazMarketa.LadderVert);
                Ui.Run(() => { SetLadderStake(Ladder(Hartley), 2); App.LadderClick(Ladder(Hartley), 1, 1.5); });
                Ui.WaitUntil(() => Ladder(Hartley).PnlUnmatched.Controls.OfType<UcUnmatchedSmall>().Any(r => r.UBet.Price == 1.5
                    && !r.IsInCDown && App.Get<UcOdds>(r, "ucOdds").Visible && App.Get<UcStake>(r, "ucStake").Visible), "the row's odds and stake");
            }
            finally
            {
                CancelResting(OuLiverpool);
                CancelResting(TennisInPlay);
            }
        }

        [Fact]
        public void CancelAllRules_LinkedBetsByTheirIdsAndNoBetSentAgain_EachMatchedPartHasItsRow()
        {
            Open(OuLiverpool, PrikazMarketa.LadderVert);
            // Read once, since later steps check its text.
            var status = Ui.Run(() => App.Ctl<ToolStripStatusLabel>("lblsStatus"));
            try
            {
                // The registry as a cancel all leaves it; a bet cancelled elsewhere leaves it too.
                Ui.Run(() => UFCs.TakeAll());
                Ui.Run(() => { SetLadderStake(Ladder(Under), 2); App.LadderClick(Ladder(Under), 1, 1.9); });
                Ui.WaitUntil(() => Unmatched(Under).Count == 1, "the resting lay");
                // Cancelled straight at the exchange, so the bet leaves the program without a
                // cancel of its own.
                CancelResting(OuLiverpool);
                Ui.WaitUntil(() => Unmatched(Under).Count == 0, "the lay gone");
                // Cleared so the check at the end sees only this test's status text.
                Ui.Run(() => status.Text = "");

                // Cancel all during the countdown of linked in-play bets: the placed bets are cancelled as they arrive, a
                // bet placed meanwhile on another market stays, and the bet cancelled before is not sent again.
                Open(TennisInPlay, PrikazMarketa.Grid);
                var f1 = PlaceBetWindow(Hartley, Side.LAY);
                var f2 = PlaceBetWindow(Costa, Side.BACK);
                Ui.Run(() =>
                {
                    // Linked in-play bets: a lay at 1.4 on Hartley and a back at 4.0 on Costa,
                    // both 2, sent by one Submit.
                    foreach (var (f, price) in new[] { (f1, 1.4), (f2, 4.0) })
                    {
                        App.Get<TextBox>(f, "txtStake").Text = "2";
                        App.Get<UcOdds>(f, "ucOdds1").Value = price;
                        App.Get<CheckBox>(f, "chkSimultaneousSubmit").Checked = true;
                    }
                    App.Get<Button>(f2, "btnSubmit").PerformClick();
                });
                // The bets are in their countdown when cancel all is clicked.
                Ui.WaitUntil(() => UBetsInCDown.Count > 0, "the bets in countdown");
                Ui.Run(() => Click(App.Ctl<UcCancelAll>("ucCancelAlll").Controls.OfType<Button>().Single()));
                // Placed directly at the exchange on the other market during the countdown. Its
                // bet id lets the check below find it still resting after the cancel all.
                string other = F.Data.BfDataSupplier.AsyncClient.PlaceOrders(OuLiverpool, new List<PlaceInstruction> { new PlaceInstruction { OrderType = OrderType.LIMIT,
                    SelectionId = Over, Side = Side.LAY, LimitOrder = new LimitOrder { Size = 2, Price = 1.85, PersistenceType = PersistenceType.LAPSE } } }).InstructionReports[0].BetId;
                Ui.WaitUntil(() => f1.IsDisposed && f2.IsDisposed, "the linked bets' answer");
                // Neither linked bet remains on the in-play market.
                Assert.DoesNotContain(Resting(TennisInPlay), o => o.PriceSize.Price == 1.4 || o.PriceSize.Price == 4.0);
                Assert.Contains(Resting(OuLiverpool), o => o.BetId == other);
                // No "Cancel all" text in the status bar, the text a cancel-all message would
                // carry.
                Assert.DoesNotContain("Cancel all", Ui.Run(() => status.Text));

                // A bet matched at two prices, shown by bet: each part keeps a row of its own.
                var levels = Ui.Run(() => F.Data.BfDataSupplier.GetCurrentMBook(TennisInPlay).Runners.First(r => r.SelectionId == Costa).ExchangePrices.AvailableToBack);
                // The stake is the first level's size plus 2. With 10 available at 2.1 and the
                // next level at 2.08, a stake of 12 takes 10 at 2.1 and the remaining 2 at 2.08.
                double stake = Math.Round(levels[0].Size + 2, 2);
                var before = Ui.Run(() => Matched(Costa).Select(m => m.BetId).ToList());
                var f3 = PlaceBetWindow(Costa, Side.BACK);
                // The limit is the second level's price, so the bet can match at both levels.
                Ui.Run(() => { App.Get<TextBox>(f3, "txtStake").Text = stake.ToString(); App.Get<UcOdds>(f3, "ucOdds1").Value = levels[1].Price; App.Get<Button>(f3, "btnSubmit").PerformClick(); });
                Ui.WaitUntil(() => Matched(Costa).Any(m => !before.Contains(m.BetId)), "the bet matched");
                Ui.Run(() =>
                {
                    var parts = Matched(Costa).Where(m => !before.Contains(m.BetId)).ToList();
                    // Two new rows, one per price, sorted ascending, whose stakes add up to the
                    // whole bet.
                    Assert.Equal(new[] { levels[1].Price, levels[0].Price }, parts.Select(m => m.Odds).OrderBy(p => p));
                    Assert.Equal(stake, parts.Sum(m => m.Stake), 2);
                });
            }
            finally
            {
                CancelResting(OuLiverpool);
                CancelResting(TennisInPlay);
                // Cancel all stays armed after its use during a countdown, so it is switched off
                // for later tests.
                UBetsInCDown.CancelAlll = false;
            }
        }
    }
}
