using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.F.COR
{
    /// <summary>
    /// Generise i cita CustomerOrderRef (COR) stavke oblika oznaka:brojac (npr. ORD:10), vise stavki se razdvaja sa ';'.<para/>
    ///Klasa je static.<para/>
    /// </summary>
    public static class CustOrdRef
    {
        /// <summary>
        /// Recnik koji vodi racuna o TOTALnom broju ponuda svakog tipa
        /// </summary>
        private static readonly Dictionary<string, int> recnik = new Dictionary<string, int>();
        /// <summary>
        /// Send times are stored only for "ORD" numbers, keyed by the number alone.
        /// </summary>
        private static readonly Dictionary<int, DateTime> recnikCornSentReq = new Dictionary<int, DateTime>();
        private static readonly object objLock = new object();
        private const char separator = ';';
        public const string CORdefaultKey = "ORD";
        public const string SmallOrderKey = "SML";

        /// <summary>
        /// Reads as 0 before any "ORD" item has been generated or parsed.
        /// </summary>
        public static int OrdCount
        {
            get
            {
                if (!recnik.ContainsKey(CORdefaultKey))
                    return 0;

                return recnik[CORdefaultKey];
            }
            set
            {
                if (recnik.ContainsKey(CORdefaultKey))
                    recnik[CORdefaultKey] = value;
                else
                    recnik.Add(CORdefaultKey, value);
            }
        }

        public static DateTime? UzmiSentReqZaCORN(int corn)
        {
            if (recnikCornSentReq.ContainsKey(corn))
                return recnikCornSentReq[corn];
            else
                return null;
        }

        private static string FormatOznakaBrojac(int brojac, string oznaka = CORdefaultKey)
        {
            return $"{oznaka}:{brojac}";
        }

        /// <summary>
        /// Vraca trenutni brojac za oznaku, ili 0 ako oznaka jos ne postoji. Brojac se ne menja.
        /// </summary>
        /// <param name="oznaka"></param>
        /// <returns></returns>
        public static int IzracunajNoviBrojac(string oznaka = CORdefaultKey)
        {
            if (!recnik.ContainsKey(oznaka))
                return 0;

            return recnik[oznaka];
        }

        public static string IzracunajNovuStavku(string oznaka = CORdefaultKey)
        {
            int brojac = IzracunajNoviBrojac(oznaka);
            return FormatOznakaBrojac(brojac, oznaka);
        }

        /// <summary>
        /// Throws KeyNotFoundException when no "ORD" counter exists yet; GenerisiStavku creates the
        /// counter instead.
        /// </summary>
        public static string GetOrdString()
        {
            lock (objLock)
            {
                // Post-increment: the current value goes out and the counter moves on; with
                // counter 9 this gives "ORD:9" and leaves 10.
                int orderCounter = recnik[CORdefaultKey]++; // OrdCount prebacuje na sl. ordCounter 
                // Dictionary.Add throws if this number was already sent, for example after
                // OrdCount was set lower.
                recnikCornSentReq.Add(orderCounter, CorrectTime.Now);
                return FormatOznakaBrojac(orderCounter, CORdefaultKey); // a ovde se koristi ordCounter
            }
        }

        public static string GenerisiStavku(string oznaka = CORdefaultKey)
        {
            // A tag that already contains ':' is treated as a finished item and returned
            // unchanged, so no counter moves.
            if (oznaka.Contains(':'))
                return oznaka;

            int nextOpNum;
            string retStr;
            lock (objLock)
            {
                if (!recnik.ContainsKey(oznaka))
                    recnik.Add(oznaka, 0);

                nextOpNum = recnik[oznaka]++; // OrdCount prebacuje na sl. ordCounter 

                // A duplicate "ORD" number here throws inside the lock and the counter has already
                // moved on.
                if (oznaka == CORdefaultKey)
                    recnikCornSentReq.Add(nextOpNum, CorrectTime.Now);

                retStr = FormatOznakaBrojac(nextOpNum, oznaka); // a ovde se koristi ordCounter
            }
            return retStr;
        }

        /// <summary>
        /// Proverava da li COR sadrzi oznaku i ukoliko sadrzi uvecava oznaku za 1 i vraca novi COR<br/>
        /// Ukoliko ne sadrzi -> Doda oznaku sa uvecanim rednim brojem ponude (OP) i vraca novi COR.
        /// </summary>
        /// <param name="inst">Instruction koja se dodaje u listu sa kojom se radi.</param>
        /// <param name="oznaka">Oznaka koja se zeli dodati.</param>
        public static void DodajStavku(PlaceInstruction inst, string oznaka = CORdefaultKey)
        {
            if (string.IsNullOrEmpty(inst.CustomerOrderRef))
                inst.CustomerOrderRef = GenerisiStavku(oznaka);
            else
            {
                // This is a plain substring test, so a tag contained in another item's text also
                // counts as present and no item is added.
                if (!inst.CustomerOrderRef.Contains(oznaka))
                {
                    string instOrdNum = GenerisiStavku(oznaka); // povecava se OP na osnovu oznake koju smo proslijedili
                    inst.CustomerOrderRef = inst.CustomerOrderRef + separator + instOrdNum; // OrdCount(9) + ; + ORD:10  
                }
            }
        }

        /// <summary>
        /// overloaded method
        /// </summary>
        /// <param name="cor"></param>
        /// <param name="oznaka"></param>
        /// <returns></returns>
        public static string DodajStavku(string cor, string oznaka = CORdefaultKey)
        {
            if (string.IsNullOrEmpty(cor))
                return GenerisiStavku(oznaka);
            else
            {
                if (!cor.Contains(oznaka))
                {
                    string instOrdNum = GenerisiStavku(oznaka); // povecava se OP na osnovu oznake koju smo proslijedili
                    cor = cor + separator + instOrdNum; // OrdCount(9) + ; + ORD:10  
                }
            }

            return cor;
        }

        public static int UzmiCORN(string customerOrderRef, string oznaka = CORdefaultKey)
        {
            var stavka = UzmiStavku(customerOrderRef, oznaka);
            if (stavka == null)
                return -1;

            // Throws FormatException for a non-numeric number; when the tag is "ORD" a higher
            // parsed value raises OrdCount past it, so new items never reuse a number seen from
            // outside.
            var corn = int.Parse(stavka.Split(':')[1]);
            if (oznaka == CORdefaultKey && corn >= OrdCount)
                OrdCount = corn + 1;

            return corn;
        }

        public static string UzmiStavku(string customerOrderRef, string oznaka = CORdefaultKey)
        {
            if (string.IsNullOrEmpty(customerOrderRef))
                return null;

            // Prefix matching on "oznaka:" keeps "ORD" from matching an item such as "ORDX:1"; the
            // first matching item wins.
            return customerOrderRef.Split(separator).Where(it => it.StartsWith(oznaka + ":")).FirstOrDefault();
        }

        public static bool EqualCORNs(int corn1, int corn2)
        {
            // -1 means "no CORN", so two missing numbers never compare equal.
            if (corn1 == -1 || corn2 == -1)
                return false;
            if (corn1 == corn2)
                return true;

            return false;
        }
        /// <summary>
        /// If cor1 is "SML:5;ORD:11" and cor2 is "SML:10;ORD:11" then function returns true
        /// </summary>
        /// <param name="cor1"></param>
        /// <param name="cor2"></param>
        /// <param name="oznaka"></param>
        /// <returns></returns>
        public static bool EqualCORs(string cor1, string cor2, string oznaka = CORdefaultKey)
        {
            var n1 = UzmiCORN(cor1, oznaka);
            var n2 = UzmiCORN(cor2, oznaka);
            return EqualCORNs(n1, n2);
        }
        /// <summary>
        /// Proverava da li COR sadrzi stavku sa zadatom oznakom
        /// </summary>
        /// <param name="customerOrderRef"></param>
        /// <param name="oznaka"></param>
        /// <returns></returns>
        public static bool SadrziOznaku(string customerOrderRef, string oznaka)
        {
            if (string.IsNullOrEmpty(customerOrderRef))
                return false;

            return customerOrderRef.Contains(oznaka + ":");
        }

        /// <summary>
        /// Resets every counter and the stored send times, so "ORD" numbers can be given out again.
        /// </summary>
        public static void ObrisiSve()
        {
            recnik.Clear();
            recnikCornSentReq.Clear();
        }
    }
}
