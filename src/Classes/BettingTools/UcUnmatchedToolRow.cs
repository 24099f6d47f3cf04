using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    /// <summary>
    /// Row of a betting tool (stop-loss, drip feed) among the unmatched bets: the runner name on
    /// top (full rows only), the tool's state below, and a cancel button that ends the tool.
    /// Compact rows are one line, as the ladders' order rows.
    /// </summary>
    public abstract class UcUnmatchedToolRow : UserControl
    {
        private readonly Label lblRunner;
        private readonly Label lblInfo;
        private readonly UcPicBoxButton btnCancel;

        protected UcUnmatchedToolRow(bool compact)
        {
            bool small = Utils.SmallCtrls;
            SuspendLayout();
            Dock = DockStyle.Top;
            Margin = new Padding(0);
            BorderStyle = BorderStyle.FixedSingle;
            Height = compact ? (small ? 16 : 19) : (small ? 34 : 42);

            lblInfo = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = compact ? Fonts.FntArialS : Fonts.FntArialM, AutoEllipsis = true };
            lblRunner = new Label { Dock = DockStyle.Top, Height = small ? 16 : 20, TextAlign = ContentAlignment.MiddleLeft, Font = Fonts.Bolded(Fonts.FntSansSerifS), AutoEllipsis = true, Visible = !compact };
            btnCancel = new UcPicBoxButton
            {
                Dock = DockStyle.Right,
                Width = small ? 16 : 22,
                Image = small || compact ? Resources.cl12 : Resources.cl16,
                BackColor = Color.Transparent,
                BackColorUp = Color.Transparent
            };
            btnCancel.Click += (s, e) => { Cancel(); Dispose(); };
            new ToolTip { ShowAlways = true }.SetToolTip(btnCancel, "Cancel");

            Controls.Add(lblInfo);
            Controls.Add(btnCancel);
            Controls.Add(lblRunner);
            ResumeLayout();
        }

        /// <summary>
        /// Ends the tool the row shows.
        /// </summary>
        protected abstract void Cancel();

        protected void Display(Side side, string runnerName, string info)
        {
            BackColor = BetColor.SideToBackColor(side, BetColorIntensity.Normal);
            lblRunner.Text = runnerName;
            lblInfo.Text = info;
        }

        /// <summary>
        /// Brings the rows of type T in pnl in step with items: rows whose item is gone are
        /// removed, the others refreshed, and a row is added for each new item. Items are matched
        /// by reference.
        /// </summary>
        protected static void Uskladi<T, TItem>(Control pnl, IEnumerable<TItem> items, Func<T, TItem> itemOf,
            Action<T, TItem> refresh, Func<TItem, T> create) where T : Control where TItem : class
        {
            List<TItem> list = items.ToList();
            foreach (T row in pnl.Controls.OfType<T>().ToList())
                if (!list.Any(it => ReferenceEquals(it, itemOf(row))))
                    row.Dispose();
            foreach (TItem item in list)
            {
                T row = pnl.Controls.OfType<T>().FirstOrDefault(it => ReferenceEquals(itemOf(it), item));
                if (row != null)
                    refresh(row, item);
                else
                    pnl.Controls.Add(create(item));
            }
        }
    }
}
