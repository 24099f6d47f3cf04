/*
 * Reads one cricket innings from JSON, with runs, wickets and overs as strings, and turns it into
 * a score line. Wicket codes listed in the table replace the usual "/wickets" suffix.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NortaTor.F.GameStatus.Classes
{
    public class Inning
    {
        /// <summary>
        /// ALL_OUT shows the runs alone, and DEC adds " dec"; any other wickets value is shown
        /// after a slash.
        /// </summary>
        private static readonly Dictionary<string, string> dictWickets = new Dictionary<string, string>
            {
                { "ALL_OUT", "" },
                { "DEC", " dec" }
            };

        [JsonProperty(PropertyName = "runs")]
        public string Runs { get; set; }

        [JsonProperty(PropertyName = "wickets")]
        public string Wickets { get; set; }

        [JsonProperty(PropertyName = "overs")]
        public string Overs { get; set; }
        public override string ToString()
        {
            // Wickets must not be null here, because a Dictionary lookup rejects a null key. For
            // example, Runs "245" with Wickets "7" gives "245/7", and with Wickets "DEC" it gives
            // "245 dec".
            string end = dictWickets.ContainsKey(Wickets) ?
                          dictWickets[Wickets] :
                          string.Format("/{0}", Wickets);
            return string.Format("{0}{1}", Runs, end);
        }
    }
}
