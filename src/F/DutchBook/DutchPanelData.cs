/*
 * Settable holder for one dutch panel's state: its type and option, total stake and profit
 * amounts, and the list of per-runner rows.
 */
using NortaTor.Classes;
using System.Collections.Generic;

namespace NortaTor.F.DutchBook
{
    public class DutchPanelData
    {
        public DutchType DutchType { get; set; }
        public DutchOption DutchOption { get; set; }
        public double StakeAmount { get; set; }
        public double ProfitAmount { get; set; }
        public List<DutchRunnerData> DutchRunnerData { get; set; }

        public DutchPanelData()
        {

        }
    }
}
