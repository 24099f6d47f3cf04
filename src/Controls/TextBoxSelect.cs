/*
 * Text box that selects all its text on the first mouse release after gaining focus, so later
 * clicks can place the caret normally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NortaTor.Controls
{
  public class TextBoxSelect : TextBox
  {
    private int brojKlikova;
    private IContainer components;

    public TextBoxSelect()
    {
      InitializeComponent();

      GotFocus += TextBoxSelect_GotFocus;
      MouseUp += TextBoxSelect_MouseUp;
    }

    private void TextBoxSelect_MouseUp(object sender, MouseEventArgs e)
    {
      // Only the first mouse-up since focus selects everything. The second and later clicks leave
      // the selection to the text box.
      brojKlikova++;
      if (brojKlikova < 2) SelectAll();
    }

    private void TextBoxSelect_GotFocus(object sender, EventArgs e)
    {
      // Resetting here makes the next click after re-focusing select all again.
      brojKlikova = 0;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }
  }
}
