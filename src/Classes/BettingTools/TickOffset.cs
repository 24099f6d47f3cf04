/*
 * Watches a market's current orders and, for each new order on a runner chosen in the tick offset
 * tool, places an opposite-side order at a price shifted from the original whenever enough of the
 * original gets matched. NoviPodaci is the entry point, called with a market's order list: it
 * links placed offset orders back to their instances, creates instances for orders sent since the
 * last pass, fires Aktiviraj as matched size grows, and drops instances whose source orders are
 * gone or fully matched. All instances live in one static list and share one static time watermark
 * across markets.
 */
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.F.COR;
using NortaTor.Forms;

namespace NortaTor.Classes.BettingTools
{
    public class TickOffset
    {
        /// <summary>
        /// Tag put into the customer order ref of every order this class places, so later passes
        /// can skip those orders instead of offsetting them again.
        /// </summary>
        private const string COR_oznaka = "TO";

        /// <summary>
        /// Every constructed instance adds itself here and stays until Deaktiviraj removes it.
        /// </summary>
        private static readonly List<TickOffset> tickOffsets = new List<TickOffset>();

        /// <summary>
        /// Orders sent before this time were already handled; MinValue means no pass has run yet.
        /// </summary>
        private static DateTime poslednjaObrada = DateTime.MinValue;

        private readonly DataUcTickOffset toData;

        private readonly string marketId;
        private readonly RunnerId runId;

        private readonly double actPrice;
        private readonly double actSize;
        private readonly double totalSize;
        /// <summary>
        /// Matched size of the source order already answered by placed offset orders, in the source
        /// order's units.
        /// </summary>
        private double matchedSize;

        public CurrentOrderSummary Order { get; private set; }

        public string UnmatchedBetId { get; set; }
        public string UnmatchedCustOrdRef { get; set; }

        /// <summary>
        /// Taking the order's size as 50 with StakePercTrig 20 gives actSize 10, so nothing is
        /// placed until 10 is matched.
        /// </summary>
        public TickOffset(DataUcTickOffset data, string marketId, RunnerId runId, CurrentOrderSummary order)
        {
            toData = data;
            this.marketId = marketId;
            this.runId = runId;
            Order = order;

            //kolicina u order_u je ostala
            var postavljeno = order.PriceSize.Size;

            //sve isparcano je 0 na pocetku
            matchedSize = 0;

            //promeni cenu za zadati offset
            actPrice = Kvota.PomeriKvotu(order.PriceSize.Price, data.FromBetPrice, data.StakeOffsetUnit, order.Side.Inverted(), false);

            //kolicina koja ce se prvo realizovati
            actSize = postavljeno * data.StakePercTrig/100;

            // With hedge, the total is scaled by the price ratio: price 2.0, size 10 and actPrice
            // 2.5 give totalSize 8.
            if (data.Hedge)
            {
                //hedge - posto nece ceo predlog da se upari, ostatak stavlja se na levu stranu
                totalSize = order.PriceSize.Price * postavljeno / actPrice;
            }
            else
            {
                totalSize = postavljeno;
            }

            // Registration happens in the constructor, so creating an instance is enough to make
            // it tracked.
            tickOffsets.Add(this);
        }

       

        

