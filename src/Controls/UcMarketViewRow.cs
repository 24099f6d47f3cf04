/*
 * Shows one market runner as a grid row: its name, optional silk image and cloth number, last
 * traded price, total matched, profit/loss labels and a strip of lay and back bet buttons. Static
 * helpers rebuild the main form's grid panel from a list of selected runner ids and skip runners
 * that already have a row. DisplayPrices pushes fresh price data into the bet buttons. A mouse-up
 * on a bet button either opens the place-bet form or, when one-click betting is open, submits an
 * order at once. The constructor subscribes to Outcome.OutcomeChanged, and the designer's Dispose
 * unsubscribes, so every row must be disposed to drop that handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.F.Outcome;
using NortaTor.F.RunSel;
using NortaTor.Forms;

namespace NortaTor.Controls
{
    public partial class UcMarketViewRow : IRunnerCtrl, IAdjustableCtrlSize
    {
        public MarketCatalogue MarketCat => mcat;
        public RunnerDescription RunnerDesc => runDesc;
        /// <summary>
        /// Setting the value also refreshes the total-matched label in compact form, so the field
        /// and the label stay in step.
        /// </summary>
        public double TotalMatched
        {
            get { return totalMatched; }
            set
            {
                totalMatched = value;
                lblTotalAmountMatched.Text = Extensions.ToStringBigC(value);
            }
        }
        public bool IsBtnFloatVisible
        {
            get { return btnFloat.Visible; }
            set { btnFloat.Visible = value; }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Rows are disposed back to front because disposing a
        /// child removes it from pnl.Controls, which shifts the later indices. Selected ids with no
        /// runner in the main catalogue are skipped. Any error is logged, and ResumeLayout in
        /// finally keeps the panel from being left suspended.
        /// </summary>
        public static void AddRunnersInit(CheckedRunnerId[] selecteds)
        {
            Panel pnl = FrmMain.Instance.PnlGrid;
            try
            {
                pnl.SuspendLayout();
                for (int i = pnl.Controls.Count - 1; i >= 0; i--)
                    if (pnl.Controls[i] is UcMarketViewRow)
                        pnl.Controls[i].Dispose();
                MarketCatalogue mcat = FrmMain.Instance.MainMCat;
                foreach (CheckedRunnerId runId in selecteds)
                {
                    RunnerDescription rd = mcat.Runners.FirstOrDefault(it => it.RunId.Equals(runId));
                    if (rd != null)
                        AddRunner(mcat, rd);
                }
                UcGridRunnerShowAll.CreateUcShowAllIN(mcat, selecteds, pnl);
                UcGridRunnerShowAll.PushDownIN(pnl);
            }
            catch (Exception ex)
            {
                NortaTor.Classes.Logger.AddToLog(ex, NortaTor.Classes.LoggerMsgType.AppMsg);
            }
            finally
            {
                pnl.ResumeLayout();
            }
        }

        /// <summary>
        /// BringToFront puts the new row at the front of the z-order; with Dock Top, each new row
        /// therefore lands below the rows added before it.
        /// </summary>
        public static void AddRunner(MarketCatalogue mcat, RunnerDescription run)
        {
            FrmMain main = FrmMain.Instance;
            if (MVR_Exists(run, main.PnlGrid))
                return;
            UcMarketViewRow mvr = new UcMarketViewRow(mcat, run, true);
            main.PnlGrid.Controls.Add(mvr);
            mvr.BringToFront();
        }

        /// <summary>
        /// A null or disposing panel counts as "exists", so AddRunner adds nothing to it. Otherwise
        /// rows are matched by RunnerDescription equality.
        /// </summary>
        public static bool MVR_Exists(RunnerDescription runDesc, Panel pnl)
        {
            if (pnl == null || pnl.Disposing || pnl.IsDisposed)
                return true;
            UcMarketViewRow found = pnl.Controls.OfType<UcMarketViewRow>()
                 .FirstOrDefault(it => it.runDesc.Equals(runDesc));
            return found != null;
        }

        private readonly MarketCatalogue mcat;
        private readonly RunnerDescription runDesc;
        /// <summary>
        /// Set by DisplayPrices and passed to every order this row places.
        /// </summary>
        int inPlayDelay;
        double totalMatched;
        /// <summary>
        /// Makes DisplaySilkData run its layout changes once, so pnlData is not shrunk by 50 px
        /// again on a repeat call.
        /// </summary>
        bool slicicaSredjena;
        Dictionary<string, string> metadata;

        private readonly BojeZaKretanjeKvote bojeZaKretanjeKvote = new BojeZaKretanjeKvote();

        /// <summary>
        /// With a null runDesc the market fields stay unset and only the tooltips and sizing are
        /// applied. The control name joins market id, selection id and handicap with "+".
        /// </summary>
        public UcMarketViewRow(MarketCatalogue mcat, RunnerDescription runDesc, bool isBtnFloatVisible)
        {
            InitializeComponent();
            SuspendLayout();
            if (runDesc != null)
            {
                #region control init
                this.mcat = mcat;
                this.runDesc = runDesc;
                IsBtnFloatVisible = isBtnFloatVisible;
                Dock = DockStyle.Top;
                Name = string.Format("{0}+{1}+{2}", mcat.MarketId, runDesc.SelectionId, runDesc.Handicap);
                #endregion

                #region public labels init
                lblRunner.Text = Utils.HandicapToString(runDesc.RunnerName, runDesc.Handicap, mcat.Description.BettingType);
                IshodOpkladeObrisi();
                lblIshod2.Margin = WhatIfIshodLabelMargin;
                #endregion

                Outcome.OutcomeChanged += Outcome_OutcomeChanged;

                if (runDesc.Metadata != null && runDesc.Metadata.ContainsKey("COLOURS_FILENAME"))
                    DisplaySilkData(runDesc.Metadata);
            }
            ttRunnerName.SetToolTip(lblRunner, lblRunner.Text);
            ttFloat.SetToolTip(btnFloat, "Make new floating form for this runner");
            AdjustControl(Utils.SmallCtrls);
            ResumeLayout();
        }

        /// <summary>
        /// Builds 2n buttons: indices 0..n-1 are LAY and n..2n-1 are BACK. Only the inner pair gets
        /// the side colour; with n = 3, index 2 gets the lay colour and index 3 the back colour.
        /// </summary>
        private void CreateBetButtons()
        {
            Utils.ClearDisposeControls(pnlBetButtons);
            int availablePricesCount = UserSettings.GridAvailablePricesCount;
            for (int i = 0; i < availablePricesCount * 2; i++)
            {
                var btn = new UcBetButton { Dock = DockStyle.Left, Side = i < availablePricesCount ? Side.LAY : Side.BACK };
                btn.MouseUp += BtnBetButton_MouseUp;
                pnlBetButtons.Controls.Add(btn);
            }
            pnlBetButtons.Controls[availablePricesCount - 1].BackColor = BetColor.Lay;
            pnlBetButtons.Controls[availablePricesCount].BackColor = BetColor.Back;
        }

        public static int TargetHeight => UserSettings.SmallCtrls ? 36 : 48;

        /// <summary>
        /// Buttons are rebuilt only when their count no longer matches the setting, which clears
        /// their prices until the next DisplayPrices. The panel width is the button count times the
        /// desired width plus 2 px, and the share button sits 10 px left of it. The VisibleChanged
        /// handler is called directly so that pnlData is resized even when visibility has not
        /// changed. In small mode the labels move up 5, 3 or 2 px; for example, lblMetadataLink
        /// goes from 25 to 20.
        /// </summary>
        public void AdjustControl(bool smallCtrls)
        {
            this.SuspendLayout();
            if (pnlBetButtons.Controls.Count != UserSettings.GridAvailablePricesCount * 2)
                CreateBetButtons();
            this.Height = TargetHeight;
            pnlBetButtons.Width = UcBetButton.DesiredWidth * pnlBetButtons.Controls.Count + 2;
            foreach (UcBetButton bet in pnlBetButtons.Controls.OfType<UcBetButton>())
                bet.Width = UcBetButton.DesiredWidth;
            btnShare.Size = smallCtrls ? new Size(48, 26) : new Size(64, 34);
            btnShare.Location = new Point(Width - pnlBetButtons.Width - btnShare.Width - 10, 6);
            BtnShare_VisibleChanged(this, EventArgs.Empty);
            btnShare.Font = Fonts.FntArialS;
            lblRunner.Font = Fonts.Bolded(Fonts.FntSansSerifM);
            lblMetadataLink.Font = Fonts.Bolded(Fonts.FntArialS);
            lblIshod3.Font = tlpIshodi.Font = Fonts.Bolded(Fonts.FntSansSerifS);
            lblIshod2.Font = lblIshod3.Font;
            lblIshod1.Font = lblIshod3.Font;
            lblLastPriceMatched.Font = Fonts.Bolded(Fonts.FntArialS);
            lblTotalAmountMatched.Font = Fonts.FntArialS;
            lblSilkNumber.Font = Fonts.FntArialS;
            picPriceVolumeChart.Image = smallCtrls ? Properties.Resources.chart_smaller : Properties.Resources.chart_small;

            int adj = smallCtrls ? 5 : 0;
            lblMetadataLink.Top = 25 - adj;
            lblTotalAmountMatched.Top = 26 - adj;
            picSilk.Top = 12 - adj;
            picSilk.Left = 52 - (smallCtrls ? 7 : 0);

            adj = smallCtrls ? 3 : 0;
            lblRunner.Top = 3 - adj;
            lblLastPriceMatched.Top = 4 - adj;
            tlpIshodi.Top = 23 - adj;

            adj = smallCtrls ? 2 : 0;
            btnShare.Top = 6 - adj;
            lblSilkNumber.Top = 3 + adj;

            ResumeLayout();
        }

        /// <summary>
        /// Rows are resized only in grid view and when the home tab is not showing; floating runner
        /// forms are adjusted in every case.
        /// </summary>
        public static void SettingChanged()
        {
            var frmMain = FrmMain.Instance;
            if (frmMain.PrikazMarketa == PrikazMarketa.Grid && !frmMain.IsHomeTabSelected)
            {
                foreach (var ctrl in frmMain.pnlRunners.Controls[0].Controls.OfType<IAdjustableCtrlSize>())
                    ctrl.AdjustControl(Utils.SmallCtrls);
            }
            GridRunnerFloatForms.AdjustForms();
        }

        /// <summary>
        /// Moves pnlData to x = 76 and narrows it to make room for the silk image and the cloth
        /// number. Saddle-cloth file names get no image. The number label shows the cloth number,
        /// and below it the stall draw in brackets when that value is non-null. A missing key
        /// throws and is logged, but the flag is already set, so the call is not retried.
        /// </summary>
        void DisplaySilkData(Dictionary<string, string> metadata)
        {
            try
            {
                if (!slicicaSredjena)
                {
                    slicicaSredjena = true;
                    pnlData.Width -= 50;
                    pnlData.Left = 76;
                    if (!metadata["COLOURS_FILENAME"].StartsWith("saddle_"))
                    {
                        picSilk.ImageLocation = "http://content-cache.betfair.com/feeds_images/Horses/SilkColours/" + metadata["COLOURS_FILENAME"];
                        picSilk.Visible = true;
                    }
                    lblSilkNumber.Text = metadata["CLOTH_NUMBER"] + (metadata["STALL_DRAW"] != null ? "\r\n(" + metadata["STALL_DRAW"] + ")" : "");
                    lblSilkNumber.Visible = true;
                    lblMetadataLink.Visible = true;
                    this.metadata = metadata;
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        void LblMetadataLink_Click(object sender, EventArgs e)
        {
            new FrmMetadata(lblRunner.Text, metadata).Show();
            // Gives focus back to the row after opening the metadata form.
            this.Focus();
        }

        void LblRunner_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lblRunner.Text);
        }

        /// <summary>
        /// The click is ignored when a place-bet submit was pressed later than the last bet-button
        /// press. A left click bets the button's own side; any other button bets the opposite side.
        /// </summary>
        async void BtnBetButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (PlaceBetForms.LastSubmitMouseDown > UcBetButton.LastMouseDown)
                return;
            UcBetButton betButton = (UcBetButton)sender;
            Side side = e.Button == MouseButtons.Left
                      ? betButton.Side
                      : betButton.Side.Inverted();
            double price;
            // An unparsable price falls back to 1.01 in the place-bet form. With one-click betting
            // nothing is placed.
            try { price = Convert.ToDouble(betButton.TextKvota); }
            catch
            {
                if (FrmOneClickBet.IsOpened)
                    return;
                price = 1.01;
            }
            // Six best prices (three back, three lay) go to the place-bet form as its ladder.
            var pricesAndSizes = BetButtonPriceSizes();
            if (!FrmOneClickBet.IsOpened)
                new FrmPlacebet(mcat.MarketId, runDesc.RunId, side, price, LastPriceMatched(), TotalMatched, pricesAndSizes, inPlayDelay, this).Show();
            else
                await Submit(mcat.MarketId, runDesc.RunId, side, price);
        }

        /// <summary>
        /// The stake comes from the one-click form, or 0.01 when it has none. In liability mode a
        /// LAY stake is liability / (price − 1), rounded to 2 places; for example, a liability of
        /// 10 at price 3.0 gives a stake of 5.00.
        /// </summary>
        public Task<bool> Submit(string marketId, RunnerId runId, Classes.TO.Side side, double price)
        {
            double size = FrmOneClickBet.GetSize() ?? 0.01d;
            if (FrmOneClickBet.StakeLiabValue == StakeLiability.Liability && side == Classes.TO.Side.LAY)
                size = Math.Round(size / (price - 1d), 2);
            return OrderActions.PlaceOrder(side, price, size, inPlayDelay, false, true, marketId, runId, lblRunner.Text, null);
        }

        public BetButtonPriceSize[] BetButtonPriceSizes()
        {
            // The panel holds n LAY buttons, the best last, then n BACK buttons, the best first.
            // Entries 0-2 are the best three back prices and 3-5 the best three lay prices, as
            // FrmPlacebet expects; with fewer than three buttons a side, the rest stay empty.
            UcBetButton[] buttons = pnlBetButtons.Controls.OfType<UcBetButton>().ToArray();
            int availablePricesCount = buttons.Length / 2;
            BetButtonPriceSize[] pricesAndSizes = new BetButtonPriceSize[6];
            // With n = 5, entry 0 takes buttons[5] and entry 3 takes buttons[4], the innermost
            // back and lay buttons.
            for (int i = 0; i < Math.Min(3, availablePricesCount); i++)
            {
                pricesAndSizes[i] = buttons[availablePricesCount + i].PriceSize;
                pricesAndSizes[3 + i] = buttons[availablePricesCount - 1 - i].PriceSize;
            }
            return pricesAndSizes;
        }

        /// <summary>
        /// Returns 0 when the label is not numeric, as with its initial "/".
        /// </summary>
        public double LastPriceMatched()
        {
            double ret;
            double.TryParse(lblLastPriceMatched.Text, out ret);
            return ret;
        }

        /// <summary>
        /// ASAP entries for the runner are cancelled before the exchange request. The bet-id query
        /// is lazy: both Count and the cancel request evaluate it over the current orders. No
        /// request is sent when nothing is EXECUTABLE.
        /// </summary>
        async Task CancelUnmatchedOrdersForRunner()
        {
            var currentOrders = BfDataSupplier.GetCurrentOrders(mcat.MarketId, runDesc.RunId);
            if (currentOrders == null)
                return;
            IEnumerable<string> unmatchedorders = currentOrders
                .Where(it => it.Status == OrderStatus.EXECUTABLE)
                .Select(it => it.BetId);
            UBetsInCDown.CancelASAPsForRunner(mcat.MarketId, runDesc.RunId);
            if (unmatchedorders.Count() > 0)
                await FrmMain.Instance.CancelBetsAsyncRequest(mcat.MarketId, unmatchedorders);
        }

        private void BtnShare_VisibleChanged(object sender, EventArgs e)
        {
            // pnlData stretches up to the share button when it is visible, otherwise up to the bet
            // buttons, with a 5 px gap. The button's X is taken as AdjustControl places it: when it
            // is shown, the row's layout has not moved it there yet.
            pnlData.Width = (btnShare.Visible ? Width - pnlBetButtons.Width - btnShare.Width - 10 : Width - pnlBetButtons.Width) - pnlData.Left - 5;
        }

        public bool BtnShareVisible => btnShare.Visible;
        public UnmatchedBet BtnShareBet => btnShare.Tag as UnmatchedBet;
        /// <summary>
        /// Needs the share button's Tag to hold an UnmatchedBet with a Profit value; otherwise this
        /// throws.
        /// </summary>
        public double BtnShareProfitLoss => BtnShareBet.Profit.Value;

        /// <summary>
        /// The button is disabled while the runner's unmatched orders are cancelled and the shared
        /// bet is placed again with the "SHR" tag, which blocks a second click in between.
        /// </summary>
        async void BtnShare_Click(object sender, EventArgs e)
        {
            var ub = btnShare.Tag as UnmatchedBet;
            if (ub == null)
                return;
            btnShare.Enabled = false;
            await CancelUnmatchedOrdersForRunner();
            await OrderActions.PlaceOrder(ub.Side, ub.Price, ub.Size, inPlayDelay, false, true, mcat.MarketId, runDesc.RunId, lblRunner.Text, "SHR");
            btnShare.Enabled = true;
        }

        /// <summary>
        /// An unparsable last price reaches the chart form as 0.
        /// </summary>
        private void PicPriceVolumeChart_Click(object sender, EventArgs e)
        {
            double lastPriceMatched;
            double.TryParse(lblLastPriceMatched.Text, out lastPriceMatched);
            var f = new FrmPriceVolume(mcat.MarketId, RunnerDesc.SelectionId, lblRunner.Text, lastPriceMatched);
            f.Show();
            this.Focus();
        }

        /// <summary>
        /// Colours are worked out from the new totals before the label text changes.
        /// FormatRunnerData returns 2n entries: the first n go to the BACK buttons in order, and
        /// LAY button i gets entry 2n−1−i. With n = 3, LAY 0, 1 and 2 take entries 5, 4 and 3, and
        /// BACK 3, 4 and 5 take entries 0, 1 and 2. The panel must already hold 2n buttons;
        /// otherwise the index or cast throws and the error is logged.
        /// </summary>
        public void DisplayPrices(Runner runner, int inPlayDelay)
        {
            SuspendLayout();
            try
            {
                bojeZaKretanjeKvote.IzracunajBoje(runner.TotalMatched, runner.LastPriceTraded);
                lblLastPriceMatched.BackColor = bojeZaKretanjeKvote.OldBojaLastTradedKockiceColor;

                int availablePricesCount = UserSettings.GridAvailablePricesCount;
                BetButtonPriceSize[] pricesAndSizes = BetButtonPriceSize.FormatRunnerData(runner, availablePricesCount);
                for (int i = 0; i < availablePricesCount; i++)
                    ((UcBetButton)pnlBetButtons.Controls[availablePricesCount + i]).PriceSize = pricesAndSizes[i];
                for (int i = 0; i < availablePricesCount; i++)
                    ((UcBetButton)pnlBetButtons.Controls[i]).PriceSize = pricesAndSizes[2 * availablePricesCount - i - 1];

                TotalMatched = runner.TotalMatched;
                lblLastPriceMatched.Text = Kvota.ToString(runner.LastPriceTraded);
                this.inPlayDelay = inPlayDelay;
                ShareProfit.BtnShareDisplay(btnShare, MarketCat.MarketId, runDesc.RunId);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            ResumeLayout();
        }

        public Point FirstBetButtonLocation => pnlBetButtons.Location;
        public int BetButtonsWidth => pnlBetButtons.Width;

        /// <summary>
        /// Events for other markets are ignored. When profit/loss is known, lblIshod1 shows the
        /// if-win amount and lblIshod2 the what-if result; when it is unknown, the labels keep
        /// their old text.
        /// </summary>
        void Outcome_OutcomeChanged(object sender, string mid)
        {
            if (MarketCat.MarketId != mid)
                return;

            RunnerProfitAndLoss currentPL = BfDataSupplier.GetCurrentProfitLoss(mid, runDesc.SelectionId);
            if (currentPL != null)
            {
                Outcome.DisplayPL(currentPL.IfWin, lblIshod1, false);
                Outcome.DisplayWhatIf(mid, runDesc.RunId, currentPL.IfWin, lblIshod2);
            }
        }

        /// <summary>
        /// The wider left margin is applied to lblIshod2 in the constructor and spaces the what-if
        /// value from the if-win value.
        /// </summary>
        static Padding whatIfIshodLabelMargin = new Padding(25, 0, 3, 0);
        public static Padding WhatIfIshodLabelMargin => whatIfIshodLabelMargin;

        static Padding regularIshodLabelMargin = new Padding(3, 0, 3, 0);
        public static Padding RegularIshodLabelMargin => regularIshodLabelMargin;

        public void IshodOpkladeObrisi()
        {
            lblIshod2.Text = lblIshod3.Text = lblIshod1.Text = "";
        }

        /// <summary>
        /// Hides the silk again when the image download fails.
        /// </summary>
        private void PicSilk_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            picSilk.Visible = e.Error == null;
        }

        /// <summary>
        /// If this runner already floats and the row sits on the main form, its float form is moved
        /// just below the row and kept on top. Otherwise a new float form is made, and when the row
        /// came from another float form, the runner is removed from that form, so the runner moves
        /// rather than being copied.
        /// </summary>
        private void BtnFloat_Click(object sender, EventArgs e)
        {
            var runnerForm = GridRunnerFloatForms.Find(MarketCat.MarketId, RunnerDesc.RunId);
            if (runnerForm != null && ParentForm is FrmMain)
            {
                runnerForm.Location = PointToScreen(new Point(0, 0));
                runnerForm.Top += Height;
                runnerForm.SetTopMost(true);
            }
            else
            {
                GridRunnerFloatForms.FloatRunner(MarketCat, RunnerDesc);
                var sourceForm = ParentForm as FrmGridRunnerFloat;
                if (sourceForm != null)
                    sourceForm.RemoveRunner(runDesc.RunId);
            }
        }

        public override string ToString()
        {
            return string.Format("UcMarketViewRow: {0}, sp: {1}", lblRunner.Text, runDesc.SortPriority);
        }

        private void UcMarketViewRow_Resize(object sender, EventArgs e)
        {
            Utils.SetLabelsToolTipActive(lblRunner, ttRunnerName);
        }
    }
}
