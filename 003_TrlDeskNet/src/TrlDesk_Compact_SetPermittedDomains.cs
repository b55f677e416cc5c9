/*
 * Recomputes the permitted domains of each database handled by the
 * TrlDesk_Panel_ProcessAllDatabases base and stores the returned names in the matching
 * meta-database row. No input is needed, so validation always returns OK and the top section adds
 * no controls.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetPermittedDomains : TrlDesk_Panel_ProcessAllDatabases {

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetPermittedDomains(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51955;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------
protected override void  ActionProcess_Detail (
	ExtCore_SqlDatabase		sqldatabase
	) {
// The database object is cast with as to TrlCore_SqlDatabase; the string that SetPermittedDomains
// returns is what gets saved into PermittedDomains.
string permitteddomainnames = (sqldatabase as TrlCore_SqlDatabase).SetPermittedDomains (  );
sqlmetadatabase.PermittedDomains.Text = permitteddomainnames;
sqlmetadatabase.SetData();
}
//--------------------------------------------------------------------------
public override DialogResult  ActionProcess_Validate () {
return DialogResult.OK;
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_Title() {
Text="Set Permitted Domains Field";
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_TopSection(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {

}

//--------------------------------------------------------------------------

}
}
