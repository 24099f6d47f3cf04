/*
 * Models placed bets and related state. Bet carries an order's identity, stake and price, and
 * derives a CORN from its customer order reference. BojeZaKretanjeKvote compares successive last
 * traded prices to pick a green, yellow or red marker. CancelASAPBetGroup gathers CancelASAP bets
 * placed close together and hands them back as one list, keeping its group state in static fields
 * shared by every caller.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.COR;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace NortaTor.Classes
{
    public abstract class Bet
    {
        public Bet(string betId, string marketId, RunnerId runId, string runnerName,
            TO.Side side, double size, double price, string COR = null)
        {
            BetId = betId;
            MarketId = marketId;
            RunId = runId.Copy();
            RunnerName = runnerName;
            Side = side;
            Size = size;
            Price = price;
            // Assigned through the property, so CORN is computed during construction too.
            CustomerOrderRef = COR;
        }
        /// <summary>
        /// CORN koji je decodovan iz COR-a. Ukoliko element nije dekodovan, ovo je -1
        /// </summary>
        public int CORN { get; private set; } = -1;
        public string BetId { get; set; }
        public string MarketId { get; set; }
        public RunnerId RunId { get; set; }
        public string RunnerName { get; set; }
        public TO.Side Side { get; set; }
        public double Size { get; set; }
        public double Price { get; set; }
        private string customerOrderRef;
        public string CustomerOrderRef
        {
            get => customerOrderRef;
            set
            {
                customerOrderRef = value;
                // UzmiCORN looks for an "ORD:n" item among the ';'-separated items, so
                // "SML:5;ORD:11" gives 11, and it gives -1 for null, empty or no such item. It
                // also raises the shared OrdCount to 12 if it was at or below 11. A non-numeric
                // number throws FormatException.
                CORN = CustOrdRef.UzmiCORN(value);
            }
        }

        /// <summary>
        /// Ako su oba insert elementa postojeca ovo vraca da li su COR-ovi isti. Ako je barem jedan od elemenata 
        /// null vraca false
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static bool AreCORNsEqual(Bet b1, Bet b2)
        {
            if (b1 == null || b2 == null)
                return false;

            // Two bets whose CORNs are both -1 are also reported as unequal.
            return CustOrdRef.EqualCORNs(b1.CORN, b2.CORN);
        }

        public override string ToString()
        {
            return $"{BetId}, {MarketId}, {RunId}, {Side}, size: {Size}, price: {Price}, COR: {CustomerOrderRef}";
        }
    }

    /// <summary>
    /// Tracks the last traded price between updates and picks a marker color: green when the price
    /// rose, yellow when it is unchanged, red when it fell.
    /// </summary>
    public class BojeZaKretanjeKvote
    {
        private double? totalMatched, oldTotalMatched;
        public double? LastPriceTraded { get; set; }
        private double? oldLastPriceTraded;
        private Classes.BojaLastTradedKockice bojaLastTradedKockice;

        private BojaLastTradedKockice oldBojaLastTradedKockice = BojaLastTradedKockice.Zuta; // Kockica na početku
        public BojaLastTradedKockice OldBojaLastTradedKockice => oldBojaLastTradedKockice;
        public Color OldBojaLastTradedKockiceColor => BojaLastTradedKockice2Color(oldBojaLastTradedKockice);
        public BojaLastTradedKockice BojaLastTradedKockice => bojaLastTradedKockice;
        public Color BojaLastTradedKockiceColor => BojaLastTradedKockice2Color(bojaLastTradedKockice);

        /// <summary>
        /// A color is chosen only when total matched differs from the last stored value and both
        /// the old and new prices are known; otherwise the result is None. Example: after (500,
        /// 2.00), a call with (650, 2.02) gives Zelena; a following call with (650, 1.98) gives
        /// None because matched did not change.
        /// </summary>
        public void IzracunajBoje(double totalMatched, double? lastPriceTraded)
        {
            LastPriceTraded = lastPriceTraded;
            this.totalMatched = totalMatched;
            bojaLastTradedKockice = BojaLastTradedKockice.None;
            if (!this.totalMatched.HasValue) // Da bi se izbegla neispravna boja na pocetku
            {
                oldTotalMatched = this.totalMatched = totalMatched;
                oldLastPriceTraded = LastPriceTraded = lastPriceTraded;
            }
            else if (totalMatched != oldTotalMatched)
            {
                if (LastPriceTraded.HasValue && oldLastPriceTraded.HasValue)
                {
                    if (LastPriceTraded > oldLastPriceTraded && LastPriceTraded.HasValue && oldLastPriceTraded.HasValue)
                        bojaLastTradedKockice = BojaLastTradedKockice.Zelena;
                    else if (LastPriceTraded == oldLastPriceTraded)
                        bojaLastTradedKockice = BojaLastTradedKockice.Zuta;
                    else
                        bojaLastTradedKockice = BojaLastTradedKockice.Crvena;
                }
                oldTotalMatched = totalMatched;
                oldLastPriceTraded = LastPriceTraded;
            }

            // None never overwrites the old color, which starts as Zuta, so the last real movement
            // stays available.
            if (bojaLastTradedKockice != BojaLastTradedKockice.None)
                oldBojaLastTradedKockice = bojaLastTradedKockice;
        }

        private static Color BojaLastTradedKockice2Color(BojaLastTradedKockice boja)
        {
            switch (boja)
            {
                case BojaLastTradedKockice.Zelena:
                    return BetColor.ProfitLight;
                case BojaLastTradedKockice.Zuta:
                    return Color.Yellow;
                case BojaLastTradedKockice.Crvena:
                    return BetColor.LossLight;
                default:
                    return Color.Transparent;
            }
        }
    }

    /// <summary>
    /// Collects CancelASAP bets placed within 200 ms of each other and returns them once every
    /// member of the window has been reported.
    /// </summary>
    public static class CancelASAPBetGroup
    {
        private static List<UnmatchedBet> bets = new List<UnmatchedBet>();
        private static int betGroupCount = 0;
        private const int MAX_TIME_FRAME = 200; // ms

        /// <summary>
        /// Pokusaj da se izbegne dupliranje
        /// </summary>
        /// <param name="betsInCountdown">Lista</param>
        /// <param name="betIdx">Br. betId-a u listi</param>
        /// <param name="ub">Bet koji se dodaje u grupu</param>
        /// <returns></returns>
        public static List<UnmatchedBet> ProcessBetsInCountDown(List<UbicItem> betsInCountdown, int betIdx, UnmatchedBet ub)
        {
            // Zero means no group is pending. Clearing here empties the list returned last time,
            // which is this same static list, so a caller must finish with it before the next
            // call.
            if(betGroupCount == 0)
                bets.Clear();
            // The window runs from the Placed time of the item at betIdx to 200 ms later,
            // inclusive. For example, bets at t, t+50 and t+150 form a group of 3, while a bet at
            // t+250 falls outside.
            var grupaZaDugme = betsInCountdown.Where(it => it.Placed >= betsInCountdown[betIdx].Placed && it.Placed <= betsInCountdown[betIdx].Placed.AddMilliseconds(MAX_TIME_FRAME) && it.CancelASAP);
            // Ako lista bets ne sadrzi stavke i ako grupa za to dugme sadrzi vise od jednog elementa
            if (bets.Count == 0 && grupaZaDugme.Count() >= 2)
            {
                if (!BetJeUGrupi(ub.Price, ub.Size, ub.Side, ub.BetId))
                    bets.Add(ub);
                betGroupCount = grupaZaDugme.Count();
                return null;
            } 
            else if (bets.Count > 0 && betGroupCount > bets.Count )
            {
                if (!bets.Contains(ub))
                    bets.Add(ub);
            }
            // With a group of 3, the first call records the size and returns null, the second adds
            // its bet, and the third reaches 3, resets the count and returns the list. A lone bet
            // in its window never starts a group and gets null.
            if (bets.Count > 0 && betGroupCount == bets.Count)
            {
                betGroupCount = 0;
                return bets;
            }
            return null;
        }

        public static bool BetJeUGrupi(double odds, double stake, Side side, string betId)
        {
            var grupa = bets.Where(it => it.Price == odds && it.Size == stake && it.Side == side);
            bool BetJeUGrupi = grupa.Count() > 0;
            // A match is by price, stake and side. Unless betId equals UBetsInCDown.CDownBetId,
            // the first match takes on the new BetId.
            if (BetJeUGrupi && betId != UBetsInCDown.CDownBetId)
            {
                grupa.First().BetId = betId;
            }
            return BetJeUGrupi;
        }
    }
}
