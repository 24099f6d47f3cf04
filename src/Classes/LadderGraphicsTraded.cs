/*
 * Draws a vertical ladder of traded volume onto a bitmap Graphics sized by the control in Ctrl,
 * with prices in a gray first column and traded amounts beside them on white. CrtajPodatke works
 * out how many rows fit, redraws the grid through CrtajPozadinu only when the top price index
 * changes, and writes each row through UpisiTextUCjeliju. Ctrl must be set before any drawing, and
 * the last top index is kept in static state between calls.
 */
using NortaTor.Classes.TO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes {
    public static class LadderGraphicsTraded {
        private const int sirinaCjelije = 50;
        private const int visinaCjelije = 24;
        private static int oldIndeksPrveKvote = -1;
        private const float fontManji = 9f;
        private const float fontVeci = 11f;
        static List<string> oldLoveZaIspis = new List<string>();

        public static Control Ctrl { get; set; }
        public static void CrtajPozadinu(Graphics gBmp) {
            int width = Ctrl.ClientSize.Width;
            int height = Ctrl.ClientSize.Height;
            using (SolidBrush brush = new SolidBrush(Color.White)) {
                brush.Color = LadderColor.Gray;
                gBmp.FillRectangle(brush, 0, 0, sirinaCjelije, height);
                brush.Color = Color.White;
                gBmp.FillRectangle(brush, sirinaCjelije, 0, width - sirinaCjelije, height);
            }
            using (Pen pen = new Pen(Color.Black)) {
                gBmp.DrawLine(pen, 0, 0, width, 0);
                // Lines fall every 24 pixels down to the client height, matching the row positions
                // computed in UpisiTextUCjeliju.
                for (int y = visinaCjelije; y <= height; y += visinaCjelije) {
                    gBmp.DrawLine(pen, 0, y, width, y);
                }
                gBmp.DrawLine(pen, sirinaCjelije, 0, sirinaCjelije, height);
            }
        }
        public static void ResetOldLoveZaIspis() {
            oldLoveZaIspis = new List<string>();
        }
        private static void UpisiTextUCjeliju(Graphics gBmp, int kolona, int red, string str, bool bold, LadderRotation rotation, bool traded = false, bool lova = false) {
            Font font = null;
            if (!lova)
                font = NapraviFont(bold);
            else
                font = NapraviFont(bold, true);
            int x = (kolona - 1) * sirinaCjelije + 1;
            int y = (red - 1) * visinaCjelije + 1;
            SizeF size = gBmp.MeasureString(str, font);
            int horizontalOffset;
            // Traded amounts in column 2 are right-aligned to end 100 pixels past that column's
            // left edge at x = 51; other text is centred, so a 30-pixel-wide string in column 1
            // gets offset (50 - 30) / 2 - 1 = 9.
            if (traded && kolona == 2) {
                horizontalOffset = 100 - (int)size.Width;
            } else {
                horizontalOffset = (int)((sirinaCjelije - size.Width) / 2) - 1;
            }
            int verticalOffset = (int)((visinaCjelije - size.Height) / 2);
            // Because the row is cleared before drawing, writing a price in column 1 also blanks
            // that row's volume area, so a volume from an earlier draw disappears when the row now
            // has none.
            ObojCjeliju(gBmp, red);
            gBmp.DrawString(str, font, Brushes.Black, x + horizontalOffset, y + verticalOffset);
        }
        private static void ObojCjeliju(Graphics gBmp, int red) {
            // Covers only the volume area, 106 pixels wide just right of the divider and inset
            // vertically so the grid lines stay visible.
            int bojaX = sirinaCjelije + 2;
            int bojaY = (red - 1) * visinaCjelije + 2;
            gBmp.FillRectangle(new SolidBrush(Color.White), bojaX, bojaY, 106, visinaCjelije - 3);
        }
        private static Font NapraviFont(bool bold, bool mali = false) {
            if (!bold)
                return new Font("Courier", mali ? fontManji : fontVeci, FontStyle.Regular);
            else
                return new Font("Courier", mali ? fontManji : fontVeci, FontStyle.Bold);
        }

        public static int CrtajPodatke(Graphics gBmp, List<PriceSize> tradedVolume, int indeksPrveKvote) {
            // Keeps a 2-pixel margin, so a 482-pixel client height gives 480 / 24 = 20 rows.
            int brojCjelija = (Ctrl.ClientSize.Height - 2) / visinaCjelije;
            double gornjaGranicaKvote;
            if (indeksPrveKvote == -1) {
                gornjaGranicaKvote = Kvota.MaxKvota;
                indeksPrveKvote = Kvota.MaxIndex;
            } else {
                gornjaGranicaKvote = Kvota.KvotaIndeksa(indeksPrveKvote);
            }
            if (indeksPrveKvote != oldIndeksPrveKvote) {
                CrtajPozadinu(gBmp);
            }
            oldIndeksPrveKvote = indeksPrveKvote;
            List<string> loveZaIspis = Kvota.KvoteZaIspisVert(gornjaGranicaKvote, brojCjelija);
            List<string> newOldLoveZaIspis = new List<string>();
            int red = 1;
            foreach (string kvota in loveZaIspis) {
                UpisiTextUCjeliju(gBmp, 1, red, kvota, true, LadderRotation.None, true);
                // Volumes are matched by formatted price string, not by numeric value, and the
                // first match wins.
                PriceSize velicina = tradedVolume.Where(it => Kvota.ToString(it.Price) == kvota).FirstOrDefault();
                if (velicina != null) {
                    // Size is rounded and grouped by thousands, so 1234.6 prints as 1,235 after
                    // the currency sign.
                    string str = UserSettings.CurrencySign + ((int)(System.Math.Round(velicina.Size))).ToString("#,##0");
                    ObojCjeliju(gBmp, red);
                    UpisiTextUCjeliju(gBmp, 2, red, str, true, LadderRotation.None, true);
                } else {
                    newOldLoveZaIspis.Add("");
                }
                red++;
            }
            oldLoveZaIspis = newOldLoveZaIspis;
            // Returns the index actually used, so a -1 request comes back as Kvota.MaxIndex for
            // the caller to keep.
            return indeksPrveKvote;
        }
    }
}
