/*
 * Owner-draws a tab strip in which every tab but the first shows a close image at its right edge.
 * Clicks on that image close the tab, and so do middle clicks when UserSettings.MiddleClick is on.
 * This_DrawItem and ClosingTabPageOnLocation compute the image's rectangle with the same
 * arithmetic, so drawing and hit testing agree. OnMouseDown and OnMouseUp share the
 * middleButtonDown flag, so a press that closed a tab doesn't close another on release.
 * OnDeselecting keeps the current tab selected while the pointer is over another tab's close
 * image. Both mouse paths close through CloseTabSaveData, which selects the last visited page
 * before removing the tab.
 */
using NortaTor.Classes;
using NortaTor.F;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcTabControl : TabControl
    {
        private readonly Image imgCloseTab; //slicica za zatvaranje taba, definise se u konstruktoru,
        /// <summary>
        /// Holds the time each tab index last had its tooltip set. It is keyed by position, not by
        /// page, so after a tab is removed an entry describes whichever tab now sits at that index.
        /// </summary>
        private readonly Dictionary<int, DateTime> TTSetTimes = new Dictionary<int, DateTime>();
        private readonly ToolTip ttMarketTab = new ToolTip();
        public UcTabControl()
        {

            // OwnerDrawFixed makes DrawItem fire once per tab, and This_DrawItem then paints the
            // background, text and close image itself.
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.DrawItem += this.This_DrawItem;
            this.MouseMove += This_MouseMove;

            this.imgCloseTab = Properties.Resources.cl18;
            // Widens and heightens each tab's rectangle, which GetTabRect returns and the close
            // image is placed inside.
            this.Padding = new Point(10, 3);
        }

        /// <summary>
        /// Paints the empty strip beside the tabs outside a DrawItem event; the Graphics from
        /// CreateGraphics is disposed after use.
        /// </summary>
        public void PaintTrack()
        {
            using (Graphics g = CreateGraphics())
            {
                PaintTrack(g);
            }
        }

        private void PaintTrack(Graphics g)
        {
            // Fills from the last tab's right edge to the client's right edge, one pixel below the
            // tab row top and ItemSize.Height - 3 tall, so the area past the tabs gets the dark
            // background.
            Rectangle r = GetTabRect(this.TabCount - 1);

            g.FillRectangle(new SolidBrush(Utils.BackgroundColorDark), r.Right, r.Y + 1, ClientSize.Width - r.Right, ItemSize.Height - 3);
        }

        private int i;
        private bool middleButtonDown;
        private void UcTabControl_TabPageClosing(object sender, EventArgs e)
        {
            CloseTabSaveData(SelectedTab);
        }
        private void This_MouseMove(object sender, MouseEventArgs e)
        {
            int newIndex = -1;
            // Starting at 1 means the first tab never gets a tooltip, and hovering it clears the
            // tooltip just as empty space does.
            for (int i = 1; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    var tsLastSet = DateTime.MinValue;
                    if (TTSetTimes.ContainsKey(i))
                    {
                        tsLastSet = TTSetTimes[i];
                    }
                    // Sets the tooltip at most once per 500 ms for a given index; an index never
                    // seen uses MinValue, so the first hover sets it at once instead of on every
                    // mouse move.
                    if ((CorrectTime.Now - tsLastSet).TotalMilliseconds > 500)
                    {
                        ttMarketTab.SetToolTip(this, TabPages[i].ToolTipText);
                        if (TTSetTimes.ContainsKey(i))
                            TTSetTimes[i] = CorrectTime.Now;
                        else
                            TTSetTimes.Add(i, CorrectTime.Now);
                    }
                    newIndex = i;
                }
            }

            if (newIndex == -1)
            {
                ttMarketTab.SetToolTip(this, null);
            }
        }
        private void This_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Example: a tab rect (0,0,100,24) shrinks to (2,2,96,20); with a 16x16 image the
                // close rect is X = 98 - 16 = 82, Y = 2 + (20 - 16) / 2 = 4.
                Rectangle tabBounds = this.GetTabRect(e.Index);
                tabBounds.Inflate(-2, -2);
                Rectangle imageRect = new Rectangle(
                    tabBounds.Right - this.imgCloseTab.Width,
                    tabBounds.Top + (tabBounds.Height - this.imgCloseTab.Height) / 2,
                    this.imgCloseTab.Width,
                    this.imgCloseTab.Height);

                StringFormat fmt = new StringFormat(StringFormat.GenericDefault);

                // Mirrors both rectangles only when right-to-left is on and RightToLeftLayout is
                // set, and also tells DrawString to lay the text out right to left.
                if (this.RightToLeft == RightToLeft.Yes && this.RightToLeftLayout)
                {
                    tabBounds = GetRTLCoordinates(this.ClientRectangle, tabBounds);
                    imageRect = GetRTLCoordinates(this.ClientRectangle, imageRect);
                    fmt.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }

                // The strip beside the tabs is repainted on every tab draw, so it stays filled
                // after any tab repaints.
                PaintTrack(e.Graphics);

                var brush = e.Index == SelectedIndex ? Brushes.White : Brushes.Gainsboro;

                //prvo crta InflateRectangle
                Rectangle r = tabBounds;
                // Grows the shrunken bounds past the tab's edges and shifts them up-left; from
                // (2,2,96,20) this gives (-4,-6,104,32), covering the default tab frame.
                r.Inflate(4, 6);
                r.Offset(-2, -2);
                e.Graphics.FillRectangle(brush, r);
                //iscrtava tekst u toj inflate selekciji

                e.Graphics.DrawString(this.TabPages[e.Index].Text, this.Font, Brushes.Black, tabBounds, fmt);

                // Index 0 gets no close image, matching ClosingTabPageOnLocation, which also
                // starts at 1.
                if (e.Index != 0) e.Graphics.DrawImage(this.imgCloseTab, imageRect.Location);
            }
            catch (Exception dg_ex)
            {
                // Drawing errors are logged and swallowed, so a failed tab paint doesn't raise out
                // of the paint event.
                Logger.AddToLog(dg_ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Returns the page whose close image contains pt, in client coordinates, or null. It
        /// repeats This_DrawItem's rectangle arithmetic, so a change to one must be made in the
        /// other.
        /// </summary>
        public TabPage ClosingTabPageOnLocation(Point pt)
        {
            for (int i = 1; i < this.TabPages.Count; i++)
            {
                Rectangle tabRect = this.GetTabRect(i);
                tabRect.Inflate(-2, -2);
                Rectangle imageRect = new Rectangle(
                    tabRect.Right - this.imgCloseTab.Width,
                    tabRect.Top + (tabRect.Height - this.imgCloseTab.Height) / 2,
                    this.imgCloseTab.Width,
                    this.imgCloseTab.Height);

                if (imageRect.Contains(pt)) return this.TabPages[i];
            }
            return null;
        }


        /// <summary>
        /// Mirrors a rectangle horizontally within the container's width; with container width 500
        /// and a rect at X 10, width 100, the new X is 500 - 100 - 10 = 390, and Y and size are
        /// kept.
        /// </summary>
        public static Rectangle GetRTLCoordinates(Rectangle container, Rectangle drawRectangle)
        {
            Rectangle finalRect = new Rectangle(
                container.Width - drawRectangle.Width - drawRectangle.X,
                drawRectangle.Y,
                drawRectangle.Width,
                drawRectangle.Height);

            return finalRect;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TabPage ctp = ClosingTabPageOnLocation(e.Location);
            // A press is acted on only if no earlier press has closed a tab since the last
            // release.
            if (middleButtonDown == false)
            {
                if ((e.Button == MouseButtons.Middle && UserSettings.MiddleClick) || (e.Button == MouseButtons.Left && ctp != null))
                {
                    TabPage tp = this.GetPageByPoint(e.Location);
                    if (tp != null)
                    {
                        // Set before closing so that the matching OnMouseUp skips its own
                        // middle-click close.
                        middleButtonDown = true;
                        CloseTabSaveData(tp);
                        // Mono's TabControl would select the tab that now lies under the pointer,
                        // not the last visited one that CloseTabSaveData selected.
                        return;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A middle release closes the tab under the pointer only if the press did not already
            // close one, after first selecting it so CloseTabSaveData receives that page.
            if (e.Button == MouseButtons.Middle && UserSettings.MiddleClick && middleButtonDown == false)
            {
                if (this.GetPageByPoint(e.Location) != null)
                {
                    SelectTabPage(e.Location);
                    CloseTabSaveData(this.SelectedTab);
                }

            }

            // A right click selects the tab under the pointer before base handling runs.
            if (e.Button == MouseButtons.Right)
            {
                SelectTabPage(e.Location);
            }

            // Cleared on every release so the next press can close again.
            middleButtonDown = false;
            base.OnMouseUp(e);
        }

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            // Cursor.Position is in screen coordinates, so it is converted before the hit test.
            TabPage closingTab = ClosingTabPageOnLocation(this.PointToClient(Cursor.Position));

            // Cancels the switch when the press is on an unselected tab's close image, so closing
            // that tab doesn't first bring it to the front.
            if (closingTab != null && this.SelectedTab != null && closingTab != this.SelectedTab)
            {
                e.Cancel = true;
            }
            base.OnDeselecting(e);
        }

        public void CloseTabSaveData(TabPage tp)
        {

            // Only pages tagged with a MarketCatalogue can close; any other page, such as the Home
            // tab, gets a message instead.
            if (tp.Tag is Classes.TO.MarketCatalogue markettoclose)
            {
                F.Data.ExtraMarketInfoItem eitem = F.Data.ExtraMarketInfo.VratiInfo(markettoclose.MarketId);
                if (eitem != null)
                {
                    // The market's stake and liability lists are emptied before the page goes
                    // away.
                    eitem.RunnerStakeLiabList.Clear();
                    eitem.ManualStakes.Clear();
                }

                // Pop(tp) supplies the page to return to; if it is null the tab stays open,
                // although its stakes were already cleared.
                var previousPage = FrmMain.Instance.LastVisitedPages.Pop(tp);
                if (previousPage != null)
                {
                    this.SelectedTab = previousPage; //ovo je potrebno kada se zatvori tab markeeta a on je selektovan telli jos neki taj?
                    this.Controls.Remove(tp);
                }

            }
            else
            {
                Utils.ShowMbox("You cannot close Home tab.", this.Text);
            }

        }
        public void SelectTabPage(Point pt)
        {

            // Selects the tab whose rectangle contains pt; if pt is on no tab, nothing changes.
            for (int i = 0; i < this.TabCount; i++)
            {
                Rectangle tabRect = this.GetTabRect(i);

                if (tabRect.Contains(pt))
                    this.SelectTab(i);
            }
        }

        public void CloseAllTabs()
        {
            // Removes from the last index down to 1, so the first tab is kept and removal never
            // shifts an index still to be visited.
            for (int i = this.TabCount - 1; i > 0; i--)
            {
                this.TabPages.RemoveAt(i);
            }
        }



    }
}
