using Newtonsoft.Json;
using NortaTor.F.COR;
using System;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    public class CurrentOrderSummaryReport
    {
        [JsonProperty(PropertyName = "currentOrders")]
        public List<CurrentOrderSummary> CurrentOrders { get; set; }

        [JsonProperty(PropertyName = "moreAvailable")]
        public bool MoreAvailable { get; set; }
    }

    /*One current order of the account. Practice mode builds and edits these itself.*/
    public class CurrentOrderSummary
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "selectionId")]
        public string SelectionId { get; set; }

        [JsonProperty(PropertyName = "handicap")]
        public double Handicap { get; set; }

        [JsonProperty(PropertyName = "priceSize")]
        public PriceSize PriceSize { get; set; }

        [JsonProperty(PropertyName = "side")]
        public Side Side { get; set; }

        [JsonProperty(PropertyName = "status")]
        public OrderStatus Status { get; set; }

        [JsonProperty(PropertyName = "persistenceType")]
        public PersistenceType PersistenceType { get; set; }

        [JsonProperty(PropertyName = "orderType")]
        public OrderType OrderType { get; set; }

        [JsonProperty(PropertyName = "placedDate")]
        public DateTime PlacedDate { get; set; }

        [JsonProperty(PropertyName = "matchedDate")]
        public DateTime MatchedDate { get; set; }

        [JsonProperty(PropertyName = "averagePriceMatched")]
        public double AveragePriceMatched { get; set; }

        [JsonProperty(PropertyName = "sizeMatched")]
        public double SizeMatched { get; set; }

        [JsonProperty(PropertyName = "sizeRemaining")]
        public double SizeRemaining { get; set; }

        [JsonProperty(PropertyName = "sizeLapsed")]
        public double SizeLapsed { get; set; }

        [JsonProperty(PropertyName = "sizeCancelled")]
        public double SizeCancelled { get; set; }

        [JsonProperty(PropertyName = "customerOrderRef")]
        public string CustomerOrderRef { get; set; }

        public CurrentOrderSummary()
        {
        }

        [JsonIgnore]
        public RunnerId RunId => new RunnerId(long.Parse(SelectionId), Handicap);

        [JsonIgnore]
        public MRunId MRunId => new MRunId(MarketId, RunId);

        /// <summary>
        /// When the request that made the order was sent (known for this session's "ORD"
        /// numbers), else the placed date.
        /// </summary>
        [JsonIgnore]
        public DateTime SentReqDate => CustOrdRef.UzmiSentReqZaCORN(CORN()) ?? PlacedDate;

        /// <summary>
        /// The runner's traded volume last seen by practice matching.
        /// </summary>
        [JsonIgnore]
        public double RunnerTotalMatched { get; set; }

        [JsonIgnore]
        public double MatchedPriceXSize => AveragePriceMatched * SizeMatched;

        [JsonIgnore]
        public double MatchedProfit => SizeMatched * (AveragePriceMatched - 1);

        /// <summary>
        /// The "ORD" number of the customer order reference, -1 when there is none.
        /// </summary>
        public int CORN()
        {
            return CustOrdRef.UzmiCORN(CustomerOrderRef, CustOrdRef.CORdefaultKey);
        }

        /// <summary>
        /// Placed with the small-stake trick (the reference carries the "SML" tag).
        /// </summary>
        public bool IsSmall()
        {
            return CustOrdRef.SadrziOznaku(CustomerOrderRef, CustOrdRef.SmallOrderKey);
        }

        /// <summary>
        /// The same order for the Chase tool: the same bet, or the same "ORD" number (a replaced
        /// bet comes back under a new bet id) until the chase's replace has registered that new
        /// bet id (DictBetIdCustRef), after which the chase takes it over as its next order.
        /// </summary>
        public bool ChaseEquals(CurrentOrderSummary o)
        {
            if (o == null)
                return false;
            return BetId == o.BetId || CustOrdRef.EqualCORNs(CORN(), o.CORN()) && !DictBetIdCustRef.ContainsBetId(o.BetId);
        }

        /// <summary>
        /// The same bet: the same bet id and price and size, however often it is read. Practice
        /// mode's matched parts share their bet's id but not its size.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is CurrentOrderSummary o && BetId == o.BetId && Equals(PriceSize, o.PriceSize);
        }

        public override int GetHashCode()
        {
            return BetId.GetHashCode();
        }

        /// <summary>
        /// A deep copy: the copy's PriceSize can be changed on its own.
        /// </summary>
        public CurrentOrderSummary Copy()
        {
            var c = (CurrentOrderSummary)MemberwiseClone();
            c.PriceSize = PriceSize?.Copy();
            return c;
        }
    }

    public class ClearedOrderSummaryReport
    {
        [JsonProperty(PropertyName = "moreAvailable")]
        public bool MoreAvailable { get; set; }
    }
}
