using NortaTor.Classes;
using NortaTor.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// The one-click bet window: a stakes panel opened under a one-click toggle button. While it
    /// is open, a grid price click places its bet at once with this window's size.
    /// </summary>
    public class FrmOneClickBet : Form
    {
        private static FrmOneClickBet frm;
        private readonly UcStakesPanel pnlStakes;

        private FrmOneClickBet()
        {
            SuspendLayout();
            Text = "One Click Bet";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            pnlStakes = new UcStakesPanel { Dock = DockStyle.Fill };
            ClientSize = pnlStakes.Size;
            Controls.Add(pnlStakes);
            pnlStakes.AdjustControl(Utils.SmallCtrls);
            ResumeLayout();
        }

        public static bool IsOpened => frm != null && !frm.IsDisposed && frm.Visible;

        /// <summary>
        /// The stake typed or chosen in the window; null when it is closed or the text is not a
        /// number.
        /// </summary>
        public static double? GetSize()
        {
            return IsOpened ? frm.pnlStakes.GetSize() : null;
        }

        public static StakeLiability StakeLiabValue =>
            IsOpened ? frm.pnlStakes.UcStakeLiab.Value : UserSettings.StakeLiability;

        public static void OpenForm(Point screenPos)
        {
            if (frm == null || frm.IsDisposed)
                frm = new FrmOneClickBet();
            frm.Location = screenPos;
            if (!frm.Visible)
                frm.Show();
        }

        public static void CloseForm()
        {
            if (frm != null && !frm.IsDisposed)
                frm.Close();
            frm = null;
        }
    }
}
