/*
 * Panel that draws an elapsed-time bar for horse races. A green-yellow-red gradient fills the
 * width, and the part to the right of x is covered with background colour. x is width × seconds
 * since raceStart / estDuration. Only raceStart decides the fill: a day ahead means empty, a day
 * back means full, and in play it is the first time that race id was seen. Updates from FrmMain
 * set the state. A 100 ms timer and Paint redraw the bar, and the timer stops once x passes the
 * width.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NortaTor.F.GameStatus
{
    public class UcRaceProgressBar : Panel
    {
        /// <summary>
        /// Measured in the same unit as the elapsed seconds it divides. It stays 0 until
        /// GetRaceData finds a length.
        /// </summary>
        private double estDuration;
        private DateTime raceStart;
        private IContainer components;
        private readonly Timer timRaceProgressBar = new Timer { Enabled = false, Interval = 100 };
        /// <summary>
        /// Start time per race id, so returning to a race keeps its progress.
        /// </summary>
        private readonly Dictionary<string, DateTime> dictRaceStart = new Dictionary<string, DateTime>();
        /// <summary>
        /// The last drawn x. A redraw with the same x returns early without drawing.
        /// </summary>
        private int x, xOld;
        /// <summary>
        /// Time of the last update for a non-horse market, used to tell a single update from
        /// repeated ones.
        /// </summary>
        private DateTime lastPass = CorrectTime.Now;

        public UcRaceProgressBar()
        {
            InitializeComponent();
            if (FrmMain.Instance != null)
                FrmMain.Instance.RaceProgressBarUpdate += Instance_RaceProgressBarUpdate;
            timRaceProgressBar.Tick += TimRaceProgressBar_Tick;
        }

        public void GetRaceData(string eventName, string marketName)
        {
            // The event name is tried first, then the market name. If neither yields a length,
            // estDuration keeps its previous value.
            double? length = RaceLength.GetLength(eventName);
            if (!length.HasValue)
                length = RaceLength.GetLength(marketName);
            if (length.HasValue)
                estDuration = RaceLength.EstRaceDuration(length.Value);
        }

        private void Instance_RaceProgressBarUpdate(object sender, EventArgs e)
        {
            FrmMain instance = FrmMain.Instance;
            MarketCatalogue mCat = instance.MainMCat;
            if (mCat == null || mCat.EventType.Id != EventType.Horses)
            {
                // For a non-horse market, the bar is cleared only when the last update came within
                // 1.5 s. For example, updates at t and t+1 s clear it at the second one.
                if ((CorrectTime.Now - lastPass).TotalSeconds <= 1.5)
                {
                    ProgressBarEmpty();
                    RefreshProgressBar();
                }
                lastPass = CorrectTime.Now;
                return;
            }
            // A closed market that turns in play shows a full bar.
            if (instance.MarketStatus == MarketStatus.CLOSED && mCat.Description.IsTurnInPlayEnabled)
            {
                ProgressBarFull();
                DisplayProgressBar();
                return;
            }
            if (instance.IsInPlay)
            {
                // Suspended at least 20 s after the start while in play also counts as finished,
                // so the bar is full.
                if (instance.MarketStatus == MarketStatus.SUSPENDED &&
                    (instance.SecondsFromStart >= 20) && mCat.Description.IsTurnInPlayEnabled)
                {
                    ProgressBarFull();
                    DisplayProgressBar();
                    return;
                }
                // On the first in-play update for a market, the race id is only built and stored,
                // then the method returns. The start time is recorded on the next update. Example:
                // event "e" starting at 14:05 UTC gives "e.1405".
                string raceID = DictEventRaceIDs.Find(mCat.MarketId);
                if (raceID == null)
                {
                    ExtraMarketInfoItem xmi = ExtraMarketInfo.VratiInfo(mCat.MarketId);
                    raceID = xmi.EventId + "." + xmi.StartTime.ToUniversalTime().ToString("HHmm");
                    DictEventRaceIDs.Add(mCat.MarketId, raceID);
                    return;
                }
                // The first time seen for a race id stays its start, so later updates do not
                // restart the bar.
                if (dictRaceStart.ContainsKey(raceID))
                    raceStart = dictRaceStart[raceID];
                else
                    dictRaceStart.Add(raceID, raceStart = CorrectTime.Now);
                DisplayProgressBar();
                return;
            }
            // A horse market that is not in play shows an empty bar, but the bar is still shown
            // and the timer started.
            ProgressBarEmpty();
            DisplayProgressBar();
        }

        private void DisplayProgressBar()
        {
            this.Show();
            timRaceProgressBar.Start();
        }

        private void TimRaceProgressBar_Tick(object sender, EventArgs e)
        {
            RefreshProgressBar();
        }

        private void UcRaceProgressBar_Paint(object sender, PaintEventArgs e)
        {
            RefreshProgressBar();
        }

        private void ProgressBarFull()
        {
            // With a start one day back, x goes past the width, so the full gradient is drawn and
            // the timer stops.
            raceStart = CorrectTime.Now.AddDays(-1);
        }

        private void ProgressBarEmpty()
        {
            // With a start one day ahead, x is far negative. The cover rectangle then starts left
            // of the panel and spans the whole width, so the bar is empty.
            raceStart = CorrectTime.Now.AddDays(1);
        }

        public void RefreshProgressBar()
        {
            // With no main market, the bar is forced empty. At design time this check is skipped.
            if (!this.DesignMode && FrmMain.Instance.MainMCat == null)
                ProgressBarEmpty();
            try
            {
                Rectangle rectClient = this.ClientRectangle;
                if (rectClient.Width == 0)
                    return;
                double secondsToStart = (CorrectTime.Now - raceStart).TotalSeconds;
                // Example: width 200, estDuration 120 and 30 s elapsed give x = 50, so the right
                // 150 pixels are covered.
                x = (int)Math.Round(rectClient.Width * secondsToStart / estDuration);
                if (x == xOld)
                    return;
                Bitmap bmp = new Bitmap(rectClient.Width, rectClient.Height);
                Graphics gr = Graphics.FromImage(bmp);
                Rectangle rGreenYellow = rectClient;
                // The left half runs green to yellow, and the right half, including any odd pixel,
                // runs yellow to red.
                rGreenYellow.Width = rGreenYellow.Width / 2;
                LinearGradientBrush brushGreenYellow = new LinearGradientBrush(
                        rGreenYellow, Color.Green, Color.Yellow,
                        LinearGradientMode.Horizontal);
                gr.FillRectangle(brushGreenYellow, rGreenYellow);
                Rectangle rYellowRed = rGreenYellow;
                rYellowRed.Width = rectClient.Width - rGreenYellow.Width;
                rYellowRed.Offset(rGreenYellow.Width, 0);
                LinearGradientBrush brushYellowRed = new LinearGradientBrush(
                        new Point(rYellowRed.Left - 1, 0), new Point(rYellowRed.Right, 0), Color.Yellow, Color.Red);
                gr.FillRectangle(brushYellowRed, rYellowRed);
                Rectangle rectFill = rectClient;
                if (x > rectFill.Width)
                {
                    // Past the full width, no cover is drawn. x is reset to 0, so a later call
                    // with a new start draws again.
                    timRaceProgressBar.Stop();
                    x = 0;
                }
                else
                {
                    rectFill.Offset(x, 0);
                    rectFill.Width -= x;
                    SolidBrush brushBg = new SolidBrush(UcGameStatus.BgColor);
                    gr.FillRectangle(brushBg, rectFill);
                    brushBg.Dispose();
                }
                xOld = x;
                // The bitmap is drawn straight onto the control's surface rather than through the
                // Paint event's Graphics.
                Graphics grMain = this.CreateGraphics();
                grMain.DrawImage(bmp, 0, 0);
                bmp.Dispose();
                gr.Dispose();
                grMain.Dispose();
            }
            catch { }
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
            this.SuspendLayout();
            // 
            // UcRaceProgressBar
            // 
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UcRaceProgressBar_Paint);
            this.ResumeLayout(false);
        }
    }
}
