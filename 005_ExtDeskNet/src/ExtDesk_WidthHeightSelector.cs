/*
 * Lets the user pick an image width and height in pixels, either from preset square sizes in a
 * combo box or by typing into two integer boxes. Prepare must run after OriginalWidth and
 * OriginalHeight are set; it builds the combo, the two boxes and their px labels, fills the boxes
 * once, then hooks up the change handlers. Typing in either box switches the combo to the custom
 * entry and, while PreserveAspectRatio is on, recomputes the other box from the original
 * proportions. Choosing a preset writes both boxes with BypassValueChangedProcessing set, so those
 * handlers stay quiet.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ExtDeskNet
{
public class ExtDesk_WidthHeightSelector : ExtDesk_UserControl
{
  public bool BypassValueChangedProcessing { get; set; }
  public ExtDesk_IntegerBox ctlHeight { get; set; }
  public ExtDesk_ComboBox ctlSizeSelection { get; set; }
  public ExtDesk_IntegerBox ctlWidth { get; set; }

  /// <summary>
  /// 49907 is the id of the custom entry added by LoadSizeSelection, so by default both boxes start
  /// at 0.
  /// </summary>
  public int InitialSelection { get; set; } = 49907;
  public string LabelText { get; set; } = "Width/Height";
  public int LabelWidth { get; set; } = 100;
  public int OriginalHeight { get; set; }
  public int OriginalWidth { get; set; }
  public bool PreserveAspectRatio { get; set; } = true;
  public bool SizeSet { get; set; }

  public ExtDesk_WidthHeightSelector(ExtCore.ExtCore_Context context) : base(context)
  {
  }

  /// <summary>
  /// Needs Prepare first, which creates ctlSizeSelection; moves the shared label up 6 pixels and
  /// sets its height to 28.
  /// </summary>
  public void AdjustForLongLabel()
  {
  ctlSizeSelection.ctlLabel.Top -= 6;
  ctlSizeSelection.ctlLabel.Height = 28;
  }

  public void Checkpoint()
  {
  }

  protected override void Dispose(bool disposing)
  {
  // Returning early keeps a repeated Dispose call from reaching the base class again.
  if (IsDisposed)
    {
    return;
    }

  base.Dispose(disposing);
  }

  public void LoadSizeSelection()
  {
  // Each preset's id doubles as the side length that SetWidthHeightSizeControls writes into both
  // boxes; the custom id must match the 49907 checks in the handlers.
  ctlSizeSelection.Add("<custom, size below>", 49907);
  ctlSizeSelection.Add("25 x 25", 25);
  ctlSizeSelection.Add("50 x 50", 50);
  ctlSizeSelection.Add("75 x 75", 75);
  ctlSizeSelection.Add("100 x 100", 100);
  ctlSizeSelection.Add("150 x 150", 150);
  ctlSizeSelection.Add("200 x 200", 200);
  ctlSizeSelection.Add("250 x 250", 250);
  ctlSizeSelection.Add("300 x 300", 300);
  }

  protected override void OnPaint(PaintEventArgs painteventargs)
  {
  Brush brushInUse = Brushes.Black;
  base.OnPaint(painteventargs);
  Pen penInUse = new Pen(brushInUse);
  penInUse.DashStyle = DashStyle.Dot;
  // The three dotted lines form a bracket 5 pixels left of the label column: a vertical line from
  // the combo's top to the width box's bottom, plus 5-pixel ticks at the combo top and at the
  // control's last row.
  painteventargs.Graphics.DrawLine(penInUse, LabelWidth - 5, ctlSizeSelection.Top, LabelWidth - 5, ctlWidth.Bottom);
  painteventargs.Graphics.DrawLine(penInUse, LabelWidth - 5, ctlSizeSelection.Top, LabelWidth, ctlSizeSelection.Top);
  painteventargs.Graphics.DrawLine(penInUse, LabelWidth - 5, Height - 1, LabelWidth, Height - 1);
  penInUse.Dispose();
  }

  public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
  {
  SetWidthHeightSizeControls();
  }

  public void OnValueChanged_Height(object sender, EventArgs eventargs)
  {
  if (BypassValueChangedProcessing)
    {
    return;
    }

  ctlSizeSelection.SetIndex_Id(49907);

  if (PreserveAspectRatio)
    {
    // Multiplying before dividing keeps precision in integer math: with an 800x600 original, a
    // height of 150 gives 150*800/600 = 200, whereas 800/600 alone would truncate to 1.
    ctlWidth.Data = ctlHeight.Data * OriginalWidth / OriginalHeight;
    }
  }

  public void OnValueChanged_Width(object sender, EventArgs eventargs)
  {
  if (BypassValueChangedProcessing)
    {
    return;
    }

  ctlSizeSelection.SetIndex_Id(49907);

  if (PreserveAspectRatio)
    {
    // Same rule the other way: a 400x300 original and a width of 100 gives 100*300/400 = 75.
    ctlHeight.Data = ctlWidth.Data * OriginalHeight / OriginalWidth;
    }
  }

  public void Prepare()
  {
  // Both originals are divisors in the aspect-ratio handlers, so neither may be 0.
  if (OriginalWidth == 0 || OriginalHeight == 0)
    {
    throw new ExtCore.ExtCore_Exception("OriginalWidth and OriginalHeight is not set.");
    }

  // A caller that has already set SizeSet keeps its own Width and Height; otherwise SetSize
  // applies the default.
  if (!SizeSet)
    {
    SetSize();
    }

  var layout = new ExtDesk_Layout(context, this);

  layout.OpenColumn(LabelWidth);
  ctlSizeSelection = layout.CreateComboBox(LabelText, 150, 0);
  ctlSizeSelection.ctlLabel.Width -= 10;
  ctlSizeSelection.ctlLabel.Top += 10;
  LoadSizeSelection();
  ctlSizeSelection.SetIndex_Id(InitialSelection);
  ctlWidth = layout.CreateIntegerBox(string.Empty, 45);
  if (ctlWidth.ctlLabel != null)
    {
    ctlWidth.ctlLabel.Width -= 10;
    }
  // Both integer boxes take the combo's label as their ctlLabel instead of a caption of their own.
  ctlWidth.ctlLabel = ctlSizeSelection.ctlLabel;

  // Moves y down 2 pixels for the px label only, then restores it so the height box is not offset.
  layout.y += 2;
  layout.CreateLabel("px", 18).Height -= 4;
  layout.y -= 2;

  ctlHeight = layout.CreateIntegerBox(null, 45);
  ctlHeight.ctlLabel = ctlSizeSelection.ctlLabel;

  layout.x += 2;

  layout.CreateLabel("px", 18).Height -= 4;
  layout.CloseColumn();

  layout.Initializing = false;
  // Fills the boxes from InitialSelection before the handlers are registered, so this first write
  // cannot reset the selection or rescale.
  SetWidthHeightSizeControls();

  ctlSizeSelection.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
  ctlWidth.RegisterTextChanged(OnValueChanged_Width);
  ctlHeight.RegisterTextChanged(OnValueChanged_Height);
  }

  public void Restore()
  {
  }

  public void SetSize()
  {
  // Default size: with LabelWidth 100 this gives 100 + 224 + 2 = 326 pixels wide and 42 high.
  Width = LabelWidth + (112 * 2) + 2;
  Height = 42;
  SizeSet = true;
  }

  public void SetWidthHeightSizeControls()
  {
  // Set while Data is written so OnValueChanged_Width and OnValueChanged_Height return at once
  // instead of forcing the combo back to custom and rescaling; the finally block clears it even if
  // the default case throws.
  BypassValueChangedProcessing = true;

  try
    {
    switch (ctlSizeSelection.GetId())
      {
      case 49907:

        // The custom entry clears both boxes to 0 for the user to fill in.
        ctlWidth.Data = ctlHeight.Data = 0;
        break;
      case 25:
        ctlWidth.Data = ctlHeight.Data = 25;
        break;
      case 50:
        ctlWidth.Data = ctlHeight.Data = 50;
        break;
      case 75:
        ctlWidth.Data = ctlHeight.Data = 75;
        break;
      case 100:
        ctlWidth.Data = ctlHeight.Data = 100;
        break;
      case 150:
        ctlWidth.Data = ctlHeight.Data = 150;
        break;
      case 200:
        ctlWidth.Data = ctlHeight.Data = 200;
        break;
      case 250:
        ctlWidth.Data = ctlHeight.Data = 250;
        break;
      case 300:
        ctlWidth.Data = ctlHeight.Data = 300;
        break;
      default:
        // An unknown id throws only in developer mode; otherwise the boxes keep their current
        // values.
        if (context.@global.Developer)
          {
          throw new ExtCore.ExtCore_Exception("missing code");
          }

        break;
      }
    }
  finally
    {
    BypassValueChangedProcessing = false;
    }
  }
}
}
