/*
 * Identifies a runner by selection id plus an optional handicap. Equality compares both values,
 * and a shared empty instance (-1, no handicap) is what the parameterless constructor copies.
 */
using System;

namespace NortaTor.Classes
{
    /// <summary>
    /// SelectionId, Handicap are required as response parameters.
    /// </summary>
    public class RunnerId
    {
        public long SelectionId { get; set; }
        public double? Handicap { get; set; }
        public double HandicapDef
        {
            get
            {
                return Handicap ?? 0;
            }
        }

        /// <summary>
        /// True for any instance equal to (-1, null), including one built with the parameterless
        /// constructor.
        /// </summary>
        public bool IsEmpty { get { return Equals(EmptyRunnerId); } }

        public RunnerId(long selectionId, double? handicap)
        {
            this.SelectionId = selectionId;
            this.Handicap = handicap;
        }
        public RunnerId(long selectionId)
        {
            this.SelectionId = selectionId;
            this.Handicap = null;
        }
        public RunnerId()
        {
            this.SelectionId = EmptyRunnerId.SelectionId;
            this.Handicap = EmptyRunnerId.Handicap;
        }
        public static readonly RunnerId EmptyRunnerId = new RunnerId(-1, null);

        public virtual RunnerId Copy()
        {
            return new RunnerId(this.SelectionId, this.Handicap);
        }

        public override string ToString()
        {
            return string.Format("selId: {0}, hand: {1}, {2}"
                , this.SelectionId, this.Handicap ,F.Data.MarketCats.GetRunnerDesc(this));
        }

        public override bool Equals(object obj)
        {
            RunnerId other = obj as RunnerId;

            if (other is null)
            {
                return false;
            }

            if (SelectionId != other.SelectionId)
            {
                return false;
            }

            // Comparing the boxed nullables makes two null handicaps equal, but null and 0
            // unequal, even though HandicapDef treats both as 0.
            return object.Equals(Handicap, other.Handicap);
        }

        public override int GetHashCode()
        {
            // The handicap is truncated before weighting: selection 1000 with handicap 1.5 gives
            // 1000 + 1*17 = 1017. Equal instances always get equal hashes, as Equals requires.
            return (int)(SelectionId % int.MaxValue) + (int)(Handicap ?? 0) * 17;

        }

    }

}
