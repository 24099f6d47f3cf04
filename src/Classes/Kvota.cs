/*
 * Builds a fixed ladder of valid prices and offers lookups, snapping, tick and percent moves, and
 * display windows over it. The static constructor fills the ascending list `kvote` once, and every
 * other member reads it. List positions act as tick numbers: a move of n ticks is a change of n in
 * the index, and display windows are runs of consecutive indices. Prices are matched by exact
 * double equality, so callers need ladder values or must snap them first with `NajblizaKvota` or
 * `IspravkaKvote`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes.TO;

namespace NortaTor.Classes
{
    public static class Kvota
    {
        static Kvota()
        {
            //generisanje validnih cena
            kvote = new List<double>();

            // Each step adds the increment for the current band and rounds to 2 decimals, so sums
            // such as 1.99 + 0.01 land on exactly 2.00 and can be found later by equality. Steps
            // then go 2.00, 2.02, and so on, up to 990 + 10 = 1000, which is kept because the test
            // is `<=`.
            for (Double kvota = MinKvota; kvota <= MaxKvota; kvota = Math.Round(kvota + Pomeraj(kvota), 2))
                kvote.Add(kvota);
        }

        /// <summary>
        /// Ascending ladder shared by every method; an element's index is its tick position.
        /// </summary>
        static List<Double> kvote;
        public const double MaxKvota = 1000;
        public const double MinKvota = 1.01;

        /// <summary>
        /// Maps a price to its band's increment. Bands are half-open, so a boundary such as 2 takes
        /// the step of the band above it (0.02, not 0.01). Below 1 the result is 0.
        /// </summary>
        private static double Pomeraj(double vrednost)
        {
            double pomeraj = 0;

            if (PripadaIntervalu(vrednost, 1, 2))
                pomeraj = 0.01;

            if (PripadaIntervalu(vrednost, 2, 3))
                pomeraj = 0.02;

            if (PripadaIntervalu(vrednost, 3, 4))
                pomeraj = 0.05;

            if (PripadaIntervalu(vrednost, 4, 6))
                pomeraj = 0.1;

            if (PripadaIntervalu(vrednost, 6, 10))
                pomeraj = 0.2;

            if (PripadaIntervalu(vrednost, 10, 20))
                pomeraj = 0.5;

            if (PripadaIntervalu(vrednost, 20, 30))
                pomeraj = 1;

            if (PripadaIntervalu(vrednost, 30, 50))
                pomeraj = 2;

            if (PripadaIntervalu(vrednost, 50, 100))
                pomeraj = 5;

            if (vrednost >= 100)
                pomeraj = 10;

            return pomeraj;
        }

        /// <summary>
        /// Half-open test: DG is included and GG is excluded.
        /// </summary>
        private static bool PripadaIntervalu(double vrednost, int DG, int GG)
        {
            return vrednost >= DG && vrednost < GG;
        }

        public static int MinIndex
        {
            get { return 0; }
        }

        public static int MaxIndex
        {
            get { return kvote.Count - 1; }
        }
        
        /// <summary>
        /// Any side other than BACK is read from the lay prices. Unlike `BestBack` and `BestLay`,
        /// an empty book gives null rather than 0.
        /// </summary>
        public static Double? BestPriceNull(Runner runner, Side side)
        {
            if (side == Side.BACK)
                return BestBackNull(runner);
            else
                return BestLayNull(runner);
        }

        private static Double? BestBackNull(Runner runner)
        {
            if (runner.ExchangePrices.AvailableToBack.Count == 0)
                return null;
            else
                return runner.ExchangePrices.AvailableToBack[0].Price;
        }
        private static Double? BestLayNull(Runner runner)
        {
            if (runner.ExchangePrices.AvailableToLay.Count == 0)
                return null;
            else
                return runner.ExchangePrices.AvailableToLay[0].Price;
        }

        public static Double BestBack(Runner runner)
        {
            if (runner.ExchangePrices.AvailableToBack.Count == 0)
                return 0;
            else
                return runner.ExchangePrices.AvailableToBack[0].Price;
        }

        public static Double BestLay(Runner runner)
        {
            if (runner.ExchangePrices.AvailableToLay.Count == 0)
                return 0;
            else
                return runner.ExchangePrices.AvailableToLay[0].Price;
        }

        /// <summary>
        /// Pronalazi najvecu i najmanju vrednost od dveju datih.
        /// </summary>
        private static void NadjiMiniMax(Runner runner, out Double min, out Double max)
        {
            // 0 here means that side of the book is empty.
            min = BestBack(runner);
            max = BestLay(runner);

            // If only one side has a price, both bounds take it. For example, no back and lay 2.5
            // gives min = max = 2.5.
            if (min == 0)
                min = max;
            if (max == 0)
                max = min;
            //ovo je ekstra slucaj:
            if (min == 0 && max == 0)
            {
                // With both sides empty, the window is centred on the whole ladder.
                min = MinKvota;
                max = MaxKvota;
            }
        }

        /// <summary>
        /// Returns the top price of a vertical column, which `KvoteZaIspisVert` lists downward. The
        /// column is centred on the midpoint index between best back and best lay. Example: back
        /// 2.00 (index 99), lay 2.02 (index 100), 10 tiles: midpoint 99, first index 104, price
        /// 2.10.
        /// </summary>
        public static Double PrvaKvotaZaIspisVert(Runner runner, Int32 ukupnoKockica, out Int32 indeksPrveKvote)
        {
            double min, max;
            Double prvaKvota;

            NadjiMiniMax(runner, out min, out max);

            Int32 indeksMin = kvote.IndexOf(min);
            Int32 indeksMax = kvote.IndexOf(max);
            Int32 sredina = (indeksMin + indeksMax) / 2;

            Int32 desnaPolovina = ukupnoKockica / 2;
            indeksPrveKvote = sredina + desnaPolovina;

            // Near the bottom of the ladder the column is pinned so that its last tile is index 0.
            if (sredina - desnaPolovina < 0)
                indeksPrveKvote = ukupnoKockica - 1;
            // Near the top of the ladder the first tile is clamped to the highest price.
            if (sredina + desnaPolovina > kvote.Count - 1)
                indeksPrveKvote = kvote.Count - 1;

            prvaKvota = kvote[indeksPrveKvote];
            return prvaKvota;
        }
        /// <summary>
        /// Returns the leftmost price of a horizontal row, which `KvoteZaIspisHoriz` lists upward.
        /// The row starts half the tile count below the midpoint index between best back and best
        /// lay.
        /// </summary>
        public static Double PrvaKvotaZaIspisHoriz(Runner runner, Int32 ukupnoKockica, out Int32 indeksPrveKvote)
        {
            double min, max;
            Double prvaKvota;

            NadjiMiniMax(runner, out min, out max);

            Int32 indeksMin = kvote.IndexOf(min);
            Int32 indeksMax = kvote.IndexOf(max);
            Int32 sredina = (indeksMin + indeksMax) / 2;

            Int32 desnaPolovina = ukupnoKockica / 2;
            indeksPrveKvote = sredina - desnaPolovina;

            if (indeksPrveKvote < 0)
                indeksPrveKvote = 0;
            // Shifts the start back so that the row's last tile is the ladder's last price.
            if (sredina + desnaPolovina > kvote.Count - 1)
                indeksPrveKvote = kvote.Count - ukupnoKockica;

            prvaKvota = kvote[indeksPrveKvote];
            return prvaKvota;
        }

        public static List<String> KvoteZaIspisVert(Double prvaKvota, Int32 ukupnoKockica)
        {
            // Counts the prices from prvaKvota down to MinKvota, both included.
            Int32 razlikaKvota = Kvota.RazlikaIndeksaKvota(prvaKvota, MinKvota) + 1;
            // If the column would run past 1.01, it is restarted so that its bottom tile is
            // MinKvota, ukupnoKockica - 1 ticks above it.
            if (ukupnoKockica > razlikaKvota)
                prvaKvota = Kvota.PomeriKvotuTicks(MinKvota, ukupnoKockica - 1, Side.BACK, false);

            Int32 idxKvote = kvote.IndexOf(prvaKvota);
            List<String> retVal = new List<string>(ukupnoKockica);
            for (int i = 0; i < ukupnoKockica; i++)
            {
                if (idxKvote >= 0 && idxKvote < kvote.Count)
                    retVal.Add(Kvota.ToString(kvote[idxKvote--]));
                else
                {
                    Logger.AddToLog($"Kvote.KvoteZaIspis : idxKvote={idxKvote}; Stack trace: {Environment.StackTrace}",
                                LoggerMsgType.AppMsg);
                    break;
                }
            }
            return retVal;
        }
        public static List<String> KvoteZaIspisHoriz(Double prvaKvota, Int32 ukupnoKockica)
        {
            // Gives the ticks from prvaKvota up to MaxKvota; the count of prices in that span is
            // one more, hence the `+ 1` below.
            Int32 razlikaKvota = Kvota.RazlikaIndeksaKvota(Kvota.MaxKvota, prvaKvota);
            if (ukupnoKockica + 1 > razlikaKvota)
                prvaKvota = Kvota.PomeriKvotuTicks(Kvota.MaxKvota, ukupnoKockica - 1, Side.BACK, true);

            Int32 idxKvote = kvote.IndexOf(prvaKvota);
            List<String> retVal = new List<string>(ukupnoKockica);
            for (int i = 0; i < ukupnoKockica; i++)
            {
                if (idxKvote >= 0 && idxKvote < kvote.Count)
                    retVal.Add(Kvota.ToString(kvote[idxKvote++]));
                else
                {
                    Logger.AddToLog($"Kvote.KvoteZaIspis : idxKvote={idxKvote}; Stack trace: {Environment.StackTrace}",
                                LoggerMsgType.AppMsg);
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Unlike the Vert and Horiz variants, the start is not corrected, so the list stops early
        /// and logs when it reaches either end of the ladder.
        /// </summary>
        public static List<Double> KvoteZaIspisDouble(Double prvaKvota, Int32 ukupnoKockica, Order order)
        {
            Int32 idxKvote = kvote.IndexOf(prvaKvota);
            List<Double> retVal = new List<Double>(ukupnoKockica);
            for (int i = 0; i < ukupnoKockica; i++)
            {
                if (idxKvote >= 0 && idxKvote < kvote.Count)
                {
                    retVal.Add(kvote[idxKvote]);
                    idxKvote = (order == Order.Ascending ? ++idxKvote : --idxKvote);
                }
                else
                {
                    Logger.AddToLog($"Kvote.KvoteZaIspisDouble : idxKvote={idxKvote}; Stack trace: {Environment.StackTrace}",
                                LoggerMsgType.AppMsg);
                    break;
                }
            }
            return retVal;
        }

        public static String ToString(Double? kvota)
        {
            // A null or 0 price is shown as an empty string. Below 4 and below 20 it uses the two
            // extension formats; from 20 up it uses the default format.
            if (kvota == null || kvota == 0)
                return "";
            if (kvota < 4)
                return kvota.Value.ToString2S();
            if (kvota< 20)
                return kvota.Value.ToString1S();
            return kvota.ToString();
        }
        
        /// <summary>
        /// Out-of-range indices clamp to MaxKvota or MinKvota instead of throwing.
        /// </summary>
        public static Double KvotaIndeksa(Int32 index)
        {
            if (index > kvote.Count - 1)
                return MaxKvota;

            if (index < 0)
                return MinKvota;

            return kvote[index];
        }
        /// <summary>
        /// Reports out-of-range indices through uspeh = false and a return of -1, without clamping.
        /// </summary>
        public static Double KvotaIndeksa(Int32 index, out Boolean uspeh)
        {
            uspeh = false;

            if (index > kvote.Count - 1)
                return -1;

            if (index < 0)
                return -1;

            uspeh = true;
            return kvote[index];
        }
        /// <summary>
        /// Prices outside the ladder clamp to its end indices. A price inside the range but between
        /// steps gives -1 from `List.IndexOf`.
        /// </summary>
        public static Int32 IndeksKvote(Double kvota)
        {
            if (kvota > MaxKvota)
                return kvote.Count - 1;

            if (kvota < MinKvota)
                return 0;

            return kvote.IndexOf(kvota);
        }

        public static Double PomeriKvotuTicks(Double kvota, Int32 ticks, Side side, Boolean naBolje)
        {
            Int32 idxKvote = IndeksKvote(kvota);
            // -1 moves down the ladder (back better, or lay worse) and +1 moves up. Example: back
            // 2.00 (index 99), 3 ticks better gives index 96, price 1.97.
            Int32 multiplikacioniFaktor = ((side == Side.BACK && naBolje) || (side == Side.LAY && !naBolje) ? -1 : 1);
            
            idxKvote = idxKvote + multiplikacioniFaktor * ticks;
            
            if (idxKvote < MinIndex)
                return MinKvota;
            if (idxKvote > MaxIndex)
                return MaxKvota;

            return KvotaIndeksa(idxKvote);
        }

        private static Double PomeriKvotuPerc(Double kvota, Int32 perc, Side side, Boolean naBolje)
        {
            Int32 multiplikacioniFaktor = ((side == Side.BACK && naBolje) || (side == Side.LAY && !naBolje) ? -1 : 1);
            // Scales the price by perc percent, up or down with the same direction rule as tick
            // moves, and snaps the result to the ladder.
            Double computed = (kvota * (100 + multiplikacioniFaktor*perc) / 100);

            computed = NajblizaKvota(computed);

            // If snapping gives back the original, the price moves one tick instead. Example: 10.0
            // up 2% is 10.2, which snaps to 10.0 (0.2 < 0.3), so the result is 10.5.
            if (computed == kvota)
                return PomeriKvotuTicks(kvota, Math.Abs(multiplikacioniFaktor), side, naBolje);

            return computed;
        }
        public static Double PomeriKvotu(Double kvota, Int32 pomeraj, ToolStopLossStakeOffset stakeOffset, Side side, Boolean naBolje)
        {
            switch (stakeOffset)
            {
                case ToolStopLossStakeOffset.Ticks:
                    return PomeriKvotuTicks(kvota, pomeraj, side, naBolje);
                case ToolStopLossStakeOffset.PricePct:
                    return PomeriKvotuPerc(kvota, pomeraj, side, naBolje);
                default:
                    // Only Ticks and PricePct are handled; any other offset type throws.
                    throw new Exception(stakeOffset + " is not supported.");
            }
        }

        public static Double NajblizaKvota(Double kvota)
        {
            if (kvota >= MaxKvota)
                return MaxKvota;

            // Finds i with kvote[i] <= kvota < kvote[i+1]. For a price below 1.01 nothing matches
            // and i stays 0. Because kvota is below 1000 here, a match is always found before the
            // last element.
            Int32 indeks = 0;
            for (Int32 i = 0; i < kvote.Count; i++)
                if (kvote[i] <= kvota && kvota < kvote[i + 1])
                {
                    indeks = i;
                    break;
                }

            Double KvotaSleva = KvotaIndeksa(indeks);
            Double KvotaZdesna = KvotaIndeksa(indeks + 1);

            // A tie goes to the upper neighbour because the comparison is strict.
            if (Math.Abs(kvota - KvotaSleva) < Math.Abs(kvota - KvotaZdesna))
                return KvotaSleva;
            else
                return KvotaZdesna;
        }

        /// <summary>
        /// Signed tick distance, positive when k1 lies above k2.
        /// </summary>
        public static Int32 RazlikaIndeksaKvota(Double k1, Double k2)
        {
            return IndeksKvote(k1) - IndeksKvote(k2);
        }

        public static Boolean ValidacijaKvote(Double kvota)
        {
            return kvote.Contains(kvota);
        }

        public static Double TryParse(String s)
        {
            Double computed;
            // `Double.TryParse` uses the current culture; text that does not parse, or a value not
            // on the ladder, yields 0.
            if (Double.TryParse(s, out computed) && ValidacijaKvote(computed))
                return computed;
            else
                return 0;
        }

        public static Double IspravkaKvote(Double kvota)
        {
            if (kvote.Contains(kvota))
                return kvota;

            if (kvota < MinKvota)
                return MinKvota;

            if (kvota > MaxKvota)
                return MaxKvota;

            // The first ladder price above kvota is compared with the one below it; a tie goes to
            // the lower one. Example: 2.035 is 0.005 from 2.04 and 0.015 from 2.02, so the result
            // is 2.04. Index 0 is never reached here, since kvota lies above 1.01.
            for (int i = 0; i < kvote.Count; i++)
            {
                if (kvote[i] > kvota)
                    if (kvote[i] - kvota < kvota - kvote[i-1])
                        return kvote[i];
                    else
                        return kvote[i - 1];
            }

            Logger.AddToLog($"Kvote - IspravkaKvote: Kvota nije uspesno validirana; vracena je MinKvota. Stack trace: {Environment.StackTrace}",
                            LoggerMsgType.AppMsg);

            return MinKvota;
        }

        public static Boolean HiddenPrice(Double price, Side side)
        {
            // `&&` binds tighter than `||`, so this is true for a back at 1000 or a lay at 1.01.
            return side.IsBack() && price == MaxKvota || side.IsLay() && price == MinKvota;
        }
    }

    
}
