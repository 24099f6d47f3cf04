/*
 * Downloads a remote script text, splits it into statements at each ';' and parses every statement
 * from its end to get an event id and a list of market ids. Each market id becomes a
 * LiveVideoDataItem paired with that event id, and the items replace the previous list.
 * LiveVideoDataExists then answers whether any item has the given event id.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace NortaTor.Classes
{
	public static class LiveVideoData
	{
		private const string LIVE_VIDEO_WEB_ADDRESS = @"https://livevideo.betfair.com/quickjscript/events_lib.js";
		/// <summary>
		/// Set for the whole of a download and cleared in finally, so a call made while one is
		/// running returns at once.
		/// </summary>
		private static bool inProgress = false;

		public static DateTime LastDownload { get; private set; }

		public static List<LiveVideoDataItem> LiveVideoDataItems { get; set; }

		/// <summary>
		/// A null event id, or data that has never been loaded, gives false.
		/// </summary>
		public static bool LiveVideoDataExists(string eventId)
		{
			if (eventId == null) return false;
			return LiveVideoDataItems != null && LiveVideoDataItems.Find(it => it.EventId == eventId) != null;
        }
		
		public static void DownloadLiveVideoData()
		{
			try
			{
				if (inProgress) return;
				inProgress = true;
				string all;
				using (var client = new WebClient()) all = client.DownloadString(LIVE_VIDEO_WEB_ADDRESS);
				LastDownload = CorrectTime.Now;
				var elements = all.Split(';');

				if (LiveVideoDataItems == null)
					LiveVideoDataItems = new List<LiveVideoDataItem>();

				// If the download throws, it does so before this Clear, so the previous items are
				// kept; a parse failure in one statement is logged and only that statement is
				// skipped.
				LiveVideoDataItems.Clear();
				foreach (var element in elements)
				{
					if (String.IsNullOrEmpty(element))
						continue;

					try
					{
						var marketIDs = ExtractMarketIDs(element, out string eventId);
						if (marketIDs != null)
						{
							foreach (var item in marketIDs)
								LiveVideoDataItems.Add(new LiveVideoDataItem(item, eventId));
						}
					}
					catch (Exception ex)
					{
						Logger.AddToLog(ex, LoggerMsgType.AppMsg);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
			finally
			{
				inProgress = false;
			}
		}

		/// <summary>
		/// Scans backward from the last ')' and counts commas that lie outside nested brackets and
		/// quotes. Reading backward, a ')' opens a bracket and a '(' closes it, and a quote
		/// preceded by a backslash does not toggle quote state. The third such comma from the end
		/// (found when preostaloZareza is 7) starts eventId, which runs to the next comma. The scan
		/// stops after nine commas.
		/// </summary>
		public static string[] ExtractMarketIDs(string str, out string eventId)
		{
			eventId = null;
			var l = str.Length - 1;	// position pointer to the end
			for (; l >= 0 && str[l] != ')'; l--);	// skip last closed bracket
			l--;
			var preostaloZareza = 9;
			bool zgrada = false;
			bool navod = false;
			while (l >= 0 && preostaloZareza > 0)
			{
				char c = str[l];
				if (!navod)
				{
					if (zgrada)
					{
						if (c == '(')
							zgrada = false;
					}
					else
					{
						if (c == ')')
							zgrada = true;
					}
				}

				if (navod)
				{
					if (c == '\'' && str[l - 1] != '\\')
						navod = false; // zatvorio navodnik
				}
				else
				{
					if (c == '\'' && str[l - 1] != '\\')
						navod = true; // otvorio navodnik
				}

				if (!zgrada && !navod && c == ',') // uhvatio zarez van zgrade i navoda
				{
					if (preostaloZareza == 7)
					{
						var d = str.IndexOf(',', l + 1);
						eventId = str.Substring(l + 1, d - l - 1);
					}

					preostaloZareza--;
				}

				l--;
			}

			// Once nine commas have been counted, l + 1 is the ninth comma from the end, and the
			// market list is read as starting right after ",new Array(".
			var ixM = l + 1 + @",new Array(".Length;
			var ixD = str.IndexOf(')', ixM);
			if (ixM == -1 || ixD == -1)
			{
				return null;
			}

			var strMarketIDs = str.Substring(ixM, ixD - ixM)
				.Split(',');

			// remove quotes ('1.2341234') -> (1.1234214) 
			for (var i = 0; i < strMarketIDs.Length; i++)
				strMarketIDs[i] = strMarketIDs[i].Substring(1, strMarketIDs[i].Length - 2);

			return strMarketIDs;
		}
	}

	public class LiveVideoDataItem
	{
		public LiveVideoDataItem(string marketId, string eventId)
		{
			// Stored market ids get a "1." prefix added to the parsed id.
			MarketId = "1." + marketId;
			EventId = eventId;
		}

		public string MarketId { get; set; }
		public string EventId { get; set; }
	}
}
