/*
 * Shows placeholder text in a TextBox by laying a child Panel over it while it is empty and
 * painting the text onto that Panel. DrawWaterMark creates the Panel and does nothing if one
 * exists or text is present; RemoveWaterMark drops it. The focus, text and paint handlers call
 * these two to keep the Panel only while the box is empty. The text color is chosen at paint time
 * from whether the box has focus, and the property setters invalidate the box, which OnInvalidated
 * forwards to the Panel so it repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcTextBoxPlaceHolder : TextBox
    {
        protected string _waterMarkText = "Default Watermark...";
        protected Color _waterMarkColor;
        protected Color _waterMarkActiveColor;

        /// <summary>
        /// Null whenever no watermark is shown; DrawWaterMark and RemoveWaterMark test it so a
        /// second Panel is never added and a missing one is never removed.
        /// </summary>
        private Panel waterMarkContainer;
        private Font waterMarkFont;
        private SolidBrush waterMarkBrush;

        public UcTextBoxPlaceHolder()
            : base()
        {
            Initialize();
        }

        private void Initialize()
        {

            _waterMarkColor = Color.LightGray;
            _waterMarkActiveColor = Color.Gray;
            // Takes the box's font at construction; later Font changes don't reach the watermark
            // unless WaterMarkFont is set.
            waterMarkFont = this.Font;
            waterMarkBrush = new SolidBrush(_waterMarkActiveColor);
            waterMarkContainer = null;

            // The box is empty at construction, so the Panel is added at once.
            DrawWaterMark();

            this.Enter += ThisHasFocus;
            this.Leave += ThisWasLeaved;
            this.TextChanged += ThisTextChanged;
        }

        private void RemoveWaterMark()
        {
            if (waterMarkContainer != null)
            {
                Controls.Remove(waterMarkContainer);
                waterMarkContainer = null;
            }
        }

        private void DrawWaterMark()
        {
            if (waterMarkContainer == null && TextLength <= 0)
            {
                waterMarkContainer = new Panel();
                waterMarkContainer.Paint += waterMarkContainer_Paint;
                waterMarkContainer.Invalidate();
                // Clicks land on the Panel, which covers the box, so they are passed on as focus
                // to the box.
                waterMarkContainer.Click += waterMarkContainer_Click;
                Controls.Add(waterMarkContainer);
            }
        }

        void waterMarkContainer_Click(object sender, EventArgs e)
        {
            Focus();
        }

        void waterMarkContainer_Paint(object sender, PaintEventArgs e)
        {
            // The Panel is resized on each paint to cover the box. The Panel's X of 2 and the
            // text's X of -2 put the text at the box's left edge.
            // The painted Panel is the sender: a paint can still be queued for a Panel that
            // RemoveWaterMark has already dropped.
            Panel paintedContainer = (Panel)sender;
            paintedContainer.Location = new Point(2, 0);
            paintedContainer.Height = this.Height;
            paintedContainer.Width = this.Width;
            paintedContainer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // ContainsFocus is read on the box, so the active color shows while the box or its
            // Panel holds focus.
            if (ContainsFocus)
                waterMarkBrush = new SolidBrush(_waterMarkActiveColor);
            else
                waterMarkBrush = new SolidBrush(_waterMarkColor);
            e.Graphics.DrawString(_waterMarkText, waterMarkFont, waterMarkBrush, new PointF(-2, 1));
        }

        private void ThisHasFocus(object sender, EventArgs e)
        {
            // This brush is replaced on the next Panel paint, which picks its color from
            // ContainsFocus.
            waterMarkBrush = new SolidBrush(_waterMarkActiveColor);
            if (this.TextLength <= 0)
            {
                // Recreating the Panel forces a fresh paint that picks the active color.
                RemoveWaterMark();
                DrawWaterMark();
            }
        }
        private void ThisWasLeaved(object sender, EventArgs e)
        {
            // When empty, the Panel stays and the invalidation reaches it through OnInvalidated,
            // repainting it in the resting color.
            if (this.TextLength > 0)
                RemoveWaterMark();
            else
                this.Invalidate();//Now the waterMarkContainer will dissapear
        }
        private void ThisTextChanged(object sender, EventArgs e)
        {
            // Keeps the Panel in step with programmatic and typed changes alike.
            if (this.TextLength > 0)
                RemoveWaterMark();
            else
                DrawWaterMark();
        }

        [Category("Watermark attribtues"), Description("Sets the text of the watermark")]
        public string WaterMark
        {
            get { return _waterMarkText; }
            // Invalidating the box repaints the Panel through OnInvalidated, so the new text shows
            // at once.
            set { _waterMarkText = value; this.Invalidate(); }
        }

        [Category("Watermark attribtues"), Description("When the control gaines focus, this color will be used as the watermark's forecolor")]
        public Color WaterMarkActiveForeColor
        {
            get { return _waterMarkActiveColor; }
            set { _waterMarkActiveColor = value; this.Invalidate(); }
        }

        [Category("Watermark attribtues"), Description("When the control looses focus, this color will be used as the watermark's forecolor")]
        public Color WaterMarkForeColor
        {
            get { return _waterMarkColor; }
            set { _waterMarkColor = value; this.Invalidate(); }
        }

        [Category("Watermark attribtues"), Description("The font used on the watermark. Default is the same as the control")]
        public Font WaterMarkFont
        {
            get { return waterMarkFont; }
            set { waterMarkFont = value; this.Invalidate(); }
        }

        /// <summary>
        /// Each paint of the box re-adds the Panel if it is missing while the box is empty.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawWaterMark();
        }
        /// <summary>
        /// Forwards invalidation to the Panel, which covers the box and would otherwise keep its
        /// old watermark drawing.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (waterMarkContainer != null)
                waterMarkContainer.Invalidate();
        }
    }
}
