/*
 * Declares the betting operations the program calls on the exchange, each returning the exchange's
 * typed reply. JsonRpcClient implements every member as one JSON-RPC call named after the exchange
 * operation. Optional parameters default to null, and the implementation leaves null arguments out
 * of the request. The Get forms are shortcuts that forward to the matching list call.
 */
using System.Collections.Generic;
using NortaTor.Classes.TO;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// Betting operations of the exchange (JsonRpcClient makes the calls). The parameter names
    /// are the exchange's: callers pass them as named arguments.
    /// </summary>
    public interface IClient
    {
        List<MarketTypeResult> listMarketTypes(MarketFilter filter, string locale = null);

        List<CountryCodeResult> listCountries(MarketFilter filter, string locale = null);

        List<EventTypeResult> listEventTypes(MarketFilter filter, string locale = null);

        IList<CompetitionResult> ListCompetitions(MarketFilter filter, string locale = null);

        IList<EventResult> ListEvents(MarketFilter filter, string locale = null);

        /// <summary>
        /// maxResults is a string defaulting to "1", so callers wanting more catalogue entries must
        /// pass a larger count.
        /// </summary>
        IList<MarketCatalogue> listMarketCatalogue(MarketFilter filter, ISet<MarketProjection> marketProjection,
            MarketSort? sort = null, string maxResults = "1", string locale = null);

        /// <summary>
        /// Same operation as listMarketCatalogue.
        /// </summary>
        IList<MarketCatalogue> GetMarketCatalogue(MarketFilter filter, ISet<MarketProjection> marketProjection,
            MarketSort? sort = null, string maxResults = "1", string locale = null);

        /// <summary>
        /// orderProjection, matchProjection, locale and currencyCode may stay null; the
        /// implementation then does not send them.
        /// </summary>
        IList<MarketBook> listMarketBook(IList<string> marketIds, PriceProjection priceProjection,
            OrderProjection? orderProjection = null, MatchProjection? matchProjection = null,
            string locale = null, string currencyCode = null);

        /// <summary>
        /// listMarketBook for one market.
        /// </summary>
        IList<MarketBook> GetMarketBook(string marketId, PriceProjection priceProjection,
            OrderProjection? orderProjection, MatchProjection? matchProjection);

        /// <summary>
        /// Either set may be null, which leaves that filter out of the request.
        /// </summary>
        CurrentOrderSummaryReport listCurrentOrders(ISet<string> betIds, ISet<string> marketIds);

        ClearedOrderSummaryReport listClearedOrders(BetStatus betStatus);

        IList<MarketProfitAndLoss> listMarketProfitAndLoss(IList<string> marketIds);

        /// <summary>
        /// customerRef comes second here, but last in cancelOrders, replaceOrders and updateOrders;
        /// callers name the arguments, so the order does not matter to them.
        /// </summary>
        PlaceExecutionReport placeOrders(string marketId, string customerRef, IList<PlaceInstruction> instructions);

        CancelExecutionReport cancelOrders(string marketId, IList<CancelInstruction> instructions, string customerRef);

        ReplaceExecutionReport replaceOrders(string marketId, IList<ReplaceInstruction> instructions, string customerRef);

        UpdateExecutionReport updateOrders(string marketId, IList<UpdateInstruction> instructions, string customerRef);
    }
}
