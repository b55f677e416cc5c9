/*
 * Implements a numeric text box whose text always has a fixed layout: a formatted decimal with a
 * single separator and a fixed count of fractional digits, or an integer when DecimalPositions is
 * 0. Typing, Delete, backspace, cut, paste and undo all arrive through OnKeyPress, ProcessCmdKey
 * or the context menu. Each one computes a new decimal, stores it in DataActual and writes the
 * text through base.Text, because the public Text setter throws. DataOriginal is the undo baseline
 * and is captured by SaveUndoText. CompleteInitialization must run before any editing, because it
 * reads the culture's separators and sets the initial zero text that the editing code searches for
 * the separator.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
   public class ExtDesk_DecimalBox : ExtDesk_TextBox
   {
      /// <summary>
      /// When false, a typed minus sign is swallowed.
      /// </summary>
      public bool AllowNegative { get; set; }

      private ExtDesk_ContextMenuStrip contextmenustrip { get; set; }

      /// <summary>
      /// The value behind the text. OnKeyPress, ActionDelete and the minus-sign path set it
      /// directly; everything else goes through Data, which also reformats the text.
      /// </summary>
      private decimal DataActual { get; set; }

      /// <summary>
      /// Compared with DataActual by ActionUndo and by the menu's Undo item; only SaveUndoText
      /// copies the current value into it here.
      /// </summary>
      public decimal DataOriginal { get; set; }

      /// <summary>
      /// A value of 0 gives an integer layout with no separator, which changes how deleting,
      /// backspacing, typing and caret placement behave throughout the class.
      /// </summary>
      public int DecimalPositions { get; set; } = 2;

      /// <summary>
      /// Set once from NumberFormatInfo.CurrentInfo and compared char by char against the text and
      /// the typed keys.
      /// </summary>
      public char DecimalSeparator { get; set; }

      public char GroupSeparator { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemCopy { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemCut { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemDelete { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemPaste { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemProperties { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemSelectAll { get; set; }

      private ExtDesk_ToolStripMenuItem menuitemUndo { get; set; }

      /// <summary>
      /// Invoked for Up and Down before base handling, so that a hosting grid can react to row
      /// movement.
      /// </summary>
      public ExtDesk_Delegate_Keys ProcessDataGridViewKey { get; set; }

      public ExtDesk_DecimalBox() { }

      /// <summary>
      /// Runs the full initialization with a null descriptor, so the box is ready to edit as soon
      /// as it is constructed.
      /// </summary>
      public ExtDesk_DecimalBox(ExtCore_Context context) : this() => CompleteInitialization(context, null);

      // ***** Properties

      public decimal Data
      {
         get { return DataActual; }
         // Routes through Property_Value_Set, so every assignment also rewrites the displayed
         // text.
         set { Property_Value_Set(value); }
      }

      public new string Text
      {
         get => base.Text;
         // Throws so that unparsed text can never reach the box; code in this class writes
         // base.Text instead.
         set => throw new ExtCore_Exception("set value of decimal box by setting \"Data\" property.");
      }

      // ***** Actions

      public void ActionCopy()
      {
         // With nothing selected, the whole formatted text is copied, group separators included; a
         // selected part is trimmed of spaces first.
         if (SelectionLength == 0)
         {
            Clipboard.SetDataObject(Text);
         }
         else
         {
            Clipboard.SetDataObject(Text.Substring(SelectionStart, SelectionLength).Trim());
         }
      }

      public void ActionCut()
      {
         if (ReadOnly) return;

         ActionCopy();
         // Cutting resets the value to zero, whatever part of the text was selected.
         SetInitial();
      }

      public void ActionDelete()
      {
         if (ReadOnly) return;

         int intInsertionPoint = SelectionStart;
         decimal decValue;
         int intDecimalPositions;
         string strOriginal = Text;

         // Only a whole-text selection resets to zero; any smaller selection is ignored, and one
         // character at the caret is removed.
         if (SelectionLength == strOriginal.Length)
         {
            SetInitial();
            Modified = true;
            return;
         }

         string strNewValue;
         if (DecimalPositions == 0)
         {
            // In an integer layout a caret at the end has nothing to its right to remove.
            if (intInsertionPoint >= strOriginal.Length) return;

            strNewValue = strOriginal.Remove(intInsertionPoint, 1);

            // *** check for leading comma (just in case DecimalPositions definition is changed to zero somewhere)
            if (strNewValue.Length > 0 && strNewValue[0] == GroupSeparator)
            {
               strNewValue = strNewValue.Remove(0, 1);
            }
         }
         else
         {
            // Holds the separator's index in the text. A decimal layout without a separator breaks
            // the class's invariant, so it throws.
            intDecimalPositions = strOriginal.IndexOf(DecimalSeparator);
            if (intDecimalPositions == -1)
            {
               throw new ExtCore_Exception();
            }

            // *** can't change decimal separator
            if (intInsertionPoint == intDecimalPositions) return;

            // *** before decimal separator
            if (intInsertionPoint < intDecimalPositions)
            {
               // Example: removing the '1' of "1,234.00" at index 0 leaves ",234.00", and the
               // check below strips the orphaned group separator to give "234.00".
               strNewValue = strOriginal.Remove(intInsertionPoint, 1);

               // *** check for leading comma if value is before decimal positions
               if (strNewValue.Length > 0 && strNewValue[0] == GroupSeparator)
               {
                  strNewValue = strNewValue.Remove(0, 1);
               }
            }

            // *** after decimal separator
            else
            {
               // A caret after the last fractional digit has nothing to remove. Example: "12.34"
               // with the caret at 3 drops the '3' and is padded to "12.40".
               if (intInsertionPoint == strOriginal.Length) return;

               strNewValue = strOriginal.Remove(intInsertionPoint, 1) + "0";         // *** add one zero at end to keep separator in same spot
            }
         }

         // An integer text emptied by the removal is stored as value 0 and left as an empty
         // string.
         if (strNewValue.Length == 0)
         {
            decValue = default;
         }
         else
         {
            // Every path above should leave numeric text, so a failed parse is treated as an
            // internal error rather than as user input.
            decValue = ExtCore_Decimal.Parse(context, strNewValue, out bool booleanInvalid);
            if (booleanInvalid)
            {
               throw new ExtCore_Exception();
            }
         }

         // The edited string is stored as it stands, without reformatting, and the caret goes back
         // to the same index so that repeated deletes keep working in place.
         base.Text = strNewValue;
         DataActual = decValue;
         Modified = true;
         SelectionStart = intInsertionPoint;
      }

      public void ActionPaste()
      {
         if (ReadOnly) return;

         // Null when the clipboard holds no text format, and the paste is then ignored.
         string strText = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);
         decimal decValue;
         if (strText == null) return;

         decValue = ExtCore_Decimal.Parse(context, strText, out bool booleanInvalid);
         if (booleanInvalid)
         {
            MessageBox.Show("Unable to paste -- clipboard data is not numeric.");
            return;
         }

         // A true result here means the value has more fractional digits than the box allows.
         booleanInvalid = ExtCore_Decimal.VerifyDecimalPositions(context, decValue, DecimalPositions);

         // *** show in debug window
         Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - decvalue = " + decValue);

         if (booleanInvalid)
         {
            // decimal.Round defaults to banker's rounding. Example with DecimalPositions 2: a
            // pasted 1.235 becomes 1.24, and 1.245 also becomes 1.24.
            decValue = decimal.Round(decValue, DecimalPositions);

            // *** show in debug window
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - decvalue = " + decValue);
         }

         // The Data setter reformats the text to the box's layout.
         Data = decValue;
         Modified = true;
      }

      public void ActionUndo()
      {
         if (ReadOnly) return;

         // Undo restores only the value; the Modified flag is left as it is.
         if (DataActual != DataOriginal)
         {
            Data = DataOriginal;
         }
      }

      // ***** Verbs

      public void Assign(decimal decValue)
      {
         Data = decValue;
         Modified = true;
      }

      public void AssignIfDifferent(decimal decValue)
      {
         if (decValue == Data) return;

         Data = decValue;
         Modified = true;
      }

      public void AssignWithoutFiringEvents(decimal decValue)
      {
         // SkipEventProcessing makes OnKeyPress return at once. The finally block clears it even
         // if the assignment throws; otherwise the box would ignore every later key.
         Extension.SkipEventProcessing = true;
         try
         {
            Data = decValue;
            Modified = true;
         }
         finally
         {
            Extension.SkipEventProcessing = false;
         }
      }

      public void AssignWithoutSettingModifiedFlag(decimal decValue)
      {
         // Restores the earlier Modified state, whatever the Data setter and its text change may
         // have done to it.
         bool booleanModified = Modified;
         Data = decValue;
         Modified = booleanModified;
      }

      public override void CompleteInitialization(ExtCore_Context context, ExtCore_DescObj dobj)
      {
         NumberFormatInfo info;

         base.CompleteInitialization(context, dobj);

         // The culture is read only here, so a culture change after initialization is not picked
         // up.
         info = NumberFormatInfo.CurrentInfo;

         // Multi-character separators are rejected, because all the editing logic finds, compares
         // and skips separators as single chars.
         if (info.NumberDecimalSeparator.Length != 1)
         {
            throw new ExtCore_Exception();
         }

         DecimalSeparator = info.NumberDecimalSeparator[0];

         if (info.NumberGroupSeparator.Length != 1) throw new ExtCore_Exception();
         GroupSeparator = info.NumberGroupSeparator[0];

         // Writing zero produces the initial formatted text, which OnKeyPress and ActionDelete
         // need in order to find the separator.
         Data = decimal.Zero;
      }

      // ***** ContextMenu support

      public void ContextCopy(object sender, EventArgs eventargs)
      {
         ActionCopy();
      }

      public void ContextCut(object sender, EventArgs eventargs)
      {
         try
         {
            // Lock processing is turned off only for the cut, and the finally block turns it back
            // on even if the cut throws.
            PerformLockProcessing = false;
            ActionCut();
         }
         finally
         {
            PerformLockProcessing = true;
         }
      }

      public void ContextDelete(object sender, EventArgs eventargs)
      {
         try
         {
            PerformLockProcessing = true;
            ActionDelete();
         }
         finally
         {
            PerformLockProcessing = false;
         }
      }

      public void ContextPaste(object sender, EventArgs eventargs)
      {
         try
         {
            PerformLockProcessing = false;
            ActionPaste();
         }
         finally
         {
            PerformLockProcessing = true;
         }
      }

      public void ContextSelectAll(object sender, EventArgs eventargs)
      {
         SelectionStart = 0;
         SelectionLength = MaxLength;
      }

      public void ContextUndo(object sender, EventArgs eventargs)
      {
         ActionUndo();
      }

      /// <summary>
      /// Zero counts as no data, so an entered 0 is reported the same as an untouched box.
      /// </summary>
      public override bool IsDataPresent()
      {
         if (DataActual != decimal.Zero) return true;
         return false;
      }

      public void ModifyData(decimal decValue)
      {
         Data = decValue;
         Modified = true;
      }

      protected override void OnKeyPress(KeyPressEventArgs keypresseventargs)
      {
         string stroldvalue, strwork, strcurrent;
         int intinsertionpoint;
         int intlength;
         int intlocationdecimal = 0;
         int intcurrentcommacount = 0;

         NumberFormatInfo info = NumberFormatInfo.CurrentInfo;

         // Set by AssignWithoutFiringEvents while a programmatic assignment runs.
         if (Extension.SkipEventProcessing) return;

         try
         {
            // An external key handler gets the first chance, and if it marks the key Handled, all
            // built-in processing is skipped.
            if (Extension.EventHandler_KeyPress != null)
            {
               Extension.EventHandler_KeyPress(null, keypresseventargs);
               if (keypresseventargs.Handled) return;
            }

            if (ReadOnly)
            {
               // Every key, including backspace, is swallowed in read-only mode.
               keypresseventargs.Handled = true;
               return;
            }

            intinsertionpoint = SelectionStart;
            stroldvalue = Text;

            if (DecimalPositions != 0)
            {
               // For decimal layouts the separator's index is the reference point for the rest of
               // the key handling.
               intlocationdecimal = stroldvalue.IndexOf(DecimalSeparator);
               if (intlocationdecimal == -1)
               {
                  throw new ExtCore_Exception();
               }
            }

            switch (keypresseventargs.KeyChar)
            {
               case (char)8:           // *** backspace

                  // *** check if entire text box selected

                  if (SelectionLength == stroldvalue.Length)
                  {
                     SetInitial();
                     Modified = true;
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // *** backspace at first character not allowed
                  if (intinsertionpoint == 0)
                  {
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // *** backspace at last character not allowed (valid for integer spinners)
                  if (DecimalPositions == 0 && intinsertionpoint == 1 && Text.Length == 1)
                  {
                     SetInitial();
                     Modified = true;
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // Backspace is turned into a delete one position to the left, so it follows
                  // ActionDelete's rules, such as never removing the separator.
                  intinsertionpoint--;
                  SelectionStart = intinsertionpoint;
                  ActionDelete();
                  keypresseventargs.Handled = true;

                  return;

               case (char)'-':           // *** minus sign

                  // *** negative not allowed
                  if (!AllowNegative)
                  {
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // A whole-text selection is first reset to zero; the old caret index is kept, so
                  // a selection starting at 0 goes on to prefix the sign to the zero text.
                  if (SelectionLength == stroldvalue.Length)
                  {
                     SetInitial();
                     Modified = true;
                  }

                  // *** only allowed as first character
                  if (intinsertionpoint != 0)
                  {
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // *** if already minus at front, don't allow second one
                  strcurrent = ExtCore_String.Substring(context, Text, 0, 1);
                  if (strcurrent == "-")
                  {
                     keypresseventargs.Handled = true;
                     return;
                  }

                  // The sign is prefixed to the current text and the stored value is negated,
                  // without reformatting the text.
                  base.Text = '-' + Text;
                  intinsertionpoint = 1;
                  SelectionStart = 1;
                  DataActual = -DataActual;
                  Modified = true;
                  keypresseventargs.Handled = true;
                  return;
            }

            // *** see if insertion point is not within text now at all (i.e. won't be able to delete character and process this key)
            // *** for decimal type, cursor needs to be before last character, for integer type you are allowed to be after end
            if (DecimalPositions == 0)
            {
               if (intinsertionpoint > stroldvalue.Length)
               {
                  keypresseventargs.Handled = true;
                  return;
               }
            }
            else
            {
               if (intinsertionpoint >= stroldvalue.Length)
               {
                  keypresseventargs.Handled = true;
                  return;
               }
            }

            // The separator key only moves the caret over the existing separator; it never adds a
            // second one or moves the first.
            if (keypresseventargs.KeyChar == DecimalSeparator)
            {
               // *** not allowed in integer spinners
               if (DecimalPositions == 0)
               {
                  keypresseventargs.Handled = true;
                  return;
               }

               if (SelectionLength == stroldvalue.Length)
               {
                  SetInitial();
                  Modified = true;
               }

               // *** if not currently decimal separator, don't allow
               if (stroldvalue[intinsertionpoint] != DecimalSeparator)
               {
                  keypresseventargs.Handled = true;
                  return;
               }

               SelectionStart += 1;          // *** don't really type a comma - if current value is 50.55, the result should be 50.55 if user hits comma.  the separator is never changed.
               keypresseventargs.Handled = true;
               return;
            }

            // *** next, make sure value is numeric
            if (keypresseventargs.KeyChar < '0' || keypresseventargs.KeyChar > '9')
            {
               keypresseventargs.Handled = true;
               return;
            }

            // *** if entire text box selected, we'll replace entire contents with typed value now
            if (SelectionLength == stroldvalue.Length)
            {
               SetInitial();
               Modified = true;

               // *** for integer type value, clear out contents
               if (DecimalPositions == 0)
               {
                  base.Text = "";
                  SelectionStart = 0;
               }

               intinsertionpoint = SelectionStart;
               stroldvalue = Text;

               if (DecimalPositions != 0)
               {
                  intlocationdecimal = stroldvalue.IndexOf(DecimalSeparator);
               }
            }

            // *** determine comma count at current spot
            intlength = intinsertionpoint + 1;
            if (intlength > stroldvalue.Length)
            {
               intlength = stroldvalue.Length;
            }
            if (intlength > 0)
            {
               strcurrent = stroldvalue.Substring(0, intlength);
               intcurrentcommacount = ExtCore_String.GetCount(context, strcurrent, GroupSeparator);
            }

            strwork = stroldvalue;

            // *** if decimal is after insert, we want to position at *last* digit for decimal types (so it can be effectively *replaced*)

            if (DecimalPositions != 0 && intinsertionpoint > intlocationdecimal)
            {
               strwork = strwork.Remove(strwork.Length - 1, 1);
            }

            strwork = strwork.Insert(intinsertionpoint, keypresseventargs.KeyChar.ToString());

            // A key whose result does not parse with the box's digit count is swallowed, and the
            // text and value stay unchanged.
            decimal decValue = ExtCore_Decimal.Parse(context, strwork, DecimalPositions, out bool booleaninvalid);
            if (booleaninvalid)
            {
               keypresseventargs.Handled = true;
               return;
            }

            strwork = ExtCore_Decimal.GetFormatted(context, decValue, DecimalPositions);

            // *** integer value...allow typing of value into existing text, where the typed value didn't already start to match the value.
            // *** e.g. Old value was 50, typed value was 3 - text box would have "350" in it.  As you'd expect, the value is now 350.
            // *** In this scenario, 'strwork' will be blank.  Just show zero instead so it makes sense.
            if (DecimalPositions == 0 && strwork == "")
            {
               strwork = "0";
            }

            // A result whose formatted text would not fit in MaxLength is swallowed as well.
            if (strwork.Length > MaxLength)
            {
               keypresseventargs.Handled = true;
               return;
            }

            // *** new decimal value is valid
            // *** formatted version of decimal value still fits in the text box
            // *** perform insertion

            if (intlength > 0)
            {
               strcurrent = ExtCore_String.Substring(context, strwork, 0, intlength);

               if (ExtCore_String.GetCount(context, strcurrent, GroupSeparator) > intcurrentcommacount)
               {
                  intinsertionpoint += 1;
               }
            }

            // The text is already formatted here, so DataActual is set directly instead of through
            // Data.
            DataActual = decValue;
            base.Text = strwork;
            intinsertionpoint += 1;
            SelectionStart = intinsertionpoint;
            Modified = true;
            keypresseventargs.Handled = true;
         }
         catch (Exception exception)
         {
            // Exceptions are passed to ProcessException, except when a shutdown has been requested
            // because reconnecting failed; then they are rethrown.
            if (context.@global.ShutdownRequested_UnableToReconnect) throw;
            ExtCore_Util.ProcessException(context, exception);
         }
      }

      public void OnOpening_ContextMenu(object sender, System.ComponentModel.CancelEventArgs canceleventargs)
      {
         ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());

         // Starts from the read-only state, with only Copy and Select All available, and enables
         // the rest below only for editable boxes.
         menuitemUndo.Enabled = false;
         menuitemCut.Enabled = false;
         menuitemCopy.Enabled = true;
         menuitemPaste.Enabled = false;
         menuitemDelete.Enabled = false;
         menuitemSelectAll.Enabled = true;

         if (ReadOnly) return;

         if (DataActual != DataOriginal) menuitemUndo.Enabled = true;
         if (DataActual != decimal.Zero)
         {
            menuitemCut.Enabled = true;
            menuitemDelete.Enabled = true;
         }

         string strText = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);
         if (strText != null)
         {
            // Paste is enabled only when the clipboard text parses with the box's digit count; the
            // parsed value is thrown away.
            ExtCore_Decimal.Parse(context, strText, DecimalPositions, out bool booleanInvalid);
            if (!booleanInvalid)
            {
               menuitemPaste.Enabled = true;
            }
         }

         ((ExtDesk_DecimalBox)contextmenustrip.SourceControl).Focus();
      }

      protected override bool ProcessCmdKey(ref Message message, Keys keyData)
      {
         try
         {
            // Keys handled here return true, so the base TextBox never applies its own editing to
            // the formatted text.
            switch (keyData)
            {
               case Keys.Alt | Keys.Back:
                  ActionUndo();
                  break;

               case Keys.Control | Keys.C:
                  ActionCopy();
                  break;

               case Keys.Up:
               case Keys.Down:
                  // *** call datagridview handler if one is set
                  if (ProcessDataGridViewKey != null)
                  {
                     ProcessDataGridViewKey(ref message, keyData);
                  }
                  // Up and Down still reach the base handling after the grid handler has run.
                  return base.ProcessCmdKey(ref message, keyData);

               case Keys.Left:
                  if (SelectionLength != 0)
                  {
                     SelectionLength = 0;
                  }
                  if (SelectionStart > 0)
                  {
                     SelectionStart--;
                  }
                  return true;            // *** must return true (since the base Process method doesn't process arrow)

               case Keys.Right:
                  if (SelectionLength != 0)
                  {
                     SelectionLength = 0;
                  }
                  SelectionStart++;       // *** if at end, should be nothing to select, harmless
                  return true;            // *** must return true (since the base Process method doesn't process arrow)

               case Keys.Delete:
                  ActionDelete();
                  return true;

               case Keys.Home:
                  SelectionStart = 0;
                  if (SelectionLength != 0)
                  {
                     SelectionLength = 0;
                  }
                  return true;            // *** must return true (since the base Process method doesn't process home)

               case Keys.End:
                  SelectionStart = (MaxLength - 1);       // *** if entire field selected when second character typed, snaps to correct position
                  if (SelectionLength != 0)
                  {
                     SelectionLength = 0;
                  }
                  return true;            // *** must return true (since the base Process method doesn't process end)

               case Keys.Shift | Keys.Insert:
               case Keys.Control | Keys.V:
                  ActionPaste();
                  break;

               case Keys.Shift | Keys.Delete:
               case Keys.Control | Keys.X:
                  ActionCut();
                  break;

               default:
                  return base.ProcessCmdKey(ref message, keyData);
            }
         }
         catch (Exception exception)
         {
            if (context.@global.ShutdownRequested_UnableToReconnect) throw;
            ExtCore_Util.ProcessException(context, exception);
         }

         // Reached by the cases that break and after a handled exception; either way the key is
         // reported as consumed.
         return true;
      }

      public void Property_Value_Set(decimal decValue)
      {
         DataActual = decValue;
         // Zero with a lone "-" as the text keeps the sign instead of replacing it with a
         // formatted zero.
         if (decValue == decimal.Zero && Text == "-") return;
         base.Text = ExtCore_Decimal.GetFormatted(context, decValue, DecimalPositions);
         // When formatting an integer zero gives an empty string, "0" is shown instead, so the box
         // is never blank.
         if (DecimalPositions == 0 && Text == "")
         {
            base.Text = "0";
         }
      }

      public void SaveUndoText()
      {
         DataOriginal = DataActual;
      }

      /// <summary>
      /// Resets to zero and places the caret at the end for integers, or just before the separator
      /// for decimals. Example: "0.00" with 2 positions gives 4 - 2 - 1 = 1.
      /// </summary>
      public void SetInitial()
      {
         Data = decimal.Zero;
         SelectionStart = DecimalPositions == 0 ? Text.Length : Text.Length - DecimalPositions - 1;
         SelectionLength = 0;
      }

      public override void SetupContextMenu()
      {
         contextmenustrip = new ExtDesk_ContextMenuStrip(context);
         this.SetContextMenuStrip(contextmenustrip);

         // Items are created here with default states; OnOpening_ContextMenu sets their Enabled
         // flags each time the menu opens.
         menuitemUndo = contextmenustrip.CreateMenuItem("&Undo", null, ContextUndo);
         menuitemUndo.Image = ExtDesk_Icon.undo_square16;

         contextmenustrip.CreateDivider();

         menuitemCut = contextmenustrip.CreateMenuItem("Cu&t", null, ContextCut);
         menuitemCut.Image = ExtDesk_Icon.cut_clipboard16;

         menuitemCopy = contextmenustrip.CreateMenuItem("&Copy", null, ContextCopy);
         menuitemCopy.Image = ExtDesk_Icon.copy_clipboard16;

         menuitemPaste = contextmenustrip.CreateMenuItem("&Paste", null, ContextPaste);
         menuitemPaste.Image = ExtDesk_Icon.paste_clipboard16;

         menuitemDelete = contextmenustrip.CreateMenuItem("&Delete", null, ContextDelete);
         menuitemDelete.Image = ExtDesk_Icon.delete_x16;

         contextmenustrip.CreateDivider();

         menuitemSelectAll = contextmenustrip.CreateMenuItem("Select &All", null, ContextSelectAll);
         menuitemSelectAll.Image = ExtDesk_Icon.select_all_16;

         // The Activity item is added only when an activity handler has been assigned.
         if (EventHandler_Activity != null)
         {
            contextmenustrip.CreateDivider();

            menuitemActivityStrip = contextmenustrip.CreateMenuItem("Activity...", null, ActionActivity);
         }

         // The properties item is added only in developer mode.
         if (context.@global.Developer)
         {
            contextmenustrip.CreateDivider();

            menuitemProperties = contextmenustrip.CreateMenuItem("[Internal] DecimalBox Properties...", null, OnControlProperties);
            menuitemProperties.Image = ExtDesk_Icon.properties16;
         }

         // *** register event handler to configure menu dynamically
         contextmenustrip.RegisterOpening(OnOpening_ContextMenu);
      }
   }
}
