/*
 * Adds the country code, read from the entry's countryCode member, to the common menu item fields.
 */
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    public class JsonMenuItemEventData : JsonMenuItemData
    {
        public string CountryCode { get; set; }

        public JsonMenuItemEventData(JToken jt) : base(jt)
        {
            this.CountryCode = jt.Get("countryCode");
        }
    }
}
