/*
 * Sets the admin user password of each database handled by the TrlDesk_Panel_ProcessAllDatabases
 * base. The password is built from a typed pass phrase, the database name and the name's length.
 * The checkbox picks the order of the pieces, and validation rejects blanks, whitespace and
 * lengths outside 8 to 75.
 */
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetUserAdminPassword : TrlDesk_Panel_ProcessAllDatabases {
	ExtDesk_TextBox ctlPassPhrase ;
	ExtDesk_CheckBox CtlPostpendIfChecked;


//--------------------------------------------------------------------------

public TrlDesk_Compact_SetUserAdminPassword(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51955;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------
protected override void  ActionProcess_Detail (
	ExtCore_SqlDatabase		sqldatabase
	) {

string phraseprepended = ctlPassPhrase.Text +sqldatabase.DatabaseName + sqldatabase.DatabaseName.Length.ToString() ;
string phrasepostpended = sqldatabase.DatabaseName + sqldatabase.DatabaseName.Length.ToString() +  ctlPassPhrase.Text ;
string actualupdatepwd="";
// Checked gives phrase, name, length; unchecked gives name, length, phrase. With phrase "Secret12"
// and database "Acme" this yields "Secret12Acme4" or "Acme4Secret12".
if (CtlPostpendIfChecked.Checked==true)  actualupdatepwd=phraseprepended  ; else actualupdatepwd =phrasepostpended;
sqldatabase.UpdateAdminUserPassword (actualupdatepwd);

}
//--------------------------------------------------------------------------
public override DialogResult  ActionProcess_Validate () {
Regex re = new Regex (@"\s");
// Whitespace anywhere in the phrase aborts, including a single inner space.
if (re.IsMatch(ctlPassPhrase.Text)) {
	ExtDesk_Util.DisplayError ("Please enter a pass phrase with no whitespace.");
	return DialogResult.Abort;
	}
// Reached only when there is no whitespace, so in practice this catches an empty box.
if (string.IsNullOrWhiteSpace(ctlPassPhrase.Text)) {
	ExtDesk_Util.DisplayError ("Please enter a pass phrase");
	return DialogResult.Abort;
	}
if ((ctlPassPhrase.Text.Length <8)  ||  (ctlPassPhrase.Text.Length >75)) {
	ExtDesk_Util.DisplayError ("Incorrect pass phrase length min 8 chars (max 75)");
	return DialogResult.Abort ;
	}
return DialogResult.OK;
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_Title() {
Text="Set TB User Admin Password - With DB Name and Length plus Pass Phrase";
Width=200 +Width;
}
//--------------------------------------------------------------------------
protected override void  PrepareControls_TopSection(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {

ctlPassPhrase=layout.CreateTextBox ("pass phrase",220,75);
layout.NewLine();  
CtlPostpendIfChecked=layout.CreateCheckBox ("post-pend DB Name & Length -If Checked  (default is pre-pend)");
layout.NewLine();

}

//--------------------------------------------------------------------------

}
}
