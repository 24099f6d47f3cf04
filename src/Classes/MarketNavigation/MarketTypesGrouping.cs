/*
 * Collapses a list of market types and their counts into grouped entries. Each type that a
 * configured MarketTypeGroup matches is replaced by a single entry carrying the group's name,
 * whose count is the sum of the counts of the group's subtypes found in the list. The groups are
 * built once in the static constructor and live in a shared static list. Their Processed flags
 * record which groups have already emitted an entry during the current GroupMarketTypes pass, so
 * the flags are reset at the start of every pass. UngroupMarketTypes maps a group name back to its
 * subtypes, and CreateOthersForSoccer fills the OTHERS group's subtypes at runtime from the list
 * it is given.
 */
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes.MarketNavigation
{
    public static class MarketTypesGrouping
    {
        /// <summary>
        /// Held in its own field so CreateOthersForSoccer can replace its subtypes; the same object
        /// is also in marketTypeGroups.
        /// </summary>
        private static MarketTypeGroup soccerOthers;
        /// <summary>
        /// Order matters: FindMTG stops at the first group whose Matches accepts a type.
        /// </summary>
        private static List<MarketTypeGroup> marketTypeGroups;

        static MarketTypesGrouping()
        {
            marketTypeGroups = new List<MarketTypeGroup>();
            // Five rows of 13 subtypes give this group 65 subtypes in all.
            marketTypeGroups.Add(
                new MarketTypeGroup(
                    "GAME_BY_GAME", "GAME MARKETS",
                    new string[]
                    {
                        "GAME_BY_GAME_01_01","GAME_BY_GAME_01_02","GAME_BY_GAME_01_03","GAME_BY_GAME_01_04","GAME_BY_GAME_01_05","GAME_BY_GAME_01_06","GAME_BY_GAME_01_07","GAME_BY_GAME_01_08","GAME_BY_GAME_01_09","GAME_BY_GAME_01_10","GAME_BY_GAME_01_11","GAME_BY_GAME_01_12","GAME_BY_GAME_01_13",
                        "GAME_BY_GAME_02_01","GAME_BY_GAME_02_02","GAME_BY_GAME_02_03","GAME_BY_GAME_02_04","GAME_BY_GAME_02_05","GAME_BY_GAME_02_06","GAME_BY_GAME_02_07","GAME_BY_GAME_02_08","GAME_BY_GAME_02_09","GAME_BY_GAME_02_10","GAME_BY_GAME_02_11","GAME_BY_GAME_02_12","GAME_BY_GAME_02_13",
                        "GAME_BY_GAME_03_01","GAME_BY_GAME_03_02","GAME_BY_GAME_03_03","GAME_BY_GAME_03_04","GAME_BY_GAME_03_05","GAME_BY_GAME_03_06","GAME_BY_GAME_03_07","GAME_BY_GAME_03_08","GAME_BY_GAME_03_09","GAME_BY_GAME_03_10","GAME_BY_GAME_03_11","GAME_BY_GAME_03_12","GAME_BY_GAME_03_13",
                        "GAME_BY_GAME_04_01","GAME_BY_GAME_04_02","GAME_BY_GAME_04_03","GAME_BY_GAME_04_04","GAME_BY_GAME_04_05","GAME_BY_GAME_04_06","GAME_BY_GAME_04_07","GAME_BY_GAME_04_08","GAME_BY_GAME_04_09","GAME_BY_GAME_04_10","GAME_BY_GAME_04_11","GAME_BY_GAME_04_12","GAME_BY_GAME_04_13",
                        "GAME_BY_GAME_05_01","GAME_BY_GAME_05_02","GAME_BY_GAME_05_03","GAME_BY_GAME_05_04","GAME_BY_GAME_05_05","GAME_BY_GAME_05_06","GAME_BY_GAME_05_07","GAME_BY_GAME_05_08","GAME_BY_GAME_05_09","GAME_BY_GAME_05_10","GAME_BY_GAME_05_11","GAME_BY_GAME_05_12","GAME_BY_GAME_05_13",
                    }));
            var ht = new MarketTypeGroup("HALF_TIME", "HALF TIME",
                new string[]
                {
                    "HALF_TIME","HALF_TIME_SCORE","HALF_TIME_FULL_TIME","FIRST_HALF_GOALS_05","FIRST_HALF_GOALS_15","FIRST_HALF_GOALS_25"
                });
            // Set apart from SubTypes; CalculateGroupMarketCount still sums only the six subtypes
            // listed above.
            ht.BetFairNames = new string[] { "HALF_TIME", "FIRST_HALF_GOALS_" };
            marketTypeGroups.Add(ht);
            marketTypeGroups.Add(
                new MarketTypeGroup(
                    "OVER_UNDER", "OVER UNDER",
                    new string[]
                    {
                        "OVER_UNDER_05","OVER_UNDER_15","OVER_UNDER_25","OVER_UNDER_35","OVER_UNDER_45","OVER_UNDER_55",
                        "OVER_UNDER_65","OVER_UNDER_75","OVER_UNDER_85",
                        }));
            // Starts with no subtypes; CreateOthersForSoccer fills them, and ExceptTypes lists the
            // types it keeps out of this group.
            soccerOthers = new MarketTypeGroup("OTHERS", "OTHERS", Array.Empty<string>());
            soccerOthers.ExceptTypes = new string[]
            {
                "MATCH_ODDS","OVER UNDER","HALF TIME","BOTH_TEAMS_TO_SCORE","CORRECT_SCORE","ASIAN_HANDICAP","ALT_TOTAL_GOALS",
                "HALF_TIME_FULL_TIME","TEAM_B_1","TEAM_A_1","NEXT_GOAL","DRAW_NO_BET","DOUBLE_CHANCE","WIN_BOTH_HALVES","CLEAN_SHEET","TEAM_B_WIN_TO_NIL","TEAM_A_WIN_TO_NIL",
                "FIRST_GOAL_ODDS", "TOTAL_GOALS", "CORRECT_SCORE2","ODD_OR_EVEN","PENALTY_TAKEN","TEAM_B_2","TEAM_A_2","SPECIAL","MATCH_ODDS_AND_BTTS","TEAM_A_3","TEAM_B_3",
                "TO_SCORE_BOTH_HALVES","WINNER","NEXT_GOALSCORER","TO_QUALIFY", "TEAM_TOTAL_GOALS"};
            // Added last, so every other group is tried before it in FindMTG.
            marketTypeGroups.Add(soccerOthers);
        }

        /// <summary>
        /// GroupUnprocessed marks a group's first match in a pass, GroupProcessed a later match of
        /// a group that has already emitted its entry, and NoGroup a type that is passed through
        /// unchanged.
        /// </summary>
        private enum GroupingResult
        {
            GroupProcessed, GroupUnprocessed, NoGroup
        }

        public static List<MarketTypeResult> GroupMarketTypes(List<MarketTypeResult> marketTypes)
        {
            List<MarketTypeResult> retList = new List<MarketTypeResult>();

            // The flags live on the static groups and persist between calls; without this reset a
            // second call would drop every group already emitted in an earlier call.
            ResetMarketTypeGroups();

            foreach (MarketTypeResult mt in marketTypes)
            {
                MarketTypeGroup mtg;
                GroupingResult result = FindMTG(mt, out mtg);
                switch (result)
                {
                    case GroupingResult.GroupUnprocessed:
                        // With OVER_UNDER_05 at count 3 and OVER_UNDER_25 at count 2, the first of
                        // them yields one group entry with count 5 and the second is skipped.
                        int mCount = CalculateGroupMarketCount(mtg, marketTypes);
                        MarketTypeResult mtr = new MarketTypeResult() { MarketType = mtg.GroupName, MarketCount = mCount };
                        retList.Add(mtr);
                        break;
                    case GroupingResult.NoGroup:
                        retList.Add(mt);
                        break;
                    case GroupingResult.GroupProcessed:
                        break;
                    default:
                        break;
                }
            }
            return retList;
        }

        private static int CalculateGroupMarketCount(MarketTypeGroup mtg, List<MarketTypeResult> marketTypes)
        {
            int retVal = 0;
            foreach (MarketTypeResult mtr in marketTypes)
            {
                // Only types listed in SubTypes add to the total, so a type that Matches accepts
                // but SubTypes does not list adds nothing.
                if (mtg.SubTypes.Contains(mtr.MarketType))
                {
                    retVal += mtr.MarketCount;
                }
            }
            return retVal;

        }
        private static GroupingResult FindMTG(MarketTypeResult mt, out MarketTypeGroup mtgResult)
        {
            mtgResult = null;
            foreach (MarketTypeGroup mtg in marketTypeGroups)
            {
                if (mtg.Matches(mt.MarketType))
                {
                    if (mtg.Processed)
                    {
                        return GroupingResult.GroupProcessed;
                    }
                    else
                    {
                        // The flag is set on the first match, so every later type matching this
                        // group returns GroupProcessed.
                        mtg.Processed = true;
                        mtgResult = mtg;
                        return GroupingResult.GroupUnprocessed;
                    }
                }
            }
            return GroupingResult.NoGroup;
        }
        public static MarketTypeGroup GetMarketTypeGroup(string groupName)
        {
            // Returns null when no group has that name.
            return marketTypeGroups.Where(it => it.GroupName == groupName).FirstOrDefault();
        }

        public static void ResetMarketTypeGroups()
        {
            foreach (MarketTypeGroup mtg in marketTypeGroups)
            {
                mtg.Processed = false;
            }
        }

        public static string[] UngroupMarketTypes(string mtName)
        {
            MarketTypeGroup mtg = marketTypeGroups.Find(it => it.GroupName == mtName);
            if (mtg == null)
            {
                // An unknown name comes back as a single-element array, so callers can handle
                // grouped and ungrouped names in the same way.
                return new string[] { mtName };
            }
            return mtg.SubTypes;
        }

        public static void CreateOthersForSoccer(List<MarketTypeResult> marketTypes)
        {
            List<string> othersSource = new List<string>();
            // Iterating backwards keeps RemoveAt from shifting the items that have not been
            // visited yet.
            for (int i = marketTypes.Count - 1; i >= 0; i--)
            {
                // Every type not listed in ExceptTypes is moved into OTHERS, so the collected
                // subtypes end up in the reverse of the input order.
                if (!soccerOthers.ExceptTypes.Contains(marketTypes[i].MarketType))
                {
                    othersSource.Add(marketTypes[i].MarketType);
                    marketTypes.RemoveAt(i);
                }
            }
            // The subtypes are replaced on each call rather than added to.
            soccerOthers.SubTypes = othersSource.ToArray();
            // The caller's list is changed in place: the moved types are gone, and a single OTHERS
            // entry with count 0 is appended at the end.
            marketTypes.Add(new MarketTypeResult() { MarketType = soccerOthers.GroupName, MarketCount = 0 });
        }

    }
}
