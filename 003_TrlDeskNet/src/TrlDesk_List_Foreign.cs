using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the shared (foreign) databases this database reads from; a link opens the shared
	/// database card.
	/// </summary>
	public class TrlDesk_List_Foreign : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_Foreign sqlforeign { get; set; }

		public TrlDesk_List_Foreign(TrlCore_Context context) : base(context)
		{
			sqlforeign = new TrlCore_SqlTable_Foreign(context);

			AllowEdit = true;
			AllowExport = context.global.AllowExport;

			sqlforeign.JoinSearchTables();
			sqltable = sqlforeign;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Shared Database List";
			LaunchProgressMessage = "Preparing shared database list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_Foreign(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card panelcard = new TrlDesk_Card_SharedDatabase(context, this);
			panelcard.RecordID = 0;
			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Shared Databases");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqlforeign.ForeignId, "ID", 40);
			CreateLinkColumn(sqlforeign.Name, "Name", 200);
			CreateTextBoxColumn(sqlforeign.ShortName, "Short Name", 80);
			CreateTextBoxColumn(sqlforeign.Location, "Location", 150);
			CreateTextBoxColumn(sqlforeign.DatabaseName, "Database Name", 150);
			CreateCheckBoxColumn(sqlforeign.StateWideSOSList, "State Wide SOS List", 60);
			CreateCheckBoxColumn(sqlforeign.Disabled, "Disabled", 50);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlforeign.Include);
			SelectColumn(sqlforeign.ForeignId);
			SelectColumn(sqlforeign.Name);
			SelectColumn(sqlforeign.ShortName);
			SelectColumn(sqlforeign.Location);
			SelectColumn(sqlforeign.DatabaseName);
			SelectColumn(sqlforeign.StateWideSOSList);
			SelectColumn(sqlforeign.Disabled);
		}
	}
}
