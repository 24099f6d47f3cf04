/*
 * Base user control for one runner's price ladder, hosted either in a ladder panel or a floating
 * window. Derived classes supply the panels, buttons and labels through virtual or protected
 * properties. Market book updates arrive through NoviPodaci, which binds the runner on its first
 * call. DisplayUnmatchedBets and DisplayMatchedBets reconcile small order controls against the
 * latest bet lists. Static events refresh profit and loss, net buttons and in-play countdowns. A
 * static stakes array is loaded from settings and pushed to every ladder and floating form. Static
 * helpers walk a ladder panel's children backwards through one shared cursor.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.F.Outcome;
using NortaTor.F.RunSel;
using NortaTor.Forms;
using NortaTor.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Controls
{
  public class UcLadderCtrl : UserControl, IRunnerCtrl, IAdjustableCtrlSize
  {
    /// <summary>
    /// Extra height added to the top panel for the market name row in PovisiPnlTop.
    /// </summary>
    public static readonly int PnlTopHeight = 26;

    /// <summary>
    /// Cursor shared by all instances for SledecaLadderKontrola, so only one panel walk can be in
    /// progress at a time.
    /// </summary>
    private static int redBr;

    protected FrmMain frmMain;
    private MarketCatalogue mcat;

    protected Runner runner;
    protected readonly int whatIfBetId;

    protected List<UnmatchedBet> uBetsSum;
    protected List<UnmatchedBet> uBets;
    protected List<MatchedBet> mBets;


    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the press as a press on the
    /// title bar, so it drags the window.
    /// </summary>
    private const int WM_NCLBUTTONDOWN = 0xA1;
    private const int HT_CAPTION = 0x2;
    // user32 is there only on Windows; elsewhere (Mono) the floating window's managed drag moves it.
    private static bool HasUser32 => Environment.OSVersion.Platform == PlatformID.Win32NT;

    /// <summary>
    /// A value of -1 means no runner is bound yet. NoviPodaci binds one on its first call.
    /// </summary>
    private long selectionId = -1;
    protected string ishodBetId = "0";

    /// <summary>
    /// One array of ten shared by every ladder. UcitajStakeoveIzSettings fills it, so the settings
    /// arrays must hold at least ten entries.
    /// </summary>
    protected static string[] stakes = new string[10];

    protected Button btnShare = new Button { Visible = false };
    private readonly Label lblTotalMatched = new Label { AutoSize = true, Font = Fonts.FntArialM };
    private readonly UcTimeToStart ucTimeToStart = new UcTimeToStart { Font = Fonts.FntArialM, Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = Utils.SmallCtrls ? 120 : 150 };
    private readonly Button btnDutchAll = new Button { Font = Fonts.FntArialS, Anchor = AnchorStyles.Top | AnchorStyles.Right, Text = "Dutch All", Width = Utils.SmallCtrls ? 75 : 100 }; // dugme za dutchovanje svih

    #region Constructors and Destructor

    public UcLadderCtrl()
    {
      frmMain = FrmMain.Instance;

      // Static events hold a reference to this control, so every instance stays subscribed and
      // reachable until it is disposed.
      UBetsInCDown.InPlayUBetPlaced += UBetsInCDdown_InPlayUBetPlaced;
      Outcome.OutcomeChanged += Outcome_OutcomeChanged;
      NetButton.NetButtonDataUpdated += NetButton_NetButtonDataUpdated;

      // Each ladder gets its own what-if id once, at construction.
      whatIfBetId = Outcome.GetNewWhatIfBetId();
    }

    protected void NetButton_NetButtonDataUpdated(object sender, IEnumerable<NetButtonItem> items)
    {
      // BtnNet must be assigned by a derived class before this event fires.
      NetButton.Display(BtnNet, MarketId, RunId, items);
    }
    protected Button BtnNet { get; set; }
    protected void Outcome_OutcomeChanged(object sender, string mid)
    {
      // Events for other markets are ignored, as are events before the first NoviPodaci call,
      // because RunnerDesc is still null then.
      if (MarketId != mid || RunnerDesc == null) return;

      RunnerProfitAndLoss rpl = BfDataSupplier.GetCurrentProfitLoss(mid, RunnerDesc.SelectionId);
      if (rpl != null)
      {
        Outcome.DisplayPL(rpl.IfWin, LblIshod, false);
        Outcome.DisplayWhatIf(mid, RunnerDesc.RunId, rpl.IfWin, LblWhatIf);
      }
    }
    protected Label LblIshod { get; set; }
    protected Label LblWhatIf { get; set; }

    protected void UBetsInCDdown_InPlayUBetPlaced(object sender, UnmatchedBet ub)
    {
      // The event is static, so every ladder receives it and each one keeps only bets for its own
      // market and runner.
      if (ub.MarketId != MarketId || !ub.RunId.Equals(RunId)) return;

      UnmatchedBetForCDown ubfcd = ub as UnmatchedBetForCDown;

      // changeOrder sa InPlay
      if (ubfcd != null && ubfcd.CDownAction == CDownAction.Change)
      {
        MarketBook mb = BfDataSupplier.GetCurrentMBook(MarketId);
        // Each small control whose bet CORN matches restarts its countdown using the market's
        // current bet delay.
        foreach (UcUnmatchedSmall ucUnmatched in UcUnmatcheds)
        {
          if (CustOrdRef.EqualCORNs(BetIdCORN.GetCORN(ucUnmatched.BetId), ubfcd.CORN))
            ucUnmatched.StartCDown(TimeSpan.FromSeconds(mb.BetDelay));
        }
      }
      else
        PnlUnmatched?.Controls.Add(new UcUnmatchedSmall(ub, UcOrderSmallType.Ladder));
    }
    /// <summary>
    /// This reads PnlUnmatched directly, so it can only be used where a derived class overrides
    /// that panel.
    /// </summary>
    protected IEnumerable<UcUnmatchedSmall> UcUnmatcheds => PnlUnmatched.Controls.OfType<UcUnmatchedSmall>();

    #endregion

    #region Abstract members

    public virtual void AdjustControl(bool smallCtrls) { }

    #endregion

    #region Static members

    /// <summary>
    /// Must be called before SledecaLadderKontrola. It points the shared cursor at the panel's last
    /// child.
    /// </summary>
    public static void PocniPrikazivanjePodataka(UcLadderPanel pnl)
    {
      redBr = pnl.Controls.Count - 1;
    }
    public static UcLadderCtrl SledecaLadderKontrola(UcLadderPanel pnl)
    {
      // Children are returned from last to first, and null marks the end. With three children, it
      // yields indexes 2, 1 and 0, then null. Every child must be a UcLadderCtrl or the cast
      // throws.
      return redBr < 0 ? null : (UcLadderCtrl)pnl.Controls[redBr--];
    }
    public static UcLadderCtrl PostojiRunner(UcLadderPanel pnlLadder, RunnerId runId)
    {
      // Returns the first ladder on the panel with an equal RunnerId, or null.
      return pnlLadder.Controls.OfType<UcLadderCtrl>().FirstOrDefault(it => it.RunId.Equals(runId));
    }

    #endregion /Static members

    #region Public and internal members

    public bool IsVertical { get; protected set; }
    public bool IsHorizontal { get { return !IsVertical; } }

    public MarketCatalogue MarketCat
    {
      get { return mcat; }
      set
      {
        mcat = value;
        ucTimeToStart.SetMarketCat(value);
      }
    }
    public string MarketId
    {
      // Null until MarketCat is assigned.
      get { return MarketCat?.MarketId; }
    }

    public string MarketName { get; set; }
    public MarketBook MarketBook { get; private set; }

    public RunnerDescription RunnerDesc { get; set; }
    public virtual string RunnerName
    {
      get { return ""; }
      set { }
    }
    public RunnerId RunId
    {
      // A new RunnerId is built on each read, so Handicap must already be set when it is used.
      get { return new RunnerId(SelectionId, Handicap); }
    }
    public double? Handicap { get; set; }

    public long SelectionId
    {
      get { return selectionId; }
      set
      {
        if (selectionId != value)
        {
          selectionId = value;
          // Runs only when the id changes. It loads the stake/liability setting saved for this
          // runner, or the user default when none is stored.
          UcStakeLiability.Value = ExtraMarketInfo.VratiInfo(MarketId).StakeLiabZaRunnera(RunId) ?? UserSettings.StakeLiability;
        }
      }
    }
    public virtual UcStakeLiability UcStakeLiability { get; }
    protected ExtraMarketInfoItem EMI
    {
      get { return ExtraMarketInfo.VratiInfo(MarketId); }
    }

    /// <summary>
    /// Called for each market book update.
    /// </summary>
    public virtual void NoviPodaci(Runner runner, MarketBook mb)
    {
      if (selectionId == -1)
      {
        // Handicap is set before SelectionId because the SelectionId setter reads RunId.
        Handicap = runner.Handicap;
        SelectionId = runner.SelectionId;

        if (RunnerDesc == null) RunnerDesc = MarketCats.GetRunnerDesc(mb.MarketId, RunId);
      }

      MarketBook = mb;

      lblTotalMatched.Text = $"Total matched: {mb.TotalMatched.ToStringBigC() }";
      ucTimeToStart.SetMarketBook(mb);
      ShareProfit.CalcDutchAll(btnDutchAll, mb.MarketId); // ikonica update

      // When the market is suspended, each unmatched control is told to disappear once its
      // countdown ends.
      if (mb.Status == MarketStatus.SUSPENDED)
      {
        foreach (UcUnmatchedSmall ucU in UcUnmatcheds)
          ucU.DisapearAfterCDown = true;
      }
    }

    /// <summary>
    /// Both panels are null in the base class. The display methods depend on derived overrides.
    /// </summary>
    public virtual Panel PnlUnmatched => null;
    public virtual Panel PnlMatched => null;
    /// <summary>
    /// The lists are stored by reference, so ClearUnmatchedCtrls empties the caller's lists too.
    /// </summary>
    public void SetUnmatchedBets(List<UnmatchedBet> uBetsSum, List<UnmatchedBet> uBets)
    {
      this.uBetsSum = uBetsSum;
      this.uBets = uBets;
    }
    public void ClearUnmatchedCtrls()
    {
      if (uBetsSum != null) uBetsSum.Clear();
      if (uBets != null) uBets.Clear();
    }
    public void DisplayUnmatchedBets(List<UnmatchedBet> bets)
    {
      // Nothing is done until a runner is bound and the control is visible on a form.
      if (RunId.IsEmpty || ParentForm == null || !Visible) return;

      // nema betova - zatvaranje placed ordera
      if (bets == null || bets.Count == 0)
      {
        ClearUnmatchedCtrls();
        var ctrlColl = PnlUnmatched.Controls;
        if (ctrlColl.Count > 0)
        {
          // Loops backwards so RemoveAt does not skip entries. Controls still in a countdown are
          // kept.
          for (int i = ctrlColl.Count - 1; i >= 0; i--)
          {
            UcUnmatchedSmall uc = ctrlColl[i] as UcUnmatchedSmall;
            if (uc != null && !uc.IsInCDown)
              ctrlColl.RemoveAt(i);
          }
        }
        return;
      }

      // This is a deferred query, so it is re-filtered each time it is enumerated below.
      var thisLadderBets = bets.Where(it => it.RunId.Equals(RunId));
      uBets = thisLadderBets.ToList();

      var ucUnmatchedsInCDown = UcUnmatcheds.Where(it => it.IsInCDown);
      foreach (var uc in ucUnmatchedsInCDown)
        uc.CheckCDownMatch(thisLadderBets);

      // ostali betovi
      foreach (UnmatchedBet ub in thisLadderBets)
      {
        // Existing controls are found by CORN and updated. Bets with no control get a new one.
        UcUnmatchedSmall ucU = PostojiNaUnmatchedPanelu(ub);
        if (ucU != null) ucU.NoviPodaci(ub);
        else AddPanelControl(PnlUnmatched, new UcUnmatchedSmall(ub, UcOrderSmallType.Ladder)); // dodavanje novog
        // A control flagged IsInCDownHangerOn is replaced by a fresh control for the same bet.
        if (ucU != null && ucU.IsInCDownHangerOn)
        {
          PnlUnmatched.Controls.Remove(ucU);
          AddPanelControl(PnlUnmatched, new UcUnmatchedSmall(ub, UcOrderSmallType.Ladder));
        }
      }

      // brisanje viska
      for (int i = PnlUnmatched.Controls.Count - 1; i >= 0; i--)
      {
        if (PnlUnmatched.Controls[i] is UcUnmatchedSmall ucUn)
        {
          var betIds = thisLadderBets.Select(it => it.BetId);
          bool cDownUnmatchedWithoutMachResultSoFar = UBetsInCDown.Contains(ucUn.UBet.CORN);
          // A control stays if its bet is still listed, it is counting down, or its CORN is still
          // tracked by UBetsInCDown.
          if (!betIds.Contains(ucUn.BetId) && !ucUn.IsInCDown && !cDownUnmatchedWithoutMachResultSoFar)
            PnlUnmatched.Controls.RemoveAt(i);
        }
      }

      // bets suma
      var uBetsSumL = thisLadderBets.Where(ub => ub.MarketId == MarketId).GroupBy(ub => new { ub.RunId, ub.Side, ub.Price }).Select(g => new UnmatchedBet(MarketId, g.Key.RunId, g.Key.Side, g.Key.Price, g.Sum(ub => ub.Size)));
      uBetsSum = uBetsSumL.ToList();
    }
    private UcUnmatchedSmall PostojiNaUnmatchedPanelu(Bet bet)
    {
      // Matches on CORN rather than BetId.
      return UcUnmatcheds.FirstOrDefault(it => Bet.AreCORNsEqual(it.UBet, bet));
    }
    private delegate void AddPanelControlDelegate(Control pnl, UserControl uc);
    private void AddPanelControl(Control pnl, UserControl uc)
    {
      if (pnl.InvokeRequired)
      {
        // Re-runs on the panel's UI thread and waits for it to finish.
        pnl.Invoke(new AddPanelControlDelegate(AddPanelControl), pnl, uc);
        return;
      }
      pnl.Controls.Add(uc);
    }
    public void DisplayMatchedBets(List<MatchedBet> matchedBets)
    {
      if (RunId.IsEmpty || ParentForm == null || !Visible) return;

      // No bets for this runner clears the whole matched panel.
      if (matchedBets == null || (mBets = matchedBets.Where(mb => mb.RunId.Equals(RunId)).ToList()) == null || mBets.Count == 0)
      {
        Utils.ClearControls(PnlMatched);
        return;
      }

      if (UserSettings.MatchedDisplay == MatchedDisplay.AllBets)
      {
        // In AllBets mode, bets go through OrdersManager.Pakovanje before being reversed.
        OrdersManager.Pakovanje(mBets);
        mBets.Reverse(); // da se poslednji placed najsvezji nalazi na vrhu
      }

      IEnumerable<UcUnmatchedSmall> ucUnmatchedsInCDown = UcUnmatcheds.Where(it => it.IsInCDown);
      foreach (var uc in ucUnmatchedsInCDown)
        uc.CheckCDownMatch(mBets);

      // prolazak po matched betovima
      foreach (MatchedBet mb in mBets)
      {
        // Matched controls are matched by BetId and updated or added. Stale ones are only removed
        // when the panel is cleared.
        IMatchedCtrl onMachedPanel = FindOnMatchedPanel(mb.BetId);
        if (onMachedPanel != null) onMachedPanel.NoviPodaci(mb);
        else AddPanelControl(PnlMatched, new UcMatchedSmall(mb, UcOrderSmallType.Ladder));
      }
    }
    protected IMatchedCtrl FindOnMatchedPanel(string betId)
    {
      return PnlMatched.Controls.OfType<IMatchedCtrl>().FirstOrDefault(it => it.BetId == betId);
    }
    public static void UcitajStakeoveIzSettings(UcLadderPanel pnlLadder, StakeLiability stakeLiab)
    {
      // Copies either stakes or liabilities into the shared array, then refreshes the docked
      // ladders and all floating forms.
      Array.Copy(stakeLiab == StakeLiability.Stake ? UserSettings.Stakes : UserSettings.Liabs, stakes, stakes.Length);
      RefreshAllStakes(pnlLadder, stakeLiab);
    }
    private static void RefreshAllStakes(UcLadderPanel pnlLadder, StakeLiability stakeLiab)
    {
      foreach (UcLadderCtrl ladder in pnlLadder.Controls.OfType<UcLadderCtrl>())
        ladder.RefreshAllStakes(stakes, stakeLiab);

      LadderRunnerFloatForms.RefreshAllStakes(stakes, stakeLiab);
    }
    /// <summary>
    /// Derived ladders override this hook. The base does nothing.
    /// </summary>
    public virtual void RefreshAllStakes(string[] stakes, StakeLiability stakeLiab)
    {
    }
    public void RefreshAllStakesCommon(string[] stakes, TableLayoutPanel tlpStakes)
    {
      // Does nothing if the array or its first entry is missing.
      if (stakes == null || stakes.FirstOrDefault() == null) return;

      var btns = tlpStakes.Controls.OfType<Button>().Where(it => it.Name.StartsWith("btnStake"));
      foreach (var btn in btns)
        btn.Text = Lova.ToString(double.Parse(stakes[int.Parse(btn.Name.Substring(8))]));
    }

    #endregion /Public and internal members

    #region Protected members

    /// <summary>
    /// Scrolls two steps per wheel event. A negative delta raises Value up to Maximum, and a
    /// positive one lowers it down to Minimum, so Value 1 moves to Minimum.
    /// </summary>
    protected void MouseWheelPomeraj(LadderScrollCtrl ladderScroll, int delta)
    {
      int pomeraj = 2;
      if (delta < 0)
      {
        ladderScroll.Value = (ladderScroll.Value + pomeraj) <= ladderScroll.Maximum ? ladderScroll.Value + pomeraj : ladderScroll.Maximum; 
      }
      else
      {
        ladderScroll.Value = (ladderScroll.Value >= pomeraj) ? ladderScroll.Value - pomeraj : ladderScroll.Minimum;
      }
    }
    protected void ObojiDefaultStakeDugme(Panel pnlStakeovi, string defStake)
    {
      foreach (Button btn in pnlStakeovi.Controls.OfType<Button>())
      {
        if (!btn.Name.StartsWith("btnStake")) continue;

        // Compares against the button's displayed text, so defStake must be formatted the same
        // way.
        btn.BackColor = btn.Text == defStake ? Utils.DefaultStakeBackColor : Color.Gainsboro;
      }
    }
    protected void ShowLmsToolTip(MouseEventArgs e, Panel pnlStakeovi, Button btnLMS, ToolTip ttLmsButton, ref bool ttLmsButtonShowing)
    {
      Control co = pnlStakeovi.GetChildAtPoint(e.Location);
      // The ref flag lets the tooltip show once per hover. Moving off the button resets it.
      if (co == btnLMS && !ttLmsButtonShowing)
      {
        string s = ttLmsButton.GetToolTip(co);
        // The tooltip appears just below the button, at the pointer's horizontal position, for one
        // second.
        ttLmsButton.Show(s, co, e.Location.X - co.Left, co.Height + 1, 1000);
        ttLmsButtonShowing = true;
      }
      else ttLmsButtonShowing = false;
    }
    protected void PnlGornji_MouseDown(MouseButtons mouseButton)
    {
      // Only a floating window on Windows, pressed with the left button, starts a native drag of
      // the parent form.
      if (JeProzor && HasUser32 && mouseButton == MouseButtons.Left)
      {
        ReleaseCapture();
        SendMessage(Parent.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
      }
    }
    protected void LblMarketName_MouseDown(MouseButtons mouseButton)
    {
      if (JeProzor && HasUser32 && mouseButton == MouseButtons.Left)
      {
        ReleaseCapture();
        SendMessage(Parent.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
      }
    }

    public bool JeProzor => Parent is FrmLadderRunnerFloating;
    public FrmLadderRunnerFloating Prozor => Parent as FrmLadderRunnerFloating;
    protected void BtnClose_Click(string marketId)
    {
      // In a floating window this closes it. In the main form, it unticks the runner's visibility
      // instead, but only when the ladder shows the main market.
      if (JeProzor)
        Prozor.Close();
      else
      {
        if (frmMain.MainMCat != null && frmMain.MainMCat.MarketId == marketId && frmMain.PrikazMarketa.JeLadderNeki())
        {
          UcRunnerVisible ucRV = UcRunnerVisible.FindOnPanel(RunId);
          if (ucRV != null) ucRV.VisibleChecked = false;
        }
      }
    }
    protected void BtnFloat_Click(bool vertical)
    {
      FrmLadderRunnerFloating frmFloat = LadderRunnerFloatForms.Find(MarketCat.MarketId, RunnerDesc.RunId, IsVertical);
      // If a floating form for this runner and orientation already exists, it is moved over this
      // docked ladder, 25 px lower and 5 px left. Otherwise a new one opens with the current
      // stake/liability choice.
      if (frmFloat != null && ParentForm is FrmMain)
      {
        frmFloat.Location = PointToScreen(new Point(0, 0));
        frmFloat.Top += 25;
        frmFloat.Left -= 5;
      }
      else if (runner != null)
      {
        FrmLadderRunnerFloating frm = new FrmLadderRunnerFloating(MarketCat.MarketId, runner.RunId, UcStakeLiability.Value, vertical);
        frm.Show();
      }
    }
    protected void BtnTopMost_Click()
    {
      if (JeProzor)
      {
        Prozor.TopMost = !Prozor.TopMost;
        // The pin image follows the new TopMost state.
        BtnTopMost.Image = Prozor.TopMost ? Resources.ladder_pin_wp_18 : Resources.ladder_pin_w_18;
      }
    }
    protected UcPicBoxButton BtnTopMost { get; set; }
    protected Control BtnFloat { get; set; }
    public void HideBtnFloat()
    {
      if (BtnTopMost != null && BtnFloat != null)
      {
        // The TopMost button takes the float button's place.
        BtnTopMost.Left = BtnFloat.Left;
        BtnFloat.Visible = false;
      }
    }
    protected ScrollBar ScrollStapici { get; set; }
    public bool BtnShareVisible { get { return btnShare.Visible; } }
    public UnmatchedBet BtnShareBet { get { return (btnShare.Tag as UnmatchedBet); } }
    /// <summary>
    /// BtnShareProfitLoss expects btnShare.Tag to hold an UnmatchedBet with a Profit value.
    /// </summary>
    public double BtnShareProfitLoss { get { return BtnShareBet.Profit.Value; } }
    protected async Task CancelUnmatcheds(Side? side = null)
    {
      // Cancels every unmatched bet of this runner in the market, on one side only when side is
      // given.
      await OrderActions.CancelAll(mcat.MarketId, new List<RunnerId>() { RunId }, UcUnmatcheds, side);
    }
    protected void PovisiPnlTop(Panel pnlTop, int topLeftButtonsWidth)
    {
      // Adds a stats strip, 50 px tall for vertical ladders and 30 px for horizontal ones, holding
      // total matched, time to start and Dutch All.
      int visinaTlp = IsVertical ? 50 : 30;
      pnlTop.Height += visinaTlp;

      Panel pnlPopPak = new Panel { Dock = DockStyle.Top, Height = visinaTlp, Width = pnlTop.Width, BackColor = SystemColors.Control };
      int top = 2;
      lblTotalMatched.Location = new Point(0, top);
      ucTimeToStart.Location = new Point(pnlPopPak.Width - ucTimeToStart.Width, top);
      top = pnlPopPak.Height - btnDutchAll.Height - 2;
      // Dutch All is centred horizontally and sits 2 px above the strip's bottom. The timer is
      // right-aligned.
      btnDutchAll.Location = new Point((pnlPopPak.Width - btnDutchAll.Width) / 2, top);
      pnlPopPak.Controls.Add(lblTotalMatched);
      pnlPopPak.Controls.Add(ucTimeToStart);
      pnlPopPak.Controls.Add(btnDutchAll);

      pnlTop.Controls.Add(pnlPopPak);
      // Matches the timer to the label's height after the auto-sized label is added.
      ucTimeToStart.Height = lblTotalMatched.Height;

      // The second increase makes room for the market name row that drags the window.
      pnlTop.Height += PnlTopHeight;
      var lbl = new Label
      {
        Text = MarketName,
        TextAlign = ContentAlignment.MiddleLeft,
        Dock = DockStyle.Top,
        Padding = new Padding(3, 3, pnlTop.ClientSize.Width - topLeftButtonsWidth, 3),
        Font = new Font(Fonts.SansSerif, 9.75f, FontStyle.Bold),
        ForeColor = Color.White,
        BackColor = Utils.BackgroundColorDark
      };
      lbl.MouseDown += (s, e) => LblMarketName_MouseDown(e.Button);
      pnlTop.Controls.Add(lbl);
      // Without user32, the floating form's managed dragging is attached to the top panel and the
      // name label.
      if (!HasUser32)
      {
        Prozor.DragBy(pnlTop);
        Prozor.DragBy(lbl);
      }
    }

    #region Metode za obradu stake

    protected void TxtStake_TextChanged(TextBox txtStake)
    {
      try
      {
        // Stake edits are ignored until a market and runner are bound.
        if (MarketCat == null || SelectionId == -1) return;
        
        // Empty or non-numeric text throws here, and the catch below discards it, so nothing is
        // stored.
        double stake = double.Parse(txtStake.Text);
        ExtraMarketInfo.PromeniInfoManualStake(MarketId, SelectionId, stake);
     
        // Checking the call stack tells stake button clicks apart from typing. Only button clicks
        // also update the last entered stake.
        if (Environment.StackTrace.Contains("btnStake_Click"))
          ExtraMarketInfo.PromeniInfoLastEnteredStake(MarketId, SelectionId, stake);
      }
      catch { }
    }

    #endregion

    #endregion /Protected members

    #region Overriden members

    public override string ToString()
    {
      return $"UcLadderCtrl: {RunnerName}";
    }

    #endregion 
  }
}
