/*
 * Base user control for the five betting tool panels on a left tab page, with static members that
 * act on all of them. PostaviKontrole must run first: it stores the tab page and adds one of each
 * tool, and the static lookups and loops read that page's controls. KontroleVidljive takes the
 * current market catalogue, sets visibility, refills each runner list, loads per-market settings,
 * settles each enabled state and then saves every tool. An enabled change recolors the header and,
 * when the any-tool-enabled state flips, raises an event and repaints tcLeft.
 */
using NortaTor.Classes;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Controls.BettingTools
{
	public class UcTool : UserControl
	{
		protected readonly Color HeaderColor = Color.FromArgb(154, 217, 234);

		protected readonly Color HeaderActiveColor = BetColor.ProfitLight;

		protected ComboBox CmbRunners { get; set; }
		
		public DateTime LastTimeEnabledChanged { get; protected set; } = DateTime.MinValue;

		private static void RepaintTcLeft()
		{
			FrmMain.Instance.tcLeft.Invalidate();
		}
		
		/// <summary>
		/// Shared by all tools and starting false, so the first tool to be enabled counts as a
		/// change.
		/// </summary>
		private static bool anyEnabledOld = false;

		public event EventHandler AnyToolEnabledChanged;

		protected void ToolEnabledChangedCall()
		{
			PnlTop.BackColor = ToolEnabled
							   ? HeaderActiveColor
							   : HeaderColor;
			
			// Reacts only when the combined state flips; enabling a second tool while one is
			// already on raises nothing.
			if (anyEnabledOld != AnyEnabled)
			{
				AnyToolEnabledChanged?.Invoke(this, EventArgs.Empty);
				RepaintTcLeft();
				anyEnabledOld = AnyEnabled;
			}
		}

		public bool ToolEnabled
		{
			get
			{
				return ChkToolEnabled.Checked; 
			}

			set
			{
				if (ChkToolEnabled.Checked != value)
				{
					ChkToolEnabled.Checked = value;
				}

				// Runs even when the value equals the current state, so the header color is
				// refreshed on every set.
				ToolEnabledChangedCall();
			}
		}

		protected CheckBox ChkToolEnabled { get; set; }
		protected Panel PnlTop { get; set; }

		public ToolType Type { get; protected set; }

		public string HeaderText { get; protected set; }

		private static TabPage tpLeftTools = null;

		public static void PostaviKontrole(TabPage tpLeftTools)
		{
			UcTool.tpLeftTools = tpLeftTools;
			DockStyle dt = DockStyle.Top;
			tpLeftTools.Controls.AddRange(new UcTool[]
				{ new UcToolTickOffset() { Dock = dt },
				  new UcToolFillOrKill() { Dock = dt },
				  new UcToolDripFeed() { Dock = dt },
				  new UcToolChase() { Dock = dt },
				  new UcToolStopLoss() { Dock = dt } });
		}

		private static bool kontroleVidljive = true;

		public static bool AnyEnabled
		{
			get
			{
				// Needs PostaviKontrole to have run, because UcTools reads tpLeftTools without a
				// null check.
				return UcTools.Any(it => it.ToolEnabled); ;
			}
		}

		/// <summary>
		/// These lookups return null until PostaviKontrole has stored the tab page.
		/// </summary>
		public static UcToolStopLoss UcToolStopLoss
		{
			get { return tpLeftTools?.Controls.OfType<UcToolStopLoss>().FirstOrDefault(); }
		}

		public static UcToolChase UcToolChase
		{
			get { return tpLeftTools?.Controls.OfType<UcToolChase>().FirstOrDefault(); }
		}

		public static UcToolFillOrKill UcToolFillOrKill
		{
			get { return tpLeftTools?.Controls.OfType<UcToolFillOrKill>().FirstOrDefault(); }
		}

		public static UcToolDripFeed UcToolDripFeed
		{
			get { return tpLeftTools?.Controls.OfType<UcToolDripFeed>().FirstOrDefault(); }
		}

		public static UcToolTickOffset UcToolTickOffset
		{
			get { return tpLeftTools?.Controls.OfType<UcToolTickOffset>().FirstOrDefault(); }
		}

		public static bool UcToolTickOffsetVisible
		{
			get
			{
				return
					UserSettings.MatchedDisplay != MatchedDisplay.AllBets &&
					FrmMain.Instance.MainMCat != null;
			}
		}
		public static MarketCatalogue MarketCat { get; private set; }
		public static void KontroleVidljive(MarketCatalogue marketCat)
		{
			kontroleVidljive = marketCat != null;
			MarketCat = marketCat;

			ExtraMarketInfoItem emi = marketCat == null
				? null
				: ExtraMarketInfo.VratiInfo(marketCat.MarketId);

			foreach (UcTool c in UcTools)
			{
				c.Visible = kontroleVidljive;
				// For the tick offset tool this replaces the market-based visibility just set.
				if(c is UcToolTickOffset)
				{
					c.Visible = UcToolTickOffsetVisible;
				}
				
				if (marketCat != null)
				{
					// Lets subclasses see that settings are being loaded for the span of the next
					// calls.
					c.UcitavanjePodesavanjaUToku = true;
					c.UcitajRunnere();
					c.UcitajPodesavanja(emi);
					
					// With no stored stop-loss data for this market, each tool takes the user's
					// initial enabled default for its type.
					if (emi.DataUcStopLoss == null)
					{
						bool enabledInit = UserSettings.ToolInitActive[c.Type];
						// If the tool is already on and the default is on, it is first switched
						// off, so the check box goes through an off-then-on transition instead of
						// staying unchanged.
						if (c.ToolEnabled && enabledInit)
						{
							c.ToolEnabled = false;
						}
						c.ToolEnabled = enabledInit;

					}

					c.UcitavanjePodesavanjaUToku = false;
				}
			}
			if (marketCat != null)
			{
				// Saves only after every tool has finished loading.
				SaveSettingsAllTools();
			}
			
			RepaintTcLeft();
		}

		protected bool UcitavanjePodesavanjaUToku { get; private set; }

		protected virtual void UcitajPodesavanja(ExtraMarketInfoItem emi)
		{

		}

		protected void UcitajRunnere()
		{
			if (MarketCat == null)
			{
				return;
			}

			CmbRunners.Items.Clear();

			// Index 0 is always a text placeholder rather than a runner; drip feed asks for a
			// choice, the others mean every runner.
			string txt = this is UcToolDripFeed
							? "Choose runner"
							: "All runners";
			CmbRunners.Items.Add(txt);
			foreach (RunnerDescription runner in MarketCat.Runners)
			{
				CmbRunners.Items.Add(runner);
			}
			CmbRunners.SelectedIndex = 0;
		}

		public RunnerDescription SelectedRunner
		{
			// Null while the placeholder at index 0 is selected, since that item is a string.
			get { return CmbRunners?.SelectedItem as RunnerDescription; }
		}

		public void SetSelectedRunner(RunnerId runId)
		{
			if (runId == null)
			{
				CmbRunners.SelectedIndex = 0;
				return;
			}

			// Starts at 1 to skip the placeholder; if no runner matches, the selection stays
			// unchanged.
			for (int i =1; i < CmbRunners.Items.Count; i++)
			{
				if ((CmbRunners.Items[i] as RunnerDescription).RunId.Equals(runId))
				{
					CmbRunners.SelectedIndex = i;
					return;
				}
			}
		}

		public bool IsSelectedRunner(RunnerId runId)
		{
			// The placeholder matches any runner: with "All runners" selected, every runId gives
			// true.
			if (CmbRunners.SelectedIndex == 0)
			{
				return true;
			}

			return SelectedRunner.RunId.Equals(runId);
		}

		public virtual DataUc DataUc
		{
			get { return null; }
		}

		protected void SelektujNumSadrzaj(Object sender)
		{
			(sender as NumericUpDown).Select(0, 10);
		}

		protected void PodesiFont()
		{
			Font = new Font("Arial", 8);
		}

		public static void NoviPodaci(string marketId, List<CurrentOrderSummary> marketOrders)
		{
			// Passes the same market's orders to each tool's logic class in this fixed order.
			StopLoss.NoviPodaci(marketId, marketOrders);
			Chase.NoviPodaci(marketId, marketOrders);
			FillOrKill.NoviPodaci(marketId, marketOrders);
			DripFeed.NoviPodaci(marketId, marketOrders);
			TickOffset.NoviPodaci(marketId, marketOrders);
		}

		protected virtual void SaveDefaultSettings()
		{

		}

		public static void SaveDefaultSettingsAllTools()
		{
			foreach (UcTool c in UcTools)
			{
				c.SaveDefaultSettings();
			}
		}

		private static IEnumerable<UcTool> UcTools
		{
			get { return tpLeftTools.Controls.OfType<UcTool>(); }
		}

		private static void SaveSettingsAllTools()
		{
			foreach (UcTool c in UcTools)
			{
				c.SaveSettings();
			}
		}

		protected virtual void SaveSettings()
		{
			
		}
	}
}
