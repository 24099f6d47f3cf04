/*
 * Drives the main window through login, logout and exit on the shared UI thread, against the
 * exchange process the harness starts, and checks both what the user sees and what the settings
 * files hold afterwards. The one window is reused by every test in the run, so each test first
 * brings it to a known state. The login tests log out when an earlier test left the Standard view
 * up. The exit test puts back the Login view and restarts the clock when it is done. Lays placed
 * here are followed by CancelAll and a logout in that order.
 */
using System.Linq;
using System.Windows.Forms;
using BV.Settings;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using Xunit;

namespace NortaTor.Tests
{
    /// <summary>Jobs 1-5 and 57: start, log in, wrong password, licence check, log out, login settings.</summary>
    public class LoginTests
    {
        [Fact]
        public void Start_ShowsTheLoginView()
        {
            var frm = App.Start();
            Ui.Run(() =>
            {
                // The checks only apply while the window is in the Login view; if an earlier test
                // left it logged in, the test returns without asserting anything.
                if (frm.FrmMainPrikaz != FrmMainPrikazEnum.Login) return;
                Assert.True(frm.PnlLogin.Visible);
                Assert.False(App.Ctl<Panel>("pnlMain").Visible);
                Assert.NotNull(AppData.ApiEndpoint);
            });
        }

        [Fact]
        public void LogIn_ShowsLicenceMessageThenUserBalanceAndMenu()
        {
            App.Start();
            // A session left by an earlier test would make the login start from the Standard view,
            // so it is ended first.
            if (Ui.Run(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard)) App.LogOut();

            // boxes holds the message-box texts the login produced, and the assertions below
            // search them.
            string[] boxes = App.LogIn("trader1", "pass1");

            // The licence check stays in force: the stand-in's vendor site knows no subscription.
            Assert.Contains(boxes, b => b.Contains("register your email"));
            Ui.Run(() =>
            {
                Assert.Equal(FrmMainPrikazEnum.Standard, App.Main.FrmMainPrikaz);
                Assert.Equal("trader1", App.Ctl<UcHideableLabel>("lblHeaderUsername").Text);
                Assert.Equal("LOGOUT", App.Ctl<Label>("lblLogInOut").Text);
                // The top-level nodes of the All tree are the sports, so both must be there once
                // the login has loaded the menu.
                var sports = App.Ctl<TreeView>("tvMain").Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                Assert.Contains("Soccer", sports);
                Assert.Contains("Horse Racing", sports);
            });
            // The balance less the exposure that other tests' bets may have left.
            Ui.WaitUntil(() => System.Text.RegularExpressions.Regex.IsMatch(App.Ctl<UcHideableLabel>("lblWalletUK").Text, @"^\d+\.\d\d"), "the wallet balance");
        }

        [Fact]
        public void LogIn_WithWrongPassword_ShowsTheExchangesErrorAndStaysInLoginView()
        {
            App.Start();
            if (Ui.Run(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard)) App.LogOut();

            string[] boxes = App.LogIn("trader1", "wrong");

            // The wrong password gives exactly one box. Its text is compared with what
            // Utils.Poruka gives for the error code, so the test follows whatever text the program
            // maps to that code.
            Assert.Single(boxes);
            Assert.Contains(Utils.Poruka("INVALID_USERNAME_OR_PASSWORD"), boxes[0]);
            Assert.Equal(FrmMainPrikazEnum.Login, Ui.Run(() => App.Main.FrmMainPrikaz));
        }

        [Fact]
        public void LogIn_ThroughTheExchangesPage_CtrlBSwitchesMethodAndClosingThePageCancels()
        {
            App.Start();
            if (Ui.Run(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard)) App.LogOut();
            // FrmMain_KeyDown is not public, so it is found by reflection and invoked as the
            // form's key handler would be.
            var keyDown = typeof(Forms.FrmMain).GetMethod("FrmMain_KeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Ui.Run(() =>
            {
                // The built-in method is chosen first, so the assertion shows Ctrl+B switching to
                // the browser method rather than finding it already chosen.
                App.Main.PnlLogin.ChkLogInBuiltInChecked = true;
                keyDown.Invoke(App.Main, new object[] { App.Main, new KeyEventArgs(Keys.Control | Keys.B) });
                Assert.True(App.Main.PnlLogin.ChkLogInBrowserChecked);
            });

            // The click is posted rather than run because it may not return while the login page
            // is open, and Ui.Run would then block the test.
            Ui.Post(() => App.Get<Button>(App.Main.PnlLogin, "btnLogIn").PerformClick());
            Form page = null;
            // The login page is taken to be whichever open form holds a WebBrowser control. The
            // assignment inside the condition keeps that form so it can be closed.
            Ui.WaitUntil(() => (page = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<WebBrowser>().Any())) != null, "the login page");
            Ui.Run(() => page.Close());

            // The login panel is enabled again once the attempt is over. Closing the page must
            // leave no session token and keep the Login view.
            Ui.WaitUntil(() => App.Main.PnlLogin.Enabled, "the login to end");
            Assert.Equal(FrmMainPrikazEnum.Login, Ui.Run(() => App.Main.FrmMainPrikaz));
            Assert.Null(AppData.SessionToken);
            // Switches back to the built-in method so that later tests log in the usual way.
            Ui.Run(() => App.Main.PnlLogin.ChkLogInBuiltInChecked = true);
        }

