using System;
using System.Diagnostics;
using System.IO;

namespace NortaTor.Classes
{
    /// <summary>
    /// Program log. Entries are appended to a file under AppData.FolderPath (API entries to
    /// API.ImeFajla) and raised through AddedToLog; the form that shows UserMsg entries subscribes
    /// there. The logger itself never touches the UI, so it can be called from any thread and
    /// when no form exists.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// File of the AppMsg and UserMsg entries, in AppData.FolderPath.
        /// </summary>
        public const string ImeFajla = "app.log";

        private static readonly object locker = new object();

        /// <summary>
        /// Raised after every entry, on the thread that logged it.
        /// </summary>
        public static event AddedToLogDelegate AddedToLog;

        public static void AddToLog(string message, LoggerMsgType type)
        {
            Upisi(type == LoggerMsgType.API ? API.ImeFajla : ImeFajla, type + ": " + message);
            AddedToLog?.Invoke(message, type);
        }

        public static void AddToLog(Exception ex, LoggerMsgType type = LoggerMsgType.AppMsg)
        {
            // The file gets the whole exception (stack trace included), listeners only its message.
            Upisi(type == LoggerMsgType.API ? API.ImeFajla : ImeFajla, type + ": " + ex);
            AddedToLog?.Invoke(ex.Message, type);
        }

        /// <summary>
        /// Time-stamped debug line (debug output only).
        /// </summary>
        public static void OutputEventTime(string text)
        {
            Debug.WriteLine(CorrectTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }

        private static void Upisi(string imeFajla, string tekst)
        {
            try
            {
                lock (locker)
                {
                    Directory.CreateDirectory(AppData.FolderPath);
                    File.AppendAllText(Path.Combine(AppData.FolderPath, imeFajla),
                        CorrectTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + tekst + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // A log that cannot be written must not break the caller (often a catch block).
                Debug.WriteLine("Logger: " + ex.Message);
            }
        }
    }
}
