/*
 * Settings panel for the fill-or-kill tool: a seconds-to-cancel number, a runner choice and an
 * on/off box, kept per market. The constructor passes the designer's controls to the UcTool base.
 * Loading takes the market's DataUcFillOrKill, or the user defaults when the market or that data
 * is absent. Each later control change calls SaveSettings to store a new DataUc snapshot for the
 * main market, and SaveDefaultSettings copies the current values into UserSettings as the new
 * defaults.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.F.Data;
using System;
using System.Windows.Forms;

namespace NortaTor.Controls.BettingTools
{
    public partial class UcToolFillOrKill : UcTool
    {
        public UcToolFillOrKill()
        {
            InitializeComponent();
            Type = ToolType.FillOrKill;
            lblHeader.Text = HeaderText = "FILL OR KILL";
            ChkToolEnabled = chkToolEnabled;
            PnlTop = pnlTop;
            pnlTop.BackColor = HeaderColor;
            LastTimeEnabledChanged = CorrectTime.Now;
            CmbRunners = cmbRunners;
            PodesiFont();
        }

        protected override void UcitajPodesavanja(ExtraMarketInfoItem emi)
        {
            // The market's own data first, else the user defaults.
            UcitajPodesavanja(emi?.DataUcFillOrKill ?? UserSettings.DataUcFillOrKill);
        }

        private void UcitajPodesavanja(DataUcFillOrKill data)
        {
            ToolEnabled = data.ToolEnabled;
            // After ToolEnabled so the stored time is what remains.
            LastTimeEnabledChanged = data.LastTimeEnabledChanged;
            SetSelectedRunner(data.SelectedRunId);
            // SecsToCancel must be within 1 to 100, the control's Minimum and default Maximum; a
            // stored 0, for example, would make this throw.
            numSecsToCancel.Value = data.SecsToCancel;
        }

        protected override void SaveSettings()
        {
            // Values set while loading fire the handlers below; nothing is written then.
            if (UcitavanjePodesavanjaUToku)
                return;
            var frmMain = Forms.FrmMain.Instance;
            // Without a main market the change is not stored anywhere.
            if (frmMain.MainMCat != null)
                ExtraMarketInfo.PromeniInfoDataUcFillOrKill(frmMain.MainMCat.MarketId, this);
        }

        public override DataUc DataUc => new DataUcFillOrKill
        {
            ToolEnabled = ToolEnabled,
            LastTimeEnabledChanged = LastTimeEnabledChanged,
            SelectedRunId = SelectedRunner?.RunId,
            SecsToCancel = (int)numSecsToCancel.Value
        };

        protected override void SaveDefaultSettings()
        {
            // Cast back to the fill-or-kill type, the clone is what a market with no data of its
            // own loads next.
            UserSettings.DataUcFillOrKill = (DataUcFillOrKill)DataUc.Clone();
        }

        private void ChkToolEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToolEnabled = chkToolEnabled.Checked;
            // Each toggle restamps the time with the current clock.
            LastTimeEnabledChanged = CorrectTime.Now;
            SaveSettings();
        }

        private void Num_ValueChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void CmbRunners_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void Num_MouseUp(object sender, MouseEventArgs e)
        {
            SelektujNumSadrzaj(sender);
        }
    }
}
