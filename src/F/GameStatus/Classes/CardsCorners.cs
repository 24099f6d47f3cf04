/*
 * Holds card, corner and booking-point counts as strings, each mapped to a camelCase JSON key by
 * Newtonsoft.Json. Score and Team both inherit these fields, so the same counts can come at match
 * level or per team.
 */
using Newtonsoft.Json;

namespace NortaTor.F.GameStatus.Classes
{
    public class CardsCorners
    {
        [JsonProperty(PropertyName = "numberOfYellowCards")]
        public string NumberOfYellowCards { get; set; }

        [JsonProperty(PropertyName = "numberOfRedCards")]
        public string NumberOfRedCards { get; set; }

        [JsonProperty(PropertyName = "numberOfCards")]
        public string NumberOfCards { get; set; }

        [JsonProperty(PropertyName = "numberOfCorners")]
        public string NumberOfCorners { get; set; }

        [JsonProperty(PropertyName = "numberOfCornersFirstHalf")]
        public string NumberOfCornersFirstHalf { get; set; }

        [JsonProperty(PropertyName = "numberOfCornersSecondHalf")]
        public string NumberOfCornersSecondHalf { get; set; }

        [JsonProperty(PropertyName = "bookingPoints")]
        public string BookingPoints { get; set; }
    }
}
