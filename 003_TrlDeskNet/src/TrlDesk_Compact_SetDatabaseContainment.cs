/*
 * Sets every included database in the current meta-database list to partial containment, over one
 * connection to the master database on a SQL Server host. ActionProcess walks
 * sqlmetadatabase.dtable row by row. For each row it finds the matching customer database object
 * and has it alter itself through the shared connection. The connection is opened once before the
 * loop and closed in a finally block, so it is released on cancellation and on exceptions alike.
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
public class TrlDesk_Compact_SetDatabaseContainment : TrlDesk_Panel_Process {
	public ExtDesk_RichTextBox ctlMessage;
	/// <summary>
	/// Must be assigned before ActionProcess runs; its dtable rows are the list processed, and
	/// GetData(ii) loads row ii into its fields.
	/// </summary>
	public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

//--------------------------------------------------------------------------

public TrlDesk_Compact_SetDatabaseContainment(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51954;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------

public override DialogResult  ActionProcess(
	object					sender,
	EventArgs				eventargs
	) {
int			sqldatabase_cnt=0;
ExtCore_SqlDatabase			sqldatabase;
ExtCore_SqlConn				sqlconnPrimary=null;

ExtCore_SqlTypes sqltype;
ExtCore_SqlDatabase sqldatabase_master;

sqltype=ExtCore_SqlTypes.SqlTypes_SqlServer	;
sqldatabase_master=new ExtCore_SqlDatabase (context,sqltype,"mssql1.dbserver.example",0,"master");


ProgressBar_Overall.Maximum=sqlmetadatabase.dtable.Rows.Count;

// Sets the admin credentials on the master database object, ahead of the OpenConnection call that
// uses it.
sqldatabase_master.SetAdminPasswordDefault ();

sqlconnPrimary=sqldatabase_master.OpenConnection (SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,false,null,false);

try {

	
	
	for (int ii=0 ; ii<sqlmetadatabase.dtable.Rows.Count ; ii++) {
		sqlmetadatabase.GetData (ii);
		// The bar steps for every row, including rows skipped below, so it advances once per row
		// in dtable.
		ProgressBar_Overall.PerformStep ();
		ExtCore_Application.DoEvents (context);
		// Returning here still runs the finally that closes the connection, and the warning
		// reports how many databases were altered.
		if (CancelFlag) {
			ExtCore_Util.DisplayWarning (context,this,"Operation cancelled -- containment set for "+sqldatabase_cnt+" databases before cancellation.");
			return DialogResult.Cancel ;
			}
		if (!sqlmetadatabase.Include.Data) continue;
		if (ExtCore.Include.BackupFunction && (sqlmetadatabase.DatabaseTypeId.Data!=1)) continue;
		sqldatabase=(ExtCore_SqlDatabase)(context.global.FindCustomerDatabase (sqlmetadatabase.DatabaseName.Text) );
		Label_Overall.Text="Setting containment for database \""+sqlmetadatabase.DatabaseName.Text+"\"";
		ExtCore_Application.DoEvents (context);
		sqldatabase.SetDatabaseContainment (sqlconnPrimary);
		sqldatabase_cnt++;
		}
	
	
	} finally {
		sqlconnPrimary.Close ();
		}

ExtCore_Util.DisplayResult (context,this,"Operation complete -- containment set for "+sqldatabase_cnt+" databases.");



return DialogResult.OK;
}

//--------------------------------------------------------------------------

protected override void  PrepareControls(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
Text="Set Database Containment";




ctlMessage=layout.CreateRichTextBox (320,60,true);
ctlMessage.SetFontBold ();
ctlMessage.Text="For each included database in the current list, the database will be altered to be partially contained.";
layout.NewHalfLine();

IncludeProgressBar=true;
IncludePhaseProgressBar=true;


}



//--------------------------------------------------------------------------

}
}
