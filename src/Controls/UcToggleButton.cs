/*
 * A button that shows one of two captions and background colours depending on a Pressed flag,
 * which each click flips.
 */
using NortaTor.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcToggleButton : Button
    {
        public UcToggleButton()
        {
            TextPressed = "ON";
            TextReleased = "OFF";
            BackColorPressed = Classes.BetColor.ProfitLight;
            BackColorReleased = Classes.BetColor.LossLight;
            // Pressed starts false and its setter refreshes only on a change, so going true then
            // false forces the released caption and colours to be painted.
            Pressed = true;
            Pressed = false;
        }

        /// <summary>
        /// The setters are empty, so outside code, including designer assignments, cannot change
        /// the caption or colour; only RefreshDisplay writes them, through base.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
            }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }


        bool pressed;
        public bool Pressed
        {
            get
            {
                return pressed;
            }

            set
            {
                if (pressed != value)
                {
                    pressed = value;
                    RefreshDisplay();
                }
            }
        }

        void RefreshDisplay()
        {
            base.Text = pressed ? TextPressed : TextReleased;
            base.BackColor = pressed ? BackColorPressed : BackColorReleased;
        }

        string textPressed;
        public string TextPressed
        {
            get { return textPressed; }
            set { if (textPressed != value) { textPressed = value; RefreshDisplay(); } }
        }

        string textReleased;
        public string TextReleased
        {
            get { return textReleased; }
            set { if (textReleased != value) { textReleased = value; RefreshDisplay(); } }
        }

        /// <summary>
        /// Changing these alone does not repaint; they take effect on the next Pressed or caption
        /// change.
        /// </summary>
        public Color BackColorPressed { get; set; }
        public Color BackColorReleased { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // Flipped before base.OnClick so that Click handlers already see the new state.
            Pressed = !Pressed;
            base.OnClick(e);
        }
    }
}
