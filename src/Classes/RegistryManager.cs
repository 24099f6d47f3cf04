/*
 * Writes the executable name NortaTor.exe under the current user's Internet Explorer
 * browser-emulation feature key, which sets the rendering mode used by WebBrowser controls in that
 * process.
 */
using System;
using Microsoft.Win32;

namespace NortaTor.Classes
{
    public static class RegistryManager
    {
        public static void WriteWebBrowserFBE()
        {
            try
            {
                //http://stackoverflow.com/questions/13556518/webbrowser-emulation-feature-control-to-suggested-ie10-not-enabled-properly
                RegistryKey Regkey = Registry.CurrentUser;
                // CreateSubKey opens the key for writing, creating it when it is missing.
                Regkey = Regkey?.CreateSubKey
                                    (
                                @"Software\Microsoft\Internet"
                                  + @" Explorer\Main\FeatureControl\"
                                  + @"FEATURE_BROWSER_EMULATION");
                // The entry matches by executable file name only, so a renamed executable gets no
                // setting; any registry error is logged instead of thrown.
                Regkey?.SetValue("NortaTor.exe", 11001);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
    }
}
