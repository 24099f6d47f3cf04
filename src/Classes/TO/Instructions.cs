using Newtonsoft.Json;
using System;

namespace NortaTor.Classes.TO
{
    /*Instruction to place one order.*/
    public class PlaceInstruction
    {
        [JsonProperty(PropertyName = "orderType")]
        public OrderType OrderType { get; set; }

        [JsonProperty(PropertyName = "selectionId")]
        public long SelectionId { get; set; }

        [JsonProperty(PropertyName = "handicap")]
        public double? Handicap { get; set; }

        [JsonProperty(PropertyName = "side")]
        public Side Side { get; set; }

        [JsonProperty(PropertyName = "limitOrder")]
        public LimitOrder LimitOrder { get; set; }

        [JsonProperty(PropertyName = "customerOrderRef")]
        public string CustomerOrderRef { get; set; }

        [JsonIgnore]
        public RunnerId RunId => new RunnerId(SelectionId, Handicap);

        /// <summary>
        /// A small stake is sent at a stake or price other than the wanted one (TargetSize,
        /// TargetPrice) and brought to them after placing.
        /// </summary>
        [JsonIgnore]
        public bool IsSmallOrder => LimitOrder != null
            && (LimitOrder.Size != LimitOrder.TargetSize || LimitOrder.Price != LimitOrder.TargetPrice);

        /// <summary>
        /// The order summary of this instruction once placed (practice mode): bet id, placed date
        /// and what was matched at once come from the report; a fully matched order is complete
        /// at the matched price.
        /// </summary>
        public CurrentOrderSummary ToCOS(string marketId, PlaceInstructionReport pir)
        {
            DateTime placed = pir?.PlacedDate ?? CorrectTime.Now;
            double matched = pir?.SizeMatched ?? 0;
            double avgPrice = pir?.AveragePriceMatched ?? 0;
            double remaining = Math.Round(LimitOrder.Size - matched, 2);
            bool complete = remaining <= 0;

            return new CurrentOrderSummary
            {
                BetId = pir?.BetId,
                MarketId = marketId,
                SelectionId = SelectionId.ToString(),
                Handicap = Handicap ?? 0,
                PriceSize = new PriceSize(complete && matched > 0 ? avgPrice : LimitOrder.Price, LimitOrder.Size),
                Side = Side,
                Status = complete ? OrderStatus.EXECUTION_COMPLETE : OrderStatus.EXECUTABLE,
                PersistenceType = LimitOrder.PersistenceType,
                OrderType = OrderType,
                PlacedDate = placed,
                MatchedDate = matched > 0 ? placed : default(DateTime),
                AveragePriceMatched = avgPrice,
                SizeMatched = matched,
                SizeRemaining = complete ? 0 : remaining,
                CustomerOrderRef = CustomerOrderRef
            };
        }
    }

    public class LimitOrder
    {
        [JsonProperty(PropertyName = "size")]
        public double Size { get; set; }

        [JsonProperty(PropertyName = "price")]
        public double Price { get; set; }

        [JsonProperty(PropertyName = "persistenceType")]
        public PersistenceType PersistenceType { get; set; }

        /// <summary>
        /// The wanted stake of a small-stake bet (Size is then the minimum stake).
        /// </summary>
        [JsonIgnore]
        public double TargetSize { get; set; }

        /// <summary>
        /// The wanted price of a small-stake bet (Price is then the extreme price).
        /// </summary>
        [JsonIgnore]
        public double TargetPrice { get; set; }

        public LimitOrder()
        {
        }

        /// <summary>
        /// Price, stake and persistence of the bet, sent as they are.
        /// </summary>
        public LimitOrder(UnmatchedBet ub)
        {
            Price = ub.Price;
            Size = ub.Size;
            TargetPrice = ub.Price;
            TargetSize = ub.Size;
            PersistenceType = Utils.KeepToPersistType(ub.KeepTheBet);
        }
    }

    public class CancelInstruction
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        /// <summary>
        /// Null cancels the whole remaining stake.
        /// </summary>
        [JsonProperty(PropertyName = "sizeReduction")]
        public double? SizeReduction { get; set; }
    }

    public class ReplaceInstruction
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        [JsonProperty(PropertyName = "newPrice")]
        public double NewPrice { get; set; }
    }

    public class UpdateInstruction
    {
        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        [JsonProperty(PropertyName = "newPersistenceType")]
        public PersistenceType NewPersistenceType { get; set; }
    }
}
