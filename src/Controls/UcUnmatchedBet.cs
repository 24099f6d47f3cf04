/*
 * A row that shows one unmatched exchange order and lets the user cancel it, change it or flip its
 * keep flag. It has two layouts: the designer-built full row (odds and stake boxes, profit, keep
 * label, close and submit buttons, in-play countdown) and a compact ladder row built in code from
 * labels and a close picture. The constructor copies the order's identity and values, and
 * NoviPodaci later refreshes them without overwriting a box the user is editing. Submit compares
 * the edited price and stake with stored baselines and then cancels and re-places, reduces or
 * replaces the order. Before a place or replace request, PokreniOdbrojavanje registers a
 * placeholder in UBetsInCDown and hides this row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.Forms;
using NortaTor.F.COR;
using NortaTor.F.Data;

namespace NortaTor.Controls
{
    public partial class UcUnmatchedBet : UserControl, IAdjustableCtrlSize
    {
        /// <summary>
        /// The three compact-layout controls are created only by InitializeComponentCompact and
        /// stay null in the full layout.
        /// </summary>
        private PictureBox picCmpClose;
        private Label lblCmpStake;
        private Label lblCmpOdds;
        /// <summary>
        /// Backing field for Side, whose setter also recolours the row.
        /// </summary>
        private Side side;
        private bool keepTheBet;
        /// <summary>
        /// Price when the full row was built; nothing resets it, so Submit measures every price
        /// edit against the constructor's value. It stays 0 in the ladder layout.
        /// </summary>
        private readonly double oldPrice;
        /// <summary>
        /// Stake baseline for Submit, reset by the constructor and by NoviPodaci; the difference to
        /// the edited stake picks cancel-and-place or size reduction.
        /// </summary>
        private double oldStake;
        /// <summary>
        /// Last size received from order data; NoviPodaci compares it with the new size to spot a
        /// change on the exchange while the user edits.
        /// </summary>
        private double stakeFromBF;
        private readonly FrmMain frmMain;
        /// <summary>
        /// Set while a cancel request is pending so repeated clicks or Escape presses send only one
        /// request; cleared when the response arrives.
        /// </summary>
        private bool canceling;
        /// <summary>
        /// True between mouse down and mouse up on Submit, so NoviPodaci leaves the boxes alone
        /// until Click has read them.
        /// </summary>
        private bool btnSubmitMouseDown;
        private readonly ToolTip ttRunnerName;
        /// <summary>
        /// Form's own accept and cancel buttons, saved in OnEnter and put back in OnLeave.
        /// </summary>
        private IButtonControl btnAcceptButton;
        private IButtonControl btnCancelButton;
        private double? matchingOrder;

        /// <summary>
        /// ctrlDisplaySize picks the layout; inPlayDelay and secondsPassed feed only the full
        /// layout's countdown.
        /// </summary>
        public UcUnmatchedBet(UnmatchedBet ub, FrmMain mainForm, int inPlayDelay, int secondsPassed = 0,
          ControlDisplaySize ctrlDisplaySize = ControlDisplaySize.Full)
        {
            ControlDisplaySize = ctrlDisplaySize;
            frmMain = mainForm;
            UBet = ub;
            BetId = ub.BetId;
            InPlayDelay = inPlayDelay;
            Side = ub.Side;
            MarketId = ub.MarketId;
            RunId = ub.RunId.Copy();
            CustomerOrderRef = ub.CustomerOrderRef;
            PlacedDate = ub.PlacedDate;

            // The ladder path builds its controls in code and sets only keep, price and stake,
            // which the setters write as label text.
            if (ctrlDisplaySize == ControlDisplaySize.Ladder)
            {
                InitializeComponentCompact();
                KeepTheBet = ub.KeepTheBet;
                Price = ub.Price;
                Stake = ub.Size;
            }

            else
            {
                InitializeComponent();
                // Layout is suspended so the value setters and AdjustControl below trigger one
                // layout pass at ResumeLayout.
                SuspendLayout();
                if (!DesignMode)
                    Dock = DockStyle.Top;
                
                // Side is already set above, so the KeepTheBet setter can copy the side colour
                // onto the keep label.
                KeepTheBet = ub.KeepTheBet;
                Price = ub.Price;
                oldPrice = ub.Price;
                Stake = ub.Size;
                stakeFromBF = ub.Size;
                oldStake = ub.Size;
                lblRunnerName.Text = ub.RunnerName;
                lblBackLay.Text = Side.ToString();

                lblCurrencySign.Text = UserSettings.CurrencySign;
                countDowner.SecondsToCount = inPlayDelay;

                // The countdown runs only when there is a delay and this row's BetId is the one
                // UBetsInCDown.CDownBetId holds; secondsPassed is passed to Start, and all four
                // inputs are disabled.
                if (inPlayDelay > 0 && BetId == UBetsInCDown.CDownBetId)
                { //kad pokrenem countdown, blokiram dok ne ispliva countdown ili ne ponistim BaseBet
                    (ucOdds.Enabled, txtStake.Enabled, btnClose.Enabled, btnSubmit.Enabled) = 
                        (false, false, false, false);
                    countDowner.Start(secondsPassed);
                }

                // The runner name label can be too narrow for the name, so the full name goes in a
                // tooltip; the Resize handler decides whether it is active.
                ttRunnerName = new ToolTip();
                ttRunnerName.SetToolTip(lblRunnerName, ub.RunnerName);
                ttRunnerName.ShowAlways = true;

                AdjustControl(Utils.SmallCtrls);
                ResumeLayout();
            }
        }

        /// <summary>
        /// lblRunnerName is null only in the compact layout, which never creates it, so that test
        /// picks the branch. In the full low-res case both buttons get height 15 + 2 = 17 and
        /// Submit sits at top 16, overlapping Close by one pixel; at normal size that is 23 and 22.
        /// </summary>
        public void AdjustControl(bool lowRes)
        {
            if (lblRunnerName != null)
            {
                MinimumSize = lowRes ? new Size(200, 35) : new Size(293, 46);
                Height = lowRes ? 36 : 47;

                lblKeep.Font = countDowner.Font = Fonts.FntArialS;
                lblKeep.Size = lowRes ? new Size(16, 16) : new Size(21, 20);

                lblRunnerName.Font = Fonts.Bolded(Fonts.FntSansSerifM);
                ucOdds.Font = txtStake.Font = lblCurrencySign.Font = Fonts.FntArialL;
                lblProfit.Font = Fonts.FntArialM;
                btnClose.Font = Fonts.FntSansSerifL;
                lblMatchingOrder.Font = Fonts.FntArialS;

                tlpMain.ColumnStyles[0].Width = lowRes ? 70 : 83;
                tlpMain.ColumnStyles[2].Width = lowRes ? 50 : 67;
                tlpMain.ColumnStyles[3].Width = lowRes ? 44 : 59;

                lblRunnerName.Height = lowRes ? 16 : 20;
                // Adds 30 px to the current width on each low-res call rather than setting a fixed
                // width.
                lblRunnerName.Width += lowRes ? 30 : 0;
                lblProfit.Height = lowRes ? 16 : 20;
                lblMatchingOrder.Location = lowRes ? new Point(16, 1) : new Point(22, 3);

                btnClose.Height = btnSubmit.Height = (lowRes ? 15 : 21) + 2;
                btnSubmit.Top = btnClose.Height - 1;
                ucOdds.Top = lowRes ? 15 : 18;

                txtStake.Top = lowRes ? 16 : 20;
                lblCurrencySign.Top = lowRes ? 17 : 23;
                lblProfit.Top = lowRes ? 18 : 22;
            }

            else // Compact
            {
                Height = lowRes ? 14 : 19;
                // Compact fonts are made as new Font objects at 7 or 9.75 pt on each call.
                lblCmpOdds.Font = lblCmpStake.Font = new Font(Fonts.Arial, lowRes ? 7 : 9.75f);
                lblKeep.Font = new Font(Fonts.SansSerif, lowRes ? 6 : 8.25f);
                lblKeep.Size = lowRes ? new Size(10, 10) : new Size(15, 15);

                picCmpClose.Image = lowRes ? Properties.Resources.cl12 : Properties.Resources.cl16;
                picCmpClose.Size = lowRes ? new Size(12, 12) : new Size(16, 16);
            }
        }

        /// <summary>
        /// Builds the compact row: a close picture, odds at 40 % and stake at 60 % of the free
        /// width, and the keep label, all in one row.
        /// </summary>
        private void InitializeComponentCompact()
        {
            lblBackLay = new Label();        // postoje u full form, ne postoje u compact

            Dock = DockStyle.Top;
            Height = Utils.SmallCtrls ? 14 : 19;

            // This local table shadows the designer field, so tlpMain stays null in the compact
            // layout.
            var tlpMain = new TableLayoutPanel { ColumnCount = 4 };
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            var fontLbl = Fonts.NewFont(Fonts.Arial, 7, 9.75f, false);

            var nulMargin = new Padding(0);

            picCmpClose = new PictureBox
            {
                Image = Utils.SmallCtrls ? Properties.Resources.cl12 : Properties.Resources.cl16,
                Size = Utils.SmallCtrls ? new Size(12, 12) : new Size(16, 16),
                Margin = nulMargin
            };
            picCmpClose.MouseDown += PicCmpClose_MouseDown;

            lblCmpOdds = new Label
            {
                Font = fontLbl,
                Dock = DockStyle.Fill,
                Margin = nulMargin,
                TextAlign = ContentAlignment.TopRight
            };

            lblCmpStake = new Label
            {
                Font = fontLbl,
                Dock = DockStyle.Fill,
                Margin = nulMargin,
                TextAlign = ContentAlignment.TopRight
            };

            // ttKeepTheBet and lblKeep must exist before the constructor sets KeepTheBet, because
            // that setter uses both.
            ttKeepTheBet = new ToolTip();

            lblKeep = new Label
            {
                BackColor = SystemColors.Control,
                BorderStyle = BorderStyle.Fixed3D,
                Margin = new Padding(1),
                Font = Fonts.FntSansSerifS,
                Size = Utils.SmallCtrls ? new Size(10, 10) : new Size(15, 15),
                Text = "K",
                TextAlign = ContentAlignment.MiddleRight,
                Visible = true
            };

            lblKeep.Click += LblKeepTheBet_Click;

            tlpMain.Controls.Add(picCmpClose, 0, 0);
            tlpMain.Controls.Add(lblCmpOdds, 1, 0);
            tlpMain.Controls.Add(lblCmpStake, 2, 0);
            tlpMain.Controls.Add(lblKeep, 3, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.RowCount = 1;
            Controls.Add(tlpMain);
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The border gives a pressed look; CancelBet may still do nothing if a cancel is already
        /// pending.
        /// </summary>
        private void PicCmpClose_MouseDown(object sender, MouseEventArgs e)
        {
            picCmpClose.BorderStyle = BorderStyle.FixedSingle;
            CancelBet();
        }

        public UnmatchedBet UBet { get; private set; }
        public ControlDisplaySize ControlDisplaySize { get; private set; }
        public int InPlayDelay { get; set; }
        /// <summary>
        /// The display-size test comes first, so compact rows, whose countDowner is null, return
        /// false without touching it.
        /// </summary>
        public bool InPlayCountdown => ControlDisplaySize == ControlDisplaySize.Full && countDowner.Counting;

        /// <summary>
        /// Refreshes the row from new order data. Ladder rows simply take the new values; full rows
        /// update only when the data matches this row's bet, runner name, market and side and
        /// Submit is not held down.
        /// </summary>
        public void NoviPodaci(UnmatchedBet ub)
        {
            if (ControlDisplaySize == ControlDisplaySize.Ladder)
            {
                KeepTheBet = ub.KeepTheBet;
                Price = ub.Price;
                Stake = ub.Size;
            }

            else
            {
                if (BetId == ub.BetId && lblRunnerName.Text == ub.RunnerName && MarketId == ub.MarketId && side == ub.Side && !btnSubmitMouseDown)
                {
                    // Odds being edited keep the user's value; stake is treated the same way just
                    // below.
                    if (!EditingOdds) Price = ub.Price;
                    if (!EditingStake)
                    {
                        Stake = ub.Size;
                        stakeFromBF = ub.Size;
                        oldStake = ub.Size;
                    }
                    // A size change on the exchange overrides the user's edit. Example:
                    // stakeFromBF 10, user typing in the stake box, new size 6: the box,
                    // stakeFromBF and oldStake all become 6.
                    if (Editing && stakeFromBF != ub.Size)
                    {
                        Stake = ub.Size;
                        stakeFromBF = ub.Size;
                        oldStake = ub.Size;
                    }
                    KeepTheBet = ub.KeepTheBet;
                    PlacedDate = ub.PlacedDate;
                }
            }
        }

        public string BetId { get; private set; }

        /// <summary>
        /// The setter also paints the row background in the side's colour.
        /// </summary>
        public Side Side
        {
            get => side;

            private set
            {
                side = value;
                BackColor = BetColor.SideToBackColor(value, BetColorIntensity.Normal);
            }
        }

        /// <summary>
        /// When off, the keep label takes the row's current BackColor, so Side must be set before
        /// this.
        /// </summary>
        public bool KeepTheBet
        {
            get => keepTheBet;

            set
            {
                keepTheBet = value;
                if (value)
                {
                    lblKeep.BackColor = Color.DarkOrange;
                    lblKeep.ForeColor = Color.White;
                    lblKeep.BorderStyle = BorderStyle.None;
                    ttKeepTheBet.SetToolTip(lblKeep, "Persist the order to in-play: ON");
                }
                else
                {
                    lblKeep.BackColor = BackColor;
                    lblKeep.ForeColor = Color.Black;
                    lblKeep.BorderStyle = BorderStyle.FixedSingle;
                    ttKeepTheBet.SetToolTip(lblKeep, "Persist the order to in-play: OFF");
                }
            }
        }

        private double Price
        {
            get => ucOdds.Value;

            // Full layout writes the odds box and recomputes profit; compact writes formatted odds
            // text to its label.
            set
            {
                if (ControlDisplaySize == ControlDisplaySize.Full)
                {
                    ucOdds.Value = value;
                    Profit();
                }
                else
                    lblCmpOdds.Text = Kvota.ToString(value);
            }
        }
        private double Stake
        {
            get => txtStake.Value;

            set
            {
                // Full-layout stake is rounded to two decimals, e.g. 10.456 becomes 10.46, before
                // profit is recomputed.
                if (ControlDisplaySize == ControlDisplaySize.Full)
                {
                    txtStake.Value = Math.Round(value, 2);
                    Profit();
                }
                else
                    lblCmpStake.Text = value.ToString2OC();
            }
        }

        /// <summary>
        /// Only the full layout has a profit label; the result is formatted and coloured into
        /// lblProfit from stake, price and side.
        /// </summary>
        private void Profit()
        {
            if (ControlDisplaySize == ControlDisplaySize.Full)
                Utils.ProfitFormattedColored(Stake, Price, Side, lblProfit, StakeLiability.Stake);
        }

        public RunnerId RunId { get; private set; }
        public string MarketId { get; private set; }
        public DateTime PlacedDate { get; set; }
        public string CustomerOrderRef { get; set; }

        /// <summary>
        /// If setting the price throws, the user is told and focus goes back to the odds box.
        /// </summary>
        private void UcOdds1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Price = ucOdds.Value;
            }

            catch
            {
                Utils.ShowMbox("Odds value is not correct. Please, change it.", frmMain.Text);
                ucOdds.Select();
                ucOdds.Focus();
            }
        }

        private void TxtStake_TextChanged(object sender, EventArgs e)
        {
            Profit();
        }

        /// <summary>
        /// Cancel is refused while the in-play countdown runs or while another cancel is pending.
        /// </summary>
        public void CancelBet()
        {
            if (InPlayCountdown || canceling)
                return;

            canceling = true;
            CancelBetsAsyncRequest();
        }

        /// <summary>
        /// Sends the cancel off the UI thread. On success the row leaves its parent, any DripFeed
        /// and TickOffset for this bet are deactivated and a wallet refresh is requested; a failed
        /// report logs its error code. The row is disposed after every response.
        /// </summary>
        private async void CancelBetsAsyncRequest()
        {
            CancelInstruction instruction = new CancelInstruction {BetId = BetId};
            CancelExecutionReport cancelRep =
                await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrder(MarketId, instruction));

            canceling = false;
            if (cancelRep != null)
            {
                if (cancelRep.RepOK())
                {
                    Parent?.Controls.Remove(this);

                    DripFeed df = DripFeed.DripFeedForBetId(MarketId, BetId);
                    df?.Deaktiviraj();

                    TickOffset to = TickOffset.TickOffsetForBetId(MarketId, BetId);
                    to?.Deaktiviraj();
                    frmMain.RefreshWalletReq();
                }

                else
                    Logger.AddToLog("Order is not canceled. Error: " + cancelRep.ErrorCode, LoggerMsgType.UserMsg);
            }

            Dispose();
        }

        private void BtnClose_MouseDown(object sender, MouseEventArgs e)
        {
            CancelBet();
        }

        /// <summary>
        /// Finds a full row that is counting down for the market and runner name; returns null when
        /// none matches.
        /// </summary>
        public static UcUnmatchedBet PronadjiInPlayCountingBet(FrmMain mainForm, string marketID, string runnerName)
        {
            foreach (UcUnmatchedBet uub in mainForm.pnlUnmatched.Controls.OfType<UcUnmatchedBet>())
            {
                if (uub.InPlayCountdown && uub.MarketId == marketID && uub.lblRunnerName.Text == runnerName)
                    return uub;
            }
            return null;
        }
        /// <summary>
        /// Same search, matching by runner id instead of the name label.
        /// </summary>
        public static UcUnmatchedBet PronadjiInPlayCountingBet(FrmMain frmMain, string marketID, RunnerId runId)
        {
            foreach (UcUnmatchedBet uub in frmMain.pnlUnmatched.Controls.OfType<UcUnmatchedBet>())
            {
                if (uub.InPlayCountdown && uub.MarketId == marketID && uub.RunId.Equals(runId))
                    return uub;
            }
            return null;
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            Submit();
        }

        private void BtnSubmit_MouseDown(object sender, MouseEventArgs e)
        {
            btnSubmitMouseDown = true;
        }

        private void BtnSubmit_MouseUp(object sender, MouseEventArgs e)
        {
            btnSubmitMouseDown = false;
        }

        /// <summary>
        /// With an unchanged price, a larger stake cancels the whole order and places a new one,
        /// and a smaller stake reduces the size. Example: oldStake 10, stake 15 cancels and places
        /// 15; stake 4 reduces by 6. A changed price goes to ReplaceBetAsync, which sends only the
        /// new price.
        /// </summary>
        private async void Submit()
        {
            // Taken before the first await: the orders refresh (NoviPodaci) may reset the boxes
            // while the cancel is awaited.
            double price = Price, stake = Stake;
            if (price == oldPrice) // ako se odds promenio centralnim klikom, cena stake-a ostaje nepromenjena, tako da ne mozes znati da li je povecan/smanjen, pa je promena Stake-a ignorisana
            {
                if (stake > oldStake)
                {
                    CancelInstruction cancelInst = new CancelInstruction { BetId = BetId };
                    {
                        CancelExecutionReport cancelRep =
                            await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrder(MarketId, cancelInst));

                        // The new order is placed only if the cancel succeeded, using the captured
                        // price and stake and the current keep flag as persistence.
                        if (cancelRep.RepOK())
                        {
                            PlaceInstruction placeInst = new PlaceInstruction
                            {
                                OrderType = OrderType.LIMIT,
                                SelectionId = RunId.SelectionId,
                                Side = side,
                                LimitOrder = new LimitOrder
                                {
                                    PersistenceType = KeepTheBet ? PersistenceType.PERSIST : PersistenceType.LAPSE,
                                    Price = price,
                                    Size = stake
                                }
                            };

                            // The countdown placeholder is registered, with the submitted values
                            // put back in the boxes it reads, and this row hidden, before the
                            // place request is sent.
                            (Price, Stake) = (price, stake);
                            PokreniOdbrojavanje(CDownAction.Place);
                            PlaceExecutionReport placeRep =
                                await Task.Run(() => BfDataSupplier.AsyncClient.PlaceOrder(MarketId, placeInst));
                        }
                    }
                }

                if (stake < oldStake)
                    ReductSizeBetAsync(oldStake - stake);
            }

            if (price != oldPrice)
                ReplaceBetAsync();
            // The size reduction and replace helpers are async void and return at their first
            // await, so this wallet refresh can be requested before they finish.
            frmMain.RefreshWalletReq();
        }

        /// <summary>
        /// Cancels only sizeReduction of the order; the rest stays unmatched.
        /// </summary>
        private async void ReductSizeBetAsync(double sizeReduction)
        {
            CancelInstruction cancelInst = new CancelInstruction { BetId = BetId, SizeReduction = sizeReduction };
            CancelExecutionReport cancelRep =
                await Task.Run(() => NortaTor.F.Data.BfDataSupplier.AsyncClient.CancelOrder(MarketId, cancelInst));
        }

        /// <summary>
        /// A price of 0, the default, keeps the price in the box; any other value is written to the
        /// box first.
        /// </summary>
        public async void ReplaceBetAsync(double price = default, string custRef = null)
        {
            if (price != default)
                Price = price;

            ReplaceInstruction replaceInst = new ReplaceInstruction { BetId = BetId, NewPrice = Price };
            // The customer reference returned by CustOrdRef.DodajStavku is stored on the row and
            // tied to the old BetId before the request goes out.
            CustomerOrderRef = custRef = CustOrdRef.DodajStavku(custRef, "ORD");
            BetIdCORN.AddFromCOR(BetId, custRef);
            PokreniOdbrojavanje(CDownAction.Change);
            ReplaceExecutionReport replaceRep = await Task.Run(() => NortaTor.F.Data.BfDataSupplier.AsyncClient.ReplaceOrder(MarketId, replaceInst, custRef));
            // On success the new bet id, taken from the first instruction report, is registered
            // with the report's customer reference.
            if (!replaceRep.RepOK())
                Logger.AddToLog(string.Format("Replace order failed. Error: {0}, \r\n{1}", replaceRep?.ErrorCode, replaceRep?.InstructionReports.FirstOrDefault()?.Status),
                    LoggerMsgType.AppMsg);
            else if (custRef != null)
                DictBetIdCustRef.Register(replaceRep.InstructionReports[0].PlaceInstructionReport.BetId, replaceRep.CustomerRef);

            frmMain.RefreshWalletReq();
        }

        /// <summary>
        /// The placeholder uses UBetsInCDown.CDownBetId as its id, which is the id the constructor
        /// checks before starting a countdown, and carries the row's current values with action
        /// cdAction. The row is hidden, not removed.
        /// </summary>
        private void PokreniOdbrojavanje(CDownAction cdAction)
        {
            UBetsInCDown.Add(new UnmatchedBetForCDown(
                UBetsInCDown.CDownBetId,
                side,
                txtStake.Value,
                Price,
                RunId,
                lblRunnerName.Text,
                MarketId,
                keepTheBet,
                CorrectTime.Now,
                CustomerOrderRef,
                profit: default,
                cdAction));
            Visible = false;
        }

        /// <summary>
        /// Focus on the odds or stake box counts as editing; NoviPodaci uses these to avoid
        /// overwriting the user's input.
        /// </summary>
        public bool Editing => ucOdds.Focused || txtStake.Focused;
        public bool EditingOdds => ucOdds.Focused;
        public bool EditingStake => txtStake.Focused;

        /// <summary>
        /// The row counts as focused when any of its four inputs has focus.
        /// </summary>
        public override bool Focused => ucOdds.Focused || txtStake.Focused || btnClose.Focused || btnSubmit.Focused;

        /// <summary>
        /// Passes the name label and its tooltip to Utils.SetLabelsToolTipActive.
        /// </summary>
        private void UcUnmatchedBet_Resize(object sender, EventArgs e)   // za L.Click natpis se iseca, pa se javlja tooltip
        {
            Utils.SetLabelsToolTipActive(lblRunnerName, ttRunnerName);
        }

        /// <summary>
        /// Escape in the odds or stake box cancels the order.
        /// </summary>
        private void Ctrl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                CancelBet();
        }

        /// <summary>
        /// When counting ends with cancel set, the bet is queued for a quick cancel. If the market
        /// is suspended, the row is disposed and removed; any exception is logged.
        /// </summary>
        private void CountDowner_CountingEnded(bool cancel)
        {
            if (cancel)
                CancelBetASAP();

            try    // Brise se UnmatchedBet po isteku countdown-a ako je zatvoren market
            {
                if (frmMain.MarketStatus == MarketStatus.SUSPENDED)
                {
                    Dispose();
                    frmMain.pnlUnmatched.Controls.Remove(this);
                }
            }

            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// True while UBetsInCDown holds an entry with this BetId.
        /// </summary>
        public bool InCountdown => UBetsInCDown.Contains(BetId);

        /// <summary>
        /// Registers an entry under the real BetId with action Place, sets its cancel flag to
        /// cancel and mirrors that flag in the countdown control, so it needs the full layout.
        /// </summary>
        public void CancelBetASAP(bool cancel = true)
        {
            UnmatchedBetForCDown ubc = new UnmatchedBetForCDown(BetId, side, Stake, Price, RunId, lblRunnerName.Text,
                MarketId, keepTheBet, PlacedDate, UBet.CustomerOrderRef, profit: default,CDownAction.Place);
            UBetsInCDown.Add(ubc);
            UBetsInCDown.SetCancelASAP(ubc, cancel);
            countDowner.SetCancelChecked(cancel);
        }

        /// <summary>
        /// While focus is inside this row, Enter presses Submit and Escape presses Close; the
        /// form's buttons are saved first so OnLeave can restore them.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            btnAcceptButton = frmMain.AcceptButton;
            btnCancelButton = frmMain.CancelButton;
            frmMain.AcceptButton = btnSubmit;
            frmMain.CancelButton = btnClose;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            frmMain.AcceptButton = btnAcceptButton;
            frmMain.CancelButton = btnCancelButton;
            base.OnLeave(e);
        }

        /// <summary>
        /// Does nothing without an in-play delay; otherwise disposes and removes the matching
        /// counting row, if any.
        /// </summary>
        public static void UkloniInPlayCountingBet(int inPlayDelay, string marketID, string runnerName, FrmMain frmMain)
        {
            if (inPlayDelay > 0)
            {
                var ubic = PronadjiInPlayCountingBet(frmMain, marketID, runnerName);
                if (ubic != null)
                {
                    ubic.Dispose();
                    frmMain.pnlUnmatched.Controls.Remove(ubic);
                }
            }
        }

        /// <summary>
        /// Batch form: layout is suspended while each runner's counting row is disposed and
        /// removed.
        /// </summary>
        public static void UkloniInPlayCountingBet(FrmMain frmMain, int inPlayDelay, string marketID, IEnumerable<RunnerId> runIDs)
        {
            if (inPlayDelay > 0)
            {
                frmMain.pnlUnmatched.SuspendLayout();
                foreach (var runId in runIDs)
                {
                    UcUnmatchedBet ubic = PronadjiInPlayCountingBet(frmMain, marketID, runId);
                    if (ubic != null)
                    {
                        ubic.Dispose();
                        frmMain.pnlUnmatched.Controls.Remove(ubic);
                    }
                }
                frmMain.pnlUnmatched.ResumeLayout();
            }
        }

        /// <summary>
        /// Removes and disposes rows not in unmatchedCtrls and not counting down. They are
        /// collected first because the panel's collection cannot change while it is being
        /// enumerated.
        /// </summary>
        public static void RemoveFromPanel(Panel pnl, List<UcUnmatchedBet> unmatchedCtrls)
        {
            List<UcUnmatchedBet> unmatchedForDelete = new List<UcUnmatchedBet>();

            foreach (UcUnmatchedBet UnmCtrl in pnl.Controls.OfType<UcUnmatchedBet>().Where(unmatchedContr => unmatchedCtrls.Contains(unmatchedContr) == false && unmatchedContr.InPlayCountdown == false))
                unmatchedForDelete.Add(UnmCtrl);

            for (int i = unmatchedForDelete.Count - 1; i >= 0; i--)
            {
                pnl.Controls.Remove(unmatchedForDelete[i]);
                unmatchedForDelete[i].Dispose();
            }
        }

        /// <summary>
        /// The flag changes on screen first, then the new persistence type is sent.
        /// </summary>
        private async void LblKeepTheBet_Click(object sender, EventArgs e)
        {
            KeepTheBet = !KeepTheBet;
            await UpdateBetAsync();
        }

        private async Task UpdateBetAsync()
        {
            UpdateInstruction updateInst = new UpdateInstruction { BetId = BetId, NewPersistenceType = KeepTheBet ? PersistenceType.PERSIST : PersistenceType.LAPSE };
            await Task.Run(() => BfDataSupplier.AsyncClient.UpdateOrder(MarketId, updateInst));
        }

        /// <summary>
        /// Gets the date of the i-th control in the panel, asking a UcPanelScroll for its control
        /// by index, and checks the known row types in this order. Any other type throws.
        /// </summary>
        public static DateTime DatumVremeKontrole(Control pnlUnmatched, int i)
        {
            Control ctrl = pnlUnmatched is UcPanelScroll ucps ? ucps.ControlAt(i) : pnlUnmatched.Controls[i];
            
            if (ctrl is UcUnmatchedBet ucUnmatchedBet)
                return ucUnmatchedBet.PlacedDate;

            if (ctrl is I_UcUnmatchedSL ub)
                return ub.StopLoss.DatumVreme;

            if (ctrl is I_UcUnmatchedDF uf)
                return uf.DripFeed.DatumVreme;

            if (ctrl is UcUnmatchedBase ucUnmatchedBase)
                return ucUnmatchedBase.UBet.PlacedDate;

            throw new Exception("Nedozvoljen tip UcUnmatched... kontrole.");
        }

        /// <summary>
        /// Stores the value and shows it through Ordr.PreostaloLoveFormatirano, which also gets
        /// null.
        /// </summary>
        public double? MatchingOrder
        {
            get => matchingOrder;

            set
            {
                matchingOrder = value;
                lblMatchingOrder.Text = Ordr.PreostaloLoveFormatirano(value);
            }
        }
    }
}
