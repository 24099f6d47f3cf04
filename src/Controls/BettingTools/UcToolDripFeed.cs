/*
 * Drip-feed betting tool panel: it loads its settings for the current market, or the user
 * defaults, into its controls and writes them back through SaveSettings on every change. DataUc
 * snapshots the control values into a new DataUcDripFeed, which is used both for stored settings
 * and for starting a DripFeed on Submit. The stake handlers keep the drip stake no larger than the
 * total stake.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;

namespace NortaTor.Controls.BettingTools
{
    public partial class UcToolDripFeed : UcTool
    {
        public UcToolDripFeed()
        {
            InitializeComponent();

            Type = ToolType.DripFeed;

            ChkToolEnabled = chkToolEnabled;
            PnlTop = pnlTop;
            pnlTop.BackColor = HeaderColor;
            lblHeader.Text = HeaderText = "DRIP FEED";

            LastTimeEnabledChanged = CorrectTime.Now;

            CmbRunners = cmbRunners;

            // The designer sets rbBack.Checked before RbSide_CheckedChanged is attached, so the
            // table colour has to be applied once here.
            Oboji();

            PodesiFont();
        }

        protected override void UcitajPodesavanja(ExtraMarketInfoItem emi)
        {
            // Falls back to the user-level defaults when there is no market info or it holds no
            // drip-feed settings.
            UcitajPodesavanja(emi?.DataUcDripFeed ?? UserSettings.DataUcDripFeed);
        }

        private void UcitajPodesavanja(DataUcDripFeed data)
        {
            ToolEnabled = data.ToolEnabled;
            LastTimeEnabledChanged = data.LastTimeEnabledChanged;
            SetSelectedRunner(data.SelectedRunId);

            if (data.Side.IsBack())
                rbBack.Checked = true;
            else
                rbLay.Checked = true;

            if (data.DripFeedPrice == ToolDripFeedPrice.BestAvailable)
                rbPriceBestAvailable.Checked = true;
            else
                rbPriceLastTraded.Checked = true;

            // The drip stake is set both before and after the total because Num_ValueChanged
            // clamps drip to total. For example, with total 4 and saved total 10 / drip 6, the
            // first assignment gives drip 4, the total becomes 10, and the second assignment
            // restores 6.
            numStakeDrip.Value = (Decimal)data.StakeDrip;
            numStakeTotal.Value = (Decimal)data.StakeTotal;
            numStakeDrip.Value = (Decimal)data.StakeDrip;
            numSecsBetween.Value = (Decimal)data.SecsBetween;
        }

        protected override void SaveSettings()
        {
            // Each control assignment during loading fires a change handler, so saving is skipped
            // while UcitavanjePodesavanjaUToku is set.
            if (!UcitavanjePodesavanjaUToku)
            {
                FrmMain fm = FrmMain.Instance;
                if (fm.MainMCat != null)
                    ExtraMarketInfo.PromeniInfoDataUcDripFeed(fm.MainMCat.MarketId, this);
            }
        }

        public override DataUc DataUc
        {
            get
            {
                // Builds a new object on every read; SelectedRunId is null when no runner is
                // selected, and SecsBetween is cast to int.
                return new DataUcDripFeed
                {
                    ToolEnabled = ToolEnabled,
                    LastTimeEnabledChanged = LastTimeEnabledChanged,
                    SelectedRunId = SelectedRunner?.RunId,
                    Side = rbBack.Checked ? Side.BACK : Side.LAY,
                    DripFeedPrice = rbPriceBestAvailable.Checked ? ToolDripFeedPrice.BestAvailable : ToolDripFeedPrice.LastTraded,
                    StakeTotal = (double)numStakeTotal.Value,
                    StakeDrip = (double)numStakeDrip.Value,
                    SecsBetween = (int)numSecsBetween.Value
                };
            }
        }

        protected override void SaveDefaultSettings()
        {
            UserSettings.DataUcDripFeed = (DataUcDripFeed)DataUc.Clone();
        }

        #region EVENTS

        private void ChkToolEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToolEnabled = chkToolEnabled.Checked;
            LastTimeEnabledChanged = CorrectTime.Now;
            SaveSettings();
        }

        private void RbSide_CheckedChanged(object sender, EventArgs e)
        {
            Oboji();
            SaveSettings();
        }

        private void Oboji()
        {
            tlp.BackColor = rbBack.Checked ? BetColor.Back : BetColor.Lay;
        }

        private void RbPrice_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void Num_ValueChanged(object sender, EventArgs e)
        {
            // All three numeric controls share this handler, so lowering the total below the drip
            // also pulls the drip down (total 4→1 with drip 2 gives drip 1). The nested
            // ValueChanged that follows stops because drip no longer exceeds total.
            if (numStakeDrip.Value > numStakeTotal.Value)
                numStakeDrip.Value = numStakeTotal.Value;
            SaveSettings();
        }

        private void CmbRunners_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            if (ToolEnabled && FrmMain.Instance.MainMCat != null)
            {
                // Index 0 is the "All runners" item, so a specific runner is required. Otherwise
                // the list is dropped open for the user to choose one.
                if (cmbRunners.SelectedIndex != 0)
                {
                    chkToolEnabled.Checked = true;
                    new DripFeed((DataUcDripFeed)DataUc);
                    return;
                }

                CmbRunners.DroppedDown = true;
            }
            else
                chkToolEnabled.Focus();
        }

        private void NumStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            // Runs when the field loses focus; a zero stake is replaced with Currencies.MinStake.
            if (num.Value <= 0)
                num.Value = (Decimal)Currencies.MinStake;
        }

        private void Num_Enter(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).Select(0, 10);
        }

        private void Num_MouseUp(object sender, MouseEventArgs e)
        {
            SelektujNumSadrzaj(sender);
        }

        #endregion
    }
}
