/*
 * A WebBrowser subclass that suppresses script errors and can attach a DocumentCompleted handler
 * passed to its constructor. Its helpers navigate by setting Url, either to the forum listing or
 * to a numbered listing page in descending order. The second constructor chains to the first, so
 * the handler is attached before the first navigation. components exists only after
 * InitializeComponent, and Dispose releases it when present.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NortaTor.F.FSuspended
{
    public class SatUniverseWebBrowser : WebBrowser
    {
		private IContainer components;
        private const string mainPage = "http://www.sat-universe.com/forumdisplay.php?f=507";

        public SatUniverseWebBrowser(WebBrowserDocumentCompletedEventHandler documentCompleted = null)
        {
            ScriptErrorsSuppressed = true;
            if (documentCompleted!=null)
                DocumentCompleted += documentCompleted;

		}

        public SatUniverseWebBrowser(string url, WebBrowserDocumentCompletedEventHandler documentCompleted):
            this(documentCompleted)
        {
            GoToPage(url);
		}

        public void GoToPage(string url)
        {
            Url = new Uri(url);
        }

        /// <summary>
        /// cntPage goes straight into the page query parameter of the descending listing.
        /// </summary>
        public void GoToLastInterestingPage(int cntPage)
        {
            GoToPage($"http://www.sat-universe.com/forumdisplay.php?f=507&order=desc&page={cntPage}");
		}

        public void GoToMainPage()
        {
            GoToPage(mainPage);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
