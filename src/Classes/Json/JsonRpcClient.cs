/*
 * Sends each exchange operation as one HTTP POST of a JSON-RPC request and turns the reply into a
 * typed result. Every public method adds the Sports or Account prefix to its operation name, packs
 * its arguments through Args, and calls Invoke. Invoke adds the key and token headers, reports the
 * request to RPS and API, writes the body, reads the whole reply and hands it to
 * JsonConvert.Import. listMarketBook first reports its weight to MDR through
 * PriceProjectionWeight. Beyond the URL, key and token fixed at construction, an instance keeps no
 * state between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using NortaTor.Classes.TO;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// JSON-RPC client of the exchange: every call is an HTTP POST of a JsonRequest to the
    /// endpoint, the reply is read through JsonConvert.Import (an error reply throws
    /// APINGException or BS_Exception). Betting operations go as "SportsAPING/v1.0/op", account
    /// operations (the endpoint ends in /json-rpc/v1) as "AccountAPING/v1.0/op".
    /// </summary>
    public class JsonRpcClient : IClient
    {
        /// <summary>
        /// Appended when missing, so callers may pass either the base endpoint or the full JSON-RPC
        /// address.
        /// </summary>
        private const string JsonRpcSuffix = "/json-rpc/v1";
        /// <summary>
        /// The text after the slash is the exchange's operation name, so each public method sends
        /// its own name with the matching prefix.
        /// </summary>
        private const string SportsPrefix = "SportsAPING/v1.0/";
        private const string AccountPrefix = "AccountAPING/v1.0/";

        /// <summary>
        /// Fixed at construction, so every call on this instance posts to the same URL with the
        /// same key and token.
        /// </summary>
        private readonly string url;
        private readonly string appKey;
        private readonly string sessionToken;

        /// <summary>
        /// The main endpoint is always used; endPointAus is accepted and not called.
        /// </summary>
        public JsonRpcClient(string endPoint, string endPointAus, string appKey, string sessionToken)
        {
            // Example: an endpoint "X/exchange/betting" becomes "X/exchange/betting/json-rpc/v1",
            // while one already ending in /json-rpc/v1 is kept unchanged. The check is
            // case-sensitive.
            this.url = endPoint.EndsWith(JsonRpcSuffix) ? endPoint : endPoint + JsonRpcSuffix;
            this.appKey = appKey;
            this.sessionToken = sessionToken;
        }

        #region Betting

        public List<MarketTypeResult> listMarketTypes(MarketFilter filter, string locale = null)
        {
            // A null locale is dropped by Args rather than sent as a JSON null.
            return Invoke<List<MarketTypeResult>>(SportsPrefix + "listMarketTypes",
                Args("filter", filter, "locale", locale));
        }

        public List<CountryCodeResult> listCountries(MarketFilter filter, string locale = null)
        {
            return Invoke<List<CountryCodeResult>>(SportsPrefix + "listCountries",
                Args("filter", filter, "locale", locale));
        }

        public List<EventTypeResult> listEventTypes(MarketFilter filter, string locale = null)
        {
            return Invoke<List<EventTypeResult>>(SportsPrefix + "listEventTypes",
                Args("filter", filter, "locale", locale));
        }

        public IList<CompetitionResult> ListCompetitions(MarketFilter filter, string locale = null)
        {
            return Invoke<List<CompetitionResult>>(SportsPrefix + "listCompetitions",
                Args("filter", filter, "locale", locale));
        }

        public IList<EventResult> ListEvents(MarketFilter filter, string locale = null)
        {
            return Invoke<List<EventResult>>(SportsPrefix + "listEvents",
                Args("filter", filter, "locale", locale));
        }

        public IList<MarketCatalogue> listMarketCatalogue(MarketFilter filter, ISet<MarketProjection> marketProjection,
            MarketSort? sort = null, string maxResults = "1", string locale = null)
        {
            // A null sort is left out of the request; otherwise the enum value is passed on as the
            // "sort" parameter.
            return Invoke<List<MarketCatalogue>>(SportsPrefix + "listMarketCatalogue",
                Args("filter", filter, "marketProjection", marketProjection, "sort", sort,
                    "maxResults", maxResults, "locale", locale));
        }

        public IList<MarketCatalogue> GetMarketCatalogue(MarketFilter filter, ISet<MarketProjection> marketProjection,
            MarketSort? sort = null, string maxResults = "1", string locale = null)
        {
            // Forwards unchanged, so both names give the same request and result.
            return listMarketCatalogue(filter, marketProjection, sort, maxResults, locale);
        }

        public IList<MarketBook> listMarketBook(IList<string> marketIds, PriceProjection priceProjection,
            OrderProjection? orderProjection = null, MatchProjection? matchProjection = null,
            string locale = null, string currencyCode = null)
        {
            // Market data request weight (MDR label): weight of the price projection per market.
            MDR.PrijaviMerenje(PriceProjectionWeight(priceProjection?.PriceData) * marketIds.Count);
            // The weight is reported before the call, so it counts even when Invoke then throws.
            // Example: EX_BEST_OFFERS for 3 markets reports 5 × 3 = 15, and a null projection
            // reports 2 per market. marketIds must not be null, because its Count is read first.
            return Invoke<List<MarketBook>>(SportsPrefix + "listMarketBook",
                Args("marketIds", marketIds, "priceProjection", priceProjection,
                    "orderProjection", orderProjection, "matchProjection", matchProjection,
                    "locale", locale, "currencyCode", currencyCode));
        }

        public IList<MarketBook> GetMarketBook(string marketId, PriceProjection priceProjection,
            OrderProjection? orderProjection, MatchProjection? matchProjection)
        {
            // Only these four arguments are forwarded, so locale and currencyCode stay null and
            // are not sent.
            return listMarketBook(new List<string> { marketId }, priceProjection, orderProjection, matchProjection);
        }

        public CurrentOrderSummaryReport listCurrentOrders(ISet<string> betIds, ISet<string> marketIds)
        {
            // A null betIds or marketIds is left out, so that filter is simply absent from the
            // request.
            return Invoke<CurrentOrderSummaryReport>(SportsPrefix + "listCurrentOrders",
                Args("betIds", betIds, "marketIds", marketIds));
        }

        public ClearedOrderSummaryReport listClearedOrders(BetStatus betStatus)
        {
            return Invoke<ClearedOrderSummaryReport>(SportsPrefix + "listClearedOrders",
                Args("betStatus", betStatus));
        }

        public IList<MarketProfitAndLoss> listMarketProfitAndLoss(IList<string> marketIds)
        {
            return Invoke<List<MarketProfitAndLoss>>(SportsPrefix + "listMarketProfitAndLoss",
                Args("marketIds", marketIds));
        }

        public PlaceExecutionReport placeOrders(string marketId, string customerRef, IList<PlaceInstruction> instructions)
        {
            // Parameters are keyed by name in a dictionary, so their order in Args sets only the
            // insertion order.
            return Invoke<PlaceExecutionReport>(SportsPrefix + "placeOrders",
                Args("marketId", marketId, "instructions", instructions, "customerRef", customerRef));
        }

        public CancelExecutionReport cancelOrders(string marketId, IList<CancelInstruction> instructions, string customerRef)
        {
            return Invoke<CancelExecutionReport>(SportsPrefix + "cancelOrders",
                Args("marketId", marketId, "instructions", instructions, "customerRef", customerRef));
        }

        public ReplaceExecutionReport replaceOrders(string marketId, IList<ReplaceInstruction> instructions, string customerRef)
        {
            return Invoke<ReplaceExecutionReport>(SportsPrefix + "replaceOrders",
                Args("marketId", marketId, "instructions", instructions, "customerRef", customerRef));
        }

        public UpdateExecutionReport updateOrders(string marketId, IList<UpdateInstruction> instructions, string customerRef)
        {
            return Invoke<UpdateExecutionReport>(SportsPrefix + "updateOrders",
                Args("marketId", marketId, "instructions", instructions, "customerRef", customerRef));
        }

        #endregion

        #region Account

        /// <summary>
        /// Account operations post to the same URL as betting ones; only the AccountAPING prefix in
        /// the method name differs.
        /// </summary>
        public AccountFundsResponse GetAccountFunds(Wallet wallet)
        {
            return Invoke<AccountFundsResponse>(AccountPrefix + "getAccountFunds", Args("wallet", wallet));
        }

        public AccountDetailsResponse GetAccountDetails()
        {
            // Args with no pairs gives an empty dictionary, so Params is empty rather than null.
            return Invoke<AccountDetailsResponse>(AccountPrefix + "getAccountDetails", Args());
        }

        public List<CurrencyRate> ListCurrencyRates()
        {
            return Invoke<List<CurrencyRate>>(AccountPrefix + "listCurrencyRates", Args());
        }

        public string GetVendorClientId()
        {
            // The reply's result is returned as a plain string.
            return Invoke<string>(AccountPrefix + "getVendorClientId", Args());
        }

        public string ActivateApplicationSubscription(string subscriptionToken)
        {
            return Invoke<string>(AccountPrefix + "activateApplicationSubscription",
                Args("subscriptionToken", subscriptionToken));
        }

        #endregion

        /// <summary>
        /// The exchange's request weight of one market for the given price data (MarketDataLogger
        /// keeps a request at or under 200 points). EX_TRADED together with offers weighs 2 less
        /// than the sum: 20 with EX_BEST_OFFERS, 32 with EX_ALL_OFFERS.
        /// </summary>
        public static int PriceProjectionWeight(ISet<PriceData> priceData)
        {
            // Null or empty price data counts as 2 per market.
            if (priceData == null || priceData.Count == 0)
                return 2;
            // Example: {SP_AVAILABLE, SP_TRADED} adds 3 + 7 = 10, with no reduction below. Since
            // the input is a set, no value is counted twice, and values not in the switch add
            // nothing.
            int weight = 0;
            foreach (var pd in priceData)
            {
                switch (pd)
                {
                    case PriceData.SP_AVAILABLE: weight += 3; break;
                    case PriceData.SP_TRADED: weight += 7; break;
                    case PriceData.EX_BEST_OFFERS: weight += 5; break;
                    case PriceData.EX_BEST_OFFERS_DISP: weight += 5; break;
                    case PriceData.EX_ALL_OFFERS: weight += 17; break;
                    case PriceData.EX_TRADED: weight += 17; break;
                }
            }
            // The 2 is taken off once, however many offer kinds appear with EX_TRADED. Example:
            // EX_TRADED, EX_BEST_OFFERS and EX_ALL_OFFERS give 17 + 5 + 17 − 2 = 37.
            if (priceData.Contains(PriceData.EX_TRADED) && (priceData.Contains(PriceData.EX_BEST_OFFERS) ||
                priceData.Contains(PriceData.EX_BEST_OFFERS_DISP) || priceData.Contains(PriceData.EX_ALL_OFFERS)))
                weight -= 2;
            return weight;
        }

        /// <summary>
        /// Parameter object from name/value pairs; null values are left out.
        /// </summary>
        private static Dictionary<string, object> Args(params object[] nameValues)
        {
            var args = new Dictionary<string, object>();
            // Arguments come as name, value pairs (name at the even index, value after it), so
            // callers must pass an even count.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                // A null value drops its name too, so optional parameters are simply absent. A
                // name given twice would make Add throw ArgumentException.
                if (nameValues[i + 1] != null)
                    args.Add((string)nameValues[i], nameValues[i + 1]);
            }
            return args;
        }

        private T Invoke<T>(string method, Dictionary<string, object> args)
        {
            // If ExchangeUrl has registered a creator for a prefix of this URL, WebRequest.Create
            // uses it, so redirection applies here as well.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Accept = "application/json";
            // A missing key or token is sent as an empty header value rather than left out.
            request.Headers.Add("X-Application", appKey ?? "");
            request.Headers.Add("X-Authentication", sessionToken ?? "");

            // Each POST carries exactly one call, so a fixed Id of 1 needs no matching against the
            // reply.
            var call = new JsonRequest { Method = method, Id = 1, Params = args };

            // RPS and API are told of the request before the body is written, so a call that fails
            // while sending is still reported. API.PrijaviResponse runs only after a full reply
            // has been read.
            RPS.PrijaviRequest();
            API.PrijaviRequest();
            // UTF8Encoding(false) writes no byte-order mark, so the body starts with the JSON
            // itself. Disposing the writer closes the request stream, which has to happen before
            // GetResponse.
            using (var writer = new StreamWriter(request.GetRequestStream(), new UTF8Encoding(false)))
            {
                JsonConvert.Export(call, writer);
            }

            string reply;
            // The reply is read into a string and the response disposed before parsing, so the
            // connection is released even when Import throws.
            using (var response = GetResponse(request))
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                reply = reader.ReadToEnd();
            }
            API.PrijaviResponse();

            using (var reader = new StringReader(reply))
            {
                // Only Result reaches the caller; the JSON-RPC envelope is discarded here.
                return JsonConvert.Import<T>(reader).Result;
            }
        }

        /// <summary>
        /// An HTTP error status that carries a reply body gives that body (the JSON-RPC error
        /// object), so the exchange's error code reaches JsonConvert.Import.
        /// </summary>
        private static WebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                // A WebException with no response, such as a failed name lookup, a refused
                // connection or a timeout, is not caught and reaches the caller unchanged.
                return request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return ex.Response;
            }
        }
    }
}
