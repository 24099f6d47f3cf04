/*
 * Partial class of the main form that handles market tab switching, the favourites tree, sending
 * markets to the SUSPENDED window, and keyboard shortcuts. When a market tab is selected, the form
 * saves the runner choices of the previously shown market, rebuilds the runner panel for the new
 * market's catalogue, and restores countdown controls for unmatched bets. The favourites tree
 * holds event and competition nodes copied from the navigation and search trees, and duplicates
 * are detected by the node's Id. Runner visibility changes add or remove ladder, grid row or
 * dutching controls to match the current display mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.Controls;

namespace NortaTor.Forms
{
	public partial class FrmMain : Form
	{
		#region TabControlMarkets

		/// <summary>
		/// Runs on every market tab change, including the Home tab, so it first stops the game
		/// status and clears the matched-bets control before rebuilding anything.
		/// </summary>
		private void TcMarkets_SelectedIndexChanged(object sender, EventArgs e)
		{
			gameStatus.Stop();
			UcMatchedBetsManager.Controls.Clear();

			// With no tab selected, the bets are refreshed and Home is forced, so the rest of the
			// method works with the Home tab selected.
			if(tcMarkets.SelectedTab == null)
			{
				OrdersManager.RefreshBets();
				// i ovo mora
				tcMarkets.SelectedTab = tpMarketHome;
			}

			// Saves the runners that were checked on the market being left, under the display mode
			// it used. The previous mode is cleared only on returning Home, so switching between
			// market tabs keeps it.
			if(prikazMarketaPrev != PrikazMarketa.None)
			{
				F.Data.ExtraMarketInfo.VratiInfo(marketIdPrev).SetSelectedRunners(F.RunSel.RunnersVisibility.GetCheckedRunners(), prikazMarketaPrev);
				
				if(tcMarkets.SelectedTab == tpMarketHome)
				{
					prikazMarketaPrev = PrikazMarketa.None;
				}
			}

			Utils.ClearControls(pnlRunnerSelections);

			btnLiveVideo.Visible = MainMCat != null && LiveVideoData.LiveVideoDataExists(MainMCat.Event?.Id);

			ucPrikazMarketa.Visible = tcMarkets.SelectedTab != tpMarketHome;

			if(tcMarkets.SelectedTab != tpMarketHome)
			{
				// Adding the shared runners panel to the new tab moves it out of the tab that held
				// it before, because a WinForms control has only one parent.
				tcMarkets.SelectedTab.Controls.Add(pnlRunners);

				MarketCatalogue mCat = MainMCat;
				if(mCat != null)
				{
					// The key names the market's in-play entry, so the in-play change is detected
					// again for the market now shown.
					Promena.ObrisiKljuc(mCat.MarketId + ":inPlay");

					Utils.ClearControls(pnlUnmatched);
					Utils.ClearControls(pnlMatched);
					// Clearing the label tags resets whatever they held for the previous market
					// before DisplayMarket runs.
					lblEventTime.Tag = lblOdDoPocetka.Tag = null;
					pnlRunners.Tag = mCat.MarketId;

					DisplayMarket(mCat);

					if(UserSettings.PracticeMode)
					{
						F.PracticeMode.PracticeOrders.MarketCatalogue = mCat;
					}

					lblEventName.Text = F.Data.MarketEventNames.GetEventName(mCat.MarketId);
					lblMarketName.Text = mCat.MarketName;
					OrdersManager.MarketID = mCat.MarketId;

					gameStatus.Start(mCat);

					// Restores countdown controls for unmatched bets still inside their bet delay.
					// Bets outside that window are dropped from the pending list instead.
					List<UbicItem> ubicItems = UBetsInCDown.UBetsInCDownForMarket(mCat.MarketId);
					if(ubicItems.Count > 0)
					{
						foreach(UbicItem ubic in ubicItems)
						{
							TimeSpan pT = CorrectTime.Now - ubic.Placed;
							int pretTrajanje = (int)Math.Round(pT.TotalSeconds);

							// BetDelay is read per market, so each bet's window follows the delay
							// of the market shown.
							int ticDelay = F.Data.ExtraMarketInfo.VratiInfo(mCat.MarketId).BetDelay;
							if(ubic.IsSmallBet)
							{
								pretTrajanje -= ticDelay;
							}

							// && binds before ||. A normal bet stays while its elapsed seconds are
							// at most the delay. A small bet's elapsed time is shifted back by the
							// delay first and must stay within plus or minus the delay. Example
							// with a delay of 5: a small bet placed 7 s ago gives 7 - 5 = 2, which
							// is kept. A normal bet placed 7 s ago is removed because 7 > 5.
							if(!ubic.IsSmallBet && pretTrajanje <= ticDelay || ubic.IsSmallBet && (pretTrajanje <= ticDelay && pretTrajanje >= -ticDelay))
							{
								UcUnmatchedBet ucUnmBet = new UcUnmatchedBet(ubic.UnmatchedBet, this, ticDelay, pretTrajanje, ControlDisplaySize.Full);
								pnlUnmatched.Controls.Add(ucUnmBet);
							}
							else
							{
								UBetsInCDown.Remove(ubic);
							}
						}
						// Switches the left pane to the bets tab so restored unmatched bets are
						// visible at once.
						tcLeft.SelectedTab = tpLeftBets;
					}
				}
				else if(tvMain.SelectedNode != null)
				{
					StartCreateMarketTask(tvMain.SelectedNode);
					mCat = tvMain.SelectedNode.Tag as MarketCatalogue;
					if(mCat != null)
					{
						lblEventName.Text = "Event: " + F.Data.MarketEventNames.GetEventName(mCat.MarketId);
						lblMarketName.Text = mCat.MarketName;
					}
				}

				pnlRunners.Visible = lblEventName.Visible = lblMarketName.Visible = lblEventTime.Visible = lblsTotalMatched.Visible = true;
				lblOdDoPocetka.Visible = false;

				marketStatus.DisplayingStatus = false;

				// Called with null when no catalogue exists, and again in the Home branch, so the
				// betting tools follow whether a market is shown.
				NortaTor.Controls.BettingTools.UcTool.KontroleVidljive(mCat);

				if(mCat != null)
				{
					MatchingOrder.PrikaziZaMarket(mCat.MarketId);
				}
			}
			else
			{
				btnLeftSelectionsAll.Text = "Check/Uncheck all";
				btnLeftSelectionsAll.Enabled = false;

				IsInPlay = false;

				lblEventName.Visible = lblMarketName.Visible = lblEventTime.Visible = lblOdDoPocetka.Visible = lblsTotalMatched.Visible = false;
				marketStatus.DisplayingStatus = false;

				OrdersManager.ObrisiSveKontrole();

				Utils.ClearControls(pnlUnmatched);
				Utils.ClearControls(pnlRunners);

				Utils.ClearControls(pnlRunnerSelections);

				NortaTor.Controls.BettingTools.UcTool.KontroleVidljive(null);

				API_RPS_PrikaziNull();

				btnsDutchAll.Visible = false;

				gameStatus.Invalidate();
			}

			// Every selected tab is pushed, Home included, so the visit history holds each switch
			// in order.
			LastVisitedPages.Push(tcMarkets.SelectedTab);
		}

		#endregion //TabControlMarkets

		/// <summary>
		/// Top-level nodes are removed. For a child node the same button adds it to favourites,
		/// which matches the "Add to favorites" text the context menu shows for nested nodes.
		/// Market nodes are refused.
		/// </summary>
		private void BtnFavouritesRemove_Click(object sender, EventArgs e)
		{
			TreeNodeEvent selectedNode = tvFavourites.SelectedNode as TreeNodeEvent;
			if(selectedNode != null)
			{
				if(selectedNode.MarketCatalogue == null)
				{
					if(tvFavourites.SelectedNode.Level == 0)
					{
						tvFavourites.Nodes.Remove(selectedNode);
						tvFavourites.Focus();
					}
					else
					{
						AddSelectedEventToFavourites();
					}
				}
				else
				{
					Utils.ShowMboxAsync("This is a market node. Please select competition/event node.", Text);
				}
			}
			else
			{
				Utils.ShowMboxAsync("You have to select a node first.", Text);
			}
		}

		private void AddToTextLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddToTextLog();
		}

		/// <summary>
		/// Uses whichever tree is active and starts data logging only for market nodes. A false
		/// result from ZapratiMarket means the market is already being logged.
		/// </summary>
		void AddToTextLog()
		{
			TreeNodeEvent selected = ActiveTreeView?.SelectedNode as TreeNodeEvent;
			if(selected != null)
			{
				MarketCatalogue mCat = selected.MarketCatalogue;

				if(mCat != null)
				{
					if(!MarketDataLogger.ZapratiMarket(new DataLogMarket(mCat)))
					{
						Utils.ShowMboxAsync("You are already logging this markets data.", Text);
					}
				}
				else
				{
					Utils.ShowMboxAsync("This is a competition/event. Please select market.", Text);
				}
			}
			else
			{
				Utils.ShowMboxAsync("Please select some market.", Text);
			}
		}

		private void BtnFavouritesAdd_Click(object sender, EventArgs e)
		{
			AddSelectedEventToFavourites();
		}

		private void ToolStripMenuItemAddToFavourites_Click(object sender, EventArgs e)
		{
			AddSelectedEventToFavourites();
		}

		/// <summary>
		/// Nothing happens, and no message is shown, when the selected node is not a TreeNodeEvent
		/// or its menu data does not allow favourites.
		/// </summary>
		void AddSelectedEventToFavourites()
		{
			TreeNodeEvent selected = SelectedTreeNode as TreeNodeEvent;
			if(selected != null && selected.JsonMenuItemData.IsFavoritesEnabled)
			{
				AddEventToFavourites(selected);
			}
		}

		/// <summary>
		/// Adds only event or competition nodes, as a new node built from the same menu data, and
		/// only if no top-level favourite has that Id. With showErrors set to false, duplicates and
		/// invalid nodes are skipped silently, which batch callers rely on.
		/// </summary>
		void AddEventToFavourites(TreeNodeEvent node, bool showErrors = true)
		{
			if(node != null)
			{
				if(node.MarketCatalogue == null)
				{
					if(!PostojiUFavourites(node.JsonMenuItemData.Id))
					{
						TreeNodeEvent fEvNode = new TreeNodeEvent(node.JsonMenuItemData);
						tvFavourites.Nodes.Add(fEvNode);
					}
					else
					{
						if(showErrors)
						{
							Logger.AddToLog("You already have this event in your favorites.", LoggerMsgType.UserMsg);
						}
					}
				}
				else
				{
					if(showErrors)
					{
						Utils.ShowMboxAsync("This is a market. Please select an event.", Text);
					}
				}
			}
			else
			{
				if(showErrors)
				{
					Utils.ShowMboxAsync("You have to select some event first.", Text);
				}
			}
		}

		/// <summary>
		/// Expects the search tree to have at least two root nodes. Checked children of the first
		/// root are added one by one. The second root becomes a new favourites group holding copies
		/// of its checked children. Any exception, such as a missing root, is only logged.
		/// </summary>
		void AddCheckedToFavourites()
		{
			try
			{
				IEnumerable<TreeNodeEvent> tnElist = tvMNavSearch.Nodes[0].Nodes.OfType<TreeNodeEvent>();
				foreach(TreeNodeEvent tneItem in tnElist)
				{
					if(tneItem.Checked)
					{
						AddEventToFavourites(tneItem, false);
					}

					if(tneItem.IsExpanded)
					{
						Logger.AddToLog("AddCheckedToFavourites", LoggerMsgType.AppMsg);
					}
				}


				TreeNode tnFav = tvMNavSearch.Nodes[1];
				TreeNodeEvent tneFav = new TreeNodeEvent(tnFav.Text);

				// The group is added only when its Id is not already a top-level favourite and at
				// least one checked child was copied. An empty group is never added.
				if(!PostojiUFavourites(tneFav.JsonMenuItemData.Id))
				{
					tneFav.Nodes.Clear();

					IEnumerable<TreeNodeEvent> events = tnFav.Nodes.OfType<TreeNodeEvent>().Where(it => it.Checked);
					foreach(TreeNodeEvent evFav in events)
					{
						tneFav.Nodes.Add(evFav.Copy());
					}

					if(tneFav.Nodes.Count > 0)
					{
						tvFavourites.Nodes.Add(tneFav);
					}
				}
			}
			catch(Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Compares only top-level favourites nodes. A null or empty Id is logged and returns
		/// false, so the caller treats it as not present.
		/// </summary>
		bool PostojiUFavourites(string id)
		{
			if(string.IsNullOrEmpty(id))
			{
				Logger.AddToLog("PostojiUFavourites - id == null", LoggerMsgType.AppMsg);
				return false;
			}

			IEnumerable<TreeNodeEvent> tnStupaj = tvFavourites.Nodes.OfType<TreeNodeEvent>();
			IEnumerable<TreeNodeEvent> josTo = tnStupaj.Where(it => it.JsonMenuItemData.Id == id);
			int count = josTo.Count();

			return count > 0;
		}

		/// <summary>
		/// The first item's text and role depend on depth: "Remove" at top level and "Add to
		/// favorites" for nested nodes, matching BtnFavouritesRemove_Click. Market nodes can only
		/// be sent to SUSPENDED.
		/// </summary>
		private void ContextMenuFavouritesRemove_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TreeNodeEvent selected = tvFavourites.SelectedNode as TreeNodeEvent;
			if(selected == null)
			{
				e.Cancel = true;
			}
			else
			{
				ToolStripItem tsRemove = ctxFavouritesRemove.Items[0];
				ToolStripItem addToSuspended = ctxFavouritesRemove.Items[1];
				tsRemove.Text = "Remove";
				if(selected.Level > 0)
				{
					tsRemove.Text = "Add to favorites";
				}

				bool itemIsMarket = selected.JsonMenuItemData.Type == "MARKET";
				tsRemove.Enabled = !itemIsMarket;
				if(addToSuspended != null)
				{
					addToSuspended.Enabled = itemIsMarket;
				}
				tsmiAddToSuspendedFavs.Enabled = itemIsMarket;

				// Cancelling when every item is disabled keeps an empty-looking menu from opening.
				if(!ctxFavouritesRemove.HasEnabledItems())
				{
					// ako je prazan
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Any exception while reading the selected node is swallowed, so the menu still opens with
		/// its previous enabled states.
		/// </summary>
		private void CtxFavouritesAdd_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				TreeNodeEvent selected = SelectedTreeNode as TreeNodeEvent;
				if(selected != null)
				{
					bool itemIsMarket = selected.JsonMenuItemData.Type == "MARKET";
					toolStripMenuItemAddToFavourites.Enabled = !itemIsMarket;
					addToSuspendedToolStripMenuItem.Enabled = itemIsMarket;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Validation failures are thrown as exceptions, and the catch below turns their message
		/// into a message box under the SUSPENDED error title.
		/// </summary>
		private void AddToSuspendedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNodeEvent selected = SelectedTreeNode as TreeNodeEvent;
				if(selected == null)
				{
					return;
				}

				if(selected.JsonMenuItemData.Type != "MARKET")
				{
					throw new Exception("Selected node is not Market. You can add only Market nodes to SUSPENDED.");
				}

				if(selected.Parent == null)
				{
					throw new Exception("Selected node does not have a parent (Event) node.");
				}
				else
				{
					Classes.Json.JsonMenuItemData evJmid = (selected.Parent as TreeNodeEvent).JsonMenuItemData;
					AddNodeToSuspended(selected, evJmid.Id, evJmid.Name, true);
				}
			}
			catch(Exception ex)
			{
				Utils.ShowMbox(ex.Message, "SUSPENDED - Adding market error");
			}
		}

		/// <summary>
		/// Needs an open, undisposed SUSPENDED window. With getPlannedTime set to true, the planned
		/// start time is requested for this market alone.
		/// </summary>
		void AddNodeToSuspended(TreeNodeEvent tne, string eventId, string eventName, bool getPlannedTime)
		{
			if(frmSuspended != null && !frmSuspended.IsDisposed)
			{
				Classes.Json.JsonMenuItemData marketJmid = tne.JsonMenuItemData;
				frmSuspended.AddMarket(eventId, eventName, marketJmid.Id, marketJmid.Name);
				if(getPlannedTime)
				{
					frmSuspended.GetPlannedStartTime(new string[] { marketJmid.Id });
				}
			}
			else
			{
				Utils.ShowMbox("SUSPENDED window is not started.\r\n Press Ctrl + Shift + S to start it.", "SUSPENDED - Adding market error");
			}
		}

		/// <summary>
		/// Adds each checked market under the search tree's second root with getPlannedTime false,
		/// then requests all their start times in one GetPlannedStartTime call.
		/// </summary>
		private void TsmiFilterAddToSUSPENDED_Click(object sender, EventArgs e)
		{
			try
			{
				if(frmSuspended != null && !frmSuspended.IsDisposed)
				{
					IEnumerable<TreeNodeEvent> markets = tvMNavSearch.Nodes[1].Nodes.OfType<TreeNodeEvent>().Where(it => it.Checked && it.JsonMenuItemData.Type == "MARKET");
					foreach(TreeNodeEvent market in markets)
					{
						AddNodeToSuspended(market, market.Event.Id, market.Event.Name, false);
					}
					// The query is lazy, so this call re-reads the checked markets and passes the
					// same Ids that were just added.
					frmSuspended.GetPlannedStartTime(markets.Select(it => it.JsonMenuItemData.Id).ToArray());
				}
				else
				{
					Utils.ShowMbox("SUSPENDED window is not started.\r\n Press Ctrl + Shift + S to start it.", "SUSPENDED - Adding market error");
				}
			}
			catch(Exception ex)
			{
				Utils.ShowMbox(ex.Message, "SUSPENDED - Adding market error");
			}
		}

		private void BtnFavouritesClearAll_Click(object sender, EventArgs e)
		{
			tvFavourites.Nodes.Clear();
		}

		/// <summary>
		/// Keeps the open market's views in line with one runner's visibility checkbox. With no
		/// market shown, the check-all button is disabled and nothing else changes.
		/// </summary>
		void UcRunnerVisible_RunnerVisibleChanged(object sender, EventArgs e)
		{
			MarketCatalogue mCat = MainMCat;
			if(mCat == null)
			{
				btnLeftSelectionsAll.Text = "Check/Uncheck all";
				btnLeftSelectionsAll.Enabled = false;

				return;
			}

			try
			{
				F.Data.ExtraMarketInfo.VratiInfo(mCat.MarketId);
				F.RunSel.CheckedRunnerId[] selected = F.RunSel.RunnersVisibility.GetCheckedRunners();
				// The button offers "Check all" when no runner is checked and "Uncheck all"
				// otherwise.
				btnLeftSelectionsAll.Text = selected.Length == 0 ? "Check all" : "Uncheck all";
				btnLeftSelectionsAll.Enabled = true;

				F.RunSel.UcRunnerVisible runVis = sender as F.RunSel.UcRunnerVisible;

				if(PrikazMarketa.JeLadderNeki())
				{
					PnlLadder.SuspendLayout();

					// A checked runner gets a new vertical or horizontal ladder, following the
					// display mode. An unchecked one has its ladder found by runner Id and
					// disposed, which also takes it off the panel.
					if(runVis.VisibleChecked)
					{
						UcLadderCtrl ladder = PrikazMarketa == PrikazMarketa.LadderVert ? new UcLadderVertCtrl() as UcLadderCtrl : new UcLadderHorizCtrl();
						if(!(ladder is UcLadderVertCtrl))
						{
							(ladder as UcLadderHorizCtrl).ScrollStapici.Top += 1;
						}
						ladder.MarketCat = mCat;
						PnlLadder.Controls.Add(ladder);
					}
					else
					{
						UcLadderCtrl ucl = PnlLadder.Controls.OfType<UcLadderCtrl>().FirstOrDefault(it => it.RunId.Equals(runVis.RunChkId));
						if(ucl != null)
						{
							ucl.Dispose();
						}
					}
				}

				// Grid mode adds or removes a market view row, and dutch modes add or remove the
				// runner on the dutch panel. Afterwards the show-all control is rebuilt from the
				// checked runners and pushed down the panel.
				if(PrikazMarketa.JeGridNeki())
				{
					Panel panel = PnlGridlike;

					panel.SuspendLayout();

					if(runVis.VisibleChecked)
					{
						RunnerDescription runDesc = F.Data.MarketCats.GetRunnerDesc(mCat.MarketId, runVis.RunChkId);

						if(PrikazMarketa == PrikazMarketa.Grid)
						{
							CreateMVR(mCat, runDesc);
						}
						else
						{
							PnlDutchBook.AddRunner(mCat, runDesc);
						}
					}
					else
					{
						if(PrikazMarketa == PrikazMarketa.Grid)
						{
							UcMarketViewRow mvr = panel.Controls.OfType<UcMarketViewRow>().FirstOrDefault(it => it.RunnerDesc.RunId.Equals(runVis.RunChkId));
							if(mvr != null)
							{
								panel.Controls.Remove(mvr);
							}
						}

						if(PrikazMarketa.JeDutchNeki())
						{
							(panel as F.DutchBook.UcDutchPanel).RemoveRunner(runVis.RunChkId);
						}
					}

					F.RunSel.UcGridRunnerShowAll.CreateUcShowAllIN(mCat, selected, panel);
					F.RunSel.UcGridRunnerShowAll.PushDownIN(panel);

				} //	if(PrikazMarketa.JeGridNeki())
			}
			catch(Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}

			// ResumeLayout runs after the catch, so the panels resume layout even when an
			// exception was logged, as long as the display mode has not changed.
			if(PrikazMarketa.JeGridNeki())
			{
				PnlGridlike.ResumeLayout();
			}

			if(PrikazMarketa.JeLadderNeki())
			{
				PnlLadder.ResumeLayout();
			}
		}

		// ucMarketViewRow
		public void CreateMVR(MarketCatalogue mcat, RunnerDescription runDesc)
		{
			if(UcMarketViewRow.MVR_Exists(runDesc, PnlGrid))
			{
				return;
			}

			try
			{
				UcMarketViewRow mvr = new UcMarketViewRow(mcat, runDesc, true);
				mvr.MouseEnter += PnlRunners_MouseEnter;
				PnlGrid.Controls.Add(mvr);
				mvr.BringToFront();

				List<UcMarketViewRow> mvrList = PnlGrid.Controls.OfType<UcMarketViewRow>().ToList();
				int min = int.MaxValue;
				foreach(UcMarketViewRow ctrl in mvrList)
				{
					RunnerDescription rd = MainMCat.Runners.FirstOrDefault(it => it.RunId.Equals(ctrl.RunnerDesc.RunId));
					if(rd.SortPriority < min)
					{
						min = rd.SortPriority;
					}
				}
			}
			catch(Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Runs the cancel-all button's mouse-down handler with null event arguments.
		/// </summary>
		public void CancelAllBets()
		{
			BtnBetsCancelAll_MouseDown(btnBetsCancelAll, null);
		}

		void CloseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tcMarkets.CloseTabSaveData(tcMarkets.SelectedTab);
		}

		// The favourite chosen before the key: Mono's TreeView moves the selection on an arrow key
		// before it raises KeyDown.
		TreeNode favouriteBeforeKey;

		void TvFavourites_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			favouriteBeforeKey = tvFavourites.SelectedNode;
		}

		/// <summary>
		/// With Ctrl held and a top-level favourite selected before the key, the arrows reorder
		/// favourites. Down and Up move the node one place, Right moves it to the end, and Left
		/// moves it to the start. Each move removes and reinserts the node, then selects it again.
		/// </summary>
		void TvFavourites_KeyDown(object sender, KeyEventArgs e)
		{
			TreeNode selected = tvFavourites.SelectedNode;
			// move up/down/right/left
			if(e.Control && favouriteBeforeKey != null && favouriteBeforeKey.Level == 0)
			{
				selected = favouriteBeforeKey;
				int index = selected.Index;

				if(e.KeyCode == Keys.Down && index < tvFavourites.Nodes.Count - 1)
				{
					tvFavourites.Nodes.Remove(selected);
					tvFavourites.Nodes.Insert(index + 1, selected);
					tvFavourites.SelectedNode = selected;
				}

				if(e.KeyCode == Keys.Up && index != 0)
				{
					tvFavourites.Nodes.Remove(selected);
					tvFavourites.Nodes.Insert(index - 1, selected);
					tvFavourites.SelectedNode = selected;
				}

				if(e.KeyCode == Keys.Right && selected.Index != tvFavourites.Nodes.Count - 1)
				{
					tvFavourites.Nodes.Remove(selected);
					tvFavourites.Nodes.Insert(tvFavourites.Nodes.Count, selected);
					tvFavourites.SelectedNode = selected;
				}

				if(e.KeyCode == Keys.Left && selected.Index != 0)
				{
					tvFavourites.Nodes.Remove(selected);
					tvFavourites.Nodes.Insert(0, selected);
					tvFavourites.SelectedNode = selected;
				}
			}

			// Enter on a leaf opens that market, and on a parent toggles expansion. The key press
			// is suppressed so Enter is not handled a second time.
			if(e.KeyCode == Keys.Return && selected != null)
			{
				if(selected.Nodes.Count == 0)
				{
					MarketSelektovanPoziv(selected);
				}
				else
				{
					if(selected.IsExpanded)
					{
						selected.Collapse();
					}
					else
					{
						selected.Expand();
					}
				}
				e.SuppressKeyPress = e.Handled = true;
			}

			// Delete follows the remove button's rules, including its messages and the add action
			// for nested nodes.
			if(e.KeyCode == Keys.Delete)
			{
				btnFavouritesRemove.PerformClick();
			}
		}

		/// <summary>
		/// Enter on a collapsed node whose only child is the loading placeholder first calls
		/// MarketSelektovanPoziv so its children load, and then expands the node.
		/// </summary>
		void Tv_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TreeNode selected = SelectedTreeNode;
			if(e.KeyChar == '\r' && selected != null)
			{
				if(selected.Nodes.Count == 0)
				{
					MarketSelektovanPoziv(selected);
				}
				else
				{
					if(selected.IsExpanded)
					{
						selected.Collapse();
					}
					else
					{
						if(selected.Nodes.Count == 1 && selected.Nodes[0].Text == LoadingText)
						{
							MarketSelektovanPoziv(selected);
						}

						selected.Expand();
					}
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Runs the speed-betting and place-bet form handlers on every key, before any shortcut
		/// below. F1 cancels all bets, and Alt+1 to Alt+5 switch the market display mode.
		/// </summary>
		void FrmMain_KeyDown(object sender, KeyEventArgs e)
		{
			SpeedBetting.KeyDown(e);

			if(e.KeyCode == Keys.F1)
			{
				CancelAllBets();
				e.SuppressKeyPress = e.Handled = true;
			}

			PlaceBetForms.Frm_KeyDown(e);

			if(e.Alt && e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D5)
			{
				if(e.KeyCode == Keys.D1)
				{
					PrikazMarketa = PrikazMarketa.LadderVert;
				}
				if(e.KeyCode == Keys.D2)
				{
					PrikazMarketa = PrikazMarketa.Grid;
				}
				if(e.KeyCode == Keys.D3)
				{
					PrikazMarketa = PrikazMarketa.LadderHoriz;
				}
				if(e.KeyCode == Keys.D4)
				{
					PrikazMarketa = PrikazMarketa.Dutching;
				}
				if(e.KeyCode == Keys.D5)
				{
					PrikazMarketa = PrikazMarketa.Bookmaking;
				}

				e.SuppressKeyPress = e.Handled = true;
			}

			if(e.Control)
			{
				if(FrmMainPrikaz == FrmMainPrikazEnum.Standard)
				{
					if(e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D9)
					{
						// Keys.D1 to Keys.D9 have the values 49 to 57, so subtracting 48 gives 1
						// to 9. For example, Ctrl+3 gives 3 and selects tab index 2 when at least
						// three tabs exist.
						int num = (int)e.KeyCode - 48;

						if(tcMarkets.TabPages.Count >= num)
						{
							tcMarkets.SelectedIndex = num -= 1;
						}

						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.F4 && tcMarkets.SelectedTab != tpMarketHome)
					{
						tcMarkets.CloseTabSaveData(tcMarkets.SelectedTab);
						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.L)
					{
						tcLeft.Focus();
						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.M)
					{
						tcLeft.SelectedTab = tpLeftMenu;
						tcMenu.SelectedTab = tpMNavAll;
						tvMain.Focus();

						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.B)
					{
						tcLeft.SelectedTab = tpLeftBets;
						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.A)
					{
						tcLeft.SelectedTab = tpLeftFavourites;
						tvFavourites.Focus();
						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.L)
					{
						if(e.Shift)
						{
							noLoadingForm = !noLoadingForm;
						}
						else
						{
							tcLeft.SelectedTab = tpLeftSelections;
						}
						e.SuppressKeyPress = e.Handled = true;
					}

					if(e.KeyCode == Keys.F)
					{
						GoToMNavSearch();

						e.SuppressKeyPress = e.Handled = true;
					}

					// SUSPENDED window
					if(e.KeyCode == Keys.S && e.Shift && AppData.PrivateFeatures)
					{
						if(frmSuspended == null || frmSuspended.IsDisposed)
						{
							frmSuspended = new F.FSuspended.FrmSuspended();
						}
						else
						{
							frmSuspended.Hide();
						}
						frmSuspended.Show();

						e.SuppressKeyPress = e.Handled = true;
					}

					// DTMF manager
					if(e.KeyCode == Keys.D && e.Shift && AppData.PrivateFeatures)
					{
						if(frmDtmf == null || frmDtmf.IsDisposed)
						{
							frmDtmf = new F.DTMF.FrmDtmfManager();
						}
						else
						{
							frmDtmf.Hide();
						}
						frmDtmf.Show();

						e.SuppressKeyPress = e.Handled = true;
					}

					// Ctrl+T opens the tools tab. Ctrl+Shift+T, with private features enabled,
					// shows the total-matched form modally on the Home tab and closes the main
					// form once that dialog returns.
					if(e.KeyCode == Keys.T)
					{
						if(e.Shift)
						{
							if(AppData.PrivateFeatures)
							{
								frmTotalMatched = new F.ProjTotalMatched.FrmTotalMatched();
								tcMarkets.SelectedTab = tpMarketHome;
								frmTotalMatched.ShowDialog();

								Close();
							}
						}
						else
						{
							tcLeft.SelectedTab = tpLeftTools;
						}

						e.SuppressKeyPress = e.Handled = true;
					}

					// Copies the text of ClosedMarketsPLsToString to the clipboard. This shortcut
					// does not mark the key as handled.
					if(e.KeyCode == Keys.W && AppData.PrivateFeatures && UserSettings.PracticeMode)
					{
						Clipboard.SetText(F.PracticeMode.PracticeWalletManager.ClosedMarketsPLsToString);
					}
				}

				if(FrmMainPrikaz == FrmMainPrikazEnum.Login)
				{
					if(e.KeyCode == Keys.P)
					{
						PnlLogin.ChkPracticeMode = !PnlLogin.ChkPracticeMode;
						e.SuppressKeyPress = e.Handled = true;
					}

					// On the login screen, Ctrl+B or Ctrl+S switches the login option: browser is
					// checked if built-in was checked, and built-in otherwise.
					if(e.KeyCode == Keys.B || e.KeyCode == Keys.S)
					{
						if(PnlLogin.ChkLogInBuiltInChecked)
						{
							PnlLogin.ChkLogInBrowserChecked = true;
						}
						else
						{
							PnlLogin.ChkLogInBuiltInChecked = true;
						}

						e.SuppressKeyPress = e.Handled = true;
					}
				}
			}
		}
	} // public partial class FrmMain : Form
} // namespace NortaTor.Forms
