/*
 * Keeps one shared registry of the floating ladder-runner windows that are open, so other code can
 * reach them by market, by runner or all at once. Callers register and unregister each form with
 * Add and Remove, and the query members filter that one list. The bulk methods fan out to every
 * matching form: stake refreshes, unmatched bets, new market data and layout changes. Forms are
 * closed when their runner is no longer checked, and horizontal forms are rebuilt by closing them
 * and opening replacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NortaTor.Classes.TO;
using NortaTor.F.RunSel;
using BV;
using NortaTor.Forms;
using NortaTor.Controls;

namespace NortaTor.Classes
{
	static class LadderRunnerFloatForms
	{
		/// <summary>
		/// Single list shared by all callers; Add and Remove check Contains first, so a form is
		/// never listed twice and removing an unlisted form does nothing.
		/// </summary>
		public static List<FrmLadderRunnerFloating> Forms { get; } = new List<FrmLadderRunnerFloating>();

		public static void Add(FrmLadderRunnerFloating frm)
		{
			if (!Forms.Contains(frm))
				Forms.Add(frm);
		}

		public static void Remove(FrmLadderRunnerFloating frm)
		{
			if (Forms.Contains(frm))
				Forms.Remove(frm);
		}

		public static int Count => Forms.Count;

		public static int CountForMarket(string marketId)
        {
			return Forms.Where(it => it.MarketId == marketId).Count();
        }

		/// <summary>
		/// Returns the first form for that market and runner in list order, or null; RunId is
		/// compared with Equals, so it matches by value rather than by reference.
		/// </summary>
		public static FrmLadderRunnerFloating Find(string marketId, RunnerId runId)
		{
			return Forms.Find(it => (it.MarketId == marketId && it.RunId.Equals(runId)));
		}

		/// <summary>
		/// Also matches orientation, so a vertical form and a horizontal form for the same runner
		/// can both be listed and found separately.
		/// </summary>
		public static FrmLadderRunnerFloating Find(string marketId, RunnerId runId, bool isVertical)
		{
			return Forms.Find(it => (it.MarketId == marketId && it.RunId.Equals(runId) && it.IsVertical == isVertical));
		}

		public static void RefreshAllStakes(string[] stakes, StakeLiability stakeLiab)
		{
			foreach (var frm in Forms)
				frm.LadderCtrl.RefreshAllStakes(stakes, stakeLiab);
		}

		public static IEnumerable<FrmLadderRunnerFloating> FormsForMarket(string mid)
		{
			return Forms.Where(it => it.MarketId == mid);
		}

		public static List<string> AllMarketIDs => Forms.Select(it => it.MarketId).Distinct().ToList();

		public static IEnumerable<UcLadderCtrl> LadderCtrls => Forms.Select(it => it.LadderCtrl);

		public static IEnumerable<UcLadderCtrl> LadderCtrlsForMarket(string mid)
		{
			return FormsForMarket(mid).Select(it => it.LadderCtrl);
		}

		/// <summary>
		/// Each form gets only the summary bets for its own market and runner, but every form gets
		/// the whole uBets list unfiltered.
		/// </summary>
		public static void DisplayUnmatchedBets(List<UnmatchedBet> uBetsSum, List<UnmatchedBet> uBets)
		{
			foreach (var frm in Forms)
			{
				var ubetsSumForLadder = new List<UnmatchedBet>();
				foreach (var item in uBetsSum.Where(ub => ub.MarketId == frm.MarketId && ub.RunId.Equals(frm.RunId)))
					ubetsSumForLadder.Add(item);

				frm.LadderCtrl.SetUnmatchedBets(ubetsSumForLadder, uBets);
			}
		}

		/// <summary>
		/// Works on a copied list, so closing forms never changes the sequence being looped over;
		/// an empty lrChecked closes every form of that market.
		/// </summary>
		public static void CloseFormsIfNeeded(List<CheckedRunnerId> lrChecked, string marketId)
		{
			var relevantForms = Forms.Where(it => it.MarketId == marketId).ToList();

			for (int i = relevantForms.Count - 1; i >= 0; i--)
			{
				var frm = relevantForms[i];
				if (lrChecked.Find(it => it.Equals(frm.RunId)) == null)
				{
					// this LrForm isn't checked so close it
					frm.Close();
				}
			}
		}

		/// <summary>
		/// Copies the matching forms first; a form whose runner is missing from mb.Runners gets no
		/// update on this call.
		/// </summary>
		public static void NoviPodaci(MarketBook mb)
		{
			var forms = Forms.Where(it => it.MarketId == mb.MarketId).ToList();
			foreach (var frm in forms)
			{
				if (frm.MarketId != mb.MarketId) continue;

				var runner = mb.Runners.Find(it => it.RunId.Equals(frm.RunId));
				if (runner != null)
					frm.NoviPodaci(runner, mb);
			}
		}

		public static void AdjustForms()
		{
			foreach (var frm in Forms)
                frm.AdjustForm();
        }

		/// <summary>
		/// Copies the horizontal forms before closing them, so each replacement can still read the
		/// market, runner and stake liability from the closed form.
		/// </summary>
		public static void ReopenHorizForms()
        {
			var horizForms = Forms.Where(it => !it.IsVertical).ToList();
			horizForms.ForEach(it => it.Close());
			foreach(var frm in horizForms)
            {
				var f = new FrmLadderRunnerFloating(frm.MarketId, frm.RunId, frm.StakeLiab, false);
				f.Show();
            }
			horizForms.Clear();
        }
    }
}
