namespace TrlDeskNet;

using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TrlCore;
using static System.Windows.Forms.CheckBox;

/// <summary>
/// Sets data for the currently displayed precincts.
/// </summary>
public class TrlDesk_Compact_SetPrecinctFields : TrlDesk_Panel_Process
    {
    private ExtCore_ArrayList ArrayListFields { get; set; }
    public ExtDesk_DataGridUnit DataGridUnit { get; set; }
    public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

    /// <summary>
    /// Initializes the new instance.
    /// </summary>
    /// <param name="context">Defines the environment.</param>
    /// <param name="controlOwner">Identifies the initial panel's parent.</param>
    public TrlDesk_Compact_SetPrecinctFields(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
        // Fields are stored in the order DefineField is called, and every pass in ActionProcess
        // walks them in that order.
        ArrayListFields = new ExtCore_ArrayList(context);

        WindowId = 57570;
        WindowPreferenceVersion = 1;
        }

    /// <summary>
    /// Performs the main processing for the operation.
    /// </summary>
    /// <param name="sender">Identifies the user input control generating the event.</param>
    /// <param name="evArgs">Describes the event.</param>
    /// <returns>System.Windows.Forms.Dialogresult -- OK,if successful; Abort if not.</returns>
    public override DialogResult ActionProcess (object sender, EventArgs evArgs)
        {
        ExtDesk_SetFieldItem setfielditem;
        int i,intRowId;
        int cntAttempted = 0;
        int cntUpdated = 0;
        bool flgUpdated;
        TrlCore_SqlTable_Precinct sqlworkingprecinct;
        DialogResult sts;
        ExtCore_SqlConn? pasql = null;
        StringBuilder SB = new StringBuilder(100);

        sqlworkingprecinct = new TrlCore_SqlTable_Precinct(context);

        // If the loop finishes without a break, i equals Count, which means no field holds any
        // input.
        for (i = 0; i < ArrayListFields.Count; i++)
            {
            setfielditem = (ExtDesk_SetFieldItem)ArrayListFields[i];
            if (IsDataPresent(setfielditem)) break;
            }

        if (i == ArrayListFields.Count)
            {
            ExtDesk_Util.DisplayError("Please enter desired field data -- currently nothing has been entered.");
            return DialogResult.Abort;
            }

        // Every entry is validated before the confirmation prompt, so a bad value never leaves
        // some precincts half-updated. Only combobox fields can fail validation.
        for (i = 0; i < ArrayListFields.Count; i++)
            {
            setfielditem = (ExtDesk_SetFieldItem)ArrayListFields[i];
            if (!IsDataValid(setfielditem))
                {
                if (setfielditem.Control1 is ExtDesk_ComboBox)
                    {
                    ExtDesk_ComboBox comboBox1 = (ExtDesk_ComboBox)setfielditem.Control1;
                    ExtDesk_Util.DisplayError("Data \"" + comboBox1.Text + "\" for \"" + setfielditem.FieldLabel + "\" is invalid.");
                    return DialogResult.Abort;
                    }
                }
            }

        // The prompt shows the number of included precincts. Any answer other than Cancel goes
        // ahead.
        sts = ExtDesk_MessageBox.VerifyIntent(this, sqlprecinct.IncludedCount + " precincts may be updated.  Do you wish to proceed?");
        if (sts == DialogResult.Cancel) return DialogResult.Abort;

        // To optimize database access, set the selected columns here just before data checking occurs.

        sqlworkingprecinct.SelectColumn(sqlworkingprecinct.PrecinctId);

        // Only update fields the user actually entered.

        sqlprecinct.EnsureDataPresentOpen();
        // Only the columns the user filled in are added to the selection, which keeps the data
        // load limited to what will change.
        for (i = 0; i < ArrayListFields.Count; i++)
            {
            setfielditem = (ExtDesk_SetFieldItem)ArrayListFields[i];
            if (IsDataPresent(setfielditem)) sqlprecinct.EnsureSelected(setfielditem.DescObj);
            }
        sqlprecinct.EnsureDataPresentClose();
        // A cancel during the data load ends the run before any row is touched, and it returns
        // Cancel rather than Abort.
        if (sqlprecinct.EnsureDataPresentCancelled) return DialogResult.Cancel;

        ProgressOpen(sqlprecinct.dtable.Rows.Count);
        // The total is formatted once because it does not change during the loop.
        string strCount = ExtCore_Int32.GetFormatted(context, sqlprecinct.dtable.Rows.Count);

        try
            {
            // Rows are walked from last to first, so the progress text shows Count - j as the
            // record number. With 40 rows, j = 39 gives "record 1 of 40" and j = 0 gives "record
            // 40 of 40".
            for (int j = sqlprecinct.dtable.Rows.Count - 1; j >= 0; j--)
                {
                // A cancel from the progress window stops the loop after the current row. Rows
                // already saved stay saved, and the final message reports only those.
                if (ProgressForm.Cancel) break;

                flgUpdated = false;
                intRowId = sqlprecinct.GetData(j);
                // Rows for which GetData returns a nonzero value are passed over. They count
                // neither as attempted nor as updated, and they add no progress step.
                if (intRowId != 0) continue;
                // Only rows still marked as included are changed, so precincts filtered out of the
                // current listing are left untouched.
                if (!sqlprecinct.RowIncluded) continue; // Skip to next table row.

                for (i = 0; i < ArrayListFields.Count; i++)
                    {
                    setfielditem = (ExtDesk_SetFieldItem)ArrayListFields[i];
                    // Each field may set flgUpdated. It is never reset inside this loop, so one
                    // changed field is enough to save the whole row.
                    ActionProcess_Detail(setfielditem, ref flgUpdated);
                    }
                // A row whose entered values already match what is stored is not written and gets
                // no audit entry.
                if (flgUpdated)
                    {
                    // The audit transaction is opened before the update and committed after it, so
                    // the change and its audit entry are saved together. pasql is passed by ref,
                    // so the connection object is shared through begin, update and commit.
                    sqlprecinct.BeginAuditTran(ref pasql, 46656, sqlprecinct.PrecinctId.Data, "Set Fields: "
                        + sqlprecinct.GetDescription());
                    sqlprecinct.SqlUpdate(pasql, sqlprecinct.PrecinctId.Data);
                    sqlprecinct.CommitAuditTran(ref pasql);
                    // The saved values are copied back into the in-memory row, so the displayed
                    // table matches the database.
                    sqlprecinct.SetData();
                    cntUpdated++;
                    }
                cntAttempted++;
                SB.Length = 0;
                SB.AppendFormat("Processing record {0} of {1}.  {2} records updated.",
                        ExtCore_Int32.GetFormatted(context, sqlprecinct.dtable.Rows.Count - j), strCount, ExtCore_Int32.GetFormatted(context, cntUpdated));
                ProgressStep();
                ProgressMessage(SB.ToString());
                } // End of loop (DataRows).

            }
        finally
            {
            // The progress window is closed even when an update or audit call throws.
            ProgressClose();
            }

        MessageBox.Show("Operation complete -- " + ExtCore_Int32.GetFormatted(context, cntUpdated) + " precinct records updated.");
        return DialogResult.OK;
        } // End of method ActionProcess.

    //------------------------------
    /// <summary>
    /// Sets the field in the precinct which is to be modified.
    /// </summary>
    /// <param name="setfielditem">Specifies the field to be modified.</param>
    /// <param name="flgUpdated">True if an update occurs.</param>
    public void ActionProcess_Detail (ExtDesk_SetFieldItem setfielditem, ref bool flgUpdated)
        {
        string strTemp;
        ExtDesk_ComboBox comboBox;
        ExtDesk_DateTimePicker dateTimePicker;
        ExtDesk_CheckBox checkBox, checkBox2;
        ExtCore_DescString descstr;
        ExtCore_DescDecimal descdec;
        ExtCore_DescInteger descint;
        ExtCore_DescDateTime descdatetime;
        ExtCore_DescBool descbool;

        if (setfielditem.Control1 is ExtDesk_ComboBox)
            {
            comboBox = (ExtDesk_ComboBox)setfielditem.Control1;
            strTemp = comboBox.Text.TrimEnd();
            // Blank or whitespace-only text leaves the field unchanged for every precinct.
            if (strTemp == "") return;
            if (setfielditem.DescObj is ExtCore_DescString)
                {
                descstr = (ExtCore_DescString)setfielditem.DescObj;
                // Picking "<Clear>" stores an empty string rather than the literal text.
                if (strTemp == "<Clear>")
                    descstr.AssignIfDifferent("", ref flgUpdated);
                else descstr.AssignIfDifferent(strTemp, ref flgUpdated);
                } // End of string field processing.

            else if (setfielditem.DescObj is ExtCore_DescDecimal)
                {
                descdec = (ExtCore_DescDecimal)setfielditem.DescObj;
                // The text was already checked by IsDataValid before any row is processed, so the
                // parse is expected to succeed here.
                decimal dec = decimal.Parse(comboBox.Text);
                descdec.AssignIfDifferent(dec, ref flgUpdated);
                } // End of decimal field processing.

            else if (setfielditem.DescObj is ExtCore_DescInteger)
                {
                descint = (ExtCore_DescInteger)setfielditem.DescObj;
                bool flgSuccess = false;
                int checkMin;
                // The text was already parsed successfully in IsDataValid before the row loop
                // began.
                checkMin = int.Parse(comboBox.Text);
                descint.AssignIfDifferent(checkMin, ref flgUpdated);
                } // End of integer field processing.

            else throw new ExtCore_Exception(null);
            } // End of combobox processing.

        else if (setfielditem.Control1 is ExtDesk_DateTimePicker)
            {
            dateTimePicker = (ExtDesk_DateTimePicker)setfielditem.Control1;
            // An unchecked picker means "leave this date alone".
            if (dateTimePicker.Checked)
                {
                if (setfielditem.DescObj is ExtCore_DescDateTime)
                    {
                    descdatetime = (ExtCore_DescDateTime)setfielditem.DescObj;
                    var culture = new CultureInfo("en-US");
                    // Both dates are built with the en-US format so the comparison does not depend
                    // on the user's regional settings.
                    DateTime dateTime1 = DateTime.ParseExact("01/01/1900", "MM/dd/yyyy", culture.DateTimeFormat);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "core/datetimepicker "
                        + dateTimePicker.Value.ToString());

                    DateTime dateTime2 = DateTime.ParseExact(dateTimePicker.Value.ToString("MM/dd/yyyy", culture.DateTimeFormat), "MM/dd/yyyy", culture.DateTimeFormat);
                    // A date of 01/01/1900 means "clear the date". The comparison uses only month,
                    // day and year, so any time of day on that date still clears it. Clearing
                    // always sets flgUpdated, even if the stored value is already null.
                    if (dateTime2 == dateTime1)
                        {
                        descdatetime.SetNull();
                        flgUpdated = true;
                        }
                    else descdatetime.AssignIfDifferent(dateTimePicker.Value, ref flgUpdated);
                    }
                else throw new ExtCore_Exception(null);
                }
            }

        else if (setfielditem.Control1 is ExtDesk_CheckBox)
            {
            checkBox = (ExtDesk_CheckBox)setfielditem.Control1;
            checkBox2 = (ExtDesk_CheckBox)setfielditem.Control2;
            descbool = (ExtCore_DescBool)setfielditem.DescObj;

            // Set and Clear are applied in that order. If both boxes were checked, the field would
            // end up false.
            if (checkBox.Checked) descbool.AssignIfDifferent(true, ref flgUpdated);
            if (checkBox2.Checked) descbool.AssignIfDifferent(false, ref flgUpdated);
            } // End of checkbox processing.

        else throw new ExtCore_Exception(null);
        } // End of method ActionProcess_Detail.

    //------------------------------
    /// <summary>
    /// Defines a dropdown combobox for string field input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the combobox.</param>
    /// <param name="descstr">Supplies the string field descriptor.</param>
    /// <param name="flgAllowEdit">True if edit is to be allowed.</param>
    /// <returns>ExtDesk_ComboBox created for the control.</returns>
    public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescString descstr, bool flgAllowEdit)
        {
        return DefineField(layout, strLabel, descstr, flgAllowEdit, false);
        }

    //------------------------------
    /// <summary>
    /// Defines a dropdown combobox for string field input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the combobox.</param>
    /// <param name="descstr">Supplies the string field descriptor.</param>
    /// <param name="flgAllowEdit">True if edit is to be allowed.</param>
    /// <param name="flgKeyUpdated">True if the field is part of the retrieval key.</param>
    /// <returns>ExtDesk_ComboBox created for the control.</returns>
    public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescString descstr, bool flgAllowEdit, bool flgKeyUpdated)
        {
        ExtDesk_ComboBox comboBox;

        comboBox = layout.CreateComboBox(strLabel, 220, descstr.MaxLength);

        if (flgAllowEdit) comboBox.AllowEdit();
        // The blank entry means "no change", and "<Clear>" means "empty the field". Both are
        // handled specially in ActionProcess_Detail.
        comboBox.Add("", 0);
        comboBox.Add("<Clear>", 1);
        ExtDesk_SetFieldItem setfielditem = new ExtDesk_SetFieldItem(context);
        setfielditem.DescObj = descstr;
        setfielditem.Control1 = comboBox;
        setfielditem.KeyField = flgKeyUpdated;
        ArrayListFields.Add(setfielditem);
        return comboBox;
        } // End of DefineField method.

    //------------------------------
    /// <summary>
    /// Defines a dropdown combobox for decimal field input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the combobox.</param>
    /// <param name="descdec">Supplies the decimal field descriptor.</param>
    /// <param name="flgAllowEdit">True if edit is to be allowed.</param>
    /// <returns>ExtDesk_ComboBox created for the control.</returns>
    public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescDecimal descdec, bool flgAllowEdit)
        {
        ExtDesk_ComboBox comboBox;

        comboBox = layout.CreateComboBox(strLabel, 220, 255);

        if (flgAllowEdit) comboBox.AllowEdit();
        comboBox.Add("");
        // ".00" is offered as a ready-made zero value. It passes decimal.Parse as 0.
        comboBox.Add(".00");
        ExtDesk_SetFieldItem setfielditem = new ExtDesk_SetFieldItem(context);
        setfielditem.FieldLabel = strLabel;
        setfielditem.DescObj = descdec;
        setfielditem.Control1 = comboBox;
        ArrayListFields.Add(setfielditem);
        return comboBox;
        } // End of DefineField method.

    //------------------------------
    /// <summary>
    /// Defines a dropdown combobox for integer field input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the combobox.</param>
    /// <param name="descint">Supplies the integer field descriptor.</param>
    /// <returns>ExtDesk_ComboBox created for the control.</returns>
    public ExtDesk_ComboBox DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescInteger descint)
        {
        ExtDesk_ComboBox comboBox;

        comboBox = layout.CreateComboBox(strLabel, 220, 255);

        comboBox.Add("");
        // "0" is offered as a ready-made value for integer fields.
        comboBox.Add("0");
        ExtDesk_SetFieldItem setfielditem = new ExtDesk_SetFieldItem(context);
        setfielditem.FieldLabel = strLabel;
        setfielditem.DescObj = descint;
        setfielditem.Control1 = comboBox;
        ArrayListFields.Add(setfielditem);
        return comboBox;
        } // End of DefineField method.

    //------------------------------
    /// <summary>
    /// Defines a date picker for date input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the date picker.</param>
    /// <param name="descdatetime">Supplies the date field descriptor.</param>
    /// <returns>ExtDesk_DateTimePicker created for the control.</returns>
    public ExtDesk_DateTimePicker DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescDateTime descdatetime)
        {
        ExtDesk_DateTimePicker dateTimePicker;

        dateTimePicker = layout.CreateDateTimePicker(strLabel, 220, true);
        // Starting unchecked means a date is changed only when the user ticks the picker.
        dateTimePicker.Checked = false;
        ExtDesk_SetFieldItem setfielditem = new ExtDesk_SetFieldItem(context);
        setfielditem.FieldLabel = strLabel;
        setfielditem.DescObj = descdatetime;
        setfielditem.Control1 = dateTimePicker;
        ArrayListFields.Add(setfielditem);
        return dateTimePicker;
        } // End of DefineField method.

    //------------------------------
    /// <summary>
    /// Defines set/clear checkboxes for boolean input for a given descriptor.
    /// </summary>
    /// <param name="layout">Supplies information for the layout.</param>
    /// <param name="strLabel"> supplies the label for the checkboxes.</param>
    /// <param name="descbool">Supplies the boolean field descriptor.</param>
    public void DefineField (ExtDesk_Layout layout, string strLabel, ExtCore_DescBool descbool)
        {
        ExtDesk_CheckBox checkBoxSet;
        ExtDesk_CheckBox checkBoxClear;
        ExtDesk_CheckBoxGroup checkBoxGroup = new ExtDesk_CheckBoxGroup(context);

        layout.CreateLabel(strLabel, layout.intLabelWidth);
        checkBoxSet = layout.CreateCheckBox("Set", 60, false);
        // The two boxes are placed in one group so the user picks Set, Clear, or neither for the
        // option.
        checkBoxClear = layout.CreateCheckBox("Clear", 60, true);
        checkBoxGroup.Add(checkBoxSet);
        checkBoxGroup.Add(checkBoxClear);

        ExtDesk_SetFieldItem setfielditem = new ExtDesk_SetFieldItem(context);
        setfielditem.FieldLabel = strLabel;
        setfielditem.DescObj = descbool;
        // Control1 holds the Set box and Control2 holds the Clear box. Both ActionProcess_Detail
        // and IsDataPresent depend on this order.
        setfielditem.Control1 = checkBoxSet;
        setfielditem.Control2 = checkBoxClear;
        ArrayListFields.Add(setfielditem);
        } // End of DefineField method.

    //------------------------------
    /// <summary>
    /// Returns true if data present in the field.
    /// </summary>
    /// <param name="setfielditem">Supplies the table column descriptor.</param>
    /// <returns> true if data is present.</returns>
    /// <exception cref="ExtCore_Exception">Throws an exception if the describer is invalid.</exception>
    public bool IsDataPresent (ExtDesk_SetFieldItem setfielditem)
        {
        string strTemp;

        if (setfielditem.Control1 is ExtDesk_ComboBox)
            {
            ExtDesk_ComboBox comboBox = (ExtDesk_ComboBox)setfielditem.Control1;
            strTemp = comboBox.Text.TrimEnd();
            // Trailing spaces alone do not count as input, matching the trim in
            // ActionProcess_Detail.
            if (strTemp == "") return false;
            return true;
            } // End of combobox processing.

        else if (setfielditem.Control1 is ExtDesk_DateTimePicker)
            {
            ExtDesk_DateTimePicker dateTimePicker = (ExtDesk_DateTimePicker)setfielditem.Control1;
            if (dateTimePicker.Checked) return true;
            return false;
            } // End of datetimepicker processing.

        else if (setfielditem.Control1 is ExtDesk_CheckBox)
            {
            ExtDesk_CheckBox checkBox = (ExtDesk_CheckBox)setfielditem.Control1;
            ExtDesk_CheckBox checkBox2 = (ExtDesk_CheckBox)setfielditem.Control2;
            ExtCore_DescBool descbool = (ExtCore_DescBool)setfielditem.DescObj;

            if (checkBox.Checked) return true;
            if (checkBox2.Checked) return true;
            return false;
            } // End of checkbox processing.

        // If none of the above, throw an exception.

        throw new ExtCore_Exception(null);
        } // End of method IsDataPresent.

    //------------------------------
    /// <summary>
    /// Returns true if data valid for the indicated field.
    /// </summary>
    /// <param name="setfielditem">Supplies the table column descriptor.</param>
    /// <returns> true if data is valid.</returns>
    /// <exception cref="ExtCore_Exception">Throws an exception if the describer is invalid.</exception>
    public bool IsDataValid (ExtDesk_SetFieldItem setfielditem)
        {
        string strTemp;
        ExtDesk_ComboBox comboBox;
        ExtDesk_DateTimePicker dateTimePicker;
        ExtDesk_CheckBox checkBox, checkBox2;
        ExtCore_DescString descstr;
        ExtCore_DescDecimal descdec;
        ExtCore_DescInteger descint;

        if (setfielditem.Control1 is ExtDesk_ComboBox)
            {
            comboBox = (ExtDesk_ComboBox)setfielditem.Control1;
            strTemp = comboBox.Text.TrimEnd();
            // Empty input is valid because it means "no change".
            if (strTemp == "") return true;

            if (setfielditem.DescObj is ExtCore_DescInteger)
                {
                descint = (ExtCore_DescInteger)setfielditem.DescObj;
                try
                    {
                    // The full text is parsed, not the trimmed text. The result only decides
                    // validity and is not kept.
                    int i = int.Parse(comboBox.Text);
                    return true;
                    }
                catch
                    {
                    return false;
                    }
                } // End of integer field validation.

            else if (setfielditem.DescObj is ExtCore_DescDecimal)
                {
                descdec = (ExtCore_DescDecimal)setfielditem.DescObj;
                try
                    {
                    decimal dec = decimal.Parse(comboBox.Text);
                    return true;
                    }
                catch
                    {
                    return false;
                    }
                } // End of decimal field validation.

            // String fields accept any text up to the combobox length limit set when they were
            // defined.
            return true;
            } // End of combobox processing.

        else if (setfielditem.Control1 is ExtDesk_DateTimePicker)
            {
            return true;
            }

        else if (setfielditem.Control1 is ExtDesk_CheckBox)
            {
            return true;
            } // End of checkbox processing.

        // If none of the above, throw an exception.

        throw new ExtCore_Exception(null);
        } // End of method IsDataValid.

    //------------------------------
    /// <summary>
    /// Creates the form window content.
    /// </summary>
    protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        ExtDesk_GroupPanel gp;
        ExtDesk_GroupBox gb1, gb2;
        this.Text = "Set Precinct Fields";
        SupportsResizing = true;

        // First define ALL of the relevant fields (regardless of table).

        layout.OpenColumn(150);
        gp = layout.OpenGroupPanel("Set Precinct Fields", ExtDesk_Icon.properties24, 470, 320);

        layout.NewHalfLine();

        gb1 = layout.OpenGroup("Goals");
        DefineField(layout, "Canvassing Goal", sqlprecinct.CanvassingGoal, true);
        DefineField(layout, "Favorable Goal", sqlprecinct.FavorablesGoal, true);
        DefineField(layout, "Lawn Sign Goal", sqlprecinct.LawnSignsGoal, true);
        DefineField(layout, "Voted (Poll Watch) Goal", sqlprecinct.VotedGoal, true);
        layout.CloseGroup();

        gb2 = layout.OpenGroup("Options");
        // The label width is widened only for the long option labels and is restored afterward, so
        // later fields keep the normal width.
        layout.intLabelWidth += 110;
        DefineField(layout, "Enabled for election analysis", sqlprecinct.ElectionAnalysisEnabled);
        DefineField(layout, "Enabled for poll watching", sqlprecinct.PollWatchEnabled);
        layout.intLabelWidth -= 110;
        layout.CloseGroup();

        layout.CloseGroupPanel();
        gp.AnchorAllSides();
        layout.CloseColumn();
        // Both groups are given the same width so their controls line up.
        layout.SyncWidths(gb1, gb2);
        }
    } // End of class TrlDesk_Compact_SetPrecinctFields.
