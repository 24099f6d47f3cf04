/*
 * Paints one half of a football match on a panel: clears the hit-test icons GraphIcons keeps for
 * that half, draws the background and a middle line with ticks at 0, 15, 30 and 45 minutes, then
 * draws each goal as a circle and each red or yellow card as a narrower rectangle, home above the
 * line and away below. Each icon's rectangle goes to GraphIcons with its update, so a pointer
 * position can later be matched to the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NortaTor.F.GameStatus.Classes;

namespace NortaTor.F.GameStatus
{
    /// <summary>
    /// Draws the goal and card timeline of a football half: home team icons above the line, away
    /// team icons below, at the minute of the update.
    /// </summary>
    public static class GraphGameStatus
    {
        const int halfMinutes = 45;

        public static void PaintFootballHalftime(Game game, int half, Panel pnl)
        {
            // Cleared before the size check, so a panel too small to draw on leaves no stale icons
            // for this half.
            GraphIcons.ClearGraphIcons(half);
            int w = pnl.ClientSize.Width, h = pnl.ClientSize.Height;
            if (w <= 0 || h <= 0) return;

            using (Graphics g = pnl.CreateGraphics())
            using (var bg = new SolidBrush(pnl.BackColor))
            {
                g.FillRectangle(bg, 0, 0, w, h);
                int mid = h / 2;
                g.DrawLine(Pens.DimGray, 0, mid, w, mid);
                // Ticks every 15 minutes.
                for (int m = 0; m <= halfMinutes; m += 15)
                {
                    // With w = 451 the tick for minute 15 lands at 15 * 450 / 45 = 150, and minute
                    // 45 lands on the last pixel column, 450.
                    int x = Math.Min(w - 1, m * (w - 1) / halfMinutes);
                    g.DrawLine(Pens.DimGray, x, mid - 2, x, mid + 2);
                }

                if (game?.UpdateDetails == null) return;
                int size = Math.Max(4, mid - 1);
                foreach (var ud in game.UpdateDetails)
                {
                    // Minutes past 45 belong to the second half; added time is drawn at the end.
                    int udHalf = ud.ElapsedRegularTime <= halfMinutes ? 1 : 2;
                    if (udHalf != half) continue;
                    string type = (ud.Type ?? "").ToLowerInvariant();
                    Brush brush;
                    bool goal = type.Contains("goal");
                    if (goal) brush = Brushes.White;
                    else if (type.Contains("red")) brush = Brushes.Red;
                    else if (type.Contains("yellow")) brush = Brushes.Yellow;
                    else continue;

                    bool home = string.Equals(ud.Team, "home", StringComparison.OrdinalIgnoreCase);
                    // Minute within this half: in half 2 an update at 60 gives 15, and one at 100
                    // is capped to 45.
                    int minute = Math.Min(halfMinutes, ud.ElapsedRegularTime - (half - 1) * halfMinutes);
                    int cx = Math.Max(0, minute) * (w - 1) / halfMinutes;
                    int iw = goal ? size : Math.Max(3, size * 2 / 3);
                    // The icon is centred on its minute but clamped into the panel; home icons end
                    // on the middle line and away icons start one pixel below it.
                    var rect = new Rectangle(Math.Min(w - iw, Math.Max(0, cx - iw / 2)), home ? mid - size : mid + 1, iw, size);

                    if (goal)
                    {
                        g.FillEllipse(brush, rect);
                        g.DrawEllipse(Pens.Black, rect);
                    }
                    else
                    {
                        g.FillRectangle(brush, rect);
                        g.DrawRectangle(Pens.Black, rect);
                    }
                    GraphIcons.AddGraphIcon(half, new GraphIcon { Rect = rect, BottomY = rect.Bottom, IsHomeTeam = home, UpdateDetail = ud });
                }
            }
        }
    }
}
