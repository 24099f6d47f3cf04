/*
 * An unmatched bet that can be turned into a LIMIT place instruction. Small stakes are sent at a
 * fixed extreme price while the requested price is kept as the target. Equality and hashing are
 * keyed on the bet id.
 */
using NortaTor.Classes.TO;
using NortaTor.Controls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public class UnmatchedBet : Bet, IToPlaceInstruction
    {
        public bool KeepTheBet { get; set; }
        public DateTime PlacedDate { get; set; }
        public Double? Profit { get; private set; } = null;

        public UnmatchedBet(String betId, Side side, Double stake, Double odds,
            RunnerId runId, String runnerName, String marketId, Boolean keepTheBet, DateTime placedDate,
            String COR = null, Double? profit = null) :
            base(betId, marketId, runId, runnerName, side, stake, odds, COR)
        {
            KeepTheBet = keepTheBet;
            PlacedDate = placedDate;
            Profit = profit;
        }

        /// <summary>
        /// Copies the base fields and KeepTheBet only; PlacedDate keeps its default and Profit
        /// stays null.
        /// </summary>
        public UnmatchedBet(UnmatchedBet ub) :
            base(ub.BetId, ub.MarketId, ub.RunId, ub.RunnerName, ub.Side, ub.Size, ub.Price, ub.CustomerOrderRef)
        {
            KeepTheBet = ub.KeepTheBet;
        }

        public UnmatchedBet(String marketId, RunnerId runId, Side side, Double odds, Double stake) :
           base(null, marketId, runId, null, side, stake, odds, null)
        {
        }

        /// <summary>
        /// Small stakes use twice the market delay, e.g. 5 becomes 10.
        /// </summary>
        public virtual int BetDelay(int marketDelay) => marketDelay * (Currencies.IsSmallStake(Size) ? 2 : 1);

        /// <summary>
        /// Size is raised to at least Currencies.MinStake, and TargetSize keeps the requested size.
        /// For a small stake the price sent is 1000 for back and 1.01 for lay, while TargetPrice
        /// keeps the requested price.
        /// </summary>
        public PlaceInstruction ToPlaceInstruction() => new PlaceInstruction
        {
            OrderType = OrderType.LIMIT,
            SelectionId = RunId.SelectionId,
            Handicap = RunId.Handicap,
            Side = Side,
            LimitOrder = new LimitOrder
            {
                PersistenceType = PersistenceType.LAPSE,
                Price = Currencies.IsSmallStake(Size) ? (Side.IsBack() ? 1000 : 1.01) : Price,       // iz nekog razloga betfair ima ograničenje na BSP bet-ove. A da bi se bet uparivao i po cenu i ne bi dobio suspended isped reda, treba da ide po konstantnoj ceni. Jer kada dođe u suspended stanje, ja možda neću hteti da bet u njemu ostane
                TargetPrice = Price,
                Size = Math.Max(Size, Currencies.MinStake),
                TargetSize = Size             // ovo se cache-uje zbog EditBet
            }
        };

        public UnmatchedBet ShallowCopy() => (UnmatchedBet)MemberwiseClone();

        public override bool Equals(object obj)
        {
            // Requires the same runtime type, so a subclass instance never equals a base-class
            // instance.
            if (obj == null || GetType() != obj.GetType())
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            var that = (UnmatchedBet)obj;
            // RunId and PlacedDate do not take part in this comparison.
            return BetId == that.BetId && Side == that.Side && MarketId == that.MarketId && Price == that.Price && Size == that.Size;
        }

        public Boolean EqualsWoStake(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            var that = (UnmatchedBet)obj;
            // Like Equals, but PlacedDate is compared instead of Size.
            return BetId == that.BetId && Side == that.Side && MarketId == that.MarketId && Price == that.Price && PlacedDate == that.PlacedDate;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when the bet ids match and differ from
        /// UBetsInCDown.CDownBetId, or when the CORN values match.
        /// </summary>
        public static Boolean EqualBetIdOrCORN(UnmatchedBet ub1, UnmatchedBet ub2) =>
            ub1.BetId == ub2.BetId && ub1.BetId != UBetsInCDown.CDownBetId || ub1.CORN == ub2.CORN;

        public override String ToString() => "Unm " + base.ToString();
        /// <summary>
        /// Only BetId is hashed; Equals and EqualsWoStake both require equal BetId, so bets that
        /// are equal share a hash.
        /// </summary>
        public override int GetHashCode() => BetId.GetHashCode();
    }
}
