/*
 * Keeps a static registry of chases, each of which follows one unmatched order and, on a timer,
 * replaces it at a price moved by a set number of ticks until a tick total is used up. NoviPodaci
 * receives each market's current orders. It adopts new unmatched orders as chases, links
 * replacement orders back to the chase that requested them through the customer reference, and
 * drops chases whose order has vanished. Each Timer_Tick stops the timer and asks the bet's
 * control to replace the bet. The timer starts again only when NoviPodaci sees the replacement
 * order, so each move waits for the previous one to come back.
 */
using System;
using System.Collections.Generic; using System.Linq;
using NortaTor.F.COR;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using System.Windows.Forms;
using NortaTor.Forms;
using NortaTor.Classes.TO;

namespace NortaTor.Classes.BettingTools
{
    public class Chase
    {
        private readonly Timer timer;
        private CurrentOrderSummary order;       
        private readonly DataUcChase chaseData;
        private int brojacPomeranja;    // rednni broj pomeranja kvote nakon kog je timer stao
        private string cor;                     // CustOrdRef za pomerenu kvotu - nule da nije pokusana pa pokuaj pomeranja
        private const string COR_oznaka = "CH";
        public static List<Chase> Chases => chases;

        private CurrentOrderSummary Order { get { return order; } set { order = value.Copy(); } }
        /// <summary>
        /// True once Aktiviraj has run, since cor is assigned there and nothing in this class sets
        /// it back to null.
        /// </summary>
        private bool UPomeranju { get { return cor != null; } }

        private static readonly List<Chase> chases = new List<Chase>();

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, pom: {3}", order.PriceSize, order.BetId, cor, brojacPomeranja); 
        }

        /// <summary>
        /// The timer starts at once, so the first move comes one interval after the order is
        /// adopted. SecsBetweenMove must be at least 1, because Timer.Interval rejects values below
        /// 1.
        /// </summary>
        private Chase(CurrentOrderSummary order, DataUcChase chaseData)
        {
            Order = order;
            this.chaseData = chaseData;

            brojacPomeranja = 0;

            timer = new Timer();
            timer.Tick += Timer_Tick;
            timer.Interval = chaseData.MilliSecsBetweenMove();
            timer.Start();
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            // The timer is stopped first so no further tick fires while the replacement is
            // pending; NoviPodaci restarts it when the replaced order arrives.
            timer.Stop();

            brojacPomeranja++;

            double newPrice = Kvota.PomeriKvotuTicks(Order.PriceSize.Price, chaseData.TicksToMove, Order.Side,
                true);
            Aktiviraj(newPrice);

            // This is checked after the move just sent. With 2 ticks per move and 4 in total, the
            // first tick gives (1+1)*2 = 4 <= 4 and the chase continues; the second gives 3*2 = 6
            // > 4 and the timer stops, but the chase stays in the list.
            if (!ImaJosPomeranja())
            {
                Deaktiviraj(false);
            }

        }
        
        private void Aktiviraj(double kvota)
        {
            UcUnmatchedBet ucBet = FrmMain.Instance.PnlUnmatchedFindControl(Order.BetId);
            // A new reference tagged with COR_oznaka is generated even when no bet control is
            // found, so the chase counts as moving whether or not a replace request was sent.
            cor = CustOrdRef.GenerisiStavku(COR_oznaka);
            if (ucBet != null) ucBet.ReplaceBetAsync(kvota, cor);
        }

        private void Deaktiviraj(bool brisiIzListe)
        {
            timer.Stop();
            if (brisiIzListe) chases.Remove(this);
        }

        private bool Aktivan { get { return timer.Enabled; } }

        private bool ImaJosPomeranja()
        {
            return (brojacPomeranja + 1) * chaseData.TicksToMove <= chaseData.TotalTicksToMove;
        }

        private string MarketId => Order?.MarketId;
        private RunnerId RunId => Order?.RunId;

        private static List<Chase> ChasesForMarket(string marketId)
        {
            return chases.Where(it => it.MarketId == marketId).ToList();
        }

