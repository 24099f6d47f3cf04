/*
 * Keeps one runner's price-bar history, built from successive snapshots of price and cumulative
 * traded amount, together with the shared chart widths. NoviPodaci turns each snapshot into a bar
 * holding the traded increase since the previous call. The static widths come from InitSizes,
 * which must run before the derived widths or Stapic.MaxVidljivihStapica are used, because
 * Stapic.SirinaStapica starts at 0. The hit tests locate the bar under a point using each bar's
 * Lokacija.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;

namespace NortaTor.Classes {
    [DebuggerDisplay("{" + nameof(ToString) + "()}")]
    public class GrafStapiciRunnera {
        public RunnerId RunId { get; private set; }
        public List<Stapic> Stapici { get; private set; }
        public List<PriceSize> Traded { get; private set; }

        private double ukupnoObrnutoDoSada;
        /// <summary>
        /// The setter alone resets the baseline that the next NoviPodaci subtracts from the
        /// incoming total.
        /// </summary>
        public double UkupnoObrnutoDoSada { set => ukupnoObrnutoDoSada = value; }

        public Stapic PoslednjiStapic => Stapici?.LastOrDefault();
        public bool StapiciPostoje => Stapici != null && Stapici.Count > 0;

        public bool TradedPostoji => Traded != null && Traded.Count > 0;

        public GrafStapiciRunnera(RunnerId runId) => RunId = runId;

        /// <summary>
        /// Holds the last positive traded increase and keeps its value when a snapshot adds nothing
        /// or a negative amount.
        /// </summary>
        public double? PoslednjaPromenaLove { get; private set; }

        public static void InitSizes() {
            if (Utils.SmallCtrls) {
                SirinaDelaStubici = 20;
                SirinaDelaStubiciH = 17;
                SirinaDelaStapiciH = 52;

                Stapic.SirinaStapica = 3;
            } else {
                SirinaDelaStubici = 30;
                SirinaDelaStubiciH = 25;
                SirinaDelaStapiciH = 78;

                Stapic.SirinaStapica = 4;
            }
        }
        public static int SirinaDelaStubici;
        public static int SirinaDelaStubiciH;
        public static int SirinaDelaStapiciH;

        /// <summary>
        /// Bar area width is the first ladder column's width minus the column part. For example, a
        /// first column of 150 with SirinaDelaStubici 30 gives 120.
        /// </summary>
        public static int SirinaDelaStapici => LadderGraphicsVert.SirinaPrveKolone - SirinaDelaStubici;
        public static int SirinaGrafa => SirinaDelaStapici + SirinaDelaStubici;
        public static int SirinaGrafaH => SirinaDelaStapiciH + SirinaDelaStubiciH;

        public void NoviPodaci(double kvota, double ukupnoObrnuto, List<PriceSize> traded) {
            Traded = traded;
            if (!StapiciPostoje) {
                Stapici = new List<Stapic>();

                Stapici.Add(new Stapic(kvota, ukupnoObrnuto, Stapic.BojaPrvi));
                ukupnoObrnutoDoSada = ukupnoObrnuto;
                return;
            }
            Stapic pStapic = Stapici.Last();

            // A price that did not rise, including an equal price, gets the Loss colour. An equal
            // price is merged below, so it never shows.
            Color boja = kvota > pStapic.Kvota ? BetColor.Profit : BetColor.Loss;
            var stapic = new Stapic(kvota, ukupnoObrnuto - ukupnoObrnutoDoSada, boja);
            ukupnoObrnutoDoSada = ukupnoObrnuto;

            if (stapic.ObrnutaLova > 0)
                PoslednjaPromenaLove = stapic.ObrnutaLova;

            // An unchanged price extends the last bar instead of adding a new one, and the last
            // bar keeps its original colour.
            if (pStapic.Kvota == stapic.Kvota) {
                pStapic.ObrnutaLova += stapic.ObrnutaLova;
                return;
            }

            Stapici.Add(stapic);
        }

        public override string ToString() {
            string sStapici = StapiciPostoje ? "{" + String.Join(", ", Stapici) + "}" : "{/}";
            return RunId + ": " + sStapici;
        }

        public void Crtaj() {
        }

        /// <summary>
        /// Returns the first bar whose rectangle contains the point, or null. This relies on
        /// Lokacija, which this class never sets.
        /// </summary>
        public Stapic StapicNaGrafu(Point pt) {
            if (!StapiciPostoje)
                return null;
            foreach (Stapic stapic in Stapici) {
                if (stapic.UnutarStapica(pt))
                    return stapic;
            }
            return null;
        }

        /// <summary>
        /// Same search with the horizontal rectangle, which has width and height swapped.
        /// </summary>
        public Stapic StapicNaGrafuH(Point pt) {
            if (!StapiciPostoje)
                return null;
            foreach (Stapic stapic in Stapici) {
                if (stapic.UnutarStapicaH(pt))
                    return stapic;
            }
            return null;
        }
    }
}
