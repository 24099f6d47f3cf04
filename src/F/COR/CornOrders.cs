using NortaTor.Classes.TO;
using System.Collections.Generic;

namespace NortaTor.F.COR
{
    /// <summary>
    /// Keeps the latest order summary for each CORN, the number of the "ORD:n" item in its customer
    /// order reference.
    /// </summary>
    public static class CornOrders
    {
        /// <summary>
        /// Recnik tipa CORN(br. ponude) -> o trenutnoj ponudi(place ili cancel)
        /// </summary>
        private static readonly Dictionary<int, CurrentOrderSummary> orders = new Dictionary<int, CurrentOrderSummary>();

        public static bool SadrziCORN(int corn)
        {
            return orders.ContainsKey(corn);
        }

        public static CurrentOrderSummary VratiOrder(int corn)
        {
            if (!SadrziCORN(corn))
                return null;

            return orders[corn];
        }

        /// <summary>
        /// Vraca false ako je elemenat vec postojao (tada se pregazi)
        /// </summary>
        /// <param name="corn"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private static bool UnesiStavku(int corn, CurrentOrderSummary order)
        {
            if (SadrziCORN(corn))
            {
                orders[corn] = order; // pregazi
                return false;
            }

            orders.Add(corn, order);
            return true;
        }

        /// <summary>
        /// Vraca false ako je elemenat vec postojao (tada se pregazi) ili ako COR nema CORN
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool UnesiStavku(CurrentOrderSummary order)
        {
            // Reading the CORN can also raise OrdCount when it is higher than the current counter.
            var CORN = CustOrdRef.UzmiCORN(order.CustomerOrderRef);
            if (CORN == -1)
                return false;

            return UnesiStavku(CORN, order);
        }
    }
}
