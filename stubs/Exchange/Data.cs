// Stand-in for the exchange's servers and the vendor's subscription website, for running and testing
// the program here. This file: the data the stand-in serves (read from data.json), what the clock
// makes of it (market status, in-play, scores), and the exchange's odds ladder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Exchange
{
    class Data
    {
        public List<Account> Accounts = new List<Account>();
        public Dictionary<string, double> MinStakes = new Dictionary<string, double>();
        public Dictionary<string, double> CurrencyRates = new Dictionary<string, double>();
        public List<EventType> EventTypes = new List<EventType>();
        public List<Competition> Competitions = new List<Competition>();
        public List<Event> Events = new List<Event>();
        public List<Market> Markets = new List<Market>();
        /// <summary>versions.json as the program reads it: earliestVersion, latestVersion, disabledVersions.</summary>
        public Newtonsoft.Json.Linq.JObject Versions;

        /// <summary>Reads the file and fixes every start time relative to t0 (the server's start).</summary>
        public static Data Load(string path, DateTime t0)
        {
            var d = JsonConvert.DeserializeObject<Data>(File.ReadAllText(path));
            foreach (var e in d.Events)
            {
                e.Competition = d.Competitions.First(c => c.Id == e.CompetitionId);
                e.EventType = d.EventTypes.First(t => t.Id == e.Competition.EventTypeId);
                e.Start = t0.AddMinutes(e.StartMinutes);
                e.End = e.Start.AddMinutes(e.DurationMinutes ?? DefaultDuration(e.EventType.Id));
            }
            foreach (var m in d.Markets)
            {
                m.Event = d.Events.First(e => e.Id == m.EventId);
                m.Start = m.StartMinutes == null ? m.Event.Start : t0.AddMinutes(m.StartMinutes.Value);
                m.End = m.Start + (m.Event.End - m.Event.Start);
            }
            return d;
        }

        static double DefaultDuration(string eventTypeId)
        {
            switch (eventTypeId)
            {
                case "1": return 105;   // two halves of 45 minutes and a 15-minute break
                case "2": return 150;
                case "7": return 4;
                default: return 120;
            }
        }
    }

    class Account
    {
        public string UserName, Password, Email, Currency = "GBP";
        public double Balance;
    }

    class EventType { public string Id, Name; }

    class Competition { public string Id, Name, EventTypeId, Region; }

    class Incident { public int Minute; public string Team, Type; }

    class Event
    {
        public string Id, Name, CompetitionId, CountryCode, Timezone = "Europe/London", Venue;
        public double StartMinutes;
        public double? DurationMinutes;
        public bool Video;
        public List<Incident> Incidents = new List<Incident>();
        public List<int[]> Sets = new List<int[]>();
        [JsonIgnore] public Competition Competition;
        [JsonIgnore] public EventType EventType;
        [JsonIgnore] public DateTime Start, End;

        public string Home => Name.Contains(" v ") ? Name.Substring(0, Name.IndexOf(" v ")) : Name;
        public string Away => Name.Contains(" v ") ? Name.Substring(Name.IndexOf(" v ") + 3) : "";

        /// <summary>Match minute of a football game (1..90) from the minutes since its start.</summary>
        public static int FootballMinute(double sinceStart)
        {
            if (sinceStart < 45) return (int)sinceStart + 1;
            if (sinceStart < 60) return 45;
            return Math.Min(90, (int)(sinceStart - 15) + 1);
        }

        /// <summary>The score at a moment: goals for football, sets won for tennis.</summary>
        public int[] ScoreAt(DateTime t)
        {
            var s = new int[2];
            if (EventType.Id == "2")
            {
                foreach (var set in Sets.Take(TennisSetsDone(t)))
                    s[set[0] > set[1] ? 0 : 1]++;
            }
            else
            {
                int minute = FootballMinute((t - Start).TotalMinutes);
                foreach (var i in Incidents.Where(i => i.Type == "Goal" && i.Minute <= minute))
                    s[i.Team == "home" ? 0 : 1]++;
            }
            return s;
        }

        /// <summary>Tennis: one game every four minutes from the start.</summary>
        public int TennisGamesPlayed(DateTime t) => t < Start ? 0 : (int)((t - Start).TotalMinutes / 4);

        public int TennisSetsDone(DateTime t)
        {
            int g = TennisGamesPlayed(t), n = 0;
            foreach (var set in Sets)
            {
                if (g < set[0] + set[1]) break;
                g -= set[0] + set[1];
                n++;
            }
            return t >= End ? Sets.Count : n;
        }
    }

    class Market
    {
        public string Id, EventId, Name, RaceName, MarketType, BettingType = "ODDS";
        public double? StartMinutes;
        public bool TurnInPlayEnabled;
        public int InPlayDelay = 5, NumberOfWinners = 1;
        public long? Winner;
        public List<Runner> Runners = new List<Runner>();
        [JsonIgnore] public Event Event;
        [JsonIgnore] public DateTime Start, End;

        /// <summary>OPEN before the start; after it OPEN in play, or SUSPENDED if it does not turn in play; CLOSED at the end.</summary>
        public string Status(DateTime now) =>
            now >= End ? "CLOSED" : now >= Start && !TurnInPlayEnabled ? "SUSPENDED" : "OPEN";

        public bool InPlay(DateTime now) => TurnInPlayEnabled && now >= Start && now < End;

        public int BetDelay(DateTime now) => InPlay(now) ? InPlayDelay : 0;

        public Runner Runner(long selectionId) => Runners.FirstOrDefault(r => r.SelectionId == selectionId);

        /// <summary>The winning selection of a closed market: from the final score for match odds and
        /// over/under markets, else the data's winner, else the first runner.</summary>
        public long WinnerId()
        {
            var sorted = Runners.OrderBy(r => r.SortPriority).ToList();
            if (Event.EventType.Id == "1" || Event.EventType.Id == "2")
            {
                var s = Event.ScoreAt(End);
                if (MarketType == "MATCH_ODDS")
                    return s[0] > s[1] ? sorted[0].SelectionId : s[1] > s[0] ? sorted[1].SelectionId
                        : sorted[sorted.Count - 1].SelectionId;
                if (MarketType.StartsWith("OVER_UNDER_"))
                {
                    double line = int.Parse(MarketType.Substring(11)) / 10.0;
                    return sorted.First(r => r.Name.StartsWith(s[0] + s[1] > line ? "Over" : "Under")).SelectionId;
                }
            }
            return Winner ?? sorted[0].SelectionId;
        }
    }

    class Runner
    {
        public long SelectionId;
        public string Name;
        public int SortPriority;
        public double Handicap;
        public Dictionary<string, string> Metadata = new Dictionary<string, string>();
        public List<double[]> Back = new List<double[]>(), Lay = new List<double[]>(), Traded = new List<double[]>();
        public double? LastPriceTraded;
    }

    /// <summary>The exchange's price ladder, 1.01 to 1000.</summary>
    static class Ladder
    {
        static readonly double[][] Bands =
        {
            new[] { 2, 0.01 }, new[] { 3, 0.02 }, new[] { 4, 0.05 }, new[] { 6, 0.1 }, new[] { 10, 0.2 },
            new[] { 20, 0.5 }, new[] { 30, 1.0 }, new[] { 50, 2.0 }, new[] { 100, 5.0 }, new[] { 1000, 10.0 }
        };

        public static bool OnLadder(double price)
        {
            if (price < 1.01 - 1e-9 || price > 1000 + 1e-9) return false;
            double low = 1.0;
            foreach (var b in Bands)
            {
                if (price <= b[0] + 1e-9)
                {
                    double k = (price - low) / b[1];
                    return Math.Abs(k - Math.Round(k)) < 1e-6;
                }
                low = b[0];
            }
            return false;
        }
    }
}
