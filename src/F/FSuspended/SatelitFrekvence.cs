/*
 * Keeps one text file per market in an AllMarkets folder and mirrors favourite markets into a
 * Favourites folder, plus parsing helpers for times, satellite positions, forum page URLs and post
 * HTML. The static constructor creates the folders and the watchers. SetDataSet must be called
 * before NewMarket or any watcher event, because both use the data set. NewMarket creates the
 * market's file and a MarketSatData row linking the market to that file. Changing IsFavourite on a
 * Markets row copies the file into Favourites or deletes it from there. A non-empty write to an
 * AllMarkets file sets IsFavourite, which in turn makes that copy.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
	public static class SatelitFrekvence
	{
		public static string RootPath { get; private set; }

		public static string AllMarketsPath { get; private set; }
		public static string FavouritesPath { get; private set; }
		public static string UnrecognizedEventsPath { get; private set; }

		private static DsSuspended ds;

		private static readonly FileSystemWatcher fsWatcherAllMarkets;
		private static readonly FileSystemWatcher fsWatcherFavourites;
		private const string fileExtension = ".txt";
        private static readonly char[] satPosSeps = { ' ', '°' };

		static SatelitFrekvence()
		{
			try
			{
				RootPath = Path.Combine(AppData.FolderPath, "SUSPENDED");
				AllMarketsPath = Path.Combine(RootPath, "AllMarkets");
				FavouritesPath = Path.Combine(RootPath, "Favourites");

				CreateFolderIfNeeded(RootPath);
				CreateFolderIfNeeded(AllMarketsPath);
				CreateFolderIfNeeded(FavouritesPath);

                fsWatcherAllMarkets = new FileSystemWatcher(AllMarketsPath);
				fsWatcherAllMarkets.Changed += FsWatcherAllMarkets_Changed;
				fsWatcherAllMarkets.NotifyFilter = NotifyFilters.LastWrite;
				fsWatcherAllMarkets.EnableRaisingEvents = true;

				fsWatcherFavourites = new FileSystemWatcher(FavouritesPath);
				fsWatcherFavourites.Changed += FsWatcherFavourites_Changed;
				fsWatcherAllMarkets.EnableRaisingEvents = true;
			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "Kreiranje Foldera");
			}
		}

		/// <summary>
		/// Every call attaches the two handlers again, so calling it twice runs each handler twice
		/// per change.
		/// </summary>
		public static void SetDataSet(DsSuspended ds)
		{
			SatelitFrekvence.ds = ds;
			ds.Markets.ColumnChanged += Markets_ColumnChanged;
			ds.Suspendeds.ColumnChanged += Suspendeds_ColumnChanged;
		}

		/// <summary>
		/// Runs on a watcher thread when an AllMarkets file is written. A file with no
		/// MarketSatData row shows an error box, and an empty file is ignored. Otherwise, unless
		/// the row already reports IsFavourite, setting the market's IsFavourite raises
		/// Markets_ColumnChanged, which copies the file into Favourites.
		/// </summary>
		private static void FsWatcherAllMarkets_Changed(object sender, FileSystemEventArgs e)
		{
			try
			{
				var msRow = ds.MarketSatData.FirstOrDefault(it => it.FileName == e.Name);
				if (msRow == null) throw new Exception("No data for file: " + e.Name);
				if (msRow.IsFavourite) return;

				FileInfo fi = new FileInfo(e.FullPath);
				if (fi.Length <= 0) return;

				msRow.MarketsRow.IsFavourite = true;

			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "FsWatcherAllMarkets_Changed");
			}
		}

		private static void FsWatcherFavourites_Changed(object sender, FileSystemEventArgs e)
		{

		}

		private static void Suspendeds_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
		}


		/// <summary>
		/// ProposedValue holds the new value of the column. Only the first linked MarketSatData row
		/// is used, and a market without one is ignored. Setting true creates an empty AllMarkets
		/// file if it is missing and copies it to Favourites unless a copy is already there, so an
		/// existing favourite file keeps its text. Setting false deletes the Favourites copy, and
		/// File.Delete does not fail when that copy is absent.
		/// </summary>
		private static void Markets_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName == "IsFavourite")
			{
				try
				{
					DsSuspended.MarketSatDataRow[] msRows = (e.Row as DsSuspended.MarketsRow).GetMarketSatDataRows();
					if (msRows.Length == 0) return;

					DsSuspended.MarketSatDataRow msRow = msRows[0];
					if ((bool)e.ProposedValue)
					{
						string fromFileName = Path.Combine(AllMarketsPath, msRow.FileName);
						// Disposing closes the stream that CreateText opens, so File.Copy can read
						// the file right after.
						if (!File.Exists(fromFileName)) File.CreateText(fromFileName).Dispose();
						string destFileName = Path.Combine(FavouritesPath, msRow.FileName);
						if (!File.Exists(destFileName)) File.Copy(fromFileName, destFileName);
					}
					else
						File.Delete(Path.Combine(FavouritesPath, msRow.FileName));
				}
				catch (Exception ex)
				{
					Utils.ShowMbox(ex.Message, "IsFavourite Changed");
				}
			}
		}

		public static void CreateFolderIfNeeded(string path)
		{
			if (!Directory.Exists(path)) Directory.CreateDirectory(path);
		}

		public static void CreateFileIfNeeded(string folder, string file)
		{
			string fullPath = Path.Combine(folder, file);
			// Disposing releases the handle File.Create returns, leaving an empty file that other
			// code can open.
			if (!File.Exists(fullPath)) File.Create(fullPath).Dispose();
		}

		/// <summary>
		/// Replaces every character Windows forbids in file names with an underscore; for example,
		/// "A/B" becomes "A_B".
		/// </summary>
		private static string CorrectWinFileName(string s)
		{
			foreach (char ch in Path.GetInvalidFileNameChars())
				s = s.Replace(ch.ToString(), "_");
			return s;
		}

		/// <summary>
		/// The file name is the cleaned event name plus ".txt", so two events that clean to the
		/// same text share one file. The row is added last, so a failure while creating or copying
		/// the file adds no row.
		/// </summary>
		public static void NewMarket(DsSuspended.MarketsRow m)
		{
			try
			{
				var msRow = ds.MarketSatData.NewMarketSatDataRow();
				msRow.MarketId = m.MarketId;
				msRow.FileName = CorrectWinFileName(m.EventName) + fileExtension;
				CreateFileIfNeeded(AllMarketsPath, msRow.FileName);

				// The favourite copy is made only when it does not already exist.
				if (m.IsFavourite && !File.Exists(Path.Combine(FavouritesPath, msRow.FileName)))
					File.Copy(Path.Combine(AllMarketsPath, msRow.FileName),
											 Path.Combine(FavouritesPath, msRow.FileName));

				ds.MarketSatData.AddMarketSatDataRow(msRow);

			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "SatelitFrekvence - NewMarket");
			}
		}

		/// <summary>
		/// Deletes files only, not the folders. An error stops at the file that failed and shows a
		/// message, leaving any files not yet reached.
		/// </summary>
		public static void DeleteAllFiles()
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(FavouritesPath);
				foreach (FileInfo file in di.GetFiles())
					file.Delete();
				di = new DirectoryInfo(AllMarketsPath);
				foreach (FileInfo file in di.GetFiles())
					file.Delete();
			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "DeleteAllFiles");
			}
		}

		/// <summary>
		/// Returns a question when either folder holds files, or null when both are empty or cannot
		/// be read. For example, 3 and 1 files give "There are 3 file(s) in AllMarkets and 1
		/// file(s) in Favourites directory." followed by the question.
		/// </summary>
		public static string QuestionDeleteAllFiles()
		{
			try
			{
				int fcntF = Directory.GetFiles(FavouritesPath).Length;
				int fcntA = Directory.GetFiles(AllMarketsPath).Length;
				if (fcntA > 0 || fcntF > 0)
					return string.Format("There are {0} file(s) in AllMarkets and {1} file(s) in Favourites directory.\r\n",
						   fcntA, fcntF) + "Do you want to delete them?";
				else
					return null;
			}
			catch
			{
				return null;
			}
		}
		public static void FavFileOpen(string eventName)
		{
			try
			{
				Process.Start(EventToFavFileName(eventName));
			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "FileOpen");
			}
		}

		/// <summary>
		/// Builds the Favourites path from the event name exactly as given, plus ".txt".
		/// </summary>
		private static string EventToFavFileName(string eventName)
		{
			string fname = eventName + fileExtension;
			return Path.Combine(FavouritesPath, fname);
		}

		/// <summary>
		/// Appends the post and a dashed separator; append mode creates the file when it does not
		/// exist.
		/// </summary>
		public static void AddTextToFavFile(string eventName, string postText)
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(EventToFavFileName(eventName), true))
				{
					sw.WriteLine(postText);
					sw.WriteLine("\r\n----------\r\n");
				}
			}
			catch (Exception ex)
			{
				Utils.ShowMbox(ex.Message, "FileOpen");
			}
		}

		
		/// <summary>
		/// Returns total seconds: "2:30" gives 150, and with acceptDot "2.30" also gives 150.
		/// Anything other than two parts throws ArgumentException, and non-numeric parts make
		/// int.Parse throw.
		/// </summary>
		public static int ParseMinSec(string str, bool acceptDot = false)
		{
			string[] mmss = str.Split(':');
			if (mmss.Length != 2)
			{
				if (!acceptDot)
					throw new ArgumentException("Time string not in format hh:mm", "str");
				else
				{
					mmss = str.Split('.');
					if (mmss.Length != 2)
						throw new ArgumentException("Time string not in format hh:mm or hh.mm", "str");
				}
			}

			int mm = int.Parse(mmss[0]);
			return int.Parse(mmss[1]) + 60 * mm;
		}

		/// <summary>
		/// Truncates to whole seconds: 150.9 gives "02:30", and minutes above 99 print all of their
		/// digits.
		/// </summary>
		public static string FormatMinSec(double secs)
		{
			int ss = (int)secs, mm = ss / 60;
			return mm.ToString("00") + ":" + (ss % 60).ToString("00");
		}

        /// <summary>
        /// Normalises a position to number, degree sign and upper-case letter: "19.2e" and "19.2 e"
        /// both give "19.2°E", and "13.0°E" gives "13°E". With no separator, the last character is
        /// taken as the direction. Three or more parts, as in "19.2 °E", or a parse failure return
        /// the input unchanged; null or empty gives null.
        /// </summary>
        public static string SatPosFormat(string satPos)
        {
            try
            {
                if (string.IsNullOrEmpty(satPos)) return null;

                string[] sps = satPos.Trim().Split(satPosSeps);
                if (sps.Length == 1)   
                {
                    int spLen = satPos.Length;
                    sps = new string[] { satPos.Substring(0, spLen - 1), satPos.Substring(spLen - 1) };
                }
                else if (sps.Length > 2)   
                    return satPos;

                double fp = double.Parse(sps[0], CultureInfo.InvariantCulture); // Allow "19.2e"
                return fp.ToString("0.#", CultureInfo.InvariantCulture) + "°" + sps[1].ToUpper();
            }
            catch (Exception)
            {
                return satPos;
            }
        }

        /// <summary>
        /// Lowers the page parameter by one, so page=3 becomes page=2, and drops anything after
        /// that parameter. Returns null when there is no page parameter, when the page is 1 or when
        /// parsing fails.
        /// </summary>
        public static string ThreadsPrevPage(string url)
        {
            try
            {
                string pageParam = "page", pageVal = Utils.GetUrlParamValue(url, pageParam);
                if (pageVal == null || pageVal == "1") return null;
                return url.Substring(0, url.IndexOf(pageParam + "=")) + pageParam + "=" + (int.Parse(pageVal) - 1);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Scans from the first "&lt;hr" and starts collecting text after the next div opening tag;
        /// the first closing div ends the scan and the trimmed text is returned. Tag names are read
        /// up to a space, '/' or '&gt;', so "&lt;br/&gt;" counts as br. Each br adds a line break,
        /// and the next collected character gets a leading space. Text inside other tags is kept.
        /// Input without "&lt;hr" gives null, and input that ends before a closing div runs past
        /// the end, is logged and gives null. For example,
        /// "&lt;hr&gt;&lt;div&gt;Hi&lt;br&gt;there&lt;/div&gt;" gives "Hi", a line break, then "
        /// there".
        /// </summary>
        public static string ExtractPostText(string s)
        {
            try
            {
                bool textFound = false;
                bool nlNeeded = false; // New line needed for whitespace
                string tag = "";
                StringBuilder sb = new StringBuilder();
                int sLen = s.Length;
                int blokStart = s.IndexOf("<hr");     // Site "pattern".
                if (blokStart == -1) return null;
                while (blokStart < sLen)
                {
                    if (s[blokStart] == '<')   // Observing tag.
                    {
                        ++blokStart;
                        do
                            tag += s[blokStart++];
                        while (s[blokStart] != ' ' && s[blokStart] != '/' && s[blokStart] != '>');

                        while (s[blokStart] != '>')
                            ++blokStart;

                        if (tag == "div")
                            textFound = true;
                        else if (tag == "/div")  // "<div …>… </div>",  parsing is completed.
                            return sb.ToString().Trim();
                        else if (tag == "br")
                            sb.AppendLine();
                        nlNeeded = tag == "br";
                        tag = "";
                    }

                    // Collecting desired data.
                    if (textFound && s[blokStart] != '>' && s[blokStart] != '\r' && s[blokStart] != '\n')
                    {
                        if (nlNeeded)
                        {
                            sb.Append(' '); nlNeeded = false;
                        }
                        sb.Append(s[blokStart]);
                    }

                    ++blokStart;
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }

            return null;
        }
    }
}
