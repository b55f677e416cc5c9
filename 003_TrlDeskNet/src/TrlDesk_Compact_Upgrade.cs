/*
 * Upgrades every included database whose recorded level sorts below the application's own version,
 * then stamps the new level in the database registry and the meta-database row. For each
 * candidate, ActionProcess locks the primary connection and confirms that the verification table
 * exists. It then runs Upgrade with the phase progress controls and rewrites the registry value,
 * dropping the insert and update triggers around the change. Finally it closes the primary
 * connection. PrepareControls fills the read-only target level from
 * context.global.ApplVersionNumber.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

//--------------------------------------------------------------------------

namespace TrlDeskNet {
public class TrlDesk_Compact_Upgrade : TrlDesk_Panel_Process {
	public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
	public ExtDesk_TextBox ctlDatabaseLevel;

//--------------------------------------------------------------------------

public TrlDesk_Compact_Upgrade(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
WindowId=51968;
WindowPreferenceVersion=1;
}

//--------------------------------------------------------------------------

public override DialogResult  ActionProcess(
	object					sender,
	EventArgs				eventargs
	) {
int			upgraded_cnt=0;
int			comparison;
ExtCore_SqlDatabase			sqldatabase;
ExtCore_SqlConn				sqlconnLock=null;


ControlSet_Overall.SetMaximum (sqlmetadatabase.dtable.Rows.Count);

for (int ii=0 ; ii<sqlmetadatabase.dtable.Rows.Count ; ii++) {
	// Cancel is seen only between databases; a database already being upgraded runs to the end.
	if (CancelFlag) return DialogResult.Abort;
	sqlmetadatabase.GetData (ii);
	ControlSet_Overall.Step ();
	if (!sqlmetadatabase.Include.Data) continue;
	if (ExtCore.Include.BackupFunction && (sqlmetadatabase.DatabaseTypeId.Data!=1)) continue;
	if (sqlmetadatabase.Level.Text=="")  continue;
	// The comparison is on text, not numbers. "1.2.0100.00001" against "1.2.0200.00000" is
	// negative, so it is upgraded; equal or higher levels are skipped.
	comparison=	String.Compare (sqlmetadatabase.Level.Text,ctlDatabaseLevel.Text);
	if (comparison>=0)  continue;
	sqldatabase=(ExtCore_SqlDatabase)(context.global.FindCustomerDatabase (sqlmetadatabase.DatabaseName.Text) );
	// The database must have no open primary connection here; this loop owns it for the upgrade
	// and closes it at the end.
	if (sqldatabase.sqlconnPrimary!=null) throw new ExtCore_Exception ((string)null,@"C:\Users\developer\source\repos\Ext.SybeTro\SybeTro\Source\TrlDesk_Compact\TrlDesk_Compact_Upgrade.CS","ActionProcess",62);
	sqldatabase.sqlcommandReuse=null;
	sqldatabase.LockPrimaryConnection (ref sqlconnLock);	//-- this is just to stop any connect attempt by SybeTro while we are working in the database
	try {
		int verificationresult=sqldatabase.VerifyExistenceOfTable (context.global.TableNameUsedForUpgradeVerification);
		// A nonzero result skips this database; continue still runs the finally, so the lock is
		// released.
		if (verificationresult!=0) {
			sqldatabase.sqlconnPrimary.Close ();
			sqldatabase.sqlconnPrimary=null;
			sqldatabase.sqlcommandReuse=null;
			continue;
			}
		} finally {
		sqldatabase.UnlockPrimaryConnection (ref sqlconnLock);
		}

	// A leftover reusable command must be bound to the same native connection as sqlconnPrimary,
	// or an exception is thrown.
	if (sqldatabase.sqlcommandReuse != null) {
		if (sqldatabase.sqlconnPrimary==null) throw new ExtCore_Exception ((string)null,@"C:\Users\developer\source\repos\Ext.SybeTro\SybeTro\Source\TrlDesk_Compact\TrlDesk_Compact_Upgrade.CS","ActionProcess",88);
		if (sqldatabase.sqlcommandReuse.Connection != sqldatabase.sqlconnPrimary.sqlconnectionNative) throw new ExtCore_Exception ((string)null,@"C:\Users\developer\source\repos\Ext.SybeTro\SybeTro\Source\TrlDesk_Compact\TrlDesk_Compact_Upgrade.CS","ActionProcess",90);
		}
	try {
		ControlSet_Overall.SetText ("Upgrading database \""+sqlmetadatabase.DatabaseName.Text+"\"");
		sqldatabase.Upgrade (ControlSet_Phase);
		ExtCore_SqlTable_Registry registry=new ExtCore_SqlTable_Registry (context,sqldatabase,true);
		// The triggers are dropped before the registry write and recreated only after the commit;
		// an exception in between leaves them dropped.
		registry.DeleteTrigger_Insert ((ExtCore_SqlConn)null);
		registry.DeleteTrigger_Update ((ExtCore_SqlConn)null);
		sqldatabase.BeginTran (ref sqlconnLock);
		registry.SetRegistry (sqlconnLock,0,43328,0,ctlDatabaseLevel.Text);
		sqldatabase.CommitTran (ref sqlconnLock);
		registry.CreateTrigger_Insert ((ExtCore_SqlConn)null);
		registry.CreateTrigger_Update ((ExtCore_SqlConn)null);
		} finally {
			sqldatabase.sqlconnPrimary.Close ();
			sqldatabase.sqlconnPrimary=null;
			}
	// The meta row is updated only when the upgrade and registry steps finished without an
	// exception.
	sqlmetadatabase.Level.Text=ctlDatabaseLevel.Text;
	sqlmetadatabase.SetData();
	upgraded_cnt++;
	}

ExtDesk_MessageBox.DisplayResult ( this , "Upgrade complete -- "+upgraded_cnt.ToString()+" databases upgraded." );


return DialogResult.OK;
}

//--------------------------------------------------------------------------

protected override void  PrepareControls(
	ExtDesk_Panel			panel,
	ExtDesk_Layout			layout
	) {
ExtCore_SqlTable_Registry registry=new ExtCore_SqlTable_Registry (context,true);
Text="Upgrade Databases";

layout.OpenSection();
layout.OpenColumn ();
ctlDatabaseLevel=layout.CreateInfoBox ("Upgrade to",100,0);
layout.CloseColumn ();
layout.CloseSection();
ctlDatabaseLevel.ReadOnly=true;
ctlDatabaseLevel.Text=context.global.ApplVersionNumber;


IncludePhaseProgressBar=true;
IncludeProgressBar=true;
}



//--------------------------------------------------------------------------

}
}
