// Stand-in for the exchange's servers (identity, betting and account JSON-RPC, navigation menu, in-play
// timeline, live-video list, chart and silk images) and the vendor's subscription website, for running
// and testing the program here. All hosts are served on one base URL and told apart by path alone.
// Usage: mono Exchange.exe <port>   (listens on http://127.0.0.1:<port>/, data from data.json beside it)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Exchange
{
    static class Program
    {
        static Store store;

        /// <summary>A 1x1 transparent PNG: the chart and the silks (no renderer is rebuilt).</summary>
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            var dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            store = new Store(Data.Load(dataPath, DateTime.UtcNow));
            Http.Serve(port, req => { lock (store) return Route(req); });
        }

        static Reply Route(Request req)
        {
            string token = req.Header("X-Authentication");
            req.Query.TryGetValue("eventId", out var eventId);
            switch (req.Path)
            {
                case "/api/login": return Json(Login(req.Header("X-Application"), req.Body));
                case "/api/logout": return Json(Session(token, true));
                case "/api/keepAlive": return Json(Session(token, false));
                case "/exchange/betting/json-rpc/v1": return Json(store.Rpc(false, req.Body, token));
                case "/exchange/account/json-rpc/v1": return Json(store.Rpc(true, req.Body, token));
                case "/exchange/betting/rest/v1/en/navigation/menu.json": return Menu(token);
                case "/inplayservice/v1/eventTimeline": return Json(Timeline(eventId));
                case "/quickjscript/events_lib.js": return Text(200, "application/javascript", LiveVideo());
                case "/LoadRunnerInfoChartAction": case "/LoadRunnerInfoChartAction/": return new Reply { Type = "image/png", Body = BlankPng };
                // The vendor's licence server: it knows no subscription and refuses every report.
                case "/php/mail_to_user_data.php": return Json(new JObject { ["subs"] = new JArray() });
                case "/php/app_subs_history_length.php": return Json(new JObject { ["len"] = "0" });
                case "/php/check_subscription_action.php":
                case "/php/check_subscription_status.php":
                    return Json(new JObject { ["status"] = "REFUSED", ["error"] = "NO_SUBSCRIPTION" }, 403);
                // Not part of the licence verdict: the version requirements of data.json, for the new-version check.
                case "/versions.json": return Json(store.Data.Versions);
                case "/next-update-2": case "/next-update-2/": case "/registration": case "/registration/":
                case "/pricing-5": case "/pricing-5/": case "/download": case "/download/":
                    return Text(200, "text/html; charset=utf-8", "<!DOCTYPE html><html><head><title>News</title></head><body>" +
                        "<h1>News</h1><p>No subscription can be had on this stand-in site.</p></body></html>");
            }
            if (req.Path.StartsWith("/feeds_images/")) return new Reply { Type = "image/png", Body = BlankPng };
            return Text(404, "text/plain", "Not found");
        }

        static Reply Json(JToken json, int status = 200) =>
            new Reply { Status = status, Body = Encoding.UTF8.GetBytes(json.ToString(Formatting.None)) };

        static Reply Text(int status, string type, string text) =>
            new Reply { Status = status, Type = type, Body = Encoding.UTF8.GetBytes(text) };

        // ---- identity -----------------------------------------------------------------------------

        static JObject Login(string appKey, string body)
        {
            var f = Http.Form(body);
            f.TryGetValue("username", out var user);
            f.TryGetValue("password", out var password);
            var a = store.Data.Accounts.FirstOrDefault(x => x.UserName == user && x.Password == password);
            string token = "";
            if (a != null)
            {
                token = Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray());
                // Sessions held here never expire: only logout or a restart ends them, so
                // keepAlive just checks the token. The exchange's sessions time out when they are
                // not kept alive.
                store.Sessions[token] = a;
            }
            return new JObject
            {
                ["token"] = token, ["product"] = appKey ?? "", ["status"] = a != null ? "SUCCESS" : "FAIL",
                ["error"] = a != null ? "" : user == null || password == null ? "INPUT_VALIDATION_ERROR" : "INVALID_USERNAME_OR_PASSWORD"
            };
        }

        /// <summary>logout (ends the session) and keepAlive.</summary>
        static JObject Session(string token, bool logout)
        {
            string error = string.IsNullOrEmpty(token) ? "NO_SESSION" : !store.Sessions.ContainsKey(token) ? "INVALID_SESSION_INFORMATION" : "";
            if (logout && error == "") store.Sessions.Remove(token);
            return new JObject { ["token"] = token ?? "", ["product"] = "", ["status"] = error == "" ? "SUCCESS" : "FAIL", ["error"] = error };
        }

        // ---- navigation menu ----------------------------------------------------------------------

        /// <summary>EVENT_TYPE > GROUP (competition) > EVENT > MARKET; for horse racing
        /// EVENT_TYPE > GROUP > RACE > MARKET. Compact JSON, ids as strings, always gzipped.</summary>
        static Reply Menu(string token)
        {
            try { store.SessionAccount(token); }
            catch (ApiError e)
            {
                return Json(new JObject { ["faultcode"] = "Client", ["faultstring"] = e.Code, ["detail"] = new JObject
                    { ["exceptionname"] = "APINGException", ["APINGException"] = new JObject { ["errorCode"] = e.Code } } }, 400);
            }
            var now = DateTime.UtcNow;
            var open = store.Data.Markets.Where(m => m.Status(now) != "CLOSED").ToList();
            var root = new JObject { ["type"] = "GROUP", ["name"] = "ROOT", ["id"] = 0 };
            root["children"] = new JArray(store.Data.EventTypes.Where(t => open.Any(m => m.Event.EventType == t)).Select(t =>
                Node("EVENT_TYPE", t.Id, t.Name, store.Data.Competitions.Where(c => c.EventTypeId == t.Id && open.Any(m => m.Event.Competition == c))
                    .Select(c => Node("GROUP", c.Id, c.Name, t.Id == "7" ? Races(open.Where(m => m.Event.Competition == c))
                        : store.Data.Events.Where(e => e.Competition == c && open.Any(m => m.Event == e))
                            .Select(e => EventNode(e, open.Where(m => m.Event == e))))))));
            byte[] json = Encoding.UTF8.GetBytes(root.ToString(Formatting.None));
            var zipped = new MemoryStream();
            using (var gz = new GZipStream(zipped, CompressionMode.Compress)) gz.Write(json, 0, json.Length);
            return new Reply { Body = zipped.ToArray(), Encoding = "gzip" };
        }

        static JObject Node(string type, string id, string name, IEnumerable<JObject> children) =>
            new JObject { ["type"] = type, ["name"] = name, ["id"] = id, ["children"] = new JArray(children) };

        static JObject EventNode(Event e, IEnumerable<Market> markets)
        {
            var n = new JObject { ["type"] = "EVENT", ["name"] = e.Name, ["id"] = e.Id, ["countryCode"] = e.CountryCode };
            n["children"] = new JArray(markets.Select(MarketNode));
            return n;
        }

        /// <summary>One RACE per meeting and start time; its id is the event id and the UTC start "HHmm".</summary>
        static IEnumerable<JObject> Races(IEnumerable<Market> markets) =>
            markets.GroupBy(m => m.Event.Id + "." + m.Start.ToString("HHmm")).OrderBy(g => g.First().Start).Select(g =>
            {
                var m = g.First();
                var n = new JObject
                {
                    ["type"] = "RACE", ["name"] = m.RaceName ?? m.Name, ["id"] = g.Key, ["startTime"] = Store.Iso(m.Start),
                    ["venue"] = m.Event.Venue ?? m.Event.Name, ["countryCode"] = m.Event.CountryCode
                };
                n["children"] = new JArray(g.Select(MarketNode));
                return n;
            });

        static JObject MarketNode(Market m) => new JObject
        {
            ["type"] = "MARKET", ["name"] = m.Name, ["id"] = m.Id, ["exchangeId"] = "1", ["marketType"] = m.MarketType,
            ["marketStartTime"] = Store.Iso(m.Start), ["numberOfWinners"] = m.NumberOfWinners
        };

        // ---- in-play timeline ---------------------------------------------------------------------

        /// <summary>The event's score and incidents as the clock has reached them; "{}" before the start
        /// and for events without a score.</summary>
        static JObject Timeline(string eventId)
        {
            var e = store.Data.Events.FirstOrDefault(x => x.Id == eventId);
            var now = DateTime.UtcNow;
            if (e == null || now < e.Start || (e.EventType.Id != "1" && e.EventType.Id != "2")) return new JObject();
            bool complete = now >= e.End;
            double since = (now - e.Start).TotalMinutes;
            var home = new JObject { ["name"] = e.Home };
            var away = new JObject { ["name"] = e.Away };
            var game = new JObject { ["eventId"] = e.Id, ["eventTypeId"] = e.EventType.Id };
            var score = e.ScoreAt(complete ? e.End : now);
            if (e.EventType.Id == "1")
            {
                int minute = Event.FootballMinute(since);
                var seen = e.Incidents.Where(i => i.Minute <= minute).ToList();
                foreach (var (team, side) in new[] { (home, "home"), (away, "away") })
                {
                    var mine = seen.Where(i => i.Team == side).ToList();
                    int yellow = mine.Count(i => i.Type == "YellowCard"), red = mine.Count(i => i.Type == "RedCard");
                    team["score"] = mine.Count(i => i.Type == "Goal").ToString();
                    team["halfTimeScore"] = since >= 45 ? mine.Count(i => i.Type == "Goal" && i.Minute <= 45).ToString() : "";
                    team["fullTimeScore"] = complete ? team["score"] : "";
                    team["numberOfYellowCards"] = yellow.ToString();
                    team["numberOfRedCards"] = red.ToString();
                    team["numberOfCards"] = (yellow + red).ToString();
                    team["numberOfCorners"] = mine.Count(i => i.Type == "Corner").ToString();
                    team["numberOfCornersFirstHalf"] = mine.Count(i => i.Type == "Corner" && i.Minute <= 45).ToString();
                    team["numberOfCornersSecondHalf"] = mine.Count(i => i.Type == "Corner" && i.Minute > 45).ToString();
                    team["bookingPoints"] = (yellow * 10 + red * 25).ToString();
                }
                game["timeElapsed"] = minute.ToString();
                game["elapsedRegularTime"] = minute;
                game["inPlayMatchStatus"] = complete ? "SecondHalfEnd" : since < 45 ? "FirstHalfKickOff" : since < 60 ? "FirstHalfEnd" : "SecondHalfKickOff";
                game["updateDetails"] = new JArray(seen.Select((i, k) => new JObject
                {
                    ["updateTime"] = Store.Iso(e.Start.AddMinutes(i.Minute > 45 ? i.Minute + 15 : i.Minute)), ["updateId"] = k + 1,
                    ["team"] = i.Team, ["teamName"] = i.Team == "home" ? e.Home : e.Away, ["matchTime"] = i.Minute,
                    ["elapsedRegularTime"] = i.Minute, ["type"] = i.Type, ["updateType"] = i.Type
                }));
            }
            else
            {
                // One game every four minutes; the games of a set are spread evenly up to its final score.
                int played = complete ? int.MaxValue : e.TennisGamesPlayed(now), g = played, total = 0;
                var seqHome = new JArray(); var seqAway = new JArray();
                int[] current = { 0, 0 };
                foreach (var set in e.Sets)
                {
                    int n = set[0] + set[1];
                    if (g >= n) { seqHome.Add(set[0].ToString()); seqAway.Add(set[1].ToString()); g -= n; total += n; continue; }
                    current = new[] { (int)Math.Round((double)g * set[0] / n, MidpointRounding.AwayFromZero), 0 };
                    current[1] = g - current[0];
                    seqHome.Add(current[0].ToString()); seqAway.Add(current[1].ToString());
                    total += g;
                    break;
                }
                string[] points = { "0", "15", "30", "40" };
                // The point score is a cycle of the elapsed minutes, not the game's real points.
                // For example, since = 5 gives 5 % 4 = 1, so home shows "15" and away shows
                // points[2] = "30".
                string pts = complete ? "" : points[(int)(since % 4)];
                foreach (var (team, k) in new[] { (home, 0), (away, 1) })
                {
                    team["score"] = pts == "" ? "" : k == 0 ? pts : points[((int)(since % 4) + 1) % 4];
                    team["sets"] = score[k].ToString();
                    team["games"] = current[k].ToString();
                    team["gameSequence"] = k == 0 ? seqHome : seqAway;
                    team["highlight"] = !complete && total % 2 == k;
                }
                game["timeElapsed"] = ((int)since).ToString();
                game["elapsedRegularTime"] = (int)since;
                game["updateDetails"] = new JArray();
            }
            game["score"] = new JObject { ["home"] = home, ["away"] = away };
            game["status"] = complete ? "COMPLETE" : "IN_PLAY";
            return game;
        }

        // ---- live video ---------------------------------------------------------------------------

        /// <summary>One addEvent statement per event flagged with video: the market ids without "1." in
        /// a new Array, then eight arguments of which the sixth is the event id. Statements are
        /// joined by ';' with nothing between them (the reader splits on ';' and parses each piece).</summary>
        static string LiveVideo()
        {
            var now = DateTime.UtcNow;
            var sb = new StringBuilder();
            foreach (var e in store.Data.Events.Where(x => x.Video))
            {
                var ids = store.Data.Markets.Where(m => m.Event == e && m.Status(now) != "CLOSED").Select(m => "'" + m.Id.Substring(2) + "'").ToList();
                if (ids.Count == 0) continue;
                string name = e.Name.Replace("'", "").Replace(";", "");
                sb.Append("addEvent('" + name + "',new Array(" + string.Join(",", ids) + "),'" + e.EventType.Id + "','" + e.Competition.Id +
                    "','" + e.Start.ToString("yyyyMMddHHmm") + "',1,0," + e.Id + ",'" + e.CountryCode + "',0);");
            }
            return sb.ToString();
        }
    }
}
