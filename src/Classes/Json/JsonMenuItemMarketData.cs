/*
 * Extends a menu item with market fields, each read as a string from the matching member of the
 * same token: exchange id, start time, market type and number of winners.
 */
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    public class JsonMenuItemMarketData : JsonMenuItemData
    {
        public string ExchangeId { get; set; }
        public string MarketStartTime { get; set; }
        public string MarketType { get; set; }
        public string NumberOfWinners { get; set; }

        public JsonMenuItemMarketData(JToken jt) : base(jt)
        {
            ExchangeId = jt.Get("exchangeId");
            MarketStartTime = jt.Get("marketStartTime");
            MarketType = jt.Get("marketType");
            NumberOfWinners = jt.Get("numberOfWinners");
        }
    }
}
