// Stand-in: a small replacement of the outside settings library (BV.Settings), written from its
// callers (SettingsHandler, UserSettings, DataUc, MarketSearch, ToolStopLossTypes, FrmMain).
// A per-user key/value store; all users are kept in one XML file, settings.xml, in FilePath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace BV.Settings
{
    public class ProgramSettings
    {
        public const string DefaultUser = "__DEFAULT__";
        private const string FileName = "settings.xml";

        /// <summary>
        /// user -> (key -> value)
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> users;
        private string loadedFrom;

        public ProgramSettings()
        {
            User = DefaultUser;
        }

        /// <summary>
        /// Folder of the settings file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// User whose values are read and written.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// While true every Get returns its default.
        /// </summary>
        public bool ReturnDefaultValues { get; set; }

        public void UserNameSetDefault()
        {
            User = DefaultUser;
        }

        #region Get

        public bool GetBool(object key, bool def)
        {
            return bool.TryParse(Read(key), out var v) ? v : def;
        }

        public int GetInt(object key, int def)
        {
            return int.TryParse(Read(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : def;
        }

        public int GetInt(object key, int def, Func<int, bool> valid)
        {
            return int.TryParse(Read(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) && valid(v) ? v : def;
        }

        public double GetDouble(object key, double def)
        {
            return double.TryParse(Read(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : def;
        }

        public string GetString(object key)
        {
            return GetString(key, "");
        }

        public string GetString(object key, string def)
        {
            return Read(key) ?? def;
        }

        public string GetString(object key, string def, Func<string, bool> valid)
        {
            var v = Read(key);
            return v != null && valid(v) ? v : def;
        }

        #endregion

        #region Set

        public void SetBool(object key, bool value)
        {
            Write(key, value.ToString());
        }

        public void SetInt(object key, int value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetDouble(object key, double value)
        {
            Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public void SetString(object key, string value)
        {
            Write(key, value ?? "");
        }

        public void Remove(object key)
        {
            UserValues().Remove(key.ToString());
        }

        #endregion

        /// <summary>
        /// Writes every user's values to the file, creating the folder.
        /// </summary>
        public void SaveSettings()
        {
            var root = new XElement("settings");
            foreach (var user in Users())
            {
                var xUser = new XElement("user", new XAttribute("name", user.Key));
                foreach (var kv in user.Value)
                    xUser.Add(new XElement("item", new XAttribute("key", kv.Key), new XAttribute("value", kv.Value)));
                root.Add(xUser);
            }
            Directory.CreateDirectory(FilePath);
            new XDocument(root).Save(Path.Combine(FilePath, FileName));
        }

        private string Read(object key)
        {
            if (ReturnDefaultValues)
                return null;
            return UserValues().TryGetValue(key.ToString(), out var v) ? v : null;
        }

        private void Write(object key, string value)
        {
            UserValues()[key.ToString()] = value;
        }

        private Dictionary<string, string> UserValues()
        {
            var all = Users();
            if (!all.TryGetValue(User, out var values))
            {
                values = new Dictionary<string, string>();
                all.Add(User, values);
            }
            return values;
        }

        /// <summary>
        /// The file is read on first use after FilePath is set.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> Users()
        {
            if (users != null && loadedFrom == FilePath)
                return users;
            users = new Dictionary<string, Dictionary<string, string>>();
            loadedFrom = FilePath;
            var file = FilePath == null ? null : Path.Combine(FilePath, FileName);
            if (file != null && File.Exists(file))
            {
                foreach (var xUser in XDocument.Load(file).Root.Elements("user"))
                {
                    var values = new Dictionary<string, string>();
                    foreach (var item in xUser.Elements("item"))
                        values[(string)item.Attribute("key")] = (string)item.Attribute("value");
                    users[(string)xUser.Attribute("name")] = values;
                }
            }
            return users;
        }
    }
}
