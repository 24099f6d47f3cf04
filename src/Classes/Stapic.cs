/*
 * Models one chart bar: price, traded amount, colour and screen position. It hit-tests the bar's
 * rectangle at Lokacija in a vertical or a horizontal layout. Bar width and visible-bar counts
 * come from SirinaStapica, which GrafStapiciRunnera.InitSizes sets, and heights come from the
 * ladder cell sizes.
 */
using System;
using System.Drawing;

namespace NortaTor.Classes {
    public class Stapic : GrafKockica {
        public static int SirinaStapica;

        public Stapic(double kvota, double obrnutaLova, Color boja) : base(kvota, obrnutaLova) {
            Boja = boja;
        }

        public Color Boja { get; private set; }

        public Point Lokacija { get; set; }

        /// <summary>
        /// Bounds are inclusive. With Lokacija (10,20), width 4 and height 18, x ranges over 10..14
        /// and y over 20..38.
        /// </summary>
        public bool UnutarStapica(Point pt)
        {
            return pt.X >= Lokacija.X && pt.X <= Lokacija.X + SirinaStapica &&
            pt.Y >= Lokacija.Y && pt.Y <= Lokacija.Y + VisinaStapica;
        }

        /// <summary>
        /// The horizontal layout swaps the axes: length runs along X from the cell width, and
        /// thickness runs along Y.
        /// </summary>
        public bool UnutarStapicaH(Point pt) {
            return pt.X >= Lokacija.X && pt.X <= Lokacija.X + VisinaStapicaH &&
            pt.Y >= Lokacija.Y && pt.Y <= Lokacija.Y + SirinaStapica;
        }

        /// <summary>
        /// Integer division: a 120-pixel area with 4-pixel bars fits 30. A SirinaStapica of 0
        /// throws DivideByZeroException.
        /// </summary>
        public static int MaxVidljivihStapica => GrafStapiciRunnera.SirinaDelaStapici / SirinaStapica;
        public static int MaxVidljivihStapicaH => GrafStapiciRunnera.SirinaDelaStapiciH / SirinaStapica;

        public static int VisinaStapica => LadderGraphicsVert.VisinaCjelije;
        public static int VisinaStapicaH => LadderGraphicsHoriz.SirinaCjelije;

        public static int MaxScrollValue => 91;

        public static Color BojaPrvi => Color.Black;

        /// <summary>
        /// An overload that formats the amount through Lova with the given currency sign, unlike
        /// the parameterless override.
        /// </summary>
        public string ToString(string currencySign) => Lova.ToString(ObrnutaLova, currencySign) + "@ " + Kvota;
    }


    public class GrafKockica {
        public GrafKockica(double kvota, double obrnutaLova) {
            Kvota = kvota;
            ObrnutaLova = obrnutaLova;
        }

        public double Kvota { get; set; }
        public double ObrnutaLova { get; set; }

        protected int Visina => LadderGraphicsVert.VisinaCjelije;

        /// <summary>
        /// Rounds the amount to two decimals, so 12.3456 at 2.5 reads "12.35@ 2.5".
        /// </summary>
        public override string ToString() => Math.Round(ObrnutaLova, 2) + "@ " + Kvota;
    }
}
