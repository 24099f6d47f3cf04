/*
 * Remembers the latest value for each string key, together with the time it was set, so callers
 * can read a recent earlier value back. NovaVrednost inserts or overwrites a key, and each write
 * restamps its time. The typed StaraVrednost readers return the value only while it is at most
 * maxInterval seconds old. ObrisiKljuc drops a key, so later reads give null.
 */
using System;
using System.Collections.Generic;

namespace NortaTor.Classes
{
    public static class Promena
    {
        /// <summary>
        /// A single dictionary shared by every caller, so keys from different callers must not
        /// collide.
        /// </summary>
        private static Dictionary<string, PromenaStavka> podaci =
            new Dictionary<string, PromenaStavka>();
        private class PromenaStavka
        {
            public PromenaStavka(object vrednost) :
                this(vrednost, CorrectTime.Now)
            {
            }
            public PromenaStavka(object vrednost, DateTime datumVreme)
            {
                // The setter stamps the current time first, and the next line overwrites that
                // stamp with datumVreme, so these two lines must stay in this order.
                Vrednost = vrednost;
                DatumVreme = datumVreme;
            }
            private object vrednost;
            public object Vrednost
            {
                get
                {
                    return vrednost;
                }
                set
                {
                    vrednost = value;
                    // Any write, even of the same value, resets the entry's age.
                    DatumVreme = CorrectTime.Now;
                }
            }

            public DateTime DatumVreme
            {
                get; set;
            }
            public override string ToString()
            {
                return Vrednost + " @" + DatumVreme.ToLongTimeString();
            }
        }
        public static void NovaVrednost(string kljuc, object vrednost)
        {
            if (!podaci.ContainsKey(kljuc))
            {
                podaci.Add(kljuc,
                    new PromenaStavka(vrednost));
            }
            else
            {
                // For an existing key the setter replaces the value and restarts its age from
                // zero.
                podaci[kljuc].Vrednost = vrednost;
            }
        }

        public static double? StaraVrednostDouble(string kljuc, int maxInterval = 5)
        {
            try
            {
                if (!podaci.ContainsKey(kljuc))
                {
                    return null;
                }
                else
                {
                    PromenaStavka stavka = podaci[kljuc];
                    // Only values older than maxInterval are stale: set at t=0 with the default of
                    // 5, a value is returned at t=5 but gives null at t=5.1.
                    if ((CorrectTime.Now - stavka.DatumVreme).TotalSeconds > maxInterval)
                    {
                        return null;
                    }
                    // Unboxing needs the exact stored type, so a boxed int or a null read here
                    // throws, and the catch turns that into null.
                    return (double)stavka.Vrednost;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Follows the same rules as StaraVrednostDouble: a missing, stale, null or non-int value
        /// comes back as null.
        /// </summary>
        public static int? StaraVrednostInt(string kljuc, int maxInterval = 5)
        {
            try
            {
                if (!podaci.ContainsKey(kljuc))
                {
                    return null;
                }
                else
                {
                    PromenaStavka stavka = podaci[kljuc];
                    if ((CorrectTime.Now - stavka.DatumVreme).TotalSeconds > maxInterval)
                    {
                        return null;
                    }
                    return (int)stavka.Vrednost;
                }
            }
            catch
            {
                return null;
            }
        }

        public static bool? StaraVrednostBool(string kljuc, int maxInterval = 5)
        {
            try
            {
                if (!podaci.ContainsKey(kljuc))
                {
                    return null;
                }
                else
                {
                    PromenaStavka stavka = podaci[kljuc];
                    if ((CorrectTime.Now - stavka.DatumVreme).TotalSeconds > maxInterval)
                    {
                        return null;
                    }
                    return (bool)stavka.Vrednost;
                }
            }
            catch
            {
                return null;
            }
        }

        public static void ObrisiKljuc(string kljuc)
        {
            if (podaci.ContainsKey(kljuc))
            {
                podaci.Remove(kljuc);
            }
        }
    }
}
