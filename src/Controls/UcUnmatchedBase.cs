/*
 * A WinForms user control that shows one unmatched exchange bet, with editable odds and stake,
 * lets the user resubmit, cancel or toggle in-play persistence, and turns each action into an
 * order request sent on a background task. Fresh bet data arrives through UBet or NoviPodaci; both
 * refresh only the changed parts and record oldPrice/oldSize as the baseline that Submit compares
 * the editors against. Price changes and resubmissions start a countdown from the market's bet
 * delay and register the bet in UBetsInCDown. Dispose removes that entry again if the countdown is
 * still running. Subclasses supply the child controls through the protected properties and
 * override the countdown hooks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Classes.BettingTools;
using NortaTor.F.Data;
using NortaTor.Forms;

namespace NortaTor.Controls
{
    public class UcUnmatchedBase : UserControl, IAdjustableCtrlSize
    {
        /// <summary>
        /// The bet as last shown. UBet compares incoming data against it to decide what to redraw,
        /// and the order requests read their bet id and market id from it.
        /// </summary>
        private UnmatchedBet ub;
        protected ToolTip ttCancelAsap;
        private readonly ToolTip ttRunnerName;
        /// <summary>
        /// Set for the duration of Submit so that NoviPodaci ignores incoming data instead of
        /// overwriting the values being sent.
        /// </summary>
        private bool submitting;
        /// <summary>
        /// The price and size last written into the editors from bet data. Submit compares the
        /// edited values against these to choose between replace, cancel-and-place and size
        /// reduction.
        /// </summary>
        private double oldPrice;
        private double oldSize;

        public UcUnmatchedBase()
        {
            InitializeComponent();

            ttRunnerName = new ToolTip();
            ttRunnerName.ShowAlways = true;
        }

        public string BetId => ub.BetId;

        public UnmatchedBet UBet
        {
            get { return ub; }
            protected set
            {
                // When ub is still null (the first assignment), every part is drawn. Afterwards
                // only fields that differ from the current bet are redrawn.
                if (ub == null || ub.RunnerName != value.RunnerName)
                {
                    LblRunner.Text = value.RunnerName;
                    ttRunnerName.SetToolTip(LblRunner, value.RunnerName);
                }
                if (ub == null || ub.KeepTheBet != value.KeepTheBet)
                    ChangedKeepTheBet(value.KeepTheBet);
                if (ub == null || ub.Price != value.Price)
                    UcOdds.Value = oldPrice = value.Price;
                if (ub == null || ub.Size != value.Size)
                    UcStake.Value = oldSize = value.Size;
                if (ub == null || ub.Side != value.Side)
                    BackColor = BetColor.SideToBackColor(value.Side, BetColorIntensity.Normal);
                // Assigned last because every comparison above needs the previous bet.
                ub = value;
            }
        }

        public async Task NoviPodaci(UnmatchedBet newUb)
        {
            // When cancel-as-soon-as-possible is set, a cancel is started for the incoming bet id
            // without awaiting it, and the update still proceeds.
            if (CancelASAP)
                CancelBetsAsyncRequest(newUb.BetId);
            if (submitting)
                return;
            // Odds are only overwritten while the user is not in the odds editor and the price
            // really changed. The stake is overwritten whenever its editor is unfocused or hidden,
            // with no difference check.
            if (!EditingPrice && ub.Price != newUb.Price)
                UcOdds.Value = oldPrice = newUb.Price;
            if (!EditingSize || !UcStake.Visible)
                UcStake.Value = oldSize = newUb.Size;
            if (ub.KeepTheBet != newUb.KeepTheBet)
                ChangedKeepTheBet(newUb.KeepTheBet);
            ub = newUb;
        }

        protected void StartCDown(UnmatchedBet ub)
        {
            // No countdown is started and nothing is registered when there is no current market
            // book or it carries no bet delay. Otherwise the delay, in seconds, becomes the
            // countdown length.
            var mbook = BfDataSupplier.GetCurrentMBook(UBet.MarketId);
            var delay = mbook?.BetDelay;
            if (!delay.HasValue)
                return;

            StartCDown(TimeSpan.FromSeconds(delay.Value));
            UBetsInCDown.Add(new UnmatchedBetForCDown(ub, CDownAction.Change));
        }

        /// <summary>
        /// The base only raises the flag; overrides run the visible countdown and call StopCDown.
        /// </summary>
        public virtual void StartCDown(TimeSpan interval)
        {
            IsInCDown = true;
        }

        public bool IsInCDown { get; protected set; }

        protected virtual void StopCDown()
        {
            IsInCDown = false;
        }

        public virtual bool CancelASAP { get; set; }

        protected UcPicBoxButton BtnSubmit { get; set; }

        protected UcPicBoxButton BtnCancel { get; set; }

        protected Label LblRunner { get; set; }

        protected Label LblKeepTheBet { get; set; }

        protected UcOdds UcOdds { get; set; }

        protected UcStake UcStake { get; set; }

        public override string ToString()
        {
            return $"{UBet}";
        }

        public virtual void AdjustControl(bool smallCtrl)
        {
            // The runner label gets a bold version of the same font the keep label and both
            // editors use.
            var fntRunner = Fonts.FntArialS;
            LblRunner.Font = Fonts.Bolded(fntRunner);

            var fntToAdjust = fntRunner;
            LblKeepTheBet.Font = UcOdds.Font = UcStake.Font = fntToAdjust;
        }

        protected void UcUnmatched_Resize(object sender, EventArgs e)
        {
            // A resize can change whether the runner name fits, so Utils re-evaluates the runner
            // tooltip.
            Utils.SetLabelsToolTipActive(LblRunner, ttRunnerName);
        }

        protected async void LblKeepTheBet_Click(object sender, EventArgs e)
        {
            // The local flag and the label are flipped before the request, and only the
            // persistence type is sent to the exchange.
            ChangedKeepTheBet(ub.KeepTheBet = !ub.KeepTheBet);
            await UpdateBetAsync();
        }

        private async Task UpdateBetAsync()
        {
            var inst = new UpdateInstruction
            {
                BetId = ub.BetId,
                NewPersistenceType = Utils.KeepToPersistType(ub.KeepTheBet),
            };

            // If AsyncClient is null, no update is sent.
            await Task.Run(() => { return BfDataSupplier.AsyncClient?.UpdateOrder(ub.MarketId, inst, null); });
        }

        private bool EditingPrice => UcOdds.Focused;

        private bool EditingSize => UcStake.Focused;

        protected async void BtnSubmit_Click(object sender, EventArgs e)
        {
            await Submit();
        }

        /// <summary>
        /// Same price with a larger stake cancels the whole order and places a fresh one, since
        /// only a size reduction can be sent as a cancel; a smaller stake cancels just the
        /// difference, e.g. 50 down to 30 reduces by 20. A new price goes through ReplaceBetAsync,
        /// and a stake changed with it is ignored.
        /// </summary>
        private async Task Submit()
        {
            Logger.OutputEventTime("Submit()");
            submitting = true;
            ub.Price = UcOdds.Value;
            ub.Size = UcStake.Value;
            // For example, old 2.0/50 edited to 2.0/70 cancels the order and, only if the cancel
            // report is OK, places 70 at 2.0 with the same customer order reference, starting the
            // countdown before the placement request.
            if (ub.Price == oldPrice)
            {
                if (ub.Size > oldSize)
                {
                    var instCancel = new CancelInstruction
                    {
                        BetId = ub.BetId,
                    };
                    var i = await Task.Run(() => { return BfDataSupplier.AsyncClient.CancelOrder(ub.MarketId, instCancel, null); });

                    if (Utils.RepOK(i))
                    {
                        var placeInst = new PlaceInstruction
                        {
                            OrderType = OrderType.LIMIT,
                            SelectionId = ub.RunId.SelectionId,
                            Side = ub.Side,
                            CustomerOrderRef = UBet.CustomerOrderRef,
                            LimitOrder = new LimitOrder(ub)
                        };
                        StartCDown(ub);
                        await Task.Run(() => { return BfDataSupplier.AsyncClient.PlaceOrder(ub.MarketId, placeInst, null); });
                    }
                }
                if (ub.Size < oldSize)
                    ReductSizeBetAsync(oldSize - ub.Size);
            }
            if (ub.Price != oldPrice)
                ReplaceBetAsync();
            // ReductSizeBetAsync and ReplaceBetAsync are async void, so this flag clears once they
            // reach their first await, not when their requests finish.
            submitting = false;
            FrmMain.Instance.RefreshWalletReq();
        }

        private async void ReductSizeBetAsync(double sizeReduction)
        {
            var inst = new CancelInstruction
            {
                BetId = ub.BetId,
                SizeReduction = sizeReduction
            };
            var i = await Task.Run(() => { return BfDataSupplier.AsyncClient.CancelOrder(ub.MarketId, inst, null); });
        }

        public async void ReplaceBetAsync(double price = 0, string custRef = null)
        {
            // A price of 0 means keep the price already in ub, i.e. the one just read from the
            // editor.
            if (price != 0)
                ub.Price = price;
            var instReplace = new ReplaceInstruction()
            {
                BetId = ub.BetId,
                NewPrice = ub.Price
            };
            // The instruction has already captured the old id, so the control can switch to the
            // countdown placeholder id before the request goes out.
            ub.BetId = UBetsInCDown.CDownBetId;
            StartCDown(ub);

            var repExecRep = await Task.Run(() => { return BfDataSupplier.AsyncClient.ReplaceOrder(ub.MarketId, instReplace, custRef); });
            // The new bet id from the place report is mapped to the customer reference only when a
            // reference was given and the report is OK.
            if (custRef != null && Utils.RepOK(repExecRep))
                DictBetIdCustRef.Register(repExecRep.InstructionReports[0].PlaceInstructionReport.BetId, repExecRep.CustomerRef);

            FrmMain.Instance.RefreshWalletReq();
        }

        private async Task CancelBetsAsyncRequest(string betId = null)
        {
            // With no id given, the control's own bet is cancelled.
            betId = betId ?? BetId;
            var inst = new CancelInstruction
            {
                BetId = betId
            };
            var cancExecRep = await Task.Run(() => { return BfDataSupplier.AsyncClient.CancelOrder(ub.MarketId, inst, null); });

            if (cancExecRep != null)
            {
                // On success the control removes itself from its parent, deactivates any drip-feed
                // and tick-offset tool attached to this bet, and refreshes the wallet. A failed
                // report is logged, and a null report is ignored.
                if (Utils.RepOK(cancExecRep))
                {
                    if (Parent != null)
                        Parent.Controls.Remove(this);
                    var df = DripFeed.DripFeedForBetId(ub.MarketId, betId);
                    if (df != null)
                        df.Deaktiviraj();
                    var to = TickOffset.TickOffsetForBetId(ub.MarketId, betId);
                    if (to != null)
                        to.Deaktiviraj();
                    FrmMain.Instance.RefreshWalletReq();
                }
                else
                    Logger.AddToLog($"Order is not canceled. Error: {cancExecRep.ErrorCode}", LoggerMsgType.UserMsg);
            }
        }

        protected async void BtnCancel_Click(object sender, EventArgs e)
        {
            await CancelBetsAsyncRequest();
        }

        protected async void ActionKeyDown(object sender, Keys k)
        {
            // Escape cancels and Return submits. Other keys do nothing.
            if (k == Keys.Escape)
                await CancelBetsAsyncRequest();
            else if (k == Keys.Return)
                await Submit();
        }

        private void ChangedKeepTheBet(bool keep)
        {
            if (keep)
            {
                LblKeepTheBet.BackColor = Color.DarkOrange;
                LblKeepTheBet.ForeColor = Color.White;
                LblKeepTheBet.BorderStyle = BorderStyle.None;
                ttKeepTheBet.SetToolTip(LblKeepTheBet, $"Persist the order to in-play: ON");
            }
            else
            {
                // When off, the label takes the control's current back colour, i.e. the side
                // colour if it has already been set.
                LblKeepTheBet.BackColor = BackColor;
                LblKeepTheBet.ForeColor = Color.Black;
                LblKeepTheBet.BorderStyle = BorderStyle.FixedSingle;
                ttKeepTheBet.SetToolTip(LblKeepTheBet, $"Persist the order to in-play: OFF");
            }
        }

        public bool DisapearAfterCDown { get; set; }

        public static void AddNew(UcUnmatchedBase uc, Panel pnl)
        {
            // An existing control for the same bet, matched by bet id or customer reference, is
            // replaced. If the new control carries the countdown placeholder id, the old one is
            // kept and both are shown.
            var ucIstiPar = pnl.Controls.OfType<UcUnmatchedBase>().FirstOrDefault(it => UnmatchedBet.EqualBetIdOrCORN(it.UBet, uc.UBet));
            if (ucIstiPar != null && uc.BetId != UBetsInCDown.CDownBetId)
                pnl.Controls.Remove(ucIstiPar);

            pnl.Controls.Add(uc);
        }

        protected override void Dispose(bool disposing)
        {
            // A control disposed mid-countdown would otherwise leave its entry, keyed by customer
            // reference, in UBetsInCDown.
            if (IsInCDown)
                UBetsInCDown.Remove(UBet.CORN);
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttKeepTheBet = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ttKeepTheBet
            // 
            this.ttKeepTheBet.ToolTipTitle = "Keep The Bet";
            // 
            // UcUnmatchedBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UcUnmatchedBase";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created inside the components container in InitializeComponent, so it is disposed
        /// together with that container.
        /// </summary>
        private ToolTip ttKeepTheBet;
    }
}
