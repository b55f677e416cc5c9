/*
 * Collects a log note for the listed voter cards: a date, a type picked from the stored log types,
 * an amount/hours value and rich note text. Validate rejects the input until a type is chosen and
 * the note fits the length limit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_VoterNote : TrlDesk_Panel_Info
  {
  public ExtDesk_ComboBox ctlType;
  public ExtDesk_DateTimePicker ctlNoteDate;  
  public ExtDesk_RichTextPanel ctlNote;
  public ExtDesk_DecimalBox ctlAmountHours;

  public TrlDesk_Compact_VoterNote(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
    {
    WindowId = 51886;
    WindowPreferenceVersion = 1;
    }

  protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
    {
    Text = "Apply Log Note to Listed " + context.global.VoterTitle + " Cards";
    SupportsResizing = true;
    layout.OpenColumn();
    ctlNoteDate = layout.CreateDateTimePicker("Note Date",100,100);
    ctlNoteDate.ShowCheckBox = false;
    ctlType = layout.CreateComboBox("Log Note Type",100,100);

    // Build lists

    TrlCore_SqlTable_LogType sqltable = new TrlCore_SqlTable_LogType(context,context.global.sqldatabasePrimary,true);
    // Every log type is loaded, and each row goes into the combo box as its name paired with its
    // key id.
    sqltable.SqlLoad(null);

    for (int row=0;row < sqltable.dtable.Rows.Count;row++)
      {
      sqltable.GetData(row);

      ctlType.Add(sqltable.LogTypeName.Text,sqltable.LogTypeKeyId.Data);

      ctlType.Sorted = true;
      }  

    ctlAmountHours = layout.CreateDecimalBox("Amount/Hours",100,2,true);

    layout.y += 10;
    ctlNote = layout.CreateRichTextPanel(400,200,true,false);
    ctlNote.AnchorAllSides();
    layout.CloseColumn();
    // This runs after the list is filled, so the drop-down can size itself to the longest type
    // name.
    ctlType.AutoSizeDropDownWidth();
    }

  protected override DialogResult Validate(object sender,EventArgs evArgs)
    {
    // A SelectedIndex of -1 means no type was picked.
    if (ctlType.SelectedIndex == -1)
      {
      ExtDesk_Util.DisplayError("Log note type is required.  Please select one of the choices from the drop-down list.");
      return DialogResult.Abort;
      }

    // The check uses the note's text length, so 64000 characters pass and 64001 are rejected.
    if (ctlNote.Text.Length > 64000)
      {
      ExtDesk_Util.DisplayError("Note length exceeds maximum of " + 64000.ToString() + " characters.  Please revise note.");
      return DialogResult.Abort;
      }

    return DialogResult.OK;
    }

  public override void VerifyParameters()
    {
    }
  }
}
