/*
 * Holds the exchange's enumerations. Each is marked with StringEnumConverter, so Newtonsoft writes
 * and reads member names instead of numbers. A member name must therefore spell the exchange's
 * string exactly: renaming one makes that string fail to parse and sends a name the exchange does
 * not know. When a non-nullable property of one of these types is missing from an answer, it keeps
 * the member at 0, so the first member of each enum is what an absent field reads as.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NortaTor.Classes.TO
{
    /*Enumerations of the exchange API. They travel as their names; the value sets are the
      exchange's, so an answer never holds a string the converter does not know.*/

    /// <summary>
    /// BACK is 0: some settings store (int)Side with 0 as default.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Side
    {
        BACK = 0,
        /// <summary>
        /// LAY is 1; moving it before BACK would flip every side stored as a number.
        /// </summary>
        LAY
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderStatus
    {
        /// <summary>
        /// A RunnerOrder without a status reads as PENDING.
        /// </summary>
        PENDING,
        EXECUTION_COMPLETE,
        EXECUTABLE,
        EXPIRED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PersistenceType
    {
        /// <summary>
        /// A LimitOrder built with the empty constructor and no persistence set is sent as LAPSE.
        /// </summary>
        LAPSE,
        PERSIST,
        MARKET_ON_CLOSE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderType
    {
        /// <summary>
        /// A PlaceInstruction whose OrderType is never set is sent as LIMIT.
        /// </summary>
        LIMIT,
        LIMIT_ON_CLOSE,
        MARKET_ON_CLOSE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketStatus
    {
        /// <summary>
        /// A MarketBook without a status reads as INACTIVE.
        /// </summary>
        INACTIVE,
        OPEN,
        SUSPENDED,
        CLOSED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum RunnerStatus
    {
        /// <summary>
        /// A Runner without a status reads as ACTIVE.
        /// </summary>
        ACTIVE,
        WINNER,
        LOSER,
        PLACED,
        REMOVED,
        REMOVED_VACANT,
        HIDDEN
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketBettingType
    {
        /// <summary>
        /// MarketDescription.BettingType reads as ODDS when the field is absent.
        /// </summary>
        ODDS,
        LINE,
        RANGE,
        ASIAN_HANDICAP_DOUBLE_LINE,
        ASIAN_HANDICAP_SINGLE_LINE,
        FIXED_ODDS
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PriceData
    {
        /// <summary>
        /// PriceProjection.PriceData is a set of these, so each kind is asked for once per request.
        /// </summary>
        SP_AVAILABLE,
        SP_TRADED,
        EX_BEST_OFFERS,
        EX_ALL_OFFERS,
        EX_TRADED,
        EX_BEST_OFFERS_DISP
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketProjection
    {
        COMPETITION,
        EVENT,
        EVENT_TYPE,
        MARKET_START_TIME,
        MARKET_DESCRIPTION,
        RUNNER_DESCRIPTION,
        RUNNER_METADATA
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MarketSort
    {
        MINIMUM_TRADED,
        MAXIMUM_TRADED,
        MINIMUM_AVAILABLE,
        MAXIMUM_AVAILABLE,
        FIRST_TO_START,
        LAST_TO_START
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderProjection
    {
        ALL,
        EXECUTABLE,
        EXECUTION_COMPLETE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MatchProjection
    {
        NO_ROLLUP,
        ROLLED_UP_BY_PRICE,
        ROLLED_UP_BY_AVG_PRICE
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum BetStatus
    {
        SETTLED,
        VOIDED,
        LAPSED,
        CANCELLED
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum Wallet
    {
        UK,
        AUSTRALIAN
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ExecutionReportStatus
    {
        /// <summary>
        /// SUCCESS and FAILURE have the same numbers as in InstructionReportStatus, but TIMEOUT is
        /// 3 here and 2 there, so convert between the two by name, not by casting.
        /// </summary>
        SUCCESS,
        FAILURE,
        PROCESSED_WITH_ERRORS,
        TIMEOUT
    }

    /// <summary>
    /// OK and FAILURE are the project's own values. The exchange leaves errorCode out of a
    /// successful report, so the absent field reads as OK (0).
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ExecutionReportErrorCode
    {
        /// <summary>
        /// OK must stay at 0: if another member took 0, a successful report without errorCode would
        /// read as that error.
        /// </summary>
        OK = 0,
        FAILURE,
        ERROR_IN_MATCHER,
        PROCESSED_WITH_ERRORS,
        BET_ACTION_ERROR,
        INVALID_ACCOUNT_STATE,
        INVALID_WALLET_STATUS,
        INSUFFICIENT_FUNDS,
        LOSS_LIMIT_EXCEEDED,
        MARKET_SUSPENDED,
        MARKET_NOT_OPEN_FOR_BETTING,
        DUPLICATE_TRANSACTION,
        INVALID_ORDER,
        INVALID_MARKET_ID,
        PERMISSION_DENIED,
        DUPLICATE_BETIDS,
        NO_ACTION_REQUIRED,
        SERVICE_UNAVAILABLE,
        REJECTED_BY_REGULATOR,
        NO_CHASING,
        REGULATOR_IS_NOT_AVAILABLE,
        TOO_MANY_INSTRUCTIONS,
        INVALID_MARKET_VERSION,
        INVALID_PROFIT_RATIO
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum InstructionReportStatus
    {
        SUCCESS,
        FAILURE,
        TIMEOUT
    }

    /// <summary>
    /// OK is the project's own value, for the same reason as in ExecutionReportErrorCode.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum InstructionReportErrorCode
    {
        OK = 0,
        INVALID_BET_SIZE,
        INVALID_RUNNER,
        BET_TAKEN_OR_LAPSED,
        BET_IN_PROGRESS,
        RUNNER_REMOVED,
        MARKET_NOT_OPEN_FOR_BETTING,
        LOSS_LIMIT_EXCEEDED,
        MARKET_NOT_OPEN_FOR_BSP_BETTING,
        INVALID_PRICE_EDIT,
        INVALID_ODDS,
        INSUFFICIENT_FUNDS,
        INVALID_PERSISTENCE_TYPE,
        ERROR_IN_MATCHER,
        INVALID_BACK_LAY_COMBINATION,
        ERROR_IN_ORDER,
        INVALID_BID_TYPE,
        INVALID_BET_ID,
        CANCELLED_NOT_PLACED,
        RELATED_ACTION_FAILED,
        NO_ACTION_REQUIRED,
        TIME_IN_FORCE_CONFLICT,
        UNEXPECTED_PERSISTENCE_TYPE,
        INVALID_ORDER_TYPE,
        UNEXPECTED_MIN_FILL_SIZE,
        INVALID_CUSTOMER_ORDER_REF,
        INVALID_MIN_FILL_SIZE,
        BET_LAPSED_PRICE_IMPROVEMENT_TOO_LARGE,
        INVALID_CUSTOMER_STRATEGY_REF
    }
}
