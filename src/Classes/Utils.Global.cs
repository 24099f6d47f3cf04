/*
 * Collects static helpers for a WinForms betting client. These include message boxes, readable
 * text for login error codes, random bet values, profit and stake arithmetic, clearing child
 * controls, converting time intervals to and from text, runner and handicap labels, and copying
 * default stakes between controls and UserSettings. Shared state is a message dictionary built on
 * first lookup, a single Random used by every random property, and a Windows 10 flag that stays
 * false until SetIsWindows10 has been called.
 */
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Forms;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class Utils
    {
        // The names of all available formats can be found at https://msdn.microsoft.com/en-us/library/8kb3ddd4(v=vs.110).aspx
        public const string BigNumberFormat = "#,##0"; // 1000 or 1'000 or 1.000
        /// <summary>
        /// Rounds to at most two places and drops trailing zeros, so 1.226 gives 1.23 and 2.10
        /// gives 2.1.
        /// </summary>
        public const string DveOpcioneDecimaleFormat = "0.##"; // 1 or 1.22
        public const string DveSigurneDecimaleFormat = "0.00"; // 1.23 or 99912.12
        public const string JednaSigurnaDecimalaFormat = "0.0"; // 0.2 or 2.1
        public const string VremeFormat = "HH:mm:ss";
        public const string VremeSitnoFormat = "HH:mm:ss.fff";
        /// <summary>
        /// Has no hour part, so two times an hour apart format the same; CurrentTimeMS uses it.
        /// </summary>
        public const string VremeSamoSitnoFormat = "mm:ss.fff";
        public const string DatumVremeFormat = "yyyy-MM-dd HH:mm";
        public const string DatumVremeSvastaFormat = "yy-MM-dd HH:mm:ss";
        /// <summary>
        /// Shows only hundredths of a second, unlike the three-digit millisecond formats above.
        /// </summary>
        public const string DatumVremeSveFormat = "yyyy-MM-dd HH:mm:ss.ff";

        /// <summary>
        /// Blocks the calling thread until the user dismisses the box.
        /// </summary>
        public static DialogResult ShowMbox(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Callers compare the result with DialogResult.Yes or DialogResult.No.
        /// </summary>
        public static DialogResult ShowMboxYesNo(string question, string title)
        {
            return MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void ShowMboxAsync(string message, string title)
        {
            // Runs on a new foreground thread with no owner window, so the caller continues at
            // once and the process stays alive until the box is closed.
            new Thread(() => MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information)).Start();
        }

        /// <summary>
        /// Stays null until the first Poruka call fills it.
        /// </summary>
        static private Dictionary<string, string> poruke = null;
        /// <summary>
        /// An unknown code falls back to the code with underscores turned into spaces, so
        /// SOME_NEW_CODE becomes "SOME NEW CODE"; a null key makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static string Poruka(string kljuc)
        {
            if (poruke == null) InicijalizujPoruke();
            return poruke.ContainsKey(kljuc) ? poruke[kljuc] : kljuc.Replace('_', ' ');
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each code may appear only once here.
        /// </summary>
        private static void InicijalizujPoruke()
        {
            poruke = new Dictionary<string, string>();
            poruke.Add("ACCOUNT_ALREADY_LOCKED", "The account is already locked");
            poruke.Add("ACCOUNT_NOW_LOCKED", "The account was just locked");
            poruke.Add("ACCOUNT_PENDING_PASSWORD_CHANGE", "The account must undergo password recovery to reactivate via https://identitysso.betfair.com/view/recoverpassword");
            poruke.Add("AGENT_CLIENT_MASTER", "Agent Client Master");
            poruke.Add("AGENT_CLIENT_MASTER_SUSPENDED", "Suspended Agent Client Master");
            poruke.Add("BETTING_RESTRICTED_LOCATION", "The account is accessed from a location where betting is restricted");
            poruke.Add("CERT_AUTH_REQUIRED", "Certificate required or certificate present but could not authenticate with it");
            poruke.Add("CHANGE_PASSWORD_REQUIRED", "Change password required");
            poruke.Add("CLOSED", "The account is closed");
            poruke.Add("DANISH_AUTHORIZATION_REQUIRED", "Danish authorization required");
            poruke.Add("DENMARK_MIGRATION_REQUIRED", "Denmark migration required");
            poruke.Add("DUPLICATE_CARDS", "Duplicate cards");
            poruke.Add("EMAIL_LOGIN_NOT_ALLOWED", "This account has not opted in to log in with the email");
            poruke.Add("INVALID_CONNECTIVITY_TO_REGULATOR_DK", "The DK regulator cannot be accessed due to some internal problems in the system behind or in at regulator; timeout cases included.");
            poruke.Add("INVALID_CONNECTIVITY_TO_REGULATOR_IT", "The IT regulator cannot be accessed due to some internal problems in the system behind or in at regulator; timeout cases included.");
            poruke.Add("INVALID_USERNAME_OR_PASSWORD", "Incorrect username and/or password supplied, or the account is closed or locked.");
            poruke.Add("ITALIAN_CONTRACT_ACCEPTANCE_REQUIRED", "The latest italian contract version must be accepted");
            poruke.Add("KYC_SUSPEND", "KYC suspended");
            poruke.Add("NOT_AUTHORIZED_BY_REGULATOR_DK", "The user identified by the given credentials is not authorized in the DK's jurisdictions due to the regulators' policies. Ex: the user for which this session should be created is not allowed to act(play, bet) in the DK's jurisdiction.");
            poruke.Add("NOT_AUTHORIZED_BY_REGULATOR_IT", "The user identified by the given credentials is not authorized in the IT's jurisdictions due to the regulators' policies. Ex: the user for which this session should be created is not allowed to act(play, bet) in the IT's jurisdiction.");
            poruke.Add("MULTIPLE_USERS_WITH_SAME_CREDENTIAL", "There is more than one account with the same credential");
            poruke.Add("PENDING_AUTH", "Pending authentication");
            poruke.Add("PERSONAL_MESSAGE_REQUIRED", "Personal message required for the user");
            poruke.Add("SECURITY_QUESTION_WRONG_3X", "The user has entered wrong the security question 3 times");
            poruke.Add("SECURITY_RESTRICTED_LOCATION", "The account is restricted due to security concerns");
            poruke.Add("SELF_EXCLUDED", "The account has been self excluded");
            poruke.Add("SPAIN_MIGRATION_REQUIRED", "Spain migration required");
            poruke.Add("SPANISH_TERMS_ACCEPTANCE_REQUIRED", "The latest spanish terms and conditions version must be accepted");
            poruke.Add("SUSPENDED", "The account is suspended");
            poruke.Add("TELBET_TERMS_CONDITIONS_NA", "Telbet terms and conditions rejected");
            poruke.Add("TRADING_MASTER", "Trading Master Account");
            poruke.Add("TRADING_MASTER_SUSPENDED", "Suspended Trading Master Account");
            poruke.Add("TEMPORARY_BAN_TOO_MANY_REQUESTS", "The limit for successful login requests per minute has been exceeded. New login attempts will be banned for 20 minutes");
        }

        /// <summary>
        /// The only Random instance, shared by RndSide, RndSize and RndPrice.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// NextDouble lies in [0, 1); values above 0.5 give LAY and the rest, including exactly
        /// 0.5, give BACK, so the split is very close to even.
        /// </summary>
        public static Side RndSide { get { return rnd.NextDouble() > 0.5 ? Side.LAY : Side.BACK; } }
        /// <summary>
        /// The raw size falls in [0, 125) before the Rnd extension is applied.
        /// </summary>
        public static double RndSize { get { return (rnd.NextDouble() * 125).Rnd(); } }
        /// <summary>
        /// Next takes an exclusive upper bound, so adding 1 lets every index from 0 through
        /// Kvota.MaxIndex be picked.
        /// </summary>
        public static double RndPrice { get { return Kvota.KvotaIndeksa(rnd.Next(Kvota.MaxIndex + 1)); } }
        public static PersistenceType KeepToPersistType(bool keepTheBet) { return keepTheBet ? PersistenceType.PERSIST : PersistenceType.LAPSE; }
        /// <summary>
        /// When both values are equal, this helper and MinDateTime both return dt2. DateTimeKind is
        /// ignored.
        /// </summary>
        public static DateTime MaxDateTime(DateTime dt1, DateTime dt2) { return dt1 > dt2 ? dt1 : dt2; }
        public static DateTime MinDateTime(DateTime dt1, DateTime dt2) { return dt1 < dt2 ? dt1 : dt2; }
        
        public static string CurrentTimeMS { get { return CorrectTime.Now.ToString(VremeSamoSitnoFormat); } }

        /// <summary>
        /// Because rep is dynamic, any report type exposing ErrorCode and Status works; a type
        /// lacking them fails with a runtime binder exception. Null short-circuits to false.
        /// </summary>
        public static bool RepOK(dynamic rep)
        {
            return (rep != null) && (rep.ErrorCode == ExecutionReportErrorCode.OK) && (rep.Status == ExecutionReportStatus.SUCCESS);
        }

        /// <summary>
        /// Duplicate arguments collapse under the default equality comparer.
        /// </summary>
        public static HashSet<string> Set(params string[] ss) { return new HashSet<string>(ss); }
        public static HashSet<MarketProjection> Set(params MarketProjection[] ss) { return new HashSet<MarketProjection>(ss); }
        public static HashSet<PriceProjection> Set(params PriceProjection[] ss) { return new HashSet<PriceProjection>(ss); }
        public static HashSet<PriceData> Set(params PriceData[] ss) { return new HashSet<PriceData>(ss); }
        public static HashSet<OrderStatus> Set(params OrderStatus[] ss) { return new HashSet<OrderStatus>(ss); }
        public static List<string> List(params string[] ss) { return new List<string>(ss); }


        /// <summary>
        /// Pairs a control with a ControlColor value saying which of its colors is meant.
        /// </summary>
        public class ControlControlColor
        {
            public Control Control { get; set; }
            public ControlColor Color { get; set; }
            public ControlControlColor(Control ctrl, ControlColor cc)
            {
                Control = ctrl;
                Color = cc;
            }
        }

        /// <summary>
        /// A UcPanelScroll clears through its own ControlsClear. Any other control has its children
        /// disposed and then the collection cleared. Exceptions are logged, not rethrown.
        /// </summary>
        public static void ClearControls(Control ctrl)
        {
            try
            {
                if (ctrl is UcPanelScroll) { ((UcPanelScroll)ctrl).ControlsClear(); return; }
                // Layout is suspended only for more than 10 children, sparing a layout pass per
                // removal on large containers.
                const int minPovecanjeBrojaKontrola = 10;
                int brojKontrola = ctrl.Controls.Count;
                if (brojKontrola > minPovecanjeBrojaKontrola) ctrl.SuspendLayout();
                // Walks backwards because disposing a child removes it from its parent's
                // collection, and a forward loop would skip every other item.
                for (int i = ctrl.Controls.Count - 1; i >= 0; i--)
                    ctrl.Controls[i].Dispose();
                ctrl.Controls.Clear();
                if (brojKontrola > minPovecanjeBrojaKontrola) ctrl.ResumeLayout();
            }
            catch (Exception ex) { Logger.AddToLog(ex); }
        }

        // Use this if ctrls passed to it have only 1 child inside each of them and we want to eliminate the whole line from the GUI.
        public static void ClearDisposeControls(Control ctrl)
        {
            try
            {
                // With no children there is no inner control to enter, so nothing is done.
                if (ctrl.Controls.Count == 0) return;
                // Moves into the first child and disposes its children except UcGridHeader
                // instances.
                ctrl = ctrl.Controls[0];
                for (int i = ctrl.Controls.Count - 1; i >= 0; i--)
                    if (ctrl.Controls[i] is UcGridHeader)
                        continue;
                    else
                        ctrl.Controls[i].Dispose();
                // Clear also removes the kept UcGridHeader controls from the collection without
                // disposing them.
                ctrl.Controls.Clear();
                // Back at the original control, Controls[0] is the inner control entered above;
                // disposing it removes it, and the following Clear drops any remaining siblings
                // without disposing them.
                ctrl = ctrl.Parent;
                ctrl.Controls[0].Dispose();
                ctrl.Controls.Clear();
            }
            catch (Exception ex) { Logger.AddToLog(ex); }
        }

        public static string ProfitFormatted(double stake, double odds, Side side, StakeLiability stakeLiab = StakeLiability.Stake)
        {
            // Incase of Liability don't need to calculate below because already we have profit.
            // also Profit works out only if bet Side == BACK, and Profit is zero for JOB (just one bet. LAY or BACK).
            double profit = (stakeLiab == StakeLiability.Liability && side == Side.LAY) ? stake : Profit(stake, odds);
            // Values of 100000 or more in magnitude are rounded to whole units before formatting.
            if (Math.Abs(profit) >= 100000) profit = Math.Round(profit);
            // LAY results are always shown as negative.
            if (side == Side.LAY && profit > 0) profit = -profit;
            return profit.ToString2O();
        }

        public static void ProfitFormattedColored(double stake, double odds, Side side, Label lbl, StakeLiability stakeLiab = StakeLiability.Stake)
        {
            lbl.Text = ProfitFormatted(stake, odds, side, stakeLiab);
            // The color depends only on side, not on the sign of the amount.
            lbl.ForeColor = BetColor.ProfitLossColor(side);
        }
        
        /// <summary>
        /// Net win on a stake: 10 at 2.5 gives 15; price 1.0 gives 0.
        /// </summary>
        public static double Profit(double size, double price) { return size * (price - 1); }
        public static double ProfitRounded(double size, double price) { return Math.Round(size * (price - 1), 2); }

        public static double AdjustStake(double stake, double price, StakeLiability sl, Side side)
        {
            // Only a LAY entered as liability is converted; every other case passes the stake
            // through unchanged.
            return (sl.IsLiab() && side.IsLay()) ? AdjustStakeLiabLay(stake, price) : stake;
        }
        /// <summary>
        /// Turns a liability into a lay stake: 30 at price 4.0 gives 30 / 3 = 10. A price of 1.0
        /// divides by zero, giving Infinity for a positive amount.
        /// </summary>
        public static double AdjustStakeLiabLay(double stake, double price) { return Math.Round(stake / (price - 1), 2); }

        private static string HandicapToString(double handicap)
        {
            string handicapStr = " ";   // PlaceBetsForm's lblSelectionName needs a single space at the end...
            // Whole and half lines pass the test: 1.5 gives 15 % 5 = 0 and shows " +1.5". Quarter
            // lines do not: 0.75 gives 7 % 5 = 2 and is split into 0.5 and 1.0, shown as " +0.5 &&
            // +1.0". For -0.25, (int)(-2.5) is -2, so it splits into "0 && -0.5". The format
            // prints a sign for nonzero values and a bare 0 for zero.
            if ((int)(10 * handicap) % 5 == 0)
                handicapStr += handicap.ToString("+0.0;-0.0;0");
            else
            {
                double doubleHandicap1 = Math.Round(handicap - 0.25 * Math.Sign(handicap), 2);
                double doubleHandicap2 = Math.Round(handicap + 0.25 * Math.Sign(handicap), 2);
                handicapStr += doubleHandicap1.ToString("+0.0;-0.0;0") + " && " + doubleHandicap2.ToString("+0.0;-0.0;0");
            }
            return handicapStr;
        }
        
        public static string HandicapToString(string runnerName, double handicap, MarketBettingType bettingType)
        {
            // Only Asian handicap markets get the handicap suffix; other runner names are returned
            // unchanged.
            if (bettingType == MarketBettingType.ASIAN_HANDICAP_SINGLE_LINE || bettingType == MarketBettingType.ASIAN_HANDICAP_DOUBLE_LINE)
                runnerName += HandicapToString(handicap);
            return runnerName;
        }

        public static void DisplayDefaultStakes(StakeLiability property, params Control[] controls)
        {
            // Returns if either array is null. The number of controls must be at least the length
            // of the array being copied, or indexing throws.
            if (UserSettings.Stakes == null || UserSettings.Liabs == null) return;
            // Any value other than Stake uses the liability array.
            if (property == StakeLiability.Stake)
            {
                for (int i = 0; i < UserSettings.Stakes.Length; i++)
                    controls[i].Text = UserSettings.Stakes[i];
            }
            else
            {
                for (int i = 0; i < UserSettings.Liabs.Length; i++)
                    controls[i].Text = UserSettings.Liabs[i];
            }
        }

        /// <summary>
        /// Mirrors DisplayDefaultStakes. The count copied is the length of the settings array, so
        /// the controls must be at least that many and in the same order.
        /// </summary>
        public static void SaveDefaultStakes(StakeLiability property, params Control[] controls)
        {
            if (property == StakeLiability.Stake)
            {
                for (int i = 0; i < UserSettings.Stakes.Length; i++)
                    UserSettings.Stakes[i] = controls[i].Text;
            }
            else
            {
                for (int i = 0; i < UserSettings.Liabs.Length; i++)
                    UserSettings.Liabs[i] = controls[i].Text;
            }
        }

        /// <summary>
        /// True when |x - y| &lt;= d. For example, x = 5, y = 8, d = 3 gives diff -3, and -diff = 3
        /// passes. A negative d is never satisfied.
        /// </summary>
        public static bool Close(int x, int y, int d) { int diff = x - y; return (diff >= 0 && diff <= d) || (-diff >= 0 && -diff <= d); }

        /// <summary>
        /// Each entry follows the "number unit" form that VremeStringToInterval parses. Every read
        /// builds a new array.
        /// </summary>
        public static string[] PriceVolumeTradedRefreshComboBoxDataSource { get { return new string[] { "1 sec", "5 sec", "10 sec", "20 sec", "30 sec", "1 min", "2 min" }; } }

        static bool isWindows10;
        /// <summary>
        /// Reads ProductName from the registry. An exception from a missing key or value
        /// propagates, since nothing here catches it.
        /// </summary>
        public static void SetIsWindows10() { isWindows10 = ((string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("ProductName")).StartsWith("Windows 10"); }
        public static bool IsWindows10 { get { return isWindows10; } }

        /// <summary>
        /// Expects exactly two whitespace-separated tokens, a number parsed in the current culture
        /// and a unit of sec, min or h. For example, "0.2 sec" gives 200 and "1 h" gives 3600000.
        /// Any failure is logged and the incoming default is returned.
        /// </summary>
        public static int VremeStringToInterval(string s, int interval = 60000)
        {
            try
            {
                if (string.IsNullOrEmpty(s)) throw new Exception("Time interval string cannot be empty.");
                string[] arr = s.Split();
                if (arr.Length != 2) throw new Exception("Bad format for the time interval string: " + s + Environment.NewLine
                                                                                + "Examples: 3 sec, 5 min, 0.2 sec, 1 h.");
                double time = double.Parse(arr[0]);
                if (arr[1].Trim() == "sec") time *= 1000;
                else if (arr[1].Trim() == "min") time *= 60 * 1000;
                else if (arr[1].Trim() == "h") time *= 60 * 60 * 1000;
                else throw new Exception("Bad time unit: " + arr[1] + Environment.NewLine + "Allowed: sec, min, h.");
                // The cast truncates, so 1.5 ms becomes 1.
                interval = (int)time;
            }
            catch (Exception ex) { Logger.AddToLog(ex); }
            return interval;
        }

        public static int VremeStringToInterval(ComboBox cmb, int interval = 60000)
        {
            try
            {
                // A missing selection passes null, which fails inside the parser and returns the
                // default. The outer catch covers a null ComboBox.
                return VremeStringToInterval(cmb.SelectedItem?.ToString(), interval);
            }
            catch { return interval; }
        }

        /// <summary>
        /// Picks the largest unit whose value is at least 1, rounding with Math.Round's to-even
        /// rule. For example, 1500 gives "1.5 sec", and 90000 gives 1.5 min, which rounds to "2
        /// min". Decimal separators follow the current culture.
        /// </summary>
        public static string VremeIntervalToString(int interval)
        {
            double time = interval / 1000d;
            if (time < 60) return Math.Round(time, 2) + " sec";
            time /= 60;
            if (time < 60) return Math.Round(time) + " min";
            time /= 60;
            return Math.Round(time) + " h";
        }

        // Tooltip on mouse hover should be set active only if label is truncated - to use within paint event handler only!
        public static void SetLabelsToolTipActive(Label lblRunner, ToolTip ttRunnerName)
        {
            if (lblRunner == null || ttRunnerName == null) return;

            try
            {
                using (Graphics g = lblRunner.CreateGraphics())
                {
                    // The tooltip is enabled only when the measured text is wider than the label's
                    // client area, that is, when the label cuts the text off.
                    int textWidth = TextRenderer.MeasureText(lblRunner.Text, lblRunner.Font).Width;
                    ttRunnerName.Active = textWidth > lblRunner.ClientRectangle.Width;
                }
            }
            catch (Exception ex) { Logger.AddToLog(ex); }
        }

        public static List<string> AllMarketIDs()
        {
            // Union removes duplicates among the three form groups. The main market ID is appended
            // afterwards, so it can repeat an existing entry, or be null when there is no main
            // market.
            List<string> allMarketIDs = PlaceBetForms.AllMarketIDs.Union(LadderRunnerFloatForms.AllMarketIDs.Union(GridRunnerFloatForms.AllMarketIDs)).ToList();
            allMarketIDs.Add(FrmMain.Instance.MainMCat?.MarketId);
            return allMarketIDs;
        }

        public static Color DefaultStakeBackColor { get { return Color.LightSteelBlue; } }
        public static Color BackgroundColorBlue { get { return Color.FromArgb(101, 125, 153); } }
        public static Color BackgroundColorDark { get { return Color.FromArgb(77, 77, 77); } }
        public static Color BackgroundColorLight { get { return Color.FromArgb(220, 220, 220); } }

        public static void SetBackgroundColor(bool dark, params object[] list)
        {
            Color backColor = dark ? BackgroundColorDark : BackgroundColorBlue;
            // Arguments come in pairs: a Control at each even index and its ControlColor at the
            // next index. An odd count makes the last read go out of range.
            for (int i = 0; i < list.Length; i += 2)
            {
                Control ctrl = (Control)list[i];
                // Back sets BackColor; any other value sets ForeColor to the same color value.
                if ((ControlColor)list[i + 1] == ControlColor.Back)
                    ctrl.BackColor = backColor;
                else
                    ctrl.ForeColor = backColor;
            }
        }

        public static void GoToLink(string url)
        {
            try
            {
                // Exceptions are logged rather than rethrown.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception e) { Logger.AddToLog(e); }
        }

        public static void GoToOurWebsite(string page, string mail = null)
        {
            // The address is trimmed, escaped and added as the query string, so "a b" becomes
            // "?mail=a%20b". The page itself must therefore not already carry a query.
            mail = string.IsNullOrEmpty(mail) ? "" : "?mail=" + Uri.EscapeDataString(mail.Trim());
            GoToLink(Classes.Json.AccountOperations.BaseUrl + page + mail);
        }

        public static double? StakeParse(TextBox txtStake)
        {
            try
            {
                // Parses in the current culture. Empty or non-numeric text shows a prompt, focuses
                // the box and returns null.
                return double.Parse(txtStake.Text);
            }
            catch
            {
                ShowMbox("Please, enter your stake amount.", "Stake value is missing");
                txtStake.Focus();
                return null;
            }
        }

        /// <summary>
        /// Cast&lt;int&gt; unboxes each value, which works only for int-backed enums. Combined flag
        /// values not listed in the enum return false.
        /// </summary>
        public static bool EnumValueValid(Type enumeration, int val) { return Enum.GetValues(enumeration).Cast<int>().Contains(val); }

        public static string EventStartTimeFormat(DateTime startTime)
        {
            // A Local value is left as is; Unspecified is treated as UTC.
            DateTime ms = startTime.ToLocalTime(); // GMT
            string timeStr = ms.Hour.ToString("00") + ":" + ms.Minute.ToString("00");
            // Today's events show only "HH:mm"; other days get a "MM/dd " prefix.
            if (ms.Date != DateTime.Today) timeStr = ms.Month.ToString("00") + "/" + ms.Day.ToString("00") + " " + timeStr;
            return timeStr;
        }

        /// <summary>
        /// Finds the first "key=" anywhere in the URL, so a key of "id" also matches "userid=". The
        /// value runs up to the next '&amp;' or the end and is not URL-decoded. Returns null when
        /// the key is absent.
        /// </summary>
        public static string GetUrlParamValue(string url, string key)
        {
            key += "=";
            int start = url.IndexOf(key);
            if (start >= 0)
            {
                url = url.Substring(start + key.Length);
                int end = url.IndexOf('&');
                if (end >= 0)
                    return url.Substring(0, end);
                else
                    return url;
            }
            return null;
        }

        public static bool SmallCtrls { get { return UserSettings.SmallCtrls; } }
        public static bool LowMonitorRes { get { return UserSettings.LowMonitorRes; } }
        public static void Swap<T>(ref T o1, ref T o2)
        {
            T tmp = o2;
            o2 = o1;
            o1 = tmp;
        }

        /// <summary>
        /// The delay doubles when Currencies.IsSmallStake reports true, so a market delay of 5
        /// becomes 10.
        /// </summary>
        public static int BetDelay(int marketDelay, double size) { return marketDelay * (Currencies.IsSmallStake(size) ? 2 : 1); }

    }
}
