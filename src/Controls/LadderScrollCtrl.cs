/*
 * Vertical scroll bar that exposes its position as an index counted from the other end. The index
 * is also offset by HorizOldWinPomeraj. A Parked state disables the bar and makes the index read
 * as -1. On every resize, LargeChange is recomputed from the bar's height.
 */
using NortaTor.Classes;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NortaTor.Controls
{
  public class LadderScrollCtrl : VScrollBar
  {
    private IContainer components;

    public LadderScrollCtrl()
    {
      SizeChanged += LadderScrollCtrl_SizeChanged;

      InitializeComponent();
      Parked = false;
    }
    private void LadderScrollCtrl_SizeChanged(object sender, EventArgs e)
    {
      // The height is divided by LadderGraphicsHoriz.VisinaCjelije using integer division, so a
      // 400 px bar with a value of 18 gives a LargeChange of 22.
      LargeChange = Height / LadderGraphicsHoriz.VisinaCjelije;
    }

    private bool parked;
    public bool Parked
    {
      get { return parked; }
      set
      {
        // The field and Enabled are set together, so a parked bar never takes user input.
        parked = value;
        Enabled = !value;
      }
    }
    public int HorizOldWinPomeraj { get; set; }
    public int IndexValue
    {
      get
      {
        if (Parked) return -1;
        // The index is inverted from Value. For example, Maximum 100, Value 30 and offset 5 give
        // an index of 65.
        return Maximum - Value - HorizOldWinPomeraj;
      }
      set
      {
        try
        {
          // Out-of-range indexes wrap around: above Maximum selects Minimum, and below Minimum
          // selects Maximum. The setter does not use HorizOldWinPomeraj.
          if (value > Maximum)
            Value = Minimum;
          else if (value < Minimum)
            Value = Maximum;
          else
            Value = Maximum - value;
        }
        catch (Exception ex)
        {
          // ScrollBar.Value throws when Maximum - value falls outside Minimum..Maximum. The
          // exception is logged, and on that message the bar falls back to Maximum.
          Logger.AddToLog(ex, LoggerMsgType.AppMsg);
          if (ex.Message.Contains("is not valid for"))
            Value = Maximum;
        }
      }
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
