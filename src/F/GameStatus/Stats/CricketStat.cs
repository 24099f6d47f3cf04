/*
 * Fills the shared three-column table for a cricket game: a names row, then one row per innings.
 * Home text goes on the left, a caption in the middle and away text on the right. Each row goes
 * through SportStat.OneRow, which adds the row's labels only once and removes them when the value
 * is gone. The bool flags keep that state between updates, so this instance must be reused for
 * every update of the same game type.
 */
using NortaTor.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.F.GameStatus.Stats
{
    public class CricketStat : SportStat
    {
        /// <summary>
        /// Labels live as long as this instance, so later updates only change their text.
        /// </summary>
        private readonly Label lblNameHome = new Lbl { Font = Fonts.FntArialL };
        private readonly Label lblNameVs = new Lbl { Text = "vs" };
        private readonly Label lblNameAway = new Lbl { Font = Fonts.FntArialL };
        private readonly Label lblResult1Home = new Lbl();
        private readonly Label lblResult1Vs = new Lbl { Text = "inn 1" };
        private readonly Label lblResult1Away = new Lbl();
        private readonly Label lblResult2Home = new Lbl();
        private readonly Label lblResult2Vs = new Lbl { Text = "inn 2" };
        private readonly Label lblResult2Away = new Lbl();
        private readonly Label lblResult3Home = new Lbl();
        private readonly Label lblResult3Vs = new Lbl { Text = "inn 3" };
        private readonly Label lblResult3Away = new Lbl();
        private readonly Label lblResult4Home = new Lbl();
        private readonly Label lblResult4Vs = new Lbl { Text = "inn 4" };
        private readonly Label lblResult4Away = new Lbl();
        private readonly Label lblBowlerHome = new Lbl();
        private readonly Label lblBowlerVs = new Lbl { Text = "-" };
        private readonly Label lblBowlerAway = new Lbl();
        private readonly Label lblBatsmanHome = new Lbl();
        private readonly Label lblBatsman4Vs = new Lbl { Text = ":" };
        private readonly Label lblBatsmanAway = new Lbl();
        /// <summary>
        /// Each flag is true while its row's labels are in the table, so OneRow knows whether to
        /// add or remove them.
        /// </summary>
        private bool isName, isResult1, isResult2, isResult3, isResult4, isBowler, isBatsman;

        public override int NewData(F.GameStatus.Classes.Game game, TableLayoutPanel tlp)
        {
            // Layout is suspended while labels are added or removed, so the table is laid out once
            // per update.
            tlp.SuspendLayout();
            try
            {
                SetHomeAway(game);
                int rowCnt = 0;
                // rowCnt advances only for rows that are shown. It gives the cell index for labels
                // that are being added.
                OneRow(tlp, ref rowCnt, ref isName, Home.Name, Away.Name, lblNameHome, lblNameVs, lblNameAway);
                OneRow(tlp, ref rowCnt, ref isResult1, Home.Inning1StrAll, Away.Inning1StrAll, lblResult1Home, lblResult1Vs, lblResult1Away);
                OneRow(tlp, ref rowCnt, ref isResult2, Home.Inning2StrAll, Away.Inning2StrAll, lblResult2Home, lblResult2Vs, lblResult2Away);
                OneRow(tlp, ref rowCnt, ref isResult3, Home.Inning3StrAll, Away.Inning3StrAll, lblResult3Home, lblResult3Vs, lblResult3Away);
                OneRow(tlp, ref rowCnt, ref isResult4, Home.Inning4StrAll, Away.Inning4StrAll, lblResult4Home, lblResult4Vs, lblResult4Away);
                tlp.Height = CalcTlpHeight(tlp);
            }
            catch (Exception ex)
            {
                // Any exception is logged and skipped. ResumeLayout still runs because it comes
                // after the catch.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            tlp.ResumeLayout();
            // If the update failed before the height was set, the earlier height is returned.
            // FrmGameStats adds its frame sizes to this value.
            return tlp.Height;
        }
    }
}
