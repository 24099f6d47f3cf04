/*
 * Plays the program's alert sounds from the Sounds folder through one shared SoundPlayer and
 * remembers when each sound last started. The static constructor registers ZvukEnum values with a
 * wave file and a length in seconds. Pusti starts a sound and stamps its start with
 * CorrectTime.Now. ZvukSePusta adds the length to that stamp to tell whether the sound is still
 * within its playing time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;

namespace NortaTor.Classes {
    public static class Zvuci {
        /// <summary>
        /// Holds one sound: its file name, its playing length in seconds, which ZvukSePusta adds to
        /// the start time, and its last start time, which Pusti updates.
        /// </summary>
        private class Zvuk {
            public string ImeFajla { get; private set; }
            public int Trajanje { get; private set; }
            public DateTime PoslednjePokretanje { get; set; }

            public Zvuk(string ImeFajla, int Trajanje, DateTime PoslednjePokretanje) {
                this.ImeFajla = ImeFajla;
                this.Trajanje = Trajanje;
                this.PoslednjePokretanje = PoslednjePokretanje;
            }

            public override string ToString() {
                return ImeFajla + ", trajanje: " + Trajanje + "sec, pos. pokrenut: " + PoslednjePokretanje.ToString("HH:mm:ss.fff");
            }
        }

        //https://msdn.microsoft.com/en-us/library/system.media.soundplayer(v=vs.110).aspx
        private static readonly Dictionary<ZvukEnum, Zvuk> zvuci;
        private static readonly SoundPlayer player;

        static Zvuci() {
            try {
                player = new SoundPlayer();
                zvuci = new Dictionary<ZvukEnum, Zvuk>();
                // Each start time begins at DateTime.MinValue, so ZvukSePusta is false until the
                // sound is first played.
                zvuci.Add(ZvukEnum.TenSecBeforeMatch, new Zvuk("10sec before start.wav", 15, DateTime.MinValue));
                zvuci.Add(ZvukEnum.API_Alarm, new Zvuk("api_alarm.wav", 3, DateTime.MinValue));
                zvuci.Add(ZvukEnum.InPlay, new Zvuk("in play.wav", 1, DateTime.MinValue));
                zvuci.Add(ZvukEnum.Matched, new Zvuk("matched.wav", 2, DateTime.MinValue));
                zvuci.Add(ZvukEnum.BetNotPlaced, new Zvuk("bet_not_placed.wav", 1, DateTime.MinValue));
                zvuci.Add(ZvukEnum.Suspended, new Zvuk("suspended.wav", 1, DateTime.MinValue));
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static void Pusti(ZvukEnum zvuk) {
            try {
                // An enum value with no entry throws KeyNotFoundException, which is logged like
                // any other failure.
                Zvuk zvuciDic = zvuci[zvuk];
                if (!string.IsNullOrEmpty(zvuciDic.ImeFajla)) {
                    player.SoundLocation = Path.Combine(AppData.FolderPath, "Sounds", zvuciDic.ImeFajla);
                    // Play returns at once and plays asynchronously, so the start time is recorded
                    // right after it. Load reads the file first, so a missing file throws here, into
                    // the catch (under Mono, Play would load it on a pool thread and end the program).
                    player.Load();
                    player.Play();
                    zvuciDic.PoslednjePokretanje = CorrectTime.Now;
                }
            }
            catch (Exception ex) {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
        }

        public static bool ZvukSePusta(ZvukEnum zvuk) {
            Zvuk zvuciDic = zvuci[zvuk];
            // True from the start until Trajanje seconds later, inclusive: Matched (2 s) started
            // at time t reports playing up to t+2 s.
            return CorrectTime.Now <= zvuciDic.PoslednjePokretanje.AddSeconds(zvuciDic.Trajanje);
        }
    }
}
