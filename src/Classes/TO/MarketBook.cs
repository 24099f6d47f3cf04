/*
 * Describes the exchange's market book answer for Newtonsoft. A MarketBook carries one Runner per
 * selection, each with ExchangePrices ladders made of PriceSize pairs and, when asked for, the
 * account's orders and matches on that runner. A Runner names itself by RunId, built anew from
 * selection id and handicap on each read. PriceSize is the only type here that compares by value,
 * and Copy lets a caller change a pair without touching the list it came from.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    /*Dynamic data of a market: status, prices, volumes and (on request) the account's orders.*/
    public class MarketBook
    {
        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "status")]
        public MarketStatus Status { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        [JsonProperty(PropertyName = "betDelay")]
        public int BetDelay { get; set; }

        /// <summary>
        /// Not nullable, so a book without the field reads as not in play.
        /// </summary>
        [JsonProperty(PropertyName = "inplay")]
        public bool IsInplay { get; set; }

        /// <summary>
        /// Null when the answer leaves it out.
        /// </summary>
        [JsonProperty(PropertyName = "lastMatchTime")]
        public DateTime? LastMatchTime { get; set; }

        [JsonProperty(PropertyName = "totalMatched")]
        public double TotalMatched { get; set; }

        [JsonProperty(PropertyName = "runners")]
        public List<Runner> Runners { get; set; }
    }

    public class Runner
    {
        [JsonProperty(PropertyName = "selectionId")]
        public long SelectionId { get; set; }

        /// <summary>
        /// Nullable, unlike RunnerDescription.Handicap, so RunId gets null rather than 0 when the
        /// answer has no handicap.
        /// </summary>
        [JsonProperty(PropertyName = "handicap")]
        public double? Handicap { get; set; }

        [JsonProperty(PropertyName = "status")]
        public RunnerStatus Status { get; set; }

        /// <summary>
        /// Null when the answer has no last traded price.
        /// </summary>
        [JsonProperty(PropertyName = "lastPriceTraded")]
        public double? LastPriceTraded { get; set; }

        [JsonProperty(PropertyName = "totalMatched")]
        public double TotalMatched { get; set; }

        [JsonProperty(PropertyName = "ex")]
        public ExchangePrices ExchangePrices { get; set; }

        /// <summary>
        /// Orders and Matches stay null when the answer lacks them, so read them with a null check.
        /// </summary>
        [JsonProperty(PropertyName = "orders")]
        public List<RunnerOrder> Orders { get; set; }

        [JsonProperty(PropertyName = "matches")]
        public List<RunnerMatch> Matches { get; set; }

        /// <summary>
        /// Built on each read, so two reads give two RunnerId objects.
        /// </summary>
        [JsonIgnore]
        public RunnerId RunId => new RunnerId(SelectionId, Handicap);
    }

    public class ExchangePrices
    {
        [JsonProperty(PropertyName = "availableToBack")]
        public List<PriceSize> AvailableToBack { get; set; }

        [JsonProperty(PropertyName = "availableToLay")]
        public List<PriceSize> AvailableToLay { get; set; }

        [JsonProperty(PropertyName = "tradedVolume")]
        public List<PriceSize> TradedVolume { get; set; }
    }

    /// <summary>
    /// Equal when price and size are equal.
    /// </summary>
    public class PriceSize
    {
        [JsonProperty(PropertyName = "price")]
        public double Price { get; set; }

        [JsonProperty(PropertyName = "size")]
        public double Size { get; set; }

        public PriceSize()
        {
        }

        public PriceSize(double price, double size)
        {
            Price = price;
            Size = size;
        }

        /// <summary>
        /// A new object with the same values, so changing the copy leaves this pair as it was.
        /// </summary>
        public PriceSize Copy()
        {
            return new PriceSize(Price, Size);
        }

        public override bool Equals(object obj)
        {
            // Exact double comparison: 2.5 and 2.5000001 are different pairs.
            return obj is PriceSize other && Price == other.Price && Size == other.Size;
        }

        public override int GetHashCode()
        {
            // Size's hash is multiplied by 31 so that (2, 3) and (3, 2) need not hash alike, as
            // they would with a plain XOR. Equal pairs always hash alike. A pair kept in a hashed
            // set must keep its Price and Size unchanged while it is there.
            return Price.GetHashCode() ^ (Size.GetHashCode() * 31);
        }
    }

    /*An order of the account on a runner, as the market book carries it.*/
    public class RunnerOrder
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        [JsonProperty(PropertyName = "status")]
        public OrderStatus Status { get; set; }

        [JsonProperty(PropertyName = "persistenceType")]
        public PersistenceType PersistenceType { get; set; }

        [JsonProperty(PropertyName = "side")]
        public Side Side { get; set; }

        [JsonProperty(PropertyName = "price")]
        public double Price { get; set; }

        [JsonProperty(PropertyName = "size")]
        public double Size { get; set; }

        [JsonProperty(PropertyName = "placedDate")]
        public DateTime? PlacedDate { get; set; }

        [JsonProperty(PropertyName = "avgPriceMatched")]
        public double? AvgPriceMatched { get; set; }

        [JsonProperty(PropertyName = "sizeRemaining")]
        public double? SizeRemaining { get; set; }

        [JsonProperty(PropertyName = "customerOrderRef")]
        public string CustomerOrderRef { get; set; }
    }

    /*A match of the account on a runner, as the market book carries it.*/
    public class RunnerMatch
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        [JsonProperty(PropertyName = "side")]
        public Side Side { get; set; }

        [JsonProperty(PropertyName = "price")]
        public double Price { get; set; }

        [JsonProperty(PropertyName = "size")]
        public double Size { get; set; }

        /// <summary>
        /// Not nullable: a match without a date reads as DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "matchDate")]
        public DateTime MatchDate { get; set; }
    }
}
