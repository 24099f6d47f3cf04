/*
 * Models for game-status JSON read with Newtonsoft.Json, where each JsonProperty maps a camelCase
 * field name onto a property. A Game carries its event identifiers, status, elapsed time, a Score
 * and its list of UpdateDetail records. Team holds the values for one side across several sports,
 * from a plain score to tennis sets and up to four cricket innings, and its computed properties
 * turn the innings into display text. Game.ScoreMajor picks the tennis, cricket or plain score of
 * both sides according to EventTypeId.
 */
using NortaTor.F.GameStatus.Classes;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace NortaTor.F.GameStatus.Classes
{
    /// <summary>
    /// One shape serves every sport, so fields that the JSON does not send stay at their defaults,
    /// null for strings, lists and innings.
    /// </summary>
    public class Team : CardsCorners
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "score")]
        public string Score { get; set; }
        [JsonProperty(PropertyName = "halfTimeScore")]
        public string HalfTimeScore { get; set; }
        [JsonProperty(PropertyName = "fullTimeScore")]
        public string FullTimeScore { get; set; }
        [JsonProperty(PropertyName = "penaltiesScore")]
        public string PenaltiesScore { get; set; }
        [JsonProperty(PropertyName = "penaltiesSequence")]
        public List<string> PenaltiesSequence { get; set; }
        [JsonProperty(PropertyName = "sets")]
        public string Sets { get; set; }
        [JsonProperty(PropertyName = "aces")]
        public string Aces { get; set; }
        [JsonProperty(PropertyName = "doubleFaults")]
        public string DoubleFaults { get; set; }
        [JsonProperty(PropertyName = "serviceBreaks")]
        public string ServiceBreaks { get; set; }
        [JsonProperty(PropertyName = "playerSeed")]
        public string PlayerSeed { get; set; }
        [JsonProperty(PropertyName = "games")]
        public string Games { get; set; }
        [JsonProperty(PropertyName = "gameSequence")]
        public List<string> GameSequence { get; set; }
        [JsonProperty(PropertyName = "highlight")]
        public bool Highlight { get; set; }
        [JsonProperty(PropertyName = "quarterByQuarter")]
        public List<string> QuarterByQuarter { get; set; }
        [JsonProperty(PropertyName = "inning1")]
        public Inning Inning1 { get; set; }
        [JsonProperty(PropertyName = "inning2")]
        public Inning Inning2 { get; set; }
        [JsonProperty(PropertyName = "inning3")]
        public Inning Inning3 { get; set; }
        [JsonProperty(PropertyName = "inning4")]
        public Inning Inning4 { get; set; }
        /// <summary>
        /// Text shown for an innings the JSON left null.
        /// </summary>
        public static readonly string StrYetToBat = "ytb";
        public string Inning1Str => Inning1?.ToString() ?? StrYetToBat;
        public string Inning2Str => Inning2?.ToString() ?? StrYetToBat;
        public string Inning3Str => Inning3?.ToString() ?? StrYetToBat;
        public string Inning4Str => Inning4?.ToString() ?? StrYetToBat;
        /// <summary>
        /// When Inning1 is null, Inning1Str already equals StrYetToBat, so Overs is never read from
        /// a null innings. Otherwise the innings text is followed by its Overs value in brackets,
        /// and the same holds for the other three innings.
        /// </summary>
        public string Inning1StrAll => Inning1Str == StrYetToBat ? StrYetToBat : Inning1Str + string.Format(" ({0})", Inning1.Overs);
        public string Inning2StrAll => Inning2Str == StrYetToBat ? StrYetToBat : Inning2Str + string.Format(" ({0})", Inning2.Overs);
        public string Inning3StrAll => Inning3Str == StrYetToBat ? StrYetToBat : Inning3Str + string.Format(" ({0})", Inning3.Overs);
        public string Inning4StrAll => Inning4Str == StrYetToBat ? StrYetToBat : Inning4Str + string.Format(" ({0})", Inning4.Overs);
        public Inning LastInning
        {
            get
            {
                // Returns the innings just before the first null slot among 2 to 4. With innings 1
                // and 2 set and 3 null the result is Inning2; with all four set it is Inning4.
                // When Inning2 is null, Inning1 is returned even if it is null itself.
                if (Inning2 == null)
                {
                    return Inning1;
                }
                else if (Inning3 == null)
                {
                    return Inning2;
                }
                else if (Inning4 == null)
                {
                    return Inning3;
                }
                else
                {
                    return Inning4;
                }
            }
        }
        public string LastInningStr => LastInning?.ToString() ?? StrYetToBat;
        public string LastInningOversStr
        {
            get
            {
                var inning = LastInning;
                if (inning == null)
                {
                    // Returns five spaces in place of the bracketed overs when no innings exists.
                    return "     ";
                }
                return "(" + inning.Overs + ")";
            }
        }
        public override string ToString()
        {
            return Name;
        }
    }
    public class UpdateDetail
    {
        [JsonProperty(PropertyName = "updateTime")]
        public System.DateTime UpdateTime { get; set; }
        [JsonProperty(PropertyName = "updateId")]
        public string UpdateId { get; set; }
        [JsonProperty(PropertyName = "team")]
        public string Team { get; set; }
        [JsonProperty(PropertyName = "teamName")]
        public string TeamName { get; set; }
        [JsonProperty(PropertyName = "matchTime")]
        public string MatchTime { get; set; }
        [JsonProperty(PropertyName = "elapsedRegularTime")]
        public int ElapsedRegularTime { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        /// <summary>
        /// Marked obsolete; ToString reads Type instead.
        /// </summary>
        [System.Obsolete("Koristim Type umesto ovoga.")]
        [JsonProperty(PropertyName = "updateType")]
        public string UpdateType { get; set; }
        public override string ToString()
        {
            // For example, Type "Goal", Team "home" and ElapsedRegularTime 23 give "Goal home @
            // 23'".
            return $"{Type} {Team} @ {ElapsedRegularTime}'";
        }
    }
    public class Game
    {
        [JsonProperty(PropertyName = "eventId")]
        public string EventId { get; set; }
        [JsonProperty(PropertyName = "eventTypeId")]
        public string EventTypeId { get; set; }
        [JsonProperty(PropertyName = "score")]
        public Score Score { get; set; }
        [JsonProperty(PropertyName = "timeElapsed")]
        public string TimeElapsed { get; set; }
        [JsonProperty(PropertyName = "elapsedRegularTime")]
        public int ElapsedRegularTime { get; set; }
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
        [JsonProperty(PropertyName = "inPlayMatchStatus")]
        public string InPlayMatchStatus { get; set; }
        [JsonProperty(PropertyName = "updateDetails")]
        public List<UpdateDetail> UpdateDetails { get; set; }
        public override string ToString()
        {
            return $"{EventId}, {Score}, {Status}, {ElapsedRegularTime}'";
        }
        public string ScoreMajor
        {
            get
            {
                // Compares against the constants in NortaTor.Classes.TO.EventType. Score and both
                // of its sides must be non-null here, because every branch reads them directly.
                if (EventTypeId == NortaTor.Classes.TO.EventType.Tennis)
                {
                    return string.Format("{0} : {1}", Score.Home.Sets, Score.Away.Sets);
                }
                else if (EventTypeId == NortaTor.Classes.TO.EventType.Cricket)
                {
                    var str = string.Format("{0} : {1}", Score.Home.LastInningStr, Score.Away.LastInningStr);
                    // Highlight puts a dot on the marked side and three spaces on the other, so
                    // each case adds five characters: home gives "   A : B ●" and away gives "● A
                    // : B   ". When both are set, the away step wraps the home result.
                    if (Score.Home.Highlight)
                    {
                        str = "   " + str + " ●";
                    }
                    if (Score.Away.Highlight)
                    {
                        str = "● " + str + "   ";
                    }
                    return str;
                }
                else
                {
                    // Every other event type shows each side's Score text, for example "2 : 1".
                    return $"{Score.Home.Score} : {Score.Away.Score}";
                }
            }
        }
    }
}
