/*
 * Shows one matched bet as a small WinForms panel with its odds, stake, profit and runner name,
 * and a background colour set by back or lay side. The constructor picks a layout from the display
 * size, sizes the panel, then copies the bet's fields in through the property setters. Those
 * setters update the labels and recompute profit, so profit is redrawn on every change. NoviPodaci
 * later pushes fresh values, but only for the same bet.
 */
namespace NortaTor.Controls
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using NortaTor.Classes;
    using NortaTor.Classes.TO;
    #endregion

    /// <summary>
    /// Control koji prikazuje info o pojedinačnoj Matched Bet poziciji
    /// </summary>
    public class UcMatchedBet : UserControl, IMatchedCtrl, IAdjustableCtrlSize
    {
        /// <summary>
        /// Backing field for Side; the setter also recolours the control.
        /// </summary>
        private Side side;

        /// <summary>
        /// Backing fields for Stake and Odds; their setters keep the labels and profit in step.
        /// </summary>
        private double stake;

        private double odds;

        #region Designer
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lblProfit = new System.Windows.Forms.Label();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.lblStake = new System.Windows.Forms.Label();
            this.lblOdds = new System.Windows.Forms.Label();
            this.lblRunner = new System.Windows.Forms.Label();
            this.tlp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProfit
            // 
            this.lblProfit.AutoSize = true;
            this.lblProfit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProfit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfit.Location = new System.Drawing.Point(176, 0);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(69, 15);
            this.lblProfit.TabIndex = 2;
            this.lblProfit.Text = "Profit";
            this.lblProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlp
            // 
            this.tlp.ColumnCount = 3;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlp.Controls.Add(this.lblProfit, 2, 0);
            this.tlp.Controls.Add(this.lblStake, 1, 0);
            this.tlp.Controls.Add(this.lblOdds, 0, 0);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlp.Location = new System.Drawing.Point(0, 15);
            this.tlp.Margin = new System.Windows.Forms.Padding(0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 1;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp.Size = new System.Drawing.Size(248, 15);
            this.tlp.TabIndex = 3;
            // 
            // lblStake
            // 
            this.lblStake.AutoSize = true;
            this.lblStake.BackColor = System.Drawing.Color.Transparent;
            this.lblStake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStake.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStake.Location = new System.Drawing.Point(77, 0);
            this.lblStake.Name = "lblStake";
            this.lblStake.Size = new System.Drawing.Size(93, 15);
            this.lblStake.TabIndex = 1;
            this.lblStake.Text = "Stake";
            this.lblStake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOdds
            // 
            this.lblOdds.AutoSize = true;
            this.lblOdds.BackColor = System.Drawing.Color.Transparent;
            this.lblOdds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOdds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOdds.Location = new System.Drawing.Point(3, 0);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(68, 15);
            this.lblOdds.TabIndex = 0;
            this.lblOdds.Text = "Odds";
            this.lblOdds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRunner
            // 
            this.lblRunner.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRunner.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblRunner.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunner.ForeColor = System.Drawing.Color.White;
            this.lblRunner.Location = new System.Drawing.Point(38, -2);
            this.lblRunner.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblRunner.Name = "lblRunner";
            this.lblRunner.Size = new System.Drawing.Size(172, 15);
            this.lblRunner.TabIndex = 4;
            this.lblRunner.Text = "Runner";
            this.lblRunner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UcMatchedBet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblRunner);
            this.Controls.Add(this.tlp);
            this.Name = "UcMatchedBet";
            this.Size = new System.Drawing.Size(248, 30);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private TableLayoutPanel tlp;
        private Label lblStake;
        private Label lblOdds;
        private Label lblProfit;
        private Label lblRunner;
        #region Konstruktor

        /// <summary>
        /// ControlDisplaySize is set before AdjustControl because that method branches on it.
        /// Ladder hides profit and runner and drops the last column, leaving odds and stake.
        /// Compact hides only the runner. Side is assigned before Stake and Odds because each of
        /// their setters recomputes profit, and that uses Side.
        /// </summary>
        public UcMatchedBet(MatchedBet mb, ControlDisplaySize ctrlDisplaySize)
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            ControlDisplaySize = ctrlDisplaySize;
            if (ctrlDisplaySize == ControlDisplaySize.Ladder)
            {
                tlp.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                lblProfit.Visible = false;
                lblRunner.Visible = false;
                tlp.ColumnCount--;
            }
            else if (ctrlDisplaySize == ControlDisplaySize.Compact)
            {
                lblRunner.Visible = false;
            }
            AdjustControl(Utils.SmallCtrls);
            
            BetId = mb.BetId;
            MarketId = mb.MarketId;
            lblRunner.Text = mb.RunnerName;
            Side = mb.Side;
            Stake = mb.Size;
            Odds = mb.Price;
            RunId = mb.RunId.Copy();
        }

        #endregion
        #region IMatchedCtrl interface

        /// <summary>
        /// Only Full keeps the runner label above the table. Ladder and Compact move the table to
        /// the top and size it to the whole control. Height is set first, since tlp.Size copies
        /// this.Size.
        /// </summary>
        public void AdjustControl(bool smalls)
        {
            lblStake.Font = lblProfit.Font = lblOdds.Font = Fonts.FntArialM;
            lblRunner.Font = Fonts.Bolded(Fonts.FntSansSerifS);
            if (ControlDisplaySize == ControlDisplaySize.Full)
            {
                lblRunner.Height = smalls ? 12 : 15;
                tlp.Height = smalls ? 11 : 15;
                this.Height = smalls ? 23 : 30;
            }
            if (ControlDisplaySize == ControlDisplaySize.Ladder)
            {
                this.Height = smalls ? 14 : 16;
                tlp.Top = 0;
                tlp.Size = Size;
            }
            if (ControlDisplaySize == ControlDisplaySize.Compact)
            {
                this.Height = smalls ? 14 : 18;
                tlp.Top = 0;
                tlp.Size = Size;
            }
        }
        /// <summary>
        /// Updates for a different bet, market, side or runner are ignored. Stake and Odds are only
        /// reassigned when one of them changed, so labels and profit are not rebuilt needlessly.
        /// </summary>
        public void NoviPodaci(MatchedBet mb)
        {
            if (BetId != mb.BetId || MarketId != mb.MarketId || side != mb.Side || !RunId.Equals(mb.RunId))
                return;
            lblRunner.Text = mb.RunnerName;
            if (this.stake != mb.Size || this.odds != mb.Price)
            {
                Stake = mb.Size;
                Odds = mb.Price;
            }
        }
        /// <summary>
        /// Builds a new one-item list from the control's current values on each read, so changes to
        /// the list do not reach the control.
        /// </summary>
        public IEnumerable<MatchedBet> MatchedBets
        {
            get
            {
                List<MatchedBet> mBets = new List<MatchedBet>();
                mBets.Add(new MatchedBet(BetId, MarketId, RunId, lblRunner.Text, Side, Stake, Odds, null));
                return mBets;
            }
        }
        public ControlDisplaySize ControlDisplaySize { get; private set; }
        #endregion

        #region Additional properties
        public string BetId { get; set; }
        public string MarketId { get; set; }
        public RunnerId RunId { get; set; }
        public long SelectionId { get { return RunId.SelectionId; } }
        public Side Side
        {
            get
            {
                return side;
            }

            set
            {
                side = value;
                this.BackColor = value == Side.BACK ? BetColor.Back : BetColor.Lay;
            }
        }

        /// <summary>
        /// Passes the current stake, odds and side to the shared helper, which writes and colours
        /// lblProfit.
        /// </summary>
        private void Profit()
        {
            Utils.ProfitFormattedColored(stake, odds, Side, lblProfit, StakeLiability.Stake);
        }

        public double Stake
        {
            get
            {
                return stake;
            }

            set
            {
                stake = value;
                lblStake.Text = Lova.ToStringMojaLova(value);
                Profit();
            }
        }

        public double Odds
        {
            get
            {
                return odds;
            }

            set
            {
                // Out-of-range odds are logged, not thrown, then clamped. For example, 1.005 is
                // logged and stored as 1.01, and 1500 becomes 1000.
                if ( value < 1.01 || value > 1000d)
                {
                    Logger.AddToLog(new ArgumentOutOfRangeException("value", string.Format("Price (odds) must be [{0} ... {1}]. Current value: ", 1.01, 1000d) + value), LoggerMsgType.AppMsg);
                    if (value < 1.01)
                        value = 1.01;
                    if (value > 1000d)
                        value = 1000d;
                }
                odds = value;
                // "0.##" drops trailing zeros, so 2.50 shows as "2.5".
                lblOdds.Text = value.ToString("0.##");
                Profit();
            }
        }
        public override int GetHashCode()
        {
            return ((int)(Stake * 863 + Odds * 577 + RunId.GetHashCode()) * 64 + MarketId.GetHashCode() + (int)Side);
        }
        #endregion
    }
}
