/*
 * Keeps per-market state for the interface and betting tools in a static registry keyed by market
 * ID. DodajInfo creates an entry the first time a market is seen. The PromeniInfo methods update
 * fields of an existing entry and do nothing for an unknown market; VratiInfo reads an entry back
 * and ObrisiSve empties the registry. Each ExtraMarketInfoItem holds per-runner stakes and
 * liability choices, the selected runners of each view, tool panel data, matching orders and
 * dutching or bookmaking panel data. LastEnteredStakes keeps the last two stakes entered for a
 * runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.F.DutchBook;
using NortaTor.F.RunSel;

namespace NortaTor.F.Data
{
    public static class ExtraMarketInfo
    {
        /// <summary>
        /// Maps market ID to its info item; entries are only added or cleared all at once, never
        /// removed one by one.
        /// </summary>
        static readonly Dictionary<string, ExtraMarketInfoItem> recnik;

        static ExtraMarketInfo()
        {
            recnik = new Dictionary<string, ExtraMarketInfoItem>();
        }

        public static bool PostojiMarket(string marketId)
        {
            // A null market ID counts as absent, so every method that checks here ignores null
            // instead of letting the dictionary throw.
            return marketId != null && recnik.ContainsKey(marketId);
        }

        public static ExtraMarketInfoItem DodajInfo(string marketId, string eventId, PrikazMarketa prikaz, DateTime startTime)
        {
            // An event ID found for this market in GameStatus.DictEventRaceIDs replaces the one
            // passed in.
            string usEvntId = GameStatus.DictEventRaceIDs.Find(marketId);
            eventId = usEvntId ?? eventId;
            if (!PostojiMarket(marketId))
            {
                var emii = new ExtraMarketInfoItem { EventId = eventId, Prikaz = prikaz, StartTime = startTime };
                // Latest VremeBlejePredTekmu among stored markets of the same event, so a new
                // market of that event inherits it; with no such market, Max over nullable values
                // gives null and the field stays unset.
                var maxDV_vreBlePTeknullable = recnik.Where(x => x.Value.EventId == eventId && x.Value.VremeBlejePredTekmu.HasValue).Max(x => x.Value.VremeBlejePredTekmu);
                if (maxDV_vreBlePTeknullable != null)
                    emii.VremeBlejePredTekmu = maxDV_vreBlePTeknullable;
                recnik.Add(marketId, emii);
            }
            else
            {
                // For a known market only the view is updated; its event ID and start time keep
                // their first values.
                recnik[marketId].Prikaz = prikaz;
            }
            return recnik[marketId];
        }

        /// <summary>
        /// Inserts or overwrites the lms value for the selection; the other per-selection setters
        /// below follow the same pattern.
        /// </summary>
        public static void PromeniInfo(string marketID, long selectionId, double lms)
        {
            if (PostojiMarket(marketID))
            {
                var emii = recnik[marketID];
                if (emii.LMSovi.ContainsKey(selectionId))
                {
                    emii.LMSovi[selectionId] = lms;
                }
                else
                {
                    emii.LMSovi.Add(selectionId, lms);
                }
            }
        }

        public static void PromeniInfoManualStake(string marketID, long selectionId, double value)
        {
            if (PostojiMarket(marketID))
            {
                var emii = recnik[marketID];
                if (emii.ManualStakes.ContainsKey(selectionId))
                {
                    emii.ManualStakes[selectionId] = value;
                }
                else
                {
                    emii.ManualStakes.Add(selectionId, value);
                }
            }
        }

        public static void PromeniInfoLastEnteredStake(string marketID, long selectionId, double stake)
        {
            if (PostojiMarket(marketID))
            {
                var emii = recnik[marketID];
                if (emii.LastEnteredStakes.ContainsKey(selectionId))
                {
                    // The new stake pushes the previous last stake into the second-to-last slot.
                    emii.LastEnteredStakes[selectionId].GurniNoviStake(stake);
                }
                else
                {
                    var les = new LastEnteredStakes(stake);
                    emii.LastEnteredStakes.Add(selectionId, les);
                }
            }
        }

        public static void PromeniInfoDefaultStake(string marketID, RunnerId runId, double value)
        {
            if (PostojiMarket(marketID))
                recnik[marketID].DefaultStakes[runId] = value;
        }

        public static void PromeniInfo(string marketID, RunnerId runId, StakeLiability sl)
        {
            // An unknown market is ignored here because VratiInfo returns null.
            var mii = VratiInfo(marketID);
            if (mii == null)
                return;

            var pom = mii.RunnerStakeLiabList.Where(it => it.Item1.Equals(runId)).FirstOrDefault();

            var newVal = new Tuple<RunnerId, StakeLiability>(runId, sl);
            if (pom == null)
                mii.RunnerStakeLiabList.Add(newVal);
            else
            {
                // Replacement removes the old tuple and appends the new one, so this method keeps
                // one tuple per runner and moves an updated runner to the end of the list.
                mii.RunnerStakeLiabList.Remove(pom);
                mii.RunnerStakeLiabList.Add(newVal);
            }
        }

        public static void PromeniInfoDataUcStopLoss(string marketID, UcToolStopLoss ucSL)
        {
            if (PostojiMarket(marketID))
            {
                // The as cast stores null when the control's DataUc is not a DataUcStopLoss,
                // replacing any earlier value; the other tool setters below work the same way.
                recnik[marketID].DataUcStopLoss = ucSL.DataUc as DataUcStopLoss;
            }
        }

        public static void PromeniInfoDataUcChase(string marketID, UcToolChase ucCh)
        {
            if (PostojiMarket(marketID))
            {
                recnik[marketID].DataUcChase = ucCh.DataUc as DataUcChase;
            }
        }

        public static void PromeniInfoDataUcFillOrKill(string marketID, UcToolFillOrKill ucFOK)
        {
            if (PostojiMarket(marketID))
            {
                recnik[marketID].DataUcFillOrKill = ucFOK.DataUc as DataUcFillOrKill;
            }
        }

        public static void PromeniInfoDataUcDripFeed(string marketID, UcToolDripFeed ucDF)
        {
            if (PostojiMarket(marketID))
            {
                recnik[marketID].DataUcDripFeed = ucDF.DataUc as DataUcDripFeed;
            }
        }

        public static void PromeniInfoDataUcTickOffset(string marketID, UcToolTickOffset ucTO)
        {
            if (PostojiMarket(marketID))
            {
                recnik[marketID].DataUcTickOffset = ucTO.DataUc as DataUcTickOffset;
            }
        }

        public static void PromeniInfo(string marketID, DutchPanelData dpd)
        {
            if (PostojiMarket(marketID))
            {
                var emii = recnik[marketID];
                // Any DutchType other than Dutching goes to the bookmaking slot.
                if (dpd.DutchType == DutchType.Dutching)
                    emii.DutchingPanelData = dpd;
                else
                    emii.BookmakingPanelData = dpd;
            }
        }

        public static ExtraMarketInfoItem VratiInfo(string marketID)
        {
            if (!PostojiMarket(marketID))
                return null;

            return recnik[marketID];
        }

        public static void ObrisiSve()
        {
            recnik.Clear();
        }
    }

    /// <summary>
    /// Info for one market. The constructor creates every collection empty except PredNetLMS_Stakes
    /// and CachedOrders, which stay null until assigned.
    /// </summary>
    public class ExtraMarketInfoItem
    {
        /// <summary>
        /// Selected runners per view, with keys only for the five views listed in the constructor.
        /// Bookmaking is folded into the Dutching slot, so the Bookmaking key is never written by
        /// SetSelectedRunners or read by GetSelectedRunners.
        /// </summary>
        readonly Dictionary<PrikazMarketa, CheckedRunnerId[]> selectedRunners;

        public ExtraMarketInfoItem()
        {
            Prikaz = PrikazMarketa.None;
            LMSovi = new Dictionary<long, double>();
            ManualStakes = new Dictionary<long, double>();
            RunnerStakeLiabList = new List<Tuple<RunnerId, StakeLiability>>();
            LastEnteredStakes = new Dictionary<long, LastEnteredStakes>();
            GrafStapiciMarketa = new List<GrafStapiciRunnera>();
            DefaultStakes = new Dictionary<RunnerId, double>();
            MatchingOrders = new Dictionary<string, double>();

            selectedRunners = new Dictionary<PrikazMarketa, CheckedRunnerId[]>
            {
                { PrikazMarketa.Grid, null },
                { PrikazMarketa.Dutching, null },
                { PrikazMarketa.Bookmaking, null },
                { PrikazMarketa.LadderVert, null },
                { PrikazMarketa.LadderHoriz, null }
            };
        }

        public string EventId { get; set; }
        public PrikazMarketa Prikaz { get; set; }

        public void SetSelectedRunners(CheckedRunnerId[] runnerIDs, PrikazMarketa prikaz)
        {
            if (prikaz == PrikazMarketa.Bookmaking)
                prikaz = PrikazMarketa.Dutching;
            // A filtered copy is stored, so later changes to the caller's array do not reach this
            // item.
            selectedRunners[prikaz] = CopyFilterArray(runnerIDs);
        }

        /// <summary>
        /// Returns an array of the same length in which only entries with a CheckedTime are copied
        /// and every other slot is null, so positions are kept; [a, b without a time, c] gives
        /// [copy of a, null, copy of c]. Null in gives null out.
        /// </summary>
        static CheckedRunnerId[] CopyFilterArray(CheckedRunnerId[] src)
        {
            if (src == null)
                return null;

            var ret = new CheckedRunnerId[src.Length];
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i] != null && src[i].CheckedTime.HasValue)
                    ret[i] = (CheckedRunnerId)src[i].Copy();
            }
            return ret;
        }

        public CheckedRunnerId[] GetSelectedRunners(PrikazMarketa prikaz)
        {
            if (prikaz == PrikazMarketa.Bookmaking)
                prikaz = PrikazMarketa.Dutching;

            // Another copy on the way out keeps callers from changing the stored array; a view
            // with no key throws KeyNotFoundException unless it was set before.
            return CopyFilterArray(selectedRunners[prikaz]);
        }

        public List<GrafStapiciRunnera> GrafStapiciMarketa { get; set; }
        public List<Tuple<RunnerId, StakeLiability>> RunnerStakeLiabList { get; set; }

        public StakeLiability? StakeLiabZaRunnera(RunnerId runId)
        {
            var pom = RunnerStakeLiabList.Where(it => it.Item1.Equals(runId)).FirstOrDefault();
            // Null when the runner has no entry.
            return pom?.Item2;
        }

        public int BetDelay { get; set; }

        DateTime? vremeBlejePredTekmu;
        public DateTime? VremeBlejePredTekmu
        {
            get { return vremeBlejePredTekmu; }
            set
            {
                // A new value is taken only while nothing is held or the held date is in 2018 or
                // later; once a date before 2018 is stored, later assignments are ignored.
                if (!vremeBlejePredTekmu.HasValue || (vremeBlejePredTekmu.Value.Year) >= 2018)
                    vremeBlejePredTekmu = value;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no value is held.
        /// </summary>
        public DateTime VremeBlejePredTekmuPrikaz { get { return vremeBlejePredTekmu.Value; } }

        public DateTime StartTime { get; set; }

        public Dictionary<long, double> LMSovi { get; set; }

        public Dictionary<long, double> ManualStakes { get; set; }

        public Dictionary<long, LastEnteredStakes> LastEnteredStakes { get; set; }

        public Dictionary<long, double> PredNetLMS_Stakes { get; set; }

        /// <summary>
        /// Null when the selection has no manual stake.
        /// </summary>
        public double? ManualStakeZaRunnera(long selectionId)
        {
            if (!ManualStakes.ContainsKey(selectionId))
                return null;
            var pom = ManualStakes.Where(it => it.Key == selectionId).First();
            return pom.Value;
        }

        public List<CurrentOrderSummary> CachedOrders { get; set; }
        public Dictionary<string, double> MatchingOrders { get; set; }
        public Dictionary<RunnerId, double> DefaultStakes { get; set; }

        public DataUcStopLoss DataUcStopLoss { get; set; }
        public DataUcChase DataUcChase { get; set; }
        public DataUcFillOrKill DataUcFillOrKill { get; set; }
        public DataUcDripFeed DataUcDripFeed { get; set; }
        public DataUcTickOffset DataUcTickOffset { get; set; }

        public void SaveMatchingOrder(string betId, double? matchingOrder)
        {
            // A null matching order is ignored; otherwise the bet's value is inserted or
            // overwritten.
            if (matchingOrder.HasValue)
            {
                if (MatchingOrders.ContainsKey(betId))
                    MatchingOrders[betId] = matchingOrder.Value;
                else
                    MatchingOrders.Add(betId, matchingOrder.Value);
            }
        }

        public DutchPanelData DutchingPanelData { get; set; }
        public DutchPanelData BookmakingPanelData { get; set; }
    }

    /// <summary>
    /// Two-slot history of stakes entered for one runner, of which only the second-to-last is
    /// exposed. Example: new(5) gives last 5 and previous 0; pushing 7 then gives last 7 and
    /// previous 5.
    /// </summary>
    public class LastEnteredStakes
    {
        public LastEnteredStakes(double prviStake)
        {
            GurniNoviStake(prviStake);
        }

        double poslednji;
        double pretposlednji;

        public void GurniNoviStake(double novi)
        {
            // The old last stake must move down before it is overwritten.
            pretposlednji = poslednji;
            poslednji = novi;
        }

        public double PretposlednjiStake { get { return pretposlednji; } }
    }
}
