/*
 * Holds the lookup data for market navigation (countries, event types and market sorts) and moves
 * it into and out of the navigation check-box combos. LoadAll must run first: it stores the async
 * RPC client that LoadMarketTypes later reuses, and it fills the static lists that BindComboBoxes
 * reads. Selections leave the combos either as sets of ids or names, or as '&'-joined header
 * strings. A market-type selection can also be parked in a static set and reapplied after the list
 * is reloaded.
 */
using BV.Settings;
using NortaTor.Classes.Json;
using NortaTor.Classes.TO;
using PresentationControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NortaTor.F.Data;
using System.Threading.Tasks;

namespace NortaTor.Classes.MarketNavigation {
    public static class LookupTables {
        private const string folderName = "LookupTables";
        /// <summary>
        /// Set by LoadAll and used by each later LoadMarketTypes call, which runs off the UI
        /// thread.
        /// </summary>
        private static JsonAsyncRpcClient client;

        public static List<CountryCodeResult> Countries { get; private set; }
        public static List<EventTypeResult> EventTypes { get; private set; }
        public static List<MarketSortResult> MarketSorts { get; private set; }

        #region Loading
        /// <summary>
        /// The steps run in order inside one try. Market sorts come from a local enum, so they
        /// exist even if the client fails, and country names can only be attached once Countries is
        /// set. Any exception is logged and leaves the lists of the later steps as they were, which
        /// is null on the first call.
        /// </summary>
        public static void LoadAll() {
            client = BfDataSupplier.AsyncClient;
            try {
                LoadMarketSorts();
                EventTypes = client.ListEventTypes();
                Countries = client.ListCountries();
                LoadCountryNames();
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Reads tab-separated code and name lines from countries.txt in the app data folder. Lines
        /// with fewer than two fields and codes not in Countries are skipped, and a code listed
        /// twice keeps the later name. For example "GB\tUnited Kingdom" renames the country whose
        /// CountryCode is "GB". A missing file throws into LoadAll's catch.
        /// </summary>
        private static void LoadCountryNames() {
            using (StreamReader sr = new StreamReader(Path.Combine(AppData.FolderPath, folderName, "countries.txt"))) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    string[] delovi = line.Split('\t');
                    if (delovi.Length < 2) continue;
                    var country = Countries.Find(it => it.CountryCode == delovi[0]);
                    if (country != null) {
                        country.CountryName = delovi[1];
                    }
                }
            }
        }

        /// <summary>
        /// Adds one entry per MarketSort value, in the order Enum.GetValues returns them, which is
        /// by underlying value.
        /// </summary>
        private static void LoadMarketSorts() {
            MarketSorts = new List<MarketSortResult>();
            foreach (var x in Enum.GetValues(typeof(MarketSort))) {
                MarketSorts.Add(new MarketSortResult((MarketSort)x));
            }
        }

        #endregion

        public static void BindComboBoxes(CheckBoxComboBox chcmbCountries, CheckBoxComboBox chcmbEventTypes, CheckBoxComboBox chcmbMarketTypes, ComboBox cmbMNavMarketSort, CheckBoxComboBox chcmbActiveBetsEventTypes) {
            // Countries stays null if LoadAll failed before the list was set; the box is then empty.
            if (Countries != null) {
                foreach (var country in Countries.OrderBy(it => it.CountryName)) {
                    chcmbCountries.Items.Add(country);
                }
            }
            chcmbCountries.ValueMember = "Checked";
            chcmbCountries.WatermarkText = "Countries...";
            chcmbCountries.DisplayText();

            if (EventTypes != null) {
                // Both sport boxes get the same event types, busiest first (descending
                // MarketCount).
                foreach (var et in EventTypes.OrderByDescending(it => it.MarketCount)) {
                    chcmbEventTypes.Items.Add(et);
                }
                chcmbEventTypes.ValueMember = "Checked";
                chcmbEventTypes.WatermarkText = "Sports...";
                chcmbEventTypes.DisplayText();

                foreach (var et in EventTypes.OrderByDescending(it => it.MarketCount)) {
                    chcmbActiveBetsEventTypes.Items.Add(et);
                }
                chcmbActiveBetsEventTypes.ValueMember = "Checked";
                chcmbActiveBetsEventTypes.WatermarkText = "Sports...";
                chcmbActiveBetsEventTypes.DisplayText();
            }

            // The market-type box stays empty here; its items come later from the async
            // LoadMarketTypes, once sports are selected.
            chcmbMarketTypes.WatermarkText = "Market types...";
            chcmbMarketTypes.DisplayText();
            cmbMNavMarketSort.DataSource = MarketSorts;
            cmbMNavMarketSort.DisplayMember = "Name";
            cmbMNavMarketSort.ValueMember = "Id";
            // Binding a data source selects its first item, so clearing SelectedItem afterwards
            // leaves no sort chosen.
            cmbMNavMarketSort.SelectedItem = null;
        }

        public static async Task LoadMarketTypes(CheckBoxComboBox chcmbMarketTypes, CheckBoxComboBox chcmbEventTypes) {
            // The checked sports are read on the UI thread and the client call runs off it. After
            // await, execution resumes on the UI context, so Items can be changed there.
            var selEventTypes = SelectedEventTypes(chcmbEventTypes);
            var mts = await Task.Run(() => LoadMarketTypes(selEventTypes));
            // After a failed client call the list keeps what it held, so the next drop-down tries
            // again.
            if (mts == null) return;
            chcmbMarketTypes.Items.Clear();
            foreach (var mt in mts.OrderByDescending(it => it.MarketCount)) {
                chcmbMarketTypes.Items.Add(mt);
            }
        }

