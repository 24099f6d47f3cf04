/*
 * Simulates exchange order handling for practice mode, keeping placed orders in one static list
 * and answering with the same report types that live order calls use. Place, cancel, replace and
 * update calls edit that list and mostly raise OrdersChanged. Each time new MarketBooks are
 * assigned, unmatched orders are checked against the runners' best prices and last traded price
 * and may be marked matched. Partial fills arrive through the Ordr.MatchingOrderZero event.
 * MarketCatalogue must be set to build the per-runner table that GetMarketProfitAndLoss fills, and
 * InjectOrdersInMarketBook folds unmatched orders back into a book's price ladders.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.F.PracticeMode
{
    public static class PracticeOrders
    {
        /// <summary>
        /// Maps a matched-stake threshold to how many pieces MatchedAllBetsSplit cuts an order
        /// into; filled in ascending key order by the static constructor and never changed
        /// afterwards.
        /// </summary>
        static readonly Dictionary<double, int> matchedAllBetsParts = new Dictionary<double, int>();
        /// <summary>
        /// Latest books for all watched markets; every price lookup below goes through
        /// ThisMarketBook on this list, so prices and matching are unavailable until it is
        /// assigned.
        /// </summary>
        static IList<MarketBook> marketBooks;
        static MarketCatalogue mcat;
        static readonly int betIdCounterStart = -1000000000;
        /// <summary>
        /// Counts downward from the start value, so practice bet ids are negative and cannot clash
        /// with positive exchange ids.
        /// </summary>
        static int betIdCounter = betIdCounterStart;
        /// <summary>
        /// One running profit-and-loss entry per runner of the current catalogue; rebuilt when
        /// MarketCatalogue changes and reused between calls by IzracunajIshodePracticeMode.
        /// </summary>
        static readonly Dictionary<RunnerId, RunnerProfitAndLoss> runPLs = new Dictionary<RunnerId, RunnerProfitAndLoss>();

        /// <summary>
        /// Fills the threshold table, records the digit count of the starting id and subscribes to
        /// the static fill event; runs once before any member of the class is used.
        /// </summary>
        static PracticeOrders()
        {
            Orders = new List<CurrentOrderSummary>();
            matchedAllBetsParts.Add(2, 1);
            matchedAllBetsParts.Add(10, 2);
            matchedAllBetsParts.Add(50, 3);
            matchedAllBetsParts.Add(500, 4);
            matchedAllBetsParts.Add(1000, 5);
            // The starting value "-1000000000" has 11 characters, so this is 11.
            MinBetIdCifara = betIdCounterStart.ToString().Length;
            Ordr.MatchingOrderZero += Ordr_MatchingOrderZero;
        }

        public static List<CurrentOrderSummary> Orders
        {
            get;
            private set;
        }

        /// <summary>
        /// When the user shows every matched bet, matched orders are first cut into random smaller
        /// pieces so the list looks like several fills; MarketOrdersReport returns the same list
        /// without that step.
        /// </summary>
        public static CurrentOrderSummaryReport OrdersReport(List<string> marketIDs)
        {
            if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets) MatchedAllBetsSplit(marketIDs);
            return new CurrentOrderSummaryReport
            {
                CurrentOrders = Orders.Where(it => marketIDs.Contains(it.MarketId)).ToList(),
                MoreAvailable = false
            };
        }

        public static CurrentOrderSummaryReport MarketOrdersReport(List<string> marketIDs)
        {
            return new CurrentOrderSummaryReport
            {
                CurrentOrders = Orders.Where(it => marketIDs.Contains(it.MarketId)).ToList(),
                MoreAvailable = false
            };
        }

        /// <summary>
        /// Lazily filtered on each enumeration, so a status change made while a query is being
        /// enumerated affects which orders are still yielded.
        /// </summary>
        public static IEnumerable<CurrentOrderSummary> UnmatchedOrders => Orders?.Where(it => it.Status.IsUnmatched());

        public static IEnumerable<CurrentOrderSummary> MatchedOrders => Orders?.Where(it => it.Status.IsMatched());

        public static IList<MarketBook> MarketBooks
        {
            get => marketBooks;
            // Storing new books drives simulated matching: for each distinct market/runner pair
            // among the unmatched orders, the runner's current state is passed to ProcessCOS;
            // runners with no last traded price are skipped.
            set
            {
                marketBooks = value;
                IEnumerable<MRunId> ors = UnmatchedOrders?.Select(it => it.MRunId).Distinct();
                if (ors != null && ors.Count() > 0)
                {
                    foreach (MRunId mrunId in ors)
                    {
                        Runner mrun = ThisMarketBook(mrunId.MarketId)?.Runners.FirstOrDefault(it => it.RunId.Equals(mrunId.RunId));
                        double? lp = mrun?.LastPriceTraded;
                        if (lp != null)
                        {
                            IEnumerable<CurrentOrderSummary> ocos = UnmatchedOrders?.Where(it => it.MRunId.Equals(mrunId));
                            foreach (CurrentOrderSummary o in ocos) ProcessCOS(o, mrun, lp ?? 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches an order against the best price on its own side: a back at price 3.0 matches
        /// when the best back price is 3.0 or higher, a lay at 3.0 when the best lay price is 3.0
        /// or lower. A null best price makes the lifted comparison false, so no match happens.
        /// Otherwise, if the runner's total matched amount has grown since the last check, the new
        /// total is stored and the order is filled at the last traded price when trading went past
        /// it.
        /// </summary>
        private static void ProcessCOS(CurrentOrderSummary o, Runner mrun, double lastPrice)
        {
            double? bestPrice;
            string betIdKojiJeMatched = null;

            if (o.Side.IsBack())
            {
                if (o.PriceSize.Price <= (bestPrice = BestPrice(o.MarketId, mrun.RunId, Side.BACK))) betIdKojiJeMatched = OrderSetMatched(o, bestPrice ?? 0);
            }
            if (o.Side.IsLay())
            {
                if (o.PriceSize.Price >= (bestPrice = BestPrice(o.MarketId, mrun.RunId, Side.LAY))) betIdKojiJeMatched = OrderSetMatched(o, bestPrice ?? 0);
            }

            // The bet id check stops an order already filled above from being filled a second time
            // at the last traded price.
            if (mrun.TotalMatched > o.RunnerTotalMatched && o.BetId != betIdKojiJeMatched)
            {
                o.RunnerTotalMatched = mrun.TotalMatched;
                if (o.Side.IsBack() && lastPrice > o.PriceSize.Price || o.Side.IsLay() && lastPrice < o.PriceSize.Price)
                    OrderSetMatched(o, lastPrice);
            }
        }

        /// <summary>
        /// Handles a fill of the given amount on an order watched by an Ordr. Orders no longer in
        /// the list, found by reference, and orders already matched are ignored. A fill that covers
        /// the remaining size matches the whole order at its own price; a smaller one is split off.
        /// For example, 20 remaining and a fill of 5 leaves the original with 15 remaining and adds
        /// a completed copy of size 5 at the order's price.
        /// </summary>
        private static void Ordr_MatchingOrderZero(object sender, double prosloLove)
        {
            CurrentOrderSummary o = (sender as Ordr).COS;

            if (!Orders.Any(it => object.ReferenceEquals(it, o))) return;

            if (o.Status.IsMatched()) return;

            if (prosloLove >= o.SizeRemaining)
            {
                OrderSetMatched(o, o.PriceSize.Price);
            }
            else
            {
                o.SizeMatched += prosloLove;
                o.SizeRemaining -= prosloLove;
                CurrentOrderSummary no = o.Copy();
                no.PriceSize.Size = prosloLove;
                no.AveragePriceMatched = o.PriceSize.Price;
                no.SizeMatched = prosloLove;
                no.SizeRemaining = 0;
                no.Status = OrderStatus.EXECUTION_COMPLETE;
                Orders.Add(no);
            }
        }

        /// <summary>
        /// Marks the whole remaining size as matched at the given price, overwriting the requested
        /// price as well, and returns the bet id so ProcessCOS can tell which order it just filled.
        /// </summary>
        private static string OrderSetMatched(CurrentOrderSummary o, double priceMatched)
        {
            o.AveragePriceMatched = priceMatched;
            o.PriceSize.Price = priceMatched;
            o.MatchedDate = CorrectTime.Now;
            o.SizeMatched = o.SizeRemaining;
            o.SizeLapsed = 0;
            o.SizeRemaining = 0;
            o.Status = OrderStatus.EXECUTION_COMPLETE;
            OrdersChangedRaise();
            return o.BetId;
        }

        /// <summary>
        /// Picks the piece count from the first threshold the stake does not exceed: 30 passes 2
        /// and 10 and stops at 50, giving 3 pieces; a stake above 1000 falls through to the last
        /// entry, 5 pieces.
        /// </summary>
        static int MatchedAllBetsParts(double stake)
        {
            foreach (KeyValuePair<double, int> par in matchedAllBetsParts)
            {
                if (stake <= par.Key) return par.Value;
            }

            return matchedAllBetsParts.Last().Value;
        }

        /// <summary>
        /// The early return only checks the given markets, but the loop then walks matched orders
        /// of every market. Ids are copied into an array first because the loop adds to and removes
        /// from Orders.
        /// </summary>
        static void MatchedAllBetsSplit(List<string> marketIDs)
        {
            if (MatchedOrders.Where(it => marketIDs.Contains(it.MarketId)).Count() == 0) return;

            string[] Ids = MatchedOrders.Select(it => it.BetId).ToArray();
            
            for (int i = 0; i < Ids.Length; i++)
            {
                string gBetId = Ids[i];
                var its = MatchedOrders.Where(it => it.BetId == gBetId);
                // Only an order whose bet id appears once is split. Its pieces keep the same bet
                // id and there are always at least two of them, so an order that has already been
                // split is never split again on later calls.
                if(its.Count() == 1)
                {
                    // Stakes at or below the smallest threshold (2) are left whole.
                    if(its.First().SizeMatched > matchedAllBetsParts.First().Key)
                    {
                        CurrentOrderSummary o = its.First();
                        foreach (double val in SplitStake(o.SizeMatched, MatchedAllBetsParts(o.SizeMatched)))
                        {
                            CurrentOrderSummary no = o.Copy();
                            no.PriceSize.Size = val;
                            no.SizeMatched = val;
                            Orders.Add(no);
                        }

                        o.PriceSize.Size = 123;
                        Orders.Remove(o);
                            
                    }
                }
            }          
        }

        /// <summary>
        /// Cuts the stake into n parts that add up to it after rounding. Each part except the last
        /// is a random share in [0, 2 × what is left / parts left), so on average it takes an even
        /// share of the remainder, and the last part takes whatever remains. For example, 30 in 3
        /// parts might give 8, then a value under 22 such as 11, and finally 30 − 19 = 11.
        /// </summary>
        static double[] SplitStake(double stake, int n)
        {
            // Seeded from the current time in ticks, reduced modulo int.MaxValue so the value fits
            // the int seed.
            Random _random = new Random((int)(CorrectTime.Now.Ticks % int.MaxValue));

            double[] niz = new double[n];
            double sum = stake;

            for (int i = 0; i < n - 1; i++)
            {
                niz[i] = Math.Round(2 * sum / (n - i) * _random.NextDouble(), 2);
                sum -= niz[i];
            }
            
            niz[n - 1] = Math.Round(stake - niz.Sum(), 2);
            return niz;
        }
        
        static MarketBook ThisMarketBook(string marketId) => MarketBooks?.FirstOrDefault(it => it.MarketId == marketId);

        public static int SentMsgTime => 100;

        /// <summary>
        /// A new catalogue, detected by reference, clears the runner table and adds one zero entry
        /// per runner; assigning null clears the catalogue but keeps the old table.
        /// </summary>
        public static MarketCatalogue MarketCatalogue
        {
            get => mcat;
            set
            {
                if (!object.ReferenceEquals(mcat, value))
                {
                    mcat = value;
                    if (value != null)
                    {
                        runPLs.Clear();
                        foreach (RunnerDescription rd in mcat.Runners)
                        {
                            // Guards against a catalogue that lists the same runner twice.
                            if (!runPLs.ContainsKey(rd.RunId)) runPLs.Add(rd.RunId, new RunnerProfitAndLoss { SelectionId = rd.SelectionId });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Number of characters in the starting bet id.
        /// </summary>
        public static int MinBetIdCifara
        {
            get;
            private set;
        }

        /// <summary>
        /// Pre-decrements, so the first id handed out is "-1000000001".
        /// </summary>
        public static string NewBetId() => (--betIdCounter).ToString();

        /// <summary>
        /// Every instruction is accepted and reported as a success. If the limit price can be met
        /// right now, the report says it matched in full at the best price on the order's side.
        /// Each order also waits out the market's bet delay on the calling thread, once per
        /// instruction, before it is added to Orders.
        /// </summary>
        public static PlaceExecutionReport PlaceOrders(string marketId, string customerRef, params PlaceInstruction[] placeInstructions)
        {
            List<PlaceInstructionReport> l = new List<PlaceInstructionReport>();
            foreach (PlaceInstruction pi in placeInstructions)
            {
                bool available = PriceAvailable(marketId, pi.RunId, pi.LimitOrder.Price, pi.Side);
                PlaceInstructionReport pir = new PlaceInstructionReport
                {
                    Instruction = pi,
                    BetId = NewBetId(),
                    ErrorCode = InstructionReportErrorCode.OK,
                    Status = InstructionReportStatus.SUCCESS,
                    PlacedDate = CorrectTime.Now,
                    AveragePriceMatched = available ? BestPrice(marketId, pi.RunId, pi.Side) : 0,
                    SizeMatched = available ? pi.LimitOrder.Size : 0
                };

                l.Add(pir);

                MarketBook mb = ThisMarketBook(marketId);
                if (mb != null && mb.BetDelay > 0) System.Threading.Thread.Sleep(mb.BetDelay * 1000);

                CurrentOrderSummary cos = pi.ToCOS(marketId, pir);
                Runner mrun = mb?.Runners.FirstOrDefault(it => it.RunId.Equals(pir.Instruction.RunId));
                // Stores the runner's total matched amount as the baseline that ProcessCOS
                // compares against later to detect new trading.
                if (mrun != null) cos.RunnerTotalMatched = mrun.TotalMatched;
                Orders.Add(cos);
                OrdersChangedRaise();
            }

            return new PlaceExecutionReport
            {
                MarketId = marketId,
                CustomerRef = customerRef,
                ErrorCode = ExecutionReportErrorCode.OK,
                InstructionReports = l,
                Status = ExecutionReportStatus.SUCCESS
            };
        }

        /// <summary>
        /// Returns the top price of the runner's back or lay ladder, or null when the runner is not
        /// in the current books or that ladder is empty.
        /// </summary>
        static double? BestPrice(string marketId, RunnerId runId, Side side)
        {
            Runner runner = SelectRunner(marketId, runId);
            if (runner == null)
                return null;
            return side.IsBack() ? runner.ExchangePrices.AvailableToBack.FirstOrDefault()?.Price : runner.ExchangePrices.AvailableToLay.FirstOrDefault()?.Price;
        }

        static Runner SelectRunner(string marketId, RunnerId runId) => ThisMarketBook(marketId)?.Runners.FirstOrDefault(it => it.RunId.Equals(runId));

        /// <summary>
        /// A back order can be filled when some back price is at or above its price, a lay order
        /// when some lay price is at or below its price; an unknown runner counts as not fillable.
        /// </summary>
        static bool PriceAvailable(string marketId, RunnerId runId, double price, Side side)
        {
            Runner runner = SelectRunner(marketId, runId);
            if (runner == null)
                return false;
            return side.IsBack() ? runner.ExchangePrices.AvailableToBack.Exists(it => it.Price >= price) : runner.ExchangePrices.AvailableToLay.Exists(it => it.Price <= price);
        }

        /// <summary>
        /// Practice ids start with a minus sign and are longer than 10 characters, so "-1000000001"
        /// qualifies. An empty or null id throws instead of returning false.
        /// </summary>
        public static bool IsPracticeModeOrder(string betId)
        {
            if (string.IsNullOrEmpty(betId)) throw new ArgumentNullException(nameof(betId));
            return (betId[0] == '-') && betId.Length > 10;
        }

        /// <summary>
        /// Only unmatched orders can be cancelled. A reduction strictly between 0 and the remaining
        /// size cancels just that amount, so 10 remaining and a reduction of 4 leaves 6. A null,
        /// zero or negative reduction, or one at or above the remaining size, removes the whole
        /// order.
        /// </summary>
        public static CancelExecutionReport CancelOrder(string marketId, CancelInstruction inst, string customerRef)
        {
            CurrentOrderSummary o = UnmatchedOrders.FirstOrDefault(it => it.BetId == inst.BetId);
            if (o == null)
                return CreateCancelReport(marketId, inst, customerRef, false);

            if (inst.SizeReduction != null && inst.SizeReduction > 0 && inst.SizeReduction < o.SizeRemaining)
            {
                double srf = inst.SizeReduction ?? 0;
                o.SizeCancelled += srf;
                o.SizeRemaining -= srf;
                OrdersChangedRaise();
            }
            else
            {
                OrderRemove(o);
            }

            return CreateCancelReport(marketId, inst, customerRef, true);
        }

        /// <summary>
        /// Wraps a single instruction result into an execution report, with both levels showing the
        /// same success or failure.
        /// </summary>
        private static CancelExecutionReport CreateCancelReport(string marketId, CancelInstruction inst, string customerRef, bool success)
        {
            List<CancelInstructionReport> cirs = new List<CancelInstructionReport>
            {
                new CancelInstructionReport
                {
                    ErrorCode = Bool2InstError(success),
                    Instruction = inst,
                    Status = Bool2InstStatus(success)
                }
            };

            return new CancelExecutionReport
            {
                CustomerRef = customerRef,
                ErrorCode = Bool2ExeError(success),
                InstructionReports = cirs,
                MarketId = marketId,
                Status = Bool2ExeStatus(success)
            };

        }

        private static void OrderRemove(CurrentOrderSummary o)
        {
            Orders.Remove(o);
            OrdersChangedRaise();
        }

        /// <summary>
        /// Same cancel rules as CancelOrder, applied to each instruction. The overall status is
        /// SUCCESS when nothing failed, FAILURE when every instruction failed and
        /// PROCESSED_WITH_ERRORS for a mix; an empty list counts as success.
        /// </summary>
        public static CancelExecutionReport CancelOrders(string marketId, List<CancelInstruction> instructions, string customerRef)
        {
            int fails = 0;
            List<CancelInstructionReport> cirs = new List<CancelInstructionReport>();
            foreach (CancelInstruction inst in instructions)
            {
                CurrentOrderSummary o = UnmatchedOrders.FirstOrDefault(it => it.BetId == inst.BetId);
                bool success = o != null;
                if (success)
                {
                    if (inst.SizeReduction != null && inst.SizeReduction > 0 && inst.SizeReduction < o.SizeRemaining)
                    {
                        o.SizeCancelled += inst.SizeReduction ?? 0;
                        o.SizeRemaining -= (inst.SizeReduction ?? 0);
                    }
                    else
                        OrderRemove(o);
                }
                else
                {
                    fails++;
                }

                cirs.Add(new CancelInstructionReport
                {
                    ErrorCode = Bool2InstError(success),
                    Instruction = inst,
                    Status = Bool2InstStatus(success)
                });

            }

            return new CancelExecutionReport
            {
                CustomerRef = customerRef,
                ErrorCode = Bool2ExeError(fails == 0),
                InstructionReports = cirs,
                MarketId = marketId,
                Status = fails == 0 ? ExecutionReportStatus.SUCCESS : fails == instructions.Count ? ExecutionReportStatus.FAILURE : ExecutionReportStatus.PROCESSED_WITH_ERRORS
            };
        }

        /// <summary>
        /// The bet delay is waited out once for the whole batch. Each unmatched order found is
        /// detached from MatchingOrder, then takes a new price, placement time and bet id while
        /// staying the same object in Orders. If the new price can be met right now, the order is
        /// matched at the best price.
        /// </summary>
        public static ReplaceExecutionReport ReplaceOrders(string marketId, List<ReplaceInstruction> replaceInstructions, string custRef)
        {
            MarketBook mb = ThisMarketBook(marketId);
            if (mb != null && mb.BetDelay > 0) System.Threading.Thread.Sleep(mb.BetDelay * 1000);

            int fails = 0;
            List<ReplaceInstructionReport> reps = new List<ReplaceInstructionReport>();
            foreach (ReplaceInstruction ri in replaceInstructions)
            {
                CurrentOrderSummary o = UnmatchedOrders.FirstOrDefault(it => it.BetId == ri.BetId);
                if (o != null)
                {
                    MatchingOrder.RemoveOrdr(o);
                    ReplaceInstructionReport rir = CreateReplaceInstRep(marketId, ri, o, true);
                    reps.Add(rir);

                    // CreatePlaceInstRep already handed out an id, and it is replaced here by a
                    // second fresh one, so the counter advances twice for each replaced order; the
                    // report and the order end up with the same id.
                    o.BetId = rir.PlaceInstructionReport.BetId = NewBetId();

                    o.PriceSize.Price = ri.NewPrice;
                    o.PlacedDate = CorrectTime.Now;
                    if (rir.PlaceInstructionReport.SizeMatched > 0)
                        OrderSetMatched(o, rir.PlaceInstructionReport.AveragePriceMatched.Value);

                    if (o.Side == Side.LAY)
                        OrdersChangedRaise();
                }
                else
                {
                    reps.Add(CreateReplaceInstRep(marketId, ri, o, false));
                    fails++;
                }
            }

            return CreateReplaceExeReport(marketId, reps, custRef, fails);
        }

        /// <summary>
        /// Judges failure against the number of reports, which equals the number of instructions
        /// because each one adds exactly one report.
        /// </summary>
        private static ReplaceExecutionReport CreateReplaceExeReport(string marketId, List<ReplaceInstructionReport> reps, string custRef, int fails)
        {
            return new ReplaceExecutionReport()
            {
                CustomerRef = custRef,
                ErrorCode = fails == 0 ? ExecutionReportErrorCode.OK : fails == reps.Count ? ExecutionReportErrorCode.FAILURE : ExecutionReportErrorCode.PROCESSED_WITH_ERRORS,
                InstructionReports = reps,
                MarketId = marketId,
                Status = fails == 0 ? ExecutionReportStatus.SUCCESS : fails == reps.Count ? ExecutionReportStatus.FAILURE : ExecutionReportStatus.PROCESSED_WITH_ERRORS,
            };
        }

        /// <summary>
        /// For a missing order the place instruction is null and the place report says nothing
        /// matched. The cancel part is built without an instruction. long.Parse throws if the
        /// order's SelectionId is not a whole number.
        /// </summary>
        private static ReplaceInstructionReport CreateReplaceInstRep(string marketId, ReplaceInstruction ri, CurrentOrderSummary o, bool success)
        {
            PlaceInstruction pi = o == null ? null : new PlaceInstruction
            {
                CustomerOrderRef = o.CustomerOrderRef,
                Handicap = o.Handicap,
                LimitOrder = new LimitOrder
                {
                    PersistenceType = o.PersistenceType,
                    Price = ri.NewPrice,
                    Size = o.PriceSize.Size
                },
                OrderType = o.OrderType,
                SelectionId = long.Parse(o.SelectionId),
                Side = o.Side,
            };
            return new ReplaceInstructionReport
            {
                CancelInstructionReport = CreateCancelInstRep(null, success),
                ErrorCode = Bool2InstError(success),
                PlaceInstructionReport = CreatePlaceInstRep(marketId, pi),
                Status = Bool2InstStatus(success),
            };
        }

        /// <summary>
        /// Same matching rule as PlaceOrders: matched in full at the best price when the limit
        /// price can be met now, otherwise zero.
        /// </summary>
        private static PlaceInstructionReport CreatePlaceInstRep(string marketId, PlaceInstruction pi)
        {
            bool mb = pi == null ? false : PriceAvailable(marketId, pi.RunId, pi.LimitOrder.Price, pi.Side);
            return new PlaceInstructionReport
            {
                Instruction = pi,
                BetId = NewBetId(),
                ErrorCode = InstructionReportErrorCode.OK,
                Status = InstructionReportStatus.SUCCESS,
                PlacedDate = CorrectTime.Now,
                AveragePriceMatched = mb ? BestPrice(marketId, pi.RunId, pi.Side) : 0,
                SizeMatched = mb ? pi.LimitOrder.Size : 0
            };
        }

        /// <summary>
        /// Builds one success report with null market, instruction and reference, without looking
        /// at Orders.
        /// </summary>
        public static CancelExecutionReport CancelAlll()
        {
            return CreateCancelReport(null, null, null, true);
        }

        private static CancelInstructionReport CreateCancelInstRep(CancelInstruction ci, bool success)
        {
            return new CancelInstructionReport
            {
                CancelledDate = CorrectTime.Now,
                ErrorCode = Bool2InstError(success),
                Instruction = ci,
                SizeCancelled = ci?.SizeReduction ?? 0,
                Status = Bool2InstStatus(success)
            };
        }

        /// <summary>
        /// Clears only the orders; the bet id counter, books, catalogue and runner table keep their
        /// values.
        /// </summary>
        public static void Reset()
        {
            Orders.Clear();
        }

        private static void ResetujWhatIfZaRunnere()
        {
            foreach (var item in runPLs)
            {
                item.Value.IfWin = 0;
            }
        }

        /// <summary>
        /// Returns null for no catalogue, for Asian double-line markets and for each-way markets of
        /// odds type. Otherwise every matched order in the market updates each runner's outcome: a
        /// back order adds Utils.Profit of its size and price to its own runner and takes away its
        /// stake from every other runner, and a lay order does the reverse. For example, a back of
        /// 10 on A in a two-runner market gives A +Profit(10, price) and B −10.
        /// </summary>
        private static List<RunnerProfitAndLoss> IzracunajIshodePracticeMode(string marketId)
        {
            if (mcat == null || mcat.Description.BettingType == MarketBettingType.ASIAN_HANDICAP_DOUBLE_LINE || 
                (mcat.Description.MarketType == "EACH_WAY" && mcat.Description.BettingType == MarketBettingType.ODDS)) return null;

            // The table keeps its totals between calls, so it must be zeroed first or each call
            // would add onto the last result.
            ResetujWhatIfZaRunnere();
            
            foreach (CurrentOrderSummary o in MatchedOrders.Where(it => it.MarketId == marketId))
            {
                foreach (KeyValuePair<RunnerId, RunnerProfitAndLoss> rp in runPLs)
                {
                    if (rp.Key.Equals(o.RunId)) rp.Value.IfWin += Utils.Profit(o.SizeMatched, o.AveragePriceMatched) * (o.Side.IsBack() ? 1 : -1);
                    else rp.Value.IfWin += o.SizeMatched * (o.Side.IsBack() ? -1 : 1);
                }
            }

            // Returns new objects rounded to two decimals, so callers never hold the entries kept
            // in runPLs.
            List<RunnerProfitAndLoss> niz = new List<RunnerProfitAndLoss>();
            foreach (KeyValuePair<RunnerId, RunnerProfitAndLoss> rp in runPLs)
            {
                niz.Add(new RunnerProfitAndLoss { SelectionId = rp.Key.SelectionId, IfWin = Math.Round(rp.Value.IfWin, 2) });
            }

            return niz;
        }
        
        public static MarketProfitAndLoss GetMarketProfitAndLoss(string marketId)
        {
            return new MarketProfitAndLoss
            {
                CommissionApplied = 0,
                MarketId = marketId,
                ProfitAndLosses = IzracunajIshodePracticeMode(marketId)
            };
        }

        private static InstructionReportStatus Bool2InstStatus(bool b)
        {
            return b ? InstructionReportStatus.SUCCESS : InstructionReportStatus.FAILURE;
        }

        private static ExecutionReportStatus Bool2ExeStatus(bool b)
        {
            return b ? ExecutionReportStatus.SUCCESS : ExecutionReportStatus.FAILURE;
        }

        /// <summary>
        /// Every failure is reported as BET_TAKEN_OR_LAPSED, whatever its cause.
        /// </summary>
        private static InstructionReportErrorCode Bool2InstError(bool b)
        {
            return b ? InstructionReportErrorCode.OK : InstructionReportErrorCode.BET_TAKEN_OR_LAPSED;
        }

        private static ExecutionReportErrorCode Bool2ExeError(bool b)
        {
            return b ? ExecutionReportErrorCode.OK : ExecutionReportErrorCode.BET_ACTION_ERROR;
        }

        /// <summary>
        /// Only an unmatched order can be updated, and only its persistence type changes.
        /// </summary>
        public static UpdateExecutionReport UpdateOrder(string marketId, UpdateInstruction ui, string custRef)
        {
            CurrentOrderSummary o = UnmatchedOrders.FirstOrDefault(it => it.BetId == ui.BetId);
            bool success = false;
            if (o != null)
            {
                success = true;
                o.PersistenceType = ui.NewPersistenceType;
            }

            List<UpdateInstructionReport> uirs = new List<UpdateInstructionReport>()
            {
                CreateUpdateInstRep(ui, success)
            };

            return new UpdateExecutionReport
            {
                InstructionReports = uirs,
                CustomerRef = custRef,
                MarketId = marketId,
                ErrorCode = Bool2ExeError(success),
                Status = Bool2ExeStatus(success)
            };
        }

        private static UpdateInstructionReport CreateUpdateInstRep(UpdateInstruction ui, bool success)
        {
            return new UpdateInstructionReport
            {
                ErrorCode = Bool2InstError(success),
                Instruction = ui,
                Status = Bool2InstStatus(success)
            };
        }

        public static event EventHandler OrdersChanged;
        /// <summary>
        /// The sender is null because the class is static.
        /// </summary>
        private static void OrdersChangedRaise() => OrdersChanged?.Invoke(null, EventArgs.Empty);

        /// <summary>
        /// Adds each unmatched order to the opposite ladder of its runner, so a back order appears
        /// in AvailableToLay, as if it were waiting to be taken. At a price level that already
        /// exists, the remaining size is added there. Otherwise a copy of the order's price and
        /// size goes in before the first level that the order's price sits in front of, or at the
        /// end. A failure is logged and the loop moves on to the next market.
        /// </summary>
        public static void InjectOrdersInMarketBook(IList<MarketBook> marketBooks)
        {
            foreach (MarketBook mb in marketBooks)
            {
                try
                {
                    foreach (CurrentOrderSummary o in Orders.Where(it => it.MarketId == mb.MarketId && it.Status.IsUnmatched()))
                    {
                        Runner r = mb.Runners.Find(it => it.RunId.Equals(o.RunId));
                        if (r != null)
                        {
                            List<PriceSize> ps = o.Side.IsBack() ? r.ExchangePrices.AvailableToLay : r.ExchangePrices.AvailableToBack;
                            PriceSize ps2;
                            if ((ps2 = ps.Find(it => it.Price == o.PriceSize.Price)) != null) ps2.Size += o.SizeRemaining;
                            else
                            {
                                int size = ps.Count;
                                for (int i = 0; i < size; i++)
                                {
                                    // A back order's entry goes before the first lay level with a
                                    // higher price, and a lay order's before the first back level
                                    // with a lower price, keeping the lay ladder rising and the
                                    // back ladder falling.
                                    if (o.Side.IsBack() && o.PriceSize.Price < ps[i].Price || o.Side.IsLay() && o.PriceSize.Price > ps[i].Price)
                                    {
                                        ps.Insert(i, o.PriceSize.Copy());
                                        break;
                                    }
                                }
                                // An unchanged count means nothing was inserted in the loop, so
                                // the price belongs after every existing level.
                                if (ps.Count == size) ps.Add(o.PriceSize.Copy());
                            }
                        }
                    }
                }
                catch (Exception ex) { Logger.AddToLog(ex, LoggerMsgType.AppMsg); }
            }
        }
    }
}
