/*
 * Runs one bet-entry window for a single runner of one market, where the user picks back or lay,
 * odds and a stake or liability, then submits a limit order. The constructor subscribes to static
 * feeds (market books, LMS values, net-button data, outcome changes) and registers the window in
 * PlaceBetForms. FormClosing removes each of these again, so any new subscription needs a matching
 * removal there. Load fills the stake, the stake/liability mode and the odds, then calls the
 * change handlers directly so that m_stake, m_odds and the what-if bet exist before the first
 * edit. Every later edit refreshes the profit label, updates the what-if bet when that setting is
 * on, and raises the static FrmPlaceBetDataChanged event.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.F.Outcome;
using NortaTor.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Forms
{
  public partial class FrmPlacebet : Form
  {
    public string MarketId { get; private set; }
    public Side Side { get; private set; }
    public RunnerId RunId => new RunnerId(SelectionId, Handicap);
    public string RunnerName => lblRunner.Text;
    public StakeLiability StakeLiability => ucStakeLiab.Value;

    private readonly long m_selectionID;
    public long SelectionId { get { return m_selectionID; } }

    public int InPlayDelay { get { return inPlayDelay; } }
    private int inPlayDelay;

    private readonly double? m_handicap;
    public double? Handicap { get { return m_handicap; } }

    public bool KeepTheBet { get { return chkKeep.Checked; } }

    /// <summary>
    /// Key of this window's hypothetical bet in Outcome; it is created once per window and removed
    /// in FormClosing.
    /// </summary>
    private readonly int whatIfBetId;
    private double m_stake;
    private double m_odds;
    /// <summary>
    /// While above zero, Submit returns at once. Callers raise and clear it through the two public
    /// methods below.
    /// </summary>
    private int m_brojKlikovaNaSubmit;
    /// <summary>
    /// Shared count of open windows. FormClosing reads it before decrementing to tell whether this
    /// is the last one.
    /// </summary>
    private static int brojPlaceBetProzora;
    private readonly FrmMain frmMain;
    private readonly UcMarketViewRow parentMvr;
    private string custOrdRef;
    private bool submitted;
    /// <summary>
    /// Time of the last activation; the MouseDown handler compares it with the current time.
    /// </summary>
    private DateTime aktivirana;
    private bool ttLmsButtonShowing;
    public void BrojKlikovaNaSubmitIncrement() { m_brojKlikovaNaSubmit++; }
    public void BrojKlikovaNaSubmitReset() { m_brojKlikovaNaSubmit = 0; }

    public FrmMain FrmMain { get { return frmMain; } }

    public static int BrojPlaceBetProzora { get { return brojPlaceBetProzora; } }
    public static double DefaultStake { get; set; }

    public bool ChkSpeedBetVisible
    {
      get { return chkSpeedBet.Visible; }
      set { chkSpeedBet.Visible = value; }
    }

    public bool ChkSpeedBetChecked
    {
      get { return chkSpeedBet.Checked; }
      set { chkSpeedBet.Checked = value; }
    }
    public Runner RunnerCached { get; private set; }
    /// <summary>
    /// The window is usable after this constructor alone, but price sizes, last traded price and
    /// total matched stay blank until the first market book arrives.
    /// </summary>
    public FrmPlacebet(string marketId, RunnerId runId, Side side, double price)
    {
      InitializeComponent();
      btnBack1.BackColor = BetColor.Back;
      btnLay1.BackColor = BetColor.Lay;
      try
      {
        AktiviranaRucno = false;
        MarketId = marketId;
        m_selectionID = runId.SelectionId;
        m_handicap = runId.Handicap;
        // The what-if id must exist before BackLay below, because BackLay may already add the
        // what-if bet.
        whatIfBetId = Outcome.GetNewWhatIfBetId();
        Outcome.OutcomeChanged += Outcome_OutcomeChanged;
        frmMain = FrmMain.Instance;
        PlaceBetForms.Add(this);
        ucOdds1.Value = price;
        BackLay(side, false);

        btnSubmit.BackColor = Control.DefaultBackColor;
        Text = MarketCats.GetEventName(marketId);
        lblRunner.Text = MarketCats.GetRunnerName(marketId, runId);
        BfDataSupplier.NewMarketBook += BfDataSupplier_NewMarketBook;

        ttLmsButton.SetToolTip(btnLMS, "Last matched stake");

        ttNetButton.SetToolTip(btnNet, "Net button");
        LmsButton_HasValue();
        LMS.HasValueChanged += LmsButton_HasValueChanged;
        btnNet.Enabled = false;
        NetButton.NetButtonDataUpdated += NetButton_NetButtonDataUpdated;

        lblCurrency.Text = UserSettings.CurrencySign;
        ttLinkBet.SetToolTip(
          chkSimultaneousSubmit,
          "All checked bets from Place Bet windows will be placed at the same time."
        );
        brojPlaceBetProzora++;
      }
      catch (Exception e)
      {
        Logger.AddToLog(e, LoggerMsgType.AppMsg);
      }
    }

    /// <summary>
    /// Chains to the basic constructor, then fills the market data the caller already has, so the
    /// window is complete before the next market book.
    /// </summary>
    public FrmPlacebet(string marketID, RunnerId runId, Side side, double price,
      double lastPriceMatched, double totalMatched,
      BetButtonPriceSize[] priceSizes, int inPlayDelay, UcMarketViewRow mvr) : this(marketID, runId, side, price)
    {
      this.inPlayDelay = inPlayDelay;
      lblLastPriceMatched.Text = Kvota.ToString(lastPriceMatched);
      DisplayTotalMatched(totalMatched);
      DisplayPriceSizes(priceSizes);
      parentMvr = mvr;
    }

    private void NetButton_NetButtonDataUpdated(object sender, IEnumerable<NetButtonItem> items)
      => NetButton.Display(btnNet, MarketId, RunId, items);

    private ExtraMarketInfoItem EMI => ExtraMarketInfo.VratiInfo(MarketId);
    private void FrmPlacebet_Load(object sender, EventArgs e)
    {
      // A stake/liability mode saved for this runner takes priority over the user-wide setting.
      var v = EMI.StakeLiabZaRunnera(RunId);
      if (v.HasValue)
      {
        ucStakeLiab.Value = v.Value;
      }
      else
      {
        ucStakeLiab.Value = UserSettings.StakeLiability;
      }
      // Assigning the value the switch already has raises no change event, so the presets are
      // filled here.
      UcStakeLiability_ValueChanged(this, EventArgs.Empty);
      var val = EMI.ManualStakeZaRunnera(m_selectionID);

      // A saved manual stake wins only when that setting is on. Otherwise the runner's default
      // stake or the first preset is used.
      if (UserSettings.SaveManualStake && val != null)
        txtStake.Text = val.Value.ToString("0.##");
      else
        UcitajDefaultStakeVrednost();

      // Each handler is called right after its control is focused so that m_stake and then m_odds
      // are filled before the what-if bet is added below.
      txtStake.Focus();
      TxtStake_TextChanged(this, EventArgs.Empty);
      ucOdds1.Focus();
      UcOdds_ValueChanged(this, EventArgs.Empty);
      btnClose.Left = -200;

      // The what-if bet would not be shown with profit/loss display off, so that setting is
      // switched on here.
      if (UserSettings.ProfitLossDS == ProfitLossDS.NoDisplay && UserSettings.WhatIf)
        UserSettings.ProfitLossDS = ProfitLossDS.Application;
      DodajOpkladu();

      chkDtmf1.Visible = chkDtmf3.Visible = AppData.PrivateFeatures;

      if (SpeedBetting.Enabled)
        ChkSpeedBetVisible = true;

      FrmPlaceBetDataChanged?.Invoke(this, EventArgs.Empty);
      if (AppData.PrivateFeatures)
        custOrdRef = CustOrdRef.GetOrdString();

      AdjustControl(Utils.SmallCtrls);
      SetWindowPosition(UserSettings.PlaceBetPosition);
    }

    /// <summary>
    /// Switches between the two layouts: 271 by 177 with tight margins when small, or 380 by 248
    /// when regular. Every height, width and margin set here has one value for each mode, so new
    /// controls need both.
    /// </summary>
    public void AdjustControl(bool smalls)
    {
      ClientSize = smalls ? new Size(271, 177) : new Size(380, 248);
      lblIshod.Font = lblLastPriceMatched.Font = Fonts.Bolded(Fonts.FntArialM);
      lblTotalMatched.Font = Fonts.FntArialM;
      chkSpeedBet.Font = chkDtmf1.Font = chkDtmf3.Font =
        chkKeep.Font = chkSimultaneousSubmit.Font = Fonts.FntSansSerifS;
      lblStakePutaKvota.Font = Fonts.NewFont(Fonts.Arial, 8.5f, 12);
      lblRunner.Font = Fonts.NewFont(Fonts.Arial, 11, 14, smalls);
      lblRunner.Height = smalls ? 21 : 30;
      lblBackLay.Font = Fonts.NewFont(Fonts.Arial, 8.5f, 12, true);
      lblCurrency.Font = txtStake.Font = ucOdds1.Font = Fonts.NewFont(Fonts.Arial, 8.5f, 12);
      btnSubmit.Font = Fonts.FntArialM;
      foreach (var t in tlpStakes.Controls.OfType<Button>())
        t.Font = Fonts.FntArialM;
      lblStakePutaKvota.Width = smalls ? 14 : 18;

      tlpRow1.Height = smalls ? 16 : 21;
      tlpRow2.Height = smalls ? 20 : 30;
      tlpRow2.ColumnStyles[0].Width = tlpRow2.ColumnStyles[2].Width = smalls ? 65 : 83;
      lblOdds.Font = lblStakeLiab.Font = Fonts.Bolded(Fonts.FntArialS);
      tlpBetButtons.Height = smalls ? 36 : 55;
      tlpRow3.Height = smalls ? 18 : 24;
      tlpStakes.Height = smalls ? 38 : 53;
      var p = new Padding(smalls ? 0 : 3);
      foreach (var t in tlpRow1.Controls)
        ((Control)t).Margin = p;

      foreach (var t in tlpRow3.Controls)
        ((Control)t).Margin = p;

      lblOdds.Margin = lblStakeLiab.Margin = p;
      chkSpeedBet.Margin = p;
      // The larger padding of 3 or 10 is meant only for the stake and odds inputs, so it is
      // assigned after the row margins.
      txtStake.Margin = ucOdds1.Margin = p = new Padding(smalls ? 3 : 10);

      lblStakePutaKvota.Margin = new Padding(1, 1, 1, 0);
      ucStakeLiab.StakeLiabButtonSize = smalls ? StakeLiabButtonSize.Small : StakeLiabButtonSize.Regular;
    }

    /// <summary>
    /// Returns whether this runner had a stored default stake. Without one, the stake falls back to
    /// the first preset button's text.
    /// </summary>
    private bool UcitajDefaultStakeVrednost()
    {
      var ed = EMI.DefaultStakes;
      var ima = ed.ContainsKey(RunId);
      if (ima)
      {
        txtStake.Text = @ed[RunId].ToString2O();
        ObojiDefaultStakeDugme();
        return ima;
      }

      txtStake.Text = btnStake1.Text;
      return ima;
    }

    /// <summary>
    /// Matches presets by exact text. A stake of 10 highlights the button reading "10", but "10.5"
    /// highlights none. NET and LMS are skipped because their names do not start with btnStake.
    /// </summary>
    private void ObojiDefaultStakeDugme()
    {
      var s = txtStake.Text;
      foreach (var b in tlpStakes.Controls.OfType<Button>())
        if (b.Name.StartsWith("btnStake"))
          b.BackColor = b.Text == s ? Utils.DefaultStakeBackColor : Color.Gainsboro;
    }

    /// <summary>
    /// The array needs at least six entries: 0 to 2 are back prices from the inside out, and 3 to 5
    /// are lay prices. btnBack1 and btnLay1 sit in the two middle columns.
    /// </summary>
    private void DisplayPriceSizes(BetButtonPriceSize[] priceSizes)
    {
      btnBack3.PriceSize = priceSizes[0 + 2];
      btnBack2.PriceSize = priceSizes[0 + 1];
      btnBack1.PriceSize = priceSizes[0];
      btnLay1.PriceSize = priceSizes[0 + 3];
      btnLay2.PriceSize = priceSizes[0 + 4];
      btnLay3.PriceSize = priceSizes[0 + 5];
    }
    private void LmsButton_HasValueChanged(object sender, EventArgs e) => LmsButton_HasValue();

    /// <summary>
    /// Only ever enables the button. If the value disappears later, the button keeps its last text
    /// and stays enabled.
    /// </summary>
    private void LmsButton_HasValue()
    {
      if (LMS.HasValue(MarketId, RunId))
      {
        btnLMS.Enabled = true;
        btnLMS.Text = LMS.ValueToString(MarketId, RunId);
      }
    }

    /// <summary>
    /// Position 1 places the window just under the market row's first bet button and centres it
    /// over the buttons. For example, with buttons 360 wide and a form 380 wide, formX = (360 -
    /// 380) / 2 + 2 = -8. If the window would run past the screen bottom, formY becomes 9 - Height,
    /// which puts it above the row instead.
    /// </summary>
    private void SetWindowPosition(int placeBetPosition)
    {
      if (placeBetPosition == 1 && parentMvr != null)
      {
        StartPosition = FormStartPosition.Manual;
        var mvr = parentMvr;
        Location = mvr.PointToScreen(mvr.FirstBetButtonLocation);
        var formX = (mvr.BetButtonsWidth - Width) / 2 + 2;
        var formY = mvr.Height;
        if (Location.Y + formY + Height > Screen.GetBounds(this).Height)
          formY -= Height + mvr.Height - 9;
        Location = new Point(Location.X + formX, Location.Y + formY);
      }
    }

    private void BtnSubmit_Click(object sender, EventArgs e)
    {
      if (!submitted) Submit();
    }

    /// <summary>
    /// Records the press time for PlaceBetForms and submits on the press itself, without waiting
    /// for the click.
    /// </summary>
    private void BtnSubmit_MouseDown(object sender, MouseEventArgs e)
    {
      PlaceBetForms.LastSubmitMouseDown = CorrectTime.Now;
      Submit();
    }

    /// <summary>
    /// Builds the order from the current controls for callers outside this window. The stake is the
    /// text parsed directly, so text that is not a number throws here.
    /// </summary>
    public PlaceInstruction PlaceInstruction
    {
      get
      {
        // Reads any typed odds into Value before it is used.
        ucOdds1.UcitajValue();
        var stake = double.Parse(txtStake.Text);
        return new PlaceInstruction
        {
          OrderType = OrderType.LIMIT,
          SelectionId = m_selectionID,
          Side = Side,
          CustomerOrderRef = custOrdRef,
          LimitOrder = new LimitOrder
          {
            PersistenceType = chkKeep.Checked ? PersistenceType.PERSIST : PersistenceType.LAPSE,
            Price = ucOdds1.Value,
            Size = stake
          }
        };
      }
    }

    public async void Submit()
    {
      if (m_brojKlikovaNaSubmit > 0) return;
      // This is set before any branch. BtnSubmit_Click then skips the second Submit that follows a
      // MouseDown on the same button. Every way out that leaves the window open clears it again.
      submitted = true;
      if (chkSimultaneousSubmit.Checked)
      {
        await PlaceBetForms.SimultaneousSubmitOrders(frmMain, inPlayDelay);
        submitted = false;
        return;
      }

      // Typed odds that have not been committed yet are read first, so the order uses what is
      // shown.
      ucOdds1.UcitajValue();
      var price = ucOdds1.Value;
      var stakeP = Utils.StakeParse(txtStake);
      // When the stake cannot be parsed, the window stays visible and submittable.
      if (stakeP == null) { submitted = false; return; }
      // Hidden while the order is in flight. A failure shows the window again, and a success
      // closes it.
      Visible = false;
      var stake = stakeP.Value;
      // In liability mode a lay amount is turned into the backer's stake. For example, a liability
      // of 10 at 3.0 gives 10 / (3.0 - 1) = 5.00, and at 1.01 the same liability gives 1000.
      if (ucStakeLiab.Value == StakeLiability.Liability && Side == Side.LAY)
        stake = Math.Round(stake / (price - 1), 2);

      // A one-off NET or LMS amount does not carry over. The box returns to the runner's default
      // stake before the order is placed.
      if (txtStake.IzvorStakeVrednosti == StakeValueSource.NetLMS)
        UcitajDefaultStakeVrednost();

      var submitResult = await OrderActions.PlaceOrder(Side, price, stake, inPlayDelay, chkKeep.Checked, true,
        MarketId, RunId, lblRunner.Text, custOrdRef);
      if (!submitResult)
      {
        submitted = false;
        Visible = true;
      }
      else
      {
        Close();
      }
    }

    private void TxtStake_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // Empty text leaves m_stake at its previous value, so clearing the box does not zero the
        // what-if bet.
        if (txtStake.Text == "")
          return;
        m_stake = Convert.ToDouble(txtStake.Text);
        PrikaziStakePutaKvota();

        if (UserSettings.WhatIf)
          DodajOpkladu();

        // Every valid change is saved as this runner's manual stake, which Load can restore later.
        ExtraMarketInfo.PromeniInfoManualStake(MarketId, m_selectionID, m_stake);

        ObojiDefaultStakeDugme();

        FrmPlaceBetDataChanged?.Invoke(this, EventArgs.Empty);
      }
      catch
      {
        // Conversion errors end up here. The text is reselected so the user can type over it.
        Logger.AddToLog("Stake value is not correct. Please, change it.", LoggerMsgType.UserMsg);
        txtStake.SelectAll();
        txtStake.Focus();
      }
    }

    private void UcOdds_ValueChanged(object sender, EventArgs e)
    {
      m_odds = ucOdds1.Value;
      PrikaziStakePutaKvota();

      if (UserSettings.WhatIf)
        DodajOpkladu();

      FrmPlaceBetDataChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Adds the bet under this window's what-if id, or updates it if it is already there. It uses
    /// the current side, stake, odds and mode.
    /// </summary>
    public void DodajOpkladu()
    {
      Outcome.AddUpdWhatIfBet(whatIfBetId, MarketId, RunId, Side, m_stake, ucOdds1.Value, ucStakeLiab.Value);
    }

    /// <summary>
    /// Outcome raises this for any market, so other markets are filtered out. The label shows the
    /// if-win profit or loss of this selection.
    /// </summary>
    private void Outcome_OutcomeChanged(object sender, string mid)
    {
      if (MarketId != mid)
        return;
      var rpl = BfDataSupplier.GetCurrentProfitLoss(mid, m_selectionID);
      if (rpl != null)
        Outcome.DisplayPL(rpl.IfWin, lblIshod, false);
    }

    /// <summary>
    /// Preset buttons also become the shared DefaultStake and this runner's stored default. NET and
    /// LMS only mark the stake as one-off, which Submit then undoes.
    /// </summary>
    private void BtnStake_Click(object sender, EventArgs e)
    {
      var b = sender as Button;
      if (b != null)
      {
        try
        {
          if (b.Name != "btnNet" && b.Name != "btnLMS")
          {
            DefaultStake = double.Parse(b.Text);
            ExtraMarketInfo.PromeniInfoDefaultStake(MarketId, RunId, DefaultStake);
            txtStake.IzvorStakeVrednosti = StakeValueSource.Regular;
            ObojiDefaultStakeDugme();
          }
          else
            txtStake.IzvorStakeVrednosti = StakeValueSource.NetLMS;

          var kol = double.Parse(b.Text);
          // The "0.##" format drops trailing zeros, so 10 becomes "10" and 2.5 becomes "2.5". That
          // lets the exact text match in ObojiDefaultStakeDugme still find the preset button.
          txtStake.Text = kol.ToString("0.##");
          ucOdds1.Focus();
        }
        catch (Exception ex)
        {
          Logger.AddToLog("'" + b.Text + "' is not in the correct number format. Error msg: " + ex.Message, LoggerMsgType.UserMsg);
        }
      }
    }

    private void BtnBackLay_MouseUp(object sender, MouseEventArgs e)
    {
      var b = sender as UcBetButton;
      // A right click takes the opposite side. For example, right-clicking a back button sets LAY
      // at that button's price.
      BackLay(b.Side, e.Button == MouseButtons.Right);
      try
      {
        // A button with no price leaves the odds unchanged.
        ucOdds1.Value = Convert.ToDouble(b.TextKvota);
      }
      catch { }
      ucOdds1.Focus();
      FrmPlaceBetDataChanged?.Invoke(this, EventArgs.Empty);
    }

    private void BackLay(Side side, bool inverted)
    {
      // Side is set before the colours and the what-if bet, because both of those read it.
      Side = !inverted ? side : side.Inverted();
      lblBackLay.Text = Side.ToString();
      tlpBackLay.BackColor = lblStakePutaKvota.BackColor =
      BetColor.SideToBackColor(Side, BetColorIntensity.Normal);
      lblStakePutaKvota.ForeColor = BetColor.ProfitLossColor(Side);

      if (UserSettings.WhatIf)
        DodajOpkladu();
    }

    public event EventHandler GotRunnerCached;

    /// <summary>
    /// Runs for every new market book and does nothing when this market or runner is not found in
    /// it. Three price levels per side fill the six bet buttons, and the bet delay used for orders
    /// is refreshed as well.
    /// </summary>
    private void BfDataSupplier_NewMarketBook(int idx)
    {
      try
      {
        if (!BfDataSupplier.GetCurrentMBookRun(MarketId, RunId, out var mBook, out var runner))
          return;

        RunnerCached = runner;
        GotRunnerCached?.Invoke(this, EventArgs.Empty);
        var priceSizes = BetButtonPriceSize.FormatRunnerData(runner, 3);
        DisplayPriceSizes(priceSizes);
        inPlayDelay = mBook.BetDelay;
        lblLastPriceMatched.Text = Kvota.ToString(runner.LastPriceTraded);
        DisplayTotalMatched(runner.TotalMatched);
      }
      catch (Exception ex)
      {
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
      }
    }

    private void FrmPlacebet_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The count still includes this window here. Closing the last window turns the profit/loss
      // display off, and closing any other window leaves it on.
      UserSettings.ProfitLossDS = BrojPlaceBetProzora == 1 ? ProfitLossDS.NoDisplay : ProfitLossDS.Application;
      Outcome.RemoveWhatIfBet(whatIfBetId);
      // These feeds are static, so a handler left subscribed would keep this form alive and keep
      // running after it closes.
      Outcome.OutcomeChanged -= Outcome_OutcomeChanged;
      LMS.HasValueChanged -= LmsButton_HasValueChanged;
      BfDataSupplier.NewMarketBook -= BfDataSupplier_NewMarketBook;
      NetButton.NetButtonDataUpdated -= NetButton_NetButtonDataUpdated;
      PlaceBetForms.Remove(this);
      brojPlaceBetProzora--;
      // Clears the speed-bet target only when it points at this window.
      if (SpeedBetting.FrmPlaceBet == this && ChkSpeedBetChecked)
        SpeedBetting.FrmPlaceBet = null;
    }

    private void BtnClose_Click(object sender, EventArgs e) => Close();

    private void FrmPlacebet_KeyUp(object sender, KeyEventArgs e)
    {
      // F1 cancels all bets from any Place Bet window, and Escape closes this one.
      if (e.KeyCode == Keys.F1)
      {
        e.Handled = true;
        frmMain.CancelAllBets();
      }

      if (e.KeyCode == Keys.Escape)
        Close();
    }

    /// <summary>
    /// KeyPreview is on, so keys pressed in child controls reach this handler first.
    /// </summary>
    private void FrmPlacebet_KeyDown(object sender, KeyEventArgs e)
    {
      SpeedBetting.KeyDown(e);
      PlaceBetForms.Frm_KeyDown(e);
    }

    public bool SimultaneousSubmit { get { return chkSimultaneousSubmit.Checked; } }

    private void PrikaziStakePutaKvota() =>
      Utils.ProfitFormattedColored(m_stake, ucOdds1.Value, Side, lblStakePutaKvota, ucStakeLiab.Value);

    /// <summary>
    /// Small controls use a compact money format with the currency sign.
    /// </summary>
    private void DisplayTotalMatched(double value)
      => lblTotalMatched.Text = Utils.SmallCtrls
        ? Lova.ToString(value, UserSettings.CurrencySign, 10_000_000)
        : value.ToStringBigC();

    private void FrmPlacebet_MouseDown(object sender, MouseEventArgs e)
    {
      if ((CorrectTime.Now.Ticks - aktivirana.Ticks) < 2)
        AktiviranaRucno = true;
    }

    public bool AktiviranaRucno { get; private set; }

    private void FrmPlacebet_Activated(object sender, EventArgs e) => aktivirana = CorrectTime.Now;

    private void PnlStakeovi_MouseMove(object sender, MouseEventArgs e)
    {
      var c = tlpStakes.GetChildAtPoint(e.Location);
      if (c == btnLMS && !ttLmsButtonShowing)
      {
        var tt = ttLmsButton.GetToolTip(c);
        ttLmsButton.Show(tt, c, e.Location.X - c.Left, c.Height + 1, 1000);
        ttLmsButtonShowing = true;
      }
      else
        ttLmsButtonShowing = false;

    }

    /// <summary>
    /// Relabels the ten presets for the chosen mode, stores the mode for this runner, and then
    /// refreshes the profit label, the highlight and the what-if bet, which all depend on that
    /// mode.
    /// </summary>
    private void UcStakeLiability_ValueChanged(object sender, EventArgs e)
    {
      if (ucStakeLiab.Value == StakeLiability.Stake)
      {
        Utils.DisplayDefaultStakes(StakeLiability.Stake,
          new Control[] { btnStake1, btnStake2, btnStake3, btnStake4, btnStake5, btnStake6, btnStake7, btnStake8, btnStake9, btnStake10 });

        lblStakeLiab.Text = "STAKE";
      }
      else
      {
        Utils.DisplayDefaultStakes(StakeLiability.Liability,
          new Control[] { btnStake1, btnStake2, btnStake3, btnStake4, btnStake5, btnStake6, btnStake7, btnStake8, btnStake9, btnStake10 });
        lblStakeLiab.Text = "LIABILITY";
      }
      ExtraMarketInfo.PromeniInfo(MarketId, RunId, ucStakeLiab.Value);
      PrikaziStakePutaKvota();
      ObojiDefaultStakeDugme();
      DodajOpkladu();
    }

    private void ChkSpeedBet_CheckedChanged(object sender, EventArgs e)
      => SpeedBetting.FrmPlaceBet = chkSpeedBet.Checked ? this : null;

    public override string ToString() => $"{lblRunner.Text}, {Text.Substring(15)}";

    public bool Dtmf1 => chkDtmf1.Checked;
    public bool Dtmf3 => chkDtmf3.Checked;
    public double OrderPrice => m_odds;
    public double OrderSize => m_stake;
    public static event EventHandler FrmPlaceBetDataChanged;
    public static event EventHandler<int> FrmPlaceBetDtmfCheckedChanged;
    /// <summary>
    /// Sends 1 or 3 depending on which checkbox changed.
    /// </summary>
    private void ChkDtmf_CheckedChanged(object sender, EventArgs e)
    {
      FrmPlaceBetDataChanged?.Invoke(this, EventArgs.Empty);
      FrmPlaceBetDtmfCheckedChanged?.Invoke(this,
        (sender as CheckBox).Name == chkDtmf1.Name ? 1 : 3);
    }
  }
}
