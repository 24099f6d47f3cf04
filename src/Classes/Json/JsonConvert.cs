/*
 * Reads and writes JSON-RPC bodies with Newtonsoft.Json. Import checks a reply for an "error"
 * member in a JObject and returns the same text deserialized into JsonResponse<T> when there is
 * none, otherwise it throws. Export writes a JsonRequest through Serialize, which leaves out
 * null-valued properties.
 */
using NortaTor.Classes.TO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace NortaTor.Classes.Json
{
    static class JsonConvert
    {
        public static JsonResponse<T> Import<T>(TextReader reader)
        {
            var text = reader.ReadToEnd();
            if (string.IsNullOrEmpty(text))
            {
                // Error: Empty reply
                throw new Exception("Empty reply from BetFair.");
            }
            var jObject = JObject.Parse(text);
            if (jObject["error"] == null)
            {
                return Deserialize<JsonResponse<T>>(text);
            }
            string error;
            try
            {
                // The error code sits under a key named by data.exceptionname, so that name is
                // read first and then used as the key. If any step throws, the catch falls back to
                // casting the whole error member to a string.
                string exceptionName = (string)jObject["error"]["data"]["exceptionname"];
                error = (string)jObject["error"]["data"][exceptionName]["errorCode"];
                NortaTor.F.FSuspended.RecDataTesting.NewMsg(error);
            }
            catch { error = (string)jObject["error"]; }

            if ((error == "TIMEOUT_ERROR") || (error == "UNEXPECTED_ERROR"))
                throw new BS_Exception();

            throw new APINGException(Utils.Poruka(error));
        }

        public static T Deserialize<T>(string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        public static void Export(JsonRequest request, TextWriter writer)
        {
            var json = Serialize(request);
            writer.Write(json);
        }

        public static string Serialize<T>(T value)
        {
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject(value, settings);
        }
    }
}
