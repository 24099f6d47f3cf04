/*
 * Draws a vertical betting-exchange price ladder for one runner onto a caller-supplied Graphics
 * and converts mouse positions back into ladder actions. Column zero is a side graph of
 * traded-volume bars and price sticks, followed by five cells: outer cancel/unmatched columns 1
 * and 5, coloured columns 2 and 4, and the price column 3. Row 1 is a header; prices run downward
 * from row 2, so a price's row is the first visible price index minus its own index plus 2.
 * InitSizes and Ctrl must be set before drawing. CrtajPodatke must run before CrtajStapiceStubice,
 * because it sets the first visible price and the filled-cell map that the graph reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes.BettingTools;
using NortaTor.Classes.TO;
using static NortaTor.Classes.LadderGraphics;

namespace NortaTor.Classes
{
	public static class LadderGraphicsVert
	{
		/// <summary>
		/// Largest traded size in the current graph, set in CrtajStapiceStubice; ObojStubic divides
		/// by it to scale each bar.
		/// </summary>
		private static double stubiciMaxLova;
		/// <summary>
		/// First visible price after CrtajPodatke normalises it; CrtajStapiceStubice uses its index
		/// to map graph prices to rows.
		/// </summary>
		private static double prvaKvota;
		/// <summary>
		/// Maps a price row to the column (2 or 4) where CrtajPodatke wrote available money, so the
		/// last-change amount can go in the other column.
		/// </summary>
		private static Dictionary<int, int> popunjenaPolja;

		/// <summary>
		/// Sets fonts and cell geometry for the compact or normal layout; every pixel position
		/// below is computed from these values.
		/// </summary>
		public static void InitSizes()
		{
			if (Utils.SmallCtrls)
			{
				FontManji = 7;
				FontVeci = 9;
				SirinaCjelije = 33;
				VisinaCjelije = 16;
				SirinaPrveKolone = 86;
			}
			else
			{
				FontManji = 9;
				FontVeci = 11;
				SirinaCjelije = 50;
				VisinaCjelije = 24;
				SirinaPrveKolone = 127;
			}
		}

		public static float FontManji { get; set; }
		public static float FontVeci { get; set; }
		public static int SirinaCjelije { get; set; }
		public static int VisinaCjelije { get; set; }
		public static int SirinaPrveKolone { get; set; }
		public static Control Ctrl { get; set; }

		/// <summary>
		/// Last arguments to the full CrtajPodatke, replayed by the short overload so a redraw
		/// keeps the same scroll position, colours and rotation.
		/// </summary>
		private static int oldIndeksPrveKvote;
		private static BojeZaKretanjeKvote oldBojeZaKK;
		private static LadderRotation oldRotation;

		/// <summary>
		/// Paints the fixed backdrop: graph column, five coloured cell columns and grid lines; the
		/// two coloured columns swap their bet colours when rotation is not Rotation0.
		/// </summary>
		public static void CrtajPozadinu(Graphics gBmp, LadderRotation rotation)
		{
			var clientWidth = Ctrl.ClientSize.Width;
			var clientHeight = Ctrl.ClientSize.Height;
			using (var brush = new SolidBrush(Color.White))
			{
				//nazivi marketa i runera
				brush.Color = LadderColor.Graph;
				gBmp.FillRectangle(brush, 0, 0, SirinaPrveKolone, clientHeight);

				//Lay-Back
				brush.Color = LadderColor.White;
				gBmp.FillRectangle(brush, SirinaPrveKolone, 0, SirinaCjelije, clientHeight);

				//navijacki fill za LAY
				brush.Color = rotation == LadderRotation.Rotation0 ? BetColor.Lay : BetColor.Back;
				gBmp.FillRectangle(brush, SirinaPrveKolone + SirinaCjelije, 0, SirinaCjelije, clientHeight);

				//Back-Lay
				brush.Color = LadderColor.Gray;
				gBmp.FillRectangle(brush, SirinaPrveKolone + 2 * SirinaCjelije, 0, SirinaCjelije, clientHeight);

				//navijacki fill za BACK
				brush.Color = rotation == LadderRotation.Rotation0 ? BetColor.Back : BetColor.Lay;
				gBmp.FillRectangle(brush, SirinaPrveKolone + 3 * SirinaCjelije, 0, SirinaCjelije, clientHeight);

				brush.Color = LadderColor.White;
				gBmp.FillRectangle(brush, SirinaPrveKolone + 4 * SirinaCjelije, 0, SirinaCjelije, clientHeight);
			}

			using (var pen = new Pen(Color.Black))
			{
				//horizontalne
				gBmp.DrawLine(pen, 0, 0, clientWidth, 0);
				// The line under the header row spans the whole width, but the later row lines
				// start at SirinaPrveKolone, so the graph area has no row grid.
				gBmp.DrawLine(pen, 0, VisinaCjelije, clientWidth, VisinaCjelije);
				for (int h = 2 * VisinaCjelije; h <= clientHeight; h += VisinaCjelije)
				{
					gBmp.DrawLine(pen, SirinaPrveKolone, h, clientWidth, h);
				}

				//vertikalne
				gBmp.DrawLine(pen, 0, 0, 0, VisinaCjelije);
				// Verticals start at the first cell edge and repeat every cell width; with 127 and
				// 50 they fall at 127, 177, 227 and so on.
				for (int v = SirinaPrveKolone; v <= clientWidth; v += SirinaCjelije)
				{
					gBmp.DrawLine(pen, v, 0, v, clientHeight);
				}
			}
		}

		/// <summary>
		/// Draws the graph column: a divider line, the last money change next to the ladder,
		/// traded-volume bars with their amounts, and the visible window of price sticks. With
		/// crtajSamoStapice set, only the stick area is cleared and redrawn.
		/// </summary>
		public static void CrtajStapiceStubice(Graphics g, GrafStapiciRunnera graf, int scrollStapici, bool crtajSamoStapice = false)
		{
			var clientWidth = Ctrl.ClientSize.Width;
			var clientHeight = Ctrl.ClientSize.Height;
			using (var pen = new Pen(Color.Black))
			{
				//vertikalna linija u sredini grafa
				g.DrawLine(pen,
						   GrafStapiciRunnera.SirinaDelaStubici,
						   VisinaCjelije,
						   GrafStapiciRunnera.SirinaDelaStubici,
						   clientHeight);

				// The divider is drawn even when there is no graph data.
				if (graf == null) return;

				var prvaVidljivaKvota = Kvota.IndeksKvote(prvaKvota);

				int redJe;
				if (graf.Stapici != null && graf.Stapici.Count > 1 && !crtajSamoStapice)
				{
					var lastPrice = graf.PoslednjiStapic;
					if (lastPrice != null)
					{
						var lastIndex = Kvota.IndeksKvote(lastPrice.Kvota);
						// Same row formula as the ladder: first visible index 100 and last stick
						// index 97 give row 5.
						redJe = (prvaVidljivaKvota - lastIndex) + 2;
						int kolonaJe = 2; //default - lay
						// Needs popunjenaPolja from a prior CrtajPodatke; an empty ladder row
						// defaults to column 2, and a row whose money sits in column 2 gets the
						// amount in column 4.
						if (popunjenaPolja.ContainsKey(redJe))
							kolonaJe = popunjenaPolja[redJe] == 2 ? 4 : 2;

						// Rows above 2 or below the last whole row on screen are skipped.
						if (redJe > 1 && redJe <= clientHeight / VisinaCjelije)
						{
							var pl = graf.PoslednjaPromenaLove;
							if (pl != null)
								UpisiPoslednjuLovuUCjeliju(g, kolonaJe, redJe, Lova.ToString(pl.Value, null, 1e7));
						}
					}
				}

				if (graf.TradedPostoji && !crtajSamoStapice)
				{
					//prvo stubice
					stubiciMaxLova = graf.Traded.Max(it => it.Size);
					foreach (var listPrice in graf.Traded)
					{
						var traded = Kvota.IndeksKvote(listPrice.Price);
						redJe = (prvaVidljivaKvota - traded) + 2;
						if ((redJe > 1) && redJe <= clientHeight / VisinaCjelije)
						{
							ObojStubic(g, redJe, listPrice.Size);
							UpisiStubicLovuUCjeliju(g, redJe, listPrice.Size);
						}
					}
				}

				if (graf.StapiciPostoje)
				{
					if (crtajSamoStapice)
					{
						//prvo obrisemo postojece stapice cistom brushom
						using (var brush = new SolidBrush(LadderColor.Graph))
						{
							int xx = GrafStapiciRunnera.SirinaDelaStubici + 1;
							int yy = VisinaCjelije + 1;
							// Clears only the area right of the divider and below the header,
							// leaving the volume bars intact.
							g.FillRectangle(brush, xx, yy, SirinaPrveKolone - xx, clientHeight - yy);
						}
					}

					//onda pustamo od prve do maksimalne visine
					var listaStapica = graf.Stapici;
					var prviJe = 0;
					// When there are more sticks than fit, deo is the number of possible start
					// positions and the scroll value is split evenly among them. With 30 sticks
					// and 20 visible, deo is 11.
					if (listaStapica.Count > Stapic.MaxVidljivihStapica)
					{
						int deo = listaStapica.Count - Stapic.MaxVidljivihStapica + 1;
						prviJe = (int)(scrollStapici / ((double)Stapic.MaxScrollValue / deo));
						// A scroll value equal to MaxScrollValue would give deo, one past the last
						// start; clamping keeps the final window ending on the last stick.
						if (prviJe == deo) prviJe--;
					}

					// kol counts screen slots from the divider while i walks the list, so the
					// window always starts at slot 0.
					for (int i = prviJe, kol = 0; i < listaStapica.Count && kol < Stapic.MaxVidljivihStapica; i++, kol++)
					{
						redJe = (prvaVidljivaKvota - Kvota.IndeksKvote(listaStapica[i].Kvota)) + 2;
						if (redJe > 1 && redJe <= clientHeight / VisinaCjelije)
						{
							ObojStapic(g, redJe, kol, listaStapica[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills one stick slot at the given slot and row, then stores its drawn top-left corner on
		/// the stick itself.
		/// </summary>
		public static void ObojStapic(Graphics g, int red, int kol, Stapic stapic)
		{
			var itemX = GrafStapiciRunnera.SirinaDelaStubici + (kol * Stapic.SirinaStapica);
			// Stick rows use Stapic.VisinaStapica instead of the cell height.
			var itemY = ((red - 1) * Stapic.VisinaStapica) + 1;

			g.FillRectangle(new SolidBrush(stapic.Boja), itemX, itemY, Stapic.SirinaStapica, Stapic.VisinaStapica);

			stapic.Lokacija = new Point(itemX, itemY);
		}

		/// <summary>
		/// Draws a bar from x = 0 whose width is lova divided by stubiciMaxLova times the bar area
		/// width; half the maximum fills half the area.
		/// </summary>
		public static void ObojStubic(Graphics g, int red, double lova)
		{
			var itemX = (int)Math.Round(GrafStapiciRunnera.SirinaDelaStubici * lova / stubiciMaxLova);
			var itemY = ((red - 1) * VisinaCjelije) + 1;

			g.FillRectangle(new SolidBrush(Stubic.BojaStubica), 0, itemY, itemX, VisinaCjelije - 1);
		}

		/// <summary>
		/// Redraws the ladder with the arguments of the last full call; returns -1 and no boundary
		/// flag when market or runner is missing.
		/// </summary>
		public static int CrtajPodatke(Graphics g, string marketId, Runner runner, out int prikazNaGranici)
		{
			if (marketId == null || runner == null)
			{
				prikazNaGranici = 0;
				return -1;
			}

			return CrtajPodatke(g, marketId, runner, oldIndeksPrveKvote, oldBojeZaKK, oldRotation, out prikazNaGranici);
		}

		/// <summary>
		/// Draws prices, matching-order marks, available money, total matched, last traded price
		/// and the back/lay balance. Returns the normalised first visible price index.
		/// prikazNaGranici is 1 at the top price limit, -1 at the bottom, and 0 otherwise.
		/// </summary>
		public static int CrtajPodatke(Graphics gBmp, string marketId, Runner runner, int indeksPrveKvote,
			BojeZaKretanjeKvote bojeZaKretanjeKvote, LadderRotation rotation, out int prikazNaGranici)
		{

			oldIndeksPrveKvote = indeksPrveKvote;
			oldBojeZaKK = bojeZaKretanjeKvote;
			oldRotation = rotation;
			prikazNaGranici = 0;

			//interesuju nas samo vidljive visina / sirina cjelije, odavde nadalje
			var clientHeight = Ctrl.ClientSize.Height;
			// With height 500 and cell height 24 this gives 20 rows.
			var brojPrikazanihCjelija = (clientHeight - 2) / VisinaCjelije; //prvi i zadnji red su bele margine

			// -1 means no scroll position yet, so the starting price is chosen from the runner's
			// data.
			if (indeksPrveKvote == -1)
 			{
				prvaKvota = Kvota.PrvaKvotaZaIspisVert(runner, brojPrikazanihCjelija, out indeksPrveKvote);
			}
			else
			{
				prvaKvota = Kvota.KvotaIndeksa(indeksPrveKvote);
			}

			var kvote = Kvota.KvoteZaIspisVert(prvaKvota, brojPrikazanihCjelija);
			// The returned list may begin on a different price than requested, so the first price
			// and its index are taken back from the list.
			prvaKvota = double.Parse(kvote.First());
			indeksPrveKvote = Kvota.IndeksKvote(prvaKvota);

			//scroll nadole
			if (kvote.Count < brojPrikazanihCjelija)
			{
				var delta = brojPrikazanihCjelija - kvote.Count;
				prvaKvota = Kvota.KvotaIndeksa(indeksPrveKvote = indeksPrveKvote + delta);
				kvote = Kvota.KvoteZaIspisVert(prvaKvota, brojPrikazanihCjelija);
			}

			if (kvote.First() == Kvota.MaxKvota.ToString())
			{
				prikazNaGranici = 1;
			}
			// Checked after the top check, so a ladder showing both limits reports -1.
			if (kvote.Last() == Kvota.MinKvota.ToString())
			{
				prikazNaGranici = -1;
			}

			//kvote
			var red = 2;
			double stRunQuote;
			foreach (var kvota in kvote)
			{ 
				stRunQuote = 0;
				// A price string that fails to parse leaves 0, which matches no last traded price.
				double.TryParse(kvota, out stRunQuote);

				//last traded kockica
				if (runner.LastPriceTraded != null && runner.LastPriceTraded == stRunQuote)
				{
					ObojCjeliju(gBmp, 3, red, bojeZaKretanjeKvote.BojaLastTradedKockiceColor);
				}

				//konkretno provera da li postoji Match Order
				var mo = MatchingOrder.UzmiPrviMONaKvoti(marketId, runner.RunId, stRunQuote);
				// Without a matching order the price is written normally; otherwise the cell is
				// split into the price and the order's remaining money.
				if (mo == null)
				{
					UpisiTextUCjeliju(gBmp, 3, red, kvota, true, rotation);
				}
				else
				{
					UpisiUCjeliju(gBmp, 3, red, kvota, UpisiUCjelijuEnum.MO_Kvota);
					UpisiUCjeliju(gBmp, 3, red, mo.PreostaloLoveFormatirano(), UpisiUCjelijuEnum.MO_PreostaloLove);
				}

				red++;
			}

			var plusSvi = runner.ExchangePrices.AvailableToBack.Select(it => it.Price).Concat(
			              runner.ExchangePrices.AvailableToLay.Select(it => it.Price)).ToList();

			//stubici za kvote
			red = 2;
			// Rebuilt on every full draw, so CrtajStapiceStubice always sees the current rows.
			popunjenaPolja = new Dictionary<int, int>();
			var av2B = runner.ExchangePrices.AvailableToBack;
			var av2L = runner.ExchangePrices.AvailableToLay;

			foreach (var kvota in kvote)
			{
				var dblKvota = double.Parse(kvota);
				var indeksKvote = plusSvi.IndexOf(dblKvota);

				// Money offered to back goes in column 2 under Rotation0 and column 4 under
				// Rotation1; money offered to lay takes the other column. A price found among back
				// offers is not looked up among lay offers.
				var it = av2B.Where(x => x.Price == dblKvota);
				if (it.Count() > 0)
				{
					var kol = (rotation == LadderRotation.Rotation1) ? 4 : 2;
					UpisiTextUCjeliju(gBmp, kol, red,
						Lova.ToString(it.First().Size, null, 1e7), false, rotation, false, false, false, true);

					popunjenaPolja.Add(red, kol);
				}
				else
				{ 
					var itLay = av2L.Where(x => x.Price == dblKvota);
					if (itLay.Count() > 0)
					{
						var kol = (rotation == LadderRotation.Rotation1) ? 2 : 4;
						UpisiTextUCjeliju(gBmp, kol, red,
							Lova.ToString(itLay.First().Size, null, 1e7), false, rotation, false, false, false, true);

						popunjenaPolja.Add(red, kol);
					}
				}

				red++;
			}

			// Header row: total matched at the far left inside the graph column.
			UpisiText(gBmp, 0, 0, runner.TotalMatched.ToStringBigC(), false);

			if (runner.LastPriceTraded != null)
			{
				ObojCjeliju(gBmp, 3, 1, bojeZaKretanjeKvote.OldBojaLastTradedKockiceColor);
				UpisiTextUCjeliju(gBmp, 3, 1, runner.LastPriceTraded.Value.ToString2O(), true, rotation);
			}

			//aux stats
			var valLay = av2B.Sum(it => (it.Size * it.Price) - it.Size);
			var valBack = av2L.Sum(it => it.Size);
			// Skipped when both totals are zero, which avoids dividing by zero.
			if (valLay + valBack != 0)
			{
				var lay = Math.Round(valLay / (valLay + valBack) * 100);
				var bck = Math.Round(valBack / (valLay + valBack) * 100);
				UpisiTextUCjeliju(gBmp, (rotation == LadderRotation.Rotation1) ? 4 : 2, 1, lay + "%", true, rotation);
				UpisiTextUCjeliju(gBmp, (rotation == LadderRotation.Rotation1) ? 2 : 4, 1, bck + "%", true, rotation);
			}

			return indeksPrveKvote;
		}

		/// <summary>
		/// Fills a cell inside its grid lines: one pixel in from the top-left and one pixel smaller
		/// in each direction. Column 3 with normal sizes starts at x = 127 + 100 + 1 = 228.
		/// </summary>
		public static void ObojCjeliju(Graphics gBmp, int kolona, int red, Color boja)
		{
			var itemX = SirinaPrveKolone + ((kolona - 1) * SirinaCjelije) + 1;
			var itemY = ((red - 1) * VisinaCjelije) + 1;

			gBmp.FillRectangle(new SolidBrush(boja), itemX, itemY, SirinaCjelije - 1, VisinaCjelije - 1);
		}

		/// <summary>
		/// Writes text at a raw pixel position, vertically centred within one cell height.
		/// </summary>
		private static void UpisiText(Graphics gBmp, int x, int y, string str, bool bold)
		{
			var font = NapraviFont(bold);
			var rect = gBmp.MeasureString(str, font);

			int textHeight = (int)((VisinaCjelije - rect.Height) / 2);
			gBmp.DrawString(str, font, Brushes.Black, x + 2, y + textHeight + 1);
		}

		/// <summary>
		/// Every ladder font is Courier; mali selects the smaller size.
		/// </summary>
		private static Font NapraviFont(bool bold, bool mali = false)
		{
			return bold ?
				new Font("Courier", mali ? FontManji : FontVeci, FontStyle.Bold) :
				new Font("Courier", mali ? FontManji : FontVeci, FontStyle.Regular);
		}

		/// <summary>
		/// Writes a traded amount in thousands with one decimal, so 2500 becomes "2.5", centred
		/// within the bar area of the graph column.
		/// </summary>
		public static void UpisiStubicLovuUCjeliju(Graphics g, int red, double lova)
		{
			var font = NapraviFont(false, mali: true);

			var itemX = 0;
			var itemY = ((red - 1) * VisinaCjelije) + 1;

			var textToWrite = (lova / 1000).ToString("0.0");
			var rect = g.MeasureString(textToWrite, font);
			int widthOffset = (int)((GrafStapiciRunnera.SirinaDelaStubici - rect.Width) / 2);
			int textHeight = (int)((VisinaCjelije - rect.Height) / 2);

			g.DrawString(textToWrite, font, Brushes.Black, itemX + widthOffset, itemY + textHeight);
		}

		/// <summary>
		/// Writes a bold small string centred in a ladder cell without filling the cell background.
		/// </summary>
		public static void UpisiPoslednjuLovuUCjeliju(Graphics g, int kolona, int red, string str)
		{
			var font = NapraviFont(true, mali: true);

			var itemX = SirinaPrveKolone + ((kolona - 1) * SirinaCjelije) + 1;
			var itemY = ((red - 1) * VisinaCjelije) + 1;

			var rect = g.MeasureString(str, font);
			int widthOffset = (int)((SirinaCjelije - rect.Width) / 2);
			int textHeight = (int)((VisinaCjelije - rect.Height) / 2);

			g.DrawString(str, font, Brushes.Black, itemX + widthOffset, itemY + textHeight);
		}

		/// <summary>
		/// Central cell writer. deljenja marks hedge figures: small bold font, red for negatives,
		/// green otherwise, and columns 1 and 5 swapped when rotated. stopLoss gives the cell a
		/// yellow background; traded shifts the x position left by the graph column width. lova
		/// uses the small font.
		/// </summary>
		public static void UpisiTextUCjeliju(Graphics gBmp, int kolona, int red, string str, bool bold, LadderRotation rotation,
			bool traded = false, bool deljenja = false, bool stopLoss = false, bool lova = false)
		{
			Font font;
			if (deljenja)
			{
				font = NapraviFont(true, mali: true);
				if (rotation != LadderRotation.Rotation0)
				{
					kolona = kolona == 1 ? 5 : 1;
				}
			}
			else
			{
				if (!lova)
					font = NapraviFont(bold);
				else
					font = NapraviFont(bold, mali: true);
			}

			// traded moves the origin back by SirinaPrveKolone, so its column counts from the left
			// edge of the control.
			var itemX = SirinaPrveKolone + ((kolona - 1) * SirinaCjelije) + 1 - (traded ? SirinaPrveKolone : 0);
			var itemY = ((red - 1) * VisinaCjelije) + 1;

			var rect = gBmp.MeasureString(str, font);
			int widthOffset;
			if (traded && kolona == 2)
			{
				// For traded text in column 2 the right edge is aligned to x = 100 instead of
				// being centred.
				widthOffset = 100 - (int)rect.Width;
			}
			else
			{
				widthOffset = (int)((SirinaCjelije - rect.Width) / 2) - 1;
			}
			int textHeight = (int)((VisinaCjelije - rect.Height) / 2);

			// Header-row text is never given a background and is always black.
			if (red != 1)
			{
				if (!stopLoss)
				{
					if (kolona == 2)
					{
						// Only columns 2 and 4 get the darker bet colour; other columns keep the
						// backdrop.
						ObojCjeliju(gBmp, kolona, red, rotation == LadderRotation.Rotation0 ? BetColor.LayDark : BetColor.BackDark);
					}
					if (kolona == 4)
					{
						ObojCjeliju(gBmp, kolona, red, rotation == LadderRotation.Rotation0 ? BetColor.BackDark : BetColor.LayDark);
					}
				}
				else
				{
					ObojCjeliju(gBmp, kolona, red, LadderColor.Yellow);
				}

				if (deljenja)
				{
					var kist = (str[0] == '-') ? Brushes.Red : Brushes.Green;
					gBmp.DrawString(str, font, kist, itemX + widthOffset, itemY + textHeight);
					return;
				}
			}
			gBmp.DrawString(str, font, Brushes.Black, itemX + widthOffset, itemY + textHeight);
		}

		private enum UpisiUCjelijuEnum
		{
			MO_Kvota,
			MO_PreostaloLove
		}

		/// <summary>
		/// Writes one half of a cell holding a matching order: the price in bold in the upper half,
		/// and the remaining money in the order's colour in the lower half.
		/// </summary>
		private static void UpisiUCjeliju(Graphics gBmp, int kolona, int red, string str, UpisiUCjelijuEnum upis)
		{
			Font font = NapraviFont(upis == UpisiUCjelijuEnum.MO_Kvota, mali: true);

			var itemX = SirinaPrveKolone + ((kolona - 1) * SirinaCjelije) + 1;
			// Starts six pixels above the cell top so the two lines fit within one row; the
			// remaining-money line is moved down by half a cell.
			var itemY = ((red - 1) * VisinaCjelije) - 6;

			if (upis == UpisiUCjelijuEnum.MO_PreostaloLove)
				itemY += VisinaCjelije / 2;

			var rect = gBmp.MeasureString(str, font);
			int widthOffset = (int)((SirinaCjelije - rect.Width) / 2) - ((int)upis == 0 ? 2 : 0);
			int textHeight = (int)((VisinaCjelije - rect.Height) / 2);
			var brush = ((int)upis == 0) ? Brushes.Black : MatchingOrder.LadderColor;

			gBmp.DrawString(str, font, brush, itemX + widthOffset, itemY + textHeight);
		}

		/// <summary>
		/// Shows, for each visible price, the profit after hedging the matched position there, and
		/// records the hedge stake per row in order from row 2. Returns null when there are no
		/// matched bets or no scroll position.
		/// </summary>
		public static MogucaDeljenja PrikaziMogucaDeljenja(Graphics gBmp, IList<MatchedBet> mBets, IList<UnmatchedBet> uBets,
			int indeksPrveKvote, LadderRotation rotation)
		{
			if (mBets == null || mBets.Count == 0 || indeksPrveKvote == -1) return null;

			//interesuju nas samo vidljive visina / sirina cjelije, odavde nadalje
			var clientHeight = Ctrl.ClientSize.Height;
			var brojPrikazanihCjelija = (clientHeight - 2) / VisinaCjelije; //prvi i zadnji red su bele margine

			var kvote = Kvota.KvoteZaIspisDouble(Kvota.KvotaIndeksa(indeksPrveKvote), brojPrikazanihCjelija, Order.Descending);
			var pivot = LadderGraphics.MatchedPivot(mBets);
			var rezultat = new MogucaDeljenja();
			rezultat.PivotJePozitivan = pivot > 0;
			var profit = LadderGraphics.ZbirSvihProfita(mBets);
			// A non-negative pivot puts the figures in column 1 and a negative one in column 5,
			// before the rotation swap done by UpisiTextUCjeliju.
			var kol = (pivot >= 0) ? 1 : 5;
			//kvote
			var red = 2;
			foreach (var kvota in kvote)
			{
				// Hedge stake is the pivot divided by the price: a pivot of 100 at price 2.5 gives
				// 40.
				var uplata = Math.Abs(pivot / kvota);
				// Stakes under 0.01 are stored as 0 so the stake list still has one entry per row.
				if (uplata >= 0.01)
				{
					rezultat.DodajUplatu(uplata);
					var dobit = profit + (Utils.Profit(uplata, kvota) * (pivot > 0 ? -1 : 1));

					// The figure is hidden only when an unmatched bet at this price sits in the
					// same unrotated column that the figure would use.
					if ((uBets == null) || //nemam unmatched betova, ispisi deljenja
							(uBets.Count(it => it.Price == kvota) == 0) ||  //nemam unmatched bet za ovu kvotu, ispisi deljenje
							UBetUPogresnojKoloni(uBets, kvota, kol)) //jesu isto side, razlicite kolone, ispisi deljenje
					{
						UpisiTextUCjeliju(gBmp, kol, red, dobit.ToString2S(1000), true, rotation, false, true);
					}
				}
				else
				{
					rezultat.DodajUplatu(0);
				}

				red++;
			}
			return rezultat;
		}

		/// <summary>
		/// Marks the runner's stop-loss price, if one exists and is visible, with a yellow cell
		/// showing its size.
		/// </summary>
		public static void PrikaziStopLoss(Graphics gBmp, string markerId, Runner runner, int indeksPrveKvote, LadderRotation rot)
		{
			var sl = StopLoss.StopLossForRunner(markerId, new RunnerId(runner.SelectionId, runner.Handicap));
			if (sl == null) return;

			//interesuju nas samo vidljive visina / sirina cjelije, odavde nadalje
			var clientHeight = Ctrl.ClientSize.Height;
			var brojPrikazanihCjelija = (clientHeight - 2) / VisinaCjelije; //prvi i zadnji red su bele margine
			var kvote = Kvota.KvoteZaIspisDouble(Kvota.KvotaIndeksa(indeksPrveKvote), brojPrikazanihCjelija, Order.Descending);
			var red = 2;
			foreach (var kvota in kvote)
			{
				if (kvota == sl.Price)
				{
					//kvota je metnuta i treba obojiti
					var kol = sl.Side == Side.BACK ? 4 : 2;
					if (rot != LadderRotation.Rotation0)
					{
						//kol be inverted...
						kol = (3 - kol) * 2 + kol;
					}

					UpisiTextUCjeliju(gBmp, kol, red, sl.SizeToString(false), false, rot, false, false, true);
				}
				red++;
			}
		}

		/// <summary>
		/// Only called after a matching price was found, so uBet is not null. True when the bet's
		/// column (back in 5, lay in 1) differs from kolona.
		/// </summary>
		private static bool UBetUPogresnojKoloni(IList<UnmatchedBet> uBets, double kvota, int kolona)
		{
			var uBet = uBets.Where(it => it.Price == kvota).FirstOrDefault();
			return (uBet.Side.IsBack() && kolona == 1) || (uBet.Side.IsLay() && kolona == 5);
		}

		/// <summary>
		/// Writes each unmatched bet's size in its outer column and puts per-side totals in the
		/// header row. The cell at the price marked for cancelling is shaded first.
		/// </summary>
		public static void PrikaziUnmatchedBets(Graphics gBmp, IList<UnmatchedBet> uBets, int indexPrveKvote,
			double kvotaCrveneCancelKockice, LadderRotation rotation)
		{
			if (uBets == null || uBets.Count == 0) return;

			var indeksZaCancel = -1;
			if (kvotaCrveneCancelKockice != -1)
				indeksZaCancel = Kvota.IndeksKvote(kvotaCrveneCancelKockice);

			double zbirBajBekUBetova = 0;
			double zbirBajLejUBetova = 0;

			foreach (var uBet in uBets)
			{
				// Back bets go in column 5 and lay bets in column 1 under Rotation0; the columns
				// swap otherwise.
				var kolJe = uBet.Side.IsBack() ? 5 : 1;
				if (rotation != LadderRotation.Rotation0)
				{
					kolJe = kolJe == 1 ? 5 : 1;
				}
				var redJe = 2 + indexPrveKvote - Kvota.IndeksKvote(uBet.Price);
				// Only rows above the ladder are filtered out here; every unmatched bet still
				// counts toward the header totals.
				if (redJe > 1)
				{
					if (indeksZaCancel == Kvota.IndeksKvote(uBet.Price))
					{
						var itemX = SirinaPrveKolone + ((kolJe - 1) * SirinaCjelije) + 1;
						var itemY = ((redJe - 1) * VisinaCjelije) + 1;
						gBmp.FillRectangle(Brushes.Salmon, itemX, itemY, SirinaCjelije - 1, VisinaCjelije - 1);
					}

					UpisiTextUCjeliju(gBmp, kolJe, redJe, uBet.Size.ToString2S(1000), false, rotation);
				}

				if (uBet.Side == Side.BACK)
					zbirBajBekUBetova += uBet.Size;
				else
					zbirBajLejUBetova += uBet.Size;
			}

			UpisiTextUCjeliju(gBmp, (rotation == LadderRotation.Rotation0) ? 5 : 1, 1,
				zbirBajBekUBetova.ToString("0.##"), false, rotation);

			UpisiTextUCjeliju(gBmp, (rotation == LadderRotation.Rotation0) ? 1 : 5, 1,
				zbirBajLejUBetova.ToString("0.##"), false, rotation);
		}

		/// <summary>
		/// Maps a click in column 2 to lay or column 4 to back, inverted by the saved rotation
		/// setting. red is zero-based from the first price row.
		/// </summary>
		public static bool KlikNaPlaceBet(Point pt, out Side side, out int red)
		{
			side = Side.BACK;
			red = 0;
			if (pt.X >= SirinaPrveKolone + SirinaCjelije && pt.X < SirinaPrveKolone + (2 * SirinaCjelije))
			{
				side = Side.LAY;
			}
			else if (pt.X >= SirinaPrveKolone + (3 * SirinaCjelije) && pt.X < SirinaPrveKolone + (4 * SirinaCjelije))
			{
				side = Side.BACK;
			}
			else return false;

			if (UserSettings.LadderRotation != LadderRotation.Rotation0)
			{
				side = side.Inverted();
			}

			// With cell height 24, y = 30 falls in the first price row and gives 0; y under 24
			// gives -1, the header, which is rejected.
			red = (pt.Y / VisinaCjelije) - 1;
			if (red == -1) return false;

			return true;
		}

		/// <summary>
		/// Same mapping for the outer columns 1 (lay) and 5 (back), using the passed rotation. A
		/// header click targets every bet on that side; otherwise a single price is targeted, with
		/// red computed as for KlikNaPlaceBet.
		/// </summary>
		public static ClickOnCancelResult KlikNaCancelBet(Point pt, out Side side, out int red, LadderRotation rotation)
		{
			side = Side.BACK;
			red = 0;
			if (pt.X >= SirinaPrveKolone && pt.X < SirinaPrveKolone + SirinaCjelije)
			{
				side = Side.LAY;
			}
			else if (pt.X >= SirinaPrveKolone + (4 * SirinaCjelije) && pt.X < SirinaPrveKolone + (5 * SirinaCjelije))
			{
				side = Side.BACK;
			}
			else return ClickOnCancelResult.None;

			if (rotation != LadderRotation.Rotation0)
			{
				side = (side == Side.BACK) ? Side.LAY : Side.BACK;
			}

			red = (pt.Y / VisinaCjelije) - 1;
			if (red == -1)
			{
				return (side == Side.LAY) ? ClickOnCancelResult.WholeSideLay : ClickOnCancelResult.WholeSideBack;
			}

			return ClickOnCancelResult.SinglePrice;
		}
	}
}
