/*
 * Caches market catalogues by market ID and answers name and runner lookups from them. Add keeps
 * the first catalogue stored for a market and ignores later ones with the same ID. Lookups for an
 * unknown market return null, an empty string or -1 rather than throwing.
 */
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes;
using NortaTor.Classes.TO;

namespace NortaTor.F.Data
{
    public static class MarketCats
    {
        private static readonly Dictionary<string, MarketCatalogue> mcats = new Dictionary<string, MarketCatalogue>();

        public static void Add(MarketCatalogue mcat)
        {
            if (!mcats.ContainsKey(mcat.MarketId))
                mcats.Add(mcat.MarketId, mcat);
        }

        public static MarketCatalogue GetEventsMarketCat(string eventId)
        {
            // Scans all catalogues and returns whichever matching one the dictionary yields first,
            // or null.
            return mcats.Values.Where(it => it.Event != null && it.Event.Id == eventId).FirstOrDefault();
        }

        public static MarketCatalogue GetMarketCat(string marketId)
        {
            if (!mcats.ContainsKey(marketId))
                return null;

            return mcats[marketId];
        }

        public static string GetMarketName(string marketId)
        {
            return GetMarketCat(marketId)?.MarketName;
        }

        public static RunnerDescription GetRunnerDesc(RunnerId runId)
        {
            // Searches every cached market for the runner and uses the first market that has it.
            var mcat = mcats.Values.Where(it => it.Runners.Count(r => r.RunId.Equals(runId)) > 0).FirstOrDefault();
            if (mcat == null)
                return null;

            return mcat.Runners.Where(it => it.RunId.Equals(runId)).FirstOrDefault();
        }

        public static RunnerDescription GetRunnerDesc(string marketId, RunnerId runId)
        {
            if (mcats.ContainsKey(marketId))
                return mcats[marketId].Runners.Where(it => it.RunId.Equals(runId)).FirstOrDefault();

            return null;
        }

        public static string GetRunnerName(string marketId, RunnerId runId)
        {
            return GetRunnerDesc(marketId, runId)?.RunnerName;
        }

        public static string GetEventName(string marketId)
        {
            if (!mcats.ContainsKey(marketId))
                return "";

            var mcat = mcats[marketId];
            // A cached catalogue without an Event gives an empty event name.
            return mcat.MarketName + " - " + mcat.Event?.Name;
        }

        public static string GetEventName(MarketCatalogue mcat)
        {
            return (mcat == null) ? "" : GetEventName(mcat.MarketId);
        }

        /// <summary>
        /// Position for a new runner's control among the controls already shown, counted from the
        /// end: the number of runIDs that come after newRunId in catalogue order. Returns -1 for an
        /// unknown market, for a runner already shown and for one missing from the catalogue.
        /// </summary>
        public static int GetRunCtrlIndex(List<RunnerId> runIDs, RunnerId newRunId, string marketId)
        {
            MarketCatalogue mcat = GetMarketCat(marketId);
            if (mcat == null || runIDs.Contains(newRunId) || !mcat.Runners.Select(it => it.RunId).Contains(newRunId))
                return -1;

            if (runIDs.Count == 0)
                return 0;

            var runners = mcat.Runners;
            int idx = 0;
            foreach (var it in runners)
            {
                if (it.RunId.Equals(newRunId))
                    break;

                foreach (RunnerId rid in runIDs)
                {
                    if (it.RunId.Equals(rid))
                    {
                        idx++;
                        break;
                    }
                }
            }
            // Example: with catalogue order A, B, C, D and runIDs [A, C], B counts only A, so idx
            // is 1 and the result is 2 - 1 = 1, while D counts A and C and gives 0.
            idx = runIDs.Count - idx;
            return idx;
        }
    }
}
