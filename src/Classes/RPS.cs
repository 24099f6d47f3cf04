/*
 * Counts requests in a sliding one-second window to keep the rate under Limit, which is 15 unless
 * set. Callers ask MogucNoviRequest or MoguciNoviRequestovi before sending and call PrijaviRequest
 * when they send. Each check first prunes timestamps older than a second.
 */
using System;
using System.Threading;
namespace NortaTor.Classes
{
    public static class RPS
    {
        private static readonly System.Collections.Generic.List<DateTime> requests;
        static int limit = 15;
        private static readonly object locker;

        static RPS()
        {
            locker = new object();
            lock (locker)
            {
                requests = new System.Collections.Generic.List<DateTime>();
            }
        }

        public static int Limit
        {
            get => limit;
            set => limit = value;
        }

        public static bool MogucNoviRequest()
        {
            ObrisiStare();
            if (requests.Count >= limit)
                Logger.OutputEventTime("NijeMogucNoviRequest");
            return requests.Count < limit;
        }
        /// <summary>
        /// Proverava da li ima mesta za odredjeni broj required requestova
        /// </summary>
        /// <param name="brojPotrebnihRequestova">Broj required requestova koji sada zelimo da iskoristimo</param>
        /// <returns></returns>
        public static bool MoguciNoviRequestovi(int brojPotrebnihRequestova)
        {
            ObrisiStare();
            // Example with a limit of 15 and 13 requests in the window: asking for 2 passes (15 <=
            // 15), and asking for 3 fails. A refusal is logged before returning.
            if (requests.Count + brojPotrebnihRequestova > limit)
                Logger.OutputEventTime("NijeMogucNoviRequest");
            return requests.Count + brojPotrebnihRequestova <= limit;
        }

        public static void PrijaviRequest()
        {
            lock (locker)
            {
                requests.Add(CorrectTime.Now);
            }
        }

        public static int IzracunajRPS()
        {
            // Waits 20 ms before pruning, so every call blocks its thread for at least that long.
            Thread.Sleep(20);
            ObrisiStare();
            return requests.Count;
        }

        public static string PrikaziNull() => "/";

        private static void ObrisiStare()
        {
            lock (locker)
            {
                // Rebuilds the list from a copy, keeping only stamps at most one second old
                // against the current time.
                var r = requests.ToArray();
                requests.Clear();
                foreach (var it in r)
                {
                    if ((CorrectTime.Now - it).TotalSeconds <= 1)
                        requests.Add(it);
                }
            }
        }
    }
}
