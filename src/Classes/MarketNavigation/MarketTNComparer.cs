/*
 * Orders TreeNodeEvent nodes by their event's name, using culture-sensitive string.CompareTo, for
 * IComparer-based sorts.
 */
using System;
using System.Collections.Generic;

namespace NortaTor.Classes.MarketNavigation {
    public class MarketTNComparer : IComparer<TreeNodeEvent> {
        private List<string> eventIDs;

        public MarketTNComparer(List<string> eventIDs) {
            this.eventIDs = eventIDs;
        }

        public int Compare(TreeNodeEvent x, TreeNodeEvent y) {
            return x.Event.Name.CompareTo(y.Event.Name);
        }
    }
}
