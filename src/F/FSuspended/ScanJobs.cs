/*
 * Works through a queue of ScanJob items on a WinForms timer, each job taking two ticks. The first
 * tick moves a job from Start to End and the second removes it. The wait after the Start tick is
 * the long interval, 15 s when AppData.IsItMe is set and 210 s otherwise; the wait after the End
 * tick is 5 s. A tick that finds the queue empty raises JobsFinished and leaves the timer stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
    public class ScanJobs
    {
        private int itvLarge;
        private List<ScanJob> jobs = new List<ScanJob>();
        private System.Windows.Forms.Timer tim = new System.Windows.Forms.Timer();
        private int itvSmall = 5000;

        public event EventHandler JobsFinished;

        public ScanJobs()
        {
            tim.Tick += Tim_Tick;
            // A 1 ms interval makes the first tick follow almost at once after Enabled is set.
            tim.Interval=1;
            itvLarge = 1000 * (AppData.IsItMe ? 15 : 210);
        }

        private void Tim_Tick(object sender, EventArgs e)
        {
            try
            {
                tim.Stop();
                ScanJob cur = jobs.FirstOrDefault();
                if (cur == null)                     // All Ok.
                { 
                    JobsFinished?.Invoke(this, EventArgs.Empty);
                    return;
                }
                // The wait is chosen from the phase before it changes: a Start job gets the long
                // wait while it becomes End, and its End tick then gets the short wait and removes
                // it.
                tim.Interval = cur.Phase == ScanJobPhase.Start ? itvLarge : itvSmall;

                if (cur.Phase == ScanJobPhase.Start)
                    cur.Phase = ScanJobPhase.End;
                else
                    jobs.RemoveAt(0);

                tim.Start();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public void Add(ScanJob job)
        {
            // A job already in the queue, as judged by ScanJob's equality, is not added again.
            if (!jobs.Contains(job)) jobs.Add(job);
        }

        public bool IsEmpty => jobs.Count == 0;

        public bool Enabled
        {
            get => tim.Enabled;
            set => tim.Enabled = value;
        }
    }
}
