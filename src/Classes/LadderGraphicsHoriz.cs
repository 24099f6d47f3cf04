/*
 * Draws a horizontal betting ladder onto a Graphics surface. Each price takes one column of width
 * sirinaCjelije. Five bands of height visinaCjelije hold, from top to bottom: cancel cells, one
 * side's volume, the prices, the other side's volume, and the other cancel cells, with a
 * stick-and-bar graph below them. A price's column is its Kvota.IndeksKvote minus the index of the
 * first shown price, plus one, and the rightmost column holds the last traded price, percentages
 * and sums. All state is static and shared: Ctrl's client size sets the layout, and CrtajPodatke
 * sets prvaKvota and popunjenaPolja, which CrtajStapiceStubice reads, so it must run first.
 */
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class LadderGraphicsHoriz
    {
        /// <summary>
        /// Point sizes of the small and large Courier fonts built by NapraviFont; the initial
        /// values match the normal set that InitSizes restores.
        /// </summary>
        public static float fontManji = 9f;
        public static float fontVeci = 11f;
        /// <summary>
        /// Cell width and height in pixels; every x and y computed in this class is a multiple of
        /// these, so changing them moves all cells, click regions and the graph origin.
        /// </summary>
        public static int sirinaCjelije = 50;
        public static int visinaCjelije = 26;
        public static int sirinaPoslednjeKolone = 127;
        /// <summary>
        /// Maps each price column drawn by the last CrtajPodatke to the band (2 or 4) used for its
        /// volume; it stays null until CrtajPodatke first runs, and CrtajStapiceStubice reads it.
        /// </summary>
        private static Dictionary<int, int> popunjenaPolja = null;
        /// <summary>
        /// Largest traded size in the current graph; CrtajStapiceStubice sets it before any
        /// ObojStubic call, and ObojStubic scales every bar height against it.
        /// </summary>
        private static double stubiciMaxLova;

        /// <summary>
        /// Chooses the compact or the normal set of fonts and cell sizes from Utils.SmallCtrls;
        /// call it before drawing, because all drawing and click mapping read these fields.
        /// </summary>
        public static void InitSizes()
        {
            if (Utils.SmallCtrls)
            {
                fontManji = 7f;
                fontVeci = 9f;
                sirinaCjelije = 33;
                visinaCjelije = 18;
                sirinaPoslednjeKolone = 86;
            }
            else
            {
                fontManji = 9f;
                fontVeci = 11f;
                sirinaCjelije = 50;
                visinaCjelije = 26;
                sirinaPoslednjeKolone = 127;
            }
        }

        public static int SirinaCjelije
        {
            get { return sirinaCjelije; }
        }

        public static int VisinaCjelije
        {
            get { return visinaCjelije; }
        }

        /// <summary>
        /// Paints the five band backgrounds and the graph area, then the cell grid; it draws no
        /// data, so the CrtajPodatke and graph calls come after it on the same bitmap.
        /// </summary>
        public static void CrtajPozadinu(Graphics gBmp, LadderRotation rotation)
        {
            int sirina = Ctrl.ClientSize.Width;
            int visina = Ctrl.ClientSize.Height;

            using (SolidBrush br = new SolidBrush(Color.White))
            {
                // siva za graf dela
                br.Color = LadderColor.Graph;
                // The graph area begins directly below the five bands, at 5 * visinaCjelije.
                gBmp.FillRectangle(br, 0, 5 * visinaCjelije, sirina, GrafStapiciRunnera.SirinaGrafaH + 1);
                // gornji deo za crveni cancel
                br.Color = LadderColor.White;
                gBmp.FillRectangle(br, 0, 0, sirina, visinaCjelije);
                // In Rotation0 band 2 takes the lay colour and band 4 the back colour; any other
                // rotation swaps them, matching the side mapping in the click methods.
                br.Color = rotation == LadderRotation.Rotation0 ? BetColor.Lay : BetColor.Back;
                gBmp.FillRectangle(br, 0, 1 * visinaCjelije, sirina, visinaCjelije);
                br.Color = LadderColor.Gray;
                gBmp.FillRectangle(br, 0, 2 * visinaCjelije, sirina, visinaCjelije);
                br.Color = rotation == LadderRotation.Rotation0 ? BetColor.Back : BetColor.Lay;
                gBmp.FillRectangle(br, 0, 3 * visinaCjelije, sirina, visinaCjelije);
                br.Color = LadderColor.White;
                gBmp.FillRectangle(br, 0, 4 * visinaCjelije, sirina, visinaCjelije);
            }

            // pravljenje ćelija
            using (Pen penBlue = new Pen(Color.Black))
            {
                // Vertical lines fall on each multiple of the cell width and stop at the top of
                // the graph, so the grid covers only the band area.
                for (int x = sirinaCjelije; x <= sirina; x += sirinaCjelije)
                {
                    gBmp.DrawLine(penBlue, x, 0, x, visina - GrafStapiciRunnera.SirinaGrafaH);
                }

                for (int y = 0; y <= visina - GrafStapiciRunnera.SirinaGrafaH; y += visinaCjelije)
                {
                    gBmp.DrawLine(penBlue, 0, y, sirina, y);
                }
            }
        }
        
        /// <summary>
        /// Draws the separator above the traded-volume bars, the latest size-change label, the
        /// traded bars with their sizes, and up to MaxVidljivihStapicaH sticks starting at a
        /// scroll-derived index. With crtajSamoStapice true, it clears the stick area and redraws
        /// only the sticks. It uses prvaKvota and popunjenaPolja from the last CrtajPodatke call.
        /// </summary>
        public static void CrtajStapiceStubice(Graphics g, GrafStapiciRunnera graf, int scrollStapici, bool crtajSamoStapice = false)
        {
            int sirina = Ctrl.ClientSize.Width;
            int visina = Ctrl.ClientSize.Height;
            
            using (Pen penBlue = new Pen(Color.Black))
            {
                // Horizontal line just above the strip of height SirinaDelaStubiciH at the bottom,
                // where the traded bars are drawn.
                g.DrawLine(penBlue, 0, visina - GrafStapiciRunnera.SirinaDelaStubiciH - 1, sirina, visina - GrafStapiciRunnera.SirinaDelaStubiciH - 1);

                if (graf == null)
                    return;

                int pozKvote;
                // Each pozKvote below is a one-based column: for example, a first index of 40 and
                // a price index of 45 give column 6.
                int indeksPrveKvote = Kvota.IndeksKvote(prvaKvota);

                if (!crtajSamoStapice)
                {
                    // The size-change label needs more than one stick; with zero or one stick
                    // nothing is written.
                    Stapic jedanStapic = (graf.Stapici != null && graf.Stapici.Count > 1) ? graf.PoslednjiStapic : null;
                    if (jedanStapic != null)
                    {
                        pozKvote = Kvota.IndeksKvote(jedanStapic.Kvota) - indeksPrveKvote + 1;
                        int opsegLovovi = 2;
                        // The label goes in the band opposite the volume in that column: 4 when
                        // the volume used band 2, otherwise 2. A column missing from the map
                        // defaults to band 2.
                        if (popunjenaPolja.ContainsKey(pozKvote))
                        {
                            opsegLovovi = popunjenaPolja[pozKvote] == 2 ? 4 : 2;
                        }
                        // The label is written only in columns 2 up to one less than sirina /
                        // SirinaCjelije. The bars and sticks below also allow that last value.
                        if (pozKvote > 1 && pozKvote < sirina / SirinaCjelije)
                        {
                            if (graf.PoslednjaPromenaLove != null)
                            {
                                UpisiPoslednjuLovuUCjeliju(g, opsegLovovi, pozKvote, Lova.ToString((double)graf.PoslednjaPromenaLove, null, 1e7));
                            }
                        }
                    }
                }

                if (graf.TradedPostoji && !crtajSamoStapice)
                {
                    // Bars are scaled relative to this maximum, so the largest traded size fills
                    // the whole bar strip.
                    stubiciMaxLova = graf.Traded.Max(it => it.Size);
                    foreach (PriceSize ps in graf.Traded)
                    {
                        pozKvote = Kvota.IndeksKvote(ps.Price) - indeksPrveKvote + 1;
                        if (pozKvote > 1 && pozKvote <= sirina / SirinaCjelije)
                        {
                            ObojStubic(g, pozKvote, ps.Size);
                            UpisiStubicLovuUCjeliju(g, pozKvote, ps.Size);
                        }
                    }
                }

                // crtanje stapića
                if (graf.StapiciPostoje)
                {
                    // Repaints the stick strip with the graph colour, leaving one pixel at each
                    // edge, so sticks from an earlier scroll position don't stay on screen.
                    if (crtajSamoStapice)
                    {
                        // brisanje stapića
                        using (SolidBrush brushGraph = new SolidBrush(LadderColor.Graph))
                        {
                            g.FillRectangle(brushGraph, 0, (5 * visinaCjelije) + 1, sirina, GrafStapiciRunnera.SirinaDelaStapiciH - 2);
                        }
                    }

                    List<Stapic> stapici = graf.Stapici;
                    int startIndex = 0;
                    // With more sticks than fit, broj is the number of possible start positions.
                    // For example, with 30 sticks and 20 visible, broj is 11. If MaxScrollValue
                    // were 100, each start spans about 9.09 scroll units, so a scroll of 50 gives
                    // start 5. A scroll of 100 gives 11, which is clamped to 10, showing sticks 10
                    // through 29.
                    if (stapici.Count > Stapic.MaxVidljivihStapicaH)
                    {
                        int broj = stapici.Count - Stapic.MaxVidljivihStapicaH + 1;
                        startIndex = (int)((double)scrollStapici / ((double)Stapic.MaxScrollValue / (double)broj));
                        if (startIndex == broj)
                            startIndex--;
                    }

                    // r walks the stick list while i counts screen rows, so the row position stays
                    // zero-based whatever the start index.
                    for (int r = startIndex, i = 0; r < stapici.Count && i < Stapic.MaxVidljivihStapicaH; r++, i++)
                    {
                        pozKvote = Kvota.IndeksKvote(stapici[r].Kvota) - indeksPrveKvote + 1;
                        if (pozKvote > 1 && pozKvote <= sirina / SirinaCjelije)
                        {
                            ObojStapic(g, pozKvote, i, stapici[r]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills one stick as a horizontal strip in column red, at stick row kol below the bands.
        /// The drawn top-left point is stored in stapic.Lokacija.
        /// </summary>
        public static void ObojStapic(Graphics g, int red, int kol, Stapic stapic)
        {
            int x = (red - 1) * sirinaCjelije + 1;
            int y = 5 * visinaCjelije + 1 + kol * Stapic.SirinaStapica;
            g.FillRectangle(new SolidBrush(stapic.Boja), x, y, sirinaCjelije, Stapic.SirinaStapica);
            // dodavanje lokacije stapica
            stapic.Lokacija = new Point(x, y);
        }

        /// <summary>
        /// The bar height is SirinaDelaStubiciH * lova / stubiciMaxLova, rounded, and the bar grows
        /// up from the control's bottom edge. For example, with a strip of 40 and a maximum of
        /// 1000, a size of 500 gives 20 pixels. Heights that round to zero are not drawn.
        /// </summary>
        public static void ObojStubic(Graphics g, int red, double lova)
        {
            int broj = (int)Math.Round((double)GrafStapiciRunnera.SirinaDelaStubiciH * lova / stubiciMaxLova);
            int x = (red - 1) * sirinaCjelije + 1;
            if (broj > 0)
            {
                g.FillRectangle(new SolidBrush(Stubic.BojaStubica), x, Ctrl.ClientSize.Height - broj, sirinaCjelije, broj);
            }
        }

        /// <summary>
        /// Writes a traded size in thousands with one decimal, so 2500 shows as "2.5". The text is
        /// centred horizontally in the column and vertically within a strip of height
        /// SirinaDelaStubiciH, measured from one cell height above the bottom.
        /// </summary>
        public static void UpisiStubicLovuUCjeliju(Graphics g, int red, double lova)
        {
            Font font = NapraviFont(false, true);
            int x = (red - 1) * sirinaCjelije + 1;
            int y = Ctrl.ClientSize.Height - visinaCjelije;
            string str = (lova / 1000).ToString("0.0");
            SizeF c = g.MeasureString(str, font);
            int paddingX = (int)((float)((sirinaCjelije - c.Width) / 2f));
            int paddingY = (int)((float)((GrafStapiciRunnera.SirinaDelaStubiciH - c.Height) / 2f));
            g.DrawString(str, font, Brushes.Black, (float)(x + paddingX), (float)(y + paddingY));
        }

        /// <summary>
        /// First displayed price, set by CrtajPodatke and used by CrtajStapiceStubice to place
        /// graph columns.
        /// </summary>
        private static double prvaKvota;
        /// <summary>
        /// Control whose ClientSize sets the width and height used by most methods here; it must be
        /// set before any drawing.
        /// </summary>
        public static Control Ctrl { get; set; }

        /// <summary>
        /// Arguments of the last full CrtajPodatke call, kept so the short overload can redraw with
        /// the same start index, colours and rotation.
        /// </summary>
        private static int oldIndeksPrveKvote;
        private static BojeZaKretanjeKvote oldBojeZaKK;
        private static LadderRotation oldRotation;
        /// <summary>
        /// Redraws with the remembered settings; it returns -1 without drawing when either the
        /// market or the runner is null.
        /// </summary>
        public static int CrtajPodatke(Graphics g, string marketId, Runner runner)
        {
            if (marketId != null && runner != null)
            {
                return CrtajPodatke(g, marketId, runner, oldIndeksPrveKvote, oldBojeZaKK, oldRotation);
            }
            return -1;
        }

        /// <summary>
        /// Writes the price row, matching-order entries, available volumes, last traded price and
        /// back/lay percentages, and returns the start index actually used. Passing -1 lets
        /// Kvota.PrvaKvotaZaIspisHoriz choose the start from the runner.
        /// </summary>
        public static int CrtajPodatke(Graphics gBmp, string marketId, Runner runner, int indeksPrveKvote, BojeZaKretanjeKvote bojeZaKretanjeKvote, LadderRotation rotation)
        {
            oldIndeksPrveKvote = indeksPrveKvote;
            oldBojeZaKK = bojeZaKretanjeKvote;
            oldRotation = rotation;

            // Number of columns including the summary column: for example, a width of 502 with
            // 50-pixel cells gives 10 columns, 9 of them prices.
            int brojRedova = (Ctrl.ClientSize.Width - 2) / sirinaCjelije;

            if (indeksPrveKvote == -1)
            {
                prvaKvota = Kvota.PrvaKvotaZaIspisHoriz(runner, brojRedova, out indeksPrveKvote);
            }
            else
            {
                prvaKvota = Kvota.KvotaIndeksa(indeksPrveKvote);
            }

            // oblast za markete
            List<string> listaOdd = Kvota.KvoteZaIspisHoriz(prvaKvota, brojRedova - 1);
            // Near the end of the price ladder fewer prices than columns come back, so the start
            // index is moved back by the shortfall and the list is fetched again. For example,
            // getting 6 of 9 prices moves the start back 3; the returned index reflects this
            // shift.
            if (listaOdd.Count < brojRedova - 1)
            {
                int broj = (brojRedova - 1) - listaOdd.Count;
                prvaKvota = Kvota.KvotaIndeksa(indeksPrveKvote = indeksPrveKvote - broj);
                listaOdd = Kvota.KvoteZaIspisHoriz(prvaKvota, brojRedova - 1);
            }

            int red = 1;

            // obojavanje last traded polja i pisanje cancel mo texta
            foreach (string str in listaOdd)
            {
                double dblKvota = 0;
                double.TryParse(str, out dblKvota);

                // Highlights the price cell in band 3 whose value equals the last traded price.
                if (runner.LastPriceTraded != null && runner.LastPriceTraded == dblKvota)
                    ObojCjeliju(gBmp, 3, red, bojeZaKretanjeKvote.BojaLastTradedKockiceColor);

                // A price with a matching order shows its price and the order's remaining stake in
                // two half-height lines instead of the plain price.
                Ordr mo = MatchingOrder.UzmiPrviMONaKvoti(marketId, runner.RunId, dblKvota);
                if (mo == null)
                {
                    UpisiTextUCjeliju(gBmp, 3, red, str, true, rotation, brojRedova, false, false, false, false);
                }
                else
                {
                    UpisiUCjeliju(gBmp, 3, red, str, UpisiUCjelijuEnum.MO_Kvota);
                    UpisiUCjeliju(gBmp, 3, red, mo.PreostaloLoveFormatirano(), UpisiUCjelijuEnum.MO_PreostaloLove);
                }
                red++;
            }

            // foo po LTP liniji
            List<double> listOdds = runner.ExchangePrices.AvailableToBack.Select(it => it.Price).Concat(runner.ExchangePrices.AvailableToLay.Select(it => it.Price)).ToList();

            // oblast za trzište i last traded dio i procenta posle traded dela
            red = 1;
            // Rebuilt on every call, so it only describes the columns drawn by this call.
            popunjenaPolja = new Dictionary<int, int>();
            List<PriceSize> availableToBack = runner.ExchangePrices.AvailableToBack;
            List<PriceSize> availableToLay = runner.ExchangePrices.AvailableToLay;
            foreach (string str2 in listaOdd)
            {
                double dblKvota = double.Parse(str2);
                int indeks = listOdds.IndexOf(dblKvota);

                var speciBack = availableToBack.Where(x => x.Price == dblKvota);
                if (speciBack.Count() > 0)
                {
                    // Back volume goes to band 2, or to band 4 when rotation is Rotation1, and
                    // that band is recorded for the column.
                    int opsegSpace = rotation == LadderRotation.Rotation1 ? 4 : 2;
                    UpisiTextUCjeliju(gBmp, opsegSpace, red, Lova.ToString(speciBack.First().Size, null, 1e7), false, rotation, brojRedova, false, false, false, true);
                    popunjenaPolja.Add(red, opsegSpace);
                }
                else
                {
                    var speciLay = availableToLay.Where(x => x.Price == dblKvota);
                    // Lay volume takes the other band. That band is recorded even when no lay
                    // volume exists, so every shown price column gets an entry.
                    int opsegSpace = rotation == LadderRotation.Rotation1 ? 2 : 4;
                    if (speciLay.Count() > 0)
                    {
                        UpisiTextUCjeliju(gBmp, opsegSpace, red, Lova.ToString(speciLay.First().Size, null, 1e7), false, rotation, brojRedova, false, false, false, true);
                    }
                    popunjenaPolja.Add(red, opsegSpace);
                }
                red++;
            }

            // The last traded price is also written in the summary column of the price band, in
            // its own colour, with at most two decimals.
            if (runner.LastPriceTraded != null)
            {
                // last traded cijeli dio
                ObojCjeliju(gBmp, 3, brojRedova, bojeZaKretanjeKvote.OldBojaLastTradedKockiceColor);
                UpisiTextUCjeliju(gBmp, 3, brojRedova, ((double)runner.LastPriceTraded).ToString("0.##"), true, rotation, brojRedova);
            }

            // procenti ispod poslednje kolone
            double iznosBack = availableToBack.Sum(it => it.Size * it.Price - it.Size);
            double iznosLay = availableToLay.Sum(it => it.Size);
            if (iznosBack + iznosLay != 0)
            {
                double procBack = Math.Round(iznosBack / (iznosBack + iznosLay) * 100.0);
                double procLay = Math.Round(iznosLay / (iznosBack + iznosLay) * 100.0);

                UpisiTextUCjeliju(gBmp, rotation == LadderRotation.Rotation1 ? 4 : 2, brojRedova, procBack + "%", true, rotation, brojRedova);
                UpisiTextUCjeliju(gBmp, rotation == LadderRotation.Rotation1 ? 2 : 4, brojRedova, procLay + "%", true, rotation, brojRedova);
            }

            // Returns the start index after any shift, so a caller can pass it back to keep the
            // same view.
            return indeksPrveKvote;
        }
        /// <summary>
        /// Fills one cell inset by a pixel on the left and top and a pixel smaller in size, so the
        /// grid lines stay visible.
        /// </summary>
        public static void ObojCjeliju(Graphics gBmp, int kolona, int red, Color boja)
        {
            int x = (red - 1) * sirinaCjelije + 1;
            int y = (kolona - 1) * visinaCjelije + 1;
            gBmp.FillRectangle(new SolidBrush(boja), x, y, sirinaCjelije - 1, visinaCjelije - 1);
        }

        /// <summary>
        /// Builds a new Courier font: the small size when mali is true, bold or regular as asked.
        /// </summary>
        private static Font NapraviFont(bool bold, bool mali = false)
        {
            if (bold == false)
                return new Font("Courier", mali ? fontManji : fontVeci, FontStyle.Regular);
            return new Font("Courier", mali ? fontManji : fontVeci, FontStyle.Bold);
        }

        enum UpisiUCjelijuEnum
        {
            MO_Kvota = 0,
            MO_PreostaloLove = 1
        }

        /// <summary>
        /// Draws one half of a matching-order cell. The price goes in bold, 8 pixels higher and 2
        /// to the left; the remaining stake goes half a cell lower in MatchingOrder.LadderColor.
        /// </summary>
        private static void UpisiUCjeliju(Graphics gBmp, int kolona, int red, string str, UpisiUCjelijuEnum upis)
        {
            Font font = NapraviFont(upis == UpisiUCjelijuEnum.MO_Kvota ? true : false, true);
            int x = (red - 1) * sirinaCjelije + 1;
            int y = (kolona - 1) * visinaCjelije - 8; // malo povuci gore
            if (upis == UpisiUCjelijuEnum.MO_PreostaloLove)
                y += visinaCjelije / 2;

            SizeF c = gBmp.MeasureString(str, font);
            int paddingX = (int)((float)((sirinaCjelije - c.Width) / 2f)) - (upis == UpisiUCjelijuEnum.MO_Kvota ? 2 : 0);
            int paddingY = (int)((float)((visinaCjelije - c.Height) / 2f)) + 2;
            Brush brush = upis == UpisiUCjelijuEnum.MO_Kvota ? Brushes.Black : MatchingOrder.LadderColor;
            gBmp.DrawString(str, font, brush, (float)(x + paddingX), (float)(y + paddingY));
        }

        /// <summary>
        /// Writes a bold small string centred in the cell at column red and band kolona; it fills
        /// no background.
        /// </summary>
        public static void UpisiPoslednjuLovuUCjeliju(Graphics g, int kolona, int red, string str)
        {
            Font font = NapraviFont(true, true);
            int x = (red - 1) * sirinaCjelije + 1;
            int y = (kolona - 1) * visinaCjelije + 1;
            SizeF c = g.MeasureString(str, font);
            int paddingX = (int)((float)((sirinaCjelije - c.Width) / 2f));
            int paddingY = (int)((float)((visinaCjelije - c.Height) / 2f));
            g.DrawString(str, font, Brushes.Black, (float)(x + paddingX), (float)(y + paddingY));
        }

        /// <summary>
        /// Writes text centred in a cell and, outside the summary column, fills the cell first. For
        /// a stop loss the fill is yellow. Otherwise band 2 or 4 gets its dark side colour, which
        /// depends on rotation, and other bands get no fill. Profit projections (deljenja) use the
        /// small bold font, red when the text starts with '-' and green otherwise.
        /// </summary>
        public static void UpisiTextUCjeliju(Graphics gBmp, int kolona, int red, string str, bool bold, LadderRotation rotation, int brojRedova, bool traded = false, bool deljenja = false, bool stopLoss = false, bool lova = false)
        {
            Font font;
            if (deljenja)
            {
                font = NapraviFont(true, true);
                // For profit projections under any rotation other than Rotation0, band 1 becomes 5
                // and every other band becomes 1, mirroring the side swap.
                if (rotation != LadderRotation.Rotation0)
                    kolona = kolona == 1 ? 5 : 1;
            }
            else if (!lova)
                font = NapraviFont(bold);
            else
                font = NapraviFont(bold, true);

            int x = (red - 1) * sirinaCjelije + 1;
            int y = (kolona - 1) * visinaCjelije + 1;
            SizeF c = gBmp.MeasureString(str, font);
            int paddingX = (int)((float)((sirinaCjelije - c.Width) / 2f)) - 1;
            int paddingY = (int)((float)((visinaCjelije - c.Height) / 2f));

            // The summary column gets neither a fill nor coloured projection text; its text is
            // always black.
            if (red != brojRedova)
            {
                // ovde obojaj celiju !!
                if (stopLoss == false)
                {
                    if (kolona == 2)
                        ObojCjeliju(gBmp, kolona, red, rotation == LadderRotation.Rotation0 ? BetColor.LayDark : BetColor.BackDark);
                    if (kolona == 4)
                        ObojCjeliju(gBmp, kolona, red, rotation == LadderRotation.Rotation0 ? BetColor.BackDark : BetColor.LayDark);
                }
                else
                {
                    ObojCjeliju(gBmp, kolona, red, LadderColor.Yellow);
                }

                if (deljenja)
                {
                    Brush brush = str[0] == '-' ? Brushes.Red : Brushes.Green;
                    gBmp.DrawString(str, font, brush, (float)(x + paddingX), (float)(y + paddingY));
                    return;
                }
            }
            gBmp.DrawString(str, font, Brushes.Black, (float)(x + paddingX), (float)(y + paddingY));
        }

        /// <summary>
        /// Writes the profit that would result from trading out the matched position at each
        /// displayed price. It returns one recorded stake per price, in display order, and returns
        /// null when there are no matched bets or no start index.
        /// </summary>
        public static MogucaDeljenja PrikaziMogucaDeljenja(Graphics gBmp, IList<MatchedBet> mBets, IList<UnmatchedBet> uBets, int indeksPrveKvote, LadderRotation rotation, Control ctrl)
        {
            if (mBets == null || mBets.Count == 0 || indeksPrveKvote == -1)
                return null;

            int brojRedova = (ctrl.ClientSize.Width - 2) / sirinaCjelije;
            List<double> listaOdd = Kvota.KvoteZaIspisDouble(Kvota.KvotaIndeksa(indeksPrveKvote), brojRedova - 1, Order.Ascending);

            double pivot = LadderGraphics.MatchedPivot(mBets);

            // stavi knjigu
            MogucaDeljenja mDeljenja = new MogucaDeljenja();
            mDeljenja.PivotJePozitivan = pivot > 0;

            double trenutniProfit = LadderGraphics.ZbirSvihProfita(mBets);

            // A non-negative pivot writes into band 1, a negative one into band 5;
            // UpisiTextUCjeliju swaps these under a non-zero rotation.
            int kolona = pivot >= 0 ? 1 : 5;

            int red = 1;
            foreach (double odd in listaOdd)
            {
                // The stake needed at a price is |pivot / odd|; for example, a pivot of 100 at
                // odds of 4 gives 25. Stakes under 0.01 are recorded as 0 and nothing is written
                // for them.
                double uplata = Math.Abs(pivot / odd);
                if (uplata >= 0.01)
                {
                    mDeljenja.DodajUplatu(uplata);

                    // The new profit subtracts the profit on this stake when the pivot is positive
                    // and adds it otherwise. It is written unless an unmatched bet at this price
                    // is on the side that matches this band.
                    double noviProfit = trenutniProfit + Utils.Profit(uplata, odd) * (pivot > 0d ? -1d : 1d);

                    // provera da li je sa ove uplate mozda postavljena vec bet back a ne lay ili obrnuto
                    if (uBets == null || uBets.Where(it => it.Price == odd).Count() == 0 || UBetUPogresnojKoloni(uBets, odd, kolona))
                        UpisiTextUCjeliju(gBmp, kolona, red, noviProfit.ToString2S(1000d), true, rotation, brojRedova, false, true);
                }
                else
                {
                    mDeljenja.DodajUplatu(0);
                }
                red++;
            }
            return mDeljenja;
        }

        /// <summary>
        /// Marks the runner's stop-loss price with its size in a yellow cell, using Ctrl for the
        /// column count; it does nothing when the runner has no stop loss.
        /// </summary>
        public static void PrikaziStopLoss(Graphics gBmp, string markerId, Runner runner, int indeksPrveKvote, LadderRotation rot)
        {
            StopLoss x = StopLoss.StopLossForRunner(markerId, new RunnerId(runner.SelectionId, runner.Handicap));

            // ako nema stop loss za ovog runnera
            if (x == null)
                return;

            int brojRedova = (Ctrl.ClientSize.Width - 2) / sirinaCjelije;
            List<double> listaOdd = Kvota.KvoteZaIspisDouble(Kvota.KvotaIndeksa(indeksPrveKvote), brojRedova - 1, Order.Ascending);

            int red = 1;
            foreach (double odd in listaOdd)
            {
                if (odd == x.Price)
                {
                    int kolona = x.Side.IsBack() ? 4 : 2;

                    // (3 - k) * 2 + k turns band 4 into 2 and band 2 into 4.
                    if (rot != LadderRotation.Rotation0)
                        kolona = (3 - kolona) * 2 + kolona; // konverzija za rotaciju 0

                    UpisiTextUCjeliju(gBmp, kolona, red, x.SizeToString(false), false, rot, brojRedova, false, false, true);
                }

                red++;
            }
        }

        /// <summary>
        /// The caller only reaches this after finding an unmatched bet at the price, so ub is not
        /// null. The result is true when a back bet meets band 1 or a lay bet meets band 5.
        /// </summary>
        private static bool UBetUPogresnojKoloni(IList<UnmatchedBet> uBets, double kvota, int kolona)
        {
            UnmatchedBet ub = uBets.Where(it => it.Price == kvota).FirstOrDefault();
            return (ub.Side.IsBack() && kolona == 1) || (ub.Side.IsLay() && kolona == 5);
        }
        
        /// <summary>
        /// Writes each unmatched bet's size in its cancel band at its price column, and the back
        /// and lay totals in the summary column.
        /// </summary>
        public static void PrikaziUnmatchedBets(Graphics gBmp, IList<UnmatchedBet> uBets, int indexPrveKvote, double kvotaCrveneCancelKockice, LadderRotation rotation, Control ctrl)
        {
            if (uBets == null || uBets.Count == 0)
                return;

            int brojRedova = (ctrl.ClientSize.Width - 2) / sirinaCjelije;

            int indexKontraKvote = -1;
            // -1 means no red cancel price is given, so no cell gets the salmon fill.
            if (kvotaCrveneCancelKockice != -1)
            {
                indexKontraKvote = Kvota.IndeksKvote(kvotaCrveneCancelKockice);
            }

            double sumaBack = 0;
            double sumaLay = 0;

            foreach (UnmatchedBet ub in uBets)
            {
                // Back bets go to band 5 and lay bets to band 1; a non-zero rotation swaps them.
                int kolona = ub.Side.IsBack() ? 5 : 1;

                if (rotation != LadderRotation.Rotation0)
                    kolona = (kolona == 1 ? 5 : 1);

                // Bets whose column comes to 1 or less are not drawn, but they still count toward
                // the totals below.
                int red = 1 + Kvota.IndeksKvote(ub.Price) - indexPrveKvote;
                if (red > 1)
                {
                    if (indexKontraKvote == Kvota.IndeksKvote(ub.Price))
                    {
                        // The bet sitting at the red cancel price gets a salmon cell, with the
                        // same inset as ObojCjeliju.
                        gBmp.FillRectangle(Brushes.Salmon, (red - 1) * sirinaCjelije + 1, (kolona - 1) * visinaCjelije + 1, sirinaCjelije - 1, visinaCjelije - 1);
                    }
                    UpisiTextUCjeliju(gBmp, kolona, red, ub.Size.ToString2O(), false, rotation, brojRedova);
                }

                if (ub.Side.IsBack())
                    sumaBack += ub.Size;
                else
                    sumaLay += ub.Size;
            }

            // ispisi sumu
            UpisiTextUCjeliju(gBmp, rotation == LadderRotation.Rotation0 ? 5 : 1, brojRedova, sumaBack.ToString("0.##"), false, rotation, brojRedova);
            // The totals land in the summary column: back in band 5 and lay in band 1 under
            // Rotation0, swapped otherwise.
            UpisiTextUCjeliju(gBmp, rotation == LadderRotation.Rotation0 ? 1 : 5, brojRedova, sumaLay.ToString("0.##"), false, rotation, brojRedova);
        }

        /// <summary>
        /// Maps a click to a side and a zero-based column. Band 2 gives LAY and band 4 gives BACK,
        /// inverted when UserSettings.LadderRotation is not Rotation0. Clicks elsewhere return
        /// false.
        /// </summary>
        public static bool KlikNaPlaceBet(System.Drawing.Point pt, out Side side, out int red, Control ctrl)
        {
            side = Side.BACK;
            red = 0;
            if (pt.Y >= visinaCjelije && pt.Y < 2 * visinaCjelije)
                side = Side.LAY;
            else if (pt.Y >= 3 * visinaCjelije && pt.Y < 4 * visinaCjelije)
                side = Side.BACK;
            else
                return false;

            if (UserSettings.LadderRotation != LadderRotation.Rotation0)
                side = side.Inverted();

            // Clicks on the summary column or further right are rejected: for example, a width of
            // 502 with 50-pixel cells gives a limit at x = 450.
            if (pt.X >= ((ctrl.ClientSize.Width - 2) / sirinaCjelije - 1) * sirinaCjelije)
            {
                return false;
            }
            // Zero-based, one less than the drawing column: x = 75 gives 1, which is drawn as
            // column 2 (pixels 51 to 100).
            red = pt.X / sirinaCjelije;
            return true;
        }

        /// <summary>
        /// Maps a click in the top or bottom band to a cancel action. Band 1 gives LAY and band 5
        /// gives BACK, inverted for any rotation other than Rotation0. Any other band returns None.
        /// </summary>
        public static ClickOnCancelResult KlikNaCancelBet(System.Drawing.Point pt, out Side side, out int red, LadderRotation rotation, Control ctrl)
        {
            side = Side.BACK;
            red = 0;
            if (pt.Y >= 0 && pt.Y < visinaCjelije)
                side = Side.LAY;
            else if (pt.Y >= 4 * visinaCjelije && pt.Y < 5 * visinaCjelije)
                side = Side.BACK;
            else
                return ClickOnCancelResult.None;

            if (rotation != LadderRotation.Rotation0)
                side = side.Inverted();

            // A click on the summary column cancels the whole side rather than a single price.
            if (pt.X >= ((ctrl.ClientSize.Width - 2) / sirinaCjelije - 1) * sirinaCjelije)
            {
                if (side != Side.BACK)
                    return ClickOnCancelResult.WholeSideLay;
                else
                    return ClickOnCancelResult.WholeSideBack;
            }
            // Zero-based column, computed the same way as in KlikNaPlaceBet.
            red = pt.X / sirinaCjelije;
            return ClickOnCancelResult.SinglePrice;
        }
    }
}
