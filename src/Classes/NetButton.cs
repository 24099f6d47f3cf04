/*
 * Builds a net matched stake for each market and runner, publishes the totals through a static
 * event, and shows one total on a button. Matched bets are turned into order summaries and go
 * through the same grouping path. Each call rebuilds the whole list, and subscribers receive it
 * complete.
 */
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class NetButton
    {
        public static event EventHandler<IEnumerable<NetButtonItem>> NetButtonDataUpdated;

        public static void ProcessCurrentOrders(List<CurrentOrderSummary> currentOrders)
        {
            List<NetButtonItem> netButtonItems = new List<NetButtonItem>();
            foreach (var order in currentOrders)
            {
                // Linear search that groups orders by market id together with runner id.
                var item = netButtonItems.FirstOrDefault(it => it.MarketId == order.MarketId && it.RunId.Equals(order.RunId));
                if (item == null)
                {
                    netButtonItems.Add(item = new NetButtonItem(order.MarketId, order.RunId));
                }
                item.AddStake(order);
            }
            // The sender is null because the class is static. An empty input still raises the
            // event, with an empty list.
            NetButtonDataUpdated?.Invoke(null, netButtonItems);
        }

        public static void ProcessCurrentOrders(IEnumerable<MatchedBet> matchedBets)
        {
            List<CurrentOrderSummary> currentOrders = new List<CurrentOrderSummary>();
            foreach (var bet in matchedBets)
            {
                currentOrders.Add(
                    new CurrentOrderSummary()
                    {
                        MarketId = bet.MarketId,
                        SelectionId = bet.RunId.SelectionId.ToString(),
                        Handicap = bet.RunId.HandicapDef,
                        Side = bet.Side,
                        SizeMatched = bet.Size,
                    });
            }
            ProcessCurrentOrders(currentOrders);
        }


        /// <summary>
        /// When no item matches the runner, the button reads "NET" and is disabled.
        /// </summary>
        public static void Display(Button btnNet, string marketId, RunnerId runId, IEnumerable<NetButtonItem> items)
        {
            var item = items.FirstOrDefault(it => it.MarketId == marketId && it.RunId.Equals(runId));
            btnNet.Text = item != null ? item.StakeDifference.ToString2O() : "NET";
            btnNet.Enabled = item != null ? true : false;
        }
    }

    public class NetButtonItem
    {
        public string MarketId { get; set; }
        public RunnerId RunId { get; set; }
        double stakeDifference;

        public NetButtonItem(string marketId, RunnerId runId)
        {
            MarketId = marketId;
            RunId = runId;
            stakeDifference = 0;
        }

        /// <summary>
        /// Gives the size without its sign, so a net back and a net lay of the same amount look
        /// alike. For example, back 10 and lay 4.256 give 5.744, which shows as 5.74.
        /// </summary>
        public double StakeDifference { get { return Math.Round(Math.Abs(stakeDifference), 2); } }

        public void AddStake(CurrentOrderSummary order)
        {
            // Back orders add their matched size and all other sides subtract it.
            stakeDifference += order.Side.IsBack() ? order.SizeMatched : -order.SizeMatched;
        }
    }
}
