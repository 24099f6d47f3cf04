/*
 * Shows one runner's price ladder laid out horizontally. Around it are stake buttons, matched and
 * unmatched bet panels and a traded-volume bar chart, and mouse actions on the ladder become
 * orders, cancels and replaces. Each market update enters through NoviPodaci, which refreshes the
 * per-runner stake and chart state. It then redraws the ladder off-screen through
 * LadderGraphicsHoriz and stores the index of the first price shown. Clicks and mouse moves map
 * the pointer back to a price through that stored index, so scrolling must update it before any
 * hit test. A static event and static sizing fields are shared by every instance, and Dispose
 * detaches the handlers.
 */
using NortaTor.Classes;
using NortaTor.Controls.BettingTools;
using NortaTor.F.Data;
using NortaTor.F.Outcome;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TO = NortaTor.Classes.TO;

namespace NortaTor.Controls
{
    /// <summary>
    /// Horizontal ladder control; the shared ladder logic, bet lists and stake helpers come from
    /// UcLadderCtrl.
    /// </summary>
    public class UcLadderHorizCtrl : UcLadderCtrl
    {
        public const int BIG_HEIGHT = 278;
        public const int SMALL_HEIGHT = 193;
        /// <summary>
        /// Right panel width for the current size mode, set in AdjustControl; the resize handler
        /// measures extra width from it. It is static, so every instance shares the width of
        /// whichever instance was adjusted last.
        /// </summary>
        private static int minWidthPnlRight;

        private double stake;
        /// <summary>
        /// Result of the last PrikaziMogucaDeljenja draw; a click on a price with nothing else to
        /// do asks it for the stake that belongs to that row.
        /// </summary>
        private MogucaDeljenja mogucaDeljenja;
        /// <summary>
        /// Counts NoviPodaci calls for the current selection and handicap; it resets to 0 when
        /// either changes, so the one-time setup on the first update runs again for a new runner.
        /// </summary>
        private int ispisiKvoteCount;
        /// <summary>
        /// Bar-chart history for this runner, taken from or added to the market-wide
        /// EMI.GrafStapiciMarketa list, so the history is reused when a runner is redrawn.
        /// </summary>
        private GrafStapiciRunnera grafStapiciRunnera;
        /// <summary>
        /// Together with ucitanClothNumber, keeps DisplaySilkData from reloading the silk picture
        /// and labels on every update.
        /// </summary>
        private bool slicicaSredjena = false;
        /// <summary>
        /// Metadata last shown by DisplaySilkData, handed to FrmMetadata when the M label is
        /// clicked.
        /// </summary>
        private Dictionary<string, string> metadata;
        /// <summary>
        /// Set while the scroll bar is parked in Manual mode; the next NoviPodaci clears it and
        /// moves the scroll bar to the freshly drawn first index.
        /// </summary>
        private bool centrirajZaManual;
        /// <summary>
        /// Bet delay from the last market book, passed to every order placed from this control; -1
        /// until the first update.
        /// </summary>
        private int inPlayDelay = -1;
        private LadderMouseScroll ladderMouseScroll;
        /// <summary>
        /// Flips on each mouse move after a bar tooltip is shown, so the bar lookup runs only on
        /// every other move.
        /// </summary>
        private bool ttStapicShowing = false;
        /// <summary>
        /// Static count of size changes across all instances; only the very first one records
        /// initialHeight.
        /// </summary>
        private static int sizeChangeCount;
        /// <summary>
        /// Static fixed height that docked instances are forced back to in OnSizeChanged.
        /// </summary>
        private static int initialHeight;
        private bool ttLmsButtonShowing;
        /// <summary>
        /// Computes the colours for price movement from total matched and last traded price; it
        /// also keeps the last traded price for the price-volume window.
        /// </summary>
        private readonly BojeZaKretanjeKvote bojeZaKretanjeKvote = new BojeZaKretanjeKvote();
        private double kvotaCrveneCancelKockice = -1; // -1 = Ne postoji crvena kockica za cancel. Realne kvote se nalaze iz intervala [1.01, 1000]
        public static event EventHandler DefaultStakePromenjen;
        /// <summary>
        /// Cloth number whose silk data is currently displayed; compared in DisplaySilkData to
        /// detect a runner change.
        /// </summary>
        private string ucitanClothNumber = "";
        /// <summary>
        /// Index into the price table of the leftmost shown price. Adding a click's row number to
        /// it gives the price the click refers to.
        /// </summary>
        private int indeksPrveKvote = -1;

        /// <summary>
        /// Builds the control, wires it to the shared stake, LMS and settings events, and applies
        /// the current settings. The order matters: the settings handler runs before the MouseEnter
        /// and MouseLeave calls so that they read the current scroll mode.
        /// </summary>
        public UcLadderHorizCtrl()
        {
            InitializeComponent();
            IsVertical = false;
            Dock = DockStyle.Top;
            lblIshod.Text = "";
            // Starts from the first entry of the stake list that RefreshAllStakes puts on the
            // buttons.
            Stake = Convert.ToDouble(stakes[0]);
            BtnTopMost = btnTopMost;
            BtnFloat = btnFloat;
            LblIshod = lblIshod;
            LblWhatIf = lblWhatIf;
            RefreshAllStakes(stakes, ucStakeLiab.Value);
            txtStake.Tag = StakeValueSource.Regular;
            PostaviToolTipove();
            LMS.HasValueChanged += LMS_HasValueChanged;
            BtnNet = btnNet;
            btnNet.Enabled = false;
            // Static event: a default stake picked on any ladder recolours the default button on
            // every ladder.
            DefaultStakePromenjen += UcLadderCtrl_DefaultStakePromenjen;
            picLadder.MouseWheel += PicLadder_MouseWheel;
            // Mono gives the wheel to the focused scroll bar, which does not scroll on it.
            ladderScroll.MouseWheel += PicLadder_MouseWheel;
            FrmSettings.LadderSettingsChanged += FrmSettings_LadderSettingsChanged;
            // Called directly so ladderMouseScroll holds the saved setting before the mouse
            // handlers below use it.
            FrmSettings_LadderSettingsChanged(this, EventArgs.Empty);
            // Extra offset added whenever the scroll bar is set from indeksPrveKvote; it is zero
            // on Windows 10.
            ladderScroll.HorizOldWinPomeraj = Utils.IsWindows10 ? 0 : 7;
            // Simulates an enter and leave with this as sender, so the parked state matches the
            // scroll mode without the AutoCenter jump. The leave also removes any what-if bet.
            PicLadder_MouseEnter(this, EventArgs.Empty);
            PicLadder_MouseLeave(this, EventArgs.Empty);

            if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
            {
                ladderScroll.Parked = centrirajZaManual = true;
            }

            AdjustControl(Utils.SmallCtrls);
        }

        /// <summary>
        /// Switches every size, position and font between the compact and normal layout. It ends by
        /// fixing the control height, which also becomes the shared initialHeight.
        /// </summary>
        public override void AdjustControl(bool smalls)
        {
            picPriceVolumeChart.Image = smalls ? Properties.Resources.chart_smaller : Properties.Resources.chart_small;
            picPriceVolumeChart.Top = smalls ? 9 : 0;
            pnlTop.Height = smalls ? 32 : 43;
            lblIshod.Top = lblWhatIf.Top = smalls ? 19 : 27;
            lblWhatIf.Font = lblStakeLiab.Font = lblIshod.Font = Fonts.Bolded(Fonts.FntSansSerifS);
            lblWhatIf.Left = Width - (smalls ? 282 : 382);
            lblTotalMatched.Font = lblLastPriceTraded.Font = Fonts.FntSansSerifS;
            lblTotalMatched.Top = smalls ? 18 : 24;
            lblLastPriceTraded.Top = smalls ? 1 : 4;
            lblMetadataLink.Font = Fonts.Bolded(Fonts.FntArialS);
            lblMetadataLink.Top = smalls ? 18 : 24;
            lblSilkNumber.Font = Fonts.FntArialS;
            lblSilkNumber.Location = smalls ? new Point(24, -2) : new Point(27, 0);
            pnlRight.Width = minWidthPnlRight = smalls ? 249 : 379;
            lblRunnerName.Top = smalls ? 2 : 5;
            // The chart scroll bar is as tall as the bar part of the chart and sits just above its
            // column part, 4 pixels up from the bottom.
            ScrollStapici.Height = GrafStapiciRunnera.SirinaDelaStapiciH - 2;
            ScrollStapici.Top = Height - GrafStapiciRunnera.SirinaDelaStubiciH - ScrollStapici.Height - 4;
            tlpBets.ColumnStyles[1].Width = smalls ? 23 : 29;
            UcStakeLiability.StakeLiabButtonSize = smalls ? StakeLiabButtonSize.Small : StakeLiabButtonSize.Big;

            // Postavi fontove za dugmice u tlpStakes
            var fnt = Fonts.FntArialS;
            foreach (Button btn in tlpStakes.Controls.OfType<Button>())
            {
                btn.Font = fnt;
            }

            // Setting Height also raises OnSizeChanged, which compares against initialHeight, so
            // initialHeight is assigned first.
            int ih = smalls ? SMALL_HEIGHT : BIG_HEIGHT;
            initialHeight = ih;
            Height = ih;
        }

