/*
 * Builds the controls that show matched bets for the main form's market and reports whether that
 * set changed. Generate picks one of three layouts from UserSettings.MatchedDisplay: per-runner
 * bet lists, per-runner back/lay averages, or per-bet details. Runner order comes from
 * SortirajRunnere and the averages from SpakujOrdere. The new list replaces Controls only when
 * ImaPromena finds a difference or the all-bets sort setting changed since the previous call, and
 * the return value tells the caller whether to redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Forms;
using NortaTor.Classes.Json;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;

namespace NortaTor.Classes
{
    static public class UcMatchedBetsManager
    {
        /// <summary>
        /// Pairs a runner with a match time. Two items are equal only when the runner matches and
        /// the dates are both null or both equal; a null date never equals a set one.
        /// </summary>
        private class RunnerMatchedDateItem
        {
            public RunnerMatchedDateItem(RunnerId runId, DateTime? matchedDate)
            {
                RunId = runId;
                MatchedDate = matchedDate;
            }

            public RunnerId RunId { get; set; }
            public DateTime? MatchedDate { get; set; }

            public override bool Equals(Object obj)
            {
                var that = obj as RunnerMatchedDateItem;
                if (that == null)
                    return false;
                if (MatchedDate == null && that.MatchedDate == null)
                    return RunId.Equals(that.RunId);
                else if (MatchedDate != null && that.MatchedDate != null)
                {
                    if (RunId.Equals(that.RunId))
                        return MatchedDate == that.MatchedDate;
                    return false;
                }
                return false;
            }

            public override int GetHashCode()
            {
                var matchedDateTime = MatchedDate == null ? new DateTime(1990, 1, 1) : MatchedDate.Value;        // ne sme default vrednost jer svi zajedno prave grozne probleme jer ulaze u isti slot u HS pa postaju EqualityComparer
                // Items that are equal share a runner and a date (or both have null), so they
                // always get the same hash.
                return matchedDateTime.GetHashCode() * 34 + RunId.GetHashCode();
            }

            public override String ToString() => $"{RunId}@{MatchedDate}";
        }

        public static FrmMain MainForm { get; set; }
        /// <summary>
        /// Replaced by Generate when the list changes; disposed and cleared when there are no
        /// matched bets.
        /// </summary>
        public static List<System.Windows.Forms.Control> Controls { get; private set; } = new List<System.Windows.Forms.Control>();
        /// <summary>
        /// Sort setting seen on the previous call. It is null before the first call, so the first
        /// call cannot count a sort change.
        /// </summary>
        private static AllBetsSort? oldAllBetsSort;
        static public Boolean Generate(IEnumerable<MatchedBet> matchedBets)
        {
            // Without a main market nothing is built and no change is reported.
            if (MainForm.MainMCat == null)
                return false;

            if (matchedBets == null || matchedBets.Count() == 0)
            {
                // A change is reported only if there were controls to remove.
                var bet = Controls.Count != 0;
                for (int i = Controls.Count - 1; i >= 0; i--)        // isprazni listu Controls
                    Controls[i].Dispose();
                Controls.Clear();
                return bet;
            }

            var cons = new List<System.Windows.Forms.Control>();

            // One name header per runner followed by that runner's bets, newest first. Runners are
            // ordered by their most recent bet.
            if (UserSettings.MatchedDisplay == MatchedDisplay.AveragePriceRunnerSort)
            {
                var runners = SortirajRunnere(matchedBets);
                foreach (var run in runners)
                {
                    var mbsOdRunnera = matchedBets.Where(it => it.RunId.Equals(run.RunId)).OrderByDescending(it => it.DateTime);
                    if (mbsOdRunnera != null && mbsOdRunnera.Count() > 0)
                    {
                        cons.Add(new UcMatchedRunnerName(mbsOdRunnera.First().RunnerName));
                        foreach (var mb in mbsOdRunnera)
                            cons.Add(new UcMatchedBet(mb, ControlDisplaySize.Compact));
                    }
                }
            }

            // Per runner, a name header and up to two summaries, back then lay; the header takes
            // the name from whichever summary exists.
            if (UserSettings.MatchedDisplay == MatchedDisplay.AllAverage)
            {
                var runners = SortirajRunnere(matchedBets);
                foreach (var run in runners)
                {
                    var mb1 = SpakujOrdere(matchedBets, run.RunId, Side.BACK);
                    var mb2 = SpakujOrdere(matchedBets, run.RunId, Side.LAY);

                    if (mb1 != null)
                        cons.Add(new UcMatchedRunnerName(mb1.RunnerName));
                    else if (mb2 != null)
                        cons.Add(new UcMatchedRunnerName(mb2.RunnerName));

                    if (mb1 != null)
                        cons.Add(new UcMatchedBet(mb1, ControlDisplaySize.Compact));
                    if (mb2 != null)
                        cons.Add(new UcMatchedBet(mb2, ControlDisplaySize.Compact));
                }
            }

            if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets)
            {
                var cat = MainForm.MainMCat;
                if (matchedBets == null || cat == null)
                    return false;

                // Only bets of the main market are kept; if none remain, the method returns
                // without touching Controls.
                var filteredMatchedBets = matchedBets.Where(it => cat != null && it.MarketId == cat.MarketId);
                if (filteredMatchedBets.Count() == 0)
                    return false;

                var tempBetIds = new List<string>();

                // Distinct bet ids, ordered by each id's newest match time.
                foreach (var matchedBet in filteredMatchedBets.OrderByDescending(it => it.DateTime))      // prvo izdvajamo i sortiramo svaki bet id
                    if (!tempBetIds.Contains(matchedBet.BetId))
                        tempBetIds.Add(matchedBet.BetId);

                DateTime? praznDatum = new DateTime();
                foreach (var betId in tempBetIds)
                {
                    // Entries still holding DateTime's default are skipped; a bet id whose entries
                    // are all like that gets no control.
                    var fmb = filteredMatchedBets.Where(it => it.BetId == betId && it.DateTime != praznDatum);        // ako je prosao kroz NetButton.ProcessCurrentOrders onda vec ima vrednosti
                    if (fmb.Count() > 0)
                    {
                        var ucMatchedDetails = new UcMatchedDetails(fmb);
                        cons.Add(ucMatchedDetails);
                    }
                }

                NetButton.ProcessCurrentOrders(filteredMatchedBets);  // mora prvo da procesira current orders pa tek onda da bindam MatchedBets, da bi znao da popravi podatke (desio se race condition kod NetButton i tickGlobal)
            }

            bool promena = ImaPromena(cons);

            // A changed sort setting forces replacement even when the controls compare equal.
            if (promena || (oldAllBetsSort != null && UserSettings.AllBetsSort != oldAllBetsSort))
            {
                Controls = cons;        // bolje je odmah postaviti sa ovom linijom koda Controls = cons; jer u slucaju
                promena = true;         // eventualnog Exception-a u outer metodi, sledeci put ulazimo kao da su se pojavile promene
            }
            oldAllBetsSort = UserSettings.AllBetsSort;

            return promena;
        }

        /// <summary>
        /// Merges one runner's bets on one side into a single MatchedBet with the total stake and
        /// the stake-weighted average price, rounded to 5 places. For example, 10 at 2.0 plus 30 at
        /// 3.0 gives stake 40 at (20 + 90) / 40 = 2.75. It returns null when there are no such
        /// bets, and the result has an empty bet id.
        /// </summary>
        private static MatchedBet SpakujOrdere(IEnumerable<MatchedBet> matchedBets, RunnerId runId, Side side)
        {
            var filteredByRunIdAndSide = matchedBets.Where(it => it.RunId.Equals(runId) && it.Side == side);
            if (filteredByRunIdAndSide == null || filteredByRunIdAndSide.Count() == 0)
                return null;

            double matchedVolume = 0, matchedstake = 0;
            foreach (var mb in filteredByRunIdAndSide)
            {
                matchedVolume += mb.Size * mb.Price;
                matchedstake += mb.Size;
            }

            return new MatchedBet("", filteredByRunIdAndSide.First().MarketId, runId, filteredByRunIdAndSide.First().RunnerName, side,
                matchedstake, Math.Round(matchedVolume / matchedstake, 5), null);
        }

        /// <summary>
        /// One entry per runner, in order of its newest bet and carrying that bet's time; older
        /// bets of the same runner are skipped.
        /// </summary>
        private static List<RunnerMatchedDateItem> SortirajRunnere(IEnumerable<MatchedBet> matchedBets)
        {
            var runners = new List<RunnerMatchedDateItem>();

            foreach (var mb in matchedBets.OrderByDescending(it => it.DateTime))
                if (runners.Where(it => it.RunId.Equals(mb.RunId)).FirstOrDefault() == null)
                    runners.Add(new RunnerMatchedDateItem(mb.RunId, mb.DateTime));
            return runners;
        }

        /// <summary>
        /// Compares the old and new lists by count, then position by position by hash code; any
        /// difference counts as a change.
        /// </summary>
        private static bool ImaPromena(List<Control> newControls)
        {
            if (Controls.Count != newControls.Count)
                return true;
            for (int i = 0; i < Controls.Count; i++)
            {
                var o = Controls[i].GetHashCode();
                var n = newControls[i].GetHashCode();
                if (o != n)
                    return true;
            }
            return false;
        }
    }
}
