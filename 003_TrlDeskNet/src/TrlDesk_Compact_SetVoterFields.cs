/*
 * Applies the same field values to every included row of a voter grid in one bulk pass.
 * PrepareControls builds the form by calling the DefineField overloads. Each overload creates an
 * input control and records it as a tuple in ArrayListFields, paired with the voter or
 * organization field it feeds. ActionProcess later walks those tuples for each row, copies any
 * value the user supplied into its field, and writes changed rows back on a bulk connection in an
 * audited transaction. PrepareControls must run before ActionProcess, because the tuples and the
 * two flag-gating checkboxes exist only after it.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_SetVoterFields : TrlDesk_Panel_Process
  {
  /// <summary>
  /// Each entry is a tuple of (input control, target field). Phone entries also carry a label and
  /// their clear checkbox as the third and fourth items. Entries are added in DefineField call
  /// order, which is also the order ActionProcess applies them to each row.
  /// </summary>
  ExtCore_ArrayList ArrayListFields;
  /// <summary>
  /// Passed to every phone DefineField call, but that method assigns a new checkbox to its own
  /// parameter, so those calls leave this property unchanged.
  /// </summary>
  ExtDesk_CheckBox ctlClearPhone {get; set;}
  ExtDesk_DataGridUnit DataGridUnit {get; set;}
  /// <summary>
  /// Gates both email bounce fields: in ActionProcess every bool field except LobbyistFlag is
  /// applied only while this box is checked.
  /// </summary>
  ExtDesk_CheckBox ctlSetBounceFlag;
  ExtDesk_CheckBox ctlSetLobbyistFlag;
  /// <summary>
  /// The grid's table, cast to the voter table; every field registered in ArrayListFields belongs
  /// to it or to its sqlorg.
  /// </summary>
  TrlCore_SqlTable_Voter sqlvoter;
  /// <summary>
  /// Overwritten by each phone DefineField call and again for each phone tuple in ActionProcess, so
  /// it holds whichever phone box was handled last.
  /// </summary>
  ExtDesk_PhoneBox ctlPhoneBox;

  public TrlDesk_Compact_SetVoterFields (TrlCore_Context context, ExtDesk_Form frmPar, ExtDesk_DataGridUnit DataGridUnit) : base (context, frmPar)
    {
    ArrayListFields = new ExtCore_ArrayList (context);

    WindowId = 51870;
    WindowPreferenceVersion = 1;

    this.DataGridUnit = DataGridUnit;
    // The cast throws InvalidCastException if the grid is bound to a table of another type.
    sqlvoter = (TrlCore_SqlTable_Voter) DataGridUnit.sqltable;
    }

  public override DialogResult ActionProcess (object sender, EventArgs evArgs)
    {
    int intRowsUpdated = 0;

    // With no active rows there is nothing to update, so the process ends before any prompt or
    // connection.
    if (sqlvoter.dtable.ActiveRowCount == 0)
      {
      TrlCore_Util.DisplayEmptyVoterListError(context);
      return DialogResult.Cancel;
      }

    DialogResult rc = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural + " may be updated.  Do you wish to proceed?");

    // A declined confirmation returns Abort, while the later early exits return Cancel.
    if (rc == DialogResult.Cancel) return DialogResult.Abort;

    int intRow = 0;

    // The bar is sized to ViewRowCount but is stepped only for rows that reach field assignment.
    ProgressOpen(sqlvoter.ViewRowCount);
    try
      {
      // Between open and close, every target field goes through EnsureSelected before any row is
      // read. If the close reports a cancel, the method returns Cancel, and the outer finally
      // still closes the progress form.
      sqlvoter.EnsureDataPresentOpen();
        for (int x = 0;  x < ArrayListFields.Count;  x++)
          {
          ExtCore_Tuple ArrayTuple = (ExtCore_Tuple) ArrayListFields[x];
          ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
          sqlvoter.EnsureSelected (descobj);
          }

      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;

      ExtCore_SqlConn sqlconn;
      // A null connection ends the process with Cancel; the outer finally still closes progress.
      if ((object)(sqlconn = OpenBulkConnection (sqlvoter.sqldatabase, "Set " + context.global.VoterTitle.ToLower() + " fields")) == null)
        {
        return DialogResult.Cancel;
        }

      try
        {
        for (int y = 0;  y < sqlvoter.dtable.Rows.Count;  y++)
          {
          // A cancel from the progress form stops at this row. Rows already committed stay
          // written, and the result message still shows the count.
          if (ProgressForm.Cancel == true)
            {
            break;
            }

          // Reset per row, so only rows whose own fields changed are written.
          bool flgChanged = false;

          int intId =  sqlvoter.GetData (y);
          // A nonzero return from GetData leaves the row untouched; only a zero return on an
          // included row goes on to field assignment.
          if (intId != 0)
            {
            }
          else if (sqlvoter.RowIncluded)
            {
            for (int x = 0;  x < ArrayListFields.Count;  x++)
              {
              ExtCore_Tuple ArrayTuple = (ExtCore_Tuple) ArrayListFields[x];

              // A blank combobox means leave the field alone. "<Clear>" empties a string field or
              // sets an integer field to null. Any other string field takes the typed text, and an
              // integer field takes the id of the selected item.
              if (ArrayTuple.Object1 is ExtDesk_ComboBox)
                {
                ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)ArrayTuple.Object1;
                string strItemSelected = combobox.Text.TrimEnd();
                if (strItemSelected=="") continue;
                ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                if (descobj is ExtCore_DescString)
                  {
                  ExtCore_DescString descstr = (ExtCore_DescString)descobj;
                  if (strItemSelected == "<Clear>")
                    descstr.AssignIfDifferent ("", ref flgChanged);
                  else
                    descstr.AssignIfDifferent (strItemSelected, ref flgChanged);
                  }
                else if (descobj is ExtCore_DescInteger)
                  {
                  ExtCore_DescInteger descint = (ExtCore_DescInteger)descobj;
                  // Clearing is detected by the text, not by the item's -1 id, and the integer is
                  // passed as 0 to the null-if-zero assignment.
                  if (strItemSelected == "<Clear>")
                    descint.AssignIfDifferent_NullIfZero (0, ref flgChanged);
                  else
                    descint.AssignIfDifferent (combobox.GetId(), ref flgChanged);
                  }
                else
                  throw new ExtCore_Exception ();
                }
              else if (ArrayTuple.Object1 is ExtDesk_DateTimePicker)
                {
                ExtDesk_DateTimePicker datetimepicker = (ExtDesk_DateTimePicker)ArrayTuple.Object1;
                // An unchecked picker leaves the date field unchanged.
                if (datetimepicker.Checked)
                  {
                  ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                  if (descobj is ExtCore_DescDateTime)
                    {
                    ExtCore_DescDateTime descdatetime = (ExtCore_DescDateTime)descobj;
                    var ci = new System.Globalization.CultureInfo("en-US");
                    // 1/1/1900 is the sentinel the form's hint labels tell the user to pick to
                    // clear a date.
                    DateTime datetimeNull = DateTime.ParseExact("01/01/1900", "MM/dd/yyyy", ci.DateTimeFormat);
                    ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc() + "datetimepicker " + datetimepicker.Value.ToString());

                    // Round-tripping through the MM/dd/yyyy text drops the time part, so a picker
                    // value of 1/1/1900 10:30 still equals the sentinel.
                    DateTime datetimeValue = DateTime.ParseExact (datetimepicker.Value.ToString("MM/dd/yyyy"), "MM/dd/yyyy", ci.DateTimeFormat);

                    if (datetimeValue == datetimeNull)
                      {
                      // flgChanged is forced true even if the field was already null, so the row
                      // is written anyway.
                      descdatetime.SetNull();
                      flgChanged = true;
                      }
                    else
                      descdatetime.AssignIfDifferent (datetimepicker.Value, ref flgChanged);
                    }
                  else
                    throw new ExtCore_Exception();
                  }
                }
              else if (ArrayTuple.Object1 is ExtDesk_DecimalBox)
                {
                ExtDesk_DecimalBox decimalbox = (ExtDesk_DecimalBox)ArrayTuple.Object1;
                ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                if (descobj is ExtCore_DescDecimal)
                  {
                  ExtCore_DescDecimal descdec = (ExtCore_DescDecimal)descobj;
                  // Sentinel for clearing: -999999 sets the field to 0 and marks the row changed.
                  // A box value of 0 is ignored, and any other value such as 12.5 is assigned when
                  // different.
                  decimal clearVal = -999999m;
                  ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc() + "core/decimalbox " + decimalbox.Data.ToString());
                  decimal boxVal = decimalbox.Data;

                  if (boxVal == clearVal)
                    {
                    descdec.Data = 0;
                    flgChanged = true;
                    }
                  else if (boxVal == 0)
                    {
                    //skip the 0
                    }
                  else
                  descdec.AssignIfDifferent (decimalbox.Data, ref flgChanged);
                  }
                else
                  throw new ExtCore_Exception();
                }
              else if (ArrayTuple.Object1 is ExtDesk_CheckBox)
                {
                // LobbyistFlag is gated by ctlSetLobbyistFlag, and every other bool field by
                // ctlSetBounceFlag. When the gate is checked, the field takes the checkbox state
                // as is, so an unchecked box clears the flag.
                ExtDesk_CheckBox ctlSetFlag = ReferenceEquals (ArrayTuple.Object2, sqlvoter.LobbyistFlag) ? ctlSetLobbyistFlag : ctlSetBounceFlag;
                if (ctlSetFlag.Checked == true)
                  {
                  ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)ArrayTuple.Object1;
                  ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                  // A non-bool target is silently skipped here, unlike the other control types,
                  // which throw.
                  if (descobj is ExtCore_DescBool)
                    {
                    ExtCore_DescBool descbool = (ExtCore_DescBool)descobj;
                    descbool.Data = checkbox.Checked;
                    flgChanged = true;
                    }
                  }
                }
              else if (ArrayTuple.Object1 is ExtDesk_PhoneBox)
                {
                // The tuple's label is read but immediately replaced by the phone box text, which
                // is what gets compared and assigned.
                string strLabel = (string)ArrayTuple.Object3;
                ctlPhoneBox = (ExtDesk_PhoneBox)ArrayTuple.Object1;
                ExtDesk_CheckBox checkboxClear = (ExtDesk_CheckBox)ArrayTuple.Object4;
                ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                ExtCore_DescString descstr = (ExtCore_DescString) descobj;
                strLabel = ctlPhoneBox.Text;

                // A checked clear box empties the number regardless of what was typed.
                if (checkboxClear.Checked == true)
                  descstr.AssignIfDifferent("", ref flgChanged);
                else
                  {
                  // Text still equal to the box's initial text means the user never edited it, so
                  // the field is left alone.
                  if (strLabel == ctlPhoneBox.GetInitialText()) continue;
                  if (strLabel.Trim() == "") continue;   // ignore this phone box if it's all blank
                  descstr.AssignIfDifferent(strLabel, ref flgChanged);
                  }
                }
              else if (ArrayTuple.Object1 is ExtDesk_RichTextBox)
                {
                // Notes follow the same rules as string comboboxes: blank skips the field, and
                // "<Clear>" empties it, replacing existing notes.
                ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc() + " extrichtextbox found ");
                ExtDesk_RichTextBox textbox = (ExtDesk_RichTextBox)ArrayTuple.Object1;

                string strItemSelected = textbox.Text.TrimEnd();
                if (strItemSelected=="") continue;
                ExtCore_DescObj descobj = ArrayTuple.Object2 as ExtCore_DescObj;
                if (descobj is ExtCore_DescString)
                  {
                  ExtCore_DescString descstr = (ExtCore_DescString)descobj;
                  if (strItemSelected == "<Clear>")
                    descstr.AssignIfDifferent ("", ref flgChanged);
                  else
                    descstr.AssignIfDifferent (strItemSelected, ref flgChanged);
                  }
                else
                  throw new ExtCore_Exception();
                }
              else
                {
                }
              }

            // Each changed row is saved in its own audited transaction, run through
            // ExtDesk_SqlRecovery.Execute, whose result decides whether the loop continues.
            if (flgChanged == true)
              {
              SqlResult rcupdate = ExtDesk_SqlRecovery.Execute (context, this, sqlconn,
          delegate ()
            {
            sqlvoter.BeginAuditTran(sqlconn, 5498, sqlvoter.ContactId.Data, "Set Fields: " + sqlvoter.GetDescription());

            // On license databases the organization fields are updated separately, and each table
            // is written only if modified. Otherwise the voter row is updated unconditionally.
            if (sqlvoter.sqldatabase.IsLicense)
              {
              if (sqlvoter.IsModified())
                sqlvoter.SqlUpdate (sqlconn, (long)sqlvoter.ContactId.Data);

              if (sqlvoter.sqlorg.IsModified())
                sqlvoter.sqlorg.SqlUpdate (sqlconn, sqlvoter.sqlorg.OrgId.Data);
              }
            else
              sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);

            sqlvoter.CommitAuditTran (sqlconn);
            // SetData and the counter run only after CommitAuditTran returns, so a row that fails
            // earlier is not counted.
            sqlvoter.SetData();
            intRowsUpdated++;
            return SqlResult.OK;
          } //end of anonymous method
          );

              // Any result other than OK stops processing the remaining rows.
              if (rcupdate!=SqlResult.OK)
                break;
              }

            intRow++;
            // For example: "3 of 10 records processed, 2 records updated."
            ProgressStep (ExtCore_Int32.GetFormatted (context, intRow) + " of " + ExtCore_Int32.GetFormatted (context, sqlvoter.ViewRowCount) + " records processed, " +
                                     ExtCore_Int32.GetFormatted (context, intRowsUpdated) + " records updated.");
            } //end of if (sqlvoter.RowIncluded)
          } //end of for navrow loop
          }
      finally
        {
        // Runs on normal completion, on a break, and when an exception escapes the row loop.
        sqlconn.Close();
        }
      } //end of try
    finally
      {
      ProgressClose();
      }

      // Shown after the loop ends for any reason, including a user cancel or a failed update. It
      // is not shown after the early returns.
      ExtCore_Util.DisplayResult (context, this, intRowsUpdated.ToString() + " " + context.global.VoterTitlePlural + " updated.");

    return DialogResult.OK;
    }

  /// <summary>
  /// String combobox whose length limit comes from the field. The blank item means no change, and
  /// "&lt;Clear&gt;" means empty the field.
  /// </summary>
  public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescString descstr, bool flgAllowEdit)
    {
    ExtDesk_ComboBox cb = layout.CreateComboBox (strLabel, 210, descstr.MaxLength);
    if (flgAllowEdit == true) cb.AllowEdit();
    cb.Add("", 0);
    cb.Add("<Clear>", 1);

    ExtCore_Tuple ArrayTuple = new ExtCore_Tuple (context, cb, descstr);
    ArrayListFields.Add (ArrayTuple);
    return cb;
    }

  /// <summary>
  /// Integer combobox with the same blank and "&lt;Clear&gt;" items. Its other items must carry the
  /// ids to be stored, because ActionProcess assigns GetId().
  /// </summary>
  public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescInteger descint)
    {
    ExtDesk_ComboBox cb = layout.CreateComboBox (strLabel, 210, 255);
    cb.Add("", 0);
    cb.Add("<Clear>", -1);

    ExtCore_Tuple ArrayTuple = new ExtCore_Tuple (context, cb, descint);
    ArrayListFields.Add (ArrayTuple);
    return cb;
    }


  /// <summary>
  /// Date picker created unchecked, so a date is applied only if the user ticks it.
  /// </summary>
  public ExtDesk_DateTimePicker DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescDateTime descdatetime)
    {
    ExtCore_Tuple tuple;
    ExtDesk_DateTimePicker dtp = layout.CreateDateTimePicker (strLabel, 210, true);
    dtp.Checked = false;
    tuple = new ExtCore_Tuple (context, dtp, descdatetime);
    ArrayListFields.Add (tuple);
    return dtp;
    }

  public ExtDesk_DecimalBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescDecimal descdec)
    {
    ExtCore_Tuple tuple;
    ExtDesk_DecimalBox decbox = layout.CreateDecimalBox (strLabel, 210, 2);
    // Negative input must be allowed, or the -999999 clear sentinel could not be entered.
    decbox.AllowNegative = true;
    tuple = new ExtCore_Tuple (context, decbox, descdec);
    ArrayListFields.Add (tuple);
    return decbox;
    }

  public ExtDesk_CheckBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescBool descbool)
    {
    ExtCore_Tuple tuple;
    ExtDesk_CheckBox ckbox = layout.CreateCheckBox (strLabel, 210, true);
    // Starts unchecked; its state matters only when its gating checkbox is checked at process
    // time.
    ckbox.Checked = false;
    tuple = new ExtCore_Tuple (context, ckbox, descbool);
    ArrayListFields.Add (tuple);
    return ckbox;
    }

  /// <summary>
  /// Adds a phone box with a "Clear" checkbox beside it. Both are stored in a four-item tuple:
  /// phone box, field, label, checkbox.
  /// </summary>
  public ExtDesk_PhoneBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescString descstr, ExtDesk_CheckBox checkbox)
    {
    // The starting position is saved so the clear checkbox can be placed to the right of the phone
    // box.
    int x = layout.x;
    int y = layout.y;

    ExtCore_Tuple tuple;
    ExtDesk_PhoneBox phone = layout.CreatePhoneBox(strLabel, 85, false);
    // The initial text is the baseline ActionProcess uses to tell an untouched box from an edited
    // one.
    phone.Text = phone.GetInitialText();
    layout.x = x + 222;
    layout.y = y - 2;
    if (strLabel == "Bus Direct Phone") strLabel = "Bus Direct Ph.";
    // Assigns a new checkbox to the parameter; only this new checkbox goes into the tuple.
    checkbox = layout.CreateCheckBox ("Clear " + strLabel, 130, true);
    tuple = new ExtCore_Tuple (context, phone, descstr, strLabel, checkbox);
    ArrayListFields.Add (tuple);
    return phone;
    }

  /// <summary>
  /// Multi-line text input for a string field, handled in ActionProcess like a string combobox.
  /// </summary>
  public ExtDesk_RichTextBox DefineField (ExtDesk_Layout layout, int intWidth, int intHeight, ExtCore_DescString descstr)
    {
    ExtDesk_RichTextBox rtb = layout.CreateRichTextBox (intWidth, intHeight, true);
    var tuple = new ExtCore_Tuple (context, (object)rtb, descstr);
    ArrayListFields.Add (tuple);
    return rtb;
    }

  /// <summary>
  /// Control creation order fixes the order of ArrayListFields, which is the order fields are
  /// applied to each row.
  /// </summary>
  protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
    Text = "Set " + context.global.VoterTitle + " Fields";
    SupportsResizing = true;

    layout.intLabelWidth = 122;
    layout.OpenColumn();
    ExtDesk_ComboBox combobox;
    ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel ("Set " + context.global.VoterTitle + " Fields", ExtDesk_Icon.properties24, 450, 320);

      ExtDesk_GroupBox groupbox = layout.OpenGroup("CONTACT INFORMATION");

      // Editable lists: the preset items follow the blank and "<Clear>" entries, and the user may
      // also type other text.
      combobox = DefineField (layout, "Title", sqlvoter.Title, true);
      combobox.Add("Dr.");
      combobox.Add("Fr.");
      combobox.Add("Hon.");
      combobox.Add("Mr.");
      combobox.Add("Mrs.");
      combobox.Add("Ms.");
      combobox.Add("Prof.");
      combobox.Add("Rev.");

      combobox = DefineField (layout, "Suffix", sqlvoter.Suffix, true);
      combobox.Add("D.D.S.");
      combobox.Add("Jr.");
      combobox.Add("II");
      combobox.Add("III");
      combobox.Add("IV");
      combobox.Add("M.D.");
      combobox.Add("PhD");
      combobox.Add("R.N.");
      combobox.Add("Sr.");
      combobox.Add("V");
      combobox.Add("VI");
      combobox.Add("VII");

      combobox = DefineField (layout, "Gender", sqlvoter.Sex, true);
      combobox.Add("F");
      combobox.Add("M");

      DefineField (layout, "Nick Name", sqlvoter.NickName, true);
      DefineField (layout, "Birth Date", sqlvoter.BirthDate);
      // Hint for the 1/1/1900 clear rule applied in ActionProcess.
      layout.CreateLabel ("To clear birth date field, set date to 1/1/1900", 350, true);
      layout.y = layout.y + 5;
      ctlPhoneBox = DefineField (layout, "Home Phone", sqlvoter.PhoneHome, ctlClearPhone);
      DefineField (layout, "Home Phone Note", sqlvoter.PhoneHomeExt, true);
      ctlPhoneBox = DefineField (layout, "Bus Phone", sqlvoter.PhoneBus, ctlClearPhone);
      DefineField (layout, "Bus Phone Note", sqlvoter.PhoneBusExt, true);
      ctlPhoneBox = DefineField (layout, "Bus Direct Phone", sqlvoter.PhoneBusDirect, ctlClearPhone);
      DefineField (layout, "Bus Direct Phone Note", sqlvoter.PhoneBusDirectExt, true);
      ctlPhoneBox = DefineField (layout, "Bus Fax Phone", sqlvoter.PhoneBusFax, ctlClearPhone);
      DefineField (layout, "Bus Fax Note", sqlvoter.PhoneBusFaxExt, true);
      ctlPhoneBox = DefineField (layout, "Cell Phone", sqlvoter.PhoneCell, ctlClearPhone);
      DefineField (layout, "Cell Phone Note", sqlvoter.PhoneCellExt, true);
      ctlPhoneBox = DefineField (layout, "Fax Phone", sqlvoter.PhoneFax, ctlClearPhone);
      DefineField (layout, "Fax Note", sqlvoter.PhoneFaxExt, true);
      ctlPhoneBox = DefineField (layout, "Alt Phone", sqlvoter.PhoneAlt, ctlClearPhone);
      DefineField (layout, "Alt Phone Note", sqlvoter.PhoneAltExt, true);
      ctlPhoneBox = DefineField (layout, "Alt2 Phone", sqlvoter.PhoneAlt2, ctlClearPhone);
      DefineField (layout, "Alt Phone 2 Note", sqlvoter.PhoneAlt2Ext, true);

      DefineField (layout, "E-mail Note", sqlvoter.EmailNote, true);
      DefineField (layout, "E-mail", sqlvoter.EmailAddress, true);
      DefineField (layout, "Alt E-mail", sqlvoter.AltEmailAddress, true);
      DefineField (layout, "Alt E-mail Note", sqlvoter.AltEmailNote, true);
      // The bounce gate is created before both bounce fields, which are shifted right to sit under
      // it.
      ctlSetBounceFlag = layout.CreateCheckBox ("Set bounce flags: ", 200, true);
      layout.x = layout.x + 100;
      DefineField (layout, "Primary email", sqlvoter.EmailBounced);
      layout.x = layout.x + 100;
      DefineField (layout, "Alternate email", sqlvoter.AltEmailBounced);

      DefineField (layout, context.globalLabel.Voter_Employer.Label, sqlvoter.Employer, true);
      DefineField (layout, "Occupation", sqlvoter.Occupation, true);
      DefineField (layout, "Party", sqlvoter.Party, true);

      layout.CloseGroup();

      ExtDesk_GroupBox groupboxUser = layout.OpenGroup("USER FIELDS");
      DefineField (layout, context.globalLabel.Voter_UserField01.Label, sqlvoter.User001, true);
      DefineField (layout, context.globalLabel.Voter_UserField02.Label, sqlvoter.User002, true);
      DefineField (layout, context.globalLabel.Voter_UserField03.Label, sqlvoter.User003, true);
      DefineField (layout, context.globalLabel.Voter_UserField04.Label, sqlvoter.User004, true);
      DefineField (layout, context.globalLabel.Voter_UserField05.Label, sqlvoter.User005, true);
      DefineField (layout, context.globalLabel.Voter_UserField06.Label, sqlvoter.User006, true);
      DefineField (layout, context.globalLabel.Voter_UserField07.Label, sqlvoter.User007, true);
      DefineField (layout, context.globalLabel.Voter_UserField08.Label, sqlvoter.User008, true);
      DefineField (layout, context.globalLabel.Voter_UserField09.Label, sqlvoter.User009, true);
      DefineField (layout, context.globalLabel.Voter_UserField10.Label, sqlvoter.User010, true);
      DefineField (layout, context.globalLabel.Voter_UserField11.Label, sqlvoter.User011, true);
      DefineField (layout, context.globalLabel.Voter_UserField12.Label, sqlvoter.User012, true);
      layout.CreateLabel ("To clear a date field, set date to 1/1/1900", 350, true);
      layout.y = layout.y + 2;

      DefineField (layout, context.globalLabel.General_UserFieldDate1.Label, sqlvoter.UserDate1);
      DefineField (layout, context.globalLabel.General_UserFieldDate2.Label, sqlvoter.UserDate2);
      DefineField (layout, context.globalLabel.General_UserFieldDate3.Label, sqlvoter.UserDate3);
      // These labels describe the decimal rules in ActionProcess: -999999 clears the field and 0
      // is skipped.
      layout.CreateLabel ("To clear (set to 0) User Decimal fields, ", 260, true);
      layout.CreateLabel ("   set value to -999999.", 260, true);
      layout.CreateLabel ("   0 value is skipped.", 220, true);
      layout.y = layout.y + 2;
      DefineField (layout, context.globalLabel.General_UserDecimal01.Label, sqlvoter.UserDecimal01);
      DefineField (layout, context.globalLabel.General_UserDecimal02.Label, sqlvoter.UserDecimal02);
      DefineField (layout, context.globalLabel.General_UserDecimal03.Label, sqlvoter.UserDecimal03);

      layout.CloseGroup();

      ExtDesk_GroupBox groupboxNote = layout.OpenGroup("NOTE");
      layout.CreateLabel ("To Clear the note field type: <Clear>.", 330, true);
      layout.CreateLabel ("!!CAREFULL!! This will REPLACE existing notes and is not", 330, true);
      layout.CreateLabel ("recoverable.", 330, true);
      // The rich text box is sized by the explicit width and height instead of a label column.
      DefineField (layout, 353, 100, sqlvoter.Notes);
      layout.CloseGroup();

      ExtDesk_GroupBox groupboxOther = layout.OpenGroup ("OTHER");
      // Gate for the Lobbyist field below; ActionProcess finds that field by reference to choose
      // this checkbox.
      ctlSetLobbyistFlag = layout.CreateCheckBox ("Set Lobbyist Flag: ", 200, true);
      layout.x = layout.x + 100;
      DefineField (layout, "Lobbyist", sqlvoter.LobbyistFlag);
      layout.CloseGroup();

      // Organization fields appear only on license databases, which are also the only databases
      // where ActionProcess writes sqlorg.
      if (sqlvoter.sqldatabase.IsLicense)
        {
        ExtDesk_GroupBox groupboxInternal = layout.OpenGroup ("INTERNAL");
        DefineField (layout, "Date Next Oper", sqlvoter.sqlorg.DateNextOperation);
        DefineField (layout, "Next Oper Note", sqlvoter.sqlorg.NextOperationNote, true);

        combobox = DefineField (layout, "Office Type", sqlvoter.sqlorg.OfficeTypeId);
        // Loads the office type items, whose ids become the stored OfficeTypeId.
        TrlDesk_SqlTableExtensionMethods_OfficeType.LoadCombobox (context.GlobalDesk().sqlofficetype, combobox, 1);

        // Not editable, so the state must be chosen from the prepared list.
        combobox = DefineField (layout, "Office State", sqlvoter.sqlorg.CandidateState, false);
        combobox.PrepareForStateSelection();

        DefineField (layout, "Office CD", sqlvoter.sqlorg.CD, true);
        DefineField (layout, "Office SD", sqlvoter.sqlorg.SD, true);
        DefineField (layout, "Office LD", sqlvoter.sqlorg.LD, true);
        layout.CloseGroup();
        }

    layout.CloseGroupPanel();

    // Anchoring lets the group panel grow with the resizable window.
    groupPanel.AnchorAllSides();
    layout.CloseColumn();
    }
  }
}