        private void PostaviToolTipove()
        {
            ttCancelAll.SetToolTip(btnCancelAll, "Cancel all bets");
            ttLmsButton.SetToolTip(btnLMS, "Last matched stake");
            ttNetButton.SetToolTip(btnNet, "Net button");
        }

        #region Properties

        /// <summary>
        /// Only a control marked JeProzor shows the pin button and takes the dark button colours. A
        /// docked control instead gets a tooltip on its float button.
        /// </summary>
        private void UcLadderHorizCtrl_Load(object sender, EventArgs e)
        {
            btnTopMost.Visible = JeProzor;

            if (JeProzor)
            {
                btnClose.Image = Properties.Resources.ladder_runner_close;
                btnFloat.Image = Properties.Resources.ladder_runner_dock_w_15;
                btnFloat.BackColorUp = btnTopMost.BackColorUp = btnClose.BackColorUp = btnClose.BackColor = btnTopMost.BackColor = btnFloat.BackColor = Utils.BackgroundColorDark;
                PovisiPnlTop(pnlTop, btnTopMost.Left);
                // Mono leaves the pin and close buttons under the bar PovisiPnlTop adds; brought to
                // the front, they are on top of it again.
                btnTopMost.BringToFront();
                btnClose.BringToFront();
            }
            else
            {
                ttFloat.SetToolTip(btnFloat, "Make new floating form for this runner");
            }
        }

        public override UcStakeLiability UcStakeLiability
        {
            get { return ucStakeLiab; }
        }

        public override Panel PnlUnmatched
        {
            get { return pnlUnmatched.InnerPanel; }
        }

        public override Panel PnlMatched
        {
            get { return pnlMatched.InnerPanel; }
        }

        public override string RunnerName
        {
            get
            {
                return lblRunnerName.Text;
            }
            set
            {
                // Assigning only on a real change avoids raising TextChanged, whose handler
                // empties the matched bets panel.
                if (lblRunnerName.Text != value)
                {
                    lblRunnerName.Text = value;
                }
            }
        }

        /// <summary>
        /// Setting Stake also rewrites the stake text box. Reading it returns the last value set,
        /// not what the user has since typed.
        /// </summary>
        public double Stake
        {
            get
            {
                return stake;
            }
            set
            {
                stake = value;
                txtStake.Text = stake.ToString2O();
            }
        }

        /// <summary>
        /// Fills the stake box with this runner's stored default stake if EMI has one, else with
        /// the first stake button's text.
        /// </summary>
        private void UcitajDefaultStakeVrednost()
        {
            if (EMI.DefaultStakes.ContainsKey(RunId))
            {
                txtStake.Text = EMI.DefaultStakes[RunId].ToString2O();
            }
            else
            {
                txtStake.Text = btnStake0.Text;
            }
        }
        #endregion Properties

