/*
 * Maps each bet id to a customer reference in one static dictionary that every caller in the
 * process shares.
 */
using System.Collections.Generic;

namespace NortaTor.Classes
{
    public class DictBetIdCustRef
    {
        private static readonly Dictionary<string, string> dict = new Dictionary<string, string>();

        public static void Register(string betId, string customerRef)
        {
            // Dictionary.Add throws if the betId is already registered.
            dict.Add(betId, customerRef);
        }

        public static bool ContainsBetId(string betId)
        {
            return dict.ContainsKey(betId);
        }

        public static string GetCustRef(string betId)
        {
            // Throws KeyNotFoundException for an unregistered id, so check ContainsBetId first.
            return dict[betId];
        }
    }
}
