/*
 * Polls market books on a WinForms timer for every market the user follows. It appends one text
 * line per runner to each market's DataLogMarket buffer and, on each write cycle, appends those
 * buffers to per-market log files in a working folder. When many markets are followed and their
 * combined request weight reaches a cap, the ids are split into batches: the primary tick fetches
 * the first batch and a 200 ms secondary timer fetches the rest. A list file of the followed
 * markets' log names is rewritten whenever that set changes. Init must run before following
 * markets, because it creates the list and timers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NortaTor.Classes.TO;
using BV;
using System.IO;
using System.Runtime.Serialization.Json;
using NortaTor.Classes.Json;
using System.Windows.Forms;
using NortaTor.F.Data;

namespace NortaTor.Classes
{
	public static class MarketDataLogger
	{
		public const string NazivFoldera = "MarketDataTextLogger";
		private const string NazivFajlaSpisakMarketa = "_SpisakMarketa.txt";
		
		public static List<DataLogMarket> MarketiZaPracenje { get; private set; }

		/// <summary>
		/// Safe to call again: the list and timers are created only once, but the refresh rate is
		/// re-read and the primary timer restarted each time. The folder path is relative to the
		/// working directory.
		/// </summary>
		public static void Init()
		{
			if (MarketiZaPracenje == null)
				MarketiZaPracenje = new List<DataLogMarket>();

			if (timPrimarni == null)
			{
				timPrimarni = new Timer();
				timPrimarni.Tick += new EventHandler(TimPrimarni_Tick);
				timSekundarni = new Timer { Interval = TimerSekundarniInterval };
				timSekundarni.Tick += new EventHandler(TimSekundarni_Tick);
			}
			timPrimarni.Interval = UserSettings.DataLogRefreshRate;
			timPrimarni.Start();

			if (!Directory.Exists(NazivFoldera))
				Directory.CreateDirectory(NazivFoldera);

			SetVisible();
		}

		private static bool visible;
		public static bool Visible => visible;

		/// <summary>
		/// Needs FrmMain.Instance to exist already, since it sets two of its menu items.
		/// </summary>
		private static void SetVisible(bool value = true)
		{
			NortaTor.Forms.FrmMain.Instance.DataLoggerMarketsToolStripMenuItemVisible = value;
			NortaTor.Forms.FrmMain.Instance.AddToTextLogToolStripMenuItemVisible = value;
			visible = value;
		}

		/// <summary>
		/// Setter only; before Init there is no timer, so the value is ignored.
		/// </summary>
		public static int TimerInterval { set { if (timPrimarni != null) timPrimarni.Interval = value; } }

		/// <summary>
		/// Clears the followed markets and then rewrites the list file, leaving it empty.
		/// </summary>
		public static void Deinit()
		{
			timPrimarni?.Stop();
			timSekundarni?.Stop();
			if (MarketiZaPracenje != null)
			{
				MarketiZaPracenje.Clear();
				PisiUFajlPracenjeMarketa();
			}
		}

		/// <summary>
		/// DataLogMarket equality is by MarketId, so a second entry for the same market is
		/// rejected. Returns true only when a market was added, and flags the list file for
		/// rewriting on the next write cycle.
		/// </summary>
		public static bool ZapratiMarket(DataLogMarket dlm)
		{
			if (!MarketiZaPracenje.Contains(dlm))
			{
				MarketiZaPracenje.Add(dlm);
				return imaPromeneUPracenjuMarketa = true;
			}
			return false;
		}

		/// <summary>
		/// When the last market goes, the list file is written at once, because the primary tick
		/// returns early on an empty list and would never write it.
		/// </summary>
		public static void OtpratiMarket(DataLogMarket dlm)
		{
			if (MarketiZaPracenje.Contains(dlm))
			{
				MarketiZaPracenje.Remove(dlm);
				imaPromeneUPracenjuMarketa = true;
				if (MarketiZaPracenje.Count == 0)
					PisiUFajlPracenjeMarketa();
			}
		}

		private const int TimerSekundarniInterval = 200;
		/// <summary>
		/// Request weight cap shared with RacunajVelicinuPaketa; ciklusZaIspis of 1 makes every
		/// primary cycle a write cycle.
		/// </summary>
		private const int MaxTotalWeightPoints = 200;
		private const int MaxMarketWeightPoints = 34;
		private const int ciklusZaIspis = 1;

		private static int brojacPrimarni = 0;
		private static int brojacSekundarni = 0;
		private static bool imaPromeneUPracenjuMarketa = false;
		private static List<string> marketIDs;
		private static HashSet<PriceData> priceData;
		private static int? velicinaPaketa = null;
		private static Timer timPrimarni;
		private static Timer timSekundarni;
		
		/// <summary>
		/// Fetches batch number brojacSekundarni, counting from 1, since the primary tick took
		/// batch 0. For example, with 12 markets and batches of 5, tick 1 takes markets 5 to 9 and
		/// continues because 10 &lt; 12; tick 2 takes 10 and 11, and 15 ≥ 12 stops the timer and
		/// resets the counter.
		/// </summary>
		private static void TimSekundarni_Tick(object sender, EventArgs e)
		{
			try
			{
				if (velicinaPaketa == null)
				{
					timSekundarni.Enabled = false;
					brojacSekundarni = 0;
					return;
				}
				brojacSekundarni++;
				var skip = velicinaPaketa.Value;
				var currentMarketIDs = marketIDs.Skip(brojacSekundarni * skip).Take(skip).ToList();
				
				Logger.OutputEventTime("Sek (" + brojacSekundarni + "): " + currentMarketIDs.Count);

				if (((brojacSekundarni + 1) * skip) >= MarketiZaPracenje.Count)
				{
					timSekundarni.Enabled = false;
					brojacSekundarni = 0;
				}

				DohvatiPodatke(currentMarketIDs);
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Five or fewer markets are never batched. Otherwise the average per-market weight times
		/// the count is checked against 200. For example, a weight of 17 with 20 markets gives 340
		/// ≥ 200, so batches hold 200 / 17 = 11 markets.
		/// </summary>
		private static void RacunajVelicinuPaketa(ISet<PriceData> priceData)
		{
			if (MarketiZaPracenje.Count <= 5)
			{
				velicinaPaketa = null;
				return;
			}

			int prosecnaVagaMarketa = Json.JsonRpcClient.PriceProjectionWeight(priceData);
			if (prosecnaVagaMarketa * MarketiZaPracenje.Count >= MaxTotalWeightPoints)
				velicinaPaketa = MaxTotalWeightPoints / prosecnaVagaMarketa;
			else
				velicinaPaketa = null;
		}

		/// <summary>
		/// Rebuilds the id snapshot and price projection on every primary tick, so a changed depth
		/// or traded-volume setting applies from the next tick. Top10 asks for best offers; any
		/// other depth asks for all offers.
		/// </summary>
		private static void PripremiPodatkeZaDohvatanje()
		{
			marketIDs = MarketiZaPracenje.Select(it => it.MarketId).ToList();
			var depth = UserSettings.DataLogDepth == DataLogDepth.Top10 ? PriceData.EX_BEST_OFFERS_DISP : PriceData.EX_ALL_OFFERS;
			if (UserSettings.DataLogExTraded)
				priceData = Utils.Set(depth, PriceData.EX_TRADED);
			else
				priceData = Utils.Set(depth);
			RacunajVelicinuPaketa(priceData);

			if (velicinaPaketa != null)
			{
				brojacSekundarni = 0;
				timSekundarni.Enabled = true;
			}
		}

		/// <summary>
		/// Counts cycles for the write-cycle check; without batching it fetches all markets in one
		/// request.
		/// </summary>
		private static void TimPrimarni_Tick(object sender, EventArgs e)
		{
			if (MarketiZaPracenje.Count == 0)
				return;

			try
			{
				brojacPrimarni++;

				PripremiPodatkeZaDohvatanje();

				int take = velicinaPaketa ?? int.MaxValue;
				var currentMarketIDs = marketIDs.Skip(brojacSekundarni).Take(take).ToList();
				Logger.OutputEventTime("Prim (" + brojacPrimarni + "): " + currentMarketIDs.Count);
				DohvatiPodatke(currentMarketIDs);
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Runs the request on the thread pool; because the timers tick on the UI thread, the code
		/// after await resumes there. Any exception is logged here, since async void would
		/// otherwise let it escape. A closed market is dropped only after its final buffer is
		/// written.
		/// </summary>
		private static async void DohvatiPodatke(List<string> marketIDs)
		{
			try
			{
				var listOfMarketsBook = await Task.Run(() => BfDataSupplier.AsyncClient.ListMarketBook(marketIDs, priceData));
				if (listOfMarketsBook != null)
				{
					foreach (var mb in listOfMarketsBook)
					{
						// A market unfollowed while the request was running finds no log and is
						// skipped.
						var marketLog = DLM(mb.MarketId);
						marketLog?.DodajUBafer(mb, UserSettings.DataLogDepth, UserSettings.DataLogExTraded);
					}

					if (brojacPrimarni % ciklusZaIspis == 0)
					{
						if (imaPromeneUPracenjuMarketa)
						{
							imaPromeneUPracenjuMarketa = false;
							PisiUFajlPracenjeMarketa();
						}

						foreach (var mb in listOfMarketsBook)
						{
							var marketLog = DLM(mb.MarketId);
							if (marketLog != null)
							{
								marketLog.PisiBaferUFajl();

								// usput probaj da vidiš da li je market zatvoren i ako je, da ga izvadis iz zapracenih
								if (mb.Status == MarketStatus.CLOSED)
									MarketiZaPracenje.Remove(marketLog);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		/// <summary>
		/// Overwrites the list file with one log file name per followed market, in list order.
		/// </summary>
		private static void PisiUFajlPracenjeMarketa()
		{
			try
			{
				StreamWriter sw = new StreamWriter(Path.Combine(NazivFoldera, NazivFajlaSpisakMarketa));
				foreach (var mslg in MarketiZaPracenje)
					sw.WriteLine(mslg.ImeFajla);
				sw.Close();
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		private static DataLogMarket DLM(string marketId)
		{
			return MarketiZaPracenje.Where(it => it.MarketId == marketId).FirstOrDefault();
		}
	}

	/// <summary>
	/// Holds a market's names and runner descriptions from the catalogue, and buffers log lines
	/// until they are written; two instances are equal when their MarketId matches.
	/// </summary>
	public class DataLogMarket
	{
		public string EventName { get; private set; }
		public string MarketId { get; private set; }
		public string MarketName { get; private set; }
		public string ImeFajla { get; private set; }

		private readonly List<RunnerDescription> runneri;
		private readonly StringBuilder buffer;

		public DataLogMarket(MarketCatalogue mcat)
		{
			EventName = mcat.Event.Name;
			MarketId = mcat.MarketId;
			MarketName = mcat.MarketName;
			runneri = mcat.Runners;
			buffer = new StringBuilder();
			// The log file name is built from the event and market names, with '/' and '?'
			// replaced by '_'.
			ImeFajla = EventName + "-" + MarketName + ".log";
			ImeFajla = ImeFajla.Replace("/", "_").Replace("?", "_");
		}

		/// <summary>
		/// Each line is date;time;runner;back offers;lay offers;total matched;last traded;status,
		/// plus traded volume when enabled. Offers are written as price-size pairs joined by
		/// commas. Back offers are written in reverse of the received order, lay offers as
		/// received. A selection missing from the catalogue gets an empty runner name, and every
		/// runner in one call gets the same timestamp.
		/// </summary>
		public void DodajUBafer(MarketBook mb, DataLogDepth marketDepth, bool exTraded)
		{
			var clockTime = CorrectTime.Now;
			foreach (var run in mb.Runners)
			{
				var runner = runneri.Where(it => it.SelectionId == run.SelectionId).FirstOrDefault();
				var runnerName = runner?.RunnerName;

				buffer.AppendFormat("{0};{1};{2}", clockTime.ToShortDateString(), clockTime.ToString("HH:mm:ss.fff"), runnerName);

				var backOffersAll = run.ExchangePrices.AvailableToBack;
				var backOffersAllDepth = marketDepth == DataLogDepth.Top10 ? backOffersAll.Take(10) : backOffersAll;
				backOffersAllDepth = backOffersAllDepth.Reverse();
				var backOffersStr = string.Join(",", backOffersAllDepth.Select(it => it.Price + "-" + it.Size));
				buffer.Append(";" + backOffersStr);

				var layOffersAll = run.ExchangePrices.AvailableToLay;
				var layOffersAllDepth = marketDepth == DataLogDepth.Top10 ? layOffersAll.Take(10) : layOffersAll;
				var layOffersStr = string.Join(",", layOffersAllDepth.Select(it => it.Price + "-" + it.Size));
				buffer.Append(";" + layOffersStr);

				buffer.AppendFormat(";{0};{1};{2}", run.TotalMatched, run.LastPriceTraded, mb.Status);

				if (exTraded)
				{
					var volAll = run.ExchangePrices.TradedVolume;
					var volStr = string.Join(",", volAll.Select(it => it.Price + "-" + it.Size));
					buffer.AppendFormat(";{0}", volStr);
				}
				buffer.Append("\r\n");
			}
		}

		/// <summary>
		/// Reading drains the buffer, so each read returns only the lines added since the previous
		/// read.
		/// </summary>
		private string Bafer
		{
			get
			{
				var tb = buffer.ToString();
				buffer.Clear();
				return tb;
			}
		}

		public override string ToString()
		{
			return EventName + " - " + MarketName;
		}

		public override bool Equals(object obj)
		{
			DataLogMarket dlm = obj as DataLogMarket;
			if (dlm == null) return false;

			return this.MarketId == dlm.MarketId;
		}

		public override int GetHashCode()
		{
			return this.MarketId.GetHashCode();
		}

		/// <summary>
		/// Opens the file in append mode; Bafer is read only after the writer opens, so the buffer
		/// is kept if the file cannot be opened.
		/// </summary>
		public void PisiBaferUFajl()
		{
			try
			{
				StreamWriter sw = new StreamWriter(Path.Combine(MarketDataLogger.NazivFoldera, ImeFajla), true);
				sw.Write(this.Bafer);
				sw.Close();
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}
	}
}
