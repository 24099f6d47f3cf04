/*
 * Tracks this user's executable orders, one Ordr per bet id, and estimates from each market book
 * how much money is queued ahead of each order at its price. NewOrders keeps the list in line with
 * the latest order report for a market. NewMarketBook seeds or advances each order's estimate and
 * pushes it to the unmatched-bet controls. The list is static and shared by every caller.
 */
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes {
    public static class MatchingOrder {
        private static List<Ordr> ordrs = new List<Ordr>();

        public static void NewMarketBook(MarketBook mb)
        {
            foreach (var o in ordrs) {
                if (o.COS.MarketId != mb.MarketId)
                    continue;

                double obrnuto;
                double? lova = LovaZaOrder(mb, o, out obrnuto);
                // The first book for an order seeds its starting figures. Setting
                // PocetnaLovaNaKvoti also derives PreostaloLove from them. When the price has no
                // offer, the start is 0 rather than null, so the order stops being Nov.
                if (o.Nov) {
                    ExtraMarketInfo.VratiInfo(mb.MarketId);
                    o.PocetnaLovaNaKvoti = lova != null ? lova.Value : 0;
                    o.PoslednjaLovaNaKvoti = o.PocetnaLovaNaKvoti.Value;
                    o.ObrnutoLoveNaKvoti = obrnuto;
                } else {
                    o.NovaLova(lova, obrnuto);
                }
                
                // The flag is cleared only when a matching control is found, so the display is
                // retried on later books.
                if (o.PrikazPotreban) {
                    o.PrikaziUKontroli();
                }
            }
        }

        public static void NewOrders(IEnumerable<CurrentOrderSummary> orders, string marketId) {
            // Only EXECUTABLE summaries create or update entries. Completed ones are dropped by
            // the removal pass below.
            foreach (var o in orders.Where(it => it.Status == OrderStatus.EXECUTABLE)) {
                var ordr = FindOrdr(o);
                if (ordr != null) {
                    ordr.COS = o;
                    // A growth in cancelled size adds the difference to the queued amount, for
                    // example 2 to 5 adds 3. A null queued amount stays null.
                    if (o.SizeCancelled > ordr.SizeCanceled) {
                        ordr.PreostaloLove += (o.SizeCancelled - ordr.SizeCanceled);
                        ordr.SizeCanceled = o.SizeCancelled;
                    }
                    // Any matched size sets the queued amount to zero.
                    if (o.SizeMatched > 0) {
                        ordr.PreostaloLove = 0;
                    }
                }
                else {
                    ordrs.Add(new Ordr(o));
                }
            }

            // Walks backwards so RemoveAt keeps the remaining indexes valid. Orders in other
            // markets are left alone.
            for (int i = ordrs.Count - 1; i >= 0; i--) {
                if (ordrs[i].COS.MarketId != marketId)
                    continue;
                var cos = orders.FirstOrDefault(it => it.BetId == ordrs[i].COS.BetId);
                if (cos == null || cos.Status == OrderStatus.EXECUTION_COMPLETE) {
                    ordrs.RemoveAt(i);
                }
            }
        }

        public static Ordr FindOrdr(CurrentOrderSummary cos) {
            if (cos == null)
                throw new ArgumentNullException();
            // Orders are matched by bet id only. Null input throws ArgumentNullException.
            return ordrs.FirstOrDefault(it => it.COS.BetId == cos.BetId);
        }

        public static void RemoveOrdr(CurrentOrderSummary o) {
            Ordr ordr = FindOrdr(o);
            if (ordr != null)
                ordrs.Remove(ordr);
        }

        /// <summary>
        /// obrnuto is the traded volume at the order's exact price, or 0 when there is none. The
        /// return value is the size on offer at that price on the side opposite the order:
        /// available-to-back for a LAY and available-to-lay otherwise. It is null when the market
        /// or runner does not match or nothing is offered at that price.
        /// </summary>
        private static double? LovaZaOrder(MarketBook mb, Ordr o, out double obrnuto) {
            obrnuto = 0;
            if (o.COS.MarketId != mb.MarketId)
                return null;

            Runner runner = mb.Runners.Find(it => it.RunId.Equals(o.COS.RunId));
            if (runner == null)
                return null;

            PriceSize psRev = runner.ExchangePrices.TradedVolume.Find(it => it.Price == o.COS.PriceSize.Price);
            if (psRev != null)
                obrnuto = psRev.Size;

            PriceSize ps = (o.COS.Side == Side.LAY ? runner.ExchangePrices.AvailableToBack : runner.ExchangePrices.AvailableToLay)
                .Find(it => it.Price == o.COS.PriceSize.Price);
            if (ps == null)
                return null;
            return ps.Size;
        }

        public static void PrikaziZaMarket(string marketId) {
            var ovi = ordrs.Where(it => it.COS.MarketId == marketId);
            foreach (var ovaj in ovi) {
                // Marks the orders for redisplay, which NewMarketBook carries out on its next book
                // for this market.
                ovaj.PrikazPotreban = true;
            }
        }

        /// <summary>
        /// Returns the earliest-placed order at this runner and exact price, or null. Ties on
        /// placed date go to the first in the list.
        /// </summary>
        public static Ordr UzmiPrviMONaKvoti(string marketId, RunnerId runId, double kvota) {
            var mogucnosti = ordrs.Where(it => it.COS.MarketId == marketId && it.COS.RunId.Equals(runId) && it.COS.PriceSize.Price == kvota);
            if (mogucnosti.Count() == 0)
                return null;
            DateTime minPlacedDate = mogucnosti.Min(it => it.COS.PlacedDate);
            return mogucnosti.Where(it => it.COS.PlacedDate == minPlacedDate).First();
        }

        public static System.Drawing.Brush LadderColor => System.Drawing.Brushes.Purple;
    }
}
