/*
 * A label that counts down to a market's start and counts up after it, refreshed once a second by
 * a UI timer. SetMarketCat supplies the start time and in-play flag, and SetMarketBook supplies
 * the status and bet delay. Nothing is shown until both have arrived and the market is not CLOSED.
 * The text colour signals how close the start is and whether betting continues in play.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcTimeToStart : Label
    {
        private IContainer components;

        public UcTimeToStart()
        {
            InitializeComponent();
            tim.Tick += Tim_Tick;
        }

        private void Tim_Tick(object sender, EventArgs e)
        {
            Display();
        }

        Timer tim = new Timer() { Enabled = false, Interval = 1000 };

        DateTime? marketStart = null;
        bool inPlayEnabled;
        MarketStatus? status = null;

        /// <summary>
        /// Starts at int.MinValue so the first Display always paints.
        /// </summary>
        int lastIntervalSecs = int.MinValue;
        int betDelay = 0;

        public void SetMarketCat(MarketCatalogue mcat)
        {
            if (mcat != null)
            {
                marketStart = mcat.MarketStartTime.ToLocalTime();
                inPlayEnabled = mcat.Description.IsTurnInPlayEnabled;
            }
            else
                marketStart = null;
            Display();
        }

        public void SetMarketBook(MarketBook mb)
        {
            if (mb != null)
            {
                status = mb.Status;
                betDelay = mb.BetDelay;
            }
            else
                status = null;
            Display();
        }

        void Display()
        {
            if (marketStart.HasValue && status.HasValue && status != MarketStatus.CLOSED)
            {
                var itv = CorrectTime.Now - marketStart.Value;
                // Repaints only when the seconds component changes, so a second call within the
                // same second leaves the text as it is.
                if (lastIntervalSecs != itv.Seconds)
                {
                    lastIntervalSecs = itv.Seconds;
                    Color col;

                    // Before the start the interval is negated for display: more than a minute
                    // away shows the dark colour, and the last minute shows orange. After the
                    // start, red means in-play with no bet delay, and green means in-play with a
                    // delay.
                    if (itv.Ticks < 0)
                    {
                        itv = -itv;
                        col = itv.TotalMinutes > 1 ? Utils.BackgroundColorDark : Color.DarkOrange;
                    }
                    else if (inPlayEnabled && betDelay == 0)
                        col = Color.Red;
                    else
                        col = inPlayEnabled ? Color.Green : Utils.BackgroundColorDark;

                    Text = FormatInterval(itv);
                    ForeColor = col;
                    tim.Start();
                }
            }
            else
            {
                Text = "";
                tim.Stop();
            }
        }

        string FormatInterval(TimeSpan itv)
        {
            var s = " in-play ";

            if (itv.Days == 0)
                s += string.Format("{0:00}:{1:00}:{2:00}", itv.Hours, itv.Minutes, itv.Seconds);
            else if (itv.Days < 10)
                s += string.Format("{0:00}d {1:00}:{2:00}", itv.Days, itv.Hours, itv.Minutes);
            else
                s += string.Format("{0:00}d {1:00}h", itv.Days, itv.Hours);

            // For example, 5 min 7 s with no bet delay and in-play enabled gives "going in-play
            // 00:05:07", and with in-play disabled it gives "not going in-play 00:05:07". Any bet
            // delay leaves just " in-play 00:05:07".
            return betDelay > 0 ? s : (inPlayEnabled ? "" : "not ") + "going" + s;
        }

        public void Reset()
        {
            // Clearing the start time makes Display blank the text and stop the timer.
            SetMarketCat(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            tim.Stop();
            tim.Tick -= Tim_Tick;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UcTimeToStart
            // 
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(118, 26);
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Name = "UcTimeToStart";
            this.Size = new System.Drawing.Size(118, 26);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
