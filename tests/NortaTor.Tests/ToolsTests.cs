/*
 * Drives the program's betting tools and practice mode through its own forms, then checks the
 * outcome in trader1's orders at the exchange. A test logs in and opens a market with OpenMarket.
 * It brings a tool panel forward with Tool, which saves the left tab for LeaveTools, and sets the
 * panel's controls by name through Field. It then presses the ladder with ClickLadder and compares
 * what MyOrders lists, filtered by a customer-order-ref tag where one applies. Market moves come
 * from bets placed on a second session built by OtherTrader. Each test undoes its state in a
 * finally block; the practice test logs out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.F.PracticeMode;
using NortaTor.Forms;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>
    /// Jobs 46-51: the betting tools of the Tools tab (stop loss, drip feed, tick offset, chase, fill or kill) and
    /// practice mode. Account trader1; the tools on the Leopardstown 2m Hrd WIN market, which other tests leave alone
    /// (its matched bets stay there), a runner or two a test; practice mode on the Ascot 6f Mdn Stks (nothing goes to
    /// the exchange). Where a job waits for the market to move, another user of the exchange (trader2, with its own
    /// session) takes the price.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// Market ids used both to open the market in the program and to filter trader1's current
        /// orders at the exchange.
        /// </summary>
        const string Hurdle = "1.231000112", Maiden = "1.231000111";
        /// <summary>
        /// Endpoint given to every JsonRpcClient built here, for trader1's session and for
        /// OtherTrader's alike.
        /// </summary>
        const string Api = "https://api.betfair.com/exchange/betting";

        // ---- the program as the user drives it ------------------------------------------------------------------

        /// <summary>Opens the market in its tab as a click on its menu node does; waits for its ladders and first book.</summary>
        static RunnerDescription OpenMarket(string marketId, string runnerName)
        {
            // Fetches the catalogue first, then opens the market with it.
            Ui.Run(() => App.OpenMarket(BfDataSupplier.AsyncClient.GetMarketCatalogue(marketId)));
            // All three conditions are needed. Book and StopAhead read the current book, and
            // Ladder needs the vertical ladder controls to exist.
            Ui.WaitUntil(() => App.Main.MainMCat?.MarketId == marketId && App.Main.PnlLadder.Controls.OfType<UcLadderVertCtrl>().Any()
                && BfDataSupplier.GetCurrentMBook(marketId) != null, "the market's ladders");
            // First throws when no runner of the market has that name.
            return Ui.Run(() => App.Main.MainMCat.Runners.First(r => r.RunnerName == runnerName));
        }

        /// <summary>
        /// Matches a ladder by the text of its runner-name label; throws if no ladder carries that
        /// name.
        /// </summary>
        static UcLadderVertCtrl Ladder(string runnerName) => App.Main.PnlLadder.Controls.OfType<UcLadderVertCtrl>()
            .First(l => App.Get<ClickableLabel>(l, "lblRunnerName").Text == runnerName);

        /// <summary>A mouse press on the ladder's cell of that side and price, with the stake typed in the ladder's stake box.</summary>
        static void ClickLadder(RunnerDescription rd, Side side, double price, double stake, MouseButtons button = MouseButtons.Left) => Ui.Run(() =>
        {
            // The ladder is looked up again on every call, so the lookup follows the market
            // currently open.
            var ladder = Ladder(rd.RunnerName);
            // The stake is typed before the click, written in the current culture's number format.
            App.Get<TextBox>(ladder, "txtStake").Text = stake.ToString(CultureInfo.CurrentCulture);
            // LAY maps to column index 1; any other side maps to 3.
            App.LadderClick(ladder, side == Side.LAY ? 1 : 3, price, button);
        });

        /// <summary>
        /// Shared by Tool and LeaveTools. Each Tool call overwrites it, so a second Tool call
        /// before LeaveTools would record the Tools tab itself and the earlier tab would be lost.
        /// </summary>
        static TabPage leftTabBefore;

        /// <summary>The Tools tab in front (Ctrl+T), where the panels' buttons can be pressed.</summary>
        static T Tool<T>(Func<T> tool) where T : UcTool => Ui.Run(() =>
        {
            // Remembers the left tab before switching, so LeaveTools can put it back.
            var tc = App.Ctl<TabControl>("tcLeft");
            leftTabBefore = tc.SelectedTab;
            tc.SelectedTab = App.Ctl<TabPage>("tpLeftTools");
            // The panel is fetched only after the Tools tab is selected.
            return tool();
        });

        /// <summary>The left pane back on the tab it showed before (other tests look at the Bets tab's rows).</summary>
        static void LeaveTools() => Ui.Run(() => App.Ctl<TabControl>("tcLeft").SelectedTab = leftTabBefore);

        /// <summary>
        /// Reads a named control of a tool panel so its value can be set from the test.
        /// </summary>
        static T Field<T>(object o, string name) => App.Get<T>(o, name);

        /// <summary>The runner in the last book the data pump brought.</summary>
        static Runner Book(RunnerDescription rd) => Ui.Run(() =>
        {
            // The first out value is discarded; only the runner from the last book is returned.
            BfDataSupplier.GetCurrentMBookRun(App.Main.MainMCat.MarketId, rd.RunId, out _, out var r);
            return r;
        });

        /// <summary>The balance in the header; 0 while the label is still empty after the login.</summary>
        static double Wallet() => double.TryParse(Regex.Match(Ui.Run(() => App.Ctl<UcHideableLabel>("lblWalletUK").Text), @"\d+([.,]\d+)?").Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double w) ? w : 0;

        // ---- the exchange as the stand-in has it ------------------------------------------------------------------

        /// <summary>trader1's orders on the runner at the exchange (the session's own token, the program's JSON-RPC client).</summary>
        static List<CurrentOrderSummary> MyOrders(string marketId, RunnerDescription rd, string tag = null) =>
            new JsonRpcClient(Api, null, AppData.AppKey, AppData.SessionToken).listCurrentOrders(null, new HashSet<string> { marketId }).CurrentOrders
                .Where(o => o.RunId.Equals(rd.RunId) && (tag == null || CustOrdRef.SadrziOznaku(o.CustomerOrderRef, tag))).ToList();

        /// <summary>
        /// Sends no instructions for single bets, only the market id. Cleanup relies on this to
        /// clear what trader1 left resting on the market.
        /// </summary>
        static void CancelMine(string marketId) =>
            new JsonRpcClient(Api, null, AppData.AppKey, AppData.SessionToken).cancelOrders(marketId, new List<CancelInstruction>(), null);

        /// <summary>trader2's own session (a login POST to the identity host) and the program's JSON-RPC client on it.</summary>
        static JsonRpcClient OtherTrader()
        {
            // A separate login gives trader2 its own token, so its bets are not trader1's and do
            // not show up in MyOrders.
            var req = (HttpWebRequest)WebRequest.Create("https://identitysso.betfair.com/api/login");
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.Accept = "application/json";
            // Form-encoded body matching the ContentType set above.
            byte[] body = Encoding.UTF8.GetBytes("username=trader2&password=pass2");
            // The body has to be written to the request stream before GetResponse sends the
            // request.
            using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            // The token is read from the "token" property of the JSON reply; if that property is
            // missing, the cast yields null.
            using (var resp = req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream()))
                return new JsonRpcClient(Api, null, AppData.AppKey, (string)JObject.Parse(r.ReadToEnd())["token"]);
        }

        /// <summary>
        /// A single LIMIT instruction with LAPSE persistence for the runner's selection id. Tests
        /// check only that the report's Status is SUCCESS.
        /// </summary>
        static PlaceExecutionReport Place(JsonRpcClient c, string marketId, RunnerDescription rd, Side side, double price, double size) =>
            c.placeOrders(marketId, null, new List<PlaceInstruction> { new PlaceInstruction { OrderType = OrderType.LIMIT, SelectionId = rd.SelectionId,
                Side = side, LimitOrder = new LimitOrder { Price = price, Size = size, PersistenceType = PersistenceType.LAPSE } } });

        /// <summary>
        /// Where a stop goes that the last traded price has yet to reach: a lay stop fires at or above its price, a back
        /// stop at or below.
        /// </summary>
        static (Side, double) StopAhead(RunnerDescription rd)
        {
            // Reads the latest book, so the result follows the prices at the moment of the call.
            var r = Book(rd);
            // LastPriceTraded defaults to 0 when absent. Index 0 of both price lists is read, so
            // each side must offer at least one price.
            double ltp = r.LastPriceTraded ?? 0, lay = r.ExchangePrices.AvailableToLay[0].Price, back = r.ExchangePrices.AvailableToBack[0].Price;
            // For example, with best lay 3.0, best back 2.9 and last trade 2.9, the result is
            // (LAY, 3.0). With a last trade of 3.0 it is (BACK, 2.9), a price the trade is still
            // above.
            return ltp < lay ? (Side.LAY, lay) : (Side.BACK, back);
        }

        // ---- job 46: stop loss ----------------------------------------------------------------------------------------

        [Fact]
        public void StopLoss_RightClickOnLadder_PlacesTheStopBetWhenAnotherTradeReachesItsPrice()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Ferry Bridge");
            var (side, price) = StopAhead(rd);
            try
            {
                // A right press with stake 2 sets a stop, not a bet.
                ClickLadder(rd, side, price, 2, MouseButtons.Right);

                // The stop is found by market and runner id; its side, price and size must match
                // the press.
                var sl = Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId));
                Assert.Equal((side, price, 2.0), (sl.Side, sl.Price, sl.Size));
                // Both the main unmatched panel and the ladder's own unmatched panel must show
                // this very stop object.
                Ui.WaitUntil(() => App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedSL>().Any(u => u.StopLoss == sl)
                    && Ladder(rd.RunnerName).PnlUnmatched.Controls.OfType<UcUnmatchedSL_Ladder>().Any(u => u.StopLoss == sl), "the stop in the bet lists");
                // After a second, no tagged order exists yet. The stop waits for a trade at its
                // price.
                Thread.Sleep(1000);
                Assert.Empty(MyOrders(Hurdle, rd, StopLoss.COR_oznaka));

                // trader2 bets the same side, price and size 2. That is the trade meant to reach
                // the stop's price.
                Assert.Equal(ExecutionReportStatus.SUCCESS, Place(OtherTrader(), Hurdle, rd, side, price, 2).Status);

                Ui.WaitUntil(() => MyOrders(Hurdle, rd, StopLoss.COR_oznaka).Any(), "the stop bet");
                // Single requires exactly one tagged order, so the stop fired once.
                var bet = MyOrders(Hurdle, rd, StopLoss.COR_oznaka).Single();
                Assert.Equal((side, price, 2.0), (bet.Side, bet.PriceSize.Price, bet.PriceSize.Size));
                // Once fired, the stop is removed from the runner and from the bet list.
                Ui.WaitUntil(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId) == null
                    && !App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedSL>().Any(), "the stop to leave the bet lists");
            }
            finally
            {
                // Runs even after a failed assertion, so a stop that never fired does not carry
                // over into later tests.
                Ui.Run(() => StopLoss.RemoveForRunner(Hurdle, rd.RunId, null));
                CancelMine(Hurdle);
            }
        }

        /// <summary>
        /// Repeats the stop with the market hidden behind another tab.
        /// </summary>
        [Fact]
        public void StopLoss_FiresWhileAnotherTabIsShown()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Ferry Bridge");
            var (side, price) = StopAhead(rd);
            try
            {
                // Matched bets from earlier runs stay on this market. The new stop bet is told
                // apart by a BetId missing from this list.
                var before = MyOrders(Hurdle, rd, StopLoss.COR_oznaka).Select(o => o.BetId).ToList();
                ClickLadder(rd, side, price, 2, MouseButtons.Right);
                Assert.NotNull(Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId)));
                // Shows the home tab, so the market is no longer in front when the trade happens.
                Ui.Run(() => App.Ctl<TabControl>("tcMarkets").SelectedTab = App.Ctl<TabPage>("tpMarketHome"));

                Assert.Equal(ExecutionReportStatus.SUCCESS, Place(OtherTrader(), Hurdle, rd, side, price, 2).Status);

                Ui.WaitUntil(() => MyOrders(Hurdle, rd, StopLoss.COR_oznaka).Any(o => !before.Contains(o.BetId)), "the stop bet on the market behind");
                var bet = MyOrders(Hurdle, rd, StopLoss.COR_oznaka).Single(o => !before.Contains(o.BetId));
                Assert.Equal((side, price, 2.0), (bet.Side, bet.PriceSize.Price, bet.PriceSize.Size));
            }
            finally
            {
                Ui.Run(() => StopLoss.RemoveForRunner(Hurdle, rd.RunId, null));
                CancelMine(Hurdle);
                // Reopens the market so that later tests find it in front.
                OpenMarket(Hurdle, "Ferry Bridge");
            }
        }

        /// <summary>
        /// Checks the right-press toggle and that only the panel's selected runner gets a stop.
        /// </summary>
        [Fact]
        public void StopLoss_RightClickAgainOnTheSamePriceRemovesTheStop_AndOnlyTheToolsRunnerGetsOne()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Cedar Lane");
            var other = Ui.Run(() => App.Main.MainMCat.Runners.First(r => r.RunnerName == "River Dancer"));
            var sl = Tool(() => UcTool.UcToolStopLoss);
            // The best lay price, read before the panel is set up.
            double price = Book(rd).ExchangePrices.AvailableToLay[0].Price;
            try
            {
                // The stop-loss panel's selected runner becomes this one.
                Ui.Run(() => sl.SetSelectedRunner(rd.RunId));
                ClickLadder(rd, Side.LAY, price, 2, MouseButtons.Right);
                Assert.NotNull(Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId)));
                // A second right press at the same price takes the stop away again.
                ClickLadder(rd, Side.LAY, price, 2, MouseButtons.Right);
                Assert.Null(Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId)));

                // A right press on another runner with the panel set to rd leaves that runner
                // without a stop.
                ClickLadder(other, Side.LAY, Book(other).ExchangePrices.AvailableToLay[0].Price, 2, MouseButtons.Right);
                Assert.Null(Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, other.RunId)));
            }
            finally
            {
                Ui.Run(() =>
                {
                    StopLoss.RemoveForRunner(Hurdle, rd.RunId, null);
                    StopLoss.RemoveForRunner(Hurdle, other.RunId, null);
                    // Clears the selection so later tests start with no runner set.
                    sl.SetSelectedRunner(null);
                });
                LeaveTools();
            }
        }

        /// <summary>
        /// Checks the automatic stop the panel gives a new bet.
        /// </summary>
        [Fact]
        public void StopLossPanel_Auto_GivesANewBetItsStopTheOffsetAwayOnTheOtherSide()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Silent Moor");
            var sl = Tool(() => UcTool.UcToolStopLoss);
            try
            {
                Ui.Run(() =>
                {
                    sl.SetSelectedRunner(rd.RunId);
                    // Offset in ticks, 2 of them, with automatic stops on.
                    Field<RadioButton>(sl, "rbTicks").Checked = true;
                    Field<NumericUpDown>(sl, "num").Value = 2;
                    Field<CheckBox>(sl, "chkAuto").Checked = true;
                });
                // Setting these makes the panel report itself enabled.
                Assert.True(Ui.Run(() => sl.ToolEnabled));
                // The bet price comes from the best back through PomeriKvotuTicks with one tick
                // and flags (BACK, false).
                double price = Kvota.PomeriKvotuTicks(Book(rd).ExchangePrices.AvailableToBack[0].Price, 1, Side.BACK, false);
                // A left press, so a real back bet of stake 2 is placed.
                ClickLadder(rd, Side.BACK, price, 2);

                Ui.WaitUntil(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId) != null, "the automatic stop");
                var stop = Ui.Run(() => StopLoss.StopLossForRunner(Hurdle, rd.RunId));
                // The expected stop is a LAY of the same stake. Its price is two ticks from the
                // bet price by the same call and flags used to derive that price.
                Assert.Equal((Side.LAY, Kvota.PomeriKvotuTicks(price, 2, Side.BACK, false), 2.0), (stop.Side, stop.Price, stop.Size));
                Assert.True(stop.Types.Contains(ToolStopLossType.Auto));
                // The stop belongs to the bet. Single assumes that bet is trader1's only order on
                // this runner.
                Assert.Equal(MyOrders(Hurdle, rd).Single().BetId, stop.Order.BetId);
            }
            finally
            {
                Ui.Run(() =>
                {
                    // Cleanup turns the tool off through chkToolEnabled, not through chkAuto.
                    Field<CheckBox>(sl, "chkToolEnabled").Checked = false;
                    StopLoss.RemoveForRunner(Hurdle, rd.RunId, null);
                    sl.SetSelectedRunner(null);
                });
                CancelMine(Hurdle);
                LeaveTools();
            }
        }

        // ---- job 47: drip feed ----------------------------------------------------------------------------------------

        [Fact]
        public void DripFeed_Submit_PlacesTheStakeSliceBySliceEachAfterTheLastIsMatched()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Golden Furrow");
            var df = Tool(() => UcTool.UcToolDripFeed);
            // The price is taken before submitting, and every slice is expected at exactly this
            // price.
            double best = Book(rd).ExchangePrices.AvailableToBack[0].Price;
            try
            {
                Ui.Run(() =>
                {
                    df.SetSelectedRunner(rd.RunId);
                    Field<RadioButton>(df, "rbBack").Checked = true;
                    Field<RadioButton>(df, "rbPriceBestAvailable").Checked = true;
                    // A total of 6 in drips of 2 gives 6 / 2 = 3 slices, with 1 second between
                    // them.
                    Field<NumericUpDown>(df, "numStakeTotal").Value = 6;
                    Field<NumericUpDown>(df, "numStakeDrip").Value = 2;
                    Field<NumericUpDown>(df, "numSecsBetween").Value = 1;
                    Field<CheckBox>(df, "chkToolEnabled").Checked = true;
                    // Submit starts the feed once the panel is enabled.
                    Field<Button>(df, "btnSubmit").PerformClick();
                });
                Ui.WaitUntil(() => App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedDF>().Any(), "the drip feed in the bet list");

                // Waits for at least three tagged orders.
                Ui.WaitUntil(() => MyOrders(Hurdle, rd, DripFeed.COR_oznaka).Count >= 3, "three slices");
                // The extra 2.5 seconds leave time for a fourth slice to show up, which the count
                // below would catch.
                Thread.Sleep(2500);
                var slices = MyOrders(Hurdle, rd, DripFeed.COR_oznaka).OrderBy(o => o.PlacedDate).ToList();
                Assert.Equal(3, slices.Count);
                // Each slice is fully matched: size 2 and matched 2, backed at the recorded best
                // price.
                Assert.All(slices, o => Assert.Equal((Side.BACK, best, 2.0, 2.0), (o.Side, o.PriceSize.Price, o.PriceSize.Size, o.SizeMatched)));
                // Each slice waits for the last one's match, then the seconds between.
                Assert.All(slices.Skip(1).Zip(slices, (b, a) => (b.PlacedDate - a.PlacedDate).TotalSeconds), s => Assert.True(s >= 1, s + " s"));
                // After the last slice, the feed leaves the runner and the bet list.
                Ui.WaitUntil(() => !DripFeed.DripFeedsForRunner(Hurdle, rd.RunId).Any()
                    && !App.Ctl<Panel>("pnlUnmatched").Controls.OfType<UcUnmatchedDF>().Any(), "the drip feed to end");
            }
            finally
            {
                // Turns the tool off and removes any feed left if the test failed midway.
                Ui.Run(() => { Field<CheckBox>(df, "chkToolEnabled").Checked = false; DripFeed.RemoveForRunner(Hurdle, rd.RunId, null); });
                LeaveTools();
            }
        }

        // ---- job 48: tick offset --------------------------------------------------------------------------------------

        [Fact]
        public void TickOffset_BetMatchedByAnother_GetsTheOppositeBetTheOffsetAway()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Golden Furrow");
            var to = Tool(() => UcTool.UcToolTickOffset);
            try
            {
                // No hedge, 100 percent of the stake, and an offset of 2 ticks from the bet price.
                Ui.Run(() =>
                {
                    to.SetSelectedRunner(rd.RunId);
                    Field<CheckBox>(to, "chkHedge").Checked = false;
                    Field<NumericUpDown>(to, "numStakePerc").Value = 100;
                    Field<NumericUpDown>(to, "numFromBetPrice").Value = 2;
                    Field<RadioButton>(to, "rbTicks").Checked = true;
                    Field<CheckBox>(to, "chkToolEnabled").Checked = true;
                });
                // A lay at the best back price rests behind what the book offers there; trader2 then backs all of it.
                var level = Book(rd).ExchangePrices.AvailableToBack[0];
                // level keeps both price and size, so trader2's stake below can cover the whole
                // level.
                ClickLadder(rd, Side.LAY, level.Price, 2);
                // The lay must be resting before trader2 acts.
                Ui.WaitUntil(() => MyOrders(Hurdle, rd).Any(o => o.Status == OrderStatus.EXECUTABLE), "the lay to rest");
                Thread.Sleep(600);
                // The "TO" tag matches the tool's bets; none may exist while the lay is unmatched.
                Assert.Empty(MyOrders(Hurdle, rd, "TO"));

                // trader2 backs the level's size plus trader1's 2, rounded to two decimals. For
                // example, 15.37 offered becomes 17.37.
                Assert.Equal(ExecutionReportStatus.SUCCESS, Place(OtherTrader(), Hurdle, rd, Side.BACK, level.Price, Math.Round(level.Size + 2, 2)).Status);

                Ui.WaitUntil(() => MyOrders(Hurdle, rd, "TO").Any(), "the tick offset bet");
                var bet = MyOrders(Hurdle, rd, "TO").Single();
                // The expected BACK is at PomeriKvotuTicks(level.Price, 2, LAY, true), with stake
                // 2, which is 100 percent of the lay.
                Assert.Equal((Side.BACK, Kvota.PomeriKvotuTicks(level.Price, 2, Side.LAY, true), 2.0), (bet.Side, bet.PriceSize.Price, bet.PriceSize.Size));
                // The tool's own resting bet gets no tick offset of its own.
                Thread.Sleep(1500);
                // Still resting after 1.5 seconds, so nothing acted on the tool's own bet.
                Assert.Equal(OrderStatus.EXECUTABLE, MyOrders(Hurdle, rd, "TO").Single().Status);
                // The bet is not among the market's tick offsets either.
                Ui.Run(() => Assert.DoesNotContain(TickOffset.TickOffsetsForMarket(Hurdle), t => t.Order.BetId == bet.BetId));
            }
            finally
            {
                Ui.Run(() => { Field<CheckBox>(to, "chkToolEnabled").Checked = false; to.SetSelectedRunner(null); });
                CancelMine(Hurdle);
                LeaveTools();
            }
        }

        // ---- job 49: chase --------------------------------------------------------------------------------------------

        [Fact]
        public void Chase_UnmatchedBet_IsMovedStepByStepTowardTheMarket()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "River Dancer");
            var ch = Tool(() => UcTool.UcToolChase);
            try
            {
                Ui.Run(() =>
                {
                    ch.SetSelectedRunner(rd.RunId);
                    // The bet moves 1 tick per step, a second apart, with at most 2 ticks in all.
                    Field<NumericUpDown>(ch, "numTicksToMove").Value = 1;
                    Field<NumericUpDown>(ch, "numSecsBetweenMove").Value = 1;
                    Field<NumericUpDown>(ch, "numTotalTicksToMove").Value = 2;
                    Field<CheckBox>(ch, "chkToolEnabled").Checked = true;
                });
                // The start price is four ticks from best back via PomeriKvotuTicks with flags
                // (BACK, false).
                double price = Kvota.PomeriKvotuTicks(Book(rd).ExchangePrices.AvailableToBack[0].Price, 4, Side.BACK, false);
                ClickLadder(rd, Side.BACK, price, 2);

                // The end price is two ticks from the start with flags (BACK, true), the total the
                // panel allows.
                double end = Kvota.PomeriKvotuTicks(price, 2, Side.BACK, true);
                Ui.WaitUntil(() => MyOrders(Hurdle, rd).Any(o => o.PriceSize.Price == end), "the bet two ticks nearer", 20);
                // Two ticks in all: it stays there.
                Thread.Sleep(2500);
                var bet = MyOrders(Hurdle, rd).Single();
                // Still a single BACK at the end price, with all 2 of its stake unmatched and
                // resting.
                Assert.Equal((Side.BACK, end, 2.0, OrderStatus.EXECUTABLE), (bet.Side, bet.PriceSize.Price, bet.SizeRemaining, bet.Status));
            }
            finally
            {
                Ui.Run(() => { Field<CheckBox>(ch, "chkToolEnabled").Checked = false; ch.SetSelectedRunner(null); });
                CancelMine(Hurdle);
                LeaveTools();
            }
        }

        // ---- job 50: fill or kill -------------------------------------------------------------------------------------

        [Fact]
        public void FillOrKill_UnmatchedBet_IsCancelledAfterItsSeconds()
        {
            App.EnsureLoggedIn();
            var rd = OpenMarket(Hurdle, "Kestrel Ridge");
            var fok = Tool(() => UcTool.UcToolFillOrKill);
            try
            {
                Ui.Run(() =>
                {
                    fok.SetSelectedRunner(rd.RunId);
                    // Unmatched bets get 2 seconds before cancellation.
                    Field<NumericUpDown>(fok, "numSecsToCancel").Value = 2;
                    Field<CheckBox>(fok, "chkToolEnabled").Checked = true;
                });
                // Three ticks from best back, so the bet rests unmatched.
                double price = Kvota.PomeriKvotuTicks(Book(rd).ExchangePrices.AvailableToBack[0].Price, 3, Side.BACK, false);
                ClickLadder(rd, Side.BACK, price, 2);
                // The watch starts after the press, so it can only undercount the bet's life; an
                // elapsed time of 2 seconds or more rules out an early cancel.
                var sw = Stopwatch.StartNew();

                Ui.WaitUntil(() => MyOrders(Hurdle, rd).Any(o => o.Status == OrderStatus.EXECUTABLE), "the bet");
                // A bet cancelled whole, never matched, leaves the current orders.
                Ui.WaitUntil(() => !MyOrders(Hurdle, rd).Any(), "the bet to be cancelled", 15);
                // The cancel came no sooner than the configured 2 seconds.
                Assert.True(sw.Elapsed.TotalSeconds >= 2, sw.Elapsed.ToString());
            }
            finally
            {
                Ui.Run(() => { Field<CheckBox>(fok, "chkToolEnabled").Checked = false; fok.SetSelectedRunner(null); });
                CancelMine(Hurdle);
                LeaveTools();
            }
        }

        // ---- job 51: practice mode ------------------------------------------------------------------------------------

        [Fact]
        public void PracticeMode_BetIsMatchedAgainstLivePricesAndChangesThePracticeBalance()
        {
            // Logs in for practice mode instead of real trading.
            App.EnsureLoggedIn(practice: true);
            try
            {
                // The practice-mode label is visible.
                Assert.True(Ui.Run(() => App.Ctl<Label>("lblPracticeMode").Visible));
                var rd = OpenMarket(Maiden, "Wild Thyme");
                // Wallet returns 0 while the label is empty, so the wait ensures a real balance
                // before it is recorded.
                Ui.WaitUntil(() => Wallet() > 0, "the practice balance");
                double before = Wallet();
                double best = Book(rd).ExchangePrices.AvailableToBack[0].Price;

                // A back of stake 10 at the best back price.
                ClickLadder(rd, Side.BACK, best, 10);

                // The bet is looked for in PracticeOrders, not among exchange orders.
                Ui.WaitUntil(() => PracticeOrders.Orders.Any(o => o.RunId.Equals(rd.RunId) && o.Status == OrderStatus.EXECUTION_COMPLETE), "the practice bet matched");
                var bet = Ui.Run(() => PracticeOrders.Orders.Single(o => o.RunId.Equals(rd.RunId)));
                // Its BetId is recognised as a practice-mode order.
                Assert.True(PracticeOrders.IsPracticeModeOrder(bet.BetId));
                // Matched whole, at the best back price read before the press.
                Assert.Equal((Side.BACK, best, 10.0), (bet.Side, bet.AveragePriceMatched, bet.SizeMatched));
                // The stake is at risk in the simulated wallet; nothing went to the exchange.
                Ui.WaitUntil(() => Wallet() == before - 10, "the practice balance less the stake");
                // trader1 has no orders on this market at the exchange.
                Assert.Empty(MyOrders(Maiden, rd));
            }
            finally
            {
                // Logs out even after a failed assertion, so the practice session ends.
                App.LogOut();
            }
        }
    }
}
