/*
 * Describes one saved market search and stores it in ProgramSettings as flat keys; for example,
 * search 3's name goes under "MS03Name". LoadFromPS reads one index at a time and treats an empty
 * Name as no entry. RemoveOldFromPS walks indices from 0 and stops at the first empty Name, so it
 * only reaches entries saved under consecutive indices from 0. Entries above the last saved index
 * stay in the settings unless RemoveOldFromPS runs before saving.
 */
using BV.Settings;
using System;
using System.Collections.Generic;
using System.Text;

namespace NortaTor.Classes.MarketNavigation {
    public class MarketSearch {
        public string Name { get; set; }
        public string FilterDataHeader { get; set; }
        public string TextQuery { get; set; }
        public string Countries { get; set; }
        public string EventTypes { get; set; }
        public string MarketTypes { get; set; }
        public int MarketSort { get; set; }
        public int StartsIn { get; set; }
        public string StartsUnit { get; set; }
        public bool GoingInPlay { get; set; }
        public bool InPlay { get; set; }

        /// <summary>
        /// Writes all eleven fields under this index's prefix. An empty Name makes the entry
        /// invisible to LoadFromPS and ends RemoveOldFromPS's walk at this index.
        /// </summary>
        public void SaveToPS(ProgramSettings ps, int idx) {
            string prefix = CreatePrefix(idx);
            ps.SetString(prefix + "Name", Name);
            ps.SetString(prefix + "FilterDataHeader", FilterDataHeader);
            ps.SetString(prefix + "TextQuery", TextQuery);
            ps.SetString(prefix + "Countries", Countries);
            ps.SetString(prefix + "EventTypes", EventTypes);
            ps.SetString(prefix + "MarketTypes", MarketTypes);
            ps.SetInt(prefix + "MarketSort", MarketSort);
            ps.SetInt(prefix + "StartsIn", StartsIn);
            ps.SetString(prefix + "StartsUnit", StartsUnit);
            ps.SetBool(prefix + "GoingInPlay", GoingInPlay);
            ps.SetBool(prefix + "InPlay", InPlay);
        }

        /// <summary>
        /// Removes every key of indices 0, 1, 2 and onward, up to the first index whose Name is
        /// empty or absent. Entries after such a gap are left in place.
        /// </summary>
        public static void RemoveOldFromPS(ProgramSettings ps) {
            int idx = 0;
            string prefix;
            while (true) {
                prefix = CreatePrefix(idx);
                if (string.IsNullOrEmpty(ps.GetString(prefix + "Name"))) break;
                ps.Remove(prefix + "Name");
                ps.Remove(prefix + "TextQuery");
                ps.Remove(prefix + "FilterDataHeader");
                ps.Remove(prefix + "Countries");
                ps.Remove(prefix + "EventTypes");
                ps.Remove(prefix + "MarketTypes");
                ps.Remove(prefix + "MarketSort");
                ps.Remove(prefix + "StartsIn");
                ps.Remove(prefix + "StartsUnit");
                ps.Remove(prefix + "GoingInPlay");
                ps.Remove(prefix + "InPlay");
                idx++;
            }
        }

        /// <summary>
        /// Pads to two digits: 3 gives "MS03", 12 gives "MS12", and 123 simply widens to "MS123".
        /// </summary>
        private static string CreatePrefix(int idx) {
            return "MS" + idx.ToString("00");
        }

        /// <summary>
        /// Returns null both for an absent entry and for any read error, which is logged, so
        /// callers cannot tell the two apart. Missing fields fall back to "", MarketSort -1,
        /// StartsIn 0, StartsUnit "hours" and false.
        /// </summary>
        public static MarketSearch LoadFromPS(ProgramSettings ps, int idx) {
            try {
                string prefix = CreatePrefix(idx);
                string searchName = ps.GetString(prefix + "Name");
                if (string.IsNullOrEmpty(searchName)) return null;
                else {
                    return new MarketSearch() {
                        Name = searchName,
                        TextQuery = ps.GetString(prefix + "TextQuery", ""),
                        FilterDataHeader = ps.GetString(prefix + "FilterDataHeader", ""),
                        Countries = ps.GetString(prefix + "Countries", ""),
                        EventTypes = ps.GetString(prefix + "EventTypes", ""),
                        MarketTypes = ps.GetString(prefix + "MarketTypes", ""),
                        MarketSort = ps.GetInt(prefix + "MarketSort", -1),
                        StartsIn = ps.GetInt(prefix + "StartsIn", 0),
                        StartsUnit = ps.GetString(prefix + "StartsUnit", "hours"),
                        GoingInPlay = ps.GetBool(prefix + "GoingInPlay", false),
                        InPlay = ps.GetBool(prefix + "InPlay", false)
                    };
                }
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                return null;
            }
        }

        /// <summary>
        /// Drops the first search with the same Name, then appends ms when dodajNaKraj is true and
        /// inserts it at index 0 otherwise. Names stay unique as long as the list held no repeats
        /// before.
        /// </summary>
        public static void AddOrReplace(List<MarketSearch> searches, MarketSearch ms, bool dodajNaKraj) {
            MarketSearch existing = searches.Find(it => it.Name == ms.Name);
            if (existing != null) searches.Remove(existing);
            if (dodajNaKraj)
                searches.Add(ms);
            else
                searches.Insert(0, ms);
        }
    }
}
