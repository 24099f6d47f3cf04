/*
 * Identifies one runner within one market by pairing a market id with a RunnerId. Equality and
 * hashing cover both parts, so instances can act as dictionary or set keys. A second Equals
 * overload matches an instance against a catalogue market and runner description.
 */
using System;

namespace NortaTor.Classes
{
    public class MRunId
    {
        public string MarketId { get; set; }
        public RunnerId RunId { get; set; }

        public MRunId(string marketId, long selectionId, double? handicap)
        {
            MarketId = marketId;
            RunId = new RunnerId(selectionId, handicap);
        }

        public MRunId(string marketId, RunnerId runId)
        {
            MarketId = marketId;
            RunId = runId;
        }

        public override string ToString()
        {
            return string.Format("mark: {0}, {1}", MarketId, RunId);
        }

        /// <summary>
        /// Returns false for null or for objects of another type; otherwise both the RunId and the
        /// MarketId must match.
        /// </summary>
        public override bool Equals(Object obj)
        {
            MRunId m = obj as MRunId;
            if (m == null) {
                return false;
            }
            if (RunId.Equals(m.RunId) == false) {
                return false;
            }
            if (MarketId == m.MarketId) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when either argument is null.
        /// </summary>
        public bool Equals(NortaTor.Classes.TO.MarketCatalogue mcat, NortaTor.Classes.TO.RunnerDescription runDesc)
        {
            if (mcat == null || runDesc == null)
            {
                return false;
            }
            return MarketId == mcat.MarketId && RunId.Equals(runDesc.RunId);
        }


        /// <summary>
        /// Adds the two part hashes, so instances that are equal under Equals hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.MarketId.GetHashCode() + this.RunId.GetHashCode();
        }
    }
}
