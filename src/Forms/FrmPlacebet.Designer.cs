namespace NortaTor.Forms
{
  partial class FrmPlacebet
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
      this.ttLinkBet = new System.Windows.Forms.ToolTip(this.components);
      this.ttLmsButton = new System.Windows.Forms.ToolTip(this.components);
      this.chkSimultaneousSubmit = new System.Windows.Forms.CheckBox();
      this.chkKeep = new System.Windows.Forms.CheckBox();
      this.lblRunner = new System.Windows.Forms.Label();
      this.lblLastPriceMatched = new System.Windows.Forms.Label();
      this.lblStakePutaKvota = new System.Windows.Forms.Label();
      this.lblCurrency = new System.Windows.Forms.Label();
      this.lblBackLay = new System.Windows.Forms.Label();
      this.lblOdds = new System.Windows.Forms.Label();
      this.lblStakeLiab = new System.Windows.Forms.Label();
      this.btnSubmit = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnStake5 = new System.Windows.Forms.Button();
      this.btnStake6 = new System.Windows.Forms.Button();
      this.btnStake7 = new System.Windows.Forms.Button();
      this.btnStake8 = new System.Windows.Forms.Button();
      this.btnStake9 = new System.Windows.Forms.Button();
      this.btnStake10 = new System.Windows.Forms.Button();
      this.lblTotalMatched = new System.Windows.Forms.Label();
      this.lblIshod = new System.Windows.Forms.Label();
      this.chkSpeedBet = new System.Windows.Forms.CheckBox();
      this.ttNetButton = new System.Windows.Forms.ToolTip(this.components);
      this.chkDtmf1 = new System.Windows.Forms.CheckBox();
      this.chkDtmf3 = new System.Windows.Forms.CheckBox();
      this.tlpRow1 = new System.Windows.Forms.TableLayoutPanel();
      this.tlpRow2 = new System.Windows.Forms.TableLayoutPanel();
      this.tlpBetButtons = new System.Windows.Forms.TableLayoutPanel();
      this.btnLay3 = new NortaTor.Controls.UcBetButton();
      this.btnLay2 = new NortaTor.Controls.UcBetButton();
      this.btnLay1 = new NortaTor.Controls.UcBetButton();
      this.btnBack1 = new NortaTor.Controls.UcBetButton();
      this.btnBack2 = new NortaTor.Controls.UcBetButton();
      this.btnBack3 = new NortaTor.Controls.UcBetButton();
      this.tlpRow3 = new System.Windows.Forms.TableLayoutPanel();
      this.tlpStakes = new System.Windows.Forms.TableLayoutPanel();
      this.btnLMS = new System.Windows.Forms.Button();
      this.btnStake1 = new System.Windows.Forms.Button();
      this.ucStakeLiab = new NortaTor.Controls.UcStakeLiability();
      this.btnStake2 = new System.Windows.Forms.Button();
      this.btnStake3 = new System.Windows.Forms.Button();
      this.btnStake4 = new System.Windows.Forms.Button();
      this.btnNet = new System.Windows.Forms.Button();
      this.tlpBackLay = new System.Windows.Forms.TableLayoutPanel();
      this.ucOdds1 = new NortaTor.Controls.UcOdds();
      this.txtStake = new NortaTor.Controls.UcStake();
      this.tlpRow1.SuspendLayout();
      this.tlpRow2.SuspendLayout();
      this.tlpBetButtons.SuspendLayout();
      this.tlpRow3.SuspendLayout();
      this.tlpStakes.SuspendLayout();
      this.tlpBackLay.SuspendLayout();
      this.SuspendLayout();
      // 
      // ttLinkBet
      // 
      this.ttLinkBet.ToolTipTitle = "Link Bet";
      // 
      // chkSimultaneousSubmit
      // 
      this.chkSimultaneousSubmit.AutoSize = true;
      this.chkSimultaneousSubmit.Dock = System.Windows.Forms.DockStyle.Right;
      this.chkSimultaneousSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkSimultaneousSubmit.Location = new System.Drawing.Point(309, 3);
      this.chkSimultaneousSubmit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.chkSimultaneousSubmit.Name = "chkSimultaneousSubmit";
      this.chkSimultaneousSubmit.Size = new System.Drawing.Size(64, 18);
      this.chkSimultaneousSubmit.TabIndex = 38;
      this.chkSimultaneousSubmit.Text = "Link bet";
      this.chkSimultaneousSubmit.UseVisualStyleBackColor = true;
      // 
      // chkKeep
      // 
      this.chkKeep.AutoSize = true;
      this.chkKeep.Dock = System.Windows.Forms.DockStyle.Left;
      this.chkKeep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkKeep.Location = new System.Drawing.Point(7, 3);
      this.chkKeep.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.chkKeep.Name = "chkKeep";
      this.chkKeep.Size = new System.Drawing.Size(87, 18);
      this.chkKeep.TabIndex = 37;
      this.chkKeep.Text = "Keep the bet";
      this.chkKeep.UseVisualStyleBackColor = true;
      // 
      // lblRunner
      // 
      this.lblRunner.AutoSize = true;
      this.lblRunner.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblRunner.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRunner.Location = new System.Drawing.Point(83, 0);
      this.lblRunner.Margin = new System.Windows.Forms.Padding(0);
      this.lblRunner.Name = "lblRunner";
      this.lblRunner.Size = new System.Drawing.Size(214, 30);
      this.lblRunner.TabIndex = 36;
      this.lblRunner.Text = "Runner";
      this.lblRunner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblLastPriceMatched
      // 
      this.lblLastPriceMatched.AutoSize = true;
      this.lblLastPriceMatched.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLastPriceMatched.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLastPriceMatched.Location = new System.Drawing.Point(271, 1);
      this.lblLastPriceMatched.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.lblLastPriceMatched.Name = "lblLastPriceMatched";
      this.lblLastPriceMatched.Size = new System.Drawing.Size(106, 19);
      this.lblLastPriceMatched.TabIndex = 34;
      this.lblLastPriceMatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblStakePutaKvota
      // 
      this.lblStakePutaKvota.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblStakePutaKvota.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStakePutaKvota.Location = new System.Drawing.Point(156, 3);
      this.lblStakePutaKvota.Margin = new System.Windows.Forms.Padding(3);
      this.lblStakePutaKvota.Name = "lblStakePutaKvota";
      this.lblStakePutaKvota.Size = new System.Drawing.Size(68, 18);
      this.lblStakePutaKvota.TabIndex = 33;
      this.lblStakePutaKvota.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblCurrency
      // 
      this.lblCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCurrency.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCurrency.Location = new System.Drawing.Point(79, 18);
      this.lblCurrency.Margin = new System.Windows.Forms.Padding(0);
      this.lblCurrency.Name = "lblCurrency";
      this.lblCurrency.Size = new System.Drawing.Size(21, 47);
      this.lblCurrency.TabIndex = 12;
      this.lblCurrency.Text = "€";
      this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblBackLay
      // 
      this.lblBackLay.AutoSize = true;
      this.lblBackLay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblBackLay.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblBackLay.Location = new System.Drawing.Point(7, 18);
      this.lblBackLay.Margin = new System.Windows.Forms.Padding(0);
      this.lblBackLay.Name = "lblBackLay";
      this.lblBackLay.Size = new System.Drawing.Size(72, 47);
      this.lblBackLay.TabIndex = 9;
      this.lblBackLay.Text = "BACK";
      this.lblBackLay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblOdds
      // 
      this.lblOdds.AutoSize = true;
      this.lblOdds.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblOdds.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblOdds.Location = new System.Drawing.Point(193, 0);
      this.lblOdds.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.lblOdds.Name = "lblOdds";
      this.lblOdds.Size = new System.Drawing.Size(84, 15);
      this.lblOdds.TabIndex = 11;
      this.lblOdds.Text = "ODDS";
      this.lblOdds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblStakeLiab
      // 
      this.lblStakeLiab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblStakeLiab.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStakeLiab.Location = new System.Drawing.Point(103, 0);
      this.lblStakeLiab.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.lblStakeLiab.Name = "lblStakeLiab";
      this.lblStakeLiab.Size = new System.Drawing.Size(84, 15);
      this.lblStakeLiab.TabIndex = 10;
      this.lblStakeLiab.Text = "STAKE";
      this.lblStakeLiab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnSubmit
      // 
      this.btnSubmit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSubmit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSubmit.Location = new System.Drawing.Point(283, 21);
      this.btnSubmit.Name = "btnSubmit";
      this.btnSubmit.Size = new System.Drawing.Size(84, 41);
      this.btnSubmit.TabIndex = 2;
      this.btnSubmit.Text = "Submit";
      this.btnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
      this.btnSubmit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSubmit_MouseDown);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(153, -27);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 32);
      this.btnClose.TabIndex = 35;
      this.btnClose.TabStop = false;
      this.btnClose.Text = "Close";
      this.btnClose.Visible = false;
      this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
      // 
      // btnStake5
      // 
      this.btnStake5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake5.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake5.Location = new System.Drawing.Point(40, 26);
      this.btnStake5.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake5.Name = "btnStake5";
      this.btnStake5.Size = new System.Drawing.Size(55, 27);
      this.btnStake5.TabIndex = 15;
      this.btnStake5.Text = "2";
      this.btnStake5.UseVisualStyleBackColor = true;
      this.btnStake5.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake6
      // 
      this.btnStake6.BackColor = System.Drawing.Color.Gainsboro;
      this.btnStake6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake6.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake6.Location = new System.Drawing.Point(95, 26);
      this.btnStake6.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake6.Name = "btnStake6";
      this.btnStake6.Size = new System.Drawing.Size(55, 27);
      this.btnStake6.TabIndex = 14;
      this.btnStake6.Text = "2";
      this.btnStake6.UseVisualStyleBackColor = false;
      this.btnStake6.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake7
      // 
      this.btnStake7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake7.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake7.Location = new System.Drawing.Point(150, 26);
      this.btnStake7.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake7.Name = "btnStake7";
      this.btnStake7.Size = new System.Drawing.Size(55, 27);
      this.btnStake7.TabIndex = 9;
      this.btnStake7.Text = "2";
      this.btnStake7.UseVisualStyleBackColor = true;
      this.btnStake7.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake8
      // 
      this.btnStake8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake8.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake8.Location = new System.Drawing.Point(205, 26);
      this.btnStake8.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake8.Name = "btnStake8";
      this.btnStake8.Size = new System.Drawing.Size(55, 27);
      this.btnStake8.TabIndex = 12;
      this.btnStake8.Text = "2";
      this.btnStake8.UseVisualStyleBackColor = true;
      this.btnStake8.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake9
      // 
      this.btnStake9.BackColor = System.Drawing.Color.Gainsboro;
      this.btnStake9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake9.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake9.Location = new System.Drawing.Point(260, 26);
      this.btnStake9.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake9.Name = "btnStake9";
      this.btnStake9.Size = new System.Drawing.Size(55, 27);
      this.btnStake9.TabIndex = 13;
      this.btnStake9.Text = "2";
      this.btnStake9.UseVisualStyleBackColor = false;
      this.btnStake9.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake10
      // 
      this.btnStake10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake10.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake10.Location = new System.Drawing.Point(315, 26);
      this.btnStake10.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake10.Name = "btnStake10";
      this.btnStake10.Size = new System.Drawing.Size(55, 27);
      this.btnStake10.TabIndex = 8;
      this.btnStake10.Text = "2";
      this.btnStake10.UseVisualStyleBackColor = true;
      this.btnStake10.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // lblTotalMatched
      // 
      this.lblTotalMatched.AutoSize = true;
      this.lblTotalMatched.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblTotalMatched.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTotalMatched.Location = new System.Drawing.Point(300, 0);
      this.lblTotalMatched.Name = "lblTotalMatched";
      this.lblTotalMatched.Size = new System.Drawing.Size(77, 30);
      this.lblTotalMatched.TabIndex = 45;
      this.lblTotalMatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblIshod
      // 
      this.lblIshod.AutoSize = true;
      this.lblIshod.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblIshod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblIshod.Location = new System.Drawing.Point(3, 1);
      this.lblIshod.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.lblIshod.Name = "lblIshod";
      this.lblIshod.Size = new System.Drawing.Size(104, 19);
      this.lblIshod.TabIndex = 46;
      this.lblIshod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // chkSpeedBet
      // 
      this.chkSpeedBet.AutoSize = true;
      this.chkSpeedBet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSpeedBet.Location = new System.Drawing.Point(3, 3);
      this.chkSpeedBet.Name = "chkSpeedBet";
      this.chkSpeedBet.Size = new System.Drawing.Size(77, 24);
      this.chkSpeedBet.TabIndex = 47;
      this.chkSpeedBet.Text = "Speed Bet";
      this.chkSpeedBet.UseVisualStyleBackColor = true;
      this.chkSpeedBet.Visible = false;
      this.chkSpeedBet.CheckedChanged += new System.EventHandler(this.ChkSpeedBet_CheckedChanged);
      // 
      // chkDtmf1
      // 
      this.chkDtmf1.AutoSize = true;
      this.chkDtmf1.Location = new System.Drawing.Point(113, 3);
      this.chkDtmf1.Name = "chkDtmf1";
      this.chkDtmf1.Size = new System.Drawing.Size(32, 15);
      this.chkDtmf1.TabIndex = 48;
      this.chkDtmf1.Text = "1";
      this.chkDtmf1.UseVisualStyleBackColor = true;
      this.chkDtmf1.Visible = false;
      this.chkDtmf1.CheckedChanged += new System.EventHandler(this.ChkDtmf_CheckedChanged);
      // 
      // chkDtmf3
      // 
      this.chkDtmf3.AutoSize = true;
      this.chkDtmf3.Location = new System.Drawing.Point(233, 3);
      this.chkDtmf3.Name = "chkDtmf3";
      this.chkDtmf3.Size = new System.Drawing.Size(32, 15);
      this.chkDtmf3.TabIndex = 49;
      this.chkDtmf3.Text = "3";
      this.chkDtmf3.UseVisualStyleBackColor = true;
      this.chkDtmf3.Visible = false;
      this.chkDtmf3.CheckedChanged += new System.EventHandler(this.ChkDtmf_CheckedChanged);
      // 
      // tlpRow1
      // 
      this.tlpRow1.ColumnCount = 5;
      this.tlpRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.36405F));
      this.tlpRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.27281F));
      this.tlpRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.36314F));
      this.tlpRow1.Controls.Add(this.lblIshod, 0, 0);
      this.tlpRow1.Controls.Add(this.chkDtmf1, 1, 0);
      this.tlpRow1.Controls.Add(this.lblLastPriceMatched, 4, 0);
      this.tlpRow1.Controls.Add(this.chkDtmf3, 3, 0);
      this.tlpRow1.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpRow1.Location = new System.Drawing.Point(0, 0);
      this.tlpRow1.Name = "tlpRow1";
      this.tlpRow1.RowCount = 1;
      this.tlpRow1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpRow1.Size = new System.Drawing.Size(380, 21);
      this.tlpRow1.TabIndex = 50;
      // 
      // tlpRow2
      // 
      this.tlpRow2.BackColor = System.Drawing.Color.Gainsboro;
      this.tlpRow2.ColumnCount = 3;
      this.tlpRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
      this.tlpRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
      this.tlpRow2.Controls.Add(this.chkSpeedBet, 0, 0);
      this.tlpRow2.Controls.Add(this.lblTotalMatched, 2, 0);
      this.tlpRow2.Controls.Add(this.lblRunner, 1, 0);
      this.tlpRow2.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpRow2.Location = new System.Drawing.Point(0, 21);
      this.tlpRow2.Name = "tlpRow2";
      this.tlpRow2.RowCount = 1;
      this.tlpRow2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpRow2.Size = new System.Drawing.Size(380, 30);
      this.tlpRow2.TabIndex = 51;
      // 
      // tlpBetButtons
      // 
      this.tlpBetButtons.ColumnCount = 8;
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66611F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66611F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66611F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66611F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66611F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66945F));
      this.tlpBetButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpBetButtons.Controls.Add(this.btnLay3, 6, 0);
      this.tlpBetButtons.Controls.Add(this.btnLay2, 5, 0);
      this.tlpBetButtons.Controls.Add(this.btnLay1, 4, 0);
      this.tlpBetButtons.Controls.Add(this.btnBack1, 3, 0);
      this.tlpBetButtons.Controls.Add(this.btnBack2, 2, 0);
      this.tlpBetButtons.Controls.Add(this.btnBack3, 1, 0);
      this.tlpBetButtons.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpBetButtons.Location = new System.Drawing.Point(0, 51);
      this.tlpBetButtons.Name = "tlpBetButtons";
      this.tlpBetButtons.RowCount = 1;
      this.tlpBetButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpBetButtons.Size = new System.Drawing.Size(380, 55);
      this.tlpBetButtons.TabIndex = 52;
      // 
      // btnLay3
      // 
      this.btnLay3.BackColor = System.Drawing.SystemColors.Control;
      this.btnLay3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnLay3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnLay3.Location = new System.Drawing.Point(307, 0);
      this.btnLay3.Margin = new System.Windows.Forms.Padding(0);
      this.btnLay3.Name = "btnLay3";
      this.btnLay3.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnLay3.Side = NortaTor.Classes.TO.Side.LAY;
      this.btnLay3.Size = new System.Drawing.Size(61, 55);
      this.btnLay3.TabIndex = 5;
      this.btnLay3.TextKvota = "";
      this.btnLay3.TextNovac = "";
      this.btnLay3.UseVisualStyleBackColor = false;
      this.btnLay3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // btnLay2
      // 
      this.btnLay2.BackColor = System.Drawing.SystemColors.Control;
      this.btnLay2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnLay2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnLay2.Location = new System.Drawing.Point(247, 0);
      this.btnLay2.Margin = new System.Windows.Forms.Padding(0);
      this.btnLay2.Name = "btnLay2";
      this.btnLay2.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnLay2.Side = NortaTor.Classes.TO.Side.LAY;
      this.btnLay2.Size = new System.Drawing.Size(60, 55);
      this.btnLay2.TabIndex = 4;
      this.btnLay2.TextKvota = "";
      this.btnLay2.TextNovac = "";
      this.btnLay2.UseVisualStyleBackColor = false;
      this.btnLay2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // btnLay1
      // 
      this.btnLay1.BackColor = System.Drawing.SystemColors.Control;
      this.btnLay1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnLay1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnLay1.Location = new System.Drawing.Point(187, 0);
      this.btnLay1.Margin = new System.Windows.Forms.Padding(0);
      this.btnLay1.Name = "btnLay1";
      this.btnLay1.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnLay1.Side = NortaTor.Classes.TO.Side.LAY;
      this.btnLay1.Size = new System.Drawing.Size(60, 55);
      this.btnLay1.TabIndex = 3;
      this.btnLay1.TextKvota = "";
      this.btnLay1.TextNovac = "";
      this.btnLay1.UseVisualStyleBackColor = false;
      this.btnLay1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // btnBack1
      // 
      this.btnBack1.BackColor = System.Drawing.SystemColors.Control;
      this.btnBack1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnBack1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnBack1.Location = new System.Drawing.Point(127, 0);
      this.btnBack1.Margin = new System.Windows.Forms.Padding(0);
      this.btnBack1.Name = "btnBack1";
      this.btnBack1.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnBack1.Side = NortaTor.Classes.TO.Side.BACK;
      this.btnBack1.Size = new System.Drawing.Size(60, 55);
      this.btnBack1.TabIndex = 2;
      this.btnBack1.TextKvota = "";
      this.btnBack1.TextNovac = "";
      this.btnBack1.UseVisualStyleBackColor = false;
      this.btnBack1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // btnBack2
      // 
      this.btnBack2.BackColor = System.Drawing.SystemColors.Control;
      this.btnBack2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnBack2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnBack2.Location = new System.Drawing.Point(67, 0);
      this.btnBack2.Margin = new System.Windows.Forms.Padding(0);
      this.btnBack2.Name = "btnBack2";
      this.btnBack2.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnBack2.Side = NortaTor.Classes.TO.Side.BACK;
      this.btnBack2.Size = new System.Drawing.Size(60, 55);
      this.btnBack2.TabIndex = 1;
      this.btnBack2.TextKvota = "";
      this.btnBack2.TextNovac = "";
      this.btnBack2.UseVisualStyleBackColor = false;
      this.btnBack2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // btnBack3
      // 
      this.btnBack3.BackColor = System.Drawing.SystemColors.Control;
      this.btnBack3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnBack3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.btnBack3.Location = new System.Drawing.Point(7, 0);
      this.btnBack3.Margin = new System.Windows.Forms.Padding(0);
      this.btnBack3.Name = "btnBack3";
      this.btnBack3.OddsFontStyle = System.Drawing.FontStyle.Bold;
      this.btnBack3.Side = NortaTor.Classes.TO.Side.BACK;
      this.btnBack3.Size = new System.Drawing.Size(60, 55);
      this.btnBack3.TabIndex = 0;
      this.btnBack3.TextKvota = "";
      this.btnBack3.TextNovac = "";
      this.btnBack3.UseVisualStyleBackColor = false;
      this.btnBack3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnBackLay_MouseUp);
      // 
      // tlpRow3
      // 
      this.tlpRow3.BackColor = System.Drawing.Color.Gainsboro;
      this.tlpRow3.ColumnCount = 5;
      this.tlpRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
      this.tlpRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpRow3.Controls.Add(this.chkKeep, 1, 0);
      this.tlpRow3.Controls.Add(this.chkSimultaneousSubmit, 3, 0);
      this.tlpRow3.Controls.Add(this.lblStakePutaKvota, 2, 0);
      this.tlpRow3.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpRow3.Location = new System.Drawing.Point(0, 106);
      this.tlpRow3.Name = "tlpRow3";
      this.tlpRow3.RowCount = 1;
      this.tlpRow3.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpRow3.Size = new System.Drawing.Size(380, 24);
      this.tlpRow3.TabIndex = 53;
      // 
      // tlpStakes
      // 
      this.tlpStakes.ColumnCount = 9;
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66877F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66949F));
      this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpStakes.Controls.Add(this.btnStake10, 7, 1);
      this.tlpStakes.Controls.Add(this.btnLMS, 2, 0);
      this.tlpStakes.Controls.Add(this.btnStake9, 6, 1);
      this.tlpStakes.Controls.Add(this.btnStake1, 3, 0);
      this.tlpStakes.Controls.Add(this.btnStake8, 5, 1);
      this.tlpStakes.Controls.Add(this.ucStakeLiab, 1, 0);
      this.tlpStakes.Controls.Add(this.btnStake7, 4, 1);
      this.tlpStakes.Controls.Add(this.btnStake2, 4, 0);
      this.tlpStakes.Controls.Add(this.btnStake6, 3, 1);
      this.tlpStakes.Controls.Add(this.btnStake3, 5, 0);
      this.tlpStakes.Controls.Add(this.btnStake5, 2, 1);
      this.tlpStakes.Controls.Add(this.btnStake4, 6, 0);
      this.tlpStakes.Controls.Add(this.btnNet, 7, 0);
      this.tlpStakes.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.tlpStakes.Location = new System.Drawing.Point(0, 195);
      this.tlpStakes.Name = "tlpStakes";
      this.tlpStakes.RowCount = 2;
      this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpStakes.Size = new System.Drawing.Size(380, 53);
      this.tlpStakes.TabIndex = 13;
      // 
      // btnLMS
      // 
      this.btnLMS.BackColor = System.Drawing.Color.Silver;
      this.btnLMS.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnLMS.Enabled = false;
      this.btnLMS.Font = new System.Drawing.Font("Arial", 10F);
      this.btnLMS.Location = new System.Drawing.Point(40, 0);
      this.btnLMS.Margin = new System.Windows.Forms.Padding(0);
      this.btnLMS.Name = "btnLMS";
      this.btnLMS.Size = new System.Drawing.Size(55, 26);
      this.btnLMS.TabIndex = 1;
      this.btnLMS.Text = "LMS";
      this.btnLMS.UseVisualStyleBackColor = false;
      this.btnLMS.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake1
      // 
      this.btnStake1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake1.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake1.Location = new System.Drawing.Point(95, 0);
      this.btnStake1.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake1.Name = "btnStake1";
      this.btnStake1.Size = new System.Drawing.Size(55, 26);
      this.btnStake1.TabIndex = 2;
      this.btnStake1.Text = "2";
      this.btnStake1.UseVisualStyleBackColor = true;
      this.btnStake1.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // ucStakeLiab
      // 
      this.ucStakeLiab.Location = new System.Drawing.Point(10, 3);
      this.ucStakeLiab.Name = "ucStakeLiab";
      this.tlpStakes.SetRowSpan(this.ucStakeLiab, 2);
      this.ucStakeLiab.Size = new System.Drawing.Size(27, 47);
      this.ucStakeLiab.StakeLiabButtonSize = NortaTor.Controls.StakeLiabButtonSize.Smaller;
      this.ucStakeLiab.TabIndex = 40;
      this.ucStakeLiab.Value = NortaTor.Classes.StakeLiability.Stake;
      this.ucStakeLiab.StakeLiabValueChanged += new System.EventHandler(this.UcStakeLiability_ValueChanged);
      // 
      // btnStake2
      // 
      this.btnStake2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake2.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake2.Location = new System.Drawing.Point(150, 0);
      this.btnStake2.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake2.Name = "btnStake2";
      this.btnStake2.Size = new System.Drawing.Size(55, 26);
      this.btnStake2.TabIndex = 3;
      this.btnStake2.Text = "10";
      this.btnStake2.UseVisualStyleBackColor = true;
      this.btnStake2.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake3
      // 
      this.btnStake3.BackColor = System.Drawing.Color.Gainsboro;
      this.btnStake3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake3.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake3.Location = new System.Drawing.Point(205, 0);
      this.btnStake3.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake3.Name = "btnStake3";
      this.btnStake3.Size = new System.Drawing.Size(55, 26);
      this.btnStake3.TabIndex = 4;
      this.btnStake3.Text = "100";
      this.btnStake3.UseVisualStyleBackColor = false;
      this.btnStake3.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnStake4
      // 
      this.btnStake4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnStake4.Font = new System.Drawing.Font("Arial", 10F);
      this.btnStake4.Location = new System.Drawing.Point(260, 0);
      this.btnStake4.Margin = new System.Windows.Forms.Padding(0);
      this.btnStake4.Name = "btnStake4";
      this.btnStake4.Size = new System.Drawing.Size(55, 26);
      this.btnStake4.TabIndex = 5;
      this.btnStake4.Text = "200";
      this.btnStake4.UseVisualStyleBackColor = true;
      this.btnStake4.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // btnNet
      // 
      this.btnNet.BackColor = System.Drawing.Color.Silver;
      this.btnNet.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnNet.Font = new System.Drawing.Font("Arial", 10F);
      this.btnNet.Location = new System.Drawing.Point(315, 0);
      this.btnNet.Margin = new System.Windows.Forms.Padding(0);
      this.btnNet.Name = "btnNet";
      this.btnNet.Size = new System.Drawing.Size(55, 26);
      this.btnNet.TabIndex = 43;
      this.btnNet.Text = "NET";
      this.btnNet.UseVisualStyleBackColor = false;
      this.btnNet.Click += new System.EventHandler(this.BtnStake_Click);
      // 
      // tlpBackLay
      // 
      this.tlpBackLay.ColumnCount = 7;
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.05263F));
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
      this.tlpBackLay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
      this.tlpBackLay.Controls.Add(this.btnSubmit, 5, 1);
      this.tlpBackLay.Controls.Add(this.ucOdds1, 4, 1);
      this.tlpBackLay.Controls.Add(this.lblBackLay, 1, 1);
      this.tlpBackLay.Controls.Add(this.lblOdds, 4, 0);
      this.tlpBackLay.Controls.Add(this.txtStake, 3, 1);
      this.tlpBackLay.Controls.Add(this.lblCurrency, 2, 1);
      this.tlpBackLay.Controls.Add(this.lblStakeLiab, 3, 0);
      this.tlpBackLay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpBackLay.Location = new System.Drawing.Point(0, 130);
      this.tlpBackLay.Name = "tlpBackLay";
      this.tlpBackLay.RowCount = 2;
      this.tlpBackLay.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpBackLay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpBackLay.Size = new System.Drawing.Size(380, 65);
      this.tlpBackLay.TabIndex = 13;
      // 
      // ucOdds1
      // 
      this.ucOdds1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ucOdds1.Location = new System.Drawing.Point(200, 28);
      this.ucOdds1.Margin = new System.Windows.Forms.Padding(10);
      this.ucOdds1.Name = "ucOdds1";
      this.ucOdds1.ShowArrows = true;
      this.ucOdds1.Size = new System.Drawing.Size(66, 26);
      this.ucOdds1.TabIndex = 0;
      this.ucOdds1.Value = 1.01D;
      this.ucOdds1.ValueChanged += new System.EventHandler(this.UcOdds_ValueChanged);
      // 
      // txtStake
      // 
      this.txtStake.Font = new System.Drawing.Font("Arial", 12F);
      this.txtStake.IzvorStakeVrednosti = NortaTor.Classes.StakeValueSource.Regular;
      this.txtStake.Location = new System.Drawing.Point(110, 28);
      this.txtStake.Margin = new System.Windows.Forms.Padding(10);
      this.txtStake.Name = "txtStake";
      this.txtStake.Size = new System.Drawing.Size(66, 26);
      this.txtStake.TabIndex = 1;
      this.txtStake.Text = "2";
      this.txtStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtStake.Value = 2D;
      this.txtStake.ZeroNotAcceptable = false;
      this.txtStake.TextChanged += new System.EventHandler(this.TxtStake_TextChanged);
      // 
      // FrmPlacebet
      // 
      this.AcceptButton = this.btnSubmit;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Gainsboro;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(380, 248);
      this.Controls.Add(this.tlpBackLay);
      this.Controls.Add(this.tlpStakes);
      this.Controls.Add(this.tlpRow3);
      this.Controls.Add(this.tlpBetButtons);
      this.Controls.Add(this.tlpRow2);
      this.Controls.Add(this.tlpRow1);
      this.Controls.Add(this.btnClose);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = NortaTor.Properties.Resources.logo1;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmPlacebet";
      this.Text = "Place Bet";
      this.TopMost = true;
      this.Activated += new System.EventHandler(this.FrmPlacebet_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPlacebet_FormClosing);
      this.Load += new System.EventHandler(this.FrmPlacebet_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPlacebet_KeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmPlacebet_KeyUp);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmPlacebet_MouseDown);
      this.tlpRow1.ResumeLayout(false);
      this.tlpRow1.PerformLayout();
      this.tlpRow2.ResumeLayout(false);
      this.tlpRow2.PerformLayout();
      this.tlpBetButtons.ResumeLayout(false);
      this.tlpRow3.ResumeLayout(false);
      this.tlpRow3.PerformLayout();
      this.tlpStakes.ResumeLayout(false);
      this.tlpBackLay.ResumeLayout(false);
      this.tlpBackLay.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ToolTip ttLinkBet;
    private System.Windows.Forms.ToolTip ttLmsButton;
    private System.Windows.Forms.CheckBox chkSimultaneousSubmit;
    private System.Windows.Forms.CheckBox chkKeep;
    private System.Windows.Forms.Label lblRunner;
    private System.Windows.Forms.Label lblLastPriceMatched;
    private System.Windows.Forms.Label lblStakePutaKvota;
    private System.Windows.Forms.Label lblCurrency;
    private System.Windows.Forms.Label lblBackLay;
    private System.Windows.Forms.Label lblOdds;
    private System.Windows.Forms.Label lblStakeLiab;
    public System.Windows.Forms.Button btnSubmit;
    private System.Windows.Forms.Button btnClose;
    private NortaTor.Controls.UcBetButton btnBack3;
    private NortaTor.Controls.UcBetButton btnBack2;
    private NortaTor.Controls.UcBetButton btnBack1;
    private NortaTor.Controls.UcBetButton btnLay1;
    private NortaTor.Controls.UcBetButton btnLay2;
    private NortaTor.Controls.UcBetButton btnLay3;
    private NortaTor.Controls.UcOdds ucOdds1;
    private NortaTor.Controls.UcStake txtStake;
    private System.Windows.Forms.Button btnStake6;
    private System.Windows.Forms.Button btnStake9;
    private System.Windows.Forms.Button btnStake8;
    private System.Windows.Forms.Button btnStake10;
    private System.Windows.Forms.Button btnStake5;
    private System.Windows.Forms.Button btnStake7;
    private System.Windows.Forms.Label lblTotalMatched;
    private System.Windows.Forms.Label lblIshod;
    private System.Windows.Forms.CheckBox chkSpeedBet;
    private System.Windows.Forms.ToolTip ttNetButton;
    private System.Windows.Forms.CheckBox chkDtmf1;
    private System.Windows.Forms.CheckBox chkDtmf3;
    private System.Windows.Forms.TableLayoutPanel tlpRow1;
    private System.Windows.Forms.TableLayoutPanel tlpRow2;
    private System.Windows.Forms.TableLayoutPanel tlpBetButtons;
    private System.Windows.Forms.TableLayoutPanel tlpRow3;
    private System.Windows.Forms.TableLayoutPanel tlpStakes;
    private System.Windows.Forms.TableLayoutPanel tlpBackLay;
    private System.Windows.Forms.Button btnLMS;
    private System.Windows.Forms.Button btnStake1;
    private NortaTor.Controls.UcStakeLiability ucStakeLiab;
    private System.Windows.Forms.Button btnStake2;
    private System.Windows.Forms.Button btnStake3;
    private System.Windows.Forms.Button btnStake4;
    private System.Windows.Forms.Button btnNet;
  }
}
