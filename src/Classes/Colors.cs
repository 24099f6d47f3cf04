/*
 * Holds the fixed colours for bet sides, profit and loss, and ladder drawing, and picks a side's
 * colour at a chosen intensity. Every property builds its Color on each read rather than caching
 * it.
 */
using System;
using System.Drawing;
using NortaTor.Classes.TO;
using NortaTor.F;

namespace NortaTor.Classes {
    public static class BetColor {
        public static Color Back       => Color.FromArgb(192, 192, 255);
        public static Color Lay        => Color.Pink;
        public static Color BackLight  => Color.FromArgb(224, 224, 255);
        public static Color LayLight   => Color.FromArgb(255, 224, 224);
        public static Color BackDark   => Color.FromArgb(115, 112, 255);
        public static Color LayDark    => Color.FromArgb(255, 109, 252);

        /// <summary>
        /// Back sides get the blue family and all other sides get the pink family, at the tone set
        /// by the intensity. An intensity value outside the three cases throws.
        /// </summary>
        public static Color SideToBackColor(Side side, BetColorIntensity intensity = BetColorIntensity.Normal) {
            switch (intensity) {
                case BetColorIntensity.Light: return side.IsBack() ? BackLight : LayLight;
                case BetColorIntensity.Normal: return side.IsBack() ? Back : Lay;
                case BetColorIntensity.Dark: return side.IsBack() ? BackDark : LayDark;
                default: throw new Exception("BetColor.SideToColor: Unknown intensity.");
            }
        }
        /// <summary>
        /// A back side maps to ProfitStrong (dark green) and any other side to LossStrong (dark
        /// red).
        /// </summary>
        public static Color ProfitLossColor(Side side) => side.IsBack() ? ProfitStrong : LossStrong;

        public static Color ProfitLight  => Color.LightGreen;
        public static Color Profit       => Color.Green;
        public static Color ProfitStrong => Color.DarkGreen;

        public static Color LossLight  => Color.FromArgb(255, 85, 85);
        public static Color Loss       => Color.Red;
        public static Color LossStrong => Color.DarkRed;
    }

    public static class LadderColor {
        public static Color Graph        => Color.FromArgb(248, 236, 234);
        public static Color White        => Color.White;
        public static Color Yellow       => Color.Yellow;
        public static Color Gray         => Color.LightGray;
        public static Color StubicZlatna => Color.Gold;
        /// <summary>
        /// StapicRast and StapicPad reuse the bet profit and loss colours, so ladder bars match the
        /// profit/loss tones.
        /// </summary>
        public static Color StapicRast   => BetColor.Profit;
        public static Color StapicPad    => BetColor.Loss;
    }
}
