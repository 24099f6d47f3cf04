/*
 * Remembers the CORN for each bet id. The first value stored for an id wins, and later Add calls
 * for it are ignored. GetCORN gives -1 for an unknown id, the same value UzmiCORN stores through
 * AddFromCOR when there is no "ORD" item.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace NortaTor.F.COR
{
    public static class BetIdCORN
    {
        private static readonly Dictionary<string, int> dict = new Dictionary<string, int>();

        public static void Add(string betId, int corn)
        {
            if (!ContainsBetId(betId))
            {
                dict.Add(betId, corn);
            }
        }

        public static void AddFromCOR(string betId, string cor)
        {
            Add(betId, CustOrdRef.UzmiCORN(cor));
        }

        public static bool ContainsBetId(string betId)
        {
            return dict.ContainsKey(betId);
        }

        public static int GetCORN(string betId)
        {
            if (!ContainsBetId(betId))
                return -1;
            else
                return dict[betId];
        }
    }
}
