/*
 * Settings panel for the chase tool: three tick and timing numbers, a runner choice and an on/off
 * box, with values kept per market. The constructor hands the designer's controls to the UcTool
 * base. Loading takes the market's stored DataUcChase, or else the user defaults, and pushes it
 * into the controls. Every later control change calls SaveSettings, which stores a fresh DataUc
 * snapshot for the main market, and SaveDefaultSettings makes the current values the defaults for
 * markets with no data of their own.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.F.Data;
using System;
using System.Windows.Forms;

namespace NortaTor.Controls.BettingTools
{
    public partial class UcToolChase : UcTool
    {
        public UcToolChase()
        {
            InitializeComponent();
            Type = ToolType.Chase;
            lblHeader.Text = HeaderText = "CHASE";
            // Handing these controls to the base lets its shared code reach them.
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
            UcitajPodesavanja(emi?.DataUcChase ?? UserSettings.DataUcChase);
        }

        private void UcitajPodesavanja(DataUcChase data)
        {
            ToolEnabled = data.ToolEnabled;
            // After ToolEnabled so the stored time is what remains.
            LastTimeEnabledChanged = data.LastTimeEnabledChanged;
            SetSelectedRunner(data.SelectedRunId);
            // Each value must lie between the control's Minimum of 1 and its default Maximum of
            // 100, or setting Value throws ArgumentOutOfRangeException.
            numTicksToMove.Value = data.TicksToMove;
            numSecsBetweenMove.Value = data.SecsBetweenMove;
            numTotalTicksToMove.Value = data.TotalTicksToMove;
        }

        protected override void SaveSettings()
        {
            // Values set while loading fire the handlers below; nothing is written then.
            if (UcitavanjePodesavanjaUToku)
                return;
            var frmMain = Forms.FrmMain.Instance;
            // With no main market nothing is written, and the change exists only in the controls.
            if (frmMain.MainMCat != null)
                ExtraMarketInfo.PromeniInfoDataUcChase(frmMain.MainMCat.MarketId, this);
        }

        /// <summary>
        /// Built anew on each read, with the decimal control values cut to int; SelectedRunId is
        /// null when no runner is selected.
        /// </summary>
        public override DataUc DataUc => new DataUcChase
        {
            ToolEnabled = ToolEnabled,
            LastTimeEnabledChanged = LastTimeEnabledChanged,
            SelectedRunId = SelectedRunner?.RunId,
            TicksToMove = (int)numTicksToMove.Value,
            SecsBetweenMove = (int)numSecsBetweenMove.Value,
            TotalTicksToMove = (int)numTotalTicksToMove.Value
        };

        protected override void SaveDefaultSettings()
        {
            UserSettings.DataUcChase = (DataUcChase)DataUc.Clone();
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
