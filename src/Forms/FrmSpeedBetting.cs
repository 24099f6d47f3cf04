/*
 * Builds a modal, auto-sized dialog for speed betting from the current SpeedBetting and
 * UserSettings values, then has SpeedBetting fill the 24 slot editors in tlpSlots. OK validates
 * every slot before anything is written. Only after that are the slot values, play type,
 * auto-reset seconds and on/off flag saved and the dialog closed with OK. Cancel writes nothing,
 * and a static counter tracks open instances.
 */
using NortaTor.Classes;
using NortaTor.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// Speed betting settings: the on/off switch, one-key or two-key play, the auto-reset time and
    /// the twelve F-key slots (tick offset and stake). The slot editors are direct children of one
    /// table, the container SpeedBetting loads and saves.
    /// </summary>
    public class FrmSpeedBetting : Form
    {
        /// <summary>
        /// Rows F1 to F12 sit under a header row, each with a tick editor and a stake editor.
        /// </summary>
        private const int slots = 12;

        private readonly CheckBox chkEnabled;
        private readonly RadioButton rbOneKey;
        private readonly RadioButton rbTwoKeys;
        private readonly NumericUpDown nudAutoReset;
        private readonly TableLayoutPanel tlpSlots;

        public FrmSpeedBetting()
        {
            SuspendLayout();
            Text = "Speed Betting";
            Icon = Properties.Resources.logo1;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var tlpMain = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(8), Dock = DockStyle.Fill };

            chkEnabled = new CheckBox { Text = "Speed betting on (F1-F12 on a place-bet window)", AutoSize = true, Checked = SpeedBetting.Enabled };
            tlpMain.Controls.Add(chkEnabled);

            var pnlPlay = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            // Both radio buttons share one panel, so they form one group. A stored play type
            // matching neither starts with both unchecked, and OK then saves TwoKeys.
            rbOneKey = new RadioButton { Text = "One key (F key places at once)", AutoSize = true, Checked = UserSettings.SpeedBetPlayType == SpeedBetPlayType.OneKey };
            rbTwoKeys = new RadioButton { Text = "Two keys (F key, then stake digit)", AutoSize = true, Checked = UserSettings.SpeedBetPlayType == SpeedBetPlayType.TwoKeys };
            pnlPlay.Controls.Add(rbOneKey);
            pnlPlay.Controls.Add(rbTwoKeys);
            tlpMain.Controls.Add(pnlPlay);

            var pnlReset = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            pnlReset.Controls.Add(new Label { Text = "Forget a pending F key after (s, 0 = never):", AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) });
            // Clamped to 0..600 because NumericUpDown rejects a Value outside Minimum and Maximum,
            // which the initializer sets first.
            nudAutoReset = new NumericUpDown { Minimum = 0, Maximum = 600, Width = 60, Value = Math.Max(0, Math.Min(600, UserSettings.SpeedBetAutoResetSecs)) };
            pnlReset.Controls.Add(nudAutoReset);
            tlpMain.Controls.Add(pnlReset);

            tlpSlots = new TableLayoutPanel { AutoSize = true, ColumnCount = 3 };
            tlpSlots.Controls.Add(new Label { Text = "Key", AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 0, 0);
            tlpSlots.Controls.Add(new Label { Text = "Ticks (+/-)", AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 1, 0);
            tlpSlots.Controls.Add(new Label { Text = "Stake (or MAX)", AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 2, 0);
            for (int i = 1; i <= slots; i++)
            {
                tlpSlots.Controls.Add(new Label { Text = "F" + i, AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                // Names are padded to two digits; for example, i = 3 gives sbInc03 and sbStake03.
                // The editors are direct children of tlpSlots, the table handed to SpeedBetting.
                tlpSlots.Controls.Add(new UcSpeedBet { Name = $"sbInc{i:00}" }, 1, i);
                tlpSlots.Controls.Add(new UcSpeedBet { Name = $"sbStake{i:00}" }, 2, i);
            }
            tlpMain.Controls.Add(tlpSlots);

            var pnlButtons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Unlike Cancel, OK carries no DialogResult, so a click that fails validation leaves
            // the dialog open; the handler sets the result only after saving.
            var btnOk = new Button { Text = "OK" };
            btnOk.Click += BtnOk_Click;
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);
            tlpMain.Controls.Add(pnlButtons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.Add(tlpMain);
            ResumeLayout();

            // Runs after every slot editor is in tlpSlots, once for the tick column and once for
            // the stakes.
            SpeedBetting.LoadFromSettings(tlpSlots, SpeedBetCtrlType.Increments);
            SpeedBetting.LoadFromSettings(tlpSlots, SpeedBetCtrlType.Stakes);

            // Counting on Load and FormClosed counts only windows actually shown.
            Load += (s, e) => BrojFormi++;
            FormClosed += (s, e) => BrojFormi--;
        }

        /// <summary>
        /// Number of open speed betting windows.
        /// </summary>
        public static int BrojFormi { get; private set; }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // One check covers all slots before any save, so a single bad entry writes nothing.
            if (!SpeedBetting.AllValid(tlpSlots))
            {
                MessageBox.Show(this, "Some values are not valid: ticks are +N or -N, stakes a number or MAX.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SpeedBetting.SaveToSettings(tlpSlots, SpeedBetCtrlType.Increments);
            SpeedBetting.SaveToSettings(tlpSlots, SpeedBetCtrlType.Stakes);
            UserSettings.SpeedBetPlayType = rbOneKey.Checked ? SpeedBetPlayType.OneKey : SpeedBetPlayType.TwoKeys;
            UserSettings.SpeedBetAutoResetSecs = (int)nudAutoReset.Value;
            // The on/off switch is written after the slot values, play type and reset time.
            SpeedBetting.Enabled = chkEnabled.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
