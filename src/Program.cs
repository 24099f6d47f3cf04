/*
 * Applies exchange URL and security-protocol settings, disables Nagle for HTTP connections, then
 * runs the main form on an STA thread.
 */
using System;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Forms;
using System.Net;

namespace NortaTor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                ExchangeUrl.ApplySetting();
                AppData.SetSecProtocolType(SecProtocolType.ForBetFair);
                // Set before any request, so that service points created later pick it up.
                ServicePointManager.UseNagleAlgorithm = false;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain());
            }
            catch (Exception ex)
            {
                // Exceptions escaping startup or the message loop are logged, after which Main
                // returns.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }

        }
    }
}
