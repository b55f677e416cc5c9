/*
 * Lists state senate districts in a desktop list panel backed by a
 * TrlCore_SqlTable_StateSenateDistrict, showing each district with its state and that state's
 * nation. Each constructor builds and joins the table before assigning it to sqltable. Launch
 * opens the panel as an MDI form for the sender. SetHeading builds the grid columns and
 * SetSqlSelect builds the query from that same table object, and developers get an upgrade item in
 * the File menu.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_StateSenateDistrict : TrlDesk_Panel_List
	{
		private TrlCore_SqlTable_StateSenateDistrict sqlstatesenatedistrict { get; set; }

		public TrlDesk_List_StateSenateDistrict(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			sqlstatesenatedistrict = new TrlCore_SqlTable_StateSenateDistrict(context);
			EnableMenuFileInternal = true; // Developer-only functions
			// The New button stays visible only when the lowered database name is exactly license;
			// for example, LICENSE keeps it and any other name hides it.
			if (sqlstatesenatedistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;
			sqlstatesenatedistrict.JoinSearchTables();
			sqltable = sqlstatesenatedistrict;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "State Senate District List";
			LaunchProgressMessage = "Preparing state senate district list...";
		}
		/// <summary>
		/// Same as the form-owned constructor, except that EnableMenuFileInternal is not set and
		/// the base receives no creator form.
		/// </summary>
		public TrlDesk_List_StateSenateDistrict(TrlCore_Context context) : base(context)
		{
			sqlstatesenatedistrict = new TrlCore_SqlTable_StateSenateDistrict(context);
			if (sqlstatesenatedistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;
			sqlstatesenatedistrict.JoinSearchTables();
			sqltable = sqlstatesenatedistrict;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "State Senate District List";
			LaunchProgressMessage = "Preparing state senate district list...";
		}
		public override void ActionOpenNew()
		{
		}
		public static void Launch(object sender, EventArgs eventargs)
		{
			// Both casts assume the sender is the ExtDesk_Form that raised the event; any other
			// sender throws InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List panel = new TrlDesk_List_StateSenateDistrict(context, (ExtDesk_Form)sender);
			panel.LaunchAsMDIForm(true, null);
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("State Senate Districts");
		}
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The upgrade item is added only when the global context reports a developer session.
			if (this.context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
		}
		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// IsMaster switches the ID and district columns between link and text box columns; the
			// nation and state names are text boxes in both branches.
			if (sqlstatesenatedistrict.IsMaster)
			{
				CreateLinkColumn(sqlstatesenatedistrict.SenateDistrictId, "ID", 50);
				CreateTextBoxColumn(sqlstatesenatedistrict.sqlstate.sqlnation.NationName, "Nation", 150);
				CreateTextBoxColumn(sqlstatesenatedistrict.sqlstate.StateName, "State Name", 150);
				CreateLinkColumn(sqlstatesenatedistrict.SenateDistrict, "State Senate District", 50);
			}
			else
			{
				CreateTextBoxColumn(sqlstatesenatedistrict.SenateDistrictId, "ID", 50);
				CreateTextBoxColumn(sqlstatesenatedistrict.sqlstate.sqlnation.NationName, "Nation", 150);
				CreateTextBoxColumn(sqlstatesenatedistrict.sqlstate.StateName, "State Name", 150);
				CreateTextBoxColumn(sqlstatesenatedistrict.SenateDistrict, "State Senate District", 50);
			}
		}
		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlstatesenatedistrict.Include);
			SelectColumn(sqlstatesenatedistrict.SenateDistrictId);
			SelectColumn(sqlstatesenatedistrict.SenateDistrict);
			// Nation and state codes are queried alongside the names, though SetHeading shows only
			// the names.
			SelectColumn(sqlstatesenatedistrict.sqlstate.sqlnation.NationCode);
			SelectColumn(sqlstatesenatedistrict.sqlstate.sqlnation.NationName);
			SelectColumn(sqlstatesenatedistrict.sqlstate.StateCode);
			SelectColumn(sqlstatesenatedistrict.sqlstate.StateName);
		}
	}
}
