/*
 * Exposes a settable static Markets data table, alongside private constants for a timer interval
 * and a cap on requested markets.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System.Windows.Forms;

namespace NortaTor.F.FSuspended
{
    public static class ListMarketBookLoadManager
    {
        private const int TIMER_INTERVAL = 100;

        public static DsSuspended.MarketsDataTable Markets { get; set; }

        private const int MAX_REQUESTED_MARKETS = 90;
    }
}
