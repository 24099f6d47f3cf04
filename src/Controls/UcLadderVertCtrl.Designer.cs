namespace NortaTor.Controls
{
    partial class UcLadderVertCtrl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcLadderVertCtrl));
            this.lblStakeLiab = new System.Windows.Forms.Label();
            this.ttSilkAdditionalData = new System.Windows.Forms.ToolTip(this.components);
            this.ttLmsButton = new System.Windows.Forms.ToolTip(this.components);
            this.txtStake = new System.Windows.Forms.TextBox();
            this.picLadder = new System.Windows.Forms.PictureBox();
            this.btnLMS = new System.Windows.Forms.Button();
            this.btnStake0 = new System.Windows.Forms.Button();
            this.btnStake1 = new System.Windows.Forms.Button();
            this.btnStake2 = new System.Windows.Forms.Button();
            this.pnlMatched = new NortaTor.Controls.UcPanelScroll();
            this.btnStake9 = new System.Windows.Forms.Button();
            this.btnStake3 = new System.Windows.Forms.Button();
            this.pnlDonji = new System.Windows.Forms.Panel();
            this.tlpBets = new System.Windows.Forms.TableLayoutPanel();
            this.pnlUnmatched = new NortaTor.Controls.UcPanelScroll();
            this.tlpBetsMiddle = new System.Windows.Forms.TableLayoutPanel();
            this.ucStakeLiab = new NortaTor.Controls.UcStakeLiability();
            this.btnCancelAll = new System.Windows.Forms.Button();
            this.tlpStakes = new System.Windows.Forms.TableLayoutPanel();
            this.btnStake6 = new System.Windows.Forms.Button();
            this.btnStake5 = new System.Windows.Forms.Button();
            this.btnStake8 = new System.Windows.Forms.Button();
            this.btnStake7 = new System.Windows.Forms.Button();
            this.btnNet = new System.Windows.Forms.Button();
            this.btnStake4 = new System.Windows.Forms.Button();
            this.pnlStakeovi = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnClose = new NortaTor.Controls.UcPicBoxButton();
            this.btnTopMost = new NortaTor.Controls.UcPicBoxButton();
            this.btnFloat = new NortaTor.Controls.UcPicBoxButton();
            this.lblMetadataLink = new System.Windows.Forms.Label();
            this.lblWhatIf = new System.Windows.Forms.Label();
            this.lblRunnerName = new NortaTor.Controls.ClickableLabel();
            this.lblSilkNumber = new System.Windows.Forms.Label();
            this.picSilk = new System.Windows.Forms.PictureBox();
            this.picPriceVolumeChart = new System.Windows.Forms.PictureBox();
            this.lblIshod = new System.Windows.Forms.Label();
            this.ladderScroll = new NortaTor.Controls.LadderScrollCtrl();
            this.ScrollStapici = new System.Windows.Forms.HScrollBar();
            this.ttStapic = new System.Windows.Forms.ToolTip(this.components);
            this.ttCancelAll = new System.Windows.Forms.ToolTip(this.components);
            this.ttNetButton = new System.Windows.Forms.ToolTip(this.components);
            this.ttFloat = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picLadder)).BeginInit();
            this.pnlDonji.SuspendLayout();
            this.tlpBets.SuspendLayout();
            this.tlpBetsMiddle.SuspendLayout();
            this.tlpStakes.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTopMost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStakeLiab
            // 
            this.lblStakeLiab.BackColor = System.Drawing.SystemColors.Control;
            this.lblStakeLiab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStakeLiab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStakeLiab.Location = new System.Drawing.Point(2, 2);
            this.lblStakeLiab.Margin = new System.Windows.Forms.Padding(1);
            this.lblStakeLiab.Name = "lblStakeLiab";
            this.lblStakeLiab.Size = new System.Drawing.Size(67, 19);
            this.lblStakeLiab.TabIndex = 8;
            this.lblStakeLiab.Text = "STAKE";
            this.lblStakeLiab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ttSilkAdditionalData
            // 
            this.ttSilkAdditionalData.ToolTipTitle = "Additional silk data";
            // 
            // txtStake
            // 
            this.txtStake.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStake.Location = new System.Drawing.Point(1, 22);
            this.txtStake.Margin = new System.Windows.Forms.Padding(0);
            this.txtStake.Name = "txtStake";
            this.txtStake.Size = new System.Drawing.Size(69, 22);
            this.txtStake.TabIndex = 0;
            this.txtStake.Text = "2";
            this.txtStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStake.TextChanged += new System.EventHandler(this.TxtStake_TextChanged);
            this.txtStake.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtStake_KeyUp);
            this.txtStake.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TxtStake_MouseUp);
            this.txtStake.Validating += new System.ComponentModel.CancelEventHandler(this.TxtStake_Validating);
            // 
            // picLadder
            // 
            this.picLadder.BackColor = System.Drawing.Color.White;
            this.picLadder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLadder.Location = new System.Drawing.Point(0, 55);
            this.picLadder.Name = "picLadder";
            this.picLadder.Size = new System.Drawing.Size(379, 536);
            this.picLadder.TabIndex = 4;
            this.picLadder.TabStop = false;
            this.picLadder.Paint += new System.Windows.Forms.PaintEventHandler(this.PicLadder_Paint);
            this.picLadder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLadder_MouseClick);
            this.picLadder.MouseEnter += new System.EventHandler(this.PicLadder_MouseEnter);
            this.picLadder.MouseLeave += new System.EventHandler(this.PicLadder_MouseLeave);
            this.picLadder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicLadder_MouseMove);
            // 
            // btnLMS
            // 
            this.btnLMS.BackColor = System.Drawing.Color.Silver;
            this.btnLMS.Enabled = false;
            this.btnLMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLMS.Location = new System.Drawing.Point(70, 1);
            this.btnLMS.Margin = new System.Windows.Forms.Padding(0);
            this.btnLMS.Name = "btnLMS";
            this.btnLMS.Size = new System.Drawing.Size(50, 20);
            this.btnLMS.TabIndex = 1;
            this.btnLMS.Text = "LMS";
            this.btnLMS.UseVisualStyleBackColor = false;
            this.btnLMS.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake0
            // 
            this.btnStake0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake0.Location = new System.Drawing.Point(120, 1);
            this.btnStake0.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake0.Name = "btnStake0";
            this.btnStake0.Size = new System.Drawing.Size(50, 20);
            this.btnStake0.TabIndex = 2;
            this.btnStake0.Text = "2";
            this.btnStake0.UseVisualStyleBackColor = true;
            this.btnStake0.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake1
            // 
            this.btnStake1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake1.Location = new System.Drawing.Point(170, 1);
            this.btnStake1.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake1.Name = "btnStake1";
            this.btnStake1.Size = new System.Drawing.Size(50, 20);
            this.btnStake1.TabIndex = 3;
            this.btnStake1.Text = "10";
            this.btnStake1.UseVisualStyleBackColor = true;
            this.btnStake1.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake2
            // 
            this.btnStake2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake2.Location = new System.Drawing.Point(220, 1);
            this.btnStake2.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake2.Name = "btnStake2";
            this.btnStake2.Size = new System.Drawing.Size(50, 20);
            this.btnStake2.TabIndex = 4;
            this.btnStake2.Text = "100";
            this.btnStake2.UseVisualStyleBackColor = true;
            this.btnStake2.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // pnlMatched
            // 
            this.pnlMatched.AutoScroll = true;
            this.pnlMatched.BackColor = System.Drawing.Color.White;
            this.pnlMatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMatched.Location = new System.Drawing.Point(202, 0);
            this.pnlMatched.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMatched.Name = "pnlMatched";
            this.pnlMatched.Size = new System.Drawing.Size(174, 116);
            this.pnlMatched.TabIndex = 8;
            // 
            // btnStake9
            // 
            this.btnStake9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake9.Location = new System.Drawing.Point(320, 22);
            this.btnStake9.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake9.Name = "btnStake9";
            this.btnStake9.Size = new System.Drawing.Size(55, 20);
            this.btnStake9.TabIndex = 12;
            this.btnStake9.Text = "2";
            this.btnStake9.UseVisualStyleBackColor = true;
            this.btnStake9.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake3
            // 
            this.btnStake3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake3.Location = new System.Drawing.Point(270, 1);
            this.btnStake3.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake3.Name = "btnStake3";
            this.btnStake3.Size = new System.Drawing.Size(50, 20);
            this.btnStake3.TabIndex = 5;
            this.btnStake3.Text = "200";
            this.btnStake3.UseVisualStyleBackColor = true;
            this.btnStake3.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // pnlDonji
            // 
            this.pnlDonji.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDonji.Controls.Add(this.tlpBets);
            this.pnlDonji.Controls.Add(this.tlpStakes);
            this.pnlDonji.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDonji.Location = new System.Drawing.Point(0, 591);
            this.pnlDonji.Name = "pnlDonji";
            this.pnlDonji.Size = new System.Drawing.Size(380, 164);
            this.pnlDonji.TabIndex = 5;
            // 
            // tlpBets
            // 
            this.tlpBets.ColumnCount = 3;
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.91199F));
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.176008F));
            this.tlpBets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.91199F));
            this.tlpBets.Controls.Add(this.pnlUnmatched, 0, 0);
            this.tlpBets.Controls.Add(this.pnlMatched, 2, 0);
            this.tlpBets.Controls.Add(this.tlpBetsMiddle, 1, 0);
            this.tlpBets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBets.Location = new System.Drawing.Point(0, 44);
            this.tlpBets.Name = "tlpBets";
            this.tlpBets.RowCount = 1;
            this.tlpBets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBets.Size = new System.Drawing.Size(376, 116);
            this.tlpBets.TabIndex = 9;
            // 
            // pnlUnmatched
            // 
            this.pnlUnmatched.AutoScroll = true;
            this.pnlUnmatched.BackColor = System.Drawing.Color.White;
            this.pnlUnmatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnmatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnmatched.Location = new System.Drawing.Point(0, 0);
            this.pnlUnmatched.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUnmatched.Name = "pnlUnmatched";
            this.pnlUnmatched.Size = new System.Drawing.Size(172, 116);
            this.pnlUnmatched.TabIndex = 10;
            // 
            // tlpBetsMiddle
            // 
            this.tlpBetsMiddle.ColumnCount = 1;
            this.tlpBetsMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBetsMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBetsMiddle.Controls.Add(this.ucStakeLiab, 0, 1);
            this.tlpBetsMiddle.Controls.Add(this.btnCancelAll, 0, 0);
            this.tlpBetsMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBetsMiddle.Location = new System.Drawing.Point(172, 0);
            this.tlpBetsMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBetsMiddle.Name = "tlpBetsMiddle";
            this.tlpBetsMiddle.RowCount = 2;
            this.tlpBetsMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBetsMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBetsMiddle.Size = new System.Drawing.Size(30, 116);
            this.tlpBetsMiddle.TabIndex = 11;
            // 
            // ucStakeLiab
            // 
            this.ucStakeLiab.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucStakeLiab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucStakeLiab.Location = new System.Drawing.Point(0, 58);
            this.ucStakeLiab.Margin = new System.Windows.Forms.Padding(0);
            this.ucStakeLiab.Name = "ucStakeLiab";
            this.ucStakeLiab.Size = new System.Drawing.Size(30, 58);
            this.ucStakeLiab.StakeLiabButtonSize = NortaTor.Controls.StakeLiabButtonSize.Small;
            this.ucStakeLiab.TabIndex = 1;
            this.ucStakeLiab.Value = NortaTor.Classes.StakeLiability.Stake;
            this.ucStakeLiab.StakeLiabValueChanged += new System.EventHandler(this.UcStakeLiability_ValueChanged);
            // 
            // btnCancelAll
            // 
            this.btnCancelAll.BackColor = System.Drawing.Color.Red;
            this.btnCancelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelAll.ForeColor = System.Drawing.Color.White;
            this.btnCancelAll.Location = new System.Drawing.Point(0, 0);
            this.btnCancelAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelAll.Name = "btnCancelAll";
            this.btnCancelAll.Size = new System.Drawing.Size(30, 58);
            this.btnCancelAll.TabIndex = 0;
            this.btnCancelAll.Text = "C";
            this.btnCancelAll.UseVisualStyleBackColor = false;
            this.btnCancelAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnCancelAll_MouseDown);
            // 
            // tlpStakes
            // 
            this.tlpStakes.ColumnCount = 7;
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.69918F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.55013F));
            this.tlpStakes.Controls.Add(this.btnStake6, 3, 1);
            this.tlpStakes.Controls.Add(this.btnStake9, 6, 1);
            this.tlpStakes.Controls.Add(this.btnStake5, 2, 1);
            this.tlpStakes.Controls.Add(this.btnStake8, 5, 1);
            this.tlpStakes.Controls.Add(this.btnStake7, 4, 1);
            this.tlpStakes.Controls.Add(this.lblStakeLiab, 0, 0);
            this.tlpStakes.Controls.Add(this.btnLMS, 1, 0);
            this.tlpStakes.Controls.Add(this.btnNet, 6, 0);
            this.tlpStakes.Controls.Add(this.btnStake4, 1, 1);
            this.tlpStakes.Controls.Add(this.btnStake3, 5, 0);
            this.tlpStakes.Controls.Add(this.btnStake2, 4, 0);
            this.tlpStakes.Controls.Add(this.btnStake0, 2, 0);
            this.tlpStakes.Controls.Add(this.txtStake, 0, 1);
            this.tlpStakes.Controls.Add(this.btnStake1, 3, 0);
            this.tlpStakes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpStakes.Location = new System.Drawing.Point(0, 0);
            this.tlpStakes.Margin = new System.Windows.Forms.Padding(1);
            this.tlpStakes.Name = "tlpStakes";
            this.tlpStakes.Padding = new System.Windows.Forms.Padding(1);
            this.tlpStakes.RowCount = 2;
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.Size = new System.Drawing.Size(376, 44);
            this.tlpStakes.TabIndex = 13;
            // 
            // btnStake6
            // 
            this.btnStake6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake6.Location = new System.Drawing.Point(170, 22);
            this.btnStake6.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake6.Name = "btnStake6";
            this.btnStake6.Size = new System.Drawing.Size(50, 20);
            this.btnStake6.TabIndex = 9;
            this.btnStake6.Text = "2";
            this.btnStake6.UseVisualStyleBackColor = true;
            this.btnStake6.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake5
            // 
            this.btnStake5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake5.Location = new System.Drawing.Point(120, 22);
            this.btnStake5.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake5.Name = "btnStake5";
            this.btnStake5.Size = new System.Drawing.Size(50, 20);
            this.btnStake5.TabIndex = 8;
            this.btnStake5.Text = "2";
            this.btnStake5.UseVisualStyleBackColor = true;
            this.btnStake5.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake8
            // 
            this.btnStake8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake8.Location = new System.Drawing.Point(270, 22);
            this.btnStake8.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake8.Name = "btnStake8";
            this.btnStake8.Size = new System.Drawing.Size(50, 20);
            this.btnStake8.TabIndex = 11;
            this.btnStake8.Text = "2";
            this.btnStake8.UseVisualStyleBackColor = true;
            this.btnStake8.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake7
            // 
            this.btnStake7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake7.Location = new System.Drawing.Point(220, 22);
            this.btnStake7.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake7.Name = "btnStake7";
            this.btnStake7.Size = new System.Drawing.Size(50, 20);
            this.btnStake7.TabIndex = 10;
            this.btnStake7.Text = "2";
            this.btnStake7.UseVisualStyleBackColor = true;
            this.btnStake7.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnNet
            // 
            this.btnNet.BackColor = System.Drawing.Color.Silver;
            this.btnNet.Enabled = false;
            this.btnNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNet.Location = new System.Drawing.Point(320, 1);
            this.btnNet.Margin = new System.Windows.Forms.Padding(0);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new System.Drawing.Size(54, 20);
            this.btnNet.TabIndex = 6;
            this.btnNet.Text = "NET";
            this.btnNet.UseVisualStyleBackColor = false;
            this.btnNet.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake4
            // 
            this.btnStake4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStake4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake4.Location = new System.Drawing.Point(70, 22);
            this.btnStake4.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake4.Name = "btnStake4";
            this.btnStake4.Size = new System.Drawing.Size(50, 20);
            this.btnStake4.TabIndex = 7;
            this.btnStake4.Text = "2";
            this.btnStake4.UseVisualStyleBackColor = true;
            this.btnStake4.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // pnlStakeovi
            // 
            this.pnlStakeovi.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlStakeovi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStakeovi.Location = new System.Drawing.Point(0, 0);
            this.pnlStakeovi.Margin = new System.Windows.Forms.Padding(1);
            this.pnlStakeovi.Name = "pnlStakeovi";
            this.pnlStakeovi.Size = new System.Drawing.Size(376, 47);
            this.pnlStakeovi.TabIndex = 3;
            this.pnlStakeovi.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PnlStakeovi_MouseMove);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnTopMost);
            this.pnlTop.Controls.Add(this.btnFloat);
            this.pnlTop.Controls.Add(this.lblMetadataLink);
            this.pnlTop.Controls.Add(this.lblWhatIf);
            this.pnlTop.Controls.Add(this.lblRunnerName);
            this.pnlTop.Controls.Add(this.lblSilkNumber);
            this.pnlTop.Controls.Add(this.picSilk);
            this.pnlTop.Controls.Add(this.picPriceVolumeChart);
            this.pnlTop.Controls.Add(this.lblIshod);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(380, 55);
            this.pnlTop.TabIndex = 3;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PnlGornji_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColorDown = System.Drawing.Color.LightGray;
            this.btnClose.BackColorUp = System.Drawing.Color.White;
            this.btnClose.Image = global::NortaTor.Properties.Resources.cl20;
            this.btnClose.Location = new System.Drawing.Point(354, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 68;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnTopMost
            // 
            this.btnTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTopMost.BackColorDown = System.Drawing.Color.LightGray;
            this.btnTopMost.BackColorUp = System.Drawing.Color.White;
            this.btnTopMost.Image = global::NortaTor.Properties.Resources.ladder_pin_wp_18;
            this.btnTopMost.Location = new System.Drawing.Point(304, 0);
            this.btnTopMost.Name = "btnTopMost";
            this.btnTopMost.Size = new System.Drawing.Size(22, 22);
            this.btnTopMost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnTopMost.TabIndex = 67;
            this.btnTopMost.TabStop = false;
            this.btnTopMost.Visible = false;
            this.btnTopMost.Click += new System.EventHandler(this.BtnTopMost_Click);
            // 
            // btnFloat
            // 
            this.btnFloat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFloat.BackColorDown = System.Drawing.Color.LightGray;
            this.btnFloat.BackColorUp = System.Drawing.Color.White;
            this.btnFloat.Image = global::NortaTor.Properties.Resources.ladder_runner_dock_15;
            this.btnFloat.Location = new System.Drawing.Point(330, 0);
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(21, 22);
            this.btnFloat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnFloat.TabIndex = 66;
            this.btnFloat.TabStop = false;
            this.btnFloat.Click += new System.EventHandler(this.BtnFloat_Click);
            // 
            // lblMetadataLink
            // 
            this.lblMetadataLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMetadataLink.AutoSize = true;
            this.lblMetadataLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMetadataLink.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMetadataLink.ForeColor = System.Drawing.Color.Blue;
            this.lblMetadataLink.Location = new System.Drawing.Point(6, 29);
            this.lblMetadataLink.Name = "lblMetadataLink";
            this.lblMetadataLink.Size = new System.Drawing.Size(19, 17);
            this.lblMetadataLink.TabIndex = 51;
            this.lblMetadataLink.Text = "M";
            this.lblMetadataLink.Visible = false;
            this.lblMetadataLink.Click += new System.EventHandler(this.LblMetadataLink_Click);
            // 
            // lblWhatIf
            // 
            this.lblWhatIf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWhatIf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWhatIf.Location = new System.Drawing.Point(252, 35);
            this.lblWhatIf.Name = "lblWhatIf";
            this.lblWhatIf.Size = new System.Drawing.Size(78, 14);
            this.lblWhatIf.TabIndex = 50;
            this.lblWhatIf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRunnerName
            // 
            this.lblRunnerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRunnerName.AutoSize = true;
            this.lblRunnerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblRunnerName.Location = new System.Drawing.Point(35, 5);
            this.lblRunnerName.Name = "lblRunnerName";
            this.lblRunnerName.Size = new System.Drawing.Size(0, 16);
            this.lblRunnerName.TabIndex = 49;
            this.lblRunnerName.TextChanged += new System.EventHandler(this.LblRunnerName_TextChanged);
            // 
            // lblSilkNumber
            // 
            this.lblSilkNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSilkNumber.BackColor = System.Drawing.Color.White;
            this.lblSilkNumber.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSilkNumber.ForeColor = System.Drawing.Color.Black;
            this.lblSilkNumber.Location = new System.Drawing.Point(30, 0);
            this.lblSilkNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblSilkNumber.Name = "lblSilkNumber";
            this.lblSilkNumber.Size = new System.Drawing.Size(27, 41);
            this.lblSilkNumber.TabIndex = 48;
            this.lblSilkNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSilkNumber.Visible = false;
            // 
            // picSilk
            // 
            this.picSilk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picSilk.Cursor = System.Windows.Forms.Cursors.Default;
            this.picSilk.Location = new System.Drawing.Point(58, 5);
            this.picSilk.Name = "picSilk";
            this.picSilk.Size = new System.Drawing.Size(26, 21);
            this.picSilk.TabIndex = 48;
            this.picSilk.TabStop = false;
            this.picSilk.Visible = false;
            // 
            // picPriceVolumeChart
            // 
            this.picPriceVolumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picPriceVolumeChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPriceVolumeChart.Image = ((System.Drawing.Image)(resources.GetObject("picPriceVolumeChart.Image")));
            this.picPriceVolumeChart.Location = new System.Drawing.Point(3, 3);
            this.picPriceVolumeChart.Name = "picPriceVolumeChart";
            this.picPriceVolumeChart.Size = new System.Drawing.Size(26, 23);
            this.picPriceVolumeChart.TabIndex = 47;
            this.picPriceVolumeChart.TabStop = false;
            this.picPriceVolumeChart.Click += new System.EventHandler(this.PicPriceVolumeChart_Click);
            // 
            // lblIshod
            // 
            this.lblIshod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIshod.AutoSize = true;
            this.lblIshod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIshod.Location = new System.Drawing.Point(59, 35);
            this.lblIshod.Name = "lblIshod";
            this.lblIshod.Size = new System.Drawing.Size(100, 13);
            this.lblIshod.TabIndex = 46;
            this.lblIshod.Text = "<ishod opklade>";
            // 
            // ladderScroll
            // 
            this.ladderScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.ladderScroll.HorizOldWinPomeraj = 0;
            this.ladderScroll.IndexValue = 350;
            this.ladderScroll.LargeChange = 20;
            this.ladderScroll.Location = new System.Drawing.Point(379, 55);
            this.ladderScroll.Maximum = 350;
            this.ladderScroll.Name = "ladderScroll";
            this.ladderScroll.Parked = false;
            this.ladderScroll.Size = new System.Drawing.Size(1, 536);
            this.ladderScroll.SmallChange = 2;
            this.ladderScroll.TabIndex = 6;
            this.ladderScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LadderScroll_Scroll);
            // 
            // ScrollStapici
            // 
            this.ScrollStapici.Location = new System.Drawing.Point(31, 572);
            this.ScrollStapici.Name = "ScrollStapici";
            this.ScrollStapici.Size = new System.Drawing.Size(95, 17);
            this.ScrollStapici.TabIndex = 7;
            this.ScrollStapici.Value = 100;
            this.ScrollStapici.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollStapici_Scroll);
            // 
            // UcLadderVertCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ScrollStapici);
            this.Controls.Add(this.picLadder);
            this.Controls.Add(this.ladderScroll);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlDonji);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "UcLadderVertCtrl";
            this.Size = new System.Drawing.Size(380, 755);
            this.Load += new System.EventHandler(this.UcLadderVertCtrl_Load);
            this.SizeChanged += new System.EventHandler(this.UcLadderCtrl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picLadder)).EndInit();
            this.pnlDonji.ResumeLayout(false);
            this.tlpBets.ResumeLayout(false);
            this.tlpBetsMiddle.ResumeLayout(false);
            this.tlpStakes.ResumeLayout(false);
            this.tlpStakes.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTopMost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip ttSilkAdditionalData;
        private System.Windows.Forms.ToolTip ttLmsButton;
        private System.Windows.Forms.TextBox txtStake;
        private System.Windows.Forms.PictureBox picLadder;
        private System.Windows.Forms.Button btnLMS;
        private System.Windows.Forms.Button btnStake0;
        private System.Windows.Forms.Button btnStake1;
        private System.Windows.Forms.Button btnStake2;
        private NortaTor.Controls.UcPanelScroll pnlMatched;
        private System.Windows.Forms.Button btnStake9;
        private System.Windows.Forms.Button btnStake3;
        private System.Windows.Forms.Panel pnlDonji;
        private System.Windows.Forms.Panel pnlStakeovi;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblSilkNumber;
        private System.Windows.Forms.PictureBox picSilk;
        private System.Windows.Forms.PictureBox picPriceVolumeChart;
        private System.Windows.Forms.Label lblIshod;
        private NortaTor.Controls.ClickableLabel lblRunnerName;
        private NortaTor.Controls.LadderScrollCtrl ladderScroll;
        private System.Windows.Forms.Button btnNet;
        private System.Windows.Forms.Button btnStake5;
        private System.Windows.Forms.Button btnStake6;
        private System.Windows.Forms.Button btnStake7;
        private System.Windows.Forms.Button btnStake4;
        private System.Windows.Forms.Button btnStake8;
        private System.Windows.Forms.TableLayoutPanel tlpBets;
        private NortaTor.Controls.UcPanelScroll pnlUnmatched;
        private System.Windows.Forms.TableLayoutPanel tlpBetsMiddle;
        private NortaTor.Controls.UcStakeLiability ucStakeLiab;
        private System.Windows.Forms.Button btnCancelAll;
        private System.Windows.Forms.Label lblWhatIf;
        private System.Windows.Forms.Label lblStakeLiab;
        private System.Windows.Forms.Label lblMetadataLink;
        public System.Windows.Forms.HScrollBar ScrollStapici;
        private System.Windows.Forms.ToolTip ttStapic;
        private System.Windows.Forms.ToolTip ttCancelAll;
        private System.Windows.Forms.ToolTip ttNetButton;
        private NortaTor.Controls.UcPicBoxButton btnClose;
        private NortaTor.Controls.UcPicBoxButton btnTopMost;
        private NortaTor.Controls.UcPicBoxButton btnFloat;
        private System.Windows.Forms.TableLayoutPanel tlpStakes;
        private System.Windows.Forms.ToolTip ttFloat;
    }
}
