/*
 * Builds a scrollable settings dialog of bold group headings and two-column rows. Each row holds
 * an editor filled from the current UserSettings value, plus a closure in primeni that will write
 * the editor's value back. Nothing changes while the user edits. BtnOK_Click runs the closures in
 * row order, applies the shared-rate rule, refreshes the dependents from the new values, raises
 * LadderSettingsChanged and saves. Cancel closes without running any closure, though the speed
 * betting dialog opened from here saves on its own OK.
 */
using NortaTor.Classes;
using NortaTor.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// Program settings: one row per UserSettings value. OK applies the values, raises
    /// LadderSettingsChanged and saves the settings of the logged-in user.
    /// </summary>
    public class FrmSettings : Form
    {
        /// <summary>
        /// Raised after the settings are applied; the ladders re-read rotation, scroll mode, cell
        /// size and stakes.
        /// </summary>
        public static event EventHandler LadderSettingsChanged;

        /// <summary>
        /// Rows are placed by automatic flow. Every DodajRed adds exactly two controls and every
        /// heading adds one control spanning both columns, so a label always lands in the left
        /// column and its editor in the right.
        /// </summary>
        private readonly TableLayoutPanel tlp;
        /// <summary>
        /// One action per row: writes the row's value back to UserSettings.
        /// </summary>
        private readonly List<Action> primeni = new List<Action>();
        /// <summary>
        /// Captured when the window is created, so OK can tell whether the small-controls flag
        /// changed and re-apply control sizes only then.
        /// </summary>
        private readonly bool smallCtrlsPre = UserSettings.SmallCtrls;

        public FrmSettings()
        {
            Text = "Settings";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(580, 640);

            tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            // The button's DialogResult closes the modal dialog after its Click handler has
            // applied and saved the values.
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 90 };
            btnOK.Click += BtnOK_Click;
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38, Padding = new Padding(4) };
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // The filling table is added before the bottom bar. Docking handles the later-added
            // bar first, so the bar takes its strip and the table fills the rest.
            Controls.Add(tlp);
            Controls.Add(pnlButtons);

            tlp.SuspendLayout();

            Naslov("Data refresh");
            // Bets use the smaller rate list. A stored rate missing from a row's list leaves that
            // combo empty, and OK then keeps the stored rate.
            DodajRefreshRate("Market data (s)", UserSettings.RefreshRatesForCombo(), UserSettings.RefreshRateMarketData, v => UserSettings.RefreshRateMarketData = v);
            DodajRefreshRate("Bets (s)", UserSettings.RefreshRatesForComboSmall(), UserSettings.RefreshRateBets, v => UserSettings.RefreshRateBets = v);
            DodajRefreshRate("Profit and loss (s)", UserSettings.RefreshRatesForCombo(), UserSettings.RefreshRateProfitLoss, v => UserSettings.RefreshRateProfitLoss = v);
            DodajBool("Same rate for all (market data rate)", UserSettings.RefreshRateSameValues, v => UserSettings.RefreshRateSameValues = v);
            DodajEnum("Profit and loss source", UserSettings.ProfitLossDS, v => UserSettings.ProfitLossDS = v);

            Naslov("Placing bets");
            // The integer setting is shown as a check box that is checked only for 1. OK writes 1
            // or 0, so a stored 2 is shown unchecked and saved as 0.
            DodajBool("Place bet form under the row", UserSettings.PlaceBetPosition == 1, v => UserSettings.PlaceBetPosition = v ? 1 : 0);
            DodajBool("Middle click closes", UserSettings.MiddleClick, v => UserSettings.MiddleClick = v);
            DodajBool("What if", UserSettings.WhatIf, v => UserSettings.WhatIf = v);
            DodajBool("Save manually entered stake", UserSettings.SaveManualStake, v => UserSettings.SaveManualStake = v);
            DodajBool("Activate the market's tab", UserSettings.PlaceBetActivateItsMarketTab, v => UserSettings.PlaceBetActivateItsMarketTab = v);
            DodajBool("Switch to the bets tab", UserSettings.AutoPrebaciNaTpLeftBets, v => UserSettings.AutoPrebaciNaTpLeftBets = v);
            DodajEnum("Stake or liability", UserSettings.StakeLiability, v => UserSettings.StakeLiability = v);
            // The row's closure edits the preset arrays in place, so UserSettings keeps the same
            // array objects.
            DodajPresete("Stakes", UserSettings.Stakes);
            DodajPresete("Liabilities", UserSettings.Liabs);

            Naslov("Price and volume");
            DodajEnum("Traded default", UserSettings.PriceVolumeTradedDefault, v => UserSettings.PriceVolumeTradedDefault = v);
            // DodajInt clamps the shown value to the range, so a stored 0 here appears as 1 and OK
            // saves 1.
            DodajInt("Traded refresh (s)", 1, 3600, UserSettings.PriceVolumeTradedRefresh, v => UserSettings.PriceVolumeTradedRefresh = v);
            DodajInt("Grid available prices", 1, 10, UserSettings.GridAvailablePricesCount, v => UserSettings.GridAvailablePricesCount = v);

            Naslov("Sounds");
            DodajBool("10 seconds before the start", UserSettings.SoundTenSecBeforeMatch, v => UserSettings.SoundTenSecBeforeMatch = v);
            DodajBool("In play", UserSettings.SoundInPlay, v => UserSettings.SoundInPlay = v);
            DodajBool("Suspended", UserSettings.SoundSuspended, v => UserSettings.SoundSuspended = v);
            DodajBool("Matched", UserSettings.SoundMatched, v => UserSettings.SoundMatched = v);
            DodajBool("Bet not placed", UserSettings.SoundBetNotPlaced, v => UserSettings.SoundBetNotPlaced = v);
            DodajBool("API alarm", UserSettings.SoundAPI_Alarm, v => UserSettings.SoundAPI_Alarm = v);
            DodajInt("API alarm limit (ms)", 200, 100000, UserSettings.SoundAPI_AlarmLimit, v => UserSettings.SoundAPI_AlarmLimit = v);
            DodajInt("API orange limit (ms)", 100, 100000, UserSettings.SoundAPI_OrangeLimit, v => UserSettings.SoundAPI_OrangeLimit = v);
            DodajInt("API red limit (ms)", 200, 100000, UserSettings.SoundAPI_RedLimit, v => UserSettings.SoundAPI_RedLimit = v);

            Naslov("Ladders and views");
            DodajEnum("Ladder rotation", UserSettings.LadderRotation, v => UserSettings.LadderRotation = v);
            DodajEnum("Ladder mouse scroll", UserSettings.LadderMouseScroll, v => UserSettings.LadderMouseScroll = v);
            DodajInt("Vertical ladder cell size", LadderGraphicsItem.MinId, LadderGraphicsItem.MaxId, UserSettings.VertLadderCellDimIndex, v => UserSettings.VertLadderCellDimIndex = v);
            DodajEnum("Matched bets display", UserSettings.MatchedDisplay, v => UserSettings.MatchedDisplay = v);
            DodajEnum("All bets sort", UserSettings.AllBetsSort, v => UserSettings.AllBetsSort = v);
            DodajEnum("Default view", UserSettings.DefaultInterface, v => UserSettings.DefaultInterface = v);
            DodajBool("Small controls", UserSettings.SmallCtrls, v => UserSettings.SmallCtrls = v);

            Naslov("Market data logger");
            DodajInt("Refresh rate (ms)", 200, 600000, UserSettings.DataLogRefreshRate, v => UserSettings.DataLogRefreshRate = v);
            DodajEnum("Depth", UserSettings.DataLogDepth, v => UserSettings.DataLogDepth = v);
            DodajBool("Traded volume", UserSettings.DataLogExTraded, v => UserSettings.DataLogExTraded = v);

            Naslov("Speed betting");
            // Play type and auto reset are edited in FrmSpeedBetting only, so this window's OK cannot write them back.
            var btnSpeedBetting = new Button { Text = "Speed betting...", AutoSize = true };
            // The speed betting dialog is modal, owned by this window and disposed after it
            // closes. Its own OK writes settings at once, whether this window then ends with OK or
            // Cancel.
            btnSpeedBetting.Click += (s, e) => { using (var frm = new FrmSpeedBetting()) frm.ShowDialog(this); };
            DodajRed("On/off, play type, auto reset, F keys", btnSpeedBetting);

            Naslov("Runner metadata columns");
            foreach (var item in UserSettings.Metadata.Podaci.Values)
            {
                var mi = item;
                // One check box per metadata settings entry, labelled with its Text and in the
                // dictionary's order; the closure sets that entry's Visible only on OK.
                DodajBool(mi.Text, mi.Visible, v => mi.Visible = v);
            }

            tlp.ResumeLayout();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Called before the row closures, which then copy each preset button's Text into the
            // preset arrays.
            UcStakeSettingsButton.AcceptValues();
            foreach (var akcija in primeni)
            {
                akcija();
            }
            // Checked after the closures, so it sees this OK's check box and market rate. With 0.5
            // s chosen for market data, bets and profit and loss both become 500 ms, whatever
            // their own rows show.
            if (UserSettings.RefreshRateSameValues)
            {
                UserSettings.RefreshRateBets = UserSettings.RefreshRateProfitLoss = UserSettings.RefreshRateMarketData;
            }

            // The dependents are refreshed only now, after every row and the shared-rate rule have
            // been written.
            LadderGraphicsItem.ApplySelectedValues(UserSettings.VertLadderCellDimIndex);
            F.Data.BfDataSupplier.LoadRefreshIntervals();
            MarketDataLogger.TimerInterval = UserSettings.DataLogRefreshRate;
            if (UserSettings.SmallCtrls != smallCtrlsPre)
            {
                FrmMain.Instance.PrimeniVelicinuKontrola();
            }
            // Raised after all values and dependents are updated, so handlers read the new
            // settings.
            LadderSettingsChanged?.Invoke(this, EventArgs.Empty);

            SettingsHandler.SaveSettings(FrmMain.Instance, UserSettings.PS);
        }

        #region Rows
        private void Naslov(string text)
        {
            // A heading is one control spanning both columns, which keeps the row flow aligned;
            // the 10-pixel top margin separates groups.
            var lbl = new Label { Text = text, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 10, 3, 3) };
            tlp.Controls.Add(lbl);
            tlp.SetColumnSpan(lbl, 2);
        }

        private void DodajRed(string text, Control ctrl)
        {
            tlp.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            // Left and right anchors stretch the editor across its column, while the label keeps
            // its natural width.
            ctrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tlp.Controls.Add(ctrl);
        }

        private void DodajBool(string text, bool value, Action<bool> set)
        {
            var chk = new CheckBox { Checked = value, AutoSize = true };
            DodajRed(text, chk);
            // The closure reads the check box when OK runs, not now.
            primeni.Add(() => set(chk.Checked));
        }

        private void DodajInt(string text, int min, int max, int value, Action<int> set)
        {
            // The initializer sets Minimum and Maximum before Value, and the clamp keeps Value
            // inside them, since NumericUpDown rejects an out-of-range Value. For example, a
            // stored 50 with a range of 200 to 100000 shows 200.
            var num = new NumericUpDown { Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)) };
            DodajRed(text, num);
            primeni.Add(() => set((int)num.Value));
        }

        /// <summary>
        /// Lists every member of T as boxed values. Selecting by the current value matches by
        /// equality, and an unmatched value leaves no selection.
        /// </summary>
        private void DodajEnum<T>(string text, T value, Action<T> set) where T : struct
        {
            var cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (var item in Enum.GetValues(typeof(T)))
            {
                cmb.Items.Add(item);
            }
            cmb.SelectedItem = value;
            DodajRed(text, cmb);
            primeni.Add(() =>
            {
                if (cmb.SelectedItem != null)
                {
                    set((T)cmb.SelectedItem);
                }
            });
        }

        /// <summary>
        /// Rates are listed in seconds (e.g. "0.33") and stored in milliseconds (330).
        /// </summary>
        private void DodajRefreshRate(string text, string[] rates, int valueMs, Action<int> set)
        {
            var cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmb.Items.AddRange(rates);
            // Each listed rate is converted to milliseconds and compared with the stored value;
            // for example, "0.33" becomes 330 and is selected when valueMs is 330. No match gives
            // a null selection.
            cmb.SelectedItem = rates.FirstOrDefault(it => (int)Math.Round(double.Parse(it) * 1000) == valueMs);
            DodajRed(text, cmb);
            primeni.Add(() =>
            {
                if (cmb.SelectedItem != null)
                {
                    set((int)Math.Round(double.Parse((string)cmb.SelectedItem) * 1000));
                }
            });
        }

        /// <summary>
        /// One UcStakeSettingsButton per preset; a click edits the value.
        /// </summary>
        private void DodajPresete(string text, string[] presets)
        {
            // 54 pixels fit two rows of buttons, each 24 high plus 1-pixel margins above and below
            // (26 in all), and WrapContents moves extra buttons to the next line.
            var flp = new FlowLayoutPanel { Height = 54, WrapContents = true, Margin = new Padding(0) };
            var buttons = new List<UcStakeSettingsButton>();
            foreach (var preset in presets)
            {
                var btn = new UcStakeSettingsButton { Text = preset, Size = new Size(42, 24), Margin = new Padding(1) };
                buttons.Add(btn);
                flp.Controls.Add(btn);
            }
            DodajRed(text, flp);
            primeni.Add(() =>
            {
                for (int i = 0; i < buttons.Count; i++)
                {
                    // Button i was created from presets[i], so its Text goes back into the same
                    // slot of the caller's array.
                    presets[i] = buttons[i].Text;
                }
            });
        }
        #endregion
    }
}
