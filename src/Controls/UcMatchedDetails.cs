/*
 * Shows several matched bets on one runner as a single panel. A header row gives total stake,
 * size-weighted average odds and profit, and a detail table below lists each bet. The constructor
 * takes market, runner and side from the first bet and computes the totals once. AdjustControl
 * then rebuilds the detail rows and resizes the control. The stored bet sequence is enumerated
 * again by each First, Count and sort, and later NoviPodaci calls change nothing.
 */
namespace NortaTor.Controls
{
    #region

    using NortaTor.Classes;
    using NortaTor.Classes.TO;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    #endregion

    public class UcMatchedDetails : UserControl, IMatchedCtrl, IAdjustableCtrlSize
    {
        /// <summary>
        /// Sequence kept by reference; the header, the detail rows, Equals and GetHashCode all read
        /// it.
        /// </summary>
        private IEnumerable<MatchedBet> mBets;

        private double stake;

        private double odds;

        private Side side;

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
            this.lblRunnerName = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblProfit = new System.Windows.Forms.Label();
            this.lblStake = new System.Windows.Forms.Label();
            this.lblOdds = new System.Windows.Forms.Label();
            this.tlpDetalji = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRunnerName
            // 
            this.lblRunnerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRunnerName.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblRunnerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunnerName.ForeColor = System.Drawing.Color.White;
            this.lblRunnerName.Location = new System.Drawing.Point(38, 0);
            this.lblRunnerName.Margin = new System.Windows.Forms.Padding(0);
            this.lblRunnerName.Name = "lblRunnerName";
            this.lblRunnerName.Size = new System.Drawing.Size(172, 14);
            this.lblRunnerName.TabIndex = 5;
            this.lblRunnerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpMain
            // 
            this.tlpMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.Controls.Add(this.lblProfit, 2, 0);
            this.tlpMain.Controls.Add(this.lblStake, 1, 0);
            this.tlpMain.Controls.Add(this.lblOdds, 0, 0);
            this.tlpMain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpMain.Location = new System.Drawing.Point(0, 15);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(1);
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(248, 15);
            this.tlpMain.TabIndex = 6;
            // 
            // lblProfit
            // 
            this.lblProfit.AutoSize = true;
            this.lblProfit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProfit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfit.Location = new System.Drawing.Point(175, 1);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(69, 13);
            this.lblProfit.TabIndex = 2;
            this.lblProfit.Text = "Profit";
            this.lblProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStake
            // 
            this.lblStake.AutoSize = true;
            this.lblStake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStake.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStake.Location = new System.Drawing.Point(77, 1);
            this.lblStake.Name = "lblStake";
            this.lblStake.Size = new System.Drawing.Size(92, 13);
            this.lblStake.TabIndex = 1;
            this.lblStake.Text = "Stake";
            this.lblStake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOdds
            // 
            this.lblOdds.AutoSize = true;
            this.lblOdds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOdds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOdds.Location = new System.Drawing.Point(4, 1);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(67, 13);
            this.lblOdds.TabIndex = 0;
            this.lblOdds.Text = "Odds";
            this.lblOdds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpDetalji
            // 
            this.tlpDetalji.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpDetalji.BackColor = System.Drawing.Color.White;
            this.tlpDetalji.ColumnCount = 3;
            this.tlpDetalji.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpDetalji.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpDetalji.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpDetalji.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpDetalji.Location = new System.Drawing.Point(0, 29);
            this.tlpDetalji.Margin = new System.Windows.Forms.Padding(1);
            this.tlpDetalji.Name = "tlpDetalji";
            this.tlpDetalji.RowCount = 1;
            this.tlpDetalji.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalji.Size = new System.Drawing.Size(248, 14);
            this.tlpDetalji.TabIndex = 7;
            // 
            // UcMatchedDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tlpDetalji);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.lblRunnerName);
            this.Name = "UcMatchedDetails";
            this.Size = new System.Drawing.Size(248, 42);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private Label lblRunnerName;
        private TableLayoutPanel tlpMain;
        private Label lblProfit;
        private Label lblStake;
        private Label lblOdds;
        private TableLayoutPanel tlpDetalji;

        #region Konstruktor

        public UcMatchedDetails(IEnumerable<MatchedBet> mBets)
        {
            InitializeComponent();
            this.SuspendLayout();
            this.Dock = DockStyle.Top;
            this.mBets = mBets;
            // First throws on an empty sequence, so at least one bet is required.
            var mb = mBets.First();
            BetId = mb.BetId;
            lblRunnerName.Text = mb.RunnerName;
            RunId = mb.RunId;
            MarketId = mb.MarketId;
            Side = mb.Side;

            IzracunajStakeOdds();
            AdjustControl(Utils.SmallCtrls);
            this.ResumeLayout();
        }

        #endregion

        #region Custom members

        public void AdjustControl(bool lowRes)
        {
            lblOdds.Font = lblStake.Font = lblProfit.Font = tlpDetalji.Font = Fonts.FntArialS;
            PrikaziDetalje();
        }

