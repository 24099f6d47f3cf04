/*
 * Maps currency codes to display signs and to a per-currency minimum stake. CurrencySign is a pure
 * lookup, while CalcMinStake reads UserSettings.Currency and stores its result in the static
 * MinStake that IsSmallStake compares against. CalcMinStake must therefore run once the currency
 * is known, and again after it changes, or IsSmallStake keeps testing the old limit.
 */
using NortaTor.Classes.Json;

namespace NortaTor.Classes {
    public static class Currencies {

        /// <summary>
        /// Returns a short sign and puts a longer wallet form in signWallet. The two differ where
        /// the short sign is shared: AUD gives "$" and "A$", and SEK gives "k" and "kr".
        /// </summary>
        public static string CurrencySign(string currencyCode, out string signWallet) {
            switch (currencyCode) {
                case "EUR":
                    signWallet = "€";
                    return "€";
                case "GBP":
                    signWallet = "£";
                    return "£";
                case "USD":
                    signWallet = "$";
                    return "$";
                case "AUD":
                    signWallet = "A$";
                    return "$";
                case "CAD":
                    signWallet = "C$";
                    return "$";
                case "HKD":
                    signWallet = "$";
                    return "$";
                case "DKK":
                    signWallet = "kr";
                    return "k";
                case "NOK":
                    signWallet = "kr";
                    return "k";
                case "SGD":
                    signWallet = "S$";
                    return "$";
                case "SEK":
                    signWallet = "kr";
                    return "k";
                case "RON":
                    signWallet = "RON";
                    return "R";
                default:
                    // An unlisted code becomes its own wallet sign, with its first letter as the
                    // short sign, so "CHF" gives "C" and "CHF". A null code sets both to "X"
                    // through the chained assignment.
                    if (currencyCode != null) {
                        signWallet = currencyCode;
                        return currencyCode[0].ToString();
                    }
                    return signWallet = "X";
            }
        }

        public static double MinStake { get; private set; }

        /// <summary>
        /// Codes without a case, and a null currency, fall back to 2. Until this first runs
        /// MinStake is 0, so IsSmallStake is false for any non-negative stake.
        /// </summary>
        public static void CalcMinStake() {
            switch (UserSettings.Currency) {
                case "GBP":
                    MinStake = 2D;
                    break;
                case "EUR":
                    MinStake = 2D;
                    break;
                case "USD":
                    MinStake = 4D;
                    break;
                case "HKD":
                    MinStake = 25D;
                    break;
                case "AUD":
                    MinStake = 5D;
                    break;
                case "CAD":
                    MinStake = 6D;
                    break;
                case "DKK":
                    MinStake = 30D;
                    break;
                case "NOK":
                    MinStake = 30D;
                    break;
                case "SEK":
                    MinStake = 30D;
                    break;
                case "SGD":
                    MinStake = 6D;
                    break;
                case "RON":
                    MinStake = 10D;
                    break;
                default:
                    MinStake = 2D;
                    break;
            }
        }

        /// <summary>
        /// The test is strictly below the limit: with USD (MinStake 4) a stake of 3.99 is small and
        /// 4 is not.
        /// </summary>
        public static bool IsSmallStake(double stake) {
            return stake < MinStake;
        }
    }
}
