/*
 * Extension methods used across the app: enum predicates and inversions for sides,
 * stake/liability, view modes and order and runner statuses; WinForms hit-testing helpers;
 * double-to-string formatters; version and word-case tidying; and thin wrappers over
 * customer-order-ref tag lookup. The methods keep no state between calls. The formatters whose
 * names end in C read UserSettings.CurrencySign, and ToStringNoZeros writes to the log on failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;


namespace NortaTor
{
    using NortaTor.Classes.TO;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using static NortaTor.Classes.AppData;

    public static class Extensions
    {
        /// <summary>
        /// Characters after which CapitalizeEachWord upper-cases the next character; underscores
        /// also count, because they are turned into spaces before the following character is
        /// checked.
        /// </summary>
        private static char[] separatori = new char[] { ' ', '\t' };

        public static StakeLiability Inverted(this StakeLiability sl)
        {
            // Anything other than Liability, including an unnamed enum value, maps to Liability.
            return sl == StakeLiability.Liability ? StakeLiability.Stake : StakeLiability.Liability;
        }

        public static bool IsStake(this StakeLiability sl)
        {
            return sl == StakeLiability.Stake;
        }

        public static bool IsLiab(this StakeLiability sl)
        {
            return sl == StakeLiability.Liability;
        }

        public static Side Inverted(this Side side)
        {
            // Any value that is not BACK becomes BACK.
            return side.IsBack() ? Side.LAY : Side.BACK;
        }

        public static bool IsBack(this Side side)
        {
            return side == Side.BACK;
        }

        public static bool IsLay(this Side side)
        {
            return side == Side.LAY;
        }

        public static bool SameOrNull(this Side side, Side? nside)
        {
            // A null nside acts as a wildcard and matches any side.
            return nside == null || ((Side)nside) == side;
        }

        public static bool SameOrNull(this Side? nside, Side? side)
        {
            // Here the receiver is the optional one: a null receiver matches anything, while a
            // null argument matches only a null receiver.
            return !nside.HasValue || nside == side;
        }

        public static bool IsLadder(this UcOrderSmallType type)
        {
            return type == UcOrderSmallType.Ladder;
        }

        public static bool IsFGrid(this UcOrderSmallType type)
        {
            return type == UcOrderSmallType.FloatingGrid;
        }

        public static Side ToSide(this DutchType dutchType) => dutchType == DutchType.Back ? Side.BACK : Side.LAY;

        public static bool JeLadderNeki(this PrikazMarketa prikaz)
        {
            return prikaz == PrikazMarketa.LadderVert || prikaz == PrikazMarketa.LadderHoriz;
        }

        public static bool JeGridNeki(this PrikazMarketa prikaz)
        {
            // Dutching and Bookmaking count as grid views too, so they satisfy both JeGridNeki and
            // JeDutchNeki.
            return prikaz == PrikazMarketa.Grid || prikaz == PrikazMarketa.Dutching || prikaz == PrikazMarketa.Bookmaking;
        }

        public static bool JeDutchNeki(this PrikazMarketa prikaz)
        {
            return prikaz == PrikazMarketa.Dutching || prikaz == PrikazMarketa.Bookmaking;
        }

        public static TabPage GetPageByPoint(this TabControl tc, Point point)
        {
            for (int i = 0; i < tc.TabPages.Count; i++)
            {
                TabPage tp = tc.TabPages[i];
                // GetTabRect works in the control's own coordinates, so point must be relative to
                // tc, not the screen. The first matching header wins, and null means no tab header
                // was hit.
                if (tc.GetTabRect(i).Contains(point))
                    return tp;
            }

            return null;
        }

        public static bool HasEnabledItems(this ContextMenuStrip ctx)
        {
            // Only the strip's top-level items are checked; items in nested dropdowns are not.
            return ctx.Items.OfType<ToolStripItem>().Where(it => it.Enabled).Count() > 0;
        }

        public static double Rnd(this double x)
        {
            return Math.Round(x, 2);
        }

        public static string ToString2S(this double x)
        {
            return x.ToString("0.00");
        }

        public static string ToString1S(this double x)
        {
            return x.ToString("0.0");
        }

        public static string ToString2S(this double x, double minBezDecimala)
        {
            // Values strictly between -minBezDecimala and minBezDecimala keep two decimals, and
            // the rest are rounded to whole numbers: with 100, 5.5 gives 5.50 and 150.7 gives 151.
            if (x > -minBezDecimala && x < minBezDecimala)
                return x.ToString("0.00");
            else
                return x.ToString("0");
        }

        public static string ToString2SC(this double x)
        {
            // The currency sign becomes part of a custom format string, followed by a space and
            // the number.
            return x.ToString(UserSettings.CurrencySign + " 0.00");
        }

        public static string ToString2O(this double x)
        {
            // The # digits drop trailing zeros, so 2.50 shows as 2.5 and 3 shows as 3.
            return x.ToString("0.##");
        }

        public static string ToString2OC(this double x)
        {
            return x.ToString(UserSettings.CurrencySign + " 0.##");
        }

        /// <summary>
        /// Group separators follow the current culture; for example, 1234567 gives 1,234,567 under
        /// en-US.
        /// </summary>
        public static string ToStringBig(this double x)
        {
            return x.ToString("#,##0");
        }

        public static string ToStringBigC(this double x)
        {
            return x.ToString(UserSettings.CurrencySign + " #,##0");
        }

        public static string ToStringN(this double x)
        {
            return x.ToString("0");
        }

        public static string ToStringNC(this double x)
        {
            return x.ToString(UserSettings.CurrencySign + " 0");
        }

        public static string ToStringNoZeros(this Version v)
        {
            string s = v.ToString();
            try
            {
                // [1.2.0.0] => [1.2] ; [1.2.3.0] => [1.2.3] ; [1.2.3.4] = [1.2.3.4]
                var parts = s.Split('.');
                int numOfZerosToRemove = 0;
                int minLen = parts.Length - 2;
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    if (int.Parse(parts[i]) != 0)
                        break;
                    numOfZerosToRemove++;
                }
                if (numOfZerosToRemove > minLen)
                    numOfZerosToRemove = minLen;
                s = s.Substring(0, s.Length - numOfZerosToRemove * 2);
            }
            catch (Exception ex)
            {
                // On failure the unmodified version string is returned.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            return s;
        }

        public static string CapitalizeEachWord(this string str)
        {
            if (String.IsNullOrEmpty(str)) return str;
            var arr = str.ToCharArray();
            arr[0] = Char.ToUpper(arr[0]);
            for (int i = 1; i < arr.Length; i++)
            {
                if (arr[i] == '_')
                    arr[i] = ' ';
                // Checking arr[i - 1] after it has already been rewritten means an underscore
                // turned into a space upper-cases the next letter. Every other letter is
                // lower-cased, so hello_WORLD becomes Hello World.
                arr[i] = separatori.Contains(arr[i - 1]) ? Char.ToUpper(arr[i]) : arr[i] = Char.ToLower(arr[i]);
            }
            return new String(arr);
        }

        public static string[] SplitNL(this string str)
        {
            // Splits only on the exact Environment.NewLine sequence and keeps empty entries, so a
            // trailing newline yields a final empty string.
            return str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        }

        public static int ToNum(this DtmfDetection.PhoneKey key)
        {
            // Keys from One through Zero map to their enum value minus one; any other key gives
            // -1.
            return key >= DtmfDetection.PhoneKey.One && key <= DtmfDetection.PhoneKey.Zero ? (int)key - 1 : -1;
        }

        public static bool IsActive(this RunnerStatus status)
        {
            // Every status except REMOVED counts as active.
            return status != RunnerStatus.REMOVED;
        }

        public static bool IsMatched(this OrderStatus status)
        {
            return status == OrderStatus.EXECUTION_COMPLETE;
        }

        public static bool IsUnmatched(this OrderStatus status)
        {
            return status == OrderStatus.EXECUTABLE;
        }

        /// <summary>
        /// True when the customerOrderRef holds an item with the tag (e.g. "SL:3").
        /// </summary>
        public static bool SadrziOznaku(this string customerOrderRef, string oznaka)
        {
            return F.COR.CustOrdRef.SadrziOznaku(customerOrderRef, oznaka);
        }

        /// <summary>
        /// The number of the customerOrderRef's item with the tag, or -1 when there is none.
        /// </summary>
        public static int UzmiCORN(this string customerOrderRef, string oznaka)
        {
            return F.COR.CustOrdRef.UzmiCORN(customerOrderRef, oznaka);
        }

    }
}
