/*
 * Watches a fixed folder of .ini files and, when a file that belongs to a known satellite is
 * written, rewrites it so that transponder entries already known as posts become empty lines, then
 * raises Finished. The static constructor builds the watcher for last-write changes only and
 * leaves event raising off; the Enabled property switches it on and off. Each change runs
 * Fs_Changed on a watcher thread. That method maps the file name to a SatData through
 * MacroManager, waits, skips the header, asks MacroManager.SatPostExists about each entry and
 * writes the result back over the same file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.F.FSuspended
{
    public static class IniFiles
    {
        /// <summary>
        /// Created once by the static constructor; Enabled reads and sets its EnableRaisingEvents.
        /// </summary>
        private static FileSystemWatcher fs;
        private const string INIS_FOLDER = @"D:\ini\";

        public static event EventHandler Finished;
        public const string FILE_EXTENSION = ".ini";

        public static bool Enabled
        {
            get { return fs.EnableRaisingEvents; }
            set { fs.EnableRaisingEvents = value; }
        }

        /// <summary>
        /// Only concatenates the folder and the name, so fileName must already carry its extension,
        /// as in "0007.ini".
        /// </summary>
        public static string GetFilePath(string fileName)
        {
            return INIS_FOLDER + fileName;
        }

        static IniFiles()
        {
            try
            {
                // Create a new FileSystemWatcher and set its properties.  
                fs = new FileSystemWatcher()
                {
                 Path = INIS_FOLDER,
                 NotifyFilter = NotifyFilters.LastWrite,
                };
                // Add event handlers.  
                fs.Changed += Fs_Changed;
            }
            catch (Exception ex)
            {
                MessageBox.Show("IniFiles: FileSystemWatcher is not initialized." + 
                    Environment.NewLine +
                    "Error Message: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs for every last-write event, so one save can trigger it more than once, and so can
        /// this method's own write. The rewritten content starts after the "0=" line and so no
        /// longer begins with "[SATTYPE]", which makes a second pass over it return at that check.
        /// </summary>
        private static void Fs_Changed(object sender, FileSystemEventArgs e)
        {
            SatData sd = MacroManager.IniFileNameToSatData(e.Name);
            // Names that match no SatData.IniFileNameExt are ignored, so other files in the folder
            // are left untouched.
            if (sd==null) return;

            // Worst case, a source transponder doesn't have any posts, thus, 
            // don't wait more than one second.
            const int waitMs=500;
            System.Threading.Thread.Sleep(waitMs);

            string fileContent="";
            try
            {
            using(StreamReader sr = new StreamReader(e.FullPath))
            {
                try
                {
                    string line = sr.ReadLine();
                    // Only files whose first line starts with "[SATTYPE]" are rewritten; an empty
                    // file is left as it is.
                    if (line == null || !line.StartsWith("[SATTYPE]")) return;

                    // Skip settings (header).
                    while ((line = sr.ReadLine())!=null && !line.StartsWith("0=")) ;

                    // A matched entry becomes an empty line, so the number of entry lines stays
                    // the same. SatPostExists reads the frequency from the first comma field after
                    // '=' and the symbol rate from the third.
                    while ((line = sr.ReadLine()) != null)
                    {
                        bool postExists = MacroManager.SatPostExists(line, sd);
                        fileContent += (postExists ? "" : line) + Environment.NewLine;
                    }
                }
                catch (Exception)
                {
                    // Any read or parse failure, such as int.Parse throwing inside SatPostExists,
                    // abandons the pass before anything is written, so the file keeps its old
                    // content.
                    return;
                }
            }

            // Write the new file contents.
            using (StreamWriter sw = new StreamWriter(e.FullPath))
            {
                // Replaces the whole file with the collected entries only; the header lines and
                // the "0=" line are not written back.
                sw.Write(fileContent);
            }
            }
            catch (IOException)
            {
                // IO failures, such as the file still being held open by its writer, skip the
                // rewrite, and Finished is not raised.
                return;
            }

            // Raised with a null sender and only after a completed rewrite. It runs on the
            // watcher's thread, not on the UI thread.
            Finished?.Invoke(null, EventArgs.Empty);
        }
    }
}
