/*
 * Provides the top header of a dutching panel, which turns the user's chosen mode and amounts into
 * a stake and a profit or loss for each runner in the parent UcDutchPanel. Radio buttons set
 * DutchOption, and its setter raises OptionChanged, which the constructor wires to Calc. Calc
 * reads each runner's price, stake and profit, writes new stakes and P/L back, and updates the
 * stake-total label through DisplayStakeSum. The Load handler must run before any handler that
 * reaches pnlDutchRunners, because that is where the field is set. BtnBet_Click checks the
 * selection, the stake-sum flag and, in the individual modes, each runner's entries before it
 * turns the selected runners into orders.
 */
namespace NortaTor.F.DutchBook
{
    using NortaTor.Classes;
    using NortaTor.Classes.TO;
    using NortaTor.Controls;
    using NortaTor.F.Data;
    using NortaTor.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class UcDutchHeader : UserControl
    {
        public UcDutchHeader()
        {
            InitializeComponent();
            // Every change of dutching option triggers a full recalculation. Amount edits do not
            // trigger one here.
            OptionChanged += (s, e) => Calc();
        }

        private void UcDutchHeader_Load(object sender, EventArgs e)
        {
            Instance = this;
            Dock = DockStyle.Top;

            // The parent must be a UcDutchPanel, or this cast throws. Every later access to the
            // runners goes through this field.
            pnlDutchRunners = (UcDutchPanel)Parent;

            ucProfitEach.Value = FixedProfitEach = 1;
            ucStakeTotal.Value = TotalStake = 1;
            // Market mode Dutching selects back-book maths. Any other mode selects bookmaking.
            DutchType = (DutchType)(FrmMain.Instance.PrikazMarketa == PrikazMarketa.Dutching ? DutchType.BackBook : DutchType.Bookmaking);
            AdjustControl(Utils.SmallCtrls);
        }

        /// <summary>
        /// Switches between compact and normal sizes. The two buttons are centred horizontally in
        /// pnlCenter; for example, with a width of 264 and a 110-wide button, Left is (264 - 110) /
        /// 2 = 77.
        /// </summary>
        public void AdjustControl(bool lowRes)
        {
            Height = lowRes ? 126 : 176;

            tlpMain.ColumnStyles[1].Width = lowRes ? 188 : 264;

            rbStakeEachRunner.Font =
               rbStakeTotalAmount.Font =
               rbProfitEachRunner.Font =
               rbProfitFixed.Font =
               chkSelected.Font =
               lblPrice.Font =
               lblStake.Font =
               lblAvailable.Font =
               lblProfitLoss.Font =
               ucStakeTotal.Font = ucProfitEach.Font = Fonts.FntSansSerifM;

            // Keeps the profit input level with the "equal P/L" radio button, whose Top is
            // measured inside tlpModes.
            ucProfitEach.Top = tlpModes.Top + rbProfitFixed.Top;

            btnDutchAll.Font =
            btnBet.Font = Fonts.Bolded(Fonts.FntSansSerifM);

            btnDutchAll.Size = lowRes ? new System.Drawing.Size(80, 25) : new System.Drawing.Size(110, 34);
            btnDutchAll.Left = (pnlCenter.Width - btnDutchAll.Width) / 2;

            btnBet.Size = lowRes ? new System.Drawing.Size(97, 35) : new System.Drawing.Size(134, 48);
            btnBet.Left = (pnlCenter.Width - btnBet.Width) / 2;
            btnBet.Top = lowRes ? 75 : 90;
        }

        public static UcDutchHeader Instance { get; private set; }

        private void ChkSelected_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the push to all runners when this change started in
            // UcDutchRunner_SelectedChanged. Without the check, unchecking the header because one
            // runner was deselected would deselect every runner.
            if (!Environment.StackTrace.Contains("UcDutchRunner_SelectedChanged"))
                pnlDutchRunners.AllUcDutchRunners.ForEach(it =>
                {
                    it.Selected = chkSelected.Checked;
                });
        }

        /// <summary>
        /// Keeps the header checkbox in step with the runners. Any deselection clears it, and it is
        /// set again only once every UcDutchRunner child is selected.
        /// </summary>
        public void UcDutchRunner_SelectedChanged(object sender, EventArgs e)
        {
            if (!((UcDutchRunner)sender).Selected)
            {
                chkSelected.Checked = false;
                return;
            }

            IEnumerable<UcDutchRunner> ucDutchRunners = pnlDutchRunners.Controls.OfType<UcDutchRunner>();
            if (ucDutchRunners.Count() == ucDutchRunners.Where(it => it.Selected).Count())
                chkSelected.Checked = true;
        }

