/*
 * Builds and shows a small fixed-size dialog whose label and link text depend on the Message
 * passed in. Start creates the form through the private constructor, then either blocks on
 * ShowDialog and disposes the form afterwards, or shows it modelessly and returns at once.
 */
using NortaTor.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// Information about live video, e.g. that it needs Google Chrome.
    /// </summary>
    public class FrmLiveVideoInfo : Form
    {
        public enum Message
        {
            ChromeInstall
        }

        /// <summary>
        /// Shows the information; modal waits until the window is closed.
        /// </summary>
        public static void Start(Message message, bool modal)
        {
            var frm = new FrmLiveVideoInfo(message);
            if (modal)
            {
                // ShowDialog does not dispose the form on close, so the using block frees it once
                // the dialog returns.
                using (frm)
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                // A modeless form disposes itself when closed, so no using block is needed here.
                frm.Show();
            }
        }

        private FrmLiveVideoInfo(Message message)
        {
            Text = "Live Video Info";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 130);

            var lbl = new Label { Location = new Point(12, 12), Size = new Size(396, 40) };
            var link = new LinkLabel { Location = new Point(12, 56), Size = new Size(396, 20) };
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(318, 90), Size = new Size(90, 28) };
            btnOK.Click += (s, e) => Close();
            // OK is both the accept and the cancel button, so Enter and Escape also close the
            // dialog.
            AcceptButton = CancelButton = btnOK;

            if (message == Message.ChromeInstall)
            {
                lbl.Text = "Live video is shown in Google Chrome, which could not be started. Please install Google Chrome.";
                link.Text = "https://www.google.com/chrome/";
                // The click handler opens the address held in the link's own text.
                link.LinkClicked += (s, e) => Utils.GoToLink(link.Text);
            }

            Controls.Add(lbl);
            Controls.Add(link);
            Controls.Add(btnOK);
        }
    }
}
