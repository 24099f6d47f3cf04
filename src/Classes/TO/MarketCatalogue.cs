/*
 * Describes the exchange's static market answers for Newtonsoft. A MarketCatalogue links its
 * market to its description, event, event type, competition and runners, and each list result
 * pairs one of these with a market count. Event compares by Id, so events gathered from many
 * markets collapse to one per Id in a set. EventType carries the ids the program checks for, and
 * OneOf tests an id against a group of them.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    /*Static data of a market: names, start time, event and runners.*/
    public class MarketCatalogue
    {
        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "marketName")]
        public string MarketName { get; set; }

        /// <summary>
        /// Not nullable: a catalogue without a start time reads as DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "marketStartTime")]
        public DateTime MarketStartTime { get; set; }

        /// <summary>
        /// Description, Event, EventType, Competition and Runners stay null when the answer leaves
        /// them out.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public MarketDescription Description { get; set; }

        [JsonProperty(PropertyName = "event")]
        public Event Event { get; set; }

        [JsonProperty(PropertyName = "eventType")]
        public EventType EventType { get; set; }

        [JsonProperty(PropertyName = "competition")]
        public Competition Competition { get; set; }

        [JsonProperty(PropertyName = "runners")]
        public List<RunnerDescription> Runners { get; set; }
    }

    public class MarketDescription
    {
        [JsonProperty(PropertyName = "bettingType")]
        public MarketBettingType BettingType { get; set; }

        [JsonProperty(PropertyName = "marketType")]
        public string MarketType { get; set; }

        [JsonProperty(PropertyName = "turnInPlayEnabled")]
        public bool IsTurnInPlayEnabled { get; set; }
    }

    public class RunnerDescription
    {
        [JsonProperty(PropertyName = "selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty(PropertyName = "runnerName")]
        public string RunnerName { get; set; }

        /// <summary>
        /// Plain double: an absent handicap reads as 0, whereas Runner.Handicap reads as null.
        /// </summary>
        [JsonProperty(PropertyName = "handicap")]
        public double Handicap { get; set; }

        [JsonProperty(PropertyName = "sortPriority")]
        public int SortPriority { get; set; }

        /// <summary>
        /// Null when the answer has no metadata.
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, string> Metadata { get; set; }

        [JsonIgnore]
        public RunnerId RunId => new RunnerId(SelectionId, Handicap);

        /// <summary>
        /// Runner combos show this text.
        /// </summary>
        public override string ToString()
        {
            return RunnerName;
        }
    }

    public class Event
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty(PropertyName = "openDate")]
        public DateTime? OpenDate { get; set; }

        /// <summary>
        /// One event arrives once per market; equality by Id lets a set hold it once.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Other fields are not compared, so two reads of event 123 with different names are
            // equal. Two events with a null Id are also equal.
            return obj is Event other && Id == other.Id;
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, matching Equals, which treats all null-Id events as one.
            return Id == null ? 0 : Id.GetHashCode();
        }
    }

    public class EventType
    {
        /*The exchange's ids of the event types the program treats apart.*/
        public const string Football = "1";
        /// <summary>
        /// Ids are strings and OneOf compares them exactly, so "2" matches Tennis but " 2" does
        /// not.
        /// </summary>
        public const string Tennis = "2";
        public const string Cricket = "4";
        public const string Horses = "7";
        public const string Basketball = "7522";
        public const string Hockey = "7524";

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        public static bool OneOf(string id, string[] ids)
        {
            // Linear search with string equality: OneOf("7", new[] { Horses, Football }) is true
            // and OneOf("7522", new[] { Football }) is false. A null array makes Array.IndexOf
            // throw.
            return Array.IndexOf(ids, id) >= 0;
        }
    }

    public class Competition
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }

    /*Results of the list operations; combo boxes show their ToString() and saved searches are
      restored by that text.*/
    public class EventTypeResult
    {
        [JsonProperty(PropertyName = "eventType")]
        public EventType EventType { get; set; }

        [JsonProperty(PropertyName = "marketCount")]
        public int MarketCount { get; set; }

        public override string ToString()
        {
            // Null when EventType is missing.
            return EventType?.Name;
        }
    }

    public class CountryCodeResult
    {
        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty(PropertyName = "marketCount")]
        public int MarketCount { get; set; }

        /// <summary>
        /// Not read from JSON, so it stays null, and ToString returns null, until code sets it.
        /// </summary>
        [JsonIgnore]
        public string CountryName { get; set; }

        public override string ToString()
        {
            return CountryName;
        }
    }

    public class MarketTypeResult
    {
        [JsonProperty(PropertyName = "marketType")]
        public string MarketType { get; set; }

        [JsonProperty(PropertyName = "marketCount")]
        public int MarketCount { get; set; }

        public override string ToString()
        {
            return MarketType;
        }
    }

    /// <summary>
    /// Unlike the three results above, it keeps object's ToString, which returns the type name.
    /// </summary>
    public class CompetitionResult
    {
        [JsonProperty(PropertyName = "competition")]
        public Competition Competition { get; set; }

        [JsonProperty(PropertyName = "marketCount")]
        public int MarketCount { get; set; }

        [JsonProperty(PropertyName = "competitionRegion")]
        public string CompetitionRegion { get; set; }
    }

    public class EventResult
    {
        [JsonProperty(PropertyName = "event")]
        public Event Event { get; set; }

        [JsonProperty(PropertyName = "marketCount")]
        public int MarketCount { get; set; }
    }
}
