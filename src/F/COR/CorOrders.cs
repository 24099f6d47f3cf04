using NortaTor.Classes.TO;
using System.Collections.Generic;

namespace NortaTor.F.COR
{
    /// <summary>
    /// Same as CornOrders, but keyed by the rebuilt "oznaka:n" text so that items with different
    /// tags do not collide.
    /// </summary>
    public class CorOrders
    {
        /// <summary>
        /// Recnik tipa CustomerOrderRef -> o trenutnoj ponudi(place ili cancel)
        /// </summary>
        private static Dictionary<string, CurrentOrderSummary> orders = new Dictionary<string, CurrentOrderSummary>();

        public static bool SadrziCOR(string custOrdRef)
        {
            return orders.ContainsKey(custOrdRef);
        }

        public static CurrentOrderSummary VratiOrder(string custOrdRef)
        {
            if (!SadrziCOR(custOrdRef))
                return null;

            return orders[custOrdRef];
        }

        /// <summary>
        /// Vraca false ako je elemenat vec postojao (tada se pregazi)
        /// </summary>
        /// <param name="custOrdRef"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private static bool UnesiStavku(string custOrdRef, CurrentOrderSummary order)
        {
            if (SadrziCOR(custOrdRef))
            {
                orders[custOrdRef] = order; // pregazi
                return false;
            }

            orders.Add(custOrdRef, order);
            return true;
        }

        /// <summary>
        /// Vraca false ako je elemenat vec postojao (tada se pregazi) ili ako COR nema stavku za oznaku
        /// </summary>
        /// <param name="order"></param>
        /// <param name="oznaka"></param>
        /// <returns></returns>
        public static bool UnesiStavku(CurrentOrderSummary order, string oznaka)
        {
            // A reference such as "SML:5;ORD:11" with oznaka "SML" gives 5 and is stored under
            // "SML:5".
            var corn = CustOrdRef.UzmiCORN(order.CustomerOrderRef, oznaka);
            if (corn == -1)
                return false;

            // The key is rebuilt from the parsed number, so "SML:05" and "SML:5" map to the same
            // entry.
            return UnesiStavku($"{oznaka}:{corn}", order);
        }
    }
}
