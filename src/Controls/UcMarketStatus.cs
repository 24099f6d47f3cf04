using System.Drawing;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;

namespace NortaTor.Controls
{
    /// <summary>
    /// Status of the shown market (OPEN, SUSPENDED, CLOSED) above the market view. Setting the
    /// status shows the control; DisplayingStatus false hides it.
    /// </summary>
    public class UcMarketStatus : UserControl
    {
        private readonly Label lbl = new Label();
        private MarketStatus marketStatus;
        private bool displayingStatus;

        public static int PrefWidth => 330;

        public UcMarketStatus()
        {
            lbl.Dock = DockStyle.Fill;
            // Bottom: the designer puts the control 4 px above the panel's top edge.
            lbl.TextAlign = ContentAlignment.BottomCenter;
            lbl.Font = new Font("Arial", 14F, FontStyle.Bold);
            Controls.Add(lbl);
            Width = PrefWidth;
            // With the designer's GrowAndShrink the status takes the size of its text, so it leaves the
            // sub-result beside it and the event name under it in view.
            AutoSize = true;
        }

        public override Size GetPreferredSize(Size proposedSize) => lbl.PreferredSize;

        public bool DisplayingStatus
        {
            get => displayingStatus;
            set => Visible = displayingStatus = value;
        }

        public MarketStatus MarketStatus
        {
            get => marketStatus;
            set
            {
                marketStatus = value;
                lbl.Text = value.ToString();
                lbl.ForeColor = value == MarketStatus.OPEN ? Color.ForestGreen
                              : value == MarketStatus.SUSPENDED ? Color.Firebrick : Color.DimGray;
                DisplayingStatus = true;
            }
        }
    }
}
