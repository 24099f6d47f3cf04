/*
 * Keeps the latest matched size for each market and runner pair in one static list, built from
 * lists of matched bets and read back by market or by pair. Each entry's identity is its market id
 * and runner id only, so lookups build a key-only LmsItem and rely on list IndexOf or Contains
 * finding the stored entry through LmsItem.Equals. HasValueChanged fires whenever an entry is
 * added or overwritten, with a null sender because the class is static. HasValue should be checked
 * before ValueToString, which throws when the pair is absent.
 */
using NortaTor.F;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes {
    public static class LMS
    {
        /// <summary>
        /// At most one entry per market and runner pair, because SetValue updates the found entry
        /// instead of adding another.
        /// </summary>
        static List<LmsItem> lmsItems;
        public static event EventHandler HasValueChanged;
        
        static LMS()
        {
            lmsItems = new List<LmsItem>();
        }

        public static string ValueToString(string marketID, RunnerId runId)
        {
            // A key-only item finds the stored entry because equality ignores time, size and bet
            // count.
            int i = lmsItems.IndexOf(new LmsItem(marketID, runId));
            if(i != -1)
                return lmsItems[i].MatchedSize.ToString2O();
            throw new Exception("LMS has no value.");
        }

        /// <summary>
        /// Returns the size of the most recently matched entry across the given markets, for
        /// example 8 from entries at 10:00 with size 5 and 10:05 with size 8. It returns null when
        /// no ids are given or no entry belongs to them.
        /// </summary>
        public static double? GetValForMarkets(IEnumerable<string> marketIDs)
        {
            IEnumerable<LmsItem> p;
            if (marketIDs == null || marketIDs.Count() == 0)
                return null;
 
            p = lmsItems.Where(it => marketIDs.Contains(it.MarketId));
            if (p.Count() == 0)
                return null;

            DateTime maxDateTime = p.Max(it => it.LastMatchedDateTime);
            // On equal times, the entry earliest in the list wins.
            var a = p.FirstOrDefault(it => it.LastMatchedDateTime == maxDateTime);
            return a?.MatchedSize;
        }

        private static void SetValue(string marketId, RunnerId runId, DateTime matchedDateTime, double newValue, int numberOfBets) {
            LmsItem l = new LmsItem(marketId, runId, matchedDateTime, newValue, numberOfBets);
            int i = lmsItems.IndexOf(l);
            if (i != -1) {
                // Overwrites only when the match is strictly newer or the bet count has changed,
                // so re-sending the same bets raises no event.
                if (lmsItems[i].LastMatchedDateTime < matchedDateTime || lmsItems[i].NumberOfBets != numberOfBets) {
                    lmsItems[i].SetNewValues(matchedDateTime, newValue, numberOfBets);
                    HasValueChanged?.Invoke(null, EventArgs.Empty);
                }
            }
            else {
                lmsItems.Add(l);
                HasValueChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static bool HasValue(string marketId, RunnerId runId)
        {
            bool b = lmsItems.Contains(new LmsItem(marketId, runId));

            // The answer comes from this filtered count. The Contains result is used only to write
            // a console message when the two lookups disagree.
            var items = lmsItems.Where(it => it.MarketId == marketId && it.RunId.Equals(runId));
            var c = items.Count();
            if ((c > 0) != b)
            {
                Console.WriteLine("E ovo ne bi smelo biti");
            }

            return c > 0;
        }

        public static void SetValue(List<MatchedBet> matchedBets) {
            // In AllBets mode, each bet id's parts are summed into one size and stamped with their
            // latest time. Otherwise each bet is sent on its own. In both modes the whole list's
            // count is passed as the bet count.
            if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets) {
                var ugr = matchedBets.GroupBy(it => it.BetId);
                foreach (var g in ugr) {
                    // Max over a bool is true when any part has a time. The nullable Max on the
                    // next line skips parts without a time.
                    if (g.Max(it => it.DateTime != null))
                        SetValue(g.First().MarketId, g.First().RunId, g.Max(it => it.DateTime).Value,
                            g.Sum(it => it.Size), matchedBets.Count);
                }
            }
            else {
                // Walking backwards means the last bet in the list is stored first for a new pair.
                // Earlier bets then replace it only if their time is later, so ties keep the
                // later-listed bet.
                for (int i = matchedBets.Count - 1; i >= 0; i--) {
                    var b = matchedBets[i];
                    if (b.DateTime != null) {
                        SetValue(b.MarketId, b.RunId, b.DateTime.Value, b.Size, matchedBets.Count);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Equality and hash use only MarketId and RunId, so the other properties can change in place
    /// without moving the item in any lookup.
    /// </summary>
    public class LmsItem
    {
        public string MarketId { get; private set; }
        public RunnerId RunId { get; private set; }
        public DateTime LastMatchedDateTime { get; private set; }
        public double MatchedSize { get; private set; }
        public int NumberOfBets { get; private set; }

        public LmsItem(string marketId, RunnerId runId, DateTime lastMatchedDateTime, double matchedSize, int numberOfBets)
        {
            MarketId = marketId;
            RunId = runId;
            LastMatchedDateTime = lastMatchedDateTime;
            MatchedSize = matchedSize;
            NumberOfBets = numberOfBets;
        }

        /// <summary>
        /// A key-only instance for lookups. Its time stays at the default and its size and count at
        /// zero.
        /// </summary>
        public LmsItem(string marketID, RunnerId runId)
        {
            MarketId = marketID;
            RunId = runId;
        }

        public void SetNewValues(DateTime lastMatchedDateTime, double matchedSize, int numberOfBets)
        {
            LastMatchedDateTime = lastMatchedDateTime;
            MatchedSize = matchedSize;
            NumberOfBets = numberOfBets;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (this == obj)
                return true;
            LmsItem item = obj as LmsItem;
            if (item == null)
                return false;
            return MarketId == item.MarketId && RunId.Equals(item.RunId);
        }

        public override int GetHashCode()
        {
            return (MarketId.GetHashCode() * 34 + RunId.GetHashCode());
        }

        public override string ToString()
        {
            // The event name comes from MarketCats for this item's market id.
            return string.Format("{0}, size: {1}, {2}", LastMatchedDateTime, MatchedSize, MarketCats.GetEventName(MarketId));
        }
    }
}
