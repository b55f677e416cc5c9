/*
 * Builds Windows Forms input and display controls and places them on a form with a flowing cursor.
 * The controls are date/time pickers, decimal and integer boxes, labels, label boxes, link labels,
 * list boxes, list views, masked text boxes and separators. Most creation methods take their
 * position from the shared fields x and y, add the control, raise intRowHeight to the tallest
 * control on the row, move x to the right and, when asked, call NewLine. Overloads chain down to
 * one full builder per control type. The info-box variants set ReadOnly afterwards, and the
 * description-object variants attach dobj and call Bind. A caption label is created before its
 * box, so the box lands to the right of the label. HideMode places boxes hidden at the origin
 * without moving the cursor, and DisplayOnly makes visible boxes read-only.
 */
namespace ExtDeskNet
  {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Text;
  using System.Windows.Forms;

  using ExtCore;

  public partial class ExtDesk_Layout
    {
    #region Creation Methods

    /// <summary>
    /// Shortcut that always requests a new line after the picker; the bound overload below does the
    /// wiring.
    /// </summary>
    public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int intWidth, ExtCore_DescObj descobj)
      {
      return CreateDateTimePicker_Time(strLabel, intWidth, descobj, true);
      }

    public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int intWidth, ExtCore_DescObj descobj,
      bool flgNewL)
      {
      // Placement, label and new-line handling come from the three-argument overload; this method
      // only attaches the description object and the event wiring afterwards.
      var ctlDT = CreateDateTimePicker_Time(strLabel, intWidth, flgNewL);
      // The description object is attached and bound before the text-changed handler is
      // registered, so the handler is added to a control that already carries it.
      ctlDT.dobj = descobj;
      descobj.Bind();
      ctlDT.EventHandler_Activity = EventHandler_Activity;
      ctlDT.SetupContextMenu();
      ctlDT.RegisterTextChanged(ctlDT.OnTextChanged_Layout);
      return ctlDT;
      }


    /// <summary>
    /// Uses the layout's default label width and ends the row after the box.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, int intDecPos)
      {
      return CreateDecimalBox(strLabel, intWidth, intDecPos, true);
      }

    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, int intDecPos, bool flgNewL,
      bool flgAllowNegative)
      {
      // intLabelWidth here is the layout field, not a parameter, so the label gets the default
      // width; AllowNegative is set only after the box is fully placed.
      var ctlDecimalBox = CreateDecimalBox(strLabel, intLabelWidth, intWidth, intDecPos, flgNewL);
      ctlDecimalBox.AllowNegative = flgAllowNegative;
      return ctlDecimalBox;
      }


    /// <summary>
    /// Same as the full builder with an explicit label width, always ending the row.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int IntLabelLength,
      int intWidth, int intDecPos)
      {
      return CreateDecimalBox(strLabel, IntLabelLength, intWidth, intDecPos, true);
      }


    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, int intDecPos, bool flgNewL)
      {
      return CreateDecimalBox(strLabel, intLabelWidth, intWidth, intDecPos, flgNewL);
      }


    /// <summary>
    /// Decimal places come from the description object, e.g. a descdec with DecimalPositions 2
    /// yields a two-place box; a value above 8 throws in the full builder.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, ExtCore_DescDecimal descdec)
      {
      return CreateDecimalBox(strLabel, intWidth, descdec, true);
      }

    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, ExtCore_DescDecimal descdec, bool flgNewL)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec.DecimalPositions, flgNewL);
      ctlDecimalBox.dobj = descdec;
      descdec.Bind();
      // The description is bound before change events are hooked, and only then are the activity
      // handler and context menu set up.
      ctlDecimalBox.RegisterTextChanged(ctlDecimalBox.OnTextChanged_Layout);
      ctlDecimalBox.EventHandler_Activity = EventHandler_Activity;
      ctlDecimalBox.SetupContextMenu();
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth, ExtCore_DescDecimal descdec, bool flgNewL,
    bool flgAllowNegative)
      {
      // Builds through the description-object overload, so binding and event wiring are already
      // done before AllowNegative is applied.
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec, flgNewL);
      ctlDecimalBox.AllowNegative = flgAllowNegative;
      return ctlDecimalBox;
      }


    /// <summary>
    /// Here intDecPos overrides the description's own DecimalPositions; descdec is still bound.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth,
      ExtCore_DescDecimal descdec, int intDecPos)
      {
      return CreateDecimalBox(strLabel, intWidth, descdec, intDecPos, true);
      }

    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int intWidth,
      ExtCore_DescDecimal descdec, int intDecPos, bool flgNewL)
      {
      // The explicit intDecPos, not descdec.DecimalPositions, sets the box's decimal places and is
      // the value checked against the limit of 8.
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, intDecPos, flgNewL);
      ctlDecimalBox.dobj = descdec;
      descdec.Bind();
      ctlDecimalBox.RegisterTextChanged(ctlDecimalBox.OnTextChanged_Layout);
      ctlDecimalBox.EventHandler_Activity = EventHandler_Activity; // 2.1.7384 (9.4.24)
      ctlDecimalBox.SetupContextMenu();
      return ctlDecimalBox;
      }

    /// <summary>
    /// Full decimal-box builder that every other decimal overload ends in; it sets no activity
    /// handler or context menu, which the description-object overloads add after it returns.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox(string strLabel, int IntLabelLength, int intWidth, int intDecPos,
      bool flgNewL)
      {
      var ctlDecimalBox = new ExtDesk_DecimalBox(context);

      VerifyReady("decimalbox");
      // Only the upper bound is checked: intDecPos 9 throws an ExtCore_Exception reading "Decimal
      // positions of 9 exceed maximum of 8." before any label is created or the box is added,
      // while 8 passes.
      if (intDecPos > 8) throw new ExtCore_Exception("Decimal positions of " + intDecPos + " exceed maximum of 8.");

      // A null label means no caption; in HideMode no label is made even when text is given, so
      // ctlLabel stays unset.
      if (!HideMode && strLabel != null)
        {
        strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
        // CreateLabel moves x past the label width plus intLabelPad, and that new x is where the
        // box's Left is taken from.
        var ctlLabel = CreateLabel(strLabel, IntLabelLength);
        ctlDecimalBox.ctlLabel = ctlLabel;
        ctlLabel.AssociateControl(ctlDecimalBox);
        }

      // Example: x 100, label width 120, intLabelPad 5 puts the label at 100 and the box at 225;
      // with width 80, x ends at 306 after the one-pixel gap.
      ctlDecimalBox.Left = x;
      ctlDecimalBox.Top = y;
      ctlDecimalBox.Width = intWidth;
      // MaxLength is fixed at 18 characters regardless of width or decimal places.
      ctlDecimalBox.MaxLength = 18;
      ctlDecimalBox.DecimalPositions = intDecPos;
      AddControl(ctlDecimalBox);

      // Hidden boxes are still added to the layout but moved to the origin and returned early,
      // leaving x, row height, block size and flgNewL untouched.
      if (HideMode)
        {
        ctlDecimalBox.Left = 0;
        ctlDecimalBox.Top = 0;
        ctlDecimalBox.Visible = false;
        return ctlDecimalBox;
        }

      // intRowHeight only grows here, keeping the height of the tallest control placed on the
      // current row.
      if (ctlDecimalBox.Height > intRowHeight)
        intRowHeight = ctlDecimalBox.Height;

      x += ctlDecimalBox.Width + 1;
      // DisplayOnly forces read-only only on the visible path; a hidden box returns before this.
      if (DisplayOnly) ctlDecimalBox.ReadOnly = true;

      AdjBlockSize(ctlDecimalBox, 1, 1);
      if (flgNewL) NewLine();
      return ctlDecimalBox;
      }


    /// <summary>
    /// Info boxes are ordinary decimal boxes made read-only after placement, so they take the same
    /// space and label as editable ones.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalInfoBox(string strLabel, int intWidth, int intDecPos)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, intDecPos);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalInfoBox(string strLabel, int IntLabelLength, int intWidth, int intDecPos)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, IntLabelLength, intWidth, intDecPos);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }


    public ExtDesk_DecimalBox CreateDecimalInfoBox(string strLabel, int intWidth, int intDecPos, bool flgNewL)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, intDecPos, flgNewL);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalInfoBox(
      string strLabel, int intWidth, ExtCore_DescDecimal descdec)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalInfoBox(
      string strLabel, int intWidth, ExtCore_DescDecimal descdec, bool flgNewL)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec, flgNewL);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    /// <summary>
    /// descdec is bound but the box is read-only, so it shows the value without accepting typing.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalInfoBox(
      string strLabel, int intWidth, ExtCore_DescDecimal descdec, int intDecPos)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec, intDecPos);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalInfoBox(
      string strLabel, int intWidth, ExtCore_DescDecimal descdec, int intDecPos, bool flgNewL)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, intWidth, descdec, intDecPos, flgNewL);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }

    public ExtDesk_DecimalBox CreateDecimalInfoBox(
      string strLabel, int IntLabelLength, int intWidth, int intDecPos, bool flgNewL)
      {
      var ctlDecimalBox = CreateDecimalBox(strLabel, IntLabelLength, intWidth, intDecPos, flgNewL);
      ctlDecimalBox.ReadOnly = true;
      return ctlDecimalBox;
      }


    /// <summary>
    /// The label control exists only when the smart label's text is non-null and HideMode is off;
    /// that control is then given the SmartLabel.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox_SmartLabel(ExtCore_SmartLabel smartLabel,
      int intWidth, ExtCore_DescDecimal descdec)
      {
      var ctlDecimalBox = CreateDecimalBox(smartLabel.Label, intWidth, descdec, true);
      ctlDecimalBox.ctlLabel.SmartLabel = smartLabel;
      // The rename entry is added only for editable smart labels, on the label's own context menu,
      // with OnClickRenameSmartLabel as its handler.
      if (smartLabel.IsEditable) ctlDecimalBox.ctlLabel.ContextMenuStrip.CreateMenuItem(
        "Rename Label...", null, ctlDecimalBox.ctlLabel.OnClickRenameSmartLabel);
      return ctlDecimalBox;
      }


    /// <summary>
    /// Same as the overload above, but explicit decimal places override those of descdec.
    /// </summary>
    public ExtDesk_DecimalBox CreateDecimalBox_SmartLabel(ExtCore_SmartLabel smartLabel,
      int intWidth, ExtCore_DescDecimal descdec, int intDecPos)
      {
      var ctlDecimalBox = CreateDecimalBox(smartLabel.Label, intWidth, descdec, intDecPos, true);
      ctlDecimalBox.ctlLabel.SmartLabel = smartLabel;
      if (smartLabel.IsEditable) ctlDecimalBox.ctlLabel.ContextMenuStrip.CreateMenuItem(
        "Rename Label...", null, ctlDecimalBox.ctlLabel.OnClickRenameSmartLabel);
      return ctlDecimalBox;
      }


    public ExtDesk_DecimalBox CreateDecimalBox_SmartLabel(ExtCore_SmartLabel smartLabel,
      int intWidth, ExtCore_DescDecimal descdec, bool flgAllowNegative)
      {
      var ctlDecimalBox = CreateDecimalBox(smartLabel.Label, intWidth, descdec, true);
      ctlDecimalBox.ctlLabel.SmartLabel = smartLabel;
      if (smartLabel.IsEditable) ctlDecimalBox.ctlLabel.ContextMenuStrip.CreateMenuItem(
        "Rename Label...", null, ctlDecimalBox.ctlLabel.OnClickRenameSmartLabel);
      // AllowNegative is applied last, after binding and menu setup.
      ctlDecimalBox.AllowNegative = flgAllowNegative;
      return ctlDecimalBox;
      }


    public ExtDesk_HorizontalSeparator CreateHorizontalSeparator(int intWidth)
      {
      return CreateHorizontalSeparator(intWidth, true);
      }


    /// <summary>
    /// Unlike the boxes, the separator skips VerifyReady, goes straight into CtrlsCurrent instead
    /// of AddControl, and neither advances x nor adjusts the block size.
    /// </summary>
    public ExtDesk_HorizontalSeparator CreateHorizontalSeparator(int intWidth, bool flgNew)
      {
      var ctlHorizontalSeparator = new ExtDesk_HorizontalSeparator(context);

      ctlHorizontalSeparator.Left = x;
      ctlHorizontalSeparator.Top = y;
      ctlHorizontalSeparator.Width = intWidth;
      // Fixed two-pixel height, independent of intWidth.
      ctlHorizontalSeparator.Height = 2;
      CtrlsCurrent.Add(ctlHorizontalSeparator);

      // Row height is set to 4 outright rather than maximised, so a taller control already on this
      // row no longer counts toward it.
      intRowHeight = 4;
      if (flgNew) NewLine();
      return ctlHorizontalSeparator;
      }


    /// <summary>
    /// Each info-box overload builds a text box through the matching CreateTextBox overload and
    /// sets ReadOnly once it returns.
    /// </summary>
    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, int intMaxLength)
      {
      var ctlTextBox = CreateTextBox(strLabel, intWidth, intMaxLength);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }

    public ExtDesk_TextBox CreateInfoBox(
      string strLabel, int IntLabelLength, int intWidth, int intMaxLength)
      {
      var ctlTextBox = CreateTextBox(strLabel, IntLabelLength, intWidth, intMaxLength);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }


    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
      {
      var ctlTextBox = CreateTextBox(strLabel, intWidth, intMaxLength, flgNewL);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }


    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, ExtCore_DescObj descobj,
      EventHandler eventhandler)
      {
      // The supplied handler is handed to CreateTextBox unchanged; ReadOnly is set after that call
      // returns.
      var ctlTextBox = CreateTextBox(strLabel, intWidth, descobj, eventhandler);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }


    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL,
      EventHandler eventhandler)
      {
      var ctlTextBox = CreateTextBox(strLabel, intWidth, descobj, flgNewL, eventhandler);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }


    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, ExtCore_DescObj descobj)
      {
      // This form passes no handler; the true and the trailing zeros go to CreateTextBox as they
      // are.
      var ctlTextBox = CreateTextBox(strLabel, intWidth, descobj, true, 0, 0);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }

    public ExtDesk_TextBox CreateInfoBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
      {
      var ctlTextBox = CreateTextBox(strLabel, intWidth, descobj, flgNewL, 0, 0);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }

    public ExtDesk_TextBox CreateInfoBox(string strLabel, int IntLabelLength,
      int intWidth, int intMaxLength, bool flgNewL)
      {
      var ctlTextBox = CreateTextBox(strLabel, IntLabelLength, intWidth, intMaxLength, flgNewL);
      ctlTextBox.ReadOnly = true;
      return ctlTextBox;
      }

    /// <summary>
    /// flgNewLine defaults to true, matching the other overloads that end the row.
    /// </summary>
    public ExtDesk_TextBox CreateInfoBox_SmartLabel(ExtCore_SmartLabel smartLabel,
      int intWidth, ExtCore_DescObj descobj, bool flgNewLine = true)
      {
      var textBox = CreateTextBox_SmartLabel(smartLabel, intWidth, descobj, flgNewLine);
      textBox.ReadOnly = true;
      return textBox;
      }

    /// <summary>
    /// Integer-box shortcuts fall through to the four-argument builder, with the intLabelWidth
    /// field as the default label width.
    /// </summary>
    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel, int intWidth)
      {
      return CreateIntegerBox(strLabel, intWidth, true);
      }

    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel, int IntLabelLength, int intWidth)
      {
      return CreateIntegerBox(strLabel, IntLabelLength, intWidth, true);
      }


    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel, int intWidth, bool flgNewL)
      {
      return CreateIntegerBox(strLabel, intLabelWidth, intWidth, flgNewL);
      }


    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel, int intWidth,  // 2.0.6060 (17.4.18)
      ExtCore_DescInteger descint)
      {
      return CreateIntegerBox(strLabel, intWidth, descint, true);
      }

    // 2.0.6060 (17.4.18)
    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel, int intWidth,
      ExtCore_DescInteger descint, bool flgNewL)
      {
      // Placement, activity handler and context menu come from the flgNewL overload; only binding
      // and the text-changed hook are added here.
      var ctlIntegerBox = CreateIntegerBox(strLabel, intWidth, flgNewL);
      ctlIntegerBox.dobj = descint;
      descint.Bind();
      ctlIntegerBox.RegisterTextChanged(ctlIntegerBox.OnTextChanged_Layout);
      return ctlIntegerBox;
      }


    /// <summary>
    /// Full integer-box builder; unlike the decimal one it sets the activity handler and context
    /// menu itself, after NewLine.
    /// </summary>
    public ExtDesk_IntegerBox CreateIntegerBox(string strLabel,
      int IntLabelLength, int intWidth, bool flgNewL)
      {
      var ctlIntegerBox = new ExtDesk_IntegerBox(context);

      VerifyReady("core/integerbox");     // 2.0.6060 (17.4.18) Rename name to "core/integerbox"

      if (!HideMode && strLabel != null)
        {
        strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);

        var ctlLabel = CreateLabel(strLabel, IntLabelLength);
        ctlIntegerBox.ctlLabel = ctlLabel;
        // The label stores the box in AssociatedControl and registers OnClickInternal for clicks,
        // where the decimal builder calls AssociateControl instead.
        ctlLabel.AssociatedControl = ctlIntegerBox;
        ctlLabel.RegisterClick(ctlLabel.OnClickInternal);
        }

      ctlIntegerBox.Left = x;
      ctlIntegerBox.Top = y;
      ctlIntegerBox.Width = intWidth;
      ctlIntegerBox.MaxLength = 18;
      AddControl(ctlIntegerBox);

      // As with decimal boxes, a hidden integer box returns early, so it also gets no activity
      // handler or context menu.
      if (HideMode)
        {
        ctlIntegerBox.Left = 0;
        ctlIntegerBox.Top = 0;
        ctlIntegerBox.Visible = false;
        return ctlIntegerBox;
        }

      if (ctlIntegerBox.Height > intRowHeight)
        intRowHeight = ctlIntegerBox.Height;

      // Same one-pixel gap after the box as decimal boxes.
      x += ctlIntegerBox.Width + 1;
      if (DisplayOnly) ctlIntegerBox.ReadOnly = true;

      AdjBlockSize(ctlIntegerBox, 1, 1);
      if (flgNewL) NewLine();

      // 2.0.5772 (27.1.18) Make Editing these 4 field events work the same as Maintenance views
      ctlIntegerBox.EventHandler_Activity = EventHandler_Activity;
      ctlIntegerBox.SetupContextMenu();
      return ctlIntegerBox;
      }

    /// <summary>
    /// Each integer info overload mirrors one CreateIntegerBox overload and sets ReadOnly
    /// afterwards, so hidden and display-only cases behave as they do there.
    /// </summary>
    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel, int intWidth)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, intWidth);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }

    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel, int IntLabelLength, int intWidth)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, IntLabelLength, intWidth);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }

    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel, int intWidth, bool flgNewL)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, intWidth, flgNewL);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }


    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel, int intWidth,     // 2.0.6060 (17.4.18)
      ExtCore_DescInteger descint)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, intWidth, descint);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }

    // 2.0.6060 (17.4.18)
    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel, int intWidth,
      ExtCore_DescInteger descint, bool flgNewL)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, intWidth, descint, flgNewL);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }

    public ExtDesk_IntegerBox CreateIntegerInfoBox(string strLabel,
      int IntLabelLength, int intWidth, bool flgNewL)
      {
      var ctlIntegerBox = CreateIntegerBox(strLabel, IntLabelLength, intWidth, flgNewL);
      ctlIntegerBox.ReadOnly = true;
      return ctlIntegerBox;
      }

    /// <summary>
    /// Label with a caller-given height; unlike the other CreateLabel forms it ignores the indent
    /// level and HideMode and never starts a new line.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel, int IntLabelWidth, int intLabelHeight)
      {
      var ctlLabel = new ExtDesk_Label(context);
      VerifyReady("label");

      ctlLabel.Left = x;
      ctlLabel.Top = y;
      ctlLabel.TextAlign = ContentAlignment.MiddleLeft;
      ctlLabel.Width = IntLabelWidth;
      ctlLabel.Height = intLabelHeight;
      ctlLabel.Text = strLabel;

      if (ctlLabel.Height > intRowHeight)
        intRowHeight = ctlLabel.Height;

      // x advances by the width read back from the control rather than by the requested value.
      IntLabelWidth = ctlLabel.Width;
      if (LabelFont != null) ctlLabel.Font = LabelFont;

      AddControl(ctlLabel);
      // Labels pass intLabelPad and 0 to AdjBlockSize, while the numeric and masked boxes pass 1
      // and 1.
      AdjBlockSize(ctlLabel, intLabelPad, 0);

      // Leaves intLabelPad pixels before the next control; e.g. x 10, width 100 and pad 4 give a
      // next x of 114.
      x += IntLabelWidth;
      x += intLabelPad;
      return ctlLabel;
      }

    /// <summary>
    /// Default label builder used by the box builders; in HideMode it returns null before any
    /// placement, and those builders check HideMode before assigning ctlLabel.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel, int IntLabelWidth)
      {
      var ctlLabel = new ExtDesk_Label(context);
      if (HideMode) return null;
      VerifyReady("label");
      if (intIndentLevel != 0)
        {
        // Indentation only pushes x rightwards: with xLeftMargin 10, intIndentLevel 2 and
        // intIndent 20 the minimum is 50, so x 30 moves to 50 while x 60 stays.
        var intLeft = xLeftMargin + (intIndentLevel * intIndent);
        if (intLeft > x) x = intLeft;
        }

      ctlLabel.Left = x;
      ctlLabel.Top = y;
      ctlLabel.TextAlign = ContentAlignment.MiddleLeft;
      ctlLabel.Width = IntLabelWidth;
      ctlLabel.Height = ctlLabel.Height - 4;      // Make slightly smaller to line up better
      ctlLabel.Text = strLabel;

      // The trimmed height is what competes for the row height.
      if (ctlLabel.Height > intRowHeight)
        intRowHeight = ctlLabel.Height;

      IntLabelWidth = ctlLabel.Width;
      if (LabelFont != null) ctlLabel.Font = LabelFont;

      AddControl(ctlLabel);
      AdjBlockSize(ctlLabel, intLabelPad, 0);

      x += IntLabelWidth;
      x += intLabelPad;
      return ctlLabel;
      }


    /// <summary>
    /// Uses the layout's default label width.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel)
      {
      return CreateLabel(strLabel, intLabelWidth);
      }


    /// <summary>
    /// Like the two-argument form but may end the row; it has no HideMode check, so it still places
    /// a label in HideMode.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel, int intLabelWidth, bool flgNewL)
      {
      var ctlLabel = new ExtDesk_Label(context);
      VerifyReady("label");

      if (intIndentLevel != 0)
        {
        var intLeft = xLeftMargin + intIndentLevel * intIndent;
        if (intLeft > x) x = intLeft;
        }

      ctlLabel.Left = x;
      ctlLabel.Top = y;
      ctlLabel.TextAlign = ContentAlignment.MiddleLeft;
      ctlLabel.Width = intLabelWidth;
      ctlLabel.Height = ctlLabel.Height - 4;      // Make slightly smaller to line up better
      ctlLabel.Text = strLabel;

      if (ctlLabel.Height > intRowHeight)
        intRowHeight = ctlLabel.Height;

      // This assignment changes only the parameter, which shadows the layout field intLabelWidth;
      // the field keeps its value.
      intLabelWidth = ctlLabel.Width;
      if (LabelFont != null) ctlLabel.Font = LabelFont;

      AddControl(ctlLabel);
      AdjBlockSize(ctlLabel, intLabelPad, 0);

      x += intLabelWidth;
      x += intLabelPad;
      if (flgNewL) NewLine();
      return ctlLabel;
      }

    /// <summary>
    /// Fixed-height form with indent and optional new line; the height is used as given, without
    /// the four-pixel trim.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel, int intLabelWidth, int intLabelHeight, bool flgNewL)
      {
      var ctlLabel = new ExtDesk_Label(context);
      VerifyReady("label");

      if (intIndentLevel != 0)
        {
        var intLeft = xLeftMargin + (intIndentLevel * intIndent);
        if (intLeft > x) x = intLeft;
        }

      ctlLabel.Left = x;
      ctlLabel.Top = y;
      ctlLabel.TextAlign = ContentAlignment.MiddleLeft;
      ctlLabel.Width = intLabelWidth;
      ctlLabel.Height = intLabelHeight;
      ctlLabel.Text = strLabel;

      if (ctlLabel.Height > intRowHeight) intRowHeight = ctlLabel.Height;

      intLabelWidth = ctlLabel.Width;
      if (LabelFont != null) ctlLabel.Font = LabelFont;

      AddControl(ctlLabel);
      AdjBlockSize(ctlLabel, intLabelPad, 0);

      x += intLabelWidth;
      x += intLabelPad;
      if (flgNewL) NewLine();
      return ctlLabel;
      }


    /// <summary>
    /// Uses the default width field and passes flgNewL on.
    /// </summary>
    public ExtDesk_Label CreateLabel(string strLabel, bool flgNewL)
      {
      return CreateLabel(strLabel, intLabelWidth, flgNewL);
      }


    /// <summary>
    /// The label is created first and then tagged with its SmartLabel; the rename menu item is
    /// added only when the smart label is editable.
    /// </summary>
    public ExtDesk_Label CreateLabel_SmartLabel(ExtCore_SmartLabel smartLabel, bool flgNewL)
      {
      var ctlLabel = CreateLabel(smartLabel.Label, flgNewL);
      ctlLabel.SmartLabel = smartLabel;
      if (smartLabel.IsEditable) ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...",
        null, ctlLabel.OnClickRenameSmartLabel);
      return ctlLabel;
      }


    public ExtDesk_TextBox CreateLabelBox(string strLabel, int intWidth)
      {
      return CreateLabelBox(strLabel, intWidth, true);
      }

    /// <summary>
    /// Shows fixed text in a read-only text box with no caption label of its own, since null is
    /// passed as the label.
    /// </summary>
    public ExtDesk_TextBox CreateLabelBox(string strLabel, int intWidth, bool flgNewL)
      {
      VerifyReady("labelbox");

      // The max length follows the text, e.g. "Total" gives 5; a null label falls back to 1.
      var intLength = (strLabel == null) ? 1 : strLabel.Length; var ctlTextBox =
        CreateTextBox(null, intWidth, intLength, flgNewL);

      ctlTextBox.ReadOnly = true;

      // A null label yields an invisible box, while any other text is shown.
      if (strLabel == null)
        ctlTextBox.Visible = false;
      else                                           // 2.0.6043 (8.11.18) Enable EMPTY text box feature            
        ctlTextBox.Text = strLabel;

      return ctlTextBox;
      }


    /// <summary>
    /// The handler is registered only when non-null; the link data is the label text itself.
    /// </summary>
    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel,
      LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler)
      {
      var ctlLinkLabel = CreateLinkLabel(strLabel);
      if (linklabellinkclickedeventhandler != null) ctlLinkLabel.RegisterLinkClicked(linklabellinkclickedeventhandler);
      return ctlLinkLabel;
      }


    /// <summary>
    /// objTag is stored in Tag after the handler is hooked, so a click handler can read it from the
    /// control.
    /// </summary>
    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth,
      LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler, Object objTag)
      {
      var ctlLinkLabel = CreateLinkLabel(strLabel, IntLabelWidth);
      if (linklabellinkclickedeventhandler != null) ctlLinkLabel.RegisterLinkClicked(linklabellinkclickedeventhandler);
      ctlLinkLabel.Tag = objTag;
      return ctlLinkLabel;
      }


    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth,
      LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler)
      {
      var ctlLinkLabel = CreateLinkLabel(strLabel, IntLabelWidth);
      if (linklabellinkclickedeventhandler != null) ctlLinkLabel.RegisterLinkClicked(linklabellinkclickedeventhandler);
      return ctlLinkLabel;
      }

    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth, int intLabelHeight,
      LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler)
      {
      var ctlLinkLabel = CreateLinkLabel(strLabel, IntLabelWidth, intLabelHeight);
      if (linklabellinkclickedeventhandler != null) ctlLinkLabel.RegisterLinkClicked(linklabellinkclickedeventhandler);
      return ctlLinkLabel;
      }


    /// <summary>
    /// Same as the synchronous-handler form, but with the async delegate type that
    /// RegisterLinkClicked also accepts.
    /// </summary>
    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth, int intLabelHeight,
      AsyncLinkLabelLinkClickedEventHandler asynclinklabellinkclickedeventhandler)
      {
      var ctlLinkLabel = CreateLinkLabel(strLabel, IntLabelWidth, intLabelHeight);
      if (asynclinklabellinkclickedeventhandler != null)
        ctlLinkLabel.RegisterLinkClicked(asynclinklabellinkclickedeventhandler);
      return ctlLinkLabel;
      }


    /// <summary>
    /// Shortcut forms make the whole text the link (start 0, length of the text) and, unless a URL
    /// is passed, use the text as the link data; a null strLabel throws on Length before anything
    /// is placed.
    /// </summary>
    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel)
      {
      return CreateLinkLabel(strLabel, 0, strLabel.Length, intLabelWidth, 0, strLabel);
      }


    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, string strUrl)
      {
      return CreateLinkLabel(strLabel, 0, strLabel.Length, intLabelWidth, 0, strUrl);
      }


    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth)
      {
      return CreateLinkLabel(strLabel, 0, strLabel.Length, IntLabelWidth, 0, strLabel);
      }


    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth, int intLabelHeight)
      {
      return CreateLinkLabel(strLabel, 0, strLabel.Length, IntLabelWidth, intLabelHeight, strLabel);
      }


    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int IntLabelWidth, string strUrl)
      {
      return CreateLinkLabel(strLabel, 0, strLabel.Length, IntLabelWidth, 0, strUrl);
      }


    /// <summary>
    /// Full link-label builder: it places the control at the cursor, then attaches one link
    /// covering intLen characters from intPos.
    /// </summary>
    public ExtDesk_LinkLabel CreateLinkLabel(string strLabel, int intPos, int intLen, int IntLabelWidth,
      int intLabelHeight, string strUrl)
      {
      var ctlLinkLabel = new ExtDesk_LinkLabel(context);
      VerifyReady("core/linklabel");

      ctlLinkLabel.Left = x;
      ctlLinkLabel.Top = y;
      ctlLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
      ctlLinkLabel.Width = IntLabelWidth;
      ctlLinkLabel.Text = strLabel;
      AddControl(ctlLinkLabel);

      // An intLabelHeight of 0 keeps the control's default height, and only then is the row height
      // compared.
      if (intLabelHeight != 0) ctlLinkLabel.Height = intLabelHeight;
      if (ctlLinkLabel.Height > intRowHeight) intRowHeight = ctlLinkLabel.Height;

      AdjBlockSize(ctlLinkLabel, intLabelPad, 0);

      // x moves by the requested width, not the control's read-back width, and no new line is
      // started.
      x += IntLabelWidth;
      x += intLabelPad;

      // Add a link
      ctlLinkLabel.Links.Add(intPos, intLen, strUrl);
      // The URL is also stored on the control's Url property, apart from the link data added just
      // above.
      ctlLinkLabel.Url = strUrl;        // 2.0.5402 (30.8.17) Url Property added

      return ctlLinkLabel;
      }


    /// <summary>
    /// List boxes have no caption label, use intButtonPadHorizontal rather than intLabelPad as the
    /// gap after them, and never start a new line.
    /// </summary>
    public ExtDesk_ListBox CreateListBox(int intWidth, int intHeight)
      {
      var ctlListBox = new ExtDesk_ListBox(context);

      VerifyReady("listbox");

      ctlListBox.Left = x;
      ctlListBox.Top = y;
      ctlListBox.Width = intWidth;
      ctlListBox.Height = intHeight;
      AddControl(ctlListBox);

      if (ctlListBox.Height > intRowHeight) intRowHeight = ctlListBox.Height;

      AdjBlockSize(ctlListBox, intButtonPadHorizontal, 0);
      x += ctlListBox.Width;
      x += intButtonPadHorizontal;
      return ctlListBox;
      }


    public ExtDesk_ListBox CreateListBox(string strLabel, int intWidth, int intHeight)
      {
      var ctlListBox = new ExtDesk_ListBox(context);

      VerifyReady("listbox");

      // The label text becomes the list box's Text rather than a separate label control.
      ctlListBox.Text = strLabel;
      ctlListBox.Left = x;
      ctlListBox.Top = y;
      ctlListBox.Width = intWidth;
      ctlListBox.Height = intHeight;
      AddControl(ctlListBox);

      if (ctlListBox.Height > intRowHeight)
        intRowHeight = ctlListBox.Height;

      AdjBlockSize(ctlListBox, intButtonPadHorizontal, 0);
      x += ctlListBox.Width;
      x += intButtonPadHorizontal;
      return ctlListBox;
      }


    /// <summary>
    /// Placed and padded the same way as a list box.
    /// </summary>
    public ExtDesk_ListView CreateListView(int intWidth, int intHeight)
      {
      var ctlListView = new ExtDesk_ListView(context);

      VerifyReady("listview");

      ctlListView.Left = x;
      ctlListView.Top = y;
      ctlListView.Width = intWidth;
      ctlListView.Height = intHeight;
      AddControl(ctlListView);

      if (ctlListView.Height > intRowHeight)
        intRowHeight = ctlListView.Height;

      AdjBlockSize(ctlListView, intButtonPadHorizontal, 0);
      x += ctlListView.Width;
      x += intButtonPadHorizontal;

      // 2.0.6010 (8.1.18) ADDED: Support for automatic ACTIVATE PAGE when the control loses focus
      if (EventHandler_ActivatePage != null) ctlListView.RegisterLostFocus(EventHandler_ActivatePage);
      return ctlListView;
      }


    /// <summary>
    /// Masked text boxes have their own chain, which uses the default-width CreateLabel and does
    /// not pass the caption through AppendColonIfNecessary.
    /// </summary>
    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel, int intWidth, int intMaxLength)
      {
      return CreateMaskedTextBox(strLabel, intWidth, intMaxLength, true);
      }

    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel, int IntLabelLength, int intWidth,
      int intMaxLength)
      {
      return CreateMaskedTextBox(strLabel, IntLabelLength, intWidth, intMaxLength, true);
      }


    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
      {
      var ctlMaskedTextBox = new ExtDesk_MaskedTextBox(context);
      VerifyReady("maskedtextbox");

      // The label goes through CreateLabel(string), so it gets the layout's default width.
      if (!HideMode && strLabel != null) ctlMaskedTextBox.ctlLabel = CreateLabel(strLabel);

      ctlMaskedTextBox.Left = x;
      ctlMaskedTextBox.Top = y;
      ctlMaskedTextBox.Width = intWidth;
      ctlMaskedTextBox.MaxLength = intMaxLength;
      AddControl(ctlMaskedTextBox);

      if (HideMode)
        {
        ctlMaskedTextBox.Left = 0;
        ctlMaskedTextBox.Top = 0;
        ctlMaskedTextBox.Visible = false;
        return ctlMaskedTextBox;
        }

      if (ctlMaskedTextBox.Height > intRowHeight)
        intRowHeight = ctlMaskedTextBox.Height;

      // Same one-pixel gap and DisplayOnly rule as the numeric boxes.
      x += ctlMaskedTextBox.Width + 1;
      if (DisplayOnly) ctlMaskedTextBox.ReadOnly = true;

      AdjBlockSize(ctlMaskedTextBox, 1, 1);
      if (flgNewL) NewLine();

      ctlMaskedTextBox.EventHandler_Activity = EventHandler_Activity; // 2.0.7383 (14.3.19)
      // This control calls CreateContextMenuStrip where the numeric boxes call SetupContextMenu;
      // as with the integer box, a hidden control returns before this.
      ctlMaskedTextBox.CreateContextMenuStrip();
      return ctlMaskedTextBox;
      }

    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel,
      int intWidth, ExtCore_DescObj descobj, EventHandler eventhandler)
      {
      return CreateMaskedTextBox(strLabel, intWidth, descobj, true, eventhandler);
      }


    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel,
      int intWidth, ExtCore_DescObj descobj, bool flgNewL, EventHandler eventhandler)
      {
      var intMaxLength = 0;
      // The max length comes from the out parameter of GetDataAsString; without a description it
      // stays 0.
      if (descobj != null) descobj.GetDataAsString(out intMaxLength);

      var ctlMaskedTextBox = CreateMaskedTextBox(strLabel, intWidth, intMaxLength, flgNewL);
      // Dobj is assigned and bound only after placement; with a null descobj the box is placed but
      // nothing is bound.
      ctlMaskedTextBox.Dobj = descobj;
      if (descobj != null) descobj.Bind();
      // The caller's handler is registered directly instead of OnTextChanged_Layout, which the
      // numeric builders use.
      ctlMaskedTextBox.RegisterTextChanged(eventhandler);           // 2.0.7105 (17.7.18)

      return ctlMaskedTextBox;
      }


    // 2.0.7105 (17.7.18) Depricated: Really shouldn't have create methods w/ eventhanders.
    public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel,
      int intWidth, ExtCore_DescObj descobj)
      {
      // Takes no text-changed handler; the call adds only a true flag and leaves the handler
      // wiring to the overload it resolves to.
      return CreateMaskedTextBox(strLabel, intWidth, descobj, true);
      }

    #endregion
    }
  }
