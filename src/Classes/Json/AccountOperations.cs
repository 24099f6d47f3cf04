/*
 * Sends HTTP requests to two services and reads their JSON replies with Newtonsoft.Json: a logout
 * POST that ends the session held in AppData.SessionToken, and GET calls to a subscription web
 * service rooted at BaseUrl. The subscription calls read a history length and the user's
 * subscription record, and report login starts and user actions. Each subscription call first
 * switches the shared AppData security protocol setting to the website mode and sets it back to
 * the other mode once the reply has been handled, so callers see the original mode again after a
 * successful call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NortaTor.Classes.TO;
using System.Windows.Forms;
using NortaTor.Forms;

namespace NortaTor.Classes.Json
{
    public static class AccountOperations
    {
        public static async Task<string> Logout()
        {
            // With no session token there is nothing to end, so null is returned and no request is
            // sent.
            if (AppData.SessionToken == null)
                return null;

            // The host's domain comes from the current API endpoint, so logout goes to the same
            // regional domain that the session was opened on.
            var webRequest = (HttpWebRequest)HttpWebRequest.Create("https://identitysso.betfair." + AppData.ApiEndpoint.Domain + "/api/logout");
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Accept = "application/json";
            // The session token in this header identifies which session the service should end.
            webRequest.Headers.Add("X-Authentication", AppData.SessionToken);
            var response = await webRequest.GetResponseAsync();
            var dataStream = response.GetResponseStream();
            var reader = new StreamReader(dataStream);
            string streamText = reader.ReadToEnd();
            reader.Close();
            dataStream.Close();
            response.Close();
            // The token is cleared only after the reply has been read, so later calls see no
            // active session.
            AppData.SessionToken = null;
            // Returns the reply's "error" field, or null when the reply has no such field.
            return (string)JObject.Parse(streamText).SelectToken("error");
        }

        public static int GetAppSubsHistoryLength(string vcId)
        {
            AppData.SetSecProtocolType(SecProtocolType.ForWebsite);
            var webRequest = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + "php/app_subs_history_length.php?vcid=" + vcId);
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            var response = webRequest.GetResponse();
            var dataStream = response.GetResponseStream();
            var reader = new StreamReader(dataStream);
            JObject odds = JObject.Parse(reader.ReadToEnd());
            int subLength = 0;
            try
            {
                // Reads the value of the first property of the top-level object, so a reply of
                // {"len":"3"} gives 3; an empty object or a value that isn't a number leaves 0.
                subLength = int.Parse(odds.First.First.ToString());
            }
            catch { }

            reader.Close();
            dataStream.Close();
            response.Close();
            AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
            return subLength;
        }

        public static SubscriptionData GetSubscriptionData()
        {
            AppData.SetSecProtocolType(SecProtocolType.ForWebsite);
            var webRequest = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + "php/mail_to_user_data.php?mail=" + AppData.UserEmail);
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            var response = webRequest.GetResponse();
            var dataStream = response.GetResponseStream();
            var reader = new StreamReader(dataStream);
            JObject jRecords = JObject.Parse(reader.ReadToEnd());
            SubscriptionData sd = null;
            // Only the first record in the "subs" array is deserialized; an empty array leaves the
            // result null.
            if (jRecords["subs"].Count() != 0)
            {
                sd = Newtonsoft.Json.JsonConvert.DeserializeObject<SubscriptionData>(jRecords["subs"][0].ToString());
            }
            reader.Close();
            dataStream.Close();
            response.Close();
            AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
            return sd;
        }

        private static string FormatAllResolutions()
        {
            string res = "";
            foreach (Screen scr in Screen.AllScreens)
            {
                // Each screen adds "WIDTHxHEIGHT.", so screens of 1920x1080 and 1280x1024 give
                // "1920x1080.1280x1024.".
                res += scr.Bounds.Width + "x" + scr.Bounds.Height + ".";
            }
            return res;
        }

        public static void PrijaviPocetakLogovanja(string email)
        {
            try
            {
                AppData.SetSecProtocolType(SecProtocolType.ForWebsite);
                var webRequest = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + "php/check_subscription_status.php?mail=" + email + "&res=" + FormatAllResolutions());
                webRequest.Method = "GET";
                webRequest.Accept = "application/json";
                // The request is started without awaiting it, so the method returns without
                // reading the reply.
                webRequest.GetResponseAsync();
                AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
            }
            catch { }//No exception handling if it's not so important record
        }

        public static void PrijaviAkciju(string action)
        {
            try
            {
                AppData.SetSecProtocolType(SecProtocolType.ForWebsite);
                // Falls back to the login panel's email text when no user email is stored yet;
                // AppData.StartCode is then put in front of it.
                string email = AppData.UserEmail ?? FrmMain.Instance.PnlLogin.TxtEmailText;
                email = AppData.StartCode + email;
                var webRequest = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + "php/check_subscription_action.php?mail=" + email + "&action=" + action);
                webRequest.Method = "GET";
                webRequest.Accept = "application/json";
                var response = webRequest.GetResponse();
                var stream = response.GetResponseStream();
                Console.WriteLine(stream.ToString());
                AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
            }
            catch(Exception ex)
            {
                // Any failure during the request is written to the log as an application message
                // instead of reaching the caller.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Root address for the subscription service; each call appends a relative "php/..." path
        /// to it.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                return "https://subscriptions.example/";
            }
        }
    }
}
