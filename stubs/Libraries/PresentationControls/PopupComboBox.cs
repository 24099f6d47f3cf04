// Stand-in: a small replacement of the outside check-box combo library (PresentationControls),
// written from its callers (FrmMain, LookupTables). A combo box whose list is a popup holding a
// control of its own (DropDownControl) instead of the native list.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    public class PopupComboBox : ComboBox
    {
        private ToolStripDropDown popup;
        private ToolStripControlHost host;

        public PopupComboBox()
        {
            // The native list is closed as soon as it opens; the popup is shown instead.
            IntegralHeight = false;
            DropDownHeight = 1;
        }

        /// <summary>
        /// Raised when the user opens the list (after the popup is shown).
        /// </summary>
        public event EventHandler DroppedDownEvent;

        /// <summary>
        /// Control shown in the popup.
        /// </summary>
        protected Control DropDownControl { get; set; }

        /// <summary>
        /// Called before the popup is shown, to fill and size DropDownControl.
        /// </summary>
        protected virtual void OnPopupOpening()
        {
        }

        public void ShowDropDown()
        {
            if (DropDownControl == null)
                return;
            OnPopupOpening();
            if (popup == null)
            {
                host = new ToolStripControlHost(DropDownControl)
                {
                    AutoSize = false,
                    Margin = Padding.Empty,
                    Padding = Padding.Empty
                };
                popup = new ToolStripDropDown { Padding = Padding.Empty };
                popup.Items.Add(host);
            }
            host.Size = DropDownControl.Size;
            popup.Show(this, new Point(0, Height));
        }

        public void HideDropDown()
        {
            popup?.Close();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new Action(() =>
            {
                DroppedDown = false;
                ShowDropDown();
                DroppedDownEvent?.Invoke(this, EventArgs.Empty);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popup != null)
                popup.Dispose();
            base.Dispose(disposing);
        }
    }
}
