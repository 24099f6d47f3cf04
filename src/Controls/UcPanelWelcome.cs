/*
 * Hosts a WebBrowser that fills the control and, on load, navigates to a page under
 * AccountOperations.BaseUrl, logging any navigation exception instead of throwing. Pop-up requests
 * are cancelled, and only absolute http or https links are handed to the operating system to open.
 * Ctrl+F is passed to the host as the CtrlFPressed event. Once a document finishes loading, key
 * presses in its body are suppressed except for two key codes.
 */
using System;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.Json;
using System.Diagnostics;

namespace NortaTor.Controls
{
    public partial class UcPanelWelcome : UserControl
    {
        public UcPanelWelcome()
        {
            InitializeComponent();
            // With no anchor edges the control keeps its size rather than stretching when the
            // parent resizes.
            this.Anchor = AnchorStyles.None;
        }

        private void UcPanelWelcome_Load(object sender, EventArgs e)
        {
            try
            {
                wb.Navigate(AccountOperations.BaseUrl + @"next-update-2");
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        private void Wb_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The browser's own new window is always cancelled, and the link is opened outside the
            // control if it is opened at all.
            e.Cancel = true;

            var url = wb.Document.ActiveElement.GetAttribute("href");
            if (string.IsNullOrEmpty(url))
            {
                // Falls back to the href of the parent element, one level up only.
                url = wb.Document.ActiveElement.Parent.GetAttribute("href");
            }

            Uri uri;
            // Relative URLs and other schemes are dropped. For example, "mailto:x" parses as
            // absolute, but its scheme is mailto, so nothing is started.
            if (!string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(url);
        }

        public event EventHandler CtrlFPressed;

        private void Wb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                // Ctrl+F is not treated as an input key for the browser, and it is reported to the
                // host instead.
                e.IsInputKey = false;
                CtrlFPressed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A handler is attached to the body of each newly completed document, because a new
            // document brings a new body element.
            wb.Document.Body.KeyDown += Body_KeyDown;
        }

        private void Body_KeyDown(object sender, HtmlElementEventArgs e)
        {
            // Setting ReturnValue to false cancels the default action for every key except codes 8
            // and 116.
            if (e.KeyPressedCode != 8 && e.KeyPressedCode != 116)
                e.ReturnValue = false;
        }
    }
}
