using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Forms;

namespace NortaTor.F.RunSel
{
    /// <summary>
    /// One runner of the Selections tab: a check box with the runner name. Ticking it shows the
    /// runner in the market view.
    /// </summary>
    public class UcRunnerVisible : UserControl
    {
        private readonly CheckBox chk = new CheckBox();
        static DateTime lastStamp = DateTime.MinValue;
        bool removed;

        public UcRunnerVisible(MarketCatalogue mcat, RunnerDescription runDesc)
        {
            MarketId = mcat.MarketId;
            RunDesc = runDesc;
            RunChkId = new CheckedRunnerId(runDesc.RunId.SelectionId, runDesc.RunId.Handicap);

            chk.Dock = DockStyle.Fill;
            chk.AutoEllipsis = true;
            chk.Text = Utils.HandicapToString(runDesc.RunnerName, runDesc.Handicap, mcat.Description.BettingType);
            chk.CheckedChanged += Chk_CheckedChanged;
            Controls.Add(chk);
            Dock = DockStyle.Top;
            Padding = new Padding(4, 0, 0, 0);
        }

        public string MarketId { get; }
        public RunnerDescription RunDesc { get; }
        public CheckedRunnerId RunChkId { get; }

        public event EventHandler RunnerVisibleChanged;

        public bool VisibleChecked
        {
            get => chk.Checked;
            set => chk.Checked = value;
        }

        /// <summary>
        /// Runner taken out of the market: the name is struck through.
        /// </summary>
        public bool Removed
        {
            get => removed;
            set
            {
                if (removed == value) return;
                removed = value;
                chk.Font = new Font(chk.Font, value ? FontStyle.Strikeout : FontStyle.Regular);
                chk.ForeColor = value ? Color.Gray : SystemColors.ControlText;
            }
        }

        private void Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (chk.Checked)
            {
                // Strictly increasing stamps keep the order of ticks even within one clock step.
                var now = CorrectTime.Now;
                lastStamp = now > lastStamp ? now : lastStamp.AddTicks(1);
                RunChkId.CheckedTime = lastStamp;
            }
            else
                RunChkId.CheckedTime = null;
            RunnerVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        public void AdjustControl(bool smallCtrls)
        {
            chk.Font = new Font(Fonts.FntSansSerifM, removed ? FontStyle.Strikeout : FontStyle.Regular);
            Height = smallCtrls ? 20 : 26;
        }

        /// <summary>
        /// The box of the runner in FrmMain's Selections tab, or null.
        /// </summary>
        public static UcRunnerVisible FindOnPanel(RunnerId runId)
        {
            return FrmMain.Instance.pnlRunnerSelections.Controls.OfType<UcRunnerVisible>()
                .FirstOrDefault(it => it.RunChkId.Equals(runId));
        }
    }
}
