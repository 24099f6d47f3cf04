/*
 * Handlers for the main form: an active-bets search that lists matching markets in a tree, a
 * live-video launcher, a layout pass that resizes and refonts the form for small or normal control
 * size, and several menu, timer and dutch-button handlers. The search fetches market catalogues on
 * a worker thread and rebuilds the tree after the await. AdjustForm reads Utils.SmallCtrls once
 * and uses it to pick heights, offsets and fonts. It then passes the same flag to runner,
 * dutch-header, bet and selection controls, but only while a market tab is shown.
 */
using NortaTor.Classes;
using NortaTor.Classes.MarketNavigation;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.F;
using NortaTor.F.Radar;
using NortaTor.F.RunSel;
using NortaTor.F.Data;
using NortaTor.F.DutchBook;
using NortaTor.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Forms
{
   public partial class FrmMain : Form
   {
      async void BtnActiveBetsSearch_Click( object sender, EventArgs e )
      {
         // The button stays disabled until the search finishes, so repeated clicks cannot start
         // overlapping searches.
         btnActiveBetsSearch.Enabled = false;

         try
         {
            HashSet<string> eventTypes = Classes.MarketNavigation.LookupTables.SelectedEventTypes(chcmbActiveBetsEventTypes);
            // Unmatched maps to EXECUTABLE and matched to EXECUTION_COMPLETE; with neither box
            // checked the empty set is passed unchanged.
            HashSet<OrderStatus> withOrders = new HashSet<OrderStatus>();

            if (chkActiveBetsUnmatched.Checked) { withOrders.Add(OrderStatus.EXECUTABLE); }
            if (chkActiveBetsMatched.Checked) { withOrders.Add(OrderStatus.EXECUTION_COMPLETE); }

            // The call runs on the thread pool so the UI stays responsive; the continuation
            // resumes on the UI thread, where the tree may be modified.
            IList<MarketCatalogue> markets =
               await Task.Run(() => BfDataSupplier.AsyncClient.ListMarketCatalogueActiveBets(eventTypes, withOrders));

            // A null result leaves the current tree as it was, while an empty list clears it.
            if (markets != null)
            {
               tvActiveBets.Nodes.Clear();

               foreach (MarketCatalogue MCat in markets)
               {
                  string menuText = $"{Utils.EventStartTimeFormat(MCat.MarketStartTime)} {MCat.Event.Name}/{MCat.MarketName}";
                  // Each node is keyed by market id, tagged "MARKET" and carries its event, so
                  // later handlers can read the market and event from the node.
                  TreeNodeEvent node = new TreeNodeEvent(MCat.MarketId, menuText, "MARKET"){ Event = MCat.Event};
                  tvActiveBets.Nodes.Add(node);
               }
            }
         }
         catch (Exception ex) 
         { 
            // Errors are only logged, so execution always reaches the line that re-enables the
            // button.
            Logger.AddToLog(ex, LoggerMsgType.AppMsg); 
         }

         btnActiveBetsSearch.Enabled = true;
      }

      void BtnLiveVideo_Click( object sender, EventArgs e )
      {
         // Without a main market there is no id for the player URL, so nothing happens.
         if (MainMCat != null)
         {
            try
            {
               string url = $@"https://videoplayer.betfair.com/GetPlayer.do?popup=true&allowPopup=false&mID={MainMCat.MarketId}&tr=10";
               // If Chrome cannot be started, the info form with the Chrome install message is
               // shown instead.
               System.Diagnostics.Process.Start("chrome.exe", url);
            }
            catch { FrmLiveVideoInfo.Start(FrmLiveVideoInfo.Message.ChromeInstall, true); }
         }
      }

      void AdjustForm()
      {
         // Layout is suspended so the many size, position and font changes apply in one pass at
         // ResumeLayout.
         SuspendLayout();

         bool smalls = Utils.SmallCtrls;
         string space;

         space = smalls ? "      " : "   ";
         foreach (TabPage tp in tcLeft.TabPages)
         { tp.Text = " " + tp.Text.Trim() + (tp.Text.Contains("Fav") ? space : "    "); }

         space = smalls ? "      " : "         ";
         foreach (TabPage tp in tcMenu.TabPages)
         { tp.Text = $"{space}{tp.Text.Trim()}{space}"; }

         lblHeaderUsername.Margin = new Padding(0);

         // Small controls use shorter headers and higher label positions, for example a top panel
         // of 72 rather than 94 pixels.
         if (smalls)
         {
            tlpHeaderUsername.Height = tlpTopHead.Height = 15;
            tlpLeftHeader.Height = 57;
            pnlTopMain.Height = 72;

            lblOdDoPocetka.Top = lblEventTime.Top = 18;
            lblEventName.Top = 16;
         }
         else
         {
            tlpHeaderUsername.Height = tlpTopHead.Height = 21;
            tlpLeftHeader.Height = 73;
            pnlTopMain.Height = 94;

            lblOdDoPocetka.Top = lblEventTime.Top = 28;
            lblEventName.Top = 25;
         }

         lblMarketName.Top = smalls ? 42 : 60;
         btnLiveVideo.Top = smalls ? 39 : 53;
         btnLiveVideo.Image = smalls ? Resources.live_video_24 : Resources.live_video_32;

         lblWalletUK.Font = lblApi.Font = Fonts.Bolded(Fonts.FntArialL);
         tcMarkets.Font = tcLeft.Font = Fonts.FntSansSerifM;
         lblOdDoPocetka.Font = lblMarketName.Font = lblEventTime.Font = Fonts.FntArialL;
         // This overrides the font set one line above, so the market name ends up bold.
         lblMarketName.Font = Fonts.Bolded(Fonts.FntArialL);
         lblEventName.Font = Fonts.NewFont(Fonts.Arial, 18f, 13f, true);
         lblLogInOut.Font = Fonts.Bolded(Fonts.FntSansSerifM);
         lblSubResult.Font = Fonts.FntArialM;
         lblHeaderUsername.Font = Fonts.Bolded(Fonts.FntSansSerifM);
         tvMain.Font = tvFavourites.Font = Fonts.FntArialM;

         // The order panels are cleared and runner-related controls are resized only when a tab
         // other than the market home tab is selected.
         if (tcMarkets.SelectedTab != tpMarketHome)
         {
            pnlUnmatched.Controls.Clear();
            pnlMatched.Controls.Clear();

            foreach (IRunnerCtrl irc in RunnerControls) { irc.AdjustControl(smalls); }

            if (PrikazMarketa == PrikazMarketa.Grid)
            {
               // In Grid mode the adjustable children of the first control in pnlRunners are
               // resized; other modes do the same only when that panel exists and holds a control.
               pnlRunners.Controls[0].Controls.OfType<IAdjustableCtrlSize>().ToList()
                             .ForEach(it => it.AdjustControl(smalls));
            }
            else if (pnlRunners != null && pnlRunners.Controls.Count > 0)
            {
               foreach (IAdjustableCtrlSize iacs in pnlRunners.Controls[0].Controls.OfType<IAdjustableCtrlSize>())
               { iacs.AdjustControl(smalls); }
            }

            if (PrikazMarketa.JeDutchNeki())
            {
               // In dutch modes the header is taken to be the last control in the first child of
               // pnlRunners' parent.
               int cnt = pnlRunners.Parent.Controls[0].Controls.Count;
               (pnlRunners.Parent.Controls[0].Controls[cnt - 1] as UcDutchHeader).AdjustControl(smalls);
            }

            PlaceBetForms.All.ForEach(it => it.AdjustControl(smalls));

            foreach (UcRunnerVisible urv in pnlRunnerSelections.Controls.OfType<UcRunnerVisible>())
            { urv.AdjustControl(smalls); }
         }

         ResumeLayout();
      }

      void TsmiRadar_Click( object sender, EventArgs e )
      {
         FrmRadar fr = new FrmRadar();
         fr.Show();
      }

      void TestToolStripMenuItem_Click( object sender, EventArgs e )
      {
         try
         {
            UcRunnerVisible urv = pnlRunnerSelections.Controls.OfType<UcRunnerVisible>().FirstOrDefault();
            // Stamps the first visible-runner control's check time with CorrectTime.Now; errors
            // appear in a message box.
            if (urv != null) { urv.RunChkId.CheckedTime = CorrectTime.Now; }
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message);
         }
      }

      private void PnlWelcome_CtrlFPressed(object sender, EventArgs e)
      {
         GoToMNavSearch();
      }

      void TimUserObjects_Tick(object sender, EventArgs e)
      {
         // The count runs only when UserObjects says it is time and the label is visible.
         if (Classes.UserObjects.IsItTime())
         {
            if (lblUserObjectCount.Visible)
            {
               int cnt = Classes.UserObjects.Check();
               lblUserObjectCount.Text = "User objects: " + cnt;
            }
         }
      }

      /// <summary>
      /// Dutch-all acts on the main market; the mouse handlers swap the border style to show a
      /// pressed button.
      /// </summary>
      async void BtnsDutchAll_Click(object sender, EventArgs e) { await ShareProfit.BtnDutchAllClick(MainMCat.MarketId); }
      void BtnsDutchAll_MouseDown(object sender, MouseEventArgs e) { btnsDutchAll.BorderStyle = Border3DStyle.Sunken; }
      void BtnsDutchAll_MouseUp(object sender, MouseEventArgs e) { btnsDutchAll.BorderStyle = Border3DStyle.Raised; }
   }
}
