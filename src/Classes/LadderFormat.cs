/*
 * Provides the numeric format patterns for money and a shared set of fonts sized for small or
 * normal controls. The static constructor builds the normal-size set. AdjustFonts(true) swaps
 * every font for a smaller one. NewFont instead reads Utils.SmallCtrls each time it is called.
 */
using System.Drawing;
using System.Windows.Forms;
using NortaTor.F;

namespace NortaTor.Classes {
    public class FormatLove {
        private FormatLove(string value) => Value = value;

        public string Value { get; set; }


        /// <summary>
        /// Group separators, no decimals. In en-US, 1234.6 formats as "1,235".
        /// </summary>
        public static FormatLove ZareziZaHiljade { get => new FormatLove("#,##0"); }

        /// <summary>
        /// At most two decimals, with trailing zeros dropped: 2.5 gives "2.5", 3 gives "3", and
        /// 1.456 gives "1.46".
        /// </summary>
        public static FormatLove TackaZaDecimale { get => new FormatLove("0.##"); }

        /// <summary>
        /// Grouping plus up to two decimals. In en-US, 1234.5 gives "1,234.5".
        /// </summary>
        public static FormatLove Oba { get => new FormatLove("#,##0.##"); }
    }

    public static class Fonts {
        public static string SansSerif { get => "Microsoft Sans Serif"; }
        public static string Arial { get => "Arial"; }
        public static string ArialNarrow { get => "Arial Narrow"; }

        public static Font FntSansSerifS { get; private set; }
        public static Font FntSansSerifM { get; private set; }
        public static Font FntSansSerifL { get; private set; }
        public static Font FntSansSerifXL { get; private set; }

        public static Font FntArialXS { get; private set; }
        public static Font FntArialS { get; private set; }
        public static Font FntArialM { get; private set; }
        public static Font FntArialL { get; private set; }
        public static Font FntArialNarrowM { get; private set; }

        /// <summary>
        /// Replaces all nine fonts with new Font objects. Controls that already hold an earlier
        /// font keep it until it is reassigned.
        /// </summary>
        public static void AdjustFonts(bool smallCtrls) {
            FntSansSerifS = new Font(SansSerif, smallCtrls ? 6.75f : 8.25f);
            FntSansSerifM = new Font(SansSerif, smallCtrls ? 8.25f : 9.75f);
            FntSansSerifL = new Font(SansSerif, smallCtrls ? 9.75f : 12f);
            FntSansSerifXL = new Font(SansSerif, smallCtrls ? 12f : 15f);

            FntArialXS = new Font(Arial, smallCtrls ? 6f : 8.25f);
            FntArialS = new Font(Arial, smallCtrls ? 6.75f : 9f);
            FntArialM = new Font(Arial, smallCtrls ? 8.25f : 9.75f);
            FntArialL = new Font(Arial, smallCtrls ? 9.75f : 12f);

            FntArialNarrowM = new Font(ArialNarrow, smallCtrls ? 8.25f : 9.75f);
        }

        static Fonts() => AdjustFonts(false);

        /// <summary>
        /// Keeps the name and size and sets the style to Bold alone, so any other style such as
        /// italic is dropped.
        /// </summary>
        public static Font Bolded(this Font fnt) => new Font(fnt.Name, fnt.Size, FontStyle.Bold);

        /// <summary>
        /// Chooses between the two sizes by the current Utils.SmallCtrls value at the moment of the
        /// call.
        /// </summary>
        public static Font NewFont(string fontName, float smallSize, float bigSize, bool bold = false) =>
            new Font(fontName, Utils.SmallCtrls ? smallSize : bigSize, bold ? FontStyle.Bold : FontStyle.Regular);
    }
}
