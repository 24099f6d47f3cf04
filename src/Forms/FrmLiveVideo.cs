using System;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// Live video window. Only its count of open windows is used (FrmMain.NemaProzorcica).
    /// </summary>
    public class FrmLiveVideo : Form
    {
        /// <summary>
        /// Open live video windows.
        /// </summary>
        public static int BrojFormi { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            BrojFormi++;
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BrojFormi--;
            base.OnFormClosed(e);
        }
    }
}