        /// <summary>
        /// Refuses to bet when no runner is selected, when the last calculation gave no valid stake
        /// total, or, in an individual mode, when a selected runner's own stake or profit text is
        /// empty. Errors during placement are logged, not shown.
        /// </summary>
        private async void BtnBet_Click(object sender, EventArgs e)
        {
            if (pnlDutchRunners.AllUcDutchSelectedRunners.Count == 0)
            {
                Utils.ShowMbox("You have to select at least one runner.", "Place bets error");
                return;
            }

            if (isStakeSumNA)
            {
                Utils.ShowMbox("Stake sum is N/A.", "Place bets error");
                return;
            }

            if (DutchOption == DutchOption.SetStakeForEachSelection_2 ||
                DutchOption == DutchOption.SetProfitForEachSelection_4)
                foreach (var it in pnlDutchRunners.AllUcDutchSelectedRunners)
                    if (
                        (DutchOption == DutchOption.SetStakeForEachSelection_2 && it.IsEmptyStakeText) ||
                        (DutchOption == DutchOption.SetProfitForEachSelection_4 && it.IsEmptyProfitText)
                       )
                    {
                        Utils.ShowMbox("You have to enter all values for " + (DutchOption == DutchOption.SetStakeForEachSelection_2 ? "stake." : "profit."), "Place bets error");
                        return;
                    }

            try
            {
                string marketId = FrmMain.Instance.MainMCat.MarketId;
                // The market's bet delay from the extra info is passed along with the orders.
                ExtraMarketInfoItem emii = ExtraMarketInfo.VratiInfo(marketId);

                await OrderActions.PlaceOrders(marketId, emii.BetDelay,
                    pnlDutchRunners.AllUcDutchSelectedRunners.Select(it =>
                    {
                        return it.ToPlaceInstruction();
                    }).ToList(), null);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        private async void BtnDutchAll_Click(object sender, EventArgs e)
        {
            await ShareProfit.BtnDutchAllClick(FrmMain.Instance.MainMCat.MarketId);
        }

        private void BtnResetSelected_Click(object sender, EventArgs e)
        {
            pnlDutchRunners.AllUcDutchRunners.ForEach(it => it.Selected = false);
        }

        private void BtnResetPrice_Click(object sender, EventArgs e)
        {
            pnlDutchRunners.AllUcDutchRunners.ForEach(it => it.SetDefaultBBSelectedIndex());
        }

        private void BtnResetStake_Click(object sender, EventArgs e)
        {
            pnlDutchRunners.AllUcDutchRunners.ForEach(it => it.ResetStake());
        }

        private void BtnResetProfit_Click(object sender, EventArgs e)
        {
            pnlDutchRunners.AllUcDutchRunners.ForEach(it => it.ResetProfit());
        }

        /// <summary>
        /// Changing the type relabels the profit radio buttons, because bookmaking fixes liability
        /// rather than P/L, and passes the new type to every runner.
        /// </summary>
        public DutchType DutchType
        {
            get => dutchType;

            set
            {
                if (dutchType != value)
                {
                    dutchType = value;
                    DutchType = (DutchType)(FrmMain.Instance.PrikazMarketa == PrikazMarketa.Dutching ? DutchType.BackBook : DutchType.Bookmaking);

                    rbProfitFixed.Text = dutchType == DutchType.BackBook ? "Set Equal P/L" : "Set Equal Liability";
                    rbProfitEachRunner.Text = dutchType == DutchType.BackBook ? "Set Individual P/L" : "Set Individual Lliability";

                    pnlDutchRunners.AllUcDutchRunners.ForEach(it => it.DutchType = DutchType);
                }
            }
        }

        public event EventHandler OptionChanged;

        public DutchOption DutchOption
        {
            get => dutchOption;

            // Keeps the matching radio button checked. The equality guard stops the loop with
            // RbOption_CheckedChanged when the setter checks a button itself.
            private set
            {
                if (dutchOption != value)
                {
                    dutchOption = value;

                    switch (dutchOption)
                    {
                        case DutchOption.TotalStakeAmount_1:
                            rbStakeTotalAmount.Checked = true;
                            break;

                        case DutchOption.SetStakeForEachSelection_2:
                            rbStakeEachRunner.Checked = true;
                            break;

                        case DutchOption.FixedProfitForEachSelection_3:
                            rbProfitFixed.Checked = true;
                            break;

                        case DutchOption.SetProfitForEachSelection_4:
                            rbProfitEachRunner.Checked = true;
                            break;
                    }

                    // Each selected runner is set to unselected and then selected again, so it
                    // passes through a deselect and reselect under the new option. The selection
                    // it ends with is the same as before.
                    pnlDutchRunners.AllUcDutchSelectedRunners.ForEach(it => { it.Selected = false; it.Selected = true; });

                    // Each reset button is shown only in the mode where the user types that value
                    // per runner.
                    btnResetStake.Visible = dutchOption == DutchOption.SetStakeForEachSelection_2;
                    btnResetProfit.Visible = dutchOption == DutchOption.SetProfitForEachSelection_4;

                    OptionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires on the button losing its check as well as the one gaining it.
        /// Testing every button and taking the one now checked means only the new choice sets
        /// DutchOption.
        /// </summary>
        private void RbOption_CheckedChanged(object sender, EventArgs e)
        {
            if (rbStakeTotalAmount.Checked) DutchOption = DutchOption.TotalStakeAmount_1;
            if (rbStakeEachRunner.Checked) DutchOption = DutchOption.SetStakeForEachSelection_2;
            if (rbProfitFixed.Checked) DutchOption = DutchOption.FixedProfitForEachSelection_3;
            if (rbProfitEachRunner.Checked) DutchOption = DutchOption.SetProfitForEachSelection_4;

            if (rbStakeTotalAmount.Checked) ucStakeTotal.Focus();
            if (rbProfitFixed.Checked) ucProfitEach.Focus();
        }

        /// <summary>
        /// Takes a snapshot of the header settings plus each runner's own data, in panel order.
        /// </summary>
        public DutchPanelData UserData
        {
            get
            {
                DutchPanelData dpd = new DutchPanelData
                {
                    DutchType = DutchType,
                    DutchOption = DutchOption,
                    StakeAmount = ucStakeTotal.Value,
                    ProfitAmount = ucProfitEach.Value
                };

                dpd.DutchRunnerData = new List<DutchRunnerData>();
                pnlDutchRunners.AllUcDutchRunners.ForEach(it => dpd.DutchRunnerData.Add(it.UserData));
                return dpd;
            }
        }

        /// <summary>
        /// A null argument restores the defaults: total-stake mode, both amounts set to 1, and
        /// every runner cleared. Otherwise the type is set before the option, and saved runners are
        /// matched by RunId. Saved runners with no match in the panel are skipped.
        /// </summary>
        public void LoadUserData(DutchPanelData dpd)
        {
            if (dpd == null)
            {
                DutchOption = DutchOption.TotalStakeAmount_1;
                ucStakeTotal.Value = 1;
                ucProfitEach.Value = 1;

                foreach (UcDutchRunner it in pnlDutchRunners.AllUcDutchRunners)
                {
                    it.ClearUserData();
                }
            }
            else
            {
                DutchType = dpd.DutchType;
                DutchOption = dpd.DutchOption;

                ucStakeTotal.Value = dpd.StakeAmount;
                ucProfitEach.Value = dpd.ProfitAmount;

                foreach (DutchRunnerData drd in dpd.DutchRunnerData)
                {
                    UcDutchRunner ucdr = pnlDutchRunners.AllUcDutchRunners.Find(it => it.RunnerDesc.RunId.Equals(drd.RunId));
                    if (ucdr != null)
                    {
                        ucdr.LoadUserData(drd);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the stake total as unusable, which blocks BtnBet_Click until a later valid
        /// calculation.
        /// </summary>
        private void SetStakeSumNA()
        {
            lblStakeSum.Text = "Total: N/A";
            isStakeSumNA = true;
        }

        /// <summary>
        /// Set while runners hold calculated values, so an empty selection clears them once and not
        /// on every call.
        /// </summary>
        private bool allClear = true;

        /// <summary>
        /// Recalculates stakes and P/L for the selected runners under the current type and option.
        /// sgn flips P/L for bookmaking, so the same formulas serve both sides. Exceptions are
        /// logged and leave the runner values partly updated.
        /// </summary>
        public void Calc()
        {
            UcDutchPanel dpREF = pnlDutchRunners;

            if (dpREF.AllUcDutchSelectedRunners.Count == 0 && !allClear)
            {
                lblStakeSum.Text = "";
                isStakeSumNA = false;
                dpREF.AllUcDutchRunners.ForEach(it => it.Clear());
                allClear = true;
                return;
            }

            ShareProfit.CalcDutchAll(btnDutchAll, FrmMain.Instance.MainMCat.MarketId);

            try
            {
                allClear = false;
                int sgn = DutchType == DutchType.BackBook ? 1 : -1;
                switch (DutchOption)
                {
                    // Splits TotalStake in proportion to 1/price. For example, prices 2 and 4 with
                    // a total of 10 give m = 0.75, stakes of 6.67 and 3.33, and an equal P/L of
                    // 2*6.67 - 10 = 3.33.
                    case DutchOption.TotalStakeAmount_1:
                        double m = dpREF.AllUcDutchSelectedRunners.Sum(it => 1d / it.Price);
                        dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Stake = TotalStake / (it.Price * m));
                        dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Profit = sgn * (it.Price * (double)it.Stake - TotalStake));
                        DisplayStakeSum(TotalStake, true);
                        break;

                    // The user's own stakes are kept. For example, stakes of 5 at price 2 and 3 at
                    // price 4 sum to 8, giving P/L of 2 and 4.
                    case DutchOption.SetStakeForEachSelection_2:
                        double stakeSum = dpREF.AllUcDutchSelectedRunners.Sum(it => it.StakeValue);
                        dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Profit = sgn * (it.Stake.Value * it.Price - stakeSum));
                        DisplayStakeSum(stakeSum, true);
                        break;

                    case DutchOption.FixedProfitForEachSelection_3:
                    case DutchOption.SetProfitForEachSelection_4:
                        if (DutchType == DutchType.BackBook)  // backbooking
                        {
                            // The sums use only runners with a profit entered. m2 is the total
                            // stake that gives every runner its target. For example, prices 3 and
                            // 4 with targets of 1 give prft 0.583, m1 0.417 and m2 1.4, so the
                            // stakes are 0.8 and 0.6.
                            double prft = dpREF.AllUcDutchSelectedNotEmptyRunners.Sum(it => it.Profit / it.Price);
                            double m1 = 1 - dpREF.AllUcDutchSelectedNotEmptyRunners.Sum(it => 1d / it.Price);

                            // When the 1/price values sum to exactly 1, as with prices 2 and 2,
                            // there is no total to solve for.
                            if (m1 == 0)
                            {
                                SetStakeSumNA();
                                pnlDutchRunners.AllUcDutchSelectedRunners.ForEach(it => it.Stake = null);
                            }
                            else
                            {
                                double m2 = prft / m1;
                                bool IsValid = true;

                                foreach (var it in dpREF.AllUcDutchSelectedRunners)
                                {
                                    double temp = (it.Profit + m2) / it.Price;
                                    // A negative stake means the targets cannot all be met. The
                                    // loop stops, and every selected stake is cleared.
                                    if (temp < 0)
                                    {
                                        IsValid = false;
                                        break;
                                    }
                                    else
                                    {
                                        if (!it.IsEmptyProfitText) it.Stake = temp;
                                        else it.ResetStake();
                                    }
                                }

                                if (!IsValid)
                                    dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Stake = null);

                                DisplayStakeSum(m2, IsValid);
                            }
                        }
                        else    //lay=bookmaking
                        {
                            if (DutchOption == DutchOption.FixedProfitForEachSelection_3)
                            {
                                // m4 is scaled so that each stake times its price is equal. For
                                // example, prices 2 and 4 with FixedProfitEach 1 give m3 0.75 and
                                // m4 4, so the stakes are 2 and 1 with a total of 3.
                                double m3 = dpREF.AllUcDutchSelectedRunners.Sum(it => 1d / it.Price);
                                double m4 = FixedProfitEach / (1 - m3);

                                double temp = 0;

                                dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Stake = m4 / it.Price);

                                foreach (var it in dpREF.AllUcDutchSelectedRunners)
                                {
                                    it.Stake = m4 / it.Price;
                                    temp += it.StakeValue;
                                }
                                DisplayStakeSum(temp, true);

                            }
                            if (DutchOption == DutchOption.SetProfitForEachSelection_4)
                            {
                                bool IsValid = true;
                                // m5 is the total stake that meets each runner's own target. For
                                // example, prices 2 and 4 with targets of -1 give m4 -0.25 and m5
                                // 3, so the stakes are (3+1)/2 = 2 and 4/4 = 1.
                                double m4 = dpREF.AllUcDutchSelectedRunners.Sum(it => 1d / it.Price) - 1;

                                if (m4 != 0)                   //InfinityException
                                {
                                    double m5 = dpREF.AllUcDutchSelectedRunners.Sum(it => it.Profit / it.Price) / m4;

                                    stakeSum = 0;

                                    foreach (var it in dpREF.AllUcDutchSelectedRunners)
                                    {
                                        double temp = (m5 - it.Profit) / it.Price;
                                        if (temp < 0)
                                        {
                                            IsValid = false;
                                            break;
                                        }

                                        it.Stake = temp;
                                        stakeSum += temp;
                                    }
                                    if (!IsValid)
                                        dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Stake = null);

                                    DisplayStakeSum(stakeSum, IsValid);

                                }
                                else
                                {
                                    SetStakeSumNA();
                                }
                            }
                        }
                        break;

                    default:
                        Logger.AddToLog("UcDutchHeader.Calc: unkown option.", LoggerMsgType.AppMsg);
                        break;
                }

                // For equal-liability bookmaking, the stakes are set again and P/L is recomputed
                // for every runner, selected or not, as the sum of all stakes minus its own stake
                // times price. With the stakes 2 and 1 above at prices 2 and 4, each gets 3 - 4 =
                // -1.
                if (
                    (DutchType == DutchType.Bookmaking && DutchOption == DutchOption.FixedProfitForEachSelection_3) &&
                    ((dpREF.AllUcDutchSelectedRunners.Count > 0))
                   )
                {
                    double m3 = dpREF.AllUcDutchSelectedRunners.Sum(it => 1d / it.Price);
                    double m4 = FixedProfitEach / (1 - m3);

                    dpREF.AllUcDutchSelectedRunners.ForEach(it => it.Stake = m4 / it.Price);
                    foreach (var it in dpREF.AllUcDutchRunners)
                    {
                        double x = dpREF.AllUcDutchRunners.Sum(it1 => it1.StakeValue);
                        it.Profit = x - (it.StakeValue * it.Price);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Sets the N/A flag before the empty-selection return, so the flag always reflects the
        /// last call. Unselected runners lose the whole stake total on back-book and gain it on
        /// bookmaking, and they show 0 when the result is invalid.
        /// </summary>
        private void DisplayStakeSum(double stakeSum, bool isValid)
        {
            isStakeSumNA = !isValid;
            if (pnlDutchRunners.AllUcDutchSelectedRunners.Count == 0)
                return;

            if (isValid)
                lblStakeSum.Text = "Total: " + stakeSum.ToString2SC();
            else
                SetStakeSumNA();

            if (DutchType == DutchType.Bookmaking) stakeSum = -stakeSum;
            pnlDutchRunners.AllUcDutchRunners.Where(it => !it.Selected).ToList().ForEach(it => { it.Profit = isValid ? -stakeSum : 0; });
        }

        public double FixedProfitEach { get; private set; }

        /// <summary>
        /// In back-book equal-P/L mode the typed amount is copied to each selected runner as its
        /// target. Recalculation happens elsewhere.
        /// </summary>
        private void UcProfitEach_TextChanged(object sender, EventArgs e)
        {
            FixedProfitEach = ucProfitEach.Value;

            if (DutchType == DutchType.BackBook)
            {
                if (DutchOption == DutchOption.FixedProfitForEachSelection_3)
                {
                    pnlDutchRunners.AllUcDutchSelectedRunners.ForEach(it => it.Profit = FixedProfitEach);
                }
            }
        }

        public double TotalStake { get; private set; }

        /// <summary>
        /// Only caches the total for the next Calc and does not recalculate.
        /// </summary>
        private void UcStakeEach_TextChanged(object sender, EventArgs e)
        {
            TotalStake = ucStakeTotal.Value;
        }

        /// <summary>
        /// Releases designer-owned components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout. It has seven columns: modes with their inputs, the central buttons,
        /// then columns for selection, price, stake, available amount and P/L. Column 1 is fixed at
        /// 264 and is narrowed by AdjustControl. The stake and profit reset buttons start hidden
        /// until their mode is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            Panel pnlStake = new Panel();
            lblStakeSum = new Label();
            btnResetStake = new Button();
            lblStake = new Label();
            lblPrice = new Label();
            lblAvailable = new Label();
            lblProfitLoss = new Label();
            rbStakeTotalAmount = new RadioButton();
            rbProfitEachRunner = new RadioButton();
            rbProfitFixed = new RadioButton();
            rbStakeEachRunner = new RadioButton();
            tlpMain = new TableLayoutPanel();
            pnlCenter = new Panel();
            btnDutchAll = new Button();
            btnBet = new Button();
            pnlAvailable = new Panel();
            pnlPrice = new Panel();
            btnResetPrice = new Button();
            panel1 = new Panel();
            tlpModes = new TableLayoutPanel();
            pnlProfit = new Panel();
            btnResetProfit = new Button();
            pnlSelected = new Panel();
            pnlCheckBox = new Panel();
            chkSelected = new CheckBox();
            btnResetSelected = new Button();
            ucStakeTotal = new UcStake();
            ucProfitEach = new UcStake();
            pnlStake.SuspendLayout();
            tlpMain.SuspendLayout();
            pnlCenter.SuspendLayout();
            pnlAvailable.SuspendLayout();
            pnlPrice.SuspendLayout();
            panel1.SuspendLayout();
            tlpModes.SuspendLayout();
            pnlProfit.SuspendLayout();
            pnlSelected.SuspendLayout();
            pnlCheckBox.SuspendLayout();
            SuspendLayout();
            // 
            // pnlStake
            // 
            pnlStake.Controls.Add(lblStakeSum);
            pnlStake.Controls.Add(btnResetStake);
            pnlStake.Controls.Add(lblStake);
            pnlStake.Dock = DockStyle.Fill;
            pnlStake.Location = new System.Drawing.Point(877, 0);
            pnlStake.Margin = new Padding(0);
            pnlStake.Name = "pnlStake";
            pnlStake.Size = new System.Drawing.Size(87, 170);
            pnlStake.TabIndex = 9;
            // 
            // lblStakeSum
            // 
            lblStakeSum.Dock = DockStyle.Bottom;
            lblStakeSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblStakeSum.Location = new System.Drawing.Point(0, 110);
            lblStakeSum.Margin = new Padding(0);
            lblStakeSum.Name = "lblStakeSum";
            lblStakeSum.Size = new System.Drawing.Size(87, 24);
            lblStakeSum.TabIndex = 9;
            lblStakeSum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnResetStake
            // 
            btnResetStake.Anchor = AnchorStyles.Bottom;
            btnResetStake.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnResetStake.Location = new System.Drawing.Point(13, 83);
            btnResetStake.Margin = new Padding(0);
            btnResetStake.Name = "btnResetStake";
            btnResetStake.Size = new System.Drawing.Size(60, 21);
            btnResetStake.TabIndex = 0;
            btnResetStake.Text = "RESET";
            btnResetStake.UseVisualStyleBackColor = true;
            btnResetStake.Visible = false;
            btnResetStake.Click += BtnResetStake_Click;
            // 
            // lblStake
            // 
            lblStake.Dock = DockStyle.Bottom;
            lblStake.Location = new System.Drawing.Point(0, 134);
            lblStake.Margin = new Padding(0);
            lblStake.Name = "lblStake";
            lblStake.Size = new System.Drawing.Size(87, 36);
            lblStake.TabIndex = 8;
            lblStake.Text = "Stake";
            lblStake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrice
            // 
            lblPrice.Anchor = AnchorStyles.Bottom;
            lblPrice.AutoSize = true;
            lblPrice.Location = new System.Drawing.Point(24, 145);
            lblPrice.Margin = new Padding(0);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new System.Drawing.Size(39, 16);
            lblPrice.TabIndex = 1;
            lblPrice.Text = "Price";
            // 
            // lblAvailable
            // 
            lblAvailable.Dock = DockStyle.Bottom;
            lblAvailable.Location = new System.Drawing.Point(0, 134);
            lblAvailable.Margin = new Padding(0);
            lblAvailable.Name = "lblAvailable";
            lblAvailable.Size = new System.Drawing.Size(87, 36);
            lblAvailable.TabIndex = 6;
            lblAvailable.Text = "Available";
            lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProfitLoss
            // 
            lblProfitLoss.Dock = DockStyle.Bottom;
            lblProfitLoss.Location = new System.Drawing.Point(0, 134);
            lblProfitLoss.Margin = new Padding(0);
            lblProfitLoss.Name = "lblProfitLoss";
            lblProfitLoss.Size = new System.Drawing.Size(91, 36);
            lblProfitLoss.TabIndex = 8;
            lblProfitLoss.Text = "P/L";
            lblProfitLoss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbStakeTotalAmount
            // 
            rbStakeTotalAmount.AutoSize = true;
            rbStakeTotalAmount.Checked = true;
            rbStakeTotalAmount.Location = new System.Drawing.Point(0, 0);
            rbStakeTotalAmount.Margin = new Padding(0);
            rbStakeTotalAmount.Name = "rbStakeTotalAmount";
            rbStakeTotalAmount.Size = new System.Drawing.Size(140, 20);
            rbStakeTotalAmount.TabIndex = 2;
            rbStakeTotalAmount.TabStop = true;
            rbStakeTotalAmount.Text = "Total stake amount";
            rbStakeTotalAmount.UseVisualStyleBackColor = true;
            rbStakeTotalAmount.CheckedChanged += RbOption_CheckedChanged;
            // 
            // rbProfitEachRunner
            // 
            rbProfitEachRunner.AutoSize = true;
            rbProfitEachRunner.Location = new System.Drawing.Point(0, 99);
            rbProfitEachRunner.Margin = new Padding(0);
            rbProfitEachRunner.Name = "rbProfitEachRunner";
            rbProfitEachRunner.Size = new System.Drawing.Size(129, 20);
            rbProfitEachRunner.TabIndex = 3;
            rbProfitEachRunner.Text = "Set Individual P/L";
            rbProfitEachRunner.UseVisualStyleBackColor = true;
            rbProfitEachRunner.CheckedChanged += RbOption_CheckedChanged;
            // 
            // rbProfitFixed
            // 
            rbProfitFixed.AutoSize = true;
            rbProfitFixed.Location = new System.Drawing.Point(0, 72);
            rbProfitFixed.Margin = new Padding(0);
            rbProfitFixed.Name = "rbProfitFixed";
            rbProfitFixed.Size = new System.Drawing.Size(107, 20);
            rbProfitFixed.TabIndex = 4;
            rbProfitFixed.Text = "Set Equal P/L";
            rbProfitFixed.UseVisualStyleBackColor = true;
            rbProfitFixed.CheckedChanged += RbOption_CheckedChanged;
            // 
            // rbStakeEachRunner
            // 
            rbStakeEachRunner.AutoSize = true;
            rbStakeEachRunner.Location = new System.Drawing.Point(0, 27);
            rbStakeEachRunner.Margin = new Padding(0);
            rbStakeEachRunner.Name = "rbStakeEachRunner";
            rbStakeEachRunner.Size = new System.Drawing.Size(151, 20);
            rbStakeEachRunner.TabIndex = 2;
            rbStakeEachRunner.Text = "Set Individual Stakes";
            rbStakeEachRunner.UseVisualStyleBackColor = true;
            rbStakeEachRunner.CheckedChanged += RbOption_CheckedChanged;
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 7;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 264F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.Controls.Add(pnlCenter, 1, 0);
            tlpMain.Controls.Add(pnlAvailable, 5, 0);
            tlpMain.Controls.Add(pnlPrice, 3, 0);
            tlpMain.Controls.Add(panel1, 0, 0);
            tlpMain.Controls.Add(pnlStake, 4, 0);
            tlpMain.Controls.Add(pnlProfit, 6, 0);
            tlpMain.Controls.Add(pnlSelected, 2, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(3, 0);
            tlpMain.Margin = new Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 1;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 170F));
            tlpMain.Size = new System.Drawing.Size(1142, 170);
            tlpMain.TabIndex = 4;
            // 
            // pnlCenter
            // 
            pnlCenter.Controls.Add(btnDutchAll);
            pnlCenter.Controls.Add(btnBet);
            pnlCenter.Dock = DockStyle.Fill;
            pnlCenter.Location = new System.Drawing.Point(439, 0);
            pnlCenter.Margin = new Padding(0);
            pnlCenter.Name = "pnlCenter";
            pnlCenter.Size = new System.Drawing.Size(264, 170);
            pnlCenter.TabIndex = 0;
            // 
            // btnDutchAll
            // 
            btnDutchAll.BackColor = System.Drawing.SystemColors.Control;
            btnDutchAll.Enabled = false;
            btnDutchAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnDutchAll.Location = new System.Drawing.Point(85, 7);
            btnDutchAll.Name = "btnDutchAll";
            btnDutchAll.Size = new System.Drawing.Size(110, 34);
            btnDutchAll.TabIndex = 1;
            btnDutchAll.Text = "DUTCH ALL";
            btnDutchAll.UseVisualStyleBackColor = false;
            btnDutchAll.Click += BtnDutchAll_Click;
            // 
            // btnBet
            // 
            btnBet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnBet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnBet.Location = new System.Drawing.Point(72, 91);
            btnBet.Name = "btnBet";
            btnBet.Size = new System.Drawing.Size(134, 48);
            btnBet.TabIndex = 0;
            btnBet.Text = "BET";
            btnBet.UseVisualStyleBackColor = true;
            btnBet.Click += BtnBet_Click;
            // 
            // pnlAvailable
            // 
            pnlAvailable.Controls.Add(lblAvailable);
            pnlAvailable.Dock = DockStyle.Fill;
            pnlAvailable.Location = new System.Drawing.Point(964, 0);
            pnlAvailable.Margin = new Padding(0);
            pnlAvailable.Name = "pnlAvailable";
            pnlAvailable.Size = new System.Drawing.Size(87, 170);
            pnlAvailable.TabIndex = 2;
            // 
            // pnlPrice
            // 
            pnlPrice.Controls.Add(lblPrice);
            pnlPrice.Controls.Add(btnResetPrice);
            pnlPrice.Dock = DockStyle.Fill;
            pnlPrice.Location = new System.Drawing.Point(790, 0);
            pnlPrice.Margin = new Padding(0);
            pnlPrice.Name = "pnlPrice";
            pnlPrice.Size = new System.Drawing.Size(87, 170);
            pnlPrice.TabIndex = 3;
            // 
            // btnResetPrice
            // 
            btnResetPrice.Anchor = AnchorStyles.Bottom;
            btnResetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnResetPrice.Location = new System.Drawing.Point(13, 83);
            btnResetPrice.Margin = new Padding(0);
            btnResetPrice.Name = "btnResetPrice";
            btnResetPrice.Size = new System.Drawing.Size(60, 21);
            btnResetPrice.TabIndex = 0;
            btnResetPrice.Text = "RESET";
            btnResetPrice.UseVisualStyleBackColor = true;
            btnResetPrice.Click += BtnResetPrice_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(ucStakeTotal);
            panel1.Controls.Add(ucProfitEach);
            panel1.Controls.Add(tlpModes);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(439, 170);
            panel1.TabIndex = 8;
            // 
            // tlpModes
            // 
            tlpModes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            tlpModes.ColumnCount = 1;
            tlpModes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpModes.Controls.Add(rbStakeTotalAmount, 0, 0);
            tlpModes.Controls.Add(rbStakeEachRunner, 0, 1);
            tlpModes.Controls.Add(rbProfitFixed, 0, 3);
            tlpModes.Controls.Add(rbProfitEachRunner, 0, 4);
            tlpModes.Location = new System.Drawing.Point(30, 19);
            tlpModes.Margin = new Padding(0);
            tlpModes.Name = "tlpModes";
            tlpModes.RowCount = 5;
            tlpModes.RowStyles.Add(new RowStyle(SizeType.Percent, 21.45923F));
            tlpModes.RowStyles.Add(new RowStyle(SizeType.Percent, 21.45923F));
            tlpModes.RowStyles.Add(new RowStyle(SizeType.Percent, 14.16309F));
            tlpModes.RowStyles.Add(new RowStyle(SizeType.Percent, 21.45923F));
            tlpModes.RowStyles.Add(new RowStyle(SizeType.Percent, 21.45923F));
            tlpModes.Size = new System.Drawing.Size(181, 129);
            tlpModes.TabIndex = 7;
            // 
            // pnlProfit
            // 
            pnlProfit.Controls.Add(lblProfitLoss);
            pnlProfit.Controls.Add(btnResetProfit);
            pnlProfit.Dock = DockStyle.Fill;
            pnlProfit.Location = new System.Drawing.Point(1051, 0);
            pnlProfit.Margin = new Padding(0);
            pnlProfit.Name = "pnlProfit";
            pnlProfit.Size = new System.Drawing.Size(91, 170);
            pnlProfit.TabIndex = 10;
            // 
            // btnResetProfit
            // 
            btnResetProfit.Anchor = AnchorStyles.Bottom;
            btnResetProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnResetProfit.Location = new System.Drawing.Point(15, 83);
            btnResetProfit.Margin = new Padding(0);
            btnResetProfit.Name = "btnResetProfit";
            btnResetProfit.Size = new System.Drawing.Size(60, 21);
            btnResetProfit.TabIndex = 0;
            btnResetProfit.Text = "RESET";
            btnResetProfit.UseVisualStyleBackColor = true;
            btnResetProfit.Visible = false;
            btnResetProfit.Click += BtnResetProfit_Click;
            // 
            // pnlSelected
            // 
            pnlSelected.Controls.Add(pnlCheckBox);
            pnlSelected.Controls.Add(btnResetSelected);
            pnlSelected.Dock = DockStyle.Fill;
            pnlSelected.Location = new System.Drawing.Point(703, 0);
            pnlSelected.Margin = new Padding(0);
            pnlSelected.Name = "pnlSelected";
            pnlSelected.Size = new System.Drawing.Size(87, 170);
            pnlSelected.TabIndex = 11;
            // 
            // pnlCheckBox
            // 
            pnlCheckBox.Controls.Add(chkSelected);
            pnlCheckBox.Dock = DockStyle.Bottom;
            pnlCheckBox.Location = new System.Drawing.Point(0, 137);
            pnlCheckBox.Margin = new Padding(0);
            pnlCheckBox.Name = "pnlCheckBox";
            pnlCheckBox.Size = new System.Drawing.Size(87, 33);
            pnlCheckBox.TabIndex = 5;
            // 
            // chkSelected
            // 
            chkSelected.Anchor = AnchorStyles.Bottom;
            chkSelected.AutoSize = true;
            chkSelected.Location = new System.Drawing.Point(36, 10);
            chkSelected.Name = "chkSelected";
            chkSelected.Size = new System.Drawing.Size(15, 14);
            chkSelected.TabIndex = 4;
            chkSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkSelected.UseVisualStyleBackColor = true;
            chkSelected.CheckedChanged += ChkSelected_CheckedChanged;
            // 
            // btnResetSelected
            // 
            btnResetSelected.Anchor = AnchorStyles.Bottom;
            btnResetSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnResetSelected.Location = new System.Drawing.Point(13, 83);
            btnResetSelected.Margin = new Padding(0);
            btnResetSelected.Name = "btnResetSelected";
            btnResetSelected.Size = new System.Drawing.Size(60, 21);
            btnResetSelected.TabIndex = 0;
            btnResetSelected.Text = "RESET";
            btnResetSelected.UseVisualStyleBackColor = true;
            btnResetSelected.Click += BtnResetSelected_Click;
            // 
            // ucStakeTotal
            // 
            ucStakeTotal.IzvorStakeVrednosti = StakeValueSource.Regular;
            ucStakeTotal.Location = new System.Drawing.Point(175, 19);
            ucStakeTotal.Name = "ucStakeTotal";
            ucStakeTotal.Size = new System.Drawing.Size(68, 22);
            ucStakeTotal.TabIndex = 5;
            ucStakeTotal.Text = "1";
            ucStakeTotal.Value = 1D;
            ucStakeTotal.ZeroNotAcceptable = false;
            ucStakeTotal.TextChanged += UcStakeEach_TextChanged;
            // 
            // ucProfitEach
            // 
            ucProfitEach.IzvorStakeVrednosti = StakeValueSource.Regular;
            ucProfitEach.Location = new System.Drawing.Point(175, 91);
            ucProfitEach.Name = "ucProfitEach";
            ucProfitEach.Size = new System.Drawing.Size(68, 22);
            ucProfitEach.TabIndex = 6;
            ucProfitEach.Text = "1";
            ucProfitEach.Value = 1D;
            ucProfitEach.ZeroNotAcceptable = false;
            ucProfitEach.TextChanged += UcProfitEach_TextChanged;
            // 
            // UcDutchHeader
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "UcDutchHeader";
            Padding = new Padding(3, 0, 3, 0);
            Size = new System.Drawing.Size(1148, 170);
            Load += UcDutchHeader_Load;
            pnlStake.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            pnlCenter.ResumeLayout(false);
            pnlAvailable.ResumeLayout(false);
            pnlPrice.ResumeLayout(false);
            pnlPrice.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tlpModes.ResumeLayout(false);
            tlpModes.PerformLayout();
            pnlProfit.ResumeLayout(false);
            pnlSelected.ResumeLayout(false);
            pnlCheckBox.ResumeLayout(false);
            pnlCheckBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Assigned in the Load handler. It is null until then.
        /// </summary>
        private UcDutchPanel pnlDutchRunners;
        private DutchType dutchType;
        private DutchOption dutchOption;
        /// <summary>
        /// True after a calculation with no valid stake total. BtnBet_Click refuses to bet while it
        /// is set.
        /// </summary>
        private bool isStakeSumNA;

        private System.ComponentModel.IContainer components = null;


        private RadioButton rbStakeTotalAmount;
        private RadioButton rbProfitEachRunner;
        private RadioButton rbProfitFixed;
        private RadioButton rbStakeEachRunner;
        private TableLayoutPanel tlpMain;
        private UcStake ucProfitEach;
        private UcStake ucStakeTotal;
        private Panel pnlAvailable;
        private Panel pnlPrice;
        private Button btnResetPrice;
        private Panel panel1;
        private Panel pnlCenter;
        private Button btnBet;
        private Label lblStakeSum;
        private Button btnResetProfit;
        private Button btnResetStake;
        private Button btnDutchAll;
        private Panel pnlProfit;
        private Panel pnlSelected;
        private Panel pnlCheckBox;
        private CheckBox chkSelected;
        private Button btnResetSelected;
        private TableLayoutPanel tlpModes;
        private Label lblPrice;
        private Label lblAvailable;
        private Label lblStake;
        private Label lblProfitLoss;
    }
}
