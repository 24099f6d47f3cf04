/*
 * Mutable record of one hypothetical bet held in Outcome's what-if list, whose properties are
 * overwritten in place when a bet with the same id is updated.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;

namespace NortaTor.F.Outcome
{
    public class WhatIfBet
    {
        public WhatIfBet(int betId, string mid, RunnerId runId, Side side, double size, double price)
        {
            BetId = betId;
            MarketId = mid;
            RunId = runId;
            Side = side;
            Size = size;
            Price = price;
        }

        public int BetId { get; set; }
        public string MarketId { get; set; }
        public RunnerId RunId { get; set; }
        public Side Side { get; set; }
        public double Size { get; set; }
        public double Price { get; set; }

        public override string ToString()
        {
            return $"WhatIfBet: {BetId}, {MarketId}, {RunId}, {Side}, {Size}@{Price}";
        }
    }
}
