/*
 * Card for adding or editing one import column alias in the license database: the alias text and
 * the import column it maps to. PrepareControls creates the two controls, then LoadColumns fills
 * the map-to combo from the import column table in sequence order. Validate normalizes the alias
 * and checks it for duplicates before the standard apply saves it. Insert_Before stamps each new
 * alias with the voter import type.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Card_ImportColumnAlias : TrlDesk_Panel_Card
{
public TrlCore_SqlTable_ImportColumnAlias sqlimportcolumnalias;
public ExtDesk_TextBox ctlAlias;
public ExtDesk_ComboBox ctlMapTo;

public TrlDesk_Card_ImportColumnAlias (TrlCore_Context context, Object objCreator) : base (context, objCreator)
{
sqlimportcolumnalias = new TrlCore_SqlTable_ImportColumnAlias (context);

// Construction throws unless the primary database is the license database.
if (!context.global.sqldatabasePrimary.IsLicense)
    throw new ExtCore_Exception ("Class TrlDesk_Card_ImportColumnAlias can only be used for the License database.");

// window properties
WindowId = 56343;
WindowPreferenceVersion = 1;
ShowSaveButton = false;                                            // shows the check mark (save) button on toolstrip
ShowDeleteButton = true;                                           // shows the x (delete) button on toolstrip

// primary table
sqltable = sqlimportcolumnalias;
}


public override void ActionApply ()
{
StandardApply ();
}


public override void ActionDelete ()
{
StandardDelete ();
}


public void LoadColumns ()
{
var sqlimportcolumn = new TrlCore_SqlTable_ImportColumn (context);

sqlimportcolumn.SelectColumn (sqlimportcolumn.ImportColumnId);
sqlimportcolumn.SelectColumn (sqlimportcolumn.ColumnName);
sqlimportcolumn.SelectColumn (sqlimportcolumn.DataType);
sqlimportcolumn.SetOrder (sqlimportcolumn.Sequence);

sqlimportcolumn.SqlLoad ();

// BeginUpdate and EndUpdate wrap the fill in try/finally, so the combo's update is always ended
// even if reading a row throws.
ctlMapTo.BeginUpdate ();
try
    {
    for (int index = 0; index < sqlimportcolumn.dtable.Rows.Count; index++)
        {
        sqlimportcolumn.GetData (index);
        // The line-number column is never offered as a mapping target.
        if (sqlimportcolumn.ImportColumnId.Data == (int) ImportColumn.LineNbr)
            continue;
        // Each item carries the column's name as display text, plus its id and its data type.
        var item = new ExtDesk_ListBoxItem (context, sqlimportcolumn.ColumnName.Text, sqlimportcolumn.ImportColumnId.Data, sqlimportcolumn.DataType.Data);
        ctlMapTo.Add (item);
        }
    }
finally
    {
    ctlMapTo.EndUpdate ();
    }
}

public override void Insert_Before (ExtCore_SqlConn sqlconn)
{
// Every alias inserted through this card is given the voter import type.
sqlimportcolumnalias.ImportTypeId.Data = (int) TrlCore_Enum_ImportType.Voter;
}


// **********
// SUBCLASS ROUTINE
// **********
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
layout.EventHandler_Activity = this.ActionActivity;

layout.OpenColumn ();

ctlAlias = layout.CreateTextBox ("Column Alias", 300, sqlimportcolumnalias.Alias, true, 0, 0);
ctlMapTo = layout.CreateComboBox ("Map to -> Column", 300, 255, sqlimportcolumnalias.ImportColumnId);

layout.CloseColumn ();

// This must come after CreateComboBox, because LoadColumns adds its items to ctlMapTo.
LoadColumns ();
}


// **********
// VALIDATE USER'S ENTRY
//
// return 0 for valid else non-zero if errors found
// **********
public override int Validate ()
{
// This local table object shadows the field and serves only the duplicate lookup; the field still
// holds the row being edited.
var sqlimportcolumnalias = new TrlCore_SqlTable_ImportColumnAlias (context);
sqlimportcolumnalias.SelectColumn (sqlimportcolumnalias.ImportAliasId);

// operator left the column alias blank
if (ctlAlias.Text.Trim () == "")
    {
    ExtDesk_Util.DisplayError (this, "Please enter an import alias.");
    return 1;
    }

// the alias must be all one word without any spaces
string s = ctlAlias.Text.ToLower ();
// The duplicate checks compare this lowercased, compressed form, not the text as typed.
s = TrlCore_SqlTable_ImportJobColumn.GetCompressedLabel (s);

// The map-to selection is required only for a new alias; on edit, the existing mapping is not
// checked here.
if (CreateNewFlag)  // inserting new alias
    {
    sqlimportcolumnalias.AltWhere (sqlimportcolumnalias.Alias, "=", s);
    int intReturncode = sqlimportcolumnalias.SqlReadConditional ();
    if (intReturncode == 0)  // column alias already exists
        {
        ExtDesk_Util.DisplayError (this, "Import column alias \"" + s + "\" already exists.");
        return 1;
        }

    // operator left the "map to" column unselected
    if (ctlMapTo.SelectedIndex == -1)
        {
        ExtDesk_Util.DisplayError (this, "Please select a \"Map to\" value.");
        return 1;
        }
    }
else
    {
    // On edit, the lookup runs only when the operator changed the text and its normalized form
    // differs, ignoring case, from the stored alias, so re-saving an unchanged alias never matches
    // itself.
    if (ctlAlias.Modified)
        if (s.ToLower () != this.sqlimportcolumnalias.Alias.Text.ToLower ())
            {
            sqlimportcolumnalias.AltWhere (sqlimportcolumnalias.Alias, "=", s);
            int intReturncode = sqlimportcolumnalias.SqlReadConditional ();
            if (intReturncode == 0)  // column alias already exists
                {
                ExtDesk_Util.DisplayError (this, "Import column alias \"" + s + "\" already exists.");
                return 1;
                }
            }
    }

return 0;
}


public override void VerifyParameters ()
{

}
}
}
