/*
 * Fills the shared table for a tennis match: names, an optional seed row, a spacer row, then sets,
 * aces, double faults and service breaks. The feed can leave names empty, so SetGetNames fills
 * Home and Away names from per-event saved values before any row is built. Lbl, the label type
 * used by all three sport views, is also defined here.
 */
using NortaTor.Classes;
using NortaTor.F.Data;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.F.GameStatus.Stats
{
    public class TennisStat : SportStat
    {
        private readonly Label lblNameHome = new Lbl { Font = Fonts.FntArialL };
        private readonly Label lblNameVs = new Lbl { Text = "vs" };
        private readonly Label lblNameAway = new Lbl { Font = Fonts.FntArialL };
        /// <summary>
        /// The seed row has no middle caption. Seeds appear under each name in the outer columns.
        /// </summary>
        private readonly Label lblSeedHome = new Lbl();
        private readonly Label lblSeedAway = new Lbl();
        /// <summary>
        /// Blank spacer in column 0. It is added once and never removed, so a gap always follows
        /// the names and seeds.
        /// </summary>
        private readonly Label lblEmpty = new Lbl();
        private readonly Label lblSetsHome = new Lbl();
        private readonly Label lblSetsVs = new Lbl { Text = "sets" };
        private readonly Label lblSetsAway = new Lbl();
        private readonly Label lblAcesHome = new Lbl();
        private readonly Label lblAcesVs = new Lbl { Text = "aces" };
        private readonly Label lblAcesAway = new Lbl();
        private readonly Label lblDblFaultsHome = new Lbl();
        private readonly Label lblDblFaultsVs = new Lbl { Text = "double faults" };
        private readonly Label lblDblFaultsAway = new Lbl();
        private readonly Label lblBreaksHome = new Lbl();
        private readonly Label lblBreaksVs = new Lbl { Text = "service breaks" };
        private readonly Label lblBreaksAway = new Lbl();
        private string homeNameSaved;
        private string awayNameSaved;
        private string savedEventId;
        private bool isName, isSeed, isEmpty;
        private bool isSets, isAces, isDblFaults, isBreaks;

        public override int NewData(Classes.Game game, TableLayoutPanel tlp)
        {
            tlp.SuspendLayout();
            try
            {
                SetHomeAway(game);
                int rowCnt = 0;

                // Must run after SetHomeAway, because it writes names onto the Team objects that
                // SetHomeAway just picked up.
                SetGetNames(game.EventId);

                OneRow(tlp, ref rowCnt, ref isName, Home.Name, Away.Name, lblNameHome, lblNameVs, lblNameAway);

                // The seed row is shown when either side has a seed. For example, home seed "3"
                // with no away seed shows "(3)" and an empty label.
                if (!string.IsNullOrEmpty(Home.PlayerSeed) || !string.IsNullOrEmpty(Away.PlayerSeed))
                {
                    if (!isSeed)
                    {
                        tlp.Controls.Add(lblSeedHome, 0, rowCnt);
                        tlp.Controls.Add(lblSeedAway, 2, rowCnt);
                        isSeed = true;
                    }
                    rowCnt++;
                    lblSeedHome.Text = !string.IsNullOrEmpty(Home.PlayerSeed) ?
                                       string.Format("({0})", Home.PlayerSeed) : "";
                    lblSeedAway.Text = !string.IsNullOrEmpty(Away.PlayerSeed) ?
                                       string.Format("({0})", Away.PlayerSeed) : "";
                }
                if (!isEmpty)
                {
                    tlp.Controls.Add(lblEmpty, 0, rowCnt);
                    isEmpty = true;
                }
                rowCnt++;

                // Keyed on the home Sets value alone. The away value is shown as given, even if it
                // is empty.
                if (!string.IsNullOrEmpty(Home.Sets))
                {
                    if (!isSets)
                    {
                        tlp.Controls.Add(lblSetsHome, 0, rowCnt);
                        tlp.Controls.Add(lblSetsVs, 1, rowCnt);
                        tlp.Controls.Add(lblSetsAway, 2, rowCnt);
                        isSets = true;
                    }
                    rowCnt++;
                    lblSetsHome.Text = Home.Sets;
                    lblSetsAway.Text = Away.Sets;
                }
                OneRow(tlp, ref rowCnt, ref isAces, Home.Aces, Away.Aces, lblAcesHome, lblAcesVs, lblAcesAway);
                OneRow(tlp, ref rowCnt, ref isDblFaults, Home.DoubleFaults, Away.DoubleFaults, lblDblFaultsHome, lblDblFaultsVs, lblDblFaultsAway);
                OneRow(tlp, ref rowCnt, ref isBreaks, Home.ServiceBreaks, Away.ServiceBreaks, lblBreaksHome, lblBreaksVs, lblBreaksAway);
                tlp.Height = CalcTlpHeight(tlp);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            tlp.ResumeLayout();
            return tlp.Height;
        }

        /// <summary>
        /// The first non-empty feed names are saved and kept for that event. When the feed has no
        /// home name, both names come from the saved pair, which is looked up once from the
        /// market's runners if still empty.
        /// </summary>
        private void SetGetNames(string eventId)
        {
            // A new event id drops the saved names, so another match's names are never reused.
            if (eventId != savedEventId)
            {
                homeNameSaved = null;
                awayNameSaved = null;
                savedEventId = eventId;
            }
            if (!string.IsNullOrEmpty(Home.Name))
            {
                if (string.IsNullOrEmpty(homeNameSaved))
                {
                    homeNameSaved = Home.Name;
                    awayNameSaved = Away.Name;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(homeNameSaved))
                {
                    // The first two runners of the event's market are taken as home and away, in
                    // that order.
                    NortaTor.Classes.TO.MarketCatalogue mCat = MarketCats.GetEventsMarketCat(eventId);
                    // With fewer than two runners, the saved names stay null. The names written
                    // below are then null, and OneRow hides the name row.
                    if (mCat != null && mCat.Runners != null && mCat.Runners.Count >= 2)
                    {
                        homeNameSaved = mCat.Runners[0].RunnerName;
                        awayNameSaved = mCat.Runners[1].RunnerName;
                    }
                }
                // Writes into the Team objects of the game passed in, so other readers of that
                // game see the filled names too.
                Home.Name = homeNameSaved;
                Away.Name = awayNameSaved;
            }
        }
    }

    /// <summary>
    /// Label used for every cell of the sport tables.
    /// </summary>
    class Lbl : Label
    {
        public Lbl()
        {
            this.Dock = DockStyle.Fill;
            TextAlign = ContentAlignment.MiddleCenter;
            this.Font = Fonts.FntArialM;
            // No margin, so CalcTlpHeight's sum of label heights matches the real row heights.
            this.Margin = new Padding(0);
        }
    }
}
