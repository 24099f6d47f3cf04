/*
 * Runs xUnit facts against the price ladder helpers in Kvota and LadderGraphicsHoriz, the order
 * reference counters in CustOrdRef, and the JSON reading and writing done by JsonConvert. The
 * facts call JsonConvert through reflection: Import and Serialize close its generic methods over
 * the wanted type, and Import unwraps invocation errors so that facts can assert on the exception
 * the reader itself throws. CustOrdRef keeps its counts between calls, so the reference facts use
 * a fresh random tag or read the current OrdCount instead of expecting fixed numbers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NortaTor.Classes;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;
using NortaTor.F.COR;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the price ladder (Kvota), the order references (CustOrdRef) and the exchange's
    /// JSON replies read into the data types (JsonConvert).
    /// </summary>
    public class RulesTests
    {
        // The program's folder is put where App puts it before a rule first reads it, whichever class runs first.
        static RulesTests() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(App).TypeHandle);

        #region Price ladder

        /// <summary>
        /// Checks both ends of the ladder, its length and the tick size on either side of each band
        /// edge.
        /// </summary>
        [Fact]
        public void Ladder_HasTheExchangesTickSteps()
        {
            Assert.Equal(1.01, Kvota.KvotaIndeksa(Kvota.MinIndex));
            Assert.Equal(1000, Kvota.KvotaIndeksa(Kvota.MaxIndex));
            // 100 + 50 + 20 + 20 + 20 + 20 + 10 + 10 + 10 + 90 prices.
            Assert.Equal(349, Kvota.MaxIndex);
            // Each band edge takes the larger tick of the band above it.
            var edges = new[] { (1.99, 2.0, 2.02), (2.98, 3.0, 3.05), (3.95, 4.0, 4.1), (5.9, 6.0, 6.2), (9.8, 10.0, 10.5),
                                (19.5, 20.0, 21.0), (29.0, 30.0, 32.0), (48.0, 50.0, 55.0), (95.0, 100.0, 110.0), (980.0, 990.0, 1000.0) };
            // The index is found from the edge price, so IndeksKvote must land exactly on the edge
            // before its neighbours are read. For example, 2.0 sits between 1.99, a tick of 0.01,
            // and 2.02, a tick of 0.02.
            foreach (var (below, edge, above) in edges)
            {
                int i = Kvota.IndeksKvote(edge);
                Assert.Equal(below, Kvota.KvotaIndeksa(i - 1));
                Assert.Equal(above, Kvota.KvotaIndeksa(i + 1));
            }
            // A price with a fraction is written with two decimals and a whole price with none,
            // while zero and null give no digits at all.
            Assert.Equal("1.50", Kvota.ToString(1.5));
            Assert.Equal("", Kvota.ToString(0));
            Assert.Equal("", Kvota.ToString(null));
            Assert.Equal("25", Kvota.ToString(25));
        }

        /// <summary>
        /// Hit testing on the horizontal ladder, using a panel sized from the cell width and height
        /// that LadderGraphicsHoriz itself exposes.
        /// </summary>
        [Fact]
        public void HorizontalLadder_TheTotalsColumnPlacesNoBetAndCancelsTheWholeSide()
        {
            // Ten whole cells and part of another: columns 0-8 hold prices, column 9 the totals.
            int s = LadderGraphicsHoriz.sirinaCjelije, h = LadderGraphicsHoriz.visinaCjelije;
            // The width is 2 + 10·s + (s − 1) pixels, so the last cell is one pixel short of
            // whole.
            using (var ctrl = new System.Windows.Forms.Panel { ClientSize = new System.Drawing.Size(2 + 10 * s + s - 1, 5 * h) })
            {
                // x = 8·s + 1 falls inside column 8 and y = h + 1 inside the second row, so the
                // click is accepted and the second out value reports 8.
                Assert.True(LadderGraphicsHoriz.KlikNaPlaceBet(new System.Drawing.Point(8 * s + 1, h + 1), out _, out int red, ctrl));
                Assert.Equal(8, red);
                // The same row in column 9 places nothing, and a click in the first row of that
                // column cancels the whole lay side under Rotation0.
                Assert.False(LadderGraphicsHoriz.KlikNaPlaceBet(new System.Drawing.Point(9 * s + 1, h + 1), out _, out _, ctrl));
                Assert.Equal(ClickOnCancelResult.WholeSideLay,
                    LadderGraphicsHoriz.KlikNaCancelBet(new System.Drawing.Point(9 * s + 1, 1), out _, out _, LadderRotation.Rotation0, ctrl));
            }
        }

        [Fact]
        public void Ladder_IndexAndPriceRoundTripAndClampOutsideTheLadder()
        {
            // Over the whole ladder, each index gives a price that maps back to the same index and
            // passes ValidacijaKvote, so the two lookups are exact inverses.
            for (int i = Kvota.MinIndex; i <= Kvota.MaxIndex; i++)
            {
                Assert.Equal(i, Kvota.IndeksKvote(Kvota.KvotaIndeksa(i)));
                Assert.True(Kvota.ValidacijaKvote(Kvota.KvotaIndeksa(i)));
            }
            // The one-argument form clamps an out-of-range index to MinKvota or MaxKvota, while
            // the overload with an out flag returns -1 and sets the flag false.
            Assert.Equal(Kvota.MinKvota, Kvota.KvotaIndeksa(-1));
            Assert.Equal(Kvota.MaxKvota, Kvota.KvotaIndeksa(Kvota.MaxIndex + 1));
            Assert.Equal(-1, Kvota.KvotaIndeksa(Kvota.MaxIndex + 1, out bool ok));
            Assert.False(ok);
            // Prices outside the range clamp to index 0 or to MaxIndex, unlike 2.01 below, which
            // lies in range but yields -1.
            Assert.Equal(0, Kvota.IndeksKvote(0.5));
            Assert.Equal(Kvota.MaxIndex, Kvota.IndeksKvote(1500));
            // Inside the range but off the ladder.
            Assert.Equal(-1, Kvota.IndeksKvote(2.01));
            // TryParse accepts only text that is a ladder price, so an off-ladder price and
            // non-numeric text both give 0.
            Assert.Equal(2.02, Kvota.TryParse((2.02).ToString()));
            Assert.Equal(0, Kvota.TryParse((2.01).ToString()));
            Assert.Equal(0, Kvota.TryParse("abc"));
        }

        [Fact]
        public void Ladder_MovesByTicksTowardsTheBetterOrWorsePriceOfTheSide()
        {
            // A better price is lower for a back and higher for a lay.
            Assert.Equal(1.98, Kvota.PomeriKvotuTicks(2.0, 2, Side.BACK, true));
            // Two ticks from 2.0 go down by 0.01 each to 1.98 or up by 0.02 each to 2.04, and the
            // side together with the flag picks the direction.
            Assert.Equal(2.04, Kvota.PomeriKvotuTicks(2.0, 2, Side.BACK, false));
            Assert.Equal(2.04, Kvota.PomeriKvotuTicks(2.0, 2, Side.LAY, true));
            Assert.Equal(1.98, Kvota.PomeriKvotuTicks(2.0, 2, Side.LAY, false));
            // Eleven ticks up from 3.95 cross a band edge: one tick of 0.05 reaches 4.0, then ten
            // ticks of 0.1 reach 5.0.
            Assert.Equal(5.0, Kvota.PomeriKvotuTicks(3.95, 11, Side.LAY, true));
            // Overshooting an end stops there.
            Assert.Equal(Kvota.MinKvota, Kvota.PomeriKvotuTicks(1.03, 5, Side.BACK, true));
            Assert.Equal(Kvota.MaxKvota, Kvota.PomeriKvotuTicks(980, 5, Side.LAY, true));
            // With the Ticks offset, PomeriKvotu moves by whole ticks, so one tick up from 3.0
            // gives 3.05.
            Assert.Equal(3.05, Kvota.PomeriKvotu(3.0, 1, ToolStopLossStakeOffset.Ticks, Side.LAY, true));
            // A percentage lands on the nearest price; one too small to leave the price still moves a tick.
            Assert.Equal(2.2, Kvota.PomeriKvotu(2.0, 10, ToolStopLossStakeOffset.PricePct, Side.LAY, true));
            // With 10% of 2.0, adding 0.2 gives 2.2, which is a ladder price. With 1% of 10, the
            // move of 0.1 is smaller than the 0.2 tick down to 9.8, yet the price still steps one
            // tick to 9.8.
            Assert.Equal(9.8, Kvota.PomeriKvotu(10, 1, ToolStopLossStakeOffset.PricePct, Side.BACK, true));
            // HiddenPrice holds for 1000 on a back and 1.01 on a lay, but not for 1000 on a lay.
            Assert.True(Kvota.HiddenPrice(1000, Side.BACK) && Kvota.HiddenPrice(1.01, Side.LAY) && !Kvota.HiddenPrice(1000, Side.LAY));
        }

        [Fact]
        public void Ladder_RoundsToTheNearestValidPrice()
        {
            // A ladder price comes back unchanged, and off-ladder prices snap to the closer
            // neighbour. For example, 2.013 lies 0.007 from 2.02, 4.04 lies closer to 4.0 than to
            // 4.1, and 12.3 lies 0.2 from 12.5 against 0.3 from 12.0.
            Assert.Equal(2.02, Kvota.IspravkaKvote(2.02));
            Assert.Equal(2.02, Kvota.IspravkaKvote(2.013));
            Assert.Equal(4.0, Kvota.IspravkaKvote(4.04));
            Assert.Equal(4.1, Kvota.IspravkaKvote(4.06));
            Assert.Equal(12.5, Kvota.IspravkaKvote(12.3));
            // Prices beyond either end snap to that end.
            Assert.Equal(Kvota.MinKvota, Kvota.IspravkaKvote(0.9));
            Assert.Equal(Kvota.MaxKvota, Kvota.IspravkaKvote(1200));
            Assert.Equal(4.1, Kvota.NajblizaKvota(4.06));
            Assert.Equal(12.5, Kvota.NajblizaKvota(12.3));
            Assert.Equal(Kvota.MaxKvota, Kvota.NajblizaKvota(1200));
            // Half way between two prices: IspravkaKvote takes the lower, NajblizaKvota the higher.
            Assert.Equal(4.0, Kvota.IspravkaKvote(4.05));
            Assert.Equal(4.1, Kvota.NajblizaKvota(4.05));
        }

        #endregion

        #region Order references

        /// <summary>
        /// Covers how references are counted per tag and how items are added to a reference string.
        /// </summary>
        [Fact]
        public void OrderReferences_CountPerTagAndAddItemsOnce()
        {
            // A random tag that no other fact uses starts its count at 0.
            string tag = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // IzracunajNovuStavku only previews the next item, because the following
            // GenerisiStavku still returns :0. Each GenerisiStavku call then advances the count,
            // so after two calls the next counter is 2.
            Assert.Equal(tag + ":0", CustOrdRef.IzracunajNovuStavku(tag));
            Assert.Equal(tag + ":0", CustOrdRef.GenerisiStavku(tag));
            Assert.Equal(tag + ":1", CustOrdRef.GenerisiStavku(tag));
            Assert.Equal(2, CustOrdRef.IzracunajNoviBrojac(tag));
            // A finished item is returned as it is and moves no counter.
            Assert.Equal("SML:7", CustOrdRef.GenerisiStavku("SML:7"));

            // With null, only the new item is returned; with another reference, the item is
            // appended after a semicolon. When the reference already holds the tag it comes back
            // unchanged and spends no number: :3 is taken at 137, none at 138, :4 at 140 and none
            // at 141.
            Assert.Equal(tag + ":2", CustOrdRef.DodajStavku((string)null, tag));
            Assert.Equal("ORD:5;" + tag + ":3", CustOrdRef.DodajStavku("ORD:5", tag));
            Assert.Equal("ORD:5;" + tag + ":3", CustOrdRef.DodajStavku("ORD:5;" + tag + ":3", tag));
            var inst = new PlaceInstruction { CustomerOrderRef = "ORD:5" };
            CustOrdRef.DodajStavku(inst, tag);
            CustOrdRef.DodajStavku(inst, tag);
            Assert.Equal("ORD:5;" + tag + ":4", inst.CustomerOrderRef);
        }

        [Fact]
        public void OrderReferences_ReadTheNumberOfATag()
        {
            // Tags must match exactly, so ORDX:1 is passed over in favour of ORD:7.
            Assert.Equal("ORD:7", CustOrdRef.UzmiStavku("ORDX:1;ORD:7", "ORD"));
            // Without a tag, UzmiCORN reads the number of the ORD item.
            Assert.Equal(7, CustOrdRef.UzmiCORN("ORDX:1;ORD:7"));
            Assert.Equal(3, "SL:3;ORD:7".UzmiCORN("SL"));
            // A missing tag or a null reference gives -1.
            Assert.Equal(-1, CustOrdRef.UzmiCORN("SML:2", "ORD"));
            Assert.Equal(-1, CustOrdRef.UzmiCORN(null));
            // SadrziOznaku matches whole tags only, so SL is not found in SLX:3.
            Assert.True("SL:3;ORD:7".SadrziOznaku("SL"));
            Assert.False("SLX:3".SadrziOznaku("SL"));
            // EqualCORs compares only the ORD numbers: differing SML items still compare equal,
            // and two references without any ORD item are unequal even when identical.
            Assert.True(CustOrdRef.EqualCORs("SML:5;ORD:11", "SML:10;ORD:11"));
            Assert.False(CustOrdRef.EqualCORs("SML:5;ORD:11", "SML:5;ORD:12"));
            Assert.False(CustOrdRef.EqualCORs("SML:5", "SML:5"));
            // A number seen from outside above the counter raises it, so it is never handed out again.
            int above = CustOrdRef.OrdCount + 50;
            // For example, with OrdCount at 10, reading ORD:60 returns 60 and raises the counter,
            // so the next generated item is ORD:61.
            Assert.Equal(above, CustOrdRef.UzmiCORN("ORD:" + above));
            Assert.Equal("ORD:" + (above + 1), CustOrdRef.GenerisiStavku());
        }

        #endregion

        #region JSON replies

        /// <summary>
        /// Looked up by its full name in the assembly that holds Kvota, so the facts reach it only
        /// through reflection.
        /// </summary>
        static readonly Type jsonConvert = typeof(Kvota).Assembly.GetType("NortaTor.Classes.Json.JsonConvert");

        static JsonResponse<T> Import<T>(string text)
        {
            try
            {
                // Closes Import over T, hands it a StringReader over the text and casts the reply
                // to JsonResponse<T>.
                return (JsonResponse<T>)jsonConvert.GetMethod("Import").MakeGenericMethod(typeof(T)).Invoke(null, new object[] { new StringReader(text) });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever the method throws in TargetInvocationException, so
                // rethrowing the inner exception lets Assert.Throws see APINGException or
                // BS_Exception directly.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Closes Serialize over T in the same way and returns the JSON text it writes.
        /// </summary>
        static string Serialize<T>(T value) =>
            (string)jsonConvert.GetMethod("Serialize").MakeGenericMethod(typeof(T)).Invoke(null, new object[] { value });

        /// <summary>
        /// A reply holding one market: an active runner with prices, traded volume, one
        /// part-matched lay order and its match, and a removed runner with empty price lists and no
        /// last traded price.
        /// </summary>
        const string MarketBookReply = @"{""jsonrpc"":""2.0"",""result"":[{""marketId"":""1.114101556"",""isMarketDataDelayed"":false,
""status"":""SUSPENDED"",""betDelay"":5,""bspReconciled"":false,""complete"":true,""inplay"":true,""numberOfWinners"":1,
""numberOfRunners"":2,""numberOfActiveRunners"":2,""lastMatchTime"":""2024-03-02T15:04:05.123Z"",""totalMatched"":1534.62,
""totalAvailable"":21540.39,""crossMatching"":true,""runnersVoidable"":false,""version"":754235574,""runners"":[
{""selectionId"":47972,""handicap"":0.0,""status"":""ACTIVE"",""lastPriceTraded"":1.9,""totalMatched"":1200.5,
""ex"":{""availableToBack"":[{""price"":1.9,""size"":30.62},{""price"":1.89,""size"":126.18}],
""availableToLay"":[{""price"":1.91,""size"":283.16}],""tradedVolume"":[{""price"":1.9,""size"":1125.68}]},
""orders"":[{""betId"":""31645233727"",""orderType"":""LIMIT"",""status"":""EXECUTABLE"",""persistenceType"":""LAPSE"",
""side"":""LAY"",""price"":1.85,""size"":4.0,""bspLiability"":0.0,""placedDate"":""2024-03-02T15:00:09.000Z"",
""avgPriceMatched"":1.85,""sizeMatched"":1.5,""sizeRemaining"":2.5,""sizeLapsed"":0.0,""sizeCancelled"":0.0,""sizeVoided"":0.0,
""customerOrderRef"":""ORD:12""}],
""matches"":[{""betId"":""31645233727"",""matchId"":""1"",""side"":""LAY"",""price"":1.85,""size"":1.5,""matchDate"":""2024-03-02T15:01:00.000Z""}]},
{""selectionId"":47973,""handicap"":0.0,""status"":""REMOVED"",""totalMatched"":334.12,
""ex"":{""availableToBack"":[],""availableToLay"":[],""tradedVolume"":[]}}]}],""id"":1}";

        [Fact]
        public void Json_AMarketBookReplyIsReadIntoTheTypesAndWrittenBack()
        {
            // Single also asserts that the reply's result list holds exactly one market.
            var mb = Import<System.Collections.Generic.List<MarketBook>>(MarketBookReply).Result.Single();

            Assert.Equal("1.114101556", mb.MarketId);
            Assert.Equal(MarketStatus.SUSPENDED, mb.Status);
            Assert.True(mb.IsInplay);
            Assert.Equal(5, mb.BetDelay);
            Assert.Equal(1534.62, mb.TotalMatched);
            // Times are compared after ToUniversalTime, so the check holds whatever DateTimeKind
            // the reader assigns.
            Assert.Equal(new DateTime(2024, 3, 2, 15, 4, 5, 123, DateTimeKind.Utc), mb.LastMatchTime.Value.ToUniversalTime());
            var r = mb.Runners[0];
            // RunnerId is built from selectionId and handicap.
            Assert.Equal(new RunnerId(47972, 0), r.RunId);
            Assert.Equal(1.9, r.LastPriceTraded);
            Assert.Equal(new PriceSize(1.89, 126.18), r.ExchangePrices.AvailableToBack[1]);
            // BestLay gives the top entry of availableToLay, here its only one.
            Assert.Equal(1.91, Kvota.BestLay(r));
            Assert.Equal(new PriceSize(1.9, 1125.68), r.ExchangePrices.TradedVolume.Single());
            var o = r.Orders.Single();
            // Comparing tuples checks the order's fields in one assertion; SizeRemaining is
            // nullable and is read through Value.
            Assert.Equal(("31645233727", OrderStatus.EXECUTABLE, Side.LAY, 1.85, 4.0, 2.5, "ORD:12"),
                         (o.BetId, o.Status, o.Side, o.Price, o.Size, o.SizeRemaining.Value, o.CustomerOrderRef));
            Assert.Equal(new DateTime(2024, 3, 2, 15, 1, 0, DateTimeKind.Utc), r.Matches.Single().MatchDate.ToUniversalTime());
            Assert.Equal(RunnerStatus.REMOVED, mb.Runners[1].Status);
            Assert.Null(mb.Runners[1].LastPriceTraded);
            // A runner with no back prices gives null rather than a price.
            Assert.Null(Kvota.BestPriceNull(mb.Runners[1], Side.BACK));

            // Written back, the names are the exchange's and the values the same.
            var back = JObject.Parse(Serialize(mb));
            // Enums are written as their names.
            Assert.Equal("SUSPENDED", (string)back["status"]);
            Assert.Equal("LAY", (string)back["runners"][0]["orders"][0]["side"]);
            Assert.Equal(126.18, (double)back["runners"][0]["ex"]["availableToBack"][1]["size"]);
            // The written market is wrapped in a new reply envelope and read again, so a read,
            // write and read cycle must keep the price lists and the last match time.
            var again = Import<System.Collections.Generic.List<MarketBook>>("{\"jsonrpc\":\"2.0\",\"result\":[" + back + "],\"id\":1}").Result.Single();
            // The lists compare element by element, which relies on PriceSize equality, as at 214.
            Assert.Equal(mb.Runners[0].ExchangePrices.AvailableToBack, again.Runners[0].ExchangePrices.AvailableToBack);
            Assert.Equal(mb.LastMatchTime.Value.ToUniversalTime(), again.LastMatchTime.Value.ToUniversalTime());
        }

        [Fact]
        public void Json_PlaceOrdersRepliesAreReadWithTheirCodes()
        {
            // A successful place reply with one instruction report.
            var ok = Import<PlaceExecutionReport>(@"{""jsonrpc"":""2.0"",""result"":{""customerRef"":""c1"",""status"":""SUCCESS"",
""marketId"":""1.231000101"",""instructionReports"":[{""status"":""SUCCESS"",""instruction"":{""selectionId"":1096,""handicap"":0.0,
""limitOrder"":{""size"":2.0,""price"":3.5,""persistenceType"":""LAPSE""},""orderType"":""LIMIT"",""side"":""BACK"",""customerOrderRef"":""ORD:3""},
""betId"":""228302937743"",""placedDate"":""2024-03-02T15:00:09.000Z"",""averagePriceMatched"":0.0,""sizeMatched"":0.0,
""orderStatus"":""EXECUTABLE""}]},""id"":1}").Result;
            // RepOK holds for a SUCCESS reply.
            Assert.True(Utils.RepOK(ok));
            var ir = ok.InstructionReports.Single();
            // The instruction report carries no errorCode in the text, yet it reads as
            // InstructionReportErrorCode.OK.
            Assert.Equal(InstructionReportErrorCode.OK, ir.ErrorCode);
            Assert.Equal("228302937743", ir.BetId);
            Assert.Equal((1096L, Side.BACK, 3.5, 2.0, "ORD:3"),
                         (ir.Instruction.SelectionId, ir.Instruction.Side, ir.Instruction.LimitOrder.Price, ir.Instruction.LimitOrder.Size, ir.Instruction.CustomerOrderRef));

            // A failed reply carrying error codes at both the report level and the instruction
            // level.
            var failed = Import<PlaceExecutionReport>(@"{""jsonrpc"":""2.0"",""result"":{""status"":""FAILURE"",""errorCode"":""BET_ACTION_ERROR"",
""marketId"":""1.231000101"",""instructionReports"":[{""status"":""FAILURE"",""errorCode"":""INVALID_BET_SIZE"",
""instruction"":{""selectionId"":1096,""limitOrder"":{""size"":0.5,""price"":3.5,""persistenceType"":""LAPSE""},""orderType"":""LIMIT"",""side"":""LAY""}}]},""id"":1}").Result;
            // A FAILURE status makes RepOK false, and both codes are read into their own enums.
            Assert.False(Utils.RepOK(failed));
            Assert.Equal(ExecutionReportErrorCode.BET_ACTION_ERROR, failed.ErrorCode);
            Assert.Equal(InstructionReportErrorCode.INVALID_BET_SIZE, failed.InstructionReports.Single().ErrorCode);

            // What goes out: enum names, no null members.
            var sent = JObject.Parse(Serialize(ir.Instruction));
            Assert.Equal("BACK", (string)sent["side"]);
            Assert.Equal("LIMIT", (string)sent["orderType"]);
            Assert.Equal("LAPSE", (string)sent["limitOrder"]["persistenceType"]);
        }

        /// <summary>
        /// Builds a JSON-RPC error reply whose nested APINGException carries the given code.
        /// </summary>
        static string ErrorReply(string code) =>
            @"{""jsonrpc"":""2.0"",""error"":{""code"":-32099,""message"":""ANGX-0004"",""data"":{""exceptionname"":""APINGException"",
""APINGException"":{""requestUUID"":""prdang001-0001"",""errorCode"":""" + code + @""",""errorDetails"":""""}}},""id"":1}";

        [Fact]
        public void Json_AnErrorReplyBecomesTheExceptionTheCallersTest()
        {
            // The licence check (GetAccountDetails) looks for this text.
            var appKey = Assert.Throws<APINGException>(() => Import<AccountDetailsResponse>(ErrorReply("INVALID_APP_KEY")));
            // INVALID_APP_KEY arrives with its underscores turned into spaces, in both ErrorCode
            // and Message.
            Assert.Equal("INVALID APP KEY", appKey.ErrorCode);
            Assert.Equal("INVALID APP KEY", appKey.Message);
            var session = Assert.Throws<APINGException>(() => Import<AccountFundsResponse>(ErrorReply("INVALID_SESSION_INFORMATION")));
            // For this code, ErrorCode holds whatever Utils.Poruka returns for the raw code.
            Assert.Equal(Utils.Poruka("INVALID_SESSION_INFORMATION"), session.ErrorCode);
            // Timeouts and unexpected errors are told apart from the exchange's other errors.
            Assert.Throws<BS_Exception>(() => Import<AccountFundsResponse>(ErrorReply("TIMEOUT_ERROR")));
            Assert.Throws<BS_Exception>(() => Import<AccountFundsResponse>(ErrorReply("UNEXPECTED_ERROR")));
            // A plain text error is taken as it is.
            Assert.Equal("TOO MANY REQUESTS", Assert.Throws<APINGException>(
                () => Import<AccountFundsResponse>(@"{""jsonrpc"":""2.0"",""error"":""TOO_MANY_REQUESTS"",""id"":1}")).ErrorCode);
            // Empty input throws, and Assert.Throws<Exception> passes only when the thrown type is
            // exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => Import<AccountFundsResponse>(""));
        }

        #endregion
    }
}
