/*
 * Collects one database level string and checks its format. For each database handled by the
 * TrlDesk_Panel_ProcessAllDatabases base, it applies that level to the database and writes it into
 * the matching meta-database row. The overrides supply the input box, the title, the validation
 * and the per-database step.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetDatabaseLevel : TrlDesk_Panel_ProcessAllDatabases {
	ExtDesk_TextBox ctlDatabaseLevel;

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetDatabaseLevel(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=54100;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------
protected override void  ActionProcess_Detail (
	ExtCore_SqlDatabase		sqldatabase
	) {
// The database is changed first; the meta row's Level is updated and saved only after
// SetDatabaseLevel returns.
sqldatabase.SetDatabaseLevel (ctlDatabaseLevel.Text );
sqlmetadatabase.Level.Text =ctlDatabaseLevel.Text ;
sqlmetadatabase.SetData();
}
//--------------------------------------------------------------------------
public override DialogResult  ActionProcess_Validate () {
if (ctlDatabaseLevel.Text=="") {
	ExtDesk_Util.DisplayError ("Please enter the database level -- format = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}
// Accepts 13 or 14 characters: "1.2.3456.78901" has 14, and a last group of four digits gives 13.
if ((ctlDatabaseLevel.Text.Length <13)  ||  (ctlDatabaseLevel.Text.Length >14)) {
	ExtDesk_Util.DisplayError ("Incorrect database level format -- correct format is = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}
// Only the dots at positions 1, 3 and 8 are checked, not the digits, so "a.b.cdef.ghijk" also
// passes.
if ((ctlDatabaseLevel.Text.Substring (1,1)!=".") ||  (ctlDatabaseLevel.Text.Substring (3,1)!=".") ||  (ctlDatabaseLevel.Text.Substring (8,1)!=".")) {
	ExtDesk_Util.DisplayError ("Incorrect database level format -- correct format is = n.n.nnnn.nnnnn");
	return DialogResult.Abort ;
	}


return DialogResult.OK;
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_Title() {
Text="Set Database Level";
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_TopSection(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
ctlDatabaseLevel=layout.CreateTextBox ("Database Level",120,14);
}

//--------------------------------------------------------------------------

}
}
