/*
 * A Label that copies its current text to the clipboard when clicked. The constructor creates the
 * component container and hooks the click handler, and Dispose releases that container.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace NortaTor.Controls
{
    public class ClickableLabel : Label
    {
        private IContainer components;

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
            components = new Container();
        }
        
        public ClickableLabel()
        {
            InitializeComponent();
            // Each instance subscribes once, so every click copies the text as it stands at that
            // moment.
            Click += ClickableLabel_Click;
        }
        
        private void ClickableLabel_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on a null or empty string, so an empty label does nothing on
            // click.
            if (!string.IsNullOrEmpty(Text))
                Clipboard.SetText(Text);
        }
    }
}
