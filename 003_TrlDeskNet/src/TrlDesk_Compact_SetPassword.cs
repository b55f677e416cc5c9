/*
 * Rewrites the password of every included database in the current meta-database list from values
 * stored in its meta row. It works over one connection to the master database on a SQL Server
 * host. ActionProcess loads each row, finds the matching customer database object, copies the
 * row's encrypted access key and salt onto it, and calls SetPassword with the shared connection.
 * The connection is opened before the loop and closed in a finally block, covering both
 * cancellation and exceptions.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_SetPassword : TrlDesk_Panel_Process {
	public ExtDesk_RichTextBox ctlMessage;
	/// <summary>
	/// Must be set before ActionProcess; its dtable supplies the rows, and its fields hold the
	/// current row after GetData.
	/// </summary>
	public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetPassword(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51956;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------

public override DialogResult  ActionProcess(
	object					sender,
	EventArgs				eventargs
	) {
int						sqldatabase_cnt=0;
ExtCore_SqlDatabase			sqldatabase;
ExtCore_SqlConn				sqlconnPrimary=null;

ExtCore_SqlTypes sqltype;
ExtCore_SqlDatabase sqldatabase_master;

sqltype=ExtCore_SqlTypes.SqlTypes_SqlServer	;
sqldatabase_master=new ExtCore_SqlDatabase (context,sqltype,"mssql1.dbserver.example",0,"master");

ProgressBar_Overall.Maximum=sqlmetadatabase.dtable.Rows.Count;
// Admin credentials must be on the master object before OpenConnection is called.
sqldatabase_master.SetAdminPasswordDefault ();
sqlconnPrimary=sqldatabase_master.OpenConnection (SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,false,null,false);

try {

	for (int ii=0 ; ii<sqlmetadatabase.dtable.Rows.Count ; ii++) {
		sqlmetadatabase.GetData (ii);
		ProgressBar_Overall.PerformStep ();
		ExtCore_Application.DoEvents (context);
		if (CancelFlag) {
			ExtCore_Util.DisplayWarning (context,this,"Operation cancelled -- password set for "+sqldatabase_cnt+" databases before cancellation.");
			return DialogResult.Cancel ;
			}
		if (!sqlmetadatabase.Include.Data) continue;
		// With ExtCore.Include.BackupFunction on, only rows whose DatabaseTypeId is 1 are
		// processed.
		if (ExtCore.Include.BackupFunction && (sqlmetadatabase.DatabaseTypeId.Data!=1)) continue;
		sqldatabase=(ExtCore_SqlDatabase)(context.global.FindCustomerDatabase (sqlmetadatabase.DatabaseName.Text) );
		// Both values are copied onto the database object so that it carries this row's key and
		// salt when SetPassword runs with the shared connection.
		sqldatabase.EncryptedDatabasePassword=sqlmetadatabase.AccessKey.EncryptedBytes;
		sqldatabase.EncryptionSalt =sqlmetadatabase.EncryptionSalt.Data ;
		Label_Overall.Text="Setting the password for \""+sqlmetadatabase.DatabaseName.Text+"\"";
		ExtCore_Application.DoEvents (context);
		sqldatabase.SetPassword (sqlconnPrimary);
		// Counts only databases that reached SetPassword, not all rows scanned.
		sqldatabase_cnt++;
		}
	
	
	} finally {
		sqlconnPrimary.Close ();
		}

ExtCore_Util.DisplayResult (context,this,"Operation complete -- password set for "+sqldatabase_cnt+" databases.");



return DialogResult.OK;
}

//--------------------------------------------------------------------------

protected override void  PrepareControls(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
Text="Set Password";



ctlMessage=layout.CreateRichTextBox (320,60,true);
ctlMessage.SetFontBold ();
ctlMessage.Text="For each included database in the current list, the password will be updated with the current setting.";
layout.NewHalfLine();

IncludeProgressBar=true;
IncludePhaseProgressBar=true;
}



//-----------------------------------------------------------------------------------------------------------
//	The end
//--------------------------------------------------------------------------------

}
}
