/*
 * Samples the number of USER objects the current process holds through the Win32 GetGuiResources
 * call, and appends each sample with its time to a log file in the app's data folder. Callers use
 * IsItTime to space samples out, because Check stores the sampling time that IsItTime compares
 * against. Each sample is also kept in an in-memory list.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace NortaTor.Classes
{
    public static class UserObjects
    {
        private const string fileName = "user_objects.log";

        [DllImport("User32", EntryPoint = "GetGuiResources")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        private static int GetUserObjectsCount()
        {
            try
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    return GetGuiResources(currentProcess.Handle, 1); // 1 for 'User Objects', 0 for 'GDI Objects'
                }
            }
            catch (Exception)
            {
                // Any failure reading the count yields -1, which Check logs and returns like a
                // real count.
                return -1;
            }
        }

        private static DateTime lastChecked = DateTime.MinValue;

        private static readonly List<UserObjectsCheck> checkItems = new List<UserObjectsCheck>();

        public static bool IsItTime()
        {
            // True once more than 59 seconds have passed since the last Check; with lastChecked at
            // DateTime.MinValue the first call is true.
            return (CorrectTime.Now - lastChecked).TotalSeconds > 59;
        }

        public static int Check()
        {
            lastChecked = CorrectTime.Now;
            int uc = GetUserObjectsCount();
            UserObjectsCheck uoc = new UserObjectsCheck(lastChecked, uc);
            checkItems.Add(uoc);
            AddToLog(uoc);
            return uc;
        }

        private static void AddToLog(UserObjectsCheck uoc)
        {
            try
            {
                // Opens in append mode, creating the file if missing; a write error is logged and
                // the sample then stays only in memory.
                using (StreamWriter sw = new StreamWriter(Path.Combine(AppData.FolderPath, fileName), true))
                {
                    sw.WriteLine(uoc);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
    }

    class UserObjectsCheck
    {
        public DateTime CheckedDT
        {
            get;
            set;
        }

        public int UOCount
        {
            get;
            set;
        }

        public UserObjectsCheck(DateTime checkedDT, int uoCount)
        {
            CheckedDT = checkedDT;
            UOCount = uoCount;
        }

        public override string ToString()
        {
            // One line per sample: time stamp, a tab, then the count.
            return CheckedDT.ToString("yy-MM-dd HH:mm:ss") + "\t" + UOCount;
        }
    }
}
