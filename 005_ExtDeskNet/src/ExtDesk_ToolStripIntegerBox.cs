/*
 * Turns a tool strip text box into an integer field. The number lives in DataActual and the shown
 * text is its formatted form, so writes go through Data and assigning Text throws. Key presses and
 * command keys are intercepted to accept digits only, reformat after each edit and place the
 * caret. Copy, cut, paste and delete are implemented by hand on top of that value. Reset paths go
 * through SetInitial, which restores InitialValue and puts the caret at the end.
 */
namespace ExtDeskNet
{
  public class ExtDesk_ToolStripIntegerBox : ExtDesk_ToolStripTextBox
  {
    private int DataActual = 0;

    public int Data 
    {
      get
      {
        return DataActual;
      } 
      set
      {
        Property_Value_Set(value);
      }
    }
  
    private int DataOriginal { get; set; }

    public int InitialValue = 0;

    public new string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        throw new ExtCore.ExtCore_Exception("set value of integer box by setting \"Data\" property.");
      }
    }
    
    public ExtDesk_ToolStripIntegerBox(ExtCore.ExtCore_Context context) : base(context)
    {
    }

    public void ActionCopy()
    {
      // Copies the whole text either way; with a selection it is only trimmed, not cut down to the
      // selected part.
      if (SelectionLength == 0)
      {
        System.Windows.Forms.Clipboard.SetDataObject(base.Text);
      }
      else
      {
        System.Windows.Forms.Clipboard.SetDataObject(base.Text.Trim());
      }
    }

    public void ActionCut()
    {
      if (ReadOnly) return; 
      
      ActionCopy(); 
      // Cut resets the field to InitialValue rather than removing just the selected digits.
      SetInitial();
    }

    public void ActionDelete()
    {
      if (ReadOnly) return; 

      int intPos = SelectionStart;
      string str = base.Text;

      // Whole text selected: reset to the initial value instead of editing.
      if (SelectionLength == str.Length)
      {
        SetInitial();
        Modified = true;
        return;
      }

      if (intPos >= str.Length)
      {
        return;
      }

      // Removes the one character at the caret and drops a comma left in front. Example: caret 0
      // in 1,234 leaves ,234, then 234, which is parsed and reformatted.
      str = str.Remove(intPos, 1);

      if (str.Length > 0)
      {
        System.Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc());

        if (str[0] == ',')
        {
          str = str.Remove(0, 1);
          System.Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc());
        } 
      }
      
      int intActualNew;
      if (str.Length == 0)
      {
        // Deleting the last digit falls back to InitialValue, not zero.
        intActualNew = InitialValue;
      }
      else
      {   
        bool boolError;  
        intActualNew = ExtCore.ExtCore_Int32.Parse(context, str, out boolError);
        if (boolError)
        {
          throw new ExtCore.ExtCore_Exception();
        }
      }
      
      str = ExtCore.ExtCore_Int32.GetFormatted(context, intActualNew); 
      base.Text = str;
      DataActual = intActualNew;
      Modified = true;

      // The caret returns to its old index in the reformatted text, whose length can differ from
      // before.
      SelectionStart = intPos;
    }

    public void ActionPaste()
    {
      if (ReadOnly) return; 

      int intData;
      bool boolTryParseSuccess;

      string str = (string)System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Text);

      if (str == null)
      {
        return;
      }

     intData = ExtCore.ExtCore_Int32.Parse(context, str, out boolTryParseSuccess); 
     if (boolTryParseSuccess)
      {
        System.Windows.Forms.MessageBox.Show("Unable to paste -- clipboard data is not numeric.");
        return;
      }
      Data = intData;
      Modified = true;
    }

    public void ActionUndo()
    {
      if (ReadOnly) return; 

      if (DataActual != DataOriginal)
      {
        Data = DataOriginal;
      }
    }

    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs keypresseventargs)
    {
      string p;
      string pwithcomma;
      string pwithcomma_main;
      int intComma;
      
      int intPos;
      
      try
      {
        if (ReadOnly) 
        {
          keypresseventargs.Handled = true; 
          return;
        }
       
        intPos = SelectionStart;
        p = base.Text;
        
        char c = keypresseventargs.KeyChar;

        // Backspace becomes a caret step left plus ActionDelete. It resets when everything is
        // selected or only one character is left, and does nothing at the start.
        if (c == ((char)ExtCore.ExtCore_Ascii.Backspace)) 
        { 
          if (SelectionLength == p.Length) // Reset to specified min
          {
            SetInitial();
            Modified = true;
            keypresseventargs.Handled = true;
            return; 
          }

          if (intPos == 0)
          {
            keypresseventargs.Handled = true; 
            return; 
          }

          if (intPos == 1 && Text.Length == 1)
          {
            SetInitial();
            Modified = true;
            keypresseventargs.Handled = true;
            return; 
          }

          intPos--;
          SelectionStart = intPos;
          ActionDelete(); 
          keypresseventargs.Handled = true;
          return; 
        }

        if (intPos > p.Length)
        {
          keypresseventargs.Handled = true;
          return; 
        }

        if (c < '0' || c > '9') // Filter out invalid keys.
        {
          keypresseventargs.Handled = true;
          return; 
        }

        // Typing over a full selection starts from empty text, so the digit replaces the old
        // value.
        if (SelectionLength == p.Length)
        {
          SetInitial();
          Modified = true;
          base.Text = "";
          SelectionStart = 0;
          intPos = SelectionStart; 
          p = Text;
        }
     
        // Get the number of commas in the display left to the position being modified.

        int intPosPlus1 = intPos + 1;

        // Counts commas up to one past the caret, capped at the text length, to compare with the
        // same prefix after reformatting.
        if (intPosPlus1 > p.Length)
        {
          intPosPlus1 = p.Length;
        }

        intComma = 0;
        if (intPosPlus1 > 0)
        {
          pwithcomma = p.Substring(0, intPosPlus1);
          intComma = ExtCore.ExtCore_String.GetCount(context, pwithcomma, ',');
        }

        // Now change the value with the new character added.

        pwithcomma = p;
        pwithcomma = pwithcomma.Insert(intPos, c.ToString()); // Insert the new char.

        bool boolError;
        // If the edited text fails to parse, the key is dropped and the text stays as it was.
        int intParse = ExtCore.ExtCore_Int32.Parse(context, pwithcomma, out boolError);
        if (boolError)
        {
          keypresseventargs.Handled = true;
          return;
        }
        pwithcomma = ExtCore.ExtCore_Int32.GetFormatted(context, intParse); // This adds commas again after the insert.

        if (pwithcomma == "")
        {
          pwithcomma = "0";
        }

        // The check is on the formatted length, commas included.
        if (pwithcomma.Length > MaxLength)
        {
          keypresseventargs.Handled = true;
          return; 
        }

        // if number of commas to the left of position are still the same 
        // after change to display value, advance the position.

        if (intPosPlus1 > 0)
        {
          // Worked case: text 999, caret at 3, key 9. The prefix length is capped at 3 and holds
          // no commas. If the result is formatted as 9,999, the prefix 9,9 holds one comma, so the
          // caret moves to 4 and then to 5, the end of the new text.
          pwithcomma_main = pwithcomma.Substring(0, intPosPlus1);
          if (ExtCore.ExtCore_String.GetCount(context, pwithcomma_main, ',') > intComma)
          {
            intPos++;
          }
        }
      
        DataActual = intParse;
        base.Text = pwithcomma; 
        intPos++;

        SelectionStart = intPos;
        
        Modified = true;
        keypresseventargs.Handled = true;
      }    
      catch (System.Exception exception)
      { 
        // Rethrown only during a shutdown flagged as unable to reconnect; otherwise the error is
        // reported and the key press ends.
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        ExtCore.ExtCore_Util.ProcessException(context, exception);
      }
    }

    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message message, System.Windows.Forms.Keys keyData)
    {
      try
      { 
        // Every key listed here ends in a return of true, directly or after the switch, so the
        // base text box never sees it. Up and Down act like Left and Right, and any selection is
        // collapsed before the caret moves.
        switch (keyData)
        {
          case System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Alt :
            ActionUndo();
            break;
          case System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control :
            ActionCopy();
            break;
          case System.Windows.Forms.Keys.Left :
          case System.Windows.Forms.Keys.Up :
            if (SelectionLength != 0)
            {
              SelectionLength = 0;
            }
            if (SelectionStart > 0)
            {
              SelectionStart--;
            }
            return true;
          case System.Windows.Forms.Keys.Right :
          case System.Windows.Forms.Keys.Down :
            if (SelectionLength != 0)
            {
              SelectionLength = 0;
            }
            SelectionStart++;
            return true;
          case System.Windows.Forms.Keys.Delete :
            ActionDelete();
            return true;
          case System.Windows.Forms.Keys.Home :
            SelectionStart = 0;
            if (SelectionLength != 0)
            {
              SelectionLength = 0;
            }
            return true;
          case System.Windows.Forms.Keys.End :
            SelectionStart = MaxLength - 1;
            if (SelectionLength != 0)
            {
              SelectionLength = 0;
            }
            return true;
          case System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert :
          case System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control :
            ActionPaste();
            break;
          case System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete :
          case System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control :
            ActionCut();
            break;
          default :
            return base.ProcessCmdKey(ref message, keyData);
        }
      } 
      catch (System.Exception exception)
      { 
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        // After an error the key still counts as handled, since control reaches the final return
        // true.
        ExtCore.ExtCore_Util.ProcessException(context, exception);
      }
      return true;
    }

    public void Property_Value_Set(int intValue) 
    {
      DataActual = intValue;
      base.Text = ExtCore.ExtCore_Int32.GetFormatted(context, intValue);
      // An empty formatted string is shown as 0.
      if (base.Text == "")
      {
        base.Text = "0";
      }
    }

    public void SetInitial()
    {
      Data = InitialValue;
      // Leaves the caret at the end so typing continues after the restored value.
      SelectionStart = base.Text.Length;
      SelectionLength = 0;
    }
  }
}
