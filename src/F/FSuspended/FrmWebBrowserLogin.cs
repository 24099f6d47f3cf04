/*
 * Shows a SatUniverseWebBrowser that fills the form, opens its main page on load, and closes the
 * form once a loaded page lacks the unregistered-visitor text.
 */
using System;
using System.Windows.Forms;

using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
	public class FrmWebBrowserLogin : Form
	{
		private SatUniverseWebBrowser wbSatUniverse;

		private System.ComponentModel.IContainer components;

		public FrmWebBrowserLogin()
		{
			InitializeComponent();
		}

		private void FrmWebBrowserLogin_Load(object sender, EventArgs e)
		{
			try
			{
				// SatUniverse - siteWebBrowser control
				wbSatUniverse = new SatUniverseWebBrowser(null)
				{
					Dock = DockStyle.Fill
				};

				Controls.Add(wbSatUniverse);

				// Subscribed before navigating so the first completed page is checked too.
				wbSatUniverse.DocumentCompleted += WbSatUniverse_DocumentCompleted;

				wbSatUniverse.GoToMainPage();
			}
			catch (Exception ex)
			{
				// On failure the form stays open without a browser.
				Utils.ShowMbox(ex.Message, "Sajtovi");
			}
		}

		private void WbSatUniverse_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Runs on every completed load; the form stays open while the text is present.
			if (!wbSatUniverse.DocumentText.Contains("unregistered visitors or members that"))
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(516, 428);
			Name = "FrmWebBrowserLogin";
			Text = "Web Browser Login 507";
			Load += FrmWebBrowserLogin_Load;
			ResumeLayout(false);
		}
	}
}
