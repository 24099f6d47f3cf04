/*
 * Stores event and market names per market ID, keeping the first names added and skipping any
 * entry without an event name. The name getters return "N/A" for an unknown market, while GetItem
 * returns null for an unknown or null ID.
 */
using System.Collections.Generic;

namespace NortaTor.F.Data
{
    public static class MarketEventNames
    {
        static Dictionary<string, MarketEventNameItem> dict;

        static MarketEventNames()
        {
            dict = new Dictionary<string, MarketEventNameItem>();
        }

        public static void Add(string marketId, string eventName, string marketName)
        {
            if (!dict.ContainsKey(marketId) && !string.IsNullOrEmpty(eventName))
                dict.Add(marketId, new MarketEventNameItem(eventName, marketName));
        }

        /// <summary>
        /// A null market ID reaches ContainsKey, which throws ArgumentNullException; only GetItem
        /// checks for null first.
        /// </summary>
        public static string GetEventName(string marketId)
        {
            if (!dict.ContainsKey(marketId))
                return "N/A";
            return dict[marketId].Event;
        }

        public static string GetMarketName(string marketId)
        {
            if (!dict.ContainsKey(marketId))
                return "N/A";
            return dict[marketId].Market;
        }

        public static MarketEventNameItem GetItem(string marketId)
        {
            if (marketId == null)
                return null;
            if (!dict.ContainsKey(marketId))
                return null;
            return dict[marketId];
        }
    }

    public class MarketEventNameItem
    {
        public MarketEventNameItem(string eventName, string marketName)
        {
            Event = eventName;
            Market = marketName;
        }

        public string Event { get; set; }
        public string Market { get; set; }
    }
}
