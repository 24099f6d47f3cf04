/*
 * Fetches the current order report for one market and hands it to the main form, and handles the
 * main form's matched and unmatched bet panels. The report comes from the live client, or from the
 * practice-mode order store when UserSettings.PracticeMode is on. Failures and null reports are
 * logged rather than thrown. The static helpers merge the matched parts of one bet into a single
 * bet.
 */
using BV;
using NortaTor.Classes.TO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using F = NortaTor.F;

namespace NortaTor.Classes
{
    public class OrdersManager
    {
        private readonly Panel unmatchedPanel;
        private readonly Panel matchedPanel;
        private string marketID;

        public string MarketID
        {
            get { return marketID; }
            set
            {
                if (value != marketID) {
                    marketID = value;
                }
            }
        }

        public OrdersManager(Panel pnlUnmatched, Panel pnlMatched)
        {
            unmatchedPanel = pnlUnmatched;
            matchedPanel = pnlMatched;
            // Starts as "-1" until a market is set.
            marketID = "-1";
        }

        /// <summary>
        /// Any exception is logged and swallowed, so RefreshBets never throws to its caller.
        /// </summary>
        private void GetMUBetsAsyncRequest()
        {
            try {
                List<string> WID = new List<string> {MarketID};
                CurrentOrderSummaryReport data;
                if (!UserSettings.PracticeMode)
                    data = F.Data.BfDataSupplier.AsyncClient.ListCurrentOrders(WID);
                else
                    data = F.PracticeMode.PracticeOrders.OrdersReport(WID);

                if (data != null) {
                    Forms.FrmMain.Instance.DisplayOrders(data, MarketID);
                }
                else {
                    Logger.AddToLog("MatchedUnmatchedManager.GetMUBetsAsyncRequest - data == null;" +
                                    "Stack trace: " + System.Environment.StackTrace, LoggerMsgType.AppMsg);
                }
            }
            catch (System.Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public void RefreshBets() {
            GetMUBetsAsyncRequest();
        }

        private delegate void AddPanelControlDelegate(Panel pnl, UserControl uc);

        /// <summary>
        /// Replaces each bet id that has several matched parts with one merged bet. Merged bets are
        /// appended at the end, so list order changes. The merged bet has no DateTime, so LMS skips
        /// it.
        /// </summary>
        public static void Pakovanje(List<MatchedBet> matchedBets) {
            List<string> betIds = new List<string>();
            foreach (MatchedBet b in matchedBets) {
                if (!betIds.Contains(b.BetId))
                    betIds.Add(b.BetId);
            }

            // When no bet id repeats, the list is left untouched.
            if (betIds.Count < matchedBets.Count) {
                foreach (string groupBetId in betIds) {
                    if (matchedBets.Where(b => b.BetId == groupBetId).Count() > 1) {
                        MatchedBet zapakovanBet = Zapakuj(matchedBets, groupBetId);
                        matchedBets.RemoveAll(b => b.BetId == groupBetId);
                        matchedBets.Add(zapakovanBet);
                    }
                }
            }
        }

        /// <summary>
        /// Size is the sum of the parts. Price is the size-weighted average rounded to 5 places: 2
        /// at 3.0 and 6 at 2.0 give size 8 and price (6 + 12) / 8 = 2.25. First throws
        /// InvalidOperationException when no bet has this id.
        /// </summary>
        public static MatchedBet Zapakuj(List<MatchedBet> matchedBets, string betID) {
            IEnumerable<MatchedBet> mbs = from b in matchedBets where b.BetId == betID select b;
            double prosecnaKvota = 0, zbirIznosa = 0;
            foreach (MatchedBet mb in mbs) {
                prosecnaKvota += mb.Size * mb.Price;
                zbirIznosa += mb.Size;
            }

            MatchedBet mb1 = mbs.First();
            return new MatchedBet(betID, mb1.MarketId, mb1.RunId, mb1.RunnerName, mb1.Side,
                zbirIznosa, System.Math.Round(prosecnaKvota / zbirIznosa, 5));
        }

        public Controls.UcUnmatchedBet PostojiNaUnmatchedPanelu(string betId) {
            return unmatchedPanel.Controls.OfType<Controls.UcUnmatchedBet>()
                .FirstOrDefault(it => it.BetId == betId);
        }

        /// <summary>The bet's row not already taken: each matched part of one bet keeps a row of its own.</summary>
        public Controls.UcMatchedBet PostojiNaMatchedPanelu(string betId, List<Controls.UcMatchedBet> taken) {
            return matchedPanel.Controls.OfType<Controls.UcMatchedBet>().FirstOrDefault(it => it.BetId == betId && !taken.Contains(it));
        }

        private delegate void ClearPanelDelegate(Panel pnl, string marketID);

        /// <summary>
        /// Calls from another thread are re-sent to the panel's UI thread through Invoke, then
        /// added there.
        /// </summary>
        private void AddPanelControl(Panel pnl, UserControl uc)
        {
            if (pnl.InvokeRequired) {
                pnl.Invoke(new AddPanelControlDelegate(AddPanelControl), new object[] {pnl, uc});
                return;
            }
            pnl.Controls.Add(uc);
        }

        /// <summary>
        /// Same UI-thread marshalling as AddPanelControl.
        /// </summary>
        private void ClearPanel(Panel pnl, string marketID) {
            if (pnl.InvokeRequired) {
                pnl.Invoke(new ClearPanelDelegate(ClearPanel), new object[] { pnl, marketID});
                return;
            }

            // On the main form's unmatched panel, every UcUnmatchedBet is removed and disposed,
            // except one whose bet id is UBetsInCDown.CDownBetId and whose market is marketID.
            // Controls of other types stay.
            if (pnl == Forms.FrmMain.Instance.pnlUnmatched) {
                for (int i = 0; i < pnl.Controls.Count; i++) {
                    var uc = pnl.Controls[i] as Controls.UcUnmatchedBet;
                    if (uc == null) continue;
                    if (uc.BetId != UBetsInCDown.CDownBetId || uc.MarketId != marketID) {
                        uc.Dispose();
                        pnl.Controls.Remove(uc);
                        // Removing shifts later controls down one index, so the index steps back
                        // to avoid skipping the next one.
                        i--;
                        continue;
                    }
                }
            }
            else
                Utils.ClearControls(pnl);
        }

        /// <summary>
        /// Clears both panels using the market id current at the time of the call.
        /// </summary>
        public void ObrisiSveKontrole()
        {
            ClearPanel(unmatchedPanel, marketID);
            ClearPanel(matchedPanel, marketID);
        }
    }
}
