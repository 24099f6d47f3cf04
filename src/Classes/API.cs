using NortaTor.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class API
    {
        /// <summary>
        /// requestPre keeps the previous request time for the case where a new request was sent
        /// before the last response arrived.
        /// </summary>
        private static DateTime request, requestPre, response;
        /// <summary>
        /// Ime Log fajla u kome se nalazi log request-a i respons-a
        /// </summary>
        public const string ImeFajla = "reqResp.log";
        public static FrmMain MainForm { get; set; }
        /// <summary>
        /// Vreme odziva API-ja (ms) od koga se pozadina labela boji u narandzasto
        /// </summary>
        public static int API_OrangeLimit { get; set; }
        /// <summary>
        /// Vreme odziva API-ja (ms) od koga se pozadina labela boji u crveno
        /// </summary>
        public static int API_RedLimit { get; set; }
        /// <summary>
        /// Label u kome se prikazuje vreme odziva API-ja
        /// </summary>
        public static Label LblIspis { private get; set; }
        const string LabelNullText = "/";

        static API()
        {
        }

        public static void PrijaviRequest()
        {
            requestPre = request;
            request = CorrectTime.Now;
        }

        public static void PrijaviResponse()
        {
            response = CorrectTime.Now;
        }

        /// <summary>
        /// If a newer request came after the last response, the difference is negative, so the
        /// previous request time is used. Any value still negative is made positive.
        /// </summary>
        public static double IzracunajAPI()
        {
            double api = (response - request).TotalMilliseconds;
            if (api < 0)
                api = (response - requestPre).TotalMilliseconds;
            if (api < 0)
                api = -api;
            api = Math.Round(api);
            return api;
        }

        /// <summary>
        /// Pusta zvuk za vrednosti API-ija preko definisane granice u mili-sekundama
        /// </summary>
        private static void PustiZvukAkoTreba(double api)
        {

            if (UserSettings.SoundAPI_Alarm && api > UserSettings.SoundAPI_AlarmLimit && !Zvuci.ZvukSePusta(ZvukEnum.API_Alarm))
                Zvuci.Pusti(ZvukEnum.API_Alarm);
        }

        private static void ObojiPozadinuLabele(double api)
        {
            // Below the orange limit the label uses its default colours; a value equal to a limit
            // takes the next, worse colour.
            if (api < API_OrangeLimit)
                ObojiLabelu();
            else if (api < API_RedLimit)
                ObojiLabelu(System.Drawing.Color.DarkOrange);
            else
                ObojiLabelu(System.Drawing.Color.Red);
        }

        /// <summary>
        /// Oboji label na zadatu boju
        /// </summary>
        /// <param name="boja">Default boja je Gainsboro</param>
        private static void ObojiLabelu(Color? boja = null)
        {
            if (LblIspis != null)
            {
                LblIspis.BackColor = boja ?? Color.Gainsboro;
                // A coloured background gets light text; the default light background gets dark
                // text.
                LblIspis.ForeColor = boja.HasValue ? Color.Gainsboro : Utils.BackgroundColorDark;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if LblIspis is not set, unlike ObojiLabelu, which checks
        /// for null.
        /// </summary>
        public static void PrikaziAPI()
        {
            double api = IzracunajAPI();
            ObojiPozadinuLabele(api);
            LblIspis.Text = api.ToString("0") + " ms";
            Logger.AddToLog(api.ToString(), LoggerMsgType.API);
            PustiZvukAkoTreba(api);
        }

        public static void PrikaziNull()
        {
            ObojiLabelu();
            LblIspis.Text = LabelNullText;
        }

        /// <summary>
        /// The null state is recognised only by the label text "/".
        /// </summary>
        public static bool PrikazanNull()
        {
            return LblIspis.Text == LabelNullText;
        }
    }
}
