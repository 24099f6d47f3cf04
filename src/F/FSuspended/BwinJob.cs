/*
 * Holds the state of one job tied to an event: its identifiers, task, progress readings such as
 * half, match seconds and goal count, and optional links to a market row and its log table.
 * Setting State to Active records the activation time. AddToLog appends timestamped messages to
 * the log table under the linked market.
 */
using NortaTor.Classes;
using NortaTor.F.GameStatus.Classes;
using System;
using System.Data;
namespace NortaTor.F.FSuspended
{
    public class BwinJob
    {
        public string BfEventId { get; set; }
        public string BfEventName { get; set; }
        public BwinTask Task { get; set; }
        private BwinJobState state;
        public BwinJobState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                // Each assignment of Active, a repeated one included, overwrites DtActivated. The
                // constructor starts in Queued, so DtActivated stays null until the first
                // activation.
                if (state == BwinJobState.Active)
                {
                    DtActivated = CorrectTime.Now;
                }
            }
        }
        public DateTime? DtActivated { get; set; }
        public string BwinId { get; set; }
        public BwinHalfTime HalfTime { get; set; }
        public int MatchSecs { get; set; }
        public double MatchSecsCorrected
        {
            get
            {
                // Adds a fixed 1.5 seconds to the raw reading, so 120 gives 121.5 and the unset
                // value -1 gives 0.5.
                return MatchSecs + 1.5;
            }
        }
        public int CntGoals { get; set; }
        public int GoalSecs { get; set; }
        public double GoalSecsCorrected
        {
            get
            {
                return GoalSecs + 1.5;
            }
        }
        public DsSuspended.MarketDataLogDataTable DataLogTable { get; set; }
        public DsSuspended.MarketsRow Market { get; set; }
        public BwinJob(string eventId, string eventName, BwinTask task, string bwinId = null, DsSuspended.MarketDataLogDataTable dataLogTable = null, DsSuspended.MarketsRow market = null)
        {
            this.BfEventId = eventId;
            this.BfEventName = eventName;
            this.Task = task;
            this.State = BwinJobState.Queued;
            this.BwinId = bwinId;
            this.HalfTime = BwinHalfTime.Unknown;
            // -1 marks match seconds, goal count and goal seconds as not read yet.
            this.MatchSecs = -1;
            this.CntGoals = -1;
            this.GoalSecs = -1;
            this.DataLogTable = dataLogTable;
            this.Market = market;
        }
        public void AddToLog(string msg)
        {
            // Logging is skipped when no log table was supplied or the market row has been
            // detached from its table.
            if (DataLogTable != null && Market.RowState != DataRowState.Detached)
            {
                DataLogTable.AddMarketDataLogRow(CorrectTime.Now, msg, Market);
            }
        }
        public override string ToString()
        {
            return $"{BfEventId}, {BfEventName}, {Task}, {State}, {BwinId}, {HalfTime}, {MatchSecs}, {CntGoals}";
        }
    }
}
