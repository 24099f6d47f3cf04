/*
 * Backs the stop-loss tool panel: four type checkboxes, a stake offset with its unit, and a runner
 * choice. Loading pushes a DataUcStopLoss into the controls; every user change runs through the
 * event handlers, which enforce the rules between types and then call SaveSettings to store a
 * fresh DataUc snapshot against the main market. Each type checkbox's Tag holds the time it last
 * changed, and these times are saved and restored along with the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.F.Data;
using NortaTor.Forms;

namespace NortaTor.Controls.BettingTools
{
    public partial class UcToolStopLoss : UcTool
    {
        /// <summary>
        /// Filled in the same Auto, Hedge, Chase, Trail order that DatumVremenaUkljucenjaTipa()
        /// uses, so loading can match saved times to checkboxes by position.
        /// </summary>
        private Dictionary<ToolStopLossType, CheckBox> chkTypes; // da moze da se pristupi chkTypes-u po tipu
        /// <summary>
        /// 1 means the change came from outside ChkType_CheckedChanged; higher values mean a rule
        /// inside it caused the change.
        /// </summary>
        private int brPozivaChkTypeCC; // dubina ugnjezdenih poziva ChkType_CheckedChanged

        public UcToolStopLoss()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the dictionary stores the checkbox
            // instances that it creates.
            PopuniChkTypes(); // iskljucivo zbog dictionary-ja koji sadrzi chk-ove po tipu
            CmbRunners = cmbRunners;
            PnlTop = pnlTop;
            ChkToolEnabled = chkToolEnabled;
            PodesiFont();
        }

        private void UcToolStopLoss_Load(object sender, EventArgs e)
        {
            Type = ToolType.StopLoss;
            lblHeader.Text = HeaderText = "STOP LOSS";
            pnlTop.BackColor = HeaderColor;
            PodesiFont();
        }

        protected override void UcitajPodesavanja(ExtraMarketInfoItem emi)
        {
            var data = emi?.DataUcStopLoss;

            // Falls back to the user's default settings when there is no market info or it has no
            // stop-loss data.
            UcitajPodesavanja(data ?? UserSettings.DataUcStopLoss);
        }

        private void UcitajPodesavanja(DataUcStopLoss data)
        {
            ToolEnabled = data.ToolEnabled;

            var brojac = 0;

            foreach (var kSet in chkTypes)
            {
                // Setting Checked fires ChkType_CheckedChanged, which overwrites Tag with the
                // current time; assigning Tag afterwards puts the saved time back.
                kSet.Value.Checked = data.Types.Contains(kSet.Key);
                chkTypes[kSet.Key].Tag = data.DatumVremenaUkljucenjaTipa[brojac++];
            }

            // NumericUpDown throws if the value falls outside Minimum..Maximum, and the designer
            // leaves these at the defaults of 0..100.
            num.Value = data.StakeOffset;
            switch (data.StakeOffsetUnit)
            {
                case ToolStopLossStakeOffset.Ticks:
                    rbTicks.Checked = true;
                    break;
                case ToolStopLossStakeOffset.PricePct:
                    rbPrice.Checked = true;
                    break;
            }

            SetSelectedRunner(data.SelectedRunId);
        }

        protected override void SaveSettings()
        {
            // Skipped while settings are being loaded, so the programmatic changes above are not
            // written back.
            if (UcitavanjePodesavanjaUToku) return;

            var fmr = FrmMain.Instance;
            if (fmr.MainMCat != null)
            {
                ExtraMarketInfo.PromeniInfoDataUcStopLoss(fmr.MainMCat.MarketId, this);
            }
        }

        /// <summary>
        /// Builds a new snapshot on every read; SelectedRunId is null when no runner is selected.
        /// </summary>
        public override DataUc DataUc => new DataUcStopLoss
        {
            ToolEnabled = ToolEnabled,
            Types = new ToolStopLossTypes(Types),
            StakeOffset = StakeOffset,
            StakeOffsetUnit = StakeOffsetUnit,
            DatumVremenaUkljucenjaTipa = DatumVremenaUkljucenjaTipa(),
            SelectedRunId = SelectedRunner?.RunId
        };

        protected override void SaveDefaultSettings()
        {
            UserSettings.DataUcStopLoss = (DataUcStopLoss)DataUc.Clone();
        }


        // Ovde se ide gore-dole dok se ne stabilizuje
        #region Events

        private void ChkToolEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToolEnabled = chkToolEnabled.Checked;
            if (!ToolEnabled)
            {
                // C# assigns right to left, so Hedge is cleared first; otherwise clearing Auto
                // while Hedge is still on would check Auto again.
                chkAuto.Checked = chkChase.Checked = chkTrail.Checked = chkHedge.Checked = false;
            }
            else
            {
                if (!chkAuto.Checked && !chkChase.Checked && !chkTrail.Checked && !chkHedge.Checked)
                {
                    // Checking Auto runs its handler, which sets chkToolEnabled again; it is
                    // already checked, so no second event fires.
                    chkAuto.Checked = true;
                }
            }

            SaveSettings();
        }

        
        private void PopuniChkTypes()
        {
            chkTypes = new Dictionary<ToolStopLossType, CheckBox>
            {
                { ToolStopLossType.Auto, chkAuto },
                { ToolStopLossType.Hedge, chkHedge },
                { ToolStopLossType.Chase, chkChase },
                { ToolStopLossType.Trail, chkTrail }
            };
        }

        public ToolStopLossTypes Types
        {
            get
            {
                var tr = new ToolStopLossTypes();
                if (chkHedge.Checked) tr.Add(ToolStopLossType.Hedge);
                if (chkTrail.Checked) tr.Add(ToolStopLossType.Trail);
                if (chkChase.Checked) tr.Add(ToolStopLossType.Chase);
                if (chkAuto.Checked) tr.Add(ToolStopLossType.Auto);

                return tr;
            }
        }

        /// <summary>
        /// The cast drops any fraction; with the default DecimalPlaces of 0, the value is already
        /// whole.
        /// </summary>
        public int StakeOffset => (int)num.Value;

        public ToolStopLossStakeOffset StakeOffsetUnit
        {
            get => rbPrice.Checked ? ToolStopLossStakeOffset.PricePct : ToolStopLossStakeOffset.Ticks;
            set
            {
                if (value == ToolStopLossStakeOffset.PricePct)
                {
                    rbPrice.Checked = true;
                }
                else
                {
                    rbTicks.Checked = true;
                }
            }
        }

        private void ChkType_CheckedChanged(object sender, EventArgs e)
        {
            brPozivaChkTypeCC++;
            var chk = sender as CheckBox;

            // Rules: Auto and Trail exclude each other, Chase forces Auto on, Hedge needs Auto
            // unless Trail is on, and checking any type enables the tool.
            if (chk.Checked)
            {
                // O redosledu dogadjaja(kad Auto nestane, dodje Hedge): dok god se prvo dodaje novi, nece praviti gluposti...
                if (chk == chkAuto && chkAuto.Checked) chkTrail.Checked = false;
                if (chk == chkTrail && chkTrail.Checked) chkAuto.Checked = false;
                if (chk == chkChase) chkAuto.Checked = true;
                if (chk == chkHedge && !chkTrail.Checked) chkAuto.Checked = true;
                chkToolEnabled.Checked = true;
            }
            else
            {
                // ovaj deo je samo za prvu iteraciju
                if (brPozivaChkTypeCC == 1)
                {
                    // Auto cannot be turned off while Hedge is on; this re-check runs the checked
                    // branch in a nested call.
                    if (chk == chkAuto && chkHedge.Checked) chk.Checked = true;
                    if (chk == chkTrail && chkHedge.Checked) chkAuto.Checked = true;
                }
            }

            // vec je ovde iskljucen chk koji je morao da se iskljuci
            chk.Tag = CorrectTime.Now;
            SaveSettings();

            if (chk == chkChase)
            {
                // Mirrors the Chase box's state into UcToolChase.ToolEnabled.
                UcToolChase.ToolEnabled = chk.Checked;
            }

            brPozivaChkTypeCC--;
        }

        public DateTime?[] DatumVremenaUkljucenjaTipa()
        {
            // Null for any type whose Tag holds no DateTime, such as one never changed or loaded.
            return new[] { chkAuto.Tag as DateTime?, chkHedge.Tag as DateTime?, chkChase.Tag as DateTime?, chkTrail.Tag as DateTime? };
        }

        public DateTime? DatumVremeUkljucenjaTipa(ToolStopLossType tip)
        {
            // All four types are keys, so a ToolStopLossType value outside them throws
            // KeyNotFoundException.
            return chkTypes[tip].Tag as DateTime?;
        }

        public void DatumVremeUkljucenjaTipa(ToolStopLossType tip, DateTime datumVreme)
        {
            chkTypes[tip].Tag = datumVreme;
        }

        private void Num_ValueChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void Rb_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void CmbRunners_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        #endregion Events

        private void Num_MouseUp(object sender, MouseEventArgs e)
        {
            // Hands the clicked control to SelektujNumSadrzaj.
            SelektujNumSadrzaj(sender);
        }
    }
}
