using NortaTor.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms.FloatForms
{
    /// <summary>
    /// The "Unmatcheds" or "Matcheds" window of a floating grid. While DockedToParent it sits
    /// under the grid, XShift to the right, and follows the grid's moves; dragging it away frees
    /// it, and dropping it back under the grid (or its dock button) docks it again.
    /// </summary>
    public class FrmGridChildFloat : BaseFrmFloating
    {
        private bool dockedToParent = true;

        public FrmGridChildFloat()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ResizeDir = FloatFormsResizeDir.All;
            BtnFloatVisible = false;

            PnlOrders = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            Controls.Add(PnlOrders);
            Controls.SetChildIndex(PnlOrders, 0);

            FormReleased += FrmGridChildFloat_FormReleased;
            AdjustForm();
        }

        public FrmGridRunnerFloat FrmGridRunner { get; set; }

        public int XShift { get; set; }

        /// <summary>
        /// Holds the order rows.
        /// </summary>
        public Panel PnlOrders { get; }

        public bool DockedToParent
        {
            get { return dockedToParent; }
            set
            {
                dockedToParent = value;
                BtnFloatVisible = !value;
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // A drag by the user frees the window from the grid.
            if (Dragging)
                DockedToParent = false;
            base.OnLocationChanged(e);
        }

        private void FrmGridChildFloat_FormReleased(object sender, EventArgs e)
        {
            if (FrmGridRunner != null && Math.Abs(Top - FrmGridRunner.Bottom) <= 20
                && Left >= FrmGridRunner.Left - 20 && Left <= FrmGridRunner.Right - 20)
                BtnFloatClick();
        }

        protected override void BtnFloatClick()
        {
            DockedToParent = true;
            FrmGridRunner?.SetChildFormLocation(this);
        }
    }
}
