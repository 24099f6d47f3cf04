/*
 * Posts a keep-alive request for the current session on each timer tick and logs the returned
 * statuses, which a button displays. The checkbox starts and stops the timer, and SetInterval sets
 * its interval through the static instance.
 */
using NortaTor.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public partial class UcKeepAlive : UserControl
    {
        /// <summary>
        /// Set by each constructor so the static SetInterval can reach the timer of the latest
        /// control.
        /// </summary>
        private static UcKeepAlive instance;

        public UcKeepAlive()
        {
            InitializeComponent();

            instance = this;

            SetInterval();            
        }

        /// <summary>
        /// Example: the default is 6*60*60*1000 = 21,600,000 ms; for the "se" domain it becomes
        /// 2,700,000 ms.
        /// </summary>
        public static void SetInterval()
        {
            // postavljamo interval na 6h
            instance.timer.Interval = 6 * 60 * 60 * 1000;

            // postavljamo interval na 45min za Svedsku
            if (AppData.ApiEndpoint != null && AppData.ApiEndpoint.Domain == "se")
                instance.timer.Interval = 45 * 60 * 1000;
        }

        void ChkPokrenuto_CheckedChanged(object sender, EventArgs e)
        {
            if(chkPokrenuto.Checked)
            {
                chkPokrenuto.Text = "Pokrenuto";
                timer.Start();
            }
            else
            {
                chkPokrenuto.Text = "Zaustavljeno";
                timer.Stop();
            }
        }

        void BtnPozivi_Click(object sender, EventArgs e)
        {
            // The count line comes first, then one logged call per line.
            string poruka = string.Join(Environment.NewLine, calls);
            poruka = "Broj poziva keep-alive: " + calls.Count + Environment.NewLine + poruka;

            MessageBox.Show(poruka, "Svi pozivi");
        }

        readonly List<string> calls = new List<string>();

        async void Timer_Tick(object sender, EventArgs e)
        {
            // Without a session token there is nothing to keep alive, so the tick does nothing.
            if (string.IsNullOrEmpty(AppData.SessionToken))
                return;

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create($"https://identitysso.betfair.{AppData.ApiEndpoint.Domain}/api/keepAlive");

            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("X-Authentication", AppData.SessionToken);
            httpWebRequest.Headers.Add("X-Application", AppData.AppKey);
            WebResponse webResponse;
            try
            {
                // Opening and closing the request stream sends the POST with an empty body before
                // the response is awaited.
                httpWebRequest.GetRequestStream().Close();

                webResponse = await httpWebRequest.GetResponseAsync();
            }
            catch (WebException)
            {
                // A failed request is dropped silently and adds nothing to the log.
                return;
            }

            var responseStream = webResponse.GetResponseStream();

            StreamReader streamReader = new StreamReader(responseStream);

            string response = streamReader.ReadToEnd();

            streamReader.Close();
            responseStream.Close();
            webResponse.Close();

            var json = Newtonsoft.Json.Linq.JObject.Parse(response);
            // Only the status field of the JSON reply is kept, stamped with the CorrectTime clock.
            var status = json["status"].ToString();

            calls.Add("status: " + status + ", " + CorrectTime.Now.ToLongTimeString());
        }
    }
}
