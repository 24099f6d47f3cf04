// Stand-in: a small replacement of the outside check-box combo library (PresentationControls),
// written from its callers (FrmMain, LookupTables). One check box per entry of Items; the text
// shows the checked entries, or WatermarkText while none is checked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBox : PopupComboBox
    {
        private const int MaxPopupHeight = 300;
        private readonly CheckBoxComboBoxItemList checkBoxItems = new CheckBoxComboBoxItemList();
        private readonly FlowLayoutPanel panel;

        public CheckBoxComboBox()
        {
            CheckBoxProperties = new CheckBoxProperties();
            panel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                BackColor = SystemColors.Window
            };
            DropDownControl = panel;
        }

        /// <summary>
        /// Raised when any item is checked or unchecked (sender: the item).
        /// </summary>
        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxProperties CheckBoxProperties { get; set; }

        public string DisplayMemberSingleItem { get; set; }

        /// <summary>
        /// Shown while nothing is checked.
        /// </summary>
        public string WatermarkText { get; set; }

        /// <summary>
        /// One item per entry of Items, in the same order (brought in step with Items on each read).
        /// </summary>
        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                SyncItems();
                return checkBoxItems;
            }
        }

        /// <summary>
        /// Unchecks every item.
        /// </summary>
        public void ClearSelection()
        {
            foreach (var item in CheckBoxItems.ToList())
                item.Checked = false;
            DisplayText();
        }

        /// <summary>
        /// Shows the checked items' texts, or WatermarkText when none is checked.
        /// </summary>
        public void DisplayText()
        {
            var text = string.Join(", ", CheckBoxItems.Where(it => it.Checked).Select(it => it.Text));
            Text = text.Length > 0 ? text : (WatermarkText ?? "");
        }

        internal void OnItemCheckedChanged(CheckBoxComboBoxItem item, EventArgs e)
        {
            DisplayText();
            CheckBoxCheckedChanged?.Invoke(item, e);
        }

        protected override void OnPopupOpening()
        {
            var items = CheckBoxItems;
            panel.SuspendLayout();
            panel.Controls.Clear();
            int width = Width, height = 0;
            foreach (var item in items)
            {
                item.AutoSize = true;
                item.ForeColor = CheckBoxProperties.ForeColor;
                panel.Controls.Add(item);
                var size = item.GetPreferredSize(Size.Empty);
                width = Math.Max(width, size.Width + item.Margin.Horizontal + SystemInformation.VerticalScrollBarWidth);
                height += size.Height + item.Margin.Vertical;
            }
            panel.ResumeLayout();
            panel.Size = new Size(width, Math.Max(Math.Min(height, MaxPopupHeight), ItemHeight));
        }

        private void SyncItems()
        {
            if (checkBoxItems.Count == Items.Count)
            {
                int i = 0;
                while (i < Items.Count && Equals(checkBoxItems[i].ComboBoxItem, Items[i]))
                    i++;
                if (i == Items.Count)
                    return;
            }
            var old = new List<CheckBoxComboBoxItem>(checkBoxItems);
            var fresh = new List<CheckBoxComboBoxItem>();
            foreach (var obj in Items)
            {
                var item = old.Find(it => Equals(it.ComboBoxItem, obj));
                if (item != null)
                    old.Remove(item);
                else
                    item = new CheckBoxComboBoxItem(this, obj);
                fresh.Add(item);
            }
            foreach (var item in old)
                item.Dispose();
            checkBoxItems.Clear();
            checkBoxItems.AddRange(fresh);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var item in checkBoxItems)
                    item.Dispose();
                panel.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
