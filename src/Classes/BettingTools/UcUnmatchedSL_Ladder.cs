/*
 * Compact stop-loss row for a ladder's unmatched panel. Setting StopLoss repaints the row, and
 * cancelling deletes that stop-loss.
 */
namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// Compact stop-loss row inside a ladder.
    /// </summary>
    public class UcUnmatchedSL_Ladder : UcUnmatchedToolRow, I_UcUnmatchedSL
    {
        private StopLoss stopLoss;

        public UcUnmatchedSL_Ladder() : base(true)
        {
        }

        public StopLoss StopLoss
        {
            get { return stopLoss; }
            set
            {
                stopLoss = value;
                // No runner name is passed, since a compact row hides that label.
                Display(value.Side, "", UcUnmatchedSL.Opis(value));
            }
        }

        protected override void Cancel()
        {
            StopLoss.ObrisiStopLoss(stopLoss);
        }
    }
}
