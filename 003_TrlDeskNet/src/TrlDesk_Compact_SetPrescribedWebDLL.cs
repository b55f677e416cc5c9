/*
 * Lets the user pick a prescribed web DLL version from the files in a fixed directory and writes
 * it to every included meta-database row. PrepareControls builds the combo box and fills it
 * through LoadPrescribedWebDLLVersion. ActionProcess asks for confirmation, then updates
 * WebPrescribedDLLVersion row by row inside an audit transaction, with the progress display closed
 * in a finally block.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetPrescribedWebDLL : TrlDesk_Panel_Process {
	public ExtDesk_ComboBox ctlPrescribedWebDLLVersion;
	public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetPrescribedWebDLL(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51957;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------

public override DialogResult  ActionProcess(
	object					sender,
	EventArgs				eventargs
	) {
ExtCore_SqlConn sqlconn =null;
int updated_cnt=0;
DialogResult dialogresult=ExtDesk_MessageBox.VerifyIntent (this,"The prescribed web DLL version will be set for all checked databases in list.  Do you wish to proceed?" );
if (dialogresult==DialogResult.Cancel) return DialogResult.Abort;


ProgressOpen (sqlmetadatabase.dtable.Rows.Count);
try {

	int verificationresult;
	for (int ii=0 ; ii<sqlmetadatabase.dtable.Rows.Count ; ii++) {
		verificationresult=sqlmetadatabase.GetData (ii);
		// Rows with a nonzero GetData result are skipped before ProgressStep, so they do not
		// advance the progress display.
		if (verificationresult!=0) continue;
		ProgressStep ();
		if (ProgressCancel) {
			// Breaking out still reaches the finally and the completion message, which then counts
			// only the rows updated so far.
			break;
			}
		if (!sqlmetadatabase.RowIncluded)  continue;
		if (ExtCore.Include.BackupFunction && (sqlmetadatabase.DatabaseTypeId.Data!=1)) continue;
		// sqlconn starts null and is passed by ref; SqlUpdate then uses whatever connection
		// BeginAuditTran leaves in it until CommitAuditTran.
		sqlmetadatabase.BeginAuditTran (ref sqlconn,	8435,sqlmetadatabase.DatabaseId.Data,"Update Prescribed Web DLL Version: "+sqlmetadatabase.DatabaseName.Text );
		sqlmetadatabase.WebPrescribedDLLVersion.Text=ctlPrescribedWebDLLVersion.Text;
		sqlmetadatabase.SqlUpdate (sqlconn,sqlmetadatabase.DatabaseId.Data);
		sqlmetadatabase.CommitAuditTran (ref sqlconn);
		sqlmetadatabase.SetData();
		updated_cnt++;
		}


	} finally {
		ProgressClose ();
		}

MessageBox.Show ("Update complete -- "+updated_cnt.ToString()+" databases updated.");


return DialogResult.OK;
}
//--------------------------------------------------------------------------
public void LoadPrescribedWebDLLVersion() {
string pathtobeused =@"E:\inetpub\SybeTroDLL";
string previousversion ="";
DirectoryInfo directoryinfo=new DirectoryInfo (pathtobeused);
FileInfo[] files = directoryinfo.GetFiles("*");
foreach (FileInfo file in files) {
	// Names must be exactly 31 characters long, because the version is the 14 characters from
	// index 17 through 30; other names are reported and skipped.
	if (file.Name.Length !=31) {
		ExtDesk_Util.DisplayError ("File of incorrect name format found in DLL directory - \""+file.Name+"\"");
		continue;
		}
	string fileversionwithuuu=file.Name.Substring (17,14);
	// CompareTo below 1 means equal or smaller, so the names must arrive in strictly ascending
	// version order with no duplicates, or an exception stops the load.
	if (fileversionwithuuu.CompareTo (previousversion) < 1) throw new ExtCore_Exception ((string)null,@"C:\Users\developer\source\repos\Ext.SybeTro\SybeTro\Source\TrlDesk_Compact\TrlDesk_Compact_SetPrescribedWebDLL.CS","LoadPrescribedWebDLLVersion",104);
	previousversion=fileversionwithuuu;
	ctlPrescribedWebDLLVersion.Add (fileversionwithuuu);
	}
// Selects the last and therefore highest version; an empty directory, or one holding only bad
// names, leaves the box empty.
ctlPrescribedWebDLLVersion.Text=previousversion;
}
//--------------------------------------------------------------------------

protected override void  PrepareControls(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
Text="Mass Update - Set Presscribed Web DLL Version";
layout.OpenColumn (160);
ctlPrescribedWebDLLVersion=layout.CreateComboBox ("Prescribed Web DLL version",120,14);
layout.CloseColumn ();

LoadPrescribedWebDLLVersion ();
}



//--------------------------------------------------------------------------

}
}
