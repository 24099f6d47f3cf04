/*
 * Base for the per-sport tables. It holds the home and away Team taken from the game's score and
 * offers two helpers. OneRow shows, updates or removes one three-label row. CalcTlpHeight sums the
 * row heights. Each derived NewData calls SetHomeAway first, then builds its rows in display order
 * with one shared row counter.
 */
using NortaTor.Classes;
using NortaTor.Controls;
using NortaTor.F.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.F.GameStatus.Stats
{
    public abstract class SportStat
    {
        public abstract int NewData(F.GameStatus.Classes.Game game,
                                    TableLayoutPanel tlp);
        protected void SetHomeAway(Classes.Game game)
        {
            // game.Score must be non-null. Otherwise this throws inside the derived NewData, where
            // the exception is logged.
            Home = game.Score.Home;
            Away = game.Score.Away;
        }
        protected Classes.Team Home { get; private set; }

        protected Classes.Team Away { get; private set; }

        protected int CalcTlpHeight(TableLayoutPanel tlp)
        {
            // Each row is counted once, using the height of the first label found in it. Example:
            // rows with labels 20, 20 and 25 high give 65 + 10 = 75.
            Dictionary<int, int> dictRH = new Dictionary<int, int>();
            foreach (Label lbl in tlp.Controls.OfType<Label>())
            {
                if (!dictRH.ContainsKey(tlp.GetRow(lbl)))
                    dictRH.Add(tlp.GetRow(lbl), lbl.Height);
            }
            return dictRH.Values.Sum() + 10;
        }

        protected void OneRow(TableLayoutPanel tlp,
                              ref int rowCnt,
                              ref bool isProp,
                              string homeProp,
                              string awayProp,
                              Label lblHome,
                              Label lblVs,
                              Label lblAway)
        {
            // A row is shown only when the home value is non-empty and the two sides are not both
            // "Yet to bat". A value on the away side alone does not show the row.
            if (!string.IsNullOrEmpty(homeProp) && (homeProp != Classes.Team.StrYetToBat || awayProp != Classes.Team.StrYetToBat))
            {
                // Labels are placed at rowCnt only on first show. Later calls just advance rowCnt
                // and update the text.
                if (!isProp)
                {
                    tlp.Controls.Add(lblHome, 0, rowCnt);
                    tlp.Controls.Add(lblVs, 1, rowCnt);
                    tlp.Controls.Add(lblAway, 2, rowCnt);
                    isProp = true;
                }
                rowCnt++;
                lblHome.Text = homeProp;
                lblAway.Text = awayProp;
            }
            else if (isProp)
            {
                // Removing the labels takes them out of the table. The labels stay in their fields
                // for reuse if the value returns.
                tlp.Controls.Remove(lblHome);
                tlp.Controls.Remove(lblVs);
                tlp.Controls.Remove(lblAway);
                isProp = false;
            }
        }
    }
}
