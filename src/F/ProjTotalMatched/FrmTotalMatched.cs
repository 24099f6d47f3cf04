/*
 * Collects total-matched figures for upcoming matches through timers and keeps them in the typed
 * dataset `ds`, whose Events, Markets, Records and Messages tables feed the grids through binding
 * sources. The catalogue timer adds events starting within the next hour. The book timer then does
 * three things on each tick: it samples each market's total before kick-off, samples it again a
 * few minutes after kick-off, and copies markets the dataset reports as full into Records,
 * removing their events. Every API call runs on the thread pool, and the dataset is updated only
 * after the await returns on the UI thread. The dataset can be saved or loaded as XML, and the
 * Records view can be filtered.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.F.ProjTotalMatched
{
    public partial class FrmTotalMatched : Form
    {
        /// <summary>
        /// The same file name is used for saving under AppData.FolderPath and as the default name
        /// in the load dialog.
        /// </summary>
        readonly string defaultXmlFileName = "TotalMatched.xml";
        public FrmTotalMatched()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both timers start stopped, so the buttons start in the OFF state; the click handlers
        /// keep the text and color in step with each timer's Enabled flag.
        /// </summary>
        private void FrmTotalMatched_Load(object sender, EventArgs e)
        {
            btnMarketBookSampling.Text = "MarketBook Sampling OFF";
            btnMarketBookSampling.BackColor = BetColor.LossLight;
            btnMarketCatSampling.Text = "MarketCatalogue Sampling OFF";
            btnMarketCatSampling.BackColor = BetColor.LossLight;
        }

        /// <summary>
        /// Rows go to the Messages table, which the message grid shows sorted by MsgId, stamped
        /// with CorrectTime.Now.
        /// </summary>
        void NewMessage(string msg)
        {
            ds.Messages.AddMessagesRow(msg, CorrectTime.Now);
        }

        private void BtnGetMarketCatalogue_Click(object sender, EventArgs e)
        {
            if (timMCat.Enabled)
            {
                timMCat.Stop();
                btnMarketCatSampling.Text = "MarketCatalogue Sampling OFF";
                btnMarketCatSampling.BackColor = BetColor.LossLight;
                return;
            }
            else
            {
                btnMarketCatSampling.Text = "MarketCatalogue Sampling ON";
                btnMarketCatSampling.BackColor = BetColor.ProfitLight;
                // The first tick comes after half a second so the first fetch starts almost at
                // once; the tick handler then stretches the interval.
                timMCat.Interval = 500;
                timMCat.Start();
            }
        }
        private async void TimMCat_Tick(object sender, EventArgs e)
        {
            // From here on ticks come every 900000 ms, that is 15 minutes, and each one looks one
            // hour ahead, so successive windows overlap.
            timMCat.Interval = 900000;
            try
            {
                // The window runs from now to one hour ahead; From and To each read
                // CorrectTime.Now separately.
                var timeRange = new TimeRange() { From = CorrectTime.Now, To = CorrectTime.Now.AddHours(1.0) };
                var eventIDs = new HashSet<string>();
                var projections = Utils.Set(MarketProjection.EVENT, MarketProjection.MARKET_START_TIME, MarketProjection.COMPETITION, MarketProjection.RUNNER_DESCRIPTION);

                var r = await Task.Run(() =>
                {
                    // CreateMarketTypes(false) requests only MATCH_ODDS markets; the call runs off
                    // the UI thread and its result is handled after the await.
                    return BfDataSupplier.AsyncClient.ListMarketCatalogueTM(CreateMarketTypes(false), projections, eventIDs, timeRange);
                });

                if (r != null)
                {
                    int marketsCount = 0;
                    foreach (var it in r)
                    {
                        // Events already in the table are skipped, so overlapping windows and
                        // repeated ticks never add a second row for an EventId.
                        if (ds.Events.FindByEventId(it.Event.Id) == null)
                        {
                            var row = ds.Events.NewEventsRow();
                            row.EventId = it.Event.Id;
                            row.EventName = it.Event.Name;
                            row.Competition = (it.Competition != null) ? it.Competition.Name : "";
                            row.CountryCode = it.Event.CountryCode;
                            // Open dates are stored in local time; a missing date is stored as
                            // null, and the sampling window queries then ignore that event.
                            if (it.Event.OpenDate.HasValue)
                                row.OpenDate = it.Event.OpenDate.Value.ToLocalTime();
                            else
                                row.SetOpenDateNull();
                            // Team names come from the first two runners, so each entry needs at
                            // least two; with fewer, the index throws, the catch logs it and the
                            // remaining entries of this tick are not processed.
                            row.Team1 = it.Runners[0].RunnerName;
                            row.Team2 = it.Runners[1].RunnerName;
                            ds.Events.AddEventsRow(row);
                            marketsCount++;
                        }
                    }
                    if (bsEvents.Count > 0)
                        bsEvents.MoveFirst();

                    // The count covers only events newly added on this tick, despite the variable
                    // name.
                    NewMessage("GetMarketCatalogue (Events): " + marketsCount + " events");
                }
                else
                    NewMessage("GetMarketCatalogue (Events): empty result");
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }

        /// <summary>
        /// Ticks repeat every 10 seconds once running. The order matters: begin sampling creates
        /// the Markets rows, end sampling can only fill rows that already exist, and the move runs
        /// last so it sees both totals.
        /// </summary>
        private async void TimMBook_Tick(object sender, EventArgs e)
        {
            timMBook.Interval = 10000;
            try
            {
                await GetMatchBeginData();
                await GetMatchEndData();
                MoveDataToRecords();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }
        /// <summary>
        /// Copies every market the dataset reports as IsFull into Records, at most once per
        /// MarketId, then deletes the Events rows of each event that had at least one such market.
        /// An event is therefore removed as soon as any one of its markets is full.
        /// </summary>
        void MoveDataToRecords()
        {
            var eventsMoved = new HashSet<string>();

            dgvRecords.SuspendLayout();
            foreach (DsTotalMatched.MarketsRow frMarket in ds.Markets)
            {
                if (frMarket.IsFull)
                {
                    try
                    {
                        var frEvent = ds.Events.FindByEventId(frMarket.EventId);
                        // A market whose event row is already gone cannot supply the event fields,
                        // so it is skipped.
                        if (frEvent == null)
                            continue;

                        // Records are looked up by MarketId, so running the move from both the
                        // timer and the button never duplicates a record; an existing one is only
                        // echoed to the console.
                        if (ds.Records.FindByMarketId(frMarket.MarketId) == null)
                        {
                            var row = ds.Records.NewRecordsRow();
                            row.MarketId = frMarket.MarketId;
                            row.EventId = frMarket.EventId;
                            // CountryCode can be null in Events and is stored as an empty string,
                            // so the country filter still works on these rows.
                            row.CountryCode = (!frEvent.IsCountryCodeNull()) ? frEvent.CountryCode : "";
                            row.Competition = frEvent.Competition;
                            row.EventName = frEvent.EventName;
                            row.Team1 = frEvent.Team1;
                            row.Team2 = frEvent.Team2;
                            row.MarketType = frMarket.MarketType;
                            row.OpenDate = frEvent.OpenDate;
                            row.BeginDateTime = frMarket.BeginDateTime;
                            row.BeginTotalMatched = frMarket.BeginTotalMatched;
                            row.EndDateTime = frMarket.EndDateTime;
                            row.EndTotalMatched = frMarket.EndTotalMatched;
                            // The in-play figure is rounded to two decimals, for example 1234.5678
                            // becomes 1234.57.
                            row.InPlayTotalMatched = Math.Round(frMarket.InPlayTotalMatched, 2);
                            ds.Records.AddRecordsRow(row);
                        }
                        else
                            Console.WriteLine(frMarket.EventName + " - " + frMarket.OpenDate);
                        // The event is marked for removal even when its record already existed.
                        eventsMoved.Add(frMarket.EventId);
                    }
                    catch (Exception ex)
                    {
                        NewMessage("MoveDataToRecords (copy) - " + CorrectTime.Now + " : Error - " + ex.Message);
                        Logger.AddToLog(ex, LoggerMsgType.UserMsg);
                    }
                }
            }
            dgvRecords.ResumeLayout();

            if (eventsMoved.Count > 0)
            {
                try
                {
                    dgvEvents.SuspendLayout();
                    dgvMarkets.SuspendLayout();

                    // The loop walks backwards so that RemoveAt never shifts rows it has not yet
                    // visited; removing row 3 of 5 leaves rows 0 to 2 where they were.
                    for (int i = ds.Events.Count - 1; i >= 0; i--)
                        if (eventsMoved.Contains(ds.Events[i].EventId))
                            ds.Events.Rows.RemoveAt(i);

                    dgvMarkets.ResumeLayout();
                    dgvEvents.ResumeLayout();
                }
                catch (Exception ex)
                {
                    NewMessage("MoveDataToRecords (delete) - " + CorrectTime.Now + " : Error - " + ex.Message);
                    Logger.AddToLog(ex, LoggerMsgType.UserMsg);
                }
            }
        }

        /// <summary>
        /// Always contains MATCH_ODDS; when the argument is true it also adds every subtype of the
        /// "OVER UNDER" group.
        /// </summary>
        HashSet<string> CreateMarketTypes(bool overUndersNeeded)
        {
            var result = Utils.Set("MATCH_ODDS");
            if (overUndersNeeded)
            {
                foreach (string s in Classes.MarketNavigation.MarketTypesGrouping.GetMarketTypeGroup("OVER UNDER").SubTypes)
                    result.Add(s);
            }
            return result;
        }

        /// <summary>
        /// Picks events whose start is at least the Before minimum and less than the Before maximum
        /// minutes away. With the defaults 5 and 30, an event 20 minutes away is taken, while
        /// events 4 or 30 minutes away are not.
        /// </summary>
        async Task GetMatchBeginData()
        {
            int minMinutes = (int)numSampleMarketBeforeMin.Value;
            int maxMinutes = (int)numSampleMarketBeforeMax.Value;

            var rows = from it in ds.Events
                       where !it.IsOpenDateNull()
                             && (it.OpenDate - CorrectTime.Now).TotalMinutes < maxMinutes && (it.OpenDate - CorrectTime.Now).TotalMinutes >= minMinutes
                       select it;

            // With no event in the window, no API call is made on this tick.
            if (rows.Count() == 0)
                return;

            var eventIDs = new HashSet<string>();
            foreach (var it in rows)
                eventIDs.Add(it.EventId);

            var projections = Utils.Set(MarketProjection.EVENT);
            var r = await Task.Run(() =>
            {
                // Requests match-odds and over/under markets for the in-window events, with no
                // time range.
                return BfDataSupplier.AsyncClient.ListMarketCatalogueTM(CreateMarketTypes(true), projections, eventIDs, null);
            });

            if (r != null)
            {
                // The message is posted only for large results of 1000 markets or more.
                if (r.Count >= 1000)
                    NewMessage("Getting market data... Market count: " + r.Count);

                // Takes a snapshot of the known IDs so that only unseen markets are added;
                // MarketType is filled from the market's name.
                var existingMarketIDs = ds.Markets.Select(it => it.MarketId).ToList();
                var markets = r.Where(it => !existingMarketIDs.Contains(it.MarketId));
                if (markets.Count() != 0)
                {
                    NewMessage("GetMarketCatalogue (Markets): " + markets.Count() + " markets");
                    foreach (var it in markets)
                    {
                        DsTotalMatched.MarketsRow m = ds.Markets.NewMarketsRow();
                        m.MarketId = it.MarketId;
                        m.EventId = it.Event.Id;
                        m.MarketType = it.MarketName;
                        ds.Markets.AddMarketsRow(m);
                    }
                }

                // Covers all Markets rows without a begin total, not only those of in-window
                // events, so each market gets its begin total once, on the first tick after it is
                // added.
                var marketsWithoutBegin = from it in ds.Markets where it.IsBeginTotalMatchedNull() select it;
                if (marketsWithoutBegin.Count() > 0)
                {
                    NewMessage("ListMarketBook, Match Start: " + marketsWithoutBegin.Count() + " markets");
                    var marketIDs = marketsWithoutBegin.Select(it => it.MarketId).ToList();
                    // IDs are sent in batches of 100; for example, 250 IDs give three calls
                    // covering 0-99, 100-199 and 200-249. The do-while is safe because the list is
                    // known to be non-empty.
                    int idx = 0;
                    do
                    {
                        List<string> marketGroupIDSs = marketIDs.Skip(idx).Take(100).ToList();
                        idx += 100;

                        var bookRes = await Task.Run(() =>
                        {
                            return BfDataSupplier.AsyncClient.ListMarketBookTM(marketGroupIDSs);
                        });

                        if (bookRes != null)
                        {
                            foreach (var it in bookRes)
                            {
                                var row = ds.Markets.FindByMarketId(it.MarketId);
                                if (row != null)
                                {
                                    // BeginDateTime records when the sample was taken, not when
                                    // the event starts.
                                    row.BeginTotalMatched = it.TotalMatched;
                                    row.BeginDateTime = CorrectTime.Now;
                                }
                            }
                        }
                    }
                    while (idx < marketIDs.Count);
                }
            }
            else
                NewMessage("GetMarketCatalogue (Markets): empty result");
        }

        /// <summary>
        /// Picks events that started at least the After minimum and less than the After maximum
        /// minutes ago; with the defaults 5 and 10, an event that started 7 minutes ago is taken.
        /// </summary>
        async Task GetMatchEndData()
        {
            int minMinutes = (int)numSampleMarketAfterMin.Value;
            int maxMinutes = (int)numSampleMarketAfterMax.Value;

            var rows = from it in ds.Events
                       where !it.IsOpenDateNull()
                             && (CorrectTime.Now - it.OpenDate).TotalMinutes >= minMinutes && (CorrectTime.Now - it.OpenDate).TotalMinutes < maxMinutes
                       select it;

            if (rows.Count() == 0)
                return;

            var eventIDs = new HashSet<string>();
            foreach (var it in rows)
                eventIDs.Add(it.EventId);

            var projections = Utils.Set(MarketProjection.EVENT);
            if (eventIDs.Count == 0)
                return;

            // Markets only enter the table through begin sampling, so an event never seen in the
            // before-start window has nothing to sample here. A market without an end total is
            // retried on every tick while its event stays in the window.
            var marketsWithoutEnd = from it in ds.Markets where ((eventIDs.Contains(it.EventId) && it.IsEndTotalMatchedNull())) select it;
            if (marketsWithoutEnd.Count() > 0)
            {
                NewMessage("ListMarketBook, Match End: " + marketsWithoutEnd.Count() + " markets");
                var marketIDs = marketsWithoutEnd.Select(it => it.MarketId).ToList();
                int idx = 0;
                do
                {
                    List<string> marketGroupIDSs = marketIDs.Skip(idx).Take(100).ToList();
                    idx += 100;

                    var bookRes = await Task.Run(() =>
                    {
                        return BfDataSupplier.AsyncClient.ListMarketBookTM(marketGroupIDSs);
                    });

                    if (bookRes != null)
                    {
                        foreach (var it in bookRes)
                        {
                            var row = ds.Markets.FindByMarketId(it.MarketId);
                            if (row != null)
                            {
                                // Each market is filled once, because the query above skips
                                // markets that already have an end total.
                                row.EndTotalMatched = it.TotalMatched;
                                row.EndDateTime = CorrectTime.Now;
                            }
                        }
                    }
                }
                while (idx < marketIDs.Count);
            }
        }

        /// <summary>
        /// The first tick comes after 500 ms; the tick handler then sets the 10 second cadence.
        /// </summary>
        private void BtnMarketBookSampling_Click(object sender, EventArgs e)
        {
            if (timMBook.Enabled)
            {
                timMBook.Stop();
                btnMarketBookSampling.Text = "MarketBook Sampling OFF";
                btnMarketBookSampling.BackColor = BetColor.LossLight;
                return;
            }
            else
            {
                btnMarketBookSampling.Text = "MarketBook Sampling ON";
                btnMarketBookSampling.BackColor = BetColor.ProfitLight;
                timMBook.Interval = 500;
                timMBook.Start();
            }
        }
        /// <summary>
        /// Writes the whole dataset, Messages included, replacing the same file each time.
        /// </summary>
        private void BtnSaveData_Click(object sender, EventArgs e)
        {
            try
            {
                string data = Path.Combine(AppData.FolderPath, defaultXmlFileName);
                ds.WriteXml(data);
                NewMessage("SaveData - " + CorrectTime.Now + " : Success");
            }
            catch (Exception ex)
            {
                NewMessage("SaveData - " + CorrectTime.Now + " : Error - " + ex.Message);
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }
        private void BtnLoadData_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt appears only when Markets, Events or Records has rows; messages alone
                // do not count.
                if (ds.Markets.Count + ds.Events.Count + ds.Records.Count > 0)
                {
                    if (Utils.ShowMboxYesNo("You are about to load data from disk. All existing data will be overwritten." +
                        "Do you want to proceed?", "Load Data") != DialogResult.Yes)
                        return;
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = AppData.FolderPath;
                openFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                openFileDialog.FileName = defaultXmlFileName;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Clearing first keeps loaded rows from clashing with existing keys; messages
                    // read from the file are then dropped and replaced by a single success
                    // message.
                    ds.Clear();
                    ds.ReadXml(openFileDialog.FileName);
                    ds.Messages.Clear();
                    NewMessage("LoadData - " + CorrectTime.Now + " : Success");
                }
            }
            catch (Exception ex)
            {
                NewMessage("LoadData - " + CorrectTime.Now + " : Error - " + ex.Message);
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }
        private void BtnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the data folder through the shell.
                System.Diagnostics.Process.Start(AppData.FolderPath);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }

        /// <summary>
        /// Stopping both timers prevents any new tick once the form starts closing.
        /// </summary>
        private void FrmTotalMatched_FormClosing(object sender, FormClosingEventArgs e)
        {
            timMCat.Stop();
            timMBook.Stop();
        }

        private void BtnMoveDataToRecords_Click(object sender, EventArgs e)
        {
            MoveDataToRecords();
        }

        /// <summary>
        /// Doubles single quotes so the value stays one string literal in a DataColumn expression;
        /// for example, O'Neil becomes O''Neil.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the LIKE wildcards and brackets in brackets so they match literally, and doubles
        /// quotes; for example, 50% becomes 50[%].
        /// </summary>
        static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins the non-empty criteria with AND; when every field is empty the filter is an empty
        /// string, which shows all rows.
        /// </summary>
        private void BtnFilterApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed text is written back so the boxes show exactly what was matched.
                txtFilterCountry.Text = txtFilterCountry.Text.Trim();
                txtFilterCompetition.Text = txtFilterCompetition.Text.Trim();
                txtFilterTeam.Text = txtFilterTeam.Text.Trim();

                var criterias = new List<string>();
                // Country must match exactly, while competition and team match any substring, with
                // team checked against both Team1 and Team2.
                if (txtFilterCountry.Text.Length > 0)
                    criterias.Add("CountryCode = '" + EscapeFilterValue(txtFilterCountry.Text) + "'");
                if (txtFilterCompetition.Text.Length > 0)
                    criterias.Add("Competition LIKE '%" + EscapeLikeValue(txtFilterCompetition.Text) + "%'");
                if (txtFilterTeam.Text.Length > 0)
                    criterias.Add("(Team1 LIKE '%" + EscapeLikeValue(txtFilterTeam.Text) + "%' OR Team2 LIKE '%" + EscapeLikeValue(txtFilterTeam.Text) + "%')");
                // Dates are written as invariant MM/dd/yyyy inside # literals, and the range
                // covers the whole picked day, from midnight up to but not including the next
                // midnight.
                if (dtpFilterOpenDate.Checked)
                    criterias.Add("(OpenDate >= #" + dtpFilterOpenDate.Value.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) +
                        "# AND OpenDate < #" + dtpFilterOpenDate.Value.Date.AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#)");

                string filter = string.Join(" AND ", criterias);

                // An expression the binding source rejects throws, is logged, and leaves the
                // previous filter in place.
                bsRecords.Filter = filter;
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.UserMsg);
            }
        }

        /// <summary>
        /// The date picker is unchecked so the next Apply ignores the date until the user checks it
        /// again.
        /// </summary>
        private void BtnFilterRemove_Click(object sender, EventArgs e)
        {
            txtFilterCountry.Clear();
            txtFilterCompetition.Clear();
            txtFilterTeam.Clear();
            dtpFilterOpenDate.Value = CorrectTime.Now;
            dtpFilterOpenDate.Checked = false;
            bsRecords.RemoveFilter();
        }
    }
}
