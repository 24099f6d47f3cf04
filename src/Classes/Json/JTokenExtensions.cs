using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    public static class JTokenExtensions
    {
        /// <summary>
        /// The string value of key, or null when the key is missing or null. A date the parser has
        /// turned into a DateTime is given back in round-trip form, so DateTime.Parse reads it
        /// whatever the culture.
        /// </summary>
        public static string Get(this JToken jt, string key)
        {
            var t = jt[key];
            if (t == null || t.Type == JTokenType.Null)
                return null;
            if (t.Type == JTokenType.Date)
                return ((DateTime)t).ToString("o", CultureInfo.InvariantCulture);
            return (string)t;
        }
    }
}
