/*
 * Top-level score from the feed: home and away Team objects plus the inherited match-wide counts.
 * ToString joins the two teams' texts.
 */
using Newtonsoft.Json;

namespace NortaTor.F.GameStatus.Classes
{
    public class Score : CardsCorners
    {
        [JsonProperty(PropertyName = "home")]
        public Team Home { get; set; }

        [JsonProperty(PropertyName = "away")]
        public Team Away { get; set; }
        public override string ToString()
        {
            return string.Format("{0} - {1}", Home, Away);
        }
    }
}
