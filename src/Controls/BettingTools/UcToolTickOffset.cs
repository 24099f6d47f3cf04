/*
 * A WinForms control for the tick offset betting tool. It loads its settings either from the
 * current market's extra info or from user defaults, shows them in its controls, and writes them
 * back whenever a control changes. Each change handler calls SaveSettings. SaveSettings returns
 * early while UcitavanjePodesavanjaUToku is true; otherwise it stores the control's state for the
 * main market. DataUc builds that state as a DataUcTickOffset from the current control values, and
 * SaveDefaultSettings stores a clone of it as the user-wide default.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.F.Data;
using System;
using System.Windows.Forms;

namespace NortaTor.Controls.BettingTools
{
    public partial class UcToolTickOffset : UcTool
    {
        public UcToolTickOffset()
        {
            InitializeComponent();
            Type = ToolType.TickOffset;
            lblHeader.Text = HeaderText = "TICK OFFSET";
            ChkToolEnabled = chkToolEnabled;
            PnlTop = pnlTop;
            pnlTop.BackColor = HeaderColor;
            LastTimeEnabledChanged = CorrectTime.Now;
            CmbRunners = cmbRunners;
            PodesiFont();
        }

        protected override void UcitajPodesavanja(ExtraMarketInfoItem emi)
        {
            // Market-specific data takes priority; when emi is null or holds no tick offset data,
            // the user defaults are used.
            var defaultData = emi?.DataUcTickOffset ?? UserSettings.DataUcTickOffset;
            UcitajPodesavanja(defaultData);
        }

        private void UcitajPodesavanja(DataUcTickOffset data)
        {
            // Assigning control values below raises their change handlers, which call
            // SaveSettings.
            ToolEnabled = data.ToolEnabled;
            LastTimeEnabledChanged = data.LastTimeEnabledChanged;
            SetSelectedRunner(data.SelectedRunId);
            chkHedge.Checked = data.Hedge;
            // NumericUpDown rejects values outside its designer range: 1 to 100 for the stake
            // percentage and 0 to 355 for the bet price.
            numStakePerc.Value = data.StakePercTrig;
            numFromBetPrice.Value = data.FromBetPrice;

            // For any other unit, both radio buttons keep their current state.
            switch (data.StakeOffsetUnit)
            {
                case ToolStopLossStakeOffset.Ticks:
                    rbTicks.Checked = true;
                    break;
                case ToolStopLossStakeOffset.PricePct:
                    rbPricePerc.Checked = true;
                    break;
            }
        }

        protected override void SaveSettings()
        {
            if (UcitavanjePodesavanjaUToku)
                return;
            var frmMain = Forms.FrmMain.Instance;
            // With no main market there is nothing to attach the settings to, so nothing is saved.
            if (frmMain.MainMCat != null)
                ExtraMarketInfo.PromeniInfoDataUcTickOffset(frmMain.MainMCat.MarketId, this);
        }

        /// <summary>
        /// Both numeric values are cast to int. With no decimal places set on either box, they
        /// already hold whole numbers.
        /// </summary>
        public override DataUc DataUc => new DataUcTickOffset
        {
            ToolEnabled = ToolEnabled,
            LastTimeEnabledChanged = LastTimeEnabledChanged,
            SelectedRunId = SelectedRunner?.RunId,
            Hedge = chkHedge.Checked,
            StakePercTrig = (int)numStakePerc.Value,
            FromBetPrice = (int)numFromBetPrice.Value,
            StakeOffsetUnit = rbTicks.Checked ? ToolStopLossStakeOffset.Ticks : ToolStopLossStakeOffset.PricePct
        };

        protected override void SaveDefaultSettings()
        {
            UserSettings.DataUcTickOffset = (DataUcTickOffset)DataUc.Clone();
        }

        private void ChkToolEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToolEnabled = chkToolEnabled.Checked;
            // The timestamp is set before saving, so the saved data records when the tool was
            // toggled.
            LastTimeEnabledChanged = CorrectTime.Now;
            SaveSettings();
        }

        private void ChkHedge_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void NumStakePerc_ValueChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void NumFromBetPrice_ValueChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void Rb_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void Num_MouseUp(object sender, MouseEventArgs e)
        {
            SelektujNumSadrzaj(sender);
        }
    }
}
