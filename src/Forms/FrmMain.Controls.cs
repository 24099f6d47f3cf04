/*
 * Builds and starts the main window. The constructor sets the static Instance and prepares the
 * settings before the designer controls are created. The Load handler copies the shipped lookup
 * tables and sounds into the app-data folder, wires static hooks, and creates three timers plus
 * the menu, orders, visited-pages and ladder helpers. It then subscribes to data and UI events,
 * loads the settings and switches to the login view. Properties expose the shown market (taken
 * from the selected tab's Tag), the current display mode and the panels built for it. Wallet loads
 * are requested through RefreshWalletReq and carried out later by a timer.
 */
using BV.Settings;
using NortaTor.Classes;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    partial class FrmMain
    {
        /// <summary>
        /// Instance must be set before InitializeComponent: controls built there (UcGameStatus,
        /// UcRaceProgressBar, TreeNodeEvent) read FrmMain.Instance in their constructors.
        /// UserSettings.Init creates the arrays and lists that loading the settings fills.
        /// </summary>
        public FrmMain()
        {
            Instance = this;
            UserSettings.Init();
            InitializeComponent();
        }

        /// <summary>
        /// A single static reference: each FrmMain constructor call overwrites it, so code reading
        /// it reaches the form built last.
        /// </summary>
        public static FrmMain Instance { get; private set; }

        #region Designer fields
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataLoggerMarketsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRadar;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.PictureBox picBackLayHeader;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Clicking this label runs LblCalc_Click, which starts the system calculator.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblsCalc;
        private System.Windows.Forms.ToolStripStatusLabel lblsStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblsSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel lblsTotalMatched;
        private System.Windows.Forms.ToolStripStatusLabel lblsSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel btnsDutchAll;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.SplitContainer scMain;
        /// <summary>
        /// Internal rather than private, so other classes of the assembly can switch or read the
        /// left tabs directly.
        /// </summary>
        internal System.Windows.Forms.TabControl tcLeft;
        private System.Windows.Forms.TabPage tpLeftMenu;
        private System.Windows.Forms.TabControl tcMenu;
        private System.Windows.Forms.TabPage tpMNavAll;
        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.ContextMenuStrip ctxFavouritesAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddToFavourites;
        private System.Windows.Forms.ToolStripMenuItem addToTextLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToSuspendedToolStripMenuItem;
        private System.Windows.Forms.Button btnFavouritesAdd;
        private System.Windows.Forms.Button btnRefreshMenuMarkets;
        private System.Windows.Forms.TabPage tpMNavSearch;
        private System.Windows.Forms.TreeView tvMNavSearch;
        private System.Windows.Forms.ContextMenuStrip ctxMNavSearch;
        private System.Windows.Forms.ToolStripMenuItem ctxiMNavSearchAddToFavs;
        private System.Windows.Forms.ToolStripMenuItem ctxiMNavBackToFilter;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilterAddToSUSPENDED;
        private System.Windows.Forms.Button btnMNavEM1;
        private System.Windows.Forms.Button btnMNavEM2;
        private System.Windows.Forms.Button btnMNavEM3;
        private NortaTor.Controls.UcSavedFilterParams ucSavedFilterParams;
        private NortaTor.Controls.UcSaveFilterParams ucSaveFilterParams;
        private System.Windows.Forms.Button btnMNavSearch;
        private System.Windows.Forms.TableLayoutPanel tlpMNavTimeRange;
        private System.Windows.Forms.Label lblMNavStartsIn;
        private System.Windows.Forms.Button btnMNavStartsUnit;
        private System.Windows.Forms.Label lblMNavAgo;
        private System.Windows.Forms.NumericUpDown numMNavStartsIn;
        private System.Windows.Forms.CheckBox chkMNavNotGoingInPlay;
        private System.Windows.Forms.CheckBox chkMNavInPlay;
        private System.Windows.Forms.CheckBox chkMNavGoingInPlay;
        private PresentationControls.CheckBoxComboBox chcmbMarketTypes;
        private PresentationControls.CheckBoxComboBox chcmbEventTypes;
        private PresentationControls.CheckBoxComboBox chcmbCountries;
        private NortaTor.Controls.ComboBoxWM cmbMNavMarketSort;
        private NortaTor.Controls.UcTextBoxPlaceHolder txtMNavText;
        private System.Windows.Forms.TabPage tpMNavActiveBets;
        private System.Windows.Forms.TreeView tvActiveBets;
        private System.Windows.Forms.Label lblActiveBetsResultsCaption;
        private System.Windows.Forms.Panel pnlActiveBetsHeader;
        private System.Windows.Forms.Button btnActiveBetsSearch;
        private PresentationControls.CheckBoxComboBox chcmbActiveBetsEventTypes;
        private System.Windows.Forms.CheckBox chkActiveBetsUnmatched;
        private System.Windows.Forms.CheckBox chkActiveBetsMatched;
        private System.Windows.Forms.TabPage tpLeftBets;
        private System.Windows.Forms.SplitContainer scLeftBets;
        /// <summary>
        /// Holds the UcUnmatchedBet controls that DisplayOrders and TimCreateUBetInCountdown_Tick
        /// add, update and remove; internal so other classes of the assembly can reach it.
        /// </summary>
        internal System.Windows.Forms.Panel pnlUnmatched;
        private System.Windows.Forms.Panel pnlLeftBetsUnmatched;
        private System.Windows.Forms.Button btnBetsCancelAll;
        private System.Windows.Forms.Label lblLeftBetsUnmatched;
        private System.Windows.Forms.TableLayoutPanel tlpLeftUnmatchedHeader;
        private System.Windows.Forms.Label lblProfit;
        private System.Windows.Forms.Label lblStake;
        private System.Windows.Forms.Label lblOdds;
        private System.Windows.Forms.Panel pnlMatched;
        private System.Windows.Forms.Label lblLeftBetsMatched;
        private System.Windows.Forms.TableLayoutPanel tlpLeftMatchedHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tpLeftFavourites;
        /// <summary>
        /// Internal so other classes of the assembly can reach it; the favourites tree is also what
        /// ActiveTreeView returns for any left tab other than the menu tab.
        /// </summary>
        internal System.Windows.Forms.TreeView tvFavourites;
        private System.Windows.Forms.ContextMenuStrip ctxFavouritesRemove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem addToTextLogToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToSuspendedFavs;
        private System.Windows.Forms.Button btnRefreshMenuFavourites;
        private System.Windows.Forms.Button btnFavouritesRemove;
        private System.Windows.Forms.Button btnFavouritesClearAll;
        private System.Windows.Forms.TabPage tpLeftSelections;
        /// <summary>
        /// Receives the runner check boxes; PnlRunnerSelections_ControlAdded hooks each one as it
        /// is added.
        /// </summary>
        internal System.Windows.Forms.Panel pnlRunnerSelections;
        private System.Windows.Forms.Button btnLeftSelectionsAll;
        private System.Windows.Forms.Label lblLeftLadderRunners;
        private System.Windows.Forms.TabPage tpLeftTools;
        private System.Windows.Forms.TableLayoutPanel tlpLeftHeader;
        private System.Windows.Forms.Label lblPracticeMode;
        private System.Windows.Forms.Label lblUserObjectCount;
        private System.Windows.Forms.TableLayoutPanel tlpHeadPanelWallet;
        private System.Windows.Forms.Label lblApi;
        private System.Windows.Forms.PictureBox picApi;
        private System.Windows.Forms.PictureBox picWallet;
        private NortaTor.Controls.UcHideableLabel lblWalletUK;
        private System.Windows.Forms.TableLayoutPanel tlpHeaderUsername;
        private NortaTor.Controls.UcHideableLabel lblHeaderUsername;
        private System.Windows.Forms.PictureBox picHeaderUsername;
        /// <summary>
        /// Each market tab carries its MarketCatalogue in Tag, which is how MainMCat finds the
        /// shown market.
        /// </summary>
        internal NortaTor.Controls.UcTabControl tcMarkets;
        private System.Windows.Forms.ContextMenuStrip ctxTabPage;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.TabPage tpMarketHome;
        /// <summary>
        /// Its first control, when it is a Panel, is what PnlGrid returns.
        /// </summary>
        internal System.Windows.Forms.Panel pnlRunners;
        private System.Windows.Forms.ContextMenuStrip ctxBlank;
        private NortaTor.Controls.UcPanelWelcome pnlWelcome;
        private System.Windows.Forms.Panel pnlTopMain;
        private NortaTor.Controls.ClickableLabel lblMarketName;
        private NortaTor.Controls.UcPicBoxButton btnLiveVideo;
        private NortaTor.Controls.UcKeepAlive ucKeepAlive1;
        /// <summary>
        /// Shows the time to or since the start; OdDoPocetka keeps the start DateTime in its Tag.
        /// </summary>
        private System.Windows.Forms.Label lblOdDoPocetka;
        private NortaTor.Controls.UcMarketStatus marketStatus;
        private NortaTor.Controls.ClickableLabel lblEventTime;
        private System.Windows.Forms.TableLayoutPanel tlpTopHead;
        private System.Windows.Forms.Label lblLogInOut;
        private System.Windows.Forms.Label lblSubResult;
        private NortaTor.Controls.UcPrikazMarketaIzbor ucPrikazMarketa;
        private NortaTor.Controls.ClickableLabel lblEventName;
        private System.Windows.Forms.ToolTip ttWallet;
        private System.Windows.Forms.ToolTip ttCancelAll;
        private System.Windows.Forms.ToolTip ttUsername;
        private System.Windows.Forms.Timer timUserObjects;
        private NortaTor.Controls.UcGameStatus gameStatus;
        private NortaTor.Controls.UcPanelLogin pnlLogin;
        private NortaTor.F.CancelAlll.UcCancelAll ucCancelAlll;
        private System.Windows.Forms.ToolTip ttLiveVideo;
        #endregion

        #region Fields
        private bool isInPlay;
        /// <summary>
        /// Test hooks of BfDataSupplier_NewMarketBook; nothing sets them, so they stay 0 and false.
        /// </summary>
        private int forcedSuspendeds;
        private bool fakeInPlay;
        private DateTime poslednjiApiRpsDisplay;
        private DateTime mainLoadStart;
        private DateTime ladderLoadStart;
        private DateTime poslednjiRefresh;
        /// <summary>
        /// Time of the latest wallet request, or null when none is pending. TimDelayedWallet_Tick
        /// loads the funds once 0.5 s has passed since it and then clears it, so a burst of
        /// requests gives a single load.
        /// </summary>
        private DateTime? reqWalletRefresh;
        /// <summary>
        /// Market last handled by UcPrikazMarketa_Promena; used to save the runner selection and
        /// dutch data of the view being left.
        /// </summary>
        private string marketIdPrev;
        /// <summary>
        /// View last applied by UcPrikazMarketa_Promena; None until the first switch, which makes
        /// that switch skip saving a runner selection.
        /// </summary>
        private PrikazMarketa prikazMarketaPrev = PrikazMarketa.None;
        /// <summary>
        /// GoToMNavSearch checks it and calls MNavMEPrikazPromena when it is Rezultati.
        /// </summary>
        private MNavPrikaz prikazMNavME = MNavPrikaz.Filter;
        private TreeNode tnChecked;
        private bool noLoadingForm;
        private UcGridHeader pnlGridHeader;
        private System.Threading.Thread t;
        private readonly List<System.Threading.Thread> frmLoadingThreads = new List<System.Threading.Thread>();
        private F.FSuspended.FrmSuspended frmSuspended;
        private F.DTMF.FrmDtmfManager frmDtmf;
        private F.ProjTotalMatched.FrmTotalMatched frmTotalMatched;
        /// <summary>
        /// Backing field of FrmMainPrikaz; setting the field alone would not change which panel is
        /// visible.
        /// </summary>
        private FrmMainPrikazEnum frmMainPrikaz = FrmMainPrikazEnum.None;

        // Timers created in FrmMain_Load.
        private Timer timCreateUBetInCountdown;
        /// <summary>
        /// Its Tag carries the market id given to ActivateCertainTabsDelayed.
        /// </summary>
        private Timer timActivateCertainTabs;
        /// <summary>
        /// Unlike the two one-shot timers, this one is started in Load and never stopped in the
        /// code here.
        /// </summary>
        private Timer timDelayedWallet;
        #endregion

        #region Start-up
        /// <summary>
        /// Start-up after the controls exist, in this order: app folder, static hooks, timers,
        /// helper objects, subscriptions, tool panels (before any settings load), size constants
        /// (before any ladder or price button), login-panel settings (sets the endpoint), Login view.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // CreateDirectory does nothing when the folder already exists; the folder must exist
            // before the copies below and before the settings file path is set to it.
            Directory.CreateDirectory(AppData.FolderPath);
            // The countries list and the sounds ship beside the program; they are read from the app folder.
            string programFolder = Path.GetDirectoryName(GetType().Assembly.Location);
            foreach (string folder in new[] { "LookupTables", "Sounds" })
            {
                Directory.CreateDirectory(Path.Combine(AppData.FolderPath, folder));
                // Only files directly in each shipped folder are copied; subfolders are not
                // walked.
                foreach (string file in Directory.GetFiles(Path.Combine(programFolder, folder)))
                {
                    string target = Path.Combine(AppData.FolderPath, folder, Path.GetFileName(file));
                    // An existing copy is never overwritten, so a file the user changed in the app
                    // folder survives; only files not yet present there are copied.
                    if (!File.Exists(target))
                        File.Copy(file, target);
                }
            }

            // Static hooks: API writes to this label and both classes reach the form through these
            // fields rather than through Instance.
            API.LblIspis = lblApi;
            API.MainForm = this;
            UcMatchedBetsManager.MainForm = this;

            // One-shot timers: each Tick handler stops its own timer.
            timCreateUBetInCountdown = new Timer(components) { Interval = 100 };
            // Passing components adds each timer to the form's container, so they are disposed
            // with the form. The Tag of this timer collects the bets queued by
            // CreateUBetInCountdownDelayed, and the 100 ms wait lets calls made in quick
            // succession be handled in one pass.
            timCreateUBetInCountdown.Tick += TimCreateUBetInCountdown_Tick;
            // Delays ActivateCertainTabs by 100 ms; the market id travels in the timer's Tag.
            timActivateCertainTabs = new Timer(components) { Interval = 100 };
            timActivateCertainTabs.Tick += TimActivateCertainTabs_Tick;
            // Runs all the time; the tick loads the funds 0.5 s after the last RefreshWalletReq.
            timDelayedWallet = new Timer(components) { Interval = 100 };
            // With 100 ms ticks the funds load between 0.5 and about 0.6 s after the last request.
            // For example, requests at 0.0 s and 0.3 s give a single load at the first tick after
            // 0.8 s.
            timDelayedWallet.Tick += TimDelayedWallet_Tick;
            timDelayedWallet.Start();

            // Helpers bound to the designer controls they fill; other code reaches them through
            // the public properties below.
            JsonMenu = new JsonMenu(tvMain, tvFavourites, btnRefreshMenuMarkets, btnRefreshMenuFavourites);
            OrdersManager = new OrdersManager(pnlUnmatched, pnlMatched);
            LastVisitedPages = new VisitedPages(tpMarketHome);
            PnlLadder = new UcLadderPanel();

            // These are static events, so the subscription keeps this form referenced by
            // BfDataSupplier for as long as it exists.
            F.Data.BfDataSupplier.NewMarketBook += BfDataSupplier_NewMarketBook;
            F.Data.BfDataSupplier.NewCurrentOrders += BfDataSupplier_NewCurrentOrders;
            pnlWelcome.CtrlFPressed += PnlWelcome_CtrlFPressed;
            // The game-status control passes its sub-result text straight to the label.
            gameStatus.GotSubResult += (s, text) => lblSubResult.Text = text;
            Logger.AddedToLog += Logger_AddedToLog;
            // Subscribing to ControlAdded means runner check boxes added later, one per runner of
            // each shown market, are hooked without the code that adds them knowing about this
            // form.
            pnlRunnerSelections.ControlAdded += PnlRunnerSelections_ControlAdded;
            pnlLogin.LogIn += PnlLogin_LogIn;

            UcTool.PostaviKontrole(tpLeftTools);

            LadderGraphicsVert.InitSizes();
            LadderGraphicsHoriz.InitSizes();
            GrafStapiciRunnera.InitSizes();
            UcBetButton.SetSizeConstants(Utils.SmallCtrls);

            // The settings file lives in the app folder created above; LoadSettings also fills the
            // login panel.
            UserSettings.PS = new ProgramSettings { FilePath = AppData.FolderPath };
            SettingsHandler.LoadSettings(pnlLogin, UserSettings.PS);
            pnlLogin.ApiEndpoint = AppData.ApiEndpoint;

            // With no anchor the panel keeps its relative position as the form is resized, so it
            // stays centred after FrmMainPrikaz centres it.
            pnlLogin.Anchor = AnchorStyles.None;
            FrmMainPrikaz = FrmMainPrikazEnum.Login;

            // IE emulation for the WebBrowser controls and the Windows version; both read the
            // Windows registry.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                RegistryManager.WriteWebBrowserFBE();
                Utils.SetIsWindows10();
            }
        }

        /// <summary>
        /// Size constants that depend on SmallCtrls, then the form layout (after login and after a
        /// change of the small-controls setting). LadderGraphicsVert is left alone: its cell size
        /// comes from LadderGraphicsItem.ApplySelectedValues.
        /// </summary>
        internal void PrimeniVelicinuKontrola()
        {
            LadderGraphicsHoriz.InitSizes();
            GrafStapiciRunnera.InitSizes();
            UcBetButton.SetSizeConstants(Utils.SmallCtrls);
            // AdjustForm runs after all three size updates, so the layout uses the new constants.
            AdjustForm();
        }

        /// <summary>
        /// Every runner check box added to the selections panel is hooked to the handler that
        /// builds or removes its ladder, grid row or dutch row.
        /// </summary>
        private void PnlRunnerSelections_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is F.RunSel.UcRunnerVisible urv)
            {
                // Removing before adding keeps one subscription even if the same control is added
                // to the panel again; otherwise the handler would run twice per change.
                urv.RunnerVisibleChanged -= UcRunnerVisible_RunnerVisibleChanged;
                urv.RunnerVisibleChanged += UcRunnerVisible_RunnerVisibleChanged;
            }
        }

        /// <summary>
        /// UserMsg entries are shown in the status line. The logger raises this on the thread that
        /// logged, so the text is set on the UI thread.
        /// </summary>
        private void Logger_AddedToLog(string message, LoggerMsgType entryType)
        {
            // Only UserMsg entries reach the status line; AppMsg entries are dropped here. A
            // missing handle or a disposed form also drops the message, because BeginInvoke needs
            // a live handle.
            if (entryType != LoggerMsgType.UserMsg || IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the logging thread; it re-enters
                // this method on the UI thread, where InvokeRequired is false.
                BeginInvoke(new AddedToLogDelegate(Logger_AddedToLog), message, entryType);
                return;
            }
            // Line breaks become spaces so a multi-line message fits the single status line.
            lblsStatus.Text = message.Replace(Environment.NewLine, " ");
            lblsStatus.Visible = true;
        }
        #endregion

        #region Views and panels
        /// <summary>
        /// Null on the Home tab and on any tab whose Tag is not a MarketCatalogue.
        /// </summary>
        public MarketCatalogue MainMCat => tcMarkets.SelectedTab?.Tag as MarketCatalogue;

        public PrikazMarketa PrikazMarketa
        {
            // The value lives in the selector control; this form keeps no copy of it.
            get => ucPrikazMarketa.PrikazMarketa;
            set => ucPrikazMarketa.PrikazMarketa = value;
        }

        /// <summary>
        /// Login shows the login panel in front (centred) and hides the main panel; Standard shows
        /// the main panel.
        /// </summary>
        public FrmMainPrikazEnum FrmMainPrikaz
        {
            get => frmMainPrikaz;
            set
            {
                frmMainPrikaz = value;
                // Only one of the two panels is visible at a time; with None both are hidden.
                pnlMain.Visible = value == FrmMainPrikazEnum.Standard;
                pnlLogin.Visible = value == FrmMainPrikazEnum.Login;
                if (value == FrmMainPrikazEnum.Login)
                {
                    // Centred in the client area. For example, a 1200x800 client and a 400x300
                    // panel give (400, 250); a panel wider than the client gets x = 0 instead of a
                    // negative position.
                    pnlLogin.Location = new Point(Math.Max(0, (ClientSize.Width - pnlLogin.Width) / 2),
                                                  Math.Max(0, (ClientSize.Height - pnlLogin.Height) / 2));
                    // Brought to the front so no other control covers the login panel.
                    pnlLogin.BringToFront();
                }
            }
        }

        public UcPanelLogin PnlLogin => pnlLogin;

        public JsonMenu JsonMenu { get; private set; }

        public OrdersManager OrdersManager { get; private set; }

        public VisitedPages LastVisitedPages { get; private set; }

        public UcLadderPanel PnlLadder { get; private set; }

        /// <summary>
        /// The grid panel that DisplayMarketInGrid puts in pnlRunners.
        /// </summary>
        public Panel PnlGrid => pnlRunners.Controls.Count > 0 ? pnlRunners.Controls[0] as Panel : null;

        /// <summary>
        /// UcPrikazMarketa_Promena adds it to the selected tab for the dutching and bookmaking
        /// views, and empties it and takes it off the tab for the others.
        /// </summary>
        public F.DutchBook.UcDutchPanel PnlDutchBook { get; set; }

        /// <summary>
        /// In Grid mode this is the grid panel; in every other mode it is PnlDutchBook, which can
        /// be null, for example before any dutch view has been built.
        /// </summary>
        public Panel PnlGridlike => PrikazMarketa == PrikazMarketa.Grid ? PnlGrid : PnlDutchBook;

        /// <summary>
        /// Delayed wallet load: setting it asks for a wallet refresh (the timer loads the funds).
        /// </summary>
        public bool OdlozenoUcitavanjeWalleta
        {
            set
            {
                // Only true acts; setting false does nothing, so it never cancels a pending
                // request.
                if (value)
                {
                    RefreshWalletReq();
                }
            }
        }

        public int ScMainSplitterDistance
        {
            get => scMain.SplitterDistance;
            set => scMain.SplitterDistance = value;
        }

        /// <summary>
        /// Seconds since the scheduled start of the shown market (negative before it), 0 on the Home
        /// tab.
        /// </summary>
        public double SecondsFromStart => MainMCat == null ? 0 : (CorrectTime.Now - MainMCat.MarketStartTime.ToLocalTime()).TotalSeconds;

        public int TcMarketsWidth => tcMarkets.Width;

        private void API_RPS_PrikaziNull()
        {
            API.PrikaziNull();
        }

        /// <summary>
        /// Time to the start (or, with a leading "-", since the start), e.g. "1d 05:48:10". The start
        /// time is kept in the label's Tag so each book refresh can update the text.
        /// </summary>
        private void OdDoPocetka(DateTime dt)
        {
            // The start time is stored so that PoslednjiRefresh can recompute the text on each
            // book refresh without being told the time again.
            lblOdDoPocetka.Tag = dt;
            TimeSpan ts = dt - CorrectTime.Now;
            string znak = ts < TimeSpan.Zero ? "-" : "";
            // Duration makes the span positive so both sides format alike, with the sign kept in
            // znak. For example, a start 30 h ahead gives "1d 06:00:00", and 90 s after the start
            // gives "-00:01:30".
            ts = ts.Duration();
            lblOdDoPocetka.Text = znak + (ts.Days > 0 ? ts.Days + "d " : "") + ts.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Called at the start of every DisplayMarketBook: records the time and updates the time to
        /// the start.
        /// </summary>
        private void PoslednjiRefresh()
        {
            poslednjiRefresh = CorrectTime.Now;
            // The Tag holds a DateTime only after OdDoPocetka has run once; before that only the
            // refresh time is recorded.
            if (lblOdDoPocetka.Tag is DateTime dt)
            {
                OdDoPocetka(dt);
            }
        }
        #endregion

        #region Menu
        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The display mode is read before the dialog so a change made in it can be detected
            // afterwards.
            var matchedDisplay = UserSettings.MatchedDisplay;
            using (var frm = new FrmSettings())
            {
                // ShowDialog is modal, so the comparison below sees the settings as they are once
                // the dialog has closed.
                frm.ShowDialog(this);
            }
            // The panel holds the rows of the display it was built for; a new display builds its own.
            if (UserSettings.MatchedDisplay != matchedDisplay)
                Utils.ClearControls(pnlMatched);
        }

        private void DocumentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.GoToOurWebsite("user-guide");
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.ShowMbox("NortaTor" + Environment.NewLine + "Version " + AppVersion.AssemblyVersionString, "About");
        }

        /// <summary>
        /// Lists the markets whose data is logged; the selected ones can be taken off the log.
        /// </summary>
        private void DataLoggerMarketsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no logged markets, a message box is shown instead of an empty list.
            if (MarketDataLogger.MarketiZaPracenje == null || MarketDataLogger.MarketiZaPracenje.Count == 0)
            {
                Utils.ShowMbox("No market data is being logged.", "Data logger markets");
                return;
            }
            // The dialog is built in code; the using block disposes it, and with it the list and
            // the button, when ShowDialog returns.
            using (var frm = new Form { Text = "Data logger markets", ClientSize = new Size(480, 300), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var lb = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, FormattingEnabled = true, IntegralHeight = false };
                // Format only changes the shown text to "event - market"; the items stay
                // DataLogMarket objects, which the stop handler casts back.
                lb.Format += (s, ev) => ev.Value = ((DataLogMarket)ev.ListItem).EventName + " - " + ((DataLogMarket)ev.ListItem).MarketName;
                lb.Items.AddRange(MarketDataLogger.MarketiZaPracenje.ToArray());
                var btnStop = new Button { Text = "Stop logging selected", Dock = DockStyle.Bottom, Height = 30 };
                btnStop.Click += (s, ev) =>
                {
                    // ToList copies the selection first, because removing items from the list box
                    // changes SelectedItems during the loop.
                    foreach (var dlm in lb.SelectedItems.Cast<DataLogMarket>().ToList())
                    {
                        // Logging stops first, then the entry leaves the list, so the list shows
                        // only markets still logged.
                        MarketDataLogger.OtpratiMarket(dlm);
                        lb.Items.Remove(dlm);
                    }
                };
                frm.Controls.Add(lb);
                frm.Controls.Add(btnStop);
                frm.ShowDialog(this);
            }
        }
        #endregion
    }

    /// <summary>
    /// What the search tab of the left menu shows: the filter or its results.
    /// </summary>
    public enum MNavPrikaz
    {
        Filter,
        Rezultati
    }

    public delegate void PleaseWaitDelegate(FrmLoading frm);

    /// <summary>
    /// Adds hours or days to a time (bound to DateTime.AddHours or AddDays).
    /// </summary>
    public delegate DateTime AddTime(double value);

    public delegate void MatchedBetsDelegate(List<MatchedBet> bets);

    public delegate void UnmatchedBetsDelegate(List<UnmatchedBet> bets);
}
