/*
 * Card showing one ward, with a tab that lists its precincts. Read must run before
 * PrepareControls. Read creates and prepares the precinct grid, takes over its precinct table, and
 * loads the ward and its precincts in one grouped read keyed by a single id parameter.
 * PrepareControls then sets the window title and builds the Precincts tab from the loaded ward.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Card_Ward : TrlDesk_Panel_Card
{
public ExtDesk_TabPage TabpagePrecincts {get; set;}
public TrlDesk_DataGridUnit_Precinct PrecinctsGrid {get; set;}
public TrlCore_SqlTable_Ward sqlward {get; set;}
public TrlCore_SqlTable_Precinct sqlprecinct {get; set;}

public TrlDesk_Card_Ward (TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base (context, panelformCreator)
{
WindowId = 57701;
WindowPreferenceVersion = 1;
ShowDeleteButton = false;
IncludeTabControl = true;

sqlward = new TrlCore_SqlTable_Ward (context);
// The city join makes sqlcity.City available for the column list that Read selects.
sqlward.Join_City ();

sqltable = sqlward;
}


// **********
// CREATES THE PRECINCTS TAB PAGE
// **********
public void CreatePage_Precincts ()
{
TabpagePrecincts = CreateTabPage ("Precincts");
// The grid takes the loaded ward's id and name, so this depends on Read having created
// PrecinctsGrid and read the ward.
PrecinctsGrid.WardId = sqlward.WardId.Data;
PrecinctsGrid.Ward = sqlward.Ward.Text;
PrecinctsGrid.SetCaptionText ("Precinct Results for Ward " + sqlward.Ward.Text);
TabpagePrecincts.PlaceControl (PrecinctsGrid);
}


protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
SetWindowTitle (sqlward.CityWardName);
layout.EventHandler_Activity = new System.EventHandler (this.ActionActivity);
CreatePage_Precincts ();
}


// **********
// ADDS ADDITIONAL BUTTONS TO CARD TOOL STRIP
// **********
public override void PrepareToolStrip_User (ExtDesk_ToolStrip toolstrip)
{
base.PrepareToolStrip_User (toolstrip);
toolstrip.AddSeparator ();
ExtDesk_ToolStripLabel label_name = toolstrip.AddLabel (sqlward.CityWardName, "");
label_name.SetFontBold ();
}


public override int Read (int intId)
{
PrecinctsGrid = new TrlDesk_DataGridUnit_Precinct (context);
PrecinctsGrid.Prepare ();

sqlprecinct = PrecinctsGrid.sqlprecinct;
sqlprecinct.SetOwner (this);

sqlward.SelectColumn (sqlward.WardId);
sqlward.SelectColumn (sqlward.Ward);
sqlward.SelectColumn (sqlward.sqlcity.City);
sqlward.CreateDataTable ();

// An id of 0 skips the database read and returns success with an empty ward table.
if (intId == 0)
    return 0;

SqlGroupOpen ();
var sqlParm1 = SqlGroupAddParm_Integer (intId);
// Both reads share sqlParm1, so the ward and its precincts are fetched for the same id inside one
// group.
SqlGroupRead (sqlward, sqlward.SelectID_New (sqlParm1));
SqlGroupRead (sqlprecinct, sqlprecinct.SelectRowsForWard (sqlParm1));
SqlGroupClose ();

sqlward.RecordID = sqlward.WardId.Data;

int returncode = 0;
// A missing ward shows a message and returns 1, but the precinct virtual columns are still updated
// afterwards.
if (sqlward.dtable.Rows.Count == 0)
    {
    MessageBox.Show ("Ward " + intId.ToString () + " not found.");
    returncode = 1;
    }

sqlprecinct.UpdateVirtualColumns ();

return returncode;
}


public override void VerifyParameters ()
{


}
}
}
