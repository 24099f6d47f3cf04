using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.Data;
using NortaTor.Forms.FloatForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// One runner's ladder in its own borderless window. The ladder is the window's only child,
    /// so its own pin, close and drag buttons act on the window; the floating windows' own top
    /// panel is not shown.
    /// </summary>
    public class FrmLadderRunnerFloating : BaseFrmFloating, IFrmRunnerFloat
    {
        static FrmLadderRunnerFloating()
        {
            // One subscription for all windows: every book of a batch goes to the floating ladders
            // of its market.
            BfDataSupplier.NewMarketBook += BfDataSupplier_NewMarketBook;
        }

        private static void BfDataSupplier_NewMarketBook(int idx)
        {
            try
            {
                if (LadderRunnerFloatForms.Count == 0)
                    return;
                var marketBooks = BfDataSupplier.MarketBooks[idx].MarketBooks;
                if (marketBooks == null)
                    return;
                foreach (MarketBook mb in marketBooks)
                    LadderRunnerFloatForms.NoviPodaci(mb);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public FrmLadderRunnerFloating(string marketId, RunnerId runId, StakeLiability stakeLiab, bool vertical)
        {
            MarketId = marketId;
            RunId = runId;
            StakeLiab = stakeLiab;
            IsVertical = vertical;

            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            PnlTopVisible = false;
            Padding = new Padding(0);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Cursor.Position.X - 20, Cursor.Position.Y - 10);
            Icon = Properties.Resources.logo1;

            MarketCatalogue mcat = MarketCats.GetMarketCat(marketId);
            LadderCtrl = vertical ? new UcLadderVertCtrl() : (UcLadderCtrl)new UcLadderHorizCtrl();
            LadderCtrl.MarketName = MarketCats.GetEventName(mcat);
            LadderCtrl.MarketCat = mcat;
            LadderCtrl.RunnerName = MarketCats.GetRunnerName(marketId, runId);
            Text = LadderCtrl.RunnerName;
            // The ladder's room grows by its window header (PovisiPnlTop) when it loads.
            ClientSize = vertical
                ? new Size(LadderCtrl.Width, Math.Min(720, Screen.PrimaryScreen.WorkingArea.Height - 40))
                : new Size(Math.Min(1000, Screen.PrimaryScreen.WorkingArea.Width - 40), LadderCtrl.Height + 30 + UcLadderCtrl.PnlTopHeight);
            LadderCtrl.Dock = DockStyle.Fill;
            Controls.Add(LadderCtrl);
            LadderCtrl.HideBtnFloat();
            LadderCtrl.UcStakeLiability.Value = stakeLiab;
            ResumeLayout();

            Load += (s, e) => LadderRunnerFloatForms.Add(this);
            FormClosed += (s, e) => LadderRunnerFloatForms.Remove(this);
        }

        public string MarketId { get; }
        public RunnerId RunId { get; }
        public bool IsVertical { get; }
        public StakeLiability StakeLiab { get; }
        public UcLadderCtrl LadderCtrl { get; }

        public void NoviPodaci(Runner runner, MarketBook mb)
        {
            LadderCtrl.NoviPodaci(runner, mb);
        }

        public override void AdjustForm()
        {
            LadderCtrl.AdjustControl(Utils.SmallCtrls);
            // A vertical ladder has a fixed width, and the window follows it.
            if (IsVertical)
                ClientSize = new Size(LadderCtrl.Width, ClientSize.Height);
        }

        public void DisplayBets(List<Bet> bets)
        {
            LadderCtrl.DisplayUnmatchedBets(bets?.OfType<UnmatchedBet>().ToList());
            LadderCtrl.DisplayMatchedBets(bets?.OfType<MatchedBet>().ToList());
        }
    }
}
