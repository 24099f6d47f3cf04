using NortaTor.Controls;
using NortaTor.F.Data;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// Stop-loss row in the unmatched panel: side, size ("H" for a hedge) and trigger price.
    /// </summary>
    public class UcUnmatchedSL : UcUnmatchedToolRow, I_UcUnmatchedSL
    {
        private StopLoss stopLoss;

        public UcUnmatchedSL() : base(false)
        {
        }

        public StopLoss StopLoss
        {
            get { return stopLoss; }
            set
            {
                stopLoss = value;
                Display(value.Side, MarketCats.GetRunnerName(value.MarketId, value.RunId), Opis(value));
            }
        }

        internal static string Opis(StopLoss sl)
        {
            string types = sl.Types.ToString();
            return $"SL{(types.Length > 0 ? " " + types : "")} {sl.Side} {sl.SizeToString()} @ {Kvota.ToString(sl.Price)}";
        }

        protected override void Cancel()
        {
            StopLoss.ObrisiStopLoss(stopLoss);
        }

        /// <summary>
        /// One row per stop-loss of the market in pnl; for the ladder panel the rows go into each
        /// ladder's unmatched panel, each ladder getting its own runner's stop-losses.
        /// </summary>
        public static void DodajKontrole(Control pnl, string marketId)
        {
            var sls = StopLoss.StopLossesForMarket(marketId);
            if (pnl is UcLadderPanel)
            {
                foreach (UcLadderCtrl ladder in pnl.Controls.OfType<UcLadderCtrl>())
                {
                    if (ladder.PnlUnmatched == null)
                        continue;
                    Uskladi<UcUnmatchedSL_Ladder, StopLoss>(ladder.PnlUnmatched,
                        sls.Where(it => ladder.MarketId == marketId && it.RunId.Equals(ladder.RunId)),
                        row => row.StopLoss, (row, sl) => row.StopLoss = sl, sl => new UcUnmatchedSL_Ladder { StopLoss = sl });
                }
                return;
            }
            Uskladi<UcUnmatchedSL, StopLoss>(pnl, sls, row => row.StopLoss, (row, sl) => row.StopLoss = sl,
                sl => new UcUnmatchedSL { StopLoss = sl });
        }
    }
}
