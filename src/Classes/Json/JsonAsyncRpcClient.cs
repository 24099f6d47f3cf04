/*
 * Wraps the exchange's betting and account JSON-RPC calls behind one object that the UI can call
 * without handling network errors itself. Most methods build a MarketFilter or projection from
 * their arguments, send it through the betting client made once in the constructor, and on an
 * exception log or show the error and return null. Calls that touch orders, profit and loss or
 * funds check UserSettings.PracticeMode and go to PracticeOrders or PracticeWalletManager instead
 * of the live client. Account calls use a second client that is only made on first use, and
 * GetAccountDetails turns an invalid-app-key error into a subscription check that guides the user
 * through message boxes.
 */
using System;
using System.Collections.Generic;
using NortaTor.Classes.TO;
using System.Web;
using NortaTor.F.PracticeMode;
using NortaTor.Classes.BettingTools;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// Class to wrap the API calls.
    /// </summary>
    public class JsonAsyncRpcClient
    {
        /// <summary>
        /// Base URL for API Ng request.
        /// </summary>
        private const string apiUrl = "https://api.betfair.com/exchange/betting";
        /// <summary>
        /// Passed to JsonRpcClient together with the main URL; which endpoint a request uses is
        /// left to that client.
        /// </summary>
        private const string apiUrlAus = "https://api-au.betfair.com/exchange/betting";
        /// <summary>
        /// JSON RPC client used to make calls.
        /// </summary>
        private readonly IClient client;
        /// <summary>
        /// Stays null until an account method needs it; CreateAccountClient, GetVendorClientId and
        /// ActivateApplicationSubscription each create it on demand against the account endpoint.
        /// </summary>
        private JsonRpcClient accountClient;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public JsonAsyncRpcClient()
        {
            // The app key and session token are read from AppData when this instance is
            // constructed and handed to the client.
            this.client = new JsonRpcClient(apiUrl, apiUrlAus, AppData.AppKey, AppData.SessionToken);
        }

        /// <summary>
        /// Return a list types of market.
        /// </summary>
        public List<MarketTypeResult> ListMarketTypes(ISet<string> eventTypeIDs)
        {
            try
            {
                // The caller's event-type set goes into the filter as given, so the reply holds
                // only market types found under those event types.
                MarketFilter marketFilter = new MarketFilter() { EventTypeIds = eventTypeIDs };

                var res = client.listMarketTypes(filter: marketFilter);
                return res;
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a null return means the call failed and
                // callers have to check for it.
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// List countries
        /// </summary>
        /// <returns></returns>
        public List<CountryCodeResult> ListCountries()
        {
            try
            {
                // An empty filter places no limit, so every country that has markets is returned.
                MarketFilter marketFilter = new MarketFilter();

                var res = client.listCountries(filter: marketFilter);
                return res;
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// List event types.
        /// </summary>
        public List<EventTypeResult> ListEventTypes()
        {
            try
            {
                MarketFilter marketFilter = new MarketFilter();

                var res = client.listEventTypes(marketFilter);
                return res;
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            return null;
        }
        /// <summary>
        /// List competitions.
        /// </summary>
        public IList<CompetitionResult> ListCompetitions(string eventTypeId)
        {
            try
            {
                // The filter takes sets, so the single id is wrapped in a one-item set.
                var eventTypeIds = new HashSet<string> { eventTypeId };
                MarketFilter marketFilter = new MarketFilter() { EventTypeIds = eventTypeIds };

                var res = client.ListCompetitions(marketFilter);
                return res;
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// List events.
        /// </summary>
        public IList<EventResult> ListEvents(string competitionId)
        {
            try
            {
                // Events are narrowed to one competition only; other filter fields stay unset.
                MarketFilter marketFilter = new MarketFilter
                {
                    CompetitionIds = Utils.Set(competitionId)
                };
                var res = client.ListEvents(marketFilter);
                return res;
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// List market catalogue.
        /// </summary>
        public IList<MarketCatalogue> ListMarketCatalogueMNav(string textQuery, ISet<string> countries,
            ISet<string> eventTypeIds, ISet<string> marketTypeCodes, TimeRange startTime,
            bool? turnInPlay, bool? inPlayOnly, MarketSort? sort)
        {
            try
            {
                // Each argument is copied straight into the filter; the sort argument is sent with
                // the request rather than put into the filter.
                MarketFilter marketFilter = new MarketFilter()
                {
                    TextQuery = textQuery,
                    MarketCountries = countries,
                    EventTypeIds = eventTypeIds,
                    MarketTypeCodes = marketTypeCodes,
                    MarketStartTime = startTime,
                    TurnInPlayEnabled = turnInPlay,
                    InPlayOnly = inPlayOnly
                };

                // Only event and start-time data are requested, so runner and description fields
                // of the returned catalogues are not filled.
                var marketProjection = Utils.Set(
                    MarketProjection.EVENT,
                    MarketProjection.MARKET_START_TIME);

                // The result cap is passed as the string "1000".
                var res = client.listMarketCatalogue(filter: marketFilter, marketProjection: marketProjection,
                    sort: sort, maxResults: "1000");
                return res;
            }
            catch (Exception x)
            {
                // Unlike the plain list methods, a failure here is reported to the user through an
                // asynchronous message box instead of the log.
                Utils.ShowMboxAsync("Unknown error from application: " + x.Message, "Error getting market cats");
            }
            return null;
        }

        /// <summary>
        /// Return a list of market catalogues related to the provided fitler.
        /// </summary>
        public IList<MarketCatalogue> ListMarketCatalogueTM(ISet<string> marketTypeCodes,
            HashSet<MarketProjection> projections, ISet<string> eventIDs, TimeRange timeRange)
        {
            try
            {
                // EventTypeIds is fixed to "1" and InPlayOnly to false, so only markets of that
                // one event type that are not in-play-only are returned, whatever the other
                // arguments are.
                MarketFilter marketFilter = new MarketFilter
                {
                    EventTypeIds = Utils.Set("1"),
                    EventIds = eventIDs,
                    MarketTypeCodes = marketTypeCodes,
                    MarketStartTime = timeRange,
                    InPlayOnly = false
                };
                return client.listMarketCatalogue(filter: marketFilter, marketProjection: projections, maxResults: "1000");
            }
            catch (Exception x)
            {
                Utils.ShowMboxAsync("Unknown error from application: " + x.Message, "Error getting market cats");
            }
            return null;
        }
        /// <summary>
        /// Looks markets up by id and asks only for their start time, which is enough to tell when
        /// each market starts.
        /// </summary>
        public IList<MarketCatalogue> ListMarketCatalogueSuspended(ISet<string> marketIDs)
        {
            try
            {
                MarketFilter marketFilter = new MarketFilter
                {
                    MarketIds = marketIDs
                };
                HashSet<MarketProjection> marketProjection = Utils.Set(MarketProjection.MARKET_START_TIME);

                return client.listMarketCatalogue(filter: marketFilter, marketProjection: marketProjection, maxResults: "1000");
            }
            catch (Exception x)
            {
                Utils.ShowMboxAsync("Unknown error from application: " + x.Message, "Error getting market cats");
            }
            return null;
        }
        /// <summary>
        /// Returns markets where the account has at least one executable order, with the earliest
        /// to start first.
        /// </summary>
        public IList<MarketCatalogue> ListMarketCatalogueActiveBets()
        {
            try
            {
                MarketFilter marketFilter = new MarketFilter
                {
                    WithOrders = new HashSet<OrderStatus> { OrderStatus.EXECUTABLE }
                };
                // The empty projection set means only the basic catalogue fields come back, with
                // no event or runner data.
                HashSet<MarketProjection> marketProjection = new HashSet<MarketProjection>();

                return client.listMarketCatalogue(filter: marketFilter, marketProjection: marketProjection,
                    sort: MarketSort.FIRST_TO_START, maxResults: "1000");
            }
            catch (Exception x)
            {
                Utils.ShowMboxAsync("Unknown error from application: " + x.Message, "Error getting market cats");
            }
            return null;
        }
        /// <summary>
        /// Same query as the overload above, but the event types and order statuses come from the
        /// caller and event data plus start time are added to the reply.
        /// </summary>
        public IList<MarketCatalogue> ListMarketCatalogueActiveBets(ISet<string> eventTypeIds, ISet<OrderStatus> withOrders)
        {
            try
            {
                MarketFilter marketFilter = new MarketFilter
                {
                    EventTypeIds = eventTypeIds,
                    WithOrders = withOrders
                };

                var marketProjection = Utils.Set(
                    MarketProjection.EVENT,
                    MarketProjection.MARKET_START_TIME);

                return client.listMarketCatalogue(filter: marketFilter, marketProjection: marketProjection,
                    sort: MarketSort.FIRST_TO_START, maxResults: "1000");
            }
            catch (Exception x)
            {
                Utils.ShowMboxAsync("Unknown error from application: " + x.Message, "Error getting market cats");
            }
            return null;
        }


        /// <summary>
        /// Return a market catalogue related to the provided fitler.
        /// </summary>
        public MarketCatalogue GetMarketCatalogue(string marketId)
        {
            try
            {
                // Asks for one market by id with runner names, metadata, event, event type, start
                // time and description, so the caller gets all static details in one reply.
                MarketFilter marketFilter = new MarketFilter { MarketIds = Utils.Set(marketId) };

                HashSet<MarketProjection> marketProjection = Utils.Set(
                    MarketProjection.RUNNER_DESCRIPTION,
                    MarketProjection.EVENT,
                    MarketProjection.EVENT_TYPE,
                    MarketProjection.MARKET_START_TIME,
                    MarketProjection.MARKET_DESCRIPTION,
                    MarketProjection.RUNNER_METADATA);

                // maxResults "1" caps the reply at a single catalogue.
                IList<MarketCatalogue> res = client.GetMarketCatalogue(filter: marketFilter, marketProjection: marketProjection,
     sort: MarketSort.MAXIMUM_AVAILABLE, maxResults: "1");

                // The catalogue is stored on PracticeOrders even outside practice mode, so the
                // practice simulation always has the market last opened; an empty reply stores and
                // returns null.
                PracticeOrders.MarketCatalogue = res.FirstOrDefault();
                return res.FirstOrDefault();
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns a list of dynamic data about markets. Dynamic data includes prices, the status of the market,
        /// the status of selections, the traded volume, and the status of any orders you have placed in the market.
        /// </summary>
        /// <returns></returns>
        public IList<MarketBook> ListMarketBook(List<string> marketIDs, ISet<PriceData> priceData)
        {
            try
            {
                // Price data is chosen by the caller and Virtualise is set to true; no order or
                // match projection is asked for.
                PriceProjection priceProjection = new PriceProjection
                {
                    PriceData = priceData,
                    Virtualise = true
                };

                return this.client.listMarketBook(marketIds: marketIDs, priceProjection: priceProjection,
                        orderProjection: null, matchProjection: null, locale: null, currencyCode: null);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns a list of dynamic data about markets. Dynamic data includes prices, the status of the market,
        /// the status of selections, the traded volume, and the status of any orders you have placed in the market.
        /// </summary>
        /// 
        public IList<MarketBook> ListMarketBook(List<string> marketIDs, MatchedDisplay matchedDisplay)
        {
            try
            {
                // Requests all offers and traded volume with Virtualise set to true.
                PriceProjection priceProjection = new PriceProjection()
                {
                    PriceData = Utils.Set(PriceData.EX_ALL_OFFERS, PriceData.EX_TRADED),
                    Virtualise = true
                };

                IList<MarketBook> marketBooks;
                // With AllBets the book also carries every order of the account, and NO_ROLLUP
                // keeps each match as a separate entry; otherwise the two-argument overload is
                // used.
                if (matchedDisplay == MatchedDisplay.AllBets)
                {

                    marketBooks = this.client.listMarketBook(marketIDs, priceProjection,
                        OrderProjection.ALL, MatchProjection.NO_ROLLUP, null, null);
                }
                else
                {
                    marketBooks = this.client.listMarketBook(marketIDs, priceProjection);
                }
                // The books are saved for PracticeOrders so that practice orders are matched
                // against the same prices the user sees.
                PracticeOrders.MarketBooks = marketBooks;

                return marketBooks;
            }
            catch (APINGException x)
            {
                // Exchange errors are logged by their error code and non-API errors by their
                // message, both as user messages.
                Logger.AddToLog(x.ErrorCode, LoggerMsgType.UserMsg);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x.Message, LoggerMsgType.UserMsg);
            }
            return null;
        }
        /// <summary>
        /// Sends an empty PriceData set, so no price ladders are asked for; with no try block here,
        /// exceptions reach the caller.
        /// </summary>
        public IList<MarketBook> ListMarketBookTM(List<string> marketIDs)
        {
            var priceProjection = new PriceProjection()
            {
                PriceData = new HashSet<PriceData>()
            };
            return this.client.listMarketBook(marketIDs, priceProjection);
        }

        /// <summary>
        /// Pairs a price with a timestamp.
        /// </summary>
        private class ReplaceOrderNewPrice
        {
            public double NewPrice { get; set; }
            public DateTime DateTime { get; set; }
        }

        /// <summary>
        /// Returns a seleciton of dynamic data about market specified by the marketId (traded volume for all selections)..
        /// </summary>
        /// <returns></returns>
        public MarketBook GetMarketBookTraded(string marketId)
        {
            try
            {
                // Requests traded volume and all offers for one market, with Virtualise set to
                // true.
                PriceProjection priceProjection = new PriceProjection()
                {
                    PriceData = Utils.Set(PriceData.EX_TRADED, PriceData.EX_ALL_OFFERS),
                    Virtualise = true
                };
                // ROLLED_UP_BY_PRICE merges matches at the same price; only the first book of the
                // reply is returned, or null if there is none.
                return client.GetMarketBook(marketId, priceProjection,
                    null, MatchProjection.ROLLED_UP_BY_PRICE).FirstOrDefault();
            }
            catch (Exception x)
            {
                var msg = x.Message;
                // Both spellings of the rate-limit message are caught and replaced with a short
                // text naming market data as the source.
                if (msg.Contains("TOO MANY REQUESTS") || msg.Contains("TOO_MANY_REQUESTS"))
                    msg = "Market data: TOO MANY REQUESTS";
                Logger.AddToLog(msg, LoggerMsgType.UserMsg);
            }
            return null;
        }
        /// <summary>
        /// Return a list of orders. This can be use to determine which orders have been placed and 
        /// their current status.
        /// </summary>
        public CurrentOrderSummaryReport ListCurrentOrders(List<string> marketIDs)
        {
            try
            {
                // In practice mode the report comes from PracticeOrders; otherwise the first
                // argument to the live call is null and the market ids are turned into a set.
                if (UserSettings.PracticeMode)
                    return PracticeOrders.MarketOrdersReport(marketIDs);
                else
                return this.client.listCurrentOrders(null, Utils.Set(marketIDs.ToArray()));
            }
            catch (Exception x)
            {
                var msg = x.Message;
                // Same rate-limit mapping as GetMarketBookTraded, with a label that points to the
                // bets request.
                if (msg.Contains("TOO MANY REQUESTS") || msg.Contains("TOO_MANY_REQUESTS"))
                    msg = "Market bets: TOO MANY REQUESTS";
                Logger.AddToLog(msg, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns a list of settled bets.
        /// </summary>
        public ClearedOrderSummaryReport ListClearedOrders(BetStatus betStatus)
        {
            try
            {
                // No practice-mode branch: settled bets always come from the live client.
                return client.listClearedOrders(betStatus);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.UserMsg);
            }
            return null;
        }

        /// <summary>
        /// Return a profit and loss information for the given market.
        /// </summary>
        public MarketProfitAndLoss GetMarketProfitAndLoss(string marketId)
        {
            try
            {
                // For the live call the single id is wrapped in a list and the first entry of the
                // reply is returned, or null if there is none.
                if (UserSettings.PracticeMode)
                    return PracticeOrders.GetMarketProfitAndLoss(marketId);
                else
                    return client.listMarketProfitAndLoss(Utils.List(marketId)).FirstOrDefault();
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Return a profit and loss information for the given market.
        /// </summary>
        public IList<MarketProfitAndLoss> ListMarketProfitAndLoss(IList<string> marketIDs)
        {
            try
            {
                if (UserSettings.PracticeMode)
                {
                    // In practice mode each market is computed one at a time, so the result
                    // follows the order of the input ids.
                    var result = new List<MarketProfitAndLoss>();
                    foreach (var marketID in marketIDs)
                        result.Add(PracticeOrders.GetMarketProfitAndLoss(marketID));
                    return result;
                }
                else
                    return client.listMarketProfitAndLoss(marketIDs);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;

        }

        public ReplaceExecutionReport ReplaceOrder(string marketId,
            ReplaceInstruction replaceInstruction, string custRef = null)
        {
            try
            {
                // The single instruction is wrapped in a one-item list because both the practice
                // and the live paths take lists.
                var replaceInstructions = new List<ReplaceInstruction>() { replaceInstruction };
                if (UserSettings.PracticeMode)
                    return PracticeOrders.ReplaceOrders(marketId, replaceInstructions, custRef);
                else
                return this.client.replaceOrders(marketId, replaceInstructions, custRef);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }
        /// <summary>
        /// Return the execution report from replaceing the orders.
        /// </summary>
        /// 
        public ReplaceExecutionReport ReplaceOrders(string marketId,
            List<ReplaceInstruction> replaceInstructions, string custRef = null)
        {
            try
            {
                // Same routing as ReplaceOrder, but the caller's list is passed on unchanged.
                if (UserSettings.PracticeMode)
                    return PracticeOrders.ReplaceOrders(marketId, replaceInstructions, custRef);
                else
                    return this.client.replaceOrders(marketId, replaceInstructions, custRef);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Return the execution report from updating an order.
        /// </summary>
        public UpdateExecutionReport UpdateOrder(string marketId, UpdateInstruction updateInstruction, string customerRef = null)
        {
            try
            {
                // In practice mode the call returns here, before the one-item list for the live
                // call is built.
                if (UserSettings.PracticeMode)
                    return PracticeOrders.UpdateOrder(marketId, updateInstruction, customerRef);

                var updateInstructions = new List<UpdateInstruction>() { updateInstruction };
                return this.client.updateOrders(marketId, updateInstructions, customerRef);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns the execution report from placing the orders.
        /// </summary>
        public PlaceExecutionReport PlaceOrder(string marketId, PlaceInstruction inst, string customerRef = null)
        {
            try
            {
                // CustOrdRef.DodajStavku is called with "ORD" only when CustomerOrderRef is null
                // or does not contain "ORD", so an existing reference with that marker is left as
                // it is.
                if (inst.CustomerOrderRef == null || !inst.CustomerOrderRef.Contains("ORD"))
                    F.COR.CustOrdRef.DodajStavku(inst, "ORD");
                if (UserSettings.PracticeMode)
                    return PracticeOrders.PlaceOrders(marketId, customerRef, inst);
                else
                {

                    // The single instruction goes to the live client as a one-item list.
                    var placeOrders = new List<PlaceInstruction> { inst };
                    return this.client.placeOrders(marketId, customerRef, placeOrders);
                }
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns the execution report from placing a list of orders.
        /// </summary>
        public PlaceExecutionReport PlaceOrders(string marketId, List<PlaceInstruction> placeInstructions, string customerRef = null)
        {
            try
            {
                // Unlike PlaceOrder, DodajStavku is called for every instruction here, whatever
                // its current CustomerOrderRef holds.
                foreach (var iPl in placeInstructions)
                    F.COR.CustOrdRef.DodajStavku(iPl, "ORD");
                // The practice path takes the instructions as an array, so the list is copied with
                // ToArray.
                if (UserSettings.PracticeMode)
                    return PracticeOrders.PlaceOrders(marketId, customerRef, placeInstructions.ToArray());
                else
                    return this.client.placeOrders(marketId, customerRef, placeInstructions);
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns the execution report from cancelling the order.
        /// </summary>
        public CancelExecutionReport CancelOrder(string marketId, CancelInstruction inst, string customerRef = null)
        {
            // The bet id decides the route, not the current mode setting, so a practice order is
            // cancelled locally even after practice mode is turned off.
            if (PracticeOrders.IsPracticeModeOrder(inst.BetId))
                return PracticeOrders.CancelOrder(marketId, inst, customerRef);
            else
            {
                var insts = new List<CancelInstruction> { inst };
                // Other bets go through CancelOrders, which checks PracticeMode again and raises
                // CanceledOrders.
                return CancelOrders(marketId, insts);
            }
        }
        public CancelExecutionReport CancelOrders(string marketId, IEnumerable<string> betIDs)
        {
            var instructions = new List<CancelInstruction>();
            // Any id equal to UBetsInCDown.CDownBetId is skipped, so that bet is never sent for
            // cancelling from here.
            foreach (var betId in betIDs.Where(it => it != UBetsInCDown.CDownBetId))
                instructions.Add(new CancelInstruction { BetId = betId });
            return CancelOrders(marketId, instructions);
        }
        /// <summary>
        /// Static event raised with a null sender after each cancel attempt that does not throw,
        /// whatever the outcome, so listeners must check the report themselves.
        /// </summary>
        public static event EventHandler<CancelExecutionReport> CanceledOrders;
        public CancelExecutionReport CancelOrders(string marketId, List<CancelInstruction> instructions, string customerRef = null)
        {
            try
            {
                // The practice or live path is chosen by PracticeMode.
                var rep = UserSettings.PracticeMode
                    ? PracticeOrders.CancelOrders(marketId, instructions, customerRef)
                        : this.client.cancelOrders(marketId, instructions, customerRef);

                // Raised before the success check, so listeners also see failed and null reports.
                CanceledOrders?.Invoke(null, rep);
                // Auto stop-loss entries are removed only when Utils.RepOK accepts the report;
                // otherwise the report's error code and the first instruction's error code are
                // logged.
                if (Utils.RepOK(rep))
                {
                    StopLoss.RemoveAutoSL_ForRunner(instructions.Select(it => it.BetId));
                }
                else
                    Logger.OutputEventTime($"CancelOrders.rep: {rep?.ErrorCode}, " +
                        $"{rep?.InstructionReports.FirstOrDefault()?.ErrorCode}");

                return rep;
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
            return null;
        }
        public AccountFundsResponse GetAccountFunds(Wallet wallet)
        {
            try
            {
                // Practice mode reads the simulated wallet, and the wallet argument is not used
                // there.
                if (UserSettings.PracticeMode)
                    return PracticeWalletManager.GetAccountFunds();
                else
                {
                    // Makes the account client on first use.
                    if (this.accountClient == null)
                        CreateAccountClient();

                    return this.accountClient.GetAccountFunds(wallet);
                }
            }
            catch (Exception x)
            {
                Logger.AddToLog("Error getting account funds (getAccountFunds): " + x.Message, LoggerMsgType.AppMsg);
            }
            return null;
        }
        public List<CurrencyRate> ListCurrencyRates()
        {
            // There is no try block here, so failures of this call reach the caller.
            if (this.accountClient == null)
                CreateAccountClient();

            return this.accountClient.ListCurrencyRates();
        }
        public AccountDetailsResponse GetAccountDetails()
        {
            try
            {
                if (this.accountClient == null)
                    CreateAccountClient();

                var res = this.accountClient.GetAccountDetails();
                // A successful call clears the invalid-key flag that a previous failure may have
                // set.
                AppData.IsInvalidAppKey = false;
                return res;
            }
            catch (APINGException apiExcepion)
            {
                Logger.AddToLog("Error getting account details (getAccountDetails, API): " + apiExcepion.Message, LoggerMsgType.AppMsg);
                // Only this exact error code starts the subscription handling; other exchange
                // errors are only logged and null is returned.
                if (apiExcepion.ErrorCode == "INVALID APP KEY")
                {
                    AppData.IsInvalidAppKey = true;
                    // A null subscription record is treated as an email that has not registered
                    // yet, so the user is offered the registration page.
                    var subsData = AccountOperations.GetSubscriptionData();
                    if (subsData == null)
                    {
                        if (Utils.ShowMbox("Click OK and you will be redirected to NortaTor website (" +
                                AccountOperations.BaseUrl + "registration/) where you can register your email.", "NortaTor Login")
                                == DialogResult.OK)
                            Task.Run(() =>
                            {
                                // Waits one second on a thread-pool thread before opening the
                                // website, so the UI thread is not held.
                                Thread.Sleep(1000);
                                Utils.GoToOurWebsite("registration", AppData.UserEmail);
                            });
                    }
                    else if (subsData.SubscriptionStatus == "UNACTIVATED")
                    {
                        // An unactivated subscription with no history is activated right away; one
                        // that already has history is sent to the pricing page.
                        if (AccountOperations.GetAppSubsHistoryLength(GetVendorClientId()) == 0)
                        {
                            // The result of the activation call is not checked before the message
                            // is shown.
                            ActivateApplicationSubscription(subsData.SubscriptionToken);
                            Utils.ShowMbox("Your account is being activated..." + Environment.NewLine +
                                "You can try to log in now, but please be aware that BetFair needs up to 2 minutes to complete account activation.",
                                "Activation");
                        }
                        else
                        {
                            GoToPricing();
                        }
                    }

                    else if (subsData.SubscriptionStatus == "CANCELLED" || subsData.SubscriptionStatus == "EXPIRED")
                    {
                        // An expired or cancelled subscription with history leads to pricing;
                        // without history the user is asked to register another email.
                        if (AccountOperations.GetAppSubsHistoryLength(GetVendorClientId()) > 0)
                        {
                            GoToPricing();
                        }
                        else if (Utils.ShowMbox("Your email address is already registered, but has been expired." +
                                " To be able to receive full 15-day trial please register another email address.", "NortaTor Login")
                                == DialogResult.OK)
                            Task.Run(() =>
                            {
                                Thread.Sleep(1000);
                                Utils.GoToOurWebsite("registration", AppData.UserEmail);
                            });
                    }
                    else if (subsData.SubscriptionStatus == "ACTIVATED")
                    {
                        // Activation is already under way, so the user is only told to wait and
                        // try again.
                        Utils.ShowMbox("Your account is being activated..." + Environment.NewLine +
                               "You can try to log in now, but please be aware that BetFair needs up to 2 minutes to complete account activation.",
                               "Activation");
                    }
                    else
                    {
                        // Any other subscription status is shown to the user and logged with the
                        // error code.
                        Utils.ShowMbox("API exception, error code: " + apiExcepion.ErrorCode + Environment.NewLine +
                                "Please contact NortaTor to resolve this error.", "NortaTor Login");
                        Logger.AddToLog("getAccountDetails/apiExcepion.ErrorCode: " + apiExcepion.ErrorCode, LoggerMsgType.AppMsg);
                    }
                }
            }
            catch (Exception x)
            {
                // An exception with the message "Activating..." is rethrown for the caller; every
                // other error is logged and null is returned.
                if (x.Message == "Activating...")
                    throw;
                Logger.AddToLog("Error getting account details (getAccountDetails): " + x.Message, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Static because it touches no instance state; it asks the user before opening the pricing
        /// page in the background.
        /// </summary>
        private static void GoToPricing()
        {
            // Used both in the message text and as the page opened on the website.
            string page = "pricing-5";
            if (Utils.ShowMbox("Your subscription has been expired..." + Environment.NewLine +
                    "Click OK and you will be redirected to the NortaTor webiste (" + AccountOperations.BaseUrl +
                        page + ") where you can choose your subscription plan.", "NortaTor Login")
                        == DialogResult.OK)
                Task.Run(() => {

                    Thread.Sleep(1000);
                    Utils.GoToOurWebsite(page, AppData.UserEmail);
                });
        }

        /// <summary>
        /// Fetches the id used for the subscription history checks, or returns null when the call
        /// fails.
        /// </summary>
        private string GetVendorClientId()
        {
            try
            {
                // Builds the account client inline with the same endpoints as CreateAccountClient
                // when none exists yet.
                if (this.accountClient == null)
                {
                    string apiUrl = "https://api.betfair.com/exchange/account/json-rpc/v1";
                    string apiUrlAus = "https://api-au.betfair.com/exchange/account/json-rpc/v1";
                    this.accountClient = new JsonRpcClient(apiUrl, apiUrlAus, AppData.AppKey, AppData.SessionToken);
                }

                var res = this.accountClient.GetVendorClientId();
                return res;
            }
            catch (Exception x)
            {
                Logger.AddToLog("Error getting vendor client id (getVendorClientId): " + x.Message, LoggerMsgType.AppMsg);
            }
            return null;
        }

        /// <summary>
        /// Returns the activation reply, or null after logging when the call fails.
        /// </summary>
        public string ActivateApplicationSubscription(string subscriptionToken)
        {
            try
            {
                if (this.accountClient == null)
                {
                    string apiUrl = "https://api.betfair.com/exchange/account/json-rpc/v1";
                    string apiUrlAus = "https://api-au.betfair.com/exchange/account/json-rpc/v1";
                    this.accountClient = new JsonRpcClient(apiUrl, apiUrlAus, AppData.AppKey, AppData.SessionToken);
                }
                var res = this.accountClient.ActivateApplicationSubscription(subscriptionToken);
                return res;
            }
            catch (Exception x)
            {
                Logger.AddToLog("Error activating application subscription (activateApplicationSubscription): " + x.Message, LoggerMsgType.AppMsg);
            }
            return null;
        }
        /// <summary>
        /// Replaces any existing account client with one built from the current app key and session
        /// token in AppData.
        /// </summary>
        private void CreateAccountClient()
        {
            string apiUrl = "https://api.betfair.com/exchange/account/json-rpc/v1";
            string apiUrlAus = "https://api-au.betfair.com/exchange/account/json-rpc/v1";

            this.accountClient = new JsonRpcClient(apiUrl, apiUrlAus, AppData.AppKey, AppData.SessionToken);
        }
    }
}
