/*
 * Holds process-wide application state in static properties and checks the running build against
 * version requirements fetched as JSON. CheckForNewVersion drives the check:
 * DownloadVersionRequirements fills a static field, then IsOkVersion decides whether this build
 * may run and IsBestVersion whether a newer one exists. Both comparison methods read that field
 * and parse its strings, so they rely on a download that has already succeeded.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NortaTor.Controls;

namespace NortaTor.Classes
{
    public static class AppData
    {
        static ApiEndpoint apiEndpoint;

        /// <summary>
        /// Settings live under ApplicationData\NortaTor\NortaTor for the current user.
        /// </summary>
        static AppData()
        {
            FolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NortaTor", "NortaTor");
        }

        public static string FolderPath { get; private set; }

        public static string AppKey { get; set; }
        public static string SessionToken { get; set; }
        public static string UserName { get; set; }
        public static bool IsItMe => false;
        public static string UserEmail { get; set; }
        public static bool IsInvalidAppKey { get; set; } = false;

        public static ApiEndpoint ApiEndpoint
        {
            get => apiEndpoint;
            // The value is stored before UcKeepAlive.SetInterval is called, so that call runs with
            // the new endpoint already in place.
            set
            {
                apiEndpoint = value;
                UcKeepAlive.SetInterval();
            }
        }

        public static void SetSecProtocolType(SecProtocolType spt)
        {
            // Sets TLS 1.2 on ServicePointManager whatever value spt holds; the setting is
            // process-wide and applies to connections opened afterwards.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        static string startCode;

        public static string StartCode
        {
            get
            {
                // Built on first read as two random lowercase letters, each 'a' plus Next(25), so
                // from 'a' to 'y'. The same string is then returned for the rest of the process.
                if (startCode == null)
                {
                    var rnd = new Random();
                    for (int i = 0; i < 2; i++)
                    {
                        startCode += (char)((int)'a' + rnd.Next(25));
                    }
                }
                return startCode;
            }
        }

        public static bool PrivateFeatures { get; set; }

        #region konstante vezane za Betting
        public const string TextCancelAll = "Cancel all bets";
        public const string TextNetButton = "Net button";
        public const string TextLmsButton = "Last matched stake";
        public const string TextFloatRunner = "Make new floating form for this runner";
        #endregion
    }

    public static class AppVersion
    {
        static AppVersionRequirements appVersionReq;

        /// <summary>
        /// Downloading versions.json from our website which contains info about application
        /// version requirements and used to determine if it is required to update.
        /// </summary>
        public static bool DownloadVersionRequirements()
        {
            bool ok = true;
            AppData.SetSecProtocolType(SecProtocolType.ForWebsite);
            try
            {
                // The file name is appended directly to BaseUrl, so that base must already end
                // with its separator.
                var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Json.AccountOperations.BaseUrl + "versions.json");

                req.Method = "GET";
                req.Accept = "application/json";
                var response = req.GetResponse();

                var stream = response.GetResponseStream();
                var sr = new StreamReader(stream);
                // Malformed JSON makes JObject.Parse throw, and the catch below turns that into a
                // logged false.
                appVersionReq = JsonConvert.DeserializeObject<AppVersionRequirements>(JObject.Parse(sr.ReadToEnd()).ToString());

                sr.Close();
                stream.Close();
                response.Close();

                if (string.IsNullOrEmpty(appVersionReq.EarliestVersion) || string.IsNullOrEmpty(appVersionReq.LatestVersion))
                {
                    // Throwing here sends a file that lacks either version string down the same
                    // log-and-false path as a network failure.
                    throw new Exception("AppVersionRequirements: EarliestVersion and LatestVersion have to be defined.");
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog("versions.json cannot be downloaded&parsed. Error: " + ex.Message, LoggerMsgType.AppMsg);
                ok = false;
            }
            // Runs after both success and a caught failure, because the catch does not rethrow.
            AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
            return ok;
        }

        /// <summary>
        /// Determines if current version is the best version.
        /// </summary>
        public static bool IsBestVersion()
        {
            return AssemblyVersion >= Version.Parse(appVersionReq.LatestVersion);
        }

        /// <summary>
        /// Determines if current version is ok to run.
        /// </summary>
        public static bool IsOkVersion()
        {
            // A build is refused when it is below EarliestVersion, or when it equals any entry of
            // DisabledVersions, which are checked one by one.
            if (AssemblyVersion < Version.Parse(appVersionReq.EarliestVersion))
            {
                return false;
            }
            foreach (var banned in appVersionReq.DisabledVersions)
            {
                if (AssemblyVersion == Version.Parse(banned))
                {
                    return false;
                }
            }
            return true;
        }

        public static Version AssemblyVersion => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        public static string AssemblyVersionString => AssemblyVersion.ToStringNoZeros();

        public static void CheckForNewVersion()
        {
            // When the download fails, no check runs and the application keeps going.
            if (!DownloadVersionRequirements()) return;

            // The mandatory check comes first: a refused build shows a message, opens the download
            // page and exits. A build that is allowed but older only gets an optional prompt.
            if (!IsOkVersion())
            {
                Utils.ShowMbox(
                    "A new version of NortaTor is available. " + Environment.NewLine +
                    "Click OK and you will be redirected to the NortaTor website where you can download the latest version." + Environment.NewLine +
                    "Your current settings will remain unchanged.",
                    "Mandatory update");
                Utils.GoToOurWebsite("download");
                System.Windows.Forms.Application.Exit();
            }
            else if (!IsBestVersion())
            {

                if (Utils.ShowMboxYesNo("New version of NortaTor is available for download. " + Environment.NewLine +
                        "Would you like to try it now?", "New version") == System.Windows.Forms.DialogResult.Yes)
                {
                    Utils.GoToOurWebsite("download");
                    System.Windows.Forms.Application.Exit();
                }
            }
        }
    }

    /// <summary>
    /// Maps the JSON keys, for example
    /// {"earliestVersion":"1.2.0","disabledVersions":["1.3.1"],"latestVersion":"1.4.0"}.
    /// </summary>
    public class AppVersionRequirements
    {
        [JsonProperty(PropertyName = "earliestVersion")]
        public string EarliestVersion { get; set; }
        [JsonProperty(PropertyName = "disabledVersions")]
        public string[] DisabledVersions { get; set; }
        [JsonProperty(PropertyName = "latestVersion")]
        public string LatestVersion { get; set; }
    }
}
