/*
 * Holds one order's estimate of the money queued ahead of it at its price, updated from successive
 * market books through NovaLova. The estimate combines the size on offer at the price with the
 * growth in traded volume there, less the order's own remaining size, and is never left below
 * zero. Each assignment to PreostaloLove also pushes the value to the order's control on the main
 * form. In practice mode, MatchingOrderZero reports volume treated as matched.
 */
using NortaTor.Classes.TO;
using NortaTor.F;
using NortaTor.F.Data;
using System;
using System.Linq;

namespace NortaTor.Classes {
    public class Ordr {
        public CurrentOrderSummary COS { get; set; }
        public double PoslednjaLovaNaKvoti { get; set; }
        private double? pocetnaLovaNaKvoti;
        public double? PocetnaLovaNaKvoti {
            get => pocetnaLovaNaKvoti;
            // Also resets the last-seen size and derives the queued amount as start minus own
            // size, clamped to 0: 50 offered and own size 20 give 30. COS must be set before this
            // runs.
            set {
                pocetnaLovaNaKvoti = value;
                if (value != null)
                    PoslednjaLovaNaKvoti = value.Value;
                var val = pocetnaLovaNaKvoti - COS.PriceSize.Size;
                PreostaloLove = (val < 0 && pocetnaLovaNaKvoti != null) ? 0 : val;
            }
        }
        public double ObrnutoLoveNaKvoti { get; set; }
        public double PolaUpravoObrnuteLove(double novoObrnuto) {
            // Half the traded-volume growth since the last book: 100 to 140 gives 20.
            return (novoObrnuto - ObrnutoLoveNaKvoti) / 2.0;
        }
        private double? preostaloLove;
        public double? PreostaloLove {
            get => preostaloLove;
            set {
                if (value != preostaloLove) {
                    preostaloLove = value;
                } 
                // Runs on every assignment, even when the value is unchanged.
                PrikaziUKontroli();
            }
        }
        public void PrikaziUKontroli() {
            // Only non-null, non-negative values are shown. PrikazPotreban stays set when no
            // control is found.
            if (preostaloLove != null && preostaloLove >= 0)
            {
                var res = Forms.FrmMain.Instance.pnlUnmatched.Controls.OfType<Controls.UcUnmatchedBet>()
                    .Where(it => it.BetId == COS.BetId).FirstOrDefault();
                if (res != null)
                { // ovo moze da se desi ako je prozor zbog nekog razloga zatvoren
                    res.MatchingOrder = PreostaloLove;
                    this.PrikazPotreban = false;
                }
            }
        }

        public string PreostaloLoveFormatirano() {
            // Empty text for a null or negative amount, as in the static overload.
            if (this.PreostaloLove == null || preostaloLove < 0)
                return "";
            return this.PreostaloLove.Value.ToStringN();
        }

        public static string PreostaloLoveFormatirano(double? preostaloLove) {
            if (preostaloLove == null || preostaloLove < 0)
                return "";
            return preostaloLove.Value.ToStringN();
        }

        public bool PrikazPotreban { get; set; }

        public double SizeCanceled { get; set; }

        public Ordr(CurrentOrderSummary cos) {
            // COS is assigned first because the PocetnaLovaNaKvoti setter reads
            // COS.PriceSize.Size.
            COS = cos;
            SizeCanceled = 0;
            PocetnaLovaNaKvoti = null;
            PreostaloLove = null;
            PrikazPotreban = true;
            ObrnutoLoveNaKvoti = 0;
        }

        public override string ToString() {
            return string.Format("MO - preostalo: {0}, {1}", PreostaloLove, COS);
        }

        /// <summary>
        /// True until the first market book sets a start value, even a start of 0.
        /// </summary>
        public bool Nov => PocetnaLovaNaKvoti == null;

        public static event EventHandler<double> MatchingOrderZero;

        public void NovaLova(double? lova, double obrnuto) {
            bool demo = UserSettings.PracticeMode;
            // With no offer at the price, or nothing queued, the full traded growth is treated as
            // matched and the queue stays at 0.
            if (lova == null || PreostaloLove == 0) { // lova je null - sve lova matched! ili je preostalo lova 0
                double iznos = PolaUpravoObrnuteLove(obrnuto) * 2;
                if (demo && iznos != 0 && MatchingOrderZero != null) {
                    MatchingOrderZero(this, iznos);
                }
                PreostaloLove = 0;
                ObrnutoLoveNaKvoti = obrnuto;
                return;
            }

            if (obrnuto == ObrnutoLoveNaKvoti) { // obrnuto nije promenjeno
                // Traded volume is unchanged but the size on offer dropped, for example from 50 to
                // 40. With 10 of our own remaining, this gives 30, which is kept only if it lowers
                // the estimate.
                if (lova < PoslednjaLovaNaKvoti) { // ovaj signal ne znaci da je nova lova, znaci da je stari parcijalno ispunjen
                    var nova = (lova - this.COS.SizeRemaining);
                    if (nova < PreostaloLove)
                        PreostaloLove = nova;
                    PoslednjaLovaNaKvoti = lova.Value;
                }
            }
            else {
                double upravo = PolaUpravoObrnuteLove(obrnuto);
                // In practice mode the full traded growth is used instead of half.
                if (demo)
                    upravo *= 2;
                // Example: 30 queued, 20 own, last seen 50, traded growth 20 gives 10 in live
                // mode. An offer of 45 is at least 40, so the queue drops to 20 and the last seen
                // size becomes 40.
                if (lova >= PoslednjaLovaNaKvoti - upravo) { // lovu smo stavili, ali se pojavila veca na tej kvoti. ILI: Povecano je obrnuto, a lova je takva kakva je. ILI: Poslali smo novi iznos, a obrnuto je isto.
                    PreostaloLove -= upravo;
                    PoslednjaLovaNaKvoti = PreostaloLove.Value + this.COS.SizeRemaining;
                }
                else { // lova se smanji. stara nije pokrivena.
                    // Otherwise the estimate is reset to the size on offer minus our own remaining
                    // size.
                    PreostaloLove = (lova - this.COS.SizeRemaining);
                    PoslednjaLovaNaKvoti = lova.Value;
                }
            }

            // Overshoot below zero is clamped to 0. In practice mode the overshoot amount is
            // raised through MatchingOrderZero first.
            if (PreostaloLove < 0) {
                if (demo && MatchingOrderZero != null)
                    MatchingOrderZero(this, -PreostaloLove.Value);
                PreostaloLove = 0;
            }

            ObrnutoLoveNaKvoti = obrnuto;
        }
    }
}
