namespace NortaTor.Controls
{
    partial class UcUnmatchedBet
    {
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
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlProfitKeep = new System.Windows.Forms.Panel();
            this.lblKeep = new System.Windows.Forms.Label();
            this.lblMatchingOrder = new System.Windows.Forms.Label();
            this.lblProfit = new System.Windows.Forms.Label();
            this.pnlStake = new System.Windows.Forms.Panel();
            this.txtStake = new NortaTor.Controls.UcStake();
            this.lblCurrencySign = new System.Windows.Forms.Label();
            this.pnlOdds = new System.Windows.Forms.Panel();
            this.ucOdds = new NortaTor.Controls.UcOdds();
            this.lblBackLay = new System.Windows.Forms.Label();
            this.pnlCloseSubmit = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.countDowner = new NortaTor.Controls.UcCountDowner();
            this.lblRunnerName = new System.Windows.Forms.Label();
            this.ttKeepTheBet = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.pnlProfitKeep.SuspendLayout();
            this.pnlStake.SuspendLayout();
            this.pnlOdds.SuspendLayout();
            this.pnlCloseSubmit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tlpMain.Controls.Add(this.pnlProfitKeep, 0, 0);
            this.tlpMain.Controls.Add(this.pnlStake, 0, 0);
            this.tlpMain.Controls.Add(this.pnlOdds, 0, 0);
            this.tlpMain.Controls.Add(this.pnlCloseSubmit, 3, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpMain.Size = new System.Drawing.Size(345, 47);
            this.tlpMain.TabIndex = 0;
            // 
            // pnlProfitKeep
            // 
            this.pnlProfitKeep.Controls.Add(this.lblKeep);
            this.pnlProfitKeep.Controls.Add(this.lblMatchingOrder);
            this.pnlProfitKeep.Controls.Add(this.lblProfit);
            this.pnlProfitKeep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProfitKeep.Location = new System.Drawing.Point(219, 0);
            this.pnlProfitKeep.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProfitKeep.Name = "pnlProfitKeep";
            this.pnlProfitKeep.Size = new System.Drawing.Size(67, 46);
            this.pnlProfitKeep.TabIndex = 13;
            // 
            // lblKeep
            // 
            this.lblKeep.BackColor = System.Drawing.Color.DarkOrange;
            this.lblKeep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKeep.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeep.ForeColor = System.Drawing.Color.White;
            this.lblKeep.Location = new System.Drawing.Point(0, 1);
            this.lblKeep.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblKeep.Name = "lblKeep";
            this.lblKeep.Size = new System.Drawing.Size(21, 20);
            this.lblKeep.TabIndex = 4;
            this.lblKeep.Text = "K";
            this.lblKeep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKeep.Click += new System.EventHandler(this.LblKeepTheBet_Click);
            // 
            // lblMatchingOrder
            // 
            this.lblMatchingOrder.AutoSize = true;
            this.lblMatchingOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchingOrder.Location = new System.Drawing.Point(22, 3);
            this.lblMatchingOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblMatchingOrder.Name = "lblMatchingOrder";
            this.lblMatchingOrder.Size = new System.Drawing.Size(0, 15);
            this.lblMatchingOrder.TabIndex = 5;
            // 
            // lblProfit
            // 
            this.lblProfit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProfit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfit.Location = new System.Drawing.Point(-4, 22);
            this.lblProfit.Margin = new System.Windows.Forms.Padding(0);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(67, 20);
            this.lblProfit.TabIndex = 3;
            this.lblProfit.Text = "Profit";
            this.lblProfit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlStake
            // 
            this.pnlStake.Controls.Add(this.txtStake);
            this.pnlStake.Controls.Add(this.lblCurrencySign);
            this.pnlStake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStake.Location = new System.Drawing.Point(83, 0);
            this.pnlStake.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStake.Name = "pnlStake";
            this.pnlStake.Size = new System.Drawing.Size(136, 46);
            this.pnlStake.TabIndex = 6;
            // 
            // txtStake
            // 
            this.txtStake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStake.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStake.IzvorStakeVrednosti = NortaTor.Classes.StakeValueSource.Regular;
            this.txtStake.Location = new System.Drawing.Point(23, 20);
            this.txtStake.Margin = new System.Windows.Forms.Padding(4);
            this.txtStake.Multiline = true;
            this.txtStake.Name = "txtStake";
            this.txtStake.Size = new System.Drawing.Size(106, 25);
            this.txtStake.TabIndex = 4;
            this.txtStake.Text = "0";
            this.txtStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStake.Value = 0D;
            this.txtStake.ZeroNotAcceptable = false;
            this.txtStake.TextChanged += new System.EventHandler(this.TxtStake_TextChanged);
            this.txtStake.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Ctrl_KeyUp);
            // 
            // lblCurrencySign
            // 
            this.lblCurrencySign.AutoSize = true;
            this.lblCurrencySign.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrencySign.Location = new System.Drawing.Point(5, 23);
            this.lblCurrencySign.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrencySign.Name = "lblCurrencySign";
            this.lblCurrencySign.Size = new System.Drawing.Size(16, 17);
            this.lblCurrencySign.TabIndex = 3;
            this.lblCurrencySign.Text = "€";
            this.lblCurrencySign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlOdds
            // 
            this.pnlOdds.Controls.Add(this.ucOdds);
            this.pnlOdds.Controls.Add(this.lblBackLay);
            this.pnlOdds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOdds.Location = new System.Drawing.Point(0, 0);
            this.pnlOdds.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOdds.Name = "pnlOdds";
            this.pnlOdds.Size = new System.Drawing.Size(83, 46);
            this.pnlOdds.TabIndex = 5;
            // 
            // ucOdds
            // 
            this.ucOdds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucOdds.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucOdds.Location = new System.Drawing.Point(3, 18);
            this.ucOdds.Margin = new System.Windows.Forms.Padding(0);
            this.ucOdds.Name = "ucOdds";
            this.ucOdds.Size = new System.Drawing.Size(76, 32);
            this.ucOdds.TabIndex = 1;
            this.ucOdds.Value = 1.01D;
            this.ucOdds.ValueChanged += new System.EventHandler(this.UcOdds1_ValueChanged);
            this.ucOdds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Ctrl_KeyUp);
            // 
            // lblBackLay
            // 
            this.lblBackLay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackLay.Location = new System.Drawing.Point(4, 4);
            this.lblBackLay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBackLay.Name = "lblBackLay";
            this.lblBackLay.Size = new System.Drawing.Size(75, 20);
            this.lblBackLay.TabIndex = 0;
            this.lblBackLay.Text = "Back";
            // 
            // pnlCloseSubmit
            // 
            this.pnlCloseSubmit.Controls.Add(this.countDowner);
            this.pnlCloseSubmit.Controls.Add(this.btnSubmit);
            this.pnlCloseSubmit.Controls.Add(this.btnClose);
            this.pnlCloseSubmit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCloseSubmit.Location = new System.Drawing.Point(286, 0);
            this.pnlCloseSubmit.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCloseSubmit.Name = "pnlCloseSubmit";
            this.pnlCloseSubmit.Size = new System.Drawing.Size(59, 46);
            this.pnlCloseSubmit.TabIndex = 14;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.Location = new System.Drawing.Point(0, 22);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(0);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(59, 22);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "Subm";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            this.btnSubmit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSubmit_MouseDown);
            this.btnSubmit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnSubmit_MouseUp);
            // 
            // countDowner
            // 
            this.countDowner.BackColor = System.Drawing.SystemColors.Control;
            this.countDowner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countDowner.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.countDowner.Location = new System.Drawing.Point(0, 0);
            this.countDowner.Margin = new System.Windows.Forms.Padding(0);
            this.countDowner.Name = "countDowner";
            this.countDowner.SecondsToCount = 0;
            this.countDowner.Size = new System.Drawing.Size(59, 46);
            this.countDowner.TabIndex = 16;
            this.countDowner.Visible = false;
            this.countDowner.CountingEnded += new NortaTor.Controls.CountingEndedEventHandler(this.CountDowner_CountingEnded);
            // 
            // lblRunnerName
            // 
            this.lblRunnerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRunnerName.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblRunnerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunnerName.ForeColor = System.Drawing.Color.White;
            this.lblRunnerName.Location = new System.Drawing.Point(3, 1);
            this.lblRunnerName.Margin = new System.Windows.Forms.Padding(0);
            this.lblRunnerName.Name = "lblRunnerName";
            this.lblRunnerName.Size = new System.Drawing.Size(209, 20);
            this.lblRunnerName.TabIndex = 1;
            this.lblRunnerName.Text = "0-0";
            this.lblRunnerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ttKeepTheBet
            // 
            this.ttKeepTheBet.ToolTipTitle = "Keep The Bet";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(0, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(59, 22);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnClose_MouseDown);
            // 
            // UcUnmatchedBet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblRunnerName);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(293, 46);
            this.Name = "UcUnmatchedBet";
            this.Size = new System.Drawing.Size(345, 47);
            this.Resize += new System.EventHandler(this.UcUnmatchedBet_Resize);
            this.tlpMain.ResumeLayout(false);
            this.pnlProfitKeep.ResumeLayout(false);
            this.pnlProfitKeep.PerformLayout();
            this.pnlStake.ResumeLayout(false);
            this.pnlStake.PerformLayout();
            this.pnlOdds.ResumeLayout(false);
            this.pnlCloseSubmit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlOdds;
        private System.Windows.Forms.Label lblBackLay;
        private System.Windows.Forms.Panel pnlProfitKeep;
        private System.Windows.Forms.Label lblKeep;
        private System.Windows.Forms.Label lblProfit;
        private System.Windows.Forms.Panel pnlStake;
        private System.Windows.Forms.Label lblCurrencySign;
        private System.Windows.Forms.Label lblRunnerName;
        private NortaTor.Controls.UcOdds ucOdds;
        private System.Windows.Forms.Panel pnlCloseSubmit;
        private NortaTor.Controls.UcCountDowner countDowner;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.ToolTip ttKeepTheBet;
        private System.Windows.Forms.Label lblMatchingOrder;
        private NortaTor.Controls.UcStake txtStake;
        private System.Windows.Forms.Button btnClose;
    }
}
