// Stand-in: a small replacement of the outside check-box combo library (PresentationControls),
// written from its callers. The check box of one entry of a CheckBoxComboBox's Items.
using System;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBoxItem : CheckBox
    {
        private readonly CheckBoxComboBox owner;

        public CheckBoxComboBoxItem(CheckBoxComboBox owner, object comboBoxItem)
        {
            this.owner = owner;
            ComboBoxItem = comboBoxItem;
            Text = comboBoxItem?.ToString();
        }

        /// <summary>
        /// The entry of the combo box's Items this check box stands for.
        /// </summary>
        public object ComboBoxItem { get; private set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            owner.OnItemCheckedChanged(this, e);
        }
    }
}
