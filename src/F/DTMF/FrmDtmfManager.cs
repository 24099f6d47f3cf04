using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.F.DTMF
{
    /// <summary>
    /// The DTMF manager window (Ctrl+Shift+D, only with private features). A plain window: the
    /// code gives it no content.
    /// </summary>
    public class FrmDtmfManager : Form
    {
        public FrmDtmfManager()
        {
            Text = "DTMF Manager";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 200);
        }
    }
}
