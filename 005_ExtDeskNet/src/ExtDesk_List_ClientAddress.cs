/*
 * Shows the client address table as an MDI list panel. Launch builds the panel from the sending
 * form's context, and the base list calls the overrides to set the window title, bind the table,
 * and define the File menu, the grid columns and the SQL select list. The table object is created
 * in the constructor, so ActionOpenNew can open an entry card for a new record at any time.
 * Columns include the IP address, description and the allow and deny access flags, with the ID and
 * address shown as links.
 */
namespace ExtDeskNet
{
	using System;
	using System.Windows.Forms;

	using ExtCore;


	public	class ExtDesk_List_ClientAddress : ExtDesk_Panel_List
	{
		private ExtCore_SqlTable_ClientAddress		sqlclientaddress;
		////////////////////////////////////////////////////////////////
		public ExtDesk_List_ClientAddress
		(
			ExtCore_Context						context
		)
		////////////////////////////////////////////////////////////////
			:
			base(context)
		{
			// One table object on the primary database is shared by the grid, the select list and
			// the cards opened from ActionOpenNew.
			this.sqlclientaddress					=	new	ExtCore_SqlTable_ClientAddress(context,context.global.sqldatabasePrimary);
			this.ShowSummary_All					=	true;
			this.ShowIncludeColumn					=	true;
			this.EnableMenuFile						=	true;
			this.TreeNodeImage						=	ExtDesk_Icon.file_server16;
			this.LaunchTitle						=	"Client Address List";
			this.LaunchProgressMessage				=	"Preparing client address list...";
		}


		////////////////////////////////////////////////////////////////
		public override void ActionOpenNew()
		////////////////////////////////////////////////////////////////
		{
			ExtDesk_Card_ClientAddress	card		=	new ExtDesk_Card_ClientAddress(context,this,sqlclientaddress);
			// RecordID 0 is what this new-record action passes to the card; the card is shown
			// modally, and its resources are freed once it closes.
			card.RecordID							=	0;
			card.LaunchAsModalDialog();
			card.FreeResources();
		}


		////////////////////////////////////////////////////////////////
		public static void Launch
		(
			object							sender,
			EventArgs						eventargs
		)
		////////////////////////////////////////////////////////////////
		{
			// The sender must be an ExtDesk_Form; its context is reused, and it becomes the list's
			// creator.
			ExtDesk_Form				creator		=	(ExtDesk_Form)sender;
			ExtDesk_List_ClientAddress	list		=	new ExtDesk_List_ClientAddress(creator.context);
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
			SetWindowTitle("Client Address List");
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareData()
		////////////////////////////////////////////////////////////////
		{
			sqlclientaddress.ShowProgressBarDuringLoad	=	true;
			// Unlike the connection audit list, this grid loads as soon as the panel opens, with a
			// progress bar during the load.
			this.LoadDataGridAtStartup				=	true;
			this.ShowNewButton						=	true;
			this.sqltable							=	sqlclientaddress;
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
			// Columns are cleared first, so repeated calls rebuild the heading rather than append
			// to it.
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn				(sqlclientaddress.ClientAddressId,	"Client Address ID"		,	60);
			CreateLinkColumn				(sqlclientaddress.ClientAddress,	"IP Address"			,	120);
			CreateTextBoxColumn				(sqlclientaddress.Description,		"Description"			,	200);
			CreateCheckBoxColumn			(sqlclientaddress.AllowAccess,		"Allow Access"			,	60);
			CreateCheckBoxColumn			(sqlclientaddress.DenyAccess,		"Deny Access"			,	60);
		}


		////////////////////////////////////////////////////////////////
		public override void SetSqlSelect()
		////////////////////////////////////////////////////////////////
		{
			// The select list covers every column the heading uses, plus Include for the include
			// checkbox column.
			SelectClear();
			SelectColumn					(sqlclientaddress.Include);
			SelectColumn					(sqlclientaddress.ClientAddressId);
			SelectColumn					(sqlclientaddress.ClientAddress);
			SelectColumn					(sqlclientaddress.AllowAccess);
			SelectColumn					(sqlclientaddress.DenyAccess);
			SelectColumn					(sqlclientaddress.Description);
		}
	}
}
