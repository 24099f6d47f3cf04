using System.Collections.Generic;

namespace NortaTor.F.GameStatus
{
    /// <summary>
    /// Race id of each horse market (the menu's RACE node, or event id and start time), so the
    /// markets of one race share it.
    /// </summary>
    public static class DictEventRaceIDs
    {
        static readonly Dictionary<string, string> dict = new Dictionary<string, string>();

        /// <summary>
        /// An existing market id gets the new race id.
        /// </summary>
        public static void Add(string marketId, string raceId)
        {
            dict[marketId] = raceId;
        }

        public static string Find(string marketId)
        {
            return marketId != null && dict.TryGetValue(marketId, out var raceId) ? raceId : null;
        }
    }
}
