/*
 * Remembers the latest send time in a batch of orders and the orders sent at exactly that time.
 * NoviOrder then reports whether an order was sent later, or at that time but outside the saved
 * batch.
 */
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes.BettingTools
{
    public class PoslednjaObrada
    {
        public DateTime SentReqDate { get; set; }
        public List<CurrentOrderSummary> Orders { get; set; }

        public PoslednjaObrada()
        {
            // Set a year back, so every order counts as new before the first save.
            SentReqDate = CorrectTime.Now.AddYears(-1);
        }
        public void Sacuvaj(IEnumerable<CurrentOrderSummary> allOrders)
        {
            if (allOrders.Count() == 0) return;
            SentReqDate = allOrders.Max(it => it.SentReqDate);
            Orders = allOrders.Where(it => it.SentReqDate == SentReqDate).ToList();
        }
        public bool NoviOrder(CurrentOrderSummary o)
        {
            if (o.SentReqDate > SentReqDate) return true;
            if (o.SentReqDate == SentReqDate && !Orders.Contains(o)) return true;
            return false;
        }
    }
}
