/*
 * Describes the exchange's account answers as classes that Newtonsoft fills by their JsonProperty
 * names. A market's profit and loss holds one entry per runner, tied to that runner by selection
 * id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    /*Profit and loss of a market, per runner.*/
    public class MarketProfitAndLoss
    {
        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        /// <summary>
        /// Nullable, so an answer without commission reads as null, not 0.
        /// </summary>
        [JsonProperty(PropertyName = "commissionApplied")]
        public double? CommissionApplied { get; set; }

        [JsonProperty(PropertyName = "profitAndLosses")]
        public List<RunnerProfitAndLoss> ProfitAndLosses { get; set; }
    }

    public class RunnerProfitAndLoss
    {
        [JsonProperty(PropertyName = "selectionId")]
        public long SelectionId { get; set; }

        /// <summary>
        /// Not nullable: a runner without ifWin reads as 0 profit.
        /// </summary>
        [JsonProperty(PropertyName = "ifWin")]
        public double IfWin { get; set; }
    }

    /*Account service answers.*/
    public class AccountFundsResponse
    {
        [JsonProperty(PropertyName = "availableToBetBalance")]
        public double AvailableToBetBalance { get; set; }
    }

    public class AccountDetailsResponse
    {
        [JsonProperty(PropertyName = "currencyCode")]
        public string CurrencyCode { get; set; }
    }

    public class CurrencyRate
    {
        [JsonProperty(PropertyName = "currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// An absent rate reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "rate")]
        public double Rate { get; set; }
    }
}
