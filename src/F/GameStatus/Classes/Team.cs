/*
 * One side's statistics for several sports, read from JSON: name, score and half-time score;
 * tennis seed, sets, aces, faults and breaks; and up to four numbered cricket innings plus the
 * live InningScore. The Inning1StrAll to Inning4StrAll properties turn each innings slot into
 * display text through GetStrInningAll. The live innings fills a slot only when the slot before it
 * has its own numbered score. A slot with neither shows StrYetToBat.
 */
using Newtonsoft.Json;

namespace NortaTor.F.GameStatus.Classes
{
    public class Team : CardsCorners
    {
        /// <summary>
        /// SportStat.OneRow also compares row text with this string, and hides a row when both
        /// sides show it.
        /// </summary>
        public static string StrYetToBat { get; } = "Yet to bat";

        [JsonProperty(PropertyName = "playerSeed")]
        public string PlayerSeed { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "score")]
        public string Score { get; set; }

        [JsonProperty(PropertyName = "halfTimeScore")]
        public string HalfTimeScore { get; set; }

        [JsonProperty(PropertyName = "sets")]
        public string Sets { get; set; }

        [JsonProperty(PropertyName = "aces")]
        public string Aces { get; set; }

        [JsonProperty(PropertyName = "doubleFaults")]
        public string DoubleFaults { get; set; }

        [JsonProperty(PropertyName = "serviceBreaks")]
        public string ServiceBreaks { get; set; }

        /// <summary>
        /// Score of the inning being played, used for the first numbered inning that is missing.
        /// </summary>
        [JsonProperty(PropertyName = "inningScore")]
        public Inning InningScore { get; set; }

        [JsonProperty(PropertyName = "inning1Score")]
        public Inning Inning1Score { get; set; }

        [JsonProperty(PropertyName = "inning2Score")]
        public Inning Inning2Score { get; set; }

        [JsonProperty(PropertyName = "inning3Score")]
        public Inning Inning3Score { get; set; }

        [JsonProperty(PropertyName = "inning4Score")]
        public Inning Inning4Score { get; set; }

        /// <summary>
        /// Inning 1 may always take the live score. Inning N takes it only when inning N-1 exists.
        /// Example: Inning1Score is set, Inning2Score is null and InningScore is "120/3".
        /// Inning2StrAll is then "120/3" and Inning3StrAll is "Yet to bat".
        /// </summary>
        public string Inning1StrAll => GetStrInningAll(Inning1Score, true);

        public string Inning2StrAll => GetStrInningAll(Inning2Score, Inning1Score != null);

        public string Inning3StrAll => GetStrInningAll(Inning3Score, Inning2Score != null);

        public string Inning4StrAll => GetStrInningAll(Inning4Score, Inning3Score != null);

        /// <summary>
        /// Order of use: the numbered inning first, then InningScore for the first missing inning
        /// (current), then "Yet to bat".
        /// </summary>
        private string GetStrInningAll(Inning inn, bool current)
        {
            return inn != null ? inn.ToString() : (current && InningScore != null ? InningScore.ToString() : StrYetToBat);
        }

        /// <summary>
        /// Score.ToString uses this text for each side.
        /// </summary>
        public override string ToString()
        {
            return string.Format("seed:{0}, Name:{1}, score:{2}",
                                  PlayerSeed,
                                  Name,
                                  Score);
        }
    }
}
