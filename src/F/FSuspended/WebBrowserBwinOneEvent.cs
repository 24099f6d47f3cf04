/*
 * Watches one live-match web page in a WinForms WebBrowser and polls it on a timer to find either
 * when the match started or when a new goal was scored. The constructor loads the page and starts
 * the timer. Each tick of Tim_Tick reads the page's DOM and passes the last table to
 * ProcessMessages, which collects messages and raises GoalScoredEvent when the score total rises.
 * Once the task's result is set, later ticks return without reading the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
  public class WebBrowserBwinOneEvent
  {
    private const string URL = "https://livebetting.bwin.com/en/live#/";

    // must be different, in order of trigering right events
    private const int timerIntervalRepeat = 15000;
    /// <summary>
    /// Goal tasks wait this longer interval before the first read, then switch to the repeat
    /// interval.
    /// </summary>
    private const int timerIntervalInit = 30000;

    /// <summary>
    /// WaitingPreparation is used only for goal tasks and lasts until the first tick.
    /// </summary>
    private BwinOneEventPhase phase;

    public int CntGoals { get; private set; }
    public string BetFairEventId { get; private set; }

    public BwinOneEventTask Task { get; private set; }

    public DateTime? EventStarted { get; private set; }
    public event EventHandler EventStartedEvent;

    public int HalfTime { get; private set; }

    // match time of the last goal in seconds
    public int? GoalScored { get; private set; }
    public event EventHandler GoalScoredEvent;

    private readonly WebBrowser wb = new WebBrowser();

    private readonly Timer tim = new Timer();

    /// <summary>
    /// Keys are a row's second cell (time text) and values its third cell (message text); the first
    /// text seen for a key is kept, so repeated rows are stored once.
    /// </summary>
    private readonly Dictionary<string, string> messages = new Dictionary<string, string>();

    public WebBrowserBwinOneEvent(BwinOneEventTask task, string bwinId, string bfId, int cntGoals = 0)
    {
      BetFairEventId = bfId;
      CntGoals = cntGoals;
      HalfTime = 1;
      EventStarted = null;

      Task = task;

      wb.Url = new Uri(URL + bwinId);
      wb.ScriptErrorsSuppressed = true;

      phase = task == BwinOneEventTask.GetEventStarted ? BwinOneEventPhase.RepeatCheck : BwinOneEventPhase.WaitingPreparation;
      tim.Interval = task == BwinOneEventTask.GetEventStarted ? timerIntervalRepeat : timerIntervalInit;

      tim.Tick += Tim_Tick;
      tim.Start();
    }

    private void Tim_Tick(object sender, EventArgs e)
    {
      if (phase == BwinOneEventPhase.WaitingPreparation)
      {
        phase = BwinOneEventPhase.RepeatCheck;
        tim.Interval = timerIntervalRepeat;
      }

      // This returns before the timer is touched, so for goal tasks the timer keeps ticking but
      // does nothing more.
      if ((Task == BwinOneEventTask.GetEventStarted && EventStarted != null) ||
          (Task == BwinOneEventTask.GetGoalScored && GoalScored != null))
        return;

      // Stopped while the page is read so a slow tick does not overlap the next one; it is started
      // again unless the match start has just been found.
      tim.Stop();

      try
      {
        if (Task == BwinOneEventTask.GetEventStarted)
        {
          // The match clock is found by its ng-if attribute. If it is absent or empty, the match
          // is treated as not started and the timer is restarted to try again.
          var timerView = wb.Document.All.OfType<HtmlElement>().Where(it => it.GetAttribute("ng-if") != null && it.GetAttribute("ng-if").Contains("vm.event.scoreboard.client.timer")).FirstOrDefault();
          if (timerView != null && timerView.InnerText != null)
          {
            // messages
            var msgTbl = GetTblMessages(wb.Document);
            if (msgTbl != null)
              ProcessMessages(msgTbl);

            // half-time
            var period = wb.Document.All.OfType<HtmlElement>().Where(it => it.GetAttribute("ng-bind") != null && it.GetAttribute("ng-bind").Contains("vm.event.scoreboard.client.period")).FirstOrDefault();
            if (period != null && period.InnerText != null)
              HalfTime = period.InnerText[0] == '1' ? 1 : 2;

            // The start time is the current time minus the seconds ParseMinSec reads from the
            // clock text. The timer is not restarted on this path, so polling ends here.
            EventStarted = CorrectTime.Now.AddSeconds(-SatelitFrekvence.ParseMinSec(timerView.InnerText, false));

            // invoke event
            EventStartedEvent?.Invoke(this, EventArgs.Empty);
          }
          else
          {
            tim.Start();
          }
        }

        if (Task == BwinOneEventTask.GetGoalScored)
        {
          var msgTbl = GetTblMessages(wb.Document);
          if (msgTbl != null)
            ProcessMessages(msgTbl);

          tim.Start();
        }
      }
      catch
      {
        // Any exception while reading the page, such as a document that is not loaded yet or a row
        // with too few cells, restarts the timer so the next tick retries.
        tim.Start();
      }
    }


    /// <summary>
    /// Returns the page's last table element, or null when the page has no tables.
    /// </summary>
    public static HtmlElement GetTblMessages(HtmlDocument doc)
    {
      var tableIx = doc.GetElementsByTagName("table").Count - 1;
      if (tableIx < 0)
        return null;

      return doc.GetElementsByTagName("table")[tableIx];
    }

    private void ProcessMessages(HtmlElement tbl)
    {
      // fill in messages
      foreach (HtmlElement tr in tbl.Children[0].Children)
      {
        // Each row of the table's first child must have at least three cells; a shorter row
        // throws, and Tim_Tick catches it.
        if (!messages.ContainsKey(tr.Children[1].InnerText))
          messages.Add(tr.Children[1].InnerText, tr.Children[2].InnerText);
      }

      // The stored goal message with the highest score is used.
      var lastGoal = messages.Values.Where(it => it.StartsWith("Goal for")).OrderByDescending(GetCntGoals).FirstOrDefault();
      if (lastGoal == null)
      {
        // With no stored goal message, the count falls back to 0.
        CntGoals = 0;
        return;
      }

      var cnt = GetCntGoals(lastGoal);
      // Only a rise in the total raises the event; an equal or lower total does nothing.
      if (cnt > CntGoals)
      {
        CntGoals = cnt;

        // invoke event

        var lastGoals = messages.Where(it => GetCntGoals(it.Value) == cnt && it.Value.StartsWith("Goal for"));
        // All goal messages with the new total are taken, and the time key enumerated last gives
        // the goal time in seconds.
        GoalScored = GoalTime(lastGoals.Select(it => it.Key));

        GoalScoredEvent?.Invoke(this, EventArgs.Empty);
      }
    }

    private int GoalTime(IEnumerable<string> lastGoals)
    {
      if (lastGoals.Count() == 0)
        return -1;

      return TimeToSecs(lastGoals.Last());
    }

    /// <summary>
    /// Adds the two numbers after the last space. For example, "Goal for X 2-1" gives " 2-1", which
    /// splits into " 2" and "1" for a total of 3. A text without a dash-separated pair, or with
    /// non-numeric parts, gives 0.
    /// </summary>
    private static int GetCntGoals(string msg)
    {
      var p = msg.LastIndexOf(' ');
      if (p == -1)
        return 0;

      var lst = msg.Substring(p).Split('-');
      if (lst.Length != 2)
        return 0;

      try
      {
        return int.Parse(lst[0]) + int.Parse(lst[1]);
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// For example, "45:30" gives 60*45+30 = 2730. Text without exactly one colon, or with
    /// non-numeric parts, gives -1.
    /// </summary>
    public static int TimeToSecs(string strTime)
    {
      var lst = strTime.Split(':');
      if (lst.Length != 2)
        return -1;

      try
      {
        return 60 * int.Parse(lst[0]) + int.Parse(lst[1]);
      }
      catch
      {
        return -1;
      }
    }
  }
}
