/*
 * Wraps one unmatched bet for the countdown list with its placement time, a cancel flag, a
 * countdown action and a deadline. Equals compares the wrapped bets through Bet.AreCORNsEqual, so
 * UBetsInCDown can find a stored item by building a fresh wrapper around any bet with the same
 * CORN.
 */
using System;

namespace NortaTor.Classes
{
    public class UbicItem
    {
        /// <summary>
        /// Stamps the placement time as CorrectTime.Now.
        /// </summary>
        public UbicItem(UnmatchedBet ub)
            : this(ub, CorrectTime.Now)
        {
        }

        public UbicItem(UnmatchedBet ub, DateTime placed)
        {
            UnmatchedBet = ub;
            Placed = placed;
            CancelASAP = false;

            // Only the UnmatchedBetForCDown subtype carries its own action; any other bet counts
            // as a Place.
            if (ub is UnmatchedBetForCDown)
            {
                CDownAction = ((UnmatchedBetForCDown)ub).CDownAction;
            }
            else
            {
                CDownAction = CDownAction.Place;
            }
        }

        public UnmatchedBet UnmatchedBet
        {
            get;
            private set;
        }

        public DateTime Placed
        {
            get;
            private set;
        }

        public bool CancelASAP
        {
            get;
            set;
        }

        /// <summary>
        /// Recomputed from the bet's Size on each read.
        /// </summary>
        public bool IsSmallBet
        {
            get
            {
                return Currencies.IsSmallStake(UnmatchedBet.Size);
            }
        }

        public CDownAction CDownAction
        {
            get;
            set;
        }

        /// <summary>
        /// Set by UBetsInCDown.Add; the timer there removes the item once this time has passed.
        /// </summary>
        public DateTime ShouldBeDoneBy
        {
            get;
            set;
        }

        public override string ToString()
        {            
            // Shows the time part only, as hours, minutes and seconds.
            return string.Format("{0}, cancel: {1}, UB: {2}", Placed.ToString("HH:mm:ss"), CancelASAP, UnmatchedBet);
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a subclass never equals a
            // UbicItem.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            UbicItem other = (UbicItem)obj;

            return Bet.AreCORNsEqual(UnmatchedBet, other.UnmatchedBet);
        }

        public override int GetHashCode()
        {
            // Equality is by CORN alone, so the hash is the CORN too.
            return UnmatchedBet?.CORN ?? 0;
        }
    }
}
