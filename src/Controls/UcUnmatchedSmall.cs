/*
 * One row that shows an unmatched bet with its odds, stake, runner name and submit, cancel and
 * keep buttons, laid out per UcOrderSmallType. When the bet is the one in countdown, the row
 * starts a timer that counts the remaining bet delay down on a label. During the countdown it
 * disables its inputs and shows a cancel-as-soon-as-possible checkbox. The countdown ends either
 * on its own through StopCDown, or when CheckCDownMatch finds a bet with equal CORNs after half a
 * timer interval, which restores the row or removes it. A row whose checkbox is still visible
 * after the countdown is disposed 3 seconds later.
 */
using NortaTor.Classes;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Controls
{
	public class UcUnmatchedSmall : UcUnmatchedBase
	{
		UcOrderSmallType ctrlType;
		Timer timCDown;

		DateTime timerCDownStarted;
		bool isFirstTick;

		IContainer components;
		UcPicBoxButton btnCancel;
		UcOdds ucOdds;
		Label lblAt;
		UcStake ucStake;
		Label lblCurrency;
		Panel pnlRunner;
		Label lblRunner;
		Label lblCountDown;
		CheckBox chkCancelASAP;
		Panel pnlRight;
		UcPicBoxButton btnSubmit;
		Label lblKeep;
		Panel filler;

		public UcUnmatchedSmall(UnmatchedBet ubet, UcOrderSmallType ctrlType)
		{
			InitializeComponent();
			SuspendLayout();
			Dock = DockStyle.Top;
			CtrlType = ctrlType;

			BtnSubmit = this.btnSubmit;
			BtnCancel = this.btnCancel;
			LblRunner = this.lblRunner;
			LblKeepTheBet = this.lblKeep;
			UcOdds = ucOdds;
			UcStake = ucStake;
			UBet = ubet;

			lblKeep.Click += LblKeepTheBet_Click;
			btnCancel.Click += BtnCancel_Click;
			btnSubmit.Click += BtnSubmit_Click;

			UcOdds.ActionKeyDown += ActionKeyDown;
			UcStake.ActionKeyDown += ActionKeyDown;
			Resize += UcUnmatched_Resize;

			if (ctrlType == UcOrderSmallType.Grid)
			{
				pnlRunner.Visible = false;
				btnCancel.BackColor = Color.Transparent;
				btnCancel.BackColorDown = Color.LightGray;
			}

			// Only the bet recorded as in countdown gets one, and only for the delay not yet used:
			// with a 5-second delay on a bet placed 1.3 seconds ago, it runs for 3.7 seconds.
			if (UBet.BetId == UBetsInCDown.CDownBetId)
			{
				var mbook = BfDataSupplier.GetCurrentMBook(UBet.MarketId);
				if (mbook != null && mbook.BetDelay != null)
				{
					int betDelay = UBet.BetDelay(mbook.BetDelay);
					TimeSpan alreadyElapsed = CorrectTime.Now - UBet.PlacedDate;
					if (alreadyElapsed.TotalSeconds < betDelay)
					{
						// start la quenta
						StartCDown(TimeSpan.FromSeconds(betDelay).Add(-alreadyElapsed));
					}
				}
			}
			AdjustControl(Utils.SmallCtrls);
			ResumeLayout();
		}

		public override void AdjustControl(bool smallCtrl)
		{
			base.AdjustControl(smallCtrl);
			Height = smallCtrl ? 16 : 19;
			btnSubmit.Image = smallCtrl ? Properties.Resources.green_check_15_12 : Properties.Resources.green_check_19_13;
			btnCancel.Image = smallCtrl ? Properties.Resources.cl12 : Properties.Resources.cl16;
			ucOdds.Width = smallCtrl ? 24 : 35;
			ucStake.Width = smallCtrl ? 24 : 40;
			pnlRight.Width = smallCtrl ? 26: 44;
			btnSubmit.Location = smallCtrl ? new Point(0, 1) : new Point(3, 2);
			lblKeep.Size = smallCtrl ? new Size(9, 12) : new Size(16, 15);
			lblKeep.Left = smallCtrl ? 16 : 27;
			lblCurrency.Width = smallCtrl ? 8 : 12;
			lblAt.Width = smallCtrl ? 10 : 13;
			lblAt.Font = lblCurrency.Font = Fonts.FntArialS;
		}

		public UcOrderSmallType CtrlType
		{
			get => ctrlType;

			private set
			{
				// The setter acts only on a change, so passing the enum's default value leaves
				// pnlRunner as the designer set it, which is visible.
				if (ctrlType != value)
				{
					ctrlType = value;
					pnlRunner.Visible = value == UcOrderSmallType.FloatingGrid;
				}
			}
		}

		public override void StartCDown(TimeSpan interval)
		{
			base.StartCDown(interval);

			lblCountDown.Visible = chkCancelASAP.Visible =  true;
			UcStake.Enabled = UcOdds.Enabled = btnCancel.Enabled = btnSubmit.Enabled = LblKeepTheBet.Enabled = false;

			// FloatingGrid keeps its runner panel and lays the countdown over it in the same
			// color. The other types hide the row's contents and fill it with a plain panel, which
			// CheckCDownMatch removes again.
			if (CtrlType == UcOrderSmallType.FloatingGrid)
			{
				lblCountDown.BackColor = chkCancelASAP.BackColor = pnlRunner.BackColor;
				chkCancelASAP.Location = new Point(pnlRunner.Width, 2);
				lblCountDown.Location = new Point(pnlRunner.Width - chkCancelASAP.Width - 5, 0);
			}
			else
			{
				btnCancel.Visible = pnlRunner.Visible = pnlRight.Visible = lblCurrency.Visible = ucStake.Visible = lblAt.Visible = ucOdds.Visible = false;
				filler = new Panel() { Dock = DockStyle.Fill };
				Controls.Add(filler);
				chkCancelASAP.Text = "x";
				chkCancelASAP.Anchor = AnchorStyles.Left;
				chkCancelASAP.Location = new Point(30, -1);
				lblCountDown.Location = new Point(Width - 40, 0);
			}

			// Milliseconds is the fractional part of the interval, not the total. For 3.7 seconds,
			// ms is 700: the first tick comes after 700 ms and the label starts at 4. For 3.1
			// seconds, ms is 100, which is topped up to a 1100 ms first tick with the label at 3.
			// Either way the label reads 1 at a tick, and the countdown stops, exactly when the
			// full interval is up.
			int ms = interval.Milliseconds;
			timCDown = new Timer()
			{ Enabled = true, Interval = ms > 200 ? ms : 1000 + ms
			};
			timCDown.Tick += TimCDown_Tick;

			timerCDownStarted = CorrectTime.Now;
			isFirstTick = true;

			lblCountDown.Text = (ms > 200 ? interval.Seconds + 1 : interval.Seconds).ToString();
			ttCancelAsap = new ToolTip() { ShowAlways = true };
			ttCancelAsap.SetToolTip(chkCancelASAP, "Cancel the bet ASAP");
		}

		private void TimCDown_Tick(object sender, EventArgs e)
		{
			try
			{
				// The count lives only in the label text. Text that is not a number counts as -1,
				// which disposes the row.
				if (!int.TryParse(lblCountDown.Text, out int countDown))
				{
					countDown = -1;
				}

				if (countDown == 1)
				{
					StopCDown();
				}
				else if (countDown < 0)
				{
					Dispose();
				}

				// Only the first tick uses the fractional interval; every later tick is one second
				// apart.
				if (isFirstTick)
				{
					isFirstTick = false;
					timCDown.Interval = 1000;
				}

				lblCountDown.Text = (countDown - 1).ToString();
			}
			catch (Exception ex)
			{
				StopCDown();
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		protected override void StopCDown()
		{
			// Once the timer is stopped, repeated calls return at once, so the base call and the
			// hiding below run only once.
			if (!timCDown.Enabled)
			{
				return;
			}

			base.StopCDown();

			timCDown.Stop();

			lblCountDown.Visible = false;

			if (CtrlType == UcOrderSmallType.Grid)
			{
				LblRunner.Visible = false;
				pnlRunner.BackColor = BackColor;
			}

			if (DisapearAfterCDown)
			{
				Dispose();
				return;
			}

			// ako je doslo pre zavrsetka cacke
			// ostaje na ekranu jos 3 st.
			// sto moze da izazove greske kod matchovanja
			// zato se uklanja sa ekrana posle 3 sekunde

			// postoje hanger-ons
			if (IsInCDownHangerOn)
			{
				// A row still hanging on after its countdown is disposed after 3 seconds so it
				// cannot linger and clash with matching.
				var timer = new Timer() { Enabled = true, Interval = 3000 };
				timer.Tick += TimNoHangersOn_Tick;
			}
		}

		private void TimNoHangersOn_Tick(object sender, EventArgs e)
		{
			// Each of these timers fires once: it stops and unhooks itself, and it disposes the
			// row only if the row is still a hanger-on, that is, CheckCDownMatch has not hidden
			// the checkbox in the meantime.
			var t = sender as Timer;
			t.Stop();
			t.Tick -= TimNoHangersOn_Tick;

			if (IsInCDownHangerOn)
			{
				Dispose();
			}
		}

		/// <summary>
		/// Svaki put ovde dodje aktivni bet (BetStatus.M = Matched && MatchedCDown)
		/// Proverava se da li su iste cornice
		/// Ako jesu, gasi se najmanje polovina vremena Cdown-a
		/// i postavlja se regularan prikaz UcUnmatched-a
		/// </summary>
		public async Task CheckCDownMatch(IEnumerable<Bet> bets)
		{
			foreach (var bet in bets)
			{
				if (await CheckCDownMatch(bet))
				{
					break;
				}
			}
		}

		private bool HalfCDownTimePassed()
		{
			// The time since the countdown started is compared with half the current interval: 350
			// ms while a 700 ms first tick is pending, and 500 ms once ticks are a second apart.
			return CorrectTime.Now > timerCDownStarted.AddMilliseconds(timCDown.Interval / 2);
		}

		private async Task<bool> CheckCDownMatch(Bet bet)
		{
			// A bet with other CORNs, or one that arrives too early in the countdown, leaves the
			// row unchanged and lets the caller's loop try the next bet.
			if (!Bet.AreCORNsEqual(UBet, bet) || !HalfCDownTimePassed())
			{
				return false;
			}

			if (bet is UnmatchedBet ubet)
			{
				StopCDown();
				await NoviPodaci(ubet);
				SuspendLayout();
				if (CtrlType != UcOrderSmallType.FloatingGrid)
				{
					// Every type but FloatingGrid hid these panels and added the filler when the
					// countdown began, so they are restored here; the Ladder type never shows its
					// runner panel.
					ucOdds.Visible = ucStake.Visible = lblAt.Visible = lblCurrency.Visible = pnlRight.Visible = btnCancel.Visible = true;
					pnlRunner.Visible = CtrlType == UcOrderSmallType.Grid;
					Controls.Remove(filler);
				}
				chkCancelASAP.Visible = false;
				UcStake.Enabled = UcOdds.Enabled = BtnCancel.Enabled = BtnSubmit.Enabled = LblKeepTheBet.Enabled = true;
				ResumeLayout();
			}
			else
			{
				// A matching bet that is not an UnmatchedBet removes the row from its parent.
				Parent.Controls.Remove(this);
			}

			return true;
		}

		/// <summary>
		/// This is true when the base no longer reports a countdown but the checkbox is still
		/// shown, the state that StopCDown and the 3-second timer look for.
		/// </summary>
		public bool IsInCDownHangerOn => !IsInCDown && chkCancelASAP.Visible;

		public override bool CancelASAP => chkCancelASAP.Checked;

		public void CancelAsap()
		{
			chkCancelASAP.Checked = true;
		}

		// ovaj event se okida samo ako je bet jos u cacki
		private void ChkCancelASAP_CheckedChanged(object sender, EventArgs e)
		{
			CancelBetASAP(chkCancelASAP.Checked);
		}

		/// <summary>
		/// Records the row's bet in UBetsInCDown with CDownAction.Change, then sets its cancel flag
		/// to the checkbox state, so unchecking the box clears the flag again.
		/// </summary>
		private void CancelBetASAP(bool cancel = true)
		{
			var bet = new UnmatchedBetForCDown(BetId, UBet.Side, UBet.Size, UBet.Price, UBet.RunId, lblRunner.Text, UBet.MarketId, UBet.KeepTheBet, UBet.PlacedDate, UBet.CustomerOrderRef, UBet.Profit, CDownAction.Change);
			UBetsInCDown.Add(bet);
			UBetsInCDown.SetCancelASAP(bet, cancel);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.ucOdds = new NortaTor.Controls.UcOdds();
            this.lblAt = new System.Windows.Forms.Label();
            this.ucStake = new NortaTor.Controls.UcStake();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.pnlRunner = new System.Windows.Forms.Panel();
            this.lblRunner = new System.Windows.Forms.Label();
            this.lblCountDown = new System.Windows.Forms.Label();
            this.chkCancelASAP = new System.Windows.Forms.CheckBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnSubmit = new NortaTor.Controls.UcPicBoxButton();
            this.lblKeep = new System.Windows.Forms.Label();
            this.btnCancel = new NortaTor.Controls.UcPicBoxButton();
            this.pnlRunner.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ucOdds
            // 
            this.ucOdds.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucOdds.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucOdds.Location = new System.Drawing.Point(204, 0);
            this.ucOdds.Margin = new System.Windows.Forms.Padding(0);
            this.ucOdds.Name = "ucOdds";
            this.ucOdds.ShowArrows = false;
            this.ucOdds.Size = new System.Drawing.Size(35, 19);
            this.ucOdds.TabIndex = 2;
            this.ucOdds.Value = 8D;
            // 
            // lblAt
            // 
            this.lblAt.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAt.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAt.Location = new System.Drawing.Point(239, 0);
            this.lblAt.Margin = new System.Windows.Forms.Padding(0);
            this.lblAt.Name = "lblAt";
            this.lblAt.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblAt.Size = new System.Drawing.Size(13, 19);
            this.lblAt.TabIndex = 3;
            this.lblAt.Text = "@";
            this.lblAt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucStake
            // 
            this.ucStake.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucStake.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.ucStake.IzvorStakeVrednosti = NortaTor.Classes.StakeValueSource.Regular;
            this.ucStake.Location = new System.Drawing.Point(252, 0);
            this.ucStake.Name = "ucStake";
            this.ucStake.Size = new System.Drawing.Size(40, 21);
            this.ucStake.TabIndex = 4;
            this.ucStake.Text = "12";
            this.ucStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ucStake.Value = 12D;
            this.ucStake.ZeroNotAcceptable = false;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCurrency.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.Location = new System.Drawing.Point(292, 0);
            this.lblCurrency.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(12, 19);
            this.lblCurrency.TabIndex = 5;
            this.lblCurrency.Text = "€";
            this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlRunner
            // 
            this.pnlRunner.BackColor = System.Drawing.Color.RoyalBlue;
            this.pnlRunner.Controls.Add(this.lblRunner);
            this.pnlRunner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRunner.Location = new System.Drawing.Point(18, 0);
            this.pnlRunner.Name = "pnlRunner";
            this.pnlRunner.Size = new System.Drawing.Size(186, 19);
            this.pnlRunner.TabIndex = 7;
            // 
            // lblRunner
            // 
            this.lblRunner.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblRunner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRunner.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunner.ForeColor = System.Drawing.Color.White;
            this.lblRunner.Location = new System.Drawing.Point(0, 0);
            this.lblRunner.Margin = new System.Windows.Forms.Padding(0);
            this.lblRunner.Name = "lblRunner";
            this.lblRunner.Size = new System.Drawing.Size(186, 19);
            this.lblRunner.TabIndex = 1;
            this.lblRunner.Text = "runner";
            // 
            // lblCountDown
            // 
            this.lblCountDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCountDown.AutoSize = true;
            this.lblCountDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountDown.Location = new System.Drawing.Point(184, 0);
            this.lblCountDown.Name = "lblCountDown";
            this.lblCountDown.Padding = new System.Windows.Forms.Padding(1);
            this.lblCountDown.Size = new System.Drawing.Size(17, 18);
            this.lblCountDown.TabIndex = 2;
            this.lblCountDown.Text = "4";
            this.lblCountDown.Visible = false;
            // 
            // chkCancelASAP
            // 
            this.chkCancelASAP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chkCancelASAP.AutoSize = true;
            this.chkCancelASAP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCancelASAP.Location = new System.Drawing.Point(164, 2);
            this.chkCancelASAP.Name = "chkCancelASAP";
            this.chkCancelASAP.Size = new System.Drawing.Size(15, 14);
            this.chkCancelASAP.TabIndex = 3;
            this.chkCancelASAP.UseVisualStyleBackColor = true;
            this.chkCancelASAP.Visible = false;
            this.chkCancelASAP.CheckedChanged += new System.EventHandler(this.ChkCancelASAP_CheckedChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnSubmit);
            this.pnlRight.Controls.Add(this.lblKeep);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(304, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(44, 19);
            this.pnlRight.TabIndex = 9;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmit.BackColor = System.Drawing.Color.Transparent;
            this.btnSubmit.BackColorDown = System.Drawing.Color.LightGray;
            this.btnSubmit.BackColorUp = System.Drawing.Color.White;
            this.btnSubmit.Image = global::NortaTor.Properties.Resources.green_check_19_13;
            this.btnSubmit.Location = new System.Drawing.Point(3, 2);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(19, 13);
            this.btnSubmit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.TabStop = false;
            // 
            // lblKeep
            // 
            this.lblKeep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeep.BackColor = System.Drawing.Color.DarkOrange;
            this.lblKeep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblKeep.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeep.ForeColor = System.Drawing.Color.White;
            this.lblKeep.Location = new System.Drawing.Point(27, 1);
            this.lblKeep.Margin = new System.Windows.Forms.Padding(0);
            this.lblKeep.Name = "lblKeep";
            this.lblKeep.Size = new System.Drawing.Size(16, 15);
            this.lblKeep.TabIndex = 7;
            this.lblKeep.Text = "K";
            this.lblKeep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnCancel.BackColorDown = System.Drawing.Color.Transparent;
            this.btnCancel.BackColorUp = System.Drawing.Color.White;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancel.Image = global::NortaTor.Properties.Resources.cl16;
            this.btnCancel.Location = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(1);
            this.btnCancel.Size = new System.Drawing.Size(18, 19);
            this.btnCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            // 
            // UcUnmatchedSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chkCancelASAP);
            this.Controls.Add(this.lblCountDown);
            this.Controls.Add(this.pnlRunner);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ucOdds);
            this.Controls.Add(this.lblAt);
            this.Controls.Add(this.ucStake);
            this.Controls.Add(this.lblCurrency);
            this.Controls.Add(this.pnlRight);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcUnmatchedSmall";
            this.Size = new System.Drawing.Size(348, 19);
            this.pnlRunner.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
