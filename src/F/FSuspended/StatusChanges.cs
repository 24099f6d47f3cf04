/*
 * Remembers the last status seen for each market id. For each market book whose status differs
 * from the stored one, it queues a status-change message through RecDataTesting.NewMsg and stores
 * the new status. The first sighting of a market only records its status. Event names come from
 * FrmSuspended.Instance, which must exist whenever a change is found.
 */
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes.TO;

namespace NortaTor.F.FSuspended
{
    public static class StatusChanges
    {
        private class MarketStatusItem
        {
            public MarketStatus Status { get; set; }
            public string MarketId { get; set; }

            public MarketStatusItem(string mid, MarketStatus status)
            {
                MarketId = mid; Status = status;
            }
        }

        private static readonly List<MarketStatusItem> statusItems = new List<MarketStatusItem>();

        public static void ProcessMBooks(IList<MarketBook> mbooks)
        {
            foreach (MarketBook mb in mbooks)
            {
                // Linear search for every book, so one call costs books times known markets;
                // stored entries are never removed.
                MarketStatusItem item = statusItems.FirstOrDefault(it => it.MarketId == mb.MarketId);
                if (item == null)
                    statusItems.Add(new MarketStatusItem(mb.MarketId, mb.Status));
                else if (item.Status != mb.Status)
                {
                    string ename = FrmSuspended.Instance.GetEventName(mb.MarketId);
                    RecDataTesting.NewMsg($"Status change {ename}: {item.Status}\t\t{mb.Status}"); 
                    item.Status = mb.Status;
                }
            }
        }
    }
}
