/*
 * Shows one runner as a row in a dutching panel and turns the user's choices for that runner into
 * a limit order. The constructor builds the row, adds the price controls and subscribes to the
 * shared Outcome.OutcomeChanged event, which Dispose unsubscribes. Each refresh goes through
 * DisplayPrices, which fills the four bet buttons, follows the chosen price level and recomputes
 * how much of the stake the market can cover. The Selected setter decides which of price, stake
 * and profit appear as a read-only label or as an editor, using
 * UcDutchHeader.Instance.DutchOption. The fields price, stake and profit hold the values, which
 * the setters round to 2 decimals and which the editor change handlers keep in step;
 * ToPlaceInstruction reads them.
 */
using NortaTor;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F.Data;
using NortaTor.F.Outcome;
using NortaTor.Forms;
using NortaTor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.F.DutchBook
{
  /// <summary>
  /// One dutching row: a label/editor pair for each of price, stake and profit, with four bet
  /// buttons for picking a price level.
  /// </summary>
  public class UcDutchRunner : 
    UserControl,
    IRunnerCtrl,
    IToPlaceInstruction
  {
    /// <summary>
    /// Makes DisplaySilkData run only once, because each run moves pnlData another 50 px to the
    /// right.
    /// </summary>
    private bool slicicaSredjena = false;
    private Dictionary<string, string> metadata;
    private double totalMatched = 0.0;
    private readonly BojeZaKretanjeKvote bojeZaKretanjeKvote = new BojeZaKretanjeKvote();
    private bool selected;
    private Control ctrlProfit;
    private Control ctrlStake;
    private Control ctrlPrice;
    private Label lblPrice;
    private UcOdds ucPrice;
    private UcPicBoxButton btnEditPrice;
    /// <summary>
    /// Backing values for Profit, Stake and Price. The property setters round them to 2 decimals,
    /// but the editor change handlers copy editor values in unrounded.
    /// </summary>
    private double profit = 0.0;
    private double? stake = new double?();
    private double price;
    /// <summary>
    /// Index into betButtons, with -1 meaning none. Indexes 0 and 1 are back levels
    /// (AvailableToBack[0..1]) and 2 and 3 are lay levels (AvailableToLay[index-2]).
    /// </summary>
    private int bbSelectedIndex = -1;
    private readonly UcBetButton[] betButtons = new UcBetButton[4];
    private DutchType dutchType = DutchType.Backing;
    /// <summary>
    /// The last ExchangePrices passed to DisplayPrices. SetDefaultBBSelectedIndex needs it to pick
    /// a price outside a refresh; it is null until the first refresh.
    /// </summary>
    private ExchangePrices cachedExchangePrices;
    /// <summary>
    /// Total size available at Price or better for the current DutchType.
    /// CalculateAvailableForPrice sets it and DisplayAvailable reads it.
    /// </summary>
    private double availableForPrice;
    private IContainer components;
    private ToolTip ttSilkAdditionalData;
    private PictureBox picSilk;
    private Label lblFrame;
    private TableLayoutPanel tlpMain;
    private Label lblSilkNumber;
    private Panel pnlCheckBox;
    private Panel pnlPrice;
    private CheckBox chkSelected;
    private Label lblAvailable;
    private Panel pnlLeft;
    private Panel pnlData;
    private TableLayoutPanel tlpIshodi;
    private Label lblIshod3;
    private Label lblIshod2;
    private Label lblIshod1;
    private Label lblMetadataLink;
    private ClickableLabel lblRunner;
    private PictureBox picPriceVolumeChart;
    private Label lblLastPriceMatched;
    private Button btnShare;
    private Label lblTotalAmountMatched;
    private Panel pnlStake;
    private UcStake ucStake;
    private Label lblStake;
    private Panel pnlProfitLoss;
    private UcStake ucProfit;
    private Label lblProfit;
    private TableLayoutPanel tlpButtons;
    private UcBetButton btnBack2;
    private UcBetButton btnLay2;
    private UcBetButton btnLay;
    private UcBetButton btnBack;

    public UcDutchRunner(MarketCatalogue mcat, RunnerDescription runDesc)
    {
      this.InitializeComponent();
      this.SuspendLayout();
      this.Dock = DockStyle.Top;
      // The name joins market id, selection id and handicap with "+", for example market "M1",
      // selection 42 and handicap 0 give "M1+42+0".
      this.Name = string.Format("{0}+{1}+{2}", (object) mcat.MarketId, (object) runDesc.SelectionId, (object) runDesc.Handicap);
      this.btnBack.BackColor = BetColor.Back;
      this.btnLay.BackColor = BetColor.Lay;
      if (runDesc != null)
      {
        this.MarketCat = mcat;
        this.RunnerDesc = runDesc;
        this.lblRunner.Text = Utils.HandicapToString(runDesc.RunnerName, runDesc.Handicap, mcat.Description.BettingType);
        // The handler is attached to a static event, so it stays attached until Dispose removes
        // it.
        Outcome.Outcome.OutcomeChanged += new EventHandler<string>(this.Outcome_OutcomeChanged);
        if (runDesc.Metadata != null && runDesc.Metadata.ContainsKey("COLOURS_FILENAME"))
          this.DisplaySilkData(runDesc.Metadata);
      }
      // This must run before AdjustControl, which sets fonts on lblPrice and ucPrice, and those
      // two controls are only created here.
      this.KreirajCtrlPriceKontrole();
      this.AdjustControl(Utils.SmallCtrls);
      this.ResumeLayout();
      // The slot order must match the priceSizeArray order in DisplayPrices and the back/lay split
      // at index 2 used by bbSelectedIndex.
      this.betButtons[0] = this.btnBack;
      this.betButtons[1] = this.btnBack2;
      this.betButtons[2] = this.btnLay;
      this.betButtons[3] = this.btnLay2;
    }

    /// <summary>
    /// Handles events for every market, so it ignores any market id other than this row's. It
    /// writes the runner's if-win P&amp;L to lblIshod1 and the what-if figure to lblIshod2, and
    /// does nothing when no P&amp;L is available yet.
    /// </summary>
    private void Outcome_OutcomeChanged(object sender, string mid)
    {
      if (this.MarketCat.MarketId != mid)
        return;
      RunnerProfitAndLoss currentProfitLoss = BfDataSupplier.GetCurrentProfitLoss(mid, this.RunnerDesc.SelectionId);
      if (currentProfitLoss == null)
        return;
      Outcome.Outcome.DisplayPL(currentProfitLoss.IfWin, this.lblIshod1, false);
      Outcome.Outcome.DisplayWhatIf(mid, this.RunnerDesc.RunId, currentProfitLoss.IfWin, this.lblIshod2);
    }

    /// <summary>
    /// Switches between the low-res and normal layouts. In low-res the vertical offsets shrink in
    /// three groups: the metadata link and total matched move up 5 px (25→20, 26→21), the runner
    /// name, last price and outcome table move up 3 px, and the silk number and share button move
    /// up 2 px.
    /// </summary>
    public void AdjustControl(bool lowRes)
    {
      this.Height = lowRes ? 40 : 50;
      this.tlpMain.ColumnStyles[1].Width = (float) (lowRes ? 188 : 264);
      this.btnShare.Size = lowRes ? new Size(48, 26) : new Size(65, 34);
      this.btnShare.Font = Fonts.FntArialS;
      // The share button is right-aligned with a 10 px margin, so its Left depends on the width
      // set on the line above.
      this.btnShare.Left = this.pnlData.Width - this.btnShare.Width - 10;
      this.lblRunner.Font = Fonts.Bolded(Fonts.FntSansSerifM);
      this.lblMetadataLink.Font = Fonts.Bolded(Fonts.FntArialS);
      Font font1 = this.lblIshod3.Font = this.tlpIshodi.Font = Fonts.Bolded(Fonts.FntSansSerifS);
      this.lblIshod2.Font = font1;
      this.lblIshod1.Font = font1;
      this.lblLastPriceMatched.Font = Fonts.Bolded(Fonts.FntArialS);
      this.lblLastPriceMatched.Left = this.lblTotalAmountMatched.Left = lowRes ? 205 : 230;
      this.lblTotalAmountMatched.Font = this.lblSilkNumber.Font = Fonts.FntArialS;
      this.ucPrice.Font = Fonts.NewFont(Fonts.SansSerif, 8.25f, 12f, false);
      this.lblPrice.Font = Fonts.Bolded(Fonts.FntSansSerifM);
      this.picPriceVolumeChart.Image = (Image) (lowRes ? Resources.chart_smaller : Resources.chart_small);
      this.lblAvailable.Font = Fonts.Bolded(Fonts.FntSansSerifS);
      this.lblAvailable.Margin = lowRes ? new Padding(10, 10, 10, 10) : new Padding(15, 14, 15, 14);
      Font font4 = this.ucProfit.Font = Fonts.Bolded(Fonts.FntSansSerifM);
      this.ucProfit.Font = font4;
      this.ucStake.Font = font4;
      this.lblProfit.Font = font4;
      this.lblStake.Font = font4;
      this.lblStake.Top = this.lblProfit.Top = lowRes ? 11 : 15;
      int num = lowRes ? 5 : 0;
      this.lblMetadataLink.Top = 25 - num;
      this.lblTotalAmountMatched.Top = 26 - num;
      num = lowRes ? 3 : 0;
      this.lblRunner.Top = 3 - num;
      this.lblLastPriceMatched.Top = 4 - num;
      this.tlpIshodi.Top = 23 - num;
      num = lowRes ? 2 : 0;
      this.lblSilkNumber.Top = 3 - num;
      this.btnShare.Top = 6 - num;
    }

    /// <summary>
    /// Shows cloth number, stall draw and the silk image from the runner metadata, and moves the
    /// data panel 50 px right to make room. A missing key throws KeyNotFoundException, which is
    /// logged. The flag is already set by then, so the method is not retried, and the metadata
    /// field stays unset.
    /// </summary>
    private void DisplaySilkData(Dictionary<string, string> metadata)
    {
      try
      {
        if (this.slicicaSredjena)
          return;
        this.slicicaSredjena = true;
        this.pnlData.Width = this.pnlData.Width - 50;
        this.pnlData.Left += 50;
        // Filenames starting with "saddle_" get no image. Only the cloth number is shown for them.
        if (!metadata["COLOURS_FILENAME"].StartsWith("saddle_"))
        {
          this.picSilk.ImageLocation = "http://content-cache.betfair.com/feeds_images/Horses/SilkColours/" + metadata["COLOURS_FILENAME"];
          // The image loads asynchronously, and PicSilk_LoadCompleted hides it again if loading
          // fails.
          this.picSilk.Visible = true;
        }
        // Puts the stall draw on a second line in parentheses, for example cloth 5 and draw 3 give
        // "5\r\n(3)".
        this.lblSilkNumber.Text = metadata["CLOTH_NUMBER"] + (metadata["STALL_DRAW"] != null ? "\r\n(" + metadata["STALL_DRAW"] + ")" : "");
        this.lblSilkNumber.Visible = true;
        this.lblMetadataLink.Visible = true;
        this.metadata = metadata;
      }
      catch (Exception ex)
      {
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
      }
    }

    private void LblMetadataLink_Click(object sender, EventArgs e)
    {
      new FrmMetadata(this.RunnerName, this.metadata).Show();
      this.Focus();
    }

    /// <summary>
    /// Snapshot for saving. Price, stake and profit are non-null only while their editor is the
    /// active control, so values computed into the labels are not kept.
    /// </summary>
    public DutchRunnerData UserData
    {
      get
      {
        return new DutchRunnerData()
        {
          RunId = this.RunnerDesc.RunId,
          Selected = this.Selected,
          BetButtonSelectedIndex = this.bbSelectedIndex,
          Price = this.CtrlPrice != this.ucPrice ? new double?() : new double?(this.ucPrice.Value),
          Stake = this.CtrlStake != this.ucStake ? new double?() : new double?(this.ucStake.Value),
          Profit = this.CtrlProfit != this.ucProfit ? new double?() : new double?(this.ucProfit.Value)
        };
      }
    }

    /// <summary>
    /// Restores a snapshot from UserData; null is ignored. Selected is set first because its setter
    /// resets bbSelectedIndex and the active controls, which the later lines then override.
    /// </summary>
    public void LoadUserData(DutchRunnerData drd)
    {
      if (drd == null)
        return;
      this.Selected = drd.Selected;
      this.bbSelectedIndex = drd.BetButtonSelectedIndex;
      if (drd.Price.HasValue)
      {
        // The editor is made active before Price is assigned, so the Price setter writes the value
        // into ucPrice.
        this.CtrlPrice = (Control) this.ucPrice;
        this.Price = drd.Price.Value;
      }
      if (drd.Stake.HasValue)
      {
        // The value is set before CtrlStake, because the CtrlStake setter copies ucStake.Value
        // into the stake field. The profit branch below follows the same order.
        this.ucStake.Value = drd.Stake.Value;
        this.CtrlStake = (Control) this.ucStake;
      }
      else
        this.ucStake.Clear();
      if (drd.Profit.HasValue)
      {
        this.ucProfit.Value = drd.Profit.Value;
        this.CtrlProfit = (Control) this.ucProfit;
      }
      else
        this.ucProfit.Clear();
    }

    /// <summary>
    /// Linear search over the four slots. Returns -1 for a button that is not one of them.
    /// </summary>
    private int BetButtonIndex(UcBetButton betButton)
    {
      for (int index = 0; index < this.betButtons.Length; ++index)
      {
        if (this.betButtons[index] == betButton)
          return index;
      }
      return -1;
    }

    public MarketCatalogue MarketCat { get; private set; }

    public RunnerDescription RunnerDesc { get; private set; }

    public string RunnerName => this.lblRunner.Text;

    /// <summary>
    /// Set on each DisplayPrices call and passed on when the share order is placed.
    /// </summary>
    public int InPlayDelay { get; private set; }

    public double TotalMatched
    {
      get => this.totalMatched;
      set
      {
        this.totalMatched = value;
        this.lblTotalAmountMatched.Text = this.totalMatched.ToStringBigC();
      }
    }

    private void LblRunner_Click(object sender, EventArgs e)
    {
      Clipboard.SetText(this.RunnerName);
    }

    /// <summary>
    /// Parses the label text. Returns 0 while it still shows the initial "/" or any other text that
    /// is not a number.
    /// </summary>
    public double LastPriceMatched()
    {
      double result = 0.0;
      double.TryParse(this.lblLastPriceMatched.Text, out result);
      return result;
    }

    /// <summary>
    /// Cancels this runner's pending ASAP entries and then its unmatched exchange orders. It stops
    /// early when the order list is null. If no orders are unmatched, no cancel request is sent,
    /// but the ASAP cancel has already run.
    /// </summary>
    private async Task CancelUnmatchedOrdersForRunner()
    {
      List<CurrentOrderSummary> currentOrders = BfDataSupplier.GetCurrentOrders(this.MarketCat.MarketId, this.RunnerDesc.RunId);
      if (currentOrders == null)
        return;
      IEnumerable<string> values = currentOrders.Where<CurrentOrderSummary>((Func<CurrentOrderSummary, bool>) (it => it.Status.IsUnmatched())).Select<CurrentOrderSummary, string>((Func<CurrentOrderSummary, string>) (it => it.BetId));
      UBetsInCDown.CancelASAPsForRunner(this.MarketCat.MarketId, this.RunnerDesc.RunId);
      if (values.Count<string>() <= 0)
        return;
      await FrmMain.Instance.CancelBetsAsyncRequest(this.MarketCat.MarketId, values);
    }

    public bool BtnShareVisible => this.btnShare.Visible;

    /// <summary>
    /// Requires btnShare.Tag to hold an UnmatchedBet with a Profit value. Otherwise the cast or
    /// .Value throws.
    /// </summary>
    public double BtnShareProfitLoss
    {
      get => (this.btnShare.Tag as UnmatchedBet).Profit.Value;
    }

    public UnmatchedBet BtnShareBet => this.btnShare.Tag as UnmatchedBet;

    /// <summary>
    /// The button is disabled while this runs. Existing unmatched orders are cancelled first, then
    /// the tagged bet is placed with its own side, price and size under the "SHR" label.
    /// </summary>
    private async void BtnShare_Click(object sender, EventArgs e)
    {
      UnmatchedBet ub = this.btnShare.Tag as UnmatchedBet;
      if (ub == null)
        return;
      this.btnShare.Enabled = false;
      await this.CancelUnmatchedOrdersForRunner();
      await OrderActions.PlaceOrder(ub.Side, ub.Price, ub.Size, this.InPlayDelay, false, true, this.MarketCat.MarketId, this.RunnerDesc.RunId, this.RunnerName, "SHR");
      this.btnShare.Enabled = true;
    }

    private void PicPriceVolumeChart_Click(object sender, EventArgs e)
    {
      double result = 0.0;
      double.TryParse(this.lblLastPriceMatched.Text, out result);
      new FrmPriceVolume(this.MarketCat.MarketId, this.RunnerDesc.SelectionId, this.RunnerName, result).Show();
      this.Focus();
    }

    /// <summary>
    /// Called on each price refresh. It recolours the last-traded label using bojeZaKretanjeKvote
    /// before that label's text changes, updates the buttons and totals, then lets ShareProfit
    /// decide what the share button shows.
    /// </summary>
    public void DisplayPrices(Runner runner, int n, int inPlayDelay)
    {
      BetButtonPriceSize[] priceSizeArray = BetButtonPriceSize.FormatRunnerData(runner, n);
      this.SuspendLayout();
      this.bojeZaKretanjeKvote.IzracunajBoje(runner.TotalMatched, runner.LastPriceTraded);
      this.lblLastPriceMatched.BackColor = this.bojeZaKretanjeKvote.OldBojaLastTradedKockiceColor;
      this.btnBack.PriceSize = priceSizeArray[0];
      this.btnBack2.PriceSize = priceSizeArray[1];
      this.btnLay.PriceSize = priceSizeArray[2];
      this.btnLay2.PriceSize = priceSizeArray[3];
      this.TotalMatched = runner.TotalMatched;
      this.lblLastPriceMatched.Text = Kvota.ToString(runner.LastPriceTraded);
      this.ResumeLayout();
      this.InPlayDelay = inPlayDelay;
      ShareProfit.BtnShareDisplay(this.btnShare, this.MarketCat.MarketId, this.RunnerDesc.RunId);
      try
      {
        // The row follows the chosen level only while the price is shown by the label. A price
        // typed into ucPrice is left alone. For example, index 3 needs at least two lay levels and
        // reads AvailableToLay[1].
        if (this.bbSelectedIndex >= 0 && this.CtrlPrice == this.lblPrice)
        {
          if (this.bbSelectedIndex < 2 && runner.ExchangePrices.AvailableToBack.Count >= this.bbSelectedIndex + 1)
            this.Price = runner.ExchangePrices.AvailableToBack[this.bbSelectedIndex].Price;
          if (this.bbSelectedIndex >= 2 && runner.ExchangePrices.AvailableToLay.Count >= this.bbSelectedIndex - 1)
            this.Price = runner.ExchangePrices.AvailableToLay[this.bbSelectedIndex - 2].Price;
        }
        // The prices are cached before the available amount is computed. Any exception in this
        // block, such as a null price list, is swallowed and the rest of the refresh stays in
        // place.
        this.cachedExchangePrices = runner.ExchangePrices;
        this.CalculateAvailableForPrice(runner.ExchangePrices);
        this.DisplayAvailable();
      }
      catch
      {
      }
    }

    private void PicSilk_LoadCompleted(object sender, AsyncCompletedEventArgs e)
    {
      this.picSilk.Visible = e.Error == null;
    }

    public event EventHandler SelectedChanged;

    /// <summary>
    /// Returns early when the value is unchanged. Because selected is assigned before
    /// chkSelected.Checked, the CheckedChanged handler calls back in and stops here.
    /// </summary>
    public bool Selected
    {
      get => this.selected;
      set
      {
        if (this.selected == value)
          return;
        this.chkSelected.Checked = this.selected = value;
        // The default index is set while CtrlPrice is still null, so no price is read here.
        // Switching CtrlPrice to lblPrice below copies the default button's price into Price.
        if (this.selected)
          this.SetDefaultBBSelectedIndex();
        if (this.selected)
        {
          this.CtrlPrice = (Control) this.lblPrice;
          this.CtrlProfit = (Control) this.lblProfit;
          if (UcDutchHeader.Instance.DutchOption == DutchOption.SetStakeForEachSelection_2)
            this.CtrlStake = (Control) this.ucStake;
          if (UcDutchHeader.Instance.DutchOption == DutchOption.FixedProfitForEachSelection_3 && this.DutchType == DutchType.Backing)
            this.Profit = UcDutchHeader.Instance.FixedProfitEach;
          if (UcDutchHeader.Instance.DutchOption == DutchOption.SetProfitForEachSelection_4)
            this.CtrlProfit = (Control) this.ucProfit;
        }
        else
        {
          // Clearing all three controls hides both the label and the editor of each. The stored
          // values stay.
          this.CtrlProfit = (Control) null;
          this.CtrlStake = (Control) null;
          this.CtrlPrice = (Control) null;
        }
        EventHandler selectedChanged = this.SelectedChanged;
        if (selectedChanged == null)
          return;
        selectedChanged((object) this, EventArgs.Empty);
      }
    }

    private void ChkSelected_CheckedChanged(object sender, EventArgs e)
    {
      this.Selected = this.chkSelected.Checked;
    }

    /// <summary>
    /// Setting this property shows only the matching control, and null hides both. When the editor
    /// becomes visible, its value replaces the profit field.
    /// </summary>
    private Control CtrlProfit
    {
      get => this.ctrlProfit;
      set
      {
        this.ctrlProfit = value;
        this.lblProfit.Visible = this.ctrlProfit == (Control) this.lblProfit;
        this.ucProfit.Visible = this.ctrlProfit == (Control) this.ucProfit;
        if (!this.ucProfit.Visible || this.profit == this.ucProfit.Value)
          return;
        this.profit = this.ucProfit.Value;
      }
    }

    /// <summary>
    /// Same visibility rule as CtrlProfit. Choosing ucStake copies its current value into stake
    /// without rounding.
    /// </summary>
    private Control CtrlStake
    {
      get => this.ctrlStake;
      set
      {
        this.ctrlStake = value;
        this.lblStake.Visible = this.ctrlStake == (Control) this.lblStake;
        this.ucStake.Visible = this.ctrlStake == (Control) this.ucStake;
        if (this.ctrlStake != (Control) this.ucStake)
          return;
        this.stake = new double?(this.ucStake.Value);
      }
    }

    /// <summary>
    /// Has no effect when the control is unchanged. Switching to ucPrice loads the stored price
    /// into it. Switching to the label takes the price of the chosen bet button, provided
    /// bbSelectedIndex is set.
    /// </summary>
    private Control CtrlPrice
    {
      get => this.ctrlPrice;
      set
      {
        if (this.ctrlPrice == value)
          return;
        this.ctrlPrice = value;
        if (this.ctrlPrice is UcOdds)
          this.ucPrice.Value = this.price;
        else if (this.ctrlPrice != null && this.bbSelectedIndex >= 0 && this.betButtons[this.bbSelectedIndex] != null)
          this.Price = this.betButtons[this.bbSelectedIndex].Price;
        this.lblPrice.Visible = this.ctrlPrice == (Control) this.lblPrice;
        this.ucPrice.Visible = this.ctrlPrice == (Control) this.ucPrice;
      }
    }

    /// <summary>
    /// Hides all three displays but leaves Selected and the stored values as they are.
    /// </summary>
    public void Clear()
    {
      this.CtrlProfit = (Control) null;
      this.CtrlStake = (Control) null;
      this.CtrlPrice = (Control) null;
    }

    public void ClearUserData()
    {
      this.Selected = false;
      this.ucStake.Clear();
      this.ucProfit.Clear();
    }

    /// <summary>
    /// Builds the price controls by hand inside pnlPrice. The edit button sits 2 px from the
    /// top-right corner; with a 97 px panel and an 18 px button its x is 97-18-2=77. The label
    /// leaves 25 px free for the button, and ucPrice is centred horizontally.
    /// </summary>
    private void KreirajCtrlPriceKontrole()
    {
      bool smallCtrls = Utils.SmallCtrls;
      int num = smallCtrls ? 14 : 18;
      this.btnEditPrice = new UcPicBoxButton()
      {
        BackColor = Color.White,
        BackColorUp = Color.White,
        BackColorDown = Color.LightGray,
        Anchor = (AnchorStyles.Top | AnchorStyles.Right),
        Image = (Image) (smallCtrls ? Resources.dutch_edit_12 : Resources.dutch_edit_16),
        Size = smallCtrls ? new Size(num, num) : new Size(num, num),
        Location = new Point(this.pnlPrice.ClientSize.Width - num - 2, 2),
        Visible = true
      };
      this.btnEditPrice.Click += new EventHandler(this.BtnEditPrice_Click);
      this.pnlPrice.Controls.Add((Control) this.btnEditPrice);
      this.lblPrice = new Label()
      {
        Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right),
        TextAlign = ContentAlignment.MiddleCenter,
        Font = Fonts.Bolded(Fonts.FntSansSerifM),
        Location = new Point(0, smallCtrls ? 11 : 15),
        Size = new Size(this.pnlPrice.ClientSize.Width - 25, 17),
        Visible = false
      };
      this.pnlPrice.Controls.Add((Control) this.lblPrice);
      this.ucPrice = new UcOdds()
      {
        Anchor = AnchorStyles.Top,
        Font = Fonts.NewFont(Fonts.SansSerif, 8.25f, 12f, false),
        Visible = false
      };
      this.ucPrice.Location = new Point((this.pnlPrice.ClientSize.Width - this.ucPrice.Width) / 2, smallCtrls ? 10 : 10);
      this.ucPrice.ValueChanged += new EventHandler(this.UcPrice_ValueChanged);
      this.pnlPrice.Controls.Add((Control) this.ucPrice);
    }

    /// <summary>
    /// Keeps the price field unrounded while the user types. Only the Price setter rounds.
    /// </summary>
    private void UcPrice_ValueChanged(object sender, EventArgs e)
    {
      this.price = this.ucPrice.Value;
    }

    /// <summary>
    /// Selecting first makes an unselected row switch to lblPrice, so the toggle then shows the
    /// editor and gives it focus. A second click goes back to the label, which picks up the bet
    /// button's price.
    /// </summary>
    private void BtnEditPrice_Click(object sender, EventArgs e)
    {
      this.Selected = true;
      this.CtrlPrice = this.CtrlPrice != this.lblPrice ? (Control) this.lblPrice : (Control) this.ucPrice;
      if (this.CtrlPrice != this.ucPrice)
        return;
      this.ucPrice.Focus();
    }

    /// <summary>
    /// Stores the value rounded to 2 decimals. With no active control it shows the label. The label
    /// is black when |value| &lt; 0.005, which rounds to 0.00; otherwise it uses Profit colour for
    /// positive values and Loss colour for negative ones.
    /// </summary>
    public double Profit
    {
      get => this.profit;
      set
      {
        this.profit = Math.Round(value, 2);
        if (this.CtrlProfit == null)
          this.CtrlProfit = (Control) this.lblProfit;
        if (this.CtrlProfit == (Control) this.lblProfit)
        {
          this.lblProfit.Text = value.ToString2SC();
          if (Math.Abs(value) < 0.005)
            this.lblProfit.ForeColor = Color.Black;
          else
            this.lblProfit.ForeColor = value > 0.0 ? BetColor.Profit : BetColor.Loss;
        }
        else
        {
          this.ucProfit.Value = this.profit;
        }
      }
    }

    private void UcProfit_TextChanged(object sender, EventArgs e)
    {
      this.profit = this.ucProfit.Value;
    }

    private void UcStake_TextChanged(object sender, EventArgs e)
    {
      this.stake = new double?(this.ucStake.Value);
    }

    public double StakeValue
    {
      get
      {
        return this.Stake ?? 0.0;
      }
    }

    /// <summary>
    /// A null value leaves the stake field unchanged and writes "N/A" into the active control. With
    /// no active control the label is chosen first.
    /// </summary>
    public double? Stake
    {
      get => this.stake;
      set
      {
        if (this.CtrlStake == null)
          this.CtrlStake = (Control) this.lblStake;
        if (value.HasValue)
        {
          this.stake = new double?(Math.Round(value.Value, 2));
          if (this.CtrlStake == (Control) this.lblStake)
            this.lblStake.Text = this.stake.Value.ToString2SC();
          if (this.CtrlStake != (Control) this.ucStake)
            return;
          this.ucStake.Value = this.stake.Value;
        }
        else
        {
          if (this.CtrlStake == null)
            return;
          this.CtrlStake.Text = "N/A";
        }
      }
    }

    /// <summary>
    /// Rounds to 2 decimals and writes only to the active control. With CtrlPrice null only the
    /// field changes.
    /// </summary>
    public double Price
    {
      get => this.price;
      set
      {
        this.price = Math.Round(value, 2);
        if (this.CtrlPrice == (Control) this.ucPrice)
          this.ucPrice.Value = this.price;
        if (this.CtrlPrice != (Control) this.lblPrice)
          return;
        this.lblPrice.Text = Kvota.ToString(new double?(this.price));
      }
    }

    /// <summary>
    /// Selected is set before bbSelectedIndex, because selecting resets the index to the default
    /// and would otherwise overwrite the clicked button.
    /// </summary>
    private void BtnBackLay_MouseClick(object sender, MouseEventArgs e)
    {
      this.Selected = true;
      UcBetButton betButton = (UcBetButton) sender;
      this.bbSelectedIndex = this.BetButtonIndex(betButton);
      if (this.bbSelectedIndex < 0)
        return;
      this.Price = betButton.Price;
    }

    /// <summary>
    /// Changing the side recolours the price panel and resets the level to the best back (0) or
    /// best lay (2).
    /// </summary>
    public DutchType DutchType
    {
      get => this.dutchType;
      set
      {
        this.dutchType = value;
        this.pnlPrice.BackColor = this.dutchType == DutchType.Backing ? BetColor.Back : BetColor.Lay;
        this.SetDefaultBBSelectedIndex();
      }
    }

    /// <summary>
    /// True only while the profit editor is active and its text is empty. A shown label never
    /// counts as empty.
    /// </summary>
    public bool IsEmptyProfitText
    {
      get => this.CtrlProfit == (Control) this.ucProfit && this.ucProfit.IsEmptyText;
    }

    public bool IsEmptyStakeText
    {
      get => this.CtrlStake == (Control) this.ucStake && this.ucStake.IsEmptyText;
    }

    private void CalculateAvailableForPrice(ExchangePrices exchangePrices)
    {
      this.availableForPrice = this.SumAvailableStakes(this.DutchType == DutchType.Backing ? exchangePrices.AvailableToBack : exchangePrices.AvailableToLay);
    }

    /// <summary>
    /// Backing sums sizes at prices at or above Price, laying at or below. For example, backing at
    /// 3.0 against levels 3.2/10, 3.0/20 and 2.9/5 gives 30.
    /// </summary>
    private double SumAvailableStakes(List<PriceSize> priceSizes)
    {
      return (this.DutchType == DutchType.Backing ? priceSizes.Where<PriceSize>((Func<PriceSize, bool>) (it => it.Price >= this.Price)) : priceSizes.Where<PriceSize>((Func<PriceSize, bool>) (it => it.Price <= this.Price))).Sum<PriceSize>((Func<PriceSize, double>) (it => it.Size));
    }

    /// <summary>
    /// Shows how much of the stake the market covers, rounded to a whole percent and capped at 100.
    /// For example, 30 available against a stake of 40 gives 75%, shown yellow; below 50 it is red
    /// and at 100 it is green. The label is hidden when the row is unselected or the stake is 0.
    /// </summary>
    private void DisplayAvailable()
    {
      if (this.Selected && this.StakeValue > 0.0)
      {
        double num = Math.Round(this.availableForPrice / this.StakeValue * 100.0, 0);
        if (num > 100.0)
          num = 100.0;
        this.lblAvailable.Text = num.ToString() + "%";
        this.lblAvailable.Visible = true;
        if (num < 50.0)
          this.lblAvailable.BackColor = Color.Red;
        else if (num < 100.0)
          this.lblAvailable.BackColor = Color.Yellow;
        else
          this.lblAvailable.BackColor = Color.LightGreen;
      }
      else
        this.lblAvailable.Visible = false;
    }

    /// <summary>
    /// Resets the level to 0 for Backing and 2 otherwise. The price is reloaded from the cached
    /// best back (Backing) or best lay (Bookmaking) only while the editor is active and prices are
    /// cached. Index errors are swallowed.
    /// </summary>
    public void SetDefaultBBSelectedIndex()
    {
      this.bbSelectedIndex = this.DutchType == DutchType.Backing ? 0 : 2;
      if (this.CtrlPrice != (Control) this.ucPrice || this.cachedExchangePrices == null)
        return;
      try
      {
        if (this.DutchType == DutchType.Backing && this.cachedExchangePrices.AvailableToBack.Count >= 1)
          this.Price = this.cachedExchangePrices.AvailableToBack[0].Price;
        if (this.DutchType != DutchType.Bookmaking || this.cachedExchangePrices.AvailableToLay.Count < 1)
          return;
        this.Price = this.cachedExchangePrices.AvailableToLay[0].Price;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Clears the stake editor even when it is hidden. ResetProfit clears only the active profit
    /// editor.
    /// </summary>
    public void ResetStake() => this.ucStake.Text = "";

    public void ResetProfit()
    {
      if (this.CtrlProfit != (Control) this.ucProfit)
        return;
      this.ucProfit.Text = "";
    }

    /// <summary>
    /// Builds a LAPSE limit order at Price for StakeValue. When Currencies.IsSmallStake holds, the
    /// order price becomes 1000 for back or 1.01 for lay and Size is raised to at least
    /// Currencies.MinStake, while TargetPrice and TargetSize keep the real values. For example,
    /// with MinStake 2 a stake of 0.5 gives Size 2 and TargetSize 0.5.
    /// </summary>
    public PlaceInstruction ToPlaceInstruction()
    {
      return new PlaceInstruction()
      {
        OrderType = OrderType.LIMIT,
        SelectionId = this.RunnerDesc.SelectionId,
        Handicap = new double?(this.RunnerDesc.Handicap),
        Side = this.DutchType.ToSide(),
        LimitOrder = new LimitOrder()
        {
          PersistenceType = PersistenceType.LAPSE,
          TargetPrice = this.Price,
          Price = Currencies.IsSmallStake(this.StakeValue) ? (this.DutchType.ToSide().IsBack() ? 1000.0 : 1.01) : this.Price,
          TargetSize = this.StakeValue,
          Size = Math.Max(this.StakeValue, Currencies.MinStake)
        }
      };
    }

    public override string ToString()
    {
      return string.Format("UcDutchRunner - Name: {0}, Price: {1}, Stake: {2}", (object) this.RunnerDesc.RunnerName, (object) this.Price, (object) this.Stake);
    }

    /// <summary>
    /// The static event handler is removed whatever the value of disposing, and a failure is only
    /// logged.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      try
      {
        Outcome.Outcome.OutcomeChanged -= new EventHandler<string>(this.Outcome_OutcomeChanged);
      }
      catch (Exception ex)
      {
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Column 1 of tlpMain is 264 px, which AdjustControl changes to 188 in
    /// low-res. All four bet buttons share BtnBackLay_MouseClick, and the constructor recolours
    /// btnBack and btnLay.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (UcDutchRunner));
      this.lblFrame = new Label();
      this.ttSilkAdditionalData = new ToolTip(this.components);
      this.tlpMain = new TableLayoutPanel();
      this.tlpButtons = new TableLayoutPanel();
      this.btnBack2 = new UcBetButton();
      this.btnLay2 = new UcBetButton();
      this.btnLay = new UcBetButton();
      this.btnBack = new UcBetButton();
      this.pnlCheckBox = new Panel();
      this.chkSelected = new CheckBox();
      this.pnlPrice = new Panel();
      this.lblAvailable = new Label();
      this.pnlLeft = new Panel();
      this.pnlData = new Panel();
      this.tlpIshodi = new TableLayoutPanel();
      this.lblIshod3 = new Label();
      this.lblIshod2 = new Label();
      this.lblIshod1 = new Label();
      this.lblRunner = new ClickableLabel();
      this.btnShare = new Button();
      this.lblLastPriceMatched = new Label();
      this.lblTotalAmountMatched = new Label();
      this.lblMetadataLink = new Label();
      this.picPriceVolumeChart = new PictureBox();
      this.lblSilkNumber = new Label();
      this.picSilk = new PictureBox();
      this.pnlStake = new Panel();
      this.ucStake = new UcStake();
      this.lblStake = new Label();
      this.pnlProfitLoss = new Panel();
      this.ucProfit = new UcStake();
      this.lblProfit = new Label();
      this.tlpMain.SuspendLayout();
      this.tlpButtons.SuspendLayout();
      this.pnlCheckBox.SuspendLayout();
      this.pnlLeft.SuspendLayout();
      this.pnlData.SuspendLayout();
      this.tlpIshodi.SuspendLayout();
      ((ISupportInitialize) this.picPriceVolumeChart).BeginInit();
      ((ISupportInitialize) this.picSilk).BeginInit();
      this.pnlStake.SuspendLayout();
      this.pnlProfitLoss.SuspendLayout();
      this.SuspendLayout();
      this.lblFrame.BackColor = Color.Beige;
      this.lblFrame.BorderStyle = BorderStyle.FixedSingle;
      this.lblFrame.Dock = DockStyle.Fill;
      this.lblFrame.Font = new Font("Arial Narrow", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblFrame.Location = new Point(2, 0);
      this.lblFrame.Name = "lblFrame";
      this.lblFrame.Size = new Size(1248, 49);
      this.lblFrame.TabIndex = 35;
      this.lblFrame.TextAlign = ContentAlignment.MiddleLeft;
      this.ttSilkAdditionalData.ToolTipTitle = "Additional silk data";
      this.tlpMain.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      this.tlpMain.ColumnCount = 7;
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 264f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
      this.tlpMain.Controls.Add((Control) this.tlpButtons, 0, 0);
      this.tlpMain.Controls.Add((Control) this.pnlCheckBox, 2, 0);
      this.tlpMain.Controls.Add((Control) this.pnlPrice, 3, 0);
      this.tlpMain.Controls.Add((Control) this.lblAvailable, 5, 0);
      this.tlpMain.Controls.Add((Control) this.pnlLeft, 0, 0);
      this.tlpMain.Controls.Add((Control) this.pnlStake, 4, 0);
      this.tlpMain.Controls.Add((Control) this.pnlProfitLoss, 6, 0);
      this.tlpMain.Location = new Point(5, 1);
      this.tlpMain.Margin = new Padding(0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 1;
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpMain.Size = new Size(1242, 46);
      this.tlpMain.TabIndex = 53;
      this.tlpButtons.ColumnCount = 4;
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
      this.tlpButtons.Controls.Add((Control) this.btnBack2, 0, 0);
      this.tlpButtons.Controls.Add((Control) this.btnLay2, 3, 0);
      this.tlpButtons.Controls.Add((Control) this.btnLay, 2, 0);
      this.tlpButtons.Controls.Add((Control) this.btnBack, 1, 0);
      this.tlpButtons.Dock = DockStyle.Fill;
      this.tlpButtons.Location = new Point(489, 0);
      this.tlpButtons.Margin = new Padding(0);
      this.tlpButtons.Name = "tlpButtons";
      this.tlpButtons.RowCount = 1;
      this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tlpButtons.Size = new Size(264, 46);
      this.tlpButtons.TabIndex = 59;
      this.btnBack2.BackColor = SystemColors.Control;
      this.btnBack2.Dock = DockStyle.Fill;
      this.btnBack2.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
      this.btnBack2.Location = new Point(0, 0);
      this.btnBack2.Margin = new Padding(0);
      this.btnBack2.Name = "btnBack2";
      this.btnBack2.OddsFontStyle = FontStyle.Bold;
      this.btnBack2.Side = Side.BACK;
      this.btnBack2.Size = new Size(66, 46);
      this.btnBack2.TabIndex = 37;
      this.btnBack2.TextKvota = "";
      this.btnBack2.TextNovac = "";
      this.btnBack2.UseVisualStyleBackColor = false;
      this.btnBack2.MouseClick += new MouseEventHandler(this.BtnBackLay_MouseClick);
      this.btnLay2.BackColor = SystemColors.Control;
      this.btnLay2.Dock = DockStyle.Fill;
      this.btnLay2.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
      this.btnLay2.Location = new Point(198, 0);
      this.btnLay2.Margin = new Padding(0);
      this.btnLay2.Name = "btnLay2";
      this.btnLay2.OddsFontStyle = FontStyle.Bold;
      this.btnLay2.Side = Side.BACK;
      this.btnLay2.Size = new Size(66, 46);
      this.btnLay2.TabIndex = 34;
      this.btnLay2.TextKvota = "";
      this.btnLay2.TextNovac = "";
      this.btnLay2.UseVisualStyleBackColor = false;
      this.btnLay2.MouseClick += new MouseEventHandler(this.BtnBackLay_MouseClick);
      this.btnLay.BackColor = SystemColors.Control;
      this.btnLay.Dock = DockStyle.Fill;
      this.btnLay.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
      this.btnLay.Location = new Point(132, 0);
      this.btnLay.Margin = new Padding(0);
      this.btnLay.Name = "btnLay";
      this.btnLay.OddsFontStyle = FontStyle.Bold;
      this.btnLay.Side = Side.BACK;
      this.btnLay.Size = new Size(66, 46);
      this.btnLay.TabIndex = 35;
      this.btnLay.TextKvota = "";
      this.btnLay.TextNovac = "";
      this.btnLay.UseVisualStyleBackColor = false;
      this.btnLay.MouseClick += new MouseEventHandler(this.BtnBackLay_MouseClick);
      this.btnBack.BackColor = SystemColors.Control;
      this.btnBack.Dock = DockStyle.Fill;
      this.btnBack.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
      this.btnBack.Location = new Point(66, 0);
      this.btnBack.Margin = new Padding(0);
      this.btnBack.Name = "btnBack";
      this.btnBack.OddsFontStyle = FontStyle.Bold;
      this.btnBack.Side = Side.BACK;
      this.btnBack.Size = new Size(66, 46);
      this.btnBack.TabIndex = 36;
      this.btnBack.TextKvota = "";
      this.btnBack.TextNovac = "";
      this.btnBack.UseVisualStyleBackColor = false;
      this.btnBack.MouseClick += new MouseEventHandler(this.BtnBackLay_MouseClick);
      this.pnlCheckBox.Controls.Add((Control) this.chkSelected);
      this.pnlCheckBox.Dock = DockStyle.Fill;
      this.pnlCheckBox.Location = new Point(753, 0);
      this.pnlCheckBox.Margin = new Padding(0);
      this.pnlCheckBox.Name = "pnlCheckBox";
      this.pnlCheckBox.Size = new Size(97, 46);
      this.pnlCheckBox.TabIndex = 52;
      this.chkSelected.Anchor = AnchorStyles.Bottom;
      this.chkSelected.AutoSize = true;
      this.chkSelected.Location = new Point(38, 15);
      this.chkSelected.Name = "chkSelected";
      this.chkSelected.Padding = new Padding(3);
      this.chkSelected.Size = new Size(21, 20);
      this.chkSelected.TabIndex = 4;
      this.chkSelected.TextAlign = ContentAlignment.MiddleCenter;
      this.chkSelected.UseVisualStyleBackColor = true;
      this.chkSelected.CheckedChanged += new EventHandler(this.ChkSelected_CheckedChanged);
      this.pnlPrice.BackColor = Color.FromArgb(192, 192, (int) byte.MaxValue);
      this.pnlPrice.Dock = DockStyle.Fill;
      this.pnlPrice.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.pnlPrice.Location = new Point(850, 0);
      this.pnlPrice.Margin = new Padding(0);
      this.pnlPrice.Name = "pnlPrice";
      this.pnlPrice.Size = new Size(97, 46);
      this.pnlPrice.TabIndex = 52;
      this.lblAvailable.AutoSize = true;
      this.lblAvailable.Dock = DockStyle.Fill;
      this.lblAvailable.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblAvailable.Location = new Point(1059, 14);
      this.lblAvailable.Margin = new Padding(15, 14, 15, 14);
      this.lblAvailable.Name = "lblAvailable";
      this.lblAvailable.Size = new Size(67, 18);
      this.lblAvailable.TabIndex = 54;
      this.lblAvailable.TextAlign = ContentAlignment.MiddleCenter;
      this.pnlLeft.Controls.Add((Control) this.pnlData);
      this.pnlLeft.Controls.Add((Control) this.lblMetadataLink);
      this.pnlLeft.Controls.Add((Control) this.picPriceVolumeChart);
      this.pnlLeft.Controls.Add((Control) this.lblSilkNumber);
      this.pnlLeft.Controls.Add((Control) this.picSilk);
      this.pnlLeft.Dock = DockStyle.Fill;
      this.pnlLeft.Location = new Point(0, 0);
      this.pnlLeft.Margin = new Padding(0);
      this.pnlLeft.Name = "pnlLeft";
      this.pnlLeft.Size = new Size(489, 46);
      this.pnlLeft.TabIndex = 56;
      this.pnlData.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.pnlData.Controls.Add((Control) this.tlpIshodi);
      this.pnlData.Controls.Add((Control) this.lblRunner);
      this.pnlData.Controls.Add((Control) this.btnShare);
      this.pnlData.Controls.Add((Control) this.lblLastPriceMatched);
      this.pnlData.Controls.Add((Control) this.lblTotalAmountMatched);
      this.pnlData.Font = new Font("Arial Narrow", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.pnlData.ImeMode = ImeMode.Disable;
      this.pnlData.Location = new Point(26, 0);
      this.pnlData.Margin = new Padding(0);
      this.pnlData.Name = "pnlData";
      this.pnlData.Size = new Size(463, 44);
      this.pnlData.TabIndex = 50;
      this.tlpIshodi.AutoSize = true;
      this.tlpIshodi.BackColor = Color.White;
      this.tlpIshodi.ColumnCount = 3;
      this.tlpIshodi.ColumnStyles.Add(new ColumnStyle());
      this.tlpIshodi.ColumnStyles.Add(new ColumnStyle());
      this.tlpIshodi.ColumnStyles.Add(new ColumnStyle());
      this.tlpIshodi.Controls.Add((Control) this.lblIshod3, 2, 0);
      this.tlpIshodi.Controls.Add((Control) this.lblIshod2, 1, 0);
      this.tlpIshodi.Controls.Add((Control) this.lblIshod1, 0, 0);
      this.tlpIshodi.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.tlpIshodi.Location = new Point(18, 23);
      this.tlpIshodi.Name = "tlpIshodi";
      this.tlpIshodi.RowCount = 1;
      this.tlpIshodi.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpIshodi.Size = new Size(160, 18);
      this.tlpIshodi.TabIndex = 47;
      this.lblIshod3.AutoSize = true;
      this.lblIshod3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblIshod3.Location = new Point(15, 0);
      this.lblIshod3.Name = "lblIshod3";
      this.lblIshod3.Size = new Size(0, 13);
      this.lblIshod3.TabIndex = 48;
      this.lblIshod2.AutoSize = true;
      this.lblIshod2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblIshod2.Location = new Point(9, 0);
      this.lblIshod2.Name = "lblIshod2";
      this.lblIshod2.Size = new Size(0, 13);
      this.lblIshod2.TabIndex = 47;
      this.lblIshod1.AutoSize = true;
      this.lblIshod1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblIshod1.Location = new Point(3, 0);
      this.lblIshod1.Name = "lblIshod1";
      this.lblIshod1.Size = new Size(0, 13);
      this.lblIshod1.TabIndex = 46;
      this.lblRunner.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblRunner.Location = new Point(4, 3);
      this.lblRunner.Name = "lblRunner";
      this.lblRunner.Size = new Size(174, 18);
      this.lblRunner.TabIndex = 45;
      this.lblRunner.Text = "Runner name";
      this.lblRunner.TextAlign = ContentAlignment.MiddleLeft;
      this.lblRunner.Click += new EventHandler(this.LblRunner_Click);
      this.btnShare.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
      this.btnShare.BackColor = SystemColors.Control;
      this.btnShare.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnShare.Location = new Point(390, 5);
      this.btnShare.Name = "btnShare";
      this.btnShare.Size = new Size(65, 34);
      this.btnShare.TabIndex = 48;
      this.btnShare.Text = "Share";
      this.btnShare.UseVisualStyleBackColor = false;
      this.btnShare.Visible = false;
      this.btnShare.Click += new EventHandler(this.BtnShare_Click);
      this.lblLastPriceMatched.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblLastPriceMatched.ForeColor = Color.Black;
      this.lblLastPriceMatched.Location = new Point(230, 4);
      this.lblLastPriceMatched.Name = "lblLastPriceMatched";
      this.lblLastPriceMatched.Size = new Size(67, 18);
      this.lblLastPriceMatched.TabIndex = 44;
      this.lblLastPriceMatched.Text = "/";
      this.lblLastPriceMatched.TextAlign = ContentAlignment.MiddleLeft;
      this.lblTotalAmountMatched.AutoSize = true;
      this.lblTotalAmountMatched.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblTotalAmountMatched.Location = new Point(230, 26);
      this.lblTotalAmountMatched.Name = "lblTotalAmountMatched";
      this.lblTotalAmountMatched.Size = new Size(10, 15);
      this.lblTotalAmountMatched.TabIndex = 43;
      this.lblTotalAmountMatched.Text = "/";
      this.lblMetadataLink.AutoSize = true;
      this.lblMetadataLink.Cursor = Cursors.Hand;
      this.lblMetadataLink.Font = new Font("Arial Black", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.lblMetadataLink.ForeColor = Color.Blue;
      this.lblMetadataLink.Location = new Point(5, 25);
      this.lblMetadataLink.Name = "lblMetadataLink";
      this.lblMetadataLink.Size = new Size(19, 17);
      this.lblMetadataLink.TabIndex = 51;
      this.lblMetadataLink.Text = "M";
      this.lblMetadataLink.Visible = false;
      this.lblMetadataLink.Click += new EventHandler(this.LblMetadataLink_Click);
      this.picPriceVolumeChart.Cursor = Cursors.Hand;
      this.picPriceVolumeChart.Image = (Image) componentResourceManager.GetObject("picPriceVolumeChart.Image");
      this.picPriceVolumeChart.InitialImage = (Image) null;
      this.picPriceVolumeChart.Location = new Point(3, 0);
      this.picPriceVolumeChart.Name = "picPriceVolumeChart";
      this.picPriceVolumeChart.Size = new Size(26, 23);
      this.picPriceVolumeChart.TabIndex = 50;
      this.picPriceVolumeChart.TabStop = false;
      this.picPriceVolumeChart.Click += new EventHandler(this.PicPriceVolumeChart_Click);
      this.lblSilkNumber.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.lblSilkNumber.ForeColor = Color.Black;
      this.lblSilkNumber.Location = new Point(23, 2);
      this.lblSilkNumber.Margin = new Padding(0);
      this.lblSilkNumber.Name = "lblSilkNumber";
      this.lblSilkNumber.Size = new Size(30, 41);
      this.lblSilkNumber.TabIndex = 47;
      this.lblSilkNumber.TextAlign = ContentAlignment.MiddleCenter;
      this.lblSilkNumber.Visible = false;
      this.picSilk.Cursor = Cursors.Default;
      this.picSilk.Location = new Point(52, 12);
      this.picSilk.Name = "picSilk";
      this.picSilk.Size = new Size(26, 21);
      this.picSilk.TabIndex = 47;
      this.picSilk.TabStop = false;
      this.picSilk.Visible = false;
      this.picSilk.LoadCompleted += new AsyncCompletedEventHandler(this.PicSilk_LoadCompleted);
      this.pnlStake.Controls.Add((Control) this.ucStake);
      this.pnlStake.Controls.Add((Control) this.lblStake);
      this.pnlStake.Dock = DockStyle.Fill;
      this.pnlStake.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.pnlStake.Location = new Point(947, 0);
      this.pnlStake.Margin = new Padding(0);
      this.pnlStake.Name = "pnlStake";
      this.pnlStake.Size = new Size(97, 46);
      this.pnlStake.TabIndex = 57;
      this.ucStake.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.ucStake.IzvorStakeVrednosti = StakeValueSource.Regular;
      this.ucStake.Location = new Point(19, 12);
      this.ucStake.Name = "ucStake";
      this.ucStake.Size = new Size(59, 22);
      this.ucStake.TabIndex = 1;
      this.ucStake.TextAlign = HorizontalAlignment.Center;
      this.ucStake.Value = 0.0;
      this.ucStake.Visible = false;
      this.ucStake.ZeroNotAcceptable = false;
      this.ucStake.TextChanged += new EventHandler(this.UcStake_TextChanged);
      this.lblStake.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.lblStake.Location = new Point(0, 15);
      this.lblStake.Margin = new Padding(0);
      this.lblStake.Name = "lblStake";
      this.lblStake.Size = new Size(97, 17);
      this.lblStake.TabIndex = 0;
      this.lblStake.Text = "label1";
      this.lblStake.TextAlign = ContentAlignment.MiddleCenter;
      this.lblStake.Visible = false;
      this.pnlProfitLoss.Controls.Add((Control) this.ucProfit);
      this.pnlProfitLoss.Controls.Add((Control) this.lblProfit);
      this.pnlProfitLoss.Dock = DockStyle.Fill;
      this.pnlProfitLoss.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.pnlProfitLoss.Location = new Point(1141, 0);
      this.pnlProfitLoss.Margin = new Padding(0);
      this.pnlProfitLoss.Name = "pnlProfitLoss";
      this.pnlProfitLoss.Size = new Size(101, 46);
      this.pnlProfitLoss.TabIndex = 58;
      this.ucProfit.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.ucProfit.IzvorStakeVrednosti = StakeValueSource.Profit;
      this.ucProfit.Location = new Point(21, 11);
      this.ucProfit.Name = "ucProfit";
      this.ucProfit.Size = new Size(59, 22);
      this.ucProfit.TabIndex = 3;
      this.ucProfit.TextAlign = HorizontalAlignment.Center;
      this.ucProfit.Value = 0.0;
      this.ucProfit.Visible = false;
      this.ucProfit.ZeroNotAcceptable = false;
      this.ucProfit.TextChanged += new EventHandler(this.UcProfit_TextChanged);
      this.lblProfit.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.lblProfit.Location = new Point(2, 14);
      this.lblProfit.Margin = new Padding(0);
      this.lblProfit.Name = "lblProfit";
      this.lblProfit.Size = new Size(97, 17);
      this.lblProfit.TabIndex = 2;
      this.lblProfit.TextAlign = ContentAlignment.MiddleCenter;
      this.lblProfit.Visible = false;
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.BackColor = Color.White;
      this.Controls.Add((Control) this.tlpMain);
      this.Controls.Add((Control) this.lblFrame);
      this.Name = nameof (UcDutchRunner);
      this.Padding = new Padding(2, 0, 2, 1);
      this.Size = new Size(1252, 50);
      this.tlpMain.ResumeLayout(false);
      this.tlpMain.PerformLayout();
      this.tlpButtons.ResumeLayout(false);
      this.pnlCheckBox.ResumeLayout(false);
      this.pnlCheckBox.PerformLayout();
      this.pnlLeft.ResumeLayout(false);
      this.pnlLeft.PerformLayout();
      this.pnlData.ResumeLayout(false);
      this.pnlData.PerformLayout();
      this.tlpIshodi.ResumeLayout(false);
      this.tlpIshodi.PerformLayout();
      ((ISupportInitialize) this.picPriceVolumeChart).EndInit();
      ((ISupportInitialize) this.picSilk).EndInit();
      this.pnlStake.ResumeLayout(false);
      this.pnlStake.PerformLayout();
      this.pnlProfitLoss.ResumeLayout(false);
      this.pnlProfitLoss.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
