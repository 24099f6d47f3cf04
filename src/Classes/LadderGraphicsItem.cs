/*
 * Keeps a fixed table of size presets for the vertical ladder, keyed 1 to 23, each pairing a cell
 * width and height, an extra first-column width and a smaller and larger font size. Callers read
 * the valid key range or a default key, then pass a chosen key to ApplySelectedValues, which saves
 * the key actually used in UserSettings and copies that preset into the static fields of
 * LadderGraphicsVert.
 */
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes {
    class LadderGraphicsItem {
        public int VisinaCelije { get; set; }
        public int SirinaCelije { get; set; }
        public int DimenzijaEkstraKolone { get; set; }
        public float FontManji { get; set; }
        public float FontVeci { get; set; }
        public LadderGraphicsItem(int sirinaCelije, int visinaCelije, int dimenzijaEkstraKolone, float fontManji, float fontVeci) {
            SirinaCelije = sirinaCelije;
            VisinaCelije = visinaCelije;
            DimenzijaEkstraKolone = dimenzijaEkstraKolone;
            FontManji = fontManji;
            FontVeci = fontVeci;
        }
        /// <summary>
        /// Keys run without gaps from 1 to 23; cell height grows by one pixel per key, while cell
        /// width only grows and the extra column only shrinks as the key rises.
        /// </summary>
        private static readonly Dictionary<int, LadderGraphicsItem> dictAllItems = new Dictionary<int, LadderGraphicsItem> {
            { 1, new LadderGraphicsItem(37, 12, 192, 7.0f, 7.1f) },
            { 2, new LadderGraphicsItem(37, 13, 192, 7.0f, 7.3f) },
            { 3, new LadderGraphicsItem(37, 14, 192, 7.0f, 7.5f) },
            { 4, new LadderGraphicsItem(40, 15, 177, 7.2f, 8.2f) },
            { 5, new LadderGraphicsItem(42, 16, 167, 8.0f, 9.2f) },
            { 6, new LadderGraphicsItem(45, 17, 152, 8.4f, 9.5f) },
            { 7, new LadderGraphicsItem(45, 18, 152, 8.4f, 9.7f) },
            { 8, new LadderGraphicsItem(46, 19, 147, 8.4f, 10f) },
            { 9, new LadderGraphicsItem(46, 20, 147, 8.7f, 10.8f) },
            { 10, new LadderGraphicsItem(46, 21, 147, 9.0f, 10.8f) },
            { 11, new LadderGraphicsItem(48, 22, 137, 9.5f, 11.5f) },
            { 12, new LadderGraphicsItem(48, 23, 137, 9.5f, 11.5f) },
            { 13, new LadderGraphicsItem(50, 24, 127, 9.5f, 11.5f) },
            { 14, new LadderGraphicsItem(52, 25, 117, 9.8f, 11.8f) },
            { 15, new LadderGraphicsItem(52, 26, 117, 9.8f, 11.8f) },
            { 16, new LadderGraphicsItem(55, 27, 102, 10.2f, 12.2f) },
            { 17, new LadderGraphicsItem(58, 28, 87, 10.8f, 12.8f) },
            { 18, new LadderGraphicsItem(61, 29, 72, 11.4f, 13.4f) },
            { 19, new LadderGraphicsItem(61, 30, 72, 11.4f, 13.4f) },
            { 20, new LadderGraphicsItem(63, 31, 62, 12.0f, 14.5f) },
            { 21, new LadderGraphicsItem(63, 32, 62, 12.0f, 15.0f) },
            { 22, new LadderGraphicsItem(65, 33, 52, 12.0f, 15.0f) },
            { 23, new LadderGraphicsItem(65, 34, 52, 12.0f, 15.0f) },
        };
        /// <summary>
        /// Screen resolution only matters with small controls: they give 1 on a low-resolution
        /// monitor and 3 otherwise, and normal controls give 4 in both cases.
        /// </summary>
        public static int DefaultId() {
            if (Utils.LowMonitorRes) {
                return Utils.SmallCtrls ? 1 : 4;
            } else {
                return Utils.SmallCtrls ? 3 : 4;
            }
        }
        public static int MaxId {
            get {
                return dictAllItems.Keys.Max();
            }
        }
        /// <summary>
        /// Fixed at 7 rather than read from the table, unlike MaxId and MinId, which give 23 and 1
        /// for the current keys.
        /// </summary>
        public static int MaxIdSmallCtrls {
            get {
                return 7;
            }
        }
        public static int MinId {
            get {
                return dictAllItems.Keys.Min();
            }
        }
        public static void ApplySelectedValues(int id) {
            LadderGraphicsItem lgi;
            if (dictAllItems.ContainsKey(id)) {
                lgi = dictAllItems[id];
                UserSettings.VertLadderCellDimIndex = id;
            } else {
                // An unknown key falls back to the nearest key, so id 30 gives 23 and id 0 gives
                // 1; on a tie the strict comparison keeps whichever key was enumerated first, and
                // that key is both applied and saved.
                int key = dictAllItems.First().Key;
                foreach(var item in dictAllItems) {
                    if (System.Math.Abs(item.Key - id) < System.Math.Abs(key - id))
                        key = item.Key;
                }
                lgi = dictAllItems[key];
                UserSettings.VertLadderCellDimIndex = key;
            }
            LadderGraphicsVert.SirinaCjelije = lgi.SirinaCelije;
            LadderGraphicsVert.VisinaCjelije = lgi.VisinaCelije;
            LadderGraphicsVert.SirinaPrveKolone = lgi.DimenzijaEkstraKolone;
            // With small controls a wide extra column loses 130 pixels, so preset 4 gives 177 -
            // 130 = 47, while preset 16 keeps 102 because it is not above 140.
            if (Utils.SmallCtrls && LadderGraphicsVert.SirinaPrveKolone > 140)
                LadderGraphicsVert.SirinaPrveKolone -= 130;
            LadderGraphicsVert.FontManji = lgi.FontManji;
            LadderGraphicsVert.FontVeci = lgi.FontVeci;
        }
    }
}
