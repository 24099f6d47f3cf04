/*
 * Runs a sequence of external macro files, one checked satellite at a time, from a WinForms timer.
 * SetCheckedSatData picks satellites from the fixed satData list, and enabling the timer starts
 * the run. Each tick moves the phase one enum value on through NextPhase, raises MacroStarted,
 * runs that phase's macro and rearms the timer with that phase's wait. After ScanEnd and at Cas
 * the timer is left stopped until Continue is called. Once the list is exhausted, the state
 * returns to Idle and AllMacrosFinished is raised. The class also provides the lookups IniFiles
 * uses to map ini files to satellites and to test entries against the posts in DsSuspended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
    public static class MacroManager
    {
        private static List<SatData> satData;
        private static List<SatData> checkedSatData;
        /// <summary>
        /// Index into checkedSatData of the satellite being processed. A value of -1 means the run
        /// has not started or has finished, and CurrentSatData then returns null.
        /// </summary>
        private static int idxCSatData;
        private static MacroPhase phase;
        private static Timer tim;

        public static event EventHandler AllMacrosFinished;
        public static event EventHandler MacroStarted;

        public const string MACRO_FOLDER = @"D:\macro\";
        public const string MACRO_SUFIX = ".mrf";

        public static List<SatData> SatData => satData;

        public static DsSuspended DsSuspended {get;set;}

        public static MacroPhase Phase => phase;

        /// <summary>
        /// Reset runs last, so the index is -1 and the phase is Idle before the first tick.
        /// </summary>
        static MacroManager()
        {
            checkedSatData = new List<SatData>();
            satData = new List<SatData>()
            {
                new SatData("7e", "7°E", "0007"),
                new SatData("10e", "10°E", "0010"),
                new SatData("16e", "16°E", "0016"),
                new SatData("21e", "21°E", "0021"),
                new SatData("23e", "23°E", "0023"),
                new SatData("1w", "1°W", "0001"),
                new SatData("8w", "8°W", "0008"),
                new SatData("12w", "12°W", "0012"),
                new SatData("11w", "11°W", "0011"),
                new SatData("3e", "3°E", "3000"),
                new SatData("3w", "3°W", "0003"),
                new SatData("28e", "28°E", "0028"),
                new SatData("24w", "24°W", "0024"),
                new SatData("30w", "30°W", "0030"),
                new SatData("39e", "39°E", "0039"),
                new SatData("42e", "42°E", "0042"),
                new SatData("22w", "22°W", "0022"),
            };
            tim=new Timer();   
            tim.Tick+=Tim_Tick;
            Reset();
        }

        public static bool Enabled
        {
            get { return tim.Enabled; }
            set { tim.Enabled = value; }
        }
        
        public static SatData CurrentSatData =>
            idxCSatData == -1 ? null : checkedSatData[idxCSatData];

        /// <summary>
        /// The index advances only on the first tick or after a Cas phase, so every phase of one
        /// satellite runs before the next satellite starts.
        /// </summary>
        public static void Tim_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first means a tick cannot fire again while RunMacro blocks for its
                // two-second sleep, and every early return leaves the timer stopped.
                tim.Stop();
                if (idxCSatData==-1 || phase==MacroPhase.Cas) ++idxCSatData;
                // With two checked satellites, the tick that follows the second satellite's Cas
                // makes the index 2, which ends the run.
                if (idxCSatData >= checkedSatData.Count)
                {
                    idxCSatData = -1; phase = MacroPhase.Idle;
                    AllMacrosFinished?.Invoke(null, EventArgs.Empty);
                    return;
                }

                phase = phase.NextPhase();

                // Raised before the macro runs, so handlers already see the new Phase and
                // CurrentSatData, for example through GetStatus.
                MacroStarted?.Invoke(null, EventArgs.Empty);


                // Cas runs no macro and leaves the timer stopped; the next satellite starts only
                // after Continue.
                if (phase == MacroPhase.Cas) return;

                RunMacro();

                // After ScanEnd the timer also stays stopped, waiting for Continue.
                if (phase == MacroPhase.ScanEnd) return;

                // For example, Move waits 30 s, or 10 s when AppData.IsItMe is set, so the
                // interval becomes 30000 or 10000 ms.
                tim.Interval = GetMacroWaitSecs() * 1000;
                tim.Start();
            }
            catch (Exception ex)
            {
                // Errors, including the exceptions thrown for a phase without a macro name or
                // wait, are only logged, and the timer stays stopped.
                NortaTor.Classes.Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Resumes after a stop at ScanEnd or Cas; the tick 100 ms later advances to the next
        /// phase.
        /// </summary>
        public static void Continue()
        {
            tim.Interval = 100; tim.Start();
        }

        /// <summary>
        /// Does not stop the timer. SetCheckedSatData only appends, so this is what clears an
        /// earlier selection.
        /// </summary>
        public static void Reset()
        {
            checkedSatData.Clear(); 
            idxCSatData = -1; phase = MacroPhase.Idle;
        }

        public static string GetStatus()
        {
            return $"Sat: {CurrentSatData}, Phase: {Phase}";
        }

        /// <summary>
        /// Keeps the input order. Unknown short names give null from FirstOrDefault and are removed
        /// afterwards, while a name given twice is kept twice and processed twice.
        /// </summary>
        public static void SetCheckedSatData(IEnumerable<string> satPoss)
        {
            foreach (string sp in satPoss)
                checkedSatData.Add(satData.FirstOrDefault(it => it.ShortName == sp));
            checkedSatData.RemoveAll(it => it == null);
        }

        /// <summary>
        /// For example, ScanStart on the "7e" entry gives "ScanMacro7e1", and RunMacro then adds
        /// the ".mrf" suffix.
        /// </summary>
        private static string GetMacroFileName()
        {
            switch (phase)
            {
                case MacroPhase.Move: return "Move" + checkedSatData[idxCSatData].ShortName;
                case MacroPhase.ScanStart: return "ScanMacro" + checkedSatData[idxCSatData].ShortName + "1";
                case MacroPhase.ScanEnd: return "ScanMacro" + checkedSatData[idxCSatData].ShortName + "2";
                default:
                    throw new Exception("Error getting macro file name for " + phase);
            }
        }

        private static int GetMacroWaitSecs()
        {
            switch (phase)
            {
                case MacroPhase.Move: return AppData.IsItMe ? 10 : 30;
                case MacroPhase.ScanStart: return AppData.IsItMe ? 10 : 210;
                case MacroPhase.ScanEnd: return AppData.IsItMe ? 10 : 10;
                default:
                    throw new Exception("Error getting macro wait interval for " + phase);
            }
        }

        private static void RunMacro()
        {
            RunMacro(GetMacroFileName() + MACRO_SUFIX);
        }

        /// <summary>
        /// Opens the file through the shell with its associated program, blocks the calling thread
        /// for 2 s (the UI thread when called from a tick), then sends F7 to the active
        /// application.
        /// </summary>
        public static void RunMacro(string fileName)
        {
            System.Diagnostics.Process.Start(MACRO_FOLDER + fileName);
            System.Threading.Thread.Sleep(2000);
            SendKeys.SendWait("{F7}");
        }

        /// <summary>
        /// Exact, case-sensitive match on IniFileName plus ".ini"; for example, "0021.ini" gives
        /// the 21°E entry and any other name gives null.
        /// </summary>
        public static SatData IniFileNameToSatData(string fileName)
        {
            return satData.Where(it => it.IniFileNameExt == fileName).FirstOrDefault();
        }

        /// <summary>
        /// DsSuspended must be set before this runs. The method takes the text after the first '='
        /// (or the whole line when there is none), splits it on commas and reads fields 0 and 2. A
        /// post with a satellite position matches when the frequency is within 4, the symbol rate
        /// within 7 and the position within 0.9. For example, 11004 at 27507 matches a post of
        /// 11000 at 27500. Fewer than three fields, including an empty line, gives false, and
        /// non-numeric fields make int.Parse throw.
        /// </summary>
        public static bool SatPostExists(string line, SatData sd)
        {
            int idxEq = line.IndexOf('=');
            string[] pars = line.Substring(idxEq + 1).Split(',');
            if (pars.Length < 3) return false;
            int freq = int.Parse(pars[0]), srate = int.Parse(pars[2]);
            foreach (DsSuspended.PostsRow post in DsSuspended.Posts)
                if (Math.Abs(post.Frequency - freq) <= 4
                    && Math.Abs(post.SymbolRate - srate) <= 7
                    && !post.IsSatPositionNull() && Math.Abs(post.SatPosNumber - sd.SatPosNumber) <= 0.9)
                    return true;
            return false;
        }

        /// <summary>
        /// Cas wraps back to Move; any other phase becomes the enum value one above it.
        /// </summary>
        public static MacroPhase NextPhase(this MacroPhase mp)
        {
            if (mp == MacroPhase.Cas)
                return MacroPhase.Move;
            else
                return (MacroPhase)((int)mp + 1);
        }
    }

    /// <summary>
    /// One satellite position: its short name used in macro file names, its display text, its
    /// signed numeric position and the base name of its ini file.
    /// </summary>
    public class SatData
    {
        public string ShortName { get; set; }
        public string SatPos { get; set; }
        public double SatPosNumber { get; set; }
        public string IniFileName { get; set; }
        public string IniFileNameExt => IniFileName + ".ini";

        /// <summary>
        /// For example, "7°E" gives 7 and "30°W" gives -30. Any suffix other than "E" counts as
        /// negative. Null, empty or unparseable text gives 0. The number is parsed with the current
        /// culture.
        /// </summary>
        public static double SatPosToNumber(string satPos)
        {
            try
            {
                if (string.IsNullOrEmpty(satPos)) return 0;

                string[] sps = satPos.Split('°');
                return double.Parse(sps[0]) * (sps[1] == "E" ? 1 : -1);
            }
            catch
            {
                return 0;
            }
        }

        public SatData(string shortName, string satPos, string iniFileName)
        {
            ShortName = shortName; SatPos = satPos;
            SatPosNumber = SatPosToNumber(satPos); IniFileName = iniFileName;
        }

        /// <summary>
        /// GetStatus shows this display text after "Sat:".
        /// </summary>
        public override string ToString()
        {
            return SatPos;
        }
    }

}
