using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.F.RunSel
{
    /// <summary>
    /// A runner id ticked in the Selections tab, with the time it was ticked; the times give the
    /// order of the ladders.
    /// </summary>
    public class CheckedRunnerId : RunnerId
    {
        public CheckedRunnerId(long selectionId, double? handicap) : base(selectionId, handicap) { }

        public DateTime? CheckedTime { get; set; }

        public override RunnerId Copy()
        {
            return new CheckedRunnerId(SelectionId, Handicap) { CheckedTime = CheckedTime };
        }

        /// <summary>
        /// The checked runners of the panel in the order they were checked.
        /// </summary>
        public static IEnumerable<CheckedRunnerId> SortCheckeds(Panel pnlRunnerSelections)
        {
            return pnlRunnerSelections.Controls.OfType<UcRunnerVisible>()
                .Where(it => it.VisibleChecked)
                .Select(it => it.RunChkId)
                .OrderBy(it => it.CheckedTime)
                .ToList();
        }
    }
}
