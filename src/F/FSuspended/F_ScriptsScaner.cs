/*
 * Records market suspension periods in a daily semicolon text file on the desktop, and drives a
 * hidden WebBrowser through a queue of jobs that read live match data from a betting site's pages.
 * The file writer is created once, on first use, and loads today's file into its own DataSet.
 * WriteToFile merges each incoming DataSet into that DataSet and rewrites the whole file. The
 * browser wrapper works only on the first job in its list: TakeFirstJob navigates, DocCompleted
 * reads the period, clock and goal messages into the job, and JobIsDone raises BwinJobDone and
 * removes the job. Two timers keep the queue moving: one retries while the browser is busy, the
 * other drops jobs left active too long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

using NortaTor.Classes;
using NortaTor.F.Data;

namespace NortaTor.F.FSuspended
{
    /// <summary>
    /// A named unit of scanning work whose identity is its name alone, so two jobs with the same
    /// name and different phases count as equal.
    /// </summary>
    public class ScanJob
    {
        public string Name { get; set; }
        public ScanJobPhase Phase { get; set; }

        public string FileName {
            get {
                return "";
            }
        }

        public ScanJob(string name) {
            Name = name;
            Phase = ScanJobPhase.Start;
        }

        /// <summary>
        /// Equal only to another ScanJob with an equal Name; GetHashCode below hashes the same
        /// field, so hashed collections treat same-named jobs as one.
        /// </summary>
        public override bool Equals(object obj) {
            ScanJob scanJob2 = obj as ScanJob;
            if (scanJob2 == null) return false;
            return Name.Equals(scanJob2.Name);
        }

        public override int GetHashCode() {
            return Name.GetHashCode();
        }

        public override string ToString() {
            return ("ScanJob: " + Name + ", " + Phase);
        }
    }

    /// <summary>
    /// Keeps one in-memory DataSet of markets and their suspensions for the current day and mirrors
    /// it to a text file, reading the file once at construction and rewriting it in full on each
    /// write.
    /// </summary>
    public class SpisakTxtCreator
    {
        private static SpisakTxtCreator singl;
        private readonly DsSuspended ds;

        const char sepm = ';';
        const string dlmSusStart = "START";
        const string dlmSusEnd = "END";

        /// <summary>
        /// Private, so Instance is the only way in; the constructor fills ds from today's file
        /// before any merge happens.
        /// </summary>
        private SpisakTxtCreator() {
            ds = new DsSuspended();
            LoadFromFile();
        }

        /// <summary>
        /// Creates the single instance on the first read and returns the same object afterwards.
        /// </summary>
        public static SpisakTxtCreator Instance {
            get {
                if (singl != null) return singl;
                // ------------
                return singl = new SpisakTxtCreator();
            }
        }

        /// <summary>
        /// Upserts a market row by id: it reuses the existing row or creates a detached one, and
        /// only non-null arguments overwrite fields, so a null leaves a stored value in place.
        /// </summary>
        private DsSuspended.MarketsRow AddMarket(string marketId, string eventName, DateTime? plannedStart, int? betDelay, DateTime? winStartTime) {
            var result = ds.Markets.FindByMarketId(marketId);
            if (result == null) result = ds.Markets.NewMarketsRow();
            // ------------
            result.MarketId = marketId;
            result.EventName = eventName;
            if (plannedStart != null) result.PlannedStart = plannedStart.Value;
            if (betDelay != null) result.BetDelay = betDelay.Value;
            // WinStartTime is written only while still empty, so the first value recorded for a
            // market wins and later calls cannot move it.
            if (winStartTime != null && result.IsWinStartTimeNull()) result.WinStartTime = winStartTime.Value;

            // A new row is still detached at this point, so it is added to the table here; an
            // existing row is already attached and is only updated.
            if (result.RowState == System.Data.DataRowState.Detached) ds.Markets.AddMarketsRow(result);
            // ------------
            return result;
        }

        /// <summary>
        /// Copies one market and all its suspension rows from another DataSet into ds, matching an
        /// existing suspension by market id plus exact start time so that repeated merges update
        /// rows instead of duplicating them.
        /// </summary>
        private void AddMarketSuspendeds(DsSuspended.MarketsRow origMarket) {
            var newMarket = AddMarket(origMarket.MarketId, origMarket.EventName,
                                        (origMarket.IsPlannedStartNull() ?  (DateTime?)null : origMarket.PlannedStart),
                                        (origMarket.IsBetDelayNull() ? (int?)null : origMarket.BetDelay),
                                        (origMarket.IsWinStartTimeNull() ? (DateTime?)null : origMarket.WinStartTime));

            foreach (var origSusp in origMarket.GetSuspendedsRows()) {
                // This query is lazy, so Count and First below each run it over the whole
                // Suspendeds table.
                var existingSus = ds.Suspendeds.Where(it => it.MarketId == newMarket.MarketId && it.SuspendedStart == origSusp.SuspendedStart);
                // ------------
                DsSuspended.SuspendedsRow susp = null;
                if (existingSus.Count() == 0) susp = ds.Suspendeds.NewSuspendedsRow();
                else susp = existingSus.First();

                susp.MarketId = newMarket.MarketId;
                susp.SuspendedStart = origSusp.SuspendedStart;
                // An end time is copied only when present, so a suspension that is still open
                // keeps any end ds already holds.
                if (!origSusp.IsSuspendedEndNull()) susp.SuspendedEnd = origSusp.SuspendedEnd;
                // ------------
                if (susp.RowState == System.Data.DataRowState.Detached) ds.Suspendeds.AddSuspendedsRow(susp);
            }
        }

        /// <summary>
        /// Builds a path on the current user's desktop named after today's date, so each calendar
        /// day gets its own file.
        /// </summary>
        static string TodaysFileName {
            get {
                var dirPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var fileName = string.Format("Spisak_{0:yyyy-MM-dd}.txt", DateTime.Today);
                // ------------
                return Path.Combine(dirPath, fileName);
            }
        }

        /// <summary>
        /// Merges first and then writes, so the file always holds the accumulated ds, including
        /// markets loaded from the file earlier in the day, not just the argument.
        /// </summary>
        public void WriteToFile(DsSuspended dsSuspended) {
            try
            {
                foreach (var origMarket in dsSuspended.Markets)
                    AddMarketSuspendeds(origMarket);

                // write whole this.ds to file
                using (StreamWriter sw = new StreamWriter(TodaysFileName))
                {
                    // One line per market; the StreamWriter creates or overwrites the file, so the
                    // previous content is fully replaced.
                    foreach (var market in ds.Markets)
                        sw.WriteLine(SerializeMarket(market));
                }
            }
            catch (Exception ex)
            {
                // Any failure in merging or writing is logged and swallowed, so the caller never
                // sees an exception from here.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Produces "id;event;plannedStart;betDelay;winStart" followed by one "START" block per
        /// suspension, for example "M1;A v B;;5;12:00:01.000START12:05:00.000END12:06:30.500";
        /// LoadFromFile splits this same format back apart.
        /// </summary>
        private string SerializeMarket(DsSuspended.MarketsRow market) {
            StringBuilder sb = new StringBuilder();

            // A missing value becomes an empty field, which LoadFromFile turns back into null; the
            // planned start keeps hundredths of a second only.
            string plStr = (market.IsPlannedStartNull()) ? "" : market.PlannedStart.ToString("yyyy-MM-dd HH:mm:ss.ff");
            string delay = (market.IsBetDelayNull()) ? "" : market.BetDelay.ToString();
            // Only the time of day is written for the win start and the suspension times, so
            // reading them back with DateTime.Parse gives today's date with that time.
            string wStart = (market.IsWinStartTimeNull()) ? "" : market.WinStartTime.ToString("HH:mm:ss.fff");

            sb.Append(market.MarketId + sepm);
            sb.Append(market.EventName + sepm);
            sb.Append(plStr + sepm);
            sb.Append(delay + sepm);
            sb.Append(wStart);

            // No separator other than the literal markers goes between suspensions; an open
            // suspension gets a START part and no END part.
            foreach (var susp in market.GetSuspendedsRows()) {
                sb.Append(dlmSusStart + susp.SuspendedStart.ToString("HH:mm:ss.fff"));
                if (!susp.IsSuspendedEndNull()) sb.Append(dlmSusEnd + susp.SuspendedEnd.ToString("HH:mm:ss.fff"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds ds from today's file, if one exists, by cutting each line at the first "START"
        /// into a market part and a suspension part.
        /// </summary>
        public void LoadFromFile() {
            try
            {
                string fn = TodaysFileName;
                // With no file for today ds stays empty, which is the normal state at the first
                // run of a day.
                if (!File.Exists(fn)) return;
                // ------------
                using (StreamReader sr = new StreamReader(fn))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // separate Markets and Suspendeds
                        int idx = line.IndexOf(dlmSusStart);
                        // With no suspensions the whole line is the market part and susps stays
                        // empty.
                        string marketStr = (idx < 0) ? line : line.Substring(0, idx);
                        string susps = (idx >= 0) ? line.Substring(idx) : "";

                        // take market characteristics
                        var words = marketStr.Split(sepm);
                        // The five fields are read by position; a line with fewer than five fields
                        // throws here and ends the load in the catch below.
                        string marketId = words[0];
                        string eventname = words[1];
                        // An empty field stands for null, mirroring SerializeMarket.
                        DateTime? plStart = (words[2] == "") ? (DateTime?)null : DateTime.Parse(words[2]);
                        int? betDelay = (words[3] == "") ? (int?)null : int.Parse(words[3]);
                        DateTime? wStartTime = (words[4] == "") ? (DateTime?)null : DateTime.Parse(words[4]);

                        // Goes through AddMarket, so a repeated market id in the file updates the
                        // same row instead of adding a second one.
                        var market = AddMarket(marketId, eventname, plStart, betDelay, wStartTime);

                        // take suspendeds for this market
                        if (idx >= 0)
                        {
                            // Splitting "START12:05:00.000END12:06:30.500START12:10:00.000" gives
                            // two pieces; RemoveEmptyEntries drops the empty string left before
                            // the leading marker.
                            string[] suspedsStr = susps.Split(new string[] { dlmSusStart }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var susStr in suspedsStr)
                            {
                                // "12:05:00.000END12:06:30.500" splits into a start and an end; a
                                // piece with no END yields one part, which leaves the suspension
                                // open.
                                var parts = susStr.Split(new string[] { dlmSusEnd }, StringSplitOptions.RemoveEmptyEntries);
                                var susp = ds.Suspendeds.NewSuspendedsRow();

                                susp.MarketId = market.MarketId;
                                // Suspension rows are always added new here, unlike the merge
                                // path, which looks for existing ones first.
                                susp.SuspendedStart = DateTime.Parse(parts[0]);
                                if (parts.Length > 1) susp.SuspendedEnd = DateTime.Parse(parts[1]);
                                // ------------
                                ds.Suspendeds.AddSuspendedsRow(susp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
    }

    /// <summary>
    /// Wraps a hidden WebBrowser and processes a list of jobs one at a time, always the first
    /// entry, each job describing a page to load and what to read from it.
    /// </summary>
    public class WebBrowserBwin
    {
		private bool enabled;
        /// <summary>
        /// Setting the value it already has does nothing; turning it on starts the stale-job timer
        /// and the first job, turning it off stops that timer and blanks the page.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set {
                if (this.enabled == value) return;
                // ------------
                timDelOldJobs.Enabled = this.enabled = value;
                if (enabled) TakeFirstJob();
                else wb.Url = new Uri("about:blank");
            }
        }

        /// <summary>
        /// Job pages are reached by appending a job's id to this base address.
        /// </summary>
        const string URL = "https://livebetting.bwin.com/en/live#/";
        const string FAKE_BWIN_ID = "12345678";

        WebBrowser wb;
        Timer timDelOldJobs, timWbBusy;

        /// <summary>
        /// Both timers are created stopped; timDelOldJobs runs only while Enabled is true, and
        /// timWbBusy is started on demand by TakeFirstJob.
        /// </summary>
        public WebBrowserBwin() {
            enabled = false;
            wb = new WebBrowser();
            timDelOldJobs = new Timer();
            timDelOldJobs.Interval = 5000;
            timDelOldJobs.Tick += TimDelOldJobs_Tick;

            timWbBusy = new Timer() { Interval = 200 };
            timWbBusy.Tick += TimWbBusy_Tick;

            jobs = new List<BwinJob>();

            // Script errors on the loaded pages are suppressed so no error dialogs appear; every
            // finished load goes through DocCompleted.
            wb.ScriptErrorsSuppressed = true;
            wb.DocumentCompleted += Wb_DocumentCompleted;
        }

        /// <summary>
        /// Every 5 seconds drops jobs that have been active for more than 10 seconds, then restarts
        /// the queue when no active job remains.
        /// </summary>
        private void TimDelOldJobs_Tick(object sender, EventArgs e) {
            // Computes the same selection as RemoveAll below, but only to log the ids being
            // dropped.
            var del = jobs.Where(it => it.State == BwinJobState.Active && (CorrectTime.Now - it.DtActivated.Value).TotalSeconds > 10).Select(it => it.BwinId).ToArray();
            if (del.Length != 0) Console.WriteLine(Now + "Tim_Tick removing: " + String.Join(", ", del));

            jobs.RemoveAll(it => it.State == BwinJobState.Active && (CorrectTime.Now - it.DtActivated.Value).TotalSeconds > 10);
            // True when every remaining job is queued, including when the list is empty, in which
            // case TakeFirstJob returns at once.
            if (jobs.Count == jobs.Where(it => it.State == BwinJobState.Queued).Count()) TakeFirstJob();
        }

        /// <summary>
        /// Takes the text after "#/" in the address as the id, so "…#/555" matches the job whose
        /// BwinId is "555"; the job's state is not checked.
        /// </summary>
        private BwinJob FindActiveJob(string url) {
            int pos = url.IndexOf("#/");
            if (pos == -1) return null;
            // ------------
            string id = url.Substring(pos + "#/".Length);
            return jobs.Where(it => it.BwinId == id).FirstOrDefault();
        }

        /// <summary>
        /// Scrolls the last table on the page, the one GetTblMessages treats as the message board.
        /// </summary>
        public void ScrollTable() {
            HtmlElement tblMsg = GetTblMessages(wb.Document);
            if (tblMsg != null) tblMsg.ScrollTop = 50;
        }

        /// <summary>
        /// Handles every finished page load in three passes: resolving ids for GetBwinId jobs,
        /// reading data for the job whose id is in the current address, then moving the queue
        /// along.
        /// </summary>
        private void DocCompleted() {
            try {
                Console.WriteLine(Now + "DocCompleted()\t" + wb.Url);

                // ToList takes a copy, because JobIsDone removes jobs from the list while this
                // loop runs.
                var gid = jobs.Where(it => it.Task == BwinTask.GetBwinId).ToList();
                if (gid.Count() > 0)
                {
					foreach (var job in gid)
					{
						var bwinId = FindBwinId(job.BfEventName);
						if (bwinId != null)
						{
							job.BwinId = bwinId;
							JobIsDone(job);
						}
					}
				}

                // Only the job whose id ends the current address is handled, so a load for some
                // other page affects no data job.
                BwinJob bwinJob = FindActiveJob(wb.Url.ToString());
                if (bwinJob != null && bwinJob.Task != BwinTask.NONE)
                {
					if (bwinJob.Task == BwinTask.GetInitData)
					{
						// The period label is found by its ng-bind attribute; "1H", "2H",
						// "Halftime" and "Finished" are recognised, and any other text throws an
						// exception that the catch below turns into dropping a job.
						var elHalfTime = wb.Document.All.OfType<HtmlElement>().Where(
											it => it.GetAttribute("ng-bind") != null &&
											it.GetAttribute("ng-bind").Contains("vm.event.scoreboard.client.period")).FirstOrDefault();
						if (elHalfTime != null && elHalfTime.InnerText != null)
						{
							if (elHalfTime.InnerText == "1H") bwinJob.HalfTime = BwinHalfTime.First;
							else if (elHalfTime.InnerText == "2H") bwinJob.HalfTime = BwinHalfTime.Second;
							else if (elHalfTime.InnerText == "Halftime") bwinJob.HalfTime = BwinHalfTime.Halftime;
							else if (elHalfTime.InnerText == "Finished") bwinJob.HalfTime = BwinHalfTime.Finished;
							else throw new Exception("EXC_HALF_EL_UNKNOWN " + bwinJob.HalfTime);
						}

						// The match clock is read only when its element exists; the message table
						// is then processed for goals before the clock text is parsed into
						// seconds.
						var elTimer = wb.Document.All.OfType<HtmlElement>().Where(
											it => it.GetAttribute("ng-if") != null &&
											it.GetAttribute("ng-if").Contains("vm.event.scoreboard.client.timer")).FirstOrDefault();
						if (elTimer != null && elTimer.InnerText != null)
						{
							HtmlElement tblMsg = GetTblMessages(wb.Document, bwinJob);
							if (tblMsg != null) ProcessMessages(tblMsg, bwinJob);

							bwinJob.MatchSecs = SatelitFrekvence.ParseMinSec(elTimer.InnerText, false);
						}

						// The job counts as done as soon as any of goals, period or clock is
						// known; -1 and Undefined are the not-yet-read values checked here.
						if (bwinJob.CntGoals != -1 || bwinJob.HalfTime != BwinHalfTime.Undefined || bwinJob.MatchSecs != -1) JobIsDone(bwinJob);
					}

					// A goal-time job is finished after one pass whether or not the clock or table
					// was found.
					if (bwinJob.Task == BwinTask.GetGoalTime)
					{
						var elGoalTime = wb.Document.All.OfType<HtmlElement>().Where(
							it => it.GetAttribute("ng-if") != null &&
							it.GetAttribute("ng-if").Contains("vm.event.scoreboard.client.timer")).FirstOrDefault();
						if (elGoalTime != null && elGoalTime.InnerText != null)
						{
							HtmlElement tblMsg = GetTblMessages(wb.Document);
							if (tblMsg != null) ProcessMessages(tblMsg, bwinJob);
						}

						JobIsDone(bwinJob);
					}
				}

                // While the browser is still loading nothing is restarted; otherwise any job still
                // active makes TakeFirstJob navigate to its page again if the address differs.
                if (!wb.IsBusy)
                {
                    if (jobs.Where(it => it.State == BwinJobState.Active).Count() > 0) TakeFirstJob();
                }
            }
            catch (Exception ex) {
                // The three known failures drop the first job, reporting it with jobDone false;
                // any other exception is shown in a message box and leaves the queue as it is.
                if (ex.Message == EXC_NO_MSG_BOARD || ex.Message == EXC_WRONG_URL || ex.Message.StartsWith(EXC_HALF_EL_UNKNOWN))
                {
                    var job = jobs.FirstOrDefault();
                    JobIsDone(job, false);
                }
                else
                    Utils.ShowMbox(ex.Message, "WebBrowserBwin"); 
            }
        }

        private void Wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            DocCompleted();
        }

        /// <summary>
        /// Sets Done only on success, raises BwinJobDone while the job is still in the list, then
        /// removes it; a failed job keeps its current state when it is reported.
        /// </summary>
        private void JobIsDone(BwinJob job, bool jobDone = true) {
            Console.WriteLine(Now + job + "\t\tJob done: " + jobDone);
            if (jobDone) job.State = BwinJobState.Done;
            BwinJobDone?.Invoke(this, job);
            jobs.Remove(job);
        }

        const string EXC_NO_MSG_BOARD = "EXC_NO_MSG_BOARD";
        const string EXC_WRONG_URL = "EXC_WRONG_URL";
        const string EXC_HALF_EL_UNKNOWN = "EXC_HALF_EL_UNKNOWN";

        /// <summary>
        /// Treats the last table in the document as the message board; with no tables the index is
        /// -1 and null is returned, after logging that index to the job if one is given.
        /// </summary>
        static public HtmlElement GetTblMessages(HtmlDocument doc, BwinJob job = null) {
            int tblidx = doc.GetElementsByTagName("table").Count - 1;
            if (job != null) job.AddToLog("table idx: " + tblidx);

            if (tblidx < 0) return null;
            // ------------
            return doc.GetElementsByTagName("table")[tblidx];
        }

        /// <summary>
        /// Reads the message rows into a map from the second cell's text to the third's, then
        /// derives the goal count and the time of the latest goal from the "Goal for" messages.
        /// </summary>
        private void ProcessMessages(HtmlElement tbl, BwinJob job) {
            job.AddToLog(tbl.InnerText);

            Dictionary<string, string> dict = new Dictionary<string,string>();
            // Rows are taken from the first child of the table, and each row is read by cell
            // position, with index 1 holding the time and index 2 the message.
            foreach (HtmlElement row in tbl.Children[0].Children)  // some accordion
            {
                // An empty time cell means the board content is not shown; the code clicks a
                // header found four levels up when that ancestor's text mentions the board, then
                // throws so DocCompleted drops the job and the next load can read the board.
                if (row.Children[1].InnerText == null)
                {
                    if (tbl.Parent.Parent.Parent.Parent.InnerText.Contains("Message board"))
                        tbl.Parent.Parent.Parent.Parent.Children[0].Children[0].Children[1].InvokeMember("click");
                    Console.WriteLine(Now + job + "\t\t" + "EXC_NO_MSG_BOARD");
                    throw new Exception(EXC_NO_MSG_BOARD);
                }
                // If two rows share a time text, the first message for it is kept.
                if (!dict.ContainsKey(row.Children[1].InnerText))
                    dict.Add(row.Children[1].InnerText, row.Children[2].InnerText);
            }

            var rect = tbl.ScrollRectangle;

            // With no goal message at all the count is set to zero; otherwise the total from the
            // first goal message the map yields is compared with the stored count.
            string msg = dict.Values.Where(it => it.StartsWith("Goal for")).FirstOrDefault();
            if (msg == null) job.CntGoals = 0;
            else {
                int cntGoal = GetCntGoals(msg);
                job.AddToLog(cntGoal.ToString());
                // The count only ever rises, so reading a board again with fewer or the same goals
                // keeps the earlier count and goal time.
                if (cntGoal > job.CntGoals)
                {
                    job.CntGoals = cntGoal;

                    // For a total of 3, every goal message whose score adds up to 3 is selected
                    // and the time key of the last one becomes GoalSecs.
                    var goals = dict.Where(it => GetCntGoals(it.Value) == cntGoal && it.Value.StartsWith("Goal for"));
                    job.GoalSecs = GoalTime(goals.Select(it => it.Key));
                }
            }
        }

        /// <summary>
        /// Returns -1 when no goal matched, else the seconds of the last time key.
        /// </summary>
        int GoalTime(IEnumerable<string> lastGoals) {
            if (lastGoals.Count() == 0) return -1;
            return TimeToSecs(lastGoals.Last());
        }

        /// <summary>
        /// Converts "minutes:seconds" to seconds, so "67:30" gives 60 * 67 + 30 = 4050; anything
        /// without exactly one colon or with non-numeric parts gives -1.
        /// </summary>
        static public int TimeToSecs(string strTime) {
            string[] digs = strTime.Split(':');
            if (digs.Length != 2) return -1;

            try {
                return 60 * int.Parse(digs[0]) + int.Parse(digs[1]);
            }
            catch { return -1; }
        }

        /// <summary>
        /// Adds up the score at the end of a goal message, 0 when it cannot be read.
        /// </summary>
        static int GetCntGoals(string msg) {
            // examples: "Goal for Apollon Limassol 2-1" or "Goal for AEL Limassol 1-2 (Penalty)"

            if (msg.EndsWith(")"))
            {
                // A trailing bracketed note such as " (Penalty)" is cut off first so the score
                // becomes the last word.
                int paren = msg.LastIndexOf(" (");
                if (paren != -1) msg = msg.Substring(0, paren);
            }

            int lastSpace = msg.LastIndexOf(' ');
            if (lastSpace == -1) return 0;
            // The part from the last space on, for "…1-2" that is " 1-2"; int.Parse accepts the
            // leading space, so the result is 1 + 2 = 3.
            string pen = msg.Substring(lastSpace);
            var digits = pen.Split('-');
            if (digits.Length != 2) return 0;
            try {
                return int.Parse(digits[0]) + int.Parse(digits[1]);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Looks through the page's event-name elements for the first one judged the same event by
        /// GameStatus.Levenshtein.SameEvent, and takes the id from its parent's href.
        /// </summary>
        string FindBwinId(string eventName) {
            var eventEls = wb.Document.All.OfType<HtmlElement>().Where(it => it.GetAttribute("ng-bind") == "::event.name");
            foreach (var it in eventEls)
            {
                if (GameStatus.Levenshtein.SameEvent(eventName, it.InnerText))
                {
                    var href = it.Parent.GetAttribute("href");
                    // The first two characters of the href are dropped, so "#/555" gives "555"; a
                    // missing or too-short href gives null and the search stops at this first
                    // match.
                    return (href == null || href.Length <= 2) ? null : href.Substring(2);
                }
            }
            return null;
        }

        /// <summary>
        /// Raised for every job that leaves the list, successful or not; handlers check the job's
        /// state.
        /// </summary>
        public event EventHandler<BwinJob> BwinJobDone;
        /// <summary>
        /// The first entry is the only one ever worked on; the others wait in insertion order.
        /// </summary>
        private List<BwinJob> jobs;

        /// <summary>
        /// A job with Task NONE is always added; any other job is added only while no job with a
        /// real task is in the list, and is otherwise silently ignored.
        /// </summary>
        public void AddJob(BwinJob job) {
            if (job.Task == BwinTask.NONE || jobs.Where(it => it.Task != BwinTask.NONE).Count() == 0)
            {
                Console.WriteLine(Now + job + "\t\tJob adding");
                jobs.Add(job);
                if (Enabled) TakeFirstJob();
            }
        }

        /// <summary>
        /// Time-of-day prefix, with a trailing tab, for the console trace lines.
        /// </summary>
        static string Now {
            get { return CorrectTime.Now.ToString("HH:mm:ss.fff") + "\t"; }
        }

        /// <summary>
        /// One-shot retry: the timer stops itself and tries again, and TakeFirstJob starts it again
        /// if the browser is still busy.
        /// </summary>
        private void TimWbBusy_Tick(object sender, EventArgs e) {
            Console.WriteLine(Now + "TimWbBusy_Tick");
            timWbBusy.Stop();
            TakeFirstJob();
        }

        /// <summary>
        /// Starts or resumes the first job; it never looks past the first entry.
        /// </summary>
        void TakeFirstJob()
        {
            if (jobs.Count == 0) return;
            // Navigating while a load is in progress is avoided by retrying after 200 ms.
            if (wb.IsBusy)
            {
                timWbBusy.Start();
                return;
            }

            // A first job that is already active is only re-navigated, and only when the address
            // does not already end with its id; a job still without an id is left waiting.
            if (jobs.First().State == BwinJobState.Active)
            {
                var activejob = jobs.First();
                if (!String.IsNullOrEmpty(activejob.BwinId))
                {
                    if (wb.Url == null || !wb.Url.ToString().EndsWith(activejob.BwinId))
                    {
                        Console.WriteLine(Now + activejob + "\t\tJob starting 1");
                        wb.Url = new Uri(URL + activejob.BwinId);
                    }
                }
                return;
            }

            // Otherwise the first job becomes active and its page address is built, using
            // FAKE_BWIN_ID for a NONE task instead of the job's id.
            BwinJob job = jobs.First();
            job.State = BwinJobState.Active;
            Uri url = new Uri(URL + ((job.Task == BwinTask.NONE) ? FAKE_BWIN_ID : job.BwinId));
            if (wb.Url != null)
            {
                // When a page is already loaded and either the task is NONE or the target address
                // is the current one, that page is processed at once before the navigation below.
                if (job.Task == BwinTask.NONE || wb.Url.ToString() == url.ToString()) DocCompleted();
            }
            wb.Url = url;
            Console.WriteLine(Now + job + "\t\tJob starting 2");
        }

        /// <summary>
        /// True when any job in the list, whatever its state, has this event id.
        /// </summary>
        public bool JobExists(string bfEventId) {
			return jobs.Where(it => it.BfEventId == bfEventId).Count() > 0;
		}
    }
}
