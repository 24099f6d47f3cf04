/*
 * Fetches the HTML of queued links one after another in a WebBrowser on its own STA thread with
 * its own message loop, then raises Finished with a map from URL to page text. AddLink queues
 * links, and StartDownload starts the thread. Each completed document triggers navigation to the
 * next link until the last one is done; then Finished is raised on that background thread, the
 * queue is cleared and the loop exits.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace NortaTor.F.FSuspended
{
    public class PostsDownload
    {
        private int idxPost;
        private List<string> links = new List<string>();
        private Dictionary<string, string> posts = new Dictionary<string, string>();
        public event EventHandler<Dictionary<string, string>> Finished;

        public PostsDownload(){}

        public void StartDownload()
        {
            // With no links, Finished fires at once on the caller's thread with an empty
            // dictionary.
            if (links.Count == 0) { Finished?.Invoke(this, new Dictionary<string, string>()); return; }
            idxPost = 0; posts.Clear();

            Thread th = new System.Threading.Thread(() =>
                {
                    WebBrowser wb = new WebBrowser { ScriptErrorsSuppressed = true };
                    wb.DocumentCompleted += wb_DocumentCompleted;
                    wb.Navigate(links[0]);
                    Application.Run();
                });
            // WebBrowser requires an STA thread, and the Application.Run started inside the thread
            // pumps the messages its events depend on.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = sender as WebBrowser;
            // DocumentCompleted also fires for frames, so only the event for the browser's own URL
            // advances the index.
            if (wb.Url != e.Url) return;
            string linkKey = e.Url.ToString();
            // A repeated link keeps its first text but still counts as one step.
            if (!posts.ContainsKey(linkKey)) posts.Add(linkKey, wb.DocumentText);
            if (++idxPost < links.Count) { wb.Navigate(links[idxPost]); return; }
            Finished?.Invoke(this, posts);
            // Cleared only after the handlers have run, so a later StartDownload needs fresh
            // AddLink calls.
            links.Clear();
            Application.ExitThread();
        }

        public void AddLink(string link)
        {
            links.Add(link);
        }

        public int LinksCount => links.Count;
    }
}
