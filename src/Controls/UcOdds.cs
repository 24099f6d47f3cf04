/*
 * A numeric entry box for betting odds that pairs a text box with an up/down control whose number
 * is an index into a ladder of odds from Kvota. Parseable typed text, arrow keys, the mouse wheel
 * and the arrow buttons all reach the Value setter. The setter rounds the odds with
 * Kvota.IspravkaKvote, moves the up/down control to the matching index and raises ValueChanged
 * when the stored odds change. Changing the index sets Value back from Kvota.KvotaIndeksa, so both
 * controls track each other, and Return and Escape go to the host through ActionKeyDown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    public class UcOdds : UserControl
    {
        /// <summary>
        /// Last odds committed by the setter; the setter's parameter shares this name, so only
        /// this.value writes the field.
        /// </summary>
        private double value;

        public UcOdds()
        {
            InitializeComponent();
            txtOdds.MouseWheel += txtOdds_MouseWheel;

            Value = 1.01;
            
            numOdds.Minimum = numOdds.Value = Kvota.MinIndex;
            numOdds.Maximum = Kvota.MaxIndex;
            SelectAll();
        }

        private void txtOdds_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch moves one ladder step in the direction of Delta's sign; a zero
            // Delta does nothing.
            if (e.Delta > 0)
            {
                numOdds.UpButton();
            }
            if (e.Delta < 0)
            {
                numOdds.DownButton();
            }
        }

        public double Value
        {
            get { return value; }
            set
            {
                // Captured before the field changes so that ValueChanged fires only on a real
                // change.
                double oldValue = Value;
                double kv = Kvota.TryParse(txtOdds.Text);
                // The text is rewritten, with the corrected odds, only when it is empty or parses
                // to a different value, so text the user is typing that already matches is not
                // replaced.
                if (txtOdds.Text == "" || (kv != 0 && kv != value))
                    txtOdds.Text = Kvota.ToString(Kvota.IspravkaKvote(value));
                // Here value is the setter's argument, rounded to a ladder price; the field itself
                // is assigned further down.
                value = Kvota.IspravkaKvote(value);
                // When the index differs, this raises numOdds_ValueChanged, which re-enters this
                // setter with that index's odds before the field below is assigned.
                numOdds.Value = Kvota.IndeksKvote(value);
                this.value = value;

                if (oldValue != value && ValueChanged != null) 
                    ValueChanged(this, new EventArgs());
            }
        }

        public event EventHandler ValueChanged;

        private void numOdds_ValueChanged(object sender, EventArgs e)
        {
            Value = Kvota.KvotaIndeksa((int) numOdds.Value);
            // Checks the call stack so the text is selected and focused only when the step came
            // through the up/down control's own button handling, not from code setting the index.
            if (Environment.StackTrace.Contains("UpDownBase.OnUpDown"))
            {
                txtOdds.SelectAll();
                txtOdds.Focus();
            }
        }
        
        public void UcitajValue()
        {
            // A result of 0 counts as text that does not parse and leaves Value unchanged.
            double kv = Kvota.TryParse(txtOdds.Text);
            if (kv != 0) 
                Value = kv;
        }

        private void txtOdds_Leave(object sender, EventArgs e)
        {
            UcitajValue();
            // Text that is not a ladder price is replaced by the odds the box holds once it is left.
            txtOdds.Text = Kvota.ToString(Value);
        }

        private void txtOdds_TextChanged(object sender, EventArgs e)
        {
            // Each edit that parses commits the odds at once, while the text stays as typed until
            // the box is left.
            UcitajValue();
        }

        private void ucOdds_FontChanged(object sender, EventArgs e)
        {
            // The font goes to both children, and the height follows the text box, which sizes
            // itself from its font.
            txtOdds.Font = Font;
            numOdds.Font = Font;
            Height = txtOdds.Height;
        }

        public override bool Focused
        {
            get { return txtOdds.Focused || numOdds.Focused; }
        }

        private void txtOdds_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                numOdds.UpButton();
            if (e.KeyCode == Keys.Down)
                numOdds.DownButton();

            // Editing keys and Tab pass through unfiltered.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab)
            {
                return;
            }

            bool allowDecimalSeparator;
            string decimalSep = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            // A period is accepted only when the UI culture uses "." and either the text has no
            // separator yet or the selection being replaced contains it; for example, with "1.5"
            // and nothing selected, a second period is suppressed.
            if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
            {
                if (decimalSep == ".")
                {
                    allowDecimalSeparator = !txtOdds.Text.Contains(decimalSep) || txtOdds.SelectedText.Contains(decimalSep);
                }
                else allowDecimalSeparator = false;
            }
            else allowDecimalSeparator = false;

            // Only digits, control keys, Left and Right, numpad digits, Insert, NumLock and an
            // allowed separator get through; every other key is swallowed.
            if (!char.IsDigit((char)e.KeyValue) && !char.IsControl((char)e.KeyValue) && e.KeyCode != Keys.Left &&
                e.KeyCode != Keys.Right && !allowDecimalSeparator && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && e.KeyCode != Keys.Insert
                && e.KeyCode != Keys.NumLock)
            {
                e.SuppressKeyPress = true;
            }
            // Return and Escape never reach the text box and go to the host through ActionKeyDown
            // instead.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                ActionKeyDown?.Invoke(this, e.KeyCode);
            }
        }

        public event EventHandler<Keys> ActionKeyDown;

        public void SelectAll()
        {
            txtOdds.SelectAll();
        }

        #region Design

        /// <summary>
        /// Determines is the arrows from NumericUpDown control visible.
        /// </summary>
        [Category("Appearance"), Description("Are the arrows from NumericUpDown control visible.")]
        public bool ShowArrows
        {
            get
            {
                return numOdds.Visible;
            }
            set
            {
                // When the arrows are hidden, the text box, docked to Fill, takes the freed width.
                numOdds.Visible = value;
            }
        }
        #endregion

        private IContainer components;
        private NumericUpDown numOdds;
        private TextBoxSelect txtOdds;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            numOdds = new NumericUpDown();
            txtOdds = new TextBoxSelect();
            ((ISupportInitialize)numOdds).BeginInit();
            SuspendLayout();
            // 
            // numOdds
            // 
            numOdds.Dock = DockStyle.Right;
            numOdds.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numOdds.Location = new Point(67, 0);
            numOdds.Name = "numOdds";
            numOdds.Size = new Size(18, 26);
            numOdds.TabIndex = 1;
            numOdds.ValueChanged += numOdds_ValueChanged;
            // 
            // txtOdds
            // 
            txtOdds.Dock = DockStyle.Fill;
            txtOdds.Location = new Point(0, 0);
            txtOdds.Name = "txtOdds";
            txtOdds.Size = new Size(67, 26);
            txtOdds.TabIndex = 0;
            txtOdds.TextAlign = HorizontalAlignment.Center;
            txtOdds.TextChanged += txtOdds_TextChanged;
            txtOdds.KeyDown += txtOdds_KeyDown;
            txtOdds.Leave += txtOdds_Leave;
            // 
            // UcOdds
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtOdds);
            Controls.Add(numOdds);
            Font = new Font("Microsoft Sans Serif", 12F);
            Margin = new Padding(0);
            Name = "UcOdds";
            Size = new Size(85, 26);
            FontChanged += ucOdds_FontChanged;
            ((ISupportInitialize)numOdds).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
