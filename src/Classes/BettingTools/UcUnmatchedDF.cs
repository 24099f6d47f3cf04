using NortaTor.Controls;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// Drip-feed row: side, stake still to place of the total, and the slice size. Full in the
    /// unmatched panel, compact inside a ladder.
    /// </summary>
    public class UcUnmatchedDF : UcUnmatchedToolRow, I_UcUnmatchedDF
    {
        public UcUnmatchedDF(DripFeed df, bool compact = false) : base(compact)
        {
            DisplayData(df);
        }

        public DripFeed DripFeed { get; private set; }

        public void DisplayData(DripFeed df)
        {
            DripFeed = df;
            DataUcDripFeed d = df.DfData;
            Display(d.Side, df.RunnerName(),
                $"DF {d.Side} {System.Math.Max(df.PreostaliStake, 0).ToString2OC()} / {d.StakeTotal.ToString2OC()}, {d.StakeDrip.ToString2OC()} each");
        }

        protected override void Cancel()
        {
            DripFeed.Deaktiviraj();
        }

        /// <summary>
        /// One row per drip feed of the market in pnl; for the ladder panel the rows go into each
        /// ladder's unmatched panel, each ladder getting its own runner's drip feeds.
        /// </summary>
        public static void DodajKontrole(Control pnl, string marketId)
        {
            var dfs = DripFeed.DripFeedsForMarket(marketId);
            if (pnl is UcLadderPanel)
            {
                foreach (UcLadderCtrl ladder in pnl.Controls.OfType<UcLadderCtrl>())
                {
                    if (ladder.PnlUnmatched == null)
                        continue;
                    Uskladi<UcUnmatchedDF, DripFeed>(ladder.PnlUnmatched,
                        dfs.Where(it => ladder.MarketId == marketId && it.RunId.Equals(ladder.RunId)),
                        row => row.DripFeed, (row, df) => row.DisplayData(df), df => new UcUnmatchedDF(df, true));
                }
                return;
            }
            Uskladi<UcUnmatchedDF, DripFeed>(pnl, dfs, row => row.DripFeed, (row, df) => row.DisplayData(df),
                df => new UcUnmatchedDF(df));
        }
    }
}
