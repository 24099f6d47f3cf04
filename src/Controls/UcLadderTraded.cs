using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Traded-volume ladder of one runner: prices from ScrollIndexValue down, with the amount
    /// traded at each. UcitajPodatke fetches the runner's traded volume and repaints.
    /// </summary>
    public class UcLadderTraded : UserControl
    {
        private List<PriceSize> tradedVolume = new List<PriceSize>();

        public UcLadderTraded()
        {
            DoubleBuffered = true;
        }

        public string MarketId { get; set; }
        public long SelectionId { get; set; }

        /// <summary>
        /// Index of the first price shown (-1: from the top of the ladder).
        /// </summary>
        public int ScrollIndexValue { get; set; }

        public async void UcitajPodatke()
        {
            if (MarketId == null)
                return;
            try
            {
                string mid = MarketId;
                MarketBook mb = await Task.Run(() => BfDataSupplier.AsyncClient.GetMarketBookTraded(mid));
                Runner runner = mb?.Runners?.FirstOrDefault(it => it.SelectionId == SelectionId);
                if (runner?.ExchangePrices?.TradedVolume != null)
                    tradedVolume = runner.ExchangePrices.TradedVolume;
                if (!IsDisposed)
                    Invalidate();
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LadderGraphicsTraded.Ctrl = this;
            LadderGraphicsTraded.CrtajPozadinu(e.Graphics);
            LadderGraphicsTraded.CrtajPodatke(e.Graphics, tradedVolume, ScrollIndexValue);
        }
    }
}
