/*
 * Handles a click in three steps. The UBetsInCDown flag goes on and the button turns orange-red.
 * Each registered market then has its stop-losses and drip feeds removed and its bets cancelled,
 * one market at a time. Last comes the wallet refresh request. The colour goes back only when
 * UBetsInCDown raises CancelAlllFinished.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.F.CancelAlll
{
    /// <summary>
    /// Cancel-all button: cancels every live unmatched bet registered in UFCs, on every market,
    /// ends their stop-losses and drip feeds, and sets UBetsInCDown.CancelAlll so bets still in
    /// their bet-delay countdown are cancelled as they arrive. It stays lit until the countdown
    /// registry reports the cancel-all finished.
    /// </summary>
    public class UcCancelAll : UserControl
    {
        private static readonly Color colorIdle = Color.DarkRed;
        private static readonly Color colorActive = Color.OrangeRed;
        private readonly Button btn;

        public UcCancelAll()
        {
            btn = new Button
            {
                Dock = DockStyle.Fill,
                Text = "CA",
                FlatStyle = FlatStyle.Flat,
                BackColor = colorIdle,
                ForeColor = Color.White,
                Margin = new Padding(0),
                UseVisualStyleBackColor = false
            };
            btn.FlatAppearance.BorderSize = 0;
            btn.Click += Btn_Click;
            new ToolTip { ShowAlways = true }.SetToolTip(btn, "Cancel all unmatched bets on all markets");
            Controls.Add(btn);

            UBetsInCDown.CancelAlllFinished += UBetsInCDown_CancelAlllFinished;
        }

        private void UBetsInCDown_CancelAlllFinished(object sender, EventArgs e)
        {
            btn.BackColor = colorIdle;
        }

        private async void Btn_Click(object sender, EventArgs e)
        {
            try
            {
                UBetsInCDown.CancelAlll = true;
                btn.BackColor = UBetsInCDown.CancelAlll ? colorActive : colorIdle;

                // TakeAll empties the registry before any cancel, so a second click during these
                // awaits finds only bets registered since. Bets are grouped because one cancel
                // call takes one market id.
                foreach (var market in UFCs.TakeAll().GroupBy(it => it.MarketId))
                {
                    string mid = market.Key;
                    // Bets without a market id skip the clean-up but are still sent to cancel.
                    if (mid != null)
                    {
                        StopLoss.RemoveAllForMarket(mid);
                        DripFeed.RemoveAllForMarket(mid);
                    }
                    var betIDs = market.Select(it => it.BetId).ToList();
                    // The call runs off the UI thread. Each market is awaited before the next, and
                    // the code after the await runs back on the UI thread.
                    CancelExecutionReport rep = await Task.Run(() => BfDataSupplier.AsyncClient.CancelOrders(mid, betIDs));
                    // A null report or a failure status is only logged for the user, and the loop
                    // goes on to the other markets.
                    if (rep == null || rep.Status == ExecutionReportStatus.FAILURE)
                        Logger.AddToLog("Cancel all: bets not canceled. Error: " + rep?.ErrorCode, LoggerMsgType.UserMsg);
                }
                FrmMain.Instance?.RefreshWalletReq();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The event is static, so without this it would keep a reference to the disposed
            // control and go on calling it.
            UBetsInCDown.CancelAlllFinished -= UBetsInCDown_CancelAlllFinished;
            base.Dispose(disposing);
        }
    }
}
