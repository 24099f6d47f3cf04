using System;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;

namespace NortaTor.F.RunSel
{
    /// <summary>
    /// The runner check boxes of the Selections tab. Each UcRunnerVisible is hooked to FrmMain's
    /// handler by FrmMain itself (pnlRunnerSelections.ControlAdded), which builds or removes the
    /// runner's ladder, grid row or dutch row when the box changes.
    /// </summary>
    public static class RunnersVisibility
    {
        static Panel Pnl => FrmMain.Instance.pnlRunnerSelections;

        public static void CreateUcRunVis(MarketCatalogue mcat)
        {
            Panel pnl = Pnl;
            pnl.SuspendLayout();
            try
            {
                Utils.ClearControls(pnl);
                foreach (RunnerDescription rd in mcat.Runners.OrderBy(it => it.SortPriority))
                {
                    var ucRv = new UcRunnerVisible(mcat, rd);
                    ucRv.AdjustControl(Utils.SmallCtrls);
                    pnl.Controls.Add(ucRv);
                    // Docked top: BringToFront puts each new box below the previous ones.
                    ucRv.BringToFront();
                }
            }
            finally
            {
                pnl.ResumeLayout();
            }
        }

        /// <summary>
        /// Ticks the runners saved for the view (all runners when nothing is saved). Every box is
        /// unticked first, so each ticked runner builds its row in the new view.
        /// </summary>
        public static void CheckVisibleRunners(MarketCatalogue mcat, PrikazMarketa view)
        {
            var ucRvs = Pnl.Controls.OfType<UcRunnerVisible>().OrderBy(it => it.RunDesc.SortPriority).ToList();
            foreach (var ucRv in ucRvs)
                ucRv.VisibleChecked = false;

            var saved = ExtraMarketInfo.VratiInfo(mcat.MarketId).GetSelectedRunners(view);
            bool any = false;
            if (saved != null)
            {
                foreach (var runId in saved.Where(it => it != null).OrderBy(it => it.CheckedTime))
                {
                    var ucRv = ucRvs.FirstOrDefault(it => it.RunChkId.Equals(runId));
                    if (ucRv != null)
                    {
                        ucRv.VisibleChecked = true;
                        any = true;
                    }
                }
            }
            if (!any)
                ucRvs.ForEach(it => it.VisibleChecked = true);
        }

        public static CheckedRunnerId[] GetCheckedRunners()
        {
            return CheckedRunnerId.SortCheckeds(Pnl).ToArray();
        }

        /// <summary>
        /// Marks the runners the book shows as removed.
        /// </summary>
        public static void NewMarketBook(MarketBook mb)
        {
            if (mb?.Runners == null) return;
            foreach (var ucRv in Pnl.Controls.OfType<UcRunnerVisible>())
            {
                Runner r = mb.Runners.FirstOrDefault(it => it.RunId.Equals(ucRv.RunChkId));
                if (r != null && ucRv.MarketId == mb.MarketId)
                    ucRv.Removed = r.Status == RunnerStatus.REMOVED || r.Status == RunnerStatus.REMOVED_VACANT;
            }
        }
    }
}
