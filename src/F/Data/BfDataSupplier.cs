using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;

namespace NortaTor.F.Data
{
    /// <summary>
    /// One batch of market books, as stored in a slot of BfDataSupplier.MarketBooks.
    /// </summary>
    public class MarketBooksSlot
    {
        public List<MarketBook> MarketBooks { get; set; }
    }

    /// <summary>
    /// One batch of market profit and loss, as stored in a slot of BfDataSupplier.ProfitLosses.
    /// </summary>
    public class ProfitLossesSlot
    {
        public List<MarketProfitAndLoss> ProfitLosses { get; set; }
    }

    /// <summary>
    /// The data pump. Three WinForms timers poll market books (through DataSupMBooks), current
    /// orders and profit and loss for the followed markets; each batch is stored in the next slot
    /// of a small ring and an event carrying the slot index is raised on the UI thread.
    /// </summary>
    public static class BfDataSupplier
    {
        const int slotCount = 8;
        const int booksTickInterval = 50;

        public static JsonAsyncRpcClient AsyncClient { get; set; }

        public static event Action<int> NewMarketBook;
        public static event Action<int> NewCurrentOrders;
        public static event Action<int> NewProfitAndLoss;

        public static MarketBooksSlot[] MarketBooks { get; } = new MarketBooksSlot[slotCount];
        public static CurrentOrderSummaryReport[] Orders { get; } = new CurrentOrderSummaryReport[slotCount];
        public static ProfitLossesSlot[] ProfitLosses { get; } = new ProfitLossesSlot[slotCount];

        // Index of the latest slot of each ring; -1 while the ring is empty.
        static int idxBooks = -1, idxOrders = -1, idxProfitLosses = -1;

        static readonly List<string> followed = new List<string>();

        static readonly Timer timBooks = new Timer { Interval = booksTickInterval };
        static readonly Timer timOrders = new Timer { Interval = UserSettings.RefreshRateDefault };
        static readonly Timer timProfitLoss = new Timer { Interval = UserSettings.RefreshRateDefault };
        static bool busyBooks, busyOrders, busyProfitLoss;

        /// <summary>
        /// A book pass may start this many ms before the refresh interval ends, so the tick
        /// granularity does not stretch the interval.
        /// </summary>
        public static int RefreshDelta => booksTickInterval;

        static BfDataSupplier()
        {
            // Init resets RefreshRate, so it runs before the first LoadRefreshIntervals.
            DataSupMBooks.Instance.Init();
            timBooks.Tick += TimBooks_Tick;
            timOrders.Tick += TimOrders_Tick;
            timProfitLoss.Tick += TimProfitLoss_Tick;
        }

        /// <summary>
        /// Markets to poll: every market shown somewhere plus the followed ones, without null and
        /// duplicates.
        /// </summary>
        public static List<string> MBookMarketIDs =>
            Utils.AllMarketIDs().Union(followed).Where(it => it != null).ToList();

        public static void Follow(string marketId)
        {
            if (marketId != null && !followed.Contains(marketId))
                followed.Add(marketId);
        }

        /// <summary>
        /// Starts polling; called at login, after AsyncClient is set.
        /// </summary>
        public static void Start()
        {
            timBooks.Start();
            timOrders.Start();
            timProfitLoss.Start();
        }

        public static void StopGettingData()
        {
            timBooks.Stop();
            timOrders.Stop();
            timProfitLoss.Stop();
            Array.Clear(MarketBooks, 0, slotCount);
            Array.Clear(Orders, 0, slotCount);
            Array.Clear(ProfitLosses, 0, slotCount);
            idxBooks = idxOrders = idxProfitLosses = -1;
            followed.Clear();
        }

        public static void LoadRefreshIntervals()
        {
            DataSupMBooks.Instance.RefreshRate = UserSettings.RefreshRateMarketData;
            timOrders.Interval = UserSettings.RefreshRateBets;
            timProfitLoss.Interval = UserSettings.RefreshRateProfitLoss;
        }

