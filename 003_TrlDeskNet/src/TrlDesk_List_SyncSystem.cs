/*
 * Lists sync systems in a desktop list panel backed by a TrlCore_SqlTable_SyncSystem, which each
 * constructor assigns to sqltable. Unlike the other lists here, it runs no search-table join and
 * leaves the New button setting untouched. The New action and both menu hooks add nothing.
 * SetHeading builds the grid columns and SetSqlSelect builds the query.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_SyncSystem : TrlDesk_Panel_List
	{
		private TrlCore_SqlTable_SyncSystem sqlsyncsystem { get; set; }

		public TrlDesk_List_SyncSystem(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			AllowExport = context.global.AllowExport;
			sqlsyncsystem = new TrlCore_SqlTable_SyncSystem(context);
			sqltable = sqlsyncsystem;
			TreeNodeImage = ExtDesk_Icon.sync_databases16;
			LaunchTitle = "Sync System List";
			LaunchProgressMessage = "Preparing sync system list...";
		}
		public TrlDesk_List_SyncSystem(TrlCore_Context context) : base(context)
		{
			AllowExport = context.global.AllowExport;
			sqlsyncsystem = new TrlCore_SqlTable_SyncSystem(context);
			sqltable = sqlsyncsystem;
			TreeNodeImage = ExtDesk_Icon.sync_databases16;
			LaunchTitle = "Sync System List";
			LaunchProgressMessage = "Preparing sync system list...";
		}
		public override void ActionOpenNew()
		{
		}
		public static void Launch(object sender, EventArgs eventargs)
		{
			// Both casts assume the sender is the ExtDesk_Form that raised the event; any other
			// sender throws InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List panel = new TrlDesk_List_SyncSystem(context, (ExtDesk_Form)sender);
			panel.LaunchAsMDIForm(true, null);
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Sync Systems");
		}
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		/// <summary>
		/// Overrides without calling the base, so this list adds no File menu items of its own.
		/// </summary>
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// The ID and description are link columns with no IsMaster check, and Activated is
			// shown as a check box.
			CreateLinkColumn(sqlsyncsystem.SyncSystemId, "Sync System ID", 50);
			CreateLinkColumn(sqlsyncsystem.Description, "System", 300);
			CreateCheckBoxColumn(sqlsyncsystem.Activated, "Activated", 80);
		}
		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlsyncsystem.Include);
			SelectColumn(sqlsyncsystem.SyncSystemId);
			SelectColumn(sqlsyncsystem.Description);
			SelectColumn(sqlsyncsystem.Activated);
		}
	}
}
