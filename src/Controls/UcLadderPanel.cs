using NortaTor.Classes;
using NortaTor.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Container of the shown market's ladders. Its children are only UcLadderCtrl: vertical
    /// ladders dock left side by side, horizontal ones dock top one under another.
    /// </summary>
    public class UcLadderPanel : Panel
    {
        public UcLadderPanel()
        {
            Dock = DockStyle.Fill;
            AutoScroll = true;
            Name = "PnlLadder";
        }

        /// <summary>
        /// Puts the panel in front on the selected market tab and drops the ladders it holds: the
        /// runners ticked next build the ladders of the view anew. (A ladder takes its runner from its
        /// first book, so one left from a view shown for less than a refresh has none, and no untick
        /// would find it.)
        /// </summary>
        public void Prikazi(PrikazMarketa prikaz)
        {
            FrmMain frm = FrmMain.Instance;

            SuspendLayout();
            for (int i = Controls.Count - 1; i >= 0; i--)
                Controls[i].Dispose();
            ResumeLayout();

            TabPage tab = frm.tcMarkets.SelectedTab;
            if (tab != null && Parent != tab)
                tab.Controls.Add(this);
            BringToFront();
        }

        /// <summary>
        /// Splits the market's bets into unmatched and matched and gives both lists to every
        /// ladder; each ladder keeps its own runner's bets. Null clears them.
        /// </summary>
        public void DisplayBets(List<Bet> bets)
        {
            List<UnmatchedBet> uBets = bets?.OfType<UnmatchedBet>().ToList();
            List<MatchedBet> mBets = bets?.OfType<MatchedBet>().ToList();
            foreach (UcLadderCtrl ladder in Controls.OfType<UcLadderCtrl>().ToList())
            {
                ladder.DisplayUnmatchedBets(uBets);
                ladder.DisplayMatchedBets(mBets);
            }
        }
    }
}
