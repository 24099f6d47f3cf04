/*
 * A button that paints its own two centered strings, a price above a size, plus a struct that
 * formats a runner's back and lay offers into such string pairs. Callers assign PriceSize, which
 * stores the strings and repaints only when either one changed. OnPaint draws them with fonts and
 * offsets held in static fields that every button shares, set by SetSizeConstants. Price turns the
 * shown price string back into a number, and LastMouseDown records when any of these buttons was
 * last pressed.
 */
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcBetButton : Button
    {
        static Font fntPrice, fntSize;
        static int priceTop, sizeTop;
        BetButtonPriceSize priceSize;
        string strPrice, strSize;
        private IContainer components;

        public UcBetButton()
        {
            InitializeComponent();
            Width = DesiredWidth;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Only the constructor reads this, so buttons created before the setting changes keep
        /// their old width.
        /// </summary>
        public static int DesiredWidth
        {
            get { return UserSettings.SmallCtrls ? 50 : 66; }
        }

        /// <summary>
        /// The fonts and offsets are static and set only here, so this must run before any button
        /// paints. priceTop and sizeTop take effect only on buttons taller than 50 pixels.
        /// </summary>
        public static void SetSizeConstants(bool smalls)
        {
            fntPrice = Fonts.Bolded(Fonts.FntSansSerifL);
            fntSize = new Font("Arial Narrow", smalls ? 7.5f : 10);
            priceTop = smalls ? 9 : 12;
            sizeTop = smalls ? 24 : 32;
        }

        private static Brush brush = Brushes.Black;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); // Fire the Paint event
            if (String.IsNullOrEmpty(TextKvota))
            {
                return;
            }

            Graphics g = e.Graphics;
            RectangleF r = g.ClipBounds;
            SizeF sz = g.MeasureString(TextKvota, fntPrice);

            //Around the textKvota
            var pf = new PointF((r.Width - sz.Width) / 2 - 1, r.Height / 10);
            // The price is placed a tenth of the height down, so a 40-pixel clip puts it at y 4.
            // Above 50 pixels it moves to the fixed priceTop. With a clip 66 wide and text 30
            // wide, x is (66 - 30) / 2 - 1 = 17.
            if (r.Height > 50)
            {
                pf.Y = priceTop;
            }
            g.DrawString(TextKvota, fntPrice, brush, pf);
            sz = g.MeasureString(TextNovac, fntSize);

            // Agaraund the textNove
            pf = new PointF((r.Width - sz.Width) / 2, r.Height / 1.85f);
            // The size line starts at height / 1.85, about 21.6 for a 40-pixel clip, or at sizeTop
            // when the clip is taller than 50 pixels.
            if (r.Height > 50)
            {
                pf.Y = sizeTop;
            }
            g.DrawString(TextNovac, fntSize, brush, pf);
        }

        public BetButtonPriceSize PriceSize
        {
            get { return priceSize; }
            set
            {
                // A new button holds a default struct with null strings, so assigning Empty
                // changes nothing and does not repaint.
                if (priceSize.PriceStr != value.PriceStr || priceSize.SizeStr != value.SizeStr)
                {
                    priceSize = value;
                    TextKvota = value.PriceStr;
                    TextNovac = value.SizeStr;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The body is empty, so the base handler does not run and TextChanged is not raised
        /// through it.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
        }

        public Side Side { get; set; }

        public double Price
        {
            get
            {
                // A missing price reads as 1.01. Otherwise the string is parsed with the current
                // culture, and text it cannot parse throws.
                if (String.IsNullOrEmpty(strPrice))
                {
                    return 1.01;
                }
                return Double.Parse(strPrice);
            }
        }

        public string TextKvota
        {
            get { return strPrice; }
            // Setting this does not repaint; only the PriceSize setter calls Invalidate.
            set { strPrice = value; }
        }

        public string TextNovac
        {
            get { return strSize; }
            set { strSize = value; }
        }

        public FontStyle OddsFontStyle
        {
            get { return Font.Style; }
            set { Font = new Font(Font, value); }
        }

        protected override void OnMouseDown(MouseEventArgs mevent) // npr za hover beting
        {
            LastMouseDown = CorrectTime.Now;
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// The property is static, so it holds the latest mouse-down on any bet button, not a
        /// per-button time.
        /// </summary>
        public static DateTime LastMouseDown { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    public struct BetButtonPriceSize
    {
        public string PriceStr, SizeStr;
        public static BetButtonPriceSize Empty
        {
            get { return empty; }
        }
        static BetButtonPriceSize empty = new BetButtonPriceSize(null, null);
        public BetButtonPriceSize(string priceStr, string sizeStr)
        {
            PriceStr    = priceStr;
            SizeStr     = sizeStr;
        }

        public static BetButtonPriceSize[] FormatRunnerData(Runner runner, int n) // n je broj kvota...
        {
            // Back offers fill slots 0 to n-1 and lay offers fill n to 2n-1, and slots beyond the
            // available offers get Empty. With n = 3 and two back offers, slots 0 and 1 hold them,
            // slot 2 is Empty, and the lay offers go to slots 3 to 5.
            BetButtonPriceSize[] result = new BetButtonPriceSize[n * 2];
            var lst = runner.ExchangePrices.AvailableToBack;
            for (int i = 0; i < n; i++)
            {
                if (i < lst.Count)
                {
                    result[i] = new BetButtonPriceSize(Kvota.ToString(lst[i].Price), Lova.ToString(lst[i].Size));
                }
                else
                {
                    result[i] = Empty;
                }
            }
            lst = runner.ExchangePrices.AvailableToLay;
            for (int i = 0; i < n; i++)
            {
                if (i < lst.Count)
                {
                    result[i + n] = new BetButtonPriceSize(Kvota.ToString(lst[i].Price), Lova.ToString(lst[i].Size));
                }
                else
                {
                    result[i + n] = Empty;
                }
            }
            return result;
        }

        public override string ToString()
        {
            return SizeStr + "@" + PriceStr;
        }
}
}
