// Stand-in for the exchange's servers and the vendor's subscription website, for running and testing
// the program here. This file: the betting and account JSON-RPC operations, answered from data.json
// and the orders the stand-in was sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Exchange
{
    partial class Store
    {
        /// <summary>One JSON-RPC request (or a batch) to the betting or the account endpoint.</summary>
        public JToken Rpc(bool account, string body, string token)
        {
            JToken req;
            try { req = JToken.Parse(body); }
            catch { return Envelope(null, new JObject { ["code"] = -32700, ["message"] = "Parse error" }); }
            if (req is JArray batch)
                return new JArray(batch.Select(r => Call(account, r as JObject ?? new JObject(), token)));
            return Call(account, req as JObject ?? new JObject(), token);
        }

        /// <summary>Holds an in-play placement for the market's bet delay, as the exchange does; the
        /// store's lock is free meanwhile.</summary>
        void Hold(JObject p) => System.Threading.Monitor.Wait(this, 1000 * (Market((string)p["marketId"])?.BetDelay(Now) ?? 0));

        static JObject Envelope(JToken id, JObject error, JToken result = null)
        {
            var o = new JObject { ["jsonrpc"] = "2.0" };
            if (error != null) o["error"] = error; else o["result"] = result;
            o["id"] = id;
            return o;
        }

        JObject Call(bool account, JObject req, string token)
        {
            var id = req["id"];
            string prefix = account ? "AccountAPING/v1.0/" : "SportsAPING/v1.0/";
            string exName = account ? "AccountAPINGException" : "APINGException";
            string method = (string)req["method"] ?? "";
            if (!method.StartsWith(prefix))
                return Envelope(id, new JObject { ["code"] = -32601, ["message"] = "Method not found" });
            string op = method.Substring(prefix.Length);
            try
            {
                // The licence verdict: this stand-in never knows the program's app key.
                if (account && op == "getAccountDetails") throw new ApiError("INVALID_APP_KEY");
                var a = SessionAccount(token);
                var p = req["params"] as JObject ?? new JObject();
                Sweep();
                var result = account ? AccountOp(a, op, p) : BettingOp(a, op, p);
                if (result == null)
                    return Envelope(id, new JObject { ["code"] = -32601, ["message"] = "Method not found" });
                return Envelope(id, null, result);
            }
            catch (ApiError e) { return Fault(id, exName, e.Code, e.Message); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException
                || e is NullReferenceException || e is OverflowException)
            {
                return Fault(id, exName, "INVALID_INPUT_DATA", e.Message);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return Fault(id, exName, "UNEXPECTED_ERROR", e.Message);
            }
        }

        static JObject Fault(JToken id, string exName, string code, string details) => Envelope(id, new JObject
        {
            ["code"] = -32099, ["message"] = code,
            ["data"] = new JObject
            {
                ["exceptionname"] = exName,
                [exName] = new JObject { ["errorCode"] = code, ["errorDetails"] = details, ["requestUUID"] = Guid.NewGuid().ToString() }
            }
        });

        /// <summary>The account behind the X-Authentication token, else the exchange's session errors.</summary>
        public Account SessionAccount(string token)
        {
            if (string.IsNullOrEmpty(token)) throw new ApiError("NO_SESSION");
            if (!Sessions.TryGetValue(token, out var a)) throw new ApiError("INVALID_SESSION_INFORMATION");
            return a;
        }

        JToken AccountOp(Account a, string op, JObject p)
        {
            switch (op)
            {
                case "getAccountFunds":
                    // Retained commission, discount rate and points balance are always zero here,
                    // and the exposure limit is always -10000. The exchange reports the account's
                    // own values for these.
                    return new JObject
                    {
                        ["availableToBetBalance"] = Available(a), ["exposure"] = -TotalExposure(a), ["retainedCommission"] = 0.0,
                        ["exposureLimit"] = -10000.0, ["discountRate"] = 0.0, ["pointsBalance"] = 0, ["wallet"] = (string)p["wallet"] ?? "UK"
                    };
                case "listCurrencyRates":
                    string from = (string)p["fromCurrency"] ?? "GBP";
                    double baseRate = Data.CurrencyRates.TryGetValue(from, out var b) ? b : 1;
                    return new JArray(Data.CurrencyRates.Where(kv => kv.Key != from)
                        .Select(kv => new JObject { ["currencyCode"] = kv.Key, ["rate"] = Math.Round(kv.Value / baseRate, 4) }));
                case "getVendorClientId":
                    return "VC-" + (Data.Accounts.IndexOf(a) + 1000001);
                // The exchange activates a valid subscription token. This stub rejects every
                // token, whatever the params.
                case "activateApplicationSubscription":
                    // The licence server has no subscription for anybody.
                    throw new ApiError("INVALID_SUBSCRIPTION_TOKEN");
            }
            return null;
        }

        JToken BettingOp(Account a, string op, JObject p)
        {
            switch (op)
            {
                case "listEventTypes":
                    return Count(a, p, m => m.Event.EventType.Id, m => new JObject { ["eventType"] = Obj(m.Event.EventType) });
                case "listCompetitions":
                    return Count(a, p, m => m.Event.Competition.Id, m => new JObject
                        { ["competition"] = Obj(m.Event.Competition), ["competitionRegion"] = m.Event.Competition.Region });
                case "listEvents":
                    return Count(a, p, m => m.Event.Id, m => new JObject { ["event"] = EventObj(m.Event) });
                case "listCountries":
                    return Count(a, p, m => m.Event.CountryCode, m => new JObject { ["countryCode"] = m.Event.CountryCode });
                case "listMarketTypes":
                    return Count(a, p, m => m.MarketType, m => new JObject { ["marketType"] = m.MarketType });
                case "listMarketCatalogue": return Catalogue(a, p);
                case "listMarketBook": return Books(a, p);
                case "listCurrentOrders": return CurrentOrders(a, p);
                case "listClearedOrders": return ClearedOrders(a, p);
                case "listMarketProfitAndLoss": return ProfitAndLoss(a, p);
                case "placeOrders": Hold(p); return PlaceOrders(a, p);
                case "cancelOrders": return CancelOrders(a, p);
                case "replaceOrders": Hold(p); return ReplaceOrders(a, p);
                case "updateOrders": return UpdateOrders(a, p);
            }
            return null;
        }

        static JObject Obj(EventType t) => new JObject { ["id"] = t.Id, ["name"] = t.Name };
        static JObject Obj(Competition c) => new JObject { ["id"] = c.Id, ["name"] = c.Name };

        static JObject EventObj(Event e)
        {
            var o = new JObject { ["id"] = e.Id, ["name"] = e.Name, ["countryCode"] = e.CountryCode, ["timezone"] = e.Timezone };
            if (e.Venue != null) o["venue"] = e.Venue;
            o["openDate"] = Iso(e.Start);
            return o;
        }

        static HashSet<string> Set(JToken t) => t == null ? null : new HashSet<string>(t.Select(x => (string)x));

        /// <summary>A set of a MarketFilter: an empty one restricts nothing, as the exchange takes it.</summary>
        static HashSet<string> FilterSet(JToken t) => t == null || !t.HasValues ? null : Set(t);

        /// <summary>The markets a MarketFilter lets through. Closed markets only when asked by id.</summary>
        IEnumerable<Market> Filter(Account a, JObject p)
        {
            var f = p["filter"] as JObject ?? throw new ApiError("INVALID_INPUT_DATA", "filter is required");
            var now = Now;
            var marketIds = FilterSet(f["marketIds"]);
            var eventTypeIds = FilterSet(f["eventTypeIds"]);
            var eventIds = FilterSet(f["eventIds"]);
            var competitionIds = FilterSet(f["competitionIds"]);
            var countries = FilterSet(f["marketCountries"]);
            var types = FilterSet(f["marketTypeCodes"]);
            var venues = FilterSet(f["venues"]);
            var withOrders = FilterSet(f["withOrders"]);
            var words = ((string)f["textQuery"] ?? "").ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            DateTime? from = (DateTime?)f["marketStartTime"]?["from"], to = (DateTime?)f["marketStartTime"]?["to"];
            bool? inPlayOnly = (bool?)f["inPlayOnly"], turnInPlay = (bool?)f["turnInPlayEnabled"];
            return Data.Markets.Where(m =>
                (marketIds != null ? marketIds.Contains(m.Id) : m.Status(now) != "CLOSED")
                && (eventTypeIds == null || eventTypeIds.Contains(m.Event.EventType.Id))
                && (eventIds == null || eventIds.Contains(m.Event.Id))
                && (competitionIds == null || competitionIds.Contains(m.Event.Competition.Id))
                && (countries == null || countries.Contains(m.Event.CountryCode))
                && (types == null || types.Contains(m.MarketType))
                && (venues == null || venues.Contains(m.Event.Venue))
                && (from == null || m.Start >= from.Value.ToUniversalTime())
                && (to == null || m.Start <= to.Value.ToUniversalTime())
                && (inPlayOnly == null || m.InPlay(now) == inPlayOnly)
                && (turnInPlay == null || m.TurnInPlayEnabled == turnInPlay)
                && words.All(w => string.Join(" ", m.Event.Name, m.Name, m.Event.Competition.Name, m.Event.EventType.Name,
                    m.Event.Venue).ToLowerInvariant().Contains(w))
                && (withOrders == null || Orders.Any(o => o.Account == a.UserName && o.MarketId == m.Id && o.Shown
                    && withOrders.Contains(o.Status))));
        }

        JArray Count(Account a, JObject p, Func<Market, string> key, Func<Market, JObject> item) =>
            new JArray(Filter(a, p).Where(m => key(m) != null).GroupBy(key).Select(g =>
            {
                var o = item(g.First());
                o["marketCount"] = g.Count();
                return o;
            }).OrderByDescending(o => (int)o["marketCount"]));

        double MarketMatched(Market m) => R(m.Runners.Sum(r => TradedVolume(m, r).Sum(l => l[1])));
        double MarketAvailable(Market m) => R(m.Runners.Sum(r => Available(m, r, true).Concat(Available(m, r, false)).Sum(l => l[1])));

        JArray Catalogue(Account a, JObject p)
        {
            if (p["maxResults"] == null) throw new ApiError("INVALID_INPUT_DATA", "maxResults is required");
            int max = int.Parse(p["maxResults"].ToString());
            if (max < 1 || max > 1000) throw new ApiError(max > 1000 ? "TOO_MUCH_DATA" : "INVALID_INPUT_DATA", "maxResults");
            var proj = Set(p["marketProjection"]) ?? new HashSet<string>();
            var markets = Filter(a, p);
            switch ((string)p["sort"])
            {
                case "FIRST_TO_START": markets = markets.OrderBy(m => m.Start); break;
                case "LAST_TO_START": markets = markets.OrderByDescending(m => m.Start); break;
                case "MINIMUM_TRADED": markets = markets.OrderBy(MarketMatched); break;
                case "MAXIMUM_TRADED": markets = markets.OrderByDescending(MarketMatched); break;
                case "MINIMUM_AVAILABLE": markets = markets.OrderBy(MarketAvailable); break;
                case "MAXIMUM_AVAILABLE": markets = markets.OrderByDescending(MarketAvailable); break;
            }
            return new JArray(markets.Take(max).Select(m =>
            {
                var o = new JObject { ["marketId"] = m.Id, ["marketName"] = m.Name };
                if (proj.Contains("MARKET_START_TIME")) o["marketStartTime"] = Iso(m.Start);
                // Regulator, base rate, wallet, rules and price ladder are the same for every
                // market here. The exchange reports each market's own description.
                if (proj.Contains("MARKET_DESCRIPTION"))
                    o["description"] = new JObject
                    {
                        ["persistenceEnabled"] = true, ["bspMarket"] = false, ["marketTime"] = Iso(m.Start), ["suspendTime"] = Iso(m.Start),
                        ["bettingType"] = m.BettingType, ["turnInPlayEnabled"] = m.TurnInPlayEnabled, ["marketType"] = m.MarketType,
                        ["regulator"] = "GIBRALTAR REGULATOR", ["marketBaseRate"] = 5.0, ["discountAllowed"] = true, ["wallet"] = "UK",
                        ["rules"] = "", ["rulesHasDate"] = true, ["priceLadderDescription"] = new JObject { ["type"] = "CLASSIC" }
                    };
                o["totalMatched"] = MarketMatched(m);
                if (proj.Contains("RUNNER_DESCRIPTION") || proj.Contains("RUNNER_METADATA"))
                    o["runners"] = new JArray(m.Runners.OrderBy(r => r.SortPriority).Select(r =>
                    {
                        var ro = new JObject { ["selectionId"] = r.SelectionId, ["runnerName"] = r.Name, ["handicap"] = r.Handicap, ["sortPriority"] = r.SortPriority };
                        if (proj.Contains("RUNNER_METADATA")) ro["metadata"] = JObject.FromObject(r.Metadata);
                        return ro;
                    }));
                if (proj.Contains("EVENT_TYPE")) o["eventType"] = Obj(m.Event.EventType);
                if (proj.Contains("COMPETITION")) o["competition"] = Obj(m.Event.Competition);
                if (proj.Contains("EVENT")) o["event"] = EventObj(m.Event);
                return o;
            }));
        }

        static JArray Levels(IEnumerable<double[]> levels) =>
            new JArray(levels.Select(l => new JObject { ["price"] = l[0], ["size"] = l[1] }));

        JArray Books(Account a, JObject p)
        {
            var ids = Set(p["marketIds"]) ?? throw new ApiError("INVALID_INPUT_DATA", "marketIds is required");
            var priceData = Set(p["priceProjection"]?["priceData"]) ?? new HashSet<string>();
            int depth = priceData.Contains("EX_ALL_OFFERS") ? int.MaxValue : priceData.Contains("EX_BEST_OFFERS")
                ? (int?)p["priceProjection"]["exBestOffersOverrides"]?["bestPricesDepth"] ?? 3 : 0;
            string orderProj = (string)p["orderProjection"], matchProj = (string)p["matchProjection"];
            var now = Now;
            return new JArray(ids.Select(Market).Where(m => m != null).Select(m =>
            {
                string status = m.Status(now);
                long winner = status == "CLOSED" ? m.WinnerId() : 0;
                var mine = Orders.Where(o => o.Account == a.UserName && o.MarketId == m.Id && o.Shown).ToList();
                var fills = Orders.Where(o => o.MarketId == m.Id).SelectMany(o => o.Fills).ToList();
                var runners = new JArray(m.Runners.OrderBy(r => r.SortPriority).Select(r =>
                {
                    // Every runner is ACTIVE until the market closes, and then WINNER or LOSER.
                    // The exchange can also report runners as removed, placed or hidden, and it
                    // reports adjustment factors and removal dates, which this stub never gives.
                    var ro = new JObject
                    {
                        ["selectionId"] = r.SelectionId, ["handicap"] = r.Handicap,
                        ["status"] = status != "CLOSED" ? "ACTIVE" : r.SelectionId == winner ? "WINNER" : "LOSER"
                    };
                    var last = LastPriceTraded(m, r);
                    if (last != null) ro["lastPriceTraded"] = last;
                    var tv = TradedVolume(m, r);
                    ro["totalMatched"] = R(tv.Sum(l => l[1]));
                    ro["ex"] = new JObject
                    {
                        ["availableToBack"] = Levels(status == "CLOSED" ? new List<double[]>() : Available(m, r, true).Take(depth)),
                        ["availableToLay"] = Levels(status == "CLOSED" ? new List<double[]>() : Available(m, r, false).Take(depth)),
                        ["tradedVolume"] = Levels(priceData.Contains("EX_TRADED") ? tv : new List<double[]>())
                    };
                    var own = mine.Where(o => o.SelectionId == r.SelectionId).OrderBy(o => o.Placed).ToList();
                    if (orderProj != null)
                        ro["orders"] = new JArray(own.Where(o => orderProj == "ALL" || o.Status == orderProj).Select(o =>
                        {
                            // Orders are always LIMIT with no BSP liability, and nothing is ever
                            // voided here. The exchange also reports limit-on-close and
                            // market-on-close orders and voided sizes.
                            var oo = new JObject
                            {
                                ["betId"] = o.BetId, ["orderType"] = "LIMIT", ["status"] = o.Status, ["persistenceType"] = o.Persistence,
                                ["side"] = o.Side, ["price"] = o.Price, ["size"] = o.Size, ["bspLiability"] = 0.0, ["placedDate"] = Iso(o.Placed),
                                ["avgPriceMatched"] = o.AvgPrice, ["sizeMatched"] = o.Matched, ["sizeRemaining"] = o.Remaining,
                                ["sizeLapsed"] = o.Lapsed, ["sizeCancelled"] = o.Cancelled, ["sizeVoided"] = 0.0
                            };
                            if (o.Fills.Count > 0) oo["matchedDate"] = Iso(o.Fills.Last().Date);
                            if (o.CustomerOrderRef != null) oo["customerOrderRef"] = o.CustomerOrderRef;
                            return oo;
                        }));
                    if (matchProj != null) ro["matches"] = Matches(own, matchProj);
                    return ro;
                }));
                var book = new JObject
                {
                    ["marketId"] = m.Id, ["isMarketDataDelayed"] = false, ["status"] = status, ["betDelay"] = m.BetDelay(now),
                    ["bspReconciled"] = false, ["complete"] = true, ["inplay"] = m.InPlay(now), ["numberOfWinners"] = m.NumberOfWinners,
                    ["numberOfRunners"] = m.Runners.Count, ["numberOfActiveRunners"] = status == "CLOSED" ? 0 : m.Runners.Count
                };
                if (fills.Count > 0) book["lastMatchTime"] = Iso(fills.Max(f => f.Date));
                book["totalMatched"] = MarketMatched(m);
                book["totalAvailable"] = status == "CLOSED" ? 0.0 : MarketAvailable(m);
                book["crossMatching"] = (bool?)p["priceProjection"]?["virtualise"] ?? false;
                book["runnersVoidable"] = false;
                book["version"] = 4000000000L + fills.Count + Orders.Count(o => o.MarketId == m.Id) * 1000L;
                book["runners"] = runners;
                return book;
            }));
        }

        static JArray Matches(List<Order> own, string projection)
        {
            var all = own.SelectMany(o => o.Fills.Select(f => new { o, f })).ToList();
            if (projection == "NO_ROLLUP")
                return new JArray(all.Select(x => new JObject
                {
                    ["betId"] = x.o.BetId, ["matchId"] = x.f.MatchId, ["side"] = x.o.Side, ["price"] = x.f.Price,
                    ["size"] = x.f.Size, ["matchDate"] = Iso(x.f.Date)
                }));
            var groups = projection == "ROLLED_UP_BY_PRICE"
                ? all.GroupBy(x => x.o.Side + "|" + x.f.Price) : all.GroupBy(x => x.o.Side);
            return new JArray(groups.Select(g =>
            {
                double size = R(g.Sum(x => x.f.Size));
                return new JObject
                {
                    ["side"] = g.First().o.Side, ["price"] = R(g.Sum(x => x.f.Price * x.f.Size) / size), ["size"] = size
                };
            }));
        }

        JObject CurrentOrders(Account a, JObject p)
        {
            var betIds = Set(p["betIds"]);
            var marketIds = Set(p["marketIds"]);
            var refs = Set(p["customerOrderRefs"]);
            // The orderBy parameter is ignored. Orders are always sorted by placed date, and
            // sortDir only reverses that order. The dateRange always filters on the placed date,
            // whereas the exchange applies it to the field chosen by orderBy.
            string proj = (string)p["orderProjection"] ?? "ALL";
            DateTime? from = (DateTime?)p["dateRange"]?["from"], to = (DateTime?)p["dateRange"]?["to"];
            var list = Orders.Where(o => o.Account == a.UserName && o.Shown && Market(o.MarketId).Status(Now) != "CLOSED"
                    && (betIds == null || betIds.Contains(o.BetId)) && (marketIds == null || marketIds.Contains(o.MarketId))
                    && (refs == null || refs.Contains(o.CustomerOrderRef)) && (proj == "ALL" || o.Status == proj)
                    && (from == null || o.Placed >= from.Value.ToUniversalTime()) && (to == null || o.Placed <= to.Value.ToUniversalTime()))
                .OrderBy(o => o.Placed).ToList();
            if ((string)p["sortDir"] == "LATEST_TO_EARLIEST") list.Reverse();
            int skip = (int?)p["fromRecord"] ?? 0, count = (int?)p["recordCount"] ?? 1000;
            if (count <= 0 || count > 1000) count = 1000;
            return new JObject
            {
                ["currentOrders"] = new JArray(list.Skip(skip).Take(count).Select(o =>
                {
                    var s = new JObject
                    {
                        ["betId"] = o.BetId, ["marketId"] = o.MarketId, ["selectionId"] = o.SelectionId, ["handicap"] = o.Handicap,
                        ["priceSize"] = new JObject { ["price"] = o.Price, ["size"] = o.Size }, ["bspLiability"] = 0.0,
                        ["side"] = o.Side, ["status"] = o.Status, ["persistenceType"] = o.Persistence, ["orderType"] = "LIMIT",
                        ["placedDate"] = Iso(o.Placed)
                    };
                    if (o.Fills.Count > 0) s["matchedDate"] = Iso(o.Fills.Last().Date);
                    s["averagePriceMatched"] = o.AvgPrice;
                    s["sizeMatched"] = o.Matched;
                    s["sizeRemaining"] = o.Remaining;
                    s["sizeLapsed"] = o.Lapsed;
                    s["sizeCancelled"] = o.Cancelled;
                    s["sizeVoided"] = 0.0;
                    s["regulatorCode"] = "GIBRALTAR REGULATOR";
                    if (o.CustomerOrderRef != null) s["customerOrderRef"] = o.CustomerOrderRef;
                    return s;
                })),
                ["moreAvailable"] = list.Count > skip + count
            };
        }

        /// <summary>SETTLED: matched bets of closed markets; CANCELLED and LAPSED: the bets with such parts
        /// that are done; VOIDED: none.</summary>
        JObject ClearedOrders(Account a, JObject p)
        {
            // The groupBy, settledDateRange and includeItemDescription parameters are ignored.
            // Every item stands for a single bet, and a request for VOIDED bets returns an empty
            // list. The exchange applies these parameters and can group bets and report voided
            // ones.
            string betStatus = (string)p["betStatus"] ?? throw new ApiError("INVALID_INPUT_DATA", "betStatus is required");
            var eventTypeIds = Set(p["eventTypeIds"]);
            var eventIds = Set(p["eventIds"]);
            var marketIds = Set(p["marketIds"]);
            var betIds = Set(p["betIds"]);
            var runnerIds = Set(p["runnerIds"]);
            string side = (string)p["side"];
            var items = new List<JObject>();
            foreach (var o in Orders.Where(o => o.Account == a.UserName))
            {
                var m = Market(o.MarketId);
                bool closed = m.Status(Now) == "CLOSED";
                if ((eventTypeIds != null && !eventTypeIds.Contains(m.Event.EventType.Id)) || (eventIds != null && !eventIds.Contains(m.EventId))
                    || (marketIds != null && !marketIds.Contains(m.Id)) || (betIds != null && !betIds.Contains(o.BetId))
                    || (runnerIds != null && !runnerIds.Contains(o.SelectionId.ToString())) || (side != null && side != o.Side))
                    continue;
                var it = new JObject
                {
                    ["eventTypeId"] = m.Event.EventType.Id, ["eventId"] = m.EventId, ["marketId"] = m.Id, ["selectionId"] = o.SelectionId,
                    ["handicap"] = o.Handicap, ["betId"] = o.BetId, ["placedDate"] = Iso(o.Placed), ["persistenceType"] = o.Persistence,
                    ["orderType"] = "LIMIT", ["side"] = o.Side, ["priceRequested"] = o.Price, ["betCount"] = 1, ["priceReduced"] = false
                };
                if (o.CustomerOrderRef != null) it["customerOrderRef"] = o.CustomerOrderRef;
                if (betStatus == "SETTLED" && closed && o.Matched > 0)
                {
                    double profit = R(o.IfWin(m.WinnerId()));
                    it["settledDate"] = Iso(m.End);
                    it["lastMatchedDate"] = Iso(o.Fills.Last().Date);
                    it["priceMatched"] = o.AvgPrice;
                    it["sizeSettled"] = o.Matched;
                    it["profit"] = profit;
                    it["betOutcome"] = profit >= 0 ? "WON" : "LOST";
                    items.Add(it);
                }
                else if ((betStatus == "CANCELLED" && o.Cancelled > 0 || betStatus == "LAPSED" && o.Lapsed > 0) && o.Remaining <= 0)
                {
                    it["settledDate"] = Iso(closed ? m.End : Now);
                    it["sizeCancelled"] = betStatus == "CANCELLED" ? o.Cancelled : o.Lapsed;
                    items.Add(it);
                }
            }
            int skip = (int?)p["fromRecord"] ?? 0, count = (int?)p["recordCount"] ?? 1000;
            if (count <= 0 || count > 1000) count = 1000;
            return new JObject { ["clearedOrders"] = new JArray(items.Skip(skip).Take(count)), ["moreAvailable"] = items.Count > skip + count };
        }

        /// <summary>If-win profit per runner from the account's matched bets.</summary>
        JArray ProfitAndLoss(Account a, JObject p)
        {
            var ids = Set(p["marketIds"]) ?? throw new ApiError("INVALID_INPUT_DATA", "marketIds is required");
            bool settled = (bool?)p["includeSettledBets"] ?? false, net = (bool?)p["netOfCommission"] ?? false;
            return new JArray(ids.Select(Market).Where(m => m != null && (settled || m.Status(Now) != "CLOSED")).Select(m =>
            {
                var mine = Orders.Where(o => o.Account == a.UserName && o.MarketId == m.Id).ToList();
                var o = new JObject { ["marketId"] = m.Id };
                // The commission rate is fixed at 5 percent here. The exchange applies the
                // market's own base rate less the account's discount.
                if (net) o["commissionApplied"] = 5.0;
                o["profitAndLosses"] = new JArray(m.Runners.OrderBy(r => r.SortPriority).Select(r =>
                {
                    double ifWin = R(mine.Sum(x => x.IfWin(r.SelectionId)));
                    return new JObject { ["selectionId"] = r.SelectionId, ["ifWin"] = net && ifWin > 0 ? R(ifWin * 0.95) : ifWin };
                }));
                return o;
            }));
        }
    }
}