        public static void NoviPodaci(string marketId, List<CurrentOrderSummary> marketOrders)
        {
            UcToolChase ucCh = UcTool.UcToolChase;
            if (ucCh == null) return;
            if (ucCh.ToolEnabled)
            {
                // Only unmatched orders sent after the tool was last switched on or off are
                // candidates, so orders placed earlier are never chased.
                List<CurrentOrderSummary> newOrders = marketOrders.Where(it => it.SentReqDate > ucCh.LastTimeEnabledChanged
                                                                               && it.Status.IsUnmatched()).ToList();
                // Orders already tracked by a chase in this market, and orders found in the
                // StopLoss shared or small order lists, are removed before grouping by runner.
                IzbaciRegistrovaneChaseove(marketId, newOrders);
                IzbaciSmallSharedOrdere(newOrders);
                if (newOrders.Count > 0)
                {
                    List<RunnerId> newOrdersRunIds = newOrders.Select(it => it.RunId).Distinct().ToList();
                    foreach (var runId in newOrdersRunIds)
                    {
                        List<CurrentOrderSummary> ordersRunner = newOrders.Where(it => it.RunId.Equals(runId)).ToList();

                        // prebacuje u chase listu nove ordere za koje imamo registro
                        foreach (var order in ordersRunner.Where(it => DictBetIdCustRef.ContainsBetId(it.BetId)).ToList())
                        {
                            // A new order whose bet id maps to a reference matching a chase's
                            // latest cor is the result of that chase's replace request. It becomes
                            // the chase's order, and the timer resumes if moves remain.
                            string registeredOrder = DictBetIdCustRef.GetCustRef(order.BetId);
                            Chase ch = chases.Where(it => CustOrdRef.EqualCORs(it.cor, registeredOrder, COR_oznaka)).FirstOrDefault();
                            if (ch != null)
                            {
                                ch.Order = order;
                                if (ch.ImaJosPomeranja()) ch.timer.Start();
                                newOrders.Remove(order);
                                ordersRunner.Remove(order);
                            }
                        }

                        // Of the runner's remaining orders, only the latest sent is chased, taking
                        // the first found on a tie. Any active chase already on that runner is
                        // stopped but left in the list.
                        if (ordersRunner.Count > 0)
                        {
                            CurrentOrderSummary order;
                            if (ordersRunner.Count == 1) order = ordersRunner.First();
                            else
                            {
                                DateTime maxOrderDateTime = ordersRunner.Max(it => it.SentReqDate);
                                order = ordersRunner.Where(it => it.SentReqDate == maxOrderDateTime).First();
                            }
                            Chase ch = chases.Where(it => it.RunId.Equals(runId) && it.Aktivan).FirstOrDefault();
                            if (ch != null) ch.Deaktiviraj(false);
                            // A chase is created only for runners selected in the tool control. It
                            // receives the control's own DataUc instance, so later edits change
                            // TicksToMove and TotalTicksToMove for running chases, while the
                            // interval was read once in the constructor.
                            if (ucCh.IsSelectedRunner(order.RunId)) chases.Add(new Chase(order, (DataUcChase)ucCh.DataUc));
                        }
                    }
                }
            }
            // This runs even when the tool is disabled, so vanished chases are still removed.
            DeaktivirajNestaleChaseove(marketId, marketOrders);
        }

        private static void IzbaciSmallSharedOrdere(List<CurrentOrderSummary> orders)
        {
            // Iterates from the end so that removing an entry does not skip the next one.
            for (int i = orders.Count - 1; i >= 0; i--)
            {
                if (StopLoss.FindInSharedOrders(orders[i], false) || StopLoss.FindInSmallOrders(orders[i], false))
                {
                    orders.Remove(orders[i]);
                }
            }
        }

        private static void IzbaciRegistrovaneChaseove(string marketId, List<CurrentOrderSummary> newOrders)
        {
            List<Chase> registeredChases = ChasesForMarket(marketId);

            foreach (var chas in registeredChases)
            {
                for (int i = newOrders.Count - 1; i >= 0; i--)
                {
                    if (chas.Order.ChaseEquals(newOrders[i]))
                    {
                        newOrders.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Considers only chases that have never requested a replacement. Those are stopped and
        /// removed from the registry when no current market order matches theirs by ChaseEquals.
        /// </summary>
        private static void DeaktivirajNestaleChaseove(string marketId, List<CurrentOrderSummary> marketOrders)
        {
            // chaseovi koji nisu u pomeranju
            List<Chase> chases = ChasesForMarket(marketId).Where(it => !it.UPomeranju).ToList();
            foreach (var chas in chases)
            {
                bool found = false;
                for (int i = marketOrders.Count - 1; i >= 0; i--)
                {
                    if (chas.Order.ChaseEquals(marketOrders[i]))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) chas.Deaktiviraj(true);
            }
        }
    }
}
