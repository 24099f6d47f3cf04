/*
 * Keeps one static, process-wide queue of web page jobs. Add appends jobs that have a URL, and
 * AddPriority inserts a job just behind the head. Callers read the head with TakeFirst, which also
 * shows it on DisplayControl, and drop it with RemoveFirst.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NortaTor.F.FSuspended
{
  public class WebPageJob
  {
    public string URL { get; set; }
    public WebSiteId WebSiteId { get; set; }
    public WebSearchPhase WebSearchPhase { get; set; }
    public int Number { get; set; }
    public int RefId { get; set; }

    public WebPageJob(string url, WebSiteId webSiteId, WebSearchPhase webSearchPhase, int number = -1, int refId = -1)
    {
      URL = url;
      this.WebSiteId = webSiteId;
      this.WebSearchPhase = webSearchPhase;
      Number = number;
      RefId = refId;
    }

    public override string ToString()
    {
      // The number shown is the current queue length, not this job's Number.
      return string.Format("{0} {1} {2}, URL: {3}", WebSiteId, WebSearchPhase, WebPageJobs.JobsCount, URL);
    }
  }

  public static class WebPageJobs
  {
    private static List<WebPageJob> jobs = new List<WebPageJob>();

    public static int JobsCount => jobs.Count;

    /// <summary>
    /// TakeFirst writes to this without a null check, so it must be set first.
    /// </summary>
    public static ToolStripItem DisplayControl { get; set; }
    
    public static void Add(WebPageJob job)
    {
      if (string.IsNullOrEmpty(job.URL))
        return;

      GenerateNumber(job);

      jobs.Add(job);
    }

    private static void GenerateNumber(WebPageJob job)
    {
      // -1 means unassigned. The job gets one more than the highest Number among queued jobs of
      // the same site and phase, or 1 if there are none; existing numbers 1 and 4 give 5.
      if (job.Number == -1)
      {
        var lst = jobs.Where(it => it.WebSiteId == job.WebSiteId && it.WebSearchPhase == job.WebSearchPhase);
        job.Number = lst.Count() > 0 ? lst.Max(it => it.Number) + 1 : 1;
      }
    }

    public static void AddPriority(WebPageJob job)
    {
      GenerateNumber(job);
      // Inserting at index 1 keeps the current head, which TakeFirst returns without removing, in
      // first place.
      jobs.Insert(jobs.Count > 0 ? 1 : 0, job);
    }

    public static WebPageJob TakeFirst()
    {
      if (jobs.Count > 0)
      {
        var job = jobs.First();
        DisplayControl.Text = job.ToString();
        return job;
      }

      DisplayControl.Text = "";
      return null;
    }

    public static void RemoveFirst()
    {
      if (jobs.Count > 0)
        jobs.RemoveAt(0);
    }

    public static void Clear()
    {
      jobs.Clear();
    }
  }
}