        #region Interna - kreiranje TO ordera 
        /// <summary>
        /// Async void, so callers do not wait for the order to be placed; any exception is logged
        /// rather than thrown.
        /// </summary>
        private async void Aktiviraj(double newMatchedSize)
        {
            try
            {
                var rnr = FrmMain.Instance.MainMCat.Runners.Where(it => it.RunId.Equals(runId)).FirstOrDefault();

                var mInfo = ExtraMarketInfo.VratiInfo(marketId);

                // Only the increase since the last activation is placed: matched 12 after 0 gives
                // 12, a later 20 gives 8.
                var sizeToBet = Math.Round(newMatchedSize - matchedSize, 2);

                // With hedge, the increase is scaled by totalSize over the order size: 4 new,
                // totalSize 8 and size 10 give 3.2.
                if (toData.Hedge)
                {
                    //proracunaj koliko je sada stvarno sparceno u desnom order-u
                    //max(totalSize) = matchSize*price[na levoj strani]/price[na desnoj strani]
                    sizeToBet = Math.Round(sizeToBet * totalSize / this.Order.PriceSize.Size, 2);
                }

                if (sizeToBet>0)
                {
                    // Updated before the await, so a further pass during placement does not place
                    // the same increase again.
                    matchedSize = newMatchedSize;

                    if (matchedSize == totalSize)
                    {
                        //u potpunosti je matchovan u korak 1
                        this.Deaktiviraj();
                    }

                    // Placed on the side opposite the source order, with the offset price and this
                    // class's tag.
                    await OrderActions.PlaceOrder(Order.Side.Inverted(), actPrice, sizeToBet, mInfo.BetDelay, false/*rand*/, false/*telefon*/, marketId, runId, rnr.RunnerName, COR_oznaka);
                }
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
        }

        public void Deaktiviraj()
        {
            // Removing an instance that is already gone does nothing, so calling this twice is
            // harmless.
            tickOffsets.Remove(this);
        }
        #endregion



        #region Eksterna
        public static List<TickOffset> TickOffsetsForMarket(string marketId)
        {
            // Returns a copy, so callers may deactivate instances while looping over it.
            return tickOffsets.Where(it => it.marketId == marketId).ToList();
        }

        public static TickOffset TickOffsetForRunner(string marketId, RunnerId runId)
        {
            return tickOffsets.Find(it => it.marketId == marketId && it.runId.Equals(runId));
        }

        public static TickOffset TickOffsetForBetId(string marketId, string betId)
        {
            return tickOffsets.Find(it => it.marketId == marketId && it.UnmatchedBetId == betId);
        }

        #region Privatna pomocna
        private static TickOffset TickOffsetForCustOrdRef(string marketId, string custOrdRef)
        {
            // An instance matches when the given ref contains its stored ref; instances with no
            // stored ref are skipped.
            return tickOffsets.Find(it => it.marketId == marketId && it.UnmatchedCustOrdRef != null && custOrdRef.Contains(it.UnmatchedCustOrdRef));
        }

        private static bool PostojiTOSaCORNom(int corn)
        {
            // True if any instance's source order ref gives the same number under UzmiCORN("ORD").
            return tickOffsets.Where(it => it.Order.CustomerOrderRef.UzmiCORN("ORD") == corn).Count() > 0;
        }
        #endregion

        public static void NoviPodaci(string marketId, List<CurrentOrderSummary> marketOrders)
        {
            var ucTo = UcTool.UcToolTickOffset;
            // Nothing runs while the tool control is absent.
            if (ucTo == null) return;

            if (poslednjaObrada == DateTime.MinValue)
            {
                poslednjaObrada = CorrectTime.Now;
            }


            //Active to
            foreach (var curOrd in marketOrders
                                    .Where(it => it.Status.IsUnmatched() && it.CustomerOrderRef.SadrziOznaku(COR_oznaka))
                                    .ToList())
            {
                // Unmatched orders carrying the tag are this class's own offset orders; their bet
                // id is stored on the instance that placed them.
                var to = TickOffsetForCustOrdRef(curOrd.MarketId, curOrd.CustomerOrderRef);
                if (to != null)
                {
                    to.UnmatchedBetId = curOrd.BetId;
                }
            }


            //kreiraj to lige
            if (ucTo.ToolEnabled)
            {
                //svi neobradjeni Unmatched orderi postavljeni od poslednjeg ticka

                //Predlog
                if (marketOrders.Exists(it => it.SentReqDate >= poslednjaObrada && !it.IsSmall()))
                {
                    // The filter is evaluated once by ToList before the loop, so instances created
                    // inside the loop do not exclude later orders in the same pass.
                    foreach (var curOrd in marketOrders
                            .Where(it => it.Status.IsUnmatched()
                        && it.SentReqDate >= poslednjaObrada
                        && !PostojiTOSaCORNom(it.CustomerOrderRef.UzmiCORN("ORD"))
                        && !it.IsSmall()
                        && !it.CustomerOrderRef.SadrziOznaku(COR_oznaka)
                        && !it.CustomerOrderRef.SadrziOznaku("SHR")
                        && !it.CustomerOrderRef.SadrziOznaku("SL")).ToList())
                    {
                        if (ucTo.IsSelectedRunner(curOrd.RunId))
                        {
                            //matchuje se automatski kada je skroz manji size
                            if (curOrd.SizeMatched > 0)
                            {
                                // An order that is already partly matched gets an instance that is
                                // activated at once with its matched size.
                                var to = new TickOffset((DataUcTickOffset)ucTo.DataUc, curOrd.MarketId, curOrd.RunId, curOrd);
                                Logger.OutputEventTime("akt 1");
                                to.Aktiviraj(curOrd.SizeMatched);
                            }

                            // Each constructor call registers an instance, so an order with
                            // matched size gets a second entry here.
                            new TickOffset((DataUcTickOffset)ucTo.DataUc, curOrd.MarketId, curOrd.RunId, curOrd);
                        }
                    }
                }


                //Aktivni
                foreach (var curOrd in marketOrders
                        .Where(it => it.Status == OrderStatus.EXECUTABLE
                    && it.SentReqDate >= poslednjaObrada
                    && !PostojiTOSaCORNom(it.CustomerOrderRef.UzmiCORN("ORD"))
                    && !it.CustomerOrderRef.SadrziOznaku(COR_oznaka)
                    && !it.CustomerOrderRef.SadrziOznaku("SHR")
                    && !it.CustomerOrderRef.SadrziOznaku("SL")).ToList())
                {
                    // These executable orders are filtered after the previous loop, so orders
                    // given an instance there are excluded by PostojiTOSaCORNom.
                    if (ucTo.IsSelectedRunner(curOrd.RunId))
                    {
                        var to = new TickOffset((DataUcTickOffset)ucTo.DataUc, curOrd.MarketId, curOrd.RunId, curOrd);
                        Logger.OutputEventTime("akt 2");
                        to.Aktiviraj(curOrd.SizeMatched);
                    }
                }
            }

            //postojeci TO
            var marketOrdersMatchedAtLeatOneEntry = marketOrders.Where(it => it.MatchedDate.ToLocalTime() >= poslednjaObrada && it.SizeMatched > 0).ToList();
            // A snapshot taken before the loops below, which may remove instances from the static
            // list.
            var tickOffsetsForMarket = TickOffsetsForMarket(marketId);
            foreach (var o in marketOrdersMatchedAtLeatOneEntry)
            {
                var corn = o.CORN();
                var to = tickOffsetsForMarket.Find(it => it.Order.CORN() == corn);

                if (to != null)
                {
                    // Matched size is summed over all entries sharing the source bet id, not taken
                    // from the single entry o.
                    var sizeMatched = marketOrders.Where(it => it.BetId == to.Order.BetId).Sum(it => it.SizeMatched);
                    // Fires only once the trigger amount is reached and only when matched size
                    // grew beyond what was already answered.
                    if (sizeMatched >= to.actSize && sizeMatched > to.matchedSize)
                    {
                        System.Console.WriteLine("AktPoziv: " + CorrectTime.Now.ToString("HH:mm:ss.fff") + " - " + string.Format("o.SizeMatched={0}, to.actSize={1}, to.matchedSize={2}", o.SizeMatched, to.actSize, to.matchedSize));
                        Logger.OutputEventTime("akt 3");
                        to.Aktiviraj(sizeMatched);
                    }
                }
            }

            //svi koji nisu izvrseni deaktiviraj (Settled, Lapsed, Voided, Removed) 
            foreach (var to in tickOffsetsForMarket)
            {
                var corn = to.Order.CORN();
                // An instance is dropped when no order with its number has zero cancelled size.
                if (marketOrders.Where(it => it.CORN() == corn && it.SizeCancelled == 0).Count() == 0)
                {
                    to.Deaktiviraj();
                }

                //all matchovani - deaktiviraj (SizeMatch) za betID jednak je TO.OrderSize
                if (marketOrders.Where(it => it.BetId == to.Order.BetId && it.SizeRemaining == 0).Sum(it => it.SizeMatched) == to.Order.PriceSize.Size)
                {
                    to.Deaktiviraj();
                }
            }


            //izvuci novo vreme obrade iz podataka
            if (marketOrders.Where(it => !it.IsSmall()).Count() > 0)
            {
                // The watermark moves to the newest send time plus 1 ms, so the >= checks skip
                // orders already seen at that exact time.
                var noviNowTime = marketOrders
                    .Where(it => !it.IsSmall())
                    .Max(it => it.SentReqDate)
                    .AddMilliseconds(1);

                // The watermark only moves forward.
                if (noviNowTime > poslednjaObrada)
                {
                    poslednjaObrada = noviNowTime;
                }
            }
        }
        #endregion

    }







}
