/*
 * A collapsible panel that lists saved MarketSearch entries in a grid. Setting Height to 134 shows
 * it, and setting it to 0 hides it and unbinds the grid. The grid is bound to the caller's own
 * list, so deleting a row removes that entry from the list the caller passed in. Double-clicking a
 * row raises MarketSearchLoad with that search, and the trash column deletes the row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.MarketNavigation;

namespace NortaTor.Controls
{
    public partial class UcSavedFilterParams : UserControl
    {
        public UcSavedFilterParams()
        {
            InitializeComponent();
        }

        private void UcSavedFilterParams_Load(object sender, EventArgs e)
        {
            // Keeps the 20-pixel close icon 6 pixels from the right edge: with the designed width
            // of 314 it sits at 288. The panel then starts hidden.
            picClose.Left = this.Width - 26;
            HidePanel();
        }

        List<MarketSearch> searches;
        public void ShowPanel(List<MarketSearch> searches)
        {
            this.Height = 134;
            // Only the columns set up in the designer are used, and they bind to Name and
            // FilterDataHeader.
            dgv.AutoGenerateColumns = false;
            dgv.DataSource = this.searches = searches;
        }

        public void ToggleVisibility(List<MarketSearch> searches)
        {
            // A height of 0 is the hidden state that HidePanel sets.
            if (this.Height == 0)
            {
                ShowPanel(searches);
                return;
            }

            HidePanel();
        }

        public void HidePanel()
        {
            this.Height = 0;
            dgv.DataSource = null;
        }

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colDelete.Index)
            {
                try
                {
                    // List<T> raises no change notifications, so the grid is unbound before the
                    // removal and rebound after it to refresh the rows.
                    dgv.DataSource = null;
                    if (e.RowIndex >= 0 && e.RowIndex < searches.Count)
                    {
                        searches.RemoveAt(e.RowIndex);
                    }
                    dgv.DataSource = searches;
                }
                catch (Exception ex)
                {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }

        public delegate void FilterParamsMarketSearch(MarketSearch ms);
        public event FilterParamsMarketSearch MarketSearchLoad;

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;
                // Header cells report a row index of -1 and are ignored.
                if (rowIndex >= 0 && rowIndex < searches.Count)
                {
                    MarketSearchLoad?.Invoke(searches[rowIndex]);
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            HidePanel();
        }
    }
}
