// Stand-in: a small replacement of the outside check-box combo library (PresentationControls),
// written from its callers. The items of a CheckBoxComboBox, also found by their text.
using System.Collections.Generic;

namespace PresentationControls
{
    public class CheckBoxComboBoxItemList : List<CheckBoxComboBoxItem>
    {
        /// <summary>
        /// The item with the given text, or null.
        /// </summary>
        public CheckBoxComboBoxItem this[string text]
        {
            get { return Find(it => it.Text == text); }
        }
    }
}