        #region Timers
        static async void TimBooks_Tick(object sender, EventArgs e)
        {
            // A pass round still awaiting its reply is not overlapped by the next tick.
            if (busyBooks || AsyncClient == null) return;
            busyBooks = true;
            try
            {
                await DataSupMBooks.Instance.GetDataAsync();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            finally
            {
                busyBooks = false;
            }
        }

        static async void TimOrders_Tick(object sender, EventArgs e)
        {
            // With all bets shown outside practice mode, DataSupMBooks builds the orders from the
            // books and calls GotNewOrders itself.
            if (busyOrders || AsyncClient == null || (UserSettings.MatchedDisplay == MatchedDisplay.AllBets && !UserSettings.PracticeMode))
                return;
            busyOrders = true;
            try
            {
                var ids = MBookMarketIDs;
                if (ids.Count == 0) return;
                var client = AsyncClient;
                var rep = await Task.Run(() => client.ListCurrentOrders(ids));
                if (rep != null && timOrders.Enabled)
                    GotNewOrders(rep);
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            finally
            {
                busyOrders = false;
            }
        }

        static async void TimProfitLoss_Tick(object sender, EventArgs e)
        {
            if (busyProfitLoss || AsyncClient == null) return;
            busyProfitLoss = true;
            try
            {
                var ids = MBookMarketIDs;
                if (ids.Count == 0) return;
                var client = AsyncClient;
                var pls = await Task.Run(() => client.ListMarketProfitAndLoss(ids));
                if (pls != null && timProfitLoss.Enabled)
                {
                    idxProfitLosses = (idxProfitLosses + 1) % slotCount;
                    ProfitLosses[idxProfitLosses] = new ProfitLossesSlot { ProfitLosses = pls.Where(it => it != null).ToList() };
                    Raise(NewProfitAndLoss, idxProfitLosses);
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            finally
            {
                busyProfitLoss = false;
            }
        }

        /// <summary>
        /// Each handler is called on its own, so one that throws does not stop the others or the
        /// pass that raised the event.
        /// </summary>
        static void Raise(Action<int> ev, int idx)
        {
            if (ev == null) return;
            foreach (Action<int> h in ev.GetInvocationList())
            {
                try
                {
                    h(idx);
                }
                catch (Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }
        #endregion

        #region Stores
        public static void GotNewMBooks(List<MarketBook> mbooks)
        {
            idxBooks = (idxBooks + 1) % slotCount;
            MarketBooks[idxBooks] = new MarketBooksSlot { MarketBooks = mbooks };
            Raise(NewMarketBook, idxBooks);
        }

        public static void GotNewOrders(CurrentOrderSummaryReport report)
        {
            idxOrders = (idxOrders + 1) % slotCount;
            Orders[idxOrders] = report;
            Raise(NewCurrentOrders, idxOrders);
        }

        public static MarketBooksSlot GetCurrentMBooks()
        {
            return idxBooks < 0 ? null : MarketBooks[idxBooks];
        }

        public static MarketBook GetCurrentMBook(string mid)
        {
            return GetCurrentMBooks()?.MarketBooks?.FirstOrDefault(it => it.MarketId == mid);
        }

        /// <summary>
        /// The most recent book of the market in any slot, newest slot first.
        /// </summary>
        public static MarketBook GetLastMBook(string mid)
        {
            if (idxBooks < 0) return null;
            for (int i = 0; i < slotCount; i++)
            {
                var mb = MarketBooks[(idxBooks - i + slotCount) % slotCount]?.MarketBooks?.FirstOrDefault(it => it.MarketId == mid);
                if (mb != null) return mb;
            }
            return null;
        }

        public static bool GetCurrentMBookRun(string mid, RunnerId runId, out MarketBook mb, out Runner r)
        {
            mb = GetCurrentMBook(mid);
            r = mb?.Runners?.FirstOrDefault(it => it.RunId.Equals(runId));
            return r != null;
        }

        public static List<CurrentOrderSummary> GetCurrentOrders(string mid, RunnerId runId)
        {
            var rep = idxOrders < 0 ? null : Orders[idxOrders];
            return rep?.CurrentOrders?.Where(it => it.MarketId == mid && it.RunId.Equals(runId)).ToList();
        }

        /// <summary>
        /// The latest report, cut down to the orders of the market; false when there is none yet.
        /// </summary>
        public static bool GetCurrentOrders(string mid, out CurrentOrderSummaryReport rep)
        {
            var last = idxOrders < 0 ? null : Orders[idxOrders];
            if (last?.CurrentOrders == null)
            {
                rep = null;
                return false;
            }
            rep = new CurrentOrderSummaryReport
            {
                MoreAvailable = last.MoreAvailable,
                CurrentOrders = last.CurrentOrders.Where(it => it.MarketId == mid).ToList()
            };
            return true;
        }

        public static RunnerProfitAndLoss GetCurrentProfitLoss(string mid, long selectionId)
        {
            var pls = idxProfitLosses < 0 ? null : ProfitLosses[idxProfitLosses];
            return pls?.ProfitLosses.FirstOrDefault(it => it.MarketId == mid)?
                .ProfitAndLosses?.FirstOrDefault(it => it.SelectionId == selectionId);
        }
        #endregion
    }
}
