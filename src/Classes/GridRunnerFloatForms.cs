/*
 * Keeps a static list of open floating runner grid forms and routes market data and layout changes
 * to them. Forms are found by market id, and by runner through each form's RunnerExists.
 * NoviPodaci hands each MarketBook only to forms showing that market.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F;
using NortaTor.Forms;

namespace NortaTor.Classes {
    public static class GridRunnerFloatForms {
        /// <summary>
        /// Only creates and shows the form. Putting it into Forms is left to Add.
        /// </summary>
        public static void FloatRunner(MarketCatalogue marketCat, RunnerDescription runnerDesc) => new FrmGridRunnerFloat(marketCat, runnerDesc).Show();

        public static void Add(FrmGridRunnerFloat frm) {
            // Adding a form that is already listed does nothing, so each form appears at most
            // once.
            if (Forms.Contains(frm))
                return;
            Forms.Add(frm);
        }

        public static void Remove(FrmGridRunnerFloat frm) {
            if (!Forms.Contains(frm))
                return;
            Forms.Remove(frm);
        }

        public static int Count => Forms.Count;

        public static List<FrmGridRunnerFloat> Forms { get; } = new List<FrmGridRunnerFloat>();

        /// <summary>
        /// Each market id appears once, even when several forms show that market.
        /// </summary>
        public static List<string> AllMarketIDs => Forms.Select(it => it.MarketCat.MarketId).Distinct().ToList();

        /// <summary>
        /// Returns the first form of that market that holds the runner, or null.
        /// </summary>
        public static FrmGridRunnerFloat Find(string marketId, RunnerId runId) =>
            Forms.Where(it => it.MarketCat.MarketId == marketId && it.RunnerExists(runId)).FirstOrDefault();

        /// <summary>
        /// Only the first matching form loses the runner. The result tells whether any such form
        /// was found.
        /// </summary>
        public static bool RemoveRunner(string marketId, RunnerId runId) {
            FrmGridRunnerFloat frmGRF = Find(marketId, runId);
            if (frmGRF != null) {
                frmGRF.RemoveRunner(runId);
                return true;
            } else
                return false;
        }

        /// <summary>
        /// A null marketId returns every form. A form whose MarketCat is null is excluded rather
        /// than throwing.
        /// </summary>
        public static IEnumerable<FrmGridRunnerFloat> GetMarketForms(string marketId) =>
            marketId != null ? Forms.Where(it => it.MarketCat?.MarketId == marketId) : Forms;

        /// <summary>
        /// Concatenates the runner ids of all forms for the market, so a runner shown in two forms
        /// appears twice. With no forms the result is empty.
        /// </summary>
        public static IEnumerable<RunnerId> GetFloatingRunIDs(string marketId) {
            IEnumerable<FrmGridRunnerFloat> frmsForMarket = GetMarketForms(marketId);
            if (frmsForMarket == null || frmsForMarket.Count() == 0)
                return Enumerable.Empty<RunnerId>();
            List<RunnerId> floatingRunnerIDS = new List<RunnerId>();
            foreach (FrmGridRunnerFloat frmGRF in frmsForMarket)
                floatingRunnerIDS.AddRange(frmGRF.GetRunIDs());
            return floatingRunnerIDS;
        }

        public static void NoviPodaci(IList<MarketBook> mbs) {
            foreach (MarketBook mb in mbs) {
                IEnumerable<FrmGridRunnerFloat> frmsForMarket = GetMarketForms(mb.MarketId);
                // Each form receives only the book whose MarketId matches its own market.
                foreach (FrmGridRunnerFloat frmGRF in frmsForMarket) {
                    if (frmGRF.MarketCat.MarketId == mb.MarketId)
                        frmGRF.NoviPodaci(mb);
                }
            }
        }

        public static void AdjustForms() {
            foreach (FrmGridRunnerFloat frm in Forms)
                frm.AdjustForm();
        }
    }
}
