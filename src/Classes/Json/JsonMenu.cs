/*
 * Loads the exchange navigation menu into Windows Forms tree views and keeps a favourites tree in
 * step with it. GetMenuAsync downloads the gzip body to menu.json in the app folder. Then, if
 * asked, DisplayTopLevelNodes reads that file back, fills the main tree with the top-level
 * children and refreshes the favourites. The raw file text stays in strMenuJson, and
 * FindJsonObject cuts single objects out of it by id; until a display has loaded it, lookups log
 * and return null. When an expanded node has a MATCH_ODDS child, a 100 ms timer selects that child
 * afterwards.
 */
using NortaTor.F;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Classes.Json
{
    public class JsonMenu
    {
        private const string FILE_NAME = "menu.json";
        private const string MENU_WEB_ADDRESS = "https://api.betfair.com/exchange/betting/rest/v1/en/navigation/menu.json";

        private JObject joMenu;
        private readonly TreeView tvMain;
        private readonly TreeView tvFavourites;
        private readonly Button btnRefreshMenuMarkets;
        private readonly Button btnRefreshMenuFavourites;
        private string strMenuJson;
        private bool inProgress;
        private TreeNode tnSelection;
        /// <summary>
        /// Holds a pending selection: DisplayChildrenNodes sets tvSelection and tnSelection and
        /// starts the timer, and the tick clears both and stops it.
        /// </summary>
        private readonly Timer timMatchOddsSelect = new Timer { Interval = 100 };
        private TreeView tvSelection;

        public JsonMenu(TreeView tvMain, TreeView tvFavourites, Button btnRefreshMenuMarkets, Button btnRefreshMenuFavourites)
        {
            this.tvMain = tvMain;
            this.tvFavourites = tvFavourites;
            this.btnRefreshMenuMarkets = btnRefreshMenuMarkets;
            this.btnRefreshMenuFavourites = btnRefreshMenuFavourites;
            // MaxValue marks that no download has succeeded yet; DownloadMenuAsync replaces it
            // only after menu.json is written.
            LastDownload = DateTime.MaxValue;
            timMatchOddsSelect.Tick += TimMatchOddsSelect_Tick;
        }

        /// <summary>
        /// Setting this disables the favourites tree and both refresh buttons while a download
        /// runs, and clearing it enables them again; tvMain is left enabled.
        /// </summary>
        private bool InProgress
        {
            get
            {
                return inProgress;
            }
            set
            {
                inProgress = value;
                tvFavourites.Enabled = btnRefreshMenuMarkets.Enabled = btnRefreshMenuFavourites.Enabled = !value;
            }
        }

        public async Task GetMenuAsync(bool displayTopLevelNodes)
        {
            // A second call made while one is running returns at once instead of starting a
            // parallel download.
            if (InProgress)
            {
                return;
            }
            InProgress = true;
            try
            {
                // DownloadMenuAsync logs its own failures, so the display that follows reads
                // whatever menu.json is already on disk.
                await DownloadMenuAsync();
                if (displayTopLevelNodes)
                {
                    DisplayTopLevelNodes();
                }
            }
            catch (Exception e)
            {
                // A missing or unreadable menu file is logged, so the tree and the refresh
                // buttons are enabled again.
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            InProgress = false;
        }

        private async Task DownloadMenuAsync()
        {
            try
            {
                var listener = (HttpWebRequest)WebRequest.Create(MENU_WEB_ADDRESS);
                listener.Method = "GET";
                listener.Headers.Add("X-Application", AppData.AppKey);
                listener.Headers.Add("X-Authentication", AppData.SessionToken);
                listener.Accept = "*/*";
                // The body is always fed through GZipStream below, so the reply is expected to
                // come back gzip-compressed.
                listener.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");
                listener.Headers.Add("Accept-Language", "en-US,en;q=0.8,da;q=0.6");
                // GetResponse blocks the calling thread; only the reads of the decompressed stream
                // are awaited.
                var response = listener.GetResponse();

                var s = response.GetResponseStream();

                // The body is read in full before it overwrites any earlier menu.json, so a failed
                // download leaves the earlier file as it was.
                using (var bodyStream = new MemoryStream())
                {
                    using (Stream decompressedStream = new GZipStream(s, CompressionMode.Decompress))
                    {
                        var buffer = new byte[1024];
                        var nRead = await decompressedStream.ReadAsync(buffer, 0, buffer.Length);
                        while (nRead > 0)
                        {
                            bodyStream.Write(buffer, 0, nRead);
                            nRead = await decompressedStream.ReadAsync(buffer, 0, buffer.Length);
                        }
                    }
                    File.WriteAllBytes(Path.Combine(AppData.FolderPath, FILE_NAME), bodyStream.ToArray());
                }
                s.Close();
                response.Close();
                LastDownload = CorrectTime.Now;
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
        }

        public DateTime LastDownload { get; private set; }

        private void DisplayTopLevelNodes()
        {
            if (tvMain == null)
            {
                Logger.AddToLog(@"JsonMenu.DisplayTopLevelNodes - treeView == null", LoggerMsgType.AppMsg);
                return;
            }
            using (StreamReader sr = new StreamReader(Path.Combine(AppData.FolderPath, FILE_NAME)))
            {
                strMenuJson = sr.ReadToEnd();
                sr.Close();
                joMenu = JObject.Parse(strMenuJson);

                tvMain.Nodes.Clear();
                JToken jt = joMenu["children"];
                // Only the raw text is kept after this point. The parsed tree is dropped once the
                // top-level children are taken, and later lookups re-parse pieces of strMenuJson.
                joMenu = null;
                foreach (JToken token in jt)
                {
                    // The constructor is used here rather than Create, so top-level nodes never
                    // get race data.
                    tvMain.Nodes.Add(new TreeNodeEvent(new JsonMenuItemData(token)));
                }
                // Favourites are rechecked against the newly loaded text, which is why this runs
                // after strMenuJson is set.
                RefreshFavourites();
            }
        }

        private void RefreshFavourites()
        {
            try
            {
                // The loop runs from the end because Remove shifts the indices of later nodes.
                // Favourites whose id is no longer in the menu are removed, and the rest get fresh
                // data from the new text. Nodes that are not TreeNodeEvent are left alone.
                for (int i = tvFavourites.Nodes.Count - 1; i >= 0; i--)
                {
                    if (tvFavourites.Nodes[i] is TreeNodeEvent tn)
                    {
                        string id = tn.JsonMenuItemData.Id;
                        JObject jo = FindJsonObject(id);
                        if (jo == null)
                        {
                            tn.Remove();
                        }
                        else
                        {
                            tn.JsonMenuItemData = new JsonMenuItemData(jo);
                        }
                    }
                }
                tvFavourites.CollapseAll();
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Rebuilds the children of an expanded node from the menu text. The node's own object is
        /// found by id, and each entry of its children array becomes a TreeNodeEvent through
        /// JsonMenuItemData.Create, so race entries get race data. Children copy the parent's check
        /// state.
        /// </summary>
        public void DisplayChildrenNodes(TreeNodeEvent tnParent)
        {
            try
            {
                JsonMenuItemData data = tnParent.JsonMenuItemData;
                if (data == null)
                {
                    Logger.AddToLog(@"JsonMenu.DisplayChildrenNodes - data == null", LoggerMsgType.AppMsg);
                    return;
                }
                // Null here means the id is missing from the text or the cut-out could not be
                // parsed; the existing children are then left untouched.
                var joChild = FindJsonObject(data.Id);
                if (joChild != null)
                {
                    tnParent.Nodes.Clear();
                    // If the object has no children member, the loop throws after the old children
                    // are cleared, and the catch below logs it.
                    foreach (var jt in joChild["children"])
                    {
                        var childNode = new TreeNodeEvent(JsonMenuItemData.Create(jt))
                        {
                            Checked = tnParent.Checked
                        };
                        tnParent.Nodes.Add(childNode);

                        // Markets under a race are recorded against that race's id, keyed by
                        // market id.
                        if (data.Type == "RACE" && childNode.JsonMenuItemData.Type == "MARKET")
                        {
                            // Add overwrites a market id that is already a key, so expanding
                            // the node again does not stop at it.
                            F.GameStatus.DictEventRaceIDs.Add(childNode.JsonMenuItemData.Id, data.Id);
                        }
                        // If several children are MATCH_ODDS, the last one in the array is the one
                        // selected.
                        if ((string)jt["marketType"] == "MATCH_ODDS")
                        {
                            tvSelection = tnParent.TreeView;
                            tnSelection = childNode;
                        }
                    }
                    // The selection is not made here but on a later timer tick, at least 100 ms
                    // after this point.
                    if (tvSelection != null)
                    {
                        timMatchOddsSelect.Start();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
        }

        private void TimMatchOddsSelect_Tick(object sender, EventArgs e)
        {
            if (((tnSelection != null) && (tvSelection != null)))
            {
                // The timer is stopped only after a successful selection, so if setting
                // SelectedNode throws, the next tick tries again.
                try
                {
                    tvSelection.SelectedNode = tnSelection;
                    tnSelection = null;
                    tvSelection = null;
                    timMatchOddsSelect.Stop();
                }
                catch (Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }

        }

        /// <summary>
        /// Cuts the object that holds a given id out of the raw menu text and parses only that
        /// piece. For example, in {"a":{"b":1},"id":"7"} the backward scan from "id":"7" meets '}'
        /// (depth 2), then '{' (depth 1), then the outer '{' (depth 0). The forward scan stops at
        /// the closing '}', so the whole outer object is returned. Any failure is logged with the
        /// cut-out text and gives null.
        /// </summary>
        private JObject FindJsonObject(string id)
        {
            string objectString = null;
            try
            {
                if (String.IsNullOrEmpty(strMenuJson))
                {
                    throw new Exception("Menu (JSON) data is missing.");
                }
                // The id is matched as the exact text "id":"<id>", so the first object in the text
                // with that id is the one found.
                int indexOfId = strMenuJson.IndexOf("\"id\":\"" + id + "\"");
                if (indexOfId == -1)
                {
                    return null;
                }
                int pos = indexOfId;
                // Depth starts at 1 because the match lies inside the wanted object; each '}'
                // passed going back opens a nested object that a '{' must close first.
                int depth = 1;
                while (pos >= 0 && depth > 0)
                {
                    pos--;
                    if (strMenuJson[pos] == '{')
                    {
                        depth--;
                    }
                    if (strMenuJson[pos] == '}')
                    {
                        depth++;
                    }
                }
                int start = pos;
                pos = indexOfId;
                depth = 1;
                while (pos >= 0 && depth > 0)
                {
                    pos++;
                    if (strMenuJson[pos] == '{')
                    {
                        depth++;
                    }
                    if (strMenuJson[pos] == '}')
                    {
                        depth--;
                    }
                }
                int end = pos;
                // end - start + 1 keeps both the opening and closing braces in the substring.
                objectString = strMenuJson.Substring(start, end - start + 1);
                return JObject.Parse(objectString);
            }
            catch (Exception e)
            {
                Logger.AddToLog(e.Message + Environment.NewLine + @"Target JSON: " + objectString, LoggerMsgType.AppMsg);
                return null;
            }
        }
    }
}