        /// <summary>
        /// Needs LoadAll to have set client first. The raw types are grouped for display,
        /// CreateOthersForSoccer runs only when the single selected id is "1", and the result is
        /// sorted ascending by MarketCount. The async overload re-sorts it descending for display.
        /// A null from the client is passed through as null.
        /// </summary>
        public static List<MarketTypeResult> LoadMarketTypes(HashSet<string> selEventTypes) {
            var mts = client.ListMarketTypes(selEventTypes);
            if (mts == null) return null;
            mts = MarketTypesGrouping.GroupMarketTypes(mts);
            if(selEventTypes.Count == 1 && selEventTypes.First() == "1") //selektovan je samo fudbal
                MarketTypesGrouping.CreateOthersForSoccer(mts);
            return mts.OrderBy(it => it.MarketCount).ToList();
        }

        private const string separator = "&";
        /// <summary>
        /// Clears the box, then uses each '&amp;'-separated piece of str as a key into
        /// CheckBoxItems, with the same separator the *Header methods join with. Empty pieces are
        /// dropped, so "A&amp;&amp;B" checks A and B. A key with no item throws, is logged, and the
        /// remaining keys are still tried.
        /// </summary>
        public static void SelectItems(CheckBoxComboBox chcmb, string str) {
            chcmb.ClearSelection();
            string[] delovi = str.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var x in delovi) {
                try {
                    ((CheckBox)chcmb.CheckBoxItems[x]).Checked = true;
                }
                catch (Exception ex) {
                    Logger.AddToLog(ex, LoggerMsgType.AppMsg);
                }
            }
        }

        /// <summary>
        /// Returns the checked countries as codes, or as display names when fullName is true. The
        /// set drops duplicates and is empty when nothing is checked.
        /// </summary>
        public static HashSet<string> SelectedCountries(CheckBoxComboBox chcmbCountries, bool fullName =false) {
            HashSet<string> set = new HashSet<string>();
            var list = chcmbCountries.CheckBoxItems.Where(it=>it.Checked);
            foreach (var x in list) {
                if (fullName)
                    set.Add(((CountryCodeResult)x.ComboBoxItem).CountryName);
                else
                    set.Add(((CountryCodeResult)x.ComboBoxItem).CountryCode);
            }
            return set;
        }

        public static string SelectedCountriesHeader(CheckBoxComboBox chcmbCountries, bool fullName = false) {
            var set = SelectedCountries(chcmbCountries, fullName);
            return string.Join(separator, set);
        }


        /// <summary>
        /// Yields event type ids, the form that ListMarketTypes is given; the header variant below
        /// joins names instead.
        /// </summary>
        public static HashSet<string> SelectedEventTypes(CheckBoxComboBox chcmbEventTypes) {
            HashSet<string> set = new HashSet<string>();
            var list = chcmbEventTypes.CheckBoxItems.Where(it => it.Checked);
            foreach (var x in list) {
                set.Add(((EventTypeResult)x.ComboBoxItem).EventType.Id);
            }
            return set;
        }

        public static string SelectedEventTypesHeader(CheckBoxComboBox chcmbEventTypes) {
            HashSet<string> set = new HashSet<string>();
            var list = chcmbEventTypes.CheckBoxItems.Where(it => it.Checked);
            foreach (var x in list) {
                set.Add(((EventTypeResult)x.ComboBoxItem).EventType.Name);
            }
            return string.Join(separator, set);
        }

        /// <summary>
        /// With ungroup, each checked group is expanded into its underlying market types through
        /// UngroupMarketTypes, and the set merges any type that two groups share. Without ungroup,
        /// the grouped names are returned as shown.
        /// </summary>
        public static HashSet<string> SelectedMarketTypes(CheckBoxComboBox chcmbMarketTypes, bool ungroup) {
            HashSet<string> set = new HashSet<string>();
            var list = chcmbMarketTypes.CheckBoxItems.Where(it => it.Checked);
            foreach (var x in list) {
                if (ungroup) {
                    foreach (var y in MarketTypesGrouping.UngroupMarketTypes(((MarketTypeResult)x.ComboBoxItem).MarketType)) {
                        set.Add(y);
                    }
                }
                else
                    set.Add(((MarketTypeResult)x.ComboBoxItem).MarketType);
            }
            return set;
        }

        public static string SelectedMarketTypesHeader(CheckBoxComboBox chcmbMarketTypes) {
            HashSet<string> set = SelectedMarketTypes(chcmbMarketTypes, false);
            return string.Join(separator, set);
        }

        /// <summary>
        /// Holds the last saved grouped market-type names. It starts empty, so a load before any
        /// save only clears the box.
        /// </summary>
        private static HashSet<string> marketTypesSelection = new HashSet<string>();

        public static void SaveMarketTypesSelection(CheckBoxComboBox chcmbMarketTypes) {
            try {
                marketTypesSelection = SelectedMarketTypes(chcmbMarketTypes, false);
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// Clears the box, then re-checks the items whose Text is in the saved set. Calling
        /// SaveMarketTypesSelection before the items are replaced, and this method after, lets the
        /// choice survive a reload. An empty saved set leaves everything unchecked.
        /// </summary>
        public static void LoadMarketTypesSelection(CheckBoxComboBox chcmbMarketTypes) {
            try {
                chcmbMarketTypes.ClearSelection();
                if (marketTypesSelection.Count > 0) {
                    foreach (var x in chcmbMarketTypes.CheckBoxItems) {
                        x.Checked = marketTypesSelection.Contains(x.Text);
                    }
                }
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static List<CheckBoxComboBoxItem> GetSelection(CheckBoxComboBox chcmb) {
            return chcmb.CheckBoxItems.Where(it => it.Checked).ToList();
        }
    }
}
