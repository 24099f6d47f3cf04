/*
 * Records weighted measurements stamped with CorrectTime.Now and reports the heaviest one seen in
 * the last second. Every list access takes the same lock, so recording and reading can overlap
 * without corrupting the list.
 */
using System;
using System.Linq;
namespace NortaTor.Classes
{
    internal struct MDR_Item
    {
        public DateTime DatumVreme;
        public int Tezina;
        public const int limit = 200;
        public override string ToString()
        {
            // Shows minutes, seconds and milliseconds, for example "MDR item weight: 3pts
            // @04:17:250"; the hour is left out.
            return $"MDR item weight: {Tezina}pts @" + DatumVreme.ToString("mm:ss:fff");
        }
    }

    public static class MDR
    {
        private static readonly System.Collections.Generic.List<MDR_Item> items;
        private static readonly object locker;

        static MDR()
        {
            locker = new object();
            lock (locker)
            {
                items = new System.Collections.Generic.List<MDR_Item>();
            }
        }

        public static void PrijaviMerenje(int tezina)
        {
            lock (locker)
            {
                items.Add(new MDR_Item()
                {
                    DatumVreme = CorrectTime.Now,
                    Tezina = tezina
                });
            }
        }

        /// <summary>
        /// Returns the largest weight recorded within the last second, or 0. Count and Max run
        /// under the lock, so a concurrent add cannot race with them.
        /// </summary>
        public static int IzracunajMDR()
        {
            ObrisiStare();
            lock (locker)
            {
                if (items.Count == 0)
                    return 0;

                return items.Max(it => it.Tezina);
            }
        }

        public static string PrikaziNull() => "/";

        private static void ObrisiStare()
        {
            lock (locker)
            {
                // An item is dropped once more than one second has passed, so one recorded 0.9 s
                // ago counts and one recorded 1.2 s ago does not. Pruning happens only when
                // IzracunajMDR is called.
                items.RemoveAll(it => (CorrectTime.Now - it.DatumVreme).TotalSeconds > 1);
            }
        }
    }
}