        /// <summary>
        /// Handles one market update for this runner and redraws the ladder. On the first update
        /// for a runner it loads the stake and parks the manual scroll. It then keeps the bar chart
        /// history, draws every layer into a bitmap and copies that to the screen in one step.
        /// Scrolling calls it again with the last runner and book.
        /// </summary>
        public override void NoviPodaci(TO.Runner runner, TO.MarketBook mb)
        {
            // Updates can still arrive while the form closes; drawing on a disposed control would
            // throw.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            base.NoviPodaci(runner, mb);
            this.inPlayDelay = mb.BetDelay;
            this.runner = runner;
            if (SelectionId != runner.SelectionId || Handicap != runner.Handicap)
            {
                // A different selection or handicap means a new runner is shown, so the
                // first-update setup must run again.
                ispisiKvoteCount = 0;
            }

            SelectionId = runner.SelectionId;
            Handicap = runner.Handicap;
            ObojiDefaultStakeDugme(tlpStakes, txtStake.Text);

            // Stake loading runs once per runner. A manual stake for this selection, such as 3.5
            // shown as "3.5", wins over the stored default.
            if (++ispisiKvoteCount == 1)
            {
                var mStake = EMI.ManualStakeZaRunnera(SelectionId);
                if (mStake != null)
                {
                    txtStake.Text = mStake.Value.ToString("0.##");
                }
                else
                {
                    UcitajDefaultStakeVrednost();
                }
                
                if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
                {
                    ladderScroll.Parked = true;
                    centrirajZaManual = true;
                }
            }

            LMS_HasValue();

            // The cached chart belongs to another runner, so it is dropped and looked up again
            // below.
            if (grafStapiciRunnera != null && !runner.RunId.Equals(grafStapiciRunnera.RunId))
            {
                grafStapiciRunnera = null;
            }

            if (grafStapiciRunnera == null)
            {
                // A new chart starts with the current total matched as its baseline. Later updates
                // feed it only when a last traded price exists.
                grafStapiciRunnera = grafStapiciRunnera ?? EMI.GrafStapiciMarketa.Where(it => it.RunId.Equals(RunId)).FirstOrDefault();

                if (grafStapiciRunnera == null)
                {
                    grafStapiciRunnera = new GrafStapiciRunnera(RunId);
                    EMI.GrafStapiciMarketa.Add(grafStapiciRunnera);
                    grafStapiciRunnera.UkupnoObrnutoDoSada = runner.TotalMatched;
                }
            }
            else if (runner.LastPriceTraded.HasValue)
            {
                grafStapiciRunnera.NoviPodaci(runner.LastPriceTraded.Value, runner.TotalMatched, runner.ExchangePrices.TradedVolume);
            }

            bojeZaKretanjeKvote.IzracunajBoje(runner.TotalMatched, runner.LastPriceTraded);

            LadderGraphicsHoriz.Ctrl = picLadder;

            // Drawing into bm first and copying once shows the ladder without partial frames. All
            // three objects are disposed after the copy.
            var gr = picLadder.CreateGraphics();
            var bm = new Bitmap(picLadder.ClientSize.Width, picLadder.ClientSize.Height);
            var gr1 = Graphics.FromImage(bm);
            var rotation = UserSettings.LadderRotation;
            LadderGraphicsHoriz.CrtajPozadinu(gr1, rotation);

            // Vraca index prve kvote za prikaz. Ona se skroluje po potrebi dok se neuralgicna kvota ne prikaze u centru.
            indeksPrveKvote = LadderGraphicsHoriz.CrtajPodatke(gr1, mb.MarketId, runner, ladderScroll.IndexValue, bojeZaKretanjeKvote, rotation);

            mogucaDeljenja = LadderGraphicsHoriz.PrikaziMogucaDeljenja(gr1, mBets, uBetsSum, indeksPrveKvote, rotation, picLadder);
            LadderGraphicsHoriz.PrikaziUnmatchedBets(gr1, uBetsSum, indeksPrveKvote, kvotaCrveneCancelKockice, rotation, picLadder);
            LadderGraphicsHoriz.CrtajStapiceStubice(gr1, grafStapiciRunnera, ScrollStapici.Value);
            LadderGraphicsHoriz.PrikaziStopLoss(gr1, mb.MarketId, runner, indeksPrveKvote, rotation);

            lblTotalMatched.Text = runner.TotalMatched.ToStringBigC();
            if (runner.LastPriceTraded != null)
            {
                lblLastPriceTraded.Text = Kvota.ToString(runner.LastPriceTraded.Value);
                lblLastPriceTraded.BackColor = bojeZaKretanjeKvote.OldBojaLastTradedKockiceColor;
            }

            gr.DrawImage(bm, 0, 0);
            gr.Dispose();
            bm.Dispose();
            gr1.Dispose();

            // The first draw after entering Manual mode decides the centred position; the scroll
            // bar is unparked there so manual scrolling starts from the view the user sees.
            if (centrirajZaManual)
            {
                ladderScroll.Parked = false;
                centrirajZaManual = false;
                ladderScroll.IndexValue = indeksPrveKvote + ladderScroll.HorizOldWinPomeraj;
            }

            // Silk data is shown only when the main catalogue has this selection and its metadata
            // includes a colours file name.
            if (frmMain.MainMCat != null)
            {
                var runnerMeta = frmMain.MainMCat.Runners.Where(it => it.SelectionId == SelectionId).FirstOrDefault();
                if (runnerMeta != null)
                {
                    if (runnerMeta.Metadata != null && runnerMeta.Metadata.ContainsKey("COLOURS_FILENAME"))
                    {
                        DisplaySilkData(runnerMeta.Metadata);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the silk picture, cloth number and optional stall draw, and keeps the metadata for
        /// the M link. It redraws only on the first call or when the cloth number changes. A
        /// missing CLOTH_NUMBER or STALL_DRAW key throws KeyNotFoundException, which is logged, and
        /// the labels stay as they were.
        /// </summary>
        private void DisplaySilkData(Dictionary<string, string> metadata)
        {
            try
            {
                var clothNumber = metadata["CLOTH_NUMBER"].ToString();
                if (!slicicaSredjena || ucitanClothNumber != clothNumber)
                {
                    slicicaSredjena = true;
                    ucitanClothNumber = clothNumber;
                    lblRunnerName.Left = 90;
                    // File names starting with saddle_ get no picture; only the number label is
                    // shown for them.
                    if (!metadata["COLOURS_FILENAME"].StartsWith("saddle_"))
                    {
                        picSilk.ImageLocation = "http://content-cache.betfair.com/feeds_images/Horses/SilkColours/" + metadata["COLOURS_FILENAME"];
                        picSilk.Visible = true;
                    }

                    // A stall draw goes on a second line in brackets, for example cloth 4 with
                    // draw 7 gives "4" then "(7)".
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

        private void LMS_HasValueChanged(object sender, EventArgs e)
        {
            LMS_HasValue();
        }

        /// <summary>
        /// Enables the LMS button and shows the stored value when LMS has one for this market and
        /// runner; otherwise it disables the button and restores the plain caption.
        /// </summary>
        private void LMS_HasValue()
        {
            if (LMS.HasValue(MarketId, RunId))
            {
                btnLMS.Enabled = true;
                btnLMS.Text = LMS.ValueToString(MarketId, RunId);
            }
            else
            {
                btnLMS.Enabled = false;
                btnLMS.Text = "LMS";
            }
        }

        private void UcLadderCtrl_DefaultStakePromenjen(object sender, EventArgs e)
        {
            ObojiDefaultStakeDugme(tlpStakes, txtStake.Text);
        }

        /// <summary>
        /// Moves the scroll bar by the wheel delta, then redraws at the new position.
        /// </summary>
        private void PicLadder_MouseWheel(object sender, MouseEventArgs e)
        {
            MouseWheelPomeraj(ladderScroll, e.Delta);
            MouseWheelHandler();
        }

        /// <summary>
        /// Vraca index u collectionu Kvote.Kvote, koji je poravnat sa korisnicki skrolovanim ladderom
        /// </summary>
        public int IndeksPrveKvote 
        {
            get { return indeksPrveKvote; }
        }

        /// <summary>
        /// Scroll bar moves redraw the same way as the wheel.
        /// </summary>
        private void LadderScroll_Scroll(object sender, ScrollEventArgs e)
        {
            MouseWheelHandler();
        }

        /// <summary>
        /// Copies the scroll position into indeksPrveKvote, then redraws with the last runner and
        /// market book. Before the first update runner is null and nothing is drawn.
        /// </summary>
        private void MouseWheelHandler()
        {
            indeksPrveKvote = ladderScroll.IndexValue;
            if (runner != null)
            {
                NoviPodaci(runner, MarketBook);
            }
        }

        private void PicPriceVolumeChart_Click(object sender, EventArgs e)
        {
            // Passes 0 as the last traded price when none has been seen yet.
            new FrmPriceVolume(MarketId, SelectionId, RunnerName, bojeZaKretanjeKvote.LastPriceTraded == null ? 0 : bojeZaKretanjeKvote.LastPriceTraded.Value).Show();
            Focus();
        }

        private void LblMetadataLink_Click(object sender, EventArgs e)
        {
            new FrmMetadata(lblRunnerName.Text, metadata).Show();
            Focus();
        }

        /// <summary>
        /// Any key typed in the stake box marks the stake as user-entered, so a later click does
        /// not restore a pre-NET or pre-LMS stake.
        /// </summary>
        private void TxtStake_KeyUp(object sender, KeyEventArgs e)
        {
            txtStake.Tag = StakeValueSource.Regular;
        }

        /// <summary>
        /// Only checks that the text parses as a number. On failure it logs a user message and
        /// selects the text again, but e.Cancel is not set.
        /// </summary>
        private void TxtStake_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double.Parse(txtStake.Text);
            }
            catch
            {
                Logger.AddToLog("'" + txtStake.Text + "' is not valid stake value. Please, enter correct number.", LoggerMsgType.UserMsg);
                txtStake.Focus();
                txtStake.SelectAll();
            }
        }

        private void TxtStake_TextChanged(object sender, EventArgs e)
        {
            TxtStake_TextChanged(txtStake);
        }

        /// <summary>
        /// Copies a stake button's value into the stake box. Ordinary stake buttons also become the
        /// default stake, recolour the default button and notify every ladder through the static
        /// event. The NET and LMS buttons only mark the stake as NetLMS, so the next order restores
        /// the earlier stake afterwards.
        /// </summary>
        private void BtnStake_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;

            if (btn != null)
            {
                try
                {
                    // Text that Lova.FromString cannot read ends in the catch below and leaves the
                    // stake box unchanged.
                    var stakeVred = Lova.FromString(btn.Text);
                    txtStake.Text = stakeVred.ToString("0.##");
                    if (btn.Name != "btnNet" && btn.Name != "btnLMS")
                    {
                        FrmPlacebet.DefaultStake = double.Parse(txtStake.Text);
                        ObojiDefaultStakeDugme(tlpStakes, txtStake.Text);
                        DefaultStakePromenjen?.Invoke(this, EventArgs.Empty);
                        txtStake.Tag = StakeValueSource.Regular;
                    }
                    else
                    {
                        txtStake.Tag = StakeValueSource.NetLMS;
                    }
                }
                catch
                {
                    Logger.AddToLog("'" + btn.Text + "' is not in the correct number format.", LoggerMsgType.UserMsg);
                }
            }
        }

        /// <summary>
        /// Switches the stake buttons and label between stake and liability meaning and stores the
        /// choice for this market and runner. Nothing happens before a market is assigned.
        /// </summary>
        private void UcStakeLiability_ValueChanged(object sender, EventArgs e)
        {
            if (MarketId == null)
            {
                return;
            }

            if (ucStakeLiab.Value.IsStake())
            {
                Utils.DisplayDefaultStakes(StakeLiability.Stake, btnStake0, btnStake1, btnStake2, btnStake3, btnStake4, btnStake5, btnStake6, btnStake7, btnStake8, btnStake9);
                lblStakeLiab.Text = "STAKE";
            }
            else
            {
                Utils.DisplayDefaultStakes(StakeLiability.Liability, btnStake0, btnStake1, btnStake2, btnStake3, btnStake4, btnStake5, btnStake6, btnStake7, btnStake8, btnStake9);
                lblStakeLiab.Text = Utils.SmallCtrls ? "LIAB" : "LIABILITY";
            }

            F.Data.ExtraMarketInfo.PromeniInfo(MarketId, RunId, ucStakeLiab.Value);
            ObojiDefaultStakeDugme(tlpStakes, txtStake.Text);
        }

        /// <summary>
        /// Puts back the stake the box held before a NET or LMS value was used. If the default
        /// stake is still 0, it sets the default to the first button's value, or 2 when that text
        /// is not a number. Otherwise it reads the second-to-last stake entered for this selection.
        /// A missing market or selection entry is logged instead of thrown.
        /// </summary>
        private void UcitajPredNetLMSVrednost()
        {
            try
            {
                if (FrmPlacebet.DefaultStake == 0)
                {
                    double btn0Broj;
                    if (!double.TryParse(btnStake0.Text, out btn0Broj))
                    {
                        btn0Broj = 2;
                    }

                    FrmPlacebet.DefaultStake = btn0Broj;
                    txtStake.Text = btnStake0.Text;
                }
                else
                {
                    txtStake.Text = F.Data.ExtraMarketInfo.VratiInfo(MarketId).LastEnteredStakes[SelectionId].PretposlednjiStake.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        #region Kanceliranje kartica
        /// <summary>
        /// Cancels the given bet ids in one request, run on a worker thread so the UI does not
        /// block. A failed reply is logged with its error code, and the wallet is refreshed either
        /// way.
        /// </summary>
        private async void CancelBetsAsyncRequest(List<string> betIDs)
        {
            var instructions = new List<TO.CancelInstruction>();
            foreach (var item in betIDs)
            {
                instructions.Add(new TO.CancelInstruction { BetId = item });
            }

            var result = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrders(MarketId, instructions));
            if (!Utils.RepOK(result))
            {
                Logger.AddToLog("Order is not canceled. Error: " + result?.ErrorCode, LoggerMsgType.UserMsg);
            }

            frmMain.RefreshWalletReq();
        }

        #endregion

        /// <summary>
        /// Applies the scroll mode when the pointer enters the ladder. AlwaysCenter keeps the view
        /// centred and Manual lets it scroll freely. AutoCenter also lets it scroll, but first
        /// moves the scroll bar to the current centred view. The bar gets focus so the wheel
        /// reaches it.
        /// </summary>
        private void PicLadder_MouseEnter(object sender, EventArgs e)
        {
            switch (ladderMouseScroll)
            {
                case LadderMouseScroll.AlwaysCenter:
                    ladderScroll.Parked = true;
                    break;
                case LadderMouseScroll.Manual:
                    ladderScroll.Parked = false;
                    break;
                case LadderMouseScroll.AutoCenter:
                    ladderScroll.Parked = false;
                    if (sender != this)
                    {
                        ladderScroll.IndexValue = indeksPrveKvote + ladderScroll.HorizOldWinPomeraj;
                    }
                    break;
            }
            ladderScroll.Focus();
        }

        /// <summary>
        /// In AutoCenter mode leaving the ladder re-centres it; in every mode the what-if bet for
        /// this control is removed.
        /// </summary>
        private void PicLadder_MouseLeave(object sender, EventArgs e)
        {
            switch (ladderMouseScroll)
            {
                case LadderMouseScroll.AutoCenter:
                    ladderScroll.Parked = true;
                    break;
            }
            Outcome.RemoveWhatIfBet(whatIfBetId);
        }

        /// <summary>
        /// Za klik na x mesta
        /// </summary>
        private async void PicLadder_MouseClick(object sender, MouseEventArgs e)
        {
            /// Place opcija
            TO.Side side;
            var desniKlik = false;
            if (e.Button == MouseButtons.Right)
            {
                frmMain.LadderRightClickHandled = true;
                desniKlik = true;
            }

            // A left click on a back or lay cell places an order at that price. A right click
            // there sets a manual stop loss at the same price and stake instead.
            if (LadderGraphicsHoriz.KlikNaPlaceBet(e.Location, out side, out int brojReda, picLadder))
            {
                var price = Kvota.KvotaIndeksa(indeksPrveKvote + brojReda);
                var sizeDesired = Utils.StakeParse(txtStake);
                if (sizeDesired == null)
                {
                    return;
                }

                if (!desniKlik)
                {
                    // Converts the typed amount for the chosen side and price when the stake
                    // control is in liability mode.
                    sizeDesired = Utils.AdjustStake(sizeDesired.Value, price, ucStakeLiab.Value, side);
                    // The stake was already read above, so the order uses the NET or LMS amount
                    // while the box goes back to the earlier stake.
                    if ((StakeValueSource)txtStake.Tag == StakeValueSource.NetLMS)
                    {
                        UcitajPredNetLMSVrednost();
                    }

                    await OrderActions.PlaceOrder(side, price, sizeDesired.Value, inPlayDelay, false, true, MarketId, RunId, lblRunnerName.Text);
                }
                else // ili StopLoss
                {
                    var ucSL = UcTool.UcToolStopLoss;
                    Classes.BettingTools.StopLoss.ManualStopLoss(MarketId, RunId, ucSL.Types, sizeDesired.Value, price, side, ucSL.StakeOffset, ucSL.StakeOffsetUnit);
                }
            }

            // The same click is tested again against the cancel area, so one click can both place
            // and manage bets.
            var rezCancel = LadderGraphicsHoriz.KlikNaCancelBet(e.Location, out side, out brojReda, UserSettings.LadderRotation, picLadder);

            // Klik na single price.
            if (rezCancel == ClickOnCancelResult.SinglePrice)
            {
                var nestoUradjeno = false;
                var idxKvote = indeksPrveKvote + brojReda;
                if (uBets != null)
                {
                    var kvota = Kvota.KvotaIndeksa(idxKvote);
                    // A left click on a price cancels all unmatched bets of that side at exactly
                    // that price.
                    if (!desniKlik)
                    {
                        var ovi = uBets.Where(ub => ub.Side == side && ub.Price == kvota).Select(ub => new { ub.BetId });
                        var betIDs = new List<string>();
                        foreach (var item in ovi)
                        {
                            betIDs.Add(item.BetId);
                        }
                        if (betIDs.Count > 0)
                        {
                            nestoUradjeno = true;
                            CancelBetsAsyncRequest(betIDs);
                        }
                    }
                    else 
                        if (kvotaCrveneCancelKockice != -1) // Ako idemo na crvenu kockicu cancel, ovde dolazimo samo sa desnog klika. Znaci da ovde imamo race, te uvek desni klik poziva RUpdate.
                    {
                        nestoUradjeno = true;
                        var instruction = new TO.ReplaceInstruction();
                        var ubZaReplace = uBets.Where(it => it.Side == side && it.Price == kvotaCrveneCancelKockice).FirstOrDefault();
                        if (ubZaReplace != null)
                        {
                            var ucubZaReplace = frmMain.PnlUnmatchedFindControl(ubZaReplace.BetId);
                            if (ucubZaReplace != null)
                            {
                                ucubZaReplace.ReplaceBetAsync(kvota);
                            }
                        }
                        kvotaCrveneCancelKockice = -1;
                    }
                    else // Nema crvene kockice, idi na Replace Order!
                    {
                        // Finds the unmatched bet of this side nearest to the clicked price,
                        // counted in price steps. For example, with the click at index 100 and
                        // bets at 97 and 105, the distances are 3 and 5. Only prices 97 and 103
                        // are checked, one bet matches, and it is moved to 100. Two bets at equal
                        // distance, such as 97 and 103, leave nothing done.
                        var minDelta = Kvota.IndeksKvote(kvota); // Singed.
                        var pbrKvota = int.MaxValue;
                        foreach (var ub in uBets.Where(it => it.Side == side))
                        {
                            var idxKvote2 = Kvota.IndeksKvote(ub.Price);
                            var delta = Math.Abs(minDelta - idxKvote2);
                            if (delta < pbrKvota)
                            {
                                pbrKvota = delta;
                            }
                        }
                        var donjaKvota = Kvota.KvotaIndeksa(minDelta - pbrKvota, out bool pk);
                        var gornjaKvota = Kvota.KvotaIndeksa(minDelta + pbrKvota, out pk);
                        var ovi = uBets.Where(it => it.Side == side && (it.Price == donjaKvota || it.Price == gornjaKvota));
                        if (ovi.Count() == 1)
                        {
                            nestoUradjeno = true;
                            var replaceOrderInfo = ovi.First();
                            // A right click directly on a bet's price does not move it. It marks
                            // that price red so the next right click picks the destination.
                            if (pbrKvota == 0)
                            {
                                kvotaCrveneCancelKockice = kvota;
                            }
                            else
                            {
                                var ubZaCrvenuKocicu = Kvota.KvotaIndeksa(minDelta);
                                var ucrvenuub = frmMain.PnlUnmatchedFindControl(replaceOrderInfo.BetId);
                                if (ucrvenuub != null)
                                {
                                    ucrvenuub.ReplaceBetAsync(ubZaCrvenuKocicu);
                                }
                                else // Ako unmatched bet kartica ne postoji, radi ovo: 
                                {
                                    var ubfcd = new UnmatchedBetForCDown(UBetsInCDown.CDownBetId, side, replaceOrderInfo.Size, replaceOrderInfo.Price, RunId, lblRunnerName.Text, MarketId, replaceOrderInfo.KeepTheBet, CorrectTime.Now, replaceOrderInfo.CustomerOrderRef, null, CDownAction.Change); // Odredi parove jednodinstvene u memoriji. Ali novi parovi normalno.
                                    F.COR.BetIdCORN.Add(replaceOrderInfo.BetId, replaceOrderInfo.CORN);
                                    UBetsInCDown.Add(ubfcd);

                                    // Replace Instr.
                                    var inst = new TO.ReplaceInstruction { BetId = replaceOrderInfo.BetId, NewPrice = ubZaCrvenuKocicu };
                                    var rez = await Task.Run(() => BfDataSupplier.AsyncClient.ReplaceOrder(MarketId, inst));
                                }
                            }
                        }
                    }
                }

                // Nista od spec. ucradjeno - nema unmatcheda. 
                if (!nestoUradjeno && mogucaDeljenja != null)
                {
                    var uplata = mogucaDeljenja.Uplata(brojReda, side);
                    if (uplata != 0)
                    {
                        // 1. Kanceliraj markt
                        await frmMain.CancelUnmatchedOrdersForRunner(MarketId, RunId);
                        // 2. Ubaci opkladu
                        var price = Kvota.KvotaIndeksa(idxKvote);
                        await OrderActions.PlaceOrder(side, price, uplata, inPlayDelay, false, true, MarketId, RunId, lblRunnerName.Text, "SHR");
                    }
                }
            }

            // A left click past either end of the price range cancels all unmatched bets on that
            // side.
            if (!desniKlik)
            {
                // U slucaju da smo kliknuli na back ili lay za celu kolonu (iznad 1000 i ispod 1.01 drugim recma), otkazi ponudu.
                if (rezCancel == ClickOnCancelResult.WholeSideBack || rezCancel == ClickOnCancelResult.WholeSideLay)
                {
                    await CancelUnmatcheds(rezCancel == ClickOnCancelResult.WholeSideBack ? TO.Side.BACK : TO.Side.LAY);
                }
            }
        }

        /// <summary>
        /// Shows a one-second tooltip for the chart bar under the pointer, then updates the what-if
        /// bet.
        /// </summary>
        private void PicLadder_MouseMove(object sender, MouseEventArgs e)
        {
            // Prikazi tt na stapicu 
            if (!ttStapicShowing)
            {
                var stapic = grafStapiciRunnera?.StapicNaGrafuH(e.Location);
                if (stapic != null)
                {
                    ttStapic.Show(stapic.ToString(UserSettings.CurrencySign), picLadder, stapic.Lokacija.X + Stapic.SirinaStapica, stapic.Lokacija.Y, 1000);
                    ttStapicShowing = true;
                }
            }
            else
            {
                ttStapicShowing = false;
            }

            RacunajWhatIfFabricator(e);
        }

        /// <summary>
        /// With what-if on, hovering over a back or lay cell creates or updates the what-if bet for
        /// that price and the typed stake. Leaving the cells switches the profit and loss source
        /// setting to BetFair. An unparsable stake does nothing.
        /// </summary>
        private void RacunajWhatIfFabricator(MouseEventArgs e)
        {
            if (UserSettings.WhatIf && LadderGraphicsHoriz.Ctrl != null)
            {
                if (LadderGraphicsHoriz.KlikNaPlaceBet(e.Location, out TO.Side side, out int brojReda, picLadder))
                {
                    var stake = Utils.StakeParse(txtStake);
                    if (stake == null)
                    {
                        return;
                    }
                    var odd = Kvota.KvotaIndeksa(indeksPrveKvote + brojReda);
                    Outcome.AddUpdWhatIfBet(whatIfBetId, MarketId, RunId, side, stake.Value, odd, ucStakeLiab.Value);
                }
                else
                {
                    UserSettings.ProfitLossDS = ProfitLossDS.BetFair;
                }
            }
        }

        /// <summary>
        /// Keeps the scroll mode in step with the settings. Switching to Manual parks the scroll
        /// bar until the next update re-centres it.
        /// </summary>
        private void FrmSettings_LadderSettingsChanged(object sender, EventArgs e)
        {
            ladderMouseScroll = UserSettings.LadderMouseScroll;
            if (UserSettings.LadderMouseScroll == LadderMouseScroll.Manual)
            {
                ladderScroll.Parked = true;
                centrirajZaManual = true;
            }
        }

        /// <summary>
        /// A name change means another runner, so its matched bet cards are cleared.
        /// </summary>
        private void LblRunnerName_TextChanged(object sender, EventArgs e)
        {
            Utils.ClearControls(pnlMatched.InnerPanel);
        }

        public override void RefreshAllStakes(string[] stakes, StakeLiability stakeLiab)
        {
            RefreshAllStakesCommon(stakes, tlpStakes);
            ucStakeLiab.Value = stakeLiab;
        }

        /// <summary>
        /// Trims the ladder picture so its width minus 2 is a whole number of cells and gives the
        /// remainder to the right panel. With a cell width of 30 and a new width of 600, 598 % 30
        /// is 28, so the ladder becomes 572 wide and the panel grows by 28.
        /// </summary>
        private void UcLadderCtrl_SizeChanged(object sender, EventArgs e)
        {
            int newWidth = picLadder.ClientSize.Width + (pnlRight.Width - minWidthPnlRight);
            int sredjeno = (newWidth - 2) % LadderGraphicsHoriz.SirinaCjelije;
            if (sredjeno != LadderGraphicsHoriz.SirinaCjelije)
            {
                picLadder.Width = newWidth - sredjeno;
                pnlRight.Width = minWidthPnlRight + sredjeno;
            }
        }

        /// <summary>
        /// Docked instances keep the height recorded on the first size change of any instance or
        /// set by AdjustControl. Controls marked JeProzor may be resized freely.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (sizeChangeCount++ == 0)
            {
                initialHeight = Height;
                return;
            }

            if (!this.JeProzor && Height != initialHeight)
            {
                Height = initialHeight;
            }
        }

        /// <summary>
        /// Shows the LMS tooltip while the pointer is over the stake table, where the disabled LMS
        /// button would not raise its own events.
        /// </summary>
        private void TlpStakes_MouseMove(object sender, MouseEventArgs e)
        {
            ShowLmsToolTip(e, tlpStakes, btnLMS, ttLmsButton, ref ttLmsButtonShowing);
        }

        /// <summary>
        /// Runs on mouse down with any button and calls CancelUnmatcheds without a side.
        /// </summary>
        private async void BtnCancelAll_MouseDown(object sender, MouseEventArgs e)
        {
            await CancelUnmatcheds();
        }

        /// <summary>
        /// Redraws only the bar chart at the new scroll position onto a blank bitmap and copies it
        /// over the ladder; the other layers stay as last drawn.
        /// </summary>
        private void ScrollStapici_Scroll(object sender, ScrollEventArgs e)
        {
            var gr = picLadder.CreateGraphics();
            var bm = new Bitmap(picLadder.ClientSize.Width, picLadder.ClientSize.Height);
            Graphics gr1 = Graphics.FromImage(bm);
            LadderGraphicsHoriz.CrtajStapiceStubice(gr1, grafStapiciRunnera, ScrollStapici.Value, true);
            gr.DrawImage(bm, 0, 0);
            gr.Dispose();
            bm.Dispose();
            gr1.Dispose();
        }

        private void PnlGornji_MouseDown(object sender, MouseEventArgs e)
        {
            PnlGornji_MouseDown(e.Button);
        }


        private void BtnClose_Click(object sender, EventArgs e)
        {
            BtnClose_Click(MarketId);
        }

        private void BtnFloat_Click(object sender, EventArgs e)
        {
            BtnFloat_Click(false);
        }

        private void BtnTopMost_Click(object sender, EventArgs e)
        {
            BtnTopMost_Click();
        }

        /// <summary>
        /// Repaints the background, prices and chart when the picture is invalidated. Unmatched
        /// bets, stakes per row and stop losses appear again on the next NoviPodaci.
        /// </summary>
        private void PicLadder_Paint(object sender, PaintEventArgs e)
        {
            LadderGraphicsHoriz.Ctrl = picLadder;
            LadderGraphicsHoriz.CrtajPozadinu(e.Graphics, UserSettings.LadderRotation);
            LadderGraphicsHoriz.CrtajPodatke(e.Graphics, MarketId, runner);
            LadderGraphicsHoriz.CrtajStapiceStubice(e.Graphics, grafStapiciRunnera, ScrollStapici.Value);
        }

        #region Dispose

        /// <summary>
        /// Detaches this instance from the static events so they no longer keep it alive or call it
        /// after disposal. A failure while detaching is logged, and base disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DefaultStakePromenjen -= UcLadderCtrl_DefaultStakePromenjen;
                LMS.HasValueChanged -= LMS_HasValueChanged;
                NetButton.NetButtonDataUpdated -= NetButton_NetButtonDataUpdated;
                FrmSettings.LadderSettingsChanged -= FrmSettings_LadderSettingsChanged;
                UBetsInCDown.InPlayUBetPlaced -= UBetsInCDdown_InPlayUBetPlaced;
                Outcome.OutcomeChanged -= Outcome_OutcomeChanged;
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcLadderHorizCtrl));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnClose = new NortaTor.Controls.UcPicBoxButton();
            this.btnTopMost = new NortaTor.Controls.UcPicBoxButton();
            this.btnFloat = new NortaTor.Controls.UcPicBoxButton();
            this.lblWhatIf = new System.Windows.Forms.Label();
            this.lblLastPriceTraded = new System.Windows.Forms.Label();
            this.lblTotalMatched = new System.Windows.Forms.Label();
            this.lblSilkNumber = new System.Windows.Forms.Label();
            this.lblIshod = new System.Windows.Forms.Label();
            this.lblMetadataLink = new System.Windows.Forms.Label();
            this.picSilk = new System.Windows.Forms.PictureBox();
            this.lblRunnerName = new NortaTor.Controls.ClickableLabel();
            this.picPriceVolumeChart = new System.Windows.Forms.PictureBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.tlpBets = new System.Windows.Forms.TableLayoutPanel();
            this.pnlUnmatched = new NortaTor.Controls.UcPanelScroll();
            this.pnlMatched = new NortaTor.Controls.UcPanelScroll();
            this.tlpBetsMiddle = new System.Windows.Forms.TableLayoutPanel();
            this.ucStakeLiab = new NortaTor.Controls.UcStakeLiability();
            this.btnCancelAll = new System.Windows.Forms.Button();
            this.tlpStakes = new System.Windows.Forms.TableLayoutPanel();
            this.btnStake9 = new System.Windows.Forms.Button();
            this.btnStake5 = new System.Windows.Forms.Button();
            this.btnStake8 = new System.Windows.Forms.Button();
            this.btnStake7 = new System.Windows.Forms.Button();
            this.btnStake6 = new System.Windows.Forms.Button();
            this.lblStakeLiab = new System.Windows.Forms.Label();
            this.btnLMS = new System.Windows.Forms.Button();
            this.btnStake4 = new System.Windows.Forms.Button();
            this.txtStake = new NortaTor.Controls.UcStake();
            this.btnStake0 = new System.Windows.Forms.Button();
            this.btnStake1 = new System.Windows.Forms.Button();
            this.btnStake2 = new System.Windows.Forms.Button();
            this.btnNet = new System.Windows.Forms.Button();
            this.btnStake3 = new System.Windows.Forms.Button();
            this.ladderScroll = new NortaTor.Controls.LadderScrollCtrl();
            this.ttLmsButton = new System.Windows.Forms.ToolTip(this.components);
            this.ttSilkAdditionalData = new System.Windows.Forms.ToolTip(this.components);
            this.ttCancelAll = new System.Windows.Forms.ToolTip(this.components);
            this.ttNetButton = new System.Windows.Forms.ToolTip(this.components);
            this.ScrollStapici = new System.Windows.Forms.VScrollBar();
            this.ttStapic = new System.Windows.Forms.ToolTip(this.components);
            this.picLadder = new System.Windows.Forms.PictureBox();
            this.ttFloat = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTopMost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.tlpBets.SuspendLayout();
            this.tlpBetsMiddle.SuspendLayout();
            this.tlpStakes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLadder)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnTopMost);
            this.pnlTop.Controls.Add(this.btnFloat);
            this.pnlTop.Controls.Add(this.lblWhatIf);
            this.pnlTop.Controls.Add(this.lblLastPriceTraded);
            this.pnlTop.Controls.Add(this.lblTotalMatched);
            this.pnlTop.Controls.Add(this.lblSilkNumber);
            this.pnlTop.Controls.Add(this.lblIshod);
            this.pnlTop.Controls.Add(this.lblMetadataLink);
            this.pnlTop.Controls.Add(this.picSilk);
            this.pnlTop.Controls.Add(this.lblRunnerName);
            this.pnlTop.Controls.Add(this.picPriceVolumeChart);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(958, 43);
            this.pnlTop.TabIndex = 49;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PnlGornji_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColorDown = System.Drawing.Color.LightGray;
            this.btnClose.BackColorUp = System.Drawing.Color.White;
            this.btnClose.Image = global::NortaTor.Properties.Resources.cl20;
            this.btnClose.Location = new System.Drawing.Point(932, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 65;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnTopMost
            // 
            this.btnTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTopMost.BackColorDown = System.Drawing.Color.LightGray;
            this.btnTopMost.BackColorUp = System.Drawing.Color.White;
            this.btnTopMost.Image = global::NortaTor.Properties.Resources.ladder_pin_wp_18;
            this.btnTopMost.Location = new System.Drawing.Point(883, 1);
            this.btnTopMost.Name = "btnTopMost";
            this.btnTopMost.Size = new System.Drawing.Size(22, 22);
            this.btnTopMost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnTopMost.TabIndex = 64;
            this.btnTopMost.TabStop = false;
            this.btnTopMost.Visible = false;
            this.btnTopMost.Click += new System.EventHandler(this.BtnTopMost_Click);
            // 
            // btnFloat
            // 
            this.btnFloat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFloat.BackColorDown = System.Drawing.Color.LightGray;
            this.btnFloat.BackColorUp = System.Drawing.Color.White;
            this.btnFloat.Image = ((System.Drawing.Image)(resources.GetObject("btnFloat.Image")));
            this.btnFloat.Location = new System.Drawing.Point(908, 1);
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(21, 22);
            this.btnFloat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnFloat.TabIndex = 63;
            this.btnFloat.TabStop = false;
            this.btnFloat.Click += new System.EventHandler(this.BtnFloat_Click);
            // 
            // lblWhatIf
            // 
            this.lblWhatIf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWhatIf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWhatIf.Location = new System.Drawing.Point(576, 27);
            this.lblWhatIf.Name = "lblWhatIf";
            this.lblWhatIf.Size = new System.Drawing.Size(78, 14);
            this.lblWhatIf.TabIndex = 59;
            this.lblWhatIf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLastPriceTraded
            // 
            this.lblLastPriceTraded.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLastPriceTraded.Location = new System.Drawing.Point(267, 4);
            this.lblLastPriceTraded.Name = "lblLastPriceTraded";
            this.lblLastPriceTraded.Size = new System.Drawing.Size(76, 15);
            this.lblLastPriceTraded.TabIndex = 58;
            this.lblLastPriceTraded.Text = " ";
            this.lblLastPriceTraded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalMatched
            // 
            this.lblTotalMatched.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalMatched.Location = new System.Drawing.Point(267, 24);
            this.lblTotalMatched.Name = "lblTotalMatched";
            this.lblTotalMatched.Size = new System.Drawing.Size(76, 15);
            this.lblTotalMatched.TabIndex = 57;
            this.lblTotalMatched.Text = " ";
            this.lblTotalMatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSilkNumber
            // 
            this.lblSilkNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSilkNumber.BackColor = System.Drawing.Color.White;
            this.lblSilkNumber.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSilkNumber.ForeColor = System.Drawing.Color.Black;
            this.lblSilkNumber.Location = new System.Drawing.Point(26, 0);
            this.lblSilkNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblSilkNumber.Name = "lblSilkNumber";
            this.lblSilkNumber.Size = new System.Drawing.Size(29, 41);
            this.lblSilkNumber.TabIndex = 56;
            this.lblSilkNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSilkNumber.Visible = false;
            // 
            // lblIshod
            // 
            this.lblIshod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIshod.AutoSize = true;
            this.lblIshod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIshod.Location = new System.Drawing.Point(93, 27);
            this.lblIshod.Name = "lblIshod";
            this.lblIshod.Size = new System.Drawing.Size(100, 13);
            this.lblIshod.TabIndex = 54;
            this.lblIshod.Text = "<ishod opklade>";
            // 
            // lblMetadataLink
            // 
            this.lblMetadataLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMetadataLink.AutoSize = true;
            this.lblMetadataLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMetadataLink.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMetadataLink.ForeColor = System.Drawing.Color.Blue;
            this.lblMetadataLink.Location = new System.Drawing.Point(6, 24);
            this.lblMetadataLink.Name = "lblMetadataLink";
            this.lblMetadataLink.Size = new System.Drawing.Size(19, 17);
            this.lblMetadataLink.TabIndex = 53;
            this.lblMetadataLink.Text = "M";
            this.lblMetadataLink.Visible = false;
            this.lblMetadataLink.Click += new System.EventHandler(this.LblMetadataLink_Click);
            // 
            // picSilk
            // 
            this.picSilk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picSilk.Cursor = System.Windows.Forms.Cursors.Default;
            this.picSilk.Location = new System.Drawing.Point(56, 5);
            this.picSilk.Name = "picSilk";
            this.picSilk.Size = new System.Drawing.Size(26, 21);
            this.picSilk.TabIndex = 52;
            this.picSilk.TabStop = false;
            this.picSilk.Visible = false;
            // 
            // lblRunnerName
            // 
            this.lblRunnerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRunnerName.AutoSize = true;
            this.lblRunnerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblRunnerName.Location = new System.Drawing.Point(35, 5);
            this.lblRunnerName.Name = "lblRunnerName";
            this.lblRunnerName.Size = new System.Drawing.Size(0, 16);
            this.lblRunnerName.TabIndex = 50;
            this.lblRunnerName.TextChanged += new System.EventHandler(this.LblRunnerName_TextChanged);
            // 
            // picPriceVolumeChart
            // 
            this.picPriceVolumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picPriceVolumeChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPriceVolumeChart.Image = global::NortaTor.Properties.Resources.chart_small;
            this.picPriceVolumeChart.Location = new System.Drawing.Point(5, 0);
            this.picPriceVolumeChart.Name = "picPriceVolumeChart";
            this.picPriceVolumeChart.Size = new System.Drawing.Size(20, 20);
            this.picPriceVolumeChart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPriceVolumeChart.TabIndex = 48;
            this.picPriceVolumeChart.TabStop = false;
            this.picPriceVolumeChart.Click += new System.EventHandler(this.PicPriceVolumeChart_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlRight.Controls.Add(this.tlpBets);
            this.pnlRight.Controls.Add(this.tlpStakes);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(579, 43);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(379, 235);
            this.pnlRight.TabIndex = 51;
            // 
            // tlpBets
            // 
            this.tlpBets.ColumnCount = 3;
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBets.Controls.Add(this.pnlUnmatched, 0, 0);
            this.tlpBets.Controls.Add(this.pnlMatched, 2, 0);
            this.tlpBets.Controls.Add(this.tlpBetsMiddle, 1, 0);
            this.tlpBets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBets.Location = new System.Drawing.Point(0, 45);
            this.tlpBets.Name = "tlpBets";
            this.tlpBets.RowCount = 1;
            this.tlpBets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBets.Size = new System.Drawing.Size(375, 186);
            this.tlpBets.TabIndex = 9;
            // 
            // pnlUnmatched
            // 
            this.pnlUnmatched.AutoScroll = true;
            this.pnlUnmatched.BackColor = System.Drawing.Color.White;
            this.pnlUnmatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnmatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnmatched.Location = new System.Drawing.Point(0, 0);
            this.pnlUnmatched.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUnmatched.Name = "pnlUnmatched";
            this.pnlUnmatched.Size = new System.Drawing.Size(173, 186);
            this.pnlUnmatched.TabIndex = 10;
            // 
            // pnlMatched
            // 
            this.pnlMatched.AutoScroll = true;
            this.pnlMatched.BackColor = System.Drawing.Color.White;
            this.pnlMatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMatched.Location = new System.Drawing.Point(202, 0);
            this.pnlMatched.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMatched.Name = "pnlMatched";
            this.pnlMatched.Size = new System.Drawing.Size(173, 186);
            this.pnlMatched.TabIndex = 8;
            // 
            // tlpBetsMiddle
            // 
            this.tlpBetsMiddle.ColumnCount = 1;
            this.tlpBetsMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBetsMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBetsMiddle.Controls.Add(this.ucStakeLiab, 0, 1);
            this.tlpBetsMiddle.Controls.Add(this.btnCancelAll, 0, 0);
            this.tlpBetsMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBetsMiddle.Location = new System.Drawing.Point(173, 0);
            this.tlpBetsMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBetsMiddle.Name = "tlpBetsMiddle";
            this.tlpBetsMiddle.RowCount = 2;
            this.tlpBetsMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBetsMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBetsMiddle.Size = new System.Drawing.Size(29, 186);
            this.tlpBetsMiddle.TabIndex = 11;
            // 
            // ucStakeLiab
            // 
            this.ucStakeLiab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucStakeLiab.Location = new System.Drawing.Point(0, 93);
            this.ucStakeLiab.Margin = new System.Windows.Forms.Padding(0);
            this.ucStakeLiab.Name = "ucStakeLiab";
            this.ucStakeLiab.Size = new System.Drawing.Size(29, 93);
            this.ucStakeLiab.StakeLiabButtonSize = NortaTor.Controls.StakeLiabButtonSize.Small;
            this.ucStakeLiab.TabIndex = 1;
            this.ucStakeLiab.Value = NortaTor.Classes.StakeLiability.Stake;
            this.ucStakeLiab.StakeLiabValueChanged += new System.EventHandler(this.UcStakeLiability_ValueChanged);
            // 
            // btnCancelAll
            // 
            this.btnCancelAll.BackColor = System.Drawing.Color.Red;
            this.btnCancelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelAll.ForeColor = System.Drawing.Color.White;
            this.btnCancelAll.Location = new System.Drawing.Point(0, 0);
            this.btnCancelAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelAll.Name = "btnCancelAll";
            this.btnCancelAll.Size = new System.Drawing.Size(29, 93);
            this.btnCancelAll.TabIndex = 0;
            this.btnCancelAll.Text = "C";
            this.btnCancelAll.UseVisualStyleBackColor = false;
            this.btnCancelAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnCancelAll_MouseDown);
            // 
            // tlpStakes
            // 
            this.tlpStakes.ColumnCount = 7;
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.7F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55F));
            this.tlpStakes.Controls.Add(this.btnStake9, 6, 1);
            this.tlpStakes.Controls.Add(this.btnStake5, 2, 1);
            this.tlpStakes.Controls.Add(this.btnStake8, 5, 1);
            this.tlpStakes.Controls.Add(this.btnStake7, 4, 1);
            this.tlpStakes.Controls.Add(this.btnStake6, 3, 1);
            this.tlpStakes.Controls.Add(this.lblStakeLiab, 0, 0);
            this.tlpStakes.Controls.Add(this.btnLMS, 1, 0);
            this.tlpStakes.Controls.Add(this.btnStake4, 1, 1);
            this.tlpStakes.Controls.Add(this.txtStake, 0, 1);
            this.tlpStakes.Controls.Add(this.btnStake0, 2, 0);
            this.tlpStakes.Controls.Add(this.btnStake1, 3, 0);
            this.tlpStakes.Controls.Add(this.btnStake2, 4, 0);
            this.tlpStakes.Controls.Add(this.btnNet, 6, 0);
            this.tlpStakes.Controls.Add(this.btnStake3, 5, 0);
            this.tlpStakes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpStakes.Location = new System.Drawing.Point(0, 0);
            this.tlpStakes.Name = "tlpStakes";
            this.tlpStakes.RowCount = 2;
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.Size = new System.Drawing.Size(375, 45);
            this.tlpStakes.TabIndex = 13;
            this.tlpStakes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TlpStakes_MouseMove);
            // 
            // btnStake9
            // 
            this.btnStake9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake9.Location = new System.Drawing.Point(320, 22);
            this.btnStake9.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake9.Name = "btnStake9";
            this.btnStake9.Size = new System.Drawing.Size(55, 23);
            this.btnStake9.TabIndex = 12;
            this.btnStake9.Text = "2";
            this.btnStake9.UseVisualStyleBackColor = true;
            this.btnStake9.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake5
            // 
            this.btnStake5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake5.Location = new System.Drawing.Point(120, 22);
            this.btnStake5.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake5.Name = "btnStake5";
            this.btnStake5.Size = new System.Drawing.Size(50, 23);
            this.btnStake5.TabIndex = 8;
            this.btnStake5.Text = "2";
            this.btnStake5.UseVisualStyleBackColor = true;
            this.btnStake5.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake8
            // 
            this.btnStake8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake8.Location = new System.Drawing.Point(270, 22);
            this.btnStake8.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake8.Name = "btnStake8";
            this.btnStake8.Size = new System.Drawing.Size(50, 23);
            this.btnStake8.TabIndex = 11;
            this.btnStake8.Text = "2";
            this.btnStake8.UseVisualStyleBackColor = true;
            this.btnStake8.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake7
            // 
            this.btnStake7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake7.Location = new System.Drawing.Point(220, 22);
            this.btnStake7.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake7.Name = "btnStake7";
            this.btnStake7.Size = new System.Drawing.Size(50, 23);
            this.btnStake7.TabIndex = 10;
            this.btnStake7.Text = "2";
            this.btnStake7.UseVisualStyleBackColor = true;
            this.btnStake7.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake6
            // 
            this.btnStake6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake6.Location = new System.Drawing.Point(170, 22);
            this.btnStake6.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake6.Name = "btnStake6";
            this.btnStake6.Size = new System.Drawing.Size(50, 23);
            this.btnStake6.TabIndex = 9;
            this.btnStake6.Text = "2";
            this.btnStake6.UseVisualStyleBackColor = true;
            this.btnStake6.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // lblStakeLiab
            // 
            this.lblStakeLiab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStakeLiab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStakeLiab.Location = new System.Drawing.Point(3, 0);
            this.lblStakeLiab.Name = "lblStakeLiab";
            this.lblStakeLiab.Size = new System.Drawing.Size(64, 20);
            this.lblStakeLiab.TabIndex = 8;
            this.lblStakeLiab.Text = "STAKE";
            this.lblStakeLiab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLMS
            // 
            this.btnLMS.BackColor = System.Drawing.Color.Silver;
            this.btnLMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLMS.Enabled = false;
            this.btnLMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLMS.Location = new System.Drawing.Point(70, 0);
            this.btnLMS.Margin = new System.Windows.Forms.Padding(0);
            this.btnLMS.Name = "btnLMS";
            this.btnLMS.Size = new System.Drawing.Size(50, 22);
            this.btnLMS.TabIndex = 1;
            this.btnLMS.Text = "LMS";
            this.btnLMS.UseVisualStyleBackColor = false;
            this.btnLMS.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake4
            // 
            this.btnStake4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake4.Location = new System.Drawing.Point(70, 22);
            this.btnStake4.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake4.Name = "btnStake4";
            this.btnStake4.Size = new System.Drawing.Size(50, 23);
            this.btnStake4.TabIndex = 7;
            this.btnStake4.Text = "2";
            this.btnStake4.UseVisualStyleBackColor = true;
            this.btnStake4.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // txtStake
            // 
            this.txtStake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStake.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStake.IzvorStakeVrednosti = NortaTor.Classes.StakeValueSource.Regular;
            this.txtStake.Location = new System.Drawing.Point(1, 23);
            this.txtStake.Margin = new System.Windows.Forms.Padding(1);
            this.txtStake.Name = "txtStake";
            this.txtStake.Size = new System.Drawing.Size(68, 22);
            this.txtStake.TabIndex = 0;
            this.txtStake.Text = "2";
            this.txtStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStake.Value = 2D;
            this.txtStake.ZeroNotAcceptable = false;
            this.txtStake.TextChanged += new System.EventHandler(this.TxtStake_TextChanged);
            this.txtStake.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtStake_KeyUp);
            this.txtStake.Validating += new System.ComponentModel.CancelEventHandler(this.TxtStake_Validating);
            // 
            // btnStake0
            // 
            this.btnStake0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake0.Location = new System.Drawing.Point(120, 0);
            this.btnStake0.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake0.Name = "btnStake0";
            this.btnStake0.Size = new System.Drawing.Size(50, 22);
            this.btnStake0.TabIndex = 2;
            this.btnStake0.Text = "2";
            this.btnStake0.UseVisualStyleBackColor = true;
            this.btnStake0.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake1
            // 
            this.btnStake1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake1.Location = new System.Drawing.Point(170, 0);
            this.btnStake1.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake1.Name = "btnStake1";
            this.btnStake1.Size = new System.Drawing.Size(50, 22);
            this.btnStake1.TabIndex = 3;
            this.btnStake1.Text = "10";
            this.btnStake1.UseVisualStyleBackColor = true;
            this.btnStake1.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake2
            // 
            this.btnStake2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake2.Location = new System.Drawing.Point(220, 0);
            this.btnStake2.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake2.Name = "btnStake2";
            this.btnStake2.Size = new System.Drawing.Size(50, 22);
            this.btnStake2.TabIndex = 4;
            this.btnStake2.Text = "100";
            this.btnStake2.UseVisualStyleBackColor = true;
            this.btnStake2.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnNet
            // 
            this.btnNet.BackColor = System.Drawing.Color.Silver;
            this.btnNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNet.Enabled = false;
            this.btnNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNet.Location = new System.Drawing.Point(320, 0);
            this.btnNet.Margin = new System.Windows.Forms.Padding(0);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new System.Drawing.Size(55, 22);
            this.btnNet.TabIndex = 6;
            this.btnNet.Text = "NET";
            this.btnNet.UseVisualStyleBackColor = false;
            this.btnNet.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake3
            // 
            this.btnStake3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake3.Location = new System.Drawing.Point(270, 0);
            this.btnStake3.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake3.Name = "btnStake3";
            this.btnStake3.Size = new System.Drawing.Size(50, 22);
            this.btnStake3.TabIndex = 5;
            this.btnStake3.Text = "200";
            this.btnStake3.UseVisualStyleBackColor = true;
            this.btnStake3.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // ladderScroll
            // 
            this.ladderScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.ladderScroll.HorizOldWinPomeraj = 0;
            this.ladderScroll.IndexValue = 350;
            this.ladderScroll.LargeChange = 9;
            this.ladderScroll.Location = new System.Drawing.Point(578, 43);
            this.ladderScroll.Maximum = 350;
            this.ladderScroll.Name = "ladderScroll";
            this.ladderScroll.Parked = false;
            this.ladderScroll.Size = new System.Drawing.Size(1, 235);
            this.ladderScroll.SmallChange = 2;
            this.ladderScroll.TabIndex = 6;
            this.ladderScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LadderScroll_Scroll);
            // 
            // ttSilkAdditionalData
            // 
            this.ttSilkAdditionalData.ToolTipTitle = "Additional silk data";
            // 
            // ScrollStapici
            // 
            this.ScrollStapici.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ScrollStapici.Location = new System.Drawing.Point(0, 174);
            this.ScrollStapici.Name = "ScrollStapici";
            this.ScrollStapici.Size = new System.Drawing.Size(17, 73);
            this.ScrollStapici.TabIndex = 52;
            this.ScrollStapici.Value = 100;
            this.ScrollStapici.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollStapici_Scroll);
            // 
            // picLadder
            // 
            this.picLadder.BackColor = System.Drawing.Color.White;
            this.picLadder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLadder.Location = new System.Drawing.Point(0, 43);
            this.picLadder.Name = "picLadder";
            this.picLadder.Size = new System.Drawing.Size(579, 235);
            this.picLadder.TabIndex = 50;
            this.picLadder.TabStop = false;
            this.picLadder.Paint += new System.Windows.Forms.PaintEventHandler(this.PicLadder_Paint);
            this.picLadder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLadder_MouseClick);
            this.picLadder.MouseEnter += new System.EventHandler(this.PicLadder_MouseEnter);
            this.picLadder.MouseLeave += new System.EventHandler(this.PicLadder_MouseLeave);
            this.picLadder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicLadder_MouseMove);
            // 
            // UcLadderHorizCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ScrollStapici);
            this.Controls.Add(this.ladderScroll);
            this.Controls.Add(this.picLadder);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlTop);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "UcLadderHorizCtrl";
            this.Size = new System.Drawing.Size(958, 278);
            this.Load += new System.EventHandler(this.UcLadderHorizCtrl_Load);
            this.SizeChanged += new System.EventHandler(this.UcLadderCtrl_SizeChanged);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTopMost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.tlpBets.ResumeLayout(false);
            this.tlpBetsMiddle.ResumeLayout(false);
            this.tlpStakes.ResumeLayout(false);
            this.tlpStakes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLadder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picPriceVolumeChart;
        private System.Windows.Forms.Panel pnlTop;
        private ClickableLabel lblRunnerName;
        /// <summary>
        /// Drawing surface and hit-test area for the ladder; LadderGraphicsHoriz.Ctrl is pointed at
        /// it before each full draw.
        /// </summary>
        private System.Windows.Forms.PictureBox picLadder;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.TableLayoutPanel tlpBets;
        private UcPanelScroll pnlUnmatched;
        private UcPanelScroll pnlMatched;
        private System.Windows.Forms.TableLayoutPanel tlpBetsMiddle;
        private UcStakeLiability ucStakeLiab;
        private System.Windows.Forms.Button btnCancelAll;
        private System.Windows.Forms.Button btnLMS;
        private System.Windows.Forms.Button btnStake5;
        private System.Windows.Forms.Button btnStake9;
        private System.Windows.Forms.Button btnStake4;
        private System.Windows.Forms.Button btnStake6;
        private System.Windows.Forms.Button btnStake7;
        private System.Windows.Forms.Button btnStake8;
        private System.Windows.Forms.Label lblStakeLiab;
        private UcStake txtStake;
        private System.Windows.Forms.Button btnNet;
        private System.Windows.Forms.Button btnStake0;
        private System.Windows.Forms.Button btnStake1;
        private System.Windows.Forms.Button btnStake2;
        private System.Windows.Forms.Button btnStake3;
        private System.Windows.Forms.Label lblMetadataLink;
        private System.Windows.Forms.PictureBox picSilk;
        private System.Windows.Forms.Label lblIshod;
        /// <summary>
        /// Its IndexValue is the source of indeksPrveKvote on scroll, and Parked tells it to hold
        /// its position.
        /// </summary>
        private LadderScrollCtrl ladderScroll;
        private System.Windows.Forms.Label lblSilkNumber;
        private System.Windows.Forms.ToolTip ttLmsButton;
        private System.Windows.Forms.ToolTip ttSilkAdditionalData;
        private System.Windows.Forms.Label lblTotalMatched;
        private System.Windows.Forms.Label lblLastPriceTraded;
        private System.Windows.Forms.Label lblWhatIf;
        private System.Windows.Forms.ToolTip ttCancelAll;
        private System.Windows.Forms.ToolTip ttNetButton;
        /// <summary>
        /// Its Value picks which part of the bar chart is drawn; NoviPodaci, Paint and its own
        /// scroll handler all read it.
        /// </summary>
        public System.Windows.Forms.VScrollBar ScrollStapici;
        private System.Windows.Forms.ToolTip ttStapic;
        private UcPicBoxButton btnFloat;
        private UcPicBoxButton btnTopMost;
        private UcPicBoxButton btnClose;
        private System.Windows.Forms.TableLayoutPanel tlpStakes;
        private System.Windows.Forms.ToolTip ttFloat;
    }
}
