/*
 * Drives the market-navigation panel of the main form: it turns the filter controls (text,
 * country, event-type and market-type combos, sort, starts-in value and unit, and three in-play
 * checkboxes) into a catalogue query, runs it off the UI thread, and fills tvMNavSearch with an
 * event list and a market list. The field prikazMNavME switches the panel between a filter view
 * and a results view; MNavMEPrikazPromena flips it and relabels the shared buttons, so each button
 * handler checks the current view first. The market-type combo holds only the LoadingText
 * placeholder until it is opened, which triggers a lazy load. Saved filters round-trip through
 * MarketSearch objects. The file also owner-draws the left tab strip and creates, shows on a
 * separate thread, and closes FrmLoading overlays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.MarketNavigation;
using NortaTor.Classes.TO;
using NortaTor.Controls.BettingTools;
using NortaTor.F.Data;
using NortaTor.Properties;

namespace NortaTor.Forms
{
	public partial class FrmMain : Form
	{
		/// <summary>
		/// Placeholder kept as the only item of chcmbMarketTypes while its list is unloaded;
		/// ChcmbMarketTypes_DroppedDownEvent compares the single item against this text to decide
		/// whether to load.
		/// </summary>
		public string LoadingText
		{
			get
			{
				return "Loading...";
			}
		}

		private void TcLeft_DrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Rectangle tabRect = tcLeft.GetTabRect(e.Index);
				tabRect.Inflate(-2, -2);
				RectangleF clipBounds = e.Graphics.ClipBounds;
				// Paints the strip to the right of the last tab in the dark background colour; its
				// width is the clip width minus the last tab's width.
				Rectangle tabRect2 = tcLeft.GetTabRect(tcLeft.TabCount - 1);
				e.Graphics.FillRectangle(new SolidBrush(Utils.BackgroundColorDark), (float)(tabRect2.X + tabRect2.Width), (float)(tabRect2.Y + 1), (float)(clipBounds.Width - tabRect2.Width), (float)(tcLeft.ItemSize.Height - 3));
				// The selected tab is filled white and every other tab Gainsboro.
				Brush brush = (e.Index == tcLeft.SelectedIndex) ? Brushes.White : Brushes.Gainsboro;
				Rectangle rect = tabRect;
				// Grows the inflated tab rectangle by 4 horizontally and 6 vertically, then shifts
				// it up and left by 2, so the fill covers more than the text area.
				rect.Inflate(4, 6);
				rect.Offset(-2, -2);
				e.Graphics.FillRectangle(brush, rect);
				TabPage tabPage = tcLeft.TabPages[e.Index];
				// The tools tab is drawn bold only while some tool is enabled and the markets tab
				// control is not on its home page.
				Font font = (tabPage == tpLeftTools && UcTool.AnyEnabled && tcMarkets.SelectedTab != tpMarketHome) ? new Font(Font, FontStyle.Bold) : Font;
				StringFormat format = new StringFormat(StringFormat.GenericDefault);
				e.Graphics.DrawString(tabPage.Text, font, Brushes.Black, tabRect, format);
			}
			catch (Exception ex)
			{
				// A drawing failure is logged instead of escaping the paint handler.
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Returns an overlay form sized and placed over ctrl, or null when no overlay should be
		/// shown. It returns null if ctrl already has child controls (tpMarketHome excepted), if
		/// noLoadingForm is set, or if the computed position falls near the screen's top or left
		/// edge; Launch and Close both accept null.
		/// </summary>
		public FrmLoading ShowLoadingForm(Control ctrl, Control parentCtrl = null, bool glavniDeo = true, Point? dLoc = null)
		{
			if (ctrl.Controls.Count > 0 && ctrl.Name != "tpMarketHome")
			{
				return null;
			}
			if (noLoadingForm)
			{
				return null;
			}
			Point point = default(Point);
			Point point3;
			Size size;
			if (parentCtrl != null)
			{
				// With a parent control, the origin is moved by the parent's padding plus ctrl's
				// margin, 1 px further left, and dLoc is added after conversion to screen
				// coordinates.
				point.Offset(parentCtrl.Padding.Left + ctrl.Margin.Left - 1, parentCtrl.Padding.Top + ctrl.Margin.Top);
				point3 = parentCtrl.PointToScreen(point);
				if (dLoc.HasValue)
				{
					point3.Offset(dLoc.Value);
				}
				Control parent = parentCtrl.Parent;
				// Size comes from the client area of parentCtrl's own parent minus ctrl's margins,
				// plus 2 px in width; e.g. client width 300 with margins 3 and 3 gives width 296.
				size = new Size(parent.ClientSize.Width - ctrl.Margin.Left - ctrl.Margin.Right + 2, parent.ClientSize.Height - ctrl.Margin.Top - ctrl.Margin.Bottom);
			}
			else
			{
				point3 = ctrl.PointToScreen(point);
				size = ctrl.ClientSize;
			}
			// A Y below 100 always suppresses the overlay; an X below 100 does so only when the
			// width exceeds 600, e.g. width 800 at X 50 returns null.
			if ((size.Width > 600 && point3.X < 100) || point3.Y < 100)
			{
				return null;
			}
			return new FrmLoading
			{
				Text = "Loading data. Please wait...",
				TopMost = true,
				StartPosition = FormStartPosition.Manual,
				Location = point3,
				Size = size,
				BackColor = Color.White
			};
		}

		/// <summary>
		/// Shows the overlay modally on a new highest-priority thread, which runs its own message
		/// loop apart from the UI thread; the thread is stored in t, replacing any earlier one.
		/// </summary>
		public void Launch(FrmLoading frm)
		{
			if (frm == null)
			{
				return;
			}
			t = new Thread((ThreadStart)delegate
			{
				try
				{
					// Skips showing when the form was already closed or disposed by the time the
					// thread runs.
					if (!frm.IsDisposed && !frm.Disposing)
					{
						frm.ShowDialog();
					}
				}
				catch (Exception ex2)
				{
					Console.WriteLine("Horor: " + ex2.Message);
				}
			});
			t.Priority = ThreadPriority.Highest;
			t.Start();
		}

		/// <summary>
		/// Closes the overlay if it is still alive; otherwise logs the form's hash code, the
		/// current time and the state of thread t.
		/// </summary>
		public void Close(FrmLoading frm)
		{
			string text = (frm != null) ? (frm.GetHashCode() + " ") : "null form ";
			if (frm != null)
			{
				if (!frm.IsDisposed && !frm.Disposing)
				{
					frm.Close();
				}
				else
				{
					Logger.AddToLog("Close NOK  " + text + Utils.CurrentTimeMS + " t: " + t.ThreadState, LoggerMsgType.AppMsg);
				}
			}
		}

		/// <summary>
		/// One-shot idle handler: it unsubscribes itself first, so it runs once per subscription,
		/// then aborts every thread in frmLoadingThreads, walking from the last index down, and
		/// clears both FrmLoading flags.
		/// </summary>
		private void AppIdle(object sender, EventArgs e)
		{
			Application.Idle -= AppIdle;
			for (int num = frmLoadingThreads.Count - 1; num >= 0; num += -1)
			{
				frmLoadingThreads[num].Abort();
			}
			FrmLoading.LevaFormaPrikazana = false;
			FrmLoading.GlavnaFormaPrikazana = false;
		}

		private void TestItemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<string> list = new List<string>
			{
				"MATCH_ODDS",
				"OVER UNDER"
			};
			// Checks exactly the items whose text is MATCH_ODDS or OVER UNDER and unchecks all
			// others.
			foreach (PresentationControls.CheckBoxComboBoxItem checkBoxComboBoxItem in chcmbMarketTypes.CheckBoxItems)
			{
				checkBoxComboBoxItem.Checked = list.Contains(checkBoxComboBoxItem.Text);
			}
		}

		/// <summary>
		/// Loads market types lazily on the first drop-down after a reset, because only then is the
		/// placeholder the sole item.
		/// </summary>
		private async void ChcmbMarketTypes_DroppedDownEvent(object sender, EventArgs e)
		{
			if (chcmbMarketTypes.Items.Count == 1 && chcmbMarketTypes.Items[0].ToString() == LoadingText)
			{
				await LookupTables.LoadMarketTypes(chcmbMarketTypes, chcmbEventTypes);
				// Reapplies the saved selection to the new items, then closes and reopens the
				// drop-down so the popup shows the loaded list.
				LookupTables.LoadMarketTypesSelection(chcmbMarketTypes);
				((PresentationControls.PopupComboBox)chcmbMarketTypes).HideDropDown();
				((PresentationControls.PopupComboBox)chcmbMarketTypes).ShowDropDown();
			}
		}

		/// <summary>
		/// Any check change in a combo wired here saves the market-type selection and resets the
		/// combo to the placeholder, so the next drop-down reloads types for the new event-type
		/// selection.
		/// </summary>
		private void ChcmbMNav_CheckBoxCheckedChanged(object sender, EventArgs e)
		{
			LookupTables.SaveMarketTypesSelection(chcmbMarketTypes);
			chcmbMarketTypes.Items.Clear();
			chcmbMarketTypes.Items.Add(LoadingText);
			chcmbMarketTypes.ClearSelection();
		}

		private void BtnMNavEM1_Click(object sender, EventArgs e)
		{
			// Button EM1 adds checked items to favourites in the results view and refreshes the
			// menu in the filter view, matching the captions set by MNavMEPrikazPromena.
			if (prikazMNavME == MNavPrikaz.Rezultati)
			{
				AddCheckedToFavourites();
			}
			else
			{
				BtnRefreshMenu_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Applies a saved search to the controls. Event types must be selected before the await,
		/// because LoadMarketTypes reads chcmbEventTypes; market types can only be selected after
		/// that load finishes. It ends in the filter view.
		/// </summary>
		private async void UcSavedFilterParams_MarketSearchLoad(MarketSearch ms)
		{
			try
			{
				txtMNavText.Text = ms.TextQuery;
				LookupTables.SelectItems(chcmbCountries, ms.Countries);
				LookupTables.SelectItems(chcmbEventTypes, ms.EventTypes);
				await LookupTables.LoadMarketTypes(chcmbMarketTypes, chcmbEventTypes);
				LookupTables.SelectItems(chcmbMarketTypes, ms.MarketTypes);
				cmbMNavMarketSort.SelectedIndex = ms.MarketSort;
				numMNavStartsIn.Value = ms.StartsIn;
				btnMNavStartsUnit.Text = ms.StartsUnit;
				chkMNavGoingInPlay.Checked = ms.GoingInPlay;
				chkMNavInPlay.Checked = ms.InPlay;
				if (prikazMNavME == MNavPrikaz.Rezultati)
				{
					MNavMEPrikazPromena();
				}
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		private void UcSaveFilterParameters_CreateNamedSearch(object sender, EventArgs e)
		{
			try
			{
				// The header is the text of tree node 1, the search node added by
				// BtnMNavSearch_Click, when results are shown; otherwise it is built from the
				// current controls.
				MarketSearch marketSearch = new MarketSearch
				{
					Name = ucSaveFilterParams.MarketSearchName,
					FilterDataHeader = (tvMNavSearch.Nodes.Count >= 2) ? tvMNavSearch.Nodes[1].Text : GetFilterDataHeader(),
					TextQuery = txtMNavText.Text,
					Countries = LookupTables.SelectedCountriesHeader(chcmbCountries, true),
					EventTypes = LookupTables.SelectedEventTypesHeader(chcmbEventTypes),
					MarketTypes = LookupTables.SelectedMarketTypesHeader(chcmbMarketTypes),
					MarketSort = cmbMNavMarketSort.SelectedIndex,
					StartsIn = (int)numMNavStartsIn.Value,
					StartsUnit = btnMNavStartsUnit.Text,
					GoingInPlay = chkMNavGoingInPlay.Checked,
					InPlay = chkMNavInPlay.Checked
				};
				MarketSearch.AddOrReplace(UserSettings.MarketSearches, marketSearch, false);
				ucSaveFilterParams.HidePanel();
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		private void BtnMNavEM2_Click(object sender, EventArgs e)
		{
			// Uses the same header rule as UcSaveFilterParameters_CreateNamedSearch to prefill the
			// save panel.
			string headerForEdit = (tvMNavSearch.Nodes.Count >= 2) ? tvMNavSearch.Nodes[1].Text : GetFilterDataHeader();
			ucSaveFilterParams.ShowPanel(headerForEdit);
		}

		private void BtnMNavEM3_Click(object sender, EventArgs e)
		{
			// EM3 goes back to the filter from results; in the filter view it toggles the
			// saved-filters panel.
			if (prikazMNavME == MNavPrikaz.Rezultati)
			{
				MNavMEPrikazPromena();
			}
			else
			{
				ucSavedFilterParams.ToggleVisibility(UserSettings.MarketSearches);
			}
		}

		/// <summary>
		/// Flips prikazMNavME between the two values. Results shows the tree and relabels EM1 and
		/// EM3; Filter hides the tree, relabels them back, re-enables EM1 and puts focus in the
		/// text box with the text selected.
		/// </summary>
		private void MNavMEPrikazPromena()
		{
			prikazMNavME = ((prikazMNavME == MNavPrikaz.Filter) ? MNavPrikaz.Rezultati : MNavPrikaz.Filter);
			if (prikazMNavME == MNavPrikaz.Rezultati)
			{
				ucSavedFilterParams.HidePanel();
				tvMNavSearch.Visible = true;
				btnMNavEM1.Text = "Add to favourites";
				btnMNavEM2.Visible = true;
				btnMNavEM3.Text = "Back to filter";
				tvMNavSearch.Focus();
			}
			else
			{
				ucSaveFilterParams.HidePanel();
				tvMNavSearch.Visible = false;
				btnMNavEM1.Text = "Refresh menu";
				btnMNavEM1.Enabled = true;
				btnMNavEM2.Visible = false;
				btnMNavEM3.Text = "Saved filters";
				txtMNavText.SelectAll();
				txtMNavText.Focus();
			}
		}

		/// <summary>
		/// Resets every filter control to its default (24 h, no checks, no sort), empties the tree
		/// and returns to the filter view if needed.
		/// </summary>
		private void MNavSearchClear()
		{
			txtMNavText.Text = "";
			chcmbCountries.ClearSelection();
			chcmbEventTypes.ClearSelection();
			chcmbMarketTypes.ClearSelection();
			cmbMNavMarketSort.SelectedItem = null;
			chkMNavInPlay.Checked = false;
			chkMNavGoingInPlay.Checked = false;
			chkMNavNotGoingInPlay.Checked = false;
			numMNavStartsIn.Value = 24m;
			btnMNavStartsUnit.Text = "h";
			tvMNavSearch.Nodes.Clear();
			if (prikazMNavME == MNavPrikaz.Rezultati)
			{
				MNavMEPrikazPromena();
			}
		}

		private async void BtnMNavSearch_Click(object sender, EventArgs e)
		{
			try
			{
				// Flips the view unconditionally, since the search is started from the filter
				// view.
				MNavMEPrikazPromena();
				MarketSort? sort = null;
				if (cmbMNavMarketSort.SelectedItem != null)
				{
					sort = ((MarketSortResult)cmbMNavMarketSort.SelectedItem).Id;
				}
				HashSet<string> countries = LookupTables.SelectedCountries(chcmbCountries, false);
				HashSet<string> eventTypes = LookupTables.SelectedEventTypes(chcmbEventTypes);
				HashSet<string> marketTypes = LookupTables.SelectedMarketTypes(chcmbMarketTypes, true);
				bool? goingInPlay = null;
				bool? inPlay = null;
				// Besides the range, this sets the goingInPlay and inPlay flags from the three
				// checkboxes.
				TimeRange timeRange = CalculateTimeRange(out goingInPlay, out inPlay);
				// The query runs on a pool thread so the UI stays responsive; the combo selections
				// and the text are read beforehand on the UI thread.
				string searchText = txtMNavText.Text;
				IList<MarketCatalogue> markets = await Task.Run(() => BfDataSupplier.AsyncClient.ListMarketCatalogueMNav(searchText, countries, eventTypes, marketTypes, timeRange, goingInPlay, inPlay, sort));
				// A null result leaves the tree as it was.
				if (markets != null)
				{
					string filterDataHeader = GetFilterDataHeader();
					TreeNodeEvent treeNodeEvent = new TreeNodeEvent(null, filterDataHeader, "SEARCH");
					tvMNavSearch.Nodes.Clear();
					HashSet<Event> hashSet = new HashSet<Event>();
					List<TreeNodeEvent> list = new List<TreeNodeEvent>();
					foreach (MarketCatalogue mar in markets)
					{
						// Events named with a "Set 0" prefix are dropped entirely; markets named
						// "Game …" are left out of the market list, but their event still goes
						// into the event set.
						if (!mar.Event.Name.StartsWith("Set 0"))
						{
							hashSet.Add(mar.Event);
						}
						if (!mar.Event.Name.StartsWith("Set 0") && !mar.MarketName.StartsWith("Game "))
						{
							string text = Utils.EventStartTimeFormat(mar.MarketStartTime) + " " + mar.Event.Name + "/" + mar.MarketName;
							TreeNodeEvent treeNodeEvent2 = new TreeNodeEvent(mar.MarketId, text, "MARKET")
							{
								Event = mar.Event
							};
							list.Add(treeNodeEvent2);
						}
					}
					// Regrouping by start time runs only with no sort or a start-time sort, where
					// markets sharing a start time stay adjacent.
					if (!sort.HasValue || sort == MarketSort.FIRST_TO_START || sort == MarketSort.LAST_TO_START)
					{
						ReorderMarkets(list);
					}
					foreach (TreeNodeEvent item in list)
					{
						treeNodeEvent.Nodes.Add(item);
					}
					// The tree always gets two roots in this order, Filtered Events at index 0 and
					// the search header at index 1, which is why other handlers read Nodes[1].
					TreeNodeEvent value = new TreeNodeEvent("Filtered Events");
					value.Nodes.Clear();
					foreach (Event ev in hashSet)
					{
						value.Nodes.Add(new TreeNodeEvent(ev.Id, ev.Name, "EVENT"));
					}
					if (hashSet.Count == 0)
					{
						value.Nodes.Add("No result");
					}
					tvMNavSearch.Nodes.Add(value);
					if (treeNodeEvent.Nodes.Count == 0)
					{
						treeNodeEvent.Nodes.Add("No result");
					}
					tvMNavSearch.Nodes.Add(treeNodeEvent);
					// The event node is expanded only below 10 children; a lone "No result" node
					// counts as one.
					if (value.Nodes.Count < 10)
					{
						value.Expand();
					}
					treeNodeEvent.Expand();
					tvMNavSearch.SelectedNode = value;
				}
			}
			catch (Exception ex2)
			{
				Utils.ShowMbox(ex2.Message, "Market filtering error");
				Logger.AddToLog(ex2, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Splits the list into runs of consecutive nodes with the same EventStartTime and sorts
		/// each run with SortirajStartTimeGrupu. A node with no start time neither opens nor closes
		/// a run. E.g. times 10:00, 10:00, 11:00, 11:00, 11:00 give the runs [0,2) and [2,5).
		/// </summary>
		private void ReorderMarkets(List<TreeNodeEvent> markets)
		{
			if (markets != null)
			{
				if (markets.Count != 0)
				{
					try
					{
						int num = -1;
						int num2 = -1;
						DateTime? startTime = default(DateTime?);
						for (int i = 0; i < markets.Count; i++)
						{
							TreeNodeEvent treeNodeEvent = markets[i];
							DateTime? eventStartTime = treeNodeEvent.EventStartTime;
							if (eventStartTime.HasValue)
							{
								eventStartTime = treeNodeEvent.EventStartTime;
								DateTime? dateTime = startTime;
								// The nullable inequality reduces to "start time differs from the
								// current run's", because eventStartTime has a value here.
								if ((eventStartTime.HasValue != dateTime.HasValue || ((eventStartTime.HasValue && dateTime.HasValue) ? (eventStartTime.GetValueOrDefault() != dateTime.GetValueOrDefault()) : true)))
								{
									if (!startTime.HasValue)
									{
										num = i;
									}
									else
									{
										num2 = i;
										SortirajStartTimeGrupu(markets, num, num2);
										num = i;
									}
									startTime = treeNodeEvent.EventStartTime;
								}
							}
						}
						// Closes the final run at the end of the list.
						SortirajStartTimeGrupu(markets, num, markets.Count);
					}
					catch (Exception ex)
					{
						Logger.AddToLog(ex, LoggerMsgType.AppMsg);
					}
				}
			}
		}

		/// <summary>
		/// Sorts markets in [idxPoc, idxKraj) with MarketTNComparer, which is built from the event
		/// ids in order of first appearance; runs with a single event are left untouched.
		/// </summary>
		private static void SortirajStartTimeGrupu(List<TreeNodeEvent> markets, int idxPoc, int idxKraj)
		{
			List<string> list = new List<string>();
			for (int i = idxPoc; i < idxKraj; i++)
			{
				if (!list.Contains(markets[i].Event.Id))
				{
					list.Add(markets[i].Event.Id);
				}
			}
			if (list.Count > 1)
			{
				markets.Sort(idxPoc, idxKraj - idxPoc, new MarketTNComparer(list));
			}
		}

		private string GetFilterDataHeader()
		{
			List<string> list = new List<string>
			{
				LookupTables.SelectedEventTypesHeader(chcmbEventTypes),
				LookupTables.SelectedCountriesHeader(chcmbCountries, false),
				txtMNavText.Text,
				LookupTables.SelectedMarketTypesHeader(chcmbMarketTypes),
				string.Concat(numMNavStartsIn.Value, btnMNavStartsUnit.Text)
			};
			if (chkMNavGoingInPlay.CheckState == CheckState.Checked)
			{
				list.Add("going in play");
			}
			if (chkMNavInPlay.CheckState == CheckState.Checked)
			{
				list.Add("in play");
			}
			// Joins the non-empty parts with "/", e.g. event types "Soccer", empty countries, text
			// and market types, 24 h and In play checked give "Soccer/24h/in play".
			return string.Join("/", from it in list
			where !string.IsNullOrEmpty(it)
			select it);
		}

		private void CtxiMNavSearchAddToFavs_Click(object sender, EventArgs e)
		{
			AddCheckedToFavourites();
		}

		private void CtxiMNavBackToFilter_Click(object sender, EventArgs e)
		{
			MNavMEPrikazPromena();
		}

		private void CtrlMNav_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter in a filter control starts the search and is marked handled so the control
				// does not process the key.
				e.SuppressKeyPress = (e.Handled = true);
				btnMNavSearch.PerformClick();
			}
		}

		private void TvMNavEventsMarkets_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back)
			{
				// Backspace in the tree acts like EM3, returning from results to the filter.
				btnMNavEM3.PerformClick();
			}
		}

		private void TcMenu_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tcMenu.SelectedTab == tpMNavSearch)
			{
				txtMNavText.Focus();
			}
		}

		private void TvMNavSearch_MouseDown(object sender, MouseEventArgs e)
		{
			// Mouse back (XButton1) in the results tree flips the view; forward (XButton2) on the
			// all-markets page opens the search page, and the handlers below follow the same
			// pattern.
			if (e.Button == MouseButtons.XButton1)
			{
				MNavMEPrikazPromena();
			}
		}

		private void TpMNavAll_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.XButton2)
			{
				tcMenu.SelectedTab = tpMNavSearch;
			}
		}

		private void TpMNavSearch_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.XButton2)
			{
				MNavMEPrikazPromena();
			}
			if (e.Button == MouseButtons.XButton1)
			{
				tcMenu.SelectedTab = tpMNavAll;
			}
		}

		private void TvFavourites_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.XButton1)
			{
				tcLeft.SelectedTab = tpLeftMenu;
			}
		}

		private void BtnMNavStartsUnit_Click(object sender, EventArgs e)
		{
			// Switching h to d divides by 24 with decimal.Round's to-even rounding, and never goes
			// below 1: 36 h gives 2 d, 60 h gives 2 d, 12 h gives 0, so 1 d. Switching d to h
			// multiplies by 24.
			if (btnMNavStartsUnit.Text == "h")
			{
				decimal num = decimal.Round(numMNavStartsIn.Value / 24m);
				numMNavStartsIn.Value = ((num < decimal.One) ? decimal.One : num);
			}
			else
			{
				numMNavStartsIn.Value *= 24m;
			}
			btnMNavStartsUnit.Text = ((btnMNavStartsUnit.Text == "h") ? "d" : "h");
		}

		/// <summary>
		/// Maps the eight combinations of the three checkboxes to the two flags and a range. Each
		/// block matches one combination, so exactly one applies. From is now when In play is
		/// unchecked and one year back when it is checked; To is always now plus the value in the
		/// chosen unit. E.g. only Going in play checked gives goingInPlay true, inPlay false, range
		/// now to now+24h.
		/// </summary>
		private TimeRange CalculateTimeRange(out bool? goingInPlay, out bool? inPlay)
		{
			TimeRange timeRange = new TimeRange();
			goingInPlay = null;
			inPlay = null;
			// An empty box is reset to 24 before Value is read.
			if (numMNavStartsIn.Text == "")
			{
				numMNavStartsIn.Text = "24";
			}
			int days = (int)numMNavStartsIn.Value;
			string s = btnMNavStartsUnit.Text;
			DateTime now = CorrectTime.Now;
			// Any unit text other than "h" adds days.
			AddTime addTime = (s == "h") ? new AddTime(now.AddHours) : new AddTime(now.AddDays);
			if (chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				goingInPlay = null;
				inPlay = false;
				timeRange = new TimeRange
				{
					From = now,
					To = addTime(days)
				};
			}
			if (!chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				goingInPlay = true;
				inPlay = false;
				timeRange = new TimeRange
				{
					From = now,
					To = addTime(days)
				};
			}
			if (chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				goingInPlay = null;
				inPlay = true;
				timeRange = new TimeRange
				{
					From = now.AddYears(-1),
					To = addTime(days)
				};
			}
			if (!chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				goingInPlay = true;
				inPlay = true;
				timeRange = new TimeRange
				{
					From = now.AddYears(-1),
					To = addTime(days)
				};
			}
			if (chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				goingInPlay = null;
				inPlay = null;
				timeRange = new TimeRange
				{
					From = now.AddYears(-1),
					To = addTime(days)
				};
			}
			if (!chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				goingInPlay = true;
				inPlay = null;
				timeRange = new TimeRange
				{
					From = now.AddYears(-1),
					To = addTime(days)
				};
			}
			if (chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				goingInPlay = false;
				inPlay = false;
				timeRange = new TimeRange
				{
					From = now,
					To = addTime(days)
				};
			}
			if (!chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				goingInPlay = null;
				inPlay = null;
				timeRange = new TimeRange
				{
					From = now.AddYears(-1),
					To = addTime(days)
				};
			}
			return timeRange;
		}

		/// <summary>
		/// Keeps the caption in step with CalculateTimeRange: "Starts in" when the range starts
		/// now, "Started" with the ago label only when In play alone is checked, and the combined
		/// caption otherwise; a doubled ampersand shows as a single &amp; in a label with mnemonics
		/// on.
		/// </summary>
		private void ChkMNavInPlayGoingInPlay_CheckedChanged(object sender, EventArgs e)
		{
			if (chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Starts in";
				lblMNavAgo.Visible = false;
			}
			if (!chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Starts in";
				lblMNavAgo.Visible = false;
			}
			if (chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Started && Starts in";
				lblMNavAgo.Visible = false;
			}
			if (!chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Started";
				lblMNavAgo.Visible = true;
			}
			if (chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Started && Starts in";
				lblMNavAgo.Visible = false;
			}
			if (!chkMNavNotGoingInPlay.Checked && chkMNavGoingInPlay.Checked && chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Started && Starts in";
				lblMNavAgo.Visible = false;
			}
			if (chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Starts in";
				lblMNavAgo.Visible = false;
			}
			if (!chkMNavNotGoingInPlay.Checked && !chkMNavGoingInPlay.Checked && !chkMNavInPlay.Checked)
			{
				lblMNavStartsIn.Text = "Started && Starts in";
				lblMNavAgo.Visible = false;
			}
		}

		/// <summary>
		/// Sets the results caption for each matched/unmatched combination; with neither checked,
		/// the caption is cleared and search is disabled.
		/// </summary>
		private void ChkActiveBets_CheckedChanged(object sender, EventArgs e)
		{
			btnActiveBetsSearch.Enabled = true;
			if (chkActiveBetsUnmatched.Checked && chkActiveBetsMatched.Checked)
			{
				lblActiveBetsResultsCaption.Text = "All bets";
			}
			if (chkActiveBetsUnmatched.Checked && !chkActiveBetsMatched.Checked)
			{
				lblActiveBetsResultsCaption.Text = "Unmatched bets";
			}
			if (!chkActiveBetsUnmatched.Checked && chkActiveBetsMatched.Checked)
			{
				lblActiveBetsResultsCaption.Text = "Matched bets";
			}
			if (!chkActiveBetsUnmatched.Checked && !chkActiveBetsMatched.Checked)
			{
				lblActiveBetsResultsCaption.Text = "";
				btnActiveBetsSearch.Enabled = false;
			}
		}

		private void CtrlActiveBets_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in an active-bets control runs that search and is marked handled.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = (e.Handled = true);
				btnActiveBetsSearch.PerformClick();
			}
		}
	}
}
