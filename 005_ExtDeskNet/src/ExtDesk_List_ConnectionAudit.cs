/*
 * Lists the SQL connection audit trail in an MDI panel. Launch creates the panel from the sending
 * form's context, and the base list calls the overrides for the title, the table binding, the File
 * menu, the grid columns and the select list. Each row records one connection attempt with its
 * time, database, success flag, SPID, users and client address. The grid is not filled when the
 * panel opens, and the New button is turned off once PrepareData runs.
 */
namespace ExtDeskNet
{
	using System;
	using System.Windows.Forms;

	using ExtCore;


	public	class ExtDesk_List_ConnectionAudit : ExtDesk_Panel_List
	{
		////////////////////////////////////////////////////////////////
		private ExtCore_SqlTable_ConnectionAudit	sqlloginaudit;
		////////////////////////////////////////////////////////////////


		////////////////////////////////////////////////////////////////
		public ExtDesk_List_ConnectionAudit
		(
			ExtCore_Context						context
		)
		////////////////////////////////////////////////////////////////
			:
			base(context)
		{
			// The audit table is bound to the primary database and becomes the list's table in
			// PrepareData.
			this.sqlloginaudit						=	new	ExtCore_SqlTable_ConnectionAudit(context,context.global.sqldatabasePrimary);;
			this.ShowSummary_All					=	true;
			this.ShowIncludeColumn					=	true;
			this.ShowNewButton						=	true;
			this.EnableMenuFile						=	true;
			this.TreeNodeImage						=	ExtDesk_Icon.file_server16;
			this.LaunchTitle						=	"SQL Connection Audit Trail";
			this.LaunchProgressMessage				=	"SQL Connection Audit Trail...";
		}


		////////////////////////////////////////////////////////////////
		public static void Launch
		(
			object							sender,
			EventArgs						eventargs
		)
		////////////////////////////////////////////////////////////////
		{
			// The sender must be an ExtDesk_Form; its context feeds the new panel, and it becomes
			// the panel's creator.
			ExtDesk_Form					creator		=	(ExtDesk_Form)sender;
			ExtDesk_List_ConnectionAudit	list		=	new ExtDesk_List_ConnectionAudit(creator.context);
			list.formCreator						=	creator;
			list.LaunchAsMDIForm(true,null);
		}


		////////////////////////////////////////////////////////////////
		protected override void PrepareControls
		(
			ExtDesk_Panel					panel,
			ExtDesk_Layout					layout
		)
		////////////////////////////////////////////////////////////////
		{
			SetWindowTitle("SQL Connection Audit Trail");
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareData()
		////////////////////////////////////////////////////////////////
		{
			sqlloginaudit.ShowProgressBarDuringLoad	=	true;
			// These values replace the constructor's ShowNewButton setting, and they keep the grid
			// from being filled when the panel opens.
			this.LoadDataGridAtStartup				=	false;
			this.ShowNewButton						=	false;
			this.sqltable							=	sqlloginaudit;
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareMenu_File
		(
			ExtDesk_ToolStripDropDownButton			menufile,
			ExtDesk_ToolStripMenuItem				menufileinternalsi
		)
		////////////////////////////////////////////////////////////////
		{
			menufile.Add("Print Preview...",		new EventHandler(OnClickPrintPreview)						);
			menufile.Add("Print...",				new EventHandler(OnClickPrint)								);
			menufile.CreateDivider();
			menufile.Add("Close",					new EventHandler(OnClickClose)								);
		}


		////////////////////////////////////////////////////////////////
		public override void SetHeading()
		////////////////////////////////////////////////////////////////
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// Embedded newlines split long headings over several lines, so the narrow columns can
			// stay at widths such as 50 and 60.
			CreateTextBoxColumn				(sqlloginaudit.LoginAuditId,		"Conn-\nection\nAudit\nID"		,	50);
			CreateTextBoxColumn_DateTime	(sqlloginaudit.LoginTime,			"Connection Date/Time"													);
			CreateTextBoxColumn				(sqlloginaudit.DataBaseName,		"Database"				,	140);
			CreateCheckBoxColumn			(sqlloginaudit.LogonSucceeded,		"\nSuccess-\nful\nConn-\nection"	,	60);
			CreateTextBoxColumn				(sqlloginaudit.SPID,				"SPID"					,	60);
			CreateTextBoxColumn				(sqlloginaudit.SqlUser,				"User"					,	1);
			CreateTextBoxColumn				(sqlloginaudit.OriginalSqlUser,		"SQL User"				,	140);
			CreateTextBoxColumn				(sqlloginaudit.ClientAddress,		"Client Address"		,	100);
		}


		////////////////////////////////////////////////////////////////
		public override void SetSqlSelect()
		////////////////////////////////////////////////////////////////
		{
			// SelectClear empties the previous list, so the select is rebuilt from scratch on each
			// call.
			SelectClear();
			SelectColumn					(sqlloginaudit.Include);
			SelectColumn					(sqlloginaudit.ClientAddress);
			SelectColumn					(sqlloginaudit.DataBaseName);
			SelectColumn					(sqlloginaudit.LoginAuditId);
			SelectColumn					(sqlloginaudit.LoginTime);
			SelectColumn					(sqlloginaudit.LogonSucceeded);
			// MetaDatabaseId is read with each row but has no column in the heading.
			SelectColumn					(sqlloginaudit.MetaDatabaseId);
			SelectColumn					(sqlloginaudit.SPID);
			SelectColumn					(sqlloginaudit.SqlUser);
			SelectColumn					(sqlloginaudit.OriginalSqlUser);
		}
	}
}
