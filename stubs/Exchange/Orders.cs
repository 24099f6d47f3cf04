// Stand-in for the exchange's servers and the vendor's subscription website, for running and testing
// the program here. This file: sessions, orders and their matching (placeOrders, cancelOrders,
// replaceOrders, updateOrders), the books with resting orders added, profit and loss, exposure.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Exchange
{
    class ApiError : Exception
    {
        public readonly string Code;
        public ApiError(string code, string details = "") : base(details) { Code = code; }
    }

    class Fill { public string MatchId; public double Price, Size; public DateTime Date; }

    class Order
    {
        public string BetId, MarketId, Account, Side, Persistence, CustomerOrderRef;
        public long SelectionId;
        public double Handicap, Price, Size, Matched, Cancelled, Lapsed;
        public DateTime Placed;
        public List<Fill> Fills = new List<Fill>();
        public double Remaining => Store.R(Size - Matched - Cancelled - Lapsed);
        public double AvgPrice => Matched > 0 ? Store.R(Fills.Sum(f => f.Price * f.Size) / Matched) : 0;
        public string Status => Remaining > 0 ? "EXECUTABLE" : "EXECUTION_COMPLETE";
        public bool Shown => Matched > 0 || Remaining > 0;
        /// <summary>Profit of the matched part if the given selection wins.</summary>
        public double IfWin(long winner) => Fills.Sum(f => Pl(Side, f.Price, f.Size, winner == SelectionId));
        public static double Pl(string side, double price, double size, bool won) =>
            (side == "BACK" ? 1 : -1) * (won ? size * (price - 1) : -size);
    }

    partial class Store
    {
        public readonly Data Data;
        public readonly Dictionary<string, Account> Sessions = new Dictionary<string, Account>();
        public readonly List<Order> Orders = new List<Order>();
        readonly Dictionary<string, double> taken = new Dictionary<string, double>();    // data offers used up
        readonly Dictionary<string, double> traded = new Dictionary<string, double>();   // volume traded here
        readonly Dictionary<string, double> lastTraded = new Dictionary<string, double>();
        long nextBetId = 310000000001, nextMatchId = 510000000001;

        public Store(Data data) { Data = data; }

        public static DateTime Now => DateTime.UtcNow;
        public static double R(double x) => Math.Round(x + 0.0, 2);
        public static string Iso(DateTime t) => t.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        static bool Same(double a, double b) => Math.Abs(a - b) < 1e-6;
        static string Key(params object[] parts) => string.Join("|", parts);

        public Market Market(string id) => Data.Markets.FirstOrDefault(m => m.Id == id);

        /// <summary>
        /// Currencies missing from the data's table fall back to a minimum stake of 2 here, whereas
        /// the exchange sets its own minimum for each currency.
        /// </summary>
        public double MinStake(Account a) => Data.MinStakes.TryGetValue(a.Currency, out var v) ? v : 2;

        /// <summary>Lapses what the clock has ended: all unmatched bets of closed markets, and LAPSE
        /// bets placed before the start of a market that has turned in play.</summary>
        public void Sweep()
        {
            foreach (var o in Orders.Where(o => o.Remaining > 0))
            {
                var m = Market(o.MarketId);
                if (m.Status(Now) == "CLOSED" || (m.InPlay(Now) && o.Persistence == "LAPSE" && o.Placed < m.Start))
                    o.Lapsed = R(o.Lapsed + o.Remaining);
            }
        }

        /// <summary>availableToBack (toBack) or availableToLay: the data's offers less what was taken,
        /// plus the resting orders of all sessions (a resting LAY is available to back, and the
        /// reverse), best price first.</summary>
        public List<double[]> Available(Market m, Runner r, bool toBack)
        {
            var levels = new Dictionary<double, double>();
            foreach (var l in toBack ? r.Back : r.Lay)
                Add(levels, l[0], l[1] - Taken(m, r, toBack, l[0]));
            foreach (var o in Resting(m, r, toBack ? "LAY" : "BACK"))
                Add(levels, o.Price, o.Remaining);
            var list = levels.Where(kv => kv.Value >= 0.01).Select(kv => new[] { kv.Key, R(kv.Value) });
            return (toBack ? list.OrderByDescending(l => l[0]) : list.OrderBy(l => l[0])).ToList();
        }

        static void Add(Dictionary<double, double> d, double price, double size) =>
            d[price] = (d.TryGetValue(price, out var v) ? v : 0) + size;

        double Taken(Market m, Runner r, bool toBack, double price) =>
            taken.TryGetValue(Key(m.Id, r.SelectionId, toBack, price), out var v) ? v : 0;

        IEnumerable<Order> Resting(Market m, Runner r, string side) => Orders.Where(o => o.MarketId == m.Id
            && o.SelectionId == r.SelectionId && o.Side == side && o.Remaining > 0).OrderBy(o => o.Placed);

        public List<double[]> TradedVolume(Market m, Runner r)
        {
            var levels = new Dictionary<double, double>();
            foreach (var l in r.Traded) Add(levels, l[0], l[1]);
            foreach (var kv in traded.Where(kv => kv.Key.StartsWith(Key(m.Id, r.SelectionId, ""))))
                Add(levels, double.Parse(kv.Key.Split('|')[2]), kv.Value);
            return levels.OrderBy(kv => kv.Key).Select(kv => new[] { kv.Key, R(kv.Value) }).ToList();
        }

        public double? LastPriceTraded(Market m, Runner r) =>
            lastTraded.TryGetValue(Key(m.Id, r.SelectionId), out var p) ? p : r.LastPriceTraded;

        /// <summary>A BACK takes the available-to-back prices at or above its price, a LAY the
        /// available-to-lay prices at or below it, best first, as far as their sizes go: at each price
        /// the data's offer first, then resting orders oldest first. The rest rests.</summary>
        void Match(Order o, Market m, Runner r)
        {
            // Matching happens at once when a bet is placed, in play as well: this stub applies no
            // in-play bet delay, while the exchange holds in-play bets for a delay before they can
            // match.
            bool back = o.Side == "BACK";
            var prices = Available(m, r, back).Select(l => l[0])
                .Where(p => back ? p >= o.Price - 1e-9 : p <= o.Price + 1e-9).ToList();
            foreach (var p in prices)
            {
                var offer = (back ? r.Back : r.Lay).FirstOrDefault(l => Same(l[0], p));
                if (offer != null && o.Remaining > 0)
                {
                    double size = Math.Min(o.Remaining, R(offer[1] - Taken(m, r, back, p)));
                    if (size > 0)
                    {
                        var k = Key(m.Id, r.SelectionId, back, p);
                        // An offer from the data, once taken, stays used up for as long as the
                        // process runs, because nothing here refills it. On the exchange, other
                        // bettors keep renewing the offers.
                        taken[k] = R((taken.TryGetValue(k, out var v) ? v : 0) + size);
                        Trade(o, null, m, r, p, size);
                    }
                }
                foreach (var other in Resting(m, r, back ? "LAY" : "BACK").Where(x => x != o && Same(x.Price, p)).ToList())
                {
                    if (o.Remaining <= 0) break;
                    Trade(o, other, m, r, p, Math.Min(o.Remaining, other.Remaining));
                }
                if (o.Remaining <= 0) break;
            }
        }

        void Trade(Order o, Order other, Market m, Runner r, double price, double size)
        {
            foreach (var x in other == null ? new[] { o } : new[] { o, other })
            {
                x.Fills.Add(new Fill { MatchId = (nextMatchId++).ToString(), Price = price, Size = size, Date = Now });
                x.Matched = R(x.Matched + size);
            }
            var k = Key(m.Id, r.SelectionId, price);
            traded[k] = R((traded.TryGetValue(k, out var v) ? v : 0) + size);
            lastTraded[Key(m.Id, r.SelectionId)] = price;
        }

        /// <summary>Worst loss of the account on an open market: matched bets as they stand, unmatched
        /// bets counted only where they would lose.</summary>
        public double Exposure(Account a, Market m)
        {
            var mine = Orders.Where(o => o.Account == a.UserName && o.MarketId == m.Id).ToList();
            if (mine.Count == 0) return 0;
            double worst = m.Runners.Min(w => mine.Sum(o => o.IfWin(w.SelectionId)
                + Math.Min(0, Order.Pl(o.Side, o.Price, o.Remaining, w.SelectionId == o.SelectionId))));
            return R(Math.Max(0, -worst));
        }

        /// <summary>
        /// Winnings of closed markets are counted in full here, with no commission taken, unlike
        /// the exchange, which charges commission on net market winnings.
        /// </summary>
        public double Settled(Account a) => R(Orders.Where(o => o.Account == a.UserName)
            .Select(o => new { o, m = Market(o.MarketId) }).Where(x => x.m.Status(Now) == "CLOSED")
            .Sum(x => x.o.IfWin(x.m.WinnerId())));

        public double TotalExposure(Account a) => R(Data.Markets.Where(m => m.Status(Now) != "CLOSED").Sum(m => Exposure(a, m)));

        public double Available(Account a) => R(a.Balance + Settled(a) - TotalExposure(a));

        // ---- placeOrders, cancelOrders, replaceOrders, updateOrders -----------------------------------

        static JObject Report(JObject p, string status, string errorCode, string marketId, JArray reports)
        {
            var rep = new JObject();
            if (p["customerRef"] != null) rep["customerRef"] = p["customerRef"];
            rep["status"] = status;
            if (errorCode != null) rep["errorCode"] = errorCode;
            if (marketId != null) rep["marketId"] = marketId;
            rep["instructionReports"] = reports;
            return rep;
        }

        static JObject Failed(JToken instruction, string code) =>
            new JObject { ["status"] = "FAILURE", ["errorCode"] = code, ["instruction"] = instruction };

        /// <summary>The market-level refusal, if any: unknown market, suspended or closed.</summary>
        string MarketError(Market m) => m == null ? "INVALID_MARKET_ID"
            : m.Status(Now) == "SUSPENDED" ? "MARKET_SUSPENDED"
            : m.Status(Now) == "CLOSED" ? "MARKET_NOT_OPEN_FOR_BETTING" : null;

        /// <summary>All or nothing, as the exchange does it: one bad instruction fails them all.</summary>
        public JObject PlaceOrders(Account a, JObject p)
        {
            var m = Market((string)p["marketId"]);
            var ins = (p["instructions"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            string marketError = MarketError(m);
            var errors = ins.Select(i => marketError != null ? "ERROR_IN_ORDER" : CheckPlace(a, m, i, true)).ToList();
            string top = marketError ?? (errors.Any(e => e != null) ? "BET_ACTION_ERROR" : null);
            if (top == null && ins.Sum(i => Liability(i)) > Available(a) + 1e-9) top = "INSUFFICIENT_FUNDS";
            if (top != null)
                return Report(p, "FAILURE", top, (string)p["marketId"],
                    new JArray(ins.Select((i, k) => Failed(i, errors[k] ?? "ERROR_IN_ORDER"))));
            return Report(p, "SUCCESS", null, m.Id, new JArray(ins.Select(i => Place(a, m, i))));
        }

        static double Liability(JObject i)
        {
            double size = (double)i["limitOrder"]["size"], price = (double)i["limitOrder"]["price"];
            return (string)i["side"] == "BACK" ? size : size * (price - 1);
        }

        string CheckPlace(Account a, Market m, JObject i, bool minStake)
        {
            // Only LIMIT orders are accepted. This stub refuses the exchange's on-close order
            // types with this code in every market, while the exchange accepts them in markets
            // open to starting-price betting.
            if ((string)i["orderType"] != "LIMIT") return "MARKET_NOT_OPEN_FOR_BSP_BETTING";
            var lo = i["limitOrder"];
            if (lo == null || lo["size"] == null || lo["price"] == null) throw new ApiError("INVALID_INPUT_DATA", "limitOrder");
            if ((string)i["side"] != "BACK" && (string)i["side"] != "LAY") throw new ApiError("INVALID_INPUT_DATA", "side");
            if (m.Runner((long)i["selectionId"]) == null) return "INVALID_RUNNER";
            double size = (double)lo["size"];
            if (size <= 0 || Math.Abs(size - R(size)) > 1e-9 || (minStake && size < MinStake(a) - 1e-9)) return "INVALID_BET_SIZE";
            if (!Ladder.OnLadder((double)lo["price"])) return "INVALID_ODDS";
            var pt = (string)lo["persistenceType"] ?? "LAPSE";
            if (pt != "LAPSE" && pt != "PERSIST") return "INVALID_PERSISTENCE_TYPE";
            return null;
        }

        JObject Place(Account a, Market m, JObject i)
        {
            var r = m.Runner((long)i["selectionId"]);
            var o = new Order
            {
                BetId = (nextBetId++).ToString(), MarketId = m.Id, Account = a.UserName, SelectionId = r.SelectionId,
                Handicap = (double?)i["handicap"] ?? 0, Side = (string)i["side"], Price = (double)i["limitOrder"]["price"],
                Size = (double)i["limitOrder"]["size"], Persistence = (string)i["limitOrder"]["persistenceType"] ?? "LAPSE",
                CustomerOrderRef = (string)i["customerOrderRef"], Placed = Now
            };
            Match(o, m, r);
            Orders.Add(o);
            return new JObject
            {
                ["status"] = "SUCCESS", ["orderStatus"] = o.Status, ["instruction"] = i, ["betId"] = o.BetId,
                ["placedDate"] = Iso(o.Placed), ["averagePriceMatched"] = o.AvgPrice, ["sizeMatched"] = o.Matched
            };
        }

        Order Own(Account a, string betId) => Orders.FirstOrDefault(o => o.BetId == betId && o.Account == a.UserName);

        /// <summary>Each instruction on its own. With no instructions: all the account's unmatched bets
        /// of the market, or of every market when no market id is given either. Without a market id,
        /// bets are found by their ids.</summary>
        public JObject CancelOrders(Account a, JObject p)
        {
            var marketId = (string)p["marketId"];
            var ins = (p["instructions"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            if (ins.Count == 0)
            {
                if (marketId != null && Market(marketId) == null)
                    return Report(p, "FAILURE", "INVALID_MARKET_ID", marketId, new JArray());
                foreach (var o in Orders.Where(o => o.Account == a.UserName && o.Remaining > 0 && (marketId == null || o.MarketId == marketId)))
                    o.Cancelled = R(o.Cancelled + o.Remaining);
                return Report(p, "SUCCESS", null, marketId, new JArray());
            }
            var reports = new JArray(ins.Select(i =>
            {
                var o = Own(a, (string)i["betId"]);
                if (o == null || (marketId != null && o.MarketId != marketId)) return Failed(i, "INVALID_BET_ID");
                if (o.Remaining <= 0) return Failed(i, "BET_TAKEN_OR_LAPSED");
                double cut = Math.Min(o.Remaining, (double?)i["sizeReduction"] ?? o.Remaining);
                if (cut <= 0) return Failed(i, "INVALID_BET_SIZE");
                o.Cancelled = R(o.Cancelled + cut);
                return new JObject { ["status"] = "SUCCESS", ["instruction"] = i, ["sizeCancelled"] = R(cut), ["cancelledDate"] = Iso(Now) };
            }));
            return Outcome(p, marketId, reports);
        }

        /// <summary>SUCCESS when every instruction went through, FAILURE when none did, else PROCESSED_WITH_ERRORS.</summary>
        static JObject Outcome(JObject p, string marketId, JArray reports)
        {
            int bad = reports.Count(r => (string)r["status"] != "SUCCESS");
            return bad == 0 ? Report(p, "SUCCESS", null, marketId, reports)
                : bad == reports.Count ? Report(p, "FAILURE", "BET_ACTION_ERROR", marketId, reports)
                : Report(p, "PROCESSED_WITH_ERRORS", "PROCESSED_WITH_ERRORS", marketId, reports);
        }

        /// <summary>Cancels the unmatched rest of a bet and places it again at the new price (no
        /// minimum stake on the new bet).</summary>
        public JObject ReplaceOrders(Account a, JObject p)
        {
            var m = Market((string)p["marketId"]);
            var ins = (p["instructions"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            string marketError = MarketError(m);
            if (marketError != null)
                return Report(p, "FAILURE", marketError, (string)p["marketId"], new JArray(ins.Select(i => Failed(i, "ERROR_IN_ORDER"))));
            var reports = new JArray(ins.Select(i =>
            {
                var o = Own(a, (string)i["betId"]);
                string code = o == null || o.MarketId != m.Id ? "INVALID_BET_ID" : o.Remaining <= 0 ? "BET_TAKEN_OR_LAPSED"
                    : i["newPrice"] == null || !Ladder.OnLadder((double)i["newPrice"]) ? "INVALID_ODDS" : null;
                if (code != null)
                {
                    var f = Failed(i, code);
                    f["cancelInstructionReport"] = Failed(new JObject { ["betId"] = i["betId"] }, code);
                    return f;
                }
                double size = o.Remaining;
                o.Cancelled = R(o.Cancelled + size);
                var cancel = new JObject
                {
                    ["status"] = "SUCCESS", ["instruction"] = new JObject { ["betId"] = o.BetId },
                    ["sizeCancelled"] = size, ["cancelledDate"] = Iso(Now)
                };
                var place = new JObject
                {
                    ["orderType"] = "LIMIT", ["selectionId"] = o.SelectionId, ["handicap"] = o.Handicap, ["side"] = o.Side,
                    ["limitOrder"] = new JObject { ["size"] = size, ["price"] = (double)i["newPrice"], ["persistenceType"] = o.Persistence }
                };
                if (o.CustomerOrderRef != null) place["customerOrderRef"] = o.CustomerOrderRef;
                return new JObject
                {
                    ["status"] = "SUCCESS", ["cancelInstructionReport"] = cancel, ["placeInstructionReport"] = Place(a, m, place)
                };
            }));
            return Outcome(p, m.Id, reports);
        }

        public JObject UpdateOrders(Account a, JObject p)
        {
            var m = Market((string)p["marketId"]);
            var ins = (p["instructions"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            string marketError = MarketError(m);
            if (marketError != null)
                return Report(p, "FAILURE", marketError, (string)p["marketId"], new JArray(ins.Select(i => Failed(i, "ERROR_IN_ORDER"))));
            var reports = new JArray(ins.Select(i =>
            {
                var o = Own(a, (string)i["betId"]);
                var pt = (string)i["newPersistenceType"];
                if (o == null || o.MarketId != m.Id) return Failed(i, "INVALID_BET_ID");
                if (o.Remaining <= 0) return Failed(i, "BET_TAKEN_OR_LAPSED");
                if (pt != "LAPSE" && pt != "PERSIST") return Failed(i, "INVALID_PERSISTENCE_TYPE");
                if (pt == o.Persistence) return Failed(i, "NO_ACTION_REQUIRED");
                o.Persistence = pt;
                return new JObject { ["status"] = "SUCCESS", ["instruction"] = i };
            }));
            return Outcome(p, m.Id, reports);
        }
    }
}
