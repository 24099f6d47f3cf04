using System.Globalization;
using System.Text.RegularExpressions;

namespace NortaTor.F.GameStatus
{
    /// <summary>
    /// Race distance in furlongs read from an event or market name ("2m4f", "6f", "1m 7f 110y",
    /// "1200m"), and the race duration estimated from it.
    /// </summary>
    public static class RaceLength
    {
        const double metresPerFurlong = 201.168;

        static readonly Regex rx = new Regex(@"(?<![\w.])(?:(?<m>\d+)m\s?)?(?:(?<f>\d+)f\s?)?(?:(?<y>\d+)y)?(?!\w)",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        public static double? GetLength(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (Match m in rx.Matches(name))
            {
                if (m.Length == 0 || m.Value.Trim().Length == 0) continue;
                double f = 0;
                if (m.Groups["m"].Success)
                {
                    double n = double.Parse(m.Groups["m"].Value, CultureInfo.InvariantCulture);
                    // A three or four digit number of "m" is metres, a small one miles.
                    f += n >= 100 ? n / metresPerFurlong : n * 8;
                }
                if (m.Groups["f"].Success)
                    f += double.Parse(m.Groups["f"].Value, CultureInfo.InvariantCulture);
                if (m.Groups["y"].Success)
                    f += double.Parse(m.Groups["y"].Value, CultureInfo.InvariantCulture) / 220;
                if (f > 0) return f;
            }
            return null;
        }

        /// <summary>
        /// Estimated seconds for a race of the given furlongs: about 12 s a furlong, slower over
        /// longer trips (5f about 64 s, 1m about 106 s, 3m about 374 s).
        /// </summary>
        public static double EstRaceDuration(double length)
        {
            return length * 12 + length * length * 0.15;
        }
    }
}
