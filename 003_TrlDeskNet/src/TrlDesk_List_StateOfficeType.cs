/*
 * Shows state office types in a desktop list panel backed by a TrlCore_SqlTable_StateOfficeType,
 * which each constructor builds, joins and assigns to sqltable. Launch opens the panel as an MDI
 * form for the sender. SetHeading builds the grid columns and SetSqlSelect builds the query, both
 * from that same table object. New records open in a modal TrlDesk_Card_StateOfficeType, and
 * developers get an upgrade item in the File menu.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_StateOfficeType : TrlDesk_Panel_List
	{
		private TrlCore_SqlTable_StateOfficeType sqlstateofficetype { get; set; }

		public TrlDesk_List_StateOfficeType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context);
			EnableMenuFileInternal = true; // Developer-only functions
			// The New button stays visible only when the lowered database name is exactly license,
			// so License or LICENSE keep it and any other name hides it.
			if (sqlstateofficetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;
			// The join runs before the table is assigned to sqltable, so the base list receives an
			// already joined table.
			sqlstateofficetype.JoinSearchTables();
			sqltable = sqlstateofficetype;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "State Office Type List";
			LaunchProgressMessage = "Preparing state office type list...";
		}
		/// <summary>
		/// Same setup as the form-owned constructor, except that EnableMenuFileInternal is left
		/// unset and no creator form is passed to the base.
		/// </summary>
		public TrlDesk_List_StateOfficeType(TrlCore_Context context) : base(context)
		{
			sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context);
			if (sqlstateofficetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;
			sqlstateofficetype.JoinSearchTables();
			sqltable = sqlstateofficetype;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "State Office Type List";
			LaunchProgressMessage = "Preparing state office type list...";
		}
		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card card = new TrlDesk_Card_StateOfficeType(context, this) { RecordID = 0 };
			card.LaunchAsModalDialog();
			// FreeResources runs only after LaunchAsModalDialog has returned.
			card.FreeResources();
		}
		public static void Launch(object sender, EventArgs eventargs)
		{
			// Both casts assume the sender is the ExtDesk_Form that raised the event; any other
			// sender throws InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List panel = new TrlDesk_List_StateOfficeType(context, (ExtDesk_Form)sender);
			panel.LaunchAsMDIForm(true, null);
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("State Office Types");
		}
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			if (this.context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
		}
		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// When the table reports IsMaster, ID and Office Description become link columns;
			// otherwise every column is a plain text box.
			if (sqlstateofficetype.IsMaster) CreateLinkColumn(sqlstateofficetype.StateOfficeTypeId, "ID", 50); else CreateTextBoxColumn(sqlstateofficetype.StateOfficeTypeId, "ID", 50);
			CreateTextBoxColumn(sqlstateofficetype.sqlnation.NationName, "Nation", 150);
			if (sqlstateofficetype.IsMaster) CreateLinkColumn(sqlstateofficetype.sqlofficetype.OfficeDescription, "Office Description", 250); else CreateTextBoxColumn(sqlstateofficetype.sqlofficetype.OfficeDescription, "Office Description", 250);
			CreateTextBoxColumn(sqlstateofficetype.sqlstate.StateName, "State", 150);
			CreateTextBoxColumn(sqlstateofficetype.OfficeTypeCode, "Office Type Code", 50);
		}
		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlstateofficetype.Include);
			SelectColumn(sqlstateofficetype.StateOfficeTypeId);
			SelectColumn(sqlstateofficetype.OfficeTypeCode);
			SelectColumn(sqlstateofficetype.sqlnation.NationName);
			SelectColumn(sqlstateofficetype.sqlstate.StateName);
			SelectColumn(sqlstateofficetype.sqlofficetype.OfficeDescription);
			// OfficeTypeId is queried although SetHeading gives it no column, and the select order
			// differs from the heading order.
			SelectColumn(sqlstateofficetype.OfficeTypeId);
		}
		public override void UpgradeCache()
		{
			context.global.GetOfficeTypes(true);
		}
	}
}
