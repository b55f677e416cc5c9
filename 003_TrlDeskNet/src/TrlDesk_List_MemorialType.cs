namespace TrlDeskNet
{
	using System;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// List of memorial types; new entries and editable links exist only on the license or master
	/// database.
	/// </summary>
	public class TrlDesk_List_MemorialType : TrlDesk_Panel_List
	{
		#region Properties

		// [The SQL memorial type table]
		TrlCore_SqlTable_MemorialType sqlmemorialtype
		{
			get;
			set;
		}

		#endregion
		#region Constructors

		// [Constructor]
		public TrlDesk_List_MemorialType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			// [Controls]
			sqlmemorialtype = new TrlCore_SqlTable_MemorialType(context);
			// Only this constructor turns on the internal file menu.
			EnableMenuFileInternal = true;
			// The new button is kept only on the database named license, matched without regard to
			// case.
			if (sqlmemorialtype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;

			// [Include the linked SQL table]
			sqlmemorialtype.JoinSearchTables();

			// [The SQL table]
			sqltable = sqlmemorialtype;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Memorial Type List";
			LaunchProgressMessage = "Preparing memorial type list...";
		}

		// [Constructor]
		public TrlDesk_List_MemorialType(TrlCore_Context context) : base(context)
		{
			// [Build the SQL table]
			sqlmemorialtype = new TrlCore_SqlTable_MemorialType(context);

			// [Controls]
			if (sqlmemorialtype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;

			// [Include the linked SQL table]
			sqlmemorialtype.JoinSearchTables();

			// [The SQL table]
			sqltable = sqlmemorialtype;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Memorial Type List";
			LaunchProgressMessage = "Preparing memorial type list...";
		}

		#endregion
		#region Methods

		// [Open a new card]
		public override void ActionOpenNew()
		{
			// [Create the view/edit form]
			TrlDesk_Card_MemorialType formCard = new TrlDesk_Card_MemorialType(context, this);
			// A record id of zero makes the card create a memorial type.
			formCard.RecordID = 0;

			// [Show the form]
			DialogResult result = formCard.LaunchAsModalDialog();

			// [Free the resources associated with the form]
			formCard.FreeResources();
		}

		// [Launch this form without being in a class]
		public static void Launch(object sender, EventArgs eventargs)
		{
			// [Get the context]
			TrlCore_Context context = (TrlCore_Context) sender.GetContext();

			// [Create the list form]
			ExtDesk_Panel_List formListMemorialType = new TrlDesk_List_MemorialType(context, (ExtDesk_Form) sender);

			// [Show the list form]
			formListMemorialType.LaunchAsMDIForm(true, null);
		}

		// [Finish Field Initialization]
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Memorial Types");
		}

		// [Prepare the edit menu for columns]
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		// [Prepare the file menu]
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// [Internal developer-only features]
			if (context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
		}

		// [Setup the heading]
		public override void SetHeading()
		{
			// [Create the heading]
			DeleteAllColumns();
			CreateIncludeColumn();
			// Only the master table gets link columns that open a card; other databases show plain
			// text.
			if (sqlmemorialtype.IsMaster)
			{
				CreateLinkColumn(sqlmemorialtype.MemorialTypeId, "ID", 50);
				CreateLinkColumn(sqlmemorialtype.Description, "Memorial Type Description", 250);
			}
			else
			{
				CreateTextBoxColumn(sqlmemorialtype.MemorialTypeId, "ID", 50);
				CreateTextBoxColumn(sqlmemorialtype.Description, "Memorial Type Description", 250);
			}
		}

		// [Setup the SQL select]
		public override void SetSqlSelect()
		{
			// [Select these fields]
			SelectClear();
			SelectColumn(sqlmemorialtype.Include);
			SelectColumn(sqlmemorialtype.MemorialTypeId);
			SelectColumn(sqlmemorialtype.Description);
		}

		#endregion
	}
}
