using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NortaTor.F.GameStatus
{
    /// <summary>
    /// Fuzzy comparison of team and event names by edit distance.
    /// </summary>
    public static class Levenshtein
    {
        static readonly string[] teamSeparators = { " v ", " vs ", " vs. ", " - ", " @ " };
        static readonly HashSet<string> noise = new HashSet<string> { "the", "and", "club" };

        public static int Distance(string a, string b)
        {
            var d = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) d[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                int prev = d[0];
                d[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int tmp = d[j];
                    d[j] = Math.Min(Math.Min(d[j] + 1, d[j - 1] + 1), prev + (a[i - 1] == b[j - 1] ? 0 : 1));
                    prev = tmp;
                }
            }
            return d[b.Length];
        }

        /// <summary>
        /// The words of a name that tell it apart: lower case, without punctuation, short words
        /// (FC, AC, ...) and filler words.
        /// </summary>
        public static List<string> SignificantStrings(string s)
        {
            return Regex.Split(Normalize(s), @"\s+").Where(it => it.Length >= 3 && !noise.Contains(it)).ToList();
        }

        /// <summary>
        /// Two names are similar when they differ in at most a fifth of their letters, or when
        /// every significant word of the shorter one matches a word of the other (close spelling
        /// or an abbreviation: "Man City" / "Manchester City").
        /// </summary>
        public static bool Similar(string a, string b)
        {
            string na = Normalize(a), nb = Normalize(b);
            if (na.Length == 0 || nb.Length == 0) return false;
            if (Distance(na, nb) <= Math.Min(na.Length, nb.Length) / 5) return true;

            var sa = SignificantStrings(a);
            var sb = SignificantStrings(b);
            if (sa.Count == 0 || sb.Count == 0) return false;
            if (sa.Count > sb.Count) { var t = sa; sa = sb; sb = t; }
            return sa.All(wa => sb.Any(wb => WordsMatch(wa, wb)));
        }

        /// <summary>
        /// The same match named two ways ("Arsenal v Chelsea", "Arsenal - Chelsea"): both teams
        /// similar, in order; names that do not split into two teams are compared whole.
        /// </summary>
        public static bool SameEvent(string a, string b)
        {
            if (a == null || b == null) return false;
            var ta = a.Split(teamSeparators, StringSplitOptions.None);
            var tb = b.Split(teamSeparators, StringSplitOptions.None);
            if (ta.Length == 2 && tb.Length == 2)
                return Similar(ta[0], tb[0]) && Similar(ta[1], tb[1]);
            return Similar(a, b);
        }

        static bool WordsMatch(string wa, string wb)
        {
            return wb.StartsWith(wa) || wa.StartsWith(wb) || Distance(wa, wb) <= Math.Min(wa.Length, wb.Length) / 4;
        }

        static string Normalize(string s)
        {
            return Regex.Replace((s ?? "").ToLowerInvariant(), @"[^\p{L}\p{N}]+", " ").Trim();
        }
    }
}
