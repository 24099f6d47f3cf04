using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Forms;

namespace NortaTor.Tests
{
    /// <summary>
    /// The program as a user meets it: one FrmMain for the test run (as Program.Main makes it), pointed at the
    /// stand-in, logged in and out through its own login panel and handlers.
    /// </summary>
    public static class App
    {
        public static FrmMain Main { get; private set; }

        static App()
        {
            // The program's folder (%APPDATA%\NortaTor\NortaTor) goes to a fresh place for each run.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "nortator-tests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            StandIn.Start();
            // The users' saved window: a normal 1300x850 window (Xvfb has no window manager to maximize one).
            var ps = new BV.Settings.ProgramSettings { FilePath = AppData.FolderPath };
            foreach (string user in new[] { "trader1", "trader2" })
            {
                ps.User = user;
                ps.SetBool(Props.InitFrmMainMaximized, false);
                ps.SetInt(Props.InitFrmMainSizeW, 1300);
                ps.SetInt(Props.InitFrmMainSizeH, 850);
            }
            ps.SaveSettings();
        }

        public static FrmMain Start()
        {
            if (Main == null)
                Ui.Run(() =>
                {
                    Main = new FrmMain();
                    Main.Show();
                    // The overlay off, as Ctrl+Shift+L leaves it: it lives on a thread of its own, and two threads
                    // drawing at once can crash Mono's X11 and GDI+ layers.
                    typeof(FrmMain).GetField("noLoadingForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Main, true);
                });
            return Main;
        }

        /// <summary>Private member of an object (field or property), for what the user sees on a control.</summary>
        public static T Get<T>(object o, string name)
        {
            var t = o.GetType();
            for (; t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                var p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static T Ctl<T>(string name) where T : class => Get<T>(Main, name);

        /// <summary>Opens the market in its tab, as a click on its menu node does (on the UI thread).</summary>
        public static void OpenMarket(Classes.TO.MarketCatalogue mcat) =>
            typeof(FrmMain).GetMethod("MarketSelektovan", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { mcat, mcat.Event.Name });

        /// <summary>A mouse press on a vertical ladder's price row (on the UI thread): column 1 = LAY, 3 = BACK (place
        /// cells), 0 = own LAY bets, 4 = own BACK bets (cancel cells); price 0 = the header row.</summary>
        public static void LadderClick(Controls.UcLadderVertCtrl l, int col, double price, MouseButtons b = MouseButtons.Left)
        {
            int row = price == 0 ? -1 : Get<int>(l, "indeksPrveKvote") - Kvota.IndeksKvote(price);
            int x = LadderGraphicsVert.SirinaPrveKolone + col * LadderGraphicsVert.SirinaCjelije + 3;
            int y = (row + 1) * LadderGraphicsVert.VisinaCjelije + 3;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Get<PictureBox>(l, "picLadder"), new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }

        /// <summary>
        /// Fills the login panel and presses its log-in button; returns the texts of the message boxes the login showed
        /// (each closed with OK), once the login has ended in the Standard view or back in the Login view.
        /// </summary>
        public static string[] LogIn(string user = "trader1", string password = "pass1", bool practice = false)
        {
            Start();
            var boxes = new System.Collections.Generic.List<string>();
            Ui.Run(() =>
            {
                var pnl = Main.PnlLogin;
                pnl.ChkLogInBuiltInChecked = true;
                pnl.TxtEmailText = user + "@example.com";
                pnl.TxtUserNameText = user;
                Get<TextBox>(pnl, "txtPassword").Text = password;
                pnl.ChkPracticeMode = practice;
            });
            Ui.Post(() => Get<Button>(Main.PnlLogin, "btnLogIn").PerformClick());
            var deadline = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < deadline)
            {
                Thread.Sleep(200);
                string box = Ui.CloseMessageBox();
                if (box != null) { boxes.Add(box); continue; }
                bool done = Ui.Run(() => Main.PnlLogin.Enabled && (Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard || boxes.Count > 0));
                if (done && Ui.Run(() => Main.FrmMainPrikaz == FrmMainPrikazEnum.Login || Ctl<TreeView>("tvMain").Nodes.Count > 0))
                    break;
            }
            return boxes.ToArray();
        }

        public static void EnsureLoggedIn(bool practice = false)
        {
            Start();
            if (Ui.Run(() => Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard && UserSettings.PracticeMode == practice))
                return;
            if (Ui.Run(() => Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard))
                LogOut();
            LogIn(practice: practice);
            Ui.WaitUntil(() => Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard, "the Standard view");
        }

        /// <summary>Clicks LOGOUT in the header and confirms.</summary>
        public static void LogOut()
        {
            Ui.Post(() => Ctl<Label>("lblLogInOut").GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ctl<Label>("lblLogInOut"), new object[] { EventArgs.Empty }));
            var deadline = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < deadline && Ui.Run(() => Main.FrmMainPrikaz != FrmMainPrikazEnum.Login))
            {
                Ui.CloseMessageBox(DialogResult.Yes);
                Thread.Sleep(200);
            }
        }
    }
}
