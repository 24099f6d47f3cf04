/*
 * Collects timestamped diagnostic messages in memory and, once a minute, appends them to a log
 * file in the application folder. NewMsg queues a message only when AppData.PrivateFeatures is
 * set. NewResponse queues one when two responses are more than twice FrmSuspended.RefreshInterval
 * apart. The list is shared between callers and the timer, so both sides take the lock, and the
 * timer copies and clears the list before writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
	public static class RecDataTesting
	{
		private class RecDataItem
		{
			public DateTime DateTime { get; set; }
			public string Message { get; set; }

			public RecDataItem(string message)
			{
				Message = message; DateTime = CorrectTime.Now;
			}

			public override string ToString()
			{
				return DateTime.ToString("yyyy-MM-dd HH:mm:ss.ff") + "\t" + Message;
			}
		}

		private static readonly Timer tim;
		private static readonly string logFileName;
		private static readonly List<RecDataItem> recDataItems;
		private static readonly object locker;
		private static DateTime prevRespTime;

		static RecDataTesting()
		{
			tim = new Timer { Interval = 60000, Enabled = true };
			recDataItems = new List<RecDataItem>();
			locker = new object();
			prevRespTime = DateTime.MinValue;

			logFileName = Path.Combine(AppData.FolderPath, "suspended_data_test.log");
			tim.Tick += Tim_Tick;
		}

		public static void NewMsg(string msg)
		{
		    if (!AppData.PrivateFeatures) return;
		    lock (locker)
		        recDataItems.Add(new RecDataItem(msg));
		}
		
		private static void Tim_Tick(object sender, EventArgs e)
		{
			try
			{
				LogData();
			}
			catch (Exception ex)
			{
				Logger.AddToLog(ex, LoggerMsgType.AppMsg);
			}
		}

		private static void LogData()
		{
			RecDataItem[] items;
			// Copying and clearing under the lock keeps the file write outside it, so NewMsg
			// callers wait only for the copy.
			lock (locker)
			{
				items = new RecDataItem[recDataItems.Count];
				recDataItems.CopyTo(items);
				recDataItems.Clear();
			}

			// Opens in append mode, creating the file on the first write; each item is written as
			// its timestamp, a tab and the message.
			using (StreamWriter sw = new StreamWriter(logFileName, true))
			{
				foreach (RecDataItem item in items) sw.WriteLine(item);
				sw.Close();
			}
		}

		public static void NewResponse()
		{
			// A RefreshInterval of 0 turns the check off and leaves prevRespTime unchanged.
			if (FrmSuspended.RefreshInterval == 0) return;
			if (prevRespTime != DateTime.MinValue)
			{
				double diff = (CorrectTime.Now - prevRespTime).TotalMilliseconds;
				// For example, with RefreshInterval 500, a 1200 ms gap exceeds 1000 and queues
				// "Response interval 1200 ms". The first response only records its time.
				if (diff > 2 * FrmSuspended.RefreshInterval)
					NewMsg($"Response interval {Math.Round(diff)} ms");
			}
			prevRespTime = CorrectTime.Now;
		}
	}
}
