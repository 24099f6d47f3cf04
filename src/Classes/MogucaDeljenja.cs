/*
 * Holds a list of amounts read by index. Uplata returns 0 for an index out of range, and for a
 * BACK side when PivotJePozitivan is true or a LAY side when it is false.
 */
using NortaTor.Classes.TO;
using System.Collections.Generic;

namespace NortaTor.Classes {
    public class MogucaDeljenja {
        List<double> uplateNaKvote = new List<double>();
        public void DodajUplatu(double uplata) { uplateNaKvote.Add(uplata); }
        public void OcistiUplate() { uplateNaKvote.Clear(); }
        public bool PivotJePozitivan { get; set; }

        public double Uplata(int idx, Side side) {
            if ((side == Side.BACK && PivotJePozitivan) || (side == Side.LAY && !PivotJePozitivan))
                return 0;
            if (idx < 0 || idx >= uplateNaKvote.Count)
                return 0;
            return uplateNaKvote[idx];
        }
    }
}
