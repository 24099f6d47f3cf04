/*
 * Loads numbered macro lines from an ini-style text file, steps through them one at a time, and
 * writes them back with any data collected for them. Start parses each non-empty line, drops the
 * lines that fail to parse and calls NextMacro, which raises StartCasMacro for the macro that is
 * now current. AddData filters raw text down to its Name, VID and CAS lines and keeps it only when
 * the CAS line qualifies. SaveToFile writes each macro's line followed by that data.
 */
using NortaTor.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace NortaTor.F.FSuspended
{
    public class CasMacros
    {
        private string IniFileName { get; set; }
        private List<CasMacro> macros = new List<CasMacro>();
        /// <summary>
        /// -1 means there is no current macro, both before Start and after the list has been
        /// stepped past its end.
        /// </summary>
        private int macrosIndex = -1;
        public CasMacros(string iniFileName)
        {
            IniFileName = iniFileName;
        }
        public void Start()
        {
            try
            {
                using (var sr = new StreamReader(IniFileName))
                {
                    // Splitting on Environment.NewLine with RemoveEmptyEntries drops blank lines,
                    // so the blank separators that SaveToFile writes are not read back as entries.
                    var lines = sr.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var iniLine in lines)
                    {
                        macros.Add(CasMacro.Create(iniLine));
                    }
                    // Create returns null for a line it cannot parse, and removing those keeps
                    // every index in macros pointing at a real macro.
                    macros.RemoveAll(it => (it == null));
                    NextMacro();
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
        public CasMacro CurrentMacro
        {
            get
            {
                if (macrosIndex < 0)
                {
                    return null;
                }
                return macros[macrosIndex];
            }
        }
        public void NextMacro()
        {
            // The index is incremented before the comparison, so the first call from -1 selects
            // index 0. Past the last macro the index goes back to -1: CurrentMacro then yields
            // null, no event is raised, and the next call starts again at the first macro.
            if (++macrosIndex < macros.Count)
            {
                StartCasMacro?.Invoke(macros[macrosIndex], EventArgs.Empty);
            }
            else
            {
                macrosIndex = -1;
            }
        }
        public void SaveToFile()
        {
            try
            {
                using (var sw = new StreamWriter(IniFileName))
                {
                    foreach (var macro in macros)
                    {
                        sw.WriteLine(macro.IniLine);
                        if (macro.Data != null)
                        {
                            sw.WriteLine(macro.Data);
                        }
                        sw.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }
        public event EventHandler StartCasMacro;
    }
    public class CasMacro
    {
        public static CasMacro Create(string iniLine)
        {
            try
            {
                // For "7=..." the text before '=' parses to 7, and CasFileName becomes
                // "cas07.mrf". A line without '=' makes Substring throw on index -1, a non-numeric
                // prefix makes int.Parse throw, and both end in null.
                var equalIndex = iniLine.IndexOf('=');
                var number = iniLine.Substring(0, equalIndex);
                return new CasMacro
                {
                    IniLine = iniLine,
                    Number = int.Parse(number)
                };
            }
            catch
            {
                return null;
            }
        }
        public string IniLine { get; set; }
        public int Number { get; set; }
        public string CasFileName => $"cas{Number.ToString("00")}.mrf";
        public string Data { get; set; }
        public void AddData(string s)
        {
            Data = ProcessData(s);
        }
        private string ProcessData(string s)
        {
            var ssplit = s.SplitNL();
            var lines = new List<string>();
            foreach (var line in ssplit)
            {
                try
                {
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }
                    // Drops the first two characters of each line. A line shorter than that throws
                    // and is skipped by the empty catch.
                    var line2 = line.Substring(2);
                    if (line2.StartsWith("Name") || line2.StartsWith("VID") || line2.StartsWith("CAS"))
                    {
                        lines.Add(line2);
                    }
                }
                catch (Exception)
                {
                }
            }
            var cas = lines.FirstOrDefault(it => it.StartsWith("CAS"));
            if (cas == null)
            {
                return null;
            }
            // The data is kept only when the first CAS line contains "[BISS]" or "none".
            // Otherwise, or when no CAS line exists, Data becomes null and SaveToFile writes no
            // data for this macro.
            if (!cas.Contains("[BISS]") && !cas.Contains("none"))
            {
                return null;
            }
            return string.Join(Environment.NewLine, lines);
        }
        public override string ToString()
        {
            return CasFileName;
        }
    }
}
