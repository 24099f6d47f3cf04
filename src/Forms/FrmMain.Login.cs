using NortaTor.Classes;
using NortaTor.Classes.Json;
using NortaTor.Classes.MarketNavigation;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    partial class FrmMain
    {
        /// <summary>
        /// LookupTables.BindComboBoxes only adds items, so it runs at the first login of a run.
        /// </summary>
        private bool comboBoxesBound;

        /// <summary>
        /// The login panel's log-in button or Enter. The panel stays disabled while the login runs.
        /// </summary>
        private async void PnlLogin_LogIn(object sender, EventArgs e)
        {
            pnlLogin.Enabled = false;
            try
            {
                await LogIn();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            finally
            {
                pnlLogin.Enabled = true;
            }
        }

        /// <summary>
        /// Login, then the start-up that needs a session, in this order. A failed login leaves the
        /// Login view.
        /// </summary>
        private async Task LogIn()
        {
            AppData.ApiEndpoint = PnlLogin.ApiEndpoint;
            AppData.UserEmail = PnlLogin.TxtEmailText;
            EmailLog.LogNewEmailIN(AppData.UserEmail);
            AccountOperations.PrijaviPocetakLogovanja(AppData.UserEmail);

            string userName = PnlLogin.TxtUserNameText;
            string token = PnlLogin.ChkLogInBuiltInChecked
                ? await LogInBuiltIn(userName, PnlLogin.Password)
                : LogInBrowser();
            if (string.IsNullOrEmpty(token))
            {
                return;
            }

            AppData.SessionToken = token;
            AppData.UserName = userName;

            UserSettings.PracticeMode = PnlLogin.ChkPracticeMode;
            lblPracticeMode.Visible = UserSettings.PracticeMode;

            // The login values are stored under the default user; then the settings of the user
            // who logged in are loaded.
            SettingsHandler.SaveSettings(PnlLogin, UserSettings.PS);
            UserSettings.PS.User = AppData.UserName;
            SettingsHandler.LoadSettings(this, UserSettings.PS);

            PrimeniVelicinuKontrola();

            // The client copies the app key and the session token when it is created.
            F.Data.BfDataSupplier.AsyncClient = new JsonAsyncRpcClient();

            // Licence check: shows its own messages; its result gates nothing.
            var accountDetails = F.Data.BfDataSupplier.AsyncClient.GetAccountDetails();
            UserSettings.Currency = accountDetails?.CurrencyCode;

            AppVersion.CheckForNewVersion();

            LookupTables.LoadAll();
            if (!comboBoxesBound)
            {
                LookupTables.BindComboBoxes(chcmbCountries, chcmbEventTypes, chcmbMarketTypes, cmbMNavMarketSort, chcmbActiveBetsEventTypes);
                comboBoxesBound = true;
            }

            lblLogInOut.Text = "LOGOUT";
            lblHeaderUsername.Text = AppData.UserName;
            FrmMainPrikaz = FrmMainPrikazEnum.Standard;

            await JsonMenu.GetMenuAsync(true);
            Task.Run(() => LiveVideoData.DownloadLiveVideoData());

            F.Data.BfDataSupplier.Start();
            RefreshWalletReq();

            FavouritesOdrzavanje.TvFavourites = tvFavourites;
            FavouritesOdrzavanje.Start();
            MarketDataLogger.Init();
        }

        /// <summary>
        /// Built-in login: user name and password posted to the identity host. Returns the session
        /// token, or null after showing the error.
        /// </summary>
        private async Task<string> LogInBuiltIn(string userName, string password)
        {
            string error;
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create("https://identitysso.betfair." + AppData.ApiEndpoint.Domain + "/api/login");
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Accept = "application/json";
                webRequest.Headers.Add("X-Application", AppData.AppKey);
                byte[] body = Encoding.UTF8.GetBytes("username=" + Uri.EscapeDataString(userName) + "&password=" + Uri.EscapeDataString(password));
                using (var requestStream = await webRequest.GetRequestStreamAsync())
                {
                    await requestStream.WriteAsync(body, 0, body.Length);
                }
                string streamText;
                using (var response = await webRequest.GetResponseAsync())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    streamText = reader.ReadToEnd();
                }
                var json = JObject.Parse(streamText);
                var token = (string)json["token"];
                if ((string)json["status"] == "SUCCESS" && !string.IsNullOrEmpty(token))
                {
                    return token;
                }
                // On failure "error" holds the code (e.g. INVALID_USERNAME_OR_PASSWORD).
                error = Utils.Poruka((string)json["error"] ?? (string)json["status"] ?? "");
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                error = ex.Message;
            }
            Utils.ShowMbox(error, "Login error");
            return null;
        }

        /// <summary>
        /// Browser login: the exchange's login page in a WebBrowser; the session token is the
        /// "ssoid" cookie the page sets after a successful login. Closing the window cancels.
        /// </summary>
        private string LogInBrowser()
        {
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            if (windows)
            {
                // Session cookies only, and a fresh IE session for each login.
                WinInetHelper.SupressCookiePersist();
                RegistryManager.WriteWebBrowserFBE();
            }
            string token = null;
            string domain = AppData.ApiEndpoint.Domain;
            using (var frm = new Form { Text = "Login", ClientSize = new Size(800, 600), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            using (var browser = new WebBrowser { Dock = DockStyle.Fill })
            {
                browser.DocumentCompleted += (s, e) =>
                {
                    token = SsoidIzKolacica(browser.Document?.Cookie);
                    if (!string.IsNullOrEmpty(token))
                    {
                        frm.DialogResult = DialogResult.OK;
                    }
                };
                frm.Controls.Add(browser);
                browser.Navigate("https://identitysso.betfair." + domain + "/view/login?product=" + Uri.EscapeDataString(AppData.AppKey ?? "")
                                 + "&url=" + Uri.EscapeDataString("https://www.betfair." + domain));
                frm.ShowDialog(this);
            }
            if (windows)
            {
                WinInetHelper.EndBrowserSession();
            }
            return token;
        }

        /// <summary>
        /// The value of "ssoid" in a cookie string such as "a=1; ssoid=abc; b=2", or null.
        /// </summary>
        private static string SsoidIzKolacica(string cookies)
        {
            if (string.IsNullOrEmpty(cookies))
            {
                return null;
            }
            foreach (string part in cookies.Split(';'))
            {
                string kv = part.Trim();
                if (kv.StartsWith("ssoid="))
                {
                    return kv.Substring("ssoid=".Length);
                }
            }
            return null;
        }
    }
}
