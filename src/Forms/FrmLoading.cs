using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// Loading overlay: a borderless window over the area being built, showing its Text. FrmMain
    /// sets text, position and size and shows it modally on its own thread.
    /// </summary>
    public class FrmLoading : Form
    {
        /// <summary>
        /// Overlay over the left part shown.
        /// </summary>
        public static bool LevaFormaPrikazana { get; set; }

        /// <summary>
        /// Overlay over the main part shown.
        /// </summary>
        public static bool GlavnaFormaPrikazana { get; set; }

        public FrmLoading()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            ControlBox = false;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.DimGray,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
