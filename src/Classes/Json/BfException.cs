using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// The "error" object of a JSON-RPC reply (JsonResponse.Error).
    /// </summary>
    public class BfException
    {
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "data")]
        public JObject Data { get; set; }
    }
}