        /// <summary>
        /// Height is two 14-px header rows plus one row per bet. For example, 3 bets at normal size
        /// give 28 + 3 × 16 = 76, with 48 for the detail table. Row height comes from
        /// Utils.SmallCtrls.
        /// </summary>
        private void PrikaziDetalje()
        {
            int rowHeight = Utils.SmallCtrls ? 14 : 16;
            this.Height = 14 * 2 + mBets.Count() * rowHeight;
            tlpDetalji.Height = this.Height - 28;
            // Leaves 38 px on each side, matching the label's left offset of 38.
            lblRunnerName.Width = this.Width - (38 * 2);
            tlpMain.Width = tlpDetalji.Width =  this.Width;
            // The controls are copied to a list first, because disposing a child removes it from
            // the collection being looped over.
            foreach (var old in tlpDetalji.Controls.Cast<Control>().ToList())
                old.Dispose();
            // Goes back to the single designer row style, so rows from an earlier rebuild do not
            // pile up.
            while (tlpDetalji.RowStyles.Count > 1)
                tlpDetalji.RowStyles.RemoveAt(tlpDetalji.RowStyles.Count - 1);
            tlpDetalji.RowCount = 1;
            int row = 0;
            foreach (var bet in (UserSettings.AllBetsSort == AllBetsSort.Price) 
                ? mBets.OrderByDescending(it => it.Price)
                : mBets.OrderByDescending(it => it.Size) )
            {
                // The first row reuses the designer's 100% row. Each later row is added with an
                // absolute height.
                if (row > 0)
                {
                    tlpDetalji.RowCount++;
                    tlpDetalji.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
                }

                var lbl1 = new Label()
                {
                    Text = Kvota.ToString(bet.Price),
                    TextAlign = ContentAlignment.TopCenter,
                    Dock = DockStyle.Fill
                };
                tlpDetalji.Controls.Add(lbl1, 0, row);

                var lbl2 = new Label()
                {
                    Text = bet.Size.ToString2OC(),
                    TextAlign = ContentAlignment.TopCenter,
                    Dock = DockStyle.Fill
                };
                tlpDetalji.Controls.Add(lbl2, 1, row);

                var lbl3 = new Label()
                {
                    Text = Utils.ProfitFormatted(bet.Size, bet.Price, bet.Side, StakeLiability.Stake),
                    ForeColor = BetColor.ProfitLossColor(bet.Side),
                    TextAlign = ContentAlignment.TopCenter,
                    Dock = DockStyle.Fill
                };
                tlpDetalji.Controls.Add(lbl3, 2, row);
                row++;
            }

        }

        /// <summary>
        /// Odds are the size-weighted average price. For bets of 10 @ 2 and 20 @ 3, that is (20 +
        /// 60) / 30 = 2.66667. If every size is zero, 0/0 gives NaN. Profit runs last because it
        /// reads both totals.
        /// </summary>
        private void IzracunajStakeOdds()
        {
            double soSume = 0;
            double unitSume = 0;
            foreach (var mb in mBets)
            {
                 soSume += mb.Size * mb.Price;
                unitSume += mb.Size;
            }
            Stake = unitSume;
            Odds = Math.Round(soSume / unitSume, 5);
            Profit();
        }

        #endregion
        #region IMatchedCtrl interface

        public IEnumerable<MatchedBet> MatchedBets { get { return mBets; } }

        /// <summary>
        /// Intentionally empty: this control's values are fixed when it is built.
        /// </summary>
        public void NoviPodaci(MatchedBet mb)
        {
        }

        public string MarketId { get; private set; }
        public RunnerId RunId { get; set; }

        public double Stake
        {
            get
            {
                return stake;
            }

            private set
            {
                stake = value;
                lblStake.Text = value.ToString2OC();
            }
        }

        public double Odds
        {
            get
            {
                return odds;
            }

            private set
            {
                odds = value;
                lblOdds.Text = value. ToString2O ();
            }
        }
        public Side Side
        {
            get
            {
                return side;
            }

            private set
            {
                side = value;
                this.BackColor = value.IsBack()? BetColor.Back : BetColor.Lay;
            }
        }

        private void Profit()
        {
            Utils.ProfitFormattedColored(Stake, Odds, Side, lblProfit, StakeLiability.Stake);
        }
        #endregion

        public string BetId { get; set; }

        public override int GetHashCode()
        {
            // Because + and - bind tighter than >>, the whole expression after >> is the shift
            // count, and C# uses only its low five bits.
            return MarketId.GetHashCode() >> 2 + 17 * (int)(Stake + Odds) - mBets.First().BetId.GetHashCode() + mBets.Count();
        }

        /// <summary>
        /// Two panels are equal when they hold the same number of bets and the first bet in stored
        /// order has the same BetId.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as UcMatchedDetails;
            if (other == null)
                return false;
            if (mBets.Count() != other.mBets.Count())
                return false;
            return mBets.First().BetId == other.mBets.First().BetId;
        }
    }
}
