/*
 * Collects a minimum application level string and checks its shape. For each database handled by
 * the TrlDesk_Panel_ProcessAllDatabases base, it applies the level to the database and records it
 * in the meta row's MinimumApplLevelAllowed field.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetMinApplLevel : TrlDesk_Panel_ProcessAllDatabases {
	ExtDesk_TextBox ctlApplLevel;

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetMinApplLevel(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51955;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------
protected override void  ActionProcess_Detail (
	ExtCore_SqlDatabase		sqldatabase
	) {
// Applied to the database before the meta row changes, so an exception from SetMinApplLevel leaves
// the row untouched.
sqldatabase.SetMinApplLevel (ctlApplLevel.Text );
sqlmetadatabase.MinimumApplLevelAllowed.Text =ctlApplLevel.Text ;
sqlmetadatabase.SetData();
}
//--------------------------------------------------------------------------
public override DialogResult  ActionProcess_Validate () {
// An empty box is caught here first; otherwise the length test below would report it as a format
// error.
if (ctlApplLevel.Text=="") {
	ExtDesk_Util.DisplayError ("Please enter the minimum application level allowed -- format = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}
// Length must be 13 or 14; "1.0.0001.0001" (13) and "1.0.0001.00001" (14) both pass this check and
// the dot check below.
if ((ctlApplLevel.Text.Length <13)  ||  (ctlApplLevel.Text.Length >14)) {
	ExtDesk_Util.DisplayError ("Incorrect application level format -- correct format is = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}
if ((ctlApplLevel.Text.Substring (1,1)!=".") ||  (ctlApplLevel.Text.Substring (3,1)!=".") ||  (ctlApplLevel.Text.Substring (8,1)!=".")) {
	ExtDesk_Util.DisplayError ("Incorrect application level format -- correct format is = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}


return DialogResult.OK;
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_Title() {
Text="Set Minimum Application Level Required";
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_TopSection(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
ctlApplLevel=layout.CreateTextBox ("Min Appl Level",120,14);
}

//--------------------------------------------------------------------------

}
}
