/*
 * Shows a stake entry box, ten preset stake buttons, LMS and NET buttons, and a stake/liability
 * switch that decides which preset values the buttons show. Clicking a button parses its caption
 * and writes the normalised amount into the box. The preset whose caption equals the box text is
 * highlighted. SetRunnerData ties the panel to a market and runner: it loads that runner's saved
 * default and hooks the shared NET data event.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.F.Data;

namespace NortaTor.Controls
{
    public partial class UcStakesPanel : UserControl, IAdjustableCtrlSize
    {
        IUcStakeLiab ucStakeLiab;

        public UcStakesPanel()
        {
            InitializeComponent();
            // Assigning through the property is what subscribes the panel to the switch's change
            // event.
            UcStakeLiab = btnStakeLiab;
            UcStakeLiab.Value = StakeLiability.Stake;

            if (!DesignMode)
                LoadDefaultStakes();
        }

        public void SetRunnerData(MarketCatalogue mcat, RunnerId runId)
        {
            MarketCat = mcat;
            RunId = runId;
            LoadDefaultStakes();

            if (runId == null)
                NetButtonEnabled = false;
            else
                NetButton.NetButtonDataUpdated += NetButton_NetButtonDataUpdated;
        }

        public MarketCatalogue MarketCat { get; private set; }
        public RunnerId RunId { get; private set; }

        ExtraMarketInfoItem EMI
        {
            get
            {
                return ExtraMarketInfo.VratiInfo(MarketCat?.MarketId);
            }
        }

        public bool NetButtonEnabled
        {
            get
            {
                return btnNet.Enabled;
            }

            set
            {
                btnNet.Enabled = value;
            }
        }

        public double? GetSize()
        {
            try
            {
                // Parses with the current culture; empty or malformed text returns null instead of
                // throwing.
                return double.Parse(txtStake.Text);
            }
            catch
            {
                return null;
            }
        }

        public void SetLMS(double? lms)
        {
            btnLMS.Enabled = lms.HasValue;
            btnLMS.Text = lms.HasValue ? lms.Value.ToString2O() : "LMS";
        }

        bool LoadDefaultStakes()
        {
            // The short-circuit keeps EMI from being read when no runner is set. Without a saved
            // default for the runner, the first preset's caption is used.
            var ok = RunId != null && EMI.DefaultStakes.ContainsKey(RunId);
            txtStake.Text = ok ? EMI.DefaultStakes[RunId].ToString2O() : btnStake1.Text;
            EmphasizeDefaultStakeButton();
            return ok;
        }

        void EmphasizeDefaultStakeButton()
        {
            var stakeText = txtStake.Text;
            // The match is an exact string compare, so a value lights a button only when both are
            // formatted alike; for example, "20" does not match "20.00".
            foreach (var bt in StakeButtons)
                bt.BackColor = bt.Text == stakeText ? Utils.DefaultStakeBackColor : Color.Gainsboro;               
        }

        IEnumerable<Button> StakeButtons
        {
            get
            {
                // The name prefix leaves out LMS and NET, whose captions come from SetLMS and
                // NetButton rather than from presets.
                return tlpStakes.Controls.OfType<Button>().Where(it => it.Name.StartsWith("btnStake"));
            }
        }

        IEnumerable<Button> StakeButtonsAll
        {
            get
            {
                return tlpStakes.Controls.OfType<Button>();
            }
        }

        void NetButton_NetButtonDataUpdated(object sender, IEnumerable<NetButtonItem> items)
        {
            if (RunId != null)
                NetButton.Display(btnNet, MarketCat.MarketId, RunId, items);
        }

        public IUcStakeLiab UcStakeLiab
        {
            get
            {
                return ucStakeLiab;
            }
            set
            {
                ucStakeLiab = value;
                if (ucStakeLiab != null)
                    ucStakeLiab.StakeLiabValueChanged += UcStakeLiab_ValueChanged;
            }
        }

        void UcStakeLiab_ValueChanged(object sender, EventArgs e)
        {
            DisplayStakes();
            if (RunId != null)
            {
                // The switch choice is stored per market and runner, so it can be restored later
                // for the same runner.
                ExtraMarketInfo.PromeniInfo(MarketCat.MarketId, RunId, ucStakeLiab.Value);
            }
        }

        public void DisplayStakes()
        {
            if (UcStakeLiab == null)
                return;
            // This order fills the top grid row (btnStake1-4) before the bottom row
            // (btnStake5-10).
            Utils.DisplayDefaultStakes(UcStakeLiab.Value, new Control[] { btnStake1, btnStake2, btnStake3, btnStake4, btnStake5, btnStake6, btnStake7, btnStake8, btnStake9, btnStake10 });
            EmphasizeDefaultStakeButton();
        }

        void BtnStake_Click(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                try
                {
                    var val = Lova.FromString(button.Text);
                    txtStake.Text = val.ToString2O();
                    // LMS and NET values are copied without re-highlighting, so the previous
                    // preset highlight stays.
                    if (button.Name != "btnNet" && button.Name != "btnLMS")
                        EmphasizeDefaultStakeButton();
                }
                catch (Exception ex)
                {
                    // On a parse failure the box keeps its old value; the user sees the bad
                    // caption, and the exception goes to the application log.
                    Logger.AddToLog("'" + button.Text + "' is not in the correct number format.", LoggerMsgType.UserMsg);
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }
        public void AdjustControl(bool smallCtrls)
        {
            var fnt = Fonts.FntArialM;
            foreach (var ctl in StakeButtonsAll)
                ctl.Font = fnt;
            btnStakeLiab.AdjustControl(smallCtrls);
            txtStake.Font = new Font(Fonts.ArialNarrow, smallCtrls ? 8.25f : 11.25f);
            // Column 0 holds the switch and the entry box; its absolute width drops from 85 to 70
            // in small mode, and the six percent columns share the rest.
            tlpStakes.ColumnStyles[0].Width = smallCtrls ? 70 : 85;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The NET event is static, so without this the disposed panel would keep receiving
            // updates.
            NetButton.NetButtonDataUpdated -= NetButton_NetButtonDataUpdated;
            if (ucStakeLiab != null)
                ucStakeLiab.StakeLiabValueChanged -= UcStakeLiab_ValueChanged;
            base.Dispose(disposing);
        }
    }
}
