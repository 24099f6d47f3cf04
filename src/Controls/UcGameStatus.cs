/*
 * Shows the live status strip for the selected market: the score, elapsed time, football half-time
 * graphics and a sport-specific sub-result line, or a race progress bar for sports it does not
 * handle. A one-second timer drives polling. Tim_Tick counts ticks and calls GetResultsAsync,
 * which downloads and deserializes the event timeline into game and then hands it to
 * DisplayResults and the GotGameData listeners. Each display step first checks that game belongs
 * to the current MCat event, so data left from a previous market is never painted. Polling starts
 * and stops through the main form's in-play event and through Start(mcat).
 */
using NortaTor.Classes.TO;
using NortaTor.F.GameStatus;
using NortaTor.F.GameStatus.Stats;
using NortaTor.Forms;
using static NortaTor.Classes.Utils;
using NortaTor.Classes.Json;
using NortaTor.F.GameStatus.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    public class UcGameStatus : UserControl
    {
        #region Private fields

        /// <summary>
        /// One client shared by every poll; GetResultsAsync awaits each download before the next
        /// tick can start another from the same counter cycle.
        /// </summary>
        readonly WebClient webClient = new WebClient();

        /// <summary>
        /// Index of the graph icon whose tooltip is showing, or -1 for none, so the tooltip is only
        /// re-shown when the pointer reaches a different icon.
        /// </summary>
        int idxRect = -1;

        /// <summary>
        /// A fetch happens when CntTimTick exceeds MaxTimTick. With the one-second interval and
        /// MaxTimTick 10, that is every 11 ticks; after repeated empty replies MaxTimTick becomes
        /// 60, about one fetch a minute.
        /// </summary>
        int CntTimTick;
        int MaxTimTick;
        /// <summary>
        /// Count of consecutive empty or "{}" replies; reset on any real data.
        /// </summary>
        int cntSeqNoData;

        Game game;

        bool useTestData;

        /// <summary>
        /// True while the pointer is over a tennis score, so DisplayResults does not overwrite the
        /// game sequence shown there.
        /// </summary>
        bool isMouseOnResult = false;
        #endregion

        #region Ctor
        public static Color BgColor => SystemColors.ControlDark;
        public UcGameStatus()
        {
            InitializeComponent();

            // Replaces the designer's fixed 260-pixel middle column so the score block lines up
            // with the market status width.
            tlp.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, UcMarketStatus.PrefWidth);

            tlpResult.BackColor = Utils.BackgroundColorDark;

            FrmMain.Instance.InPlayChanged += FrmMain_InPlayVisibleChanged;

            ttGameStats.SetToolTip(btnGameStats, "Show Game Stats");

            // Overrides the ForestGreen colour set in InitializeComponent.
            lblTime.ForeColor = Color.FromArgb(43, 204, 32);
        }

        void FrmMain_InPlayVisibleChanged(object sender, bool inPlay)
        {
            if (inPlay)
                Start();
            else
                Stop();
        }


        void Start()
        {
            GraphIcons.ClearGraphIcons(0);

            cntSeqNoData = 0;

            // Setting both to 10 makes the next Tim_Tick raise the count to 11, which passes the
            // check, so data is fetched at once instead of after 11 seconds.
            CntTimTick = MaxTimTick = 10; // immediately get results

            Tim_Tick(this, EventArgs.Empty);

            tim.Start();
        }

        MarketCatalogue MCat { get; set;  }

        public void Start(MarketCatalogue mcat)
        {
            MCat = mcat;

            // The stats button is offered only for football, tennis and cricket, a smaller set
            // than the sports that get the score strip below.
            btnGameStats.Visible = EventType.OneOf(mcat.EventType.Id, new string[] { EventType.Football, EventType.Tennis, EventType.Cricket });

            if (EventType.OneOf(mcat.EventType.Id, new string[] { EventType.Football, EventType.Tennis, EventType.Basketball, EventType.Cricket, EventType.Hockey }))
            {
                tlp.BringToFront();

                // When not in play, polling waits for the main form's InPlayChanged event to call
                // Start().
                if (FrmMain.Instance.IsInPlay)
                    Start();
            }

            else
            {
                // tlp and ucRaceProgressBar both fill the control; bringing one to the front picks
                // which one is visible.
                ucRaceProgressBar.BringToFront();

                ucRaceProgressBar.GetRaceData(mcat.Event.Name, mcat.MarketName);
            }
        }

        public void Stop()
        {
            tim.Stop();

            lblResult.Text = lblTime.Text = "";

            ucRaceProgressBar.BringToFront();

            // An empty sub-result tells listeners to clear their text.
            GotSubResult?.Invoke(this, "");
        }

        void UcGameStatus_SizeChanged(object sender, EventArgs e)
        {
            ucRaceProgressBar.RefreshProgressBar();

            DisplayResults();
        }

        async void Tim_Tick(object sender, EventArgs e)
        {
            CntTimTick++;

            if(CntTimTick <= MaxTimTick)
                return;

            CntTimTick = 0;

            await GetResultsAsync();
        }

        public bool UseTestData 
        {
            get { return useTestData; }
            // Turning test data on starts the timer even when the event is not in play.
            set { useTestData = value;

                if (value)
                    tim.Start();

            } 
        }

        /// <summary>
        /// Reads a fixed local JSON file; any failure returns "{}", which GetResultsAsync treats as
        /// an empty reply.
        /// </summary>
        string LoadTestData()
        {
            try
            {
                StreamReader rd = new StreamReader(@"c:\Users\user\Downloads\NortaTor\_rezultati\podaci\cricket 3.json");

                var s = rd.ReadToEnd();

                rd.Close();

                return s;

            }
            catch
            {
                return "{}";
            }
        }

        private async Task GetResultsAsync()
        {
            try
            {
                var evId = MCat?.Event?.Id;

                // Without an event id, nothing is fetched and the back-off counters stay
                // unchanged.
                if (string.IsNullOrEmpty(evId))
                    return;

                string result;

                if (UseTestData)
                    result = LoadTestData();

                else
                    result = await webClient.DownloadStringTaskAsync(
                                string.Format(
                                    "https://ips.betfair.com/inplayservice/v1/eventTimeline?alt=json&eventId={0}&locale=en_GB&productType=EXCHANGE&regionCode=UK", evId));

                if (string.IsNullOrEmpty(result) || result == "{}")
                {
                    // The sixth empty reply in a row slows polling to the 60-tick interval.
                    if (++cntSeqNoData > 5)
                        MaxTimTick = 60;

                    return;
                }

                cntSeqNoData = 0; MaxTimTick = 10;

                game = JsonConvert.Deserialize<Game>(result);

                if (UseTestData)
                    game.EventId = evId;

                DisplayResults();

                 GotGameData?.Invoke(this, game);
            }

            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
         }

        public event EventHandler<Game> GotGameData;

        bool IsValid()
        {
            // Matching event ids keep a result from a previously selected market from being drawn
            // after the market changes.
            return MCat != null && game != null && MCat.Event.Id==game.EventId;
        }

        void DisplayResults()
        {
            // Paint and SizeChanged also call this, so it must return quietly before any data has
            // arrived.
            if (!IsValid())
                return;


            if (MCat.EventType.Id == EventType.Football)
                DisplayFootballResult();

            if (!isMouseOnResult)
                lblResult.Text = game.ScoreMajor;

            GotSubResult?.Invoke(this, SubResult());

            // Tennis and cricket have no regular elapsed time, so the time label keeps its last
            // text.
            if (!EventType.OneOf(game.EventTypeId, new string[] { EventType.Tennis, EventType.Cricket }))
                lblTime.Text = game.ElapsedRegularTime + "'";

            // A finished event needs no more polling.
            if (game.Status == "COMPLETE")
                tim.Stop();

        }

        void DisplayFootballResult()
        {
            GraphGameStatus.PaintFootballHalftime(game, 1, pnl1);
            GraphGameStatus.PaintFootballHalftime(game, 2, pnl2);
        }

        void UcGameStatus_Paint(object sender, PaintEventArgs e)
        {
            DisplayResults();
            ucRaceProgressBar.RefreshProgressBar();
        }

        void Pnl_MouseMove(object sender, MouseEventArgs e)
        {
            var pnl = sender as Panel;

            // pnl1 is painted as half 1 and pnl2 as half 2, so the same numbers select the icon
            // set to hit-test.
            var idx = GraphIcons.PointOnGraphIcon(pnl == pnl1 ? 1 : 2, e.Location);

            if (idx == -1)
                    ttGoalCard.Hide(pnl);

            else
            if (idx != idxRect)
            {
                ShowToolTip(pnl, idx);

            }

            idxRect = idx;
        }

        void ShowToolTip(Panel pnl, int idx)
        {
            var g = GraphIcons.GetGraphIcon(pnl == pnl1 ? 1 : 2, idx);

            // Anchors the balloon at the icon's horizontal centre and bottom edge; the text is the
            // team name and the title the minute of the event.
            var p = g.Rect.X + g.Rect.Width / 2;

            var y = g.BottomY;

            var txt = g.IsHomeTeam ? game.Score.Home.Name : game.Score.Away.Name;

            ttGoalCard.ToolTipTitle = g.UpdateDetail.ElapsedRegularTime + "'";

            ttGoalCard.Show(txt, pnl, p, y);
            ttGoalCard.Show(txt, pnl, p, y);
        }

        void Pnl_MouseLeave(object sender, EventArgs e)
        {
            idxRect = -1;

            ttGoalCard.Hide(sender as Panel);
        }

        public event EventHandler<string> GotSubResult;

        string SubResult()
        {
            try
            {
                var score = game?.Score;

                if (score == null || score.Home == null || score.Away == null)
                    return "";

                // The sub-result is only published while this game belongs to the main form's
                // current market.
                if (FrmMain.Instance.MainMCat == null || FrmMain.Instance.MainMCat.Event.Id != game.EventId)
                    return "";

                string subResult = "";

                if (game.EventTypeId == EventType.Football)
                    subResult = game.InPlayMatchStatus.StartsWith("SecondHalf") ? string.Format("HT ({0}:{1})",
                                    game.Score.Home.HalfTimeScore, game.Score.Away.HalfTimeScore) : "";

                if (game.EventTypeId == EventType.Basketball && score.Home.QuarterByQuarter != null)
                    subResult = SubResultQuarters(score);


                if (game.EventTypeId == EventType.Tennis && score.Home.GameSequence != null)
                {
                    // For example Games 3 and 2 with points 15 and 30 give "3 (15:30) 2"; a "●" is
                    // then added on the highlighted player's side.
                    subResult = string.Format("{0} ({1}:{2}) {3}", 
                                        score.Home.Games, score.Home.Score, score.Away.Score, score.Away.Games);

                    if (score.Home.Highlight)
                        subResult = "● " + subResult;


                    if (score.Away.Highlight)
                        subResult += " ●";

                    if (game.Status=="COMPLETE")
                        subResult = "";
                }


                if (game.EventTypeId == EventType.Cricket)
                    subResult = string.Format("{0}    {1}", score.Home.LastInningOversStr, score.Away.LastInningOversStr);

                if (game.EventTypeId == EventType.Hockey && score.Home.QuarterByQuarter != null)
                    subResult = SubResultQuarters(score);

                return subResult;
            }
            catch(Exception ee)
            {
                Logger.AddToLog(ee, LoggerMsgType.AppMsg);

                return "";
            }
            

        }

        /// <summary>
        /// Pairs home and away entries by index over the home list's count. For example home [20,
        /// 18] and away [22, 15] in basketball give "Q2 (20:22, 18:15)"; hockey uses the prefix
        /// "P".
        /// </summary>
        string SubResultQuarters(Score sc)
        {
            int n = sc.Home.QuarterByQuarter.Count;

            var quarters = new List<string>();

            for (int i = 0; i < n; i++)
                quarters.Add(sc.Home.QuarterByQuarter[i] + ":" + sc.Away.QuarterByQuarter[i]);


            var prefix = game.EventTypeId == EventType.Basketball ? "Q" : "P";

            return string.Format("{0}{1} ({2})", prefix, n, String.Join(", ", quarters.ToArray()));
        }

        /// <summary>
        /// Only for tennis: swaps the score for the per-set game sequence, such as "6:4, 3:5", and
        /// uses a smaller font so it fits.
        /// </summary>
        void LblResult_MouseEnter(object sender, EventArgs e)
        {
            if (!IsValid()) return;

            if (game.EventTypeId == EventType.Tennis)
            {
                try
                {
                    var sc = game.Score;

                    int n = sc.Home.GameSequence.Count;

                    var quarters = new List<string>();

                    for (int i = 0; i < n; i++)
                        quarters.Add(sc.Home.GameSequence[i] + ":" + sc.Away.GameSequence[i]);


                    var txt = String.Join(", ", quarters.ToArray());

                    if (!string.IsNullOrEmpty(txt))
                        lblResult.Text = txt;
                    
                    isMouseOnResult = true;

                    SetLblResultFont(12);

                }
                catch(Exception ee)
                {
                    // Errors here are written to the console, not to the application log.
                    Console.WriteLine(ee);
                }
            }

        }

        /// <summary>
        /// Restores the normal font and, for tennis, the main score, or clears it when the game no
        /// longer matches the market.
        /// </summary>
        void LblResult_MouseLeave(object sender, EventArgs e)
        {
            SetLblResultFont(14);

            isMouseOnResult = false;

            if (game!=null && game.EventTypeId == EventType.Tennis)
            {
                if (IsValid())
                    lblResult.Text = game.ScoreMajor;

                else
                    lblResult.Text = "";
            }
        }

        void SetLblResultFont(float size)
        {
            lblResult.Font = new Font("Arial", size, FontStyle.Bold);
        }

        void BtnGameStats_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a stats window only when none is open and the cached game matches the
                // current event.
                if (FrmGameStats.CntForms == 0)
                    if (game?.EventId == MCat?.Event?.Id)
                    {
                        var frm = new FrmGameStats(this);

                        frm.NewData(game);

                        frm.Show();
                    }

            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// The container owns the timer and both tooltips, so Dispose releases them through it.
        /// </summary>
        IContainer components;
        TableLayoutPanel tlp;
        Timer tim;
        Label lblResult;
        UcRaceProgressBar ucRaceProgressBar;
        Panel pnl2;
        Panel pnl1;
        ToolTip ttGoalCard;
        TableLayoutPanel tlpResult;
        Label lblTime;
        UcPicBoxButton btnGameStats;
        ToolTip ttGameStats;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
            tlp = new TableLayoutPanel();
            pnl2 = new Panel();
            tlpResult = new TableLayoutPanel();
            lblTime = new Label();
            lblResult = new Label();
            pnl1 = new Panel();
            tim = new Timer(components);
            ttGoalCard = new ToolTip(components);
            ttGameStats = new ToolTip(components);
            ucRaceProgressBar = new UcRaceProgressBar();
            btnGameStats = new UcPicBoxButton();
            tlp.SuspendLayout();
            tlpResult.SuspendLayout();
            ((ISupportInitialize)btnGameStats).BeginInit();
            SuspendLayout();

            // tlp
            tlp.BackColor = Color.Transparent;
            tlp.ColumnCount = 3;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.Controls.Add(pnl2, 2, 0);
            tlp.Controls.Add(tlpResult, 1, 0);
            tlp.Controls.Add(pnl1, 0, 0);
            tlp.Dock = DockStyle.Fill;
            tlp.Location = new Point(0, 0);
            tlp.Margin = new Padding(0);
            tlp.Name = "tlp";
            tlp.RowCount = 1;
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlp.Size = new Size(995, 19);
            tlp.TabIndex = 0;

            // pnl2
            pnl2.Dock = DockStyle.Fill;
            pnl2.Location = new Point(627, 0);
            pnl2.Margin = new Padding(0);
            pnl2.Name = "pnl2";
            pnl2.Size = new Size(368, 19);
            pnl2.TabIndex = 2;
            pnl2.MouseLeave += Pnl_MouseLeave;
            pnl2.MouseMove += Pnl_MouseMove;

            // tlpResult
            tlpResult.BackColor = Color.FromArgb(77, 77, 77);
            tlpResult.ColumnCount = 3;
            tlpResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tlpResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tlpResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tlpResult.Controls.Add(lblTime, 0, 0);
            tlpResult.Controls.Add(lblResult, 1, 0);
            tlpResult.Controls.Add(btnGameStats, 2, 0);
            tlpResult.Dock = DockStyle.Fill;
            tlpResult.Location = new Point(367, 0);
            tlpResult.Margin = new Padding(0);
            tlpResult.Name = "tlpResult";
            tlpResult.RowCount = 1;
            tlpResult.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpResult.Size = new Size(260, 19);
            tlpResult.TabIndex = 3;

            // lblTime
            lblTime.AutoSize = true;
            lblTime.BackColor = Color.FromArgb(77, 77, 77);
            lblTime.Dock = DockStyle.Fill;
            lblTime.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTime.ForeColor = Color.ForestGreen;
            lblTime.Location = new Point(0, 0);
            lblTime.Margin = new Padding(0);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(52, 19);
            lblTime.TabIndex = 1;
            lblTime.TextAlign = ContentAlignment.MiddleCenter;

            // lblResult
            lblResult.AutoSize = true;
            lblResult.BackColor = Color.FromArgb(77, 77, 77);
            lblResult.Dock = DockStyle.Fill;
            lblResult.Font = new Font("Arial", 14F, FontStyle.Bold);
            lblResult.ForeColor = Color.White;
            lblResult.Location = new Point(52, 0);
            lblResult.Margin = new Padding(0);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(156, 19);
            lblResult.TabIndex = 0;
            lblResult.TextAlign = ContentAlignment.MiddleCenter;
            lblResult.MouseEnter += LblResult_MouseEnter;
            lblResult.MouseLeave += LblResult_MouseLeave;

            // pnl1
            pnl1.Dock = DockStyle.Fill;
            pnl1.Location = new Point(0, 0);
            pnl1.Margin = new Padding(0);
            pnl1.Name = "pnl1";
            pnl1.Size = new Size(367, 19);
            pnl1.TabIndex = 1;
            pnl1.MouseLeave += Pnl_MouseLeave;
            pnl1.MouseMove += Pnl_MouseMove;

            // tim
            tim.Interval = 1000;
            tim.Tick += Tim_Tick;

            // ttGoalCard
            ttGoalCard.IsBalloon = true;
            ttGoalCard.ToolTipTitle = "Goal/Card";

            // ucRaceProgressBar
            ucRaceProgressBar.Dock = DockStyle.Fill;
            ucRaceProgressBar.Location = new Point(0, 0);
            ucRaceProgressBar.Name = "ucRaceProgressBar";
            ucRaceProgressBar.Size = new Size(995, 19);
            ucRaceProgressBar.TabIndex = 1;

            // btnGameStats
            btnGameStats.BackColorDown = Color.LightGray;
            btnGameStats.BackColorUp = Color.FromArgb(77, 77, 77);
            btnGameStats.Cursor = Cursors.Hand;
            btnGameStats.Dock = DockStyle.Right;
            btnGameStats.Image = Properties.Resources.res_stats;
            btnGameStats.Location = new Point(208, 0);
            btnGameStats.Margin = new Padding(0);
            btnGameStats.Name = "btnGameStats";
            btnGameStats.Size = new Size(30, 19);
            btnGameStats.SizeMode = PictureBoxSizeMode.CenterImage;
            btnGameStats.TabIndex = 2;
            btnGameStats.TabStop = false;
            btnGameStats.Click += BtnGameStats_Click;

            // UcGameStatus
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Control;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(ucRaceProgressBar);
            Controls.Add(tlp);
            Margin = new Padding(0);
            Name = "UcGameStatus";
            Size = new Size(995, 19);
            SizeChanged += UcGameStatus_SizeChanged;
            Paint += UcGameStatus_Paint;
            tlp.ResumeLayout(false);
            tlpResult.ResumeLayout(false);
            tlpResult.PerformLayout();
            ((ISupportInitialize)btnGameStats).EndInit();
            ResumeLayout(false);
        }
    }
}
    #endregion
