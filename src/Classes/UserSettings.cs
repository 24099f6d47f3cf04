/*
 * Holds the program's user settings as static state shared by the whole application. Most members
 * are plain auto-properties, while a few setters act on change: Currency recomputes the currency
 * signs and the minimum stake, SmallCtrls resizes fonts, and the two API limits read and write
 * fields on API. Init must run before the stake, liability, speed-bet, metadata, search and tool
 * collections are used, since it creates them and resets the profit/loss source. Refresh rates are
 * checked against, and offered from, one fixed table in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes.MarketNavigation;
using NortaTor.Classes.BettingTools;
using BV.Settings;

namespace NortaTor.Classes
{
    public class UserSettings
    {
        /// <summary>
        /// Equal to the smallest entry of refreshRates.
        /// </summary>
        public const int RefreshRateDefault = 200;
        public static bool UseCompleteMarket = true;

        /// <summary>
        /// Milliseconds, kept in ascending order because RefreshRateValid binary-searches the
        /// table; out of order, valid rates could be rejected.
        /// </summary>
        private static int[] refreshRates = new int[] { 200, 250, 330, 500, 1000, 2000, 3000, 4000, 5000 };
        private static int refreshRateMarketData;

        private static ProfitLossDS profitLossDS;

        private static string currency;
        private static string currencySignWallet;

        private static bool smallCtrls;

        public static void Init()
        {
            // Resets the profit/loss source each time Init runs, overwriting any earlier value.
            profitLossDS = ProfitLossDS.BetFair;

            // Fixed sizes: 10 stake and liability entries, 12 speed-bet increments and stakes, all
            // starting as null entries.
            Stakes = new string[10];
            Liabs = new string[10];
            SpeedBetIncrements = new string[12];
            SpeedBetStakes = new string[12];
            Metadata = new Metadata();
            MarketSearches = new List<MarketSearch>();

            // Starts empty, so no tool type is marked active after Init.
            ToolInitActive = new Dictionary<ToolType, bool>();
        }

        public static bool RefreshRateValid(int refRate)
        {
            // BinarySearch returns the index for an exact match and a negative number otherwise:
            // 330 gives 2 and true, 300 gives a negative value and false.
            return Array.BinarySearch(refreshRates, refRate) >= 0;
        }

        public static string[] RefreshRatesForCombo()
        {
            string[] rd = new string[refreshRates.Length];
            for (int i = 0; i < refreshRates.Length; i++)
            {
                // Milliseconds become seconds, e.g. 250 gives "0.25" and 2000 gives "2"; ToString
                // follows the current culture, so the separator may be a comma.
                rd[i] = (refreshRates[i] / 1000.0).ToString();
            }

            return rd;
        }

        public static string[] RefreshRatesForComboSmall()
        {
            // Keeps rates up to one second, 0.2 to 1 for this table; double.Parse uses the same
            // culture as the ToString above, so the round trip holds.
            return RefreshRatesForCombo().Where(it => double.Parse(it) <= 1).ToArray();
        }

        public static int RefreshRateMarketData
        {
            get
            {
                return refreshRateMarketData;
            }
            set
            {
                // Any value is stored; RefreshRateValid is a separate check.
                refreshRateMarketData = value;
            }
        }

        public static int RefreshRateBets
        {
            get;
            set;
        }

        public static int RefreshRateProfitLoss
        {
            get;
            set;
        }

        public static bool RefreshRateSameValues
        {
            get;
            set;
        }

        public static ProfitLossDS ProfitLossDS
        {
            get
            {
                return profitLossDS;
            }
            set
            {
                profitLossDS = value;
            }
        }

        public static int PlaceBetPosition
        {
            get;
            set;
        }

        public static bool MiddleClick
        {
            get;
            set;
        }

        public static bool WhatIf
        {
            get;
            set;
        }

        public static bool SaveManualStake
        {
            get;
            set;
        }

        public static bool PlaceBetActivateItsMarketTab
        {
            get;
            set;
        }

        public static double Funds
        {
            get;
            set;
        }

        public static string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                // Runs only on a change, so setting the same currency again skips the
                // minimum-stake recalculation.
                if (currency != value)
                {
                    currency = value;
                    // CurrencySign returns the display sign and writes the wallet sign through the
                    // out parameter straight into the backing field.
                    CurrencySign = Currencies.CurrencySign(currency, out currencySignWallet);
                    Currencies.CalcMinStake();
                }
            }
        }

        public static string CurrencySign
        {
            get;
            // Changed only through Currency, so it stays null until a non-null currency is first
            // set.
            private set;
        }

        public static string CurrencySignWallet
        {
            // Read-only; written only by the Currency setter.
            get
            {
                return currencySignWallet;
            }
        }

        public static string[] Stakes
        {
            get;
            set;
        }

        public static string[] Liabs
        {
            get;
            set;
        }

        public static StakeLiability StakeLiability
        {
            get;
            set;
        }

        public static PriceVolumeTradedDefault PriceVolumeTradedDefault
        {
            get;
            set;
        }

        public static int PriceVolumeTradedRefresh
        {
            get;
            set;
        }


        public static bool SoundTenSecBeforeMatch
        {
            get;
            set;
        }

        public static bool SoundInPlay
        {
            get;
            set;
        }

        public static bool SoundSuspended
        {
            get;
            set;
        }

        public static bool SoundMatched
        {
            get;
            set;
        }

        public static bool SoundBetNotPlaced
        {
            get;
            set;
        }

        public static bool SoundAPI_Alarm
        {
            get;
            set;
        }

        public static int SoundAPI_AlarmLimit
        {
            get;
            set;
        }

        public static int SoundAPI_OrangeLimit
        {
            get
            {
                // No local storage: both limits live on API, so a change here is seen wherever
                // API's limits are read.
                return API.API_OrangeLimit;
            }
            set
            {
                API.API_OrangeLimit = value;
            }
        }

        public static int SoundAPI_RedLimit
        {
            get
            {
                return API.API_RedLimit;
            }
            set
            {
                API.API_RedLimit = value;
            }
        }

        /// <summary>
        /// Replaced by a new Metadata each time Init runs.
        /// </summary>
        public static Metadata Metadata
        {
            get;
            set;

        }

        public static LadderRotation LadderRotation
        {
            get;
            set;
        }

        public static LadderMouseScroll LadderMouseScroll
        {
            get;
            set;
        }

        public static MatchedDisplay MatchedDisplay
        {
            get;
            set;
        }

        public static AllBetsSort AllBetsSort
        {
            get;
            set;
        }

        public static int DataLogRefreshRate
        {
            get;
            set;
        }

        public static DataLogDepth DataLogDepth
        {
            get;
            set;
        }

        public static bool DataLogExTraded
        {
            get;
            set;
        }

        public static string[] SpeedBetIncrements
        {
            get;
            set;
        }

        public static string[] SpeedBetStakes
        {
            get;
            set;
        }

        public static SpeedBetPlayType SpeedBetPlayType
        {
            get;
            set;
        }

        public static int SpeedBetAutoResetSecs
        {
            get;
            set;
        }

        public static List<MarketSearch> MarketSearches
        {
            // Init replaces this with an empty list, dropping any earlier searches.
            get;
            set;
        }

        public static NacinLogovanja NacinLogovanja
        {
            get;
            set;
        }

        public static bool WebSecureLoggedIn
        {
            get;
            set;
        }

        public static bool PracticeMode
        {
            get;
            set;
        }

        public static PrikazMarketa DefaultInterface
        {
            get;
            set;
        }

        public static bool AutoPrebaciNaTpLeftBets
        {
            get;
            set;
        }

        // 0: manje - compact
        // 1: default, ogomna velicina
        public static int VertLadderCellDimIndex
        {
            get;
            set;
        }

        #region ToolPanels
        /// <summary>
        /// Tool type koji je trenutno inicijalizovan i u upotrebi
        /// </summary>
        public static Dictionary<ToolType, bool> ToolInitActive
        {
            get;
            set;
        }

        // Stoploss
        public static DataUcStopLoss DataUcStopLoss
        {
            get;
            set;
        }

        // Chase
        public static DataUcChase DataUcChase
        {
            get;
            set;
        }

        // Fill or Kill
        public static DataUcFillOrKill DataUcFillOrKill
        {
            get;
            set;
        }

        // Drip Feed
        public static DataUcDripFeed DataUcDripFeed
        {
            get;
            set;
        }

        // Tick Offset
        public static DataUcTickOffset DataUcTickOffset
        {
            get;
            set;
        }
        #endregion

        public static bool SmallCtrls
        {
            get
            {
                return smallCtrls;
            }
            set
            {
                // Fonts are adjusted only when the value actually changes, so repeated sets with
                // the same value do nothing.
                if (value != smallCtrls)
                {
                    smallCtrls = value;
                    Fonts.AdjustFonts(value);
                }
            }
        }

        public static bool LowMonitorRes
        {
            get;
            set;
        }

        public static int GridAvailablePricesCount
        {
            get;
            set;
        }

        public static ProgramSettings PS
        {
            get;
            set;
        }
    }
}
