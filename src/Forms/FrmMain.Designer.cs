namespace NortaTor.Forms
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList ilWalletRefresh;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties3 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties4 = new PresentationControls.CheckBoxProperties();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataLoggerMarketsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRadar = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.picBackLayHeader = new System.Windows.Forms.PictureBox();
            this.ilWalletRefresh = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblsCalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblsSeparator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblsTotalMatched = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblsSeparator2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnsDutchAll = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.tcLeft = new System.Windows.Forms.TabControl();
            this.tpLeftMenu = new System.Windows.Forms.TabPage();
            this.tcMenu = new System.Windows.Forms.TabControl();
            this.tpMNavAll = new System.Windows.Forms.TabPage();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.ctxFavouritesAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddToFavourites = new System.Windows.Forms.ToolStripMenuItem();
            this.addToTextLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToSuspendedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFavouritesAdd = new System.Windows.Forms.Button();
            this.btnRefreshMenuMarkets = new System.Windows.Forms.Button();
            this.tpMNavSearch = new System.Windows.Forms.TabPage();
            this.tvMNavSearch = new System.Windows.Forms.TreeView();
            this.ctxMNavSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxiMNavSearchAddToFavs = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxiMNavBackToFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilterAddToSUSPENDED = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMNavEM1 = new System.Windows.Forms.Button();
            this.btnMNavEM2 = new System.Windows.Forms.Button();
            this.btnMNavEM3 = new System.Windows.Forms.Button();
            this.ucSavedFilterParams = new NortaTor.Controls.UcSavedFilterParams();
            this.ucSaveFilterParams = new NortaTor.Controls.UcSaveFilterParams();
            this.btnMNavSearch = new System.Windows.Forms.Button();
            this.tlpMNavTimeRange = new System.Windows.Forms.TableLayoutPanel();
            this.lblMNavStartsIn = new System.Windows.Forms.Label();
            this.btnMNavStartsUnit = new System.Windows.Forms.Button();
            this.lblMNavAgo = new System.Windows.Forms.Label();
            this.numMNavStartsIn = new System.Windows.Forms.NumericUpDown();
            this.chkMNavNotGoingInPlay = new System.Windows.Forms.CheckBox();
            this.chkMNavInPlay = new System.Windows.Forms.CheckBox();
            this.chkMNavGoingInPlay = new System.Windows.Forms.CheckBox();
            this.chcmbMarketTypes = new PresentationControls.CheckBoxComboBox();
            this.chcmbEventTypes = new PresentationControls.CheckBoxComboBox();
            this.chcmbCountries = new PresentationControls.CheckBoxComboBox();
            this.cmbMNavMarketSort = new NortaTor.Controls.ComboBoxWM();
            this.txtMNavText = new NortaTor.Controls.UcTextBoxPlaceHolder();
            this.tpMNavActiveBets = new System.Windows.Forms.TabPage();
            this.tvActiveBets = new System.Windows.Forms.TreeView();
            this.lblActiveBetsResultsCaption = new System.Windows.Forms.Label();
            this.pnlActiveBetsHeader = new System.Windows.Forms.Panel();
            this.btnActiveBetsSearch = new System.Windows.Forms.Button();
            this.chcmbActiveBetsEventTypes = new PresentationControls.CheckBoxComboBox();
            this.chkActiveBetsUnmatched = new System.Windows.Forms.CheckBox();
            this.chkActiveBetsMatched = new System.Windows.Forms.CheckBox();
            this.tpLeftBets = new System.Windows.Forms.TabPage();
            this.scLeftBets = new System.Windows.Forms.SplitContainer();
            this.pnlUnmatched = new System.Windows.Forms.Panel();
            this.pnlLeftBetsUnmatched = new System.Windows.Forms.Panel();
            this.btnBetsCancelAll = new System.Windows.Forms.Button();
            this.lblLeftBetsUnmatched = new System.Windows.Forms.Label();
            this.tlpLeftUnmatchedHeader = new System.Windows.Forms.TableLayoutPanel();
            this.lblProfit = new System.Windows.Forms.Label();
            this.lblStake = new System.Windows.Forms.Label();
            this.lblOdds = new System.Windows.Forms.Label();
            this.pnlMatched = new System.Windows.Forms.Panel();
            this.lblLeftBetsMatched = new System.Windows.Forms.Label();
            this.tlpLeftMatchedHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tpLeftFavourites = new System.Windows.Forms.TabPage();
            this.tvFavourites = new System.Windows.Forms.TreeView();
            this.ctxFavouritesRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.addToTextLogToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddToSuspendedFavs = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefreshMenuFavourites = new System.Windows.Forms.Button();
            this.btnFavouritesRemove = new System.Windows.Forms.Button();
            this.btnFavouritesClearAll = new System.Windows.Forms.Button();
            this.tpLeftSelections = new System.Windows.Forms.TabPage();
            this.pnlRunnerSelections = new System.Windows.Forms.Panel();
            this.btnLeftSelectionsAll = new System.Windows.Forms.Button();
            this.lblLeftLadderRunners = new System.Windows.Forms.Label();
            this.tpLeftTools = new System.Windows.Forms.TabPage();
            this.tlpLeftHeader = new System.Windows.Forms.TableLayoutPanel();
            this.lblPracticeMode = new System.Windows.Forms.Label();
            this.lblUserObjectCount = new System.Windows.Forms.Label();
            this.tlpHeadPanelWallet = new System.Windows.Forms.TableLayoutPanel();
            this.lblApi = new System.Windows.Forms.Label();
            this.picApi = new System.Windows.Forms.PictureBox();
            this.picWallet = new System.Windows.Forms.PictureBox();
            this.lblWalletUK = new NortaTor.Controls.UcHideableLabel();
            this.tlpHeaderUsername = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeaderUsername = new NortaTor.Controls.UcHideableLabel();
            this.picHeaderUsername = new System.Windows.Forms.PictureBox();
            this.tcMarkets = new NortaTor.Controls.UcTabControl();
            this.ctxTabPage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tpMarketHome = new System.Windows.Forms.TabPage();
            this.pnlRunners = new System.Windows.Forms.Panel();
            this.ctxBlank = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlWelcome = new NortaTor.Controls.UcPanelWelcome();
            this.pnlTopMain = new System.Windows.Forms.Panel();
            this.lblMarketName = new NortaTor.Controls.ClickableLabel();
            this.btnLiveVideo = new NortaTor.Controls.UcPicBoxButton();
            this.ucKeepAlive1 = new NortaTor.Controls.UcKeepAlive();
            this.lblOdDoPocetka = new System.Windows.Forms.Label();
            this.marketStatus = new NortaTor.Controls.UcMarketStatus();
            this.lblEventTime = new NortaTor.Controls.ClickableLabel();
            this.tlpTopHead = new System.Windows.Forms.TableLayoutPanel();
            this.lblLogInOut = new System.Windows.Forms.Label();
            this.lblSubResult = new System.Windows.Forms.Label();
            this.ucPrikazMarketa = new NortaTor.Controls.UcPrikazMarketaIzbor();
            this.lblEventName = new NortaTor.Controls.ClickableLabel();
            this.ttWallet = new System.Windows.Forms.ToolTip(this.components);
            this.ttCancelAll = new System.Windows.Forms.ToolTip(this.components);
            this.ttUsername = new System.Windows.Forms.ToolTip(this.components);
            this.timUserObjects = new System.Windows.Forms.Timer(this.components);
            this.gameStatus = new NortaTor.Controls.UcGameStatus();
            this.pnlLogin = new NortaTor.Controls.UcPanelLogin();
            this.ucCancelAlll = new NortaTor.F.CancelAlll.UcCancelAll();
            this.ttLiveVideo = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackLayHeader)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.tcLeft.SuspendLayout();
            this.tpLeftMenu.SuspendLayout();
            this.tcMenu.SuspendLayout();
            this.tpMNavAll.SuspendLayout();
            this.ctxFavouritesAdd.SuspendLayout();
            this.tpMNavSearch.SuspendLayout();
            this.ctxMNavSearch.SuspendLayout();
            this.tlpMNavTimeRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMNavStartsIn)).BeginInit();
            this.tpMNavActiveBets.SuspendLayout();
            this.pnlActiveBetsHeader.SuspendLayout();
            this.tpLeftBets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scLeftBets)).BeginInit();
            this.scLeftBets.Panel1.SuspendLayout();
            this.scLeftBets.Panel2.SuspendLayout();
            this.scLeftBets.SuspendLayout();
            this.pnlLeftBetsUnmatched.SuspendLayout();
            this.tlpLeftUnmatchedHeader.SuspendLayout();
            this.tlpLeftMatchedHeader.SuspendLayout();
            this.tpLeftFavourites.SuspendLayout();
            this.ctxFavouritesRemove.SuspendLayout();
            this.tpLeftSelections.SuspendLayout();
            this.tlpLeftHeader.SuspendLayout();
            this.tlpHeadPanelWallet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picApi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWallet)).BeginInit();
            this.tlpHeaderUsername.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderUsername)).BeginInit();
            this.tcMarkets.SuspendLayout();
            this.ctxTabPage.SuspendLayout();
            this.tpMarketHome.SuspendLayout();
            this.pnlTopMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLiveVideo)).BeginInit();
            this.tlpTopHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.White;
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.testToolStripMenuItem,
            this.tsmiRadar});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1364, 26);
            this.menuStrip.TabIndex = 23;
            this.menuStrip.Text = "menuStrip1";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "&Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentationToolStripMenuItem,
            this.dataLoggerMarketsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // documentationToolStripMenuItem
            // 
            this.documentationToolStripMenuItem.Name = "documentationToolStripMenuItem";
            this.documentationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.documentationToolStripMenuItem.Text = "&User Guide";
            this.documentationToolStripMenuItem.Click += new System.EventHandler(this.DocumentationToolStripMenuItem_Click);
            // 
            // dataLoggerMarketsToolStripMenuItem
            // 
            this.dataLoggerMarketsToolStripMenuItem.Name = "dataLoggerMarketsToolStripMenuItem";
            this.dataLoggerMarketsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dataLoggerMarketsToolStripMenuItem.Text = "Data logger markets";
            this.dataLoggerMarketsToolStripMenuItem.Visible = false;
            this.dataLoggerMarketsToolStripMenuItem.Click += new System.EventHandler(this.DataLoggerMarketsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.testToolStripMenuItem.Text = "Testtt";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.TestToolStripMenuItem_Click);
            // 
            // tsmiRadar
            // 
            this.tsmiRadar.Name = "tsmiRadar";
            this.tsmiRadar.Size = new System.Drawing.Size(49, 20);
            this.tsmiRadar.Text = "Radar";
            this.tsmiRadar.Visible = false;
            this.tsmiRadar.Click += new System.EventHandler(this.TsmiRadar_Click);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Gainsboro;
            this.panelTop.Controls.Add(this.picBackLayHeader);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1364, 1);
            this.panelTop.TabIndex = 24;
            // 
            // picBackLayHeader
            // 
            this.picBackLayHeader.Image = ((System.Drawing.Image)(resources.GetObject("picBackLayHeader.Image")));
            this.picBackLayHeader.Location = new System.Drawing.Point(1163, 41);
            this.picBackLayHeader.Name = "picBackLayHeader";
            this.picBackLayHeader.Size = new System.Drawing.Size(77, 13);
            this.picBackLayHeader.TabIndex = 3;
            this.picBackLayHeader.TabStop = false;
            this.picBackLayHeader.Visible = false;
            // 
            // ilWalletRefresh
            // 
            this.ilWalletRefresh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilWalletRefresh.ImageStream")));
            this.ilWalletRefresh.TransparentColor = System.Drawing.Color.Transparent;
            this.ilWalletRefresh.Images.SetKeyName(0, "refresh blue.png");
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblsCalc,
            this.lblsStatus,
            this.lblsSeparator1,
            this.lblsTotalMatched,
            this.lblsSeparator2,
            this.btnsDutchAll});
            this.statusStrip.Location = new System.Drawing.Point(0, 708);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1364, 26);
            this.statusStrip.TabIndex = 25;
            // 
            // lblsCalc
            // 
            this.lblsCalc.AutoSize = false;
            this.lblsCalc.AutoToolTip = true;
            this.lblsCalc.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblsCalc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblsCalc.Image = global::NortaTor.Properties.Resources.calc_s;
            this.lblsCalc.IsLink = true;
            this.lblsCalc.Margin = new System.Windows.Forms.Padding(0);
            this.lblsCalc.Name = "lblsCalc";
            this.lblsCalc.Size = new System.Drawing.Size(26, 26);
            this.lblsCalc.Text = "Start Win Calculator";
            this.lblsCalc.ToolTipText = "Start Win Calculator";
            this.lblsCalc.Click += new System.EventHandler(this.LblCalc_Click);
            // 
            // lblsStatus
            // 
            this.lblsStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblsStatus.Name = "lblsStatus";
            this.lblsStatus.Size = new System.Drawing.Size(793, 21);
            this.lblsStatus.Spring = true;
            this.lblsStatus.Text = "Software license expiration date: /";
            this.lblsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblsStatus.Visible = false;
            // 
            // lblsSeparator1
            // 
            this.lblsSeparator1.AutoSize = false;
            this.lblsSeparator1.Name = "lblsSeparator1";
            this.lblsSeparator1.Size = new System.Drawing.Size(100, 21);
            // 
            // lblsTotalMatched
            // 
            this.lblsTotalMatched.Name = "lblsTotalMatched";
            this.lblsTotalMatched.Size = new System.Drawing.Size(130, 21);
            this.lblsTotalMatched.Text = "Total Matched: 0,000.00";
            this.lblsTotalMatched.Visible = false;
            // 
            // lblsSeparator2
            // 
            this.lblsSeparator2.AutoSize = false;
            this.lblsSeparator2.Name = "lblsSeparator2";
            this.lblsSeparator2.Size = new System.Drawing.Size(200, 21);
            // 
            // btnsDutchAll
            // 
            this.btnsDutchAll.AutoSize = false;
            this.btnsDutchAll.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.btnsDutchAll.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.btnsDutchAll.Enabled = false;
            this.btnsDutchAll.Name = "btnsDutchAll";
            this.btnsDutchAll.Size = new System.Drawing.Size(100, 21);
            this.btnsDutchAll.Text = "DUTCH ALL";
            this.btnsDutchAll.Visible = false;
            this.btnsDutchAll.Click += new System.EventHandler(this.BtnsDutchAll_Click);
            this.btnsDutchAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnsDutchAll_MouseDown);
            this.btnsDutchAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnsDutchAll_MouseUp);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.scMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 25);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1364, 683);
            this.pnlMain.TabIndex = 26;
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Margin = new System.Windows.Forms.Padding(0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.scMain.Panel1.Controls.Add(this.tcLeft);
            this.scMain.Panel1.Controls.Add(this.tlpLeftHeader);
            this.scMain.Panel1.Controls.Add(this.tlpHeaderUsername);
            this.scMain.Panel1MinSize = 360;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.scMain.Panel2.Controls.Add(this.tcMarkets);
            this.scMain.Panel2.Controls.Add(this.pnlTopMain);
            this.scMain.Panel2MinSize = 400;
            this.scMain.Size = new System.Drawing.Size(1364, 683);
            this.scMain.SplitterDistance = 360;
            this.scMain.SplitterWidth = 3;
            this.scMain.TabIndex = 24;
            this.scMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.ScMain_SplitterMoved);
            // 
            // tcLeft
            // 
            this.tcLeft.Controls.Add(this.tpLeftMenu);
            this.tcLeft.Controls.Add(this.tpLeftFavourites);
            this.tcLeft.Controls.Add(this.tpLeftSelections);
            this.tcLeft.Controls.Add(this.tpLeftTools);
            this.tcLeft.Controls.Add(this.tpLeftBets);
            this.tcLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcLeft.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcLeft.Location = new System.Drawing.Point(0, 94);
            this.tcLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tcLeft.Name = "tcLeft";
            this.tcLeft.Padding = new System.Drawing.Point(3, 3);
            this.tcLeft.SelectedIndex = 0;
            this.tcLeft.Size = new System.Drawing.Size(360, 589);
            this.tcLeft.TabIndex = 11;
            this.tcLeft.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TcLeft_DrawItem);
            // 
            // tpLeftMenu
            // 
            this.tpLeftMenu.Controls.Add(this.tcMenu);
            this.tpLeftMenu.Location = new System.Drawing.Point(4, 25);
            this.tpLeftMenu.Name = "tpLeftMenu";
            this.tpLeftMenu.Size = new System.Drawing.Size(352, 560);
            this.tpLeftMenu.TabIndex = 0;
            this.tpLeftMenu.Text = "Menu";
            this.tpLeftMenu.UseVisualStyleBackColor = true;
            // 
            // tcMenu
            // 
            this.tcMenu.Controls.Add(this.tpMNavAll);
            this.tcMenu.Controls.Add(this.tpMNavSearch);
            this.tcMenu.Controls.Add(this.tpMNavActiveBets);
            this.tcMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMenu.Location = new System.Drawing.Point(0, 0);
            this.tcMenu.Name = "tcMenu";
            this.tcMenu.SelectedIndex = 0;
            this.tcMenu.Size = new System.Drawing.Size(352, 560);
            this.tcMenu.TabIndex = 0;
            this.tcMenu.SelectedIndexChanged += new System.EventHandler(this.TcMenu_SelectedIndexChanged);
            // 
            // tpMNavAll
            // 
            this.tpMNavAll.Controls.Add(this.tvMain);
            this.tpMNavAll.Controls.Add(this.btnFavouritesAdd);
            this.tpMNavAll.Controls.Add(this.btnRefreshMenuMarkets);
            this.tpMNavAll.Location = new System.Drawing.Point(4, 25);
            this.tpMNavAll.Margin = new System.Windows.Forms.Padding(0);
            this.tpMNavAll.Name = "tpMNavAll";
            this.tpMNavAll.Padding = new System.Windows.Forms.Padding(3);
            this.tpMNavAll.Size = new System.Drawing.Size(344, 531);
            this.tpMNavAll.TabIndex = 0;
            this.tpMNavAll.Text = "All";
            this.tpMNavAll.UseVisualStyleBackColor = true;
            // 
            // tvMain
            // 
            this.tvMain.BackColor = System.Drawing.Color.White;
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMain.ContextMenuStrip = this.ctxFavouritesAdd;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvMain.ForeColor = System.Drawing.Color.Black;
            this.tvMain.ItemHeight = 16;
            this.tvMain.Location = new System.Drawing.Point(3, 3);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new System.Drawing.Size(338, 471);
            this.tvMain.TabIndex = 13;
            this.tvMain.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.Tv_AfterExpand);
            this.tvMain.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Tv_NodeMouseClick);
            this.tvMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tv_KeyPress);
            this.tvMain.MouseEnter += new System.EventHandler(this.Tv_MouseEnter);
            this.tvMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TpMNavAll_MouseDown);
            // 
            // ctxFavouritesAdd
            // 
            this.ctxFavouritesAdd.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxFavouritesAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddToFavourites,
            this.addToTextLogToolStripMenuItem,
            this.addToSuspendedToolStripMenuItem});
            this.ctxFavouritesAdd.Name = "contextMenuEvents";
            this.ctxFavouritesAdd.Size = new System.Drawing.Size(178, 70);
            this.ctxFavouritesAdd.Opening += new System.ComponentModel.CancelEventHandler(this.CtxFavouritesAdd_Opening);
            // 
            // toolStripMenuItemAddToFavourites
            // 
            this.toolStripMenuItemAddToFavourites.Name = "toolStripMenuItemAddToFavourites";
            this.toolStripMenuItemAddToFavourites.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemAddToFavourites.Text = "Add to favourites";
            this.toolStripMenuItemAddToFavourites.Click += new System.EventHandler(this.ToolStripMenuItemAddToFavourites_Click);
            // 
            // addToTextLogToolStripMenuItem
            // 
            this.addToTextLogToolStripMenuItem.Name = "addToTextLogToolStripMenuItem";
            this.addToTextLogToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.addToTextLogToolStripMenuItem.Text = "Add to text log";
            this.addToTextLogToolStripMenuItem.Visible = false;
            this.addToTextLogToolStripMenuItem.Click += new System.EventHandler(this.AddToTextLogToolStripMenuItem_Click);
            // 
            // addToSuspendedToolStripMenuItem
            // 
            this.addToSuspendedToolStripMenuItem.Name = "addToSuspendedToolStripMenuItem";
            this.addToSuspendedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.addToSuspendedToolStripMenuItem.Text = "Add to SUSPENDED";
            this.addToSuspendedToolStripMenuItem.Click += new System.EventHandler(this.AddToSuspendedToolStripMenuItem_Click);
            // 
            // btnFavouritesAdd
            // 
            this.btnFavouritesAdd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnFavouritesAdd.Location = new System.Drawing.Point(3, 474);
            this.btnFavouritesAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnFavouritesAdd.Name = "btnFavouritesAdd";
            this.btnFavouritesAdd.Size = new System.Drawing.Size(338, 27);
            this.btnFavouritesAdd.TabIndex = 33;
            this.btnFavouritesAdd.Text = "Add to favourites";
            this.btnFavouritesAdd.UseVisualStyleBackColor = true;
            this.btnFavouritesAdd.Click += new System.EventHandler(this.BtnFavouritesAdd_Click);
            // 
            // btnRefreshMenuMarkets
            // 
            this.btnRefreshMenuMarkets.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnRefreshMenuMarkets.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefreshMenuMarkets.Location = new System.Drawing.Point(3, 501);
            this.btnRefreshMenuMarkets.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefreshMenuMarkets.Name = "btnRefreshMenuMarkets";
            this.btnRefreshMenuMarkets.Size = new System.Drawing.Size(338, 27);
            this.btnRefreshMenuMarkets.TabIndex = 32;
            this.btnRefreshMenuMarkets.Text = "Refresh menu";
            this.btnRefreshMenuMarkets.UseVisualStyleBackColor = true;
            this.btnRefreshMenuMarkets.Click += new System.EventHandler(this.BtnRefreshMenu_Click);
            // 
            // tpMNavSearch
            // 
            this.tpMNavSearch.Controls.Add(this.tvMNavSearch);
            this.tpMNavSearch.Controls.Add(this.btnMNavEM1);
            this.tpMNavSearch.Controls.Add(this.btnMNavEM2);
            this.tpMNavSearch.Controls.Add(this.btnMNavEM3);
            this.tpMNavSearch.Controls.Add(this.ucSavedFilterParams);
            this.tpMNavSearch.Controls.Add(this.ucSaveFilterParams);
            this.tpMNavSearch.Controls.Add(this.btnMNavSearch);
            this.tpMNavSearch.Controls.Add(this.tlpMNavTimeRange);
            this.tpMNavSearch.Controls.Add(this.chkMNavNotGoingInPlay);
            this.tpMNavSearch.Controls.Add(this.chkMNavInPlay);
            this.tpMNavSearch.Controls.Add(this.chkMNavGoingInPlay);
            this.tpMNavSearch.Controls.Add(this.chcmbMarketTypes);
            this.tpMNavSearch.Controls.Add(this.chcmbEventTypes);
            this.tpMNavSearch.Controls.Add(this.chcmbCountries);
            this.tpMNavSearch.Controls.Add(this.cmbMNavMarketSort);
            this.tpMNavSearch.Controls.Add(this.txtMNavText);
            this.tpMNavSearch.Location = new System.Drawing.Point(4, 22);
            this.tpMNavSearch.Name = "tpMNavSearch";
            this.tpMNavSearch.Padding = new System.Windows.Forms.Padding(1);
            this.tpMNavSearch.Size = new System.Drawing.Size(344, 534);
            this.tpMNavSearch.TabIndex = 1;
            this.tpMNavSearch.Text = "Filter";
            this.tpMNavSearch.UseVisualStyleBackColor = true;
            this.tpMNavSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TpMNavSearch_MouseDown);
            // 
            // tvMNavSearch
            // 
            this.tvMNavSearch.CheckBoxes = true;
            this.tvMNavSearch.ContextMenuStrip = this.ctxMNavSearch;
            this.tvMNavSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMNavSearch.Location = new System.Drawing.Point(1, 1);
            this.tvMNavSearch.Name = "tvMNavSearch";
            this.tvMNavSearch.Size = new System.Drawing.Size(342, 0);
            this.tvMNavSearch.TabIndex = 63;
            this.tvMNavSearch.Visible = false;
            this.tvMNavSearch.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TvMNavSearch_AfterCheck);
            this.tvMNavSearch.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.Tv_AfterExpand);
            this.tvMNavSearch.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Tv_NodeMouseClick);
            this.tvMNavSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TvMNavEventsMarkets_KeyDown);
            this.tvMNavSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tv_KeyPress);
            this.tvMNavSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TvMNavSearch_MouseDown);
            this.tvMNavSearch.MouseEnter += new System.EventHandler(this.Tv_MouseEnter);
            // 
            // ctxMNavSearch
            // 
            this.ctxMNavSearch.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxMNavSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxiMNavSearchAddToFavs,
            this.ctxiMNavBackToFilter,
            this.tsmiFilterAddToSUSPENDED});
            this.ctxMNavSearch.Name = "contextMenuEvents";
            this.ctxMNavSearch.Size = new System.Drawing.Size(178, 70);
            // 
            // ctxiMNavSearchAddToFavs
            // 
            this.ctxiMNavSearchAddToFavs.Name = "ctxiMNavSearchAddToFavs";
            this.ctxiMNavSearchAddToFavs.Size = new System.Drawing.Size(177, 22);
            this.ctxiMNavSearchAddToFavs.Text = "Add to favourites";
            this.ctxiMNavSearchAddToFavs.Click += new System.EventHandler(this.CtxiMNavSearchAddToFavs_Click);
            // 
            // ctxiMNavBackToFilter
            // 
            this.ctxiMNavBackToFilter.Name = "ctxiMNavBackToFilter";
            this.ctxiMNavBackToFilter.Size = new System.Drawing.Size(177, 22);
            this.ctxiMNavBackToFilter.Text = "Back to filter";
            this.ctxiMNavBackToFilter.Click += new System.EventHandler(this.CtxiMNavBackToFilter_Click);
            // 
            // tsmiFilterAddToSUSPENDED
            // 
            this.tsmiFilterAddToSUSPENDED.Name = "tsmiFilterAddToSUSPENDED";
            this.tsmiFilterAddToSUSPENDED.Size = new System.Drawing.Size(177, 22);
            this.tsmiFilterAddToSUSPENDED.Text = "Add to SUSPENDED";
            this.tsmiFilterAddToSUSPENDED.Click += new System.EventHandler(this.TsmiFilterAddToSUSPENDED_Click);
            // 
            // btnMNavEM1
            // 
            this.btnMNavEM1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMNavEM1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMNavEM1.Location = new System.Drawing.Point(1, -206);
            this.btnMNavEM1.Margin = new System.Windows.Forms.Padding(1);
            this.btnMNavEM1.Name = "btnMNavEM1";
            this.btnMNavEM1.Size = new System.Drawing.Size(342, 27);
            this.btnMNavEM1.TabIndex = 60;
            this.btnMNavEM1.Text = "Refresh menu";
            this.btnMNavEM1.UseVisualStyleBackColor = true;
            this.btnMNavEM1.Click += new System.EventHandler(this.BtnMNavEM1_Click);
            // 
            // btnMNavEM2
            // 
            this.btnMNavEM2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMNavEM2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMNavEM2.Location = new System.Drawing.Point(1, -179);
            this.btnMNavEM2.Margin = new System.Windows.Forms.Padding(1);
            this.btnMNavEM2.Name = "btnMNavEM2";
            this.btnMNavEM2.Size = new System.Drawing.Size(342, 27);
            this.btnMNavEM2.TabIndex = 61;
            this.btnMNavEM2.Text = "Save filter parameters";
            this.btnMNavEM2.UseVisualStyleBackColor = true;
            this.btnMNavEM2.Visible = false;
            this.btnMNavEM2.Click += new System.EventHandler(this.BtnMNavEM2_Click);
            // 
            // btnMNavEM3
            // 
            this.btnMNavEM3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMNavEM3.Location = new System.Drawing.Point(1, -152);
            this.btnMNavEM3.Margin = new System.Windows.Forms.Padding(1);
            this.btnMNavEM3.Name = "btnMNavEM3";
            this.btnMNavEM3.Size = new System.Drawing.Size(342, 27);
            this.btnMNavEM3.TabIndex = 62;
            this.btnMNavEM3.Text = "Saved filters";
            this.btnMNavEM3.UseVisualStyleBackColor = true;
            this.btnMNavEM3.Click += new System.EventHandler(this.BtnMNavEM3_Click);
            // 
            // ucSavedFilterParams
            // 
            this.ucSavedFilterParams.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucSavedFilterParams.Location = new System.Drawing.Point(1, -125);
            this.ucSavedFilterParams.Margin = new System.Windows.Forms.Padding(2, 14, 2, 14);
            this.ucSavedFilterParams.Name = "ucSavedFilterParams";
            this.ucSavedFilterParams.Padding = new System.Windows.Forms.Padding(2);
            this.ucSavedFilterParams.Size = new System.Drawing.Size(342, 524);
            this.ucSavedFilterParams.TabIndex = 65;
            this.ucSavedFilterParams.MarketSearchLoad += new NortaTor.Controls.UcSavedFilterParams.FilterParamsMarketSearch(this.UcSavedFilterParams_MarketSearchLoad);
            // 
            // ucSaveFilterParams
            // 
            this.ucSaveFilterParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucSaveFilterParams.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucSaveFilterParams.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.ucSaveFilterParams.Location = new System.Drawing.Point(1, 399);
            this.ucSaveFilterParams.Margin = new System.Windows.Forms.Padding(4);
            this.ucSaveFilterParams.Name = "ucSaveFilterParams";
            this.ucSaveFilterParams.Padding = new System.Windows.Forms.Padding(2);
            this.ucSaveFilterParams.Size = new System.Drawing.Size(342, 134);
            this.ucSaveFilterParams.TabIndex = 64;
            this.ucSaveFilterParams.CreateNamedSearch += new System.EventHandler(this.UcSaveFilterParameters_CreateNamedSearch);
            // 
            // btnMNavSearch
            // 
            this.btnMNavSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnMNavSearch.Location = new System.Drawing.Point(97, 397);
            this.btnMNavSearch.Name = "btnMNavSearch";
            this.btnMNavSearch.Size = new System.Drawing.Size(150, 29);
            this.btnMNavSearch.TabIndex = 59;
            this.btnMNavSearch.Text = "Search";
            this.btnMNavSearch.UseVisualStyleBackColor = true;
            this.btnMNavSearch.Click += new System.EventHandler(this.BtnMNavSearch_Click);
            this.btnMNavSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // tlpMNavTimeRange
            // 
            this.tlpMNavTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMNavTimeRange.ColumnCount = 6;
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMNavTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMNavTimeRange.Controls.Add(this.lblMNavStartsIn, 1, 0);
            this.tlpMNavTimeRange.Controls.Add(this.btnMNavStartsUnit, 3, 0);
            this.tlpMNavTimeRange.Controls.Add(this.lblMNavAgo, 4, 0);
            this.tlpMNavTimeRange.Controls.Add(this.numMNavStartsIn, 2, 0);
            this.tlpMNavTimeRange.Location = new System.Drawing.Point(3, 342);
            this.tlpMNavTimeRange.Name = "tlpMNavTimeRange";
            this.tlpMNavTimeRange.RowCount = 1;
            this.tlpMNavTimeRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMNavTimeRange.Size = new System.Drawing.Size(336, 35);
            this.tlpMNavTimeRange.TabIndex = 58;
            // 
            // lblMNavStartsIn
            // 
            this.lblMNavStartsIn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMNavStartsIn.AutoSize = true;
            this.lblMNavStartsIn.Location = new System.Drawing.Point(47, 0);
            this.lblMNavStartsIn.Name = "lblMNavStartsIn";
            this.lblMNavStartsIn.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblMNavStartsIn.Size = new System.Drawing.Size(113, 22);
            this.lblMNavStartsIn.TabIndex = 50;
            this.lblMNavStartsIn.Text = "Started && Starts in";
            this.lblMNavStartsIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnMNavStartsUnit
            // 
            this.btnMNavStartsUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnMNavStartsUnit.Location = new System.Drawing.Point(222, 3);
            this.btnMNavStartsUnit.Name = "btnMNavStartsUnit";
            this.btnMNavStartsUnit.Size = new System.Drawing.Size(29, 22);
            this.btnMNavStartsUnit.TabIndex = 55;
            this.btnMNavStartsUnit.Text = "h";
            this.btnMNavStartsUnit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMNavStartsUnit.UseVisualStyleBackColor = true;
            this.btnMNavStartsUnit.Click += new System.EventHandler(this.BtnMNavStartsUnit_Click);
            this.btnMNavStartsUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // lblMNavAgo
            // 
            this.lblMNavAgo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMNavAgo.AutoSize = true;
            this.lblMNavAgo.BackColor = System.Drawing.Color.Transparent;
            this.lblMNavAgo.Location = new System.Drawing.Point(257, 0);
            this.lblMNavAgo.Name = "lblMNavAgo";
            this.lblMNavAgo.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblMNavAgo.Size = new System.Drawing.Size(32, 21);
            this.lblMNavAgo.TabIndex = 66;
            this.lblMNavAgo.Text = "ago";
            this.lblMNavAgo.Visible = false;
            // 
            // numMNavStartsIn
            // 
            this.numMNavStartsIn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numMNavStartsIn.Location = new System.Drawing.Point(166, 3);
            this.numMNavStartsIn.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numMNavStartsIn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMNavStartsIn.Name = "numMNavStartsIn";
            this.numMNavStartsIn.Size = new System.Drawing.Size(50, 22);
            this.numMNavStartsIn.TabIndex = 54;
            this.numMNavStartsIn.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numMNavStartsIn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // chkMNavNotGoingInPlay
            // 
            this.chkMNavNotGoingInPlay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkMNavNotGoingInPlay.AutoSize = true;
            this.chkMNavNotGoingInPlay.Location = new System.Drawing.Point(176, 303);
            this.chkMNavNotGoingInPlay.Name = "chkMNavNotGoingInPlay";
            this.chkMNavNotGoingInPlay.Size = new System.Drawing.Size(128, 20);
            this.chkMNavNotGoingInPlay.TabIndex = 53;
            this.chkMNavNotGoingInPlay.Text = "Not going in-play";
            this.chkMNavNotGoingInPlay.UseVisualStyleBackColor = true;
            this.chkMNavNotGoingInPlay.CheckedChanged += new System.EventHandler(this.ChkMNavInPlayGoingInPlay_CheckedChanged);
            // 
            // chkMNavInPlay
            // 
            this.chkMNavInPlay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkMNavInPlay.AutoSize = true;
            this.chkMNavInPlay.Location = new System.Drawing.Point(139, 277);
            this.chkMNavInPlay.Name = "chkMNavInPlay";
            this.chkMNavInPlay.Size = new System.Drawing.Size(67, 20);
            this.chkMNavInPlay.TabIndex = 51;
            this.chkMNavInPlay.Text = "In-play";
            this.chkMNavInPlay.UseVisualStyleBackColor = true;
            this.chkMNavInPlay.CheckedChanged += new System.EventHandler(this.ChkMNavInPlayGoingInPlay_CheckedChanged);
            this.chkMNavInPlay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // chkMNavGoingInPlay
            // 
            this.chkMNavGoingInPlay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkMNavGoingInPlay.AutoSize = true;
            this.chkMNavGoingInPlay.Location = new System.Drawing.Point(41, 303);
            this.chkMNavGoingInPlay.Name = "chkMNavGoingInPlay";
            this.chkMNavGoingInPlay.Size = new System.Drawing.Size(106, 20);
            this.chkMNavGoingInPlay.TabIndex = 52;
            this.chkMNavGoingInPlay.Text = "Going in-play";
            this.chkMNavGoingInPlay.UseVisualStyleBackColor = true;
            this.chkMNavGoingInPlay.CheckedChanged += new System.EventHandler(this.ChkMNavInPlayGoingInPlay_CheckedChanged);
            this.chkMNavGoingInPlay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // chcmbMarketTypes
            // 
            this.chcmbMarketTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chcmbMarketTypes.CheckBoxProperties = checkBoxProperties1;
            this.chcmbMarketTypes.DisplayMemberSingleItem = "";
            this.chcmbMarketTypes.FormattingEnabled = true;
            this.chcmbMarketTypes.Items.AddRange(new object[] {
            "Loading..."});
            this.chcmbMarketTypes.Location = new System.Drawing.Point(20, 182);
            this.chcmbMarketTypes.Name = "chcmbMarketTypes";
            this.chcmbMarketTypes.Size = new System.Drawing.Size(303, 24);
            this.chcmbMarketTypes.TabIndex = 48;
            this.chcmbMarketTypes.WatermarkText = null;
            this.chcmbMarketTypes.DroppedDownEvent += new System.EventHandler(this.ChcmbMarketTypes_DroppedDownEvent);
            this.chcmbMarketTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // chcmbEventTypes
            // 
            this.chcmbEventTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chcmbEventTypes.CheckBoxProperties = checkBoxProperties2;
            this.chcmbEventTypes.DisplayMemberSingleItem = "";
            this.chcmbEventTypes.FormattingEnabled = true;
            this.chcmbEventTypes.Location = new System.Drawing.Point(20, 130);
            this.chcmbEventTypes.Name = "chcmbEventTypes";
            this.chcmbEventTypes.Size = new System.Drawing.Size(303, 24);
            this.chcmbEventTypes.TabIndex = 47;
            this.chcmbEventTypes.WatermarkText = null;
            this.chcmbEventTypes.CheckBoxCheckedChanged += new System.EventHandler(this.ChcmbMNav_CheckBoxCheckedChanged);
            this.chcmbEventTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // chcmbCountries
            // 
            this.chcmbCountries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxProperties3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chcmbCountries.CheckBoxProperties = checkBoxProperties3;
            this.chcmbCountries.DisplayMemberSingleItem = "";
            this.chcmbCountries.FormattingEnabled = true;
            this.chcmbCountries.Location = new System.Drawing.Point(20, 78);
            this.chcmbCountries.Name = "chcmbCountries";
            this.chcmbCountries.Size = new System.Drawing.Size(303, 24);
            this.chcmbCountries.TabIndex = 46;
            this.chcmbCountries.WatermarkText = null;
            this.chcmbCountries.CheckBoxCheckedChanged += new System.EventHandler(this.ChcmbMNav_CheckBoxCheckedChanged);
            // 
            // cmbMNavMarketSort
            // 
            this.cmbMNavMarketSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMNavMarketSort.FormattingEnabled = true;
            this.cmbMNavMarketSort.Location = new System.Drawing.Point(20, 234);
            this.cmbMNavMarketSort.Name = "cmbMNavMarketSort";
            this.cmbMNavMarketSort.RegularForeColor = System.Drawing.Color.Black;
            this.cmbMNavMarketSort.Size = new System.Drawing.Size(303, 24);
            this.cmbMNavMarketSort.TabIndex = 49;
            this.cmbMNavMarketSort.WatermarkForeColor = System.Drawing.Color.Gray;
            this.cmbMNavMarketSort.WatermarkText = "Market sort...";
            this.cmbMNavMarketSort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // txtMNavText
            // 
            this.txtMNavText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMNavText.Location = new System.Drawing.Point(20, 28);
            this.txtMNavText.Name = "txtMNavText";
            this.txtMNavText.Size = new System.Drawing.Size(303, 22);
            this.txtMNavText.TabIndex = 45;
            this.txtMNavText.WaterMark = "Text search...";
            this.txtMNavText.WaterMarkActiveForeColor = System.Drawing.Color.Gray;
            this.txtMNavText.WaterMarkFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMNavText.WaterMarkForeColor = System.Drawing.Color.Gray;
            this.txtMNavText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // tpMNavActiveBets
            // 
            this.tpMNavActiveBets.Controls.Add(this.tvActiveBets);
            this.tpMNavActiveBets.Controls.Add(this.lblActiveBetsResultsCaption);
            this.tpMNavActiveBets.Controls.Add(this.pnlActiveBetsHeader);
            this.tpMNavActiveBets.Location = new System.Drawing.Point(4, 22);
            this.tpMNavActiveBets.Name = "tpMNavActiveBets";
            this.tpMNavActiveBets.Padding = new System.Windows.Forms.Padding(3);
            this.tpMNavActiveBets.Size = new System.Drawing.Size(344, 534);
            this.tpMNavActiveBets.TabIndex = 2;
            this.tpMNavActiveBets.Text = "Active Bets";
            this.tpMNavActiveBets.UseVisualStyleBackColor = true;
            // 
            // tvActiveBets
            // 
            this.tvActiveBets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvActiveBets.Location = new System.Drawing.Point(3, 170);
            this.tvActiveBets.Name = "tvActiveBets";
            this.tvActiveBets.Size = new System.Drawing.Size(338, 361);
            this.tvActiveBets.TabIndex = 2;
            this.tvActiveBets.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Tv_NodeMouseClick);
            this.tvActiveBets.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tv_KeyPress);
            // 
            // lblActiveBetsResultsCaption
            // 
            this.lblActiveBetsResultsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblActiveBetsResultsCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveBetsResultsCaption.Location = new System.Drawing.Point(3, 147);
            this.lblActiveBetsResultsCaption.Name = "lblActiveBetsResultsCaption";
            this.lblActiveBetsResultsCaption.Padding = new System.Windows.Forms.Padding(3);
            this.lblActiveBetsResultsCaption.Size = new System.Drawing.Size(338, 23);
            this.lblActiveBetsResultsCaption.TabIndex = 1;
            this.lblActiveBetsResultsCaption.Text = "All bets";
            // 
            // pnlActiveBetsHeader
            // 
            this.pnlActiveBetsHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlActiveBetsHeader.Controls.Add(this.btnActiveBetsSearch);
            this.pnlActiveBetsHeader.Controls.Add(this.chcmbActiveBetsEventTypes);
            this.pnlActiveBetsHeader.Controls.Add(this.chkActiveBetsUnmatched);
            this.pnlActiveBetsHeader.Controls.Add(this.chkActiveBetsMatched);
            this.pnlActiveBetsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlActiveBetsHeader.Location = new System.Drawing.Point(3, 3);
            this.pnlActiveBetsHeader.Name = "pnlActiveBetsHeader";
            this.pnlActiveBetsHeader.Size = new System.Drawing.Size(338, 144);
            this.pnlActiveBetsHeader.TabIndex = 0;
            // 
            // btnActiveBetsSearch
            // 
            this.btnActiveBetsSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnActiveBetsSearch.Location = new System.Drawing.Point(93, 98);
            this.btnActiveBetsSearch.Name = "btnActiveBetsSearch";
            this.btnActiveBetsSearch.Size = new System.Drawing.Size(150, 29);
            this.btnActiveBetsSearch.TabIndex = 57;
            this.btnActiveBetsSearch.Text = "Search";
            this.btnActiveBetsSearch.UseVisualStyleBackColor = true;
            this.btnActiveBetsSearch.Click += new System.EventHandler(this.BtnActiveBetsSearch_Click);
            // 
            // chcmbActiveBetsEventTypes
            // 
            this.chcmbActiveBetsEventTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxProperties4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chcmbActiveBetsEventTypes.CheckBoxProperties = checkBoxProperties4;
            this.chcmbActiveBetsEventTypes.DisplayMemberSingleItem = "";
            this.chcmbActiveBetsEventTypes.FormattingEnabled = true;
            this.chcmbActiveBetsEventTypes.Location = new System.Drawing.Point(18, 57);
            this.chcmbActiveBetsEventTypes.Name = "chcmbActiveBetsEventTypes";
            this.chcmbActiveBetsEventTypes.Size = new System.Drawing.Size(299, 24);
            this.chcmbActiveBetsEventTypes.TabIndex = 48;
            this.chcmbActiveBetsEventTypes.WatermarkText = null;
            this.chcmbActiveBetsEventTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlActiveBets_KeyDown);
            // 
            // chkActiveBetsUnmatched
            // 
            this.chkActiveBetsUnmatched.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkActiveBetsUnmatched.AutoSize = true;
            this.chkActiveBetsUnmatched.Checked = true;
            this.chkActiveBetsUnmatched.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveBetsUnmatched.Location = new System.Drawing.Point(205, 22);
            this.chkActiveBetsUnmatched.Name = "chkActiveBetsUnmatched";
            this.chkActiveBetsUnmatched.Size = new System.Drawing.Size(96, 20);
            this.chkActiveBetsUnmatched.TabIndex = 1;
            this.chkActiveBetsUnmatched.Text = "Unmatched";
            this.chkActiveBetsUnmatched.UseVisualStyleBackColor = true;
            this.chkActiveBetsUnmatched.CheckedChanged += new System.EventHandler(this.ChkActiveBets_CheckedChanged);
            this.chkActiveBetsUnmatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlActiveBets_KeyDown);
            // 
            // chkActiveBetsMatched
            // 
            this.chkActiveBetsMatched.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkActiveBetsMatched.AutoSize = true;
            this.chkActiveBetsMatched.Checked = true;
            this.chkActiveBetsMatched.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveBetsMatched.Location = new System.Drawing.Point(40, 22);
            this.chkActiveBetsMatched.Name = "chkActiveBetsMatched";
            this.chkActiveBetsMatched.Size = new System.Drawing.Size(79, 20);
            this.chkActiveBetsMatched.TabIndex = 0;
            this.chkActiveBetsMatched.Text = "Matched";
            this.chkActiveBetsMatched.UseVisualStyleBackColor = true;
            this.chkActiveBetsMatched.CheckedChanged += new System.EventHandler(this.ChkActiveBets_CheckedChanged);
            this.chkActiveBetsMatched.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlActiveBets_KeyDown);
            // 
            // tpLeftBets
            // 
            this.tpLeftBets.Controls.Add(this.scLeftBets);
            this.tpLeftBets.Location = new System.Drawing.Point(4, 25);
            this.tpLeftBets.Name = "tpLeftBets";
            this.tpLeftBets.Padding = new System.Windows.Forms.Padding(3);
            this.tpLeftBets.Size = new System.Drawing.Size(352, 560);
            this.tpLeftBets.TabIndex = 1;
            this.tpLeftBets.Text = "Bets";
            this.tpLeftBets.UseVisualStyleBackColor = true;
            // 
            // scLeftBets
            // 
            this.scLeftBets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLeftBets.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scLeftBets.Location = new System.Drawing.Point(3, 3);
            this.scLeftBets.Name = "scLeftBets";
            this.scLeftBets.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scLeftBets.Panel1
            // 
            this.scLeftBets.Panel1.Controls.Add(this.pnlUnmatched);
            this.scLeftBets.Panel1.Controls.Add(this.pnlLeftBetsUnmatched);
            this.scLeftBets.Panel1.Controls.Add(this.tlpLeftUnmatchedHeader);
            // 
            // scLeftBets.Panel2
            // 
            this.scLeftBets.Panel2.Controls.Add(this.pnlMatched);
            this.scLeftBets.Panel2.Controls.Add(this.lblLeftBetsMatched);
            this.scLeftBets.Panel2.Controls.Add(this.tlpLeftMatchedHeader);
            this.scLeftBets.Size = new System.Drawing.Size(346, 554);
            this.scLeftBets.SplitterDistance = 237;
            this.scLeftBets.TabIndex = 0;
            // 
            // pnlUnmatched
            // 
            this.pnlUnmatched.AutoScroll = true;
            this.pnlUnmatched.BackColor = System.Drawing.Color.White;
            this.pnlUnmatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnmatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnmatched.Location = new System.Drawing.Point(0, 45);
            this.pnlUnmatched.Margin = new System.Windows.Forms.Padding(1);
            this.pnlUnmatched.Name = "pnlUnmatched";
            this.pnlUnmatched.Size = new System.Drawing.Size(346, 192);
            this.pnlUnmatched.TabIndex = 9;
            // 
            // pnlLeftBetsUnmatched
            // 
            this.pnlLeftBetsUnmatched.Controls.Add(this.ucCancelAlll);
            this.pnlLeftBetsUnmatched.Controls.Add(this.btnBetsCancelAll);
            this.pnlLeftBetsUnmatched.Controls.Add(this.lblLeftBetsUnmatched);
            this.pnlLeftBetsUnmatched.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeftBetsUnmatched.Location = new System.Drawing.Point(0, 18);
            this.pnlLeftBetsUnmatched.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftBetsUnmatched.Name = "pnlLeftBetsUnmatched";
            this.pnlLeftBetsUnmatched.Size = new System.Drawing.Size(346, 27);
            this.pnlLeftBetsUnmatched.TabIndex = 7;
            // 
            // btnBetsCancelAll
            // 
            this.btnBetsCancelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBetsCancelAll.BackColor = System.Drawing.Color.Red;
            this.btnBetsCancelAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBetsCancelAll.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBetsCancelAll.ForeColor = System.Drawing.Color.White;
            this.btnBetsCancelAll.Location = new System.Drawing.Point(319, 1);
            this.btnBetsCancelAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnBetsCancelAll.Name = "btnBetsCancelAll";
            this.btnBetsCancelAll.Size = new System.Drawing.Size(28, 25);
            this.btnBetsCancelAll.TabIndex = 0;
            this.btnBetsCancelAll.Text = "C";
            this.btnBetsCancelAll.UseVisualStyleBackColor = false;
            this.btnBetsCancelAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnBetsCancelAll_MouseDown);
            // 
            // lblLeftBetsUnmatched
            // 
            this.lblLeftBetsUnmatched.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLeftBetsUnmatched.BackColor = System.Drawing.Color.White;
            this.lblLeftBetsUnmatched.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftBetsUnmatched.Location = new System.Drawing.Point(0, 0);
            this.lblLeftBetsUnmatched.Name = "lblLeftBetsUnmatched";
            this.lblLeftBetsUnmatched.Padding = new System.Windows.Forms.Padding(2);
            this.lblLeftBetsUnmatched.Size = new System.Drawing.Size(346, 25);
            this.lblLeftBetsUnmatched.TabIndex = 1;
            this.lblLeftBetsUnmatched.Text = "UNMATCHED BETS";
            this.lblLeftBetsUnmatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpLeftUnmatchedHeader
            // 
            this.tlpLeftUnmatchedHeader.BackColor = System.Drawing.Color.DarkOrange;
            this.tlpLeftUnmatchedHeader.ColumnCount = 3;
            this.tlpLeftUnmatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpLeftUnmatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpLeftUnmatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpLeftUnmatchedHeader.Controls.Add(this.lblProfit, 0, 0);
            this.tlpLeftUnmatchedHeader.Controls.Add(this.lblStake, 0, 0);
            this.tlpLeftUnmatchedHeader.Controls.Add(this.lblOdds, 0, 0);
            this.tlpLeftUnmatchedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpLeftUnmatchedHeader.ForeColor = System.Drawing.Color.White;
            this.tlpLeftUnmatchedHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpLeftUnmatchedHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftUnmatchedHeader.Name = "tlpLeftUnmatchedHeader";
            this.tlpLeftUnmatchedHeader.RowCount = 1;
            this.tlpLeftUnmatchedHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftUnmatchedHeader.Size = new System.Drawing.Size(346, 18);
            this.tlpLeftUnmatchedHeader.TabIndex = 10;
            // 
            // lblProfit
            // 
            this.lblProfit.AutoSize = true;
            this.lblProfit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfit.Location = new System.Drawing.Point(234, 0);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(109, 18);
            this.lblProfit.TabIndex = 3;
            this.lblProfit.Text = "P/L";
            this.lblProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStake
            // 
            this.lblStake.AutoSize = true;
            this.lblStake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStake.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStake.Location = new System.Drawing.Point(117, 0);
            this.lblStake.Name = "lblStake";
            this.lblStake.Size = new System.Drawing.Size(111, 18);
            this.lblStake.TabIndex = 2;
            this.lblStake.Text = "Stake";
            this.lblStake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOdds
            // 
            this.lblOdds.AutoSize = true;
            this.lblOdds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOdds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOdds.Location = new System.Drawing.Point(3, 0);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(108, 18);
            this.lblOdds.TabIndex = 1;
            this.lblOdds.Text = "Odds";
            this.lblOdds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlMatched
            // 
            this.pnlMatched.AutoScroll = true;
            this.pnlMatched.BackColor = System.Drawing.Color.White;
            this.pnlMatched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMatched.Location = new System.Drawing.Point(0, 43);
            this.pnlMatched.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMatched.Name = "pnlMatched";
            this.pnlMatched.Size = new System.Drawing.Size(346, 270);
            this.pnlMatched.TabIndex = 7;
            // 
            // lblLeftBetsMatched
            // 
            this.lblLeftBetsMatched.BackColor = System.Drawing.Color.White;
            this.lblLeftBetsMatched.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLeftBetsMatched.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftBetsMatched.Location = new System.Drawing.Point(0, 18);
            this.lblLeftBetsMatched.Name = "lblLeftBetsMatched";
            this.lblLeftBetsMatched.Padding = new System.Windows.Forms.Padding(2);
            this.lblLeftBetsMatched.Size = new System.Drawing.Size(346, 25);
            this.lblLeftBetsMatched.TabIndex = 2;
            this.lblLeftBetsMatched.Text = "MATCHED BETS";
            this.lblLeftBetsMatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpLeftMatchedHeader
            // 
            this.tlpLeftMatchedHeader.BackColor = System.Drawing.Color.DarkOrange;
            this.tlpLeftMatchedHeader.ColumnCount = 3;
            this.tlpLeftMatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpLeftMatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpLeftMatchedHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpLeftMatchedHeader.Controls.Add(this.label2, 2, 0);
            this.tlpLeftMatchedHeader.Controls.Add(this.label3, 1, 0);
            this.tlpLeftMatchedHeader.Controls.Add(this.label4, 0, 0);
            this.tlpLeftMatchedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpLeftMatchedHeader.ForeColor = System.Drawing.Color.White;
            this.tlpLeftMatchedHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpLeftMatchedHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftMatchedHeader.Name = "tlpLeftMatchedHeader";
            this.tlpLeftMatchedHeader.RowCount = 1;
            this.tlpLeftMatchedHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftMatchedHeader.Size = new System.Drawing.Size(346, 18);
            this.tlpLeftMatchedHeader.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(234, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "P/L";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(117, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "Stake";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 18);
            this.label4.TabIndex = 1;
            this.label4.Text = "Odds";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpLeftFavourites
            // 
            this.tpLeftFavourites.Controls.Add(this.tvFavourites);
            this.tpLeftFavourites.Controls.Add(this.btnRefreshMenuFavourites);
            this.tpLeftFavourites.Controls.Add(this.btnFavouritesRemove);
            this.tpLeftFavourites.Controls.Add(this.btnFavouritesClearAll);
            this.tpLeftFavourites.Location = new System.Drawing.Point(4, 25);
            this.tpLeftFavourites.Margin = new System.Windows.Forms.Padding(0);
            this.tpLeftFavourites.Name = "tpLeftFavourites";
            this.tpLeftFavourites.Size = new System.Drawing.Size(352, 560);
            this.tpLeftFavourites.TabIndex = 2;
            this.tpLeftFavourites.Text = "Favourites";
            this.tpLeftFavourites.UseVisualStyleBackColor = true;
            // 
            // tvFavourites
            // 
            this.tvFavourites.BackColor = System.Drawing.Color.White;
            this.tvFavourites.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvFavourites.ContextMenuStrip = this.ctxFavouritesRemove;
            this.tvFavourites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFavourites.Enabled = false;
            this.tvFavourites.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvFavourites.Location = new System.Drawing.Point(0, 0);
            this.tvFavourites.Name = "tvFavourites";
            this.tvFavourites.Size = new System.Drawing.Size(352, 479);
            this.tvFavourites.TabIndex = 1;
            this.tvFavourites.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.Tv_AfterExpand);
            this.tvFavourites.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Tv_NodeMouseClick);
            this.tvFavourites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TvFavourites_KeyDown);
            this.tvFavourites.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TvFavourites_PreviewKeyDown);
            this.tvFavourites.MouseEnter += new System.EventHandler(this.Tv_MouseEnter);
            this.tvFavourites.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TvFavourites_MouseDown);
            // 
            // ctxFavouritesRemove
            // 
            this.ctxFavouritesRemove.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxFavouritesRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRemove,
            this.addToTextLogToolStripMenuItem1,
            this.tsmiAddToSuspendedFavs});
            this.ctxFavouritesRemove.Name = "contextMenuEvents";
            this.ctxFavouritesRemove.Size = new System.Drawing.Size(178, 70);
            this.ctxFavouritesRemove.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuFavouritesRemove_Opening);
            // 
            // toolStripMenuItemRemove
            // 
            this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
            this.toolStripMenuItemRemove.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemRemove.Text = "Remove";
            this.toolStripMenuItemRemove.Click += new System.EventHandler(this.BtnFavouritesRemove_Click);
            // 
            // addToTextLogToolStripMenuItem1
            // 
            this.addToTextLogToolStripMenuItem1.Name = "addToTextLogToolStripMenuItem1";
            this.addToTextLogToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.addToTextLogToolStripMenuItem1.Text = "Add to text log";
            this.addToTextLogToolStripMenuItem1.Visible = false;
            this.addToTextLogToolStripMenuItem1.Click += new System.EventHandler(this.AddToTextLogToolStripMenuItem_Click);
            // 
            // tsmiAddToSuspendedFavs
            // 
            this.tsmiAddToSuspendedFavs.Name = "tsmiAddToSuspendedFavs";
            this.tsmiAddToSuspendedFavs.Size = new System.Drawing.Size(177, 22);
            this.tsmiAddToSuspendedFavs.Text = "Add to SUSPENDED";
            this.tsmiAddToSuspendedFavs.Click += new System.EventHandler(this.AddToSuspendedToolStripMenuItem_Click);
            // 
            // btnRefreshMenuFavourites
            // 
            this.btnRefreshMenuFavourites.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnRefreshMenuFavourites.Location = new System.Drawing.Point(0, 479);
            this.btnRefreshMenuFavourites.Name = "btnRefreshMenuFavourites";
            this.btnRefreshMenuFavourites.Size = new System.Drawing.Size(352, 27);
            this.btnRefreshMenuFavourites.TabIndex = 33;
            this.btnRefreshMenuFavourites.Text = "Refresh menu";
            this.btnRefreshMenuFavourites.UseVisualStyleBackColor = true;
            this.btnRefreshMenuFavourites.Click += new System.EventHandler(this.BtnRefreshMenu_Click);
            // 
            // btnFavouritesRemove
            // 
            this.btnFavouritesRemove.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnFavouritesRemove.Location = new System.Drawing.Point(0, 506);
            this.btnFavouritesRemove.Name = "btnFavouritesRemove";
            this.btnFavouritesRemove.Size = new System.Drawing.Size(352, 27);
            this.btnFavouritesRemove.TabIndex = 0;
            this.btnFavouritesRemove.Text = "Remove from favourites";
            this.btnFavouritesRemove.UseVisualStyleBackColor = true;
            this.btnFavouritesRemove.Click += new System.EventHandler(this.BtnFavouritesRemove_Click);
            // 
            // btnFavouritesClearAll
            // 
            this.btnFavouritesClearAll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnFavouritesClearAll.Location = new System.Drawing.Point(0, 533);
            this.btnFavouritesClearAll.Name = "btnFavouritesClearAll";
            this.btnFavouritesClearAll.Size = new System.Drawing.Size(352, 27);
            this.btnFavouritesClearAll.TabIndex = 34;
            this.btnFavouritesClearAll.Text = "Clear all favourites";
            this.btnFavouritesClearAll.UseVisualStyleBackColor = true;
            this.btnFavouritesClearAll.Click += new System.EventHandler(this.BtnFavouritesClearAll_Click);
            // 
            // tpLeftSelections
            // 
            this.tpLeftSelections.Controls.Add(this.pnlRunnerSelections);
            this.tpLeftSelections.Controls.Add(this.btnLeftSelectionsAll);
            this.tpLeftSelections.Controls.Add(this.lblLeftLadderRunners);
            this.tpLeftSelections.Location = new System.Drawing.Point(4, 25);
            this.tpLeftSelections.Name = "tpLeftSelections";
            this.tpLeftSelections.Size = new System.Drawing.Size(352, 560);
            this.tpLeftSelections.TabIndex = 3;
            this.tpLeftSelections.Text = "Selections";
            this.tpLeftSelections.UseVisualStyleBackColor = true;
            // 
            // pnlRunnerSelections
            // 
            this.pnlRunnerSelections.AutoScroll = true;
            this.pnlRunnerSelections.BackColor = System.Drawing.Color.Transparent;
            this.pnlRunnerSelections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRunnerSelections.Location = new System.Drawing.Point(0, 0);
            this.pnlRunnerSelections.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRunnerSelections.Name = "pnlLeftLadderRunners";
            this.pnlRunnerSelections.Padding = new System.Windows.Forms.Padding(2);
            this.pnlRunnerSelections.Size = new System.Drawing.Size(352, 533);
            this.pnlRunnerSelections.TabIndex = 1;
            // 
            // btnLeftSelectionsAll
            // 
            this.btnLeftSelectionsAll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnLeftSelectionsAll.Enabled = false;
            this.btnLeftSelectionsAll.Location = new System.Drawing.Point(0, 533);
            this.btnLeftSelectionsAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnLeftSelectionsAll.Name = "btnLeftSelectionsAll";
            this.btnLeftSelectionsAll.Size = new System.Drawing.Size(352, 27);
            this.btnLeftSelectionsAll.TabIndex = 2;
            this.btnLeftSelectionsAll.Text = "Check/Uncheck all";
            this.btnLeftSelectionsAll.UseVisualStyleBackColor = true;
            this.btnLeftSelectionsAll.Click += new System.EventHandler(this.BtnLeftSelectionsAll_Click);
            // 
            // lblLeftLadderRunners
            // 
            this.lblLeftLadderRunners.AutoSize = true;
            this.lblLeftLadderRunners.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftLadderRunners.Location = new System.Drawing.Point(5, 4);
            this.lblLeftLadderRunners.Name = "lblLeftLadderRunners";
            this.lblLeftLadderRunners.Size = new System.Drawing.Size(54, 13);
            this.lblLeftLadderRunners.TabIndex = 0;
            this.lblLeftLadderRunners.Text = "Runners";
            // 
            // tpLeftTools
            // 
            this.tpLeftTools.AutoScroll = true;
            this.tpLeftTools.Location = new System.Drawing.Point(4, 25);
            this.tpLeftTools.Name = "tpLeftTools";
            this.tpLeftTools.Padding = new System.Windows.Forms.Padding(3);
            this.tpLeftTools.Size = new System.Drawing.Size(352, 560);
            this.tpLeftTools.TabIndex = 4;
            this.tpLeftTools.Text = "Tools";
            this.tpLeftTools.UseVisualStyleBackColor = true;
            // 
            // tlpLeftHeader
            // 
            this.tlpLeftHeader.ColumnCount = 1;
            this.tlpLeftHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftHeader.Controls.Add(this.lblPracticeMode, 0, 0);
            this.tlpLeftHeader.Controls.Add(this.lblUserObjectCount, 0, 2);
            this.tlpLeftHeader.Controls.Add(this.tlpHeadPanelWallet, 0, 1);
            this.tlpLeftHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpLeftHeader.Location = new System.Drawing.Point(0, 21);
            this.tlpLeftHeader.Name = "tlpLeftHeader";
            this.tlpLeftHeader.RowCount = 3;
            this.tlpLeftHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpLeftHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpLeftHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpLeftHeader.Size = new System.Drawing.Size(360, 73);
            this.tlpLeftHeader.TabIndex = 39;
            // 
            // lblPracticeMode
            // 
            this.lblPracticeMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPracticeMode.BackColor = System.Drawing.Color.DarkOrange;
            this.lblPracticeMode.Location = new System.Drawing.Point(3, 0);
            this.lblPracticeMode.Name = "lblPracticeMode";
            this.lblPracticeMode.Size = new System.Drawing.Size(354, 24);
            this.lblPracticeMode.TabIndex = 37;
            this.lblPracticeMode.Text = "PRACTICE MODE";
            this.lblPracticeMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPracticeMode.Visible = false;
            // 
            // lblUserObjectCount
            // 
            this.lblUserObjectCount.AutoSize = true;
            this.lblUserObjectCount.Location = new System.Drawing.Point(3, 51);
            this.lblUserObjectCount.Margin = new System.Windows.Forms.Padding(3);
            this.lblUserObjectCount.Name = "lblUserObjectCount";
            this.lblUserObjectCount.Size = new System.Drawing.Size(87, 16);
            this.lblUserObjectCount.TabIndex = 38;
            this.lblUserObjectCount.Text = "User objects:";
            this.lblUserObjectCount.Visible = false;
            // 
            // tlpHeadPanelWallet
            // 
            this.tlpHeadPanelWallet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpHeadPanelWallet.ColumnCount = 9;
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeadPanelWallet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpHeadPanelWallet.Controls.Add(this.lblApi, 7, 0);
            this.tlpHeadPanelWallet.Controls.Add(this.picApi, 5, 0);
            this.tlpHeadPanelWallet.Controls.Add(this.picWallet, 1, 0);
            this.tlpHeadPanelWallet.Controls.Add(this.lblWalletUK, 3, 0);
            this.tlpHeadPanelWallet.Location = new System.Drawing.Point(0, 24);
            this.tlpHeadPanelWallet.Margin = new System.Windows.Forms.Padding(0);
            this.tlpHeadPanelWallet.Name = "tlpHeadPanelWallet";
            this.tlpHeadPanelWallet.RowCount = 1;
            this.tlpHeadPanelWallet.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHeadPanelWallet.Size = new System.Drawing.Size(360, 24);
            this.tlpHeadPanelWallet.TabIndex = 36;
            // 
            // lblApi
            // 
            this.lblApi.AutoSize = true;
            this.lblApi.BackColor = System.Drawing.Color.Gainsboro;
            this.lblApi.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblApi.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblApi.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblApi.Location = new System.Drawing.Point(222, 3);
            this.lblApi.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblApi.MinimumSize = new System.Drawing.Size(63, 19);
            this.lblApi.Name = "lblApi";
            this.lblApi.Size = new System.Drawing.Size(63, 19);
            this.lblApi.TabIndex = 20;
            this.lblApi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picApi
            // 
            this.picApi.Image = global::NortaTor.Properties.Resources.stopwatch_30;
            this.picApi.Location = new System.Drawing.Point(195, 0);
            this.picApi.Margin = new System.Windows.Forms.Padding(0);
            this.picApi.Name = "picApi";
            this.picApi.Size = new System.Drawing.Size(22, 22);
            this.picApi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picApi.TabIndex = 34;
            this.picApi.TabStop = false;
            // 
            // picWallet
            // 
            this.picWallet.BackColor = System.Drawing.Color.Gainsboro;
            this.picWallet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWallet.Image = ((System.Drawing.Image)(resources.GetObject("picWallet.Image")));
            this.picWallet.Location = new System.Drawing.Point(73, 3);
            this.picWallet.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.picWallet.Name = "picWallet";
            this.picWallet.Size = new System.Drawing.Size(26, 19);
            this.picWallet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWallet.TabIndex = 16;
            this.picWallet.TabStop = false;
            this.picWallet.Click += new System.EventHandler(this.PictureBoxUK_Click);
            // 
            // lblWalletUK
            // 
            this.lblWalletUK.BackColor = System.Drawing.Color.Gainsboro;
            this.lblWalletUK.ContentHide = "balance";
            this.lblWalletUK.ContentShow = null;
            this.lblWalletUK.ContentState = NortaTor.Controls.ContentState.Shown;
            this.lblWalletUK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWalletUK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWalletUK.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblWalletUK.ImageList = this.ilWalletRefresh;
            this.lblWalletUK.Location = new System.Drawing.Point(104, 4);
            this.lblWalletUK.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblWalletUK.MaximumSize = new System.Drawing.Size(122, 19);
            this.lblWalletUK.Name = "lblWalletUK";
            this.lblWalletUK.Size = new System.Drawing.Size(18, 19);
            this.lblWalletUK.TabIndex = 18;
            this.lblWalletUK.Text = null;
            this.lblWalletUK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWalletUK.Click += new System.EventHandler(this.LblWallet_Click);
            // 
            // tlpHeaderUsername
            // 
            this.tlpHeaderUsername.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tlpHeaderUsername.ColumnCount = 4;
            this.tlpHeaderUsername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeaderUsername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeaderUsername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeaderUsername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeaderUsername.Controls.Add(this.lblHeaderUsername, 2, 0);
            this.tlpHeaderUsername.Controls.Add(this.picHeaderUsername, 1, 0);
            this.tlpHeaderUsername.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpHeaderUsername.Location = new System.Drawing.Point(0, 0);
            this.tlpHeaderUsername.Name = "tlpHeaderUsername";
            this.tlpHeaderUsername.RowCount = 1;
            this.tlpHeaderUsername.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHeaderUsername.Size = new System.Drawing.Size(360, 21);
            this.tlpHeaderUsername.TabIndex = 33;
            // 
            // lblHeaderUsername
            // 
            this.lblHeaderUsername.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHeaderUsername.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblHeaderUsername.ContentHide = "user";
            this.lblHeaderUsername.ContentShow = "user";
            this.lblHeaderUsername.ContentState = NortaTor.Controls.ContentState.Shown;
            this.lblHeaderUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderUsername.ForeColor = System.Drawing.Color.White;
            this.lblHeaderUsername.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeaderUsername.Location = new System.Drawing.Point(167, 1);
            this.lblHeaderUsername.Margin = new System.Windows.Forms.Padding(1);
            this.lblHeaderUsername.Name = "lblHeaderUsername";
            this.lblHeaderUsername.Size = new System.Drawing.Size(51, 18);
            this.lblHeaderUsername.TabIndex = 22;
            this.lblHeaderUsername.Text = "user";
            this.lblHeaderUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picHeaderUsername
            // 
            this.picHeaderUsername.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picHeaderUsername.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHeaderUsername.Image = global::NortaTor.Properties.Resources.username;
            this.picHeaderUsername.InitialImage = null;
            this.picHeaderUsername.Location = new System.Drawing.Point(140, 0);
            this.picHeaderUsername.Margin = new System.Windows.Forms.Padding(0);
            this.picHeaderUsername.Name = "picHeaderUsername";
            this.picHeaderUsername.Size = new System.Drawing.Size(26, 21);
            this.picHeaderUsername.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHeaderUsername.TabIndex = 16;
            this.picHeaderUsername.TabStop = false;
            this.picHeaderUsername.Click += new System.EventHandler(this.PicHeaderUsername_Click);
            // 
            // tcMarkets
            // 
            this.tcMarkets.ContextMenuStrip = this.ctxTabPage;
            this.tcMarkets.Controls.Add(this.tpMarketHome);
            this.tcMarkets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMarkets.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcMarkets.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcMarkets.Location = new System.Drawing.Point(0, 94);
            this.tcMarkets.Margin = new System.Windows.Forms.Padding(0);
            this.tcMarkets.Name = "tcMarkets";
            this.tcMarkets.Padding = new System.Drawing.Point(0, 0);
            this.tcMarkets.SelectedIndex = 0;
            this.tcMarkets.Size = new System.Drawing.Size(1001, 589);
            this.tcMarkets.TabIndex = 35;
            this.tcMarkets.Tag = true;
            this.tcMarkets.SelectedIndexChanged += new System.EventHandler(this.TcMarkets_SelectedIndexChanged);
            this.tcMarkets.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TcMarkets_Deselecting);
            // 
            // ctxTabPage
            // 
            this.ctxTabPage.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxTabPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.ctxTabPage.Name = "contextMenuTabPage";
            this.ctxTabPage.Size = new System.Drawing.Size(104, 26);
            this.ctxTabPage.Opening += new System.ComponentModel.CancelEventHandler(this.CtxTabPage_Opening);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // tpMarketHome
            // 
            this.tpMarketHome.BackColor = System.Drawing.Color.White;
            this.tpMarketHome.Controls.Add(this.pnlRunners);
            this.tpMarketHome.Controls.Add(this.pnlWelcome);
            this.tpMarketHome.Location = new System.Drawing.Point(4, 25);
            this.tpMarketHome.Name = "tpMarketHome";
            this.tpMarketHome.Size = new System.Drawing.Size(993, 560);
            this.tpMarketHome.TabIndex = 0;
            this.tpMarketHome.Text = "Home";
            // 
            // pnlRunners
            // 
            this.pnlRunners.BackColor = System.Drawing.Color.White;
            this.pnlRunners.ContextMenuStrip = this.ctxBlank;
            this.pnlRunners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRunners.Location = new System.Drawing.Point(0, 0);
            this.pnlRunners.Name = "pnlRunners";
            this.pnlRunners.Size = new System.Drawing.Size(993, 560);
            this.pnlRunners.TabIndex = 35;
            this.pnlRunners.Visible = false;
            this.pnlRunners.MouseEnter += new System.EventHandler(this.PnlRunners_MouseEnter);
            // 
            // ctxBlank
            // 
            this.ctxBlank.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxBlank.Name = "contextMenuStripBlank";
            this.ctxBlank.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlWelcome
            // 
            this.pnlWelcome.BackColor = System.Drawing.Color.White;
            this.pnlWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlWelcome.Location = new System.Drawing.Point(0, 0);
            this.pnlWelcome.Margin = new System.Windows.Forms.Padding(6);
            this.pnlWelcome.Name = "pnlWelcome";
            this.pnlWelcome.Size = new System.Drawing.Size(993, 560);
            this.pnlWelcome.TabIndex = 0;
            // 
            // pnlTopMain
            // 
            this.pnlTopMain.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlTopMain.Controls.Add(this.lblMarketName);
            this.pnlTopMain.Controls.Add(this.btnLiveVideo);
            this.pnlTopMain.Controls.Add(this.ucKeepAlive1);
            this.pnlTopMain.Controls.Add(this.lblOdDoPocetka);
            this.pnlTopMain.Controls.Add(this.marketStatus);
            this.pnlTopMain.Controls.Add(this.lblEventTime);
            this.pnlTopMain.Controls.Add(this.tlpTopHead);
            this.pnlTopMain.Controls.Add(this.lblEventName);
            this.pnlTopMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopMain.Location = new System.Drawing.Point(0, 0);
            this.pnlTopMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTopMain.Name = "pnlTopMain";
            this.pnlTopMain.Size = new System.Drawing.Size(1001, 94);
            this.pnlTopMain.TabIndex = 31;
            // 
            // lblMarketName
            // 
            this.lblMarketName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMarketName.BackColor = System.Drawing.Color.Gainsboro;
            this.lblMarketName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarketName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblMarketName.Location = new System.Drawing.Point(146, 57);
            this.lblMarketName.Name = "lblMarketName";
            this.lblMarketName.Size = new System.Drawing.Size(709, 22);
            this.lblMarketName.TabIndex = 40;
            this.lblMarketName.Text = "Market";
            this.lblMarketName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLiveVideo
            // 
            this.btnLiveVideo.BackColorDown = System.Drawing.Color.LightGray;
            this.btnLiveVideo.BackColorUp = System.Drawing.Color.Transparent;
            this.btnLiveVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLiveVideo.Image = global::NortaTor.Properties.Resources.live_video_32;
            this.btnLiveVideo.Location = new System.Drawing.Point(46, 53);
            this.btnLiveVideo.Name = "btnLiveVideo";
            this.btnLiveVideo.Size = new System.Drawing.Size(32, 32);
            this.btnLiveVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnLiveVideo.TabIndex = 41;
            this.btnLiveVideo.TabStop = false;
            this.btnLiveVideo.Visible = false;
            this.btnLiveVideo.Click += new System.EventHandler(this.BtnLiveVideo_Click);
            // 
            // ucKeepAlive1
            // 
            this.ucKeepAlive1.Location = new System.Drawing.Point(-300, 58);
            this.ucKeepAlive1.Name = "ucKeepAlive1";
            this.ucKeepAlive1.Size = new System.Drawing.Size(265, 31);
            this.ucKeepAlive1.TabIndex = 34;
            this.ucKeepAlive1.Visible = false;
            // 
            // lblOdDoPocetka
            // 
            this.lblOdDoPocetka.BackColor = System.Drawing.Color.Gainsboro;
            this.lblOdDoPocetka.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOdDoPocetka.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(93)))), ((int)(((byte)(129)))));
            this.lblOdDoPocetka.Location = new System.Drawing.Point(3, 28);
            this.lblOdDoPocetka.Name = "lblOdDoPocetka";
            this.lblOdDoPocetka.Size = new System.Drawing.Size(175, 20);
            this.lblOdDoPocetka.TabIndex = 23;
            this.lblOdDoPocetka.Text = "1d 05:48";
            this.lblOdDoPocetka.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblOdDoPocetka.Visible = false;
            // 
            // marketStatus
            // 
            this.marketStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.marketStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.marketStatus.DisplayingStatus = false;
            this.marketStatus.Location = new System.Drawing.Point(335, -4);
            this.marketStatus.Margin = new System.Windows.Forms.Padding(0);
            this.marketStatus.MarketStatus = NortaTor.Classes.TO.MarketStatus.OPEN;
            this.marketStatus.Name = "marketStatus";
            this.marketStatus.Size = new System.Drawing.Size(330, 37);
            this.marketStatus.TabIndex = 33;
            this.marketStatus.Visible = false;
            this.marketStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlMNav_KeyDown);
            // 
            // lblEventTime
            // 
            this.lblEventTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEventTime.BackColor = System.Drawing.Color.Gainsboro;
            this.lblEventTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventTime.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblEventTime.Location = new System.Drawing.Point(789, 28);
            this.lblEventTime.Name = "lblEventTime";
            this.lblEventTime.Size = new System.Drawing.Size(204, 20);
            this.lblEventTime.TabIndex = 32;
            this.lblEventTime.Text = "Time:";
            this.lblEventTime.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tlpTopHead
            // 
            this.tlpTopHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTopHead.BackColor = System.Drawing.Color.DarkGray;
            this.tlpTopHead.ColumnCount = 3;
            this.tlpTopHead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopHead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpTopHead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopHead.Controls.Add(this.lblLogInOut, 2, 0);
            this.tlpTopHead.Controls.Add(this.lblSubResult, 1, 0);
            this.tlpTopHead.Controls.Add(this.ucPrikazMarketa, 0, 0);
            this.tlpTopHead.Location = new System.Drawing.Point(0, 0);
            this.tlpTopHead.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTopHead.Name = "tlpTopHead";
            this.tlpTopHead.RowCount = 1;
            this.tlpTopHead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopHead.Size = new System.Drawing.Size(1001, 21);
            this.tlpTopHead.TabIndex = 39;
            // 
            // lblLogInOut
            // 
            this.lblLogInOut.BackColor = System.Drawing.Color.DarkGray;
            this.lblLogInOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogInOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLogInOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogInOut.ForeColor = System.Drawing.Color.White;
            this.lblLogInOut.Location = new System.Drawing.Point(921, 0);
            this.lblLogInOut.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogInOut.Name = "lblLogInOut";
            this.lblLogInOut.Size = new System.Drawing.Size(80, 21);
            this.lblLogInOut.TabIndex = 22;
            this.lblLogInOut.Text = "LOGOUT";
            this.lblLogInOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLogInOut.Click += new System.EventHandler(this.LblLogInOut_Click);
            // 
            // lblSubResult
            // 
            this.lblSubResult.AutoSize = true;
            this.lblSubResult.BackColor = System.Drawing.Color.DarkGray;
            this.lblSubResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSubResult.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubResult.ForeColor = System.Drawing.Color.White;
            this.lblSubResult.Location = new System.Drawing.Point(230, 0);
            this.lblSubResult.Margin = new System.Windows.Forms.Padding(0);
            this.lblSubResult.Name = "lblSubResult";
            this.lblSubResult.Size = new System.Drawing.Size(120, 27);
            this.lblSubResult.TabIndex = 13;
            this.lblSubResult.Text = "";
            this.lblSubResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucPrikazMarketa
            // 
            this.ucPrikazMarketa.BackColor = System.Drawing.Color.DarkGray;
            this.ucPrikazMarketa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPrikazMarketa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucPrikazMarketa.ForeColor = System.Drawing.Color.SteelBlue;
            this.ucPrikazMarketa.Location = new System.Drawing.Point(0, 0);
            this.ucPrikazMarketa.Margin = new System.Windows.Forms.Padding(0);
            this.ucPrikazMarketa.Name = "ucPrikazMarketa";
            this.ucPrikazMarketa.PrikazMarketa = NortaTor.Classes.PrikazMarketa.None;
            this.ucPrikazMarketa.Size = new System.Drawing.Size(258, 26);
            this.ucPrikazMarketa.TabIndex = 38;
            this.ucPrikazMarketa.Promena += new System.EventHandler<NortaTor.Classes.PrikazMarketa>(this.UcPrikazMarketa_Promena);
            // 
            // lblEventName
            // 
            this.lblEventName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEventName.BackColor = System.Drawing.Color.Gainsboro;
            this.lblEventName.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblEventName.Location = new System.Drawing.Point(175, 25);
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Size = new System.Drawing.Size(651, 28);
            this.lblEventName.TabIndex = 30;
            this.lblEventName.Text = "Event";
            this.lblEventName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timUserObjects
            // 
            this.timUserObjects.Interval = 10000;
            this.timUserObjects.Tick += new System.EventHandler(this.TimUserObjects_Tick);
            // 
            // gameStatus
            // 
            this.gameStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gameStatus.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gameStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gameStatus.Location = new System.Drawing.Point(363, 0);
            this.gameStatus.Name = "gameStatus";
            this.gameStatus.Size = new System.Drawing.Size(1001, 25);
            this.gameStatus.TabIndex = 123;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(125)))), ((int)(((byte)(153)))));
            this.pnlLogin.ChkLogInBrowserChecked = true;
            this.pnlLogin.ChkLogInBuiltInChecked = false;
            this.pnlLogin.ChkPracticeMode = false;
            this.pnlLogin.ChkRememberUserChecked = false;
            this.pnlLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlLogin.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(407, 512);
            this.pnlLogin.TabIndex = 41;
            this.pnlLogin.TxtEmailText = "";
            this.pnlLogin.TxtUserNameText = "";
            // 
            // ucCancelAlll
            // 
            this.ucCancelAlll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucCancelAlll.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucCancelAlll.Location = new System.Drawing.Point(282, 1);
            this.ucCancelAlll.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ucCancelAlll.Name = "ucCancelAlll";
            this.ucCancelAlll.Size = new System.Drawing.Size(36, 25);
            this.ucCancelAlll.TabIndex = 2;
            // 
            // ttLiveVideo
            // 
            this.ttLiveVideo.AutoPopDelay = 10000;
            this.ttLiveVideo.InitialDelay = 50;
            this.ttLiveVideo.IsBalloon = true;
            this.ttLiveVideo.ReshowDelay = 100;
            this.ttLiveVideo.ShowAlways = true;
            this.ttLiveVideo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttLiveVideo.ToolTipTitle = "Live Video Info";
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1364, 734);
            this.Controls.Add(this.gameStatus);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.pnlLogin);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::NortaTor.Properties.Resources.logo1;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NortaTor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBackLayHeader)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.tcLeft.ResumeLayout(false);
            this.tpLeftMenu.ResumeLayout(false);
            this.tcMenu.ResumeLayout(false);
            this.tpMNavAll.ResumeLayout(false);
            this.ctxFavouritesAdd.ResumeLayout(false);
            this.tpMNavSearch.ResumeLayout(false);
            this.tpMNavSearch.PerformLayout();
            this.ctxMNavSearch.ResumeLayout(false);
            this.tlpMNavTimeRange.ResumeLayout(false);
            this.tlpMNavTimeRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMNavStartsIn)).EndInit();
            this.tpMNavActiveBets.ResumeLayout(false);
            this.pnlActiveBetsHeader.ResumeLayout(false);
            this.pnlActiveBetsHeader.PerformLayout();
            this.tpLeftBets.ResumeLayout(false);
            this.scLeftBets.Panel1.ResumeLayout(false);
            this.scLeftBets.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scLeftBets)).EndInit();
            this.scLeftBets.ResumeLayout(false);
            this.pnlLeftBetsUnmatched.ResumeLayout(false);
            this.tlpLeftUnmatchedHeader.ResumeLayout(false);
            this.tlpLeftUnmatchedHeader.PerformLayout();
            this.tlpLeftMatchedHeader.ResumeLayout(false);
            this.tlpLeftMatchedHeader.PerformLayout();
            this.tpLeftFavourites.ResumeLayout(false);
            this.ctxFavouritesRemove.ResumeLayout(false);
            this.tpLeftSelections.ResumeLayout(false);
            this.tpLeftSelections.PerformLayout();
            this.tlpLeftHeader.ResumeLayout(false);
            this.tlpLeftHeader.PerformLayout();
            this.tlpHeadPanelWallet.ResumeLayout(false);
            this.tlpHeadPanelWallet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picApi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWallet)).EndInit();
            this.tlpHeaderUsername.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderUsername)).EndInit();
            this.tcMarkets.ResumeLayout(false);
            this.ctxTabPage.ResumeLayout(false);
            this.tpMarketHome.ResumeLayout(false);
            this.pnlTopMain.ResumeLayout(false);
            this.pnlTopMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLiveVideo)).EndInit();
            this.tlpTopHead.ResumeLayout(false);
            this.tlpTopHead.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
