/*
 * A 25×25 picture box with a centered image that behaves like a flat button. Its background
 * switches to BackColorDown while a mouse button is held and back to BackColorUp on release. Both
 * colors can be changed after construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcPicBoxButton : PictureBox
    {
        public UcPicBoxButton()
        {
            this.Size = new Size(25, 25);
            SizeMode = PictureBoxSizeMode.CenterImage;
            BackColorUp = Color.White;
            BackColorDown = Color.LightGray;
        }

        public Color BackColorUp { get; set; }
        public Color BackColorDown { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            this.BackColor = BackColorDown;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            this.BackColor = BackColorUp;
        }
    }
}
