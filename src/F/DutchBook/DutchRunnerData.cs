/*
 * One runner's row of dutch panel state: runner id, selection flag, chosen bet-button index, and
 * nullable price, stake and profit.
 */
using NortaTor.Classes;
using System;

namespace NortaTor.F.DutchBook
{
    public class DutchRunnerData
    {
        public RunnerId RunId { get; set; }
        public bool Selected { get; set; }
        public Int32 BetButtonSelectedIndex { get; set; }
        public double? Price { get; set; }
        public double? Stake { get; set; }
        public double? Profit { get; set; }

        public DutchRunnerData()
        {
        }

    }
}
