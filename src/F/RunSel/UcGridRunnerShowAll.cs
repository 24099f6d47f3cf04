using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Forms;

namespace NortaTor.F.RunSel
{
    /// <summary>
    /// Row under the runner rows of the grid and dutch panels, shown while not every runner is
    /// shown; clicking it ticks all runners.
    /// </summary>
    public class UcGridRunnerShowAll : UserControl
    {
        private readonly Label lbl = new Label();

        public UcGridRunnerShowAll()
        {
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.ForeColor = Color.SteelBlue;
            lbl.Cursor = Cursors.Hand;
            lbl.Font = Fonts.Bolded(Fonts.FntSansSerifM);
            lbl.Click += Lbl_Click;
            Controls.Add(lbl);
            Dock = DockStyle.Top;
            Height = Utils.SmallCtrls ? 24 : 30;
        }

        private void Lbl_Click(object sender, EventArgs e)
        {
            foreach (var ucRv in FrmMain.Instance.pnlRunnerSelections.Controls.OfType<UcRunnerVisible>()
                .OrderBy(it => it.RunDesc.SortPriority).ToList())
                ucRv.VisibleChecked = true;
        }

        /// <summary>
        /// Adds or refreshes the row in the panel when some runners are not shown, and removes it
        /// when all are.
        /// </summary>
        public static void CreateUcShowAllIN(MarketCatalogue mcat, CheckedRunnerId[] selected, Panel pnl)
        {
            if (pnl == null || mcat?.Runners == null) return;
            int shown = selected?.Count(it => it != null) ?? 0;
            var ucShowAll = pnl.Controls.OfType<UcGridRunnerShowAll>().FirstOrDefault();
            if (shown >= mcat.Runners.Count)
            {
                ucShowAll?.Dispose();
                return;
            }
            if (ucShowAll == null)
                pnl.Controls.Add(ucShowAll = new UcGridRunnerShowAll());
            ucShowAll.lbl.Text = string.Format("Show all runners ({0} of {1} shown)", shown, mcat.Runners.Count);
        }

        /// <summary>
        /// Keeps the row below the runner rows (rows dock top, the front one lowest).
        /// </summary>
        public static void PushDownIN(Panel pnl)
        {
            pnl?.Controls.OfType<UcGridRunnerShowAll>().FirstOrDefault()?.BringToFront();
        }
    }
}
