/*
 * Builds the dutch-book panel on the main form. It reuses the panel the form holds, or creates
 * one, swaps in a fresh header and hooks the form's runners mouse-enter handler. It then adds the
 * panel to the runners container and logs any exception instead of throwing it.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Forms;
using System;
using System.Windows.Forms;

namespace NortaTor.F.DutchBook
{
    public static class DutchBook
    {
        /// <summary>
        /// The panel is created once and reused; each call replaces its header and adds another
        /// MouseEnter handler to it.
        /// </summary>
        static public void DisplayMarket(MarketCatalogue mcat)
        {
            try
            {
                var frm = FrmMain.Instance;

                if (frm.PnlDutchBook == null)
                {
                    frm.PnlDutchBook = new UcDutchPanel();
                }
                var pnl = frm.PnlDutchBook;

                // Walks backwards so that RemoveAt does not shift the indices of controls still to
                // be checked.
                for (int i = pnl.Controls.Count - 1; i >= 0; i--)
                {
                    var oldHeader = pnl.Controls[i] as UcDutchHeader;
                    if (oldHeader != null)
                    {
                        pnl.Controls.RemoveAt(i);
                        // Removing a control from a WinForms collection does not dispose it, so
                        // the old header is disposed here.
                        oldHeader.Dispose();
                    }
                }

                var ucDutchHeader = new UcDutchHeader();
                pnl.Controls.Add(ucDutchHeader);

                pnl.MouseEnter += new System.EventHandler(frm.PnlRunners_MouseEnter);

                frm.pnlRunners.Controls.Add(pnl);

            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
    }
}
