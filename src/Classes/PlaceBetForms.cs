/*
 * Keeps a static list of open FrmPlacebet forms and drives three ways of submitting them. A
 * Windows Forms timer submits the forms whose SimultaneousSubmit flag is set, one per tick.
 * SimultaneousSubmitOrders sends every form's instruction in one PlaceOrders call for a single
 * market. Key presses submit the forms grouped by their Dtmf1 and Dtmf3 flags. The static
 * constructor builds the lists and the timer and subscribes to FrmPlacebet's static
 * checked-changed event, which keeps the two key groups in step with each form's flags. Remove
 * clears a form from all three lists, and the timer path needs SimultaneousSubmit to reset its
 * index before the first tick.
 */
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    /// <summary>
    /// Used to store all open FrmPlacebet forms.
    /// </summary>
    public static class PlaceBetForms
    {
        /// <summary>
        /// Forms in the order they were added; SimultaneousSubmitOrders relies on this order
        /// matching the instruction list it builds.
        /// </summary>
        private static List<FrmPlacebet> placeBetForms;
        private static System.Windows.Forms.Timer timer;
        /// <summary>
        /// Returns the list itself, not a copy, so changes made by callers reach the timer and
        /// batch paths.
        /// </summary>
        public static List<FrmPlacebet> All
        {
            get { return placeBetForms; }
        }
        /// <summary>
        /// Adds specified form if the collection does not already contain it.
        /// </summary>
        /// <param name="frm">FrmPlacebet to add</param>
        public static void Add(FrmPlacebet frm)
        {
            if (!placeBetForms.Contains(frm))
            {
                placeBetForms.Add(frm);
            }
        }
        /// <summary>
        /// Removes spcified form if the collection contains it.
        /// </summary>
        /// <param name="frm">FrmPlacebet to remove</param>
        public static void Remove(FrmPlacebet frm)
        {
            if (placeBetForms.Contains(frm))
            {
                placeBetForms.Remove(frm);
            }

            if (dtmf1.Contains(frm)) { dtmf1.Remove(frm); }
            if (dtmf3.Contains(frm)) { dtmf3.Remove(frm); }
        }
        public static int Count
        {
            get { return placeBetForms.Count; }
        }
        public static void ActivateLastForm()
        {
            if (Count > 0)
            {
                // The newest form, because Add appends to the end.
                placeBetForms[Count - 1].Activate();
            }
        }
        public static void PrebaciNaRucnoAktiviranuFormu()
        {
            if (Count > 0)
            {
                // Walks from newest to oldest and activates every manually activated form, so the
                // oldest such form is activated last and ends up in front.
                for (int i = Count - 1; i >= 0; i--)
                {
                    if (placeBetForms[i].AktiviranaRucno)
                    {
                        placeBetForms[i].Activate();
                    }
                }
            }
        }
        public static void DodajOpkladu()
        {
            placeBetForms.ForEach(it => it.DodajOpkladu());
        }

        /// <summary>
        /// Gap in milliseconds between the one-per-tick submits.
        /// </summary>
        public static int TIMER_INTERVAL
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        /// <summary>
        /// Index of the next form the timer inspects; it persists across ticks and resets in
        /// SimultaneousSubmit and when a run ends.
        /// </summary>
        private static int idxPBForms;

        static PlaceBetForms()
        {
            placeBetForms = new List<FrmPlacebet>();
            // A Windows Forms timer raises Tick on the UI thread, so each Submit runs there.
            timer = new Timer();
            timer.Tick += timer_Tick;

            dtmf1 = new List<FrmPlacebet>();
            dtmf3 = new List<FrmPlacebet>();

            // A static event, so it reports flag changes from any FrmPlacebet without wiring each
            // form.
            FrmPlacebet.FrmPlaceBetDtmfCheckedChanged += FrmPlacebet_FrmPlaceBetDtmfCheckedChanged;
        }

        private static void timer_Tick(object sender, EventArgs e)
        {
            // Example: with forms [A unchecked, B checked, C checked], the first tick skips A and
            // submits B, leaving idxPBForms at 2. The second tick submits C and reaches 3, which
            // equals Count, so the run ends.
            while ((idxPBForms < placeBetForms.Count) && !placeBetForms[idxPBForms].SimultaneousSubmit)
            {
                // prelazi preko nestikliranih opklada (koje ne treba submitovati)
                idxPBForms++;
            }

            if (idxPBForms < placeBetForms.Count)
            {
                // submituje stikliranu opkladu
                placeBetForms[idxPBForms].Submit();
                idxPBForms++;
            }

            // ako su svi submitovani, onda treba da se iskljuci timer
            if (idxPBForms == placeBetForms.Count)
            {
                idxPBForms = 0;
                // The list is emptied when the run ends, even if no form was checked; in that case
                // the first tick skips straight to Count.
                placeBetForms.Clear();
                timer.Stop();
            }
        }

        public static void SimultaneousSubmit()
        {
            // Must run before the timer starts, or ticks would continue from an index left over
            // from an earlier run.
            idxPBForms = 0;
            timer.Start();
        }

        // https://developer.betfair.com/sports-exchange-api/best-practices/
        //resilience/#placing-orders-in-the-play
        public static async Task SimultaneousSubmitOrders(FrmMain frmMain, int inPlayDelay)
        {
            try
            {
                // Instructions keep the list's order, so instPlace[i] belongs to placeBetForms[i],
                // which the countdown loop relies on through IndexOf.
                List<PlaceInstruction> instPlace = placeBetForms.Select(it => it.PlaceInstruction).ToList(); //kolekcija instrukcija za opkladu.
                // Tagged before the countdown entries are made from them, as a single bet is: each
                // entry is found by the order ref its report comes back with.
                instPlace.ForEach(it => F.COR.CustOrdRef.DodajStavku(it, "ORD"));
                // With no forms, this count is 0 and the placeBetForms[0] read below throws; both
                // cases end in the catch.
                if (placeBetForms.Select(it => it.MarketId).Distinct().Count() > 1)
                {
                    throw new Exception("You can place linked orders for single market only.");
                }

                string marketId = placeBetForms[0].MarketId;

                if (inPlayDelay > 0)
                {
                    // ako je In-Play delay veci od nule, onda u timeru vidi da li je preslo In-Play i trebalo bi da odmah submitujes te opklade
                    foreach (FrmPlacebet frmPlaceBet in placeBetForms)
                    {
                        // Hidden while the countdown entry stands in for the form; the failure
                        // branch shows it again.
                        frmPlaceBet.Visible = false;

                        PlaceInstruction inst = instPlace[placeBetForms.IndexOf(frmPlaceBet)];
                        UnmatchedBetForCDown cdForm = new UnmatchedBetForCDown(
                            UBetsInCDown.CDownBetId,
                            inst.Side,
                            inst.LimitOrder.Size,
                            inst.LimitOrder.Price,
                            inst.RunId,
                            frmPlaceBet.RunnerName,
                            marketId,
                            inst.LimitOrder.PersistenceType == PersistenceType.PERSIST,
                            CorrectTime.Now,
                            inst.CustomerOrderRef,
                            cdAction: CDownAction.Place);
                        frmMain.CreateUBetInCountdownDelayed(cdForm);
                    }
                }

                PlaceExecutionReport repPlace =
                    await Task.
                        Run(() =>
                        {
                            // Runs the PlaceOrders call on a thread-pool thread so the UI thread
                            // is not blocked while it waits.
                            return BfDataSupplier.AsyncClient.PlaceOrders(marketId, instPlace);
                        });

                if (repPlace != null)
                {
                    // Taken before the overall status is checked, so even a partly failed batch
                    // removes the countdown entries of the instructions that succeeded.
                    var placeInsRepSuccess = repPlace.InstructionReports.Where(it => it.ErrorCode == InstructionReportErrorCode.OK);
                    await UBetsInCDown.CancelIN(marketId, placeInsRepSuccess);  //brisi countdown opkladu koje su uspele da se postave.
                }

                if (repPlace != null && repPlace.ErrorCode == ExecutionReportErrorCode.OK && repPlace.Status == ExecutionReportStatus.SUCCESS)
                {
                    int iPlaceBetForm; //za brisanje formi sa opkladama koje su uspele da se postave
                    // Closes the forms from the last index down, which keeps the loop valid even
                    // if closing a form removes it from placeBetForms.
                    for (iPlaceBetForm = placeBetForms.Count - 1; iPlaceBetForm >= 0; iPlaceBetForm--)
                    {
                        placeBetForms[iPlaceBetForm].Close();
                    }

                    frmMain.ActivateTpLeftBets();
                    frmMain.RefreshWalletReq();
                }
                else
                {
                    placeBetForms.ForEach(it => it.Show());

                    // Also reached when repPlace is null; the user is then told that no report
                    // came back.
                    if (repPlace == null)
                    {
                        Logger.AddToLog("Orders are not placed. No report was received.", LoggerMsgType.UserMsg);
                        return;
                    }
                    string errorCode = repPlace.ErrorCode.ToString();
                    string errorDesc = "";
                    for (int i = 0; i < repPlace.InstructionReports.Count; i++)
                    {
                        // Numbers each instruction's error from 1 on its own line and replaces
                        // underscores with spaces, so two reports give lines "1. …" and "2. …".
                        errorDesc += Environment.NewLine + (i + 1) + ". " + repPlace.InstructionReports[i].ErrorCode.ToString().Replace('_', ' ');
                    }

                    errorCode = "Orders are not placed. Error: " + errorCode.Replace('_', ' ') + "\r\nError description(s): " + errorDesc;
                    Logger.AddToLog(errorCode, LoggerMsgType.UserMsg);
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the multi-market one thrown above, is logged as an
                // AppMsg rather than shown as a UserMsg.
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static List<string> AllMarketIDs
        {
            get { return placeBetForms.Select(it => it.MarketId).Distinct().ToList(); }
        }

        public static bool ShowSpeedBetCheckBoxes
        {
            set
            {
                // Write-only; it pushes the same visibility to every open form.
                placeBetForms.ForEach(it => it.ChkSpeedBetVisible = value);
            }
        }

        public static void UncheckSpeedBetCheckBoxes(FrmPlacebet frmPlaceBet)
        {
            foreach (FrmPlacebet form in placeBetForms)
            {
                // Unchecks every other form's checkbox and leaves the given form's checkbox
                // untouched.
                if (form != frmPlaceBet)
                {
                    form.ChkSpeedBetChecked = false;
                }
            }
        }

        public static void Frm_KeyDown(KeyEventArgs e)
        {
            if (AppData.PrivateFeatures)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Add)
                {
                    if (e.KeyCode == Keys.Space)
                    {
                        foreach (FrmPlacebet frmPlaceBet in dtmf1)
                        {
                            frmPlaceBet.Submit();
                            // Blocks the calling thread for 20 ms per form, so five grouped forms
                            // hold it for about 100 ms.
                            System.Threading.Thread.Sleep(20);
                        }
                    }
                    if (e.KeyCode == Keys.Add)
                    {
                        foreach (FrmPlacebet frmPlaceBet in dtmf3)
                        {
                            frmPlaceBet.Submit();
                            System.Threading.Thread.Sleep(20);
                        }
                    }
                }
            }
        }

        private static List<FrmPlacebet> dtmf1;
        private static List<FrmPlacebet> dtmf3;

        public static DateTime LastSubmitMouseDown
        {
            get; set;
        }

        private static void FrmPlacebet_FrmPlaceBetDtmfCheckedChanged(object sender, int e)
        {
            FrmPlacebet frm = sender as FrmPlacebet;
            // The int argument names the group: 1 for Dtmf1 and 3 for Dtmf3; any other value is
            // ignored.
            if (e == 1)
            {
                if (dtmf1.Contains(frm)) { dtmf1.Remove(frm); }
                // Removing and then re-adding keeps each form in the list at most once and moves a
                // rechecked form to the end.
                if (frm.Dtmf1) { dtmf1.Add(frm); }
            }

            if (e == 3)
            {
                if (dtmf3.Contains(frm)) { dtmf3.Remove(frm); }
                if (frm.Dtmf3) { dtmf3.Add(frm); }
            }
        }
    }
}
