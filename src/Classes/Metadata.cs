/*
 * Maps runner metadata keys to a display label and a visibility flag. Ten keys start visible and
 * fifteen start hidden. Each instance builds its own dictionary, so changing Visible on one does
 * not affect another. Dictionary.Add throws ArgumentException on a repeated key, so every key
 * added here must be unique.
 */
using System.Collections.Generic;

namespace NortaTor.Classes {
    public class Metadata {
        public Dictionary<string, MetadataItem> Podaci { get; private set; }

        public Metadata() {
            Podaci = new Dictionary<string, MetadataItem>();

            Podaci.Add("TRAINER_NAME", new MetadataItem("Trainer name", true));
            Podaci.Add("AGE", new MetadataItem("Age", true));
            Podaci.Add("WEIGHT_VALUE", new MetadataItem("Weight", true));
            Podaci.Add("FORM", new MetadataItem("Recent form", true));
            Podaci.Add("DAYS_SINCE_LAST_RUN", new MetadataItem("Days since last run", true));
            Podaci.Add("JOCKEY_CLAIM", new MetadataItem("Jockey claim", true));
            Podaci.Add("WEARING", new MetadataItem("Extra equipment", true));
            Podaci.Add("OFFICIAL_RATING", new MetadataItem("Official rating", true));
            Podaci.Add("ADJUSTED_RATING", new MetadataItem("Adjusted rating", true));
            Podaci.Add("JOCKEY_NAME", new MetadataItem("Jockey name", true));
            Podaci.Add("OWNER_NAME", new MetadataItem("Owner name", false));
            Podaci.Add("SEX_TYPE", new MetadataItem("Horse sex type", false));
            Podaci.Add("COLOUR_TYPE", new MetadataItem("Horse colour", false));
            Podaci.Add("BRED", new MetadataItem("Horse bred", false));
            Podaci.Add("FORECASTPRICE_NUMERATOR", new MetadataItem("Forecast price numerator", false));
            Podaci.Add("FORECASTPRICE_DENOMINATOR", new MetadataItem("Forecast price denominator", false));
            Podaci.Add("DAM_YEAR_BORN", new MetadataItem("Dam year born", false));
            Podaci.Add("DAM_BRED", new MetadataItem("Dam bred", false));
            Podaci.Add("DAM_NAME", new MetadataItem("Dam name", false));
            Podaci.Add("SIRE_YEAR_BORN", new MetadataItem("Sire year born", false));
            Podaci.Add("SIRE_BRED", new MetadataItem("Sire bred", false));
            Podaci.Add("SIRE_NAME", new MetadataItem("Sire name", false));
            Podaci.Add("DAMSIRE_YEAR_BORN", new MetadataItem("Damsire year born", false));
            Podaci.Add("DAMSIRE_BRED", new MetadataItem("Damsire bred", false));
            Podaci.Add("DAMSIRE_BORN", new MetadataItem("Damsire born", false));
        }
    }

    public class MetadataItem
    {
        public string Text { get; set; }
        public bool Visible { get; set; }

        public MetadataItem(string text, bool visible) {
            Text = text;
            Visible = visible;
        }
    }
}
