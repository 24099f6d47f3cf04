/*
 * Describes requests for Newtonsoft. MarketFilter narrows which markets a list call returns, and
 * PriceProjection picks which price data a market book carries. Ids and codes are held in sets, so
 * each is sent once.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    /*The filter that selects markets; a member left null is not sent and does not filter.*/
    public class MarketFilter
    {
        [JsonProperty(PropertyName = "textQuery")]
        public string TextQuery { get; set; }

        [JsonProperty(PropertyName = "eventTypeIds")]
        public ISet<string> EventTypeIds { get; set; }

        [JsonProperty(PropertyName = "eventIds")]
        public ISet<string> EventIds { get; set; }

        [JsonProperty(PropertyName = "competitionIds")]
        public ISet<string> CompetitionIds { get; set; }

        [JsonProperty(PropertyName = "marketIds")]
        public ISet<string> MarketIds { get; set; }

        [JsonProperty(PropertyName = "marketCountries")]
        public ISet<string> MarketCountries { get; set; }

        [JsonProperty(PropertyName = "marketTypeCodes")]
        public ISet<string> MarketTypeCodes { get; set; }

        [JsonProperty(PropertyName = "marketStartTime")]
        public TimeRange MarketStartTime { get; set; }

        /// <summary>
        /// bool? rather than bool, so leaving it unset differs from asking for false.
        /// </summary>
        [JsonProperty(PropertyName = "turnInPlayEnabled")]
        public bool? TurnInPlayEnabled { get; set; }

        [JsonProperty(PropertyName = "inPlayOnly")]
        public bool? InPlayOnly { get; set; }

        /// <summary>
        /// Takes OrderStatus values, the same enum that RunnerOrder.Status reads.
        /// </summary>
        [JsonProperty(PropertyName = "withOrders")]
        public ISet<OrderStatus> WithOrders { get; set; }
    }

    /*Which prices a market book request returns.*/
    public class PriceProjection
    {
        /// <summary>
        /// A set, so adding EX_TRADED twice still asks for it once.
        /// </summary>
        [JsonProperty(PropertyName = "priceData")]
        public ISet<PriceData> PriceData { get; set; }

        [JsonProperty(PropertyName = "virtualise")]
        public bool? Virtualise { get; set; }
    }
}
