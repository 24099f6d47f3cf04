/*
 * A ComboBox that shows gray placeholder text while nothing is selected. Opening the list clears
 * the placeholder and switches to the regular color. Closing the list, and any text change, call
 * DisplayText to choose again between the placeholder and the regular color. The clearingHint flag
 * is raised only around the clearing assignment, so OnTextChanged does not put the placeholder
 * straight back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class ComboBoxWM : ComboBox
    {
        private IContainer components = null;
        private bool clearingHint = false;

        public ComboBoxWM()
        {
            InitializeComponent();
            RegularForeColor    = Color.Black;
            WatermarkForeColor  = Color.Gray;
            WatermarkText       = "Choice...";
        }

        /// <summary>
        /// Only the null-selection case writes the text. With an item selected, just the color is
        /// reset and the text is left to the selection.
        /// </summary>
        public void DisplayText()
        {
            if (SelectedItem == null)
            {
                Text            = WatermarkText;
                ForeColor       = WatermarkForeColor;
            }
            else
            {
                ForeColor = RegularForeColor;
            }
        }

        public Color    WatermarkForeColor  { get; set; }
        public Color    RegularForeColor    { get; set; }
        public String   WatermarkText       { get; set; }

        // handlers
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // The strings are compared by value, so a selected item whose text equals
            // WatermarkText is cleared here too.
            if (Text == WatermarkText)
            {
                clearingHint = true;
                Text = "";
                clearingHint = false;
            }

            ForeColor = RegularForeColor;
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e); 
            DisplayText();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Every text change, except clearing the hint itself, checks the hint again, so
            // clearing the selection brings the hint back.
            if (!clearingHint)
                DisplayText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
