/*
 * Tree node for a menu entry. Every non-market node gets a placeholder child with the loading
 * text, so it shows as expandable before its children load.
 */
using System;
using System.Windows.Forms;
using NortaTor.Classes.TO;
using NortaTor.Classes.Json;
using NortaTor.Forms;

namespace NortaTor.Classes
{
    public class TreeNodeEvent : TreeNode
    {
        public Event Event { get; set; }
        public DateTime? EventStartTime
        {
            get => Event?.OpenDate;
        }
        public JsonMenuItemData JsonMenuItemData { get; set; }
        public MarketCatalogue MarketCatalogue { get; set; }


        public TreeNodeEvent(JsonMenuItemData jsonMenuItemData)
        {
            JsonMenuItemData = jsonMenuItemData;
            Text = jsonMenuItemData.Name;
            if (jsonMenuItemData.Type != "MARKET")
                Nodes.Add(new TreeNode(FrmMain.Instance.LoadingText));
        }
        public TreeNodeEvent(String id, String name, String type = "EVENT")
        {
            JsonMenuItemData = new JsonMenuItemData(id, name, type);
            Text = name;
            // A null id also skips the placeholder.
            if (id != null && type != "MARKET")
                Nodes.Add(new TreeNode(FrmMain.Instance.LoadingText));
        }
        /// <summary>
        /// Search node: the id is the name's hash code as text and the type is "SEARCH"; Name and
        /// Text are both set to the name.
        /// </summary>
        public TreeNodeEvent(String name) : this(name.GetHashCode().ToString(), name, "SEARCH") => Text = this.Name = name;

        /// <summary>
        /// Carries over only JsonMenuItemData (the same instance) and Event; MarketCatalogue is not
        /// copied.
        /// </summary>
        public TreeNodeEvent Copy() => new TreeNodeEvent(JsonMenuItemData) { Event = Event };
    }
}
