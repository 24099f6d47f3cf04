/*
 * Floating window that shows live statistics for the game reported by a UcGameStatus. Each
 * GotGameData event passes the game to NewData. NewData picks a SportStat for football, tennis or
 * cricket, rebuilds it when the event type changes, and sets the window height from the table
 * height. Position and width are saved in static fields on closing and reused by the next window
 * that loads. CntForms tracks how many of these windows have loaded and not yet closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NortaTor.Controls;
using NortaTor.Forms.FloatForms;
using NortaTor.Properties;
using NortaTor.F.GameStatus.Classes;
using NortaTor.Classes;
using NortaTor.Classes.TO;

namespace NortaTor.F.GameStatus.Stats
{
    public class FrmGameStats : BaseFrmFloating
    {
        private readonly UcGameStatus ucGameStatus;
        /// <summary>
        /// The event type last shown. A different type clears the table and starts a fresh
        /// SportStat.
        /// </summary>
        private string eventTypeId;
        private SportStat sport;
        /// <summary>
        /// Static, so the last closed window's place and width carry over to the next one.
        /// </summary>
        private static Point lastLocation;
        private static int lastWidth;
        private IContainer components;
        private ToolTip ttGoalCard;
        private TableLayoutPanel tlp;

        public FrmGameStats(UcGameStatus ucGameStatus)
        {
            InitializeComponent();
            // The constructor runs after InitializeComponent, so these values override the
            // designer's true settings.
            Minimized = false;
            BtnMinimizeVisible = false;
            BtnFloatVisible = false;
            this.BackColor = tlp.BackColor = Utils.BackgroundColorLight;
            this.ucGameStatus = ucGameStatus;
            ucGameStatus.GotGameData += UcGameStatus_GotGameData;
            tlp.Controls.Clear();
            // The designer's single percent row is replaced by ten auto-size rows. The middle
            // caption column gets a fixed 125 pixels.
            tlp.RowCount = 10;
            tlp.RowStyles.Clear();
            for (int i = 0; i < 10; i++)
                tlp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlp.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 125F);
        }

        private void UcGameStatus_GotGameData(object sender, Game g)
        {
            NewData(g);
        }

        public void NewData(Game game)
        {
            // A null game is ignored and the current display stays.
            if (game == null)
                return;
            if (game.EventTypeId != eventTypeId)
            {
                // The table is cleared before the new SportStat is created. The new instance's
                // flags all start false, so it adds its own labels to an empty table.
                tlp.Controls.Clear();
                sport = null;
                eventTypeId = game.EventTypeId;
                if (eventTypeId == EventType.Football)
                    sport = new FootballStat();
                if (eventTypeId == EventType.Tennis)
                    sport = new TennisStat();
                if (eventTypeId == EventType.Cricket)
                    sport = new CricketStat();
            }
            // For an unknown event type, sport stays null, so the table stays empty and the height
            // is unchanged.
            if (sport != null)
                this.Height = sport.NewData(game, tlp) + (PnlTopHeight + this.Padding.Top + this.Padding.Bottom);
        }

        public static int CntForms { get; private set; } = 0;

        private void Forms_Load(object sender, EventArgs e)
        {
            CntForms++;
            // The first window centres itself on the primary screen's working area. Later windows
            // reuse the saved place and width.
            if (!lastLocation.IsEmpty)
            {
                Location = lastLocation;
                this.Width = lastWidth;
                return;
            }
            Location = new Point(
                                 (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                                 (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2
                    );
        }

        private void Forms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing stops the shared UcGameStatus from calling into this closing form.
            ucGameStatus.GotGameData -= UcGameStatus_GotGameData;
            CntForms--;
            lastLocation = this.Location;
            lastWidth = this.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ttGoalCard = new ToolTip(this.components);
            this.tlp = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // ttGoalCard
            // 
            this.ttGoalCard.IsBalloon = true;
            this.ttGoalCard.ToolTipTitle = "Goal/Card";
            // 
            // tlp
            // 
            this.tlp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tlp.ColumnCount = 3;
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp.ColumnStyles.Add(new ColumnStyle());
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp.Location = new Point(4, 29);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 1;
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp.Size = new Size(466, 54);
            this.tlp.TabIndex = 1;
            // 
            // FrmGameStats
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BtnCloseVisible = true;
            this.BtnFloatVisible = true;
            this.BtnMinimizeVisible = true;
            this.BtnTopMostVisible = true;
            this.ClientSize = new Size(474, 262);
            this.Controls.Add(this.tlp);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Icon = Resources.logo1;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Minimized = false;
            this.Name = "FrmGameStats";
            this.PnlTopVisible = true;
            this.ResizeDir = FloatFormsResizeDir.Horizontal;
            this.RestoredHeight = 262;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Game Stats";
            this.FormClosing += new FormClosingEventHandler(this.Forms_FormClosing);
            this.Load += new EventHandler(this.Forms_Load);
            this.Controls.SetChildIndex(this.tlp, 0);
            this.ResumeLayout(false);
        }
    }
}
