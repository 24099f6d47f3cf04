using NortaTor.Classes;
using System.Collections.Generic;

namespace NortaTor.F.Data
{
    /// <summary>
    /// The hedge ("share") bet of each runner of one market, as ShareProfit last worked it out;
    /// null stands for a runner that needs no hedge.
    /// </summary>
    public class MarketShareProfit
    {
        public Dictionary<RunnerId, UnmatchedBet> RunnerShares { get; } = new Dictionary<RunnerId, UnmatchedBet>();

        public void SetRunnerShareData(RunnerId runId, UnmatchedBet hedgeBet)
        {
            RunnerShares[runId] = hedgeBet;
        }

        public UnmatchedBet GetUBet(RunnerId runId)
        {
            return RunnerShares.TryGetValue(runId, out UnmatchedBet ubet) ? ubet : null;
        }
    }
}
