/*
 * Builds the window that shows one runner's price/volume chart and traded ladder, each behind its
 * own check box. Both views reload together through RefreshAll, which the refresh button, each
 * timer tick and a change of refresh interval all reach. The field marketId is set only partway
 * through the constructor, and LoadGraph skips the chart while it is still null. BrojFormi counts
 * open windows: the constructor raises it and FormClosing lowers it.
 */
using System;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Controls;

namespace NortaTor.Forms
{
    public partial class FrmPriceVolume : Form
    {
        readonly string marketId;
        readonly long selectionId;
        public FrmPriceVolume(string marketId, long selectionId, string runnerName, double lastPriceMatched)
        {
            InitializeComponent();

            cmbRefreshInterval.DataSource = Utils.PriceVolumeTradedRefreshComboBoxDataSource;
            // A new index runs CmbRefreshInterval_SelectedIndexChanged, which starts the timer and
            // refreshes at once, before this.marketId is assigned.
            cmbRefreshInterval.SelectedIndex = UserSettings.PriceVolumeTradedRefresh;

            // Clearing both boxes runs their CheckedChanged handlers, so each panel's visibility
            // and the window width follow the saved default. Note that None still shows the chart.
            chkTraded.Checked = chkPriceVolume.Checked = false;
            var defAction = UserSettings.PriceVolumeTradedDefault;
            if (defAction == PriceVolumeTradedDefault.None ||
                defAction == PriceVolumeTradedDefault.Both)
            {
                chkPriceVolume.Checked = true;
            }
            if (defAction == PriceVolumeTradedDefault.Traded ||
                defAction == PriceVolumeTradedDefault.Both)
            {
                chkTraded.Checked = true;
            }

            ladderTraded.MarketId = marketId;
            ladderTraded.SelectionId = selectionId;

            // An id such as "1.234" becomes "234" for the chart request. The ladder was already
            // given the full id.
            var ids = marketId.Split('.');
            if (ids.Length == 2)
                marketId = ids[1];

            this.marketId = marketId;
            this.selectionId = selectionId;
            Text += string.Format(" - {0}", runnerName);

            PodesiSirinuForme();

            if (lastPriceMatched != 0)
            {
                var priceIndex = Kvota.IndeksKvote(lastPriceMatched);
                priceIndex = priceIndex + 7;
                ladderScroll.IndexValue = priceIndex;
            }

            // Both controls start at the same index, so the ladder opens at the scrolled position.
            ladderTraded.ScrollIndexValue = ladderScroll.IndexValue;

            BtnRefresh_Click(this, EventArgs.Empty);

            BrojFormi++;
        }

        /// <summary>
        /// The timer is stopped while the interval changes and restarted after an immediate
        /// refresh, so the next tick comes one full new interval later.
        /// </summary>
        void SetRefreshTimer()
        {
            timer.Enabled = false;
            timer.Interval = Utils.VremeStringToInterval(cmbRefreshInterval, 60000);
            Timer_Tick(this, EventArgs.Empty);
            timer.Enabled = true;
        }

        void LoadGraph()
        {
            if (chkPriceVolume.Checked && marketId != null)
            {
                picGraph.ImageLocation = string.Format(
                    "https://xtsd.betfair.com/LoadRunnerInfoChartAction/?marketId={0}&selectionId={1}",
                    marketId, selectionId);
            }
        }

        void BtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        void RefreshAll()
        {
            if (chkPriceVolume.Checked) LoadGraph();
            if (chkTraded.Checked) ladderTraded.UcitajPodatke();
        }

        void ChkPriceVolume_CheckedChanged(object sender, EventArgs e)
        {
            pnlLeft.Visible = chkPriceVolume.Checked;
            PodesiSirinuForme();

            if (chkPriceVolume.Checked)
                LoadGraph();
        }

        void ChkTraded_CheckedChanged(object sender, EventArgs e)
        {
            pnlTraded.Visible = chkTraded.Checked;
            PodesiSirinuForme();

            if (chkTraded.Checked)
            {
                ladderTraded.UcitajPodatke();
                ladderScroll.Focus();
            }
        }

        /// <summary>
        /// With default margins of 3, the chart adds 350+6=356 and the ladder adds 180+6=186 to the
        /// frame's width. With no panel shown, the 379 floor applies.
        /// </summary>
        void PodesiSirinuForme()
        {
            // The window fits the shown panels (under Mono they are wider than designed), and is
            // never narrower than the narrow width that one view, or neither, takes.
            int panels = (chkPriceVolume.Checked ? pnlLeft.Width + pnlLeft.Margin.Horizontal : 0) +
                (chkTraded.Checked ? pnlTraded.Width + pnlTraded.Margin.Horizontal : 0);
            Width = Math.Max(379, Width - ClientSize.Width + panels);
        }

        public static int BrojFormi { get; private set; }

        void FrmPriceVolume_FormClosing(object sender, FormClosingEventArgs e)
        {
            BrojFormi--;
        }

        void LadderScroll_Scroll(object sender, ScrollEventArgs e)
        {
            // The ladder takes its index from the scroll bar and is repainted, because setting the
            // value alone does not redraw it.
            ladderTraded.ScrollIndexValue = ladderScroll.IndexValue;
            ladderTraded.Invalidate();
        }

        void LadderTraded_MouseEnter(object sender, EventArgs e)
        {
            // Focus goes to the scroll bar so that keyboard input goes to it while the pointer is
            // over the ladder.
            ladderScroll.Focus();
        }

        void ChkAlwaysOnTop_CheckedChanged(object sender, EventArgs e)
        {
            TopMost = chkAlwaysOnTop.Checked;
        }

        void CmbRefreshInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetRefreshTimer();
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            RefreshAll();
        }
    }
}
