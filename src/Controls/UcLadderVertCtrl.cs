/*
 * Shows a vertical price ladder for one runner and turns clicks on it into orders. Each NoviPodaci
 * call stores the runner and market data, feeds the runner's bar graph, and draws the ladder into
 * an off-screen bitmap. That draw records indeksPrveKvote, which later lets a clicked row be
 * mapped back to a price. Mouse presses on the ladder place orders, set manual stop losses, cancel
 * unmatched bets or move them. The wheel and the thin scroll control shift the shown range and
 * redraw from the cached runner. Static events are subscribed in the constructor and detached in
 * Dispose, and the width is held at one of two values chosen by AdjustControl.
 */
namespace NortaTor.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using NortaTor.Classes;
    using NortaTor.Classes.BettingTools;
    using NortaTor.Classes.TO;
    using NortaTor.F.Data;
    using NortaTor.F.Outcome;
    using NortaTor.Forms;
    using NortaTor.Properties;

    public partial class UcLadderVertCtrl : UcLadderCtrl
    {
        /// <summary>
        /// Fixed control widths in pixels. AdjustControl picks SMALL_WIDTH for small layouts and
        /// BIG_WIDTH otherwise.
        /// </summary>
        public const int BIG_WIDTH = 380;
        public const int SMALL_WIDTH = 250;

	    /// <summary>
	    /// Width picked by AdjustControl; OnSizeChanged puts Width back to this value whenever
	    /// something else changes it.
	    /// </summary>
	    private int resWidth;
	    /// <summary>
	    /// Set while manual scrolling has the scroll control parked. The next NoviPodaci unparks
	    /// it, moves its IndexValue to the newly drawn indeksPrveKvote, and clears the flag, so the
	    /// ladder centres once.
	    /// </summary>
	    private bool centrirajZaManual;
	    private double stake;
	    private MogucaDeljenja mogucaDeljenja;
	    /// <summary>
	    /// Counts NoviPodaci calls for the current selection and handicap and restarts at zero when
	    /// either changes. The value 1 marks the first update for a runner, which loads its stake
	    /// and resets the graph reference.
	    /// </summary>
	    private int ispisiKvoteCount;
	    private GrafStapiciRunnera grafStapiciRunnera;
	    private bool slicicaSredjena;
	    private Dictionary<string, string> metadata;
	    private bool ttLmsButtonShowing;
        /// <summary>
        /// Lets LadderScroll_Scroll act on only every second scroll event whose old and new values
        /// are equal.
        /// </summary>
        private bool oprostOldNewEq;
        /// <summary>
        /// Extra offset added to the scroll IndexValue when the ladder is drawn. It changes in
        /// steps of 2 at the edge of the scroll range and goes back to zero when the pointer leaves
        /// the ladder.
        /// </summary>
        private int countIndexDelta;
        /// <summary>
        /// Filled by CrtajPodatke; LadderScroll_Scroll adds an edge step only while it is 0.
        /// </summary>
        private int prikazNaGranici;
        private bool vratiNaAutoCenter;
        /// <summary>
        /// Copy of UserSettings.LadderMouseScroll taken in FrmSettings_LadderSettingsChanged and
        /// read by the mouse enter and leave handlers.
        /// </summary>
        private LadderMouseScroll ladderMouseScroll;
        /// <summary>
        /// Set after the bar tooltip is shown and cleared on the next move, so while the pointer
        /// stays over a bar, Show runs on every second move event.
        /// </summary>
        private bool ttStapicShowing;

        public UcLadderVertCtrl()
        {
            this.InitializeComponent();
            this.IsVertical = true;

            this.SuspendLayout();
            this.Dock = DockStyle.Left;
            // The Stake setter also writes the first preset into the text box, formatted with
            // ToString2O.
            Stake = System.Convert.ToDouble(UcLadderCtrl.stakes[0]);
            this.BtnTopMost = this.btnTopMost;
            this.BtnFloat = this.btnFloat;
            this.LblIshod = this.lblIshod;
            this.LblWhatIf = this.lblWhatIf;
            this.lblIshod.Text = "";
            // Captions the preset buttons from the shared stakes array and applies the current
            // stake/liability mode.
            this.RefreshAllStakes(UcLadderCtrl.stakes, this.ucStakeLiab.Value);
            // The text box Tag records where its value came from. NetLMS makes
            // PicLadder_MouseClick restore the earlier stake after the next left-click order;
            // Regular does not.
            this.txtStake.Tag = StakeValueSource.Regular;
            this.PostaviToolTipove();
            // LMS.HasValueChanged is static, so this subscription keeps the control reachable
            // until Dispose detaches it.
            LMS.HasValueChanged += LMS_HasValueChanged;
            this.BtnNet = this.btnNet;
            this.btnNet.Enabled = false;

            DefaultStakePromenjen += UcLadderCtrl_DefaultStakePromenjen;
            this.picLadder.MouseWheel += PicLadder_MouseWheel;
            // Mono gives the wheel to the focused scroll bar, which does not scroll on it.
            this.ladderScroll.MouseWheel += PicLadder_MouseWheel;
            // Must run before the two mouse calls below, because it sets ladderMouseScroll, which
            // they switch on, and it also fits the ladder height.
            FrmSettings.LadderSettingsChanged += FrmSettings_LadderSettingsChanged;
            this.FrmSettings_LadderSettingsChanged(this, EventArgs.Empty);
            // Calling enter and then leave applies the parking rules of the current scroll mode.
            // Because the sender is this, the AutoCenter jump to indeksPrveKvote is skipped.
            this.PicLadder_MouseEnter(this, EventArgs.Empty);
            this.PicLadder_MouseLeave(this, EventArgs.Empty);
            // Manual mode starts parked and asks the first drawn update to centre once.
            if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
            {
                this.ladderScroll.Parked = true;
				this.centrirajZaManual = true;
            }

            // The bar graph scroll starts at Stapic.MaxScrollValue.
            this.ScrollStapici.Value = Stapic.MaxScrollValue;
            this.AdjustControl(Utils.SmallCtrls);
            this.ResumeLayout();
		}

        public override void AdjustControl(bool lowRes)
        {
            // resWidth has to be set before Width is assigned at the end, because OnSizeChanged
            // snaps Width to resWidth.
            this.resWidth = lowRes ? SMALL_WIDTH : BIG_WIDTH;
            this.tlpStakes.Padding = new Padding(lowRes ? 0 : 1);
            // 119 and 164 are the same base heights that UcLadderCtrl_SizeChanged uses as smallH.
            // Any height above them is rounding slack added there.
            this.pnlDonji.Height = lowRes ? 119 : 164;
            this.btnCancelAll.Font = Fonts.Bolded(Fonts.FntSansSerifM);
            this.lblWhatIf.Left = Utils.SmallCtrls ? 247 : 252;
            lblIshod.Font = lblStakeLiab.Font = lblWhatIf.Font = Fonts.Bolded(Fonts.FntSansSerifS);
            this.UcStakeLiability.StakeLiabButtonSize =  lowRes ? StakeLiabButtonSize.Small : StakeLiabButtonSize.Regular;
			this.txtStake.Font = Fonts.Bolded(Fonts.FntSansSerifM);
            // The bar scroll starts one pixel right of the column part of the graph.
            this.ScrollStapici.Left = GrafStapiciRunnera.SirinaDelaStubici + 1;
            var font = Fonts.FntSansSerifS;
            // Mono draws a button's caption only when its line fits 4 px inside each edge, so the
            // buttons and their two rows are 22 px high.
            this.tlpStakes.Height = 46;
            // Only the Button children of tlpStakes get the small font and the 22 px height; the
            // text box and label keep their settings.
            foreach (var button in this.tlpStakes.Controls.OfType<Button>())
            {
                button.Font = font;
                button.Height = 22;
            }

            this.pnlUnmatched.AdjustControl(lowRes);
            this.pnlMatched.AdjustControl(lowRes);
            this.Width = this.resWidth;
		}

        private void UcLadderVertCtrl_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            // The pin button is visible only when JeProzor is true. In that case the header
            // buttons switch to dark images and colours and the top panel is raised.
            this.btnTopMost.Visible = this.JeProzor;
            if (this.JeProzor)
            {
                this.btnClose.Image = Resources.ladder_runner_close;
                this.btnFloat.Image = Resources.ladder_runner_dock_w_15;
                this.btnClose.BackColor = this.btnFloat.BackColor = this.btnTopMost.BackColor =
                    this.btnClose.BackColorUp = this.btnTopMost.BackColorUp = this.btnFloat.BackColorUp = Utils.BackgroundColorDark;
                // Receives the pin button's left edge as the limit of the bar it adds.
                this.PovisiPnlTop(this.pnlTop, this.btnTopMost.Left);
                // Mono leaves the pin and close buttons under the bar PovisiPnlTop adds; brought to
                // the front, they are on top of it again.
                this.btnTopMost.BringToFront();
                this.btnClose.BringToFront();
            }
            else
            {
                this.ttFloat.SetToolTip(this.btnFloat, "Make new floating form for this runner");
            }

            this.ResumeLayout();
            // Re-fits the ladder height once layout has resumed.
            this.UcLadderCtrl_SizeChanged(this, EventArgs.Empty);
        }


        #region Dogadjaji

        /// <summary>
        /// -1 until the first draw. Afterwards it holds the index returned by CrtajPodatke, or the
        /// scroll IndexValue during a wheel redraw.
        /// </summary>
        private int indeksPrveKvote = -1;
        private readonly BojeZaKretanjeKvote bojeZaKretanjeKvote = new BojeZaKretanjeKvote();

        #region --- CHANGE DEFAULT STAKES ---

        public static event EventHandler DefaultStakePromenjen;
        private void UcStakeLiability_ValueChanged(object sender, EventArgs e)
        {
            // Recaptions the ten presets for the chosen mode. The label reads "STAKE", or
            // "LIAB"/"LIABILITY" depending on layout size.
            if (this.ucStakeLiab.Value == StakeLiability.Stake)
            {
                Utils.DisplayDefaultStakes(StakeLiability.Stake, this.btnStake0, this.btnStake1, this.btnStake2, this.btnStake3, this.btnStake4, this.btnStake5, this.btnStake6, this.btnStake7, this.btnStake8, this.btnStake9);
                this.lblStakeLiab.Text = "STAKE";
            }
            else
            {
                Utils.DisplayDefaultStakes(StakeLiability.Liability, this.btnStake0, this.btnStake1, this.btnStake2, this.btnStake3, this.btnStake4, this.btnStake5, this.btnStake6, this.btnStake7, this.btnStake8, this.btnStake9);
                this.lblStakeLiab.Text = Utils.SmallCtrls ? "LIAB" : "LIABILITY";
            }
            // Stores the chosen mode for this market and runner in ExtraMarketInfo.
            ExtraMarketInfo.PromeniInfo(MarketId, RunId, ucStakeLiab.Value);

            // Captions may have changed, so the preset matching the text box is marked again.
            this.ObojiDefaultStakeDugme(this.tlpStakes, this.txtStake.Text);
        }

        /// <summary>
        /// Any ladder raises this after a preset click, so every ladder re-marks the preset
        /// matching its own text.
        /// </summary>
        private void UcLadderCtrl_DefaultStakePromenjen(object sender, EventArgs e)
        {
            this.ObojiDefaultStakeDugme(this.tlpStakes, this.txtStake.Text);
        }
        #endregion


        /// <summary>
        /// Bet delay from the last MarketBook, sent with each order placed from this ladder.
        /// </summary>
        private int inPlayDelay = -1;
        /// <summary>
        /// Price of the unmatched bet picked by a first right-click on its cancel cell; -1 means
        /// nothing is picked. Drawing receives it, and the next right-click on a cancel cell moves
        /// that bet.
        /// </summary>
        private double kvotaCrveneCancelKockice = -1;

        private void BtnStake_Click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                try
                {
                    // A caption Lova.FromString cannot read throws and reaches the catch. The
                    // catch logs a user message and the exception and leaves the stake as it was.
                    double stake = Lova.FromString(button.Text);
                    this.txtStake.Text = stake.ToString2O();

                    // Regular presets become the new default stake, notify all ladders and mark
                    // the source Regular. NET and LMS give a one-off amount marked NetLMS, so the
                    // earlier stake comes back after the next left-click order.
                    if (button.Name != "btnNet" && button.Name != "btnLMS")
                    {
                        // Parses the text just written, so the default is the ToString2O-formatted
                        // value.
                        FrmPlacebet.DefaultStake = double.Parse(this.txtStake.Text);
                        this.ObojiDefaultStakeDugme(this.tlpStakes, this.txtStake.Text);
                        DefaultStakePromenjen?.Invoke(this, EventArgs.Empty);
                        this.txtStake.Tag = StakeValueSource.Regular;
                    }
                    else
                    {
                        this.txtStake.Tag = StakeValueSource.NetLMS;
                    }
                }
                catch (Exception ex)
                {
                    Logger.AddToLog("'" + button.Text + "' is not in the correct number format.", LoggerMsgType.UserMsg);
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }

        private void TxtStake_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // On a parse failure it only logs and reselects the text; e.Cancel is not set.
                double.Parse(this.txtStake.Text);
            }
            catch
            {
                Logger.AddToLog("'" + this.txtStake.Text + "' is not valid stake value. Please, enter correct number.", LoggerMsgType.UserMsg);
                this.txtStake.Focus();
                this.txtStake.SelectAll();
            }
		}

        private void TxtStake_TextChanged(object sender, EventArgs e)
        {
            // Hands the text box to the base class overload.
            this.TxtStake_TextChanged(this.txtStake);
        }

        public override UcStakeLiability UcStakeLiability => this.ucStakeLiab;

        public override void NoviPodaci(Runner runner, MarketBook mb)
        {
            // Updates can arrive while the control is being torn down, and drawing then would
            // touch disposed controls.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            base.NoviPodaci(runner, mb);

            inPlayDelay = mb.BetDelay;
            this.runner = runner;   
            // A different selection or handicap restarts the count, so stake loading and graph
            // lookup run again for the new runner.
            if (SelectionId != runner.SelectionId || Handicap != runner.Handicap)
            {
                this.ispisiKvoteCount = 0;
            }
            this.SelectionId = runner.SelectionId;
            this.Handicap = runner.Handicap;
            this.ObojiDefaultStakeDugme(this.tlpStakes, this.txtStake.Text);
            // On the first update for a runner, the manual stake from EMI is used if there is one.
            // It is formatted "0.##", so 2.50 shows as "2.5". Otherwise the default stake is
            // loaded. Clearing the graph reference makes the block below look it up again.
            if (++this.ispisiKvoteCount == 1)
            {
                var manualStakeZaRunner = this.EMI.ManualStakeZaRunnera(this.SelectionId);
                if (manualStakeZaRunner != null)
                {
                    this.txtStake.Text = manualStakeZaRunner.Value.ToString("0.##");
                }
                else
                {
                    this.UcitajDefaultStakeVrednost();
                }

                if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
                {
                    this.ladderScroll.Parked = true;
                    this.centrirajZaManual = true;
                }

                this.grafStapiciRunnera = null;
            }
            // The LMS button state and caption are refreshed on every update.
            this.LMS_HasValue();

            // After a reset, the graph is taken from EMI.GrafStapiciMarketa by RunId. If none is
            // there, one is created, added and seeded with TotalMatched. Only later updates that
            // carry a last traded price feed data into it.
            if (this.grafStapiciRunnera == null)
            {
                this.grafStapiciRunnera = this.grafStapiciRunnera ??
                                          this.EMI.GrafStapiciMarketa.Where(it => it.RunId.Equals(this.RunId)).FirstOrDefault();
                if (this.grafStapiciRunnera == null)
                {
                    this.grafStapiciRunnera = new GrafStapiciRunnera(this.RunId);
                    this.EMI.GrafStapiciMarketa.Add(this.grafStapiciRunnera);
                    this.grafStapiciRunnera.UkupnoObrnutoDoSada = runner.TotalMatched;
                }
            }
            else if (runner.LastPriceTraded != null)
            {
                this.grafStapiciRunnera.NoviPodaci((double)runner.LastPriceTraded, runner.TotalMatched,
                                                   runner.ExchangePrices.TradedVolume);
            }

            // Price movement colours are worked out from total matched and last traded price
            // before drawing, since CrtajPodatke uses them.
            bojeZaKretanjeKvote.IzracunajBoje(runner.TotalMatched, runner.LastPriceTraded);

            // LadderGraphicsVert works through static members, so Ctrl is pointed at this picture
            // box before each draw.
            LadderGraphicsVert.Ctrl = this.picLadder;
            // Drawing into an off-screen bitmap and copying it with one DrawImage puts only the
            // finished frame on screen.
            var g = this.picLadder.CreateGraphics();
            var bmp = new Bitmap(this.picLadder.ClientSize.Width, this.picLadder.ClientSize.Height);
            var gr = Graphics.FromImage(bmp);
            var rotacija = UserSettings.LadderRotation;
            LadderGraphicsVert.CrtajPozadinu(gr, rotacija);
            // Rows are drawn from the scroll IndexValue plus countIndexDelta, and the return value
            // is the top row's index. A click on row brojReda maps to KvotaIndeksa(indeksPrveKvote
            // - brojReda); for example, top index 200 and row 5 give the price at index 195.
            this.indeksPrveKvote = LadderGraphicsVert.CrtajPodatke(gr,  mb.MarketId, runner, this.ladderScroll.IndexValue + this.countIndexDelta, bojeZaKretanjeKvote, rotacija, out this.prikazNaGranici);
            // Stored for cancel-cell clicks, which place the amount Uplata returns for a row and
            // side.
            this.mogucaDeljenja = LadderGraphicsVert.PrikaziMogucaDeljenja(gr, this.mBets, this.uBetsSum, this.indeksPrveKvote, rotacija);
            LadderGraphicsVert.PrikaziUnmatchedBets(gr, this.uBetsSum, this.indeksPrveKvote, this.kvotaCrveneCancelKockice, rotacija);
            LadderGraphicsVert.CrtajStapiceStubice(gr, this.grafStapiciRunnera, this.ScrollStapici.Value, false);
            LadderGraphicsVert.PrikaziStopLoss(gr, mb.MarketId, runner, indeksPrveKvote, rotacija);

            g.DrawImage(bmp, 0, 0);
            bmp.Dispose();
            gr.Dispose();
            g.Dispose();

            // Centres manual mode once on the row just drawn, then unparks the scroll control.
            if (this.centrirajZaManual)
            {
                this.ladderScroll.Parked = false;
                this.centrirajZaManual = false;
                this.ladderScroll.IndexValue = indeksPrveKvote;
            }

            // Silk data is shown only when the runner's catalogue metadata has COLOURS_FILENAME.
            if (this.frmMain.MainMCat != null)
            {
                var runnerDescription = this.frmMain.MainMCat.Runners.Where(it => it.SelectionId == this.SelectionId).FirstOrDefault();
                if (runnerDescription != null)
                {
                    if (runnerDescription.Metadata != null && runnerDescription.Metadata.ContainsKey("COLOURS_FILENAME"))
                    {
                        this.DisplaySilkData(runnerDescription.Metadata);
                    }
                }
            }

            _ = vratiNaAutoCenter;
        }

        /// <summary>
        /// DisplaySilkData rebuilds the header only on its first run or when the cloth number
        /// differs from this value.
        /// </summary>
        private string ucitanClothNumber = "";
        private void DisplaySilkData(Dictionary<string, string> metadata)
        {
            try
            {
                // A missing CLOTH_NUMBER, COLOURS_FILENAME or STALL_DRAW key throws
                // KeyNotFoundException. The exception is caught and logged, and header parts
                // already set stay as they are.
                var clothNumber = metadata["CLOTH_NUMBER"].ToString();
                if (!this.slicicaSredjena || ucitanClothNumber != clothNumber)
                {
                    this.slicicaSredjena = true;
                    ucitanClothNumber = clothNumber;

                    this.lblRunnerName.Left = 90;

                    // Filenames starting with "saddle_" get no silk picture; only the number label
                    // and the metadata link appear.
                    if (!metadata["COLOURS_FILENAME"].StartsWith("saddle_"))
                    {
                        this.picSilk.ImageLocation = "http://content-cache.betfair.com/feeds_images/Horses/SilkColours/" + metadata["COLOURS_FILENAME"];
                        this.picSilk.Visible = true;
                    }

                    // CLOTH_NUMBER "7" with STALL_DRAW "3" gives "7" and "(3)" on the next line. A
                    // null STALL_DRAW leaves just "7".
                    this.lblSilkNumber.Text = metadata["CLOTH_NUMBER"]
                                              + (metadata["STALL_DRAW"] != null ? "\r\n(" + metadata["STALL_DRAW"] + ")" : "");
                    this.lblSilkNumber.Visible = true;
                    this.lblMetadataLink.Visible = true;
                    // Kept for LblMetadataLink_Click.
                    this.metadata = metadata;
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
		}
		/// <summary>
		/// Bound to MouseDown. One press is tested in turn against the place-bet cells, then the
		/// cancel cells, then the whole-side cancel areas. The right button switches place-bet
		/// cells to manual stop loss and cancel cells to moving bets.
		/// </summary>
		private async void PicLadder_MouseClick(object sender, MouseEventArgs e)
		{
            bool desniKlik = false;
			if (e.Button == MouseButtons.Right)
			{
				this.frmMain.LadderRightClickHandled = true;
				desniKlik = true;
			}

			if (LadderGraphicsVert.KlikNaPlaceBet(e.Location, out var side, out var brojReda))
			{
				var price = Kvota.KvotaIndeksa(this.indeksPrveKvote - brojReda);
				// A null stake returns from the whole handler, so cancel handling is skipped too.
				var sizeDesired = Utils.StakeParse(this.txtStake);

				if (sizeDesired == null)
				{
					return;
				}

				if (!desniKlik)
				{
					// A left click adjusts the typed amount for the stake/liability mode at this
					// price and side.
					sizeDesired = Utils.AdjustStake(sizeDesired.Value, price, ucStakeLiab.Value, side);

					// The size was read before this, so the order uses the NET/LMS amount while
					// the text box goes back to the earlier stake.
					if (this.txtStake.Tag is StakeValueSource src && src == StakeValueSource.NetLMS)
					{
						this.UcitajPredNetLMSVrednost();
					}

					await OrderActions.PlaceOrder(side, price, sizeDesired.Value, this.inPlayDelay, false, true, this.MarketId, this.RunId,
												  this.lblRunnerName.Text);
				}
				else
				{
					// A right click sets a stop loss at the clicked price, using the stop-loss
					// tool's types and offset settings.
					var ucStopLoss = BettingTools.UcTool.UcToolStopLoss;
					NortaTor.Classes.BettingTools.StopLoss.ManualStopLoss(MarketId, RunId, ucStopLoss.Types, sizeDesired.Value, price, side, ucStopLoss.StakeOffset, ucStopLoss.StakeOffsetUnit);
				}
			}

			// The same side and brojReda variables are reused for the cancel-cell hit test.
			var rezCancel = LadderGraphicsVert.KlikNaCancelBet(e.Location, out side, out brojReda, UserSettings.LadderRotation);
			if (rezCancel == ClickOnCancelResult.SinglePrice)
            {
                var nestoUradjeno = false;

				if (this.uBets != null)
				{
					var kvota = Kvota.KvotaIndeksa(this.indeksPrveKvote - brojReda);
                    if (!desniKlik)
                    {
                        // A left click cancels, in one request, every unmatched bet on the clicked
                        // side at exactly the clicked price.
                        var cancelBets =
                            this.uBets.Where(ub => ub.Side == side && ub.Price == kvota).Select(ub => new { ub.BetId });
                        var instructions = new List<string>();
                        foreach (var cancelBet in cancelBets)
                        {
                            instructions.Add(cancelBet.BetId);
                        }
                        if (instructions.Count > 0)
                        {
                            nestoUradjeno = true;
                            CancelBetsAsyncRequest(instructions);
                        }
                    }
                    else
                    {
                        // Second right click: moves the earlier picked bet on this side to the
                        // clicked price through its unmatched-panel control. The pick is cleared
                        // even when no bet or control is found.
                        if (this.kvotaCrveneCancelKockice != -1)
                        {
                            nestoUradjeno = true;
                            var ub = this.uBets.Where(it => it.Side == side && it.Price == this.kvotaCrveneCancelKockice).FirstOrDefault();
                            if (ub != null)
                            {
                                var ubControl = frmMain.PnlUnmatchedFindControl(ub.BetId);
                                ubControl?.ReplaceBetAsync(kvota);
                            }

                            this.kvotaCrveneCancelKockice = -1;
                        }
                        else 
                        {
                            // First right click: finds the smallest index distance from the
                            // clicked price to an unmatched bet on this side, then looks for bets
                            // exactly that far below or above.
                            var indeksKvote = Kvota.IndeksKvote(kvota);

                            int minRazlika = int.MaxValue;
                            foreach (var uBet in this.uBets.Where(it => it.Side == side))
                            {
                                var kvotaCrvenogCancela = Kvota.IndeksKvote(uBet.Price);
                                var razlika = Math.Abs(indeksKvote - kvotaCrvenogCancela);
                                if (razlika < minRazlika)
                                {
                                    minRazlika = razlika;
                                }
                            }

                            var donjaKvota = Kvota.KvotaIndeksa(indeksKvote - minRazlika, out _);
                            var gornjaKvota = Kvota.KvotaIndeksa(indeksKvote + minRazlika, out _);

                            var ubForReplace = this.uBets.Where(it => it.Side == side && (it.Price == donjaKvota || it.Price == gornjaKvota));
                            // Acts only when exactly one bet is found. Bets at indexes 100 and 106
                            // with a click at 103 give distance 3 and two candidates, so nothing
                            // moves. A single bet at 100 would be moved to the price at 103.
                            if (ubForReplace.Count() == 1)
                            {
                                nestoUradjeno = true;

                                var ub = ubForReplace.First();
                                // Right-clicking a bet's own price picks it for a later move
                                // instead of moving it.
                                if (minRazlika == 0)
                                {
                                    this.kvotaCrveneCancelKockice = kvota;
                                }
                                else 
                                {
                                    var noviSlanjeKvota = Kvota.KvotaIndeksa(indeksKvote);
                                    var ubControl = frmMain.PnlUnmatchedFindControl(ub.BetId);

                                    if (ubControl != null)
                                    {
                                        ubControl.ReplaceBetAsync(noviSlanjeKvota);
                                    }
                                    else
                                    {
                                        // With no panel control for the bet, the change is
                                        // registered in UBetsInCDown and its CORN is recorded. The
                                        // replace request is then sent straight from a background
                                        // task.
                                        var ubCDA = new UnmatchedBetForCDown(UBetsInCDown.CDownBetId,
                                                                             side,
                                                                             ub.Size,
                                                                             ub.Price,
                                                                             this.RunId,
                                                                             this.lblRunnerName.Text,
                                                                             this.MarketId,
                                                                             ub.KeepTheBet,
                                                                             CorrectTime.Now,
                                                                             ub.CustomerOrderRef,
                                                                             null,
                                                                             CDownAction.Change);
                                        F.COR.BetIdCORN.Add(ub.BetId, ub.CORN);
                                        UBetsInCDown.Add(ubCDA);

                                        var inst = new ReplaceInstruction()
                                        {
                                            BetId = ub.BetId,
                                            NewPrice = noviSlanjeKvota
                                        };

                                        await Task.Run(() =>
                                        {
                                            return BfDataSupplier.AsyncClient.ReplaceOrder(this.MarketId, inst, null);
                                        });
                                    }
                                }
                                
                            }
                        }
                    }
				}

				// If nothing was cancelled or moved and Uplata gives a nonzero amount for this row
				// and side, all unmatched orders of the runner are cancelled first. A new order
				// for that amount is then placed at the row's price, tagged "SHR".
				if (!nestoUradjeno)
				{
					if (this.mogucaDeljenja != null)
					{
						var mojeDeljenje = this.mogucaDeljenja.Uplata(brojReda, side);
						if (mojeDeljenje != 0)
						{
							await this.frmMain.CancelUnmatchedOrdersForRunner(MarketId, RunId);
							var p = Kvota.KvotaIndeksa(this.indeksPrveKvote - brojReda);
							await OrderActions.PlaceOrder(side, p, mojeDeljenje, this.inPlayDelay, false, true, this.MarketId, this.RunId,
														  this.lblRunnerName.Text, "SHR");
						}
					}
				}
			}
            

			// Whole-side areas cancel only on a left click. BtnCancelAll passes null to cancel on
			// both sides.
			if (!desniKlik)
            {
                if (rezCancel == ClickOnCancelResult.WholeSideBack || rezCancel == ClickOnCancelResult.WholeSideLay)
                {
                    await this.CancelUnmatcheds(rezCancel == ClickOnCancelResult.WholeSideBack ? (Side?)Side.BACK : (Side?)Side.LAY);
                }
            }
		}

        /// <summary>
        /// Sends one cancel request for all given ids, with the call run on a background task.
        /// </summary>
        private async void CancelBetsAsyncRequest(List<string> betIDs)
        {
            var instructions = new List<CancelInstruction>();
            foreach (string bID in betIDs)
            {
                instructions.Add(new CancelInstruction { BetId = bID });
            }

            var exReport = await Task.Run(() =>
            {
                return BfDataSupplier.AsyncClient.CancelOrders(this.MarketId, instructions, null);
            });

            // A null report leaves nothing logged and the wallet unrefreshed.
            if (exReport != null)
            {
                // Any status other than full success logs the error code; only success refreshes
                // the wallet. The per-bet reports are walked in both cases.
                if (exReport.Status != ExecutionReportStatus.SUCCESS || exReport.ErrorCode != ExecutionReportErrorCode.OK)
                {
                    Logger.AddToLog("Order is not canceled. Error: " + exReport.ErrorCode, LoggerMsgType.UserMsg);
                }
                else
                {
                    this.frmMain.RefreshWalletReq();
                }

                foreach (CancelInstructionReport s in exReport.InstructionReports)
                {
                    // For each bet confirmed cancelled, any drip feed or tick offset tied to that
                    // bet id in this market is deactivated.
                    if (s.ErrorCode == InstructionReportErrorCode.OK)
                    {
                        // Betfair je njega odjavio, ukloni podatke
                        var dripFeed = NortaTor.Classes.BettingTools.DripFeed.DripFeedForBetId(this.MarketId, s.Instruction.BetId);
                        if (dripFeed != null)
                        {
                            dripFeed.Deaktiviraj();
                        }

                        var tickoff = NortaTor.Classes.BettingTools.TickOffset.TickOffsetForBetId(this.MarketId, s.Instruction.BetId);
                        if (tickoff != null)
                        {
                            tickoff.Deaktiviraj();
                        }
                    }
                }
            }
        }

        private void LblRunnerName_TextChanged(object sender, EventArgs e)
        {
            // A new runner name clears the matched-bet controls shown under the ladder.
            Utils.ClearControls(this.pnlMatched.InnerPanel);
        }

        public override void RefreshAllStakes(string[] stakes, StakeLiability stakeLiab)
        {
            this.RefreshAllStakesCommon(stakes, this.tlpStakes);
            this.ucStakeLiab.Value = stakeLiab;
        }

        private void PicPriceVolumeChart_Click(object sender, EventArgs e)
        {
            // Opens the chart with 0 when no price has traded yet.
            var priceVolumeChart = new FrmPriceVolume(this.MarketId, this.SelectionId, this.RunnerName, this.bojeZaKretanjeKvote.LastPriceTraded ?? 0);
            priceVolumeChart.Show();
            Focus();
        }

        public void UcLadderCtrl_SizeChanged(object sender, EventArgs e)
        {
            // Example, taking VisinaCjelije as 20 with h = 537: (535 % 20) + 1 = 16. The picture
            // becomes 521 px, which is 26 cells plus 1, and the bottom panel gets smallH + 16.
            // Because the slack is added back into h, repeated calls give the same split.
            var smallH = Utils.SmallCtrls ? 119 : 164;
            var h = this.picLadder.ClientSize.Height + (this.pnlDonji.Height - smallH);
            var zaokruzivanje = (h - 2) % LadderGraphicsVert.VisinaCjelije + 1;
            this.picLadder.Height = h - zaokruzivanje;
            this.pnlDonji.Height = smallH + zaokruzivanje;
            // Places the bar scroll 2 px above the bottom panel and fits it to the first ladder
            // column, less the column part.
            this.ScrollStapici.Top = this.Height - this.pnlDonji.Height - this.ScrollStapici.Height - 2;
            this.ScrollStapici.Width = LadderGraphicsVert.SirinaPrveKolone - GrafStapiciRunnera.SirinaDelaStubici - 1;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the width fixed at the value AdjustControl chose, whatever docking or resizing
            // asks for.
            if (this.Width != resWidth)
            {
                this.Width = resWidth;
            }   
        }

        private void PnlStakeovi_MouseMove(object sender, MouseEventArgs e)
        {
            // The shared LMS tooltip helper gets the panel, the button and the flag, which it
            // updates by reference.
            this.ShowLmsToolTip(e, this.pnlStakeovi, this.btnLMS, this.ttLmsButton, ref this.ttLmsButtonShowing);
        }

        private async void BtnCancelAll_MouseDown(object sender, MouseEventArgs e)
        {
            await this.CancelUnmatcheds(null);
        }

        #region --- LMS ---

        private void UcitajDefaultStakeVrednost()
        {
            // Uses the runner's stored default stake from EMI, or the first preset caption when
            // none exists.
            if (EMI.DefaultStakes.ContainsKey(this.RunId))
            {
                this.txtStake.Text = EMI.DefaultStakes[this.RunId].ToString2O();
                return;
            }

            this.txtStake.Text = this.btnStake0.Text;
        }

        private void UcitajPredNetLMSVrednost()
        {
            try
            {
                // With no default stake set, it falls back to the first preset, or to 2 if that
                // caption is not a plain number.
                if (FrmPlacebet.DefaultStake == 0)
                {
                    if (!double.TryParse(this.btnStake0.Text, out var temp))
                    {
                        temp = 2;
                    }

                    FrmPlacebet.DefaultStake = temp;
                    this.txtStake.Text = this.btnStake0.Text;
                }
                else
                {
                    // Restores PretposlednjiStake for this selection. A missing entry throws and
                    // is logged, leaving the NET/LMS amount in the text box.
                    this.txtStake.Text = ExtraMarketInfo.VratiInfo(this.MarketId).LastEnteredStakes[this.SelectionId]
                                                        .PretposlednjiStake.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        private void LMS_HasValueChanged(object sender, EventArgs e)
        {
            this.LMS_HasValue();
        }

        private void LMS_HasValue()
        {
            // Enables the LMS button with a caption showing the value only while LMS holds one for
            // this market and runner.
            if(LMS.HasValue(this.MarketId, this.RunId))
            {
                this.btnLMS.Enabled = true;
                this.btnLMS.Text = LMS.ValueToString(this.MarketId, this.RunId);
            }
            else
            {
                this.btnLMS.Enabled = false;
                this.btnLMS.Text = "LMS";
            }
        }
        #endregion

        public double Stake
        {
            get => this.stake;
            // Writing the property rewrites the text box; typing in the box does not update this
            // field.
            set
            {
                this.stake = value;
                this.txtStake.Text = this.stake.ToString2O();
            }
        }

        #region Properties

        public override Panel PnlUnmatched => this.pnlUnmatched.InnerPanel;

        public override Panel PnlMatched => this.pnlMatched.InnerPanel;

        public override string RunnerName
        {
            get => this.lblRunnerName.Text;
            set
            {
                // Equal names are skipped so TextChanged does not clear the matched panel for
                // nothing.
                if (this.lblRunnerName.Text != value)
                {
                    this.lblRunnerName.Text = value;
                }
            }
        }
		#endregion
		#endregion
        private void PostaviToolTipove()
        {
            this.ttCancelAll.SetToolTip(this.btnCancelAll, "Cancel all bets");
            this.ttLmsButton.SetToolTip(this.btnLMS, "Last matched stake");
            this.ttNetButton.SetToolTip(this.btnNet, "Net button");

        }


        private void PicLadder_MouseWheel(object sender, MouseEventArgs e)
        {
            // The base class moves the scroll control by the wheel delta, then the ladder is
            // redrawn.
            this.MouseWheelPomeraj(this.ladderScroll, e.Delta);
            this.MouseWheelHandler();
        }

        private void MouseWheelHandler()
        {
            // The scroll IndexValue becomes the top index until NoviPodaci replaces it with the
            // value it draws. Nothing is redrawn before the first update supplies a runner.
            this.indeksPrveKvote = this.ladderScroll.IndexValue;
            if (this.runner != null)
            {
                this.NoviPodaci(this.runner, this.MarketBook);
            }
        }

        private void LadderScroll_Scroll(object sender, ScrollEventArgs e)
        {
            // On systems other than Windows 10, a scroll event with equal old and new values is
            // taken as a push past the range edge. With prikazNaGranici at 0, a value above 150
            // steps the offset by -2 and any other by +2. For example, NewValue 350 gives -2, and
            // the identical event right after is ignored.
            if (!Utils.IsWindows10)
            {
                var hvatamoPomeraj = false;
                var pomjeraj = 0;
                if (e.OldValue == e.NewValue && !this.oprostOldNewEq)
                {
                    if (this.prikazNaGranici == 0)
                    {
                        pomjeraj = e.NewValue > 150 ? -2 : 2;
                    }
                    hvatamoPomeraj = true;
                }
                this.countIndexDelta += pomjeraj;
                this.oprostOldNewEq = e.OldValue != e.NewValue || hvatamoPomeraj;
            }

            MouseWheelHandler();
        }

        private void PicLadder_MouseEnter(object sender, EventArgs e)
        {
            switch (ladderMouseScroll)
            {
                case LadderMouseScroll.AlwaysCenter:
                    this.ladderScroll.Parked = true;
                    break;
                case LadderMouseScroll.Manual:
                    this.ladderScroll.Parked = false;
                    break;
                case LadderMouseScroll.AutoCenter:
                    this.ladderScroll.Parked = false;
                    // AutoCenter jumps to the current top index only when a real mouse event
                    // arrives and a runner is set.
                    if (sender != this && this.SelectionId != -1)
                    {
                        ladderScroll.IndexValue = this.indeksPrveKvote;
                    }
                    break;
            }
            // Focus goes to the scroll control so wheel events reach it.
            ladderScroll.Focus();
        }

        private void PicLadder_MouseLeave(object sender, EventArgs e)
        {
            // Edge offsets apply only while the pointer is over the ladder.
            this.countIndexDelta = 0;
            switch (ladderMouseScroll)
            {
                case LadderMouseScroll.AutoCenter:
                    this.ladderScroll.Parked = true;
                    break;
                case LadderMouseScroll.AlwaysCenter:
                    break;
                case LadderMouseScroll.Manual:
                    break;
            }

            // Drops any what-if bet added while hovering.
            Outcome.RemoveWhatIfBet(whatIfBetId);
        }

        private void FrmSettings_LadderSettingsChanged(object sender, EventArgs e)
        {
            UcLadderCtrl_SizeChanged(this, EventArgs.Empty);

            // Manual mode parks the scroll control and asks for one centring on the next update.
            this.ladderMouseScroll = UserSettings.LadderMouseScroll;
            if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
            {
                this.ladderScroll.Parked = true;
                this.centrirajZaManual = true;
            }
        }

        private void PicLadder_MouseMove(object sender, MouseEventArgs e)
        {
            // Show tool tip 
            var stapic = this.grafStapiciRunnera?.StapicNaGrafu(e.Location);
            if (stapic != null && !ttStapicShowing)
            {
                this.ttStapic.Show(stapic.ToString(UserSettings.CurrencySign), this.picLadder, stapic.Lokacija.X + Stapic.SirinaStapica, stapic.Lokacija.Y, 1000);
                ttStapicShowing = true;
            }
            else
            {
                ttStapicShowing = false;
            }


            // With what-if enabled, hovering a place-bet cell adds or updates a what-if bet at
            // that row's price, stake and mode. A move anywhere else sets
            // UserSettings.ProfitLossDS to ProfitLossDS.BetFair.
            if (UserSettings.WhatIf && LadderGraphicsVert.Ctrl != null)
            {
                if (LadderGraphicsVert.KlikNaPlaceBet(e.Location, out var side, out var brojReda))
                {
                    var size = Utils.StakeParse(txtStake);
                    if (size == null)
                    {
                        return;
                    }

                    var kvota = Kvota.KvotaIndeksa(this.indeksPrveKvote - brojReda);
                    Outcome.AddUpdWhatIfBet(whatIfBetId, MarketId, RunId, side, size.Value, kvota, ucStakeLiab.Value);
                }
                else
                {
                    UserSettings.ProfitLossDS = ProfitLossDS.BetFair;
                }
            }
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			// The click handlers below pass on to base class overloads.
			this.BtnClose_Click(this.MarketId);
		}

		private void BtnFloat_Click(object sender, EventArgs e)
		{
			this.BtnFloat_Click(true);
		}

		private void BtnTopMost_Click(object sender, EventArgs e)
		{
			this.BtnTopMost_Click();
		}

        private void LblMetadataLink_Click(object sender, EventArgs e)
        {
            new FrmMetadata(this.lblRunnerName.Text, this.metadata).Show();
            this.Focus();
        }

        private void TxtStake_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key typed marks the value as Regular, so no restore happens after the next
            // order.
            this.txtStake.Tag = StakeValueSource.Regular;
        }

        private void ScrollStapici_Scroll(object sender, ScrollEventArgs e)
        {
            // Draws only the bar layer onto a blank bitmap over the ladder area, with the last
            // argument true.
            var g = this.picLadder.CreateGraphics();
            var bmp = new Bitmap(this.picLadder.ClientSize.Width, this.picLadder.ClientSize.Height);
            var gr = Graphics.FromImage(bmp);
            LadderGraphicsVert.CrtajStapiceStubice(gr, this.grafStapiciRunnera, this.ScrollStapici.Value, true);
            g.DrawImage(bmp, 0, 0);
            bmp.Dispose();
            gr.Dispose();
            g.Dispose();
        }

        private void TxtStake_MouseUp(object sender, MouseEventArgs e)
        {
            // Selecting all on click lets a newly typed number replace the stake.
            this.txtStake.SelectAll();
        }

        private void PnlGornji_MouseDown(object sender, MouseEventArgs e)
        {
            this.PnlGornji_MouseDown(e.Button);
		}


        private void PicLadder_Paint(object sender, PaintEventArgs e)
        {
            // Repaints use the CrtajPodatke overload without a scroll index and draw no bets,
            // shares or stop loss; those come back with the next NoviPodaci.
            LadderGraphicsVert.Ctrl = this.picLadder;
            var rotacija = UserSettings.LadderRotation;
            LadderGraphicsVert.CrtajPozadinu(e.Graphics, rotacija);
            LadderGraphicsVert.CrtajPodatke(e.Graphics, this.MarketId, this.runner, out this.prikazNaGranici);
            LadderGraphicsVert.CrtajStapiceStubice(e.Graphics, this.grafStapiciRunnera, this.ScrollStapici.Value, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            try
            {
                // These static events would keep calling into the disposed control, so each
                // handler is detached. Any error is logged and base disposal still runs.
                DefaultStakePromenjen -= UcLadderCtrl_DefaultStakePromenjen;
                LMS.HasValueChanged -= this.LMS_HasValueChanged;
                NetButton.NetButtonDataUpdated -= this.NetButton_NetButtonDataUpdated;
                FrmSettings.LadderSettingsChanged -= this.FrmSettings_LadderSettingsChanged;
				UBetsInCDown.InPlayUBetPlaced -= this.UBetsInCDdown_InPlayUBetPlaced;
                Outcome.OutcomeChanged -= this.Outcome_OutcomeChanged;
			}
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            base.Dispose(disposing);
        }
    }
}
