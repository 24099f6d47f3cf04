/*
 * Gathers team names from two sources and pairs the ones that look alike. The user picks or types
 * a folder and loads its .txt files into a list. Processing the selected file pulls every
 * home-team name out of its HTML and appends it to the Radar box. Matching then compares every
 * BetFair line with every Radar line and collects the pairs that Levenshtein.Similar accepts into
 * the shared teams list, which the matched list box displays. Each button shows any exception's
 * message in a box instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ks = NortaTor.Classes;

namespace NortaTor.F.Radar
{
    public partial class FrmRadar : Form
    {
        public FrmRadar()
        {
            InitializeComponent();
        }

        private void FrmRadar_Load(object sender, EventArgs e)
        {

        }

        private void BtnFolderBrowse_Click(object sender, EventArgs e)
        {
            if (fbdTeamNames.ShowDialog() == DialogResult.OK)
                txtFolderTeamNames.Text = fbdTeamNames.SelectedPath;
        }

        /// <summary>
        /// Items are appended without clearing first, so loading the same folder twice lists each
        /// file twice until Clear List is pressed.
        /// </summary>
        private void BtnLoadFiles_Click(object sender, EventArgs e)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(txtFolderTeamNames.Text);
                foreach (var fi in di.GetFiles("*.txt"))
                {
                    lstTeamNameFiles.Items.Add(fi);
                }
            }
            catch (Exception ex)
            {
                Ks.Utils.ShowMbox(ex.Message, "Error");
            }
        }

        private void BtnClearTeamNameFiles_Click(object sender, EventArgs e)
        {
            lstTeamNameFiles.Items.Clear();
        }

        private void BtnProcessSelectedFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // With no file selected, SelectedItem is null and the ToString call throws; the
                // catch below reports it.
                var sr = new StreamReader(Path.Combine(txtFolderTeamNames.Text, lstTeamNameFiles.SelectedItem.ToString()));
                var data = sr.ReadToEnd();
                sr.Close();

                int startIndex = 0;
                // Example: for `<td class="homeTeam">Arsenal</td>`, the scan finds the class text,
                // skips to the next '>' and takes "Arsenal" up to the next '<'. The search then
                // resumes after the '>', so each occurrence is read once.
                while (true)
                {
                    startIndex = data.IndexOf(@"class=""homeTeam""", startIndex);
                    if (startIndex == -1) break;
                    var closeIndex = data.IndexOf('>', startIndex);
                    if (closeIndex == -1) break;
                    startIndex = closeIndex + 1;
                    // If no '<' follows, endIndex is -1 and Substring throws, which stops the scan
                    // through the catch.
                    var endIndex = data.IndexOf('<', startIndex);
                    var team = data.Substring(startIndex, endIndex - startIndex);
                    txtRadarTeamNames.Text += team + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Ks.Utils.ShowMbox(ex.Message, "Error");
            }
        }


        /// <summary>
        /// Shared between matching runs and never cleared, so every click adds its pairs on top of
        /// the earlier ones.
        /// </summary>
        private readonly List<Team> teams = new List<Team>();

        private void BtnMatchTeamNames_Click(object sender, EventArgs e)
        {
            try
            {
                var bfTeams = txtBetFairTeamNames.Lines;
                var rTeams = txtRadarTeamNames.Lines;
                foreach (var bfTeam in bfTeams)
                {
                    foreach (var rTeam in rTeams)
                    {
                        NortaTor.F.GameStatus.Levenshtein.SignificantStrings(bfTeam);
                        NortaTor.F.GameStatus.Levenshtein.SignificantStrings(rTeam);

                        if (NortaTor.F.GameStatus.Levenshtein.Similar(bfTeam,rTeam))
                        {
                            teams.Add(new Team(bfTeam, rTeam));
                        }
                    }
                }

                // The list is cleared first because assigning the same list object again would not
                // make the list box redraw its items.
                lstTeamsMatched.DataSource = null;
                lstTeamsMatched.DataSource = teams;
            }
            catch (Exception ex)
            {
                Ks.Utils.ShowMbox(ex.Message, "Error");
            }   
        }
    }

    public class Team
    {
        public Team(string bfName, string rName)
        {
            BetFairName = bfName;
            RadarName = rName;
        }
        public string BetFairName { get; set; }
        public string RadarName { get; set; }

        public override string ToString()
        {
            return $"BF:{BetFairName} <-> R:{RadarName}";
        }

        /// <summary>
        /// Two teams count as equal when their BetFair names match, whatever their Radar names are;
        /// GetHashCode hashes the same field so hashing agrees with equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            Team otherTeam = obj as Team;

            if (otherTeam == null)
                return false;

            return this.BetFairName == otherTeam.BetFairName;
        }

        public override int GetHashCode()
        {
            return this.BetFairName.GetHashCode();
        }
    }
}
