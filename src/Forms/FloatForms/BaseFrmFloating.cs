using NortaTor.Classes;
using NortaTor.Controls;
using NortaTor.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms.FloatForms
{
    /// <summary>
    /// Borderless floating window with its own top panel (title, float, pin, minimize and close
    /// buttons). The window is dragged by the top panel and resized by the edges that ResizeDir
    /// allows; the form's padding is the grip along those edges.
    /// </summary>
    public class BaseFrmFloating : Form
    {
        private const int closeDistance = 20;

        private readonly Panel pnlTop;
        private readonly Label lblTitle;
        private readonly UcPicBoxButton btnClose;
        private readonly UcPicBoxButton btnMinimize;
        private readonly UcPicBoxButton btnTopMost;
        private readonly UcPicBoxButton btnFloat;

        private bool btnCloseVisible = true, btnFloatVisible = true, btnMinimizeVisible = true, btnTopMostVisible = true, pnlTopVisible = true;
        private bool minimized;
        private bool dragging;
        private Point dragOffset;
        private bool resizingWidth, resizingHeight;
        private Point resizeStart;
        private Size resizeStartSize;

        public BaseFrmFloating()
        {
            FormBorderStyle = FormBorderStyle.None;
            Padding = new Padding(4);
            BackColor = Utils.BackgroundColorDark;
            ResizeDir = FloatFormsResizeDir.None;

            pnlTop = new Panel { Dock = DockStyle.Top, Height = 22, BackColor = Utils.BackgroundColorDark };
            lblTitle = new Label { Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            btnFloat = NewTopButton(Resources.ladder_runner_dock_w_11);
            btnTopMost = NewTopButton(Resources.ladder_pin_w_14);
            btnMinimize = NewTopButton(Resources.minimize_15);
            btnClose = NewTopButton(Resources.cl14);

            // The last button added docks first, so the close button ends up rightmost.
            pnlTop.Controls.Add(lblTitle);
            pnlTop.Controls.Add(btnFloat);
            pnlTop.Controls.Add(btnTopMost);
            pnlTop.Controls.Add(btnMinimize);
            pnlTop.Controls.Add(btnClose);
            Controls.Add(pnlTop);

            btnClose.Click += (s, e) => Close();
            btnMinimize.Click += (s, e) => Minimized = !Minimized;
            btnTopMost.Click += (s, e) => SetTopMost(!TopMost);
            btnFloat.Click += (s, e) => BtnFloatClick();

            pnlTop.MouseDown += Top_MouseDown;
            pnlTop.MouseMove += Top_MouseMove;
            pnlTop.MouseUp += Top_MouseUp;
            lblTitle.MouseDown += Top_MouseDown;
            lblTitle.MouseMove += Top_MouseMove;
            lblTitle.MouseUp += Top_MouseUp;
        }

        private UcPicBoxButton NewTopButton(Image img)
        {
            return new UcPicBoxButton
            {
                Dock = DockStyle.Right,
                Width = 22,
                Image = img,
                BackColor = Utils.BackgroundColorDark,
                BackColorUp = Utils.BackgroundColorDark,
                BackColorDown = Color.Gray
            };
        }

        #region Properties

        public bool BtnCloseVisible { get { return btnCloseVisible; } set { btnClose.Visible = btnCloseVisible = value; } }
        public bool BtnFloatVisible { get { return btnFloatVisible; } set { btnFloat.Visible = btnFloatVisible = value; } }
        public bool BtnMinimizeVisible { get { return btnMinimizeVisible; } set { btnMinimize.Visible = btnMinimizeVisible = value; } }
        public bool BtnTopMostVisible { get { return btnTopMostVisible; } set { btnTopMost.Visible = btnTopMostVisible = value; } }
        public bool PnlTopVisible { get { return pnlTopVisible; } set { pnlTop.Visible = pnlTopVisible = value; } }

        public int PnlTopHeight => pnlTopVisible ? pnlTop.Height : 0;

        public FloatFormsResizeDir ResizeDir { get; set; }

        /// <summary>
        /// Height the window returns to when it is no longer minimized.
        /// </summary>
        public int RestoredHeight { get; set; }

        /// <summary>
        /// A minimized window shrinks to its top panel; restoring gives it RestoredHeight again.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                if (value == minimized)
                    return;
                minimized = value;
                if (value)
                {
                    RestoredHeight = Height;
                    Height = PnlTopHeight + Padding.Vertical;
                }
                else
                    Height = RestoredHeight;
                MinimizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        public event EventHandler TopMostChanged;
        public event EventHandler FormReleased;
        public event EventHandler MinimizedChanged;

        public virtual void AdjustForm()
        {
            lblTitle.Font = Fonts.Bolded(Fonts.FntArialS);
        }

        public void SetTopMost(bool topMost)
        {
            btnTopMost.Image = topMost ? Resources.ladder_pin_wp_14 : Resources.ladder_pin_w_14;
            if (TopMost == topMost)
                return;
            TopMost = topMost;
            TopMostChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True while the window is being dragged by its top panel.
        /// </summary>
        public bool Dragging => dragging;

        /// <summary>
        /// True when b, being dragged, has its top edge near a's bottom edge and overlaps a
        /// horizontally from a.Left + shift on: dropping it there joins it to a.
        /// </summary>
        public static bool AreFormsClose(BaseFrmFloating a, BaseFrmFloating b, int shift)
        {
            if (a == null || b == null || a == b || !b.dragging)
                return false;
            return Math.Abs(b.Top - a.Bottom) <= closeDistance
                && b.Left >= a.Left + shift - closeDistance
                && b.Left <= a.Right - closeDistance;
        }

        /// <summary>
        /// The float button does nothing here; windows that can be docked give it a meaning.
        /// </summary>
        protected virtual void BtnFloatClick()
        {
        }

        public void PnlTopAddControl(Control c)
        {
            // Index 1 docks it after the buttons, so it sits left of them.
            pnlTop.Controls.Add(c);
            pnlTop.Controls.SetChildIndex(c, 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            lblTitle.Text = Text;
        }

        #region Drag and resize

        /// <summary>
        /// Lets a control in the window's content drag the window as the top panel does.
        /// </summary>
        public void DragBy(Control header)
        {
            header.MouseDown += Top_MouseDown;
            header.MouseMove += Top_MouseMove;
            header.MouseUp += Top_MouseUp;
        }

        private void Top_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            dragging = true;
            dragOffset = new Point(Cursor.Position.X - Left, Cursor.Position.Y - Top);
        }

        private void Top_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
                Location = new Point(Cursor.Position.X - dragOffset.X, Cursor.Position.Y - dragOffset.Y);
        }

        private void Top_MouseUp(object sender, MouseEventArgs e)
        {
            if (!dragging)
                return;
            dragging = false;
            FormReleased?.Invoke(this, EventArgs.Empty);
            // Listeners that mark drop targets while the window moves see it again, no longer
            // dragged, so no mark outlives the drag.
            if (!IsDisposed)
                OnLocationChanged(EventArgs.Empty);
        }

        private bool CanResizeWidth => ResizeDir == FloatFormsResizeDir.Horizontal || ResizeDir == FloatFormsResizeDir.All;
        private bool CanResizeHeight => !minimized && (ResizeDir == FloatFormsResizeDir.Vertical || ResizeDir == FloatFormsResizeDir.All);

        private bool OnRightEdge(Point p) => CanResizeWidth && p.X >= ClientSize.Width - Padding.Right - 1;
        private bool OnBottomEdge(Point p) => CanResizeHeight && p.Y >= ClientSize.Height - Padding.Bottom - 1;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            resizingWidth = OnRightEdge(e.Location);
            resizingHeight = OnBottomEdge(e.Location);
            resizeStart = Cursor.Position;
            resizeStartSize = Size;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizingWidth || resizingHeight)
            {
                int w = resizingWidth ? resizeStartSize.Width + Cursor.Position.X - resizeStart.X : Width;
                int h = resizingHeight ? resizeStartSize.Height + Cursor.Position.Y - resizeStart.Y : Height;
                Size = new Size(Math.Max(w, 100), Math.Max(h, PnlTopHeight + Padding.Vertical));
                return;
            }
            bool r = OnRightEdge(e.Location), b = OnBottomEdge(e.Location);
            Cursor = r && b ? Cursors.SizeNWSE : r ? Cursors.SizeWE : b ? Cursors.SizeNS : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (resizingWidth || resizingHeight)
            {
                resizingWidth = resizingHeight = false;
                OnResizeEnd(EventArgs.Empty);
            }
        }

        #endregion
    }
}
