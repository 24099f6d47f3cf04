using NortaTor.Classes;
using System;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Scrollable holder of bet cards in a ladder. The cards go into InnerPanel, which is kept as
    /// tall as its cards and as wide as the holder, so the holder's own scroll bar moves
    /// them.
    /// </summary>
    public class UcPanelScroll : Panel
    {
        public UcPanelScroll()
        {
            InnerPanel = new Panel { Location = new System.Drawing.Point(0, 0), Margin = new Padding(0), Height = 0 };
            InnerPanel.ControlAdded += InnerPanel_ControlChanged;
            InnerPanel.ControlRemoved += InnerPanel_ControlChanged;
            Controls.Add(InnerPanel);
        }

        /// <summary>
        /// Receives the cards; they dock to its top.
        /// </summary>
        public Panel InnerPanel { get; }

        public void AdjustControl(bool smallCtrls)
        {
            FitInnerPanel();
        }

        public void ControlsClear()
        {
            Utils.ClearControls(InnerPanel);
            FitInnerPanel();
        }

        public Control ControlAt(int i)
        {
            return InnerPanel.Controls[i];
        }

        private void InnerPanel_ControlChanged(object sender, ControlEventArgs e)
        {
            // A card's own resize changes the height the cards need.
            if (e.Control.Parent == InnerPanel)
                e.Control.SizeChanged += Card_Changed;
            else
                e.Control.SizeChanged -= Card_Changed;
            FitInnerPanel();
        }

        private void Card_Changed(object sender, EventArgs e)
        {
            FitInnerPanel();
        }

        private void FitInnerPanel()
        {
            int h = 0;
            foreach (Control c in InnerPanel.Controls)
                h += c.Height;
            // At least one pixel: Mono unmaps a window whose height is zero, and a card added
            // to the emptied panel was then never shown.
            h = Math.Max(h, 1);
            if (InnerPanel.Height != h)
                InnerPanel.Height = h;
            InnerPanel.Width = ClientSize.Width;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // ClientSize leaves out the scroll bar, so the cards never slide under it.
            if (InnerPanel != null && InnerPanel.Width != ClientSize.Width)
                InnerPanel.Width = ClientSize.Width;
            base.OnLayout(levent);
        }
    }
}
