/*
 * A Button shows a number as its text and edits it by overlaying a hidden NumericUpDown when
 * clicked. Enter, Escape or focus loss on the editor commits or reverts the value back into the
 * button text through AcceptValue. Every instance joins a static list, so IsAnyNumActivated and
 * AcceptValues can query or commit all open editors at once. The height drops by one while editing
 * and is restored on accept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcStakeSettingsButton : Button
    {
        public UcStakeSettingsButton()
            : base()
        {
            InitializeComponent();
            DodajNum();

            // Registration in the shared list that AcceptValues and IsAnyNumActivated walk.
            if (!ssButtons.Contains(this))
                ssButtons.Add(this);

        }

        private void DodajNum()
        {
            num = new NumericUpDown()
            {
                DecimalPlaces = 2,
                Maximum = 1000000,
                Location = new System.Drawing.Point(0, 0),
                Visible = false,
            };
            num.Leave += Num_LostFocus;
            num.LostFocus += Num_LostFocus;
            num.Validating += Num_LostFocus;
            num.KeyDown += Num_KeyDown;
            this.Controls.Add(num);
        }

        private void Num_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The flag makes AcceptValue restore originalValue instead of reading the editor.
                escapeClicked = true;
                AcceptValue();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                AcceptValue();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void Num_LostFocus(object sender, EventArgs e)
        {
            // Focus loss raised from inside a key-down call chain is skipped, because Num_KeyDown
            // commits Enter and Escape itself.
            if (!Environment.StackTrace.Contains("OnKeyDown"))
                AcceptValue();
        }
        private bool escapeClicked = false;
        NumericUpDown num = null;
        private decimal originalValue = decimal.Zero;
        private void UcStakeSettingsButton_Click(object sender, EventArgs e)
        {
            // Clicks raised through PerformClick don't open the editor; they are detected from the
            // stack trace text.
            if (Environment.StackTrace.Contains("PerformClick"))
                return;
            // AcceptValue adds this back only while num is visible, which keeps the pair balanced.
            this.Height--;
            num.Size = this.Size;
            // Parsing uses the current culture, so the button text must already be a number in
            // that format.
            num.Value = originalValue = decimal.Parse(this.Text);
            num.Visible = true;
            num.Select(0, 10);
            num.Focus();
        }

        public static bool IsAnyNumActivated
        {
            get { return ssButtons.Where(it => it.num.Visible).FirstOrDefault() != null; }
        }
        private void AcceptValue()
        {
            if (num.Visible)
            {
                if (!escapeClicked)
                {
                    // A zero entry is rejected: the editor returns to originalValue and the button
                    // text stays as it was.
                    if (num.Value != decimal.Zero)
                    {
                        // "0.##" drops trailing zeros, so 2.50 is shown as "2.5".
                        this.Text = num.Value.ToString("0.##");
                    }
                    else
                        num.Value = originalValue;
                }
                else
                {
                    this.Text = originalValue.ToString("0.##");
                }
                this.Height++;
            }
            // The flag is reset even when no editor was open, so a stale Escape never carries
            // over.
            escapeClicked = false;
            num.Visible = false;
        }
        public static void AcceptValues()
        {
            foreach (var item in ssButtons.Where(it => it != null))
                item.AcceptValue();
        }


        private static List<UcStakeSettingsButton> ssButtons = new List<UcStakeSettingsButton>();
        #region Dispose & Initialize
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UcStakeSettingsButton
            // 
            this.Click += new System.EventHandler(this.UcStakeSettingsButton_Click);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
