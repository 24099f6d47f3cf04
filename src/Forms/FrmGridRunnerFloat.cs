/*
 * Shows one market's selected runners in a floating window, with one UcMarketViewRow per runner in
 * pnlRunners and a header holding total matched, Dutch All, One Click Bet and the time to start.
 * On Load it creates two child forms, one for unmatched and one for matched bets, and keeps docked
 * children placed just below itself. NoviPodaci feeds prices in, and DisplayBets feeds orders in,
 * filtered to the runner ids in runIDs. Every open instance is registered in GridRunnerFloatForms.
 * Dragging one form near another form for the same market marks the target with a coloured line,
 * and releasing the drag moves all runners into it and closes the dragged form. Static Init*
 * properties and desiredWidth carry child heights, minimized states and width over to the next
 * form opened.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.Data;
using NortaTor.Forms.FloatForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    public partial class FrmGridRunnerFloat : BaseFrmFloating, IFrmRunnerFloat
    {
        /// <summary>
        /// Runner ids kept in step with the rows by AddRunner and RemoveRunner; bets and countdown
        /// items are filtered against this list, while GetRunIDs reads the rows instead.
        /// </summary>
        private readonly List<RunnerId> runIDs = new List<RunnerId>();
        private MarketCatalogue marketCat;
        /// <summary>
        /// Drawn as a 2 px vertical line at x = 1 on a stationary form: red while a dragged form is
        /// close enough to merge, light gray otherwise.
        /// </summary>
        private Pen penMergePossible = new Pen(Color.Red, 2);
        private Pen penMergeImpossible = new Pen(Color.LightGray, 2);
        /// <summary>
        /// Set on the stationary form by DrawDropPossible and read by the dragged form in
        /// Frm_FormReleased to pick the merge target.
        /// </summary>
        private bool mergeFormsPossible;

        private FrmGridChildFloat frmUnmatcheds;
        private FrmGridChildFloat frmMatcheds;
        /// <summary>
        /// Child bet forms whose heights Utils.Close reports as within this margin are snapped to
        /// the same height when a resize ends.
        /// </summary>
        private const int maxFrmBetsHeightDiff = 12;
        /// <summary>
        /// Used both as the unmatched child's horizontal offset and as the shift passed to
        /// AreFormsClose.
        /// </summary>
        private const int ParentShift = 0;

        public FrmGridRunnerFloat()
        {
            InitializeComponent();

            // Runs after InitializeComponent because btnOCB only exists once the designer code has
            // created it.
            btnOCB.Init();
        }

        private void FrmGridRunnerFloating_Load(object sender, EventArgs e)
        {
            // AdjustWidth runs before SizeChanged is subscribed, so the shared width is only
            // updated by later resizes.
            AdjustWidth();

            this.SizeChanged += Frm_SizeChanged;
            this.FormReleased += Frm_FormReleased;
            this.TopMostChanged += (o, ea) =>
            {
                frmMatcheds.SetTopMost(this.TopMost);
                frmUnmatcheds.SetTopMost(this.TopMost);
            };

            this.Move += Frm_MoveResize;
            this.Resize += Frm_MoveResize;
            // Needs MarketCat and runIDs already set, so the (marketCat, runnerDesc) constructor
            // must have added the first runner before Load; the children's titles also copy
            // this.Text at this point.
            CreateChildrenForms();

            BtnFloatVisible = false;
            AdjustForm();

            // Registers the form so that LocationChanged, FormReleased and FormClosed of other
            // instances can find it.
            GridRunnerFloatForms.Add(this);
        }

        private void FrmGridRunnerFloat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribes from the static event, which would otherwise keep calling this closed
            // form and keep it referenced.
            UBetsInCDown.InPlayUBetPlaced -= UnmatchedBetsInCountdown_InPlayUBetPlaced;

            frmUnmatcheds.Close();
            frmMatcheds.Close();

            GridRunnerFloatForms.Remove(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist first; MarketCat is set
        /// before AddRunner because each new row is built with it.
        /// </summary>
        public FrmGridRunnerFloat(MarketCatalogue marketCat, RunnerDescription runnerDesc) : this()
        {
            MarketCat = marketCat;

            AddRunner(runnerDesc);
        }

#region RunerControls

        public MarketCatalogue MarketCat
        {
            get { return marketCat; }
            // Also updates the countdown control and the window title; a later change does not
            // rename the already created child forms.
            set
            {
                marketCat = value;
                ucTimeToStart.SetMarketCat(value);
                this.Text = F.Data.MarketCats.GetEventName(marketCat);
            }
        }

        /// <summary>
        /// Duplicate runner ids are ignored. When a second runner arrives, the row already present
        /// gets its float button back before the new row is inserted.
        /// </summary>
        public void AddRunner(RunnerDescription runDesc)
        {
            if(FindRunner(runDesc.RunId) != null)
                return;

            // Poenta je da ovaj dugme za floanje bude samo na jednom ucmarketviewrow-u
            if(RunnersCount == 1)
                MVRs.First().IsBtnFloatVisible = true;

            // The third argument is true for every row after the first.
            UcMarketViewRow mvr = new UcMarketViewRow(MarketCat, runDesc, RunnersCount > 0);
            pnlRunners.Controls.Add(mvr);
            // Index 0 puts the newest row first in the collection, so MVRs.First() is always the
            // most recently added row.
            pnlRunners.Controls.SetChildIndex(mvr, 0);

            AdjustHeight();

            runIDs.Add(runDesc.RunId);
        }

        public bool RunnerExists(RunnerId runId)
        {
            return FindRunner(runId) != null;
        }

        private IEnumerable<UcMarketViewRow> MVRs
        {
            get
            {
                return pnlRunners.Controls.OfType<UcMarketViewRow>();
            }
        }

        public IEnumerable<RunnerId> GetRunIDs()
        {
            return MVRs.Select(it => it.RunnerDesc.RunId);
        }

        private UcMarketViewRow FindRunner(RunnerId runId)
        {
            return MVRs.FirstOrDefault(it => it.RunnerDesc.RunId.Equals(runId));
        }

        /// <summary>
        /// Counts every control in pnlRunners; only rows are added here, so this equals the number
        /// of runners.
        /// </summary>
        public int RunnersCount
        {
            get
            {
                return pnlRunners.Controls.Count;
            }
        }

        /// <summary>
        /// Removing the last runner closes the whole form, which also closes both child forms and
        /// unregisters it. Only matched bet controls of the runner are removed here, and unmatched
        /// ones are left in place.
        /// </summary>
        public void RemoveRunner(RunnerId runId)
        {
            UcMarketViewRow mvr = FindRunner(runId);
            if(mvr != null)
            {
                if(RunnersCount == 1)
                {
                    this.Close();
                    return;
                }

                runIDs.Remove(runId);

                pnlRunners.Controls.Remove(mvr);

                // Ako ostane samo jedan, treba mu vratiti dugme za float, a ako vise, treba sakriti dugme za odlepljivanje.
                if(RunnersCount == 1)
                    MVRs.First().IsBtnFloatVisible = false;

                AdjustHeight();


                try
                {
                    List<UcMatchedSmall> list = frmMatcheds.PnlOrders.Controls.OfType<UcMatchedSmall>().ToList();
                    // Walks backwards so removals do not shift the positions still to visit;
                    // positions in the list match Controls only while the panel holds nothing but
                    // UcMatchedSmall controls.
                    for(int i = list.Count - 1; i >= 0; i--)
                        if(list[i].RunId.Equals(runId))
                            frmMatcheds.PnlOrders.Controls.RemoveAt(i);
                }
                catch(Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }

        #endregion

        /// <summary>
        /// Applies the small-controls setting: Dutch All becomes 75x22 instead of 93x27, every row
        /// is adjusted, and then the height is recomputed.
        /// </summary>
        public override void AdjustForm()
        {
            try
            {
                bool smallCtrls = UserSettings.SmallCtrls;

                pnlHeader.Font = Fonts.FntArialM;

                btnOCB.AdjustControl(smallCtrls);

                btnDutchAll.Size = smallCtrls ? new Size(75, 22) : new Size(93, 27);


                foreach(UcMarketViewRow mvr in MVRs)
                {
                    mvr.AdjustControl(smallCtrls);
                }

                // Dutch All is placed 6 pixels left of the first bet button of the first row, but
                // not under One Click Bet: 6 pixels right of it at least. This throws when there
                // are no rows, and the catch below only logs it.
                btnDutchAll.Left = Math.Max(btnOCB.Right + 6, MVRs.First().FirstBetButtonLocation.X - btnDutchAll.Width - 6);

                AdjustHeight();
            }
            catch(Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Sizes the form exactly to its content, with padding counted for top and bottom. For
        /// example, three rows give 2 * Padding.Top + PnlTopHeight + 32 + 3 *
        /// UcMarketViewRow.TargetHeight, where 32 is the header height.
        /// </summary>
        private void AdjustHeight()
        {
            this.Height =
                2 * Padding.Top +
                this.PnlTopHeight + 
                pnlHeader.Height + 
                pnlRunners.Controls.Count * UcMarketViewRow.TargetHeight;
        }

        /// <summary>
        /// Shared by all instances, with -1 meaning not yet set. The first form takes the main
        /// window's TcMarketsWidth plus padding on both sides, or 800 if there is no main window;
        /// after that, any resize of any instance sets the width used by the next form that opens.
        /// </summary>
        private static int desiredWidth = -1;
        private void AdjustWidth()
        {
            if(desiredWidth == -1)
                desiredWidth = FrmMain.Instance != null ? FrmMain.Instance.TcMarketsWidth + 2 * Padding.Left : 800;

            this.Width = desiredWidth;
        }

        private void Frm_SizeChanged(object sender, EventArgs e)
        {
            desiredWidth = this.Width;
        }

        /// <summary>
        /// Called for each MarketBook update. Dutch All is recalculated for the market, and rows
        /// whose runner is missing from mb.Runners keep their previous prices.
        /// </summary>
        public void NoviPodaci(MarketBook mb)
        {
            lblTotalMatched.Text = "Total matched: " + mb.TotalMatched.ToStringBigC();
            ucTimeToStart.SetMarketBook(mb);

            ShareProfit.CalcDutchAll(btnDutchAll, mb.MarketId);

            foreach(UcMarketViewRow mvr in MVRs)
            {
                Runner r = mb.Runners.FirstOrDefault(it => it.RunId.Equals(mvr.RunnerDesc.RunId));
                if(r != null)
                    mvr.DisplayPrices(r, mb.BetDelay);
            }

            if(mb.Status == MarketStatus.SUSPENDED)
            {
                // svim otkljucanim unmatcheds se postavlja da nestanu nakon sto istekne njihov countdown.
                foreach(var it in frmUnmatcheds.PnlOrders.Controls.OfType<UcUnmatchedSmall>())
                    it.DisapearAfterCDown = true;
            }
        }

        /// <summary>
        /// Receives countdown unmatched bets placed anywhere in the app and shows only those for
        /// this market and these runners.
        /// </summary>
        private void UnmatchedBetsInCountdown_InPlayUBetPlaced(object sender, UnmatchedBet ub)
        {
            if(ub.MarketId == MarketCat.MarketId && runIDs.Contains(ub.RunId))
            {
                UcUnmatchedSmall ucUninmatched = new UcUnmatchedSmall(ub, UcOrderSmallType.FloatingGrid);

                UcUnmatchedBase.AddNew(ucUninmatched, frmUnmatcheds.PnlOrders);
            }
        }

        /// <summary>
        /// A null list clears the display: unmatched controls still in countdown survive, and all
        /// matched controls go. Any exception is logged rather than thrown.
        /// </summary>
        public void DisplayBets(List<Bet> bets)
        {
            try
            {
                if(bets == null)
                {
                    Control.ControlCollection betsC = frmUnmatcheds.PnlOrders.Controls;

                    if(betsC.Count > 0)
                        for(int i = betsC.Count - 1; i >= 0; i--)
                            if(!(betsC[i] as UcUnmatchedSmall).IsInCDown)
                                betsC.RemoveAt(i);

                    frmMatcheds.PnlOrders.Controls.Clear();
                }
                else
                {
                    // Moguce je da se za neke matched bets informacija koja stigne iz streaminga poklopi sa UBicCDown itemom,
                    // koji je kreiran na osnovu povratne RestApi informacije. Moraju se proveriti svi UBicCDown itemi.
                    // UBicCDown item se brise ako je pronadjen matched od ubicdown.unmatchedBet.
                    foreach(UcUnmatchedSmall it in frmUnmatcheds.PnlOrders.Controls.OfType<UcUnmatchedSmall>().Where(it => it.IsInCDown))
                        it.CheckCDownMatch(bets);


                    DisplayUnmatchedBets(bets.OfType<UnmatchedBet>().ToList());
                    DisplayMatchedBets(bets.OfType<MatchedBet>().ToList());
                }
            }
            catch(Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Updates existing controls in place by BetId and adds new ones. runnerRelatedBets is a
        /// lazy query, so it is re-evaluated against bets and runIDs on every pass of the removal
        /// loop.
        /// </summary>
        private void DisplayUnmatchedBets(List<UnmatchedBet> bets)
        {
            Panel pnlUnms = frmUnmatcheds.PnlOrders;

            var runnerRelatedBets = bets.Where(it => runIDs.Contains(it.RunId));

            foreach(UnmatchedBet ub in runnerRelatedBets)
            {
                UcUnmatchedSmall ucUnmatched = pnlUnms.Controls.OfType<UcUnmatchedSmall>().FirstOrDefault(it => it.BetId == ub.BetId);
                if(ucUnmatched != null)
                    ucUnmatched.NoviPodaci(ub);
                else
                    UcUnmatchedBase.AddNew(new UcUnmatchedSmall(ub, UcOrderSmallType.FloatingGrid), pnlUnms);
            }

            // Ako je nestao procesiran unmatched bet, mora se obrisati, osim ako nije pred brisanje.
            for(int i = pnlUnms.Controls.Count - 1; i >= 0; i--)
            {
                UcUnmatchedSmall ucUnmatched = pnlUnms.Controls[i] as UcUnmatchedSmall;
                if(ucUnmatched != null)
                    if(!runnerRelatedBets.Select(it => it.BetId).Contains(ucUnmatched.BetId) && !ucUnmatched.IsInCDown)
                        pnlUnms.Controls.RemoveAt(i);
            }
        }

        /// <summary>
        /// Existing controls are updated by BetId and new ones appended; no matched control is
        /// removed here, only in RemoveRunner or on a null DisplayBets.
        /// </summary>
        public void DisplayMatchedBets(List<MatchedBet> bets)
        {
            List<MatchedBet> runnerRelatedBets = bets.Where(it => runIDs.Contains(it.RunId)).ToList();

            // With the AllBets setting, the list goes through OrdersManager.Pakovanje and is then
            // reversed before display.
            if(UserSettings.MatchedDisplay == MatchedDisplay.AllBets)
            {
                OrdersManager.Pakovanje(runnerRelatedBets);
                runnerRelatedBets.Reverse();
            }

            foreach(MatchedBet mb in runnerRelatedBets)
            {
                UcMatchedSmall ucmb = frmMatcheds.PnlOrders.Controls.OfType<UcMatchedSmall>().FirstOrDefault(it => it.BetId == mb.BetId);
                if(ucmb != null)
                    ucmb.NoviPodaci(mb);
                else
                    frmMatcheds.PnlOrders.Controls.Add(new UcMatchedSmall(mb, UcOrderSmallType.FloatingGrid));
            }
        }

        /// <summary>
        /// While this form moves, each other form of the same market has its merge indicator
        /// re-checked.
        /// </summary>
        private void FrmGridRunnerFloat_LocationChanged(object sender, EventArgs e)
        {
            foreach(var fr in GridRunnerFloatForms.GetMarketForms(MarketCat?.MarketId).Where(it => it != this))
                MarkFrmIfClose(fr, this);
        }

        /// <summary>
        /// Redraws only when the closeness result differs from the stored flag, so repeated move
        /// events for the same state draw nothing.
        /// </summary>
        private void MarkFrmIfClose(FrmGridRunnerFloat frmStat, BaseFrmFloating frmMove)
        {
            bool areFormsClose = BaseFrmFloating.AreFormsClose(frmStat, frmMove, ParentShift);
            if(areFormsClose != frmStat.mergeFormsPossible)
                DrawDropPossible(frmStat, areFormsClose);
        }

        /// <summary>
        /// Draws with CreateGraphics, so the line is not part of the form's own painting and can be
        /// lost on the next repaint.
        /// </summary>
        private void DrawDropPossible(FrmGridRunnerFloat frm, bool mergeForms)
        {
            frm.mergeFormsPossible = mergeForms;

            using(Graphics gr = frm.CreateGraphics())
            {
                gr.DrawLine(mergeForms ? penMergePossible : penMergeImpossible, new Point(1, 0), new Point(1, frm.ClientSize.Height));
            }
        }

        /// <summary>
        /// On drag release, the first other registered form flagged as close receives every runner
        /// of this form, with duplicates skipped by AddRunner, and then this form closes.
        /// </summary>
        private void Frm_FormReleased(object sender, EventArgs e)
        {
            FrmGridRunnerFloat frmStat = GridRunnerFloatForms.GetMarketForms(null).Where(it => it != this && it.mergeFormsPossible).FirstOrDefault();
            if(frmStat != null)
            {
                foreach(UcMarketViewRow it in pnlRunners.Controls.OfType<UcMarketViewRow>())
                {
                    frmStat.AddRunner(it.RunnerDesc);
                    Console.WriteLine(Classes.CorrectTime.Now + " " + it.RunnerDesc);
                }

                Close();
            }
        }

        /// <summary>
        /// This form is already unregistered in FormClosing, so every remaining form gets its flag
        /// cleared and its line redrawn gray.
        /// </summary>
        private void FrmGridRunnerFloat_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach(FrmGridRunnerFloat it in GridRunnerFloatForms.GetMarketForms(null))
            {
                DrawDropPossible(it, false);
            }
        }

        // Unmatcheds / Matcheds
        #region CreateChildrenForms
        private void CreateChildrenForms()
        {
            // The unmatched child sits at offset 0 with width 398 and the matched child at offset
            // 400 with width 280, leaving a 2 px gap between them under the parent.
            frmUnmatcheds = new FrmGridChildFloat
            {
                Text = "Unmatcheds - " + this.Text,
                FrmGridRunner = this,
                XShift = ParentShift,
                Width = 398,
                Minimized = FrmGridRunnerFloat.InitFrmUnmatchedsMinimized
            };

            // The red "C" button in the unmatched child's title bar cancels the bets of these
            // runners.
            Button btnCancelAll = new Button
            {
                Text = "C",
                FlatStyle = FlatStyle.Flat,
                Font = Fonts.Bolded(Fonts.FntArialM),
                BackColor = Color.Red,
                ForeColor = Color.White,
                Size = new Size(22, 22),
                Dock = DockStyle.Right
            };
            btnCancelAll.FlatAppearance.BorderSize = 0;
            ttCancelAll.SetToolTip(btnCancelAll, "Cancel all bets");
            btnCancelAll.Click += BtnCancelAll_Click;

            frmUnmatcheds.PnlTopAddControl(btnCancelAll);

            // A minimized child stores the remembered height as RestoredHeight, so it applies when
            // the child is restored.
            if(FrmGridRunnerFloat.InitFrmUnmatchedsMinimized)
                frmUnmatcheds.RestoredHeight = FrmGridRunnerFloat.InitFrmUnmatchedsHeight;
            else
                frmUnmatcheds.Height = FrmGridRunnerFloat.InitFrmUnmatchedsHeight;

            frmUnmatcheds.MinimizedChanged += FrmUnmatcheds_MinimizedChanged;

            frmUnmatcheds.LocationChanged += FrmGridChild_LocationChanged;
            frmUnmatcheds.ResizeEnd += FrmUnmatcheds_ResizeEnd;


            // Subscribes to new countdown bets, then adds those already in countdown for the
            // runners present at this moment.
            UBetsInCDown.InPlayUBetPlaced += UnmatchedBetsInCountdown_InPlayUBetPlaced;
            foreach(UbicItem it in UBetsInCDown.UBetsInCDownForRunner(MarketCat.MarketId, runIDs))
            {
                UcUnmatchedBase.AddNew(new UcUnmatchedSmall(it.UnmatchedBet, UcOrderSmallType.FloatingGrid), frmUnmatcheds.PnlOrders);
            }


            frmMatcheds = new FrmGridChildFloat
            {
                Text = "Matcheds - " + this.Text,
                FrmGridRunner = this,
                XShift = 400,
                Width = 280,
                Minimized = FrmGridRunnerFloat.InitFrmMatchedsMinimized
            };

            if(FrmGridRunnerFloat.InitFrmMatchedsMinimized)
                frmMatcheds.RestoredHeight = FrmGridRunnerFloat.InitFrmMatchedsHeight;
            else
                frmMatcheds.Height = FrmGridRunnerFloat.InitFrmMatchedsHeight;

            frmMatcheds.MinimizedChanged += FrmMatcheds_MinimizedChanged;

            frmMatcheds.LocationChanged += FrmGridChild_LocationChanged;
            frmMatcheds.ResizeEnd += FrmMatcheds_ResizeEnd;


            frmUnmatcheds.Show();
            frmMatcheds.Show();

            // Runs after Show so that docked children start below the parent.
            SetChildrenFormsLocation();
        }

        private async void BtnCancelAll_Click(object sender, EventArgs e)
        {
            // Passes the market, this form's runner ids and the current unmatched controls, with
            // null as the last argument.
            await OrderActions.CancelAll(marketCat.MarketId, runIDs, frmUnmatcheds.PnlOrders.Controls.OfType<UcUnmatchedSmall>(), null);
        }

        /// <summary>
        /// Skipped while minimized so a minimized height is never remembered; otherwise the height
        /// snaps to the matched child's height if close and is saved for the next form.
        /// </summary>
        private void FrmUnmatcheds_ResizeEnd(object sender, EventArgs e)
        {
            if(!frmUnmatcheds.Minimized)
            {
                if(Utils.Close(frmMatcheds.Height, frmUnmatcheds.Height, maxFrmBetsHeightDiff))
                    frmUnmatcheds.Height = frmMatcheds.Height;
                FrmGridRunnerFloat.InitFrmUnmatchedsHeight = frmUnmatcheds.Height;
            }
        }

        private void FrmMatcheds_ResizeEnd(object sender, EventArgs e)
        {
            if(!frmMatcheds.Minimized)
            {
                if(Utils.Close(frmMatcheds.Height, frmUnmatcheds.Height, maxFrmBetsHeightDiff))
                    frmMatcheds.Height = frmUnmatcheds.Height;
                FrmGridRunnerFloat.InitFrmMatchedsHeight = frmMatcheds.Height;
            }
        }

        /// <summary>
        /// Dragging a child marks this parent when the child comes close to it, using the same
        /// ParentShift check.
        /// </summary>
        private void FrmGridChild_LocationChanged(object sender, EventArgs e)
        {
            this.MarkFrmIfClose(this, sender as FloatForms.FrmGridChildFloat);
        }

        public static int InitFrmUnmatchedsHeight { get; set; }
        public static int InitFrmMatchedsHeight { get; set; }

        public static bool InitFrmUnmatchedsMinimized { get; set; }

        private void FrmUnmatcheds_MinimizedChanged(object sender, EventArgs e)
        {
            FrmGridRunnerFloat.InitFrmUnmatchedsMinimized = frmUnmatcheds.Minimized;
        }

        public static bool InitFrmMatchedsMinimized { get; set; }

        private void FrmMatcheds_MinimizedChanged(object sender, EventArgs e)
        {
            FrmGridRunnerFloat.InitFrmMatchedsMinimized = frmMatcheds.Minimized;
        }

        /// <summary>
        /// Move and Resize both reposition docked children; undocked children stay where the user
        /// left them.
        /// </summary>
        private void Frm_MoveResize(object sender, EventArgs e)
        {
            SetChildrenFormsLocation();
        }

        private void SetChildrenFormsLocation()
        {
            if(frmUnmatcheds.DockedToParent)
                SetChildFormLocation(frmUnmatcheds);
            if(frmMatcheds.DockedToParent)
                SetChildFormLocation(frmMatcheds);
        }

        /// <summary>
        /// Places the child one pixel below the parent at its own offset. For example, a parent
        /// with Left 100 and Bottom 300 puts unmatched at (100, 301) and matched at (500, 301).
        /// </summary>
        public void SetChildFormLocation(FrmGridChildFloat frm)
        {
            frm.Location = new Point(this.Left + frm.XShift, this.Bottom + 1);
        }
        #endregion

        /// <summary>
        /// The button's appearance is recomputed by ShareProfit.CalcDutchAll on each NoviPodaci;
        /// the click acts on this market.
        /// </summary>
        private async void BtnDutchAll_Click(object sender, EventArgs e)
        {
            await ShareProfit.BtnDutchAllClick(MarketCat.MarketId);
        }
    }
}
