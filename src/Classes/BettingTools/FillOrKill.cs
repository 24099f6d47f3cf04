/*
 * Cancels orders on selected runners that stay wholly unmatched longer than a set time.
 * NoviPodaci, given one market's current orders, creates an instance with a running timer for each
 * unmatched executable order sent since the tool was last switched on that CornOrders.UnesiStavku
 * accepts. An instance is dropped once its order shows any matched size or is absent from the
 * market's orders. Instances keep only the order number taken from the ORD-tagged reference and
 * look the order up in CornOrders when needed. If the timer fires first, the instance removes
 * itself and asks the exchange to cancel the order.
 */
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.F.COR;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Classes.BettingTools
{
    public class FillOrKill
    {
        private readonly Timer timer;
        private static readonly List<FillOrKill> FOKs = new List<FillOrKill>();
        private readonly int CORN;
        private readonly DataUcFillOrKill fokData;

        private CurrentOrderSummary Order() => CornOrders.VratiOrder(CORN);


        public FillOrKill(CurrentOrderSummary order, DataUcFillOrKill data)
        {
            CORN = CustOrdRef.UzmiCORN(order.CustomerOrderRef, "ORD");
            fokData = data;
            timer = new Timer();
            timer.Tick += Timer_Tick;
            timer.Interval = fokData.MilliSecsBetweenMove();
            timer.Start();
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Deactivating first stops the timer, so it cannot tick again while the cancel request
            // is pending.
            Deaktiviraj();
            CancelBetsAsyncRequest();
        }
        private async void CancelBetsAsyncRequest()
        {
            CancelInstruction instruction = new CancelInstruction();
            CurrentOrderSummary order = Order();
            // If CornOrders no longer returns the order, nothing is cancelled.
            if (order == null) return;
            instruction.BetId = order.BetId;
            FrmMain frmMain = FrmMain.Instance;
            // The cancel call runs on a pool thread. The rest of the method continues on the UI
            // context, where the wallet refresh and logging happen.
            CancelExecutionReport result = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrder(order.MarketId, instruction, null));
            if (result != null)
            {
                if (result.ErrorCode == ExecutionReportErrorCode.OK && result.Status == ExecutionReportStatus.SUCCESS)
                {
                    frmMain.RefreshWalletReq();
                }
                else
                    Logger.AddToLog("Order is not canceled. Error: " + result.ErrorCode, LoggerMsgType.UserMsg);
            }
        }
        private void Deaktiviraj()
        {
            timer.Stop();
            timer.Dispose();
            FOKs.Remove(this);
        }

        private static List<FillOrKill> FOKsForMarket(string marketId) => FOKs.Where(it => it.Order().MarketId == marketId).ToList();
        public static void NoviPodaci(string marketId, List<CurrentOrderSummary> marketOrders)
        {
            UcToolFillOrKill ucFOK = UcTool.UcToolFillOrKill;
            if (ucFOK == null) return;

            // Ovde se dodaje FOK u niz aktivnih
            if (ucFOK.ToolEnabled && marketOrders.Count() > 0)
            {
                // Only orders with nothing matched yet get a countdown. Orders sent before the
                // tool was last switched on are ignored.
                foreach (CurrentOrderSummary it3 in marketOrders.Where(it => it.SentReqDate > ucFOK.LastTimeEnabledChanged && it.Status == OrderStatus.EXECUTABLE && ucFOK.IsSelectedRunner(it.RunId)).ToList().Where(it => it.SizeMatched == 0))
                {
                    if (CornOrders.UnesiStavku(it3)) FOKs.Add(new FillOrKill(it3, (DataUcFillOrKill)ucFOK.DataUc));
                }
            }
            // Ovde se pospremaju oni koji su izvršeni (are matched)
            foreach (CurrentOrderSummary it2 in marketOrders.Where(it => it.SizeMatched > 0).ToList())
            {
                // Any matched size, even a partial one, ends the countdown, so a partly filled
                // order is not cancelled.
                FillOrKill it = FOKs.Where(it3 => it3.CORN == it2.CORN()).FirstOrDefault();
                if (it is object) it.Deaktiviraj();
            }
            // An instance whose order is absent from the latest list is dropped without
            // cancelling.
            foreach (FillOrKill it in FOKsForMarket(marketId))
            {
                if (!marketOrders.Select(it2 => it2.CORN()).Contains(it.CORN))
                {
                    it.Deaktiviraj();
                }
            }
        }
    }
}
