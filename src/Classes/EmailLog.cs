/*
 * Records a registered email address once, with a timestamp, in a text file in the application
 * data folder. Each line reads "yyyy-MM-dd HH:mm;email". The duplicate check reads the file line
 * by line and compares the trimmed text after the first ';'.
 */
using System;
using System.IO;
using NortaTor.F;
using NortaTor.F.Data;

namespace NortaTor.Classes {
    public static class EmailLog {
        private const string fileName = "nortator_registered_email.txt";
        static string filePath = Path.Combine(AppData.FolderPath, fileName);
        const char sep = ';';

        /// <summary>
        /// Returns false when the file does not exist yet. Lines without a ';' are skipped, and
        /// only the part after the first ';' counts as the address.
        /// </summary>
        static bool DoesEmailExist(string newEmail) {
            newEmail = newEmail.Trim();
            if (!File.Exists(filePath)) return false;
            using (StreamReader sr = new StreamReader(filePath)) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    int index = line.IndexOf(sep);
                    if (index == -1) continue;
                    string email = line.Substring(index + 1).Trim();
                    if (email == newEmail) return true;
                }
            }
            return false;
        }
        public static void LogNewEmailIN(string newEmail) {
            if (DoesEmailExist(newEmail)) return;
            // The append flag creates the file on first use and otherwise adds to its end.
            using (StreamWriter sw = new StreamWriter(filePath, true))
                sw.WriteLine(CorrectTime.Now.ToString("yyyy-MM-dd HH:mm") + sep + newEmail);
        }
    }
}
