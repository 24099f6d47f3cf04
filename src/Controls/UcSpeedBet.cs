using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// One speed-bet slot. A slot named "sbInc.." holds a tick offset ("+2", "-1", or empty for
    /// none); any other slot holds a stake (a number, MAX, or empty for an unused slot). Invalid text is tinted.
    /// </summary>
    public class UcSpeedBet : TextBox
    {
        public UcSpeedBet()
        {
            TextAlign = HorizontalAlignment.Center;
            Width = 60;
        }

        public string Value
        {
            get { return Text; }
            set { Text = value ?? ""; }
        }

        public bool IsValidated
        {
            get
            {
                string s = Text.Trim();
                if (Name.StartsWith("sbInc"))
                    return s.Length <= 1 ? s.Length == 0 || s == "+" || s == "-"
                        : (s[0] == '+' || s[0] == '-') && int.TryParse(s.Substring(1), NumberStyles.None, CultureInfo.CurrentCulture, out _);
                return s.Length == 0 || string.Equals(s, "MAX", StringComparison.OrdinalIgnoreCase)
                    || (double.TryParse(s, out double stake) && stake > 0);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            BackColor = IsValidated ? SystemColors.Window : Color.MistyRose;
        }
    }
}
