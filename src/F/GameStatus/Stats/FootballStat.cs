/*
 * Fills the shared table for a football game: team names, elapsed time on its own in the middle
 * column, current and half-time score, yellow and red cards, and total, first-half and second-half
 * corners. Every two-sided row goes through SportStat.OneRow. A row is shown only while the home
 * team's value is non-empty. The per-row flags on this instance track which rows' labels are now
 * in the table.
 */
using NortaTor.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.F.GameStatus.Stats
{
    public class FootballStat : SportStat
    {
        private readonly Label lblNameHome = new Lbl { Font = Fonts.FntArialL };
        private readonly Label lblNameVs = new Lbl { Text = "vs" };
        private readonly Label lblNameAway = new Lbl { Font = Fonts.FntArialL };
        /// <summary>
        /// The time label sits only in the centre column of its row. It has no home or away
        /// partner.
        /// </summary>
        private readonly Label lblTime = new Lbl { ForeColor = Color.ForestGreen };
        private readonly Label lblScoreHome = new Lbl();
        private readonly Label lblScoreVs = new Lbl { Text = "current result" };
        private readonly Label lblScoreAway = new Lbl();
        private readonly Label lblHTScoreHome = new Lbl();
        private readonly Label lblHTScoreVs = new Lbl { Text = "half time result" };
        private readonly Label lblHTScoreAway = new Lbl();
        private readonly Label lblYCardsHome = new Lbl();
        private readonly Label lblYCardsVs = new Lbl { Text = "yellow cards" };
        private readonly Label lblYCardsAway = new Lbl();
        private readonly Label lblRCardsHome = new Lbl();
        private readonly Label lblRCardsVs = new Lbl { Text = "red cards" };
        private readonly Label lblRCardsAway = new Lbl();
        private readonly Label lblCornersHome = new Lbl();
        private readonly Label lblCornersVs = new Lbl { Text = "total corners" };
        private readonly Label lblCornersAway = new Lbl();
        private readonly Label lblCorners1Home = new Lbl();
        private readonly Label lblCorners1Vs = new Lbl { Text = "first half corners" };
        private readonly Label lblCorners1Away = new Lbl();
        private readonly Label lblCorners2Home = new Lbl();
        private readonly Label lblCorners2Vs = new Lbl { Text = "second half corners" };
        private readonly Label lblCorners2Away = new Lbl();
        private bool isName, isTime, isScore, isHTScore;
        private bool isYCards, isRCards;
        private bool isCorners, isCorners1, isCorners2;

        public override int NewData(F.GameStatus.Classes.Game game, TableLayoutPanel tlp)
        {
            tlp.SuspendLayout();
            try
            {
                SetHomeAway(game);
                int rowCnt = 0;

                OneRow(tlp, ref rowCnt, ref isName, Home.Name, Away.Name, lblNameHome, lblNameVs, lblNameAway);

                // Once added, the time label is never removed. The time row is counted on every
                // update, whatever the value.
                if (!isTime)
                {
                    tlp.Controls.Add(lblTime, 1, rowCnt);
                    isTime = true;
                }
                rowCnt++;
                // For example, an ElapsedRegularTime of 67 shows as "67'".
                lblTime.Text = game.ElapsedRegularTime + "'";

                OneRow(tlp, ref rowCnt, ref isScore, Home.Score, Away.Score, lblScoreHome, lblScoreVs, lblScoreAway);
                OneRow(tlp, ref rowCnt, ref isHTScore, Home.HalfTimeScore, Away.HalfTimeScore, lblHTScoreHome, lblHTScoreVs, lblHTScoreAway);
                // Card and corner counts are read from each Team's inherited fields, not from the
                // match-level fields on Score.
                OneRow(tlp, ref rowCnt, ref isYCards, Home.NumberOfYellowCards, Away.NumberOfYellowCards, lblYCardsHome, lblYCardsVs, lblYCardsAway);
                OneRow(tlp, ref rowCnt, ref isRCards, Home.NumberOfRedCards, Away.NumberOfRedCards, lblRCardsHome, lblRCardsVs, lblRCardsAway);

                OneRow(tlp, ref rowCnt, ref isCorners, Home.NumberOfCorners, Away.NumberOfCorners, lblCornersHome, lblCornersVs, lblCornersAway);
                OneRow(tlp, ref rowCnt, ref isCorners1, Home.NumberOfCornersFirstHalf, Away.NumberOfCornersFirstHalf, lblCorners1Home, lblCorners1Vs, lblCorners1Away);
                OneRow(tlp, ref rowCnt, ref isCorners2, Home.NumberOfCornersSecondHalf, Away.NumberOfCornersSecondHalf, lblCorners2Home, lblCorners2Vs, lblCorners2Away);
                // The table height is recomputed after every update, because rows may have been
                // added or removed.
                tlp.Height = CalcTlpHeight(tlp);
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so one bad update leaves the window open
                // and layout is still resumed.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            tlp.ResumeLayout();
            return tlp.Height;
        }
    }
}
