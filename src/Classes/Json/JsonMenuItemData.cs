/*
 * Holds the id, name and type of one menu entry, read from a JToken's members or given directly,
 * and says whether its type can be kept as a favourite. Create is the factory that picks
 * JsonMenuItemRaceData for "RACE" entries and the base class otherwise.
 */
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    public class JsonMenuItemData
    {
        public string Id { get; set; }
        public virtual string Name { get; set; }
        public string Type { get; set; }

        public bool IsFavoritesEnabled
        {
            get
            {
                return (Type == "EVENT") || (Type == "GROUP") || (Type == "EVENT_TYPE") || (Type == "RACE");
            }
        }

        public JsonMenuItemData(JToken jt)
        {
            Id = jt.Get("id");
            Name = jt.Get("name");
            Type = jt.Get("type");
        }

        public JsonMenuItemData(string id, string name, string type = "EVENT")
        {
            this.Id = id;
            this.Name = name;
            this.Type = type;
        }

        public static JsonMenuItemData Create(JToken jt)
        {
            string type = jt.Get("type");
            if (type == "RACE")
            {
                return new JsonMenuItemRaceData(jt);
            }
            return new JsonMenuItemData(jt);
        }
    }
}