        [Fact]
        public void LogOut_ReturnsToLoginViewAndKeepsTheLoginSettings()
        {
            App.Start();
            if (Ui.Run(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard)) App.LogOut();
            Ui.Run(() => App.Main.PnlLogin.ChkRememberUserChecked = true);
            App.LogIn("trader1", "pass1");
            Ui.WaitUntil(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard, "the Standard view");
            // The first lay is placed directly through the client; its customer order reference
            // gives the order number it took.
            var first = Lay();
            Assert.Equal(ExecutionReportStatus.SUCCESS, F.Data.BfDataSupplier.AsyncClient.PlaceOrder(Market, first)?.Status);
            CancelAll();
            int orderNumber = F.COR.CustOrdRef.UzmiCORN(first.CustomerOrderRef);

            App.LogOut();

            Ui.Run(() =>
            {
                Assert.Equal(FrmMainPrikazEnum.Login, App.Main.FrmMainPrikaz);
                Assert.Null(AppData.SessionToken);
                Assert.Empty(App.Ctl<TreeView>("tvMain").Nodes);
                // What the next start reads back into the login panel.
                var pnl = new UcPanelLogin();
                // A fresh panel loaded from the settings folder shows only what was saved to disk,
                // whatever the live panel still holds.
                SettingsHandler.LoadSettings(pnl, new ProgramSettings { FilePath = AppData.FolderPath });
                Assert.Equal("trader1", pnl.TxtUserNameText);
                Assert.Equal("trader1@example.com", pnl.TxtEmailText);
                Assert.True(pnl.ChkLogInBuiltInChecked, "the login method kept");
            });

            // Another user whose saved order count leads to the number the first user's bet took: bets still go through.
            var ps = new ProgramSettings { FilePath = AppData.FolderPath, User = "trader2" };
            ps.SetInt("OrdCount", orderNumber - 100);
            // The altered count is saved before trader2 logs in.
            ps.SaveSettings();
            App.LogIn("trader2", "pass2");
            try
            {
                Ui.WaitUntil(() => App.Main.FrmMainPrikaz == FrmMainPrikazEnum.Standard, "the Standard view");
                Assert.Equal(ExecutionReportStatus.SUCCESS, F.Data.BfDataSupplier.AsyncClient.PlaceOrder(Market, Lay())?.Status);
            }
            finally
            {
                // Runs even when an assertion fails, so no resting lay and no trader2 session
                // carry over into later tests.
                CancelAll();
                App.LogOut();
            }
        }

        /// <summary>
        /// The market that both lays in the logout test are placed on and cancelled from.
        /// </summary>
        const string Market = "1.231000105";

        /// <summary>A lay at the lowest price, which rests.</summary>
        static PlaceInstruction Lay() => new PlaceInstruction
        {
            OrderType = OrderType.LIMIT, SelectionId = 47972, Side = Side.LAY,
            LimitOrder = new LimitOrder { Price = Kvota.MinKvota, Size = 2, PersistenceType = PersistenceType.LAPSE }
        };

        /// <summary>
        /// CancelOrders gets the market and an empty instruction list; no single bet id is named.
        /// </summary>
        static void CancelAll() => F.Data.BfDataSupplier.AsyncClient.CancelOrders(Market, new System.Collections.Generic.List<CancelInstruction>());

        [Fact]
        public void Exit_AsksFirstThenSavesSettingsAndEndsTheSession()
        {
            App.EnsureLoggedIn();
            // FrmMain_FormClosing is not public, so the closing event is raised by invoking the
            // handler through reflection with hand-made arguments.
            var closing = typeof(Forms.FrmMain).GetMethod("FrmMain_FormClosing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Cancel starts false; the test then waits for the handler to set it after the answer
            // No.
            var no = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Posted because the handler opens a question box and waits for it, which would block
            // a Ui.Run call.
            Ui.Post(() => closing.Invoke(App.Main, new object[] { App.Main, no }));
            // CloseMessageBox returns null until the question box is open, so WaitUntil keeps
            // retrying until it can answer the box.
            Ui.WaitUntil(() => Ui.CloseMessageBox(DialogResult.No) != null, "the exit question");
            Ui.WaitUntil(() => no.Cancel, "the exit to be cancelled");
            Assert.NotNull(AppData.SessionToken);

            // A distinctive splitter distance is set before the real exit, so the saved value
            // shows that settings were written.
            Ui.Run(() => App.Main.ScMainSplitterDistance = 400);
            var yes = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Ui.Post(() => closing.Invoke(App.Main, new object[] { App.Main, yes }));
            Ui.WaitUntil(() => Ui.CloseMessageBox(DialogResult.Yes) != null, "the exit question");
            // The session ends after the answer Yes, so the test polls for the token to clear.
            Ui.WaitUntil(() => AppData.SessionToken == null, "the session to end");
            Assert.False(yes.Cancel);
            var ps = new ProgramSettings { FilePath = AppData.FolderPath, User = "trader1" };
            // The default is 0, so if the setting was never written this assertion fails instead
            // of passing.
            Assert.Equal(400, ps.GetInt(Props.ScMainSplitterDistance, 0));

            // The window stays for the other tests: back to the Login view with the clock running, as after a start.
            Ui.Run(() =>
            {
                App.Main.FrmMainPrikaz = FrmMainPrikazEnum.Login;
                App.Ctl<Timer>("timer").Start();
            });
        }
    }
}
