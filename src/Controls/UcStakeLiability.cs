/*
 * Draws the inherited stake/liability toggle as a vertical button. The size class picks the font
 * and the refresh image, and a mouse press draws the button sunk. OnPaint stacks the image above a
 * rotated caption, and any change of the base's value repaints it.
 */
using NortaTor.Classes;
using NortaTor.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Vertical stake/liability toggle: the horizontal toggle's behaviour, drawn with the
    /// refresh image on top and the caption turned upright below it.
    /// </summary>
    public class UcStakeLiability : UcStakeLiabHoriz
    {
        private StakeLiabButtonSize stakeLiabButtonSize = StakeLiabButtonSize.Regular;
        private bool pushed;

        public UcStakeLiability()
        {
            StakeLiabValueChanged += (s, e) => Invalidate();
            // Goes through the setter rather than the field, so the font and image are set even
            // though the field already starts at Regular.
            StakeLiabButtonSize = StakeLiabButtonSize.Regular;
        }

        public StakeLiabButtonSize StakeLiabButtonSize
        {
            get { return stakeLiabButtonSize; }
            set
            {
                stakeLiabButtonSize = value;
                float size;
                // Font sizes rise by 1.5 points per class: 6.75, 8.25, 9.75 (Regular and any other
                // value) and 11.25. The two smaller classes also take the small image.
                switch (value)
                {
                    case StakeLiabButtonSize.Smaller: size = 6.75f; break;
                    case StakeLiabButtonSize.Small: size = 8.25f; break;
                    case StakeLiabButtonSize.Big: size = 11.25f; break;
                    default: size = 9.75f; break;
                }
                Font = new Font(Fonts.ArialNarrow, size, FontStyle.Regular, GraphicsUnit.Point, 0);
                Image = value == StakeLiabButtonSize.Smaller || value == StakeLiabButtonSize.Small
                    ? Resources.sl_refresh_small : Resources.sl_refresh;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only a left press draws the button sunk; any mouse up raises it again.
            pushed = mevent.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            pushed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rc = ClientRectangle;
            ControlPaint.DrawButton(g, rc, pushed ? ButtonState.Pushed : ButtonState.Normal);

            int top = 3;
            Image img = Image;
            // The image is drawn only if it fits with 3 px above and below. For example, a 16 px
            // image in an 80 px high control moves top from 3 to 3 + 16 + 2 = 21.
            if (img != null && img.Height + 2 * top < rc.Height)
            {
                g.DrawImage(img, (rc.Width - img.Width) / 2, top, img.Width, img.Height);
                top += img.Height + 2;
            }

            // The caption reads bottom to top; a name too long for the space left is shortened.
            string caption = Value.ToString().ToUpper();
            // Room for the caption, leaving 3 px at the bottom: 80 - 21 - 3 = 56 in that example.
            // The text's width is measured against it because the text will run along the height.
            int room = rc.Height - top - 3;
            if (g.MeasureString(caption, Font).Width > room && Value == StakeLiability.Liability)
                caption = "LIAB";

            // The origin moves to the centre of the caption area and turns 90° counterclockwise.
            // The rectangle, room long and the control's width across, is centred on the origin,
            // and Restore then drops the transform.
            var state = g.Save();
            g.TranslateTransform(rc.Width / 2f, top + room / 2f);
            g.RotateTransform(-90);
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                g.DrawString(caption, Font, brush, new RectangleF(-room / 2f, -rc.Width / 2f, room, rc.Width), sf);
            g.Restore(state);
        }
    }
}
